/*
 * Maintains an employee's attached files in two grids on the form: a salary files grid and a costs
 * files grid. For the costs grid, InitializeFilesCostsTab builds the status value list, then
 * SetFilesCostsTabData loads file metadata without content into a DataTable and formats the grid.
 * Edits and the add and delete buttons mark each row with a Flag value (added, updated or
 * deleted), and SetFilesCostsModified marks the tab and the form as changed. UpdateFilesSalary
 * walks the salary grid rows and inserts, updates or deletes each file by its flag inside one
 * NHSession, then reloads the salary tab. The _settingFilesCostsData field stops the cell handlers
 * from reacting while the form itself changes grid data.
 */
using System;
using System.Drawing;
using System.Windows.Forms; 
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Security.Principal;
using Neo.forms;
using Neo.forms.orh;
using ZalnoTra;

using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using IntegraDBAccess.Core;

using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using NeoUtils;
using System.Data;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        #region Files related methods

        /// <summary>
        /// Persists the pending changes of the salary files grid. Each row's Flag picks the DAO
        /// call, and rows with any other flag, such as the empty flag of unchanged loaded rows, are
        /// skipped. The first failing DAO call throws and ends the loop. The error is then logged
        /// and shown once, and the tab is reloaded either way.
        /// </summary>
        private void UpdateFilesSalary()
        {
            Log.Write("EmployeeForm.UpdateFilesSalary", Log.DEBUG);

            // Grouping is cleared first so that Rows yields the data rows themselves rather than
            // group-by rows, whose Flag cells could not be read here.
            this.neoUltraGridFilesSalary.Grid.DisplayLayout.ClearGroupByColumns();

            try
            {
                using (new NHSession())
                {
                    foreach (UltraGridRow row in this.neoUltraGridFilesSalary.Rows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case EmployeeFile.FLAG_ADDED:
                                // A new record is built only from the row's visible cells and the
                                // file on disk. Nothing is taken from the entity kept in
                                // EmployeeFiles_Original.
                                Orh_Emp_EmployeeFile eFile0 = new Orh_Emp_EmployeeFile(new Orh_Emp_EmployeeFile.DomainObjectID(false));

                                eFile0.LastUpdate = DateTime.Now;
                                eFile0.Name = row.Cells["FileName"].Text;
                                eFile0.Desc = row.Cells["Description"].Text;
                                eFile0.IsDeleted = false;
                                eFile0.IsCompressed = false;
                                // Status holds the value-list key ('P' or 'V'), stored as a single
                                // char. An empty Status stores a null Type, as in the update branch.
                                eFile0.Type = String.IsNullOrEmpty(row.Cells["Status"].Value.ToString()) ? (char?)null : System.Convert.ToChar(row.Cells["Status"].Value);
                                // Salary files are stored with section 'S'. The costs list loads
                                // only records with section 'Z', so the two lists never show each
                                // other's files.
                                eFile0.SectionType = 'S';
                                eFile0.Employee = new Orh_Emp_Employee(this._empleado.ID);

                                // The content is read now, at save time, from the path kept in the
                                // hidden FilePath cell. If the file was moved or deleted since it
                                // was picked, the FileStream throws and the outer catch reports a
                                // save error.
                                FileStream fs = new FileStream(row.Cells["FilePath"].Text, FileMode.Open, FileAccess.Read);
                                BinaryReader br = new BinaryReader(fs);
                                int nBytes = (int)fs.Length;
                                byte[] bufferWord = br.ReadBytes(nBytes);
                                br.Close();
                                fs.Close();
                                eFile0.File = bufferWord;
                                // Size is kept in whole KB, rounded up. For 2500 bytes, 2500 /
                                // 1024 = 2 and div = 2.44 > 2, so Size becomes 3. For 2048 bytes,
                                // div is exactly 2.0, so Size stays 2. An empty file gives 0.
                                eFile0.Size = nBytes / 1024;
                                double div = nBytes / 1024.0;
                                if (div > (nBytes / 1024))
                                {
                                    eFile0.Size = nBytes / 1024 + 1;
                                }

                                Orh_Emp_EmployeeFileDao daoInsert = new Orh_Emp_EmployeeFileDao();
                                // A null result from Insert is treated as failure. The thrown
                                // message is the one shown by the catch below.
                                if (daoInsert.Insert(eFile0) == null)
                                {
                                    Log.Write("EmployeeForm.UpdateFilesSalary: Adding fileID=" + eFile0.FileID.ToString() + " empID=" + eFile0.Employee, Log.ERROR);
                                    throw new Exception(this.EmployeeForm_lbl_messageSaveError);
                                }
                                else
                                {
                                    Log.Write("EmployeeForm.UpdateFilesSalary: Added fileID=" + eFile0.FileID.ToString() + " empID=" + eFile0.Employee, Log.DEBUG);
                                }
                                break;
                            case EmployeeFile.FLAG_UPDATED:
                                // Updated rows reuse the entity stored when the grid was filled,
                                // so its FileID and stored content stay as they were. Only name,
                                // type, description and section change.
                                Orh_Emp_EmployeeFile eFile = (Orh_Emp_EmployeeFile)row.Cells["EmployeeFiles_Original"].Value;

                                eFile.LastUpdate = DateTime.Now;
                                eFile.Employee = new Orh_Emp_Employee(this._empleado.ID);

                                eFile.Name = row.Cells["FileName"].Text;
                                // DBNull.ToString() returns an empty string, so a row whose Status
                                // was never set also stores a null Type.
                                eFile.Type = string.IsNullOrEmpty((row.Cells["Status"].Value).ToString()) ? (char?)null : System.Convert.ToChar(row.Cells["Status"].Value);
                                eFile.Desc = row.Cells["Description"].Text;
                                eFile.SectionType = 'S';
                                eFile.IsDeleted = false;

                                Orh_Emp_EmployeeFileDao dao = new Orh_Emp_EmployeeFileDao();
                                if (dao.Update(eFile) == null)
                                {
                                    Log.Write("EmployeeForm.UpdateFilesSalary: Updating fileID=" + eFile.FileID.ToString() + " empID=" + eFile.Employee, Log.ERROR);
                                    throw new Exception(this.EmployeeForm_lbl_messageSaveError);
                                }
                                else
                                {
                                    Log.Write("EmployeeForm.UpdateFilesSalary: Updated fileID=" + eFile.FileID.ToString() + " empID=" + eFile.Employee, Log.DEBUG);
                                }
                                break;

                            case EmployeeFile.FLAG_DELETED:
                                // Deletion works on the original entity. Delete returns a bool
                                // rather than an object, so failure is tested with false instead
                                // of null.
                                Orh_Emp_EmployeeFile eFile1 = (Orh_Emp_EmployeeFile)row.Cells["EmployeeFiles_Original"].Value;
                                Orh_Emp_EmployeeFileDao daoDelete = new Orh_Emp_EmployeeFileDao();
                                if (!daoDelete.Delete(eFile1))
                                {
                                    Log.Write("EmployeeForm.UpdateFilesSalary: Deleting fileID=" + eFile1.FileID.ToString() + " empID=" + eFile1.Employee, Log.ERROR);
                                    throw new Exception(this.EmployeeForm_lbl_messageSaveError);
                                }
                                else
                                {
                                    Log.Write("EmployeeForm.UpdateFilesSalary: Deleted fileID=" + eFile1.FileID.ToString() + " empID=" + eFile1.Employee, Log.DEBUG);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One generic message covers every failure in the loop, so the user is not told
                // which row failed.
                Log.Write("EmployeeForm.UpdateFilesSalary " + ex.ToString(), Log.ERROR);
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, String.Empty, this.EmployeeForm_lbl_messageSaveError + ": " + this.EmployeeForm_uGrid_neoUltraGridFiles_Header, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

            // Reloading rebuilds the grid from the database and drops all pending flags, including
            // those of rows after a failed one.
            SetFilesSalaryTabData();
        }

        /// <summary>
        /// Rejects an empty or null new file name by cancelling the edit. While
        /// _settingFilesCostsData is true, as during loading and the button handlers, no validation
        /// runs.
        /// </summary>
        private void FilesCosts_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("EmployeeForm.FilesCosts_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue + " NewValue=" + e.Cell.Value, Log.DEBUG);

            if (!_settingFilesCostsData)
            {
                _settingFilesCostsData = true;
                switch (e.Cell.Column.Key)
                {
                    case "FileName":

                        // Empty name not permited
                        if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                        {
                            e.Cancel = true;
                        }
                        break;
                }
                
                _settingFilesCostsData = false;
            }
        }

        /// <summary>
        /// After a user edit of any data column, the row is marked as changed and the tab is
        /// flagged as modified. The guard is raised around the work so the Flag assignment below
        /// does not re-enter this handler.
        /// </summary>
        private void FilesCosts_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            Log.Write("EmployeeForm.FilesCosts_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value, Log.DEBUG);

            if (!_settingFilesCostsData)
            {
                _settingFilesCostsData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Status":
                    case "FileName":
                    case "Size":
                    case "Description":
                    case "LastUpdate":

                        // Update flag changes if the row is existing
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(string.Empty))
                        {
                            this.neoUltraGridFilesCosts.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = EmployeeFile.FLAG_UPDATED;
                        }
                        this.SetFilesCostsModified();

                        // Widths are refitted because the edited value may be longer than the
                        // column.
                        this.neoUltraGridFilesCosts.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);

                        break;
                }

                _settingFilesCostsData = false;
            }
        }

        /// <summary>
        /// Opens each selected stored file. The grid only holds metadata, because the list is
        /// loaded without content, so each file's bytes are loaded by FileID and written to the
        /// temp folder before opening. Any failure outside the open attempts shows the error
        /// message in the outer catch.
        /// </summary>
        private void btnViewFilesCosts_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnViewFilesCosts_Click", Log.DEBUG);

            try
            {
                using (new NHSession())
                {
                    List<UltraGridRow> rows = this.neoUltraGridFilesCosts.GetSelectedRows();
                    // With no selection nothing happens. A double-click also goes through the
                    // selection rather than the clicked row.
                    if (rows.Count > 0)
                    {
                        foreach (UltraGridRow row in rows)
                        {
                            // Rows flagged "A" have no stored record yet, so the user is told to
                            // save first.
                            if (row.Cells["Flag"].Text != "A")
                            {
                                Orh_Emp_EmployeeFile eFile = (Orh_Emp_EmployeeFile)row.Cells["EmployeeFiles_Original"].Value;
                                // GetFileName keeps only the last part of the stored name.
                                // FileMode.Create overwrites an earlier temp copy with the same
                                // name, so two files with one name share a temp path.
                                string tmpFileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(eFile.Name));
                                FileStream fs = new FileStream(tmpFileName, FileMode.Create, FileAccess.Write);

                                Orh_Emp_EmployeeFileDao eFileDao = new Orh_Emp_EmployeeFileDao();
                                var eFilewC = eFileDao.Load(new Orh_Emp_EmployeeFile.DomainObjectID(eFile.FileID, false));

                                fs.Write(eFilewC.File, 0, eFilewC.File.Length);
                                fs.Close();

                                if (File.Exists(tmpFileName))
                                {
                                    bool err = false;
                                    try
                                    {
                                        // The "openas" verb is tried first. If starting it throws,
                                        // the file is opened with a plain start, and only when
                                        // that also fails is the no-application message shown.
                                        ProcessStartInfo psi = new ProcessStartInfo(tmpFileName);
                                        psi.Verb = "openas";
                                        Process.Start(psi);
                                    }
                                    catch
                                    {
                                        err = true;
                                    }
                                    if (err)
                                    {
                                        try
                                        {
                                            Process.Start(new ProcessStartInfo(tmpFileName));                                            
                                        }
                                        catch
                                        {
                                            NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, string.Empty, this.EmployeeForm_uGrid_neoUltraGridFiles_strNoAppToOpenFile, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                NeoMessage.ShowInfo(string.Empty, this.EmployeeForm_uGrid_neoultraGridFiles_strSaveBeforeOpen);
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
        /// Adds a grid row for a file picked from disk without reading its content. Only the length
        /// is read for the size, and the full path is kept in FilePath for the later save. The
        /// guard stays raised for the whole method so the cell assignments below do not mark the
        /// row as updated or run name validation. It is lowered at the end even after a cancel or
        /// an error.
        /// </summary>
        private void btnAddFileCosts_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnAddFileCosts_Click", Log.DEBUG);
            this._settingFilesCostsData = true;

            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;

                try
                {
                    FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    int nBytes = (int)fs.Length;
                    fs.Close();

                    Orh_Emp_EmployeeFile eFile = new Orh_Emp_EmployeeFile();
                    // Same round-up to whole KB as in UpdateFilesSalary: for 1025 bytes, 1025 /
                    // 1024 = 1 and 1.0009 > 1, so Size is 2.
                    double div = nBytes / 1024.0;
                    if (div > (nBytes / 1024))
                    {
                        eFile.Size = nBytes / 1024 + 1;
                    }
                    else
                    {
                        eFile.Size = nBytes / 1024;
                    }
                    eFile.LastUpdate = DateTime.Now;
                    // The name is the text after the last backslash. For "C:\docs\a.pdf" that
                    // gives "a.pdf". Without a backslash, LastIndexOf returns -1, so the whole
                    // string is kept.
                    eFile.Name = openFileDialog.FileName.Substring((openFileDialog.FileName.LastIndexOf("\\") + 1));
                    eFile.Type = 'P';

                    // Create new row
                    UltraGridRow nrow = neoUltraGridFilesCosts.AddRow();
                    this.neoUltraGridFilesCosts.SetRowAddedImage(nrow);
                    nrow.Cells["FilePath"].Value = fileName;
                    nrow.Cells["FileName"].Value = openFileDialog.FileName.Substring((openFileDialog.FileName.LastIndexOf("\\") + 1));
                    nrow.Cells["Description"].Value = string.Empty;
                    nrow.Cells["Size"].Value = eFile.Size.ToString() + " KB";
                    nrow.Cells["LastUpdated"].Value = DateTime.Now;
                    // The first value list item is 'P' (see InitializeFilesCostsTab), so
                    // InitializeFilesCostsTab must have run before a file can be added.
                    nrow.Cells["Status"].Value = this._fileCostsStatusItems.ValueListItems[0].DataValue;
                    // The new entity is kept in EmployeeFiles_Original like loaded rows, but it
                    // has no FileID. The "A" check when viewing stops it from being loaded.
                    nrow.Cells["EmployeeFiles_Original"].Value = eFile;
                    nrow.Cells["Flag"].Value = EmployeeFile.FLAG_ADDED;

                    // Set fields readonly
                    neoUltraGridFilesCosts.SetColumnsActivation(
                        new string[] { "Filename", "Size", "LastUpdated" }                        
                        , Activation.Disabled, true);

                    // The row is deselected and the cursor is put in Description so the user can
                    // type a description at once.
                    nrow.Selected = false;
                    nrow.Cells["Description"].Activate();

                    this.SetFilesCostsModified();

                    this.neoUltraGridFilesCosts.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                }
                catch (Exception ex)
                {
                    Log.Write("EmployeeForm.btnAddFileCosts_Click: " + ex.ToString(), Log.ERROR);
                }
            }
            _settingFilesCostsData = false;
        }

        /// <summary>
        /// Deletes the selected rows after confirmation. Rows added since the last load are simply
        /// removed, since nothing of theirs is stored. Any other row is only flagged for deletion
        /// and locked, and the record is removed when the changes are saved.
        /// </summary>
        private void btnDeleteFilesCosts_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnDeleteFilesCosts_Click", Log.DEBUG);
            _settingFilesCostsData = true;
            List<UltraGridRow> rows = this.neoUltraGridFilesCosts.GetSelectedRows();
            // The confirmation is asked only when something is selected, because the && stops
            // evaluation on an empty selection.
            if (rows.Count > 0 && DialogResult.Yes == NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, String.Empty, this.EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
            {
                foreach (UltraGridRow row in rows)
                {
                    switch (row.Cells["Flag"].Text)
                    {
                        case EmployeeFile.FLAG_ADDED:
                            // If the row was just added, just remove it from the table.
                            row.Delete(false);
                            break;
                        default:
                            // Set the flag for deletion and don't allow to change
                            // anymore because the file will be removed when saving
                            this.neoUltraGridFilesCosts.SetRowDeletedImage(row);
                            row.Cells["Flag"].Value = EmployeeFile.FLAG_DELETED;
                            // All cells are disabled so a row flagged for deletion cannot be
                            // edited back into an update.
                            foreach (UltraGridCell cel in row.Cells)
                            {
                                cel.Activation = Activation.Disabled;
                            }
                            // Update commits the flag change from the grid row to its DataTable
                            // row.
                            row.Update();
                            this.SetFilesCostsModified();
                            break;
                    }
                }
            }
            _settingFilesCostsData = false; 
        }

        /// <summary>
        /// Exports the costs grid to the chosen Excel file and offers to open it. The wait cursor
        /// calls are paired, and DecWaitCursor runs after the catch, so it is also reached when the
        /// export fails.
        /// </summary>
        private void btnExportFilesCosts_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnExportFilesCosts_Click", Log.DEBUG);
            _settingFilesCostsData = true;

            if (this.saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    this.neoUltraGridFilesCosts.ExportToExcel(this.saveExcelDialog.FileName);

                    if (NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, String.Empty, this.EmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The file is opened only if the export actually produced it.
                        if (File.Exists(this.saveExcelDialog.FileName))
                        {
                            new Process() { StartInfo = { FileName = this.saveExcelDialog.FileName } }.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            _settingFilesCostsData = false; 
        }

        private void neoUltraGridFilesCosts_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            // Double-click reuses the view button logic with null arguments, which that handler
            // never reads.
            btnViewFilesCosts_Click(null, null);
        }

        /// <summary>
        /// Builds the status list shared by all rows of the costs grid: 'P' with the public label,
        /// 'V' with the private label, and an empty entry. The order matters because new rows take
        /// item 0 as their default status.
        /// </summary>
        private void InitializeFilesCostsTab()
        {
            Log.Write("EmployeeForm.InitializeFilesCostsTab", Log.DEBUG);

            this._fileCostsStatusItems = new ValueList();
            this._fileCostsStatusItems.ValueListItems.Add('P', this.EmployeeForm_uGrid_neoUltraGridFiles_lblPublic);
            this._fileCostsStatusItems.ValueListItems.Add('V', this.EmployeeForm_uGrid_neoUltraGridFiles_lblPrivate);
            this._fileCostsStatusItems.ValueListItems.Add(string.Empty, string.Empty);
        }

        /// <summary>
        /// Replaces the grid's data source with a fresh table, which drops any pending flags. The
        /// guard keeps the cell handlers quiet while the grid is rebound and formatted.
        /// </summary>
        private void SetFilesCostsTabData()
        {
            Log.Write("EmployeeForm.SetFilesCostsTabData", Log.DEBUG);
            this._settingFilesCostsData = true;

            neoUltraGridFilesCosts.DataSource = CreateDataTable_FilesCosts();
            FormatFilesCostsList();

            this._settingFilesCostsData = false;
        }

        /// <summary>
        /// Loads the employee's file metadata without content in its own session, then builds a
        /// table with display columns, the hidden helper columns FilePath and Flag, and a column
        /// typed as the entity so each row can carry its original object. Columns without a
        /// DataType hold strings, which is why Size is stored as text such as "3 KB".
        /// </summary>
        private System.Data.DataTable CreateDataTable_FilesCosts()
        {
            Log.Write("EmployeeForm.CreateDataTable_FilesCosts", Log.DEBUG);

            List<Orh_Emp_EmployeeFile> listFiles = new List<Orh_Emp_EmployeeFile>();
            using (new NHSession())
            {
                Orh_Emp_EmployeeFileDao daoFiles = new Orh_Emp_EmployeeFileDao();
                listFiles = daoFiles.GetFilesWithoutContent(this._empleado.ID);
            }

            System.Data.DataTable myTable = new System.Data.DataTable();
            System.Data.DataColumn myColumn = null;

            //The Columns
            myColumn = new System.Data.DataColumn();
            myColumn.ColumnName = "FileName";
            myColumn.Caption = this.EmployeeForm_uGrid_neoUltraGridFiles_column_NAME;
            myTable.Columns.Add(myColumn);

            myColumn = new System.Data.DataColumn();
            myColumn.ColumnName = "Size";
            myColumn.Caption = this.EmployeeForm_uGrid_neoUltraGridFiles_column_SIZE;
            myTable.Columns.Add(myColumn);

            myColumn = new System.Data.DataColumn();
            myColumn.ColumnName = "LastUpdated";
            myColumn.Caption = this.EmployeeForm_uGrid_neoUltraGridFiles_column_DATE;
            myTable.Columns.Add(myColumn);

            myColumn = new System.Data.DataColumn();
            myColumn.ColumnName = "Description";
            myColumn.Caption = this.EmployeeForm_uGrid_neoUltraGridFiles_column_DESCRIPTION;
            myTable.Columns.Add(myColumn);

            myColumn = new System.Data.DataColumn();
            myColumn.ColumnName = "Status";
            myColumn.Caption = this.EmployeeForm_uGrid_neoUltraGridFiles_column_STATUS;
            myTable.Columns.Add(myColumn);

            myColumn = new System.Data.DataColumn();
            myColumn.ColumnName = "FilePath";
            myColumn.Caption = "";
            myTable.Columns.Add(myColumn);

            myColumn = new System.Data.DataColumn();           
            myColumn.ColumnName = "Flag";
            myColumn.Caption = "Flag";
            myTable.Columns.Add(myColumn);
            
            myColumn = new System.Data.DataColumn();
            myColumn.DataType = typeof(Orh_Emp_EmployeeFile);
            myColumn.ColumnName = "EmployeeFiles_Original";
            myTable.Columns.Add(myColumn);

            foreach (Orh_Emp_EmployeeFile rFiles in listFiles)
            {
                // Only section 'Z' records that are not flagged IsNotConsolidated belong to this
                // list.
                if (rFiles.SectionType == 'Z' && !rFiles.IsNotConsolidated)
                {
                    // Together these branches leave out only records whose IsDeleted is true. A
                    // false or null IsDeleted is shown, and inside the HasValue branch the null
                    // test can never match.
                    if (rFiles.IsDeleted.HasValue)
                    {
                        if (rFiles.IsDeleted == false || rFiles.IsDeleted == null)
                            AddDataToTable_FilesCosts(rFiles, myTable);
                    }
                    else
                    {
                        AddDataToTable_FilesCosts(rFiles, myTable);
                    }
                }
            }
            return myTable;
        }

        /// <summary>
        /// Fills one table row from a stored record. Status stays DBNull when Type has no value.
        /// Flag is set to an empty string, which is how afterCellUpdate tells loaded rows from
        /// added or deleted ones.
        /// </summary>
        private void AddDataToTable_FilesCosts(Orh_Emp_EmployeeFile rFiles, System.Data.DataTable myTable)
        {
            System.Data.DataRow myNewRow = myTable.NewRow();
            myNewRow["EmployeeFiles_Original"] = rFiles;
            myNewRow["FileName"] = rFiles.Name;
            myNewRow["Description"] = rFiles.Desc;
            myNewRow["Size"] = rFiles.Size + " KB";
            myNewRow["LastUpdated"] = rFiles.LastUpdate;

            if (rFiles.Type.HasValue)
                myNewRow["Status"] = rFiles.Type;

            myNewRow["Flag"] = string.Empty;

            myTable.Rows.Add(myNewRow);
        }

        /// <summary>
        /// Applies the grid layout after each rebind. It hides the helper columns, sets a
        /// validating drop-down on Status backed by _fileCostsStatusItems so only its 'P', 'V' or
        /// empty keys can be chosen, locks Size and LastUpdated, and sets alignment, length limits,
        /// filtering and the view button text.
        /// </summary>
        private void FormatFilesCostsList()
        {
            Log.Write("EmployeeForm.FormatFilesCostsList", Log.DEBUG);

            neoUltraGridFilesCosts.Grid.DisplayLayout.ClearGroupByColumns();

            // Hide columns not to be seen
            this.neoUltraGridFilesCosts.SetHiddenColumns(new string[] { "Flag", "EmployeeFiles", "EmployeeFiles_Original", "FilePath", "Status" }, true);
                        
            //Combo column
            this.neoUltraGridFilesCosts.SetColumnsStyle(new string[] { "Status" }, ColumnStyle.DropDownValidate);
            this.neoUltraGridFilesCosts.SetColumnsValueList(new string[] { "Status" }, this._fileCostsStatusItems);            
            this.neoUltraGridFilesCosts.SetColumnsActivation(new string[] { "Size", "LastUpdated" }, Activation.Disabled, true);

            neoUltraGridFilesCosts.Grid.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            neoUltraGridFilesCosts.Grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;

            neoUltraGridFilesCosts.ResetMultilineColumns();
            this.neoUltraGridFilesCosts.SetColumnsVAlign(new string[] { "Filename", "Description", "Size", "LastUpdated", "Status" }, VAlign.Middle);
            this.neoUltraGridFilesCosts.SetColumnsHAlign(new string[] { "Filename", "Description", "Size", "LastUpdated" }, HAlign.Left);
            this.neoUltraGridFilesCosts.SetColumnsHAlign(new string[] { "Status", "LastUpdated" }, HAlign.Center);

            // 255 characters is the most a user can type for the name and the description.
            this.neoUltraGridFilesCosts.Column("FileName").MaxLength = 255;
            this.neoUltraGridFilesCosts.Column("Description").MaxLength = 255;

            // Sets columns witdh to fit the content
            neoUltraGridFilesCosts.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            // Each column is fitted to the visible rows, and then the last column stretches to
            // fill the grid width.
            neoUltraGridFilesCosts.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);

            // Filter.
            this.neoUltraGridFilesCosts.SetFilteredColumns(new string[] { "Filename", "Description", "Size", "LastUpdated", "Status" }, false);
            
            // Description cells show up to three lines of text.
            this.neoUltraGridFilesCosts.SetMultilineColumns(new string[] { "Description" }, 3);
            
            this.neoUltraGridFilesCosts.ButtonViewText = this.EmployeeForm_gridFiles_btn_btnViewFile_Text;
            this.neoUltraGridFilesCosts.ButtonViewTooltip = this.EmployeeForm_gridFiles_btn_btnViewFile_ToolTipText;
        }

        /// <summary>
        /// Marks unsaved costs file changes at three levels: the tab flag field, the tab caption
        /// looked up by the key "FILESCOSTS", and the form as a whole.
        /// </summary>
        private void SetFilesCostsModified()
        {
            Log.Write("EmployeeForm.SetFilesCostsModified", Log.DEBUG);

            this._filesCostsTabModified = true;
            this.SetTabNameModified(this.ultraTabControl1.Tabs["FILESCOSTS"]);
            this.SetModified();
        }

        #endregion
    }
}
