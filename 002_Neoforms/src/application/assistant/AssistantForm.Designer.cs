using System.Resources;
using Infragistics.Win.UltraWinGrid.ExcelExport;
namespace Neo.forms.application.assistant
{
    partial class AssistantForm : System.Windows.Forms.Form
    {
        private const string ASSISTANT_SHOWINTRO = "ASSISTANT_SHOWINTRO";

        //Resources resource manager
        /// <summary>
        /// The resource manager containing all the Visual Components literals in all languages
        /// </summary>
        private ResourceManager rm;

        //Recursos.
        //Labels
        /// <summary>
        /// The string name for AssistantForm_lbl_lblCompetenceCharts.Text
        /// </summary>
        private string AssistantForm_lbl_lblCompetenceCharts;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeople.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeople;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblJobs.Text
        /// </summary>
        private string AssistantForm_lbl_lblJobs;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblCompetences.Text
        /// </summary>
        private string AssistantForm_lbl_lblCompetences;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblTraining.Text
        /// </summary>
        private string AssistantForm_lbl_lblTraining;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPercentage.Text
        /// </summary>
        private string AssistantForm_lbl_lblPercentage;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblToCompleteFollowSteps.Text
        /// </summary>
        private string AssistantForm_lbl_lblToCompleteFollowSteps;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblStatusTitle.Text
        /// </summary>
        private string AssistantForm_lbl_lblStatusTitle;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblHelpTitle.Text
        /// </summary>
        private string AssistantForm_lbl_lblHelpTitle;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblWarningTitle.Text
        /// </summary>
        private string AssistantForm_lbl_lblWarningTitle;
        
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeopleImportHeader.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeopleImportHeader;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeopleImport1.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeopleImport1;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeopleStatusActive.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeopleStatusActive;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeopleStatusHistoric.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeopleStatusHistoric;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeopleStatusWorkCenters.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeopleStatusWorkCenters;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeopleHelp1.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeopleHelp1;
        /// <summary>
        /// The string name for AssistantForm_PeoplePersonal_Title.Text
        /// </summary>
        private string AssistantForm_PeoplePersonal_Title;
        /// <summary>
        /// The string name for AssistantForm_PeopleProfesional_Title.Text
        /// </summary>
        private string AssistantForm_PeopleProfesional_Title;
        /// <summary>
        /// The string name for AssistantForm_PeopleCV_Title.Text
        /// </summary>
        private string AssistantForm_PeopleCV_Title;
        /// <summary>
        /// The string name for AssistantForm_PeopleSalary_Title.Text
        /// </summary>
        private string AssistantForm_PeopleSalary_Title;

