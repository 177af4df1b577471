/*
 * Keeps the project form's other indicators in editable grids, where each row carries a Flag cell:
 * empty for a row as loaded, "A" for a row added in the grid, "U" for an edited loaded row and "X"
 * for a row marked for deletion. Grid events check edits, set these flags and call
 * SetOtherIndicatorsInfoModified. UpdateOtherIndicators later walks neoUltraGridOtherIndicators
 * and turns each flag into an insert, update or delete through the DAOs inside one NHSession.
 * SetOtherIndicatorsClientTabData rebuilds the client grid from a query result and then calls
 * FormatOtherIndicatorsClientList, which needs the bound columns. The shared field
 * _settingOtherIndicatorsData acts as a guard: while it is true the cell-update handlers do
 * nothing, so changes made by code during adding, exporting or flagging are not treated as user
 * edits.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Infragistics.Win;
using integradbaccess.util;
using integradbaccess;
using System.IO;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess;
using IntegraDBAccess.Core;
using NeoUtils;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;


namespace Neo.forms.orh.project
{
    public partial class ProjectForm
    {
        #region Methods

        #region Update

        /// <summary>
        /// Update others indicators tab
        /// </summary>
        private bool UpdateOtherIndicators()
        {
            // valueResult becomes true as soon as one flagged row passes its checks and is
            // written. It drives the reload and reset below and is also the return value, so a
            // call with no changes, or with only rejected rows, returns false and leaves the tab
            // marked modified.
            bool valueResult = false;
            // Nothing is read or written unless an edit handler has marked the tab modified.
            if (_otherIndicatorsTabModified == true)
            {
                // One DAO instance serves every insert, update and delete in the loop.
                Prj_ActionPlanIndicatorDao indicatorDao = new Prj_ActionPlanIndicatorDao();
                Prj_ActionPlanIndicator indicator;

                // When group-by columns are set, the grid's top-level Rows hold group rows instead
                // of data rows. Clearing the grouping first lets the loop below reach each
                // indicator row and its cells.
                neoUltraGridOtherIndicators.Grid.DisplayLayout.ClearGroupByColumns();

                // All DAO calls for the pass run while this session is open, and it is disposed
                // once every row has been handled.
                using (NHSession session = new NHSession())
                {
                    foreach (UltraGridRow dr in neoUltraGridOtherIndicators.Rows)
                    {
                        if (dr.Cells != null)
                        {
                            // Rows whose Flag is empty, or holds any value other than A, U or X,
                            // are left untouched.
                            switch (dr.Cells["Flag"].Text)
                            {
                                case "A":
                                    // A new row needs both a reference indicator and a name. If
                                    // either is DBNull or empty, a message is shown and break
                                    // leaves the switch, so only this row is skipped and later
                                    // rows are still processed.
                                    if (DBNull.Value.Equals(dr.Cells["ReferenceIndicatorNameColumn"].Value) || string.IsNullOrEmpty(dr.Cells["ReferenceIndicatorNameColumn"].Value.ToString())
                                        || DBNull.Value.Equals(dr.Cells["IndicatorNameColumn"].Value) || string.IsNullOrEmpty(dr.Cells["IndicatorNameColumn"].Value.ToString()))
                                    {
                                        NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
                                        break;
                                    }
                                    valueResult = true;
                                    // A new indicator is always stored as not fixed, with type
                                    // 'O', target 0 and revision schedule 120, linked to the
                                    // current project and dated now.
                                    indicator = new Prj_ActionPlanIndicator();
                                    indicator.ActionPlanItem = _proj;
                                    indicator.Name = dr.Cells["IndicatorNameColumn"].Value.ToString();
                                    indicator.IsFixed = false;
                                    indicator.Type = 'O';
                                    indicator.DateReference = DateTime.Now;
                                    indicator.Target = 0;
                                    indicator.RevisionSchedule = 120;
                                    if (DBNull.Value.Equals(dr.Cells["ReferenceIndicatorNameColumn"].Value) || string.IsNullOrEmpty(dr.Cells["ReferenceIndicatorNameColumn"].Value.ToString()))
                                        indicator.ReferenceIndicator = null;
                                    else
                                    {
                                        Gen_AdministrationItemDao indicatorAdminitemDao = new Gen_AdministrationItemDao();
                                        // The reference cell holds the administration item's
                                        // numeric ID, because it is filled from
                                        // ReferenceIndicatorID when the grid is built. It is
                                        // therefore converted to int and loaded as an entity.
                                        indicator.ReferenceIndicator = indicatorAdminitemDao.Load(Convert.ToInt32(dr.Cells["ReferenceIndicatorNameColumn"].Value));
                                    }
                                    // DBNull.ToString() gives an empty string, so an empty remarks
                                    // cell is stored as "".
                                    indicator.Remarks = dr.Cells["RemarksColumn"].Value.ToString();
                                    // Trend is assigned only when the cell has text, and that
                                    // value must then convert to a single char.
                                    if (!string.IsNullOrEmpty(dr.Cells["IndicatorTrendColumn"].Value.ToString()))
                                        indicator.Trend = Convert.ToChar(dr.Cells["IndicatorTrendColumn"].Value);
                                    // The insert happens before the initial targets are created,
                                    // because CreateInitialTargetsOfIndicator receives this
                                    // indicator.
                                    indicatorDao.Insert(indicator);

                                    string empName;
                                    // The author name recorded with the initial targets is
                                    // "Surname, Name" when the user is linked to an employee, and
                                    // the user's login otherwise.
                                    if (Program.User.Employee != null)
                                        empName = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                    else
                                        empName = Program.User.User.Login;

                                    // load partial revision configuration
                                    Gen_SystemOptionDao optDao = new Gen_SystemOptionDao();
                                    // The option is looked up by its key and passed unchanged to
                                    // the target creation below.
                                    Gen_SystemOption config = optDao.Load("WEB_CFG_PRJPARTIALREVISIONDAYANDMONTH");

                                    Prj_ActionPlanIndicatorsTargetDao target = new Prj_ActionPlanIndicatorsTargetDao();
                                    // Creates the new indicator's starting targets from the loaded
                                    // system option, the author name and the project.
                                    target.CreateInitialTargetsOfIndicator(config, indicator, empName, _proj);

                                    break;
                                case "U":
                                    // An edited row is rejected with the same message when its
                                    // type or name is empty, and break skips only this row.
                                    if (DBNull.Value.Equals(dr.Cells["IndicatorTypeColumn"].Value) || string.IsNullOrEmpty(dr.Cells["IndicatorTypeColumn"].Value.ToString())
                                        || DBNull.Value.Equals(dr.Cells["IndicatorNameColumn"].Value) || string.IsNullOrEmpty(dr.Cells["IndicatorNameColumn"].Value.ToString()))
                                    {
                                        NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
                                        break;
                                    }
                                    valueResult = true;
                                    // The stored indicator is loaded through the hidden ID cell.
                                    // Only name, reference date, reference indicator, remarks and
                                    // trend are overwritten; the fixed flag, type, target and
                                    // revision schedule keep their stored values.
                                    indicator = indicatorDao.Load(Convert.ToInt32(dr.Cells["IndicatorIDColumn"].Value));
                                    indicator.Name = dr.Cells["IndicatorNameColumn"].Value.ToString();
                                    indicator.DateReference = DateTime.Now;
                                    if (DBNull.Value.Equals(dr.Cells["ReferenceIndicatorNameColumn"].Value) || string.IsNullOrEmpty(dr.Cells["ReferenceIndicatorNameColumn"].Value.ToString()))
                                        indicator.ReferenceIndicator = null;
                                    else
                                    {
                                        Gen_AdministrationItemDao indicatorAdminitemDao = new Gen_AdministrationItemDao();
                                        // As on insert, the reference cell value is an
                                        // administration item ID.
                                        indicator.ReferenceIndicator = indicatorAdminitemDao.Load(Convert.ToInt32(dr.Cells["ReferenceIndicatorNameColumn"].Value));
                                    }
                                    indicator.Remarks = dr.Cells["RemarksColumn"].Value.ToString();
                                    if (!string.IsNullOrEmpty(dr.Cells["IndicatorTrendColumn"].Value.ToString()))
                                        indicator.Trend = Convert.ToChar(dr.Cells["IndicatorTrendColumn"].Value);
                                    indicatorDao.Update(indicator);
                                    break;

                                // Rows marked for deletion are deleted without further checks, and
                                // their ID cell must hold a stored indicator's ID.
                                case "X":
                                    valueResult = true;
                                    indicator = indicatorDao.Load(Convert.ToInt32(dr.Cells["IndicatorIDColumn"].Value));
                                    indicatorDao.Delete(indicator);
                                    break;
                            }
                        }
                    }
                }
            }

            if (valueResult == true)
            {
                // After at least one write the tab data is reloaded. Then the modified state is
                // cleared and the "* " marker is removed from the tab caption.
                SetOtherIndicatorsTabData();
                _otherIndicatorsTabModified = false;
                // Replace removes every "* " in the caption, and a caption without one is left as
                // it is.
                ultraTabControl1.Tabs[TAB_OTHER_INDICATORS].Text = ultraTabControl1.Tabs[TAB_OTHER_INDICATORS].Text.Replace("* ", "");
            }

            // The caller receives true only when at least one row was written in this call.
            return valueResult;
        }

        #endregion

        #region Grid Events


        private void neoUltraGridOtherIndicators_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            // Added rows (Flag "A") have no stored ID yet, so double-clicking them does nothing.
            // Other rows open the editor for their indicator ID.
            if (e.Row.Cells != null && e.Row.Cells["Flag"].Value.ToString() != "A")
            {
                // The hidden ID cell must convert to int, and the editor is built from that ID.
                int idIndicator = Convert.ToInt32(e.Row.Cells["IndicatorIDColumn"].Value);
                EditIndicatorsForm residenceForm = new EditIndicatorsForm(idIndicator);
                residenceForm.ShowDialog();
                // The grid is reloaded only when the editor closes with Yes.
                if (residenceForm.DialogResult == DialogResult.Yes)
                    SetOtherIndicatorsTabData();
            }
        }

        private void neoUltraGridOtherIndicators_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            // The guard skips validation while code, rather than the user, is changing cells.
            // Setting it here also stops a nested cell update from re-entering this check.
            if (_settingOtherIndicatorsData == false)
            {
                _settingOtherIndicatorsData = true;

                // When IsFixedColumn is DBNull the row counts as editable and goes to the else
                // branch, which applies the same name and reference checks as a non-fixed row.
                if (!DBNull.Value.Equals(e.Cell.Row.Cells["IsFixedColumn"].Value))
                {
                    if (Convert.ToBoolean(e.Cell.Row.Cells["IsFixedColumn"].Value))
                    {
                        // Any change to a fixed row is cancelled, and $INDICATOR$ in the message
                        // text is replaced with the row's name.
                        NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFixedOtherIndicator.Replace("$INDICATOR$", e.Cell.Row.Cells["IndicatorNameColumn"].Value.ToString()));
                        e.Cancel = true;
                    }
                    else
                    {
                        switch (e.Cell.Column.Key)
                        {
                            case "ReferenceIndicatorNameColumn":
                                // Setting e.Cancel keeps the cell's old value, so a reference
                                // can't be cleared.
                                if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                                {
                                    NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
                                    e.Cancel = true;
                                }
                                break;
                            case "IndicatorNameColumn":
                                if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                                {
                                    NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
                                    e.Cancel = true;
                                }
                                else
                                {
                                    // The new name is compared, exactly and case-sensitively, with
                                    // the shown text of every other row, skipping the edited row
                                    // by its index. The loop has no break, so each matching row
                                    // shows its own message. For example, renaming a row to "Cost"
                                    // when two other rows are named "Cost" shows two messages, and
                                    // the edit is cancelled.
                                    foreach (UltraGridRow row in this.neoUltraGridOtherIndicators.Rows)
                                    {
                                        if (row.Cells != null && row.Cells["IndicatorNameColumn"].Text == e.NewValue.ToString() && row.Index != e.Cell.Row.Index)
                                        {
                                            NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strIndicatorAlreadyExists.Replace("$NAME$", e.NewValue.ToString()));
                                            e.Cancel = true;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Rows with no fixed value get the same checks as the non-fixed branch above:
                    // a reference and a name are required, and the name must be unique in the
                    // grid.
                    switch (e.Cell.Column.Key)
                    {
                        case "ReferenceIndicatorNameColumn":
                            if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                            {
                                NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
                                e.Cancel = true;
                            }
                            break;
                        case "IndicatorNameColumn":
                            if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                            {
                                NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFillReferenceIndicatorAndName);
                                e.Cancel = true;
                            }
                            else
                            {
                                foreach (UltraGridRow row in this.neoUltraGridOtherIndicators.Rows)
                                {
                                    if (row.Cells != null && row.Cells["IndicatorNameColumn"].Text == e.NewValue.ToString() && row.Index != e.Cell.Row.Index)
                                    {
                                        NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strIndicatorAlreadyExists.Replace("$NAME$", e.NewValue.ToString()));
                                        e.Cancel = true;
                                    }
                                }
                            }
                            break;
                    }
                }

                // The guard is released at the end whether the edit was cancelled or not.
                _settingOtherIndicatorsData = false;
            }
        }

        private void neoUltraGridOtherIndicators_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (_settingOtherIndicatorsData == false)
            {
                _settingOtherIndicatorsData = true;

                // Only an untouched loaded row becomes "U". Rows flagged "A" or "X" keep their
                // flag, so a new row is still inserted, not updated, when saved.
                if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                {
                    neoUltraGridFiles.SetRowModifiedImage(e.Cell.Row);

                    // Writing the Flag cell raises the cell update events again, and the guard set
                    // above makes those nested calls return at once.
                    e.Cell.Row.Cells["Flag"].Value = "U";
                }

                // Runs on every user edit, including edits to rows that already carry a flag.
                SetOtherIndicatorsInfoModified();

                _settingOtherIndicatorsData = false;
            }
        }

        /// <summary>
        /// Grid export.
        /// </summary>        
        private void neoUltraGridOtherIndicators_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridOtherIndicators_exportToExcelEvent", Log.DEBUG);

            // The guard is held for the whole export so cell events raised meanwhile are not taken
            // as edits. It is reset at the end, even when the save dialog is cancelled.
            _settingOtherIndicatorsData = true;

            // Select save file name and location
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                //Set mouse as waiting
                Program.IncWaitCursor();
                // Any export or launch failure is caught and reported with a general message, so
                // the wait cursor is decremented after the try on both paths.
                try
                {
                    //Export to excel
                    neoUltraGridOtherIndicators.ExportToExcel(saveExcelDialog.FileName);

                    //Open file with Excel
                    if (NeoMessage.Show(2, Program.AppName, "", ProjectForm_uGrid_confirmOpenExcelFile
                        , this,
                        MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The launch is skipped when the file is missing after the export.
                        if (File.Exists(saveExcelDialog.FileName))
                        {
                            Process proc = new Process();
                            proc.StartInfo.FileName = saveExcelDialog.FileName;
                            proc.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, ProjectForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }

            _settingOtherIndicatorsData = false;
        }

        #endregion       

        #region Others Indicators Client

        private void neoUltraGridOtherIndicators_beforeCellEnterEditModeEvent(object sender, CancelEventArgs e)
        {
            // Editing is blocked when the active row's fixed value is true. An empty value gives
            // "" and leaves editing allowed, and Convert.ToBoolean reads the text "True" or
            // "False".
            if (!String.IsNullOrEmpty(((UltraGrid)sender).ActiveRow.Cells["IsFixedColumn"].Value.ToString())
                && Convert.ToBoolean(((UltraGrid)sender).ActiveRow.Cells["IsFixedColumn"].Value.ToString()))
                e.Cancel = true;
        }

        private void neoUltraGridOtherIndicators_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            // Each check guards the next: DBNull and empty text are ruled out before
            // Convert.ToBoolean, which can't convert them to a bool.
            if (!DBNull.Value.Equals(e.Row.Cells["IsFixedColumn"].Value)
                  && !String.IsNullOrEmpty(e.Row.Cells["IsFixedColumn"].Value.ToString())
                  && Convert.ToBoolean(e.Row.Cells["IsFixedColumn"].Value))
            {
                // The style and activation are set on this row's cells only, so other rows keep
                // the column's settings.
                e.Row.Cells["IndicatorTrendColumn"].Style = ColumnStyle.Edit;
                e.Row.Cells["ReferenceIndicatorNameColumn"].Style = ColumnStyle.Edit;

                // Disabled cells can't be entered or edited, which backs up the refusal of changes
                // to fixed rows in beforeCellUpdate.
                e.Row.Cells["IndicatorTrendColumn"].Activation = Activation.Disabled;
                e.Row.Cells["ReferenceIndicatorNameColumn"].Activation = Activation.Disabled;
            }
        }

        /// <summary>
        /// Rebuilds the client grid's table from scratch, so any unsaved flags in it are lost on
        /// every call.
        /// </summary>
        private void SetOtherIndicatorsClientTabData()
        {
            DataTable resultTable = null;
            // Data is queried only for a saved project, meaning non-null with a non-zero ID. A new
            // project gets the same columns with no rows, so the grid and its formatting still
            // have a schema.
            if (_proj != null && _proj.ID != 0)
            {
                using (NHSession session = new NHSession())
                {
                    Prj_ActionPlanItemDao projDao = new Prj_ActionPlanItemDao();
                    resultTable = projDao.GetPrj_ActionPlanItem_GetNoEconomicIndicatorsClientTableByProject(_proj.ID);
                }
            }

            // Columns without a DataType are string columns. The three date columns and
            // IsFixedColumn are typed so they sort and display as DateTime and bool.
            DataTable sourceTable = new DataTable();
            DataColumn Column;
            Column = new DataColumn();
            Column.ColumnName = "IndicatorIDColumn";
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            // Despite its name, this column is filled with the reference indicator's ID, and it is
            // edited through the drop-down value list set in FormatOtherIndicatorsClientList.
            Column.ColumnName = "ReferenceIndicatorNameColumn";
            Column.Caption = ProjectForm_GridIndicators_column_ReferenceIndicatorName;
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "IndicatorTypeColumn";
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "IndicatorNameColumn";
            Column.Caption = ProjectForm_GridIndicators_column_IndicatorName;
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "CurrentValueColumn";
            Column.Caption = ProjectForm_GridIndicators_column_CurrentValue;
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "NextTargetColumn";
            Column.Caption = ProjectForm_GridIndicators_column_NextTarget;
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "NextTargetDateColumn";
            Column.DataType = typeof(DateTime);
            Column.Caption = ProjectForm_GridIndicators_column_NextTargetDate;
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "LastTargetColumn";
            Column.Caption = ProjectForm_GridIndicators_column_LastTarget;
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "LastTargetDateColumn";
            Column.DataType = typeof(DateTime);
            Column.Caption = ProjectForm_GridIndicators_column_LastTargetDate;
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "IndicatorTrendColumn";
            Column.Caption = ProjectForm_GridIndicators_column_Trend;
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "RemarksColumn";
            Column.Caption = ProjectForm_GridIndicators_column_Remarks;
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "LastUpdateColumn";
            Column.Caption = ProjectForm_GridIndicators_column_LastUpdate;
            Column.DataType = typeof(DateTime);
            sourceTable.Columns.Add(Column);

            Column = new DataColumn();
            Column.ColumnName = "IsFixedColumn";
            Column.DataType = typeof(bool);
            sourceTable.Columns.Add(Column);

            // Flag is the edit-state marker, and loaded rows get "" below.
            Column = new DataColumn();
            Column.ColumnName = "Flag";
            Column.Caption = "Flag";
            sourceTable.Columns.Add(Column);

            if (resultTable != null)
            {
                DataRow newRow;
                foreach (DataRow row in resultTable.Rows)
                {
                    newRow = sourceTable.NewRow();
                    newRow["IndicatorIDColumn"] = row["IndicatorID"];
                    newRow["ReferenceIndicatorNameColumn"] = row["ReferenceIndicatorID"];
                    newRow["IndicatorTypeColumn"] = row["IndicatorType"];
                    newRow["IndicatorNameColumn"] = row["IndicatorName"];
                    // An empty current value shows "0": a DBNull CurrentValue gives "" from
                    // ToString(), so the cell gets "0". Empty next and last targets stay blank
                    // instead.
                    if (string.IsNullOrEmpty(row["CurrentValue"].ToString()))
                        newRow["CurrentValueColumn"] = "0";
                    else
                        newRow["CurrentValueColumn"] = row["CurrentValue"];
                    if (string.IsNullOrEmpty(row["NextTarget"].ToString()))
                        newRow["NextTargetColumn"] = "";
                    else
                        newRow["NextTargetColumn"] = row["NextTarget"];
                    // Date fields are copied as they come, DBNull included.
                    newRow["NextTargetDateColumn"] = row["NextTargetDate"];
                    if (string.IsNullOrEmpty(row["LastTarget"].ToString()))
                        newRow["LastTargetColumn"] = "";
                    else
                        newRow["LastTargetColumn"] = row["LastTarget"];
                    newRow["LastTargetDateColumn"] = row["LastTargetDate"];
                    newRow["LastUpdateColumn"] = row["LastUpdate"];
                    newRow["IndicatorTrendColumn"] = row["IndicatorTrend"];
                    newRow["RemarksColumn"] = row["Remarks"];
                    newRow["IsFixedColumn"] = row["IsFixed"];
                    newRow["Flag"] = "";
                    sourceTable.Rows.Add(newRow);
                }
            }

            // The table is bound first because the formatting calls look up columns by key, and
            // those columns exist only after binding.
            this.neoUltraGridOthersIndicatorClient.DataSource = sourceTable;
            FormatOtherIndicatorsClientList();
        }

        private void FormatOtherIndicatorsClientList()
        {
            // Trend and reference become drop-down list columns backed by value lists, so the user
            // picks from listed values instead of typing.
            this.neoUltraGridOthersIndicatorClient.SetColumnsStyle(new String[] { "IndicatorTrendColumn" }, ColumnStyle.DropDownList);
            this.neoUltraGridOthersIndicatorClient.SetColumnsValueList(new String[] { "IndicatorTrendColumn" }, _otherIndicatorsClientTrend);

            this.neoUltraGridOthersIndicatorClient.SetColumnsStyle(new String[] { "ReferenceIndicatorNameColumn" }, ColumnStyle.DropDownList);
            this.neoUltraGridOthersIndicatorClient.SetColumnsValueList(new String[] { "ReferenceIndicatorNameColumn" }, _otherIndicatorClientTypes);

            this.neoUltraGridOthersIndicatorClient.AutoResizeColumns = false;
            // The ID, type, flag and fixed columns stay in the data for the save and event logic
            // but are hidden from view.
            this.neoUltraGridOthersIndicatorClient.SetHiddenColumns(new String[] {
              "IndicatorIDColumn",
              "IndicatorTypeColumn",
              "Flag",
              "IsFixedColumn"},
              true);

            this.neoUltraGridOthersIndicatorClient.Grid.DisplayLayout.ClearGroupByColumns();

            // The current value, the targets, their dates and the last update are display-only in
            // this grid.
            this.neoUltraGridOthersIndicatorClient.SetColumnsActivation(new String[] {
              "CurrentValueColumn",
              "NextTargetColumn",
              "LastTargetColumn",
              "LastUpdateColumn",
              "NextTargetDateColumn",
              "LastTargetDateColumn"},
              Activation.Disabled,
              true);

            this.neoUltraGridOthersIndicatorClient.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;

            // Filters and grouping from an earlier load are reset before the grouping is set
            // again, because this method runs after every reload.
            this.neoUltraGridOthersIndicatorClient.ResetFilteredColumns();
            this.neoUltraGridOthersIndicatorClient.ResetGroupByColumns();

            this.neoUltraGridOthersIndicatorClient.SetGroupByColumns(new String[] { "ReferenceIndicatorNameColumn", "IndicatorNameColumn" }, true);
            this.neoUltraGridOthersIndicatorClient.SetMultilineColumns(new String[] { "RemarksColumn" }, 3);
            this.neoUltraGridOthersIndicatorClient.SetColumnsHAlign(new String[] { "ReferenceIndicatorNameColumn", "IndicatorNameColumn", "RemarksColumn" }, HAlign.Left);
            this.neoUltraGridOthersIndicatorClient.SetColumnsHAlign(new String[] { "NextTargetDateColumn", "LastTargetDateColumn", "IndicatorTrendColumn", "LastUpdateColumn" }, HAlign.Center);
            this.neoUltraGridOthersIndicatorClient.SetColumnsHAlign(new String[] { "CurrentValueColumn", "NextTargetColumn", "LastTargetColumn" }, HAlign.Right);

            // ExtendLastColumn gives the leftover width to the last column, so the widths set
            // below are kept.
            this.neoUltraGridOthersIndicatorClient.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            this.neoUltraGridOthersIndicatorClient.Column("ReferenceIndicatorNameColumn").Width = 150;
            this.neoUltraGridOthersIndicatorClient.Column("IndicatorNameColumn").Width = 200;
            this.neoUltraGridOthersIndicatorClient.Column("CurrentValueColumn").Width = 135;
            this.neoUltraGridOthersIndicatorClient.Column("NextTargetColumn").Width = 135;
            this.neoUltraGridOthersIndicatorClient.Column("LastTargetColumn").Width = 135;
            this.neoUltraGridOthersIndicatorClient.Column("LastUpdateColumn").Width = 135;
            this.neoUltraGridOthersIndicatorClient.Column("NextTargetDateColumn").Width = 135;
            this.neoUltraGridOthersIndicatorClient.Column("LastTargetDateColumn").Width = 135;
            this.neoUltraGridOthersIndicatorClient.Column("RemarksColumn").Width = 350;

            // Sorting by name, ascending because the descending argument is false, is added only
            // when not yet present, so formatting again after each reload doesn't add it twice.
            if (!this.neoUltraGridOthersIndicatorClient.Column("IndicatorNameColumn").Band.SortedColumns.Exists("IndicatorNameColumn"))
            {
                this.neoUltraGridOthersIndicatorClient.Column("IndicatorNameColumn").Band.SortedColumns.Add("IndicatorNameColumn", false);
            }
        }

        private void neoUltraGridOthersIndicatorClient_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("EditIndicatorsForm.neoUltraGridOtherIndicators_deleteEvent", Log.DEBUG);

            List<UltraGridRow> list = this.neoUltraGridOthersIndicatorClient.GetSelectedRows();
            // The confirmation is asked once for the whole selection, and only when something is
            // selected.
            if (list.Count > 0 &&
                (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", ProjectForm_str_strIndicatorToDelete
                , this,
                MessageBoxButtons.YesNo,
                MessageBoxDefaultButton.Button1)))
            {
                foreach (UltraGridRow row in list)
                {
                    switch (row.Cells["Flag"].Text)
                    {
                        case "A":
                            // A row added in the grid was never stored, so it is removed at once,
                            // without a prompt and without marking.
                            row.Delete(false);
                            break;
                        default:
                            // Fixed rows are refused one by one, with a message naming each, while
                            // the other selected rows are still handled.
                            if (Convert.ToBoolean(row.Cells["IsFixedColumn"].Value))
                            {
                                NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strFixedIndicatorDeleteNotAllowed.Replace("$INDICATOR$", row.Cells["IndicatorNameColumn"].Value.ToString()));
                            }
                            else
                            {
                                // A stored row is only marked here: Flag becomes "X", all its
                                // cells are disabled so it can't be edited meanwhile, and Update
                                // commits the change to the bound data.
                                this.neoUltraGridOthersIndicatorClient.SetRowDeletedImage(row);
                                row.Cells["Flag"].Value = "X";

                                foreach (UltraGridCell cell in row.Cells)
                                {
                                    cell.Activation = Activation.Disabled;
                                }
                                row.Update();
                                SetOtherIndicatorsInfoModified();
                             }
                            break;
                    }
                }
            }
        }

        private void neoUltraGridOthersIndicatorClient_addEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridOthersIndicatorClient_addEvent", Log.DEBUG);

            _settingOtherIndicatorsData = true;
            // Indicators can't be added while the form is in the NEW state, and the guard is
            // released before the early return.
            if (this.TAG_STATE == NEW)
            {
                NeoMessage.ShowInfo(Program.AppName, ProjectForm_msg_BeforeIndicatorCreateProject);
                _settingOtherIndicatorsData = false;
                return;
            }

            UltraGridRow newRow;

            // IsDataRow skips group-by rows. A pending added row with an empty name blocks another
            // add, so only one blank new row can exist, and the method returns quietly after
            // releasing the guard.
            foreach (UltraGridRow row in neoUltraGridOthersIndicatorClient.Rows)
            {
                if (row.IsDataRow)
                {
                    if (row.Cells["Flag"].Value.ToString() == "A" && string.IsNullOrEmpty(row.Cells["IndicatorNameColumn"].Value.ToString()))
                    {
                        _settingOtherIndicatorsData = false;
                        return;
                    }
                }
            }

            try
            {
                // The guard is still set, so writing "A" into Flag here is not turned into "U" by
                // the after-update handler.
                newRow = neoUltraGridOthersIndicatorClient.AddRow();
                neoUltraGridOthersIndicatorClient.SetRowAddedImage(newRow);
                newRow.Cells["Flag"].Value = "A";

                // The display-only columns are disabled again after adding, so they stay read-only
                // with the new row in place.
                this.neoUltraGridOthersIndicatorClient.SetColumnsActivation(new String[] {
                  "CurrentValueColumn",
                  "NextTargetColumn",
                  "NextTargetDateColumn",
                  "LastTargetColumn",
                  "LastTargetDateColumn",
                  "LastUpdateColumn"},
                  Activation.Disabled,
                  true);

                // Clean the cell selected
                newRow.Selected = false;

                // The new row counts as a change even before anything is typed into it.
                SetOtherIndicatorsInfoModified();
            }
            catch (Exception ex)
            {
                // A failure while adding is only logged, and the guard is still released below.
                Log.Write("ProjectForm.neoUltraGridOthersIndicatorClient_addEvent: " + ex.ToString(), Log.ERROR);
            }

            _settingOtherIndicatorsData = false;
        }

        private void neoUltraGridOthersIndicatorClient_viewEvent(object sender, EventArgs e)
        {
            List<UltraGridRow> list = this.neoUltraGridOthersIndicatorClient.GetSelectedRows();
            // Works only with exactly one selected row; zero or several selected rows do nothing.
            if (list.Count == 1)
            {
                // Rows flagged "A" have no stored ID, so the user is asked to save first.
                if (list[0].Cells["Flag"].Value.ToString() != "A")
                {
                    int idIndicator = Convert.ToInt32(list[0].Cells["IndicatorIDColumn"].Value);
                    EditIndicatorsForm residenceForm = new EditIndicatorsForm(idIndicator);
                    residenceForm.ShowDialog();
                    // Reloading rebuilds the table with every Flag set to "", which drops any
                    // unsaved marks in this grid.
                    if (residenceForm.DialogResult == DialogResult.Yes)
                        SetOtherIndicatorsClientTabData();
                }
                else
                {
                    NeoMessage.ShowInfo(Program.AppName, ProjectForm_str_strSaveIndicatorBeforeEditing);
                }
            }
        }

        /// <summary>
        /// Grid export.
        /// </summary>        
        private void neoUltraGridOthersIndicatorClient_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridOtherIndicators_exportToExcelEvent", Log.DEBUG);

            // Uses the same guard and export flow as the other grid's export, applied to the
            // client grid.
            _settingOtherIndicatorsData = true;

            // Select save file name and location
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                //Set mouse as waiting
                Program.IncWaitCursor();
                try
                {
                    //Export to excel
                    neoUltraGridOthersIndicatorClient.ExportToExcel(saveExcelDialog.FileName);

                    //Open file with Excel
                    if (NeoMessage.Show(2, Program.AppName, "", ProjectForm_uGrid_confirmOpenExcelFile
                        , this,
                        MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (File.Exists(saveExcelDialog.FileName))
                        {
                            Process proc = new Process();
                            proc.StartInfo.FileName = saveExcelDialog.FileName;
                            proc.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, ProjectForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            _settingOtherIndicatorsData = false;
        }

        #endregion

        #endregion
    }
}
