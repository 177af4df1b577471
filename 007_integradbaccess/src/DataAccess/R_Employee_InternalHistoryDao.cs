/*
 * Lists an employee's internal-history entries with NHibernate criteria on the Burrow session,
 * optionally narrowed to one administration-parameter type. Both queries sort by Date ascending,
 * so the oldest entry comes first.
 */
using System;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.Domain;
using integradbaccess.util;
using System.Web;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace integradbaccess.DataAccess
{
    public class R_Employee_InternalHistoryDao : GenericDao<R_Employee_InternalHistory, int>, IR_Employee_InternalHistoryDao
    {
        /// <summary>
        /// Keeps only the entries whose Employee and Type both equal the given entities.
        /// </summary>
        public IList<R_Employee_InternalHistory> GetR_Employee_InternalHistoryByEmployeeByType(Orh_Emp_Employee emp, Gen_AdministrationParameterType type)
        {
            return new BurrowFramework().GetSession().CreateCriteria(typeof(R_Employee_InternalHistory))
                                                                 .Add(Restrictions.Eq("Employee", emp))
                                                                 .Add(Restrictions.Eq("Type", type))
                                                                 .AddOrder(Order.Asc("Date"))
                                                                 .List<R_Employee_InternalHistory>();
        }

        /// <summary>
        /// Same query as above without the type filter, returning every entry of the employee.
        /// </summary>
        public IList<R_Employee_InternalHistory> GetR_Employee_InternalHistoryByEmployee(Orh_Emp_Employee emp)
        {
            return new BurrowFramework().GetSession().CreateCriteria(typeof(R_Employee_InternalHistory))
                                                                 .Add(Restrictions.Eq("Employee", emp))
                                                                 .AddOrder(Order.Asc("Date"))
                                                                 .List<R_Employee_InternalHistory>();
        }
    }
}
