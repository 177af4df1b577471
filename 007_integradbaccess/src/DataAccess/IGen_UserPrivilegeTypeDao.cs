namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_UserPrivilegeTypeDao : IGenericDao<Gen_UserPrivilegeType, string>
    {
    }
}
