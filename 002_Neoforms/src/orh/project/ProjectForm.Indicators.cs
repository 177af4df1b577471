/*
 * Runs the indicators tabs of the project form: two editable grids whose rows carry a hidden Flag
 * column, where "" means loaded and unchanged, "A" added, "U" updated and "X" marked for deletion.
 * Grid event handlers check each edit, set or change the Flag, and mark the tab and form as
 * modified, so nothing reaches the database until UpdateIndicators walks the indicators grid
 * inside one NHSession and inserts, updates or deletes through the DAOs. SetOtherIndicatorsTabData
 * rebuilds the other-indicators table from the project query, binds it to its grid and then
 * formats it. The _settingIndicatorsData and _settingOtherIndicatorsData fields stop the
 * cell-update handlers from re-entering while they change cells themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using IntegraDBAccess;
using IntegraDBAccess.Core;
using IntegraDBAccess.Util;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using NeoUtils;
using Log = integradbaccess.util.Log;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.project
{
    /// <summary>
    /// TAB INDICATORS
    /// </summary>
    partial class ProjectForm
    {
        #region Indicators Methods
        /// <summary>
        /// Main method to save indicators
        /// </summary>
        private bool UpdateIndicators()
        {
            //SAVE INDICATORS
            bool saved = false;
            // Only a tab flagged as modified is saved; otherwise saved stays false, no refresh
            // runs and the method returns false.
            if (_indicatorsTabModified)
            {
                // One variable is reused by the add, update and delete branches; each branch
                // assigns it before use.
                Prj_ActionPlanIndicator indicator;
                Prj_ActionPlanIndicatorDao indicatorDao = new Prj_ActionPlanIndicatorDao();
                // Removing grouping first lets the loop below walk the data rows directly instead
                // of group-by rows.
                this.neoUltraGridIndicators.Grid.DisplayLayout.ClearGroupByColumns();

                // Every DAO call for every row runs inside this single session, which is disposed
                // when the loop ends.
                using (NHSession session = new NHSession())
                {
                    // Rows whose Flag is "" match no case and are skipped, so only rows changed
                    // since the last load are written.
                    foreach (UltraGridRow row in this.neoUltraGridIndicators.Rows)
                    {
                        if (row.Cells != null)
                        {
                            //GET ROW FLAG TO ADD/UPDATE/DELETE
                            switch (row.Cells["Flag"].Text)
                            {
                                // An added row needs both a reference indicator and a name. If
                                // either is missing, the message is shown for that row, which
                                // keeps its "A" flag and is tried again on the next save.
                                case "A": //ADD
                                    if (DBNull.Value.Equals(row.Cells["ReferenceIndicatorNameColumn"].Value) || string.IsNullOrEmpty(row.Cells["ReferenceIndicatorNameColumn"].Value.ToString())
                                        || DBNull.Value.Equals(row.Cells["IndicatorNameColumn"].Value) || string.IsNullOrEmpty(row.Cells["IndicatorNameColumn"].Value.ToString()))
                                    {
                                        NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFillReferenceIndicatorAndName);
                                    }
                                    else
                                    {

                                        // Set before the insert, so a single valid row is enough
                                        // to trigger the refresh below.
                                        saved = true;

                                        // New indicators get fixed defaults: not fixed, reference
                                        // date now, target 0.0 and revision schedule 120.
                                        indicator = new Prj_ActionPlanIndicator();
                                        indicator.ActionPlanItem = this._proj;
                                        indicator.Name = row.Cells["IndicatorNameColumn"].Value.ToString();
                                        indicator.IsFixed = false;
                                        indicator.DateReference = DateTime.Now;
                                        indicator.Target = 0.0;
                                        indicator.RevisionSchedule = 120;

                                        if (DBNull.Value.Equals(row.Cells["ReferenceIndicatorNameColumn"].Value) || string.IsNullOrEmpty(row.Cells["ReferenceIndicatorNameColumn"].Value.ToString()))
                                        {
                                            indicator.ReferenceIndicator = null;
                                        }
                                        else
                                        {
                                            // For added rows the reference cell holds the
                                            // administration item ID itself, and that ID is
                                            // converted and loaded directly.
                                            indicator.ReferenceIndicator = new Gen_AdministrationItemDao().Load(Convert.ToInt32(row.Cells["ReferenceIndicatorNameColumn"].Value));

                                            // The reference item's type code sets Type and Trend:
                                            // "IE" gives Type 'E' and Trend 'I', "II" gives Type
                                            // 'I' and Trend 'I'. Any other code leaves both as the
                                            // new object holds them.
                                            if (indicator.ReferenceIndicator.Type.ID == "IE")
                                            {
                                                indicator.Type = 'E';
                                                indicator.Trend = 'I';
                                            }
                                            else if (indicator.ReferenceIndicator.Type.ID == "II")
                                            {
                                                indicator.Type = 'I';
                                                indicator.Trend = 'I';
                                            }
                                        }

                                        // A DBNull remark becomes an empty string, because
                                        // DBNull.ToString returns "".
                                        indicator.Remarks = row.Cells["RemarksColumn"].Value.ToString();

                                        // The indicator is inserted before its targets are
                                        // created, so the target DAO receives a persisted
                                        // indicator.
                                        indicatorDao.Insert(indicator);

                                        // The label passed with the initial targets is "Surname,
                                        // Name" of the user's employee when one exists, else the
                                        // user's login.
                                        string doLogin;
                                        if (Program.User.Employee != null)
                                        {
                                            doLogin = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                        }
                                        else
                                        {
                                            doLogin = Program.User.User.Login;
                                        }

                                        //CREATE INITIAL TARGETS
                                        Gen_SystemOption option = new Gen_SystemOptionDao().Load("WEB_CFG_PRJPARTIALREVISIONDAYANDMONTH");
                                        // The system option read under this key is passed to the
                                        // target DAO together with the new indicator, the user
                                        // label and the project.
                                        new Prj_ActionPlanIndicatorsTargetDao().CreateInitialTargetsOfIndicator(option, indicator, doLogin, this._proj);
                                    }
                                    break;
                                // Unlike the add case, an update is checked on IndicatorTypeColumn
                                // and the name, not on the reference indicator, but it shows the
                                // same message when one is missing.
                                case "U": //UPDATE
                                    if (DBNull.Value.Equals(row.Cells["IndicatorTypeColumn"].Value) || string.IsNullOrEmpty(row.Cells["IndicatorTypeColumn"].Value.ToString())
                                        || DBNull.Value.Equals(row.Cells["IndicatorNameColumn"].Value) || string.IsNullOrEmpty(row.Cells["IndicatorNameColumn"].Value.ToString()))
                                    {
                                        NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFillReferenceIndicatorAndName);
                                    }
                                    else
                                    {
                                        saved = true;

                                        // The stored indicator is reloaded by the hidden
                                        // IndicatorIDColumn, and only name, reference date,
                                        // reference indicator and remarks are overwritten; Type
                                        // and Trend are not recomputed.
                                        indicator = indicatorDao.Load(Convert.ToInt32(row.Cells["IndicatorIDColumn"].Value));

                                        indicator.Name = row.Cells["IndicatorNameColumn"].Value.ToString();
                                        indicator.DateReference = DateTime.Now;

                                        if (DBNull.Value.Equals(row.Cells["ReferenceIndicatorNameColumn"].Value) || string.IsNullOrEmpty(row.Cells["ReferenceIndicatorNameColumn"].Value.ToString()))
                                        {
                                            indicator.ReferenceIndicator = null;
                                        }
                                        else
                                        {
                                            // Here the reference is found by matching the cell
                                            // value against each DisplayText in _indicatorTypes,
                                            // and the first match wins. If nothing matches, the
                                            // reference loaded from the database is kept.
                                            foreach (ValueListItem item in _indicatorTypes.ValueListItems)
                                            {
                                                if (item.DisplayText == row.Cells["ReferenceIndicatorNameColumn"].Value.ToString())
                                                {
                                                    indicator.ReferenceIndicator = new Gen_AdministrationItemDao().Load(Convert.ToInt32(item.DataValue));
                                                    break;
                                                }
                                            }
                                        }

                                        indicator.Remarks = row.Cells["RemarksColumn"].Value.ToString();

                                        // Written inside the same session as every other row of
                                        // this save.
                                        indicatorDao.Update(indicator);
                                    }
                                    break;
                                // Rows marked "X" need no checks: the indicator is loaded by ID
                                // and deleted.
                                case "X": //DELETE

                                    saved = true;

                                    indicator = indicatorDao.Load(Convert.ToInt32(row.Cells["IndicatorIDColumn"].Value));
                                    indicatorDao.Delete(indicator);
                                    break;
                            }





                        }
                    }
                }
            }

            //REFRESH GRID IF SAVED
            if (saved)
            {
                // The tab data is reloaded, the modified flag cleared and the "* " marker removed
                // from the tab caption. If every flagged row failed its checks, none of this runs
                // and the tab stays marked.
                this.SetIndicatorsTabData();
                this._indicatorsTabModified = false;

                //CLEAN TAB NAME
                this.ultraTabControl1.Tabs[ProjectForm.TAB_OTHER_INDICATORS].Text = this.ultraTabControl1.Tabs[ProjectForm.TAB_OTHER_INDICATORS].Text.Replace("* ", "");
            }

            // True when at least one row was added, updated or deleted.
            return saved;
        }

        /// <summary>
        /// Deletes selected indicator rows after one Yes/No confirmation for the whole selection.
        /// Unsaved "A" rows are removed from the grid at once, and fixed rows are refused with a
        /// message naming the indicator. Every other row is only marked "X", shown with the deleted
        /// image and locked, and UpdateIndicators deletes it on the next save.
        /// </summary>
        private void neoUltraGridIndicators_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("EditIndicatorsForm.neoUltraGridIndicators_deleteEvent");

            List<UltraGridRow> selectedRows = this.neoUltraGridIndicators.GetSelectedRows();

            // With no row selected, the user is not asked.
            if (selectedRows.Count > 0)
            {
                if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", this.ProjectForm_str_strIndicatorToDelete, this, MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button1))
                {

                    foreach (UltraGridRow row in selectedRows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":  //IF NEW ROWS DELETE IT AS FLAG IS "" THEN, IT WILL NOT BE SAVED
                                row.Delete(false);
                                break;
                            default:

                                if (Convert.ToBoolean(row.Cells["IsFixedColumn"].Value))
                                {
                                    // $INDICATOR$ in the text is replaced by the row's indicator
                                    // name.
                                    NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFixedIndicatorDeleteNotAllowed.Replace("$INDICATOR$", row.Cells["IndicatorNameColumn"].Value.ToString()));
                                }
                                else
                                {
                                    this.neoUltraGridIndicators.SetRowDeletedImage(row);
                                    row.Cells["Flag"].Value = "X";
                                    // Every cell is disabled, so a row marked for deletion can no
                                    // longer be edited.
                                    foreach (UltraGridCell cell in row.Cells)
                                    {
                                        cell.Activation = Activation.Disabled;
                                    }
                                    // Commits the Flag change to the bound data before the tab is
                                    // marked modified.
                                    row.Update();
                                    this.SetIndicatorsInfoModified();
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks an edit before it is applied to the indicators grid. Any edit on a fixed row is
        /// cancelled. Otherwise the reference and name columns cannot be cleared, and a new name
        /// must differ from the name in every other row. Rows whose IsFixedColumn is DBNull go
        /// through the same two checks in the else branch. For example, typing into row 2 the exact
        /// name held by row 0 shows the "already exists" message and cancels the edit.
        /// </summary>
        private void neoUltraGridIndicators_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            // While the flag is set, nested update events skip every check here.
            if (!this._settingIndicatorsData)
            {
                this._settingIndicatorsData = true; //avoids recursion afterCellUpdateEvent

                // An empty IsFixed value cannot be converted to a boolean, so those rows skip the
                // fixed test.
                if (!DBNull.Value.Equals(e.Cell.Row.Cells["IsFixedColumn"].Value))
                {
                    if (Convert.ToBoolean(e.Cell.Row.Cells["IsFixedColumn"].Value))
                    {
                        NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFixedOtherIndicator.Replace("$INDICATOR$", e.Cell.Row.Cells["IndicatorNameColumn"].Value.ToString()));
                        // Cancelling rejects the new value, so the cell keeps its previous
                        // content.
                        e.Cancel = true;                        
                    }
                    else
                    {
                        switch (e.Cell.Column.Key)
                        {
                            case "ReferenceIndicatorNameColumn":
                                if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                                {
                                    NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFillReferenceIndicatorAndName);
                                    e.Cancel = true;
                                }
                                break;
                            case "IndicatorNameColumn":
                                if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                                {
                                    NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFillReferenceIndicatorAndName);
                                    e.Cancel = true;
                                }
                                else
                                {
                                    // Duplicate names are checked against the indicators grid;
                                    // the row index test skips the row being edited. The
                                    // loop does not stop at the first match, so the message can
                                    // show more than once.
                                    foreach (UltraGridRow row in this.neoUltraGridIndicators.Rows)
                                    {
                                        if (row.Cells != null)
                                        {
                                            // The match is an exact string comparison against each
                                            // row's displayed text, and the row index test
                                            // excludes the row being edited.
                                            if (row.Cells["IndicatorNameColumn"].Text == e.NewValue.ToString() && row.Index != e.Cell.Row.Index)
                                            {
                                                NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strIndicatorAlreadyExists.Replace("$NAME$", e.NewValue.ToString()));
                                                e.Cancel = true;
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
                else
                {
                    switch (e.Cell.Column.Key)
                    {
                        case "ReferenceIndicatorNameColumn":
                            if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                            {
                                NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFillReferenceIndicatorAndName);
                                e.Cancel = true;
                            }
                            break;
                        case "IndicatorNameColumn":
                            if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                            {
                                NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFillReferenceIndicatorAndName);
                                e.Cancel = true;
                            }
                            else
                            {
                                foreach (UltraGridRow row in this.neoUltraGridIndicators.Rows)
                                {
                                    if (row.Cells != null)
                                    {
                                        if (row.Cells["IndicatorNameColumn"].Text == e.NewValue.ToString() && row.Index != e.Cell.Row.Index)
                                        {
                                            NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strIndicatorAlreadyExists.Replace("$NAME$", e.NewValue.ToString()));
                                            e.Cancel = true;
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }


                // Cleared on every path through the block, so later edits are checked again.
                this._settingIndicatorsData = false;
            }
        }

        /// <summary>
        /// After an edit is applied, a row that was loaded unchanged is flagged "U" so
        /// UpdateIndicators will write it. Rows already flagged "A", "U" or "X" keep their flag.
        /// </summary>
        private void neoUltraGridIndicators_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (!this._settingIndicatorsData)
            {
                // Assigning Flag below is itself a cell update; the flag makes any nested call of
                // either handler return at once.
                this._settingIndicatorsData = true;

                //UPDATE FLAG
                if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                {
                    this.neoUltraGridFiles.SetRowModifiedImage(e.Cell.Row);
                    e.Cell.Row.Cells["Flag"].Value = "U";
                }

                // The tab is marked modified on every applied edit, whatever the row's flag.
                this.SetIndicatorsInfoModified();
                this._settingIndicatorsData = false;
            }
        }

        /// <summary>
        /// Blocks edit mode on fixed rows of the grid that raised the event. An empty IsFixed value
        /// (DBNull gives "") allows editing.
        /// </summary>
        private void neoUltraGridIndicators_beforeCellEnterEditModeEvent(object sender, CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(((UltraGrid)sender).ActiveRow.Cells["IsFixedColumn"].Value.ToString()))
            {
                if (Convert.ToBoolean(((UltraGrid)sender).ActiveRow.Cells["IsFixedColumn"].Value.ToString()))
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region OtherIndicators Methods
        /// <summary>
        /// Rebuilds the other-indicators grid from the database. A project that has not been saved
        /// yet (null or ID 0) gets an empty table that still has all its columns, so formatting can
        /// find them.
        /// </summary>
        private void SetOtherIndicatorsTabData()
        {
            DataTable indicatorsProject = null;
            if (this._proj != null && this._proj.ID != 0)
            {
                // The query runs in its own short session, closed before the table is built.
                using (new NHSession())
                {
                    indicatorsProject = new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_GetNoEconomicIndicatorsTableByProject(this._proj.ID);
                }
            }

            // Columns given no DataType default to string; only the three date columns are
            // DateTime and IsFixedColumn is bool.
            DataTable INDICATORS = new DataTable();
            DataColumn columnINDICATORID = new DataColumn();
            columnINDICATORID.ColumnName = "IndicatorIDColumn";
            INDICATORS.Columns.Add(columnINDICATORID);

            DataColumn columnREFERENCEINDICATORNAME = new DataColumn();
            columnREFERENCEINDICATORNAME.ColumnName = "ReferenceIndicatorNameColumn";
            columnREFERENCEINDICATORNAME.Caption = this.ProjectForm_GridIndicators_column_ReferenceIndicatorName;
            INDICATORS.Columns.Add(columnREFERENCEINDICATORNAME);

            DataColumn columnINDICATORTYPE = new DataColumn();
            columnINDICATORTYPE.ColumnName = "IndicatorTypeColumn";
            INDICATORS.Columns.Add(columnINDICATORTYPE);

            DataColumn columnINDICATORNAME = new DataColumn();
            columnINDICATORNAME.ColumnName = "IndicatorNameColumn";
            columnINDICATORNAME.Caption = this.ProjectForm_GridIndicators_column_IndicatorName;
            INDICATORS.Columns.Add(columnINDICATORNAME);

            DataColumn columnCURRENTVALUE = new DataColumn();
            columnCURRENTVALUE.ColumnName = "CurrentValueColumn";
            columnCURRENTVALUE.Caption = this.ProjectForm_GridIndicators_column_CurrentValue;
            INDICATORS.Columns.Add(columnCURRENTVALUE);

            DataColumn columnNEXTTARGET = new DataColumn();
            columnNEXTTARGET.ColumnName = "NextTargetColumn";
            columnNEXTTARGET.Caption = this.ProjectForm_GridIndicators_column_NextTarget; ;
            INDICATORS.Columns.Add(columnNEXTTARGET);

            DataColumn columnNEXTTARGETDATE = new DataColumn();
            columnNEXTTARGETDATE.ColumnName = "NextTargetDateColumn";
            columnNEXTTARGETDATE.DataType = typeof(DateTime);
            columnNEXTTARGETDATE.Caption = this.ProjectForm_GridIndicators_column_NextTargetDate;
            INDICATORS.Columns.Add(columnNEXTTARGETDATE);

            DataColumn columnLASTTARGET = new DataColumn();
            columnLASTTARGET.ColumnName = "LastTargetColumn";
            columnLASTTARGET.Caption = this.ProjectForm_GridIndicators_column_LastTarget;
            INDICATORS.Columns.Add(columnLASTTARGET);

            DataColumn columnLASTTARGETDATE = new DataColumn();
            columnLASTTARGETDATE.ColumnName = "LastTargetDateColumn";
            columnLASTTARGETDATE.DataType = typeof(DateTime);
            columnLASTTARGETDATE.Caption = this.ProjectForm_GridIndicators_column_LastTargetDate;
            INDICATORS.Columns.Add(columnLASTTARGETDATE);

            DataColumn columnINDICATORTREND = new DataColumn();
            columnINDICATORTREND.ColumnName = "IndicatorTrendColumn";
            columnINDICATORTREND.Caption = this.ProjectForm_GridIndicators_column_Trend;
            INDICATORS.Columns.Add(columnINDICATORTREND);

            DataColumn columnREMARKS = new DataColumn();
            columnREMARKS.ColumnName = "RemarksColumn";
            columnREMARKS.Caption = this.ProjectForm_GridIndicators_column_Remarks;
            INDICATORS.Columns.Add(columnREMARKS);

            DataColumn columnLASTUPDATE = new DataColumn();
            columnLASTUPDATE.ColumnName = "LastUpdateColumn";
            columnLASTUPDATE.Caption = this.ProjectForm_GridIndicators_column_LastUpdate;
            columnLASTUPDATE.DataType = typeof(DateTime);
            INDICATORS.Columns.Add(columnLASTUPDATE);

            DataColumn columnISFIXED = new DataColumn();
            columnISFIXED.ColumnName = "IsFixedColumn";
            columnISFIXED.DataType = typeof(bool);
            INDICATORS.Columns.Add(columnISFIXED);

            DataColumn columnFLAG = new DataColumn();
            columnFLAG.ColumnName = "Flag";
            columnFLAG.Caption = "Flag";
            INDICATORS.Columns.Add(columnFLAG);

            if (indicatorsProject != null)
            {
                foreach (DataRow row in indicatorsProject.Rows)
                {
                    DataRow rowINDICATORS = INDICATORS.NewRow();
                    rowINDICATORS["IndicatorIDColumn"] = row["IndicatorID"];
                    // The reference column stores the reference indicator's ID; the drop-down
                    // value list set in FormatOtherIndicatorsList turns it into display text.
                    rowINDICATORS["ReferenceIndicatorNameColumn"] = row["ReferenceIndicatorID"];
                    rowINDICATORS["IndicatorTypeColumn"] = row["IndicatorType"];
                    rowINDICATORS["IndicatorNameColumn"] = row["IndicatorName"];
                    // An empty current value is shown as "0", while empty next and last targets
                    // below are shown as blank.
                    if (string.IsNullOrEmpty(row["CurrentValue"].ToString()))
                    {
                        rowINDICATORS["CurrentValueColumn"] = "0";
                    }
                    else
                    {
                        rowINDICATORS["CurrentValueColumn"] = row["CurrentValue"];
                    }
                    if (string.IsNullOrEmpty(row["NextTarget"].ToString()))
                    {
                        rowINDICATORS["NextTargetColumn"] = "";
                    }
                    else
                    {
                        rowINDICATORS["NextTargetColumn"] = row["NextTarget"];
                    }
                    rowINDICATORS["NextTargetDateColumn"] = row["NextTargetDate"];
                    if (string.IsNullOrEmpty(row["LastTarget"].ToString()))
                    {
                        rowINDICATORS["LastTargetColumn"] = "";
                    }
                    else
                    {
                        rowINDICATORS["LastTargetColumn"] = row["LastTarget"];
                    }
                    rowINDICATORS["LastTargetDateColumn"] = row["LastTargetDate"];
                    rowINDICATORS["LastUpdateColumn"] = row["LastUpdate"];
                    rowINDICATORS["IndicatorTrendColumn"] = row["IndicatorTrend"];
                    rowINDICATORS["RemarksColumn"] = row["Remarks"];
                    rowINDICATORS["IsFixedColumn"] = row["IsFixed"];
                    // Loaded rows start with an empty Flag, meaning unchanged.
                    rowINDICATORS["Flag"] = "";

                    INDICATORS.Rows.Add(rowINDICATORS);
                }
            }


            // Binding comes before formatting, because the formatting calls look up the bound
            // columns by key.
            this.neoUltraGridOtherIndicators.DataSource = INDICATORS;

            //FORMAT GRID
            this.FormatOtherIndicatorsList();
        }
        #region Methods

        /// <summary>
        /// Sets the other-indicators grid layout after each bind: drop-downs with value lists for
        /// trend and reference, hidden ID, type, Flag and IsFixed columns, read-only computed
        /// value, target and date columns, grouping by reference and then name, three-line remarks,
        /// alignment, widths, and an ascending sort by name.
        /// </summary>
        private void FormatOtherIndicatorsList()
        {
            this.neoUltraGridOtherIndicators.SetColumnsStyle(new[] { "IndicatorTrendColumn" }, ColumnStyle.DropDownList);
            this.neoUltraGridOtherIndicators.SetColumnsValueList(new[] { "IndicatorTrendColumn" }, this._otherIndicatorsTrend);
            this.neoUltraGridOtherIndicators.SetColumnsStyle(new[] { "ReferenceIndicatorNameColumn" }, ColumnStyle.DropDownList);
            this.neoUltraGridOtherIndicators.SetColumnsValueList(new[] { "ReferenceIndicatorNameColumn" }, this._otherIndicatorTypes);
            this.neoUltraGridOtherIndicators.AutoResizeColumns = false; //IMPORTANT: if this is not set on false, resizing will not be applied to the whole window with the grid is showed first time
            this.neoUltraGridOtherIndicators.SetHiddenColumns(new[] { "IndicatorIDColumn", "IndicatorTypeColumn", "Flag", "IsFixedColumn" }, true);
            // Old grouping is cleared and reset before the new group-by columns are applied, so
            // repeated calls do not stack groups.
            this.neoUltraGridOtherIndicators.Grid.DisplayLayout.ClearGroupByColumns();
            this.neoUltraGridOtherIndicators.SetColumnsActivation(new[] { "CurrentValueColumn", "NextTargetColumn", "LastTargetColumn", "LastUpdateColumn", "NextTargetDateColumn", "LastTargetDateColumn" }, Activation.Disabled, true);
            this.neoUltraGridOtherIndicators.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            this.neoUltraGridOtherIndicators.ResetFilteredColumns();
            this.neoUltraGridOtherIndicators.ResetGroupByColumns();
            this.neoUltraGridOtherIndicators.SetGroupByColumns(new[] { "ReferenceIndicatorNameColumn", "IndicatorNameColumn" }, true);
            this.neoUltraGridOtherIndicators.SetMultilineColumns(new[] { "RemarksColumn" }, 3);

            //ALIGN HEADERERS
            this.neoUltraGridOtherIndicators.SetColumnsHAlign(new[] { "ReferenceIndicatorNameColumn", "IndicatorNameColumn", "RemarksColumn" }, HAlign.Left);
            this.neoUltraGridOtherIndicators.SetColumnsHAlign(new[] { "NextTargetDateColumn", "LastTargetDateColumn", "IndicatorTrendColumn", "LastUpdateColumn" }, HAlign.Center);
            this.neoUltraGridOtherIndicators.SetColumnsHAlign(new[] { "CurrentValueColumn", "NextTargetColumn", "LastTargetColumn" }, HAlign.Right);

            //SET COLUMNS DIMENSIONS
            this.neoUltraGridOtherIndicators.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            //Width assignment to visible columns
            this.neoUltraGridOtherIndicators.Column("ReferenceIndicatorNameColumn").Width = 150;
            this.neoUltraGridOtherIndicators.Column("IndicatorNameColumn").Width = 200;
            this.neoUltraGridOtherIndicators.Column("CurrentValueColumn").Width = 135;
            this.neoUltraGridOtherIndicators.Column("NextTargetColumn").Width = 135;
            this.neoUltraGridOtherIndicators.Column("LastTargetColumn").Width = 135;
            this.neoUltraGridOtherIndicators.Column("LastUpdateColumn").Width = 135;
            this.neoUltraGridOtherIndicators.Column("NextTargetDateColumn").Width = 135;
            this.neoUltraGridOtherIndicators.Column("LastTargetDateColumn").Width = 135;
            this.neoUltraGridOtherIndicators.Column("RemarksColumn").Width = 350;

            // The check keeps repeated formatting from adding the name sort twice; false in Add
            // means ascending.
            if (!this.neoUltraGridOtherIndicators.Column("IndicatorNameColumn").Band.SortedColumns.Exists("IndicatorNameColumn"))
            {
                this.neoUltraGridOtherIndicators.Column("IndicatorNameColumn").Band.SortedColumns.Add("IndicatorNameColumn", false);
            }
        }
        #endregion
        #region Events Methods
        /// <summary>
        /// Adds one new "A" row to the other-indicators grid. Projects still in the NEW state are
        /// refused with a message, because indicators need a saved project. Calculated columns are
        /// disabled again and the tab is marked modified.
        /// </summary>
        private void neoUltraGridOtherIndicators_addEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridOtherIndicators_addEvent");

            this._settingOtherIndicatorsData = true;

            if (this.TAG_STATE == ProjectForm.NEW)
            {
                NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_msg_BeforeIndicatorCreateProject);
                return;
            }
            UltraGridRow newRow;
            DateTime dateTimeNow = DateTime.Now; 
            string formattedDate = dateTimeNow.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            //CHECK LAST EMPTY ADDED ROW
            foreach (UltraGridRow row in this.neoUltraGridOtherIndicators.Rows)
            {
                if (row.IsDataRow)
                {
                    if (row.Cells["Flag"].Value.ToString() == "A" && string.IsNullOrEmpty(row.Cells["IndicatorNameColumn"].Value.ToString()))
                    {
                        this._settingOtherIndicatorsData = false;
                        return;
                    }
                }
            }

            try
            {
                // Errors while adding are only logged, and the guard flag is cleared after the try
                // block either way.
                newRow = this.neoUltraGridOtherIndicators.AddRow();
                this.neoUltraGridOtherIndicators.SetRowAddedImage(newRow);
                newRow.Cells["Flag"].Value = "A";

                this.neoUltraGridOtherIndicators.SetColumnsActivation(new string[] { "CurrentValueColumn", "NextTargetColumn", "NextTargetDateColumn",
                    "LastTargetColumn", "LastTargetDateColumn", "LastUpdateColumn" }, Activation.Disabled, true);

                // The new row is left unselected, so a following delete or view does not act on it
                // by accident.
                newRow.Selected = false;

                this.SetOtherIndicatorsInfoModified();
            }
            catch (Exception ex)
            {
                Log.Write("ProjectForm.neoUltraGridOtherIndicators_addEvent: " + ex.ToString(), Log.ERROR);
            }
            this._settingOtherIndicatorsData = false;
        }


        /// <summary>
        /// Set the info in modified state to all the program
        /// </summary>
        private void SetOtherIndicatorsInfoModified()
        {
            // Marks the other-indicators tab as changed.
            Log.Write("ProjectForm.SetOtherIndicatorsInfoModified");
            this._otherIndicatorsTabModified = true;

            // Marking the tab caption and the form needs the tab collection; with no tabs only the
            // field is set.
            if (this.ultraTabControl1.Tabs.Count > 0)
            {
                this.SetTabNameModified(this.ultraTabControl1.Tabs[ProjectForm.TAB_OTHER_INDICATORS]);
                this.SetModified();
            }
        }

        /// <summary>
        /// Same delete rules as the indicators grid, applied to the other-indicators grid: one
        /// confirmation, unsaved "A" rows removed, fixed rows refused, all others flagged "X" and
        /// locked until saved.
        /// </summary>
        private void neoUltraGridOtherIndicators_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("EditIndicatorsForm.neoUltraGridOtherIndicators_deleteEvent");

            List<UltraGridRow> selectedRows = this.neoUltraGridOtherIndicators.GetSelectedRows();

            if (selectedRows.Count > 0)
            {
                if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", this.ProjectForm_str_strIndicatorToDelete, this, MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button1))
                {

                    foreach (UltraGridRow row in selectedRows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":  //IF NEW ROWS DELETE IT AS FLAG IS "" THEN, IT WILL NOT BE SAVED
                                row.Delete(false);
                                break;
                            default:

                                if (Convert.ToBoolean(row.Cells["IsFixedColumn"].Value))
                                {
                                    NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFixedIndicatorDeleteNotAllowed.Replace("$INDICATOR$", row.Cells["IndicatorNameColumn"].Value.ToString()));
                                }
                                else
                                {
                                    this.neoUltraGridOtherIndicators.SetRowDeletedImage(row);
                                    row.Cells["Flag"].Value = "X";
                                    foreach (UltraGridCell cell in row.Cells)
                                    {
                                        cell.Activation = Activation.Disabled;
                                    }
                                    row.Update();
                                    this.SetOtherIndicatorsInfoModified();
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the edit dialog for exactly one selected row. With zero or several rows selected
        /// nothing happens, and a row not yet saved ("A") shows a message asking the user to save
        /// first.
        /// </summary>
        private void neoUltraGridOtherIndicators_viewEvent(object sender, EventArgs e)
        {
            List<UltraGridRow> selectedRows = this.neoUltraGridOtherIndicators.GetSelectedRows();

            if (selectedRows.Count == 1)
            {
                if (selectedRows[0].Cells["Flag"].Value.ToString() != "A")
                {
                    // The stored indicator ID is what the edit dialog loads.
                    int indicatorId = Convert.ToInt32(selectedRows[0].Cells["IndicatorIDColumn"].Value);
                    EditIndicatorsForm editForm = new EditIndicatorsForm(indicatorId);
                    editForm.ShowDialog();
                    // Only a Yes result reloads the grid. The reload rebuilds the table from the
                    // database with empty Flags, which replaces any unsaved flags in this grid.
                    if (editForm.DialogResult == DialogResult.Yes)
                    {
                        this.SetOtherIndicatorsTabData();
                    }
                }
                else
                {
                    NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strSaveIndicatorBeforeEditing);
                }
            }
        }
        #endregion
        #endregion
    }
}
