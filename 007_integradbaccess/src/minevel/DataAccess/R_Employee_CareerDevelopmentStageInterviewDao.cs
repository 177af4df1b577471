using NHibernate;
using NHibernate.Criterion; 

namespace minevel.DataAccess
{
	/// <summary>
	/// Clase de acceso a datos para la entidad R_Employee_CareerDevelopmentStageInterview.
	/// </summary>
	public class R_Employee_CareerDevelopmentStageInterviewDao
		: minevel.Core.GenericDao<minevel.Domain.R_Employee_CareerDevelopmentStageInterview, minevel.Domain.R_Employee_CareerDevelopmentStageInterview.DomainObjectID>, IR_Employee_CareerDevelopmentStageInterviewDao
	{

	}// end R_Employee_CareerDevelopmentStageInterviewDao
}
