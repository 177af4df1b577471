namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCareerDevelopmentProcessDao : IGenericDao<Orh_Emp_EmployeeCareerDevelopmentProcess, int>
    {
    }
}
