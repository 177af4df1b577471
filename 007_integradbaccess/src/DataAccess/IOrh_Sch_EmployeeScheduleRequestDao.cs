namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Sch_EmployeeScheduleRequestDao : IGenericDao<Orh_Sch_EmployeeScheduleRequest, int>
    {
    }
}
