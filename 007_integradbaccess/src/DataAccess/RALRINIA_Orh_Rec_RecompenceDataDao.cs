/*
 * Generic Int32-keyed DAO for this domain type, adding no members.
 */
using System;

namespace integradbaccess.DataAccess
{
	public class RALRINIA_Orh_Rec_RecompenceDataDao : 
		integradbaccess.Core.GenericDao< integradbaccess.Domain.RALRINIA_Orh_Rec_RecompenceData,Int32> , ITUI_Orh_Rec_RecompenceDataDao
	{

	}
}
