/*
 * Builds the in-memory table the presence-control form shows for the selected day's actual
 * schedule records. Each record becomes one row per employee, date and working calendar, and the
 * record's start-to-end span is spread over 24 hourly columns as fractions of an hour. Later
 * records with the same employee, date and calendar add their fractions into the row already
 * created. Colour, generic job, status, week number and other-work-centre data are filled in when
 * a row is first created. After all records are placed, the extra day and night hours to pay for
 * the work center are written onto the matching rows, and the form's first and last hour and
 * column bounds are set from _minHour and _maxHour.
 */
using System;
using System.Data;
using System.Windows.Forms;
using integradbaccess.Core;
using integradbaccess.util;
using integradbaccess.Domain;
using integradbaccess.DataAccess;

namespace Neo.forms.orh.scheduling
{
    /// <summary>
    /// Summary description for PresenceControlForm.
    /// </summary>
    public partial class PresenceControlForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns a new table each call; selectedDayReality supplies the rows and begin and end
        /// only bound the extra-hours query. It reads the form fields _workCenter,
        /// _workingCalendar, _colorsTable, _minHour and _maxHour, and writes _first_hour,
        /// _last_hour, _first_column and _last_column.
        /// </summary>
        private DataTable CreateRealityTable(System.Collections.Generic.List<Orh_Sch_EmployeeScheduleReality> selectedDayReality, DateTime begin, DateTime end)
        {
			
			Log.Write("PresenceControlForm.CreateRealityTable()");
            // The order in which columns are added fixes their indexes: ten leading columns
            // (RequestID through GenericJob) put "0h" at index 10 and "23h" at index 33, which the
            // +10 offset at the end of this method relies on.
            DataTable myRealityTable = new DataTable();
            DataColumn column;

            // Primera columna Request_ID 
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "RequestIDColumn";
            column.Caption = PresenceControlForm_lbl_lblRequestIDColumn_Caption;
            myRealityTable.Columns.Add(column);

            // CalendarIDColumn
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "CalendarIDColumn";
            column.Caption = PresenceControlForm_lbl_lblCalendarIDColumn_Caption;
            myRealityTable.Columns.Add(column);

            // btnDeleteColumn
            column = new DataColumn();
            // No DataType is set here or for btnCell, so both columns take the DataColumn default
            // type, String; neither is written by this method.
            column.ColumnName = "btnDeleteColumn";
            column.Caption = PresenceControlForm_lbl_lblbtnDeleteColumn_Caption;
            myRealityTable.Columns.Add(column);

            // btnCell
            column = new DataColumn();
            column.ColumnName = "btnCell";
            column.Caption = PresenceControlForm_lbl_lblbtnCell_Caption;
            myRealityTable.Columns.Add(column);

            // WeekNumberColumn
            column = new DataColumn();
            // Holds the week of the year from the current culture's calendar, set once when the
            // row is created.
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "WeekNumberColumn";
            column.Caption = PresenceControlForm_lbl_lblWeekNumberColumn_Caption;
            myRealityTable.Columns.Add(column);

            // DateColumn
            column = new DataColumn();
            // Typed as DateTime, so the short date string stored in it is converted by the column;
            // lookups below compare only the date part.
            column.DataType = System.Type.GetType("System.DateTime");
            column.ColumnName = "DateColumn";
            column.Caption = PresenceControlForm_lbl_lblDateColumn_Caption;
            myRealityTable.Columns.Add(column);

            // TypeOfRowColumn
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "TypeOfRowColumn";
            column.Caption = PresenceControlForm_lbl_lblTypeOfRowColumn_Caption;
            myRealityTable.Columns.Add(column);

            // EmpIDColumn
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmpIDColumn";
            column.Caption = PresenceControlForm_lbl_lblEmpIDColumn_Caption;
            myRealityTable.Columns.Add(column);

            // EmpNameColumn
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmpNameColumn";
            column.Caption = PresenceControlForm_lbl_lblEmpNameColumn_Caption;
            myRealityTable.Columns.Add(column);

            // GenericJobColumn
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "GenericJobColumn";
            column.Caption = PresenceControlForm_lbl_lblGenericJobColumn_Caption;
            myRealityTable.Columns.Add(column);

            // 0h
            column = new DataColumn();
            // Each of the 24 hour columns from "0h" to "23h" holds the part of that hour, from 0
            // to 1, covered by the record's span, rounded to two decimals; column name and caption
            // are the same text.
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "0h";
            column.Caption = "0h";
            myRealityTable.Columns.Add(column);

            // 1h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "1h";
            column.Caption = "1h";
            myRealityTable.Columns.Add(column);

            // 2h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "2h";
            column.Caption = "2h";
            myRealityTable.Columns.Add(column);

            // 3h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "3h";
            column.Caption = "3h";
            myRealityTable.Columns.Add(column);

            // 4h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "4h";
            column.Caption = "4h";
            myRealityTable.Columns.Add(column);

            // 5h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "5h";
            column.Caption = "5h";
            myRealityTable.Columns.Add(column);

            // 6h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "6h";
            column.Caption = "6h";
            myRealityTable.Columns.Add(column);

            // 7h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "7h";
            column.Caption = "7h";
            myRealityTable.Columns.Add(column);

            // 8h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "8h";
            column.Caption = "8h";
            myRealityTable.Columns.Add(column);

            // 9h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "9h";
            column.Caption = "9h";
            myRealityTable.Columns.Add(column);

            // 10h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "10h";
            column.Caption = "10h";
            myRealityTable.Columns.Add(column);

            // 11h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "11h";
            column.Caption = "11h";
            myRealityTable.Columns.Add(column);

            // 12h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "12h";
            column.Caption = "12h";
            myRealityTable.Columns.Add(column);

            // 13h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "13h";
            column.Caption = "13h";
            myRealityTable.Columns.Add(column);

            // 14h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "14h";
            column.Caption = "14h";
            myRealityTable.Columns.Add(column);

            // 15h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "15h";
            column.Caption = "15h";
            myRealityTable.Columns.Add(column);

            // 16h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "16h";
            column.Caption = "16h";
            myRealityTable.Columns.Add(column);

            // 17h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "17h";
            column.Caption = "17h";
            myRealityTable.Columns.Add(column);

            // 18h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "18h";
            column.Caption = "18h";
            myRealityTable.Columns.Add(column);

            // 19h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "19h";
            column.Caption = "19h";
            myRealityTable.Columns.Add(column);

            // 20h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "20h";
            column.Caption = "20h";
            myRealityTable.Columns.Add(column);

            // 21h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "21h";
            column.Caption = "21h";
            myRealityTable.Columns.Add(column);

            // 22h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "22h";
            column.Caption = "22h";
            myRealityTable.Columns.Add(column);

            // 23h
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "23h";
            column.Caption = "23h";
            myRealityTable.Columns.Add(column);

            // TotalHoursColumn
            column = new DataColumn();
            // Sum of the 24 hour fractions for the row, added to again when later records merge
            // into the row.
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "TotalHoursColumn";
            column.Caption = PresenceControlForm_lbl_lblTotalHoursColumn_Caption;
            myRealityTable.Columns.Add(column);

            // ExtraDayHoursColumn
            column = new DataColumn();
            // This and the night column are only filled in the extra-hours pass after all rows
            // exist, and only when the matching value has one.
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "ExtraDayHoursColumn";
            column.Caption = PresenceControlForm_lbl_lblDayExtraHoursColumn_Caption;
            myRealityTable.Columns.Add(column);

            // ExtraNightHoursColumn
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "ExtraNightHoursColumn";
            column.Caption = PresenceControlForm_lbl_lblNExtraHoursColumn_Caption;
            myRealityTable.Columns.Add(column);

            // ColorColumn
            column = new DataColumn();
            // Filled with the employee's generic colour as a lowercase hexadecimal string, or left
            // empty when no colour is found.
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "ColorColumn";
            column.Caption = PresenceControlForm_lbl_lblColorColumn_Caption;
            myRealityTable.Columns.Add(column);

            // StatusColumn
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "StatusColumn";
            column.Caption = PresenceControlForm_lbl_lblStatusColumn_Caption;
            myRealityTable.Columns.Add(column);

            // RemarksColumn
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "RemarksColumn";
            column.Caption = PresenceControlForm_lbl_lblRemarksColumn_Caption;
            myRealityTable.Columns.Add(column);

            //AbsenceColumn
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "AbsenceColumn";
            column.Caption = PresenceControlForm_lbl_lblAbsenceColumn_Caption;
            myRealityTable.Columns.Add(column);

            // EmployeeTypeColumn
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmployeeTypeColumn";
            column.Caption = PresenceControlForm_lbl_lblEmployeeTypeColumnColumn_Caption;
            myRealityTable.Columns.Add(column);

            // Loaded once before the row loop for the whole begin to end range of the work center,
            // then matched to rows by employee, date and calendar at the end.
            System.Collections.Generic.List<Orh_Sch_ExtraHoursToPay> extraHoursToPay = (new Orh_Sch_ExtraHoursToPayDao()).ListByWorkCenterEmployees(_workCenter.ID, begin, end);
            bool found;
            int index;
            DataRow myNewRow;

            // Each record either merges into an existing row with the same employee, date and
            // calendar, or creates a new row; input order decides which record fills the row's ID,
            // remarks and status.
            foreach (Orh_Sch_EmployeeScheduleReality employeeReality in selectedDayReality)
            {
                found = false;
                // Starts at -1 and is incremented before each check, so on a match it equals the
                // matching row's position in Rows.
                index = -1;
                if (myRealityTable.Rows != null)
                {
                    foreach (DataRow myRow in myRealityTable.Rows)
                    {
                        index++;
                        // Both sides go through Convert.ToInt32 because EmpIDColumn is a string
                        // column holding the ID text.
                        if (Convert.ToInt32(myRow["EmpIDColumn"].ToString()) == employeeReality.Employee.ID)
                        {
                            DateTime dayDateFromTable = Convert.ToDateTime(myRow["DateColumn"].ToString());
                            // Comparing short date strings ignores the time of day, so two records
                            // on the same day but with different times still match; the calendar
                            // ID must also be equal.
                            if (dayDateFromTable.ToShortDateString() == employeeReality.DayDate.ToShortDateString()
                                && Convert.ToInt32(myRow["CalendarIDColumn"].ToString()) == employeeReality.WorkingCalendar.ID)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                }

                if (found)
                {
                    // Taking the existing row means the writes below change the row already in the
                    // table, so it is not added a second time.
                    myNewRow = myRealityTable.Rows[index];
                }
                else
                {
                    myNewRow = myRealityTable.NewRow();
                }

                if (found)
                {
                    // Merge path: only the hour columns and the total are changed; ID, name,
                    // remarks, status, colour and week number keep the values from the first
                    // record.
                    double fraction = 0;
                    double totalHours = 0;
                    int hInit = employeeReality.Start.Hour;
                    int minInit = employeeReality.Start.Minute;
                    int hEnd = employeeReality.End.Hour;
                    int minEnd = employeeReality.End.Minute;
                    // Example with Start 08:30 and End 11:15: hour 8 gets (60-30)/60 = 0.5, hours
                    // 9 and 10 get 1, hour 11 gets 15/60 = 0.25, every other hour gets 0, total
                    // 2.75; only the Hour and Minute parts of Start and End are read.
                    for (int h = 0; h <= 23; h++)
                    {
                        fraction = 0;
                        if (h > hInit && h < hEnd)
                        {
                            fraction = 1;
                        }
                        else if (h == hInit && h < hEnd)
                        {
                            fraction = (60 - minInit) / 60.0;
                        }
                        else if (h == hInit && h == hEnd && minEnd > minInit)
                        {
                            fraction = (minEnd - minInit) / 60.0;
                        }
                        else if (h > hInit && h == hEnd)
                        {
                            fraction = (minEnd) / 60.0;
                        }
                        // Rounding to two decimals turns thirds into 0.33 or 0.67, so a 20-minute
                        // span is stored as 0.33 and totals are sums of rounded values.
                        fraction = Math.Round(fraction, 2);
                        switch (h)
                        {
                            case 0:
                                // Reading the current value as text and converting it works
                                // because every row in the table was created on the new-row path,
                                // which sets all 24 hour columns and the total.
                                myNewRow["0h"] = Convert.ToDouble(myNewRow["0h"].ToString()) + fraction;
                                break;
                            case 1:
                                myNewRow["1h"] = Convert.ToDouble(myNewRow["1h"].ToString()) + fraction;
                                break;
                            case 2:
                                myNewRow["2h"] = Convert.ToDouble(myNewRow["2h"].ToString()) + fraction;
                                break;
                            case 3:
                                myNewRow["3h"] = Convert.ToDouble(myNewRow["3h"].ToString()) + fraction;
                                break;
                            case 4:
                                myNewRow["4h"] = Convert.ToDouble(myNewRow["4h"].ToString()) + fraction;
                                break;
                            case 5:
                                myNewRow["5h"] = Convert.ToDouble(myNewRow["5h"].ToString()) + fraction;
                                break;
                            case 6:
                                myNewRow["6h"] = Convert.ToDouble(myNewRow["6h"].ToString()) + fraction;
                                break;
                            case 7:
                                myNewRow["7h"] = Convert.ToDouble(myNewRow["7h"].ToString()) + fraction;
                                break;
                            case 8:
                                myNewRow["8h"] = Convert.ToDouble(myNewRow["8h"].ToString()) + fraction;
                                break;
                            case 9:
                                myNewRow["9h"] = Convert.ToDouble(myNewRow["9h"].ToString()) + fraction;
                                break;
                            case 10:
                                myNewRow["10h"] = Convert.ToDouble(myNewRow["10h"].ToString()) + fraction;
                                break;
                            case 11:
                                myNewRow["11h"] = Convert.ToDouble(myNewRow["11h"].ToString()) + fraction;
                                break;
                            case 12:
                                myNewRow["12h"] = Convert.ToDouble(myNewRow["12h"].ToString()) + fraction;
                                break;
                            case 13:
                                myNewRow["13h"] = Convert.ToDouble(myNewRow["13h"].ToString()) + fraction;
                                break;
                            case 14:
                                myNewRow["14h"] = Convert.ToDouble(myNewRow["14h"].ToString()) + fraction;
                                break;
                            case 15:
                                myNewRow["15h"] = Convert.ToDouble(myNewRow["15h"].ToString()) + fraction;
                                break;
                            case 16:
                                myNewRow["16h"] = Convert.ToDouble(myNewRow["16h"].ToString()) + fraction;
                                break;
                            case 17:
                                myNewRow["17h"] = Convert.ToDouble(myNewRow["17h"].ToString()) + fraction;
                                break;
                            case 18:
                                myNewRow["18h"] = Convert.ToDouble(myNewRow["18h"].ToString()) + fraction;
                                break;
                            case 19:
                                myNewRow["19h"] = Convert.ToDouble(myNewRow["19h"].ToString()) + fraction;
                                break;
                            case 20:
                                myNewRow["20h"] = Convert.ToDouble(myNewRow["20h"].ToString()) + fraction;
                                break;
                            case 21:
                                myNewRow["21h"] = Convert.ToDouble(myNewRow["21h"].ToString()) + fraction;
                                break;
                            case 22:
                                myNewRow["22h"] = Convert.ToDouble(myNewRow["22h"].ToString()) + fraction;
                                break;
                            case 23:
                                // Si el último es 0.98 lo ponemos a uno, más bien son 48 segundos
                                if (fraction == 0.98)
                                {
                                    // Example: End 23:59 gives 59/60 = 0.9833, rounded to 0.98 and
                                    // stored as 1, so a span to the end of the day fills the last
                                    // hour.
                                    fraction = 1;
                                }
                                myNewRow["23h"] = Convert.ToDouble(myNewRow["23h"].ToString()) + fraction;
                                break;
                        }
                        // The total gets the fraction after the 23h adjustment, so the example
                        // above adds 1 rather than 0.98.
                        totalHours += fraction;
                    }
                    // The record's hours are added to the stored total without further rounding,
                    // unlike the new-row path.
                    myNewRow["TotalHoursColumn"] = Convert.ToDouble(myNewRow["TotalHoursColumn"].ToString()) + totalHours;
                }
                else
                {
                    // These identifying fields are written only here, from the first record seen
                    // for this employee, date and calendar.
                    myNewRow["RequestIDColumn"] = employeeReality.ID;
                    myNewRow["CalendarIDColumn"] = employeeReality.WorkingCalendar.ID;
                    // Stored as a short date string in the current culture and converted by the
                    // DateTime column; the merge check above and the extra-hours filter use the
                    // same short date form.
                    myNewRow["DateColumn"] = employeeReality.DayDate.Date.ToShortDateString();
                    myNewRow["EmpIDColumn"] = employeeReality.Employee.ID;
                    // Displayed as "Surname, Name".
                    myNewRow["EmpNameColumn"] = employeeReality.Employee.Surname + ", " + employeeReality.Employee.Name;
                    myNewRow["RemarksColumn"] = employeeReality.Remarks;

                    // With no form calendar selected, every new row looks up the work center
                    // linked to its own calendar; with one selected, only rows from another
                    // calendar do, so rows on the form's calendar leave AbsenceColumn empty.
                    if (_workingCalendar == null)
                    {
                        R_Hol_WorkingCalendar_WorkCenter myWorkCenterCalendarRelation;
                        (new R_Hol_WorkingCalendar_WorkCenterDao()).TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(
                            employeeReality.WorkingCalendar, out myWorkCenterCalendarRelation);
                        // Uses the relation returned through the out parameter, when one was
                        // found.
                        if (myWorkCenterCalendarRelation != null)
                        {
                            myNewRow["AbsenceColumn"] = myWorkCenterCalendarRelation.WorkCenter.Name;
                        }
                    }
                    else if (employeeReality.WorkingCalendar.ID != _workingCalendar.ID)
                    {
                        // Same lookup as above; the column stays empty when the out parameter
                        // comes back null.
                        R_Hol_WorkingCalendar_WorkCenter myWorkCenterCalendarRelation;
                        (new R_Hol_WorkingCalendar_WorkCenterDao()).TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(
                            employeeReality.WorkingCalendar, out myWorkCenterCalendarRelation);
                        if (myWorkCenterCalendarRelation != null)
                        {
                            myNewRow["AbsenceColumn"] = myWorkCenterCalendarRelation.WorkCenter.Name;
                        }
                    }

                    // Status codes 'C', 'E' and 'V' map to the form's in-process, sent and
                    // verified texts; any other code leaves StatusColumn empty.
                    if (employeeReality.Status == 'C')
                    {
                        myNewRow["StatusColumn"] = _inProcess;
                    }
                    else if (employeeReality.Status == 'E')
                    {
                        myNewRow["StatusColumn"] = _sent;
                    }
                    else if (employeeReality.Status == 'V')
                    {
                        myNewRow["StatusColumn"] = _verified;
                    }
                    // The week number follows the current thread culture's calendar, week rule and
                    // first day of week, so the same date can give a different week under another
                    // culture.
                    System.Globalization.CultureInfo myCI = System.Threading.Thread.CurrentThread.CurrentCulture;
                    int weekInit = myCI.Calendar.GetWeekOfYear(employeeReality.DayDate, myCI.DateTimeFormat.CalendarWeekRule, myCI.DateTimeFormat.FirstDayOfWeek);
                    myNewRow["WeekNumberColumn"] = weekInit;
                    // Builds a RowFilter expression on the EmpID column of _colorsTable for this
                    // employee.
                    string filter = "EmpID = " + employeeReality.Employee.ID.ToString();
                    // Filtering a copy leaves the DefaultView of _colorsTable unchanged; ToTable
                    // then gives only the rows that pass the filter.
                    DataTable auxTable = _colorsTable.Copy();
                    auxTable.DefaultView.RowFilter = filter;
                    DataTable filteredTable = auxTable.DefaultView.ToTable();
                    // When several colour rows match, only the first one in the filtered table is
                    // used.
                    if (filteredTable.Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(filteredTable.Rows[0]["GenericColor"].ToString()))
                        {
                            // The stored colour is read as an integer and written in lowercase
                            // hex, e.g. 16711680 becomes "ff0000".
                            string genericColor = string.Format("{0:x}", Convert.ToInt32(filteredTable.Rows[0]["GenericColor"].ToString()));
                            myNewRow["ColorColumn"] = genericColor;
                            string jobNameFromTable = filteredTable.Rows[0]["GenericJobName"].ToString();
                            if (string.IsNullOrEmpty(jobNameFromTable))
                            {
                                // A colour row with an empty job name still sets the colour but
                                // shows the no-generic-job label.
                                myNewRow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                            }
                            else
                            {
                                myNewRow["GenericJobColumn"] = filteredTable.Rows[0]["GenericJobName"].ToString();
                            }
                        }
                        else
                        {
                            // An empty colour leaves ColorColumn empty and shows the
                            // no-generic-job label.
                            myNewRow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                        }
                    }
                    else
                    {
                        // Buscamos los colores para el día indicado, sin cargar el histórico
                        AddToColorsTable(employeeReality.DayDate, employeeReality.DayDate, employeeReality.Employee.ID.ToString());

                        // After AddToColorsTable for this single day, the same filter runs on a
                        // new copy of _colorsTable, so this second look sees what the table holds
                        // after that call; no further attempt follows.
                        DataTable auxTable2 = _colorsTable.Copy();
                        auxTable2.DefaultView.RowFilter = filter;
                        DataTable filteredTable2 = auxTable2.DefaultView.ToTable();
                        if (filteredTable2.Rows.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(filteredTable2.Rows[0]["GenericColor"].ToString()))
                            {
                                string genericColor = string.Format("{0:x}", Convert.ToInt32(filteredTable2.Rows[0]["GenericColor"].ToString()));
                                myNewRow["ColorColumn"] = genericColor;
                                string jobNameFromTable = filteredTable2.Rows[0]["GenericJobName"].ToString();
                                if (string.IsNullOrEmpty(jobNameFromTable))
                                {
                                    myNewRow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                                }
                                else
                                {
                                    myNewRow["GenericJobColumn"] = filteredTable2.Rows[0]["GenericJobName"].ToString();
                                }
                            }
                            else
                            {
                                myNewRow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                            }
                        }
                        else
                        {
                            // Still no colour row for the employee: only the label is set and
                            // ColorColumn stays empty.
                            myNewRow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                        }
                    }

                    // New-row path: same hour-splitting rules as the merge path, but values are
                    // assigned instead of added, so every hour column gets a value, including
                    // zeros.
                    double fraction = 0;
                    double totalHours = 0;
                    int hInit = employeeReality.Start.Hour;
                    int minInit = employeeReality.Start.Minute;
                    int hEnd = employeeReality.End.Hour;
                    int minEnd = employeeReality.End.Minute;
                    for (int h = 0; h <= 23; h++)
                    {
                        fraction = 0;
                        if (h > hInit && h < hEnd)
                        {
                            fraction = 1;
                        }
                        else if (h == hInit && h < hEnd)
                        {
                            fraction = (60 - minInit) / 60.0;
                        }
                        else if (h == hInit && h == hEnd && minEnd > minInit)
                        {
                            fraction = (minEnd - minInit) / 60.0;
                        }
                        else if (h > hInit && h == hEnd)
                        {
                            fraction = (minEnd) / 60.0;
                        }
                        fraction = Math.Round(fraction, 2);
                        switch (h)
                        {
                            case 0:
                                // Assigning 0 to the hours outside the span is what lets the merge
                                // path later read and convert every hour column.
                                myNewRow["0h"] = fraction;
                                break;
                            case 1:
                                myNewRow["1h"] = fraction;
                                break;
                            case 2:
                                myNewRow["2h"] = fraction;
                                break;
                            case 3:
                                myNewRow["3h"] = fraction;
                                break;
                            case 4:
                                myNewRow["4h"] = fraction;
                                break;
                            case 5:
                                myNewRow["5h"] = fraction;
                                break;
                            case 6:
                                myNewRow["6h"] = fraction;
                                break;
                            case 7:
                                myNewRow["7h"] = fraction;
                                break;
                            case 8:
                                myNewRow["8h"] = fraction;
                                break;
                            case 9:
                                myNewRow["9h"] = fraction;
                                break;
                            case 10:
                                myNewRow["10h"] = fraction;
                                break;
                            case 11:
                                myNewRow["11h"] = fraction;
                                break;
                            case 12:
                                myNewRow["12h"] = fraction;
                                break;
                            case 13:
                                myNewRow["13h"] = fraction;
                                break;
                            case 14:
                                myNewRow["14h"] = fraction;
                                break;
                            case 15:
                                myNewRow["15h"] = fraction;
                                break;
                            case 16:
                                myNewRow["16h"] = fraction;
                                break;
                            case 17:
                                myNewRow["17h"] = fraction;
                                break;
                            case 18:
                                myNewRow["18h"] = fraction;
                                break;
                            case 19:
                                myNewRow["19h"] = fraction;
                                break;
                            case 20:
                                myNewRow["20h"] = fraction;
                                break;
                            case 21:
                                myNewRow["21h"] = fraction;
                                break;
                            case 22:
                                myNewRow["22h"] = fraction;
                                break;
                            case 23:
                                // Si el último es 0.98 lo ponemos a uno, más bien son 48 segundos
                                if (fraction == 0.98)
                                {
                                    fraction = 1;
                                }
                                // Same end-of-day adjustment as the merge path: 0.98 in the last
                                // hour is stored as 1.
                                myNewRow["23h"] = fraction;
                                break;
                        }
                        totalHours += fraction;
                    }
                    // Rounded to two decimals, e.g. fractions 0.33, 1 and 0.67 give 2.
                    myNewRow["TotalHoursColumn"] = Math.Round(totalHours, 2);
                }

                if (!found)
                {
                    // Only new rows get the type text and are added; merged rows are already in
                    // the table and were changed in place.
                    myNewRow["TypeOfRowColumn"] = PresenceControlForm_str_strReality;
                    myRealityTable.Rows.Add(myNewRow);
                }
            }

            // Second pass, after all reality rows exist, writing each extra-hours record onto the
            // row with the same employee, date and calendar.
            string filterExtra = "";
            foreach (Orh_Sch_ExtraHoursToPay myEH in extraHoursToPay)
            {
                // The date is quoted in the same short date form used to fill DateColumn;
                // CalendarIDColumn holds text and is compared with a number in the expression.
                filterExtra = "(EmpIDColumn = " + myEH.Employee.ID + " AND DateColumn = '" + myEH.DayDate.ToShortDateString() + "' AND CalendarIDColumn = " + myEH.WorkingCalendar.ID + ")";
                // Filtering a copy keeps the returned table's own DefaultView unfiltered; the
                // filtered copy only checks that a matching row exists.
                DataTable auxTable = myRealityTable.Copy();
                auxTable.DefaultView.RowFilter = filterExtra;
                DataTable filteredTable = auxTable.DefaultView.ToTable();
                if (filteredTable != null && filteredTable.Rows.Count > 0)
                {
                    // Used only after the filter has confirmed a match; SearchInTable supplies the
                    // row position to write into.
                    int pos = SearchInTable(myRealityTable, myEH.Employee.ID, myEH.DayDate, myEH.WorkingCalendar.ID);
                    // A null value leaves the column as it is, so an extra-hours record may set
                    // only one of the two columns.
                    if (myEH.DayHoursToPay.HasValue)
                    {
                        // When several extra-hours records match one row, the last one processed
                        // sets the value.
                        myRealityTable.Rows[pos]["ExtraDayHoursColumn"] = myEH.DayHoursToPay;
                    }
                    if (myEH.NightHoursToPay.HasValue)
                    {
                        myRealityTable.Rows[pos]["ExtraNightHoursColumn"] = myEH.NightHoursToPay;
                    }
                }
            }
            // Hour bounds come from _minHour and _maxHour as they stand; this method does not
            // change those two fields.
            _first_hour = _minHour;
            _last_hour = _maxHour;
            // Adds 10 because "0h" sits at column index 10, e.g. _minHour 7 and _maxHour 20 give
            // columns 17 and 30, which are "7h" and "20h".
            _first_column = _minHour + 10;
            _last_column = _maxHour + 10;
            // The caller receives a table whose rows are all already added, with no pending
            // changes accepted or rejected here.
            return myRealityTable;
        }

    }
}
