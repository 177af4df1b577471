/*
 * Handles a double-click on a time cell of the presence grid's table view. It adds, extends,
 * trims, splits, merges or removes the employee's recorded work periods (realities) for that day
 * and hour, then updates the grid. It first checks that the row is an editable reality row, that
 * the user may edit its calendar, and that the work centre has a calendar day for the date. The
 * clicked cell and its neighbours, whose values mean empty (0), full (1) or partial (anything
 * else), then pick one of many cases; each case finds a period through FindScheduleRealities or a
 * direct DAO listing and records in iMovedWay how it is to be written. A second phase clips the
 * new span against periods on other calendars, performs the write, and on success moves the cell
 * from empty to full to half to empty while adjusting the row's total hours. The shared progress
 * bar and wait cursor are raised on entry and restored on each return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinEditors;
using NeoUtils;

using IntegraDBAccess;
using IntegraDBAccess.Core;
using integradbaccess.util;
using integradbaccess.DataAccess;
using integradbaccess.Core;
using integradbaccess.Domain;

namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlForm : Form
    {        

        #region EVENT FUNCTIONS

        #region NeoUltraGrid1_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        /// <summary>
        /// Runs once per double-click on a grid row. The sender is the grid, and its ActiveCell is
        /// the cell that was clicked; e supplies the row whose hidden cells carry the employee,
        /// calendar, date, type and status. Nothing is returned. All effects are database writes
        /// made through the DAO classes and the InsertNewEmployeeReality and EditScheduleReality
        /// helpers, followed by changes to the clicked cell, the row's TotalHoursColumn and the
        /// row's colouring through FindDifferencesInReality.
        /// </summary>
        private void neoUltraGrid1_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            Log.Write("PresenceControlForm.neoUltraGrid1_rowDoubleClickEvent()", Log.DEBUG);
            // iColumn is the clicked column index, iCalendar the working calendar ID read from the
            // row, and iEmp the employee ID. iFirstHourMark is the clicked hour, called h in the
            // comments below; the code gives hours 0 and 22–23 special edge handling when it
            // builds the hour bounds.
            int iColumn, iCalendar, iEmp, iFirstHourMark;
            string sTypeOfRow, sStatus;
            bool bMoved = false;
            // These hold grid cell values for one hour each. 0 means nothing recorded in that hour
            // and 1 a full hour; any other value, such as 0.5 after a second click or a fraction
            // left by a discount, counts as a partial hour. dCellSlot is the clicked cell and
            // dLeftSlot and dRightSlot are its neighbours. Every slot comparison below tests only
            // for exactly 0 or exactly 1, so all other values fall into the partial branches.
            double dCellSlot, dLeftSlot, dRightSlot;
            DateTime dDate;
            // Hour bounds are built on 1 January 1900 around the clicked hour h. dCell_Start is
            // h:00, dNewLeft_Start is (h−1):00, dNewRight_Start is (h+1):00 and dNewRight_End is
            // (h+2):00, with the edge values set once h is known.
            DateTime dCell_Start = new DateTime(), dNewLeft_Start = new DateTime(), dNewRight_Start = new DateTime(), dNewRight_End = new DateTime();
            // dNew_Start and dNew_End are the span to insert in way 0 or 3, or the new bounds
            // given to the chosen period in way 1; the discount step may clip them before they are
            // written.
            DateTime dNew_Start = new DateTime(), dNew_End = new DateTime();

            // These lists receive the results of each case's searches. They are reassigned from
            // case to case, so only the searches made inside the chosen case matter.
            List<Orh_Sch_EmployeeScheduleReality> EmployeeScheduleRealities = new List<Orh_Sch_EmployeeScheduleReality>();
            // ScheduleReality is the single period that phase 2 edits (way 1), deletes or zeroes
            // (way 2), or splits (way 4). It stays null until a case picks one, and several checks
            // rely on that.
            Orh_Sch_EmployeeScheduleReality ScheduleReality = null;
            // ScheduleReality_Left and ScheduleReality_Right are the two periods on either side of
            // the clicked hour. Way 3 deletes both and replaces them with one merged span.
            Orh_Sch_EmployeeScheduleReality ScheduleReality_Left = null;
            Orh_Sch_EmployeeScheduleReality ScheduleReality_Right = null;

            // For way 4 these hold the two pieces a period is split into: the left piece runs from
            // its start to h:30 and the right piece from h+1 to its end. For way 3 they are
            // overwritten with the two merged periods' own spans, so those spans can be inserted
            // again if the merged insert fails.
            DateTime dOldLeft_Start = new DateTime(), dOldLeft_End = new DateTime(), dOldRight_Start = new DateTime(), dOldRight_End = new DateTime();
            // iMovedWay names the write made in phase 2. 0 inserts dNew_Start–dNew_End. 1 edits
            // ScheduleReality to those bounds. 2 deletes ScheduleReality, or zeroes it when it is
            // the only period of the day in this calendar. 3 deletes the left and right periods
            // and inserts one merged span. 4 deletes ScheduleReality and inserts the two dOld
            // pieces.
            int iMovedWay = 0;
            List<Orh_Sch_EmployeeScheduleReality> ListTemp = new List<Orh_Sch_EmployeeScheduleReality>();

            // Raises the shared wait-cursor count and progress bar. Each return below first sets
            // the bar to 1.00 and calls DecWaitCursor, so the count is brought back down on every
            // early exit as well as at the end.
            Program.IncWaitCursor();
            Program.SetProgressBarValue(0.10);    
        
            // Only the table view is handled. In any other view the handler does nothing except
            // reset the progress bar and cursor at the end.
            if (_selectedView == TABLE_VIEW)
            {
                // The calendar ID in the row is used first to load the working calendar and find
                // the work centre linked to it.
                iCalendar = Convert.ToInt32(e.Row.Cells["CalendarIDColumn"].Value);

                Orh_Hol_WorkingCalendar WorkingCalendar;
                R_Hol_WorkingCalendar_WorkCenter R_WorkingCalendar_WorkCenter;

                using (new NHSession())
                {
                    // The loaded calendar is used only as the key for the work-centre link lookup
                    // on the next line.
                    WorkingCalendar = new Orh_Hol_WorkingCalendarDao().Load(iCalendar);
                    // The work centre linked to this calendar is used later for both the
                    // permission message and the calendar-day lookup. If no link exists,
                    // R_WorkingCalendar_WorkCenter stays unset and the edit is refused before
                    // those later lines run.
                    new R_Hol_WorkingCalendar_WorkCenterDao().TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(WorkingCalendar, out R_WorkingCalendar_WorkCenter);
                }

                #region ULTRAGRID - DOUBLECLICK on TIMELINE CELL controls the EVENT that CAPTURE related variables.
                // The active cell is the one the double-click landed on. With no active cell the
                // handler makes no change and only restores the cursor at the end.
                UltraGridCell cell = ((UltraGrid)sender).ActiveCell;
                if (cell != null)
                {
                    // Time columns begin at index 10 and run to LAST_TIME_COLUMN, one column per
                    // hour. This scan finds the first visible one and stores it, with its hour
                    // (index minus 10), in the form's fields. For example, if columns 10–16 are
                    // hidden, _first_column becomes 17 and _first_hour 7.
                    for (int j = 10; j <= LAST_TIME_COLUMN; j++)
                    {
                        UltraGridColumn col = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[j];
                        if (col.Hidden == false) 
                        { 
                            _first_column = j;
                            _first_hour = _first_column - 10;
                            break; 
                        }
                    }
                    // The same scan from the right end sets _last_column and _last_hour on the
                    // form; this handler does not read them again.
                    for (int j = LAST_TIME_COLUMN; j >= 10; j--)
                    {
                        UltraGridColumn col = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[j];
                        if (col.Hidden == false)
                        { 
                            _last_column = j;
                            _last_hour = _last_column - 10;
                            break; 
                        }
                    }

                    Program.SetProgressBarValue(0.20);    

                    #region FIRST - Control and queries related to RowClicked and ColumnClicked 
                    iColumn = cell.Column.Index;
                    // Clicks outside the time columns, for example on a name or date column, fall
                    // through to the final reset without any change.
                    if (iColumn >= 10 && iColumn <= LAST_TIME_COLUMN)
                    {
                        // The row type and status decide whether the row may be edited. Only
                        // reality rows pass; any other row type gets the "planning not editable"
                        // message at the end of this branch.
                        sTypeOfRow = e.Row.Cells["TypeOfRowColumn"].Value.ToString();
                        sStatus = e.Row.Cells["StatusColumn"].Value.ToString();
                        #region MAIN if
                        bMoved = false;
                        if (sTypeOfRow == PresenceControlForm_str_strReality)
                        {
                            // Rows still in process can be edited by any user, and type-1 users
                            // may also edit rows in other statuses. Type-0 users with any other
                            // status go to the else branch, which reports verified or sent rows
                            // and ends silently for the rest.
                            if (sStatus == _inProcess || _typeOfUser == 1)
                            {
                                // dCellSlot is the current value of the clicked hour. It selects
                                // the case below and, at the end, decides the new value written
                                // back to the cell.
                                dCellSlot = Convert.ToDouble(cell.Value);
                                // dDate is the row's calendar day. Every search and write below is
                                // for this one day, while the hour bounds carry only a time of
                                // day.
                                dDate = Convert.ToDateTime(e.Row.Cells["DateColumn"].Value);
                                if (R_WorkingCalendar_WorkCenter == null)
                                {
                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                    Program.SetProgressBarValue(1.00);
                                    Program.DecWaitCursor();
                                    return;
                                }
                                // The calendar ID is read again from the same cell, so iCalendar
                                // keeps the value already used for the work-centre lookup.
                                iCalendar = Convert.ToInt32(e.Row.Cells["CalendarIDColumn"].Value);

                                // Type-0 users may edit only calendars listed in _userCalendars.
                                // For any other calendar, the linked work centre's name replaces
                                // $CENTER$ in the message and the edit is refused.
                                if (_typeOfUser == 0)
                                {
                                    if (_userCalendars.Contains(iCalendar) == false)
                                    {
                                        using (new NHSession())
                                        {
                                            Gen_AdministrationItem WorkCenter = new Gen_AdministrationItemDao().Load(R_WorkingCalendar_WorkCenter.WorkCenterID);

                                            // The work centre is loaded by the ID taken from the
                                            // calendar link, only so that its name can appear in
                                            // the message.
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strNotAllowedToEditReality.Replace("$CENTER$", WorkCenter.Name));
                                        }
                                        Program.SetProgressBarValue(1.00);
                                        Program.DecWaitCursor(); 
                                        return;
                                    }
                                }

                                List<Orh_Hol_WorkingCalendarsDay> WorkingCalendarsDays;
                                using (new NHSession())
                                {
                                    // Asks for the work centre's calendar days from dDate to
                                    // dDate, that is, the clicked day only. A null result and an
                                    // empty result are handled the same way: the day has no
                                    // calendar, the message shows the date in place of $DAY$, and
                                    // the edit stops.
                                    WorkingCalendarsDays = new Orh_Hol_WorkingCalendarsDayDao().ListByDates(R_WorkingCalendar_WorkCenter.WorkCenterID, dDate, dDate);

                                    if (WorkingCalendarsDays == null)
                                    {
                                        NeoMessage.ShowInfo("", PresenceControlForm_str_strNoCalendar.Replace("$DAY$", dDate.ToShortDateString()));
                                        Program.SetProgressBarValue(1.00);
                                        Program.DecWaitCursor();
                                        return;
                                    }

                                    if (WorkingCalendarsDays.Count == 0)
                                    {
                                        NeoMessage.ShowInfo("", PresenceControlForm_str_strNoCalendar.Replace("$DAY$", dDate.ToShortDateString()));
                                        Program.SetProgressBarValue(1.00);
                                        Program.DecWaitCursor();
                                        return;
                                    }
                                }

                                // The employee ID from the row identifies whose periods are
                                // searched and written from here on.
                                iEmp = Convert.ToInt32(e.Row.Cells["EmpIDColumn"].Value);
                                Convert.ToInt32(e.Row.Cells["RequestIDColumn"].Value);
                                // h is computed as iColumn − _first_column + _first_hour. Since
                                // _first_hour was set to _first_column − 10, this reduces to
                                // iColumn − 10 whichever columns are hidden. For example, column
                                // 18 gives h = 8 and dCell_Start 08:00.
                                iFirstHourMark = iColumn - _first_column + _first_hour;
                                // All hour bounds are built on the same date, 1 January 1900, so
                                // they differ from each other only by time of day.
                                dCell_Start = new DateTime(1900, 1, 1, iFirstHourMark, 0, 0);
                                // At h = 0 there is no previous hour, so dNewLeft_Start keeps the
                                // default DateTime of year 1. Any time on 1 January 1900 compares
                                // greater than it, so tests such as er.Start > dNewLeft_Start pass
                                // for such values.
                                if (iFirstHourMark == 0) 
                                    dNewLeft_Start = new DateTime(); //empty
                                else
                                    dNewLeft_Start = new DateTime(1900, 1, 1, (iFirstHourMark - 1), 0, 0);
                                // At h = 23 the next-hour bound is set to 23:59 instead of 24:00,
                                // which a DateTime hour cannot hold. A new period placed in the
                                // 23:00 cell therefore runs 23:00–23:59.
                                if (iFirstHourMark == 23)
                                    dNewRight_Start = new DateTime(1900, 1, 1, iFirstHourMark, 59, 0);
                                else
                                    dNewRight_Start = new DateTime(1900, 1, 1, (iFirstHourMark + 1), 0, 0);
                                // dNewRight_End is two hours on from h: h = 8 gives 10:00, h = 22
                                // gives 23:59, and h = 23 gives the default year-1 DateTime. That
                                // default is earlier than any 1900 time, so er.End < dNewRight_End
                                // fails and er.End >= dNewRight_End holds for such periods.
                                if (iFirstHourMark < 22)
                                    dNewRight_End = dCell_Start.AddHours(2);
                                else if (iFirstHourMark == 22) 
                                    dNewRight_End = new DateTime(1900, 1, 1, 23, 59, 0);
                                else 
                                    dNewRight_End = new DateTime(); //empty

                                Program.SetProgressBarValue(0.30);    

                                // The first and last time columns have only one neighbour, so each
                                // gets its own table of cases; the columns between them read both
                                // neighbours.
                                if (iColumn == 10)
                                {
                                    #region FIRST COLUMN
                                    // In the first column only the right neighbour is read. Region
                                    // names here give (clicked cell, right cell), with 2 standing
                                    // for any partial value.
                                    dRightSlot = Convert.ToDouble(e.Row.Cells[iColumn + 1].Value);

                                    // With the clicked first-column cell empty, the handler either
                                    // inserts a fresh hour or joins the hour to the period on its
                                    // right.
                                    if (dCellSlot == 0)
                                    {
                                        if (dRightSlot == 0)
                                        {
                                            #region (0, 0)
                                            // With both cells empty, a one-hour period from h:00
                                            // to (h+1):00 is inserted; at h = 0 that is
                                            // 00:00–01:00.
                                            iMovedWay = 0;
                                            dNew_Start = dCell_Start;
                                            dNew_End = dNewRight_Start;
                                            #endregion                                        
                                        }
                                        else if (dRightSlot == 1)
                                        {
                                            #region (0, 1)
                                            // A full right neighbour belongs to a period starting
                                            // at h+1. The CP search from dNewRight_Start with an
                                            // open end must return exactly one such period, and
                                            // its start is pulled back to h so it also covers the
                                            // clicked hour. Type-0 users pass 'C' as the status
                                            // argument; type-1 users pass null.
                                            iMovedWay = 1;
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, null, 'C', status_type.CP);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, null, null, status_type.CP);
                                            if (EmployeeScheduleRealities.Count == 1)
                                            {
                                                ScheduleReality = EmployeeScheduleRealities[0];
                                                // A one-item result whose entry is null is treated
                                                // like a failed search and refuses the edit.
                                                if (ScheduleReality != null)
                                                {
                                                    dNew_Start = dCell_Start;
                                                    dNew_End = ScheduleReality.End;
                                                }
                                                else
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            #region (0, 2)
                                            // A partial right neighbour may belong to a period
                                            // starting exactly at h+1 or to one beginning later in
                                            // that hour. Only a single Fixed result over h+1..h+2
                                            // that starts exactly at h+1 is extended back to h. In
                                            // every other outcome a separate one-hour period is
                                            // inserted and the two periods stay apart.
                                            bool bFound = false;
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, dNewRight_End, 'C', status_type.Fixed);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, dNewRight_End, null, status_type.Fixed);
                                        
                                            // The result must be the only one and must start
                                            // exactly at h+1, so that moving its start to h leaves
                                            // neither a gap nor an overlap with the clicked hour.
                                            if (EmployeeScheduleRealities.Count == 1 && EmployeeScheduleRealities[0].Start == dNewRight_Start)
                                            {
                                                iMovedWay = 1;
                                                ScheduleReality = EmployeeScheduleRealities[0];
                                                dNew_Start = dCell_Start;
                                                dNew_End = ScheduleReality.End;
                                                bFound = true;
                                            }

                                            if (!bFound)
                                            {
                                                iMovedWay = 0;
                                                dNew_Start = dCell_Start;
                                                dNew_End = dNewRight_Start;
                                            }
                                            #endregion
                                        }
                                    }
                                    else if (dCellSlot == 1)
                                    {
                                        #region (1, x)
                                        // For a full clicked cell, the period covering it is
                                        // sought from h. The search is bounded at h+1 when the
                                        // right cell is empty and left open-ended when the right
                                        // cell is occupied, because then the period may run past
                                        // h+1.
                                        if (dRightSlot == 0)
                                        {
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.CP);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.CP);
                                        }
                                        else
                                        {
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, null, 'C', status_type.CP);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, null, null, status_type.CP);
                                        }
                                        // Exactly one period must match. Its start moves 30
                                        // minutes later, keeping only the second half of the hour,
                                        // which the grid then shows as 0.5. Example: 00:00–01:00
                                        // becomes 00:30–01:00.
                                        if (EmployeeScheduleRealities.Count == 1)
                                        {
                                            iMovedWay = 1;
                                            ScheduleReality = EmployeeScheduleRealities[0];
                                            dNew_Start = ScheduleReality.Start.AddMinutes(30);
                                            dNew_End = ScheduleReality.End;
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                        #endregion
                                    }
                                    else if (dRightSlot == 0)
                                    {
                                        #region (2, 0)
                                        // With a partial clicked cell and an empty right cell, the
                                        // single Inside result over h..h+1 is the period that
                                        // phase 2 removes (way 2).
                                        if (_typeOfUser == 0)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                        else if (_typeOfUser == 1)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                        // Zero or several Inside results both refuse the edit with
                                        // the generic error.
                                        if (EmployeeScheduleRealities.Count == 1)
                                        {
                                            iMovedWay = 2;
                                            ScheduleReality = EmployeeScheduleRealities[0];
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                        #endregion
                                    }
                                    else if (dRightSlot == 1)
                                    {
                                        #region (2, 1)
                                        // A partial clicked cell next to a full right cell: first
                                        // a single Inside result over h..h+1 is taken and removed
                                        // in phase 2.
                                        bool bFound = false;
                                        if (_typeOfUser == 0)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                        else if (_typeOfUser == 1)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                        if (EmployeeScheduleRealities.Count == 1)
                                        {
                                            iMovedWay = 2;
                                            ScheduleReality = EmployeeScheduleRealities[0];
                                            bFound = true;
                                        }
                                        if (!bFound)
                                        {
                                            // If no period lies wholly inside the hour, look for
                                            // one that starts in it and reaches into the next hour.
                                            // Its start moves to h+1, so this hour is cleared.
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Ending);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Ending);
                                            // Any non-empty Ending result is accepted, and the
                                            // first in the list is the one moved. Example at h =
                                            // 0: 00:30–02:00 becomes 01:00–02:00, and the clicked
                                            // cell is emptied.
                                            if (EmployeeScheduleRealities.Count > 0)
                                            {
                                                iMovedWay = 1;
                                                ScheduleReality = EmployeeScheduleRealities[0];
                                                dNew_Start = dNewRight_Start;
                                                dNew_End = ScheduleReality.End;
                                                bFound = true;
                                            }
                                        }
                                        if (!bFound)
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        #region (2, 2)
                                        // Both cells are partial. A single Inside result is
                                        // removed; failing that, the day's periods in this
                                        // calendar are scanned directly with an explicit time
                                        // test.
                                        bool bFound = false;
                                        if (_typeOfUser == 0)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                        else if (_typeOfUser == 1)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                        if (EmployeeScheduleRealities.Count == 1)
                                        {
                                            iMovedWay = 2;
                                            ScheduleReality = EmployeeScheduleRealities[0];
                                            bFound = true;
                                        }
                                        if (!bFound)
                                        {
                                            using (new NHSession())
                                            {
                                                // The listing is limited to the employee, dDate and
                                                // iCalendar; the loop below applies the time test
                                                // itself.
                                                EmployeeScheduleRealities = new Orh_Sch_EmployeeScheduleRealityDao().ListByEmployeeByDateRangeByWorkingCalendar(iEmp, dDate, dDate, iCalendar);
                                            }
                                            if (EmployeeScheduleRealities.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in EmployeeScheduleRealities)
                                                {
                                                    // The scan accepts a period that starts after h and
                                                    // at or before h+1, and ends after h+1 but before
                                                    // h+2. Its start is then moved to h+1, which empties
                                                    // the clicked hour. Example at h = 0: 00:30–01:30
                                                    // becomes 01:00–01:30.
                                                    if (er.Start > dCell_Start && er.Start <= dNewRight_Start && er.End > dNewRight_Start && er.End < dNewRight_End)
                                                    {
                                                        ScheduleReality = er;
                                                        bFound = true;
                                                        iMovedWay = 1;
                                                        dNew_Start = dNewRight_Start;
                                                        dNew_End = er.End;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!bFound)
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                        #endregion
                                    }
                                    #endregion
                                }
                                else if (iColumn == LAST_TIME_COLUMN)
                                {
                                    #region LAST COLUMN
                                    // In the last column only the left neighbour is read. Region
                                    // names here give the two values in screen order, (left cell,
                                    // clicked cell), with 2 standing for any partial value.
                                    dLeftSlot = Convert.ToDouble(e.Row.Cells[iColumn - 1].Value);

                                    if (dCellSlot == 0)
                                    {
                                        if (dLeftSlot == 0)
                                        {
                                            #region (0, 0)
                                            // With the left cell empty too, a one-hour period
                                            // h:00–(h+1):00 is inserted. If this column is hour
                                            // 23, the period ends at 23:59.
                                            iMovedWay = 0;
                                            dNew_Start = dCell_Start;
                                            dNew_End = dNewRight_Start;
                                            #endregion
                                        }
                                        else if (dLeftSlot == 1)
                                        {
                                            #region (1, 0)
                                            // The full left neighbour belongs to a period ending
                                            // at h. The CP search with an open start and end
                                            // dCell_Start must return exactly one such period, and
                                            // its end is pushed to h+1.
                                            iMovedWay = 1;
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, null, dCell_Start, 'C', status_type.CP);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, null, dCell_Start, null, status_type.CP);
                                            if (EmployeeScheduleRealities.Count == 1)
                                            {
                                                ScheduleReality = EmployeeScheduleRealities[0];
                                                if (ScheduleReality != null)
                                                {
                                                    dNew_Start = ScheduleReality.Start;
                                                    dNew_End = dNewRight_Start;
                                                }
                                                else
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            #region (2, 0)
                                            // A partial left neighbour is joined only if a single
                                            // Ending result over h−1..h ends exactly at h.
                                            // Otherwise a separate one-hour period is inserted.
                                            bool bFound = false;
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewLeft_Start, dCell_Start, 'C', status_type.Ending);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewLeft_Start, dCell_Start, null, status_type.Ending);
                                            if (EmployeeScheduleRealities.Count == 1 && EmployeeScheduleRealities[0].End == dCell_Start)
                                            {
                                                iMovedWay = 1;
                                                ScheduleReality = EmployeeScheduleRealities[0];
                                                dNew_Start = ScheduleReality.Start;
                                                dNew_End = dNewRight_Start;
                                                bFound = true;
                                            }
                                            if (!bFound)
                                            {
                                                iMovedWay = 0;
                                                dNew_Start = dCell_Start;
                                                dNew_End = dNewRight_Start;
                                            }
                                            #endregion
                                        }
                                    }
                                    else if (dCellSlot == 1)
                                    {
                                        // Full clicked cell with an empty left cell: the single
                                        // period over h..h+1 is cut back to its first half hour.
                                        // Example: 08:00–09:00 becomes 08:00–08:30.
                                        if (dLeftSlot == 0)
                                        {
                                            #region (0, 1)
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.CP);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.CP);
                                            if (EmployeeScheduleRealities.Count == 1)
                                            {
                                                iMovedWay = 1;
                                                ScheduleReality = EmployeeScheduleRealities[0];
                                                dNew_Start = ScheduleReality.Start;
                                                dNew_End = ScheduleReality.Start.AddMinutes(30);
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            #region (1, 1) / (2, 1)
                                            // With the left cell occupied, the period reaching
                                            // into the clicked hour is found by an open-start CP
                                            // search ending at h+1. Its end is set to h:30,
                                            // keeping the first half of the hour. Example at h =
                                            // 21: 20:00–22:00 becomes 20:00–21:30.
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, null, dNewRight_Start, 'C', status_type.CP);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, null, dNewRight_Start, null, status_type.CP);
                                            if (EmployeeScheduleRealities.Count == 1)
                                            {
                                                iMovedWay = 1;
                                                ScheduleReality = EmployeeScheduleRealities[0];
                                                dNew_Start = ScheduleReality.Start;
                                                dNew_End = dCell_Start.AddMinutes(30);
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                            #endregion
                                        }
                                    }
                                    else if (dLeftSlot == 0)
                                    {
                                        #region (0, 2)
                                        // Partial clicked cell with an empty left cell: the single
                                        // Inside result is deleted in phase 2.
                                        if (_typeOfUser == 0)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                        else if (_typeOfUser == 1)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                        if (EmployeeScheduleRealities.Count == 1)
                                        {
                                            iMovedWay = 2;
                                            ScheduleReality = EmployeeScheduleRealities[0];
                                        }
                                        else
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                        #endregion
                                    }
                                    else if (dLeftSlot == 1)
                                    {
                                        #region (1, 2)
                                        // Partial clicked cell after a full left cell. A single
                                        // Inside result is removed first. Otherwise the first
                                        // Fixed result over h..h+1 keeps its start and has its end
                                        // cut back to h.
                                        bool bFound = false;
                                        if (_typeOfUser == 0)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                        else if (_typeOfUser == 1)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                        if (EmployeeScheduleRealities.Count == 1)
                                        {
                                            iMovedWay = 2;
                                            ScheduleReality = EmployeeScheduleRealities[0];
                                            bFound = true;
                                        }
                                        if (!bFound)
                                        {
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Fixed);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Fixed);
                                            if (EmployeeScheduleRealities.Count > 0)
                                            {
                                                iMovedWay = 1;
                                                ScheduleReality = EmployeeScheduleRealities[0];
                                                dNew_Start = ScheduleReality.Start;
                                                dNew_End = dCell_Start;
                                                bFound = true;
                                            }
                                        }
                                        if (!bFound)
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        #region (2, 2)
                                        // Both cells are partial. A single Inside result is
                                        // removed; otherwise the day's periods in this calendar
                                        // are scanned directly.
                                        bool bFound = false;
                                        if (_typeOfUser == 0)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                        else if (_typeOfUser == 1)
                                            EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                        if (EmployeeScheduleRealities.Count == 1)
                                        {
                                            iMovedWay = 2;
                                            ScheduleReality = EmployeeScheduleRealities[0];
                                            bFound = true;
                                        }
                                        if (!bFound)
                                        {
                                            using (new NHSession())
                                            {
                                                EmployeeScheduleRealities = new Orh_Sch_EmployeeScheduleRealityDao().ListByEmployeeByDateRangeByWorkingCalendar(iEmp, dDate, dDate, iCalendar);
                                            }
                                            if (EmployeeScheduleRealities.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in EmployeeScheduleRealities)
                                                {
                                                    // The scan accepts a period starting after h−1 but
                                                    // before h and ending after h and at or before h+1,
                                                    // then ends it at h. Example at h = 23: 22:30–23:30
                                                    // becomes 22:30–23:00; the end bound there is 23:59.
                                                    if (er.End > dCell_Start && er.End <= dNewRight_Start && er.Start > dNewLeft_Start && er.Start < dCell_Start)
                                                    {
                                                        ScheduleReality = er;
                                                        bFound = true;
                                                        iMovedWay = 1;
                                                        dNew_Start = er.Start;
                                                        dNew_End = dCell_Start;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!bFound)
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                        #endregion
                                    }
                                    #endregion
                                }
                                else if (iColumn > 10 && iColumn < LAST_TIME_COLUMN)
                                {
                                    #region MIDDLE COLUMNS
                                    // Middle columns read both neighbours. The case is chosen by
                                    // the clicked value first, then by the left value, then by the
                                    // right value.
                                    dLeftSlot = Convert.ToDouble(e.Row.Cells[iColumn - 1].Value);
                                    dRightSlot = Convert.ToDouble(e.Row.Cells[iColumn + 1].Value);

                                    // With the clicked cell empty, the neighbours decide whether
                                    // to insert a new hour, extend a neighbouring period into it,
                                    // or merge two periods across the gap.
                                    if (dCellSlot == 0)
                                    {
                                        #region EMPTY CELL
                                        if (dLeftSlot == 0)
                                        {
                                            if (dRightSlot == 0)
                                            {
                                                #region (0, 0)
                                                // Both neighbours empty: an isolated one-hour period
                                                // is inserted. Example: h = 8 gives 08:00–09:00.
                                                iMovedWay = 0;
                                                dNew_Start = dCell_Start;
                                                dNew_End = dNewRight_Start;
                                                #endregion
                                            }
                                            else if (dRightSlot == 1)
                                            {
                                                #region (0, 1)
                                                // Right neighbour full: the period starting at h+1
                                                // is extended back to h. Example at h = 8:
                                                // 09:00–11:00 becomes 08:00–11:00. Exactly one such
                                                // period is required.
                                                iMovedWay = 1;
                                                if (_typeOfUser == 0)
                                                    EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, null, 'C', status_type.CP);
                                                else if (_typeOfUser == 1)
                                                    EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, null, null, status_type.CP);
                                                if (EmployeeScheduleRealities.Count == 1)
                                                {
                                                    ScheduleReality = EmployeeScheduleRealities[0];
                                                    if (ScheduleReality != null)
                                                    {
                                                        dNew_Start = dCell_Start;
                                                        dNew_End = ScheduleReality.End;
                                                    }
                                                    else
                                                    {
                                                        NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                        Program.SetProgressBarValue(1.00);
                                                        Program.DecWaitCursor();
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                                #endregion
                                            }
                                            else
                                            {
                                                #region (0, 2)
                                                // At h = 23 there is no later hour to search, so a
                                                // plain period is inserted. Otherwise the Inside
                                                // results over h+1..h+2 are scanned for one starting
                                                // exactly at h+1, which is extended back to h. A
                                                // result with no such period also falls back to
                                                // insertion.
                                                bool bSearch = true;
                                                bool bFound = false;
                                                if (iFirstHourMark == 23)
                                                    bSearch = false;
                                                if (bSearch)
                                                {
                                                    if (_typeOfUser == 0)
                                                        EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, dNewRight_End, 'C', status_type.Inside);
                                                    else if (_typeOfUser == 1)
                                                        EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, dNewRight_End, null, status_type.Inside);

                                                    // An empty Inside result clears bSearch, which leads
                                                    // to insertion just as a list with no period
                                                    // starting at h+1 does.
                                                    if (EmployeeScheduleRealities.Count > 0)
                                                    {
                                                        foreach (Orh_Sch_EmployeeScheduleReality er in EmployeeScheduleRealities)
                                                        {
                                                            if (er.Start == dNewRight_Start)
                                                            {
                                                                ScheduleReality = er;
                                                                dNew_Start = dCell_Start;
                                                                dNew_End = ScheduleReality.End;
                                                                bFound = true;
                                                                break;
                                                            }
                                                        }
                                                        if (bFound)
                                                            iMovedWay = 1;
                                                    }
                                                    else
                                                        bSearch = false;
                                                }
                                                if (!bSearch || !bFound)
                                                {
                                                    iMovedWay = 0;
                                                    dNew_Start = dCell_Start;
                                                    dNew_End = dNewRight_Start;
                                                }
                                                #endregion
                                            }
                                        }
                                        else if (dLeftSlot == 1)
                                        {
                                            if (dRightSlot == 0)
                                            {
                                                #region (1, 0)
                                                // Left full, right empty: the end of the period
                                                // ending at h is pushed out to h+1. Example at h =
                                                // 8: 06:00–08:00 becomes 06:00–09:00.
                                                iMovedWay = 1;
                                                if (_typeOfUser == 0)
                                                    EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, null, dCell_Start, 'C', status_type.CP);
                                                else if (_typeOfUser == 1)
                                                    EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, null, dCell_Start, null, status_type.CP);

                                                if (EmployeeScheduleRealities.Count == 1)
                                                {
                                                    ScheduleReality = EmployeeScheduleRealities[0];
                                                    if (ScheduleReality != null)
                                                    {
                                                        dNew_Start = ScheduleReality.Start;
                                                        dNew_End = dNewRight_Start;
                                                    }
                                                    else
                                                    {
                                                        NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                        Program.SetProgressBarValue(1.00);
                                                        Program.DecWaitCursor();
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                                #endregion
                                            }
                                            else if (dRightSlot == 1)
                                            {
                                                #region (1, 1)
                                                // Both neighbours full, so the clicked hour is the
                                                // only break between two periods. One period ending
                                                // at h and one starting at h+1 are each looked up,
                                                // and phase 2 replaces them with a single span.
                                                // Example at h = 8: 06:00–08:00 and 09:00–11:00
                                                // become 06:00–11:00.
                                                iMovedWay = 3;
                                                EmployeeScheduleRealities = new List<Orh_Sch_EmployeeScheduleReality>();
                                                ListTemp = new List<Orh_Sch_EmployeeScheduleReality>();
                                                if (_typeOfUser == 0)
                                                {
                                                    EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, null, dCell_Start, 'C', status_type.CP);
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, null, 'C', status_type.CP);
                                                }
                                                else if (_typeOfUser == 1)
                                                {
                                                    EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, null, dCell_Start, null, status_type.CP);
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, null, null, status_type.CP);
                                                }

                                                // If either side returns zero or several periods,
                                                // the merge is refused with the generic error.
                                                if (EmployeeScheduleRealities.Count == 1 && ListTemp.Count == 1)
                                                {
                                                    ScheduleReality_Left = EmployeeScheduleRealities[0];
                                                    ScheduleReality_Right = ListTemp[0];
                                                    dNew_Start = ScheduleReality_Left.Start;
                                                    dNew_End = ScheduleReality_Right.End;
                                                }
                                                else
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                                #endregion
                                            }
                                            else
                                            {
                                                #region (1, 2)
                                                // Left full, right partial. The left period ending
                                                // at h is required. The right one is joined only if
                                                // a Fixed result over h+1..h+2 starts exactly at
                                                // h+1: a single result is checked directly, and with
                                                // several, the first starting at h+1 is taken.
                                                bool bFound = false;
                                                EmployeeScheduleRealities = new List<Orh_Sch_EmployeeScheduleReality>();
                                                ListTemp = new List<Orh_Sch_EmployeeScheduleReality>();

                                                if (_typeOfUser == 0)
                                                    EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, null, dCell_Start, 'C', status_type.CP);
                                                else if (_typeOfUser == 1)
                                                    EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, null, dCell_Start, null, status_type.CP);

                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, dNewRight_End, 'C', status_type.Fixed);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, dNewRight_End, null, status_type.Fixed);

                                                if (EmployeeScheduleRealities.Count == 1)
                                                {
                                                    ScheduleReality_Left = EmployeeScheduleRealities[0];
                                                    if (ListTemp.Count == 1)
                                                    {
                                                        ScheduleReality_Right = ListTemp[0];
                                                        if (ScheduleReality_Right.Start == dNewRight_Start)
                                                        {
                                                            dNew_Start = ScheduleReality_Left.Start;
                                                            dNew_End = ScheduleReality_Right.End;
                                                            bFound = true;
                                                        }
                                                        else
                                                            bFound = false;
                                                    }
                                                    else if (ListTemp.Count > 1)
                                                    {
                                                        foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                        {
                                                            if (er.Start == dNewRight_Start)
                                                            {
                                                                ScheduleReality_Right = er;
                                                                dNew_Start = ScheduleReality_Left.Start;
                                                                dNew_End = er.End;
                                                                bFound = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else
                                                        bFound = false;

                                                    // Without a right match, only the left period is
                                                    // extended to h+1 (way 1), and the partial right
                                                    // hour is left as it is.
                                                    if (bFound)
                                                        iMovedWay = 3;
                                                    else
                                                    {
                                                        iMovedWay = 1;
                                                        ScheduleReality = ScheduleReality_Left;
                                                        dNew_Start = ScheduleReality.Start;
                                                        dNew_End = dNewRight_Start;
                                                    }
                                                }
                                                else
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                                #endregion
                                            }
                                        }
                                        else if (dRightSlot == 0)
                                        {
                                            #region (2, 0)
                                            // ScheduleReality is cleared so the null test below
                                            // shows whether an Inside result over h−1..h ending
                                            // exactly at h was found. If one was, its end moves to
                                            // h+1; otherwise a new one-hour period is inserted.
                                            ScheduleReality = null;
                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewLeft_Start, dCell_Start, 'C', status_type.Inside);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewLeft_Start, dCell_Start, null, status_type.Inside);

                                            if (EmployeeScheduleRealities.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in EmployeeScheduleRealities)
                                                {
                                                    if (er.End == dCell_Start)
                                                    {
                                                        ScheduleReality = er;
                                                        break;
                                                    }                                                
                                                }
                                                if (ScheduleReality != null)
                                                {
                                                    dNew_Start = ScheduleReality.Start;
                                                    dNew_End = dNewRight_Start;
                                                    iMovedWay = 1;
                                                }
                                                else
                                                {
                                                    iMovedWay = 0;
                                                    dNew_Start = dCell_Start;
                                                    dNew_End = dNewRight_Start;
                                                }
                                            }
                                            else
                                            {
                                                iMovedWay = 0;
                                                dNew_Start = dCell_Start;
                                                dNew_End = dNewRight_Start;
                                            }
                                            #endregion
                                        }
                                        else if (dRightSlot == 1)
                                        {
                                            #region (2, 1)
                                            // Left partial, right full. The right period starting
                                            // at h+1 must exist as a single CP result. A left
                                            // Ending result ending exactly at h turns this into a
                                            // merge (way 3); without one, only the right period is
                                            // pulled back to h.
                                            bool bFound = false;
                                            EmployeeScheduleRealities = new List<Orh_Sch_EmployeeScheduleReality>();
                                            ListTemp = new List<Orh_Sch_EmployeeScheduleReality>();
                                            if (_typeOfUser == 0)
                                            {
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewLeft_Start, dCell_Start, 'C', status_type.Ending);
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, null, 'C', status_type.CP);
                                            }
                                            else if (_typeOfUser == 1)
                                            {
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewLeft_Start, dCell_Start, null, status_type.Ending);
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, null, null, status_type.CP);
                                            }

                                            // A right count other than one refuses the edit, even
                                            // when a left period ending at h exists.
                                            if (ListTemp.Count == 1)
                                            {
                                                ScheduleReality_Right = ListTemp[0];
                                                ScheduleReality_Left = null;
                                                if (EmployeeScheduleRealities.Count > 0)
                                                {
                                                    foreach (Orh_Sch_EmployeeScheduleReality er in EmployeeScheduleRealities)
                                                    {
                                                        if (er.End == dCell_Start)
                                                        {
                                                            bFound = true;
                                                            ScheduleReality_Left = er;
                                                            break;
                                                        }
                                                    }
                                                    if (bFound)
                                                    {
                                                        iMovedWay = 3;
                                                        dNew_Start = ScheduleReality_Left.Start;
                                                        dNew_End = ScheduleReality_Right.End;
                                                    }
                                                    else
                                                    {
                                                        iMovedWay = 1;
                                                        ScheduleReality = ScheduleReality_Right;
                                                        dNew_Start = dCell_Start;
                                                        dNew_End = ScheduleReality_Right.End;
                                                    }
                                                }
                                                else
                                                {
                                                    iMovedWay = 1;
                                                    ScheduleReality = ScheduleReality_Right;
                                                    dNew_Start = dCell_Start;
                                                    dNew_End = ScheduleReality_Right.End;
                                                }
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            #region (2, 2)
                                            // Both neighbours are partial, so each may or may not
                                            // touch the clicked hour. A left Ending result ending
                                            // exactly at h and a right Fixed result starting
                                            // exactly at h+1 are looked for independently, and the
                                            // branches below combine what was found.
                                            EmployeeScheduleRealities = new List<Orh_Sch_EmployeeScheduleReality>();
                                            ListTemp = new List<Orh_Sch_EmployeeScheduleReality>();

                                            if (_typeOfUser == 0)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewLeft_Start, dCell_Start, 'C', status_type.Ending);
                                            else if (_typeOfUser == 1)
                                                EmployeeScheduleRealities = FindScheduleRealities(iEmp, iCalendar, dDate, dNewLeft_Start, dCell_Start, null, status_type.Ending);

                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, dNewRight_End, 'C', status_type.Fixed);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dNewRight_Start, dNewRight_End, null, status_type.Fixed);

                                            bool bFound = false;
                                            bool bFound2 = false;

                                            ScheduleReality_Left = null;
                                            ScheduleReality_Right = null;
                                            if (EmployeeScheduleRealities.Count > 0)
                                            {
                                                // Only a left result ending exactly at h is adjacent
                                                // to the clicked hour; the loop ignores the others
                                                // and keeps the first match.
                                                foreach (Orh_Sch_EmployeeScheduleReality er in EmployeeScheduleRealities)
                                                {
                                                    if (er.End == dCell_Start)
                                                    {
                                                        ScheduleReality_Left = er;
                                                        bFound = true;
                                                        break;
                                                    }                                                
                                                }
                                            }
                                            if (ListTemp.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                {
                                                    if (er.Start == dNewRight_Start)
                                                    {
                                                        ScheduleReality_Right = er;
                                                        bFound2 = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            
                                            // If both were found, they are merged from the left
                                            // start to the right end. If only the right one was
                                            // found, its start is pulled back to h; if only the
                                            // left one, its end is pushed to h+1. If neither was
                                            // found, h:00–(h+1):00 is inserted.
                                            if (bFound2 && bFound)
                                            {
                                                iMovedWay = 3;
                                                dNew_Start = ScheduleReality_Left.Start;
                                                dNew_End = ScheduleReality_Right.End;
                                            } 
                                            else if (bFound2)
                                            {
                                                iMovedWay = 1;
                                                ScheduleReality = ScheduleReality_Right;
                                                dNew_Start = dCell_Start;
                                                dNew_End = ScheduleReality_Right.End;
                                            }
                                            else if (bFound)
                                            {
                                                iMovedWay = 1;
                                                ScheduleReality = ScheduleReality_Left;
                                                dNew_Start = ScheduleReality_Left.Start;
                                                dNew_End = dNewRight_Start;
                                            }
                                            else
                                            {
                                                iMovedWay = 0;
                                                dNew_Start = dCell_Start;
                                                dNew_End = dNewRight_Start;
                                            }
                                            #endregion
                                        }
                                        #endregion
                                    }
                                    else if (dCellSlot == 1)
                                    {
                                        #region FULL CELL
                                        // With a full clicked cell, the period covering the hour
                                        // is shortened by half an hour or split, so that half of
                                        // the hour stays recorded and the grid then shows 0.5.
                                        if (dLeftSlot == 0)
                                        {
                                            if (dRightSlot == 0)
                                            {
                                                #region (0, 0)
                                                // Both neighbours empty: the single CP result over
                                                // h..h+1 keeps only its first half hour. Example:
                                                // 08:00–09:00 becomes 08:00–08:30.
                                                iMovedWay = 1;
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.CP);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.CP);
                                                // Zero or several results refuse the edit.
                                                if (ListTemp.Count == 1)
                                                {
                                                    ScheduleReality = ListTemp[0];
                                                    dNew_Start = ScheduleReality.Start;
                                                    dNew_End = ScheduleReality.Start.AddMinutes(30);
                                                }
                                                else
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                                #endregion
                                            }
                                            else
                                            {
                                                #region (0, 1) / (0, 2)
                                                // Left empty, right occupied: the period starting at
                                                // h is searched open-ended and its start moves to
                                                // h:30. Example at h = 8: 08:00–11:00 becomes
                                                // 08:30–11:00.
                                                iMovedWay = 1;
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, null, 'C', status_type.CP);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, null, null, status_type.CP);
                                                if (ListTemp.Count == 1)
                                                {
                                                    ScheduleReality = ListTemp[0];
                                                    dNew_Start = ScheduleReality.Start.AddMinutes(30);
                                                    dNew_End = ScheduleReality.End;
                                                }
                                                else
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                                #endregion
                                            }
                                        }
                                        else if (dLeftSlot == 1)
                                        {
                                            if (dRightSlot == 0)
                                            {
                                                #region (1, 0)
                                                // Left full, right empty: the period reaching to h+1
                                                // loses its last half hour. Example at h = 8:
                                                // 06:00–09:00 becomes 06:00–08:30.
                                                iMovedWay = 1;
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, null, dNewRight_Start, 'C', status_type.CP);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, null, dNewRight_Start, null, status_type.CP);
                                                if (ListTemp.Count == 1)
                                                {
                                                    ScheduleReality = ListTemp[0];
                                                    dNew_Start = ScheduleReality.Start;
                                                    dNew_End = ScheduleReality.End.AddMinutes(-30);
                                                }
                                                else
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                                #endregion
                                            }
                                            else if (dRightSlot == 1)
                                            {
                                                #region (1, 1)
                                                bool bFound = false;
                                                // Splits the reality that covers both neighbours, leaving the clicked half hour free
                                                using (new NHSession())
                                                {
                                                    // The match below needs a period that starts by h−1
                                                    // and ends at or after h+2, so every period of the
                                                    // employee on dDate in this calendar is listed and
                                                    // tested here directly.
                                                    ListTemp = new Orh_Sch_EmployeeScheduleRealityDao().ListByEmployeeByDateRangeByWorkingCalendar(iEmp, dDate, dDate, iCalendar);
                                                }
                                                if (ListTemp.Count > 0)
                                                {
                                                    if (ListTemp.Count == 1)
                                                    {
                                                        if (_typeOfUser == 0)
                                                        {
                                                            // With exactly one period, it must start at or
                                                            // before h−1, end at or after h+2 and, for type-0
                                                            // users, carry status 'C'. It is then split into
                                                            // start–h:30 and h+1–end. Example at h = 8:
                                                            // 06:00–11:00 becomes 06:00–08:30 and 09:00–11:00.
                                                            if (ListTemp[0].Start <= dNewLeft_Start && ListTemp[0].End >= dNewRight_End && ListTemp[0].Status == 'C') //approved
                                                            {
                                                                iMovedWay = 4;
                                                                ScheduleReality = ListTemp[0];
                                                                dOldLeft_Start = ScheduleReality.Start;
                                                                dOldLeft_End = dCell_Start.AddMinutes(30);
                                                                dOldRight_Start = dNewRight_Start;
                                                                dOldRight_End = ScheduleReality.End;
                                                                bFound = true;
                                                            }
                                                            else
                                                            {
                                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                                Program.SetProgressBarValue(1.00);
                                                                Program.DecWaitCursor();
                                                                return;
                                                            }
                                                        }
                                                        else if (_typeOfUser == 1)
                                                        {
                                                            // Type-1 users get the same split without the status
                                                            // test.
                                                            if (ListTemp[0].Start <= dNewLeft_Start && ListTemp[0].End >= dNewRight_End)
                                                            {
                                                                iMovedWay = 4;
                                                                ScheduleReality = ListTemp[0];
                                                                dOldLeft_Start = ScheduleReality.Start;
                                                                dOldLeft_End = dCell_Start.AddMinutes(30);
                                                                dOldRight_Start = dNewRight_Start;
                                                                dOldRight_End = ScheduleReality.End;
                                                                bFound = true;
                                                            }
                                                            else
                                                            {
                                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                                Program.SetProgressBarValue(1.00);
                                                                Program.DecWaitCursor();
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    else if (_typeOfUser == 0)
                                                    {
                                                        // With several periods, the first in list order that
                                                        // passes the same test is split.
                                                        foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                        {
                                                            if (er.Start <= dNewLeft_Start && er.End >= dNewRight_End && er.Status == 'C') //approved
                                                            {
                                                                iMovedWay = 4;
                                                                ScheduleReality = er;
                                                                dOldLeft_Start = ScheduleReality.Start;
                                                                dOldLeft_End = dCell_Start.AddMinutes(30);
                                                                dOldRight_Start = dNewRight_Start;
                                                                dOldRight_End = ScheduleReality.End;
                                                                bFound = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else if (_typeOfUser == 1)
                                                    {
                                                        foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                        {
                                                            if (er.Start <= dNewLeft_Start && er.End >= dNewRight_End)
                                                            {
                                                                iMovedWay = 4;
                                                                ScheduleReality = er;
                                                                dOldLeft_Start = ScheduleReality.Start;
                                                                dOldLeft_End = dCell_Start.AddMinutes(30);
                                                                dOldRight_Start = dNewRight_Start;
                                                                dOldRight_End = ScheduleReality.End;
                                                                bFound = true;
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    if (bFound == false)
                                                    {
                                                        NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                        Program.SetProgressBarValue(1.00);
                                                        Program.DecWaitCursor();
                                                        return;
                                                    }
                                                }
                                                #endregion
                                            }
                                            else
                                            {
                                                #region (1, 2)
                                                // Left full, right partial. A period that starts by
                                                // h−1 and ends from h+1 up to just before h+2 is
                                                // split, keeping the first half of h and the part
                                                // after h+1. Example at h = 8: 06:00–09:30 becomes
                                                // 06:00–08:30 and 09:00–09:30.
                                                bool bFound = false;
                                                using (new NHSession())
                                                {
                                                    ListTemp = new Orh_Sch_EmployeeScheduleRealityDao().ListByEmployeeByDateRangeByWorkingCalendar(iEmp, dDate, dDate, iCalendar);
                                                }
                                                if (ListTemp.Count > 0)
                                                {
                                                    if (ListTemp.Count == 1)
                                                    {
                                                        // For type-0 users each candidate must also have
                                                        // status 'C'; a single period that fails refuses the
                                                        // edit.
                                                        if (_typeOfUser == 0)
                                                        {
                                                            if (ListTemp[0].Start <= dNewLeft_Start && ListTemp[0].End >= dNewRight_Start && ListTemp[0].End < dNewRight_End && ListTemp[0].Status == 'C')
                                                            {
                                                                iMovedWay = 4;
                                                                ScheduleReality = ListTemp[0];
                                                                dOldLeft_Start = ScheduleReality.Start;
                                                                dOldLeft_End = dCell_Start.AddMinutes(30);
                                                                dOldRight_Start = dNewRight_Start;
                                                                dOldRight_End = ScheduleReality.End;
                                                            }
                                                            else if (ListTemp[0].Start <= dNewLeft_Start && ListTemp[0].End == dNewRight_Start && ListTemp[0].Status == 'C')
                                                            {
                                                                iMovedWay = 1;
                                                                ScheduleReality = ListTemp[0];
                                                                dNew_Start = ScheduleReality.Start;
                                                                dNew_End = dCell_Start.AddMinutes(30);
                                                            }
                                                            else
                                                            {
                                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                                Program.SetProgressBarValue(1.00);
                                                                Program.DecWaitCursor();
                                                                return;
                                                            }
                                                        }
                                                        else if (_typeOfUser == 1)
                                                        {
                                                            if (ListTemp[0].Start <= dNewLeft_Start && ListTemp[0].End >= dNewRight_Start && ListTemp[0].End < dNewRight_End)
                                                            {
                                                                iMovedWay = 4;
                                                                ScheduleReality = ListTemp[0];
                                                                dOldLeft_Start = ScheduleReality.Start;
                                                                dOldLeft_End = dCell_Start.AddMinutes(30);
                                                                dOldRight_Start = dNewRight_Start;
                                                                dOldRight_End = ScheduleReality.End;
                                                            }
                                                            else if (ListTemp[0].Start <= dNewLeft_Start && ListTemp[0].End == dNewRight_Start)
                                                            {
                                                                iMovedWay = 1;
                                                                ScheduleReality = ListTemp[0];
                                                                dNew_Start = ScheduleReality.Start;
                                                                dNew_End = dCell_Start.AddMinutes(30);
                                                            }
                                                            else
                                                            {
                                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                                Program.SetProgressBarValue(1.00);
                                                                Program.DecWaitCursor();
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    else if (_typeOfUser == 0)
                                                    {
                                                        // With several periods, each is tested in list
                                                        // order, and the first that passes ends the loop.
                                                        foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                        {
                                                            if (er.Start <= dNewLeft_Start && er.End >= dNewRight_Start && er.End < dNewRight_End && er.Status == 'C')
                                                            {
                                                                iMovedWay = 4;
                                                                ScheduleReality = er;
                                                                dOldLeft_Start = ScheduleReality.Start;
                                                                dOldLeft_End = dCell_Start.AddMinutes(30);
                                                                dOldRight_Start = dNewRight_Start;
                                                                dOldRight_End = ScheduleReality.End;
                                                                bFound = true;
                                                                break;
                                                            }
                                                            if (er.Start <= dNewLeft_Start && er.End == dNewRight_Start && er.Status == 'C')
                                                            {
                                                                iMovedWay = 1;
                                                                // The matched period er is the one that gets
                                                                // edited.
                                                                ScheduleReality = er;
                                                                dNew_Start = ScheduleReality.Start;
                                                                dNew_End = dCell_Start.AddMinutes(30);
                                                                bFound = true;
                                                                break;
                                                            }
                                                        }
                                                        // With no period passing a test, the edit is
                                                        // refused.
                                                        if (!bFound)
                                                        {
                                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                            Program.SetProgressBarValue(1.00);
                                                            Program.DecWaitCursor();
                                                            return;
                                                        }
                                                    }
                                                    else if (_typeOfUser == 1)
                                                    {
                                                        foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                        {
                                                            if (er.Start <= dNewLeft_Start && er.End >= dNewRight_Start && er.End < dNewRight_End)
                                                            {
                                                                iMovedWay = 4;
                                                                ScheduleReality = er;
                                                                dOldLeft_Start = ScheduleReality.Start;
                                                                dOldLeft_End = dCell_Start.AddMinutes(30);
                                                                dOldRight_Start = dNewRight_Start;
                                                                dOldRight_End = ScheduleReality.End;
                                                                bFound = true;
                                                                break;
                                                            }
                                                            if (er.Start <= dNewLeft_Start && er.End == dNewRight_Start)
                                                            {
                                                                iMovedWay = 1;
                                                                ScheduleReality = er;
                                                                dNew_Start = ScheduleReality.Start;
                                                                dNew_End = dCell_Start.AddMinutes(30);
                                                                bFound = true;
                                                                break;
                                                            }
                                                        }
                                                        if (!bFound)
                                                        {
                                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                            Program.SetProgressBarValue(1.00);
                                                            Program.DecWaitCursor();
                                                            return;
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }
                                        }
                                        else if (dRightSlot == 0)
                                        {
                                            #region (2, 0)
                                            // Full clicked cell between a partial left cell and an
                                            // empty right cell: the period reaching to h+1 loses
                                            // its last half hour, as in the left-full case.
                                            iMovedWay = 1;
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, null, dNewRight_Start, 'C', status_type.CP);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, null, dNewRight_Start, null, status_type.CP);
                                            if (ListTemp.Count == 1)
                                            {
                                                ScheduleReality = ListTemp[0];
                                                dNew_Start = ScheduleReality.Start;
                                                dNew_End = ScheduleReality.End.AddMinutes(-30);
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                            #endregion
                                        }
                                        else if (dRightSlot == 1)
                                        {
                                            #region (2, 1)
                                            // Left partial, right full. The code first looks for
                                            // an Ending result over h−1..h that reaches h+2 or
                                            // later and splits it around the second half of h.
                                            // Example at h = 8: 07:30–10:00 becomes 07:30–08:30
                                            // and 09:00–10:00.
                                            bool bFound = false;
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dNewLeft_Start, dCell_Start, 'C', status_type.Ending);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dNewLeft_Start, dCell_Start, null, status_type.Ending);
                                            if (ListTemp.Count > 0)
                                            {
                                                if (ListTemp.Count == 1)
                                                {
                                                    if (ListTemp[0].End >= dNewRight_End)
                                                    {
                                                        iMovedWay = 4;
                                                        ScheduleReality = ListTemp[0];
                                                        dOldLeft_Start = ScheduleReality.Start;
                                                        dOldLeft_End = dCell_Start.AddMinutes(30);
                                                        dOldRight_Start = dNewRight_Start;
                                                        dOldRight_End = ScheduleReality.End;
                                                        bFound = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // With several Ending results, the first that
                                                    // reaches h+2 or beyond is split.
                                                    foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                    {
                                                        if (er.End >= dNewRight_End)
                                                        {
                                                            iMovedWay = 4;
                                                            ScheduleReality = er;
                                                            dOldLeft_Start = ScheduleReality.Start;
                                                            dOldLeft_End = dCell_Start.AddMinutes(30);
                                                            dOldRight_Start = dNewRight_Start;
                                                            dOldRight_End = ScheduleReality.End;
                                                            bFound = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            // If no period spans the hour from the left, the
                                            // period starting at h is searched open-ended, and its
                                            // start moves to h:30, keeping the second half of the
                                            // hour.
                                            if (!bFound)
                                            {
                                                ListTemp = null;
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, null, 'C', status_type.CP);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, null, null, status_type.CP);
                                                if (ListTemp.Count == 1)
                                                {
                                                    iMovedWay = 1;
                                                    ScheduleReality = ListTemp[0];
                                                    dNew_Start = dCell_Start.AddMinutes(30);
                                                    dNew_End = ScheduleReality.End;
                                                }
                                                else
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            #region (2, 2)
                                            // Both neighbours are partial. All of the day's
                                            // periods in this calendar are scanned; for each one,
                                            // four shapes are tested in turn, and the first match
                                            // ends the scan.
                                            using (new NHSession())
                                            {
                                                ListTemp = new Orh_Sch_EmployeeScheduleRealityDao().ListByEmployeeByDateRangeByWorkingCalendar(iEmp, dDate, dDate, iCalendar);
                                            }
                                            if (ListTemp.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                {
                                                    // A period of exactly h:00–(h+1):00 is cut to
                                                    // h:00–h:30.
                                                    if (er.Start == dCell_Start && er.End == dNewRight_Start)
                                                    {
                                                        iMovedWay = 1;
                                                        ScheduleReality = er;
                                                        dNew_Start = dCell_Start;
                                                        dNew_End = dCell_Start.AddMinutes(30);
                                                        break;
                                                    }
                                                    // A period starting inside hour h−1 and ending after
                                                    // h+1, up to h+2, is split. Example at h = 8:
                                                    // 07:30–09:30 becomes 07:30–08:30 and 09:00–09:30.
                                                    if (er.Start > dNewLeft_Start && er.Start < dCell_Start && er.End > dNewRight_Start && er.End <= dNewRight_End)
                                                    {
                                                        iMovedWay = 4;
                                                        ScheduleReality = er;
                                                        dOldLeft_Start = er.Start;
                                                        dOldLeft_End = dCell_Start.AddMinutes(30);
                                                        dOldRight_Start = dNewRight_Start;
                                                        dOldRight_End = er.End;
                                                        break;
                                                    }
                                                    // A period starting inside hour h−1 and ending
                                                    // exactly at h+1 gets its end set to h:30. Example:
                                                    // 07:30–09:00 becomes 07:30–08:30.
                                                    if (er.Start > dNewLeft_Start && er.Start < dCell_Start && er.End == dNewRight_Start)
                                                    {
                                                        iMovedWay = 1;
                                                        ScheduleReality = er;
                                                        dNew_Start = er.Start;
                                                        dNew_End = dCell_Start.AddMinutes(30);
                                                        break;
                                                    }
                                                    // A period starting at h and ending after h+1, up to
                                                    // h+2, gets its start set to h:30. Example:
                                                    // 08:00–09:30 becomes 08:30–09:30.
                                                    if (er.Start == dCell_Start && er.End > dNewRight_Start && er.End <= dNewRight_End)
                                                    {
                                                        iMovedWay = 1;
                                                        ScheduleReality = er;
                                                        dNew_Start = dCell_Start.AddMinutes(30);
                                                        dNew_End = er.End;
                                                        break;
                                                    }
                                                }
                                                // ScheduleReality is still null from its declaration
                                                // unless one of the four shapes matched, so null
                                                // here means no usable period.
                                                if (ScheduleReality == null)
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                            #endregion
                                        }
                                        #endregion
                                    }
                                    else if (dLeftSlot == 0)
                                    {
                                        #region HALF CELL, LEFT EMPTY
                                        // With a partial clicked cell, the handler removes or
                                        // trims the period that makes up part of the hour, so the
                                        // cell ends up empty. With both neighbours empty, the
                                        // first Inside result is deleted.
                                        if (dRightSlot == 0)
                                        {
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                            // Only the first Inside result is used, even when
                                            // several are returned.
                                            if (ListTemp.Count > 0)
                                            {
                                                ScheduleReality = ListTemp[0];
                                                iMovedWay = 2;
                                            }
                                            else
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else if (dRightSlot == 1)
                                        {
                                            // Right neighbour full. An Ending result over h..h+1
                                            // that ends inside the hour is deleted. One that ends
                                            // after h+1 has its start moved to h+1, for example
                                            // 08:30–10:00 becoming 09:00–10:00. A result ending
                                            // exactly at h+1 matches neither test.
                                            bool bFound = false;
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Ending);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Ending);
                                            if (ListTemp.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                {
                                                    if (er.End > dCell_Start && er.End < dNewRight_Start)
                                                    {
                                                        ScheduleReality = er;
                                                        iMovedWay = 2;
                                                        bFound = true;
                                                        break;
                                                    }
                                                    if (er.End > dNewRight_Start)
                                                    {
                                                        ScheduleReality = er;
                                                        iMovedWay = 1;
                                                        dNew_Start = dNewRight_Start;
                                                        dNew_End = er.End;
                                                        bFound = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            // Without an Ending match, the Fixed results over
                                            // h..h+1 are searched, and the first that starts at or
                                            // after h is deleted.
                                            if (ListTemp.Count == 0 || !bFound)
                                            {
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Fixed);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Fixed);
                                                if (ListTemp.Count > 0)
                                                {
                                                    foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                    {
                                                        if (er.Start >= dCell_Start)
                                                        {
                                                            ScheduleReality = er;
                                                            iMovedWay = 2;
                                                            bFound = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            if (!bFound)
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // Right neighbour partial. A non-empty Inside result
                                            // has its first entry deleted. Otherwise an Ending
                                            // result ending after h+1 but before h+2 has its start
                                            // moved to h+1.
                                            bool bFound = false;
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                            if (ListTemp.Count > 0)
                                            {
                                                ScheduleReality = ListTemp[0];
                                                iMovedWay = 2;
                                                bFound = true;
                                            }
                                            if (!bFound)
                                            {
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Ending);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Ending);
                                                if (ListTemp.Count > 0)
                                                {
                                                    foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                    {
                                                        if (er.End > dNewRight_Start && er.End < dNewRight_End)
                                                        {
                                                            iMovedWay = 1;
                                                            ScheduleReality = er;
                                                            dNew_Start = dNewRight_Start;
                                                            dNew_End = er.End;
                                                            bFound = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (!bFound)
                                                {
                                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                    Program.SetProgressBarValue(1.00);
                                                    Program.DecWaitCursor();
                                                    return;
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                    else if (dLeftSlot == 1)
                                    {
                                        #region HALF CELL, LEFT FULL
                                        // Left full, right empty. The first Fixed result that
                                        // starts before h is cut to end at h, for example
                                        // 06:00–08:30 becoming 06:00–08:00. Failing that, the
                                        // first Inside result is deleted.
                                        if (dRightSlot == 0)
                                        {
                                            bool bFound = false;
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Fixed);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Fixed);
                                            if (ListTemp.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                {
                                                    // A result starting at h itself is passed over;
                                                    // trimming it to end at h would leave it with zero
                                                    // length.
                                                    if (er.Start < dCell_Start)
                                                    {
                                                        bFound = true;
                                                        iMovedWay = 1;
                                                        ScheduleReality = er;
                                                        dNew_Start = er.Start;
                                                        dNew_End = dCell_Start;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (!bFound)
                                            {
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                                if (ListTemp.Count > 0)
                                                {
                                                    bFound = true;
                                                    ScheduleReality = ListTemp[0];
                                                    iMovedWay = 2;
                                                }
                                            }
                                            if (!bFound)
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else if (dRightSlot == 1)
                                        {
                                            // Left and right full. The code tries, in order,
                                            // deleting an Inside result, ending a Fixed result at
                                            // h, and starting an Ending result at h+1. The first
                                            // hit wins, and the later searches are skipped.
                                            bool bFound = false;
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                            if (ListTemp.Count > 0)
                                            {
                                                bFound = true;
                                                ScheduleReality = ListTemp[0];
                                                iMovedWay = 2;
                                            }
                                            if (!bFound)
                                            {
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Fixed);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Fixed);
                                                // The first Fixed result keeps its start and now
                                                // ends at h.
                                                if (ListTemp.Count > 0)
                                                {
                                                    bFound = true;
                                                    ScheduleReality = ListTemp[0];
                                                    iMovedWay = 1;
                                                    dNew_Start = ScheduleReality.Start;
                                                    dNew_End = dCell_Start;
                                                }
                                            }
                                            if (!bFound)
                                            {
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Ending);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Ending);
                                                if (ListTemp.Count > 0)
                                                {
                                                    bFound = true;
                                                    ScheduleReality = ListTemp[0];
                                                    iMovedWay = 1;
                                                    dNew_Start = dNewRight_Start;
                                                    dNew_End = ScheduleReality.End;
                                                }
                                            }
                                            if (!bFound)
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // Left full, right partial: the same order as above,
                                            // except that the Ending result is moved only if it
                                            // ends before h+2.
                                            bool bFound = false;
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                            if (ListTemp.Count > 0)
                                            {
                                                bFound = true;
                                                ScheduleReality = ListTemp[0];
                                                iMovedWay = 2;
                                            }
                                            if (!bFound)
                                            {
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Fixed);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Fixed);
                                                if (ListTemp.Count > 0)
                                                {
                                                    bFound = true;
                                                    ScheduleReality = ListTemp[0];
                                                    iMovedWay = 1;
                                                    dNew_Start = ScheduleReality.Start;
                                                    dNew_End = dCell_Start;
                                                }
                                            }
                                            if (!bFound)
                                            {
                                                if (_typeOfUser == 0)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Ending);
                                                else if (_typeOfUser == 1)
                                                    ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Ending);
                                                if (ListTemp.Count > 0)
                                                {
                                                    foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                    {
                                                        // At h = 23 the bound is the year-1 default, so no
                                                        // result dated 1900 passes this test.
                                                        if (er.End < dNewRight_End)
                                                        {
                                                            bFound = true;
                                                            ScheduleReality = er;
                                                            iMovedWay = 1;
                                                            dNew_Start = dNewRight_Start;
                                                            dNew_End = ScheduleReality.End;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            if (!bFound)
                                            {
                                                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                                Program.SetProgressBarValue(1.00);
                                                Program.DecWaitCursor();
                                                return;
                                            }
                                        }
                                        #endregion
                                    }
                                    else if (dRightSlot == 0)
                                    {
                                        #region HALF CELL, LEFT HALF, RIGHT EMPTY
                                        // Left and right partial, right empty. The first Inside
                                        // result is deleted. Otherwise, if any Fixed result starts
                                        // after h−1, the first Fixed result in the list has its
                                        // end cut to h.
                                        bool bFound = false;
                                        if (_typeOfUser == 0)
                                            ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                        else if (_typeOfUser == 1)
                                            ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                        if (ListTemp.Count > 0)
                                        {
                                            bFound = true;
                                            ScheduleReality = ListTemp[0];
                                            iMovedWay = 2;
                                        }
                                        if (!bFound)
                                        {
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Fixed);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Fixed);
                                            if (ListTemp.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                {
                                                    // At h = 0 dNewLeft_Start is the year-1 default, so
                                                    // any result dated 1900 passes this test.
                                                    if (er.Start > dNewLeft_Start)
                                                    {
                                                        bFound = true;
                                                        ScheduleReality = ListTemp[0];
                                                        iMovedWay = 1;
                                                        dNew_Start = ScheduleReality.Start;
                                                        dNew_End = dCell_Start;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!bFound)
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                        #endregion
                                    }
                                    else if (dRightSlot == 1)
                                    {
                                        #region HALF CELL, LEFT HALF, RIGHT FULL
                                        // Left partial, right full. The code tries Inside, then
                                        // Fixed as above, then an Ending result reaching h+2 or
                                        // later, whose start is moved to h+1.
                                        bool bFound = false;
                                        if (_typeOfUser == 0)
                                            ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                        else if (_typeOfUser == 1)
                                            ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                        if (ListTemp.Count > 0)
                                        {
                                            bFound = true;
                                            ScheduleReality = ListTemp[0];
                                            iMovedWay = 2;
                                        }
                                        if (!bFound)
                                        {
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Fixed);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Fixed);
                                            if (ListTemp.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                {
                                                    if (er.Start > dNewLeft_Start)
                                                    {
                                                        bFound = true;
                                                        ScheduleReality = ListTemp[0];
                                                        iMovedWay = 1;
                                                        dNew_Start = ScheduleReality.Start;
                                                        dNew_End = dCell_Start;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!bFound)
                                        {
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Ending);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Ending);
                                            if (ListTemp.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                {
                                                    // At h = 23 dNewRight_End is the year-1 default, so
                                                    // any result dated 1900 passes this test.
                                                    if (er.End >= dNewRight_End)
                                                    {
                                                        bFound = true;
                                                        ScheduleReality = er;
                                                        iMovedWay = 1;
                                                        dNew_Start = dNewRight_Start;
                                                        dNew_End = ScheduleReality.End;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!bFound)
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        #region HALF CELL, LEFT HALF, RIGHT HALF
                                        // Left and right partial. The code tries Inside, then
                                        // Fixed, then an Ending result ending at or before h+2,
                                        // whose start is moved to h+1.
                                        bool bFound = false;
                                        if (_typeOfUser == 0)
                                            ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Inside);
                                        else if (_typeOfUser == 1)
                                            ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Inside);
                                        if (ListTemp.Count > 0)
                                        {
                                            bFound = true;
                                            ScheduleReality = ListTemp[0];
                                            iMovedWay = 2;
                                        }
                                        if (!bFound)
                                        {
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Fixed);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Fixed);
                                            if (ListTemp.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                {
                                                    if (er.Start > dNewLeft_Start)
                                                    {
                                                        bFound = true;
                                                        ScheduleReality = ListTemp[0];
                                                        iMovedWay = 1;
                                                        dNew_Start = ScheduleReality.Start;
                                                        dNew_End = dCell_Start;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!bFound)
                                        {
                                            if (_typeOfUser == 0)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, 'C', status_type.Ending);
                                            else if (_typeOfUser == 1)
                                                ListTemp = FindScheduleRealities(iEmp, iCalendar, dDate, dCell_Start, dNewRight_Start, null, status_type.Ending);
                                            if (ListTemp.Count > 0)
                                            {
                                                foreach (Orh_Sch_EmployeeScheduleReality er in ListTemp)
                                                {
                                                    // At h = 23 dNewRight_End is the year-1 default, so
                                                    // no result dated 1900 passes this test and the edit
                                                    // is refused.
                                                    if (er.End <= dNewRight_End)
                                                    {
                                                        bFound = true;
                                                        ScheduleReality = er;
                                                        iMovedWay = 1;
                                                        dNew_Start = dNewRight_Start;
                                                        dNew_End = ScheduleReality.End;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (!bFound)
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                        #endregion
                                    }
                                    #endregion
                                }

                                // Every case that did not return has now set iMovedWay and, where
                                // needed, the period and bounds to write.
                                Program.SetProgressBarValue(0.80);
                                // Removing seconds and miliseconds for precision concerns
                                dNew_Start = new DateTime(1900, 1, 1, dNew_Start.Hour, dNew_Start.Minute, 0);
                                // Example: a bound of 08:30:45.5 becomes 08:30:00. The date is
                                // also reset to 1 January 1900, even when the bound was copied
                                // from a stored period.
                                dNew_End = new DateTime(1900, 1, 1, dNew_End.Hour, dNew_End.Minute, 0);

                                #region PHASE 2 - REALITIES CHECK
                                #region REALITY DISCOUNTS
                                // Phase 2 first clips the new span against the employee's periods
                                // on other calendars that day, where one of them overlaps an end
                                // of it, and records the trimmed fraction of an hour in dDiscount.
                                List<Orh_Sch_EmployeeScheduleReality> EmployeeScheduleRealities_2;
                                bool bLeft = false;
                                bool bRight = false;
                                // dDiscount is assigned, not summed, so it keeps the value from
                                // the last overlap met in the loop.
                                double dDiscount = 0;

                                using (new NHSession())
                                {
                                    // This listing takes no calendar, so it can return periods on
                                    // any of the employee's calendars for dDate. The loop only
                                    // acts on periods whose calendar differs from iCalendar.
                                    EmployeeScheduleRealities_2 = new Orh_Sch_EmployeeScheduleRealityDao().ListByEmployeeByDateRange(iEmp, dDate, dDate);
                                    if (EmployeeScheduleRealities_2 != null && EmployeeScheduleRealities_2.Count > 0)
                                    {
                                        foreach (Orh_Sch_EmployeeScheduleReality er in EmployeeScheduleRealities_2)
                                        {
                                            // When an existing period is being changed, another
                                            // period whose end or start exactly touches it is not
                                            // clipped against.
                                            if (ScheduleReality != null)
                                            {
                                                if (er.WorkingCalendar.ID != iCalendar)
                                                {
                                                    // Left overlap: the new span starts inside er and
                                                    // ends after it, so its start moves to er.End.
                                                    // Example: er 07:00–08:30 and new 08:00–09:00 give a
                                                    // new start of 08:30 and dDiscount (30 − 0)/60 =
                                                    // 0.5.
                                                    if (dNew_Start > er.Start && dNew_Start < er.End && dNew_End > er.End)
                                                    {
                                                        if (er.End != ScheduleReality.Start)
                                                        {
                                                            bLeft = true;
                                                            #region DISCOUNT CALCULATION
                                                            // When er ends on the hour but the new start does
                                                            // not, the discount is the rest of that hour.
                                                            // Example: er 07:00–09:00 and new 08:30–10:00 give
                                                            // (60 − 30)/60 = 0.5.
                                                            if (er.End.Minute == 0 && dNew_Start.Minute != 0) dDiscount = Math.Round((60 - dNew_Start.Minute) / 60.00, 2);
                                                            else
                                                                dDiscount = Math.Round((er.End.Minute - dNew_Start.Minute) / 60.00, 2);
                                                            #endregion
                                                            dNew_Start = er.End;
                                                        }
                                                    }
                                                    // Right overlap: the new span ends inside er and
                                                    // starts before it, so its end moves to er.Start.
                                                    // Example: new 08:00–09:00 and er 08:30–10:00 give
                                                    // dDiscount (60 − 30)/60 = 0.5 and a new end of
                                                    // 08:30.
                                                    if (dNew_End > er.Start && dNew_End < er.End && dNew_Start < er.Start)
                                                    {
                                                        if (er.Start != ScheduleReality.End)
                                                        {
                                                            bRight = true;
                                                            #region DISCOUNT CALCULATION
                                                            // When the new end and er.Start both fall on the
                                                            // hour, the inner formula gives 0.
                                                            if (dNew_End.Minute == 0)
                                                                if (er.Start.Minute != 0)
                                                                    dDiscount = Math.Round((60 - er.Start.Minute) / 60.00, 2);
                                                                else
                                                                    dDiscount = Math.Round((dNew_End.Minute - er.Start.Minute) / 60.00, 2);
                                                            else
                                                                dDiscount = Math.Round((dNew_End.Minute - er.Start.Minute) / 60.00, 2);
                                                            #endregion
                                                            dNew_End = er.Start;
                                                        }
                                                    }                                                
                                                }
                                            }
                                            else
                                            {
                                                // With no period chosen, as when inserting, the same
                                                // clipping runs without the touch test.
                                                if (er.WorkingCalendar.ID != iCalendar)
                                                {
                                                    if (dNew_Start > er.Start && dNew_Start < er.End && dNew_End > er.End)
                                                    {
                                                        bLeft = true;
                                                        #region DISCOUNT CALCULATION
                                                        if (er.End.Minute == 0 && dNew_Start.Minute != 0) dDiscount = Math.Round((60 - dNew_Start.Minute) / 60.00, 2);
                                                        else
                                                            dDiscount = Math.Round((er.End.Minute - dNew_Start.Minute) / 60.00, 2);
                                                        #endregion
                                                        dNew_Start = er.End;
                                                    }
                                                    if (dNew_End > er.Start && dNew_End < er.End && dNew_Start < er.Start)
                                                    {
                                                        bRight = true;
                                                        #region DISCOUNT CALCULATION
                                                        if (dNew_End.Minute == 0)
                                                            if (er.Start.Minute != 0)
                                                                dDiscount = Math.Round((60 - er.Start.Minute) / 60.00, 2);
                                                            else
                                                                dDiscount = Math.Round((dNew_End.Minute - er.Start.Minute) / 60.00, 2);
                                                        else
                                                            dDiscount = Math.Round((dNew_End.Minute - er.Start.Minute) / 60.00, 2);
                                                        #endregion                            
                                                        dNew_End = er.Start;
                                                    }
                                                }
                                            }                                        
                                        }
                                    }
                                }

                                #endregion
                                // Way 0 inserts a new period from the possibly clipped bounds. If
                                // InsertNewEmployeeReality reports failure, the grid is left
                                // unchanged.
                                if (iMovedWay == 0)
                                {
                                    bMoved = InsertNewEmployeeReality(iEmp, iCalendar, dDate, dNew_Start, dNew_End);
                                    if (!bMoved)
                                    {
                                        Program.SetProgressBarValue(1.00);
                                        Program.DecWaitCursor();
                                        return;
                                    }
                                }                                
                                else if (iMovedWay == 1)
                                {
                                    // Way 1 updates the chosen period by its ID to the new bounds.
                                    // A null period counts as failure and also leaves the grid
                                    // unchanged.
                                    if (ScheduleReality != null)
                                        bMoved = EditScheduleReality(ScheduleReality.ID, dDate, dNew_Start, dNew_End, iCalendar, iEmp);
                                    else
                                        bMoved = false;
                                    if (!bMoved)
                                    {
                                        Program.SetProgressBarValue(1.00);
                                        Program.DecWaitCursor();
                                        return;
                                    }
                                }
                                else if (iMovedWay == 2)
                                {
                                    // Way 2 counts the day's periods in this calendar. With more
                                    // than one, the chosen period is deleted outright. With only
                                    // one, it is kept but set to 00:00–00:00, so the day still has
                                    // a record in this calendar.
                                    using (new NHSession())
                                    {
                                        EmployeeScheduleRealities = new Orh_Sch_EmployeeScheduleRealityDao().ListByEmployeeByDateRangeByWorkingCalendar(iEmp, dDate, dDate, iCalendar);
                                    }
                                    if (EmployeeScheduleRealities.Count > 1)
                                    {
                                        using (new NHSession())
                                        {
                                            new Orh_Sch_EmployeeScheduleRealityDao().Delete(ScheduleReality);
                                            bMoved = true;
                                        }
                                    }
                                    else
                                    {
                                        if (ScheduleReality != null)
                                        {
                                            DateTime dResetStart = new DateTime(1900, 1, 1, 0, 0, 0);
                                            DateTime dResetEnd = new DateTime(1900, 1, 1, 0, 0, 0);
                                            // Both reset bounds are 00:00, so the edited period is
                                            // left with zero length.
                                            bMoved = EditScheduleReality(ScheduleReality.ID, dDate, dResetStart, dResetEnd, iCalendar, iEmp);
                                        }
                                        else
                                            bMoved = false;

                                        // A failed zeroing shows the generic error and leaves the
                                        // grid unchanged.
                                        if (!bMoved)
                                        {
                                            NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorEditingReality);
                                            Program.SetProgressBarValue(1.00);
                                            Program.DecWaitCursor();
                                            return;
                                        }
                                    }
                                }
                                else if (iMovedWay == 3)
                                {
                                    // The two periods' spans are saved before they are deleted,
                                    // replacing any values set earlier, so they can be inserted
                                    // again if the merged insert fails.
                                    dOldLeft_Start = ScheduleReality_Left.Start;
                                    dOldLeft_End = ScheduleReality_Left.End;
                                    dOldRight_Start = ScheduleReality_Right.Start;
                                    dOldRight_End = ScheduleReality_Right.End;

                                    using (new NHSession())
                                    {
                                        new Orh_Sch_EmployeeScheduleRealityDao().Delete(ScheduleReality_Left);
                                        new Orh_Sch_EmployeeScheduleRealityDao().Delete(ScheduleReality_Right);
                                        bMoved = true;
                                    }

                                    if (!InsertNewEmployeeReality(iEmp, iCalendar, dDate, dNew_Start, dNew_End)) //if fails, revert old realities
                                    {
                                        // With bMoved false, the grid update below is skipped and
                                        // the cell keeps its old value, even though the old
                                        // periods have been re-inserted.
                                        bMoved = false;
                                        InsertNewEmployeeReality(iEmp, iCalendar, dDate, dOldLeft_Start, dOldLeft_End);
                                        InsertNewEmployeeReality(iEmp, iCalendar, dDate, dOldRight_Start, dOldRight_End);
                                    }
                                }
                                else if (iMovedWay == 4)
                                {
                                    // If an insert fails after the delete, the missing span is
                                    // inserted again so that no part of the period is lost.
                                    using (new NHSession())
                                    {
                                        new Orh_Sch_EmployeeScheduleRealityDao().Delete(ScheduleReality);
                                        bMoved = true;
                                    }

                                    // Worked example at h = 8 with period 06:00–11:00: the pieces
                                    // are 06:00–08:30 and 09:00–11:00. If the left insert fails,
                                    // 06:00–11:00 is inserted again. If only the right insert
                                    // fails, 08:30–11:00 is inserted beside the left piece already
                                    // stored.
                                    if (!InsertNewEmployeeReality(iEmp, iCalendar, dDate, dOldLeft_Start, dOldLeft_End))
                                    {
                                        bMoved = false;
                                        InsertNewEmployeeReality(iEmp, iCalendar, dDate, dOldLeft_Start, dOldRight_End);
                                    }
                                    else if (!InsertNewEmployeeReality(iEmp, iCalendar, dDate, dOldRight_Start, dOldRight_End))
                                    {
                                        bMoved = false;
                                        InsertNewEmployeeReality(iEmp, iCalendar, dDate, dOldLeft_End, dOldRight_End);
                                    }
                                }

                                Program.SetProgressBarValue(0.90);
                                #endregion

                                #region MODULE (MAIN): FINAL TREATMENT

                                // The grid changes only after a successful write. The value moves
                                // from empty to 1.0, from full to 0.5, and from partial to 0.0,
                                // and TotalHoursColumn moves by the same amount.
                                if (bMoved == true)
                                {
                                    if (dCellSlot == 0)
                                    {
                                        // The employee's colour comes from _colorsTable, filtered
                                        // by EmpID on a copy so the shared table's view filter is
                                        // not changed. When no row matches, the cell turns light
                                        // blue.
                                        string sExpression = "EmpID = " + e.Row.Cells["EmpIDColumn"].Value.ToString();
                                        DataTable dt = _colorsTable.Copy();
                                        dt.DefaultView.RowFilter = sExpression;
                                        DataTable dt2 = dt.DefaultView.ToTable();
                                        if (dt2.Rows.Count > 0)
                                        {
                                            // GenericColor holds an integer that is formatted as
                                            // lowercase hexadecimal for HexToColor; for example,
                                            // 255 becomes "ff".
                                            string iColor = string.Format("{0:x}", Convert.ToInt32(dt2.Rows[0]["GenericColor"].ToString()));
                                            cell.Appearance.BackColor = HexToColor(iColor);
                                        }
                                        else
                                            cell.Appearance.BackColor = Color.LightBlue;

                                        // Both branches set a whole hour, so the 23:00 cell shows
                                        // 1.0 even though a period inserted there ends at 23:59.
                                        if (iFirstHourMark == 23) 
                                        {
                                            cell.Value = 1.0; 
                                            e.Row.Cells["TotalHoursColumn"].Value = Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) + 1.0;
                                        }
                                        else 
                                        { 
                                            cell.Value = 1.0;
                                            e.Row.Cells["TotalHoursColumn"].Value = Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) + 1.0;
                                        }
                                    }
                                    else if (dCellSlot == 1)
                                    {
                                        // Going from full to half: the period was shortened or
                                        // split by 30 minutes, so the total drops by 0.5.
                                        cell.Value = 0.50;
                                        e.Row.Cells["TotalHoursColumn"].Value = Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) - 0.50;
                                    }
                                    else
                                    {
                                        // Going from partial to empty: the cell's own value is
                                        // subtracted, whatever fraction it held, and the
                                        // background returns to white.
                                        cell.Value = 0.0;
                                        cell.Appearance.BackColor = Color.White;
                                        e.Row.Cells["TotalHoursColumn"].Value = Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) - dCellSlot;
                                    }
                                    

                                    #region HOURS CALCULATION (TOTAL) - Discounts
                                    // A clip in phase 2 shortened the written span, so the cell
                                    // and the total also lose dDiscount. For example, an empty
                                    // cell clipped by 0.5 ends at 0.5 instead of 1.0.
                                    if (bLeft || bRight)
                                    {
                                        cell.Value = Convert.ToDouble(cell.Value) - dDiscount;
                                        e.Row.Cells["TotalHoursColumn"].Value =
                                            Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) - dDiscount;
                                    }

                                    //Adjusting when someone uses 23:00 
                                    if (Convert.ToDouble(cell.Value) == 0.98 && iFirstHourMark == 23)
                                    {
                                        // 0.98 equals 59/60 rounded to two places, the length of a
                                        // 23:00–23:59 span. The cell is shown as a whole hour, and
                                        // the 0.02 is added back to the total.
                                        cell.Value = 1.0;
                                        e.Row.Cells["TotalHoursColumn"].Value =
                                            Convert.ToDouble(e.Row.Cells["TotalHoursColumn"].Value) + 0.02;
                                    }

                                    #endregion
                                    #region COLOR DIFFERENCES ON THE ROW
                                    // FindDifferencesInReality is given the row after its values
                                    // have changed; e.Row.Update then commits the row's changed
                                    // cells.
                                    FindDifferencesInReality(e.Row);
                                    #endregion
                                    e.Row.Update();
                                }
                                #endregion
                            }
                            else
                            {
                                // Type-0 users reach this branch only for rows not in process.
                                // Verified and sent rows get their own messages, and any other
                                // status ends with no message.
                                if (sStatus == _verified)
                                {
                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strRealityAlreadyVerified);
                                    Program.SetProgressBarValue(1.00);
                                    Program.DecWaitCursor();
                                    return;
                                }
                                else if (sStatus == _sent && _typeOfUser == 0)
                                {
                                    NeoMessage.ShowInfo("", PresenceControlForm_str_strRealityAlreadySent);
                                    Program.SetProgressBarValue(1.00);
                                    Program.DecWaitCursor();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Rows of any type other than reality, such as planning rows, cannot
                            // be edited here.
                            NeoMessage.ShowInfo("", PresenceControlForm_str_strPlanningNotEditable);
                            Program.SetProgressBarValue(1.00);
                            Program.DecWaitCursor();
                            return;
                        }
                        #endregion
                    }            
                    #endregion
                }
                #endregion
            }
                
            // Reached after a completed edit, after a failed way-3 or way-4 write, or after a
            // click that matched no branch. It resets the progress bar and wait cursor raised on
            // entry.
            Program.SetProgressBarValue(1.00);    
            Program.DecWaitCursor();
        }
        #endregion

        #endregion		
    }
}
