/*
 * Builds, binds and saves three grids of a competence development-plan form: competences used in
 * profiles, employees to pick for training, and the plan for a chosen period.
 * InitializeCompsUsedInProfiles fills the all-competences grid, and GetCompIdsIncludedFirstTab
 * merges the ticked competence IDs from it and from the gaps grid. BindSelectTrainingGrid sends
 * those IDs to the DAO to list employees per competence. Edits to its Include column set a row
 * Flag through the after-cell-update handler, and SaveGridTrainingInfo later inserts or deletes
 * plan records for the current year from those flagged rows. BindPlanGrid loads the plan for the
 * year picked in cmbPeriod. The handlers share _loadingData, _settingGridTrainingInfo and
 * _gridTrainingInfoModified as guard and dirty flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using NeoUtils;
using integradbaccess.DataAccess;
using integradbaccess.util;
using Infragistics.Win.UltraWinToolbars;
using ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.application.charts
{
    public partial class CompetenceFilteredChartForm2 : Form
    {
        /// <summary>
        /// Builds a local DataTable from the DAO's competences-used-in-profiles rows, binds it to
        /// neoUltraGridAllCompetences and then sets up the layout. The column names set here are
        /// the keys that later grid calls and GetCompIdsIncludedFirstTab look up, so renaming one
        /// means changing those string keys too.
        /// </summary>
        private void InitializeCompsUsedInProfiles()
        {
            DataTable compsUsedInProfilesDataTable = new DataTable();

            DataColumn actNameCol = new DataColumn("ActivityName", typeof(string),
                                   null, System.Data.MappingType.Element);
            actNameCol.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_ACTIVITYNAME;
            compsUsedInProfilesDataTable.Columns.Add(actNameCol);

            DataColumn compNameCol = new DataColumn("Competence", typeof(string),
                                   null, System.Data.MappingType.Element);
            compNameCol.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCE;
            compsUsedInProfilesDataTable.Columns.Add(compNameCol);

            DataColumn peopleColumn = new DataColumn("PeopleWhoRequireComp", typeof(int),
                                   null, System.Data.MappingType.Element);
            peopleColumn.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWHOREQUIRECOMP;
            compsUsedInProfilesDataTable.Columns.Add(peopleColumn);

            DataColumn compIDCol = new DataColumn("CompetenceID", typeof(int),
                                   null, System.Data.MappingType.Element);
            compIDCol.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCEID;
            compsUsedInProfilesDataTable.Columns.Add(compIDCol);

            // Details has no DataType, so it defaults to string; its text is filled per row by
            // neoUltraGridAllCompetences_initializeRowEvent, and the column is shown as a button
            // further down.
            DataColumn detailsCol = new DataColumn();
            detailsCol.ColumnName = "Details";
            detailsCol.Caption = "";
            compsUsedInProfilesDataTable.Columns.Add(detailsCol);

            // Include is typed bool, so a cell's Value.ToString() gives "True" or "False", which
            // is what the bool.TrueString comparisons in this file rely on.
            DataColumn includeColumn = new DataColumn();
            includeColumn.ColumnName = "Include";
            includeColumn.DataType = typeof(bool);
            includeColumn.Caption = CompetenceFilterChartForm2_lbl_lblIncludeInPlan;
            compsUsedInProfilesDataTable.Columns.Add(includeColumn);


            Orh_Dev_DevelopmentPlanDalbetroDao dalbetroDAO = new Orh_Dev_DevelopmentPlanDalbetroDao();

            DataTable auxDataTable = dalbetroDAO.GetCompsUsedInProfiles();

            // On a null result the table stays empty but is still bound, and every column exists
            // from the schema, so the lookups by column name below still work.
            if (auxDataTable != null)
            {
                foreach (DataRow selectedRow in auxDataTable.Rows)
                {
                    DataRow row = compsUsedInProfilesDataTable.NewRow();

                    row["ActivityName"] = selectedRow["AreaName"];
                    row["Competence"] = selectedRow["CompName"];
                    row["PeopleWhoRequireComp"] = selectedRow["numEmpsUseComp"];
                    row["CompetenceID"] = selectedRow["CompID"];
                    // NumDevelopmentPlans must be numeric for Convert.ToInt32; any count above
                    // zero ticks the row, e.g. 2 gives true and 0 gives false.
                    row["Include"] = Convert.ToInt32(selectedRow["NumDevelopmentPlans"]) > 0 ? true : false;
                    compsUsedInProfilesDataTable.Rows.Add(row);
                }
            }

            // Binding must come first, because Bands[0].Columns is built from the bound table and
            // every layout call below reads that band.
            neoUltraGridAllCompetences.DataSource = compsUsedInProfilesDataTable;
            neoUltraGridAllCompetences.AutoResizeColumns = false;
            // Fixing the ActivityName and Competence headers keeps both columns in view during
            // horizontal scrolling; UseFixedHeaders turns fixed headers on for the layout as a
            // whole.
            if (neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns.Exists("ActivityName"))
            {
                neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns["ActivityName"].Header.Fixed = true;
                neoUltraGridAllCompetences.Grid.DisplayLayout.UseFixedHeaders = true;
            }

            if (neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns.Exists("Competence"))
            {
                neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns["Competence"].Header.Fixed = true;
                neoUltraGridAllCompetences.Grid.DisplayLayout.UseFixedHeaders = true;
            }

            neoUltraGridAllCompetences.ResetMultilineColumns();
            neoUltraGridAllCompetences.ResetGroupByColumns();
            neoUltraGridAllCompetences.ResetFilteredColumns();
            neoUltraGridAllCompetences.SetFilteredColumns(new String[] { "ActivityName" }, true);
            neoUltraGridAllCompetences.Grid.DisplayLayout.ClearGroupByColumns();
            neoUltraGridAllCompetences.SetColumnsActivation(new String[] { "SectorName", "ActivityName", "Competence", "", "PeopleWhoRequireComp" },
                                                            Activation.Disabled, true);
            
            // CompetenceID is hidden but still read from the cells by GetCompIdsIncludedFirstTab.
            neoUltraGridAllCompetences.SetHiddenColumns(new string[] { "CompetenceID", "SectorName" }, true);
            neoUltraGridAllCompetences.Grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
            neoUltraGridAllCompetences.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ColumnChooserButton ;
            
            // The Details column is shown as a button on every row, drawn with _detailsImage on a
            // white background.
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns["Details"].Style = ColumnStyle.Button;
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns["Details"].ButtonDisplayStyle = ButtonDisplayStyle.Always;
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns["Details"].CellButtonAppearance.Image = _detailsImage;
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns["Details"].CellButtonAppearance.BackColor2 = Color.White;
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns["Details"].CellButtonAppearance.BackColor = Color.White;
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].ColHeaderLines = 2;

            // CompetenceID and Details are passed to the grid's column-chooser visibility setting,
            // next to the row-selector header that was turned into a column-chooser button above.
            neoUltraGridAllCompetences.SetChooseSelectorColumnsVisibility(new String[] { "CompetenceID", "Details" }, true);

            // Merging equal ActivityName cells only groups visually when rows of the same activity
            // sit next to each other, which the sort on ActivityName below ensures.
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns["ActivityName"].MergedCellStyle = MergedCellStyle.Always;
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns["Details"].Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            // Width, MaxWidth and MinWidth are all 108, so neither the auto-resize above nor the
            // user can change the button column's width.
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].Columns["Details"].Width = 108;
            neoUltraGridAllCompetences.Column("Details").MaxWidth = 108;
            neoUltraGridAllCompetences.Column("Details").MinWidth = 108;

            // SortedColumns.Add takes the key, then descending, then group-by: ActivityName and
            // then Competence sort ascending with no grouping.
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("ActivityName", false, false);
            neoUltraGridAllCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Competence", false, false);

            // Runs after binding so every grid row exists. Rows already ticked, meaning the
            // competence is in at least one plan, become NoEdit so the tick can't be removed here,
            // while unticked rows stay editable.
            foreach (UltraGridRow row in neoUltraGridAllCompetences.Rows)
            {
                if (row.IsDataRow && row.Cells["Include"].Value.ToString() == bool.TrueString)
                {
                    row.Cells["Include"].Activation = Activation.NoEdit;
                }
            }
        }

        /// <summary>
        /// Runs as each row is initialized and gives the Details button its caption and tooltip;
        /// Row.Update commits the written value to the bound DataRow.
        /// </summary>
        private void neoUltraGridAllCompetences_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            e.Row.Cells["Details"].Value = CompetenceFilteredChartForm2_uGrid_lblViewDetailsButtonText;
            e.Row.Cells["Details"].ToolTipText = CompetenceFilteredChartForm2_uGrid_lblViewDetailsButton;
            e.Row.Update();
        }

        /// <summary>
        /// A non-zero index does nothing but still passes through the guard. Choosing index 0
        /// reloads the data tables and the gaps grid, switches to the GRID tab and then sets the
        /// combo back to index 1. That reset raises this event again, and the _loadingData guard
        /// makes that nested call return at once.
        /// </summary>
        private void cmbAllCompetences_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loadingData)
            {
                _loadingData = true;

                if (cmbAllCompetences.SelectedIndex == 0)
                {
                    // Progress goes to 0.3 before the tables load, 0.7 before the gaps grid is
                    // built, and 1 when done.
                    Program.SetProgressBarValue(0.3);

                    InitializeDataTables();

                    Program.SetProgressBarValue(0.7);

                    InitializeGapsGrid();


                    ultraTabControlMAIN.SelectedTab = ultraTabControlMAIN.Tabs["GRID"];
                    cmbAllCompetences.SelectedIndex = 1;
                    cmbView.SelectedIndex = 0;

                    Program.SetProgressBarValue(1);
                }
                _loadingData = false;
            }
        }

        /// <summary>
        /// Returns the CompetenceIDs of ticked rows, taking neoUltraGridGaps first and then
        /// neoUltraGridAllCompetences. An ID from the second grid is added only if it isn't in the
        /// list yet. For example, gaps ticks 5 and 8 and all-competences ticks 8 and 12, giving [5,
        /// 8, 12]. With nothing ticked the list is empty and is passed on as is.
        /// </summary>
        private List<int> GetCompIdsIncludedFirstTab()
        {
            List<int> includedCompetences = new List<int>();
            foreach (UltraGridRow row in neoUltraGridGaps.Rows)
            {
                if (row.IsDataRow && row.Cells["Include"].Value.ToString() == bool.TrueString)
                {
                    // The cell value goes through ToString before Convert.ToInt32, so the ID must
                    // have a numeric text form.
                    includedCompetences.Add(Convert.ToInt32(row.Cells["CompetenceID"].Value.ToString()));
                }
            }
            
            foreach (UltraGridRow row in neoUltraGridAllCompetences.Rows)
            {
                if (row.IsDataRow && row.Cells["Include"].Value.ToString() == bool.TrueString)
                {
                    int compID = Convert.ToInt32(row.Cells["CompetenceID"].Value.ToString());
                    if (!includedCompetences.Contains(compID))
                    {
                        includedCompetences.Add(compID);
                    }
                }
            }
            
            return includedCompetences;
        }

        /// <summary>
        /// Rebuilds the training-selection grid from scratch. _gridTrainingInfoModified is cleared
        /// first because the new table replaces any unsaved Include edits. The hidden
        /// IncludeOriginal and Flag columns carry what SaveGridTrainingInfo needs in order to write
        /// only real changes.
        /// </summary>
        private void BindSelectTrainingGrid()
        {
            _gridTrainingInfoModified = false;

            List<int> compIds = GetCompIdsIncludedFirstTab();

            DataTable dtEmps = new DataTable();
            DataColumn competenceCol = new DataColumn("Competence", typeof(string), null, System.Data.MappingType.Element);
            competenceCol.Caption = CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCE;
            dtEmps.Columns.Add(competenceCol);
            
            DataColumn employeeCol = new DataColumn("Employee", typeof(string), null, System.Data.MappingType.Element);
            employeeCol.Caption = CompetenceFilterChartForm2_grid_Column_Employee;
            dtEmps.Columns.Add(employeeCol);

            DataColumn empLevelNameCol = new DataColumn("EmpLevelName", typeof(string), null, System.Data.MappingType.Element);
            empLevelNameCol.Caption = CompetenceFilterChartForm2_grid_Column_EmpLevel;
            dtEmps.Columns.Add(empLevelNameCol);

            DataColumn jobLevelNameCol = new DataColumn("JobLevelName", typeof(string), null, System.Data.MappingType.Element);
            jobLevelNameCol.Caption = CompetenceFilterChartForm2_grid_Column_JobLevel;
            dtEmps.Columns.Add(jobLevelNameCol); 

            // EmpLevel and JobLevel keep the numeric levels next to their display names; they are
            // hidden and are read again for the red highlight and when a plan record is saved.
            DataColumn empLevelCol = new DataColumn("EmpLevel", typeof(int), null, System.Data.MappingType.Element);
            dtEmps.Columns.Add(empLevelCol);
            
            DataColumn jobLevelCol = new DataColumn("JobLevel", typeof(int), null, System.Data.MappingType.Element);
            dtEmps.Columns.Add(jobLevelCol);
            
            DataColumn compCol = new DataColumn("CompetenceID", typeof(int), null, System.Data.MappingType.Element);
            compCol.Caption = "";
            dtEmps.Columns.Add(compCol);
            
            DataColumn empCol = new DataColumn("EmpID", typeof(int), null, System.Data.MappingType.Element);
            empCol.Caption = "";
            dtEmps.Columns.Add(empCol);

            // IncludeOriginal holds Include as loaded; saving compares the two and skips rows
            // whose tick ended up unchanged.
            DataColumn IncludeOriginalColumn = new DataColumn();
            IncludeOriginalColumn.ColumnName = "IncludeOriginal";
            IncludeOriginalColumn.DataType = typeof(bool);
            dtEmps.Columns.Add(IncludeOriginalColumn);


            DataColumn IncludeColumn = new DataColumn();
            IncludeColumn.ColumnName = "Include";
            IncludeColumn.DataType = typeof(bool);
            IncludeColumn.Caption = CompetenceFilterChartForm2_grid_Column_Include;
            dtEmps.Columns.Add(IncludeColumn);
            
            // Flag is "" on load and becomes "U" the first time the row's Include cell is edited.
            DataColumn FlagColumn = new DataColumn();
            FlagColumn.ColumnName = "Flag";
            dtEmps.Columns.Add(FlagColumn);


            Orh_Dev_DevelopmentPlanDalbetroDao devPlanDAO = new Orh_Dev_DevelopmentPlanDalbetroDao();

            DataTable infoEmps = devPlanDAO.GetSelectTrainingInfo(compIds);

            // empsList collects distinct employee IDs, as strings, that already have at least one
            // plan entry, for the label count. For example, rows (emp 7, comp 1, in plan), (emp 7,
            // comp 2, in plan) and (emp 9, comp 1, not) give a count of 1.
            List<String> empsList = new List<string>();
            bool isIncluded = false;

            if (infoEmps != null)
            {
                foreach (DataRow selectedRow in infoEmps.Rows)
                {
                    DataRow row = dtEmps.NewRow();
                    row["Employee"] = selectedRow["EmpSurname"] + ", " + selectedRow["EmpName"];
                    row["Competence"] = selectedRow["CompName"];
                    row["CompetenceID"] = selectedRow["CompID"];

                    int empLevel = 0;
                    // TryParse leaves 0 when the text isn't a number, and a DBNull value turns
                    // into an empty string here, so a missing level is stored as 0 and is also
                    // named through GetLevelName(0).
                    int.TryParse(selectedRow["EmpCompLevel"].ToString(), out empLevel);
                    row["EmpLevelName"] = GetLevelName(empLevel);
                    row["EmpLevel"] = empLevel;

                    int jobLevel = 0;
                    int.TryParse(selectedRow["JobLevel"].ToString(), out jobLevel);
                    row["JobLevelName"] = GetLevelName(jobLevel);
                    row["JobLevel"] = jobLevel;

                    row["EmpID"] = selectedRow["EmpID"];

                    // isIncluded is declared outside the loop but is set again for every row
                    // before it is used.
                    isIncluded = Convert.ToInt32(selectedRow["numTimesInDevelopmentPlan"]) > 0 ? true : false;
                    row["Include"] = isIncluded;

                    if (isIncluded && !empsList.Contains(selectedRow["EmpID"].ToString()))
                    {
                        empsList.Add(selectedRow["EmpID"].ToString());
                    }

                    // The snapshot is taken after Include is set and before the row is added, so
                    // each row starts with Include equal to IncludeOriginal.
                    row["IncludeOriginal"] = row["Include"];
                    row["Flag"] = "";

                    dtEmps.Rows.Add(row);
                }
            }

            neoUltraGridTraining.DataSource = dtEmps;
            // The "$1" placeholder in the localized label text is replaced by the number of
            // distinct employees already in a plan.
            lblNumEmpsInDevPlan.Text = CompetenceFilterChartForm2_lbl_lblNumEmpsInDevPlan.Replace("$1", empsList.Count.ToString());

            neoUltraGridTraining.AutoResizeColumns = false;
            // Fixing the Competence header keeps it in view while scrolling horizontally.
            if (neoUltraGridTraining.Grid.DisplayLayout.Bands[0].Columns.Exists("Competence"))
            {
                neoUltraGridTraining.Grid.DisplayLayout.Bands[0].Columns["Competence"].Header.Fixed = true;
                neoUltraGridTraining.Grid.DisplayLayout.UseFixedHeaders = true;
            }

            neoUltraGridTraining.ResetMultilineColumns();
            neoUltraGridTraining.ResetGroupByColumns();
            neoUltraGridTraining.SetGroupByColumns(new string[] { "Competence" }, true);
            neoUltraGridTraining.ResetFilteredColumns();
            neoUltraGridTraining.SetFilteredColumns(new String[] { "Competence", "Employee", "EmpLevelName", "JobLevelName" }, true);
            neoUltraGridTraining.Grid.DisplayLayout.ClearGroupByColumns();
            neoUltraGridTraining.SetColumnsActivation(new String[] { "Competence", "EmpLevelName", "JobLevelName", "Employee" }, Activation.Disabled, true);
            
            // The hidden columns stay in the bound table, where the highlight loop and the save
            // code read them by key.
            neoUltraGridTraining.SetHiddenColumns(new string[] { "CompetenceID", "EmpID", "IncludeOriginal", "Flag", "EmpLevel", "JobLevel" }, true);
            neoUltraGridTraining.Column("Employee").Width = 200;
            neoUltraGridTraining.Column("Competence").Width = 300;
            neoUltraGridTraining.Column("EmpLevelName").Width = 150;
            neoUltraGridTraining.Column("JobLevelName").Width = 150;
            neoUltraGridTraining.Column("Include").Width = 120;

            // Here the third argument is true, so rows are grouped under Competence headings, with
            // Employee sorted ascending inside each group; Column("Employee").Band is the same
            // band 0.
            neoUltraGridTraining.Column("Employee").Band.SortedColumns.Add("Competence", false, true);
            neoUltraGridTraining.Column("Employee").Band.SortedColumns.Add("Employee", false, false);

            // GetRowEnumerator with GridRowType.DataRow yields the data rows inside the Competence
            // groups, which the top-level Rows collection wouldn't do once grouped. An employee
            // level below the job level turns the level name red, e.g. EmpLevel 2 against JobLevel
            // 3, while equal levels keep the default colour.
            foreach (UltraGridRow row in neoUltraGridTraining.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
            {
                int empLevel = 0;
                int jobLevel = 0;

                int.TryParse(row.Cells["EmpLevel"].Value.ToString(), out empLevel);
                int.TryParse(row.Cells["JobLevel"].Value.ToString(), out jobLevel);

                if (empLevel < jobLevel)
                {
                    row.Cells["EmpLevelName"].Appearance.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Only edits to Include count. _settingGridTrainingInfo makes any update event raised
        /// while this handler runs, such as the one from writing Flag, return without acting. Flag
        /// changes only from "" to "U", so ticking and then unticking leaves "U", and the save step
        /// then finds Include equal to IncludeOriginal and writes nothing.
        /// </summary>
        private void neoUltraGridTraining_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            string columnKey;

            if (!_settingGridTrainingInfo)
            {
                _settingGridTrainingInfo = true;
                columnKey = e.Cell.Column.Key;

                switch (columnKey)
                {
                    case "Include":
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            e.Cell.Row.Cells["Flag"].Value = "U";
                            // Setting _gridTrainingInfoModified marks the grid as having unsaved
                            // edits; BindSelectTrainingGrid and SaveGridTrainingInfo clear it
                            // again.
                            _gridTrainingInfoModified = true;
                        }
                        break;
                }
                _settingGridTrainingInfo = false;
            }
        }

        /// <summary>
        /// Walks every data row inside one NHSession. For each row flagged "U" whose Include
        /// differs from IncludeOriginal, it inserts a plan record when the box is now ticked or
        /// deletes the record for that employee, competence and current year when it is now
        /// unticked. Any exception is logged and shown as the save-error message, and
        /// _gridTrainingInfoModified is cleared afterwards either way.
        /// </summary>
        private void SaveGridTrainingInfo()
        {
            try
            {
                using (new IntegraDBAccess.Core.NHSession())
                {
                    Orh_Dev_DevelopmentPlanDalbetroDao oDevPlanDao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                    foreach (UltraGridRow row in neoUltraGridTraining.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
                    {
                        if (row.Cells["Flag"].Text == "U")
                        {
                            bool originalValue = Convert.ToBoolean(row.Cells["IncludeOriginal"].Value);
                            bool nuevoValor = Convert.ToBoolean(row.Cells["Include"].Value);

                            if (originalValue != nuevoValor)
                            {
                                int compID = Convert.ToInt32(row.Cells["CompetenceID"].Value);
                                int empID = Convert.ToInt32(row.Cells["EmpID"].Value);

                                if (nuevoValor)
                                {
                                    integradbaccess.Domain.Orh_Dev_DevelopmentPlanDalbetro devPlan = new integradbaccess.Domain.Orh_Dev_DevelopmentPlanDalbetro();
                                    // The employee and competence domain objects are built from
                                    // the hidden IDs, and the levels come from the hidden numeric
                                    // columns written in BindSelectTrainingGrid.
                                    devPlan.Employee = new integradbaccess.Domain.Orh_Emp_Employee(empID);
                                    devPlan.Competence = new integradbaccess.Domain.Orh_Com_Competence(compID);
                                    devPlan.EmpLevel = Convert.ToDouble(row.Cells["EmpLevel"].Value);
                                    devPlan.JobLevel = Convert.ToDouble(row.Cells["JobLevel"].Value);
                                    // Both the insert and the delete use DateTime.Now.Year as the
                                    // period, so a record is found again only within the same
                                    // calendar year.
                                    devPlan.Period = DateTime.Now.Year; 
                                    devPlan.JobName = "";

                                    oDevPlanDao.Insert(devPlan);
                                }
                                else
                                {
                                    oDevPlanDao.DeleteByEmpCompPeriod(empID, compID, DateTime.Now.Year);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Write(exception.ToString(), Log.ERROR);
                NeoUtils.NeoMessage.ShowError(Program.AppName, CompetenceFilterChartForm2_lbl_messageSaveError);
            }

            _gridTrainingInfoModified = false;
        }

        /// <summary>
        /// Save runs before BindPlanGrid replaces the plan grid's data source; while _loadingData
        /// is set neither runs.
        /// </summary>
        private void cmbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loadingData)
            {
                Save();
                BindPlanGrid();
            }
        }

        /// <summary>
        /// Loads the plan rows for the year in cmbPeriod inside their own NHSession, copies them
        /// into an untyped table, binds it and sets up the layout. _gridPlanInfoModified is cleared
        /// first because the rebind drops any unsaved plan edits.
        /// </summary>
        private void BindPlanGrid()
        {

            _gridPlanInfoModified = false;

            Program.SetProgressBarValue(0.45);

            DataTable infoEmps = new DataTable();

            using (new IntegraDBAccess.Core.NHSession())
            {
                Orh_Dev_DevelopmentPlanDalbetroDao oDevPlanDao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                // SelectedItem must convert to an int year, and that year is passed to
                // ListByPeriod.
                infoEmps = oDevPlanDao.ListByPeriod(Convert.ToInt32(cmbPeriod.SelectedItem));
            }

            Program.SetProgressBarValue(0.65);

            // None of these columns set a DataType, so all of them hold strings; the level columns
            // are parsed back with TryParse in the loop at the end.
            DataTable dtEmps = new DataTable();

            DataColumn empIDCol = new DataColumn();
            empIDCol.ColumnName = "EmpID";
            dtEmps.Columns.Add(empIDCol);

            DataColumn planIDCol = new DataColumn();
            planIDCol.ColumnName = "PlanID";
            dtEmps.Columns.Add(planIDCol);

            DataColumn compIDCol = new DataColumn();
            compIDCol.ColumnName = "CompID";
            dtEmps.Columns.Add(compIDCol);

            DataColumn compNameCol = new DataColumn();
            compNameCol.ColumnName = "CompName";
            compNameCol.Caption = CompetenceFilterChartForm2_grid_Column_Competence;
            dtEmps.Columns.Add(compNameCol);

            DataColumn empCol = new DataColumn();
            empCol.ColumnName = "Employee";
            empCol.Caption = CompetenceFilterChartForm2_grid_Column_Employee;
            dtEmps.Columns.Add(empCol);

            DataColumn empLevelCol = new DataColumn();
            empLevelCol.ColumnName = "EmpLevel";
            dtEmps.Columns.Add(empLevelCol);

            DataColumn jobLevelCol = new DataColumn();
            jobLevelCol.ColumnName = "JobLevel";
            dtEmps.Columns.Add(jobLevelCol);

            DataColumn empLevelNameCol = new DataColumn();
            empLevelNameCol.ColumnName = "EmpLevelName";
            empLevelNameCol.Caption = CompetenceFilterChartForm2_grid_Column_EmpLevel;
            dtEmps.Columns.Add(empLevelNameCol);

            DataColumn jobLevelNameCol = new DataColumn();
            jobLevelNameCol.ColumnName = "JobLevelName";
            jobLevelNameCol.Caption = CompetenceFilterChartForm2_grid_Column_JobLevel;
            dtEmps.Columns.Add(jobLevelNameCol);

            DataColumn descriptionCol = new DataColumn();
            descriptionCol.ColumnName = "SendRequest";
            descriptionCol.Caption = "";
            dtEmps.Columns.Add(descriptionCol);

            DataColumn courseInfoRequestDateCol = new DataColumn();
            courseInfoRequestDateCol.ColumnName = "CourseInfoRequestDate";
            courseInfoRequestDateCol.Caption = CompetenceFilterChartForm2_grid_Column_CourseInfoRequestDate;
            dtEmps.Columns.Add(courseInfoRequestDateCol);

            DataColumn descColumn = new DataColumn();
            descColumn.ColumnName = "Description";
            descColumn.Caption = CompetenceFilterChartForm2_grid_Column_Description;
            dtEmps.Columns.Add(descColumn);

            DataColumn expResultsColumn = new DataColumn();
            expResultsColumn.ColumnName = "ExpectedResults";
            expResultsColumn.Caption = CompetenceFilterChartForm2_grid_Column_ExpectedResults;
            dtEmps.Columns.Add(expResultsColumn);

            DataColumn flagColumn = new DataColumn();
            flagColumn.ColumnName = "Flag";
            flagColumn.Caption = "Flag";
            dtEmps.Columns.Add(flagColumn);


            foreach (DataRow selectedRow in infoEmps.Rows)
            {
                DataRow row = dtEmps.NewRow();
                row["PlanID"] = selectedRow["PlanID"];
                row["EmpID"] = selectedRow["EmpID"];

                row["Employee"] = selectedRow["EmpSurname"] + ", " + selectedRow["EmpName"];
                row["CompID"] = selectedRow["CompID"];
                row["CompName"] = selectedRow["CompName"];
                row["EmpLevel"] = selectedRow["EmpLevel"];
                row["JobLevel"] = selectedRow["JobLevel"];
                // Convert.ToInt32 here needs EmpLevel and JobLevel to be numeric in every plan
                // row.
                row["EmpLevelName"] = GetLevelName(Convert.ToInt32(selectedRow["EmpLevel"]));
                row["JobLevelName"] = GetLevelName(Convert.ToInt32(selectedRow["JobLevel"]));

                row["Description"] = selectedRow["Description"];
                row["ExpectedResults"] = selectedRow["ExpectedResults"];

                DateTime courseInfoRequestDate;
                // A date that parses is stored as a short date string in the current culture. A
                // value that doesn't parse, including DBNull, leaves the cell null, and the loop
                // at the end reads that as no request sent yet.
                if (DateTime.TryParse(selectedRow["CourseInfoRequestDate"].ToString(), out courseInfoRequestDate))
                {
                    row["CourseInfoRequestDate"] = courseInfoRequestDate.ToShortDateString();
                }

                row["Flag"] = "";
                dtEmps.Rows.Add(row);
            }

            Program.SetProgressBarValue(0.75);

            neoUltraGridPlan.DataSource = dtEmps;

            // ExtendLastColumn stretches the last visible column to fill the grid width once the
            // fixed widths below are applied.
            neoUltraGridPlan.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridPlan.Column("Employee").Width = 180;
            neoUltraGridPlan.Column("EmpLevelName").Width = 120;
            neoUltraGridPlan.Column("JobLevelName").Width = 120;
            neoUltraGridPlan.Column("Description").Width = 220;
            neoUltraGridPlan.Column("ExpectedResults").Width = 220;
            neoUltraGridPlan.Column("CompName").Width = 220;

            neoUltraGridPlan.SetMultilineColumns(new String[] { "Description", "ExpectedResults" }, 3);

            neoUltraGridPlan.SetFilteredColumns(new String[] { "Employee", "Description", "ExpectedResults", "SendRequest" }, false);

            neoUltraGridPlan.SetHiddenColumns(new string[] { "EmpID", "PlanID", "JobLevel", "EmpLevel", "CompID", "Flag"}, true);
            // Disables the identity, level, competence and request-date columns; Description,
            // ExpectedResults and SendRequest are not in the list.
            neoUltraGridPlan.SetColumnsActivation(new String[]{"Employee", "JobLevel", "EmpLevel", "EmpLevelName", 
                                                                   "JobLevelName", "CompName", "CourseInfoRequestDate"},
                                                                   Activation.Disabled, false);

            neoUltraGridPlan.ResetGroupByColumns();
            // The grid is grouped by CompName, as the third argument is true, with Employee sorted
            // ascending inside each group.
            neoUltraGridPlan.Grid.DisplayLayout.Bands[0].SortedColumns.Add("CompName", false, true);
            neoUltraGridPlan.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, false);

            // SendRequest is shown on every row as a white button with the e-mail image, pinned at
            // 100 by equal Width, MinWidth and MaxWidth.
            neoUltraGridPlan.Grid.DisplayLayout.Bands[0].Columns["SendRequest"].Style = ColumnStyle.Button;
            neoUltraGridPlan.Grid.DisplayLayout.Bands[0].Columns["SendRequest"].ButtonDisplayStyle = ButtonDisplayStyle.Always;
            neoUltraGridPlan.Grid.DisplayLayout.Bands[0].Columns["SendRequest"].CellButtonAppearance.Image = Properties.Resources._16_EMAIL;
            neoUltraGridPlan.Grid.DisplayLayout.Bands[0].Columns["SendRequest"].CellButtonAppearance.BackColor2 = Color.White;
            neoUltraGridPlan.Grid.DisplayLayout.Bands[0].Columns["SendRequest"].CellButtonAppearance.BackColor = Color.White;
            neoUltraGridPlan.Column("SendRequest").Width = 100;
            neoUltraGridPlan.Column("SendRequest").MinWidth = 100;
            neoUltraGridPlan.Column("SendRequest").MaxWidth = 100;

            // A year before the current one hides both the SendRequest column and the toolbar's
            // btnSend; the current or a later year shows both. For example, a selected year one
            // below the current year hides them.
            if (Convert.ToInt32(cmbPeriod.SelectedItem.ToString()) < Convert.ToInt32(DateTime.Now.Year.ToString()))
            {
                neoUltraGridPlan.Column("SendRequest").Hidden = true;
                this.neoUltraGridPlan.toolBar.Items["btnSend"].Visible = false;
            }
            else
            {
                this.neoUltraGridPlan.toolBar.Items["btnSend"].Visible = true;
                neoUltraGridPlan.Column("SendRequest").Hidden = false;
            }

            neoUltraGridPlan.Grid.DisplayLayout.UseFixedHeaders = true;
            neoUltraGridPlan.Column("SendRequest").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

            this.neoUltraGridPlan.toolBar.Items["btnAdd"].ToolTipText = CompetenceFilterChartForm2_neoUltraGridPlan_btnAdd_Tooltip;
            this.neoUltraGridPlan.toolBar.Items["btnSend"].ToolTipText = CompetenceFilterChartForm2_grid_Column_SendRequest_tooltip;

            // Uses the same red highlight as the training grid for an employee level below the job
            // level. Rows whose request date is filled also get a check image at the top left of
            // that cell and the date as tooltip; a null cell gives an empty string from ToString,
            // so no image is set.
            foreach (UltraGridRow row in neoUltraGridPlan.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
            {
                int empLevel = 0;
                int jobLevel = 0;

                int.TryParse(row.Cells["EmpLevel"].Value.ToString(), out empLevel);
                int.TryParse(row.Cells["JobLevel"].Value.ToString(), out jobLevel);

                if (empLevel < jobLevel)
                {
                    row.Cells["EmpLevelName"].Appearance.ForeColor = Color.Red;
                }

                if (!string.IsNullOrEmpty(row.Cells["CourseInfoRequestDate"].Value.ToString()))
                {
                    row.Cells["CourseInfoRequestDate"].Appearance.Image = Properties.Resources.check2;
                    row.Cells["CourseInfoRequestDate"].Appearance.ImageHAlign = HAlign.Left;
                    row.Cells["CourseInfoRequestDate"].Appearance.ImageVAlign = VAlign.Top;
                    row.Cells["CourseInfoRequestDate"].ToolTipText = row.Cells["CourseInfoRequestDate"].Value.ToString();
                }
            }
            
            // The progress bar steps through 0.9 and 0.95 to 1.0 once the plan grid is fully set
            // up.
            Program.SetProgressBarValue(0.9);
            
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

    }
}
