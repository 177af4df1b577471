using minevel.Domain;
using NHibernate.Criterion;

namespace minevel.DataAccess {
    /// <summary>
    /// Only the generic CRUD from GenericDao is used; no extra queries.
    /// </summary>
    public class Orh_Job_GenericAreaDao : minevel.Core.GenericDao<Orh_Job_GenericArea, int>, IOrh_Job_GenericAreaDao {
    }
}
