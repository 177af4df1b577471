/*
 * Data access object for Orh_Hol_HolidaysTypeDay entities keyed by int, with only the inherited
 * generic operations.
 */
using NHibernate.Burrow;
using integradbaccess.Domain;
using NHibernate.Criterion;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{
   public class Orh_Hol_HolidaysTypeDayDao : GenericDao<Orh_Hol_HolidaysTypeDay, int>, IOrh_Hol_HolidaysTypeDayDao
   {
        
   }
}
