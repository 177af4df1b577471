using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Neo.classes.integration;
using Neo.forms.application.assistant;
using NeoUtils;

namespace Neo.forms.application
{
    public partial class MDIMain : Form
    {
        private double _progressBarValue = 0;

        /// <summary>
        /// Runs the job of a ribbon or application-menu tool. Dialogs open modally; every other
        /// job opens as a tab tagged with its key, so a second click re-activates the open tab.
        /// </summary>
        private void ManageNavigation(string caption, string key)
        {
            integradbaccess.util.Log.Write("MDIMain.ManageNavigation: " + key, integradbaccess.util.Log.DEBUG);

            #region -- Dialogs and actions --
            switch (key)
            {
                case NAV_EXIT:
                    this.Close();
                    return;
                case NAV_ABOUT:
                    if (Program.CompanyName == "CALNEREN")
                        new Neo.forms.application.about.About().ShowDialog(this);
                    else
                        new Neo.forms.application.about.AboutGeneric().ShowDialog(this);
                    return;
                case NAV_CHANGE_PWD:
                    new Neo.forms.application.user.ChangePwd().ShowDialog(this);
                    return;
                case NAV_DALBETROCONNECTION:
                    new Neo.forms.application.user.DalbetroConnectionForm(false).ShowDialog(this);
                    return;
                case NAV_DALBETROCONNECTION2:
                    new Neo.forms.application.user.DalbetroConnectionFormShort(false).ShowDialog(this);
                    return;
                case NAV_DALBETRO_SENDTOFRIEND:
                    new SendToFriendForm().ShowDialog(this);
                    return;
                case NAV_DALBETRO_SUGGESTIONS:
                    new SuggestionsForm().ShowDialog(this);
                    return;
                case NAV_SCHEDULING_WORKINGCENTERS:
                    if (UserWithoutCenters()) return;
                    new Neo.forms.orh.scheduling.WorkCenterCopyCalendarsForm(new integradbaccess.DataAccess.R_Gen_User_CenterDao().GetActiveWorkCenters(Program.User.User.ID, _isAdministrator)).ShowDialog(this);
                    return;
                case NAV_DALBETRO_BACKUPS:
                    new Neo.forms.application.database.DBBackupsForm().ShowDialog(this);
                    return;
                case NAV_IMPORTWIZARD:
                    // As in the assistant's import link, a demo copy cannot import data.
                    if (Program.CompanyName == "CALNEREN" && Program.IsDemo)
                    {
                        NeoMessage.ShowInfo(Program.AppName, MDIMain_str_strNotAvailableInDemoVersion);
                        return;
                    }
                    new Neo.forms.application.import.ImportDataWizardForm().ShowDialog(this);
                    return;
            }
            #endregion

            #region -- Tabs --
            if (ActivateTab(key))
                return;
            if (MaxTabsOpenedReached())
                return;

            Form form = null;
            Program.IncWaitCursor();
            try
            {
                switch (key)
                {
                    case NAV_CALNEREN_ASSISTANT:
                        form = new AssistantForm(true);
                        break;
                    case NAV_CALNEREN_ASSISTANTNEW:
                        form = new NewAssistantForm();
                        break;
                    case NAV_PA_EMPLOYEESCURRENT:
                        form = new Neo.forms.orh.employee.EmployeeStruct('A');
                        break;
                    case NAV_PA_EMPLOYEESHISTORICAL:
                        form = new Neo.forms.orh.employee.EmployeeStruct('H');
                        break;
                    case NAV_PA_EMPLOYEES_EXTERNAL:
                        form = new Neo.forms.orh.employee.EmployeeStruct('X');
                        break;
                    case NAV_PA_EMPLOYEES_EXTERNALHISTORICAL:
                        form = new Neo.forms.orh.employee.EmployeeStruct('Y');
                        break;
                    case NAV_REPORT_EMPLOYEES:
                        form = new Neo.forms.application.reports.ReportsForm(Neo.forms.application.reports.ReportsForm.ReportType.Employees);
                        break;
                    case NAV_REPORT_JOBSTRUCTURE:
                        form = new Neo.forms.application.reports.ReportsForm(Neo.forms.application.reports.ReportsForm.ReportType.JobStructure);
                        break;
                    case NAV_REPORT_CONTRACTS:
                        form = new Neo.forms.application.reports.ReportsForm(Neo.forms.application.reports.ReportsForm.ReportType.Contracts);
                        break;
                    case NAV_REPORT_COMPETENCES:
                        form = new Neo.forms.application.reports.ReportsForm(Neo.forms.application.reports.ReportsForm.ReportType.Competences);
                        break;
                    case NAV_REPORT_SALARY:
                        form = new Neo.forms.application.reports.ReportsForm(Neo.forms.application.reports.ReportsForm.ReportType.Salary);
                        break;
                    case NAV_REPORT_COSTS:
                        form = new Neo.forms.application.reports.ReportsForm(Neo.forms.application.reports.ReportsForm.ReportType.Costs);
                        break;
                    case NAV_REPORT_DEVELOPMENTPLAN:
                        form = new Neo.forms.application.reports.ReportsForm(Neo.forms.application.reports.ReportsForm.ReportType.Development);
                        break;
                    case NAV_REPORT_WORKTIME:
                        form = new Neo.forms.application.reports.ReportsForm(Neo.forms.application.reports.ReportsForm.ReportType.WorkTime);
                        break;
                    case NAV_REPORT_ACTIONS:
                        form = new Neo.forms.application.reports.ReportsForm(Neo.forms.application.reports.ReportsForm.ReportType.Actions);
                        break;
                    case NAV_CHART_SALARY:
                        form = new Neo.forms.application.charts.SalaryChartsForm();
                        break;
                    case NAV_CHART_COMPETENCES:
                        form = new Neo.forms.application.charts.CompetenceFilteredChartForm();
                        break;
                    case NAV_OM_ORGCHART:
                        bool allowEditJobStruct;
                        using (new NHSession())
                            allowEditJobStruct = new Gen_SystemOptionDao().EqualValue("WEB_CFG_ALLOWEDITJOBSTRUCT", "Y");
                        form = new Neo.forms.application.orgchart.OrgChartForm(allowEditJobStruct);
                        break;
                    case NAV_OM_JOBSCURRENT:
                        form = new Neo.forms.orh.job.JobStruct(0);
                        break;
                    case NAV_OM_JOBSHISTORICAL:
                        form = new Neo.forms.orh.job.JobStruct(1);
                        break;
                    case NAV_OM_JOBSGENERIC:
                        form = new Neo.forms.orh.job.GenericJobStruct();
                        break;
                    case NAV_OM_EMPJOBSCOMPARER:
                        form = new Neo.forms.orh.job.EmpsForJobsComparerForm();
                        break;
                    case NAV_COM_COMPETENCESCURRENT:
                        form = new Neo.forms.orh.competence.CompetenceStruct(1);
                        break;
                    case NAV_COM_COMPETENCESHISTORICAL:
                        form = new Neo.forms.orh.competence.CompetenceStruct(2);
                        break;
                    case NAV_COM_COMPETENCESMODEL:
                        form = new Neo.forms.orh.competence.CompetenceModelStruct();
                        break;
                    case NAV_DEVELOPMENTPLAN_DALBETRO:
                        form = new Neo.forms.orh.development.DevelopmentPlanDalbetroForm();
                        break;
                    case NAV_TRAINING_DALBETRO:
                        form = new WebBrowserForm(Neo.Properties.Resources._16_E_CALNEREN_ICO, "www.dalbetro.com");
                        caption = "dalbetro.com";
                        break;
                    case NAV_TRAINING:
                        form = new Peldevio.forms.orh.training.TrainStruct();
                        break;
                    case NAV_TRAINING_INBOX:
                        form = CreateInboxForm();
                        break;
                    // The help pages and the forums are the maker's site's, as the training tool's.
                    case NAV_HELP_MANUAL:
                        form = new WebBrowserForm(Neo.Properties.Resources._16_BOOK_ICO, "www.dalbetro.com");
                        break;
                    case NAV_HELP_FAQ:
                        form = new WebBrowserForm(Neo.Properties.Resources._16_INFORMATION_ICO, "www.dalbetro.com");
                        break;
                    case NAV_HELP_SIM:
                        form = new Neo.forms.application.simulator.CreditSimulatorForm();
                        break;
                    case NAV_HOMEPAGE_PROJECTS:
                        form = new Neo.forms.application.homepage.HomePage(Neo.forms.application.homepage.HomePage.Type.Projects);
                        break;
                    case NAV_HOMEPAGE_TIMEMANAGEMENT:
                        form = new Neo.forms.application.homepage.HomePage(Neo.forms.application.homepage.HomePage.Type.Timemanagement, GetTimeManagementSummary(), _isAdministrator, _isUser);
                        break;
                    case NAV_PROYECTS:
                        form = new Neo.forms.orh.project.projectStruct();
                        break;
                    case NAV_PA_PARTICIPANTS_CURRENT:
                        form = new Neo.forms.orh.project.ProjectEmployeeStruct('A');
                        break;
                    case NAV_PA_PARTICIPANTS_POTENTIAL:
                        form = new Neo.forms.orh.project.ProjectEmployeeStruct('P');
                        break;
                    case NAV_SCHEDULING_WORKINGHOURS:
                        if (UserWithoutCenters()) return;
                        form = new Neo.forms.orh.scheduling.WorkingHoursSchedulingForm(_isAdministrator ? 1 : 0);
                        break;
                    case NAV_SCHEDULING_PRESENCECONTROL:
                        if (UserWithoutCenters()) return;
                        form = new Neo.forms.orh.scheduling.PresenceControlForm(0);
                        break;
                    case NAV_SCHEDULING_PRESENCECONTROL_RRHH:
                        form = new Neo.forms.orh.scheduling.PresenceControlForm(1);
                        break;
                    case NAV_ADMINISTRATION:
                    case NAV_ADMINISTRATION_PROJECTS:
                        form = new Neo.forms.application.administration.AdmItemsForm();
                        break;
                    case NAV_USERS_ADMINISTRATION:
                        form = new Neo.forms.orh.user.UserStruct();
                        break;
                    case NAV_FLEX_RET_PERIODS:
                        form = new Neo.forms.orh.recompence.FlexibleRetribution.FlexRetPeriodsForm();
                        break;
                    case NAV_FLEX_RET_PRODUCTS:
                        form = new Neo.forms.orh.recompence.FlexibleRetribution.FlexRetProductStructForm();
                        break;
                    default:
                        // The configuration submenu opens the administration items on the type
                        // whose caption was clicked.
                        if (key.StartsWith("NAV_DALBETRO_CONFIGURATION_"))
                            form = new Neo.forms.application.administration.AdmItemsForm(caption);
                        // Each forum of the help menu (an item of type "SG") is keyed NAV_FORUM_ and its ID.
                        else if (key.StartsWith("NAV_FORUM_"))
                            form = new WebBrowserForm(Neo.Properties.Resources._16_FORUM_ICO, "www.dalbetro.com");
                        break;
                }
            }
            finally
            {
                Program.DecWaitCursor();
            }

            if (form == null)
                return;
            form.Text = caption;
            form.Tag = key;
            AddNewTab(form);
            #endregion
        }

