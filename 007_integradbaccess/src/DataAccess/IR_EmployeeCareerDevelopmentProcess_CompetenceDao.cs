namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_EmployeeCareerDevelopmentProcess_CompetenceDao : IGenericDao<R_EmployeeCareerDevelopmentProcess_Competence, R_EmployeeCareerDevelopmentProcess_Competence.DomainObjectID>
    {
    }
}
