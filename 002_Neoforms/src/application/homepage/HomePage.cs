#region Using Directives

using System;
using System.Resources;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using NeoUtils;
using IntegraDBAccess;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.FormattedLinkLabel;
using System.Data;
using System.Linq;

#endregion

namespace Neo.forms.application.homepage
{
    public class HomePage : Form
    {
        #region Enums

        public enum Type
        {
            ORH = 0,
            Projects = 1,
            Timemanagement = 2,
			Dalbetro = 3,
            Default = 4
        }

        #endregion

        #region Labels

        private ResourceManager rm;

        private string HomePage_lbl_formTitleLabel;
        private string HomePage_str_strAccess;
        private string HomePage_str_strAllProjectsEndOK;
        private string HomePage_str_strAllProjectsStartOK;
        private string HomePage_str_strAllResearchersConsolidated;
        private string HomePage_str_strAllResearchersWithJob;
        private string HomePage_str_strAllResearchersWithUser;
        private string HomePage_str_strAllTasksEndOK;
        private string HomePage_str_strAllTasksStartOK;
        private string HomePage_str_strBlock1Subtitle_administrator;
        private string HomePage_str_strBlock1Subtitle_user;
        private string HomePage_str_strBlock1Title;
        private string HomePage_str_strBlock2Subtitle_administrator;
        private string HomePage_str_strBlock2Subtitle_user;
        private string HomePage_str_strBlock2Title;
        private string HomePage_str_strBlock3Subtitle_administrator;
        private string HomePage_str_strBlock3Subtitle_user;
        private string HomePage_str_strBlock3Title;
        private string HomePage_str_strCorrectChart;
        private string HomePage_str_strFinancialControl;
        private string HomePage_str_strHolidayDays;
        private string HomePage_str_strHolidayWorkingDays;
        private string HomePage_str_strModelCalendarIncomplete_part1;
        private string HomePage_str_strModelCalendarIncomplete_part1_administrator;
        private string HomePage_str_strModelCalendarIncomplete_part2;
        private string HomePage_str_strModelCalendarIncomplete_part3;
        private string HomePage_str_strModelCalendarIncomplete_part3_administrator;
        private string HomePage_str_strModelCalendarOK_part1;
        private string HomePage_str_strModelCalendarOK_part1_administrator;
        private string HomePage_str_strModelRealitySended;
        private string HomePage_str_strModelRealityValidated;
        private string HomePage_str_strModelSchedulingEmpty;
        private string HomePage_str_strModelSchedulingIncomplete_part1;
        private string HomePage_str_strModelSchedulingIncomplete_part1_administrator;
        private string HomePage_str_strModelSchedulingIncomplete_part2;
        private string HomePage_str_strModelSchedulingOk;
        private string HomePage_str_strMustSend;
        private string HomePage_str_strMustSend_administrator;
        private string HomePage_str_strNewResearchersWithoutConsolidation;
        private string HomePage_str_strNoRealitiesSended;
        private string HomePage_str_strNoRealitiesSended_administrator;
        private string HomePage_str_strOnRiskChart;
        private string HomePage_str_strOutOfBudgetChart;
        private string HomePage_str_strProjectChart1Column1;
        private string HomePage_str_strProjectChart1Column2;
        private string HomePage_str_strProjectChart1Column3;
        private string HomePage_str_strProjectChart1Column4;
        private string HomePage_str_strProjectChart1Column5;
        private string HomePage_str_strProjectChart1Title;
        private string HomePage_str_strProjectChart2Column1;
        private string HomePage_str_strProjectChart2Column2;
        private string HomePage_str_strProjectChart2Column3;
        private string HomePage_str_strProjectChart2Title;
        private string HomePage_str_strProjectFinancialControl;
        private string HomePage_str_strProjectFinancialControlGroup1;
        private string HomePage_str_strProjectFinancialControlGroup2;
        private string HomePage_str_strProjectFinancialControlGroup3;
        private string HomePage_str_strProjectInActiveState;
        private string HomePage_str_strProjectInPlanningState;
        private string HomePage_str_strProjectMonitoring;
        private string HomePage_str_strProjectsAndTaskOutOfDate;
        private string HomePage_str_strProjectsEndOutOfDate;
        private string HomePage_str_strProjectsInBudget;
        private string HomePage_str_strProjectSituation;
        private string HomePage_str_strProjectsOutOfBudget;
        private string HomePage_str_strProjectsStartOutOfDate;
        private string HomePage_str_strProjectStateDistribution;
        private string HomePage_str_strProjectsWithBudgetRisk;
        private string HomePage_str_strProposalMonitoring;
        private string HomePage_str_strReloadTime;
        private string HomePage_str_strResearchers;
        private string HomePage_str_strResearchersWithoutJob;
        private string HomePage_str_strResearchersWithoutUser;
        private string HomePage_str_strTasksEndOutOfDate;
        private string HomePage_str_strTasksStartOutOfDate;
        private string HomePage_str_strWeek;
        private string HomePage_str_strWeekendDays;
        private string HomePage_str_strWorkingDays;
        private string HomePage_str_Title;

        #endregion

        #region Properties

        private string _calendarMessage = "";
        private string _schedulingMessage = "";
        private string _realityMessage = "";

        private DateTime _beginOfYear = new DateTime(DateTime.Today.Year, 1, 1);
        private DateTime _endOfYear = new DateTime(DateTime.Today.Year, 12, 31);

        private Type _type;
        private DataTable _infoTable;
        private bool _isAdministrator;
        private bool _isUser;

        private string _strModelCalendarOK = "";
        private string _strModelCalendarIncomplete = "";
        private string _strModelScheduling = "";
        private string _strModelRealitySent = "";
        private string _strModelValidated = "";
        private string _strMustSend = "";
        private string _strNoRealitiesSent = "";
        private string _strModelSchedulingMustSchedule = "";
        private string _strModelSchedulingEmpty = "";

        private System.ComponentModel.IContainer components = null;
        private WebBrowser webBrowser1;

        #endregion

        #region Constructors

        public HomePage()
        {
            _type = Type.Default;
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
        }

        public HomePage(Type type)
        {
            _type = type;
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
        }

        public HomePage(Type type, DataTable infoTable, bool isAdministrator, bool isUser)
        {
            _type = type;
            _infoTable = infoTable;
            _isAdministrator = isAdministrator;
            _isUser = isUser;
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
        }

        #endregion

        #region Methods

