/*
 * Reloads the scheduling grid for whichever view is selected and the date range in the two
 * pickers. RefreshList first records which columns the user has shown or hidden, then clears the
 * grid and suspends its painting. It loads the employee job and colour table, works out the
 * opening-hour span from the working calendar, fetches schedule requests and absences through the
 * DAOs, and binds a table built for the view. It then calls FormatList and resumes painting. The
 * progress bar rises from 0.1 to 1 as it goes, and _settingData stays true while the grid's
 * contents are being replaced.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using System.Resources;
using ZalnoTra;
using JallaRa;
using integradbaccess;
using integradbaccess.util;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win.UltraWinToolbars;
using NeoUtils;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        #region Funcines públicas

        /// <summary>
        /// Refrescar lista.
        /// </summary>
        private void RefreshList()
        {

            // The log entry only records the method name, so it marks each refresh but not which
            // view or range was loaded.
            Log.Write("WorkingHoursSchedulingForm.RefreshList()");

            // The progress value starts at 0.1 and is pushed to 0.2 after requests are fetched,
            // 0.5 when none come back, 0.8 before formatting and 1 at the end.
            Program.SetProgressBarValue(0.1);
            // Stays true for the whole reload and is set back to false only after EndUpdate near
            // the end of the method.
            _settingData = true;

            #region guardar visibilidad columnas
            // Views 3, 6 and 7 apply a centre-driven set of hidden columns. The user's own changes
            // relative to that set are captured here, before the data source is cleared and
            // rebuilt, while the grid still shows the layout the user left.
            if (_selectedView == 3 || _selectedView == 6 || _selectedView == 7) //Si estamos en las vistas segundas de centro
            {
                // Only when the centre schedule actually hides columns are both user lists rebuilt
                // from scratch. Otherwise the lists from the previous refresh are kept untouched.
                if (_tableView_HiddenColumnsByCenterScheduleList != null && _tableView_HiddenColumnsByCenterScheduleList.Count > 0)
                {
                    _tableView_HiddenColumnsByUserList.Clear();
                    _tableView_VisibleColumnsByUserList.Clear();
                    // In view 7 the date column is always recorded as user-visible, so the rebuilt
                    // layout keeps it on screen.
                    if (_selectedView == 7)
                        _tableView_VisibleColumnsByUserList.Add("DateColumn");

                    // Only the top band is scanned, so the visibility of child-band columns is not
                    // recorded.
                    foreach (UltraGridColumn column in neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
                    {
                        if (column.Hidden)
                        {
                            // A hidden column counts as a user choice only if the centre schedule
                            // would not hide it anyway. The date, employee-name and employee
                            // columns are never stored as user-hidden.
                            if (!_tableView_HiddenColumnsByCenterScheduleList.Contains(column.Key) && column.Key != "DateColumn" && column.Key != "EmpNameColumn" && column.Key != "EmployeeColumn")
                                _tableView_HiddenColumnsByUserList.Add(column.Key);
                        }
                        else
                        {
                            // A visible column that the centre schedule normally hides must have
                            // been shown by the user, so it is remembered as user-visible.
                            if (_tableView_HiddenColumnsByCenterScheduleList.Contains(column.Key))
                                _tableView_VisibleColumnsByUserList.Add(column.Key);
                        }
                    }
                    // Guards view 7 so the date column never ends up in both lists. After the loop
                    // above it cannot be recorded as hidden, so the removal only matters if it was
                    // already there.
                    if (_selectedView == 7)
                        if (_tableView_HiddenColumnsByUserList.Contains("DateColumn"))
                            _tableView_HiddenColumnsByUserList.Remove("DateColumn");
                }
            }
            #endregion

            // Suspends grid painting until EndUpdate at the end of the method, so the clear, the
            // rebind and the formatting appear as one change.
            neoUltraGrid1.Grid.BeginUpdate();
            if ((neoUltraGrid1 != null) && (neoUltraGrid1.DataSource != null))
            {
                // Empties the current source before any new data is fetched. A branch below that
                // finds no opening limits assigns nothing, so the grid is left showing this
                // emptied source.
                neoUltraGrid1.DataSource.Clear();
            }

            // Data is loaded only when a work centre is selected or the view is one that works
            // without one (7, all my centres, all requests). Otherwise the else branch at the end
            // just unbinds the grid.
            if (_workCenter != null || _selectedView == 7 || _selectedView == ALL_MY_CENTERS_VIEW || _selectedView == TABLE_ALL_REQUESTS_VIEW)
            {
                // The picker values are cut to whole days: the start at 00:00:00 and the end at
                // 23:59:00. For example, picking 5 to 7 of a month gives 5th 00:00 to 7th 23:59.
                DateTime beginDate = new DateTime(neoDatePickerFrom.Value.Year, neoDatePickerFrom.Value.Month, neoDatePickerFrom.Value.Day, 0, 0, 0);
                DateTime endDate = new DateTime(neoDatePickerTo.Value.Year, neoDatePickerTo.Value.Month, neoDatePickerTo.Value.Day, 23, 59, 0);

                //Tabla por centro de cualificaciones
                using (NHSession nhs = new NHSession())
                {
                    // _infoTable holds employee jobs and colours for the range. It is limited to
                    // the selected centre unless the view is 7 or all my centres, or no centre is
                    // set, in which case every centre's jobs are listed.
                    if (_selectedView != 7 && _selectedView != ALL_MY_CENTERS_VIEW && _workCenter != null)
                        _infoTable = new R_Employee_JobDao().ListEmployeeJobsAndColorsByWorkCenterByDate(_workCenter.ID, beginDate, endDate);
                    else
                        _infoTable = new R_Employee_JobDao().ListAllEmployeeJobsAndColorsByDates(beginDate, endDate);
                }

                //Cargamos las solicitudes de ausencia del centro elegido y los días de apertura del grid.
                if (_workCenter != null)
                    SetStatusOfSchedulingOnHeaders(beginDate, endDate, _clickedDay, _workCenter.ID);

                // Column auto-resizing is turned off before the new source is bound. Every view
                // below relies on this setting.
                neoUltraGrid1.AutoResizeColumns = false;

                // View 3 builds one table from the centre's schedule requests and merges it with
                // the centre's absences.
                if (_selectedView == 3)//Tabla de franjas
                {
                    using (NHSession nhs = new NHSession())
                    {
                        // The opening limits come from the selected working calendar. With no
                        // calendar nothing is bound and _minHour/_maxHour keep their previous
                        // values.
                        DataTable openningLimits;

                        if (_workingCalendar != null)
                            openningLimits = new Orh_Hol_WorkingCalendarsDayDao().GetOpenningLimitsByDates(_workingCalendar.ID, beginDate, endDate);
                        else
                            openningLimits = null;

                        // Only the first row of the limits table is read, in columns minBegin1,
                        // maxEnd1, minBegin2 and maxEnd2. An empty value leaves the matching local
                        // at DateTime.MinValue.
                        if (openningLimits != null && openningLimits.Rows.Count > 0)
                        {
                            DateTime minHourMorning = new DateTime();
                            DateTime maxHourMorning = new DateTime();
                            DateTime maxHourAfternoon = new DateTime();

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["minBegin1"].ToString()))
                                minHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["minBegin1"].ToString());

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd1"].ToString()))
                                maxHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd1"].ToString());

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["minBegin2"].ToString()))
                                Convert.ToDateTime(openningLimits.Rows[0]["minBegin2"].ToString());

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd2"].ToString()))
                                maxHourAfternoon = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd2"].ToString());

                            // _minHour is the hour of the earliest morning opening, or 0 when
                            // minBegin1 is empty.
                            _minHour = minHourMorning.Hour;
                            // _maxHour is the last hour the later closing time reaches into. For
                            // example, a close at 20:00 gives 19, because the 20:00 hour is not
                            // covered, while 20:30 gives 20. If both maxEnd values are empty, both
                            // stay at MinValue, the else branch runs, and the result is -1.
                            if (maxHourMorning > maxHourAfternoon)
                            {
                                if (maxHourMorning.Minute == 0)
                                    _maxHour = maxHourMorning.Hour - 1;
                                else
                                    _maxHour = maxHourMorning.Hour;
                            }
                            else
                            {
                                if (maxHourAfternoon.Minute == 0)
                                    _maxHour = maxHourAfternoon.Hour - 1;
                                else
                                    _maxHour = maxHourAfternoon.Hour;
                            }

                            // Requests are listed for the selected centre over the same
                            // day-aligned range used for the limits.
                            var c = new Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterByDateRange(_workCenter.ID, beginDate, endDate);
                            Program.SetProgressBarValue(0.2);
                            if (c != null)
                            {
                                //Tabla de franjas
                                DataTable closedInfoTable = new Orh_Sch_EmployeeScheduleRequestDao().GetClosedInfoTableByDates(_workingCalendar.ID, beginDate, endDate);
                                DataTable scheduleTable = CreateScheduleTable(c, closedInfoTable);
                                DataTable absenceTable = new Orh_Hol_HolidaysRequestDao().GetAbsenceTable(beginDate, endDate, _workCenter.ID);

                                // _expandAll is raised only when the displayed range changes. A
                                // refresh over the same dates leaves it as it was. The new range
                                // is then stored for the next comparison.
                                if (_displayedBegin != beginDate || _displayedEnd != endDate)
                                    _expandAll = true;
                                _displayedBegin = beginDate;
                                _displayedEnd = endDate;

                                // The merged schedule-and-absence table for the whole range
                                // becomes the grid source.
                                neoUltraGrid1.DataSource = MergeScheduleAndAbsenceTables(beginDate, endDate, scheduleTable, absenceTable);
                            }
                            else
                            {
                                Program.SetProgressBarValue(0.5);
                                // With no request list, the grid is unbound, and FormatList is
                                // skipped further down.
                                neoUltraGrid1.DataSource = null;
                            }
                            Program.SetProgressBarValue(0.8);
                        }
                    }
                }
                else if (_selectedView == TABLE_ALL_REQUESTS_VIEW)//Tabla one row per employee and day
                {
                    // The all-requests view has two paths. With a selected centre it follows the
                    // same steps as view 3 but builds one row per employee and day. Without a
                    // centre, only user type 0 gets data, taken from the user's top client centre.
                    if (_workCenter != null)
                    {
                        using (NHSession nhs = new NHSession())
                        {
                            DataTable openningLimits;

                            // Limit handling is the same as in the franjas view. Without a
                            // calendar, or with no rows, the grid stays on the emptied source.
                            if (_workingCalendar != null)
                                openningLimits = new Orh_Hol_WorkingCalendarsDayDao().GetOpenningLimitsByDates(_workingCalendar.ID, beginDate, endDate);
                            else
                                openningLimits = null;

                            if (openningLimits != null && openningLimits.Rows.Count > 0)
                            {
                                DateTime minHourMorning = new DateTime();
                                DateTime maxHourMorning = new DateTime();
                                DateTime maxHourAfternoon = new DateTime();

                                // The first limits row supplies the opening and closing times. The
                                // same empty-value and MinValue rules as above apply.
                                if (!String.IsNullOrEmpty(openningLimits.Rows[0]["minBegin1"].ToString()))
                                    minHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["minBegin1"].ToString());

                                if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd1"].ToString()))
                                    maxHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd1"].ToString());

                                if (!String.IsNullOrEmpty(openningLimits.Rows[0]["minBegin2"].ToString()))
                                    Convert.ToDateTime(openningLimits.Rows[0]["minBegin2"].ToString());

                                if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd2"].ToString()))
                                    maxHourAfternoon = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd2"].ToString());

                                // _maxHour follows the rule shown above: 20:00 gives 19, 20:30
                                // gives 20.
                                _minHour = minHourMorning.Hour;
                                if (maxHourMorning > maxHourAfternoon)
                                {
                                    if (maxHourMorning.Minute == 0)
                                        _maxHour = maxHourMorning.Hour - 1;
                                    else
                                        _maxHour = maxHourMorning.Hour;
                                }
                                else
                                {
                                    if (maxHourAfternoon.Minute == 0)
                                        _maxHour = maxHourAfternoon.Hour - 1;
                                    else
                                        _maxHour = maxHourAfternoon.Hour;
                                }

                                List<Orh_Sch_EmployeeScheduleRequest> c;
                                if (_workCenter.Parent == null)
                                    //Si no se ha seleccionado ningún centro cliente, cargamos los de todos los centros cliente
                                    c = new Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterEmployees(_workCenter.ID, beginDate, endDate);
                                else
                                {
                                    //La lista de empleados del centro cliente la cargamos a partir del centro GI, donde pertenecen
                                    //los acompañantes al cliente.
                                    c = new Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterEmployees(_workCenter.Parent.ID, beginDate, endDate);
                                }

                                Program.SetProgressBarValue(0.2);
                                if (c != null)
                                {
                                    DataTable closedInfoTable = new Orh_Sch_EmployeeScheduleRequestDao().GetClosedInfoTableByDates(_workingCalendar.ID, beginDate, endDate);
                                    // Unlike view 3, requests are laid out one row per employee
                                    // and day before the absences are merged in.
                                    DataTable scheduleTable = CreateAllRequestScheduleTable(c, closedInfoTable);
                                    // Absences are always read for the selected centre itself,
                                    // even when the requests came from its parent.
                                    DataTable absenceTable = new Orh_Hol_HolidaysRequestDao().GetAbsenceTable(beginDate, endDate, _workCenter.ID);

                                    // The same _expandAll rule applies: it is raised only when the
                                    // start or end date differs from the range shown last.
                                    if (_displayedBegin != beginDate || _displayedEnd != endDate)
                                        _expandAll = true;
                                    _displayedBegin = beginDate;
                                    _displayedEnd = endDate;

                                    neoUltraGrid1.DataSource = MergeScheduleAndAbsenceTables(beginDate, endDate, scheduleTable, absenceTable);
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
                    else
                    {
                        if (_typeOfUser == 0)
                        {
                            using (NHSession nhs = new NHSession())
                            {
                                DataTable openningLimits;

                                // Without a centre, the opening limits span every centre the
                                // current user belongs to, identified by _user.ID.
                                openningLimits = new Orh_Hol_WorkingCalendarsDayDao().GetOpenningLimitsByDatesForAllUserCenters(_user.ID, beginDate, endDate);

                                if (openningLimits != null && openningLimits.Rows.Count > 0)
                                {
                                    DateTime minHourMorning = new DateTime();
                                    DateTime maxHourMorning = new DateTime();
                                    DateTime maxHourAfternoon = new DateTime();

                                    // Opening and closing times are again taken from the first row
                                    // only, with empty values left at DateTime.MinValue.
                                    if (!String.IsNullOrEmpty(openningLimits.Rows[0]["minBegin1"].ToString()))
                                        minHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["minBegin1"].ToString());

                                    if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd1"].ToString()))
                                        maxHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd1"].ToString());

                                    if (!String.IsNullOrEmpty(openningLimits.Rows[0]["minBegin2"].ToString()))
                                        Convert.ToDateTime(openningLimits.Rows[0]["minBegin2"].ToString());

                                    if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd2"].ToString()))
                                        maxHourAfternoon = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd2"].ToString());

                                    // _maxHour follows the same rule as the other views: an
                                    // on-the-hour close steps back one hour.
                                    _minHour = minHourMorning.Hour;
                                    if (maxHourMorning > maxHourAfternoon)
                                    {
                                        if (maxHourMorning.Minute == 0)
                                            _maxHour = maxHourMorning.Hour - 1;
                                        else
                                            _maxHour = maxHourMorning.Hour;
                                    }
                                    else
                                    {
                                        if (maxHourAfternoon.Minute == 0)
                                            _maxHour = maxHourAfternoon.Hour - 1;
                                        else
                                            _maxHour = maxHourAfternoon.Hour;
                                    }

                                    // The header shows the picked range as two short dates, for
                                    // example "05/03/2024 - 07/03/2024" in a day-first culture.
                                    string title = beginDate.ToShortDateString() + " - " + endDate.ToShortDateString();
                                    neoUltraGrid1.HeaderLabel = title;

                                    List<Orh_Sch_EmployeeScheduleRequest> c = null;
                                    int topParentCenterID = 0;

                                    // Centres without a parent are the client centres. The first
                                    // such row in _workCentersTable decides which centre's
                                    // employees are listed.
                                    string rowFilter = "ParentCenterID IS NULL"; //Si no hay tipo de centro, se filtran por los centros cliente
                                    // The filter is applied to a copy, so the DefaultView of the
                                    // shared _workCentersTable is left unchanged.
                                    DataTable tempTable = _workCentersTable.Copy();
                                    tempTable.DefaultView.RowFilter = rowFilter;
                                    DataTable topUserCenterTable = tempTable.DefaultView.ToTable();

                                    // If the user has no parentless centre, c stays null and
                                    // topParentCenterID stays 0, so the grid ends up unbound.
                                    if (topUserCenterTable != null && topUserCenterTable.Rows.Count > 0)
                                    {
                                        topParentCenterID = Convert.ToInt32(topUserCenterTable.Rows[0]["CenterID"].ToString());
                                        c = new Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterEmployees(topParentCenterID, beginDate, endDate);
                                    }
                                    Program.SetProgressBarValue(0.2);
                                    if (c != null)
                                    {
                                        // No closed-day information is passed in this path;
                                        // CreateAllRequestScheduleTable receives null for it.
                                        DataTable closedInfoTable = null;
                                        DataTable scheduleTable = CreateAllRequestScheduleTable(c, closedInfoTable);
                                        // Absences are read for the same top centre whose
                                        // employees supplied the requests.
                                        DataTable absenceTable = new Orh_Hol_HolidaysRequestDao().GetAbsenceTable(beginDate, endDate, topParentCenterID);

                                        // The same _expandAll comparison is made against the last
                                        // displayed range.
                                        if (_displayedBegin != beginDate || _displayedEnd != endDate)
                                            _expandAll = true;
                                        _displayedBegin = beginDate;
                                        _displayedEnd = endDate;

                                        neoUltraGrid1.DataSource = MergeScheduleAndAbsenceTables(beginDate, endDate, scheduleTable, absenceTable);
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
                    }
                }
                else if (_selectedView == 6)//Tabla de solicitudes por empleado
                {
                    using (NHSession nhs = new NHSession())
                    {
                        // The header is set before the limits are checked, so it shows the new
                        // range even when no data is bound.
                        string title = beginDate.ToShortDateString() + " - " + endDate.ToShortDateString();
                        neoUltraGrid1.HeaderLabel = title;

                        DataTable openningLimits;

                        // The limits only set _minHour/_maxHour and decide whether any requests
                        // are loaded at all.
                        if (_workingCalendar != null)
                            openningLimits = new Orh_Hol_WorkingCalendarsDayDao().GetOpenningLimitsByDates(_workingCalendar.ID, beginDate, endDate);
                        else
                            openningLimits = null;

                        if (openningLimits != null && openningLimits.Rows.Count > 0)
                        {
                            DateTime minHourMorning = new DateTime();
                            DateTime maxHourMorning = new DateTime();
                            DateTime maxHourAfternoon = new DateTime();

                            // Only minBegin1, maxEnd1 and maxEnd2 are read here. Empty values stay
                            // at DateTime.MinValue.
                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["minBegin1"].ToString()))
                                minHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["minBegin1"].ToString());

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd1"].ToString()))
                                maxHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd1"].ToString());

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd2"].ToString()))
                                maxHourAfternoon = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd2"].ToString());

                            // _maxHour comes from the later of the two closing times, stepping
                            // back an hour when the close falls exactly on the hour.
                            _minHour = minHourMorning.Hour;
                            if (maxHourMorning > maxHourAfternoon)
                            {
                                if (maxHourMorning.Minute == 0)
                                    _maxHour = maxHourMorning.Hour - 1;
                                else
                                    _maxHour = maxHourMorning.Hour;
                            }
                            else
                            {
                                if (maxHourAfternoon.Minute == 0)
                                    _maxHour = maxHourAfternoon.Hour - 1;
                                else
                                    _maxHour = maxHourAfternoon.Hour;
                            }

                            var c = new Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterByDateRange(_workCenter.ID, beginDate, endDate);

                            // In this view the displayed range is stored before the null check on
                            // the requests, so it is updated even when the grid is then unbound.
                            if (_displayedBegin != beginDate || _displayedEnd != endDate)
                                _expandAll = true;
                            _displayedBegin = beginDate;
                            _displayedEnd = endDate;

                            Program.SetProgressBarValue(0.2);
                            if (c != null)
                            {
                                neoUltraGrid1.DataSource = CreateScheduleTableByGenericJob(c);
                            }
                            else
                            {
                                Program.SetProgressBarValue(0.5);
                                neoUltraGrid1.DataSource = null;
                            }
                        }
                        // The progress bar reaches 0.8 whether or not limits were found.
                        Program.SetProgressBarValue(0.8);
                    }
                }
                else if (_selectedView == 4 || _selectedView == 5)
                {
                    // Views 4 and 5 need no opening limits or request list. They widen the range
                    // to whole Monday-to-Sunday weeks and build summary tables from those dates.
                    Program.SetProgressBarValue(0.2);

                    DateTime realBeginDate = new DateTime();
                    DateTime realEndDate = new DateTime();

                    // Moves the start back to the Monday of its week. For example, a Wednesday
                    // start goes back two days. The 00:00 time is kept.
                    switch (beginDate.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            realBeginDate = beginDate;
                            break;
                        case DayOfWeek.Tuesday:
                            realBeginDate = beginDate.AddDays(-1);
                            break;
                        case DayOfWeek.Wednesday:
                            realBeginDate = beginDate.AddDays(-2);
                            break;
                        case DayOfWeek.Thursday:
                            realBeginDate = beginDate.AddDays(-3);
                            break;
                        case DayOfWeek.Friday:
                            realBeginDate = beginDate.AddDays(-4);
                            break;
                        case DayOfWeek.Saturday:
                            realBeginDate = beginDate.AddDays(-5);
                            break;
                        case DayOfWeek.Sunday:
                            realBeginDate = beginDate.AddDays(-6);
                            break;
                    }

                    // Moves the end forward to the Sunday of its week. For example, a Thursday end
                    // goes forward three days. The 23:59 time is kept.
                    switch (endDate.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            realEndDate = endDate.AddDays(6);
                            break;
                        case DayOfWeek.Tuesday:
                            realEndDate = endDate.AddDays(5);
                            break;
                        case DayOfWeek.Wednesday:
                            realEndDate = endDate.AddDays(4);
                            break;
                        case DayOfWeek.Thursday:
                            realEndDate = endDate.AddDays(3);
                            break;
                        case DayOfWeek.Friday:
                            realEndDate = endDate.AddDays(2);
                            break;
                        case DayOfWeek.Saturday:
                            realEndDate = endDate.AddDays(1);
                            break;
                        case DayOfWeek.Sunday:
                            realEndDate = endDate;
                            break;
                    }

                    // The header shows the widened week range, not the dates picked.
                    neoUltraGrid1.HeaderLabel = realBeginDate.ToShortDateString() + " - " + realEndDate.ToShortDateString();

                    // _expandAll is compared against the widened range, so changing the picked
                    // dates within the same weeks does not raise it.
                    if (_displayedBegin != realBeginDate || _displayedEnd != realEndDate)
                        _expandAll = true;
                    _displayedBegin = realBeginDate;
                    _displayedEnd = realEndDate;

                    // View 4 binds the flat summary and view 5 the grouped one, both over the
                    // widened range.
                    if (_selectedView == 4)
                        neoUltraGrid1.DataSource = CreateSummaryTable(realBeginDate, realEndDate);
                    else if (_selectedView == 5)
                        neoUltraGrid1.DataSource = CreateGroupedSummaryTable(realBeginDate, realEndDate);
                }
                else if (_selectedView == 7) //Solicitudes de todos los centros
                {
                    // View 7 covers every centre, so the limits, requests and absences are fetched
                    // without a centre or calendar.
                    using (NHSession nhs = new NHSession())
                    {
                        DataTable openningLimits;

                        // The limits are aggregated over all centres for the range. With no rows
                        // the grid stays on the emptied source.
                        openningLimits = new Orh_Hol_WorkingCalendarsDayDao().GetOpenningLimitsByDatesForAllCenters(beginDate, endDate);

                        if (openningLimits != null && openningLimits.Rows.Count > 0)
                        {
                            DateTime minHourMorning = new DateTime();
                            DateTime maxHourMorning = new DateTime();
                            DateTime maxHourAfternoon = new DateTime();

                            // The first row gives the earliest opening and the two closing times.
                            // Empty values are left at DateTime.MinValue.
                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["minBegin1"].ToString()))
                                minHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["minBegin1"].ToString());

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd1"].ToString()))
                                maxHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd1"].ToString());

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["minBegin2"].ToString()))
                                Convert.ToDateTime(openningLimits.Rows[0]["minBegin2"].ToString());

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd2"].ToString()))
                                maxHourAfternoon = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd2"].ToString());

                            // _maxHour follows the shared rule: the later close, minus one hour
                            // when the minutes are zero.
                            _minHour = minHourMorning.Hour;
                            if (maxHourMorning > maxHourAfternoon)
                            {
                                if (maxHourMorning.Minute == 0)
                                    _maxHour = maxHourMorning.Hour - 1;
                                else
                                    _maxHour = maxHourMorning.Hour;
                            }
                            else
                            {
                                if (maxHourAfternoon.Minute == 0)
                                    _maxHour = maxHourAfternoon.Hour - 1;
                                else
                                    _maxHour = maxHourAfternoon.Hour;
                            }

                            string title = beginDate.ToShortDateString() + " - " + endDate.ToShortDateString();
                            neoUltraGrid1.HeaderLabel = title;

                            // Lists every centre's schedule requests for the day-aligned range.
                            var c = new Orh_Sch_EmployeeScheduleRequestDao().ListByDateRange(beginDate, endDate);

                            if (_displayedBegin != beginDate || _displayedEnd != endDate)
                                _expandAll = true;
                            _displayedBegin = beginDate;
                            _displayedEnd = endDate;

                            Program.SetProgressBarValue(0.2);
                            if (c != null)
                            {
                                // The all-centres variants of the table builder and the merge are
                                // used, so rows are not tied to one centre.
                                DataTable scheduleTable = CreateAllCentersScheduleTable(c);
                                DataTable absenceTable = new Orh_Hol_HolidaysRequestDao().GetAllCentersAbsenceTable(beginDate, endDate);
                                neoUltraGrid1.DataSource = MergeAllScheduleAndAbsenceTables(beginDate, endDate, scheduleTable, absenceTable);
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
                else if (_selectedView == ALL_MY_CENTERS_VIEW)
                {
                    // ShowAllMyCenters does the loading for this view. The same FormatList and
                    // EndUpdate steps below still follow it.
                    ShowAllMyCenters();
                }
                else if (_selectedView == HOURS_SUMMARY_VIEW)
                {
                    // The hours summary view totals the centre's requests over the picked range
                    // with CreateHoursSummaryTable.
                    using (NHSession nhs = new NHSession())
                    {
                        neoUltraGrid1.HeaderLabel = beginDate.ToShortDateString() + " - " + endDate.ToShortDateString();

                        DataTable openningLimits;

                        // Without a working calendar or limit rows, no requests are fetched and
                        // the grid stays on the emptied source.
                        if (_workingCalendar != null)
                            openningLimits = new Orh_Hol_WorkingCalendarsDayDao().GetOpenningLimitsByDates(_workingCalendar.ID, beginDate, endDate);
                        else
                            openningLimits = null;

                        if (openningLimits != null && openningLimits.Rows.Count > 0)
                        {
                            DateTime minHourMorning = new DateTime();
                            DateTime maxHourMorning = new DateTime();
                            DateTime maxHourAfternoon = new DateTime();

                            // As in view 6, minBegin2 is not read. The morning opening and both
                            // closing times come from the first row.
                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["minBegin1"].ToString()))
                                minHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["minBegin1"].ToString());

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd1"].ToString()))
                                maxHourMorning = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd1"].ToString());

                            if (!String.IsNullOrEmpty(openningLimits.Rows[0]["maxEnd2"].ToString()))
                                maxHourAfternoon = Convert.ToDateTime(openningLimits.Rows[0]["maxEnd2"].ToString());

                            // _maxHour takes the later close. For example, 14:00 and 21:30 give
                            // 21.
                            _minHour = minHourMorning.Hour;
                            if (maxHourMorning > maxHourAfternoon)
                            {
                                if (maxHourMorning.Minute == 0)
                                    _maxHour = maxHourMorning.Hour - 1;
                                else
                                    _maxHour = maxHourMorning.Hour;
                            }
                            else
                            {
                                if (maxHourAfternoon.Minute == 0)
                                    _maxHour = maxHourAfternoon.Hour - 1;
                                else
                                    _maxHour = maxHourAfternoon.Hour;
                            }

                            var c = new Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterByDateRange(_workCenter.ID, beginDate, endDate);

                            // The displayed range and _expandAll are updated before the request
                            // list is checked for null.
                            if (_displayedBegin != beginDate || _displayedEnd != endDate)
                                _expandAll = true;
                            _displayedBegin = beginDate;
                            _displayedEnd = endDate;

                            Program.SetProgressBarValue(0.2);
                            if (c != null)
                            {
                                neoUltraGrid1.DataSource = CreateHoursSummaryTable(c, beginDate, endDate);
                            }
                            else
                            {
                                Program.SetProgressBarValue(0.5);
                                neoUltraGrid1.DataSource = null;
                            }
                        }
                    }
                    // Progress is set to 0.8 here and again just below, for every view.
                    Program.SetProgressBarValue(0.8);
                }

                // This runs for every view that reached the data-loading branch.
                Program.SetProgressBarValue(0.8);
                // FormatList runs only when something is bound. After an unbind to null the grid
                // is left unformatted.
                if (neoUltraGrid1.DataSource != null)
                    FormatList();
            }
            else
            {
                // No centre is selected and the view needs one, so the grid is simply unbound.
                Program.SetProgressBarValue(0.5);
                neoUltraGrid1.DataSource = null;
            }

            // Ends the BeginUpdate started before the clear, and the grid repaints once with the
            // new source and formatting.
            neoUltraGrid1.Grid.EndUpdate();
            // _settingData is cleared only after EndUpdate, so it covers the whole reload.
            _settingData = false;
            Program.SetProgressBarValue(1);
        }
        #endregion
    }
}
