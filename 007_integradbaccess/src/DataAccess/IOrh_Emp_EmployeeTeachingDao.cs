namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeTeachingDao : IGenericDao<Orh_Emp_EmployeeTeaching, int>
    {
    }
}
