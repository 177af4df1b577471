/*
 * Gives data access to Orh_Com_CompetenceAppraisalType rows keyed by int, relying wholly on the
 * operations that GenericDao supplies.
 */
using System.Data.SqlClient;
using NHibernate.Burrow;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Util;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    public class Orh_Com_CompetenceAppraisalTypeDao : GenericDao<Orh_Com_CompetenceAppraisalType, int>, IOrh_Com_CompetenceAppraisalTypeDao
    {
    }
}
