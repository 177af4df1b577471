namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Sch_EmployeeScheduleRealityDao : IGenericDao<Orh_Sch_EmployeeScheduleReality, int>
    {
    }
}
