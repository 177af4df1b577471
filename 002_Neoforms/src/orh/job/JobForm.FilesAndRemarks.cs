/*
 * Handles the Files and Remarks tabs of the job form. Each file row carries a flag cell: "A" marks
 * a row added but not yet saved, "U" an edited saved row, "X" a saved row marked for deletion, and
 * an empty flag an unchanged row. The delete and cell-edit handlers set these flags and call
 * SetJobFilesModified. UpdateJobFiles later walks the grid inside one NHSession, turns each flag
 * into a DAO insert, update or delete, and then reloads the tab through SetFilesTabData. Viewing a
 * file writes its stored bytes to the temp folder and opens it with the shell, while remarks are
 * copied into _job and saved through the job DAO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Infragistics.Win.UltraWinEditors;
using System.Diagnostics;
using Infragistics.Win.UltraWinTabControl;
using System.IO;
using ZalnoTra;

namespace Neo.forms.orh.job 
{
	public partial class JobForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Signature for a lookup that takes a sequence of competence areas and an ID and returns
        /// one area.
        /// </summary>
        private delegate Orh_Com_CompetenceArea ItemFinder(IEnumerable<Orh_Com_CompetenceArea> items, int ID);

        #region JobFiles tab event handlers

        /// <summary>
        /// Asks for confirmation once for the whole selection, and only when at least one row is
        /// selected, because the &amp;&amp; stops before the dialog when the count is zero.
        /// </summary>
        private void btnDeleteJobFile_Click(object sender, System.EventArgs e)
        {
            Log.Write("JobForm.btnDeleteJobFile_Click");
            List<UltraGridRow> rows = this.neoUltraGridJobFiles.GetSelectedRows();

            if ((rows.Count > 0) &&
                (System.Windows.Forms.DialogResult.Yes == NeoUtils.NeoMessage.Show(2,
                                                                                  Program.AppName,
                                                                                  "",
                                                                                  this.JobForm_uGrid_confirmDeleteMessage,
                                                                                  this,
                                                                                  System.Windows.Forms.MessageBoxButtons.YesNo,
                                                                                  System.Windows.Forms.MessageBoxDefaultButton.Button1)))
            {
                foreach (UltraGridRow row in rows)
                {
                    switch (row.Cells[_JobFileCol_Flag].Text)
                    {
                        // An "A" row exists only in the grid, so removing the grid line is enough
                        // and nothing has to be deleted from the database.
                        case "A": // El registro esta en modo adicion

                            // Borrar la linea de grid
                            row.Delete(false);

                            break;

                        default: // Marcar el registro con el flag de borrado

                            // Saved rows stay visible with a deleted image so the user still sees
                            // them until the save runs.
                            this.neoUltraGridJobFiles.SetRowDeletedImage(row);

                            // UpdateJobFiles reads the "X" flag to call Delete on the row's
                            // original entity.
                            row.Cells[_JobFileCol_Flag].Value = "X";

                            // Desactivar todas las celdas de la fila
                            foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in row.Cells)
                            {
                                // Disabling the cells stops further edits on a row that is about
                                // to be deleted.
                                cell.Activation = Activation.Disabled;
                            }

                            // Commits the pending cell changes of the row, including the new flag
                            // value.
                            row.Update();
                            SetJobFilesModified();

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the grid to the chosen Excel file and can then open it. Any exception from the
        /// export or the launch shows the export-failure message, and DecWaitCursor runs after the
        /// catch, so the wait cursor is released on both paths.
        /// </summary>
        private void btnExportJobFiles_Click(object sender, System.EventArgs e)
        {
            Log.Write("JobForm.btnExportJobFiles_Click");
            if (this.saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    this.neoUltraGridJobFiles.ExportToExcel(this.saveExcelDialog.FileName);
                    if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", this.JobForm_uGrid_confirmOpenExcelFile, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The file is opened only if the export actually produced it.
                        if (File.Exists(this.saveExcelDialog.FileName))
                        {
                            // Starting the document path itself lets the application associated
                            // with its file type open it.
                            Process p = new Process();
                            p.StartInfo.FileName = this.saveExcelDialog.FileName;
                            p.Start();
                        }
                    }
                }
                catch
                {
                    NeoUtils.NeoMessage.ShowError(Program.AppName, this.JobForm_uGrid_msgExportToImageFAIL);
                }
                Program.DecWaitCursor();
            }
        }

        /// <summary>
        /// A double click on a row reuses the view button logic for the current selection.
        /// </summary>
        private void neoUltraGridJobFiles_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            this.btnViewJobFiles_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// For each selected saved row, reloads the file by ID, writes its bytes to the temp folder
        /// and opens it. An "A" row has no stored content yet, so the user is told to save first.
        /// An exception on any row stops the loop and shows one error message.
        /// </summary>
        private void btnViewJobFiles_Click(object sender, System.EventArgs e)
        {
            Log.Write("JobForm.btnViewJobFiles_Click");
            try
            {
                List<UltraGridRow> rows = this.neoUltraGridJobFiles.GetSelectedRows();

                if (rows.Count > 0)
                {
                    using (new NHSession())
                    {
                        foreach (UltraGridRow row in rows)
                        {
                            if (row.Cells[_JobFileCol_Flag].Text != "A")
                            {
                                Orh_Job_JobFile original = (Orh_Job_JobFile)row.Cells[_JobFileCol_Original].Value;
                                // GetFileName drops any directory part of the stored name so the
                                // copy lands directly in the temp folder. A file there with the
                                // same name is overwritten because of FileMode.Create.
                                string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(original.Name));

                                // Load the file to get its complete content
                                Orh_Job_JobFile resultFile = new Orh_Job_JobFileDao().Load(original.ID);

                                using (FileStream fileToSave = new FileStream(path, FileMode.Create, FileAccess.Write))
                                {
                                    fileToSave.Write(resultFile.File, 0, resultFile.File.Length);
                                }

                                if (System.IO.File.Exists(path))
                                {
                                    try
                                    {
                                        System.Diagnostics.ProcessStartInfo pstarinfo = new System.Diagnostics.ProcessStartInfo(path);
                                        // The first verb registered for the file type is tried
                                        // first. If there are none, Verbs[0] throws, and the catch
                                        // retries with the default verb. If that also fails, a
                                        // no-application message is shown.
                                        pstarinfo.Verb = pstarinfo.Verbs[0];
                                        System.Diagnostics.Process.Start(pstarinfo);
                                    }
                                    catch (Exception)
                                    {
                                        try
                                        {
                                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path));
                                        }
                                        catch
                                        {
                                            NeoUtils.NeoMessage.Show(1, Program.AppName, String.Empty, this.JobForm_FilesTab_strNoAppToOpenFile, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Shown once for every selected unsaved row.
                                NeoUtils.NeoMessage.ShowInfo(String.Empty, this.JobForm_FilesTab_strSaveBeforeOpen);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                NeoUtils.NeoMessage.ShowError(Program.AppName, JobForm_FilesTab_strErrorOpenExcel);
            }
        }

        /// <summary>
        /// Marks the files tab as dirty and sets the caption of the currently active tab, so it
        /// expects to be called while the Files tab is the one shown.
        /// </summary>
        private void SetJobFilesModified()
        {
            Log.Write("JobForm.SetJobFilesModified");
            _jobFilesTabModified = true;
            this.SetTabNameModified(this.ultraTabControl1.ActiveTab);
            this.SetModified();
        }

        private void UpdateJobFiles()
        {
            Log.Write("JobForm.UpdateJobFiles");
            
            // Desagrupar la tabla ya que actuamos con los indices de fila que devuelve y si la tabla esta agrupada coloca
            // una fila mas para el encabezado del grupo y todo deja de cuadrar.
            this.neoUltraGridJobFiles.Grid.DisplayLayout.ClearGroupByColumns();
            
            // One DAO instance serves every row in the loop.
            Orh_Job_JobFileDao jobFileDao = new Orh_Job_JobFileDao();

            try
            {
                using (new NHSession())
                {
                    // Operaciones de insercion, borrado y modificacion.
                    foreach (UltraGridRow row in this.neoUltraGridJobFiles.Rows)
                    {
                        // Only the "A" branch leaves the switch with a value set. "U", "X" and
                        // unflagged rows end their case with continue, so the size and insert code
                        // after the switch applies to new rows alone.
                        Orh_Job_JobFile jobFileSave = null;

                        switch (row.Cells[_JobFileCol_Flag].Text)
                        {
                            case "A": // El registro es nuevo
                                
                                jobFileSave = new Orh_Job_JobFile();
                                // New rows are stored uncompressed and linked to the job currently
                                // being edited.
                                jobFileSave.LastUpdate = DateTime.Now;
                                jobFileSave.Name = row.Cells[_JobFileCol_FileName].Text;
                                jobFileSave.Desc = row.Cells[_JobFileCol_Descritpion].Text;                               
                                jobFileSave.IsCompressed = false;
                                // An empty status stores a null type; any other value is taken as
                                // a single character.
                                jobFileSave.Type = String.IsNullOrEmpty(row.Cells[_JobFileCol_Status].Value.ToString()) ? (char?)null : Convert.ToChar(row.Cells[_JobFileCol_Status].Value);
                                jobFileSave.Job = _job;

                                // The file is read from its local path at save time, not when it
                                // was added. FileShare.ReadWrite lets it be read even while
                                // another program has it open. A missing or locked file throws and
                                // aborts the save of this and every later row.
                                using (FileStream stream = new FileStream(row.Cells[_JobFileCol_FilePath].Text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                {
                                    using (var binReader = new BinaryReader(stream))
                                    {
                                        // The whole file is read in one call. The length is cast
                                        // to Int32 because ReadBytes takes an int count.
                                        Int32 length = (Int32)stream.Length;
                                        jobFileSave.File = binReader.ReadBytes(length);
                                    }
                                }
                                
                                break;

                            case "U": // El registro se ha modificado

                                // The entity kept in the grid is changed in place and sent to
                                // Update. Its File and Size are left as they were.
                                jobFileSave = (Orh_Job_JobFile)row.Cells[_JobFileCol_Original].Value;
                                
                                jobFileSave.LastUpdate = DateTime.Now;
                                jobFileSave.Job = _job;
                                jobFileSave.Name = row.Cells[_JobFileCol_FileName].Text;

                                // A status value that is not a non-empty string stores a null
                                // type.
                                if (!string.IsNullOrEmpty(row.Cells[_JobFileCol_Status].Value as string))
                                {
                                    jobFileSave.Type = Convert.ToChar(row.Cells[_JobFileCol_Status].Value);
                                }
                                else
                                {
                                    jobFileSave.Type = null;
                                }

                                jobFileSave.Desc = row.Cells[_JobFileCol_Descritpion].Text;

                                // A null result from Update counts as a failure. It is logged and
                                // rethrown so that the catch below reports it.
                                if (jobFileDao.Update(jobFileSave) == null)
                                {
                                    Log.Write("JobForm.UpdateJobFiles: Updating fileID=" + jobFileSave.ID + " jobID=" + jobFileSave.Job.ID, Log.ERROR);
                                    throw new Exception(this.JobForm_lbl_messageSaveError);
                                }

                                Log.Write("JobForm.UpdateJobFiles: Updated fileID=" + jobFileSave.ID + " jobID=" + jobFileSave.Job.ID);
                                continue;

                            case "X": // El registro se ha eliminado

                                // The deleted row's original entity is passed to Delete, and a
                                // false return is treated as a failure.
                                jobFileSave = (Orh_Job_JobFile)row.Cells[_JobFileCol_Original].Value;

                                if (!jobFileDao.Delete(jobFileSave))
                                {
                                    Log.Write("JobForm.UpdateJobFiles: Deleting fileID=" + jobFileSave.ID + " jobID=" + jobFileSave.Job.ID, Log.ERROR);
                                    throw new Exception(this.JobForm_lbl_messageSaveError);
                                }

                                // No hay mas acciones
                                Log.Write("JobForm.UpdateJobFiles: Deleted fileID=" + jobFileSave.ID + " jobID=" + jobFileSave.Job.ID);
                                continue;

                            // Unflagged rows need no database work.
                            default:
                                continue;
                        }

                        // Size is kept in whole kilobytes, rounded up. For example, 1500 bytes
                        // gives 1500/1024.0 = 1.46, which becomes 2; 1024 bytes gives 1; and an
                        // empty file gives 0.
                        jobFileSave.Size = (int)Math.Ceiling(jobFileSave.File.Length / 1024.0);

                        // Hacer la operacion sobre la base de datos
                        if (jobFileDao.Insert(jobFileSave) == null)
                        {
                            Log.Write("JobForm.UpdateJobFiles: Adding fileID=" + jobFileSave.ID + " jobID=" + jobFileSave.Job.ID, Log.ERROR);
                            throw new Exception(this.JobForm_lbl_messageSaveError);
                        }
                      
                        Log.Write("JobForm.UpdateJobFiles Added fileID=" + jobFileSave.ID + " jobID=" + jobFileSave.Job.ID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops processing at that row. It is logged with its full exception
                // text and reported once with the Files tab title, and the grid is then reloaded
                // anyway.
                Log.Write("JobForm.UpdateJobFiles " + ex.ToString(), Log.ERROR);
                NeoUtils.NeoMessage.Show(1, Program.AppName, String.Empty, this.JobForm_lbl_messageSaveError + ": " + JobForm_ultraTabControl_tabFiles_Title, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }


            // Update the original values in the grid
            this.SetFilesTabData();
        }

        /// <summary>
        /// Cancels an edit that would leave the file name empty or not a string. Edits to other
        /// columns pass through unchecked.
        /// </summary>
        private void JobFiles_beforeCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
        {
            // Logs the cell's original and current values before the change is applied.
            Log.Write("JobForm.JobFiles_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue.ToString() + " NewValue=" + e.Cell.Value.ToString());

            switch (e.Cell.Column.Key)
            {
                case _JobFileCol_FileName:
                    if (string.IsNullOrEmpty(e.NewValue as string))
                    {
                        e.Cancel = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only unchanged rows become "U". "A" rows keep their flag because the insert reads the
        /// current cells anyway, and "X" rows have their cells disabled.
        /// </summary>
        private void JobFiles_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            Log.Write("JobForm.JobFiles_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString());

            // Si cambia el valor del campo flag no existe una columna original
            if (e.Cell.Column.Key == _JobFileCol_Flag) return;

            if (string.IsNullOrEmpty(e.Cell.Row.Cells[_JobFileCol_Flag].Value as string))
            {
                // Controlar sólo las columnas que generen cambios significativos. Las columnas calculadas no trascienden.
                switch (e.Cell.Column.Key)
                {
                    case _JobFileCol_Status:
                    case _JobFileCol_FileName:
                    case _JobFileCol_Size:
                    case _JobFileCol_Descritpion:
                    case _JobFileCol_LastUpdated:
                        e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U";
                        this.neoUltraGridJobFiles.SetRowModifiedImage(e.Cell.Row);
                        this.SetJobFilesModified();
                        // Resizes the band's columns to fit the visible rows after the edited
                        // value changes.
                        this.neoUltraGridJobFiles.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                        break;
                    default:
                        break;
                }                
            }
        }

        #endregion

        #region Remarks tab event handlers

        /// <summary>
        /// Copies the job's stored remarks into the editor.
        /// </summary>
        private void SetRemarksTabData()
        {
            Log.Write("JobForm.SetRemarksTabData");
            this.txtJobRemarks.Text = this._job.Remarks;
        }

        /// <summary>
        /// Any text change marks the Remarks tab and the form as modified, using the active tab for
        /// the caption.
        /// </summary>
        private void txtJobRemarks_TextChanged(object sender, EventArgs e)
        {
            this._remarksTabModified = true;
            this.SetTabNameModified(this.ultraTabControl1.ActiveTab);
            this.SetModified();
        }

        /// <summary>
        /// Copies the editor text into _job and updates the job through its DAO. The session is
        /// flushed before it is disposed so that the pending update is written.
        /// </summary>
        private void UpdateRemarks()
        {
            using (new NHSession())
            {
                this._job.Remarks = this.txtJobRemarks.Text;
                new Orh_Job_JobDao().Update(this._job);
                NHSession.FlushSession();
            }
         
        }

        #endregion
        
    }
}
