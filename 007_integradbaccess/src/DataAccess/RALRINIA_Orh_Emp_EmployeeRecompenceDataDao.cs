using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// .Net persistance of RALRINIA_Orh_Emp_EmployeeRecompenceData
	/// </summary>
	public class RALRINIA_Orh_Emp_EmployeeRecompenceDataDao : integradbaccess.Core.GenericDao<RALRINIA_Orh_Emp_EmployeeRecompenceData, Domain.RALRINIA_Orh_Emp_EmployeeRecompenceData.DomainObjectID>, ITUI_Orh_Emp_EmployeeRecompenceDataDao
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public RALRINIA_Orh_Emp_EmployeeRecompenceDataDao() {}
		#endregion


	}		
}