        private void InitializeLabels()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.Load("labels");
            rm = new ResourceManager("labels", assembly);
            if (rm != null)
            {
                HomePage_lbl_formTitleLabel = rm.GetString("HomePage_lbl_formTitleLabel");
                HomePage_str_strAccess = rm.GetString("HomePage_str_strAccess");
                HomePage_str_strAllProjectsEndOK = rm.GetString("HomePage_str_strAllProjectsEndOK");
                HomePage_str_strAllProjectsStartOK = rm.GetString("HomePage_str_strAllProjectsStartOK");
                HomePage_str_strAllResearchersConsolidated = rm.GetString("HomePage_str_strAllResearchersConsolidated");
                HomePage_str_strAllResearchersWithJob = rm.GetString("HomePage_str_strAllResearchersWithJob");
                HomePage_str_strAllResearchersWithUser = rm.GetString("HomePage_str_strAllResearchersWithUser");
                HomePage_str_strAllTasksEndOK = rm.GetString("HomePage_str_strAllTasksEndOK");
                HomePage_str_strAllTasksStartOK = rm.GetString("HomePage_str_strAllTasksStartOK");
                HomePage_str_strBlock1Subtitle_administrator = rm.GetString("HomePage_str_strBlock1Subtitle_administrator");
                HomePage_str_strBlock1Subtitle_user = rm.GetString("HomePage_str_strBlock1Subtitle_user");
                HomePage_str_strBlock1Title = rm.GetString("HomePage_str_strBlock1Title");
                HomePage_str_strBlock2Subtitle_administrator = rm.GetString("HomePage_str_strBlock2Subtitle_administrator");
                HomePage_str_strBlock2Subtitle_user = rm.GetString("HomePage_str_strBlock2Subtitle_user");
                HomePage_str_strBlock2Title = rm.GetString("HomePage_str_strBlock2Title");
                HomePage_str_strBlock3Subtitle_administrator = rm.GetString("HomePage_str_strBlock3Subtitle_administrator");
                HomePage_str_strBlock3Subtitle_user = rm.GetString("HomePage_str_strBlock3Subtitle_user");
                HomePage_str_strBlock3Title = rm.GetString("HomePage_str_strBlock3Title");
                HomePage_str_strCorrectChart = rm.GetString("HomePage_str_strCorrectChart");
                HomePage_str_strFinancialControl = rm.GetString("HomePage_str_strFinancialControl");
                HomePage_str_strHolidayDays = rm.GetString("HomePage_str_strHolidayDays");
                HomePage_str_strHolidayWorkingDays = rm.GetString("HomePage_str_strHolidayWorkingDays");
                HomePage_str_strModelCalendarIncomplete_part1 = rm.GetString("HomePage_str_strModelCalendarIncomplete_part1");
                HomePage_str_strModelCalendarIncomplete_part1_administrator = rm.GetString("HomePage_str_strModelCalendarIncomplete_part1_administrator");
                HomePage_str_strModelCalendarIncomplete_part2 = rm.GetString("HomePage_str_strModelCalendarIncomplete_part2");
                HomePage_str_strModelCalendarIncomplete_part3 = rm.GetString("HomePage_str_strModelCalendarIncomplete_part3");
                HomePage_str_strModelCalendarIncomplete_part3_administrator = rm.GetString("HomePage_str_strModelCalendarIncomplete_part3_administrator");
                HomePage_str_strModelCalendarOK_part1 = rm.GetString("HomePage_str_strModelCalendarOK_part1");
                HomePage_str_strModelCalendarOK_part1_administrator = rm.GetString("HomePage_str_strModelCalendarOK_part1_administrator");
                HomePage_str_strModelRealitySended = rm.GetString("HomePage_str_strModelRealitySended");
                HomePage_str_strModelRealityValidated = rm.GetString("HomePage_str_strModelRealityValidated");
                HomePage_str_strModelSchedulingEmpty = rm.GetString("HomePage_str_strModelSchedulingEmpty");
                HomePage_str_strModelSchedulingIncomplete_part1 = rm.GetString("HomePage_str_strModelSchedulingIncomplete_part1");
                HomePage_str_strModelSchedulingIncomplete_part1_administrator = rm.GetString("HomePage_str_strModelSchedulingIncomplete_part1_administrator");
                HomePage_str_strModelSchedulingIncomplete_part2 = rm.GetString("HomePage_str_strModelSchedulingIncomplete_part2");
                HomePage_str_strModelSchedulingOk = rm.GetString("HomePage_str_strModelSchedulingOk");
                HomePage_str_strMustSend = rm.GetString("HomePage_str_strMustSend");
                HomePage_str_strMustSend_administrator = rm.GetString("HomePage_str_strMustSend_administrator");
                HomePage_str_strNewResearchersWithoutConsolidation = rm.GetString("HomePage_str_strNewResearchersWithoutConsolidation");
                HomePage_str_strNoRealitiesSended = rm.GetString("HomePage_str_strNoRealitiesSended");
                HomePage_str_strNoRealitiesSended_administrator = rm.GetString("HomePage_str_strNoRealitiesSended_administrator");
                HomePage_str_strOnRiskChart = rm.GetString("HomePage_str_strOnRiskChart");
                HomePage_str_strOutOfBudgetChart = rm.GetString("HomePage_str_strOutOfBudgetChart");
                HomePage_str_strProjectChart1Column1 = rm.GetString("HomePage_str_strProjectChart1Column1");
                HomePage_str_strProjectChart1Column2 = rm.GetString("HomePage_str_strProjectChart1Column2");
                HomePage_str_strProjectChart1Column3 = rm.GetString("HomePage_str_strProjectChart1Column3");
                HomePage_str_strProjectChart1Column4 = rm.GetString("HomePage_str_strProjectChart1Column4");
                HomePage_str_strProjectChart1Column5 = rm.GetString("HomePage_str_strProjectChart1Column5");
                HomePage_str_strProjectChart1Title = rm.GetString("HomePage_str_strProjectChart1Title");
                HomePage_str_strProjectChart2Column1 = rm.GetString("HomePage_str_strProjectChart2Column1");
                HomePage_str_strProjectChart2Column2 = rm.GetString("HomePage_str_strProjectChart2Column2");
                HomePage_str_strProjectChart2Column3 = rm.GetString("HomePage_str_strProjectChart2Column3");
                HomePage_str_strProjectChart2Title = rm.GetString("HomePage_str_strProjectChart2Title");
                HomePage_str_strProjectFinancialControl = rm.GetString("HomePage_str_strProjectFinancialControl");
                HomePage_str_strProjectFinancialControlGroup1 = rm.GetString("HomePage_str_strProjectFinancialControlGroup1");
                HomePage_str_strProjectFinancialControlGroup2 = rm.GetString("HomePage_str_strProjectFinancialControlGroup2");
                HomePage_str_strProjectFinancialControlGroup3 = rm.GetString("HomePage_str_strProjectFinancialControlGroup3");
                HomePage_str_strProjectInActiveState = rm.GetString("HomePage_str_strProjectInActiveState");
                HomePage_str_strProjectInPlanningState = rm.GetString("HomePage_str_strProjectInPlanningState");
                HomePage_str_strProjectMonitoring = rm.GetString("HomePage_str_strProjectMonitoring");
                HomePage_str_strProjectsAndTaskOutOfDate = rm.GetString("HomePage_str_strProjectsAndTaskOutOfDate");
                HomePage_str_strProjectsEndOutOfDate = rm.GetString("HomePage_str_strProjectsEndOutOfDate");
                HomePage_str_strProjectsInBudget = rm.GetString("HomePage_str_strProjectsInBudget");
                HomePage_str_strProjectSituation = rm.GetString("HomePage_str_strProjectSituation");
                HomePage_str_strProjectsOutOfBudget = rm.GetString("HomePage_str_strProjectsOutOfBudget");
                HomePage_str_strProjectsStartOutOfDate = rm.GetString("HomePage_str_strProjectsStartOutOfDate");
                HomePage_str_strProjectStateDistribution = rm.GetString("HomePage_str_strProjectStateDistribution");
                HomePage_str_strProjectsWithBudgetRisk = rm.GetString("HomePage_str_strProjectsWithBudgetRisk");
                HomePage_str_strProposalMonitoring = rm.GetString("HomePage_str_strProposalMonitoring");
                HomePage_str_strReloadTime = rm.GetString("HomePage_str_strReloadTime");
                HomePage_str_strResearchers = rm.GetString("HomePage_str_strResearchers");
                HomePage_str_strResearchersWithoutJob = rm.GetString("HomePage_str_strResearchersWithoutJob");
                HomePage_str_strResearchersWithoutUser = rm.GetString("HomePage_str_strResearchersWithoutUser");
                HomePage_str_strTasksEndOutOfDate = rm.GetString("HomePage_str_strTasksEndOutOfDate");
                HomePage_str_strTasksStartOutOfDate = rm.GetString("HomePage_str_strTasksStartOutOfDate");
                HomePage_str_strWeek = rm.GetString("HomePage_str_strWeek");
                HomePage_str_strWeekendDays = rm.GetString("HomePage_str_strWeekendDays");
                HomePage_str_strWorkingDays = rm.GetString("HomePage_str_strWorkingDays");
                HomePage_str_Title = rm.GetString("HomePage_str_Title");
            }
        }

        private void LoadI18N()
        {
        }

        private void HomePage_Load(object sender, EventArgs e)
        {
            if (Program.CompanyName == "CALNEREN")
            {
                Icon = Properties.Resources._16_CALNEREN_ICO;
                webBrowser1.Url = new Uri(Application.StartupPath + "\\html\\calneren\\homepage.html");
            }
            else
            {
                switch (_type)
                {
                    case Type.Default:
                        List<integradbaccess.Domain.R_Gen_User_Homepage> listHomepageSelection = null;
                        integradbaccess.Domain.R_Gen_User_Homepage userHomepage = null;
                        integradbaccess.Domain.Gen_Homepage homepage;
                        using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
                        {
                            listHomepageSelection = new integradbaccess.DataAccess.R_Gen_User_HomepageDao().ListByUser(Program.User.User);
                            foreach (integradbaccess.Domain.R_Gen_User_Homepage p in listHomepageSelection)
                            {
                                if (p.Homepage.Type == 'D' && p.Homepage.Type != null)
                                {
                                    if (userHomepage == null)
                                    {
                                        userHomepage = p;
                                    }
                                    else
                                    {
                                        if (p.Order < userHomepage.Order)
                                        {
                                            if (p.Homepage.Type == 'D' && p.Homepage.Type != null)
                                            {
                                                userHomepage = p;
                                            }
                                        }
                                    }
                                }
                            }
                            if (userHomepage != null)
                            {
                                homepage = new integradbaccess.DataAccess.Gen_HomepageDao().Load(userHomepage.HomepageId);
                            }
                            else
                            {
                                homepage = new integradbaccess.DataAccess.Gen_HomepageDao().LoadDefaultDeskHomepage();
                            }
                        }
                        if (homepage != null)
                        {
                            if (homepage.Title == "HOME_PROJECTS")
                            {
                                LoadProjectsHomePage();
                            }
                            else if (homepage.Title == "HOME_TIMEMANAGEMENT")
                            {
                                GenerateHomePageTimeManagement();
                            }
                        }
                        break;
                    case Type.Projects:
                        LoadProjectsHomePage();
                        break;
                    case Type.Timemanagement:
                        LoadTimeManagementHomePage();
                        break;
                    default:
                        break;
                }
            }
        }

