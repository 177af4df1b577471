/*
 * Builds the presence-control summary data for a date range: one row per week number and employee,
 * with day hours split by the source TypeOfDay code (L, W or O), night hours, contract hours and
 * text remarks. CreateScheduleSummaryTable first defines a fixed column schema. It then reads the
 * weekly schedule summary for the form's _workCenter and _workingCalendar inside an NHSession and
 * folds each source row into the matching output row, creating that row the first time the pair is
 * seen. Hours arrive encoded as DateTime values and are turned into decimal hours. Work done at a
 * center other than the form's gets a remark naming that center. A last pass computes a plain
 * total and a weighted effective total for each row, and the form's progress bar is moved to 0.5
 * and then 0.7 along the way.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Excel;

using IntegraDBAccess.Core;
using Neo;
using Neo.forms;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinSchedule;

namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlForm : Form
    {
        #region functions
        //Method to create Presence Control Table
        private DataTable CreateScheduleSummaryTable(DateTime begin, DateTime end)
        {

            Log.Write("PresenceControlForm.CreateScheduleSummaryTable()");
            // A single DataColumn variable is reused, but each column gets a fresh instance before
            // it is configured, because adding an instance that already belongs to the table
            // throws.
            DataTable tbUnifiedSummary = new DataTable();
            DataColumn dcColumn = new DataColumn();

            #region Table columns

            // The column names set here are the keys the fill loop below reads and writes, so
            // renaming one means changing every dr[...] access. Captions come from the form's
            // localized label fields. The week number is Int32; the ID, name, function, row type
            // and remarks are strings; all hour and percentage figures are Double.
            dcColumn.DataType = System.Type.GetType("System.Int32");
            dcColumn.ColumnName = "WeekNumberColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblWeekNumberColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);

            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.String");
            dcColumn.ColumnName = "EmpIDColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblEmpIDColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);
            dcColumn = new DataColumn();

            dcColumn.DataType = System.Type.GetType("System.String");
            dcColumn.ColumnName = "EmployeeNameColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblEmpNameColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);

            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.String");
            dcColumn.ColumnName = "GenericFunctionColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblGenericJobColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);

            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.String");
            dcColumn.ColumnName = "TypeOfRowColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblTypeOfRowColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);

            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.Double");
            dcColumn.ColumnName = "LHoursColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblLHoursColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);

            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.Double");
            dcColumn.ColumnName = "WHoursColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblWHoursColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);

            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.Double");
            dcColumn.ColumnName = "OHoursColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblOHoursColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);

            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.Double");
            dcColumn.ColumnName = "NHoursColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblNHoursColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);

            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.Double");
            dcColumn.ColumnName = "TotalColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblTotalColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);

            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.Double");
            dcColumn.ColumnName = "EffectiveTotalColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblEffectiveTotalColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);

            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.Double");
            dcColumn.ColumnName = "WorkingPercentageColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblWorkingPercentageColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);


                // HoursInContractColumn is set once per week and employee, from the first source
                // row seen for that pair; later source rows for the same pair do not change it.
                dcColumn = new DataColumn();
                dcColumn.DataType = System.Type.GetType("System.Double");
                dcColumn.ColumnName = "HoursInContractColumn";
                dcColumn.Caption = PresenceControlForm_lbl_lblHoursInContractColumn_Caption;
                tbUnifiedSummary.Columns.Add(dcColumn);

                dcColumn = new DataColumn();
                dcColumn.DataType = System.Type.GetType("System.Double");
                dcColumn.ColumnName = "ExtraHoursColumn";
                dcColumn.Caption = PresenceControlForm_lbl_lblExtraColumn_Caption;
                tbUnifiedSummary.Columns.Add(dcColumn);

            // Remarks hold newline-separated messages appended by the fill loop. On a new row the
            // column starts as DBNull, whose ToString gives an empty string, which is what the
            // IsNullOrEmpty checks below rely on.
            dcColumn = new DataColumn();
            dcColumn.DataType = System.Type.GetType("System.String");
            dcColumn.ColumnName = "RemarksSummaryColumn";
            dcColumn.Caption = PresenceControlForm_lbl_lblRemarksColumn_Caption;
            tbUnifiedSummary.Columns.Add(dcColumn);
            #endregion

            #region Fill the table


            // Without a working calendar, no query is made and the caller gets the empty table
            // with its full schema, so a bound grid still sees every column; the progress bar is
            // then not advanced to 0.7.
            if (_workingCalendar != null)
            {
                DataTable summary;
                using (NHSession session = new NHSession())
                {
                    // The weekly summary is fetched for the begin-end range, limited to the form's
                    // current work center and calendar IDs, so _workCenter must be set as well.
                    // This session is disposed right after the call, and every later lookup opens
                    // its own short session.
                    summary = new Orh_Sch_EmployeeScheduleRequestDao().GetWeeklySummary(begin, end, _workCenter.ID, _workingCalendar.ID);
                }

                Program.SetProgressBarValue(0.5);


                // A null or empty result skips both the merge loop and the totals pass but still
                // reaches the 0.7 progress step.
                if (summary != null && summary.Rows.Count > 0)
                {
                    string strRemarks;
                    DataRow dr;
                    int iCountTable;
                    Boolean bFoundEmployeeBlock;
                    double dConvHours;
                    foreach (DataRow drSummary in summary.Rows)
                    {
                        // The else branch below handles the very first source row, when there is
                        // nothing to search yet; both branches apply the same hour and remark
                        // rules.
                        if (tbUnifiedSummary.Rows.Count > 0)
                        {
                            iCountTable = 0;
                            bFoundEmployeeBlock = false;
                            // Linear search for an existing row with the same week number and
                            // employee ID, compared as strings. iCountTable ends as the index of
                            // the match, which is meaningful only when bFoundEmployeeBlock is
                            // true. Because of this search, source rows for one employee and week
                            // may come in any order and still merge into a single output row.
                            foreach (DataRow drScheduleSummary in tbUnifiedSummary.Rows)
                            {
                                if (drScheduleSummary["WeekNumberColumn"].ToString() == drSummary["WeekNumber"].ToString() && drScheduleSummary["EmpIDColumn"].ToString() == drSummary["EmpID"].ToString())
                                {
                                    bFoundEmployeeBlock = true;
                                    break;
                                }
                                iCountTable++;
                            }
                            if (bFoundEmployeeBlock)
                                dr = tbUnifiedSummary.Rows[iCountTable];
                            else
                            {
                                // A new row takes its descriptive fields from this first source
                                // row. The generic function falls back to the localized
                                // no-generic-job label when GenericJobName is null or empty.
                                dr = tbUnifiedSummary.NewRow();
                                if (!String.IsNullOrEmpty(drSummary["GenericJobName"].ToString()))
                                    dr["GenericFunctionColumn"] = drSummary["GenericJobName"].ToString();
                                else
                                    dr["GenericFunctionColumn"] = PresenceControlForm_lbl_lblNoGenericJob;



                                    dConvHours = Convert.ToDouble(drSummary["NumTotalHoursInContract"].ToString());
                                    dr["HoursInContractColumn"] = dConvHours;




                                // The belongs-to remark is written only when the employee's own
                                // center differs both from this source row's center and from the
                                // form's center. For example, EmpWorkCenter 5 with workCenterID 5
                                // gives no remark. EmpWorkCenter 5, workCenterID 7 and form center
                                // 7 also gives none. Only a case such as 5, 7 and form center 9
                                // writes it.
                                if (drSummary["EmpWorkCenter"].ToString() != drSummary["workCenterID"].ToString() && Convert.ToInt32(drSummary["EmpWorkCenter"].ToString()) != _workCenter.ID)
                                {
                                    using (NHSession session2 = new NHSession())
                                    {
                                        // The center named in the remark comes from the loaded
                                        // employee entity's WorkCenter, not from the EmpWorkCenter
                                        // column. The remark is assigned rather than appended, so
                                        // it is always the first line of the row's remarks, and it
                                        // is set only when the row is created.
                                        Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(drSummary["EmpID"].ToString()));
                                        int idparent = emp.WorkCenter.ID;
                                        Gen_AdministrationItem encryptedwc = new Gen_AdministrationItemDao().GetEncryptedOrNot(idparent);
                                        // The item returned by GetEncryptedOrNot supplies the Name
                                        // that replaces the $CENTER$ placeholder in the localized
                                        // template.
                                        strRemarks = PresenceControlForm_str_strBelongsTo.Replace("$CENTER$", encryptedwc.Name);
                                        dr["RemarksSummaryColumn"] = strRemarks;
                                    }
                                }

                            }
                            // Key and name fields are written on every merge. For a matched row
                            // they receive the same values that matched. The name is formatted as
                            // surname, comma, first name.
                            dr["WeekNumberColumn"] = drSummary["WeekNumber"];
                            dr["EmpIDColumn"] = drSummary["EmpID"];
                            dr["EmployeeNameColumn"] = drSummary["EmpSurname"].ToString() + ", " + drSummary["EmpName"].ToString();

                            // Every row produced by this method is tagged with the planning
                            // row-type label.
                            dr["TypeOfRowColumn"] = PresenceControlForm_str_strPlanning;

                            double dHoursL = 0;
                            double dHoursO = 0;

                            // WorkTime and NightTime carry durations encoded as date-times. The
                            // day of month counts whole 24-hour blocks beyond the first, and the
                            // time of day adds the rest; seconds are not used.
                            DateTime dtWorkTime = Convert.ToDateTime(drSummary["WorkTime"].ToString());
                            DateTime dtNightTime = Convert.ToDateTime(drSummary["NightTime"].ToString());
                            int days = dtWorkTime.Day;
                            int hora = dtWorkTime.Hour;
                            int mins = dtWorkTime.Minute;
                            int days2 = dtNightTime.Day;
                            int hora2 = dtNightTime.Hour;
                            int mins2 = dtNightTime.Minute;
                            // The expression reduces to (Day - 1) * 24 + Hour + Minute / 60. For
                            // example, day 2 at 03:30 gives 24 + 3 + 0.5 = 27.5 hours, and day 1
                            // at 07:45 gives 7.75.
                            dHoursL = ((days - 1) * 24) + hora + (1 - ((60 - mins) / 60.0));
                            dHoursO = ((days2 - 1) * 24) + hora2 + (1 - ((60 - mins2) / 60.0));

                            // Rounded to two decimals before any use, so sums and remark texts
                            // see, for example, 8.33 for day 1 at 08:20 rather than 8.333….
                            dHoursL = Math.Round(dHoursL, 2);
                            dHoursO = Math.Round(dHoursO, 2);

                            // A new row starts L, W and O at zero so that the switch below can add
                            // to them, and the night hours go straight into NHoursColumn. On a
                            // matched row, this source row's night hours are added to the stored
                            // value, which is read back through its string form.
                            if (!bFoundEmployeeBlock)
                            {
                                dr["LHoursColumn"] = 0;
                                dr["WHoursColumn"] = 0;
                                dr["OHoursColumn"] = 0;
                                dr["NHoursColumn"] = Math.Round(dHoursO, 2);
                            }
                            else
                            {
                                dr["NHoursColumn"] = Math.Round(Convert.ToDouble(dr["NHoursColumn"].ToString()) + dHoursO, 2);
                            }


                            // workCenterID is the center of this source row. It drives the
                            // other-center remarks and is separate from the employee's own center
                            // used for the belongs-to remark.
                            int wcID = Convert.ToInt32(drSummary["workCenterID"].ToString());
                            // TypeOfDay selects which column receives the day hours dHoursL. Any
                            // code other than L, W or O adds no day hours, although the night
                            // hours were already counted and the night remark below still applies.
                            switch (drSummary["TypeOfDay"].ToString())
                            {

                                case "L":
                                    // Adds to the running value; for example, a stored 16.5 plus 8
                                    // gives 24.5, rounded again to two decimals.
                                    dr["LHoursColumn"] = Math.Round(Convert.ToDouble(dr["LHoursColumn"].ToString()) + dHoursL, 2);
                                    // A remark is appended only for nonzero hours at a different
                                    // center. $CENTER$ and $HOURS$ in the localized template are
                                    // replaced with the center name and the hours, formatted with
                                    // the current culture.
                                    if (wcID != _workCenter.ID && dHoursL != 0)
                                    {
                                        using (NHSession session2 = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenterItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(wcID);
                                            strRemarks = PresenceControlForm_lbl_lblEmployeeInOtherCenterLab;
                                            strRemarks = strRemarks.Replace("$CENTER$", workCenterItem.Name);
                                            strRemarks = strRemarks.Replace("$HOURS$", dHoursL.ToString());
                                            // Remarks accumulate one per line, so each source row
                                            // for the same employee and week can add its own line
                                            // after any belongs-to remark.
                                            if (!String.IsNullOrEmpty(dr["RemarksSummaryColumn"].ToString()))
                                                dr["RemarksSummaryColumn"] = dr["RemarksSummaryColumn"].ToString() + "\n" + strRemarks;
                                            else
                                                dr["RemarksSummaryColumn"] = strRemarks;
                                        }
                                    }
                                    break;

                                // Same rule as the L case, but for WHoursColumn and its own remark
                                // template.
                                case "W":
                                    dr["WHoursColumn"] = Math.Round(Convert.ToDouble(dr["WHoursColumn"].ToString()) + dHoursL, 2);
                                    if (wcID != _workCenter.ID && dHoursL != 0)
                                    {
                                        using (NHSession session2 = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenterItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(wcID);
                                            strRemarks = PresenceControlForm_lbl_lblEmployeeInOtherCenterFinde;
                                            strRemarks = strRemarks.Replace("$CENTER$", workCenterItem.Name);
                                            strRemarks = strRemarks.Replace("$HOURS$", dHoursL.ToString());
                                            if (!String.IsNullOrEmpty(dr["RemarksSummaryColumn"].ToString()))
                                                dr["RemarksSummaryColumn"] = dr["RemarksSummaryColumn"].ToString() + "\n" + strRemarks;
                                            else
                                                dr["RemarksSummaryColumn"] = strRemarks;
                                        }
                                    }
                                    break;

                                // Same rule again, for OHoursColumn and its template.
                                case "O":
                                    dr["OHoursColumn"] = Math.Round(Convert.ToDouble(dr["OHoursColumn"].ToString()) + dHoursL, 2);
                                    if (wcID != _workCenter.ID && dHoursL != 0)
                                    {
                                        using (NHSession session2 = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenterItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(wcID);
                                            strRemarks = PresenceControlForm_lbl_lblEmployeeInOtherCenterFest;
                                            strRemarks = strRemarks.Replace("$CENTER$", workCenterItem.Name);
                                            strRemarks = strRemarks.Replace("$HOURS$", dHoursL.ToString());
                                            if (!String.IsNullOrEmpty(dr["RemarksSummaryColumn"].ToString()))
                                                dr["RemarksSummaryColumn"] = dr["RemarksSummaryColumn"].ToString() + "\n" + strRemarks;
                                            else
                                                dr["RemarksSummaryColumn"] = strRemarks;
                                        }
                                    }
                                    break;
                            }

                            // Night hours at another center get their own remark whatever the
                            // TypeOfDay, using dHoursO instead of dHoursL.
                            if (dHoursO != 0 && wcID != _workCenter.ID)
                            {
                                using (NHSession session2 = new NHSession())
                                {
                                    Gen_AdministrationItem workCenterItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(wcID);
                                    strRemarks = PresenceControlForm_lbl_lblEmployeeInOtherCenterNoct;
                                    strRemarks = strRemarks.Replace("$CENTER$", workCenterItem.Name);
                                    strRemarks = strRemarks.Replace("$HOURS$", dHoursO.ToString());
                                    if (!String.IsNullOrEmpty(dr["RemarksSummaryColumn"].ToString()))
                                        dr["RemarksSummaryColumn"] = dr["RemarksSummaryColumn"].ToString() + "\n" + strRemarks;
                                    else
                                        dr["RemarksSummaryColumn"] = strRemarks;
                                }
                            }


                            // Only a newly created row is added, after all its fields are set. A
                            // matched row is already in the table and was edited in place.
                            if (!bFoundEmployeeBlock)
                                tbUnifiedSummary.Rows.Add(dr);

                            }
                        else
                        {
                            // This is the first source row. It is built with the same rules as a
                            // new row in the search branch. The one difference is that day hours
                            // are assigned rather than added, because L, W and O were just set to
                            // zero.
                            dr = tbUnifiedSummary.NewRow();
                            dr["WeekNumberColumn"] = drSummary["WeekNumber"];
                            dr["EmpIDColumn"] = drSummary["EmpID"];
                            dr["EmployeeNameColumn"] = drSummary["EmpSurname"].ToString() + ", " + drSummary["EmpName"].ToString();
                            dr["TypeOfRowColumn"] = PresenceControlForm_str_strPlanning;
                            if (!String.IsNullOrEmpty(drSummary["GenericJobName"].ToString()))
                                dr["GenericFunctionColumn"] = drSummary["GenericJobName"].ToString();
                            else
                                dr["GenericFunctionColumn"] = PresenceControlForm_lbl_lblNoGenericJob;

                            // Contract hours are parsed here and stored after the belongs-to
                            // check; an empty value throws, as in the search branch.
                            double hoursInContract = Convert.ToDouble(drSummary["NumTotalHoursInContract"].ToString());



                            // Same belongs-to condition as for new rows in the search branch: the
                            // employee's center must differ from both the row's center and the
                            // form's center.
                            if (drSummary["EmpWorkCenter"].ToString() != drSummary["workCenterID"].ToString() && Convert.ToInt32(drSummary["EmpWorkCenter"].ToString()) != _workCenter.ID)
                            {
                                using (NHSession session2 = new NHSession())
                                {
                                    Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(drSummary["EmpID"].ToString()));
                                    int idparent = emp.WorkCenter.ID;
                                    Gen_AdministrationItem encryptedwc = new Gen_AdministrationItemDao().GetEncryptedOrNot(idparent);
                                    strRemarks = PresenceControlForm_str_strBelongsTo.Replace("$CENTER$", encryptedwc.Name);
                                    dr["RemarksSummaryColumn"] = strRemarks;
                                }
                            }

                            dr["HoursInContractColumn"] = hoursInContract;
                            double dHoursL = 0;
                            double dHoursO = 0;

                            DateTime dtWorkTime = Convert.ToDateTime(drSummary["WorkTime"].ToString());
                            DateTime dtNightTime = Convert.ToDateTime(drSummary["NightTime"].ToString());
                            int days = dtWorkTime.Day;
                            int hora = dtWorkTime.Hour;
                            int mins = dtWorkTime.Minute;
                            int days2 = dtNightTime.Day;
                            int hora2 = dtNightTime.Hour;
                            int mins2 = dtNightTime.Minute;
                            // Same DateTime-to-hours decoding as above; for example, day 1 at
                            // 00:00 yields 0, which later suppresses the other-center remarks.
                            dHoursL = ((days - 1) * 24) + hora + (1 - ((60 - mins) / 60.0));
                            dHoursO = ((days2 - 1) * 24) + hora2 + (1 - ((60 - mins2) / 60.0));
                            dHoursL = Math.Round(dHoursL, 2);
                            dHoursO = Math.Round(dHoursO, 2);
                            dr["LHoursColumn"] = 0;
                            dr["WHoursColumn"] = 0;
                            dr["OHoursColumn"] = 0;
                            dr["NHoursColumn"] = Math.Round(dHoursO, 2);

                            int wcID = Convert.ToInt32(drSummary["workCenterID"].ToString());
                            switch (drSummary["TypeOfDay"].ToString())
                            {

                                case "L":
                                    // Plain assignment is enough here because the column was just
                                    // zeroed.
                                    dr["LHoursColumn"] = Math.Round(dHoursL, 2);
                                    if (wcID != _workCenter.ID && dHoursL != 0)
                                    {
                                        using (NHSession session2 = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenterItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(wcID);
                                            strRemarks = PresenceControlForm_lbl_lblEmployeeInOtherCenterLab;
                                            strRemarks = strRemarks.Replace("$CENTER$", workCenterItem.Name);
                                            strRemarks = strRemarks.Replace("$HOURS$", dHoursL.ToString());
                                            if (!String.IsNullOrEmpty(dr["RemarksSummaryColumn"].ToString()))
                                                dr["RemarksSummaryColumn"] = dr["RemarksSummaryColumn"].ToString() + "\n" + strRemarks;
                                            else
                                                dr["RemarksSummaryColumn"] = strRemarks;
                                        }
                                    }
                                    break;

                                case "W":
                                    dr["WHoursColumn"] = Math.Round(dHoursL, 2);
                                    if (wcID != _workCenter.ID && dHoursL != 0)
                                    {
                                        using (NHSession session2 = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenterItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(wcID);
                                            strRemarks = PresenceControlForm_lbl_lblEmployeeInOtherCenterFinde;
                                            strRemarks = strRemarks.Replace("$CENTER$", workCenterItem.Name);
                                            strRemarks = strRemarks.Replace("$HOURS$", dHoursL.ToString());
                                            if (!String.IsNullOrEmpty(dr["RemarksSummaryColumn"].ToString()))
                                                dr["RemarksSummaryColumn"] = dr["RemarksSummaryColumn"].ToString() + "\n" + strRemarks;
                                            else
                                                dr["RemarksSummaryColumn"] = strRemarks;
                                        }
                                    }
                                    break;

                                case "O":
                                    dr["OHoursColumn"] = Math.Round(dHoursL, 2);
                                    if (wcID != _workCenter.ID && dHoursL != 0)
                                    {
                                        using (NHSession session2 = new NHSession())
                                        {
                                            Gen_AdministrationItem workCenterItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(wcID);
                                            strRemarks = PresenceControlForm_lbl_lblEmployeeInOtherCenterFest;
                                            strRemarks = strRemarks.Replace("$CENTER$", workCenterItem.Name);
                                            strRemarks = strRemarks.Replace("$HOURS$", dHoursL.ToString());
                                            if (!String.IsNullOrEmpty(dr["RemarksSummaryColumn"].ToString()))
                                                dr["RemarksSummaryColumn"] = dr["RemarksSummaryColumn"].ToString() + "\n" + strRemarks;
                                            else
                                                dr["RemarksSummaryColumn"] = strRemarks;
                                        }
                                    }
                                    break;
                            }

                            // The night remark rule is the same as in the search branch: nonzero
                            // dHoursO at a center other than the form's.
                            if (dHoursO != 0 && wcID != _workCenter.ID)
                            {
                                using (NHSession session2 = new NHSession())
                                {
                                    Gen_AdministrationItem workCenterItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(wcID);
                                    strRemarks = PresenceControlForm_lbl_lblEmployeeInOtherCenterNoct;
                                    strRemarks = strRemarks.Replace("$CENTER$", workCenterItem.Name);
                                    strRemarks = strRemarks.Replace("$HOURS$", dHoursO.ToString());
                                    if (!String.IsNullOrEmpty(dr["RemarksSummaryColumn"].ToString()))
                                        dr["RemarksSummaryColumn"] = dr["RemarksSummaryColumn"].ToString() + "\n" + strRemarks;
                                    else
                                        dr["RemarksSummaryColumn"] = strRemarks;
                                }
                            }
                            // Adding this first row makes every later source row go through the
                            // search branch.
                            tbUnifiedSummary.Rows.Add(dr);
                        }
                    }

                    // Totals are computed only after every source row has been merged, because a
                    // row's hour columns can keep growing until the last source row is processed.
                    foreach (DataRow drPresenceControlSummary in tbUnifiedSummary.Rows)
                    {
                        double dblTotalHours = 0;
                        // The total is the plain sum of the four hour columns. Each value is read
                        // back through its string form, so all four must be non-null; every row
                        // created above sets them.
                        dblTotalHours = Convert.ToDouble(drPresenceControlSummary["LHoursColumn"].ToString()) + Convert.ToDouble(drPresenceControlSummary["WHoursColumn"].ToString()) + Convert.ToDouble(drPresenceControlSummary["OHoursColumn"].ToString()) + Convert.ToDouble(drPresenceControlSummary["NHoursColumn"].ToString());

                        drPresenceControlSummary["TotalColumn"] = Math.Round(dblTotalHours, 2);
                        // The effective total weights O and night hours at 1.5 by adding half of
                        // each on top of the plain total. For example, L 8, W 0, O 4 and N 2 give
                        // a total of 14 and an effective total of 14 + 2 + 1 = 17.
                        drPresenceControlSummary["EffectiveTotalColumn"] = Math.Round(dblTotalHours + Convert.ToDouble(drPresenceControlSummary["OHoursColumn"].ToString()) * 0.5 + Convert.ToDouble(drPresenceControlSummary["NHoursColumn"].ToString()) * 0.5, 2);
                    }
                }
                // Reached whether or not the query returned rows, as long as a working calendar
                // exists.
                Program.SetProgressBarValue(0.7);

                return tbUnifiedSummary;
            }
            else
            {
                // Without a working calendar, only the column schema is returned.
                return tbUnifiedSummary;
            }
            #endregion
        }


        #endregion
    }
}
