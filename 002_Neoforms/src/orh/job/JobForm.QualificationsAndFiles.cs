/*
 * Manages three grids on the job form: required professional experience, required qualifications
 * and attached job files. Each grid row has a hidden flag column, and the flag says how the row
 * will be saved. It is empty or DBNull for rows loaded from the database, "A" for rows added in
 * the form, "U" for edited rows and "X" for rows marked for deletion. Click, edit, add and delete
 * handlers set this flag and the row image, then call a Set...Modified method that marks the tabs
 * and the form as changed. Later, the Update methods walk the rows inside one NHSession, turn each
 * flag into an Insert, Update or Delete on the matching DAO, and flush once. InitializeJobFilesTab
 * must build the status value list before the files grid is formatted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ZalnoTra;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using integradbaccess.util;
using NeoUtils;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.job
{
    public partial class JobForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tratamiento del evento Click del boton de eliminar una experiencia profesional
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteRequiredProfessionalExp_Click(object sender, EventArgs e)
        {
            Log.Write("JobForm.btnDeleteRequiredProfessionalExp_Click", Log.DEBUG);

            List<UltraGridRow> selectedRows = neoUltraGridReqProfessionalExp.GetSelectedRows();

            // Only the rows the user has selected are affected. With no selection, nothing is
            // asked and nothing changes.
            if (selectedRows.Count > 0)
            {
                // Nothing changes unless the user answers Yes. The rows are not removed from the
                // grid: they stay visible with a deleted image and leave the database only when
                // UpdateRequiredProfessionalExp meets their "X" flag.
                if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, String.Empty, JobForm_uGrid_confirmDeleteMessage, this,
                                                          MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {

                    foreach (UltraGridRow row in selectedRows)
                    {

                        neoUltraGridReqProfessionalExp.SetRowDeletedImage(row);

                        // Disabling every cell stops the user from editing a row that is already
                        // marked for deletion.
                        foreach (UltraGridCell cell in row.Cells)
                            cell.Activation = Activation.Disabled;
                        // "X" overwrites any earlier flag, including "A" or "U", so the save pass
                        // sees this row only as a delete.
                        row.Cells[_JobFileCol_Flag].Value = "X"; // Indica que la fila se eliminara

                        // Update commits the changed cell values to the bound data row before the
                        // next row is handled.
                        row.Update();
                    }
                    SetRequiredProfessionalExpModified();
                }
            }
        }

        private void btnExportRequiredProfessionalExp_Click(object sender, EventArgs e)
        {
            Log.Write("JobForm.btnExportRequiredProfessionalExperience_Click", Log.DEBUG);

            // If the save dialog is cancelled, nothing is exported.
            if (this.saveExcelDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // The wait cursor is raised only for the export. It is lowered just before the
                // prompt that asks whether to open the file.
                Program.IncWaitCursor();

                try
                {
                    this.neoUltraGridReqProfessionalExp.ExportToExcel(saveExcelDialog.FileName);

                    Program.DecWaitCursor();
                    if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, String.Empty, JobForm_uGrid_confirmOpenExcelFile, this,
                                                  MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                    {
                        // The file is opened only if it exists at the chosen path after the
                        // export.
                        if (System.IO.File.Exists(saveExcelDialog.FileName))
                        {
                            // The process is started with only the saved file's name, which asks
                            // the system to open that document.
                            Process proc = new Process();
                            proc.StartInfo.FileName = saveExcelDialog.FileName;
                            proc.Start();
                        }
                    }
                }
                catch
                {
                    // Any failure in the export or in opening the file produces the same
                    // export-failure message and a fixed log line. The exception itself is not
                    // logged.
                    NeoMessage.Show(1, Program.AppName, "", JobForm_uGrid_msgExportToImageFAIL, this, 
                                     MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    Log.Write("btnExportRequiredProfessionalExperience_Click: error al exportar la grafica", Log.ERROR);
                }
            }
        }

        private void neoUltraGridReqProfessionalExp_clickCell(object sender, ClickCellEventArgs e)
        {
            // Only clicks on the "Key" column toggle a value here. Edits to other columns reach
            // afterCellUpdateEvent instead.
            if (e.Cell.Column.Key == "Key")
            {
                // The cell holds the boolean as text, so it is parsed and negated; "False" becomes
                // true. Text other than "True" or "False" makes Boolean.Parse throw.
                e.Cell.Value = !Boolean.Parse(e.Cell.Value.ToString());
                // The boolean display is reapplied to the whole Key column after the value
                // changes.
                ChangeBooleanToImage(neoUltraGridReqProfessionalExp, new string[] { "Key" });

                // A row flagged "A" or "X" keeps its flag, so a toggle on a new row is still saved
                // by its insert. Only an unchanged row becomes "U"; DBNull gives null through 'as
                // string', so loaded rows count as unchanged.
                if (String.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value as string))
                {
                    e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U";
                }
                // The modified image is set even when the row kept an "A" flag.
                neoUltraGridReqProfessionalExp.SetRowModifiedImage(e.Cell.Row);
                SetRequiredProfessionalExpModified();
            }
        }

        /// <summary>
        /// guarda !!!!
        /// </summary>
        private void UpdateRequiredProfessionalExp()
        {
            Log.Write("JobForm.UpdateRequiredQualifications", Log.DEBUG);

            // This first pass only checks for pending flags, so no database session is opened when
            // nothing changed. Example: flags "", "", "U" set isModified and the save goes on;
            // all-empty flags return at once.
            Boolean isModified = false;
            foreach (UltraGridRow row in neoUltraGridReqProfessionalExp.Rows)
            {
                if (row.Cells != null)
                    switch (row.Cells[_JobFileCol_Flag].Text)
                    {
                        case "A":
                        case "U":
                        case "X":
                            isModified = true;
                            break;

                        default:
                            break;
                    }

            }
            if (!isModified)
                return;

            try
            {
                // All inserts, deletes and updates for this grid run inside one NHSession.
                using (new NHSession())
                {
                    foreach (UltraGridRow row in neoUltraGridReqProfessionalExp.Rows)
                    {
                        // Rows with an empty flag are not sent to the database.
                        switch (row.Cells[_JobFileCol_Flag].Text)
                        {
                            case "A":
                                int id = (int)row.Cells["ExperienceID"].Value;
                                // The record is identified by the experience ID from the row
                                // paired with the current job's ID. The same pair is used for
                                // insert, delete and update.
                                R_Job_ExternalExperience jobExpAdd = new R_Job_ExternalExperience(new R_Job_ExternalExperience.DomainObjectID(id, _job.ID));
                                // The Key text becomes IsCompulsory. Remarks becomes null when the
                                // cell holds DBNull, because 'as string' yields null.
                                jobExpAdd.IsCompulsory = Boolean.Parse(row.Cells["Key"].Value.ToString());
                                jobExpAdd.Remarks = row.Cells["Remarks"].Value as string;
                                new R_Job_ExternalExperienceDao().Insert(jobExpAdd);

                                break;

                            case "X":
                                id = (int)row.Cells["ExperienceID"].Value;
                                R_Job_ExternalExperience jobExp2Delete = new R_Job_ExternalExperience(new R_Job_ExternalExperience.DomainObjectID(id, _job.ID));
                                // For a delete, only the ID pair is set on the object given to the
                                // DAO.
                                new R_Job_ExternalExperienceDao().Delete(jobExp2Delete);

                                break;

                            case "U":
                                id = (int)row.Cells["ExperienceID"].Value;
                                R_Job_ExternalExperience jobExp2Update = new R_Job_ExternalExperience(new R_Job_ExternalExperience.DomainObjectID(id, _job.ID));
                                jobExp2Update.IsCompulsory = Boolean.Parse(row.Cells["Key"].Value.ToString());
                                jobExp2Update.Remarks = row.Cells["Remarks"].Value as string;
                                // The update object is built fresh from the ID pair plus the Key
                                // and Remarks cells, not loaded first.
                                new R_Job_ExternalExperienceDao().Update(jobExp2Update);

                                break;

                            default:
                                break;
                        }
                    }

                    // Flushing once after the loop sends the changes of every row together.
                    NHSession.FlushSession();
                }
            }
            catch (Exception err)
            {
                // On any error, the method logs the exception, shows a save error naming the
                // requirements tab and returns. Neither path here resets the row flags.
                Log.Write(String.Format("JobForm.UpdateRequiredProfessionalExp {0}", err), Log.ERROR);
                NeoMessage.Show(1, Program.AppName, "", JobForm_lbl_messageSaveError + ": " + JobForm_ultraTabControl_tabRequirements_title, this, 
                                 MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        /// <summary>
        /// Marca la fila como modificada al editar una celda
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraGridReqProfessionalExp_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            // Changes to the flag column itself are ignored, so writing a flag is never counted as
            // a user edit.
            if (e.Cell.Column.Key != _JobFileCol_Flag)
            {
                // Only an unchanged row becomes "U"; rows already flagged "A", "U" or "X" keep
                // their flag and image. DBNull.ToString gives an empty string, so loaded rows
                // count as unchanged.
                if (string.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value.ToString()))
                {
                    e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U";
                    neoUltraGridReqProfessionalExp.SetRowModifiedImage(e.Cell.Row);
                    SetRequiredProfessionalExpModified();
                }
            }
        }

        /// <summary>
        /// Columns are added in this order: Name, Key, Remarks, QualificationID, flag. ColumnWidths
        /// in FormatReqQualificationsList follows this order. Key gets no DataType, so it holds
        /// text, which is why Boolean.Parse reads it.
        /// </summary>
        private DataTable CreateDataTable_ReqQualifications()
        {
            Log.Write("JobForm.CreateDataTable_Qualifications", Log.DEBUG);

            DataTable readQualificationsTable = new DataTable();

            DataColumn tmpCol = new DataColumn();
            tmpCol.DataType = System.Type.GetType("System.String");
            tmpCol.ColumnName = "Name";
            tmpCol.Caption = JobForm_Requirements_TabQualifications_column_Name;
            readQualificationsTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.ColumnName = "Key";
            tmpCol.Caption = JobForm_Requirements_TabQualifications_column_Key;
            readQualificationsTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.DataType = System.Type.GetType("System.String");
            tmpCol.ColumnName = "Remarks";
            tmpCol.Caption = JobForm_Requirements_TabQualifications_column_Remarks;
            readQualificationsTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.DataType = System.Type.GetType("System.Int32");
            tmpCol.ColumnName = "QualificationID";
            readQualificationsTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.DataType = System.Type.GetType("System.String");
            tmpCol.ColumnName = _JobFileCol_Flag;
            readQualificationsTable.Columns.Add(tmpCol);

            AddDataToTable_ReqQualifications(readQualificationsTable);

            return readQualificationsTable;
        }

        private void AddDataToTable_ReqQualifications(DataTable qualificationsTable)
        {
            Log.Write("JobForm.AddDataToTable_Qualifications", Log.DEBUG);

            using (new NHSession())
            {
                // The job's qualification summary is read in its own session. A null result leaves
                // the table with no rows.
                DataTable globalQualificationsTable = new R_Job_QualificationDao().GetQualificationsSummaryByJob(_job.ID);

                if (globalQualificationsTable != null)
                {
                    // Loaded rows leave the flag column unset (DBNull), so the save pass skips
                    // them until they are edited.
                    foreach (DataRow item in globalQualificationsTable.Rows)
                    {
                        DataRow row = qualificationsTable.NewRow();

                        // The source columns of the summary table are mapped one by one onto the
                        // grid's columns.
                        row["QualificationID"] = item["fk_JobQuaQualificationID"];
                        row["Name"] = item["AdmName"];
                        row["Remarks"] = item["JobQuaRemarks"];
                        row["Key"] = item["JobQuaIsCompulsory"];

                        qualificationsTable.Rows.Add(row);
                    }
                }
            }
        }

        private void FormatReqQualificationsList()
        {
            Log.Write("JobForm.FormatReqQualificationsList", Log.DEBUG);

            // Grouping and multiline settings are cleared first so the method can run again.
            // MDITree_RequiredQualificationsAccepted calls it after each add.
            this.neoUltraGridReqQualifications.Grid.DisplayLayout.ClearGroupByColumns();

            this.neoUltraGridReqQualifications.ResetMultilineColumns();

            //Ocultar columna de IDent de Qualification y la Flag de Fichero.
            this.neoUltraGridReqQualifications.SetHiddenColumns(new string[] { "QualificationID", _JobFileCol_Flag }, true);

            this.neoUltraGridReqQualifications.SetColumnsHAlign(new string[] { "Key" }, HAlign.Center);  
          
            // Name and Key cannot be typed into. Remarks stays editable, limited to 400 characters
            // on the next line.
            this.neoUltraGridReqQualifications.SetColumnsActivation(new string[] { "Name", "Key" }, Activation.Disabled, true);
            this.neoUltraGridReqQualifications.Column("Remarks").MaxLength = 400;
            // A transparent foreground keeps the Key column's text from being drawn.
            this.neoUltraGridReqQualifications.Grid.DisplayLayout.Bands[0].Columns["Key"].CellAppearance.ForegroundAlpha = Alpha.Transparent; 
            ChangeBooleanToImage(this.neoUltraGridReqQualifications, new string[] { "Key" });
            // There is one width per column, in table order: Name 40, Key 5, Remarks 55, and 0 for
            // the two hidden columns. The visible widths add up to 100.
            int[] colWidths = { 40, 5, 55, 0, 0 };
            this.neoUltraGridReqQualifications.ColumnWidths = colWidths;

        }

        private void btnAddRequiredQualification_Click(object sender, EventArgs e)
        {
            Log.Write("JobForm.btnAddRequiredQualification_Click", Log.DEBUG);

            // The tree dialog is modal. The chosen qualifications arrive through its
            // QualificationsAccepted event, which MDITree_RequiredQualificationsAccepted handles.
            tree.TreeDialog childDialog = new tree.TreeDialog(tree.TreeDialog.Type.Qualifications);
            childDialog.QualificationsAccepted += new tree.TreeDialog.QualificationsAcceptHandler(MDITree_RequiredQualificationsAccepted);
            childDialog.ShowDialog();
        }

        private void SetRequiredQualificationsModified()
        {
            // Qualification changes set _reqCompetencesTabModified. They then mark the active main
            // tab, the active requirements sub-tab and the form itself as modified.
            this._reqCompetencesTabModified = true;
            SetTabNameModified(this.ultraTabControl1.ActiveTab);
            SetTabNameModified(this.ultraTabControlRequirements.ActiveTab);
            SetModified();
        }

        private void MDITree_RequiredQualificationsAccepted(object sender, tree.TreeDialog.QualificationsAcceptEventArgs e)
        {
            Log.Write("JobForm.MDITree_RequiredQualificationsAccepted", Log.DEBUG);
                       
            Boolean qualificationAlreadyExists;
            String idQualification;
            // Each chosen qualification's ID is compared as text with every grid row, whatever its
            // flag, so a listed qualification is not added again even if marked "X". Example: with
            // grid IDs 3 and 7, choosing 7 and 9 adds only 9.
            foreach (Gen_AdministrationItem qualification in e.SelectedQualificationsList)
            {
                qualificationAlreadyExists = false;
                foreach (UltraGridRow row in neoUltraGridReqQualifications.Rows)
                {
                    idQualification = row.Cells["QualificationID"].Value.ToString();
                    if (idQualification == qualification.ID.ToString())
                        qualificationAlreadyExists = true;
                }
                if (!qualificationAlreadyExists)
                {
                    // A new row starts as not compulsory, with empty remarks and flag "A", so the
                    // next save inserts it.
                    UltraGridRow newRow = neoUltraGridReqQualifications.AddRow();

                    neoUltraGridReqQualifications.SetRowAddedImage(newRow);

                    newRow.Cells["QualificationID"].Value = qualification.ID;
                    newRow.Cells["Name"].Value = qualification.Name;
                    newRow.Cells["Key"].Value = false;
                    newRow.Cells["Remarks"].Value = string.Empty;
                    newRow.Cells[_JobFileCol_Flag].Value = "A";

                    SetRequiredQualificationsModified();
                }
            }
            // The grid is reformatted once after the loop, even if nothing was added.
            FormatReqQualificationsList();
        }

        private void btnDeleteRequiredQualification_Click(object sender, EventArgs e)
        {
            Log.Write("JobForm.btnDeleteRequiredQualification_Click", Log.DEBUG);

            List<UltraGridRow> selectedRows = neoUltraGridReqQualifications.GetSelectedRows();

            // The rules match the experience delete: with no selection or no Yes answer, nothing
            // changes.
            if (selectedRows.Count > 0)
            {
                if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, String.Empty,  JobForm_uGrid_confirmDeleteMessage, this,
                                                          MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {

                    foreach (UltraGridRow row in selectedRows)
                    {

                        neoUltraGridReqQualifications.SetRowDeletedImage(row);

                            // Locked cells and the "X" flag keep the row on screen until
                            // UpdateRequiredQualifications deletes it.
                            foreach (UltraGridCell cell in row.Cells)
                                cell.Activation = Activation.Disabled;
                        row.Cells[_JobFileCol_Flag].Value = "X"; // Indica que la fila se eliminara

                        row.Update();
                    }
                    SetRequiredQualificationsModified();
                }
            }
        }

        private void btnExportRequiredQualifications_Click(object sender, EventArgs e)
        {
            Log.Write("JobForm.btnExportRequiredQualifications_Click", Log.DEBUG);

            // The steps match the experience export: export, then lower the wait cursor, then ask
            // before opening the file.
            if (this.saveExcelDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                Program.IncWaitCursor();

                try
                {
                    this.neoUltraGridReqQualifications.ExportToExcel(saveExcelDialog.FileName);

                    Program.DecWaitCursor();
                    if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, String.Empty, JobForm_uGrid_confirmOpenExcelFile, this,
                                                  MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                    {
                        if (System.IO.File.Exists(saveExcelDialog.FileName))
                        {
                            Process proc = new Process();
                            proc.StartInfo.FileName = saveExcelDialog.FileName;
                            proc.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.Show(1, Program.AppName, "", JobForm_uGrid_msgExportToImageFAIL, this,
                                     MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    Log.Write("JobForm_btnExportRequiredQualifications_Click: error al exportar la grafica", Log.ERROR);
                }
            }
        }

        private void neoUltraGridReqQualifications_clickCell(object sender, ClickCellEventArgs e)
        {
            // Toggling works as in the experience grid: Key text is negated, and only an unchanged
            // row is flagged "U".
            if (e.Cell.Column.Key == "Key")
            {
                e.Cell.Value = !Boolean.Parse(e.Cell.Value.ToString());
                ChangeBooleanToImage(this.neoUltraGridReqQualifications, new string[] { "Key" });

                if (String.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value as string))
                {
                    e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U";
                }
                neoUltraGridReqQualifications.SetRowModifiedImage(e.Cell.Row);
                SetRequiredQualificationsModified();
            }
        }

        /// <summary>
        /// guarda !!!!
        /// </summary>
        private void UpdateRequiredQualifications()
        {
            Log.Write("JobForm.UpdateRequiredQualifications", Log.DEBUG);

            // No session is opened unless at least one row carries "A", "U" or "X".
            Boolean isModified = false;
            foreach (UltraGridRow row in neoUltraGridReqQualifications.Rows)
            {
                if (row.Cells != null)
                    switch (row.Cells[_JobFileCol_Flag].Text)
                    {
                        case "A":
                        case "U":
                        case "X":
                            isModified = true;
                            break;

                        default:
                            break;
                    }

            }
            if (!isModified)
                return;

            try
            {
                // One session covers every row's change, and it is flushed once after the loop.
                using (new NHSession())
                {                    
                    foreach (UltraGridRow row in neoUltraGridReqQualifications.Rows)
                    {
                        switch (row.Cells[_JobFileCol_Flag].Text)
                        {
                            case "A":
                                // The key is the qualification ID paired with the current job's
                                // ID, as in the experience save.
                                int id = (int)row.Cells["QualificationID"].Value;
                                R_Job_Qualification jobQuaAdd = new R_Job_Qualification(new R_Job_Qualification.DomainObjectID(id, _job.ID));
                                // IsCompulsory comes from parsing the Key text, and Remarks is
                                // null for a DBNull cell.
                                jobQuaAdd.IsCompulsory = Boolean.Parse(row.Cells["Key"].Value.ToString());
                                jobQuaAdd.Remarks = row.Cells["Remarks"].Value as string;
                                new R_Job_QualificationDao().Insert(jobQuaAdd);

                                break;

                            case "X":
                                id = (int)row.Cells["QualificationID"].Value;
                                R_Job_Qualification qualification2Delete = new R_Job_Qualification(new R_Job_Qualification.DomainObjectID(id, _job.ID));
                                new R_Job_QualificationDao().Delete(qualification2Delete);

                                break;

                            case "U":
                                id = (int)row.Cells["QualificationID"].Value;
                                R_Job_Qualification qualification2Update = new R_Job_Qualification(new R_Job_Qualification.DomainObjectID(id, _job.ID));
                                qualification2Update.IsCompulsory = Boolean.Parse(row.Cells["Key"].Value.ToString());
                                qualification2Update.Remarks = row.Cells["Remarks"].Value as string;
                                new R_Job_QualificationDao().Update(qualification2Update);

                                break;

                            default:
                                break;
                        }
                    }

                    NHSession.FlushSession();
                }
            }
            catch (Exception err)
            {
                // Errors are logged and reported with the requirements tab title, and no flags are
                // reset.
                Log.Write(String.Format("JobForm.UpdateRequiredQualifications {0}", err), Log.ERROR);
                NeoMessage.Show(1, Program.AppName, "", JobForm_lbl_messageSaveError + ": " + JobForm_ultraTabControl_tabRequirements_title, 
                                 this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        /// <summary>
        /// Marca la fila como modificada al editar una celda
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraGridReqQualifications_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key != _JobFileCol_Flag)
            {
                // Only rows with an empty flag become "U", so added or deleted rows keep their
                // meaning for the save.
                if (string.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value.ToString()))
                {
                    e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U";
                    neoUltraGridReqQualifications.SetRowModifiedImage(e.Cell.Row);
                    SetRequiredQualificationsModified();
                }
            }
        }

        private void InitializeJobFilesTab()
        {
            Log.Write("JobForm.InitializeJobFilesTab", Log.DEBUG);

            // The status choices are 'P', 'V' and a blank entry with an empty value and caption.
            // 'P' comes first, and btnAddJobFile_Click reads it as the default. This must run
            // before FormatJObFilesList attaches the list.
            this._jobFileStatusItems = new ValueList();
            this._jobFileStatusItems.ValueListItems.Add('P', JobForm_FilesTab_StatusPublic);
            this._jobFileStatusItems.ValueListItems.Add('V', JobForm_FilesTab_StatusPrivate);
            this._jobFileStatusItems.ValueListItems.Add(""     , "");
        }

        private void SetFilesTabData()
        {
            Log.Write("JobForm.SetFilesTabData", Log.DEBUG);

            // Automatic column resizing is turned off before binding. FormatJObFilesList resizes
            // the columns itself after formatting.
            this.neoUltraGridJobFiles.AutoResizeColumns = false;
            this.neoUltraGridJobFiles.DataSource = CreateDataTable_JobFiles();

            FormatJObFilesList();
        }

        /// <summary>
        /// No column here sets a DataType, so each holds text, except Original, which holds the
        /// row's Orh_Job_JobFile object. FilePath stays empty for loaded files and is filled only
        /// by btnAddJobFile_Click.
        /// </summary>
        private DataTable CreateDataTable_JobFiles()
       {
            Log.Write("JobForm.CreateDataTable_JobFiles", Log.DEBUG);

            DataTable readFilesTable = new DataTable();

            DataColumn tmpCol = new DataColumn();
            tmpCol.ColumnName = _JobFileCol_FileName;
            tmpCol.Caption = JobForm_FilesTab_column_Name;
            readFilesTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.ColumnName = _JobFileCol_Size;
            tmpCol.Caption = JobForm_FilesTab_column_Size;
            readFilesTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.ColumnName = _JobFileCol_LastUpdated;
            tmpCol.Caption = JobForm_FilesTab_column_Date;
            readFilesTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.ColumnName = _JobFileCol_Descritpion;
            tmpCol.Caption = JobForm_FilesTab_column_Description;
            readFilesTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.ColumnName = _JobFileCol_Status;
            tmpCol.Caption = JobForm_FilesTab_column_Status;
            readFilesTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.ColumnName = _JobFileCol_FilePath;
            tmpCol.Caption = String.Empty;
            readFilesTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.ColumnName = _JobFileCol_Flag;
            readFilesTable.Columns.Add(tmpCol);

            tmpCol = new DataColumn();
            tmpCol.DataType = typeof(Orh_Job_JobFile);
            tmpCol.ColumnName = _JobFileCol_Original;
            readFilesTable.Columns.Add(tmpCol);

            AddDataToTable_JobFiles(readFilesTable);

            return readFilesTable;
        }

        private void AddDataToTable_JobFiles(DataTable dataTable)
        {
            using (new NHSession())
            {
                // The files are loaded without their content. Size is shown as text such as "12
                // KB", and Status takes file.Type, which uses the same codes as the status value
                // list.
                IList<Orh_Job_JobFile> files = new Orh_Job_JobFileDao().GetFilesWithoutContent(_job.ID);

                foreach (Orh_Job_JobFile file in files)
                {
                    DataRow row = dataTable.NewRow();
                    row[_JobFileCol_Original   ] = file;
                    row[_JobFileCol_FileName   ] = file.Name;
                    row[_JobFileCol_Descritpion] = file.Desc;
                    row[_JobFileCol_Size       ] = file.Size        + " KB";
                    row[_JobFileCol_LastUpdated] = file.LastUpdate;
                    row[_JobFileCol_Status     ] = file.Type;
                    dataTable.Rows.Add(row);
                }
            }
        }

        private void FormatJObFilesList()
        {
            Log.Write("JobForm.FormatJObFilesList", Log.DEBUG);

            this.neoUltraGridJobFiles.Grid.DisplayLayout.ClearGroupByColumns();

            // Flag, Original, Status and FilePath are hidden. Status still gets its drop-down
            // style and value list below.
            this.neoUltraGridJobFiles.SetHiddenColumns(new string[] { _JobFileCol_Flag, _JobFileCol_Original, _JobFileCol_Status, _JobFileCol_FilePath }, true);
            this.neoUltraGridJobFiles.SetColumnsStyle(new string[] { _JobFileCol_Status }, ColumnStyle.DropDownList);
            this.neoUltraGridJobFiles.SetColumnsValueList(new string[] { _JobFileCol_Status }, this._jobFileStatusItems);
            // Size and LastUpdated are shown but cannot be edited.
            this.neoUltraGridJobFiles.SetColumnsActivation(new string[] { _JobFileCol_Size, _JobFileCol_LastUpdated }, Activation.Disabled, true);

            this.neoUltraGridJobFiles.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            this.neoUltraGridJobFiles.Grid.DisplayLayout.ViewStyleBand   = ViewStyleBand.Horizontal;

            this.neoUltraGridJobFiles.ResetMultilineColumns();

            this.neoUltraGridJobFiles.SetColumnsVAlign(new string[] {_JobFileCol_FileName, _JobFileCol_Descritpion, _JobFileCol_Size, _JobFileCol_LastUpdated, _JobFileCol_Status }, VAlign.Middle);
            this.neoUltraGridJobFiles.SetColumnsHAlign(new string[] { _JobFileCol_FileName, _JobFileCol_Descritpion, _JobFileCol_Size, _JobFileCol_LastUpdated }, HAlign.Left);
            // This second alignment call centers LastUpdated, overriding the left alignment set
            // just before.
            this.neoUltraGridJobFiles.SetColumnsHAlign(new string[] { _JobFileCol_Status, _JobFileCol_LastUpdated }, HAlign.Center);

            this.neoUltraGridJobFiles.Column(_JobFileCol_FileName).MaxLength = 255;
            this.neoUltraGridJobFiles.Column(_JobFileCol_Descritpion).MaxLength = 255;

            // The last column stretches to fill the grid. Then every column is resized to fit the
            // rows currently visible.
            this.neoUltraGridJobFiles.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.neoUltraGridJobFiles.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);

            this.neoUltraGridJobFiles.SetFilteredColumns(new string[] { _JobFileCol_FileName, _JobFileCol_Descritpion, _JobFileCol_Size, _JobFileCol_LastUpdated, _JobFileCol_Status }, false);
            // Descriptions may show up to three lines, and both names and descriptions are limited
            // to 255 characters.
            this.neoUltraGridJobFiles.SetMultilineColumns(new string[] { _JobFileCol_Descritpion }, 3);

            this.neoUltraGridJobFiles.ButtonViewText    = JobForm_FilesTab_btnViewFile;
            this.neoUltraGridJobFiles.ButtonViewTooltip = JobForm_FilesTab_btnViewFile_ToolTip;
        }

        private void btnAddJobFile_Click(object sender, EventArgs e)
        {
            Log.Write("JobForm.btnAddJobFile_Click", Log.DEBUG);

            // If the open dialog is cancelled, nothing is added.
            if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                string path = openFileDialog.FileName;

                try
                {
                    
                    Orh_Job_JobFile file = new Orh_Job_JobFile();
                    // The file is opened read-only only to read its length; its content is not
                    // read here.
                    using (System.IO.FileStream fstream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        int flen = (int)fstream.Length;
                        // The byte count is rounded up to whole KB. Example: 1500 bytes gives 1500
                        // / 1024.0 = 1.46, and the ceiling is 2; exactly 1024 gives 1; an empty
                        // file gives 0.
                        file.Size = (int)Math.Ceiling(flen / 1024.0); // From Bytes to KB
                    }
                    file.LastUpdate = DateTime.Now;
                    file.Name = System.IO.Path.GetFileName(openFileDialog.FileName);
                    file.Type = 'P';

                    UltraGridRow row = neoUltraGridJobFiles.AddRow();

                    neoUltraGridJobFiles.SetRowAddedImage(row);

                    // The full local path goes into the hidden FilePath column, the new
                    // Orh_Job_JobFile into Original, and flag "A" marks the row as added.
                    row.Cells[_JobFileCol_FilePath   ].Value = path;
                    row.Cells[_JobFileCol_FileName   ].Value = file.Name;
                    row.Cells[_JobFileCol_Descritpion].Value = "";
                    row.Cells[_JobFileCol_Size       ].Value = file.Size + " KB";
                    row.Cells[_JobFileCol_LastUpdated].Value = DateTime.Now;
                    // ValueListItems[0] is 'P', the same code set on file.Type above.
                    row.Cells[_JobFileCol_Status     ].Value = _jobFileStatusItems.ValueListItems[0].DataValue;
                    row.Cells[_JobFileCol_Original   ].Value = file;
                    row.Cells[_JobFileCol_Flag       ].Value = "A";
                    
                    // This applies to whole columns, so FileName, Size and LastUpdated become
                    // read-only for every row.
                    neoUltraGridJobFiles.SetColumnsActivation(new string[] { _JobFileCol_FileName, _JobFileCol_Size, _JobFileCol_LastUpdated }, Activation.Disabled, true);

                    row.Selected = false; // para deseleccionar el anterior seleccionado
                    
                    row.Cells[_JobFileCol_Descritpion].Activate(); //para colocarse en la celda Descripcion despues de la insercion

                    SetJobFilesModified();

                    neoUltraGridJobFiles.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);// para hacer que todas las columnas se expanden el ancho necesario
                }
                catch (Exception err)
                {
                    // Errors here are only logged; no message is shown to the user.
                    Log.Write("JobForm.btnAddJobFile_Click: " + err.ToString(), Log.ERROR);
                }
            }
        }
    }
}
