namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Employee_ExternalTrainActionDao : IGenericDao<R_Employee_ExternalTrainAction, R_Employee_ExternalTrainAction.DomainObjectID>
    {
    }
}