        /// <summary>
        /// The string name for AssistantForm_PeopleWorkCenters_Title.Text
        /// </summary>
        private string AssistantForm_PeopleWorkCenters_Title;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPercentage2.Text
        /// </summary>
        private string AssistantForm_lbl_lblPercentage2;
        /// <summary>
        /// The string name for AssistantForm_lnk_lnkPeopleImport.Text
        /// </summary>
        private string AssistantForm_lnk_lnkPeopleImport;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblNumPeople.Text
        /// </summary>
        private string AssistantForm_lbl_lblNumPeople;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblNumJobs.Text
        /// </summary>
        private string AssistantForm_lbl_lblNumJobs;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblNumWorkCenters.Text
        /// </summary>
        private string AssistantForm_lbl_lblNumWorkCenters;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeoplePersonal_Green.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeoplePersonal_Green;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeoplePersonal_Red.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeoplePersonal_Red;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeoplePersonal_Yellow1.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeoplePersonal_Yellow1;
        /// <summary>
        /// The string name for AssistantForm_lbl_lblPeoplePersonal_Yellow2.Text
        /// </summary>
        private string AssistantForm_lbl_lblPeoplePersonal_Yellow2;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleAdministrative_RedNoEmps.Text
        /// </summary>
        private string AssistantForm_lblPeopleAdministrative_RedNoEmps;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleAdministrative_Green.Text
        /// </summary>
        private string AssistantForm_lblPeopleAdministrative_Green;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleAdministrative_Red.Text
        /// </summary>
        private string AssistantForm_lblPeopleAdministrative_Red;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleAdministrative_Yellow1.Text
        /// </summary>
        private string AssistantForm_lblPeopleAdministrative_Yellow1;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleAdministrative_Yellow2.Text
        /// </summary>
        private string AssistantForm_lblPeopleAdministrative_Yellow2;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleContracts_RedNoEmps.Text
        /// </summary>
        private string AssistantForm_lblPeopleContracts_RedNoEmps;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleContracts_Green.Text
        /// </summary>
        private string AssistantForm_lblPeopleContracts_Green;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleContracts_Red.Text
        /// </summary>
        private string AssistantForm_lblPeopleContracts_Red;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleContracts_Yellow1.Text
        /// </summary>
        private string AssistantForm_lblPeopleContracts_Yellow1;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleContracts_Yellow2.Text
        /// </summary>
        private string AssistantForm_lblPeopleContracts_Yellow2;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleQualifications_Green.Text
        /// </summary>
        private string AssistantForm_lblPeopleQualifications_Green;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleQualifications_RedNoEmps.Text
        /// </summary>
        private string AssistantForm_lblPeopleQualifications_RedNoEmps;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleQualifications_Red.Text
        /// </summary>
        private string AssistantForm_lblPeopleQualifications_Red;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleQualifications_Yellow1.Text
        /// </summary>
        private string AssistantForm_lblPeopleQualifications_Yellow1;
        /// <summary>
        /// The string name for AssistantForm_lblPeopleQualifications_Yellow2.Text
        /// </summary>
        private string AssistantForm_lblPeopleQualifications_Yellow2;
        private string AssistantForm_lblPeopleLanguages_Green;
        private string AssistantForm_lblPeopleLanguages_RedNoEmps;
        private string AssistantForm_lblPeopleLanguages_Red;
        private string AssistantForm_lblPeopleLanguages_Yellow1;
        private string AssistantForm_lblPeopleLanguages_Yellow2;
        private string AssistantForm_lblPeopleExperience_Green;
        private string AssistantForm_lblPeopleExperience_RedNoEmps;
        private string AssistantForm_lblPeopleExperience_Red;
        private string AssistantForm_lblPeopleExperience_Yellow1;
        private string AssistantForm_lblPeopleExperience_Yellow2;
        private string AssistantForm_lblPeopleSalary_Red;
        private string AssistantForm_lblPeopleSalary_Green;
        private string AssistantForm_lblPeopleSalary_Yellow1;
        private string AssistantForm_lblPeopleSalary_Yellow2;
        private string AssistantForm_lblPeopleWorkCenter_Option1_Green;
        private string AssistantForm_lblPeopleWorkCenter_Red;
        private string AssistantForm_lblPeopleWorkCenter_Option1_Yellow;
        private string AssistantForm_lblPeopleWorkCenter_Option2_Green;
        private string AssistantForm_lblPeopleWorkCenter_Option2_Yellow;
        private string AssistantForm_lblPeopleWorkCenter_RedNoEmps;
        private string AssistantForm_expgbJobDescription_Text;
        private string AssistantForm_lblJobMission_Red;
        private string AssistantForm_lblJobMission_Green;
        private string AssistantForm_lblJobMission_Yellow1;
        private string AssistantForm_lblJobMission_Yellow2;
        private string AssistantForm_lblJobResponsability_Red;
        private string AssistantForm_lblJobResponsability_Green;
        private string AssistantForm_lblJobResponsability_Yellow1;
        private string AssistantForm_lblJobResponsability_Yellow2;
        private string AssistantForm_expgbOrgChart_title;
        private string AssistantForm_lblJobOrgChart_Green;
        private string AssistantForm_lblJobOrgChart_Red;
        private string AssistantForm_lblJobOrgChart_Yellow1;
        private string AssistantForm_lblJobOrgChart_Yellow2;
        private string AssistantForm_lblJobStatusActive;
        private string AssistantForm_lblJobStatusHistoric;
        private string AssistantForm_lbl_lblCompetenceHelp1;
        private string AssistantForm_lblCompetencesDictionaryTitle;
        private string AssistantForm_lblCompetencesDictionary1; 
        private string AssistantForm_lblCompetencesDictionary2; 
        private string AssistantForm_lblCompetencesDictionary3;
        private string AssistantForm_lblCompetencesDictionary4;
        private string AssistantForm_expgbCompetenceJobProfile;
        private string AssistantForm_lblCompetenceJobProfile_Red;
        private string AssistantForm_lblCompetenceJobProfile_Green;
        private string AssistantForm_lblCompetenceJobProfile_Yellow1;
        private string AssistantForm_lblCompetenceJobProfile_Yellow2;
        private string AssistantForm_expgbCompetenceEmployeeProfile;
        private string AssistantForm_lblCompetenceEmployeeProfile_Red;
        private string AssistantForm_lblCompetenceEmployeeProfile_Green;
        private string AssistantForm_lblCompetenceEmployeeProfile_Yellow1;
        private string AssistantForm_lblCompetenceEmployeeProfile_Yellow2;
        private string AssistantForm_lblCompetencesStatusActive;
        private string AssistantForm_lblCompetencesStatusHistoric;
        private string AssistantForm_lnkPeopleInfo_Contract;
        private string AssistantForm_lblPeopleInfo_Contract1;
        private string AssistantForm_lblPeopleInfo_Contract2;
        private string AssistantForm_PeopleCosts_Title;
        private string AssistantForm_lblPeopleCosts_Red;
        private string AssistantForm_lblPeopleCosts_Green;
        private string AssistantForm_lblPeopleCosts_Yellow2;
        private string AssistantForm_lblPeopleCosts_Yellow1;
        private string AssistantForm_lnk_ShowIntroAgain;
        private string AssistantForm_lbl_lblTrainingHelp1;
        private string AssistantForm_lbl_lblTrainingAnalizeCritical;
        private string AssistantForm_lbl_lblTrainingAnalizeCritical1;
        private string AssistantForm_lbl_lblTrainingAnalizeCritical2;
        private string AssistantForm_lnk_lnkTrainingAnalizeCritical;
        private string AssistantForm_Training_expgbTrainingPlanDesign;
        private string AssistantForm_Training_lblTrainingPeopleWithDevPlan_Yellow;
        private string AssistantForm_Training_lblTrainingRed;
        private string AssistantForm_lblPeopleTraining_lblTrainingStatusGapsYes;
        private string AssistantForm_lblPeopleTraining_lblTrainingStatusGapsNo;
        private string AssistantForm_lbl_lblTrainingStatusTrainigPlan;
        private string AssistantForm_btn_btnShowInitialPage;
        private string AssistantForm_btn_btnShowInitialPage_Tooltip;
        private string AssistantForm_str_strGoToCCB;
        private string AssistantForm_str_strGoToCCZ;
        private string AssistantForm_str_strGoToGARNEREX;
        private string AssistantForm_lbl_lblPeopleStageHeader;
        private string AssistantForm_lbl_lblJobStageHeader;
        private string AssistantForm_lbl_lblCompetencesStageHeader;
        private string AssistantForm_lbl_lblTrainingStageHeader;
        /// <summary>
        /// The string name for AssistantForm_str_strDemoVersion.Text
        /// </summary>
        private string AssistantForm_str_strDemoVersion;
        private string AssistantForm_btn_btnAddPerson;
        private string AssistantForm_lnk_lnkImportPeopleDirectly;
        private string AssistantForm_lbl_lnkConfig;
        private string AssistantForm_lnk_lnkPeopleImport_Tooltip;
        private string AssistantForm_lnk_lnkImportPeopleDirectly_Tooltip;
        private string AssistantForm_lnk_lnkJobCreateDirectly;
        private string AssistantForm_str_strFraudulentAttempt;
        private string AssistantForm_str_strMaxJobsReached;
        private string Intro_btn_btnVideo;
        private string Intro_btn_btnVideo_Tooltip;
        private string Intro_btn_btnDemo;
        private string Intro_btn_btnDemo_Tooltip;        

