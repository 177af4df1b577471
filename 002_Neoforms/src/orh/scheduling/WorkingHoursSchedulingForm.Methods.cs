using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using NeoUtils;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm
    {
        #region Views and user types

        // Views 0-7 are written as literals in the form; these follow them.
        private const int TABLE_ALL_REQUESTS_VIEW = 8;
        private const int ALL_MY_CENTERS_VIEW = 9;
        private const int HOURS_SUMMARY_VIEW = 10;
        private const int TIMETABLES_VIEW = 11;
        private const int MY_CENTERS_TIMETABLE_VIEW = 12;
        private const int CALENDAR_VIEW = 13;
        private const int WEEKLY_VIEW = 14;

        private enum SchedulesViewEnum
        {
            WeeklyView = 1
        }

        /// <summary>User types as the menu hands them in: 1 for administrators, 0 for the rest.</summary>
        private static class SecurityProfileFactory
        {
            public enum TipoUsuarioCongreso
            {
                Company = 0,
                Admin = 1
            }
        }

        /// <summary>A user of type 0 works only on the centres of _workCentersTable.</summary>
        private enum UserType
        {
            OnlyOwnCenter = 0
        }

        private const string APPEARANCE_HOLIDAY = "APPEARANCE_HOLIDAY";
        private const string APPEARANCE_WORKING = "APPEARANCE_WORKING";
        private const string APPEARANCE_WEEKEND = "APPEARANCE_WEEKEND";
        private const string APPEARANCE_SELECTEDDAY = "APPEARANCE_SELECTEDDAY";
        private const string APPEARANCE_HOLIDAYWORKINGDAY = "APPEARANCE_HOLIDAYWORKINGDAY";
        private const string APPEARANCE_UNDEFINED = "APPEARANCE_UNDEFINED";

        private List<Orh_Hol_WorkingCalendarsDay> _calendarDays = new List<Orh_Hol_WorkingCalendarsDay>();

        #endregion

        /// <summary>
        /// Reads the setup date, fills the work-centre combo with the user's centres, sets the
        /// dates to the current week and loads the selected centre.
        /// </summary>
        private void InitializeForm()
        {
            Log.Write("WorkingHoursSchedulingForm.InitializeForm()");

            DateTime yearFirstDay = new DateTime(DateTime.Today.Year, 1, 1);
            Gen_SystemOption setupDateOption;
            using (new NHSession())
            {
                setupDateOption = new Gen_SystemOptionDao().Load("WEB_CFG_TIMEMANAGEMENT_SETUP");
            }
            _setupDate = yearFirstDay;
            if (setupDateOption != null && !string.IsNullOrEmpty(setupDateOption.Value))
            {
                _setupDate = Convert.ToDateTime(setupDateOption.Value);
                if (_setupDate < yearFirstDay)
                {
                    _setupDate = yearFirstDay;
                }
            }
            // Weeks are counted from the Monday on or after the setup date.
            while (_setupDate.DayOfWeek != DayOfWeek.Monday)
            {
                _setupDate = _setupDate.AddDays(1);
            }
            CultureInfo ci = CultureInfo.CurrentCulture;
            _setupWeekNumber = ci.Calendar.GetWeekOfYear(_setupDate, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);

            _user = Program.User.User;
            _userCalendars = new List<int>();
            if (_user != null)
            {
                using (new NHSession())
                {
                    _workCentersTable = new R_Gen_User_CenterDao().GetActiveWorkCenterAndCalendars(_user.ID, _typeOfUser == 1);
                }
            }
            if (_workCentersTable == null)
            {
                _workCentersTable = new DataTable();
                _workCentersTable.Columns.Add("CenterID");
                _workCentersTable.Columns.Add("CenterName");
                _workCentersTable.Columns.Add("ParentCenterID");
                _workCentersTable.Columns.Add("CalendarID");
            }

            ComboBoxTool cmbWorkCenter = (ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"];
            if (_workCentersTable.Rows.Count > 1)
            {
                cmbWorkCenter.ValueList.ValueListItems.Add(0, WorkingHoursSchedulingForm_lbl_lblAllMyCenters);
            }
            foreach (DataRow row in _workCentersTable.Rows)
            {
                if (_workCentersTable.Columns.Contains("CalendarID") && !string.IsNullOrEmpty(row["CalendarID"].ToString()))
                {
                    int calendarID = Convert.ToInt32(row["CalendarID"].ToString());
                    if (!_userCalendars.Contains(calendarID))
                    {
                        _userCalendars.Add(calendarID);
                    }
                }
                if (string.IsNullOrEmpty(row["ParentCenterID"].ToString()))
                {
                    int id = Convert.ToInt32(row["CenterID"].ToString());
                    cmbWorkCenter.ValueList.ValueListItems.Add(id, row["CenterName"].ToString());
                    foreach (DataRow child in _workCentersTable.Select("ParentCenterID = " + id))
                    {
                        cmbWorkCenter.ValueList.ValueListItems.Add(Convert.ToInt32(child["CenterID"].ToString()), "   " + child["CenterName"].ToString());
                    }
                }
            }

            // The current week, Monday to Sunday.
            DateTime monday = DateTime.Today;
            while (monday.DayOfWeek != DayOfWeek.Monday)
            {
                monday = monday.AddDays(-1);
            }
            _clickedDay = DateTime.Today;
            neoDatePickerFrom.Value = monday;
            neoDatePickerTo.Value = monday.AddDays(6);
            datePickerBegin.Value = monday;
            datePickerEnd.Value = monday.AddDays(6);
            ultraCalendarInfo1.ActiveDay = ultraCalendarInfo1.GetDay(_clickedDay, true);

            ultraMonthViewMulti1.CalendarInfo.BeforeSelectedDateRangeChange += CalendarInfo_BeforeSelectedDateRangeChange;
            neoUltraGrid1.Grid.BeforeRowExpanded += Grid_BeforeRowExpanded;
            neoUltraGrid1.Grid.BeforeRowCollapsed += Grid_BeforeRowCollapsed;

            if (cmbWorkCenter.ValueList.ValueListItems.Count > 0)
            {
                // Selecting the first centre raises ToolValueChanged, which loads it.
                cmbWorkCenter.SelectedIndex = 0;
            }
            else
            {
                DeactivateControls();
            }
        }

        /// <summary>Registers the day looks LoadCalendarData paints with.</summary>
        private void FormatCalendarLook()
        {
            Log.Write("WorkingHoursSchedulingForm.FormatCalendarLook()");
            Infragistics.Win.Appearance appearance;

            appearance = ultraCalendarLook1.Appearances.Add(APPEARANCE_WEEKEND);
            appearance.ForeColor = Color.Black;
            appearance.BackColor = Color.FromArgb(255, 255, 87);

            appearance = ultraCalendarLook1.Appearances.Add(APPEARANCE_HOLIDAY);
            appearance.ForeColor = Color.Black;
            appearance.BackColor = Color.FromArgb(252, 85, 67);

            appearance = ultraCalendarLook1.Appearances.Add(APPEARANCE_WORKING);
            appearance.ForeColor = Color.Black;
            appearance.BackColor = Color.White;

            appearance = ultraCalendarLook1.Appearances.Add(APPEARANCE_HOLIDAYWORKINGDAY);
            appearance.ForeColor = Color.Black;
            appearance.BackColor = Color.Orange;

            appearance = ultraCalendarLook1.Appearances.Add(APPEARANCE_SELECTEDDAY);
            appearance.BorderColor = Color.Red;

            appearance = ultraCalendarLook1.Appearances.Add(APPEARANCE_UNDEFINED);
            appearance.ForeColor = Color.Black;
            appearance.BackColor = Color.LightGray;

            ultraCalendarLook1.DayAppearance = ultraCalendarLook1.Appearances[APPEARANCE_UNDEFINED];
        }

        /// <summary>
        /// Takes the centre's first linked calendar as _workingCalendar and paints its days for
        /// beginDate..endDate by scheduling type; weekdays without an open day are non-working.
        /// </summary>
        private void LoadCalendarData(DateTime beginDate, DateTime endDate)
        {
            Log.Write("WorkingHoursSchedulingForm.LoadCalendarData()");

            if (_rCalendarCenterList == null || _rCalendarCenterList.Count == 0 || _workCenter == null)
            {
                _workingCalendar = null;
                return;
            }
            _workingCalendar = _rCalendarCenterList[0].WorkingCalendar;
            using (new NHSession())
            {
                _calendarDays = new Orh_Hol_WorkingCalendarsDayDao().ListByDates(_workCenter.ID, beginDate, endDate);
            }
            if (_calendarDays == null)
            {
                _calendarDays = new List<Orh_Hol_WorkingCalendarsDay>();
            }

            DateTime yearBegin = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, 1, 1);
            DateTime yearEnd = yearBegin.AddYears(1).AddDays(-1);
            foreach (Orh_Hol_WorkingCalendarsDay calendarDay in _calendarDays)
            {
                if (calendarDay.SchedulingType == null || ultraCalendarLook1.Appearances.Count == 0)
                {
                    continue;
                }
                string keyAppearance = APPEARANCE_UNDEFINED;
                switch (calendarDay.SchedulingType.Value)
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
                for (DateTime d = calendarDay.BeginDay.Date; d <= calendarDay.EndDay.Date; d = d.AddDays(1))
                {
                    if (d >= yearBegin && d <= yearEnd)
                    {
                        ultraCalendarLook1.DaysOfYearLook[d.Month, d.Day].Appearance = ultraCalendarLook1.Appearances[keyAppearance];
                    }
                }
            }
        }

        /// <summary>Repaints the calendar days of the three shown months, two weeks padded.</summary>
        private void ReloadCalendar()
        {
            Log.Write("WorkingHoursSchedulingForm.ReloadCalendar()");

            ultraCalendarLook1.ResetDaysOfYearLook();
            if (_workCenter != null)
            {
                DateTime beginDate = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                DateTime endDate = beginDate.AddMonths(3).AddDays(-1);
                LoadCalendarData(beginDate.AddDays(-14), endDate.AddDays(14));
            }
        }

        /// <summary>
        /// Adds one appointment per schedule request of the centre between begin and end. The tag
        /// is "requestId-employeeId", the subject the employee's name.
        /// </summary>
        private void LoadAppointmentsData(int workCenterID, DateTime begin, DateTime end)
        {
            Log.Write("WorkingHoursSchedulingForm.LoadAppointmentsData()");

            // Callers reset the calendar when its data is stale; a request already shown is not
            // added twice.
            HashSet<string> shown = new HashSet<string>();
            foreach (Appointment existing in ultraCalendarInfo1.Appointments)
            {
                shown.Add(existing.Tag == null ? "" : existing.Tag.ToString());
            }
            using (new NHSession())
            {
                List<Orh_Sch_EmployeeScheduleRequest> requests = new Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterByDateRange(workCenterID, begin, end);
                if (requests == null)
                {
                    return;
                }
                foreach (Orh_Sch_EmployeeScheduleRequest request in requests)
                {
                    string tag = request.ID + "-" + (request.Employee == null ? 0 : request.Employee.ID);
                    if (shown.Contains(tag))
                    {
                        continue;
                    }
                    DateTime day = request.DayDate.Date;
                    DateTime start = day.Add(request.Start.TimeOfDay);
                    DateTime finish = day.Add(request.End.TimeOfDay);
                    string subject = request.Employee == null ? "" : request.Employee.Surname + ", " + request.Employee.Name;
                    Appointment appointment = ultraCalendarInfo1.Appointments.Add(start, finish, subject);
                    appointment.Tag = tag;
                }
            }
        }

        /// <summary>
        /// Rebuilds the employee tree with the centre's employees working between begin and end:
        /// one centre node ("id-WC") with an employee node ("id-E") each.
        /// </summary>
        private void LoadEmployeesTreeByDates(DateTime begin, DateTime end)
        {
            Log.Write("WorkingHoursSchedulingForm.LoadEmployeesTreeByDates()");

            neoUltraTree1.RootNodes.Clear();
            if (_workCenter == null)
            {
                return;
            }

            UltraTreeNode centerNode = new UltraTreeNode();
            centerNode.Text = _workCenter.Name;
            centerNode.Key = _workCenter.ID + "-WC";
            centerNode.Tag = centerNode.Key;
            centerNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            centerNode.Override.NodeStyle = NodeStyle.CheckBox;
            centerNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
            centerNode.Expanded = true;
            neoUltraTree1.RootNodes.Add(centerNode);

            using (new NHSession())
            {
                // The centre's own employees; _listEmployeesInOut keeps only those added from other centres.
                List<Orh_Emp_EmployeeInOut> inOuts = new Orh_Emp_EmployeeInOutDao().ListByWorkCenterByDates(_workCenter, begin.Date, end.Date) ?? new List<Orh_Emp_EmployeeInOut>();
                inOuts.Sort(CompareEmployeeInOutByEmployeeSurname);
                foreach (Orh_Emp_EmployeeInOut inOut in inOuts)
                {
                    string empKey = inOut.Employee.ID + "-E";
                    if (neoUltraTree1.GetNodeByKey(empKey) != null)
                    {
                        continue;
                    }
                    UltraTreeNode empNode = new UltraTreeNode();
                    empNode.Text = inOut.Employee.Surname + ", " + inOut.Employee.Name;
                    empNode.Key = empKey;
                    empNode.Tag = empKey;
                    empNode.Override.NodeStyle = NodeStyle.CheckBox;
                    centerNode.Nodes.Add(empNode);
                }
            }
        }

        /// <summary>Builds the all-centres table: the request table with each row's work centre.</summary>
        private DataTable CreateAllCentersScheduleTable(List<Orh_Sch_EmployeeScheduleRequest> requests)
        {
            Log.Write("WorkingHoursSchedulingForm.CreateAllCentersScheduleTable()");

            DataTable table = CreateAllRequestScheduleTable(requests, null);
            if (table != null && !table.Columns.Contains(WorkCenterColumn))
            {
                table.Columns.Add(WorkCenterColumn, typeof(string));
                Dictionary<string, string> centerByCalendar = new Dictionary<string, string>();
                foreach (Orh_Sch_EmployeeScheduleRequest request in requests)
                {
                    if (request.WorkingCalendar != null)
                    {
                        centerByCalendar[request.WorkingCalendar.ID.ToString()] = request.WorkingCalendar.CalendarName;
                    }
                }
                foreach (DataRow row in table.Rows)
                {
                    string calendarID = row[CalendarIDColumn].ToString();
                    row[WorkCenterColumn] = centerByCalendar.ContainsKey(calendarID) ? centerByCalendar[calendarID] : "";
                }
            }
            return table;
        }

        /// <summary>Collects into _listEmpIds the ids of the checked nodes under node, at any depth.</summary>
        private void SearchInChildNodes(UltraTreeNode node)
        {
            foreach (UltraTreeNode child in node.Nodes)
            {
                if (child.CheckedState == System.Windows.Forms.CheckState.Checked && child.Tag != null && child.Tag.ToString().EndsWith("-E"))
                {
                    int empID = Convert.ToInt32(child.Tag.ToString().Split('-')[0]);
                    if (!_listEmpIds.Contains(empID))
                    {
                        _listEmpIds.Add(empID);
                    }
                }
                SearchInChildNodes(child);
            }
        }

        private static int CompareEmployeeInOutByEmployeeSurname(Orh_Emp_EmployeeInOut first, Orh_Emp_EmployeeInOut second)
        {
            string firstName = first == null || first.Employee == null ? "" : first.Employee.Surname + " " + first.Employee.Name;
            string secondName = second == null || second.Employee == null ? "" : second.Employee.Surname + " " + second.Employee.Name;
            return string.Compare(firstName, secondName, StringComparison.CurrentCultureIgnoreCase);
        }

        private Color HexToColor(string hexColor)
        {
            return PresenceControlForm.HexToColor(hexColor);
        }

        /// <summary>Without a calendar nothing can be planned: adding and the actions are turned off.</summary>
        private void DeactivateControls()
        {
            Log.Write("WorkingHoursSchedulingForm.DeactivateControls()");
            ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnActions"].SharedProps.Enabled = false;
        }
    }
}
