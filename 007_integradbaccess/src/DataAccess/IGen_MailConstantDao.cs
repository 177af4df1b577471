/*
 * An int-keyed Gen_MailConstant DAO that also loads a single constant by its code string.
 */
namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_MailConstantDao : IGenericDao<Gen_MailConstant, int>
    {
        Gen_MailConstant LoadByCode(string code);
    }
}
