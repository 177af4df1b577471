/*
 * Reads an employee's career-development process records through NHibernate criteria queries. One
 * method filters by employee alone, and the other filters by employee and process type. Each
 * method gets the current session from Burrow, builds a criteria on the process entity, sorts by
 * CreationDate descending and returns the list, so the first element is the most recent. Neither
 * method writes data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
using JallaRa;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
    /// Data access for Orh_Emp_EmployeeCareerDevelopmentProcess entities.
	/// </summary>
    public class Orh_Emp_EmployeeCareerDevelopmentProcessDao : Core.GenericDao<Orh_Emp_EmployeeCareerDevelopmentProcess, int>, IOrh_Emp_EmployeeCareerDevelopmentProcessDao
	{   
                /// <summary>
                /// Gets the list of Orh_Emp_EmployeeCareerDevelopmentProcess instances of the specified employee, newest first
                /// </summary>
                /// <returns>List of Orh_Emp_EmployeeCareerDevelopmentProcess objects</returns>
                public IList<Orh_Emp_EmployeeCareerDevelopmentProcess> GetCareerDevelopmentProcessByEmployee(Orh_Emp_Employee emp)
                {
                    // The session comes from Burrow rather than being opened here. This method
                    // neither closes it nor wraps the query in a transaction, so the session's
                    // lifetime is left to the surrounding Burrow setup.
                    NHibernate.ISession session =  new NHibernate.Burrow.BurrowFramework().GetSession();

                    // Eq on the Employee association matches records linked to emp. An employee
                    // with no records yields an empty list rather than null. Ordering by
                    // CreationDate descending puts the newest record at index 0.
                    IList<Orh_Emp_EmployeeCareerDevelopmentProcess> res = session.CreateCriteria(typeof(Orh_Emp_EmployeeCareerDevelopmentProcess))
                            .Add(NHibernate.Criterion.Expression.Eq("Employee", emp))
                            .AddOrder(NHibernate.Criterion.Order.Desc("CreationDate"))
                            .List<Orh_Emp_EmployeeCareerDevelopmentProcess>();                              

                    return res;
                }

                /// <summary>
                /// Gets the list of Orh_Emp_EmployeeCareerDevelopmentProcess instances of the specified employee and processType, newest first
                /// </summary>
                /// <returns>List of Orh_Emp_EmployeeCareerDevelopmentProcess objects</returns>
                public IList<Orh_Emp_EmployeeCareerDevelopmentProcess> GetCareerDevelopmentProcessByEmployeeAndProcessType(Orh_Emp_Employee emp, string processType)
                {
                    NHibernate.ISession session =  new NHibernate.Burrow.BurrowFramework().GetSession();

                    // A second Eq on Type is added, so both conditions must hold, and processType
                    // is compared exactly as given. Ordering is the same as in the employee-only
                    // query.
                    IList<Orh_Emp_EmployeeCareerDevelopmentProcess> res = session.CreateCriteria(typeof(Orh_Emp_EmployeeCareerDevelopmentProcess))
                            .Add(NHibernate.Criterion.Expression.Eq("Employee", emp))
                            .Add(NHibernate.Criterion.Expression.Eq("Type", processType))
                            .AddOrder(NHibernate.Criterion.Order.Desc("CreationDate"))
                            .List<Orh_Emp_EmployeeCareerDevelopmentProcess>();

                    return res;
                }
        
	}       
}
