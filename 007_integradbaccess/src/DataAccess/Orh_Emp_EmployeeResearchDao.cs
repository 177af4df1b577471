/*
 * Lists the research records tied to one employee with an NHibernate criteria query. The query
 * runs on the session from a new BurrowFramework instance, on top of the generic Int32-keyed DAO
 * for these records.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using integradbaccess.Domain;
using NHibernate.Burrow;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{
	public class Orh_Emp_EmployeeResearchDao : 
		integradbaccess.Core.GenericDao< integradbaccess.Domain.Orh_Emp_EmployeeResearch,Int32> , IOrh_Emp_EmployeeResearchDao
	{
		public List<Orh_Emp_EmployeeResearch> ListByEmployee(Orh_Emp_Employee employee)
		{
			BurrowFramework db = new BurrowFramework();
			ICriteria criteria = db.GetSession().CreateCriteria(typeof(Orh_Emp_EmployeeResearch));
			// Restrictions.Eq compares the Employee association with the given entity, which
			// NHibernate matches by its identifier.
			criteria.Add(Restrictions.Eq(Orh_Emp_EmployeeResearch.Properties.Employee, employee));

			return criteria.List<Orh_Emp_EmployeeResearch>() as List<Orh_Emp_EmployeeResearch>;
		}
	}
}