        /// <summary>
        /// Shows the message for a planning user who is responsible for no work centre.
        /// </summary>
        private bool UserWithoutCenters()
        {
            if (_isUser && !_hasCenters)
            {
                NeoMessage.ShowInfo(Program.AppName, MDIMain_str_strMessageUserWithoutCenters);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The Dalbetro user menu, signed in with the stored account (as UpdateInbox does).
        /// </summary>
        private Form CreateInboxForm()
        {
            Gen_SystemOption idUserOption;
            Gen_SystemOption passwordOption;
            using (new NHSession())
            {
                idUserOption = new Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_ID");
                passwordOption = new Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_PASSWD");
            }
            if (idUserOption == null || string.IsNullOrEmpty(idUserOption.Value))
            {
                NeoMessage.ShowInfo(Program.AppName, MDIMain_str_strNotRegistered);
                return null;
            }
            string password = RijndaelMethod.Decrypt(passwordOption.Value, "<ENCRYPTION_KEY>");
            DalbetroIntegration dalbetroIntegration = new DalbetroIntegration();
            int access = dalbetroIntegration.checkUserPasswordByIdUser(idUserOption.Value, password);
            if (access == -1)
            {
                NeoMessage.ShowInfo(Program.AppName, MDIMain_str_strNotConnected);
                return null;
            }
            if (access != 1)
            {
                NeoMessage.ShowInfo(Program.AppName, MDIMain_str_strWrongAccess);
                return null;
            }
            return new WebBrowserForm(Neo.Properties.Resources._16_MAILBOX_ICO, dalbetroIntegration.BuildMenuUsuarioURL(idUserOption.Value, password));
        }

        /// <summary>
        /// The current user's scheduling summary for the planning home page, over the same period
        /// the home page itself uses: from the configured start (never before 1 January) moved to
        /// a Monday, to the end of the year.
        /// </summary>
        private DataTable GetTimeManagementSummary()
        {
            DateTime beginOfYear = new DateTime(DateTime.Today.Year, 1, 1);
            DateTime beginOfDefinedPeriod = beginOfYear;
            using (new NHSession())
            {
                Gen_SystemOption beginDateOption = new Gen_SystemOptionDao().Load("WEB_CFG_TIMEMANAGEMENT_SETUP");
                if (beginDateOption != null && !string.IsNullOrEmpty(beginDateOption.Value))
                {
                    beginOfDefinedPeriod = Convert.ToDateTime(beginDateOption.Value);
                    if (beginOfDefinedPeriod < beginOfYear) { beginOfDefinedPeriod = beginOfYear; }
                }
                DateTime endOfDefinedPeriod = beginOfYear.AddYears(1).AddDays(-1);
                switch (beginOfDefinedPeriod.DayOfWeek)
                {
                    case DayOfWeek.Tuesday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(6); break;
                    case DayOfWeek.Wednesday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(5); break;
                    case DayOfWeek.Thursday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(4); break;
                    case DayOfWeek.Friday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(3); break;
                    case DayOfWeek.Saturday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(2); break;
                    case DayOfWeek.Sunday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(1); break;
                }
                return new Orh_Sch_EmployeeScheduleRequestDao().GetHomePageSummaryTable(Program.User.User.ID, DateTime.Today, beginOfDefinedPeriod, endOfDefinedPeriod);
            }
        }

        /// <summary>
        /// Opens the start page as the first tab. Not done when no module is left, since the
        /// window is then not shown.
        /// </summary>
        private void GenerateHomePage()
        {
            if (DialogResult == DialogResult.Abort)
                return;
            Form homePage = new Neo.forms.application.homepage.HomePage();
            homePage.Tag = NAV_HOMEPAGE;
            AddNewTab(homePage);
        }

        /// <summary>
        /// Adds the flexible retribution tab: a group with periods and products. Processes and
        /// Initialize have no form (see the README), so they get no tool.
        /// </summary>
        private void AddFlexibleRetributionTab()
        {
            RibbonTab ribbonTabFlexRet = new RibbonTab(RIBBON_TAB_FLEX_RET_KEY);
            ribbonTabFlexRet.Caption = MDIMain_CompensationTab;
            ribbonTabFlexRet.Settings.Appearance.FontData.Bold = DefaultableBoolean.True;
            ultraToolbarsManager1.Ribbon.Tabs.Add(ribbonTabFlexRet);

            RibbonGroup ribbonGroupFlexRet = new RibbonGroup(GROUP_FLEX_RET_KEY);
            ribbonGroupFlexRet.Caption = MDIMain_CompensationTab_FlexRetGroup;
            ribbonGroupFlexRet.Settings.CaptionAppearance.FontData.Bold = DefaultableBoolean.True;
            ribbonGroupFlexRet.Settings.CaptionAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            ribbonGroupFlexRet.LayoutAlignment = RibbonGroupLayoutAlignment.Left;
            this.ultraToolbarsManager1.Ribbon.Tabs[RIBBON_TAB_FLEX_RET_KEY].Groups.Add(ribbonGroupFlexRet);
            AddFlexibleRetributionTool(ribbonGroupFlexRet, NAV_FLEX_RET_PERIODS, MDIMain_CompensationTab_FlexRetGroup_Periods, Neo.Properties.Resources._48_PERIOD_ICO);
            AddFlexibleRetributionTool(ribbonGroupFlexRet, NAV_FLEX_RET_PRODUCTS, MDIMain_CompensationTab_FlexREtGroup_Products, Neo.Properties.Resources._16_PRODUCT);
        }

        private void AddFlexibleRetributionTool(RibbonGroup group, string key, string caption, object image)
        {
            ButtonTool buttonTool = new ButtonTool(key);
            buttonTool.SharedProps.Caption = caption;
            buttonTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndTextOnlyOnRibbonLarge;
            buttonTool.SharedProps.AppearancesLarge.Appearance.Image = image;
            this.ultraToolbarsManager1.Tools.Add(buttonTool);
            group.Tools.AddTool(buttonTool.Key, false);
            ToolBase toolBase = group.Tools[key];
            toolBase.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Large;
            toolBase.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
        }

        /// <summary>
        /// True, after telling the user, when MAXTABSOPENED tabs are already open.
        /// </summary>
        public bool MaxTabsOpenedReached()
        {
            if (this.MdiChildren.Length >= MAXTABSOPENED)
            {
                NeoMessage.ShowInfo(Program.AppName, MDIMain_strMaxTabsOpened);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Progress is a fraction: 0 (reset after a build) and 1 (finished) hide the panel, any
        /// value between shows it as a percentage.
        /// </summary>
        public void SetProgressBarValue(double percentage)
        {
            _progressBarValue = percentage;
            UltraStatusPanel panel = this.ultraStatusBar.Panels["panelProgressbar"];
            panel.Visible = percentage > 0 && percentage < 1;
            panel.Text = (int)(percentage * 100) + " %";
            this.ultraStatusBar.Update();
        }

        public void IncProgressBarValue(double percentage)
        {
            SetProgressBarValue(_progressBarValue + percentage);
        }

        /// <summary>
        /// Nested calls are counted; the wait cursor stays until the last DecWaitCursor.
        /// </summary>
        public void IncWaitCursor()
        {
            _waitCursor++;
            this.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void DecWaitCursor()
        {
            if (_waitCursor > 0)
                _waitCursor--;
            if (_waitCursor == 0)
            {
                this.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
