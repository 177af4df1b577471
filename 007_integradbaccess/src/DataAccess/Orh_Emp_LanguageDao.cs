/*
 * Gives Orh_Emp_Language rows the generic int-keyed DAO operations and adds nothing of its own.
 */
using System.Data.SqlClient;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    public class Orh_Emp_LanguageDao : GenericDao<Orh_Emp_Language, int>, IOrh_Emp_LanguageDao
    {
    }

}
