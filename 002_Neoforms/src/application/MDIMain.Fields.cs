using Infragistics.Win.UltraWinTabs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinEditors;

using ZalnoTra;



using integradbaccess;
using integradbaccess.Domain;

using JallaRa;
using static System.Configuration.ConfigurationManager;

namespace Neo.forms.application {
    public partial class MDIMain : Form {
        #region Public Constants

        //Navigators
        public const string NAV_CALNEREN_ASSISTANT = "N00";
        public const string NAV_CALNEREN_ASSISTANTNEW = "NAV_CALNEREN_ASSISTANTNEW";
        public const string NAV_PA = "N01";
        public const string NAV_PA_EMPLOYEESCURRENT = "N0101";
        public const string NAV_PA_EMPLOYEESHISTORICAL = "N0102";
        public const string NAV_PA_EMPLOYEES_EXTERNAL = "N0103";
        public const string NAV_PA_EMPLOYEES_EXTERNALHISTORICAL = "N0104";
        public const string NAV_PA_EMPLOYEES_CONSOLIDATION = "N0105";
        public const string NAV_OM = "N02";
        public const string NAV_OM_ORGSTRUCTURE = "NAV_OM_ORGSTRUCTURE";
        public const string NAV_OM_JOBSCURRENT = "N0201";
        public const string NAV_OM_JOBSHISTORICAL = "N0202";
        public const string NAV_OM_JOBSGENERIC = "N0203";
        public const string NAV_OM_ORGCHART = "N0204";
        public const string NAV_OM_EMPJOBSCOMPARER = "NAV_OM_EMPJOBSCOMPARER";
        public const string NAV_OM_IMPORTDATA = "NAV_OM_IMPORTDATA";
        public const string NAV_COM = "N05";
        public const string NAV_COM_COMPETENCESCURRENT = "N0501";
        public const string NAV_COM_COMPETENCESHISTORICAL = "N0502";
        public const string NAV_COM_COMPETENCESMODEL = "N0503";
        public const string NAV_ADMINISTRATION = "NAV_ADMINISTRATION";
        public const string NAV_DALBETRO_BACKUPS = "NAV_DALBETRO_BACKUPS";
        public const string NAV_TRAINING = "NAV_TRAINING";
        public const string NAV_TRAINING_INBOX = "NAV_TRAINING_INBOX";
        public const string NAV_TRAINING_DALBETRO = "NAV_TRAINING_DALBETRO";
        public const string NAV_DALBETROCONNECTION = "NAV_DALBETROCONNECTION";
        public const string NAV_DALBETROCONNECTION2 = "NAV_DALBETROCONNECTION2";
        public const string NAV_REPORT_PERSONALPROFILE = "NAV_REPORT_PERSONALPROFILE";
        public const string NAV_REPORT_PERSPROFDATA = "NAV_REPORT_PERSPROFDATA";
        public const string NAV_REPORT_QUALIFICATIONS = "NAV_REPORT_QUALIFICATIONS";
        public const string NAV_REPORT_EXPERIENCE = "NAV_REPORT_EXPERIENCE";
        public const string NAV_REPORT_TRAINING = "NAV_REPORT_TRAINING";
        public const string NAV_REPORT_LANGUAGES = "NAV_REPORT_LANGUAGES";
        public const string NAV_REPORT_COMPETENCES = "NAV_REPORT_COMPETENCES";
        public const string NAV_REPORT_CONTRACTS = "NAV_REPORT_CONTRACTS";
        public const string NAV_REPORT_JOBHISTORY = "NAV_REPORT_JOBHISTORY";
        public const string NAV_REPORT_JOBDESCRIPTION = "NAV_REPORT_JOBDESCRIPTION";
        public const string NAV_REPORT_ORGANIZATIONCHART = "NAV_REPORT_ORGANIZATIONCHART";
        public const string NAV_REPORT_SALARY = "NAV_REPORT_SALARY";
        public const string NAV_REPORT_JOBSTRUCTURE = "NAV_REPORT_JOBSTRUCTURE";
        public const string NAV_REPORT_EMPLOYEES = "NAV_REPORT_EMPLOYEES";
        public const string NAV_REPORT_COSTS = "NAV_REPORT_COSTS";
        public const string NAV_REPORT_DEVELOPMENTPLAN = "NAV_REPORT_DEVELOPMENTPLAN";
        public const string NAV_REPORT_WORKTIME = "NAV_REPORT_WORKTIME";
        public const string NAV_REPORT_ACTIONS = "NAV_REPORT_ACTIONS";
        public const string NAV_REPORT_PROJECTS = "NAV_REPORT_PROJECTS";
        public const string NAV_HELP = "NAV_HELP";
        public const string NAV_HELP_SIM = "NAV_HELP_SIM";
        public const string NAV_HELP_SUB = "NAV_HELP_SUB";
        public const string NAV_REPORTS = "NAV_REPORTS";
        public const string NAV_CHART_SALARY = "NAV_CHART_SALARY";
        public const string NAV_CHART_COMPETENCES = "NAV_CHART_COMPETENCES";
        public const string NAV_DEVELOPMENTPLAN_DALBETRO = "NAV_DEVELOPMENTPLAN_DALBETRO";
        public const string NAV_FORUMSHELP = "NAV_FORUMSHELP";
        public const string NAV_EXIT = "NAV_EXIT";
        public const string NAV_ABOUT = "NAV_ABOUT";
        public const string NAV_IMPORTWIZARD = "NAV_IMPORTWIZARD";
        public const string NAV_HELP_MANUAL = "NAV_HELP_MANUAL";
        public const string NAV_HELP_FAQ = "NAV_HELP_FAQ";
        public const string NAV_CHANGE_PWD = "NAV_CHANGE_PWD";
        public const string NAV_PROYECTS = "NAV_PROYECTS";
        public const string NAV_ADMINISTRATION_PROJECTS = "NAV_ADMINISTRATION_PROJECTS";
        public const string NAV_PA_PARTICIPANTS_CURRENT = "NAV_PA_PARTICIPANTS_CURRENT";
        public const string NAV_PA_PARTICIPANTS_HISTORICAL = "NAV_PA_PARTICIPANTS_HISTORICAL";
        public const string NAV_PA_PARTICIPANTS_EXTERNAL = "NAV_PA_PARTICIPANTS_EXTERNAL";
        public const string NAV_PA_PARTICIPANTS_POTENTIAL = "NAV_PA_PARTICIPANTS_POTENTIAL";
        public const string NAV_USERS_ADMINISTRATION = "NAV_USERS_ADMINISTRATION";
        public const string NAV_OM_ORGCHART_PROJECTS = "NAV_OM_ORGCHART_PROJECTS";
        public const string NAV_DALBETRO_SUGGESTIONS = "NAV_DALBETRO_SUGGESTIONS";
        public const string NAV_DALBETRO_SENDTOFRIEND = "NAV_DALBETRO_SENDTOFRIEND";
        public const string NAV_SCHEDULING = "NAV_SCHEDULING";
        public const string NAV_SCHEDULING_WORKINGHOURS = "NAV_SCHEDULING_WORKINGHOURS";
        public const string NAV_SCHEDULING_WORKINGCENTERS = "NAV_SCHEDULING_WORKINGCENTERS";
        public const string NAV_SCHEDULING_PRESENCECONTROL = "NAV_SCHEDULING_PRESENCECONTROL";
        public const string NAV_SCHEDULING_PRESENCECONTROL_RRHH = "NAV_SCHEDULING_PRESENCECONTROL_RRHH";
        public const string NAV_HOMEPAGE_PROJECTS = "NAV_HOMEPAGE_PROJECTS";
        public const string NAV_HOMEPAGE_TIMEMANAGEMENT = "NAV_HOMEPAGE_TIMEMANAGEMENT";
        public const string NAV_HOMEPAGE = "NAV_HOMEPAGE";

