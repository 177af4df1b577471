/*
 * Reads work-time records for action plans in two ways. Most methods call a named stored procedure
 * through SqlHelper, using the connection string in the "conn" app setting, and return the first
 * result table. A null argument is sent as DBNull.Value, and a SqlException is logged and turned
 * into a null result. The remaining methods use other DAOs to gather a project's own item and its
 * descendant tasks, query work times per task with ListByProperties, and then sum their hours or
 * sort them by date. Each helper DAO is created anew at the point of use.
 */
using System;
using System.Collections.Generic; 
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

using integradbaccess.util;
using integradbaccess.Core;
using integradbaccess.Domain;


namespace integradbaccess.DataAccess
{
    public class Prj_ActionPlanWorkTimeDao : GenericDao<Prj_ActionPlanWorkTime, int>, IPrj_ActionPlanWorkTimeDao
    {
        /// <summary>
        /// Lists work times for a period and a responsible person by running the named procedure
        /// with begin date, end date and responsible ID. SqlHelper receives these values by
        /// position, so their order must match the procedure's parameters.
        /// </summary>
        public DataTable GetPrj_ActionPlanWorkTimeDao_ListByPeriodByProjectResponsible(DateTime? beginDate, DateTime? endDate, int? responsibleID )
        {
            try
            {
                // A missing begin date becomes DBNull.Value so the procedure receives SQL NULL for
                // that bound. The same pattern follows for the end date and the responsible ID.
                object newBd = null;
                if (beginDate != null)
                    newBd = beginDate.Value;
                else
                    newBd = DBNull.Value;

                object newEd = null;
                if (endDate != null)
                    newEd = endDate.Value;
                else
                    newEd = DBNull.Value;

                 

                object newResponsibleID = null;
                if (responsibleID != null)
                    newResponsibleID = responsibleID.Value;
                else
                    newResponsibleID = DBNull.Value;

                // The connection string is read from app settings on every call, so a change to
                // the "conn" key takes effect without rebuilding the DAO.
                string connApp = ConfigurationManager.AppSettings["conn"];

                // The call returns a DataSet, and only its first table is used.
                DataSet ds = SqlHelper.ExecuteDataset(connApp, "I_Prj_ActionPlanWorkTime_ListByPeriodByProjectResponsible"
                                                        , newBd
                                                        , newEd
                                                        , newResponsibleID);

                // Only the first result table is handed back, and any further tables the procedure
                // returns are dropped.
                if (ds.Tables[0] != null)
                {
                    // Nullable.ToString gives an empty string when there is no value. With a null
                    // beginDate, for example, the log text reads "beginDate=" followed by nothing.
                    Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTimeDao_ListByPeriodByProjectResponsible beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString() + " responsibleID=" + responsibleID.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // Only SqlException is caught here, so other exceptions reach the caller. On a
                // database error the caller gets null and must check for it before using the
                // table.
                Log.Write("Prj_ActionPlanIndicator.GetPrj_ActionPlanWorkTimeDao_ListByPeriodByProjectResponsible : beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString() + " responsibleID=" + responsibleID.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }
        /// <summary>
        /// Works like the period-and-responsible listing but runs the "not planned" procedure, with
        /// the same three positional values in the same order and the same null-on-SqlException
        /// result.
        /// </summary>
        public DataTable GetPrj_ActionPlanWorkTimeDao_ListNotPlannedByPeriodByResponsible(DateTime? beginDate, DateTime? endDate, int? responsibleID)
        {
            try
            {
                object newBd = null;
                if (beginDate != null)
                    newBd = beginDate.Value;
                else
                    newBd = DBNull.Value;

                object newEd = null;
                if (endDate != null)
                    newEd = endDate.Value;
                else
                    newEd = DBNull.Value;



                object newResponsibleID = null;
                if (responsibleID != null)
                    newResponsibleID = responsibleID.Value;
                else
                    newResponsibleID = DBNull.Value;

                // The connection string comes from the same "conn" setting as every other
                // procedure call in this class.
                string connApp = ConfigurationManager.AppSettings["conn"];

                DataSet ds = SqlHelper.ExecuteDataset(connApp, "I_Prj_ActionPlanWorkTime_ListNotPlannedByPeriodByResponsible"
                                                        , newBd
                                                        , newEd
                                                        , newResponsibleID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTimeDao_ListNotPlannedByPeriodByResponsible beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString() + " responsibleID=" + responsibleID.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // A database error is logged at ERROR level together with the arguments and the
                // exception text, and null is returned.
                Log.Write("Prj_ActionPlanIndicator.GetPrj_ActionPlanWorkTimeDao_ListNotPlannedByPeriodByResponsible : beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString() + " responsibleID=" + responsibleID.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }
        /// <summary>
        /// Runs the summary procedure with only the two period bounds. Either bound may be null and
        /// is then sent as DBNull.Value.
        /// </summary>
        public DataTable GetPrj_ActionPlanWorkTimeDao_ListSummaryByPeriod(DateTime? beginDate, DateTime? endDate)
        {
            try
            {
                object newBd = null;
                if (beginDate != null)
                    newBd = beginDate.Value;
                else
                    newBd = DBNull.Value;

                object newEd = null;
                if (endDate != null)
                    newEd = endDate.Value;
                else
                    newEd = DBNull.Value;


 
                string connApp = ConfigurationManager.AppSettings["conn"];

                DataSet ds = SqlHelper.ExecuteDataset(connApp, "I_Prj_ActionPlanWorkTime_ListSummaryByPeriod"
                                                        , newBd
                                                        , newEd   );

                // As in the other listings, the first result table is returned on success.
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTimeDao_ListSummaryByPeriod beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                Log.Write("Prj_ActionPlanIndicator.GetPrj_ActionPlanWorkTimeDao_ListSummaryByPeriod : beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }
        /// <summary>
        /// Runs the filtered effort listing with nine positional values. Nullable filters become
        /// DBNull.Value when absent, and the two text filters are turned into LIKE-style patterns
        /// first.
        /// </summary>
        public DataTable GetPrj_ActionPlanWorkTime_ListMyEffortByFilter(Nullable<int> areaID, String name, Nullable<DateTime> beginDate, Nullable<DateTime> endDate, Nullable<Char> type, string keyword, Nullable<int> employeeID, Nullable<char> projectState, int orderType)
        {
            try
            {
                object newAreaID = null;
                if (areaID != null)
                    newAreaID = areaID.Value;
                else
                    newAreaID = DBNull.Value;

                object newBeginDate = null;
                if (beginDate != null)
                    newBeginDate = beginDate.Value;
                else
                    newBeginDate = DBNull.Value;

                object newEndDate = null;
                if (endDate != null)
                    newEndDate = endDate.Value;
                else
                    newEndDate = DBNull.Value;

                // The type argument, not a state, is stored in newState and goes to the procedure
                // in the fifth position, after the end date.
                object newState = null;
                if (type != null)
                    newState = type.Value;
                else
                    newState = DBNull.Value;
                object newProjectState = null;
                if (projectState != null)
                    newProjectState = projectState.Value;
                else
                    newProjectState = DBNull.Value;

                // The employee ID is sent seventh, ahead of the project state and the order type.
                object newEmpID = null;
                if (employeeID != null)
                    newEmpID = employeeID.Value;
                else
                    newEmpID = DBNull.Value;

                // The text is wrapped in '%' and each '*' becomes '%'. For example, "ab*c" becomes
                // "%ab%c%" and an empty string becomes "%%". A null name or keyword raises a
                // NullReferenceException, which the SqlException handler does not catch.
                name = "%" + name.Replace('*', '%') + "%";
                keyword = "%" + keyword.Replace('*', '%') + "%";

                string connApp = ConfigurationManager.AppSettings["conn"];
                // orderType is not nullable and is always passed exactly as given.
                DataSet ds = SqlHelper.ExecuteDataset(connApp, "I_Prj_ActionPlanWorkTime_ListMyEffortsByFilter"
                                                        , newAreaID
                                                        , name
                                                        , newBeginDate
                                                        , newEndDate
                                                        , newState
                                                        , keyword
                                                        , newEmpID   
                                                        , newProjectState
                                                        , orderType);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTime_ListMyEffortByFilter ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // The error log records only the exception, not the filter values.
                Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTime_ListMyEffortByFilter " + e.ToString(), Log.ERROR);
                return null;
            }
        }
        /// <summary>
        /// Returns the total hours the scalar procedure computes for one project. A SQL NULL total
        /// and a database error both come back as 0.
        /// </summary>
        public double GetPrj_ActionPlanWorkTime_TotalHoursByProject(int projectID)
        {
            try
            {
                string connApp = ConfigurationManager.AppSettings["conn"];
                object dsHours = SqlHelper.ExecuteScalar(connApp, "I_Prj_ActionPlanWorkTime_TotalHoursByProject"
                                                         , projectID);

                Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTime_TotalHoursByProject ", Log.DEBUG);

                if (dsHours.ToString() != "")
                    return Convert.ToDouble(dsHours);
                return 0;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTime_TotalHoursByProject " + e.ToString(), Log.ERROR);
                return 0;
            }
        }
        /// <summary>
        /// Adds up one employee's hours on a project in memory. It collects the project item and
        /// all its descendant tasks, looks up the employee's relation to each one, and sums
        /// HoursInvested over the matching work times. For example, entries of 3 and 4.5 hours give
        /// 7.5. This method has no exception handling, so DAO failures reach the caller.
        /// </summary>
        public double GetPrj_ActionPlanWorkTime_TotalHoursByProjectByEmployee(int projectID, int employeeID)
        {
            List<Prj_ActionPlanItem> lst_tasks = new Prj_ActionPlanItemDao().ListTasksByProyectAllDescendants(projectID, false);
            Prj_ActionPlanItem item = new Prj_ActionPlanItemDao().Load(projectID);
            // The project item itself is added so that hours booked directly on it are counted
            // along with its descendants.
            lst_tasks.Add(item);
            List<Prj_ActionPlanWorkTime> lst_workTimes = new List<Prj_ActionPlanWorkTime>();

            foreach (Prj_ActionPlanItem task in lst_tasks)
            {
                // The relation is looked up by the composite key of task ID and employee ID, one
                // lookup per task.
                R_ActionPlanItem_Employee.DomainObjectID id = new R_ActionPlanItem_Employee.DomainObjectID(task.ID, employeeID);
                R_ActionPlanItem_Employee relation = new R_ActionPlanItem_EmployeeDao().Load(id);
                
                Dictionary<string, object> lstProperties = new Dictionary<string, object>();
                lstProperties.Add("ActionPlanID", task.ID);
                lstProperties.Add("ItemEmployee", relation);
                // A work time is included only when it matches both the task ID and the employee
                // relation object.
                lst_workTimes.AddRange(new Prj_ActionPlanWorkTimeDao().ListByProperties(lstProperties));
            }
            double hours = 0;
            foreach (Prj_ActionPlanWorkTime wt in lst_workTimes)            
                hours += wt.HoursInvested;            
            return hours;
        }

        /// <summary>
        /// Sums the hours logged on a project during the calendar month of the given date.
        /// Copy-version tasks are excluded, and filtering by month and year is done in memory after
        /// every work time of the remaining tasks has been loaded.
        /// </summary>
        public double GetPrj_ActionPlanWorkTime_TotalHoursByProjectByMonth(int projectID, DateTime date)
        {
            List<Prj_ActionPlanItem> lst_tasks = new Prj_ActionPlanItemDao().ListAllTasksInProject(new Prj_ActionPlanItemDao().Load(projectID));
            // The loop runs backwards so that RemoveAt does not shift items not yet checked and
            // cause one to be skipped.
            for (int i = lst_tasks.Count-1; i >= 0; i-- )
            {
                // Each task is reloaded by ID before IsCopyVersion checks it, so the check sees
                // the item as returned by Load.
                Prj_ActionPlanItem item = new Prj_ActionPlanItemDao().Load(lst_tasks[i].ID);
                if (new Prj_ActionPlanItemDao().IsCopyVersion(item))
                    lst_tasks.RemoveAt(i);
            }
            List<Prj_ActionPlanWorkTime> lst_workTimes = new List<Prj_ActionPlanWorkTime>();

            foreach (Prj_ActionPlanItem task in lst_tasks)
            {
                Dictionary<string, object> lstProperties = new Dictionary<string, object>();
                lstProperties.Add("ActionPlanID", task.ID);
                lst_workTimes.AddRange(new Prj_ActionPlanWorkTimeDao().ListByProperties(lstProperties));
            }
            double hours = 0;

            // Both month and year must match. A March entry from a different year is dropped even
            // though its month equals that of date, and the backwards loop again keeps RemoveAt
            // from skipping items.
            for (int i = lst_workTimes.Count-1; i >= 0; i--)
            {
                if (!(lst_workTimes[i].Date.Month == date.Month &&
                    lst_workTimes[i].Date.Year == date.Year))
                    lst_workTimes.RemoveAt(i);
            }
            foreach (Prj_ActionPlanWorkTime wt in lst_workTimes)
                hours += wt.HoursInvested;

                      
            return hours;
        }

        /// <summary>
        /// Lists all work times between optional dates with an optional status character, each sent
        /// as DBNull.Value when absent, in the order begin, end, status.
        /// </summary>
        public DataTable GetPrj_ActionPlanWorkTime_GetAllWorkTimes(Nullable<DateTime> beginDate, Nullable<DateTime> endDate, char? status)
        {
            try
            {
                object newBeginDate = null;
                if (beginDate != null)
                    newBeginDate = beginDate.Value;
                else
                    newBeginDate = DBNull.Value;

                object newEndDate = null;
                if (endDate != null)
                    newEndDate = endDate.Value;
                else
                    newEndDate = DBNull.Value;

                object newState = null;
                if (status != null)
                    newState = status.Value;
                else
                    newState = DBNull.Value;
                string connApp = ConfigurationManager.AppSettings["conn"];
                DataSet ds = SqlHelper.ExecuteDataset(connApp, "I_Prj_ActionPlanWorkTime_GetAllWorkTimes"
                                                        , newBeginDate
                                                        , newEndDate
                                                        , newState  );

                if (ds.Tables[0] != null)
                {
                    // When status is null it appears as empty text in this log line, as the dates
                    // do.
                    Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTime_GetAllWorkTimes beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString() + " status" + status.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTime_GetAllWorkTimes beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString() + " status" + status.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }          
        }

        /// <summary>
        /// Lists a project's work times between optional dates. projectID is not nullable and is
        /// passed third as given.
        /// </summary>
        public DataTable GetPrj_ActionPlanWorkTime_GetWorkTimesByProject(Nullable<DateTime> beginDate, Nullable<DateTime> endDate, int projectID)
        {
            try
            {
                object newBeginDate = null;
                if (beginDate != null)
                    newBeginDate = beginDate.Value;
                else
                    newBeginDate = DBNull.Value;

                object newEndDate = null;
                if (endDate != null)
                    newEndDate = endDate.Value;
                else
                    newEndDate = DBNull.Value;

                string connApp = ConfigurationManager.AppSettings["conn"];
                DataSet ds = SqlHelper.ExecuteDataset(connApp, "I_Prj_ActionPlanWorkTime_GetWorkTimesByProject"
                                                        , newBeginDate
                                                        , newEndDate
                                                        , projectID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTime_GetWorkTimesByProject beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString() + " projectID" + projectID.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTime_GetWorkTimesByProject beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString() + " projectID" + projectID.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }            
        }
        /// <summary>
        /// Like the per-project listing but with the employee ID as a fourth positional value.
        /// </summary>
        public DataTable GetPrj_ActionPlanWorkTime_GetWorkTimesByProjectByEmployee(Nullable<DateTime> beginDate, Nullable<DateTime> endDate, int projectID, int employeeID)
        {
            try
            {
                object newBeginDate = null;
                if (beginDate != null)
                    newBeginDate = beginDate.Value;
                else
                    newBeginDate = DBNull.Value;

                object newEndDate = null;
                if (endDate != null)
                    newEndDate = endDate.Value;
                else
                    newEndDate = DBNull.Value;

                string connApp = ConfigurationManager.AppSettings["conn"];
                DataSet ds = SqlHelper.ExecuteDataset(connApp, "I_Prj_ActionPlanWorkTime_GetWorkTimesByProjectByEmployee"
                                                        , newBeginDate
                                                        , newEndDate
                                                        , projectID
                                                        , employeeID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTime_GetWorkTimesByProjectByEmployee beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString() + " projectID" + projectID.ToString() + " employeeID" + employeeID, Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                Log.Write("Prj_ActionPlanWorkTimeDao.GetPrj_ActionPlanWorkTime_GetWorkTimesByProjectByEmployee beginDate=" + beginDate.ToString() + " endDate" + endDate.ToString()  + " projectID" + projectID.ToString() + "  employeeID" + employeeID + " " + e.ToString(), Log.ERROR);
                return null;
            }            
        }
        /// <summary>
        /// Finds the date of an employee's earliest work time on a project, searching the project
        /// item and all descendant tasks the same way the per-employee hours total does.
        /// </summary>
        public DateTime GetEmployeeStartDateInProject(int employeeId, int projectID)
        {
            // new DateTime() is DateTime.MinValue, which is returned when the employee has no work
            // time on the project.
            DateTime startDate = new DateTime();

            List<Prj_ActionPlanItem> lst_tasks = new Prj_ActionPlanItemDao().ListTasksByProyectAllDescendants(projectID, false);
            Prj_ActionPlanItem item = new Prj_ActionPlanItemDao().Load(projectID);
            lst_tasks.Add(item);

            List<Prj_ActionPlanWorkTime> lst_workTimes = new List<Prj_ActionPlanWorkTime>();
            foreach (Prj_ActionPlanItem task in lst_tasks)
            {
                R_ActionPlanItem_Employee.DomainObjectID id = new R_ActionPlanItem_Employee.DomainObjectID(task.ID, employeeId);
                R_ActionPlanItem_Employee relation = new R_ActionPlanItem_EmployeeDao().Load(id);
                Dictionary<string, object> lstProperties = new Dictionary<string, object>();
                lstProperties.Add("ActionPlanID", task.ID);
                lstProperties.Add("ItemEmployee", relation);
                lst_workTimes.AddRange(new Prj_ActionPlanWorkTimeDao().ListByProperties(lstProperties));
            }
            // The comparer built for "Date" with SORT_ASC orders the list so that the first
            // element holds the date that is returned.
            lst_workTimes.Sort(GetComparer("Date", SORT_ASC));            
            if (lst_workTimes.Count > 0)
                startDate = lst_workTimes[0].Date;

            return startDate;    
        }
            
    

        /// <summary>
        /// Mirrors the start-date lookup but sorts with SORT_DESC, so the first element gives the
        /// latest work-time date. DateTime.MinValue is returned when nothing is found.
        /// </summary>
        public DateTime GetEmployeeEndDateInProject(int employeeID, int projectID)
        {
            DateTime endDate = new DateTime();

            List<Prj_ActionPlanItem> lst_tasks = new Prj_ActionPlanItemDao().ListTasksByProyectAllDescendants(projectID, false);
            Prj_ActionPlanItem item = new Prj_ActionPlanItemDao().Load(projectID);
            lst_tasks.Add(item);

            List<Prj_ActionPlanWorkTime> lst_workTimes = new List<Prj_ActionPlanWorkTime>();
            foreach (Prj_ActionPlanItem task in lst_tasks)
            {
                R_ActionPlanItem_Employee.DomainObjectID id = new R_ActionPlanItem_Employee.DomainObjectID(task.ID, employeeID);
                R_ActionPlanItem_Employee relation = new R_ActionPlanItem_EmployeeDao().Load(id);
                Dictionary<string, object> lstProperties = new Dictionary<string, object>();
                lstProperties.Add("ActionPlanID", task.ID);
                lstProperties.Add("ItemEmployee", relation);
                lst_workTimes.AddRange(new Prj_ActionPlanWorkTimeDao().ListByProperties(lstProperties));
            }
            lst_workTimes.Sort(GetComparer("Date", SORT_DESC));
            if (lst_workTimes.Count > 0)
                endDate = lst_workTimes[0].Date;

            return endDate;  
        }
    }
}
