/*
 * Loads an employee's file records through Orh_Emp_EmployeeFileDao and shows them in two grids:
 * neoUltraGridFilesPersonal gets rows whose SectionType is 'P', and neoUltraGridFilesCV gets rows
 * whose SectionType is 'M'. Each grid row keeps its domain object in the hidden
 * EmployeeFiles_Original column and a pending action in the hidden Flag column: empty for
 * unchanged loaded rows, "A" for added, "U" for edited and "X" for marked deleted. The CV grid's
 * event handlers set these flags, and UpdateFilesPersonal replays the personal grid's flags to the
 * DAO inside one NHSession, then reloads the tab. The _settingFilesCVData field is shared by every
 * CV handler as a re-entry guard, so that changes made by code are not treated as user edits. The
 * view handler reloads a record by FileID to get its bytes, writes them to the temp folder and
 * launches the file.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using ZalnoTra;
using NeoUtils;
#endregion

namespace Neo.forms.orh.employee
{
  public partial class EmployeeForm : Form
  {
    #region FILESPERSONAL TAB Methods

    #region AUXILIARY METHODS for enable/disable controls (assuming tab is visible)
    #endregion

    #region AUXILIARY METHODS for the personalized datagrid export
    #endregion

    #region CREATE DATA TABLE
    /// <summary>
    /// Create and Format the Datagrid for Personal Files List from NEO
    /// </summary>
    /// <returns></returns>
    private DataTable CreateDataTable_FilesPersonal()
    {
      // The NHSession scope ends before the table is built, so the objects stored in the rows are
      // used later outside this session; the view handler reloads a record by FileID whenever it
      // needs the file bytes.
      Log.Write("EmployeeForm.CreateDataTable_FilesPersonal", Log.DEBUG);
      
      // This empty list is replaced by the DAO result inside the session block.
      List<Orh_Emp_EmployeeFile> employeeFiles = new List<Orh_Emp_EmployeeFile>();
      
      using (new NHSession())
      {
        var daoEmployeeFileNeo = new Orh_Emp_EmployeeFileDao();
        employeeFiles = daoEmployeeFileNeo.GetFilesWithoutContent(_empleado.ID);
      }

      // set artificial datatable to populate grid
      DataTable dtResult = new DataTable();
      // A DataColumn can belong to only one table, so each column gets a fresh instance; adding
      // the same instance twice throws an ArgumentException.
      DataColumn c = new DataColumn();

      // pre-fill DataTable structure for base columns
      c.ColumnName = "FileName";
      c.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_NAME;
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.ColumnName = "Size";
      c.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_SIZE;
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.ColumnName = "LastUpdated";
      c.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_DATE;
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.ColumnName = "Description";
      c.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_DESCRIPTION;
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.ColumnName = "Status";
      c.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_STATUS;
      dtResult.Columns.Add(c);
      c = new DataColumn();
      // FilePath stays empty for rows loaded here; it is filled only for rows added from disk, and
      // the save step opens that path to read the bytes.
      c.ColumnName = "FilePath";
      c.Caption = "";
      dtResult.Columns.Add(c);
      c = new DataColumn();
      // Flag holds the pending action for the row; an empty value means the row matches the
      // database.
      c.ColumnName = "Flag";
      c.Caption = "Flag";
      dtResult.Columns.Add(c);
      c = new DataColumn();
      // This typed column holds the domain object itself, so the save and view steps can get back
      // its FileID and fields without another query.
      c.DataType = typeof(Orh_Emp_EmployeeFile);
      c.ColumnName = "EmployeeFiles_Original";
      dtResult.Columns.Add(c);

      // put data in the DataTable
      foreach (Orh_Emp_EmployeeFile rFiles in employeeFiles)
      {
        // Only section 'P' records that are consolidated and not deleted are shown. For example, a
        // 'P' record with IsNotConsolidated false and IsDeleted null is added, while the same
        // record with IsDeleted true is skipped.
        if (('P' == rFiles.SectionType) && !rFiles.IsNotConsolidated && (!rFiles.IsDeleted.HasValue || !rFiles.IsDeleted.Value))
        {
          // add each row to the datatable
          AddDataToTable_FilesPersonal(rFiles, dtResult);
        }
      }

      // With no matching records, the table still has all eight columns and no rows, so the grid
      // formatting can find its columns by key.
      return dtResult;
    }

    /// <summary>
    /// Add rows to the table with Files Personal
    /// </summary>
    /// <param name="rFiles"></param>
    /// <param name="myTable"></param>
    private void AddDataToTable_FilesPersonal(Orh_Emp_EmployeeFile rFiles, DataTable myTable)
    {
      // NewRow gives a row with the table's schema that is not yet part of the table; it is
      // attached only by Rows.Add below.
      DataRow row = myTable.NewRow();

      row["EmployeeFiles_Original"] = rFiles;
      row["FileName"] = rFiles.Name;
      row["Description"] = rFiles.Desc;
      // The column has the default string type, so Size is stored as display text, e.g. Size 3
      // becomes "3 KB".
      row["Size"] = rFiles.Size + " KB";
      row["LastUpdated"] = rFiles.LastUpdate;

      // When Type is null, Status stays DBNull, whose ToString() is "", and the save code turns
      // that back into a null Type.
      if (rFiles.Type.HasValue)
      {
        row["Status"] = rFiles.Type;
      }
      // An empty flag marks the row as loaded and unchanged; the CV after-update handler changes a
      // row to "U" only while its flag is still empty.
      row["Flag"] = "";

      // add row to table
      myTable.Rows.Add(row);
    }
    #endregion

    #region FORMAT STRUCTURE FOR FILESPERSONAL
    /// <summary>
    /// Format List really showed, Files Personal List
    /// </summary>
    private void FormatFilesPersonalList()
    {
      // Columns are addressed by key, so this expects the grid to be bound already to the table
      // from CreateDataTable_FilesPersonal.
      Log.Write("EmployeeForm.FormatFilesPersonalList", Log.DEBUG);
      // remove any grouping
      neoUltraGridFilesPersonal.Grid.DisplayLayout.ClearGroupByColumns();

      // hide the columns that are not required
      neoUltraGridFilesPersonal.SetHiddenColumns(new string[]
                                               {
                                                 "Flag",
                                                 "EmployeeFiles",
                                                 "EmployeeFiles_Original",
                                                 "FilePath",
                                                 "Status"
                                               }, true);

      // set the icons & marking column
      neoUltraGridFilesPersonal.SetColumnsStyle(new string[] {"Status"}, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
      // Status is hidden above, yet it still gets the drop-down style and the
      // _filePersonalStatusItems value list, so its stored values map to that list's display
      // texts.
      neoUltraGridFilesPersonal.SetColumnsValueList(new string[] {"Status"}, _filePersonalStatusItems);

      // set size and date columns NOT editable
      neoUltraGridFilesPersonal.SetColumnsActivation(new string[] { "Size", "LastUpdated" }, Activation.NoEdit, true);

      // No fixed-row indicator is shown, and the single band is laid out horizontally.
      neoUltraGridFilesPersonal.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
      neoUltraGridFilesPersonal.Grid.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;

      // avoid multiline columns
      neoUltraGridFilesPersonal.ResetMultilineColumns();

      // align data cells to relevant borders
      neoUltraGridFilesPersonal.SetColumnsVAlign(new string[]
                                               {
                                                 "Filename",
                                                 "Description",
                                                 "Size",
                                                 "LastUpdated",
                                                 "Status"
                                               }, VAlign.Middle);
      neoUltraGridFilesPersonal.SetColumnsHAlign(new string[]
                                               {
                                                 "Filename",
                                                 "Description",
                                                 "Size",
                                                 "LastUpdated"
                                               }, HAlign.Left);
      neoUltraGridFilesPersonal.SetColumnsHAlign(new string[] { "Status" }, HAlign.Center);
      // set the maximum input to the column follow the domain
      neoUltraGridFilesPersonal.Column("FileName").MaxLength = 255;
      neoUltraGridFilesPersonal.Column("Description").MaxLength = 255;

      // auto resize columns to fit rows
      neoUltraGridFilesPersonal.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
      // Columns are sized to the rows now visible only, and ExtendLastColumn stretches the last
      // column to fill the remaining width.
      neoUltraGridFilesPersonal.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);

      //Set Filter colums
      neoUltraGridFilesPersonal.SetFilteredColumns(new string[]
                                               {
                                                 "Filename",
                                                 "Description",
                                                 "Size",
                                                 "LastUpdated",
                                                 "Status"
                                               },false);
      //Set Cell Multiline Columns
      neoUltraGridFilesPersonal.SetMultilineColumns(new string[] { "Description" }, 3);
      // translatables
      neoUltraGridFilesPersonal.ButtonViewText = EmployeeForm_gridFiles_btn_btnViewFile_Text;
      // The view button's caption and tooltip come from the form's localized strings.
      neoUltraGridFilesPersonal.ButtonViewTooltip = EmployeeForm_gridFiles_btn_btnViewFile_ToolTipText;
    }
    #endregion

    #region METHODS FOR DATAGRID MANAGEMENT of FILESPERSONAL
    /// <summary>
    /// Updates form fields when some file is modified
    /// </summary>
    private void SetFilesPersonalModified()
    {
      // Marks changes at three levels: the tab's own flag, the FILESPERSONAL tab caption and the
      // form-wide modified state.
      Log.Write("EmployeeForm.SetFilesPersonalModified", Log.DEBUG);

      _filesPersonalTabModified = true;
      SetTabNameModified(ultraTabControl1.Tabs["FILESPERSONAL"]);
      SetModified();
    }

    /// <summary>
    /// Update data of the user Files Personals
    /// </summary>
    private void UpdateFilesPersonal()
    {
      // Group-by is cleared first so that the top-level Rows collection holds the data rows
      // themselves rather than group-by rows, whose cells the loop below reads.
      Log.Write("EmployeeForm.UpdateFilesPersonal", Log.DEBUG);

      neoUltraGridFilesPersonal.Grid.DisplayLayout.ClearGroupByColumns();

      // we check whether some row should be added/updated/deleted from DB
      try
      {
        // One session covers the whole loop. The first row that fails throws, which ends the loop
        // and skips the remaining rows; rows handled before it are not revisited here.
        using (new NHSession())
        {
          foreach (UltraGridRow uRow in neoUltraGridFilesPersonal.Rows)
          {
            Orh_Emp_EmployeeFile myOrh_Emp_EmployeeFile;

            // Rows with an empty flag are unchanged and match no case, so they are skipped.
            switch (uRow.Cells["Flag"].Text)
            {
              case "A":
                // we create a new file
                myOrh_Emp_EmployeeFile = new Orh_Emp_EmployeeFile(new Orh_Emp_EmployeeFile.DomainObjectID(false));
                myOrh_Emp_EmployeeFile.LastUpdate = DateTime.Now;
                myOrh_Emp_EmployeeFile.Name = uRow.Cells["FileName"].Text;
                myOrh_Emp_EmployeeFile.Desc = uRow.Cells["Description"].Text;
                myOrh_Emp_EmployeeFile.IsDeleted = false;
                myOrh_Emp_EmployeeFile.IsCompressed = false;
                // An empty or DBNull Status gives a null Type; otherwise Convert.ToChar returns
                // the stored char, or the single character of a one-character string.
                myOrh_Emp_EmployeeFile.Type = String.IsNullOrEmpty(uRow.Cells["Status"].Value.ToString()) ? (char?)null : Convert.ToChar(uRow.Cells["Status"].Value);
                myOrh_Emp_EmployeeFile.SectionType = 'P';
                // The employee reference is built from the ID alone, which is enough to link the
                // new record to its owner.
                myOrh_Emp_EmployeeFile.Employee = new Orh_Emp_Employee(_empleado.ID);
                // set the binary file content
                FileStream fs = new FileStream(uRow.Cells["FilePath"].Text,
                                               FileMode.Open,
                                               FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                // The whole file is read into memory at once, and its length in bytes is kept for
                // the size calculation below.
                int numBytes = (int)fs.Length;
                byte[] fileData = br.ReadBytes(numBytes);
                br.Close();
                fs.Close();
                myOrh_Emp_EmployeeFile.File = fileData;
                // set the size
                if ((double)numBytes / 1024 > numBytes / 1024)
                {
                  myOrh_Emp_EmployeeFile.Size = numBytes / 1024 + 1;
                }
                else
                {
                  myOrh_Emp_EmployeeFile.Size = numBytes / 1024;
                }
                //insert the file in DB
                Orh_Emp_EmployeeFileDao daoEmployeeFileNew = new Orh_Emp_EmployeeFileDao();
                // A null result from Insert means the insert failed; the exception thrown here is
                // caught at the end of the method.
                if (daoEmployeeFileNew.Insert(myOrh_Emp_EmployeeFile) == null)
                {
                  Log.Write("EmployeeForm.UpdateFilesPersonal: Adding fileID=" + myOrh_Emp_EmployeeFile.FileID + " empID=" + myOrh_Emp_EmployeeFile.Employee, Log.ERROR);
                  throw new Exception(EmployeeForm_lbl_messageSaveError);
                }
                Log.Write("EmployeeForm.UpdateFilesPersonal: Added fileID=" + myOrh_Emp_EmployeeFile.FileID + " empID=" + myOrh_Emp_EmployeeFile.Employee, Log.DEBUG);
                break;
              case "U":
                // An edited row reuses the object loaded into the row, so fields not set here keep
                // their loaded values.
                myOrh_Emp_EmployeeFile = (Orh_Emp_EmployeeFile)uRow.Cells["EmployeeFiles_Original"].Value;
                myOrh_Emp_EmployeeFile.LastUpdate = DateTime.Now;
                myOrh_Emp_EmployeeFile.Employee = new Orh_Emp_Employee(_empleado.ID);
                myOrh_Emp_EmployeeFile.Name = uRow.Cells["FileName"].Text;
                // Same mapping as for added rows: an empty or DBNull Status clears Type.
                if (String.IsNullOrEmpty(uRow.Cells["Status"].Value.ToString()))
                {
                  myOrh_Emp_EmployeeFile.Type = null;
                }
                else
                {
                  myOrh_Emp_EmployeeFile.Type = Convert.ToChar(uRow.Cells["Status"].Value);
                }
                myOrh_Emp_EmployeeFile.SectionType = 'P';
                myOrh_Emp_EmployeeFile.Desc = uRow.Cells["Description"].Text;
                myOrh_Emp_EmployeeFile.IsDeleted = false;
                //update the file
                Orh_Emp_EmployeeFileDao daoEmployeeFileUpdate = new Orh_Emp_EmployeeFileDao();
                if (daoEmployeeFileUpdate.Update(myOrh_Emp_EmployeeFile) == null)
                {
                  Log.Write("EmployeeForm.UpdateFilesPersonal: Updating fileID=" + myOrh_Emp_EmployeeFile.FileID + " empID=" + myOrh_Emp_EmployeeFile.Employee, Log.ERROR);
                  throw new Exception(EmployeeForm_lbl_messageSaveError);
                }
                Log.Write("EmployeeForm.UpdateFilesPersonal: Updated fileID=" + myOrh_Emp_EmployeeFile.FileID + " empID=" + myOrh_Emp_EmployeeFile.Employee, Log.DEBUG);
                break;
              case "X":
                // The stored object is passed straight to Delete, which reports failure by
                // returning false.
                myOrh_Emp_EmployeeFile = (Orh_Emp_EmployeeFile)uRow.Cells["EmployeeFiles_Original"].Value;
                //delete the file
                Orh_Emp_EmployeeFileDao daoEmployeeFileUpdateDelete = new Orh_Emp_EmployeeFileDao();
                if (!daoEmployeeFileUpdateDelete.Delete(myOrh_Emp_EmployeeFile))
                {
                  Log.Write("EmployeeForm.UpdateFilesPersonal: Deleting fileID=" + myOrh_Emp_EmployeeFile.FileID + " empID=" + myOrh_Emp_EmployeeFile.Employee, Log.ERROR);
                  throw new Exception(EmployeeForm_lbl_messageSaveError);
                }
                Log.Write("EmployeeForm.UpdateFilesPersonal: Deleted fileID=" + myOrh_Emp_EmployeeFile.FileID + " empID=" + myOrh_Emp_EmployeeFile.Employee, Log.DEBUG);
                break;
            }
          }
        }
      }
      catch (Exception e)
      {
        // Errors are logged and shown, and execution still reaches SetFilesPersonalTabData below,
        // so the tab is reloaded from the database even after a failed save.
        Log.Write("EmployeeForm.UpdateFilesPersonal " + e, Log.ERROR);
        NeoMessage.Show(1, Program.AppName, "", EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridFiles_Header, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
      }

      // we updated the filespersonal flag for the employee
      SetFilesPersonalTabData();
    }
    #endregion

    #region EVENTS
    /// <summary>
    /// Rejects an empty file name in the CV Files List
    /// </summary>
    private void FilesCV_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
    {
      // Cancels any change that would leave FileName null or empty; values with only spaces still
      // pass. The guard skips the check while code is filling the grid, and setting it here stops
      // nested events.
      Log.Write("EmployeeForm.FilesCV_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue + " NewValue=" + e.Cell.Value, Log.DEBUG);

      // avoid the event while grid form data is set
      if (!_settingFilesCVData)
      {
        _settingFilesCVData = true;

        switch (e.Cell.Column.Key)
        {
          case "FileName":
            // Setting Cancel keeps the cell's previous value.
            if (e.NewValue == null || String.IsNullOrEmpty(e.NewValue.ToString()))
            {
              e.Cancel = true;
            }
            break;
          default:
            break;
        }

        _settingFilesCVData = false;
      }
    }

    /// <summary>
    /// Marks a row as updated after one of its data cells changes. Only rows whose flag is empty
    /// become "U", so added rows stay "A" and deleted rows stay "X".
    /// </summary>
    private void FilesCV_afterCellUpdateEvent(object sender, CellEventArgs e)
    {
      Log.Write("EmployeeForm.FilesCV_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value, Log.DEBUG);
      if (!_settingFilesCVData)
      {
        _settingFilesCVData = true;
        switch (e.Cell.Column.Key)
        {
          case "Status":
          case "FileName":
          case "Size":
          case "Description":
          case "LastUpdate":
            // The flag is compared with "" through Equals, so rows already flagged keep their flag
            // while the tab is still marked modified.
            if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
            {
              neoUltraGridFilesCV.SetRowModifiedImage(e.Cell.Row);
              e.Cell.Row.Cells["Flag"].Value = "U";
            }
            SetFilesCVModified();
            // Columns are resized again because the edited value may be wider than the current
            // column.
            neoUltraGridFilesCV.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
            break;
          default:
            break;
        }

        _settingFilesCVData = false;
      }
    }

    /// <summary>
    /// For each selected row that exists in the database, reloads the full record by FileID, writes
    /// its bytes to the temp folder under the file's own name and tries to open it. A temp file
    /// with the same name is overwritten because of FileMode.Create.
    /// </summary>
    private void btnViewFilesCV_Click(object sender, EventArgs e)
    {
      Log.Write("EmployeeForm.btnViewFilesCV_Click", Log.DEBUG);

      // preview the file to local filesystem
      try
      {
        using (new NHSession())
        {
          // see which selected rows have user data
          List<UltraGridRow> rowList = neoUltraGridFilesCV.GetSelectedRows();

          // check if there is some row to export
          if (rowList.Count > 0)
          {
            // make an array with every dataset from selected rows
            foreach (UltraGridRow row in rowList)
            {
              // Rows flagged "A" have no database record yet, so the user is told to save before
              // opening them.
              if (row.Cells["Flag"].Text != "A")
              {
                Orh_Emp_EmployeeFile myOrh_Emp_EmployeeFile = (Orh_Emp_EmployeeFile)row.Cells["EmployeeFiles_Original"].Value;

                // copy the file contents to the RAM
                string tempFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(myOrh_Emp_EmployeeFile.Name));
                FileStream fs = new FileStream(tempFilePath,
                                                 FileMode.Create,
                                                 FileAccess.Write);

                Orh_Emp_EmployeeFileDao daoEmployeeFile = new Orh_Emp_EmployeeFileDao();
                // The object in the row may lack content, so the record is loaded again by its
                // FileID to get the File bytes.
                Orh_Emp_EmployeeFile selectedFile = daoEmployeeFile.Load(new Orh_Emp_EmployeeFile.DomainObjectID(myOrh_Emp_EmployeeFile.FileID, false));
                fs.Write(selectedFile.File, 0, selectedFile.File.Length);
                fs.Close();

                //create the file in the temp folder
                if (File.Exists(tempFilePath))
                {
                  //open the file stored in the temp folder
                  bool bError = false;
                  System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo(tempFilePath);

                  // The "openas" verb asks the shell to show its open-with choice; if starting
                  // with it throws, the file is opened a second time with its default verb.
                  proc.Verb = "openas";
                  try
                  {
                    System.Diagnostics.Process.Start(proc);
                  }
                  catch
                  {
                    bError = true;
                  }
                  if (bError)
                  {
                    try
                    {
                      System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(tempFilePath));
                    }
                    catch
                    {
                      // This message is shown only when both the "openas" attempt and the default
                      // open fail.
                      NeoMessage.Show(1, Program.AppName, "", EmployeeForm_uGrid_neoUltraGridFiles_strNoAppToOpenFile, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    }
                  }
                }
              }
              else
              {
                // The outer catch below covers the whole loop, so any failure stops the remaining
                // selected rows and shows a single error message.
                NeoMessage.ShowInfo("", EmployeeForm_uGrid_neoultraGridFiles_strSaveBeforeOpen);
              }
            }
          }
        }
      }
      catch
      {
        // show error message
        NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorOpenExcel);
      }
    }

    /// <summary>
    /// Adds a grid row for a file picked from disk, without reading its content. The path is kept
    /// in FilePath so the bytes can be read when the change is saved. The guard stays set
    /// throughout, so filling the cells does not mark the row as "U".
    /// </summary>
    private void btnAddFileCV_Click(object sender, EventArgs e)
    {
      Log.Write("EmployeeForm.btnAddFileCV_Click", Log.DEBUG);

      _settingFilesCVData = true;
      if (openFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        string filepath = openFileDialog.FileName;

        try
        {
          // set the size
          FileStream fs = new FileStream(filepath,
                                         FileMode.Open,
                                         FileAccess.Read);
          // The file is opened only to read its length; the stream is closed right away.
          int numBytes = (int)fs.Length;          
          fs.Close();

          Orh_Emp_EmployeeFile employeeFile = new Orh_Emp_EmployeeFile();
          // Same round-up to whole KB as in UpdateFilesPersonal, e.g. 1500 bytes gives 2 and 1024
          // bytes gives 1.
          if ((double)numBytes / 1024 > numBytes / 1024)
          {
            employeeFile.Size = numBytes / 1024 + 1;
          }
          else
          {
            employeeFile.Size = numBytes / 1024;
          }
          employeeFile.LastUpdate = DateTime.Now;
          // The name is the text after the last backslash, e.g. "C:\docs\cv.pdf" gives "cv.pdf";
          // with no backslash LastIndexOf returns -1, so the whole string is kept.
          employeeFile.Name = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1);
          // InitializeFilesCVTab adds 'P' as the first item of _fileCVStatusItems, so the Status
          // cell set from item 0 below starts with the same value as this Type; that method must
          // run first.
          employeeFile.Type = 'P';

          // add a row for the file
          UltraGridRow row = neoUltraGridFilesCV.AddRow();
          neoUltraGridFilesCV.SetRowAddedImage(row);
          row.Cells["FilePath"].Value = filepath;
          row.Cells["FileName"].Value = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1);
          row.Cells["Description"].Value = "";
          row.Cells["Size"].Value = employeeFile.Size + " KB";
          row.Cells["LastUpdated"].Value = DateTime.Now;
          row.Cells["Status"].Value = _fileCVStatusItems.ValueListItems[0].DataValue;
          row.Cells["EmployeeFiles_Original"].Value = employeeFile;
          // The flag is set last, and because the guard is on, the after-update handler cannot
          // replace "A" with "U".
          row.Cells["Flag"].Value = "A";
          // The activation is set for these columns across the whole grid, not only for the new
          // row.
          neoUltraGridFilesCV.SetColumnsActivation(new string[]{ "Filename", "Size", "LastUpdated" }, Activation.NoEdit, true);
          row.Selected = false;
          row.Cells["Description"].Activate();
          SetFilesCVModified();
          neoUltraGridFilesCV.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
        }
        catch(Exception exception)
        {
          // Errors here are only logged; the user sees no message, and no row is added if the
          // failure comes before AddRow.
          Log.Write("EmployeeForm.btnAddFileCV_Click: " + exception, Log.ERROR);
        }
      }

      _settingFilesCVData = false;
    }

    /// <summary>
    /// Asks for confirmation only when rows are selected. Rows flagged "A" exist only in the grid
    /// and are removed at once; all other rows are flagged "X", locked against editing and left
    /// visible until the save step.
    /// </summary>
    private void btnDeleteFilesCV_Click(object sender, EventArgs e)
    {
      Log.Write("EmployeeForm.btnDeleteFilesCV_Click", Log.DEBUG);
      _settingFilesCVData = true;

      // see which selected rows have user data
      List<UltraGridRow> rowList = neoUltraGridFilesCV.GetSelectedRows();

      // check if there is some row to export
      if (rowList.Count > 0 && DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
      {        
        foreach (UltraGridRow uRow in rowList)
        {
          switch (uRow.Cells["Flag"].Text)
          {
            case "A":
              // Delete(false) removes the row without the grid's own confirmation prompt, since
              // one was already shown.
              uRow.Delete(false);
              break;
            default:
              neoUltraGridFilesCV.SetRowDeletedImage(uRow);
              uRow.Cells["Flag"].Value = "X";
              foreach (UltraGridCell uCell in uRow.Cells)
              {
                uCell.Activation = Activation.NoEdit;
              }
              // Update commits the changed Flag cell to the bound DataRow.
              uRow.Update();
              SetFilesCVModified();
              break;
          }
        }        
      }
      _settingFilesCVData = false;
    }

    /// <summary>
    /// Exports the CV grid to the chosen Excel file and offers to open it.
    /// </summary>
    private void btnExportFilesCV_Click(object sender, EventArgs e)
    {
      Log.Write("EmployeeForm.btnExportFilesCV_Click", Log.DEBUG);

      _settingFilesCVData = true;
      if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
      {
        // The wait cursor is raised only after the dialog is confirmed, and DecWaitCursor runs
        // after the catch, so each increment is matched even when the export fails.
        Program.IncWaitCursor();

        // export
        try
        {
          neoUltraGridFilesCV.ExportToExcel(saveExcelDialog.FileName);

          // ask to open the file
          if (NeoMessage.Show(2, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
          {
            // The file is checked again before it is opened, because the export may not have
            // written it.
            if (File.Exists(saveExcelDialog.FileName))
            {
              // open it with the default app
              System.Diagnostics.Process p = new System.Diagnostics.Process();
              p.StartInfo.FileName = saveExcelDialog.FileName;
              p.Start();
            }
          }
        }
        catch
        {
          // show error message
          NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
        }

        Program.DecWaitCursor();
      }

      _settingFilesCVData = false;
    }

    /// <summary>
    /// The view handler ignores its sender and arguments, so passing null is enough to view the
    /// selected rows.
    /// </summary>
    private void neoUltraGridFilesCV_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
    {
      btnViewFilesCV_Click(null, null);
    }
    #endregion
    #endregion

    #region FILESCV TAB Methods

    #region AUXILIARY METHODS for enable/disable controls (assuming tab is visible)
    #endregion

    #region FORMAT STRUCTURE FOR FILESCV
    /// <summary>
    /// Initialize the status list values for the CV files grid
    /// </summary>
    private void InitializeFilesCVTab()
    {
      // Builds the value list for the CV status column with three items: 'P', then 'V', then an
      // empty blank choice. The order matters, because btnAddFileCV_Click uses item 0 as the
      // default status of new rows.
      Log.Write("EmployeeForm.InitializeFilesCVTab", Log.DEBUG);

      // set the value list items displayed with their corresponding values in filescv grid
      _fileCVStatusItems = new ValueList();
      _fileCVStatusItems.ValueListItems.Add('P', EmployeeForm_uGrid_neoUltraGridFiles_lblPublic);
      _fileCVStatusItems.ValueListItems.Add('V', EmployeeForm_uGrid_neoUltraGridFiles_lblPrivate);
      _fileCVStatusItems.ValueListItems.Add("", "");
    }
    #endregion

    #region AUXILIARY METHODS for the personalized datagrid export
    #endregion

    #region CREATE DATA TABLE
    /// <summary>
    /// Set form data in the CV files tab
    /// </summary>
    private void SetFilesCVTabData()
    {
      // The guard is raised while the grid is rebound and formatted, so cell events fired during
      // this work do not flag rows or mark the tab modified.
      Log.Write("EmployeeForm.SetFilesCVTabData", Log.DEBUG);

      _settingFilesCVData = true;

      // Automatic column resizing is turned off before the new data source is bound.
      neoUltraGridFilesCV.AutoResizeColumns = false;
      // create the new datatable
      neoUltraGridFilesCV.DataSource = CreateDataTable_FilesCV();

      // do the formatting over the grid
      FormatFilesCVList();

      _settingFilesCVData = false;
    }

    /// <summary>
    /// Create and Format the Datagrid for extra Files List from NEO
    /// </summary>
    /// <returns></returns>
    private DataTable CreateDataTable_FilesCV()
    {
      // Builds the same eight columns as CreateDataTable_FilesPersonal, but keeps records with
      // SectionType 'M'.
      Log.Write("EmployeeForm.CreateDataTable_FilesCV", Log.DEBUG);

      List<Orh_Emp_EmployeeFile> employeeFiles = new List<Orh_Emp_EmployeeFile>();
      
      using (new NHSession())
      {
        var daoEmployeeFileNeo = new Orh_Emp_EmployeeFileDao();
        employeeFiles = daoEmployeeFileNeo.GetFilesWithoutContent(_empleado.ID);
      }

      // set artificial datatable to populate grid
      DataTable dtResult = new DataTable();
      DataColumn c = new DataColumn();

      // pre-fill DataTable structure for base columns
      c.ColumnName = "FileName";
      c.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_NAME;
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.ColumnName = "Size";
      c.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_SIZE;
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.ColumnName = "LastUpdated";
      c.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_DATE;
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.ColumnName = "Description";
      c.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_DESCRIPTION;
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.ColumnName = "Status";
      c.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_STATUS;
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.ColumnName = "FilePath";
      c.Caption = "";
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.ColumnName = "Flag";
      c.Caption = "Flag";
      dtResult.Columns.Add(c);
      c = new DataColumn();
      c.DataType = typeof(Orh_Emp_EmployeeFile);
      c.ColumnName = "EmployeeFiles_Original";
      dtResult.Columns.Add(c);

      // put data in the DataTable
      foreach (Orh_Emp_EmployeeFile rFiles in employeeFiles)
      {
        // Only section 'M' records that are consolidated and not deleted are shown; records in any
        // other section, such as 'P', are left out.
        if ('M' == rFiles.SectionType && !rFiles.IsNotConsolidated && (!rFiles.IsDeleted.HasValue || !rFiles.IsDeleted.Value))
        {
          // add each row to the datatable
          AddDataToTable_FilesCV(rFiles, dtResult);
        }
      }

      return dtResult;
    }

    /// <summary>
    /// Add rows to the table with CV Files
    /// </summary>
    /// <param name="rFiles"></param>
    /// <param name="myTable"></param>
    private void AddDataToTable_FilesCV(Orh_Emp_EmployeeFile rFiles, DataTable myTable)
    {
      // Fills a row the same way as AddDataToTable_FilesPersonal; its empty Flag lets the
      // after-update handler later mark it "U".
      DataRow row = myTable.NewRow();

      row["EmployeeFiles_Original"] = rFiles;
      row["FileName"] = rFiles.Name;
      row["Description"] = rFiles.Desc;
      row["Size"] = rFiles.Size + " KB";
      row["LastUpdated"] = rFiles.LastUpdate;

      if (rFiles.Type.HasValue)
      {
        row["Status"] = rFiles.Type;
      }
      row["Flag"] = "";

      // add row to table
      myTable.Rows.Add(row);
    }
    #endregion
        #endregion

  }
}
