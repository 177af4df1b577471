/*
 * Builds the main MDI window. Localized strings come from a "labels" resource assembly and are
 * stored in fields, and some of them are pushed into Infragistics string customizers. System
 * options read from the database then set the title, icon, ribbon, home page and status bar. The
 * COMPANY_NAME option, kept in Program.CompanyName, together with Program.IsDemo, picks one of
 * three startup paths: a full install that reads stage percentages and active counts, reports them
 * and starts a timer; a demo that reports its version, installation code and a MAC address and
 * shows a desktop alert; or any other company, whose title and icon come from an application-name
 * option. InitializeLabels must run before LoadI18N and the rest of the constructor, because they
 * read the fields it fills. Closing goes through FormClosing, which asks for confirmation unless a
 * session logout set a flag first, and on the full-install path pushes the people, job and
 * competence sections before the application exits.
 */
using System;
using System.Collections.Generic;
using NeoUtils;
using ZalnoTra;
using System.Text;
using System.Windows.Forms;
using ILOG.Diagrammer;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using Neo.classes;
using integradbaccess.DataAccess;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinDock;

using integradbaccess;
using integradbaccess.Domain;
using Neo.Properties;
using Neo.classes.integration;
using Infragistics.Win.UltraWinTree;
using integradbaccess.util;
using IntegraDBAccess.Core;
using Infragistics.Win.Misc;
using System.Configuration;
using System.Reflection;
using System.Resources;
using JallaRa;
using JallaRa.Network;

