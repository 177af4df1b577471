namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Hol_WorkingCalendarDao : IGenericDao<Orh_Hol_WorkingCalendar, int>
    {
    }
}
