/*
 * Manages two file grids on the employee form, a CV grid and a competences grid, each bound to a
 * DataTable of employee file records. Each row carries a hidden Flag cell: empty for loaded rows,
 * A for rows added from disk, U for edited rows and X for rows marked for deletion. The
 * competences grid's edit, add and delete handlers set that flag without touching the database.
 * UpdateFilesCV later walks the CV grid, persists each flagged row through the file DAO inside one
 * NHSession, and then rebinds the tab. The _settingFilesCompetencesData field is raised around
 * programmatic grid changes so the cell update handlers ignore them and do not re-enter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using IntegraDBAccess.Core;
using ZalnoTra;
using NeoUtils;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using HAlign = Infragistics.Win.HAlign;
using VAlign = Infragistics.Win.VAlign;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        /// <summary>
        /// Applies the CV grid's layout after binding. It clears any grouping, turns Status into a
        /// drop-down over _fileCVStatusItems and locks Size and LastUpdated. It also sets
        /// alignment, a 255-character limit on name and description, and a three-line Description
        /// column.
        /// </summary>
        private void FormatFilesCVList()
        {
            Log.Write("EmployeeForm.FormatFilesCVList", Log.DEBUG);
            neoUltraGridFilesCV.Grid.DisplayLayout.ClearGroupByColumns();
            // These columns are bookkeeping: Flag drives the save, FilePath holds the local source
            // of added files, and EmployeeFiles_Original holds the loaded entity.
            neoUltraGridFilesCV.SetHiddenColumns(new[] { "Flag", "EmployeeFiles", "EmployeeFiles_Original", "FilePath", "Status" }, true);
            neoUltraGridFilesCV.SetColumnsStyle(new[] { "Status" }, ColumnStyle.DropDownList);
            neoUltraGridFilesCV.SetColumnsValueList(new[] { "Status" }, _fileCVStatusItems);
            neoUltraGridFilesCV.SetColumnsActivation(new[] { "Size", "LastUpdated" }, Activation.NoEdit, true);
            neoUltraGridFilesCV.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.Image;
            neoUltraGridFilesCV.Grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            neoUltraGridFilesCV.ResetMultilineColumns();
            neoUltraGridFilesCV.SetColumnsVAlign(new[] { "Filename", "Description", "Size", "LastUpdated", "Status" }, VAlign.Middle);
            neoUltraGridFilesCV.SetColumnsHAlign(new[] { "Filename", "Description", "Size", "LastUpdated" }, HAlign.Left);
            neoUltraGridFilesCV.SetColumnsHAlign(new[] { "Status", "LastUpdated" }, HAlign.Center);
            neoUltraGridFilesCV.Column("FileName").MaxLength = 255;
            neoUltraGridFilesCV.Column("Description").MaxLength = 255;
            neoUltraGridFilesCV.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            neoUltraGridFilesCV.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
            neoUltraGridFilesCV.SetFilteredColumns(new[] { "Filename", "Description", "Size", "LastUpdated", "Status" }, false);
            neoUltraGridFilesCV.SetMultilineColumns(new[] { "Description" }, 3);
            neoUltraGridFilesCV.ButtonViewText = EmployeeForm_gridFiles_btn_btnViewFile_Text;
            neoUltraGridFilesCV.ButtonViewTooltip = EmployeeForm_gridFiles_btn_btnViewFile_ToolTipText;
        }

        /// <summary>
        /// Marks the CV tab dirty in three places: the tab flag, the tab caption, and the form-wide
        /// modified state through SetModified.
        /// </summary>
        private void SetFilesCVModified()
        {
            Log.Write("EmployeeForm.SetFilesCVModified", Log.DEBUG);
            _filesCVTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["FILESCV"]);
            SetModified();
        }

        /// <summary>
        /// Persists every flagged row of the CV grid with one DAO call per row, then rebinds the
        /// tab. A failure on any row throws out of the loop, so later rows are not processed. The
        /// error is logged and shown, and SetFilesCVTabData still runs.
        /// </summary>
        private void UpdateFilesCV()
        {
            Log.Write("EmployeeForm.UpdateFilesCV", Log.DEBUG);
            // Grouping is removed so that Rows enumerates the data rows themselves instead of
            // group-by header rows.
            neoUltraGridFilesCV.Grid.DisplayLayout.ClearGroupByColumns();
            try
            {
                // All inserts, updates and deletes in this loop share this one session.
                using (new NHSession())
                {
                    foreach (UltraGridRow row in neoUltraGridFilesCV.Rows)
                    {
                        // Rows with an empty Flag are unchanged and fall through the switch
                        // without any DAO call.
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                // Builds a new record from the row's cells. An empty Status (a
                                // DBNull value stringifies to "") is stored as a null Type,
                                // otherwise as its single character. SectionType is set to 'M'.
                                var oFiles = new Orh_Emp_EmployeeFile(new Orh_Emp_EmployeeFile.DomainObjectID(false))
                                                 {
                                                     LastUpdate = DateTime.Now,
                                                     Name = row.Cells["FileName"].Text,
                                                     Desc = row.Cells["Description"].Text,
                                                     IsDeleted = false,
                                                     IsCompressed = false,
                                                     Type = String.IsNullOrEmpty(row.Cells["Status"].Value.ToString()) ? (char?)null : Convert.ToChar(row.Cells["Status"].Value),
                                                     SectionType = 'M',
                                                     Employee = new Orh_Emp_Employee(_empleado.ID)
                                                 };
                                // The content is read only now, from the local path stored when
                                // the row was added, so the source file must still exist at save
                                // time.
                                var fsFile = new FileStream(row.Cells["FilePath"].Text, FileMode.Open, FileAccess.Read);
                                var brFile = new BinaryReader(fsFile);
                                var intSize = (int) fsFile.Length;
                                var arrayBytesFile = brFile.ReadBytes(intSize);
                                brFile.Close();
                                fsFile.Close();
                                oFiles.File = arrayBytesFile;
                                // Size in KB is rounded up. For 1500 bytes, 1500/1024d is 1.46,
                                // which exceeds 1, giving 2. For exactly 2048 bytes, 2.0 is not
                                // above 2, giving 2. An empty file gives 0.
                                var intSizeKb = intSize/1024d;
                                if (intSizeKb > (intSize/1024))
                                {
                                    oFiles.Size = (intSize/1024) + 1;
                                }
                                else
                                {
                                    oFiles.Size = intSize/1024;
                                }
                                var oEmpFileDao = new Orh_Emp_EmployeeFileDao();
                                // Insert returning null counts as failure and aborts the whole
                                // save through the catch below.
                                if (oEmpFileDao.Insert(oFiles) == null)
                                {
                                    Log.Write("EmployeeForm.UpdateFilesCV: Adding fileID=" + oFiles.FileID + " empID=" + oFiles.Employee, Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                else Log.Write("EmployeeForm.UpdateFilesCV: Added fileID=" + oFiles.FileID + " empID=" + oFiles.Employee, Log.DEBUG);
                                break;
                            case "U":
                                // Updated rows reuse the entity object kept in the hidden column
                                // and overwrite its editable fields before calling Update.
                                var oOriginalFile = (Orh_Emp_EmployeeFile) row.Cells["EmployeeFiles_Original"].Value;
                                oOriginalFile.LastUpdate = DateTime.Now;
                                oOriginalFile.Employee = new Orh_Emp_Employee(_empleado.ID);
                                oOriginalFile.Name = row.Cells["FileName"].Text;
                                if (!string.IsNullOrEmpty(row.Cells["Status"].Value.ToString()))
                                    oOriginalFile.Type = Convert.ToChar(row.Cells["Status"].Value);
                                else
                                    oOriginalFile.Type = null;
                                oOriginalFile.Desc = row.Cells["Description"].Text;
                                oOriginalFile.SectionType = 'M';
                                oOriginalFile.IsDeleted = false;
                                var oUpdateOriginalFile = new Orh_Emp_EmployeeFileDao();
                                if (oUpdateOriginalFile.Update(oOriginalFile) == null)
                                {
                                    Log.Write("EmployeeForm.UpdateFilesCV: Updating fileID=" + oOriginalFile.FileID + " empID=" + oOriginalFile.Employee, Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                else Log.Write("EmployeeForm.UpdateFilesCV: Updated fileID=" + oOriginalFile.FileID + " empID=" + oOriginalFile.Employee, Log.DEBUG);
                                break;
                            case "X":
                                // Deleted rows pass their stored entity to Delete; a false result
                                // aborts the save.
                                var oDeleteFile = (Orh_Emp_EmployeeFile) row.Cells["EmployeeFiles_Original"].Value;
                                Orh_Emp_EmployeeFileDao oDeleteFileDao = new Orh_Emp_EmployeeFileDao();
                                if (!oDeleteFileDao.Delete(oDeleteFile))
                                {
                                    Log.Write("EmployeeForm.UpdateFilesCV: Deleting fileID=" + oDeleteFile.FileID + " empID=" + oDeleteFile.Employee, Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                else Log.Write("EmployeeForm.UpdateFilesCV: Deleted fileID=" + oDeleteFile.FileID + " empID=" + oDeleteFile.Employee, Log.DEBUG);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write("EmployeeForm.UpdateFilesCV " + ex, Log.ERROR);
                // The message adds the files grid header so the user can tell which part of the
                // save failed.
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridFiles_Header, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            // The reload runs after both success and failure, so any pending flags left in the
            // grid are discarded.
            SetFilesCVTabData();
        }
        
        /// <summary>
        /// Cancels an edit that would leave FileName null or empty, so a file row always keeps a
        /// name. The guard flag turns the handler into a no-op during programmatic updates.
        /// </summary>
        private void FilesCompetences_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("EmployeeForm.FilesCompetences_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue + " NewValue=" + e.Cell.Value, Log.DEBUG);
            if (!_settingFilesCompetencesData)
            {
                _settingFilesCompetencesData = true;
                switch (e.Cell.Column.Key)
                {
                    case "FileName":
                        if (e.NewValue == null || String.IsNullOrEmpty(e.NewValue.ToString()))
                        {
                            e.Cancel = true;
                        }
                        break;
                }
                _settingFilesCompetencesData = false;
            }
        }

        /// <summary>
        /// Any user edit to a data column of an unchanged row flips its Flag to U and shows the
        /// modified image. Rows already flagged A or X keep their flag, but the tab is still marked
        /// modified and the columns resized. The guard is raised first because setting Flag here
        /// fires this event again.
        /// </summary>
        private void FilesCompetences_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            Log.Write("EmployeeForm.FilesCompetences_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value, Log.DEBUG);
            if (!_settingFilesCompetencesData)
            {
                _settingFilesCompetencesData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Status":
                    case "FileName":
                    case "Size":
                    case "Description":
                    case "LastUpdate":
                        // An empty Flag is exactly the untouched state written by
                        // AddDataToTable_FilesCompetences.
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            neoUltraGridFilesCompetences.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        SetFilesCompetencesModified();
                        neoUltraGridFilesCompetences.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                        break;
                }
                _settingFilesCompetencesData = false;
            }
        }

        /// <summary>
        /// Opens each selected saved file. Its content is loaded by FileID, because the grid holds
        /// records without content, then written to a temp file named after the record and
        /// launched. Added rows have no stored content yet, so the user is told to save first. Any
        /// exception ends the loop and shows a single error.
        /// </summary>
        private void btnViewFilesCompetences_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnViewFilesCompetences_Click", Log.DEBUG);
            try
            {
                using (new NHSession())
                {
                    List<UltraGridRow> rows = neoUltraGridFilesCompetences.GetSelectedRows();
                    if (rows.Count > 0)
                    {
                        foreach (UltraGridRow oRows in rows)
                        {
                            if (oRows.Cells["Flag"].Text != "A")
                            {
                                var oFiles = (Orh_Emp_EmployeeFile) oRows.Cells["EmployeeFiles_Original"].Value;
                                // Path.GetFileName drops any directory part of the stored name. An
                                // existing temp file with the same name is overwritten because of
                                // FileMode.Create.
                                var strPathTemp = Path.Combine(Path.GetTempPath(), Path.GetFileName(oFiles.Name));
                                var fs = new FileStream(strPathTemp, FileMode.Create, FileAccess.Write);
                                var oFilesDao = new Orh_Emp_EmployeeFileDao();
                                // The reload replaces the content-less record from the grid with a
                                // full one, so oFiles.File holds the bytes written below.
                                oFiles = oFilesDao.Load(new Orh_Emp_EmployeeFile.DomainObjectID(oFiles.FileID, false));
                                fs.Write(oFiles.File, 0, oFiles.File.Length);
                                fs.Close();
                                if (File.Exists(strPathTemp))
                                {
                                    var openAsFailed = false;
                                    try
                                    {
                                        // The "openas" verb is tried first. If the shell rejects
                                        // it, a plain open with the default handler follows, and
                                        // the no-application message appears only if both attempts
                                        // throw.
                                        Process.Start(new ProcessStartInfo(strPathTemp) {Verb = "openas"});
                                    }
                                    catch
                                    {
                                        openAsFailed = true;
                                    }
                                    if (openAsFailed)
                                    {
                                        try
                                        {
                                            Process.Start(new ProcessStartInfo(strPathTemp));
                                        }
                                        catch
                                        {
                                            NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", EmployeeForm_uGrid_neoUltraGridFiles_strNoAppToOpenFile, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                NeoMessage.ShowInfo("", EmployeeForm_uGrid_neoultraGridFiles_strSaveBeforeOpen);
                            }
                        }
                    }
                }
            }
            catch
            {
                NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorOpenExcel);
            }
        }

        /// <summary>
        /// Adds a row for a file picked from disk without reading its content. Only the length is
        /// taken, for the KB size shown, and the full path is kept in the hidden FilePath cell. The
        /// row is flagged A, so nothing is stored until a save.
        /// </summary>
        private void btnAddFileCompetences_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnAddFileCompetences_Click", Log.DEBUG);
            // The guard stays raised through the dialog and row creation, so the cells written
            // below do not trigger the update handlers and flag the row U.
            _settingFilesCompetencesData = true;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string strFile = openFileDialog.FileName;
                try
                {
                    FileStream fs = new FileStream(strFile, FileMode.Open, FileAccess.Read);
                    int intSize = (int) fs.Length;
                    fs.Close();
                    var oFiles = new Orh_Emp_EmployeeFile();
                    var intSizeKb = intSize / 1024d;
                    // This uses the same round-up rule as the CV save: 1025 bytes gives 1.001,
                    // which is above 1, so the row shows "2 KB".
                    if (intSizeKb > (intSize / 1024))
                    {
                        oFiles.Size = (intSize / 1024) + 1;
                    }
                    else
                    {
                        oFiles.Size = intSize / 1024;
                    }
                    oFiles.LastUpdate = DateTime.Now;
                    // The name is the text after the last backslash. With no backslash,
                    // LastIndexOf returns -1, so the whole path is kept.
                    oFiles.Name = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf(@"\") + 1);
                    oFiles.Type = 'P';
                    var row = neoUltraGridFilesCompetences.AddRow();
                    neoUltraGridFilesCompetences.SetRowAddedImage(row);
                    row.Cells["FilePath"].Value = strFile;
                    row.Cells["FileName"].Value = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf(@"\") + 1);
                    row.Cells["Description"].Value = "";
                    row.Cells["Size"].Value = oFiles.Size + " KB";
                    row.Cells["LastUpdated"].Value = DateTime.Now;
                    // InitializeFilesCompetencesTab adds 'P' first, so a new row defaults to the
                    // public status, matching the Type set above.
                    row.Cells["Status"].Value = _fileCompetencesStatusItems.ValueListItems[0].DataValue;
                    row.Cells["EmployeeFiles_Original"].Value = oFiles;
                    row.Cells["Flag"].Value = "A";
                    // Locks the Filename, Size and LastUpdated columns against editing, then moves
                    // focus to Description so the user can describe the new file.
                    neoUltraGridFilesCompetences.SetColumnsActivation(new[] { "Filename", "Size", "LastUpdated" }, Activation.NoEdit, true);
                    row.Selected = false;
                    row.Cells["Description"].Activate();
                    SetFilesCompetencesModified();
                    neoUltraGridFilesCompetences.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                }
                catch (Exception ex)
                {
                    // Errors such as an unreadable file are only logged. If one happens before
                    // AddRow, no row is added and the tab is not marked modified.
                    Log.Write("EmployeeForm.btnAddFileCompetences_Click: " + ex, Log.ERROR);
                }
            }
            _settingFilesCompetencesData = false;
        }

        /// <summary>
        /// After confirmation, rows flagged A are removed from the grid outright, since nothing is
        /// stored for them yet. Every other selected row is flagged X, shown with the deleted image
        /// and made read-only, so the record is removed only at save time. Answering No changes
        /// nothing.
        /// </summary>
        private void btnDeleteFilesCompetences_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnDeleteFilesCompetences_Click", Log.DEBUG);
            _settingFilesCompetencesData = true;
            var rows = neoUltraGridFilesCompetences.GetSelectedRows();
            if (rows.Count > 0)
            {
                if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    foreach (UltraGridRow row in rows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                row.Delete(false);
                                break;
                            default:
                                neoUltraGridFilesCompetences.SetRowDeletedImage(row);
                                row.Cells["Flag"].Value = "X";
                                foreach (UltraGridCell cell in row.Cells)
                                {
                                    cell.Activation = Activation.NoEdit;
                                }
                                // Commits the row's cell changes to the bound DataTable.
                                row.Update();
                                SetFilesCompetencesModified();
                                break;
                        }
                    }
                }
            }
            _settingFilesCompetencesData = false;
        }

        /// <summary>
        /// Exports the competences grid to the chosen workbook path and offers to open it with its
        /// associated application. The wait cursor count is raised before the work and lowered
        /// after the catch, so an export failure still restores the cursor.
        /// </summary>
        private void btnExportFilesCompetences_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnExportFilesCompetences_Click", Log.DEBUG);
            _settingFilesCompetencesData = true;
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    neoUltraGridFilesCompetences.ExportToExcel(saveExcelDialog.FileName);
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (File.Exists(saveExcelDialog.FileName))
                        {
                            var proc = new Process
                                           {StartInfo = {FileName = saveExcelDialog.FileName}};
                            proc.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            _settingFilesCompetencesData = false;
        }

        /// <summary>
        /// A double-click opens the current selection through the same path as the view button;
        /// that handler does not use its sender or event arguments.
        /// </summary>
        private void neoUltraGridFilesCompetences_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            btnViewFilesCompetences_Click(null,null);
        }

        /// <summary>
        /// Builds the status choices: 'P' public, 'V' private, and a blank entry. This must run
        /// before the tab is bound or a file added, because formatting binds this list and adding
        /// reads its first item.
        /// </summary>
        private void InitializeFilesCompetencesTab()
        {
            Log.Write("EmployeeForm.InitializeFilesCompetencesTab", Log.DEBUG);
            _fileCompetencesStatusItems = new ValueList();
            _fileCompetencesStatusItems.ValueListItems.Add('P', EmployeeForm_uGrid_neoUltraGridFiles_lblPublic);
            _fileCompetencesStatusItems.ValueListItems.Add('V', EmployeeForm_uGrid_neoUltraGridFiles_lblPrivate);
            _fileCompetencesStatusItems.ValueListItems.Add("", "");
        }

        /// <summary>
        /// Rebinds the competences grid to a fresh table and reapplies the formatting, with the
        /// guard raised so binding does not count as a user edit. Every row comes back with an
        /// empty Flag, so any pending changes in the grid are dropped.
        /// </summary>
        private void SetFilesCompetencesTabData()
        {
            Log.Write("EmployeeForm.SetFilesCompetencesTabData", Log.DEBUG);
            _settingFilesCompetencesData = true;
            neoUltraGridFilesCompetences.AutoResizeColumns = false;
            neoUltraGridFilesCompetences.DataSource = CreateDataTable_FilesCompetences();
            FormatFilesCompetencesList();
            _settingFilesCompetencesData = false;
        }

        /// <summary>
        /// Loads the employee's file records without content and builds the grid table from them.
        /// Only records with SectionType 'C' that are not flagged IsNotConsolidated are kept. Among
        /// those, a record is shown when IsDeleted is false or null.
        /// </summary>
        private DataTable CreateDataTable_FilesCompetences()
        {
            Log.Write("EmployeeForm.CreateDataTable_FilesCompetences", Log.DEBUG);
            List<Orh_Emp_EmployeeFile> oList = new List<Orh_Emp_EmployeeFile>();
            Orh_Emp_EmployeeFileDao oRFilesDao;
            using (new NHSession())
            {
                oRFilesDao = new Orh_Emp_EmployeeFileDao();
                oList = oRFilesDao.GetFilesWithoutContent(_empleado.ID);
            }
            // Columns are untyped except EmployeeFiles_Original, which holds the entity itself so
            // that view, update and delete can reach its FileID.
            var myTable = new DataTable();
            var myColumn = new DataColumn { ColumnName = "FileName", Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_NAME };
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn { ColumnName = "Size", Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_SIZE };
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn { ColumnName = "LastUpdated", Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_DATE };
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn { ColumnName = "Description", Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_DESCRIPTION };
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn { ColumnName = "Status", Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_STATUS };
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn { ColumnName = "FilePath", Caption = "" };
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn { ColumnName = "Flag", Caption = "Flag" };
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn
            {
                DataType = typeof(Orh_Emp_EmployeeFile),
                ColumnName = "EmployeeFiles_Original",
            };
            myTable.Columns.Add(myColumn);
            foreach (var oFilesFilter in oList)
            {
                // For example, a 'C' record with IsNotConsolidated false and IsDeleted null is
                // shown. The same record with IsDeleted true is skipped, and so is any 'M' record.
                if (oFilesFilter.SectionType == 'C' && oFilesFilter.SectionType != null && !oFilesFilter.IsNotConsolidated)
                {
                    if (oFilesFilter.IsDeleted != null && (bool) oFilesFilter.IsDeleted == false)
                    {
                        AddDataToTable_FilesCompetences(oFilesFilter, myTable);
                    }
                    else if (oFilesFilter.IsDeleted == null)
                    {
                        AddDataToTable_FilesCompetences(oFilesFilter, myTable);
                    }
                }
            }
            return myTable;
        }

        /// <summary>
        /// Copies one record into a new row. Size becomes text such as "12 KB", Status stays DBNull
        /// when Type is null, and Flag "" marks the row as unchanged.
        /// </summary>
        private void AddDataToTable_FilesCompetences(Orh_Emp_EmployeeFile rFiles, DataTable myTable)
        {
            DataRow myRow = myTable.NewRow();
            myRow["EmployeeFiles_Original"] = rFiles;
            myRow["FileName"] = rFiles.Name;
            myRow["Description"] = rFiles.Desc;
            myRow["Size"] = rFiles.Size + " KB";
            myRow["LastUpdated"] = rFiles.LastUpdate;
            if (rFiles.Type != null)
            {
                myRow["Status"] = rFiles.Type;
            }
            myRow["Flag"] = "";
            myTable.Rows.Add(myRow);
        }

        /// <summary>
        /// Applies the same layout as FormatFilesCVList to the competences grid, using its own
        /// status list.
        /// </summary>
        private void FormatFilesCompetencesList()
        {
            Log.Write("EmployeeForm.FormatFilesCompetencesList", Log.DEBUG);
            neoUltraGridFilesCompetences.Grid.DisplayLayout.ClearGroupByColumns();
            neoUltraGridFilesCompetences.SetHiddenColumns(new[] { "Flag", "EmployeeFiles", "EmployeeFiles_Original", "FilePath", "Status" }, true);
            neoUltraGridFilesCompetences.SetColumnsStyle(new[] { "Status" }, ColumnStyle.DropDownList);
            neoUltraGridFilesCompetences.SetColumnsValueList(new[] { "Status" }, _fileCompetencesStatusItems);
            neoUltraGridFilesCompetences.SetColumnsActivation(new[] { "Size", "LastUpdated" }, Activation.NoEdit, true);
            neoUltraGridFilesCompetences.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.Image;
            neoUltraGridFilesCompetences.Grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            neoUltraGridFilesCompetences.ResetMultilineColumns();
            neoUltraGridFilesCompetences.SetColumnsVAlign(new[] { "Filename", "Description", "Size", "LastUpdated", "Status" }, VAlign.Middle);
            neoUltraGridFilesCompetences.SetColumnsHAlign(new[] { "Filename", "Description", "Size", "LastUpdated" }, HAlign.Left);
            neoUltraGridFilesCompetences.SetColumnsHAlign(new[] { "Status", "LastUpdated" }, HAlign.Center);
            neoUltraGridFilesCompetences.Column("FileName").MaxLength = 255;
            neoUltraGridFilesCompetences.Column("Description").MaxLength = 255;
            neoUltraGridFilesCompetences.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            neoUltraGridFilesCompetences.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
            neoUltraGridFilesCompetences.SetFilteredColumns(new[] { "Filename", "Description", "Size", "LastUpdated", "Status" }, false);
            neoUltraGridFilesCompetences.SetMultilineColumns(new[] { "Description" }, 3);
            neoUltraGridFilesCompetences.ButtonViewText = EmployeeForm_gridFiles_btn_btnViewFile_Text;
            neoUltraGridFilesCompetences.ButtonViewTooltip = EmployeeForm_gridFiles_btn_btnViewFile_ToolTipText;
        }

        /// <summary>
        /// Competences counterpart of SetFilesCVModified; it marks the FILESCOMPETENCES tab and the
        /// form as modified.
        /// </summary>
        private void SetFilesCompetencesModified()
        {
            Log.Write("EmployeeForm.SetFilesCompetencesModified", Log.DEBUG);
            _filesCompetencesTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["FILESCOMPETENCES"]);
            SetModified();
        }
    }
}
