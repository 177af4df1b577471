/*
 * Saves and edits the contract and competence tabs of the employee form. Each contract row carries
 * a Flag cell: "A" for added, "U" for updated, "X" for deleted. UpdateContracts reads that flag
 * and writes each change through a data access object inside a session, then reloads the tab.
 * Competence rows use the same flags, which are set by the add, delete and cell-update handlers.
 * The shared _settingCompetencesData field silences the cell-update handlers while the form writes
 * to the grid itself. The add button opens a modal tree dialog whose button handlers only record a
 * request, which is carried out after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using NeoUtils;
using ZalnoTra;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Neo;
using Neo.forms.application;
using Neo.forms.orh.tree;
using Neo.forms.orh.job;
 

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        #region Methods
        /// <summary>
        /// Walks every contract row and persists it according to its Flag cell. Rows flagged "A"
        /// are skipped here because they are saved together with the employee. Any failure throws,
        /// which ends the loop, so rows after the failing one are not processed. The catch block
        /// logs and shows the error, and the tab is reloaded by SetContractsTabData whether or not
        /// an error occurred.
        /// </summary>
        private void UpdateContracts()
        {
            
            Log.Write("EmployeeForm.UpdateContracts", Log.DEBUG);

            // Group-by columns are cleared first so that the rows enumerated below are data rows
            // with cells, not group-by rows.
            neoUltraGridContracts.Grid.DisplayLayout.ClearGroupByColumns();

            try
            {
                // All DAO calls below run while this session is open; it is disposed when the loop
                // finishes or an exception leaves the block.
                using (NHSession session = new NHSession())
                {
                    Orh_Emp_EmployeeInOutDao eiDao = new Orh_Emp_EmployeeInOutDao();

                    Orh_Emp_EmployeeInOut eiO;
                    Orh_Emp_EmployeeInOut.DomainObjectID eiId;

                    //Recorrem les files del grid
                    foreach (UltraGridRow row in neoUltraGridContracts.Rows)
                    {
                        // Rows with an empty flag match no case and are left untouched.
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                //No tratem les files afegides perquè s'insertaran en actualitzar l'Employee i les gestiona en Hibernate
                                break;

                            // An updated row keeps the object it was loaded from in its
                            // EmployeeInOut_Original cell; the grid cells hold the edited values.
                            case "U":
                                //Obtenim l'objecte original de la fila
                                eiO = (Orh_Emp_EmployeeInOut)row.Cells["EmployeeInOut_Original"].Value;

                                // An empty start date can't form a key, so such a row only gets an
                                // informational message, is not saved, and the loop goes on with
                                // the next row.
                                if (!string.IsNullOrEmpty(row.Cells["InDate"].Value.ToString()))
                                {
                                    // Si la data d'inici ha estat modificada, per temes de clau, s'ha d'esborrar l'objecte i afegir-ne un de nou
                                    if (eiO.InDate != Convert.ToDateTime(row.Cells["InDate"].Value))
                                    {
                                        // A false result from Delete counts as failure and aborts
                                        // the whole save through the catch below.
                                        if (!eiDao.Delete(eiO))
                                        {
                                            Log.Write("EmployeeForm.UpdateContracts: Deleting inDate=" + eiO.ID.InDate + " empID=" + _empleado.ID, Log.ERROR);

                                            throw (new Exception(EmployeeForm_lbl_messageSaveError)); // "No s'ha pogut desar"
                                        }
                                        Log.Write("EmployeeForm.UpdateContracts: Deleted inDate=" + eiO.ID.InDate + " empID=" + _empleado.ID, Log.DEBUG);

                                        #region Tractament igual que en les files afegides
                                        //Creem clau amb la data del grid per si ha estat modificada
                                        eiId = new Orh_Emp_EmployeeInOut.DomainObjectID(_empleado.ID, Convert.ToDateTime(row.Cells["InDate"].Text));

                                        // The new object starts from the key alone, so every other
                                        // field is copied from the grid below; none of the old
                                        // object's values carry over.
                                        eiO = new Orh_Emp_EmployeeInOut(eiId);
                                        eiO.OutNotes = row.Cells["OutNotes"].Text;
                                        // Each optional cell is read the same way: DBNull or empty
                                        // text becomes null, otherwise the value is converted. The
                                        // reason, type and center cells hold integer ids, which
                                        // are wrapped in new Gen_AdministrationItem instances.
                                        if (System.DBNull.Value.Equals(row.Cells["OutDate"].Value) || string.IsNullOrEmpty(row.Cells["OutDate"].Value.ToString()))
                                            eiO.OutDate = null;
                                        else
                                            eiO.OutDate = Convert.ToDateTime(row.Cells["OutDate"].Value);

                                        if (System.DBNull.Value.Equals(row.Cells["InReason"].Value) || string.IsNullOrEmpty(row.Cells["InReason"].Value.ToString()))
                                            eiO.InReason = null;
                                        else
                                            eiO.InReason = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["InReason"].Value));

                                        if (System.DBNull.Value.Equals(row.Cells["OutReason"].Value) || string.IsNullOrEmpty(row.Cells["OutReason"].Value.ToString()))
                                            eiO.OutReason = null;
                                        else
                                            eiO.OutReason = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["OutReason"].Value));

                                        if (System.DBNull.Value.Equals(row.Cells["Type"].Value) || string.IsNullOrEmpty(row.Cells["Type"].Value.ToString()))
                                            eiO.EmpContractType = null;
                                        else
                                            eiO.EmpContractType = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Type"].Value));

                                        if (System.DBNull.Value.Equals(row.Cells["Center"].Value) || string.IsNullOrEmpty(row.Cells["Center"].Value.ToString()))
                                            eiO.EmpContractCenter = null;
                                        else
                                            eiO.EmpContractCenter = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Center"].Value));

                                        if (System.DBNull.Value.Equals(row.Cells["DailyPercent"].Value) || string.IsNullOrEmpty(row.Cells["DailyPercent"].Value.ToString()))
                                            eiO.DailyPercent = null;
                                        else
                                            eiO.DailyPercent = Convert.ToInt32(row.Cells["DailyPercent"].Value);

                                        // A null result from Insert counts as failure, like a
                                        // false result from Delete.
                                        if (eiDao.Insert(eiO) == null)
                                        {
                                            Log.Write("EmployeeForm.UpdateContracts: Adding inDate=" + eiO.ID.InDate + " empID=" + _empleado.ID, Log.ERROR);

                                            throw (new Exception(EmployeeForm_lbl_messageSaveError)); // "No s'ha pogut desar"
                                        }

                                        Log.Write("EmployeeForm.UpdateContracts: Added inDate=" + eiO.ID.InDate + " empID=" + _empleado.ID, Log.DEBUG);
                                        #endregion 
                                    }
                                    else // Si la data de inici no ha estat modificada simplement fem l'update dels valors del grid en l'objecte
                                    {
                                        // Same-key path: the original object is changed in place
                                        // using the same cell-to-field rules as the insert path,
                                        // then written with Update.
                                        eiO.OutNotes = row.Cells["OutNotes"].Text;
                                        if (System.DBNull.Value.Equals(row.Cells["OutDate"].Value) || string.IsNullOrEmpty(row.Cells["OutDate"].Value.ToString()))
                                            eiO.OutDate = null;
                                        else
                                            eiO.OutDate = Convert.ToDateTime(row.Cells["OutDate"].Value);

                                        if (System.DBNull.Value.Equals(row.Cells["InReason"].Value) || string.IsNullOrEmpty(row.Cells["InReason"].Value.ToString()))
                                            eiO.InReason = null;
                                        else
                                            eiO.InReason = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["InReason"].Value));

                                        if (System.DBNull.Value.Equals(row.Cells["OutReason"].Value) || string.IsNullOrEmpty(row.Cells["OutReason"].Value.ToString()))
                                            eiO.OutReason = null;
                                        else
                                            eiO.OutReason = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["OutReason"].Value));

                                        if (System.DBNull.Value.Equals(row.Cells["Type"].Value) || string.IsNullOrEmpty(row.Cells["Type"].Value.ToString()))
                                            eiO.EmpContractType = null;
                                        else
                                            eiO.EmpContractType = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Type"].Value));

                                        if (System.DBNull.Value.Equals(row.Cells["Center"].Value) || string.IsNullOrEmpty(row.Cells["Center"].Value.ToString()))
                                            eiO.EmpContractCenter = null;
                                        else
                                            eiO.EmpContractCenter = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Center"].Value));

                                        if (System.DBNull.Value.Equals(row.Cells["DailyPercent"].Value) || string.IsNullOrEmpty(row.Cells["DailyPercent"].Value.ToString()))
                                            eiO.DailyPercent = null;
                                        else
                                            eiO.DailyPercent = Convert.ToInt32(row.Cells["DailyPercent"].Value);

                                        // Update also signals failure by returning null.
                                        if (eiDao.Update(eiO) == null)
                                        {
                                            Log.Write("EmployeeForm.UpdateContracts: Updating inDate=" + eiO.ID.InDate + " empID=" + _empleado.ID, Log.ERROR);

                                            throw (new Exception(EmployeeForm_lbl_messageSaveError)); // "No s'ha pogut desar"
                                        }

                                        Log.Write("EmployeeForm.UpdateContracts: Updated inDate=" + eiO.ID.InDate + " empID=" + _empleado.ID, Log.DEBUG);
                                    }
                                }
                                else
                                    NeoMessage.ShowInfo("", "La fecha de inicio no puede ser vacía");
                                break;

                            // Deletion uses the original object kept in the row, not the current
                            // cell values, so the record is found by the key it had when it was
                            // loaded, even if the start date cell was edited before the row was
                            // marked.
                            case "X":

                                // Les files esborrades es procesen deferents perquè si s'ha modificat la data, gestiona que ja no existeix
                                eiO = (Orh_Emp_EmployeeInOut)row.Cells["EmployeeInOut_Original"].Value;

                                if (!eiDao.Delete(eiO))
                                {
                                    Log.Write("EmployeeForm.UpdateContracts: Deleting inDate=" + eiO.ID.InDate + " empID=" + _empleado.ID, Log.ERROR);

                                    throw (new Exception(EmployeeForm_lbl_messageSaveError)); // "No s'ha pogut desar"
                                }
                                Log.Write("EmployeeForm.UpdateContracts: Deleted inDate=" + eiO.ID.InDate + " empID=" + _empleado.ID, Log.DEBUG);

                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The full exception goes to the log; the user only sees the save-error text
                // followed by the contracts grid header.
                Log.Write("EmployeeForm.UpdateContracts " + ex.ToString(), Log.ERROR);
                NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "",EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridContracts_Header, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1); // No s'ha pogut desar
            }
            // The reload runs after success and failure alike.
            SetContractsTabData();
        }


        /// <summary>
        /// Marks a competence row as updated when its Level or Remarks cell changes. The guard
        /// field makes the handler ignore updates made by form code. That includes writing "U" to
        /// the Flag cell here, which would otherwise re-enter this handler. Only rows whose flag is
        /// empty become "U". Rows already flagged "A" or "U" keep their flag but still set the
        /// tab's modified state.
        /// </summary>
        private void Competences_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            Log.Write("EmployeeForm.Competences_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " NewValue=" + e.Cell.Value.ToString(), Log.DEBUG);

            if (!_settingCompetencesData)
            {
                _settingCompetencesData = true;

                switch (e.Cell.Column.Key)
                {
                    case "Level":
                    case "Remarks":
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            neoUltraGridCompetences.SetRowModifiedImage(e.Cell.Row, "Competence");
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        SetCompetencesModified();
                        break;
                }

                _settingCompetencesData = false;
            }
        }

        /// <summary>
        /// Checks a new Level before the grid commits it. If both the new value and the row's
        /// MaxLevel are non-empty and the new value is greater, a warning shows the maximum and the
        /// edit is cancelled, so the old value stays. For example, with MaxLevel 3, entering 4 is
        /// rejected while 3 is accepted. If either value is empty, no check is made.
        /// </summary>
        private void neoUltraGridCompetences_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write(String.Format("EmployeeForm.neoUltraGridCompetences_beforeCellUpdateEvent: NewValue={0} OriginalValue={1}", e.Cell.Value.ToString(), e.Cell.OriginalValue.ToString()), Log.DEBUG);

            if (!_settingCompetencesData)
            {
                _settingCompetencesData = true;

                switch (e.Cell.Column.Key)
                {
                    case "Level":
                        // Cell Editor can be DropDown (pre-defined value list) or editable textbox
                        // if Cell Editor is DropDown e.NewValue shows ValueItem.DataValue 
                        // if Cell Editor is editable textbox e.NewValue shows texbox ValueItem.DataValue, or if there is no ValueItem passed from the valueList, shows  the entered value
                        if (!string.IsNullOrEmpty(e.NewValue.ToString()) && !string.IsNullOrEmpty(e.Cell.Row.Cells["MaxLevel"].Text))
                        {
                            // Both values are parsed as double, so fractional levels compare
                            // correctly.
                            double intNewValue = Convert.ToDouble(e.NewValue);
                            double maxLevelCompetencia = Convert.ToDouble(e.Cell.Row.Cells["MaxLevel"].Text);
                            if (intNewValue > maxLevelCompetencia)
                            {
                                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "",EmployeeForm_uGrid_neoUltraGridCompetences_lbl_MaxLevelPassed + " " + maxLevelCompetencia.ToString(), this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1); // NIVELL MÀXIM TREBALLAT: 
                                e.Cancel = true;

                                Log.Write("EmployeeForm.neoUltraGridCompetences_beforeCellUpdateEvent: MessageBox NivelCompetencia > maxLevelCompetencia", Log.DEBUG);
                            }
                        }
                        break;
                }

                _settingCompetencesData = false;
            }
        }

        /// <summary>
        /// Opens the competence tree dialog modally. Accepted competences are added by
        /// MDITree_CompetencesAccepted while the dialog is still open. The org chart and open job
        /// buttons only set flags, and their actions run here after ShowDialog returns. The org
        /// chart opens before any job form, and both flags are cleared at the end so the next
        /// dialog starts clean.
        /// </summary>
        private void btnAddCompetence_Click(object sender, EventArgs e)
        {

            Log.Write("EmployeeForm.btnAddCompetence_Click", Log.DEBUG);

            TreeDialog MDITree = new TreeDialog(TreeDialog.Type.Competences);
            MDITree.CompetencesAccepted += new TreeDialog.CompetencesAcceptHandler(MDITree_CompetencesAccepted);
            MDITree.OrgChartButtonClicked += new TreeDialog.OrgChartButtonHandler(MDITree_OrgChartButtonClicked);
            MDITree.OpenJobButtonClicked += new TreeDialog.OpenJobButtonHandler(MDITree_OpenJobButtonClicked);
            MDITree.Owner = this;
            MDITree.ShowDialog();

            if (_orgChartButtonClicked)
                OpenOrgChart();

            if (_openJobButtonClicked)
            {
                // Looks up the employee's job relations by employee id, type "EO", the
                // not-consolidated flag set to false and a null EndDate property. The job of the
                // first match is opened; when nothing matches, no form opens.
                List<R_Employee_Job> employeeJobs = new List<R_Employee_Job>();

                using (NHSession session = new NHSession())
                {
                   Dictionary<string,object> properties = new Dictionary<string,object>();
                   properties.Add("ID.EmpID",Convert.ToInt32(_empleado.ID));
                   properties.Add("ID.Type", "EO");
                   properties.Add("ID.IsNotConsolidated", false);
                   properties.Add("EndDate", null);

                   employeeJobs = new R_Employee_JobDao().ListByProperties(properties);
                }
                if (employeeJobs.Count > 0)
                {
                    OpenJobForm(employeeJobs[0].ID.JobID);
                }
            }
            _orgChartButtonClicked = false;
            _openJobButtonClicked = false;

        }

        /// <summary>
        /// Shows the org chart in an MDI tab as the navigation does. If the org chart is already
        /// open, that tab is reused instead of opening a second form.
        /// </summary>
        private void OpenOrgChart()
        {
            // This form must be an MDI child of MDIMain: the cast and the tab manager below depend
            // on it.
            MDIMain mdiMain = (MDIMain)MdiParent;
            MdiTab tab;
            // An org chart that is already open is found by its Tag. It is moved next to the
            // active tab and activated, and the method returns without creating another one.
            foreach (Form childForm in this.ParentForm.MdiChildren)
            {
                if (childForm.Tag != null && childForm.Tag.ToString() == MDIMain.NAV_OM_ORGCHART)
                {
                    tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(childForm);
                    tab.Reposition(mdiMain.ultraTabbedMdiManager1.ActiveTab, MdiTabPosition.Next);
                    childForm.Activate();
                    return;
                }
            }

            // Whether the org chart may edit the job structure depends on the system option
            // WEB_CFG_ALLOWEDITJOBSTRUCT being "Y", read in its own short session.
            bool allowEditJobStruct;
            using (new NHSession())
                allowEditJobStruct = new Gen_SystemOptionDao().EqualValue("WEB_CFG_ALLOWEDITJOBSTRUCT", "Y");
            var form = new Neo.forms.application.orgchart.OrgChartForm(allowEditJobStruct);
            // The search above matches on this Tag in later calls.
            form.Tag = MDIMain.NAV_OM_ORGCHART;
            form.MdiParent = MdiParent;
            form.WindowState = FormWindowState.Maximized;
            form.Text = rm.GetString("JobStruct_lbl_lblOrgChart");
            form.Show();
            // The new tab is placed right after this employee form's tab.
            tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(form);
            tab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
        }

        private void MDITree_OpenJobButtonClicked(object sender, EventArgs e)
        {
            _openJobButtonClicked = true;
        }

        private void MDITree_OrgChartButtonClicked(object sender, EventArgs e)
        {
            _orgChartButtonClicked = true;
        }

        /// <summary>
        /// Adds each competence chosen in the tree dialog as a new row. Each entry is a string
        /// array holding group, subgroup, competence id and competence text, in that order. A
        /// competence whose id is already in the grid is skipped, so choosing ids 12 and 15 while
        /// 12 is listed adds only 15. The guard field stays set throughout so these cell writes
        /// don't reach the update handlers.
        /// </summary>
        private void MDITree_CompetencesAccepted(object sender, TreeDialog.CompetencesAcceptEventArgs e)
        {
            Log.Write("EmployeeForm.MDITree_CompetencesAccepted competenceList=" + e.SelectedCompetencesList.ToString(), Log.DEBUG);

            _settingCompetencesData = true;

            foreach (string[] s in e.SelectedCompetencesList)
            {
                bool ok = false;
                string GroupText = s[0];
                string SubGroupText = s[1];
                string CompetenceID = s[2];
                string CompetenceText = s[3];

                foreach (UltraGridRow neoUltraGridCompetencesRow in neoUltraGridCompetences.Rows)
                {
                    // Rows without cells, such as group-by rows, are ignored in the duplicate
                    // search.
                    if (neoUltraGridCompetencesRow.Cells != null)
                    {
                        if (neoUltraGridCompetencesRow.Cells["CompetenceID"].Value.ToString() == CompetenceID)
                        {
                            ok = true;
                            break;
                        }
                    }
                }

                if (!ok)
                {
                    // New rows are flagged "A". Their group, subgroup and name cells can be
                    // activated but not edited.
                    UltraGridRow row = neoUltraGridCompetences.AddRow();
                    neoUltraGridCompetences.SetRowAddedImage(row, "Competence");
                    row.Cells["CompetenceID"].Value = CompetenceID;
                    row.Cells["Group"].Value = GroupText;
                    row.Cells["SubGroup"].Value = SubGroupText;
                    row.Cells["Competence"].Value = CompetenceText;
                    row.Cells["Group"].Activation = Activation.ActivateOnly;
                    row.Cells["SubGroup"].Activation = Activation.ActivateOnly;
                    row.Cells["Competence"].Activation = Activation.ActivateOnly;
                    row.Cells["Flag"].Value = "A";

                    // The four star cells start with the empty star image and can't be edited. As
                    // the tooltip says, the level is changed by clicking the stars rather than by
                    // typing.
                    row.Cells["BasicLevel"].Appearance.ImageBackground = global::Neo.Properties.Resources._18_STAR_EMPTY;
                    row.Cells["MediumLevel"].Appearance.ImageBackground = global::Neo.Properties.Resources._18_STAR_EMPTY;
                    row.Cells["ExpertLevel"].Appearance.ImageBackground = global::Neo.Properties.Resources._18_STAR_EMPTY;
                    row.Cells["AdvancedLevel"].Appearance.ImageBackground = global::Neo.Properties.Resources._18_STAR_EMPTY;

                    row.Cells["BasicLevel"].Activation = Activation.NoEdit;
                    row.Cells["MediumLevel"].Activation = Activation.NoEdit;
                    row.Cells["ExpertLevel"].Activation = Activation.NoEdit;
                    row.Cells["AdvancedLevel"].Activation = Activation.NoEdit;

                    // Level starts at 0, shown with the "no value" level name.
                    row.Cells["LevelName"].Value = EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel0; // Sense valor
                    row.Cells["LevelName"].Activation = Activation.ActivateOnly;
                    row.Cells["Level"].Value = 0;

                    row.Cells["BasicLevel"].ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel; // Feu click sobre les ratlles per a canviar el nivell
                    row.Cells["MediumLevel"].ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel; // Feu click sobre les ratlles per a canviar el nivell
                    row.Cells["AdvancedLevel"].ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel; // Feu click sobre les ratlles per a canviar el nivell
                    row.Cells["ExpertLevel"].ToolTipText = EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel; // Feu click sobre les ratlles per a canviar el nivell

                    // The tab's modified state is set once for each added row.
                    SetCompetencesModified();

                }
            }

            // Sorts by Group in ascending order with grouping turned on, then expands every row so
            // added rows appear inside their group. This is skipped when the grid is empty.
            if (neoUltraGridCompetences.Rows.Count > 0)
            {
                neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Group", false, true);
                neoUltraGridCompetences.Grid.DisplayLayout.Rows.ExpandAll(false);
            }

            _settingCompetencesData = false;

        }

        /// <summary>
        /// Marks the selected competences for deletion after a Yes confirmation; with no selection
        /// nothing is asked and nothing changes. Rows flagged "A" exist only in the grid, so they
        /// are removed outright without the grid's own prompt. All other rows stay in the grid,
        /// flagged "X", shown with the deleted image and locked against edits.
        /// </summary>
        private void btnDeleteCompetences_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnDeleteCompetences_Click", Log.DEBUG);

            List<UltraGridRow> selectedRows = neoUltraGridCompetences.GetSelectedRows();

            _settingCompetencesData = true;

            if (selectedRows.Count > 0 && DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)) // Voleu eliminar els registres seleccionats
            {
                foreach (UltraGridRow uGridRow in selectedRows)
                {
  
                    switch (uGridRow.Cells["Flag"].Text)
                    {
                        case "A":

                            uGridRow.Delete(false);

                            break;

                        default:
                            neoUltraGridCompetences.SetRowDeletedImage(uGridRow, "Competence");
                            uGridRow.Cells["Flag"].Value = "X";
                            foreach (UltraGridCell ugc in uGridRow.Cells)
                            {
                                ugc.Activation = Activation.NoEdit;
                            }
                            // Commits the row's pending changes, including the new flag, to the
                            // grid's data source.
                            uGridRow.Update();

                            break;
                    }
                }

                // Grouping and expansion are applied again after rows have been removed.
                if (neoUltraGridCompetences.Rows.Count > 0)
                {
                    neoUltraGridCompetences.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Group", false, true);
                    neoUltraGridCompetences.Grid.DisplayLayout.Rows.ExpandAll(false);
                }

                SetCompetencesModified();
            }

            _settingCompetencesData = false;

        }

        /// <summary>
        /// Exports the competence grid to the Excel file chosen in the save dialog. The four
        /// star-image columns are hidden during the export and shown again afterwards, even when
        /// the export fails, because the restore comes after the try/catch. Any exception during
        /// export or opening shows one generic export error. The wait cursor is raised and lowered
        /// only within the OK branch.
        /// </summary>
        private void btnExportCompetences_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnExportCompetences_Click", Log.DEBUG);

            _settingCompetencesData = true;

            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    //Only export visible columns
                    neoUltraGridCompetences.Column("BasicLevel").Hidden = true;
                    neoUltraGridCompetences.Column("MediumLevel").Hidden = true;
                    neoUltraGridCompetences.Column("AdvancedLevel").Hidden = true;
                    neoUltraGridCompetences.Column("ExpertLevel").Hidden = true;

                    neoUltraGridCompetences.ExportToExcel(saveExcelDialog.FileName);

                    // The file is opened only on Yes and only if it exists, by starting a process
                    // on its path.
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",EmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes && File.Exists(saveExcelDialog.FileName))
                    {
                        Process proc = new Process();
                        proc.StartInfo.FileName = saveExcelDialog.FileName;
                        proc.Start();
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName,EmployeeForm_strErrorExportToExcel);
                }

                neoUltraGridCompetences.Column("BasicLevel").Hidden = false;
                neoUltraGridCompetences.Column("MediumLevel").Hidden = false;
                neoUltraGridCompetences.Column("AdvancedLevel").Hidden = false;
                neoUltraGridCompetences.Column("ExpertLevel").Hidden = false;

                Program.DecWaitCursor();
            }

            _settingCompetencesData = false;
        }
        /// <summary>
        /// Opens one competence form for each selected row, using its CompetenceID. The MDI tab
        /// limit is checked once before the loop; if the limit is already reached, nothing opens.
        /// </summary>
        private void neoUltraGridCompetences_viewEvent(object sender, System.EventArgs e)
        {
            Log.Write("EmployeeForm.neoUltraGridCompetences_viewEvent", Log.DEBUG);

            List<UltraGridRow> selectedRows = neoUltraGridCompetences.GetSelectedRows();

            if (selectedRows.Count > 0)
            {
                MDIMain mdiform = (MDIMain)ParentForm;
                if (mdiform.MaxTabsOpenedReached())
                    return;

                int id;
                foreach (UltraGridRow uGridRow in selectedRows)
                {
                    id = Convert.ToInt32(uGridRow.Cells["CompetenceID"].Value);
                    CreateCompetenceForm(id);
                }
            }
        }

        #endregion
    }
}
