/*
 * Data access object for Orh_Hol_WorkingCalendar entities keyed by int, with only the inherited
 * generic operations.
 */
using NHibernate.Burrow;
using integradbaccess.Domain;
using NHibernate.Criterion;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{
   public class Orh_Hol_WorkingCalendarDao : GenericDao<Orh_Hol_WorkingCalendar, int>, IOrh_Hol_WorkingCalendarDao
   {
        
   }
}