        //Flexible Retribution navigator keys
        private const string RIBBON_TAB_FLEX_RET_KEY = "ribbonTabFlexibleRetribution";
        private const string GROUP_FLEX_RET_INITIALIZE = "groupInitialize";
        private const string GROUP_FLEX_RET_KEY = "groupFlexibleRetribution";
        public const string NAV_FLEX_RET_PROCESSES = "btnFlexibleRetributionProcessess";
        public const string NAV_FLEX_RET_PERIODS = "btnFlexibleRetributionPeriods";
        public const string NAV_FLEX_RET_PRODUCTS = "btnFlexibleRetributionProducts";
        public const string NAV_FLEX_RET_INIT = "brnFlexibleRetributionInitialize";

        public const int MAXTABSOPENED = 15;
        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolTip ToolTip;
        private ToolStripSeparator toolStripSeparator7;
        private AutoHideControl _MDIMainAutoHideControl;

        private UltraDockManager ultraDockManager1;
        private UnpinnedTabArea _MDIMainUnpinnedTabAreaTop;
        private UnpinnedTabArea _MDIMainUnpinnedTabAreaBottom;
        private UnpinnedTabArea _MDIMainUnpinnedTabAreaLeft;
        private UnpinnedTabArea _MDIMainUnpinnedTabAreaRight;
        private UltraStatusBar ultraStatusBar;
        private Timer timer1;
        private int _waitCursor = 0;
        //Declaración de controles

