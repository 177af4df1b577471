namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfileDao : IGenericDao<R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile, R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile.DomainObjectID>
    {
    }
}