namespace Neo.forms.application
{
    public partial class MDIMain : Form
    {
        private string _tipButtonDestination = "";
        /// <summary>
        /// Runs startup in a fixed order: strings first, then database options, then the ribbon,
        /// home page and status bar, then the company-specific branches, and RemoveCookies last.
        /// Each database read opens its own NHSession in a using block, so each session scope ends
        /// before the next UI step starts.
        /// </summary>
        public MDIMain()
        {
            // El designer de .Net crea una función llamada InitializeComponent que será llamada
            // cuando se cree una instancia del objeto MDIMain.
            // Además, añade el código para inicializar los controles de esta ventana.
            InitializeComponent();
            // Inicializamos todos las textos de la ventana en base al idioma seleccionado.
            InitializeLabels();
            // LoadI18N reads the tab-manager and scroll strings that InitializeLabels has just
            // stored in fields, so swapping these two calls would hand it fields that are still
            // unset.
            LoadI18N();
            // Both role flags are reset to false for every new window, and nothing in this
            // constructor sets them to true.
            _isUser = false;
            _isAdministrator = false;
            // Drops the cached appSettings section so the next read of it goes back to the
            // configuration file and sees edits made since the process started.
            ConfigurationManager.RefreshSection("appSettings");
            // Read in its own short session. No null check is made on the loaded option before its
            // Value is read.
            string company_name;
            using (new NHSession())
                company_name = new Gen_SystemOptionDao().Load("COMPANY_NAME").Value;
            // The branches below compare this value with the literal "CALNEREN" exactly, so case
            // and spacing matter.
            Program.CompanyName = company_name;

            // Inicializamos el Ribbon con los datos del usuario
            GenerateRibbonNavigationStructure();

            // Cargamos los gráficos de la ventana.
            GenerateHomePage();

            //Cargamos las barras con los datos del sistema y del usuario actuales.
            ultraStatusBar.Panels["panelUser"].Text = Program.User.User.Login;
            // Only the user panel gets text at startup. The progress panel stays hidden until
            // other code shows it.
            this.ultraStatusBar.Panels["panelProgressbar"].Visible = false;

            // These stay null and zero unless the full, non-demo company branch just below fills
            // them. They are only read in the branch guarded by the same condition further down,
            // so that branch never sees them unset.
            Gen_SystemOption projectPer = null;
            Gen_SystemOption jobPer = null;
            Gen_SystemOption compPer = null;
            int currentEmp = 0;
            int currentJob = 0;
            using (new NHSession())
            {
                // The literal comparison is case-sensitive. A demo copy of the same company skips
                // these reads entirely.
                if (Program.CompanyName == "CALNEREN" && !Program.IsDemo)
                {
                    //Recuperamos el porcentaje aportado por participaciones en proyectos.
                    projectPer = new Gen_SystemOptionDao().Load("CALNEREN_DALBETRO_PEOPLESTAGEPERCENTAGE");
                    //Recuperamos el porcentaje aportado por participaciones en puestos de trabajo.
                    jobPer = new Gen_SystemOptionDao().Load("CALNEREN_DALBETRO_JOBSTAGEPERCENTAGE");
                    //Recuperamos el porcentaje aportado por participaciones en habilidades.
                    compPer = new Gen_SystemOptionDao().Load("CALNEREN_DALBETRO_COMPETENCESTAGEPERCENTAGE");
                    // Both counts are taken inside the same session as the three percentage
                    // options, then turned into strings when they are reported.
                    currentEmp = new Orh_Emp_EmployeeDao().CountActiveEmployees();
                    currentJob = new Orh_Job_JobDao().CountActiveJobs();
                }
            }

            // For the "CALNEREN" company the title and icon are not changed here. The title set in
            // the designer is kept, and a demo copy gets a suffix further down.
            if (Program.CompanyName != "CALNEREN")
            {
                // Any company other than the checked literal takes its window title from the
                // WEB_SYS_APPLICATIONNAME option, read in a separate session.
                using (new NHSession())
                {
                    //Si es un desarrollo a medida puede que el nombre de la aplicación dalbetro sea distinto al habitual
                    Gen_SystemOption app_name = new Gen_SystemOptionDao().Load("WEB_SYS_APPLICATIONNAME");
                    // A null result means the option row is absent, and the title falls back to
                    // the fixed default below. An option that exists with an empty Value is still
                    // copied into the title and Program.AppName as an empty string.
                    if (app_name != null)
                    {
                        this.Text = app_name.Value;
                        // Program.AppName becomes the caption of the exit question and replaces
                        // "$1" in its text when the window is closed.
                        Program.AppName = app_name.Value;
                        // Only the exact value "SYREREN" gets its own icon. Every other
                        // configured name gets the planification icon.
                        if (app_name.Value == "SYREREN")
                            this.Icon = global::Neo.Properties.Resources._16_SYREREN_LIGTH_ICO;
                        else
                            this.Icon = global::Neo.Properties.Resources._16_PLANIFICATION_ICO;
                    }
                    else
                    {
                        // Title and application name get the same fallback text, so the exit
                        // question still names something. For the checked company neither branch
                        // runs, and Program.AppName keeps whatever value it already had.
                        this.Text = "Integra";
                        Program.AppName = "Integra";
                    }
                }
            }

            // Same test as the option reads above. It is exclusive with the demo branch below
            // because the IsDemo checks are opposite.
            if (Program.CompanyName == "CALNEREN" && !Program.IsDemo)
            {
                // The inbox is filled once right away, before the timer below is enabled.
                UpdateInbox(); // Generamos el inbox con los avisos pendientes
                // 2,700,000 ms / 60,000 ms per minute = 45 minutes between Tick events.
                timer1.Interval = 2700000; // Cada X milisegundos...
                timer1.Enabled = true; // Habilitamos el timer
                // A fresh integration object is made for this call. The demo branch creates its
                // own separately.
                DalbetroIntegration eclass = new DalbetroIntegration();
                // Reports the login, the three stage percentages and the active employee and job
                // counts through DalbetroIntegration each time this window is built.
                eclass.tracesEmagRRHH(Program.User.User.Login, projectPer.Value, jobPer.Value, compPer.Value, currentEmp.ToString(), currentJob.ToString());
            }

            // Demo copies of the checked company reach only this branch. Their title keeps the
            // designer text plus the suffix, and the icon is not changed.
            if (Program.CompanyName == "CALNEREN" && Program.IsDemo)
            {
                // Example: a designer title "App" and a demo string "Demo" give "App  (Demo)",
                // with two spaces before the parenthesis.
                this.Text += "  (" + MDIMain_str_strDemoVersion + ")";
                DalbetroIntegration eclass = new DalbetroIntegration();
                string versionNumber = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Gen_SystemOption installationCode;
                using (new NHSession())
                {
                    // The session is closed before decryption starts, so decryption does no
                    // database work inside it.
                    installationCode = new Gen_SystemOptionDao().Load("CALNEREN_INSTALLATIONCODE");
                }
                // "001" is sent when the CALNEREN_INSTALLATIONCODE option is missing or has an
                // empty value. Otherwise the stored value is decrypted first.
                string installationCodeStringValue = "001";
                if (installationCode != null && !string.IsNullOrEmpty(installationCode.Value))
                {
                    // The call is not wrapped in a try block, so an exception thrown during
                    // decryption would propagate out of this constructor.
                    installationCodeStringValue = RijndaelMethod.Decrypt(installationCode.Value, "<REGISTER_KEY>"); // lo desencriptamos
                }
                // Only the first address in the returned list is used. With an empty list an empty
                // string is sent instead.
                List<string> macAddressed = Network.GetMacAddresses();
                string macSelected = "";
                if (macAddressed.Count > 0)
                    macSelected = macAddressed[0];
                // Arguments go in the order version, installation code, chosen address.
                eclass.contadorDemoEmagRRHH(versionNumber, installationCodeStringValue, macSelected);

                // The alert component is kept in the _desktopAlert field so it outlives the
                // constructor while the alert is on screen.
                _desktopAlert = new UltraDesktopAlert();
                _desktopAlert.Style = Infragistics.Win.Misc.DesktopAlertStyle.Office2007;
                // Together with the delay below, the alert closes itself after 25000 ms (25
                // seconds), and users cannot drag it elsewhere.
                _desktopAlert.AutoClose = DefaultableBoolean.True;
                _desktopAlert.AllowMove = DefaultableBoolean.False;
                _desktopAlert.Appearance.Image = global::Neo.Properties.Resources.e1;
                _desktopAlert.AutoCloseDelay = 25000;
                // Text and caption are shown as plain text, not clickable links, so no link-click
                // handling is involved.
                _desktopAlert.TreatTextAsLink = DefaultableBoolean.False;
                _desktopAlert.TreatCaptionAsLink = DefaultableBoolean.False;
                // The body uses 8-point Tahoma and the caption 9-point Tahoma, on an AliceBlue
                // background.
                _desktopAlert.Appearance.FontData.Name = "Tahoma";
                _desktopAlert.Appearance.FontData.SizeInPoints = 8;
                _desktopAlert.Appearance.BackColor = System.Drawing.Color.AliceBlue;
                _desktopAlert.CaptionAppearance.FontData.Name = "Tahoma";
                _desktopAlert.CaptionAppearance.FontData.SizeInPoints = 9;

                // The caption is the demo-version string, and the body is the two pop-up strings
                // joined by Environment.NewLine so they appear on separate lines.
                UltraDesktopAlertShowWindowInfo alertInfo = new UltraDesktopAlertShowWindowInfo(MDIMain_str_strDemoVersion, MDIMain_str_strDemoPopUp1 + Environment.NewLine + MDIMain_str_strDemoPopUp2);
                alertInfo.ScreenPosition = Infragistics.Win.Misc.ScreenPosition.Manual;
                // Manual placement relative to the primary screen's working area. Example: a
                // 1920x1040 working area gives (1580, 925), near the bottom-right corner.
                // WorkingArea excludes the taskbar, so the alert sits above it.
                alertInfo.ScreenLocation = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Width - 340, Screen.PrimaryScreen.WorkingArea.Height - 115);
                _desktopAlert.Show(alertInfo);

            }

