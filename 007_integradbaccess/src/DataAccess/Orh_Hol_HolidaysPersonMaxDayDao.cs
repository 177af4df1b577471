/*
 * Gives data access to Orh_Hol_HolidaysPersonMaxDay rows using only GenericDao's inherited
 * operations. The rows are keyed by the entity's own composite DomainObjectID rather than an int.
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
    public class Orh_Hol_HolidaysPersonMaxDayDao : GenericDao<Orh_Hol_HolidaysPersonMaxDay, Orh_Hol_HolidaysPersonMaxDay.DomainObjectID>, IOrh_Hol_HolidaysPersonMaxDayDao
    {
    }
}
