/*
 * Shows and exports a project's change history and manages the project's attached documents in
 * three grids. BindGridHistoryChecking loads history records for _proj.ID, turns numeric variation
 * codes into labels, and keeps only date, added-task and progress changes whose old and new text
 * differ. BindGridFiles turns document rows into a display table. Added rows carry Flag "A",
 * edited rows "U" and deleted rows "X", and UpdateFilesInfo writes each flagged row through the
 * document DAO when _filesInfoTabModified is set, then reloads and rebinds. The _setting* flags
 * are raised while code changes grid data so that cell-update handlers can ignore those changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using NeoUtils;
using ZalnoTra;
using System.Data;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using integradbaccess.Domain;
using IntegraDBAccess;
using IntegraDBAccess.Core;
using Infragistics.Win.UltraWinSchedule;
using integradbaccess.DataAccess;
using integradbaccess.util;

namespace Neo.forms.orh.project
{
    public partial class ProjectForm : System.Windows.Forms.Form
    {
        #region Methods - Checking NeoUltraGridChecking

        /// <summary>
        /// Exports the checking grid to a user-chosen .xls file and offers to open it. Nothing
        /// happens if the dialog is cancelled.
        /// </summary>
        private void neoUltraGridChecking_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("Project.neoUltraGridChecking_exportToExcelEvent", Log.DEBUG);
            // Raised for the whole export so handlers that test _settingCheckingData ignore any
            // grid events fired during it.
            _settingCheckingData = true;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel(*.xls)|*.xls";
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // The dialog is owned by this form, so it stays modal to the project window.
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Paired with DecWaitCursor after the try/catch, so the cursor is restored on both
                // success and failure.
                Program.IncWaitCursor();

                try
                {
                    neoUltraGridChecking.ExportToExcel(saveFileDialog.FileName);
                    // Asks a yes/no question. The default button is Yes.
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",
                        ProjectForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // Opens the file only if the export actually left it on disk, by starting
                        // a process with the file's path.
                        if (System.IO.File.Exists(saveFileDialog.FileName))
                        {
                            System.Diagnostics.Process p = new System.Diagnostics.Process();
                            p.StartInfo.FileName = saveFileDialog.FileName;
                            p.Start();
                        }
                    }
                }
                catch
                {
                    // One message covers both a failed export and a failed launch of the exported
                    // file. The exception itself is not logged.
                    NeoMessage.ShowError(Program.AppName, ProjectForm_strErrorExportToExcel);
                }
                // Sits outside the catch so it runs whether or not the export threw.
                Program.DecWaitCursor();
            }
            _settingCheckingData = false;
        }
        #endregion
        #region Methods - HistoryChecking NeoUltraGridHistoryChecking
        //MAIN METHODS
        public void BindGridHistoryChecking()
        {                                 
            // Rebuilds the history grid from scratch. Each history record becomes one row, but
            // only some change types reach the grid (see the valTime test below). Values are
            // pre-formatted to strings, so the grid shows text rather than typed dates.
            Log.Write("ProjectForm. BindGridHistoryChecking", Log.DEBUG);

            // Kept true until the end so the afterCellUpdate handler ignores cell changes caused
            // by binding.
            _settingCheckingInfoData = true;
            Boolean valTime = false;
            Boolean onlyTime = false;
            // Loads every history record of the current project item. The columns read below
            // (begin date, date, employee, variation type, value, NextValue) all come from this
            // extended query.
            DataTable dtHistory = new Prj_ActionPlanItemInternalHistoryDao().GetPrj_ActionPlanItemInternalHistory_ListRecordByItemExtended(_proj.ID);
            //1. CREATE THE DATATABLE
            DataTable dt = new DataTable();

            //COLUMNS
            DataColumn c = new DataColumn();
            // ID and Flag are hidden after binding. Flag exists so delete and edit handlers can
            // mark rows.
            c.ColumnName = "ID";
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "Start";
            c.Caption = ProjectForm_GridHistoryChecking_column_INIT_DATE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "End";
            c.Caption = ProjectForm_GridHistoryChecking_column_END_DATE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "Type";
            c.Caption = ProjectForm_GridHistoryChecking_column_TYPE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "PreviousValue";
            c.Caption = ProjectForm_GridHistoryChecking_column_PREVIOUS_VALUE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "NextValue";
            c.Caption = ProjectForm_GridHistoryChecking_column_NEXT_VALUE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "Employee";
            c.Caption = ProjectForm_GridHistoryChecking_column_EMPLOYEE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "Flag";
            c.Caption = ProjectForm_Grids_columnFlag;
            dt.Columns.Add(c);

            //2. FIND THE INFORMATION TO THE TABLE
            //FIND THE INFORMATION IN THE PROJECTS TABLE
            DataRow r;

            DateTime date;
            int type;
            DateTime date2;
            string prevValue;
            string nextValue;
            // Builds at most one grid row per history record. Rows are created with NewRow but
            // only attached when they pass the checks at the end of the loop.
            foreach (DataRow h in dtHistory.Rows)
            {
                r = dt.NewRow();
                r["ID"] = h["pk_ActionPlanItemIntHisID"];
                r["Start"] = "";
                // Start stays an empty string when the begin date is null, DBNull or unparsable.
                // Otherwise it is shown to the minute in day/month/year order.
                if ((h["ActionPlanItemIntHisBeginDate"] != null) && (h["ActionPlanItemIntHisBeginDate"] != DBNull.Value) && (DateTime.TryParse(h["ActionPlanItemIntHisBeginDate"].ToString(), out date)))
                {
                    r["Start"] = date.ToString("dd/MM/yyyy HH:mm");
                }
                r["End"] = "";
                // End comes from the record's own date column, with the same fallback and format
                // as Start.
                if ((h["ActionPlanItemIntHisDate"] != null) && (h["ActionPlanItemIntHisDate"] != DBNull.Value) && (DateTime.TryParse(h["ActionPlanItemIntHisDate"].ToString(), out date)))
                {
                    r["End"] = date.ToString("dd/MM/yyyy HH:mm");
                }
                r["Employee"] = h["ActionPlanItemIntHisEmployee"];

                // Both flags are reset for every record so one record's type cannot leak into the
                // next.
                valTime = false;
                onlyTime = false;
                type = 0;
                // A missing or non-numeric type leaves type at 0. No branch matches 0, so valTime
                // stays false and the record is dropped.
                Int32.TryParse(h["ActionPlanItemIntHisVariationType"].ToString(), out type);
                // Each branch sets the localized Type label. valTime marks the types that are
                // kept: 10, 11, 12, 13, 18 and 29. onlyTime further marks 10–13, whose values are
                // dates.
                if (type == 16)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeActualDuration;
                    valTime = false;
                }
                else if (type == 13)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeActualEnd;
                    // Actual end is a date-valued change, so its previous and next values are
                    // parsed and reformatted like Start and End.
                    valTime = true;
                    onlyTime = true;
                }
                else if (type == 11)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeActualStart;
                    valTime = true;
                    onlyTime = true;
                }
                else if (type == 29)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeAddedTask;
                    // Added task is kept, but its values are shown as raw text, not parsed as
                    // dates.
                    valTime = true;
                }
                else if (type == 1)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeArea;
                    valTime = false;
                }
                else if (type == 27)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeBudgetEntry;
                    valTime = false;
                }
                else if (type == 4)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeCode;
                    valTime = false;
                }
                else if (type == 28)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeCollaborators;
                    valTime = false;
                }
                else if (type == 8)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeCreationDate;
                    valTime = false;
                }
                else if (type == 14)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeDeadline;
                    valTime = false;
                }
                else if (type == 17)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeEvaluationState;
                    valTime = false;
                }
                else if (type == 23)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeExecutionMeasureUnit;
                    valTime = false;
                }
                else if (type == 22)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeExecutionTime;
                    valTime = false;
                }
                else if (type == 21)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeFirstPlannedEnd;
                    valTime = false;
                }
                else if (type == 20)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeFirstPlannedStart;
                    valTime = false;
                }
                else if (type == 25)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeLastUpdate;
                    valTime = false;
                }
                else if (type == 5)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeName;
                    valTime = false;
                }
                else if (type == 19)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeNotes;
                    valTime = false;
                }
                else if (type == 2)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeParent;
                    valTime = false;
                }
                else if (type == 15)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypePlannedDuration;
                    valTime = false;
                }
                else if (type == 12)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypePlannedEnd;
                    valTime = true;
                    onlyTime = true;
                }
                else if (type == 10)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypePlannedStart;
                    valTime = true;
                    onlyTime = true;
                }
                else if (type == 26)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypePostmortemAnalysis;
                    valTime = false;
                }
                else if (type == 24)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypePrivate;
                    valTime = false;
                }
                else if (type == 18)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeProgress;
                    // Progress is kept and shown as raw text, for example a previous value of "40"
                    // and a next value of "60".
                    valTime = true;
                }
                else if (type == 9)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypePurpose;
                    valTime = false;
                }
                else if (type == 30)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeRemovedTask;
                    valTime = false;
                }
                else if (type == 3)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeResponsible;
                    valTime = false;
                }
                else if (type == 7)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeState;
                    valTime = false;
                }
                else if (type == 6)
                {
                    r["Type"] = ProjectForm_GridHistoryChecking_TypeType;
                    valTime = false;
                }
                // Every type whose branch leaves valTime false, and every unmatched code, is
                // skipped here. Such records never reach dt.
                if (valTime)
                {
                    // Date-valued changes: each side becomes an empty string unless it parses as a
                    // date, and is then printed to the minute. This way two stored values
                    // differing only in seconds compare equal below.
                    if (onlyTime)
                    {
                        r["PreviousValue"] = "";
                        if ((h["ActionPlanItemIntHisValue"] != null) && (h["ActionPlanItemIntHisValue"] != DBNull.Value) && (DateTime.TryParse(h["ActionPlanItemIntHisValue"].ToString(), out date2)))
                        {
                            r["PreviousValue"] = (date2.ToString("dd/MM/yyyy HH:mm"));
                        }
                        r["NextValue"] = "";
                        if ((h["NextValue"] != null) && (h["NextValue"] != DBNull.Value) && (DateTime.TryParse(h["NextValue"].ToString(), out date2)))
                        {
                            r["NextValue"] = (date2.ToString("dd/MM/yyyy HH:mm"));
                        }
                    }
                    else
                    {
                        // Non-date changes: the stored value is taken as text. For DBNull,
                        // ToString yields an empty string.
                        prevValue = h["ActionPlanItemIntHisValue"].ToString();
                        // For an added task (29) the previous value is blanked, so the grid shows
                        // only the new value.
                        switch(type)
                        {
                            case 29:
                            case 31:
                            case 32:
                                prevValue = "";
                                break;
                            default:
                                break;
                        }
                        r["PreviousValue"] = prevValue;
                        nextValue = "";
                        // NextValue comes from the query's NextValue column, the value that
                        // followed this record's value.
                        nextValue = h["NextValue"].ToString();
                        r["NextValue"] = nextValue;
                    }
                    r["Flag"] = "";


                    // Keeps a row only when something visibly changed. For example, a planned
                    // start stored as the same minute on both sides gives equal strings and is
                    // dropped. An added task with a non-empty next value always differs from the
                    // blanked previous value and is kept.
                    if (r["PreviousValue"].ToString() != r["NextValue"].ToString())
                    {
                        dt.Rows.Add(r);
                    }
                }
            }

            // Binding replaces any earlier table, so repeated calls do not accumulate rows.
            neoUltraGridHistoryChecking.DataSource = dt;
            // Turned off so the fixed widths set at the end of this method are kept.
            neoUltraGridHistoryChecking.AutoResizeColumns = false;

            //3. SET THE GRID PROPERTIES
            // TWEAK THE COLUMNS
            // CONFIGURE THE COLUMNS
            neoUltraGridHistoryChecking.SetHiddenColumns(new string[] { "ID", "Flag" }, true);

            //RESTRICTIONS OF THE COLUMNS
            neoUltraGridHistoryChecking.SetColumnsActivation(new string[]{"Start", "End", "Type", "PreviousValue", "NextValue", "Employee"}, 
                Activation.ActivateOnly, true);

            // GRID PROPERTIES
            neoUltraGridHistoryChecking.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;

            // FILTERS
            neoUltraGridHistoryChecking.ResetFilteredColumns();

            // AUTO FIT COLUMN STYLES
            neoUltraGridHistoryChecking.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // COL WIDTH
            neoUltraGridHistoryChecking.Column("Start").Width = 100;
            // Dates get 100 pixels; the two value columns get 200 because they may hold free text.
            neoUltraGridHistoryChecking.Column("End").Width = 100;
            neoUltraGridHistoryChecking.Column("Employee").Width = 100;
            neoUltraGridHistoryChecking.Column("Type").Width = 100;
            neoUltraGridHistoryChecking.Column("PreviousValue").Width = 200;
            neoUltraGridHistoryChecking.Column("NextValue").Width = 200;
            // Lowered only after all grid configuration, so layout changes made above are also
            // ignored by the update handler.
            _settingCheckingInfoData = false;
        }
        #endregion

        /// <summary>
        /// Deletes the selected history rows after confirmation. Rows flagged "A" are removed from
        /// the grid; any other row is only marked "X" and disabled.
        /// </summary>
        private void neoUltraGridHistoryChecking_deleteEvent(object sender, System.EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridHistoryChecking_deleteEvent", Log.DEBUG);
            // Read before the guard is raised; with no selection the confirmation is never shown.
            List<UltraGridRow> selectedRows = neoUltraGridHistoryChecking.GetSelectedRows();
            _settingCheckingInfoData = true;
            // The count test comes first, so the question is only asked when there is something to
            // delete.
            if (selectedRows.Count > 0 && DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, ProjectForm_uGrid_confirmDeleteMessage))
            {
                foreach (UltraGridRow selectedRow in selectedRows)
                {
                    // The Flag cell's display text decides whether the row is new ("A") or already
                    // exists.
                    switch (selectedRow.Cells["Flag"].Text)
                    {
                        case "A":
                            // Passing false deletes the row without the grid's own confirmation,
                            // since the user already confirmed above.
                            selectedRow.Delete(false);
                            break;
                        default:
                            // The row stays visible with a deleted image so the mark can still be
                            // seen before saving.
                            neoUltraGridHistoryChecking.SetRowDeletedImage(selectedRow);
                            // CHANGE THE FLAG
                            selectedRow.Cells["Flag"].Value = "X";
                            // DISABLE THE CELLS
                            foreach (UltraGridCell cell in selectedRow.Cells)
                            {
                                // Disabling every cell stops edits to a row already marked for
                                // deletion.
                                cell.Activation = Activation.Disabled;
                            }
                            // Commits the Flag change to the underlying DataTable row.
                            selectedRow.Update();
                            break;
                    }
                }

                // Marks the registry tab and the form as modified. SetModified is called again
                // right after, also covering the case where there are no tabs.
                SetCheckingInfoModified();
                SetModified();
            }
            // Lowered after all flag writes, so the afterCellUpdate handler did not turn "X" into
            // "U".
            _settingCheckingInfoData = false;
        }

        /// <summary>
        /// Reacts to user edits of history cells by flagging the row "U" and marking the tab
        /// modified.
        /// </summary>
        private void neoUltraGridHistoryChecking_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            // Skips updates made by code while _settingCheckingInfoData is up, including binding,
            // deletion and this handler's own Flag write.
            if (!_settingCheckingInfoData)
            {
                // Raised before writing Flag, because that write fires this event again.
                _settingCheckingInfoData = true;

                switch (e.Cell.Column.Key)
                {
                    case "Start":
                    case "End":
                    case "Employee":
                    case "Type":
                    case "PreviousValue":
                    case "NextVale":
                        // Only an unflagged row becomes "U"; a row already flagged "A" or "X"
                        // keeps that flag.
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            neoUltraGridFiles.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        // Called for every edit of a listed column, even when the flag was already
                        // set.
                        SetCheckingInfoModified();
                        break;
                }

                _settingCheckingInfoData = false;
            }
        }
        #region Methods - HistoryChecking NeoUltraGridFiles
        /// <summary>
        /// Sets _checkingTabModified and marks the registry tab's caption and the form as modified.
        /// </summary>
        private void SetCheckingInfoModified()
        {
            Log.Write("ProjectForm.SetCheckingInfoModified", Log.DEBUG);
            _checkingTabModified = true;

            // Guards the tab lookup so it is not done while the tab collection is empty.
            if (ultraTabControl1.Tabs.Count > 0)
            {
                SetTabNameModified(ultraTabControl1.Tabs[TAB_REGISTRY]);
                SetModified();
            }
        }

       

        #endregion


        
        /// <summary>
        /// Same export flow as the checking grid export, but for the history grid and under
        /// _settingCheckingInfoData.
        /// </summary>
        private void neoUltraGridHistoryChecking_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridHistoryChecking_exportToExcelEvent", Log.DEBUG);
            // Raised so the history grid's cell-update handler ignores events during export.
            _settingCheckingInfoData = true;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel(*.xls)|*.xls";
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();

                try
                {
                    // Writes the grid's current rows to the chosen path. Failures go to the catch
                    // below.
                    neoUltraGridHistoryChecking.ExportToExcel(saveFileDialog.FileName);
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",
                        ProjectForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (System.IO.File.Exists(saveFileDialog.FileName))
                        {
                            System.Diagnostics.Process p = new System.Diagnostics.Process();
                            p.StartInfo.FileName = saveFileDialog.FileName;
                            p.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, ProjectForm_strErrorExportToExcel);
                }
                // Restores the cursor after either outcome of the try block.
                Program.DecWaitCursor();
            }
            _settingCheckingInfoData = false;
        }
        #region Methods
        /// <summary>
        /// Sets _filesInfoTabModified, which UpdateFilesInfo requires before it writes any file
        /// row, and marks the files tab and the form as modified.
        /// </summary>
        private void SetFilesInfoModified()
        {
            Log.Write("ProjectForm.SetFilesInfoModified", Log.DEBUG);
            _filesInfoTabModified = true;

            if (ultraTabControl1.Tabs.Count > 0)
            {
                // Tab access is guarded the same way as in SetCheckingInfoModified.
                SetTabNameModified(ultraTabControl1.Tabs[TAB_FILES]);
                SetModified();
            }
        }

        /// <summary>
        /// Fills the shared document type list used by the files grid's Type drop-down. Each call
        /// appends items to it.
        /// </summary>
        private void BindDocumentTypes()
        {
            // The blank first entry lets a document have no type. UpdateFilesInfo maps an empty
            // Type value to a null Type.
            _documentTypesValueList.ValueListItems.Add("", "");
            // The session object is kept only for the duration of the DAO read and is disposed at
            // the end of the block.
            using (new NHSession())
            {
                // Reads administration items of kind "TD". Their IDs become the keys stored in the
                // Type cell.
                List<Gen_AdministrationItem> documentTypes = new Gen_AdministrationItemDao().ListByType("TD");
                foreach (Gen_AdministrationItem documentType in documentTypes)
                {
                    // The key is the ID as a string. UpdateFilesInfo converts it back with
                    // Convert.ToInt32, and the name is what the drop-down shows.
                    _documentTypesValueList.ValueListItems.Add(documentType.ID.ToString(), documentType.Name);
                }
            }
        }
        #endregion

        #region Methods - NeoUltraGridFiles

        /// <summary>
        /// Builds the files grid from the project's document rows. A null table gives an empty grid
        /// with the same columns. Every bound row starts with an empty Flag, so binding discards
        /// any pending A/U/X marks.
        /// </summary>
        private void BindGridFiles(DataTable data)
        {
            Log.Write("ProjectForm.BindGridFiles", Log.DEBUG);
            //1. CREATE THE DATATABLE
            DataTable dt = new DataTable();

            //COLUMNS
            DataColumn c = new DataColumn();
            c.ColumnName = "ID";
            dt.Columns.Add(c);
            c = new DataColumn();
            // Path is filled only for rows added in this session; UpdateFilesInfo reads the file
            // content from it.
            c.ColumnName = "Path";
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "FileName";
            c.Caption = ProjectForm_GridFiles_column_NAME;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "Size";
            c.Caption = ProjectForm_GridFiles_column_SIZE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "Date";
            c.Caption = ProjectForm_GridFiles_column_DATE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "ProjectCode";
            c.Caption = ProjectForm_GridFiles_column_TASKCODE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "Visibility";
            c.Caption = ProjectForm_GridFiles_column_VISIBILITY;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "Type";
            c.Caption = ProjectForm_GridFiles_column_TYPE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "EmployeeUpdate";
            c.Caption = ProjectForm_GridFiles_column_EMPLOYEE_UPDATE;
            dt.Columns.Add(c);
            c = new DataColumn();
            c.ColumnName = "Description";
            c.Caption = ProjectForm_GridFiles_column_DESCRIPTION;
            dt.Columns.Add(c);
            c = new DataColumn();
            // Flag holds the pending change mark ("", "A", "U" or "X") read by UpdateFilesInfo.
            c.ColumnName = "Flag";
            c.Caption = ProjectForm_Grids_columnFlag;
            dt.Columns.Add(c);

            // Char keys 'P' and 'V' are what the Visibility cells hold and what UpdateFilesInfo
            // turns back with Convert.ToChar.
            ValueList visibilityValueList = new ValueList();
            visibilityValueList.ValueListItems.Add('P', ProjectForm_str_Public);
            visibilityValueList.ValueListItems.Add('V', ProjectForm_str_Private);

            //2. FIND THE INFORMATION TO THE TABLE
            if (data != null)
            {
                DataRow r;
                int size;
                double mbSize;
                // One grid row per document row; all are added, with no filtering.
                foreach (DataRow d in data.Rows)
                {
                    r = dt.NewRow();
                    r["ID"] = d["DocumentID"];
                    r["FileName"] = d["DocumentName"];
                    r["Description"] = d["DocumentDescription"];
                    // A null, DBNull or non-numeric size parses to 0 and falls into the KB branch.
                    Int32.TryParse(d["DocumentSize"] != null ? d["DocumentSize"].ToString() : "", out size);
                    // The stored size is in KB. Above 1024 it is shown in MB with no decimals:
                    // 2048 gives "2 MB" and 1536 gives 1.5, which rounds to "2 MB".
                    if (size > 1024)
                    {
                        mbSize = size / 1024d;
                        r["Size"] = mbSize.ToString("#,#") + " MB";
                    }
                    else
                    {
                        // At or below 1024 the raw stored value is shown, for example 512 gives
                        // "512 KB". A DBNull size gives just " KB".
                        r["Size"] = d["DocumentSize"] + " KB";
                    }
                    r["ProjectCode"] = d["ActionPlanItemCode"];
                    r["Date"] = d["DocumentLastUpdate"];
                    r["Visibility"] = d["DocumentVisibility"];
                    r["EmployeeUpdate"] = d["EmployeeLastUpdate"];
                    // DBNull and empty type IDs both map to the blank value-list entry.
                    if (DBNull.Value.Equals(d["DocumentTypeID"]) || string.IsNullOrEmpty(d["DocumentTypeID"].ToString()))
                    {
                        r["Type"] = "";
                    }
                    else
                    {
                        r["Type"] = d["DocumentTypeID"];
                    }
                    // An empty flag marks the row as unchanged.
                    r["Flag"] = "";
                    dt.Rows.Add(r);
                }
            }

            // Replacing the data source drops any grid rows that were added but not yet saved.
            neoUltraGridFiles.DataSource = dt;
            neoUltraGridFiles.AutoResizeColumns = false;

            //3. SET THE GRID PROPERTIES
            // CONFIGURE THE COLUMNS
            neoUltraGridFiles.SetColumnsStyle(new string[] { "Visibility" }, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
            // Visibility shows as a drop-down over the 'P'/'V' list built above.
            neoUltraGridFiles.SetColumnsValueList(new string[] { "Visibility" }, visibilityValueList);
            neoUltraGridFiles.SetColumnsStyle(new string[] { "Type" }, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
            // Type uses the shared list filled by BindDocumentTypes. A Type value not in that list
            // has no matching item.
            neoUltraGridFiles.SetColumnsValueList(new string[] { "Type" }, _documentTypesValueList);
            // ID, Flag and Path are internal bookkeeping columns and are not shown.
            neoUltraGridFiles.SetHiddenColumns(new string[] { "ID", "Flag", "Path" }, true);

            //RESTRICTIONS OF THE COLUMNS
            neoUltraGridFiles.Column("Size").CellActivation = Activation.Disabled;
            // Size, Date, ProjectCode and EmployeeUpdate are read-only; file name, description,
            // type and visibility stay editable.
            neoUltraGridFiles.Column("Date").CellActivation = Activation.Disabled;
            neoUltraGridFiles.Column("ProjectCode").CellActivation = Activation.Disabled;
            neoUltraGridFiles.Column("EmployeeUpdate").CellActivation = Activation.Disabled;

            // GRID PROPERTIES
            neoUltraGridFiles.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;

            // FILTERS
            neoUltraGridFiles.ResetFilteredColumns();

            // ALIGNMENT
            neoUltraGridFiles.SetColumnsHAlign(new string[] { "FileName", "Description", "ProjectCode", "Date", "Size", "Type", "Visibility", "LastUpdate", "EmployeeUpdate" }, HAlign.Left);
            // Set after the left alignment above, so Size ends up right-aligned.
            neoUltraGridFiles.SetColumnsHAlign(new string[] { "Size" }, HAlign.Right);

            // AUTO FIT COLUMN STYLES
            neoUltraGridFiles.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            // Description cells wrap over up to three lines.
            neoUltraGridFiles.SetMultilineColumns(new string[] { "Description" }, 3);

            // COL WIDTH
            neoUltraGridFiles.Column("FileName").Width = 150;
            neoUltraGridFiles.Column("Size").Width = 75;
            neoUltraGridFiles.Column("Date").Width = 120;
            neoUltraGridFiles.Column("ProjectCode").Width = 120;
            neoUltraGridFiles.Column("Visibility").Width = 70;
            neoUltraGridFiles.Column("Type").Width = 130;
            neoUltraGridFiles.Column("EmployeeUpdate").Width = 150;
            // Sets the application progress bar to its full value once the grid is bound.
            Program.SetProgressBarValue(1d);
        }

        /// <summary>
        /// Saves pending file changes and then reloads the grid from the database. The reload runs
        /// even when nothing was modified.
        /// </summary>
        private void UpdateFilesInfo()
        {
            // Without _filesInfoTabModified the flagged rows are not written, and the reload below
            // rebinds from the database.
            if (_filesInfoTabModified)
            {
                Prj_ActionPlanDocument document;
                Prj_ActionPlanDocumentDao documentDao = new Prj_ActionPlanDocumentDao();
                // All inserts, updates and deletes for this pass run inside one session scope.
                using (new NHSession())
                {
                    foreach (UltraGridRow row in neoUltraGridFiles.Rows)
                    {
                        // Each row's Flag text selects its action. Rows with an empty flag are
                        // left alone.
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                // New rows take their content from the local file chosen when they
                                // were added.
                                string path = row.Cells["Path"].Value.ToString();
                                if (!System.IO.File.Exists(path))
                                {
                                    // If the file has since disappeared, the row is skipped
                                    // without an insert or a message. The reload below then drops
                                    // it from the grid.
                                    break;
                                }
                                // Reads the whole file into memory. The length is cast to int, so
                                // the byte count must fit in an int.
                                System.IO.FileStream fileStream = new System.IO.FileStream(row.Cells["Path"].Text, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                System.IO.BinaryReader reader = new System.IO.BinaryReader(fileStream);
                                int length = (int)fileStream.Length;
                                byte[] content = reader.ReadBytes(length);
                                reader.Close();
                                fileStream.Close();

                                document = new Prj_ActionPlanDocument();
                                document.File = content;
                                document.Name = row.Cells["FileName"].Value.ToString();
                                // Stored as "Surname, Name" of the signed-in user's employee
                                // record.
                                document.EmployeeLastUpdate = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                // Links the document to the current project item by its ID.
                                document.ActionPlanItems = new Prj_ActionPlanItem(_proj.ID);
                                // The stored size is whole KB, truncated, with a minimum of 1: 500
                                // bytes gives 1, and 5000 bytes gives 4.
                                int kbSize = (int)(length / 1024d);
                                if (kbSize == 0)
                                {
                                    kbSize = 1;
                                }
                                document.Size = kbSize;
                                // The Date cell holds text built from the current culture's short
                                // date and time, so it is parsed back under the same culture.
                                document.LastUpdate = Convert.ToDateTime(row.Cells["Date"].Value);
                                // The blank Type entry clears the type; otherwise the key string
                                // is turned back into the administration item ID.
                                if (row.Cells["Type"].Value.ToString() == "")
                                {
                                    document.Type = null;
                                }
                                else
                                {
                                    document.Type = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Type"].Value.ToString()));
                                }
                                // Visibility holds a char key, 'P' or 'V'.
                                document.Visibility = Convert.ToChar(row.Cells["Visibility"].Value);
                                document.Description = row.Cells["Description"].Value.ToString();
                                // Insert runs once per "A" row that still has its file on disk.
                                documentDao.Insert(document);
                                break;
                            case "U":
                                // Updated rows reload the stored document by ID and overwrite only
                                // metadata. The file content and size are left as stored.
                                document = documentDao.Load(Convert.ToInt32(row.Cells["ID"].Value));
                                if (row.Cells["Type"].Value.ToString() == "")
                                {
                                    document.Type = null;
                                }
                                else
                                {
                                    document.Type = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Type"].Value.ToString()));
                                }
                                document.Name = row.Cells["FileName"].Value.ToString();
                                document.EmployeeLastUpdate = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                document.LastUpdate = Convert.ToDateTime(row.Cells["Date"].Value);
                                document.Visibility = Convert.ToChar(row.Cells["Visibility"].Value);
                                document.Description = row.Cells["Description"].Value.ToString();
                                // Also records the current user as last updater, the same way as
                                // for inserts.
                                documentDao.Update(document);
                                break;
                            case "X":
                                // Rows marked "X" are loaded by ID and then deleted.
                                document = documentDao.Load(Convert.ToInt32(row.Cells["ID"].Value));
                                documentDao.Delete(document);
                                break;
                        }
                    }
                }
            }

            // Reloads the project's documents in a new session so the grid reflects the database
            // after the writes above.
            using (new NHSession())
            {
                _documentsTable = new Prj_ActionPlanDocumentDao().GetPrj_ActionPlanDocuments_ListAllDocumentsByProjectExtended(_proj.ID);
            }
            // Rebinding resets every Flag to empty and drops unsaved rows.
            BindGridFiles(_documentsTable);
        }

        /// <summary>
        /// Lets the user pick a local file and appends a grid row for it flagged "A". The file is
        /// read and stored only when UpdateFilesInfo runs.
        /// </summary>
        private void neoUltraGridFiles_addEvent(object sender, System.EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridFiles_addEvent", Log.DEBUG);
            // Raised while the new row's cells are filled, for handlers that test
            // _settingFilesData.
            _settingFilesData = true;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                string path = ofd.FileName;
                try
                {
                    System.IO.FileInfo info = new System.IO.FileInfo(path);
                    // Size in KB for display. For example, 204,800 bytes gives 200 KB and shows
                    // "200 KB"; 3,145,728 bytes gives 3072 KB, which is above 1024, so mbSize is 3
                    // and shows "3 MB".
                    double kbSize = info.Length / 1024d;
                    double mbSize = 0;
                    // An empty file shows as 1 KB, matching the minimum of 1 that UpdateFilesInfo
                    // stores.
                    if (kbSize == 0)
                    {
                        kbSize = 1;
                    }
                    // mbSize stays 0 at or below 1024 KB, which picks the KB text below.
                    if (kbSize > 1024)
                    {
                        mbSize = kbSize / 1024;
                    }

                    // The row is added through the grid wrapper, so it lands in the bound
                    // DataTable with the grid's columns.
                    UltraGridRow newRow = neoUltraGridFiles.AddRow();
                    neoUltraGridFiles.SetRowAddedImage(newRow);
                    newRow.Cells["Path"].Value = path;
                    // The displayed name is the part of the path after the last backslash.
                    newRow.Cells["FileName"].Value = ofd.FileName.Substring(ofd.FileName.LastIndexOf(@"\") + 1);
                    // ProjectCode takes the code currently typed on the form, or an empty string.
                    if (neoTextBoxCode.Text != "")
                    {
                        newRow.Cells["ProjectCode"].Value = neoTextBoxCode.Text;
                    }
                    else
                    {
                        newRow.Cells["ProjectCode"].Value = "";
                    }
                    newRow.Cells["Description"].Value = "";
                    if (mbSize > 0)
                    {
                        newRow.Cells["Size"].Value = mbSize.ToString("#,#") + " MB";
                    }
                    else
                    {
                        newRow.Cells["Size"].Value = kbSize.ToString("#,#") + " KB";
                    }
                    // Stored as text in the current culture's short formats; UpdateFilesInfo later
                    // parses this with Convert.ToDateTime.
                    newRow.Cells["Date"].Value = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                    newRow.Cells["Type"].Value = "";
                    // New files default to the 'P' visibility key.
                    newRow.Cells["Visibility"].Value = 'P';
                    // "A" tells UpdateFilesInfo to read the file at Path and insert it.
                    newRow.Cells["Flag"].Value = "A";
                    // RESTRICTIONS OF THE COLUMNS
                    neoUltraGridFiles.SetColumnsActivation(new string[] { "Size", "Date", "ProjectCode" }, Activation.Disabled, true);
                    // SELECT THE ROW AND ACTIVATE THE FIRST DESIRED COLUMN
                    newRow.Selected = false;
                    // Puts the cursor in Description so the user can type a description right
                    // away.
                    newRow.Cells["Description"].Activate();
                    // Sets _filesInfoTabModified; without it UpdateFilesInfo would skip writing
                    // this row.
                    SetFilesInfoModified();
                }
                catch (Exception ex)
                {
                    // A failure, for example reading file info for the chosen path, is only
                    // logged. The user sees no message and no row is marked modified.
                    Log.Write("ProjectForm.neoUltraGridFiles_addEvent: " + ex.ToString(), Log.ERROR);
                }
            }
            // Lowered whether or not a file was added.
            _settingFilesData = false;
        }
        #endregion
    }


   
}
