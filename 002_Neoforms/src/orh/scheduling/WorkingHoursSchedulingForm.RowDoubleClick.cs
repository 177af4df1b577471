/*
 * Handles a double-click on a scheduling grid row, where each row is one employee's day in one
 * working calendar and the columns from 9 to LAST_TIME_COLUMN hold the hours worked in each hour
 * of the day. It first runs guard checks on the view, the date range, holidays, a closed week and
 * the user's own centers. It then reads the clicked cell and its two neighbours and picks one of
 * five actions, held in resultCase: insert a block, edit the clicked request, delete it, merge two
 * requests, or split one in two. Day exceptions for the work center can move a block edge to a
 * minute inside the hour, and requests in other calendars trim the new block. After a successful
 * database change the cell value, colour and the row's total hours are rewritten and the form is
 * marked for reload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using NeoUtils;
using integradbaccess.Domain;
using integradbaccess.DataAccess;


namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        /// <summary>
        /// Runs when a grid row is double-clicked. sender must be the UltraGrid, because its
        /// ActiveCell, not the row, tells which hour column was hit. Control passes through the
        /// guard checks and then splits three ways on the column's position (first, last or in
        /// between). Within each position it branches on the values of the clicked cell and its
        /// neighbours. Each branch either returns early with a message or leaves a resultCase and
        /// times, which one shared block then writes to the database before repainting the cell.
        /// </summary>
        private void neoUltraGrid1_rowDoubleClickEvent(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            // Index of the clicked grid column. Time columns start at index 9, which the
            // arithmetic below maps to hour 0, so index 17 is the hour that starts at 08:00.
            int i;
            // Set to true once this click's database change has been made; the repaint at the end
            // of the handler runs only when it is true. Case 0 stores
            // InsertNewEmployeeScheduling's result here, and case 3 resets it to false when the
            // merged insert fails.
            bool stop = false;
            // Hours recorded in the clicked cell and in the cells one column after and one column
            // before it. The branches below test each value against 0 and 1 and treat any other
            // value as a part hour (the branches marked 0.5). That also covers fractions such as
            // 0.75, left by a day exception whose shift edge falls inside the hour.
            double hours, nextH, previousH;
            DateTime day;
            // empId and workingCalendarId key every request lookup and insert below. duration
            // holds the minutes of a part hour that the branch for other centers deletes and then
            // folds into the new block.
            int empId, workingCalendarId, duration;
            // Bounds that cases 0, 1 and 3 write. Both start as DateTime.MinValue; the paths that
            // end in case 2 or 4 do not set them, and the code for those two cases does not read
            // them.
            DateTime newEnd = new DateTime(), newStart = new DateTime();
            // clickedTimeSched is the request that case 1 edits, case 2 deletes and case 4 splits.
            // previousSched and followSched are the left and right requests that case 3 deletes
            // and replaces with one merged block.
            Orh_Sch_EmployeeScheduleRequest clickedTimeSched = null, previousSched = null, followSched = null;
            // Bounds of the left piece that case 4 inserts when it splits a request. Case 3
            // overwrites them with previousSched's own bounds, so the original request can be
            // inserted again if the merged insert fails.
            DateTime previousSchedStart = new DateTime(), previousSchedEnd = new DateTime();
            // Bounds of the right piece for case 4; every split branch below starts it at
            // desde8_30, the start of the next hour. Case 3 uses them to keep followSched's
            // original bounds for a restore.
            DateTime followSchedStart = new DateTime(), followSchedEnd = new DateTime();
            // Boundaries around the clicked hour, set once firstHour is known: desde7_30 is one
            // hour before the hour's start, desde8_30 one hour after it and desde9 two hours after
            // it. Each has its own cut-off near the start or end of the day.
            DateTime desde7_30, desde8_30, desde9;
            // Start of the clicked hour on the fixed 1900 date. Every boundary and every new start
            // or end written by this handler is built on that same date.
            DateTime clickedNode;
            // Chosen action: 0 inserts newStart–newEnd, 1 edits clickedTimeSched to
            // newStart–newEnd, 2 deletes clickedTimeSched, 3 merges previousSched and followSched
            // into newStart–newEnd, and 4 splits clickedTimeSched into the previousSched* and
            // followSched* pieces. It starts at 0, so a path that sets no case ends up on the
            // insert branch.
            int resultCase = 0;
            // Requests returned by the single-request lookups. Many branches accept a result only
            // when exactly one request comes back, and otherwise show the editing error and stop.
            List<Orh_Sch_EmployeeScheduleRequest> foundRequests;
            // Requests returned by the lookups of the in-between columns and of the merge and
            // split branches. Each lookup reassigns it, so only the latest result is ever read.
            List<Orh_Sch_EmployeeScheduleRequest> editingRequests;

            // Filled from the database for the Monday-to-Sunday week of the clicked day; a closed
            // week blocks every edit in the table views.
            bool closedScheduling = false;
            // The four shift flags are form fields, not locals, so they are cleared on every
            // click. Without this, a flag left by an earlier click on another hour would clamp
            // this click's times to that hour's shift edge or price its cell as a part hour.
            _clickedTimeModified1 = false;
            _clickedTimeModified2 = false;
            _followingTimeModified1 = false;
            _followingTimeModified2 = false;

            // Raises the wait cursor for the length of the handler; the returns below call
            // DecWaitCursor to lower it again.
            Program.IncWaitCursor();
            // The progress bar advances in steps as the handler goes on: 0.1 here, 0.2 after the
            // visible-column scan, 0.3 after the day exception is read, 0.8 once the case is
            // chosen, 0.9 after the database write and 1 at the end.
            Program.SetProgressBarValue(0.1);

            // A row without a cell collection gives nothing to read, so the handler only resets
            // the progress bar and cursor and leaves.
            if (e.Row.Cells == null)
            {
                Program.SetProgressBarValue(1);
                Program.DecWaitCursor();
                return;
            }

            // An empty cell collection is handled the same way, before any lookup by column name
            // could fail on it.
            if (e.Row.Cells.Count == 0)
            {
                Program.SetProgressBarValue(1);
                Program.DecWaitCursor();
                return;
            }

            // View 7 is refused with an information message and no edit at all, before any date or
            // database check runs.
            if (_selectedView == 7)
            {
                // The message has an empty caption; every message this handler shows passes "" as
                // the first argument.
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_lbl_lblAllCentersViewNotEditable);
                Program.SetProgressBarValue(1);
                Program.DecWaitCursor();
                return;
            }

            //TABLA PEDIDOS
            if ((_selectedView == 3) || (_selectedView == TABLE_ALL_REQUESTS_VIEW))
            {
                // Only views 3 and TABLE_ALL_REQUESTS_VIEW reach this editing code; in any other
                // view the handler falls through to the final progress and cursor reset. The row's
                // date is the day that every check, lookup and insert below uses.
                day = Convert.ToDateTime(e.Row.Cells["DateColumn"].Value);
                // The row's working calendar. Requests are looked up and written per employee, day
                // and calendar, and the closed-week check is per calendar as well.
                workingCalendarId = Convert.ToInt32(e.Row.Cells["CalendarIDColumn"].Value);

                // The calendar entity is loaded only to find its work-center link. That link's
                // WorkCenterID drives both the day-exception lookup and the own-center permission
                // check.
                Orh_Hol_WorkingCalendar workingCalendar;
                R_Hol_WorkingCalendar_WorkCenter r_HolCal_WorkCentDb;
                // Each group of DAO calls below runs inside its own using block, which opens an
                // NHSession and disposes of it when the block ends.
                using (new IntegraDBAccess.Core.NHSession())
                {
                    workingCalendar = new Orh_Hol_WorkingCalendarDao().Load(workingCalendarId);
                    // Fills r_HolCal_WorkCentDb through its out parameter with the calendar's
                    // work-center link; only that out value is used later.
                    new R_Hol_WorkingCalendar_WorkCenterDao().TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(workingCalendar, out r_HolCal_WorkCentDb);
                }


                // Message text. Each refusal below copies a localized template into it and
                // replaces its $…$ placeholders before showing it.
                string strToShow;

                // Days before _setupDate cannot be edited; the message names the setup date
                // through the $DATE$ placeholder.
                if (day < _setupDate)
                {
                    strToShow = WorkingHoursSchedulingForm_str_strDateTooEarly;
                    strToShow = strToShow.Replace("$DATE$", _setupDate.ToShortDateString());
                    NeoMessage.ShowInfo("", strToShow);
                    Program.SetProgressBarValue(1);
                    Program.DecWaitCursor();
                    return;
                }

                // Only the year is compared. If today falls in year Y, every day of Y + 1 can
                // still be edited and any day in Y + 2 or later is refused, whatever the month.
                int year = day.Year;

                if (year > DateTime.Today.AddYears(1).Year)
                {
                    strToShow = WorkingHoursSchedulingForm_str_strDateTooLate;
                    // The message shows Y + 1, the last year that may be edited.
                    strToShow = strToShow.Replace("$YEAR$", DateTime.Today.AddYears(1).Year.ToString());
                    NeoMessage.ShowInfo("", strToShow);
                    Program.SetProgressBarValue(1);
                    Program.DecWaitCursor();
                    return;
                }

                // The null test comes first because ToString on a null Value would throw. A row
                // whose absence text equals the localized holiday label is refused with a message
                // naming the employee and the day.
                if (e.Row.Cells["TypeOfAbsenceColumn"].Value != null &&
                    !String.IsNullOrEmpty(e.Row.Cells["TypeOfAbsenceColumn"].Value.ToString()) &&
                    e.Row.Cells["TypeOfAbsenceColumn"].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblHoliday)
                {
                    strToShow = WorkingHoursSchedulingForm_str_strEmployeeOnHolidays;
                    strToShow = strToShow.Replace("$NAME$", e.Row.Cells["EmpNameColumn"].Value.ToString());
                    strToShow = strToShow.Replace("$DATE$", Convert.ToDateTime(e.Row.Cells["DateColumn"].Value).ToShortDateString());
                    NeoMessage.ShowInfo("", strToShow);
                    Program.SetProgressBarValue(1);
                    Program.DecWaitCursor();
                    return;
                }

                // Monday and Sunday of the week that holds day, for the closed-week check. Both
                // start as DateTime.MinValue, and the switch handles every DayOfWeek value, so
                // both are always set before use.
                DateTime weekFirstDay = new DateTime();
                DateTime weekLastDay = new DateTime();
                // Here the week runs from Monday to Sunday, while DayOfWeek numbers Sunday as 0,
                // so each case steps back to Monday and forward to Sunday by hand. For a
                // Wednesday, Monday is two days back and Sunday four days ahead.
                switch (day.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        weekFirstDay = day;
                        weekLastDay = day.AddDays(6);
                        break;
                    case DayOfWeek.Tuesday:
                        weekFirstDay = day.AddDays(-1);
                        weekLastDay = day.AddDays(5);
                        break;
                    case DayOfWeek.Wednesday:
                        weekFirstDay = day.AddDays(-2);
                        weekLastDay = day.AddDays(4);
                        break;
                    case DayOfWeek.Thursday:
                        weekFirstDay = day.AddDays(-3);
                        weekLastDay = day.AddDays(3);
                        break;
                    case DayOfWeek.Friday:
                        weekFirstDay = day.AddDays(-4);
                        weekLastDay = day.AddDays(2);
                        break;
                    case DayOfWeek.Saturday:
                        weekFirstDay = day.AddDays(-5);
                        weekLastDay = day.AddDays(1);
                        break;
                    // Sunday is the last day of this week, so it maps back six days to the Monday
                    // before it rather than forward into the next week.
                    case DayOfWeek.Sunday:
                        weekFirstDay = day.AddDays(-6);
                        weekLastDay = day;
                        break;
                }

                //Comprobar si la semana está cerrada
                using (new IntegraDBAccess.Core.NHSession())
                {
                    // Asks whether scheduling is closed for this calendar anywhere between
                    // weekFirstDay and weekLastDay, both days included in the call.
                    closedScheduling = new Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByDates(workingCalendarId, weekFirstDay, weekLastDay);
                }

                // A closed week refuses the edit with a message before the clicked cell is even
                // read.
                if (closedScheduling)
                {
                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
                    Program.SetProgressBarValue(1);
                    Program.DecWaitCursor();
                    return;
                }

                // The row event carries the row but not the cell, so the grid's ActiveCell gives
                // the clicked column. A null ActiveCell skips all editing and goes straight to the
                // final reset.
                Infragistics.Win.UltraWinGrid.UltraGridCell clickedCell = ((Infragistics.Win.UltraWinGrid.UltraGrid)sender).ActiveCell;

                if (clickedCell != null)
                {
                    // Finds the first visible time column by scanning up from column 9; hours
                    // outside the displayed range have hidden columns. For example, if columns 9
                    // to 15 are hidden, _first_column becomes 16 and _first_hour becomes 7.
                    for (int firstTimeColumn = 9; firstTimeColumn <= LAST_TIME_COLUMN; firstTimeColumn++)
                    {
                        Infragistics.Win.UltraWinGrid.UltraGridColumn currentColumn = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[firstTimeColumn];
                        if (!currentColumn.Hidden)
                        {
                            _first_column = firstTimeColumn;
                            _first_hour = _first_column - 9;
                            break;
                        }
                    }
                    // Finds the last visible time column by scanning down from LAST_TIME_COLUMN,
                    // and stores its index and hour (index minus 9) in form fields. If every time
                    // column is hidden, neither loop assigns anything and the fields keep their
                    // earlier values.
                    for (int lastTimeColumn = LAST_TIME_COLUMN; lastTimeColumn >= 9; lastTimeColumn--)
                    {
                        Infragistics.Win.UltraWinGrid.UltraGridColumn currentColumn = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[lastTimeColumn];
                        if (!currentColumn.Hidden)
                        {
                            _last_column = lastTimeColumn;
                            _last_hour = _last_column - 9;
                            break;
                        }
                    }



                    // Index of the clicked column; the range test below decides whether it is an
                    // hour cell at all.
                    i = clickedCell.Column.Index;


                    Program.SetProgressBarValue(0.2);


                    // Only clicks on the time columns, 9 to LAST_TIME_COLUMN, edit anything. A
                    // click on any other column leaves through the final progress and cursor
                    // reset.
                    if (i >= 9 && i <= LAST_TIME_COLUMN)//Hora resaltada a asignar
                    {
                        // Day exception for the clicked day at the calendar's work center, or null
                        // when there is none. Every later read of its shift times sits behind a
                        // shift flag, and a flag can only be set while it is not null.
                        Orh_Hol_WorkingCalendarsDay dayExceptionDb = null;

                        using (new IntegraDBAccess.Core.NHSession())
                        {
                            // Both ends of the range are the clicked day, so only that day's
                            // exceptions come back. When several come back, only the first in the
                            // list is used.
                            List<Orh_Hol_WorkingCalendarsDay> r_WorkCenter_HolCalendar_dayExceptionsDb =
                                new Orh_Hol_WorkingCalendarsDayDao().ListByDates(r_HolCal_WorkCentDb.WorkCenterID, day, day);

                            if ((r_WorkCenter_HolCalendar_dayExceptionsDb != null) &&
                                (r_WorkCenter_HolCalendar_dayExceptionsDb.Count >= 1))
                            {
                                dayExceptionDb = r_WorkCenter_HolCalendar_dayExceptionsDb[0];
                            }
                        }

                        string typeOfRow = e.Row.Cells["TypeOfRowColumn"].Value.ToString();
                        
                        // Cleared before the click is handled; only a successful database change
                        // below sets it to true.
                        stop = false;

                        // Hours already recorded in the clicked cell: 0 means the click adds time
                        // to this hour, and anything above 0 means the click takes time away.
                        hours = Convert.ToDouble(clickedCell.Value);
                        // The date is read again from the same row cell, so it has the same value
                        // the checks above used.
                        day = Convert.ToDateTime(e.Row.Cells["DateColumn"].Value);
                        // Employee of the row; together with the day and the calendar, it keys
                        // every request lookup and insert.
                        empId = Convert.ToInt32(e.Row.Cells["EmpIDColumn"].Value);                        
                        
                        #region Nivel 1: comprobaciones previas para la opción de trabajo
                        // A user limited to their own center may edit only calendars whose work
                        // center appears in _workCentersTable; other user types skip this check.
                        if (_typeOfUser == (int)UserType.OnlyOwnCenter)
                        {
                            //Nivel 1: comprobaciones para la opción de trabajo
                            string searchExpression = "CenterID = " + r_HolCal_WorkCentDb.WorkCenterID;
                            // The filter is set on a copy's DefaultView, so the shared
                            // _workCentersTable keeps its own view filter. For a work center with
                            // ID 12, the expression is "CenterID = 12".
                            DataTable copyTable = _workCentersTable.Copy();
                            copyTable.DefaultView.RowFilter = searchExpression;
                            // ToTable turns the filtered view into a new table, so no match shows
                            // up as a table with zero rows.
                            DataTable myCentersCalendar = copyTable.DefaultView.ToTable();

                            if (myCentersCalendar == null)
                            {
                                using (new IntegraDBAccess.Core.NHSession())
                                {
                                    // The center is loaded only to get its Name for the $CENTER$
                                    // placeholder in the refusal message.
                                    Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().Load(r_HolCal_WorkCentDb.WorkCenterID);
                                    strToShow = WorkingHoursSchedulingForm_str_strNotAllowedToEdit.Replace("$CENTER$", workCenter.Name);
                                    NeoMessage.ShowInfo("", strToShow);
                                }
                                Program.SetProgressBarValue(1);
                                Program.DecWaitCursor();
                                return;
                            }
                            // No matching row means the calendar's work center is not among the
                            // user's centers, so the edit is refused with a message naming that
                            // center.
                            if (myCentersCalendar.Rows.Count == 0)
                            {
                                using (new IntegraDBAccess.Core.NHSession())
                                {
                                    Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().Load(r_HolCal_WorkCentDb.WorkCenterID);
                                    strToShow = WorkingHoursSchedulingForm_str_strNotAllowedToEdit.Replace("$CENTER$", workCenter.Name);
                                    NeoMessage.ShowInfo("", strToShow);
                                }
                                Program.SetProgressBarValue(1);
                                Program.DecWaitCursor();
                                return;
                            }
                        }
                        #endregion

                        // Hour of day of the clicked column. When both fields were last set by the
                        // scan above, _first_hour equals _first_column - 9, so this works out to i
                        // - 9: column 17 is hour 8, whatever the first visible column is.
                        int firstHour = i - _first_column + _first_hour;
                        // Start of the clicked hour; column 17 gives 08:00 on the fixed 1900 date.
                        clickedNode = new DateTime(1900, 1, 1, firstHour, 0, 0);

                        // Hour 0 has no earlier hour on the same date, so desde7_30 falls back to
                        // DateTime.MinValue, which is earlier than any 1900 time. A test Start <=
                        // desde7_30 is then never true, and Start > desde7_30 is always true. For
                        // hour 8, desde7_30 is 07:00.
                        if (firstHour == 0)
                        {
                            desde7_30 = new DateTime();
                        }
                        else
                        {
                            desde7_30 = new DateTime(1900, 1, 1, firstHour - 1, 0, 0);
                        }

                        // For hour 23 the next boundary would be 24:00, which a DateTime on the
                        // same date cannot hold, so it becomes 23:59 instead. For hour 8,
                        // desde8_30 is 09:00.
                        if (firstHour == 23)
                        {
                            desde8_30 = new DateTime(1900, 1, 1, firstHour, 59, 0);
                        }
                        else
                        {
                            desde8_30 = new DateTime(1900, 1, 1, firstHour + 1, 0, 0);
                        }

                        // Two hours after the clicked hour's start. Hours up to 21 simply add two
                        // hours (hour 21 gives 23:00), hour 22 is capped at 23:59, and hour 23,
                        // which has no hour after the next one, gets DateTime.MinValue.
                        if (firstHour < 22)
                        {
                            desde9 = clickedNode.AddHours(2);
                        }
                        else if (firstHour == 22)
                        {
                            desde9 = new DateTime(1900, 1, 1, 23, 59, 0);
                        }
                        else
                        {
                            desde9 = new DateTime();
                        }
                     

                        // Exact time of a day-exception shift edge that falls inside the clicked
                        // hour. It replaces clickedNode or desde8_30 as a lookup bound when the
                        // clicked hour is only partly inside the shift.
                        DateTime shiftModified = new DateTime();

                        // The four checks run in the order Shift1Start, Shift1End, Shift2Start,
                        // Shift2End, and each match overwrites shiftModified. When several edges
                        // fall in the clicked hour, the last match is kept and every matching flag
                        // stays set.
                        if (dayExceptionDb != null)
                        {
                            // Shift 1 is looked at only when both its start and its end are set.
                            if (dayExceptionDb.Shift1Start != null
                                 && dayExceptionDb.Shift1End != null)
                            {
                                // The shift starts inside the clicked hour. With Shift1Start at
                                // 08:15 and a click on hour 8, shiftModified is 08:15 and only 45
                                // minutes of the hour belong to the shift. A start exactly on the
                                // hour also matches.
                                if (clickedNode.Hour == dayExceptionDb.Shift1Start.Value.Hour)
                                {
                                    shiftModified = dayExceptionDb.Shift1Start.Value;
                                    _clickedTimeModified1 = true;
                                }
                                // An end at minute 0 leaves the clicked hour entirely outside the
                                // shift, so only an end with minutes marks the hour as partial.
                                // Shift1End at 14:45 with a click on hour 14 sets shiftModified to
                                // 14:45.
                                if ((clickedNode.Hour == dayExceptionDb.Shift1End.Value.Hour)
                                    && (dayExceptionDb.Shift1End.Value.Minute > 0))
                                {                                   
                                        shiftModified = dayExceptionDb.Shift1End.Value;
                                        _followingTimeModified1 = true;                                   
                                }
                            }
                            // The same checks for shift 2. They run after shift 1, so a shift 2
                            // match replaces the shiftModified value set by shift 1.
                            if (dayExceptionDb.Shift2Start != null
                                 && dayExceptionDb.Shift2End != null)
                            {
                                if (clickedNode.Hour == dayExceptionDb.Shift2Start.Value.Hour)
                                {
                                    shiftModified = dayExceptionDb.Shift2Start.Value;
                                    _clickedTimeModified2 = true;
                                }
                                if ((clickedNode.Hour == dayExceptionDb.Shift2End.Value.Hour)
                                    && (dayExceptionDb.Shift2End.Value.Minute > 0))
                                {
                                    shiftModified = dayExceptionDb.Shift2End.Value;
                                    _followingTimeModified2 = true;
                                }
                            }
                        }


                        Program.SetProgressBarValue(0.3);

                        //COMPROBACIONES POR COLUMNA
                        #region PrimeraHora
                        if (i == 9)
                        {
                            // First time column: there is no cell before it, so only the next cell
                            // is read and only the next hour can be joined or trimmed.
                            nextH = Convert.ToDouble(e.Row.Cells[i + 1].Value);
                            // The clicked hour is empty, so the click adds it, either as a new
                            // block or by extending the request in the next hour.
                            if (hours == 0)
                            {
                                // The next hour is empty too, so case 0 inserts a one-hour block
                                // from clickedNode to desde8_30, 00:00–01:00 for hour 0.
                                if (nextH == 0)
                                {
                                    resultCase = 0;
                                    newStart = new DateTime(clickedNode.Ticks);
                                    newEnd = new DateTime(desde8_30.Ticks);
                                }
                                else if (nextH == 1)
                                {
                                    // The next hour is full. The single request
                                    // FindScheduleRequests returns for start bound desde8_30, with
                                    // no end bound, is stretched back to the clicked hour and
                                    // keeps its end: a request 01:00–05:00 becomes 00:00–05:00.
                                    resultCase = 1;
                                    foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                        desde8_30, null, 'P', 0);
                                    // Any result other than exactly one request is treated as an
                                    // inconsistent schedule and stops the click with the editing
                                    // error.
                                    if (foundRequests.Count == 1)
                                    {
                                        clickedTimeSched = foundRequests[0];
                                        if (clickedTimeSched != null)
                                        {
                                            newStart = new DateTime(clickedNode.Ticks);
                                            newEnd = new DateTime(clickedTimeSched.End.Ticks);
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.SetProgressBarValue(1);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                        Program.SetProgressBarValue(1);
                                        Program.DecWaitCursor();
                                        return;
                                    }
                                }
                                else//0.5
                                {
                                    // The next hour is partly used. The block joins the next
                                    // request only when the lookup returns exactly one request and
                                    // it starts exactly at desde8_30; otherwise the clicked hour
                                    // is inserted on its own.
                                    bool found = false;
                                    foundRequests = FindScheduleRequests(empId, workingCalendarId, day, desde8_30, desde9, 'P', 3);
                                    if (foundRequests.Count == 1 && foundRequests[0].Start == desde8_30)
                                    {
                                        resultCase = 1;
                                        clickedTimeSched = foundRequests[0];
                                        newStart = new DateTime(clickedNode.Ticks);
                                        newEnd = new DateTime(clickedTimeSched.End.Ticks);
                                        found = true;
                                    }
                                    // Nothing to join, so case 0 inserts the bare hour from
                                    // clickedNode to desde8_30.
                                    if (!found)
                                    {
                                        resultCase = 0;
                                        newStart = new DateTime(clickedNode.Ticks);
                                        newEnd = new DateTime(desde8_30.Ticks);
                                    }

                                }

                            }
                            else
                            {
                                // Full-hour test. The cell counts as full when it holds 1, or the
                                // fraction a day exception leaves in this hour: Shift1End 14:45
                                // gives Round(45 / 60, 2) = 0.75, and Shift1Start 08:15 gives
                                // Round((60 - 15) / 60, 2) = 0.75. Short-circuit && means
                                // dayExceptionDb is read only after a flag that needs it to be
                                // non-null.
                                if (hours == 1 || 
                                    (hours > 0.5 &&
                                         (_followingTimeModified1 && (hours == Math.Round(dayExceptionDb.Shift1End.Value.Minute / 60.0, 2))
                                        || (_followingTimeModified2 && (hours == Math.Round(dayExceptionDb.Shift2End.Value.Minute / 60.0, 2)))
                                        || (_clickedTimeModified1 && (hours == Math.Round((60 - dayExceptionDb.Shift1Start.Value.Minute) / 60.0, 2)))
                                        || (_clickedTimeModified2 && (hours == Math.Round((60 - dayExceptionDb.Shift2Start.Value.Minute) / 60.0, 2))))))
                                {
                                    // A full clicked hour is halved: the request that covers it
                                    // loses its first 30 minutes.
                                    foundRequests = null;
                                    // The next hour is empty, so the request for just the clicked
                                    // hour is looked up. The lower bound is shiftModified when the
                                    // shift starts inside the hour, and the upper bound is
                                    // shiftModified when it ends inside it.
                                    if (nextH == 0)
                                    {
                                        if (_clickedTimeModified1 || _clickedTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, shiftModified, desde8_30, 'P', 0);
                                        }
                                        else if (_followingTimeModified1 || _followingTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, shiftModified, 'P', 0);
                                        }
                                        else
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, desde8_30, 'P', 0);
                                        }
                                        
                                        if (foundRequests.Count == 1)
                                        {
                                            resultCase = 1;
                                            clickedTimeSched = foundRequests[0];
                                            // The request keeps its end and starts 30 minutes
                                            // later: 00:00–01:00 becomes 00:30–01:00.
                                            newStart = clickedTimeSched.Start.AddMinutes(30);
                                            newEnd = clickedTimeSched.End;
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.SetProgressBarValue(1);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                    else if (nextH == 1)
                                    {
                                        // The next hour is full, so the covering request runs past
                                        // the clicked hour. It is looked up with an open end and a
                                        // start at clickedNode, or at shiftModified when the shift
                                        // starts inside the hour.
                                        foundRequests = null;
                                        if (_clickedTimeModified1 || _clickedTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            shiftModified, null, 'P', 0);
                                        }
                                        else if (_followingTimeModified1 || _followingTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            clickedNode, null, 'P', 0);
                                        }
                                        else
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            clickedNode, null, 'P', 0);
                                        }
                                        if (foundRequests.Count == 1)
                                        {
                                            resultCase = 1;
                                            clickedTimeSched = foundRequests[0];
                                            newStart = clickedTimeSched.Start.AddMinutes(30);
                                            newEnd = clickedTimeSched.End;
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.SetProgressBarValue(1);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // The next hour is partly used: same lookup and the same
                                        // 30-minute cut at the start as when it is full.
                                        foundRequests = null;
                                        if (_clickedTimeModified1 || _clickedTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            shiftModified, null, 'P', 0);
                                        }
                                        else if (_followingTimeModified1 || _followingTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            clickedNode, null, 'P', 0);
                                        }
                                        else
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            clickedNode, null, 'P', 0);
                                        }
                                        if (foundRequests.Count == 1)
                                        {
                                            resultCase = 1;
                                            clickedTimeSched = foundRequests[0];
                                            newStart = clickedTimeSched.Start.AddMinutes(30);
                                            newEnd = clickedTimeSched.End;
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            Program.SetProgressBarValue(1);
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // The clicked hour is only partly used, so the click clears it
                                    // by deleting the request there or trimming a request off the
                                    // hour.
                                    if (nextH == 0)
                                    {
                                        // The next hour is empty. Exactly one request from the
                                        // mode 1 lookup for the clicked hour is deleted as case 2.
                                        foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, desde8_30, 'P', 1);
                                        if (foundRequests.Count == 1)
                                        {
                                            resultCase = 2;
                                            clickedTimeSched = foundRequests[0];
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            Program.SetProgressBarValue(1);
                                            return;
                                        }
                                    }
                                    else if (nextH == 1)
                                    {
                                        // The next hour is full. It first tries a mode 1 request
                                        // to delete; failing that, a mode 2 request is trimmed to
                                        // start at desde8_30, which removes only its part in the
                                        // clicked hour.
                                        bool found = false;
                                        foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, desde8_30, 'P', 1);
                                        if (foundRequests.Count == 1)
                                        {
                                            resultCase = 2;
                                            clickedTimeSched = foundRequests[0];
                                            found = true;
                                        }
                                        if (!found)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, desde8_30, 'P', 2);
                                            if (foundRequests.Count > 0)
                                            {
                                                resultCase = 1;
                                                clickedTimeSched = foundRequests[0];
                                                // Trimmed start: a request 00:30–03:00 becomes
                                                // 01:00–03:00 and keeps its end.
                                                newStart = desde8_30;
                                                newEnd = clickedTimeSched.End;
                                                found = true;
                                            }
                                        }
                                        if (!found)
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            Program.SetProgressBarValue(1);
                                            return;
                                        }
                                    }
                                    else//0.5
                                    {
                                        // The next hour is also partly used: delete the mode 1
                                        // request for the clicked hour, or else trim a request
                                        // that starts in the clicked hour and ends in the next
                                        // one.
                                        bool found = false;
                                        foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, desde8_30, 'P', 1);
                                        if (foundRequests.Count == 1)
                                        {
                                            resultCase = 2;
                                            clickedTimeSched = foundRequests[0];
                                            found = true;
                                        }
                                        if (!found)
                                        {
                                            // Fallback scan over all of the employee's requests
                                            // for the day in this calendar, read straight from the
                                            // DAO rather than through FindScheduleRequests.
                                            using (new IntegraDBAccess.Core.NHSession())
                                            {
                                                foundRequests = new Orh_Sch_EmployeeScheduleRequestDao()
                                                    .ListByEmployeeByDateRangeByWorkingCalendar(empId, day, day, workingCalendarId);
                                            }
                                            if (foundRequests.Count > 0)
                                            {
                                                foreach (var sched in foundRequests)
                                                {
                                                    // The request starts after the clicked hour's start,
                                                    // at or before desde8_30, and ends inside the next
                                                    // hour. With a click on hour 0, 00:30–01:30 becomes
                                                    // 01:00–01:30.
                                                    if (sched.Start > clickedNode
                                                        && sched.Start <= desde8_30
                                                        && sched.End > desde8_30
                                                        && sched.End < desde9)
                                                    {
                                                        clickedTimeSched = sched;
                                                        found = true;
                                                        resultCase = 1;
                                                        newStart = desde8_30;
                                                        newEnd = sched.End;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!found)
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            Program.SetProgressBarValue(1);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region UltimaHora
                        else if (i == LAST_TIME_COLUMN)//última columna
                        {
                            // Last time column: there is no cell after it, so only the previous
                            // cell is read. When this column is hour 23, desde8_30 is 23:59 rather
                            // than midnight.
                            previousH = Convert.ToDouble(e.Row.Cells[i - 1].Value);
                            if (hours == 0)
                            {
                                // The clicked hour is empty, so the click adds it, alone or by
                                // extending the previous request.
                                if (previousH == 0)
                                {
                                    // The previous hour is empty too: insert clickedNode to
                                    // desde8_30, which is 23:00–23:59 for hour 23.
                                    resultCase = 0;
                                    newStart = new DateTime(clickedNode.Ticks);
                                    newEnd = new DateTime(desde8_30.Ticks);
                                }
                                else if (previousH == 1)
                                {
                                    // The previous hour is full. The single request returned with
                                    // end bound clickedNode and no start bound is stretched
                                    // forward to desde8_30 and keeps its start.
                                    resultCase = 1;
                                    foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                        null, clickedNode, 'P', 0);
                                    if (foundRequests.Count == 1)
                                    {
                                        clickedTimeSched = foundRequests[0];
                                        if (clickedTimeSched != null)
                                        {
                                            newStart = clickedTimeSched.Start;
                                            newEnd = desde8_30;
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            Program.SetProgressBarValue(1);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                        Program.DecWaitCursor();
                                        Program.SetProgressBarValue(1);
                                        return;
                                    }
                                }
                                else//0.5
                                {
                                    // The previous hour is partly used. Only a single mode 2
                                    // request that ends exactly at clickedNode is joined;
                                    // otherwise the clicked hour is inserted alone.
                                    bool found = false;
                                    foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                        desde7_30, clickedNode, 'P', 2);
                                    if (foundRequests.Count == 1 && foundRequests[0].End == clickedNode)
                                    {
                                        resultCase = 1;
                                        clickedTimeSched = foundRequests[0];
                                        newStart = clickedTimeSched.Start;
                                        newEnd = desde8_30;
                                        found = true;
                                    }
                                    if (!found)
                                    {
                                        resultCase = 0;
                                        newStart = new DateTime(clickedNode.Ticks);
                                        newEnd = new DateTime(desde8_30.Ticks);
                                    }

                                }

                            }
                            else
                            {
                                // The same full-hour test as for the first column: 1, or the
                                // fraction a shift edge inside the hour leaves.
                                if ((hours == 1)
                                   || (hours > 0.5 && ((_followingTimeModified1 && (hours == Math.Round(dayExceptionDb.Shift1End.Value.Minute / 60.0, 2)))
                                        || (_followingTimeModified2 && (hours == Math.Round(dayExceptionDb.Shift2End.Value.Minute / 60.0, 2)))
                                        || (_clickedTimeModified1 && (hours == Math.Round((60 - dayExceptionDb.Shift1Start.Value.Minute) / 60.0, 2)))
                                        || (_clickedTimeModified2 && (hours == Math.Round((60 - dayExceptionDb.Shift2Start.Value.Minute) / 60.0, 2))))))
                                {
                                    // The previous hour is empty. The request for just this hour
                                    // is cut to its first 30 minutes, so 23:00–23:59 becomes
                                    // 23:00–23:30.
                                    if (previousH == 0)
                                    {
                                        if (_clickedTimeModified1 || _clickedTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            shiftModified, desde8_30, 'P', 0);
                                        }
                                        else if (_followingTimeModified1 || _followingTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            clickedNode, shiftModified, 'P', 0);
                                        }
                                        else
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            clickedNode, desde8_30, 'P', 0);
                                        }
                                        if (foundRequests.Count == 1)
                                        {
                                            resultCase = 1;
                                            clickedTimeSched = foundRequests[0];
                                            newStart = clickedTimeSched.Start;
                                            newEnd = clickedTimeSched.Start.AddMinutes(30);
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            Program.SetProgressBarValue(1);
                                            return;
                                        }

                                    }
                                    else if (previousH == 1)
                                    {
                                        // The previous hour is full. The request reaching into
                                        // this hour is found by its end bound: desde8_30, or
                                        // shiftModified when the shift ends inside the hour. Its
                                        // end then moves to 30 minutes past clickedNode.
                                        if (_clickedTimeModified1 || _clickedTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            null, desde8_30, 'P', 0);
                                        }
                                        else if (_followingTimeModified1 || _followingTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            null, shiftModified, 'P', 0);
                                        }
                                        else
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            null, desde8_30, 'P', 0);
                                        }
                                        if (foundRequests.Count == 1)
                                        {
                                            resultCase = 1;
                                            clickedTimeSched = foundRequests[0];
                                            newStart = clickedTimeSched.Start;
                                            // The request keeps its start and ends 30 minutes into
                                            // the clicked hour: with a click on hour 23,
                                            // 20:00–23:59 becomes 20:00–23:30.
                                            newEnd = clickedNode.AddMinutes(30);
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            Program.SetProgressBarValue(1);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // The previous hour is partly used: same lookup and the
                                        // same new end as when it is full.
                                        if (_clickedTimeModified1 || _clickedTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            null, desde8_30, 'P', 0);
                                        }
                                        else if (_followingTimeModified1 || _followingTimeModified2)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            null, shiftModified, 'P', 0);
                                        }
                                        else
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            null, desde8_30, 'P', 0);
                                        }
                                        if (foundRequests.Count == 1)
                                        {
                                            resultCase = 1;
                                            clickedTimeSched = foundRequests[0];
                                            newStart = clickedTimeSched.Start;
                                            newEnd = clickedNode.AddMinutes(30);
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            Program.SetProgressBarValue(1);
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // The clicked hour is partly used, so the click clears it by
                                    // deleting or trimming the request there.
                                    if (previousH == 0)
                                    {
                                        if (hours != 1)
                                        {
                                            // The previous hour is empty. Exactly one mode 1
                                            // request for the clicked hour is deleted as case 2.
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                                clickedNode, desde8_30, 'P', 1);
                                            if (foundRequests.Count == 1)
                                            {
                                                resultCase = 2;
                                                clickedTimeSched = foundRequests[0];
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                Program.SetProgressBarValue(1);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                                clickedNode, desde8_30, 'P', 0);
                                            if (foundRequests.Count == 1)
                                            {
                                                resultCase = 2;
                                                clickedTimeSched = foundRequests[0];
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                Program.SetProgressBarValue(1);
                                                return;
                                            }
                                        }
                                    }
                                    else if (previousH == 1)
                                    {
                                        // The previous hour is full. It first tries to delete a
                                        // mode 1 request; if there is none, a mode 3 request is
                                        // cut to end at clickedNode, dropping its part in the
                                        // clicked hour.
                                        bool found = false;
                                        if (hours != 1)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, desde8_30, 'P', 1);
                                            if (foundRequests.Count == 1)
                                            {
                                                resultCase = 2;
                                                clickedTimeSched = foundRequests[0];
                                                found = true;
                                            }
                                            if (!found)
                                            {
                                                foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, desde8_30, 'P', 3);
                                                if (foundRequests.Count > 0)
                                                {
                                                    resultCase = 1;
                                                    clickedTimeSched = foundRequests[0];
                                                    newStart = clickedTimeSched.Start;
                                                    // Cut back to the hour's start: with a click on hour
                                                    // 23, 21:00–23:30 becomes 21:00–23:00.
                                                    newEnd = clickedNode;
                                                    found = true;
                                                }
                                            }
                                            if (!found)
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                Program.SetProgressBarValue(1);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, desde8_30, 'P', 0);
                                            if (foundRequests.Count > 0)
                                            {
                                                resultCase = 1;
                                                clickedTimeSched = foundRequests[0];
                                                newStart = clickedTimeSched.Start;
                                                newEnd = desde7_30;
                                                found = true;
                                            }
                                            if (!found)
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                Program.SetProgressBarValue(1);
                                                return;
                                            }
                                        }
                                    }
                                    else//0.5
                                    {
                                        // The previous hour is partly used. The single request
                                        // found for the clicked hour is deleted; failing that, the
                                        // day's requests are scanned.
                                        bool found = false;
                                        if (hours != 1)
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, desde8_30, 'P', 1);
                                        }
                                        else
                                        {
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            clickedNode, desde8_30, 'P', 0);
                                        }
                                        if (foundRequests.Count == 1)
                                        {
                                            resultCase = 2;
                                            clickedTimeSched = foundRequests[0];
                                            found = true;
                                        }
                                        if (!found)
                                        {
                                            using (new IntegraDBAccess.Core.NHSession())
                                            {
                                                foundRequests = new Orh_Sch_EmployeeScheduleRequestDao()
                                                    .ListByEmployeeByDateRangeByWorkingCalendar(empId, day, day, workingCalendarId);
                                            }
                                            if (foundRequests.Count > 0)
                                            {
                                                foreach (var sched in foundRequests)
                                                {
                                                    if (sched.End > clickedNode
                                                        && sched.End <= desde8_30
                                                        && sched.Start > desde7_30
                                                        && sched.End < clickedNode)
                                                    {
                                                        clickedTimeSched = sched;
                                                        found = true;
                                                        resultCase = 1;
                                                        newStart = sched.Start;
                                                        newEnd = clickedNode;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // Nothing could be deleted or trimmed, so the click ends
                                        // with the editing error.
                                        if (!found)
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.SetProgressBarValue(1);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region HorasIntermedias
                        else if (i > 9 && i < LAST_TIME_COLUMN)//horas intermedias
                        {
                            // In-between column: both neighbours exist, so the action depends on
                            // the clicked cell and on the cells before and after it.
                            previousH = Convert.ToDouble(e.Row.Cells[i - 1].Value);
                            nextH = Convert.ToDouble(e.Row.Cells[i + 1].Value);
                            // The clicked hour is empty, so the click adds it alone, extends one
                            // neighbour, or joins both neighbours through it.
                            if (hours == 0)
                            {
                                if (previousH == 0)
                                {
                                    if (nextH == 0)
                                    {
                                        // Both neighbours are empty: case 0 inserts the one-hour
                                        // block from clickedNode to desde8_30.
                                        resultCase = 0;
                                        newStart = new DateTime(clickedNode.Ticks);
                                        newEnd = new DateTime(desde8_30.Ticks);
                                    }
                                    else if (nextH == 1)
                                    {
                                        // Only the next hour is full. The request starting at
                                        // desde8_30 is stretched back to clickedNode: with a click
                                        // on hour 8, 09:00–12:00 becomes 08:00–12:00.
                                        resultCase = 1;
                                        foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde8_30, null, 'P', 0);
                                        if (foundRequests.Count == 1)
                                        {
                                            clickedTimeSched = foundRequests[0];
                                            if (clickedTimeSched != null)
                                            {
                                                newStart = new DateTime(clickedNode.Ticks);
                                                newEnd = new DateTime(clickedTimeSched.End.Ticks);
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                    else//0.5
                                    {
                                        // The next hour is partly used: join the request that
                                        // starts exactly at desde8_30 if the lookup finds one,
                                        // otherwise insert the bare hour. At hour 23 there is no
                                        // next hour, so found is cleared and no lookup runs.
                                        bool found = true;
                                        bool found2 = false;
                                        if (firstHour == 23)
                                        {
                                            found = false;
                                        }
                                        if (found)
                                        {
                                            if (firstHour == 22 && nextH == 1)
                                            {//partido entre 21 y 23
                                                foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde8_30, desde9, 'P', 0);
                                            }
                                            else
                                            {//completo de 21 a 22
                                                foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde8_30, desde9, 'P', 1);
                                            }
                                            if (foundRequests.Count > 0)
                                            {
                                                // Several requests may come back; the first one that
                                                // starts exactly at desde8_30 is joined and the rest
                                                // are ignored.
                                                foreach (var sched in foundRequests)
                                                {
                                                    if (sched.Start == desde8_30)
                                                    {
                                                        clickedTimeSched = sched;
                                                        newStart = new DateTime(clickedNode.Ticks);
                                                        newEnd = new DateTime(clickedTimeSched.End.Ticks);
                                                        found2 = true;
                                                        break;
                                                    }
                                                }
                                                if (found2)
                                                {
                                                    resultCase = 1;
                                                }
                                            }
                                            else
                                            {
                                                found = false;
                                            }
                                        }
                                        // Either no lookup ran, it found nothing, or nothing
                                        // started at desde8_30, so the bare hour is inserted from
                                        // clickedNode to desde8_30.
                                        if (!found || !found2)
                                        {
                                            resultCase = 0;
                                            newStart = new DateTime(clickedNode.Ticks);
                                            newEnd = new DateTime(desde8_30.Ticks);
                                        }
                                    }
                                }
                                else if (previousH == 1)
                                {
                                    // The previous hour is full and the next is empty. The request
                                    // ending at clickedNode is stretched forward to desde8_30:
                                    // with a click on hour 8, 06:00–08:00 becomes 06:00–09:00.
                                    if (nextH == 0)
                                    {
                                        resultCase = 1;
                                        foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            null, clickedNode, 'P', 0);
                                        if (foundRequests.Count == 1)
                                        {
                                            clickedTimeSched = foundRequests[0];
                                            if (clickedTimeSched != null)
                                            {
                                                newStart = clickedTimeSched.Start;
                                                newEnd = desde8_30;
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                    else if (nextH == 1)
                                    {
                                        // Both neighbours are full. The request ending at
                                        // clickedNode and the one starting at desde8_30 are merged
                                        // through the clicked hour: with a click on hour 8,
                                        // 06:00–08:00 and 09:00–12:00 become one request from
                                        // 06:00 to 12:00 (case 3).
                                        resultCase = 3;
                                        editingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                        List<Orh_Sch_EmployeeScheduleRequest> followingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                        editingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                        null, clickedNode, 'P', 0);
                                        followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                        desde8_30, null, 'P', 0);
                                        // Both sides must resolve to exactly one request;
                                        // otherwise nothing is merged and the click ends with the
                                        // editing error.
                                        if (editingRequests.Count == 1 && followingRequests.Count == 1)
                                        {
                                            previousSched = editingRequests[0];
                                            followSched = followingRequests[0];
                                            newStart = previousSched.Start;
                                            newEnd = followSched.End;
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                    else//0.5
                                    {
                                        // The previous hour is full and the next is partly used.
                                        // The previous request is always extended; it is merged
                                        // with the next one only when a request starting exactly
                                        // at desde8_30 is found.
                                        bool found = false;
                                        editingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                        List<Orh_Sch_EmployeeScheduleRequest> followingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                        editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                        null, clickedNode, 'P', 0);
                                        if (firstHour == 22 && nextH == 1)
                                        {//partido entre 21 y 23
                                            followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                                desde8_30, desde9, 'P', 0);
                                        }
                                        else
                                        {//completo de 21 a 22
                                            followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                                desde8_30, desde9, 'P', 3);
                                        }
                                        // Without exactly one request ending at clickedNode there
                                        // is nothing to extend, so the click is refused.
                                        if (editingRequests.Count == 1)
                                        {
                                            previousSched = editingRequests[0];
                                            if (followingRequests.Count == 1)
                                            {
                                                followSched = followingRequests[0];
                                                if (followSched.Start == desde8_30)
                                                {
                                                    newStart = previousSched.Start;
                                                    newEnd = followSched.End;
                                                    found = true;
                                                }
                                                else
                                                {
                                                    found = false;
                                                }
                                            }
                                            else if (followingRequests.Count > 1)
                                            {
                                                foreach (var foll in followingRequests)
                                                {
                                                    if (foll.Start == desde8_30)
                                                    {
                                                        followSched = foll;
                                                        newStart = previousSched.Start;
                                                        newEnd = foll.End;
                                                        found = true;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        found = false;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                found = false;
                                            }
                                            // Merge when a right-hand request was found; otherwise
                                            // case 1 stretches the previous request to desde8_30
                                            // and leaves the next hour's part as it is.
                                            if (found)
                                            {
                                                resultCase = 3;
                                            }
                                            else
                                            {
                                                resultCase = 1;
                                                clickedTimeSched = previousSched;
                                                newStart = clickedTimeSched.Start;
                                                newEnd = desde8_30;
                                            }
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                }
                                else if (i >= ALL_MY_CENTERS_VIEW)//0.5
                                {//OTROS CENTROS
                                    //Buscamos si hay algo en la hora previa (al venir de otros centros)
                                    double valorAux = Convert.ToDouble(e.Row.Cells[i - 2].Value);
                                    // Reached when the previous cell is a part hour and the column
                                    // index is at least ALL_MY_CENTERS_VIEW. valorAux, the cell
                                    // two columns back, is 0 when the hour before the previous one
                                    // is empty.
                                    if (valorAux == 0)
                                    {
                                        // A single mode 1 match between desde7_30 and clickedNode
                                        // is taken as the part hour to delete and fold into the
                                        // new block.
                                        clickedTimeSched = null;
                                        foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde7_30, clickedNode, 'P', 1);
                                        if (foundRequests.Count == 1)
                                        //es la otra mitad del otro centro
                                        {
                                            clickedTimeSched = foundRequests[0];
                                            //Se borra esa mitad y actualizamos
                                            DateTime auxStart = clickedTimeSched.Start;
                                            DateTime auxEnd = clickedTimeSched.End;
                                            // Length of the deleted part in minutes, taken from
                                            // the minute fields only: 07:30–08:00 gives 0 - 30 =
                                            // -30, which adding 60 wraps to 30.
                                            duration = auxEnd.Minute - auxStart.Minute;
                                            if (duration < 0)
                                            {
                                                duration = 60 + duration;
                                            }
                                            using (new IntegraDBAccess.Core.NHSession())
                                            {
                                                // The delete happens before the new block is
                                                // inserted; where the right neighbour is not
                                                // found below, the half hour is inserted again.
                                                new Orh_Sch_EmployeeScheduleRequestDao().Delete(clickedTimeSched);
                                                stop = true;
                                            }
                                            // The next hour is empty. Case 0 inserts a block that
                                            // starts duration minutes before the clicked hour:
                                            // with the 30-minute example and a click on hour 8,
                                            // the block is 07:30–09:00.
                                            if (nextH == 0)
                                            {
                                                resultCase = 0;
                                                newStart = new DateTime(clickedNode.Ticks);
                                                newStart = newStart.AddMinutes(-1 * duration);
                                                newEnd = new DateTime(desde8_30.Ticks);
                                            }
                                            else if (nextH == 1)
                                            {
                                                // The next hour is full. The request starting at
                                                // desde8_30 is stretched back to clickedNode minus
                                                // duration, so it takes in both the deleted part and
                                                // the clicked hour.
                                                resultCase = 1;
                                                foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                                    desde8_30, null, 'P', 0);
                                                if (foundRequests.Count == 1)
                                                {
                                                    clickedTimeSched = foundRequests[0];
                                                    if (clickedTimeSched != null)
                                                    {
                                                        newStart = new DateTime(clickedNode.Ticks);
                                                        newStart = newStart.AddMinutes(-1 * duration);
                                                        newEnd = new DateTime(clickedTimeSched.End.Ticks);
                                                    }
                                                    else
                                                    {
                                                        NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                        Program.DecWaitCursor();
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    // The deleted part is inserted again from the saved
                                                    // auxStart and auxEnd before the error is shown, so
                                                    // a failed click leaves that part as it was.
                                                    InsertNewEmployeeScheduling(empId, workingCalendarId, day, auxStart, auxEnd);
                                                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                            }
                                            else//0.5
                                            {
                                                // The next hour is partly used. It joins a request
                                                // starting at desde8_30 if one is found, with the
                                                // start moved back by duration; otherwise it inserts
                                                // from clickedNode minus duration to desde8_30.
                                                bool found = true;
                                                bool found2 = false;
                                                if (firstHour == 23)
                                                {
                                                    found = false;
                                                }
                                                if (found)
                                                {
                                                    if (firstHour == 22 && nextH == 1)
                                                    {//partido entre 21 y 23
                                                        foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                                desde8_30, desde9, 'P', 0);
                                                    }
                                                    else
                                                    {//completo de 21 a 22
                                                        foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                                desde8_30, desde9, 'P', 1);
                                                    }
                                                    if (foundRequests.Count > 0)
                                                    {
                                                        foreach (var sched in foundRequests)
                                                        {
                                                            if (sched.Start == desde8_30)
                                                            {
                                                                clickedTimeSched = sched;
                                                                newStart = new DateTime(clickedNode.Ticks);
                                                                newStart = newStart.AddMinutes(-1 * duration);
                                                                newEnd = new DateTime(clickedTimeSched.End.Ticks);
                                                                found2 = true;
                                                                break;
                                                            }
                                                        }
                                                        if (found2)
                                                        {
                                                            resultCase = 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        found = false;
                                                    }
                                                }
                                                if (!found || !found2)
                                                {
                                                    resultCase = 0;
                                                    newStart = new DateTime(clickedNode.Ticks);
                                                    newStart = newStart.AddMinutes(-1 * duration);
                                                    newEnd = new DateTime(desde8_30.Ticks);
                                                }
                                            }
                                        }
                                        else if (nextH == 0)
                                        //sigue sin haber decisión fuera del centro propio
                                        {
                                            // The previous hour did not give exactly one mode 1
                                            // request. A request ending exactly at clickedNode is
                                            // stretched to desde8_30; otherwise the clicked hour
                                            // is inserted alone.
                                            clickedTimeSched = null;
                                            foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde7_30, clickedNode, 'P', 1);
                                            if (foundRequests.Count > 0)
                                            {
                                                foreach (var sched in foundRequests)
                                                {
                                                    if (sched.End == clickedNode)
                                                    {
                                                        clickedTimeSched = sched;
                                                        break;
                                                    }
                                                }
                                                if (clickedTimeSched != null)
                                                {
                                                    newStart = clickedTimeSched.Start;
                                                    newEnd = new DateTime(desde8_30.Ticks);
                                                    resultCase = 1;
                                                }
                                                else
                                                {
                                                    resultCase = 0;
                                                    newStart = new DateTime(clickedNode.Ticks);
                                                    newEnd = new DateTime(desde8_30.Ticks);
                                                }
                                            }
                                            else
                                            {
                                                resultCase = 0;
                                                newStart = new DateTime(clickedNode.Ticks);
                                                newEnd = new DateTime(desde8_30.Ticks);
                                            }
                                        }
                                        else if (nextH == 1)
                                        {
                                            // The next hour is full, and that side must resolve to
                                            // exactly one request. If a request ends exactly at
                                            // clickedNode the two are merged through the clicked
                                            // hour; otherwise the next request is stretched back
                                            // to clickedNode.
                                            bool found = false;
                                            editingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                            List<Orh_Sch_EmployeeScheduleRequest> followingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                                desde7_30, clickedNode, 'P', 2);
                                            followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                                desde8_30, null, 'P', 0);
                                            if (followingRequests.Count == 1)
                                            {
                                                followSched = followingRequests[0];
                                                previousSched = null;
                                                if (editingRequests.Count > 0)
                                                {
                                                    foreach (var prev in editingRequests)
                                                    {
                                                        if (prev.End == clickedNode)
                                                        {
                                                            found = true;
                                                            previousSched = prev;
                                                            break;
                                                        }
                                                    }
                                                    if (found)
                                                    {
                                                        resultCase = 3;
                                                        newStart = previousSched.Start;
                                                        newEnd = followSched.End;
                                                    }
                                                    else
                                                    {
                                                        resultCase = 1;
                                                        clickedTimeSched = followSched;
                                                        newStart = clickedNode;
                                                        newEnd = followSched.End;
                                                    }
                                                }
                                                else
                                                {
                                                    resultCase = 1;
                                                    clickedTimeSched = followSched;
                                                    newStart = clickedNode;
                                                    newEnd = followSched.End;
                                                }
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else//0.5
                                        {
                                            // The next hour is partly used. It picks the request
                                            // ending at clickedNode and the one starting at
                                            // desde8_30: both give a merge, either one alone is
                                            // extended over the clicked hour, and neither gives an
                                            // insert.
                                            editingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                            List<Orh_Sch_EmployeeScheduleRequest> followingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                                desde7_30, clickedNode, 'P', 2);
                                            if (firstHour == 22 && nextH == 1)
                                            {//partido entre 21 y 23
                                                followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde8_30, desde9, 'P', 0);
                                            }
                                            else
                                            {//completo de 21 a 22
                                                followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde8_30, desde9, 'P', 3);
                                            }

                                            bool found = false;
                                            bool found2 = false;
                                            previousSched = null;
                                            followSched = null;
                                            if (editingRequests.Count > 0)
                                            {
                                                foreach (var prev in editingRequests)
                                                {
                                                    if (prev.End == clickedNode)
                                                    {
                                                        previousSched = prev;
                                                        found = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (followingRequests.Count > 0)
                                            {
                                                foreach (var foll in followingRequests)
                                                {
                                                    if (foll.Start == desde8_30)
                                                    {
                                                        followSched = foll;
                                                        found2 = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            // Both neighbours touch the clicked hour, so they
                                            // become one request from previousSched.Start to
                                            // followSched.End.
                                            if (found2 && found != false)//Aunque hay algo en la hora previa
                                            {
                                                resultCase = 3;
                                                newStart = previousSched.Start;
                                                newEnd = followSched.End;
                                            }
                                            else if (found2)
                                            {
                                                resultCase = 1;
                                                clickedTimeSched = followSched;
                                                newStart = clickedNode;
                                                newEnd = followSched.End;
                                            }
                                            else if (found)
                                            {
                                                resultCase = 1;
                                                clickedTimeSched = previousSched;
                                                newStart = previousSched.Start;
                                                newEnd = desde8_30;
                                            }
                                            else
                                            {
                                                resultCase = 0;
                                                newStart = new DateTime(clickedNode.Ticks);
                                                newEnd = new DateTime(desde8_30.Ticks);
                                            }
                                        }
                                    }
                                    else if (nextH == 0)
                                    //sigue sin haber decisión fuera del centro propio
                                    {
                                        // The cell two columns back is not empty and the next hour
                                        // is empty. A request ending exactly at clickedNode is
                                        // stretched to desde8_30; otherwise the clicked hour is
                                        // inserted alone.
                                        clickedTimeSched = null;
                                        foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde7_30, clickedNode, 'P', 1);
                                        if (foundRequests.Count > 0)
                                        {
                                            foreach (var sched in foundRequests)
                                            {
                                                if (sched.End == clickedNode)
                                                {
                                                    clickedTimeSched = sched;
                                                    break;
                                                }
                                            }
                                            if (clickedTimeSched != null)
                                            {
                                                newStart = clickedTimeSched.Start;
                                                newEnd = new DateTime(desde8_30.Ticks);
                                                resultCase = 1;
                                            }
                                            else
                                            {
                                                resultCase = 0;
                                                newStart = new DateTime(clickedNode.Ticks);
                                                newEnd = new DateTime(desde8_30.Ticks);
                                            }
                                        }
                                        else
                                        {
                                            resultCase = 0;
                                            newStart = new DateTime(clickedNode.Ticks);
                                            newEnd = new DateTime(desde8_30.Ticks);
                                        }
                                    }
                                    else if (nextH == 1)
                                    {
                                        // The next hour is full: merge with a request ending at
                                        // clickedNode when there is one; otherwise stretch the
                                        // next request back to clickedNode.
                                        bool found = false;
                                        editingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                        List<Orh_Sch_EmployeeScheduleRequest> followingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                        editingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde7_30, clickedNode, 'P', 2);
                                        followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde8_30, null, 'P', 0);
                                        if (followingRequests.Count == 1)
                                        {
                                            followSched = followingRequests[0];
                                            previousSched = null;
                                            if (editingRequests.Count > 0)
                                            {
                                                foreach (var prev in editingRequests)
                                                {
                                                    if (prev.End == clickedNode)
                                                    {
                                                        found = true;
                                                        previousSched = prev;
                                                        break;
                                                    }
                                                }
                                                if (found)
                                                {
                                                    resultCase = 3;
                                                    newStart = previousSched.Start;
                                                    newEnd = followSched.End;
                                                }
                                                else
                                                {
                                                    resultCase = 1;
                                                    clickedTimeSched = followSched;
                                                    newStart = clickedNode;
                                                    newEnd = followSched.End;
                                                }
                                            }
                                            else
                                            {
                                                resultCase = 1;
                                                clickedTimeSched = followSched;
                                                newStart = clickedNode;
                                                newEnd = followSched.End;
                                            }
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                    else//0.5
                                    {
                                        // The next hour is partly used. The result is a merge, an
                                        // extension of one side, or an insert, depending on which
                                        // neighbour ends or starts exactly at the clicked hour's
                                        // edge.
                                        editingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                        List<Orh_Sch_EmployeeScheduleRequest> followingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                        editingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde7_30, clickedNode, 'P', 2);
                                        if (firstHour == 22 && nextH == 1)
                                        {//partido entre 21 y 23
                                            followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                        desde8_30, desde9, 'P', 0);
                                        }
                                        else
                                        {//completo de 21 a 22
                                            followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                        desde8_30, desde9, 'P', 3);
                                        }

                                        bool found = false;
                                        bool found2 = false;
                                        previousSched = null;
                                        followSched = null;
                                        if (editingRequests.Count > 0)
                                        {
                                            foreach (var prev in editingRequests)
                                            {
                                                if (prev.End == clickedNode)
                                                {
                                                    previousSched = prev;
                                                    found = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (followingRequests.Count > 0)
                                        {
                                            foreach (var foll in followingRequests)
                                            {
                                                if (foll.Start == desde8_30)
                                                {
                                                    followSched = foll;
                                                    found2 = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (found2 && found != false)//Aunque hay algo en la hora previa
                                        {
                                            resultCase = 3;
                                            newStart = previousSched.Start;
                                            newEnd = followSched.End;
                                        }
                                        else if (found2)
                                        {
                                            resultCase = 1;
                                            clickedTimeSched = followSched;
                                            newStart = clickedNode;
                                            newEnd = followSched.End;
                                        }
                                        else if (found)
                                        {
                                            resultCase = 1;
                                            clickedTimeSched = previousSched;
                                            newStart = previousSched.Start;
                                            newEnd = desde8_30;
                                        }
                                        else
                                        {
                                            resultCase = 0;
                                            newStart = new DateTime(clickedNode.Ticks);
                                            newEnd = new DateTime(desde8_30.Ticks);
                                        }
                                    }
                                }
                                else if (nextH == 0)
                                //sigue sin haber decisión fuera del centro propio
                                {
                                    // The previous cell is a part hour in a column below
                                    // ALL_MY_CENTERS_VIEW and the next hour is empty. A request
                                    // that ends at clickedNode is extended; otherwise the hour is
                                    // inserted alone.
                                    clickedTimeSched = null;
                                    foundRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde7_30, clickedNode, 'P', 1);
                                    if (foundRequests.Count > 0)
                                    {
                                        foreach (var sched in foundRequests)
                                        {
                                            if (sched.End == clickedNode)
                                            {
                                                clickedTimeSched = sched;
                                                break;
                                            }
                                        }
                                        if (clickedTimeSched != null)
                                        {
                                            newStart = clickedTimeSched.Start;
                                            newEnd = new DateTime(desde8_30.Ticks);
                                            resultCase = 1;
                                        }
                                        else
                                        {
                                            resultCase = 0;
                                            newStart = new DateTime(clickedNode.Ticks);
                                            newEnd = new DateTime(desde8_30.Ticks);
                                        }
                                    }
                                    else
                                    {
                                        resultCase = 0;
                                        newStart = new DateTime(clickedNode.Ticks);
                                        newEnd = new DateTime(desde8_30.Ticks);
                                    }
                                }
                                else if (nextH == 1)
                                {
                                    // The next hour is full: merge with a request ending at
                                    // clickedNode when there is one; otherwise the next request is
                                    // stretched back to clickedNode.
                                    bool found = false;
                                    editingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                    List<Orh_Sch_EmployeeScheduleRequest> followingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                    editingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde7_30, clickedNode, 'P', 2);
                                    followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                        desde8_30, null, 'P', 0);
                                    if (followingRequests.Count == 1)
                                    {
                                        followSched = followingRequests[0];
                                        previousSched = null;
                                        if (editingRequests.Count > 0)
                                        {
                                            foreach (var prev in editingRequests)
                                            {
                                                if (prev.End == clickedNode)
                                                {
                                                    found = true;
                                                    previousSched = prev;
                                                    break;
                                                }
                                            }
                                            if (found)
                                            {
                                                resultCase = 3;
                                                newStart = previousSched.Start;
                                                newEnd = followSched.End;
                                            }
                                            else
                                            {
                                                resultCase = 1;
                                                clickedTimeSched = followSched;
                                                newStart = clickedNode;
                                                newEnd = followSched.End;
                                            }
                                        }
                                        else
                                        {
                                            resultCase = 1;
                                            clickedTimeSched = followSched;
                                            newStart = clickedNode;
                                            newEnd = followSched.End;
                                        }
                                    }
                                    else
                                    {
                                        NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                        Program.DecWaitCursor();
                                        return;
                                    }
                                }
                                else//0.5
                                {
                                    // Both neighbours are partly used. The same four outcomes
                                    // apply (merge, extend right, extend left or insert), chosen
                                    // by which neighbour ends or starts exactly at the clicked
                                    // hour's edge.
                                    editingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                    List<Orh_Sch_EmployeeScheduleRequest> followingRequests = new List<Orh_Sch_EmployeeScheduleRequest>();
                                    editingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                            desde7_30, clickedNode, 'P', 2);
                                    if (firstHour == 22 && nextH == 1)
                                    {//partido entre 21 y 23
                                        followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                        desde8_30, desde9, 'P', 0);
                                    }
                                    else
                                    {//completo de 21 a 22
                                        followingRequests = FindScheduleRequests(empId, workingCalendarId, day, 
                                        desde8_30, desde9, 'P', 3);
                                    }

                                    bool found = false;
                                    bool found2 = false;
                                    previousSched = null;
                                    followSched = null;
                                    if (editingRequests.Count > 0)
                                    {
                                        foreach (var prev in editingRequests)
                                        {
                                            if (prev.End == clickedNode)
                                            {
                                                previousSched = prev;
                                                found = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (followingRequests.Count > 0)
                                    {
                                        foreach (var foll in followingRequests)
                                        {
                                            if (foll.Start == desde8_30)
                                            {
                                                followSched = foll;
                                                found2 = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (found2 && found != false)//Aunque hay algo en la hora previa
                                    {
                                        resultCase = 3;
                                        newStart = previousSched.Start;
                                        newEnd = followSched.End;
                                    }
                                    else if (found2)
                                    {
                                        resultCase = 1;
                                        clickedTimeSched = followSched;
                                        newStart = clickedNode;
                                        newEnd = followSched.End;
                                    }
                                    else if (found)
                                    {
                                        resultCase = 1;
                                        clickedTimeSched = previousSched;
                                        newStart = previousSched.Start;
                                        newEnd = desde8_30;
                                    }
                                    else
                                    {
                                        resultCase = 0;
                                        newStart = new DateTime(clickedNode.Ticks);
                                        newEnd = new DateTime(desde8_30.Ticks);
                                    }
                                }
                            }
                            else
                            {
                                // The same full-hour test as before: 1, or the fraction a shift
                                // edge inside the hour leaves. A full hour is halved by this
                                // click.
                                if (hours == 1
                                    || (hours > 0.5
                                         && (_followingTimeModified1 && (hours == Math.Round(dayExceptionDb.Shift1End.Value.Minute / 60.0, 2))
                                        || ( _followingTimeModified2 && (hours == Math.Round(dayExceptionDb.Shift2End.Value.Minute / 60.0, 2)))
                                        || (_clickedTimeModified1 && (hours == Math.Round((60 - dayExceptionDb.Shift1Start.Value.Minute) / 60.0, 2)))
                                        || ( _clickedTimeModified2 && (hours == Math.Round((60 - dayExceptionDb.Shift2Start.Value.Minute) / 60.0, 2))))))
                                {
                                    if (previousH == 0)
                                    {
                                        // Both neighbours are empty. The request for just this
                                        // hour keeps its first half: 10:00–11:00 becomes
                                        // 10:00–10:30.
                                        if (nextH == 0)
                                        {
                                            resultCase = 1;
                                            if (_clickedTimeModified1 || _clickedTimeModified2)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                shiftModified, desde8_30, 'P', 0);
                                            }
                                            else if (_followingTimeModified1 || _followingTimeModified2)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, shiftModified, 'P', 0);
                                            }
                                            else
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 0);
                                            }
                                            if (editingRequests.Count == 1)
                                            {
                                                clickedTimeSched = editingRequests[0];
                                                newStart = clickedTimeSched.Start;
                                                newEnd = clickedTimeSched.Start.AddMinutes(30);
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else if (nextH == 1)
                                        {
                                            // The next hour is full, so the request runs on into
                                            // later hours and loses the first half of the clicked
                                            // hour. The new start is the half-hour mark of its
                                            // start's hour, so 10:00–14:00 and a shift-adjusted
                                            // 10:15–14:00 both become 10:30–14:00.
                                            resultCase = 1;
                                            if (_clickedTimeModified1 || _clickedTimeModified2)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                shiftModified, null, 'P', 0);
                                            }
                                            else if (_followingTimeModified1 || _followingTimeModified2)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, null, 'P', 0);
                                            }
                                            else
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, null, 'P', 0);
                                            }
                                            if (editingRequests.Count == 1)
                                            {
                                                clickedTimeSched = editingRequests[0];
                                                newStart = new DateTime(1900, 1, 1, clickedTimeSched.Start.Hour, 30, 0);
                                                newEnd = clickedTimeSched.End;
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else//0.5
                                        {
                                            // The next hour is partly used. The request is moved
                                            // to start 30 minutes later and keeps its end.
                                            resultCase = 1;
                                            if (_clickedTimeModified1 || _clickedTimeModified2)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                shiftModified, null, 'P', 0);
                                            }
                                            else if (_followingTimeModified1 || _followingTimeModified2)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, null, 'P', 0);
                                            }
                                            else
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, null, 'P', 0);
                                            }
                                            if (editingRequests.Count == 1)
                                            {
                                                clickedTimeSched = editingRequests[0];
                                                newStart = clickedTimeSched.Start.AddMinutes(30);
                                                newEnd = clickedTimeSched.End;
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }

                                    }
                                    else if (previousH == 1)
                                    {
                                        // The previous hour is full and the next is empty. The
                                        // request that ends with the clicked hour loses its last
                                        // half-hour.
                                        if (nextH == 0)
                                        {
                                            resultCase = 1;
                                            if (_clickedTimeModified1 || _clickedTimeModified2)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                null, desde8_30, 'P', 0);
                                            }
                                            else if (_followingTimeModified1 || _followingTimeModified2)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                    null, shiftModified, 'P', 0);
                                            }
                                            else
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                    null, desde8_30, 'P', 0);
                                            }
                                            if (editingRequests.Count == 1)
                                            {
                                                clickedTimeSched = editingRequests[0];
                                                newStart = clickedTimeSched.Start;
                                                // When the shift ends inside the clicked hour the
                                                // request ends there, for example at 14:45. The
                                                // half-hour mark of that hour, 14:30, is then used
                                                // instead of 30 minutes back (14:15), matching the
                                                // 0.5 the cell shows afterwards.
                                                if (hours > 0.5
                                                    && ((_followingTimeModified1 &&
                                                            (hours == Math.Round(dayExceptionDb.Shift1End.Value.Minute / 60.0, 2))) ||
                                                           (_followingTimeModified2 && 
                                                        (hours == Math.Round(dayExceptionDb.Shift2End.Value.Minute / 60.0, 2)))))
                                                {
                                                    newEnd = new DateTime(1900, 1, 1, clickedTimeSched.End.Hour, 30, 0);
                                                }
                                                else
                                                {
                                                    // Otherwise the end moves back 30 minutes: with a
                                                    // click on hour 10, a request 06:00–11:00 becomes
                                                    // 06:00–10:30.
                                                    newEnd = clickedTimeSched.End.AddMinutes(-30);
                                                }
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else if (nextH == 1)
                                        {
                                            // Both neighbours are full. A request with status 'P'
                                            // that starts at or before desde7_30 and ends at or
                                            // after desde9 covers the clicked hour, and it is
                                            // split (case 4) so that only the second half of the
                                            // clicked hour is freed.
                                            bool found = false;
                                            using (new IntegraDBAccess.Core.NHSession())
                                            {
                                                editingRequests = new Orh_Sch_EmployeeScheduleRequestDao()
                                                    .ListByEmployeeByDateRangeByWorkingCalendar(empId, day, day, workingCalendarId);
                                            }
                                            if (editingRequests.Count > 0)
                                            {
                                                if (editingRequests.Count == 1)
                                                {
                                                    if (editingRequests[0].Start <= desde7_30
                                                        && editingRequests[0].End >= desde9
                                                        && editingRequests[0].Status == 'P')
                                                    {
                                                        resultCase = 4;
                                                        clickedTimeSched = editingRequests[0];
                                                        // With a click on hour 9 and a request 07:00–11:00,
                                                        // the left piece is 07:00–09:30 and the right piece
                                                        // is 10:00–11:00.
                                                        previousSchedStart = clickedTimeSched.Start;
                                                        previousSchedEnd = clickedNode.AddMinutes(30);
                                                        followSchedStart = desde8_30;
                                                        followSchedEnd = clickedTimeSched.End;
                                                        found = true;
                                                    }
                                                    else
                                                    {
                                                        NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                        Program.DecWaitCursor();
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    foreach (var sched in editingRequests)
                                                    {
                                                        if (sched.Start <= desde7_30
                                                            && sched.End >= desde9
                                                            && sched.Status == 'P')
                                                        {
                                                            resultCase = 4;
                                                            clickedTimeSched = sched;
                                                            previousSchedStart = clickedTimeSched.Start;
                                                            previousSchedEnd = clickedNode.AddMinutes(30);
                                                            followSchedStart = desde8_30;
                                                            followSchedEnd = clickedTimeSched.End;
                                                            found = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (!found)
                                                {
                                                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                            }
                                        }
                                        else//0.5
                                        {
                                            // The previous hour is full and the next is partly
                                            // used. A request running from the previous hour into
                                            // the next one is split at the clicked hour's
                                            // half-hour mark, or trimmed when it ends with the
                                            // clicked hour.
                                            bool found = false;
                                            using (new IntegraDBAccess.Core.NHSession())
                                            {
                                                editingRequests = new Orh_Sch_EmployeeScheduleRequestDao()
                                                    .ListByEmployeeByDateRangeByWorkingCalendar(empId, day, day, workingCalendarId);
                                            }
                                            if (editingRequests.Count > 0)
                                            {
                                                if (editingRequests.Count == 1)
                                                {
                                                    if (firstHour == 22 && nextH == 1)
                                                    {
                                                        if (editingRequests[0].Start <= desde7_30
                                                            && editingRequests[0].End >= desde8_30
                                                            && editingRequests[0].End == desde9
                                                            && editingRequests[0].Status == 'P')
                                                        {
                                                            resultCase = 4;
                                                            clickedTimeSched = editingRequests[0];
                                                            previousSchedStart = clickedTimeSched.Start;
                                                            previousSchedEnd = clickedNode.AddMinutes(30);
                                                            followSchedStart = desde8_30;
                                                            followSchedEnd = clickedTimeSched.End;
                                                            found = true;
                                                        }
                                                        else if (editingRequests[0].Start <= desde7_30
                                                            && editingRequests[0].End == desde8_30
                                                            && editingRequests[0].Status == 'P')
                                                        {
                                                            resultCase = 1;
                                                            clickedTimeSched = editingRequests[0];
                                                            newStart = clickedTimeSched.Start;
                                                            newEnd = clickedNode.AddMinutes(30);
                                                            found = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The request ends at or after desde8_30 and before
                                                        // desde9, that is, inside the next hour; the right
                                                        // piece of the split runs from desde8_30 to its end.
                                                        if (editingRequests[0].Start <= desde7_30
                                                            && editingRequests[0].End >= desde8_30
                                                            && editingRequests[0].End < desde9
                                                            && editingRequests[0].Status == 'P')
                                                        {
                                                            resultCase = 4;
                                                            clickedTimeSched = editingRequests[0];
                                                            previousSchedStart = clickedTimeSched.Start;
                                                            previousSchedEnd = clickedNode.AddMinutes(30);
                                                            followSchedStart = desde8_30;
                                                            followSchedEnd = clickedTimeSched.End;
                                                            found = true;
                                                        }
                                                        else if (editingRequests[0].Start <= desde7_30
                                                            && editingRequests[0].End == desde8_30
                                                            && editingRequests[0].Status == 'P')
                                                        {
                                                            resultCase = 1;
                                                            clickedTimeSched = editingRequests[0];
                                                            newStart = clickedTimeSched.Start;
                                                            newEnd = clickedNode.AddMinutes(30);
                                                            found = true;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (firstHour == 22 && nextH == 1)
                                                    {
                                                        foreach (var sched in editingRequests)
                                                        {
                                                            if (sched.Start <= desde7_30
                                                                && sched.End >= desde8_30
                                                                && sched.End == desde9
                                                                && sched.Status == 'P')
                                                            {
                                                                resultCase = 4;
                                                                clickedTimeSched = sched;
                                                                previousSchedStart = clickedTimeSched.Start;
                                                                previousSchedEnd = clickedNode.AddMinutes(30);
                                                                followSchedStart = desde8_30;
                                                                followSchedEnd = clickedTimeSched.End;
                                                                found = true;
                                                                break;
                                                            }
                                                            if (sched.Start <= desde7_30
                                                                && sched.End == desde8_30
                                                                && sched.Status == 'P')
                                                            {
                                                                resultCase = 1;
                                                                clickedTimeSched = sched;
                                                                newStart = clickedTimeSched.Start;
                                                                newEnd = clickedNode.AddMinutes(30);
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        foreach (var sched in editingRequests)
                                                        {
                                                            if (sched.Start <= desde7_30
                                                                && sched.End >= desde8_30
                                                                && sched.End < desde9
                                                                && sched.Status == 'P')
                                                            {
                                                                resultCase = 4;
                                                                clickedTimeSched = sched;
                                                                previousSchedStart = clickedTimeSched.Start;
                                                                previousSchedEnd = clickedNode.AddMinutes(30);
                                                                followSchedStart = desde8_30;
                                                                followSchedEnd = clickedTimeSched.End;
                                                                found = true;
                                                                break;
                                                            }
                                                            if (sched.Start <= desde7_30
                                                                && sched.End == desde8_30
                                                                && sched.Status == 'P')
                                                            {
                                                                resultCase = 1;
                                                                clickedTimeSched = sched;
                                                                newStart = clickedTimeSched.Start;
                                                                newEnd = clickedNode.AddMinutes(30);
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (!found)
                                                {
                                                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                    else if (nextH == 0)
                                    {
                                        // The previous hour is partly used and the next is empty.
                                        // The single request ending at desde8_30 loses its last
                                        // half-hour.
                                        resultCase = 1;
                                        editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                null, desde8_30, 'P', 0);
                                        if (editingRequests.Count == 1)
                                        {
                                            clickedTimeSched = editingRequests[0];
                                            newStart = clickedTimeSched.Start;
                                            newEnd = clickedTimeSched.End.AddMinutes(-30);
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                    else if (nextH == 1)
                                    {
                                        // The previous hour is partly used and the next is full. A
                                        // mode 2 request that ends at or after desde9 is split.
                                        // Failing that, a single request from clickedNode with an
                                        // open end is moved to start at the half-hour mark.
                                        bool found = false;
                                        editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                desde7_30, clickedNode, 'P', 2);
                                        if (editingRequests.Count > 0)
                                        {
                                            if (editingRequests.Count == 1)
                                            {
                                                if (editingRequests[0].End >= desde9)
                                                {
                                                    resultCase = 4;
                                                    clickedTimeSched = editingRequests[0];
                                                    previousSchedStart = clickedTimeSched.Start;
                                                    previousSchedEnd = clickedNode.AddMinutes(30);
                                                    followSchedStart = desde8_30;
                                                    followSchedEnd = clickedTimeSched.End;
                                                    found = true;
                                                }
                                            }
                                            else
                                            {
                                                foreach (var sched in editingRequests)
                                                {
                                                    if (sched.End >= desde9)
                                                    {
                                                        resultCase = 4;
                                                        clickedTimeSched = sched;
                                                        previousSchedStart = clickedTimeSched.Start;
                                                        previousSchedEnd = clickedNode.AddMinutes(30);
                                                        followSchedStart = desde8_30;
                                                        followSchedEnd = clickedTimeSched.End;
                                                        found = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!found)
                                        {
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, null, 'P', 0);
                                            if (editingRequests.Count == 1)
                                            {
                                                resultCase = 1;
                                                clickedTimeSched = editingRequests[0];
                                                newStart = clickedNode.AddMinutes(30);
                                                newEnd = clickedTimeSched.End;
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                    }
                                    else//0.5
                                    {
                                        // Both neighbours are partly used. The day's requests in
                                        // this calendar are scanned in list order, and the first
                                        // request that fits one of the four shapes below decides
                                        // the change.
                                        using (new IntegraDBAccess.Core.NHSession())
                                        {
                                            editingRequests = new Orh_Sch_EmployeeScheduleRequestDao()
                                                .ListByEmployeeByDateRangeByWorkingCalendar(empId, day, day, workingCalendarId);
                                        }
                                        if (editingRequests.Count > 0)
                                        {
                                            foreach (var sched in editingRequests)
                                            {
                                                // The request covers exactly the clicked hour, so it
                                                // keeps its first half.
                                                if (sched.Start == clickedNode && sched.End == desde8_30)
                                                {
                                                    resultCase = 1;
                                                    clickedTimeSched = sched;
                                                    newStart = clickedNode;
                                                    newEnd = clickedNode.AddMinutes(30);
                                                    break;
                                                }
                                                // The request starts inside the previous hour and
                                                // ends inside or at the end of the next one, so it
                                                // is split, freeing the clicked hour's second half.
                                                if (sched.Start > desde7_30 && sched.Start < clickedNode
                                                    && sched.End > desde8_30 && sched.End <= desde9)
                                                {
                                                    resultCase = 4;
                                                    clickedTimeSched = sched;
                                                    previousSchedStart = sched.Start;
                                                    previousSchedEnd = clickedNode.AddMinutes(30);
                                                    followSchedStart = desde8_30;
                                                    followSchedEnd = sched.End;
                                                    break;
                                                }
                                                // The request starts inside the previous hour and
                                                // ends at desde8_30, so its end moves to the clicked
                                                // hour's half-hour mark.
                                                if (sched.Start > desde7_30 && sched.Start < clickedNode
                                                    && sched.End == desde8_30)
                                                {
                                                    resultCase = 1;
                                                    clickedTimeSched = sched;
                                                    newStart = sched.Start;
                                                    newEnd = clickedNode.AddMinutes(30);
                                                    break;
                                                }
                                                // The request starts at clickedNode and runs into
                                                // the next hour, so its start moves to the half-hour
                                                // mark.
                                                if (sched.Start == clickedNode
                                                    && sched.End > desde8_30 && sched.End <= desde9)
                                                {
                                                    resultCase = 1;
                                                    clickedTimeSched = sched;
                                                    newStart = clickedNode.AddMinutes(30);
                                                    newEnd = sched.End;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // The clicked hour is partly used, so the click empties it by
                                    // deleting a request there or trimming the one that reaches
                                    // into it.
                                    if (previousH == 0)
                                    {
                                        if (nextH == 0)
                                        {
                                            // Both neighbours are empty: the first mode 1 request
                                            // for the clicked hour is deleted.
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 1);
                                            if (editingRequests.Count > 0)
                                            {
                                                clickedTimeSched = editingRequests[0];
                                                resultCase = 2;
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else if (nextH == 1)
                                        {
                                            // The next hour is full. A mode 2 request ending
                                            // inside the clicked hour is deleted, and one running
                                            // past desde8_30 is trimmed to start there. A mode 3
                                            // request starting at or after clickedNode is the
                                            // fallback delete.
                                            bool found = false;
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 2);
                                            if (editingRequests.Count > 0)
                                            {
                                                foreach (var sched in editingRequests)
                                                {
                                                    if (sched.End > clickedNode && sched.End < desde8_30)
                                                    {
                                                        clickedTimeSched = sched;
                                                        resultCase = 2;
                                                        found = true;
                                                        break;
                                                    }
                                                    if (sched.End > desde8_30)
                                                    {
                                                        clickedTimeSched = sched;
                                                        resultCase = 1;
                                                        newStart = desde8_30;
                                                        newEnd = sched.End;
                                                        found = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (editingRequests.Count == 0 || !found)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                    clickedNode, desde8_30, 'P', 3);
                                                if (editingRequests.Count > 0)
                                                {
                                                    foreach (var sched in editingRequests)
                                                    {
                                                        if (sched.Start >= clickedNode)
                                                        {
                                                            clickedTimeSched = sched;
                                                            resultCase = 2;
                                                            found = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            if (!found)
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else//0.5
                                        {
                                            // The next hour is partly used: delete a mode 1
                                            // request, or trim a mode 2 request that runs into the
                                            // next hour so it starts at desde8_30.
                                            bool found = false;
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 1);
                                            if (editingRequests.Count > 0)
                                            {
                                                clickedTimeSched = editingRequests[0];
                                                resultCase = 2;
                                                found = true;
                                            }
                                            if (!found)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                    clickedNode, desde8_30, 'P', 2);
                                                if (editingRequests.Count > 0)
                                                {
                                                    if (firstHour == 22 && nextH == 1)
                                                    {
                                                        foreach (var sched in editingRequests)
                                                        {
                                                            if (sched.End == desde9)
                                                            {
                                                                resultCase = 1;
                                                                clickedTimeSched = sched;
                                                                newStart = desde8_30;
                                                                newEnd = sched.End;
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The request ends strictly inside the next hour,
                                                        // and after the trim it runs from desde8_30 to its
                                                        // own end.
                                                        foreach (var sched in editingRequests)
                                                        {
                                                            if (sched.End > desde8_30 && sched.End < desde9)
                                                            {
                                                                resultCase = 1;
                                                                clickedTimeSched = sched;
                                                                newStart = desde8_30;
                                                                newEnd = sched.End;
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (!found)
                                                {
                                                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                            }
                                        }

                                    }
                                    else if (previousH == 1)
                                    {
                                        // The previous hour is full and the next is empty. A mode
                                        // 3 request starting before clickedNode is cut back to end
                                        // at clickedNode; otherwise a mode 1 request is deleted.
                                        if (nextH == 0)
                                        {
                                            bool found = false;
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 3);
                                            if (editingRequests.Count > 0)
                                            {
                                                foreach (var sched in editingRequests)
                                                {
                                                    if (sched.Start < clickedNode)
                                                    {
                                                        found = true;
                                                        resultCase = 1;
                                                        clickedTimeSched = sched;
                                                        newStart = sched.Start;
                                                        newEnd = clickedNode;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (!found)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                    clickedNode, desde8_30, 'P', 1);
                                                if (editingRequests.Count > 0)
                                                {
                                                    found = true;
                                                    clickedTimeSched = editingRequests[0];
                                                    resultCase = 2;
                                                }
                                            }
                                            if (!found)
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else if (nextH == 1)
                                        {
                                            // Both neighbours are full. It deletes a mode 1
                                            // request, or else cuts a mode 3 request back to
                                            // clickedNode, or else moves a mode 2 request's start
                                            // to desde8_30; the first step that finds something
                                            // wins.
                                            bool found = false;
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 1);
                                            if (editingRequests.Count > 0)
                                            {
                                                found = true;
                                                clickedTimeSched = editingRequests[0];
                                                resultCase = 2;
                                            }
                                            if (!found)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                    clickedNode, desde8_30, 'P', 3);
                                                if (editingRequests.Count > 0)
                                                {
                                                    found = true;
                                                    clickedTimeSched = editingRequests[0];
                                                    resultCase = 1;
                                                    newStart = clickedTimeSched.Start;
                                                    newEnd = clickedNode;
                                                }
                                            }
                                            if (!found)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                    clickedNode, desde8_30, 'P', 2);
                                                if (editingRequests.Count > 0)
                                                {
                                                    found = true;
                                                    clickedTimeSched = editingRequests[0];
                                                    resultCase = 1;
                                                    newStart = desde8_30;
                                                    newEnd = clickedTimeSched.End;
                                                }
                                            }
                                            if (!found)
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else//0.5
                                        {
                                            // The previous hour is full and the next is partly
                                            // used. The same three steps apply, the last taking
                                            // the first mode 2 request that ends before desde9.
                                            bool found = false;
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 1);
                                            if (editingRequests.Count > 0)
                                            {
                                                found = true;
                                                clickedTimeSched = editingRequests[0];
                                                resultCase = 2;
                                            }
                                            if (!found)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                    clickedNode, desde8_30, 'P', 3);
                                                if (editingRequests.Count > 0)
                                                {
                                                    found = true;
                                                    clickedTimeSched = editingRequests[0];
                                                    resultCase = 1;
                                                    newStart = clickedTimeSched.Start;
                                                    newEnd = clickedNode;
                                                }
                                            }
                                            if (!found)
                                            {
                                                editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                    clickedNode, desde8_30, 'P', 2);
                                                if (editingRequests.Count > 0)
                                                {
                                                    foreach (var sched in editingRequests)
                                                    {
                                                        if (sched.End < desde9)
                                                        {
                                                            found = true;
                                                            clickedTimeSched = sched;
                                                            resultCase = 1;
                                                            newStart = desde8_30;
                                                            newEnd = clickedTimeSched.End;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            if (!found)
                                            {
                                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                    }
                                    else if (nextH == 0)
                                    {
                                        // The previous hour is partly used and the next is empty.
                                        // It deletes a mode 1 request, or else cuts back the first
                                        // mode 3 request that starts after desde7_30 so it ends at
                                        // clickedNode.
                                        bool found = false;
                                        editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            clickedNode, desde8_30, 'P', 1);
                                        if (editingRequests.Count > 0)
                                        {
                                            found = true;
                                            clickedTimeSched = editingRequests[0];
                                            resultCase = 2;
                                        }
                                        if (!found)
                                        {
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 3);
                                            if (editingRequests.Count > 0)
                                            {
                                                foreach (var sched in editingRequests)
                                                {
                                                    // Takes the first list element that starts after
                                                    // the previous hour.
                                                    if (sched.Start > desde7_30)
                                                    {
                                                        found = true;
                                                        clickedTimeSched = sched;
                                                        resultCase = 1;
                                                        newStart = clickedTimeSched.Start;
                                                        newEnd = clickedNode;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!found)
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                    else if (nextH == 1)
                                    {
                                        // The previous hour is partly used and the next is full.
                                        // It deletes a mode 1 request, or cuts a mode 3 request
                                        // back to clickedNode, or moves the start of a mode 2
                                        // request that ends at or after desde9 to desde8_30.
                                        bool found = false;
                                        editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            clickedNode, desde8_30, 'P', 1);
                                        if (editingRequests.Count > 0)
                                        {
                                            found = true;
                                            clickedTimeSched = editingRequests[0];
                                            resultCase = 2;
                                        }
                                        if (!found)
                                        {
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 3);
                                            if (editingRequests.Count > 0)
                                            {
                                                foreach (var sched in editingRequests)
                                                {
                                                    if (sched.Start > desde7_30)
                                                    {
                                                        found = true;
                                                        clickedTimeSched = editingRequests[0];
                                                        resultCase = 1;
                                                        newStart = clickedTimeSched.Start;
                                                        newEnd = clickedNode;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!found)
                                        {
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 2);
                                            if (editingRequests.Count > 0)
                                            {
                                                foreach (var sched in editingRequests)
                                                {
                                                    if (sched.End >= desde9)
                                                    {
                                                        found = true;
                                                        clickedTimeSched = sched;
                                                        resultCase = 1;
                                                        newStart = desde8_30;
                                                        newEnd = clickedTimeSched.End;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!found)
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                    else//0.5
                                    {
                                        // Both neighbours are partly used. The same three steps
                                        // apply, the last accepting a mode 2 request that ends at
                                        // or before desde9.
                                        bool found = false;
                                        editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                            clickedNode, desde8_30, 'P', 1);
                                        if (editingRequests.Count > 0)
                                        {
                                            found = true;
                                            clickedTimeSched = editingRequests[0];
                                            resultCase = 2;
                                        }
                                        if (!found)
                                        {
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 3);
                                            if (editingRequests.Count > 0)
                                            {
                                                foreach (var sched in editingRequests)
                                                {
                                                    if (sched.Start > desde7_30)
                                                    {
                                                        found = true;
                                                        clickedTimeSched = editingRequests[0];
                                                        resultCase = 1;
                                                        newStart = clickedTimeSched.Start;
                                                        newEnd = clickedNode;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!found)
                                        {
                                            editingRequests = FindScheduleRequests(empId, workingCalendarId, day,
                                                clickedNode, desde8_30, 'P', 2);
                                            if (editingRequests.Count > 0)
                                            {
                                                foreach (var sched in editingRequests)
                                                {
                                                    if (sched.End <= desde9)
                                                    {
                                                        found = true;
                                                        clickedTimeSched = sched;
                                                        resultCase = 1;
                                                        newStart = desde8_30;
                                                        newEnd = clickedTimeSched.End;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!found)
                                        {
                                            NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        Program.SetProgressBarValue(0.8);

                        // Rebuilds both bounds on the fixed 1900 date with seconds and fractions
                        // dropped, so they carry the same date as clickedNode and the boundaries;
                        // a start of 07:30:15 becomes 07:30:00.
                        newStart = new DateTime(1900, 1, 1, newStart.Hour, newStart.Minute, 0);
                        newEnd = new DateTime(1900, 1, 1, newEnd.Hour, newEnd.Minute, 0);
                        
                        #region ComprobacionesPreviasSegúnColumnas
                        // All of the employee's requests on this day, across every calendar. They
                        // are used to keep the new block from overlapping another calendar's time.
                        List<Orh_Sch_EmployeeScheduleRequest> EmployeeScheduleRequest = new
                            List<Orh_Sch_EmployeeScheduleRequest>();

                        // stopFollowing7_30 marks a start moved to the end of another calendar's
                        // request, and stopFollowing8 an end moved to the start of one. Either
                        // flag makes the cell repaint subtract res.
                        bool stopFollowing7_30 = false;
                        bool stopFollowing8 = false;
                        // Hours cut off by the last trim that ran; the repaint subtracts it from
                        // the cell value and from the row total.
                        double res = 0;
                        using (new IntegraDBAccess.Core.NHSession())
                        {
                            EmployeeScheduleRequest = new Orh_Sch_EmployeeScheduleRequestDao().ListByEmployeeByDateRange(empId, day, day);

                            if (EmployeeScheduleRequest != null && EmployeeScheduleRequest.Count > 0)
                            {
                                foreach (Orh_Sch_EmployeeScheduleRequest er in EmployeeScheduleRequest)
                                {
                                    // Requests of this calendar are skipped, so only another
                                    // calendar's time trims the block.
                                    if (er.WorkingCalendar.ID != workingCalendarId)
                                    {
                                        // The block starts inside the other request and runs past
                                        // its end, so its start is moved to that end.
                                        if (newStart > er.Start && newStart < er.End && newEnd > er.End)
                                        {
                                            if (clickedTimeSched != null)
                                            {
                                                // The trim is skipped when the other request ends
                                                // exactly where clickedTimeSched starts.
                                                if (er.End != clickedTimeSched.Start)
                                                {
                                                    stopFollowing7_30 = true;
                                                    // Hours lost, computed from minutes. An other
                                                    // request ending at 08:30 and a start of 08:00 give
                                                    // Round((30 - 0) / 60, 2) = 0.5; one ending at 09:00
                                                    // with a start of 08:30 uses 60 for the hour's end,
                                                    // giving Round((60 - 30) / 60, 2) = 0.5.
                                                    if (er.End.Minute == 0 && newStart.Minute != 0)
                                                    {
                                                        res = Math.Round((60 - newStart.Minute) / 60.0, 2);
                                                    }
                                                    else
                                                    {
                                                        res = Math.Round((er.End.Minute - newStart.Minute) / 60.0, 2);
                                                    }
                                                    newStart = er.End;
                                                }
                                            }
                                            else
                                            {
                                                stopFollowing7_30 = true;
                                                if (er.End.Minute == 0 && newStart.Minute != 0)
                                                {
                                                    res = Math.Round((60 - newStart.Minute) / 60.0, 2);
                                                }
                                                else
                                                {
                                                    res = Math.Round((er.End.Minute - newStart.Minute) / 60.0, 2);
                                                }
                                                newStart = er.End;
                                            }
                                        }
                                        // The block ends inside the other request and starts
                                        // before it, so its end is moved to that request's start.
                                        if (newEnd > er.Start && newEnd < er.End && newStart < er.Start)
                                        {
                                            if (clickedTimeSched != null)
                                            {
                                                if (er.Start != clickedTimeSched.End)
                                                {
                                                    stopFollowing8 = true;
                                                    // Hours lost. An end at 09:00 against a request
                                                    // starting at 08:30 gives Round((60 - 30) / 60, 2) =
                                                    // 0.5; an end at 08:45 against a start of 08:30
                                                    // gives Round(15 / 60, 2) = 0.25.
                                                    if (newEnd.Minute == 0)
                                                    {
                                                        if (er.Start.Minute != 0)
                                                        {
                                                            res = Math.Round((60 - er.Start.Minute) / 60.0, 2);
                                                        }
                                                        else
                                                        {
                                                            res = Math.Round((newEnd.Minute - er.Start.Minute) / 60.0, 2);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        res = Math.Round((newEnd.Minute - er.Start.Minute) / 60.0, 2);
                                                    }
                                                    newEnd = er.Start;
                                                }
                                            }
                                            else
                                            {
                                                stopFollowing8 = true;
                                                if (newEnd.Minute == 0)
                                                {
                                                    if (er.Start.Minute != 0)
                                                    {
                                                        res = Math.Round((60 - er.Start.Minute) / 60.0, 2);
                                                    }
                                                    else
                                                    {
                                                        res = Math.Round((newEnd.Minute - er.Start.Minute) / 60.0, 2);
                                                    }
                                                }
                                                else
                                                {
                                                    res = Math.Round((newEnd.Minute - er.Start.Minute) / 60.0, 2);
                                                }
                                                newEnd = er.Start;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        // Case 0. Before inserting, a block whose hour holds a shift start cannot
                        // begin before that start, and one whose hour holds a shift end cannot run
                        // past it. Only the first set flag in this else-if order is applied.
                        if (resultCase == 0)//Set value
                        {
                            if (_clickedTimeModified1)
                            {
                                if (newStart < dayExceptionDb.Shift1Start.Value) newStart = dayExceptionDb.Shift1Start.Value;
                            }
                            else if (_clickedTimeModified2)
                            {
                                if (newStart < dayExceptionDb.Shift2Start.Value) newStart = dayExceptionDb.Shift2Start.Value;
                            }
                            else if (_followingTimeModified1)
                            {
                                if (newEnd > dayExceptionDb.Shift1End.Value) newEnd = dayExceptionDb.Shift1End.Value;
                            }
                            else if (_followingTimeModified2)
                            {
                                if (newEnd > dayExceptionDb.Shift2End.Value) newEnd = dayExceptionDb.Shift2End.Value;
                            }
                            // A failed insert returns false and ends the click without any
                            // repaint.
                            stop = InsertNewEmployeeScheduling(empId, workingCalendarId, day, newStart, newEnd);
                            if (!stop)
                            {
                                Program.SetProgressBarValue(1);
                                Program.DecWaitCursor();
                                return;
                            }
                        }
                        else if (resultCase == 1)//Update clicked row
                        {
                            // Case 1: the clicked request is moved to newStart–newEnd after the
                            // same shift clamping as in case 0.
                            bool updateError = false;
                            if (_clickedTimeModified1)
                            {
                                if (newStart < dayExceptionDb.Shift1Start.Value) newStart = dayExceptionDb.Shift1Start.Value;
                            }
                            else if (_clickedTimeModified2)
                            {
                                if (newStart < dayExceptionDb.Shift2Start.Value) newStart = dayExceptionDb.Shift2Start.Value;
                            }
                            else if (_followingTimeModified1)
                            {
                                if (newEnd > dayExceptionDb.Shift1End.Value) newEnd = dayExceptionDb.Shift1End.Value;
                            }
                            else if (_followingTimeModified2)
                            {
                                if (newEnd > dayExceptionDb.Shift2End.Value) newEnd = dayExceptionDb.Shift2End.Value;
                            }
                            if (clickedTimeSched != null)
                            {
                                // A true result counts as an error and ends the click without
                                // repainting; false goes on to the repaint.
                                updateError = EditScheduleRequest(clickedTimeSched, day, newStart, newEnd);
                            }
                            else
                            {
                                Program.SetProgressBarValue(1);
                                Program.DecWaitCursor();
                                return;
                            }

                            if (updateError)
                            {
                                Program.SetProgressBarValue(1);
                                Program.DecWaitCursor();
                                return;
                            }
                            stop = true;
                        }
                        else if (resultCase == 2)//Delete clicked row
                        {
                            // Case 2: the clicked request is deleted as it is, and no new times
                            // are needed.
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                new Orh_Sch_EmployeeScheduleRequestDao().Delete(clickedTimeSched);
                                stop = true;
                            }
                        }
                        else if (resultCase == 3)//Union 
                        {                            
                            // Both requests' bounds are saved before the requests are deleted, so
                            // they can be inserted again if the merged insert fails.
                            previousSchedStart = previousSched.Start;
                            previousSchedEnd = previousSched.End;
                            followSchedStart = followSched.Start;
                            followSchedEnd = followSched.End;

                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                // Both requests are deleted before the merged block, which
                                // overlaps both of them, is inserted.
                                new Orh_Sch_EmployeeScheduleRequestDao().Delete(previousSched);
                                new Orh_Sch_EmployeeScheduleRequestDao().Delete(followSched);                              
                                stop = true;
                            }

                            // The same shift clamping as in case 0, applied to the merged bounds.
                            if (_clickedTimeModified1)
                            {
                                if (newStart < dayExceptionDb.Shift1Start.Value) newStart = dayExceptionDb.Shift1Start.Value;
                            }
                            else if (_clickedTimeModified2)
                            {
                                if (newStart < dayExceptionDb.Shift2Start.Value) newStart = dayExceptionDb.Shift2Start.Value;
                            }
                            else if (_followingTimeModified1)
                            {
                                if (newEnd > dayExceptionDb.Shift1End.Value) newEnd = dayExceptionDb.Shift1End.Value;
                            }
                            else if (_followingTimeModified2)
                            {
                                if (newEnd > dayExceptionDb.Shift2End.Value) newEnd = dayExceptionDb.Shift2End.Value;
                            }

                            bool union = InsertNewEmployeeScheduling(empId, workingCalendarId, day, 
                                newStart, newEnd);

                            // The merge failed, so both original requests are inserted again from
                            // their saved bounds and stop is cleared, which leaves the cell
                            // unpainted.
                            if (!union)
                            {
                                stop = false;                                
                               InsertNewEmployeeScheduling(empId, workingCalendarId, day,
                                previousSchedStart, previousSchedEnd);
                                                                
                                InsertNewEmployeeScheduling(empId, workingCalendarId, day,
                                followSchedStart, followSchedEnd);                                

                            }//INSERTAR LO DE ANTES
                        }
                        else if (resultCase == 4)//Delete selected
                        {
                            // Case 4: the request being split is deleted first, then its two
                            // pieces are inserted.
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                new Orh_Sch_EmployeeScheduleRequestDao().Delete(clickedTimeSched);
                                stop = true;
                            }

                            // Shift clamping applies to the outer edges of the split: the left
                            // piece's start and the right piece's end.
                            if (_clickedTimeModified1)
                            {
                                if (previousSchedStart < dayExceptionDb.Shift1Start.Value) previousSchedStart = dayExceptionDb.Shift1Start.Value;
                            }
                            else if (_clickedTimeModified2)
                            {
                                if (previousSchedStart < dayExceptionDb.Shift2Start.Value) previousSchedStart = dayExceptionDb.Shift2Start.Value;
                            }
                            else if (_followingTimeModified1)
                            {
                                if (followSchedEnd > dayExceptionDb.Shift1End.Value) followSchedEnd = dayExceptionDb.Shift1End.Value;
                            }
                            else if (_followingTimeModified2)
                            {
                                if (followSchedEnd > dayExceptionDb.Shift2End.Value) followSchedEnd = dayExceptionDb.Shift2End.Value;
                            }
                            bool firstPart = InsertNewEmployeeScheduling(empId, workingCalendarId, day, 
                                previousSchedStart, previousSchedEnd);

                            // The right piece is inserted only when the left one went in; && skips
                            // the second call otherwise.
                            bool secondPart = firstPart && InsertNewEmployeeScheduling(empId, workingCalendarId, day, 
                                followSchedStart, followSchedEnd);

                            // Restores the original request when either piece cannot be inserted.
                            if (!secondPart)
                            {
                                stop = false;
                                // The left piece went in but the right one was refused. The day's
                                // requests are scanned for the one with the left piece's exact
                                // bounds, and that request is deleted so that restoring the
                                // original does not leave it behind.
                                if (firstPart)
                                {
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        foreach (var splitPart in new Orh_Sch_EmployeeScheduleRequestDao()
                                            .ListByEmployeeByDateRangeByWorkingCalendar(empId, day, day, workingCalendarId))
                                        {
                                            if (splitPart.Start == previousSchedStart && splitPart.End == previousSchedEnd)
                                            {
                                                new Orh_Sch_EmployeeScheduleRequestDao().Delete(splitPart);
                                                break;
                                            }
                                        }
                                    }
                                }
                                // The original request is inserted again from clickedTimeSched's
                                // Start and End.
                                InsertNewEmployeeScheduling(empId, workingCalendarId, day,
                                    clickedTimeSched.Start, clickedTimeSched.End);
                            }
                        }
                        Program.SetProgressBarValue(0.9);
                        if (stop)
                        {
                            // The database now differs from what the grid was loaded with, so
                            // _needToReload is set.
                            _needToReload = true;
                            // The row's type cell is drawn in red to mark the row as edited.
                            e.Row.Cells["TypeOfRowColumn"].Appearance.ForeColor = Color.Red;
                            // The clicked hour was empty and is now filled, so it takes the
                            // employee's colour and gets its hours.
                            if (hours == 0)
                            {
                                // Looks up the employee's rows on a copy of _infoTable, leaving
                                // the original table's view filter as it was.
                                string idString = "EmpID = " + e.Row.Cells["EmpIDColumn"].Value.ToString();
                                DataTable copyTable = _infoTable.Copy();
                                copyTable.DefaultView.RowFilter = idString;
                                DataTable aux = copyTable.DefaultView.ToTable();
                                if (aux.Rows.Count == 1)
                                {
                                    if (!string.IsNullOrEmpty(aux.Rows[0]["GenericColor"].ToString()))
                                    {
                                        // The stored colour is an integer written as lower-case
                                        // hex without padding, so 255 becomes "ff"; HexToColor
                                        // turns that text into the cell colour.
                                        string color = String.Format("{0:x}", Convert.ToInt32(aux.Rows[0]["GenericColor"].ToString()));
                                        clickedCell.Appearance.BackColor = HexToColor(color);
                                    }
                                    else
                                    {
                                        // No colour is stored for the employee, so light blue is
                                        // used.
                                        clickedCell.Appearance.BackColor = Color.LightBlue;
                                    }
                                }
                                else if (aux.Rows.Count > 1)
                                {
                                    //Buscar color por fecha correcta y si no dejarlo en el color básico
                                    foreach (DataRow dr in aux.Rows)
                                    {
                                        // Several rows for the employee: the loop stops at the
                                        // first row whose BeginDate is on or before day and whose
                                        // EndDate is empty or after day. When no row covers day,
                                        // the cell keeps its current background.
                                        if (Convert.ToDateTime(dr["BeginDate"].ToString()) <= day)
                                        {
                                            if ((string.IsNullOrEmpty(dr["EndDate"].ToString()))
                                                || (Convert.ToDateTime(dr["EndDate"].ToString()) > day))
                                            {
                                                if (!string.IsNullOrEmpty(aux.Rows[0]["GenericColor"].ToString()))
                                                {
                                                    string color_2 = String.Format("{0:x}", Convert.ToInt32(aux.Rows[0]["GenericColor"].ToString()));
                                                    clickedCell.Appearance.BackColor = HexToColor(color_2);
                                                    break;
                                                }
                                                else
                                                {
                                                    clickedCell.Appearance.BackColor = Color.LightBlue;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // No row for the employee: light blue.
                                    clickedCell.Appearance.BackColor = Color.LightBlue;
                                }
                                // Value of the filled cell and change to the row total: 1 for a
                                // plain hour, or the fraction of the hour inside the shift when a
                                // shift edge falls in it. With Shift1End at 14:45, the cell gets
                                // 0.75 and the total grows by 0.75.
                                if (firstHour == 23
                                    && _followingTimeModified1 == false
                                    && _followingTimeModified2 == false
                                    && _clickedTimeModified1 == false
                                    && _clickedTimeModified2 == false)//recolocar
                                {
                                    clickedCell.Value = 1D;
                                    e.Row.Cells["TotalHoursColumn"].Value = Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) + 1;
                                }
                                else if (_followingTimeModified1)
                                {
                                    clickedCell.Value = Math.Round(dayExceptionDb.Shift1End.Value.Minute / 60.0, 2);
                                    e.Row.Cells["TotalHoursColumn"].Value = Math.Round(Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value)
                                        + Convert.ToDouble(clickedCell.Value), 2);
                                }
                                else if (_followingTimeModified2)
                                {
                                    clickedCell.Value = Math.Round(dayExceptionDb.Shift2End.Value.Minute / 60.0, 2);
                                    e.Row.Cells["TotalHoursColumn"].Value = Math.Round(Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value)
                                        + Convert.ToDouble(clickedCell.Value), 2);
                                }
                                else if (_clickedTimeModified1)
                                {
                                    // The shift starts inside the hour: 08:15 gives Round((60 -
                                    // 15) / 60, 2) = 0.75.
                                    clickedCell.Value = Math.Round((60 - dayExceptionDb.Shift1Start.Value.Minute) / 60.0, 2);
                                    e.Row.Cells["TotalHoursColumn"].Value = Math.Round(Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value)
                                        + Convert.ToDouble(clickedCell.Value), 2);
                                }
                                else if (_clickedTimeModified2)
                                {
                                    clickedCell.Value = Math.Round((60 - dayExceptionDb.Shift2Start.Value.Minute) / 60.0, 2);
                                    e.Row.Cells["TotalHoursColumn"].Value = Math.Round(Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value)
                                        + Convert.ToDouble(clickedCell.Value), 2);
                                }
                                else
                                {
                                    clickedCell.Value = 1D;
                                    e.Row.Cells["TotalHoursColumn"].Value = Math.Round(Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value)
                                        + (1D), 2);
                                }
                                // Time given back to another calendar by the overlap trim is taken
                                // off both the cell and the total, so a full hour trimmed by 0.5
                                // shows 0.5.
                                if (stopFollowing7_30 || stopFollowing8)
                                {
                                    clickedCell.Value = Convert.ToDouble(clickedCell.Value) - res;
                                    e.Row.Cells["TotalHoursColumn"].Value = Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) - res;
                                }
                            }
                            else
                            {
                                // Removing a full hour halves it. The cell shows 0.5 and the total
                                // drops by hours - 0.5, which is 0.5 for a 1 and 0.25 for a 0.75.
                                if (hours == 1 || 
                                    (hours > 0.5 &&
                                         (_followingTimeModified1 && (hours == Math.Round(dayExceptionDb.Shift1End.Value.Minute / 60.0, 2))
                                        || (hours > 0.5 && _followingTimeModified2 && (hours == Math.Round(dayExceptionDb.Shift2End.Value.Minute / 60.0, 2)))
                                        || (_clickedTimeModified1 && (hours == Math.Round((60 - dayExceptionDb.Shift1Start.Value.Minute) / 60.0, 2)))
                                        || (_clickedTimeModified2 && (hours == Math.Round((60 - dayExceptionDb.Shift2Start.Value.Minute) / 60.0, 2))))))
                                {
                                    clickedCell.Value = 0.5;
                                    e.Row.Cells["TotalHoursColumn"].Value = Math.Round(Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value)
                                                - (hours - 0.5), 2);
                                    if (stopFollowing7_30 || stopFollowing8)
                                    {
                                        clickedCell.Value = Convert.ToDouble(clickedCell.Value) - res;
                                        e.Row.Cells["TotalHoursColumn"].Value = Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) - res;
                                    }
                                }
                                else
                                {
                                    if (hours == 1 && i == _last_column)
                                    {
                                        clickedCell.Value = 0.5;
                                        e.Row.Cells["TotalHoursColumn"].Value = Math.Round(Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) - 0.5, 2);
                                        if (stopFollowing7_30 || stopFollowing8)
                                        {
                                            clickedCell.Value = Convert.ToDouble(clickedCell.Value) - res;
                                            e.Row.Cells["TotalHoursColumn"].Value = Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) - res;
                                        }
                                    }
                                    else
                                    {
                                        // A part hour is cleared: the cell goes to 0, turns white,
                                        // and the total drops by its old value.
                                        clickedCell.Value = 0D;
                                        clickedCell.Appearance.BackColor = Color.White;
                                        e.Row.Cells["TotalHoursColumn"].Value = Math.Round(Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) - hours, 2);
                                        if (stopFollowing7_30 || stopFollowing8)
                                        {
                                            clickedCell.Value = Convert.ToDouble(clickedCell.Value) - res;
                                            e.Row.Cells["TotalHoursColumn"].Value = Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) - res;
                                        }
                                    }
                                }
                            }

                            //fixes problems with last cell
                            if (Convert.ToDouble(clickedCell.Value) == 0.98 && firstHour == 23)
                            {
                                // At hour 23 the next-hour boundary is 23:59, and 59/60 rounds to
                                // 0.98. Such a cell is shown as a full 1, and the missing 0.02 is
                                // added to the total.
                                clickedCell.Value = 1D;
                                e.Row.Cells["TotalHoursColumn"].Value = Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) + 0.02;
                            }
                            // Commits the row's changed cell values to the grid's data source.
                            e.Row.Update();
                        }                        
                    }
                }
            }
            // Common exit for every path that did not return early, including clicks outside the
            // time columns and views other than the table views.
            Program.SetProgressBarValue(1);
            Program.DecWaitCursor();
        }

    }
}
