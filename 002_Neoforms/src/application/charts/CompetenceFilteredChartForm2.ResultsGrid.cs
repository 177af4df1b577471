/*
 * Builds, edits and saves a grid of development-plan results for one period, and pushes a chosen
 * level into an employee's competence profile. BindCmbPeriods fills the period combos.
 * BindResultsGrid loads that period's plan rows into a DataTable and configures the grid. The
 * after-cell-update handler then tags edited rows with "U" and raises _gridResultsInfoModified.
 * Save, also called when the form closes, asks for confirmation and calls UpdateGridResults, which
 * writes back only the tagged rows. The profile button writes straight to the employee-competence
 * record, apart from that save path.
 */
#define TRAZA

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Excel;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;


using ZalnoTra;
using NeoUtils;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using IntegraDBAccess.Core;


using integradbaccess.Core;
using Neo.forms;
using Infragistics.Win.UltraWinChart;
using Neo.forms.application.charts;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.application.charts
{
    public partial class CompetenceFilteredChartForm2 : Form
    {

        #region Binding Table GridResults

        /// <summary>
        /// Rebuilds the results grid for the period in cmbPeriodGridResults; edits not yet saved
        /// are lost, so the modified flag is reset first.
        /// </summary>
        private void BindResultsGrid()
        {
            _gridResultsInfoModified = false;
            Program.SetProgressBarValue(0.45);

            DataTable dtdevelopmentPlanDalbetro = new DataTable();
            using (new NHSession())
            {
                 // One session is used only to read the plan rows of the selected period, which is
                 // parsed from the combo item as an integer.
                 dtdevelopmentPlanDalbetro = new Orh_Dev_DevelopmentPlanDalbetroDao().ListByPeriod(Convert.ToInt32(cmbPeriodGridResults.SelectedItem));
            }
            Program.SetProgressBarValue(0.65);
            // Columns are built by hand; EmpID, PlanID, CompID and the numeric EmpLevel and
            // JobLevel carry keys and raw values, while the captioned columns are shown to the
            // user.
            DataTable dt = new DataTable();
            DataColumn column = new DataColumn();
            
            column.ColumnName = "EmpID";
            dt.Columns.Add(column);
            
            column = new DataColumn();
            
            column = new DataColumn(); column.ColumnName = "PlanID";
            dt.Columns.Add(column);
            
            column = new DataColumn();
            
            column = new DataColumn(); column.ColumnName = "CompID";
            dt.Columns.Add(column);
            
            column = new DataColumn(); column.ColumnName = "CompName";
            column.Caption = this.CompetenceFilterChartForm2_grid_Column_Competence;
            dt.Columns.Add(column);

            column = new DataColumn(); column.ColumnName = "Employee";
            column.Caption = this.CompetenceFilterChartForm2_grid_Column_Employee;
            dt.Columns.Add(column);

            column = new DataColumn(); column.ColumnName = "EmpLevel";
            dt.Columns.Add(column);

            column = new DataColumn(); column.ColumnName = "JobLevel";
            dt.Columns.Add(column);            
            
            column = new DataColumn(); column.ColumnName = "EmpLevelName";
            column.Caption = this.CompetenceFilterChartForm2_grid_Column_EmpLevel;
            dt.Columns.Add(column);

            column = new DataColumn(); column.ColumnName = "JobLevelName";
            column.Caption = this.CompetenceFilterChartForm2_grid_Column_JobLevel;
            dt.Columns.Add(column);

            column = new DataColumn(); column.ColumnName = "Description";
            column.Caption = this.CompetenceFilterChartForm2_grid_Column_Description;
            dt.Columns.Add(column);

            column = new DataColumn(); column.ColumnName = "ExpectedResults";
            column.Caption = this.CompetenceFilterChartForm2_grid_Column_ExpectedResults;
            dt.Columns.Add(column);

            // Date is the only column given a type; the others keep the DataColumn default of
            // string, so levels are stored as text and read back with int.TryParse.
            column = new DataColumn(); column.ColumnName = "Date";
            column.Caption = this.CompetenceFilterChartForm2_grid_Column_EvaluationDate;
            column.DataType = System.Type.GetType("System.DateTime");
            dt.Columns.Add(column);

            column = new DataColumn(); column.ColumnName = "ObtainedResults";
            column.Caption = this.CompetenceFilterChartForm2_grid_Column_ObtainedResults;
            dt.Columns.Add(column);

            column = new DataColumn();
            column.Caption = this.CompetenceFilterChartForm2_grid_Column_EmpLevelAfterPlan;
            column.ColumnName = "EmpLevelAfterPlan";
            dt.Columns.Add(column);

            // Holds the button caption for each row, filled in by the initialize-row handler
            // rather than from the data.
            column = new DataColumn(); column.ColumnName = "UpdateProfile";
            column.Caption = "";
            dt.Columns.Add(column);

            // Edit marker: empty means untouched, "U" means edited; UpdateGridResults saves only
            // rows marked "U".
            column = new DataColumn(); column.ColumnName = "Flag"; column.Caption = "Flag";
            dt.Columns.Add(column);


            DataRow r;
            foreach(DataRow row in dtdevelopmentPlanDalbetro.Rows)
            {
                r = dt.NewRow();
                r["PlanID"] = row["PlanID"];
                r["EmpID"] = row["EmpID"];
                // Shown as "Surname, Name".
                r["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                r["CompID"] = row["CompID"];
                r["CompName"] = row["CompName"];
                r["EmpLevel"] = row["EmpLevel"];
                r["JobLevel"] = row["JobLevel"];
                // Convert.ToInt32 here needs EmpLevel and JobLevel to hold numbers; GetLevelName
                // turns 1–4 into a label and anything else into an empty string.
                r["EmpLevelName"] = GetLevelName(Convert.ToInt32(row["EmpLevel"]));
                r["JobLevelName"] = GetLevelName(Convert.ToInt32(row["JobLevel"]));
                r["Description"] = row["Description"];
                r["ExpectedResults"] = row["ExpectedResults"];
                r["Date"] = row["Date"];
                r["ObtainedResults"] = row["ObtainedResults"];
                r["EmpLevelAfterPlan"] = row["EmpLevelAfterPlan"];                
                // Starts empty so the after-cell-update handler can tell a row's first edit from
                // later ones.
                r["Flag"] = "";
                dt.Rows.Add(r);
            }

            Program.SetProgressBarValue(0.75);
            // Binding replaces the previous period's rows; the layout settings below are applied
            // again on every rebind.
            neoUltraGridResults.DataSource = dt;
            neoUltraGridResults.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;


            neoUltraGridResults.Column("Employee").Width = 180;
            neoUltraGridResults.Column("EmpLevelName").Width = 120;
            neoUltraGridResults.Column("JobLevelName").Width = 120;

            neoUltraGridResults.Column("Description").Width = 220;
            neoUltraGridResults.Column("ExpectedResults").Width = 220;
            neoUltraGridResults.Column("CompName").Width = 220;
            neoUltraGridResults.Column("Date").Width = 180;
            neoUltraGridResults.Column("ObtainedResults").Width = 220;
            neoUltraGridResults.Column("EmpLevelAfterPlan").Width = 180;
            neoUltraGridResults.Column("UpdateProfile").Width = 100;
            neoUltraGridResults.Column("UpdateProfile").MinWidth = 100;

            neoUltraGridResults.Column("UpdateProfile").MaxWidth = 100;
            // These later assignments override the widths set just above, so EmpLevelAfterPlan and
            // Date end up 130 wide.
            neoUltraGridResults.Column("EmpLevelAfterPlan").Width = 130;
            neoUltraGridResults.Column("Date").Width = 130;
            // Limits the dates the user can enter in the grid to the application-wide range.
            neoUltraGridResults.Column("Date").MaxValue = Program.MAXDATE;
            neoUltraGridResults.Column("Date").MinValue = Program.MINDATE;
            neoUltraGridResults.SetMultilineColumns(new string[] { "Description", "ExpectedResults", "ObtainedResults", }, 3);

            string[] NonEditableColumnsNames = 
                {   "Employee",
                    "Description",
                    "ExpectedResults",
                    "UpdateProfile"};

            neoUltraGridResults.SetFilteredColumns(NonEditableColumnsNames, false);

            string[] filteredColumnsNames = 
                {   "EmpID",
                        "PlanID",                                                
                        "JobLevel",                        
                        "EmpLevel",
                        "CompID",
                        "ExpectedResults",
                        "Flag"};
            // Hides the key and raw-level columns and the Flag marker; they stay in the rows for
            // the handlers and the save to read.
            neoUltraGridResults.SetHiddenColumns(filteredColumnsNames, true);

            string[] activationDisabledColumns =
                {"Employee",                 
                 "JobLevel",
                 "EmpLevel",
                 "EmpLevelName",
                 "JobLevelName",
                 "CompName"
                 , "Description" 
                 , "ExpectedResults"
                };
            // Disabling these leaves Date, ObtainedResults, EmpLevelAfterPlan and the
            // UpdateProfile button as the visible cells the user can act on; the first three are
            // the columns the after-cell-update handler tracks.
            neoUltraGridResults.SetColumnsActivation(activationDisabledColumns, Activation.Disabled, false);

            // Clears grouping left by an earlier bind before competence grouping is added again.
            neoUltraGridResults.ResetGroupByColumns();

            neoUltraGridResults.Grid.DisplayLayout.Bands[0].SortedColumns.Add("CompName", true, true);

            string[] colLevel = 
                {
                    "EmpLevelAfterPlan"};
            // EmpLevelAfterPlan becomes a drop-down over _levelsNames; both the save and the
            // profile button read the cell with int.TryParse, treating 0 or a non-number as no
            // level chosen.
            neoUltraGridResults.SetColumnsStyle(colLevel, ColumnStyle.DropDownList);
            neoUltraGridResults.SetColumnsValueList(colLevel, _levelsNames);



            // Sort a column.
            neoUltraGridResults.Grid.DisplayLayout.Bands[0].SortedColumns.Add("CompName", false, true);
            // Within the competence groups, rows are ordered by employee without grouping on it.
            neoUltraGridResults.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, false);

            // Shows UpdateProfile as an always-visible icon button; the fixed-header indicator
            // lets the user pin the column while scrolling.
            neoUltraGridResults.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].Style = ColumnStyle.Button;
            neoUltraGridResults.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;            
            neoUltraGridResults.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].CellButtonAppearance.Image = Neo.Properties.Resources._16_USER_BLUE_ARROW;
            neoUltraGridResults.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].CellButtonAppearance.BackColor = System.Drawing.Color.White;
            neoUltraGridResults.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].CellButtonAppearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            neoUltraGridResults.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].Header.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
            neoUltraGridResults.Grid.DisplayLayout.UseFixedHeaders = true;
            
            //Data analysis: If the current skill level is lower than required level, we will paint the cell red    

            foreach (UltraGridRow rowGrid in neoUltraGridResults.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
            {
                // Values that don't parse, including empty cells, count as level 0.
                int EmpLevel = 0;
                int JobLevel = 0;                
                int.TryParse(rowGrid.Cells["EmpLevel"].Value.ToString(), out EmpLevel);
                int.TryParse(rowGrid.Cells["JobLevel"].Value.ToString(), out JobLevel);

                // For example, EmpLevel 2 against JobLevel 3 paints the level name red; equal or
                // higher levels keep the default colour.
                if (EmpLevel < JobLevel)
                {
                    rowGrid.Cells["EmpLevelName"].Appearance.ForeColor = Color.Red;
                }
            }

            // Steps the shared progress bar up to full once the grid is ready.
            Program.SetProgressBarValue(0.9);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1);
        }

        #endregion

        #region GridResults Events

        /// <summary>
        /// Runs per row as the grid initialises it, setting the button caption and tooltip; Update
        /// commits the value to the bound row. UpdateProfile is not a tracked column, so this write
        /// never marks the row as edited.
        /// </summary>
        private void neoUltraGridResults_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            e.Row.Cells["UpdateProfile"].ToolTipText = CompetenceFilterChartForm2_grid_Column_UpdateProfile_Tooltip;            
            e.Row.Cells["UpdateProfile"].Value = CompetenceFilterChartForm2_grid_Column_UpdateProfile;
            
            e.Row.Update();
        }

        /// <summary>
        /// Handles the row button: copies the row's level after plan into the employee's competence
        /// record, after a check and a confirmation.
        /// </summary>
        private void neoUltraGridResults_clickCellButtonEvent(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "UpdateProfile")
            {
                // Deselects every other selected row so only the clicked row stays selected.
                int rowIndex = e.Cell.Row.Index;
                foreach (UltraGridRow row in neoUltraGridResults.GetSelectedRows())
                {
                    if (rowIndex != row.Index)
                        row.Selected = false;
                }

                int empLevelAfterPlan;
                // An empty or non-numeric value parses to 0, which stops here with a prompt to
                // choose a level first.
                int.TryParse(e.Cell.Row.Cells["EmpLevelAfterPlan"].Value.ToString(), out empLevelAfterPlan);
                if (empLevelAfterPlan == 0)
                {
                    NeoMessage.ShowInfo(Program.AppName, CompetenceFilterChartForm2_messageEnterEmpLevelAfterPlan);               
                    return;
                }

                // The "$1" placeholder in the confirmation text is replaced with the employee's
                // name.
                string messageSureUpdateProfile = CompetenceFilterChartForm2_messageSureToUpdateProfile.Replace("$1", e.Cell.Row.Cells["Employee"].Value.ToString());

                if (NeoMessage.ShowQuestion(Program.AppName, messageSureUpdateProfile, false) == DialogResult.Yes)
                {
                    bool errorProcess = false;
                    try
                    {
                        // The record is keyed by the (EmpID, CompID) pair; if it exists its Level
                        // is updated, otherwise a new record is inserted, and either way the level
                        // is stored as text.
                        using (new NHSession())
                        {
                            int _empID = Convert.ToInt32(e.Cell.Row.Cells["EmpID"].Value);
                            int _compID = Convert.ToInt32(e.Cell.Row.Cells["CompID"].Value);

                            R_Employee_Competence _rec = new R_Employee_CompetenceDao().Load(new R_Employee_Competence.DomainObjectID(_empID, _compID));
                            if (_rec != null)
                            {
                                _rec.Level = empLevelAfterPlan.ToString();
                                new R_Employee_CompetenceDao().Update(_rec);
                            }
                            else
                            {
                                _rec = new R_Employee_Competence(new R_Employee_Competence.DomainObjectID(_empID, _compID));
                                _rec.Level = empLevelAfterPlan.ToString();
                                new R_Employee_CompetenceDao().Insert(_rec);
                            }                            
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure is logged and reported; the success message is shown only
                        // when no exception occurred. The plan row itself is not saved here and
                        // its Flag is left unchanged.
                        Log.Write("CompetenceFilterChartForm2.neoUltraGridResults_clickCellButtonEvent UpdateProfile" + ex.ToString(), Log.ERROR);
                        NeoMessage.ShowError(Program.AppName, CompetenceFilterChartForm2_lbl_messageSaveError);
                        errorProcess = true;
                    }
                    if (!errorProcess)
                        NeoMessage.ShowInfo(Program.AppName, CompetenceFilterChartForm2_lbl_ChangesSavedOkMessage);
                }
            }
        }

        /// <summary>
        /// Tracks user edits for saving. _settingGridResultsInfo guards re-entry, because the
        /// handler itself writes to the Flag and Date cells, and those writes would run it again.
        /// </summary>
        private void neoUltraGridResults_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (!_settingGridResultsInfo)
            {
                _settingGridResultsInfo = true;
                string _key = e.Cell.Column.Key;

                if (e.Cell.Column.Key == "Date" || e.Cell.Column.Key == "ObtainedResults" || e.Cell.Column.Key == "EmpLevelAfterPlan")
                {
                    // Only a row's first edit sets the modified icon on Employee, marks the row
                    // "U" and raises the form-level modified flag; later edits find "U" and skip
                    // this.
                    if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                    {
                        neoUltraGridResults.SetRowModifiedImage(e.Cell.Row, "Employee");
                        e.Cell.Row.Cells["Flag"].Value = "U";
                        _gridResultsInfoModified = true;
                    }
                    // Editing ObtainedResults or the level on a row with no date stamps today's
                    // short date into Date, so the saved plan gets a date.
                    if (string.IsNullOrEmpty(e.Cell.Row.Cells["Date"].Value.ToString()))
                    {
                        e.Cell.Row.Cells["Date"].Value = DateTime.Now.ToShortDateString();
                    }
                }
                
                // Cleared only after all of the handler's own writes, so they cannot re-enter it.
                _settingGridResultsInfo = false;
            }
        }
        #endregion

        /// <summary>
        /// Writes every row marked "U" back to its plan record inside a single session; rows not
        /// marked are skipped.
        /// </summary>
        private void UpdateGridResults()
        {
            try
            {
                using (NHSession session = new NHSession())
                {
                    Orh_Dev_DevelopmentPlanDalbetroDao _planDalbetroDao =
                        new Orh_Dev_DevelopmentPlanDalbetroDao();
                    
                    int planID = 0;

                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGridResults.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
                    {
                        if (row.Cells["Flag"].Text == "U")
                        {
                            planID = Convert.ToInt32(row.Cells["PlanID"].Value);                            
                            // A PlanID with no stored plan is skipped silently.
                            Orh_Dev_DevelopmentPlanDalbetro _plan = _planDalbetroDao.Load(planID);
                            if (_plan != null)
                            {
                                // A DBNull or empty Date is saved as no date; otherwise the cell
                                // is converted to DateTime.
                                if (DBNull.Value.Equals(row.Cells["Date"].Value) || string.IsNullOrEmpty(row.Cells["Date"].Value.ToString()))
                                    _plan.Date = null;
                                else
                                    _plan.Date = Convert.ToDateTime(row.Cells["Date"].Value);
                                _plan.ObtainedResults = row.Cells["ObtainedResults"].Value.ToString();
                                
                                int empLevelAfterPlan = 0;
                                int.TryParse(row.Cells["EmpLevelAfterPlan"].Value.ToString(), out empLevelAfterPlan);

                                // Levels 1 and up are stored; 0 or a value that doesn't parse
                                // clears the plan's level after plan.
                                if (empLevelAfterPlan > 0)
                                    _plan.EmpLevelAfterPlan = empLevelAfterPlan;
                                else
                                    _plan.EmpLevelAfterPlan = null;


                                // An Update that returns null counts as a failure: it is logged
                                // and an exception is thrown, which reaches the catch below and
                                // leaves the remaining marked rows unprocessed.
                                if (_planDalbetroDao.Update(_plan) == null)
                                {
                                    Log.Write("DevelopmentPlanForm.UpdateGridMonitoringInfo: Update planID=" + _plan.ID + " empID=" + _plan.Employee.ID, Log.ERROR);
                                    throw new Exception();
                                }
                                else
                                    Log.Write("DevelopmentPlanForm.UpdateGridMonitoringInfo: Update planID=" + _plan.ID + " empID=" + _plan.Employee.ID, Log.DEBUG);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex.ToString(), Log.ERROR);
                NeoMessage.ShowError(Program.AppName, CompetenceFilterChartForm2_lbl_messageSaveError);
            }
            // The modified flag is cleared whether saving succeeded or failed, so Save won't
            // prompt again for these edits; the "U" markers stay on the rows.
            _gridResultsInfoModified = false;
        }

        /// <summary>
        /// Offers to save only the grid on the currently selected tab, and only when that grid's
        /// modified flag is set.
        /// </summary>
        private void Save()
        {
            // Moving focus off the grids ends any cell edit in progress, so its value is committed
            // and flagged before the modified flags are checked.
            ultraGroupBoxHEADER.Focus();

            if (ultraTabControlMAIN.SelectedTab != null && ultraTabControlMAIN.SelectedTab.Key == "RESULTS")
            {
                if (_gridResultsInfoModified)
                {
                    if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, CompetenceFilteredChartForm2_lbl_messageConfirmSave))
                    {
                        UpdateGridResults();
                    }
                    else
                    {
                        // Declining clears the flag, so the same edits aren't offered for saving
                        // again, for example on close.
                        _gridResultsInfoModified = false;
                    }
                }
            }
            // TRAINING and PLAN follow the same confirm-or-discard pattern, each with its own flag
            // and save method.
            if (ultraTabControlMAIN.SelectedTab != null && ultraTabControlMAIN.SelectedTab.Key == "TRAINING")
            {
                if (_gridTrainingInfoModified)
                {
                    if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, CompetenceFilteredChartForm2_lbl_messageConfirmSave))
                    {
                        SaveGridTrainingInfo();
                    }
                    else
                    {
                        _gridTrainingInfoModified = false;
                    }
                }
            }
            if (ultraTabControlMAIN.SelectedTab != null && ultraTabControlMAIN.SelectedTab.Key == "PLAN")
            {
                if (_gridPlanInfoModified)
                {
                    if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, CompetenceFilteredChartForm2_lbl_messageConfirmSave))
                    {
                        SaveGridPlanInfo();
                    }
                    else
                    {
                        _gridPlanInfoModified = false;
                    }
                }
            }
        }


        /// <summary>
        /// Closing offers to save pending edits on the current tab; the answer does not cancel the
        /// close.
        /// </summary>
        private void CompetenceFilteredChartForm2_FormClosing(object sender, FormClosingEventArgs e)
        {
            Save();
        }

        #region Utils
        /// <summary>
        /// Fills both period combos with the same items in the same order, so one index selects the
        /// matching year in each.
        /// </summary>
        private void BindCmbPeriods()
        {
            List<int> listPeriods;
            using (new NHSession())
            {
                listPeriods = new Orh_Dev_DevelopmentPlanDalbetroDao().getPeriods();
                // Next year and the current year are added ahead of the stored periods if they
                // aren't among them, so both can always be picked. For example, with current year
                // Y and stored periods that include neither Y nor Y+1, the items are Y+1, Y, then
                // the stored periods, and index 1 is selected.
                if (!listPeriods.Contains(DateTime.Now.Year + 1))
                {
                    cmbPeriodGridResults.Items.Add((DateTime.Now.Year + 1));
                    cmbPeriod.Items.Add(DateTime.Now.Year + 1);
                }

                if (!listPeriods.Contains(DateTime.Now.Year))
                {
                    cmbPeriodGridResults.Items.Add((DateTime.Now.Year));
                    cmbPeriod.Items.Add(DateTime.Now.Year);
                }
            }
            foreach (int period in listPeriods)
            {
                cmbPeriodGridResults.Items.Add(period);
                cmbPeriod.Items.Add(period);
            }
            int selectedGridIndex = 0;
            // Selects the current year's position; the steps above ensure it is present, so the
            // default of 0 is used only as a fallback.
            for (int i = 0; i < cmbPeriodGridResults.Items.Count; i++)
            {
                if (cmbPeriodGridResults.Items[i].ToString() == DateTime.Now.Year.ToString())
                {
                    selectedGridIndex = i;
                    break;
                }
            }
            cmbPeriodGridResults.SelectedIndex = selectedGridIndex;
            cmbPeriod.SelectedIndex = selectedGridIndex;
        }

        /// <summary>
        /// Maps level numbers 1–4 to their localized labels; 0, negative values and anything above
        /// 4 give an empty string.
        /// </summary>
        private string GetLevelName(int level) 
            {           
            switch (level)
            {
                case 1:
                    return CompetenceFilterChartForm2_lblLevel_Basic;
                case 2:
                    return CompetenceFilterChartForm2_lblLevel_Medium;
                case 3:
                    return CompetenceFilterChartForm2_lblLevel_Advanced;
                case 4:
                    return CompetenceFilterChartForm2_lblLevel_Expert;
                default:
                    return "";
            }
        } 

        #endregion


        #region Dispose
        /// <summary>
        /// Disposes the components container only on explicit disposal, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
