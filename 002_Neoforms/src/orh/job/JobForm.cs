/*
 * Fills and reads back a job editing form: a header with name, code, an organizative-unit check
 * and a generic-job list, two HTML editors for mission and responsibilities, and a grid of
 * competences with star levels. The Set...Data methods copy stored values into the controls, and
 * the Update... methods copy control values back into the shared _job entity; each database read
 * runs inside its own NHSession. The flags _settingHeaderInfoData and _settingCompetencesData are
 * raised while code fills controls, so the change handlers do not mark the form as modified. Each
 * competence row has a one-letter status in the _JobFileCol_Flag column, which the edit, add and
 * delete handlers move between "", "U", "G", "A" and "X". When a generic job is selected, it can
 * lock the mission or responsibilities editor to the generic job's own text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using integradbaccess.util;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.Util;

using NeoUtils;

using Neo.forms.orh.job;
using Neo.forms.orh.competence;
using Neo.forms.application;
using Neo.forms.orh.tree;

using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;


namespace Neo.forms.orh.job
{
    public partial class JobForm : Form
    {
        /// <summary>
        /// Loads the header controls from _job. For an existing job, it also reads the stored
        /// generic job to preselect the list entry. Call it before the user edits; UpdateHeaderInfo
        /// is the reverse step.
        /// </summary>
        private void SetHeaderData()
        {
            Log.Write("JobForm.SetHeaderData", Log.DEBUG);

            // While this flag is true, SetHeaderInfoModified does nothing, so filling the text
            // boxes and the list here is not counted as a user change. It must be reset at the
            // end; if it were left true, every later header edit would be ignored.
            _settingHeaderInfoData = true;

            neoTxtName.MaxLength = 200;
            neoTxtCode.MaxLength = 18;

            neoTxtName.Text = _job.Name;
            neoTxtCode.Text = _job.Code;

            if (_job.Department )
            {
                checkOrganizativeUnit.Checked = true;
            }
            else
            {
                checkOrganizativeUnit.Checked = false;
            }
            
            lblModified.Text = JobForm_lbl_lblModified + JobForm_lbl_lblUndefined;

            // The list is rebuilt from scratch on every call, so calling this twice does not
            // duplicate entries.
            neoLstBxGenericJob.ClearItems();
            // The first entry has an empty text and an empty tag and stands for "no generic job".
            // UpdateHeaderInfo and the tab loaders turn an empty tag into a null GenericJob.
            neoLstBxGenericJob.AddItem("", "");
            foreach (Orh_Job_Job genericJob in _genericJobs)
            {
                // The tag holds the job ID as a string. Later code parses it back with
                // Convert.ToInt32, so tags must stay numeric.
                neoLstBxGenericJob.AddItem(genericJob.Name, genericJob.ID.ToString());
            }
            if (_newJob)
            {
                neoLstBxGenericJob.SelectedItemText = "";
            }
            else
            {
                // An existing job is read again from the database, and its GenericJob reference is
                // read inside the open session. If the job has no generic job, the empty first
                // entry is selected.
                using (NHSession session = new NHSession())
                {
                    GenericDao<Orh_Job_Job, int> jobdao = new Orh_Job_JobDao();
                    Orh_Job_Job job = jobdao.Load(_job.ID);
                    if (job.GenericJob != null)
                        neoLstBxGenericJob.SelectedItemTag = job.GenericJob.ID.ToString();
                    else
                        neoLstBxGenericJob.SelectedItemText = "";
                }
            }

            _settingHeaderInfoData = false;
        }

        /// <summary>
        /// Copies the header controls back into _job without saving it. The generic job is resolved
        /// from the selected list tag: an empty tag gives null, and otherwise the job with that ID
        /// is loaded in a fresh session. For example, tag "17" loads job 17 and assigns it as the
        /// generic job.
        /// </summary>
        private void UpdateHeaderInfo()
        {
            Log.Write("JobForm.UpdateHeaderInfo", Log.DEBUG);

            _job.Name = neoTxtName.Text;
            _job.Code = neoTxtCode.Text;
            
            if (checkOrganizativeUnit.Checked)
            {
                _job.Department = true;
            }
            else
            {
                _job.Department = false;
            }

            if (String.IsNullOrEmpty(neoLstBxGenericJob.SelectedItemTag.ToString()))
            {
                _job.GenericJob = null;
            }
            else 
            {
                using (NHSession session = new NHSession())
                {
                    _job.GenericJob = new Orh_Job_JobDao().Load(Convert.ToInt32(neoLstBxGenericJob.SelectedItemTag));
                 }
            }
        }

        /// <summary>
        /// Called by header change handlers. It sets _headerInfoModified and flags the whole form
        /// as modified only when the change did not come from SetHeaderData filling the controls.
        /// </summary>
        private void SetHeaderInfoModified()
        {
            Log.Write("JobForm.SetHeaderInfoModified", Log.DEBUG);

            if (!_settingHeaderInfoData)
            {
                _headerInfoModified = true;
                SetModified();
            }
        }

        /// <summary>
        /// Shows the mission text. It first replaces _job with a freshly loaded copy, so in-memory
        /// changes to _job are replaced by stored values; only the mission text saved in
        /// _missionTxt is put back, and only when called through UpdateMissionInfo. If the selected
        /// generic job locks the field with code "MI", the editor shows the generic job's mission
        /// and is disabled; otherwise it shows the job's own mission and is editable.
        /// </summary>
        private void SetMissionInfoTabData()
        {
            Log.Write("JobForm.SetMissionInfoTabData", Log.DEBUG);

            using (NHSession session = new NHSession())
            {
                _job = new Orh_Job_JobDao().Load(_job.ID);

                // _updating is true only during UpdateMissionInfo. The mission the user typed is
                // re-applied over the value just reloaded, otherwise the reload would discard it.
                if (_updating)
                {
                    _job.Mission = _missionTxt;
                }

                // The generic job follows the list selection, not the stored value, so an unsaved
                // change of generic job decides the lock. It is reloaded only when the selected ID
                // differs from the current one. For example, a stored ID of 5 with tag "5" keeps
                // the loaded object, while tag "8" loads job 8.
                if (String.IsNullOrEmpty(neoLstBxGenericJob.SelectedItemTag.ToString()))
                {
                    _job.GenericJob = null;
                }
                else if (_job.GenericJob == null || _job.GenericJob.ID != Convert.ToInt32(neoLstBxGenericJob.SelectedItemTag.ToString()))
                {
                    _job.GenericJob = new Orh_Job_JobDao().Load(Convert.ToInt32(neoLstBxGenericJob.SelectedItemTag.ToString()));
                }

                if (_job.GenericJob != null)
                {
                    Orh_Job_LockedFieldDao lockedFieldDao = new Orh_Job_LockedFieldDao();

                    if (lockedFieldDao.IsLockedByGenericJob(_job.GenericJob.ID, "MI"))
                    {
                        neoHTMLEditorMission.HtmlContent = _job.GenericJob.Mission;
                        neoHTMLEditorMission.Enabled = false;
                    }
                    else
                    {
                        neoHTMLEditorMission.HtmlContent = _job.Mission;
                        neoHTMLEditorMission.Enabled = true;
                    }
                }
                else
                {
                    neoHTMLEditorMission.HtmlContent = _job.Mission;
                    neoHTMLEditorMission.Enabled = true;
                }
           }

        }

        /// <summary>
        /// The editor text is stored in _missionTxt before SetMissionInfoTabData runs. That method
        /// replaces _job with a reloaded copy, and _missionTxt is the only place the edit survives.
        /// The order must stay: set the text, raise _updating, refresh, lower _updating. The
        /// assignment to _job.Mission just before the refresh is overwritten by the reload and
        /// restored from _missionTxt.
        /// </summary>
        private void UpdateMissionInfo()
        {
            _updating = true;
            _job.Mission = neoHTMLEditorMission.HtmlContent;
            _missionTxt = neoHTMLEditorMission.HtmlContent;
            SetMissionInfoTabData();
            _updating = false;
        }

        /// <summary>
        /// Same steps as SetMissionInfoTabData, applied to the responsibilities text (Roles) and
        /// the responsibilities editor, with lock code "RE". _job is reloaded, the generic job
        /// follows the list selection, and a locking generic job makes the editor read-only and
        /// show its own Roles.
        /// </summary>
        private void SetResponsabilitiesTabData()
        {
            Log.Write("JobForm.SetResponsabilitiesTabData", Log.DEBUG);

            using (NHSession session = new NHSession())
            {
                _job = new Orh_Job_JobDao().Load(_job.ID);

                if (_updating)
                {
                    // The responsibilities text entered by the user is restored after the reload.
                    // This only happens during UpdateResponsabilitiesInfo.
                    _job.Roles = _responsabilitiesTxt;
                }

                if (String.IsNullOrEmpty(neoLstBxGenericJob.SelectedItemTag.ToString()))
                {
                    _job.GenericJob = null;
                }
                else if (_job.GenericJob == null || _job.GenericJob.ID != Convert.ToInt32(neoLstBxGenericJob.SelectedItemTag.ToString()))
                {
                    _job.GenericJob = new Orh_Job_JobDao().Load(Convert.ToInt32(neoLstBxGenericJob.SelectedItemTag.ToString()));
                }

                if (_job.GenericJob != null)
                {
                    Orh_Job_LockedFieldDao lockedFieldDao = new Orh_Job_LockedFieldDao();

                    if (lockedFieldDao.IsLockedByGenericJob(_job.GenericJob.ID, "RE"))
                    {
                        neoHTMLEditorResp.HtmlContent = _job.GenericJob.Roles;
                        neoHTMLEditorResp.Enabled = false;
                    }
                    else
                    {
                        neoHTMLEditorResp.HtmlContent = _job.Roles;
                        neoHTMLEditorResp.Enabled = true;
                    }
                }
                else
                {
                    neoHTMLEditorResp.HtmlContent = _job.Roles;
                    neoHTMLEditorResp.Enabled = true;
                }
           }

        }

        /// <summary>
        /// _responsabilitiesTxt must be filled before SetResponsabilitiesTabData runs, because that
        /// method reloads _job and would otherwise lose the edit.
        /// </summary>
        private void UpdateResponsabilitiesInfo()
        {
            _updating = true;
            _job.Roles = neoHTMLEditorResp.HtmlContent;
            _responsabilitiesTxt = neoHTMLEditorResp.HtmlContent;
            SetResponsabilitiesTabData();
            _updating = false;
        }


        
        /// <summary>
        /// Reacts to cell edits in the competences grid. The guard flag prevents re-entry when this
        /// handler writes the flag cell, and makes it ignore updates done while code fills the
        /// grid. Only edits to Level or IsCompulsory change the row status: "" becomes "U", "G"
        /// becomes "A", and any other status is left as it is. Either edit marks competences as
        /// modified.
        /// </summary>
        private void Competences_afterCellUpdateEvent(Object sender, CellEventArgs e)
        {
            Log.Write("JobForm.Competences_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " NewValue=" + e.Cell.Value.ToString(), Log.DEBUG);

            if (!_settingCompetencesData)
            {
                _settingCompetencesData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Level":
                    case "IsCompulsory":
                        // Rows that already have "A" or "X" keep their flag. This way a row added
                        // in this session is not turned into an update of an existing row.
                        if (e.Cell.Row.Cells[_JobFileCol_Flag].Value.Equals(""))
                        {
                            neoUltraGridCompetences.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells[_JobFileCol_Flag].Value = "U";
                        }
                        else if (e.Cell.Row.Cells[_JobFileCol_Flag].Value.Equals("G"))
                        {
                            neoUltraGridCompetences.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells[_JobFileCol_Flag].Value = "A";
                        }

                        // The background is reset to white for both the edited cell and its row.
                        e.Cell.Appearance.BackColor = Color.White;
                        e.Cell.Row.Appearance.BackColor = Color.White;

                        //Se modifica el valor de la celda, no se debe pasar por alto. Fines de auditoría.
                        SetCompetencesModified();

                        break;
                }

                _settingCompetencesData = false;
            }
        }

        private void neoUltraGridCompetences_beforeCellUpdateEvent(Object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("JobForm.neoUltraGridCompetences_beforeCellUpdateEvent: NewValue=" + e.Cell.Value.ToString() + " OriginalValue=" + e.Cell.OriginalValue.ToString(), Log.DEBUG);

            if (!_settingCompetencesData)
            {
                _settingCompetencesData = true;

                _settingCompetencesData = false;
            }
        }

        /// <summary>
        /// Opens a competence form for every selected grid row, not only the clicked one. The tab
        /// limit is checked once here. CreateCompetenceForm checks it again before each new form,
        /// so opening several rows stops when the limit is reached.
        /// </summary>
        private void btnViewCompetence_Click(Object sender, EventArgs e)
        {
            Log.Write("JobForm.neoUltraGridCompetences_viewEvent", Log.DEBUG);

            List<UltraGridRow> selectedrows = neoUltraGridCompetences.GetSelectedRows();
            if (selectedrows.Count > 0)        //Abrimos competencia seleccionada
            {
                MDIMain mdiPadre = (MDIMain)this.ParentForm;
                if (mdiPadre.MaxTabsOpenedReached()) return;

                foreach (UltraGridRow row in selectedrows)
                {
                    var competenceID = Convert.ToInt32(row.Cells["CompetenceID"].Value);
                    CreateCompetenceForm(competenceID);                    
                }
            }
        }

        /// <summary>
        /// Opens the competence with the given ID as an MDI child of this form's parent. If a child
        /// with the tag "CompetenceForm-" plus the ID already exists, that child is activated
        /// instead, so one competence never gets two tabs. Nothing happens when the load returns
        /// null.
        /// </summary>
        private void CreateCompetenceForm(int compID)
        {
            Orh_Com_Competence competence = null;
            using (new NHSession())
            {
                competence = new Orh_Com_CompetenceDao().Load(compID);
            }
            if (competence != null)
            {
                bool hasBeenSelected = false;
                string varKey = "CompetenceForm-" + competence.ID;

                // Every MDI child's Tag is compared as a string against varKey. Forms opened here
                // store that key in Tag, which is how they are found again.
                foreach (System.Windows.Forms.Form form in this.ParentForm.MdiChildren)
                {
                    if (form.Tag.ToString() == varKey)
                    {
                        form.Activate();
                        hasBeenSelected = true;
                        break;
                    }
                }

                if (!hasBeenSelected)
                {
                    MDIMain mdiPadre = (MDIMain)this.ParentForm;
                    if (mdiPadre.MaxTabsOpenedReached()) return;

                    CompetenceForm competencias = new CompetenceForm(competence, false)
                    {
                        Text = competence.Name,
                        MdiParent = this.ParentForm,
                        WindowState = FormWindowState.Maximized,
                        Tag = varKey
                    };
                    competencias.Show();
                }
            }
        }

        /// <summary>
        /// Opens the competence tree dialog modally. MDITree_CompetencesAccepted receives the
        /// competences the user accepts.
        /// </summary>
        private void btnAddCompetence_Click(Object sender, EventArgs e)
        {
            Log.Write("JobForm.btnAddCompetence_Click", Log.DEBUG);

            TreeDialog diag = new TreeDialog(TreeDialog.Type.Competences);
            diag.CompetencesAccepted += new TreeDialog.CompetencesAcceptHandler(MDITree_CompetencesAccepted);
            diag.ShowDialog();
        }

        /// <summary>
        /// Adds each accepted competence as a new grid row unless a row with the same CompetenceID
        /// is already present. Each entry is a string array: [0] group, [1] subgroup, [2]
        /// competence ID, [3] name. The guard flag is held for the whole loop, so writing the new
        /// cells is not treated as a user edit. SetCompetencesModified is called once per row
        /// actually added.
        /// </summary>
        private void MDITree_CompetencesAccepted(Object sender, TreeDialog.CompetencesAcceptEventArgs e)
        {
            Log.Write("JobForm.MDITree_CompetencesAccepted competenceList=" + e.SelectedCompetencesList.ToString(), Log.DEBUG);
            _settingCompetencesData = true;
            foreach (String[] comp in e.SelectedCompetencesList)
            {
                Boolean alreadyExists = false;

                String group = comp[0];
                String subGroup = comp[1];
                String competenceID = comp[2];
                String competenceName = comp[3];

                foreach (UltraGridRow row in neoUltraGridCompetences.Rows)
                {
                    // Duplicates are detected only by comparing CompetenceID as text. Rows marked
                    // "X" still count, so a competence marked for deletion cannot be added again
                    // in the same session.
                    if (row.Cells["CompetenceID"].Value.ToString() == competenceID)
                    {
                        alreadyExists = true;
                        break;
                    }
                }

                if (!alreadyExists)
                {
                    // A new row starts with flag "A", level 0, four empty stars, IsCompulsory set
                    // to the "No" text, and its descriptive cells locked to ActivateOnly. The star
                    // cells are NoEdit, but clicks on them are still handled by
                    // neoUltraGridCompetences_clickCell to set the level.
                    UltraGridRow row = neoUltraGridCompetences.AddRow();
                    neoUltraGridCompetences.SetRowAddedImage(row);
                    row.Cells["CompetenceID"].Value = competenceID;
                    row.Cells["Group"].Value = group;
                    row.Cells["SubGroup"].Value = subGroup;
                    row.Cells["CompetenceName"].Value = competenceName;
                    row.Cells["IsCompulsory"].Value = JobForm_uGrid_neoUltraGridCompetences_strNo;
                    row.Cells["Group"].Activation = Activation.ActivateOnly;
                    row.Cells["SubGroup"].Activation = Activation.ActivateOnly;
                    row.Cells["CompetenceName"].Activation = Activation.ActivateOnly;
                    row.Cells["IsCompulsory"].Activation = Activation.NoEdit;
                    row.Cells[_JobFileCol_Flag].Value = "A";
                    row.Appearance.BackColor = Color.White;
                    row.Cells["BasicLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                    row.Cells["MediumLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                    row.Cells["ExpertLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                    row.Cells["AdvancedLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                    row.Cells["BasicLevel"].Activation = Activation.NoEdit;
                    row.Cells["MediumLevel"].Activation = Activation.NoEdit;
                    row.Cells["ExpertLevel"].Activation = Activation.NoEdit;
                    row.Cells["AdvancedLevel"].Activation = Activation.NoEdit;
                    row.Cells["LevelName"].Value = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel0;
                    row.Cells["LevelName"].Activation = Activation.ActivateOnly;
                    row.Cells["BasicLevel"].ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                    row.Cells["MediumLevel"].ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                    row.Cells["AdvancedLevel"].ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
                    row.Cells["ExpertLevel"].ToolTipText = JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;

                    SetCompetencesModified();
                }
            }
            
            if (neoUltraGridCompetences.Rows.Count > 0)
            {
                // Sorts ascending by Group and groups the rows by it, then expands the group rows
                // so that new rows are visible.
                neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Group", false, true);
                neoUltraGridCompetences.Grid.DisplayLayout.Rows.ExpandAll(false);
            }
            _settingCompetencesData = false;
        }

        /// <summary>
        /// After the user confirms, removes or marks the selected rows according to their flag. "A"
        /// rows are deleted from the grid at once. "G" rows are kept and a warning is shown for
        /// each. Every other row is flagged "X", shown with the deleted image and made read-only,
        /// so it stays visible until the data is saved.
        /// </summary>
        private void btnDeleteCompetences_Click(Object sender, EventArgs e)
        {
            Log.Write("JobForm.btnDeleteCompetences_Click", Log.DEBUG);

            List<UltraGridRow> selectedrows = neoUltraGridCompetences.GetSelectedRows();
            _settingCompetencesData = true;
            // NeoMessage is only asked when at least one row is selected. With no selection,
            // nothing is deleted and the form is not marked modified.
            if (selectedrows.Count > 0 && DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", JobForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
            {
                foreach (UltraGridRow row in selectedrows)    //Elimina filas seleccionadas
                {
                    switch (row.Cells[_JobFileCol_Flag].Text)
                    {
                        case "A":
                            //Si no ha sido modificada, se elimina directamente
                            row.Delete(false);
                            break;

                        case "G":
                            //Las competencias asignadas por un puesto genérico no pueden borrarse, solo modificarse.
                            NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", JobForm_uGrid_DeleteNotAllowedMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                            break;

                        default:
                            //Si ha sido modificada, se borrará cuando se guarden los datos
                            neoUltraGridCompetences.SetRowDeletedImage(row);
                            row.Cells[_JobFileCol_Flag].Value = "X";
                            // Every cell of a row marked "X" is made read-only. This stops later
                            // edits from changing its flag through
                            // Competences_afterCellUpdateEvent.
                            foreach (UltraGridCell cell in row.Cells)
                            {
                                cell.Activation = Activation.NoEdit;
                            }
                            row.Update();
                            break;
                    }
                }
                SetCompetencesModified();
            }

            _settingCompetencesData = false;

        }

        /// <summary>
        /// Exports the competences grid to the Excel file chosen by the user. It then offers to
        /// open the file.
        /// </summary>
        private void btnExportCompetences_Click(Object sender, EventArgs e)
        {
            Log.Write("JobForm.btnExportCompetences_Click", Log.DEBUG);

            _settingCompetencesData = true;
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    // The four star columns are hidden during the export so they are not written
                    // to the file. They are shown again after both the success path and the catch
                    // block.
                    neoUltraGridCompetences.Column("BasicLevel").Hidden = true;
                    neoUltraGridCompetences.Column("MediumLevel").Hidden = true;
                    neoUltraGridCompetences.Column("AdvancedLevel").Hidden = true;
                    neoUltraGridCompetences.Column("ExpertLevel").Hidden = true;
                    try
                    {
                        neoUltraGridCompetences.ExportToExcel(saveExcelDialog.FileName);
                    }
                    finally
                    {
                        // The wait cursor is decremented in this inner finally. This keeps the
                        // counter balanced when ExportToExcel throws and before the question box
                        // appears.
                        Program.DecWaitCursor();
                    }

                    // Preguntamos si se desea abrir el fichero excel generado     
                    if ((NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", JobForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) &&
                        File.Exists(saveExcelDialog.FileName))
                    {
                        Process proceso = new Process();
                        proceso.StartInfo.FileName = saveExcelDialog.FileName;
                        proceso.Start();
                    }
                }
                catch
                {
                    NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", JobForm_uGrid_msgExportToImageFAIL, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    Log.Write("JobForm_btnSalaryChartExportImage_Click: error al exportar la grafica", Log.DEBUG);
                }
                neoUltraGridCompetences.Column("BasicLevel").Hidden = false;
                neoUltraGridCompetences.Column("MediumLevel").Hidden = false;
                neoUltraGridCompetences.Column("AdvancedLevel").Hidden = false;
                neoUltraGridCompetences.Column("ExpertLevel").Hidden = false;
            }
            _settingCompetencesData = false;
        }

        /// <summary>
        /// On a data row, flips every activated cell whose value is the "Yes" or "No" text, using
        /// the same toggle as the IsCompulsory click. Then, unless the active cell is in one of the
        /// level, remarks or compulsory columns, it opens the selected competences through
        /// btnViewCompetence_Click. A double click on Group or CompetenceName therefore opens the
        /// competence form.
        /// </summary>
        private void neoUltraGridCompetences_rowDoubleClickEvent(Object sender, DoubleClickRowEventArgs e)
        {
            if (e.Row.IsDataRow == true)
            {
                foreach (UltraGridCell cell in e.Row.Cells)
                {
                    if (cell.Value != null)
                    {
                        if (cell.Activated)
                        {
                            if (cell.Value.ToString() == JobForm_uGrid_neoUltraGridCompetences_strYes)
                            {
                                cell.Value = JobForm_uGrid_neoUltraGridCompetences_strNo;
                                cell.Appearance.ImageBackground = null;
                            }
                            else if (cell.Value.ToString() == JobForm_uGrid_neoUltraGridCompetences_strNo)
                            {
                                cell.Value =JobForm_uGrid_neoUltraGridCompetences_strYes;
                                cell.Appearance.ImageBackground = _imageIsCompulsory;
                                neoUltraGridCompetences.Focus();                     // ******LO APAÑO A LO BARRO PARA QUE SE PINTE EL O N, PERO NO CONSIGO Q SE PINTE AL MARCAR EL CHECKBOX CON EL RATÓN
                            }
                        }
                    }
                }

                String column = null;
                UltraGrid grid = (UltraGrid)sender;
                if (grid.ActiveCell != null)
                {
                    column = grid.ActiveCell.Column.ToString();
                    switch (column)
                    {
                        //Celda haciendo el click
                        case "BasicLevel":
                        case "MediumLevel":
                        case "AdvancedLevel":
                        case "ExpertLevel":
                        case "Remarks":
                        case "LevelName":
                        case "IsCompulsory":
                            break;

                        default:
                            btnViewCompetence_Click(null,null);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles single clicks. On IsCompulsory it toggles between the "Yes" and "No" texts and
        /// shows the compulsory image only for "Yes". On a star column it sets Level and LevelName
        /// and fills every star up to and including the clicked one. For example, clicking
        /// AdvancedLevel fills B, M and A, leaves E empty, and stores Level 3.
        /// </summary>
        private void neoUltraGridCompetences_clickCell(Object sender, ClickCellEventArgs e)
        {
            switch (e.Cell.Column.ToString())
            {
                case "IsCompulsory":
                    if (e.Cell.Value.ToString() == JobForm_uGrid_neoUltraGridCompetences_strYes)
                    {
                        e.Cell.Value = JobForm_uGrid_neoUltraGridCompetences_strNo;
                        e.Cell.Appearance.ImageBackground = null;
                    }
                    else if (e.Cell.Value.ToString() == JobForm_uGrid_neoUltraGridCompetences_strNo)
                    {
                        e.Cell.Value = JobForm_uGrid_neoUltraGridCompetences_strYes;
                        e.Cell.Appearance.ImageBackground = _imageIsCompulsory;
                        neoUltraGridCompetences.Focus();                     // ******LO APAÑO A LO BARRO PARA QUE SE PINTE EL O N, PERO NO CONSIGO Q SE PINTE AL MARCAR EL CHECKBOX CON EL RATÓN
                    }
                    break;

                case "BasicLevel":
                    e.Cell.Row.Cells["BasicLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["MediumLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["AdvancedLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["ExpertLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["Level"].Value = 1;
                    e.Cell.Row.Cells["LevelName"].Value = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1;
                    e.Cell.Row.Update();
                    break;

                case "MediumLevel":
                    e.Cell.Row.Cells["BasicLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["MediumLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["AdvancedLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["ExpertLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["Level"].Value = 2;
                    e.Cell.Row.Cells["LevelName"].Value = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2;
                    e.Cell.Row.Update();
                    break;

                case "AdvancedLevel":
                    e.Cell.Row.Cells["BasicLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["MediumLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["AdvancedLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["ExpertLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_EMPTY;
                    e.Cell.Row.Cells["Level"].Value = 3;
                    e.Cell.Row.Cells["LevelName"].Value = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3;
                    e.Cell.Row.Update();
                    break;

                case "ExpertLevel":
                    e.Cell.Row.Cells["BasicLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["MediumLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["AdvancedLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["ExpertLevel"].Appearance.ImageBackground = Properties.Resources._18_STAR_FILL;
                    e.Cell.Row.Cells["Level"].Value = 4;
                    e.Cell.Row.Cells["LevelName"].Value = JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4;
                    e.Cell.Row.Update();
                    break;
            }
        }

        private void neoUltraGridCompetences_Resize(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebinds the competences grid to a newly built table and formats it. The guard flag stops
        /// the cell-update handler from reacting while rows are bound.
        /// </summary>
        private void SetCompetencesTabData()
        {
            Log.Write("JobForm.SetCompetencesTabData", Log.DEBUG);

            _settingCompetencesData = true;

            neoUltraGridCompetences.DataSource = CreateDataTable_Competences();
            // Formatting runs after the DataSource is set, because rebinding creates the grid
            // columns it applies to.
            FormatCompetencesList();

            _settingCompetencesData = false;
        }

        /// <summary>
        /// Builds the competences table with a fixed set of columns. Their names are the keys the
        /// grid handlers use, such as "CompetenceID", "Level", the four star columns and the flag
        /// column. The rows are filled by AddDataToTable_Competences before the table is returned.
        /// Every column holds strings, because a DataColumn without a DataType defaults to
        /// System.String, so Level is stored as text.
        /// </summary>
        private DataTable CreateDataTable_Competences()
        {
            Log.Write("JobForm.CreateDataTable_Competences", Log.DEBUG);

            DataTable table = new DataTable();
            DataColumn column = new DataColumn();

            //-----------------------------------------------------------------------------
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "CompetenceID";
            column.Caption = JobForm_uGrid_neoUltraGridCompetences_column_COMPID;
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Group";
            column.Caption = JobForm_uGrid_neoUltraGridCompetences_column_GROUP;
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "SubGroup";
            column.Caption = JobForm_uGrid_neoUltraGridCompetences_column_SUBGROUP;
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "CompetenceName";
            column.Caption = JobForm_uGrid_neoUltraGridCompetences_column_COMPETENCE;
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Level";
            column.Caption = JobForm_neoDG_neoUltraGridCompetences_column_BASICLEVEL;
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------            
            column = new DataColumn();
            // The four star columns have no DataType or value of their own. They only carry star
            // images set by the click handler, which is why the export hides them.
            column.ColumnName = "BasicLevel";
            column.Caption = "B";
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------            
            column = new DataColumn();
            column.ColumnName = "MediumLevel";
            column.Caption = "M";
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------            
            column = new DataColumn();
            column.ColumnName = "AdvancedLevel";
            column.Caption = "A";
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------            
            column = new DataColumn();
            column.ColumnName = "ExpertLevel";
            column.Caption = "E";
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------
            column = new DataColumn();
            column.ColumnName = "LevelName";
            column.Caption = "Nombre";
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------
            column = new DataColumn();
            column.ColumnName = "IsCompulsory";
            column.Caption = JobForm_neoDG_neoUltraGridCompetences_colum_ISCOMPULSORY;
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------
            column = new DataColumn();
            // The flag column uses the same _JobFileCol_Flag constant as its name and caption. The
            // handlers read and write the row status through that constant, so the name must
            // match.
            column.ColumnName = _JobFileCol_Flag;
            column.Caption = _JobFileCol_Flag;
            table.Columns.Add(column);

            //-----------------------------------------------------------------------------
            AddDataToTable_Competences(table);

            return table;
        }

    }
}
