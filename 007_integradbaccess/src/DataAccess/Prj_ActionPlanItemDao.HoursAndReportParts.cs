/*
 * Data-access operations for action plan items, where Type 'P' marks projects, mixing NHibernate
 * queries on the BurrowFramework session with stored procedures run through SqlHelper on the
 * connection string in AppSettings["conn"]. Most stored-procedure wrappers return the first result
 * table, log at DEBUG on success, and turn a SqlException into a logged WARN and a null result, so
 * callers must check for null. GetNextUpperCode and UpdateCodeRec generate and renumber
 * hierarchical item codes. The report helpers share the _datatablePlanification field:
 * loadTableDataPlanification resets it and adds the project row, then getTableDataPlanificationRec
 * appends descendants. RTFSyrerenDedication builds an RTF per-employee hours table through
 * FillCell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using integradbaccess.util;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using IntegraReport.Styles;
using NHibernate.Criterion;
using NHibernate.Burrow;
using System.Resources;
using NHibernate;

namespace integradbaccess.DataAccess
{ 
	public partial class Prj_ActionPlanItemDao : GenericDao<Prj_ActionPlanItem, int>, IPrj_ActionPlanItemDao
	{
        /// <summary>
        /// Returns the next code after the highest project code that begins with the startsWith string
        /// </summary>
        /// <param name="startsWith"></param>
        /// <returns>the next code</returns>
        public string GetNextUpperCode(string startsWith)
        {
            string returnValue = "";
            // Fetches every project (not task) whose Code starts with startsWith, ordered by Code
            // descending in the query; the list is then re-sorted in memory with CodeComparer, and
            // the first element after that sort is the one whose code gets incremented.
            List<Prj_ActionPlanItem> list = new BurrowFramework().GetSession().
                CreateCriteria(typeof(Prj_ActionPlanItem)).
                Add(Expression.Like("Code", startsWith, MatchMode.Start)).
                AddOrder(Order.Desc("Code")).
                Add(Expression.Eq("Type", 'P')).//Only the projects and not the tasks
                List<Prj_ActionPlanItem>() as List<Prj_ActionPlanItem>;

            if (list.Count > 0)
            {
                IComparer<Prj_ActionPlanItem> comparer = new CodeComparer(startsWith);
                list.Sort(comparer);
                returnValue = list[0].Code;
            }

            // No matching project yields the first code of the series, e.g. startsWith "PR" gives
            // "PR001".
            if (string.IsNullOrEmpty(returnValue))
            {
                returnValue = startsWith + "001";
            }
            else
            {
                // When the part after the prefix is numeric, it is incremented digit by digit from
                // the right, keeping its width. For example, "PR009" has last digit 9, which
                // becomes 0 and carries; the next digit goes from 0 to 1 and the carry stops,
                // giving "PR010".
                if (StringUtil.isInteger(returnValue.Substring(startsWith.Length)))
                {
                    //It ends well and it contains 03 o 003.
                    char[] strCode = returnValue.Substring(startsWith.Length).ToCharArray();
                    // next holds the carry between digit positions.
                    bool next = false;
                    //First char.
                    int number = Convert.ToInt32(strCode[strCode.Length - 1].ToString());
                    if (number == 9)
                    {
                        number = 0;
                        next = true;
                    }
                    else
                    {
                        number++;
                    }
                    strCode[strCode.Length - 1] = Convert.ToChar(number.ToString());
                    //First char end
                    returnValue = strCode[strCode.Length - 1].ToString();
                    for (int i = strCode.Length - 2; i >= 0; i--)
                    { 
                        // A digit is only touched while a carry is pending; once a digit below 9
                        // absorbs it, the remaining digits are copied unchanged.
                        if (next)
                        {
                            number = Convert.ToInt32(strCode[i].ToString());
                            if (number == 9)
                            {
                                number = 0;
                                next = true;
                            }
                            else
                            {
                                number++;
                                next = false;
                            }
                            strCode[i] = Convert.ToChar(number.ToString());
                        }
                        returnValue = strCode[i].ToString() + returnValue;
                    }
                    // A carry left after the leftmost digit widens the number by one digit:
                    // "PR999" becomes "000" with a carry, then "PR" + "1" + "000" = "PR1000".
                    returnValue = startsWith + ((next) ? "1" : "") +returnValue;
                }
                else
                {
                    // A non-numeric suffix only has its final character looked at. A last digit
                    // from 0 to 8 is incremented in place, e.g. "PR.A3" gives "PR.A4". A trailing
                    // 9 or a non-digit gets "1" appended instead, e.g. "PR.A9" gives "PR.A91" and
                    // "PR.AB" gives "PR.AB1".
                    if (returnValue.Substring(returnValue.Length - 1) != "9" && StringUtil.isInteger(returnValue.Substring(returnValue.Length - 1)))
                    {
                        int number = Convert.ToInt32(returnValue.Substring(returnValue.Length - 1));
                        number++;
                        returnValue = returnValue.Substring(0, returnValue.Length - 1) + number.ToString();
                    }
                    else
                    {
                        returnValue += "1";
                    }
                }
            }
      
            return returnValue;
        }

        public string GetNameState(ResourceManager rm, char? code)
        {
            // A missing state code maps to an empty name rather than throwing.
            if (!code.HasValue)
            {
                return "";
            }
            return GetNameState(rm, (char)code);
        }

        /// <summary>
        /// Maps a one-letter state code to its localized label from rm. Any code not listed in the
        /// switch returns an empty string.
        /// </summary>
        public string GetNameState(ResourceManager rm, char code)
        {
            string returnValue = "";

            switch (code)
            {
                case 'A': returnValue = rm.GetString("Project_Stage_Approving"); break;
                case 'N': returnValue = rm.GetString("Project_Stage_ApprovingDean"); break;
                case 'C': returnValue = rm.GetString("Project_Stage_Closing"); break;
                case 'V': returnValue = rm.GetString("Project_Stage_ClosingRevision"); break;
                case 'G': returnValue = rm.GetString("Project_Stage_DetailChanges"); break;
                case 'D': returnValue = rm.GetString("Project_Stage_Draft"); break;
                case 'E': returnValue = rm.GetString("Project_Stage_Execution"); break;
                case 'H': returnValue = rm.GetString("Project_Stage_Historic"); break;
                case 'P': returnValue = rm.GetString("Project_Stage_Planning"); break;
                case 'R': returnValue = rm.GetString("Project_Stage_PlanningRevision"); break;
                // 'R', 'I' and 'O' all resolve to the same resource key, so they display
                // identically.
                case 'I': returnValue = rm.GetString("Project_Stage_PlanningRevision"); break;
                case 'O': returnValue = rm.GetString("Project_Stage_PlanningRevision"); break;
                case 'X': returnValue = rm.GetString("Project_Stage_Rejected"); break;
            }

            return returnValue;
        }

		/// <summary>
		/// Selects Prj_ActionPlanItem_NumberByState
		/// </summary>
		public int GetNumberProjectsByState (char state)
		{
            // Counts the IDs of projects (Type 'P') in the given state with a single projection
            // query. A null unique result is reported as 0.
            int? returnValue = (int?)new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItem))
                .SetProjection(Projections.Count("ID"))
                .Add(Expression.Eq("State", state))
                .Add(Expression.Eq("Type", 'P'))
                .UniqueResult();
            if (!returnValue.HasValue)
                return 0;

            return returnValue.Value;
        }

        /// <summary>
        /// Selects Prj_ActionPlanItem_ListProjectsByEmployee
        /// </summary>
        /// <param name="empID"></param>
        /// <returns></returns>
        public DataTable GetProjectsByEmployeeInvolved(int empID)
        {
            try
            {
                // The stored procedure gets the employee id as its only positional argument. Only
                // SqlException is caught here, so any other failure propagates to the caller.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListProjectsDataTableByEmployeeInvolved", new object[] { empID });
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetProjectsByEmployeeInvolved. empID :" + empID, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetProjectsByEmployeeInvolved. empID :" + empID + e.Message, Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Selects GetPlannedAndInvestedHoursAllDescendants
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable GetPlannedAndInvestedHoursAllDescendants(int ID)
        {
            try
            {
                // The item ID is the single argument; the result covers planned and invested hours
                // across the item's descendants. Any error returns null after a WARN log.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursAllDescendants", new object[] { ID });
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPlannedAndInvestedHoursAllDescendants. itemID :" + ID, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPlannedAndInvestedHoursAllDescendants. itemID :" + ID + e.Message, Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Selects Prj_ActionPlanItem_GetPlannedAndInvestedHoursAllProjectsByState
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataTable GetPlannedAndInvestedHoursProjectsByState(char state)
        {
            try
            {
                // The state character is passed as the only stored-procedure argument.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursAllProjectsByState", new object[] { state });
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPlannedAndInvestedHoursProjectsByState. state :" + state, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPlannedAndInvestedHoursProjectsByState. state :" + state + e.Message, Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Selects Prj_ActionPlanItem_GetPlannedAndInvestedHoursAllProjectsByArea
        /// </summary>
        /// <param name="AreaID"></param>
        /// <returns></returns>
        public DataTable GetPlannedAndInvestedHoursProjectsByArea(int AreaID)
        {
            try
            {
               
                // Same pattern as the other wrappers, keyed by area ID: first table on success,
                // null and a WARN log on SqlException.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursProjectsByArea", new object[] { AreaID });
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPlannedAndInvestedHoursProjectsByArea. AreaID :" + AreaID, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPlannedAndInvestedHoursProjectsByArea. AreaID :" + AreaID + e.Message, Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Selects Prj_ActionPlanItem_GetPlannedAndInvestedHoursByProject
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public DataTable GetPlannedAndInvestedHoursByProject(int projectID)
        {
            try
            {
                // Project ID is the only argument; a null return means the stored procedure
                // failed.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursByProject", new object[] { projectID });
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPlannedAndInvestedHoursByProject. projectID :" + projectID, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPlannedAndInvestedHoursByProject. projectID :" + projectID + e.Message, Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Selects Prj_ActionPlanItem_GetEmployeesAndHoursByProject
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public DataTable GetEmployeesAndHoursByProject(int projectID)
        {
            try
            {
                // Runs a procedure from the R_ActionPlanItem_Employee group even though the method
                // lives in the item DAO; projectID is its sole argument.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_R_ActionPlanItem_Employee_GetEmployeesAndHoursByProject", new object[] { projectID });
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetEmployeesAndHoursByProject. projectID :" + projectID, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetEmployeesAndHoursByProject. projectID :" + projectID + e.Message, Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Selects Prj_ActionPlanItem_GetInvestedHoursByMonth
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetInvestedHoursByMonth(int projectID, DateTime begin, DateTime end)
        {
            try
            {
          
                // Arguments are passed positionally as projectID, begin, end, so this order must
                // match the stored procedure's parameter order.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_GetInvestedHoursByMonth", new object[] { projectID, begin, end });
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetInvestedHoursByMonth projectID :" + projectID, Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetInvestedHoursByMonth. projectID :" + projectID + e.Message, Log.WARN);
                return null;
            }
        }


        /// <summary>
        /// Selects GetPrj_ActionPlanItem_ListAllProjectsByState
        /// </summary>
        /// <param name="projectState"></param>
        /// <returns></returns>
        public DataTable GetPrj_ActionPlanItem_ListAllProjectsByState(char projectState)
        {
            try
            {

                // Unlike most wrappers here, the log lines carry a "MyProjects" prefix and the
                // full exception text rather than just its message.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListAllProjectsByState", new object[] { projectState });
                if (ds.Tables[0] != null)
                {
                    Log.Write("MyProjects.GetPrj_ActionPlanItems_ListAllProjectsByState ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("MyProjects.GetPrj_ActionPlanItems_ListAllProjectsByState " + e.ToString(), Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Selects GetPrj_ActionPlanItem_ListProjectGanttInfo
        /// </summary>
        /// <param name="proyID"></param>
        /// <returns></returns>
        public DataTable GetPrj_ActionPlanItem_ListProjectGanttInfo(int proyID)
        {
            try
            {
                // The Gantt data comes from a procedure in the R_ActionPlanItem_Employee group,
                // keyed by the project ID.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_R_ActionPlanItem_Employee_ListByProjectGanttInfo", new object[] { proyID });
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListProjectGanttInfo ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListProjectGanttInfo " + e.ToString(), Log.WARN);
                return null;
            }
        }
                
        /// <summary>
        /// Delete project from DataBase
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool DeleteProjectAndDescendants(Prj_ActionPlanItem item)
        {
            bool returnValue;
            try
            {
                // Deletes depth-first: every child subtree is removed before its parent, so no
                // parent is deleted while children still reference it. The boolean result of each
                // recursive call is not checked, so the parent delete still runs after a child
                // returns false.
                foreach (Prj_ActionPlanItem child in item.Children)
                {
                    DeleteProjectAndDescendants(child);
                }
                new Prj_ActionPlanItemDao().Delete(item);               
                returnValue = true;
            }
            catch (Exception e)
            {
                // Any exception, not only SQL ones, is caught and logged at DEBUG level, and the
                // caller receives false.
                Log.Write("Prj_ActionPlanItemDao.DeleteProjectAndDescendants2. ItemID : " + item.ID.ToString() + ". Error: " + e.Message , Log.DEBUG);
                returnValue = false;
            }
            return returnValue;
        }
        
        /// <summary>
        /// Delete DeleteProjectAndDescendants
        /// </summary>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public bool DeleteProjectAndDescendants(int itemID)
        {
            try
            {
                // Deletes the whole subtree in one stored-procedure call, as opposed to the
                // entity-by-entity recursion in the overload taking an item.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_DeleteActionPlanAndDescendants", new object[] { itemID }); 
                return true;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.DeleteProjectAndDescendants. ItemID : " + itemID + e.Message, Log.DEBUG);
                return false;
            }
        }
        
        /// <summary>
        /// Borra los backup del proyecto y sus tareas y track, assigment, segun el tipo de archive
        /// define el parametro backup vale para historicos o planificación anterior
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="backupType"></param>
        /// <returns></returns>
        public bool DeleteCopyBacks(int itemID, char backupType)
        {
            try
            {
                // Arguments go in the order itemID, backupType. Failures are logged at DEBUG, not
                // WARN, and reported as false.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_DeleteCopyBacksProjectAndTask", new object[] { itemID, backupType });
                return true;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao._Prj_ActionPlanItem_DeleteCopyBacksProjectAndTask. ItemID : " + itemID + "State BackUp =" + backupType + e.Message, Log.DEBUG);
                return false;
            }
        }

        /// <summary>
        /// Selects Prj_ActionPlanItem_Maximum_Code_For_Task
        /// </summary>
        /// <param name="parentID"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataTable GetMaxCodeByTask(int parentID, char state)
        {
            try
            {
                // Passes parentID then state; the result table holds whatever the procedure
                // reports as the highest task code under that parent.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_GetMaxCodeByTask", new object[] {parentID, state });
                if (ds.Tables[0] != null)
                {
                    Log.Write("MyProjects.GetMaxCodeByTask ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("MyProjects.GetMaxCodeByTask " + e.ToString(), Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Updates the children an project programs of the item indicated 
        /// </summary>
        /// <param name="item">item for which update the children</param>
        public void UpdateCodeRec(Prj_ActionPlanItem item, string code)
        {
            // Renumbers the direct children of item as code + 1, code + 2, ... in the order the
            // children query returns them, then recurses into each child with its new code plus
            // ".". For example, code "PR001." and children A, B (a copy version) and C gives A =
            // "PR001.1" and C = "PR001.2"; B keeps its code and does not use a number, and A's
            // children become "PR001.1.1" and so on.
            int num = 1;
            DataTable childrens = new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListChildrenByProject(item.ID);
            foreach (DataRow row in childrens.Rows)
            {
                // The first column of each child row is taken as the item ID and loaded as an
                // entity.
                Prj_ActionPlanItem child = Load(Convert.ToInt32(row[0]));
               
                if (!IsCopyVersion(child))
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("Code", code + num.ToString());
                    // Looks up whichever item currently holds the target code; a null result means
                    // the code is free.
                    Prj_ActionPlanItem result = new Prj_ActionPlanItemDao().Load(dic);
                    if (result == null)
                    {
                        child.Code = code + num.ToString();
                    }
                    else
                    {
                        // If another item already holds the target code, it is renamed with a
                        // "ZZZtmp" prefix and flushed first, so the database never holds two items
                        // with the same code when the child is saved. That item keeps the prefix
                        // until it is renumbered itself.
                        if (result.ID != child.ID)
                        {
                            result.Code = "ZZZtmp" + result.Code;
                            new Prj_ActionPlanItemDao().Update(result);
                            NHSessionWeb.FlushSession();
                        }
                        child.Code = code + num.ToString();
                    }
                  
                    new Prj_ActionPlanItemDao().Update(child);
                    // Flushing after each update makes the new code visible to the Code lookup for
                    // the next child and to the recursive call below.
                    NHSessionWeb.FlushSession();

                    // Recursion runs after this child's own update, so grandchildren are coded
                    // from the child's new code.
                    UpdateCodeRec(child, child.Code + ".");
                    num++;
                }
            }
        }

        /// <summary>
        /// Create Named Query "ListTasksByProyectAllDescendants"
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="retrieveAll"></param>
        /// <returns></returns>
        public List<Prj_ActionPlanItem> ListTasksByProyectAllDescendants(int projectID, bool retrieveAll)
        {
            try
            {
                // Runs the mapped named query with projectID and retrieveAll bound by name.
                IQuery iq = new BurrowFramework().GetSession().GetNamedQuery("ListTasksByProyectAllDescendants");
                iq.SetInt32("projectID", projectID);
                iq.SetBoolean("retrieveAll", retrieveAll);
                return (iq.List<Prj_ActionPlanItem>()) as List<Prj_ActionPlanItem>;
            }
            catch (Exception e)
            {
                // Unlike the DataTable wrappers, any failure here returns an empty list instead of
                // null, so callers can iterate without a null check.
                string message = "Prj_ActionPlanItemDao.ListTasksByProyectAllDescendants projectID=" + projectID + "  " + e.ToString();
                Log.Write(message, Log.WARN);
                return new List<Prj_ActionPlanItem>();
            }
        }

        /// <summary>
        /// Selects Prj_ActionPlanItem_GetDependingProject
        /// </summary>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public DataTable GetDependingProject(int itemID)
        {
            try
            {
                // The item ID is the only argument; the result is the first table, or null on
                // SqlException.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_GetDependingProject", new object[] { itemID });
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetDependingProject ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetDependingProject " + e.ToString(), Log.WARN);
                return null;
            }
        }



        #region WORD/PDF/EXCEL custom reports

        #region Syreren Dedication report

        /// <summary>
        /// Recursive method for setting console rows(dataTablePlanification) with database task.
        /// </summary>
        /// <param name="tableActions"></param>
        /// <param name="level"></param>
        private void getTableDataPlanificationRec(DataTable tableActions, int level)
        {
            // Walks the rows depth-first in pre-order: each row is appended to
            // _datatablePlanification, then its children are fetched and appended beneath it. The
            // result is a flat table in tree order, with the depth in column 2. Every row visited
            // costs one database query for its children.
            DataRow newRow;
            DataTable dtChildren;
            foreach (DataRow row in tableActions.Rows)
            {
                newRow = _datatablePlanification.NewRow();
                newRow[0] = row[0];   //action plan item id
                newRow[1] = row[1];   //parent action plan item id
                // Column 2 is overwritten with the recursion depth rather than copied from the
                // source row: direct children of the project are 1, their children 2, and so on.
                newRow[2] = level;    //level
                newRow[3] = row[3];   //code
                newRow[4] = row[4];   //name
                newRow[5] = row[5];   //employee id of the responsible
                newRow[6] = row[6];   //employee name of the responsible
                newRow[7] = row[7];   //planned start
                newRow[8] = row[8];   //planned end
                newRow[9] = row[9];   //deadline
                newRow[10] = row[10]; //actual start
                newRow[11] = row[11]; //actual end
                newRow[12] = row[12]; //Progress
                newRow[13] = row[13]; //Estado

                //Adding new row to table.
                _datatablePlanification.Rows.Add(newRow);

                // The row's item ID in column 0 is the key for fetching its children; an empty
                // table ends the recursion for that branch.
                dtChildren = new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListProjectsChildrenByProjectDataPlanification(Convert.ToInt32(row[0]));
                getTableDataPlanificationRec(dtChildren, level + 1);
            }
        }

        /// <summary>
        /// Loads the table DataTablePlanification with database rows information corresponding to Summary, Task and Milestone.
        /// </summary>
        /// <param name="project"></param>
        private void loadTableDataPlanification(Prj_ActionPlanItem project)
        {


            // The children table is fetched first because its schema is used to build
            // _datatablePlanification and its rows seed the recursion.
            DataTable table = new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListProjectsChildrenByProjectDataPlanification(project.ID);
            // Clears any previous report's rows; Clone then replaces the field with an empty table
            // that has the same columns, so rows from one project never carry into the next.
            if (_datatablePlanification != null) _datatablePlanification.Clear();
            _datatablePlanification = table.Clone();
            // The project itself becomes the level-0 root row, built from the entity rather than
            // from a database row, so its columns have to be filled by hand in the same layout.
            DataRow newRow = _datatablePlanification.NewRow();
            newRow[0] = project.ID;
            if (project.Parent != null)
            {
                newRow[1] = project.Parent.ID;
            }
            else
            {
                // A top-level project with no parent stores 0 as its parent ID.
                newRow[1] = 0;
            }
            newRow[2] = 0;
            // The project code gets a trailing space, which the child rows copied from the
            // database do not have.
            newRow[3] = project.Code + " ";
            newRow[4] = project.Name;
            newRow[13] = project.State;
            if (project.Progress != null)
            {
                newRow[12] = project.Progress.Value;
            }
            else
            {
                // A missing progress value is written as 0.
                newRow[12] = 0;
            }
            // Without a responsible, columns 5 and 6 stay unset (DBNull); with a responsible whose
            // ID is not positive they become 0 and "".
            if (project.Responsible != null)
            {
                if (project.Responsible.ID > 0)
                {
                    newRow[5] = project.Responsible.ID;
                    newRow[6] = project.Responsible.Surname + ", " + project.Responsible.Name;
                }
                else
                {
                    newRow[5] = 0;
                    newRow[6] = "";
                }
            }

            if (project.PlannedStart != null)
            {
                // Dates are stored as culture-dependent short date strings, and a missing date
                // becomes an empty string, so these columns hold text rather than DateTime values
                // in the root row.
                newRow[7] = project.PlannedStart.Value.ToShortDateString();
            }
            else
            {
                newRow[7] = "";
            }

            if (project.PlannedEnd != null)
            {
                newRow[8] = project.PlannedEnd.Value.ToShortDateString();
            }
            else
            {
                newRow[8] = "";
            }
            if (project.DeadLine != null)
            {
                newRow[9] = project.DeadLine.Value.ToShortDateString();
            }
            else
            {
                newRow[9] = "";
            }
            if (project.ActualStart != null)
            {
                newRow[10] = project.ActualStart.Value.ToShortDateString();
            }
            else
            {
                newRow[10] = "";
            }
            if (project.ActualEnd != null)
            {
                newRow[11] = project.ActualEnd.Value.ToShortDateString();
            }
            else
            {
                newRow[11] = "";
            }

            // The root row is added before the recursion so it comes first and its descendants
            // follow it in tree order.
            _datatablePlanification.Rows.Add(newRow);
            getTableDataPlanificationRec(table, 1);

        }

        /// <summary>
        /// Used for filling dedication table cells.
        /// </summary>
        /// <param name="report"></param>
        /// <param name="style"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="text"></param>
        private void FillCell(IntegraReport.IReport report, string style, int row, int column, string text)
        {
            // Each cell is written as a start/end pair around its content, with the font style set
            // before the text so it applies to this cell.
            report.StartCellBlock(row, column);
            report.SetFontStyle(style);
            report.SetCellBlockText(text);
            report.EndCellBlock(row, column);
        }

        /// <summary>
        /// Method for determining if a section is visible or not in Syreren Dedication report.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        private bool getCustomReportSectionVisibleByState(Domain.Prj_ActionPlanItem project, char state)
        {
            // Decides section visibility from the requested section letter. 'R' needs a project
            // that is neither in planification nor a copy version, 'P' needs one in planification,
            // and 'V' needs a copy version. Any other letter hides the section.
            bool returnValue = false;

            if (state == 'R')
            {
                if (!IsInPlanification(project) &&
                    !IsCopyVersion(project)
                    )
                {
                    returnValue = true;
                }
            }
            else
            {
                if (state == 'P')
                {
                    if (IsInPlanification(project))
                    {
                        returnValue = true;
                    }
                }
                else
                {
                    if (state == 'V')
                    {
                        if (IsCopyVersion(project))
                        {
                            returnValue = true;
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Method for building a RTF table. 
        /// It will be applied for Syreren custom Dedication report.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="empList"></param>
        /// <returns></returns>
        private string RTFSyrerenDedication(Prj_ActionPlanItem project, List<R_ActionPlanItem_Employee> empList, string lblInvestigador,
            string lblDedicationPlaned, string lblEffortInvested, string lblStartDate, string lblEndDate)
        {
            // The RTF fragment closes the current paragraph and opens a new one; the
            // <DEDICATIONTABLE> placeholder is replaced with the generated table at the end.
            string innerHTML = "\\par }\\pard \\ltrpar\\ql \\li0\\ri0\\widctlpar\\wrapdefault\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0\\pararsid13911204 {\\rtlch\\fcs1 \\af1 \\ltrch\\fcs0 \\f1\\insrsid13911204 <DEDICATIONTABLE>";

            IntegraReport.RTFReport.RTFReport report = new IntegraReport.RTFReport.RTFReport(true);

            //filling and showing task one by one table.
            int numRows = empList.Count + 1; //data employees + title row
            // The table has one header row plus one row per employee in empList, across five
            // columns.
            int numCols = 5;
            report.CreateTable(numRows, numCols);
            report.SetTableWidthPercentage(100);

            //Setting a cell width(columns sizes)
            int[] widths = new int[] { 25, 15, 15, 15, 15 };
            report.SetCellWidths(widths);

            //Title row backgroundcolour
            for (int i = 0; i < numCols; i++)
            {
                // Only the header row (row 0) gets the background colour; employee rows keep the
                // default.
                report.SetCellBackground(0, i, "#1f4a76");
            }

            //Setting font style
            CssReportStyle style = new CssReportStyle("LEAD");
            report.SetBorderColourWhite();
            report.SetFontStyle(style.txt11B);

            //First Row cells
            FillCell(report, style.txt9WBold, 0, 0, StringUtil.RTFEncode(lblInvestigador));

            // Alignment is a stateful report setting that stays in force for later cells, so the
            // first header cell uses whatever alignment was current and the other four are
            // centred.
            report.SetAlignmentCenter();
            FillCell(report, style.txt9WBold, 0, 1, StringUtil.RTFEncode(lblDedicationPlaned));
            FillCell(report, style.txt9WBold, 0, 2, StringUtil.RTFEncode(lblEffortInvested));

            FillCell(report, style.txt9WBold, 0, 3, StringUtil.RTFEncode(lblStartDate));
            FillCell(report, style.txt9WBold, 0, 4, StringUtil.RTFEncode(lblEndDate));

            //Filling employees rows
            Orh_Emp_Employee tempEmployee;
            int row_num = 1;

            // Start and end dates equal to DateTime.MinValue are taken as "no date" and shown as "
            // --- " below.
            DateTime date_start = new DateTime();
            DateTime date_end;
            double projectDedication = 0;
            double effortUsed = 0;

            foreach (R_ActionPlanItem_Employee r in empList)
            {
                // Each employee costs several database calls: the employee load, the start and end
                // dates, and two hour totals, all scoped to this project.
                tempEmployee = new Orh_Emp_EmployeeDao().Load(r.EmployeeID);
                date_start = new Prj_ActionPlanWorkTimeDao().GetEmployeeStartDateInProject(tempEmployee.ID, project.ID);
                date_end = new Prj_ActionPlanWorkTimeDao().GetEmployeeEndDateInProject(tempEmployee.ID, project.ID);

                projectDedication = new Prj_ActionPlanWorkTimeDao().GetPrj_ActionPlanWorkTime_TotalHoursByProjectByEmployee(project.ID, tempEmployee.ID);
                effortUsed = new R_ActionPlanItem_EmployeeDao().GetR_ActionPlanItem_Employee_TotalHoursByProjectByEmployee(project.ID, tempEmployee.ID);

                report.SetAlignmentLeft();
                FillCell(report, style.txt9B, row_num, 0, StringUtil.RTFEncode(tempEmployee.Name + " " + tempEmployee.Surname));
                report.SetAlignmentRight();
                // Column 1 shows the total from R_ActionPlanItem_EmployeeDao and column 2 the
                // total from Prj_ActionPlanWorkTimeDao. Convert.ToUInt32 rounds to the nearest
                // whole hour with ties going to the even value (12.5 gives 12, 13.5 gives 14) and
                // throws OverflowException for negative totals.
                FillCell(report, style.txt9B, row_num, 1, StringUtil.RTFEncode(Convert.ToUInt32(effortUsed).ToString() + " h."));
                FillCell(report, style.txt9B, row_num, 2, StringUtil.RTFEncode(Convert.ToUInt32(projectDedication).ToString() + " h."));

                // Alignment is switched back to centre for the two date columns; the next loop
                // pass resets it to left for the name cell.
                report.SetAlignmentCenter();
                FillCell(report, style.txt9B, row_num, 3, StringUtil.RTFEncode((date_start == DateTime.MinValue) ? " --- " : date_start.ToShortDateString()));
                FillCell(report, style.txt9B, row_num, 4, StringUtil.RTFEncode((date_end == DateTime.MinValue) ? " --- " : date_end.ToShortDateString()));

                row_num++;
            }

            // The finished table code replaces the placeholder, and the full RTF fragment is
            // returned for insertion into the report document.
            innerHTML = innerHTML.Replace("<DEDICATIONTABLE>", report.GetTableCode());

            return innerHTML;
        }

        #endregion


        #endregion
    }
}
