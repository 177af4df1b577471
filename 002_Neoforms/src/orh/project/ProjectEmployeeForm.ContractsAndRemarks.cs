/*
 * Loads an employee's in/out contract records into a DataTable bound to neoUltraGridContracts,
 * styles that grid, tracks pending edits per row in a hidden Flag column, and writes them back
 * through Orh_Emp_EmployeeInOutDao; it also handles the remarks text box. SetContractsTabData
 * builds the table with CreateDataTable_Contracts and AddDataToTable_Contracts and then calls
 * FormatContractsList. UpdateContracts walks the rows by Flag and calls SetContractsTabData again
 * at the end, so the grid is rebuilt from what the database returns. Deletion only marks rows that
 * were already stored, and removes rows that never were. _settingContractsData and
 * _settingRemarksData are raised while the form changes data itself, and the Set...Modified
 * methods raise the tab and form modified state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using ZalnoTra;
using NeoUtils;
using Infragistics.Win;
using Activation = Infragistics.Win.UltraWinGrid.Activation;
using Infragistics.Shared;
using System.Drawing.Drawing2D;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeForm : Form
    {

        #region Translations
        /// <summary>
        /// Default texts for the messages and column captions used below; each is a plain instance
        /// field, not a constant. The two "Fecha" captions and the two "Motivo" captions are shared
        /// by the in and out columns, so those headers read the same and differ only by grid
        /// position.
        /// </summary>
        private string ProjectEmployeeForm_lbl_messageSaveError = "No se ha sido posible guardar los cambios"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.lbl_messageSaveError)
        private string ProjectEmployeeForm_uGrid_confirmDeleteMessage = "¿Está seguro que quiere eliminar la fila seleccionada?"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.uGrid_confirmDeleteMessage)
        private string ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_INDATE = "Fecha"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.uGrid_neoUltraGridContracts_column_INDATE)
        private string ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_INREASON = "Motivo"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.uGrid_neoUltraGridContracts_column_INREASON)
        private string ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_CONTRACT = "Contrato"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.uGrid_neoUltraGridContracts_column_CONTRACT)
        private string ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_CENTRE = "Centro"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.uGrid_neoUltraGridContracts_column_CENTRE)
        private string ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_OUTDATE = "Fecha"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.uGrid_neoUltraGridContracts_column_OUTDATE)
        private string ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_OUTREASON = "Motivo"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.uGrid_neoUltraGridContracts_column_OUTREASON)
        private string ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_REMARKS = "Observaciones"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.uGrid_neoUltraGridContracts_column_REMARKS)
        /// <summary>
        /// Appended after the save error text and ": " in the error box that UpdateContracts shows
        /// when any write fails.
        /// </summary>
        private string ProjectEmployeeForm_uGrid_neoUltraGridContracts_Header = "Contrato"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.uGrid_neoUltraGridContracts_Header)
        private string ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_DAILYPERCENT = "% Dedicacion"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.uGrid_neoUltraGridContracts_column_DAILYPERCENT)
        /// <summary>
        /// Shown by UpdateContracts when a row flagged "U" has an empty InDate; that row is then
        /// skipped and the loop carries on.
        /// </summary>
        private string ProjectEmployeeForm_str_strFillInDate = "Tiene que rellenar la fecha de antigüedad"; // (RaldaVo.Neo.Forms.orh.project.ProjectEmployeeForm.str_strFillInDate)
        #endregion



  
        /// <summary>
        /// Handles the grid's delete action on the selected rows after a Yes/No confirmation. Rows
        /// flagged "A" exist only in the grid and are removed outright. Every other row, including
        /// unchanged rows whose Flag is "", stays visible but is marked "X", so UpdateContracts
        /// deletes it from the database on save.
        /// </summary>
        private void neoUltraGridContracts_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectEmployeeForm.btnDeleteContracts_Click");
            // Held true for the whole deletion, the same guard SetContractsTabData raises while
            // rebinding; it is lowered after the block whether or not the user confirmed.
            _settingContractsData = true;
            

            List<UltraGridRow> rowsList = neoUltraGridContracts.GetSelectedRows();
            // The && short-circuits, so with no selected rows the confirmation box is never shown
            // and nothing changes.
            if (rowsList.Count > 0 && DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", ProjectEmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
            {
                foreach (UltraGridRow row in rowsList)
                {
                    // Flag values in this file: "" for a row loaded from the database, "A" for a
                    // new row, "U" for an edited stored row, and "X" for a stored row marked for
                    // deletion.
                    switch (row.Cells["Flag"].Text)
                    {
                        // Delete(false) removes the row without a further confirmation prompt from
                        // the grid. Since the row was never inserted, nothing is left for
                        // UpdateContracts to write.
                        case "A":
                            // Eliminamos la fila porque no se dio de alta a la tabla de la BBDD y no tenemos que guardar ningún cambio sobre ella
                            row.Delete(false);
                            break;
                        // The fall-through from "U" to default means a row loaded unchanged (Flag
                        // "") is treated exactly like an edited one. A row already flagged "X"
                        // also lands here and is simply marked again.
                        case "U":
                        default:
                            // Tratamos la fila como borrada, aplicamos efectos para indicar que ya no existe (tachado y deshabilitado)

                            // Por defecto aplicamos los efectos de borrado
                            neoUltraGridContracts.SetRowDeletedImage(row);
                            // Indicamos que tiene que irse a modificar
                            row.Cells["Flag"].Value = "X";

                            // Deshabilitamos todas las celdas sobre la que hemos aplicado borrado
                            foreach (UltraGridCell cell in row.Cells)
                            {
                                // Disabling every cell, Flag included, stops the struck-out row
                                // from being edited back into an "A" or "U" state before saving.
                                cell.Activation = Activation.Disabled;
                            }
                            // Pasamos los cambios
                            row.Update();

                            // Marcamos el tab con el flag de modificado para que se vuelvan a almacenar los cambios
                            SetContractsModified();
                            break;
                    }
                }
            }

            // Only here and in SetContractsTabData is the contracts guard lowered, so the guard is
            // clear again once deletion ends.
            _settingContractsData = false;
        }

        /// <summary>
        /// Seeds the value lists that FormatContractsList attaches to InReason, OutReason, Type and
        /// Center with a blank entry, so a cell can show no choice. The two reason lists get a
        /// blank added on every call. The contract type and work centre lists get one only when
        /// they are still empty.
        /// </summary>
        private void InitializeContractsTab()
        {
            Log.Write("ProjectEmployeeForm.InitializeContractsTab");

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

        /// <summary>
        /// Rebinds the grid to a fresh table read from the database and reapplies all layout. It
        /// runs on load and at the end of UpdateContracts, which discards any unsaved Flag marks.
        /// </summary>
        private void SetContractsTabData()
        {
            Log.Write("ProjectEmployeeForm.SetContractsTabData");

            // The guard stays up across the rebind and formatting, the same guard the delete
            // handler raises.
            _settingContractsData = true;
            neoUltraGridContracts.AutoResizeColumns = false;
            // AutoResizeColumns is switched off before binding; FormatContractsList later resizes
            // the columns itself against the visible rows.
            neoUltraGridContracts.DataSource = CreateDataTable_Contracts();
            FormatContractsList();
            _settingContractsData = false;
        }

        /// <summary>
        /// Reads every in/out record for _employee.ID and builds the table behind the contracts
        /// grid. The session is disposed once the list is fetched, so the rows are filled from the
        /// returned objects. An employee with no records yields a table that has all the columns
        /// and no rows.
        /// </summary>
        private DataTable CreateDataTable_Contracts()
        {
            Log.Write("ProjectEmployeeForm.CreateDataTable_Contracts");

            List<Orh_Emp_EmployeeInOut> empInOuts = new List<Orh_Emp_EmployeeInOut>();
            // The NHSession is created only to scope the DAO call; its variable is not used
            // otherwise.
            using (NHSession session = new NHSession())
            {
                Orh_Emp_EmployeeInOutDao eiodao = new Orh_Emp_EmployeeInOutDao();
                empInOuts = eiodao.ListByEmployee(_employee.ID);
            }

            // Columns with no DataType set default to String, so the dates, IDs and DailyPercent
            // are held in String-typed columns. Only OutReason and the original entity column set
            // a type explicitly.
            DataTable dt = new DataTable();
            DataColumn dc;

            #region Columnas

            dc = new DataColumn();
            dc.ColumnName = "InDate";
            dc.Caption = ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_INDATE;
            dt.Columns.Add(dc);
            
            dc = new DataColumn();
            dc.ColumnName = "InReason";
            dc.Caption = ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_INREASON;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Type";
            dc.Caption = ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_CONTRACT;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "DailyPercent";
            dc.Caption = ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_DAILYPERCENT;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Center";
            dc.Caption = ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_CENTRE;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "OutDate";
            dc.Caption = ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_OUTDATE;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "OutReason";
            dc.Caption = ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_OUTREASON;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "OutNotes";
            dc.Caption = ProjectEmployeeForm_uGrid_neoUltraGridContracts_column_REMARKS;
            dt.Columns.Add(dc);

            // Flag is empty for loaded rows; the delete handler sets "X", and UpdateContracts
            // reads it to choose insert, update or delete.
            dc = new DataColumn();
            dc.ColumnName = "Flag";
            dc.Caption = "Flag";
            dt.Columns.Add(dc);

            // Holds the loaded entity itself. UpdateContracts reads it back for "U" and "X" rows
            // so it can update or delete the stored record under its original key.
            dc = new DataColumn();
            dc.DataType = typeof(Orh_Emp_EmployeeInOut);
            dc.ColumnName = "EmployeeInOut_Original";
            dt.Columns.Add(dc);

            #endregion

            // Each record becomes one row, in the order ListByEmployee returns them.
            // FormatContractsList sorts on InDate afterwards.
            foreach (Orh_Emp_EmployeeInOut eio in empInOuts)
            {
                AddDataToTable_Contracts(eio,dt);
            }
            return dt;
        }

        /// <summary>
        /// Copies one in/out record into a new row. Related items are stored by their ID so the
        /// value lists can show their text. Any null reference or null DailyPercent leaves that
        /// cell DBNull, which UpdateContracts later reads back as null.
        /// </summary>
        private void AddDataToTable_Contracts(Orh_Emp_EmployeeInOut empInOut, DataTable myTable)
        {
            Log.Write("ProjectEmployeeForm.AddDataToTable_Contracts");

            DataRow Row = myTable.NewRow();
            // The original object is kept alongside the copied values. Edits to the visible cells
            // do not touch it until UpdateContracts copies them over.
            Row["EmployeeInOut_Original"] = empInOut;

            // Each ID is written only when its reference exists; a record with no InReason gets a
            // DBNull cell and matches no entry in the value list.
            if (empInOut.InReason != null)
            {
                Row["InReason"] = empInOut.InReason.ID;
            }
            if (empInOut.OutReason != null)
            {
                Row["OutReason"] = empInOut.OutReason.ID;
            }
            if (empInOut.EmpContractType != null)
            {
                Row["Type"] = empInOut.EmpContractType.ID;
            }
            if (empInOut.EmpContractCenter != null)
            {
                Row["Center"] = empInOut.EmpContractCenter.ID;
            }
            if (empInOut.DailyPercent != null)
            {
                Row["DailyPercent"] = empInOut.DailyPercent;
            }

            // InDate is assigned without a null check. UpdateContracts uses it as part of the
            // record key.
            Row["InDate"] = empInOut.InDate;
            Row["OutDate"] = empInOut.OutDate;
            Row["OutNotes"] = empInOut.OutNotes;

            // A loaded row starts with Flag "" ("unchanged"), so UpdateContracts ignores it
            // through its default case unless it is later marked.
            Row["Flag"] = "";

            myTable.Rows.Add(Row);
        }

        /// <summary>
        /// Applies the contracts grid layout: hidden columns, read-only mode for integrated
        /// employees, editors and value lists, alignment, limits, sizing, filters, sort and column
        /// order. It runs after every rebind, because a new DataSource brings back default column
        /// settings.
        /// </summary>
        private void FormatContractsList()
        {
            Log.Write("ProjectEmployeeForm.FormatContractsList");

            // Group-by is cleared first, so a grouping left from before the rebind does not carry
            // over to the new rows.
            neoUltraGridContracts.Grid.DisplayLayout.ClearGroupByColumns();

            // InReason, Type and OutReason are hidden, but they still get editors and value lists
            // below. Of the visible columns, only InDate, OutDate, Center, DailyPercent and
            // OutNotes are given a fixed position.
            neoUltraGridContracts.SetHiddenColumns(new string[] { "Flag", "EmployeeInOut_Original", "InReason", "Type", "OutReason" }, true);

            // IsIntegrated is nullable; null is treated the same as false and leaves the grid
            // editable.
            if (_employee.IsIntegrated != null)
            {
                if ((bool)_employee.IsIntegrated)
                {
                    // For an integrated employee every data column except DailyPercent is
                    // disabled, and the add and delete buttons are hidden.
                    neoUltraGridContracts.SetColumnsActivation(new string[] { "InDate", "InReason", "Type", "Center", "OutDate", "OutReason", "OutNotes" }, Activation.Disabled, true);
                    neoUltraGridContracts.ButtonAddVisible = false;
                    neoUltraGridContracts.ButtonDeleteVisible = false;
                }
            }


            #region Combos
            // The four code columns become drop-down lists backed by the value lists seeded in
            // InitializeContractsTab. The stored ID is shown as its list text.
            neoUltraGridContracts.SetColumnsStyle(new string[] { "InReason", "Type", "Center", "OutReason" }, ColumnStyle.DropDownList);
            neoUltraGridContracts.SetColumnsStyle(new string[] { "InDate", "OutDate" }, ColumnStyle.DropDownCalendar);

            neoUltraGridContracts.SetColumnsValueList(new string[] { "InReason" }, _inReasonsItems);
            neoUltraGridContracts.SetColumnsValueList(new string[] { "Type" }, _contractTypesItems);
            neoUltraGridContracts.SetColumnsValueList(new string[] { "Center" }, _workCentersItems);
            neoUltraGridContracts.SetColumnsValueList(new string[] { "OutReason" }, _outReasonsItems);
            
            #endregion

	        // DailyPercent gets an integer editor, and the group-by call turns off grouping on the
	        // two dates, both reasons and the notes.
	        neoUltraGridContracts.SetColumnsStyle(new string[]{"DailyPercent"}, ColumnStyle.Integer);
			neoUltraGridContracts.SetGroupByColumns(new string[]{"InDate", "OutDate", "OutReason", "InReason", "OutNotes"}, false);
			neoUltraGridContracts.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
			neoUltraGridContracts.ResetMultilineColumns();
			neoUltraGridContracts.SetColumnsVAlign(new string[]{"InDate", "InReason", "Type", "Center", "OutDate", "OutReason", "OutNotes", "DailyPercent"}, Infragistics.Win.VAlign.Middle);
			neoUltraGridContracts.SetColumnsHAlign(new string[]{"InReason", "Type", "Center", "OutReason", "OutNotes"}, Infragistics.Win.HAlign.Left);
			neoUltraGridContracts.SetColumnsHAlign(new string[]{"InDate", "OutDate"}, Infragistics.Win.HAlign.Center);
			// Right-aligning DailyPercent sets the appearance on that column after the band-wide
			// alignment calls.
			neoUltraGridContracts.Column("DailyPercent").CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right; 
	        neoUltraGridContracts.Column("OutNotes").MaxLength = 500;
	        neoUltraGridContracts.Column("InDate").MaxValue = Program.MAXDATE;
            neoUltraGridContracts.Column("InDate").MinValue = Program.MINDATE;
	        neoUltraGridContracts.Column("OutDate").MaxValue = Program.MAXDATE;
            neoUltraGridContracts.Column("OutDate").MinValue = Program.MINDATE;
            // The grid limits DailyPercent to 1..100, so 0 cannot be entered; an empty cell is
            // still allowed and is saved as null.
            neoUltraGridContracts.Column("DailyPercent").MaxValue = 100;
            neoUltraGridContracts.Column("DailyPercent").MinValue = 1;

            // ExtendLastColumn stretches the last visible column to fill the width. Columns are
            // sized from the visible rows only, so off-screen rows do not widen them.
            neoUltraGridContracts.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridContracts.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);

            neoUltraGridContracts.ResetFilteredColumns();
            neoUltraGridContracts.SetFilteredColumns(new string[]{"Type", "Center"}, true);
            neoUltraGridContracts.SetMultilineColumns(new string[] { "OutNotes" }, 3);
            // The sort is applied only when rows exist. Existing sorts are cleared so InDate is
            // the only sort key, and it is added with the descending argument true.
            if (neoUltraGridContracts.Rows.Count > 0)
            {
                neoUltraGridContracts.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();
                if (!neoUltraGridContracts.Column("InDate").Band.SortedColumns.Exists("InDate")) 
                    neoUltraGridContracts.Column("InDate").Band.SortedColumns.Add("InDate", true); 
                
            }

            // Fixes the visible order: in date, out date, centre, dedication percent and then
            // notes. The other visible columns follow.
            neoUltraGridContracts.Grid.DisplayLayout.Bands[0].Columns["InDate"].Header.VisiblePosition = 0;
            neoUltraGridContracts.Grid.DisplayLayout.Bands[0].Columns["OutDate"].Header.VisiblePosition = 1;
            neoUltraGridContracts.Grid.DisplayLayout.Bands[0].Columns["Center"].Header.VisiblePosition = 2;
            neoUltraGridContracts.Grid.DisplayLayout.Bands[0].Columns["DailyPercent"].Header.VisiblePosition = 3;
            neoUltraGridContracts.Grid.DisplayLayout.Bands[0].Columns["OutNotes"].Header.VisiblePosition = 4;
        }

        /// <summary>
        /// Marks the contracts tab as having unsaved changes: it sets _contractsTabModified, flags
        /// the "CONTRACTS" tab title and raises the form-wide modified state. The delete handler
        /// calls it when it marks a row "X".
        /// </summary>
        private void SetContractsModified()
        {
            Log.Write("ProjectEmployeeForm.SetContractsModified");

            _contractsTabModified = true;
            SetTabNameModified(this.ultraTabControl1.Tabs["CONTRACTS"]);
            SetModified();
        }

        /// <summary>
        /// Writes pending grid edits to the database, one row at a time according to Flag. Any
        /// failed insert, update or delete throws. The catch logs it and shows a single error box,
        /// and the rest of the rows are not processed. In every case the grid is then rebuilt from
        /// the database by SetContractsTabData.
        /// </summary>
        private void UpdateContracts()
        {
            Log.Write("ProjectEmployeeForm.UpdateContracts");
            // Group-by is cleared so that Rows holds only data rows.
            neoUltraGridContracts.Grid.DisplayLayout.ClearGroupByColumns();

            try
            {
                // All DAO calls below run inside this one session scope.
                using (new NHSession())
                {
                    Orh_Emp_EmployeeInOutDao eiodao = new Orh_Emp_EmployeeInOutDao();
                    Orh_Emp_EmployeeInOut empInOut;
                    Orh_Emp_EmployeeInOut.DomainObjectID empInOutID;
                    foreach (UltraGridRow row in neoUltraGridContracts.Rows)
                    {
                        // Rows with Flag "" (loaded and unchanged) fall to the default case and
                        // are not written.
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A": //ADD

                                // A new record's key is the employee ID plus the InDate parsed
                                // from the cell text. Two "A" rows with the same InDate would ask
                                // for the same key.
                                empInOutID = new Orh_Emp_EmployeeInOut.DomainObjectID(_employee.ID, Convert.ToDateTime(row.Cells["InDate"].Text));
                                empInOut = new Orh_Emp_EmployeeInOut(empInOutID);

                                empInOut.OutNotes = row.Cells["OutNotes"].Text;
                                // Each optional cell is read the same way: DBNull or an empty
                                // string becomes null, otherwise it is converted. For example, a
                                // Center cell holding "7" becomes a Gen_AdministrationItem built
                                // with ID 7, while a blank Center cell gives a null
                                // EmpContractCenter.
                                if ((DBNull.Value.Equals(row.Cells["OutDate"].Value)) || (String.IsNullOrEmpty(row.Cells["OutDate"].Value.ToString())))
                                {
                                    empInOut.OutDate = null;
                                }
                                else
                                {
                                    empInOut.OutDate = Convert.ToDateTime(row.Cells["OutDate"].Value);
                                }

                                if ((DBNull.Value.Equals(row.Cells["InReason"].Value)) || (String.IsNullOrEmpty(row.Cells["InReason"].Value.ToString())))
                                {
                                    empInOut.InReason = null;
                                }
                                else
                                {
                                    empInOut.InReason = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["InReason"].Value));
                                }
                                if ((DBNull.Value.Equals(row.Cells["OutReason"].Value)) || (String.IsNullOrEmpty(row.Cells["OutReason"].Value.ToString())))
                                {
                                    empInOut.OutReason = null;
                                }
                                else
                                {
                                    empInOut.OutReason = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["OutReason"].Value));
                                }
                                if ((DBNull.Value.Equals(row.Cells["Type"].Value)) || (String.IsNullOrEmpty(row.Cells["Type"].Value.ToString())))
                                {
                                    empInOut.EmpContractType = null;
                                }
                                else
                                {
                                    empInOut.EmpContractType = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Type"].Value));
                                }
                                if ((DBNull.Value.Equals(row.Cells["Center"].Value)) || (String.IsNullOrEmpty(row.Cells["Center"].Value.ToString())))
                                {
                                    empInOut.EmpContractCenter = null;
                                }
                                else
                                {
                                    empInOut.EmpContractCenter = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Center"].Value));
                                }
                                if ((DBNull.Value.Equals(row.Cells["DailyPercent"].Value)) || (String.IsNullOrEmpty(row.Cells["DailyPercent"].Value.ToString())))
                                {
                                    empInOut.DailyPercent = null;
                                }
                                else
                                {
                                    empInOut.DailyPercent = Convert.ToInt32(row.Cells["DailyPercent"].Value);
                                }
                                
                                // A null result from Insert counts as failure; the exception jumps
                                // to the catch below and skips the remaining rows.
                                if (eiodao.Insert(empInOut) == null)
                                {
                                    Log.Write("ProjectEmployeeForm.UpdateContracts: Adding inDate=" + empInOut.ID.InDate.ToString() + " empID=" + _employee.ID.ToString(), Log.ERROR);
                                    throw new Exception(ProjectEmployeeForm_lbl_messageSaveError);
                                }
                                else
                                {
                                    Log.Write("ProjectEmployeeForm.UpdateContracts: Added inDate=" + empInOut.ID.InDate.ToString() + " empID=" + _employee.ID.ToString());
                                }
                                break;
                            // Edits a stored record starting from the entity kept in
                            // EmployeeInOut_Original. An empty InDate makes the row skip saving
                            // and shows the fill-in message instead.
                            case "U": //UPDATE

                                empInOut = (Orh_Emp_EmployeeInOut)row.Cells["EmployeeInOut_Original"].Value;
                                if (!String.IsNullOrEmpty(row.Cells["InDate"].Value.ToString()))
                                {
                                    // InDate is part of the record key, so a changed in-date
                                    // cannot be updated in place. The old record is deleted under
                                    // its original key, and a new one is inserted under the
                                    // employee ID plus the new InDate, with all fields copied from
                                    // the row. If the date is unchanged, the kept entity is edited
                                    // and passed to Update.
                                    if (empInOut.InDate != Convert.ToDateTime(row.Cells["InDate"].Value))
                                    {
                                        // Al cambiar la fecha se debe de eliminar la entrada anterior en la BBDD.
                                        // Si no lo hacemos estamos creando una nueva entrada simplemente.
                                        if (!eiodao.Delete(empInOut))
                                        {
                                            Log.Write("ProjectEmployeeForm.UpdateContracts: Deleting inDate=" + empInOut.ID.InDate.ToString() + " empID=" + _employee.ID.ToString(), Log.ERROR);
                                            throw new Exception(ProjectEmployeeForm_lbl_messageSaveError);
                                        }
                                        else
                                        {
                                            Log.Write("ProjectEmployeeForm.UpdateContracts: Deleted inDate=" + empInOut.ID.InDate.ToString() + " empID=" + _employee.ID.ToString());
                                        }

                                        // The new key is parsed from the cell Text, while the
                                        // comparison above used the cell Value.
                                        empInOutID = new Orh_Emp_EmployeeInOut.DomainObjectID(_employee.ID, Convert.ToDateTime(row.Cells["InDate"].Text));
                                        empInOut = new Orh_Emp_EmployeeInOut(empInOutID);

                                        empInOut.OutNotes = row.Cells["OutNotes"].Text;
                                        if ((DBNull.Value.Equals(row.Cells["OutDate"].Value)) || (String.IsNullOrEmpty(row.Cells["OutDate"].Value.ToString())))
                                        {
                                            empInOut.OutDate = null;
                                        }
                                        else
                                        {
                                            empInOut.OutDate = Convert.ToDateTime(row.Cells["OutDate"].Value);
                                        }

                                        if ((DBNull.Value.Equals(row.Cells["InReason"].Value)) || (String.IsNullOrEmpty(row.Cells["InReason"].Value.ToString())))
                                        {
                                            empInOut.InReason = null;
                                        }
                                        else
                                        {
                                            empInOut.InReason = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["InReason"].Value));
                                        }
                                        if ((DBNull.Value.Equals(row.Cells["OutReason"].Value)) || (String.IsNullOrEmpty(row.Cells["OutReason"].Value.ToString())))
                                        {
                                            empInOut.OutReason = null;
                                        }
                                        else
                                        {
                                            empInOut.OutReason = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["OutReason"].Value));
                                        }
                                        if ((DBNull.Value.Equals(row.Cells["Type"].Value)) || (String.IsNullOrEmpty(row.Cells["Type"].Value.ToString())))
                                        {
                                            empInOut.EmpContractType = null;
                                        }
                                        else
                                        {
                                            empInOut.EmpContractType = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Type"].Value));
                                        }
                                        if ((DBNull.Value.Equals(row.Cells["Center"].Value)) || (String.IsNullOrEmpty(row.Cells["Center"].Value.ToString())))
                                        {
                                            empInOut.EmpContractCenter = null;
                                        }
                                        else
                                        {
                                            empInOut.EmpContractCenter = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Center"].Value));
                                        }
                                        if ((DBNull.Value.Equals(row.Cells["DailyPercent"].Value)) || (String.IsNullOrEmpty(row.Cells["DailyPercent"].Value.ToString())))
                                        {
                                            empInOut.DailyPercent = null;
                                        }
                                        else
                                        {
                                            empInOut.DailyPercent = Convert.ToInt32(row.Cells["DailyPercent"].Value);
                                        }

                                        if (eiodao.Insert(empInOut) == null)
                                        {
                                            Log.Write("ProjectEmployeeForm.UpdateContracts: Adding inDate=" + empInOut.ID.InDate.ToString() + " empID=" + _employee.ID.ToString(), Log.ERROR);
                                            throw new Exception(ProjectEmployeeForm_lbl_messageSaveError);
                                        }
                                        else
                                        {
                                            Log.Write("ProjectEmployeeForm.UpdateContracts: Added inDate=" + empInOut.ID.InDate.ToString() + " empID=" + _employee.ID.ToString());
                                        }
                                    }
                                    else
                                    {

                                        // Same-date edit: every editable field on the original
                                        // entity is overwritten from the row, so cleared cells
                                        // become null on the stored record.
                                        empInOut.OutNotes = row.Cells["OutNotes"].Text;
                                        if ((DBNull.Value.Equals(row.Cells["OutDate"].Value)) || (String.IsNullOrEmpty(row.Cells["OutDate"].Value.ToString())))
                                        {
                                            empInOut.OutDate = null;
                                        }
                                        else
                                        {
                                            empInOut.OutDate = Convert.ToDateTime(row.Cells["OutDate"].Value);
                                        }

                                        if ((DBNull.Value.Equals(row.Cells["InReason"].Value)) || (String.IsNullOrEmpty(row.Cells["InReason"].Value.ToString())))
                                        {
                                            empInOut.InReason = null;
                                        }
                                        else
                                        {
                                            empInOut.InReason = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["InReason"].Value));
                                        }
                                        if ((DBNull.Value.Equals(row.Cells["OutReason"].Value)) || (String.IsNullOrEmpty(row.Cells["OutReason"].Value.ToString())))
                                        {
                                            empInOut.OutReason = null;
                                        }
                                        else
                                        {
                                            empInOut.OutReason = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["OutReason"].Value));
                                        }
                                        if ((DBNull.Value.Equals(row.Cells["Type"].Value)) || (String.IsNullOrEmpty(row.Cells["Type"].Value.ToString())))
                                        {
                                            empInOut.EmpContractType = null;
                                        }
                                        else
                                        {
                                            empInOut.EmpContractType = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Type"].Value));
                                        }
                                        if ((DBNull.Value.Equals(row.Cells["Center"].Value)) || (String.IsNullOrEmpty(row.Cells["Center"].Value.ToString())))
                                        {
                                            empInOut.EmpContractCenter = null;
                                        }
                                        else
                                        {
                                            empInOut.EmpContractCenter = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Center"].Value));
                                        }
                                        if ((DBNull.Value.Equals(row.Cells["DailyPercent"].Value)) || (String.IsNullOrEmpty(row.Cells["DailyPercent"].Value.ToString())))
                                        {
                                            empInOut.DailyPercent = null;
                                        }
                                        else
                                        {
                                            empInOut.DailyPercent = Convert.ToInt32(row.Cells["DailyPercent"].Value);
                                        }
                                        // As with Insert, a null result from Update counts as
                                        // failure and raises the save error.
                                        if (eiodao.Update(empInOut) == null)
                                        {
                                            Log.Write("ProjectEmployeeForm.UpdateContracts: Updating inDate=" + empInOut.ID.InDate.ToString() + " empID=" + _employee.ID.ToString(), Log.ERROR);
                                            throw new Exception(ProjectEmployeeForm_lbl_messageSaveError);
                                        }
                                        else
                                        {
                                            Log.Write("ProjectEmployeeForm.UpdateContracts: Updated inDate=" + empInOut.ID.InDate.ToString() + " empID=" + _employee.ID.ToString());
                                        }

                                    }
                                }
                                else
                                {
                                    // Only informs the user. The row stays unsaved and is lost
                                    // when the grid is rebuilt at the end of this method.
                                    NeoMessage.ShowInfo("", ProjectEmployeeForm_str_strFillInDate);
                                }
                                break;
                            // Deletes the record loaded for this row using the kept entity. Rows
                            // added and then deleted before saving never get here, because the
                            // delete handler removes them.
                            case "X": //DELETE
                                empInOut = (Orh_Emp_EmployeeInOut)row.Cells["EmployeeInOut_Original"].Value;

                                if (!eiodao.Delete(empInOut))
                                {
                                    Log.Write("ProjectEmployeeForm.UpdateContracts: Deleting inDate=" + empInOut.ID.InDate.ToString() + " empID=" + _employee.ID.ToString(), Log.ERROR);
                                    throw new Exception(ProjectEmployeeForm_lbl_messageSaveError);
                                }
                                else
                                {
                                    Log.Write("ProjectEmployeeForm.UpdateContracts: Deleted inDate=" + empInOut.ID.InDate.ToString() + " empID=" + _employee.ID.ToString());
                                }
                                break;
                            // Covers Flag "" and any other value: nothing is written.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception is logged. The user sees only the generic save error followed
                // by the contracts header.
                Log.Write("ProjectEmployeeForm.UpdateContracts " + ex.ToString(), Log.ERROR);
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", ProjectEmployeeForm_lbl_messageSaveError + ": " + ProjectEmployeeForm_uGrid_neoUltraGridContracts_Header, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            // Runs after success and after failure alike, so the grid always shows what the
            // database now holds and every Flag is reset to "".
            SetContractsTabData();
        }

        /// <summary>
        /// Any text change, typed or set in code, goes through SetRemarksModified, which decides
        /// whether it counts as an edit.
        /// </summary>
        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {
            SetRemarksModified();
        }

        /// <summary>
        /// Loads _employee.Remarks into the text box. The guard is up during the assignment because
        /// setting Text raises TextChanged, which would otherwise mark the tab modified on load.
        /// </summary>
        private void SetRemarksData()
        {
            Log.Write("ProjectEmployeeForm.SetRemarksData");

            _settingRemarksData = true;
            txtRemarks.Text = _employee.Remarks;
            _settingRemarksData = false;
        }

        /// <summary>
        /// Marks the remarks tab and the form as modified, unless the change came from
        /// SetRemarksData. _remarksTabModified is only set to true here; this file never clears it.
        /// </summary>
        private void SetRemarksModified()
        {
            Log.Write("ProjectEmployeeForm.SetRemarksModified");

            if (!_settingRemarksData)
            {
                _remarksTabModified = true;
                SetTabNameModified(this.ultraTabControl1.Tabs["REMARKS"]);
                SetModified();
            }
        }

    }
}
