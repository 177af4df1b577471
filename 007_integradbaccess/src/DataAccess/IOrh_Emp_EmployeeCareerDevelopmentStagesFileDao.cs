namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCareerDevelopmentStagesFileDao : IGenericDao<Orh_Emp_EmployeeCareerDevelopmentStagesFile, int>
    {
    }
}
