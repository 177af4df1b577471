/*
 * Manages the grid of an employee's external training actions. Rows are loaded from the database
 * into a DataTable, edited in the grid, and tracked by a hidden Flag column: "" means unchanged,
 * "A" added, "U" updated and "X" marked deleted. The hidden ExternalTrainActions_Original column
 * keeps each loaded entity beside its row. The _settingExtTrainingData flag is raised around
 * programmatic grid changes so the cell-update handlers skip them and do not mark rows as user
 * edits. User changes reach SetExtTrainingModified, which flags the tab and the form as modified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinTabControl;
using IntegraDBAccess.Core;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using ZalnoTra;
using NeoUtils;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.employee
{

  public partial class EmployeeForm : Form
  {



    /// <summary>
    /// Validates a new Date value before the grid accepts it. An empty or DBNull value is allowed.
    /// A parsed date before 1 January 1900 or after 1 January 9999 cancels the edit, so 1899-12-31
    /// is rejected while 2020-05-01 passes. Other columns are not checked.
    /// </summary>
    private void ExtTraining_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
    {
      Log.Write("EmployeeForm.neoUltraGridFamilyInfo_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue + " NewValue=" + e.Cell.Value, Log.DEBUG);

      // Skipped while code is filling rows. The flag is also raised during the check itself and
      // lowered again at the end.
      if (!_settingExtTrainingData)
      {
        _settingExtTrainingData = true;
        switch (e.Cell.Column.Key)
        {
          case "Date":
            string sNewDate;
            // The bound Date column has no DataType, so it is a string column; the cast expects
            // text or DBNull, and DBNull is treated as an empty date.
            if (e.NewValue == DBNull.Value)
              sNewDate = "";
            else
              sNewDate = (string)e.NewValue;
            if (!string.IsNullOrEmpty(sNewDate))
            {
              // Convert.ToDateTime parses the text using the current culture's date rules.
              DateTime aux = Convert.ToDateTime(sNewDate);
              if (aux < new DateTime(1900, 1, 1) || aux > new DateTime(9999, 1, 1))
                e.Cancel = true;
            }
            break;
        }
        _settingExtTrainingData = false;
      }
    }

    /// <summary>
    /// After a user edit to any visible data column, a row whose Flag is still "" (loaded and
    /// unchanged) gets the modified image and Flag "U". Rows already flagged "A" or "U" keep their
    /// flag, so a newly added row stays an insert. Each such edit marks the tab modified.
    /// </summary>
    private void ExtTraining_afterCellUpdateEvent(object sender, CellEventArgs e)
    {
      Log.Write("EmployeeForm.ExtTraining_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value, Log.DEBUG);

      if (!_settingExtTrainingData)
      {
        switch (e.Cell.Column.Key)
        {
          case "Training":
          case "Course":
          case "CentreName":
          case "Date":
          case "Hours":
          case "Observations":
            // Comparing with "" relies on AddDataToTable_ExtTraining writing an empty string, not
            // DBNull, into Flag for loaded rows.
            if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
            {
              neoUltraGridExtTraining.SetRowModifiedImage(e.Cell.Row);
              e.Cell.Row.Cells["Flag"].Value = "U";
            }
            SetExtTrainingModified();
            break;
        }
        _settingExtTrainingData = false;
      }
    }

    /// <summary>
    /// Appends a row flagged "A", opens its Training drop-down and defaults Training to the first
    /// value list entry. The guard flag stops these programmatic value changes from turning the new
    /// row into a "U" row.
    /// </summary>
    private void btnAddExtTraining_Click(object sender, EventArgs e)
    {
      Log.Write("EmployeeForm.btnAddExtTraining_Click", Log.DEBUG);
      _settingExtTrainingData = true;
      UltraGridRow row = neoUltraGridExtTraining.AddRow();
      neoUltraGridExtTraining.SetRowAddedImage(row);
      row.Cells["Training"].Activation = Activation.AllowEdit;
      row.Cells["Training"].DroppedDown = true;
      // ValueListItems[0] exists once InitializeExtTrainingTab has run, since that method adds a
      // placeholder with value 0 to an empty list.
      row.Cells["Training"].Value = Convert.ToInt32(_externalTrainingItems.ValueListItems[0].DataValue);
      row.Cells["Flag"].Value = "A";
      SetExtTrainingModified();
      _settingExtTrainingData = false;
    }

    /// <summary>
    /// Acts only after a Yes confirmation with at least one row selected. Rows added in this
    /// session ("A") are removed from the grid outright. Other rows stay visible as pending
    /// deletions: flagged "X", shown with the deleted image and with every cell disabled.
    /// </summary>
    private void btnDeleteExtTrainings_Click(object sender, EventArgs e)
    {
      Log.Write("EmployeeForm.btnDeleteExtTrainings_Click", Log.DEBUG);
      _settingExtTrainingData = true;
      var rowsSelec = neoUltraGridExtTraining.GetSelectedRows();
      if (rowsSelec.Count > 0 && DialogResult.Yes ==
        NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
      {
        foreach (UltraGridRow row in rowsSelec)
        {
          switch (row.Cells["Flag"].Text)
          {
            case "A":
              // Delete(false) removes the row without the grid's own prompt, since the user has
              // already confirmed.
              row.Delete(false);
              break;
            default:
              neoUltraGridExtTraining.SetRowDeletedImage(row);
              row.Cells["Flag"].Value = "X";
              foreach (UltraGridCell cell in row.Cells)
              {
                cell.Activation = Activation.Disabled;
              }
              // Update commits the row's pending cell changes, including the new "X" flag, to the
              // bound DataTable row.
              row.Update();
              SetExtTrainingModified();
              break;
          }
        }
      }
      _settingExtTrainingData = false;
    }

    /// <summary>
    /// Writes the grid to the file chosen in the save dialog. If the user agrees and the file
    /// exists, it starts a process with that file name. Any exception from export or opening shows
    /// an error box. The wait cursor is decremented after the try/catch, so each increment is
    /// matched.
    /// </summary>
    private void btnExportExtTraining_Click(object sender, EventArgs e)
    {
      Log.Write("EmployeeForm.btnExportExtTraining_Click", Log.DEBUG);
      _settingExtTrainingData = true;
      if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
      {
        Program.IncWaitCursor();
        try
        {
          neoUltraGridExtTraining.ExportToExcel(saveExcelDialog.FileName);
          if (
            NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this,
                            MessageBoxButtons.YesNo,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
          {
            if (File.Exists(saveExcelDialog.FileName))
              new System.Diagnostics.Process { StartInfo = { FileName = saveExcelDialog.FileName } }.Start();
          }
        }
        catch
        {
          NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
        }
        Program.DecWaitCursor();
      }
      _settingExtTrainingData = false;
    }

    /// <summary>
    /// Gives an empty training value list a single entry (value 0, text " "), so the Training
    /// drop-down and the default in btnAddExtTraining_Click have an item to use.
    /// </summary>
    private void InitializeExtTrainingTab()
    {
      Log.Write("EmployeeForm.InitializeExtTrainingTab",Log.DEBUG);
      if (_externalTrainingItems.ValueListItems.Count == 0)
        _externalTrainingItems.ValueListItems.Add(0, " ");
    }

    /// <summary>
    /// Rebinds the grid to freshly loaded data and then applies formatting. Formatting must follow
    /// binding because it refers to the bound columns by key. The guard keeps the rebinding from
    /// triggering edit tracking.
    /// </summary>
    private void SetExtTrainingTabData()
    {
      Log.Write("EmployeeForm.SetExtTrainingTabData",Log.DEBUG);
      _settingExtTrainingData = true;
      neoUltraGridExtTraining.DataSource = CreateDataTable_ExtTraining();
      FormatExtTrainingList();
      _settingExtTrainingData = false;
    }

    /// <summary>
    /// Reads the employee's non-consolidated training actions inside an NHSession scope. It then
    /// builds a table with six visible columns, the Flag column and a column holding each entity
    /// object. Only the last column has a DataType, so the other seven hold strings. The column
    /// order matches the eight widths set in FormatExtTrainingList.
    /// </summary>
    private DataTable CreateDataTable_ExtTraining()
    {
      Log.Write("EmployeeForm.CreateDataTable_ExtTraining",Log.DEBUG);
      IList<R_Employee_ExternalTrainAction> listEmpExtTrains = new List<R_Employee_ExternalTrainAction>();
      R_Employee_ExternalTrainActionDao rEmpExtTrainDao;
      using (new NHSession())
      {
        rEmpExtTrainDao = new R_Employee_ExternalTrainActionDao();
        listEmpExtTrains = rEmpExtTrainDao.GetR_Employee_ExternalTrainActionsListByEmployeeByIsNotConsolidated(_empleado.ID, false, false);
      }

      DataTable myTable = new DataTable();
      DataColumn myColumn = new DataColumn();
      myColumn.ColumnName = "Training";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridExtTraining_column_NAME;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "Course";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridExtTraining_column_COURSE;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "CentreName";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridExtTraining_column_CENTER;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "Date";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridExtTraining_column_DATE;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "Hours";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridExtTraining_column_HOURS;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "Observations";
      myColumn.Caption = EmployeeForm_uGrid_neoUltraGridExtTraining_column_REMARKS;
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.ColumnName = "Flag";
      myColumn.Caption = "Flag";
      myTable.Columns.Add(myColumn);
      myColumn = new DataColumn();
      myColumn.DataType = typeof(R_Employee_ExternalTrainAction);
      myColumn.ColumnName = "ExternalTrainActions_Original";
      myTable.Columns.Add(myColumn);

      foreach (R_Employee_ExternalTrainAction rExtTraining in listEmpExtTrains)
      {
        AddDataToTable_ExtTraining(rExtTraining, myTable);
      }
      return myTable;
    }

    /// <summary>
    /// Maps one entity to a row. Training holds the knowledge area ID and stays DBNull when the
    /// entity has none; Date comes from EndDate and Hours from Length. Flag starts as "" to mark
    /// the row as loaded and unchanged.
    /// </summary>
    private void AddDataToTable_ExtTraining(R_Employee_ExternalTrainAction rExtTraining, DataTable myTable)
    {
      Log.Write("EmployeeForm.AddDataToTable_ExtTraining",Log.DEBUG);
      DataRow newRow = myTable.NewRow();
      // Keeping the entity in the hidden column lets later code reach the stored object that
      // belongs to this row.
      newRow["ExternalTrainActions_Original"] = rExtTraining;
      if (rExtTraining.KnowledgeArea != null)
        newRow["Training"] = rExtTraining.KnowledgeArea.ID;

      newRow["Course"] = rExtTraining.Name;
      newRow["CentreName"] = rExtTraining.CentreName;
      newRow["Date"] = rExtTraining.EndDate;
      newRow["Hours"] = rExtTraining.Length;
      newRow["Observations"] = rExtTraining.Remarks;
      newRow["Flag"] = "";
      myTable.Rows.Add(newRow);
    }

    /// <summary>
    /// Sets drop-downs, visibility, alignment, input limits and widths for the already bound
    /// columns. It clears any grouping first, so the layout starts with no group-by columns.
    /// </summary>
    private void FormatExtTrainingList()
    {
      Log.Write("EmployeeForm.FormatExtTrainingList",Log.DEBUG);
      neoUltraGridExtTraining.Grid.DisplayLayout.ClearGroupByColumns();
      // Training
      neoUltraGridExtTraining.SetColumnsStyle(new String[] { "Training" }, ColumnStyle.DropDownList);
      // Binding _externalTrainingItems makes the Training cell store the item's value while
      // showing its text.
      neoUltraGridExtTraining.SetColumnsValueList(new String[] { "Training" }, _externalTrainingItems);
      // Date
      neoUltraGridExtTraining.SetColumnsStyle(new String[] { "Date" }, ColumnStyle.DropDownCalendar);
      // Columns visibility
      neoUltraGridExtTraining.SetHiddenColumns(new String[] { "ExternalTrainActions_Original", "Flag" }, true);
      // Group by
      neoUltraGridExtTraining.SetGroupByColumns(new String[] { "Course", "Date", "Hours", "Observations" }, false);
      neoUltraGridExtTraining.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.Button;
      // MultiLine entre rows (ho hem de fer aqui o no es guarden els canvis al pressionar |
      // el boto de guardar i tornar a l'arbre.
      neoUltraGridExtTraining.ResetMultilineColumns();
      neoUltraGridExtTraining.SetColumnsVAlign(new String[] { "Course", "CentreName", "Observations" }, VAlign.Middle);
      neoUltraGridExtTraining.SetColumnsHAlign(new String[] { "Date", "Hours" }, HAlign.Center);
      neoUltraGridExtTraining.SetColumnsHAlign(new String[] { "Training", "Course", "CentreName", "Observations" }, HAlign.Left);
      // Hours
      neoUltraGridExtTraining.SetColumnsRegEx(new String[] { "Hours" }, "[0-9]+(\\.[0-9]+)?");
      // The Hours pattern describes digits with an optional dot-and-digits fraction, such as "12"
      // or "7.5". MaxLength 6 limits the text to values like "1234.5".
      neoUltraGridExtTraining.Column("Hours").MaxLength = 6;
      // Course
      neoUltraGridExtTraining.Column("Course").MaxLength = 100;
      // CentreName
      neoUltraGridExtTraining.Column("CentreName").MaxLength = 80;
      // Observations
      neoUltraGridExtTraining.Column("Observations").MaxLength = 300;
      // One width per table column in creation order; the two zeros belong to the hidden Flag and
      // ExternalTrainActions_Original columns.
      int[] widthCols = new[] { 20, 20, 20, 10, 9, 18, 0, 0 };
      neoUltraGridExtTraining.ColumnWidths = widthCols;
      neoUltraGridExtTraining.ResetColumnsTrimming();
      neoUltraGridExtTraining.SetColumnsTrimming(new String[] { "Training", "Course", "CentreName", "Observations" }, TextTrimming.EllipsisCharacter);
      neoUltraGridExtTraining.SetMultilineColumns(new String[] { "Training", "Course", "CentreName", "Observations" }, true);
    }

    /// <summary>
    /// Raises the tab's own modified flag, marks the EXTTRAINING tab header as changed, and then
    /// marks the whole form modified. Cell edits, added rows and deletions of loaded rows all pass
    /// through here.
    /// </summary>
    private void SetExtTrainingModified()
    {
      Log.Write("EmployeeForm.SetExtTrainingModified",Log.DEBUG);
      _extTrainingTabModified = true;
      SetTabNameModified(ultraTabControl1.Tabs["EXTTRAINING"]);
      SetModified();
    }
  }
}
