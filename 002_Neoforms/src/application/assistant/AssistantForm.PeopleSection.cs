/*
 * Fills the people section of the assistant form from one summary query and opens detail lists
 * when its links are clicked. LoadPeopleSection reads a single row from
 * RaldaVoAssistantGetSectionPeopleInfo for the _now date. For each area it hides every status
 * label, shows one state (green, yellow with a count link, or red), picks an icon and computes a
 * completion percentage kept in a form field. Those field values are averaged into the people
 * stage percentage, which is written to a system option when _saveAssistantPercentagesInDB is set.
 * The link handlers each run one query inside an NHSession, show the result in a modal
 * AssistantDetailsForm and, if it closes with Yes, activate the next MDI tab of the MDIMain
 * parent; one further handler shifts the org chart controls when the job description group expands
 * or collapses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabbedMdi;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using Neo.forms;
using Neo.forms.application;
using Neo.forms.application.assistant;
using Neo.Properties;
using Resources = Neo.Properties.Resources;
using Orh_Emp_EmployeeDao=integradbaccess.DataAccess.Orh_Emp_EmployeeDao;
using Gen_SystemOptionDao=integradbaccess.DataAccess.Gen_SystemOptionDao;
using Assistant=IntegraDBAccess.DataAccess.calneren.Assistant;
namespace Neo.forms.application.assistant
{
    public partial class AssistantForm: Form
    {
        /// <summary>QuickGuide 1.2 Retrieve represents the Work Centers Without Employees query</summary>
        private void lnkPeopleWorkCenter2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataTable ret = null;
            // type and help are handed unchanged to AssistantDetailsForm together with the rows;
            // this handler uses 1 and the personal-information key.
            int type = 1;
            string help = "PERSONALINFO";
            using (new NHSession()) // Dont remove this block it has side effect to intialize the connections.
            {
                // The result is read into a local so it can still be used after the session block
                // has been disposed.
                ret = new Assistant().I_RaldaVoAssistant_GetWorkCentersWithoutEmployees();
            }
            // Only a null result skips the dialog; an empty table still opens it.
            if (ret != null)
            {
                AssistantDetailsForm detailsForm = new AssistantDetailsForm(AssistantDetailsForm.Type.WorkCenter, ret, type, help);
                // ShowDialog blocks until the details form closes, and only a Yes result moves the
                // user on.
                if (detailsForm.ShowDialog() == DialogResult.Yes)
                {
                    // ParentForm must be an MDIMain for this cast to succeed; TabFromForm then
                    // finds the tab that hosts this assistant in its tabbed MDI manager.
                    MdiTab currentTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
                    MdiTab nextTab = currentTab.GetNextTab(false);
                    // When GetNextTab yields null no tab is activated and the assistant stays in
                    // front.
                    if (nextTab != null) nextTab.Activate();
                }
            }
        }

        /// <summary>QuickGuide 1.2 Retrieve represents the EmployeesFinishContractSoon query</summary>
        private void lnkPeopleInfo_Contract_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataTable ret = null;
            // This handler passes 2 and the contracts help key, and opens the details form with
            // the Employees kind instead of WorkCenter.
            int type = 2;
            string help = "CONTRACTS";
            using (new NHSession()) // Dont remove this block it has side effect to intialize the connections.
            {
                // The window runs from _now to 30 days after it, so with _now at day 0 the query
                // covers employees whose contract ends by day 30.
                ret = new Assistant().RaldaVoAssistant_GetEmployeesFinishContractSoon(this._now, this._now.AddDays(30));
            }
            if (ret != null)
            {
                AssistantDetailsForm detailsForm = new AssistantDetailsForm(AssistantDetailsForm.Type.Employees, ret, type, help);
                // The same Yes-then-next-tab step as the work center handler follows the dialog.
                if (detailsForm.ShowDialog() == DialogResult.Yes)
                {
                    MdiTab currentTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
                    MdiTab nextTab = currentTab.GetNextTab(false);
                    if (nextTab != null) nextTab.Activate();
                }
            }
        }

        /// <summary>Loads the PeopleSection status.</summary>
        public void LoadPeopleSection()
        {
            DataTable ret = null;
            using (new NHSession()) // Dont remove this block it has side effect to intialize the connections.
            {
                // The summary query takes _now, the same reference date the contract link handler
                // uses as its window start.
                ret = new Assistant().RaldaVoAssistantGetSectionPeopleInfo(this._now);
            }
            // Only a result with exactly one row is used; a null, empty or multi-row result leaves
            // every label and percentage field as an earlier call left it.
            if (ret != null && ret.Rows.Count == 1)
            {
                // The active count is kept in a field because every later area tests it to choose
                // between the red no-employees state and a computed percentage.
                this._numEmpsACTIVE = Convert.ToInt32(ret.Rows[0]["numActiveEmps"].ToString());
                // Each label text is a template in which the $1 marker is replaced by the value
                // from the row.
                this.lblPeopleStatusActive.Text = AssistantForm_lbl_lblPeopleStatusActive.Replace("$1", this._numEmpsACTIVE.ToString());
                this.lblPeopleStatusHistoric.Text = AssistantForm_lbl_lblPeopleStatusHistoric.Replace("$1", ret.Rows[0]["numHistoricEmps"].ToString());
                this.lblPeopleStatusWorkCenters.Text = AssistantForm_lbl_lblPeopleStatusWorkCenters.Replace("$1", ret.Rows[0]["numWorkCenters"].ToString());
                // This count sets both the contract link text and whether the link, its two labels
                // and the info group box are shown.
                int numEmpsWIthContractSoon = Convert.ToInt32(ret.Rows[0]["numEmpsFinishContractIn30Days"].ToString());
                this.lnkPeopleInfo_Contract.Text = AssistantForm_lnkPeopleInfo_Contract.Replace("$1", numEmpsWIthContractSoon.ToString());
                this.lnkPeopleInfo_Contract.Visible = numEmpsWIthContractSoon > 0;
                this.lblPeopleInfo_Contract1.Visible = numEmpsWIthContractSoon > 0;
                this.lblPeopleInfo_Contract2.Visible = numEmpsWIthContractSoon > 0;
                // With a count of 0 the whole group box is hidden, so no zero-count contract
                // notice appears.
                if (numEmpsWIthContractSoon > 0)
                    this.ultraGroupBoxPeopleInfo.Visible = true;
                else
                    this.ultraGroupBoxPeopleInfo.Visible = false;

                //2.1 PERSONAL INFORMATION
                Point pWarning = this.lnkPeoplePersonal.Location;
                // The green and red labels are moved onto the link's position so that whichever
                // single state is shown appears in the same place.
                this.lblPeoplePersonal_Green.Location = pWarning;
                this.lblPeoplePersonal_Red.Location = pWarning;
                // Everything is hidden first, so a repeated load never leaves a previous state
                // visible beside the new one.
                this.lblPeoplePersonal_Green.Visible = false;
                this.lnkPeoplePersonal.Visible = false;
                this.lblPeoplePersonal_Yellow1.Visible = false;
                this.lblPeoplePersonal_Yellow2.Visible = false;
                this.lblPeoplePersonal_Red.Visible = false;

                // With no active employees the area is red at 0%; otherwise the number of
                // employees with incomplete personal data decides between green and yellow.
                if (this._numEmpsACTIVE > 0)
                {
                    int n = Convert.ToInt32(ret.Rows[0]["numEmpsPersonalDataNotCompleted"].ToString());
                    if (n == 0)
                    {
                        this.lblPeoplePersonal_Green.Visible = true;
                        this.pictureBoxPeoplePersonal.Image = Resources.check2;
                        // The green case sets 100 directly instead of reading a percentage from
                        // the row.
                        this._peoplePersonalDataPercentage = 100;
                        this.lblPeoplePersonal_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", this._peoplePersonalDataPercentage.ToString());
                    }
                    else
                    {
                        // The yellow case shows the link and both yellow labels, with the link
                        // text carrying the incomplete count.
                        this.lnkPeoplePersonal.Visible = true;
                        this.lblPeoplePersonal_Yellow1.Visible = true;
                        this.lblPeoplePersonal_Yellow2.Visible = true;
                        this.lnkPeoplePersonal.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", n.ToString());
                        this.pictureBoxPeoplePersonal.Image = Resources._16_DIAMOND_YELLOW;
                        // Here the percentage comes from the query's field-completion value rather
                        // than from employee counts, unlike the salary, cost and contract areas.
                        this._peoplePersonalDataPercentage = Convert.ToInt32(ret.Rows[0]["personalDataFieldsCompletePercentage"]);
                        this.lblPeoplePersonal_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", this._peoplePersonalDataPercentage.ToString());
                    }
                }
                else
                {
                    // The red label text uses a literal 0 and the field is set to match.
                    this.lblPeoplePersonal_Red.Visible = true;
                    this.pictureBoxPeoplePersonal.Image = Resources._16_SQUARE_RED;
                    this.lblPeoplePersonal_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", "0");
                    this._peoplePersonalDataPercentage = 0;
                }
                // The label colour depends only on the final percentage, through
                // GetColorForPercentage.
                this.lblPeoplePersonal_Percentage.ForeColor = GetColorForPercentage(_peoplePersonalDataPercentage);


                //2.2 ADMINISTRATIVE DATA
                pWarning = this.lnkPeopleAdministrative.Location;
                // Administrative and contract rows are laid out the same way as personal data,
                // each placed at its own link position.
                Point point2 = this.lnkPeopleContracts.Location;
                this.lblPeopleAdministrative_RedNoEmps.Location = pWarning;
                this.lblPeopleAdministrative_Green.Location = pWarning;
                this.lblPeopleAdministrative_Red.Location = pWarning;
                this.lblPeopleAdministrative_RedNoEmps.Visible = false;
                this.lblPeopleAdministrative_Green.Visible = false;
                this.lblPeopleAdministrative_Red.Visible = false;
                // lnkLabelConfig1 is hidden with the rest and is shown again only when the
                // administrative items option is unset.
                this.lnkLabelConfig1.Visible = false;
                this.lnkPeopleAdministrative.Visible = false;
                this.lblPeopleAdministrative_Yellow1.Visible = false;
                this.lblPeopleAdministrative_Yellow2.Visible = false;

                this.lblPeopleContracts_RedNoEmps.Location = point2;
                this.lblPeopleContracts_Green.Location = point2;
                this.lblPeopleContracts_Red.Location = point2;
                this.lblPeopleContracts_RedNoEmps.Visible = false;
                this.lblPeopleContracts_Green.Visible = false;
                this.lblPeopleContracts_Red.Visible = false;
                this.lnkLabelConfig2.Visible = false;
                this.lnkPeopleContracts.Visible = false;
                this.lblPeopleContracts_Yellow1.Visible = false;
                this.lblPeopleContracts_Yellow2.Visible = false;

                // The flag is parsed from its string form, so the column must hold text that
                // Boolean parsing accepts, such as True or False.
                bool okAdmItems = Convert.ToBoolean(ret.Rows[0]["administrativeAdministrationItemsOK"].ToString());

                int percentage = 0;
                //admItems general option not seleceted
                if (!okAdmItems)
                {
                    // When the administrative items option is unset the row turns red with the
                    // configuration link, yet the percentage still takes the query's professional
                    // field-completion value instead of 0.
                    this.lblPeopleAdministrative_Red.Visible = true;
                    this.lnkLabelConfig1.Visible = true;
                    this.pictureBoxPeopleAdministrative.Image = Resources._16_SQUARE_RED;

                    percentage = Convert.ToInt32(ret.Rows[0]["professionalDataFieldsCompletePercentage"]);
                }
                else
                {
                    // Otherwise the usual three-way choice applies: no active employees gives red
                    // and 0, none incomplete gives green and 100, and some incomplete gives yellow
                    // with the query's completion value.
                    if (this._numEmpsACTIVE > 0)
                    {
                        int numEmpsIncomplete = Convert.ToInt32(ret.Rows[0]["numEmpsProfessionalDataNotCompleted"].ToString());
                        if (numEmpsIncomplete == 0)
                        {
                            this.lblPeopleAdministrative_Green.Visible = true;
                            this.pictureBoxPeopleAdministrative.Image = Resources.check2;

                            percentage = 100;
                        }
                        else
                        {
                            this.lnkPeopleAdministrative.Visible = true;
                            this.lblPeopleAdministrative_Yellow1.Visible = true;
                            this.lblPeopleAdministrative_Yellow2.Visible = true;
                            this.lnkPeopleAdministrative.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", numEmpsIncomplete.ToString());
                            this.pictureBoxPeopleAdministrative.Image = Resources._16_DIAMOND_YELLOW;

                            percentage = Convert.ToInt32(ret.Rows[0]["professionalDataFieldsCompletePercentage"]);
                        }
                    }
                    else
                    {
                        this.lblPeopleAdministrative_RedNoEmps.Visible = true;
                        this.pictureBoxPeopleAdministrative.Image = Resources._16_SQUARE_RED;

                        percentage = 0;
                    }
                }

                // Contracts use their own option flag, and an unset option forces 0, unlike the
                // administrative case above.
                bool okAdmItemsContracts = Convert.ToBoolean(ret.Rows[0]["admItemsContractsOK"].ToString());
                int percentageContracts = 0;
                if (!okAdmItemsContracts)
                {
                    this.lblPeopleContracts_Red.Visible = true;
                    this.lnkLabelConfig2.Visible = true;
                    this.pictureBoxContracts.Image = Resources._16_SQUARE_RED;
                    percentageContracts = 0;
                }
                else
                {
                    if (this._numEmpsACTIVE > 0)
                    {
                        // Here the count of active employees without a contract drives both the
                        // link text and the computed share.
                        int numEmpsWithoutContract = Convert.ToInt32(ret.Rows[0]["numEmpsWithoutContract"].ToString());
                        if (numEmpsWithoutContract == 0)
                        {
                            this.lblPeopleContracts_Green.Visible = true;
                            this.pictureBoxContracts.Image = Resources.check2;
                            percentageContracts = 100;
                        }
                        else
                        {
                            this.lnkPeopleContracts.Visible = true;
                            this.lblPeopleContracts_Yellow1.Visible = true;
                            this.lblPeopleContracts_Yellow2.Visible = true;
                            this.lnkPeopleContracts.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", numEmpsWithoutContract.ToString());
                            this.pictureBoxContracts.Image = Resources._16_DIAMOND_YELLOW;
                            // This is the share of active employees that have a contract,
                            // truncated: 8 active and 3 without gives (8 - 3) / 8.0 * 100 = 62.5,
                            // stored as 62. The double conversion keeps the division from being
                            // integer division, which would give 0.
                            percentageContracts = (int)(((this._numEmpsACTIVE - numEmpsWithoutContract) / Convert.ToDouble(this._numEmpsACTIVE)) * 100);
                        }
                    }
                    else
                    {
                        // With the option set but no active employees the row shows the
                        // no-employees red label rather than the configuration one.
                        this.lblPeopleContracts_RedNoEmps.Visible = true;
                        this.pictureBoxContracts.Image = Resources._16_SQUARE_RED;
                        percentageContracts = 0;
                    }
                }

                // Professional data is the integer mean of the administrative and contract
                // percentages, so 62 and 81 give 143 / 2 = 71.
                this._peopleProfessionalDataPercentage = (percentage + percentageContracts) / 2;
                this.lblPeopleProfessional_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", this._peopleProfessionalDataPercentage.ToString());
                this.lblPeopleProfessional_Percentage.ForeColor = GetColorForPercentage(_peopleProfessionalDataPercentage);



                //2.3 CURICULUM VITAE
                pWarning = this.lnkPeopleQualifications.Location;
                point2 = this.lnkPeopleLanguages.Location;
                Point point3 = this.lnkPeopleExperience.Location;
                // The qualifications, languages and experience rows are each reset the same way
                // before any state is chosen.
                this.lblPeopleQualifications_RedNoEmps.Location = pWarning;
                this.lblPeopleQualifications_Green.Location = pWarning;
                this.lblPeopleQualifications_Red.Location = pWarning;
                this.lblPeopleQualifications_RedNoEmps.Visible = false;
                this.lblPeopleQualifications_Green.Visible = false;
                this.lblPeopleQualifications_Red.Visible = false;
                this.lnkLabelConfig3.Visible = false;
                this.lnkPeopleQualifications.Visible = false;
                this.lblPeopleQualifications_Yellow1.Visible = false;
                this.lblPeopleQualifications_Yellow2.Visible = false;

                this.lblPeopleLanguages_RedNoEmps.Location = point2;
                this.lblPeopleLanguages_Green.Location = point2;
                this.lblPeopleLanguages_Red.Location = point2;
                this.lblPeopleLanguages_RedNoEmps.Visible = false;
                this.lblPeopleLanguages_Green.Visible = false;
                this.lblPeopleLanguages_Red.Visible = false;
                this.lnkPeopleLanguages.Visible = false;
                this.lblPeopleLanguages_Yellow1.Visible = false;
                this.lblPeopleLanguages_Yellow2.Visible = false;

                this.lblPeopleExperience_RedNoEmps.Location = point3;
                this.lblPeopleExperience_Green.Location = point3;
                this.lblPeopleExperience_Red.Location = point3;
                this.lblPeopleExperience_RedNoEmps.Visible = false;
                this.lblPeopleExperience_Green.Visible = false;
                this.lblPeopleExperience_Red.Visible = false;
                this.lnkLabelConfig4.Visible = false;
                this.lnkPeopleExperience.Visible = false;
                this.lblPeopleExperience_Yellow1.Visible = false;
                this.lblPeopleExperience_Yellow2.Visible = false;

                //Qualifications
                bool okAdmItemsQualifications = Convert.ToBoolean(ret.Rows[0]["admItemsQualificationOK"].ToString());
                // percentage2 holds the qualifications score and percentage3 the experience score,
                // and both feed the CV mean below.
                int percentage2 = 0;
                
                //QualificationsItems general option not seleceted
                if (!okAdmItemsQualifications)
                {
                    // An unset qualifications option shows red with lnkLabelConfig3 and scores 0.
                    this.lblPeopleQualifications_Red.Visible = true;
                    this.lnkLabelConfig3.Visible = true;
                    this.pictureBoxPeopleQualifications.Image = Resources._16_SQUARE_RED;
                    percentage2 = 0;
                }
                else
                {
                    if (this._numEmpsACTIVE > 0)
                    {
                        int numEmpsWithoutqualifications = Convert.ToInt32(ret.Rows[0]["numEmpsWithoutQualification"].ToString());
                        if (numEmpsWithoutqualifications == 0)
                        {
                            this.lblPeopleQualifications_Green.Visible = true;
                            this.pictureBoxPeopleQualifications.Image = Resources.check2;
                            percentage2 = 100;
                        }
                        else
                        {
                            this.lnkPeopleQualifications.Visible = true;
                            this.lblPeopleQualifications_Yellow1.Visible = true;
                            this.lblPeopleQualifications_Yellow2.Visible = true;
                            this.lnkPeopleQualifications.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", numEmpsWithoutqualifications.ToString());
                            this.pictureBoxPeopleQualifications.Image = Resources._16_DIAMOND_YELLOW;
                            // With 12 active and 4 without qualifications this gives 8 / 12.0 *
                            // 100 = 66.67, truncated to 66.
                            percentage2 = (int)(((this._numEmpsACTIVE - numEmpsWithoutqualifications) / Convert.ToDouble(this._numEmpsACTIVE)) * 100);
                        }
                    }
                    else
                    {
                        this.lblPeopleQualifications_RedNoEmps.Visible = true;
                        this.pictureBoxPeopleQualifications.Image = Resources._16_SQUARE_RED;
                        percentage2 = 0;
                    }
                }

                //Extraprofessional experience

                bool okAdmItemsExpExtra = Convert.ToBoolean(ret.Rows[0]["admItemsExtExpOK"].ToString());
                int percentage3 = 0;
                // Experience follows the same flag, count and share pattern as qualifications,
                // using its own option and count columns.
                if (!okAdmItemsExpExtra)
                {
                    this.lblPeopleExperience_Red.Visible = true;
                    this.lnkLabelConfig4.Visible = true;
                    this.pictureBoxPeopleExperience.Image = Resources._16_SQUARE_RED;
                    percentage3 = 0;
                }
                else
                {
                    if (this._numEmpsACTIVE > 0)
                    {
                        int numEmpsWithoutExpExtra = Convert.ToInt32(ret.Rows[0]["numEmpsWithoutExtExp"].ToString());
                        if (numEmpsWithoutExpExtra == 0)
                        {
                            this.lblPeopleExperience_Green.Visible = true;
                            this.pictureBoxPeopleExperience.Image = Resources.check2;
                            percentage3 = 100;
                        }
                        else
                        {
                            this.lnkPeopleExperience.Visible = true;
                            this.lblPeopleExperience_Yellow1.Visible = true;
                            this.lblPeopleExperience_Yellow2.Visible = true;
                            this.lnkPeopleExperience.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", numEmpsWithoutExpExtra.ToString());
                            this.pictureBoxPeopleExperience.Image = Resources._16_DIAMOND_YELLOW;
                            // With 10 active and 1 without experience this gives 9 / 10.0 * 100 =
                            // 90.
                            percentage3 = (int)(((this._numEmpsACTIVE - numEmpsWithoutExpExtra) / Convert.ToDouble(this._numEmpsACTIVE)) * 100);
                        }
                    }
                    else
                    {
                        this.lblPeopleExperience_RedNoEmps.Visible = true;
                        this.lnkLabelConfig4.Visible = false;
                        this.pictureBoxPeopleExperience.Image = Resources._16_SQUARE_RED;
                        percentage3 = 0;
                    }
                }

                // The CV score is the integer mean of the two scores, for example 66 and 100 give
                // 83.
                this._peopleCVPercentage = (percentage2 + percentage3) / 2;

                this.lblPeopleCV_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", this._peopleCVPercentage.ToString());
                this.lblPeopleCV_Percentage.ForeColor = GetColorForPercentage(_peopleCVPercentage);

                //2.4 SALARY
                pWarning = this.lnkPeopleSalary.Location;
                this.lblPeopleSalary_Green.Location = pWarning;
                this.lblPeopleSalary_Red.Location = pWarning;
                this.lblPeopleSalary_Green.Visible = false;
                this.lblPeopleSalary_Red.Visible = false;
                this.lnkPeopleSalary.Visible = false;
                this.lblPeopleSalary_Yellow1.Visible = false;
                this.lblPeopleSalary_Yellow2.Visible = false;

                // Salary has no option flag; its state depends only on the active count and on the
                // number of employees without a salary.
                if (this._numEmpsACTIVE > 0)
                {
                    int num = Convert.ToInt32(ret.Rows[0]["numEmpsWithoutSalary"].ToString());
                    if (num == 0)
                    {
                        this.lblPeopleSalary_Green.Visible = true;
                        this.pictureBoxPeopleSalary.Image = Resources.check2;
                        this._peopleSalaryPercentage = 100;
                    }
                    else
                    {
                        this.lnkPeopleSalary.Visible = true;
                        this.lblPeopleSalary_Yellow1.Visible = true;
                        this.lblPeopleSalary_Yellow2.Visible = true;
                        this.lnkPeopleSalary.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", num.ToString());
                        this.pictureBoxPeopleSalary.Image = Resources._16_DIAMOND_YELLOW;
                        // The share is stored straight into the field, so 20 active and 5 without
                        // a salary gives 15 / 20.0 * 100 = 75.
                        this._peopleSalaryPercentage = (int)(((this._numEmpsACTIVE - num) / Convert.ToDouble(this._numEmpsACTIVE)) * 100);
                    }
                }
                else
                {
                    this.lblPeopleSalary_Red.Visible = true;
                    this.pictureBoxPeopleSalary.Image = Resources._16_SQUARE_RED;
                    this._peopleSalaryPercentage = 0;
                }

                // Text and colour are set after the branches so that all three states end with the
                // same label update.
                this.lblPeopleSalary_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", this._peopleSalaryPercentage.ToString());
                this.lblPeopleSalary_Percentage.ForeColor = GetColorForPercentage(_peopleSalaryPercentage);



                //2.5 COST CENTERS
                pWarning = this.lnkPeopleCosts.Location;
                this.lblPeopleCosts_Green.Location = pWarning;
                this.lblPeopleCosts_Red.Location = pWarning;
                this.lblPeopleCosts_Green.Visible = false;
                this.lblPeopleCosts_Red.Visible = false;
                this.lnkPeopleCosts.Visible = false;
                this.lblPeopleCosts_Yellow1.Visible = false;
                this.lblPeopleCosts_Yellow2.Visible = false;

                // Cost centres follow the same flagless pattern as salary.
                if (this._numEmpsACTIVE > 0)
                {
                    int numEmpsWithoutCosts = Convert.ToInt32(ret.Rows[0]["numEmpsWithoutCosts"].ToString());
                    if (numEmpsWithoutCosts == 0)
                    {
                        this.lblPeopleCosts_Green.Visible = true;
                        this.pictureBoxPeopleCosts.Image = Resources.check2;
                        this._peopleCostsPercentage = 100;
                    }
                    else
                    {
                        this.lnkPeopleCosts.Visible = true;
                        this.lblPeopleCosts_Yellow1.Visible = true;
                        this.lblPeopleCosts_Yellow2.Visible = true;
                        this.lnkPeopleCosts.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", numEmpsWithoutCosts.ToString());
                        this.pictureBoxPeopleCosts.Image = Resources._16_DIAMOND_YELLOW;
                        // With 15 active and 1 without a cost centre this gives 14 / 15.0 * 100 =
                        // 93.33, truncated to 93.
                        this._peopleCostsPercentage = (int)(((this._numEmpsACTIVE - numEmpsWithoutCosts) / Convert.ToDouble(this._numEmpsACTIVE)) * 100);
                    }
                }
                else
                {
                    this.lblPeopleCosts_Red.Visible = true;
                    this.pictureBoxPeopleCosts.Image = Resources._16_SQUARE_RED;
                    this._peopleCostsPercentage = 0;
                }
                this.lblPeopleCosts_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", this._peopleCostsPercentage.ToString());
                this.lblPeopleCosts_Percentage.ForeColor = GetColorForPercentage(_peopleCostsPercentage);


                //2.6 WORK CENTERS
                pWarning = this.lnkPeopleWorkCenter1.Location;
                point2 = this.lnkPeopleWorkCenter2.Location;
                // Option 1 uses the first link's position for its red, green and no-employees
                // labels, and option 2 uses the second link's position for its green label.
                this.lblPeopleWorkCenter_Red.Location = pWarning;
                this.lblPeopleWorkCenter_Option1_Green.Location = pWarning;
                this.lblPeopleWorkCenter_RedNoEmps.Location = pWarning;

                this.lblPeopleWorkCenter_Red.Visible = false;
                this.lnkLabelConfig5.Visible = false;
                this.lblPeopleWorkCenter_Option1_Green.Visible = false;
                this.lblPeopleWorkCenter_Option1_Yellow.Visible = false;
                this.lblPeopleWorkCenter_RedNoEmps.Visible = false;
                this.lnkPeopleWorkCenter1.Visible = false;

                this.lblPeopleWorkCenter_Option2_Green.Location = point2;
                this.lblPeopleWorkCenter_Option2_Green.Visible = false;
                this.lblPeopleWorkCenter_Option2_Yellow.Visible = false;
                this.lblPeopleWorkCenter_RedNoEmps.Visible = false;
                this.lnkPeopleWorkCenter2.Visible = false;

                // The second picture box stays hidden unless option 2 receives a status, which
                // needs the work center option set and at least one active employee.
                this.pictureBoxWorkCenter2.Visible = false;

                bool okAdmItemsWorkCenter = Convert.ToBoolean(ret.Rows[0]["admItemsWorkCenterOK"].ToString());
                int percentage4 = 0;

                //admItems general option not seleceted
                if (!okAdmItemsWorkCenter)
                {
                    // With the option unset the percentage field and label are written here,
                    // because the averaging step further down lies inside the else branch.
                    this.lblPeopleWorkCenter_Red.Visible = true;
                    this.lnkLabelConfig5.Visible = true;
                    this.pictureBoxWorkCenter1.Image = Resources._16_SQUARE_RED;
                    percentage4 = 0;
                    this._peopleWorkCenterPercentage = 0;
                    this.lblPeopleWorkCenter_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", "0");
                    this.lblPeopleWorkCenter_Percentage.ForeColor = GetColorForPercentage(_peopleWorkCenterPercentage);
                }
                else
                {
                    if (this._numEmpsACTIVE > 0)
                    {
                        // Option 1 counts active employees without a work center, scored against
                        // the active count.
                        int numEmpsWithoutWorkCenter = Convert.ToInt32(ret.Rows[0]["numEmpsWithoutWorkCenter"].ToString());
                        if (numEmpsWithoutWorkCenter == 0)
                        {
                            this.lblPeopleWorkCenter_Option1_Green.Visible = true;
                            this.pictureBoxWorkCenter1.Image = Resources.check2;
                            percentage4 = 100;
                        }
                        else
                        {
                            this.lnkPeopleWorkCenter1.Visible = true;
                            this.lblPeopleWorkCenter_Option1_Yellow.Visible = true;
                            this.lnkPeopleWorkCenter1.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", numEmpsWithoutWorkCenter.ToString());
                            this.pictureBoxWorkCenter1.Image = Resources._16_DIAMOND_YELLOW;
                            // With 20 active and 4 without a work center this gives 16 / 20.0 *
                            // 100 = 80.
                            percentage4 = (int)(((this._numEmpsACTIVE - numEmpsWithoutWorkCenter) / Convert.ToDouble(this._numEmpsACTIVE)) * 100);
                        }
                    }
                    else
                    {
                        this.lblPeopleWorkCenter_RedNoEmps.Visible = true;
                        this.pictureBoxWorkCenter1.Image = Resources._16_SQUARE_RED;
                        percentage4 = 0;
                    }


                    // percentage5 stays 0 and option 2 shows nothing when there are no active
                    // employees, so together with percentage4 = 0 the area mean is 0.
                    int percentage5 = 0;
                    if (this._numEmpsACTIVE > 0)
                    {
                        // Option 2 counts work centres without employees and is scored against the
                        // row's total work centre count instead of the active employee count.
                        int numWorkCentersWithoutEmps = Convert.ToInt32(ret.Rows[0]["numWorkCentersWithoutEmps"].ToString());
                        if (numWorkCentersWithoutEmps == 0)
                        {
                            this.lblPeopleWorkCenter_Option2_Green.Visible = true;
                            this.pictureBoxWorkCenter2.Visible = true;
                            this.pictureBoxWorkCenter2.Image = Resources.check2;
                            percentage5 = 100;
                        }
                        else
                        {
                            this.lnkPeopleWorkCenter2.Visible = true;
                            this.lblPeopleWorkCenter_Option2_Yellow.Visible = true;
                            // This link uses the work centre count template rather than the people
                            // count template.
                            this.lnkPeopleWorkCenter2.Text = AssistantForm_lbl_lblNumWorkCenters.Replace("$1", numWorkCentersWithoutEmps.ToString());
                            this.pictureBoxWorkCenter2.Visible = true;
                            this.pictureBoxWorkCenter2.Image = Resources._16_DIAMOND_YELLOW;
                            // This is the share of work centres that have employees, truncated.
                            // With 10 work centres and 3 empty centres this gives
                            // (10 - 3) / 10 * 100 = 70. A negative result is raised to 0 below.
                            percentage5 = (int)(((Convert.ToInt32(ret.Rows[0]["numWorkCenters"].ToString()) - numWorkCentersWithoutEmps) / Convert.ToDouble(ret.Rows[0]["numWorkCenters"].ToString())) * 100);
                            if (percentage5 < 0)
                            {
                                percentage5 = 0;
                            }
                        }
                    }

                    // The work center score is the integer mean of both options, so 80 and 70 give
                    // 75.
                    this._peopleWorkCenterPercentage = (percentage4 + percentage5) / 2;
                    this.lblPeopleWorkCenter_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", this._peopleWorkCenterPercentage.ToString());
                    this.lblPeopleWorkCenter_Percentage.ForeColor = GetColorForPercentage(_peopleWorkCenterPercentage);
                }

                //People Stage Percentage
                int percentage6 = (this._peoplePersonalDataPercentage + this._peopleProfessionalDataPercentage + this._peopleCVPercentage + this._peopleSalaryPercentage + this._peopleCostsPercentage + this._peopleWorkCenterPercentage) / 6;
                // The stage percentage is the integer mean of the six area fields, each of which
                // is set on every path above: 100, 71, 83, 75, 93 and 75 sum to 497, and 497 / 6
                // gives 82.
                this.lblHeaderPeople_Percentage.Text = AssistantForm_lbl_lblPercentage.Replace("$1", percentage6.ToString());

                // The value is saved only when _saveAssistantPercentagesInDB is true; otherwise it
                // only appears on the form header.
                if (_saveAssistantPercentagesInDB == true)
                {
                
                    //Save the people stage percentage in the system options
                    using (new NHSession()) // Dont remove this block it has side effect to intialize the connections.
                    {
                        // The option is loaded by its fixed key, its Value is replaced by the
                        // percentage as text and it is written back through a second DAO instance
                        // within the same session.
                        var peoplePercentageOption = new Gen_SystemOptionDao().Load("CALNEREN_DALBETRO_PEOPLESTAGEPERCENTAGE");
                        peoplePercentageOption.Value = percentage6.ToString();
                        new Gen_SystemOptionDao().Update(peoplePercentageOption);
                    }
                }
            }
        }

        /// <summary>Moves the controls below the job description group when it is expanded or collapsed</summary>
        private void expgbJobDescription_ExpandedStateChanged(object sender, EventArgs e)
        {
            // The shift is the expanded height less 20, so with an expanded height of 120 the org
            // chart controls move by 100 pixels.
            int expandedHeight = this.expgbJobDescription.ExpandedSize.Height - 20; //Difference between both

            // This label is placed 60 pixels left of and 10 above the create link on every toggle,
            // whichever the direction.
            this.lblJob2_1Number.Location = new Point(this.lnkJobCreateDirectly.Location.X - 60, this.lnkJobCreateDirectly.Location.Y - 10);

            // Collapsing moves the three org chart controls up by the shift and expanding moves
            // them down by the same amount, so a collapse followed by an expand returns them to
            // their place as long as ExpandedSize has not changed.
            if (!this.expgbJobDescription.Expanded)
            {
                //If we have NOT expanded one of the levels, which means the expander is SHRIK, what means we need to ADD the extra space to the OrgChart
                this.expgbOrgChart.Location = new Point(this.expgbOrgChart.Location.X, this.expgbOrgChart.Location.Y - expandedHeight);
                this.lblJob2_3Number.Location = new Point(this.lblJob2_3Number.Location.X, this.lblJob2_3Number.Location.Y - expandedHeight);
                this.lblJobOrgChart_Percentage.Location = new Point(this.lblJobOrgChart_Percentage.Location.X, this.lblJobOrgChart_Percentage.Location.Y - expandedHeight);
            }
            else
            {
                //If we have expanded the level, which means the expander is EXPANDED so we have anough space, so make shrink the OrgChart space
                this.expgbOrgChart.Location = new Point(this.expgbOrgChart.Location.X, this.expgbOrgChart.Location.Y + expandedHeight);
                this.lblJob2_3Number.Location = new Point(this.lblJob2_3Number.Location.X, this.lblJob2_3Number.Location.Y + expandedHeight);
                this.lblJobOrgChart_Percentage.Location = new Point(this.lblJobOrgChart_Percentage.Location.X, this.lblJobOrgChart_Percentage.Location.Y + expandedHeight);
            }
        }

        /// <summary>QuickGuide 3.1 Retrieve represents the JobsWithoutMission query</summary>
        private void lnkJobMission_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataTable ret = null;
            // Both job handlers pass 0 and an empty help string, and open the details form with
            // the Jobs kind.
            int type = 0;
            string help = "";
            using (new NHSession()) // Dont remove this block it has side effect to intialize the connections.
            {
                // This query takes no parameters, unlike the contract query, which is bounded by
                // _now.
                ret = new Assistant().RaldaVoAssistant_GetJobsWithoutMission();
            }
            if (ret != null)
            {
                AssistantDetailsForm detailsForm = new AssistantDetailsForm(AssistantDetailsForm.Type.Jobs, ret, type, help);
                if (detailsForm.ShowDialog() == DialogResult.Yes)
                {
                    MdiTab currentTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
                    MdiTab nextTab = currentTab.GetNextTab(false);
                    if (nextTab != null) nextTab.Activate();
                }
            }
        }

        /// <summary>QuickGuide 3.1 Retrieve represents the JobsWithoutResponsabilities query</summary>
        private void lnkJobResponsability_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataTable ret = null;
            int type = 0;
            string help = "";
            using (new NHSession()) // Dont remove this block it has side effect to intialize the connections.
            {
                // The responsibilities query follows the same session, dialog and next-tab steps
                // as the mission handler.
                ret = new Assistant().RaldaVoAssistant_GetJobsWithoutResponsabilities();
            }
            if (ret != null)
            {
                AssistantDetailsForm detailsForm = new AssistantDetailsForm(AssistantDetailsForm.Type.Jobs, ret, type, help);
                if (detailsForm.ShowDialog() == DialogResult.Yes)
                {
                    MdiTab currentTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
                    MdiTab nextTab = currentTab.GetNextTab(false);
                    if (nextTab != null) nextTab.Activate();
                }
            }
        }

        /// <summary> QuickGuide 3.4 Retrieve represents the unassigned active employees query</summary>
        private void lnkJobOrgChart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
            // This handler works with a list of employee domain objects instead of a DataTable and
            // uses the constructor overload that takes only that list.
            List<Orh_Emp_Employee> ret = null;
            
            using (new NHSession()) // Dont remove this block it has side effect to intialize the connections.
            {
                // The DAO call runs inside the session block like the assistant queries, and the
                // list is used after the block ends.
                ret = new Orh_Emp_EmployeeDao().GetAllUnassignedActiveEmployees();
            }

            // Only a null list skips the dialog; an empty list still opens it.
            if (ret != null)
            {
                AssistantDetailsForm detailsForm = new AssistantDetailsForm(ret);
                if (detailsForm.ShowDialog() == DialogResult.Yes)
                {
                    MdiTab currentTab = ((MDIMain)this.ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
                    MdiTab nextTab = currentTab.GetNextTab(false);
                    if (nextTab != null) nextTab.Activate();
                }
            }

        }
        
    }
}
