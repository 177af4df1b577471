/*
 * Builds two DataTables for the scheduling form out of the per-employee table that
 * CreateScheduleTable returns. One regroups the hourly amounts by generic job and date. The other
 * sums every employee's hours per calendar day. Both methods first declare a fixed schema of
 * Double columns named "0h" to "23h" plus a total, then read the base table's cells by those same
 * names and add them up, so the names must stay identical on both sides. The generic-job table
 * finds each employee's job in the form's _infoTable, matched on EmpID and, when the employee has
 * several entries there, on BeginDate/EndDate. Both report progress 0.5 before fetching the base
 * table, and the generic-job method reports 0.7 when done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using integradbaccess.util;
using integradbaccess;
using integradbaccess.Domain;
using Border = System.Drawing.SystemColors;
namespace Neo.forms.orh.scheduling {
    public partial class WorkingHoursSchedulingForm : Form {

        #region traduction
        #region labels
        /// <summary>
        /// Caption of the DateColumn header, shared by both tables built here.
        /// </summary>
        private string WorkingHoursSchedulingForm_lbl_lblDateColumn_Caption;
        /// <summary>
        /// Caption of the TotalHoursColumn header, shared by both tables built here.
        /// </summary>
        private string WorkingHoursSchedulingForm_lbl_lblTotalHoursColumn_Caption;
        /// <summary>
        /// Caption of ColorColumn, which only the generic-job table declares.
        /// </summary>
        private string WorkingHoursSchedulingForm_lbl_lblColorColumn_Caption;
        /// <summary>
        /// Template for the week label in the hours summary, whose "$NUM$" placeholder is replaced
        /// with the week number of the row's day.
        /// </summary>
        private string WorkingHoursSchedulingForm_lbl_lblWeekNumber;
        #endregion labels
        #endregion traduction


        /// <summary>
        /// Crear un datable en formato de semana con las franjas horarias desglosadas por puesto de trabajo
        /// </summary>
        private DataTable CreateScheduleTableByGenericJob(List<Orh_Sch_EmployeeScheduleRequest> selectedDayRequests) {
            // Declares the output schema column by column, then folds the base table's rows into
            // one row per generic job and date.
            Log.Write("WorkingHoursSchedulingForm.CreateScheduleTableByGenericJob()", Log.DEBUG);

            // creamos un data table con las horas agrupadas por puesto genérico
            DataTable dt = new System.Data.DataTable();

            // Week number is Int32 here, so the value copied from the base row's WeekNumberColumn
            // must convert to an integer.
            DataColumn dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Int32");
            dc.ColumnName = "WeekNumberColumn";
            dc.Caption = WorkingHoursSchedulingForm_lbl_lblWeekNumberColumn_Caption;
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.DateTime");
            dc.ColumnName = "DateColumn";
            dc.Caption = WorkingHoursSchedulingForm_lbl_lblDateColumn_Caption;
            dt.Columns.Add(dc);

            // The caption is a fixed literal rather than a translated field, unlike the other
            // headers.
            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "TypeOfRowColumn";
            dc.Caption = "Tipo";
            dt.Columns.Add(dc);

            // JobIDColumn together with DateColumn forms the grouping key that the lookup further
            // down compares against each existing row.
            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Int32");
            dc.ColumnName = "JobIDColumn";
            dc.Caption = WorkingHoursSchedulingForm_lbl_lblGenericJobColumn_Caption;
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "JobColumn";
            dc.Caption = WorkingHoursSchedulingForm_lbl_lblGenericJobColumn_Caption;
            dt.Columns.Add(dc);

            // The 24 hourly columns from "0h" to "23h" must match the base table's column names
            // exactly, because values are copied and summed by name.
            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "0h";
            dc.Caption = "0h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "1h";
            dc.Caption = "1h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "2h";
            dc.Caption = "2h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "3h";
            dc.Caption = "3h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "4h";
            dc.Caption = "4h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "5h";
            dc.Caption = "5h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "6h";
            dc.Caption = "6h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "7h";
            dc.Caption = "7h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "8h";
            dc.Caption = "8h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "9h";
            dc.Caption = "9h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "10h";
            dc.Caption = "10h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "11h";
            dc.Caption = "11h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "12h";
            dc.Caption = "12h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "13h";
            dc.Caption = "13h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "14h";
            dc.Caption = "14h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "15h";
            dc.Caption = "15h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "16h";
            dc.Caption = "16h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "17h";
            dc.Caption = "17h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "18h";
            dc.Caption = "18h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "19h";
            dc.Caption = "19h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "20h";
            dc.Caption = "20h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "21h";
            dc.Caption = "21h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "22h";
            dc.Caption = "22h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "23h";
            dc.Caption = "23h";
            dt.Columns.Add(dc);

            // Running total of the merged rows, accumulated alongside the hourly columns.
            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "TotalHoursColumn";
            dc.Caption = WorkingHoursSchedulingForm_lbl_lblTotalHoursColumn_Caption;
            dt.Columns.Add(dc);

            // Colour is taken from whichever base row first creates a group and is never updated
            // on merge.
            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "ColorColumn";
            dc.Caption = WorkingHoursSchedulingForm_lbl_lblColorColumn_Caption;
            dt.Columns.Add(dc);

            // Progress is advanced before the base table is built and again to 0.7 once grouping
            // ends.
            Program.SetProgressBarValue(0.5);

            // The base table must expose EmpIDColumn, DateColumn, WeekNumberColumn,
            // TypeOfRowColumn, ColorColumn, the hour columns and TotalHoursColumn, all read below.
            DataTable dataTable = this.CreateScheduleTable(selectedDayRequests, null);

            foreach (DataRow dr in dataTable.Rows) {
                bool isEqual = false;
                int rowIndex = -1;
                // EmpIDColumn is round-tripped through Convert.ToInt32, so the filter gets a plain
                // numeric literal such as "EmpID = 42". A cell that is not an integer throws a
                // FormatException here.
                String filter = "EmpID = " + System.Convert.ToInt32(dr["EmpIDColumn"].ToString());
                // The filter is set on a copy's DefaultView, so the shared _infoTable's own view
                // is left unfiltered for other code. The cost is a full copy for every base row.
                DataTable infoTable = _infoTable.Copy();
                infoTable.DefaultView.RowFilter = filter;
                DataTable filteredInfoTable = infoTable.DefaultView.ToTable();
                // Defaults mean "no generic job": ID 0 with the translated no-job label. These
                // survive whenever no usable job is found below.
                int genericJobID = 0;
                string genericJobName = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                // With exactly one info row, its job is used regardless of BeginDate/EndDate. An
                // empty GenericJobID keeps ID 0 and the no-job label.
                if (filteredInfoTable.Rows.Count == 1) {
                    String genericJobIDString = filteredInfoTable.Rows[0]["GenericJobID"].ToString();
                    if (string.IsNullOrEmpty(genericJobIDString)) {
                        genericJobID = 0;
                    } else {
                        genericJobID = System.Convert.ToInt32(genericJobIDString);
                        genericJobName = filteredInfoTable.Rows[0]["GenericJobName"].ToString();
                    }
                } else if (filteredInfoTable.Rows.Count > 1) {
                    // With several info rows, each row whose period contains the base row's date
                    // overwrites the result, so the last matching row wins. For example, rows
                    // valid 01/01–31/03 with job 5 and 01/03–open with job 7 give job 7 for 15/03.
                    // If no period contains the date, ID 0 and the no-job label remain.
                    foreach (DataRow row in filteredInfoTable.Rows) {
                        if (System.Convert.ToDateTime(dr["DateColumn"].ToString()) >= System.Convert.ToDateTime(row["BeginDate"].ToString())) {
                            // An empty EndDate marks an open-ended period, which matches any date
                            // on or after BeginDate.
                            if (string.IsNullOrEmpty(row["EndDate"].ToString()) || System.Convert.ToDateTime(dr["DateColumn"].ToString()) <= System.Convert.ToDateTime(row["EndDate"].ToString())) {
                                String genericJobIDString = row["GenericJobID"].ToString();
                                if (string.IsNullOrEmpty(genericJobIDString)) {
                                    genericJobID = 0;
                                } else {
                                    // The name is only replaced together with a non-empty ID. A
                                    // matching row with an empty ID resets the ID to 0 but keeps
                                    // any name set by an earlier match.
                                    genericJobID = System.Convert.ToInt32(genericJobIDString);
                                    genericJobName = row["GenericJobName"].ToString();
                                }
                            }
                        }
                    }
                } else {
                    // An employee with no info rows at all falls into the no-job group with ID 0.
                    genericJobID = 0;
                }

                // Linear search for an existing row with the same job ID and date. rowIndex starts
                // at -1 and is incremented before each test, so on a match it holds that row's
                // index. If the table is empty or nothing matches, isEqual stays false.
                if (dt.Rows != null) {
                    foreach (DataRow ddr in dt.Rows) {
                        rowIndex++;
                        // Both sides go through ToString and Convert, so the comparison is on full
                        // DateTime values: dates with differing time parts land in separate
                        // groups.
                        if (System.Convert.ToInt32(ddr["JobIDColumn"].ToString()) == genericJobID && System.Convert.ToDateTime(ddr["DateColumn"].ToString()) == System.Convert.ToDateTime(dr["DateColumn"].ToString())) {
                            isEqual = true;
                            break;
                        }
                    }
                }
                DataRow rwAux;
                if (isEqual) {
                    rwAux = dt.Rows[rowIndex];
                    rwAux["0h"] = System.Convert.ToDouble(rwAux["0h"].ToString()) + System.Convert.ToDouble(dr["0h"].ToString());
                    rwAux["1h"] = System.Convert.ToDouble(rwAux["1h"].ToString()) + System.Convert.ToDouble(dr["1h"].ToString());
                    rwAux["2h"] = System.Convert.ToDouble(rwAux["2h"].ToString()) + System.Convert.ToDouble(dr["2h"].ToString());
                    rwAux["3h"] = System.Convert.ToDouble(rwAux["3h"].ToString()) + System.Convert.ToDouble(dr["3h"].ToString());
                    rwAux["4h"] = System.Convert.ToDouble(rwAux["4h"].ToString()) + System.Convert.ToDouble(dr["4h"].ToString());
                    rwAux["5h"] = System.Convert.ToDouble(rwAux["5h"].ToString()) + System.Convert.ToDouble(dr["5h"].ToString());
                    rwAux["6h"] = System.Convert.ToDouble(rwAux["6h"].ToString()) + System.Convert.ToDouble(dr["6h"].ToString());
                    rwAux["7h"] = System.Convert.ToDouble(rwAux["7h"].ToString()) + System.Convert.ToDouble(dr["7h"].ToString());
                    rwAux["8h"] = System.Convert.ToDouble(rwAux["8h"].ToString()) + System.Convert.ToDouble(dr["8h"].ToString());
                    rwAux["9h"] = System.Convert.ToDouble(rwAux["9h"].ToString()) + System.Convert.ToDouble(dr["9h"].ToString());
                    rwAux["10h"] = System.Convert.ToDouble(rwAux["10h"].ToString()) + System.Convert.ToDouble(dr["10h"].ToString());
                    rwAux["11h"] = System.Convert.ToDouble(rwAux["11h"].ToString()) + System.Convert.ToDouble(dr["11h"].ToString());
                    rwAux["12h"] = System.Convert.ToDouble(rwAux["12h"].ToString()) + System.Convert.ToDouble(dr["12h"].ToString());
                    rwAux["13h"] = System.Convert.ToDouble(rwAux["13h"].ToString()) + System.Convert.ToDouble(dr["13h"].ToString());
                    rwAux["14h"] = System.Convert.ToDouble(rwAux["14h"].ToString()) + System.Convert.ToDouble(dr["14h"].ToString());
                    rwAux["15h"] = System.Convert.ToDouble(rwAux["15h"].ToString()) + System.Convert.ToDouble(dr["15h"].ToString());
                    rwAux["16h"] = System.Convert.ToDouble(rwAux["16h"].ToString()) + System.Convert.ToDouble(dr["16h"].ToString());
                    rwAux["17h"] = System.Convert.ToDouble(rwAux["17h"].ToString()) + System.Convert.ToDouble(dr["17h"].ToString());
                    rwAux["18h"] = System.Convert.ToDouble(rwAux["18h"].ToString()) + System.Convert.ToDouble(dr["18h"].ToString());
                    rwAux["19h"] = System.Convert.ToDouble(rwAux["19h"].ToString()) + System.Convert.ToDouble(dr["19h"].ToString());
                    rwAux["20h"] = System.Convert.ToDouble(rwAux["20h"].ToString()) + System.Convert.ToDouble(dr["20h"].ToString());
                    rwAux["21h"] = System.Convert.ToDouble(rwAux["21h"].ToString()) + System.Convert.ToDouble(dr["21h"].ToString());
                    rwAux["22h"] = System.Convert.ToDouble(rwAux["22h"].ToString()) + System.Convert.ToDouble(dr["22h"].ToString());
                    rwAux["23h"] = System.Convert.ToDouble(rwAux["23h"].ToString()) + System.Convert.ToDouble(dr["23h"].ToString());
                    rwAux["TotalHoursColumn"] = System.Convert.ToDouble(rwAux["TotalHoursColumn"].ToString()) + System.Convert.ToDouble(dr["TotalHoursColumn"].ToString());

                } else {
                    // A new group copies week, date, row type, hours, total and colour from this
                    // first base row. It takes its job ID and name from the lookup above.
                    rwAux = dt.NewRow();
                    rwAux["WeekNumberColumn"] = dr["WeekNumberColumn"];
                    rwAux["DateColumn"] = dr["DateColumn"];
                    rwAux["TypeOfRowColumn"] = dr["TypeOfRowColumn"];
                    rwAux["JobIDColumn"] = genericJobID;
                    rwAux["JobColumn"] = genericJobName;
                    rwAux["0h"] = dr["0h"];
                    rwAux["1h"] = dr["1h"];
                    rwAux["2h"] = dr["2h"];
                    rwAux["3h"] = dr["3h"];
                    rwAux["4h"] = dr["4h"];
                    rwAux["5h"] = dr["5h"];
                    rwAux["6h"] = dr["6h"];
                    rwAux["7h"] = dr["7h"];
                    rwAux["8h"] = dr["8h"];
                    rwAux["9h"] = dr["9h"];
                    rwAux["10h"] = dr["10h"];
                    rwAux["11h"] = dr["11h"];
                    rwAux["12h"] = dr["12h"];
                    rwAux["13h"] = dr["13h"];
                    rwAux["14h"] = dr["14h"];
                    rwAux["15h"] = dr["15h"];
                    rwAux["16h"] = dr["16h"];
                    rwAux["17h"] = dr["17h"];
                    rwAux["18h"] = dr["18h"];
                    rwAux["19h"] = dr["19h"];
                    rwAux["20h"] = dr["20h"];
                    rwAux["21h"] = dr["21h"];
                    rwAux["22h"] = dr["22h"];
                    rwAux["23h"] = dr["23h"];
                    rwAux["TotalHoursColumn"] = dr["TotalHoursColumn"];
                    rwAux["ColorColumn"] = dr["ColorColumn"];
                }

                // Only newly created rows are added, since merged rows already live in dt.
                if (!isEqual) {
                    dt.Rows.Add(rwAux);
                }
            }

            Program.SetProgressBarValue(0.7);

            return dt;
        }

        /// <summary>
        /// Produces one row per calendar day from `from` to `to` that has any data in the base
        /// table, with every employee's hours summed per hour slot. Like the other method, it
        /// reports progress 0.5 before building the base table.
        /// </summary>
        private DataTable CreateHoursSummaryTable(List<Orh_Sch_EmployeeScheduleRequest> selectedDayRequests, DateTime from, DateTime to) {
            Log.Write("WorkingHoursSchedulingForm.CreateScheduleTableByGenericJob()", Log.DEBUG);

            // The loop advances currentDay in whole days while keeping the time part of `from`. If
            // `from` carries a time such as 08:00 and `to` is a midnight value, the last day is
            // not reached.
            DateTime currentDay = from;

            // creamos un data table con las horas agrupadas por día
            DataTable dt = new System.Data.DataTable();

            // No DataType is set, so the column stays a string and can hold the translated week
            // label rather than a number.
            DataColumn dc = new System.Data.DataColumn();
            dc.ColumnName = "WeekNumberColumn";
            dc.Caption = WorkingHoursSchedulingForm_lbl_lblWeekNumberColumn_Caption;
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.DateTime");
            dc.ColumnName = "DateColumn";
            dc.Caption = WorkingHoursSchedulingForm_lbl_lblDateColumn_Caption;
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "0h";
            dc.Caption = "0h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "1h";
            dc.Caption = "1h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "2h";
            dc.Caption = "2h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "3h";
            dc.Caption = "3h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "4h";
            dc.Caption = "4h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "5h";
            dc.Caption = "5h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "6h";
            dc.Caption = "6h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "7h";
            dc.Caption = "7h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "8h";
            dc.Caption = "8h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "9h";
            dc.Caption = "9h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "10h";
            dc.Caption = "10h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "11h";
            dc.Caption = "11h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "12h";
            dc.Caption = "12h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "13h";
            dc.Caption = "13h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "14h";
            dc.Caption = "14h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "15h";
            dc.Caption = "15h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "16h";
            dc.Caption = "16h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "17h";
            dc.Caption = "17h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "18h";
            dc.Caption = "18h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "19h";
            dc.Caption = "19h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "20h";
            dc.Caption = "20h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "21h";
            dc.Caption = "21h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "22h";
            dc.Caption = "22h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "23h";
            dc.Caption = "23h";
            dt.Columns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.Double");
            dc.ColumnName = "TotalHoursColumn";
            dc.Caption = WorkingHoursSchedulingForm_lbl_lblTotalHoursColumn_Caption;
            dt.Columns.Add(dc);

            Program.SetProgressBarValue(0.5);

            // The same base table as in the generic-job grouping, here filtered by date instead of
            // by employee.
            DataTable dataTable = this.CreateScheduleTable(selectedDayRequests, null);
            DataTable filteredDataFile;
            string filter = "";
            DataRow rw;
            DataTable infoTable;
            // rellenamos la tabla con las horas totales de cada día
            for (; currentDay <= to; currentDay = currentDay.AddDays(1)) {
                // The date is concatenated into the filter through its default string form. Only
                // base rows whose DateColumn equals that day at midnight are selected. When `from`
                // is later than `to`, the loop never runs and the table is returned empty.
                filter = "DateColumn = '" + currentDay.Date + "'";
                // Copying the base table for each day keeps the RowFilter on a throwaway view
                // instead of the shared one.
                infoTable = dataTable.Copy();
                infoTable.DefaultView.RowFilter = filter;
                filteredDataFile = infoTable.DefaultView.ToTable();
                // Days without any base rows produce no summary row, so the output can have gaps
                // in the date sequence.
                if (filteredDataFile != null && filteredDataFile.Rows.Count > 0) {
                    rw = dt.NewRow();
                    rw["DateColumn"] = currentDay;
                    CultureInfo cl = CultureInfo.CurrentCulture;
                    // The week number follows the current culture's calendar, CalendarWeekRule and
                    // FirstDayOfWeek, so the same date can get different numbers under different
                    // cultures.
                    int weekNumber = cl.Calendar.GetWeekOfYear(currentDay.Date, cl.DateTimeFormat.CalendarWeekRule, cl.DateTimeFormat.FirstDayOfWeek);
                    // For week 7, the label template has "$NUM$" replaced by "7".
                    String weekNumberString = WorkingHoursSchedulingForm_lbl_lblWeekNumber.Replace("$NUM$", weekNumber.ToString());
                    rw["WeekNumberColumn"] = weekNumberString;

                    int i = 0;
                    string itemString = "";
                    for (i = 0; i <= 23; i++) {
                        // Concatenating the int's string with the char 'h' yields the column names
                        // "0h" through "23h".
                        itemString = i.ToString() + 'h';
                        rw[itemString] = 0d;
                    }

                    rw["TotalHoursColumn"] = 0d;
                    // Each filtered row adds its 24 hourly values and its total onto the day's
                    // row. For example, two employees with 1.0 and 0.5 in "9h" give 1.5 for that
                    // slot.
                    foreach (DataRow row in filteredDataFile.Rows) {
                        for (i = 0; i <= 23; i++) {
                            itemString = i.ToString() + 'h';
                            rw[itemString] = System.Convert.ToDouble(rw[itemString].ToString()) + System.Convert.ToDouble(row[itemString].ToString());
                        }
                        rw["TotalHoursColumn"] = System.Convert.ToDouble(rw["TotalHoursColumn"].ToString()) + System.Convert.ToDouble(row["TotalHoursColumn"].ToString());
                    }
                    // The row is added only after all sums are in place.
                    dt.Rows.Add(rw);
                }
            }
            // Unlike the generic-job method, no further progress value is reported here.
            return dt;
        }
    }
}