            // Called last on every path: full install, demo and other companies alike.
            RemoveCookies();
        }

        /// <summary>
        /// Creates a new instance of ResourceManager class with which we can have acces to our resources.
        /// </summary>
        private void InitializeLabels()
        {
            // Loads an assembly by the simple name "labels", resolved the usual way from the
            // application's probing paths. If it cannot be found, Assembly.Load throws and
            // construction stops here.
            Assembly myAssembly = Assembly.Load("labels");
            // The base name must match the name of the embedded resource set inside that assembly,
            // or every GetString below fails to find its key.
            rm = new ResourceManager("labels", myAssembly);
            if (rm != null)
            {
                // Each GetString looks the key up for the current UI culture and falls back to the
                // neutral resources. A key found nowhere returns null, and the field then holds
                // null.
                this.MDIMain_lbl_lblMainMenu = rm.GetString("MDIMain_lbl_lblMainMenu");
                this.MDIMain_strStLbl_toolStripStatusLabel = rm.GetString("MDIMain_strStLbl_toolStripStatusLabel");
                this.MDIMain_strBtn_newToolStripButton = rm.GetString("MDIMain_strBtn_newToolStripButton");
                this.MDIMain_strBtn_openToolStripButton = rm.GetString("MDIMain_strBtn_openToolStripButton");
                this.MDIMain_strBtn_saveToolStripButton = rm.GetString("MDIMain_strBtn_saveToolStripButton");
                this.MDIMain_strBtn_printToolStripButton = rm.GetString("MDIMain_strBtn_printToolStripButton");
                this.MDIMain_strBtn_printPreviewToolStripButton = rm.GetString("MDIMain_strBtn_printPreviewToolStripButton");
                this.MDIMain_strBtn_helpToolStripButton = rm.GetString("MDIMain_strBtn_helpToolStripButton");
                this.MDIMain_strMnuIt_mnuIntegra = rm.GetString("MDIMain_strMnuIt_mnuIntegra");
                this.MDIMain_strMnuIt_mnuIntegraItem1 = rm.GetString("MDIMain_strMnuIt_mnuIntegraItem1");
                this.MDIMain_strMnuIt_mnuIntegraItem2 = rm.GetString("MDIMain_strMnuIt_mnuIntegraItem2");
                this.MDIMain_strMnuIt_mnuIntegraItem3 = rm.GetString("MDIMain_strMnuIt_mnuIntegraItem3");
                this.MDIMain_strMnuIt_mnuIntegraItem4 = rm.GetString("MDIMain_strMnuIt_mnuIntegraItem4");
                this.MDIMain_strMnuIt_mnuIntegraItem5 = rm.GetString("MDIMain_strMnuIt_mnuIntegraItem5");
                this.MDIMain_strMnuIt_mnuIntegraItem6 = rm.GetString("MDIMain_strMnuIt_mnuIntegraItem6");
                this.MDIMain_strMnuIt_mnuView = rm.GetString("MDIMain_strMnuIt_mnuView");
                this.MDIMain_strMnuIt_mnuViewItem1 = rm.GetString("MDIMain_strMnuIt_mnuViewItem1");
                this.MDIMain_strMnuIt_mnuViewItem2 = rm.GetString("MDIMain_strMnuIt_mnuViewItem2");
                this.MDIMain_strMnuIt_mnuWindow = rm.GetString("MDIMain_strMnuIt_mnuWindow");
                this.MDIMain_strMnuIt_mnuWindowItem1 = rm.GetString("MDIMain_strMnuIt_mnuWindowItem1");
                this.MDIMain_strMnuIt_mnuWindowItem2 = rm.GetString("MDIMain_strMnuIt_mnuWindowItem2");
                this.MDIMain_strMnuIt_mnuWindowItem3 = rm.GetString("MDIMain_strMnuIt_mnuWindowItem3");
                this.MDIMain_strMnuIt_mnuBookmarks = rm.GetString("MDIMain_strMnuIt_mnuBookmarks");
                this.MDIMain_strMnuIt_mnuBookmarksItem1 = rm.GetString("MDIMain_strMnuIt_mnuBookmarksItem1");
                this.MDIMain_strMnuIt_mnuHelp = rm.GetString("MDIMain_strMnuIt_mnuHelp");
                this.MDIMain_strMnuIt_mnuHelpItem1 = rm.GetString("MDIMain_strMnuIt_mnuHelpItem1");
                this.MDIMain_strMnuIt_mnuHelpItem2 = rm.GetString("MDIMain_strMnuIt_mnuHelpItem2");
                this.MDIMain_strMnuIt_mnuHelpItem3 = rm.GetString("MDIMain_strMnuIt_mnuHelpItem3");
                this.MDIMain_strMnuIt_mnuHelpItem4 = rm.GetString("MDIMain_strMnuIt_mnuHelpItem4");
                this.MDIMain_strMnuIt_mnuHelpItem5 = rm.GetString("MDIMain_strMnuIt_mnuHelpItem5");
                this.MDIMain_strMnuIt_mnuModules = rm.GetString("MDIMain_strMnuIt_mnuModules");
                this.MDIMain_str_TabManagerTabListButton = rm.GetString("MDIMain_str_TabManagerTabListButton");
                this.MDIMain_str_TabManagerCloseButton = rm.GetString("MDIMain_str_TabManagerCloseButton");
                this.MDIMain_lbl_lblImportDataText = rm.GetString("MDIMain_lbl_lblImportDataText");
                this.MDIMain_lbl_lblJobStructureHistorical = rm.GetString("MDIMain_lbl_lblJobStructureHistorical");
                this.MDIMain_str_TabManagerMoveToNextGroup = rm.GetString("MDIMain_str_TabManagerMoveToNextGroup");
                this.MDIMain_str_TabManagerMoveToPreviousGroup = rm.GetString("MDIMain_str_TabManagerMoveToPreviousGroup");
                this.MDIMain_str_TabManagerNewHorizontalGroup = rm.GetString("MDIMain_str_TabManagerNewHorizontalGroup");
                this.MDIMain_str_TabManagerNewVerticalGroup = rm.GetString("MDIMain_str_TabManagerNewVerticalGroup");
                this.MDIMain_str_TabManagerClose = rm.GetString("MDIMain_str_TabManagerClose");
                this.MDIMain_lbl_lblCalneRen = rm.GetString("MDIMain_lbl_lblCalneRen");
                this.MDIMain_lbl_lblEmployees = rm.GetString("MDIMain_lbl_lblEmployees");
                this.MDIMain_lbl_lblEmployeesActual = rm.GetString("MDIMain_lbl_lblEmployeesActual");
                this.MDIMain_lbl_lblEmployeesHistoric = rm.GetString("MDIMain_lbl_lblEmployeesHistoric");
                this.MDIMain_lbl_lblEmployeesExternal = rm.GetString("MDIMain_lbl_lblEmployeesExternal");
                this.MDIMain_lbl_lblEmployeesExternalHistoric = rm.GetString("MDIMain_lbl_lblEmployeesExternalHistoric");
                this.MDIMain_lbl_lblJobs = rm.GetString("MDIMain_lbl_lblJobs");
                this.MDIMain_lbl_lblJobStructure = rm.GetString("MDIMain_lbl_lblJobStructure");
                this.MDIMain_lbl_lblJobStructureHistorical = rm.GetString("MDIMain_lbl_lblJobStructureHistorical");
                this.MDIMain_lbl_lblGenericJobs = rm.GetString("MDIMain_lbl_lblGenericJobs");
                this.MDIMain_lbl_lblJobOrganizativeStructure = rm.GetString("MDIMain_lbl_lblJobOrganizativeStructure");
                this.MDIMain_lbl_lblCompetences = rm.GetString("MDIMain_lbl_lblCompetences");
                this.MDIMain_lbl_lblCompetencesActual = rm.GetString("MDIMain_lbl_lblCompetencesActual");
                this.MDIMain_lbl_lblCompetencesHistoric = rm.GetString("MDIMain_lbl_lblCompetencesHistoric");
                this.MDIMain_lbl_lblCompetenceModels = rm.GetString("MDIMain_lbl_lblCompetenceModels");
                this.MDIMain_lbl_lblTrainingManagement = rm.GetString("MDIMain_lbl_lblTrainingManagement");
                this.MDIMain_lbl_lblTrainingInBox = rm.GetString("MDIMain_lbl_lblTrainingInBox");
                this.MDIMain_lbl_lblTrainigGuide = rm.GetString("MDIMain_lbl_lblTrainigGuide");
                this.MDIMain_lbl_lblTrainigGuide_Tooltip = rm.GetString("MDIMain_lbl_lblTrainigGuide_Tooltip");
                this.MDIMain_lbl_lblSubventions = rm.GetString("MDIMain_lbl_lblSubventions");
                this.MDIMain_lbl_lblSimulator = rm.GetString("MDIMain_lbl_lblSimulator");
                this.MDIMain_lbl_lblSubventionProcess = rm.GetString("MDIMain_lbl_lblSubventionProcess");
                this.MDIMain_lbl_lblNavigation = rm.GetString("MDIMain_lbl_lblNavigation");
                this.MDIMain_lbl_lblModules = rm.GetString("MDIMain_lbl_lblModules");
                this.MDIMain_lbl_lblReports = rm.GetString("MDIMain_lbl_lblReports");
                this.MDIMain_lbl_lblAdministration = rm.GetString("MDIMain_lbl_lblAdministration");
                this.MDIMain_lbl_lblAdministration2 = rm.GetString("MDIMain_lbl_lblAdministration2");
                this.MDIMain_lbl_lblCharts = rm.GetString("MDIMain_lbl_lblCharts");
                this.MDIMain_lbl_lblSalaryCharts = rm.GetString("MDIMain_lbl_lblSalaryCharts");
                this.MDIMain_lbl_lblCompetenceCharts = rm.GetString("MDIMain_lbl_lblCompetenceCharts");
                this.MDIMain_reportsExplorer_lblPersProfDataReport = rm.GetString("MDIMain_reportsExplorer_lblPersProfDataReport");
                this.MDIMain_reportsExplorer_lblQualificationsReport = rm.GetString("MDIMain_reportsExplorer_lblQualificationsReport");
                this.MDIMain_reportsExplorer_lblExperienceReport = rm.GetString("MDIMain_reportsExplorer_lblExperienceReport");
                this.MDIMain_reportsExplorer_lblTrainingReport = rm.GetString("MDIMain_reportsExplorer_lblTrainingReport");
                this.MDIMain_reportsExplorer_lblLanguagesReport = rm.GetString("MDIMain_reportsExplorer_lblLanguagesReport");
                this.MDIMain_reportsExplorer_lblCompetencesReport = rm.GetString("MDIMain_reportsExplorer_lblCompetencesReport");
                this.MDIMain_reportsExplorer_lblContractsReport = rm.GetString("MDIMain_reportsExplorer_lblContractsReport");
                this.MDIMain_reportsExplorer_lblJobHistoryReport = rm.GetString("MDIMain_reportsExplorer_lblJobHistoryReport");
                this.MDIMain_reportsExplorer_lblPersonalProfileReport = rm.GetString("MDIMain_reportsExplorer_lblPersonalProfileReport");
                this.MDIMain_reportsExplorer_lblJobDescriptionReport = rm.GetString("MDIMain_reportsExplorer_lblJobDescriptionReport");
                this.MDIMain_reportsExplorer_lblOrganizationChartReport = rm.GetString("MDIMain_reportsExplorer_lblOrganizationChartReport");
                this.MDIMain_lbl_lblHelp = rm.GetString("MDIMain_lbl_lblHelp");
                this.MDIMain_lbl_lblForum1 = rm.GetString("MDIMain_lbl_lblForum1");
                this.MDIMain_lbl_lblEmpJobsComparer = rm.GetString("MDIMain_lbl_lblEmpJobsComparer");
                this.MDIMain_lbl_lblImportData = rm.GetString("MDIMain_lbl_lblImportData");
                this.MDIMain_lbl_lblOrganizativeStructure = rm.GetString("MDIMain_lbl_lblOrganizativeStructure");
                this.MDIMain_strBtn_buttonOrganization = rm.GetString("MDIMain_strBtn_buttonOrganization");
                this.MDIMain_strBtn_buttonEmployees = rm.GetString("MDIMain_strBtn_buttonEmployees");
                this.MDIMain_strBtn_buttonStrategy = rm.GetString("MDIMain_strBtn_buttonStrategy");
                this.MDIMain_strBtn_buttonManagement = rm.GetString("MDIMain_strBtn_buttonManagement");
                this.MDIMain_strBtn_buttonPlans = rm.GetString("MDIMain_strBtn_buttonPlans");
                this.MDIMain_strBtn_buttonAdministration = rm.GetString("MDIMain_strBtn_buttonAdministration");
                this.MDIMain_strBtn_buttonBookmarks = rm.GetString("MDIMain_strBtn_buttonBookmarks");
                this.MDIMain_str_Exit = rm.GetString("MDIMain_str_Exit");
                this.MDIMain_lbl_lblCompetencesDictionary = rm.GetString("MDIMain_lbl_lblCompetencesDictionary");
                this.MDIMain_strMnuIt_mnuDalbetroCredential = rm.GetString("MDIMain_strMnuIt_mnuDalbetroCredential");
                this.MDIMain_str_TipsNewForm_Title = rm.GetString("MDIMain_str_TipsNewForm_Title");
                this.MDIMain_pb_pictureBoxTipClose_Tooltip = rm.GetString("MDIMain_pb_pictureBoxTipClose_Tooltip");
                this.MDIMain_strMaxTabsOpened = rm.GetString("MDIMain_strMaxTabsOpened");
                this.MDIMain_lbl_lblInboxMessages = rm.GetString("MDIMain_lbl_lblInboxMessages");
                this.MDIMain_str_strNotRegistered = rm.GetString("MDIMain_str_strNotRegistered");
                this.MDIMain_str_strWrongAccess = rm.GetString("MDIMain_str_strWrongAccess");
                this.MDIMain_str_strNotConnected = rm.GetString("MDIMain_str_strNotConnected");
                this.MDIMain_str_strNotAvailable = rm.GetString("MDIMain_str_strNotAvailable");
                this.MDIMain_lbl_lblReportContracts = rm.GetString("MDIMain_lbl_lblReportContracts");
                this.MDIMain_lbl_lblReportCompetences = rm.GetString("MDIMain_lbl_lblReportCompetences");
                this.MDIMain_lbl_lblReportSalary = rm.GetString("MDIMain_lbl_lblReportSalary");
                this.MDIMain_lbl_lblReportJobsStructure = rm.GetString("MDIMain_lbl_lblReportJobsStructure");
                this.MDIMain_lbl_lblReportCost = rm.GetString("MDIMain_lbl_lblReportCost");
                this.MDIMain_lbl_lblReportEmployees = rm.GetString("MDIMain_lbl_lblReportEmployees");
                this.MDIMain_lbl_lblDevelopmentPlan = rm.GetString("MDIMain_lbl_lblDevelopmentPlan");
                this.MDIMain_lbl_lblEmployeesHistoric_Tooltip = rm.GetString("MDIMain_lbl_lblEmployeesHistoric_Tooltip");
                this.MDIMain_lbl_lblDalbetroTab = rm.GetString("MDIMain_lbl_lblDalbetroTab");
                this.MDIMain_lbl_lblOthers = rm.GetString("MDIMain_lbl_lblOthers");
                this.MDIMain_lbl_lblAssistant1 = rm.GetString("MDIMain_lbl_lblAssistant1");
                this.MDIMain_lbl_lblAssistant2 = rm.GetString("MDIMain_lbl_lblAssistant2");
                this.MDIMain_strBtn_btnStructureClassic = rm.GetString("MDIMain_strBtn_btnStructureClassic");
                this.MDIMain_lbl_lblEmpJobsComparerCaption = rm.GetString("MDIMain_lbl_lblEmpJobsComparerCaption");
                this.MDIMain_lbl_lblNext = rm.GetString("MDIMain_lbl_lblNext");
                this.MDIMain_lbl_lblPrevious = rm.GetString("MDIMain_lbl_lblPrevious");
                this.MDIMain_strBtn_btnRibbonDalbetroConnection = rm.GetString("MDIMain_strBtn_btnRibbonDalbetroConnection");
                this.MDIMain_lbl_lblHelpManual = rm.GetString("MDIMain_lbl_lblHelpManual");
                this.MDIMain_lbl_lblHelpFaq = rm.GetString("MDIMain_lbl_lblHelpFaq");
                this.MDIMain_lbl_lblHelpAndConfig = rm.GetString("MDIMain_lbl_lblHelpAndConfig");
                this.MDIMain_lbl_lblSubventionsCaption = rm.GetString("MDIMain_lbl_lblSubventionsCaption");
                this.MDIMain_lbl_lblSimulatorCaption = rm.GetString("MDIMain_lbl_lblSimulatorCaption");
                this.MDIMain_str_strNotAvailableInDemoVersion = rm.GetString("MDIMain_str_strNotAvailableInDemoVersion");
                this.MDIMain_str_strDemoVersion = rm.GetString("MDIMain_str_strDemoVersion");
                this.MDIMain_str_strQuestionFirstAccessAddEmployees = rm.GetString("MDIMain_str_strQuestionFirstAccessAddEmployees");
                this.MDIMain_str_strQuestionNewUserAddEmployees = rm.GetString("MDIMain_str_strQuestionNewUserAddEmployees");
                this.MDIMain_str_strDemoPopUp1 = rm.GetString("MDIMain_str_strDemoPopUp1");
                this.MDIMain_str_strDemoPopUp2 = rm.GetString("MDIMain_str_strDemoPopUp2");
                this.MDIMain_str_strErrorOpeningFile = rm.GetString("MDIMain_str_strErrorOpeningFile");
                this.MDIMain_lbl_lblProjectsTab = rm.GetString("MDIMain_lbl_lblProjectsTab");
                this.MDIMain_lbl_lblEmployees_External = rm.GetString("MDIMain_lbl_lblEmployees_External");
                this.MDIMain_lbl_lblParticipants = rm.GetString("MDIMain_lbl_lblParticipants");
                this.MDIMain_lbl_lblSystemAdministration = rm.GetString("MDIMain_lbl_lblSystemAdministration");
                this.MDIMain_lbl_lblUsers = rm.GetString("MDIMain_lbl_lblUsers");
                this.MDIMain_lbl_lblEmployeesPotential = rm.GetString("MDIMain_lbl_lblEmployeesPotential");
                this.MDIMain_lbl_lblEmployeesPotential_Tooltip = rm.GetString("MDIMain_lbl_lblEmployeesPotential_Tooltip");
                this.MDIMain_strBtn_btnRibbonRegister = rm.GetString("MDIMain_strBtn_btnRibbonRegister");
                // These keys carry another form's prefix but are read into fields of this form
                // from the same resource set.
                this.AdmItemsForm_lbl_lblAdmItemType_PAYTYPE = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PAYTYPE");
                this.AdmItemsForm_lbl_lblAdmItemType_COSTCENTER = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_COSTCENTER");
                this.AdmItemsForm_lbl_lblAdmItemType_LEVEL = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_LEVEL");
                this.AdmItemsForm_lbl_lblAdmItemType_CONTRACTS = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_CONTRACTS");
                this.AdmItemsForm_lbl_lblAdmItemType_CATEGORYGROUP = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_CATEGORYGROUP");
                this.AdmItemsForm_lbl_lblAdmItemType_PROFESIONALCATEGORY = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROFESIONALCATEGORY");
                this.AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALGROUP = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALGROUP");
                this.AdmItemsForm_lbl_lblAdmItemType_WORKCENTER = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_WORKCENTER");
                this.AdmItemsForm_lbl_lblAdmItemType_NACIONALITY = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_NACIONALITY");
                this.AdmItemsForm_lbl_lblAdmItemType_QUALIFICATION = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_QUALIFICATION");
                this.AdmItemsForm_lbl_lblAdmItemType_CONTRACTHIREREASONS = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_CONTRACTHIREREASONS");
                this.AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALAREA = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_PROFESSIONALAREA");
                this.AdmItemsForm_lbl_lblAdmItemType_CONTRACTOUTREASONS = rm.GetString("AdmItemsForm_lbl_lblAdmItemType_CONTRACTOUTREASONS");
                this.MDIMain_strBtn_btnRibbonSuggestions = rm.GetString("MDIMain_strBtn_btnRibbonSuggestions");
                this.MDIMain_strBtn_btnRibbonSendToAFriend = rm.GetString("MDIMain_strBtn_btnRibbonSendToAFriend");
                this.MDIMain_lbl_lblReportWorkTime = rm.GetString("MDIMain_lbl_lblReportWorkTime");
                this.MDIMain_lbl_lblReportActions = rm.GetString("MDIMain_lbl_lblReportActions");
                this.MDIMain_lbl_lblScheduling = rm.GetString("MDIMain_lbl_lblScheduling");
                this.MDIMain_lbl_lblWorkingCenters = rm.GetString("MDIMain_lbl_lblWorkingCenters");
                this.MDIMain_lbl_lblWorkingHours = rm.GetString("MDIMain_lbl_lblWorkingHours");
                this.MDIMain_lbl_lblPresenceControl = rm.GetString("MDIMain_lbl_lblPresenceControl");
                this.MDIMain_lbl_lblPresenceControlRRHH = rm.GetString("MDIMain_lbl_lblPresenceControlRRHH");
                this.MDIMain_str_strMessageUserWithoutCenters = rm.GetString("MDIMain_str_strMessageUserWithoutCenters");
                this.MDIMain_lbl_lblLANNETIXTab = rm.GetString("MDIMain_lbl_lblLANNETIXTab");
                // Also a key with a different prefix, stored here so this form can use it.
                this.Program_str_strUserWithoutProjectPrivileges = rm.GetString("Program_str_strUserWithoutProjectPrivileges");
                this.MDIMain_CompensationTab = rm.GetString("MDIMain_CompensationTab");
                this.MDIMain_CompensationTab_InitGroup = rm.GetString("MDIMain_CompensationTab_InitGroup");
                this.MDIMain_CompensationTab_InitGroup_Initialize = rm.GetString("MDIMain_CompensationTab_InitGroup_Initialize");
                this.MDIMain_CompensationTab_FlexRetGroup = rm.GetString("MDIMain_CompensationTab_FlexRetGroup");
                this.MDIMain_CompensationTab_FlexRetGroup_Processes = rm.GetString("MDIMain_CompensationTab_FlexRetGroup_Processes");
                this.MDIMain_CompensationTab_FlexRetGroup_Periods = rm.GetString("MDIMain_CompensationTab_FlexRetGroup_Periods");
                this.MDIMain_CompensationTab_FlexREtGroup_Products = rm.GetString("MDIMain_CompensationTab_FlexREtGroup_Products");
                this.MDIMain_strBtn_btnBackups = rm.GetString("MDIMain_strBtn_btnBackups");
            }
        }

