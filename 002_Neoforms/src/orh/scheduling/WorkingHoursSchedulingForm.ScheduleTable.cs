/*
 * Builds the DataTable behind the working-hours schedule grid from a list of schedule requests.
 * The table has one row per employee and day, and one Double column for each clock hour from 0h to
 * 23h holding the fraction of that hour the requests cover. CreateScheduleTable first defines the
 * column layout. For each request it then either adds the request's hours to an existing row for
 * the same employee and date, or fills a new row with identity, closed flag, week number, job
 * color and hours. The closed flag comes from the closedTable argument, and color and job name
 * come from the form's _infoTable, which is queried again after a call to AddToInfoTable when an
 * employee has no row in it. At the end the form's _first_hour, _last_hour, _first_column and
 * _last_column fields are set from _minHour and _maxHour, and the progress bar moves from 0.5 to
 * 0.7.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using Infragistics.Win;
using System.Globalization;
using integradbaccess;
using integradbaccess.util;
using NeoUtils;
using Infragistics.Win.Misc;
using Neo.forms.orh.scheduling;
using integradbaccess.Domain;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        #region METHODS


        /// <summary>
        /// 	Generates the schedule table, which contains all the requests and their values.
        ///		0h-23h are the columns and the rows represent each employee and day.
        /// </summary>
        /// <param name="selectedDayRequests"></param>
        /// <param name="closedTable"></param>
        /// <returns></returns>
        private DataTable CreateScheduleTable(List<Orh_Sch_EmployeeScheduleRequest> selectedDayRequests, DataTable closedTable)
        {
            Log.Write("WorkingHoursSchedulingForm.CreateScheduleTable()", Log.DEBUG);
            // Column order matters: nine key and text columns come before "0h", so the column for
            // hour h sits at index h + 9, which is the offset used for _first_column and
            // _last_column at the end.
            DataTable mySourceTable = new DataTable();

            DataColumn dataColumn;

            // On a row that several requests share, RequestIDColumn keeps the ID of the first
            // request seen for that employee and day; later requests only add hours.
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "RequestIDColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblRequestIDColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "CalendarIDColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblCalendarIDColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            // No DataType is set, so this column keeps the DataColumn default of String; this
            // method never writes to it.
            dataColumn.ColumnName = "btnDeleteColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblbtnDeleteColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Int32");
            dataColumn.ColumnName = "WeekNumberColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblWeekNumberColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);


            dataColumn = new DataColumn();
            // Rows are grouped by the short date form of this column, so the time of day plays no
            // part in matching requests to a row.
            dataColumn.DataType = System.Type.GetType("System.DateTime");
            dataColumn.ColumnName = "DateColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblDateColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "TypeOfRowColumn";
            // The caption is a fixed literal rather than a form label, and this method never fills
            // the column.
            dataColumn.Caption = "Tipo";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            // Typed as String although it receives the integer employee ID; the row search below
            // parses it back with Convert.ToInt32, so every stored value must be numeric.
            dataColumn.ColumnName = "EmpIDColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblEmpIDColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "EmpNameColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblEmpNameColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "GenericJobColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblGenericJobColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            // The 24 hour columns hold hour fractions rounded to two decimals, e.g. 0.5 in "8h"
            // for a request starting at 8:30; "0h" is column index 9 and "23h" is index 32.
            dataColumn.ColumnName = "0h";
            dataColumn.Caption = "0h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "1h";
            dataColumn.Caption = "1h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "2h";
            dataColumn.Caption = "2h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "3h";
            dataColumn.Caption = "3h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "4h";
            dataColumn.Caption = "4h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "5h";
            dataColumn.Caption = "5h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "6h";
            dataColumn.Caption = "6h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "7h";
            dataColumn.Caption = "7h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "8h";
            dataColumn.Caption = "8h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "9h";
            dataColumn.Caption = "9h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "10h";
            dataColumn.Caption = "10h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "11h";
            dataColumn.Caption = "11h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "12h";
            dataColumn.Caption = "12h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "13h";
            dataColumn.Caption = "13h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "14h";
            dataColumn.Caption = "14h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "15h";
            dataColumn.Caption = "15h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "16h";
            dataColumn.Caption = "16h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "17h";
            dataColumn.Caption = "17h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "18h";
            dataColumn.Caption = "18h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "19h";
            dataColumn.Caption = "19h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "20h";
            dataColumn.Caption = "20h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "21h";
            dataColumn.Caption = "21h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "22h";
            dataColumn.Caption = "22h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            dataColumn.ColumnName = "23h";
            dataColumn.Caption = "23h";
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Double");
            // Sum of the row's hour values: a new row stores it rounded to two decimals, and each
            // later request for the same employee and day adds its own total to it.
            dataColumn.ColumnName = "TotalHoursColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblTotalHoursColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            // AbsenceColumn and TypeOfAbsenceColumn are only defined here; no request writes to
            // them in this method.
            dataColumn.ColumnName = "AbsenceColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblAbsenceColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "TypeOfAbsenceColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblTypeOfAbsenceColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            // Filled with the employee's GenericColor written as lowercase hexadecimal text, not
            // as a number.
            dataColumn.ColumnName = "ColorColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblColorColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            // Holds the localized Yes or No label taken from the closed-period check, not a
            // Boolean.
            dataColumn.ColumnName = "ClosedColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblClosedColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "RemarksColumn";
            dataColumn.Caption = WorkingHoursSchedulingForm_lbl_lblRemarksColumn_Caption;
            mySourceTable.Columns.Add(dataColumn);

            // Progress moves to 0.5 once the layout exists and to 0.7 after every request has been
            // placed.
            Program.SetProgressBarValue(0.5);

            // For each Request, it searches in the table for requests having same date and employee, adding them if they exist.
            // If there are no rows having the same date and employee, then 'newrow' is added and the information is filled in.
            foreach (var dr in selectedDayRequests)
            {
                // rowNumber starts at -1 and is raised before each test, so after a break it
                // equals the index of the matching row; when no row matches, found stays false and
                // rowNumber is not used.
                bool found = false;
                int rowNumber = -1;
                if (mySourceTable.Rows != null)
                    foreach (System.Data.DataRow row in mySourceTable.Rows)
                    {
                        rowNumber = rowNumber + 1;
                        // An empty or non-numeric EmpIDColumn would make Convert.ToInt32 throw;
                        // every row added below stores the employee ID, so the parse holds for
                        // rows built by this method.
                        if (System.Convert.ToInt32(row["EmpIDColumn"].ToString()) == dr.Employee.ID)
                        {
                            // Both sides are compared through ToShortDateString in the current
                            // culture, which ignores any time part, so two requests on the same
                            // day for the same employee land in one row.
                            DateTime date = System.Convert.ToDateTime(row["DateColumn"].ToString());
                            if (date.ToShortDateString() == dr.DayDate.ToShortDateString())
                            {
                                found = true;
                                break;
                            }
                        }
                    }

                // A matching row is already in mySourceTable, so writes to it change the table
                // directly; only a new row needs Rows.Add at the end of the iteration.
                DataRow newRow;
                if (found)
                {
                    newRow = mySourceTable.Rows[rowNumber];
                }
                else
                {
                    newRow = mySourceTable.NewRow();
                }

                // Only hour columns and TotalHoursColumn change here; identity, color, job, closed
                // flag and remarks stay as the first request for this employee and day set them.
                if (found)
                {
                    // Adds requests having same date and employee in the table.
                    int firstHour = dr.Start.Hour;
                    int firstMinute = dr.Start.Minute;
                    int lastHour = dr.End.Hour;
                    int lastMinute = dr.End.Minute;
                    double hours = 0;
                    double totalhours = 0;

                    // Each hour gets the part of the Start to End span that falls inside it: hours
                    // fully between get 1, the start hour gets the minutes left after Start, the
                    // end hour gets End's minutes, and a span inside one hour gets the difference.
                    // Example 08:30 to 11:15: 8h 0.5, 9h 1, 10h 1, 11h 0.25, total 2.75.
                    for (int hour = 0; hour <= 23; hour++)
                    {
                        hours = 0;

                        if (hour > firstHour && hour < lastHour)
                        {
                            hours = 1;
                        }
                        else if (hour == firstHour && hour < lastHour)
                        {
                            // Start hour of a span that goes past it, e.g. a start at 8:20 gives
                            // (60 - 20) / 60.0 = 0.6667, rounded below to 0.67.
                            hours = (60 - firstMinute) / 60.0;
                        }
                        else if (hour == firstHour && hour == lastHour && lastMinute > firstMinute)
                        {
                            // Start and end in the same hour, e.g. 10:15 to 10:45 gives 0.5; the
                            // lastMinute > firstMinute test leaves an equal or earlier end at 0.
                            hours = (lastMinute - firstMinute) / 60.0;
                        }
                        else if (hour > firstHour && hour == lastHour)
                        {
                            // End hour: only the minutes up to End count, so an end at 11:00 adds
                            // 0 to "11h" and the span's last value lands in "10h".
                            hours = lastMinute / 60.0;
                        }

                        // The two-decimal rounding is what the 23h case below tests against: 59 /
                        // 60 = 0.9833 becomes 0.98.
                        hours = Math.Round(hours, 2);

                        if (hours != 0)
                        {
                            switch (hour)
                            {
                                case (8):
                                    newRow["8h"] = Convert.ToDouble(newRow["8h"].ToString()) + hours;
                                    break;
                                case (9):
                                    newRow["9h"] = Convert.ToDouble(newRow["9h"].ToString()) + hours;
                                    break;
                                case (10):
                                    newRow["10h"] = Convert.ToDouble(newRow["10h"].ToString()) + hours;
                                    break;
                                case (11):
                                    newRow["11h"] = Convert.ToDouble(newRow["11h"].ToString()) + hours;
                                    break;
                                case (12):
                                    newRow["12h"] = Convert.ToDouble(newRow["12h"].ToString()) + hours;
                                    break;
                                case (13):
                                    newRow["13h"] = Convert.ToDouble(newRow["13h"].ToString()) + hours;
                                    break;
                                case (14):
                                    newRow["14h"] = Convert.ToDouble(newRow["14h"].ToString()) + hours;
                                    break;
                                case (15):
                                    newRow["15h"] = Convert.ToDouble(newRow["15h"].ToString()) + hours;
                                    break;
                                case (16):
                                    newRow["16h"] = Convert.ToDouble(newRow["16h"].ToString()) + hours;
                                    break;
                                case (17):
                                    newRow["17h"] = Convert.ToDouble(newRow["17h"].ToString()) + hours;
                                    break;
                                case (18):
                                    newRow["18h"] = Convert.ToDouble(newRow["18h"].ToString()) + hours;
                                    break;
                                case (19):
                                    newRow["19h"] = Convert.ToDouble(newRow["19h"].ToString()) + hours;
                                    break;
                                case (20):
                                    newRow["20h"] = Convert.ToDouble(newRow["20h"].ToString()) + hours;
                                    break;
                                case (21):
                                    newRow["21h"] = Convert.ToDouble(newRow["21h"].ToString()) + hours;
                                    break;
                                case (22):
                                    newRow["22h"] = Convert.ToDouble(newRow["22h"].ToString()) + hours;
                                    break;
                                case (23):
                                    // An end at 23:59 gives 0.98 for hour 23, which is raised to
                                    // 1.0 so the last hour of the day counts in full; the raised
                                    // value is also what goes into totalhours.
                                    if (hours == 0.98)
                                        hours = 1.0;
                                    newRow["23h"] = Convert.ToDouble(newRow["23h"].ToString()) + hours;
                                    break;
                                case (0):
                                    newRow["0h"] = Convert.ToDouble(newRow["0h"].ToString()) + hours;
                                    break;
                                case (1):
                                    newRow["1h"] = Convert.ToDouble(newRow["1h"].ToString()) + hours;
                                    break;
                                case (2):
                                    newRow["2h"] = Convert.ToDouble(newRow["2h"].ToString()) + hours;
                                    break;
                                case (3):
                                    newRow["3h"] = Convert.ToDouble(newRow["3h"].ToString()) + hours;
                                    break;
                                case (4):
                                    newRow["4h"] = Convert.ToDouble(newRow["4h"].ToString()) + hours;
                                    break;
                                case (5):
                                    newRow["5h"] = Convert.ToDouble(newRow["5h"].ToString()) + hours;
                                    break;
                                case (6):
                                    newRow["6h"] = Convert.ToDouble(newRow["6h"].ToString()) + hours;
                                    break;
                                case (7):
                                    newRow["7h"] = Convert.ToDouble(newRow["7h"].ToString()) + hours;
                                    break;
                            }
                        }

                        // totalhours sums the values of all 24 hours after any 23h adjustment and
                        // is added to the row once the loop ends.
                        totalhours = totalhours + hours;
                    }
                    // The previous total is parsed from its text and this request's sum is added
                    // without further rounding, e.g. 2.75 plus 1.5 gives 4.25.
                    newRow["TotalHoursColumn"] = Convert.ToDouble(newRow["TotalHoursColumn"].ToString()) + totalhours;
                }
                else
                {
                    // Adds new requests, which have no position in the table yet.
                    newRow["RequestIDColumn"] = dr.ID;
                    // RequestIDColumn, CalendarIDColumn and RemarksColumn come from the first
                    // request for this employee and day only.
                    newRow["CalendarIDColumn"] = dr.WorkingCalendar.ID;
                    // The date is written as a short date string, and the DateTime column converts
                    // it back into a date with no time of day, which the row search reads for
                    // later requests.
                    newRow["DateColumn"] = dr.DayDate.Date.ToShortDateString();
                    newRow["EmpIDColumn"] = dr.Employee.ID;
                    // Display name is built as "Surname, Name".
                    newRow["EmpNameColumn"] = dr.Employee.Surname + ", " + dr.Employee.Name;
                    newRow["RemarksColumn"] = dr.Remarks;

                    // initialDate and endDate are declared outside the loop, so a closed row with
                    // an empty DateBegin or DateEnd reuses the bound read from an earlier row, or
                    // DateTime.MinValue when none has been read yet.
                    DateTime initialDate = new DateTime();
                    DateTime endDate = new DateTime();
                    bool isClosed = false;

                    // With a null or empty closedTable, isClosed stays false and the row gets the
                    // No label.
                    if (closedTable != null && closedTable.Rows.Count > 0)
                    {
                        foreach (DataRow row in closedTable.Rows)
                        {
                            if (!string.IsNullOrEmpty(row["DateBegin"].ToString()))
                            {
                                initialDate = Convert.ToDateTime(row["DateBegin"].ToString());
                            }
                            if (!string.IsNullOrEmpty(row["DateEnd"].ToString()))
                            {
                                endDate = Convert.ToDateTime(row["DateEnd"].ToString());
                            }
                            // Both bounds are inclusive and dr.DayDate is compared as it is; the
                            // first range that contains the day ends the search, so when ranges
                            // overlap, row order decides.
                            if (dr.DayDate >= initialDate && dr.DayDate <= endDate)
                            {
                                // An empty IsClosed in the matching range ends the search with
                                // isClosed still false; otherwise the text must parse as a Boolean
                                // such as "True" or "False", or Convert.ToBoolean throws.
                                if (string.IsNullOrEmpty(row["IsClosed"].ToString()))
                                {
                                    break;
                                }
                                else
                                {
                                    isClosed = Convert.ToBoolean(row["IsClosed"].ToString());
                                    break;
                                }
                            }
                        }
                    }

                    if (isClosed)
                    {
                        newRow["ClosedColumn"] = WorkingHoursSchedulingForm_lblYes;
                    }
                    else
                    {
                        newRow["ClosedColumn"] = WorkingHoursSchedulingForm_lblNo;
                    }

                    CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                    // Week of year comes from the current culture's calendar, week rule and first
                    // day of week, so the same date can get a different number under another
                    // culture.
                    int weekNumber = ci.Calendar.GetWeekOfYear(dr.DayDate, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
                    newRow["WeekNumberColumn"] = weekNumber;

                    // The filter runs on a copy of _infoTable, so the form's own table and its
                    // DefaultView filter stay unchanged; ToTable returns only this employee's
                    // rows.
                    string filter = "EmpID = " + dr.Employee.ID.ToString();
                    DataTable temp = _infoTable.Copy();
                    temp.DefaultView.RowFilter = filter;
                    DataTable result = temp.DefaultView.ToTable();

                    // Only the first matching row is used. In this branch an empty GenericColor
                    // leaves both ColorColumn and GenericJobColumn unset.
                    if (result.Rows.Count >= 1)
                    {
                        if (!string.IsNullOrEmpty(result.Rows[0]["GenericColor"].ToString()))
                        {
                            // GenericColor is parsed as Int32 and written as lowercase hex with no
                            // padding, e.g. 16711680 gives "ff0000" while 255 gives "ff".
                            String hex = string.Format("{0:x}", Convert.ToInt32(result.Rows[0]["GenericColor"].ToString()));
                            newRow["ColorColumn"] = hex;

                            string genericJobName = result.Rows[0]["GenericJobName"].ToString();
                            if (string.IsNullOrEmpty(genericJobName))
                            {
                                // An empty job name is shown with the no-generic-job label instead
                                // of a blank cell.
                                newRow["GenericJobColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                            }
                            else
                            {
                                newRow["GenericJobColumn"] = result.Rows[0]["GenericJobName"].ToString();
                            }
                        }
                    }
                    else
                    {
                        // No info row for this employee: AddToInfoTable is called with the request
                        // day as both dates and the employee ID as text, and the same filter then
                        // runs on a new copy of _infoTable taken after the call.
                        AddToInfoTable(dr.DayDate, dr.DayDate, dr.Employee.ID.ToString());

                        DataTable temp2 = _infoTable.Copy();
                        temp2.DefaultView.RowFilter = filter;
                        DataTable result2 = temp2.DefaultView.ToTable();

                        // Unlike the first lookup, every path here writes GenericJobColumn, using
                        // the no-generic-job label when no row or no color is found.
                        if (result2.Rows.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(result2.Rows[0]["GenericColor"].ToString()))
                            {
                                String hex2 = string.Format("{0:x}", Convert.ToInt32(result2.Rows[0]["GenericColor"].ToString()));
                                newRow["ColorColumn"] = hex2;

                                string genericJobName = result2.Rows[0]["GenericJobName"].ToString();
                                if (string.IsNullOrEmpty(genericJobName))
                                {
                                    newRow["GenericJobColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                                }
                                else
                                {
                                    newRow["GenericJobColumn"] = result2.Rows[0]["GenericJobName"].ToString();
                                }
                            }
                            else
                            {
                                newRow["GenericJobColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                            }
                        }
                        else
                        {
                            newRow["GenericJobColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                        }
                    }

                    // Same per-hour split as in the branch above, but each value is assigned to
                    // the cell instead of added to it.
                    int firstHour = dr.Start.Hour;
                    int firstMinute = dr.Start.Minute;
                    int lastHour = dr.End.Hour;
                    int lastMinute = dr.End.Minute;
                    double hours = 0;
                    double totalhours = 0;

                    for (int hour = 0; hour <= 23; hour++)
                    {
                        hours = 0;

                        if (hour > firstHour && hour < lastHour)
                        {
                            hours = 1;
                        }
                        else if (hour == firstHour && hour < lastHour)
                        {
                            hours = (60 - firstMinute) / 60.0;
                        }
                        else if (hour == firstHour && hour == lastHour && lastMinute > firstMinute)
                        {
                            hours = (lastMinute - firstMinute) / 60.0;
                        }
                        else if (hour > firstHour && hour == lastHour)
                        {
                            hours = lastMinute / 60.0;
                        }

                        hours = Math.Round(hours, 2);
                        
                        // All 24 cases write their column, zeros included; filling every hour cell
                        // is what lets a later request for the same employee and day parse each
                        // cell when adding to it.
                        switch (hour)
                        {
                            case (9):
                                newRow["9h"] = hours;
                                break;
                            case (10):
                                newRow["10h"] = hours;
                                break;
                            case (11):
                                newRow["11h"] = hours;
                                break;
                            case (12):
                                newRow["12h"] = hours;
                                break;
                            case (13):
                                newRow["13h"] = hours;
                                break;
                            case (14):
                                newRow["14h"] = hours;
                                break;
                            case (15):
                                newRow["15h"] = hours;
                                break;
                            case (16):
                                newRow["16h"] = hours;
                                break;	
                            case (17):
                                newRow["17h"] = hours;
                                break;
                            case (18):
                                newRow["18h"] = hours;
                                break;
                            case (19):
                                newRow["19h"] = hours;
                                break;
                            case (20):
                                newRow["20h"] = hours;
                                break;
                            case (21):
                                newRow["21h"] = hours;
                                break;
                            case (22):
                                newRow["22h"] = hours;
                                break;
                            case (23):
                                // Same 23:59 rule as above: 0.98 becomes 1.0 before it is stored
                                // and summed.
                                if (hours == 0.98)
                                    hours = 1.0;
                                newRow["23h"] = hours;
                                break;
                            case (0):
                                newRow["0h"] = hours;
                                break;
                            case (1):
                                newRow["1h"] = hours;
                                break;
                            case (2):
                                newRow["2h"] = hours;
                                break;
                            case (3):
                                newRow["3h"] = hours;
                                break;
                            case (4):
                                newRow["4h"] = hours;
                                break;
                            case (5):
                                newRow["5h"] = hours;
                                break;
                            case (6):
                                newRow["6h"] = hours;
                                break;
                            case (7):
                                newRow["7h"] = hours;
                                break;
                            case (8):
                                newRow["8h"] = hours;
                                break;
                        }

                        totalhours = totalhours + hours;
                    }
                    // A new row's total is rounded to two decimals, e.g. 0.67 + 1 + 0.25 = 1.92.
                    newRow["TotalHoursColumn"] = Math.Round(totalhours, 2);
                }

                // Rows are appended only here, after they are filled, so the next request's search
                // can find this row.
                if (!found)
                    mySourceTable.Rows.Add(newRow);
            }

            // _minHour and _maxHour are not changed in this method; adding 9, the number of
            // columns before "0h", turns hours into column indexes, e.g. hours 7 to 20 give
            // columns 16 to 29.
            _first_hour = _minHour;
            _last_hour = _maxHour;
            _first_column = _minHour + 9;
            _last_column = _maxHour + 9;

            Program.SetProgressBarValue(0.7);
            // Rows come back in the order in which each employee and day first appeared among the
            // requests.
            return mySourceTable;
        }
        #endregion
    }
}
