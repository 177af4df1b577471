namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Employee_MobilityMotivationDao : IGenericDao<R_Employee_MobilityMotivation, R_Employee_MobilityMotivation.DomainObjectID>
    {
    }
}
