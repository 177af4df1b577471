/*
 * Manages the employee's attached files across two grids. Saving the competence grid writes each
 * row to the database according to its Flag cell: "A" inserts a new record built from the local
 * file, "U" updates the stored object, and "X" deletes it. The salary grid is filled from file
 * metadata loaded without content, and its buttons and cell events mark rows "A", "U" or "X" and
 * flag the tab and form as modified. The file content is fetched only when a file is viewed. The
 * _settingFilesSalaryData flag is set while code changes the salary grid, so the cell-update
 * handlers skip their work during those changes. InitializeFilesSalaryTab must run before the grid
 * is formatted or a file is added, because both use _fileSalaryStatusItems.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using System.Windows.Forms;
using System.ComponentModel;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using ZalnoTra;
using NeoUtils;
using System.IO;
using System.Resources;
using Infragistics.Win.UltraWinSchedule;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.employee
{	
    public partial class EmployeeForm : Form
    {
        #region - Resources files    -

        #endregion


        /// <summary>
        /// Update files in competence tab
        /// </summary>
        private void UpdateFilesCompetences()
        {
            Log.Write("EmployeeForm.UpdateFilesCompetences", Log.DEBUG);
            // Group-by columns are cleared first so that the grid's Rows collection holds data
            // rows with the Flag and other cells, rather than group-by rows.
            this.neoUltraGridFilesCompetences.Grid.DisplayLayout.ClearGroupByColumns();
            try
            {
                // Every DAO call in the loop runs inside this one session, which is disposed after
                // the last row.
                using (NHSession nhSession = new NHSession())
                {
                    foreach (UltraGridRow row in neoUltraGridFilesCompetences.Rows)
                    {
                        Orh_Emp_EmployeeFile employeeFile;

                        // Rows whose Flag is "A" are inserted, "U" rows are updated and "X" rows
                        // are deleted. Any other value, such as the "" given to unchanged rows,
                        // falls through and is skipped.
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                employeeFile = new Orh_Emp_EmployeeFile(new Orh_Emp_EmployeeFile.DomainObjectID(false));
                                employeeFile.LastUpdate = DateTime.Now;
                                employeeFile.Name = row.Cells["FileName"].Text;
                                employeeFile.Desc = row.Cells["Description"].Text;
                                employeeFile.IsDeleted = false;
                                employeeFile.IsCompressed = false;
                                // An empty Status gives a null Type. Otherwise the value is
                                // converted to a single character, such as 'P' or 'V' from the
                                // status value list.
                                employeeFile.Type = String.IsNullOrEmpty(row.Cells["Status"].Value.ToString()) ? (char?)null : Convert.ToChar(row.Cells["Status"].Value);
                                employeeFile.SectionType = 'C';
                                employeeFile.Employee = new Orh_Emp_Employee(this._empleado.ID);

                                //Read file
                                FileStream fs = new FileStream(row.Cells["FilePath"].Text, FileMode.Open, FileAccess.Read);
                                BinaryReader br = new BinaryReader(fs);
                                int FileLength = (int)fs.Length;
                                Byte[] FileData = br.ReadBytes(FileLength);
                                br.Close();
                                fs.Close();

                                employeeFile.File = FileData;
                                //In kbyte
                                double t=FileLength/1024d;
                                if (t>FileLength/1024)
                                    employeeFile.Size = FileLength / 1024 + 1;
                                else
                                    employeeFile.Size = FileLength / 1024;

                                GenericDao<Orh_Emp_EmployeeFile, Orh_Emp_EmployeeFile.DomainObjectID> efileDao = new Orh_Emp_EmployeeFileDao();
                                // Insert returning null counts as failure. The exception jumps to
                                // the catch below, so the rows after this one are not processed.
                                if (efileDao.Insert(employeeFile) == null)
                                {
                                    Log.Write("EmployeeForm.UpdateFilesCompetences: Adding fileID=" + employeeFile.FileID.ToString() + " empID=" + employeeFile.Employee.ToString(), Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                else
                                    Log.Write("EmployeeForm.UpdateFilesCompetences: Added fileID=" + employeeFile.FileID.ToString() + " empID=" + employeeFile.Employee.ToString(), Log.DEBUG);
                                break;
                            case "U":
                                // An update reuses the object stored in the hidden
                                // EmployeeFiles_Original cell and changes only its metadata. The
                                // File content and IsCompressed are left as they are.
                                employeeFile = (Orh_Emp_EmployeeFile)row.Cells["EmployeeFiles_Original"].Value;
                                employeeFile.LastUpdate = DateTime.Now;
                                employeeFile.Employee = new Orh_Emp_Employee(this._empleado.ID);
                                employeeFile.Name = row.Cells["FileName"].Text;
                                if (string.IsNullOrEmpty(row.Cells["Status"].Value.ToString()))
                                    employeeFile.Type = null;
                                else
                                    employeeFile.Type = Convert.ToChar(row.Cells["Status"].Value);
                                employeeFile.Desc = row.Cells["Description"].Text;
                                employeeFile.SectionType = 'C';
                                employeeFile.IsDeleted = false;

                                GenericDao<Orh_Emp_EmployeeFile, Orh_Emp_EmployeeFile.DomainObjectID> efileDao1 = new Orh_Emp_EmployeeFileDao();
                                // As with inserts, a null result from Update is treated as a
                                // failure and ends the loop through the catch.
                                if (efileDao1.Update(employeeFile) == null)
                                {
                                    Log.Write("EmployeeForm.UpdateFilesCompetences: Updating fileID=" + employeeFile.FileID.ToString() + " empID=" + employeeFile.Employee.ToString(), Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                else
                                    Log.Write("EmployeeForm.UpdateFilesCompetences: Updated fileID=" + employeeFile.FileID.ToString() + " empID=" + employeeFile.Employee.ToString(), Log.DEBUG);
                                break;
                            case "X":
                                // A delete passes the stored original object to the DAO. A false
                                // result stops processing in the same way.
                                employeeFile = (Orh_Emp_EmployeeFile)row.Cells["EmployeeFiles_Original"].Value;
                                GenericDao<Orh_Emp_EmployeeFile, Orh_Emp_EmployeeFile.DomainObjectID> efileDao2 = new Orh_Emp_EmployeeFileDao();
                                if (!efileDao2.Delete(employeeFile))
                                {
                                    Log.Write("EmployeeForm.UpdateFilesCompetences: Deleting fileID=" + employeeFile.FileID.ToString() + " empID=" + employeeFile.Employee.ToString(), Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                else
                                    Log.Write("EmployeeForm.UpdateFilesCompetences: Deleted fileID=" + employeeFile.FileID.ToString() + " empID=" + employeeFile.Employee.ToString(), Log.DEBUG);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported in one error box that names the files grid.
                Log.Write("EmployeeForm.UpdateFilesCompetences " + ex.ToString(), Log.ERROR);
                NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.ERROR_BOX, Program.AppName, "", this.EmployeeForm_lbl_messageSaveError + ": " + this.EmployeeForm_uGrid_neoUltraGridFiles_Header,
                    this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

            // This runs after success and after failure alike, so the competence grid is rebuilt
            // from the stored state in both cases.
            this.SetFilesCompetencesTabData();
        }

        /// <summary>
        /// Rejects a FileName edit that would leave the name null or empty, by cancelling the
        /// update. Other columns are not checked.
        /// </summary>
        private void FilesSalary_beforeCellUpdateEvent(Object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("EmployeeForm.FilesSalary_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue.ToString() + " NewValue=" + e.Cell.Value.ToString(), Log.DEBUG);

            // When the guard is already set, the change comes from code rather than from the user,
            // and validation is skipped.
            if (!this._settingFilesSalaryData)
            {
                this._settingFilesSalaryData = true;
                switch (e.Cell.Column.Key)
                {
                    case "FileName":
                        if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                            e.Cancel = true;
                        break;
                }
                this._settingFilesSalaryData = false;
            }
        }

        /// <summary>
        /// Records a user edit to a visible column. Only a row whose Flag is "" (loaded and
        /// unchanged) becomes "U" and gets the modified image. Rows already flagged "A" or "U" keep
        /// their flag, but the tab is still marked as modified.
        /// </summary>
        private void FilesSalary_afterCellUpdateEvent(Object sender, CellEventArgs e)
        {
            Log.Write("EmployeeForm.FilesSalary_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString(), Log.DEBUG);

            if (!this._settingFilesSalaryData)
            {
                // The guard is raised before Flag is written, so the after-update event raised by
                // that write does not re-enter this logic.
                this._settingFilesSalaryData = true;

                switch (e.Cell.Column.Key)
                {
                    case "Status":
                    case "FileName":
                    case "Size":
                    case "Description":
                    case "LastUpdate":
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            this.neoUltraGridFilesSalary.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        this.SetFilesSalaryModified();
                        this.neoUltraGridFilesSalary.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                        break;
                }

                this._settingFilesSalaryData = false;
            }
        }

        /// <summary>
        /// Opens each selected, already saved file from a temporary copy. Rows flagged "A" exist
        /// only locally, so they show a message to save first instead.
        /// </summary>
        private void btnViewFilesSalary_Click(System.Object sender, System.EventArgs e)
        {
            Log.Write("EmployeeForm.btnViewFilesSalary_Click", Log.DEBUG);

            try
            {
                using (NHSession nhSession = new NHSession())
                {
                    List<UltraGridRow> selectedRows = this.neoUltraGridFilesSalary.GetSelectedRows();
                    if (selectedRows.Count > 0)
                    {
                        foreach (UltraGridRow selectedRow in selectedRows)
                        {
                            if (selectedRow.Cells["Flag"].Text != "A")
                            {
                                // The object in the grid came from GetFilesWithoutContent. Only
                                // its FileID and Name are used here, and the content is loaded
                                // separately below.
                                Orh_Emp_EmployeeFile efile = (Orh_Emp_EmployeeFile)selectedRow.Cells["EmployeeFiles_Original"].Value;
                                // GetFileName strips any directory part from the stored name, so
                                // the copy always lands directly in the temp folder.
                                // FileMode.Create overwrites an earlier copy with the same name.
                                string fileTempName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(efile.Name));

                                FileStream fs = new FileStream(fileTempName, FileMode.Create, FileAccess.Write);

                                GenericDao<Orh_Emp_EmployeeFile, Orh_Emp_EmployeeFile.DomainObjectID> efileDao = new Orh_Emp_EmployeeFileDao();
                                Orh_Emp_EmployeeFile efile1 = efileDao.Load(new Orh_Emp_EmployeeFile.DomainObjectID(efile.FileID, false));

                                fs.Write(efile1.File, 0, efile1.File.Length);
                                fs.Close();

                                if (File.Exists(fileTempName))
                                {
                                    bool openAsFailed = false;
                                    try
                                    {
                                        System.Diagnostics.ProcessStartInfo openAsInfo = new System.Diagnostics.ProcessStartInfo(fileTempName);
                                        // The "openas" shell verb asks Windows to show the Open
                                        // With dialog. If starting the process with that verb
                                        // throws, the default open action is tried next, and only
                                        // when that also fails is the no-application message
                                        // shown.
                                        openAsInfo.Verb = "openas";
                                        System.Diagnostics.Process.Start(openAsInfo);
                                    }
                                    catch
                                    {
                                        openAsFailed = true;
                                    }
                                    if (openAsFailed)
                                    {
                                        try
                                        {
                                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(fileTempName));
                                        }
                                        catch
                                        {
                                            NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.ERROR_BOX, Program.AppName, "", this.EmployeeForm_uGrid_neoUltraGridFiles_strNoAppToOpenFile,
                                                this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        }
                                    }
                                }
                            }
                            else
                                NeoUtils.NeoMessage.ShowInfo("", this.EmployeeForm_uGrid_neoultraGridFiles_strSaveBeforeOpen);
                        }
                    }
                }

            }
            catch
            { NeoUtils.NeoMessage.ShowError(Program.AppName, this.EmployeeForm_strErrorOpenExcel); }
        }

        /// <summary>
        /// Adds a grid row for a local file without reading its content. Only the length is read,
        /// to compute the size, and the content is read from FilePath when the changes are saved.
        /// </summary>
        private void btnAddFileSalary_Click(System.Object sender, System.EventArgs e)
        {
            Log.Write("EmployeeForm.btnAddFileSalary_Click", Log.DEBUG);
            // The guard stays raised while the row's cells are filled in, so the after-update
            // handler does not change the new row's "A" flag to "U".
            this._settingFilesSalaryData = true;

            Orh_Emp_EmployeeFile employeeFile;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string file = openFileDialog.FileName;
                try
                {
                    FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                    int FileLength = (int)fs.Length;
                    fs.Close();

                    employeeFile = new Orh_Emp_EmployeeFile();
                    double t = FileLength / 1024d;

                    // The same round-up applies as at save time: 1500 bytes gives t = 1.46 > 1, so
                    // the size is 2 KB.
                    if (t > FileLength / 1024)
                        employeeFile.Size = FileLength / 1024 + 1;
                    else
                        employeeFile.Size = FileLength / 1024;

                    employeeFile.LastUpdate = DateTime.Now;
                    // Keeps the text after the last backslash. If the path has none, LastIndexOf
                    // returns -1 and the whole string is kept.
                    employeeFile.Name = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1);
                    employeeFile.Type = 'P';

                    UltraGridRow row = this.neoUltraGridFilesSalary.AddRow();
                    this.neoUltraGridFilesSalary.SetRowAddedImage(row);

                    row.Cells["FilePath"].Value = file;
                    row.Cells["FileName"].Value = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1);
                    row.Cells["Description"].Value = "";
                    row.Cells["Size"].Value = employeeFile.Size + " " + "KB";
                    row.Cells["LastUpdated"].Value = DateTime.Now;
                    // New rows default to the first value-list entry, which is 'P' as built by
                    // InitializeFilesSalaryTab.
                    row.Cells["Status"].Value = this._fileSalaryStatusItems.ValueListItems[0].DataValue;
                    row.Cells["EmployeeFiles_Original"].Value = employeeFile;
                    // The "A" flag makes saving insert the row. It also makes the view button
                    // refuse to open the file until it has been saved.
                    row.Cells["Flag"].Value = "A";
                    this.neoUltraGridFilesSalary.SetColumnsActivation(new string[] { "Filename", "Size", "LastUpdated" }, Activation.Disabled, true);

                    row.Selected = false;
                    // The row is deselected and the Description cell is activated, so the user can
                    // type a description straight away.
                    row.Cells["Description"].Activate();
                    this.SetFilesSalaryModified();
                    this.neoUltraGridFilesSalary.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                }
                catch (Exception ex)
                {
                    // A failure to open the file is only logged. The user sees no message.
                    Log.Write("EmployeeForm.btnAddFileSalary_Click: " + ex.ToString(), Log.ERROR);
                }
            }
           
            this._settingFilesSalaryData = false;
        }

        /// <summary>
        /// Rows flagged "A" were never stored, so they are simply removed from the grid. Any other
        /// row is marked "X", given the deleted image and has all of its cells disabled, and the
        /// actual delete happens at save time. A row flagged "U" loses its pending update when it
        /// becomes "X".
        /// </summary>
        private void btnDeleteFilesSalary_Click(System.Object sender, System.EventArgs e)
        {
            Log.Write("EmployeeForm.btnDeleteFilesSalary_Click", Log.DEBUG);
            this._settingFilesSalaryData = true;

            List<UltraGridRow> selectedRows = this.neoUltraGridFilesSalary.GetSelectedRows();
            if (selectedRows.Count > 0)
            {
                if (DialogResult.Yes == NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.QUESTION_BOX, Program.AppName, "", this.EmployeeForm_uGrid_confirmDeleteMessage,
                        this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {
                    foreach (UltraGridRow selectedRow in selectedRows)
                   {
                       switch (selectedRow.Cells["Flag"].Text)
                        {
                            case "A":
                                selectedRow.Delete(false);
                                break;
                            default:
                                this.neoUltraGridFilesSalary.SetRowDeletedImage(selectedRow);
                                selectedRow.Cells["Flag"].Value = "X";
                                foreach (UltraGridCell cell in selectedRow.Cells)
                                    cell.Activation = Activation.Disabled;
                                // Update commits the flag change to the bound data row, and only
                                // then is the tab marked as modified.
                                selectedRow.Update();
                                this.SetFilesSalaryModified();
                                break;
                        }
                    }
                }
            }

            this._settingFilesSalaryData = false;
        }

        /// <summary>
        /// Exports the salary grid to the chosen Excel file and offers to open it with its
        /// associated application. If the export fails, an error message is shown and the file is
        /// not opened.
        /// </summary>
        private void btnExportFilesSalary_Click(System.Object sender, System.EventArgs e)
        {
            Log.Write("EmployeeForm.btnExportFilesSalary_Click", Log.DEBUG);

            this._settingFilesSalaryData = true;

            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    this.neoUltraGridFilesSalary.ExportToExcel(saveExcelDialog.FileName);
                    if (NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.QUESTION_BOX, Program.AppName, "", this.EmployeeForm_uGrid_confirmOpenExcelFile,
                        this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (File.Exists(saveExcelDialog.FileName))
                        {
                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                            process.StartInfo.FileName = saveExcelDialog.FileName;
                            process.Start();
                        }
                    }
                }
                catch
                { NeoUtils.NeoMessage.ShowError(Program.AppName, this.EmployeeForm_strErrorExportToExcel); }

                // This runs after the catch, so the wait-cursor count raised above is lowered
                // again even when the export fails.
                Program.DecWaitCursor();
            }

            this._settingFilesSalaryData = false;
        }

        private void neoUltraGridFilesSalary_rowDoubleClickEvent(System.Object sender, DoubleClickRowEventArgs e)
        {
            // A double-click reuses the view button's handler. That handler works on the grid's
            // selected rows, not on the event's row.
            this.btnViewFilesSalary_Click(null, null);
        }

        private void InitializeFilesSalaryTab()
        {
            Log.Write("EmployeeForm.InitializeFilesSalaryTab", Log.DEBUG);

            // The status list maps 'P' to the public label and 'V' to the private label, with a
            // blank entry last. Choosing the blank entry leaves Status empty, which the save logic
            // turns into a null Type.
            this._fileSalaryStatusItems = new ValueList();
            this._fileSalaryStatusItems.ValueListItems.Add('P', this.EmployeeForm_uGrid_neoUltraGridFiles_lblPublic);
            this._fileSalaryStatusItems.ValueListItems.Add('V', this.EmployeeForm_uGrid_neoUltraGridFiles_lblPrivate);
            this._fileSalaryStatusItems.ValueListItems.Add("", "");
        }

        private void SetFilesSalaryTabData()
        {
            Log.Write("EmployeeForm.SetFilesSalaryTabData", Log.DEBUG);

            // The guard is held while the grid is rebound and reformatted, so any cell events
            // raised in that time do not mark rows as modified.
            this._settingFilesSalaryData = true;

            this.neoUltraGridFilesSalary.DataSource = this.CreateDataTable_FilesSalary();

            this.FormatFilesSalaryList();

            this._settingFilesSalaryData = false;
        }

        /// <summary>
        /// Builds the grid's table from the employee's file metadata. The content is not loaded, so
        /// the view handler loads it when it is needed.
        /// </summary>
        private DataTable CreateDataTable_FilesSalary()
        {
            Log.Write("EmployeeForm.CreateDataTable_FilesSalary", Log.DEBUG);

            List<Orh_Emp_EmployeeFile> efiles = new List<Orh_Emp_EmployeeFile>();
            using (NHSession nhSession = new NHSession())
            {
                GenericDao<Orh_Emp_EmployeeFile, Orh_Emp_EmployeeFile.DomainObjectID> efileDao = new Orh_Emp_EmployeeFileDao();
                efiles = ((Orh_Emp_EmployeeFileDao)efileDao).GetFilesWithoutContent(this._empleado.ID);
            }

            DataTable myTable = new DataTable();
            DataColumn myColumn;

            myColumn = new DataColumn();
            myColumn.ColumnName = "FileName";
            myColumn.Caption = this.EmployeeForm_uGrid_neoUltraGridFiles_column_NAME;
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn();
            myColumn.ColumnName = "Size";
            myColumn.Caption = this.EmployeeForm_uGrid_neoUltraGridFiles_column_SIZE;
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn();
            myColumn.ColumnName = "LastUpdated";
            myColumn.Caption = this.EmployeeForm_uGrid_neoUltraGridFiles_column_DATE;
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn();
            myColumn.ColumnName = "Description";
            myColumn.Caption = this.EmployeeForm_uGrid_neoUltraGridFiles_column_DESCRIPTION;
            myTable.Columns.Add(myColumn);
            myColumn = new DataColumn();
            myColumn.ColumnName = "Status";
            myColumn.Caption = this.EmployeeForm_uGrid_neoUltraGridFiles_column_STATUS;
            myTable.Columns.Add(myColumn);
            //FilePath
            myColumn = new DataColumn();
            myColumn.ColumnName = "FilePath";
            myColumn.Caption = "";
            myTable.Columns.Add(myColumn);
            //Operations
            myColumn = new DataColumn();
            myColumn.ColumnName = "Flag";
            myColumn.Caption = "Flag";
            myTable.Columns.Add(myColumn);
            // Objetos
            myColumn = new DataColumn();
            // Only this column is typed. It carries the domain object itself for update, delete
            // and view. The other columns keep DataColumn's default string type.
            myColumn.DataType = typeof(Orh_Emp_EmployeeFile);
            myColumn.ColumnName = "EmployeeFiles_Original";
            myTable.Columns.Add(myColumn);

            foreach (Orh_Emp_EmployeeFile rFiles in efiles)
            {
                // Only salary-section files ('S') are listed, and only those not flagged as not
                // consolidated. A null IsDeleted counts as not deleted.
                if (rFiles.SectionType == 'S' && rFiles.SectionType != null &&
                    !rFiles.IsNotConsolidated &&
                    !(rFiles.IsDeleted != null && rFiles.IsDeleted == true))
                    this.AddDataToTable_FilesSalary(rFiles, myTable);
            }
            return myTable;
        }

        private void AddDataToTable_FilesSalary(Orh_Emp_EmployeeFile rFiles, DataTable myTable)
        {
            DataRow myNewRow = myTable.NewRow();

            myNewRow["EmployeeFiles_Original"] = rFiles;

            myNewRow["FileName"] = rFiles.Name;
            myNewRow["Description"] = rFiles.Desc;
            myNewRow["Size"] = rFiles.Size + " KB";
            myNewRow["LastUpdated"] = rFiles.LastUpdate;
            // When Type is null, Status is left as DBNull. Its ToString() then gives an empty
            // string, which the save logic maps back to a null Type.
            if (rFiles.Type != null)
                myNewRow["Status"] = rFiles.Type;
            // The empty flag marks a row as loaded and unchanged, which is the only state the
            // after-update handler turns into "U".
            myNewRow["Flag"] = "";

            myTable.Rows.Add(myNewRow);
        }

        private void FormatFilesSalaryList()
        {
            Log.Write("EmployeeForm.FormatFilesSalaryList", Log.DEBUG);

            this.neoUltraGridFilesSalary.Grid.DisplayLayout.ClearGroupByColumns();

            // The helper columns Flag, EmployeeFiles_Original and FilePath are hidden, and so is
            // Status, even though it is given a drop-down list below.
            this.neoUltraGridFilesSalary.SetHiddenColumns(new string[] { "Flag", "EmployeeFiles", "EmployeeFiles_Original", "FilePath", "Status" }, true);

            this.neoUltraGridFilesSalary.SetColumnsStyle(new string[] { "Status" }, ColumnStyle.DropDownList);
            this.neoUltraGridFilesSalary.SetColumnsValueList(new string[] { "Status" }, this._fileSalaryStatusItems);

            // Size and LastUpdated are derived by code, so users cannot edit them.
            this.neoUltraGridFilesSalary.SetColumnsActivation(new string[] { "Size", "LastUpdated" }, Activation.Disabled, true);

            this.neoUltraGridFilesSalary.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.Button;
            this.neoUltraGridFilesSalary.Grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;

            this.neoUltraGridFilesSalary.ResetMultilineColumns();
            this.neoUltraGridFilesSalary.SetColumnsVAlign(new string[] { "Filename", "Description", "Size", "LastUpdated", "Status" }, VAlign.Middle);
            this.neoUltraGridFilesSalary.SetColumnsHAlign(new string[] { "Filename", "Description", "Size", "LastUpdated" }, HAlign.Left);
            // LastUpdated was set to left alignment on the line above. This later call wins, so it
            // ends up centred.
            this.neoUltraGridFilesSalary.SetColumnsHAlign(new string[] { "Status", "LastUpdated" }, HAlign.Center);

            // Names and descriptions are limited to 255 characters in the grid editor.
            this.neoUltraGridFilesSalary.Column("FileName").MaxLength = 255;
            this.neoUltraGridFilesSalary.Column("Description").MaxLength = 255;

            this.neoUltraGridFilesSalary.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.neoUltraGridFilesSalary.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);

            this.neoUltraGridFilesSalary.SetFilteredColumns(new string[] { "Filename", "Description", "Size", "LastUpdated", "Status" }, false);

            this.neoUltraGridFilesSalary.SetMultilineColumns(new string[] { "Description" }, 3);

            this.neoUltraGridFilesSalary.ButtonViewText = this.EmployeeForm_gridFiles_btn_btnViewFile_Text;
            this.neoUltraGridFilesSalary.ButtonViewTooltip = this.EmployeeForm_gridFiles_btn_btnViewFile_ToolTipText;
        }

        /// <summary>
        /// Records unsaved salary-file changes at three levels: the tab's own flag, the tab's
        /// caption and the form-wide modified state.
        /// </summary>
        private void SetFilesSalaryModified()
        {
            Log.Write("EmployeeForm.SetFilesSalaryModified", Log.DEBUG);

            this._filesSalaryTabModified = true;
            this.SetTabNameModified(this.ultraTabControl1.Tabs["FILESSALARY"]);
            this.SetModified();
        }
    }
}
