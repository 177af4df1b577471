/*
 * Builds the grid table for a list of employee schedule requests. Requests with the same employee,
 * date and working calendar merge into one row, and each row spreads the request's start-to-end
 * time over 24 hourly columns plus a total. The first request for a key creates the row and fills
 * the descriptive cells: ID, date, name, remarks, work centre, closed flag, week number, colour
 * and generic job. Later requests with that key only add their hours to the row. The method reads
 * the form's _workingCalendar, _infoTable, _minHour and _maxHour, may grow _infoTable through
 * AddToInfoTable, and sets the form's first and last hour and column fields.
 */
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using integradbaccess.util;
using NeoUtils;
using System.Drawing.Printing;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinToolbars;
using System.Globalization;


namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {

        /// <summary>
        /// Returns a new table with one row per employee, date and calendar key, in the order each
        /// key first appears in selectedDayRequests. An empty list gives a table with columns and
        /// no rows. Each request's Employee and WorkingCalendar are read without null checks, so
        /// both must be set. closedTable is read through its DateBegin, DateEnd and IsClosed
        /// columns; when it is null or empty, every row is marked with the "No" label.
        /// </summary>
        private System.Data.DataTable CreateAllRequestScheduleTable(List<Orh_Sch_EmployeeScheduleRequest> selectedDayRequests, System.Data.DataTable closedTable)
        {
            Log.Write("WorkingHoursSchedulingForm.CreateScheduleTable()");
            System.Data.DataTable retTable = new System.Data.DataTable();
            System.Data.DataColumn requestIDColumn = new System.Data.DataColumn();
            requestIDColumn.DataType = System.Type.GetType("System.String");
            requestIDColumn.ColumnName = "RequestIDColumn";
            requestIDColumn.Caption = WorkingHoursSchedulingForm_lbl_lblRequestIDColumn_Caption;
            retTable.Columns.Add(requestIDColumn);

            System.Data.DataColumn calendarIDColumn = new System.Data.DataColumn();
            calendarIDColumn.DataType = System.Type.GetType("System.String");
            calendarIDColumn.ColumnName = "CalendarIDColumn";
            calendarIDColumn.Caption = WorkingHoursSchedulingForm_lbl_lblCalendarIDColumn_Caption;
            retTable.Columns.Add(calendarIDColumn);

            // No DataType is set, so this column takes DataColumn's default of string; this method
            // never writes a value to it.
            System.Data.DataColumn btnDeleteColumn = new System.Data.DataColumn();
            btnDeleteColumn.ColumnName = "btnDeleteColumn";
            btnDeleteColumn.Caption = WorkingHoursSchedulingForm_lbl_lblbtnDeleteColumn_Caption;
            retTable.Columns.Add(btnDeleteColumn);

            System.Data.DataColumn weekNumberColumn = new System.Data.DataColumn();
            weekNumberColumn.DataType = System.Type.GetType("System.Int32");
            weekNumberColumn.ColumnName = "WeekNumberColumn";
            weekNumberColumn.Caption = WorkingHoursSchedulingForm_lbl_lblWeekNumberColumn_Caption;
            retTable.Columns.Add(weekNumberColumn);

            System.Data.DataColumn dateColumn = new System.Data.DataColumn();
            dateColumn.DataType = System.Type.GetType("System.DateTime");
            dateColumn.ColumnName = "DateColumn";
            dateColumn.Caption = WorkingHoursSchedulingForm_lbl_lblDateColumn_Caption;
            retTable.Columns.Add(dateColumn);

            // TypeOfRowColumn, TypeOfAbsenceColumn and EmployeeTypeColumn are declared but never
            // filled here, so their cells stay DBNull in every row.
            System.Data.DataColumn typeOfRowColumn = new System.Data.DataColumn();
            typeOfRowColumn.DataType = System.Type.GetType("System.String");
            typeOfRowColumn.ColumnName = "TypeOfRowColumn";
            typeOfRowColumn.Caption = "Tipo";
            retTable.Columns.Add(typeOfRowColumn);

            System.Data.DataColumn empIDColumn = new System.Data.DataColumn();
            empIDColumn.DataType = System.Type.GetType("System.String");
            empIDColumn.ColumnName = "EmpIDColumn";
            empIDColumn.Caption = WorkingHoursSchedulingForm_lbl_lblEmpIDColumn_Caption;
            retTable.Columns.Add(empIDColumn);

            System.Data.DataColumn empNameColumn = new System.Data.DataColumn();
            empNameColumn.DataType = System.Type.GetType("System.String");
            empNameColumn.ColumnName = "EmpNameColumn";
            empNameColumn.Caption = WorkingHoursSchedulingForm_lbl_lblEmpNameColumn_Caption;
            retTable.Columns.Add(empNameColumn);

            System.Data.DataColumn _totalHoursColumn1 = new System.Data.DataColumn();
            _totalHoursColumn1.DataType = System.Type.GetType("System.String");
            _totalHoursColumn1.ColumnName = "GenericJobColumn";
            _totalHoursColumn1.Caption = WorkingHoursSchedulingForm_lbl_lblGenericJobColumn_Caption;
            retTable.Columns.Add(_totalHoursColumn1);

            // The 24 hour columns follow nine leading columns, so "0h" sits at index 9 and "Nh" at
            // index N + 9. The _first_column and _last_column values set at the end depend on this
            // column order.
            System.Data.DataColumn _0h = new DataColumn();
            _0h.DataType = System.Type.GetType("System.Double");
            _0h.ColumnName = "0h";
            _0h.Caption = "0h";
            retTable.Columns.Add(_0h);

            System.Data.DataColumn _1h = new DataColumn();
            _1h.DataType = System.Type.GetType("System.Double");
            _1h.ColumnName = "1h";
            _1h.Caption = "1h";
            retTable.Columns.Add(_1h);

            System.Data.DataColumn _2h = new DataColumn();
            _2h.DataType = System.Type.GetType("System.Double");
            _2h.ColumnName = "2h";
            _2h.Caption = "2h";
            retTable.Columns.Add(_2h);

            System.Data.DataColumn _3h = new DataColumn();
            _3h.DataType = System.Type.GetType("System.Double");
            _3h.ColumnName = "3h";
            _3h.Caption = "3h";
            retTable.Columns.Add(_3h);

            System.Data.DataColumn _4h = new DataColumn();
            _4h.DataType = System.Type.GetType("System.Double");
            _4h.ColumnName = "4h";
            _4h.Caption = "4h";
            retTable.Columns.Add(_4h);

            System.Data.DataColumn _5h = new DataColumn();
            _5h.DataType = System.Type.GetType("System.Double");
            _5h.ColumnName = "5h";
            _5h.Caption = "5h";
            retTable.Columns.Add(_5h);

            System.Data.DataColumn _6h = new DataColumn();
            _6h.DataType = System.Type.GetType("System.Double");
            _6h.ColumnName = "6h";
            _6h.Caption = "6h";
            retTable.Columns.Add(_6h);

            System.Data.DataColumn _7h = new DataColumn();
            _7h.DataType = System.Type.GetType("System.Double");
            _7h.ColumnName = "7h";
            _7h.Caption = "7h";
            retTable.Columns.Add(_7h);

            System.Data.DataColumn _8h = new DataColumn();
            _8h.DataType = System.Type.GetType("System.Double");
            _8h.ColumnName = "8h";
            _8h.Caption = "8h";
            retTable.Columns.Add(_8h);

            System.Data.DataColumn _9h = new DataColumn();
            _9h.DataType = System.Type.GetType("System.Double");
            _9h.ColumnName = "9h";
            _9h.Caption = "9h";
            retTable.Columns.Add(_9h);

            System.Data.DataColumn _10h = new DataColumn();
            _10h.DataType = System.Type.GetType("System.Double");
            _10h.ColumnName = "10h";
            _10h.Caption = "10h";
            retTable.Columns.Add(_10h);

            System.Data.DataColumn _11h = new DataColumn();
            _11h.DataType = System.Type.GetType("System.Double");
            _11h.ColumnName = "11h";
            _11h.Caption = "11h";
            retTable.Columns.Add(_11h);

            System.Data.DataColumn _12h = new DataColumn();
            _12h.DataType = System.Type.GetType("System.Double");
            _12h.ColumnName = "12h";
            _12h.Caption = "12h";
            retTable.Columns.Add(_12h);

            System.Data.DataColumn _13h = new DataColumn();
            _13h.DataType = System.Type.GetType("System.Double");
            _13h.ColumnName = "13h";
            _13h.Caption = "13h";
            retTable.Columns.Add(_13h);

            System.Data.DataColumn _14h = new DataColumn();
            _14h.DataType = System.Type.GetType("System.Double");
            _14h.ColumnName = "14h";
            _14h.Caption = "14h";
            retTable.Columns.Add(_14h);

            System.Data.DataColumn _15h = new DataColumn();
            _15h.DataType = System.Type.GetType("System.Double");
            _15h.ColumnName = "15h";
            _15h.Caption = "15h";
            retTable.Columns.Add(_15h);

            System.Data.DataColumn _16h = new DataColumn();
            _16h.DataType = System.Type.GetType("System.Double");
            _16h.ColumnName = "16h";
            _16h.Caption = "16h";
            retTable.Columns.Add(_16h);

            System.Data.DataColumn _17h = new DataColumn();
            _17h.DataType = System.Type.GetType("System.Double");
            _17h.ColumnName = "17h";
            _17h.Caption = "17h";
            retTable.Columns.Add(_17h);

            System.Data.DataColumn _18h = new DataColumn();
            _18h.DataType = System.Type.GetType("System.Double");
            _18h.ColumnName = "18h";
            _18h.Caption = "18h";
            retTable.Columns.Add(_18h);

            System.Data.DataColumn _19h = new DataColumn();
            _19h.DataType = System.Type.GetType("System.Double");
            _19h.ColumnName = "19h";
            _19h.Caption = "19h";
            retTable.Columns.Add(_19h);

            System.Data.DataColumn _20h = new DataColumn();
            _20h.DataType = System.Type.GetType("System.Double");
            _20h.ColumnName = "20h";
            _20h.Caption = "20h";
            retTable.Columns.Add(_20h);

            System.Data.DataColumn _21h = new DataColumn();
            _21h.DataType = System.Type.GetType("System.Double");
            _21h.ColumnName = "21h";
            _21h.Caption = "21h";
            retTable.Columns.Add(_21h);

            System.Data.DataColumn _22h = new DataColumn();
            _22h.DataType = System.Type.GetType("System.Double");
            _22h.ColumnName = "22h";
            _22h.Caption = "22h";
            retTable.Columns.Add(_22h);

            System.Data.DataColumn _23h = new DataColumn();
            _23h.DataType = System.Type.GetType("System.Double");
            _23h.ColumnName = "23h";
            _23h.Caption = "23h";
            retTable.Columns.Add(_23h);

            // TotalHoursColumn comes right after "23h" at index 33 and holds the sum of that row's
            // hourly fractions.
            System.Data.DataColumn _totalHoursColumn = new DataColumn(); 
            _totalHoursColumn.DataType = System.Type.GetType("System.Double");
            _totalHoursColumn.ColumnName = "TotalHoursColumn";
            _totalHoursColumn.Caption = WorkingHoursSchedulingForm_lbl_lblTotalHoursColumn_Caption;
            retTable.Columns.Add(_totalHoursColumn);

            System.Data.DataColumn _absenceColumn = new DataColumn();
            _absenceColumn.DataType = System.Type.GetType("System.String");
            _absenceColumn.ColumnName = "AbsenceColumn";
            _absenceColumn.Caption = WorkingHoursSchedulingForm_lbl_lblAbsenceColumn_Caption;
            retTable.Columns.Add(_absenceColumn);

            System.Data.DataColumn _typeOfAbsenceColumn = new DataColumn();
            _typeOfAbsenceColumn.DataType = System.Type.GetType("System.String");
            _typeOfAbsenceColumn.ColumnName = "TypeOfAbsenceColumn";
            _typeOfAbsenceColumn.Caption = WorkingHoursSchedulingForm_lbl_lblTypeOfAbsenceColumn_Caption;
            retTable.Columns.Add(_typeOfAbsenceColumn);

            System.Data.DataColumn colorColumn = new DataColumn();
            colorColumn.DataType = System.Type.GetType("System.String");
            colorColumn.ColumnName = "ColorColumn";
            colorColumn.Caption = WorkingHoursSchedulingForm_lbl_lblColorColumn_Caption;
            retTable.Columns.Add(colorColumn);

            System.Data.DataColumn closeColumn = new DataColumn();
            closeColumn.DataType = System.Type.GetType("System.String");
            closeColumn.ColumnName = "ClosedColumn";
            closeColumn.Caption = WorkingHoursSchedulingForm_lbl_lblClosedColumn_Caption;
            retTable.Columns.Add(closeColumn);

            System.Data.DataColumn remarksColumn = new DataColumn();
            remarksColumn.DataType = System.Type.GetType("System.String");
            remarksColumn.ColumnName = "RemarksColumn";
            remarksColumn.Caption = WorkingHoursSchedulingForm_lbl_lblRemarksColumn_Caption;
            retTable.Columns.Add(remarksColumn);

            System.Data.DataColumn employeeTypeColumn = new DataColumn();
            employeeTypeColumn.DataType = System.Type.GetType("System.String");
            employeeTypeColumn.ColumnName = "EmployeeTypeColumn";
            employeeTypeColumn.Caption = WorkingHoursSchedulingForm_lbl_lblEmployeeTypeColumnColumn_Caption;
            retTable.Columns.Add(employeeTypeColumn);

            // The progress bar is at 0.5 once the columns exist and moves to 0.7 after all rows
            // are built.
            Program.SetProgressBarValue(((float)0.5));
            bool found = false;
            int j = -1;
            DataRow row = null;
            // found and j are reset for each request, so every request runs a fresh linear search
            // over the rows added so far.
            foreach (Orh_Sch_EmployeeScheduleRequest scheduleRequest in selectedDayRequests)
            {
                found = false;
                j = -1;

                if ((retTable.Rows != null))
                {
                    // j counts every row visited before the match test, so after the break it is
                    // the index of the matching row. When no row matches, found stays false and j
                    // is not used.
                    foreach (DataRow dtRow in retTable.Rows)
                    {
                        j++;
                        // EmpIDColumn and CalendarIDColumn are string columns, so both are parsed
                        // back to int before being compared with the request's numeric IDs.
                        if ((Convert.ToInt32(dtRow["EmpIDColumn"].ToString()) == scheduleRequest.Employee.ID))
                        {
                            DateTime date_assigned = Convert.ToDateTime(dtRow["DateColumn"].ToString());
                            // Dates are compared through their short-date strings, so only the
                            // calendar day counts and any time of day is ignored. A match needs
                            // employee, day and calendar ID to all be equal.
                            if ((date_assigned.ToShortDateString() == scheduleRequest.DayDate.ToShortDateString() && Convert.ToInt32(dtRow["CalendarIDColumn"].ToString()) == scheduleRequest.WorkingCalendar.ID))
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                }

                // A matched row is already in retTable and is updated in place. A new row is
                // detached until it is added at the end of this iteration.
                if ((found))
                {
                    row = retTable.Rows[j];
                }
                else
                {
                    row = retTable.NewRow();
                }

                // Merge path: the row was created by an earlier request with the same key. Only
                // its hour cells and total grow; its ID, remarks, colour and other descriptive
                // cells keep the first request's values.
                if ((found))
                {
                    int start_hour = scheduleRequest.Start.Hour;
                    int start_minutes = scheduleRequest.Start.Minute;
                    int end_hour = scheduleRequest.End.Hour;
                    int end_minutes = scheduleRequest.End.Minute;
                    double hourly = 0;
                    double totalh = 0;
                    // Each hour h gets the fraction of that hour covered by Start..End. For
                    // 08:30–10:15, h=8 gives (60-30)/60 = 0.5, h=9 gives 1, h=10 gives 15/60 =
                    // 0.25, and the total is 1.75.
                    for (int h = 0; (h <= 23); h++)
                    {
                        hourly = 0;
                        // Hours strictly between the start and end hours count as a full hour.
                        if ((h > start_hour && h < end_hour))
                        {
                            hourly = 1;
                        }
                        else if ((h == start_hour && h < end_hour))
                        {
                            // In the start hour, when the request ends in a later hour, only the
                            // minutes after the start count. For example, a 14:40 start gives
                            // 20/60 = 0.33 after rounding.
                            hourly = (60 - start_minutes) / 60.0;
                        }
                        else if ((h == start_hour && h == end_hour && end_minutes > start_minutes))
                        {
                            // When start and end fall in the same hour, the fraction is the minute
                            // difference. For example, 10:10–10:40 gives 0.5. If the end minute is
                            // not after the start minute, the fraction stays 0.
                            hourly = (end_minutes - start_minutes) / 60.0;
                        }
                        else if ((h > start_hour && h == end_hour))
                        {
                            // In the end hour, the minutes before the end count. For example, an
                            // 18:45 end gives 0.75. Every branch needs start hour ≤ end hour, so a
                            // request whose end hour is earlier than its start hour leaves every
                            // hourly fraction at 0.
                            hourly = end_minutes / 60.0;
                        }

                        // Each fraction is rounded to two decimals before it is stored or summed.
                        // For example, 1/3 becomes 0.33.
                        hourly = Math.Round(hourly, 2);

                        // Only non-zero fractions are added, so untouched hours keep the values
                        // the creating request wrote.
                        if (hourly != 0)
                        {
                            switch (h)
                            {
                                case 8:
                                    // The existing cell is read as text and parsed. This works
                                    // because the new-row path writes a number into all 24 hour
                                    // columns and the total, including zeros, so no cell here is
                                    // DBNull.
                                    row["8h"] = Convert.ToDouble(row["8h"].ToString()) + hourly;
                                    break;
                                case 9:
                                    row["9h"] = Convert.ToDouble(row["9h"].ToString()) + hourly;
                                    break;
                                case 10:
                                    row["10h"] = Convert.ToDouble(row["10h"].ToString()) + hourly;
                                    break;
                                case 11:
                                    row["11h"] = Convert.ToDouble(row["11h"].ToString()) + hourly;
                                    break;
                                case 12:
                                    row["12h"] = Convert.ToDouble(row["12h"].ToString()) + hourly;
                                    break;
                                case 13:
                                    row["13h"] = Convert.ToDouble(row["13h"].ToString()) + hourly;
                                    break;
                                case 14:
                                    row["14h"] = Convert.ToDouble(row["14h"].ToString()) + hourly;
                                    break;
                                case 15:
                                    row["15h"] = Convert.ToDouble(row["15h"].ToString()) + hourly;
                                    break;
                                case 16:
                                    row["16h"] = Convert.ToDouble(row["16h"].ToString()) + hourly;
                                    break;
                                case 17:
                                    row["17h"] = Convert.ToDouble(row["17h"].ToString()) + hourly;
                                    break;
                                case 18:
                                    row["18h"] = Convert.ToDouble(row["18h"].ToString()) + hourly;
                                    break;
                                case 19:
                                    row["19h"] = Convert.ToDouble(row["19h"].ToString()) + hourly;
                                    break;
                                case 20:
                                    row["20h"] = Convert.ToDouble(row["20h"].ToString()) + hourly;
                                    break;
                                case 21:
                                    row["21h"] = Convert.ToDouble(row["21h"].ToString()) + hourly;
                                    break;
                                case 22:
                                    row["22h"] = Convert.ToDouble(row["22h"].ToString()) + hourly;
                                    break;
                                case 23:
                                    // In hour 23, a rounded 0.98 (59 minutes, 59/60 = 0.983)
                                    // becomes a full hour, so an end time of 23:59 counts the last
                                    // hour as 1. This adjusted value also flows into totalh.
                                    if (hourly == 0.98)
                                    {
                                        hourly = 1;
                                    }
                                    row["23h"] = Convert.ToDouble(row["23h"].ToString()) + hourly;
                                    break;
                                case 0:
                                    row["0h"] = Convert.ToDouble(row["0h"].ToString()) + hourly;
                                    break;
                                case 1:
                                    row["1h"] = Convert.ToDouble(row["1h"].ToString()) + hourly;
                                    break;
                                case 2:
                                    row["2h"] = Convert.ToDouble(row["2h"].ToString()) + hourly;
                                    break;
                                case 3:
                                    row["3h"] = Convert.ToDouble(row["3h"].ToString()) + hourly;
                                    break;
                                case 4:
                                    row["4h"] = Convert.ToDouble(row["4h"].ToString()) + hourly;
                                    break;
                                case 5:
                                    row["5h"] = Convert.ToDouble(row["5h"].ToString()) + hourly;
                                    break;
                                case 6:
                                    row["6h"] = Convert.ToDouble(row["6h"].ToString()) + hourly;
                                    break;
                                case 7:
                                    row["7h"] = Convert.ToDouble(row["7h"].ToString()) + hourly;
                                    break;
                            }
                        }
                        // totalh collects this request's own hours. It is added to the row's
                        // stored total after the loop, without rounding, unlike the new-row path.
                        totalh = totalh + hourly;
                    }
                    row["TotalHoursColumn"] = Convert.ToDouble(row["TotalHoursColumn"].ToString()) + totalh;
                }
                else
                {
                    // New-row path: the descriptive cells come from this first request for the
                    // key, and later merged requests do not change them.
                    row["RequestIDColumn"] = scheduleRequest.ID;
                    row["CalendarIDColumn"] = scheduleRequest.WorkingCalendar.ID;
                    // The date is stored as its short-date string in a DateTime column. The search
                    // above reads it back with Convert.ToDateTime and compares only the day.
                    row["DateColumn"] = scheduleRequest.DayDate.Date.ToShortDateString();
                    row["EmpIDColumn"] = scheduleRequest.Employee.ID;
                    row["EmpNameColumn"] = scheduleRequest.Employee.Surname + ", " + scheduleRequest.Employee.Name;
                    row["RemarksColumn"] = scheduleRequest.Remarks;
                    // With a selected calendar, the work-centre column is filled only for requests
                    // from another calendar. With no selected calendar, it is always filled. The
                    // column stays empty when the calendar has no linked work centre.
                    if (((_workingCalendar) != (null)))
                    {
                        if (((scheduleRequest.WorkingCalendar.ID) != (_workingCalendar.ID)))
                        {
                            R_Hol_WorkingCalendar_WorkCenter absenceReason;
                            new R_Hol_WorkingCalendar_WorkCenterDao().TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(scheduleRequest.WorkingCalendar, out absenceReason);
                            if (absenceReason != null)
                            {
                                row["AbsenceColumn"] = absenceReason.WorkCenter.Name;
                            }
                        }
                    }
                    else
                    {
                        R_Hol_WorkingCalendar_WorkCenter _absenceReason;
                        new R_Hol_WorkingCalendar_WorkCenterDao().TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(scheduleRequest.WorkingCalendar, out _absenceReason);
                        if (_absenceReason != null)
                        {
                            row["AbsenceColumn"] = _absenceReason.WorkCenter.Name;
                        }
                    }

                    // date and date2 start at DateTime.MinValue and are not reset per closed-table
                    // row. A row with an empty DateBegin or DateEnd reuses the value left by an
                    // earlier row.
                    DateTime date = new DateTime();
                    DateTime date2 = new DateTime();
                    bool closed = false;
                    if ((closedTable != null) && closedTable.Rows.Count > 0)
                    {
                        // The first closed-table row whose range contains DayDate decides the
                        // flag, and the loop stops there. Both range ends are inclusive, and the
                        // comparison uses DayDate including its time of day.
                        foreach (DataRow dr2 in closedTable.Rows)
                        {
                            if (!string.IsNullOrEmpty(dr2["DateBegin"].ToString()))
                                date = Convert.ToDateTime(dr2["DateBegin"].ToString());
                            if (!string.IsNullOrEmpty(dr2["DateEnd"].ToString()))
                                date2 = Convert.ToDateTime(dr2["DateEnd"].ToString());
                            if (scheduleRequest.DayDate >= date && scheduleRequest.DayDate <= date2)
                            {
                                // An empty IsClosed in the matching range leaves closed false, so
                                // the row shows the "No" label.
                                if (!string.IsNullOrEmpty(dr2["IsClosed"].ToString()))
                                    closed = Convert.ToBoolean(dr2["IsClosed"].ToString());
                                break;
                            }
                        }
                    }

                    if (closed)
                    {
                        row["ClosedColumn"] = WorkingHoursSchedulingForm_lblYes;
                    }
                    else
                    {
                        row["ClosedColumn"] = WorkingHoursSchedulingForm_lblNo;
                    }
                    // The week number follows the current culture's calendar, week rule and first
                    // day of week, so the same date can get a different number on machines with
                    // different regional settings.
                    CultureInfo _ci = System.Globalization.CultureInfo.CurrentCulture;
                    int weekNum = _ci.Calendar.GetWeekOfYear(scheduleRequest.DayDate, _ci.DateTimeFormat.CalendarWeekRule, _ci.DateTimeFormat.FirstDayOfWeek);
                    row["WeekNumberColumn"] = weekNum;

                    // The filter compares the numeric EmpID column of _infoTable with the
                    // request's employee ID.
                    string filterExpression = "EmpID = " + scheduleRequest.Employee.ID;

                    // Filtering a copy leaves the DefaultView of _infoTable itself without this
                    // RowFilter. ToTable then gives only the rows for this employee.
                    DataTable infoCopy = _infoTable.Copy();
                    infoCopy.DefaultView.RowFilter = filterExpression;
                    DataTable result = infoCopy.DefaultView.ToTable();

                    // Only the first matching info row is used. If its GenericColor is empty, this
                    // branch leaves both ColorColumn and GenericJobColumn unset.
                    if (result.Rows.Count >= 1)
                    {
                        if (!string.IsNullOrEmpty(result.Rows[0]["GenericColor"].ToString()))
                        {
                            // The colour integer is stored as lowercase hex without padding. For
                            // example, 255 becomes "ff" and -1 becomes "ffffffff".
                            String color = String.Format("{0:x}", Convert.ToInt32(result.Rows[0]["GenericColor"].ToString()));
                            row["ColorColumn"] = color;
                            string workInProgress = result.Rows[0]["GenericJobName"].ToString();
                            if (string.IsNullOrEmpty(workInProgress))
                            {
                                row["GenericJobColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                            }
                            else
                            {
                                row["GenericJobColumn"] = result.Rows[0]["GenericJobName"].ToString();
                            }
                        }
                    }
                    else
                    {
                        // The employee has no info row yet, so AddToInfoTable is called for the
                        // request's day and employee ID, and the copy-and-filter lookup runs
                        // again. Later requests for the same employee then find the info already
                        // in _infoTable.
                        AddToInfoTable(scheduleRequest.DayDate, scheduleRequest.DayDate, scheduleRequest.Employee.ID.ToString());
                        DataTable _infoCopy = _infoTable.Copy();
                        _infoCopy.DefaultView.RowFilter = filterExpression;
                        DataTable _result = _infoCopy.DefaultView.ToTable();
                        // Unlike the branch above, every outcome here sets GenericJobColumn. When
                        // no row is found or the colour is empty, the cell gets the no-generic-job
                        // label and ColorColumn stays unset.
                        if (_result.Rows.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(_result.Rows[0]["GenericColor"].ToString()))
                            {
                                String color = String.Format("{0:x}", Convert.ToInt32(_result.Rows[0]["GenericColor"].ToString()));
                                row["ColorColumn"] = color;
                                string workInProgress = _result.Rows[0]["GenericJobName"].ToString();
                                if (string.IsNullOrEmpty(workInProgress))
                                {
                                    row["GenericJobColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                                }
                                else
                                {
                                    row["GenericJobColumn"] = _result.Rows[0]["GenericJobName"].ToString();
                                }
                            }
                            else
                            {
                                row["GenericJobColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                            }
                        }
                        else
                        {
                            row["GenericJobColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                        }
                    }


                    // Same per-hour split as in the merge path. Here every one of the 24 hour
                    // cells is assigned, zeros included, so a later merge can parse every cell.
                    int start_hour = scheduleRequest.Start.Hour;
                    int start_minutes = scheduleRequest.Start.Minute;
                    int end_hour = scheduleRequest.End.Hour;
                    int end_minutes = scheduleRequest.End.Minute;
                    double hourly = 0;
                    double totalh = 0;
                    for (int h = 0; h <= 23; h++)
                    {
                        hourly = 0;
                        if ((h > start_hour && h < end_hour))
                        {
                            hourly = 1;
                        }
                        else if ((h == start_hour && h < end_hour))
                        {
                            hourly = (60 - start_minutes) / 60.0;
                        }
                        else if ((h == start_hour && h == end_hour && end_minutes > start_minutes))
                        {
                            hourly = (end_minutes - start_minutes) / 60.0;
                        }
                        else if ((h > start_hour && h == end_hour))
                        {
                            hourly = end_minutes / 60.0;
                        }

                        hourly = Math.Round(hourly, 2);

                        // Every value of h from 0 to 23 has a case, so no hour column of a new row
                        // is left DBNull.
                        switch (h)
                        {
                            case 9:
                                row["9h"] = hourly;
                                break;
                            case 10:
                                row["10h"] = hourly;
                                break;
                            case 11:
                                row["11h"] = hourly;
                                break;
                            case 12:
                                row["12h"] = hourly;
                                break;
                            case 13:
                                row["13h"] = hourly;
                                break;
                            case 14:
                                row["14h"] = hourly;
                                break;
                            case 15:
                                row["15h"] = hourly;
                                break;
                            case 16:
                                row["16h"] = hourly;
                                break;
                            case 17:
                                row["17h"] = hourly;
                                break;
                            case 18:
                                row["18h"] = hourly;
                                break;
                            case 19:
                                row["19h"] = hourly;
                                break;
                            case 20:
                                row["20h"] = hourly;
                                break;
                            case 21:
                                row["21h"] = hourly;
                                break;
                            case 22:
                                row["22h"] = hourly;
                                break;
                            case 23:
                                // Same 59-minute rule as in the merge path: a rounded 0.98 in hour
                                // 23 is stored and summed as 1.
                                if (hourly == 0.98)
                                {
                                    hourly = 1;
                                }
                                row["23h"] = hourly;
                                break;
                            case 0:
                                row["0h"] = hourly;
                                break;
                            case 1:
                                row["1h"] = hourly;
                                break;
                            case 2:
                                row["2h"] = hourly;
                                break;
                            case 3:
                                row["3h"] = hourly;
                                break;
                            case 4:
                                row["4h"] = hourly;
                                break;
                            case 5:
                                row["5h"] = hourly;
                                break;
                            case 6:
                                row["6h"] = hourly;
                                break;
                            case 7:
                                row["7h"] = hourly;
                                break;
                            case 8:
                                row["8h"] = hourly;
                                break;
                        }
                        totalh = totalh + hourly;
                    }
                    // The new row's total is rounded to two decimals. For example, 0.33 + 1 + 0.17
                    // gives 1.5.
                    row["TotalHoursColumn"] = Math.Round(totalh, 2);
                }

                // The row is appended only after all its cells are set, and before the next
                // request is handled, so a later request with the same key finds it in the search.
                if (!found)
                {
                    retTable.Rows.Add(row);
                }
            }

            // The first and last hours are copied from _minHour and _maxHour, which this method
            // reads but does not change.
            _first_hour = _minHour;
            _last_hour = _maxHour;
            // Adding 9 turns an hour into the index of its hour column. For example, _minHour 8
            // gives index 17, which is "8h".
            _first_column = _minHour + 9;
            _last_column = _maxHour + 9;

            // The progress bar moves to 0.7 once every request has been placed in a row.
            Program.SetProgressBarValue(((float)0.7));

            return retTable;
        }


    }
}
