namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Sch_SchedulingCalendarValidityDao : IGenericDao<Orh_Sch_SchedulingCalendarValidity, int>
    {
    }
}
