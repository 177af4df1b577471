/*
 * Loads the competence summary for the period picked in the toolbar's cmbPeriod combo into a
 * grouped, mostly read-only grid, and writes the user's inclusion changes back through
 * Orh_Dev_DevelopmentPlanDalbetroDao. BindGrid1 builds a DataTable whose visible columns show
 * names, levels and an editable Include checkbox, while hidden columns carry the IDs, the loaded
 * IncludeOriginal and JobLevelOriginal values and an empty Flag. SaveGrid1 walks every data row
 * and acts only where Flag reads "U" or "A": it inserts, deletes or updates stored entries keyed
 * by employee, competence and period. _settingGrid1Info is true only while the grid is being
 * built, and _grid1Modified is cleared on each bind and after a save that completes. An employee
 * dialog handler stores the accepted selection, and FormatCompetenceTree sets which tree nodes can
 * be selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using ZalnoTra;
using NeoUtils;
using Neo.forms.orh.tree;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using SelectType = Infragistics.Win.UltraWinTree.SelectType;

namespace Neo.forms.orh.development
{
    public partial class DevelopmentPlanDalbetroForm : Form
    {
        #region forms

        /// <summary>
        /// Replaces _selectedEmpsList only when the event carries a list, so a null list leaves the
        /// previous selection in place.
        /// </summary>
        private void MDIActiveEmployees_EmployeesAccepted(object sender, TreeDialog.EmployeesAcceptEventArgs e)
        {
            if (e.SelectedEmpsList != null)
            {
                _selectedEmpsList = e.SelectedEmpsList;
            }
        }

        /// <summary>
        /// Walks the tree depth first, so every node and all its descendants are visited. Each node
        /// is first made unselectable, and only nodes whose Tag text ends in "AA" become option
        /// buttons with ExtendedAutoDrag selection. For example, a node tagged "12AA" gets an
        /// option button, while a node with a null Tag stays unselectable.
        /// </summary>
        private void FormatCompetenceTree(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                node.Override.SelectionType = SelectType.None;

                if (node.Tag != null && node.Tag.ToString().EndsWith("AA"))
                {
                    node.Override.NodeStyle = NodeStyle.OptionButton;
                    node.Override.SelectionType = SelectType.ExtendedAutoDrag;
                }

                FormatCompetenceTree(node.Nodes);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch for the current period, so any unsaved edits and Flag
        /// values in the old table are discarded.
        /// </summary>
        private void BindGrid1()
        {
          

            Log.Write("DevelopmentPlanDalbetroForm.BindGrid1()", Log.DEBUG);

            // Stays true until the layout, hidden columns and activation are set, and is cleared
            // just before the group-by sort is applied.
            _settingGrid1Info = true;
            _grid1Modified = false;
            Program.SetProgressBarValue(.45);

            // The empty table is replaced by the DAO result, so only its declared type matters.
            var competencesDt = new DataTable();
            ComboBoxTool cmbPeriod = (ComboBoxTool)ultraToolbarsManager1.Tools["cmbPeriod"];

            // The DAO call runs while the session is open, and the session is disposed as soon as
            // the block exits.
            using (var vsession = new NHSession())
            {
                // The period is the combo's selected text converted to an integer; a non-numeric
                // item makes Convert.ToInt32 throw, and no selection makes SelectedItem.ToString()
                // throw.
                competencesDt = (new Orh_Dev_DevelopmentPlanDalbetroDao().GetSummaryByPeriod(Convert.ToInt32(cmbPeriod.SelectedItem.ToString())));

            }
           
            Program.SetProgressBarValue(.65);


            // To format the cells in the grid
            var table = new DataTable();

            DataColumn column;

            column = new DataColumn();
            column.ColumnName = "EmpID";
            table.Columns.Add(column);

            column = new DataColumn();
            column = new DataColumn();
            column.ColumnName = "CompID";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "CompName";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_Competence;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Employee";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_Employee;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpLevel";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobLevel";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobLevelOriginal";
            table.Columns.Add(column);

            // The four employee-level columns and the four job-level columns below have
            // single-letter captions and are later sized to 18 pixels each.
            column = new DataColumn();
            column.ColumnName = "EmpBasicLevel";
            column.Caption = "B";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpMediumLevel";
            column.Caption = "M";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpAdvancedLevel";
            column.Caption = "A";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpExpertLevel";
            column.Caption = "E";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpLevelName";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_EmpLevel;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobBasicLevel";
            column.Caption = "B";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobMediumLevel";
            column.Caption = "M";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobAdvancedLevel";
            column.Caption = "A";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobExpertLevel";
            column.Caption = "E";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobLevelName";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_JobLevel;
            table.Columns.Add(column);

            // IncludeOriginal keeps the loaded inclusion state so SaveGrid1 can tell whether the
            // user changed Include.
            column = new DataColumn();
            column.DataType = typeof(System.Boolean);
            column.ColumnName = "IncludeOriginal";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = typeof(System.Boolean);
            column.ColumnName = "Include";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_Include;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Details";
            column.Caption = DevelopmentPlanDalbetroForm_grid_Column_Details;
            table.Columns.Add(column);

            column = new DataColumn();
            // Flag starts empty for every row; SaveGrid1 writes nothing for a row unless its Flag
            // reads "U" or "A".
            column.ColumnName = "Flag";
            column.Caption = "Flag";
            table.Columns.Add(column);

            DataRow row;

            // Each summary row becomes one grid row for one employee and competence pair.
            foreach (DataRow competencesDr in competencesDt.Rows)
            {
                row = table.NewRow();

                row["EmpID"] = competencesDr["EmpID"];
                // Shown as "Surname, Name"; this combined text is also the value used for grouping
                // by employee.
                row["Employee"] = competencesDr["EmpSurname"] + ", " + competencesDr["EmpName"];
                row["CompID"] = competencesDr["CompID"];
                row["CompName"] = competencesDr["CompName"];
                // JobLevelOriginal always takes the source JobLevel, even when the displayed
                // JobLevel comes from the development plan.
                row["JobLevelOriginal"] = competencesDr["JobLevel"];
                // A row counts as already in the plan only when InDevelopmentPlan reads exactly
                // "1". Its levels then come from the DevPlan columns, and both checks below write
                // the same Details text, so either a CompInPersonProfile of "0" or an empty source
                // JobLevel is enough to set it. Rows not in the plan show their current levels and
                // leave Details unset.
                if (competencesDr["InDevelopmentPlan"].ToString() == "1")
                {
                    row["EmpLevel"] = competencesDr["DevPlanEmpLevel"];
                    row["JobLevel"] = competencesDr["DevPlanJobLevel"];
                    if (competencesDr["CompInPersonProfile"].ToString() == "0")
                    {
                        row["Details"] = DevelopmentPlanDalbetroForm_str_strIsACompromise;
                    }
                    if (string.IsNullOrEmpty(competencesDr["JobLevel"].ToString()))
                    {
                        row["Details"] = DevelopmentPlanDalbetroForm_str_strIsACompromise;
                    }
                }
                else
                {
                    row["EmpLevel"] = competencesDr["EmpLevel"];
                    row["JobLevel"] = competencesDr["JobLevel"];
                }

                // Include and IncludeOriginal get the same value, so they match until the user
                // edits the checkbox.
                row["Include"] = competencesDr["InDevelopmentPlan"];
                row["IncludeOriginal"] = competencesDr["InDevelopmentPlan"];
                row["Flag"] = "";

                table.Rows.Add(row);
            }

            Program.SetProgressBarValue(.75);

            // The column lookups below depend on the grid columns that binding creates from the
            // table, so they must come after DataSource is set.
            neoUltraGrid1.DataSource = table;
            neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGrid1.Column("CompName").Width = 220;
            neoUltraGrid1.Column("Employee").Width = 180;
            neoUltraGrid1.Column("Include").Width = 100;
            neoUltraGrid1.Column("Details").Width = 220;
            neoUltraGrid1.Column("EmpBasicLevel").Width = 18;
            neoUltraGrid1.Column("EmpMediumLevel").Width = 18;
            neoUltraGrid1.Column("EmpAdvancedLevel").Width = 18;
            neoUltraGrid1.Column("EmpExpertLevel").Width = 18;
            neoUltraGrid1.Column("JobBasicLevel").Width = 18;
            neoUltraGrid1.Column("JobMediumLevel").Width = 18;
            neoUltraGrid1.Column("JobAdvancedLevel").Width = 18;
            neoUltraGrid1.Column("JobExpertLevel").Width = 18;

            // Disables every column first, including the hidden ones; the later calls then make
            // Include editable again, so that call has to follow this loop.
            foreach (UltraGridColumn column1 in neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
            {
                column1.AllowGroupBy = DefaultableBoolean.False;
                column1.AllowRowFiltering = DefaultableBoolean.False;
                column1.CellActivation = Activation.Disabled;
                column1.Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            }

            // Hidden columns keep their values, and SaveGrid1 reads EmpID, CompID, EmpLevel,
            // JobLevel, IncludeOriginal and Flag from them.
            neoUltraGrid1.SetHiddenColumns(new string[7] { "EmpID", "JobLevel", "EmpLevel", "CompID", "Flag", "IncludeOriginal", "JobLevelOriginal" }, true);
            neoUltraGrid1.SetColumnsActivation(new string[1] { "Include" }, Activation.AllowEdit, false);

            neoUltraGrid1.SetFilteredColumns(new string[3] { "EmpLevelName", "JobLevelName", "Details" }, true);

            neoUltraGrid1.SetGroupByColumns(new string[2] { "Employee", "CompName" }, true);

            neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["Include"].Style = ColumnStyle.CheckBox;
            neoUltraGrid1.Column("Include").CellAppearance.BackColor = Color.LemonChiffon;

            Program.SetProgressBarValue(.9);

            Program.SetProgressBarValue(.95);

            Program.SetProgressBarValue(1);

            _settingGrid1Info = false;

            // Both branches end with CompName added as an ascending group-by column (the third
            // argument is groupBy). When a sorted column already exists, the first one is removed
            // before the add, and the button text is set to the person label either way.
            if (neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Count > 0)
            {
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.RemoveAt(0);
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("CompName", false, true);
                btnGroupByGrid1.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person;
            }
            else
            {
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("CompName", false, true);
                btnGroupByGrid1.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person;
            }

            // Passing true expands group rows at every level, so all data rows are visible after
            // binding.
            neoUltraGrid1.Rows.ExpandAll(true);

        }

        /// <summary>
        /// Saves only rows flagged "U" or "A", using the period selected when the save runs.
        /// </summary>
        private void SaveGrid1()
        {
            ComboBoxTool cmbPeriod = (ComboBoxTool)ultraToolbarsManager1.Tools["cmbPeriod"];

            try
            {
                using (var session = new NHSession())
                {

                    var developmentPlanDalbetroDao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                    // Yields data rows from every group while skipping the group-by header rows,
                    // so the grouping does not hide rows from the save.
                    var rows = neoUltraGrid1.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow);

                    foreach (UltraGridRow ultraRow in rows)
                    {
                        // For a "U" row, a changed checkbox means an insert or delete, and an
                        // unchanged one means the stored job level is rewritten.
                        if (ultraRow.Cells["Flag"].Text == "U" )
                        {
                            var ori = Convert.ToBoolean(ultraRow.Cells["IncludeOriginal"].Value);
                            var act = Convert.ToBoolean(ultraRow.Cells["Include"].Value);

                            // When the checkbox differs from the loaded state, checking adds a
                            // plan entry and unchecking removes it. For example, IncludeOriginal
                            // false with Include true leads to an insert.
                            if (ori != act)
                            {

                                var CompID = Convert.ToInt32(ultraRow.Cells["CompID"].Value);
                                var EmpID = Convert.ToInt32(ultraRow.Cells["EmpID"].Value);

                                if (act)
                                {
                                    var developmentPlanDalbetro = new Orh_Dev_DevelopmentPlanDalbetro();

                                    developmentPlanDalbetro.Employee = new Orh_Emp_Employee(EmpID);
                                    developmentPlanDalbetro.Competence = new Orh_Com_Competence(CompID);

                                    if (ultraRow.Cells["EmpLevel"].Value.ToString() != "")
                                        developmentPlanDalbetro.EmpLevel = Convert.ToDouble(ultraRow.Cells["EmpLevel"].Value);
                                    else
                                        developmentPlanDalbetro.EmpLevel = 0;

                                    if (ultraRow.Cells["JobLevel"].Value.ToString() != "")
                                        developmentPlanDalbetro.JobLevel = Convert.ToDouble(ultraRow.Cells["JobLevel"].Value);
                                    else
                                        developmentPlanDalbetro.JobLevel = 0;
                                      
                                    // JobName is always written as an empty string for entries
                                    // inserted here.
                                    developmentPlanDalbetro.Period = Convert.ToInt32(cmbPeriod.SelectedItem.ToString());
                                    developmentPlanDalbetro.JobName = "";

                                    developmentPlanDalbetroDao.Insert(developmentPlanDalbetro);
                                }
                                else
                                {
                                    // The delete is keyed by employee, competence and the selected
                                    // period, passed as the period argument.
                                    developmentPlanDalbetroDao.DeleteByEmpCompPeriod(EmpID, CompID, Convert.ToInt32(cmbPeriod.SelectedItem.ToString()));
                                }
                            }
                            else
                            {
                                var CompID = Convert.ToInt32(ultraRow.Cells["CompID"].Value);
                                var EmpID = Convert.ToInt32(ultraRow.Cells["EmpID"].Value);

                                var developmentPlanDalbetro = new Dictionary<string, object>();
                                developmentPlanDalbetro.Add("Employee", new Orh_Emp_Employee(EmpID));
                                developmentPlanDalbetro.Add("Competence", new Orh_Com_Competence(CompID));
                                developmentPlanDalbetro.Add("Period", Convert.ToInt32(cmbPeriod.SelectedItem.ToString()));

                                // Only the stored entries for this employee and competence in the
                                // selected period are updated, because the property filter holds
                                // Employee, Competence and Period.
                                var dp = new Orh_Dev_DevelopmentPlanDalbetroDao().ListByProperties(developmentPlanDalbetro);
                                // Every matching entry receives the row's JobLevel; when no entry
                                // matches, nothing is written.
                                foreach (var item in dp)
                                {
                                    item.JobLevel = Convert.ToDouble(ultraRow.Cells["JobLevel"].Value);
                                    developmentPlanDalbetroDao.Update(item);
                                }
                            }
                        }
                        else if (ultraRow.Cells["Flag"].Text == "A")
                        {
                            var CompID = Convert.ToInt32(ultraRow.Cells["CompID"].Value);
                            var EmpID = Convert.ToInt32(ultraRow.Cells["EmpID"].Value);
                            var act = Convert.ToBoolean(ultraRow.Cells["Include"].Value);

                            if (act)
                            {
                                var developmentPlanDalbetro = new Orh_Dev_DevelopmentPlanDalbetro();

                                developmentPlanDalbetro.Employee = new Orh_Emp_Employee(EmpID);
                                developmentPlanDalbetro.Competence = new Orh_Com_Competence(CompID);
                                developmentPlanDalbetro.EmpLevel = Convert.ToDouble(ultraRow.Cells["EmpLevel"].Value);
                                developmentPlanDalbetro.JobLevel = Convert.ToDouble(ultraRow.Cells["JobLevel"].Value);
                                developmentPlanDalbetro.Period = Convert.ToInt32(cmbPeriod.SelectedItem.ToString());
                                developmentPlanDalbetro.JobName = "";

                                developmentPlanDalbetroDao.Insert(developmentPlanDalbetro);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged in full and the user sees only a generic error.
                // Returning here skips the reset below, so the grid still counts as modified.
                Log.Write(ex.ToString(), Log.ERROR);
                NeoMessage.ShowError(Program.AppName, DevelopmentPlanDalbetroForm_str_strError);               
                return;
            }

            // The modified flag is cleared only when the save completed.
            _grid1Modified = false;
        }

        #endregion forms
    }
}
