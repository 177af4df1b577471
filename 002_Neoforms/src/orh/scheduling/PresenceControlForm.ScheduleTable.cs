/*
 * Builds the grid for one day's schedule requests as a DataTable. It declares a fixed set of
 * columns, with 24 hour columns in the middle. It then folds the requests into one row per
 * employee, date and working calendar, spreading each request's start-to-end span across the hour
 * columns. A request that opens a row also fills that row's identity, work-center name, week
 * number, color and job from _colorsTable, and asks AddToColorsTable to load the employee when
 * _colorsTable has no entry. A later request with the same key only adds its hours onto the row.
 * After the loop, the method copies _minHour and _maxHour into the first/last hour and column
 * fields, so _colorsTable must be non-null before the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;

namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlForm : Form
    {
        /// <summary>
        /// Returns a new table and does not change the list. An empty list gives a table with every
        /// column and no rows, and the _first_/_last_ hour and column fields are still set at the
        /// end.
        /// </summary>
        DataTable CreateScheduleTable(List<Orh_Sch_EmployeeScheduleRequest> selectedDayRequests)
        {
            Log.Write("PresenceControlForm.CreateScheduleTable()", Log.DEBUG);

            DataTable scheduleTable = new DataTable();

            // Column order matters: exactly ten columns come before "0h", so the column for hour h
            // sits at index h + 10, which the column fields at the end rely on.
            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "RequestIDColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblRequestIDColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "CalendarIDColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblCalendarIDColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            // No DataType is set here or for btnCell, so DataColumn's default type of string
            // applies to both.
            dataColumn = new DataColumn();
            dataColumn.ColumnName = "btnDeleteColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblbtnDeleteColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.ColumnName = "btnCell";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblbtnCell_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Int32");
            dataColumn.ColumnName = "WeekNumberColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblWeekNumberColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.DateTime");
            dataColumn.ColumnName = "DateColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblDateColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "TypeOfRowColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblTypeOfRowColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "EmpIDColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblEmpIDColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "EmpNameColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblEmpNameColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "GenericJobColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblGenericJobColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            // Each of the 24 hour columns holds the fraction of that clock hour the employee's
            // requests cover, rounded to two decimals. For example, "8h" holds 0.5 for a request
            // starting at 8:30.
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "0h";
            dataColumn.Caption = "0h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "1h";
            dataColumn.Caption = "1h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "2h";
            dataColumn.Caption = "2h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "3h";
            dataColumn.Caption = "3h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "4h";
            dataColumn.Caption = "4h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "5h";
            dataColumn.Caption = "5h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "6h";
            dataColumn.Caption = "6h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "7h";
            dataColumn.Caption = "7h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "8h";
            dataColumn.Caption = "8h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "9h";
            dataColumn.Caption = "9h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "10h";
            dataColumn.Caption = "10h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "11h";
            dataColumn.Caption = "11h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "12h";
            dataColumn.Caption = "12h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "13h";
            dataColumn.Caption = "13h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "14h";
            dataColumn.Caption = "14h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "15h";
            dataColumn.Caption = "15h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "16h";
            dataColumn.Caption = "16h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "17h";
            dataColumn.Caption = "17h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "18h";
            dataColumn.Caption = "18h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "19h";
            dataColumn.Caption = "19h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "20h";
            dataColumn.Caption = "20h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "21h";
            dataColumn.Caption = "21h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "22h";
            dataColumn.Caption = "22h";
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "23h";
            dataColumn.Caption = "23h";
            scheduleTable.Columns.Add(dataColumn);

            // Sum of the hour columns for the row. This method does not write the two extra-hours
            // columns that follow.
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "TotalHoursColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblTotalHoursColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "ExtraDayHoursColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblDayExtraHoursColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.Double");
            dataColumn.ColumnName = "ExtraNightHoursColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblNExtraHoursColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            // For rows this method creates, this column receives a work-center name rather than an
            // absence value.
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "AbsenceColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblAbsenceColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "TypeOfAbsenceColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblTypeOfAbsenceColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "ColorColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblColorColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "StatusColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblStatusColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "RemarksColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblRemarksColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            // This method does not write TypeOfAbsenceColumn, EmployeeTypeColumn or the two button
            // columns, so they stay empty in the returned table.
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "EmployeeTypeColumn";
            dataColumn.Caption = this.PresenceControlForm_lbl_lblEmployeeTypeColumnColumn_Caption;
            scheduleTable.Columns.Add(dataColumn);

            // These working variables are declared once and reassigned for every request in the
            // loop below.
            bool found;
            int foundRowIndex;
            DataRow dataRow;
            int fromHour;
            int fromMinute;
            int toHour;
            int toMinute;
            double hourIncrement;
            double totalHourIncrement;
            int h;
            R_Hol_WorkingCalendar_WorkCenter r_Hol_WorkingCalendar_WorkCenter;

            // Each request either merges into an existing row with the same employee, date and
            // calendar, or produces a new row appended at the end of the iteration.
            foreach (Orh_Sch_EmployeeScheduleRequest scheduleRequest in selectedDayRequests)
            {
                found = false;
                foundRowIndex = -1;
                if(scheduleTable.Rows!=null)
                    foreach (DataRow scheduleRow in scheduleTable.Rows)
                    {
                        // The counter is incremented before the test, so after the break it is the
                        // index of the matching row. When nothing matches, the value is ignored
                        // because found stays false.
                        foundRowIndex++;
                        // EmpIDColumn is a string column that was assigned an int ID, so the value
                        // is parsed back to int for the comparison. A match needs the employee,
                        // the day and the calendar all to agree.
                        if (Convert.ToInt32(scheduleRow["EmpIDColumn"].ToString()) == scheduleRequest.Employee.ID) 
                        {
                           // Comparing short-date strings from the current culture ignores the
                           // time of day, so two requests on the same date merge whatever their
                           // times.
                           DateTime rowDate=Convert.ToDateTime(scheduleRow["DateColumn"].ToString());

                           if (rowDate.ToShortDateString() == scheduleRequest.DayDate.ToShortDateString() && Convert.ToInt32(scheduleRow["CalendarIDColumn"].ToString()) == scheduleRequest.WorkingCalendar.ID)
                           {
                                found = true;
                                break;
                           }
                        }
                    }


                // NewRow returns a detached row that is not in Rows until the Add near the end of
                // the iteration. The search above therefore only sees rows created by earlier
                // requests.
                if (found)
                    dataRow = scheduleTable.Rows[foundRowIndex];
                else
                    dataRow = scheduleTable.NewRow();

                // Merge branch: the request's hours are added onto the existing row. RequestID,
                // Remarks, color and job keep the values of the first request that created the
                // row.
                if (found)
				{
					// Only the hour and minute of Start and End are used. Their date parts play no
					// part in the split.
					fromHour = scheduleRequest.Start.Hour;
					fromMinute = scheduleRequest.Start.Minute;
					toHour = scheduleRequest.End.Hour;
					toMinute = scheduleRequest.End.Minute;
                    hourIncrement = 0;
                    totalHourIncrement = 0;

					// Splits the span into per-hour fractions. For 8:30 to 12:15, 8h gets 0.5, 9h
					// through 11h get 1 each, and 12h gets 0.25, for a total of 3.75.
					for (h = 0;h <= 23; h++)
					{
                        hourIncrement = 0;
                        // Middle hours count in full, the start hour counts from fromMinute, a
                        // span inside a single hour counts its minutes, and the end hour counts up
                        // to toMinute. When the end hour is earlier than the start hour (an
                        // overnight span), no branch matches and every hour gets 0.
                        if (h > fromHour && h < toHour)
                            hourIncrement = 1.0;
                        else if (h == fromHour && h < toHour)
                            hourIncrement = (60 - fromMinute) / 60.0;
                        else if (h == fromHour && h == toHour && toMinute > fromMinute)
                            hourIncrement = (toMinute - fromMinute) / 60.0;
                        else if (h > fromHour && h == toHour)
                            hourIncrement = (toMinute / 60.0);

                        // Rounding keeps two decimals, so 20 minutes becomes 0.33 and three
                        // 20-minute pieces add up to 0.99, not 1.
                        hourIncrement = Math.Round(hourIncrement, 2);

						switch (h) 
						{
                            case 0: 
                                dataRow["0h"] = Convert.ToDouble(dataRow["0h"].ToString()) + hourIncrement;
                                break;
                            case 1: 
                                dataRow["1h"] = Convert.ToDouble(dataRow["1h"].ToString()) + hourIncrement;
                                break;
                            case 2: 
                                dataRow["2h"] = Convert.ToDouble(dataRow["2h"].ToString()) + hourIncrement;
                                break;
                            case 3: 
                                dataRow["3h"] = Convert.ToDouble(dataRow["3h"].ToString()) + hourIncrement;
                                break;
                            case 4: 
                                dataRow["4h"] = Convert.ToDouble(dataRow["4h"].ToString()) + hourIncrement;
                                break;
                            case 5: 
                                dataRow["5h"] = Convert.ToDouble(dataRow["5h"].ToString()) + hourIncrement;
                                break;
                            case 6: 
                                dataRow["6h"] = Convert.ToDouble(dataRow["6h"].ToString()) + hourIncrement;
                                break;
                            case 7: 
                                dataRow["7h"] = Convert.ToDouble(dataRow["7h"].ToString()) + hourIncrement;
                                break;
                            case 8: 
                                dataRow["8h"] = Convert.ToDouble(dataRow["8h"].ToString()) + hourIncrement;
                                break;
                            case 9: 
                                dataRow["9h"] = Convert.ToDouble(dataRow["9h"].ToString()) + hourIncrement;
                                break;
                            case 10: 
                                dataRow["10h"] = Convert.ToDouble(dataRow["10h"].ToString()) + hourIncrement;
                                break;
                            case 11: 
                                dataRow["11h"] = Convert.ToDouble(dataRow["11h"].ToString()) + hourIncrement;
                                break;
                            case 12: 
                                dataRow["12h"] = Convert.ToDouble(dataRow["12h"].ToString()) + hourIncrement;
                                break;
                            case 13: 
                                dataRow["13h"] = Convert.ToDouble(dataRow["13h"].ToString()) + hourIncrement;
                                break;
                            case 14: 
                                dataRow["14h"] = Convert.ToDouble(dataRow["14h"].ToString()) + hourIncrement;
                                break;
                            case 15: 
                                dataRow["15h"] = Convert.ToDouble(dataRow["15h"].ToString()) + hourIncrement;
                                break;
                            case 16: 
                                dataRow["16h"] = Convert.ToDouble(dataRow["16h"].ToString()) + hourIncrement;
                                break;
                            case 17: 
                                dataRow["17h"] = Convert.ToDouble(dataRow["17h"].ToString()) + hourIncrement;
                                break;
                            case 18: 
                                dataRow["18h"] = Convert.ToDouble(dataRow["18h"].ToString()) + hourIncrement;
                                break;
                            case 19: 
                                dataRow["19h"] = Convert.ToDouble(dataRow["19h"].ToString()) + hourIncrement;
                                break;
                            case 20: 
                                dataRow["20h"] = Convert.ToDouble(dataRow["20h"].ToString()) + hourIncrement;
                                break;
                            case 21: 
                                dataRow["21h"] = Convert.ToDouble(dataRow["21h"].ToString()) + hourIncrement;
                                break;
                            case 22: 
                                dataRow["22h"] = Convert.ToDouble(dataRow["22h"].ToString()) + hourIncrement;
                                break;
                            case 23: 
                                // A request ending at 23:59 gives 59/60, which rounds to 0.98 for
                                // the last hour. It is counted as a full hour. For example, 23:00
                                // to 23:59 puts 1.00 in 23h instead of 0.98.
                                if(hourIncrement==(0.98))
                                    hourIncrement=1.00;
                                dataRow["23h"] = Convert.ToDouble(dataRow["23h"].ToString()) + hourIncrement;
                                break;
							default:
								break;
						}

                        // The total is taken after the 23h adjustment, so it matches what was
                        // written to the hour columns.
                        totalHourIncrement += hourIncrement; 
					}

                    // Adds this request's unrounded total to the row's running total. For example,
                    // an existing 3.75 plus a new 2.34 gives 6.09.
                    dataRow["TotalHoursColumn"] = Convert.ToDouble(dataRow["TotalHoursColumn"].ToString()) + totalHourIncrement;
                    dataRow["StatusColumn"] = _planning;
				} 
                else
				{
					// New-row branch: the identity, remarks, work center, week, color and job are
					// set only here, on the first request for the key.
					dataRow["RequestIDColumn"	] = scheduleRequest.ID;
					dataRow["CalendarIDColumn"	] = scheduleRequest.WorkingCalendar.ID;
					// A short-date string goes into the DateTime column and is converted there, so
					// the stored date has no time part. The merge search later reads it back
					// through the same short-date formatting.
					dataRow["DateColumn"		] = scheduleRequest.DayDate.Date.ToShortDateString();
					dataRow["EmpIDColumn"		] = scheduleRequest.Employee.ID;
					// Stored as "Surname, Name".
					dataRow["EmpNameColumn"		] = scheduleRequest.Employee.Surname + ", " + scheduleRequest.Employee.Name;
                    dataRow["RemarksColumn"     ] = scheduleRequest.Remarks;

                    // With no form-level calendar, the work center bound to the request's calendar
                    // is looked up. If the lookup yields null, AbsenceColumn stays empty.
                    if (_workingCalendar == null)
                    {
                        new R_Hol_WorkingCalendar_WorkCenterDao().TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(scheduleRequest.WorkingCalendar, out r_Hol_WorkingCalendar_WorkCenter);
                        if (r_Hol_WorkingCalendar_WorkCenter != null)
                            dataRow["AbsenceColumn"     ] = r_Hol_WorkingCalendar_WorkCenter.WorkCenter.Name;
                    }
                    else if (scheduleRequest.WorkingCalendar.ID != _workingCalendar.ID)
                    {
                        // The same lookup runs when the request's calendar differs from
                        // _workingCalendar. When the IDs are equal, AbsenceColumn is left empty.
                        new R_Hol_WorkingCalendar_WorkCenterDao().TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(scheduleRequest.WorkingCalendar, out r_Hol_WorkingCalendar_WorkCenter);
                        if (r_Hol_WorkingCalendar_WorkCenter != null)
                            dataRow["AbsenceColumn"     ] = r_Hol_WorkingCalendar_WorkCenter.WorkCenter.Name;
                    }

					// The week number follows the current culture's calendar, week rule and first
					// day of week, so the same date can give different numbers under different
					// cultures.
					CultureInfo culture = CultureInfo.CurrentCulture;
                    int weekNumber = culture.Calendar.GetWeekOfYear(scheduleRequest.DayDate, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
                    dataRow["WeekNumberColumn"] = weekNumber;

                    // A DataView filter expression on the EmpID column of _colorsTable, built from
                    // the numeric employee ID.
                    string filter = "EmpID = " + scheduleRequest.Employee.ID.ToString();

                    // Filtering a copy leaves the DefaultView filter of _colorsTable itself
                    // unchanged. Only the first matching row is used afterwards.
                    DataTable dataTable = _colorsTable.Copy();
                    dataTable.DefaultView.RowFilter = filter;
                    DataTable dTable = dataTable.DefaultView.ToTable();

                    if (dTable.Rows.Count > 0)
                    {

                        if (!string.IsNullOrEmpty(dTable.Rows[0]["GenericColor"].ToString()))
                        {
                            // The stored color integer is written as lowercase hex with no
                            // padding, for example 255 becomes "ff". A non-numeric value would
                            // make Convert.ToInt32 throw.
                            string colorAsHex = String.Format("{0:x}", Convert.ToInt32(dTable.Rows[0]["GenericColor"].ToString()));
                            dataRow["ColorColumn"] = colorAsHex;
                            string jobName = dTable.Rows[0]["GenericJobName"].ToString();
                            // An empty job name with a color present falls back to the
                            // no-generic-job caption.
                            if (String.IsNullOrEmpty(jobName))
                            {
                                dataRow["GenericJobColumn"] = this.PresenceControlForm_lbl_lblNoGenericJob;
                            }
                            else
                            {
                                dataRow["GenericJobColumn"] = dTable.Rows[0]["GenericJobName"].ToString();
                            }
                        }
                        else
                        {
                            // When there is no color, the raw job name is stored, even if it is
                            // empty, and ColorColumn stays unset.
                            dataRow["GenericJobColumn"] = dTable.Rows[0]["GenericJobName"].ToString();
                        }

                    }
                    else
                    {
                        // The employee has no entry yet. AddToColorsTable is called with the
                        // request's day as both date bounds, and then a fresh copy of _colorsTable
                        // is filtered again.
                        this.AddToColorsTable(scheduleRequest.DayDate, scheduleRequest.DayDate, scheduleRequest.Employee.ID.ToString());
                        DataTable dataTable2 = _colorsTable.Copy();
                        dataTable2.DefaultView.RowFilter = filter;
                        DataTable dTable2 = dataTable2.DefaultView.ToTable();

                        if (dTable2.Rows.Count > 0)
                        {

                            if (!string.IsNullOrEmpty(dTable2.Rows[0]["GenericColor"].ToString()))
                            {
                                string colorAsHex = String.Format("{0:x}", Convert.ToInt32(dTable2.Rows[0]["GenericColor"].ToString()));
                                dataRow["ColorColumn"] = colorAsHex;
                                string jobName = dTable2.Rows[0]["GenericJobName"].ToString();
                                if (String.IsNullOrEmpty(jobName))
                                {
                                    dataRow["GenericJobColumn"] = this.PresenceControlForm_lbl_lblNoGenericJob;
                                }
                                else
                                {
                                    dataRow["GenericJobColumn"] = dTable2.Rows[0]["GenericJobName"].ToString();
                                }
                            }
                            else
                            {
                                // Unlike the first lookup, a missing color here puts the
                                // no-generic-job caption in GenericJobColumn.
                                dataRow["GenericJobColumn"] = this.PresenceControlForm_lbl_lblNoGenericJob;
                            }

                        }
                        else
                        {
                            // Even after AddToColorsTable there is no row for the employee, so the
                            // caption is used and ColorColumn stays empty.
                            dataRow["GenericJobColumn"] = this.PresenceControlForm_lbl_lblNoGenericJob;
                        }
                    }

					// Same split rules as the merge branch, but the values are assigned rather
					// than added, since the row is new.
					fromHour	= scheduleRequest.Start.Hour;
					fromMinute	= scheduleRequest.Start.Minute;
					toHour		= scheduleRequest.End.Hour;
					toMinute	= scheduleRequest.End.Minute;
					hourIncrement = 0.0;
                    totalHourIncrement = 0;

					// All 24 hour columns are written, zeros included. The merge branch depends on
					// this when it parses the existing values.
					for (h = 0; h <= 23; h++)
					{
						hourIncrement = 0.0;
						if (h > fromHour && h < toHour)
							hourIncrement = 1.0;
						else if (h == fromHour && h < toHour)
							hourIncrement = (60 - fromMinute) / 60.0;
						else if (h == fromHour && h == toHour && toMinute > fromMinute)
							hourIncrement = (toMinute - fromMinute) / 60.0;
						else if (h > fromHour && h == toHour)
							hourIncrement = (toMinute / 60.0);

						hourIncrement = Math.Round(hourIncrement, 2);

						switch (h) 
						{
							case 0: dataRow["0h"] = hourIncrement; break;
							case 1: dataRow["1h"] = hourIncrement; break;
							case 2: dataRow["2h"] = hourIncrement; break;
							case 3: dataRow["3h"] = hourIncrement; break;
							case 4: dataRow["4h"] = hourIncrement; break;
							case 5: dataRow["5h"] = hourIncrement; break;
							case 6: dataRow["6h"] = hourIncrement; break;
							case 7: dataRow["7h"] = hourIncrement; break;
							case 8: dataRow["8h"] = hourIncrement; break;
							case 9: dataRow["9h"] = hourIncrement; break;
							case 10: dataRow["10h"] = hourIncrement; break;
							case 11: dataRow["11h"] = hourIncrement; break;
							case 12: dataRow["12h"] = hourIncrement; break;
							case 13: dataRow["13h"] = hourIncrement; break;
							case 14: dataRow["14h"] = hourIncrement; break;
							case 15: dataRow["15h"] = hourIncrement; break;
							case 16: dataRow["16h"] = hourIncrement; break;
							case 17: dataRow["17h"] = hourIncrement; break;
							case 18: dataRow["18h"] = hourIncrement; break;
							case 19: dataRow["19h"] = hourIncrement; break;
							case 20: dataRow["20h"] = hourIncrement; break;
							case 21: dataRow["21h"] = hourIncrement; break;
							case 22: dataRow["22h"] = hourIncrement; break;
							case 23: 
                                // Same 23:59 rule as in the merge branch: a rounded 0.98 in the
                                // last hour counts as 1.00.
                                if (hourIncrement == (0.98))
                                    hourIncrement = 1.00;
                                dataRow["23h"] = hourIncrement; 
                                break;
						}

                        totalHourIncrement += hourIncrement; 
					}

					// Rounded to two decimals. For example, 8:20 to 10:40 gives 0.67 + 1 + 0.67 =
					// 2.34.
					dataRow["TotalHoursColumn"] = Math.Round(totalHourIncrement, 2);
                    dataRow["StatusColumn"] = _planning;
				}

				// Only new rows are added. A merged row is already in Rows and was updated in
				// place.
				if (!found) 
				{
					// Rows created here are marked with the planning row-type string and the
					// _planning status.
					dataRow["TypeOfRowColumn"] = PresenceControlForm_str_strPlanning;
					dataRow["StatusColumn"] = _planning;
					scheduleTable.Rows.Add(dataRow);
				}

            }

			// Runs after the loop and does not depend on the requests. _minHour and _maxHour are
			// not changed in this method, and the +10 converts an hour to its column index. For
			// example, _minHour 7 gives _first_column 17, which is the "7h" column.
			_first_hour		= _minHour;
			_last_hour		= _maxHour;
			_first_column	= _minHour + 10;
			_last_column	= _maxHour + 10;

			return scheduleTable;
        }
    }
}
