/*
 * Extends the action plan item DAO in three ways: stored-procedure readers for project indicator
 * tables, task lists and hours, procedures that duplicate or close items, and a recursive progress
 * update over the item tree. Each procedure call follows one pattern. It takes the connection
 * string from the "conn" app setting, passes arguments by position, and returns the first result
 * table or a true/false flag; only SqlException is caught and logged. UpdateProgressRec works
 * through other DAOs: for every descendant it saves a progress record, writes an internal history
 * variation, saves the item and flushes the session. Two private comparers order items by the
 * numeric part of their codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using IntegraDBAccess.Core;
using integradbaccess.util;
using Iesi.Collections.Generic;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using integradbaccess.Core;
using integradbaccess.Domain;
using System.Xml.Serialization;
namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Type for DAO Prj_ActionPlanItemDao
	/// </summary>
	public partial class Prj_ActionPlanItemDao : GenericDao<Prj_ActionPlanItem, int>, IPrj_ActionPlanItemDao
	{
        //Function to read Prj_ActionPlanItem_GetEconomicIndicatorsTableByProject in order to get the table with the Costs and DirectCosts indicators.
        //IN : projectID, project ID
        public DataTable GetPrj_ActionPlanItem_GetEconomicIndicatorsTableByProject(int projectID)
        {
            try
            {
                // Passes the project ID, today's date and a fixed string literal as the
                // procedure's three positional arguments. The two NoEconomic readers below send
                // the same three values.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"]
                                                                  , "I_Prj_ActionPlanItem_GetEconomicIndicatorsTableByProject"
                                                                  , new object[] {projectID,DateTime.Today, "PROCEDURE_ACCESS_KEY"});

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItem_GetEconomicIndicatorsTableByProject ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanArea_ListProjectsDataTable " + e.ToString(), Log.ERROR);
                return null;
            }
        }


        //Function to read Prj_ActionPlanItem_GetNoEconomicIndicatorsTableByProject in order to get the table with the NO Costs and NO DirectCosts indicators.
        //IN : projectID, project ID
        public DataTable GetPrj_ActionPlanItem_GetNoEconomicIndicatorsTableByProject(int projectID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"]
                                                      , "I_Prj_ActionPlanItem_GetNoEconomicIndicatorsTableByProject"
                                                      , new object[] { projectID, DateTime.Today, "PROCEDURE_ACCESS_KEY" });

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItem_GetNoEconomicIndicatorsTableByProject ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItem_GetNoEconomicIndicatorsTableByProject " + e.ToString(), Log.ERROR);
                return null;
            }
        }
        //Function to read GetPrj_ActionPlanItem_GetNoEconomicIndicatorsClientTableByProject in order to get the table with the indicators the client. 
        public DataTable GetPrj_ActionPlanItem_GetNoEconomicIndicatorsClientTableByProject(int projectID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"]
                                                      , "I_Prj_ActionPlanItem_GetNoEconomicIndicatorsClientTableByProject"
                                                      , new object[] { projectID, DateTime.Today, "PROCEDURE_ACCESS_KEY" });

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItem_GetNoEconomicIndicatorsClientTableByProject ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;   
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItem_GetNoEconomicIndicatorsClientTableByProject" + e.ToString(), Log.ERROR);
                return null;
            }
        }

        //Function to read Prj_ActionPlanItem_GetClientIndicatorsTableByProject table in order to get the table with the indicators the client. 
        public DataTable GetPrj_ActionPlanItem_GetClientIndicatorsTableByProject(int projectID)
        {
            try
            {
                // Unlike the three readers above, this call sends only the project ID, with no
                // date or string argument.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"]
                                                      , "I_Prj_ActionPlanItem_GetClientIndicatorsTableByProject"
                                                      , projectID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItem_GetClientIndicatorsTableByProject ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItem_GetClientIndicatorsTableByProject " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        //Function to read Task_InProject_ByResponsible table in order to get the Tasks of a Project by Responsible
        public DataTable GetTask_InProject_ByResponsible(int projectID, int employeeID)
        {
            try
            {
                // Sends the project ID, then the employee ID. The table returned is whatever the
                // procedure selects for that pair.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"]
                                                                    , "I_Prj_ActionPlanItem_GetTaskInProjectByResponsible"
                                                                    , new object[] { projectID, employeeID });

                if (ds.Tables[0] != null)
                {
                    Log.Write("I_Prj_ActionPlanItem_GetTaskInProjectByResponsible projectID=" + projectID.ToString() 
                                                                                + "employeeID=" + employeeID.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("I_Prj_ActionPlanItem_GetTaskInProjectByResponsible projectID=" + projectID.ToString() + "responsibleID=" 
                                                                                    + employeeID +" " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        //Function to update percentage of projects and subtasks when you insert an update
        public void UpdateProgressRec(Prj_ActionPlanItem item, Gen_User user, int progress, DateTime date)
        {
            // Only the descendants of item change, not item itself. Each direct child gets the
            // same progress value and date, and the recursive call at the end of the loop body
            // repeats this depth first down every branch.
            foreach (Prj_ActionPlanItem a in item.Children)
            {
                // A new progress record is saved for the child with the user's employee as author.
                // The instance returned by Save is the one used afterwards.
                Prj_ActionPlanItemProgress aPIP = new Prj_ActionPlanItemProgress();
                aPIP.Employee = user.Employee;
                aPIP.Progress = progress;
                aPIP.Date = date;
                aPIP.ActionPlanItem = a;
                aPIP = new Prj_ActionPlanItemProgressDao().Save(aPIP);
                // Existing actual dates are kept; only missing ones are filled in below.
                DateTime? tmpActualStart = a.ActualStart, tmpActualEnd = a.ActualEnd;

                if (a.ActualStart == null)
                {
                    // Round-tripping through the short date string drops the time of day. A
                    // progress dated 14:30 therefore gives an actual start at midnight of that
                    // same day.
                    tmpActualStart = Convert.ToDateTime(aPIP.Date.ToShortDateString());
                }
                if (a.ActualEnd == null)
                {
                    DateTime tmpDT = Convert.ToDateTime(aPIP.Date.ToShortDateString());
                    // A filled-in actual end is 23:59 of that same day.
                    tmpActualEnd = tmpDT.AddHours(23).AddMinutes(59);
                }

                // The variation is recorded before the child's fields are assigned, but it already
                // receives the filled-in dates, the new progress and the user's name as "Surname,
                // Name".
                new Prj_ActionPlanItemInternalHistoryDao().SaveVariation(a, a.PlannedStart, a.PlannedEnd,
                                                                     tmpActualStart,
                                                                     tmpActualEnd,
                                                                    aPIP.Progress,
                                                                     user.Employee.Surname + ", " + user.Employee.Name);
                if (a.ActualStart == null)
                    a.ActualStart = tmpActualStart;
                if (a.ActualEnd == null)
                    a.ActualEnd = tmpActualEnd;
                a.Progress = aPIP.Progress;

                new Prj_ActionPlanItemDao().Save(a);

                // The session is flushed after each child is saved and before recursing into that
                // child's own children.
                NHSessionWeb.FlushSession();
                this.UpdateProgressRec(a, user, progress, date);
            }
        }

        public DataTable GetPlannedAndInvestedHoursByListProjectsIDs(string listProjectsIDs)
        {
            try
            {
                // The list of project IDs is sent as a single string argument; its format is
                // whatever the procedure parses.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"]
                                                                    , "I_Prj_ActionPlanItem_GetPlannedAndInvestedHoursByListProjectsIDs"
                                                                    , new object[] {listProjectsIDs});

                if (ds.Tables[0] != null)
                {
                    Log.Write("GetPlannedAndInvestedHoursByListProjectsIDs ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("GetPlannedAndInvestedHoursByListProjectsIDs " + e.ToString(),Log.ERROR);
                return null;
            }
        }

        public List<Prj_ActionPlanItem> getProjectsHaveSYRERENCostCenter()
        {
            // Returns every item whose SYRERENCostCenter is set, with no project or level filter.
            return ListByCriteria(Restrictions.IsNotNull("SYRERENCostCenter"));
        }

        public Boolean DuplicateProjectAndTask(string oldCode, string newCode, int diffdays, bool duplicateAll)
        {
            try
            {
                // Sends old code, new code, a day offset and the duplicateAll flag to the
                // procedure. A true result means only that no SqlException occurred.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"]
                                                     , "I_Prj_ActionPlanItem_DuplicateProjectAndDescendants"
                                                     , new object[] { oldCode, newCode, diffdays, duplicateAll });
                return true;
            }
            catch (SqlException e)
            {
                // Failure is logged at DEBUG level with only the exception message, and false is
                // returned.
                Log.Write("Prj_ActionPlanItemDao.I_Prj_ActionPlanItem_DuplicateProjectAndDescendants. OldCode : " + oldCode + "NewCode =" + newCode + e.Message, Log.DEBUG);
                return false;
            }
        }

        public Boolean DuplicateTaskAndDescendants(string oldCode, string newCode,int diffdays, bool duplicateAll)
        {
            try
            {
                // Follows the same contract as DuplicateProjectAndTask but calls the
                // task-and-descendants procedure.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"]
                                                     , "I_Prj_ActionPlanItem_DuplicateTaskAndDescendants"
                                                     , new object[] { oldCode, newCode, diffdays, duplicateAll });

                return true;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.I_Prj_ActionPlanItem_DuplicateTaskAndDescendants. OldCode : " + oldCode + "NewCode =" + newCode + e.Message, Log.DEBUG);
                return false;
            }

        }



        public Boolean ClosedTaskNotFinished(int itemID, DateTime endDate, DateTime startDate)
        {
            try
            {
                // Arguments are sent as item ID, endDate, startDate, matching this method's
                // parameter order.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"]
                                                     , "I_Prj_ActionPlanItem_ClosedTaskNoFinished"
                                                     , new object[] { itemID, endDate, startDate });

                return true;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.I_Prj_ActionPlanItem_ClosedTaskNoFinished. itemID : " + itemID + "; Error: " + e.Message, Log.DEBUG);
                return false;
            }
        }


        /// <summary>
        /// Looks items up by ID through ListByProperties and returns the first match's Code, or an
        /// empty string when nothing matches. No exception is caught.
        /// </summary>
        public string Get_PrjActionPlanCodeByProjectId(int projectId)
        {
            string res = "";
            Dictionary<string, object> ht = new Dictionary<string, object>();
            ht.Add("ID", projectId);
            List<Prj_ActionPlanItem> al = ListByProperties(ht);

            if (al.Count > 0)
            {
                res = al[0].Code;
            }
            return res;
        }

        //Class to compare Projects by Code
        private class CodeComparer : IComparer<Prj_ActionPlanItem>
        {
            private string StartString = "";
            public CodeComparer(string StartStr)
            {
                this.StartString = StartStr;
            }
            /// <summary>
            /// Drops the first StartString.Length characters of each code and parses the rest as an
            /// integer, with unparseable text counting as 0. Comparing y to x sorts in descending
            /// order: with prefix "P", "P12" comes before "P9". A code shorter than the prefix
            /// makes Substring throw.
            /// </summary>
            public int Compare(Prj_ActionPlanItem x, Prj_ActionPlanItem y)
            {
                string xCode = x.Code;
                string yCode = y.Code;

                int xCodeN = 0;
                int yCodeN = 0;
                int.TryParse(xCode.Substring(StartString.Length), out xCodeN);
                int.TryParse(yCode.Substring(StartString.Length), out yCodeN);

                return yCodeN.CompareTo(xCodeN);
            }
        }

        private class CodeTaskComparer : IComparer<Prj_ActionPlanItem>
        {
            private bool order = true;

            public CodeTaskComparer(Boolean IsAscending)
            {
                order = IsAscending;
            }
            /// <summary>
            /// Compares the number after the last dot, or the whole code when there is no dot. In
            /// ascending mode "1.2.9" therefore sorts before "1.2.10", the reverse of plain text
            /// order.
            /// </summary>
            public int Compare(Prj_ActionPlanItem x, Prj_ActionPlanItem y)
            {
                string xCode = x.Code;
                string yCode = y.Code;

                int xCodeN = 0;
                int yCodeN = 0;

                int startPosX = xCode.LastIndexOf(".") + 1;
                int startPosY = yCode.LastIndexOf(".") + 1;
                int.TryParse(xCode.Substring(startPosX), out xCodeN);
                int.TryParse(yCode.Substring(startPosY), out yCodeN);

                int result = 0;
                if (order)
                    result = xCodeN.CompareTo(yCodeN);
                else
                    result = yCodeN.CompareTo(xCodeN);

                // Equal numbers fall back to comparing the full codes in the same direction. This
                // includes two unparseable tails, which both become 0.
                if (result == 0)
                    result = order ? x.Code.CompareTo(y.Code) : y.Code.CompareTo(x.Code);

                return result;

            }
        }

        /// <summary>
        /// Holds an indicator's target value and history value, with the date each was last
        /// modified. historyValue is nullable, so a missing history can be kept apart from a value
        /// of 0.
        /// </summary>
        private struct IndicatorValueStruct
        {
            public int indicatorID;
            public double targetValue;
            public double? historyValue;
            public DateTime targetModificationDate;
            public DateTime historyModificationDate;
        }

	}
}
