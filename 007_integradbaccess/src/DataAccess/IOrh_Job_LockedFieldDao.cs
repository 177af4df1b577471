namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Job_LockedFieldDao : IGenericDao<Orh_Job_LockedField, Orh_Job_LockedField.DomainObjectID>
    {
    }
}
