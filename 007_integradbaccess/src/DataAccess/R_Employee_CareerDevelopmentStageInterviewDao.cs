using NHibernate;
using NHibernate.Criterion; 

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Clase de acceso a datos para la entidad R_Employee_CareerDevelopmentStageInterview.
	/// </summary>
	public class R_Employee_CareerDevelopmentStageInterviewDao
		: integradbaccess.Core.GenericDao<integradbaccess.Domain.R_Employee_CareerDevelopmentStageInterview, integradbaccess.Domain.R_Employee_CareerDevelopmentStageInterview.DomainObjectID>, IR_Employee_CareerDevelopmentStageInterviewDao
	{

	}// end R_Employee_CareerDevelopmentStageInterviewDao
}
