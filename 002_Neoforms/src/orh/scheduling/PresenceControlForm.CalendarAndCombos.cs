/*
 * Loads and filters one employee's schedule-reality records for a single day, paints the work
 * centre's working calendar onto the month view, sends realities on to human resources and fills
 * the work-centre combo and the group-by list. FindScheduleRealities fetches the day's records
 * through the DAO and keeps those whose start, end and optionally status fit one of four match
 * modes. FormatCalendarLook registers the named appearances that LoadCalendarData later looks up
 * by key to colour each day, and ReloadCalendar resets the painting and reloads a window around
 * the visible months. The calendar code relies on form fields such as _rCalendarCenterList,
 * _workCenter, _workingCalendar and _calendarDays, which it reads and overwrites, and
 * SendSchedulingToHumanResources reads _workingCalendar and the week bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using integradbaccess.Domain;
using Infragistics.Win;
using integradbaccess.util;
using integradbaccess.DataAccess;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinSchedule;
using integradbaccess;
using IntegraDBAccess.Core;
using NeoUtils;
using Infragistics.Win.UltraWinGrid;

namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlForm : Form
    {
        /// <summary>
        /// Returns null when both start and end are null; otherwise returns a list, possibly empty.
        /// Only records of empID for the single date day in calendarID are fetched, then filtered
        /// by typeOfSearch: 0 matches the given bounds exactly, 1 keeps records inside start..end,
        /// 2 keeps records whose Start lies strictly between start and end, 3 those whose End does.
        /// Modes 1 to 3 need both bounds and otherwise give an empty list, as does any other
        /// typeOfSearch value. A non-null status adds an equality test on Status.
        /// </summary>
        private List<Orh_Sch_EmployeeScheduleReality> FindScheduleRealities(int empID, int calendarID, DateTime day, DateTime? start, DateTime? end, char? status, int typeOfSearch)
        {
            Log.Write("PresenceControlForm.FindScheduleRealities()");

            List<Orh_Sch_EmployeeScheduleReality> list = new List<Orh_Sch_EmployeeScheduleReality>();

            // This check comes before the session is opened, so no query runs and the progress bar
            // is not moved when there is nothing to compare against.
            if (!start.HasValue && !end.HasValue)
                return null;

            // The DAO query and all filtering run inside the NHSession scope, which is disposed
            // when the block ends.
            using (new NHSession())
            {
                List<Orh_Sch_EmployeeScheduleReality> temp_list;

                // Both branches fetch the same records and apply the same four modes; this one
                // also requires Status to equal status, while the else branch below ignores
                // Status.
                if (status != null)
                {
                    Program.SetProgressBarValue(0.5);
                    temp_list = new Orh_Sch_EmployeeScheduleRealityDao().ListByEmployeeByDateRangeByWorkingCalendar(empID, day, day, calendarID);
                
                    switch (typeOfSearch)
                    {
                        // In mode 0 a null bound is skipped: with only start given, a record
                        // matches on Start alone; with only end given, on End alone.
                        case 0:    //igual la busqueda
                            if (temp_list.Count > 0)
                            {
                                // The single-record branch and the loop below apply the same
                                // tests, so a one-item list gives the same result either way.
                                if (temp_list.Count == 1)
                                {
                                    if (start != null)
                                    {
                                        if (end != null)
                                        {
                                            if (temp_list[0].Start == start && temp_list[0].End == end && temp_list[0].Status == status)
                                            {
                                                list.Add(temp_list[0]);
                                            }
                                        }
                                        else if (temp_list[0].Start == start && temp_list[0].Status == status)
                                        {
                                            list.Add(temp_list[0]);
                                        }
                                    }
                                    else if (temp_list[0].End == end && temp_list[0].Status == status)
                                    {
                                        list.Add(temp_list[0]);
                                    }
                                }
                                else
                                {
                                    if(start != null && end != null)
                                    {
                                        foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                        {
                                            if (sr.Start == start && sr.End == end && sr.Status == status)
                                            {
                                                list.Add(sr);
                                            }
                                        }
                                    }
                                    else if (start == null)
                                    {
                                        foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                        {
                                            if (sr.End == end && sr.Status == status)
                                            {
                                                list.Add(sr);
                                            }
                                        }
                                    }
                                    else if (end == null)
                                    {
                                        foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                        {
                                            if (sr.Start == start && sr.Status == status)
                                            {
                                                list.Add(sr);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case 1:        //entre ellas
                            if (start != null && end != null && temp_list.Count > 0)
                            {
                                if (temp_list.Count == 1)
                                {
                                    // Worked example with start 08:00 and end 14:00: a record
                                    // 08:00–13:00 is kept (same start, earlier end), 09:00–14:00
                                    // is kept (later start, end not past 14:00), but 08:00–14:00
                                    // is rejected because neither half of the test holds for an
                                    // identical span.
                                    if (((temp_list[0].Start == start && temp_list[0].End < end) || (temp_list[0].Start > start && temp_list[0].End <= end)) && temp_list[0].Status == status)
                                    {
                                        list.Add(temp_list[0]);
                                    }
                                }
                                else
                                {
                                    foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                    {
                                        if (((sr.Start == start && sr.End < end) || (sr.Start > start && sr.End <= end)) && sr.Status == status)
                                        {
                                            list.Add(sr);
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:                 //estan al principio de la barra azul
                            if (start != null && end != null && temp_list.Count > 0)
                            {
                                if (temp_list.Count == 1)
                                {
                                    // Start must lie strictly inside the range: with start 08:00
                                    // and end 14:00, a record 09:00–15:00 is kept, while one
                                    // starting exactly at 08:00 or at 14:00 is not.
                                    if (temp_list[0].Start > start && temp_list[0].Start < end && temp_list[0].Status == status)
                                    {
                                        list.Add(temp_list[0]);
                                    }
                                }
                                else
                                {
                                    foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                    {
                                        if (sr.Start > start && sr.Start < end && sr.Status == status)
                                        {
                                            list.Add(sr);
                                        }
                                    }
                                }
                            }
                            break;
                        case 3:      //al final de la barra azul
                            if (start != null && end != null && temp_list.Count > 0)
                            {
                                if (temp_list.Count == 1)
                                {
                                    // End must lie strictly inside the range: with start 08:00 and
                                    // end 14:00, a record 07:00–10:00 is kept, while one ending
                                    // exactly at 14:00 is not.
                                    if (temp_list[0].End > start && temp_list[0].End < end && temp_list[0].Status == status)
                                    {
                                        list.Add(temp_list[0]);
                                    }
                                }
                                else
                                {
                                    foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                    {
                                        if (sr.End > start && sr.End < end && sr.Status == status)
                                        {
                                            list.Add(sr);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // Same query as the status branch; the filters below compare only Start and
                    // End.
                    Program.SetProgressBarValue(0.5);
                    temp_list = new Orh_Sch_EmployeeScheduleRealityDao().ListByEmployeeByDateRangeByWorkingCalendar(empID, day, day, calendarID);

                    switch (typeOfSearch)
                    {
                        case 0:
                            if (temp_list.Count > 0)
                            {
                                if (temp_list.Count == 1)
                                {
                                    if (start != null)
                                    {
                                        if (end != null)
                                        {
                                            if (temp_list[0].Start == start && temp_list[0].End == end)
                                            {
                                                list.Add(temp_list[0]);
                                            }
                                        }
                                        else if (temp_list[0].Start == start)
                                        {
                                            list.Add(temp_list[0]);
                                        }
                                    }
                                    else if (temp_list[0].End == end)
                                    {
                                        list.Add(temp_list[0]);
                                    }
                                }
                                else
                                {
                                    if (start != null && end != null)
                                    {
                                        foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                        {
                                            if (sr.Start == start && sr.End == end)
                                            {
                                                list.Add(sr);
                                            }
                                        }
                                    }
                                    else if (start == null)
                                    {
                                        foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                        {
                                            if (sr.End == end)
                                            {
                                                list.Add(sr);
                                            }
                                        }
                                    }
                                    else if (end == null)
                                    {
                                        foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                        {
                                            if (sr.Start == start)
                                            {
                                                list.Add(sr);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case 1:
                            if (start != null && end != null && temp_list.Count > 0)
                            {
                                if (temp_list.Count == 1)
                                {
                                    if ((temp_list[0].Start == start && temp_list[0].End < end) || (temp_list[0].Start > start && temp_list[0].End <= end))
                                    {
                                        list.Add(temp_list[0]);
                                    }
                                }
                                else
                                {
                                    foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                    {
                                        if ((sr.Start == start && sr.End < end) || (sr.Start > start && sr.End <= end))
                                        {
                                            list.Add(sr);
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:
                            if (start != null && end != null && temp_list.Count > 0)
                            {
                                if (temp_list.Count == 1)
                                {
                                    if (temp_list[0].Start > start && temp_list[0].Start < end)
                                    {
                                        list.Add(temp_list[0]);
                                    }
                                }
                                else
                                {
                                    foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                    {
                                        if (sr.Start > start && sr.Start < end)
                                        {
                                            list.Add(sr);
                                        }
                                    }
                                }
                            }
                            break;
                        case 3:
                            if (start != null && end != null && temp_list.Count > 0)
                            {
                                if (temp_list.Count == 1)
                                {
                                    if (temp_list[0].End > start && temp_list[0].End < end)
                                    {
                                        list.Add(temp_list[0]);
                                    }
                                }
                                else
                                {
                                    foreach (Orh_Sch_EmployeeScheduleReality sr in temp_list)
                                    {
                                        if (sr.End > start && sr.End < end)
                                        {
                                            list.Add(sr);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            // Reached only when a list is returned; the early null return leaves the progress bar
            // where it was.
            Program.SetProgressBarValue(0.8);
            return list;
        }

        /// <summary>
        /// Registers six named appearances on ultraCalendarLook1 and makes the undefined one the
        /// default day look. Days that LoadCalendarData never paints therefore show light gray.
        /// LoadCalendarData fetches these appearances by the same keys, so this method has to run
        /// before it.
        /// </summary>
        private void FormatCalendarLook()
        {
            Log.Write("PresenceControlForm.FormatCalendarLook()");
            Infragistics.Win.Appearance appearance;

            appearance = this.ultraCalendarLook1.Appearances.Add(APPEARANCE_WEEKEND);
            appearance.ForeColor = Color.Black;
            appearance.BackColor = Color.FromArgb(255, 255, 87);         //el groguet

            appearance = this.ultraCalendarLook1.Appearances.Add(APPEARANCE_HOLIDAY);
            appearance.ForeColor = Color.Black;
            appearance.BackColor = Color.FromArgb(252, 85, 67);    //el vermellet

            appearance = this.ultraCalendarLook1.Appearances.Add(APPEARANCE_WORKING);
            appearance.ForeColor = Color.Black;
            appearance.BackColor = Color.White;

            appearance = this.ultraCalendarLook1.Appearances.Add(APPEARANCE_HOLIDAYWORKINGDAY);
            appearance.ForeColor = Color.Black;
            appearance.BackColor = Color.Orange;

            // Only the border colour is set for the selected day, so the other properties of this
            // appearance stay unset.
            appearance = this.ultraCalendarLook1.Appearances.Add(APPEARANCE_SELECTEDDAY);
            appearance.BorderColor = Color.Red;

            appearance = this.ultraCalendarLook1.Appearances.Add(APPEARANCE_UNDEFINED);
            appearance.ForeColor = Color.Black;
            appearance.BackColor = Color.LightGray;

            // Every day starts with the undefined look until a calendar day record assigns another
            // appearance.
            this.ultraCalendarLook1.DayAppearance = ultraCalendarLook1.Appearances[APPEARANCE_UNDEFINED];
        }

        /// <summary>
        /// Reads the work centre's calendar days between beginDate and endDate and gives each
        /// covered day the appearance that matches its scheduling type. When no calendar is linked
        /// or no days come back, it shows a message, clears _workingCalendar and paints nothing.
        /// </summary>
        private void LoadCalendarData(DateTime beginDate, DateTime endDate)
        {
            Log.Write("PresenceControlForm.LoadCalendarData()");

            String keyAppearance;
           
            //busquem el calendari del centre de treball
            if (_rCalendarCenterList.Count >= 1)
            {
                // Only the first linked calendar is used, even when the list holds several.
                R_Hol_WorkingCalendar_WorkCenter rcalendarcenter = _rCalendarCenterList[0];
                _workingCalendar = rcalendarcenter.WorkingCalendar;

                using (new NHSession())
                {
                    //busquem els dies del calendari
                    _calendarDays = new Orh_Hol_WorkingCalendarsDayDao().ListByDates(_workCenter.ID, beginDate, endDate);
                }
            }
            // With no linked calendar, or no days in it, the centre is reported as having no
            // calendar. Clearing _workingCalendar marks the
            // centre as having no calendar for later operations.
            if (_rCalendarCenterList.Count < 1 || _calendarDays.Count == 0)
            {
                //Aquest centre no té calendari, cal notificar-ho
                NeoMessage.ShowInfo("", PresenceControlForm_str_strNoCalendarForWorkCenter); //Aquest centre no té calendari

                _workingCalendar = null;
                return;
            }

            // DaysOfYearLook is indexed by month and day only, so painting is limited to the
            // calendar year of the first displayed month, from January 1 of that year to December
            // 31. Without this limit a padded day from a neighbouring year would colour the same
            // month and day of the displayed year.
            DateTime datesIniCalendari = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, 1, 1);
            DateTime datesFinalCalendari = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber + 1, 1, 1).AddDays(-1);
            //recorrem el calendari marcat i pintem els dies laborals i festius
            foreach (Orh_Hol_WorkingCalendarsDay calendarday in _calendarDays)
            {
                // Records with no scheduling type are skipped and keep the undefined look.
                if (calendarday.SchedulingType != null)
                {
                    keyAppearance = "";
                    //assignem en funció de les 4 opcions possibles el color a mostrar
                    switch (calendarday.SchedulingType.Value)
                    {
                        case 'H':
                            keyAppearance = APPEARANCE_HOLIDAY;
                            break;

                        case 'L':
                            keyAppearance = APPEARANCE_WORKING;
                            break;

                        case 'O':
                            keyAppearance = APPEARANCE_HOLIDAYWORKINGDAY;
                            break;

                        case 'W':
                            keyAppearance = APPEARANCE_WEEKEND;
                            break;
                    }

                    // A record covers BeginDay through EndDay inclusive, so a range of three days
                    // paints three entries, one per step of AddDays(1).
                    for (DateTime d = calendarday.BeginDay; d <= calendarday.EndDay; d = d.AddDays(1))
                    {
                        // The Count check skips painting when FormatCalendarLook has not yet
                        // registered any appearance.
                        if (d >= datesIniCalendari && d <= datesFinalCalendari && ultraCalendarLook1.Appearances.Count > 0)
                        {
                            ultraCalendarLook1.DaysOfYearLook[d.Month, d.Day].Appearance = ultraCalendarLook1.Appearances[keyAppearance];
                        }
                    }
                }
            }
        }


        //Recarregues el calendari y els valors que te asignats
        private void ReloadCalendar()
        {
            Log.Write("PresenceControlForm.ReloadCalendar");

            // Clears the colours of earlier loads so that days painted for a previously selected
            // centre do not carry over.
            ultraCalendarLook1.ResetDaysOfYearLook();

            //mirem si tenim algun centree seleccionada
            int id = Convert.ToInt32(((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).Value);
            // Value 0 is the "all my centers" entry that InitializeWorkCentersCombo adds, and no
            // single calendar is loaded for it.
            if (id != 0)
            {
                // Covers three months from the first displayed month: if that is April, beginDate
                // is April 1 and endDate is AddMonths(3) minus one day, June 30.
                DateTime beginDate = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                DateTime endDate = beginDate.AddMonths(3).AddDays(-1);

                // Fourteen days of padding on each side also load days from the neighbouring
                // weeks. LoadCalendarData then reads _workCenter and _rCalendarCenterList rather
                // than this combo value.
                LoadCalendarData(beginDate.AddDays(-14), endDate.AddDays(14));
            }
        }

       
        /// <summary>
        /// Reads employee id, date and name from the grid row, asks whether to send the whole week
        /// or only that day, and calls the DAO with _workingCalendar.ID. It reads _workingCalendar
        /// without a null check, so it expects LoadCalendarData to have found a calendar.
        /// </summary>
        private void SendSchedulingToHumanResources(UltraGridRow realityRow)
        {
            Log.Write("PresenceControlForm.SendSchedulingToHumanResources()");
            var empID = Convert.ToInt32(realityRow.Cells["EmpIDColumn"].Value);
            var day = Convert.ToDateTime(realityRow.Cells["DateColumn"].Value);
            string name = realityRow.Cells["EmpNameColumn"].Value.ToString();

            string question = PresenceControlForm_str_strQuestionWholeWeek; //¿Desitja enviar tota la setmana del empleat o només el dia?
            // The $NAME$ placeholder in the localized question is replaced by the employee name
            // from the row.
            question = question.Replace("$NAME$", name);

            // Yes sends the employee's realities from _beginWeekDate to _endWeekDate; any other
            // answer sends only the row's own date as both bounds.
            if (NeoMessage.Show(NeoMessage.QUESTION_BOX, "", "", question, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
            {
                using (new NHSession())
                {
                    new Orh_Sch_EmployeeScheduleRealityDao().SendRealitiesToHumanResources(empID, _workingCalendar.ID, _beginWeekDate, _endWeekDate);
                }
            }
            else
            {
                using (new NHSession())
                {
                    new Orh_Sch_EmployeeScheduleRealityDao().SendRealitiesToHumanResources(empID, _workingCalendar.ID, day, day);
                }
            }

            // RefreshList runs after either choice, so the grid reloads once the send completes.
            RefreshList();
        }

        /// <summary>
        /// Fills the cmbWorkCenter toolbar combo from the centres the current user may see. The
        /// combo lists top-level centres, each followed by its direct children indented with five
        /// spaces, and it ends with index 0 selected.
        /// </summary>
        private void InitializeWorkCentersCombo()
        {
            Log.Write("PresenceControlForm.InitializeWorkCentersCombo()");

            // _userCalendars is rebuilt from empty on each call; only the employee path below adds
            // to it.
            _user = Program.User.User;
            _userCalendars = new List<int>();

            //making a list of the available calendars for this user
            if (_user != null)
            {
                using (new NHSession())
                {
                    // The boolean passed to GetActiveWorkCenterAndCalendars is false for employees
                    // and true for managers. Only employees collect CalendarID values into
                    // _userCalendars.
                    if (_typeOfUser == 0) //EMPLEAT
                    {
                        _workCentersTable = new R_Gen_User_CenterDao().GetActiveWorkCenterAndCalendars(_user.ID, false);
                        if (_workCentersTable != null && _workCentersTable.Rows != null)
                        {
                            foreach (DataRow rowCalendar in _workCentersTable.Rows)
                            {
                                _userCalendars.Add(Convert.ToInt32(rowCalendar["CalendarID"].ToString()));
                            }
                        }
                    }
                    else if (_typeOfUser == 1)  //RESPONSABLE
                    {
                        _workCentersTable = new R_Gen_User_CenterDao().GetActiveWorkCenterAndCalendars(_user.ID, true);
                    }
                }
            }

            // For a user type other than 0 or 1, or when no user is set, _workCentersTable is not
            // assigned here and keeps whatever value it already had.
            if (_workCentersTable != null)
            {
                if (_typeOfUser == 1)  //RESPONSABLE
                {
                    // With more than one centre, an "all my centers" entry with value 0 goes
                    // first, so it becomes index 0 and is selected at the end. This also switches
                    // to the all-centres view, disables Add, enables View, hides the group-by list
                    // and resizes the filter box.
                    if (_workCentersTable.Rows.Count > 1)
                    {
                        ((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).ValueList.ValueListItems.Add(0, PresenceControlForm_lbl_lblAllMyCenters);

                        _selectedView = ALL_MY_CENTERS_VIEW;
                        ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["btnView"].SharedProps.Enabled = true;
                        neoListBoxGroupBy.Visible = false;

                        this.ultraGridBagLayoutPanel5.SetPreferredSize(this.ultraGroupBoxFilter, new Size(250, 150));
                    }

                    foreach (DataRow row in _workCentersTable.Rows)
                    {
                        var id = Convert.ToInt32(row["CenterID"].ToString());
                        var name = row["CenterName"].ToString();
                        var parentID = row["ParentCenterID"].ToString();

                        // Only rows without a parent start an entry. Child rows appear only under
                        // a top-level parent found in the same table, so a centre whose parent is
                        // itself a child is never listed.
                        if (string.IsNullOrEmpty(parentID))
                        {
                            ((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).ValueList.ValueListItems.Add(id, name);

                            var filter = "ParentCenterID = " + id;
                            // The filter runs on a copy so that the DefaultView of
                            // _workCentersTable is left unfiltered for the rest of the loop and
                            // for later use.
                            DataTable tableChilds = _workCentersTable.Copy();
                            tableChilds.DefaultView.RowFilter = filter;
                            var childs = tableChilds.DefaultView.ToTable();

                            if (childs != null && childs.Rows.Count > 0)
                            {
                                foreach (DataRow row2 in childs.Rows)
                                {
                                    var idChild = Convert.ToInt32(row2["CenterID"].ToString());
                                    var nameChild = row2["CenterName"].ToString();

                                    ((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).ValueList.ValueListItems.Add(idChild, "     " + nameChild);
                                }
                            }
                        }
                    }
                }
                else  //EMPLEAT
                {
                    // Employees get the same parent-then-children listing but never the "all my
                    // centers" entry or the view changes made for managers.
                    foreach (DataRow row in _workCentersTable.Rows)
                    {
                        var id = Convert.ToInt32(row["CenterID"].ToString());
                        var name = row["CenterName"].ToString();
                        var parentID = row["ParentCenterID"].ToString();

                        if (string.IsNullOrEmpty(parentID))
                        {
                            ((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).ValueList.ValueListItems.Add(id, name);

                            var filter = "ParentCenterID = " + id;
                            DataTable tableChilds = _workCentersTable.Copy();
                            tableChilds.DefaultView.RowFilter = filter;
                            var childs = tableChilds.DefaultView.ToTable();

                            if (childs != null && childs.Rows.Count > 0)
                            {
                                foreach (DataRow row2 in childs.Rows)
                                {
                                    var idChild = Convert.ToInt32(row2["CenterID"].ToString());
                                    var nameChild = row2["CenterName"].ToString();

                                    ((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).ValueList.ValueListItems.Add(idChild, "     " + nameChild);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                ((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).ValueList.ValueListItems.Add("", "");
            }

            ((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).SelectedIndex = 0;
            
        }

        /// <summary>
        /// Adds the empty option and the three grouping options in order. Index 2 is the third item
        /// added, the by-day grouping, when indexes count from zero.
        /// </summary>
        private void InitializeGridFilterCombo()
        {
            Log.Write("PresenceControlForm.InitializeGridFilterCombo()");
            neoListBoxGroupBy.AddItem("", EMPTYGROUP);
            neoListBoxGroupBy.AddItem(PresenceControlForm_str_strGroupByPerson, GROUPBYPERSON);
            neoListBoxGroupBy.AddItem(PresenceControlForm_str_strGroupByDay, GROUPBYDAY);
            neoListBoxGroupBy.AddItem(PresenceControlForm_str_strGroupByWeek, GROUPBYWEEK);

            neoListBoxGroupBy.SelectedItemIndex = 2;
        }

    }
}
