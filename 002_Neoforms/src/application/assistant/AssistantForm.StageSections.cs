/*
 * Fills the assistant form's stage sections with completion figures and handles the clicks that
 * lead out of them. LoadAllData runs the people, job, competence and development loaders in that
 * order, and the order matters: LoadJobSection stores _numJobsACTIVE, which LoadCompetencesSection
 * reads, and LoadCompetencesSection stores _numCompsInProfiles, which LoadDevelopmentSection
 * reads. The job and competence loaders each read one summary row inside an NHSession. They show a
 * green, yellow or red state for each check and turn counts into whole percentages, coloured
 * through GetColorForPercentage. When _saveAssistantPercentagesInDB is set, they also write their
 * stage percentage to a system option. Header clicks highlight one stage, select its tab and
 * reload every section, while link clicks open modal detail dialogs or reuse MDI children found by
 * their Tag text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JallaRa;
using IntegraDBAccess.Core;
using IntegraDBAccess.DataAccess.calneren;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using ZalnoTra;
using Neo.Properties;

using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Excel;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinGrid.ColumnChooser;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.Misc;
using Neo.forms.application;
using Neo.forms.orh.development;

using Infragistics.Win.UltraWinChart;
using System.Deployment.Application;
using Infragistics.Shared;
using Neo.forms.application.homepage;
using Application = System.Windows.Forms.Application;

using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;
using Point=System.Drawing.Point;
using Color=System.Drawing.Color;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.application.assistant
{
    public partial class AssistantForm : Form
    {
        /// <summary>
        /// Reads the job summary row and scores three checks: mission, responsibility and org
        /// chart. Mission and responsibility average into the description percentage, and that
        /// figure and the org chart percentage average into the stage percentage shown in the
        /// header. If the table is null or has any row count other than one, no label changes and
        /// nothing is saved.
        /// </summary>
        public void LoadJobSection()
        {

            DataTable dataTable = null;

            using (new NHSession())
            {
                // The NHSession scope covers only the query; all later work uses the returned
                // DataTable.
                dataTable = new Assistant().RaldaVoAssistantGetSectionJobsInfo();
            }

            if (dataTable != null && dataTable.Rows.Count == 1)
            {
                // Kept in a field because LoadCompetencesSection divides by _numJobsACTIVE. Cells
                // go through ToString and then Convert.ToInt32, so a DBNull cell gives an empty
                // string, and parsing it throws a FormatException.
                _numJobsACTIVE = Convert.ToInt32(dataTable.Rows[0]["numActiveJobs"].ToString());

                // The $1 placeholder in each resource text is replaced by the count; the historic
                // count is copied as the cell's text without being parsed.
                lblJobStatusActive.Text = AssistantForm_lblJobStatusActive.Replace("$1", _numJobsACTIVE.ToString());
                lblJobStatusHistoric.Text = AssistantForm_lblJobStatusHistoric.Replace("$1", dataTable.Rows[0]["numHistoricJobs"].ToString());

                #region MISSION

                // The red and green labels are moved onto the link's spot so that whichever state
                // shows sits in the same place. All five controls are hidden first so that a state
                // from an earlier load does not stay visible.
                Point ptLoc = lnkJobMission.Location;

                lblJobMission_Red.Location = ptLoc;
                lblJobMission_Green.Location = ptLoc;

                lblJobMission_Red.Visible = false;
                lblJobMission_Green.Visible = false;
                lblJobMission_Yellow1.Visible = false;
                lblJobMission_Yellow2.Visible = false;
                lnkJobMission.Visible = false;

                Int32 numJobsMissionPercentage = 0;

                // With no active jobs the check is red and scores 0, which also keeps the division
                // below from getting a zero divisor.
                if (_numJobsACTIVE > 0)
                {
                    Int32 numJobsWithoutMission = Convert.ToInt32(dataTable.Rows[0]["numJobsWithoutMission"].ToString());

                    if (numJobsWithoutMission == 0)
                    {
                        lblJobMission_Green.Visible = true;
                        pictureBoxJobMission.Image = Resources.check2;

                        numJobsMissionPercentage = 100;
                    }
                    else
                    {
                        lnkJobMission.Visible = true;
                        lblJobMission_Yellow1.Visible = true;
                        lblJobMission_Yellow2.Visible = true;
                        lnkJobMission.Text = AssistantForm_lbl_lblNumJobs.Replace("$1", numJobsWithoutMission.ToString());
                        pictureBoxJobMission.Image = Resources._16_DIAMOND_YELLOW;

                        // Share of active jobs that have a mission, truncated by the int cast. For
                        // example, 10 active and 3 without gives (7 / 10.0) * 100 = 70, and 3
                        // active and 1 without gives 66.66…, stored as 66.
                        numJobsMissionPercentage = (int)(((_numJobsACTIVE - numJobsWithoutMission) / Convert.ToDouble(_numJobsACTIVE)) * 100);
                    }
                }
                else
                {
                    lblJobMission_Red.Visible = true;
                    pictureBoxJobMission.Image = Resources._16_SQUARE_RED;
                    numJobsMissionPercentage = 0;
                }


                #endregion
                #region RESPONSABILITY

                // Same layout and three-state logic as the mission block, driven by the
                // numJobsWithoutResp column.
                Point ptLoc2 = lnkJobResponsability.Location;

                lblJobResponsability_Red.Location = ptLoc2;
                lblJobResponsability_Green.Location = ptLoc2;

                lblJobResponsability_Red.Visible = false;
                lblJobResponsability_Green.Visible = false;
                lblJobResponsability_Yellow1.Visible = false;
                lblJobResponsability_Yellow2.Visible = false;
                lnkJobResponsability.Visible = false;

                Int32 numJobsResponsabilitiesPercentage = 0;

                if (_numJobsACTIVE > 0)
                {
                    Int32 numJobsWithoutResp = Convert.ToInt32(dataTable.Rows[0]["numJobsWithoutResp"].ToString());

                    if (numJobsWithoutResp == 0)
                    {
                        lblJobResponsability_Green.Visible = true;
                        pictureBoxJobResponsability.Image = Resources.check2;

                        numJobsResponsabilitiesPercentage = 100;
                    }
                    else
                    {
                        lnkJobResponsability.Visible = true;
                        lblJobResponsability_Yellow1.Visible = true;
                        lblJobResponsability_Yellow2.Visible = true;
                        lnkJobResponsability.Text = AssistantForm_lbl_lblNumJobs.Replace("$1", numJobsWithoutResp.ToString());
                        pictureBoxJobResponsability.Image = Resources._16_DIAMOND_YELLOW;

                        // Example: 8 active jobs with 2 lacking responsibilities gives 6 / 8.0 *
                        // 100 = 75.
                        numJobsResponsabilitiesPercentage = (int)(((_numJobsACTIVE - numJobsWithoutResp) / Convert.ToDouble(_numJobsACTIVE)) * 100);

                    }
                }
                else
                {
                    lblJobResponsability_Red.Visible = true;
                    pictureBoxJobResponsability.Image = Resources._16_SQUARE_RED;
                    numJobsResponsabilitiesPercentage = 0;
                }


                #endregion

                // Integer average, so odd sums round down: mission 70 and responsibility 85 give
                // 155 / 2 = 77.
                _jobDescriptionPercentage = (numJobsMissionPercentage + numJobsResponsabilitiesPercentage) / 2;
                lblJobDescription_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", _jobDescriptionPercentage.ToString());
                lblJobDescription_Percentage.ForeColor = GetColorForPercentage(_jobDescriptionPercentage);
                #region ORG_CHART

                Point ptLoc3 = lnkJobOrgChart.Location;

                lblJobOrgChart_Red.Location = ptLoc3;
                lblJobOrgChart_Green.Location = ptLoc3;

                lblJobOrgChart_Red.Visible = false;
                lblJobOrgChart_Green.Visible = false;
                lblJobOrgChart_Yellow1.Visible = false;
                lblJobOrgChart_Yellow2.Visible = false;
                lnkJobOrgChart.Visible = false;

                // Reads _numEmpsACTIVE, which this method does not set; LoadAllData calls
                // LoadPeopleSection just before this method. This check counts employees rather
                // than jobs, which is why its link text uses the people resource string.
                if (_numEmpsACTIVE > 0)
                {
                    int NumEmpsWithoutOrgChart = Convert.ToInt32(dataTable.Rows[0]["numEmpsNotInOrgChart"].ToString());

                    if (NumEmpsWithoutOrgChart == 0)
                    {
                        lblJobOrgChart_Green.Visible = true;
                        pictureBoxJobOrgChart.Image = Resources.check2;
                        _jobOrgChartPercentage = 100;
                    }
                    else
                    {
                        lnkJobOrgChart.Visible = true;
                        lblJobOrgChart_Yellow1.Visible = true;
                        lblJobOrgChart_Yellow2.Visible = true;
                        lnkJobOrgChart.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", NumEmpsWithoutOrgChart.ToString());
                        pictureBoxJobOrgChart.Image = Resources._16_DIAMOND_YELLOW;
                        // Example: 40 active employees with 6 not in the org chart gives 34 / 40.0
                        // * 100 = 85, which GetColorForPercentage shows green.
                        _jobOrgChartPercentage = (int)(((_numEmpsACTIVE - NumEmpsWithoutOrgChart) / Convert.ToDouble(_numEmpsACTIVE)) * 100);
                    }

                }
                else
                {
                    lblJobOrgChart_Red.Visible = true;
                    pictureBoxJobOrgChart.Image = Resources._16_SQUARE_RED;
                    _jobOrgChartPercentage = 0;
                }
                lblJobOrgChart_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", _jobOrgChartPercentage.ToString());
                lblJobOrgChart_Percentage.ForeColor = GetColorForPercentage(_jobOrgChartPercentage);
                #endregion

                // Stage figure is the integer mean of the description and org chart scores; for
                // example, 77 and 85 give 162 / 2 = 81.
                Int32 numJobsPercentage = ((_jobDescriptionPercentage + _jobOrgChartPercentage) / 2);
                lblHeaderJobs_Percentage.Text = AssistantForm_lbl_lblPercentage.Replace("$1", numJobsPercentage.ToString());
                // Loads the system option under its fixed key and overwrites its Value with the
                // percentage text, all in a session of its own.
                if (_saveAssistantPercentagesInDB)
                {
                    using (new NHSession())
                    {
                        Gen_SystemOption gso = new Gen_SystemOptionDao().Load("CALNEREN_DALBETRO_JOBSTAGEPERCENTAGE");
                        gso.Value = numJobsPercentage.ToString();
                        new Gen_SystemOptionDao().Update(gso);
                    }
                }

            }
        }

        /// <summary>
        /// Moves the employee profile group box and its two labels by the job profile box's
        /// ExpandedSize height less 20 pixels. They move up when the box collapses and down when it
        /// expands, so an expanded height of 140 shifts them by 120. The shift is the same in both
        /// directions, so alternate collapse and expand events return the controls to where they
        /// started.
        /// </summary>
        private void expgbCompetenceJobProfile_ExpandedStateChanged(object sender, EventArgs e)
        {
            int difference = expgbCompetenceJobProfile.ExpandedSize.Height - 20;

            if (!expgbCompetenceJobProfile.Expanded)
            {
                expgbCompetenceEmployeeProfile.Location = new Point(expgbCompetenceEmployeeProfile.Location.X, expgbCompetenceEmployeeProfile.Location.Y - difference);
                lblCompetence3_3Number.Location = new Point(lblCompetence3_3Number.Location.X, lblCompetence3_3Number.Location.Y - difference);
                lblCompetenceEmployee_Percentage.Location = new Point(lblCompetenceEmployee_Percentage.Location.X, lblCompetenceEmployee_Percentage.Location.Y - difference);
            }
            else
            {
                expgbCompetenceEmployeeProfile.Location = new Point(expgbCompetenceEmployeeProfile.Location.X, expgbCompetenceEmployeeProfile.Location.Y + difference);
                lblCompetence3_3Number.Location = new Point(lblCompetence3_3Number.Location.X, lblCompetence3_3Number.Location.Y + difference);
                lblCompetenceEmployee_Percentage.Location = new Point(lblCompetenceEmployee_Percentage.Location.X, lblCompetenceEmployee_Percentage.Location.Y + difference);
            }

        }

        /// <summary>
        /// Fetches the jobs without competences and shows them in a modal AssistantDetailsForm of
        /// the Jobs type, with index 0 and an empty title. A null table skips the dialog.
        /// </summary>
        private void lnkCompetenceJobProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataTable dataTable = null;

            int indexToOpen = 0;
            String title = "";

            using (new NHSession())
            {
                dataTable = new Assistant().RaldaVoAssistant_GetJobsWithoutCompetences();
            }

            if (dataTable != null)
            {
                AssistantDetailsForm assistantDetailsForm = new AssistantDetailsForm(AssistantDetailsForm.Type.Jobs, dataTable, indexToOpen, title);
                // Only a DialogResult.Yes answer moves on: the MDI tab after this form's own tab
                // is activated, and if there is no next tab nothing happens.
                if (assistantDetailsForm.ShowDialog() == DialogResult.Yes)
                {
                    // The cast requires ParentForm to be an MDIMain; any other parent makes it
                    // throw InvalidCastException.
                    MdiTab tab = ((MDIMain)ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
                    MdiTab newTab = tab.GetNextTab(false);

                    if (newTab != null)
                    {
                        newTab.Activate();
                    }
                }
            }

        }

        /// <summary>
        /// Same flow as the job profile link, for employees without competences, passing the
        /// Employees type, index 4 and the title text as given.
        /// </summary>
        private void lnkCompetenceEmployeeProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataTable dataTable = null;

            int indexToOpen = 4;
            String title = "COMPETENCES";

            using (new NHSession())
            {
                dataTable = new Assistant().RaldaVoAssistant_GetEmployeesWithoutCompetences();
            }

            if (dataTable != null)
            {
                AssistantDetailsForm assistantDetailsForm = new AssistantDetailsForm(AssistantDetailsForm.Type.Employees, dataTable, indexToOpen, title);
                if (assistantDetailsForm.ShowDialog() == DialogResult.Yes)
                {
                    MdiTab tab = ((MDIMain)ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
                    MdiTab newTab = tab.GetNextTab(false);

                    if (newTab != null)
                    {
                        newTab.Activate();
                    }
                }
            }

        }

        #region SECTION COMPETENCES

        /// <summary>
        /// Reads the competence summary row and fills the dictionary figures, the job profile check
        /// and the employee profile check. It divides by _numJobsACTIVE from the last
        /// LoadJobSection run and by _numEmpsACTIVE, which it does not set. It also stores
        /// _numCompsInProfiles for LoadDevelopmentSection. A null table or any row count other than
        /// one leaves the form unchanged.
        /// </summary>
        public void LoadCompetencesSection()
        {

            DataTable dataTable = null;

            using (new NHSession())
            {
                dataTable = new Assistant().RaldaVoAssistantGetSectionCompetencesInfo();
            }

            if (dataTable != null && dataTable.Rows.Count == 1)
            {
                _numCompetencesACTIVE = Convert.ToInt32(dataTable.Rows[0]["numActiveCompetences"].ToString());

                lblCompetenceStatusActive.Text = AssistantForm_lblCompetencesStatusActive.Replace("$1", _numCompetencesACTIVE.ToString());
                lblCompetenceStatusHistoric.Text = AssistantForm_lblCompetencesStatusHistoric.Replace("$1", dataTable.Rows[0]["numHistoricCompetences"].ToString());

                #region DICTIONARY_GROUP

                // Kept in a field because LoadDevelopmentSection uses it as the denominator of its
                // gap percentages.
                _numCompsInProfiles = Convert.ToInt32(dataTable.Rows[0]["numCompsInProfiles"].ToString());
                lblCompetencesDictionaryNUM2.Text = _numCompsInProfiles.ToString();

                Int32 intCompsLateral = Convert.ToInt32(dataTable.Rows[0]["numLateralCompetences"].ToString());
                lblCompetencesDictionaryNUM1.Text = intCompsLateral.ToString();

                // Guards the division below. The share of active competences used in profiles is
                // computed in integers, so 7 in profiles out of 9 active gives 700 / 9 = 77.
                if (_numCompetencesACTIVE == 0)
                {
                    lblCompetencesDictionary4.Text = AssistantForm_lblCompetencesDictionary4.Replace("$1", "0");
                }
                else
                {
                    lblCompetencesDictionary4.Text = AssistantForm_lblCompetencesDictionary4.Replace("$1", (Convert.ToString((_numCompsInProfiles * 100) / _numCompetencesACTIVE)));
                }

                #endregion

                #region JOB PROFILES

                Point ptLocJobProfile = lnkCompetenceJobProfile.Location;

                lblCompetenceJobProfile_Red.Location = ptLocJobProfile;
                lblCompetenceJobProfile_Green.Location = ptLocJobProfile;

                lblCompetenceJobProfile_Red.Visible = false;
                lblCompetenceJobProfile_Green.Visible = false;
                lblCompetenceJobProfile_Yellow1.Visible = false;
                lblCompetenceJobProfile_Yellow2.Visible = false;
                lnkCompetenceJobProfile.Visible = false;

                Int32 numComp3_1Percentage = 0;

                // Job profile check: green when no active job lacks competences, yellow with a
                // count link otherwise, and red when there are no active jobs.
                if (_numJobsACTIVE > 0)
                {
                    Int32 numNumJobsWithoutComps = Convert.ToInt32(dataTable.Rows[0]["numJobsWithoutCompetences"].ToString());

                    #region if JOBS
                    if (numNumJobsWithoutComps == 0)
                    {
                        lblCompetenceJobProfile_Green.Visible = true;
                        pictureBoxCompetenceJobProfile.Image = Resources.check2;
                        numComp3_1Percentage = 100;
                    }
                    else
                    {
                        lnkCompetenceJobProfile.Visible = true;
                        lblCompetenceJobProfile_Yellow1.Visible = true;
                        lblCompetenceJobProfile_Yellow2.Visible = true;

                        lnkCompetenceJobProfile.Text = AssistantForm_lbl_lblNumJobs.Replace("$1", numNumJobsWithoutComps.ToString());
                        pictureBoxCompetenceJobProfile.Image = Resources._16_DIAMOND_YELLOW;
                        // Example: 12 active jobs with 5 lacking competences gives 7 / 12.0 * 100
                        // = 58.33, cast to 58, which shows amber.
                        numComp3_1Percentage = (int)(((_numJobsACTIVE - numNumJobsWithoutComps) / Convert.ToDouble(_numJobsACTIVE)) * 100);
                    }
                    #endregion
                }
                else
                {
                    lblCompetenceJobProfile_Red.Visible = true;
                    lblCompetenceJobProfile_Yellow2.Visible = false;
                    lblCompetenceJobProfile_Yellow1.Visible = false;
                    pictureBoxCompetenceJobProfile.Image = Resources._16_SQUARE_RED;
                    numComp3_1Percentage = 0;
                }

                lblCompetenceJob_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", numComp3_1Percentage.ToString());
                lblCompetenceJob_Percentage.ForeColor = GetColorForPercentage(numComp3_1Percentage);
                #endregion PROFILES

                #region EMPLOYEE PROJFILES

                Point ptLocEmployeeProfile = lnkCompetenceEmployeeProfile.Location;

                lblCompetenceEmployeeProfile_Red.Location = ptLocEmployeeProfile;
                lblCompetenceEmployeeProfile_Green.Location = ptLocEmployeeProfile;

                lblCompetenceEmployeeProfile_Red.Visible = false;
                lblCompetenceEmployeeProfile_Green.Visible = false;
                lblCompetenceEmployeeProfile_Yellow1.Visible = false;
                lblCompetenceEmployeeProfile_Yellow2.Visible = false;
                lnkCompetenceEmployeeProfile.Visible = false;

                Int32 numComp3_3Percentage = 0;

                // Employee profile check with the same three states, measured against
                // _numEmpsACTIVE and using the people wording on its link.
                if (_numEmpsACTIVE > 0)
                {
                    Int32 numEmpsWithoutCompetences = Convert.ToInt32(dataTable.Rows[0]["numEmpsWithoutCompetences"].ToString());

                    if (numEmpsWithoutCompetences == 0)
                    {
                        lblCompetenceEmployeeProfile_Green.Visible = true;
                        pictureBoxCompetenceEmployeeProfile.Image = Resources.check2;

                        numComp3_3Percentage = 100;
                    }
                    else
                    {
                        lnkCompetenceEmployeeProfile.Visible = true;
                        lblCompetenceEmployeeProfile_Yellow1.Visible = true;
                        lblCompetenceEmployeeProfile_Yellow2.Visible = true;
                        lnkCompetenceEmployeeProfile.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", numEmpsWithoutCompetences.ToString());
                        pictureBoxCompetenceEmployeeProfile.Image = Resources._16_DIAMOND_YELLOW;

                        // Example: 50 active employees with 10 without competences gives 40 / 50.0
                        // * 100 = 80.
                        numComp3_3Percentage = (int)(((_numEmpsACTIVE - numEmpsWithoutCompetences) / Convert.ToDouble(_numEmpsACTIVE)) * 100);
                    }
                }
                else
                {
                    lblCompetenceEmployeeProfile_Red.Visible = true;
                    pictureBoxCompetenceEmployeeProfile.Image = Resources._16_SQUARE_RED;
                    numComp3_3Percentage = 0;
                }

                lblCompetenceEmployee_Percentage.Text = AssistantForm_lbl_lblPercentage2.Replace("$1", numComp3_3Percentage.ToString());
                lblCompetenceEmployee_Percentage.ForeColor = GetColorForPercentage(numComp3_3Percentage);

                #endregion

                // Stage figure is the integer mean of the two profile checks. The dictionary
                // percentage above only fills its label and does not count here.
                int numCompetencesPercentage = ((numComp3_1Percentage + numComp3_3Percentage) / 2);
                lblHeaderCompetences_Percentage.Text = AssistantForm_lbl_lblPercentage.Replace("$1", (numCompetencesPercentage).ToString());
                if (_saveAssistantPercentagesInDB)
                {
                    using (new NHSession())
                    {
                        Gen_SystemOption gso = new Gen_SystemOptionDao().Load("CALNEREN_DALBETRO_COMPETENCESTAGEPERCENTAGE");
                        gso.Value = numCompetencesPercentage.ToString();
                        new Gen_SystemOptionDao().Update(gso);
                    }
                }

            }
        }
        #endregion

        #region SECION DEVELOPMENT

        /// <summary>
        /// Works out what share of profile competences have gaps and how many employees have a
        /// development plan for the current calendar year. It then sets three status texts and a
        /// yellow or red state. It depends on _numCompsInProfiles from LoadCompetencesSection and
        /// on _numEmpsACTIVE, and it writes nothing back to the database.
        /// </summary>
        private void LoadDevelopmentSection()
        {
            DataTable dataTableGapsTraining = new DataTable();
            DataTable dataTablePeopleWithTrainingPlan = new DataTable();
            using (new NHSession())
            {

                dataTableGapsTraining = new Orh_Com_CompetenceDao().getBubbleChartGapsInfoSecondVersion();

                // DateTime.Now.Year limits the query to the current calendar year;
                // lnkTrainingPeopleWithDevPlan_LinkClicked repeats the same call for its list.
                dataTablePeopleWithTrainingPlan = new Assistant().RaldaVoAssistant_GetEmployeesHasDevelopmentPlanByPeriod(DateTime.Now.Year);


            }
            // Rows whose ComStatus text is anything other than A are only marked deleted inside
            // the loop. AcceptChanges below removes them, so the Rows.Count that follows counts
            // only the A rows.
            foreach (DataRow row in dataTableGapsTraining.Rows)
            {
                if (row["ComStatus"].ToString() != 'A'.ToString())
                {
                    row.Delete();
                }
            }
            dataTableGapsTraining.AcceptChanges();
            int compWithGaps = dataTableGapsTraining.Rows.Count;
            // Competences in profiles minus those left with gaps.
            int compWithoutGaps = (_numCompsInProfiles - compWithGaps);

            int empWithTrainingPlan = dataTablePeopleWithTrainingPlan.Rows.Count;

            double compYesGapsPercent = 0;

            if (_numCompsInProfiles > 0)
            {
                // Multiplying by 1.0 forces floating-point division: 3 gaps among 8 competences
                // gives 37.5, so the no-gap share becomes 62.5. With no competences in profiles
                // the gap share stays 0 and the no-gap share is 100.
                compYesGapsPercent = compWithGaps * 1.0 / _numCompsInProfiles * 100;
            }

            double compNoGapsPercent = 100 - compYesGapsPercent;

            int totalEmp2 = dataTablePeopleWithTrainingPlan.Rows.Count;

            double empWithPlainPerc = 0;

            if (_numEmpsACTIVE > 0)
            {
                // The int cast truncates before the value is stored as a double, so 7 of 9
                // employees gives 77.77…, stored as 77.
                empWithPlainPerc = (int)(empWithTrainingPlan * 1.0 / _numEmpsACTIVE * 100);
            }

            string texto = "";

            texto = AssistantForm_lblPeopleTraining_lblTrainingStatusGapsYes.Replace("$1", compWithGaps.ToString());
            // Whole values 0 and 100 print without decimals (F0), and any other value prints with
            // one decimal (F1); so 37.5 prints as 37.5 and 100 as 100.
            if (compYesGapsPercent == 100 || compYesGapsPercent == 0)
            {
                texto = texto.Replace("$2", compYesGapsPercent.ToString("F0"));
            }
            else
            {
                texto = texto.Replace("$2", compYesGapsPercent.ToString("F1"));
            }

            lblTrainingStatusGapsYes.Text = texto;


            texto = AssistantForm_lblPeopleTraining_lblTrainingStatusGapsNo.Replace("$1", compWithoutGaps.ToString());


            if (compNoGapsPercent == 100 || compNoGapsPercent == 0)
            {
                texto = texto.Replace("$2", compNoGapsPercent.ToString("F0"));
            }
            else
            {
                texto = texto.Replace("$2", compNoGapsPercent.ToString("F1"));
            }


            lblTrainingStatusGapsNo.Text = texto;

            // The plan text gets its percentage in $2 first and the count of plan rows in $1
            // afterwards.
            if (empWithPlainPerc == 100 || empWithPlainPerc == 0)
            {
                texto = AssistantForm_lbl_lblTrainingStatusTrainigPlan.Replace("$2", empWithPlainPerc.ToString("F0"));
            }
            else
            {
                texto = AssistantForm_lbl_lblTrainingStatusTrainigPlan.Replace("$2", empWithPlainPerc.ToString("F1"));

            }
            texto = texto.Replace("$1", totalEmp2.ToString());
            lblTrainingStatusTrainigPlan.Text = texto;


            // All three state controls are hidden first so that after a reload only the state
            // chosen below shows.
            lnkTrainingPeopleWithDevPlan.Visible = false;
            lblTrainingPeopleWithDevPlan_Yellow.Visible = false;
            lblTrainingPlanDesign_Red.Visible = false;

            // Any employee with a plan gives the yellow state with a link to the list, and none
            // gives red; this section has no green state.
            if (empWithTrainingPlan > 0)
            {
                pictureBoxTraining.Image = Resources._16_DIAMOND_YELLOW;

                lnkTrainingPeopleWithDevPlan.Visible = true;
                lnkTrainingPeopleWithDevPlan.Text = AssistantForm_lbl_lblNumPeople.Replace("$1", empWithTrainingPlan.ToString());
                lblTrainingPeopleWithDevPlan_Yellow.Visible = true;
            }
            else
            {
                pictureBoxTraining.Image = Resources._16_SQUARE_RED;
                lblTrainingPlanDesign_Red.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// Activates the MDI child already tagged with wTag, or else opens the development plan
        /// form as a new maximized child. When MaxTabsOpenedReached returns true, the click does
        /// nothing.
        /// </summary>
        private void lnkTrainingAnalizeCritical_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            bool existe = false;
            string wTag = "NAV_DEVELOPMENTPLAN_DALBETRO";

            foreach (Form form in ParentForm.MdiChildren)
            {
                // Matching is by Tag text, so the Tag set on the new form below is what later
                // clicks find.
                if (form.Tag.ToString() == wTag)
                {
                    form.Activate();
                    existe = true;
                    break;
                }
            }

            if (!existe)
            {
                MDIMain mdiMain = (MDIMain)ParentForm;
                if (mdiMain.MaxTabsOpenedReached())
                {
                    return;
                }

                Form form = new DevelopmentPlanDalbetroForm
                {
                    MdiParent = ParentForm,
                    WindowState = FormWindowState.Maximized,
                    Text = AssistantForm_lbl_lblCompetenceCharts,
                    Tag = wTag
                };


                form.Show();
            }
        }

        /// <summary>
        /// Same dialog flow as the competence links, listing employees with a development plan for
        /// the current year, with index 4 and the title text as given.
        /// </summary>
        private void lnkTrainingPeopleWithDevPlan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataTable dataTable = null;

            int indexToOpen = 4;
            String title = "DEVELOPMENTPLAN";

            using (new NHSession())
            {
                dataTable = new Assistant().RaldaVoAssistant_GetEmployeesHasDevelopmentPlanByPeriod(DateTime.Now.Year);
            }

            if (dataTable != null)
            {
                AssistantDetailsForm assistantDetailsForm = new AssistantDetailsForm(AssistantDetailsForm.Type.Employees, dataTable, indexToOpen, title);
                if (assistantDetailsForm.ShowDialog() == DialogResult.Yes)
                {
                    MdiTab tab = ((MDIMain)ParentForm).ultraTabbedMdiManager1.TabFromForm(this);
                    MdiTab newTab = tab.GetNextTab(false);

                    if (newTab != null)
                    {
                        newTab.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Resets all four header boxes to the unselected colour so that a header click can then
        /// mark only its own stage.
        /// </summary>
        private void DeselectHeaderGroupBoxColors()
        {
            ultraGroupBoxHeaderPeople.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;
            ultraGroupBoxHeaderJobs.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;
            ultraGroupBoxHeaderCompetences.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;
            ultraGroupBoxHeaderTraining.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;

        }

        /// <summary>
        /// Resets the title and percentage labels of all four headers, the label counterpart of
        /// DeselectHeaderGroupBoxColors.
        /// </summary>
        private void DeselectHeaderLabels()
        {
            lblHeaderPeople_Title.ForeColor = _notSelectedHeaderLabelColor;
            lblHeaderPeople_Percentage.ForeColor = _notSelectedHeaderLabelColor;

            lblHeaderJobs_Percentage.ForeColor = _notSelectedHeaderLabelColor;
            lblHeaderJobs_Title.ForeColor = _notSelectedHeaderLabelColor;

            lblHeaderCompetences_Percentage.ForeColor = _notSelectedHeaderLabelColor;
            lblHeaderCompetences_Title.ForeColor = _notSelectedHeaderLabelColor;

            lblHeaderTraining_Percentage.ForeColor = _notSelectedHeaderLabelColor;
            lblHeaderTraining_Title.ForeColor = _notSelectedHeaderLabelColor;
        }

        /// <summary>
        /// Highlights the people header, selects tabPeople in the Tabs collection of
        /// lblTraining_Percentage, moves focus to the import link and reloads every section through
        /// LoadAllData. Every header click reloads all sections, not only its own.
        /// </summary>
        private void ultraGroupBoxHeaderPeople_Click(object sender, EventArgs e)
        {
            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();

            ultraGroupBoxHeaderPeople.ContentAreaAppearance.BackColor = _selectedHeaderColor;

            lblHeaderPeople_Title.ForeColor = _selectedHeaderLabelColor;
            lblHeaderPeople_Percentage.ForeColor = _selectedHeaderLabelColor;

            lblTraining_Percentage.Tabs["tabPeople"].Selected = true;
            lnkPeopleImport.Focus();
            lnkPeopleImport.Select();
            LoadAllData();
        }

        /// <summary>
        /// Same pattern as the people header for the jobs stage, without moving focus.
        /// </summary>
        private void ultraGroupBoxHeaderJobs_Click(object sender, EventArgs e)
        {
            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();

            ultraGroupBoxHeaderJobs.ContentAreaAppearance.BackColor = _selectedHeaderColor;

            lblHeaderJobs_Percentage.ForeColor = _selectedHeaderLabelColor;
            lblHeaderJobs_Title.ForeColor = _selectedHeaderLabelColor;

            lblTraining_Percentage.Tabs["tabJobs"].Selected = true;
            LoadAllData();
        }

        /// <summary>
        /// Same pattern as the people header for the competences stage.
        /// </summary>
        private void ultraGroupBoxHeaderCompetences_Click(object sender, EventArgs e)
        {
            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();

            ultraGroupBoxHeaderCompetences.ContentAreaAppearance.BackColor = _selectedHeaderColor;

            lblHeaderCompetences_Percentage.ForeColor = _selectedHeaderLabelColor;
            lblHeaderCompetences_Title.ForeColor = _selectedHeaderLabelColor;

            lblTraining_Percentage.Tabs["tabCompetences"].Selected = true;
            LoadAllData();
        }

        /// <summary>
        /// Same pattern as the people header for the training stage.
        /// </summary>
        private void ultraGroupBoxHeaderTraining_Click(object sender, EventArgs e)
        {
            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();

            ultraGroupBoxHeaderTraining.ContentAreaAppearance.BackColor = _selectedHeaderColor;

            lblHeaderTraining_Percentage.ForeColor = _selectedHeaderLabelColor;
            lblHeaderTraining_Title.ForeColor = _selectedHeaderLabelColor;

            lblTraining_Percentage.Tabs["tabTraining"].Selected = true;
            LoadAllData();
        }

        /// <summary>
        /// Opens the stage of the given tab key with the stage headers shown, as a click on that
        /// stage's header does; the new assistant's stage links call it.
        /// </summary>
        public void ShowStage(string tabKey)
        {
            panelArrows.Visible = true;
            // Only three keys are handled; any other key, tabTraining included, only makes
            // panelArrows visible.
            switch (tabKey)
            {
                case "tabPeople":
                    ultraGroupBoxHeaderPeople_Click(this, EventArgs.Empty);
                    break;
                case "tabJobs":
                    ultraGroupBoxHeaderJobs_Click(this, EventArgs.Empty);
                    break;
                case "tabCompetences":
                    ultraGroupBoxHeaderCompetences_Click(this, EventArgs.Empty);
                    break;
            }
        }

        #region DASHBOARD

        /// <summary>
        /// Reloads every section first, so the percentages are current, then activates the tab
        /// tagged wTag or adds a new NewAssistantForm with that tag. IncWaitCursor and
        /// DecWaitCursor bracket the whole step.
        /// </summary>
        private void btnShowStages_Click(object sender, EventArgs e)
        {
            Program.IncWaitCursor();
            LoadAllData();


            MDIMain mdiMain = (MDIMain)MdiParent;

            string wTag = "NAV_CALNEREN_ASSISTANTNEW";

            if (!mdiMain.ActivateTab(wTag))
            {
                NewAssistantForm form = new NewAssistantForm();
                form.Tag = wTag;
                mdiMain.AddNewTab(form);
            }
            else
            {
                // The open tab shows the percentages LoadAllData has just stored.
                ((NewAssistantForm)mdiMain.ActiveMdiChild).LoadPercentages();
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// The order of calls matters, because each later section reads fields set by an earlier
        /// one. Progress moves through 0.25, 0.50, 0.70, 0.80 and 0.95, then ends at 1.
        /// </summary>
        private void LoadAllData()
        {
            Program.SetProgressBarValue(0.25);
            LoadPeopleSection();
            Program.SetProgressBarValue(0.50);

            LoadJobSection();
            Program.SetProgressBarValue(0.70);

            LoadCompetencesSection();
            Program.SetProgressBarValue(0.80);

            LoadDevelopmentSection();
            Program.SetProgressBarValue(0.95);


            Program.SetProgressBarValue(1);
        }

        /// <summary>
        /// Thresholds: below 50 gives red, 50 to 84 gives amber (ARGB 255, 192, 0), and 85 or more
        /// gives ForestGreen; so 84 shows amber and 85 shows green.
        /// </summary>
        private Color GetColorForPercentage(int percentage)
        {
            if (percentage < 50)
            {
                return Color.Red;
            }

            if (percentage < 85)
            {
                return Color.FromArgb(255, 192, 0);
            }

            return Color.ForestGreen;
        } 
        #endregion

        #region EVENTS

        /// <summary>
        /// Hand cursor while over the clickable header; the MouseLeave handler restores the
        /// default.
        /// </summary>
        private void ultraGroupBoxHeaderPeople_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void ultraGroupBoxHeaderPeople_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same hand and default cursor pair for the picture box link.
        /// </summary>
        private void pictureBoxGarnerex_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void pictureBoxGarnerex_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A checked box writes "0" and an unchecked box writes "1" to the app setting under
        /// ASSISTANT_SHOWINTRO.
        /// </summary>
        private void cbDontShowAssistantAgain_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDontShowAssistantAgain.Checked)
            {
                Program.UpdateAppSettingsKeyAndValue(ASSISTANT_SHOWINTRO, "0");
            }
            else
            {
                Program.UpdateAppSettingsKeyAndValue(ASSISTANT_SHOWINTRO, "1");
            }
        }

        /// <summary>
        /// Clearing the check box raises CheckedChanged if it was checked, which writes "1" back to
        /// that setting. panelArrows is hidden again until ShowStage shows it.
        /// </summary>
        private void btnShowInitialPage_Click(object sender, EventArgs e)
        {
            lblTraining_Percentage.Tabs["tabIntro"].Selected = true;
            panelArrows.Visible = false;
            cbDontShowAssistantAgain.Checked = false;
        }

        #region TRAINING EVENT

        /// <summary>
        /// Builds the browser form first, then takes the MDIMain from the open forms, keeping the
        /// last match found. An existing child with the training tag is activated and the new form
        /// is never shown; otherwise the new form opens maximized in that parent.
        /// </summary>
        private void pictureBox15_Click(object sender, EventArgs e)
        {
            WebBrowserForm webd = new WebBrowserForm(Resources._16_E_CALNEREN_ICO,  "www.dalbetro.com");

            MDIMain mdiForm = null;
            foreach (Form form in Application.OpenForms)
            {
                if (form is MDIMain)
                {
                    mdiForm = (MDIMain)(form);
                }
            }

            foreach (Form form in mdiForm.MdiChildren)
            {
                if (form.Tag.ToString() == "NAV_TRAINING_DALBETRO")
                {
                    form.Activate();
                    return;
                }
            }

            webd.MdiParent = mdiForm;
            webd.WindowState = FormWindowState.Maximized;
            webd.Text = "dalbetro.com";

            webd.Tag = "NAV_TRAINING_DALBETRO";

            webd.Show();
        }


        /// <summary>
        /// Builds a browser form with its own icon and page, then takes the MDIMain from the open
        /// forms, keeping the last match found.
        /// </summary>
        private void pictureBoxGarnerex_Click(object sender, EventArgs e)
        {
            Form webd = new WebBrowserForm(Resources.Garnerex,  "www.hr-vendor.example/index.aspx?em=1");

            MDIMain mdiForm = null;

            foreach (Form form in Application.OpenForms)
            {
                if (form is MDIMain)
                {
                    mdiForm = (MDIMain)(form);
                }
            }

            // Same reuse rule as the training link, keyed on the "GARNEREX" tag.
            foreach (Form form in mdiForm.MdiChildren)
            {
                if (form.Tag.ToString() == "GARNEREX")
                {
                    form.Activate();
                    return;
                }
            }

            // Reached only when no child carries the tag; setting it below lets later clicks find
            // this form.
            webd.MdiParent = mdiForm;
            webd.WindowState = FormWindowState.Maximized;
            webd.Text = "HR Vendor";

            webd.Tag = "GARNEREX";

            webd.Show();

        }
        #endregion TRAINING EVENT
        #endregion EVENTS
    }
}
