namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Job_CareerPathDao : IGenericDao<R_Job_CareerPath, R_Job_CareerPath.DomainObjectID>
    {
    }
}
