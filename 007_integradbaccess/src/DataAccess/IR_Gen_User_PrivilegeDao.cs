namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Gen_User_PrivilegeDao : IGenericDao<R_Gen_User_Privilege, R_Gen_User_Privilege.DomainObjectID>
    {
    }
}
