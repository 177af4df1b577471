/*
 * Routes user events from the scheduling form's controls to the form's loading, editing, deleting
 * and printing routines. Mouse-down handlers on the day, week and single-month views record the
 * appointment, day and time slot under the pointer in _lastClickedAppointment, _lastClickedDay and
 * _lastClickedTimeSlot. The day and week double-click handlers then read _lastClickedAppointment
 * to choose between adding and editing. Clicking or scrolling the multi-month calendar turns a
 * date into its Monday-to-Sunday week, which then drives the header status, the date pickers, the
 * employee tree and the list refresh. Removals are checked against closed scheduling weeks and
 * written through DAOs inside NHSession scopes.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Day = Infragistics.Win.UltraWinSchedule.Day;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using NeoUtils;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

#endregion

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        #region Events

        #region Action related

        /// <summary>
        /// Runs the bulk operation chosen in neoListBoxAction. Any other tag does nothing, so the
        /// button has no effect until one of the two massive actions is selected.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (neoListBoxAction.SelectedItemTag == ACTION_ADD_MASSIVE)
            {
                InsertEmpSchedulingMassive();
            }
            else if (neoListBoxAction.SelectedItemTag == ACTION_DELETE_MASSIVE)
            {
                DeleteEmpSchedulingMassive();
            }
        }

        #endregion

        #region Employees

        /// <summary>
        /// Offers employees from other centers for the period in the begin and end pickers. .Date
        /// drops the time part, so both bounds are passed as whole days.
        /// </summary>
        private void neoUltraTree1_addClick(object sender, EventArgs e)
        {
            AddEmployeeOfOtherCentersByDates(datePickerBegin.Value.Date, datePickerEnd.Value.Date);
        }

        #endregion

        #region Dates & Time

        /// <summary>
        /// Rebuilds the employee tree when the begin date changes, except while _loading is set.
        /// Unlike neoUltraTree1_addClick, the picker values are passed here with their time part.
        /// </summary>
        private void datePickerBegin_Changed(object sender, EventArgs e)
        {
            if (!_loading)
            {
                LoadEmployeesTreeByDates(datePickerBegin.Value, datePickerEnd.Value);
            }
        }

        /// <summary>
        /// Same rule as the begin picker. Both pickers are always passed together, so changing
        /// either end reloads the tree for the full range.
        /// </summary>
        private void datePickerEnd_Changed(object sender, EventArgs e)
        {
            if (!_loading)
            {
                LoadEmployeesTreeByDates(datePickerBegin.Value, datePickerEnd.Value);
            }
        }

        /// <summary>
        /// Shows panel6 for a massive delete and panel3 for a massive add. Any other selection
        /// leaves both panels as they were.
        /// </summary>
        private void neoListBoxAction_SelectionChanged(object sender, EventArgs e)
        {
            if (neoListBoxAction.SelectedItemTag == ACTION_DELETE_MASSIVE)
            {
                panel3.Visible = false;
                panel6.Visible = true;
            }
            else if (neoListBoxAction.SelectedItemTag == ACTION_ADD_MASSIVE)
            {
                panel3.Visible = true;
                panel6.Visible = false;
                // Switching to add clears the whole-week option each time, whatever its earlier
                // state.
                cbWholeWeek.CheckState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Cascades a check or uncheck from a group node to its direct children. Only nodes whose
        /// Tag ends in "-WC", "0-R" or "1-R" cascade: a tag ending "1-R" cascades, while one ending
        /// "2-R" does not. An indeterminate state changes no children.
        /// </summary>
        private void neoUltraTree1_nodeCheck(object sender, NodeEventArgs e)
        {
            if (e.TreeNode.Tag.ToString().EndsWith("-WC") || e.TreeNode.Tag.ToString().EndsWith("0-R") || e.TreeNode.Tag.ToString().EndsWith("1-R"))
            {
                if (e.TreeNode.CheckedState == CheckState.Checked)
                {
                    foreach (UltraTreeNode childNode in e.TreeNode.Nodes)
                    {
                        childNode.CheckedState = CheckState.Checked;
                    }
                }
                else if (e.TreeNode.CheckedState == CheckState.Unchecked)
                {
                    foreach (UltraTreeNode childNode in e.TreeNode.Nodes)
                    {
                        childNode.CheckedState = CheckState.Unchecked;
                    }
                }
            }
        }

        /// <summary>
        /// A checked whole-week box disables the employee tree, so individual selections cannot be
        /// changed while it is set. An indeterminate state leaves the tree's enabled state as it
        /// was.
        /// </summary>
        private void cbWholeWeek_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWholeWeek.CheckState == CheckState.Checked)
            {
                neoUltraTree1.Enabled = false;
            }
            else if (cbWholeWeek.CheckState == CheckState.Unchecked)
            {
                neoUltraTree1.Enabled = true;
            }
        }

        #endregion

        #region Time Picker

        /// <summary>
        /// All four time pickers share ValidateTime and pass the picker as sender with the
        /// CancelEventArgs unchanged, so the validation rule lives in one place.
        /// </summary>
        private void neoTimePickerFrom1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateTime(sender, e);
        }

        private void neoTimePickerTo1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateTime(sender, e);
        }

        private void neoTimePickerFrom2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateTime(sender, e);
        }

        private void neoTimePickerTo2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateTime(sender, e);
        }

        #endregion

        #region UltraDayView event handlers

        /// <summary>
        /// Adds an appointment when the last mouse-down hit empty space and edits one when it hit
        /// an appointment. This relies on ultraDayView1_MouseDown running first to refresh
        /// _lastClickedAppointment. Nothing happens until both a work center and a working calendar
        /// are set.
        /// </summary>
        private void ultraDayView1_DoubleClick(object sender, EventArgs e)
        {
            if (_workCenter != null)
            {
                if (_workingCalendar != null)
                {
                    if (_lastClickedAppointment == null)
                    {
                        AddAppointment(sender, e);
                    }
                    else
                    {
                        EditSelectedAppointment(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the event args through unchanged, leaving the handling of the pending deletion to
        /// DeleteAppointments.
        /// </summary>
        private void ultraDayView1_BeforeAppointmentsDeleted(object sender, BeforeAppointmentsDeletedEventArgs e)
        {
            DeleteAppointments(sender, e);
        }

        /// <summary>
        /// Every in-place edit in the day view is cancelled, so changes reach the data only through
        /// the double-click, resize and move paths.
        /// </summary>
        private void ultraDayView1_BeforeAppointmentEdited(object sender, CancelableAppointmentEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// After a resize, EditAppointment saves the new times only if the appointment has a tag
        /// and its day lies between _setupDate and the end of next year. In the rejected cases a
        /// message is shown, but this handler does not revert the resized appointment.
        /// </summary>
        private void ultraDayView1_AfterAppointmentResized(object sender, AppointmentEventArgs e)
        {
            // An empty tag carries no request id. The id is the part before the first '-', as read
            // in ultraCalendarInfo1_BeforeAppointmentRemoved, so there is nothing to update.
            if (String.IsNullOrEmpty(e.Appointment.Tag.ToString()))
            {
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
            }
            else
            {
                DateTime date = e.Appointment.Day.Date;

                // Days before _setupDate are refused, and $DATE$ in the message is replaced by
                // that setup date.
                if (date < _setupDate)
                {
                    String strDateTooEarly = WorkingHoursSchedulingForm_str_strDateTooEarly;
                    strDateTooEarly = strDateTooEarly.Replace("$DATE$", _setupDate.ToShortDateString());
                    NeoMessage.ShowInfo("", strDateTooEarly);
                }
                else if (date.Year > DateTime.Today.AddYears(1).Year)
                {
                    // The check above compares years only. If today falls in year Y, any day up to
                    // 31 December of Y+1 is accepted, while any day in Y+2 is refused and $YEAR$
                    // shows Y+1.
                    String strDateTooLate = WorkingHoursSchedulingForm_str_strDateTooLate;
                    strDateTooLate = strDateTooLate.Replace("$YEAR$", DateTime.Today.AddYears(1).Year.ToString());
                    NeoMessage.ShowInfo("", strDateTooLate);
                }
                else
                {
                    DateTime endDateTime = e.Appointment.EndDateTime;

                    // An appointment resized to end exactly at midnight has an end time of day of
                    // 00:00, so it is saved as ending at 23:59 on its start day instead. For
                    // example, a resize to 18:00–00:00 is stored as 18:00–23:59.
                    if (endDateTime.TimeOfDay == new TimeSpan(0, 0, 0))
                    {
                        EditAppointment(e.Appointment, date, e.Appointment.StartDateTime.TimeOfDay, new TimeSpan(23, 59, 0));
                    }
                    else
                    {
                        EditAppointment(e.Appointment, date, e.Appointment.StartDateTime.TimeOfDay, e.Appointment.EndDateTime.TimeOfDay);
                    }
                }
            }
        }

        /// <summary>
        /// Moved appointments in the day view are saved by MoveAppointments with the event args,
        /// whereas the week view uses the parameterless overload.
        /// </summary>
        private void ultraDayView1_AfterAppointmentsMoved(object sender, AfterAppointmentsMovedEventArgs e)
        {
            MoveAppointments(sender, e);
        }

        /// <summary>
        /// Only the left button updates the click state, so right clicks keep the previous
        /// appointment, day and time slot.
        /// </summary>
        private void ultraDayView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Each of the three fields is overwritten on every left click, set to null when
            // nothing is under the pointer, so hits from an earlier click are not reused by the
            // double-click handler.
            Infragistics.Win.UltraWinSchedule.TimeSlot timeSlot = ultraDayView1.GetTimeSlotFromPoint(e.X, e.Y);

            if (timeSlot != null)
            {
                _lastClickedTimeSlot = timeSlot;
            }
            else
            {
                _lastClickedTimeSlot = null;
            }

            Appointment a = ultraDayView1.GetAppointmentFromPoint(e.X, e.Y);

            if (a != null)
            {
                _lastClickedAppointment = a;
            }
            else
            {
                _lastClickedAppointment = null;
            }

            // The day is reached through the visible day. If either the visible day or its Day is
            // missing, _lastClickedDay becomes null.
            VisibleDay day = ultraDayView1.GetVisibleDayFromPoint(e.X, e.Y);

            if (day != null)
            {
                Day realDay = day.Day;

                if (realDay != null)
                {
                    _lastClickedDay = realDay;
                }
                else
                {
                    _lastClickedDay = null;
                }
            }
            else
            {
                _lastClickedDay = null;
            }
        }

        /// <summary>
        /// Both print buttons, day and week, use the same PrintPreview routine.
        /// </summary>
        private void toolStripButtonPrintDay_Click(object sender, EventArgs e)
        {
            PrintPreview();
        }

        #endregion

        #region UltraWeekView event handlers

        private void ultraWeekView1_DoubleClick(object sender, EventArgs e)
        {
            if (_workCenter != null)
            {
                if (_workingCalendar != null)
                {
                    if (_lastClickedAppointment == null)
                    {
                        AddAppointment(sender, e);
                    }
                    else
                    {
                        EditSelectedAppointment(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Week-view deletions go through DeleteActivitiesOrAppointments, which the single-month
        /// view also uses.
        /// </summary>
        private void ultraWeekView1_BeforeActivitiesDeleted(object sender, BeforeActivitiesDeletedEventArgs e)
        {
            DeleteActivitiesOrAppointments(sender, e);
        }

        private void ultraWeekView1_BeforePerformAction(object sender, BeforeWeekViewPerformActionEventArgs e)
        {
        }

        /// <summary>
        /// Unlike the day view, every mouse button updates the state here. _lastClickedTimeSlot is
        /// always cleared, since no time slot is looked up in this view.
        /// </summary>
        private void ultraWeekView1_MouseDown(object sender, MouseEventArgs e)
        {
            Appointment a = ultraWeekView1.GetAppointmentFromPoint(e.X, e.Y);

            if (a != null)
            {
                _lastClickedAppointment = a;
            }
            else
            {
                _lastClickedAppointment = null;
            }

            Day day = ultraWeekView1.GetDayFromPoint(e.X, e.Y);

            if (day != null)
            {
                _lastClickedDay = day;
            }
            else
            {
                _lastClickedDay = null;
            }

            _lastClickedTimeSlot = null;
        }

        /// <summary>
        /// In-place editing is cancelled in the week view, as it is in the day view.
        /// </summary>
        private void ultraWeekView1_BeforeAppointmentEdit(object sender, BeforeAppointmentEditEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// After a drag in the week view, the parameterless MoveAppointments overload saves the
        /// moves.
        /// </summary>
        private void ultraWeekView1_ActivitiesDragComplete(object sender, ActivitiesDragCompleteEventArgs e)
        {
            MoveAppointments();
        }

        /// <summary>
        /// Runs before the calendar removes an appointment. It first finds the Monday-to-Sunday
        /// week holding the appointment's day and cancels the removal if scheduling for that week
        /// is closed in _workingCalendar. Otherwise the stored request is deleted, but only when
        /// _selectedView is 1 and _wantToDelete is set.
        /// </summary>
        private void ultraCalendarInfo1_BeforeAppointmentRemoved(object sender, CancelableAppointmentEventArgs e)
        {
            bool perioadaClosed;

            DateTime selectedDate = e.Appointment.Day.Date;
            DateTime firstDateOfWeek = new DateTime();
            DateTime lastDateOfWeek = new DateTime();

            // Maps the day to its Monday-based week. A Wednesday gives the Monday two days earlier
            // and the Sunday four days later, and a Sunday is the last day of its week rather than
            // the first.
            switch (selectedDate.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    firstDateOfWeek = selectedDate;
                    lastDateOfWeek = selectedDate.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    firstDateOfWeek = selectedDate.AddDays(-1);
                    lastDateOfWeek = selectedDate.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    firstDateOfWeek = selectedDate.AddDays(-2);
                    lastDateOfWeek = selectedDate.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    firstDateOfWeek = selectedDate.AddDays(-3);
                    lastDateOfWeek = selectedDate.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    firstDateOfWeek = selectedDate.AddDays(-4);
                    lastDateOfWeek = selectedDate.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    firstDateOfWeek = selectedDate.AddDays(-5);
                    lastDateOfWeek = selectedDate.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    firstDateOfWeek = selectedDate.AddDays(-6);
                    lastDateOfWeek = selectedDate;
                    break;
            }

            // IsClosedSchedulingByDates is asked about the whole week, Monday to Sunday inclusive,
            // in a session of its own, separate from the one used for deleting.
            using (new NHSession())
            {
                Orh_Sch_EmployeeScheduleRequestDao schedDao = new Orh_Sch_EmployeeScheduleRequestDao();
                perioadaClosed = schedDao.IsClosedSchedulingByDates(_workingCalendar.ID, firstDateOfWeek, lastDateOfWeek);
            }

            // A closed week cancels the removal, so the appointment stays in the calendar, and the
            // progress bar is set to 1.
            if (perioadaClosed)
            {
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
                Program.SetProgressBarValue(1);
                e.Cancel = true;
            }
            else
            {
                if (_selectedView == 1)
                {
                    Appointment appointment = e.Appointment;
                    if (_wantToDelete)
                    {
                        using (new NHSession())
                        {
                            // With an empty tag there is no request id, so only the error with
                            // $NUM$ set to 1 is shown, and the removal is not cancelled.
                            if (String.IsNullOrEmpty(appointment.Tag.ToString()))
                            {
                                String strErrorDeletingScheduling = WorkingHoursSchedulingForm_str_strErrorDeletingScheduling;
                                strErrorDeletingScheduling = strErrorDeletingScheduling.Replace("$NUM$", "1");
                                NeoMessage.ShowInfo("", strErrorDeletingScheduling);
                            }
                            else
                            {
                                // The request id is the tag part before the first '-', so a tag
                                // such as "42-..." loads request 42. A non-numeric first part
                                // makes Convert.ToInt32 throw.
                                int id = Convert.ToInt32(appointment.Tag.ToString().Split('-')[0]);
                                Orh_Sch_EmployeeScheduleRequestDao dao = new Orh_Sch_EmployeeScheduleRequestDao();
                                Orh_Sch_EmployeeScheduleRequest req = dao.Load(id);

                                bool deleted = dao.Delete(req);

                                // A failed delete only reports the error. e.Cancel is left unset,
                                // so the calendar still removes the appointment.
                                if (!deleted)
                                {
                                    String strErrorDeletingScheduling = WorkingHoursSchedulingForm_str_strErrorDeletingScheduling;
                                    strErrorDeletingScheduling = strErrorDeletingScheduling.Replace("$NUM$", "1");
                                    NeoMessage.ShowInfo("", strErrorDeletingScheduling);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void toolStripButtonPrintWeek_Click(object sender, EventArgs e)
        {
            PrintPreview();
        }

        /// <summary>
        /// Clicking the more-activities indicator on a week day opens the DAY tab for that day with
        /// _selectedView set to 0. It shows the assignment tab, hides the filter tab, then sets
        /// that day's working hours from the work center's calendar day.
        /// </summary>
        private void ultraWeekView1_MoreActivityIndicatorClicked(object sender, MoreActivityIndicatorClickedEventArgs e)
        {
            _selectedView = 0;
            _clickedDay = e.Day.Date;
            // Makes the clicked day both the active day and the only selected range before the day
            // view is shown.
            ultraCalendarInfo1.ActiveDay = e.Day;
            ultraCalendarInfo1.SelectedDateRanges.Clear();
            ultraCalendarInfo1.SelectedDateRanges.Add(e.Day);
            toolStripLabelDayDate.Text = _clickedDay.ToShortDateString();
            ultraTabControl1.Tabs["DAY"].Selected = true;
            ultraDayView1.Dock = DockStyle.Fill;
            ultraTabControlRight.Tabs["Filter"].Visible = false;
            ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Enabled = true;
            ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Visible = true;
            ultraTabControlRight.Tabs["Assignment"].Visible = true;
            // Unset shift values stay at DateTime's default, whose hour and minute are 0.
            DateTime start = new DateTime();
            DateTime end = new DateTime();
            DateTime startPause = new DateTime();
            DateTime endPause = new DateTime();

            using (new NHSession())
            {
                // Only the first calendar day returned for _clickedDay is used.
                List<Orh_Hol_WorkingCalendarsDay> wcDays = new Orh_Hol_WorkingCalendarsDayDao().ListByDates(_workCenter.ID, _clickedDay, _clickedDay);
                // A null list marks the day as non-working, but an empty list leaves the day's
                // settings unchanged. The multi-month click handler treats these two cases the
                // other way round.
                if (wcDays != null)
                {
                    if (wcDays.Count > 0)
                    {
                        if (wcDays[0].Shift1Start != null)
                        {
                            start = wcDays[0].Shift1Start.Value;
                        }
                        if (wcDays[0].Shift1End != null)
                        {
                            end = wcDays[0].Shift1End.Value;
                        }
                        if (wcDays[0].Shift2Start != null)
                        {
                            startPause = wcDays[0].Shift2Start.Value;
                        }
                        if (wcDays[0].Shift2End != null)
                        {
                            endPause = wcDays[0].Shift2End.Value;
                        }

                        // The day counts as working when either shift-1 bound has a non-zero hour,
                        // so shifts left at 00:00–00:00 mark it as non-working.
                        if (start.Hour > 0 || end.Hour > 0)
                        {
                            ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.IsWorkDay = true;
                        }
                        else
                        {
                            ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.IsWorkDay = false;
                        }

                        // The working-day start is shift-1 start. Only its hour and minute are
                        // copied onto _clickedDay, so the date part of the stored value is
                        // ignored.
                        ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayStartTime = new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, start.Hour, start.Minute, 0);

                        // The working-day end is shift-2 end when that value is set and differs
                        // from the fixed value compared on the next line; otherwise it is shift-1
                        // end. With shifts 08:00–12:00 and 13:00–17:00, the day spans 08:00–17:00.
                        // With shift 2 equal to that fixed value, it spans 08:00–12:00.
                        if (wcDays[0].Shift2End != null)
                        {
                            if (wcDays[0].Shift2End.Value != new DateTime(1900, 1, 1, 0, 0, 0))
                            {
                                ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayEndTime = new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, endPause.Hour, endPause.Minute, 0);
                            }
                            else
                            {
                                ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayEndTime = new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, end.Hour, end.Minute, 0);
                            }
                        }
                        else
                        {
                            ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayEndTime = new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, end.Hour, end.Minute, 0);
                        }
                    }
                }
                else
                {
                    ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.IsWorkDay = false;
                }
            }
        }

        private void ultraWeekView1_BeforeScroll(object sender, BeforeScrollEventArgs e)
        {
        }

        /// <summary>
        /// After scrolling, the header status is refreshed for the seven days starting at the first
        /// visible day, with the active day passed as the selected date.
        /// </summary>
        private void ultraWeekView1_AfterScroll(object sender, AfterScrollEventArgs e)
        {
            if (_workCenter != null)
            {
                SetStatusOfSchedulingOnHeaders(ultraWeekView1.FirstVisibleDay.Date, ultraWeekView1.FirstVisibleDay.Date.AddDays(6), ultraCalendarInfo1.ActiveDay.Date, _workCenter.ID);
            }
        }

        #endregion

        #region UltraMonthViewSingle event handlers

        private void ultraMonthViewSingle1_MoreActivityIndicatorClicked(object sender, MoreActivityIndicatorClickedEventArgs e)
        {
        }

        private void ultraMonthViewSingle1_BeforeActivitiesDeleted(object sender, BeforeActivitiesDeletedEventArgs e)
        {
            DeleteActivitiesOrAppointments(sender, e);
        }

        /// <summary>
        /// Unlike the day and week views, a double-click here always calls AddAppointment. It
        /// checks neither the work center, the calendar nor the last clicked appointment.
        /// </summary>
        private void ultraMonthViewSingle1_DoubleClick(object sender, EventArgs e)
        {
            AddAppointment(sender, e);
        }

        /// <summary>
        /// Records the clicked appointment and day as the week view does, and clears the time slot.
        /// </summary>
        private void ultraMonthViewSingle1_MouseDown(object sender, MouseEventArgs e)
        {
            Appointment appointment = ultraMonthViewSingle1.GetAppointmentFromPoint(e.X, e.Y);

            if (appointment != null)
            {
                _lastClickedAppointment = appointment;
            }
            else
            {
                _lastClickedAppointment = null;
            }

            Day day = ultraMonthViewSingle1.GetDayFromPoint(e.X, e.Y);

            if (day != null)
            {
                _lastClickedDay = day;
            }
            else
            {
                _lastClickedDay = null;
            }

            _lastClickedTimeSlot = null;
        }

        /// <summary>
        /// Every selected-range change that reaches this handler is cancelled.
        /// </summary>
        private void CalendarInfo_BeforeSelectedDateRangeChange(object sender, BeforeSelectedDateRangeChangeEventArgs e)
        {
            e.Cancel = true;
        }

        #endregion

        #region UltraMonthViewMulti event handlers

        /// <summary>
        /// A click on a day makes it _clickedDay and aligns the rest of the form to its
        /// Monday-to-Sunday week. Clicks that hit no day do nothing.
        /// </summary>
        private void ultraMonthViewMulti1_MouseClick(object sender, MouseEventArgs e)
        {
            Day day = ultraMonthViewMulti1.GetDayFromPoint(e.X, e.Y);

            if (day != null)
            {
                Log.Write("WorkingHoursScheduling.ultraMonthViewMulti1_MouseClick() on day " + day.Date, Log.DEBUG);

                _clickedDay = day.Date;
                toolStripLabelDayDate.Text = _clickedDay.ToShortDateString();

                DateTime firstDateOfWeek = new DateTime();
                DateTime lastDateOfWeek = new DateTime();

                // Uses the same Monday-based week as ultraCalendarInfo1_BeforeAppointmentRemoved.
                // A Saturday gives the Monday five days earlier and the Sunday after it.
                switch (_clickedDay.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        firstDateOfWeek = _clickedDay;
                        lastDateOfWeek = _clickedDay.AddDays(6);
                        break;
                    case DayOfWeek.Tuesday:
                        firstDateOfWeek = _clickedDay.AddDays(-1);
                        lastDateOfWeek = _clickedDay.AddDays(5);
                        break;
                    case DayOfWeek.Wednesday:
                        firstDateOfWeek = _clickedDay.AddDays(-2);
                        lastDateOfWeek = _clickedDay.AddDays(4);
                        break;
                    case DayOfWeek.Thursday:
                        firstDateOfWeek = _clickedDay.AddDays(-3);
                        lastDateOfWeek = _clickedDay.AddDays(3);
                        break;
                    case DayOfWeek.Friday:
                        firstDateOfWeek = _clickedDay.AddDays(-4);
                        lastDateOfWeek = _clickedDay.AddDays(2);
                        break;
                    case DayOfWeek.Saturday:
                        firstDateOfWeek = _clickedDay.AddDays(-5);
                        lastDateOfWeek = _clickedDay.AddDays(1);
                        break;
                    case DayOfWeek.Sunday:
                        firstDateOfWeek = _clickedDay.AddDays(-6);
                        lastDateOfWeek = _clickedDay;
                        break;
                }

                // Header status for the week needs a work center. Without one, only the pickers,
                // the tree and possibly the list are updated.
                if (_workCenter != null)
                {
                    SetStatusOfSchedulingOnHeaders(firstDateOfWeek, lastDateOfWeek, _clickedDay, _workCenter.ID);
                }

                // Working hours for the clicked day are refreshed only when _selectedView is 0,
                // the value set when the DAY tab is opened from the week view.
                if (_selectedView == 0 && _workCenter != null)
                {
                    DateTime start = new DateTime();
                    DateTime end = new DateTime();
                    DateTime startPause = new DateTime();
                    DateTime endPause = new DateTime();

                    using (new NHSession())
                    {
                        List<Orh_Hol_WorkingCalendarsDay> wcDays = new Orh_Hol_WorkingCalendarsDayDao().ListByDates(_workCenter.ID, _clickedDay, _clickedDay);
                        if (wcDays != null)
                        {
                            if (wcDays.Count > 0)
                            {
                                if (wcDays[0].Shift1Start != null)
                                {
                                    start = wcDays[0].Shift1Start.Value;
                                }
                                if (wcDays[0].Shift1End != null)
                                {
                                    end = wcDays[0].Shift1End.Value;
                                }
                                if (wcDays[0].Shift2Start != null)
                                {
                                    startPause = wcDays[0].Shift2Start.Value;
                                }
                                if (wcDays[0].Shift2End != null)
                                {
                                    endPause = wcDays[0].Shift2End.Value;
                                }

                                if (start.Hour > 0 || end.Hour > 0)
                                {
                                    ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.IsWorkDay = true;
                                }
                                else
                                {
                                    ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.IsWorkDay = false;
                                }

                                ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayStartTime = new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, start.Hour, start.Minute, 0);

                                if (wcDays[0].Shift2End != null)
                                {
                                    if (wcDays[0].Shift2End.Value != new DateTime(1900, 1, 1, 0, 0, 0))
                                    {
                                        ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayEndTime = new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, endPause.Hour, endPause.Minute, 0);
                                    }
                                    else
                                    {
                                        ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayEndTime = new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, end.Hour, end.Minute, 0);
                                    }
                                }
                                else
                                {
                                    ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.WorkDayEndTime = new DateTime(_clickedDay.Year, _clickedDay.Month, _clickedDay.Day, end.Hour, end.Minute, 0);
                                }
                            }
                            else
                            {
                                // Here an empty list marks the day as non-working, while a null
                                // list leaves it untouched.
                                ultraCalendarInfo1.GetDay(_clickedDay.Date, false).DayOfWeek.IsWorkDay = false;
                            }
                        }
                    }
                }

                // Both pairs of date pickers and the employee tree are set to the clicked week.
                neoDatePickerFrom.Value = firstDateOfWeek.Date;
                neoDatePickerTo.Value = lastDateOfWeek.Date;

                datePickerBegin.Value = firstDateOfWeek.Date;
                datePickerEnd.Value = lastDateOfWeek.Date;
                LoadEmployeesTreeByDates(firstDateOfWeek, lastDateOfWeek);

                // When a work center is set, the list refreshes for the views listed below.
                // Without one, only view 7, ALL_MY_CENTERS_VIEW and TABLE_ALL_REQUESTS_VIEW
                // refresh.
                if (_workCenter != null && (_selectedView == 6 ||
                                            _selectedView == 5 ||
                                            _selectedView == 4 ||
                                            _selectedView == 3 ||
                                            _selectedView == 7 ||
                                            _selectedView == ALL_MY_CENTERS_VIEW ||
                                            _selectedView == HOURS_SUMMARY_VIEW ||
                                            _selectedView == TABLE_ALL_REQUESTS_VIEW))
                {
                    RefreshList();
                }
                else if (_workCenter == null && (_selectedView == 7 ||
                                                 _selectedView == ALL_MY_CENTERS_VIEW ||
                                                 _selectedView == TABLE_ALL_REQUESTS_VIEW))
                {
                    RefreshList();
                }

            }
        }

        /// <summary>
        /// Scrolling the multi-month calendar reloads the calendar and its appointments around the
        /// new first month, then updates the form as if that month's first day had been clicked.
        /// </summary>
        private void ultraMonthViewMulti1_AfterMonthScroll(object sender, EventArgs e)
        {
            ultraMonthViewMulti1.CalendarInfo.SelectedDateRanges.Clear();
            // firstDate is day 1 of the first displayed month.
            DateTime firstDate = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);

            // _needToReload is set after ReloadCalendar. ResetAppointments clears the existing
            // appointments before the new range is loaded, so old and new months do not mix.
            ReloadCalendar();
            _needToReload = true;

            ultraCalendarInfo1.ResetAppointments();

            if (_workCenter != null)
            {
                // Loads from seven days before firstDate to seven days after the same day three
                // months later. With firstDate on day 1 of month M, the range runs from seven days
                // before it to day 8 of month M+3.
                LoadAppointmentsData(_workCenter.ID, firstDate.AddDays(-7), firstDate.AddMonths(3).AddDays(7));
            }

            // Makes firstDate the active day in the multi-month calendar.
            ultraMonthViewMulti1.CalendarInfo.ActiveDay = ultraMonthViewMulti1.FirstMonth.CalendarInfo.GetDay(firstDate, true);

            _clickedDay = firstDate;

            DateTime firstDateOfWeek = new DateTime();
            DateTime lastDateOfWeek = new DateTime();

            switch (_clickedDay.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    firstDateOfWeek = _clickedDay;
                    lastDateOfWeek = _clickedDay.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    firstDateOfWeek = _clickedDay.AddDays(-1);
                    lastDateOfWeek = _clickedDay.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    firstDateOfWeek = _clickedDay.AddDays(-2);
                    lastDateOfWeek = _clickedDay.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    firstDateOfWeek = _clickedDay.AddDays(-3);
                    lastDateOfWeek = _clickedDay.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    firstDateOfWeek = _clickedDay.AddDays(-4);
                    lastDateOfWeek = _clickedDay.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    firstDateOfWeek = _clickedDay.AddDays(-5);
                    lastDateOfWeek = _clickedDay.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    firstDateOfWeek = _clickedDay.AddDays(-6);
                    lastDateOfWeek = _clickedDay;
                    break;
            }

            if (_workCenter != null)
            {
                SetStatusOfSchedulingOnHeaders(firstDateOfWeek, lastDateOfWeek, _clickedDay, _workCenter.ID);
            }

            neoDatePickerFrom.Value = firstDateOfWeek.Date;
            neoDatePickerTo.Value = lastDateOfWeek.Date;

            datePickerBegin.Value = firstDateOfWeek.Date;
            datePickerEnd.Value = lastDateOfWeek.Date;
            LoadEmployeesTreeByDates(firstDateOfWeek, lastDateOfWeek);

            // After a scroll, the list refreshes whenever a work center is set, whatever the view.
            // This is broader than the view list used by the click handler.
            if (_workCenter != null || _selectedView == 7 || _selectedView == ALL_MY_CENTERS_VIEW)
            {
                RefreshList();
            }
        }

        #endregion

        #region Request View

        /// <summary>
        /// Keeps _tableView_ExpandedRowsList in step with the grid by setting the flag at the row's
        /// index to true before expansion. Rows beyond the list's length are ignored, and a null or
        /// empty list records nothing.
        /// </summary>
        private void Grid_BeforeRowExpanded(object sender, CancelableRowEventArgs e)
        {
            if (_tableView_ExpandedRowsList != null && _tableView_ExpandedRowsList.Count > 0)
            {
                if (_tableView_ExpandedRowsList.Count > e.Row.Index)
                {
                    _tableView_ExpandedRowsList[e.Row.Index] = true;
                }
            }
        }

        /// <summary>
        /// Clears the flag at the row's index before the row collapses, with the same bounds rule
        /// as expansion.
        /// </summary>
        private void Grid_BeforeRowCollapsed(object sender, CancelableRowEventArgs e)
        {
            if (_tableView_ExpandedRowsList != null && _tableView_ExpandedRowsList.Count > 0)
            {
                if (_tableView_ExpandedRowsList.Count > e.Row.Index)
                {
                    _tableView_ExpandedRowsList[e.Row.Index] = false;
                }
            }
        }
        #endregion

        #endregion
    }
}