        public UltraTabbedMdiManager ultraTabbedMdiManager1;

        private UltraToolbarsDockArea _MDIMain_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager ultraToolbarsManager1;
        private UltraToolbarsDockArea _MDIMain_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _MDIMain_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _MDIMain_Toolbars_Dock_Area_Bottom;

        private ResourceManager rm;

        private string MDIMain_lbl_lblMainMenu;

        private string MDIMain_strStLbl_toolStripStatusLabel;
        private string MDIMain_strBtn_newToolStripButton;
        private string MDIMain_strBtn_openToolStripButton;
        private string MDIMain_strBtn_saveToolStripButton;
        private string MDIMain_strBtn_printToolStripButton;
        private string MDIMain_strBtn_printPreviewToolStripButton;
        private string MDIMain_strBtn_helpToolStripButton;
        private string MDIMain_strMnuIt_mnuIntegra;
        private string MDIMain_strMnuIt_mnuIntegraItem1;
        private string MDIMain_strMnuIt_mnuIntegraItem2;
        private string MDIMain_strMnuIt_mnuIntegraItem3;
        private string MDIMain_strMnuIt_mnuIntegraItem4;
        private string MDIMain_strMnuIt_mnuIntegraItem5;
        private string MDIMain_strMnuIt_mnuIntegraItem6;
        private string MDIMain_strMnuIt_mnuModules;

        private string MDIMain_strMnuIt_mnuView;
        private string MDIMain_strMnuIt_mnuViewItem1;
        private string MDIMain_strMnuIt_mnuViewItem2;
        private string MDIMain_strMnuIt_mnuWindow;
        private string MDIMain_strMnuIt_mnuWindowItem1;
        private string MDIMain_strMnuIt_mnuWindowItem2;
        private string MDIMain_strMnuIt_mnuWindowItem3;
        private string MDIMain_strMnuIt_mnuBookmarks;
        private string MDIMain_strMnuIt_mnuBookmarksItem1;
        private string MDIMain_strMnuIt_mnuHelp;
        private string MDIMain_strMnuIt_mnuHelpItem1;
        private string MDIMain_strMnuIt_mnuHelpItem2;
        private string MDIMain_strMnuIt_mnuHelpItem3;
        private string MDIMain_strMnuIt_mnuHelpItem4;
        private string MDIMain_strMnuIt_mnuHelpItem5;

        private string MDIMain_str_Exit;

        private string MDIMain_str_TabManagerTabListButton;
        private string MDIMain_str_TabManagerCloseButton;
        private string MDIMain_lbl_lblJobStructureHistorical;

        private string MDIMain_str_TabManagerMoveToNextGroup;
        private string MDIMain_str_TabManagerMoveToPreviousGroup;
        private string MDIMain_str_TabManagerNewHorizontalGroup;
        private string MDIMain_str_TabManagerNewVerticalGroup;
        private string MDIMain_str_TabManagerClose;

        private string MDIMain_lbl_lblEmpJobsComparer;
        private string MDIMain_lbl_lblImportData;

        private string MDIMain_str_strDemoPopUp1;
        private string MDIMain_str_strDemoPopUp2;
        private string MDIMain_str_DemoVersion;
        private string MDIMain_lbl_lblImportDataText;

