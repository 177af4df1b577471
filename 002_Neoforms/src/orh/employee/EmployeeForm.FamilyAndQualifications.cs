/*
 * Manages the family-relatives grid of the employee form and starts the flow for adding
 * qualifications. The relatives grid is filled from a DataTable built from the employee's
 * consolidated relatives, and each row keeps its loaded domain object in a hidden column. Add and
 * delete buttons and the qualifications cell handler record pending changes in a hidden Flag
 * column: "" for a loaded row, "A" for a new row, "U" for an edited row and "X" for a deleted row.
 * UpdateFamilyInfo later turns those flags into insert, update and delete calls and then reloads
 * the grid from the database. InitializeFamilyInfoTab must run before the grid is formatted,
 * because formatting attaches the value lists it builds.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using NeoUtils;
using ColumnStyle=Infragistics.Win.UltraWinGrid.ColumnStyle;
using Font=System.Drawing.Font;
using FormBorderStyle=System.Windows.Forms.FormBorderStyle;
using Image=System.Drawing.Image;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Neo.forms.orh.tree;
using IValueList=Infragistics.Win.IValueList;
using Log=integradbaccess.util.Log;

#endregion

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        #region Tab FamilyInfo

        /// <summary>
        /// Appends a blank relative row with default values and marks it "A" so that
        /// UpdateFamilyInfo inserts it on the next save. _settingFamilyInfoData is raised while the
        /// defaults are written and lowered at the end. The matching qualifications flag is what
        /// Qualifications_afterCellUpdateEvent checks to tell code-driven changes from user edits.
        /// The sort on Type is cleared first so that the new row stays where it was added and does
        /// not jump to its sorted position as its Type is filled in.
        /// </summary>
        private void btnAddFamilyInfo_Click(object sender, EventArgs e)
            {
            Log.Write("EmployeeForm.btnAddFamilyInfo_Click", Log.DEBUG);
            _settingFamilyInfoData = true;

            // Quita la ordenación para cada nuevo relativo
            neoUltraGridFamilyInfo.Column("Type").Band.SortedColumns.Clear();
            // Añade una fila
            UltraGridRow newRow = neoUltraGridFamilyInfo.AddRow();
            // Muestra símbolo de row added
            neoUltraGridFamilyInfo.SetRowAddedImage(newRow);
            // Por defecto, en primer tipo
            newRow.Cells["Type"].DroppedDown = true;
            // The first item in the relation value list has data value 1, so every new row starts
            // with that relation type. Setting DroppedDown first opens the list so the user can
            // change it at once.
            newRow.Cells["Type"].Value = _familyRelativeTypeItems.ValueListItems[0].DataValue;
            // Por defecto sin minusvalía
            newRow.Cells["Handicap"].Value = 0;
            // Por defecto no aplica IRPF
            newRow.Cells["IRPF"].Value = 0;
            // Por defecto como género sale Hombre
            newRow.Cells["Gender"].Value = 'M';
            // "A" tells the delete button to drop this row outright and tells UpdateFamilyInfo to
            // insert it. It does not need the hidden original object, which stays empty for new
            // rows.
            newRow.Cells["Flag"].Value = "A";

            // Cambió el Tab
            SetFamilyInfoModified();

            _settingFamilyInfoData = false;
            }

        /// <summary>
        /// After a Yes/No confirmation, removes the selected relatives. The result depends on each
        /// row's Flag. A row still marked "A" exists only in the grid, so it is removed at once.
        /// Any other row, including one already marked "U", is kept but re-flagged "X" and locked,
        /// so that the next save deletes it instead of updating it. Nothing happens when no row is
        /// selected or the user answers No.
        /// </summary>
        private void btnDeleteFamilyInfo_Click(object sender, EventArgs e)
            {
            Log.Write("EmployeeForm.btnDeleteFamilyInfo_Click", Log.DEBUG);
            _settingFamilyInfoData = true;

            List<UltraGridRow> selectedRows = neoUltraGridFamilyInfo.GetSelectedRows();
            // Si no seleccionaron ninguna fila no sigue
            if (selectedRows.Count > 0)
                {
                DialogResult result;

                // Pregunta si quiere borrar el/los relativo/s seleccionado/s
                result = NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmDeleteMessage,
                                         this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                    {
                    foreach (UltraGridRow selectedRow in selectedRows)
                        {
                        // Si se habia añadido en la tabla (sin llegar a la BBDD) se elimina sin más
                        switch (selectedRow.Cells["Flag"].Text)
                            {
                            case "A":
                                // Delete(false) removes the row without the grid's own
                                // confirmation prompt, because the user has already confirmed
                                // above.
                                selectedRow.Delete(false);
                                break;

                            default:
                                // Marca la fila para eliminar de la BBDD con próximo Save.
                                neoUltraGridFamilyInfo.SetRowDeletedImage(selectedRow);
                                // The row stays visible with a deleted image and disabled cells so
                                // the user cannot edit it further. Update() commits the Flag
                                // change to the underlying DataTable row, where UpdateFamilyInfo
                                // will read "X" and call the DAO's Delete with the stored original
                                // object.
                                selectedRow.Cells["Flag"].Value = "X";
                                foreach (UltraGridCell cell in selectedRow.Cells)
                                    {
                                    // Desactiva edición de las celdas
                                    cell.Activation = Activation.Disabled;
                                    }
                                // Mantiene el dato en la lista para saber que hay que eliminar al hacer Save
                                selectedRow.Update();

                                // Cambió el Tab
                                SetFamilyInfoModified();
                                break;
                            }
                        }
                    }
                }

            _settingFamilyInfoData = false;
            }

        /// <summary>
        /// Writes the relatives grid to the Excel file chosen in the save dialog and offers to open
        /// it. Cancelling the dialog does nothing.
        /// </summary>
        private void btnExportFamilyInfo_Click(object sender, EventArgs e)
            {
            Log.Write("EmployeeForm.btnExportFamilyInfo_Click", Log.DEBUG);
            _settingFamilyInfoData = true;

            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
                {
                // The wait cursor is increased here and decreased after the try/catch. Because the
                // catch does not rethrow, the decrease runs on both the success and the failure
                // paths.
                Program.IncWaitCursor();

                try
                    {
                    // Exporta fichero Excel
                    neoUltraGridFamilyInfo.ExportToExcel(saveExcelDialog.FileName);
                    // Pregunta si quiere abrirlo
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) ==
                        DialogResult.Yes)
                        {
                        // Lo abre
                        if (File.Exists(saveExcelDialog.FileName))
                            {
                            // Starts a process with the exported file name as its target. This is
                            // only attempted after confirming that the file exists on disk.
                            var proceso = new System.Diagnostics.Process {StartInfo = {FileName = saveExcelDialog.FileName}};
                            proceso.Start();
                            }
                        }
                    }
                catch
                    {
                    // Any exception from the export or from opening the file ends here with one
                    // generic export error message. The exception details are not shown or logged.
                    NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
                    }

                Program.DecWaitCursor();
                }

            _settingFamilyInfoData = false;
            }

        /// <summary>
        /// Builds the value lists that the relatives grid uses as drop-downs; FormatFamilyInfoList
        /// attaches them. The lists map stored values to display captions: relation types 1 to 7,
        /// gender 'M' and 'F', handicap values 0, 33, 65 and 133, and IRPF values 0, 2 and 1. Items
        /// are listed in the order they are added.
        /// </summary>
        private void InitializeFamilyInfoTab()
            {
            Log.Write("EmployeeForm.InitializeFamilyInfoTab", Log.DEBUG);

            // Tipo de Relación familiar
            _familyRelativeTypeItems = new ValueList();
            // The data value of each item is the integer stored in the relative's Type. The first
            // entry, 1, is also the default used by btnAddFamilyInfo_Click.
            _familyRelativeTypeItems.ValueListItems.Add(1, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeCouple);
            _familyRelativeTypeItems.ValueListItems.Add(2, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeFather);
            _familyRelativeTypeItems.ValueListItems.Add(3, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeMother);
            _familyRelativeTypeItems.ValueListItems.Add(4, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeCompanion);
            _familyRelativeTypeItems.ValueListItems.Add(5, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeChildrenCompanion);
            _familyRelativeTypeItems.ValueListItems.Add(6, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeChildren);
            _familyRelativeTypeItems.ValueListItems.Add(7, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeBrother);

            // TipoGénero
            _genderTypeItems = new ValueList();
            // Gender keys are chars, which matches the 'M' default written by the add button and
            // the Convert.ToChar done on save.
            _genderTypeItems.ValueListItems.Add('M', EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_GenderMale);
            _genderTypeItems.ValueListItems.Add('F', EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_GenderFemale);

            // +33%, +65%
            _handicapItems = new ValueList();
            // Handicap keys are the integers saved to the relative's Handicap field. 0 is the
            // default for new rows.
            _handicapItems.ValueListItems.Add(0, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap0);
            _handicapItems.ValueListItems.Add(33, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap33);
            _handicapItems.ValueListItems.Add(65, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap65);
            _handicapItems.ValueListItems.Add(133, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap133);

            // IRPF
            this._irpfItems = new ValueList();
            // IRPF items are added with value 2 before value 1, so the drop-down shows them in
            // that order regardless of their numbers.
            this._irpfItems.ValueListItems.Add(0, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfNotImportant);
            this._irpfItems.ValueListItems.Add(2, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfMedium);
            this._irpfItems.ValueListItems.Add(1, EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfEntire);

            // Vacio para borrar un valor
            _nacionalityItems.ValueListItems.Add("", "");
            // An empty entry is appended to the nationality, IRPF, handicap and gender lists so
            // the user can clear those cells. UpdateFamilyInfo treats an empty string like DBNull
            // and saves null for the nullable fields. The relation type list gets no empty entry,
            // so Type always holds a value. _nacionalityItems is not created here, so it must
            // already exist before this method runs.
            _irpfItems.ValueListItems.Add("", "");
            _handicapItems.ValueListItems.Add("", "");
            _genderTypeItems.ValueListItems.Add("", "");
            }

        /// <summary>
        /// Reloads the relatives grid from the database and reapplies its formatting. It is used
        /// for the initial load and again at the end of UpdateFamilyInfo, where it wipes out the
        /// row images and flags left by the previous edits.
        /// </summary>
        private void SetFamilyInfoTabData()
            {
            Log.Write("EmployeeForm.SetFamilyInfoTabData", Log.DEBUG);
            _settingFamilyInfoData = true;

            // Replacing the DataSource drops every pending "A", "U" and "X" row, because the new
            // table is built fresh with all flags set to "".
            neoUltraGridFamilyInfo.DataSource = CreateDataTable_FamilyInfo();
            // Formatea lista
            FormatFamilyInfoList();

            _settingFamilyInfoData = false;
            }

        /// <summary>
        /// Reads the employee's relatives inside an NHSession and builds a DataTable with one row
        /// per relative whose IsNotConsolidated is false. Every column except the last is created
        /// without a DataType, so it holds strings. The last column is typed as the relative entity
        /// and holds the loaded object, which UpdateFamilyInfo later modifies or deletes. An
        /// employee with no relatives yields an empty table that still has all its columns.
        /// </summary>
        private DataTable CreateDataTable_FamilyInfo()
            {
            Log.Write("EmployeeForm.CreateDataTable_FamilyInfo", Log.DEBUG);

            List<integradbaccess.Domain.Orh_Emp_EmployeeRelative> employeeRelatives = new List<Orh_Emp_EmployeeRelative>();
            // Abre session
            using (new NHSession())
                {
                // Recoge los relativos del empleado
                Orh_Emp_EmployeeRelativeDao myOrh_Emp_EmployeeRelativeDao = new Orh_Emp_EmployeeRelativeDao();
                // The session is disposed as soon as the list is read. The objects it returns
                // outlive it and are later passed to Update or Delete inside the separate session
                // opened by UpdateFamilyInfo.
                employeeRelatives = myOrh_Emp_EmployeeRelativeDao.GetEmployeeRelatives(_empleado.ID, false, false);
                }

            #region Crea DataTable e inserta datos

            // The column order set below is the order the grid receives. The fifteen entries of
            // columnsWidth in FormatFamilyInfoList match these fifteen columns in count.
            DataTable myTable = new DataTable();

            // Type
            DataColumn myColumn = new DataColumn();
            myColumn.ColumnName = "Type";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_TYPE;
            myTable.Columns.Add(myColumn);

            // Name
            myColumn = new DataColumn();
            myColumn.ColumnName = "Name";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAME;
            myTable.Columns.Add(myColumn);

            // Surame
            myColumn = new DataColumn();
            myColumn.ColumnName = "Surname";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_SURNAME;
            myTable.Columns.Add(myColumn);

            // Nacionality1
            myColumn = new DataColumn();
            myColumn.ColumnName = "Nacionality1";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAC1;
            myTable.Columns.Add(myColumn);

            // Nacionality2
            myColumn = new DataColumn();
            myColumn.ColumnName = "Nacionality2";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAC2;
            myTable.Columns.Add(myColumn);

            // CardID
            myColumn = new DataColumn();
            myColumn.ColumnName = "DNI";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_CARDID;
            myTable.Columns.Add(myColumn);

            // Gender
            myColumn = new DataColumn();
            myColumn.ColumnName = "Gender";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_SEX;
            myTable.Columns.Add(myColumn);

            // BirthDate
            myColumn = new DataColumn();
            myColumn.ColumnName = "BirthDate";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHDATE;
            myTable.Columns.Add(myColumn);

            // BirthPlace
            myColumn = new DataColumn();
            myColumn.ColumnName = "BirthPlace";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHPLACE;
            myTable.Columns.Add(myColumn);

            // BirthCountry
            myColumn = new DataColumn();
            myColumn.ColumnName = "BirthCountry";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHCOUNTRY;
            myTable.Columns.Add(myColumn);

            // AdoptionDate
            myColumn = new DataColumn();
            myColumn.ColumnName = "AdoptionDate";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_ADOPTIONDATE;
            myTable.Columns.Add(myColumn);

            // Handicap
            myColumn = new DataColumn();
            myColumn.ColumnName = "Handicap";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_HANDICAP;
            myTable.Columns.Add(myColumn);

            // IRPFApplication
            myColumn = new DataColumn();
            myColumn.ColumnName = "IRPF";
            myColumn.Caption = EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_IRPF;
            myTable.Columns.Add(myColumn);

            // Flag
            myColumn = new DataColumn();
            myColumn.ColumnName = "Flag";
            myColumn.Caption = "Flag";
            myTable.Columns.Add(myColumn);

            // Orh_Emp_EmployeeRelative - integradbaccess.Domain.Orh_Emp_EmployeeRelative
            myColumn = new DataColumn();
            // This is the only typed column. It keeps the entity itself, not a copy of its fields,
            // so a "U" save writes to the same object that was loaded.
            myColumn.DataType = typeof (integradbaccess.Domain.Orh_Emp_EmployeeRelative);
            myColumn.ColumnName = "EmployeeRelatives_Original";
            myTable.Columns.Add(myColumn);

            // Relatives with IsNotConsolidated set are left out of the grid entirely. Because they
            // never appear as rows, they are never updated or deleted from this tab.
            foreach (integradbaccess.Domain.Orh_Emp_EmployeeRelative rel in employeeRelatives)
                {
                // Solo mira si no es relativo temporal
                if (rel.IsNotConsolidated == false)
                    {
                    AddDataToTable_FamilyInfo(rel, myTable);
                    }
                }

            #endregion Crea DataTable e inserta datos

            return myTable;
            }

        /// <summary>
        /// Copies one relative into a new table row. Nationalities are stored by the ID of their
        /// item, to match the nationality value list, and are left as DBNull when the relative has
        /// none. DataRow column lookup by name ignores case, so "SurName" resolves to the Surname
        /// column. Flag is set to "" to mark the row as loaded and unchanged; UpdateFamilyInfo
        /// ignores such rows.
        /// </summary>
        private void AddDataToTable_FamilyInfo(integradbaccess.Domain.Orh_Emp_EmployeeRelative relative,
                                               DataTable myTable)
            {
            Log.Write("EmployeeForm.AddDataToTable_FamilyInfo", Log.DEBUG);

            DataRow row = myTable.NewRow();

            // Orh_Emp_EmployeeRelative
            row["EmployeeRelatives_Original"] = relative;
            // TIPO
            row["Type"] = relative.Type;
            // NOMBRE
            row["Name"] = relative.Name;
            // APELLIDOS
            row["SurName"] = relative.Surname;
            // NACIONALIDAD 1
            if (relative.Nacionality1 != null)
                {
                // Leaving the cell unset keeps it DBNull, which the save path reads back as a null
                // nationality.
                row["Nacionality1"] = relative.Nacionality1.ID;
                }
            // NACIONALIDAD 2
            if (relative.Nacionality2 != null)
                {
                row["Nacionality2"] = relative.Nacionality2.ID;
                }
            // DNI
            row["DNI"] = relative.CardID;
            // NAC
            row["Gender"] = relative.Gender;
            // FECHA NACIMIENTO
            row["BirthDate"] = relative.BirthDate;
            // LUGAR NACIMIENTO
            row["BirthPlace"] = relative.BirthPlace;
            // PAIS NACIMIENTO
            row["BirthCountry"] = relative.BirthCountry;
			// FECHA ADOPCIÓN
			row["AdoptionDate"] = relative.AdoptionDate;
            // +33%, +65%
            row["Handicap"] = relative.Handicap;
            // IRPF
            row["IRPF"] = relative.IRPFApplication;

            // FLAG
            row["Flag"] = "";

            // Añade la fila
            myTable.Rows.Add(row);
            }

        /// <summary>
        /// Applies display rules to the relatives grid after each rebind. It clears grouping, hides
        /// the bookkeeping columns, and sets date and validated drop-down styles. It then binds the
        /// value lists from InitializeFamilyInfoTab, sets text length and date limits and
        /// alignment, and sorts by Type. These settings must be reapplied after
        /// SetFamilyInfoTabData replaces the DataSource.
        /// </summary>
        private void FormatFamilyInfoList()
            {
            Log.Write("EmployeeForm.FormatFamilyInfoList", Log.DEBUG);

            // Borra posibles agrupaciones realizadas en ultragrid
            neoUltraGridFamilyInfo.Grid.DisplayLayout.ClearGroupByColumns();

            #region Columnas escondidas

            // Oculta columnas
            string[] cols = {"Flag", "EmployeeRelatives_Original"};
            // Flag and the stored original object are hidden but stay in the row, because the add,
            // delete, save and qualifications code reads them.
            neoUltraGridFamilyInfo.SetHiddenColumns(cols, true);

            #endregion Columnas escondidas

            #region Columnas Estilos

            //Primero las que quiero especial
            string[] cols4 = {"BirthDate", "AdoptionDate"};
            // Date style is set on the two date columns before the drop-down style is given to the
            // coded columns, so each column ends up with exactly one of the two styles.
            neoUltraGridFamilyInfo.SetColumnsStyle(cols4, ColumnStyle.Date);
            // Ahora el estilo por defecto del resto
            string[] cols2 = {"Type", "Nacionality1", "Nacionality2", "Gender", "Handicap", "IRPF"};
            // DropDownValidate limits these columns to values in their value lists. For this
            // reason the lists built in InitializeFamilyInfoTab include an empty entry wherever a
            // field may be cleared.
            neoUltraGridFamilyInfo.SetColumnsStyle(cols2, ColumnStyle.DropDownValidate);

            #endregion Columnas Estilos

            #region Valuelists

            // Tipo de relacion
            string[] cols3 = {"Type"};
            // Relation type cells show the caption of the matching item from
            // _familyRelativeTypeItems while holding its integer value.
            neoUltraGridFamilyInfo.SetColumnsValueList(cols3, _familyRelativeTypeItems);
            // Nacionalidad 1 y 2
            string[] cols7 = {"Nacionality1"};
            // Both nationality columns share one value list, so they offer the same choices and
            // the same empty entry.
            neoUltraGridFamilyInfo.SetColumnsValueList(cols7, _nacionalityItems);
            string[] cols8 = {"Nacionality2"};
            neoUltraGridFamilyInfo.SetColumnsValueList(cols8, _nacionalityItems);
            // Sexo
            string[] cols9 = {"Gender"};
            neoUltraGridFamilyInfo.SetColumnsValueList(cols9, _genderTypeItems);
            // Handicap
            string[] cols10 = {"Handicap"};
            neoUltraGridFamilyInfo.SetColumnsValueList(cols10, _handicapItems);
            // IRPF
            string[] cols11 = {"IRPF"};
            neoUltraGridFamilyInfo.SetColumnsValueList(cols11, _irpfItems);

            #endregion Valuelists

            #region Propiedades columnas

            // Indicador fila que se añade
            neoUltraGridFamilyInfo.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.Button;

            // Máximo caracteres
            neoUltraGridFamilyInfo.Column("Name").MaxLength = 50;
            // These limits cap what the user can type into the text columns. The values then go
            // straight into the entity's string fields on save.
            neoUltraGridFamilyInfo.Column("Surname").MaxLength = 80;
            neoUltraGridFamilyInfo.Column("DNI").MaxLength = 30;
            neoUltraGridFamilyInfo.Column("BirthPlace").MaxLength = 50;
            neoUltraGridFamilyInfo.Column("BirthCountry").MaxLength = 50;

            // Date Bounds
            neoUltraGridFamilyInfo.Column("BirthDate").MaxValue = Program.MAXDATE;
            // Both date columns accept only dates between Program.MINDATE and Program.MAXDATE.
            neoUltraGridFamilyInfo.Column("BirthDate").MinValue = Program.MINDATE;
            neoUltraGridFamilyInfo.Column("AdoptionDate").MaxValue = Program.MAXDATE;
            neoUltraGridFamilyInfo.Column("AdoptionDate").MinValue = Program.MINDATE;
            // Establece wordwrap de celda según tamaño contenido
            neoUltraGridFamilyInfo.ResetMultilineColumns();
            // A todas las celdas les ponemos alineacion vertical centro
            string[] colsCenter =
                    {
                    "Type", "Name", "Surname", "Gender", "Handicap", "DNI", "IRPF", "BirthDate",
                    "BirthPlace", "AdoptionDate", "Nacionality1", "Nacionality2"
                    };
            // All visible columns are centred vertically so multiline cells line up with
            // single-line ones in the same row.
            neoUltraGridFamilyInfo.SetColumnsVAlign(colsCenter, VAlign.Middle);
            // Alineación horizontal de columnas QUE NO SON MULTILINEAS, multilineales predefinidas a la izquierda
            string[] cols12 = {"Gender", "Handicap", "BirthDate", "AdoptionDate", "IRPF"};
            // Short coded and date columns are centred horizontally. The free-text and list
            // columns below are aligned left.
            neoUltraGridFamilyInfo.SetColumnsHAlign(cols12, HAlign.Center);
            string[] cols13 = {"Type", "Name", "Surname", "Nacionality1", "Nacionality2", "DNI", "BirthPlace"};
            neoUltraGridFamilyInfo.SetColumnsHAlign(cols13, HAlign.Left);

            #endregion Propiedades columnas

            // Ordenamiento por Type
            neoUltraGridFamilyInfo.Column("Type").Band.SortedColumns.Add("Type", false);

            // Make columns visually pretty
            int[] columnsWidth = {10, 10, 15, 10, 10, 10, 8, 10, 10, 10, 10, 10, 10, 0, 0};
            // Sort is ascending by Type, because the second argument of SortedColumns.Add is
            // "descending". The last two widths are 0, which lines up with the two hidden columns
            // when read in table order.
            neoUltraGridFamilyInfo.ColumnWidths = columnsWidth;
            }

        /// <summary>
        /// Records that the family tab has unsaved changes in three places: the
        /// _familyInfoTabModified field, the tab caption's appearance and the form-wide modified
        /// state set by SetModified. It is called once per add and once per row that is marked
        /// deleted.
        /// </summary>
        private void SetFamilyInfoModified()
            {
            Log.Write("EmployeeForm.SetFamilyInfoModified", Log.DEBUG);
            // Marca como modificado
            _familyInfoTabModified = true;
            // Cambia apariencia del nombre del Tab
            SetTabNameModified(ultraTabControl1.Tabs["FAMILYINFO"]);
            // Hay cambios que guardar
            SetModified();
            }

        #endregion Tab FamilyInfo

        #region DataBase Methods

        #region Tab FamilyInfo

        /// <summary>
        /// Saves the pending relative changes in one NHSession by walking the grid rows and acting
        /// on each Flag. "A" builds and inserts a new relative for _empleado, "U" copies the cells
        /// back into the stored original object and updates it, and "X" deletes the stored object.
        /// Rows flagged "" match no case and are skipped. The first DAO failure or conversion error
        /// stops the loop and shows a save error. Rows handled before it are not rolled back here.
        /// The grid is then always reloaded from the database.
        /// </summary>
        private void UpdateFamilyInfo()
            {
            Log.Write("EmployeeForm.UpdateFamilyInfo", Log.DEBUG);

            // Borra posibles agrupaciones realizadas en ultragrid
            neoUltraGridFamilyInfo.Grid.DisplayLayout.ClearGroupByColumns();

            // Grouping is cleared before iterating so that Rows yields the data rows themselves
            // rather than group-by rows, which do not have the Flag cell read below.
            try
                {
                // Abre session Hibernate
                using (new NHSession())
                    {
                    // Recorre las filas del grid
                    foreach (UltraGridRow row in neoUltraGridFamilyInfo.Rows)
                        {
                        // A row deleted after being edited carries "X", not "U", because the
                        // delete button overwrites the flag. Such a row is deleted and never
                        // updated.
                        switch (row.Cells["Flag"].Text)
                            {
                            // Nueva fila, habrá que añadir
                            case "A":
                                // Clave primeria -
                                Orh_Emp_EmployeeRelative.DomainObjectID myOrh_Emp_EmployeeRelativeID =
                                        new Orh_Emp_EmployeeRelative.DomainObjectID(false);
                                // Creación del objeto
                                Orh_Emp_EmployeeRelative myOrh_Emp_EmployeeRelative =
                                        new Orh_Emp_EmployeeRelative(myOrh_Emp_EmployeeRelativeID);
                                // Type has no empty value-list entry and is filled in when the row
                                // is added, so it is converted without a null check.
                                myOrh_Emp_EmployeeRelative.Type = Convert.ToInt32(row.Cells["Type"].Value);
                                myOrh_Emp_EmployeeRelative.Name = row.Cells["Name"].Text;
                                myOrh_Emp_EmployeeRelative.Surname = row.Cells["SurName"].Text;
                                // The nullable fields check for both DBNull and an empty string.
                                // DBNull appears when the cell was never set, and "" appears when
                                // the user picks the empty value-list entry. Either one saves as
                                // null. Any other value is converted; for example a nationality
                                // cell holding "12" becomes an item with ID 12.
                                if (DBNull.Value.Equals(row.Cells["Nacionality1"].Value) || string.IsNullOrEmpty(row.Cells["Nacionality1"].Value.ToString()))
                                    {
                                    myOrh_Emp_EmployeeRelative.Nacionality1 = null;
                                    }
                                else
                                    {
                                    myOrh_Emp_EmployeeRelative.Nacionality1 =
                                            new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Nacionality1"].Value));
                                    }
                                if (DBNull.Value.Equals(row.Cells["Nacionality2"].Value) || string.IsNullOrEmpty(row.Cells["Nacionality2"].Value.ToString()))
                                    {
                                    myOrh_Emp_EmployeeRelative.Nacionality2 = null;
                                    }
                                else
                                    {
                                    myOrh_Emp_EmployeeRelative.Nacionality2 =
                                            new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Nacionality2"].Value));
                                    }
                                myOrh_Emp_EmployeeRelative.CardID = row.Cells["DNI"].Text;
                                // Convert.ToChar needs a value with exactly one character, such as
                                // 'M' or "F". An empty or longer value throws, and the save ends
                                // in the catch block below.
                                myOrh_Emp_EmployeeRelative.Gender = Convert.ToChar(row.Cells["Gender"].Value);
                                if (DBNull.Value.Equals(row.Cells["BirthDate"].Value) || string.IsNullOrEmpty(row.Cells["BirthDate"].Value.ToString()))
                                    {
                                    myOrh_Emp_EmployeeRelative.BirthDate = null;
                                    }
                                else
                                    {
                                    myOrh_Emp_EmployeeRelative.BirthDate = Convert.ToDateTime(row.Cells["BirthDate"].Value);
                                    }
                                if (DBNull.Value.Equals(row.Cells["AdoptionDate"].Value) || string.IsNullOrEmpty(row.Cells["AdoptionDate"].Value.ToString()))
                                    {
                                    myOrh_Emp_EmployeeRelative.AdoptionDate = null;
                                    }
                                else
                                    {
                                    myOrh_Emp_EmployeeRelative.AdoptionDate = Convert.ToDateTime(row.Cells["AdoptionDate"].Value);
                                    }
                                myOrh_Emp_EmployeeRelative.BirthPlace = row.Cells["BirthPlace"].Text;
                                myOrh_Emp_EmployeeRelative.BirthCountry = row.Cells["BirthCountry"].Text;
                                if (DBNull.Value.Equals(row.Cells["Handicap"].Value) || string.IsNullOrEmpty(row.Cells["Handicap"].Value.ToString()))
                                    {
                                    myOrh_Emp_EmployeeRelative.Handicap = null;
                                    }
                                else
                                    {
                                    myOrh_Emp_EmployeeRelative.Handicap = Convert.ToInt32(row.Cells["Handicap"].Value);
                                    }
                                if (DBNull.Value.Equals(row.Cells["IRPF"].Value) || string.IsNullOrEmpty(row.Cells["IRPF"].Value.ToString()))
                                    {
                                    myOrh_Emp_EmployeeRelative.IRPFApplication = null;
                                    }
                                else
                                    {
                                    myOrh_Emp_EmployeeRelative.IRPFApplication = Convert.ToInt32(row.Cells["IRPF"].Value);
                                    }
                                // New relatives are saved as not deleted and linked to the current
                                // employee only through an Employee object created from
                                // _empleado.ID.
                                myOrh_Emp_EmployeeRelative.IsDeleted = false;
                                // Empleado al que asignar el relative
                                myOrh_Emp_EmployeeRelative.Employee = new Orh_Emp_Employee(_empleado.ID);
                                // INSERTA
                                Orh_Emp_EmployeeRelativeDao myOrh_Emp_EmployeeRelativeDao0 = new Orh_Emp_EmployeeRelativeDao();
                                // Si hay que actualizar el registro da error salta a catch
                                if (myOrh_Emp_EmployeeRelativeDao0.Insert(myOrh_Emp_EmployeeRelative) == null)
                                    {
                                    // A null result from Insert counts as failure. It is logged
                                    // with the relative and employee IDs, and the thrown exception
                                    // stops the rest of the loop.
                                    Log.Write("EmployeeForm.UpdateFamilyInfo: Adding relativeID=" + myOrh_Emp_EmployeeRelative.RelativeID + " empID=" + _empleado.ID, Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }
                                Log.Write("EmployeeForm.UpdateFamilyInfo: Added relativeID=" + myOrh_Emp_EmployeeRelative.RelativeID + " empID=" + _empleado.ID, Log.DEBUG);
                                break;

                            // La fila fue modificada, habrá que actualizar
                            case "U":
                                // Recoge el objeto original guardado en la fila
                                Orh_Emp_EmployeeRelative myUpdate_Orh_Emp_EmployeeRelative =
                                        (Orh_Emp_EmployeeRelative) row.Cells["EmployeeRelatives_Original"].Value;
                                // Sobrescribe los datos en el objeto
                                myUpdate_Orh_Emp_EmployeeRelative.Type = Convert.ToInt32(row.Cells["Type"].Value);
                                // The fields are written onto the object kept in the hidden column
                                // since load. Update therefore receives the original entity with
                                // its identity and any fields not shown in the grid left as they
                                // were.
                                myUpdate_Orh_Emp_EmployeeRelative.Name = row.Cells["Name"].Text;
                                myUpdate_Orh_Emp_EmployeeRelative.Surname = row.Cells["SurName"].Text;
								if (DBNull.Value.Equals(row.Cells["Nacionality1"].Value) || string.IsNullOrEmpty(row.Cells["Nacionality1"].Value.ToString()))
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.Nacionality1 = null;
                                    }
                                else
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.Nacionality1 =
                                            new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Nacionality1"].Value));
                                    }
								if (DBNull.Value.Equals(row.Cells["Nacionality2"].Value) || string.IsNullOrEmpty(row.Cells["Nacionality2"].Value.ToString()))
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.Nacionality2 = null;
                                    }
                                else
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.Nacionality2 =
                                            new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Nacionality2"].Value));
                                    }
                                myUpdate_Orh_Emp_EmployeeRelative.CardID = row.Cells["DNI"].Text;
                                myUpdate_Orh_Emp_EmployeeRelative.Gender = Convert.ToChar(row.Cells["Gender"].Value);
                                if (DBNull.Value.Equals(row.Cells["BirthDate"].Value) || string.IsNullOrEmpty(row.Cells["BirthDate"].Value.ToString()))
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.BirthDate = null;
                                    }
                                else
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.BirthDate = Convert.ToDateTime(row.Cells["BirthDate"].Value);
                                    }
								if (DBNull.Value.Equals(row.Cells["AdoptionDate"].Value) || string.IsNullOrEmpty(row.Cells["AdoptionDate"].Value.ToString()))
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.AdoptionDate = null;
                                    }
                                else
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.AdoptionDate = Convert.ToDateTime(row.Cells["AdoptionDate"].Value);
                                    }
                                myUpdate_Orh_Emp_EmployeeRelative.BirthPlace = row.Cells["BirthPlace"].Text;
                                myUpdate_Orh_Emp_EmployeeRelative.BirthCountry = row.Cells["BirthCountry"].Text;
                                if (DBNull.Value.Equals(row.Cells["Handicap"].Value) || string.IsNullOrEmpty(row.Cells["Handicap"].Value.ToString()))
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.Handicap = null;
                                    }
                                else
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.Handicap = Convert.ToInt32(row.Cells["Handicap"].Value);
                                    }
                                if (DBNull.Value.Equals(row.Cells["IRPF"].Value) || string.IsNullOrEmpty(row.Cells["IRPF"].Value.ToString()))
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.IRPFApplication = null;
                                    }
                                else
                                    {
                                    myUpdate_Orh_Emp_EmployeeRelative.IRPFApplication = Convert.ToInt32(row.Cells["IRPF"].Value);
                                    }
                                // ACTUALIZA
                                Orh_Emp_EmployeeRelativeDao myOrh_Emp_EmployeeRelativeDao1 = new Orh_Emp_EmployeeRelativeDao();
                                // Si hay que actualizar el registro da error salta a catch
                                if (myOrh_Emp_EmployeeRelativeDao1.Update(myUpdate_Orh_Emp_EmployeeRelative) == null)
                                    {
                                    // As with inserts, a null result from Update is logged and
                                    // rethrown so that the remaining rows are not processed.
                                    Log.Write("EmployeeForm.UpdateFamilyInfo: Updating relativeID=" + myUpdate_Orh_Emp_EmployeeRelative.RelativeID + " empID=" + _empleado.ID, Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }
                                Log.Write("EmployeeForm.UpdateFamilyInfo: Updated relativeID=" + myUpdate_Orh_Emp_EmployeeRelative.RelativeID + " empID=" + _empleado.ID, Log.DEBUG);
                                break;

                            // La fila fue eliminada, habrá que eliminar
                            case "X":
                                // Recoge el objeto original guardado en la fila
                                Orh_Emp_EmployeeRelative myDelete_Orh_Emp_EmployeeRelative =
                                        (Orh_Emp_EmployeeRelative) row.Cells["EmployeeRelatives_Original"].Value;
                                // ELIMINA
                                Orh_Emp_EmployeeRelativeDao myOrh_Emp_EmployeeRelativeDao2 = new Orh_Emp_EmployeeRelativeDao();
                                // Deletion uses the originally loaded object from the hidden
                                // column, because the row's cells are locked and may not hold what
                                // the DAO needs. A false result from Delete is logged and thrown
                                // like the other failures.
                                myOrh_Emp_EmployeeRelativeDao2.Delete(myDelete_Orh_Emp_EmployeeRelative);
                                // Si hay que actualizar el registro da error saltar a catch
                                if (
                                    myOrh_Emp_EmployeeRelativeDao2.Delete(myDelete_Orh_Emp_EmployeeRelative) ==
                                    false)
                                    {
                                    Log.Write("EmployeeForm.UpdateFamilyInfo: Deleting relativeID=" + myDelete_Orh_Emp_EmployeeRelative.RelativeID + " empID=" + _empleado.ID, Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }
                                Log.Write("EmployeeForm.UpdateFamilyInfo: Deleted relativeID=" + myDelete_Orh_Emp_EmployeeRelative.RelativeID + " empID=" + _empleado.ID, Log.DEBUG);
                                break;
                            }
                        }
                    }
                }
            catch (Exception ex)
                {
                // Every failure, whether from the DAO or from a Convert call, is logged with its
                // full exception text and shown as a single save error that names the family
                // section. After this block SetFamilyInfoTabData runs in both cases, so the grid
                // shows what the database now holds and any unsaved grid edits are discarded.
                Log.Write("EmployeeForm.UpdateFamilyInfo " + ex, Log.ERROR);
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridFamilyInfo_Header,
                                this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                }

            // Al final recarga el tab para elimninar marcadores etc
            SetFamilyInfoTabData();
            }

        #endregion Tab FamilyInfo

        #endregion DataBase Methods

        /// <summary>
        /// Marks a qualifications row as changed when one of its six editable columns is updated.
        /// Only rows with Flag "" are re-flagged "U", so rows added with another flag keep it.
        /// Every change to those columns marks the tab as modified and resizes the columns to fit
        /// the visible rows. Changes to any other column are ignored.
        /// </summary>
        private void Qualifications_afterCellUpdateEvent(object sender, CellEventArgs e)
            {
            Log.Write("EmployeeForm.Qualifications_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value, Log.DEBUG);

            if (!_settingQualificationsData)
                {
                // The guard is raised before the Flag cell is written, because that write raises
                // this same event again. With the guard set, the nested call returns at once and
                // does not loop.
                _settingQualificationsData = true;

                // Si la columna a modificar es alguna de estas hay que modificar el flag y el estilo de la fila
                switch (e.Cell.Column.Key)
                    {
                    // Only these six columns count as user edits. Changes to Flag or to other
                    // bookkeeping columns fall through the switch and do nothing.
                    case "Qualification":
                    case "CentreName":
                    case "BeginDate":
                    case "EndDate":
                    case "Status":
                    case "Observations":
                        // Si la fila no ha sido añadida
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                            {
                            // Indicador de que ha sido modificada
                            neoUltraGridQualifications.SetRowModifiedImage(e.Cell.Row);
                            // "U" is set only on rows flagged "" because a row flagged "A" must
                            // stay "A" so it is inserted, not updated.
                            e.Cell.Row.Cells["Flag"].Value = "U";
                            }
                        // Cambió tab
                        SetQualificationsModified();
                        // Resize Auto las columnas despues de la modificación
                        neoUltraGridQualifications.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                        // Resizing happens after every relevant edit so that the new cell content
                        // fits its column.
                        break;
                    }
                _settingQualificationsData = false;
                }
            }

        /// <summary>
        /// Opens a tree dialog of qualifications and hooks its QualificationsAccepted event to
        /// MDITree_QualificationsAccepted, which handles whatever the user accepts.
        /// </summary>
        private void btnAddQualification_Click(object sender, EventArgs e)
            {
            Log.Write("EmployeeForm.btnAddQualification_Click", Log.DEBUG);
            
            _settingQualificationsData = true;
            // A new dialog is created and subscribed on every click, so each subscription belongs
            // to that dialog instance only.
            TreeDialog offer = new TreeDialog(TreeDialog.Type.Qualifications);
            offer.QualificationsAccepted += MDITree_QualificationsAccepted;
            // ShowDialog blocks until the dialog closes. _settingQualificationsData stays raised
            // the whole time, so any qualification cell updates made while the dialog is open are
            // skipped by Qualifications_afterCellUpdateEvent.
            offer.ShowDialog();


            // The guard is lowered only after the modal dialog has closed, so later edits made by
            // the user in the grid are tracked again.
            _settingQualificationsData = false;
            }

        }
    }
