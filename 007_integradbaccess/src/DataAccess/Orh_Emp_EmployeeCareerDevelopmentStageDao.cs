/*
 * Loads the career development stages of one process through an NHibernate criteria query on the
 * session obtained from Burrow, sorted ascending by the stage's Order property.
 */
using System.Collections.Generic;
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{	
	/// <summary> 
	/// Data access object (DAO) for domain model class Orh_Emp_EmployeeCareerDevelopmentStage.
	/// </summary>
	/// <seealso cref="Orh_Emp_EmployeeCareerDevelopmentStage"/>
	public class Orh_Emp_EmployeeCareerDevelopmentStageDao : GenericDao<Orh_Emp_EmployeeCareerDevelopmentStage, int>, IOrh_Emp_EmployeeCareerDevelopmentStageDao
	{
		public IList<Orh_Emp_EmployeeCareerDevelopmentStage> GetCareerDevelopmentStagesByProcess(Orh_Emp_EmployeeCareerDevelopmentProcess process)
		{
			BurrowFramework burrowFramework = new BurrowFramework();
			ISession session = burrowFramework.GetSession();
			// Process is compared as an entity, so NHibernate matches it by the given process's
			// identifier; List runs the query at once.
			return session.CreateCriteria(typeof(Orh_Emp_EmployeeCareerDevelopmentStage))
				.Add(Expression.Eq("Process", process))
				.AddOrder(Order.Asc("Order"))
				.List<Orh_Emp_EmployeeCareerDevelopmentStage>();
		}
		
	}
}
