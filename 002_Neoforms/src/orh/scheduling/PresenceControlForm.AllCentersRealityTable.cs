/*
 * Builds a DataTable of recorded working time from a list of schedule realities, with no filtering
 * by work center, and merges entries that share employee, date and working calendar into one row.
 * Each row holds descriptive columns, twenty-four hour columns with the fraction of each clock
 * hour worked, a total, a hex color, a status label and remarks. The method loads the
 * calendar-to-center table into _calendarsAndCentersTable the first time it is needed and keeps it
 * there. It reads the shared _colorsTable and may extend it through AddToColorsTable. It ends by
 * copying _minHour and _maxHour into the hour and column range fields. The first reality for a key
 * fills every column, and each later reality for the same key only adds its hours onto that row.
 */
#region Usings

using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using integradbaccess;
using integradbaccess.util;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using NeoUtils;

#endregion

namespace Neo.forms.orh.scheduling
{
    /// <summary>
    /// Form para el control de presencia
    /// </summary>
    public partial class PresenceControlForm : System.Windows.Forms.Form
    {

        #region Methods

        /// <summary>
        /// Returns a new table and only reads the argument. An empty list gives a table with every
        /// column and no rows, but the cache load and the closing field assignments still run. A
        /// null list throws as soon as the foreach starts.
        /// </summary>
        private DataTable CreateAllCentersRealityTable(List<integradbaccess.Domain.Orh_Sch_EmployeeScheduleReality> selectedDayReality)
        {
            Log.Write("PresenceControlForm.CreateAllCentersRealityTable()", Log.DEBUG);

            // A new table is made on every call, so rows from an earlier build are never merged
            // with these.
            DataTable realities = new DataTable();

            // The table is loaded once and kept in the field for later calls. Calendar or center
            // changes made after the first load are not seen here unless something sets the field
            // back to null.
            if (_calendarsAndCentersTable == null)
            {
                _calendarsAndCentersTable = new R_Hol_WorkingCalendar_WorkCenterDao().GetAllWorkingCalendarAndWorkCenters();
            }

            // The order of the columns added here is their order in the returned table. Every
            // column gets a Caption from the form's label fields, except the hour columns, whose
            // caption is their name.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "RequestIDColumn";
            column.Caption = this.PresenceControlForm_lbl_lblRequestIDColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "CalendarIDColumn";
            column.Caption = this.PresenceControlForm_lbl_lblCalendarIDColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            // The two button columns get no DataType, so DataColumn's default of string applies.
            // Nothing in this method writes to them.
            column.ColumnName = "btnDeleteColumn";
            column.Caption = this.PresenceControlForm_lbl_lblbtnDeleteColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.ColumnName = "btnCell";
            column.Caption = this.PresenceControlForm_lbl_lblbtnCell_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "WorkCenterColumn";
            column.Caption = this.PresenceControlForm_lbl_lblWorkCenterColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "WeekNumberColumn";
            column.Caption = this.PresenceControlForm_lbl_lblWeekNumberColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.DateTime");
            column.ColumnName = "DateColumn";
            column.Caption = this.PresenceControlForm_lbl_lblDateColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "TypeOfRowColumn";
            column.Caption = this.PresenceControlForm_lbl_lblTypeOfRowColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmpIDColumn";
            column.Caption = this.PresenceControlForm_lbl_lblEmpIDColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmpNameColumn";
            column.Caption = this.PresenceControlForm_lbl_lblEmpNameColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "GenericJobColumn";
            column.Caption = this.PresenceControlForm_lbl_lblGenericJobColumn_Caption;
            realities.Columns.Add(column);
            // Twenty-four Double columns, named 0h to 23h, follow the eleven descriptive columns.
            // Each holds the fraction of that clock hour worked, from 0 to 1 for one reality.
            // Because merged realities are summed, overlapping entries can push a cell above 1.
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "0h";
            column.Caption = "0h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "1h";
            column.Caption = "1h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "2h";
            column.Caption = "2h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "3h";
            column.Caption = "3h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "4h";
            column.Caption = "4h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "5h";
            column.Caption = "5h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "6h";
            column.Caption = "6h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "7h";
            column.Caption = "7h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "8h";
            column.Caption = "8h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "9h";
            column.Caption = "9h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "10h";
            column.Caption = "10h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "11h";
            column.Caption = "11h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "12h";
            column.Caption = "12h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "13h";
            column.Caption = "13h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "14h";
            column.Caption = "14h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "15h";
            column.Caption = "15h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "16h";
            column.Caption = "16h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "17h";
            column.Caption = "17h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "18h";
            column.Caption = "18h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "19h";
            column.Caption = "19h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "20h";
            column.Caption = "20h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "21h";
            column.Caption = "21h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "22h";
            column.Caption = "22h";
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "23h";
            column.Caption = "23h";
            realities.Columns.Add(column);
            // Holds the sum of the hour cells computed below. It is rounded to two decimals when
            // the row is first filled.
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "TotalHoursColumn";
            column.Caption = this.PresenceControlForm_lbl_lblTotalHoursColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "ColorColumn";
            column.Caption = this.PresenceControlForm_lbl_lblColorColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "StatusColumn";
            column.Caption = this.PresenceControlForm_lbl_lblStatusColumn_Caption;
            realities.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "RemarksColumn";
            column.Caption = this.PresenceControlForm_lbl_lblRemarksColumn_Caption;
            realities.Columns.Add(column);

            // Each reality either becomes a new row or is folded into the row already built for
            // the same employee, date and calendar ID.
            foreach (integradbaccess.Domain.Orh_Sch_EmployeeScheduleReality reality in selectedDayReality)
            {
                bool found = false;
                // When found becomes true, i is left at the index of the matching row. When
                // nothing matches, its value is not used.
                int i = -1;
                if (realities.Rows != null)
                {
                    // This is a linear scan over the rows built so far, so the work grows with the
                    // square of the list length.
                    foreach (DataRow row in realities.Rows)
                    {
                        i++;
                        // EmpIDColumn and CalendarIDColumn are string columns that hold numeric
                        // IDs, so they are parsed back to int for the comparison. A non-numeric
                        // value would throw here.
                        if (Convert.ToInt32(row["EmpIDColumn"].ToString()) == reality.Employee.ID)
                        {
                            // DateColumn holds the DateTime parsed from the short date string
                            // written below. Comparing short date strings in the current culture
                            // matches on the calendar day and ignores the time of day.
                            DateTime dd = Convert.ToDateTime(row["DateColumn"].ToString());
                            if (dd.ToShortDateString() == reality.DayDate.ToShortDateString() && Convert.ToInt32(row["CalendarIDColumn"].ToString()) == reality.WorkingCalendar.ID)
                            {
                                found = true;
                                // The scan stops at the first match. A key only ever gets one row,
                                // because new rows are added only when no match exists.
                                break;
                            }
                        }
                    }
                }
                // A found row is updated in place. A new row stays detached from the table until
                // Rows.Add at the end of the loop body.
                DataRow rrow;
                if (found)
                {
                    rrow = realities.Rows[i];
                }
                else
                {
                    rrow = realities.NewRow();
                }
                // In the accumulating branch only the hour cells and the total change. The
                // identifying fields, status, color, job and remarks keep the values taken from
                // the first reality for this key.
                if (found)
                {
                    // Only the hour and minute of Start and End are used, so both are treated as
                    // times on the same day. Example, 08:30 to 11:15: 8h gets 0.5, 9h and 10h get
                    // 1, 11h gets 0.25, and the total is 2.75.
                    int startHour = reality.Start.Hour;
                    int startMin = reality.Start.Minute;
                    int endHour = reality.End.Hour;
                    int endMin = reality.End.Minute;
                    // workedTime is reset for every hour. totalWorkedTime sums this reality's
                    // cells only, and that sum is then added to the row's stored total.
                    double workedTime = 0;
                    double totalWorkedTime = 0;
                    for (int j = 0; j <= 23; j++)
                    {
                        workedTime = 0;
                        // Hours strictly inside the interval count as full. An interval whose end
                        // hour is earlier than its start hour matches none of the branches, so
                        // every cell for it gets 0.
                        if (j > startHour && j < endHour)
                        {
                            workedTime = 1;
                        }
                        else if (j == startHour && j < endHour)
                        {
                            // At the start hour, when the interval runs past it, the cell gets the
                            // minutes left in that hour. For example, a start at 08:20 gives
                            // 40/60, which rounds to 0.67.
                            workedTime = (60 - startMin) / 60d;
                        }
                        else if (j == startHour && j == endHour && endMin > startMin)
                        {
                            // When start and end fall in the same hour, the cell gets only the
                            // minutes between them. Equal or reversed minutes give 0.
                            workedTime = (endMin - startMin) / 60d;
                        }
                        else if (j > startHour && j == endHour)
                        {
                            // At the end hour, after an earlier start, the cell gets the minutes
                            // before the end. For example, an end at 11:15 gives 0.25, and an end
                            // on the hour gives 0.
                            workedTime = endMin / 60d;
                        }
                        // Each hour is rounded to two decimals before it is summed. The total is
                        // therefore a sum of rounded parts and can differ from the exact duration
                        // by a few hundredths.
                        workedTime = Math.Round(workedTime, 2);
                        switch (j)
                        {
                            case 0:
                                rrow["0h"] = Convert.ToDouble(rrow["0h"].ToString()) + workedTime;
                                break;
                            case 1:
                                rrow["1h"] = Convert.ToDouble(rrow["1h"].ToString()) + workedTime;
                                break;
                            case 2:
                                rrow["2h"] = Convert.ToDouble(rrow["2h"].ToString()) + workedTime;
                                break;
                            case 3:
                                rrow["3h"] = Convert.ToDouble(rrow["3h"].ToString()) + workedTime;
                                break;
                            case 4:
                                rrow["4h"] = Convert.ToDouble(rrow["4h"].ToString()) + workedTime;
                                break;
                            case 5:
                                rrow["5h"] = Convert.ToDouble(rrow["5h"].ToString()) + workedTime;
                                break;
                            case 6:
                                rrow["6h"] = Convert.ToDouble(rrow["6h"].ToString()) + workedTime;
                                break;
                            case 7:
                                rrow["7h"] = Convert.ToDouble(rrow["7h"].ToString()) + workedTime;
                                break;
                            case 8:
                                rrow["8h"] = Convert.ToDouble(rrow["8h"].ToString()) + workedTime;
                                break;
                            case 9:
                                rrow["9h"] = Convert.ToDouble(rrow["9h"].ToString()) + workedTime;
                                break;
                            case 10:
                                rrow["10h"] = Convert.ToDouble(rrow["10h"].ToString()) + workedTime;
                                break;
                            case 11:
                                rrow["11h"] = Convert.ToDouble(rrow["11h"].ToString()) + workedTime;
                                break;
                            case 12:
                                rrow["12h"] = Convert.ToDouble(rrow["12h"].ToString()) + workedTime;
                                break;
                            case 13:
                                rrow["13h"] = Convert.ToDouble(rrow["13h"].ToString()) + workedTime;
                                break;
                            case 14:
                                rrow["14h"] = Convert.ToDouble(rrow["14h"].ToString()) + workedTime;
                                break;
                            case 15:
                                rrow["15h"] = Convert.ToDouble(rrow["15h"].ToString()) + workedTime;
                                break;
                            case 16:
                                rrow["16h"] = Convert.ToDouble(rrow["16h"].ToString()) + workedTime;
                                break;
                            case 17:
                                rrow["17h"] = Convert.ToDouble(rrow["17h"].ToString()) + workedTime;
                                break;
                            case 18:
                                rrow["18h"] = Convert.ToDouble(rrow["18h"].ToString()) + workedTime;
                                break;
                            case 19:
                                rrow["19h"] = Convert.ToDouble(rrow["19h"].ToString()) + workedTime;
                                break;
                            case 20:
                                rrow["20h"] = Convert.ToDouble(rrow["20h"].ToString()) + workedTime;
                                break;
                            case 21:
                                rrow["21h"] = Convert.ToDouble(rrow["21h"].ToString()) + workedTime;
                                break;
                            case 22:
                                rrow["22h"] = Convert.ToDouble(rrow["22h"].ToString()) + workedTime;
                                break;
                            case 23:
                                // At 23h a rounded 0.98 becomes a full hour. That value comes from
                                // 59 minutes in the last hour: an end at 23:59 gives 59/60 =
                                // 0.983, which rounds to 0.98 and then becomes 1. So a shift
                                // ending at 23:59 fills the day's last hour.
                                if (0.98.Equals(workedTime))
                                {
                                    workedTime = 1;
                                }
                                rrow["23h"] = Convert.ToDouble(rrow["23h"].ToString()) + workedTime;
                                break;
                        }
                        // The sum is taken after the switch, so it includes the 23h adjustment.
                        totalWorkedTime += workedTime;
                    }
                    // Unlike the first fill, this running sum is not rounded again. Repeated
                    // additions can therefore leave binary rounding noise in the stored total.
                    rrow["TotalHoursColumn"] = Convert.ToDouble(rrow["TotalHoursColumn"].ToString()) + totalWorkedTime;
                }
                else
                {
                    // In the first-fill branch, the identifying fields come from this reality
                    // only. RequestIDColumn and RemarksColumn therefore show the first entry for
                    // the key, even after later realities are merged in.
                    rrow["RequestIDColumn"] = reality.ID;
                    rrow["CalendarIDColumn"] = reality.WorkingCalendar.ID;
                    // The date is written as a short date string, and the DateTime column converts
                    // it. The lookup above turns it back into a string to compare.
                    rrow["DateColumn"] = reality.DayDate.Date.ToShortDateString();
                    rrow["EmpIDColumn"] = reality.Employee.ID;
                    // The display name is the surname, a comma and a space, then the name.
                    rrow["EmpNameColumn"] = reality.Employee.Surname + ", " + reality.Employee.Name;
                    rrow["RemarksColumn"] = reality.Remarks;
                    // This is a RowFilter expression on the CalendarID column of the cached
                    // calendar and center table.
                    string filter = "CalendarID = " + reality.WorkingCalendar.ID;
                    // Filtering a copy leaves the DefaultView filter of the shared cache
                    // unchanged. A new copy is made for every new row.
                    DataTable realitiesTemp = _calendarsAndCentersTable.Copy();
                    realitiesTemp.DefaultView.RowFilter = filter;
                    DataTable calendarsAndCentersFiltered = realitiesTemp.DefaultView.ToTable();
                    // The center name is set only when exactly one center row has this calendar.
                    // No match, or several matches, leave WorkCenterColumn empty.
                    if (calendarsAndCentersFiltered.Rows.Count == 1)
                    {
                        rrow["WorkCenterColumn"] = calendarsAndCentersFiltered.Rows[0]["CenterName"].ToString();
                    }
                    // Status codes C, E and V map to the in-process, sent and verified labels. Any
                    // other code leaves StatusColumn empty.
                    if ('C'.Equals(reality.Status))
                    {
                        rrow["StatusColumn"] = _inProcess;
                    }
                    else if ('E'.Equals(reality.Status))
                    {
                        rrow["StatusColumn"] = _sent;
                    }
                    else if ('V'.Equals(reality.Status))
                    {
                        rrow["StatusColumn"] = _verified;
                    }
                    CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                    // The week number follows the current culture's calendar, week rule and first
                    // day of week. The same date can show different week numbers under different
                    // regional settings.
                    int calendarWeek = ci.Calendar.GetWeekOfYear(reality.DayDate, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
                    rrow["WeekNumberColumn"] = calendarWeek;
                    // The employee filter is applied to _colorsTable through a copy, the same way
                    // the calendar cache is read.
                    string filter1 = "EmpID = " + reality.Employee.ID.ToString();
                    DataTable colorsTemp = _colorsTable.Copy();
                    colorsTemp.DefaultView.RowFilter = filter1;
                    DataTable colorsTableFiltered = colorsTemp.DefaultView.ToTable();
                    // When an employee has several color rows, only the first one is read.
                    if (colorsTableFiltered.Rows.Count > 0)
                    {
                        // An empty GenericColor leaves ColorColumn empty and labels the job as
                        // having no generic job, whatever GenericJobName holds.
                        if (!String.IsNullOrEmpty(colorsTableFiltered.Rows[0]["GenericColor"].ToString()))
                        {
                            // The stored integer is written as lowercase hexadecimal with no
                            // padding. For example, 16711680 becomes ff0000 and 255 becomes ff. A
                            // non-numeric GenericColor throws FormatException here.
                            string colorColumn = String.Format("{0:x}", Convert.ToInt32(colorsTableFiltered.Rows[0]["GenericColor"].ToString()));
                            rrow["ColorColumn"] = colorColumn;
                            // A blank job name falls back to the no-generic-job label.
                            string genericJob = colorsTableFiltered.Rows[0]["GenericJobName"].ToString();
                            if (String.IsNullOrEmpty(genericJob))
                            {
                                rrow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                            }
                            else
                            {
                                rrow["GenericJobColumn"] = colorsTableFiltered.Rows[0]["GenericJobName"].ToString();
                            }
                        }
                        else
                        {
                            rrow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                        }
                    }
                    else
                    {
                        // When no color row exists for this employee, AddToColorsTable is called
                        // with this day as both dates and with the employee ID. _colorsTable is
                        // then filtered again.
                        AddToColorsTable(reality.DayDate, reality.DayDate, reality.Employee.ID.ToString());

                        // The copy is taken after the call, so any rows the call put into
                        // _colorsTable are included.
                        DataTable _colorsTableTemp = _colorsTable.Copy();
                        _colorsTableTemp.DefaultView.RowFilter = filter1;
                        DataTable colorsTableFiltered1 = _colorsTableTemp.DefaultView.ToTable();
                        // The color and job are handled the same way as in the first lookup.
                        if (colorsTableFiltered1.Rows.Count > 0)
                        {
                            if (!String.IsNullOrEmpty(colorsTableFiltered1.Rows[0]["GenericColor"].ToString()))
                            {
                                string colorColumn = String.Format("{0:x}", Convert.ToInt32(colorsTableFiltered1.Rows[0]["GenericColor"].ToString()));
                                rrow["ColorColumn"] = colorColumn;
                                string genericJob = colorsTableFiltered1.Rows[0]["GenericJobName"].ToString();
                                if (String.IsNullOrEmpty(genericJob))
                                {
                                    rrow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                                }
                                else
                                {
                                    rrow["GenericJobColumn"] = colorsTableFiltered1.Rows[0]["GenericJobName"].ToString();
                                }
                            }
                            else
                            {
                                rrow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                            }
                        }
                        else
                        {
                            // If there is still no row, only the job label is set, and ColorColumn
                            // stays empty.
                            rrow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                        }
                    }
                    // The hour split matches the accumulating branch, but each cell is assigned
                    // directly because the new row holds no values yet. All 24 cells are written,
                    // zeros included. The accumulating branch relies on this when it parses those
                    // cells back.
                    int startHour = reality.Start.Hour;
                    int startMin = reality.Start.Minute;
                    int endHour = reality.End.Hour;
                    int endMin = reality.End.Minute;
                    double workedTime = 0;
                    double totalWorkedTime = 0;
                    for (int j = 0; j <= 23; j++)
                    {
                        workedTime = 0;
                        if (j > startHour && j < endHour)
                        {
                            workedTime = 1;
                        }
                        else if (j == startHour && j < endHour)
                        {
                            workedTime = (60 - startMin) / 60d;
                        }
                        else if (j == startHour && j == endHour && endMin > startMin)
                        {
                            workedTime = (endMin - startMin) / 60d;
                        }
                        else if (j > startHour && j == endHour)
                        {
                            workedTime = endMin / 60d;
                        }
                        workedTime = Math.Round(workedTime, 2);
                        switch (j)
                        {
                            case 0:
                                rrow["0h"] = workedTime;
                                break;
                            case 1:
                                rrow["1h"] = workedTime;
                                break;
                            case 2:
                                rrow["2h"] = workedTime;
                                break;
                            case 3:
                                rrow["3h"] = workedTime;
                                break;
                            case 4:
                                rrow["4h"] = workedTime;
                                break;
                            case 5:
                                rrow["5h"] = workedTime;
                                break;
                            case 6:
                                rrow["6h"] = workedTime;
                                break;
                            case 7:
                                rrow["7h"] = workedTime;
                                break;
                            case 8:
                                rrow["8h"] = workedTime;
                                break;
                            case 9:
                                rrow["9h"] = workedTime;
                                break;
                            case 10:
                                rrow["10h"] = workedTime;
                                break;
                            case 11:
                                rrow["11h"] = workedTime;
                                break;
                            case 12:
                                rrow["12h"] = workedTime;
                                break;
                            case 13:
                                rrow["13h"] = workedTime;
                                break;
                            case 14:
                                rrow["14h"] = workedTime;
                                break;
                            case 15:
                                rrow["15h"] = workedTime;
                                break;
                            case 16:
                                rrow["16h"] = workedTime;
                                break;
                            case 17:
                                rrow["17h"] = workedTime;
                                break;
                            case 18:
                                rrow["18h"] = workedTime;
                                break;
                            case 19:
                                rrow["19h"] = workedTime;
                                break;
                            case 20:
                                rrow["20h"] = workedTime;
                                break;
                            case 21:
                                rrow["21h"] = workedTime;
                                break;
                            case 22:
                                rrow["22h"] = workedTime;
                                break;
                            case 23:
                                // The same 0.98 adjustment applies to the last hour, before the
                                // value is stored and summed.
                                if (0.98.Equals(workedTime))
                                {
                                    workedTime = 1;
                                }
                                rrow["23h"] = workedTime;
                                break;
                        }
                        totalWorkedTime += workedTime;
                    }
                    // The total of a new row is rounded once, to two decimals.
                    rrow["TotalHoursColumn"] = Math.Round(totalWorkedTime, 2);
                }
                // Only new rows get the row type label and are attached. Found rows are already in
                // the table.
                if (!found)
                {
                    rrow["TypeOfRowColumn"] = this.PresenceControlForm_str_strReality;
                    // The row is attached only after all its cells are set, so the next reality's
                    // scan can find it and parse its hour cells.
                    realities.Rows.Add(rrow);
                }
            }
            // This method does not change _minHour or _maxHour. Their values go into the hour
            // range fields as they are, and into the column range fields with 10 added.
            _first_hour = _minHour;
            _last_hour = _maxHour;
            _first_column = _minHour + 10;
            _last_column = _maxHour + 10;
            // The table is returned unbound. Attaching it to a grid is left to the caller.
            return realities;
        }

        #endregion
    }
}
