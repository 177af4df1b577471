/*
 * Rebuilds the presence-control grid for the selected view: it widens the picked dates to whole
 * Monday-to-Sunday weeks, which most views use, loads schedule requests, absences and recorded
 * reality through DAOs, and merges them into a DataTable that is bound to neoUltraGrid1. The
 * per-hour views also derive _minHour and _maxHour from working-calendar opening limits, and they
 * set _expandAll when the displayed week changes. The grid stays inside BeginUpdate from the first
 * clear until FormatList has run, and _settingData stays true for the whole refresh. When
 * _workCenter is null and the view is none of the four named in the guard, the grid gets a null
 * data source.
 */
#pragma warning disable 1591

namespace Neo.forms.orh.scheduling
{
    using integradbaccess.DataAccess;
    using integradbaccess.Domain;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinChart;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinListView;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.Misc;
    using ZalnoTra;
    using Infragistics.Win.UltraWinGrid.ExcelExport;
    using integradbaccess.util;
    using integradbaccess.Core;
    using IntegraDBAccess.Core;
    using Infragistics.Win;

    public partial class PresenceControlForm : Form
    {
        /// <summary>
        /// Method RefreshList
        /// </summary>
        private void RefreshList()
        {
            // Log.Write comes before any DAO work, so the call is recorded even if a later step
            // throws.
            Log.Write("PresenceControlForm.RefreshList()");
            // Se activa el indicador de que se estan poblando los datos de la grilla
            _settingData = true;

            // Column-visibility bookkeeping runs only for the three per-hour table layouts, and
            // only when the center schedule hides some columns. It reads the grid's band 0 columns
            // as they stand now, before the data source is cleared further down, so it captures
            // the state the user last saw.
            if ((_selectedView == TABLE_VIEW) || (_selectedView == TABLE_BY_FUNCTION_VIEW) || (_selectedView == ALL_CENTERS_VIEW))
            {
                // Con este blogue se controla la visibilidad de las columnas
                if (_tableView_HiddenColumnsByCenterScheduleList != null && _tableView_HiddenColumnsByCenterScheduleList.Count > 0)
                {
                    // Limpian las listas de columnas con personalizacion  de visibilidad (es para desocultar)
                    _tableView_HiddenColumnsByUserList.Clear();
                    // Both user lists are rebuilt from scratch on every refresh. A column the user
                    // re-shows or re-hides therefore counts only by its state in the grid at this
                    // moment, never by an earlier entry.
                    _tableView_VisibleColumnsByUserList.Clear();
                    if (_selectedView == ALL_CENTERS_VIEW)
                    {
                        // In ALL_CENTERS_VIEW the date column goes into the user-visible list
                        // before the loop, so the date counts as shown by the user in that layout.
                        _tableView_VisibleColumnsByUserList.Add("DateColumn");
                    }
                    foreach (UltraGridColumn oColumn in neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
                    {
                        if (oColumn.Hidden == true)
                        {
                            // A hidden column counts as a user choice only if the center schedule
                            // does not already hide it. DateColumn, EmpNameColumn and
                            // EmployeeColumn are excluded outright, so hiding one of these is
                            // never recorded.
                            if (_tableView_HiddenColumnsByCenterScheduleList.Contains(oColumn.Key) == false && oColumn.Key != "DateColumn" && oColumn.Key != "EmpNameColumn" && oColumn.Key != "EmployeeColumn")
                            {
                                _tableView_HiddenColumnsByUserList.Add(oColumn.Key);
                            }
                        }
                        else
                        {
                            // This is the opposite case. A column that the center schedule hides
                            // but that is currently shown means the user un-hid it, so it is
                            // recorded as visible-by-user. A column hidden by both the schedule
                            // and the user lands in neither list, and neither does a shown column
                            // the schedule does not hide.
                            if (_tableView_HiddenColumnsByCenterScheduleList.Contains(oColumn.Key) == true)
                            {
                                _tableView_VisibleColumnsByUserList.Add(oColumn.Key);
                            }
                        }
                    }

                    // Se quita la columna fecha de la lista de columnas ocultas por personaliozacion de usuario cuando la vista es vertical
                    if (_selectedView == ALL_CENTERS_VIEW && _tableView_HiddenColumnsByUserList.Contains("DateColumn") == true)
                    {
                        _tableView_HiddenColumnsByUserList.Remove("DateColumn");
                    }
                } // Hasta aqui el control de visisilidad por centro de personalizacion de columnas
            }

            // BeginUpdate suspends grid painting while the source tables are cleared and rebuilt.
            // The matching EndUpdate is the last grid call of the method, after FormatList.
            neoUltraGrid1.Grid.BeginUpdate();

            if (neoUltraGrid1 != null && neoUltraGrid1.DataSource != null)
            {
                neoUltraGrid1.DataSource.Clear();
            }

            // Se limpia las tablas que crean los datos para desplegar
            if (_totalTable != null)
            {
                // The working tables are emptied before any DAO call. A branch whose query returns
                // nothing therefore rebinds an empty table instead of the previous refresh's rows.
                _totalTable.Clear();
            }

            if (_totalSummaryTable != null)
            {
                _totalSummaryTable.Clear();
            }
            // Progress goes 0.30, 0.40, 0.50, 0.60, 0.80 and then 1. The 0.50 and 0.60 steps are
            // reached only in the views that set them.
            Program.SetProgressBarValue(0.30);

            // The begin date is taken at 00:00 and the end date at 23:59 of the picked days, so a
            // one-day range still covers that day down to its last minute.
            DateTime beginDate = new DateTime(neoDatePickerFrom.Value.Year, neoDatePickerFrom.Value.Month, neoDatePickerFrom.Value.Day, 0, 0, 0);
            DateTime endDate = new DateTime(neoDatePickerTo.Value.Year, neoDatePickerTo.Value.Month, neoDatePickerTo.Value.Day, 23, 59, 0);

            // The begin date is moved back to the Monday of its week. For example, a Wednesday
            // goes back two days through AddDays(-2), and a Sunday goes back six, because Sunday
            // is treated as the last day of a Monday-based week.
            switch (beginDate.DayOfWeek)
            {
                case DayOfWeek.Monday: _beginWeekDate = beginDate; break;
                case DayOfWeek.Tuesday: _beginWeekDate = beginDate.AddDays(-1); break;
                case DayOfWeek.Wednesday: _beginWeekDate = beginDate.AddDays(-2); break;
                case DayOfWeek.Thursday: _beginWeekDate = beginDate.AddDays(-3); break;
                case DayOfWeek.Friday: _beginWeekDate = beginDate.AddDays(-4); break;
                case DayOfWeek.Saturday: _beginWeekDate = beginDate.AddDays(-5); break;
                case DayOfWeek.Sunday: _beginWeekDate = beginDate.AddDays(-6); break;
            }
            // The end date is moved forward to the Sunday of its week and keeps its 23:59 time.
            // For example, a Thursday end gains three days, so picking Wednesday to Thursday of
            // one week displays Monday 00:00 through Sunday 23:59.
            switch (endDate.DayOfWeek)
            {
                case DayOfWeek.Monday: _endWeekDate = endDate.AddDays(6); break;
                case DayOfWeek.Tuesday: _endWeekDate = endDate.AddDays(5); break;
                case DayOfWeek.Wednesday: _endWeekDate = endDate.AddDays(4); break;
                case DayOfWeek.Thursday: _endWeekDate = endDate.AddDays(3); break;
                case DayOfWeek.Friday: _endWeekDate = endDate.AddDays(2); break;
                case DayOfWeek.Saturday: _endWeekDate = endDate.AddDays(1); break;
                case DayOfWeek.Sunday: _endWeekDate = endDate; break;
            }
            Program.SetProgressBarValue(0.40);
            // weekHeader uses the widened week bounds, not the picked dates, formatted with the
            // current culture's short date pattern.
            string weekHeader = _beginWeekDate.ToShortDateString() + " - " + _endWeekDate.ToShortDateString();

            // To avoid enter a workCenter that has no children when all the user workCenters must be selected
            if ((_workCenter != null) || (_selectedView == ALL_CENTERS_VIEW) || (_selectedView == ALL_MY_CENTERS_VIEW) || (_selectedView == TABLE_NEW_EXTRA_HOURS_VIEW_ALL_CENTERS) || (_selectedView == TABLE_NEW_REPORT_EXTRA_HOURS))
            {
                //Fechas para el consolidado
                string monthHeader = (_selectedView == TABLE_EXTRA_HOURS_VIEW ? new DateTime(DateTime.Now.Year, 1, 1).ToShortDateString() + " - " + DateTime.Today.ToShortDateString() : weekHeader);

                // For TABLE_EXTRA_HOURS_VIEW the header runs from January 1 of the current year to
                // today, and that view's own branch replaces it again with a start clamped to
                // _setupDate. Every other view starts with the week header, and several replace it
                // in their own branch.
                neoUltraGrid1.HeaderLabel = (_selectedView == TABLE_EXTRA_HOURS_VIEW ? monthHeader : weekHeader);

                // This using block only loads _colorsTable. Its session is disposed when the block
                // ends, before the view-specific branches open their own sessions.
                using (NHSession session = new NHSession())
                {
                    // Se lee los colores de las horas asociadas a cada puesto
                    if (_selectedView == TABLE_VIEW)
                    {
                        // Colors are loaded for one work center in TABLE_VIEW and for all centers
                        // in the two multi-center views. Every other view keeps _colorsTable from
                        // an earlier refresh.
                        _colorsTable = new R_Employee_JobDao().ListEmployeeJobsAndColorsByWorkCenterByDate(_workCenter.ID, _beginWeekDate, _endWeekDate);
                    }
                    // Se envía la fecha de inicio y la de fin de acuerdo a la semana
                    else if (_selectedView == ALL_CENTERS_VIEW || _selectedView == ALL_MY_CENTERS_VIEW)
                    {
                        // Es necesario poblar los colores para el resumen de horarios por planta
                        _colorsTable = new R_Employee_JobDao().ListAllEmployeeJobsAndColorsByDates(_beginWeekDate, _endWeekDate);
                    }
                }

                // El indicador de rangos de horario laboral se utilizan la vista de programacion de personal y en el reporte de horarios
                if (_selectedView == TABLE_VIEW)
                {
                    using (NHSession session = new NHSession())
                    {
                        // TABLE_VIEW takes its opening limits through the current user's ID across
                        // the user's centers rather than from _workCenter alone, and only for the
                        // widened week.
                        DataTable hoursTable = new Orh_Hol_WorkingCalendarsDayDao().GetOpenningLimitsByDatesForAllUserCenters(_user.ID, _beginWeekDate, _endWeekDate);
                        if (hoursTable != null && hoursTable.Rows.Count > 0)
                        {
                            // Both predicates start null and are built once, on first use. Each
                            // lambda captures the local empID, so every later Find call sees the
                            // empID assigned in the current iteration, not the value it had when
                            // the lambda was created.
                            Predicate<Orh_Emp_EmployeeInOut> matchByEmployeeId = null;
                            Predicate<Orh_Emp_EmployeeInOut> getByEmployeeId = null;

                            // Limits that are never parsed stay at default(DateTime), which is
                            // midnight of year 1. An empty minBegin1 therefore leaves _minHour at
                            // 0.
                            DateTime beginTime1 = new DateTime();
                            DateTime endTime1 = new DateTime();
                            DateTime endTime2 = new DateTime();

                            int empID;
                            // Only row 0 of hoursTable is read. DBNull becomes an empty string
                            // through ToString, which the IsNullOrEmpty checks skip, while
                            // non-date text would make Convert.ToDateTime throw a FormatException.
                            if (string.IsNullOrEmpty(hoursTable.Rows[0]["minBegin1"].ToString()) == false)
                            {
                                beginTime1 = Convert.ToDateTime(hoursTable.Rows[0]["minBegin1"].ToString());
                            }
                            if (string.IsNullOrEmpty(hoursTable.Rows[0]["maxEnd1"].ToString()) == false)
                            {
                                endTime1 = Convert.ToDateTime(hoursTable.Rows[0]["maxEnd1"].ToString());
                            }
                            if (string.IsNullOrEmpty(hoursTable.Rows[0]["maxEnd2"].ToString()) == false)
                            {
                                endTime2 = Convert.ToDateTime(hoursTable.Rows[0]["maxEnd2"].ToString());
                            }

                            // _minHour is the hour of the first block's start with the minutes
                            // dropped, so 07:45 gives 7.
                            _minHour = beginTime1.Hour;
                            // _maxHour follows whichever of the two blocks ends later, and drops
                            // one hour when that end falls exactly on the hour, because that hour
                            // column holds no working minutes. For example, ends of 14:00 and
                            // 21:30 give 21, and ends of 14:00 and 21:00 give 20.
                            if (endTime1 > endTime2)
                            {
                                _maxHour = endTime1.Minute == 0 ? endTime1.Hour - 1 : endTime1.Hour;
                            }
                            else
                            {
                                _maxHour = endTime2.Minute == 0 ? endTime2.Hour - 1 : endTime2.Hour;
                            }

                            List<Orh_Emp_EmployeeInOut> lstPermanents;
                            // Permanent staff are looked up under the parent center when
                            // _parentWorkCenter is set. An employee listed there can then be
                            // classified as permanent for this child center, provided the calendar
                            // also matches.
                            if (_parentWorkCenter == null)
                            {
                                // Se utiliza los metodos que incluyen en su WHERE todos las plantas dependientes de un Usuario
                                lstPermanents = new Orh_Emp_EmployeeInOutDao().ListByWorkCenterByDates(_workCenter, _beginWeekDate, _endWeekDate);
                            }
                            else
                            {
                                lstPermanents = new Orh_Emp_EmployeeInOutDao().ListByWorkCenterByDates(_parentWorkCenter, _beginWeekDate, _endWeekDate);
                            }

                            List<Orh_Sch_EmployeeScheduleRequest> requestList = null;

                            // Schedule requests, unlike the permanent list, are read for
                            // _workCenter.ID itself, even when a parent center is set.
                            requestList = new Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterEmployees(_workCenter.ID, _beginWeekDate, _endWeekDate);

                            // CreateScheduleTable and the merge run only when the DAO returned a
                            // list. The merged result replaces _totalTable, so the table cleared
                            // at the start is no longer the one bound below.
                            if (requestList != null)
                            {
                                _scheduleTable = CreateScheduleTable(requestList);
                                DataTable absenceTable;
                                // Absences come from the parent center when _workCenter has one.
                                // This choice is keyed on _workCenter.Parent, while the permanent
                                // list above is keyed on _parentWorkCenter.
                                if (_workCenter.Parent == null)
                                {
                                    absenceTable = new Orh_Hol_HolidaysRequestDao().GetAbsenceTable(_beginWeekDate, _endWeekDate, _workCenter.ID);
                                }
                                else
                                {
                                    absenceTable = new Orh_Hol_HolidaysRequestDao().GetAbsenceTable(_beginWeekDate, _endWeekDate, _workCenter.Parent.ID);
                                }
                                // The merge receives the widened week bounds, the schedule table
                                // just built and the absence table. Its result is the table that
                                // every later step appends to and binds.
                                _totalTable = MergeScheduleAndAbsenceTables(_beginWeekDate, _endWeekDate, _scheduleTable, absenceTable);
                            }

                            // Each merged row gets an EmployeeTypeColumn value from two facts:
                            // whether the employee appears in lstPermanents, and whether the row's
                            // calendar is the loaded _workingCalendar.
                            foreach (DataRow dRow in _totalTable.Rows)
                            {
                                empID = Convert.ToInt32(dRow["EmpIDColumn"].ToString());
                                // Se obtiene el calendario laboral del empleado para ese dia
                                int calendarID = Convert.ToInt32(dRow["CalendarIDColumn"].ToString());

                                // Se compara si el horario laboral del empleado es el calendario que esta cargado y si ademas es empleado permanente del centro
                                List<Orh_Emp_EmployeeInOut> localInOutList = lstPermanents;

                                if (matchByEmployeeId == null)
                                {
                                    matchByEmployeeId = new Predicate<Orh_Emp_EmployeeInOut>(eio => eio.EmployeeId == empID);
                                }
                                Orh_Emp_EmployeeInOut empInOut = localInOutList.Find(matchByEmployeeId);
                                // With no loaded calendar every row is Rotation. With a matching
                                // calendar the row is External when it has no in/out record and
                                // Permanent when it has one. A different calendar with an in/out
                                // record gives Rotation. A different calendar and no in/out record
                                // matches no branch, so the row keeps whatever EmployeeTypeColumn
                                // value the merge gave it.
                                if (_workingCalendar == null)
                                {
                                    dRow["EmployeeTypeColumn"] = ((int)EnumEmployeesType.Rotation);
                                }
                                else if (empInOut == null && calendarID == _workingCalendar.ID)
                                {
                                    dRow["EmployeeTypeColumn"] = ((int)EnumEmployeesType.External);
                                }
                                else if (empInOut != null && calendarID == _workingCalendar.ID)
                                {
                                    dRow["EmployeeTypeColumn"] = ((int)EnumEmployeesType.Permanent);
                                }
                                else if (empInOut != null && calendarID != _workingCalendar.ID)
                                {
                                    dRow["EmployeeTypeColumn"] = ((int)EnumEmployeesType.Rotation);
                                }
                            }
                            // The 0.50 step is reached once every merged row has been classified.
                            Program.SetProgressBarValue(0.50);
                            // consulta de las horas reales
                            // Se leen los datos ya planificados  o por planificar de los trabajadores asignados al centro de costos
                            List<Orh_Sch_EmployeeScheduleReality> realityList;
                            // Reality is read for the same center and widened week as the
                            // requests. CreateRealityTable shapes it into the same hourly layout,
                            // so its rows can be copied into _totalTable field by field.
                            realityList = new Orh_Sch_EmployeeScheduleRealityDao().ListByWorkCenterEmployees(_workCenter.ID, _beginWeekDate, _endWeekDate);
                            _realityTable = CreateRealityTable(realityList, _beginWeekDate, _endWeekDate);
                            if (_realityTable != null && _realityTable.Rows != null && _realityTable.Rows.Count > 0)
                            {
                                // Each reality row is appended as a new row of _totalTable.
                                // Planning and reality for the same employee and day then sit side
                                // by side in one table and are told apart by TypeOfRowColumn,
                                // which the hours summary later filters on.
                                foreach (DataRow drvReality in _realityTable.Rows)
                                {
                                    DataRow drvTotal = _totalTable.NewRow();
                                    drvTotal["RequestIDColumn"] = drvReality["RequestIDColumn"];
                                    drvTotal["CalendarIDColumn"] = drvReality["CalendarIDColumn"];
                                    drvTotal["WeekNumberColumn"] = drvReality["WeekNumberColumn"];

                                    drvTotal["DateColumn"] = drvReality["DateColumn"];
                                    drvTotal["TypeOfRowColumn"] = drvReality["TypeOfRowColumn"];
                                    drvTotal["EmpIDColumn"] = drvReality["EmpIDColumn"];
                                    drvTotal["GenericJobColumn"] = drvReality["GenericJobColumn"];
                                    drvTotal["EmpNameColumn"] = drvReality["EmpNameColumn"];

                                    // The 24 hour columns are named 0h through 23h, and this loop
                                    // copies each of them. Both tables must define all 24 names,
                                    // or the DataRow indexer throws.
                                    for (int i = 0; i <= 23; i++)
                                    {
                                        drvTotal[i + "h"] = drvReality[i + "h"];
                                    }

                                    drvTotal["TotalHoursColumn"] = drvReality["TotalHoursColumn"];
                                    drvTotal["ExtraDayHoursColumn"] = drvReality["ExtraDayHoursColumn"];
                                    drvTotal["ExtraNightHoursColumn"] = drvReality["ExtraNightHoursColumn"];
                                    drvTotal["StatusColumn"] = drvReality["StatusColumn"];
                                    drvTotal["RemarksColumn"] = drvReality["RemarksColumn"];
                                    drvTotal["ColorColumn"] = drvReality["ColorColumn"];
                                    drvTotal["AbsenceColumn"] = drvReality["AbsenceColumn"];
                                    // Reality rows are classified by the same rules as the merged
                                    // rows above. getByEmployeeId also reads the current empID
                                    // through its closure.
                                    empID = Convert.ToInt32(drvReality["EmpIDColumn"].ToString());
                                    // Se obtiene el calendario laboral del empleado para ese dia
                                    int calendarID = Convert.ToInt32(drvReality["CalendarIDColumn"].ToString());

                                    // Se compara si el horario laboral del empleado es el calendario que esta cargado y si ademas es empleado permanente del centro
                                    List<Orh_Emp_EmployeeInOut> localInOutList = lstPermanents;
                                    if (getByEmployeeId == null)
                                    {
                                        getByEmployeeId = new Predicate<Orh_Emp_EmployeeInOut>(eio => eio.EmployeeId == empID);
                                    }
                                    Orh_Emp_EmployeeInOut empInOut = localInOutList.Find(getByEmployeeId);
                                    if (_workingCalendar == null)
                                    {
                                        drvTotal["EmployeeTypeColumn"] = ((int)EnumEmployeesType.Rotation);
                                    }
                                    else if (empInOut == null && calendarID == _workingCalendar.ID)
                                    {
                                        drvTotal["EmployeeTypeColumn"] = ((int)EnumEmployeesType.External);
                                    }
                                    else if (empInOut != null && calendarID == _workingCalendar.ID)
                                    {
                                        drvTotal["EmployeeTypeColumn"] = ((int)EnumEmployeesType.Permanent);
                                    }
                                    else if (empInOut != null && calendarID != _workingCalendar.ID)
                                    {
                                        drvTotal["EmployeeTypeColumn"] = ((int)EnumEmployeesType.Rotation);
                                    }
                                    // The row is added only after its type is set, so each
                                    // appended reality row enters the table complete.
                                    _totalTable.Rows.Add(drvTotal);
                                }
                            }
                        }
                        // This step is reached even when hoursTable was null or empty, so the
                        // expand check and the binding below also run for a week with no opening
                        // limits.
                        Program.SetProgressBarValue(0.60);


                        // _expandAll is raised only when the widened week differs from the one
                        // last displayed, and reopening the same week leaves it unchanged. The
                        // displayed bounds are then updated, so the next refresh compares against
                        // this week.
                        if (_displayedBegin != _beginWeekDate || _displayedEnd != _endWeekDate)
                        {
                            _expandAll = true;
                        }
                        _displayedBegin = _beginWeekDate;
                        _displayedEnd = _endWeekDate;

                        neoUltraGrid1.DataSource = _totalTable;
                    }
                }
                else if (_selectedView == TABLE_SUMMARY_VIEW)//Consolidation View
                {
                    using (NHSession session = new NHSession())
                    {
                        // The summary view works on the widened week. The schedule summary is
                        // copied so that _scheduleSummaryTable keeps only planning rows, while the
                        // reality rows are appended to the copy, _totalSummaryTable.
                        _scheduleSummaryTable = CreateScheduleSummaryTable(_beginWeekDate, _endWeekDate);
                        _totalSummaryTable = _scheduleSummaryTable.Copy();

                        // The reality summary is built over the same week, independently of the
                        // schedule summary.
                        _realitySummaryTable = CreateRealitySummaryTable(_beginWeekDate, _endWeekDate);

                        if (_realitySummaryTable != null && _realitySummaryTable.Rows != null && _realitySummaryTable.Rows.Count > 0)
                        {
                            foreach (DataRow drvReality in _realitySummaryTable.Rows)
                            {
                                DataRow drvSummary = _totalSummaryTable.NewRow();
                                // Fields are copied by name into a new row of the copied schema.
                                // Columns not listed here keep their defaults in the added row.
                                drvSummary["WeekNumberColumn"] = drvReality["WeekNumberColumn"];
                                drvSummary["EmpIDColumn"] = drvReality["EmpIDColumn"];
                                drvSummary["EmployeeNameColumn"] = drvReality["EmployeeNameColumn"];
                                drvSummary["GenericFunctionColumn"] = drvReality["GenericFunctionColumn"];

                                drvSummary["TypeOfRowColumn"] = drvReality["TypeOfRowColumn"];
                                drvSummary["LHoursColumn"] = drvReality["LHoursColumn"];
                                drvSummary["WHoursColumn"] = drvReality["WHoursColumn"];
                                drvSummary["OHoursColumn"] = drvReality["OHoursColumn"];
                                drvSummary["NHoursColumn"] = drvReality["NHoursColumn"];
                                drvSummary["TotalColumn"] = drvReality["TotalColumn"];
                                drvSummary["EffectiveTotalColumn"] = drvReality["EffectiveTotalColumn"];
                                drvSummary["WorkingPercentageColumn"] = drvReality["WorkingPercentageColumn"];
                                drvSummary["HoursInContractColumn"] = drvReality["HoursInContractColumn"];
                                drvSummary["RemarksSummaryColumn"] = drvReality["RemarksSummaryColumn"];
                                _totalSummaryTable.Rows.Add(drvSummary);
                            }
                        }


                        // Unlike the per-hour views, this branch leaves _displayedBegin,
                        // _displayedEnd and _expandAll untouched.
                        neoUltraGrid1.DataSource = _totalSummaryTable;
                    }
                }
                else if (_selectedView == TABLE_EXTRA_HOURS_VIEW)//Extra hours accounting view
                {
                    // The extra-hours range runs from January 1 of the current year to today, and
                    // moves its start to _setupDate when that date is later. The header is
                    // rewritten to match, replacing the one set before this branch.
                    DateTime yearStart = new DateTime(DateTime.Now.Year, 1, 1);
                    DateTime todayDate = DateTime.Today;

                    if (_setupDate > yearStart)
                    {
                        yearStart = _setupDate;
                    }

                    neoUltraGrid1.DataSource = CreateExtraHoursTable(yearStart, todayDate);
                    neoUltraGrid1.HeaderLabel = yearStart.ToShortDateString() + " - " + todayDate.ToShortDateString();
                }
                else if (_selectedView == TABLE_EXTRA_PAYMENTS_VIEW)//Extra payments accounting view
                {
                    DateTime yearStart = new DateTime(DateTime.Now.Year, 1, 1);
                    DateTime todayDate = DateTime.Today;

                    Gen_SystemOption optionRecord = null;
                    using (NHSession session = new NHSession())
                    {
                        // The start date here comes from the WEB_CFG_TIMEMANAGEMENT_SETUP option,
                        // read from the database on every refresh, instead of from _setupDate. A
                        // missing option or an empty value keeps January 1.
                        optionRecord = new Gen_SystemOptionDao().Load("WEB_CFG_TIMEMANAGEMENT_SETUP");
                    }
                    if (optionRecord != null && string.IsNullOrEmpty(optionRecord.Value) == false)
                    {
                        // A stored value that is not a date makes Convert.ToDateTime throw here.
                        DateTime setupDate = Convert.ToDateTime(optionRecord.Value);
                        if (setupDate > yearStart)
                        {
                            yearStart = setupDate;
                        }
                    }

                    // CreateExtraPaymentsTable receives the clamped start and today's date, and
                    // the header is replaced to show that range.
                    neoUltraGrid1.DataSource = CreateExtraPaymentsTable(yearStart, todayDate);
                    neoUltraGrid1.HeaderLabel = yearStart.ToShortDateString() + " - " + todayDate.ToShortDateString();
                }
                else if (_selectedView == ALL_CENTERS_VIEW)//All centers planning view
                {
                    using (NHSession session = new NHSession())
                    {
                        // ALL_CENTERS_VIEW reads opening limits across every center for the week,
                        // with no user or center filter.
                        DataTable hoursTable = new Orh_Hol_WorkingCalendarsDayDao().GetOpenningLimitsByDatesForAllCenters(_beginWeekDate, _endWeekDate);
                        // Los limites de horario se ajsutan al bloque operativo mas grande
                        if (hoursTable != null && hoursTable.Rows.Count > 0)
                        {
                            DateTime beginTime1 = new DateTime();
                            DateTime endTime1 = new DateTime();
                            DateTime beginTime2 = new DateTime();
                            DateTime endTime2 = new DateTime();

                            // The parsing rules are the same as in TABLE_VIEW: only row 0 is read,
                            // and an empty value leaves the default DateTime.
                            if (string.IsNullOrEmpty(hoursTable.Rows[0]["minBegin1"].ToString()) == false)
                            {
                                beginTime1 = Convert.ToDateTime(hoursTable.Rows[0]["minBegin1"].ToString());
                            }

                            if (string.IsNullOrEmpty(hoursTable.Rows[0]["maxEnd1"].ToString()) == false)
                            {
                                endTime1 = Convert.ToDateTime(hoursTable.Rows[0]["maxEnd1"].ToString());
                            }

                            if (string.IsNullOrEmpty(hoursTable.Rows[0]["minBegin2"].ToString()) == false)
                            {
                                beginTime2 = Convert.ToDateTime(hoursTable.Rows[0]["minBegin2"].ToString());
                            }

                            if (string.IsNullOrEmpty(hoursTable.Rows[0]["maxEnd2"].ToString()) == false)
                            {
                                endTime2 = Convert.ToDateTime(hoursTable.Rows[0]["maxEnd2"].ToString());
                            }

                            // Se obtiene los limites de horario mas grandes
                            _minHour = beginTime1.Hour;

                            // The end-hour rule is the same as above, so a latest end of 22:00
                            // gives _maxHour 21.
                            if (endTime1 > endTime2)
                            {
                                _maxHour = endTime1.Minute == 0 ? endTime1.Hour - 1 : endTime1.Hour;
                            }
                            else
                            {
                                _maxHour = endTime2.Minute == 0 ? endTime2.Hour - 1 : endTime2.Hour;
                            }


                            // Se seleccionan todos los datos de los trabajadores plantilla
                            List<Orh_Sch_EmployeeScheduleRequest> requestList = new Orh_Sch_EmployeeScheduleRequestDao().ListByDateRange(_beginWeekDate, _endWeekDate);
                            // Requests are listed by date range only.
                            // CreateAllCentersScheduleTable and MergeAllScheduleAndAbsenceTables
                            // are the multi-center counterparts of the single-center builders.
                            if (requestList != null)
                            {
                                _scheduleTable = CreateAllCentersScheduleTable(requestList);

                                // Para mezclar la programacion con las ausencias
                                DataTable absenceTable = new Orh_Hol_HolidaysRequestDao().GetAllCentersAbsenceTable(_beginWeekDate, _endWeekDate);
                                _totalTable = MergeAllScheduleAndAbsenceTables(_beginWeekDate, _endWeekDate, _scheduleTable, absenceTable);
                            }
                            Program.SetProgressBarValue(0.50);

                            /* Se leen los datos ya planificados  o por planificar de los trabajadores asignados al centro de costos */
                            // consulta de las horas reales
                            List<Orh_Sch_EmployeeScheduleReality> realityList;
                            // Reality is read for all centers over the widened week.
                            // CreateAllCentersRealityTable gets no dates, unlike
                            // CreateRealityTable in the single-center views.
                            realityList = new Orh_Sch_EmployeeScheduleRealityDao().ListByDateRange(_beginWeekDate, _endWeekDate);
                            _realityTable = CreateAllCentersRealityTable(realityList);
                            if (_realityTable != null && _realityTable.Rows != null && _realityTable.Rows.Count > 0)
                            {
                                foreach (DataRow drvReality in _realityTable.Rows)
                                {
                                    // Rows appended here use the schema that
                                    // MergeAllScheduleAndAbsenceTables gave _totalTable. Each
                                    // column named below must exist there, or the indexer throws.
                                    DataRow drvTotal = _totalTable.NewRow();

                                    // Se añaden estas columnas para poder recuperar el registro antes de modificarlo
                                    drvTotal["RequestIDColumn"] = drvReality["RequestIDColumn"];
                                    drvTotal["CalendarIDColumn"] = drvReality["CalendarIDColumn"];
                                    drvTotal["WeekNumberColumn"] = drvReality["WeekNumberColumn"];

                                    // The multi-center copy adds WorkCenterColumn. It copies no
                                    // extra-hours or absence columns and does not set
                                    // EmployeeTypeColumn, so those keep the new row's defaults.
                                    drvTotal["WorkCenterColumn"] = drvReality["WorkCenterColumn"];
                                    drvTotal["DateColumn"] = drvReality["DateColumn"];
                                    drvTotal["TypeOfRowColumn"] = drvReality["TypeOfRowColumn"];
                                    drvTotal["EmpIDColumn"] = drvReality["EmpIDColumn"];
                                    drvTotal["GenericJobColumn"] = drvReality["GenericJobColumn"];
                                    drvTotal["EmpNameColumn"] = drvReality["EmpNameColumn"];
                                    for (int i = 0; i <= 23; i++)
                                    {
                                        drvTotal[i + "h"] = drvReality[i + "h"];
                                    }

                                    drvTotal["TotalHoursColumn"] = drvReality["TotalHoursColumn"];
                                    drvTotal["StatusColumn"] = drvReality["StatusColumn"];
                                    drvTotal["RemarksColumn"] = drvReality["RemarksColumn"];
                                    drvTotal["ColorColumn"] = drvReality["ColorColumn"];
                                    _totalTable.Rows.Add(drvTotal);
                                }
                            }
                        }
                        // The expand check and the displayed bounds sit outside the hoursTable
                        // test, so they update even when no opening limits were found.
                        if (_displayedBegin != _beginWeekDate || _displayedEnd != _endWeekDate)
                        {
                            _expandAll = true;
                        }
                        _displayedBegin = _beginWeekDate;
                        _displayedEnd = _endWeekDate;
                        Program.SetProgressBarValue(0.60);
                        neoUltraGrid1.DataSource = _totalTable;
                    }
                }
                else if (_selectedView == TABLE_NEW_EXTRA_HOURS_VIEW)//Summary view
                {
                    //DATOS PARA LA GENERACION DE DATOS TABULADOS X HORAS
                    DateTime fromMonth = new DateTime(DateTime.Now.Year, 1, 1);
                    DateTime todayDate = DateTime.Today;

                    if (_setupDate > fromMonth)
                    {
                        fromMonth = _setupDate;
                    }

                    // The month-based views clamp the start to _setupDate like the extra-hours
                    // view, then move it to the first day of its month. A setup date on day 17 of
                    // a month becomes day 1 of that month, and with no later setup date the start
                    // stays January 1.
                    fromMonth = new DateTime(fromMonth.Year, fromMonth.Month, 1);

                    neoUltraGrid1.DataSource = CreateNewExtraHoursTable(fromMonth, todayDate);
                    // The header names only months, formatted with "MMMM" in the current culture:
                    // the start month and the current month.
                    neoUltraGrid1.HeaderLabel = fromMonth.ToString("MMMM") + " - " + todayDate.ToString("MMMM");
                    //DATOS PARA LA GENERACION DE DATOS TOTALIZADOS (END)
                }
                else if (_selectedView == TABLE_NEW_EXTRA_HOURS_VIEW_ALL_CENTERS)
                {
                    //DATOS PARA LA GENERACION DE DATOS TABULADOS X H
                    DateTime fromMonth = new DateTime(DateTime.Now.Year, 1, 1);
                    DateTime todayDate = DateTime.Today;

                    if (_setupDate > fromMonth)
                    {
                        fromMonth = _setupDate;
                    }

                    fromMonth = new DateTime(fromMonth.Year, fromMonth.Month, 1);

                    // With _typeOfUser equal to 1 the table covers all centers. Any other value
                    // falls back to the same single-center table as TABLE_NEW_EXTRA_HOURS_VIEW.
                    if (_typeOfUser == 1)
                    {
                        neoUltraGrid1.DataSource = CreateNewExtraHoursTableAllCenters(fromMonth, todayDate);
                    }
                    else
                    {
                        neoUltraGrid1.DataSource = CreateNewExtraHoursTable(fromMonth, todayDate);
                    }
                    neoUltraGrid1.HeaderLabel = fromMonth.ToString("MMMM") + " - " + todayDate.ToString("MMMM");
                    //DATOS PARA LA GENERACION DE DATOS TOTALIZADOS (END)
                }
                else if (_selectedView == TABLE_NEW_REPORT_EXTRA_HOURS)//Reporte de Horas Extra
                {
                    //DATOS PARA LA GENERACION DE DATOS TABULADOS X HORAS
                    DateTime fromMonth = new DateTime(DateTime.Now.Year, 1, 1);
                    DateTime todayDate = DateTime.Today;

                    if (_setupDate > fromMonth)
                    {
                        fromMonth = _setupDate;
                    }

                    fromMonth = new DateTime(fromMonth.Year, fromMonth.Month, 1);

                    // Start and header follow the same rules as the two views above, and the
                    // report builder supplies the rows.
                    neoUltraGrid1.DataSource = CreateNewReportExtraHours(fromMonth, todayDate);
                    neoUltraGrid1.HeaderLabel = fromMonth.ToString("MMMM") + " - " + todayDate.ToString("MMMM");
                    //DATOS PARA LA GENERACION DE DATOS TOTALIZADOS (END)
                }
                else if (_selectedView == ALL_MY_CENTERS_VIEW)//Todas las plantas de Usuario
                {
                    using (NHSession session = new NHSession())
                    {
                        //Se eliminan los parametros de WorkingCalendar y Planta para centrar todo en las plantas de los Usuarios
                        DataTable hoursTable =
                        new Orh_Hol_WorkingCalendarsDayDao().GetOpenningLimitsByDatesForAllUserCenters(_user.ID, _beginWeekDate, _endWeekDate);

                        // If the DAO returns null, nothing is bound in this branch and the grid
                        // keeps its cleared source. With an empty table, the expand check and the
                        // binding below still run.
                        if (hoursTable != null)
                        {
                            // Los limites de horario se ajsutan al bloque operativo mas grande
                            if (hoursTable.Rows.Count > 0)
                            {
                                DateTime beginTime1 = new DateTime();
                                DateTime endTime1 = new DateTime();
                                DateTime beginTime2 = new DateTime();
                                DateTime endTime2 = new DateTime();

                                if (string.IsNullOrEmpty(hoursTable.Rows[0]["minBegin1"].ToString()) == false)
                                {
                                    beginTime1 = Convert.ToDateTime(hoursTable.Rows[0]["minBegin1"].ToString());
                                }

                                if (string.IsNullOrEmpty(hoursTable.Rows[0]["maxEnd1"].ToString()) == false)
                                {
                                    endTime1 = Convert.ToDateTime(hoursTable.Rows[0]["maxEnd1"].ToString());
                                }

                                if (string.IsNullOrEmpty(hoursTable.Rows[0]["minBegin2"].ToString()) == false)
                                {
                                    beginTime2 = Convert.ToDateTime(hoursTable.Rows[0]["minBegin2"].ToString());
                                }

                                if (string.IsNullOrEmpty(hoursTable.Rows[0]["maxEnd2"].ToString()) == false)
                                {
                                    endTime2 = Convert.ToDateTime(hoursTable.Rows[0]["maxEnd2"].ToString());
                                }

                                // Hour limits follow the same rules as the other views: the start
                                // hour of the first block, and the later end minus one hour when
                                // that end falls on the hour.
                                _minHour = beginTime1.Hour;
                                if (endTime1 > endTime2)
                                {
                                    _maxHour = endTime1.Minute == 0 ? endTime1.Hour - 1 : endTime1.Hour;
                                }
                                else
                                {
                                    _maxHour = endTime2.Minute == 0 ? endTime2.Hour - 1 : endTime2.Hour;
                                }

                                // centersList is a comma-separated list of the CenterID values in
                                // _workCentersTable. Centers 4, 7 and 9 give "4,7,9,", and
                                // removing the trailing comma leaves "4,7,9". An empty table
                                // leaves an empty string.
                                String centersList = "";
                                // When _workCentersTable is null, no requests or reality are
                                // loaded, and the table bound below is whatever _totalTable held
                                // after the clear at the start.
                                if (_workCentersTable != null)
                                {
                                    foreach (DataRow row in _workCentersTable.Rows)
                                    {
                                        centersList = centersList + row["CenterID"].ToString() + ",";
                                    }
                                    if (centersList.Length > 0)
                                    {
                                        centersList = centersList.Remove(centersList.Length - 1);
                                    }


                                    // Se seleccionan todos los datos de los trabajadores plantilla
                                    List<Orh_Sch_EmployeeScheduleRequest> requestList = new Orh_Sch_EmployeeScheduleRequestDao().ListByUserCentersByDateRange(centersList, _beginWeekDate, _endWeekDate);
                                    // Requests are filtered by the center list, while absences are
                                    // read through the user's ID. Both cover the widened week.
                                    if (requestList != null)
                                    {
                                        _scheduleTable = CreateAllCentersScheduleTable(requestList);

                                        // Para mezclar la programacion con las ausencias
                                        DataTable absenceTable = new Orh_Hol_HolidaysRequestDao().GetAllUserCentersAbsenceTable(_user.ID, _beginWeekDate, _endWeekDate);
                                        _totalTable = MergeAllScheduleAndAbsenceTables(_beginWeekDate, _endWeekDate, _scheduleTable, absenceTable);
                                    }
                                    Program.SetProgressBarValue(0.50);
                                    // consulta de las horas reales
                                    // Se leen los datos ya planificados  o por planificar de los trabajadores asignados al centro de costos
                                    List<Orh_Sch_EmployeeScheduleReality> realityList;

                                    // Reality is filtered by the same center list and copied with
                                    // the same multi-center field set as ALL_CENTERS_VIEW.
                                    realityList = new Orh_Sch_EmployeeScheduleRealityDao().ListByUserCentersByDateRange(centersList, _beginWeekDate, _endWeekDate);
                                    _realityTable = CreateAllCentersRealityTable(realityList);

                                    if (_realityTable != null && _realityTable.Rows != null && _realityTable.Rows.Count > 0)
                                    {
                                        foreach (DataRow drvReality in _realityTable.Rows)
                                        {
                                            DataRow drvTotal = _totalTable.NewRow();

                                            // Se añaden estas columnas para poder recuperar el registro antes de modificarlo
                                            drvTotal["RequestIDColumn"] = drvReality["RequestIDColumn"];
                                            drvTotal["CalendarIDColumn"] = drvReality["CalendarIDColumn"];
                                            drvTotal["WeekNumberColumn"] = drvReality["WeekNumberColumn"];

                                            drvTotal["WorkCenterColumn"] = drvReality["WorkCenterColumn"];
                                            drvTotal["DateColumn"] = drvReality["DateColumn"];
                                            drvTotal["TypeOfRowColumn"] = drvReality["TypeOfRowColumn"];
                                            drvTotal["EmpIDColumn"] = drvReality["EmpIDColumn"];
                                            drvTotal["GenericJobColumn"] = drvReality["GenericJobColumn"];
                                            drvTotal["EmpNameColumn"] = drvReality["EmpNameColumn"];
                                            for (int i = 0; i <= 23; i++)
                                            {
                                                drvTotal[i + "h"] = drvReality[i + "h"];
                                            }

                                            drvTotal["TotalHoursColumn"] = drvReality["TotalHoursColumn"];
                                            drvTotal["StatusColumn"] = drvReality["StatusColumn"];
                                            drvTotal["RemarksColumn"] = drvReality["RemarksColumn"];
                                            drvTotal["ColorColumn"] = drvReality["ColorColumn"];
                                            _totalTable.Rows.Add(drvTotal);
                                        }
                                    }
                                }
                            }

                            // As in ALL_CENTERS_VIEW, the expand check and the displayed bounds
                            // run whenever hoursTable is non-null, even when it has no rows.
                            if (_displayedBegin != _beginWeekDate || _displayedEnd != _endWeekDate)
                            {
                                _expandAll = true;
                            }

                            _displayedBegin = _beginWeekDate;
                            _displayedEnd = _endWeekDate;
                            Program.SetProgressBarValue(0.60);
                            neoUltraGrid1.DataSource = _totalTable;
                        }
                    }
                }
                else if (_selectedView == HOURS_SUMMARY_VIEW)
                {
                    using (NHSession session = new NHSession())
                    {
                        DataTable hoursTable = null;
                        // HOURS_SUMMARY_VIEW needs a loaded working calendar. Without one,
                        // hoursTable stays null and no request or reality data is read.
                        if (_workingCalendar != null)
                        {
                            // Opening and reality limits are read for that calendar only, over the
                            // widened week.
                            hoursTable = new Orh_Hol_WorkingCalendarsDayDao().GetOpenningAndRealityLimitsByDates(_workingCalendar.ID, _beginWeekDate, _endWeekDate);
                        }

                        if (hoursTable != null && hoursTable.Rows.Count > 0)
                        {
                            //Se ajustan los limites horario a los programados, ya que estos a determianr los limites operativos del centro
                            DateTime beginTime1 = new DateTime();
                            DateTime endTime1 = new DateTime();
                            DateTime endTime2 = new DateTime();
                            if (string.IsNullOrEmpty(hoursTable.Rows[0]["minBegin1"].ToString()) == false)
                            {
                                beginTime1 = Convert.ToDateTime(hoursTable.Rows[0]["minBegin1"].ToString());
                            }
                            if (string.IsNullOrEmpty(hoursTable.Rows[0]["maxEnd1"].ToString()) == false)
                            {
                                endTime1 = Convert.ToDateTime(hoursTable.Rows[0]["maxEnd1"].ToString());
                            }
                            if (string.IsNullOrEmpty(hoursTable.Rows[0]["maxEnd2"].ToString()) == false)
                            {
                                endTime2 = Convert.ToDateTime(hoursTable.Rows[0]["maxEnd2"].ToString());
                            }

                            _minHour = beginTime1.Hour;
                            if (endTime1 > endTime2)
                            {
                                _maxHour = endTime1.Minute == 0 ? endTime1.Hour - 1 : endTime1.Hour;
                            }
                            else
                            {
                                _maxHour = endTime2.Minute == 0 ? endTime2.Hour - 1 : endTime2.Hour;
                            }

                            // The schedule table is copied into _totalTable, so appending reality
                            // rows below leaves _scheduleTable holding planning rows only.
                            List<Orh_Sch_EmployeeScheduleRequest> requestList = new Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterByDateRange(_workCenter.ID, _beginWeekDate, _endWeekDate);

                            if (requestList != null)
                            {
                                _scheduleTable = CreateScheduleTable(requestList);
                                _totalTable = _scheduleTable.Copy();
                            }
                            else
                            {
                                // With no request list, _totalTable becomes null. When reality
                                // rows exist, a schema-only clone of the reality table takes its
                                // place below.
                                _totalTable = null;
                            }
                            Program.SetProgressBarValue(0.50);

                            List<Orh_Sch_EmployeeScheduleReality> realityList;
                            // Reality here is listed by center and date range, like the requests
                            // above, rather than by the center's employees as in TABLE_VIEW.
                            realityList = new Orh_Sch_EmployeeScheduleRealityDao().ListByWorkCenterByDateRange(_workCenter.ID, _beginWeekDate, _endWeekDate);
                            _realityTable = CreateRealityTable(realityList, _beginWeekDate, _endWeekDate);
                            if (_realityTable != null && _realityTable.Rows != null && _realityTable.Rows.Count > 0)
                            {
                                if (_totalTable == null)
                                {
                                    // Clone copies the columns but no rows, giving an empty table
                                    // with the reality layout to append into.
                                    _totalTable = _realityTable.Clone();
                                }
                                foreach (DataRow drvReality in _realityTable.Rows)
                                {
                                    // This copy includes the extra day and night hour columns but
                                    // not AbsenceColumn or EmployeeTypeColumn.
                                    DataRow drvTotal = _totalTable.NewRow();
                                    drvTotal["RequestIDColumn"] = drvReality["RequestIDColumn"];
                                    drvTotal["CalendarIDColumn"] = drvReality["CalendarIDColumn"];
                                    drvTotal["WeekNumberColumn"] = drvReality["WeekNumberColumn"];

                                    drvTotal["DateColumn"] = drvReality["DateColumn"];
                                    drvTotal["TypeOfRowColumn"] = drvReality["TypeOfRowColumn"];
                                    drvTotal["EmpIDColumn"] = drvReality["EmpIDColumn"];
                                    drvTotal["GenericJobColumn"] = drvReality["GenericJobColumn"];
                                    drvTotal["EmpNameColumn"] = drvReality["EmpNameColumn"];

                                    for (int i = 0; i <= 23; i++)
                                    {
                                        drvTotal[i + "h"] = drvReality[i + "h"];
                                    }

                                    drvTotal["TotalHoursColumn"] = drvReality["TotalHoursColumn"];
                                    drvTotal["ExtraDayHoursColumn"] = drvReality["ExtraDayHoursColumn"];
                                    drvTotal["ExtraNightHoursColumn"] = drvReality["ExtraNightHoursColumn"];
                                    drvTotal["StatusColumn"] = drvReality["StatusColumn"];
                                    drvTotal["RemarksColumn"] = drvReality["RemarksColumn"];
                                    drvTotal["ColorColumn"] = drvReality["ColorColumn"];
                                    _totalTable.Rows.Add(drvTotal);
                                }
                            }
                        }
                        // The progress step, the expand check and the displayed bounds run even
                        // when no calendar was loaded.
                        Program.SetProgressBarValue(0.60);
                        if (_displayedBegin != _beginWeekDate || _displayedEnd != _endWeekDate)
                        {
                            _expandAll = true;
                        }
                        _displayedBegin = _beginWeekDate;
                        _displayedEnd = _endWeekDate;

                        // Create the final data table
                        DataTable hoursSummaryTable = _totalTable.Copy();

                        DateTime currentDate = _displayedBegin;

                        // finalTable holds at most two rows per day, one planning row and one
                        // validated reality row. Each carries the week label, the date, the row
                        // type, the 24 hourly sums and their total. WeekNumberColumn gets no
                        // DataType, so it defaults to string.
                        DataTable finalTable = new DataTable();

                        DataColumn c = new DataColumn();
                        c.ColumnName = "WeekNumberColumn";
                        c.Caption = PresenceControlForm_lbl_lblWeekNumberColumn_Caption;
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.DateTime");
                        c.ColumnName = "DateColumn";
                        c.Caption = PresenceControlForm_lbl_lblDateColumn_Caption;
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.String");
                        c.ColumnName = "TypeOfRowColumn";
                        c.Caption = PresenceControlForm_lbl_lblTypeOfRowColumn_Caption;
                        finalTable.Columns.Add(c);

                        // The hourly columns are Double so that sums of fractional hours can be
                        // stored. Their names match the 0h to 23h columns of the source rows,
                        // which the summing loops rely on.
                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "0h";
                        c.Caption = "0h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "1h";
                        c.Caption = "1h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "2h";
                        c.Caption = "2h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "3h";
                        c.Caption = "3h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "4h";
                        c.Caption = "4h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "5h";
                        c.Caption = "5h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "6h";
                        c.Caption = "6h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "7h";
                        c.Caption = "7h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "8h";
                        c.Caption = "8h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "9h";
                        c.Caption = "9h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "10h";
                        c.Caption = "10h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "11h";
                        c.Caption = "11h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "12h";
                        c.Caption = "12h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "13h";
                        c.Caption = "13h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "14h";
                        c.Caption = "14h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "15h";
                        c.Caption = "15h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "16h";
                        c.Caption = "16h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "17h";
                        c.Caption = "17h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "18h";
                        c.Caption = "18h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "19h";
                        c.Caption = "19h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "20h";
                        c.Caption = "20h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "21h";
                        c.Caption = "21h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "22h";
                        c.Caption = "22h";
                        finalTable.Columns.Add(c);

                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "23h";
                        c.Caption = "23h";
                        finalTable.Columns.Add(c);

                        // TotalHoursColumn sums the source rows' own totals; it is not recomputed
                        // from the 0h to 23h cells.
                        c = new DataColumn();
                        c.DataType = System.Type.GetType("System.Double");
                        c.ColumnName = "TotalHoursColumn";
                        c.Caption = PresenceControlForm_lbl_lblTotalHoursColumn_Caption;
                        finalTable.Columns.Add(c);

                        string hoursOpenningFilter = "";
                        string tmpCols = "";
                        string newWeekNumber = "";

                        // The loop walks each calendar day of the displayed week. currentDate
                        // starts at Monday 00:00 and _displayedEnd is Sunday 23:59, so Sunday
                        // 00:00 still passes the test and a one-week range yields 7 iterations.
                        while (currentDate <= _displayedEnd)
                        {
                            //DATOS DE PROGRAMACION
                            hoursOpenningFilter = "((DateColumn = '" + currentDate.Date + "') AND (TypeOfRowColumn = '" + PresenceControlForm_str_strPlanning + "'))";
                            // A fresh copy is filtered each time, so setting RowFilter on its
                            // DefaultView leaves hoursSummaryTable unfiltered. ToTable then
                            // materializes only the matching rows.
                            DataTable currRecords = hoursSummaryTable.Copy();
                            currRecords.DefaultView.RowFilter = hoursOpenningFilter;
                            DataTable finalRecords = currRecords.DefaultView.ToTable();

                            // A day without planning rows adds no planning row at all, rather than
                            // a row of zeros.
                            if ((finalRecords != null) && (finalRecords.Rows.Count > 0))
                            {
                                DataRow newRow = finalTable.NewRow();
                                newRow["DateColumn"] = currentDate;
                                newRow["TypeOfRowColumn"] = PresenceControlForm_str_strPlanning;
                                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                                // The week label uses the current culture's week rule and first
                                // day of week, which can differ from the Monday-to-Sunday widening
                                // used for the range.
                                int weekNumber = ci.Calendar.GetWeekOfYear(currentDate.Date, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
                                // The localized label carries a $NUM$ placeholder, which is
                                // replaced with the computed week number.
                                newWeekNumber = PresenceControlForm_lbl_lblWeekNumber.Replace("$NUM$", weekNumber.ToString());
                                newRow["WeekNumberColumn"] = newWeekNumber;

                                // Every hourly cell and the total start at 0, so the sums below
                                // can parse them back through ToString.
                                for (int i = 0; i <= 23; i++)
                                {
                                    tmpCols = i.ToString() + 'h';
                                    newRow[tmpCols] = 0d;
                                }
                                newRow["TotalHoursColumn"] = 0d;

                                foreach (DataRow row in finalRecords.Rows)
                                {
                                    for (int i = 0; i <= 23; i++)
                                    {
                                        tmpCols = i.ToString() + 'h';
                                        newRow[tmpCols] = Convert.ToDouble(newRow[tmpCols].ToString()) + Convert.ToDouble(row[tmpCols].ToString());
                                    }
                                    newRow["TotalHoursColumn"] = Convert.ToDouble(newRow["TotalHoursColumn"].ToString()) + Convert.ToDouble(row["TotalHoursColumn"].ToString());
                                }

                                finalTable.Rows.Add(newRow);
                            }


                            //DATOS DE HORA REAL
                            hoursOpenningFilter = "((DateColumn = '" + currentDate.Date + "') AND (TypeOfRowColumn = '" + PresenceControlForm_str_strReality + "') AND (StatusColumn = '" + _verified + "'))";
                            // Reality rows count only when StatusColumn equals _verified, so
                            // unverified reality never enters the totals. The header set after the
                            // loop carries the matching only-validated note.
                            currRecords = hoursSummaryTable.Copy();
                            currRecords.DefaultView.RowFilter = hoursOpenningFilter;
                            finalRecords = currRecords.DefaultView.ToTable();

                            if ((finalRecords != null) && (finalRecords.Rows.Count > 0))
                            {
                                // The reality row is built the same way as the planning row, with
                                // its own zeroed sums, and is added after the planning row of the
                                // same day.
                                DataRow newRow = finalTable.NewRow();
                                newRow["DateColumn"] = currentDate;
                                newRow["TypeOfRowColumn"] = PresenceControlForm_str_strReality;
                                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                                int weekNumber = ci.Calendar.GetWeekOfYear(currentDate.Date, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
                                newWeekNumber = PresenceControlForm_lbl_lblWeekNumber.Replace("$NUM$", weekNumber.ToString());
                                newRow["WeekNumberColumn"] = newWeekNumber;

                                for (int i = 0; i <= 23; i++)
                                {
                                    tmpCols = i.ToString() + 'h';
                                    newRow[tmpCols] = 0d;
                                }
                                newRow["TotalHoursColumn"] = 0d;

                                foreach (DataRow row in finalRecords.Rows)
                                {
                                    for (int i = 0; i <= 23; i++)
                                    {
                                        tmpCols = i.ToString() + 'h';
                                        newRow[tmpCols] = Convert.ToDouble(newRow[tmpCols].ToString()) + Convert.ToDouble(row[tmpCols].ToString());
                                    }
                                    newRow["TotalHoursColumn"] = Convert.ToDouble(newRow["TotalHoursColumn"].ToString()) + Convert.ToDouble(row["TotalHoursColumn"].ToString());
                                }

                                finalTable.Rows.Add(newRow);
                            }

                            // Adding one day keeps the midnight time, so each day's filter
                            // compares against a date at 00:00.
                            currentDate = currentDate.AddDays(1);
                        }

                        // The summary table replaces the grid source, while _totalTable keeps the
                        // detailed rows.
                        neoUltraGrid1.DataSource = finalTable;
                        // This header uses the dates as picked, not the widened week, followed by
                        // the localized note that only validated data is included.
                        neoUltraGrid1.HeaderLabel = (beginDate.ToShortDateString() + "-" + endDate.ToShortDateString()) + " " + PresenceControlForm_str_strOnlyValidatedInfo;
                    }
                }
            }
            else
            {
                // When _workCenter is null and the view is none of the four named in the guard,
                // the grid is unbound.
                neoUltraGrid1.DataSource = null;
            }

            // FormatList runs after every branch, including the unbound one, while the grid is
            // still inside BeginUpdate.
            Program.SetProgressBarValue(0.80);
            FormatList();

            Program.SetProgressBarValue(1);
            // EndUpdate pairs with the BeginUpdate at the start and lets the grid repaint with the
            // new data and formatting.
            neoUltraGrid1.Grid.EndUpdate();

            // Se cierra la bandera para indicar que se poblo los datosde la tabla
            _settingData = false;
        }
    }
}
