/*
 * Reads Prj_SYREREN_Accounting data in two ways: a stored procedure whose first result table is
 * returned raw, and a property query through the inherited ListByProperties. Both log the
 * exceptions they catch and return a fallback value (null or an empty list) instead of rethrowing,
 * so callers must check the result.
 */
using System;
using System.Collections.Generic;
using NHibernate.Burrow;

using integradbaccess.Domain;
using NHibernate.Criterion;
using integradbaccess.Core;
using System.Data;
using System.Data.SqlClient;
using integradbaccess.util;
using JallaRa;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Keyed by the entity's nested composite DomainObjectID, not by a plain int.
    /// </summary>
    public class Prj_SYREREN_AccountingDao : GenericDao<Prj_SYREREN_Accounting, integradbaccess.Domain.Prj_SYREREN_Accounting.DomainObjectID>, IPrj_SYREREN_AccountingDao
    {

        public DataTable GetAccountingDataFromView()
        {
            // Read from the appSettings entry "conn" on each call; ConfigurationManager returns
            // null if the entry is missing.
            string connectionString = System.Configuration.ConfigurationManager.AppSettings["conn"];

            try
            {
                // Runs the stored procedure with no parameters and keeps only the first result
                // table.
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "SYREREN_GetAccountingDataFromView");

                if (ds.Tables[0] != null)
                {
                    Log.Write(string.Format("Prj_SYREREN_AccountingDao.GetAccountingDataFromView"), Log.DEBUG);

                    return ds.Tables[0];
                }
                else
                    return null;
            } catch (SqlException ex)
            {
                Log.Write(string.Format("Prj_SYREREN_AccountingDao.GetAccountingDataFromView {0}", ex.ToString()), Log.ERROR);
                
                return null;
            }
        }

        /// <summary>
        /// Filters on the dotted path ID.ProjectID inside the composite key, using a new DAO
        /// instance for the query. Any exception sends an error mail, logs the project id at ERROR
        /// and returns an empty list, so a failure looks the same as a project with no rows.
        /// </summary>
        private List<Prj_SYREREN_Accounting> ListByProject(int proyID)
        {
            try
            {
                Dictionary<string, object> criteria = new Dictionary<string, object>();
                criteria.Add("ID.ProjectID", proyID);
                return new Prj_SYREREN_AccountingDao().ListByProperties(criteria);
            }
            catch (Exception ex)
            {
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                Log.Write("ERROR: " + "Prj_SYREREN_AccountingDao.ListByProject:  proyID=" + proyID + ";" + ex.ToString(), Log.ERROR);
                return new List<Prj_SYREREN_Accounting>();
            }
        }

    }
}
