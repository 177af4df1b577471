/*
 * Builds an in-memory table that summarises scheduled hours per week and per employee, for display
 * in the working-hours scheduling form. The per-user path creates a fixed set of typed, captioned
 * columns, reads a weekly summary from the schedule-request DAO, and folds its rows into one table
 * row per (week number, employee ID) pair. Hours are added into buckets by type of day (L, W, O)
 * plus a separate night bucket. Remarks are added when the employee or the scheduled center
 * differs from the form's current work center. A last pass writes plain and weighted totals, and
 * the shared progress bar is moved along during the work.
 */
using System;
using System.Data;
using System.Windows.Forms;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using integradbaccess.Core;
using IntegraDBAccess.Core;

namespace Neo.forms.orh.scheduling
{
	public partial class WorkingHoursSchedulingForm : System.Windows.Forms.Form {

        /// <summary>
        /// Crea y Rellena el DataTable con los datos totales del resumen seleccionado
        /// </summary>
        /// <param name="userID">UserID</param>
        /// <param name="begin">Principio de semana</param>
        /// <param name="end">Fin de semana</param>
        /// <returns>DataTable con los datos del resumen</returns>
        private DataTable CreateSummaryTable(int userID, DateTime begin, DateTime end) {
            // Returns a table that always has the fourteen columns below. It has rows only when
            // _workingCalendar is set and the summary query returns rows; otherwise the caller
            // gets an empty table with its schema.
            Log.Write("WorkingHoursSchedulingForm.CreateSummaryTable() (by userID)", Log.DEBUG);
            // The column names set here are the keys that every later step of this method reads
            // and writes, so renaming one means changing every string that uses it.
            DataTable data = new DataTable();
            DataColumn column;

            // Columnas del resumen
            column = new DataColumn();
            // The week number is stored as Int32. Rows are matched as strings later, so the value
            // is compared through ToString, not as a number.
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "WeekNumberColumn";
            // Each caption comes from one of the form's label fields, so the grid shows those
            // texts while code refers to the fixed column names.
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblWeekNumberColumn_Caption;
            data.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmpIDColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblEmpIDColumn_Caption;
            data.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmployeeNameColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblEmpNameColumn_Caption;
            data.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "GenericFunctionColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblGenericJobColumn_Caption;
            data.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "LHoursColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblLHoursColumn_Caption;
            data.Columns.Add(column);            
            
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "WHoursColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblWHoursColumn_Caption;
            data.Columns.Add(column);           
            
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "OHoursColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblOHoursColumn_Caption;
            data.Columns.Add(column);
            
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "NHoursColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblNHoursColumn_Caption;
            data.Columns.Add(column);
            
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            // TotalColumn and EffectiveTotalColumn stay empty while the rows are built and are
            // only filled in the final totals pass.
            column.ColumnName = "TotalColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblTotalColumn_Caption;
            data.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "EffectiveTotalColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblEffectiveTotalColumn_Caption;
            data.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "WorkingPercentageColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblWorkingPercentageColumn_Caption;
            data.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "HoursInContractColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblHoursInContractColumn_Caption;
            data.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "ExtraHoursColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblExtraColumn_Caption;
            data.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            // Remarks is a single string per row. Notes are appended to it with "\n" between them,
            // so one employee-week can carry several notes.
            column.ColumnName = "RemarksColumn";
            column.Caption = this.WorkingHoursSchedulingForm_lbl_lblRemarksColumn_Caption;
            data.Columns.Add(column);

            // Without a working calendar no query runs and the progress bar is not moved, so an
            // empty table comes back.
            if (this._workingCalendar != null) {
                DataTable summary;
                // The DAO call runs inside an NHSession that is disposed as soon as the block
                // ends. Only the returned DataTable is used after that.
                using (NHSession session = new NHSession()) {
                    summary = new Orh_Sch_EmployeeScheduleRequestDao().GetWeeklySummaryByUser(userID, begin, end);
                }
                // Marks half of the progress once the query has returned. 0.7 is set after the
                // rows are built.
                Program.SetProgressBarValue(0.5);

                // A null or empty summary skips all row building and the totals pass, but the
                // progress bar still goes on to 0.7.
                if (summary != null && summary.Rows.Count > 0) {

                    DataRow row;


                    // counter, found and hoursInContract are declared once and reused for every
                    // summary row. counter ends as the index of the matching row when found is
                    // true.
                    int counter;
                    bool found;
                    double hoursInContract;

                    // One summary row may be one of several contributions for the same week and
                    // employee. These are merged, so the output has at most one row per
                    // (WeekNumber, EmpID) pair.
                    foreach (DataRow genericRow in summary.Rows) {
                        // While the output table is still empty the row goes to the else branch
                        // below. That branch always creates and adds a new row, so the very first
                        // summary row is handled there.
                        if (data.Rows.Count > 0) {

                            counter = 0;
                            found = false;
                            // Linear search over the rows built so far. The key is week number
                            // plus employee ID, both compared as strings. On a match, counter
                            // holds that row's index.
                            foreach (DataRow fullRow in data.Rows) {
                                if (fullRow["WeekNumberColumn"].ToString() == genericRow["WeekNumber"].ToString() && fullRow["EmpIDColumn"].ToString() == genericRow["EmpID"].ToString()) {
                                    found = true;
                                    break;
                                }
                                counter++;
                            }

                            // A matched row is already in data.Rows and is updated in place. A new
                            // row is detached until data.Rows.Add at the end of this branch.
                            if (found) {
                                row = data.Rows[counter];
                            } else {
                                // Generic job, hours in contract and the "belongs to another
                                // center" remark are set only when a row is first created. Later
                                // summary rows for the same key do not change them.
                                row = data.NewRow();

                                #region Genéricas

                                // An empty or DBNull job name (DBNull gives an empty string from
                                // ToString) is replaced by the form's "no generic job" label.
                                if (!string.IsNullOrEmpty(genericRow["GenericJobName"].ToString())) {
                                    row["GenericFunctionColumn"] = genericRow["GenericJobName"].ToString();
                                } else {
                                    row["GenericFunctionColumn"] = this.WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                                }

                                #endregion

                                #region Horas en contrato

                                // Hours in contract are taken from the first summary row of each
                                // week and employee. The value must be convertible to double or
                                // Convert throws.
                                hoursInContract = Convert.ToDouble(genericRow["NumTotalHoursInContract"].ToString());
                                row["HoursInContractColumn"] = hoursInContract;

                                #endregion

                                #region Observaciones (Empleado no pertenece a tu centro)

                                // The remark is added only when the employee's own center differs
                                // from the center of this summary row and also from the form's
                                // _workCenter. An employee whose own center is the current one
                                // gets no "belongs to" note.
                                if (genericRow["EmpWorkCenter"].ToString() != genericRow["workCenterID"].ToString() && Convert.ToInt32(genericRow["EmpWorkCenter"].ToString()) != this._workCenter.ID) {
                                    using (NHSession session = new NHSession()) {
                                        // Loads the employee to get its work center. The center's
                                        // display name is then read through GetEncryptedOrNot, and
                                        // both reads share this one session.
                                        Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(genericRow["EmpID"].ToString()));
                                        int idWorkCenter = emp.WorkCenter.ID;
                                        Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(idWorkCenter);
                                        row["RemarksColumn"] = this.WorkingHoursSchedulingForm_lbl_lblBelongTo + " " + workCenter.Name;
                                    }

                                }

                                #endregion
                            }

                            #region Data
                            // For a matched row these writes store the same key values again. For
                            // a new row they set the key that later summary rows are matched
                            // against.
                            row["WeekNumberColumn"] = genericRow["WeekNumber"];
                            row["EmpIDColumn"] = genericRow["EmpID"];
                            // The name is shown as "Surname, Name", for example "Smith, Anna".
                            row["EmployeeNameColumn"] = genericRow["EmpSurname"].ToString() + ", " + genericRow["EmpName"].ToString();

                            double hours = 0;
                            double nocturnosHours = 0;

                            DateTime workTime = Convert.ToDateTime(genericRow["WorkTime"].ToString());
                            DateTime nightTime = Convert.ToDateTime(genericRow["NightTime"].ToString());

                            int workTimeDay = workTime.Day;
                            int workTimeHour = workTime.Hour;
                            int workTimeMinute = workTime.Minute;

                            int nightTimeDay = nightTime.Day;
                            int nightTimeHour = nightTime.Hour;
                            int nightTimeMinute = nightTime.Minute;



                            // WorkTime and NightTime carry a duration inside a DateTime, with day
                            // 1 meaning zero whole days. The expression reduces to (Day-1)*24 +
                            // Hour + Minute/60. For example Day 2, Hour 3, Minute 15 gives 24 + 3
                            // + 0.25 = 27.25 hours, and Day 1, 7:30 gives 7.5.
                            hours = ((workTimeDay - 1) * 24) + workTimeHour + (1 - (60 - workTimeMinute) / 60.0);
                            nocturnosHours = ((nightTimeDay - 1) * 24) + nightTimeHour + (1 - (60 - nightTimeMinute) / 60.0);

                            // Only the worked hours are rounded here. Night hours are rounded when
                            // they are written into the column.
                            hours = Math.Round(hours, 2);

                            if (!found) {
                                row["LHoursColumn"] = 0;
                                row["WHoursColumn"] = 0;
                                row["OHoursColumn"] = 0;
                                row["NHoursColumn"] = Math.Round(nocturnosHours, 2);
                            } else {
                                // For a matched row the night hours of this summary row are added
                                // to the stored total and rounded to two decimals again.
                                row["NHoursColumn"] = Math.Round(Convert.ToDouble(row["NHoursColumn"].ToString()) + nocturnosHours, 2);
                            }

                            // The center of this summary row. It is compared with the form's
                            // _workCenter to decide whether to add remarks about hours done in
                            // another center.
                            int idSchCenter = Convert.ToInt32(genericRow["workCenterID"].ToString());
                            // The day type picks which bucket receives the hours. Any other value
                            // adds no day-type hours, but its night hours are still counted above.
                            switch (genericRow["TypeOfDay"].ToString()) {
                                case "L":
                                    row["LHoursColumn"] = Math.Round(Convert.ToDouble(row["LHoursColumn"].ToString()) + hours, 2);
                                    // Hours done in another center are also noted in Remarks with
                                    // that center's name and the hours of this summary row. Each
                                    // summary row adds its own line.
                                    if (idSchCenter != this._workCenter.ID) {
                                        using (NHSession session = new NHSession()) {
                                            Gen_AdministrationItem schCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(idSchCenter);
                                            string schCenterComment = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterLab;
                                            // The label text is a template: $CENTER$ and $HOURS$
                                            // are replaced literally. hours.ToString uses the
                                            // current culture, so the decimal separator follows
                                            // the machine settings.
                                            schCenterComment = schCenterComment.Replace("$CENTER$", schCenter.Name);
                                            schCenterComment = schCenterComment.Replace("$HOURS$", hours.ToString());
                                            // A note is appended after a newline when Remarks
                                            // already has text (for example the "belongs to"
                                            // note). Otherwise it becomes the first note.
                                            if (!string.IsNullOrEmpty(row["RemarksColumn"].ToString())) {
                                                row["RemarksColumn"] = row["RemarksColumn"].ToString() + "\n" + schCenterComment;
                                            } else {
                                                row["RemarksColumn"] = schCenterComment;
                                            }
                                        }
                                    }
                                    break;
                                // Same steps as case L, but for the W bucket and its own template
                                // label.
                                case "W":
                                    row["WHoursColumn"] = Math.Round(Convert.ToDouble(row["WHoursColumn"].ToString()) + hours, 2);
                                    if (idSchCenter != this._workCenter.ID) {
                                        using (NHSession session = new NHSession()) {
                                            Gen_AdministrationItem schCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(idSchCenter);
                                            string schCenterComment = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFinde;
                                            schCenterComment = schCenterComment.Replace("$CENTER$", schCenter.Name);
                                            schCenterComment = schCenterComment.Replace("$HOURS$", hours.ToString());
                                            if (!string.IsNullOrEmpty(row["RemarksColumn"].ToString())) {
                                                row["RemarksColumn"] = row["RemarksColumn"].ToString() + "\n" + schCenterComment;
                                            } else {
                                                row["RemarksColumn"] = schCenterComment;
                                            }
                                        }
                                    }
                                    break;
                                // Same steps as case L, but for the O bucket and its own template
                                // label.
                                case "O":
                                    row["OHoursColumn"] = Math.Round(Convert.ToDouble(row["OHoursColumn"].ToString()) + hours, 2);
                                    if (idSchCenter != this._workCenter.ID) {
                                        using (NHSession session = new NHSession()) {
                                            Gen_AdministrationItem schCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(idSchCenter);
                                            string schCenterComment = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFest;
                                            schCenterComment = schCenterComment.Replace("$CENTER$", schCenter.Name);
                                            schCenterComment = schCenterComment.Replace("$HOURS$", hours.ToString());
                                            if (!string.IsNullOrEmpty(row["RemarksColumn"].ToString())) {
                                                row["RemarksColumn"] = row["RemarksColumn"].ToString() + "\n" + schCenterComment;
                                            } else {
                                                row["RemarksColumn"] = schCenterComment;
                                            }
                                        }
                                    }
                                    break;
                            }

                            // Night hours done in another center get a separate note, whatever the
                            // day type, but only when they are non-zero. This value is written
                            // into the text unrounded.
                            if (nocturnosHours != 0 && idSchCenter != this._workCenter.ID) {
                                using (NHSession session = new NHSession()) {
                                    Gen_AdministrationItem schCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(idSchCenter);
                                    string schCenterComment = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterNoct;
                                    schCenterComment = schCenterComment.Replace("$CENTER$", schCenter.Name);
                                    schCenterComment = schCenterComment.Replace("$HOURS$", nocturnosHours.ToString());
                                    if (!string.IsNullOrEmpty(row["RemarksColumn"].ToString())) {
                                        row["RemarksColumn"] = row["RemarksColumn"].ToString() + "\n" + schCenterComment;
                                    } else {
                                        row["RemarksColumn"] = schCenterComment;
                                    }
                                }
                            }

                            #endregion

                            // Only a newly created row is added. A matched row was already changed
                            // in place through the reference taken from data.Rows.
                            if (!found) {
                                data.Rows.Add(row);
                            }

                        } else {

                            #region No hay filas

                            // This path is for the first summary row, when data has no rows to
                            // search. It fills a new row with the same rules as the not-found case
                            // above.
                            row = data.NewRow();

                            #region Data

                            row["WeekNumberColumn"] = genericRow["WeekNumber"];
                            row["EmpIDColumn"] = genericRow["EmpID"];
                            row["EmployeeNameColumn"] = genericRow["EmpSurname"].ToString() + ", " + genericRow["EmpName"].ToString();

                            #endregion

                            #region Genéricas

                            if (!string.IsNullOrEmpty(genericRow["GenericJobName"].ToString())) {
                                row["GenericFunctionColumn"] = genericRow["GenericJobName"].ToString();
                            } else {
                                row["GenericFunctionColumn"] = this.WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                            }

                            #endregion

                            #region Horas en contrato

                            // The value is held here and written into the row further down,
                            // together with the hour columns.
                            hoursInContract = Convert.ToDouble(genericRow["NumTotalHoursInContract"].ToString());

                            #endregion

                            #region Observaciones (Empleado no pertenece a tu centro)

                            if (genericRow["EmpWorkCenter"].ToString() != genericRow["workCenterID"].ToString() && Convert.ToInt32(genericRow["EmpWorkCenter"].ToString()) != this._workCenter.ID) {
                                using (NHSession session = new NHSession()) {
                                    Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(genericRow["EmpID"].ToString()));
                                    int idWorkCenter = emp.WorkCenter.ID;
                                    Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(idWorkCenter);
                                    row["RemarksColumn"] = this.WorkingHoursSchedulingForm_lbl_lblBelongTo + " " + workCenter.Name;
                                }
                                
                            }

                            #endregion                            

                            #region Data (Referencia a row)

                            // Hours in contract are written into the row here. The later summary
                            // rows of the same week and employee will not change this value.
                            row["HoursInContractColumn"] = hoursInContract;

                            double hours = 0;
                            double nocturnosHours = 0;

                            DateTime workTime = Convert.ToDateTime(genericRow["WorkTime"].ToString());
                            DateTime nightTime = Convert.ToDateTime(genericRow["NightTime"].ToString());

                            int workTimeDay = workTime.Day;
                            int workTimeHour = workTime.Hour;
                            int workTimeMinute = workTime.Minute;

                            int nightTimeDay = nightTime.Day;
                            int nightTimeHour = nightTime.Hour;
                            int nightTimeMinute = nightTime.Minute;



                            // Same duration formula as the other branch, for example Day 1, 8:45
                            // giving 8.75. Here hours are not rounded before the switch, so only
                            // the column value passes through Math.Round.
                            hours = ((workTimeDay - 1) * 24) + workTimeHour + (1 - (60 - workTimeMinute) / 60.0);
                            nocturnosHours = ((nightTimeDay - 1) * 24) + nightTimeHour + (1 - (60 - nightTimeMinute) / 60.0);

                            // All day-type buckets start at 0 and night hours are set directly,
                            // because this row has no earlier values to add to.
                            row["LHoursColumn"] = 0;
                            row["WHoursColumn"] = 0;
                            row["OHoursColumn"] = 0;
                            row["NHoursColumn"] = Math.Round(nocturnosHours, 2);

                            int idSchCenter = Convert.ToInt32(genericRow["workCenterID"].ToString());
                            // The day type decides which single bucket receives the hours. Remarks
                            // for another center follow the same template rules as the other
                            // branch.
                            switch (genericRow["TypeOfDay"].ToString()) {
                                case "L":
                                    row["LHoursColumn"] = Math.Round(hours, 2);
                                    if (idSchCenter != this._workCenter.ID) {
                                        using (NHSession session = new NHSession()) {
                                            Gen_AdministrationItem schCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(idSchCenter);
                                            string schCenterComment = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterLab;
                                            schCenterComment = schCenterComment.Replace("$CENTER$", schCenter.Name);
                                            schCenterComment = schCenterComment.Replace("$HOURS$", hours.ToString());
                                            if (!string.IsNullOrEmpty(row["RemarksColumn"].ToString())) {
                                                row["RemarksColumn"] = row["RemarksColumn"].ToString() + "\n" + schCenterComment;
                                            } else {
                                                row["RemarksColumn"] = schCenterComment;
                                            }
                                        }
                                    }
                                    break;
                                case "W":
                                    row["WHoursColumn"] = Math.Round(hours, 2);
                                    if (idSchCenter != this._workCenter.ID) {
                                        using (NHSession session = new NHSession()) {
                                            Gen_AdministrationItem schCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(idSchCenter);
                                            string schCenterComment = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFinde;
                                            schCenterComment = schCenterComment.Replace("$CENTER$", schCenter.Name);
                                            schCenterComment = schCenterComment.Replace("$HOURS$", hours.ToString());
                                            if (!string.IsNullOrEmpty(row["RemarksColumn"].ToString())) {
                                                row["RemarksColumn"] = row["RemarksColumn"].ToString() + "\n" + schCenterComment;
                                            } else {
                                                row["RemarksColumn"] = schCenterComment;
                                            }
                                        }
                                    }
                                    break;
                                case "O":
                                    row["OHoursColumn"] = Math.Round(hours, 2);
                                    if (idSchCenter != this._workCenter.ID) {
                                        using (NHSession session = new NHSession()) {
                                            Gen_AdministrationItem schCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(idSchCenter);
                                            string schCenterComment = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFest;
                                            schCenterComment = schCenterComment.Replace("$CENTER$", schCenter.Name);
                                            schCenterComment = schCenterComment.Replace("$HOURS$", hours.ToString());
                                            if (!string.IsNullOrEmpty(row["RemarksColumn"].ToString())) {
                                                row["RemarksColumn"] = row["RemarksColumn"].ToString() + "\n" + schCenterComment;
                                            } else {
                                                row["RemarksColumn"] = schCenterComment;
                                            }
                                        }
                                    }
                                    break;
                            }

                            // As in the other branch, a non-zero night-hours value from a center
                            // other than _workCenter adds its own line to Remarks.
                            if (nocturnosHours != 0 && idSchCenter != this._workCenter.ID) {
                                using (NHSession session = new NHSession()) {
                                    Gen_AdministrationItem schCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(idSchCenter);
                                    string schCenterComment = this.WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterNoct;
                                    schCenterComment = schCenterComment.Replace("$CENTER$", schCenter.Name);
                                    schCenterComment = schCenterComment.Replace("$HOURS$", nocturnosHours.ToString());
                                    if (!string.IsNullOrEmpty(row["RemarksColumn"].ToString())) {
                                        row["RemarksColumn"] = row["RemarksColumn"].ToString() + "\n" + schCenterComment;
                                    } else {
                                        row["RemarksColumn"] = schCenterComment;
                                    }
                                }
                            }

                            #endregion

                            // The first row is always added, so later summary rows take the search
                            // path and can merge into it.
                            data.Rows.Add(row);

                            #endregion
                        }
                    }

                    // Runs once after all summary rows are merged, so each row's totals are worked
                    // out from its final bucket values.
                    double total = 0;
                    foreach (DataRow totalRow in data.Rows) {
                        total = 0;
                        // The total is the plain sum of the L, W, O and night buckets. For example
                        // 30 + 0 + 4 + 2 = 36.
                        total = Convert.ToDouble(totalRow["LHoursColumn"].ToString()) + Convert.ToDouble(totalRow["WHoursColumn"].ToString()) + Convert.ToDouble(totalRow["OHoursColumn"].ToString()) + Convert.ToDouble(totalRow["NHoursColumn"].ToString());
                        totalRow["TotalColumn"] = Math.Round(total, 2);
                        // The effective total adds half again of the O and night hours. With O = 4
                        // and night = 2: 36 + 2 + 1 = 39.
                        totalRow["EffectiveTotalColumn"] = Math.Round(total + (Convert.ToDouble(totalRow["OHoursColumn"].ToString()) * .5) + (Convert.ToDouble(totalRow["NHoursColumn"].ToString()) * .5), 2);
                    }
                }
                // Marks 70% of the progress. A caller is left to drive the bar the rest of the
                // way.
                Program.SetProgressBarValue(0.7);
            }
            // The table is returned as built here, unbound. The caller decides how it is shown in
            // the grid.
            return data;
        }
    }
}
