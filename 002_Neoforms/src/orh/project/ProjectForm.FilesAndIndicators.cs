/*
 * Handles the Files and Indicators tabs of the project form. The files grid keeps pending changes
 * per row in a hidden Flag cell: "A" for rows added in the grid, "U" for edited rows, "X" for rows
 * marked deleted and empty for unchanged rows. It can also open stored or local files. The
 * indicators grid is rebuilt from database tables into a UI DataTable, and its rows can be pushed
 * into client indicators. _settingFilesData is raised around programmatic changes so the files
 * cell-update handlers ignore them, and _settingIndicatorsData is raised the same way in the
 * indicators handlers; database work runs inside using NHSession blocks.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTabControl;
using integradbaccess.Domain;
using Infragistics.Win.UltraWinTree;
using integradbaccess.Core;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win;
using integradbaccess.util;
using ILOG.Diagrammer;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinListView;


namespace Neo.forms.orh.project
{
    public partial class ProjectForm : System.Windows.Forms.Form
    {
        #region FILES

        /// <summary>
        /// Marks the selected file rows for deletion after the user confirms. Rows flagged "A" have
        /// never been stored, so they are removed from the grid at once. Every other row stays
        /// visible, flagged "X" with the deleted image and locked, so the deletion stays recorded
        /// in the row itself.
        /// </summary>
        private void neoUltraGridFiles_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridFiles_deleteEvent", Log.DEBUG);
            List<UltraGridRow> selectedRows = neoUltraGridFiles.GetSelectedRows();
            // Raised before any cell is changed so the after-update handler does not treat writing
            // "X" into Flag as a user edit. It is cleared at the end even when nothing was
            // selected or the user answered No.
            _settingFilesData = true;
            if (selectedRows.Count > 0 && System.Windows.Forms.DialogResult.Yes == NeoUtils.NeoMessage.ShowQuestion(Program.AppName, this.ProjectForm_uGrid_confirmDeleteMessage))
            {
                foreach (UltraGridRow row in selectedRows)
                {
                    switch (row.Cells["Flag"].Text)
                    {
                        case "A":
                            // Delete(false) removes the row without the grid's own confirmation
                            // prompt, because the question was already asked above.
                            row.Delete(false);
                            break;
                        default:
                            neoUltraGridFiles.SetRowDeletedImage(row);
                            row.Cells["Flag"].Value = "X";
                            // Every cell, Flag included, becomes NoEdit, so a row marked deleted
                            // can no longer be edited in the grid.
                            foreach (UltraGridCell cellToModify in row.Cells)
                            {
                                cellToModify.Activation = Activation.NoEdit;
                            }
                            // Update commits the pending cell values to the bound data source
                            // right away instead of leaving them in the row's edit buffer.
                            row.Update();
                            break;
                    }
                }
                // Called once after the loop, and only when rows were selected and the user
                // confirmed.
                SetFilesInfoModified();
            }
            _settingFilesData = false;
        }

        /// <summary>
        /// Rejects an empty file name: a null or empty new value for FileName cancels the edit, and
        /// the cell keeps its old value. Other columns pass through unchanged. The guard flag is
        /// set while handling, so any update raised from inside is skipped.
        /// </summary>
        void neoUltraGridFiles_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            if (!_settingFilesData)
            {
                _settingFilesData = true;
                switch (e.Cell.Column.Key)
                {
                    case "FileName":
                        if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                        {
                            e.Cancel = true;
                        }
                        break;

                }
                _settingFilesData = false;
            }
        }

        /// <summary>
        /// After a user edit of FileName, Visibility, Type or Description, a row whose Flag is
        /// empty becomes "U" with the modified image. Rows already flagged keep their flag; for
        /// example, a row added in the grid stays "A" after its description is typed. The form is
        /// marked modified for any of these edits, whatever the flag.
        /// </summary>
        void neoUltraGridFiles_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (!_settingFilesData)
            {
                this._settingFilesData = true;
                switch (e.Cell.Column.Key)
                {
                    case "FileName":
                    case "Visibility":
                    case "Type":
                    case "Description":
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            neoUltraGridFiles.SetRowModifiedImage(e.Cell.Row);
                            // If writing Flag raises this handler again, the flag set above makes
                            // the nested call do nothing, and Flag is not one of the handled
                            // columns anyway.
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        SetFilesInfoModified();
                        break;

                }
                this._settingFilesData = false;
            }
        }

        /// <summary>
        /// Exports the files grid to an .xls file chosen in a save dialog that starts on the
        /// desktop, then offers to open the file. Opening sets the file name as the Process
        /// FileName, so the shell launches the program associated with .xls. Any exception from
        /// either the export or the opening shows a single export error message.
        /// </summary>
        private void neoUltraGridFiles_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridFiles_exportToExcelEvent", Log.DEBUG);
            _settingFilesData = true;
            System.Windows.Forms.SaveFileDialog sfDialog = new System.Windows.Forms.SaveFileDialog();
            sfDialog.Filter = "Excel(*.xls)|*.xls";
            sfDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            if (sfDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Because the catch below handles every exception, DecWaitCursor after it runs
                // after both success and failure.
                Program.IncWaitCursor();
                try
                {
                    neoUltraGridFiles.ExportToExcel(sfDialog.FileName);
                    if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", this.ProjectForm_uGrid_confirmOpenExcelFile, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The open is only attempted when the export actually left a file at the
                        // chosen path.
                        if (System.IO.File.Exists(sfDialog.FileName))
                        {
                            System.Diagnostics.Process proc = new System.Diagnostics.Process();
                            proc.StartInfo.FileName = sfDialog.FileName;
                            proc.Start();
                        }
                    }
                }
                catch
                {
                    NeoUtils.NeoMessage.ShowError(Program.AppName, this.ProjectForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            _settingFilesData = false;
        }

        /// <summary>
        /// Opens each selected file row. Stored rows (any Flag but "A") are loaded by their ID,
        /// written to a new temporary folder and opened from there. Rows added in the grid are
        /// opened directly from the local path in their Path cell. Any exception, whether from one
        /// row or from the session, stops the loop and shows a single error message.
        /// </summary>
        private void neoUltraGridFiles_viewEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridFiles_viewEvent", Log.DEBUG);
            try
            {
                Prj_ActionPlanDocumentDao dao = new Prj_ActionPlanDocumentDao();
                // One session covers the document loads of all selected rows.
                using (new NHSession())
                {
                    List<UltraGridRow> selectedRows = neoUltraGridFiles.GetSelectedRows();
                    if (selectedRows.Count > 0)
                    {
                        foreach (UltraGridRow row in selectedRows)
                        {
                            if (row.Cells["Flag"].Text != "A")
                            {
                                Prj_ActionPlanDocument doc = dao.Load(Convert.ToInt32(row.Cells["ID"].Value));
                                if (doc != null)
                                {
                                    // Each opened document gets its own folder under the temp
                                    // path, named from the current date, hour, minute and
                                    // fractional seconds. This way, documents with the same name
                                    // opened at different moments land in separate folders.
                                    string path = System.IO.Path.GetTempPath() + System.DateTime.Now.ToString("yyyyMMddHHmmfffff");
                                    if (!System.IO.Directory.Exists(path))
                                        System.IO.Directory.CreateDirectory(path);
                                    string folder = System.IO.Path.GetFullPath(path);
                                    // GetFileName keeps only the last segment of the stored name,
                                    // so "sub\report.pdf" becomes "report.pdf". The check below
                                    // then requires the full path to sit directly in the new
                                    // folder; otherwise an IOException carrying the name ends in
                                    // the catch and the error message.
                                    path = System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, System.IO.Path.GetFileName(doc.Name)));
                                    if (!string.Equals(System.IO.Path.GetDirectoryName(path), folder, StringComparison.OrdinalIgnoreCase))
                                        throw new System.IO.IOException(doc.Name);
                                    using (System.IO.Stream SourceStream = System.IO.File.Create(path))
                                    {
                                        // Writes the whole byte array held in doc.File, and the
                                        // using block closes the stream before another program
                                        // opens the file.
                                        SourceStream.Write(doc.File, 0, doc.File.Length);
                                    }
                                    bool Error = false;
                                    try
                                    {
                                        // The "openas" verb asks the shell for an Open With
                                        // choice. If starting with that verb throws, the file is
                                        // started again without a verb, which uses its default
                                        // association.
                                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path) { Verb = "openas" });
                                    }
                                    catch
                                    {
                                        Error = true;
                                    }
                                    if (Error)
                                    {
                                        System.Diagnostics.ProcessStartInfo path_prcinfo = new System.Diagnostics.ProcessStartInfo(path);
                                        System.Diagnostics.Process.Start(path_prcinfo);
                                    }
                                }
                            }
                            else if (row.Cells["Flag"].Text == "A")
                            {
                                string path = row.Cells["Path"].Value.ToString();
                                if (System.IO.File.Exists(path))
                                {
                                    bool error = false;
                                    try
                                    {
                                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path) { Verb = "openas" });
                                    }
                                    catch
                                    {
                                        error = true;
                                    }
                                    if (error)
                                    {
                                        System.Diagnostics.ProcessStartInfo path_prcinfo = new System.Diagnostics.ProcessStartInfo(path);
                                        System.Diagnostics.Process.Start(path_prcinfo);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                NeoUtils.NeoMessage.ShowError(Program.AppName, this.ProjectForm_str_strErrorOpeningFile);
            }
        }

        /// <summary>
        /// A double-click opens files only when none of the editable cells FileName, Description,
        /// Visibility or Type is active, so double-clicking into a cell to edit it does not also
        /// launch the file. Non-data rows are ignored. The view handler works from the current
        /// selection rather than from e.Row, which is why null arguments are enough.
        /// </summary>
        private void neoUltraGridFiles_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row != null && e.Row.IsDataRow && !e.Row.Cells["FileName"].IsActiveCell && !e.Row.Cells["Description"].IsActiveCell && !e.Row.Cells["Visibility"].IsActiveCell && !e.Row.Cells["Type"].IsActiveCell)
                neoUltraGridFiles_viewEvent(null, null);
        }

        #endregion

        #region INDICATORS

        /// <summary>
        /// Rebuilds the indicators tab: sets the grid buttons from the permission fields, fills the
        /// income and expense labels, and copies the project's indicator rows into a new DataTable
        /// using the column keys the rest of this region looks up. It then binds and formats the
        /// grid. It runs again after an indicator is edited, and each run replaces the data source
        /// with a fresh table.
        /// </summary>
        private void SetIndicatorsTabData()
        {
            DataTable indicators = null;
            DataTable calculatedBudget= null;
            double income = 0;
            double expense = 0;

            // The add and delete buttons follow _allowAddAndDeleteInBudgets; the right button
            // follows _showClientIndicatorsTab.
            if (_allowAddAndDeleteInBudgets)
            {
                neoUltraGridIndicators.ButtonAddVisible = true;
                neoUltraGridIndicators.ButtonDeleteVisible = true;
            }
            else
            {
                neoUltraGridIndicators.ButtonAddVisible = false;
                neoUltraGridIndicators.ButtonDeleteVisible = false;
            }
            if(_showClientIndicatorsTab)
            {
                neoUltraGridIndicators.ButtonRightVisible = true;
            }
            else
            {
                neoUltraGridIndicators.ButtonRightVisible = false;
            }

            if (_proj != null)
            {
                // A project with ID 0 has not been stored, so nothing is queried and both totals
                // show "0 €"; a null project is handled the same way.
                if (_proj.ID != 0)
                {
                    using (new NHSession())
                    {
                        indicators = new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_GetEconomicIndicatorsTableByProject(_proj.ID);
                        calculatedBudget = new Prj_ActionPlanIndicatorDao().CalculateBudgetByProject(_proj.ID);
                        if (calculatedBudget != null && calculatedBudget.Rows != null && calculatedBudget.Rows.Count == 1)
                        {
                            income = Convert.ToDouble(calculatedBudget.Rows[0]["IncomeReal"].ToString());
                            expense = Convert.ToDouble(calculatedBudget.Rows[0]["ExpenseReal"].ToString());
                        }
                        lblExpensesValue.Text = expense.ToString() + " €";
                        lblIncomesValue.Text = income.ToString() + " €";
                    }
                }
                else
                {
                    lblExpensesValue.Text = "0 €";
                    lblIncomesValue.Text = "0 €";
                }
            }
            else
            {
                lblExpensesValue.Text = "0 €";
                lblIncomesValue.Text = "0 €";
            }

            // These column names are the keys used by FormatIndicatorsList and the grid handlers,
            // so renaming one means changing every lookup. Columns with no DataType hold strings;
            // the three date columns are DateTime, OrderColumn is int and IsFixedColumn is bool.
            // The columns given no Caption are all among those hidden in FormatIndicatorsList.
            DataTable UIIndicators = new DataTable();
            DataColumn newColumn = new DataColumn();
            newColumn.ColumnName = "IndicatorIDColumn";
            UIIndicators.Columns.Add(newColumn);

            newColumn = new DataColumn();
            newColumn.ColumnName = "ReferenceIndicatorNameColumn";
            newColumn.Caption = this.ProjectForm_GridIndicators_column_ReferenceIndicatorName;
            UIIndicators.Columns.Add(newColumn);

            newColumn = new DataColumn();
            newColumn.ColumnName = "IndicatorTypeColumn";
            UIIndicators.Columns.Add(newColumn);

            newColumn = new DataColumn();
            newColumn.ColumnName = "IndicatorNameColumn";
            newColumn.Caption = this.ProjectForm_GridIndicators_column_IndicatorName;
            UIIndicators.Columns.Add(newColumn);
            newColumn = new DataColumn();

            newColumn.ColumnName = "CurrentValueColumn";
            newColumn.Caption = this.ProjectForm_GridIndicators_column_CurrentValue;
            UIIndicators.Columns.Add(newColumn);
            newColumn = new DataColumn();

            newColumn.ColumnName = "NextTargetColumn";
            newColumn.Caption = this.ProjectForm_GridIndicators_column_NextTarget;
            UIIndicators.Columns.Add(newColumn);

            newColumn = new DataColumn();
            newColumn.ColumnName = "NextTargetDateColumn";
            newColumn.DataType = typeof(DateTime);
            newColumn.Caption = this.ProjectForm_GridIndicators_column_NextTargetDate;
            UIIndicators.Columns.Add(newColumn);
            newColumn = new DataColumn();

            newColumn.ColumnName = "LastTargetColumn";
            newColumn.Caption = this.ProjectForm_GridIndicators_column_LastTarget;
            UIIndicators.Columns.Add(newColumn);

            newColumn = new DataColumn();
            newColumn.ColumnName = "LastTargetDateColumn";
            newColumn.DataType = typeof(DateTime);
            newColumn.Caption = this.ProjectForm_GridIndicators_column_LastTargetDate;
            UIIndicators.Columns.Add(newColumn);

            newColumn = new DataColumn();
            newColumn.ColumnName = "LastUpdateColumn";
            newColumn.Caption = this.ProjectForm_GridIndicators_column_LastUpdate;
            newColumn.DataType = typeof(DateTime);
            UIIndicators.Columns.Add(newColumn);

            newColumn = new DataColumn();
            newColumn.ColumnName = "RemarksColumn";
            newColumn.Caption = this.ProjectForm_GridIndicators_column_Remarks;
            UIIndicators.Columns.Add(newColumn);

            newColumn = new DataColumn();
            newColumn.DataType = typeof(int);
            newColumn.ColumnName = "OrderColumn";
            UIIndicators.Columns.Add(newColumn);

            newColumn = new DataColumn();
            newColumn.ColumnName = "IsFixedColumn";
            newColumn.DataType = typeof(bool);
            UIIndicators.Columns.Add(newColumn);

            newColumn = new DataColumn();
            newColumn.ColumnName = "Flag";
            newColumn.Caption = "Flag";
            UIIndicators.Columns.Add(newColumn);

            // For a new or unsaved project, indicators stays null and the grid is bound to an
            // empty table with the full column set, so the formatting below still finds every
            // column.
            if (indicators != null)
            {
                DataRow rowIndicator;

                foreach (DataRow row in indicators.Rows)
                {
                    rowIndicator = UIIndicators.NewRow();
                    rowIndicator["IndicatorIDColumn"] = row["IndicatorID"];
                    rowIndicator["ReferenceIndicatorNameColumn"] = row["ReferenceIndicatorName"];
                    rowIndicator["IndicatorTypeColumn"] = row["IndicatorType"];
                    rowIndicator["IndicatorNameColumn"] = row["IndicatorName"];

                    // An empty current value, including DBNull whose ToString is empty, is shown
                    // as "0". Empty targets become empty strings rather than DBNull, so a row with
                    // no next target reaches neoUltraGridIndicators_rightEvent with "" in
                    // NextTargetColumn, which fails TryParse and blocks the copy for that row.
                    if (string.IsNullOrEmpty(row["CurrentValue"].ToString()))
                    {
                        rowIndicator["CurrentValueColumn"] = "0";
                    }
                    else
                    {
                        rowIndicator["CurrentValueColumn"] = row["CurrentValue"];
                    }
                    if (string.IsNullOrEmpty(row["NextTarget"].ToString()))
                    {
                        rowIndicator["NextTargetColumn"] = "";
                    }
                    else
                    {
                        rowIndicator["NextTargetColumn"] = row["NextTarget"];
                    }

                    rowIndicator["NextTargetDateColumn"] = row["NextTargetDate"];

                    if (string.IsNullOrEmpty(row["LastTarget"].ToString()))
                    {
                        rowIndicator["LastTargetColumn"] = "";
                    }
                    else
                    {
                        rowIndicator["LastTargetColumn"] = row["LastTarget"];
                    }

                    rowIndicator["LastTargetDateColumn"] = row["LastTargetDate"];
                    rowIndicator["LastUpdateColumn"] = row["LastUpdate"];
                    rowIndicator["RemarksColumn"] = row["Remarks"];
                    // OrderColumn is typed int, so an empty order code is stored as DBNull rather
                    // than an empty string, which the column could not convert.
                    if (!string.IsNullOrEmpty(row["OrderCode"].ToString()))
                    {
                        rowIndicator["OrderColumn"] = row["OrderCode"];
                    }
                    else
                    {
                        rowIndicator["OrderColumn"] = System.DBNull.Value;
                    }
                    rowIndicator["IsFixedColumn"] = row["IsFixed"];
                    // Loaded rows start with an empty Flag, meaning unchanged; rows added later in
                    // the grid receive "A" in neoUltraGridIndicators_addEvent.
                    rowIndicator["Flag"] = "";
                    UIIndicators.Rows.Add(rowIndicator);
                }
            }
            // Binding must happen before formatting, because FormatIndicatorsList addresses grid
            // columns by key and they exist only once the table is bound.
            neoUltraGridIndicators.DataSource = UIIndicators;
            FormatIndicatorsList();
        }

        /// <summary>
        /// Applies the layout after each rebind. It hides the ID, type, order, flag and fixed
        /// columns, turns the reference name into a drop-down list fed from _indicatorTypes, and
        /// makes the value, target and date columns read-only. It then sets alignment, widths and
        /// column order, leaving the reference name, indicator name and remarks as the columns this
        /// method does not lock.
        /// </summary>
        private void FormatIndicatorsList()
        {
            neoUltraGridIndicators.AutoResizeColumns = false;
            neoUltraGridIndicators.SetColumnsStyle(new string[] { "ReferenceIndicatorNameColumn" }, ColumnStyle.DropDownList);
            neoUltraGridIndicators.SetColumnsValueList(new string[] { "ReferenceIndicatorNameColumn" }, this._indicatorTypes);
            neoUltraGridIndicators.SetHiddenColumns(new string[] { "IndicatorIDColumn", "IndicatorTypeColumn", "OrderColumn", "Flag", "IsFixedColumn" }, true);
            // Existing group-by columns are cleared before the new grouping is applied, so
            // repeated calls after each rebind do not stack groupings.
            neoUltraGridIndicators.Grid.DisplayLayout.ClearGroupByColumns();
            neoUltraGridIndicators.SetColumnsActivation(new string[] { "CurrentValueColumn", "NextTargetColumn", "LastTargetColumn", "LastUpdateColumn", "NextTargetDateColumn", "LastTargetDateColumn" }, Activation.NoEdit, true);
            neoUltraGridIndicators.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            neoUltraGridIndicators.ResetFilteredColumns();
            neoUltraGridIndicators.ResetGroupByColumns();
            neoUltraGridIndicators.SetGroupByColumns(new string[] { "ReferenceIndicatorNameColumn", "IndicatorNameColumn" }, true);
            neoUltraGridIndicators.SetGroupByColumns(new string[] { "RemarksColumn", "NextTargetDateColumn", "LastTargetDateColumn", "LastUpdateColumn", "CurrentValueColumn", "NextTargetColumn", "LastTargetColumn" }, false);
            neoUltraGridIndicators.SetColumnsHAlign(new string[] { "ReferenceIndicatorNameColumn", "IndicatorNameColumn", "RemarksColumn" }, HAlign.Left);
            neoUltraGridIndicators.SetColumnsHAlign(new string[] { "NextTargetDateColumn", "LastTargetDateColumn", "LastUpdateColumn" }, HAlign.Center);
            neoUltraGridIndicators.SetColumnsHAlign(new string[] { "CurrentValueColumn", "NextTargetColumn", "LastTargetColumn" }, HAlign.Right);
            neoUltraGridIndicators.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridIndicators.Column("ReferenceIndicatorNameColumn").Width = 150;
            neoUltraGridIndicators.Column("IndicatorNameColumn").Width = 200;
            neoUltraGridIndicators.Column("CurrentValueColumn").Width = 135;
            neoUltraGridIndicators.Column("NextTargetColumn").Width = 135;
            neoUltraGridIndicators.Column("LastTargetColumn").Width = 135;
            neoUltraGridIndicators.Column("LastUpdateColumn").Width = 135;
            neoUltraGridIndicators.Column("NextTargetDateColumn").Width = 135;
            neoUltraGridIndicators.Column("LastTargetDateColumn").Width = 135;
            neoUltraGridIndicators.Column("RemarksColumn").Width = 350;
            // Visible positions 0 to 8 place each target before its date, next target before last
            // target, and remarks before the last update at the far end.
            neoUltraGridIndicators.Column("ReferenceIndicatorNameColumn").Header.VisiblePosition = 0;
            neoUltraGridIndicators.Column("IndicatorNameColumn").Header.VisiblePosition = 1;
            neoUltraGridIndicators.Column("CurrentValueColumn").Header.VisiblePosition = 2;
            neoUltraGridIndicators.Column("NextTargetColumn").Header.VisiblePosition = 3;
            neoUltraGridIndicators.Column("NextTargetDateColumn").Header.VisiblePosition = 4;
            neoUltraGridIndicators.Column("LastTargetColumn").Header.VisiblePosition = 5;
            neoUltraGridIndicators.Column("LastTargetDateColumn").Header.VisiblePosition = 6;
            neoUltraGridIndicators.Column("RemarksColumn").Header.VisiblePosition = 7;
            neoUltraGridIndicators.Column("LastUpdateColumn").Header.VisiblePosition = 8;
            // The reference name column cannot be dragged to another position.
            neoUltraGridIndicators.Grid.DisplayLayout.Bands[0].Columns["ReferenceIndicatorNameColumn"].Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            // Sorting the band by reference name with the groupBy argument set to true groups rows
            // under each reference indicator in ascending order, and every group is expanded. This
            // step is skipped for an empty grid.
            if (neoUltraGridIndicators.Grid.Rows.Count > 0)
            {
                neoUltraGridIndicators.Grid.DisplayLayout.Bands[0].SortedColumns.Add("ReferenceIndicatorNameColumn", false, true);
                neoUltraGridIndicators.Grid.DisplayLayout.Rows.ExpandAll(false);
            }
            // An ascending sort on the hidden OrderColumn is added once and then kept, so rows
            // follow their order code. The Exists check prevents a second entry when the grid is
            // formatted again.
            if (!neoUltraGridIndicators.Column("OrderColumn").Band.SortedColumns.Exists("OrderColumn"))
            {
                neoUltraGridIndicators.Column("OrderColumn").Band.SortedColumns.Add("OrderColumn", false);
            }
        }

        /// <summary>
        /// Opens the indicator editor with the double-clicked row's IndicatorIDColumn value. When
        /// the editor closes with Yes, the whole tab is reloaded so the grid shows what the editor
        /// stored.
        /// </summary>
        private void neoUltraGridIndicators_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row.Cells != null && e.Row.Cells["Flag"].Value != (object)"A")
            {
                int selectedId = Convert.ToInt32(e.Row.Cells["IndicatorIDColumn"].Value);
                EditIndicatorsForm editIndicator = new EditIndicatorsForm(selectedId);
                editIndicator.ShowDialog();
                if (editIndicator.DialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    SetIndicatorsTabData();
                }
            }
        }

        /// <summary>
        /// Same edit flow as a double-click, but only for exactly one selected row; with none or
        /// several selected, nothing happens. A row flagged "A" has no stored ID yet, so the user
        /// is told to save before editing.
        /// </summary>
        private void neoUltraGridIndicators_viewEvent(object sender, EventArgs e)
        {
            List<UltraGridRow> rowGrid = neoUltraGridIndicators.GetSelectedRows();
            if (rowGrid.Count == 1)
            {
                if (rowGrid[0].Cells["Flag"].Value.ToString() != "A")
                {
                    int selectedId = Convert.ToInt32(rowGrid[0].Cells["IndicatorIDColumn"].Value);
                    EditIndicatorsForm editIndicator = new EditIndicatorsForm(selectedId);
                    editIndicator.ShowDialog();
                    if (editIndicator.DialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        SetIndicatorsTabData();
                    }
                }
                else
                {
                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strSaveIndicatorBeforeEditing);
                }
            }
        }

        /// <summary>
        /// Exports the indicators grid like the files export, but through the form's shared
        /// saveExcelDialog. Its filter and starting folder therefore come from that dialog's own
        /// settings rather than being set here.
        /// </summary>
        private void neoUltraGridIndicators_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridIndicators_exportToExcelEvent", Log.DEBUG);
            _settingIndicatorsData = true;
            if (saveExcelDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    neoUltraGridIndicators.ExportToExcel(saveExcelDialog.FileName);
                    if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", this.ProjectForm_uGrid_confirmOpenExcelFile, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (System.IO.File.Exists(saveExcelDialog.FileName))
                        {
                            System.Diagnostics.Process proc = new System.Diagnostics.Process();
                            proc.StartInfo.FileName = saveExcelDialog.FileName;
                            proc.Start();
                        }
                    }
                }
                catch
                {
                    NeoUtils.NeoMessage.ShowError(Program.AppName, this.ProjectForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            _settingIndicatorsData = false;
        }

        /// <summary>
        /// Copies the selected indicator rows to client indicators after one confirmation. Existing
        /// project indicators of type 'C' and 'D' are read first in a single session. Each row then
        /// either updates a matching indicator or creates a new copy, and the client indicators tab
        /// is reloaded at the end even when nothing was written.
        /// </summary>
        private void neoUltraGridIndicators_rightEvent(object sender, EventArgs e)
        {
            Log.Write("EditIndicatorsForm.neoUltraGridIndicators_rightEvent", Log.DEBUG);
            Prj_ActionPlanIndicator indicatorToClient;
            List<UltraGridRow> selectedRows = neoUltraGridIndicators.GetSelectedRows();
            if (selectedRows.Count > 0 && System.Windows.Forms.DialogResult.Yes == NeoUtils.NeoMessage.Show(2, Program.AppName, "", this.ProjectForm_str_strIndicatorToClient, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1))
            {
                List<Prj_ActionPlanIndicator> existentIndicator;
                List<Prj_ActionPlanIndicator> indicatorsGoodByProject;
                using (new NHSession())
                {
                    Dictionary<string, object> parameters = new Dictionary<string, object>();
                    parameters.Add("ActionPlanItem", this._proj);
                    parameters.Add("Type", 'C');
                    existentIndicator = new Prj_ActionPlanIndicatorDao().ListByProperties(parameters);
                    parameters = new Dictionary<string, object>();
                    parameters.Add("ActionPlanItem", this._proj);
                    parameters.Add("Type", 'D');
                    indicatorsGoodByProject = new Prj_ActionPlanIndicatorDao().ListByProperties(parameters);
                }
                bool someClientIndicatorCreated = false;
                foreach (UltraGridRow row in selectedRows)
                {
                    indicatorToClient = null;
                    // Rows of type "E" are matched against the 'D' list and rows of type "I"
                    // against the 'C' list, by exact name, taking the first match. Rows of any
                    // other type, or with no match, fall through to creating a new copy.
                    if (Convert.ToString(row.Cells["IndicatorTypeColumn"].Value) == "E")
                    {
                        foreach (Prj_ActionPlanIndicator indicatorGoodByProject in indicatorsGoodByProject)
                        {
                            if (indicatorGoodByProject.Name == row.Cells["IndicatorNameColumn"].Value.ToString())
                            {
                                indicatorToClient = indicatorGoodByProject;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (Convert.ToString(row.Cells["IndicatorTypeColumn"].Value) == "I")
                        {
                            foreach (Prj_ActionPlanIndicator existentInd in existentIndicator)
                            {
                                if (existentInd.Name == row.Cells["IndicatorNameColumn"].Value.ToString())
                                {
                                    indicatorToClient = existentInd;
                                    break;
                                }
                            }
                        }
                    }
                    if(indicatorToClient != null)
                    {
                        // An existing match is overwritten only after a per-row question that
                        // names it. Answering No skips the row entirely, without creating a copy.
                        if (System.Windows.Forms.DialogResult.Yes == NeoUtils.NeoMessage.Show(2, Program.AppName, "", this.ProjectForm_msg_ClientIndicatorAlreadyExistsUpdate.Replace("$INDICATOR$", indicatorToClient.Name), this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1))
                        {
                            using (new NHSession())
                            {
                                double nextTarget;
                                double currentValue;
                                // Both the next target and the current value must parse as doubles
                                // in the current culture. An empty target fails, showing the
                                // fill-in message for that row while the loop carries on.
                                if (Double.TryParse(row.Cells["NextTargetColumn"].Value.ToString(), out nextTarget) && Double.TryParse(row.Cells["CurrentValueColumn"].Value.ToString(), out currentValue))
                                {
                                    new Prj_ActionPlanIndicatorDao().UpdateClientIndicator(nextTarget, currentValue, indicatorToClient);
                                    someClientIndicatorCreated = true;
                                }
                                else
                                {
                                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_msg_FillTargetAndObjectiveToCopyIndicator);
                                }
                            }
                        }
                    }
                    else
                    {
                        using (new NHSession())
                        {
                            double nextTarget;
                            double currentValue;
                            string user;

                            if (Double.TryParse(row.Cells["NextTargetColumn"].Value.ToString(), out nextTarget) && Double.TryParse(row.Cells["CurrentValueColumn"].Value.ToString(), out currentValue))
                            {
                                // The creator name is "Surname, Name" from the employee record
                                // when the user has one; otherwise it is the login.
                                if (Program.User.Employee != null)
                                {
                                    user = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                }
                                else
                                {
                                    user = Program.User.User.Login;
                                }
                                // The copy is built from the source indicator ID in the grid row
                                // plus the two parsed values, and each write opens its own
                                // session.
                                new Prj_ActionPlanIndicatorDao().CopyIndicatorToClientIndicator(Convert.ToInt32(row.Cells["IndicatorIDColumn"].Value), nextTarget, currentValue, user);
                                someClientIndicatorCreated = true;
                            }
                            else
                            {
                                NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_msg_FillTargetAndObjectiveToCopyIndicator);
                            }
                        }
                    }
                }
                // The saved-data message appears once, and only if at least one row was updated or
                // copied.
                if (someClientIndicatorCreated)
                {
                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_msg_DataSave);
                }
                SetClientIndicatorsTabData();
            }
        }

        /// <summary>
        /// Adds a blank indicator row flagged "A" to the grid. A project still in the NEW state
        /// gets a message instead. A second blank row is refused: if any row flagged "A" still has
        /// an empty indicator name, the method returns without adding, so the pending row must be
        /// named first.
        /// </summary>
        private void neoUltraGridIndicators_addEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridIndicators_addEvent", Log.DEBUG);
            _settingIndicatorsData = true;
            if (TAG_STATE == ProjectForm.NEW)
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_msg_BeforeIndicatorCreateProject);
            }
            else
            {
                UltraGridRow rowGrid;
                foreach (UltraGridRow row in neoUltraGridIndicators.Rows)
                {
                    // IsDataRow is checked because the group-by rows in the grouped layout are not
                    // data rows.
                    if (row.IsDataRow && row.Cells["Flag"].Value.ToString() == "A")
                    {
                        if (String.IsNullOrEmpty(row.Cells["IndicatorNameColumn"].Value.ToString()))
                        {
                            // Clears the guard flag before leaving early, since the reset at the
                            // end of this branch is skipped.
                            _settingIndicatorsData = false;
                            return;
                        }
                    }
                }

                try
                {
                    rowGrid = neoUltraGridIndicators.AddRow();
                    neoUltraGridIndicators.SetRowAddedImage(rowGrid);
                    rowGrid.Cells["Flag"].Value = "A";
                    // Reapplied after AddRow so the value, target and date columns stay read-only.
                    // The new row is then deselected so later actions on the selection do not
                    // include it.
                    neoUltraGridIndicators.SetColumnsActivation(new string[] { "CurrentValueColumn", "NextTargetColumn", "NextTargetDateColumn", "LastTargetColumn", "LastTargetDateColumn", "LastUpdateColumn" }, Activation.NoEdit, true);
                    rowGrid.Selected = false;
                    SetIndicatorsInfoModified();
                }
                catch (Exception ex)
                {
                    Log.Write("ProjectForm.neoUltraGridIndicators_addEvent: " + ex.ToString(), Log.ERROR);
                }
                _settingIndicatorsData = false;
            }
        }

        /// <summary>
        /// Records that the indicators tab has unsaved changes, then marks the tab title and the
        /// form as modified. That marking is skipped while the tab control has no tabs, which
        /// avoids indexing an empty collection; _indicatorsTabModified is set regardless.
        /// </summary>
        private void SetIndicatorsInfoModified()
        {
            Log.Write("ProjectForm.SetIndicatorsInfoModified", Log.DEBUG);
            _indicatorsTabModified = true;
            if (ultraTabControl1.Tabs.Count > 0)
            {
                SetTabNameModified(ultraTabControl1.Tabs[ProjectForm.TAB_INDICATORS]);
                SetModified();
            }

        }

        #endregion

    }
}