        /// <summary>
        /// Overrides built-in Infragistics UI strings with the localized fields. Customizer
        /// settings live on each Infragistics assembly's static Resources class, so they affect
        /// every control from those assemblies in the process, not only this window.
        /// </summary>
        private void LoadI18N()
        {
            // The core Infragistics.Win customizer holds the tab list and close button texts.
            var c = Infragistics.Win.Resources.Customizer;
            c.SetCustomizedString("TabManagerTabListButton", MDIMain_str_TabManagerTabListButton);
            c.SetCustomizedString("TabManagerCloseButton", MDIMain_str_TabManagerCloseButton);

            // The tabbed-MDI assembly has its own customizer for the tab context-menu items: move
            // between groups, new horizontal or vertical group, and close.
            var cm = Infragistics.Win.UltraWinTabbedMdi.Resources.Customizer;
            cm.SetCustomizedString("MenuItemMoveToNextGroup", MDIMain_str_TabManagerMoveToNextGroup);
            cm.SetCustomizedString("MenuItemMoveToPreviousGroup", MDIMain_str_TabManagerMoveToPreviousGroup);
            cm.SetCustomizedString("MenuItemNewHorizontalGroup", MDIMain_str_TabManagerNewHorizontalGroup);
            cm.SetCustomizedString("MenuItemNewVerticalGroup", MDIMain_str_TabManagerNewVerticalGroup);
            cm.SetCustomizedString("MenuItemClose", MDIMain_str_TabManagerClose);

            // The tab scroll buttons reuse the generic Next and Previous labels.
            c.SetCustomizedString("TabManagerScrollNext", MDIMain_lbl_lblNext);
            c.SetCustomizedString("TabManagerScrollPrevious", MDIMain_lbl_lblPrevious);

            // The desktop alert's close-button, caption and text tooltips are set to empty text.
            var wincMis = Infragistics.Win.Misc.Resources.Customizer;
            wincMis.SetCustomizedString("DesktopAlertCloseButtonUIElement_ToolTipText", "");
            wincMis.SetCustomizedString("DesktopAlertLinkUIElement_Caption_ToolTipText_Office2007", "");
            wincMis.SetCustomizedString("DesktopAlertLinkUIElement_Text_ToolTipText_Office2007", "");
        }

