/*
 * Loads the registration tab and saves the whole project form. ShowRegistrationTab reloads the
 * project and uses its state letter to lock or unlock the planning and monitoring elements.
 * UpdateProjectForm reloads the project first. It then validates a changed code and runs the
 * update method of each tab whose modified flag is set, advancing the progress bar as it goes.
 * After that it settles the project code, handles closing, persists the project once, and rebinds
 * participants. When the shared status flags allow, it refreshes the navigation windows and the
 * title. The "* " markers added by SetModified and SetTabNameModified are cleared again by this
 * save path. The status flags _somethingSaved, _notDeleted, _dateSaveOk and _errorCatch are reset
 * at the end of every save so each save starts clean.
 */
using System;
using System.Windows.Forms;
using IntegraDBAccess;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess;
using Infragistics.Shared;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using Infragistics.Win;
using System.Collections.Generic;
using NeoUtils;
using Infragistics.Win.UltraWinEditors;


namespace Neo.forms.orh.project
{
    /// <summary>
    /// Neo.forms.orh.project.ProjectForm
    /// </summary>
    public partial class ProjectForm
    {

        /// <summary>
        /// Neo.forms.orh.project.ProjectForm
        /// </summary>
        public void ShowRegistrationTab()
        {
            // The registration tab becomes visible before the state check, so it shows even when
            // the reload below returns nothing.
            this.ultraTabControl1.Tabs[TAB_REGISTRY].Visible = true;

            using (NHSession session = new NHSession())
            {
                // Replaces the in-memory project with the stored one, so the state tested below is
                // the database state. Load may return null, which the else branch handles.
                this._proj = (new Prj_ActionPlanItemDao()).Load(this._proj.ID);
                if (this._proj != null)
                {
                    // The seven letters P, R, O, I, A, N and G lock planning and monitoring. Any
                    // other letter, such as 'E', unlocks them.
                    if (this._proj.State == 'P' || this._proj.State == 'R' || this._proj.State == 'O' || this._proj.State == 'I' ||
                        this._proj.State == 'A' || this._proj.State == 'N' || this._proj.State == 'G')
                    {
                        DisablePlanningMonitoringElements();
                    }
                    else
                    {
                        EnablePlanningMonitoringElements();
                    }
                }
                else
                {
                    //ESTADOS EN QUE LOS TABS PLANIFICACION/SEGUIMIENTO DEBEN ESTAR BLOQUEADOS
                    if (this._state == 'P' || this._state == 'R' || this._state == 'O' || this._state == 'I' ||
                        this._state == 'A' || this._state == 'N' || this._state == 'G')
                    {
                        // With no reloaded project, the form's own _state field decides, using the
                        // same seven letters.
                        DisablePlanningMonitoringElements();
                    }
                    else
                    {
                        EnablePlanningMonitoringElements();
                    }
                }
                
             
            }
          
        }

        /// <summary>
        /// Neo.forms.orh.project.ProjectForm
        /// </summary>
        private void BindPercentagesCombo()
        {
            // The guard flag stays set while items are added, so handlers that check it ignore
            // these changes. It is cleared again once the loop ends.
            _settingPlaningInfoData = true;
            
            // Adds 21 entries: 0, 5, …, 100. The combo shows text such as "35 %", and the value
            // list maps the key "35" to the display "35 %".
            for (int i = 0; i <= 100; i += 5)
            {
                this.cmbProgressPercentage.Items.Add(i.ToString() + " %");
                this._progressValueList.ValueListItems.Add(i.ToString(), i.ToString() + " %");
            }

            _settingPlaningInfoData = false;
        }

        /// <summary>
        /// Neo.forms.orh.project.ProjectForm
        /// </summary>
        private void SetModified()
        {
            // UpdateProjectForm saves nothing unless this flag is set.
            _projectFormModified = true;
            // The Contains check stops the prefix from stacking when SetModified is called
            // repeatedly.
            if (!this.Text.Contains("* "))
            {
                this.Text = "* " + this.Text;
            }
        }

        /// <summary>
        /// Neo.forms.orh.project.ProjectForm
        /// </summary>
        private void SetTabNameModified(UltraTab tab)
        {
            // Checks for an asterisk anywhere in the text, so a title that already contains '*'
            // never gets the prefix.
            if (tab.Text.IndexOf("*") == -1)
            {
                tab.Text = "* " + tab.Text;
            }
        }

        /// <summary>
        /// Neo.forms.orh.project.ProjectForm
        /// </summary>
        public void SendMailAddAndDeleteParticipant(List<UltraTreeNode> nodes)
        {
            // Only stores a copy of the nodes, so later changes to the caller's list do not affect
            // _nodes. No mail is sent here.
            this._nodes = new List<UltraTreeNode>(nodes);
        }


