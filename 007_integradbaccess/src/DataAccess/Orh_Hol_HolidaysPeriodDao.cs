using integradbaccess.Domain;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{	
	/// <summary> 
	/// Data access object (DAO) for domain model class Orh_Hol_HolidaysPeriod.
	/// </summary>
	/// <seealso cref="Orh_Hol_HolidaysPeriod"/>
	public class Orh_Hol_HolidaysPeriodDao : GenericDao<Orh_Hol_HolidaysPeriod, int>, IOrh_Hol_HolidaysPeriodDao
	{
		
	}
}
