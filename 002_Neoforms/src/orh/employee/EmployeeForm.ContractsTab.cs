/*
 * Shows and edits an employee's contract entries and exits on the contracts tab of the employee
 * form. CreateDataTable_Contracts loads the employee's records through a DAO inside an NHSession
 * and fills a DataTable, which SetContractsTabData binds to the grid before FormatContractsList
 * applies drop-down lists, calendars, limits, filters and sorting. The footer buttons add a new
 * row flagged "A", remove new rows or mark saved rows "X", and export the grid to Excel. Each
 * handler raises _settingContractsData while it works, and edits call SetContractsModified.
 * InitializeContractsTab seeds the value lists that FormatContractsList attaches to the reason,
 * type and centre columns.
 */
#region Using directives

using System;
using System.Data;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Resources;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;

using integradbaccess;
using IntegraDBAccess;
using integradbaccess.util;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;
using ZalnoTra;
using NeoUtils;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

#endregion


namespace Neo.forms.orh.employee
{  
  ///<summary>
  /// Empleados
  ///  
  /// Formulario muestra/edita datos de la entidad Orh_Emp_Employee
  /// junto con la información adicional que tiene agregada.
  /// Es una ficha de tablas relacionadas.
  ///</summary>
  public partial class EmployeeForm: Form
  {
		#region Funciones Pestaña de contratos

		//Botones pie

    private void btnAddContract_Click(
      object sender,
      EventArgs e)
    {
      Log.Write("EmployeeForm.btnAddContract_Click");

      // Raised for the whole handler and lowered on every exit, including the early return when an
      // open contract already exists.
      _settingContractsData = true;

      // Only one open contract is allowed: any row with an empty OutDate blocks the addition. Rows
      // loaded with a null OutDate hold DBNull, whose ToString is empty, so they count as open.
      foreach (Infragistics.Win.UltraWinGrid.UltraGridRow abierto in neoUltraGridContracts.Rows)
      {
        if (string.IsNullOrEmpty(abierto.Cells["OutDate"].Value.ToString()))
        {
          NeoMessage.Show(
            NeoMessage.INFO_BOX,
            Program.AppName,
            "",
            EmployeeForm_lbl_ContractOpenAlreadyExists,
            this,
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxDefaultButton.Button1);

          // Lowered here as well, because the method returns before reaching the reset at its end.
          _settingContractsData = false;

          return;
        }
      }

      //- Creamos en la grid un registro por defecto

      DateTime di = DateTime.Now;
      // Picks a start date that no row already uses, beginning with today. For example, if rows
      // start today and tomorrow, the loop ends on the day after tomorrow. The match compares the
      // short date string with the cell's display text, so both must use the same format.
      bool found = false;
      if (neoUltraGridContracts.Rows.Count > 0)
      {
        // Buscamos fecha hasta que no exista una igual.
        while (!found)
        {
          // Assumes the date is free until a row matches. A match moves the date one day forward
          // and rescans from the first row.
          found = true;
          foreach (UltraGridRow row in neoUltraGridContracts.Rows)
          {
            if (di.ToShortDateString() == row.Cells["InDate"].Text)
            {
              di = di.AddDays(1);
              found = false;
              break;
            }
          }
        }
      }

      //Añadimos el registro a la grid.
      UltraGridRow ugRow =
        neoUltraGridContracts.AddRow();

      // Gives the new row the added-row image, matching the deleted-row image used when a row is
      // marked for removal.
      neoUltraGridContracts.SetRowAddedImage(ugRow);

      // Stores the date as a short date string, the same form the duplicate check above compared
      // against.
      ugRow.Cells["InDate"].Value = di.ToShortDateString();

      //Desplegamos la celda de fecha

      ugRow.Cells["InDate"].Style	=ColumnStyle.DropDownCalendar;				
      // Opens the calendar on the new row at once so the user can change the proposed date.
      ugRow.Cells["InDate"].DroppedDown = true;
      ugRow.Cells["InDate"].Activation = Activation.AllowEdit;				

      // "A" marks an unsaved row. The delete button removes such rows outright instead of marking
      // them.
      ugRow.Cells["Flag"].Value = "A";

      SetContractsModified();

      // Refits the column widths to the visible rows so the new row's contents are shown.
      neoUltraGridContracts.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true,
        Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);

      _settingContractsData = false;

    }

