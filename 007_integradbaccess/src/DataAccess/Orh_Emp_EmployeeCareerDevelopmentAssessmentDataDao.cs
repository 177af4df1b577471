using integradbaccess.Domain;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{	
	/// <summary> 
	/// Data access object (DAO) for domain model class Orh_Emp_EmployeeCareerDevelopmentAssessmentData.
	/// </summary>
	/// <seealso cref="Orh_Emp_EmployeeCareerDevelopmentAssessmentData"/>
	public class Orh_Emp_EmployeeCareerDevelopmentAssessmentDataDao : GenericDao<Orh_Emp_EmployeeCareerDevelopmentAssessmentData, Orh_Emp_EmployeeCareerDevelopmentAssessmentData.DomainObjectID>, IOrh_Emp_EmployeeCareerDevelopmentAssessmentDataDao
	{
	}
}
