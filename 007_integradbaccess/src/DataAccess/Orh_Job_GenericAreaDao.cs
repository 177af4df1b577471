/*
 * Data access object for Orh_Job_GenericArea, keyed by int, relying wholly on GenericDao.
 */
using integradbaccess.Domain;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess {
    public class Orh_Job_GenericAreaDao : integradbaccess.Core.GenericDao<Orh_Job_GenericArea, int>, IOrh_Job_GenericAreaDao {
    }
}
