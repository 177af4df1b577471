/*
 * Data access for holiday delegate records keyed by a composite DomainObjectID, using only the
 * inherited generic operations.
 */
using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess 
{
	public class Orh_Hol_HolidaysDelegateDao : GenericDao<Orh_Hol_HolidaysDelegate, Orh_Hol_HolidaysDelegate.DomainObjectID>, IOrh_Hol_HolidaysDelegateDao
	{
	}
}
