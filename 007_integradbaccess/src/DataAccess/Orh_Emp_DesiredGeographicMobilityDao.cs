using System;
using System.Data.SqlClient;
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
    /// Clase de acceso a datos para la entidad Orh_Emp_DesiredGeographicMobility.
    /// </summary>
    public class Orh_Emp_DesiredGeographicMobilityDao
        : GenericDao<Orh_Emp_DesiredGeographicMobility, int>, IOrh_Emp_DesiredGeographicMobilityDao
    {
        /// <summary>
        /// Elimina la Mobilidad Geografica deseada de un empleado.
        /// </summary>
        /// <param name="employeeID">int - ID del empleado.</param>
        /// <param name="mobID">int - ID de la Mobilidad Geografica deseada.</param>
        public int Remove(int employeeID, int mobID)
        {
            try
            {
                // Runs the delete stored procedure with the employee ID and mobility ID in this
                // order.
                int records = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
                                                        "I_Orh_Emp_DesiredGeographicMobility_Delete",
                                                        employeeID,
                                                        mobID);

                Log.Write("DEBUG: Orh_Emp_DesiredGeographicMobility.Remove empid=" + employeeID + " mobID=" + mobID, Log.DEBUG);

                return records;
            }
            catch (Exception ex)
            {
                // A failure sends an error mail and is also logged.
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                Log.Write("ERROR: Orh_Emp_DesiredGeographicMobility.Remove: empid=" + employeeID + " mobID=" + mobID+ " " + ex, Log.ERROR);
                // -1 marks failure; any other value is the affected-row count the procedure
                // reports.
                return -1;
            }
        }

        /// <summary>
        /// Mueve un orden en la lista de mobilidades deseadas.
        /// </summary>
        /// <param name="employeeID">int - ID del empleado.</param>
        /// <param name="newOrder">int - Nuevo orden</param>
        /// <param name="oldOrder">int - Orden anterior</param>
        /// <returns>int - récords afectados. -1 si ha habido algún problema.</returns>
        public int Move(int employeeID, int newOrder, int oldOrder)
        {
            try
            {
                // Runs the move stored procedure with its arguments in this order: employee, new
                // order, old order; swapping the last two moves the item the wrong way.
                int records = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
                                                        "I_Orh_Emp_DesiredGeographicMobility_Move",
                                                        employeeID, newOrder, oldOrder);

                Log.Write("DEBUG: Orh_Emp_DesiredGeographicMobility.Move empid=" + employeeID + " newOrder=" + newOrder + " oldOrder=" + oldOrder, Log.DEBUG);

                return records;
            }
            catch (Exception ex)
            {
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                Log.Write("ERROR: Orh_Emp_DesiredGeographicMobility.Move empid=" + employeeID + " newOrder=" + newOrder + " oldOrder=" + oldOrder+ " " + ex, Log.ERROR);
                // -1 marks failure, so callers must tell it apart from a count of 0.
                return -1;
            }
        }
    }// end Orh_Emp_DesiredGeographicMobilityDao
}
