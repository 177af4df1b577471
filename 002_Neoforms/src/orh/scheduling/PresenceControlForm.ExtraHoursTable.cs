/*
 * Builds a per-employee extra-hours grid for a date range. An empty table with fixed columns and
 * captions is created first. When a working calendar is set, the summary rows returned by the
 * schedule-reality DAO for the current work center and calendar are folded into one row per
 * employee ID. Work and night durations are decoded from date-time values into hours: night hours
 * go to one column and work hours to the column picked by the day type. Rows from another work
 * center also append a remark naming that place, and a final pass fills the total and weighted
 * total columns.
 */
#region
using System;
#endregion

namespace Neo.forms.orh.scheduling
{
    /// <summary>
    /// Summary description for PresenceControlForm.
    /// </summary>
    public partial class PresenceControlForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The table is returned whether or not a calendar is set. With _workingCalendar null it
        /// has every column but no rows, and the progress bar is left untouched. begin and end are
        /// only passed on to the DAO query.
        /// </summary>
        private System.Data.DataTable CreateExtraHoursTable(DateTime begin, DateTime end)
        {

            integradbaccess.util.Log.Write("PresenceControlForm.CreateExtraHoursTable()", integradbaccess.util.Log.DEBUG);

            System.Data.DataTable extraHoursSummaryDT;

            // The column names are the keys that every indexer below reads and writes, so renaming
            // a column means changing each use of it. Captions come from the form's caption
            // properties.
            System.Data.DataTable returnDT = new System.Data.DataTable();
            System.Data.DataColumn column;

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmpIDColumn";
            column.Caption = this.PresenceControlForm_lbl_lblEmpIDColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmployeeNameColumn";
            column.Caption = this.PresenceControlForm_lbl_lblEmpNameColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "LHoursColumn";
            column.Caption = this.PresenceControlForm_lbl_lblLHoursColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "WHoursColumn";
            column.Caption = this.PresenceControlForm_lbl_lblWHoursColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "OHoursColumn";
            column.Caption = this.PresenceControlForm_lbl_lblOHoursColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "NHoursColumn";
            column.Caption = this.PresenceControlForm_lbl_lblNHoursColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "TotalColumn";
            column.Caption = this.PresenceControlForm_lbl_lblTotalColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "EffectiveTotalColumn";
            column.Caption = this.PresenceControlForm_lbl_lblEffectiveTotalColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "HoursInContractColumn";
            column.Caption = this.PresenceControlForm_lbl_lblHoursInContractColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "ExtraColumn";
            column.Caption = this.PresenceControlForm_lbl_lblExtraColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "ExtraPayedColumn";
            column.Caption = this.PresenceControlForm_lbl_lblExtraPayedColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "ExtraMustPayColumn";
            column.Caption = this.PresenceControlForm_lbl_lblExtraMustPayColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "NumHoursToPayColumn";
            column.Caption = this.PresenceControlForm_lbl_lblNumHoursToPayColumn_Caption;

            returnDT.Columns.Add(column);

            // With no DataType set, this column takes DataColumn's default type, String. This
            // method never fills this column or the Extra, ExtraMustPay and NumHoursToPay columns,
            // so they stay null in every row.
            column = new System.Data.DataColumn();
            column.ColumnName = "btnPayColumn";
            column.Caption = this.PresenceControlForm_lbl_btnPayColumn_Caption;

            returnDT.Columns.Add(column);

            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "ExtraRemarksColumn";
            column.Caption = this.PresenceControlForm_lbl_lblRemarksColumn_Caption;

            returnDT.Columns.Add(column);

            // Without a working calendar no query is made. _workCenter is dereferenced inside this
            // block, so it must be set whenever _workingCalendar is.
            if (_workingCalendar != null)
            {
                using (new IntegraDBAccess.Core.NHSession())
                {
                    // The DAO call runs inside an NHSession scope that is disposed when the using
                    // block ends, before any row is processed.
                    extraHoursSummaryDT = new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRealityDao().GetExtraHoursSummary(begin, end, _workCenter.ID, _workingCalendar.ID);
                }

                // The progress bar is set to 0.5 once the query returns, whatever it returned.
                Program.SetProgressBarValue(0.5);

                // A null or empty result skips both the merge and the totals pass, so the returned
                // table has columns only.
                if (extraHoursSummaryDT != null && extraHoursSummaryDT.Rows.Count > 0)
                {
                    System.Data.DataRow currentRow, currentRequestRow;

                    double workHours, nightHours;
                    DateTime workTime, nightTime;
                    int numWorkDays, numWorkHours, numWorkMinutes, numNighDays, numNighHours, numNighMinutes;

                    foreach (System.Data.DataRow dr in extraHoursSummaryDT.Rows)
                    {
                        // Several summary rows can carry the same EmpID; they are merged into one
                        // output row.
                        currentRequestRow = dr;

                        //Comprobamos si el empleado ya esta en la tabla

                        if (returnDT.Rows.Count > 0)
                        {
                            // This is a linear search comparing EmpID as strings. loop is
                            // incremented only after a mismatch, so on a match it holds the index
                            // of that row. Each source row scans every row built so far.
                            int loop = 0;
                            bool desvio = false;

                            foreach (System.Data.DataRow rowRet in returnDT.Rows)
                            {
                                if (rowRet["EmpIDColumn"].ToString() == currentRequestRow["EmpID"].ToString())
                                {
                                    desvio = true;
                                    break;
                                }

                                loop++;
                            }

                            if (desvio)
                            {
                                currentRow = returnDT.Rows[loop];
                            }
                            else
                            {
                                // This is the first row seen for this employee. Contract hours and
                                // paid extra hours are taken from it alone, and later rows for the
                                // same employee do not change them.
                                currentRow = returnDT.NewRow();
                                currentRow["HoursInContractColumn"] = Math.Round(Convert.ToDouble(currentRequestRow["NumTotalHoursInContract"].ToString()), 2);

                                currentRow["EmpIDColumn"] = currentRequestRow["EmpID"];
                                currentRow["EmployeeNameColumn"] = currentRequestRow["EmpSurname"].ToString() + ", " + currentRequestRow["EmpName"].ToString();
                                
                                // A database null becomes an empty string through ToString, so a
                                // missing ExtraHoursPayed is stored as 0 instead of being
                                // converted.
                                if (String.IsNullOrEmpty(currentRequestRow["ExtraHoursPayed"].ToString()))
                                {
                                    currentRow["ExtraPayedColumn"] = 0;
                                }
                                else
                                {
                                    currentRow["ExtraPayedColumn"] = Math.Round(Convert.ToDouble(currentRequestRow["ExtraHoursPayed"].ToString()), 2);
                                }
                            }

                            workHours = 0;
                            nightHours = 0;

                            // WorkTime and NightTime are read as durations encoded in date-time
                            // values: the day of month minus one gives whole days, to which the
                            // hour and minute are added.
                            workTime = Convert.ToDateTime(currentRequestRow["WorkTime"].ToString());
                            nightTime = Convert.ToDateTime(currentRequestRow["NightTime"].ToString());

                            numWorkDays = workTime.Day;
                            numWorkHours = workTime.Hour;
                            numWorkMinutes = workTime.Minute;

                            numNighDays = nightTime.Day;

                            numNighHours = nightTime.Hour;
                            numNighMinutes = nightTime.Minute;

                            // The last term reduces to minutes/60. For example, day 2, hour 3,
                            // minute 30 gives 24 + 3 + 0.5 = 27.5 hours. Seconds are ignored.
                            workHours = (numWorkDays - 1) * 24 + numWorkHours + (1 - (60 - numWorkMinutes) / 60.0);
                            nightHours = (numNighDays - 1) * 24 + numNighHours + (1 - (60 - numNighMinutes) / 60.0);

                            // Each part is rounded to two decimals before the sum, so totalHours
                            // adds rounded values.
                            workHours = Math.Round(workHours, 2);
                            nightHours = Math.Round(nightHours, 2);

                            // totalHours is used only in the remark written for rows from another
                            // work center.
                            double totalHours = workHours + nightHours;

                            // A new row starts L, W and O at 0, so the additions below and the
                            // totals pass can convert them. Night hours are set directly on a new
                            // row and accumulated on an existing one.
                            if (!desvio)
                            {
                                currentRow["LHoursColumn"] = 0;
                                currentRow["WHoursColumn"] = 0;
                                currentRow["OHoursColumn"] = 0;
                                currentRow["NHoursColumn"] = Math.Round(nightHours, 2);
                            }
                            else
                            {
                                currentRow["NHoursColumn"] = Math.Round(Convert.ToDouble(currentRow["NHoursColumn"].ToString()) + nightHours, 2);
                            }

                            // Work hours go to the column for day type L, W or O. Any other value
                            // adds no work hours, although this row's night hours were already
                            // counted above.
                            switch (currentRequestRow["TypeOfDay"].ToString())
                            {
                                #region Labour day

                                case "L":
                                    currentRow["LHoursColumn"] = Math.Round(Convert.ToDouble(currentRow["LHoursColumn"].ToString()) + workHours, 2);
                                    break;

                                #endregion

                                #region Weekend day

                                case "W":
                                    currentRow["WHoursColumn"] = Math.Round(Convert.ToDouble(currentRow["WHoursColumn"].ToString()) + workHours, 2);
                                    break;
                                #endregion

                                #region Off day

                                case "O":
                                    currentRow["OHoursColumn"] = Math.Round(Convert.ToDouble(currentRow["OHoursColumn"].ToString()) + workHours, 2);
                                    break;

                                #endregion
                            }

                            // Rows whose work center differs from the form's current one still
                            // count in the hour columns but also leave a remark. Each such row
                            // opens its own session to look up the place name.
                            int workCenterID = Convert.ToInt32(currentRequestRow["workCenterID"].ToString());

                            if (workCenterID != _workCenter.ID)
                            {
                                using (new IntegraDBAccess.Core.NHSession())
                                {
                                    integradbaccess.Domain.Gen_AdministrationItem place = new integradbaccess.DataAccess.Gen_AdministrationItemDao().GetEncryptedOrNot(workCenterID);

                                    // Remarks accumulate across the employee's rows, one text such
                                    // as "En Place: 7.5 h. " per foreign row. totalHours is
                                    // printed in the current culture's number format.
                                    currentRow["ExtraRemarksColumn"] = currentRow["ExtraRemarksColumn"].ToString() + "En " + place.Name + ": " + totalHours + " h. ";                                    
                                }
                            }

                            // Only a newly created row is added here; an existing row was changed
                            // in place.
                            if (!desvio)
                            {
                                returnDT.Rows.Add(currentRow);
                            }
                        }
                        else
                        {
                            // This path handles the very first source row, while the table is
                            // still empty. It builds a new row the same way as the not-found case
                            // above, except that its remark text starts with a space.
                            currentRow = returnDT.NewRow();

                            currentRow["EmpIDColumn"] = currentRequestRow["EmpID"];
                            currentRow["EmployeeNameColumn"] = currentRequestRow["EmpSurname"].ToString() + ", " + currentRequestRow["EmpName"].ToString();

                            if (String.IsNullOrEmpty(currentRequestRow["ExtraHoursPayed"].ToString()))
                            {
                                currentRow["ExtraPayedColumn"] = 0;
                            }
                            else
                            {
                                currentRow["ExtraPayedColumn"] = Math.Round(Convert.ToDouble(currentRequestRow["ExtraHoursPayed"].ToString()), 2);
                            }

                            currentRow["HoursInContractColumn"] = Math.Round(Convert.ToDouble(currentRequestRow["NumTotalHoursInContract"].ToString()), 2);                            

                            workHours = 0;
                            nightHours = 0;

                            workTime = Convert.ToDateTime(currentRequestRow["WorkTime"].ToString());
                            nightTime = Convert.ToDateTime(currentRequestRow["NightTime"].ToString());

                            numWorkDays = workTime.Day;
                            numWorkHours = workTime.Hour;
                            numWorkMinutes = workTime.Minute;

                            numNighDays = nightTime.Day;

                            numNighHours = nightTime.Hour;
                            numNighMinutes = nightTime.Minute;

                            // Same decoding as above: minutes contribute minutes/60, and each
                            // whole day beyond the first adds 24 hours.
                            workHours = (numWorkDays - 1) * 24 + numWorkHours + (1 - (60 - numWorkMinutes) / 60.0);
                            nightHours = (numNighDays - 1) * 24 + numNighHours + (1 - (60 - numNighMinutes) / 60.0);

                            workHours = Math.Round(workHours, 2);
                            nightHours = Math.Round(nightHours, 2);

                            double totalHours = workHours + nightHours;

                            // The work-hour columns are zeroed before the switch, so the totals
                            // pass finds numbers even when the day type matches no case.
                            currentRow["LHoursColumn"] = 0;
                            currentRow["WHoursColumn"] = 0;
                            currentRow["OHoursColumn"] = 0;
                            currentRow["NHoursColumn"] = Math.Round(nightHours, 2);

                            switch (currentRequestRow["TypeOfDay"].ToString())
                            {
                                #region Labour day

                                case "L":
                                    currentRow["LHoursColumn"] = Math.Round(workHours, 2);
                                    break;

                                #endregion

                                #region Weekend day

                                case "W":
                                    currentRow["WHoursColumn"] = Math.Round(workHours, 2);
                                    break;

                                #endregion

                                #region Off day

                                case "O":
                                    currentRow["OHoursColumn"] = Math.Round(workHours, 2);
                                    break;

                                #endregion
                            }

                            int workCenterID = Convert.ToInt32(currentRequestRow["workCenterID"].ToString());

                            // The same remark rule as above applies to rows from another work
                            // center.
                            if (workCenterID != _workCenter.ID)
                            {
                                using (new IntegraDBAccess.Core.NHSession())
                                {
                                    integradbaccess.Domain.Gen_AdministrationItem place = new integradbaccess.DataAccess.Gen_AdministrationItemDao().GetEncryptedOrNot(workCenterID);

                                    currentRow["ExtraRemarksColumn"] = currentRow["ExtraRemarksColumn"].ToString() + " En " + place.Name + ": " + totalHours + " h. ";
                                }
                            }

                            // The row is added only after all of its computed columns are set.
                            returnDT.Rows.Add(currentRow);
                        }
                    }

                    #region Calculo de totales

                    // This pass runs once over the merged rows after every source row has been
                    // folded in, so the totals reflect all of each employee's rows.
                    foreach (System.Data.DataRow dr in returnDT.Rows)
                    {
                        double total = 0.0;

                        // The total is the plain sum of the four hour columns. Each new row sets
                        // these columns, so they hold numbers when converted here.
                        total = Convert.ToDouble(dr["LHoursColumn"].ToString()) + Convert.ToDouble(dr["WHoursColumn"].ToString()) + Convert.ToDouble(dr["OHoursColumn"].ToString()) + Convert.ToDouble(dr["NHoursColumn"].ToString());

                        dr["TotalColumn"] = Math.Round(total, 2);

                        // The effective total weights off-day and night hours by 1.5. With L = 8,
                        // O = 4 and N = 2, the total is 14 and the effective total is 14 + 2 + 1 =
                        // 17.
                        dr["EffectiveTotalColumn"] = Math.Round((total + Convert.ToDouble(dr["OHoursColumn"].ToString()) * 0.5 + Convert.ToDouble(dr["NHoursColumn"].ToString()) * 0.5), 2);
                    }

                    #endregion
                }

                // This is set after the merge and totals, and also when the query returned no
                // rows.
                Program.SetProgressBarValue(0.7);

                return returnDT;
            }

            // This is reached only when _workingCalendar is null, and it returns the table with
            // columns and no rows.
            return returnDT;
        }
    }
}