        //Variables
        private int _numEmpsACTIVE;
        private int _peoplePersonalDataPercentage;
        private int _peopleProfessionalDataPercentage;
        private int _peopleCVPercentage;
        private int _peopleSalaryPercentage;
        private int _peopleCostsPercentage;
        private int _peopleWorkCenterPercentage;
        private int _numJobsACTIVE;
        private int _jobDescriptionPercentage;
        private int _jobOrgChartPercentage;
        private int _numCompetencesACTIVE;
        private int _numCompsInProfiles;
        private bool _saveAssistantPercentagesInDB;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl lblTraining_Percentage;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private System.Windows.Forms.Label lblPeopleStageHeader1;
        private System.Windows.Forms.Label lblPeopleImportHeader;
        private System.Windows.Forms.LinkLabel lnkPeopleImport;
        private System.Windows.Forms.Label lblPeople1_1Option1;
        private System.Windows.Forms.Label lblPeopleImport1;
        private System.Windows.Forms.Label lblPeoplePersonal_Green;
        private System.Windows.Forms.LinkLabel lnkPeoplePersonal;
        private System.Windows.Forms.Label lblPeopleAdministrative_Yellow2;
        private System.Windows.Forms.Label lblPeopleAdministrative_Red;
        private System.Windows.Forms.Label lblPeopleAdministrative_Yellow1;
        private System.Windows.Forms.LinkLabel lnkPeopleAdministrative;
        private System.Windows.Forms.LinkLabel lnkPeopleContracts;
        private System.Windows.Forms.Label lblPeopleContracts_Red;
        private System.Windows.Forms.LinkLabel lnkPeopleQualifications;
        private System.Windows.Forms.Label lblPeopleQualifications_Red;
        private System.Windows.Forms.LinkLabel lnkPeopleLanguages;
        private System.Windows.Forms.Label lblPeopleLanguages_Red;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbPeopleCV;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private System.Windows.Forms.LinkLabel lnkPeopleExperience;
        private System.Windows.Forms.Label lblPeopleExperience_Red;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbPeopleProfesional;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbPeoplePersonal;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private System.Windows.Forms.Panel panelArrows;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblPeopleStatusHistoric;
        private System.Windows.Forms.Label lblPeopleStatusActive;
        private System.Windows.Forms.Label lblPeopleStatusTitle;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxPeopleStatus;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxPeopleHelp;
        private System.Windows.Forms.Label lblPeopleHelp1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxPeopleInfo;
        private System.Windows.Forms.Label lblPeopleInfo_Contract2;
        private System.Windows.Forms.Label lblPeopleInfoTitle;
        private System.Windows.Forms.Label lblPeopleHelpTitle;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbPeopleSalary;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private System.Windows.Forms.LinkLabel lnkPeopleSalary;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxJobInfo;
        private System.Windows.Forms.Label lblJobInfoTitle;
        private System.Windows.Forms.Label lblJobInfo1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxJobHelp;
        private System.Windows.Forms.Label lblJobHelpTitle;
        private System.Windows.Forms.Label lblJobHelp1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxJobStatus;
        private System.Windows.Forms.Label lblJobStatusHistoric;
        private System.Windows.Forms.Label lblJobStatusTitle;
        private System.Windows.Forms.Label lblJobStatusActive;
        private System.Windows.Forms.Label lblJobStageHeader1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbJobDescription;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private System.Windows.Forms.Label lblJobMission_Green;
        private System.Windows.Forms.LinkLabel lnkJobMission;
        private System.Windows.Forms.PictureBox pictureBoxJobResponsability;
        private System.Windows.Forms.Label lblJobResponsability_Green;
        private System.Windows.Forms.LinkLabel lnkJobResponsability;
        private System.Windows.Forms.PictureBox pictureBoxJobMission;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbOrgChart;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
        private System.Windows.Forms.PictureBox pictureBoxJobOrgChart;
        private System.Windows.Forms.Label lblJobOrgChart_Green;
        private System.Windows.Forms.LinkLabel lnkJobOrgChart;
        private System.Windows.Forms.PictureBox pictureBoxPeoplePersonal;
        private System.Windows.Forms.PictureBox pictureBoxContracts;
        private System.Windows.Forms.PictureBox pictureBoxPeopleAdministrative;
        private System.Windows.Forms.PictureBox pictureBoxPeopleExperience;
        private System.Windows.Forms.PictureBox pictureBoxPeopleLanguages;
        private System.Windows.Forms.PictureBox pictureBoxPeopleQualifications;
        private System.Windows.Forms.PictureBox pictureBoxPeopleSalary;
        private System.Windows.Forms.Label lblJobMission_Red;
        private System.Windows.Forms.Label lblJobOrgChart_Red;
        private System.Windows.Forms.Label lblJobResponsability_Red;
        private System.Windows.Forms.Label lblPeoplePersonal_Red;
        private System.Windows.Forms.Label lblPeopleAdministrative_Green;
        private System.Windows.Forms.Label lblPeopleSalary_Green;
        private System.Windows.Forms.Label lblPeopleSalary_Red;
        private System.Windows.Forms.Label lblPeopleQualifications_Green;
        private System.Windows.Forms.Label lblPeopleQualifications_RedNoEmps;
        private System.Windows.Forms.Label lblPeopleExperience_RedNoEmps;
        private System.Windows.Forms.Label lblPeopleExperience_Green;
        private System.Windows.Forms.Label lblPeopleLanguages_RedNoEmps;
        private System.Windows.Forms.Label lblPeopleLanguages_Green;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxCompetenceInfo;
        private System.Windows.Forms.Label lblCompetenceInfoTitle;
        private System.Windows.Forms.Label lblCompetenceInfo1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxCompetenceHelp;
        private System.Windows.Forms.Label lblCompetenceHelpTitle;
        private System.Windows.Forms.Label lblCompetenceHelp1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxCompetenceStatus;
        private System.Windows.Forms.Label lblCompetenceStatusHistoric;
        private System.Windows.Forms.Label lblCompetenceStatusTitle;
        private System.Windows.Forms.Label lblCompetenceStatusActive;
        private System.Windows.Forms.Label lblCompetenceStageHeader1;
        private System.Windows.Forms.Label lblCompetencesDictionary1;
        private System.Windows.Forms.Label lblCompetencesDictionaryTitle;
        private System.Windows.Forms.Label lblCompetencesDictionary2;
        private System.Windows.Forms.Label lblCompetencesDictionary4;
        private System.Windows.Forms.Label lblCompetencesDictionary3;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbCompetenceEmployeeProfile;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel7;
        private System.Windows.Forms.PictureBox pictureBoxCompetenceEmployeeProfile;
        private System.Windows.Forms.Label lblCompetenceEmployeeProfile_Green;
        private System.Windows.Forms.LinkLabel lnkCompetenceEmployeeProfile;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbCompetenceJobProfile;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel8;
        private System.Windows.Forms.Label lblCompetenceJobProfile_Red;
        private System.Windows.Forms.Label lblCompetenceJobProfile_Green;
        private System.Windows.Forms.LinkLabel lnkCompetenceJobProfile;
        private System.Windows.Forms.Label lblCompetenceEmployeeProfile_Red;
        private System.Windows.Forms.PictureBox pictureBoxCompetenceJobProfile;
        private System.Windows.Forms.Label lblCompetencesDictionaryNUM1;
        private System.Windows.Forms.Label lblCompetencesDictionaryNUM2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxTrainingInfo;
        private System.Windows.Forms.Label lblTrainingInfoTitle;
        private System.Windows.Forms.Label lblTrainingInfo1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxTrainingHelp;
        private System.Windows.Forms.Label lblTrainingHelpTitle;
        private System.Windows.Forms.Label lblTrainingHelp1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxTrainingStatus;
        private System.Windows.Forms.Label lblTrainingStatusGapsNo;
        private System.Windows.Forms.Label lblTrainingStatusTitle;
        private System.Windows.Forms.Label lblTrainingStatusGapsYes;
        private System.Windows.Forms.Label lblTrainingStatusTrainigPlan;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbTrainingPlanDesign;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel9;
        private System.Windows.Forms.PictureBox pictureBoxTraining;
        private System.Windows.Forms.Label lblTrainingPlanDesign_Red;
        private System.Windows.Forms.Label lblTrainingAnalizeCritical2;
        private System.Windows.Forms.Label lblTrainingStageHeader1;
        private System.Windows.Forms.Label lblCompetence4_1Number;
        private System.Windows.Forms.Label lblTrainingAnalizeCritical1;
        private System.Windows.Forms.Label lblTrainingAnalizeCritical;
        private System.Windows.Forms.LinkLabel lnkTrainingAnalizeCritical;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private System.Windows.Forms.Label lblIntro1;
        private System.Windows.Forms.Button btnShowStages;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblPeoplePersonal_Yellow1;
        private System.Windows.Forms.Label lblPeoplePersonal_Yellow2;
        private System.Windows.Forms.Label lblPeopleQualifications_Yellow1;
        private System.Windows.Forms.Label lblPeopleQualifications_Yellow2;
        private System.Windows.Forms.Label lblPeopleExperience_Yellow1;
        private System.Windows.Forms.Label lblPeopleExperience_Yellow2;
        private System.Windows.Forms.Label lblPeopleLanguages_Yellow1;
        private System.Windows.Forms.Label lblPeopleLanguages_Yellow2;
        private System.Windows.Forms.Label lblPeopleSalary_Yellow1;
        private System.Windows.Forms.Label lblPeopleSalary_Yellow2;
        private System.Windows.Forms.Label lblJobResponsability_Yellow1;
        private System.Windows.Forms.Label lblJobResponsability_Yellow2;
        private System.Windows.Forms.Label lblJobMission_Yellow1;
        private System.Windows.Forms.Label lblJobMission_Yellow2;
        private System.Windows.Forms.Label lblJobOrgChart_Yellow1;
        private System.Windows.Forms.Label lblJobOrgChart_Yellow2;
        private System.Windows.Forms.Label lblCompetenceEmployeeProfile_Yellow1;
        private System.Windows.Forms.Label lblCompetenceEmployeeProfile_Yellow2;
        private System.Windows.Forms.Label lblCompetenceJobProfile_Yellow1;
        private System.Windows.Forms.Label lblCompetenceJobProfile_Yellow2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel lblCollaborators;
        private System.Windows.Forms.Label lblPeopleContracts_Yellow1;
        private System.Windows.Forms.Label lblPeopleContracts_Yellow2;
        private System.Windows.Forms.Label lblPeopleContracts_RedNoEmps;
        private System.Windows.Forms.Label lblPeopleAdministrative_RedNoEmps;
        private System.Windows.Forms.Label lblPeopleContracts_Green;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblPeople1_5Number;
        private System.Windows.Forms.Label lblPeople1_4Number;
        private System.Windows.Forms.Label lblPeople1_3Number;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeaderPeople;
        private System.Windows.Forms.Label lblHeaderPeople_Percentage;
        private System.Windows.Forms.Label lblHeaderPeople_Title;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeaderJobs;
        private System.Windows.Forms.Label lblHeaderJobs_Percentage;
        private System.Windows.Forms.Label lblHeaderJobs_Title;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeaderCompetences;
        private System.Windows.Forms.Label lblHeaderCompetences_Percentage;
        private System.Windows.Forms.Label lblHeaderCompetences_Title;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeaderTraining;
        private System.Windows.Forms.Label lblHeaderTraining_Percentage;
        private System.Windows.Forms.Label lblHeaderTraining_Title;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxPanelPeopleRight;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxpanelJobRight;
        private System.Windows.Forms.Label lblJob2_2Number;
        private System.Windows.Forms.Label lblJob2_1Number;
        private System.Windows.Forms.Label lblCompetence3_3Number;
        private System.Windows.Forms.Label lblCompetence3_2Number;
        private System.Windows.Forms.Label lblCompetence3_1Number;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxpanelCompetenceRight;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxpanelTrainingRight;
        private System.Windows.Forms.Label lblPeopleInfo_Contract1;
        private System.Windows.Forms.LinkLabel lnkPeopleInfo_Contract;
        private System.Windows.Forms.CheckBox cbDontShowAssistantAgain;

