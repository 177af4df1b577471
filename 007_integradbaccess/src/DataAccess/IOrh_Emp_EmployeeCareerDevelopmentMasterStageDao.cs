namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCareerDevelopmentMasterStageDao : IGenericDao<Orh_Emp_EmployeeCareerDevelopmentMasterStage, int>
    {
    }
}
