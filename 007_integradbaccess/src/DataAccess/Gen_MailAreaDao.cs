using System.Data.SqlClient;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao Implementation for Gen_MailArea table.    
    /// </summary>
    public class Gen_MailAreaDao : GenericDao<Gen_MailArea, int>, IGen_MailAreaDao
    {

    }
}
