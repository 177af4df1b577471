/*
 * Runs two stored procedures against an employee's desired business unit mobility entries: one
 * deletes an entry, and one moves an entry from one order position to another. Both read the
 * connection string from the "conn" app setting, pass arguments positionally and return the
 * affected row count from ExecuteNonQuery.
 */
using System;
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate.Criterion;

using System.Configuration;
using integradbaccess.util;
using System.Data.SqlClient;

namespace integradbaccess.DataAccess
{	
	/// <summary> 
	/// Data access object (DAO) for domain model class Orh_Emp_DesiredBusinessUnitMobility.
	/// </summary>
	/// <seealso cref="Orh_Emp_DesiredBusinessUnitMobility"/>
	public class Orh_Emp_DesiredBusinessUnitMobilityDao : GenericDao<Orh_Emp_DesiredBusinessUnitMobility, int>, IOrh_Emp_DesiredBusinessUnitMobilityDao 
	{
        /// <summary>
        /// Any exception, not only SqlException, sends its message through MailSend, logs the full
        /// exception and yields -1 in place of a row count.
        /// </summary>
        public int Remove(int employeeID, int mobID)
        {
            try
            {
                int result = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_Orh_Emp_DesiredBusinessUnitMobility_Delete", employeeID, mobID);
                Log.Write("DEBUG: Orh_Emp_DesiredBusinessUnitMobility.Remove empid=" + employeeID.ToString() + " mobID=" + mobID.ToString(), Log.DEBUG);
                return result;
            }
            catch (Exception ex)
            {
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                Log.Write("ERROR: Orh_Emp_DesiredBusinessUnitMobility.Remove: empid=" + employeeID.ToString() + " mobID=" + mobID.ToString() + " " + ex.ToString(), Log.ERROR);
                return -1;
            }
        }
        /// <summary>
        /// newOrder is passed before oldOrder, so swapping the arguments asks the procedure for the
        /// reverse move. Failures mail, log and return -1, as in Remove.
        /// </summary>
        public int Move(int employeeID, int newOrder, int oldOrder)
        {
            try
            {
                int result = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_Orh_Emp_DesiredBusinessUnitMobility_Move", employeeID, newOrder, oldOrder);
                Log.Write("DEBUG: Orh_Emp_DesiredBusinessUnitMobility.Move empid=" + employeeID.ToString() + " newOrder=" + newOrder.ToString() + " oldOrder=" + oldOrder.ToString(), Log.DEBUG);
                return result;
            }
            catch (Exception ex)
            {
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                Log.Write("ERROR: Orh_Emp_DesiredBusinessUnitMobility.Move empid=" + employeeID.ToString() + " newOrder=" + newOrder.ToString() + " oldOrder=" + oldOrder.ToString() + " " + ex.ToString(), Log.ERROR);
                return -1;
            }
        }
	}
}
