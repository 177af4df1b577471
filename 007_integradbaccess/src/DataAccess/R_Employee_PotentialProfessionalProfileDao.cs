using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// .Net persistance of R_Employee_PotentialProfessionalProfile
	/// </summary>
	public class R_Employee_PotentialProfessionalProfileDao : integradbaccess.Core.GenericDao<R_Employee_PotentialProfessionalProfile, R_Employee_PotentialProfessionalProfile.DomainObjectID>, IR_Employee_PotentialProfessionalProfileDao
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public R_Employee_PotentialProfessionalProfileDao() {}
		#endregion


	}		
}
