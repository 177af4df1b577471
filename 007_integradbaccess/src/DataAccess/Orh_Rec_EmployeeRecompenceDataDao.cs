/*
 * Builds an employee's recompense record as of a date. A stored procedure returns the matching
 * row, the composite key read from it loads the mapped entity through GenericDao's Load, and the
 * salary columns of the same row are then copied onto that entity. A SqlException is mailed,
 * logged and turned into null.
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
using System.Data;
using System.Configuration;

namespace integradbaccess.DataAccess
{
    public class Orh_Rec_EmployeeRecompenceDataDao : GenericDao<Orh_Rec_EmployeeRecompenceData, Orh_Rec_EmployeeRecompenceData.DomainObjectID>, IOrh_Rec_EmployeeRecompenceDataDao
    {
        /// <summary>
        /// When the procedure returns no row, a new blank entity is returned rather than null, so
        /// callers must check its contents to see that nothing was found.
        /// </summary>
        public Orh_Rec_EmployeeRecompenceData GetEmployeeRecompenceDataAtDate(Orh_Emp_Employee emp, DateTime date)
        {
            try
            {
                // The procedure takes the employee id, the date and a fixed string argument, in
                // that order.
                DataSet dsResul = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_EmployeeRecompenceData_GetValueAtDate", emp.ID, date,"<encryption-key>");

                Orh_Rec_EmployeeRecompenceData orh_Rec_EmployeeRecompenceData = new Orh_Rec_EmployeeRecompenceData();
                Orh_Rec_EmployeeRecompenceData.DomainObjectID domainObjectID = new Orh_Rec_EmployeeRecompenceData.DomainObjectID();

                // Only the first row is read; any further rows are ignored.
                if (dsResul.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = dsResul.Tables[0].Rows[0];
                    // A DBNull key column leaves that key part unset before the key is used for
                    // Load.
                    if (dr["fk_EmployeeRecompenceDataEmployeeID"] != DBNull.Value)
                    {
                        domainObjectID.EmployeeID = Convert.ToInt32(dr["fk_EmployeeRecompenceDataEmployeeID"]);
                    }

                    if (dr["EmployeeRecompenceDataDate"] != DBNull.Value)
                    {
                        domainObjectID.Date = Convert.ToDateTime(dr["EmployeeRecompenceDataDate"]);
                    }

                    // The loaded entity replaces the blank one created above, so the figures set
                    // below land on it.
                    orh_Rec_EmployeeRecompenceData = new Orh_Rec_EmployeeRecompenceDataDao().Load(domainObjectID);

                    // Each salary figure is overwritten only when its column is non-null; a DBNull
                    // column keeps the value that Load returned.
                    if (dr["EmployeeRecompenceDataGrossSalary"] != DBNull.Value)
                    {
                        orh_Rec_EmployeeRecompenceData.GrossSalary = Convert.ToDouble(dr["EmployeeRecompenceDataGrossSalary"]);
                    }
                    if (dr["EmployeeRecompenceDataBaseSalary"] != DBNull.Value)
                    {
                        orh_Rec_EmployeeRecompenceData.BaseSalary = Convert.ToDouble(dr["EmployeeRecompenceDataBaseSalary"]);
                    }
                    if (dr["EmployeeRecompenceDataEarnedSalary"] != DBNull.Value)
                    {
                        orh_Rec_EmployeeRecompenceData.EarnedSalary = Convert.ToDouble(dr["EmployeeRecompenceDataEarnedSalary"]);
                    }
                    if (dr["EmployeeRecompenceDataPlus"] != DBNull.Value)
                    {
                        orh_Rec_EmployeeRecompenceData.Plus = Convert.ToDouble(dr["EmployeeRecompenceDataPlus"]);
                    }
                    if (dr["EmployeeRecompenceDataPlus2"] != DBNull.Value)
                    {
                        orh_Rec_EmployeeRecompenceData.Plus2 = Convert.ToDouble(dr["EmployeeRecompenceDataPlus2"]);
                    }
                }

                return orh_Rec_EmployeeRecompenceData;
            }
            catch (SqlException sqlEx)
            {
                // The error is mailed first and then logged, and null tells the caller the read
                // failed.
                MailSend.SendMailErrorOnCatchOnDataAccess(sqlEx.Message);
                Log.Write("ERROR: Orh_Rec_EmployeeRecompenceDataItem.GetEmployeeRecompenceDataAtDate:" + sqlEx.ToString(), Log.ERROR);
                return null;
            }
        }
    }
}
