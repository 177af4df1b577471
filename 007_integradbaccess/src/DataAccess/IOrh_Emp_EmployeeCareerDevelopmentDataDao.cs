namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCareerDevelopmentDataDao : IGenericDao<Orh_Emp_EmployeeCareerDevelopmentData, int>
    {
    }
}
