using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// .Net persistance of Orh_Emp_EmployeePublication
	/// </summary>
	public class Orh_Emp_EmployeePublicationDao : integradbaccess.Core.GenericDao<Orh_Emp_EmployeePublication, int>, IOrh_Emp_EmployeePublicationDao
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Orh_Emp_EmployeePublicationDao() {}
		#endregion


	}		
}