        /// <summary>
        /// Logs out of the session instead of exiting the application.
        /// </summary>
        private void CloseSessionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("MDIMain.CloseSessionToolStripMenuItem_Click", Log.DEBUG);
            // The flag is set before Close so FormClosing skips the exit question.
            // Program.CloseSession runs only after Close has returned.
            _closingSession = true;
            this.Close();
            Program.CloseSession();
        }

        /// <summary>
        /// Asks before exiting. If the user chooses Yes, the full install first pushes data through
        /// the assistant and then the application exits. If the user chooses No, the close is
        /// cancelled.
        /// </summary>
        private void MDIMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When a session logout started the close, this handler does nothing and the close
            // goes ahead.
            if (!_closingSession)
            {
                // Closes caused by Application.Exit, and closes already cancelled by another
                // handler, are left alone. Any other reason, such as clicking the close box, shows
                // the question.
                if (e.CloseReason != CloseReason.ApplicationExitCall && !e.Cancel)
                {
                    // The caption is Program.AppName. Each "$1" in the exit text is replaced by
                    // it, so "Exit $1?" with AppName "App" becomes "Exit App?". Button1, the Yes
                    // button, is the default.
                    DialogResult res = NeoMessage.Show(NeoMessage.QUESTION_BOX,
                           Program.AppName,
                           "",
                           MDIMain_str_Exit.Replace("$1", Program.AppName),
                           this,
                           MessageBoxButtons.YesNo,
                           MessageBoxDefaultButton.Button1);
                    // On Yes, the close is not cancelled, and Program.ExitApplication runs after
                    // any pushes, for every company.
                    if (res == DialogResult.Yes)
                    {
                        //Antes de salir pasamos todos los datos al dalbetro
                        if (Program.CompanyName == "CALNEREN" && !Program.IsDemo)
                        {
                            // The assistant form is constructed with true and used only to call
                            // its three load methods. It is not shown here. The calls run in the
                            // order people, jobs, competences, and all of them finish before
                            // Program.ExitApplication.
                            bool All = true;
                            Neo.forms.application.assistant.AssistantForm aform = new Neo.forms.application.assistant.AssistantForm(All);
                            //Realizamos la integración de participaciones de personas
                            aform.LoadPeopleSection();
                            //Realizamos la integración de participaciones de puestos
                            aform.LoadJobSection();
                            //Realizamos la integración de participaciones de competencias
                            aform.LoadCompetencesSection();
                        }

                        // Cerramos la parte de Integra
                        Program.ExitApplication();
                    }
                    else if (res == DialogResult.No)
                    {
                        // Cancelling keeps the window and the application open, with nothing
                        // pushed or exited.
                        e.Cancel = true;
                    }
                }
            }
        }

    }

}
