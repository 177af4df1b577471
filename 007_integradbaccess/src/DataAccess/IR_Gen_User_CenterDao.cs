namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Gen_User_CenterDao : IGenericDao<R_Gen_User_Center, R_Gen_User_Center.DomainObjectID>
    {
    }
}