        void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            webBrowser1.IsWebBrowserContextMenuEnabled = false;
            webBrowser1.Document.ContextMenuShowing +=new HtmlElementEventHandler(WebContextMenuShowing);
            HtmlElement button;
            button = webBrowser1.Document.All["btnPrjEndOutOfDate"];
            if (button != null)
            {
                button.AttachEventHandler("onclick", new EventHandler(Click_Button_PrjEndOutOfDate));
            }
            button = webBrowser1.Document.All["btnPrjStartOutOfDate"];
            if (button != null)
            {
                button.AttachEventHandler("onclick", new EventHandler(Click_Button_PrjStartOutOfDate));
            }
            button = webBrowser1.Document.All["btnTasksEndOutOfDate"];
            if (button != null)
            {
                button.AttachEventHandler("onclick", new EventHandler(Click_Button_TasksEndOutOfDate));
            }
            button = webBrowser1.Document.All["btnTasksStartOutOfDate"];
            if (button != null)
            {
                button.AttachEventHandler("onclick", new EventHandler(Click_Button_TasksStartOutOfDate));
            }
            button = webBrowser1.Document.All["btnNotConsolidated"];
            if (button != null)
            {
                button.AttachEventHandler("onclick", new EventHandler(Click_Button_NotConsolidated));
            }
            button = webBrowser1.Document.All["btnNoUser"];
            if (button != null)
            {
                button.AttachEventHandler("onclick", new EventHandler(Click_Button_NoUser));
            }
            button = webBrowser1.Document.All["btnNoJob"];
            if (button != null)
            {
                button.AttachEventHandler("onclick", new EventHandler(Click_Button_NoJob));
            }
            button = webBrowser1.Document.All["btnReload"];
            if (button != null)
            {
                button.AttachEventHandler("onclick", new EventHandler(Click_Button_Reload));
            }
        }

        private void WebContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
          e.ReturnValue = false;
        }

        private void Click_Button_PrjEndOutOfDate(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("HomePage.Click_Button_PrjEndOutOfDate", integradbaccess.util.Log.DEBUG);
            using (new IntegraDBAccess.Core.NHSession())
            {
                List<integradbaccess.Domain.Prj_ActionPlanItem> listItem = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListByEndOutOfDate('P');
                HomePageDetailsForm edit = new HomePageDetailsForm(listItem, HomePageDetailsForm.Type.ProjectEndOutOfDate);
                edit.Show();
            }
        }

        private void Click_Button_PrjStartOutOfDate(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("HomePage.Click_Button_PrjStartOutOfDate", integradbaccess.util.Log.DEBUG);
            using (new IntegraDBAccess.Core.NHSession())
            {
                List<integradbaccess.Domain.Prj_ActionPlanItem> listItem = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListByStartOutOfDate('P');
                HomePageDetailsForm edit = new HomePageDetailsForm(listItem, HomePageDetailsForm.Type.ProjectStartOutOfDate);
                edit.Show();
            }
        }

        private void Click_Button_TasksEndOutOfDate(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("HomePage.Click_Button_TasksEndOutOfDate", integradbaccess.util.Log.DEBUG);
            using (new IntegraDBAccess.Core.NHSession())
            {
                List<integradbaccess.Domain.Prj_ActionPlanItem> listItem = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListByEndOutOfDate('T');
                HomePageDetailsForm edit = new HomePageDetailsForm(listItem, HomePageDetailsForm.Type.TaskEndOutOfDate);
                edit.Show();
            }
        }

        private void Click_Button_TasksStartOutOfDate(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("HomePage.Click_Button_TasksStartOutOfDate", integradbaccess.util.Log.DEBUG);
            using (new IntegraDBAccess.Core.NHSession())
            {
                List<integradbaccess.Domain.Prj_ActionPlanItem> listItem = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListByStartOutOfDate('T');
                HomePageDetailsForm edit = new HomePageDetailsForm(listItem, HomePageDetailsForm.Type.TaskStartOutOfDate);
                edit.Show();
            }
        }

        private void Click_Button_NotConsolidated(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("HomePage.Click_Button_NotConsolidated", integradbaccess.util.Log.DEBUG);
            using (new IntegraDBAccess.Core.NHSession())
            {
                List<integradbaccess.Domain.Orh_Emp_Employee> listEmployee = new integradbaccess.DataAccess.Orh_Emp_EmployeeDao().ListByStatus('P');
                HomePageDetailsForm edit = new HomePageDetailsForm(listEmployee, HomePageDetailsForm.Type.NotConsolidated);
                edit.ShowDialog();
            }
        }

        private void Click_Button_NoUser(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("HomePage.Click_Button_NoUser", integradbaccess.util.Log.DEBUG);
            using (new IntegraDBAccess.Core.NHSession())
            {
                List<integradbaccess.Domain.Orh_Emp_Employee> listEmployee = new integradbaccess.DataAccess.Orh_Emp_EmployeeDao().GetAllActiveExternalOrPotentialEmployeesWithoutUser();
                HomePageDetailsForm edit = new HomePageDetailsForm(listEmployee, HomePageDetailsForm.Type.NoUser);
                edit.ShowDialog();
            }
        }

        private void Click_Button_NoJob(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("HomePage.Click_Button_NoJob", integradbaccess.util.Log.DEBUG);
            using (new IntegraDBAccess.Core.NHSession())
            {
                List<integradbaccess.Domain.Orh_Emp_Employee> listEmployee = new integradbaccess.DataAccess.Orh_Emp_EmployeeDao().GetAllUnassignedActiveEmployees();
                HomePageDetailsForm edit = new HomePageDetailsForm(listEmployee, HomePageDetailsForm.Type.NoJob);
                edit.ShowDialog();
            }
        }

        private void Click_Button_Reload(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("HomePage.Click_Button_Reload", integradbaccess.util.Log.DEBUG);
            LoadProjectsHomePage();
        }

        private void LoadProjectsHomePage()
        {
            integradbaccess.Domain.R_Gen_User_Privilege URPriv = null;
            integradbaccess.util.Log.Write("HomePage.LoadProjectsHomePage", integradbaccess.util.Log.DEBUG);
            using (new IntegraDBAccess.Core.NHSession())
            {
                URPriv = new integradbaccess.DataAccess.R_Gen_User_PrivilegeDao().GetByUserByPrivilegeName(Program.User.User.ID, "COM_PROJECTS_ADMIN");
            }
            if (URPriv == null)
            {
                return;
            }

            if (Program.CompanyName == "SYREREN")
            {
                Icon = Properties.Resources._16_SYREREN_ICO;
            }
            else
            {
                Icon = Properties.Resources._16_PLANIFICATION_ICO;
            }

            this.Tag = "NAV_HOMEPAGE_PROJECTS";
            this.Text = "Inicio proyectos";

			StreamReader sr = new StreamReader(Application.StartupPath + "\\html\\project\\homepageProjects.html");
            string str = sr.ReadToEnd();
            sr.Close();

            int numPrjEndOutOfDate = 0;
            int numPrjStartOutOfDate = 0;
            int numTasksEndOutOfDate = 0;
            int numTasksStartOutOfDate = 0;

            bool unassignedEmployeesUp = false;

            DataTable dataTable;
            DataTable dataTable2;
            using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
            {
                dataTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListInfoCountProjectsByAllStates();
                dataTable2 = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListInfoCountProjectsOutOfDate();
                unassignedEmployeesUp = new integradbaccess.DataAccess.Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJHASPOTENTIALEMPLOYEES", "Y");
                if (dataTable2 != null)
                {
                    DataRow row = dataTable2.Rows[0];
                    numPrjEndOutOfDate = Convert.ToInt32(row["numPrjEndOutOfDate"].ToString());
                    numPrjStartOutOfDate = Convert.ToInt32(row["numPrjStartOutOfDate"].ToString());
                    numTasksEndOutOfDate = Convert.ToInt32(row["numTaskEndOutOfDate"].ToString());
                    numTasksStartOutOfDate = Convert.ToInt32(row["numTaskStartOutOfDate"].ToString());
                }
            }

            int numPlanning = 0; int numWaiting = 0; int numRevised = 0; int numRevisionDean = 0; int numApprovedNotStarted = 0; int numExecution = 0; int numClosingRev = 0; int numClosing = 0;
            foreach (DataRow dr in dataTable.Rows)
            {
                int numState = Convert.ToInt32(dr["numItems"].ToString());
                char state = dr["state"].ToString()[0];
                switch (state)
                {
                    case 'P':
                        numPlanning = numState;
                        break;
                    case 'R':
                        numWaiting += numState;
                        break;
                    case 'I':
                        numWaiting += numState;
                        break;
                    case 'O':
                        numWaiting += numState;
                        break;
                    case 'A':
                        numRevised = numState;
                        break;
                    case 'N':
                        numRevisionDean = numState;
                        break;
                    case 'G':
                        numApprovedNotStarted = numState;
                        break;
                    case 'E':
                        numExecution = numState;
                        break;
                    case 'V':
                        numClosingRev = numState;
                        break;
                    case 'C':
                        numClosing = numState;
                        break;
                    default:
                        break;
                }
            }
            int projectPropose = numPlanning + numWaiting + numRevised + numRevisionDean + numApprovedNotStarted;
            int projectActive = numExecution + numClosingRev + numClosing;

            bool systemOptionOffice, systemOptionDirector, systemOptionApproved, systemOptionEdit, systemOptionRevisionClosing, systemOptionEditBeforeApproving;
            using (new IntegraDBAccess.Core.NHSession())
            {
                systemOptionOffice = new integradbaccess.DataAccess.Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y");
                systemOptionDirector = new integradbaccess.DataAccess.Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y");
                systemOptionApproved = new integradbaccess.DataAccess.Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEAPPROVING", "Y");
                systemOptionEdit = new integradbaccess.DataAccess.Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEDETAILCHANGES", "Y");
                systemOptionRevisionClosing = new integradbaccess.DataAccess.Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATECLOSINGREVISION", "Y");
                systemOptionEditBeforeApproving = new integradbaccess.DataAccess.Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEEDITBEFOREAPPROVING", "Y");
            }

            string chart1 = "";
            int imgHeight = 0;
            int numChart1Bars = 0;
            if (systemOptionOffice || systemOptionDirector)
            {
                if (systemOptionApproved)
                {
                    if (systemOptionEdit)
                    {
                        if (systemOptionEditBeforeApproving)
                        {
                            chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_WAITING_REVISION$,$NUM_REVISED$,$NUM_REVISION_DEAN$,$NUM_APPROVED_NOT_STARTED$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_1$|$CHART1_LBL_2$|$CHART1_LBL_3$|$CHART1_LBL_4$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_WAITING_REVISION$,333333,0,1,11|t$NUM_REVISED$,333333,0,2,11|t$NUM_REVISION_DEAN$,333333,0,3,11|t$NUM_APPROVED_NOT_STARTED$,333333,0,4,11' alt='$PROPOSAL_MONITORING$' />";
                            imgHeight = 200;
                            numChart1Bars = 5;
                        }
                        else
                        {
                            chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_WAITING_REVISION$,$NUM_REVISION_DEAN$,$NUM_APPROVED_NOT_STARTED$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_1$|$CHART1_LBL_2$|$CHART1_LBL_4$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_WAITING_REVISION$,333333,0,1,11|t$NUM_REVISION_DEAN$,333333,0,2,11|t$NUM_APPROVED_NOT_STARTED$,333333,0,3,11' alt='$PROPOSAL_MONITORING$' />";
                            imgHeight = 180;
                            numChart1Bars = 4;
                        }
                    }
                    else
                    {
                        if (systemOptionEditBeforeApproving)
                        {
                            chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_WAITING_REVISION$,$NUM_REVISED$,$NUM_REVISION_DEAN$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_2$|$CHART1_LBL_3$|$CHART1_LBL_4$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_WAITING_REVISION$,333333,0,1,11|t$NUM_REVISED$,333333,0,2,11|t$NUM_REVISION_DEAN$,333333,0,3,11' alt='$PROPOSAL_MONITORING$' />";
                            imgHeight = 180;
                            numChart1Bars = 4;
                        }
                        else
                        {
                            chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_WAITING_REVISION$,$NUM_REVISION_DEAN$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_2$|$CHART1_LBL_4$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_WAITING_REVISION$,333333,0,1,11|t$NUM_REVISION_DEAN$,333333,0,2,11' alt='$PROPOSAL_MONITORING$' />";
                            imgHeight = 150;
                            numChart1Bars = 3;
                        }
                    }
                }
                else
                {
                    if (systemOptionEdit)
                    {
                        if (systemOptionEditBeforeApproving)
                        {
                            chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_WAITING_REVISION$,$NUM_REVISED$,$NUM_APPROVED_NOT_STARTED$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_1$|$CHART1_LBL_3$|$CHART1_LBL_4$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_WAITING_REVISION$,333333,0,1,11|t$NUM_REVISED$,333333,0,2,11|t$NUM_APPROVED_NOT_STARTED$,333333,0,3,11' alt='$PROPOSAL_MONITORING$' />";
                            imgHeight = 180;
                            numChart1Bars = 4;
                        }
                        else
                        {
                            chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_WAITING_REVISION$,$NUM_APPROVED_NOT_STARTED$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_1$|$CHART1_LBL_4$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_WAITING_REVISION$,333333,0,1,11|t$NUM_APPROVED_NOT_STARTED$,333333,0,2,11' alt='$PROPOSAL_MONITORING$' />";
                            imgHeight = 150;
                            numChart1Bars = 3;
                        }
                    }
                    else
                    {
                        if (systemOptionEditBeforeApproving)
                        {
                            chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_WAITING_REVISION$,$NUM_REVISED$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_3$|$CHART1_LBL_4$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_WAITING_REVISION$,333333,0,1,11|t$NUM_REVISED$,333333,0,2,11' alt='$PROPOSAL_MONITORING$' />";
                            imgHeight = 150;
                            numChart1Bars = 3;
                        }
                        else
                        {
                            chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_WAITING_REVISION$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_4$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_WAITING_REVISION$,333333,0,1,11' alt='$PROPOSAL_MONITORING$' />";
                            imgHeight = 150;
                            numChart1Bars = 2;
                        }
                    }
                }
            }
            else
            {
                if (systemOptionApproved)
                {
                    if (systemOptionEdit)
                    {
                        chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_REVISION_DEAN$,$NUM_APPROVED_NOT_STARTED$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_1$|$CHART1_LBL_2$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_REVISION_DEAN$,333333,0,1,11|t$NUM_APPROVED_NOT_STARTED$,333333,0,2,11' alt='$PROPOSAL_MONITORING$' />";
                        imgHeight = 150;
                        numChart1Bars = 3;
                    }
                    else
                    {
                        chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_REVISION_DEAN$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_2$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_REVISION_DEAN$,333333,0,1,11' alt='$PROPOSAL_MONITORING$' />";
                        imgHeight = 150;
                        numChart1Bars = 2;
                    }
                }
                else
                {
                    if (systemOptionEdit)
                    {
                        chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$,$NUM_APPROVED_NOT_STARTED$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_1$|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11|t$NUM_APPROVED_NOT_STARTED$,333333,0,1,11' alt='$PROPOSAL_MONITORING$' />";
                        imgHeight = 150;
                        numChart1Bars = 2;
                    }
                    else
                    {
                        chart1 = "<p style='margin:10px;'>" +
                        "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_1_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE$&chds=0,$MAX_VALUE$&chd=t:$NUM_PLANNING$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART1_LBL_5$" +
                        "&chm=t$NUM_PLANNING$,333333,0,0,11' alt='$PROPOSAL_MONITORING$' />";
                        imgHeight = 150;
                        numChart1Bars = 1;
                    }
                }
            }
            if (systemOptionRevisionClosing)
            {
                chart1 += "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_2_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE_ACTIVE$&chds=0,$MAX_VALUE_ACTIVE$&chd=t:$NUM_EXECUTION$,$NUM_CLOSING_REVISION$,$NUM_CLOSING$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART2_LBL_1$|$CHART2_LBL_2$|$CHART2_LBL_3$" +
                        "&chm=t$NUM_EXECUTION$,333333,0,0,11|t$NUM_CLOSING_REVISION$,333333,0,1,11|t$NUM_CLOSING$,333333,0,2,11' alt='$PROJECT_MONITORING$' /></p>";
            }
            else
            {
                chart1 += "<img border='0' src='http://chart.apis.google.com/chart?chtt=$CHART_2_TITLE$&cht=bhg&chxt=x,y&chxr=0,0,$MAX_VALUE_ACTIVE$&chds=0,$MAX_VALUE_ACTIVE$&chd=t:$NUM_EXECUTION$,$NUM_CLOSING$&chs=340x$HEIGHT$&chco=4d89f9|c6d9fd&chxl=1:|$CHART2_LBL_1$|$CHART2_LBL_3$" +
                        "&chm=t$NUM_EXECUTION$,333333,0,0,11|t$NUM_CLOSING$,333333,0,2,11' alt='$PROJECT_MONITORING$' /></p>";
                if (numChart1Bars < 3)
                {
                    imgHeight = 110;
                }
            }
            chart1 = chart1.Replace("$HEIGHT$", imgHeight.ToString());

            int maxValueActive = 100;
            int maxValueOld = 100;
            int maxValue;
            int rest;
            maxValue = numPlanning;
            if (numWaiting > maxValue)
            {
                maxValue = numWaiting;
            }
            if (numRevised > maxValue)
            {
                maxValue = numRevised;
            }
            if (numRevisionDean > maxValue)
            {
                maxValue = numRevisionDean;
            }
            if (numApprovedNotStarted > maxValue)
            {
                maxValue = numApprovedNotStarted;
            }
            int maxValueOld2 = numExecution;
            if (numClosingRev > maxValueOld2)
            {
                maxValueOld2 = numClosingRev;
            }
            if (numClosing > maxValueOld2)
            {
                maxValueOld2 = numClosing;
            }
            System.Math.DivRem(maxValue, 10, out rest);
            maxValueActive = maxValue + (10 - rest) + 10;
            System.Math.DivRem(maxValueOld2, 10, out rest);
            maxValueOld = maxValueOld2 + (10 - rest) + 10;
            if (maxValueOld > maxValueActive)
            {
                maxValueActive = maxValueOld;
            }
            chart1 = chart1.Replace("$MAX_VALUE$", maxValueActive.ToString());
            chart1 = chart1.Replace("$MAX_VALUE_ACTIVE$", maxValueActive.ToString());
            chart1 = chart1.Replace("$PROJECT_STATE_DISTRIBUTION$", HomePage_str_strProjectStateDistribution);
            chart1 = chart1.Replace("$NUM_PLANNING$", numPlanning.ToString());
            chart1 = chart1.Replace("$NUM_WAITING_REVISION$", numWaiting.ToString());
            chart1 = chart1.Replace("$NUM_REVISED$", numRevised.ToString());
            chart1 = chart1.Replace("$NUM_REVISION_DEAN$", numRevisionDean.ToString());
            chart1 = chart1.Replace("$NUM_APPROVED_NOT_STARTED$", numApprovedNotStarted.ToString());
            chart1 = chart1.Replace("$NUM_EXECUTION$", numExecution.ToString());
            chart1 = chart1.Replace("$NUM_CLOSING_REVISION$", numClosingRev.ToString());
            chart1 = chart1.Replace("$NUM_CLOSING$", numClosing.ToString());
            chart1 = chart1.Replace("$CHART_1_TITLE$", HomePage_str_strProjectChart1Title);
            chart1 = chart1.Replace("$CHART1_LBL_1$", HomePage_str_strProjectChart1Column1);
            chart1 = chart1.Replace("$CHART1_LBL_2$", HomePage_str_strProjectChart1Column2);
            chart1 = chart1.Replace("$CHART1_LBL_3$", HomePage_str_strProjectChart1Column3);
            chart1 = chart1.Replace("$CHART1_LBL_4$", HomePage_str_strProjectChart1Column4);
            chart1 = chart1.Replace("$CHART1_LBL_5$", HomePage_str_strProjectChart1Column5);
            chart1 = chart1.Replace("$CHART_2_TITLE$", HomePage_str_strProjectChart2Title);
            chart1 = chart1.Replace("$CHART2_LBL_1$", HomePage_str_strProjectChart2Column1);
            chart1 = chart1.Replace("$CHART2_LBL_2$", HomePage_str_strProjectChart2Column2);
            chart1 = chart1.Replace("$CHART2_LBL_3$", HomePage_str_strProjectChart2Column3);
            chart1 = chart1.Replace("$PROJECT_MONITORING$", HomePage_str_strProjectMonitoring);
            chart1 = chart1.Replace("$PROPOSAL_MONITORING$", HomePage_str_strProposalMonitoring);

            str = str.Replace("$PROJECT_STATE_CHARTS$", chart1);

            str = str.Replace("$PROJECT_STATE_DISTRIBUTION$", HomePage_str_strProjectStateDistribution);
            str = str.Replace("$PROJECT_MONITORING$", HomePage_str_strProjectMonitoring);

			String prjendoutofdateinfo;
			if (numPrjEndOutOfDate > 0)
			{
				prjendoutofdateinfo = "<p><img border='0' src='$PATH$/html/project/include/exclamation.gif'>&nbsp;$PRJ_END_OUTOFDATE$ <strong>$NUM_PRJ_END_OUTOFDATE$</strong> &nbsp;&nbsp;<img id='btnPrjEndOutOfDate' border='0' src='$PATH$/html/project/include/view.gif' alt='Ver' style='cursor:pointer'> </p>";
			}
			else
			{
                prjendoutofdateinfo = "<p><img border='0' src='$PATH$/html/project/include/accept.gif'>&nbsp;$PRJ_END_OK$ </p>";
			}

			String prjstartoutofdateinfo;
			if (numPrjStartOutOfDate > 0)
			{
				prjstartoutofdateinfo = "<p><img border='0' src='$PATH$/html/project/include/exclamation.gif'>&nbsp;$PRJ_START_OUTOFDATE$ <strong>$NUM_PRJ_START_OUTOFDATE$</strong>&nbsp;&nbsp;<img id='btnPrjStartOutOfDate' border='0' src='$PATH$/html/project/include/view.gif' alt='Ver'  style='cursor:pointer'> </p>";
			}
			else
			{
                prjstartoutofdateinfo = "<p><img border='0' src='$PATH$/html/project/include/accept.gif'>&nbsp;$PRJ_START_OK$ </p>";
			}

			String tasksendoutofdateinfo;
			if (numTasksEndOutOfDate > 0)
			{
				tasksendoutofdateinfo = "<p><img border='0' src='$PATH$/html/project/include/exclamation.gif'>&nbsp;$TASKS_END_OUTOFDATE$ <strong>$NUM_TASKS_END_OUTOFDATE$</strong> &nbsp;&nbsp;<img id='btnTasksEndOutOfDate' border='0' src='$PATH$/html/project/include/view.gif' alt='Ver'  style='cursor:pointer'> </p>";
			}
			else
			{
                tasksendoutofdateinfo = "<p><img border='0' src='$PATH$/html/project/include/accept.gif'>&nbsp;$TASKS_END_OK$ </p>";
			}

			String tasksstartoutofdateinfo;
			if (numTasksStartOutOfDate > 0)
			{
				tasksstartoutofdateinfo = "<p><img border='0' src='$PATH$/html/project/include/exclamation.gif'>&nbsp;$TASKS_START_OUTOFDATE$ <strong>$NUM_TAKS_START_OUTOFDATE$</strong>&nbsp;&nbsp; <img id='btnTasksStartOutOfDate' border='0' src='$PATH$/html/project/include/view.gif' alt='Ver'  style='cursor:pointer'> </p>";
			}
			else
			{
                tasksstartoutofdateinfo = "<p><img border='0' src='$PATH$/html/project/include/accept.gif'>&nbsp;$TASKS_START_OK$ </p>";
			}

			String projectandtasksoutofdateinfo = "";
			if (numPrjEndOutOfDate == 0)
			{
				projectandtasksoutofdateinfo += prjendoutofdateinfo;
			}
			else
			{
				projectandtasksoutofdateinfo += prjendoutofdateinfo;
			}

			if (numPrjStartOutOfDate == 0)
			{
				projectandtasksoutofdateinfo += prjstartoutofdateinfo;
			}
			else
			{
				projectandtasksoutofdateinfo += prjstartoutofdateinfo;
			}
	
			projectandtasksoutofdateinfo += "<br/>";

			if (numTasksEndOutOfDate == 0)
			{
                projectandtasksoutofdateinfo += tasksendoutofdateinfo;
			}
			else
			{
                projectandtasksoutofdateinfo += tasksendoutofdateinfo;
			}

			if (numTasksStartOutOfDate == 0)
			{
				projectandtasksoutofdateinfo += tasksstartoutofdateinfo;
			}
			else
			{
				projectandtasksoutofdateinfo += tasksstartoutofdateinfo;
			}

			projectandtasksoutofdateinfo += "<br/><br/>";

			projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$PRJ_END_OUTOFDATE$", HomePage_str_strProjectsEndOutOfDate);
			projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$NUM_PRJ_END_OUTOFDATE$", numPrjEndOutOfDate.ToString());
            projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$PRJ_START_OUTOFDATE$", HomePage_str_strProjectsStartOutOfDate);
			projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$NUM_PRJ_START_OUTOFDATE$", numPrjStartOutOfDate.ToString());
			projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$TASKS_END_OUTOFDATE$", HomePage_str_strTasksEndOutOfDate);
            projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$NUM_TASKS_END_OUTOFDATE$", numTasksEndOutOfDate.ToString());
			projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$TASKS_START_OUTOFDATE$", HomePage_str_strTasksStartOutOfDate);
			projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$NUM_TAKS_START_OUTOFDATE$", numTasksStartOutOfDate.ToString());
            

			projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$PRJ_END_OK$", HomePage_str_strAllProjectsEndOK);
			projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$PRJ_START_OK$", HomePage_str_strAllProjectsStartOK);
            projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$TASKS_END_OK$", HomePage_str_strAllTasksEndOK);
			projectandtasksoutofdateinfo = projectandtasksoutofdateinfo.Replace("$TASKS_START_OK$", HomePage_str_strAllTasksStartOK);
            

            double prjOutOfBudgetPercent = 0;
            int prjOutOfBudget = 0;
            double prjBudgetRiskPercent = 0;
            int prjBudgetRisk = 0;
            double prjInBudgetPercent = 0;
            int prjInBudget = 0;
            using (new IntegraDBAccess.Core.NHSession())
            {
                DataTable tableBudget = new integradbaccess.DataAccess.Prj_ActionPlanIndicatorDao().CalculateBudgets('E');
                if (tableBudget != null)
                {
                    foreach (DataRow dataRowBudget in tableBudget.Rows)
                    {
                        double incomeReal = Convert.ToDouble(dataRowBudget["IncomeReal"].ToString());
                        double expenseReal = Convert.ToDouble(dataRowBudget["ExpenseReal"].ToString());
                        double incomePlanned = Convert.ToDouble(dataRowBudget["IncomePlanned"].ToString());
                        double expensePlanned = Convert.ToDouble(dataRowBudget["ExpensePlanned"].ToString());
                        if ((incomePlanned - expensePlanned) * 0.9 > (incomeReal - expenseReal))
                        {                            
                            prjOutOfBudget++;
                        }
                        else
                        {
                            if (incomePlanned - expensePlanned <= (incomeReal - expenseReal))
                            {                                
                                prjInBudget++;
                            }
                            else
                            {                                
                                prjBudgetRisk++;
                            }
                        }
                    }
                    int divisorTotalPrj = 1;
                    if ((prjOutOfBudget + prjInBudget + prjBudgetRisk) != 0)
                        divisorTotalPrj = prjOutOfBudget + prjInBudget + prjBudgetRisk;
                    prjOutOfBudgetPercent = System.Math.Round((double)(prjOutOfBudget * 100) / divisorTotalPrj, 2);
                    prjBudgetRiskPercent = System.Math.Round((double)(prjBudgetRisk * 100) / divisorTotalPrj, 2);
                    prjInBudgetPercent = System.Math.Round((double)(prjInBudget * 100) / divisorTotalPrj, 2);
                }
            }
            


            int numUnassignedEmployees = 0;
            int numUnassignedActiveEmployees = 0;
            int numNoUserEmployees = 0;
            using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
            {
                if (unassignedEmployeesUp)
                {
                    numUnassignedEmployees = new integradbaccess.DataAccess.Orh_Emp_EmployeeDao().CountPotentialEmployees();
                }
                numUnassignedActiveEmployees = new integradbaccess.DataAccess.Orh_Emp_EmployeeDao().GetAllUnassignedActiveEmployees().Count;
                numNoUserEmployees = new integradbaccess.DataAccess.Orh_Emp_EmployeeDao().GetAllActiveExternalOrPotentialEmployeesWithoutUser().Count;
            }

            String unconsolidatedemployeeinfo;
            if (numUnassignedEmployees > 0)
            {
                unconsolidatedemployeeinfo = "<p><img border='0' src='$PATH$/html/project/include/exclamation.gif'>&nbsp;$RESEARCHERS_WITHOUT_CONSOLIDATION$ <strong>$NUM_RESEARCHERS_WITHOUT_CONSOLIDATION$</strong>&nbsp;&nbsp;<img id='btnNotConsolidated' border='0' src='$PATH$/html/project/include/view.gif' alt='Ver'  style='cursor:pointer'></p>";
            }
            else
            {
                unconsolidatedemployeeinfo = "<p><img border='0' src='$PATH$/html/project/include/accept.gif'>&nbsp;$ALL_RESEARCHERS_CONSOLIDATED$</p>";
            }

            String unassigneduseremployeeinfo;
            if (numNoUserEmployees > 0)
            {
                unassigneduseremployeeinfo = "<p><img border='0' src='$PATH$/html/project/include/exclamation.gif'>&nbsp;$RESEARCHERS_WITHOUT_USER$ <strong>$NUM_RESEARCHERS_WITHOUT_USER$</strong>&nbsp;&nbsp;  <img id='btnNoUser' border='0' src='$PATH$/html/project/include/view.gif' alt='Ver'  style='cursor:pointer'></p>";
            }
            else
            {
                unassigneduseremployeeinfo = "<p><img border='0' src='$PATH$/html/project/include/accept.gif'>&nbsp;$ALL_RESEARCHERS_WITH_USER$</p>";
            }

            String unassignedjobemployeeinfo;
            if (numUnassignedActiveEmployees > 0)
            {
                unassignedjobemployeeinfo = "<p><img border='0' src='$PATH$/html/project/include/exclamation.gif'>&nbsp;$RESEARCHERS_WITHOUT_JOB$  <strong>$NUM_RESEARCHERS_WITHOUT_JOB$</strong> &nbsp;&nbsp; <img id='btnNoJob' border='0' src='$PATH$/html/project/include/view.gif' alt='Ver' style='cursor:pointer'> </p>";
            }
            else
            {
                unassignedjobemployeeinfo = "<p><img border='0' src='$PATH$/html/project/include/accept.gif'>&nbsp;$ALL_RESEARCHERS_WITH_JOB$</p>";
            }

            String unassignedemployeedinfo = "";
            if (unassignedEmployeesUp)
            {
                if (numUnassignedEmployees == 0)
                {
                    unassignedemployeedinfo += unconsolidatedemployeeinfo;
                }
                else
                {
                    unassignedemployeedinfo += unconsolidatedemployeeinfo;
                }
            }
            if (numUnassignedActiveEmployees == 0)
            {
                unassignedemployeedinfo += unassignedjobemployeeinfo;
            }
            else
            {
                unassignedemployeedinfo += unassignedjobemployeeinfo;
            }

            if (numNoUserEmployees == 0)
            {
                unassignedemployeedinfo += unassigneduseremployeeinfo;
            }
            else
            {
                unassignedemployeedinfo += unassigneduseremployeeinfo;
            }
            unassignedemployeedinfo = unassignedemployeedinfo.Replace("$RESEARCHERS_WITHOUT_CONSOLIDATION$", HomePage_str_strNewResearchersWithoutConsolidation);
			unassignedemployeedinfo = unassignedemployeedinfo.Replace("$NUM_RESEARCHERS_WITHOUT_CONSOLIDATION$", numUnassignedEmployees.ToString());
            unassignedemployeedinfo = unassignedemployeedinfo.Replace("$ACCESS$", HomePage_str_strAccess);
			unassignedemployeedinfo = unassignedemployeedinfo.Replace("$RESEARCHERS_WITHOUT_JOB$", HomePage_str_strResearchersWithoutJob);
			unassignedemployeedinfo = unassignedemployeedinfo.Replace("$NUM_RESEARCHERS_WITHOUT_JOB$", numUnassignedActiveEmployees.ToString());
			unassignedemployeedinfo = unassignedemployeedinfo.Replace("$RESEARCHERS_WITHOUT_USER$", HomePage_str_strResearchersWithoutUser);
			unassignedemployeedinfo = unassignedemployeedinfo.Replace("$NUM_RESEARCHERS_WITHOUT_USER$", numNoUserEmployees.ToString());
			unassignedemployeedinfo = unassignedemployeedinfo.Replace("$ALL_RESEARCHERS_WITH_USER$", HomePage_str_strAllResearchersWithUser);
	        unassignedemployeedinfo = unassignedemployeedinfo.Replace("$ALL_RESEARCHERS_WITH_JOB$", HomePage_str_strAllResearchersWithJob);
	        unassignedemployeedinfo = unassignedemployeedinfo.Replace("$ALL_RESEARCHERS_CONSOLIDATED$", HomePage_str_strAllResearchersConsolidated);

	        str = str.Replace("$PROJECT_SITUATION$", HomePage_str_strProjectSituation);
			str = str.Replace("$PROJECTS_IN_PLANNING_STATE$", HomePage_str_strProjectInPlanningState); 
			str = str.Replace("$NUM_PLANNING$", projectPropose.ToString());
			str = str.Replace("$PROJECTS_IN_ACTIVE_STATE$", HomePage_str_strProjectInActiveState);
			str = str.Replace("$NUM_ACTIVE$", projectActive.ToString());
			str = str.Replace("$PRJANDTASKS_OUTOFDATE$", HomePage_str_strProjectsAndTaskOutOfDate);
            str = str.Replace("$PRJANDTASKS_OUTOFDATE_INFO$", projectandtasksoutofdateinfo); 
            str = str.Replace("$PRJ_FINANCIAL_CONTROL$", HomePage_str_strFinancialControl);
            str = str.Replace("$PRJ_FINANCIAL_GROUP1$", HomePage_str_strProjectFinancialControlGroup1);
            str = str.Replace("$PRJ_FINANCIAL_GROUP2$", HomePage_str_strProjectFinancialControlGroup2);
            str = str.Replace("$PRJ_FINANCIAL_GROUP3$", HomePage_str_strProjectFinancialControlGroup3);
			str = str.Replace("$PRJ_OUT_OF_BUDGET$", HomePage_str_strProjectsOutOfBudget);
			str = str.Replace("$CORRECT_CHART$", HomePage_str_strCorrectChart);
			str = str.Replace("$OUTOFBUDGET_CHART$", HomePage_str_strOutOfBudgetChart);
			str = str.Replace("$ONRISK_CHART$", HomePage_str_strOnRiskChart);
			str = str.Replace("$PERCENT_PRJ_OUT_OF_BUDGET$", prjOutOfBudgetPercent.ToString());
			str = str.Replace("$NUM_PRJ_OUT_OF_BUDGET$", prjOutOfBudget.ToString());
			str = str.Replace("$PRJ_SHORT$","proy.");
			str = str.Replace("$PRJ_BUDGET_RISK$", HomePage_str_strProjectsWithBudgetRisk);
			str = str.Replace("$PERCENT_PRJ_BUDGET_RISK$", prjBudgetRiskPercent.ToString());
			str = str.Replace("$NUM_PRJ_BUDGET_RISK$", prjBudgetRisk.ToString());
			str = str.Replace("$PRJ_IN_BUDGET$", HomePage_str_strProjectsInBudget);
			str = str.Replace("$PERCENT_PRJ_IN_BUDGET$", prjInBudgetPercent.ToString());
			str = str.Replace("$NUM_PRJ_IN_BUDGET$", prjInBudget.ToString());
			str = str.Replace("$RESEARCHERS$", HomePage_str_strResearchers);
	        str = str.Replace("$RESEARCHERS_INFO$", unassignedemployeedinfo);
	        str = str.Replace("$LABEL_RELOAD_TIME$", HomePage_str_strReloadTime.Replace("$TIME$", DateTime.Now.ToShortTimeString()));

	        str = str.Replace("$PATH$", Application.StartupPath);

	        this.webBrowser1.DocumentText = str;
        }

        private void GenerateHomePageTimeManagement()
        {
            Form form = new Form();
            DateTime date = DateTime.Today;
            DateTime beginDate = date.Date;
            _beginOfYear = new DateTime(beginDate.Year, 1, 1);
            integradbaccess.Domain.Gen_SystemOption beginDateOption;
            DateTime beginOfDefinedPeriod;
            DateTime endOfDefinedPeriod;
            integradbaccess.Domain.Gen_User user = Program.User.User;
            using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
            {
                beginDateOption = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("WEB_CFG_TIMEMANAGEMENT_SETUP");
                Dictionary<string, object> propsTMPriv = new Dictionary<string, object>();
                propsTMPriv.Add("User", user);
                List<integradbaccess.Domain.R_Gen_User_Privilege> listTMPrivs = new integradbaccess.DataAccess.R_Gen_User_PrivilegeDao().ListByProperties(propsTMPriv);
                foreach (integradbaccess.Domain.R_Gen_User_Privilege privilege in listTMPrivs)
                {
                    if (privilege.PrivilegeName == "WEB_TIMEMANAGEMENT_USER")
                    {
                        if (Convert.ToInt32(privilege.PrivilegeValue) == 1)
                        {
                            _isUser = true;
                        }
                    }
                    else if (privilege.PrivilegeName == "WEB_TIMEMANAGEMENT_ADMINISTRATOR")
                    {
                        if (Convert.ToInt32(privilege.PrivilegeValue) == 1)
                        {
                            _isAdministrator = true;
                        }
                    }
                }
            }
            if (beginDateOption != null)
            {
                if (!string.IsNullOrEmpty(beginDateOption.Value))
                {
                    beginOfDefinedPeriod = Convert.ToDateTime(beginDateOption.Value);
                    if (beginOfDefinedPeriod < _beginOfYear) { beginOfDefinedPeriod = _beginOfYear;}
                }
                else
                {
                    beginOfDefinedPeriod = _beginOfYear;
                }
            }
            else
            {
                beginOfDefinedPeriod = _beginOfYear;
            }
            endOfDefinedPeriod = _beginOfYear.AddYears(1).AddDays(-1);
            switch (beginOfDefinedPeriod.DayOfWeek)
            {
                case DayOfWeek.Tuesday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(6); break;
                case DayOfWeek.Wednesday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(5); break;
                case DayOfWeek.Thursday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(4); break;
                case DayOfWeek.Friday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(3); break;
                case DayOfWeek.Saturday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(2); break;
                case DayOfWeek.Sunday: beginOfDefinedPeriod = beginOfDefinedPeriod.AddDays(1); break;
            }
            using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
            {
                this._infoTable = new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRequestDao().GetHomePageSummaryTable(Program.User.User.ID, DateTime.Today, beginOfDefinedPeriod, endOfDefinedPeriod);
            }
            LoadTimeManagementHomePage();
        }

        private void LoadTimeManagementHomePage()
        {
            bool problemInScript = false;
            this.Icon = Properties.Resources.home;
            this.Tag = "NAV_HOMEPAGE_TIMEMANAGEMENT";
            this.Text = "Inicio planificación";
            integradbaccess.Domain.Gen_SystemOption beginDateOption = null;
            using (new IntegraDBAccess.Core.NHSession())
            {
                beginDateOption = new integradbaccess.DataAccess.Gen_SystemOptionDao().Load("WEB_CFG_TIMEMANAGEMENT_SETUP");
            }
            if (beginDateOption != null)
            {
                if (!string.IsNullOrEmpty(beginDateOption.Value))
                {
                    DateTime beginOfDefinedPeriod = Convert.ToDateTime(beginDateOption.Value);
                    if (beginOfDefinedPeriod > _beginOfYear) { _beginOfYear = beginOfDefinedPeriod; }
                }
            }
            switch (_beginOfYear.DayOfWeek)
            {
                case DayOfWeek.Tuesday: _beginOfYear = _beginOfYear.AddDays(6); break;
                case DayOfWeek.Wednesday: _beginOfYear = _beginOfYear.AddDays(5); break;
                case DayOfWeek.Thursday: _beginOfYear = _beginOfYear.AddDays(4); break;
                case DayOfWeek.Friday: _beginOfYear = _beginOfYear.AddDays(3); break;
                case DayOfWeek.Saturday: _beginOfYear = _beginOfYear.AddDays(2); break;
                case DayOfWeek.Sunday: _beginOfYear = _beginOfYear.AddDays(1); break;
            }
            if (_isUser || _isAdministrator)
            {
                StreamReader sr2 = new StreamReader(Application.StartupPath + "\\html\\timemanagement\\homepage.html");
                string str = sr2.ReadToEnd();
                sr2.Close();
                string logoSection = "<div style='float:right; width:200px;'><img src='$PATH$/html/timemanagement/include/$LOGO_COMPANY$'/></div>";
                if (Program.CompanyName == "LANNETIX")
                {
                    logoSection = logoSection.Replace("$LOGO_COMPANY$", "lannetix.gif");
                }
                else
                {
                    logoSection = "";
                }
                str = str.Replace("$LOGO_SECTION$", logoSection);
                if (_isAdministrator)
                {
                    str = str.Replace("$TITLE$", HomePage_str_Title);
                    str = str.Replace("$FB_TITLE$", HomePage_str_strBlock1Title);
                    str = str.Replace("$FB_SUBTITLE$", HomePage_str_strBlock1Subtitle_administrator);
                    str = str.Replace("$SB_TITLE$", HomePage_str_strBlock2Title);
                    str = str.Replace("$SB_SUBTITLE$", HomePage_str_strBlock2Subtitle_administrator);
                    str = str.Replace("$TB_TITLE$", HomePage_str_strBlock3Title);
                    str = str.Replace("$TB_SUBTITLE$", HomePage_str_strBlock3Subtitle_administrator);

                    _strModelCalendarOK = "<li><p><strong>$CENTER_NAME$:</strong></p><p style='padding-left: 16px;'>" + HomePage_str_strModelCalendarOK_part1_administrator + " <span style='font-size: larger;'>$YEAR$</span>: $LDAYS$ " + HomePage_str_strWorkingDays + ", $WDAYS$ " + HomePage_str_strWeekendDays + ", $ODAYS$ " + HomePage_str_strHolidayWorkingDays + ", $HDAYS$ " + HomePage_str_strHolidayDays + ".</p><br/></li>";
                    _strModelCalendarIncomplete = "<li> <p><strong>$CENTER_NAME$:</strong></p><p style='color:#ff0000;padding-left:16px;'><strong>" + HomePage_str_strModelCalendarIncomplete_part1_administrator + " $NODEFDAYS$ " + HomePage_str_strModelCalendarIncomplete_part2 + " <span style=font-size: larger;>$YEAR$</span></strong>. " + HomePage_str_strModelCalendarIncomplete_part3_administrator + " $LDAYS$ " + HomePage_str_strWorkingDays + ", $WDAYS$ " + HomePage_str_strWeekendDays + ", $ODAYS$ " + HomePage_str_strHolidayWorkingDays + ", $HDAYS$ " + HomePage_str_strHolidayDays + ".</p><br/></li>";

                    _strModelScheduling = "<br/><li><p><strong>$CENTER_NAME$:</strong></p><p style='padding-left: 16px;'>" + HomePage_str_strModelSchedulingOk + ": " + HomePage_str_strWeek + " $WEEKRANGE$</p></li>";
                    _strModelSchedulingEmpty = "<br/><li><p><strong>$CENTER_NAME$:</strong></p><p style='color:#ff0000;padding-left:16px;'><strong>" + HomePage_str_strModelSchedulingEmpty + "</strong></p></li>";
                    _strModelSchedulingMustSchedule = "<p style='color:#ff0000;padding-left:16px;'><strong>" + HomePage_str_strModelSchedulingIncomplete_part1_administrator + " $WEEKRANGE2$</strong></p></li>";
                    
                    _strModelRealitySent = "<br/><li><p><strong>$CENTER_NAME$:</strong></p><p style='padding-left:16px;'>" + HomePage_str_strModelRealitySended + " $WEEKRANGE$</p></li>";
                    _strModelValidated = "<p style='padding-left:16px;'>" + HomePage_str_strModelRealityValidated + ": " + HomePage_str_strWeek + " $WEEKRANGE$</p>";
                    _strMustSend = "<p style='color:#ff0000;padding-left:16px;'><strong>" + HomePage_str_strMustSend_administrator + " $WEEKRANGE$</strong></p>";
                    _strNoRealitiesSent = "<br/><li><p><strong>$CENTER_NAME$:</strong></p><p style='color:#ff0000;padding-left:16px;'><strong>" + HomePage_str_strNoRealitiesSended_administrator + "</strong></p></li>";
                }
                else if (_isUser)
                {
                    str = str.Replace("$TITLE$", HomePage_str_Title) ;
                    str = str.Replace("$FB_TITLE$", HomePage_str_strBlock1Title) ;
                    str = str.Replace("$FB_SUBTITLE$", HomePage_str_strBlock1Subtitle_user);
                    str = str.Replace("$SB_TITLE$", HomePage_str_strBlock2Title);
                    str = str.Replace("$SB_SUBTITLE$", HomePage_str_strBlock2Subtitle_user);
                    str = str.Replace("$TB_TITLE$", HomePage_str_strBlock3Title);
                    str = str.Replace("$TB_SUBTITLE$", HomePage_str_strBlock3Subtitle_user);

                    _strModelCalendarOK = "<li><p><strong>$CENTER_NAME$:</strong></p><p style='padding-left: 16px;'>" + HomePage_str_strModelCalendarOK_part1 + " <span style='font-size: larger;'>$YEAR$</span>: $LDAYS$ " + HomePage_str_strWorkingDays + ", $WDAYS$ " + HomePage_str_strWeekendDays + ", $ODAYS$ " + HomePage_str_strHolidayWorkingDays + ", $HDAYS$ " + HomePage_str_strHolidayDays + ".</p><br/></li>";
                    _strModelCalendarIncomplete = "<li> <p><strong>$CENTER_NAME$:</strong></p><p style='color:#ff0000;padding-left:16px;'><strong>" + HomePage_str_strModelCalendarIncomplete_part1 + " $NODEFDAYS$ " + HomePage_str_strModelCalendarIncomplete_part2 + " <span style=font-size: larger;>$YEAR$</span></strong>. " + HomePage_str_strModelCalendarIncomplete_part3 + " $LDAYS$ " + HomePage_str_strWorkingDays + ", $WDAYS$ " + HomePage_str_strWeekendDays + ", $ODAYS$ " + HomePage_str_strHolidayWorkingDays + ", $HDAYS$ " + HomePage_str_strHolidayDays + ".</p><br/></li>";

                    _strModelScheduling = "<br/><li><p><strong>$CENTER_NAME$:</strong></p><p style='padding-left: 16px;'>" + HomePage_str_strModelSchedulingOk + ": " + HomePage_str_strWeek + " $WEEKRANGE$</p></li>";
                    _strModelSchedulingEmpty = "<br/><li><p><strong>$CENTER_NAME$:</strong></p><p style='color:#ff0000;padding-left:16px;'><strong>" + HomePage_str_strModelSchedulingEmpty + "</strong></p></li>";
                    _strModelSchedulingMustSchedule = "<p style='color:#ff0000;padding-left:16px;'><strong>" + HomePage_str_strModelSchedulingIncomplete_part1 + " $WEEKRANGE2$</strong></p></li>";
                    
                    _strModelRealitySent = "<br/><li><p><strong>$CENTER_NAME$:</strong></p><p style='padding-left:16px;'>" + HomePage_str_strModelRealitySended + " $WEEKRANGE$</p></li>";
                    _strModelValidated = "<p style='padding-left:16px;'>" + HomePage_str_strModelRealityValidated + ": " + HomePage_str_strWeek + " $WEEKRANGE$</p>";
                    _strMustSend = "<p style='color:#ff0000;padding-left:16px;'><strong>" + HomePage_str_strMustSend + " $WEEKRANGE$</strong></p>";
                    _strNoRealitiesSent = "<br/><li><p><strong>$CENTER_NAME$:</strong></p><p style='color:#ff0000;padding-left:16px;'><strong>" + HomePage_str_strNoRealitiesSended + "</strong></p></li>";
                }
                if (_infoTable != null)
                {
                    if (_infoTable.Rows.Count > 0)
                    {
                        foreach (DataRow dr in _infoTable.Rows)
                        {                                
                            string parentCenterId = dr["parentCenterID"].ToString();
                            string centerId = dr["centerID"].ToString();
                            if (string.IsNullOrEmpty(parentCenterId))
                            {
                                AddCenterInfo(dr);
                                string strFilter = "parentCenterID = " + centerId;
                                DataTable aux = _infoTable.Copy();
                                aux.DefaultView.RowFilter = strFilter;
                                DataTable dtChilds = aux.DefaultView.ToTable();
                                if (dtChilds != null)
                                {
                                    if (dtChilds.Rows.Count > 0)
                                    {
                                        foreach (DataRow drChild in dtChilds.Rows)
                                        {
                                            AddCenterInfo(drChild);
                                        }                                       
                                    }                            
                                }                          
                            }                          
                        }                          
                    }
                    else
                    {
                        problemInScript = true;
                    }
                }
                else
                {
                    problemInScript = true;
                }

                if (!problemInScript)
                {
                    str = str.Replace("$PATH$", Application.StartupPath);

                    str = str.Replace("$FIRST_BLOCK$", _calendarMessage);
                    str = str.Replace("$SECOND_BLOCK$", _schedulingMessage);
                    str = str.Replace("$THIRD_BLOCK$", _realityMessage);

                    str = str.Replace("\n", "");
                    str = str.Replace("\t", "");
                    str = str.Replace("\r", "");                    

                    this.webBrowser1.DocumentText = str;
                }
                else
                {
                    StreamReader sr = new StreamReader(Application.StartupPath + "\\html\\timemanagement\\empty_homepage.html");
                    string str2 = sr.ReadToEnd();
                    sr.Close();
                    logoSection = "<div style='width: 520px; top:150px; position: relative; left: 50%; margin-left: -260px;'><img src='$PATH$/html/timemanagement/include/'$COMPANY_LOGO$'/></div>";
                    logoSection = logoSection.Replace("$PATH$", Application.StartupPath);
                    if (Program.CompanyName == "LANNETIX")
                    {
                        logoSection = logoSection.Replace("$COMPANY_LOGO$", "lannetix_homepage.jpg");
                    }
                    else
                    {
                        logoSection = "";
                    }
                    str2 = str2.Replace("$LOGO_SECTION$", logoSection);
                    this.webBrowser1.DocumentText = str2;
                }
            }
            else
            {

                StreamReader sr = new StreamReader(Application.StartupPath + "\\html\\timemanagement\\empty_homepage.html");
                string str2 = sr.ReadToEnd();
                sr.Close();
                string logoSection = "<div style='width: 520px; top:150px; position: relative; left: 50%; margin-left: -260px;'><img src='$PATH$/html/timemanagement/include/'$COMPANY_LOGO$'/></div>";
                logoSection = logoSection.Replace("$PATH$", Application.StartupPath);
                if (Program.CompanyName == "LANNETIX")
                {
                    logoSection = logoSection.Replace("$COMPANY_LOGO$", "lannetix_homepage.jpg");
                }
                else
                {
                    logoSection = "";
                }
                str2 = str2.Replace("$LOGO_SECTION$", logoSection);
                this.webBrowser1.DocumentText = str2;
            }
        }

        private void AddCenterInfo(DataRow row)
        {
            int lDays, wDays, oDays, hDays, defDays, noDefDays;
            DateTime lastScheduleCreated;
            DateTime lastRealityInCourse;
            DateTime lastRealitySended;
            DateTime lastRealityValidated;

            defDays = 0;
            noDefDays = 0;

            bool isFirstTime = false;

            string centerName = row["centerName"].ToString(); ;
            if (!string.IsNullOrEmpty(row["numLdays"].ToString()))
                lDays = Convert.ToInt32(row["numLdays"].ToString());
            else
                lDays = 0;
            if (!string.IsNullOrEmpty(row["numWdays"].ToString()))
                wDays = Convert.ToInt32(row["numWdays"].ToString());
            else
                wDays = 0;
            if (!string.IsNullOrEmpty(row["numOdays"].ToString()))
                oDays = Convert.ToInt32(row["numOdays"].ToString());
            else
                oDays = 0;
            if (!string.IsNullOrEmpty(row["numHdays"].ToString()))
                hDays = Convert.ToInt32(row["numHdays"].ToString());
            else
                hDays = 0;
            if (!string.IsNullOrEmpty(row["lastScheduleCreated"].ToString()))
                lastScheduleCreated = Convert.ToDateTime(row["lastScheduleCreated"].ToString());
            else
                lastScheduleCreated = new DateTime();
            if (!string.IsNullOrEmpty(row["lastRealityInCourse"].ToString()))
                lastRealityInCourse = Convert.ToDateTime(row["lastRealityInCourse"].ToString());
            else
                lastRealityInCourse = new DateTime();
            if (!string.IsNullOrEmpty(row["lastRealitySended"].ToString()))
                lastRealitySended = Convert.ToDateTime(row["lastRealitySended"].ToString());
            else
                lastRealitySended = new DateTime();
            if (!string.IsNullOrEmpty(row["lastRealityValidated"].ToString()))
                lastRealityValidated = Convert.ToDateTime(row["lastRealityValidated"].ToString());
            else
                lastRealityValidated = new DateTime();

            DateTime currentDate = DateTime.Today.Date;

            // Scheduling deadline
            DateTime nextSchedulingDeadline = CalculateNextSchedulingDeadline(currentDate);

            defDays = lDays + oDays + wDays + hDays;

            int numTotalDays = _endOfYear.Subtract(_beginOfYear).Days + 1;
            noDefDays = numTotalDays - defDays;

            if (defDays == numTotalDays)
            {
                _calendarMessage += _strModelCalendarOK;

                _calendarMessage = _calendarMessage.Replace("$CENTER_NAME$", centerName);
                _calendarMessage = _calendarMessage.Replace("$YEAR$", currentDate.Year.ToString());
                _calendarMessage = _calendarMessage.Replace("$LDAYS$", lDays.ToString());
                _calendarMessage = _calendarMessage.Replace("$WDAYS$", wDays.ToString());
                _calendarMessage = _calendarMessage.Replace("$ODAYS$", oDays.ToString());
                _calendarMessage = _calendarMessage.Replace("$HDAYS$", hDays.ToString());
            }
            else
            {
                _calendarMessage += _strModelCalendarIncomplete;

                _calendarMessage = _calendarMessage.Replace("$CENTER_NAME$", centerName);
                _calendarMessage = _calendarMessage.Replace("$NODEFDAYS$", noDefDays.ToString());
                _calendarMessage = _calendarMessage.Replace("$YEAR$", currentDate.Year.ToString());
                _calendarMessage = _calendarMessage.Replace("$LDAYS$", lDays.ToString());
                _calendarMessage = _calendarMessage.Replace("$WDAYS$", wDays.ToString());
                _calendarMessage = _calendarMessage.Replace("$ODAYS$", oDays.ToString());
                _calendarMessage = _calendarMessage.Replace("$HDAYS$", hDays.ToString());
            }
            DateTime dateAux = new DateTime();
            if (lastScheduleCreated.ToShortDateString() != "01/01/0001" && lastScheduleCreated >= _beginOfYear)
            {
                switch (lastScheduleCreated.DayOfWeek)
                {
                    case DayOfWeek.Monday: dateAux = lastScheduleCreated.AddDays(6); break;
                    case DayOfWeek.Tuesday: dateAux = lastScheduleCreated.AddDays(5); break;
                    case DayOfWeek.Wednesday: dateAux = lastScheduleCreated.AddDays(4); break;
                    case DayOfWeek.Thursday: dateAux = lastScheduleCreated.AddDays(3); break;
                    case DayOfWeek.Friday: dateAux = lastScheduleCreated.AddDays(2); break;
                    case DayOfWeek.Saturday: dateAux = lastScheduleCreated.AddDays(1); break;
                    case DayOfWeek.Sunday: dateAux = lastScheduleCreated.AddDays(0); break;
                }
                isFirstTime = false;
            }
            else
            {
                switch (_beginOfYear.DayOfWeek)
                {
                    case DayOfWeek.Monday: dateAux = _beginOfYear.AddDays(6); break;
                    case DayOfWeek.Tuesday: dateAux = _beginOfYear.AddDays(5); break;
                    case DayOfWeek.Wednesday: dateAux = _beginOfYear.AddDays(4); break;
                    case DayOfWeek.Thursday: dateAux = _beginOfYear.AddDays(3); break;
                    case DayOfWeek.Friday: dateAux = _beginOfYear.AddDays(2); break;
                    case DayOfWeek.Saturday: dateAux = _beginOfYear.AddDays(1); break;
                    case DayOfWeek.Sunday: dateAux = _beginOfYear.AddDays(0); break;
                }
                isFirstTime = true;
            }
            DateTime toWeekDate = dateAux;
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            int fromWeek = culture.Calendar.GetWeekOfYear(currentDate, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
            int toWeek = culture.Calendar.GetWeekOfYear(currentDate.AddDays(7), culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
            if (!isFirstTime)
            {
                _schedulingMessage += _strModelScheduling;

                _schedulingMessage = _schedulingMessage.Replace("$CENTER_NAME$", centerName);
                _schedulingMessage = _schedulingMessage.Replace("$WEEKRANGE$", GetWeekRangeString(lastScheduleCreated));
                int weekOfNextDate = (culture.Calendar.GetWeekOfYear(toWeekDate, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek)) + 1;
                toWeekDate = toWeekDate.AddDays(7);
                while (weekOfNextDate <= toWeek && toWeekDate.Year == currentDate.Year)
                {
                    _schedulingMessage += _strModelSchedulingMustSchedule;
                    _schedulingMessage = _schedulingMessage.Replace("$DEADLINE$", nextSchedulingDeadline.ToShortDateString());
                    _schedulingMessage = _schedulingMessage.Replace("$WEEKRANGE2$", GetWeekRangeString(toWeekDate));
                    toWeekDate = toWeekDate.AddDays(7);
                    weekOfNextDate = culture.Calendar.GetWeekOfYear(toWeekDate, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
                }
            }
            else
            {
                _schedulingMessage += _strModelSchedulingEmpty;
                _schedulingMessage = _schedulingMessage.Replace("$CENTER_NAME$", centerName);
                int weekOfNextDate = (culture.Calendar.GetWeekOfYear(toWeekDate, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek));
                while (weekOfNextDate <= toWeek && toWeekDate.Year == currentDate.Year)
                {
                    _schedulingMessage += _strModelSchedulingMustSchedule;
                    _schedulingMessage = _schedulingMessage.Replace("$DEADLINE$", nextSchedulingDeadline.ToShortDateString());
                    _schedulingMessage = _schedulingMessage.Replace("$WEEKRANGE2$", GetWeekRangeString(toWeekDate));
                    toWeekDate = toWeekDate.AddDays(7);
                    weekOfNextDate = culture.Calendar.GetWeekOfYear(toWeekDate, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
                }
            }


            if (lastRealitySended.ToShortDateString() != "01/01/0001" && lastRealitySended >= _beginOfYear)
            {
                _realityMessage += _strModelRealitySent;

                _realityMessage = _realityMessage.Replace("$CENTER_NAME$", centerName);
                _realityMessage = _realityMessage.Replace("$WEEKRANGE$", GetWeekRangeString(lastRealitySended));
                if (lastRealityValidated >= _beginOfYear)
                {
                    _realityMessage += _strModelValidated;
                    _realityMessage = _realityMessage.Replace("$WEEKRANGE$", GetWeekRangeString(lastRealityValidated));
                }
            }
            else
            {
                _realityMessage += _strNoRealitiesSent;
                _realityMessage = _realityMessage.Replace("$CENTER_NAME$", centerName);
            }

            DateTime nextDate;
            if (lastRealitySended.ToShortDateString() != "01/01/0001" && lastRealitySended >= _beginOfYear)
            {
                nextDate = lastRealitySended;
            }
            else
            {
                nextDate = _beginOfYear;
            }
            switch (nextDate.DayOfWeek)
            {
                case DayOfWeek.Monday: nextDate = nextDate.AddDays(7); break;
                case DayOfWeek.Tuesday: nextDate = nextDate.AddDays(6); break;
                case DayOfWeek.Wednesday: nextDate = nextDate.AddDays(5); break;
                case DayOfWeek.Thursday: nextDate = nextDate.AddDays(4); break;
                case DayOfWeek.Friday: nextDate = nextDate.AddDays(3); break;
                case DayOfWeek.Saturday: nextDate = nextDate.AddDays(2); break;
                case DayOfWeek.Sunday: nextDate = nextDate.AddDays(1); break;
            }
            int weekOfReality = culture.Calendar.GetWeekOfYear(nextDate, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
            while (weekOfReality < fromWeek)
            {
                _realityMessage += _strMustSend;

                _realityMessage = _realityMessage.Replace("$WEEKRANGE$", GetWeekRangeString(nextDate));
                nextDate = nextDate.AddDays(7);
                weekOfReality = culture.Calendar.GetWeekOfYear(nextDate, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
            }
        }

        private string GetWeekRangeString(DateTime date)
        {
            DateTime weekFrom = new DateTime();
            DateTime weekTo = new DateTime();
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            int weekNumber = culture.Calendar.GetWeekOfYear(date, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    weekFrom = date;
                    weekTo = date.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    weekFrom = date.AddDays(-1);
                    weekTo = date.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    weekFrom = date.AddDays(-2);
                    weekTo = date.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    weekFrom = date.AddDays(-3);
                    weekTo = date.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    weekFrom = date.AddDays(-4);
                    weekTo = date.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    weekFrom = date.AddDays(-5);
                    weekTo = date.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    weekFrom = date.AddDays(-6);
                    weekTo = date;
                    break;
            }
            string ret = weekNumber.ToString() + " (de " + weekFrom.ToShortDateString() + " a " + weekTo.ToShortDateString() + ")";
            return ret;
        }

        private DateTime CalculateNextSchedulingDeadline(DateTime currentDate) 
        {
            DateTime nextDeadline = currentDate;
            switch (currentDate.DayOfWeek)
            {
                case DayOfWeek.Monday: nextDeadline = currentDate.AddDays(4); break;
                case DayOfWeek.Tuesday: nextDeadline = currentDate.AddDays(3); break;
                case DayOfWeek.Wednesday: nextDeadline = currentDate.AddDays(2); break;
                case DayOfWeek.Thursday: nextDeadline = currentDate.AddDays(1); break;
                case DayOfWeek.Friday: nextDeadline = currentDate; break;
                case DayOfWeek.Saturday: nextDeadline = currentDate.AddDays(6); break;
                case DayOfWeek.Sunday: nextDeadline = currentDate.AddDays(5); break;
            }
            return new DateTime(nextDeadline.Year, nextDeadline.Month, nextDeadline.Day, 0, 0, 0);
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(707, 505);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.Url = new System.Uri("http://homepage.html", System.UriKind.Absolute);
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // HomePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(707, 505);
            this.Controls.Add(this.webBrowser1);
            this.DoubleBuffered = true;
            this.Name = "HomePage";
            this.Text = Program.AppName;
            this.Load += new System.EventHandler(this.HomePage_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
