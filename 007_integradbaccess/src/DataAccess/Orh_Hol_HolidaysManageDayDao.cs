using NHibernate;
using NHibernate.Criterion; 

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Clase de acceso a datos para la entidad Orh_Hol_HolidaysManageDay.
	/// </summary>
	public class Orh_Hol_HolidaysManageDayDao
		: integradbaccess.Core.GenericDao<integradbaccess.Domain.Orh_Hol_HolidaysManageDay, int>, IOrh_Hol_HolidaysManageDayDao
	{

	}// end Orh_Hol_HolidaysManageDayDao
}
