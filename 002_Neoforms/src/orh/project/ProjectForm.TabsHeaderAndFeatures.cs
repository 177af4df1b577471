/*
 * Handles several parts of the project form: participants picked in the tree dialog become new
 * grid rows, and selected grid rows are deleted or marked for deletion. It also loads each tab's
 * controls the first time that tab is shown, copies header and feature fields between `_proj` and
 * the controls, and asks whether to save when the form closes with changes. The
 * `_setting…InfoData` flags are raised while code fills controls, so that the change handlers do
 * not mark the form as modified. `_listMailEmployee` collects the employees of participants that
 * are added or marked deleted. Each tab's `Tag` string records whether its data has been loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Neo.forms.orh.tree;
using ZalnoTra;
using NeoUtils;

namespace Neo.forms.orh.project
{
    public partial class ProjectForm : System.Windows.Forms.Form
    {
        #region Evento recibido del maestro detalle objetivos de las actividades

        /// <summary>
        /// Adds one participant row for each selected entry whose employee ID is not already in the
        /// grid. Each entry is parsed as "surname,name|ID". For example, "X,Y|42" gives surname
        /// "X", name "Y" and ID 42, and the Name cell becomes "X, Y". An entry with no comma before
        /// the bar makes the `[1]` index throw. A non-numeric ID makes `Convert.ToInt32` throw.
        /// </summary>
        private void MDITree_ParticipantsProjectsAccepted(object sender, TreeDialog.ParticipantsProjectsAcceptEventArgs e)
        {
            integradbaccess.util.Log.Write("ProjectForm.MDITree_QualificactionsAccepted", integradbaccess.util.Log.DEBUG);
            string employeeWS;
            string employeeSN;
            int IDEmployeeWS;
            integradbaccess.Domain.Orh_Emp_Employee emp;
            bool exists;
            int IDEmployeeWorkedSpace=0;
            UltraGridRow Row;
            foreach (string selectedParticipant in e.SelectedParticipantProjectsList)
            {
                exists = false;
                employeeSN = selectedParticipant.Split(',')[0];
                employeeWS = selectedParticipant.Split('|')[0].Split(',')[1];
                IDEmployeeWS = Convert.ToInt32(selectedParticipant.Split('|')[1]);
                // The duplicate check compares IDs against every row still in the grid. That
                // includes rows flagged "X" for deletion, so a participant marked deleted cannot
                // be added again here.
                foreach (UltraGridRow rowIndicator in neoUltraGridParticipants.Rows)
                {
                    IDEmployeeWorkedSpace = Convert.ToInt32(rowIndicator.Cells["IDEmployee"].Value);
                    if (IDEmployeeWS == IDEmployeeWorkedSpace)
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    // New rows get flag "A", no responsibility and privilege 2. The delete handler
                    // relies on flag "A" to remove such a row physically rather than mark it.
                    Row = neoUltraGridParticipants.AddRow();
                    neoUltraGridParticipants.SetRowAddedImage(Row);
                    Row.Cells["Name"].Value = employeeSN + ", " + employeeWS;
                    Row.Cells["Flag"].Value = "A";
                    Row.Cells["IDEmployee"].Value = IDEmployeeWS;
                    Row.Cells["Responsible"].Value = false;
                    Row.Cells["Privilege"].Value = 2;
                    Row.Update();
                    // The Name cell is disabled only after `Update` commits the row's values.
                    Row.Cells["Name"].Activation = Activation.Disabled;

                    using (NHSession session = new NHSession())
                    {
                        // The employee is loaded inside an `NHSession` scope and recorded in the
                        // mail list. The delete handler removes entries with the same ID again if
                        // this row is discarded before saving.
                        _listMailEmployee.Add(new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(Row.Cells["IDEmployee"].Value)));
                    }
                    // The cost per hour is filled only when that column is shown. It needs a
                    // second load of the same employee. A null `CostPerHour` leaves the cell
                    // untouched.
                    if (_ShowColCostPerHour)
                    {
                        using (NHSession session = new NHSession())
                        {
                            emp = new Orh_Emp_EmployeeDao().Load(IDEmployeeWS);
                        }
                        if (emp.CostPerHour != null)
                            Row.Cells["CostPerHour"].Value = emp.CostPerHour;
                    }
                    // Runs once for each added row. If every entry was a duplicate, the resources
                    // tab is not marked modified.
                    SetResourcesInfoTabModified();

                }
            }
        }

        #endregion

        #region Gestión del grid de participantes

        /// <summary>
        /// Deletes the selected participant rows after a Yes/No confirmation.
        /// `_settingResourcesInfoData` stays raised for the whole operation and is cleared on both
        /// exits. Rows flagged "A" were never saved, so they are removed from the grid. Every other
        /// row is kept, flagged "X" and disabled.
        /// </summary>
        private void neoUltraGridParticipants_deleteParticipant(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("ProjectForm.neoUltraGridParticipants_deleteEvent", integradbaccess.util.Log.DEBUG);
            _settingResourcesInfoData = true;
            List<UltraGridRow> selectedRows = neoUltraGridParticipants.GetSelectedRows();
            if (selectedRows.Count > 0)
            {
                if (DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", ProjectForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {
                    foreach (UltraGridRow row in selectedRows)
                    {
                        //Si es un elemento nuevo, lo borramos físicamente de la ficha
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                // The loop walks backwards so that `RemoveAt` does not shift
                                // entries that are still to be checked. It removes every mail-list
                                // entry with this employee ID, not just the first.
                                for (int i = _listMailEmployee.Count - 1; i >= 0; i--)
                                {
                                    if (Convert.ToInt32((_listMailEmployee[i]).ID) == Convert.ToInt32(row.Cells["IDEmployee"].Value))
                                    {
                                        _listMailEmployee.RemoveAt(i);
                                    }
                                }
                                // Passing `false` deletes the row without the grid's own
                                // confirmation prompt, because the user has already confirmed
                                // above.
                                row.Delete(false);
                                break;
                            // Rows with any other flag are kept so that the flag "X" can be read
                            // when the data is saved. The employee is appended to the mail list,
                            // and all cells are disabled so the row cannot be edited any further.
                            default:
                                //Rellenamos la propiedad del participante que informa a la capa de acceso
                                row.Cells["Flag"].Value = "X";
                                neoUltraGridParticipants.SetRowDeletedImage(row);
                                using (NHSession session = new NHSession())
                                {
                                    _listMailEmployee.Add(new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(row.Cells["IDEmployee"].Value)));
                                }
                                foreach (UltraGridCell cell in row.Cells)
                                {
                                    cell.Activation = Activation.Disabled;
                                }
                                row.Update();
                                break;
                        }
                    }
                    // Called once after the loop, and only when the user confirmed the deletion.
                    SetResourcesInfoTabModified();
                }
            }
            else
            {
                // With nothing selected, an information message is shown. The flag is reset here
                // because this path returns before the final reset.
                NeoMessage.ShowInfo(Program.AppName, ProjectForm_msg_NoDataGridSelected);
                _settingResourcesInfoData = false;
                return;
            }
            _settingResourcesInfoData = false;
        }

        #endregion

        #region Gestión de eventos

        private void cmbProgressPercentage_SelectedValueChanged(object sender, EventArgs e)
        {
            // The "%" is stripped from the selected text, so "40%" becomes 40. This runs before
            // the guard, so it executes even while the tab is being filled.
            string resultado = cmbProgressPercentage.SelectedItem.ToString().Replace("%", "");
            int val = 0;
            if (!_settingPlaningInfoData)
            {
                // If parsing fails, `TryParse` sets `val` to 0, and the progress bar shows 0.
                int.TryParse(resultado, out val);
                ultraProgressBar1.Value = val;
                this.SetPlaningInfoModified();
            }
        }

        /// <summary>
        /// Marks the planning data modified only for user changes, not while the tab is being
        /// filled.
        /// </summary>
        private void neoListBoxEvaluationStatus_SelectionChanged(object sender, EventArgs e)
        {
            if (!_settingPlaningInfoData)
            {
                SetPlaningInfoModified();
            }
        }

        #endregion

        #region Evento FormClosed

        /// <summary>
        /// Prompts only when the form has changes, the close was not caused by `Application.Exit`
        /// and `_closeWithoutSave` is not set. Yes saves, and keeps the form open when
        /// `_AllObligatoryDatesFill` is false afterwards. Cancel keeps the form open. No closes
        /// without saving.
        /// </summary>
        private void ProjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._projectFormModified && e.CloseReason != CloseReason.ApplicationExitCall && !_closeWithoutSave)
            {
                DialogResult result;
                switch (TAG_STATE)
                {
                    case (EDIT):
                        // In EDIT state, "$1" in the message is replaced by the project name. In
                        // other states it is replaced by a single space.
                        result = NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", ProjectForm_msg_SaveChangesMessageClose.Replace("$1", _proj.Name), this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Yes)
                        {
                            // The save call must come before the `_AllObligatoryDatesFill` check,
                            // because that flag is read right after the save.
                            ultraToolbarsManager1_buttonSaveClick(true);
                            if (!_AllObligatoryDatesFill) e.Cancel = true;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                        }
                        break;
                    default:
                        result = NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", ProjectForm_msg_SaveChangesMessageClose.Replace("$1", " "), this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Yes)
                        {
                            ultraToolbarsManager1_buttonSaveClick(true);
                            if (!_AllObligatoryDatesFill) e.Cancel = true;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                        }
                        break;
                }
            }
        }

        #endregion

        #region Tabs

        /// <summary>
        /// Loads a tab's data only on its first selection, and then sets its `Tag` to
        /// `TAB_IS_LOADED` so later selections skip the load. Every tab's `Tag` must hold a string;
        /// otherwise the cast or the `Equals` call throws. The planning tab's enabled state is
        /// evaluated on every selection. It uses `_proj.State` when a project exists and `_state`
        /// otherwise. States P, R, O, I, A, N and G disable the planning and monitoring elements,
        /// and any other state enables them.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (TAG_STATE == EDIT)
            {
                if (((string)e.Tab.Tag).Equals(TAB_IS_UNLOADED))
                {
                    switch (e.Tab.Key)
                    {
                        case (TAB_RESOURCES):
                            //primero inicializamos la tabla de los participantes del proyecto y de sub-actividades.
                            using (NHSession session = new NHSession())
                            {
                                    // The participants table is fetched by project ID inside a
                                    // session scope. Only after that is it bound and the remaining
                                    // resources data set.
                                    _participantsTable = new R_ActionPlanItem_EmployeeDao().GetParticipants_ActionPlanItem_ListByProjectAllDescendantsWithAggregatedInfo(Convert.ToInt32(_proj.ID));
                            }
                            BindGridParticipants(_participantsTable);
                            SetResourcesTabData();
                            break;
                        case TAB_FEATURES:
                            SetFeaturesTabData();
                            break;
                        case TAB_METODOLOGY:
                            SetMetodologyTabData();
                            break;
                        case TAB_DESCRIPTION:
                            SetDescriptionData();
                            break;
                        case TAB_PLANING:
                            if (_proj != null)
                            {
                                if (_proj.State != 'P'
                                    && _proj.State != 'R'
                                    && _proj.State != 'O'
                                    && _proj.State != 'I'
                                    && _proj.State != 'A'
                                    && _proj.State != 'N'
                                    && _proj.State != 'G')
                                    EnablePlanningMonitoringElements();
                                else
                                    DisablePlanningMonitoringElements();
                            }
                            else
                            {
                                if (_state != 'P'
                                    && _state != 'R'
                                    && _state != 'O'
                                    && _state != 'I'
                                    && _state != 'A'
                                    && _state != 'N'
                                    && _state != 'G')
                                    EnablePlanningMonitoringElements();
                                else
                                    DisablePlanningMonitoringElements();
							}
                            // The planning data is filled after the enable or disable step. The
                            // monitoring grid is then bound.
                            SetPlaningTabData();
                            BindGridMonitoring();
                            _settingPlaningInfoData = true;

                            _settingPlaningInfoData = false;

                            break;
                        case TAB_OUTPUTS:
                            SetOutputTabData();
                            break;
                        case TAB_REGISTRY:
                            BindGridChecking();
                            BindGridHistoryChecking();
                            break;
                        case TAB_FILES:
                            // The progress bar is set to 0.2 before the documents query and to 0.5
                            // once it returns. Nothing in this method resets it.
                            Program.SetProgressBarValue(0.2);
                            using (NHSession session = new NHSession())
                            {
                                // `_proj` is dereferenced without a null check. This is reached
                                // only in EDIT state.
                                _documentsTable = new Prj_ActionPlanDocumentDao().GetPrj_ActionPlanDocuments_ListAllDocumentsByProjectExtended(_proj.ID);
                            }

                            Program.SetProgressBarValue(0.5);
                            BindGridFiles(_documentsTable);
                            break;
                        case TAB_INDICATORS:
                            SetIndicatorsTabData();
                            break;
                        case TAB_OTHER_INDICATORS:
                            SetOtherIndicatorsTabData();
                            // The client part of these indicators is filled only when
                            // `_ShowComplexClientIndicators` is set.
                            if (_ShowComplexClientIndicators)
                                SetOtherIndicatorsClientTabData();
                            break;
                        case TAB_CLIENT_INDICATORS:
                            SetClientIndicatorsTabData();
                            break;
                    }
                    // Any tab selected in this state is marked loaded, including keys with no case
                    // above, so it is never checked for loading again.
                    e.Tab.Tag = TAB_IS_LOADED;
                }
                else if (e.Tab.Key == TAB_PLANING)
                {
                    // For a tab that is already loaded, only the enabled state is evaluated again.
                    // The controls then follow the current state letter even if it changed since
                    // the first load.
                    if (_proj != null)
                    {
                        if (_proj.State != 'P'
                                    && _proj.State != 'R'
                                    && _proj.State != 'O'
                                    && _proj.State != 'I'
                                    && _proj.State != 'A'
                                    && _proj.State != 'N'
                                    && _proj.State != 'G')
                            EnablePlanningMonitoringElements();
                        else
                            DisablePlanningMonitoringElements();
                    }
                    else
                    {
                        if (_state != 'P'
                                    && _state != 'R'
                                    && _state != 'O'
                                    && _state != 'I'
                                    && _state != 'A'
                                    && _state != 'N'
                                    && _state != 'G')
                            EnablePlanningMonitoringElements();
                        else
                            DisablePlanningMonitoringElements();
                    }
                }
            }
            else
            {
                // Outside EDIT state, only these tabs get first-load work. The resources and files
                // grids are bound to null rather than queried. Other tabs are simply marked
                // loaded. Features, description and outputs are never filled in this branch.
                if (((string)e.Tab.Tag).Equals(TAB_IS_UNLOADED))
                {
                    switch (e.Tab.Key)
                    {
                        case TAB_PLANING:
                            if (_proj != null)
                            {
                                if (_proj.State != 'P'
                                    && _proj.State != 'R'
                                    && _proj.State != 'O'
                                    && _proj.State != 'I'
                                    && _proj.State != 'A'
                                    && _proj.State != 'N'
                                    && _proj.State != 'G')
                                    EnablePlanningMonitoringElements();
                                else
                                    DisablePlanningMonitoringElements();
                            }
                            else
                            {
                                if (_state != 'P'
                                    && _state != 'R'
                                    && _state != 'O'
                                    && _state != 'I'
                                    && _state != 'A'
                                    && _state != 'N'
                                    && _state != 'G')
                                    EnablePlanningMonitoringElements();
                                else
                                    DisablePlanningMonitoringElements();
                            }
                            break;
                        case TAB_RESOURCES:
                            BindGridParticipants(null);
                            break;
                        case TAB_FILES:
                            BindGridFiles(null);
                            break;
                        case TAB_INDICATORS:
                            SetIndicatorsTabData();
                            break;
                        case TAB_OTHER_INDICATORS:
                            SetOtherIndicatorsTabData();
                            break;
                        case TAB_CLIENT_INDICATORS:
                            SetClientIndicatorsTabData();
                            break;
                    }
                    e.Tab.Tag = TAB_IS_LOADED;
                }
                else if (e.Tab.Key == TAB_PLANING)
                {
                    if (_proj != null)
                    {
                        if (_proj.State != 'P'
                                    && _proj.State != 'R'
                                    && _proj.State != 'O'
                                    && _proj.State != 'I'
                                    && _proj.State != 'A'
                                    && _proj.State != 'N'
                                    && _proj.State != 'G')
                            EnablePlanningMonitoringElements();
                        else
                            DisablePlanningMonitoringElements();
                    }
                    else
                    {
                        if (_state != 'P'
                                    && _state != 'R'
                                    && _state != 'O'
                                    && _state != 'I'
                                    && _state != 'A'
                                    && _state != 'N'
                                    && _state != 'G')
                            EnablePlanningMonitoringElements();
                        else
                            DisablePlanningMonitoringElements();
                    }
                }
            }
        }

        #endregion

        #region Métodos para inicializar los datos de la cabecera

        /// <summary>
        /// Prepares the header controls and must run before `SetHeaderData`. The code box is
        /// limited to 50 characters. A blank item is added to the center list ahead of the
        /// administration items loaded by `Initialize`. Visibility defaults to Public. The guard
        /// flag keeps these assignments from marking the header as modified.
        /// </summary>
        private void InitializeHeaderData()
        {
            integradbaccess.util.Log.Write("ProjectForm.InitializeHeaderData", integradbaccess.util.Log.DEBUG);
            _settingHeaderInfoData = true;
            neoTextBoxCode.MaxLength = 50;
            neoListBoxCenter.AddItem("", "");
            neoListBoxCenter.Initialize("PD", _projectCenterTypeItem, 0);
            neoListBoxVisibility.AddItem(ProjectForm_str_Public, ProjectForm_str_Public);
            neoListBoxVisibility.AddItem(ProjectForm_str_Private, ProjectForm_str_Private);
            neoListBoxVisibility.SelectedItemTag = ProjectForm_str_Public;
            _settingHeaderInfoData = false;
        }

        /// <summary>
        /// Copies `_proj` into the header controls. A null center type selects item 0. A null
        /// `Private` value is shown as Public, the same as false.
        /// </summary>
        private void SetHeaderData()
        {
            integradbaccess.util.Log.Write("ProjectForm.SetHeaderData", integradbaccess.util.Log.DEBUG);
            _settingHeaderInfoData = true;
            neoTextBoxCode.Text = _proj.Code;
            neoTextBoxAcronim.Text = _proj.Name;
            neoListBoxCenter.SelectedAdminItem = _proj.CenterType == null ? 0 : _proj.CenterType.ID;
            if (_proj.Private != null)
            {
                if (_proj.Private.Value) neoListBoxVisibility.SelectedItemTag = ProjectForm_str_Private;
                else neoListBoxVisibility.SelectedItemTag = ProjectForm_str_Public;
            }
            else neoListBoxVisibility.SelectedItemTag = ProjectForm_str_Public;
            _settingHeaderInfoData = false;
        }

        /// <summary>
        /// Both this handler and `SetHeaderInfoModified` check the guard flag. A change made while
        /// the header is being filled therefore sets no modification flag.
        /// </summary>
        private void headerInfo_Modified(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("ProjectForm.headerInfo_Modified", integradbaccess.util.Log.DEBUG);
            if (!_settingHeaderInfoData)
            {
                this.SetHeaderInfoModified();
            }
        }

        /// <summary>
        /// Sets the header flag and then calls `SetModified`, which raises the form-wide modified
        /// state.
        /// </summary>
        private void SetHeaderInfoModified()
        {
            integradbaccess.util.Log.Write("ProjectForm.SetHeaderInfoModified", integradbaccess.util.Log.DEBUG);
            if (!_settingHeaderInfoData)
            {
                _headerInfoModified = true;
                SetModified();
            }
        }

        /// <summary>
        /// Writes the header controls back into `_proj`, normalising the text first. The acronym is
        /// trimmed, and "/" and "\" become "_": " a/b\c " becomes "a_b_c". It is written back into
        /// the textbox as well. In the code, inner spaces and dots become "_", so "PR 1.2" becomes
        /// "PR_1_2".
        /// </summary>
        private void UpdateHeaderInfo()
        {
            integradbaccess.util.Log.Write("ProjectForm.UpdateHeaderInfo", integradbaccess.util.Log.DEBUG);
            neoTextBoxAcronim.Text = neoTextBoxAcronim.Text.Trim().Replace("/", "_").Replace("\\", "_").Trim();
            _proj.Name = neoTextBoxAcronim.Text.Trim();
            _proj.Code = neoTextBoxCode.Text.Trim().Replace(" ", "_").Replace(".", "_").Trim();
            // A selected ID above 0 becomes a new `Gen_AdministrationItem` holding only that ID. A
            // selection of 0 or less clears the center type.
            if (neoListBoxCenter.SelectedAdminItem > 0) _proj.CenterType = new Gen_AdministrationItem(neoListBoxCenter.SelectedAdminItem);
            else _proj.CenterType = null;
            // Any visibility tag other than Public is saved as private.
            if (neoListBoxVisibility.SelectedItemTag.Equals(ProjectForm_str_Public)) _proj.Private = false;
            else _proj.Private = true;
        }

        #endregion

        #region Métodos para inicializar los datos del tab de ficha

        /// <summary>
        /// Copies the feature fields of `_proj` into the feature controls. Each null reference type
        /// selects item 0. The guard flag stops `featuresInfoTab_Modified` from marking the tab as
        /// modified meanwhile.
        /// </summary>
        private void SetFeaturesTabData()
        {
            integradbaccess.util.Log.Write("ProjectForm.SetFeaturesTabData", integradbaccess.util.Log.DEBUG);
            _settingFeaturesInfoData = true;
            neoTextBoxName.Text = _proj.LongTitle;
            neoTextBoxObjective.Text = _proj.Objectives;
            neoListBoxAdminNotification.SelectedAdminItem = _proj.NotificationType == null ? 0 : _proj.NotificationType.ID;
            neoListBoxAdminFinancial.SelectedAdminItem = _proj.FinancialType == null ? 0 : _proj.FinancialType.ID;
            neoListBoxAdminParticipation.SelectedAdminItem = _proj.ParticipationType == null ? 0 : _proj.ParticipationType.ID;
            neoListBoxAdminIniciative.SelectedAdminItem = _proj.IniciativeType == null ? 0 : _proj.IniciativeType.ID;
            neoListBoxAdminScope.SelectedAdminItem = _proj.ScopeType == null ? 0 : _proj.ScopeType.ID;
            neoListBoxAdminType.SelectedAdminItem = _proj.ProjectType == null ? 0 : _proj.ProjectType.ID;
            neoListBoxAdminBudgetEntry.SelectedAdminItem = _proj.BudgetEntry == null ? 0 : _proj.BudgetEntry.ID;
            neoTextBoxNotification.Text = _proj.NotificationInfo;
            _settingFeaturesInfoData = false;
        }

        /// <summary>
        /// Adds a blank first item to each list before `Initialize` loads it. The budget-entry
        /// value list must be filled by `AddAllBudgetsEntry` before `Initialize` receives it. The
        /// budget-entry blank item is added inside that method.
        /// </summary>
        private void InicializeFeaturesTabData()
        {
            integradbaccess.util.Log.Write("ProjectForm.InicializeFeaturesTabData", integradbaccess.util.Log.DEBUG);
            _settingFeaturesInfoData = true;
            neoListBoxAdminNotification.AddItem("", "");
            neoListBoxAdminParticipation.AddItem("", "");
            neoListBoxAdminIniciative.AddItem("", "");
            neoListBoxAdminFinancial.AddItem("", "");
            neoListBoxAdminScope.AddItem("", "");
            neoListBoxAdminType.AddItem("", "");
            neoListBoxAdminType.Initialize("PT", _projectTypeItem, 0);
            neoListBoxAdminFinancial.Initialize("PB", _projectFinancialTypeItem, 0);
            neoListBoxAdminIniciative.Initialize("PA", _projectIniciativeTypeItem, 0);
            neoListBoxAdminScope.Initialize("PS", _projectScopeTypeItem, 0);
            neoListBoxAdminNotification.Initialize("PC", _projectNotificationTypeItem, 0);
            neoListBoxAdminParticipation.Initialize("PM", _projectParticipationTypeItem, 0);
            AddAllBudgetsEntry();
            neoListBoxAdminBudgetEntry.Initialize("BE", _budgetEntryTypeItems, 0);
            _settingFeaturesInfoData = false;
        }

        /// <summary>
        /// Loads every item of type "BE" in a session scope. It then lists each top-level item, in
        /// load order, directly followed by its descendants, depth first.
        /// </summary>
        private void AddAllBudgetsEntry()
        {
            neoListBoxAdminBudgetEntry.AddItem("", "");
            using (NHSession session = new NHSession())
            {
                _budgetEntryList = new Gen_AdministrationItemDao().ListByType("BE");
            }
            foreach (Gen_AdministrationItem item in _budgetEntryList)
            {
                if (item.Parent == null)
                {
                    _budgetEntryTypeItems.ValueListItems.Add(item.ID.ToString(), item.Name);
                    AddChildrenItems(item.ID, 1);
                }
            }
        }

        /// <summary>
        /// Indents each child with `level` + 1 groups of three spaces, because the loop runs from 0
        /// through `level` inclusive. First-level children get 6 spaces, their children 9, and
        /// top-level items none. Every call scans the whole `_budgetEntryList` for items whose
        /// parent ID matches.
        /// </summary>
        private void AddChildrenItems(int parentID, int level)
        {
            string blanks = "";
            for (int i = 0; i <= level; i++)
            {
                blanks += "   ";
            }
            foreach (Gen_AdministrationItem item in _budgetEntryList)
            {
                if (item.Parent != null && item.Parent.ID == parentID)
                {
                    _budgetEntryTypeItems.ValueListItems.Add(item.ID.ToString(), blanks + item.Name);
                    AddChildrenItems(item.ID, level + 1);
                }
            }
        }

        /// <summary>
        /// Ignores changes made while `SetFeaturesTabData` fills the controls. Only user edits mark
        /// the tab as modified.
        /// </summary>
        private void featuresInfoTab_Modified(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("ProjectForm.headerInfo_Modified", integradbaccess.util.Log.DEBUG);
            if (!_settingFeaturesInfoData)
            {
                SetFeaturesInfoTabModified();
            }
        }

        /// <summary>
        /// The feature flag is always set. The tab caption is marked and `SetModified` is called
        /// only when the tab control already has tabs.
        /// </summary>
        private void SetFeaturesInfoTabModified()
        {
            integradbaccess.util.Log.Write("ProjectForm.SetFeaturesInfoTabModified", integradbaccess.util.Log.DEBUG);
            _featuresInfoTabModified = true;
            if (ultraTabControl1.Tabs.Count > 0)
            {
                SetTabNameModified(ultraTabControl1.Tabs[TAB_FEATURES]);
                SetModified();
            }
        }

        /// <summary>
        /// Writes the feature controls back into `_proj`. The text fields are copied as typed,
        /// without the trimming used for the header. Each list with a selected ID above 0 becomes a
        /// new `Gen_AdministrationItem` holding that ID, and any other selection sets the reference
        /// to null.
        /// </summary>
        private void UpdateFeaturesInfo()
        {
            integradbaccess.util.Log.Write("ProjectForm.UpdateResourcesInfo", integradbaccess.util.Log.DEBUG);
            _proj.LongTitle = neoTextBoxName.Text;
            _proj.Objectives = neoTextBoxObjective.Text;
            _proj.NotificationInfo = neoTextBoxNotification.Text;
            if (neoListBoxAdminFinancial.SelectedAdminItem > 0) _proj.FinancialType = new Gen_AdministrationItem(neoListBoxAdminFinancial.SelectedAdminItem);
            else _proj.FinancialType = null;
            if (neoListBoxAdminIniciative.SelectedAdminItem > 0) _proj.IniciativeType = new Gen_AdministrationItem(neoListBoxAdminIniciative.SelectedAdminItem);
            else _proj.IniciativeType = null;
            if (neoListBoxAdminNotification.SelectedAdminItem > 0) _proj.NotificationType = new Gen_AdministrationItem(neoListBoxAdminNotification.SelectedAdminItem);
            else _proj.NotificationType = null;
            if (neoListBoxAdminParticipation.SelectedAdminItem > 0) _proj.ParticipationType = new Gen_AdministrationItem(neoListBoxAdminParticipation.SelectedAdminItem);
            else _proj.ParticipationType = null;
            if (neoListBoxAdminScope.SelectedAdminItem > 0) _proj.ScopeType = new Gen_AdministrationItem(neoListBoxAdminScope.SelectedAdminItem);
            else _proj.ScopeType = null;
            if (neoListBoxAdminType.SelectedAdminItem > 0) _proj.ProjectType = new Gen_AdministrationItem(neoListBoxAdminType.SelectedAdminItem);
            else _proj.ProjectType = null;
            if (neoListBoxAdminBudgetEntry.SelectedAdminItem > 0) _proj.BudgetEntry = new Gen_AdministrationItem(neoListBoxAdminBudgetEntry.SelectedAdminItem);
            else _proj.BudgetEntry = null;
        }

        #endregion
    }
}
