/*
 * Loads the development plans of the selected period into the third grid of the development plan
 * form, lets the user switch its grouping or export it to Excel, and writes flagged rows back.
 * BindGrid3 reads the plans through a DAO inside an NHSession, copies each source row into a
 * DataTable built here, binds that table and then sets column widths, activation, styles and the
 * default grouping. SaveGrid3 walks the bound data rows and updates or deletes the stored plan of
 * each row whose Flag cell is "U" or "X". _settingGrid3Info is held true while BindGrid3 or the
 * export changes the grid in code and is reset to false when each finishes.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZalnoTra;
using NeoUtils;
using IntegraDBAccess.Core;
using IntegraDBAccess.DataAccess;
using integradbaccess.DataAccess;
using integradbaccess.util;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Neo.Properties;
using integradbaccess.Domain;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.orh.development
{
    /// <summary>
    /// Form for the Development Plans.
    /// Plan Dalbetro window on Development Tab
    /// </summary>
    public partial class DevelopmentPlanDalbetroForm : Form
    {


        #region Atributes



        #endregion

        #region Events

        /// <summary>
        /// Export the grid to an Excel file
        /// </summary>
        private void neoUltraGrid3_exportToExcelEvent(object sender, System.EventArgs e)
        {
            Log.Write("JobForm.neoUltraGrid3_exportToExcelEvent", Log.DEBUG);

            // Avoid changed event when export to excel
            _settingGrid3Info = true;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Only .xls is offered, and the dialog opens on the user's desktop folder.
            saveFileDialog.Filter = "Excel(*.xls)|*.xls";
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // Cancelling the dialog skips the export and the column hiding, but the flag is still
            // reset at the end of the method.
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The twelve one-letter B/M/A/E level columns are hidden only for the export and
                // are shown again after this try/catch, whether the export succeeded or failed.
                try
                {
                    // Exclude invisible columns
                    neoUltraGrid3.Column("EmpBasicLevel").Hidden = true;
                    neoUltraGrid3.Column("EmpMediumLevel").Hidden = true;
                    neoUltraGrid3.Column("EmpAdvancedLevel").Hidden = true;
                    neoUltraGrid3.Column("EmpExpertLevel").Hidden = true;
                    neoUltraGrid3.Column("JobBasicLevel").Hidden = true;
                    neoUltraGrid3.Column("JobMediumLevel").Hidden = true;
                    neoUltraGrid3.Column("JobAdvancedLevel").Hidden = true;
                    neoUltraGrid3.Column("JobExpertLevel").Hidden = true;
                    neoUltraGrid3.Column("ReachedBasicLevel").Hidden = true;
                    neoUltraGrid3.Column("ReachedMediumLevel").Hidden = true;
                    neoUltraGrid3.Column("ReachedAdvancedLevel").Hidden = true;
                    neoUltraGrid3.Column("ReachedExpertLevel").Hidden = true;

                    // The file is written before the user is asked anything, so a No answer below
                    // still leaves the saved file on disk.
                    neoUltraGrid3.ExportToExcel(saveFileDialog.FileName);
                    // Only a Yes answer opens the file; any other result ends the export here.
                    if (NeoMessage.Show(2, Program.AppName, "",
                        DevelopmentPlanDalbetroForm_message_confirmOpenExcelFile, this,
                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The existence check means nothing is launched when no file was written
                        // at the chosen path.
                        if (File.Exists(saveFileDialog.FileName))
                        {
                            // No program is named here; the saved .xls path itself is started, so
                            // the program it opens in is chosen by the system's file association.
                            Process p = new Process();
                            p.StartInfo.FileName = saveFileDialog.FileName;
                            p.Start();
                        }
                    }

                }
                catch
                {
                    // Any exception from hiding the columns, writing the file or starting the
                    // process lands here, so a failed launch reports the same failure message as a
                    // failed export.
                    NeoMessage.Show(1, Program.AppName, "",
                        DevelopmentPlanDalbetroForm_message_ExportToImageFAIL, this,
                        MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    Log.Write("JobForm_btnSalaryChartExportImage_Click: error al exportar la grafica", Log.ERROR);
                }

                // Add hidden columns
                neoUltraGrid3.Column("EmpBasicLevel").Hidden = false;
                neoUltraGrid3.Column("EmpMediumLevel").Hidden = false;
                neoUltraGrid3.Column("EmpAdvancedLevel").Hidden = false;
                neoUltraGrid3.Column("EmpExpertLevel").Hidden = false;
                neoUltraGrid3.Column("JobBasicLevel").Hidden = false;
                neoUltraGrid3.Column("JobMediumLevel").Hidden = false;
                neoUltraGrid3.Column("JobAdvancedLevel").Hidden = false;
                neoUltraGrid3.Column("JobExpertLevel").Hidden = false;
                neoUltraGrid3.Column("ReachedBasicLevel").Hidden = false;
                neoUltraGrid3.Column("ReachedMediumLevel").Hidden = false;
                neoUltraGrid3.Column("ReachedAdvancedLevel").Hidden = false;
                neoUltraGrid3.Column("ReachedExpertLevel").Hidden = false;
            }

            // Allow changed events
            _settingGrid3Info = false;
        }

        /// <summary>
        /// Toggles the grid grouping between employee and competence by replacing only the first
        /// sorted column of band 0, and relabels the button to match.
        /// </summary>
        private void btnGroupByGrid3_Click(object sender, System.EventArgs e)
        {
            Log.Write("DevelopmentPlanDalbetroForm.btnGroupByGrid3_Click()", Log.DEBUG);
            

            // Change group by
            if (neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns.Count > 0)
            {
                // Only the key of the first sorted column is checked: Employee is swapped for
                // CompName, and any other key, not just CompName, is swapped for Employee.
                if (neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns[0].Key == "Employee")
                {
                    neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns.RemoveAt(0);
                    // Add(key, false, true) adds the column ascending and as a group-by column, so
                    // the rows are regrouped under it rather than only sorted.
                    neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns.Add("CompName", false, true);

                    // Change button text
                    btnGroupByGrid3.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person;
                }
                else
                {
                    neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns.RemoveAt(0);
                    neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, true);

                    // Change button text
                    btnGroupByGrid3.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Competence;
                }
            }
            else // Set employee as default GroupBy
            {
                // With no sorted column at all, the grid falls back to grouping by Employee.
                neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, true);

                // Change button text
                btnGroupByGrid3.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person;
            }
            // Regrouping rebuilds the group rows, so everything is expanded again to keep every
            // data row visible.
            neoUltraGrid3.Rows.ExpandAll(true);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Bind data to grid3
        /// </summary>
        private void BindGrid3()
        {
            // Rebuilds grid3 from the database for the period in the toolbar combo, and clears
            // _grid3Modified because the freshly loaded rows carry no pending edits.
            Log.Write("DevelopmentPlanDalbetroForm.BindGrid3()", Log.DEBUG);
            _settingGrid3Info = true;
            _grid3Modified = false;

            Program.SetProgressBarValue(0.45);

            DataTable plans = new DataTable();
            // The period combo must have a selected item whose text is an integer, for example
            // "7", or the Convert.ToInt32 call below throws before any query runs.
            ComboBoxTool cmbPeriod = (ComboBoxTool)ultraToolbarsManager1.Tools["cmbPeriod"];

            using (new NHSession())
            {
                // The DAO query runs inside the NHSession scope, which is disposed as soon as the
                // table is returned.
                plans = new Orh_Dev_DevelopmentPlanDalbetroDao().ListByPeriod(Convert.ToInt32(cmbPeriod.SelectedItem.ToString()));
            }

            Program.SetProgressBarValue(0.65);

            // Create new temp table
            DataTable temp = new DataTable();

            // Every column except EvalDate keeps the default string type of DataColumn, so values
            // copied in from the plans table are stored as text.
            DataColumn column;

            column = new DataColumn();
            // PlanID, EmpID and CompID carry no captions because they are hidden below; SaveGrid3
            // reads PlanID back from the grid to find the stored plan.
            column.ColumnName = "PlanID";
            temp.Columns.Add(column);

            column = new DataColumn();
            column = new DataColumn();
            column.ColumnName = "EmpID";
            temp.Columns.Add(column);

            column = new DataColumn();
            column = new DataColumn();
            column.ColumnName = "CompID";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "CompName";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_Competence;
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Employee";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_Employee;
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpLevel";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobLevel";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpLevelAfterPlan";
            temp.Columns.Add(column);

            column = new DataColumn();
            // The twelve Basic/Medium/Advanced/Expert columns, captioned B, M, A and E, are not
            // filled by the copy loop in this method, so they start empty.
            column.ColumnName = "EmpBasicLevel";
            column.Caption = "B";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpMediumLevel";
            column.Caption = "M";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpAdvancedLevel";
            column.Caption = "A";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpExpertLevel";
            column.Caption = "E";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpLevelName";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_EmpLevel;
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobBasicLevel";
            column.Caption = "B";
            temp.Columns.Add(column);
            
            column = new DataColumn();
            column.ColumnName = "JobMediumLevel";
            column.Caption = "M";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobAdvancedLevel";
            column.Caption = "A";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobExpertLevel";
            column.Caption = "E";
            temp.Columns.Add(column);
            
            column = new DataColumn();
            column.ColumnName = "JobLevelName";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_JobLevel;
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Details";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_Details;
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ObtainedResults";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_ObtainedResults;
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EvalDate";
            // EvalDate is the only column typed DateTime, which lets the drop-down calendar style
            // set below work on real dates.
            column.DataType = typeof(DateTime);
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_EvalDate;
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ReachedBasicLevel";
            column.Caption = "B";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ReachedMediumLevel";
            column.Caption = "M";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ReachedAdvancedLevel";
            column.Caption = "A";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ReachedExpertLevel";
            column.Caption = "E";
            temp.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ReachedLevelName";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_ReachedLevel;
            temp.Columns.Add(column);

            column = new DataColumn();
            // UpdateProfile holds no data; it is turned into an always-visible button column
            // further down, so its caption is left blank.
            column.ColumnName = "UpdateProfile";
            column.Caption = "";
            temp.Columns.Add(column);

            column = new DataColumn();
            // Flag marks the pending action of a row, and SaveGrid3 acts only on "U" (update) and
            // "X" (delete).
            column.ColumnName = "Flag";
            column.Caption = "Flag";
            temp.Columns.Add(column);

            foreach (DataRow plan in plans.Rows)
            {
                // Each plan row becomes one grid row, and the source columns are renamed on the
                // way in.
                DataRow row = temp.NewRow();

                row["PlanID"] = plan["PlanID"];
                row["EmpID"] = plan["EmpID"];
                // The display name is built as "Surname, Name" from the two source fields.
                row["Employee"] = plan["EmpSurname"] + ", " + plan["EmpName"];
                row["CompID"] = plan["CompID"];
                row["CompName"] = plan["CompName"];
                row["EmpLevel"] = plan["EmpLevel"];
                row["JobLevel"] = plan["JobLevel"];
                row["ObtainedResults"] = plan["ObtainedResults"];
                row["EmpLevelAfterPlan"] = plan["EmpLevelAfterPlan"];
                // Rows start with an empty Flag, so SaveGrid3 skips them until the flag is set to
                // U or X.
                row["Flag"] = "";
                // The source column is named Date while the grid column is EvalDate.
                row["EvalDate"] = plan["Date"];

                // Details gets the compromise text when either profile indicator reads "0"; a
                // DBNull indicator turns into an empty string, so it does not count as "0", and
                // Details then stays empty.
                if (plan["CompInPersonProfile"].ToString() == "0" || plan["CompInEmpJobsProfile"].ToString() == "0")
                {
                    row["Details"] = DevelopmentPlanDalbetroForm_str_strIsACompromise;
                }

                temp.Rows.Add(row);
            }

            Program.SetProgressBarValue(0.75);

            // The column setup below runs only after binding, because the grid columns it
            // addresses by key exist only once DataSource is set.
            neoUltraGrid3.DataSource = temp;

            // ExtendLastColumn stretches the last visible column to fill any spare grid width.
            neoUltraGrid3.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            neoUltraGrid3.Column("CompName").Width = 220;
            neoUltraGrid3.Column("Employee").Width = 180;
            neoUltraGrid3.Column("EmpBasicLevel").Width = 18;
            neoUltraGrid3.Column("EmpMediumLevel").Width = 18;
            neoUltraGrid3.Column("EmpAdvancedLevel").Width = 18;
            neoUltraGrid3.Column("EmpExpertLevel").Width = 18;
            neoUltraGrid3.Column("JobBasicLevel").Width = 18;
            neoUltraGrid3.Column("JobMediumLevel").Width = 18;
            neoUltraGrid3.Column("JobAdvancedLevel").Width = 18;
            neoUltraGrid3.Column("JobExpertLevel").Width = 18;
            neoUltraGrid3.Column("ReachedBasicLevel").Width = 18;
            neoUltraGrid3.Column("ReachedMediumLevel").Width = 18;
            neoUltraGrid3.Column("ReachedAdvancedLevel").Width = 18;
            neoUltraGrid3.Column("ReachedExpertLevel").Width = 18;
            neoUltraGrid3.Column("ObtainedResults").Width = 200;
            neoUltraGrid3.Column("UpdateProfile").Width = 100;
            neoUltraGrid3.Column("Details").Width = 120;
            
            neoUltraGrid3.Column("EmpBasicLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

            // Lock all columns
            foreach (UltraGridColumn col in neoUltraGrid3.Grid.DisplayLayout.Bands[0].Columns) 
            {
                col.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
                col.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
                col.CellActivation = Activation.Disabled;
                col.Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            }

            // Hidden columns
            neoUltraGrid3.SetHiddenColumns(new string[] {
                                                        "PlanID",
                                                        "EmpID",     
                                                        "JobLevel",     
                                                        "EmpLevel",
                                                        "EmpLevelAfterPlan",
                                                        "CompID",
                                                        "Flag"}, true);

            // Editable columns
            neoUltraGrid3.SetColumnsActivation(new string[] {
                                                        "ObtainedResults",
                                                        "UpdateProfile",     
                                                        "EvalDate"}, Activation.AllowEdit, false);

            // Activate-only columns
            neoUltraGrid3.SetColumnsActivation(new string[] {
                                                        "ReachedBasicLevel",
                                                        "ReachedMediumLevel",
                                                        "ReachedAdvancedLevel",
                                                        "ReachedExpertLevel"}, Activation.ActivateOnly, false);     

            // Disable row filtering
            neoUltraGrid3.SetFilteredColumns(new string[] {
                                                        "EmpLevelName",     
                                                        "JobLevelName",
                                                        "EmpLevelAfterPlan",
                                                        "ReachedLevelName"}, true);

            // Horizontal group by competence
            neoUltraGrid3.SetGroupByColumns(new string[] {
                                                        "Employee",
                                                        "CompName"}, true);

            // Multiline text
            neoUltraGrid3.SetMultilineColumns(new string[] {
                                                        "ObtainedResults"}, 3);

            // Date column
            neoUltraGrid3.SetColumnsStyle(new string[] {
                                                        "EvalDate"}, ColumnStyle.DropDownCalendar);

            // Colours
            neoUltraGrid3.Column("ObtainedResults").CellAppearance.BackColor = Color.LemonChiffon;
            // The highlighted columns are the ones the user fills in for the plan results, which
            // sets them apart from the read-only profile data.
            neoUltraGrid3.Column("ReachedBasicLevel").CellAppearance.BackColor = Color.LemonChiffon;
            neoUltraGrid3.Column("ReachedMediumLevel").CellAppearance.BackColor = Color.LemonChiffon;
            neoUltraGrid3.Column("ReachedAdvancedLevel").CellAppearance.BackColor = Color.LemonChiffon;
            neoUltraGrid3.Column("ReachedExpertLevel").CellAppearance.BackColor = Color.LemonChiffon;
            neoUltraGrid3.Column("EvalDate").CellAppearance.BackColor = Color.LemonChiffon;
            neoUltraGrid3.Column("ReachedLevelName").CellAppearance.BackColor = Color.LemonChiffon;

            // Only ReachedBasicLevel is forced to single-line text.
            neoUltraGrid3.Column("ReachedBasicLevel").CellMultiLine = Infragistics.Win.DefaultableBoolean.False;

            // UpdateProfile button column
            neoUltraGrid3.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].Style = ColumnStyle.Button;
            // Always shows the button in every UpdateProfile cell rather than only when the cell
            // is active.
            neoUltraGrid3.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            neoUltraGrid3.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].CellButtonAppearance.Image = (Image)Resources._16_USER_BLUE_ARROW;
            neoUltraGrid3.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].CellButtonAppearance.BackColor = Color.White;
            neoUltraGrid3.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].CellButtonAppearance.BackColor2 = Color.WhiteSmoke;
            neoUltraGrid3.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGrid3.Column("UpdateProfile").Width = 100;
            neoUltraGrid3.Column("UpdateProfile").MinWidth = 100;
            // Setting MinWidth and MaxWidth to the same value as Width pins the button column at
            // 100 pixels so the user cannot resize it.
            neoUltraGrid3.Column("UpdateProfile").MaxWidth = 100;

            // ReachedLevel
            neoUltraGrid3.Column("EmpLevelAfterPlan").Width = 130;



            // Group by Employee (default) and select column
            if (neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns.Count == 0)
            {
                // The default Employee grouping is added only when the band has no sorted column
                // yet, so an existing grouping is left as it is.
                var sortedColumns = neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns;
       
                sortedColumns.Add("Employee", false, true);

                // Change button text
                btnGroupByGrid3.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Competence;
            }

            // Group rows are expanded so the data rows are visible after binding.
            neoUltraGrid3.Rows.ExpandAll(true);

            Program.SetProgressBarValue(0.9);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1);
            // The flag is reset only at the end, after every layout change made in code is
            // finished.
            _settingGrid3Info = false;
        }
    #endregion
    #region Methods
                

        /// <summary>
        /// Save the changes of Plan Dalbetro
        /// </summary>
        private void SaveGrid3()
        {
            // Sends each flagged grid row to the database in its own Update or Delete call, all
            // within a single NHSession scope.
            try
            {
                using (new NHSession())
                {
                    var _DevelopmentPlanDao = new Orh_Dev_DevelopmentPlanDalbetroDao();

                    // Modified
                    foreach (UltraGridRow row in neoUltraGrid3.Grid.DisplayLayout.Bands[0].GetRowEnumerator(Infragistics.Win.UltraWinGrid.GridRowType.DataRow))
                    {
                        #region Updated

                        // The Flag cell's display text is compared, not its value; an empty flag
                        // skips the row.
                        if (row.Cells["Flag"].Text == "U")
                        {
                            int planID = Convert.ToInt32(row.Cells["PlanID"].Value);
                            var compID = Convert.ToInt32(row.Cells["CompID"].Value);
                            var empID = Convert.ToInt32(row.Cells["EmpID"].Value);

                            // A plan that no longer loads returns null and is skipped without any
                            // message.
                            Orh_Dev_DevelopmentPlanDalbetro _plan = _DevelopmentPlanDao.Load(planID);

                            if (_plan != null)
                            {
                                // A DBNull in ObtainedResults is saved as an empty string, since
                                // DBNull.ToString() returns "".
                                _plan.ObtainedResults = row.Cells["ObtainedResults"].Value.ToString();
                                
                                if (!string.IsNullOrEmpty(row.Cells["EmpLevelAfterPlan"].Value.ToString()))
                                {
                                    // The level is stored as text in the grid, so it is parsed
                                    // back with the current culture, for example "3" becomes 3.0;
                                    // an empty cell instead clears the stored level.
                                    _plan.EmpLevelAfterPlan = Convert.ToDouble(row.Cells["EmpLevelAfterPlan"].Value.ToString());
                                }
                                else
                                {
                                    _plan.EmpLevelAfterPlan = null;
                                }

                                // Date
                                if (DBNull.Value.Equals(row.Cells["EvalDate"].Value) || string.IsNullOrEmpty(row.Cells["EvalDate"].Value.ToString()))
                                {
                                    _plan.Date = null;
                                }
                                else
                                {
                                    _plan.Date = Convert.ToDateTime(row.Cells["EvalDate"].Value);
                                }

                                _DevelopmentPlanDao.Update(_plan);
                            }
                        }
                        #endregion

                        #region Deleted

                        else if (row.Cells["Flag"].Text == "X")
                        {
                            // A delete needs only the plan id; the other cells of the row are not
                            // read.
                            int planID = Convert.ToInt32(row.Cells["PlanID"].Value);
                            Orh_Dev_DevelopmentPlanDalbetro _plan = _DevelopmentPlanDao.Load(planID);

                            if (_plan != null)
                            {
                                _DevelopmentPlanDao.Delete(_plan);
                            }
                        }
                        #endregion
                    }
                }

            }
            catch (Exception ex)
            {
                // The loop stops at the first exception, so flagged rows after the failing one are
                // not processed.
                Log.Write(ex.ToString(), Log.ERROR);
                NeoMessage.ShowError(Program.AppName, DevelopmentPlanDalbetroForm_str_strError);
                return;
            }

            // The modified state is cleared only after a save that did not end in the error
            // message above.
            _grid3Modified = false;
        }
        
        #endregion
    }
}
