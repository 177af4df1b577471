/*
 * Generic Int32-keyed DAO for this domain type, adding no members.
 */
using System;

namespace integradbaccess.DataAccess
{
	public class Orh_Rec_FlexRetProcessFileDao : 
		integradbaccess.Core.GenericDao< integradbaccess.Domain.Orh_Rec_FlexRetProcessFile,Int32> , IOrh_Rec_FlexRetProcessFileDao
	{

	}
}
