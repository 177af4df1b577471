/*
 * Localizes the assistant form's visible text in two steps that must run in order.
 * InitializeLabels loads the assembly named "labels", builds a ResourceManager over its "labels"
 * resources and copies each keyed string into a field of the same name. LoadI18N then pushes those
 * fields onto the form's labels, links, expandable group boxes, buttons and tooltips. The fields
 * are the only state the two methods share, so LoadI18N called first would assign whatever the
 * fields already held rather than resource text. The text is grouped into a header row, the four
 * stages (people, jobs, competences, training) and the configuration links, and a few generic
 * strings are reused in every stage.
 */
using System.Windows.Forms;
using ILOG.Diagrammer;
using ILOG.Diagrammer.GraphLayout;
using System.Resources;
using NeoUtils;

namespace Neo.forms.application.assistant
{
	public partial class AssistantForm :  System.Windows.Forms.Form
	{
        #region Strings

        /// <summary>
        /// Fills the string fields from the "labels" resources and touches no control, so it can
        /// run before the controls' text is set and must run before LoadI18N. Each key is identical
        /// to the field it fills, so adding a text means adding a resource entry with that exact
        /// key, a line here and, if it should appear on screen, a matching line in LoadI18N.
        /// </summary>
        void InitializeLabels()
    {
            // Assembly.Load resolves the assembly by its display name. If no assembly named
            // "labels" can be found it throws, and nothing here catches that, so the exception
            // leaves this method before any field is assigned.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.Load("labels");

            // The base name "labels" must match the root name of the resource set embedded in the
            // loaded assembly. rm is a field rather than a local, so the manager stays on the form
            // after this call returns.
            rm = new ResourceManager("labels", assembly);

        // A missing assembly has already thrown at Assembly.Load, so reaching this line means the
        // manager was built; the block below is where every field is filled.
        if (rm != null)
        {
            // GetString(name) looks the key up for the current UI culture and falls back to the
            // neutral resources. A key absent from both returns null rather than throwing, so a
            // misspelt key leaves its field null without any error here.
            AssistantForm_lbl_lblCompetenceCharts = rm.GetString( "AssistantForm_lbl_lblCompetenceCharts" );

            // Titles for the header row. LoadI18N puts these four on lblHeaderPeople_Title,
            // lblHeaderJobs_Title, lblHeaderCompetences_Title and lblHeaderTraining_Title.
            AssistantForm_lbl_lblPeople = rm.GetString( "AssistantForm_lbl_lblPeople" );
            AssistantForm_lbl_lblJobs = rm.GetString( "AssistantForm_lbl_lblJobs" );
            AssistantForm_lbl_lblCompetences = rm.GetString( "AssistantForm_lbl_lblCompetences" );
            AssistantForm_lbl_lblTraining = rm.GetString( "AssistantForm_lbl_lblTraining" );
            AssistantForm_lbl_lblPercentage = rm.GetString( "AssistantForm_lbl_lblPercentage" );
            AssistantForm_lbl_lblToCompleteFollowSteps = rm.GetString( "AssistantForm_lbl_lblToCompleteFollowSteps" );

            // Generic panel titles shared by all four stages. LoadI18N gives the status and help
            // titles to each stage's status and help labels, and gives the warning title to
            // lblPeopleInfoTitle only.
            AssistantForm_lbl_lblStatusTitle = rm.GetString( "AssistantForm_lbl_lblStatusTitle" );
            AssistantForm_lbl_lblHelpTitle = rm.GetString( "AssistantForm_lbl_lblHelpTitle" );
            AssistantForm_lbl_lblWarningTitle = rm.GetString( "AssistantForm_lbl_lblWarningTitle" );

            // Strings for the people stage: the import block, the status lines, the help text, the
            // titles of the five expandable group boxes and the per-item status variants that
            // follow.
            AssistantForm_lbl_lblPeopleImportHeader = rm.GetString( "AssistantForm_lbl_lblPeopleImportHeader" );
            AssistantForm_lbl_lblPeopleImport1 = rm.GetString( "AssistantForm_lbl_lblPeopleImport1" );
            AssistantForm_lbl_lblPeopleStatusActive = rm.GetString( "AssistantForm_lbl_lblPeopleStatusActive" );
            AssistantForm_lbl_lblPeopleStatusHistoric = rm.GetString( "AssistantForm_lbl_lblPeopleStatusHistoric" );
            AssistantForm_lbl_lblPeopleStatusWorkCenters = rm.GetString( "AssistantForm_lbl_lblPeopleStatusWorkCenters" );
            AssistantForm_lbl_lblPeopleHelp1 = rm.GetString( "AssistantForm_lbl_lblPeopleHelp1" );
            // Group box titles. The work centers title later goes to expgbWorkCenters, whose name
            // has no "People" in it unlike the other four.
            AssistantForm_PeoplePersonal_Title = rm.GetString( "AssistantForm_PeoplePersonal_Title" );
            AssistantForm_PeopleProfesional_Title = rm.GetString( "AssistantForm_PeopleProfesional_Title" );
            AssistantForm_PeopleCV_Title = rm.GetString( "AssistantForm_PeopleCV_Title" );
            AssistantForm_PeopleSalary_Title = rm.GetString( "AssistantForm_PeopleSalary_Title" );
            AssistantForm_PeopleWorkCenters_Title = rm.GetString( "AssistantForm_PeopleWorkCenters_Title" );
            AssistantForm_lbl_lblPercentage2 = rm.GetString( "AssistantForm_lbl_lblPercentage2" );
            AssistantForm_lnk_lnkPeopleImport = rm.GetString( "AssistantForm_lnk_lnkPeopleImport" );
            AssistantForm_lbl_lblNumPeople = rm.GetString( "AssistantForm_lbl_lblNumPeople" );
            AssistantForm_lbl_lblNumJobs = rm.GetString( "AssistantForm_lbl_lblNumJobs" );
            AssistantForm_lbl_lblNumWorkCenters = rm.GetString( "AssistantForm_lbl_lblNumWorkCenters" );
            // Each checklist item has a family of variants keyed by colour: Green, Red, Yellow1
            // and Yellow2, and for most items also RedNoEmps. LoadI18N gives text to every variant
            // in a family at once and changes no visibility, so one missing key blanks only that
            // single variant.
            AssistantForm_lbl_lblPeoplePersonal_Green = rm.GetString( "AssistantForm_lbl_lblPeoplePersonal_Green" );
            AssistantForm_lbl_lblPeoplePersonal_Red = rm.GetString( "AssistantForm_lbl_lblPeoplePersonal_Red" );
            AssistantForm_lbl_lblPeoplePersonal_Yellow1 = rm.GetString( "AssistantForm_lbl_lblPeoplePersonal_Yellow1" );
            AssistantForm_lbl_lblPeoplePersonal_Yellow2 = rm.GetString( "AssistantForm_lbl_lblPeoplePersonal_Yellow2" );
            // Administrative, contracts, qualifications, languages and experience each carry all
            // five variants, RedNoEmps included. Salary, a few lines below, has only the four
            // colour variants.
            AssistantForm_lblPeopleAdministrative_RedNoEmps = rm.GetString( "AssistantForm_lblPeopleAdministrative_RedNoEmps" );
            AssistantForm_lblPeopleAdministrative_Green = rm.GetString( "AssistantForm_lblPeopleAdministrative_Green" );
            AssistantForm_lblPeopleAdministrative_Red = rm.GetString( "AssistantForm_lblPeopleAdministrative_Red" );
            AssistantForm_lblPeopleAdministrative_Yellow1 = rm.GetString( "AssistantForm_lblPeopleAdministrative_Yellow1" );
            AssistantForm_lblPeopleAdministrative_Yellow2 = rm.GetString( "AssistantForm_lblPeopleAdministrative_Yellow2" );
            AssistantForm_lblPeopleContracts_RedNoEmps = rm.GetString( "AssistantForm_lblPeopleContracts_RedNoEmps" );
            AssistantForm_lblPeopleContracts_Green = rm.GetString( "AssistantForm_lblPeopleContracts_Green" );
            AssistantForm_lblPeopleContracts_Red = rm.GetString( "AssistantForm_lblPeopleContracts_Red" );
            AssistantForm_lblPeopleContracts_Yellow1 = rm.GetString( "AssistantForm_lblPeopleContracts_Yellow1" );
            AssistantForm_lblPeopleContracts_Yellow2 = rm.GetString( "AssistantForm_lblPeopleContracts_Yellow2" );
            AssistantForm_lblPeopleQualifications_Green = rm.GetString( "AssistantForm_lblPeopleQualifications_Green" );
            AssistantForm_lblPeopleQualifications_RedNoEmps = rm.GetString( "AssistantForm_lblPeopleQualifications_RedNoEmps" );
            AssistantForm_lblPeopleQualifications_Red = rm.GetString( "AssistantForm_lblPeopleQualifications_Red" );
            AssistantForm_lblPeopleQualifications_Yellow1 = rm.GetString( "AssistantForm_lblPeopleQualifications_Yellow1" );
            AssistantForm_lblPeopleQualifications_Yellow2 = rm.GetString( "AssistantForm_lblPeopleQualifications_Yellow2" );
            AssistantForm_lblPeopleLanguages_Green = rm.GetString( "AssistantForm_lblPeopleLanguages_Green" );
            AssistantForm_lblPeopleLanguages_RedNoEmps = rm.GetString( "AssistantForm_lblPeopleLanguages_RedNoEmps" );
            AssistantForm_lblPeopleLanguages_Red = rm.GetString( "AssistantForm_lblPeopleLanguages_Red" );
            AssistantForm_lblPeopleLanguages_Yellow1 = rm.GetString( "AssistantForm_lblPeopleLanguages_Yellow1" );
            AssistantForm_lblPeopleLanguages_Yellow2 = rm.GetString( "AssistantForm_lblPeopleLanguages_Yellow2" );
            AssistantForm_lblPeopleExperience_Green = rm.GetString( "AssistantForm_lblPeopleExperience_Green" );
            AssistantForm_lblPeopleExperience_RedNoEmps = rm.GetString( "AssistantForm_lblPeopleExperience_RedNoEmps" );
            AssistantForm_lblPeopleExperience_Red = rm.GetString( "AssistantForm_lblPeopleExperience_Red" );
            AssistantForm_lblPeopleExperience_Yellow1 = rm.GetString( "AssistantForm_lblPeopleExperience_Yellow1" );
            AssistantForm_lblPeopleExperience_Yellow2 = rm.GetString( "AssistantForm_lblPeopleExperience_Yellow2" );
            AssistantForm_lblPeopleSalary_Red = rm.GetString( "AssistantForm_lblPeopleSalary_Red" );
            AssistantForm_lblPeopleSalary_Green = rm.GetString( "AssistantForm_lblPeopleSalary_Green" );
            AssistantForm_lblPeopleSalary_Yellow1 = rm.GetString( "AssistantForm_lblPeopleSalary_Yellow1" );
            AssistantForm_lblPeopleSalary_Yellow2 = rm.GetString( "AssistantForm_lblPeopleSalary_Yellow2" );
            // Work center strings break the usual pattern: two options, each with its own Green
            // and Yellow, plus a single Red and a RedNoEmps, six keys in all.
            AssistantForm_lblPeopleWorkCenter_Option1_Green = rm.GetString( "AssistantForm_lblPeopleWorkCenter_Option1_Green" );
            AssistantForm_lblPeopleWorkCenter_Red = rm.GetString( "AssistantForm_lblPeopleWorkCenter_Red" );
            AssistantForm_lblPeopleWorkCenter_Option1_Yellow = rm.GetString( "AssistantForm_lblPeopleWorkCenter_Option1_Yellow" );
            AssistantForm_lblPeopleWorkCenter_Option2_Green = rm.GetString( "AssistantForm_lblPeopleWorkCenter_Option2_Green" );
            AssistantForm_lblPeopleWorkCenter_Option2_Yellow = rm.GetString( "AssistantForm_lblPeopleWorkCenter_Option2_Yellow" );
            AssistantForm_lblPeopleWorkCenter_RedNoEmps = rm.GetString( "AssistantForm_lblPeopleWorkCenter_RedNoEmps" );
            // Job stage strings: the description group with its mission and responsibility
            // variants, then the org chart group with its own four variants and the job status
            // lines.
            AssistantForm_expgbJobDescription_Text = rm.GetString( "AssistantForm_expgbJobDescription_Text" );
            AssistantForm_lblJobMission_Red = rm.GetString( "AssistantForm_lblJobMission_Red" );
            AssistantForm_lblJobMission_Green = rm.GetString( "AssistantForm_lblJobMission_Green" );
            AssistantForm_lblJobMission_Yellow1 = rm.GetString( "AssistantForm_lblJobMission_Yellow1" );
            AssistantForm_lblJobMission_Yellow2 = rm.GetString( "AssistantForm_lblJobMission_Yellow2" );
            AssistantForm_lblJobResponsability_Red = rm.GetString( "AssistantForm_lblJobResponsability_Red" );
            AssistantForm_lblJobResponsability_Green = rm.GetString( "AssistantForm_lblJobResponsability_Green" );
            AssistantForm_lblJobResponsability_Yellow1 = rm.GetString( "AssistantForm_lblJobResponsability_Yellow1" );
            AssistantForm_lblJobResponsability_Yellow2 = rm.GetString( "AssistantForm_lblJobResponsability_Yellow2" );
            AssistantForm_expgbOrgChart_title = rm.GetString( "AssistantForm_expgbOrgChart_title" );
            AssistantForm_lblJobOrgChart_Green = rm.GetString( "AssistantForm_lblJobOrgChart_Green" );
            AssistantForm_lblJobOrgChart_Red = rm.GetString( "AssistantForm_lblJobOrgChart_Red" );
            AssistantForm_lblJobOrgChart_Yellow1 = rm.GetString( "AssistantForm_lblJobOrgChart_Yellow1" );
            AssistantForm_lblJobOrgChart_Yellow2 = rm.GetString( "AssistantForm_lblJobOrgChart_Yellow2" );
            AssistantForm_lblJobStatusActive = rm.GetString( "AssistantForm_lblJobStatusActive" );
            AssistantForm_lblJobStatusHistoric = rm.GetString( "AssistantForm_lblJobStatusHistoric" );
            // Competence stage strings: the help text, a dictionary title with four numbered
            // lines, then the job profile and employee profile groups, each with a title and four
            // colour variants.
            AssistantForm_lbl_lblCompetenceHelp1 = rm.GetString( "AssistantForm_lbl_lblCompetenceHelp1" );
            AssistantForm_lblCompetencesDictionaryTitle = rm.GetString( "AssistantForm_lblCompetencesDictionaryTitle" );
            AssistantForm_lblCompetencesDictionary1 = rm.GetString( "AssistantForm_lblCompetencesDictionary1" );
            AssistantForm_lblCompetencesDictionary2 = rm.GetString( "AssistantForm_lblCompetencesDictionary2" );
            AssistantForm_lblCompetencesDictionary3 = rm.GetString( "AssistantForm_lblCompetencesDictionary3" );
            AssistantForm_lblCompetencesDictionary4 = rm.GetString( "AssistantForm_lblCompetencesDictionary4" );
            AssistantForm_expgbCompetenceJobProfile = rm.GetString( "AssistantForm_expgbCompetenceJobProfile" );
            AssistantForm_lblCompetenceJobProfile_Red = rm.GetString( "AssistantForm_lblCompetenceJobProfile_Red" );
            AssistantForm_lblCompetenceJobProfile_Green = rm.GetString( "AssistantForm_lblCompetenceJobProfile_Green" );
            AssistantForm_lblCompetenceJobProfile_Yellow1 = rm.GetString( "AssistantForm_lblCompetenceJobProfile_Yellow1" );
            AssistantForm_lblCompetenceJobProfile_Yellow2 = rm.GetString( "AssistantForm_lblCompetenceJobProfile_Yellow2" );
            AssistantForm_expgbCompetenceEmployeeProfile = rm.GetString( "AssistantForm_expgbCompetenceEmployeeProfile" );
            AssistantForm_lblCompetenceEmployeeProfile_Red = rm.GetString( "AssistantForm_lblCompetenceEmployeeProfile_Red" );
            AssistantForm_lblCompetenceEmployeeProfile_Green = rm.GetString( "AssistantForm_lblCompetenceEmployeeProfile_Green" );
            AssistantForm_lblCompetenceEmployeeProfile_Yellow1 = rm.GetString( "AssistantForm_lblCompetenceEmployeeProfile_Yellow1" );
            AssistantForm_lblCompetenceEmployeeProfile_Yellow2 = rm.GetString( "AssistantForm_lblCompetenceEmployeeProfile_Yellow2" );
            AssistantForm_lblCompetencesStatusActive = rm.GetString( "AssistantForm_lblCompetencesStatusActive" );
            AssistantForm_lblCompetencesStatusHistoric = rm.GetString( "AssistantForm_lblCompetencesStatusHistoric" );
            // Contract info texts and the costs group. Costs has Red, Green and both Yellows but
            // no RedNoEmps, and its two Yellow keys are read in reverse order here, which does not
            // matter because each key fills its own field.
            AssistantForm_lnkPeopleInfo_Contract = rm.GetString( "AssistantForm_lnkPeopleInfo_Contract" );
            AssistantForm_lblPeopleInfo_Contract1 = rm.GetString( "AssistantForm_lblPeopleInfo_Contract1" );
            AssistantForm_lblPeopleInfo_Contract2 = rm.GetString( "AssistantForm_lblPeopleInfo_Contract2" );
            AssistantForm_PeopleCosts_Title = rm.GetString( "AssistantForm_PeopleCosts_Title" );
            AssistantForm_lblPeopleCosts_Red = rm.GetString( "AssistantForm_lblPeopleCosts_Red" );
            AssistantForm_lblPeopleCosts_Green = rm.GetString( "AssistantForm_lblPeopleCosts_Green" );
            AssistantForm_lblPeopleCosts_Yellow2 = rm.GetString( "AssistantForm_lblPeopleCosts_Yellow2" );
            AssistantForm_lblPeopleCosts_Yellow1 = rm.GetString( "AssistantForm_lblPeopleCosts_Yellow1" );
            // Training stage strings. The critical analysis block has a title, two body lines and
            // a link, and the plan design group has just one Yellow and one Red key.
            AssistantForm_lnk_ShowIntroAgain = rm.GetString( "AssistantForm_lnk_ShowIntroAgain" );
            AssistantForm_lbl_lblTrainingHelp1 = rm.GetString( "AssistantForm_lbl_lblTrainingHelp1" );
            AssistantForm_lbl_lblTrainingAnalizeCritical = rm.GetString( "AssistantForm_lbl_lblTrainingAnalizeCritical" );
            AssistantForm_lbl_lblTrainingAnalizeCritical1 = rm.GetString( "AssistantForm_lbl_lblTrainingAnalizeCritical1" );
            AssistantForm_lbl_lblTrainingAnalizeCritical2 = rm.GetString( "AssistantForm_lbl_lblTrainingAnalizeCritical2" );
            AssistantForm_lnk_lnkTrainingAnalizeCritical = rm.GetString( "AssistantForm_lnk_lnkTrainingAnalizeCritical" );
            AssistantForm_Training_expgbTrainingPlanDesign = rm.GetString( "AssistantForm_Training_expgbTrainingPlanDesign" );
            AssistantForm_Training_lblTrainingPeopleWithDevPlan_Yellow = rm.GetString( "AssistantForm_Training_lblTrainingPeopleWithDevPlan_Yellow" );
            AssistantForm_Training_lblTrainingRed = rm.GetString( "AssistantForm_Training_lblTrainingRed" );
            AssistantForm_lblPeopleTraining_lblTrainingStatusGapsYes = rm.GetString( "AssistantForm_lblPeopleTraining_lblTrainingStatusGapsYes" );
            AssistantForm_lblPeopleTraining_lblTrainingStatusGapsNo = rm.GetString( "AssistantForm_lblPeopleTraining_lblTrainingStatusGapsNo" );
            AssistantForm_lbl_lblTrainingStatusTrainigPlan = rm.GetString( "AssistantForm_lbl_lblTrainingStatusTrainigPlan" );
            // Button text and its tooltip are separate keys. LoadI18N applies the pair to
            // btnShowInitialPage, which it places in the people stage's tutorial region.
            AssistantForm_btn_btnShowInitialPage = rm.GetString( "AssistantForm_btn_btnShowInitialPage" );
            AssistantForm_btn_btnShowInitialPage_Tooltip = rm.GetString( "AssistantForm_btn_btnShowInitialPage_Tooltip" );
            // Tooltip texts for the three picture boxes. LoadI18N attaches them to pictureBoxBCN,
            // pictureBoxGarnerex and pictureBoxCCZ. Note that the CCB key goes to pictureBoxBCN.
            AssistantForm_str_strGoToCCB = rm.GetString( "AssistantForm_str_strGoToCCB" );
            AssistantForm_str_strGoToCCZ = rm.GetString( "AssistantForm_str_strGoToCCZ" );
            AssistantForm_str_strGoToGARNEREX = rm.GetString( "AssistantForm_str_strGoToGARNEREX" );
            // Stage headers, one per stage. LoadI18N writes each to the matching lblXStageHeader1
            // label.
            AssistantForm_lbl_lblPeopleStageHeader = rm.GetString( "AssistantForm_lbl_lblPeopleStageHeader" );
            AssistantForm_lbl_lblJobStageHeader = rm.GetString( "AssistantForm_lbl_lblJobStageHeader" );
            AssistantForm_lbl_lblCompetencesStageHeader = rm.GetString( "AssistantForm_lbl_lblCompetencesStageHeader" );
            AssistantForm_lbl_lblTrainingStageHeader = rm.GetString( "AssistantForm_lbl_lblTrainingStageHeader" );
            // Texts for messages and buttons that LoadI18N does not place on any control; they are
            // kept only in their fields.
            AssistantForm_str_strDemoVersion = rm.GetString( "AssistantForm_str_strDemoVersion" );
            AssistantForm_btn_btnAddPerson = rm.GetString( "AssistantForm_btn_btnAddPerson" );
            AssistantForm_lnk_lnkImportPeopleDirectly = rm.GetString( "AssistantForm_lnk_lnkImportPeopleDirectly" );
            AssistantForm_lbl_lnkConfig = rm.GetString( "AssistantForm_lbl_lnkConfig" );
            // Tooltip keys for the two people import links. They are paired in LoadI18N with
            // lnkPeopleImport and lnkPeopleImportDirectly, while lnkJobCreateDirectly gets text
            // but no tooltip.
            AssistantForm_lnk_lnkPeopleImport_Tooltip = rm.GetString( "AssistantForm_lnk_lnkPeopleImport_Tooltip" );
            AssistantForm_lnk_lnkImportPeopleDirectly_Tooltip = rm.GetString( "AssistantForm_lnk_lnkImportPeopleDirectly_Tooltip" );
            AssistantForm_lnk_lnkJobCreateDirectly = rm.GetString( "AssistantForm_lnk_lnkJobCreateDirectly" );
            AssistantForm_str_strFraudulentAttempt = rm.GetString( "AssistantForm_str_strFraudulentAttempt" );
            AssistantForm_str_strMaxJobsReached = rm.GetString( "AssistantForm_str_strMaxJobsReached" );
            // The Intro_ keys come from the same "labels" resource set even though their prefix
            // differs. LoadI18N applies them to this form's btnVideo and btnDemo, each with a
            // tooltip.
            Intro_btn_btnVideo = rm.GetString( "Intro_btn_btnVideo" );
            Intro_btn_btnVideo_Tooltip = rm.GetString( "Intro_btn_btnVideo_Tooltip" );
            Intro_btn_btnDemo = rm.GetString( "Intro_btn_btnDemo" );
            Intro_btn_btnDemo_Tooltip = rm.GetString( "Intro_btn_btnDemo_Tooltip" );


        }

    }
        /// <summary>
        /// Copies the fields filled by InitializeLabels onto the controls and never reads the
        /// resource manager itself. Each statement only overwrites a Text property or a tooltip, so
        /// calling it again, for example after reloading the fields, replaces the earlier text
        /// without leaving anything behind.
        /// </summary>
        void LoadI18N()
    {
            // All tooltips on the form go through the one toolTip1 component. SetToolTip keeps one
            // text per control, so a second call for the same control replaces its text instead of
            // adding another.
            toolTip1.SetToolTip(pictureBoxBCN, AssistantForm_str_strGoToCCB);
            toolTip1.SetToolTip(pictureBoxGarnerex, AssistantForm_str_strGoToGARNEREX);
            toolTip1.SetToolTip(pictureBoxCCZ, AssistantForm_str_strGoToCCZ);

            // Button caption and tooltip come from two separate fields. A null caption from a
            // missing key does not affect the tooltip, and the reverse also holds.
            this.btnVideo.Text = Intro_btn_btnVideo;
            toolTip1.SetToolTip(this.btnVideo, Intro_btn_btnVideo_Tooltip); 

            this.btnDemo.Text = Intro_btn_btnDemo;
            toolTip1.SetToolTip(this.btnDemo, Intro_btn_btnDemo_Tooltip); 
            

            #region HEADER
            // Header row: four stage titles. Each stage region further down sets its own stage
            // header label from a different key.
            lblHeaderPeople_Title.Text = AssistantForm_lbl_lblPeople;

            lblHeaderJobs_Title.Text = AssistantForm_lbl_lblJobs;

            lblHeaderCompetences_Title.Text = AssistantForm_lbl_lblCompetences;

            lblHeaderTraining_Title.Text = AssistantForm_lbl_lblTraining;
            #endregion

            #region PEOPLE

            // The direct import link gets both caption and tooltip here. The tooltip text comes
            // from its own key, not from the caption.
            lnkPeopleImportDirectly.Text = AssistantForm_lnk_lnkImportPeopleDirectly;
            toolTip1.SetToolTip(lnkPeopleImportDirectly, AssistantForm_lnk_lnkImportPeopleDirectly_Tooltip);
            lblPeopleStageHeader1.Text = AssistantForm_lbl_lblPeopleStageHeader;

            #region HELP

                // Help Status
                                lblPeopleStatusTitle.Text = AssistantForm_lbl_lblStatusTitle;

                // People help
                                lblPeopleHelpTitle.Text = AssistantForm_lbl_lblHelpTitle;
                // Only the people stage sets a warning panel title in addition to the status and
                // help titles shared by all four stages.
                lblPeopleHelp1.Text = AssistantForm_lbl_lblPeopleHelp1;
                lblPeopleInfoTitle.Text = AssistantForm_lbl_lblWarningTitle;
                #endregion


            // Import block: header, one description line, then the import link with its caption
            // and tooltip.
            lblPeopleImportHeader.Text = AssistantForm_lbl_lblPeopleImportHeader;
            lblPeopleImport1.Text = AssistantForm_lbl_lblPeopleImport1;
            
            lnkPeopleImport.Text = AssistantForm_lnk_lnkPeopleImport;
            toolTip1.SetToolTip(lnkPeopleImport, AssistantForm_lnk_lnkPeopleImport_Tooltip);

            // Titles for the five expandable people groups. The variant labels below sit under
            // these headings.
            expgbPeoplePersonal.Text = AssistantForm_PeoplePersonal_Title;
            expgbPeopleProfesional.Text = AssistantForm_PeopleProfesional_Title;
            expgbPeopleCV.Text = AssistantForm_PeopleCV_Title;
            expgbPeopleSalary.Text = AssistantForm_PeopleSalary_Title;
            expgbWorkCenters.Text = AssistantForm_PeopleWorkCenters_Title;

            // Personal
            lblPeoplePersonal_Green.Text = AssistantForm_lbl_lblPeoplePersonal_Green;
            // Personal item variants. The RedNoEmps family starts with Administrative on the next
            // lines, so Personal has only the four colour variants.
            lblPeoplePersonal_Yellow1.Text = AssistantForm_lbl_lblPeoplePersonal_Yellow1;
            lblPeoplePersonal_Yellow2.Text = AssistantForm_lbl_lblPeoplePersonal_Yellow2;
            lblPeoplePersonal_Red.Text = AssistantForm_lbl_lblPeoplePersonal_Red;
            // Five items follow, each setting RedNoEmps, Green, Red, Yellow1 and Yellow2 in that
            // order. The order does not matter because each label reads only its own field.
            lblPeopleAdministrative_RedNoEmps.Text = AssistantForm_lblPeopleAdministrative_RedNoEmps;
            lblPeopleAdministrative_Green.Text = AssistantForm_lblPeopleAdministrative_Green;
            lblPeopleAdministrative_Red.Text = AssistantForm_lblPeopleAdministrative_Red;
            lblPeopleAdministrative_Yellow1.Text = AssistantForm_lblPeopleAdministrative_Yellow1;
            lblPeopleAdministrative_Yellow2.Text = AssistantForm_lblPeopleAdministrative_Yellow2;
            lblPeopleContracts_RedNoEmps.Text = AssistantForm_lblPeopleContracts_RedNoEmps;
            lblPeopleContracts_Green.Text = AssistantForm_lblPeopleContracts_Green;
            lblPeopleContracts_Red.Text = AssistantForm_lblPeopleContracts_Red;
            lblPeopleContracts_Yellow1.Text = AssistantForm_lblPeopleContracts_Yellow1;
            lblPeopleContracts_Yellow2.Text = AssistantForm_lblPeopleContracts_Yellow2;
            lblPeopleQualifications_RedNoEmps.Text = AssistantForm_lblPeopleQualifications_RedNoEmps;
            lblPeopleQualifications_Green.Text = AssistantForm_lblPeopleQualifications_Green;
            lblPeopleQualifications_Red.Text = AssistantForm_lblPeopleQualifications_Red;
            lblPeopleQualifications_Yellow1.Text = AssistantForm_lblPeopleQualifications_Yellow1;
            lblPeopleQualifications_Yellow2.Text = AssistantForm_lblPeopleQualifications_Yellow2;
            lblPeopleLanguages_RedNoEmps.Text = AssistantForm_lblPeopleLanguages_RedNoEmps;
            lblPeopleLanguages_Green.Text = AssistantForm_lblPeopleLanguages_Green;
            lblPeopleLanguages_Red.Text = AssistantForm_lblPeopleLanguages_Red;
            lblPeopleLanguages_Yellow1.Text = AssistantForm_lblPeopleLanguages_Yellow1;
            lblPeopleLanguages_Yellow2.Text = AssistantForm_lblPeopleLanguages_Yellow2;
            lblPeopleExperience_RedNoEmps.Text = AssistantForm_lblPeopleExperience_RedNoEmps;
            lblPeopleExperience_Green.Text = AssistantForm_lblPeopleExperience_Green;
            lblPeopleExperience_Red.Text = AssistantForm_lblPeopleExperience_Red;
            lblPeopleExperience_Yellow1.Text = AssistantForm_lblPeopleExperience_Yellow1;
            lblPeopleExperience_Yellow2.Text = AssistantForm_lblPeopleExperience_Yellow2;
            // Salary and costs carry only the four colour variants. Costs labels draw on the
            // fields read near the end of InitializeLabels.
            lblPeopleSalary_Green.Text = AssistantForm_lblPeopleSalary_Green;
            lblPeopleSalary_Red.Text = AssistantForm_lblPeopleSalary_Red;
            lblPeopleSalary_Yellow1.Text = AssistantForm_lblPeopleSalary_Yellow1;
            lblPeopleSalary_Yellow2.Text = AssistantForm_lblPeopleSalary_Yellow2;
            lblPeopleCosts_Green.Text = AssistantForm_lblPeopleCosts_Green;
            lblPeopleCosts_Red.Text = AssistantForm_lblPeopleCosts_Red;
            lblPeopleCosts_Yellow1.Text = AssistantForm_lblPeopleCosts_Yellow1;
            lblPeopleCosts_Yellow2.Text = AssistantForm_lblPeopleCosts_Yellow2;
            // Work center labels: Option1 and Option2 each have Green and Yellow, plus one
            // RedNoEmps and one Red shared by both options.
            lblPeopleWorkCenter_Option1_Green.Text = AssistantForm_lblPeopleWorkCenter_Option1_Green;
            lblPeopleWorkCenter_Option1_Yellow.Text = AssistantForm_lblPeopleWorkCenter_Option1_Yellow;
            lblPeopleWorkCenter_RedNoEmps.Text = AssistantForm_lblPeopleWorkCenter_RedNoEmps;
            lblPeopleWorkCenter_Option2_Green.Text = AssistantForm_lblPeopleWorkCenter_Option2_Green;
            lblPeopleWorkCenter_Option2_Yellow.Text = AssistantForm_lblPeopleWorkCenter_Option2_Yellow;
            lblPeopleWorkCenter_Red.Text = AssistantForm_lblPeopleWorkCenter_Red;
            // Two contract info lines. The contract link key read in InitializeLabels is not
            // assigned to any control here.
            lblPeopleInfo_Contract1.Text = AssistantForm_lblPeopleInfo_Contract1;
            lblPeopleInfo_Contract2.Text = AssistantForm_lblPeopleInfo_Contract2;


            #region Tutorial
            // The tutorial button region sits inside the people region, so its caption and tooltip
            // are set together with the people stage texts.
            btnShowInitialPage.Text = AssistantForm_btn_btnShowInitialPage;
            toolTip1.SetToolTip(btnShowInitialPage, AssistantForm_btn_btnShowInitialPage_Tooltip);
            #endregion

            #endregion

            #region JOBS

            // Job stage: stage header, the shared status and help titles, then the description and
            // org chart groups.
            lblJobStageHeader1.Text = AssistantForm_lbl_lblJobStageHeader;

            #region HELP

                // Help Status
                lblJobStatusTitle.Text = AssistantForm_lbl_lblStatusTitle;

                // Job help
                lblJobHelpTitle.Text = AssistantForm_lbl_lblHelpTitle;
                lblJobHelp1.Text = AssistantForm_lbl_lblPeopleHelp1;
                

                #endregion


            // Direct job creation link: caption only, no tooltip, unlike the two people import
            // links.
            lnkJobCreateDirectly.Text = AssistantForm_lnk_lnkJobCreateDirectly;

            // The description group holds two items, mission and responsibility, each with four
            // colour variants and no RedNoEmps.
            expgbJobDescription.Text = AssistantForm_expgbJobDescription_Text;
            lblJobMission_Red.Text = AssistantForm_lblJobMission_Red;
            lblJobMission_Green.Text = AssistantForm_lblJobMission_Green;
            lblJobMission_Yellow1.Text = AssistantForm_lblJobMission_Yellow1;
            lblJobMission_Yellow2.Text = AssistantForm_lblJobMission_Yellow2;
            lblJobResponsability_Red.Text = AssistantForm_lblJobResponsability_Red;
            lblJobResponsability_Green.Text = AssistantForm_lblJobResponsability_Green;
            lblJobResponsability_Yellow1.Text = AssistantForm_lblJobResponsability_Yellow1;
            lblJobResponsability_Yellow2.Text = AssistantForm_lblJobResponsability_Yellow2;

            // Org chart group: title plus four colour variants.
            expgbOrgChart.Text = AssistantForm_expgbOrgChart_title;
            lblJobOrgChart_Green.Text = AssistantForm_lblJobOrgChart_Green;
            lblJobOrgChart_Red.Text = AssistantForm_lblJobOrgChart_Red;
            lblJobOrgChart_Yellow1.Text = AssistantForm_lblJobOrgChart_Yellow1;
            lblJobOrgChart_Yellow2.Text = AssistantForm_lblJobOrgChart_Yellow2;
            #endregion

            #region COMPETENCES

            // Competence stage header, followed by the shared status and help titles and its own
            // help text.
            lblCompetenceStageHeader1.Text = AssistantForm_lbl_lblCompetencesStageHeader;

            #region HELP

                // Help Status
                lblCompetenceStatusTitle.Text = AssistantForm_lbl_lblStatusTitle;

                // Competence help
                lblCompetenceHelpTitle.Text = AssistantForm_lbl_lblHelpTitle;
                lblCompetenceHelp1.Text = AssistantForm_lbl_lblCompetenceHelp1;
                

                #endregion


            // Dictionary block: title, then four lines, each mapped to a label with the same
            // number.
            lblCompetencesDictionaryTitle.Text = AssistantForm_lblCompetencesDictionaryTitle;

            lblCompetencesDictionary1.Text = AssistantForm_lblCompetencesDictionary1;
            lblCompetencesDictionary2.Text = AssistantForm_lblCompetencesDictionary2;
            lblCompetencesDictionary3.Text = AssistantForm_lblCompetencesDictionary3;
            lblCompetencesDictionary4.Text = AssistantForm_lblCompetencesDictionary4;

            // Job profile group: title and four colour variants. The employee profile group below
            // follows the same shape.
            expgbCompetenceJobProfile.Text = AssistantForm_expgbCompetenceJobProfile;
            lblCompetenceJobProfile_Red.Text = AssistantForm_lblCompetenceJobProfile_Red;
            lblCompetenceJobProfile_Green.Text = AssistantForm_lblCompetenceJobProfile_Green;
            lblCompetenceJobProfile_Yellow1.Text = AssistantForm_lblCompetenceJobProfile_Yellow1;
            lblCompetenceJobProfile_Yellow2.Text = AssistantForm_lblCompetenceJobProfile_Yellow2;

            // Employee profile group, set up the same way as the job profile group just above.
            expgbCompetenceEmployeeProfile.Text = AssistantForm_expgbCompetenceEmployeeProfile;
            lblCompetenceEmployeeProfile_Red.Text = AssistantForm_lblCompetenceEmployeeProfile_Red;
            lblCompetenceEmployeeProfile_Green.Text = AssistantForm_lblCompetenceEmployeeProfile_Green;
            lblCompetenceEmployeeProfile_Yellow1.Text = AssistantForm_lblCompetenceEmployeeProfile_Yellow1;
            lblCompetenceEmployeeProfile_Yellow2.Text = AssistantForm_lblCompetenceEmployeeProfile_Yellow2;

            #endregion

            #region TRAINING

            // Training stage header, followed by the shared status and help titles and the
            // training help text.
            lblTrainingStageHeader1.Text = AssistantForm_lbl_lblTrainingStageHeader;

            #region HELP

                // Help Status
                lblTrainingStatusTitle.Text = AssistantForm_lbl_lblStatusTitle;

                // Training help
                lblTrainingHelpTitle.Text = AssistantForm_lbl_lblHelpTitle;
                lblTrainingHelp1.Text = AssistantForm_lbl_lblTrainingHelp1;
                

                #endregion


            // Critical analysis block: title, two body lines and a link caption. None of them gets
            // a tooltip.
            lblTrainingAnalizeCritical.Text = AssistantForm_lbl_lblTrainingAnalizeCritical;
            lblTrainingAnalizeCritical1.Text = AssistantForm_lbl_lblTrainingAnalizeCritical1;
            lblTrainingAnalizeCritical2.Text = AssistantForm_lbl_lblTrainingAnalizeCritical2;
            lnkTrainingAnalizeCritical.Text = AssistantForm_lnk_lnkTrainingAnalizeCritical;

            // The plan design group has a single Yellow label. The Red label on the next lines
            // takes the generic training Red key, AssistantForm_Training_lblTrainingRed, not one
            // named after the group.
            expgbTrainingPlanDesign.Text = AssistantForm_Training_expgbTrainingPlanDesign;
            lblTrainingPeopleWithDevPlan_Yellow.Text = AssistantForm_Training_lblTrainingPeopleWithDevPlan_Yellow;

            lblTrainingPlanDesign_Red.Text = AssistantForm_Training_lblTrainingRed;

            #endregion

            #region Config

            // The four configuration links share one string, so changing that single resource
            // entry changes all four captions at once.
            lnkLabelConfig1.Text = AssistantForm_lbl_lnkConfig;
            lnkLabelConfig2.Text = AssistantForm_lbl_lnkConfig;
            lnkLabelConfig3.Text = AssistantForm_lbl_lnkConfig;
            lnkLabelConfig4.Text = AssistantForm_lbl_lnkConfig;
            #endregion

        }


        #endregion
    }
}
