/*
 * Handles the job form's requirement tabs: it switches which tabs the navigation toolbar shows,
 * reacts to a new generic job choice, and loads, edits and saves the external training and
 * required competence grids. Grid rows are read from the database through DAOs inside an NHSession
 * into DataTables. Each DataTable has a hidden flag column: "A" marks a new row, "U" an edited one
 * and "X" a deleted one, and empty means unchanged. The button and cell handlers set the flag, and
 * UpdateExternalTraining turns it into Insert, Update and Delete calls followed by one session
 * flush. UpdateRequirements saves the five requirement grids and then SetRequirementsTabData
 * rebuilds them from the database, which clears every pending flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

using IntegraDBAccess.Core;
using Neo.forms.orh.tree;
using ZalnoTra;
using NeoUtils;

using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

namespace Neo.forms.orh.job
{
    public partial class JobForm : System.Windows.Forms.Form
    {
        #region Constantes
        #endregion
    
        #region Controles
        #endregion

        #region Atributos
        //indica si es la la primera carga del formulario para que no se siga la logica del evento OnSelectedIndexChanged
        #endregion

        #region Events
        private void ultraToolbarsManagerNavigation_btnOtherRequirementsInfo_Click()
        {
            // Selecting QUALIFICATIONS before the loop means the active tab is one of the five
            // that the loop keeps visible.
            ultraTabControl1.Tabs["QUALIFICATIONS"].Visible = true;            
            ultraTabControl1.Tabs["QUALIFICATIONS"].Selected = true;
            foreach (UltraTab tab in ultraTabControl1.Tabs)
            {
                // Only QUALIFICATIONS, PROFESSIONALEXP, LANGUAGES, EXTTRAINING and TRAINING stay
                // visible. Every other tab is hidden, so this button both shows its own group and
                // hides the tabs that other navigation buttons showed.
                if (tab.Key != "QUALIFICATIONS" && tab.Key != "PROFESSIONALEXP" && tab.Key != "LANGUAGES" && tab.Key != "EXTTRAINING" && tab.Key != "TRAINING")
                {
                    tab.Visible = false;
                }
                else
                {
                    tab.Visible = true;
                }
            }
        }
        
        /// <summary>
        /// Chooses the tab group from the clicked tool's key. Keys not listed here are ignored.
        /// </summary>
        private void ultraToolbarsManagerNavigation_ToolClick(object sender ,ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "btnMission"://Mision
                    ultraToolbarsManagerNavigation_btnMissionInfo_Click();
                    break;
                case "btnResponsabilities"://Responsabilidad
                    ultraToolbarsManagerNavigation_btnResponsabilitiesInfo_Click();
                    break;
                case "btnCompetences":
                    ultraToolbarsManagerNavigation_btnCompetencesInfo_Click();
                    break;
                case "btnOtherRequirements": //Requerimientos
                    ultraToolbarsManagerNavigation_btnOtherRequirementsInfo_Click();
                    break; 
            }
        }
        
        /// <summary>
        /// Runs its save-and-reload sequence in three cases: a different generic job is picked, one
        /// is picked for a job that has none, or the selection is cleared on a job that has one.
        /// Picking the same ID again, or clearing the selection on a job without a generic job,
        /// does nothing. In each case a prompt appears only when the competences, mission or
        /// responsabilities tab has unsaved edits.
        /// </summary>
        private void neoLstBxGenericJob_SelectionChanged(object sender, EventArgs e)
        {
            if (_firstLoad) // si es la primera carga
            {
                // The first selection event only clears the flag, so filling the list when the
                // form opens neither prompts nor reloads tabs.
                _firstLoad = false;
            }
            else
            {
                // The item tag holds the generic job ID as text. An empty tag means the user chose
                // no generic job.
                if (!string.IsNullOrEmpty(neoLstBxGenericJob.SelectedItemTag.ToString())) //si hay una GenericJob seleccionada en la lista
                {
                    int genJobID = Convert.ToInt32(neoLstBxGenericJob.SelectedItemTag.ToString());

                    if (_job.GenericJob != null) // si el puesto ya tiene una GenericJob
                    {
                        DialogResult result;

                        // Compared as integers, so the tag text "12" matches a stored ID of 12 and
                        // nothing happens.
                        if (_job.GenericJob.ID != genJobID) // y el identificador de la GenericJob es diferente a la seleccionada
                        {
                            if (_competencesTabModified || _missionTabModified || _responsabilitiesTabModified)
                            {
                                result = NeoMessage.Show(2, Program.AppName, string.Empty, "¿Desea guardar los cambios realizados hasta ahora?", this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
                                if (result == DialogResult.Yes) // si contesta que Si
                                {
                                    // headerInfo_Modified runs before either save call on both
                                    // answers, so the header is always marked changed before it is
                                    // written.
                                    headerInfo_Modified(sender, e);
                                    UpdateJobForm(); // actualiza la información del puesto, incluido el puesto tipo
                                }
                                else
                                {
                                    // Answering No saves only the header. The unsaved edits on the
                                    // three tabs are then overwritten by the tab reload below.
                                    headerInfo_Modified(sender, e);                                    
                                    UpdateHeaderInfo();
                                }
                            }
                            else
                            {
                                headerInfo_Modified(sender, e);
                                UpdateHeaderInfo(); // actualiza el id. de la GenericJob en el puesto
                            }

                            // he cambiado el valor en el combo y puede que haya contestado que no o que no
                            // haya realizado ningún cambio en las pestañas y también quiero actualizar consecuentemente
                            SetCompetencesTabData();
                            SetMissionInfoTabData();
                            SetResponsabilitiesTabData();
                        }
                    }
                    else // si el puesto aún no tiene una GenericJob
                    {
                        // With no current generic job there is no ID to compare, so any non-empty
                        // selection counts as a change and runs the same prompt and save sequence.
                        DialogResult result;

                        if (_competencesTabModified || _missionTabModified || _responsabilitiesTabModified)
                        {
                            result = NeoMessage.Show(2, Program.AppName, string.Empty, "¿Desea guardar los cambios realizados hasta ahora?", this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
                            if (result == DialogResult.Yes) // si contesta que Si
                            {
                                headerInfo_Modified(sender, e);
                                UpdateJobForm(); // actualiza la información del puesto, incluido el puesto tipo
                            }
                            else
                            {
                                headerInfo_Modified(sender, e);
                                UpdateHeaderInfo();
                            }
                        }
                        else
                        {
                            headerInfo_Modified(sender, e);
                            UpdateHeaderInfo(); // actualiza el id. de la GenericJob en el puesto
                        }

                        // he cambiado el valor en el combo y puede que haya contestado que no o que no
                        // haya realizado ningún cambio en las pestañas y también quiero actualizar consecuentemente
                        SetCompetencesTabData();
                        SetMissionInfoTabData();
                        SetResponsabilitiesTabData();
                    }

                }
                else //si no hay ninguna GenericJob seleccionada en la lista
                {
                    // Clearing the selection only matters when the job had a generic job. After
                    // the save, the three tabs are reloaded with no generic job behind them.
                    if (_job.GenericJob != null) // si el puesto ya tiene una GenericJob
                    {
                        DialogResult result;

                        if (_competencesTabModified || _missionTabModified || _responsabilitiesTabModified)
                        {
                            result = NeoMessage.Show(2, Program.AppName, string.Empty, "¿Desea guardar los cambios realizados hasta ahora?", this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
                            if (result == DialogResult.Yes) // si contesta que Si
                            {
                                headerInfo_Modified(sender, e);
                                UpdateJobForm(); // actualiza la información del puesto, incluido el puesto tipo
                            }
                            else
                            {
                                headerInfo_Modified(sender, e);
                                UpdateHeaderInfo();
                            }
                        }
                        else
                        {   
                            headerInfo_Modified(sender, e);
                            UpdateHeaderInfo(); // actualiza el valor del puesto tipo a null
                        }

                        // he cambiar el valor en el combo y puede que haya contestado que no o que no
                        // haya realizado ningún cambio en las pestañas y también quiero actualizar consecuentemente
                        SetCompetencesTabData();
                        SetMissionInfoTabData();
                        SetResponsabilitiesTabData();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds each of the five requirement grids from a fresh DataTable read from the
        /// database. Each format call comes after its DataSource assignment because it refers to
        /// columns by key, and those columns exist only once the table is bound.
        /// </summary>
        private void SetRequirementsTabData()
        {
            Log.Write("JobForm.SetRequirementsTabData", Log.DEBUG);

            neoUltraGridReqQualifications.DataSource = CreateDataTable_ReqQualifications();
            FormatReqQualificationsList();

            neoUltraGridReqProfessionalExp.DataSource = CreateDataTable_ReqProfessionalExp();
            FormatReqProfessionalExpList();

            neoUltraGridReqExternalTraining.DataSource = CreateDataTable_ExternalTraining();
            FormatExternalTrainingList();

            neoUltraGridReqCompetences.DataSource = CreateDataTable_ReqCompetences();
            FormatReqCompetencesList();

            neoUltraGridReqTraining.DataSource = CreateDataTable_ReqTraining();
            FormatReqTrainingList();
        }

        /// <summary>
        /// Saves the five grids first and only then reloads them. Reloading first would replace the
        /// grid rows and lose every pending A/U/X flag before it was saved. Save errors are handled
        /// inside each update method, so the reload still runs.
        /// </summary>
        private void UpdateRequirements()
        {
            UpdateRequiredQualifications();
            UpdateRequiredProfessionalExp();
            UpdateExternalTraining();
            UpdateRequiredCompetences();
            UpdateRequiredTraining();

            SetRequirementsTabData();
        }

        /// <summary>
        /// Shows a boolean column as an image. BeginUpdate and EndUpdate wrap the loop so the grid
        /// repaints once after all cells are changed, not once per cell.
        /// </summary>
        private void ChangeBooleanToImage(PeldevioUltraGrid grid, string[] columnNames)
        {
            grid.Grid.BeginUpdate();
            foreach (UltraGridRow row in grid.Rows)
            {
                foreach (string columnName in columnNames)
                {
                    // The cell text is compared with bool.TrueString, "True". The Key columns are
                    // string columns holding "True" or "False", so "True" gets the compulsory
                    // image and any other text clears it.
                    if (row.Cells[columnName].Value.ToString() == bool.TrueString)
                    {
                        row.Cells[columnName].Appearance.ImageBackground = _imageIsCompulsory;
                    }
                    else
                    {
                        row.Cells[columnName].Appearance.ImageBackground = null;
                    }
                }
            }

            grid.Grid.EndUpdate();
        }

        #region External training

        #region Datatable data

        /// <summary>
        /// Column order is Name, Key, Remarks, TrainActionID, flag. FormatExternalTrainingList
        /// assigns widths by position in that order, so adding or moving a column here means
        /// changing that width array too.
        /// </summary>
        private DataTable CreateDataTable_ExternalTraining()
        {
            Log.Write("JobForm.CreateDataTable_ExternalTraining", Log.DEBUG);

            DataTable externalTraining = new DataTable();

            DataColumn col_name;
            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.String");
            col_name.ColumnName = "Name";
            col_name.Caption = JobForm_Requirements_TabExternalTraining_column_Name;
            externalTraining.Columns.Add(col_name);

            // Key has no DataType, so it defaults to a string column. Assigned booleans are kept
            // as "True" or "False", which ChangeBooleanToImage and the bool.Parse calls in this
            // file rely on.
            col_name = new DataColumn();
            col_name.ColumnName = "Key";
            col_name.Caption = JobForm_Requirements_TabExternalTraining_column_Key;
            externalTraining.Columns.Add(col_name);

            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.String");
            col_name.ColumnName = "Remarks";
            col_name.Caption = JobForm_Requirements_TabExternalTraining_column_Remarks;
            externalTraining.Columns.Add(col_name);

            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.Int32");
            col_name.ColumnName = "TrainActionID";
            externalTraining.Columns.Add(col_name);
            //columna que indica si el registro se ha inserado, actualizado o borrado
            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.String");
            col_name.ColumnName = _JobFileCol_Flag;
            externalTraining.Columns.Add(col_name);

            AddDataToTable_ExternalTraining(externalTraining);

            return externalTraining;
        }

        /// <summary>
        /// Adds one row per external training action stored for _job.ID. Each row, including the
        /// AdministrationItem.Name lookup, is built while the NHSession is open.
        /// </summary>
        private void AddDataToTable_ExternalTraining(DataTable externalTraining)
        {
            Log.Write("JobForm.AddDataToTable_ExternalTraining", Log.DEBUG);

            DataRow row = null;

            using (NHSession session = new NHSession())
            {
                List<R_Job_ExternalTrainAction> externalTrainingList = new R_Job_ExternalTrainActionDao().ListByJob(_job.ID);

                foreach (R_Job_ExternalTrainAction extTrain in externalTrainingList)
                {
                    row = externalTraining.NewRow();
                    row["TrainActionID"] = extTrain.TrainActionId;
                    row["Name"] = extTrain.AdministrationItem.Name;
                    row["Remarks"] = extTrain.Remarks;
                    // A null IsCompulsory is shown as not compulsory. The flag cell is left empty,
                    // marking the row as unchanged.
                    row["Key"] = extTrain.IsCompulsory ?? false;

                    externalTraining.Rows.Add(row);
                }
            }
        }

        #endregion

        #region Grid format

        /// <summary>
        /// Name and Key are read-only, Remarks is the only editable column and allows up to 400
        /// characters, and the ID and flag columns are hidden. Key's text is drawn transparent, so
        /// the compulsory image is its only visible mark.
        /// </summary>
        private void FormatExternalTrainingList()
        {
            Log.Write("JobForm.FormatExternalTrainingList", Log.DEBUG);

            neoUltraGridReqExternalTraining.Grid.DisplayLayout.ClearGroupByColumns(); // se quitan las agrupaciones debidas a los filtrados

            neoUltraGridReqExternalTraining.ResetMultilineColumns();
            neoUltraGridReqExternalTraining.SetHiddenColumns(new string[] { "TrainActionID", _JobFileCol_Flag }, true);

            neoUltraGridReqExternalTraining.SetColumnsHAlign(new string[] { "Key" }, HAlign.Center);
            // Because Key cannot be edited directly, the only way to toggle it is
            // neoUltraGridExternalTraining_clickCell.
            neoUltraGridReqExternalTraining.SetColumnsActivation(new string[] { "Name", "Key"}, Activation.NoEdit, true);

            neoUltraGridReqExternalTraining.Column("Remarks").MaxLength = 400;

            neoUltraGridReqExternalTraining.Grid.DisplayLayout.Bands[0].Columns["Key"].CellAppearance.ForegroundAlpha = Alpha.Transparent;
            ChangeBooleanToImage(neoUltraGridReqExternalTraining, new string[] { "Key" });

            // Widths follow the column order from CreateDataTable_ExternalTraining: Name 40, Key
            // 5, Remarks 55, and 0 for the hidden TrainActionID and flag columns.
            int[] colWidths = { 40, 5, 55, 0, 0 };
            neoUltraGridReqExternalTraining.ColumnWidths = colWidths;
        }

        #endregion

        #region External training buttons

        /// <summary>
        /// Opens the knowledge area tree dialog modally. The chosen items arrive through
        /// KnowledgeAreasAccepted in MDITree_ExternalTrainingAccepted, and the handler is attached
        /// to each new dialog instance.
        /// </summary>
        private void btnAddExternalTraining_Click(object sender, EventArgs e)
        {
            Log.Write("JobForm.btnAddExternalTraining_Click", Log.DEBUG);

            TreeDialog dlgTree = new TreeDialog(TreeDialog.Type.KnowledgeArea);
            dlgTree.KnowledgeAreasAccepted += new TreeDialog.KnowledgeAreasAcceptHandler(MDITree_ExternalTrainingAccepted);
            dlgTree.ShowDialog();
        }

        /// <summary>
        /// Marks both the outer active tab and the active requirements sub-tab as changed, and
        /// marks the form as modified. _externalTrainingModified records that this grid has unsaved
        /// changes.
        /// </summary>
        private void SetExternalTrainingModified()
        {
            this._externalTrainingModified = true;
            SetTabNameModified(ultraTabControl1.ActiveTab);
            SetTabNameModified(ultraTabControlRequirements.ActiveTab);
            SetModified();
        }

        /// <summary>
        /// Adds each chosen knowledge area not already in the grid as a new row flagged "A". For
        /// example, if the grid holds IDs 12 and 30 and the user picks 12 and 45, only 45 is added.
        /// </summary>
        private void MDITree_ExternalTrainingAccepted(object sender, TreeDialog.KnowledgeAreasAcceptEventArgs e)
        {
            Log.Write("JobForm.MDITree_ExternalTrainingAccepted", Log.DEBUG);

            bool isHere;
            string id;
            UltraGridRow newRow;

            foreach (Gen_AdministrationItem administrationItem in e.SelectedKnowledgeAreasList)
            {   
                isHere = false;
                foreach (UltraGridRow row in neoUltraGridReqExternalTraining.Rows)
                {
                    // IDs are compared as strings, so the cell value 7 and the item ID 7 match as
                    // "7". Rows marked "X" still count as present.
                    id = row.Cells["TrainActionID"].Value.ToString();
                    if (id == administrationItem.ID.ToString())
                    {
                        isHere = true;
                    }
                }

                if (!isHere)
                {
                    newRow = neoUltraGridReqExternalTraining.AddRow();
                    neoUltraGridReqExternalTraining.SetRowAddedImage(newRow);

                    newRow.Cells["TrainActionID"].Value = administrationItem.ID;
                    newRow.Cells["Name"].Value = administrationItem.Name;
                    // A new row starts as not compulsory with empty remarks. The "A" flag makes
                    // UpdateExternalTraining insert it.
                    newRow.Cells["Key"].Value = false;
                    newRow.Cells["Remarks"].Value = string.Empty;
                    newRow.Cells[_JobFileCol_Flag].Value = "A"; // Insert

                    SetExternalTrainingModified();
                }
            }

            // Formatting again applies the compulsory images and read-only settings to the rows
            // just added.
            FormatExternalTrainingList();
        }

        /// <summary>
        /// Deleted rows stay in the grid. Each one is locked, shown with the deleted image and
        /// flagged "X", and the database delete happens only in UpdateExternalTraining.
        /// </summary>
        private void btnDeleteExternalTraining_Click(object sender, EventArgs e)
        {
            Log.Write("JobForm.btnDeleteExternalTraining_Click", Log.DEBUG);

            List<UltraGridRow> rows = neoUltraGridReqExternalTraining.GetSelectedRows();

            if (rows.Count > 0 &&
                DialogResult.Yes == NeoMessage.Show(2, Program.AppName, string.Empty,
                                                    JobForm_uGrid_confirmDeleteMessage,
                                                    this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
            {
                foreach (UltraGridRow row in rows)
                {
                    neoUltraGridReqExternalTraining.SetRowDeletedImage(row);
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        cell.Activation = Activation.NoEdit;
                    }

                    row.Cells[_JobFileCol_Flag].Value = "X"; // Delete
                    // Update commits the flag change to the bound DataRow.
                    row.Update();
                }
                
                SetExternalTrainingModified();
            }
        }

        /// <summary>
        /// Exports the external training grid to the Excel file the user chooses, then asks whether
        /// to open it. Any exception from the export or the opening shows the export failure
        /// message and writes an error to the log.
        /// </summary>
        private void btnExportExternalTraining_Click(object sender, EventArgs e)
        {
            Log.Write("JobForm.btnExportExternalTraining_Click", Log.DEBUG);

            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();

                try
                {
                    neoUltraGridReqExternalTraining.ExportToExcel(saveExcelDialog.FileName);
                    Program.DecWaitCursor();

                    if (NeoMessage.Show(2, Program.AppName, string.Empty, JobForm_uGrid_confirmOpenExcelFile,
                                                this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (File.Exists(saveExcelDialog.FileName))
                        {
                            // The file is opened by starting a process on its path, only after
                            // checking that the file exists.
                            Process process = new Process();
                            process.StartInfo.FileName = saveExcelDialog.FileName;
                            process.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.Show(1, Program.AppName, string.Empty, JobForm_uGrid_msgExportToImageFAIL,
                                    this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    Log.Write("btnExportExternalTraining_Click: error al exportar la grafica", Log.ERROR);
                }
            }
        }

        #endregion        

        #region External training events

        /// <summary>
        /// A click on a Key cell turns its "True"/"False" text into the opposite value with
        /// bool.Parse and repaints the images. Rows flagged "A" or "X" keep their flag, so a new
        /// row is still inserted with the new value.
        /// </summary>
        private void neoUltraGridExternalTraining_clickCell(object sender, ClickCellEventArgs e)
        {
            if (e.Cell.Column.Key == "Key")
            {
                e.Cell.Value = !bool.Parse(e.Cell.Value.ToString());
                ChangeBooleanToImage(neoUltraGridReqExternalTraining, new string[] { "Key" });

                //Si la celda de la columna flag no pertenece a un fila nueva (insert) marco la fila con update
                if (string.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value as string))
                {
                    e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U"; // Update 
                }

                neoUltraGridReqExternalTraining.SetRowModifiedImage(e.Cell.Row);
                SetExternalTrainingModified();
            }
        }

        #endregion

        #region External training update data

        /// <summary>
        /// Saves the external training grid. The first pass returns before opening a session when
        /// no row is flagged "A", "U" or "X". The second pass makes one DAO call per flagged row,
        /// and all changes are written by a single flush at the end.
        /// </summary>
        private void UpdateExternalTraining()
        {
            Log.Write("JobForm.UpdateExternalTraining", Log.DEBUG);

            bool updateData = false;

            foreach (UltraGridRow row in neoUltraGridReqExternalTraining.Rows)
            {
                if (row.Cells != null)
                {
                    // The flag is read from the cell's Text, which shows the same one-letter code
                    // held in Value.
                    switch (row.Cells[_JobFileCol_Flag].Text)
                    {
                        case "A":
                        case "U":
                        case "X":
                            updateData = true;
                            break;
                    }
                }
            }

            if (!updateData)
            {
                return;
            }

            try
            {
                using (NHSession session = new NHSession())
                {
                    int trainActionId = new int();
                    R_Job_ExternalTrainAction trainAction;

                    foreach (UltraGridRow row in neoUltraGridReqExternalTraining.Rows)
                    {
                        switch (row.Cells[_JobFileCol_Flag].Text)
                        {
                            case "A":
                                trainActionId = (int)row.Cells["TrainActionID"].Value;
                                // The record key is built from TrainActionID and _job.ID. The cast
                                // needs TrainActionID to hold an int, which its Int32 column type
                                // provides.
                                trainAction = new R_Job_ExternalTrainAction(new R_Job_ExternalTrainAction.DomainObjectID(trainActionId, _job.ID));
                                trainAction.IsCompulsory = bool.Parse(row.Cells["Key"].Value.ToString());
                                // An empty remarks cell holding DBNull becomes null through the as
                                // cast.
                                trainAction.Remarks = row.Cells["Remarks"].Value as string;
                                // Inserta
                                new R_Job_ExternalTrainActionDao().Insert(trainAction);
                                break;
                            case "X":
                                trainActionId = (int)row.Cells["TrainActionID"].Value;
                                trainAction = new R_Job_ExternalTrainAction(new R_Job_ExternalTrainAction.DomainObjectID(trainActionId, _job.ID));
                                // Elimina
                                new R_Job_ExternalTrainActionDao().Delete(trainAction);
                                break;
                            case "U":
                                trainActionId = (int)row.Cells["TrainActionID"].Value;
                                trainAction = new R_Job_ExternalTrainAction(new R_Job_ExternalTrainAction.DomainObjectID(trainActionId, _job.ID));
                                trainAction.IsCompulsory = bool.Parse(row.Cells["Key"].Value.ToString());
                                trainAction.Remarks = row.Cells["Remarks"].Value as string;
                                // Actualiza
                                new R_Job_ExternalTrainActionDao().Update(trainAction);
                                break;
                        }
                    }

                    // Every Insert, Update and Delete above reaches the database in this one
                    // flush, inside the same session.
                    NHSession.FlushSession();
                }
            }
            catch (Exception e)
            {
                Log.Write("JobForm.UpdateExternalTraining " + e, Log.ERROR);
                // Errors are logged and shown but not rethrown, so UpdateRequirements goes on to
                // reload the grid from the database.
                NeoMessage.Show(1, Program.AppName, string.Empty, JobForm_lbl_messageSaveError + ": " + JobForm_ultraTabControl_tabRequirements_title,
                                this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        /// <summary>
        /// After a user edits a data cell, marks a row that was loaded from the database as "U" and
        /// shows the modified image.
        /// </summary>
        private void neoUltraGridExternalTraining_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            // Changes to the flag column are ignored, so only data columns mark a row as updated.
            if (e.Cell.Column.Key == _JobFileCol_Flag)
            {
                return;
            }

            //Si la celda de la columna flag no pertenece a un fila nueva (insert) marco la fila con update
            if (string.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value.ToString()))
            {
                // Only an empty flag changes. Rows already flagged "A", "U" or "X" keep their
                // flag, so a new row that is edited is still inserted.
                e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U"; // Update 
                neoUltraGridReqExternalTraining.SetRowModifiedImage(e.Cell.Row);
                SetExternalTrainingModified();
            }
        }
        #endregion

        #region Required competences

        #region Datatable data

        /// <summary>
        /// Column order is Group, Subgroup, Name, Basic, Advanced, Key, CompetenceID, flag, which
        /// matches the eight widths in FormatReqCompetencesList. Basic and Advanced are Double
        /// columns so the grid can apply numeric limits to them.
        /// </summary>
        private DataTable CreateDataTable_ReqCompetences()
        {
            Log.Write("JobForm.CreateDataTable_ReqCompetences", Log.DEBUG);

            DataTable competences = new DataTable();

            DataColumn col_name;
            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.String");
            col_name.ColumnName = "Group";
            col_name.Caption = JobForm_Requirements_TabCompetences_column_Group;
            competences.Columns.Add(col_name);

            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.String");
            col_name.ColumnName = "Subgroup";
            col_name.Caption = JobForm_Requirements_TabCompetences_column_Subgroup;
            competences.Columns.Add(col_name);

            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.String");
            col_name.ColumnName = "Name";
            col_name.Caption = JobForm_Requirements_TabCompetences_column_Name;
            competences.Columns.Add(col_name);

            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.Double");
            col_name.ColumnName = "Basic";
            col_name.Caption = JobForm_Requirements_TabCompetences_column_Basic;
            competences.Columns.Add(col_name);

            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.Double");
            col_name.ColumnName = "Advanced";
            col_name.Caption = JobForm_Requirements_TabCompetences_column_Advanced;
            competences.Columns.Add(col_name);

            col_name = new DataColumn();
            col_name.ColumnName = "Key";
            col_name.Caption = JobForm_Requirements_TabCompetences_column_Key;
            competences.Columns.Add(col_name);

            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.Int32");
            col_name.ColumnName = "CompetenceID";
            competences.Columns.Add(col_name);
            //columna que indica si el registro se ha inserado, actualizado o borrado
            col_name = new DataColumn();
            col_name.DataType = System.Type.GetType("System.String");
            col_name.ColumnName = _JobFileCol_Flag;
            competences.Columns.Add(col_name);

            AddDataToTable_ReqCompetences(competences);

            return competences;
        }

        /// <summary>
        /// Loads the job's competences and the full list of competence areas once. The finder then
        /// searches that list for each competence's area ID and returns null when none matches. A
        /// competence whose area is missing from the list would fail on ca.Name.
        /// </summary>
        private void AddDataToTable_ReqCompetences(DataTable competences)
        {
            Log.Write("JobForm.AddDataToTable_ReqCompetences", Log.DEBUG);

            ItemFinder itemFinder = new ItemFinder(
                (IEnumerable<Orh_Com_CompetenceArea> items, int id) =>
                {
                    foreach (Orh_Com_CompetenceArea i in items)
                        if (id == i.ID) return i;
                    return null;
                }
            );

            using (new NHSession())
            {
                List<R_Job_Competence> competenceList = new R_Job_CompetenceDao().ListByJob(_job.ID);
                List<Orh_Com_CompetenceArea> areaList = new Orh_Com_CompetenceAreaDao().List();

                DataRow row;
                Orh_Com_CompetenceArea ca;
                foreach (R_Job_Competence comp in competenceList)
                {
                    row = competences.NewRow();
                    row["CompetenceID"] = comp.Competence.ID;
                    row["Name"] = comp.Competence.Name;
                    // Missing basic or excellent levels are shown as 0.
                    row["Basic"] = comp.BasicLevel ?? 0;
                    row["Advanced"] = comp.ExcellentLevel ?? 0;
                    row["Key"] = comp.IsCompulsory;

                    ca = itemFinder(areaList, comp.Competence.Area.ID);
                    row["Subgroup"] = ca.Name;
                    // An area with a parent fills Group with the parent's name and Subgroup with
                    // its own name. A top-level area has its own name in both columns.
                    if (ca.Parent != null)
                        row["Group"] = ca.Parent.Name;
                    else
                        row["Group"] = ca.Name;

                    competences.Rows.Add(row);
                }
            }
        }

        #endregion

        #region Grid format

        /// <summary>
        /// Sets up the competences grid: Group and Subgroup are merged and centred, and Name, Key,
        /// Group and Subgroup are read-only. Key's text is drawn transparent so only its image
        /// shows.
        /// </summary>
        private void FormatReqCompetencesList()
        {
            Log.Write("JobForm.FormatReqCompetencesList", Log.DEBUG);

            neoUltraGridReqCompetences.Grid.DisplayLayout.ClearGroupByColumns(); // se quitan las agrupaciones debidas a los filtrados

            neoUltraGridReqCompetences.ResetMultilineColumns();
            neoUltraGridReqCompetences.SetHiddenColumns(new string[] { "CompetenceID", _JobFileCol_Flag }, true);

            neoUltraGridReqCompetences.SetColumnsHAlign(new string[] { "Key", "Group", "Subgroup", "Basic", "Advanced" }, HAlign.Center);
            neoUltraGridReqCompetences.SetColumnsVAlign(new string[] { "Group", "Subgroup" }, VAlign.Middle);
            neoUltraGridReqCompetences.SetColumnsActivation(new string[] { "Name", "Key", "Group", "Subgroup" }, Activation.NoEdit, true);

            neoUltraGridReqCompetences.Grid.DisplayLayout.Bands[0].Columns["Key"].CellAppearance.ForegroundAlpha = Alpha.Transparent;

            neoUltraGridReqCompetences.Grid.DisplayLayout.Bands[0].Columns["Group"].MergedCellStyle = MergedCellStyle.Always;
            neoUltraGridReqCompetences.Grid.DisplayLayout.Bands[0].Columns["Subgroup"].MergedCellStyle = MergedCellStyle.Always;

            // The rows are sorted ascending by Group, then Subgroup, then Name, with no grouping.
            // The sort keeps equal Group and Subgroup values next to each other so the merged
            // cells join them.
            neoUltraGridReqCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Group", false, false);
            neoUltraGridReqCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Subgroup", false, false);
            neoUltraGridReqCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Name", false, false);

            // Basic and Advanced must be between 0 and 5, and typing is limited to 3 characters. A
            // value such as "2.5" fits, but "2.25" cannot be typed.
            neoUltraGridReqCompetences.Column("Basic").MinValue = 0;
            neoUltraGridReqCompetences.Column("Basic").MaxValue = 5;
            neoUltraGridReqCompetences.Column("Advanced").MinValue = 0;
            neoUltraGridReqCompetences.Column("Advanced").MaxValue = 5;

            neoUltraGridReqCompetences.Column("Basic").MaxLength = 3;
            neoUltraGridReqCompetences.Column("Advanced").MaxLength = 3;

            ChangeBooleanToImage(neoUltraGridReqCompetences, new string[] { "Key" });

            // Widths follow the table's column order. The last two zeros are for the hidden
            // CompetenceID and flag columns.
            int[] colWidths = { 20, 20, 45, 5, 5, 5, 0, 0 };
            neoUltraGridReqCompetences.ColumnWidths = colWidths;
        }

        #endregion

        #region Required Competences buttons
        /// <summary>
        /// Opens the competences tree dialog modally. The chosen competences arrive through
        /// CompetencesAccepted in MDITree_RequiredCompetencesAccepted.
        /// </summary>
        private void btnAddRequiredCompetences_Click(object sender, EventArgs e)
        {
            Log.Write("JobForm.btnAddRequiredCompetences_Click", Log.DEBUG);

            TreeDialog dlgTree = new TreeDialog(TreeDialog.Type.Competences);
            dlgTree.CompetencesAccepted += new TreeDialog.CompetencesAcceptHandler(MDITree_RequiredCompetencesAccepted);
            dlgTree.ShowDialog();
        }

        /// <summary>
        /// Works the same way as SetExternalTrainingModified but records the change in
        /// _reqCompetencesModified.
        /// </summary>
        private void SetRequiredCompetencesModified()
        {
            this._reqCompetencesModified = true;
            SetTabNameModified(ultraTabControl1.ActiveTab);
            SetTabNameModified(ultraTabControlRequirements.ActiveTab);
            SetModified();
        }
        #endregion
        #endregion
    }
}
