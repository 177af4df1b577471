namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_MailAddressDao : IGenericDao<Gen_MailAddress, string>
    {
    }
}
