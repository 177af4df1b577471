namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Gen_User_HomepageDao : IGenericDao<R_Gen_User_Homepage, R_Gen_User_Homepage.DomainObjectID>
    {
    }
}
