/*
 * Reads employee cost records in two ways. ListByEmployee queries mapped Orh_Emp_EmployeeCost
 * entities through the NHibernate session. GetEmployeeCostsReport skips the mapping, runs a stored
 * procedure through SqlHelper and returns a raw DataTable, or null when the call fails.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Configuration;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Summary description for Orh_Emp_EmployeeCostDao.
    /// </summary>
    public class Orh_Emp_EmployeeCostDao : GenericDao<Orh_Emp_EmployeeCost, int>, IOrh_Emp_EmployeeCostDao
    {
        public List<Orh_Emp_EmployeeCost> ListByEmployee(int empID)
        {
            // Matches the Employee association against an Orh_Emp_Employee built only from empID.
            // It orders by BeginDate with ascending set to false, so the most recent cost comes
            // first.
            return NHibernateSession.CreateCriteria(typeof(Orh_Emp_EmployeeCost))
                .Add(Expression.Eq("Employee", new Orh_Emp_Employee(empID)))
                .AddOrder(new Order("BeginDate", false)).List<Orh_Emp_EmployeeCost>() as List<Orh_Emp_EmployeeCost>;
        }

        /// <summary>
        /// Gets a datatable with the information of costs and rates of the employess
        /// </summary>
        /// <returns>a datatable with the information of costs and rates of the employess</returns>
        public DataTable GetEmployeeCostsReport()
        {
            // Callers must handle null here, because a SqlException is logged at ERROR level and
            // swallowed rather than rethrown.
            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_EmployeeCosts_GetReport", "YOUR_REPORT_KEY");
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Emp_EmployeeCostDao.GetEmployeeCostsReport", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                Log.Write("Orh_Emp_EmployeeCostDao.GetEmployeeCostsReport  " + ex.ToString(), Log.ERROR);
                return null;
            }

        }
    }
}
