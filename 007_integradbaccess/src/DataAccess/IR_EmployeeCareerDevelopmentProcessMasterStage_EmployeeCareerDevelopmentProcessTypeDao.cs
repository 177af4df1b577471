namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessTypeDao : IGenericDao<R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType, R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType.DomainObjectID>
    {
    }
}
