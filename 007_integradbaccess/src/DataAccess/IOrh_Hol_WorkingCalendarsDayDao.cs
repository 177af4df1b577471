namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Hol_WorkingCalendarsDayDao : IGenericDao<Orh_Hol_WorkingCalendarsDay, int>
    {
    }
}
