/*
 * Reads and deletes development-plan records in two ways. Some methods run named stored procedures
 * through SqlHelper, using the connection string in the "conn" app setting, and hand back the
 * first result table. The others build NHibernate criteria on the session from BurrowFramework and
 * return mapped entities. The stored-procedure wrappers catch only SqlException: they log it with
 * the input values and return null, an empty list or false, and any other exception reaches the
 * caller. Criteria queries match competence and employee through objects built from an ID, because
 * NHibernate compares an association by its identifier. The two delete methods first load the
 * matching rows, then remove them one by one through a separate DAO instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using integradbaccess.Core;
using integradbaccess.Domain;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.util;
using System.Data.SqlClient;
using System.Data;

namespace integradbaccess.DataAccess
{
    public class Orh_Dev_DevelopmentPlanDalbetroDao : GenericDao<Orh_Dev_DevelopmentPlanDalbetro, int>, IOrh_Dev_DevelopmentPlanDalbetroDao
    {

        /// <summary>
        /// The three values are sent as a positional argument list, so their order (compID, period,
        /// filterJob) must follow the stored procedure's parameter order.
        /// </summary>
        public DataTable ListByPeriodByFilterJob(int compID, int period, int filterJob)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_DevelopmentPlanDalbetro_ListByPeriodByFilterJob",
                    compID, period, filterJob);
                // A debug entry with the inputs is written only on this success path. The
                // SqlException branch logs the same inputs at error level and returns null, so
                // callers must handle a null table.
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Dev_DevelopmentPlanDalbetro.ListByPeriodByFilterJob compID=" + compID + " periodID=" + period + " filterjob=" + filterJob, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetro.ListByPeriodByFilterJob compID=" + compID + " periodID=" + period + " filterjob=" + filterJob + "  " + exc.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Returns every record of exactly this period whose competence has ID compID. The employee
        /// association is fetched eagerly with the rows, so callers can read it without a separate
        /// load per record.
        /// </summary>
        public List<Orh_Dev_DevelopmentPlanDalbetro> ListByPeriodByCompetence(int period, int compID)
        {
            ISession s = (new BurrowFramework()).GetSession();
            ICriteria crit = s.CreateCriteria(typeof(Orh_Dev_DevelopmentPlanDalbetro));
            crit.Add(Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Period, period) &&
                Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Competence, new Orh_Com_Competence(compID))).SetFetchMode(Orh_Dev_DevelopmentPlanDalbetro.Properties.Employee, FetchMode.Eager);
            return crit.List<Orh_Dev_DevelopmentPlanDalbetro>() as List<Orh_Dev_DevelopmentPlanDalbetro>;

        }

        /// <summary>
        /// Same as ListByPeriodByCompetence, except that Ge also selects later periods: period 5
        /// matches rows with period 5, 6 and above.
        /// </summary>
        public List<Orh_Dev_DevelopmentPlanDalbetro> ListByMinPeriodByCompetence(int period, int compID)
        {
            ISession s = (new BurrowFramework()).GetSession();
            ICriteria crit = s.CreateCriteria(typeof(Orh_Dev_DevelopmentPlanDalbetro));
            crit.Add(Expression.Ge(Orh_Dev_DevelopmentPlanDalbetro.Properties.Period, period) &&
                Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Competence, new Orh_Com_Competence(compID))).SetFetchMode(Orh_Dev_DevelopmentPlanDalbetro.Properties.Employee, FetchMode.Eager);
            return crit.List<Orh_Dev_DevelopmentPlanDalbetro>() as List<Orh_Dev_DevelopmentPlanDalbetro>;

        }

        /// <summary>
        /// Fills the list from the Period column of each returned row, in the procedure's row
        /// order. On SqlException the list is returned as it stands, which is empty when the query
        /// itself fails.
        /// </summary>
        public List<int> getPeriods()
        {
            List<int> listPeriods = new List<int>();
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_DevelopmentPlanDalbetro_GetPeriods");
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Dev_DevelopmentPlanDalbetro.getPeriods ", Log.DEBUG);
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Convert.ToInt32 throws InvalidCastException on a DBNull Period, and that
                        // exception is not caught here.
                        listPeriods.Add(Convert.ToInt32(dr["Period"]));
                    }

                }
                return listPeriods;
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetro.getPeriods  " + exc.ToString(), Log.ERROR);
                return listPeriods;
            }
        }

        /// <summary>
        /// Deletes every record that matches period, competence and employee together, and returns
        /// true even when nothing matched. Any exception, not only SqlException, is swallowed and
        /// reported as false, with no log entry.
        /// </summary>
        public bool DeleteByEmpCompPeriod(int empID, int compID, int period)
        {
            try
            {
                // Deletion goes through a new DAO instance rather than this one, and Delete is
                // inherited from GenericDao.
                Orh_Dev_DevelopmentPlanDalbetroDao dao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                List<Orh_Dev_DevelopmentPlanDalbetro> list = new List<Orh_Dev_DevelopmentPlanDalbetro>();
                ISession s = (new BurrowFramework()).GetSession();
                ICriteria crit = s.CreateCriteria(typeof(Orh_Dev_DevelopmentPlanDalbetro));
                crit.Add(Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Period, period) &&
                   Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Competence, new Orh_Com_Competence(compID)) &&
                   Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Employee, new Orh_Emp_Employee(empID)));
                list = crit.List<Orh_Dev_DevelopmentPlanDalbetro>() as List<Orh_Dev_DevelopmentPlanDalbetro>;
                foreach (Orh_Dev_DevelopmentPlanDalbetro item in list)
                {
                    dao.Delete(item);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lists all records of one employee, newest period first. The false argument to Order
        /// makes the sort descending, so periods 3, 7 and 5 come back as 7, 5, 3. Competence is
        /// fetched eagerly here, not employee.
        /// </summary>
        public List<Orh_Dev_DevelopmentPlanDalbetro> ListByEmployee(int empID)
        {
            ISession s = (new BurrowFramework()).GetSession();
            ICriteria crit = s.CreateCriteria(typeof(Orh_Dev_DevelopmentPlanDalbetro));
            crit.Add(
                Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Employee, new Orh_Emp_Employee(empID)))
                .AddOrder(new NHibernate.Criterion.Order(Orh_Dev_DevelopmentPlanDalbetro.Properties.Period, false))
                .SetFetchMode(Orh_Dev_DevelopmentPlanDalbetro.Properties.Competence, FetchMode.Eager);
            return crit.List<Orh_Dev_DevelopmentPlanDalbetro>() as List<Orh_Dev_DevelopmentPlanDalbetro>;

        }

        /// <summary>
        /// Narrows ListByMinPeriodByCompetence to one employee: a row must have a period at or
        /// above the given one and match both the competence ID and the employee ID.
        /// </summary>
        public List<Orh_Dev_DevelopmentPlanDalbetro> ListByEmployeeByMinPeriodByCompetence(int empID, int period, int compID)
        {
            ISession s = (new BurrowFramework()).GetSession();
            ICriteria crit = s.CreateCriteria(typeof(Orh_Dev_DevelopmentPlanDalbetro));
            crit.Add(Expression.Ge(Orh_Dev_DevelopmentPlanDalbetro.Properties.Period, period) &&
                Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Competence, new Orh_Com_Competence(compID)) &&
                Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Employee, new Orh_Emp_Employee(empID))).SetFetchMode(Orh_Dev_DevelopmentPlanDalbetro.Properties.Employee, FetchMode.Eager);
            return crit.List<Orh_Dev_DevelopmentPlanDalbetro>() as List<Orh_Dev_DevelopmentPlanDalbetro>;

        }

        public DataTable getReport()
        {
            try
            {
                // The procedure gets a single fixed string argument, and the caller passes no
                // inputs.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_DevelopmentPlanDalbetro_Report", "REPORT_KEY_PLACEHOLDER");
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Dev_DevelopmentPlanDalbetro.getReport ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetro.getReport" + exc.ToString(), Log.ERROR);
                return null;
            }
        }

        public DataTable GetCompsUsedInProfiles()
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_DevelopmentPlanDalbetro_GetCompsUsedInProfiles");
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Dev_DevelopmentPlanDalbetro.GetCompsUsedInProfiles ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetro.GetCompsUsedInProfiles" + exc.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// LLAMANDA A PROCEDIMIENTO ALMANCENADO PARA OBTENER LA INFORMACIÓN REQUERIDA PARA EL
        /// BOTÓN "SELECCIONAR FORMACIÓN"
        /// </summary>
        public DataTable GetSelectTrainingInfo(List<int> compIdsList)
        {
            // Joins the IDs into one comma-separated string because the procedure takes the list
            // as a single argument: [3, 7, 12] first gives "3,7,12," and trimming the last
            // character leaves "3,7,12". With an empty list the trim is skipped and the procedure
            // receives an empty string. A null list throws before the try block is reached.
            string compIdsStr = "";
            foreach (int item in compIdsList)
            {
                compIdsStr += item.ToString() + ",";
            }
            if (compIdsStr.Length > 0) compIdsStr = compIdsStr.Remove(compIdsStr.Length - 1); //Remove the last comma

            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_DevelopmentPlanDalbetro_GetSelectTrainingInfo", compIdsStr);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Dev_DevelopmentPlanDalbetro.GetSelectTrainingInfo ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetro.GetSelectTrainingInfo" + exc.ToString(), Log.ERROR);
                return null;
            }
        }

        public DataTable ListByPeriod(int year)
        {
            try
            {
                // The single value is named year but is logged as periodID.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_DevelopmentPlanDalbetro_ListByPeriod",
                    year);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Dev_DevelopmentPlanDalbetro.ListByPeriod periodID=" + year, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetro.ListByPeriod periodID=" + year + "  " + exc.ToString(), Log.ERROR);
                return null;
            }
        }

        public DataTable GetLevelsInfoByEmpIdsByCompetence(int compID, List<int> empIdsList)
        {
            try
            {
                // Builds the same comma-separated form as GetSelectTrainingInfo, so [10, 11]
                // becomes "10,11". A null list raises NullReferenceException inside the try, but
                // only SqlException is handled, so it propagates.
                string empIdsStr = "";
                foreach (int item in empIdsList)
                {
                    empIdsStr += item + ",";
                }
                if (empIdsStr.Length > 0) empIdsStr = empIdsStr.Remove(empIdsStr.Length - 1); //Remove the last comma

                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_DevelopmentPlanDalbetro_GetLevelsInfoByEmpIdsByCompetence", compID, empIdsStr);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Dev_DevelopmentPlanDalbetro.GetLevelsInfoByEmpIdsByCompetence compID=" + compID, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetro.GetLevelsInfoByEmpIdsByCompetence compID=" + compID + "  " + exc.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Returns true once the procedure completes and false after logging a SqlException. The
        /// row count from ExecuteNonQuery is ignored, so true does not mean that any row changed.
        /// </summary>
        public bool UpdateRequestDateCurrentPeriod(DateTime requestDate)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
                    "I_DevelopmentPlanDalbetro_UpdateRequestDateCurrentPeriod", requestDate);
                return true;
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetro.UpdateRequestDateCurrentPeriod" +
                    "  requestDate=" + requestDate.ToShortDateString() + "  " + exc.ToString(), Log.ERROR);
                return false;
            }
        }


        public DataTable GetSummaryByPeriod(int year)
        {
            try
            {
                // Same shape as ListByPeriod, with the summary procedure and the same
                // null-on-SqlException result.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_DevelopmentPlanDalbetro_GetSummaryByPeriod",
                    year);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Dev_DevelopmentPlanDalbetro.GetSummaryByPeriod periodID=" + year, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetro.GetSummaryByPeriod periodID=" + year + "  " + exc.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Works like DeleteByEmpCompPeriod without the competence filter: every record of that
        /// employee in that period is deleted, an empty match still gives true, and any exception
        /// becomes false.
        /// </summary>
        public bool DeleteByEmpByPeriod(int empID, int period)
        {
            try
            {
                Orh_Dev_DevelopmentPlanDalbetroDao dao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                List<Orh_Dev_DevelopmentPlanDalbetro> list = new List<Orh_Dev_DevelopmentPlanDalbetro>();
                ISession s = (new BurrowFramework()).GetSession();
                ICriteria crit = s.CreateCriteria(typeof(Orh_Dev_DevelopmentPlanDalbetro));
                crit.Add(Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Period, period) &&
                   Expression.Eq(Orh_Dev_DevelopmentPlanDalbetro.Properties.Employee, new Orh_Emp_Employee(empID)));
                list = crit.List<Orh_Dev_DevelopmentPlanDalbetro>() as List<Orh_Dev_DevelopmentPlanDalbetro>;
                foreach (Orh_Dev_DevelopmentPlanDalbetro item in list)
                {
                    dao.Delete(item);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
