/*
 * Loads the scheduling grid for all of the user's centers, adds employees to the plan for a date
 * range, filters an employee's schedule requests against a time slot, and reopens scheduling for
 * whole weeks. ShowAllMyCenters reads the two date pickers, derives the grid's hour bounds from
 * the opening limits, and binds a table that merges schedule requests with absences.
 * AddEmployeeByDates finds employee-day pairs with no request and no blocking holiday, accumulates
 * them in _notPlannifiedEmps, inserts them, copies their job colors into _infoTable and refreshes
 * the list. AddEmployeeOfOtherCentersByDates only adds tree nodes and in/out records to
 * _listEmployeesInOut. OpenSchedule stretches the clicked day to Monday–Sunday weeks that cover
 * the picker range, asks for confirmation and opens them. Each database call runs inside a using
 * block with a new NHSession.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Neo.Properties;
using Resources = Neo.Properties.Resources;
using ZalnoTra;
using NeoUtils;
using IntegraDBAccess.Core;
using integradbaccess.Core;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        #region Fields 

        /// <summary>
        /// Grid whose DataSource and HeaderLabel are set by ShowAllMyCenters; it is cleared to null
        /// when the request query returns null.
        /// </summary>
        private NeoUltraGrid neoUltraGrid1;
        /// <summary>
        /// Start of the shown range; ShowAllMyCenters takes its date at midnight, and OpenSchedule
        /// uses it to widen the week it opens.
        /// </summary>
        private NeoDatePicker neoDatePickerFrom;
        /// <summary>
        /// End of the shown range; ShowAllMyCenters takes its date at 23:59 so that the last day is
        /// included.
        /// </summary>
        private NeoDatePicker neoDatePickerTo;
        /// <summary>
        /// Tree of centers and employees, with node keys of the form "&lt;centerId&gt;-WC" for
        /// centers and "&lt;empId&gt;-E" for employees, which GetNodeByKey uses to detect
        /// duplicates.
        /// </summary>
        private NeoUltraTree neoUltraTree1;
        /// <summary>
        /// Message shown when _workingCalendar is null, both before adding employees and before
        /// opening a week.
        /// </summary>
        private string WorkingHoursSchedulingForm_str_strNoCalendarForWorkCenter;
        private string WorkingHoursSchedulingForm_str_strClosedScheduling;
        /// <summary>
        /// Confirmation text; its "$WEEKRANGE$" placeholder is replaced with the first and last
        /// dates of the range to open.
        /// </summary>
        private string WorkingHoursSchedulingForm_str_strQuestionOpenScheduling;
        /// <summary>
        /// Template with "$NAME$" and "$CENTER$" placeholders, shown when an employee key is
        /// already in the tree.
        /// </summary>
        private string WorkingHoursSchedulingForm_lbl_lblEmployeeAlreadyInTree;
        /// <summary>
        /// Template with "$DAY$" and "$NAME$" placeholders; each filled copy becomes one line of
        /// the holiday warning.
        /// </summary>
        private string WorkingHoursSchedulingForm_str_strEmployeeInHolidays;

        /// <summary>
        /// Center passed to TreeDialog when _parentWorkCenter is null; its ID is also what
        /// OpenSchedule passes when it updates the headers.
        /// </summary>
        private integradbaccess.Domain.Gen_AdministrationItem _workCenter;
        /// <summary>
        /// When set, this center's ID is passed to TreeDialog instead of _workCenter's.
        /// </summary>
        private integradbaccess.Domain.Gen_AdministrationItem _parentWorkCenter;
        /// <summary>
        /// Each row's CenterID value is joined into the comma-separated list that selects schedule
        /// requests.
        /// </summary>
        private DataTable _workCentersTable;
        /// <summary>
        /// Calendar that the closed-week check, the request lookups, the insert and the opening all
        /// run against.
        /// </summary>
        private integradbaccess.Domain.Orh_Hol_WorkingCalendar _workingCalendar;
        /// <summary>
        /// Receives rows with EmpID, JobID, JobName, Color, GenericJobID, GenericJobName,
        /// GenericColor, BeginDate, EndDate and DailyPercent from AddToInfoTable, so these columns
        /// must exist before it is called.
        /// </summary>
        private DataTable _infoTable;

        /// <summary>
        /// Hour of the earliest first-shift opening, as set by ShowAllMyCenters.
        /// </summary>
        private int _minHour;
        /// <summary>
        /// Last hour that still holds opening minutes; an end at an exact hour such as 20:00 gives
        /// 19.
        /// </summary>
        private int _maxHour;

        /// <summary>
        /// User whose ID selects the opening limits and absences for all of the user's centers.
        /// </summary>
        private integradbaccess.Domain.Gen_User _user;

        /// <summary>
        /// True while AddEmployeeByDates runs from the dialog to the refresh; it is set only after
        /// the calendar and closed-week checks have passed.
        /// </summary>
        private bool _addingEmps;

        /// <summary>
        /// Day whose week OpenSchedule opens; it starts as today.
        /// </summary>
        private DateTime _clickedDay = DateTime.Today;

        /// <summary>
        /// In/out records for employees from other centers that were added to the tree, sorted by
        /// surname after each dialog that is not canceled.
        /// </summary>
        private List<integradbaccess.Domain.Orh_Emp_EmployeeInOut> _listEmployeesInOut = new List<integradbaccess.Domain.Orh_Emp_EmployeeInOut>();

        /// <summary>
        /// Entries take the form "&lt;empId&gt;-&lt;short date&gt;" separated by commas;
        /// AddEmployeeByDates appends to it and never clears it.
        /// </summary>
        private string _notPlannifiedEmps = ""; // A Emp-Dia , si finalmente no se crean solicitudes para todo el rango no se insertan los datos en la base.

        /// <summary>
        /// Start of the range last loaded into the grid; ShowAllMyCenters compares it with the
        /// pickers to see whether the range has changed.
        /// </summary>
        private DateTime _displayedBegin = new DateTime();
        private DateTime _displayedEnd = new DateTime();

        /// <summary>
        /// ShowAllMyCenters sets this to true whenever the displayed range changes, and leaves it
        /// as it is when the range is the same.
        /// </summary>
        private bool _expandAll = true; // Si es true, cuando se hace el refresh de la lista, se expanden todos los nodos

        #endregion

        #region Private Methods 

        /// <summary>
        /// Mostrar Todos los centros del usuario
        /// </summary>
        private void ShowAllMyCenters()
        {
            // One session covers the opening-limit, request and absence queries and the building
            // of the tables.
            using (new NHSession())
            {
                // Time is dropped so that the range starts at 00:00 of the From date.
                DateTime beginDateTime = new DateTime(neoDatePickerFrom.Value.Year,
                    neoDatePickerFrom.Value.Month, neoDatePickerFrom.Value.Day, 0, 0, 0);
                // 23:59 makes the last picked day count as part of the range.
                DateTime endDateTime = new DateTime(neoDatePickerTo.Value.Year,
                    neoDatePickerTo.Value.Month, neoDatePickerTo.Value.Day, 23, 59, 0);

                // Only the first row of the result is read, so one row is expected to carry the
                // limits across all centers.
                DataTable openningTable = new integradbaccess.DataAccess.Orh_Hol_WorkingCalendarsDayDao().
                    GetOpenningLimitsByDatesForAllUserCenters(_user.ID, beginDateTime, endDateTime);

                // With no rows, the grid, the hour bounds and the header are all left as they
                // were.
                if (openningTable != null && openningTable.Rows.Count > 0)
                {
                    // A column that is empty keeps the default DateTime at midnight, so it counts
                    // as hour 0 and minute 0 below.
                    DateTime minBegin1 = new DateTime();
                    DateTime maxEnd1 = new DateTime();
                    DateTime minBegin2 = new DateTime();
                    DateTime maxEnd2 = new DateTime();

                    // ToString turns a DBNull into an empty string, which is why the empty-string
                    // check also covers null columns.
                    if (!string.IsNullOrEmpty(openningTable.Rows[0]["minBegin1"].ToString()))
                    {
                        minBegin1 = Convert.ToDateTime(openningTable.Rows[0]["minBegin1"].ToString());
                    }
                    if (!string.IsNullOrEmpty(openningTable.Rows[0]["maxEnd1"].ToString()))
                    {
                        maxEnd1 = Convert.ToDateTime(openningTable.Rows[0]["maxEnd1"].ToString());
                    }
                    if (!string.IsNullOrEmpty(openningTable.Rows[0]["minBegin2"].ToString()))
                    {
                        minBegin2 = Convert.ToDateTime(openningTable.Rows[0]["minBegin2"].ToString());
                    }
                    if (!string.IsNullOrEmpty(openningTable.Rows[0]["maxEnd2"].ToString()))
                    {
                        maxEnd2 = Convert.ToDateTime(openningTable.Rows[0]["maxEnd2"].ToString());
                    }

                    // The lower bound comes from minBegin1 only.
                    _minHour = minBegin1.Hour;

                    // The later of the two ends sets the upper bound; when they are equal the else
                    // branch gives the same value. Example: maxEnd1 20:00 and maxEnd2 14:30 give
                    // 19, because hour 20 has no open minutes, while 20:15 would give 20. If both
                    // are empty, the default midnight end gives -1.
                    if (maxEnd1 > maxEnd2)
                    {
                        if (maxEnd1.Minute == 0)
                        {
                            _maxHour = maxEnd1.Hour - 1;
                        }
                        else
                        {
                            _maxHour = maxEnd1.Hour;
                        }
                    }
                    else
                    {
                        if (maxEnd2.Minute == 0)
                        {
                            _maxHour = maxEnd2.Hour - 1;
                        }
                        else
                        {
                            _maxHour = maxEnd2.Hour;
                        }
                    }

                    // The header shows the date-only range, for example the From date and the To
                    // date joined by " - ".
                    neoUltraGrid1.HeaderLabel = beginDateTime.ToShortDateString() + " - " + endDateTime.ToShortDateString();

                    // Center IDs are joined for the request query: rows with CenterID 3 and 7 give
                    // "3,7" once the trailing comma is removed, and an empty table gives "".
                    string centersIDs = "";
                    foreach (DataRow dataRow in _workCentersTable.Rows)
                    {
                        centersIDs += dataRow["CenterID"].ToString();
                        centersIDs += ",";
                    }
                    if (centersIDs.Length > 0)
                    {
                        centersIDs = centersIDs.Remove(centersIDs.Length - 1);
                    }

                    // Requests for every listed center that fall between the two bounds.
                    List<integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest> scheduleRequests =
                        new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRequestDao().
                        ListByUserCentersByDateRange(centersIDs, beginDateTime, endDateTime);

                    // This comparison must run before the stored range is overwritten, otherwise a
                    // change of range would never be noticed.
                    if (_displayedBegin != beginDateTime || _displayedEnd != endDateTime)
                    {
                        _expandAll = true;
                    }
                    _displayedBegin = beginDateTime;
                    _displayedEnd = endDateTime;

                    // Progress values 0.2, 0.5 and 0.8 mark the stages of the load; none of them
                    // is 1 here.
                    Program.SetProgressBarValue(0.2);
                    // An empty list still builds and binds the merged tables; only a null list
                    // clears the grid.
                    if (scheduleRequests != null)
                    {
                        // The requests are turned into the per-center schedule table that is then
                        // merged with the absences.
                        DataTable scheduleTable = CreateAllCentersScheduleTable(scheduleRequests);

                        // Absences for the same user centers and bounds are fetched so that both
                        // sources cover the same days.
                        DataTable absenceTable = new integradbaccess.DataAccess.Orh_Hol_HolidaysRequestDao().
                            GetAllUserCentersAbsenceTable(_user.ID, beginDateTime, endDateTime);

                        // The merge takes the bounds so that the bound table spans every day in
                        // the range.
                        neoUltraGrid1.DataSource = MergeAllScheduleAndAbsenceTables(beginDateTime, endDateTime,
                            scheduleTable, absenceTable);
                    }
                    else
                    {
                        Program.SetProgressBarValue(0.5);
                        neoUltraGrid1.DataSource = null;
                    }
                    Program.SetProgressBarValue(0.8);
                }
            }
        }

        /// <summary>
        /// Método para añadir empleados de otros centros por fechas
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        private void AddEmployeeOfOtherCentersByDates(DateTime begin, DateTime end)
        {
            // Writes a debug entry before the dialog opens.
            integradbaccess.util.Log.Write("WorkingHoursSchedulingForm.AddEmployeeByDates()", integradbaccess.util.Log.DEBUG); // (log - session)

            Neo.forms.orh.tree.TreeDialog treeDialog;
            // The parent center, when present, decides which center's others the dialog lists.
            if (_parentWorkCenter == null)
            {
                treeDialog = new Neo.forms.orh.tree.TreeDialog(
                    Neo.forms.orh.tree.TreeDialog.Type.OtherWorkCenterEmployeesByDates, _workCenter.ID, begin, end);
            }
            else
            {
                treeDialog = new Neo.forms.orh.tree.TreeDialog(
                    Neo.forms.orh.tree.TreeDialog.Type.OtherWorkCenterEmployeesByDates, _parentWorkCenter.ID, begin, end);
            }
            // Modal dialog; the selected rows are read from its public fields only after it
            // closes.
            treeDialog.ShowDialog();

            // A canceled dialog adds nothing and skips the sort.
            if (!treeDialog._canceled)
            {
                if (treeDialog._selectedEmployeesInOutAllInfo != null)
                {
                    // Each selected entry is a string array holding the name at index 0, the
                    // employee ID at 1, the center name at 2, the center ID at 3 and the in date
                    // at 4, an order that differs from the one AddEmployeeByDates reads.
                    int count = treeDialog._selectedEmployeesInOutAllInfo.Count;
                    if (count > 0)
                    {
                        foreach (string[] selectedEmpInOutAllInfo in treeDialog._selectedEmployeesInOutAllInfo)
                        {
                            string empName = selectedEmpInOutAllInfo[0];
                            string empId = selectedEmpInOutAllInfo[1];
                            string inDateTime = selectedEmpInOutAllInfo[4];
                            string centerId = selectedEmpInOutAllInfo[3];

                            string centerName = selectedEmpInOutAllInfo[2];

                            // Entries that lack a name, an ID, a center name or a center ID are
                            // skipped without a message; the in date is not checked and is parsed
                            // later by Convert.ToDateTime.
                            if (!string.IsNullOrEmpty(empName) && !string.IsNullOrEmpty(empId)
                                && !string.IsNullOrEmpty(centerName) && !string.IsNullOrEmpty(centerId))
                            {
                                // Comprobamos si esta o no el centro añadido
                                string key = centerId + "-WC";
                                string empKey = empId + "-E";
                                UltraTreeNode centerNode = neoUltraTree1.
                                    GetNodeByKey(key);
                                // The center is already in the tree, so only the employee node may
                                // need adding.
                                if (centerNode != null)
                                {
                                    // GetNodeByKey searches the whole tree, so an employee already
                                    // under any center counts as present.
                                    UltraTreeNode empNode = neoUltraTree1.
                                        GetNodeByKey(empKey);
                                    if (empNode != null)
                                    {
                                        // The template is filled with the employee and center
                                        // names and shown as information; nothing is added.
                                        string infoString = WorkingHoursSchedulingForm_lbl_lblEmployeeAlreadyInTree; //recurso-lang
                                        infoString = infoString.Replace("$NAME$", empName);
                                        infoString = infoString.Replace("$CENTER$", centerName);
                                        NeoMessage.ShowInfo("", infoString);
                                    }
                                    else
                                    {
                                        #region AddEmpNode
                                        // Employee nodes are not bold, and their Tag and Key both
                                        // hold the employee key used for later lookups.
                                        UltraTreeNode newEmpNode = new UltraTreeNode();
                                        newEmpNode.Text = empName;
                                        newEmpNode.Tag = empKey;
                                        newEmpNode.Key = empKey;
                                        newEmpNode.
                                            Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                                        newEmpNode.Override.NodeStyle = NodeStyle.Standard;

                                        centerNode.Nodes.Add(newEmpNode);
                                        #endregion  AddEmpNode

                                        // AddToListEmployeesInOut
                                        using (new NHSession())
                                        {
                                            // Convert.ToInt32 and Convert.ToDateTime throw if the
                                            // ID is not numeric or the in date cannot be parsed.
                                            integradbaccess.Domain.Orh_Emp_EmployeeInOut.DomainObjectID empInOutId =
                                                new integradbaccess.Domain.Orh_Emp_EmployeeInOut.DomainObjectID(
                                                    Convert.ToInt32(empId), Convert.ToDateTime(inDateTime));

                                            // Loads the in/out record identified by employee and
                                            // in date and appends it to the list, even when the
                                            // lookup returns null.
                                            integradbaccess.Domain.Orh_Emp_EmployeeInOut empInOut = new integradbaccess.DataAccess.Orh_Emp_EmployeeInOutDao().
                                                GetByEmpByInDateEager(Convert.ToInt32(empId), Convert.ToDateTime(inDateTime));

                                            _listEmployeesInOut.Add(empInOut);
                                        }
                                    }
                                }
                                else
                                {
                                    // The center is not yet in the tree, but the employee key is
                                    // still checked across the whole tree before a new center node
                                    // is built.
                                    UltraTreeNode centerNode2 = neoUltraTree1.
                                        GetNodeByKey(empKey);
                                    if (centerNode2 != null)
                                    {
                                        string infoString = WorkingHoursSchedulingForm_lbl_lblEmployeeAlreadyInTree; //recurso-lang
                                        infoString = infoString.Replace("$NAME$", empName);
                                        infoString = infoString.Replace("$CENTER$", centerName);
                                        NeoMessage.ShowInfo("", infoString);
                                    }
                                    else
                                    {
                                        #region AddCenterNode
                                        // New center nodes are bold, show a folder icon and start
                                        // expanded, so the added employee is visible at once.
                                        UltraTreeNode newCenterNode = new UltraTreeNode();
                                        newCenterNode.Text = centerName;
                                        newCenterNode.Tag = key;
                                        newCenterNode.Key = key;
                                        newCenterNode.
                                            Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                                        newCenterNode.Override.NodeStyle = NodeStyle.Standard;
                                        newCenterNode.LeftImages.Add(Resources._16_FOLDER);
                                        newCenterNode.Expanded = true;

                                        // The employee node is attached to the new center before
                                        // the center is added to the root collection.
                                        UltraTreeNode newEmpNode = new UltraTreeNode();
                                        newEmpNode.Text = empName;
                                        newEmpNode.Tag = empKey;
                                        newEmpNode.Key = empKey;
                                        newEmpNode.
                                            Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                                        newEmpNode.Override.NodeStyle = NodeStyle.Standard;
                                        newCenterNode.Nodes.Add(newEmpNode);

                                        neoUltraTree1.RootNodes.Add(newCenterNode);
                                        #endregion AddCenterNode

                                        // AddToListEmployeesInOut
                                        using (new NHSession())
                                        {
                                            // The in date is parsed the same way as in the branch
                                            // above, so the same parse failures apply.
                                            integradbaccess.Domain.Orh_Emp_EmployeeInOut.DomainObjectID empInOutId =
                                                new integradbaccess.Domain.Orh_Emp_EmployeeInOut.DomainObjectID(
                                                    Convert.ToInt32(empId), Convert.ToDateTime(inDateTime));

                                            integradbaccess.Domain.Orh_Emp_EmployeeInOut empInOut = new integradbaccess.DataAccess.Orh_Emp_EmployeeInOutDao().
                                                GetByEmpByInDateEager(Convert.ToInt32(empId), Convert.ToDateTime(inDateTime));

                                            _listEmployeesInOut.Add(empInOut);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                using (new NHSession())
                {
                    // Runs after every dialog that is not canceled, even when no row was added,
                    // and keeps the list ordered by surname.
                    _listEmployeesInOut.Sort(CompareEmployeeInOutByEmployeeSurname);
                }
            }
        }

        /// <summary>
        /// Método para añadir empleados por fechas
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        private void AddEmployeeByDates(DateTime begin, DateTime end)
        {
            // Writes a debug entry at the start of the add flow.
            integradbaccess.util.Log.Write("WorkingHoursSchedulingForm.AddEmployeeByDates()", integradbaccess.util.Log.DEBUG); // (log - session)

            if (_workingCalendar == null)
            {
                // Without a calendar there is nothing to check requests against, so the method
                // stops before the dialog opens and before _addingEmps is set.
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoCalendarForWorkCenter);
                return;
            }

            bool isClosedScheduling;
            using (new NHSession())
            {
                // The whole range, from begin to end, is checked for a closed week.
                isClosedScheduling = new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByDates(_workingCalendar.ID,
                    begin, end);
            }
            if (isClosedScheduling)
            {
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
                // The progress bar is set to full before leaving, since no later step will advance
                // it.
                Program.SetProgressBarValue(1);
                return;
            }

            // Marks the add flow as running; it is set back to false at the end, including when
            // the dialog is canceled.
            _addingEmps = true;

            Neo.forms.orh.tree.TreeDialog treeDialog;
            // The same parent-over-work-center choice as in AddEmployeeOfOtherCentersByDates, but
            // with the dialog type that lists all employees.
            if (_parentWorkCenter == null)
            {
                treeDialog = new Neo.forms.orh.tree.TreeDialog(
                    Neo.forms.orh.tree.TreeDialog.Type.AllEmployeesByDates, _workCenter.ID, begin, end);
            }
            else
            {
                treeDialog = new Neo.forms.orh.tree.TreeDialog(
                    Neo.forms.orh.tree.TreeDialog.Type.AllEmployeesByDates, _parentWorkCenter.ID, begin, end);
            }
            treeDialog.ShowDialog();
            // Reset to false for each employee and each day, so a result never carries over to the
            // next pair.
            bool isEmployeeToCreate = false;
            DateTime actualDate = begin;
            // Collects one warning line per blocking holiday found; each line is built in
            // warningScheduleHolidays2 first.
            string warningScheduleHolidays = "";
            string warningScheduleHolidays2 = "";
            // Lists employee IDs only, with one entry per planned day, so an employee planned for
            // 3 days appears 3 times.
            string notPlannifiedEmps = ""; // representa los empleados que no se han planificado para mostrar msg todos juntos

            if (!treeDialog._canceled)
            {
                if (treeDialog._selectedFromAllEmployeesInOutInfo != null)
                {
                    int count = treeDialog._selectedFromAllEmployeesInOutInfo.Count;
                    if (count > 0)
                    {
                        actualDate = begin;
                        // Days are the outer loop and employees the inner one: 3 days and 2
                        // employees give 6 checks, each run in its own session. The loop is
                        // inclusive of end and keeps begin's time of day.
                        while (actualDate <= end)
                        {
                            foreach (string[] selectedInOutInfo in treeDialog._selectedFromAllEmployeesInOutInfo)
                            {
                                // Selected entries here hold the name at index 0, the ID at 1, the
                                // in date at 2, the center ID at 3 and the center name at 4.
                                string name = selectedInOutInfo[0];
                                string id = selectedInOutInfo[1];
                                string inDateTime = selectedInOutInfo[2];
                                string centerId = selectedInOutInfo[3];
                                string centerName = selectedInOutInfo[4];

                                isEmployeeToCreate = false;

                                // An empty ID leaves intId at 0, and the check below then skips
                                // the entry anyway.
                                int intId = 0; // fix bug para que no explote si no hay emp. id.
                                if (!string.IsNullOrEmpty(id))
                                {
                                    intId = Convert.ToInt32(id);
                                }

                                List<integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest> listScheduleRequests = null;
                                List<integradbaccess.Domain.Orh_Hol_HolidaysRequest> listHolidaysRequests = null;
                                // The center name is not required here, but the name, ID, in date
                                // and center ID all are.
                                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(id)
                                    && !string.IsNullOrEmpty(inDateTime) && !string.IsNullOrEmpty(centerId))
                                {
                                    using (new NHSession())
                                    {
                                        //Chequeo si ya existen solicitudes para el empleado y dia
                                        listScheduleRequests = new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRequestDao().
                                            ListByEmployeeByDateRangeByWorkingCalendar(intId,
                                                actualDate, actualDate, _workingCalendar.ID);
                                        // A null list and an empty list are both treated as having
                                        // no request.
                                        if (listScheduleRequests == null)
                                        {
                                            isEmployeeToCreate = true;
                                        }
                                        else
                                        {
                                            if (listScheduleRequests.Count == 0)
                                            {
                                                isEmployeeToCreate = true;
                                            }
                                        }

                                        // Holidays are only looked up for employees who have no
                                        // request on that day.
                                        if (isEmployeeToCreate) // Si no tiene solicitudes de planificación
                                        {
                                            listHolidaysRequests = new integradbaccess.DataAccess.Orh_Hol_HolidaysRequestDao().
                                                ListByEmpByDates(intId, actualDate, actualDate);
                                            if (listHolidaysRequests == null) // Si no tiene fiesta o ausencia
                                            {
                                                isEmployeeToCreate = true;
                                            }
                                            else
                                            {
                                                if (listHolidaysRequests.Count == 0) // Si no tiene fiesta o ausencia
                                                {
                                                    isEmployeeToCreate = true;
                                                }
                                                else
                                                {   // Chequeo Si tiene fiesta laboral
                                                    // Each request with Status 5 and type ID "UH" blocks
                                                    // the day and adds a warning line with the date and
                                                    // "Surname Name"; any other request leaves the
                                                    // employee as a candidate.
                                                    foreach (integradbaccess.Domain.Orh_Hol_HolidaysRequest hr in listHolidaysRequests)
                                                    {   // Authorized y Fiesta Laboral
                                                        if (hr.Status == 5 && hr.Type.Type.ID == "UH")
                                                        {
                                                            isEmployeeToCreate = false;
                                                            integradbaccess.Domain.Orh_Emp_Employee employee = new
                                                                integradbaccess.DataAccess.Orh_Emp_EmployeeDao().Load(intId);

                                                            warningScheduleHolidays2 = WorkingHoursSchedulingForm_str_strEmployeeInHolidays; //recurso-lang
                                                            warningScheduleHolidays2 = warningScheduleHolidays2.Replace("$DAY$", actualDate.ToShortDateString());
                                                            warningScheduleHolidays2 = warningScheduleHolidays2.Replace("$NAME$", employee.Surname + " " + employee.Name);
                                                            // Every warning line ends with Environment.NewLine,
                                                            // which is trimmed once after the loop.
                                                            warningScheduleHolidays += warningScheduleHolidays2 + Environment.NewLine;
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        // Preparacion del texto para mostrar info

                                        if (isEmployeeToCreate)
                                        {
                                            // The field is not cleared in this method, so earlier
                                            // contents are kept and joined to the new entry with a
                                            // comma.
                                            if (_notPlannifiedEmps != null && _notPlannifiedEmps.Length > 0)
                                            {
                                                if (_notPlannifiedEmps[_notPlannifiedEmps.Length - 1] != ',')
                                                {
                                                    _notPlannifiedEmps += ",";
                                                }
                                            }
                                            // Example: employee 12 on two days adds
                                            // "12-<day1>,12-<day2>," to the field and "12,12," to
                                            // the local list.
                                            _notPlannifiedEmps += intId + "-" + actualDate.ToShortDateString() + ",";
                                            notPlannifiedEmps += intId + ",";
                                        }
                                    }
                                }
                            }

                            // Move to the next day; the flag is reset so that the next day starts
                            // from no decision.
                            actualDate = actualDate.AddDays(1);
                            isEmployeeToCreate = false;
                        }
                    }
                }
            }

            // Both trailing commas are removed only when this call planned someone.
            if (notPlannifiedEmps.Length > 0)
            {
                notPlannifiedEmps = notPlannifiedEmps.Remove(notPlannifiedEmps.Length - 1);
                _notPlannifiedEmps = _notPlannifiedEmps.Remove(_notPlannifiedEmps.Length - 1);
            }

            if (_workingCalendar != null)
            {
                // The pending employee-day pairs are handed over with the calendar ID before the
                // info table and the refresh.
                InsertNotPlannifiedEmployees(_notPlannifiedEmps, _workingCalendar.ID);

                using (new NHSession())
                {
                    // Job and color rows for the listed IDs are added within a session, with the
                    // dialog's full range.
                    AddToInfoTable(begin, end, notPlannifiedEmps);
                }

                if (warningScheduleHolidays.Length > 0)
                {
                    // Removing two characters drops the final newline, which on Windows is the
                    // two-character "\r\n".
                    warningScheduleHolidays = warningScheduleHolidays.Remove(warningScheduleHolidays.Length - 2);
                    // The warnings are shown modally before the list is refreshed.
                    WarningsWorkCenterForm warningsWorkCenterForm = new WarningsWorkCenterForm(warningScheduleHolidays, 5);
                    warningsWorkCenterForm.ShowDialog();
                }
                // The refresh shows the newly planned employees and runs whether or not anyone was
                // added.
                RefreshList();
            }

            // Cleared after the insert, the warnings and the refresh have all finished.
            _addingEmps = false;
        }

        /// <summary>
        /// Busca las SReq que pueden estar en el rango dado por start y end
        /// </summary>
        /// <param name="empID">Id del empleado</param>
        /// <param name="calendarID">Id del calendario</param>
        /// <param name="day">Dia para el que se mira</param>
        /// <param name="start">Inicio del rango en el que se busca</param>
        /// <param name="end">Fin del rango en el que se busca</param>
        /// <param name="status">Estado sobre el que se buscan las SReqs</param>
        /// <param name="typeOfSearch">Tipo de búsqueda. 0: exacta - 1: incluye - 2: incluida s/inicio - 3: incluida s/fin</param>
        /// <returns></returns>
        private List<integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest> FindScheduleRequests(
            int empID, int calendarID, 
            DateTime day, DateTime? start, DateTime? end, 
            char status, int typeOfSearch)
        {
            // Sets progress to 0.5 at the start of the search and to 0.7 before returning.
            Program.SetProgressBarValue(0.5);

            List<integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest> returnList =
                new List<integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest>();
            // With both bounds missing the result is null rather than an empty list, so callers
            // must check for null.
            if (start == null && end == null)
            {
                return null;
            }

            using (new NHSession())
            {
                // All of the employee's requests on that day in this calendar are loaded, and the
                // filtering below happens in memory.
                List<integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest> scheduleByEmployeeRequestList =
                    new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRequestDao().
                    ListByEmployeeByDateRangeByWorkingCalendar(empID, day, day, calendarID);

                // An exact match compares only the bounds that were given, plus the status.
                // Example: start 09:00 with no end returns every request on the day that starts at
                // 09:00 with the given status, whatever its end.
                if (typeOfSearch == (int)SchedulesSearchType.ExactMatch)
                {   // Concidencia exacta
                    if (scheduleByEmployeeRequestList.Count > 0)
                    {
                        // With a single request the same tests are made on element 0, so the
                        // result equals what the loop below would give.
                        if (scheduleByEmployeeRequestList.Count == 1)
                        {   // Solo hay una planificacion
                            if (start != null)
                            {
                                if (end != null)
                                {   // Start y End planificados
                                    if (scheduleByEmployeeRequestList[0].Start == start)
                                    {
                                        if (scheduleByEmployeeRequestList[0].End == end)
                                        {
                                            if (scheduleByEmployeeRequestList[0].Status == status)
                                            {
                                                returnList.Add(scheduleByEmployeeRequestList[0]);
                                            }
                                        }
                                    }
                                }
                                else
                                {   // Start planificado
                                    if (scheduleByEmployeeRequestList[0].Start == start)
                                    {
                                        if (scheduleByEmployeeRequestList[0].Status == status)
                                        {
                                            returnList.Add(scheduleByEmployeeRequestList[0]);
                                        }
                                    }
                                }
                            }
                            else
                            {   // End planificado
                                // Here start is null and end is not, because both being null was
                                // rejected at the top.
                                if (scheduleByEmployeeRequestList[0].End == end)
                                {
                                    if (scheduleByEmployeeRequestList[0].Status == status)
                                    {
                                        returnList.Add(scheduleByEmployeeRequestList[0]);
                                    }
                                }
                            }
                        }
                        else
                        {   // Hay mas de una planificacion
                            // For several requests the three cases, both bounds, end only and
                            // start only, are each filtered by status.
                            if (start != null && end != null)
                            {   // Start y End planificados
                                foreach (integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest sReq in
                                    scheduleByEmployeeRequestList)
                                {
                                    if (sReq.Start == start)
                                    {
                                        if (sReq.End == end)
                                        {
                                            if (sReq.Status == status)
                                            {
                                                returnList.Add(sReq);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (start == null)
                            {   // End planificado
                                foreach (integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest sReq in
                                    scheduleByEmployeeRequestList)
                                {
                                    if (sReq.End == end)
                                    {
                                        if (sReq.Status == status)
                                        {
                                            returnList.Add(sReq);
                                        }
                                    }
                                }
                            }
                            else if (end == null)
                            {   // Start planificado
                                foreach (integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest sReq in
                                    scheduleByEmployeeRequestList)
                                {
                                    if (sReq.Start == start)
                                    {
                                        if (sReq.Status == status)
                                        {
                                            returnList.Add(sReq);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (typeOfSearch == (int)SchedulesSearchType.Includes)
                {   // Inlcuye el hueco a buscar
                    // Finds requests that lie inside the slot without being identical to it, and
                    // needs both bounds. For slot 09:00–14:00: 09:00–12:00 and 10:00–14:00 match,
                    // while 09:00–14:00 and 08:00–12:00 do not.
                    if (start != null && end != null)
                    {
                        if (scheduleByEmployeeRequestList.Count > 0)
                        {
                            if (scheduleByEmployeeRequestList.Count == 1)
                            {   // Solo hay una planificación
                                if ((scheduleByEmployeeRequestList[0].Start == start &&
                                    scheduleByEmployeeRequestList[0].End < end)
                                    || (scheduleByEmployeeRequestList[0].Start > start &&
                                    scheduleByEmployeeRequestList[0].End <= end))
                                {
                                    if (scheduleByEmployeeRequestList[0].Status == status)
                                    {
                                        returnList.Add(scheduleByEmployeeRequestList[0]);
                                    }
                                }
                            }
                            else
                            {   // Hay más de una plan.
                                foreach (integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest sReq in
                                    scheduleByEmployeeRequestList)
                                {
                                    // Same test as the single-request case, applied to each
                                    // request.
                                    if ((sReq.Start == start && sReq.End < end)
                                        || (sReq.Start > start && sReq.End <= end))
                                    {
                                        if (sReq.Status == status)
                                        {
                                            returnList.Add(sReq);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (typeOfSearch == (int)SchedulesSearchType.IncludedWithoutStart)
                {   // Un hueco incluido dentro de una SReq pero sin inicio de esta
                    // Finds requests whose start falls strictly inside the slot, so the slot
                    // covers their start. For slot 09:00–14:00: 10:00–16:00 matches, 09:00–12:00
                    // does not.
                    if (start != null && end != null)
                    {
                        if (scheduleByEmployeeRequestList.Count > 0)
                        {
                            if (scheduleByEmployeeRequestList.Count == 1)
                            {   // Solo hay una planificación
                                if (scheduleByEmployeeRequestList[0].Start > start
                                    && scheduleByEmployeeRequestList[0].Start < end)
                                {
                                    if (scheduleByEmployeeRequestList[0].Status == status)
                                    {
                                        returnList.Add(scheduleByEmployeeRequestList[0]);
                                    }
                                }
                            }
                            else
                            {   // Hay mas de una plan.
                                foreach (integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest sReq in
                                    scheduleByEmployeeRequestList)
                                {
                                    if (sReq.Start > start && sReq.Start < end)
                                    {
                                        if (sReq.Status == status)
                                        {
                                            returnList.Add(sReq);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (typeOfSearch == (int)SchedulesSearchType.IncludedWithoutEnd)
                {   // Un hueco incluido dentro de una SReq pero sin fin de esta
                    // Finds requests whose end falls strictly inside the slot. For slot
                    // 09:00–14:00: 07:00–12:00 matches, 07:00–14:00 does not.
                    if (start != null && end != null)
                    {
                        if (scheduleByEmployeeRequestList.Count > 0)
                        {
                            if (scheduleByEmployeeRequestList.Count == 1)
                            {   // Solo hay una planificación
                                if (scheduleByEmployeeRequestList[0].End > start
                                    && scheduleByEmployeeRequestList[0].End < end)
                                {
                                    if (scheduleByEmployeeRequestList[0].Status == status)
                                    {
                                        returnList.Add(scheduleByEmployeeRequestList[0]);
                                    }
                                }
                            }
                            else
                            {   // Hay mas de una plan.
                                foreach (integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest sReq in
                                    scheduleByEmployeeRequestList)
                                {
                                    if (sReq.End > start && sReq.End < end)
                                    {
                                        if (sReq.Status == status)
                                        {
                                            returnList.Add(sReq);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Any other typeOfSearch value, or a day with no requests, ends here with an empty
            // list.
            Program.SetProgressBarValue(0.7);

            return returnList;
        }

        /// <summary>
        /// Añadimos a la infotable de manera temporal la información de los nuewos empleados y sus puestos y colores
        /// con el objeto de colorearlos en el dialogo LogMoveCopySchedulerRequest, que salta en cuanto se sube al servidor,
        /// es daltonicos "friendly".
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="newEmpsToInsert"></param>
        /// </summary>
        private void AddToInfoTable(DateTime begin, DateTime end, string newEmpsToInsert)
        {
            // newEmpsToInsert is a comma-separated list of employee IDs and may repeat an ID, once
            // per planned day.
            DataTable empJobTable = new integradbaccess.DataAccess.R_Employee_JobDao().
                ListEmployeeJobsAndColorsByDatesByEmpList(begin, end, newEmpsToInsert);
            // A null result adds nothing to the table.
            if (empJobTable != null)
            {
                foreach (DataRow dataRow in empJobTable.Rows) // mientras haya filas que añadir a la info table las añadimos (emp y jobs)
                {
                    // The ten columns are copied one by one, so _infoTable needs columns with
                    // these names or the indexer throws.
                    DataRow toInfoRow = _infoTable.NewRow();
                    toInfoRow["EmpID"] = dataRow["EmpID"];
                    toInfoRow["JobID"] = dataRow["JobID"];
                    toInfoRow["JobName"] = dataRow["JobName"];
                    toInfoRow["Color"] = dataRow["Color"];
                    toInfoRow["GenericJobID"] = dataRow["GenericJobID"];
                    toInfoRow["GenericJobName"] = dataRow["GenericJobName"];
                    toInfoRow["GenericColor"] = dataRow["GenericColor"];
                    toInfoRow["BeginDate"] = dataRow["BeginDate"];
                    toInfoRow["EndDate"] = dataRow["EndDate"];
                    toInfoRow["DailyPercent"] = dataRow["DailyPercent"];

                    // Rows are only ever appended here, so repeated calls add to what is already
                    // in _infoTable.
                    _infoTable.Rows.Add(toInfoRow);
                }
            }
        }

        /// <summary>
        /// Abre la planificación de las semanas del día pulsado y del rango mostrado.
        /// </summary>
        private void OpenSchedule() 
        {   // Miramos la primera fecha de la semana y la ultima de la semana a la que pertenece el _clickedDay
            // The week runs from Monday to Sunday, so each day's offset is its distance to those
            // two days: a Thursday gives -3 and +3, and a Sunday is the last day of its own week.
            // The time of _clickedDay is kept.
            DateTime beginDateTime = new DateTime();
            DateTime endDateTime = new DateTime();
            switch (_clickedDay.DayOfWeek)
            {
                case DayOfWeek.Monday: // Lunes
                    beginDateTime = _clickedDay;
                    endDateTime = _clickedDay.AddDays(6);
                    break;
                case DayOfWeek.Tuesday: // Martes
                    beginDateTime = _clickedDay.AddDays(-1);
                    endDateTime = _clickedDay.AddDays(5);
                    break;
                case DayOfWeek.Wednesday: // Miercoles
                    beginDateTime = _clickedDay.AddDays(-2);
                    endDateTime = _clickedDay.AddDays(4);
                    break;
                case DayOfWeek.Thursday: // Jueves
                    beginDateTime = _clickedDay.AddDays(-3);
                    endDateTime = _clickedDay.AddDays(3);
                    break;
                case DayOfWeek.Friday: // Viernes
                    beginDateTime = _clickedDay.AddDays(-4);
                    endDateTime = _clickedDay.AddDays(2);
                    break;
                case DayOfWeek.Saturday: // Sabado
                    beginDateTime = _clickedDay.AddDays(-5);
                    endDateTime = _clickedDay.AddDays(1);
                    break;
                case DayOfWeek.Sunday: // Domingo
                    beginDateTime = _clickedDay.AddDays(-6);
                    endDateTime = _clickedDay;
                    break;
            }

            #region Fix Bug - Si la plani esta ampliada a varias semanas y se hace click sobre una que no es la primera que saque el msg de confirmación igualmente que si se hiciera click sobre la primera
            // When the shown range starts before the clicked week, the start moves back to the
            // Monday of the From date's week, so every displayed week is opened. Example: a From
            // date on a Wednesday two weeks earlier gives that week's Monday.
            if (neoDatePickerFrom.Value < beginDateTime)
            {   // Miramos la primera fecha de la semana y la ultima de la semana a la que pertenece la fecha from
                switch (neoDatePickerFrom.Value.DayOfWeek)
                {
                    case DayOfWeek.Monday: // Lunes
                        beginDateTime = neoDatePickerFrom.Value;
                        break;
                    case DayOfWeek.Tuesday: // Martes
                        beginDateTime = neoDatePickerFrom.Value.AddDays(-1);
                        break;
                    case DayOfWeek.Wednesday: // Miercoles
                        beginDateTime = neoDatePickerFrom.Value.AddDays(-2);
                        break;
                    case DayOfWeek.Thursday: // Jueves
                        beginDateTime = neoDatePickerFrom.Value.AddDays(-3);
                        break;
                    case DayOfWeek.Friday: // Viernes
                        beginDateTime = neoDatePickerFrom.Value.AddDays(-4);
                        break;
                    case DayOfWeek.Saturday: // Sabado
                        beginDateTime = neoDatePickerFrom.Value.AddDays(-5);
                        break;
                    case DayOfWeek.Sunday: // Domingo
                        beginDateTime = neoDatePickerFrom.Value.AddDays(-6);
                        break;
                }
            }
            // Likewise, a To date after the clicked week moves the end to the Sunday of the To
            // date's week.
            if (neoDatePickerTo.Value > endDateTime)
            {   // Miramos la primera fecha de la semana y la ultima de la semana a la que pertenece la fecha to
                switch (neoDatePickerTo.Value.DayOfWeek)
                {
                    case DayOfWeek.Monday: // Lunes
                        endDateTime = neoDatePickerTo.Value.AddDays(6);
                        break;
                    case DayOfWeek.Tuesday: // Martes
                        endDateTime = neoDatePickerTo.Value.AddDays(5);
                        break;
                    case DayOfWeek.Wednesday: // Miercoles
                        endDateTime = neoDatePickerTo.Value.AddDays(4);
                        break;
                    case DayOfWeek.Thursday: // Jueves
                        endDateTime = neoDatePickerTo.Value.AddDays(3);
                        break;
                    case DayOfWeek.Friday: // Viernes
                        endDateTime = neoDatePickerTo.Value.AddDays(2);
                        break;
                    case DayOfWeek.Saturday: // Sabado
                        endDateTime = neoDatePickerTo.Value.AddDays(1);
                        break;
                    case DayOfWeek.Sunday: // Domingo
                        endDateTime = neoDatePickerTo.Value;
                        break;
                }
            }
            #endregion Fix Bug


            // The question shows the final widened range, not just the clicked week.
            string str = WorkingHoursSchedulingForm_str_strQuestionOpenScheduling;
            str = str.Replace("$WEEKRANGE$", beginDateTime.ToShortDateString() + " - " +
                endDateTime.ToShortDateString());
            // Without a calendar, no question is asked and the missing-calendar message is shown
            // instead.
            if (_workingCalendar != null)
            {
                DataTable result = null;
                // The opening runs only when the user answers Yes.
                if (DialogResult.Yes == NeoMessage.Show(2,
                    "", "", str, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {
                    using (new NHSession())
                    {
                        // The result is a table of problems; it has no rows when the whole range
                        // opened.
                        result = new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRequestDao().
                            OpenSchedulingByDates(_workingCalendar.ID, beginDateTime, endDateTime);
                    }

                    // A null result shows nothing and does not refresh the list.
                    if (result != null)
                    {
                        if (result.Rows.Count == 0)
                        {   // Se ha realizado la apertura sin problemas
                            // The headers are updated for the opened range and the clicked day
                            // using _workCenter's ID, even when a parent center is set, and then
                            // the list is reloaded.
                            SetStatusOfSchedulingOnHeaders(beginDateTime, endDateTime, _clickedDay, 
                                _workCenter.ID);
                            RefreshList();
                        }
                        else
                        {   // Se puede abrir parcialmente el horario o bien no se puede abrir
                            // The warnings form lists the rows that could not be opened, or opened
                            // only partly, and the grid is not refreshed.
                            WarningsWorkCenterForm warningsWorkCenterForm = new WarningsWorkCenterForm(result, 2);
                            warningsWorkCenterForm.ShowDialog();
                        }
                    }
                }
            }
            else
            {
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoCalendarForWorkCenter);
            }
        }

        #endregion Private Methods 
    }
}
