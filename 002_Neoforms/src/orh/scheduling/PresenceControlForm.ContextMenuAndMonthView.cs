/*
 * Handles hour edits made through the context menu in the table view of the presence control grid,
 * and the month calendar that picks the week to show. A right click on an editable reality cell
 * records which hour columns are visible and opens the menu. EditScheduleRealityFromCMenu then
 * turns the cell's old and new hour values into an insert, extension, merge, split or deletion of
 * the employee's reality records for that day, and updates the cell colour and row total when the
 * action succeeds. Its DAO reads and deletes each run inside their own NHSession. Clicking a day
 * or scrolling the month view sets the date pickers to the Monday–Sunday week involved, and
 * refreshes the list when a centre or an all-centres view is chosen. When the form closes, the
 * employees gathered in _notPlannifiedEmps are passed to ClearEmptyRealitiesFromList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IntegraDBAccess;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGrid;
using ZalnoTra;
using NeoUtils;
using JallaRa;

namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlForm : Form
    {
        #region Scheduling Context Menu
        /// <summary>
        /// Realiza el cambio en BBDD de la forma que corresponda (Inserción, Modificación, Borrado)
        /// </summary>
        /// <param name="clickedCell"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private bool EditScheduleRealityFromCMenu(UltraGridCell clickedCell, double oldValue, double newValue)
        {
            // Edits only in the table view. A change of the clicked hour cell from oldValue to
            // newValue, both in hours, becomes one of five database actions stored in method: 0
            // inserts a new record, 1 edits e1, 2 deletes e1, 3 merges e1 and e2 into one record,
            // and 4 splits e1 in two. The cell value, its colour and the row total change only
            // when the chosen action reports success.
            bool result = false;

            if (oldValue == newValue) return false;

            if (_selectedView == TABLE_VIEW)
            {
                // The date and calendar ID come from the row, and the calendar's work-centre link
                // is then loaded. rWCWC supplies the work-centre ID for the permission message and
                // for the day lookup below.
                DateTime dt = Convert.ToDateTime(clickedCell.Row.Cells["DateColumn"].Value);
                int iWorkingCID = Convert.ToInt32(clickedCell.Row.Cells["CalendarIDColumn"].Value);
                Orh_Hol_WorkingCalendar workingCalendar;
                R_Hol_WorkingCalendar_WorkCenter rWCWC;
                using (NHSession session0 = new NHSession())
                {
                    workingCalendar = (new Orh_Hol_WorkingCalendarDao()).Load(iWorkingCID);

                    (new R_Hol_WorkingCalendar_WorkCenterDao()).TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(workingCalendar, out rWCWC);
                }

                dt = Convert.ToDateTime(clickedCell.Row.Cells["DateColumn"].Value);
                iWorkingCID = Convert.ToInt32(clickedCell.Row.Cells["CalendarIDColumn"].Value);

                // A user of type 0 may edit only calendars listed in _userCalendars. Otherwise the
                // centre name goes into the message, the progress bar is set to 1.0 and
                // Program.DecWaitCursor is called, and the method returns false with nothing
                // written.
                if (_typeOfUser == 0 && !_userCalendars.Contains(iWorkingCID))
                {
                    using (NHSession session0 = new NHSession())
                    {
                        Gen_AdministrationItem admItem = (new Gen_AdministrationItemDao()).Load(rWCWC.WorkCenterID);
                        NeoMessage.ShowInfo("", PresenceControlForm_str_strNotAllowedToEditReality.Replace("$CENTER$", admItem.Name));
                    }
                    Program.SetProgressBarValue(1.0);
                    Program.DecWaitCursor();
                    return false;
                }

                // WCDay is the first working-calendar day listed for the work centre on this date,
                // and stays null when none is listed. Only its shift starts and ends are read, in
                // the modify branch and in the shift check for new records.
                Orh_Hol_WorkingCalendarsDay WCDay = null;
                List<Orh_Hol_WorkingCalendarsDay> WCDays;
                using (IntegraDBAccess.Core.NHSession session0 = new IntegraDBAccess.Core.NHSession())
                {
                    WCDays = (new Orh_Hol_WorkingCalendarsDayDao()).ListByDates(rWCWC.WorkCenterID, dt, dt);

                    if (WCDays != null && WCDays.Count >= 1)
                    {
                        WCDay = WCDays[0];
                    }
                }

                string typeOfRow = clickedCell.Row.Cells["TypeOfRowColumn"].Value.ToString();

                result = false;

                List<Orh_Sch_EmployeeScheduleReality> empReality;

                int iEmployeeID = Convert.ToInt32(clickedCell.Row.Cells["EmpIDColumn"].Value);

                // The right-click handler sets _first_column and _first_hour, with _first_hour
                // equal to _first_column minus 10. The hour is therefore the column index minus
                // 10, so column 18 gives hour 8.
                int iSelectedHour = clickedCell.Column.Index - _first_column + _first_hour;

                // Times are built on 1 January 1900, so only the time of day matters. The clicked
                // hour runs from dtStart to dtEnd. For hour 23, dtEnd is 23:59 so that it stays on
                // the same day.
                DateTime dtStart = new DateTime(1900, 1, 1, iSelectedHour, 0, 0);
                DateTime dtPreviousHourStart;
                if (iSelectedHour != 0)
                {
                    dtPreviousHourStart = new DateTime(1900, 1, 1, iSelectedHour - 1, 0, 0);
                }
                DateTime dtEnd;
                if (iSelectedHour == 23)
                {
                    dtEnd = new DateTime(1900, 1, 1, iSelectedHour, 59, 0);
                }
                else
                {
                    dtEnd = new DateTime(1900, 1, 1, iSelectedHour + 1, 0, 0);
                }

                DateTime dtNextHourEnd;
                if (iSelectedHour < 22)
                {
                    dtNextHourEnd = dtStart.AddHours(2);
                }
                else if (iSelectedHour == 22)
                {
                    dtNextHourEnd = new DateTime(1900, 1, 1, 23, 59, 0);
                }

                // method selects the database action taken after the branches. nrStart and nrEnd
                // are the new range for actions 0, 1 and 3. The dt0 and dt1 pairs hold the two
                // halves of a split, or the kept originals of a merge. e1 and e2 are the existing
                // records involved.
                int method = 0;
                DateTime nrStart = DateTime.MinValue;
                DateTime nrEnd = DateTime.MinValue;
                DateTime dt0Start = DateTime.MinValue;
                DateTime dt0End = DateTime.MinValue;
                DateTime dt1Start = DateTime.MinValue;
                DateTime dt1End = DateTime.MinValue;

                Orh_Sch_EmployeeScheduleReality e1 = null;
                Orh_Sch_EmployeeScheduleReality e2 = null;

                #region Incrementar 
                //Incrementando datos, si algún empleado tiene realidad en la hora superior o inferior acotar campo con el valor
                //de su realidad
                if (oldValue == 0 && newValue != 0)
                {
                    // First looks for two records that face each other across this hour, one
                    // ending inside it and the other starting inside it, whose gap equals the new
                    // value; such a pair is merged. Example: 08:00–09:15 and 09:45–11:00 with
                    // newValue 0.5 leave a 30-minute gap, so one record 08:00–11:00 replaces both.
                    bool insert = false;
                    using (IntegraDBAccess.Core.NHSession session0 = new IntegraDBAccess.Core.NHSession())
                    {
                        empReality = (new Orh_Sch_EmployeeScheduleRealityDao()).ListByEmployeeByDateRangeByWorkingCalendar(iEmployeeID, dt, dt, iWorkingCID);
                    }

                    if (empReality.Count > 0)
                    {
                        foreach (Orh_Sch_EmployeeScheduleReality es1 in empReality)
                        {
                            if (es1.End >= dtStart && es1.End <= dtEnd)
                            {
                                foreach (Orh_Sch_EmployeeScheduleReality es2 in empReality)
                                {
                                    if (es2 != es1 && es2.Start <= dtEnd && es2.Start >= dtStart)
                                    {
                                        // Subtracting the first record's end time from the second
                                        // one's start leaves a 1900-01-01 time whose hours and
                                        // minutes equal the gap.
                                        DateTime ts1 = es2.Start - es1.End.TimeOfDay;
                                        if ((ts1.Hour * 60 + ts1.Minute) == (newValue * 60))
                                        {
                                            insert = true;
                                            method = 3;
                                            e1 = es1;
                                            e2 = es2;
                                            nrStart = e1.Start;
                                            nrEnd = e2.End;
                                            break;
                                        }
                                    }
                                }
                                if (insert) break;
                            }
                        }
                    }

                    // When no merge fits, a record ending exactly at the hour's start is stretched
                    // forward by newValue hours, or one starting exactly at the hour's end is
                    // stretched back. Example: 07:00–09:00 with hour 9 and newValue 1 becomes
                    // 07:00–10:00. The first record that matches in list order is the one used.
                    bool inserted_after = false;
                    if (!insert)
                    {
                        if (empReality.Count > 0)
                        {
                            foreach (Orh_Sch_EmployeeScheduleReality es in empReality)
                            {
                                if (es.End == dtStart)
                                {
                                    inserted_after = true;
                                    method = 1;
                                    e1 = es;

                                    nrStart = es.Start;
                                    nrEnd = es.End.AddMinutes(newValue * 60);

                                    break;
                                }
                                else if (es.Start == dtEnd)
                                {
                                    inserted_after = true;
                                    method = 1;
                                    e1 = es;

                                    nrStart = es.Start.AddMinutes(-(newValue * 60));
                                    nrEnd = es.End;

                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        inserted_after = true;
                    }

                    //Si no ha insertado meter las fechas en el orden en que están en la pantalla
                    if (!inserted_after)
                    {
                        // With no neighbour to join, a new record starts on the hour and lasts
                        // newValue hours; hour 14 with 0.25 gives 14:00–14:15. The shift check
                        // below may still move it.
                        method = 0;
                        nrStart = dtStart;
                        nrEnd = dtStart.AddMinutes(newValue * 60);
                    }
                }
                #endregion
                
                #region Modificar
                else if (oldValue != 0 && newValue != 0)
                {
                    using (IntegraDBAccess.Core.NHSession session0 = new IntegraDBAccess.Core.NHSession())
                    {
                        empReality = (new Orh_Sch_EmployeeScheduleRealityDao()).ListByEmployeeByDateRangeByWorkingCalendar(iEmployeeID, dt, dt, iWorkingCID);
                    }

                    // When the new value is a full hour and two records meet inside this hour less
                    // than 60 minutes apart, they are merged so that the whole hour is filled.
                    bool modify = false;

                    if (newValue == 1 && empReality.Count > 0)
                    {
                        foreach (Orh_Sch_EmployeeScheduleReality es1 in empReality)
                        {
                            if (es1.End >= dtStart && es1.End <= dtEnd)
                            {
                                foreach (Orh_Sch_EmployeeScheduleReality es2 in empReality)
                                {
                                    if (es2 != es1 && es2.Start <= dtEnd && es2.Start >= dtStart)
                                    {
                                        DateTime ts1 = es2.Start - es1.End.TimeOfDay;
                                        if ((ts1.Hour * 60 + ts1.Minute) < (newValue * 60))
                                        {
                                            modify = true;
                                            method = 3;

                                            e1 = es1;
                                            e2 = es2;
                                            nrStart = e1.Start;
                                            nrEnd = e2.End;

                                            break;
                                        }
                                    }
                                }
                                if (modify) break;
                            }
                        }
                    }

                    if (!modify)
                    {
                        // Otherwise e1 is the first record whose start hour is at or before the
                        // clicked hour and whose end hour is at or after it. With no such record
                        // the method returns false and the grid row is left untouched.
                        bool encontrado = false;
                        foreach (Orh_Sch_EmployeeScheduleReality es in empReality)
                        {
                            if (es.Start.Hour <= dtStart.Hour && es.End.Hour >= dtStart.Hour)
                            {
                                e1 = es;
                                encontrado = true;
                                break;
                            }
                        }
                        if (encontrado)
                        {
                            // A record running past both edges of the hour, while the cell showed
                            // a full hour, is split so that only newValue hours remain at the end
                            // of this hour. Example: 08:00–12:00 at hour 10 with newValue 0.5
                            // gives 08:00–10:00 and 10:30–12:00.
                            if (e1.Start < dtStart && e1.End > dtEnd && oldValue == 1)
                            {
                                //Se parte el tramo en dos
                                method = 4;
                                dt0Start = e1.Start;
                                dt0End = dtStart;
                                dt1Start = dtStart.AddMinutes(60 - (newValue * 60));
                                dt1End = e1.End;
                            }
                            else if ((e1.Start >= dtStart && e1.Start <= dtEnd) && (e1.Start.Hour == e1.End.Hour && oldValue < newValue))
                            {
                                // Shift starts are only compared when WCDay was found for the
                                // centre and date. A record starting on the hour, or exactly at a
                                // shift start, grows at its end.
                                if (e1.Start.Minute == 0 || (WCDay != null && ((WCDay.Shift1Start.HasValue && WCDay.Shift1Start.Value == e1.Start) || (WCDay.Shift2Start.HasValue && WCDay.Shift2Start.Value == e1.Start))))
                                {
                                    method = 1;
                                    nrStart = e1.Start;
                                    // An end at minute 59 gets one extra minute, so 09:59 grown by
                                    // half an hour becomes 10:30 rather than 10:29.
                                    if (e1.End.Minute == 59)
                                    {
                                        nrEnd = e1.End.AddMinutes((newValue - oldValue) * 60 + 1);
                                    }
                                    else
                                    {
                                        nrEnd = e1.End.AddMinutes((newValue - oldValue) * 60);
                                    }
                                }
                                else if (e1.End >= dtStart && e1.End <= dtEnd)
                                {
                                    // When the record ends inside the hour, its end moves by the
                                    // difference between the values, later for a larger value.
                                    method = 1;
                                    nrStart = e1.Start;
                                    if (e1.End.Minute == 59)
                                    {
                                        nrEnd = e1.End.AddMinutes(-(oldValue - newValue) * 60 + 1);
                                    }
                                    else
                                    {
                                        nrEnd = e1.End.AddMinutes(-(oldValue - newValue) * 60);
                                    }
                                }
                                else if (e1.Start >= dtStart && e1.Start <= dtEnd)
                                {
                                    // When the record starts inside the hour, its start moves
                                    // earlier by the growth in value.
                                    method = 1;
                                    nrStart = e1.Start.AddMinutes((oldValue - newValue) * 60);
                                    nrEnd = e1.End;
                                }
                            }
                            else if (e1.End >= dtStart && e1.End <= dtEnd)
                            {
                                // In the remaining cases a record ending inside the hour has its
                                // end moved by the difference. Example: 08:00–10:30 at hour 10
                                // going from 0.5 to 0.25 ends at 10:15. An end at 23:59 gets a
                                // minute back, so 20:00–23:59 going from 1 to 0.5 ends at 23:30.
                                method = 1;
                                nrStart = e1.Start;
                                if (e1.End.Minute == 59)
                                {
                                    nrEnd = e1.End.AddMinutes(-(oldValue - newValue) * 60 + 1);
                                }
                                else
                                {
                                    nrEnd = e1.End.AddMinutes(-(oldValue - newValue) * 60);
                                }
                            }
                            else if (e1.Start >= dtStart && e1.Start <= dtEnd)
                            {
                                // A record starting inside the hour has its start moved by the
                                // difference. Example: 10:15–12:00 at hour 10 going from 0.75 to
                                // 0.5 starts at 10:30.
                                method = 1;
                                nrStart = e1.Start.AddMinutes((oldValue - newValue) * 60);
                                nrEnd = e1.End;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                #endregion

                #region Decrementar
                else if (oldValue != 0 && newValue == 0)
                {
                    // e1 is the first record starting in or before the clicked hour and ending
                    // after its start. With none, the method returns false and nothing is written.
                    bool decrement = false;
                    using (IntegraDBAccess.Core.NHSession session0 = new IntegraDBAccess.Core.NHSession())
                    {
                        empReality = (new Orh_Sch_EmployeeScheduleRealityDao()).ListByEmployeeByDateRangeByWorkingCalendar(iEmployeeID, dt, dt, iWorkingCID);
                    }

                    foreach (Orh_Sch_EmployeeScheduleReality es in empReality)
                    {
                        if (es.Start.Hour <= dtStart.Hour && es.End > dtStart)
                        {
                            e1 = es;
                            decrement = true;
                            break;
                        }
                    }

                    if (decrement)
                    {
                        // The record's length in minutes comes from subtracting its start time
                        // from its end. When that length equals the old value, the whole record
                        // lay inside this hour and is deleted: 10:00–10:45 with oldValue 0.75 goes
                        // entirely.
                        DateTime tsEmp = e1.End - e1.Start.TimeOfDay;
                        double totalMinsEmp = (tsEmp.Hour * 60 + tsEmp.Minute);
                        if (totalMinsEmp == (oldValue * 60))
                        {
                            method = 2;
                        }
                        else if (e1.Start < dtStart && e1.End > dtEnd && oldValue == 1)
                        {
                            //Se parte el tramo en dos
                            method = 4;
                            // Example: clearing hour 10 of 08:00–12:00 leaves 08:00–10:00 and
                            // 11:00–12:00.
                            dt0Start = e1.Start;
                            dt0End = dtStart;
                            dt1Start = dtEnd;
                            dt1End = e1.End;
                        }
                        else if (e1.Start >= dtStart && e1.Start <= dtEnd)
                        {
                            // A record starting inside the hour now starts at the hour's end, and
                            // one ending inside it now ends at the hour's start, so the cleared
                            // hour drops out of the record.
                            method = 1;
                            nrStart = dtEnd;
                            nrEnd = e1.End;
                        }
                        else if (e1.End >= dtStart && e1.End <= dtEnd)
                        {
                            method = 1;
                            nrStart = e1.Start;
                            nrEnd = dtStart;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                #endregion


                #region Ajuste de fechas
                // Adding minutes past midnight moves a 1900 time onto 2 January, and such an end
                // is pulled back one minute. Example: 23:00 plus one hour gives 00:00 on the 2nd,
                // which becomes 23:59.
                if (nrEnd.Day == 2)
                {
                    nrEnd = nrEnd.AddMinutes(-1);
                }

                //Chequeo de que la fecha que se envía no afecta a shifts

                #region Shifts Checking
                if (method == 0)
                {
                    // Applies to new records only. When a WCDay shift starts off the hour and the
                    // new record begins earlier in that same hour, the record is moved to start at
                    // the shift's minute, provided the rest of that hour still holds it. Example:
                    // with a shift starting at 08:15, a new record 08:00–08:30 has 45 minutes
                    // left, which is enough for 30, so it becomes 08:15–08:45.
                    if (WCDay != null)
                    {
                        if (WCDay.Shift1Start != null)
                        {
                            if (WCDay.Shift1End != null)
                            {
                                if (WCDay.Shift1Start.Value.Minute != 0)
                                {
                                    if (nrStart < WCDay.Shift1Start.Value)
                                    {
                                        if (nrStart.Hour == WCDay.Shift1Start.Value.Hour)
                                        {
                                            // Counts the minutes from the shift start to the next
                                            // full hour; 08:15 gives 09:00 minus 08:15, which is
                                            // 45 minutes.
                                            DateTime ts = new DateTime(1900, 1, 1, WCDay.Shift1Start.Value.Hour + 1, 0, 0) - WCDay.Shift1Start.Value.TimeOfDay;
                                            Double totalMins = (ts.Hour * 60 + ts.Minute);
                                            if (totalMins >= (newValue * 60))
                                            {
                                                nrStart = nrStart.AddMinutes(WCDay.Shift1Start.Value.Minute);
                                                nrEnd = nrEnd.AddMinutes(WCDay.Shift1Start.Value.Minute);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (WCDay.Shift2Start != null)
                        {
                            if (WCDay.Shift2End != null)
                            {
                                if (WCDay.Shift2Start.Value.Minute != 0)
                                {
                                    if (nrStart < WCDay.Shift2Start.Value)
                                    {
                                        if (nrStart.Hour == WCDay.Shift2Start.Value.Hour)
                                        {
                                            DateTime ts = new DateTime(1900, 1, 1, WCDay.Shift2Start.Value.Hour + 1, 0, 0) - WCDay.Shift2Start.Value.TimeOfDay;
                                            Double totalMins = (ts.Hour * 60 + ts.Minute);
                                            if (totalMins >= (newValue * 60))
                                            {
                                                nrStart = nrStart.AddMinutes(WCDay.Shift2Start.Value.Minute);
                                                nrEnd = nrEnd.AddMinutes(WCDay.Shift2Start.Value.Minute);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    // InsertNewEmployeeReality's result becomes the method's result.
                    result = InsertNewEmployeeReality(iEmployeeID, iWorkingCID, dt, nrStart, nrEnd);
                }
                else if (method == 1)
                {
                    bool edited2ndPart = false;
                    if (e1 != null)
                    {
                        // The chosen record keeps its ID and receives the new range through
                        // EditScheduleReality, whose result becomes the method's result.
                        edited2ndPart = EditScheduleReality(e1.ID, dt, nrStart, nrEnd, iWorkingCID, iEmployeeID);
                        if (edited2ndPart) result = true;
                    }
                }
                else if (method == 2)
                {
                    using (IntegraDBAccess.Core.NHSession session0 = new IntegraDBAccess.Core.NHSession())
                    {
                        (new Orh_Sch_EmployeeScheduleRealityDao()).Delete(e1);
                        result = true;
                    }
                }
                else if (method == 3)
                {
                    // The ranges of the two originals are kept before both are deleted. If the
                    // merged record then fails to insert, both originals are inserted again and
                    // the result is false.
                    dt0Start = e1.Start;
                    dt0End = e1.End;
                    dt1Start = e2.Start;
                    dt1End = e2.End;
                    using (IntegraDBAccess.Core.NHSession session0 = new IntegraDBAccess.Core.NHSession())
                    {
                        (new Orh_Sch_EmployeeScheduleRealityDao()).Delete(e1);
                        (new Orh_Sch_EmployeeScheduleRealityDao()).Delete(e2);
                        result = true;
                    }

                    bool inserted = InsertNewEmployeeReality(iEmployeeID, iWorkingCID, dt, nrStart, nrEnd);
                    ////Rollback
                    if (!inserted)
                    {
                        result = false;

                        InsertNewEmployeeReality(iEmployeeID, iWorkingCID, dt, dt0Start, dt0End);
                        InsertNewEmployeeReality(iEmployeeID, iWorkingCID, dt, dt1Start, dt1End);
                    }
                }
                #endregion
                else if (method == 4)
                {
                    // The original record is deleted first, then both halves are inserted. If
                    // either insert fails the result is false, and the original record is
                    // recreated when neither half was inserted.
                    using (IntegraDBAccess.Core.NHSession session0 = new IntegraDBAccess.Core.NHSession())
                    {
                        (new Orh_Sch_EmployeeScheduleRealityDao()).Delete(e1);

                        result = true;
                    }

                    // When exactly one half is inserted, that half stays, the original is not
                    // restored, and the result is false.
                    bool inserted0 = InsertNewEmployeeReality(iEmployeeID, iWorkingCID, dt, dt0Start, dt0End);
                    bool inserted1 = InsertNewEmployeeReality(iEmployeeID, iWorkingCID, dt, dt1Start, dt1End);
                    if (!inserted0 || !inserted1)
                    {
                        result = false;
                        if (!inserted0 && !inserted1)
                        {
                            InsertNewEmployeeReality(iEmployeeID, iWorkingCID, dt, e1.Start, e1.End);
                        }
                    }
                }

                // On success the cell takes the new value and its background follows the
                // employee's colour. The row total moves by the difference, so a total of 6 with
                // the cell going from 0.5 to 1 becomes 6.5.
                if (result)
                {
                    clickedCell.Value = newValue;
                    if (newValue != 0)
                    {
                        string filterString2 = "EmpID = " + clickedCell.Row.Cells["EmpIDColumn"].Value.ToString();
                        DataTable colors = _colorsTable;
                        // The filter is set on the default view of _colorsTable itself and stays
                        // there after this method; ToTable copies only the matching rows.
                        // GenericColor holds an integer, which is printed as lowercase hex for
                        // HexToColor. When no row matches or the value is empty, LightBlue is
                        // used.
                        colors.DefaultView.RowFilter = filterString2;
                        DataTable dt2 = colors.DefaultView.ToTable();
                        if (dt2.Rows.Count >= 1)
                        {
                            if (!String.IsNullOrEmpty(dt2.Rows[0]["GenericColor"].ToString()))
                            {
                                string tempHex = String.Format("{0:x}", Convert.ToInt32(dt2.Rows[0]["GenericColor"].ToString()));
                                clickedCell.Appearance.BackColor = HexToColor(tempHex);
                            }
                            else
                            {
                                clickedCell.Appearance.BackColor = System.Drawing.Color.LightBlue;
                            }
                        }
                        else
                        {
                            clickedCell.Appearance.BackColor = System.Drawing.Color.LightBlue;
                        }
                        clickedCell.Row.Cells["TotalHoursColumn"].Value =
                            Math.Round((Convert.ToDouble(clickedCell.Row.Cells["TotalHoursColumn"].Value) + (newValue - oldValue)), 2);
                    }
                    else
                    {
                        // Clearing the cell makes it white and takes the old value off the row
                        // total.
                        clickedCell.Appearance.BackColor = System.Drawing.Color.White;
                        clickedCell.Row.Cells["TotalHoursColumn"].Value =
                            Math.Round((Convert.ToDouble(clickedCell.Row.Cells["TotalHoursColumn"].Value) - oldValue), 2);
                    }
                }
                // Runs after every table-view outcome that gets this far, including a failed
                // action. The row's differences are recomputed and Row.Update is called.
                FindDifferencesInReality(clickedCell.Row);
                clickedCell.Row.Update();

                return result;
            }

            // Outside the table view nothing is edited.
            return false;
        }

        /// <summary>
        /// Opens the context menu on a right click over an editable reality cell of the table view,
        /// and first records the first and last visible hour columns. Column 10 is hour 0, so
        /// _first_hour and _last_hour are the column index minus 10. EditScheduleRealityFromCMenu
        /// reads _first_column and _first_hour to turn a clicked column back into an hour.
        /// </summary>
        void neoUltraGrid1_mouseRigthButtonUpGridEvent(object sender, MouseEventArgs e)
        {
            if (_selectedView != TABLE_VIEW) return;

            if (e.Button == MouseButtons.Right)
            {
                UIElement element = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(e.Location);
                UltraGridRow row = element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
                if (row == null || row.Cells == null) return;
                UltraGridCell c = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                if (c != null)
                {
                    // The first visible column from 10 upwards gives the first hour shown; if
                    // columns 10–16 are hidden, column 17 gives hour 7.
                    for (int i = 10; i <= LAST_TIME_COLUMN; i++)
                    {
                        UltraGridColumn ugc = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i];
                        if (!ugc.Hidden)
                        {
                            _first_column = i;
                            _first_hour = _first_column - 10;
                            break;
                        }
                    }

                    // The last visible hour column is found by scanning from the right.
                    for (int i = LAST_TIME_COLUMN; i >= 10; i--)
                    {
                        UltraGridColumn ugc = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i];
                        if (!ugc.Hidden)
                        {
                            _last_column = i;
                            _last_hour = _last_column - 10;
                            break;
                        }
                    }

                    // Only hour columns open the menu, and only on reality rows. The row must be
                    // in process unless the user is of type 1, and a type 0 user also needs the
                    // row's calendar in _userCalendars.
                    if (c.Column.Index >= 10 && c.Column.Index <= LAST_TIME_COLUMN)
                    {
                        string typeOfRow = row.Cells["TypeOfRowColumn"].Value.ToString();
                        string status = row.Cells["StatusColumn"].Value.ToString();

                        if (typeOfRow == PresenceControlForm_str_strReality)
                        {
                            if (status == _inProcess || _typeOfUser == 1)
                            {
                                DateTime dt = Convert.ToDateTime(row.Cells["DateColumn"].Value);
                                int iWorkingCID = Convert.ToInt32(row.Cells["CalendarIDColumn"].Value);

                                if (_typeOfUser == 0 && !_userCalendars.Contains(iWorkingCID))
                                {
                                    return;
                                }

                                // The cell is selected before the menu opens at the mouse
                                // position, given relative to the grid.
                                c.Selected = true;

                                cMenu.Show((UltraGrid)sender, new Point(e.X, e.Y));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Change WeekView

        /// <summary>
        /// Every change to the month view's selected date range is cancelled. The week shown is set
        /// through the date pickers by the click and scroll handlers below.
        /// </summary>
        private void CalendarInfo_BeforeSelectedDateRangeChange(object sender, BeforeSelectedDateRangeChangeEventArgs e)
        {
            Log.Write("PresenceControlForm.CalendarInfo_BeforeSelectedDateRangeChange", Log.DEBUG);
            e.Cancel = true;
         }

        private void ultraMonthViewMulti1_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on a day stores that day in _clickedDay and sets the date pickers to the
            // Monday–Sunday week holding it. A click that lands on no day does nothing.
            Infragistics.Win.UltraWinSchedule.Day day = ultraMonthViewMulti1.GetDayFromPoint(e.X, e.Y);

            if (day != null)
            {
                Log.Write("PresenceControlForm.ultraMonthViewMulti1_MouseClick() on day " + day.Date, Log.DEBUG);

                _clickedDay = day.Date;

                DateTime startDate = DateTime.MinValue;
                DateTime endDate = DateTime.MinValue;

                // Weeks start on Monday, so a Thursday gives the Monday three days earlier through
                // the Sunday three days later.
                switch (_clickedDay.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        startDate = _clickedDay;
                        endDate = _clickedDay.AddDays(6);
                        break;
                    case DayOfWeek.Tuesday:
                        startDate = _clickedDay.AddDays(-1);
                        endDate = _clickedDay.AddDays(5);
                        break;
                    case DayOfWeek.Wednesday:
                        startDate = _clickedDay.AddDays(-2);
                        endDate = _clickedDay.AddDays(4);
                        break;
                    case DayOfWeek.Thursday:
                        startDate = _clickedDay.AddDays(-3);
                        endDate = _clickedDay.AddDays(3);
                        break;
                    case DayOfWeek.Friday:
                        startDate = _clickedDay.AddDays(-4);
                        endDate = _clickedDay.AddDays(2);
                        break;
                    case DayOfWeek.Saturday:
                        startDate = _clickedDay.AddDays(-5);
                        endDate = _clickedDay.AddDays(1);
                        break;
                    case DayOfWeek.Sunday:
                        startDate = _clickedDay.AddDays(-6);
                        endDate = _clickedDay;
                        break;
                }

                neoDatePickerFrom.Value = startDate.Date;
                neoDatePickerTo.Value = endDate.Date;

                // The list is refreshed only when a work centre is chosen or a view over all
                // centres or all of the user's centres is shown; otherwise only the pickers
                // change.
                if (_workCenter != null || _selectedView == ALL_MY_CENTERS_VIEW || _selectedView == ALL_CENTERS_VIEW)
                {
                    RefreshList();
                }
            }
        }

        private void ultraMonthViewMulti1_AfterMonthScroll(object sender, EventArgs e)
        {
            Log.Write("PresenceControlForm.ultraMonthViewMulti1_AfterMonthScroll", Log.DEBUG);
            // After the month view scrolls, the selection is cleared and the calendar is reloaded.
            // The first day of the first month shown then becomes both the active day and
            // _clickedDay.
            ultraMonthViewMulti1.CalendarInfo.SelectedDateRanges.Clear();
            ReloadCalendar();

            DateTime d = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);

            ultraMonthViewMulti1.CalendarInfo.ActiveDay = ultraMonthViewMulti1.FirstMonth.CalendarInfo.GetDay(d, true);

            _clickedDay = d;

            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.MinValue;

            // Builds the same Monday–Sunday week as a click does. When the month begins midweek,
            // the range starts in the previous month; a month starting on a Wednesday gives a
            // range beginning two days earlier.
            switch (_clickedDay.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    startDate = _clickedDay;
                    endDate = _clickedDay.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    startDate = _clickedDay.AddDays(-1);
                    endDate = _clickedDay.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    startDate = _clickedDay.AddDays(-2);
                    endDate = _clickedDay.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    startDate = _clickedDay.AddDays(-3);
                    endDate = _clickedDay.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    startDate = _clickedDay.AddDays(-4);
                    endDate = _clickedDay.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    startDate = _clickedDay.AddDays(-5);
                    endDate = _clickedDay.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    startDate = _clickedDay.AddDays(-6);
                    endDate = _clickedDay;
                    break;
            }

            // Unlike a click, scrolling also writes the range into the grid header, and it
            // refreshes the hours summary view too.
            neoUltraGrid1.HeaderLabel = startDate.ToShortDateString() + " - " + endDate.ToShortDateString();

            neoDatePickerFrom.Value = startDate.Date;
            neoDatePickerTo.Value = endDate.Date;

            if (_workCenter != null || _selectedView == ALL_CENTERS_VIEW || _selectedView == ALL_MY_CENTERS_VIEW || _selectedView == HOURS_SUMMARY_VIEW)
            {
                RefreshList();
            }
        }
        #endregion

        /// <summary>
        /// Elimina de BBDD las realidades vacías de los empleados no planificados
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PresenceControlForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Log.Write("PresenceControlForm.PresenceControlForm_FormClosing", Log.DEBUG);

            // _notPlannifiedEmps is a string. When it is not empty and a working calendar is set,
            // it is passed with the calendar ID to ClearEmptyRealitiesFromList and then emptied,
            // so a second closing request does not repeat the call.
            if (_workingCalendar != null)
            {
                if (_notPlannifiedEmps.Length > 0)
                {
                    (new Orh_Sch_EmployeeScheduleRealityDao()).ClearEmptyRealitiesFromList(_notPlannifiedEmps, _workingCalendar.ID);
                    _notPlannifiedEmps = "";
                }
            }
        }
    }
}
