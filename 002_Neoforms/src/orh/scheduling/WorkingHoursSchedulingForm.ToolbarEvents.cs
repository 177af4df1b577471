/*
 * Handles the scheduling form's toolbar: a click either switches the main view or runs a
 * scheduling action, and a change in the work-center combo reloads the form's data. View buttons
 * store a view code in _selectedView, select a tab of ultraTabControl1, show or hide toolbar
 * tools, side tabs and filter controls, and then load data. The day and week views refill the
 * calendar's appointments for the visible three months plus a week on either side. The table-style
 * views compute the Monday-to-Sunday week of _clickedDay, copy it to the date pickers and call
 * RefreshList. Action buttons set _needToReload before running their operation, so the next switch
 * to day or week view resets the calendar's appointments before reloading them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinSchedule;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        #region toolbar events

        /// <summary>
        /// Dispatches on the clicked tool's Key, and keys that are not listed do nothing. The
        /// three-month window is computed before the switch for every key, but only the day and
        /// week views use it.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // The week bounds start at DateTime.MinValue and are filled only by the table-style
            // cases, from _clickedDay's weekday.
            DateTime beginOfWeek = new DateTime();
            DateTime endOfWeek = new DateTime();

            DateTime vbeginDate;
            DateTime vendDate;

            // The visible range starts on the 1st of the first month shown by ultraMonthViewMulti1
            // and covers three months. Adding three months and subtracting one day gives the last
            // day of the third month. For example, a first month of March gives the 1st of March
            // to the 31st of May.
            vbeginDate = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
            // Because the start is always the 1st, AddMonths keeps day 1, and the minus-one-day
            // step lands on the last day of the third month whatever its length. A first month of
            // December therefore ends on the last day of the following February.
            vendDate = vbeginDate.AddMonths(3);
            vendDate = vendDate.AddDays(-1);
            
            switch(e.Tool.Key)
            {
                // Day view. Besides switching the tab, it rebuilds the clicked day's working hours
                // from the stored calendar of the current work center and then reloads the
                // appointments.
                case "btnDayView":
                    {
                        // _selectedView carries the current view as a number: 0 day, 1 week, 2
                        // month, 3 table, 4 weekly summary, 6 job summary and 7 all centers, plus
                        // the named constants TABLE_ALL_REQUESTS_VIEW and HOURS_SUMMARY_VIEW.
                        _selectedView = 0;
                        ultraTabControl1.Tabs["DAY"].Selected = true;
                        ultraDayView1.Dock = DockStyle.Fill;
                        // The day, week and month views hide the Filter side tab and show the
                        // Assignment tab, while the table, weekly, job and all-centers views show
                        // Filter.
                        ultraTabControlRight.Tabs["Filter"].Visible = false;
                        ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = true;
                        // The day, week and month views disable btnAdd, and only the table view
                        // with a work center selected enables it.
                        ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Visible = true;
                        ultraTabControlRight.Tabs["Assignment"].Visible = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Visible = true;

                        // Each of these stays at DateTime.MinValue, whose hour and minute are 0,
                        // unless the stored day has a value for it. A missing shift start or end
                        // therefore counts as midnight below.
                        var vBeginDateDay = new DateTime();
                        var endDateDay = new DateTime();
						var endSecondShift = new DateTime();

                        // Without a selected work center, nothing is looked up or loaded, and the
                        // view only switches.
                        if (_workCenter != null)
                        {
                            // The calendar-day query and LoadAppointmentsData both run inside this
                            // session, which is disposed when the block ends.
                            using (NHSession session = new NHSession())
                            {
                                // Both date arguments are _clickedDay, so the query asks for that
                                // single day of the current work center, and only the first entry
                                // returned is used.
                                List<Orh_Hol_WorkingCalendarsDay> day = new Orh_Hol_WorkingCalendarsDayDao()
                                    .ListByDates(_workCenter.ID, _clickedDay, _clickedDay);

                                // A null result marks the clicked day as non-working. An empty
                                // list leaves that day's work settings exactly as they were.
                                if (day != null)
                                {
                                    if (day.Count > 0)
                                    {
                                        if (day[0].Shift1Start != null)
                                        {                                            
                                            // Only the hour and minute of these values are used
                                            // below; their date part is ignored when the work-day
                                            // times are built.
                                            vBeginDateDay = day[0].Shift1Start.Value;
                                        } 

                                        if (day[0].Shift1End != null)
                                        {
                                            endDateDay = day[0].Shift1End.Value;
                                        }

                                        if (day[0].Shift2End != null)
                                        {
                                            endSecondShift = day[0].Shift2End.Value;
                                        }

                                        // The day counts as working if the first shift's start or
                                        // end falls at hour 1 or later. A shift of 08:00–14:00
                                        // gives hours 8 and 14 and is a workday. A day with no
                                        // shift values leaves both hours at 0 and is set
                                        // non-working, and so is a shift from 00:30 to 00:45,
                                        // since both hours are still 0.
                                        if (vBeginDateDay.Hour > 0 || endDateDay.Hour > 0)
                                        {
                                            ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.IsWorkDay = true;                                            
                                        }
                                        else
                                        {
                                            ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.IsWorkDay = false;
                                        }

                                        // The start and end times are rebuilt on the clicked day's
                                        // own date from the shift's hour and minute, with seconds
                                        // set to 0.
                                        ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayStartTime =
                                            new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, vBeginDateDay.Hour, vBeginDateDay.Minute, 0);
                                        // The work day ends at the second shift's end when that
                                        // value is present and not 1900-01-01 midnight. A null
                                        // second shift and that exact value both fall back to the
                                        // first shift's end. For example, shift 1 at 08:00–14:00
                                        // with shift 2 ending at 20:00 gives an end of 20:00, and
                                        // shift 2 stored as 1900-01-01 00:00 gives 14:00.
                                        if (day[0].Shift2End != null)
                                        {
                                            if (day[0].Shift2End.Value != new DateTime(1900, 1, 1, 0, 0, 0))
                                            {
                                                ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayEndTime =
                                                    new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, endSecondShift.Hour, endSecondShift.Minute, 0);        
                                            }
                                            else
                                            {
                                                ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayEndTime =
                                                    new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, endDateDay.Hour, endDateDay.Minute, 0);        
                                            }                                            
                                        }
                                        else
                                        {
                                            ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayEndTime =
                                                new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, endDateDay.Hour, endDateDay.Minute, 0);        
                                        }                                        
                                    }
                                } 
                                else 
                                {
					                // This branch is reached only when the query returns null
					                // rather than a list.
					                ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.IsWorkDay = false;
                                }

                                // SI el calendario tiene grabados que debe mantener los appointments ejecutados, los hay que reeejecutar
                                if (_needToReload)
                                {
                                    // _needToReload is set by the action buttons and by a
                                    // work-center change. Here it clears the calendar's
                                    // appointments so that LoadAppointmentsData fills them again.
                                    // Nothing in this handler sets the flag back to false, so once
                                    // it is set every later day or week switch resets again.
                                    ultraCalendarInfo1.ResetAppointments();
                                }
                                // Appointments are loaded for the three-month window widened by
                                // seven days on each side, so weeks that cross the first or last
                                // month edge have data. With March as the first month, loading
                                // runs from seven days before the 1st of March to seven days after
                                // the 31st of May.
                                LoadAppointmentsData(_workCenter.ID, vbeginDate.AddDays(-7), vendDate.AddDays(7));
                            }                            
                        }                        
                        break;
                    }
                // Week view. It sets the same toolbar state as the day view but does no
                // working-hours lookup. The reset runs even without a work center, but loading
                // needs one.
                case "btnWeekView": 
                    {
                        _selectedView = 1;
                        ultraTabControl1.Tabs["WEEK"].Selected = true;
                        ultraWeekView1.Dock = DockStyle.Fill;
                        ultraTabControlRight.Tabs["Filter"].Visible = false;
                        ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Visible = true;
                        ultraTabControlRight.Tabs["Assignment"].Visible = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Visible = true;

						// SI el calendario tiene grabados que debe mantener los appointments ejecutados, los hay que reeejecutar
						if (_needToReload) 
						{
							ultraCalendarInfo1.ResetAppointments();
						}

						if (_workCenter != null)
						{
							LoadAppointmentsData(_workCenter.ID, vbeginDate.AddDays(-7), vendDate.AddDays(7));
						}

                        break;
                    }                                
                // Month view. It only switches the tab and the toolbar state; it neither resets
                // nor loads appointments, and it leaves btnActions' enabled state as it was.
                case "btnMonthView":
                    {
                        _selectedView = 2;
                        ultraTabControl1.Tabs["MONTH"].Selected = true;
                        ultraMonthViewSingle1.Dock = DockStyle.Fill;
                        ultraTabControlRight.Tabs["Filter"].Visible = false;
                        ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Visible = true;
                        ultraTabControlRight.Tabs["Assignment"].Visible = true;
                        ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Visible = true;                        
                        break;
                    }
                // Table view. Convert.ToInt32 returns 0 for a null value, so having no combo
                // selection and a value of 0 both take the else branch.
                case "btnTableView":
                    {
                        // Esta opción solo se ofrece cuando hay un centro de trabajo seleccionado
                        int iworkCenter = Convert.ToInt32(((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).Value);
                        if (iworkCenter != 0)
                        {
                            // cbAllRequests is read only when the button is pressed. If it is
                            // checked, the code is TABLE_ALL_REQUESTS_VIEW instead of 3, and
                            // ticking the box later does not change the code here.
                            if (cbAllRequests.CheckState == CheckState.Checked)
                            {
                                _selectedView = TABLE_ALL_REQUESTS_VIEW;
                            }
                            else 
                            {
                                _selectedView = 3;
                            }

                            // _expandAll is set to true on entry to every table-style view, before
                            // RefreshList runs.
                            _expandAll = true;
                            ultraTabControl1.Tabs["TABLE"].Selected = true;
                            ultraTabControlRight.Tabs["Filter"].Visible = true;
                            ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnActions"].SharedProps.Visible = true;
                            ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = true;
                            ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Visible = true;
                            ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Visible = true;
                            ultraTabControlRight.Tabs["Assignment"].Visible = true;
                            neoListBoxGroupBy.Visible = true;
                            cbGroupedSummary.Visible = false;
                            // cbAllRequests is made visible only in this branch. The weekly, job
                            // and hours summaries hide it, while the no-center branch and the
                            // all-centers view leave it as it was.
                            cbAllRequests.Visible = true;
                            
                            
                            // Each table-style view re-anchors ultraGroupBoxDates to the top right
                            // without fill and then sets its preferred height. The height is 300
                            // where neoListBoxGroupBy is shown and 150 where it is hidden, as in
                            // the else branch and the all-centers and hours-summary views.
                            GridBagConstraint constraint10 = new GridBagConstraint();
                            constraint10.Anchor = AnchorType.TopRight;
                            constraint10.Fill = FillType.None;
                            ultraGridBagLayoutPanel10.SetGridBagConstraint(ultraGroupBoxDates, constraint10);
                            
                            ultraGridBagLayoutPanel10.SetPreferredSize(ultraGroupBoxDates, new Size(246, 300));
                        }
                        else
                        {
                            // Without a work center, the table falls back to view code 7 with the
                            // layout of btnAllCentersView. The difference is that this branch
                            // leaves cmbWorkCenter and the Assignment tab as they were, so a
                            // center can still be chosen.
                            _selectedView = 7;
                            _expandAll = true;
                            ultraTabControl1.Tabs["TABLE"].Selected = true;
                            ultraTabControlRight.Tabs["Filter"].Visible = true;
                            ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Enabled = false;
                            ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Visible = false;
                            ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = false;
                            neoListBoxGroupBy.Visible = false;
                            cbGroupedSummary.Visible = false;

                            GridBagConstraint constr = new GridBagConstraint();
                            constr.Anchor = AnchorType.TopRight;
                            constr.Fill = FillType.None;
                            ultraGridBagLayoutPanel10.SetGridBagConstraint(ultraGroupBoxDates, constr);

                            ultraGridBagLayoutPanel10.SetPreferredSize(ultraGroupBoxDates, new Size(246, 150));                            
                        }
                        // Maps _clickedDay to its Monday-to-Sunday week by stepping back to Monday
                        // and forward to Sunday. A Thursday gives Thursday minus 3, a Monday, and
                        // Thursday plus 3, a Sunday. A Sunday gives the six days before it plus
                        // itself. The weekly, job, all-centers and hours-summary cases repeat the
                        // same mapping.
                        switch (_clickedDay.DayOfWeek)
                        {
                            case DayOfWeek.Monday:
                                {
                                    beginOfWeek = _clickedDay;
                                    endOfWeek = _clickedDay.AddDays(6);
                                    break;
                                }
                            case DayOfWeek.Tuesday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-1);
                                    endOfWeek = _clickedDay.AddDays(5);
                                    break;
                                }
                            case DayOfWeek.Wednesday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-2);
                                    endOfWeek = _clickedDay.AddDays(4);
                                    break;
                                }
                            case DayOfWeek.Thursday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-3);
                                    endOfWeek = _clickedDay.AddDays(3);
                                    break;
                                }
                            case DayOfWeek.Friday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-4);
                                    endOfWeek = _clickedDay.AddDays(2);
                                    break;
                                }
                            case DayOfWeek.Saturday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-5);
                                    endOfWeek = _clickedDay.AddDays(1);
                                    break;
                                }
                            case DayOfWeek.Sunday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-6);
                                    endOfWeek = _clickedDay;
                                    break;
                                }
                        }
                        //Setear los datepicker de la vista de la tabla para que tengan las mismas fechas
                        neoDatePickerFrom.Value = beginOfWeek;
                        neoDatePickerTo.Value = endOfWeek;
                        // datePickerBegin and datePickerEnd hold the range that btnAdd later
                        // passes, date part only, to AddEmployeeByDates, so they are kept on the
                        // shown week.
                        datePickerBegin.Value = beginOfWeek;
                        datePickerEnd.Value = endOfWeek;

                        // Actualizar los estado de los dias de la semana en el panel de abajo
                        if (_workingCalendar != null)
                        {
                            // The header status is refreshed only when a working calendar is
                            // loaded. It covers the whole week and also receives the clicked day
                            // and the work center's ID.
                            SetStatusOfSchedulingOnHeaders(beginOfWeek, endOfWeek, _clickedDay, _workCenter.ID);
                        }

                        // cbGroupedSummary is unchecked before RefreshList. The view code, the
                        // expand flag and the pickers set above are already in place when
                        // RefreshList runs.
                        cbGroupedSummary.CheckState = CheckState.Unchecked;
                        this.RefreshList();
                        break;
                    }
                // Weekly summary, view code 4. It shows the group-by list and the grouped-summary
                // checkbox, hides the Assignment tab and the all-requests box, and keeps
                // btnActions visible but disabled.
                case "btnWeeklySummaryView":
                    {
                        _selectedView = 4;
                        _expandAll = true;
                        ultraTabControl1.Tabs["TABLE"].Selected = true;
                        ultraTabControlRight.Tabs["Filter"].Visible = true;
                        ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = false;
                        ultraTabControlRight.Tabs["Assignment"].Visible = false;
                        neoListBoxGroupBy.Visible = true;
                        cbGroupedSummary.Visible = true;
                        cbAllRequests.Visible = false;
                        
                        GridBagConstraint constraint = new GridBagConstraint();
                        constraint.Anchor = AnchorType.TopRight;
                        constraint.Fill = FillType.None;
                        ultraGridBagLayoutPanel10.SetGridBagConstraint(ultraGroupBoxDates, constraint);

                        ultraGridBagLayoutPanel10.SetPreferredSize(ultraGroupBoxDates, new Size(246, 300));
                        switch (_clickedDay.DayOfWeek)
                        {
                            case DayOfWeek.Monday:
                                {
                                    beginOfWeek = _clickedDay;
                                    endOfWeek = _clickedDay.AddDays(6);
                                    break;
                                }
                            case DayOfWeek.Tuesday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-1);
                                    endOfWeek = _clickedDay.AddDays(5);
									break;
                                }
                            case DayOfWeek.Wednesday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-2);
                                    endOfWeek = _clickedDay.AddDays(4);
									break;
                                }
                            case DayOfWeek.Thursday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-3);
                                    endOfWeek = _clickedDay.AddDays(3);
                                    break;
                                }
                            case DayOfWeek.Friday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-4);
                                    endOfWeek = _clickedDay.AddDays(2);
                                    break;
                                }
                            case DayOfWeek.Saturday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-5);
                                    endOfWeek = _clickedDay.AddDays(1);
                                    break;
                                }
                            case DayOfWeek.Sunday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-6);
                                    endOfWeek = _clickedDay;
                                    break;
                                }
                        }
                        //Setear los datepicker de la vista de la tabla para que tengan las mismas fechas
                        neoDatePickerFrom.Value = beginOfWeek;
                        neoDatePickerTo.Value = endOfWeek;
                        datePickerBegin.Value = beginOfWeek;
                        datePickerEnd.Value = endOfWeek;
                        
                        // Actualizar los estado de los dias de la semana en el panel de abajo
                        if (_workingCalendar != null)
                        {
                            SetStatusOfSchedulingOnHeaders(beginOfWeek, endOfWeek, _clickedDay, _workCenter.ID);
                        }

                        // The grouped-summary box is made visible above, but each entry into this
                        // view starts with it unchecked.
                        cbGroupedSummary.CheckState = CheckState.Unchecked;
                        this.RefreshList();
                        break;
                    }
                // Job summary, view code 6. It matches the weekly summary except that the
                // grouped-summary checkbox is hidden.
                case "btnJobSummaryView":
                    {
                        _selectedView = 6;
                        _expandAll = true;
                        ultraTabControl1.Tabs["TABLE"].Selected = true;
                        ultraTabControlRight.Tabs["Filter"].Visible = true;
                        ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = false;
                        ultraTabControlRight.Tabs["Assignment"].Visible = false;
                        neoListBoxGroupBy.Visible = true;
                        cbGroupedSummary.Visible = false;
                        cbAllRequests.Visible = false;

                        GridBagConstraint constraint1 = new GridBagConstraint();
                        constraint1.Anchor = AnchorType.TopRight;
                        constraint1.Fill = FillType.None;
                        ultraGridBagLayoutPanel10.SetGridBagConstraint(ultraGroupBoxDates, constraint1);

                        ultraGridBagLayoutPanel10.SetPreferredSize(ultraGroupBoxDates, new Size(246, 300));
                        switch (_clickedDay.DayOfWeek)
                        {
                            case DayOfWeek.Monday:
                                {
                                    beginOfWeek = _clickedDay;
                                    endOfWeek = _clickedDay.AddDays(6);
                                    break;
                                }
                            case DayOfWeek.Tuesday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-1);
                                    endOfWeek = _clickedDay.AddDays(5);
                                    break;
                                }
                            case DayOfWeek.Wednesday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-2);
                                    endOfWeek = _clickedDay.AddDays(4);
                                    break;
                                }
                            case DayOfWeek.Thursday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-3);
                                    endOfWeek = _clickedDay.AddDays(3);
                                    break;
                                }
                            case DayOfWeek.Friday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-4);
                                    endOfWeek = _clickedDay.AddDays(2);
                                    break;
                                }
                            case DayOfWeek.Saturday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-5);
                                    endOfWeek = _clickedDay.AddDays(1);
                                    break;
                                }
                            case DayOfWeek.Sunday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-6);
                                    endOfWeek = _clickedDay;
                                    break;
                                }
                        }
                        //Setear los datepicker de la vista de la tabla para que tengan las mismas fechas
                        neoDatePickerFrom.Value = beginOfWeek;
                        neoDatePickerTo.Value = endOfWeek;
                        datePickerBegin.Value = beginOfWeek;
                        datePickerEnd.Value = endOfWeek;

                        // Actualizar los estado de los dias de la semana en el panel de abajo
                        if (_workingCalendar != null)
                        {
                            SetStatusOfSchedulingOnHeaders(beginOfWeek, endOfWeek, _clickedDay, _workCenter.ID);
                        }

                        cbGroupedSummary.CheckState = CheckState.Unchecked;
                        this.RefreshList();
                        break;
                    }
                // Action buttons. Each one sets _needToReload before running its operation, so the
                // next switch to day or week view clears and reloads the calendar's appointments.
                case "btnExpandScheduling":
                    {
                        _needToReload = true;
                        // This is reachable only from views that leave btnExpandScheduling
                        // visible. The all-centers view, the hours summary and the table view
                        // without a center hide it.
                        ExpandScheduling();
                        break;
                    }
                case "btnRefresh":
                    {
                        _needToReload = true;
                        RefreshData();
                        break;
                    }
                case "btnOpenScheduling":
                    {
                        _needToReload = true;
                        OpenSchedule();
                        break;
                    }
                case "btnCloseScheduling":
                    {
                        _needToReload = true;
                        CloseSchedule();
                        break;
                    }
                // All-centers view, code 7. It disables cmbWorkCenter, hides the group-by list,
                // btnExpandScheduling and the Assignment tab, and sets only neoDatePickerFrom and
                // neoDatePickerTo, so datePickerBegin and datePickerEnd keep their earlier range.
                case "btnAllCentersView":
                    {
                        _selectedView = 7;
                        _expandAll = true;
                        ultraTabControl1.Tabs["TABLE"].Selected = true;
                        ultraTabControlRight.Tabs["Filter"].Visible = true;
                        ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Visible = false;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = false;
                        neoListBoxGroupBy.Visible = false;
                        cbGroupedSummary.Visible = false;                        
                        
                        GridBagConstraint constraint2 = new GridBagConstraint();
                        constraint2.Anchor = AnchorType.TopRight;
                        constraint2.Fill = FillType.None;
                        ultraGridBagLayoutPanel10.SetGridBagConstraint(ultraGroupBoxDates, constraint2);                        

                        ultraGridBagLayoutPanel10.SetPreferredSize(ultraGroupBoxDates, new Size(246, 150));
                        switch(_clickedDay.DayOfWeek)
                        {
                            case DayOfWeek.Monday:
                                {
                                    beginOfWeek = _clickedDay;
                                    endOfWeek = _clickedDay.AddDays(6);
                                    break;
                                }
                            case DayOfWeek.Tuesday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-1);
                                    endOfWeek = _clickedDay.AddDays(5);
                                    break;
                                }
                            case DayOfWeek.Wednesday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-2);
                                    endOfWeek = _clickedDay.AddDays(4);
                                    break;
                                }
                            case DayOfWeek.Thursday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-3);
                                    endOfWeek = _clickedDay.AddDays(3);
                                    break;
                                }
                            case DayOfWeek.Friday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-4);
                                    endOfWeek = _clickedDay.AddDays(2);
                                    break;
                                }
                            case DayOfWeek.Saturday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-5);
                                    endOfWeek = _clickedDay.AddDays(1);
                                    break;
                                }
                            case DayOfWeek.Sunday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-6);
                                    endOfWeek = _clickedDay;
                                    break;
                                }
                        }
                        neoDatePickerFrom.Value = beginOfWeek;
                        neoDatePickerTo.Value = endOfWeek;
                        ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Visible = false;
                        ultraTabControlRight.Tabs["Assignment"].Visible = false;
                        this.RefreshList();
                        break;
                    }
                // Adds employees for the date part of datePickerBegin and datePickerEnd. That is
                // the week last set by the table, weekly or job view, because the all-centers and
                // hours-summary views do not update that pair.
                case "btnAdd":
                    {
                        _needToReload = true;
                        AddEmployeeByDates(datePickerBegin.Value.Date, datePickerEnd.Value.Date);                        
                        break;
                    }
                case "btnReplace":
                    {
                        _needToReload = true;
                        ReplaceEmployeeScheduling();
                        break;
                    }
                // Hours summary. Unlike the other table-style views, it leaves the Filter tab's
                // visibility as it was. It hides the group-by list, so the dates box gets a height
                // of 150, and it sets only neoDatePickerFrom and neoDatePickerTo.
                case "btnHoursSummaryView":
                    {
                        _selectedView = HOURS_SUMMARY_VIEW;
                        _expandAll = true;
                        ultraTabControl1.Tabs["TABLE"].Selected = true;
                        ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Visible = true;
                        ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = false;
                        ultraTabControlRight.Tabs["Assignment"].Visible = false;
                        neoListBoxGroupBy.Visible = false;
                        cbGroupedSummary.Visible = false;
                        cbAllRequests.Visible = false;

                        GridBagConstraint constraint3 = new GridBagConstraint();
                        constraint3.Anchor = AnchorType.TopRight;
                        constraint3.Fill = FillType.None;
                        ultraGridBagLayoutPanel10.SetGridBagConstraint(ultraGroupBoxDates, constraint3);

                        ultraGridBagLayoutPanel10.SetPreferredSize(ultraGroupBoxDates, new Size(246, 150));
                        switch (_clickedDay.DayOfWeek)
                        {
                            case DayOfWeek.Monday:
                                {
                                    beginOfWeek = _clickedDay;
                                    endOfWeek = _clickedDay.AddDays(6);
                                    break;
                                }
                            case DayOfWeek.Tuesday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-1);
                                    endOfWeek = _clickedDay.AddDays(5);
                                    break;
                                }
                            case DayOfWeek.Wednesday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-2);
                                    endOfWeek = _clickedDay.AddDays(4);
                                    break;
                                }
                            case DayOfWeek.Thursday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-3);
                                    endOfWeek = _clickedDay.AddDays(3);
                                    break;
                                }
                            case DayOfWeek.Friday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-4);
                                    endOfWeek = _clickedDay.AddDays(2);
                                    break;
                                }
                            case DayOfWeek.Saturday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-5);
                                    endOfWeek = _clickedDay.AddDays(1);
                                    break;
                                }
                            case DayOfWeek.Sunday:
                                {
                                    beginOfWeek = _clickedDay.AddDays(-6);
                                    endOfWeek = _clickedDay;
                                    break;
                                }
                        }
                        neoDatePickerFrom.Value = beginOfWeek;
                        neoDatePickerTo.Value = endOfWeek;
                        // cmbWorkCenter is enabled here, so after the all-centers view has
                        // disabled it, a work center can be picked again.
                        ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Visible = false;
                        ultraTabControlRight.Tabs["Assignment"].Visible = false;
                        this.RefreshList();
                        break;
                    }
                // Any other key is ignored. A change of the work-center combo's value is handled
                // in ultraToolbarsManager1_ToolValueChanged instead.
                default:
                    break;
            }
        }

        /// <summary>
        /// Reacts to a changed toolbar value and handles only cmbWorkCenter. Every change,
        /// whichever tool it comes from, is first logged at debug level with the tool's caption.
        /// </summary>
        private void ultraToolbarsManager1_ToolValueChanged(object sender, ToolEventArgs e)
        {
            Log.Write("WorkingHoursScheduling.ultraToolbarsManager1_ToolValueChanged: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
            switch (e.Tool.Key)
            {
                case "cmbWorkCenter": 
                    {
                        // A new work center clears the in/out employee list, makes the next day or
                        // week switch reset the appointments, and sets _expandAll before
                        // RefreshData reloads for the new selection.
                        _listEmployeesInOut.Clear();
                        _needToReload = true;
                        _expandAll = true;
                        RefreshData();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        #endregion
    }
}