        /// <summary>
        /// Neo.forms.orh.project.ProjectForm
        /// </summary>
        public bool UpdateProjectForm()
        {
            // Both exits, the early return and the normal end, call DecWaitCursor to balance this.
            Program.IncWaitCursor();

            Gen_AdministrationItem SelectedCenterItem;

            // A single-space placeholder that is replaced only when the user changed the code.
            String projectModifiedCode = " ";

            // Reloads the project before saving, so every section below writes into the latest
            // stored version.
            using (NHSession session = new NHSession())
            {
                //SE REGENERA PARA ASEGURARSE DE QUE NO HAY NINGUN CAMBIO REALIZADO
                //EN ULTIMA VERSION DE ESTE PROYECTO
                this._proj = (new Prj_ActionPlanItemDao()).Load(this._proj.ID);
            }


            // When the form is not modified, nothing is written, yet the method still returns
            // true.
            if (_projectFormModified)
            {
                //-------------------------
                // Header Info
                //----------------------
                if (_headerInfoModified)
                {
                    // Only a changed code triggers the uniqueness check. Normalization turns " AB
                    // 12.3" into "AB_12_3".
                    if (_proj.Code != this.neoTextBoxCode.Text)
                    {   
                        //El usuario ha intentado modificarlo
                        projectModifiedCode = neoTextBoxCode.Text.Replace(' ', '_').Replace('.', '_').Trim();

                        using (NHSession session = new NHSession())
                        {
                            Boolean ret = new Prj_ActionPlanItemDao().CheckExistProjectWithSameCode(projectModifiedCode);

                            // On a false result the code is rejected and the save is aborted
                            // before any tab is written. The normalized code is left in the text
                            // box for the user to edit.
                            if (!ret)
                            {
                                //Ya existe un proyecto con el nuevo código: se muestra el error y no se guarda
                                NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_msg_NewCodeReallyExist.Replace("$1", projectModifiedCode));
                                this.neoTextBoxCode.Text = projectModifiedCode; ;
                                Program.DecWaitCursor();
                                return false;
                            }
                            else
                            {
                                // The code record is stored as the normalized text plus a trailing
                                // dot, for example "AB_12_3.".
                                new Prj_ActionPlanItemDao().UpdateCodeRec(_proj, (neoTextBoxCode.Text.Replace(' ', '_').Replace('.', '_').Trim() + "."));
                            }
                        }
                    }

                    // The header is written only after the code check has passed.
                    UpdateHeaderInfo();
                    _somethingSaved = true;
                }

                //Para la barra de progreso
                double porcentageExecute = 0;
                // Each of the seven steps adds 0.5, so the bar reads 0.5, 1.0, … and reaches 3.5
                // after the description step. It is later set to 0.99 and then to 1.
                double NumProcesos = 0.5;  


                porcentageExecute = porcentageExecute + NumProcesos;
                Program.SetProgressBarValue(porcentageExecute);



                //-------------------------
                // Features Info (Objetivos)
                //----------------------
                if (_featuresInfoTabModified)
                {
                    UpdateFeaturesInfo();
                    _somethingSaved = true;
                }

                porcentageExecute = porcentageExecute + NumProcesos;
                Program.SetProgressBarValue(porcentageExecute);

                //-------------------------
                // Resources Info 
                //----------------------
                if (_resourcesInfoTabModified)
                {
                    //-------------------------------------------
                    // PARTICIPANTS
                    //-------------------------------------------
                     
                    if (this._proj.State.Equals('E'))
                    {
                        // Only projects in state 'E' are scanned. The first row flagged "A"
                        // (added) or "X" (deleted) ends the scan.
                        bool isExist1 = false;
                        //Añadir participantes
                        foreach (UltraGridRow row in neoUltraGridParticipants.Rows)
                        {
                            // The Flag cell value is converted to a string, so this is a
                            // string comparison against the literal.
                            if ((Convert.ToString(row.Cells["Flag"].Value) == "A") || (Convert.ToString(row.Cells["Flag"].Value) == "X"))
                            {
                                isExist1 = true;
                                break;
                            }
                        }

                        if (isExist1) //Comprobamos si se ha adicionado ó eliminado algún participante.
                        {
                            // Answering Yes opens the details form modally with _listMailEmployee,
                            // showing checked employees only. Answering No skips this step, and
                            // the save continues either way.
                            if (NeoMessage.Show(2, Program.AppName, "", this.ProjectForm_str_InformParticipantsNewRelation, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                Neo.forms.application.homepage.HomePageDetailsForm homePageDetailsForm = new Neo.forms.application.homepage.HomePageDetailsForm(this._listMailEmployee, Neo.forms.application.homepage.HomePageDetailsForm.Type.EmployeesCheckedOnly);

                                homePageDetailsForm.ShowDialog();
                            }
                        }
                    }


                    //-------------------------------------------
                    // PARTICIPANTS (FIN)
                    //-------------------------------------------



                    
                    UpdateGridParticipants();
                    // Grid participants are written before the rest of the resource info.
                    UpdateResourcesInfo();
                    _somethingSaved = true;
                    // Clearing happens after the dialog has used the list, so the next save starts
                    // with an empty list.
                    this._listMailEmployee.Clear(); // Se borran antes de insertar
                }

                porcentageExecute = porcentageExecute + NumProcesos;
                Program.SetProgressBarValue(porcentageExecute);

                //-------------------------
                // Planning Info 
                //----------------------
                if (_planingInfoTabModified)
                {
                    UpdatePlaningInfo();
                    _somethingSaved = true;
                }

                porcentageExecute = porcentageExecute + NumProcesos;
                Program.SetProgressBarValue(porcentageExecute);

                // OUTPUTS
                if (_OutputsTabModified)
                {
                    UpdateOutputInfo();
                    _somethingSaved = true;
                }

                porcentageExecute = porcentageExecute + NumProcesos;
                Program.SetProgressBarValue(porcentageExecute);

                // Metodologia
                if (_MetodologyTabModified)
                {
                    UpdateMetodologyInfo();
                    _somethingSaved = true;
                }

                porcentageExecute = porcentageExecute + NumProcesos;
                Program.SetProgressBarValue(porcentageExecute);

                // Descripción
                if (_DescriptionTabModified)
                {
                    UpdateDescriptionInfo();
                    _somethingSaved = true;
                }

                porcentageExecute = porcentageExecute + NumProcesos;
                Program.SetProgressBarValue(porcentageExecute);

                //-------------------------
                // Files Info 
                //----------------------
                if (_filesInfoTabModified)
                {
                    UpdateFilesInfo();
                    _somethingSaved = true;
                }

                //-------------------------
                // Checking Info
                //----------------------
                if (_checkingTabModified)
                {
                    UpdateCheckingInfo();
                    _somethingSaved = true;
                }

                //-------------------------
                // Indicators Info
                //----------------------
                if (_indicatorsTabModified)
                {
                    // Indicator sections set _somethingSaved only when their update reports that
                    // something was saved.
                    if (UpdateIndicators())
                    {
                        _somethingSaved = true;
                    }
                }

                //-------------------------
                // OtherIndicators Info 
                //----------------------
                if (_otherIndicatorsTabModified)
                {
                    
                    if (UpdateOtherIndicators())
                    {
                        _somethingSaved = true;
                    }
                    // Si al usuario le corresponde los indicadores complejos los almacena ------------------------
                    if (_ShowComplexClientIndicators)
                    {
                        // Complex client indicators are stored only inside the other-indicators
                        // branch, and only when _ShowComplexClientIndicators is set.
                        if (UpdateOtherIndicatorsClient())
                        {
                            _somethingSaved = true;
                        }
                    }

                    
                }

                //-------------------------
                // ClientIndicators Info
                //----------------------
                if (_clientIndicatorsTabModified)
                {
                    if (UpdateClientIndicators())
                    {
                        _somethingSaved = true;
                    }
                }

                //COGEMOS EL CENTRO SELECCIONADO PARA GENERAR CÓDIGO AUTOMÁTICAMENTE
                if (neoTextBoxCode.Text.Trim() == "")
                {
                    // An empty code is generated from the selected center. The prefix is ItemCode
                    // + "_" + the last two year digits + a two-digit month + "_". For example,
                    // ItemCode "C1", year digits "24" and month 3 give "C1_2403_".
                    using (NHSession nhsession = new NHSession())
                    {
                        Dictionary<string, object> parameters = new Dictionary<string, object>();
                        parameters.Add("ID", this.neoListBoxCenter.SelectedAdminItem);
                        SelectedCenterItem = (new Gen_AdministrationItemDao()).Load(parameters);

                        //GENERACIÓN DE CÓDIGO
                        DateTime dtDate = DateTime.Now;
                        // The DAO is given the prefix, and the resulting code is stored in both
                        // the project and the text box.
                        this._proj.Code = (new Prj_ActionPlanItemDao()).GetNextUpperCode(SelectedCenterItem.ItemCode.ToString() + "_" + dtDate.Year.ToString().Substring(2) + ((dtDate.Month < 10) ? "0" : "") + dtDate.Month + "_");
                        this.neoTextBoxCode.Text = this._proj.Code;
                        //CREAR REGISTRO DE CÓDIGO
                        new Prj_ActionPlanItemDao().UpdateCodeRec(_proj, (neoTextBoxCode.Text.Replace(' ', '_').Replace(".", "").Trim() + "."));
                    }

                }
                else
                {
                    // A non-empty code is only normalized here, with trimming and spaces and dots
                    // turned into underscores. Its code record was already written earlier if the
                    // code changed.
                    this.neoTextBoxCode.Text = this.neoTextBoxCode.Text.Trim().Replace(' ', '_').Replace('.', '_').Trim();
                }

                //ACTUALIZAR LA FECHA DE MODIFICACION
                _proj.LastUpdate = DateTime.Now;

                // The bar is set to 0.99 before the closing step and the final write.
                Program.SetProgressBarValue(0.99);
                //Actualizando porcentaje de actividad a 100% automaticamente si se la ha dado estado terminado
                
                if (_projectClosed) 
                {
                    using (NHSession sessionInside = new NHSession())
                    {
                        // The dependent-task check runs against another freshly loaded copy of the
                        // project.
                        Boolean isExist = new Prj_ActionPlanItemDao().ExistDependentTaskNoFinished((new Prj_ActionPlanItemDao()).Load(this._proj.ID));
                        if (isExist)
                        {
                            DialogResult Resul = NeoMessage.Show(2, Program.AppName, "", "Hay tareas dependientes que estan sin finalizar ¿Desea establecer la misma fecha de cierre?", this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
                            if (Resul == DialogResult.Yes)
                            {
                                // Passes the project's ActualEnd and today's date at midnight.
                                new Prj_ActionPlanItemDao().ClosedTaskNotFinished(this._proj.ID, Convert.ToDateTime(_proj.ActualEnd), new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,0,0,0));
                            }
                        }

                    }

                    
                    // A closed project is forced to 100 % progress, whatever value the planning
                    // tab held.
                    _proj.Progress = 100;
                    
                }

                // This is the single write of _proj. It carries the code, LastUpdate and Progress
                // changes made above.
                using (NHSession sessionInside = new NHSession())
                {
                    (new Prj_ActionPlanItemDao()).Update(_proj);
                }

                //-------------------------
                // Actualizar participantes
                //-------------------------
                if (_resourcesInfoTabModified)
                {
                    using (NHSession sessionInside = new NHSession())
                    {
                        // The participants, including those of all descendants with aggregated
                        // info, are re-read and rebound, so the grid shows the stored rows without
                        // pending flags.
                        this._participantsTable = (new R_ActionPlanItem_EmployeeDao()).GetParticipants_ActionPlanItem_ListByProjectAllDescendantsWithAggregatedInfo(Convert.ToInt32(_proj.ID));
                        BindGridParticipants(this._participantsTable);
                    }
                }

                // Planning data is refreshed before SetUnmodified clears the modified state.
                SetPlaningTabData();

                SetUnmodified();
                Program.SetProgressBarValue(1);

                
                // The UI refresh needs something saved, no failed delete, a valid date save and no
                // caught error. These flags are set outside this method.
                if (_somethingSaved && _notDeleted && _dateSaveOk && !_errorCatch)
                {
                    //Refrescar TreeView del padre, y el Gantt si muestra este proyecto
                    foreach (Form frm in this.ParentForm.MdiChildren)
                    {
                        // Each MDI child is identified by its Tag. The navigation form gets a tree
                        // refresh, and its Gantt chart is rebuilt only when it shows this
                        // project's ID.
                        if (frm.Tag.ToString() == "NAV_PROYECTS")
                        {
                            ((projectStruct)frm).RefreshTree(_proj);

                            if ((((projectStruct)frm).ProjectInGantt != null) && (((projectStruct)frm).ProjectInGantt.ID == _proj.ID))
                            {
                                ((projectStruct)frm).CreateGanttDiagram(_proj.ID);
                            }

                        }
                    }

                    //Poner titulo sin asterisco
                    foreach (UltraTab tab in ultraTabControl1.Tabs)
                    {
                        // Marking every tab unloaded makes each tab reload its data on its next
                        // visit.
                        tab.Tag =TAB_IS_UNLOADED;
                    }

                    string tabNameLoaded = _proj.Name;

                    // Names longer than 50 characters are cut to 50 and get "...", so a
                    // 60-character name becomes a 53-character title. Assigning the title also
                    // drops the "* " marker.
                    if (tabNameLoaded.Length > 50)
                    {
                        tabNameLoaded = tabNameLoaded.Remove(50);
                        tabNameLoaded += "...";
                    }

                    this.Text = tabNameLoaded;
                }

                // The flags are reset whether or not the refresh ran, ready for the next save.
                _somethingSaved = false;
                _participantDeleted = 0;
                _notDeleted = true;
                _errorCatch = false;
                _dateSaveOk = true;

            }

            Program.DecWaitCursor();

            // True is also returned when nothing was modified. Only a rejected code returns false.
            return true;
        }
    }
}
