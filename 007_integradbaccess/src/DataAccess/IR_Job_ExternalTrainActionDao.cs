namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Job_ExternalTrainActionDao : IGenericDao<R_Job_ExternalTrainAction, R_Job_ExternalTrainAction.DomainObjectID>
    {
    }
}
