namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Employee_PotentialProfessionalProfileDao : IGenericDao<R_Employee_PotentialProfessionalProfile, R_Employee_PotentialProfessionalProfile.DomainObjectID>
    {
    }
}
