/*
 * A string-keyed Gen_SystemOption DAO plus EqualValue, a bool test taking an option string and a
 * value string.
 */
namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_SystemOptionDao : IGenericDao<Gen_SystemOption, string>
    {
        bool EqualValue(string systemoption, string sysvalue);
    }
}