        private string MDIMain_lbl_lblCalneRen;
        private string MDIMain_lbl_lblEmployees;
        private string MDIMain_lbl_lblEmployeesActual;
        private string MDIMain_lbl_lblEmployeesHistoric;
        private string MDIMain_lbl_lblEmployeesExternal;
        private string MDIMain_lbl_lblEmployeesExternalHistoric;

        private string MDIMain_lbl_lblJobs;
        private string MDIMain_lbl_lblJobStructure;
        private string MDIMain_lbl_lblGenericJobs;
        private string MDIMain_lbl_lblJobOrganizativeStructure;

        private string MDIMain_lbl_lblCompetences;
        private string MDIMain_lbl_lblCompetencesActual;
        private string MDIMain_lbl_lblCompetencesHistoric;
        private string MDIMain_lbl_lblCompetenceModels;
        private string MDIMain_lbl_lblTrainingManagement;

        private string MDIMain_lbl_lblTrainingInBox;
        private string MDIMain_lbl_lblTrainigGuide;
        private string MDIMain_lbl_lblTrainigGuide_Tooltip;

        private string MDIMain_lbl_lblSubventions;
        private string MDIMain_lbl_lblSimulator;

        private string MDIMain_lbl_lblSubventionProcess;
        private string MDIMain_lbl_lblNavigation;
        private string MDIMain_lbl_lblModules;
        private string MDIMain_lbl_lblReports;
        private string MDIMain_lbl_lblAdministration;
        private string MDIMain_lbl_lblAdministration2;
        private string MDIMain_lbl_lblCharts;

        private string MDIMain_lbl_lblSalaryCharts;
        private string MDIMain_lbl_lblCompetenceCharts;
        private string MDIMain_lbl_lblHelp;
        private string MDIMain_lbl_lblForum1;
        private string MDIMain_lbl_lblCompetencesDictionary;
        private string MDIMain_lbl_lblOrganizativeStructure;

        private string MDIMain_reportsExplorer_lblPersProfDataReport;
        private string MDIMain_reportsExplorer_lblQualificationsReport;
        private string MDIMain_reportsExplorer_lblExperienceReport;
        private string MDIMain_reportsExplorer_lblTrainingReport;
        private string MDIMain_reportsExplorer_lblLanguagesReport;
        private string MDIMain_reportsExplorer_lblCompetencesReport;
        private string MDIMain_reportsExplorer_lblContractsReport;
        private string MDIMain_reportsExplorer_lblJobHistoryReport;
        private string MDIMain_reportsExplorer_lblPersonalProfileReport;
        private string MDIMain_reportsExplorer_lblJobDescriptionReport;
        private string MDIMain_reportsExplorer_lblOrganizationChartReport;


        private string MDIMain_strBtn_buttonOrganization;
        private string MDIMain_strBtn_buttonEmployees;
        private string MDIMain_strBtn_buttonStrategy;
        private string MDIMain_strBtn_buttonManagement;
        private string MDIMain_strBtn_buttonPlans;
        private string MDIMain_strBtn_buttonAdministration;
        private string MDIMain_strBtn_buttonBookmarks;
        private string MDIMain_strMnuIt_mnuDalbetroCredential;

        private string MDIMain_str_TipsNewForm_Title;
        private string MDIMain_pb_pictureBoxTipClose_Tooltip;

        private string MDIMain_strMaxTabsOpened;

        private string MDIMain_lbl_lblInboxMessages;
        private string MDIMain_str_strNotRegistered;
        private string MDIMain_str_strWrongAccess;
        private string MDIMain_str_strNotConnected;
        private string MDIMain_str_strNotAvailable;

