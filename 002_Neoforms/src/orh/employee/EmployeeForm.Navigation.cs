/*
 * Handles section navigation for the employee form. A toolbar click is routed by its tool key to
 * one of six section methods. Each of these shows the tabs of its section, reselects the tab last
 * stored for that section and hides every other tab. ActivateTabAndSection lets callers jump to a
 * section by number and a tab by key. SetTabNameModified adds an asterisk marker to tab and button
 * captions, and RefreshData removes the button markers after reloading the employee and refilling
 * only the selected tab.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZalnoTra;
using NeoUtils;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;

namespace Neo.forms.orh
{
    namespace employee
    {
        /// <summary>
        /// Clase que implementa los métodos para el tratamiento de los datos del formulario
        /// </summary>
        public partial class EmployeeForm : Form
        {
            /// <summary>
            /// Shows the two cost tabs and selects the tab key stored in _lastTabSelectedInCosts.
            /// It then hides every tab whose key is neither COSTS nor FILESCOSTS. The stored key
            /// has to be one of these two tabs, because any other tab would be hidden by the loop
            /// right after it was selected.
            /// </summary>
            private void ultraToolbarsManagerNavigation_btnCosts_Click()
            {
                ultraTabControl1.Tabs["COSTS"].Visible = true;
                ultraTabControl1.Tabs["FILESCOSTS"].Visible = true;
                // Selection happens after the section's tabs are made visible, so the stored tab
                // is already shown when it is selected.
                ultraTabControl1.Tabs[_lastTabSelectedInCosts].Selected = true;

                foreach (UltraTab tab in ultraTabControl1.Tabs)
                {
                    if (tab.Key != "COSTS" &&
                        tab.Key != "FILESCOSTS")
                    {
                        tab.Visible = false;
                    }
                }
            }
            /// <summary>
            /// Same pattern as the costs section, with three tabs: SALARY, FILESSALARY and
            /// SALARYCHART. The tab to select comes from _lastTabSelectedInSalary.
            /// </summary>
            private void ultraToolbarsManagerNavigation_btnSalary_Click()
            {
                ultraTabControl1.Tabs["SALARY"].Visible = true;
                ultraTabControl1.Tabs["FILESSALARY"].Visible = true;
                ultraTabControl1.Tabs["SALARYCHART"].Visible = true;
                ultraTabControl1.Tabs[_lastTabSelectedInSalary].Selected = true;
                foreach (UltraTab tab in ultraTabControl1.Tabs)
                {
                    if (tab.Key != "FILESSALARY" &&
                        tab.Key != "SALARY" &&
                        tab.Key != "SALARYCHART")
                    {
                        tab.Visible = false;
                    }
                }
            }
            /// <summary>
            /// Same pattern with four tabs: COMPETENCES, FILESCOMPETENCES, COMPETENCESCHART and
            /// DEVELOPMENTPLAN. The tab to select comes from _lastTabSelectedInCompetences.
            /// </summary>
            private void ultraToolbarsManagerNavigation_btnCompetences_Click()
            {
                ultraTabControl1.Tabs["COMPETENCES"].Visible = true;
                ultraTabControl1.Tabs["FILESCOMPETENCES"].Visible = true;
                ultraTabControl1.Tabs["COMPETENCESCHART"].Visible = true;
                ultraTabControl1.Tabs["DEVELOPMENTPLAN"].Visible = true;
                ultraTabControl1.Tabs[_lastTabSelectedInCompetences].Selected = true;
                foreach (UltraTab tab in ultraTabControl1.Tabs)
                {
                    if (tab.Key != "COMPETENCES" &&
                        tab.Key != "FILESCOMPETENCES" &&
                        tab.Key != "COMPETENCESCHART" &&
                        tab.Key != "DEVELOPMENTPLAN")
                    {
                        tab.Visible = false;
                    }
                }
            }
            /// <summary>
            /// Same pattern with four tabs: PROFESSIONALINFO, JOBHISTORY, FILESPROFESSIONAL and
            /// CONTRACTS. The tab to select comes from _lastTabSelectedInProfessional.
            /// </summary>
            private void ultraToolbarsManagerNavigation_btnProfessionalInfo_Click()
            {
                ultraTabControl1.Tabs["PROFESSIONALINFO"].Visible = true;
                ultraTabControl1.Tabs["JOBHISTORY"].Visible = true;
                ultraTabControl1.Tabs["FILESPROFESSIONAL"].Visible = true;
                ultraTabControl1.Tabs["CONTRACTS"].Visible = true;                
                ultraTabControl1.Tabs[_lastTabSelectedInProfessional].Selected = true;
                foreach (UltraTab tab in ultraTabControl1.Tabs)
                {
                    if (tab.Key != "PROFESSIONALINFO" &&
                        tab.Key != "JOBHISTORY" &&
                        tab.Key != "FILESPROFESSIONAL" &&
                        tab.Key != "CONTRACTS")
                    {
                        tab.Visible = false;
                    }
                }
            }

            /// <summary>
            /// Marks a tab as having unsaved changes by prefixing its text with "* ". It also marks
            /// the toolbar button of the section that owns the tab.
            /// </summary>
            public void SetTabNameModified(UltraTab tab)
            {
                // Any asterisk anywhere in the text counts as already marked. Repeated calls
                // therefore do not stack markers, and the button caption is only touched the first
                // time a tab is marked.
                if (tab.Text.IndexOf("*") == -1)
                {
                    tab.Text = "* " + tab.Text;
                    // The button caption is rebuilt from its base resource text rather than
                    // prefixed to the current caption. Two modified tabs in one section therefore
                    // still give a single "* ". Keys not listed here, such as SALARYCHART and
                    // COMPETENCESCHART, change only the tab text.
                    switch (tab.Key)
                    {
                        case "PERSONALINFO":
                        case "FAMILYINFO":
                        case "FILESPERSONAL":
                            this.ultraToolbarsManagerNavigation.Tools["btnPersonalInfo"].SharedProps.Caption = "* " + EmployeeForm_lnk_lnkPersonalInfo;
                            break;
                        case "PROFESSIONALINFO":
                        case "JOBHISTORY":
                        case "FILESPROFESSIONAL":
                        case "CONTRACTS":
                            this.ultraToolbarsManagerNavigation.Tools["btnProfessionalInfo"].SharedProps.Caption = "* " + EmployeeForm_lnk_lnkProfessionalInfo;
                            break;
                        case "QUALIFICATIONS":
                        case "LANGUAGES":
                        case "EXTTRAINING":
                        case "EXTEXPERIENCE":
                        case "REMARKS":
                        case "FILESCV":
                            this.ultraToolbarsManagerNavigation.Tools["btnCV"].SharedProps.Caption = "* " + EmployeeForm_lnk_lnkCVInfo;
                            break;
                        case "COMPETENCES":
                        case "FILESCOMPETENCES":
                        case "DEVELOPMENTPLAN":
                            this.ultraToolbarsManagerNavigation.Tools["btnCompetences"].SharedProps.Caption = "* " + EmployeeForm_lnk_lnkCompetenceInfo;
                            break;
                        case "SALARY":
                        case "FILESSALARY":
                            this.ultraToolbarsManagerNavigation.Tools["btnSalary"].SharedProps.Caption = "* " + EmployeeForm_lnk_lnkSalaryInfo;
                            break;
                        case "COSTS":
                        case "FILESCOSTS":
                            this.ultraToolbarsManagerNavigation.Tools["btnCosts"].SharedProps.Caption = "* " + EmployeeForm_lnk_lnkCostsInfo;
                            break;
                    }
                }
            }

            /// <summary>
            /// Reloads the employee from the database and refreshes the header and title. It
            /// refills just the selected tab and resets the modified markers on the section
            /// buttons. The progress bar moves through 0, 0.15, 0.3, 0.5, 0.7, 0.9 and 1 as the
            /// steps finish. The wait cursor raised at the start is lowered at the end.
            /// </summary>
            public void RefreshData()
            {
                Program.IncWaitCursor();
                Program.SetProgressBarValue(0);
                // The session scope covers only the load. The reloaded object replaces _empleado,
                // looked up by the ID of the current one.
                using (new IntegraDBAccess.Core.NHSession())
                {
                    _empleado = new integradbaccess.DataAccess.Orh_Emp_EmployeeDao().Load(_empleado.ID);
                }
                Program.SetProgressBarValue(0.15);
                SetHeaderData();
                // The window title takes the form "Surname, Name" from the reloaded record.
                this.Text = _empleado.Surname + ", " + _empleado.Name;
                Program.SetProgressBarValue(0.3);
                // Every tab is flagged unloaded first. Only the selected tab is then refilled and
                // flagged loaded, so the Tag shows which tabs hold data from this reload.
                foreach (UltraTab tab in this.ultraTabControl1.Tabs)
                {
                    tab.Tag = TAB_IS_UNLOADED;
                }
                Program.SetProgressBarValue(0.5);
                // Dispatches on the selected tab's key to its fill method. A key not listed fills
                // nothing but is still flagged loaded below.
                switch (this.ultraTabControl1.SelectedTab.Key)
                {
                    case "PERSONALINFO":
                        SetPersonalInfoTabData();
                        break;
                    case "PROFESSIONALINFO":
                        SetProfessionalInfoTabData();
                        break;
                    case "FAMILYINFO":
                        SetFamilyInfoTabData();
                        break;
                    case "QUALIFICATIONS":
                        SetQualificationsTabData();
                        break;
                    case "LANGUAGES":
                        SetLanguagesTabData();
                        break;
                    case "EXTTRAINING":
                        SetExtTrainingTabData();
                        break;
                    case "EXTEXPERIENCE":
                        SetExtExperienceTabData();
                        break;
                    case "REMARKS":
                        SetRemarksData();
                        break;
                    case "JOBHISTORY":
                        SetJobHistoryTabData();
                        break;
                    case "FILESPROFESSIONAL":
                        SetFilesProfessionalTabData();
                        break;
                    case "FILESPERSONAL":
                        SetFilesPersonalTabData();
                        break;
                    case "FILESCV":
                        SetFilesCVTabData();
                        break;
                    case "FILESCOMPETENCES":
                        SetFilesCompetencesTabData();
                        break;
                    case "FILESSALARY":
                        SetFilesSalaryTabData();
                        break;
                    case "CONTRACTS":
                        SetContractsTabData();
                        break;
                    case "COMPETENCES":
                        SetCompetencesTabData();
                        break;
                    case "SALARY":
                        SetSalaryTabData();
                        break;
                    case "COSTS":
                        SetCostsTabData();
                        break;
                    case "FILESCOSTS":
                        SetFilesCostsTabData();
                        break;
                    case "SALARYCHART":
                        // Formatting today as a short date and parsing it back drops the time
                        // part, leaving midnight today. Both steps use the current culture.
                        DateTime d = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                        // The chart range runs from five years before today to three years after.
                        // For example, on 29 February the start becomes 28 February, because
                        // AddYears clamps to the last valid day of a year that has no 29 February.
                        SetSalaryChartTabData(d.AddYears(-5), d.AddYears(3));
                        break;
                    case "COMPETENCESCHART":
                        SetCompetencesChartTabData();                        
                        break;
                    case "DEVELOPMENTPLAN":
                        SetDevelopmentPlanTabData();
                        break;
                }
                Program.SetProgressBarValue(0.7);
                // Only the tab filled above is flagged loaded. All other tabs keep the unloaded
                // flag set earlier.
                this.ultraTabControl1.SelectedTab.Tag = TAB_IS_LOADED;
                SetUnmodified();

                Program.SetProgressBarValue(0.9);

                // Resets all six section button captions to their base texts. This removes any "*
                // " marker added by SetTabNameModified.
                this.ultraToolbarsManagerNavigation.Tools["btnPersonalInfo"].SharedProps.Caption = EmployeeForm_lnk_lnkPersonalInfo;
                this.ultraToolbarsManagerNavigation.Tools["btnProfessionalInfo"].SharedProps.Caption = EmployeeForm_lnk_lnkProfessionalInfo;
                this.ultraToolbarsManagerNavigation.Tools["btnCV"].SharedProps.Caption = EmployeeForm_lnk_lnkCVInfo;
                this.ultraToolbarsManagerNavigation.Tools["btnCompetences"].SharedProps.Caption = EmployeeForm_lnk_lnkCompetenceInfo;
                this.ultraToolbarsManagerNavigation.Tools["btnSalary"].SharedProps.Caption = EmployeeForm_lnk_lnkSalaryInfo;
                this.ultraToolbarsManagerNavigation.Tools["btnCosts"].SharedProps.Caption = EmployeeForm_lnk_lnkCostsInfo;

                Program.SetProgressBarValue(1);
                Program.DecWaitCursor();
            }

            /// <summary>
            /// Shows the form's wrong-data text through NeoMessage with the application name, this
            /// form as owner and a single OK button.
            /// </summary>
            private void DataErrorMessage()
            {
                NeoMessage.Show(3, Program.AppName, "", this.EmployeeForm_str_wrongData, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

            /// <summary>
            /// Closes the form and discards pending changes.
            /// </summary>
            public void CloseFormWithoutSave()
            {
                // The modified flag is cleared before Close. Anything that reads
                // _employeeFormModified while the form closes then sees no pending changes.
                // Dispose releases the form right after.
                _employeeFormModified = false;
                this.Close();
                this.Dispose();
            }

            /// <summary>
            /// Same pattern as the other sections, with PERSONALINFO and FILESPERSONAL. The tab to
            /// select comes from _lastTabSelectedInPersonal.
            /// </summary>
            private void ultraToolbarsManagerNavigation_btnPersonalInfo_Click()
            {
               ultraTabControl1.Tabs["PERSONALINFO"].Visible = true;
               ultraTabControl1.Tabs["FILESPERSONAL"].Visible = true;
               
               ultraTabControl1.Tabs[_lastTabSelectedInPersonal].Selected = true;
               foreach (UltraTab tab in ultraTabControl1.Tabs)
               {
                   if (tab.Key != "PERSONALINFO" && tab.Key != "FILESPERSONAL")
                   {
                       tab.Visible = false;
                   }
               }
            }

            /// <summary>
            /// Shows QUALIFICATIONS, LANGUAGES, EXTEXPERIENCE, REMARKS and FILESCV, then selects
            /// the tab stored in _lastTabSelectedInCV.
            /// </summary>
            private void ultraToolbarsManagerNavigation_btnCV_Click()
            {
                ultraTabControl1.Tabs["QUALIFICATIONS"].Visible = true;
                ultraTabControl1.Tabs["LANGUAGES"].Visible = true;
                ultraTabControl1.Tabs["EXTEXPERIENCE"].Visible = true;
                ultraTabControl1.Tabs["REMARKS"].Visible = true;
                ultraTabControl1.Tabs["FILESCV"].Visible = true;
                ultraTabControl1.Tabs[_lastTabSelectedInCV].Selected = true;
                foreach (UltraTab tab in ultraTabControl1.Tabs)
                {
                    // EXTTRAINING is not in this list, so the loop hides it along with every tab
                    // outside the CV section.
                    if (tab.Key != "QUALIFICATIONS" && 
                        tab.Key != "LANGUAGES" &&
                        tab.Key != "EXTEXPERIENCE" && 
                        tab.Key != "REMARKS" &&
                        tab.Key != "FILESCV")
                    {
                        tab.Visible = false;
                    }
                }
            }
            
            // Métodos para la gestión de eventos del Tool Manager para la navegación entre apartados
            private void ultraToolbarsManagerNavigation_ToolClick(object sender, ToolClickEventArgs e)
            {
                // The tool key identifies which toolbar button was clicked.
                string toolKeyValue = e.Tool.Key;

                // Each of the six section keys maps to its section method. Any other tool key is
                // ignored here.
                switch (toolKeyValue)
                {
                    case "btnPersonalInfo":
                        this.ultraToolbarsManagerNavigation_btnPersonalInfo_Click();
                        break;
                    case "btnCV":
                        this.ultraToolbarsManagerNavigation_btnCV_Click();
                        break;
                    case "btnProfessionalInfo":
                        this.ultraToolbarsManagerNavigation_btnProfessionalInfo_Click();
                        break;
                    case "btnCompetences":
                        this.ultraToolbarsManagerNavigation_btnCompetences_Click();
                        break;
                    case "btnSalary":
                        this.ultraToolbarsManagerNavigation_btnSalary_Click();
                        break;
                    case "btnCosts":
                        this.ultraToolbarsManagerNavigation_btnCosts_Click();
                        break;
                }
            }

            #region
            /// <summary>
            /// Any change to the handicap checkbox marks the header as modified.
            /// </summary>
            private void cbIsHandicapped_CheckedChanged(object sender, EventArgs e)
            {
                SetHeaderInfoModified();
                // Checking the box shows the percentage box and clears its value to null, so every
                // re-check starts empty. Unchecking only hides the box and leaves its value as it
                // was.
                if (cbIsHandicapped.Checked == true)
                {
                    neoNumericBoxHandicapped.Visible = true;
                    neoNumericBoxHandicapped.Value = null;
                }
                else
                {
                    neoNumericBoxHandicapped.Visible = false;
                }
            }
            #endregion

            private void neoNumericBoxHandicapped_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
            {
            }

            /// <summary>
            /// Any key press marks the header as modified, including keys that do not change the
            /// value.
            /// </summary>
            private void neoNumericBoxHandicapped_KeyPressed(object sender, System.Windows.Forms.KeyPressEventArgs e)
            {
                SetHeaderInfoModified();
            }
            /// <summary>
            /// Opens a section by number (1 personal, 2 professional, 3 CV, 4 competences, 5
            /// salary, 6 costs) with the tab given by tabKey. Any other number does nothing. For
            /// example, (3, "LANGUAGES") stores "LANGUAGES" in _lastTabSelectedInCV before the CV
            /// section is shown.
            /// </summary>
            public void ActivateTabAndSection(int section, string tabKey)
            {
                switch (section)
                {
                    case 1: // personal info
                        // The key is stored before the section is activated because the section
                        // method selects whichever tab is stored for that section.
                        _lastTabSelectedInPersonal = tabKey;
                        // If the state button is not checked, it is checked. If it is already
                        // checked, setting Checked would not change its state, so the else branch
                        // calls the section method directly to apply the new tab.
                        if (!((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnPersonalInfo"]).Checked)
                        {
                            ((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnPersonalInfo"]).Checked = true;
                        }
                        else
                        {
                            // Reapplies the personal section so the newly stored tab is selected
                            // even though the button was already checked.
                            ultraToolbarsManagerNavigation_btnPersonalInfo_Click();
                        }
                        break;
                    case 2: // professional info
                        // Same steps as the personal case, using the professional button and its
                        // stored tab field.
                        _lastTabSelectedInProfessional = tabKey;
                        if (!((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnProfessionalInfo"]).Checked)
                        {
                            ((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnProfessionalInfo"]).Checked = true;
                        }
                        else
                        {
                            ultraToolbarsManagerNavigation_btnProfessionalInfo_Click();
                        }
                        break;
                    case 3: // CV
                        // Same steps, using the CV button and _lastTabSelectedInCV.
                        _lastTabSelectedInCV = tabKey;
                        if (!((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnCV"]).Checked)
                        {
                            ((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnCV"]).Checked = true;
                        }
                        else
                        {
                            ultraToolbarsManagerNavigation_btnCV_Click();
                        }
                        break;
                    case 4: // competences
                        // Same steps, using the competences button and its stored tab field.
                        _lastTabSelectedInCompetences = tabKey;
                        if (!((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnCompetences"]).Checked)
                        {
                            ((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnCompetences"]).Checked = true;
                        }
                        else
                        {
                            ultraToolbarsManagerNavigation_btnCompetences_Click();
                        }
                        break;
                    case 5: // salary
                        // Same steps, using the salary button and its stored tab field.
                        _lastTabSelectedInSalary = tabKey;
                        if (!((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnSalary"]).Checked)
                        {
                            ((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnSalary"]).Checked = true;
                        }
                        else
                        {
                            ultraToolbarsManagerNavigation_btnSalary_Click();
                        }
                        break;
                    case 6: // costs
                        // Same steps, using the costs button and its stored tab field.
                        _lastTabSelectedInCosts = tabKey;
                        if (!((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnCosts"]).Checked)
                        {
                            ((StateButtonTool)this.ultraToolbarsManagerNavigation.Tools["btnCosts"]).Checked = true;
                        }
                        else
                        {
                            ultraToolbarsManagerNavigation_btnCosts_Click();
                        }
                        break;
                }
            }
            
            /// <summary>
            /// Shows the Windows shell "Open with" dialog for the given file path through
            /// ShellExecuteEx with the "openas" verb.
            /// </summary>
            private static void OpenAs(string file)
            {
                ShellExecuteInfo info = new ShellExecuteInfo();
                // The structure's Size field must hold its own marshalled size for the shell call
                // to accept it.
                info.Size = Marshal.SizeOf(info);
                info.Verb = "openas";
                info.File = file;
                info.Show = 1;

                // A false return from ShellExecuteEx is turned into a Win32Exception, so callers
                // get an exception instead of a return value.
                if (!ShellExecuteEx(ref info))
                    throw new Win32Exception();
            }

            /// <summary>
            /// Limpiar los recursos que se estén utilizando.
            /// </summary>
            /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
            protected override void Dispose(bool disposing)
            {
                // Components are disposed only on an explicit dispose. Dispose is also reached
                // after Close in CloseFormWithoutSave. The base call always runs so the form
                // itself is released.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