    private void btnDeleteContracts_Click(
      object sender,
      EventArgs e)
    {
      // Confirms and then deletes the selected rows. New rows leave the grid, while saved rows
      // stay visible but are marked and locked.
      Log.Write("EmployeeForm.btnDeleteContracts_Click");
      
      _settingContractsData = true;

      List<UltraGridRow> selRows = neoUltraGridContracts.GetSelectedRows();
      // With no selection, nothing is asked or changed, but the flag below is still lowered.
      if (selRows.Count > 0)
        if (DialogResult.Yes == NeoMessage.Show(
          NeoMessage.WARNING_BOX,
          Program.AppName,
          "",
          EmployeeForm_uGrid_confirmDeleteMessage,
          this,
          System.Windows.Forms.MessageBoxButtons.YesNo,
          System.Windows.Forms.MessageBoxDefaultButton.Button1))
        {
          foreach (UltraGridRow row in selRows)
          {
            switch (row.Cells["Flag"].Text)
            {
              case "A":
                // A row that was never saved is dropped from the grid without its own prompt, and
                // the tab is not marked modified for it.
                row.Delete(false);
                break;
              default:
                neoUltraGridContracts.SetRowDeletedImage(row);
                // "X" marks a saved contract for removal. The row stays in the grid, showing the
                // deleted-row image with all its cells disabled.
                row.Cells["Flag"].Value = "X";
                foreach (UltraGridCell cell in row.Cells)
                {
                  cell.Activation = Activation.Disabled;
                }
                // Commits the cell changes to the bound DataTable row.
                row.Update();
                SetContractsModified();
      				  break;
      			}
    	    }
      }


      _settingContractsData = false;

    }