        private string MDIMain_lbl_lblReportContracts;
        private string MDIMain_lbl_lblReportCompetences;
        private string MDIMain_lbl_lblReportSalary;
        private string MDIMain_lbl_lblReportJobsStructure;
        private string MDIMain_lbl_lblReportEmployees;
        private string MDIMain_lbl_lblReportCost;
        private string MDIMain_lbl_lblReportWorkTime;
        private string MDIMain_lbl_lblReportActions;
        private string MDIMain_lbl_lblDevelopmentPlan;
        private string MDIMain_lbl_lblEmployeesHistoric_Tooltip;
        private string MDIMain_lbl_lblDalbetroTab;
        private string MDIMain_lbl_lblOthers;
        private string MDIMain_lbl_lblAssistant1;
        private string MDIMain_lbl_lblAssistant2;
        private string MDIMain_strBtn_btnStructureClassic;
        private string MDIMain_lbl_lblEmpJobsComparerCaption;
        private string MDIMain_lbl_lblNext;
        private string MDIMain_lbl_lblPrevious;
        private string MDIMain_strBtn_btnRibbonDalbetroConnection;
        private string MDIMain_lbl_lblHelpManual;
        private string MDIMain_lbl_lblHelpFaq;
        private string MDIMain_lbl_lblHelpAndConfig;

        private string MDIMain_lbl_lblSubventionsCaption;
        private string MDIMain_lbl_lblSimulatorCaption;

        private string MDIMain_str_strNotAvailableInDemoVersion;
        private string MDIMain_str_strQuestionFirstAccessAddEmployees;
        private string MDIMain_str_strQuestionNewUserAddEmployees;
        private string MDIMain_str_strDemoVersion;
        private string MDIMain_str_strErrorOpeningFile;
        private string MDIMain_lbl_lblProjectsTab;
        private string MDIMain_lbl_lblEmployees_External;
        private string MDIMain_lbl_lblParticipants;
        private string MDIMain_lbl_lblEmployeesPotential;
        private string MDIMain_lbl_lblEmployeesPotential_Tooltip;
        private string MDIMain_lbl_lblSystemAdministration;
        private string MDIMain_lbl_lblUsers;

        private CALNEREN_Tip _tipToShow = null;

        private string MDIMain_strBtn_btnRibbonRegister;

        private string AdmItemsForm_lbl_lblAdmItemType_PAYTYPE;
        private string AdmItemsForm_lbl_lblAdmItemType_COSTCENTER;
        private string AdmItemsForm_lbl_lblAdmItemType_LEVEL;
        private string AdmItemsForm_lbl_lblAdmItemType_CONTRACTS;
        private string AdmItemsForm_lbl_lblAdmItemType_CATEGORYGROUP;
        private string AdmItemsForm_lbl_lblAdmItemType_PROFESIONALCATEGORY;
        private string AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALGROUP;
        private string AdmItemsForm_lbl_lblAdmItemType_WORKCENTER;
        private string AdmItemsForm_lbl_lblAdmItemType_NACIONALITY;
        private string AdmItemsForm_lbl_lblAdmItemType_QUALIFICATION;
        private string AdmItemsForm_lbl_lblAdmItemType_CONTRACTHIREREASONS;
        private string AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALAREA;
        private string AdmItemsForm_lbl_lblAdmItemType_CONTRACTOUTREASONS;

        private string MDIMain_strBtn_btnRibbonSuggestions;
        private string MDIMain_strBtn_btnRibbonSendToAFriend;

        private string MDIMain_lbl_lblScheduling;
        private string MDIMain_lbl_lblWorkingCenters;
        private string MDIMain_lbl_lblWorkingHours;
        private string MDIMain_lbl_lblPresenceControl;
        private string MDIMain_lbl_lblPresenceControlRRHH;
        private string MDIMain_str_strMessageUserWithoutCenters;

        private string MDIMain_lbl_lblLANNETIXTab;

        private string Program_str_strUserWithoutProjectPrivileges;

        private bool _hasPotentialEmployees;
        private UltraDesktopAlert _desktopAlert;

        private string MDIMain_CompensationTab;
        private string MDIMain_CompensationTab_InitGroup;
        private string MDIMain_CompensationTab_InitGroup_Initialize;
        private string MDIMain_CompensationTab_FlexRetGroup;
        private string MDIMain_CompensationTab_FlexRetGroup_Processes;
        private string MDIMain_CompensationTab_FlexRetGroup_Periods;
        private string MDIMain_CompensationTab_FlexREtGroup_Products;
        private bool _isAdministrator;
        private bool _isUser;
        private bool _hasCenters;

        private string MDIMain_strBtn_btnBackups;
        #region Dispose
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private bool _closingSession;
        private static Comparison<KeyValuePair<string, string>> keyValuePairComparison;
    }
}