        private System.Windows.Forms.PictureBox pictureBoxGarnerex;
        private System.Windows.Forms.Label lblPeopleStatusWorkCenters;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbWorkCenters;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel10;
        private System.Windows.Forms.Label lblPeopleWorkCenter_Option1_Yellow;
        private System.Windows.Forms.Label lblPeopleWorkCenter_Option1_Green;
        private System.Windows.Forms.Label lblPeopleWorkCenter_Red;
        private System.Windows.Forms.PictureBox pictureBoxWorkCenter1;
        private System.Windows.Forms.LinkLabel lnkPeopleWorkCenter1;
        private System.Windows.Forms.Label lblPeople1_6Number;
        private System.Windows.Forms.Label lblPeopleWorkCenter_Option2_Green;
        private System.Windows.Forms.Label lblPeopleWorkCenter_Option2_Yellow;
        private System.Windows.Forms.PictureBox pictureBoxWorkCenter2;
        private System.Windows.Forms.LinkLabel lnkPeopleWorkCenter2;
        private System.Windows.Forms.Label lblPeoplePersonal_Percentage;
        private System.Windows.Forms.Label lblPeopleCV_Percentage;
        private System.Windows.Forms.Label lblPeopleProfessional_Percentage;
        private System.Windows.Forms.Label lblPeopleWorkCenter_Percentage;
        private System.Windows.Forms.Label lblPeopleSalary_Percentage;
        private System.Windows.Forms.Label lblJobOrgChart_Percentage;
        private System.Windows.Forms.Label lblJobDescription_Percentage;
        private System.Windows.Forms.Label lblCompetenceEmployee_Percentage;
        private System.Windows.Forms.Label lblCompetenceJob_Percentage;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lblPeopleWorkCenter_RedNoEmps;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.PictureBox pictureBox14;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.Label lblPeopleCosts_Percentage;
        private System.Windows.Forms.Label lblPeople1_7Number;
        private Infragistics.Win.Misc.UltraExpandableGroupBox expgbCosts;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel11;
        private System.Windows.Forms.Label lblPeopleCosts_Yellow1;
        private System.Windows.Forms.Label lblPeopleCosts_Yellow2;
        private System.Windows.Forms.Label lblPeopleCosts_Green;
        private System.Windows.Forms.Label lblPeopleCosts_Red;
        private System.Windows.Forms.PictureBox pictureBoxPeopleCosts;
        private System.Windows.Forms.LinkLabel lnkPeopleCosts;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.PictureBox pictureBoxBCN;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.Label lblTrainingPeopleWithDevPlan_Yellow;
        private System.Windows.Forms.LinkLabel lnkTrainingPeopleWithDevPlan;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnShowInitialPage;
        private System.Windows.Forms.PictureBox pictureBoxCCZ;
        private System.Windows.Forms.Label lblOr;
        private System.Windows.Forms.LinkLabel lnkPeopleImportDirectly;
        private System.Windows.Forms.LinkLabel lnkLabelConfig1;
        private System.Windows.Forms.LinkLabel lnkLabelConfig3;
        private System.Windows.Forms.LinkLabel lnkLabelConfig4;
        private System.Windows.Forms.LinkLabel lnkLabelConfig2;
        private System.Windows.Forms.LinkLabel lnkLabelConfig5;
        private System.Windows.Forms.LinkLabel lnkJobCreateDirectly;
        private System.Windows.Forms.Label lblJob2_3Number;
        private System.Windows.Forms.PictureBox pictureBox18;
        private System.Windows.Forms.PictureBox pictureBox17;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBoxGarnerexFooter;
        private System.Windows.Forms.Button btnVideo;
        private System.Windows.Forms.Button btnDemo;
        private System.Windows.Forms.PictureBox pictureBoxVideo;
    }
}
