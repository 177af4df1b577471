/*
 * Persists an employee's competence grid and drives the personal-files grid of the employee form.
 * UpdateCompetences reads each grid row's Flag ("A" added, "U" updated, "X" deleted) and writes
 * the matching R_Employee_Competence records. It also sets EmpLevel on the current-year
 * development plans for that competence, then reloads the tab. The file handlers write the same
 * Flag column: adding a file sets "A", editing an unflagged row sets "U", and deleting sets "X" or
 * drops unsaved rows. All of them share the _settingFilesPersonalData flag, so cell writes made by
 * code do not re-enter the cell-update handlers.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NeoUtils;
using ZalnoTra;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Neo.forms.application;
using Neo.forms.orh.job;
using Configuration=System.Configuration.ConfigurationManager;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using System.Collections.Generic;
using IntegraDBAccess.Core;

#endregion

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        #region Private Methods

        private void UpdateCompetences()
        {
            Log.Write("EmployeeForm.UpdateCompetences", Log.DEBUG);
            // Removes any group-by columns first, so that the Rows collection walked below holds
            // the data rows, whose Flag cells are read, rather than group-by header rows.
            neoUltraGridCompetences.Grid.DisplayLayout.ClearGroupByColumns();

            // Runs a cheap first pass with no database access. If no row carries an A, U or X
            // flag, the method returns at once and skips the SetCompetencesTabData reload at the
            // end.
            bool bChanges = false;
            foreach (UltraGridRow row in neoUltraGridCompetences.Rows)
            {
                switch (row.Cells["Flag"].Text)
                {
                    case "A":
                    case "U":
                    case "X":
                        bChanges = true;
                        break;
                }
            }

            if (!bChanges)
                return;
            
            try
            {
                // Loads the employee's stored competences once inside the session. Each flagged
                // row is then matched against this list by comparing CompetenceID as strings, for
                // example grid "7" against CompId 7.
                List<R_Employee_Competence> empCompetences = new List<R_Employee_Competence>();
                using (NHSession session = new NHSession())
                {
                    R_Employee_CompetenceDao daoEmpCompetence = new R_Employee_CompetenceDao();
                    empCompetences = daoEmpCompetence.ListCompetencesByEmployee(this._empleado.ID);
                    
                    foreach (UltraGridRow row in neoUltraGridCompetences.Rows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                // A row flagged "A" may already have a stored record with the same
                                // CompetenceID. In that case the stored record is updated in place
                                // instead of inserting a duplicate key.
                                R_Employee_Competence modifiedEmpCompetence = null;
                                bool modifying = false;
                                foreach (R_Employee_Competence empCom in empCompetences)
                                {
                                    if (row.Cells["CompetenceID"].Value.ToString() == empCom.ID.CompId.ToString())
                                    {
                                        empCom.Level = row.Cells["Level"].Value.ToString();
                                        empCom.Remarks = row.Cells["Remarks"].Value.ToString();
                                        modifiedEmpCompetence = empCom;
                                        modifying = true;
                                        break;
                                    }
                                }
                                if(modifying){
                                    // A null result from Update counts as failure. Throwing here
                                    // skips the remaining rows and goes to the outer catch, which
                                    // shows the save-error message.
                                    if (daoEmpCompetence.Update(modifiedEmpCompetence) == null)
                                    {
                                        Log.Write("EmployeeForm.UpdateCompetences: Updating compID=" + modifiedEmpCompetence.ID.CompId.ToString() + " empID=" + this._empleado.ID, Log.ERROR);
                                        throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }
                                    Log.Write("EmployeeForm.UpdateCompetences: Updated compID=" + modifiedEmpCompetence.ID.CompId.ToString() + " empID=" + this._empleado.ID, Log.DEBUG);
                                    
                                    Orh_Dev_DevelopmentPlanDalbetroDao plansDevelopmentEmpl = new Orh_Dev_DevelopmentPlanDalbetroDao();
                                    // Lists the development plans for this employee and
                                    // competence, passing the current calendar year as the period.
                                    // Each one gets EmpLevel set to the new level.
                                    List<Orh_Dev_DevelopmentPlanDalbetro> plansEmpl = plansDevelopmentEmpl.ListByEmployeeByMinPeriodByCompetence(this._empleado.ID, DateTime.Now.Date.Year, modifiedEmpCompetence.ID.CompId );
                                    if (plansEmpl != null && plansEmpl.Count  > 0)
                                    {
                                        foreach (Orh_Dev_DevelopmentPlanDalbetro planEmpl in plansEmpl)
                                        {

                                            planEmpl.EmpLevel = Convert.ToDouble(modifiedEmpCompetence.Level);
                                        }
                                    }
                                }
                                else
                                {
                                    // When no stored record matched, builds a new composite key
                                    // from the employee ID and the row's CompetenceID. It then
                                    // inserts the record, stamping LastUpdate with the current
                                    // time.
                                    R_Employee_Competence.DomainObjectID newEmpCompID = new R_Employee_Competence.DomainObjectID(this._empleado.ID, Convert.ToInt32(row.Cells["CompetenceID"].Value));
                                    R_Employee_Competence newCompetence = new R_Employee_Competence(newEmpCompID);
                                    newCompetence.Level = row.Cells["Level"].Value.ToString();
                                    newCompetence.Remarks = row.Cells["Remarks"].Value.ToString();
                                    newCompetence.LastUpdate = DateTime.Now;

                                    newCompetence = daoEmpCompetence.Insert(newCompetence);
                                    // A null returned from Insert is treated as failure and aborts
                                    // the loop through the outer catch.
                                    if (newCompetence == null)
                                    {
                                        Log.Write("EmployeeForm.UpdateCompetences: Adding compID=" + newEmpCompID.CompId + " empID=" + this._empleado.ID, Log.ERROR);
                                        throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }
                                    Log.Write("EmployeeForm.UpdateCompetences: Added compID=" + newCompetence.ID.CompId + " empID=" + this._empleado.ID, Log.DEBUG);
                                    
                                    Orh_Dev_DevelopmentPlanDalbetroDao plansDevelopmentEmpl = new Orh_Dev_DevelopmentPlanDalbetroDao();
                                    // Uses the CompId of the returned entity, not of the row, to
                                    // find the current-year plans to update.
                                    List<Orh_Dev_DevelopmentPlanDalbetro> plansEmpl = plansDevelopmentEmpl.ListByEmployeeByMinPeriodByCompetence(this._empleado.ID, DateTime.Now.Date.Year, newCompetence.ID.CompId);
                                    if (plansEmpl != null && plansEmpl.Count > 0)
                                    {
                                        foreach (Orh_Dev_DevelopmentPlanDalbetro planEmpl in plansEmpl)
                                        {

                                            planEmpl.EmpLevel = Convert.ToDouble(newCompetence.Level);
                                        }
                                    }
                                }
                                break;
                            case "U":
                                R_Employee_Competence updEmpCompetence = null;
                                // Takes the matching stored record; with no break, the last match
                                // in the list is the one kept. Level and Remarks are copied from
                                // the grid before Update.
                                foreach (R_Employee_Competence empCom in empCompetences)
                                {
                                    if (row.Cells["CompetenceID"].Value.ToString() == empCom.ID.CompId.ToString())
                                    {
                                        empCom.Level = row.Cells["Level"].Value.ToString();
                                        empCom.Remarks = row.Cells["Remarks"].Value.ToString();
                                        updEmpCompetence = empCom;
                                    }
                                }
                                if (daoEmpCompetence.Update(updEmpCompetence) == null)
                                {
                                    Log.Write("EmployeeForm.UpdateCompetences: Updating compID=" + updEmpCompetence.ID.CompId.ToString() + " empID=" + this._empleado.ID, Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                Log.Write("EmployeeForm.UpdateCompetences: Updated compID=" + updEmpCompetence.ID.CompId.ToString() + " empID=" + this._empleado.ID, Log.DEBUG);
                                
                                Orh_Dev_DevelopmentPlanDalbetroDao plansDevelopmentEmpl2 = new Orh_Dev_DevelopmentPlanDalbetroDao();
                                // Same plan refresh as the add branch, using the updated record's
                                // level.
                                List<Orh_Dev_DevelopmentPlanDalbetro> plansEmpl2 = plansDevelopmentEmpl2.ListByEmployeeByMinPeriodByCompetence(this._empleado.ID, DateTime.Now.Date.Year, updEmpCompetence.ID.CompId);
                                if (plansEmpl2 != null && plansEmpl2.Count > 0)
                                {
                                    foreach (Orh_Dev_DevelopmentPlanDalbetro planEmpl in plansEmpl2)
                                    {

                                        planEmpl.EmpLevel = Convert.ToDouble(updEmpCompetence.Level);
                                    }
                                }
                                break;
                            case "X":
                                R_Employee_Competence delEmpCompetence = null;
                                // Finds the stored record to delete, copying the grid's Level and
                                // Remarks onto it first.
                                foreach (R_Employee_Competence empCom in empCompetences)
                                {
                                    if (row.Cells["CompetenceID"].Value.ToString() == empCom.ID.CompId.ToString())
                                    {
                                        empCom.Level = row.Cells["Level"].Value.ToString();
                                        empCom.Remarks = row.Cells["Remarks"].Value.ToString();
                                        delEmpCompetence = empCom;
                                    }
                                }

                                Orh_Dev_DevelopmentPlanDalbetroDao plansDevelopmentEmpl3 = new Orh_Dev_DevelopmentPlanDalbetroDao();
                                // The plans are listed before the Delete call. Their EmpLevel is
                                // reset to 0.0 only after Delete reports success.
                                List<Orh_Dev_DevelopmentPlanDalbetro> plansEmpl3 = plansDevelopmentEmpl3.ListByEmployeeByMinPeriodByCompetence(this._empleado.ID, DateTime.Now.Date.Year, delEmpCompetence.ID.CompId);

                                // Delete returns a bool; false is logged and turned into the same
                                // save-error exception.
                                if (daoEmpCompetence.Delete(delEmpCompetence) == false)
                                {
                                    Log.Write("EmployeeForm.UpdateCompetences: Deleting compID=" + delEmpCompetence.ID.CompId.ToString() + " empID=" + this._empleado.ID, Log.ERROR);
                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                Log.Write("EmployeeForm.UpdateCompetences: Deleted compID=" + delEmpCompetence.ID.CompId.ToString() + " empID=" + this._empleado.ID, Log.DEBUG);
                                if (plansEmpl3 != null && plansEmpl3.Count > 0)
                                {
                                    foreach (Orh_Dev_DevelopmentPlanDalbetro planEmpl in plansEmpl3)
                                    {

                                        planEmpl.EmpLevel = 0.0;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the loop, whether a DAO result, a conversion or a missing cell
                // value, is logged with its full text and reported in one error box naming the
                // competences grid.
                Log.Write("EmployeeForm.UpdateCompetences " + ex.ToString(), Log.ERROR);
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridCompetences_Header, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            // Runs after both success and a caught failure, so the tab is refilled from
            // SetCompetencesTabData either way.
            this.SetCompetencesTabData();
        }

        private void OpenJobForm(int jobID)
        {
            //// Obtener datos del puesto
            Orh_Job_Job adjob;
            // Loads the job inside a short-lived session that is disposed before any form work
            // starts.
            using (new NHSession())
            {
                adjob = new Orh_Job_JobDao().Load(jobID);
            }
            MDIMain mdiMain = (MDIMain)MdiParent;
            MdiTab tab;

            // The tag identifies an open job form, for example "JobForm-42" for jobID 42. It is
            // set on every form created below and is how an existing form is found again.
            string tag = "JobForm-" + jobID;
            foreach (Form childForm in this.ParentForm.MdiChildren)
            {
                // When a form for this job is already open, its tab is moved next to the active
                // tab and activated, and no second form is created.
                if (childForm.Tag.ToString() == tag)
                {
                    tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(childForm);
                    tab.Reposition(mdiMain.ultraTabbedMdiManager1.ActiveTab, MdiTabPosition.Next);
                    childForm.Activate();
                   return;
                }
            }

            // Otherwise opens a new maximized MDI child titled with the job name. Its tab is
            // placed right after this employee form's tab.
            JobForm jobForm = new JobForm(adjob, false);
            jobForm.Tag = tag;
            jobForm.MdiParent = MdiParent;
            jobForm.WindowState = FormWindowState.Maximized;
            jobForm.Text = adjob.Name;
            jobForm.Show();
            tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(jobForm);
            tab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
        }


        #endregion Private Methods



        #region Event Handlers

        /// <summary>
        /// Rejects an edit that would leave FileName null or empty by cancelling it, so the cell
        /// keeps its old value.
        /// </summary>
        private void FilesPersonal_beforeCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
        {
            Log.Write("EmployeeForm.FilesPersonal_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue.ToString() + " NewValue=" + e.Cell.Value.ToString(), Log.DEBUG);
            // The guard skips validation while code is filling or changing the grid itself, and is
            // set again around the switch.
            if (!this._settingFilesPersonalData)
            {
                this._settingFilesPersonalData = true;
                switch (e.Cell.Column.Key)
                {
                    case "FileName":
                        if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()) == true)
                        {
                            e.Cancel = true;
                        }

                        break;

                }

                this._settingFilesPersonalData = false;
            }
        }

        private void FilesPersonal_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            Log.Write("EmployeeForm.FilesPersonal_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString(), Log.DEBUG);
            // Edits made through code run with the flag set, so only user edits reach the flag
            // logic below.
            if (!this._settingFilesPersonalData)
            {
                this._settingFilesPersonalData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Status":
                    case "FileName":
                    case "Size":
                    case "Description":
                    case "LastUpdate":
                        // Only a row with an empty Flag, one loaded unchanged, becomes "U". Rows
                        // already marked "A" or "X" keep their flag, so a new row stays an insert.
                        // Writing Flag here would re-raise this event, which the guard blocks.
                        if ((e.Cell.Row.Cells["Flag"].Value).Equals(""))
                        {
                            neoUltraGridFilesPersonal.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        // Marks the tab as changed and resizes the columns to fit the visible rows
                        // after the new value.
                        SetFilesPersonalModified();
                        neoUltraGridFilesPersonal.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                        break;

                }

                this._settingFilesPersonalData = false;
            }
        }

        private void btnViewFilesPersonal_Click(object sender, System.EventArgs e)
        {
            Log.Write("EmployeeForm.btnViewFilesPersonal_Click", Log.DEBUG);
            try
            {
                using (new NHSession())
                {
                    // Acts on the selected rows. A row flagged "A" has not been saved yet, so it
                    // has no stored content to open, and the user is told to save first.
                    List<UltraGridRow> aRows = neoUltraGridFilesPersonal.GetSelectedRows();
                    if (aRows.Count > 0)
                    {
                        foreach (UltraGridRow row in aRows)
                        {
                            if (row.Cells["Flag"].Text != "A")
                            {
                                Orh_Emp_EmployeeFile efile = (Orh_Emp_EmployeeFile)row.Cells["EmployeeFiles_Original"].Value;
                                // Writes to the user's temp folder using only the file-name part
                                // of the stored name. FileMode.Create overwrites an earlier copy
                                // with the same name.
                                string sPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(efile.Name));
                                FileStream fs = new FileStream(sPath, FileMode.Create, FileAccess.Write);

                                Orh_Emp_EmployeeFileDao daoEmpFile = new Orh_Emp_EmployeeFileDao();
                                // The grid row holds only file metadata. The file bytes are loaded
                                // here by FileID inside the session opened above.
                                Orh_Emp_EmployeeFile file = daoEmpFile.Load(new Orh_Emp_EmployeeFile.DomainObjectID(efile.FileID, false));

                                fs.Write(file.File, 0, file.File.Length);
                                fs.Close();

                                if (File.Exists(sPath))
                                {
                                    bool err = false;
                                    try
                                    {
                                        // First asks the shell to open the file with the "openas"
                                        // verb. If that throws, it retries with the default open
                                        // action, and if that fails too, shows the no-application
                                        // message.
                                        System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(sPath);
                                        startInfo.Verb = "openas";
                                        System.Diagnostics.Process.Start(startInfo);
                                    }
                                    catch
                                    {
                                        err = true;
                                    }
                                    if (err == true)
                                    {
                                        try
                                        {
                                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(sPath));
                                        }
                                        catch
                                        {
                                            NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", EmployeeForm_uGrid_neoUltraGridFiles_strNoAppToOpenFile, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                NeoMessage.ShowInfo("", EmployeeForm_uGrid_neoultraGridFiles_strSaveBeforeOpen);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any other failure, such as loading or writing the temp file, is reported through
                // this one error message.
                NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorOpenExcel);
            }

        }

        private void btnAddFilePersonal_Click(object sender, System.EventArgs e)
        {
            Log.Write("EmployeeForm.btnAddFilePersonal_Click", Log.DEBUG);
            // The guard stays set for the whole handler, so filling the new row's cells does not
            // trigger the after-update logic that would set Flag to "U".
            this._settingFilesPersonalData = true;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string sFullFileName = openFileDialog.FileName;
                try
                {
                    // The file is opened only to read its length; its bytes are not loaded into
                    // the row here.
                    FileStream fs = new FileStream(sFullFileName, FileMode.Open, FileAccess.Read);
                    Int32 iLength = (int)fs.Length;
                    fs.Close();
                    Orh_Emp_EmployeeFile efile = new Orh_Emp_EmployeeFile();

                    // Rounds the size up to whole KB. For example, 2049 bytes gives 2.0009, which
                    // exceeds the integer quotient 2, so Size is 3. Exactly 2048 bytes gives 2,
                    // and an empty file gives 0.
                    double download = iLength / 1024d;
                    if (download > iLength / 1024)
                    {
                        efile.Size = (iLength / 1024) + 1;
                    }
                    else
                    {
                        efile.Size = (iLength / 1024);
                    }

                    efile.LastUpdate = DateTime.Now;
                    // Keeps the text after the last backslash as the stored name, for example
                    // "C:\docs\cv.pdf" becomes "cv.pdf".
                    efile.Name = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1);
                    efile.Type = 'P';
                    efile.SectionType = 'P';

                    UltraGridRow newRow = neoUltraGridFilesPersonal.AddRow();
                    neoUltraGridFilesPersonal.SetRowAddedImage(newRow);
                    // FilePath keeps the full local path, and EmployeeFiles_Original holds the
                    // unsaved domain object. Flag "A" marks the row as an insert and also stops
                    // the view handler from trying to load it.
                    newRow.Cells["FilePath"].Value = sFullFileName;
                    newRow.Cells["FileName"].Value = (openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1));
                    newRow.Cells["Description"].Value = "";
                    newRow.Cells["Size"].Value = (efile.Size) + " KB";
                    newRow.Cells["LastUpdated"].Value = DateTime.Now;
                    // The initial Status is the data value of the first item in
                    // _fileProfessionalStatusItems.
                    newRow.Cells["Status"].Value = this._fileProfessionalStatusItems.ValueListItems[0].DataValue;
                    newRow.Cells["EmployeeFiles_Original"].Value = efile;
                    newRow.Cells["Flag"].Value = "A";
                    neoUltraGridFilesPersonal.SetColumnsActivation(new string[] { "Filename", "Size", "LastUpdated" }, Activation.Disabled, true);
                    newRow.Selected = false;
                    // Moves focus to Description, the cell the user is expected to fill in next.
                    newRow.Cells["Description"].Activate();
                    this.SetFilesPersonalModified();
                    neoUltraGridFilesPersonal.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                }
                catch (Exception ex)
                {
                    // An error while reading or adding is only logged; no row is left half-added
                    // unless the failure came after AddRow.
                    Log.Write("EmployeeForm.btnAddFilePersonal_Click: " + ex.ToString(), Log.ERROR);
                }
            }
            this._settingFilesPersonalData = false;

        }

        private void btnDeleteFilesPersonal_Click(object sender, System.EventArgs e)
        {
            Log.Write("EmployeeForm.btnDeleteFilesPersonal_Click", Log.DEBUG);
            this._settingFilesPersonalData = true;
            List<UltraGridRow> aRows = neoUltraGridFilesPersonal.GetSelectedRows();
            // Asks for confirmation only when rows are selected; with no selection no dialog
            // appears.
            if ((aRows.Count > 0) && (DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)))
            {
                foreach (UltraGridRow row in aRows)
                {
                    switch (row.Cells["Flag"].Text)
                    {
                        case "A":
                            // A row flagged "A" exists only in the grid, so it is removed outright
                            // without a stored record.
                            row.Delete(false);
                            break;
                        default:
                            neoUltraGridFilesPersonal.SetRowDeletedImage(row);
                            // A stored row is kept, marked "X" and fully disabled, so it cannot be
                            // edited before the delete is saved. row.Update commits the flag
                            // change to the bound data.
                            row.Cells["Flag"].Value = "X";
                            foreach (UltraGridCell cell in row.Cells)
                                cell.Activation = Activation.Disabled;
                            row.Update();
                            this.SetFilesPersonalModified();
                            break;
                    }
                }
            }
            this._settingFilesPersonalData = false;
        }

        private void btnExportFilesPersonal_Click(object sender, System.EventArgs e)
        {
            Log.Write("EmployeeForm.btnExportFilesPersonal_Click", Log.DEBUG);
            this._settingFilesPersonalData = true;
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The wait cursor is raised and lowered in pairs. The decrement sits after the
                // catch, so it also runs when the export fails.
                Program.IncWaitCursor();
                try
                {
                    this.neoUltraGridFilesPersonal.ExportToExcel(saveExcelDialog.FileName);
                    // The exported file is opened only if the user agrees and the file actually
                    // exists on disk.
                    if ((DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)) && File.Exists(saveExcelDialog.FileName))
                    {
                        System.Diagnostics.Process excelF = new System.Diagnostics.Process();
                        excelF.StartInfo.FileName = saveExcelDialog.FileName;
                        excelF.Start();
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            this._settingFilesPersonalData = false;
        }

        private void neoUltraGridFilesPersonal_rowDoubleClickEvent(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            // Reuses the view handler, which works on the grid's selected rows rather than on
            // e.Row.
            btnViewFilesPersonal_Click(null, null);
        }

        #endregion Methods

        #region Data

        #region Initialize

        private void InitializeFilesPersonalTab()
        {
            Log.Write("EmployeeForm.InitializeFilesPersonalTab", Log.DEBUG);
            // Builds the status value list: 'P' for public, 'V' for private, plus an empty entry
            // for no status.
            _filePersonalStatusItems = new ValueList();
            _filePersonalStatusItems.ValueListItems.Add('P', EmployeeForm_uGrid_neoUltraGridFiles_lblPublic);
            _filePersonalStatusItems.ValueListItems.Add('V', EmployeeForm_uGrid_neoUltraGridFiles_lblPrivate);
            _filePersonalStatusItems.ValueListItems.Add("", "");

        }

        #endregion Initialize

        #region Other Set

        private void SetFilesPersonalTabData()
        {
            Log.Write("EmployeeForm.SetFilesPersonalTabData", Log.DEBUG);
            // Binds a fresh table from CreateDataTable_FilesPersonal and then formats the grid.
            // The guard is set throughout so that binding does not run the cell-update handlers.
            this._settingFilesPersonalData = true;

            // Automatic column resizing is turned off before the data source is replaced.
            neoUltraGridFilesPersonal.AutoResizeColumns = false;
            neoUltraGridFilesPersonal.DataSource = this.CreateDataTable_FilesPersonal();

            FormatFilesPersonalList();
            
            this._settingFilesPersonalData = false;
        }


        #endregion Other Set

        #endregion Data
    }
}
