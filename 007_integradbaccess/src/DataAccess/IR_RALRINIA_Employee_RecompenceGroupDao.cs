namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_RALRINIA_Employee_RecompenceGroupDao : IGenericDao<R_RALRINIA_Employee_RecompenceGroup, R_RALRINIA_Employee_RecompenceGroup.DomainObjectID>
    {
    }
}