    private void btnExportContracts_Click(
      object sender,
      EventArgs e)
    {
      Log.Write("EmployeeForm.btnExportContracts_Click");

      _settingContractsData = true;

      // Nothing is exported unless the user confirms a file name in the save dialog.
      if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
      {
        // The wait cursor is increased here and decreased after the try/catch, so it is restored
        // whether the export succeeds or fails.
        Program.IncWaitCursor();

        try
        {
          neoUltraGridContracts.ExportToExcel(saveExcelDialog.FileName);
          // Preguntar si se quiere abrir el archivo

          if (NeoMessage.Show(
            NeoMessage.WARNING_BOX,
            Program.AppName,
            "",
            EmployeeForm_uGrid_confirmOpenExcelFile,
            this,
            System.Windows.Forms.MessageBoxButtons.YesNo,
            System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            if (File.Exists(saveExcelDialog.FileName))
              Process.Start(saveExcelDialog.FileName);
        }
        catch
        {
          // Any exception from exporting or opening the file ends up here, with only a generic
          // error message shown.
          NeoMessage.ShowError(
            Program.AppName,
            EmployeeForm_strErrorExportToExcel);
        }

        Program.DecWaitCursor();
      }

      _settingContractsData = false;

    }

    #endregion

    #region Funciones Pestaña Contratos

    private void InitializeContractsTab()
    {
      // Puts a blank first item in the value lists. Both reason lists always get one, so a second
      // call would add a second blank. The type and centre lists get one only when they are still
      // empty.
      Log.Write("EmployeeForm.InitializeContractsTab");

      _inReasonsItems.ValueListItems.Add("", "");
      _outReasonsItems.ValueListItems.Add("", "");

      if (_contractTypesItems.ValueListItems.Count == 0)
      {
        _contractTypesItems.ValueListItems.Add("", "");
      }
      if (_workCentersItems.ValueListItems.Count == 0)
      {
        _workCentersItems.ValueListItems.Add("", "");
      }

    }

    private void SetContractsTabData()
    {
      Log.Write("EmployeeForm.SetContractsTabData");

      // Rebinds the grid to a freshly built table and then reformats it, because the column
      // settings apply to the new data source.
      _settingContractsData = true;

      neoUltraGridContracts.DataSource = 
        CreateDataTable_Contracts();

      FormatContractsList();

      _settingContractsData = false;

    }

    private DataTable CreateDataTable_Contracts()
    {
      // Builds one row per stored record of the current employee. Columns without an explicit
      // DataType default to string, so dates, percentages and IDs are held as text.
      Log.Write("EmployeeForm.CreateDataTable_Contracts");

      List<Orh_Emp_EmployeeInOut> empResult =
        new List<Orh_Emp_EmployeeInOut>();
      // The records are read inside the NHSession scope, and the session is disposed once the list
      // is obtained.
      using (new NHSession())
      {
        empResult = new Orh_Emp_EmployeeInOutDao().ListByEmployee(_empleado.ID);
      }

      DataTable _myTable = new DataTable();
      DataColumn column;

      column = new DataColumn();
      column.ColumnName = "InDate";
      column.Caption = EmployeeForm_uGrid_neoUltraGridContracts_column_INDATE;
      _myTable.Columns.Add(column);

      column = new DataColumn();
      column.ColumnName = "InReason";
      column.Caption = EmployeeForm_uGrid_neoUltraGridContracts_column_INREASON;
      _myTable.Columns.Add(column);

      column = new DataColumn();
      column.ColumnName = "Type";
      column.Caption = EmployeeForm_uGrid_neoUltraGridContracts_column_CONTRACT;
      _myTable.Columns.Add(column);

      column = new DataColumn();
      column.ColumnName = "DailyPercent";
      column.Caption = EmployeeForm_uGrid_neoUltraGridContracts_column_DAILYPERCENT;
      _myTable.Columns.Add(column);

      column = new DataColumn();
      column.ColumnName = "Center";
      column.Caption = EmployeeForm_uGrid_neoUltraGridContracts_column_CENTRE;
      _myTable.Columns.Add(column);

      column = new DataColumn();
      column.ColumnName = "OutDate";
      column.Caption = EmployeeForm_uGrid_neoUltraGridContracts_column_OUTDATE;
      _myTable.Columns.Add(column);

      column = new DataColumn();
      column.DataType = System.Type.GetType("System.String");
      column.ColumnName = "OutReason";
      column.Caption = EmployeeForm_uGrid_neoUltraGridContracts_column_OUTREASON;
      _myTable.Columns.Add(column);

      column = new DataColumn();
      column.ColumnName = "OutNotes";
      column.Caption = EmployeeForm_uGrid_neoUltraGridContracts_column_REMARKS;
      _myTable.Columns.Add(column);

      column = new DataColumn();
      column.ColumnName = "Flag";
      column.Caption = "Flag";
      _myTable.Columns.Add(column);

      //- Almacenamos referencias a los objetos que generan cada registro.

      column = new DataColumn();
      // Holds the entity behind each row. FormatContractsList hides this column.
      column.DataType = typeof(Orh_Emp_EmployeeInOut);
      column.ColumnName = "EmployeeInOut_Original";
      _myTable.Columns.Add(column);

      foreach(Orh_Emp_EmployeeInOut empInOut in empResult)
      {
        AddDataToTable_Contracts(empInOut,_myTable);

      }

      return _myTable;
    }

    private void AddDataToTable_Contracts(Orh_Emp_EmployeeInOut empInOut, DataTable myTable)
    {
      // Related entities are stored by ID so the drop-down value lists can show their text. Null
      // references and a missing DailyPercent leave the cell DBNull.
      Log.Write("EmployeeForm.AddDataToTable_Contracts");

      DataRow row = myTable.NewRow();

      row["EmployeeInOut_Original"] = empInOut;

      if (empInOut.InReason != null) 
        row["InReason"] = empInOut.InReason.ID;

      if (empInOut.OutReason != null) 
        row["OutReason"] = empInOut.OutReason.ID;

      if (empInOut.EmpContractType != null) 
        row["Type"] = empInOut.EmpContractType.ID;

      if (empInOut.EmpContractCenter != null) 
        row["Center"] = empInOut.EmpContractCenter.ID;

      if (empInOut.DailyPercent.HasValue) 
        row["DailyPercent"] = empInOut.DailyPercent;
      
      row["InDate"] = empInOut.InDate;

      row["OutDate"] = empInOut.OutDate;

      row["OutNotes"] = empInOut.OutNotes;

      // An empty Flag marks a loaded, unchanged row, as opposed to "A" for added and "X" for
      // marked for removal.
      row["Flag"] = "";

      myTable.Rows.Add(row);
    }

    private void FormatContractsList()
    {
      // Resets and configures the layout of the bound contracts grid. It relies on the column
      // names created in CreateDataTable_Contracts.
      Log.Write("EmployeeForm.FormatContractsList");

      //- Quitamos agrupamientos

      neoUltraGridContracts.Grid.DisplayLayout.ClearGroupByColumns();

      //- Ocultamos columnas que no interesan

      neoUltraGridContracts.SetHiddenColumns(
        new string[] { "Flag","EmployeeInOut_Original" },
        true);

      //- Configuramos las columnas
      neoUltraGridContracts.SetColumnsStyle(
        new string[] { "InReason", "Type", "Center", "OutReason" },
        ColumnStyle.DropDownList);

      // Both date columns use calendar editors, matching the calendar set on each new row.
      neoUltraGridContracts.SetColumnsStyle(
        new string[] { "InDate", "OutDate" },
        ColumnStyle.DropDownCalendar);
     
      // Binds each ID column to its value list, so the cell shows the item text while the value
      // stays an ID.
      neoUltraGridContracts.SetColumnsValueList(
        new string[] { "InReason" },
        _inReasonsItems);

      neoUltraGridContracts.SetColumnsValueList(
        new string[] { "Type" },
        _contractTypesItems);

      neoUltraGridContracts.SetColumnsValueList(
        new string[] { "Center" },
        _workCentersItems);

      neoUltraGridContracts.SetColumnsValueList(
        new string[] { "OutReason" },
        _outReasonsItems);

      // DailyPercent is edited as an integer and limited to the range 1 to 100 further down.
      neoUltraGridContracts.SetColumnsStyle(
        new string[] { "DailyPercent" },
        ColumnStyle.Integer);

      neoUltraGridContracts.SetGroupByColumns(
        new string[] { "InDate", "OutDate", "OutReason", "InReason", "OutNotes" },
        false);

      // Sin indicador de fila fija.                   
      neoUltraGridContracts.Grid.DisplayLayout.Override.FixedRowIndicator
        = FixedRowIndicator.None;

      // Establecemos multilines
      neoUltraGridContracts.ResetMultilineColumns();

      // Centres every visible column vertically, which matters because OutNotes is shown on
      // several lines.
      neoUltraGridContracts.SetColumnsVAlign(
        new string[] { "InDate", "InReason", "Type", "Center", 
          "OutDate", "OutReason", "OutNotes", "DailyPercent" }, 
        VAlign.Middle);

      neoUltraGridContracts.SetColumnsHAlign(
        new string[] { "InReason", "Type", "Center", "OutReason", "OutNotes" }, 
        HAlign.Left);

      neoUltraGridContracts.SetColumnsHAlign(
        new string[] { "InDate", "OutDate" }, 
        HAlign.Center);

      // Right-aligns the percentage, like numbers, while text columns are left-aligned and dates
      // centred.
      neoUltraGridContracts.Column("DailyPercent").CellAppearance.TextHAlign 
        = HAlign.Right;

      //-Establecemos la longitud máxima del campo de notas

      neoUltraGridContracts.Column("OutNotes").MaxLength = 500;

      //- Establecemos limites de fechas

      neoUltraGridContracts.Column("InDate").MaxValue = Program.MAXDATE;
      
      // Both date columns accept only dates between the application-wide limits Program.MINDATE
      // and Program.MAXDATE.
      neoUltraGridContracts.Column("InDate").MinValue = Program.MINDATE;

      neoUltraGridContracts.Column("OutDate").MaxValue = Program.MAXDATE;
      
      neoUltraGridContracts.Column("OutDate").MinValue = Program.MINDATE;

      //- Limites del % de jornada laboral

      neoUltraGridContracts.Column("DailyPercent").MaxValue = 100;

      // Lower bound of 1, so a percentage of zero is rejected by the column.
      neoUltraGridContracts.Column("DailyPercent").MinValue = 1;
      
      //- Autoredimensionamos las columnas para que se ajusten al texto

      neoUltraGridContracts.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

      neoUltraGridContracts.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(
        true,
        Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);

      //- Filtrados

      neoUltraGridContracts.ResetFilteredColumns();

      // Filtering is offered only on contract type and centre.
      neoUltraGridContracts.SetFilteredColumns(
        new string[] { "Type", "Center"},
        true);

      //- Configuramos las columnas multilinea
      neoUltraGridContracts.SetMultilineColumns(
        new string[] 
        { 
          "OutNotes" ,
        }, 3);

      //- Ordenamos por InDate
      if (neoUltraGridContracts.Rows.Count > 0)
      {
        // Sorting is applied only when there are rows. Any existing sort is cleared, then InDate
        // is added with the descending argument set to true.
        neoUltraGridContracts.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();
        if (!neoUltraGridContracts.Column("InDate").Band.SortedColumns.Exists("InDate"))
          neoUltraGridContracts.Column("InDate").Band.SortedColumns.Add("InDate", true);
      }
      
    }

    private void SetContractsModified()
    {
      // Marks the tab and the whole form as having unsaved changes. The added-row and delete paths
      // call it after changing a row.
      Log.Write("EmployeeForm.SetContractsModified");

      _contractsTabModified = true;

      SetTabNameModified(ultraTabControl1.Tabs["CONTRACTS"]);

      SetModified();
    }


    #endregion

  }
} //End of namespace Neo.forms.orh.employee
