/*
 * Records and reads a per-item change history for action plan items through NHibernate; two
 * listing methods go straight to stored procedures. The broad SaveVariation compares a new and an
 * old copy of an item field by field. Through SaveVariationRecord it inserts one history row for
 * each changed field, holding the old value as text. The narrower SaveVariation overloads cover
 * only the four plan and actual dates and progress. Through SaveItemVariationRecord they keep a
 * chain of periods per variation type: the latest row is closed at the current time and a new open
 * row with the new value is added. Both save paths use GetLastVariationByProjectByType or
 * GetLastVariationRecordByProjectByType to find the latest row for an item and type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using integradbaccess.util;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using integradbaccess.Domain;
using System.Configuration;

namespace integradbaccess.DataAccess
{
	#region Prj_ActionPlanItemInternalHistoryDao
	/// <summary>
	/// Prj_ActionPlanItemInternalHistoryDao
	/// </summary>
	public class Prj_ActionPlanItemInternalHistoryDao 
        : GenericDao<Prj_ActionPlanItemInternalHistory, int>, IPrj_ActionPlanItemInternalHistoryDao
	{

        /// <summary>
        /// Runs the item-list stored procedure on the connection string held in the "conn" app
        /// setting and returns the first result table. A SqlException is logged at error level and
        /// turned into a null return, so callers must handle null. Exceptions of any other type
        /// propagate to the caller.
        /// </summary>
        public DataTable GetPrj_ActionPlanItemInternalHistory_ListRecordByItem(int itemID)
        {
            try
            {
                // SqlHelper receives the procedure name and passes itemID as its one parameter
                // value.
                DataSet ds=SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_Prj_ActionPlanItemInternalHistory_ListRecordByItem", itemID);
                if (ds.Tables[0] != null)
                {
                    // A successful read is logged as well, without the item ID.
                    Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItemInternalHistory_ListRecordByItem ");
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException ex)
            {
                Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItemInternalHistory_ListRecordByItem " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Same flow as GetPrj_ActionPlanItemInternalHistory_ListRecordByItem but calls the
        /// Extended stored procedure. It returns the first table, or null after logging a
        /// SqlException.
        /// </summary>
        public DataTable GetPrj_ActionPlanItemInternalHistory_ListRecordByItemExtended(int itemID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                    "I_Prj_ActionPlanItemInternalHistory_ListRecordByItemExtended", itemID);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItemInternalHistory_ListRecordByItemExtended ");
                    return ds.Tables[0];
                }
                else
                    return null;
            }
            catch (SqlException ex)
            {
                Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanItemInternalHistory_ListRecordByItemExtended " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Save Variations
        /// </summary>
        /// <param name="newItem"></param>
        /// <param name="oldItem"></param>
        /// <param name="employee"></param>
        public void SaveVariation(Prj_ActionPlanItem newItem, Prj_ActionPlanItem oldItem, Orh_Emp_Employee employee)
        {
            // Every row written below stores the acting employee as "Surname, Name". employee is
            // read before any other check, so it must not be null.
            string empName = employee.Surname + ", " + employee.Name;

            // Only items in state 'E' or 'C' get history; any other state returns before anything
            // is compared or written. Each check below passes the old value, so a row shows what
            // the field held before this change.
            if ((newItem.State != 'E') && (newItem.State != 'C')) return;

            #region Section 1
            // Area, Parent, Responsible and BudgetEntry are compared with the != operator. A null
            // old reference ends up as an empty value because SaveVariationRecord turns null into
            // "".
            if (newItem.Area != oldItem.Area)
            {
                string oldAreaName = null;
                if (oldItem.Area != null) oldAreaName = oldItem.Area.Name;
                
                // The two numbers are the variation type and the section stored on the row. A
                // field keeps its type number across this class: PlannedStart, for example, uses
                // 10 both here and in the date-only overloads.
                SaveVariationRecord(newItem, oldAreaName, 1, 1, empName);
            }
            if (newItem.Parent != oldItem.Parent)
            {
                string oldParentName = null;
                if (oldItem.Parent != null) oldParentName = oldItem.Parent.Name;
                
                SaveVariationRecord(newItem, oldParentName, 2, 1, empName);
            }
            if (newItem.Code != oldItem.Code)
            {
                SaveVariationRecord(newItem, oldItem.Code, 4, 1, empName);
            }
            if (newItem.Name != oldItem.Name)
            {
                SaveVariationRecord(newItem, oldItem.Name, 5, 1, empName);
            }
            // A change from null to text or from text to null counts as a variation; an unchanged
            // null writes nothing.
            if ((oldItem.Purpose == null && newItem.Purpose!=null) || (newItem.Purpose != oldItem.Purpose))
            {
                SaveVariationRecord(newItem, oldItem.Purpose, 9, 1, empName);
            }            
            if ((oldItem.Notes == null && newItem.Notes != null) || (newItem.Notes != oldItem.Notes))
            {
                SaveVariationRecord(newItem, oldItem.Notes, 19, 1, empName);
            }
            if (oldItem.Private != newItem.Private)
            {
                // Concatenating with "" turns the old value into its ToString text.
                SaveVariationRecord(newItem, "" + oldItem.Private, 24, 1, empName);
            }
            #endregion 


            #region Section 2
            // Dates in this section go through ToShortDateString, so the stored text drops the
            // time of day and follows the current culture.
            if (newItem.CreationDate != oldItem.CreationDate)
            {

                SaveVariationRecord(newItem, oldItem.CreationDate.ToShortDateString(), 8, 2, empName);
            }
            if (oldItem.PlannedStart != newItem.PlannedStart)
            {
                // A nullable field that was null is stored as an empty old value, so a first
                // assignment still leaves a row.
                string s = "";
                if (oldItem.PlannedStart != null)
                    s = oldItem.PlannedStart.Value.ToShortDateString();

                SaveVariationRecord(newItem, s , 10, 2, empName);                
            }
            if (oldItem.ActualStart != newItem.ActualStart)
            {
                string s = "";
                if (oldItem.ActualStart != null)
                    s = oldItem.ActualStart.Value.ToShortDateString();

                SaveVariationRecord(newItem, s, 11, 2, empName);
            }
            if (oldItem.PlannedEnd != newItem.PlannedEnd)
            {
                string s = "";
                if (oldItem.PlannedEnd != null)
                    s = oldItem.PlannedEnd.Value.ToShortDateString();

                SaveVariationRecord(newItem, s , 12, 2, empName);                
            }
            if (oldItem.ActualEnd != newItem.ActualEnd)
            {
                string s = "";
                if (oldItem.ActualEnd != null)
                   s = oldItem.ActualEnd.Value.ToShortDateString();

                SaveVariationRecord(newItem, s, 13, 2, empName);
            }
            if (oldItem.DeadLine != newItem.DeadLine)
            {
                string s = "";
                if (oldItem.DeadLine != null)
                    s = oldItem.DeadLine.Value.ToShortDateString();

                SaveVariationRecord(newItem, s, 14, 2, empName);
            }
            // Durations are numbers, so they are written with ToString rather than as dates.
            if (oldItem.PlannedDuration != newItem.PlannedDuration)
            {
                string s = "";
                if (oldItem.PlannedDuration != null)
                    s = oldItem.PlannedDuration.Value.ToString();

                SaveVariationRecord(newItem, s, 15, 2, empName);
            }
            if (oldItem.ActualDuration != newItem.ActualDuration)
            {
                string s = "";
                if (oldItem.ActualDuration != null)
                    s = oldItem.ActualDuration.Value.ToString();

                SaveVariationRecord(newItem, s , 16, 2, empName);
            }
            // Unlike the plan and actual dates above, these two are written with ToString, so the
            // stored text keeps the time part.
            if (oldItem.FirstPlannedStart != newItem.FirstPlannedStart)
            {
                string s = "";
                if (oldItem.FirstPlannedStart != null)
                    s = oldItem.FirstPlannedStart.Value.ToString();

                SaveVariationRecord(newItem, s, 10, 2, empName);
            }
            if (oldItem.FirstPlannedEnd != newItem.FirstPlannedEnd)
            {
                string s = "";
                if (oldItem.FirstPlannedEnd != null)
                    s = oldItem.FirstPlannedEnd.Value.ToString();

                SaveVariationRecord(newItem, s, 12, 2, empName);
            }
            #endregion 


            #region Section 3
            // Children are matched by ID, not by reference. A child found only in the new list
            // counts as added; one found only in the old list counts as removed. Each group
            // becomes a single row whose value is the names joined by ';', so children named A and
            // B give "A;B". Both Children lists must be non-null.
            List<Prj_ActionPlanItem> addedChildrenList = GetAddedItems(newItem.Children, oldItem.Children);
             if (addedChildrenList.Count > 0)
                 SaveVariationRecord(newItem, GetTaskListString(addedChildrenList), 29, 2, empName);

             List<Prj_ActionPlanItem> deletedChildrenList = GetRemovedItems(newItem.Children, oldItem.Children);
             if (deletedChildrenList.Count > 0)
                 SaveVariationRecord(newItem, GetTaskListString(deletedChildrenList), 30, 2, empName);
             
            #endregion 


            #region Section 4
            // The old responsible is written as "Surname, Name", or as null (stored as "") when
            // there was none.
            if (newItem.Responsible != oldItem.Responsible)
            {
                string s = oldItem.Responsible != null ? oldItem.Responsible.Surname + ", " + oldItem.Responsible.Name : null;

                SaveVariationRecord(newItem, s, 3, 1, empName);
            }
            // A row is written only if the old list names someone other than the old responsible.
            // If the old list was empty or held only that person, the string is empty and nothing
            // is saved.
            if (!AreCollaboratorListEqual(newItem.Collaborators, oldItem.Collaborators))
            {
                // With no old responsible, respID is 0, so only a collaborator whose EmployeeID is
                // 0 would be left out.
                string s = GetCollaboratorListString(oldItem.Collaborators, oldItem.Responsible !=null ? oldItem.Responsible.ID:0);
                if (!string.IsNullOrEmpty(s))
                    SaveVariationRecord(newItem, s, 28, 1, empName);
            }
            if (newItem.Type != oldItem.Type)
            {
                // The old Type is stored as its ToString text.
                SaveVariationRecord(newItem, oldItem.Type.ToString(), 6, 5, empName);
            }
            if (oldItem.EvaluationState != newItem.EvaluationState)
            {
                SaveVariationRecord(newItem, oldItem.EvaluationState + "", 17, 5, empName);
            }
            

            // Progress, the execution fields and LastUpdate become text by string concatenation.
            // LastUpdate therefore keeps its time part, unlike the dates in section 2.
            if (oldItem.Progress != newItem.Progress)
            {
                string s = "";
                if (oldItem.Progress != null)
                    s="" + oldItem.Progress.Value;

                SaveVariationRecord(newItem, s, 18, 5, empName);
            }
            if (oldItem.ExecutionTime != newItem.ExecutionTime)
            {
                string s = "";
                if (oldItem.ExecutionTime != null)
                    s = "" + oldItem.ExecutionTime.Value;

                SaveVariationRecord(newItem, s, 22, 5, empName);
            }
            if (oldItem.ExecutionMeasureUnit != newItem.ExecutionMeasureUnit)
            {
                string s = "";
                if (oldItem.ExecutionMeasureUnit != null)
                    s = "" + oldItem.ExecutionMeasureUnit.Value;

                SaveVariationRecord(newItem, s , 23, 5, empName);
            }
            if (oldItem.LastUpdate != newItem.LastUpdate)
            {
                string s = "";
                if (oldItem.LastUpdate != null)
                    s = "" + oldItem.LastUpdate.Value;

                SaveVariationRecord(newItem, s , 25, 5, empName);
            }
            #endregion


            #region Section 5
            // Same null handling as Purpose and Notes: null to text and text to null both record a
            // row.
            if ((oldItem.PostMortemAnalysis == null && newItem.PostMortemAnalysis != null) ||
                newItem.PostMortemAnalysis != oldItem.PostMortemAnalysis)
            {
                SaveVariationRecord(newItem, oldItem.PostMortemAnalysis, 26, 6, empName);
            }
            #endregion


            #region Section 6
            // Only the old budget entry's Name is stored; a null entry leaves the value empty.
            if (newItem.BudgetEntry != oldItem.BudgetEntry)
            {
                string s = "";
                if(oldItem.BudgetEntry != null)
                    s=oldItem.BudgetEntry.Name;

                SaveVariationRecord(newItem, "" + s, 27, 4, empName);
            }
            #endregion
        }

        /// <summary>
        /// Inserts one history row for item and type. Date is the current time and Value is the
        /// given text, with null becoming "". Unlike SaveItemVariationRecord it checks no item
        /// state and leaves any open row for the same type untouched.
        /// </summary>
        private void SaveVariationRecord(Prj_ActionPlanItem item, String value, int type, int section, string empName)
        {            
            // The new record starts one second after the latest recorded Date for this item and
            // type, so that record falls outside the new period. When that record is still open
            // (fixed Date), the new record starts at its BeginDate. The BeginDate stays null when no
            // earlier record exists.
            DateTime? lastVariationDate = GetLastVariationByProjectByType(item, type);

            // Example: if the latest row for this type has Date 10:00:00, the new row gets
            // BeginDate 10:00:01 and its Date is the current time. The whole row is fetched only
            // in the fixed-Date case, because its BeginDate is needed there.
            if (lastVariationDate != null && lastVariationDate.Value == new DateTime(2079, 6, 6))
                lastVariationDate = GetLastVariationRecordByProjectByType(item, type).BeginDate;
            else if (lastVariationDate != null)
                lastVariationDate = ((DateTime)lastVariationDate).AddSeconds(1);  // aggiungo un secondo per escludere il record precedente

            Prj_ActionPlanItemInternalHistory internalHistory = new Prj_ActionPlanItemInternalHistory();
            internalHistory.Date = DateTime.Now;
            internalHistory.BeginDate = lastVariationDate;
            internalHistory.Project = item;
            internalHistory.Remarks = "";
            // A null value is stored as an empty string, so Value is never null on rows written
            // here.
            internalHistory.Value = value != null ? value : "";
            internalHistory.VariationType = type;
            internalHistory.Section = section;
            internalHistory.Employee = empName;
            this.Insert(internalHistory);
        }

        /// <summary>
        /// Save Variations
        /// </summary>
        /// <param name="item"></param>
        /// <param name="newPlannedStart"></param>
        /// <param name="newPlannedEnd"></param>
        /// <param name="newActualStart"></param>
        /// <param name="newActualEnd"></param>
        /// <param name="newProgress"></param>
        /// <param name="empName"></param>
        public void SaveVariation(Prj_ActionPlanItem item, DateTime? newPlannedStart, DateTime? newPlannedEnd, DateTime? newActualStart,
             DateTime? newActualEnd, int? newProgress, string empName)
        {
            // Records the new value of each date and of progress that differs from what item holds
            // now, so item must still carry its old values when this is called. Nothing is written
            // for a null item, an unsaved item (ID 0), or a state other than 'E'.
            if (item != null && item.ID != 0)
            {
                if ((item.State == 'E'))
                {
                    if (item.PlannedStart != newPlannedStart)
                    {
                        // A cleared date is stored as an empty string, which marks the end of the
                        // value in the period chain.
                        if (newPlannedStart != null)
                            SaveItemVariationRecord(item, newPlannedStart.Value.ToShortDateString(), 10, 2, empName);
                        else
                            SaveItemVariationRecord(item, "", 10, 2, empName);
                    }
                    if (item.PlannedEnd != newPlannedEnd)
                    {
                        if (newPlannedEnd != null)
                            SaveItemVariationRecord(item, newPlannedEnd.Value.ToShortDateString(), 12, 2, empName);
                        else
                            SaveItemVariationRecord(item, "", 12, 2, empName);
                    }
                    if (item.ActualStart != newActualStart)
                    {
                        if (newActualStart != null)
                            SaveItemVariationRecord(item, newActualStart.Value.ToShortDateString(), 11, 2, empName);
                        else
                            SaveItemVariationRecord(item, "", 11, 2, empName);
                    }
                    if (item.ActualEnd != newActualEnd)
                    {
                        if (newActualEnd != null)
                            SaveItemVariationRecord(item, newActualEnd.Value.ToShortDateString(), 13, 2, empName);
                        else
                            SaveItemVariationRecord(item, "", 13, 2, empName);
                    }
                    if (item.Progress != newProgress)
                    {
                        if (newProgress != null)
                        {
                            // Progress going from null to 0 is not treated as a change: with
                            // newProgress 0 and item.Progress null nothing is written. Null to 5
                            // writes "5", and 0 to null writes "".
                            if (newProgress.Value != 0 || item.Progress != null)
                                SaveItemVariationRecord(item, "" + newProgress, 18, 5, empName);
                        }
                        else
                            SaveItemVariationRecord(item, "", 18, 5, empName);
                    }
                }
            }
        }

        /// <summary>
        /// Save Variations with Date as param
        /// </summary>
        /// <param name="item"></param>
        /// <param name="newPlannedStart"></param>
        /// <param name="newPlannedEnd"></param>
        /// <param name="newActualStart"></param>
        /// <param name="newActualEnd"></param>
        /// <param name="newProgress"></param>
        /// <param name="empName"></param>
        public void SaveVariation(Prj_ActionPlanItem item, DateTime? newPlannedStart, DateTime? newPlannedEnd, DateTime? newActualStart,
           DateTime? newActualEnd, int? newProgress, string empName, bool changingState)
        {
            // Same checks as the overload without changingState. The flag only passes through to
            // SaveItemVariationRecord, where it sets the BeginDate of the first row written for a
            // type.
            if (item != null && item.ID != 0)
            {
                if ((item.State == 'E'))
                {
                    if (item.PlannedStart != newPlannedStart)
                    {
                        if (newPlannedStart != null)
                            SaveItemVariationRecord(item, newPlannedStart.Value.ToShortDateString(), 10, 2, empName, changingState);
                        else
                            SaveItemVariationRecord(item, "", 10, 2, empName, changingState);
                    }
                    if (item.PlannedEnd != newPlannedEnd)
                    {
                        if (newPlannedEnd != null)
                            SaveItemVariationRecord(item, newPlannedEnd.Value.ToShortDateString(), 12, 2, empName, changingState);
                        else
                            SaveItemVariationRecord(item, "", 12, 2, empName, changingState);
                    }
                    if (item.ActualStart != newActualStart)
                    {
                        if (newActualStart != null)
                            SaveItemVariationRecord(item, newActualStart.Value.ToShortDateString(), 11, 2, empName, changingState);
                        else
                            SaveItemVariationRecord(item, "", 11, 2, empName, changingState);
                    }
                    if (item.ActualEnd != newActualEnd)
                    {
                        if (newActualEnd != null)
                            SaveItemVariationRecord(item, newActualEnd.Value.ToShortDateString(), 13, 2, empName, changingState);
                        else
                            SaveItemVariationRecord(item, "", 13, 2, empName, changingState);
                    }
                    if (item.Progress != newProgress)
                    {
                        if (newProgress != null)
                        {
                            if (newProgress.Value != 0 || item.Progress != null)
                                SaveItemVariationRecord(item, "" + newProgress, 18, 5, empName, changingState);
                        }
                        else
                            SaveItemVariationRecord(item, "", 18, 5, empName, changingState);
                    }
                }
            }
        }

        /// <summary>
        /// For types 10–13 and 18, keeps the history as a chain of periods, each row covering
        /// BeginDate to Date; types 29–32 get single point rows. Any other type, or any item not in
        /// state 'E', writes nothing. value is the new value; when a first row is needed, the old
        /// value is read from item itself.
        /// </summary>
        public void SaveItemVariationRecord(Prj_ActionPlanItem item, String value, int type, int section, string empName)
        {
            // One timestamp is taken up front, so the closed row's Date and the new open row's
            // BeginDate end up exactly one second apart.
            DateTime datenow = DateTime.Now;

            if (item != null && item.State == 'E')
            {	
                switch (type)
                {
                    case 10: case 11: case 12: case 13: case 18: 
                    {
                        // If a row already exists for this type, the latest one is closed by
                        // moving its Date to now. Example: an open row since 10:00:01 and a change
                        // at 11:00:00 give that row Date 11:00:00, and the new row below starts at
                        // 11:00:01.
                        Prj_ActionPlanItemInternalHistory lastVariationRecord =
                            GetLastVariationRecordByProjectByType(item, type);

                        if (lastVariationRecord != null)
                        {
                            lastVariationRecord.Date = datenow;

                            Update(lastVariationRecord);
                        }
                        else
                        {
                            // With no earlier row, a baseline row is written first, holding the
                            // value item has before this change, so the period before the first
                            // change is not lost.
                            Prj_ActionPlanItemInternalHistory internalHistory = new Prj_ActionPlanItemInternalHistory();
                            internalHistory.Date = datenow;

                            // The baseline starts at the newest approval-history Date with Result
                            // 'E' for this item. Those rows are listed, then sorted newest first.
                            // If there are none, the baseline starts at the item's CreationDate.
                            Dictionary<string, object> dic = new Dictionary<string, object>();
                            dic.Add("ID.ActionPlanItem", item);
                            dic.Add("Result", 'E');

                            List<Prj_ActionPlanItemApprovalHistory> approvalItems = new Prj_ActionPlanItemApprovalHistoryDao().ListByProperties(dic);

                            // The comparer sorts on Date in descending order, so index 0 is the
                            // newest approval row.
                            approvalItems.Sort(new Prj_ActionPlanItemApprovalHistoryDao().GetComparer("Date", SORT_DESC));

                            if (approvalItems != null)
                            {
                                if (approvalItems.Count > 0)
                                    internalHistory.BeginDate = approvalItems[0].Date;
                                else
                                    internalHistory.BeginDate = item.CreationDate;
                            }
                            else
                                internalHistory.BeginDate = item.CreationDate;

                            internalHistory.Project = item;
                            internalHistory.Remarks = "";
                            // The baseline value uses the same format as new values: short date
                            // text for dates, the number for progress, and an empty string for
                            // null.
                            if (type == 10)
                                if (item.PlannedStart != null)
                                    internalHistory.Value = item.PlannedStart.Value.ToShortDateString();
                                else internalHistory.Value = "";
                            else if (type == 12)
                                if (item.PlannedEnd != null)
                                    internalHistory.Value = item.PlannedEnd.Value.ToShortDateString();
                                else internalHistory.Value = "";
                            else if (type == 11)
                                if (item.ActualStart != null)
                                    internalHistory.Value = item.ActualStart.Value.ToShortDateString();
                                else internalHistory.Value = "";
                            else if (type == 13)
                                if (item.ActualEnd != null)
                                    internalHistory.Value = item.ActualEnd.Value.ToShortDateString();
                                else internalHistory.Value = "";
                            else if (type == 18)
                                if (item.Progress != null)
                                    internalHistory.Value = "" + item.Progress;
                                else internalHistory.Value = "";

                            internalHistory.VariationType = type;
                            internalHistory.Section = section;
                            internalHistory.Employee = empName;
                            this.Insert(internalHistory);
                        }

                        // The new open row starts one second after the closing time and carries
                        // the fixed Date 2079-06-06. SaveVariationRecord looks for exactly this
                        // Date to recognise a row that is still open.
                        datenow = datenow.AddSeconds(1);
                        Prj_ActionPlanItemInternalHistory internalHistory1 = new Prj_ActionPlanItemInternalHistory();
                        internalHistory1.Date = new DateTime(2079, 6, 6);
                        internalHistory1.BeginDate = datenow;
                        internalHistory1.Project = item;
                        internalHistory1.Remarks = "";
                        internalHistory1.Value = value != null ? value : "";
                        internalHistory1.VariationType = type;
                        internalHistory1.Section = section;
                        internalHistory1.Employee = empName;
                        this.Insert(internalHistory1);
                        break;
                    }
                    case 29: case 30: case 31: case 32: // Task aggiunti o eliminati
                    {
                        // Rows for added or removed children are single points: Date and BeginDate
                        // are both now, and no earlier row is closed.
                        Prj_ActionPlanItemInternalHistory internalHistory = new Prj_ActionPlanItemInternalHistory();
                        internalHistory.Date = datenow;
                        internalHistory.BeginDate = datenow;
                        internalHistory.Project = item;
                        internalHistory.Remarks = "";
                        internalHistory.Value = value != null ? value : "";
                        internalHistory.VariationType = type;
                        internalHistory.Section = section;
                        internalHistory.Employee = empName;
                        this.Insert(internalHistory);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the five-argument overload except when neither an earlier row nor an approval
        /// row exists. In that case, changingState true starts the baseline at now instead of at
        /// CreationDate.
        /// </summary>
        public void SaveItemVariationRecord(Prj_ActionPlanItem item, String value, int type, int section, string empName, bool changingState)
        {
            DateTime datenow = DateTime.Now;

            if (item != null && item.State == 'E')
            {
                switch (type)
                {
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 18:
                        {
                            Prj_ActionPlanItemInternalHistory lastVariationRecord =
                                GetLastVariationRecordByProjectByType(item, type);

                            if (lastVariationRecord != null)
                            {
                                lastVariationRecord.Date = datenow;

                                Update(lastVariationRecord);
                            }
                            else
                            {
                                Prj_ActionPlanItemInternalHistory internalHistory = new Prj_ActionPlanItemInternalHistory();
                                internalHistory.Date = datenow;

                                Dictionary<string, object> dic = new Dictionary<string, object>();
                                dic.Add("ID.ActionPlanItem", item);
                                dic.Add("Result", 'E');

                                List<Prj_ActionPlanItemApprovalHistory> approvalItems = new Prj_ActionPlanItemApprovalHistoryDao().ListByProperties(dic);

                                approvalItems.Sort(new Prj_ActionPlanItemApprovalHistoryDao().GetComparer("Date", SORT_DESC));

                                // With changingState true and no approval row, the baseline's
                                // BeginDate equals its own Date (now), so it covers no earlier
                                // period.
                                if (approvalItems != null)
                                {
                                    if (approvalItems.Count > 0)
                                        internalHistory.BeginDate = approvalItems[0].Date;
                                    else
                                        if (changingState)
                                            internalHistory.BeginDate = datenow;
                                        else
                                            internalHistory.BeginDate = item.CreationDate;
                                }
                                else
                                    if (changingState)
                                        internalHistory.BeginDate = datenow;
                                    else
                                        internalHistory.BeginDate = item.CreationDate;

                                internalHistory.Project = item;
                                internalHistory.Remarks = "";
                                if (type == 10)
                                    if (item.PlannedStart != null)
                                        internalHistory.Value = item.PlannedStart.Value.ToShortDateString();
                                    else internalHistory.Value = "";
                                else if (type == 12)
                                    if (item.PlannedEnd != null)
                                        internalHistory.Value = item.PlannedEnd.Value.ToShortDateString();
                                    else internalHistory.Value = "";
                                else if (type == 11)
                                    if (item.ActualStart != null)
                                        internalHistory.Value = item.ActualStart.Value.ToShortDateString();
                                    else internalHistory.Value = "";
                                else if (type == 13)
                                    if (item.ActualEnd != null)
                                        internalHistory.Value = item.ActualEnd.Value.ToShortDateString();
                                    else internalHistory.Value = "";
                                else if (type == 18)
                                    if (item.Progress != null)
                                        internalHistory.Value = "" + item.Progress;
                                    else internalHistory.Value = "";

                                internalHistory.VariationType = type;
                                internalHistory.Section = section;
                                internalHistory.Employee = empName;
                                this.Insert(internalHistory);
                            }

                            // As in the other overload, the open row begins one second after the
                            // closing time and carries the fixed Date.
                            datenow=datenow.AddSeconds(1);
                            Prj_ActionPlanItemInternalHistory internalHistory1 = new Prj_ActionPlanItemInternalHistory();
                            internalHistory1.Date = new DateTime(2079,6,6);
                            internalHistory1.BeginDate = datenow;
                            internalHistory1.Project = item;
                            internalHistory1.Remarks = "";
                            internalHistory1.Value = value != null ? value : "";
                            internalHistory1.VariationType = type;
                            internalHistory1.Section = section;
                            internalHistory1.Employee = empName;
                            this.Insert(internalHistory1);
                            break;
                        }
                    case 29:
                    case 30:
                    case 31:
                    case 32: // Task aggiunti o eliminati
                        {
                            Prj_ActionPlanItemInternalHistory internalHistory2 = new Prj_ActionPlanItemInternalHistory();
                            internalHistory2.Date = datenow;
                            internalHistory2.BeginDate = datenow;
                            internalHistory2.Project = item;
                            internalHistory2.Remarks = "";
                            internalHistory2.Value = value != null ? value : "";
                            internalHistory2.VariationType = type;
                            internalHistory2.Section = section;
                            internalHistory2.Employee = empName;
                            this.Insert(internalHistory2);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Returns the greatest Date among rows for this item and type, or null when there are
        /// none. Only the Date column is projected, so no entity is loaded. The query runs on the
        /// session obtained from BurrowFramework.
        /// </summary>
        public DateTime? GetLastVariationByProjectByType(Prj_ActionPlanItem item, int type)
        {            
            object result = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItemInternalHistory))
                .SetMaxResults(1)
                .Add(Expression.Eq("Project", item) & Expression.Eq("VariationType", type))
                .SetProjection(Property.ForName("Date"))
                .AddOrder(Order.Desc("Date"))
                .UniqueResult();

            DateTime? lastVariationDate = null;
            if (result != null)
                lastVariationDate = Convert.ToDateTime(result);

            return lastVariationDate;
        }

        /// <summary>
        /// Returns the whole row with the greatest Date for this item and type, or null when none
        /// exists. The save methods either read its BeginDate or move its Date and update it.
        /// </summary>
        public Prj_ActionPlanItemInternalHistory GetLastVariationRecordByProjectByType(Prj_ActionPlanItem item, int type)
        {
            Prj_ActionPlanItemInternalHistory result = (Prj_ActionPlanItemInternalHistory)new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItemInternalHistory))
                .SetMaxResults(1)
                .Add(Expression.Eq("Project", item) & Expression.Eq("VariationType", type))
                .AddOrder(Order.Desc("Date"))
                .UniqueResult();

            return result;
        }

        /// <summary>
        /// The lists count as equal when their counts match and each element of list1 is found in
        /// list2 by Contains, which uses the element type's equality. Two empty lists are equal.
        /// Neither list may be null, since Count is read first.
        /// </summary>
        private bool AreCollaboratorListEqual(IList<R_ActionPlanItem_Employee> list1, IList<R_ActionPlanItem_Employee> list2)
        {
            bool eq = true;

            if(list1.Count == list2.Count)
                foreach (R_ActionPlanItem_Employee itm in list1)
                {
                    eq = eq && list2.Contains(itm);

                    if (!eq)
                        break;
                }
            else
                eq = false;
            
            return eq;
        }

        /// <summary>
        /// Builds "Surname, Name" for every collaborator whose EmployeeID differs from respID,
        /// loading each employee separately, and joins the entries with ';'. Example: two
        /// collaborators besides the responsible give "S1, N1;S2, N2". An empty list, or one
        /// holding only the responsible, gives "".
        /// </summary>
        private string GetCollaboratorListString(IList<R_ActionPlanItem_Employee> lst, int respID)
        {
            string s = "";

            foreach (R_ActionPlanItem_Employee r in lst)
            {
                if (r.EmployeeID != respID)
                {
                    Orh_Emp_Employee empl = new Orh_Emp_EmployeeDao().Load(r.EmployeeID);
                    s += empl.Surname + ", " + empl.Name + ";";
                }
            }
            // Trim removes the separator left after the last entry.
            return s.Trim(new char[] { ';' });
        }

        /// <summary>
        /// Returns, in newList order, the items whose ID appears nowhere in oldList.
        /// </summary>
        private List<Prj_ActionPlanItem> GetAddedItems(IList<Prj_ActionPlanItem> newList, IList<Prj_ActionPlanItem> oldList)
        {
            List<Prj_ActionPlanItem> listAdded = new List<Prj_ActionPlanItem>();

            foreach (Prj_ActionPlanItem itm in newList)
            {
                if (!Contains(oldList, itm))
                {
                    listAdded.Add(itm);
                }
            }
            return listAdded;
        }

        /// <summary>
        /// Returns, in oldList order, the items whose ID appears nowhere in newList.
        /// </summary>
        private List<Prj_ActionPlanItem> GetRemovedItems(IList<Prj_ActionPlanItem> newList, IList<Prj_ActionPlanItem> oldList)
        {
            List<Prj_ActionPlanItem> listDeleted = new List<Prj_ActionPlanItem>();

            foreach (Prj_ActionPlanItem itm in oldList)
            {
                if (!Contains(newList, itm))
                {
                    listDeleted.Add(itm);
                }
            }
            return listDeleted;
        }

        /// <summary>
        /// Joins the names with ';' and drops the trailing separator; an empty list gives "".
        /// </summary>
        private string GetTaskListString(List<Prj_ActionPlanItem> lst)
        {
            string s = "";

            foreach (Prj_ActionPlanItem itm in lst)
            {
                s += itm.Name + ";";
            }
            return s.Trim(new char[] { ';' });
        }

        /// <summary>
        /// Matches on ID only, so two different objects for the same saved item count as the same.
        /// The loop stops at the first match.
        /// </summary>
        private bool Contains(IList<Prj_ActionPlanItem> lst, Prj_ActionPlanItem itm)
        {
            bool ct = false;
            foreach (Prj_ActionPlanItem item in lst)
            {
                if (item.ID == itm.ID)
                {
                    ct = true;
                    break;
                }
            }
            return ct;
        }

        /// <summary>
        /// Loads the item by ID, then counts the distinct history row IDs whose Project is that
        /// item. The projection returns the count as an Int32.
        /// </summary>
        public int GetNumberInternalHistory(int actionPlanItemID)
        {
            Prj_ActionPlanItemDao dao = new Prj_ActionPlanItemDao();

            return (Int32)new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItemInternalHistory))
                   .Add(Expression.Eq("Project", dao.Load(actionPlanItemID)))
                   .SetProjection(Projections.CountDistinct("ID"))
                   .UniqueResult();
             
        }
	}
	#endregion
}
