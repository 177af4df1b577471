namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Job_CompetenceDao : IGenericDao<R_Job_Competence, R_Job_Competence.DomainObjectID>
    {
    }
}
