/*
 * Data-access object for Orh_Sch_SchedulingCalendarValidity entities keyed by int. All behaviour
 * comes from GenericDao; the class itself adds only an empty constructor.
 */
using System.Data.SqlClient;
using JallaRa ;
using NHibernate;
using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    public class Orh_Sch_SchedulingCalendarValidityDao : GenericDao<Orh_Sch_SchedulingCalendarValidity, int>, IOrh_Sch_SchedulingCalendarValidityDao
    {
		public Orh_Sch_SchedulingCalendarValidityDao()
		{}	
		
	}  // END CLASS DEFINITION Orh_Sch_SchedulingCalendarValidityDao
}
