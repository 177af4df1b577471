/*
 * Shows and edits the task's internal change history in a grid, and tracks which of the form's
 * tabs have unsaved changes. BindGridHistoryChecking loads the task and its history rows, turns
 * each record into a display row (label, formatted dates, previous and next value) and binds the
 * result to neoUltraGridHistoryChecking. The delete and cell-update handlers record each row's
 * state in the hidden Flag column and then call SetTabModified or SetCheckingInfoModified, which
 * add "* " to the form title and tab captions. The _settingCheckingInfoData field is raised while
 * code changes the grid, so the cell-update handler ignores those changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using integradbaccess;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

using ZalnoTra;
using NeoUtils;

namespace Neo.forms.orh.project
{
    public partial class TaskForm : Form
    {
        #region Funciones del Grid de Histórico de Registro
        /// <summary>
        /// Rebuilds the history grid from the database for the task in _taskID, replacing any
        /// earlier DataSource. Every value is stored as display text, so sorting or filtering the
        /// grid works on strings, not on dates or numbers.
        /// </summary>
        public void BindGridHistoryChecking()
        {
            Log.Write("ProjectForm. BindGridHistoryChecking");
            // Raised while the table is built and bound, so
            // neoUltraGridHistoryChecking_afterCellUpdateEvent does nothing for cell changes made
            // by binding.
            _settingCheckingInfoData = true;

            Prj_ActionPlanItem item;

            // The task is loaded inside its own session; only its ID is used after the session is
            // disposed.
            using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
            {
                // Propiedades del nodo de proyecto
                Prj_ActionPlanItemDao prj_ActionPlanItemDao = new Prj_ActionPlanItemDao();
                item = prj_ActionPlanItemDao.Load((int)_taskID);
            } // Fin del bloque using

            // Yields one row per recorded change; its columns are read by name below, including
            // NextValue next to the stored ActionPlanItemIntHisValue.
            Prj_ActionPlanItemInternalHistoryDao itemHistoricoDAO = new Prj_ActionPlanItemInternalHistoryDao();
            DataTable dataTable = itemHistoricoDAO.GetPrj_ActionPlanItemInternalHistory_ListRecordByItemExtended(item.ID);

            // The grid table has no column types, so every column holds objects; cells never
            // assigned stay DBNull, which matters for the filter at the end of the loop.
            DataTable gridDataTable = new DataTable();
            DataColumn col;

            // Va un caption para cada columna. Caption = nombre en pantalla
            col = new DataColumn();
            // ID and Flag get no caption because both are hidden once the grid is bound.
            col.ColumnName = "ID";
            gridDataTable.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "Start";
            col.Caption = TaskForm_GridHistoryChecking_column_INIT_DATE; // "Fecha de inicio";
            gridDataTable.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "End";
            col.Caption = TaskForm_GridHistoryChecking_column_END_DATE; // "Fecha de fin";
            gridDataTable.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "Type";
            col.Caption = TaskForm_GridHistoryChecking_column_TYPE; // "Tipo";
            gridDataTable.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "PreviousValue";
            col.Caption = TaskForm_GridHistoryChecking_column_PREVIOUS_VALUE; // "Valor anterior";
            gridDataTable.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "NextValue";
            col.Caption = TaskForm_GridHistoryChecking_column_NEXT_VALUE; // "Valor posterior";
            gridDataTable.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "Employee";
            col.Caption = TaskForm_GridHistoryChecking_column_EMPLOYEE; // "Empleado";
            gridDataTable.Columns.Add(col);

            col = new DataColumn();
            // Flag holds the row's edit state: "" when loaded, "U" after a user edit, "X" once
            // marked deleted; the delete handler removes "A" rows outright.
            col.ColumnName = "Flag";
            gridDataTable.Columns.Add(col);


            // Each history record becomes at most one grid row; the check before Rows.Add can
            // leave a record out.
            foreach (DataRow r in dataTable.Rows)
            {
                bool isDate = false;
                bool hasTwoValues = false;

                DataRow dtRow = gridDataTable.NewRow();
                dtRow["ID"] = r["pk_ActionPlanItemIntHisID"];

                // Start and End default to empty text and are set only when the source value is
                // present and parses as a date, so a bad or missing date shows as a blank cell,
                // not an error.
                dtRow["Start"] = "";
                DateTime date;
                // The value is turned to text and parsed again with the current culture, then
                // shown as day/month/year with a 24-hour time, whatever culture it came in.
                if ((r["ActionPlanItemIntHisBeginDate"] != null) && (r["ActionPlanItemIntHisBeginDate"] != DBNull.Value) && (DateTime.TryParse(r["ActionPlanItemIntHisBeginDate"].ToString(), out date)))
                {
                    dtRow["Start"] = date.ToString("dd/MM/yyyy HH:mm");
                }

                dtRow["End"] = "";
                if ((r["ActionPlanItemIntHisDate"] != null) && (r["ActionPlanItemIntHisDate"] != DBNull.Value) && (DateTime.TryParse(r["ActionPlanItemIntHisDate"].ToString(), out date)))
                {
                    dtRow["End"] = date.ToString("dd/MM/yyyy HH:mm");
                }
                
                // Copied as stored, so a null employee stays DBNull and shows as an empty cell.
                dtRow["Employee"] = r["ActionPlanItemIntHisEmployee"];

                int type ;
                // If the type does not parse as an integer, type is left at 0, no label is set,
                // and isDate and hasTwoValues stay false.
                if ( int.TryParse(r["ActionPlanItemIntHisVariationType"].ToString(), out type)){
                    if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.ACTUALDURATION)
                    {
                        // Replanificar tarea
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeActualDuration; //"Duración real";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.ACTUALEND)
                    {
                        // Modificar fecha fin imputada
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeActualEnd; // "Fecha fin real";
                        // The date types (actual and planned start and end) set both flags, so
                        // their previous and next values are parsed and reformatted as dates.
                        isDate = true;
                        hasTwoValues = true;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.ACTUALSTART)
                    {
                        // Modificar fecha de inicio imputado
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeActualStart; // "Fecha inicio real";
                        isDate = true;
                        hasTwoValues = true;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.ADDEDTASK)
                    {
                        // Crear Subnodo
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeAddedTask; // "Tarea añadida";
                        // ADDEDTASK and PROGRESS set isDate without hasTwoValues, so their values
                        // are copied as raw text by the else branch below, not parsed as dates.
                        isDate = true;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.AREA)
                    {
                        // Cambiar de Área
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeArea; // "Área";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.BUDGETENTRY)
                    {
                        // Modificar imputado
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeBudgetEntry; // "Imputado";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.CODE)
                    {
                        // Modificar Código
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeCode; // "Código";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.COLLABORATORS)
                    {
                        // Modificar colaboradores
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeCollaborators; // "Colaboradores";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.CREATIONDATE)
                    {
                        // Modificar Fecha creación
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeCreationDate; // "Fecha creación";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.DEADLINE)
                    {
                        // Modificar Fecha límite
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeDeadline; // "Fecha límite";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.EVALUATIONSTATE)
                    {
                        // Modificar estado evaluación
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeEvaluationState; // "Estado de evaluación";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.EXECUTIONMEASUREUNIT)
                    {
                        // Modificar Unidad Medida Ejecución
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeExecutionMeasureUnit; // "Unidad de medida ejecución";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.EXECUTIONTIME)
                    {
                        // Modificar Tiempo Ejecución
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeExecutionTime; // "Tiempo ejecución";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.FIRSTPLANNEDEND)
                    {
                        // Modificar Fecha Planificación Fin
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeFirstPlannedEnd; // "Primera fecha planificada de fin";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.FIRSTPLANNEDSTART)
                    {
                        // Modificar Fecha Planificación Inicio
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeFirstPlannedStart; // "Primera fecha planificada de inicio";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.LASTUPDATE)
                    {
                        // Modificar Última actialización
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeLastUpdate; // "Última actualización";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.NAME)
                    {
                        // Modificar Nombre
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeName; // "Nombre";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.NOTES)
                    {
                        // Modificar Notas
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeNotes; // "Notas";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.PARENT)
                    {
                        // Modificar subnodo
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeParent; // "Tarea superior";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.PLANNEDDURATION)
                    {
                        // Modificar Duración Planificada
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypePlannedDuration; // "Duración planificada";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.PLANNEDEND)
                    {
                        // Modificar Fecha Fin Planificada
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypePlannedEnd; // "Fecha fin planificada";
                        isDate = true;
                        hasTwoValues = true;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.PLANNEDSTART)
                    {
                        // Modificar Fecha Inicio Planificada
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypePlannedStart; // "Fecha inicio planificada";
                        isDate = true;
                        hasTwoValues = true;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.POSTMORTEMANALYSIS)
                    {
                        // Modificar Análisis Postmortem
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypePostmortemAnalysis; // "Análisis postmortem";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.PRIVATE)
                    {
                        // Modificar privado
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypePrivate; // "Privado";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.PROGRESS)
                    {
                        // Modificar Porcentaje Completado
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeProgress; // "Progreso";
                        isDate = true;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.PURPOSE)
                    {
                        // Modificar Objetivo
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypePurpose; // "Propósito";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.REMOVEDTASK)
                    {
                        // Borrar Subnodo
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeRemovedTask; // "Tarea eliminada";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.RESPONSIBLE)
                    {
                        // Modificar responsable
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeResponsible; // "Responsable";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.STATE)
                    {
                        // Modificar estado
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeState; // "Estado";
                        isDate = false;
                    }
                    else if (type == Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.TYPE)
                    {
                        // Modificar Tipo
                        dtRow["Type"] = TaskForm_GridHistoryChecking_TypeType; // "Tipo";
                        isDate = false;
                    } // Fin del bloque if
                } // Fin del bloque if

                // Only rows with isDate set get PreviousValue and NextValue assigned; for every
                // other type both stay DBNull.
                if (isDate)
                {
                    // Either value is left empty when it is missing or does not parse as a date,
                    // just as Start and End are.
                    if (hasTwoValues)
                    {
                        dtRow["PreviousValue"] = "";
                        DateTime dateTime;
                        if ((r["ActionPlanItemIntHisValue"] != null) && (r["ActionPlanItemIntHisValue"] != DBNull.Value) && (DateTime.TryParse(r["ActionPlanItemIntHisValue"].ToString(), out dateTime)))
                        {
                            dtRow["PreviousValue"] = dateTime.ToString("dd/MM/yyyy HH:mm");
                        }

                        dtRow["NextValue"] = "";
                        if ((r["NextValue"] != null) && (r["NextValue"] != DBNull.Value) && (DateTime.TryParse(r["NextValue"].ToString(), out dateTime)))
                        {
                            dtRow["NextValue"] = dateTime.ToString("dd/MM/yyyy HH:mm");
                        }
                    }
                    else
                    {
                        // Calls ToString on the cell itself, so a DBNull value becomes empty text
                        // here.
                        dtRow["PreviousValue"] = r["ActionPlanItemIntHisValue"].ToString();

                        // Added, activated and canceled task records have no meaningful previous
                        // value, so it is cleared. ACTIVATEDTASK and CANCELEDTASK only reach this
                        // switch if the branch above flagged them as isDate.
                        switch (type){
                            case Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.ADDEDTASK:
                            case Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.ACTIVATEDTASK:
                            case Prj_ActionPlanItemInternalHistory.Constants.VARTYPE.CANCELEDTASK:
                                dtRow["PreviousValue"] = "";
                                break;
                        }

                        // NextValue is copied as text with no date parsing; DBNull becomes empty
                        // text.
                        String value = "";
                        value = r["NextValue"].ToString();
                        
                        dtRow["NextValue"] = value;
                    }
                }

                // Loaded rows start with an empty Flag, which the cell-update handler needs before
                // it will mark a row "U".
                dtRow["Flag"] = "";

                // A row is added only when the two value texts differ. DBNull.ToString() is empty,
                // so a row whose values were never assigned compares "" with "" and is left out,
                // and so is a record whose previous and next values format to the same text.
                if (dtRow["PreviousValue"].ToString() != dtRow["NextValue"].ToString())
                {
                    gridDataTable.Rows.Add(dtRow);
                }
            } // Fin del bucle foreach

            // Binding replaces the previous data source; the column setup below runs after it
            // because it looks the bound columns up by key.
            neoUltraGridHistoryChecking.DataSource = gridDataTable;

            neoUltraGridHistoryChecking.AutoResizeColumns = false;
            // ID and Flag stay in the table for the handlers to read but are hidden from the user.
            neoUltraGridHistoryChecking.SetHiddenColumns(new string[] { "ID", "Flag" }, true);
            // With Activation.ActivateOnly the visible cells can be selected and copied but not
            // edited in the grid.
            neoUltraGridHistoryChecking.SetColumnsActivation(new string[] { "Start", "End", "Type", "PreviousValue", "NextValue", "Employee" }, Activation.ActivateOnly, true);

            neoUltraGridHistoryChecking.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.Button;
            neoUltraGridHistoryChecking.ResetFilteredColumns();

            // Only the last column stretches to fill the width; the fixed widths below apply to
            // the other columns.
            neoUltraGridHistoryChecking.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridHistoryChecking.Column("Start").Width = 100;
            neoUltraGridHistoryChecking.Column("End").Width = 100;
            neoUltraGridHistoryChecking.Column("Employee").Width = 100;
            neoUltraGridHistoryChecking.Column("Type").Width = 100;
            neoUltraGridHistoryChecking.Column("PreviousValue").Width = 200;
            neoUltraGridHistoryChecking.Column("NextValue").Width = 200;
            
            // Cleared only after all binding and layout work, so layout changes cannot count as
            // user edits.
            _settingCheckingInfoData = false;
        }

        /// <summary>
        /// Asks once for confirmation, then handles each selected row by its Flag: "A" rows are
        /// removed from the grid, and any other row is kept but marked deleted.
        /// </summary>
        private void neoUltraGridHistoryChecking_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("TaskForm.neoUltraGridHistoryChecking_deleteEvent");

            List<UltraGridRow> lstRows = neoUltraGridHistoryChecking.GetSelectedRows();

            // Raised before any cell changes so that writing "X" into Flag does not make the
            // cell-update handler mark the row "U".
            _settingCheckingInfoData = true;

            // The confirmation is only shown when at least one row is selected; a "No" answer
            // changes nothing, but the guard is still lowered below.
            if ((lstRows.Count > 0) && (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, TaskForm_uGrid_strSureToDelete)))
            {
                foreach (UltraGridRow row in lstRows)
                {
                    switch (row.Cells["Flag"].Text)
                    {
                        // Delete(false) removes the row without the grid's own confirmation
                        // prompt, since the user has already confirmed.
                        case "A":
                            row.Delete(false);
                            break;
                        // The row stays visible with the deleted image and Flag "X", and disabling
                        // every cell keeps it from being edited afterwards.
                        default:
                            neoUltraGridHistoryChecking.SetRowDeletedImage(row);
                            row.Cells["Flag"].Value = "X";
                            foreach (UltraGridCell cell in row.Cells)
                            {
                                cell.Activation = Activation.Disabled;
                            }
                            // Commits the Flag change to the bound DataTable row.
                            row.Update();
                            break;
                    } // Fin del switch
                } // Fin del bucle foreach

                // Marks whichever tab is selected as modified, not a fixed tab.
                SetTabModified((ultraTabControl1.SelectedTab.Key));
            } // Fin del bloque if

            _settingCheckingInfoData = false;
        }

        /// <summary>
        /// Turns a user edit of a display column into a modified mark, both on the row and on the
        /// form.
        /// </summary>
        private void neoUltraGridHistoryChecking_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            // Skips cell changes made by binding, deleting, exporting or this handler itself; the
            // flag is raised again before Flag is written, so that write does not come back
            // through here.
            if (!_settingCheckingInfoData)
            {
                _settingCheckingInfoData = true;

                switch (e.Cell.Column.Key)
                {
                    case "Start":
                    case "End":
                    case "Employee":
                    case "Type":
                    case "PreviousValue":
                    case "NextVale":
                        // Only rows still at "" become "U", so rows already flagged "A" or "X"
                        // keep their mark; SetCheckingInfoModified still runs for them.
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            neoUltraGridFiles.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }

                        SetCheckingInfoModified();
                        break;
                } // Fin del switch

                _settingCheckingInfoData = false;
            }
        }

        /// <summary>
        /// Saves the grid's current contents to an .xls file the user picks, then offers to open
        /// it.
        /// </summary>
        private void neoUltraGridHistoryChecking_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("TaskForm.neoUltraGridHistoryChecking_exportToExcelEvent");
            // Raised so nothing done during export counts as a user edit of the history grid.
            _settingCheckingInfoData = true;

            // The dialog starts on the user's desktop and only shows .xls files.
            SaveFileDialog diaglogoExcel = new SaveFileDialog();
            diaglogoExcel.Filter = "Excel(*.xls)|*.xls";
            diaglogoExcel.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            // Cancelling the dialog skips the export and the wait cursor.
            if (diaglogoExcel.ShowDialog(this) == DialogResult.OK)
            {
                // The wait cursor is raised and lowered in pairs; DecWaitCursor runs after the
                // try/catch, so it is reached on success and on failure alike.
                Program.IncWaitCursor();
                try
                {
                    neoUltraGridHistoryChecking.ExportToExcel(diaglogoExcel.FileName);

                    // The file is opened only if the user says yes and the file exists on disk, by
                    // starting a process with the exported file's name.
                    if (NeoMessage.Show(2, Program.AppName, "", TaskForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        if (File.Exists(diaglogoExcel.FileName))
                            new Process { StartInfo = { FileName = diaglogoExcel.FileName } }.Start();
                }
                catch
                {
                    // Any exception from the export or from opening the file ends here with the
                    // same error message.
                    NeoMessage.ShowError(Program.AppName, TaskForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }

            _settingCheckingInfoData = false;
        }
        #endregion

        #region Funciones para modificar información
        /// <summary>
        /// Sets _tabRegistrationModified even while data is loading, then asks SetTabModified to
        /// mark the currently selected tab, if there are any tabs.
        /// </summary>
        private void SetCheckingInfoModified()
        {
            Log.Write("TaskForm.SetCheckingInfoModified");

            _tabRegistrationModified = true;

            if (ultraTabControl1.Tabs.Count > 0)
            {
                SetTabModified(ultraTabControl1.SelectedTab.Key);
            }
        }

        /// <summary>
        /// Marks the form and one tab as changed by key; a key that matches none of the five cases
        /// only marks the form.
        /// </summary>
        private void SetTabModified(string tabKey)
        {
            // While _loadingData is set, nothing is marked.
            if (!_loadingData)
            {
                _taskFormModified = true;
                // The title prefix is added only once, however many edits are made.
                if (!(this.Text.StartsWith("* ")))
                    this.Text = "* " + this.Text;

                // Each caption is rebuilt from its base label, so marking the same tab again does
                // not add a second "* ".
                switch (tabKey)
                {
                    case "DESCRIPTION":
                        _tabDescriptionModified = true;
                        ultraTabControl1.Tabs[tabKey].Text = "* " + TaskForm_lbl_lblTabDescription;
                        break;

                    case "PLANIFICATION":
                        _tabPlanificationModified = true;
                        ultraTabControl1.Tabs[tabKey].Text = "* " + TaskForm_lbl_lblTabPlanification;
                        break;

                    case "FILES":
                        _tabFilesModified = true;
                        ultraTabControl1.Tabs[tabKey].Text = "* " + TaskForm_lbl_lblTabFiles;
                        break;

                    case "PARTICIPANTS":
                        _tabParticipantsModified = true;
                        ultraTabControl1.Tabs[tabKey].Text = "* " + TaskForm_lbl_lblTabParticipant;
                        break;

                    case "REGISTRATION":
                        _tabRegistrationModified = true;
                        ultraTabControl1.Tabs[tabKey].Text = "* " + TaskForm_lbl_lblTabRegistration;
                        break;
                } // Fin del switch
            }
        }

        /// <summary>
        /// Clears the form flag and the description, planification and files flags, and sets all
        /// five tab captions back to their plain labels, removing any "* ".
        /// </summary>
        private void SetTabUnmodified()
        {
            _taskFormModified = false;
            _tabPlanificationModified = false;
            _tabFilesModified = false;
            _tabDescriptionModified = false;


            // Looks each tab up by key, so all five keys must exist in ultraTabControl1.
            ultraTabControl1.Tabs["DESCRIPTION"].Text = TaskForm_lbl_lblTabDescription;
            ultraTabControl1.Tabs["PLANIFICATION"].Text = TaskForm_lbl_lblTabPlanification;
            ultraTabControl1.Tabs["FILES"].Text = TaskForm_lbl_lblTabFiles;
            ultraTabControl1.Tabs["PARTICIPANTS"].Text = TaskForm_lbl_lblTabParticipant;
            ultraTabControl1.Tabs["REGISTRATION"].Text = TaskForm_lbl_lblTabRegistration;

        }
        #endregion
    }
}
