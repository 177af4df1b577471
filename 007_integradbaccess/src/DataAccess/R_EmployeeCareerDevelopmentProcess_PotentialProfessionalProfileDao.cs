using integradbaccess.Domain;
using integradbaccess.Core;

namespace integradbaccess.DataAccess
{	
	/// <summary> 
	/// Data access object (DAO) for domain model class R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile.
	/// </summary>
	/// <seealso cref="R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile"/>
	public class R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfileDao : GenericDao<R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile, R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile.DomainObjectID>, IR_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfileDao
	{
		
	}
}
