using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Domain;
using integradbaccess.util;
namespace integradbaccess.DataAccess
{
	/// <summary>
	/// .Net persistance of Orh_Emp_EmployeeConference
	/// </summary>
	public class Orh_Emp_EmployeeConferenceDao : integradbaccess.Core.GenericDao<Orh_Emp_EmployeeConference, int>, IOrh_Emp_EmployeeConferenceDao
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Orh_Emp_EmployeeConferenceDao() {}
		#endregion


	}		
}
