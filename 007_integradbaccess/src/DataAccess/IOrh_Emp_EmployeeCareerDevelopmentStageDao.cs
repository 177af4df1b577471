namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCareerDevelopmentStageDao : IGenericDao<Orh_Emp_EmployeeCareerDevelopmentStage, int>
    {
    }
}
