using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Neo.forms.application.assistant
{
    public partial class AssistantForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lnkPeopleImportDirectly = new System.Windows.Forms.LinkLabel();
            this.lblOr = new System.Windows.Forms.Label();
            this.lblPeopleCosts_Percentage = new System.Windows.Forms.Label();
            this.lblPeople1_7Number = new System.Windows.Forms.Label();
            this.expgbCosts = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel11 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lblPeopleCosts_Yellow1 = new System.Windows.Forms.Label();
            this.lblPeopleCosts_Yellow2 = new System.Windows.Forms.Label();
            this.lblPeopleCosts_Green = new System.Windows.Forms.Label();
            this.lblPeopleCosts_Red = new System.Windows.Forms.Label();
            this.pictureBoxPeopleCosts = new System.Windows.Forms.PictureBox();
            this.lnkPeopleCosts = new System.Windows.Forms.LinkLabel();
            this.lblPeopleWorkCenter_Percentage = new System.Windows.Forms.Label();
            this.lblPeopleSalary_Percentage = new System.Windows.Forms.Label();
            this.lblPeopleCV_Percentage = new System.Windows.Forms.Label();
            this.lblPeopleProfessional_Percentage = new System.Windows.Forms.Label();
            this.lblPeoplePersonal_Percentage = new System.Windows.Forms.Label();
            this.expgbWorkCenters = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel10 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lnkLabelConfig5 = new System.Windows.Forms.LinkLabel();
            this.lblPeopleWorkCenter_RedNoEmps = new System.Windows.Forms.Label();
            this.lblPeopleWorkCenter_Option2_Green = new System.Windows.Forms.Label();
            this.lblPeopleWorkCenter_Option2_Yellow = new System.Windows.Forms.Label();
            this.lblPeopleWorkCenter_Option1_Yellow = new System.Windows.Forms.Label();
            this.pictureBoxWorkCenter2 = new System.Windows.Forms.PictureBox();
            this.lblPeopleWorkCenter_Option1_Green = new System.Windows.Forms.Label();
            this.lnkPeopleWorkCenter2 = new System.Windows.Forms.LinkLabel();
            this.lblPeopleWorkCenter_Red = new System.Windows.Forms.Label();
            this.pictureBoxWorkCenter1 = new System.Windows.Forms.PictureBox();
            this.lnkPeopleWorkCenter1 = new System.Windows.Forms.LinkLabel();
            this.lblPeople1_6Number = new System.Windows.Forms.Label();
            this.ultraGroupBoxPanelPeopleRight = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnShowInitialPage = new System.Windows.Forms.Button();
            this.ultraGroupBoxPeopleStatus = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblPeopleStatusWorkCenters = new System.Windows.Forms.Label();
            this.lblPeopleStatusHistoric = new System.Windows.Forms.Label();
            this.lblPeopleStatusTitle = new System.Windows.Forms.Label();
            this.lblPeopleStatusActive = new System.Windows.Forms.Label();
            this.ultraGroupBoxPeopleInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.lblPeopleInfo_Contract1 = new System.Windows.Forms.Label();
            this.lnkPeopleInfo_Contract = new System.Windows.Forms.LinkLabel();
            this.lblPeopleInfoTitle = new System.Windows.Forms.Label();
            this.lblPeopleInfo_Contract2 = new System.Windows.Forms.Label();
            this.ultraGroupBoxPeopleHelp = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.lblPeopleHelpTitle = new System.Windows.Forms.Label();
            this.lblPeopleHelp1 = new System.Windows.Forms.Label();
            this.lblPeople1_5Number = new System.Windows.Forms.Label();
            this.lblPeople1_4Number = new System.Windows.Forms.Label();
            this.lblPeople1_3Number = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.expgbPeopleSalary = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lblPeopleSalary_Yellow1 = new System.Windows.Forms.Label();
            this.lblPeopleSalary_Yellow2 = new System.Windows.Forms.Label();
            this.lblPeopleSalary_Green = new System.Windows.Forms.Label();
            this.lblPeopleSalary_Red = new System.Windows.Forms.Label();
            this.pictureBoxPeopleSalary = new System.Windows.Forms.PictureBox();
            this.lnkPeopleSalary = new System.Windows.Forms.LinkLabel();
            this.expgbPeoplePersonal = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lblPeoplePersonal_Yellow1 = new System.Windows.Forms.Label();
            this.lblPeoplePersonal_Yellow2 = new System.Windows.Forms.Label();
            this.lblPeoplePersonal_Red = new System.Windows.Forms.Label();
            this.pictureBoxPeoplePersonal = new System.Windows.Forms.PictureBox();
            this.lblPeoplePersonal_Green = new System.Windows.Forms.Label();
            this.lnkPeoplePersonal = new System.Windows.Forms.LinkLabel();
            this.expgbPeopleProfesional = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lnkLabelConfig2 = new System.Windows.Forms.LinkLabel();
            this.lnkLabelConfig1 = new System.Windows.Forms.LinkLabel();
            this.lblPeopleContracts_Yellow1 = new System.Windows.Forms.Label();
            this.lblPeopleContracts_Yellow2 = new System.Windows.Forms.Label();
            this.lblPeopleContracts_RedNoEmps = new System.Windows.Forms.Label();
            this.lblPeopleAdministrative_RedNoEmps = new System.Windows.Forms.Label();
            this.lblPeopleContracts_Green = new System.Windows.Forms.Label();
            this.lblPeopleAdministrative_Green = new System.Windows.Forms.Label();
            this.pictureBoxContracts = new System.Windows.Forms.PictureBox();
            this.pictureBoxPeopleAdministrative = new System.Windows.Forms.PictureBox();
            this.lnkPeopleAdministrative = new System.Windows.Forms.LinkLabel();
            this.lblPeopleAdministrative_Yellow1 = new System.Windows.Forms.Label();
            this.lblPeopleAdministrative_Yellow2 = new System.Windows.Forms.Label();
            this.lnkPeopleContracts = new System.Windows.Forms.LinkLabel();
            this.lblPeopleContracts_Red = new System.Windows.Forms.Label();
            this.lblPeopleAdministrative_Red = new System.Windows.Forms.Label();
            this.expgbPeopleCV = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lnkLabelConfig4 = new System.Windows.Forms.LinkLabel();
            this.lnkLabelConfig3 = new System.Windows.Forms.LinkLabel();
            this.lblPeopleExperience_Yellow1 = new System.Windows.Forms.Label();
            this.lblPeopleExperience_Yellow2 = new System.Windows.Forms.Label();
            this.lblPeopleLanguages_Yellow1 = new System.Windows.Forms.Label();
            this.lblPeopleQualifications_Yellow1 = new System.Windows.Forms.Label();
            this.lblPeopleLanguages_Yellow2 = new System.Windows.Forms.Label();
            this.lblPeopleQualifications_Yellow2 = new System.Windows.Forms.Label();
            this.lblPeopleExperience_RedNoEmps = new System.Windows.Forms.Label();
            this.lblPeopleExperience_Green = new System.Windows.Forms.Label();
            this.lblPeopleQualifications_RedNoEmps = new System.Windows.Forms.Label();
            this.lblPeopleQualifications_Green = new System.Windows.Forms.Label();
            this.pictureBoxPeopleExperience = new System.Windows.Forms.PictureBox();
            this.lblPeopleLanguages_Green = new System.Windows.Forms.Label();
            this.pictureBoxPeopleQualifications = new System.Windows.Forms.PictureBox();
            this.lnkPeopleExperience = new System.Windows.Forms.LinkLabel();
            this.lblPeopleLanguages_RedNoEmps = new System.Windows.Forms.Label();
            this.lnkPeopleQualifications = new System.Windows.Forms.LinkLabel();
            this.lblPeopleExperience_Red = new System.Windows.Forms.Label();
            this.lblPeopleQualifications_Red = new System.Windows.Forms.Label();
            this.lnkPeopleLanguages = new System.Windows.Forms.LinkLabel();
            this.pictureBoxPeopleLanguages = new System.Windows.Forms.PictureBox();
            this.lblPeopleLanguages_Red = new System.Windows.Forms.Label();
            this.lblPeopleStageHeader1 = new System.Windows.Forms.Label();
            this.lblPeopleImport1 = new System.Windows.Forms.Label();
            this.lblPeople1_1Option1 = new System.Windows.Forms.Label();
            this.lnkPeopleImport = new System.Windows.Forms.LinkLabel();
            this.lblPeopleImportHeader = new System.Windows.Forms.Label();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lnkJobCreateDirectly = new System.Windows.Forms.LinkLabel();
            this.lblJob2_3Number = new System.Windows.Forms.Label();
            this.lblJobOrgChart_Percentage = new System.Windows.Forms.Label();
            this.lblJobDescription_Percentage = new System.Windows.Forms.Label();
            this.ultraGroupBoxpanelJobRight = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBoxJobStatus = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.lblJobStatusHistoric = new System.Windows.Forms.Label();
            this.lblJobStatusTitle = new System.Windows.Forms.Label();
            this.lblJobStatusActive = new System.Windows.Forms.Label();
            this.ultraGroupBoxJobInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblJobInfoTitle = new System.Windows.Forms.Label();
            this.lblJobInfo1 = new System.Windows.Forms.Label();
            this.ultraGroupBoxJobHelp = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.lblJobHelpTitle = new System.Windows.Forms.Label();
            this.lblJobHelp1 = new System.Windows.Forms.Label();
            this.lblJob2_2Number = new System.Windows.Forms.Label();
            this.lblJob2_1Number = new System.Windows.Forms.Label();
            this.expgbOrgChart = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel6 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lblJobOrgChart_Yellow1 = new System.Windows.Forms.Label();
            this.lblJobOrgChart_Yellow2 = new System.Windows.Forms.Label();
            this.lblJobOrgChart_Red = new System.Windows.Forms.Label();
            this.pictureBoxJobOrgChart = new System.Windows.Forms.PictureBox();
            this.lblJobOrgChart_Green = new System.Windows.Forms.Label();
            this.lnkJobOrgChart = new System.Windows.Forms.LinkLabel();
            this.expgbJobDescription = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lnkJobMission = new System.Windows.Forms.LinkLabel();
            this.lblJobResponsability_Yellow1 = new System.Windows.Forms.Label();
            this.lblJobResponsability_Yellow2 = new System.Windows.Forms.Label();
            this.lblJobMission_Yellow1 = new System.Windows.Forms.Label();
            this.lblJobMission_Yellow2 = new System.Windows.Forms.Label();
            this.lblJobResponsability_Red = new System.Windows.Forms.Label();
            this.lblJobMission_Red = new System.Windows.Forms.Label();
            this.pictureBoxJobResponsability = new System.Windows.Forms.PictureBox();
            this.lblJobResponsability_Green = new System.Windows.Forms.Label();
            this.lnkJobResponsability = new System.Windows.Forms.LinkLabel();
            this.pictureBoxJobMission = new System.Windows.Forms.PictureBox();
            this.lblJobMission_Green = new System.Windows.Forms.Label();
            this.lblJobStageHeader1 = new System.Windows.Forms.Label();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblCompetenceEmployee_Percentage = new System.Windows.Forms.Label();
            this.lblCompetenceJob_Percentage = new System.Windows.Forms.Label();
            this.ultraGroupBoxpanelCompetenceRight = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBoxCompetenceStatus = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.lblCompetenceStatusHistoric = new System.Windows.Forms.Label();
            this.lblCompetenceStatusTitle = new System.Windows.Forms.Label();
            this.lblCompetenceStatusActive = new System.Windows.Forms.Label();
            this.ultraGroupBoxCompetenceInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblCompetenceInfoTitle = new System.Windows.Forms.Label();
            this.lblCompetenceInfo1 = new System.Windows.Forms.Label();
            this.ultraGroupBoxCompetenceHelp = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.lblCompetenceHelpTitle = new System.Windows.Forms.Label();
            this.lblCompetenceHelp1 = new System.Windows.Forms.Label();
            this.lblCompetence3_3Number = new System.Windows.Forms.Label();
            this.lblCompetence3_2Number = new System.Windows.Forms.Label();
            this.lblCompetence3_1Number = new System.Windows.Forms.Label();
            this.lblCompetencesDictionaryNUM2 = new System.Windows.Forms.Label();
            this.lblCompetencesDictionaryNUM1 = new System.Windows.Forms.Label();
            this.expgbCompetenceEmployeeProfile = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel7 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lblCompetenceEmployeeProfile_Yellow1 = new System.Windows.Forms.Label();
            this.lblCompetenceEmployeeProfile_Yellow2 = new System.Windows.Forms.Label();
            this.lblCompetenceEmployeeProfile_Red = new System.Windows.Forms.Label();
            this.pictureBoxCompetenceEmployeeProfile = new System.Windows.Forms.PictureBox();
            this.lblCompetenceEmployeeProfile_Green = new System.Windows.Forms.Label();
            this.lnkCompetenceEmployeeProfile = new System.Windows.Forms.LinkLabel();
            this.expgbCompetenceJobProfile = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel8 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lblCompetenceJobProfile_Yellow1 = new System.Windows.Forms.Label();
            this.lblCompetenceJobProfile_Yellow2 = new System.Windows.Forms.Label();
            this.pictureBoxCompetenceJobProfile = new System.Windows.Forms.PictureBox();
            this.lblCompetenceJobProfile_Red = new System.Windows.Forms.Label();
            this.lblCompetenceJobProfile_Green = new System.Windows.Forms.Label();
            this.lnkCompetenceJobProfile = new System.Windows.Forms.LinkLabel();
            this.lblCompetencesDictionary4 = new System.Windows.Forms.Label();
            this.lblCompetencesDictionary3 = new System.Windows.Forms.Label();
            this.lblCompetencesDictionary2 = new System.Windows.Forms.Label();
            this.lblCompetenceStageHeader1 = new System.Windows.Forms.Label();
            this.lblCompetencesDictionary1 = new System.Windows.Forms.Label();
            this.lblCompetencesDictionaryTitle = new System.Windows.Forms.Label();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label30 = new System.Windows.Forms.Label();
            this.ultraGroupBoxpanelTrainingRight = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBoxTrainingStatus = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.lblTrainingStatusTrainigPlan = new System.Windows.Forms.Label();
            this.lblTrainingStatusGapsNo = new System.Windows.Forms.Label();
            this.lblTrainingStatusTitle = new System.Windows.Forms.Label();
            this.lblTrainingStatusGapsYes = new System.Windows.Forms.Label();
            this.ultraGroupBoxTrainingInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblTrainingInfoTitle = new System.Windows.Forms.Label();
            this.lblTrainingInfo1 = new System.Windows.Forms.Label();
            this.ultraGroupBoxTrainingHelp = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.lblTrainingHelpTitle = new System.Windows.Forms.Label();
            this.lblTrainingHelp1 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lnkTrainingAnalizeCritical = new System.Windows.Forms.LinkLabel();
            this.expgbTrainingPlanDesign = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel9 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.lnkTrainingPeopleWithDevPlan = new System.Windows.Forms.LinkLabel();
            this.lblTrainingPeopleWithDevPlan_Yellow = new System.Windows.Forms.Label();
            this.pictureBoxTraining = new System.Windows.Forms.PictureBox();
            this.lblTrainingPlanDesign_Red = new System.Windows.Forms.Label();
            this.lblTrainingAnalizeCritical2 = new System.Windows.Forms.Label();
            this.lblTrainingStageHeader1 = new System.Windows.Forms.Label();
            this.lblCompetence4_1Number = new System.Windows.Forms.Label();
            this.lblTrainingAnalizeCritical1 = new System.Windows.Forms.Label();
            this.lblTrainingAnalizeCritical = new System.Windows.Forms.Label();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblCollaborators = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBoxGarnerexFooter = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBoxBCN = new System.Windows.Forms.PictureBox();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnDemo = new System.Windows.Forms.Button();
            this.pictureBoxVideo = new System.Windows.Forms.PictureBox();
            this.btnVideo = new System.Windows.Forms.Button();
            this.pictureBoxCCZ = new System.Windows.Forms.PictureBox();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.pictureBoxGarnerex = new System.Windows.Forms.PictureBox();
            this.cbDontShowAssistantAgain = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btnShowStages = new System.Windows.Forms.Button();
            this.lblIntro1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTraining_Percentage = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panelArrows = new System.Windows.Forms.Panel();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraGroupBoxHeaderCompetences = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblHeaderCompetences_Percentage = new System.Windows.Forms.Label();
            this.lblHeaderCompetences_Title = new System.Windows.Forms.Label();
            this.ultraGroupBoxHeaderJobs = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblHeaderJobs_Percentage = new System.Windows.Forms.Label();
            this.lblHeaderJobs_Title = new System.Windows.Forms.Label();
            this.ultraGroupBoxHeaderPeople = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblHeaderPeople_Percentage = new System.Windows.Forms.Label();
            this.lblHeaderPeople_Title = new System.Windows.Forms.Label();
            this.ultraGroupBoxHeaderTraining = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblHeaderTraining_Percentage = new System.Windows.Forms.Label();
            this.lblHeaderTraining_Title = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expgbCosts)).BeginInit();
            this.expgbCosts.SuspendLayout();
            this.ultraExpandableGroupBoxPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleCosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expgbWorkCenters)).BeginInit();
            this.expgbWorkCenters.SuspendLayout();
            this.ultraExpandableGroupBoxPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWorkCenter2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWorkCenter1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPanelPeopleRight)).BeginInit();
            this.ultraGroupBoxPanelPeopleRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPeopleStatus)).BeginInit();
            this.ultraGroupBoxPeopleStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPeopleInfo)).BeginInit();
            this.ultraGroupBoxPeopleInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPeopleHelp)).BeginInit();
            this.ultraGroupBoxPeopleHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expgbPeopleSalary)).BeginInit();
            this.expgbPeopleSalary.SuspendLayout();
            this.ultraExpandableGroupBoxPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleSalary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expgbPeoplePersonal)).BeginInit();
            this.expgbPeoplePersonal.SuspendLayout();
            this.ultraExpandableGroupBoxPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeoplePersonal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expgbPeopleProfesional)).BeginInit();
            this.expgbPeopleProfesional.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContracts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleAdministrative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expgbPeopleCV)).BeginInit();
            this.expgbPeopleCV.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleExperience)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleQualifications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeopleLanguages)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxpanelJobRight)).BeginInit();
            this.ultraGroupBoxpanelJobRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxJobStatus)).BeginInit();
            this.ultraGroupBoxJobStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxJobInfo)).BeginInit();
            this.ultraGroupBoxJobInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxJobHelp)).BeginInit();
            this.ultraGroupBoxJobHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expgbOrgChart)).BeginInit();
            this.expgbOrgChart.SuspendLayout();
            this.ultraExpandableGroupBoxPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxJobOrgChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expgbJobDescription)).BeginInit();
            this.expgbJobDescription.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxJobResponsability)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxJobMission)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxpanelCompetenceRight)).BeginInit();
            this.ultraGroupBoxpanelCompetenceRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxCompetenceStatus)).BeginInit();
            this.ultraGroupBoxCompetenceStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxCompetenceInfo)).BeginInit();
            this.ultraGroupBoxCompetenceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxCompetenceHelp)).BeginInit();
            this.ultraGroupBoxCompetenceHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expgbCompetenceEmployeeProfile)).BeginInit();
            this.expgbCompetenceEmployeeProfile.SuspendLayout();
            this.ultraExpandableGroupBoxPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompetenceEmployeeProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expgbCompetenceJobProfile)).BeginInit();
            this.expgbCompetenceJobProfile.SuspendLayout();
            this.ultraExpandableGroupBoxPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompetenceJobProfile)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxpanelTrainingRight)).BeginInit();
            this.ultraGroupBoxpanelTrainingRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxTrainingStatus)).BeginInit();
            this.ultraGroupBoxTrainingStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxTrainingInfo)).BeginInit();
            this.ultraGroupBoxTrainingInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxTrainingHelp)).BeginInit();
            this.ultraGroupBoxTrainingHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expgbTrainingPlanDesign)).BeginInit();
            this.expgbTrainingPlanDesign.SuspendLayout();
            this.ultraExpandableGroupBoxPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTraining)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCollaborators)).BeginInit();
            this.lblCollaborators.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGarnerexFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBCN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCCZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGarnerex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTraining_Percentage)).BeginInit();
            this.lblTraining_Percentage.SuspendLayout();
            this.panelArrows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderCompetences)).BeginInit();
            this.ultraGroupBoxHeaderCompetences.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderJobs)).BeginInit();
            this.ultraGroupBoxHeaderJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderPeople)).BeginInit();
            this.ultraGroupBoxHeaderPeople.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderTraining)).BeginInit();
            this.ultraGroupBoxHeaderTraining.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.AutoScroll = true;
            this.ultraTabPageControl1.Controls.Add(this.lnkPeopleImportDirectly);
            this.ultraTabPageControl1.Controls.Add(this.lblOr);
            this.ultraTabPageControl1.Controls.Add(this.lblPeopleCosts_Percentage);
            this.ultraTabPageControl1.Controls.Add(this.lblPeople1_7Number);
            this.ultraTabPageControl1.Controls.Add(this.expgbCosts);
            this.ultraTabPageControl1.Controls.Add(this.lblPeopleWorkCenter_Percentage);
            this.ultraTabPageControl1.Controls.Add(this.lblPeopleSalary_Percentage);
            this.ultraTabPageControl1.Controls.Add(this.lblPeopleCV_Percentage);
            this.ultraTabPageControl1.Controls.Add(this.lblPeopleProfessional_Percentage);
            this.ultraTabPageControl1.Controls.Add(this.lblPeoplePersonal_Percentage);
            this.ultraTabPageControl1.Controls.Add(this.expgbWorkCenters);
            this.ultraTabPageControl1.Controls.Add(this.lblPeople1_6Number);
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBoxPanelPeopleRight);
            this.ultraTabPageControl1.Controls.Add(this.lblPeople1_5Number);
            this.ultraTabPageControl1.Controls.Add(this.lblPeople1_4Number);
            this.ultraTabPageControl1.Controls.Add(this.lblPeople1_3Number);
            this.ultraTabPageControl1.Controls.Add(this.label19);
            this.ultraTabPageControl1.Controls.Add(this.label18);
            this.ultraTabPageControl1.Controls.Add(this.expgbPeopleSalary);
            this.ultraTabPageControl1.Controls.Add(this.expgbPeoplePersonal);
            this.ultraTabPageControl1.Controls.Add(this.expgbPeopleProfesional);
            this.ultraTabPageControl1.Controls.Add(this.expgbPeopleCV);
            this.ultraTabPageControl1.Controls.Add(this.lblPeopleStageHeader1);
            this.ultraTabPageControl1.Controls.Add(this.lblPeopleImport1);
            this.ultraTabPageControl1.Controls.Add(this.lblPeople1_1Option1);
            this.ultraTabPageControl1.Controls.Add(this.lnkPeopleImport);
            this.ultraTabPageControl1.Controls.Add(this.lblPeopleImportHeader);
            this.ultraTabPageControl1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(1019, 790);
            // 
            // lnkPeopleImportDirectly
            // 
            this.lnkPeopleImportDirectly.AutoSize = true;
            this.lnkPeopleImportDirectly.BackColor = System.Drawing.Color.Transparent;
            this.lnkPeopleImportDirectly.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkPeopleImportDirectly.Location = new System.Drawing.Point(444, 65);
            this.lnkPeopleImportDirectly.Name = "lnkPeopleImportDirectly";
            this.lnkPeopleImportDirectly.Size = new System.Drawing.Size(213, 17);
            this.lnkPeopleImportDirectly.TabIndex = 82;
            this.lnkPeopleImportDirectly.TabStop = true;
            this.lnkPeopleImportDirectly.Text = "añadir personas directamente";
            this.lnkPeopleImportDirectly.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lblOr
            // 
            this.lblOr.AutoSize = true;
            this.lblOr.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOr.Location = new System.Drawing.Point(429, 65);
            this.lblOr.Name = "lblOr";
            this.lblOr.Size = new System.Drawing.Size(17, 17);
            this.lblOr.TabIndex = 81;
            this.lblOr.Text = "o";
            // 
            // lblPeopleCosts_Percentage
            // 
            this.lblPeopleCosts_Percentage.AutoSize = true;
            this.lblPeopleCosts_Percentage.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleCosts_Percentage.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblPeopleCosts_Percentage.ForeColor = System.Drawing.Color.Red;
            this.lblPeopleCosts_Percentage.Location = new System.Drawing.Point(320, 636);
            this.lblPeopleCosts_Percentage.Name = "lblPeopleCosts_Percentage";
            this.lblPeopleCosts_Percentage.Size = new System.Drawing.Size(136, 18);
            this.lblPeopleCosts_Percentage.TabIndex = 79;
            this.lblPeopleCosts_Percentage.Text = "25% completado";
            // 
            // lblPeople1_7Number
            // 
            this.lblPeople1_7Number.BackColor = System.Drawing.Color.Transparent;
            this.lblPeople1_7Number.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeople1_7Number.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblPeople1_7Number.Location = new System.Drawing.Point(7, 735);
            this.lblPeople1_7Number.Name = "lblPeople1_7Number";
            this.lblPeople1_7Number.Size = new System.Drawing.Size(44, 68);
            this.lblPeople1_7Number.TabIndex = 78;
            this.lblPeople1_7Number.Text = "7";
            // 
            // expgbCosts
            // 
            this.expgbCosts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.expgbCosts.Appearance = appearance1;
            this.expgbCosts.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
            this.expgbCosts.Controls.Add(this.ultraExpandableGroupBoxPanel11);
            this.expgbCosts.Expanded = false;
            this.expgbCosts.ExpandedSize = new System.Drawing.Size(628, 69);
            appearance3.FontData.BoldAsString = "True";
            appearance3.FontData.Name = "Tahoma";
            appearance3.FontData.SizeInPoints = 11F;
            appearance3.ForeColor = System.Drawing.Color.Black;
            this.expgbCosts.HeaderAppearance = appearance3;
            this.expgbCosts.Location = new System.Drawing.Point(57, 636);
            this.expgbCosts.Name = "expgbCosts";
            this.expgbCosts.Size = new System.Drawing.Size(628, 22);
            this.expgbCosts.TabIndex = 77;
            this.expgbCosts.Text = "Datos de costes";
            this.expgbCosts.ExpandedStateChanged += new System.EventHandler(this.expgbCosts_ExpandedStateChanged);
            // 
            // ultraExpandableGroupBoxPanel11
            // 
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.lblPeopleCosts_Yellow1);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.lblPeopleCosts_Yellow2);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.lblPeopleCosts_Green);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.lblPeopleCosts_Red);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.pictureBoxPeopleCosts);
            this.ultraExpandableGroupBoxPanel11.Controls.Add(this.lnkPeopleCosts);
            this.ultraExpandableGroupBoxPanel11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel11.Name = "ultraExpandableGroupBoxPanel11";
            this.ultraExpandableGroupBoxPanel11.Size = new System.Drawing.Size(666, 44);
            this.ultraExpandableGroupBoxPanel11.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel11.Visible = false;
            // 
            // lblPeopleCosts_Yellow1
            // 
            this.lblPeopleCosts_Yellow1.AutoSize = true;
            this.lblPeopleCosts_Yellow1.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleCosts_Yellow1.Location = new System.Drawing.Point(117, 15);
            this.lblPeopleCosts_Yellow1.Name = "lblPeopleCosts_Yellow1";
            this.lblPeopleCosts_Yellow1.Size = new System.Drawing.Size(138, 16);
            this.lblPeopleCosts_Yellow1.TabIndex = 72;
            this.lblPeopleCosts_Yellow1.Text = "tienen incompletos sus";
            // 
            // lblPeopleCosts_Yellow2
            // 
            this.lblPeopleCosts_Yellow2.AutoSize = true;
            this.lblPeopleCosts_Yellow2.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleCosts_Yellow2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeopleCosts_Yellow2.Location = new System.Drawing.Point(255, 15);
            this.lblPeopleCosts_Yellow2.Name = "lblPeopleCosts_Yellow2";
            this.lblPeopleCosts_Yellow2.Size = new System.Drawing.Size(112, 16);
            this.lblPeopleCosts_Yellow2.TabIndex = 71;
            this.lblPeopleCosts_Yellow2.Text = "datos de costes";
            // 
            // lblPeopleCosts_Green
            // 
            this.lblPeopleCosts_Green.AutoSize = true;
            this.lblPeopleCosts_Green.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleCosts_Green.Location = new System.Drawing.Point(330, 17);
            this.lblPeopleCosts_Green.Name = "lblPeopleCosts_Green";
            this.lblPeopleCosts_Green.Size = new System.Drawing.Size(261, 16);
            this.lblPeopleCosts_Green.TabIndex = 60;
            this.lblPeopleCosts_Green.Text = "Todos los empleados tienen datos de costes";
            this.lblPeopleCosts_Green.Visible = false;
            // 
            // lblPeopleCosts_Red
            // 
            this.lblPeopleCosts_Red.AutoSize = true;
            this.lblPeopleCosts_Red.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleCosts_Red.Location = new System.Drawing.Point(332, 5);
            this.lblPeopleCosts_Red.Name = "lblPeopleCosts_Red";
            this.lblPeopleCosts_Red.Size = new System.Drawing.Size(284, 16);
            this.lblPeopleCosts_Red.TabIndex = 57;
            this.lblPeopleCosts_Red.Text = "Ninguna persona tiene definidos datos de costes";
            this.lblPeopleCosts_Red.Visible = false;
            // 
            // pictureBoxPeopleCosts
            // 
            this.pictureBoxPeopleCosts.Image = global::Neo.Properties.Resources._16_DIAMOND_YELLOW;
            this.pictureBoxPeopleCosts.Location = new System.Drawing.Point(7, 15);
            this.pictureBoxPeopleCosts.Name = "pictureBoxPeopleCosts";
            this.pictureBoxPeopleCosts.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPeopleCosts.TabIndex = 53;
            this.pictureBoxPeopleCosts.TabStop = false;
            // 
            // lnkPeopleCosts
            // 
            this.lnkPeopleCosts.AutoSize = true;
            this.lnkPeopleCosts.BackColor = System.Drawing.Color.Transparent;
            this.lnkPeopleCosts.Location = new System.Drawing.Point(27, 15);
            this.lnkPeopleCosts.Name = "lnkPeopleCosts";
            this.lnkPeopleCosts.Size = new System.Drawing.Size(90, 16);
            this.lnkPeopleCosts.TabIndex = 42;
            this.lnkPeopleCosts.TabStop = true;
            this.lnkPeopleCosts.Text = "120 persona/s";
            this.lnkPeopleCosts.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPeopleCosts_LinkClicked);
            // 
            // lblPeopleWorkCenter_Percentage
            // 
            this.lblPeopleWorkCenter_Percentage.AutoSize = true;
            this.lblPeopleWorkCenter_Percentage.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleWorkCenter_Percentage.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblPeopleWorkCenter_Percentage.ForeColor = System.Drawing.Color.Red;
            this.lblPeopleWorkCenter_Percentage.Location = new System.Drawing.Point(320, 744);
            this.lblPeopleWorkCenter_Percentage.Name = "lblPeopleWorkCenter_Percentage";
            this.lblPeopleWorkCenter_Percentage.Size = new System.Drawing.Size(136, 18);
            this.lblPeopleWorkCenter_Percentage.TabIndex = 76;
            this.lblPeopleWorkCenter_Percentage.Text = "25% completado";
            // 
            // lblPeopleSalary_Percentage
            // 
            this.lblPeopleSalary_Percentage.AutoSize = true;
            this.lblPeopleSalary_Percentage.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleSalary_Percentage.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblPeopleSalary_Percentage.ForeColor = System.Drawing.Color.Red;
            this.lblPeopleSalary_Percentage.Location = new System.Drawing.Point(320, 527);
            this.lblPeopleSalary_Percentage.Name = "lblPeopleSalary_Percentage";
            this.lblPeopleSalary_Percentage.Size = new System.Drawing.Size(136, 18);
            this.lblPeopleSalary_Percentage.TabIndex = 75;
            this.lblPeopleSalary_Percentage.Text = "25% completado";
            // 
            // lblPeopleCV_Percentage
            // 
            this.lblPeopleCV_Percentage.AutoSize = true;
            this.lblPeopleCV_Percentage.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleCV_Percentage.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblPeopleCV_Percentage.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblPeopleCV_Percentage.Location = new System.Drawing.Point(320, 370);
            this.lblPeopleCV_Percentage.Name = "lblPeopleCV_Percentage";
            this.lblPeopleCV_Percentage.Size = new System.Drawing.Size(136, 18);
            this.lblPeopleCV_Percentage.TabIndex = 74;
            this.lblPeopleCV_Percentage.Text = "86% completado";
            // 
            // lblPeopleProfessional_Percentage
            // 
            this.lblPeopleProfessional_Percentage.AutoSize = true;
            this.lblPeopleProfessional_Percentage.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleProfessional_Percentage.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblPeopleProfessional_Percentage.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblPeopleProfessional_Percentage.Location = new System.Drawing.Point(320, 240);
            this.lblPeopleProfessional_Percentage.Name = "lblPeopleProfessional_Percentage";
            this.lblPeopleProfessional_Percentage.Size = new System.Drawing.Size(136, 18);
            this.lblPeopleProfessional_Percentage.TabIndex = 73;
            this.lblPeopleProfessional_Percentage.Text = "88% completado";
            // 
            // lblPeoplePersonal_Percentage
            // 
            this.lblPeoplePersonal_Percentage.AutoSize = true;
            this.lblPeoplePersonal_Percentage.BackColor = System.Drawing.Color.Transparent;
            this.lblPeoplePersonal_Percentage.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblPeoplePersonal_Percentage.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblPeoplePersonal_Percentage.Location = new System.Drawing.Point(320, 131);
            this.lblPeoplePersonal_Percentage.Name = "lblPeoplePersonal_Percentage";
            this.lblPeoplePersonal_Percentage.Size = new System.Drawing.Size(136, 18);
            this.lblPeoplePersonal_Percentage.TabIndex = 72;
            this.lblPeoplePersonal_Percentage.Text = "86% completado";
            // 
            // expgbWorkCenters
            // 
            this.expgbWorkCenters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.expgbWorkCenters.Appearance = appearance4;
            this.expgbWorkCenters.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
            this.expgbWorkCenters.Controls.Add(this.ultraExpandableGroupBoxPanel10);
            this.expgbWorkCenters.Expanded = false;
            this.expgbWorkCenters.ExpandedSize = new System.Drawing.Size(628, 100);
            appearance2.FontData.BoldAsString = "True";
            appearance2.FontData.Name = "Tahoma";
            appearance2.FontData.SizeInPoints = 11F;
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.expgbWorkCenters.HeaderAppearance = appearance2;
            this.expgbWorkCenters.Location = new System.Drawing.Point(57, 742);
            this.expgbWorkCenters.Name = "expgbWorkCenters";
            this.expgbWorkCenters.Size = new System.Drawing.Size(628, 22);
            this.expgbWorkCenters.TabIndex = 71;
            this.expgbWorkCenters.Text = "Centros de trabajo";
            this.expgbWorkCenters.ExpandedStateChanged += new System.EventHandler(this.expgbWorkCenters_ExpandedStateChanged);
            // 
            // ultraExpandableGroupBoxPanel10
            // 
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lnkLabelConfig5);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lblPeopleWorkCenter_RedNoEmps);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lblPeopleWorkCenter_Option2_Green);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lblPeopleWorkCenter_Option2_Yellow);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lblPeopleWorkCenter_Option1_Yellow);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.pictureBoxWorkCenter2);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lblPeopleWorkCenter_Option1_Green);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lnkPeopleWorkCenter2);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lblPeopleWorkCenter_Red);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.pictureBoxWorkCenter1);
            this.ultraExpandableGroupBoxPanel10.Controls.Add(this.lnkPeopleWorkCenter1);
            this.ultraExpandableGroupBoxPanel10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel10.Name = "ultraExpandableGroupBoxPanel10";
            this.ultraExpandableGroupBoxPanel10.Size = new System.Drawing.Size(626, 77);
            this.ultraExpandableGroupBoxPanel10.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel10.Visible = false;
            // 
            // lnkLabelConfig5
            // 
            this.lnkLabelConfig5.AutoSize = true;
            this.lnkLabelConfig5.Location = new System.Drawing.Point(323, 15);
            this.lnkLabelConfig5.Name = "lnkLabelConfig5";
            this.lnkLabelConfig5.Size = new System.Drawing.Size(86, 16);
            this.lnkLabelConfig5.TabIndex = 78;
            this.lnkLabelConfig5.TabStop = true;
            this.lnkLabelConfig5.Text = "Configuración";
            this.lnkLabelConfig5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelConfig5_LinkClicked);
            // 
            // lblPeopleWorkCenter_RedNoEmps
            // 
            this.lblPeopleWorkCenter_RedNoEmps.AutoSize = true;
            this.lblPeopleWorkCenter_RedNoEmps.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleWorkCenter_RedNoEmps.Location = new System.Drawing.Point(283, 25);
            this.lblPeopleWorkCenter_RedNoEmps.Name = "lblPeopleWorkCenter_RedNoEmps";
            this.lblPeopleWorkCenter_RedNoEmps.Size = new System.Drawing.Size(319, 16);
            this.lblPeopleWorkCenter_RedNoEmps.TabIndex = 77;
            this.lblPeopleWorkCenter_RedNoEmps.Text = "Ninguna persona esta asignada a un centro de trabajo";
            this.lblPeopleWorkCenter_RedNoEmps.Visible = false;
            // 
            // lblPeopleWorkCenter_Option2_Green
            // 
            this.lblPeopleWorkCenter_Option2_Green.AutoSize = true;
            this.lblPeopleWorkCenter_Option2_Green.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleWorkCenter_Option2_Green.Location = new System.Drawing.Point(290, 41);
            this.lblPeopleWorkCenter_Option2_Green.Name = "lblPeopleWorkCenter_Option2_Green";
            this.lblPeopleWorkCenter_Option2_Green.Size = new System.Drawing.Size(320, 16);
            this.lblPeopleWorkCenter_Option2_Green.TabIndex = 72;
            this.lblPeopleWorkCenter_Option2_Green.Text = "Todos los centros de trabajo tienen personas incluídas";
            this.lblPeopleWorkCenter_Option2_Green.Visible = false;
            // 
            // lblPeopleWorkCenter_Option2_Yellow
            // 
            this.lblPeopleWorkCenter_Option2_Yellow.AutoSize = true;
            this.lblPeopleWorkCenter_Option2_Yellow.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleWorkCenter_Option2_Yellow.Location = new System.Drawing.Point(157, 41);
            this.lblPeopleWorkCenter_Option2_Yellow.Name = "lblPeopleWorkCenter_Option2_Yellow";
            this.lblPeopleWorkCenter_Option2_Yellow.Size = new System.Drawing.Size(132, 16);
            this.lblPeopleWorkCenter_Option2_Yellow.TabIndex = 75;
            this.lblPeopleWorkCenter_Option2_Yellow.Text = "sin personal asignado";
            // 
            // lblPeopleWorkCenter_Option1_Yellow
            // 
            this.lblPeopleWorkCenter_Option1_Yellow.AutoSize = true;
            this.lblPeopleWorkCenter_Option1_Yellow.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleWorkCenter_Option1_Yellow.Location = new System.Drawing.Point(116, 15);
            this.lblPeopleWorkCenter_Option1_Yellow.Name = "lblPeopleWorkCenter_Option1_Yellow";
            this.lblPeopleWorkCenter_Option1_Yellow.Size = new System.Drawing.Size(174, 16);
            this.lblPeopleWorkCenter_Option1_Yellow.TabIndex = 72;
            this.lblPeopleWorkCenter_Option1_Yellow.Text = "carecen de centro de trabajo";
            // 
            // pictureBoxWorkCenter2
            // 
            this.pictureBoxWorkCenter2.Image = global::Neo.Properties.Resources._16_DIAMOND_YELLOW;
            this.pictureBoxWorkCenter2.Location = new System.Drawing.Point(7, 41);
            this.pictureBoxWorkCenter2.Name = "pictureBoxWorkCenter2";
            this.pictureBoxWorkCenter2.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxWorkCenter2.TabIndex = 74;
            this.pictureBoxWorkCenter2.TabStop = false;
            // 
            // lblPeopleWorkCenter_Option1_Green
            // 
            this.lblPeopleWorkCenter_Option1_Green.AutoSize = true;
            this.lblPeopleWorkCenter_Option1_Green.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleWorkCenter_Option1_Green.Location = new System.Drawing.Point(283, 16);
            this.lblPeopleWorkCenter_Option1_Green.Name = "lblPeopleWorkCenter_Option1_Green";
            this.lblPeopleWorkCenter_Option1_Green.Size = new System.Drawing.Size(357, 16);
            this.lblPeopleWorkCenter_Option1_Green.TabIndex = 60;
            this.lblPeopleWorkCenter_Option1_Green.Text = "Todos los empleados están asignados a un centro de trabajo";
            this.lblPeopleWorkCenter_Option1_Green.Visible = false;
            // 
            // lnkPeopleWorkCenter2
            // 
            this.lnkPeopleWorkCenter2.AutoSize = true;
            this.lnkPeopleWorkCenter2.BackColor = System.Drawing.Color.Transparent;
            this.lnkPeopleWorkCenter2.Location = new System.Drawing.Point(27, 41);
            this.lnkPeopleWorkCenter2.Name = "lnkPeopleWorkCenter2";
            this.lnkPeopleWorkCenter2.Size = new System.Drawing.Size(124, 16);
            this.lnkPeopleWorkCenter2.TabIndex = 73;
            this.lnkPeopleWorkCenter2.TabStop = true;
            this.lnkPeopleWorkCenter2.Text = "3 centros de trabajo";
            this.lnkPeopleWorkCenter2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPeopleWorkCenter2_LinkClicked);
            // 
            // lblPeopleWorkCenter_Red
            // 
            this.lblPeopleWorkCenter_Red.AutoSize = true;
            this.lblPeopleWorkCenter_Red.BackColor = System.Drawing.Color.Transparent;
            this.lblPeopleWorkCenter_Red.Location = new System.Drawing.Point(283, 0);
            this.lblPeopleWorkCenter_Red.Name = "lblPeopleWorkCenter_Red";
            this.lblPeopleWorkCenter_Red.Size = new System.Drawing.Size(376, 16);
            this.lblPeopleWorkCenter_Red.TabIndex = 57;
            this.lblPeopleWorkCenter_Red.Text = "Debe definir Centros de Trabajo en el módulo de Administración";
            this.lblPeopleWorkCenter_Red.Visible = false;
            // 
            // pictureBoxWorkCenter1
            // 
            this.pictureBoxWorkCenter1.Image = global::Neo.Properties.Resources._16_DIAMOND_YELLOW;
            this.pictureBoxWorkCenter1.Location = new System.Drawing.Point(7, 15);
            this.pictureBoxWorkCenter1.Name = "pictureBoxWorkCenter1";
            this.pictureBoxWorkCenter1.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxWorkCenter1.TabIndex = 53;
            this.pictureBoxWorkCenter1.TabStop = false;
            // 
            // lnkPeopleWorkCenter1
            // 
            this.lnkPeopleWorkCenter1.AutoSize = true;
            this.lnkPeopleWorkCenter1.BackColor = System.Drawing.Color.Transparent;
            this.lnkPeopleWorkCenter1.Location = new System.Drawing.Point(27, 15);
            this.lnkPeopleWorkCenter1.Name = "lnkPeopleWorkCenter1";
            this.lnkPeopleWorkCenter1.Size = new System.Drawing.Size(90, 16);
            this.lnkPeopleWorkCenter1.TabIndex = 42;
            this.lnkPeopleWorkCenter1.TabStop = true;
            this.lnkPeopleWorkCenter1.Text = "120 persona/s";
            this.lnkPeopleWorkCenter1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPeopleWorkCenter1_LinkClicked);
            // 
            // lblPeople1_6Number
            // 
            this.lblPeople1_6Number.BackColor = System.Drawing.Color.Transparent;
            this.lblPeople1_6Number.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeople1_6Number.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblPeople1_6Number.Location = new System.Drawing.Point(7, 626);
            this.lblPeople1_6Number.Name = "lblPeople1_6Number";
            this.lblPeople1_6Number.Size = new System.Drawing.Size(44, 68);
            this.lblPeople1_6Number.TabIndex = 70;
            this.lblPeople1_6Number.Text = "6";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
