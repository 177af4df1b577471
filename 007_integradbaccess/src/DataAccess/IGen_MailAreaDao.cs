namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_MailAreaDao : IGenericDao<Gen_MailArea, int>
    {
    }
}
