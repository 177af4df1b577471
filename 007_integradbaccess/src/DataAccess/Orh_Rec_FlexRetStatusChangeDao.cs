using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// .Net persistance of Orh_Rec_FlexRetStatusChange
	/// </summary>
	public class Orh_Rec_FlexRetStatusChangeDao : integradbaccess.Core.GenericDao<Orh_Rec_FlexRetStatusChange, int>, IOrh_Rec_FlexRetStatusChangeDao
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Orh_Rec_FlexRetStatusChangeDao() {}
		#endregion


	}		
}
