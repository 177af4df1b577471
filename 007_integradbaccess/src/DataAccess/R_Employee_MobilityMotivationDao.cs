using NHibernate.Burrow;
using NHibernate;
using NHibernate.Criterion;

using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Summary description for R_Employee_MobilityMotivationDao.
    /// </summary>
    public class R_Employee_MobilityMotivationDao : GenericDao<R_Employee_MobilityMotivation, R_Employee_MobilityMotivation.DomainObjectID>, IR_Employee_MobilityMotivationDao
    {

    }
}
