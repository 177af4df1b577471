/*
 * Shows a fixed-size dialog whose tree lists employees, jobs, work centers, projects or tasks
 * under a single bold root node that carries the item count, and lets the user act on the checked
 * children. Each constructor runs InitializeComponent, InitializeLabels and LoadI18N in that
 * order, then sets _type, the icon and the title, and calls one loader that builds the root and
 * its children. The handlers then read only RootNodes[0].Nodes. btnAccept_Click uses _type to
 * parse each child's Tag and open a card in the MDIMain window, and the send-mail button hands the
 * checked nodes to an open project or task form. _indexLastFinded lets repeated searches step
 * through matches, and the Excel export writes the children's text to a workbook.
 */
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo.forms.orh.job;
using Neo.forms.orh.project;
using Neo.Properties;
using NeoUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace Neo.forms.application.homepage
{
    /// <summary>
    /// Each loader appends one root node tagged "0-R" with one child per item. Accept, send-mail,
    /// search and export all read only the children of the first root, so the tree is expected to
    /// hold that single root.
    /// </summary>
    public class HomePageDetailsForm : Form
    {
        /// <summary>
        /// Integer ids for the sections of a card. The DataTable constructor copies one of them
        /// into _section.
        /// </summary>
        public struct Section
        {
            public const int PERSONAL_INFO = 1;
            public const int PROFESSIONAL_INFO = 2;
            public const int CV_INFO = 3;
            public const int COMPETENCES_INFO = 4;
            public const int SALARY_INFO = 5;
            public const int COSTS_INFO = 6;
        }
        /// <summary>
        /// String keys for the tabs inside a card. The DataTable constructor stores one of them in
        /// _tabKey; the default is PERSONALINFO_TAB.
        /// </summary>
        public struct TabKey
        {
            public const string PERSONALINFO_TAB = "PERSONALINFO";
            public const string FILESPERSONAL_TAB = "FILESPERSONAL";

            public const string PROFESSIONALINFO_TAB = "PROFESSIONALINFO";
            public const string JOBHISTORY_TAB = "JOBHISTORY";
            public const string FILESPROFESSIONAL_TAB = "FILESPROFESSIONAL";

            public const string CONTRACTS_TAB = "CONTRACTS";

            public const string QUALIFICATIONS_TAB = "QUALIFICATIONS";
            public const string LANGUAGES_TAB = "LANGUAGES";

            public const string EXTEXPERIENCE_TAB = "EXTEXPERIENCE";

            public const string REMARKS_TAB = "REMARKS";
            public const string FILESCV_TAB = "FILESCV";

            public const string COMPETENCES_TAB = "COMPETENCES";
            public const string FILESCOMPETENCES_TAB = "FILESCOMPETENCES";
            public const string COMPETENCESCHART_TAB = "COMPETENCESCHART";
            public const string DEVELOPMENTPLAN_TAB = "DEVELOPMENTPLAN";

            public const string FILESSALARY_TAB = "FILESSALARY";
            public const string SALARY_TAB = "SALARY";
            public const string SALARYCHART_TAB = "SALARYCHART";


            public const string COSTS_TAB = "COSTS";
            public const string FILESCOSTS_TAB = "FILESCOSTS";
        }

        /// <summary>
        /// Tipo de formulario
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Employees, NotConsolidated, NoJob, NoUser and EmployeesCheckedOnly build an employee
            /// tree. Jobs builds a job tree and WorkCenter a work-center tree. The four OutOfDate
            /// values build a project or task tree through the Prj_ActionPlanItem constructor.
            /// </summary>
            Employees = 1,
            Jobs = 2,
            WorkCenter = 3,
            NotConsolidated = 4,
            NoJob = 5,
            NoUser = 6,
            ProjectStartOutOfDate = 7,
            ProjectEndOutOfDate = 8,
            TaskStartOutOfDate = 9,
            TaskEndOutOfDate = 10,
            EmployeesCheckedOnly = 11,
        }

        /// <summary>
        /// Tipo
        /// </summary>
        private Type _type;
        //Indica el índice por el que se ha buscado anteriormente
        private int _indexLastFinded = 0;

        /// <summary>
        /// Set by InitializeLabels over the "labels" satellite assembly, and read only there.
        /// </summary>
        private ResourceManager rm;

        //Sección que se muestra en la ficha
        private int _section = Section.PERSONAL_INFO;
        //Pestaña que se muestra en la ficha
        private string _tabKey = TabKey.PERSONALINFO_TAB;

        #region Controles

        /// <summary>
        /// Container passed to toolTip1, so disposing it in Dispose also disposes the tooltip.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The tree that every loader fills. Its toolbar raises the findClick and excelClick events
        /// wired in InitializeComponent.
        /// </summary>
        private ZalnoTra.NeoUltraTree neoUltraTree1;
        private Button btnCancel;
        private Button btnAccept;
        private ToolTip toolTip1;
        /// <summary>
        /// Hidden at design time and toggled by the tree's find button. While it is shown, the
        /// tree's height is reduced by the panel's height.
        /// </summary>
        private Panel panelSearch;
        private PictureBox btnCloseSearchPanel;
        private Label lblSearch;
        private TextBox tbSearch;
        private Button btnSearch;

        #endregion

        #region I18N Labels

        //Label Aceptar
        private String HomePageDetailsForm_btn_btnAccept = "";
        //Label Tooltip Aceptar
        private String HomePageDetailsForm_btn_btnAccept_Tooltip = "";
        //Label Cancelar
        private String HomePageDetailsForm_btn_btnCancel = "";
        //Label Tooltip Cancelar
        private String HomePageDetailsForm_btn_btnCancel_Tooltip = "";

        /// <summary>
        /// Each field in this region starts empty and is filled by InitializeLabels from the
        /// resource key that has exactly the field's name. ResourceManager.GetString returns null
        /// for a key it can't find, so a missing key leaves the field null.
        /// </summary>
        private String HomePageDetailsForm_btn_btnSearch = "";
        //Label Tooltip Buscar
        private String HomePageDetailsForm_btn_btnSearch_Tooltip = "";
        //Label Cerrar Búscar
        private String HomePageDetailsForm_lbl_lblCloseSearch = "";
        //Label Employees Number
        private String HomePageDetailsForm_lbl_lblEmployeesNumber = "";
        //Label Jobs Number
        private String HomePageDetailsForm_lbl_lblJobsNumber = "";
        //Label Search
        private String HomePageDetailsForm_lbl_lblSearch = "";

        /// <summary>
        /// General title that LoadI18N applies. Constructors replace it with a type-specific title,
        /// so it stays only for a type that none of their cases handle.
        /// </summary>
        private String HomePageDetailsForm_lbl_lblTitle = "";

        /// <summary>
        /// Title for plain employee lists. It is also the root text source for nothing else; the
        /// count label is lblEmployeesNumber.
        /// </summary>
        private String HomePageDetailsForm_lbl_lblTitle_Employees = "";
        //Label Jobs title
        private String HomePageDetailsForm_lbl_lblTitle_Jobs = "";
        //Label WorkCenter title
        private String HomePageDetailsForm_lbl_lblTitle_WorkCenters = "";
        //Label WorkCenter Number
        private String HomePageDetailsForm_lbl_lblWorkCentersNumber = "";
        //String para checkear que haya nodos seleccionados
        private String HomePageDetailsForm_str_checkNodes = "";

        /// <summary>
        /// Yes/No question shown after the workbook is saved, asking whether to open it.
        /// </summary>
        private String HomePageDetailsForm_str_strConfirmOpenExcelFile = "";

        /// <summary>
        /// Shown when the search term is empty after lowering, trimming and accent folding.
        /// </summary>
        private String HomePageDetailsForm_str_strEnterTextToSearch = "";

        /// <summary>
        /// Shown for any exception thrown anywhere in the export handler.
        /// </summary>
        private String HomePageDetailsForm_str_strErrorExportToExcel = "";

        private String HomePageDetailsForm_str_strMatchesFound = "";

        /// <summary>
        /// Shown when a search that started from the first node finds nothing.
        /// </summary>
        private String HomePageDetailsForm_str_strNoMatchesFound = "";

        /// <summary>
        /// Shown when a search that continued from a previous match finds nothing further; the
        /// search then wraps to the top.
        /// </summary>
        private String HomePageDetailsForm_str_strNoMoreMatchesFound = "";

        /// <summary>
        /// Prefix for the root of a project tree. It is followed by a space and the count in
        /// parentheses.
        /// </summary>
        private String HomePageDetailsForm_str_strProjects = "";

        /// <summary>
        /// Prefix for the root of a task tree, built the same way as the project prefix.
        /// </summary>
        private String HomePageDetailsForm_str_strTasks = "";

        //String Projects End Out 
        private String HomePageDetailsForm_str_strProjectsEndOutOfDate = "";
        //String Projects Start Out 
        private String HomePageDetailsForm_str_strProjectsStartOutOfDate = "";
        //String Tasks End OutOfDate
        private String HomePageDetailsForm_str_strTasksEndOutOfDate = "";
        //String Tasks Start OutOfDate
        private String HomePageDetailsForm_str_strTasksStartOutOfDate = "";
        //String NoJob
        private String HomePageDetailsForm_str_strResearchersWithoutJob = "";
        //String Not Consolidated
        private String HomePageDetailsForm_str_strReasearchersNotConsolidated = "";
        //String NoUser
        private String HomePageDetailsForm_str_strResearchersWithoutUser = "";
        //String Checked Employees
        private String HomePageDetailsForm_str_strEmployeesChecked = "";
        //Label Button Notifica
        private String HomePageDetailsForm_btn_btnSendMail;

        /// <summary>
        /// These two strings label and explain only the extra button created for
        /// EmployeesCheckedOnly.
        /// </summary>
        private String HomePageDetailsForm_btn_btnSendMail_Tooltip;

        #endregion


        /// <summary>
        /// Method to load different labels (in different languajes from master page
        /// </summary>
        private void InitializeLabels()
        {
            // Loads the label assembly by simple name. If it can't be resolved, Load throws and
            // the constructor fails before any text is set.
            Assembly myAssembly = Assembly.Load("labels");

            // GetString looks up keys for the current UI culture and falls back to the neutral
            // resources.
            rm = new ResourceManager("labels", myAssembly);
            if (rm != null)
            {

                HomePageDetailsForm_btn_btnAccept = rm.GetString("HomePageDetailsForm_btn_btnAccept");

                HomePageDetailsForm_btn_btnAccept_Tooltip = rm.GetString("HomePageDetailsForm_btn_btnAccept_Tooltip");

                HomePageDetailsForm_btn_btnCancel = rm.GetString("HomePageDetailsForm_btn_btnCancel");

                HomePageDetailsForm_btn_btnCancel_Tooltip = rm.GetString("HomePageDetailsForm_btn_btnCancel_Tooltip");

                HomePageDetailsForm_btn_btnSearch = rm.GetString("HomePageDetailsForm_btn_btnSearch");

                HomePageDetailsForm_btn_btnSearch_Tooltip = rm.GetString("HomePageDetailsForm_btn_btnSearch_Tooltip");

                HomePageDetailsForm_lbl_lblCloseSearch = rm.GetString("HomePageDetailsForm_lbl_lblCloseSearch");

                HomePageDetailsForm_lbl_lblEmployeesNumber = rm.GetString("HomePageDetailsForm_lbl_lblEmployeesNumber");

                HomePageDetailsForm_lbl_lblJobsNumber = rm.GetString("HomePageDetailsForm_lbl_lblJobsNumber");

                HomePageDetailsForm_lbl_lblSearch = rm.GetString("HomePageDetailsForm_lbl_lblSearch");

                HomePageDetailsForm_lbl_lblTitle = rm.GetString("HomePageDetailsForm_lbl_lblTitle");

                HomePageDetailsForm_lbl_lblTitle_Employees = rm.GetString("HomePageDetailsForm_lbl_lblTitle_Employees");

                HomePageDetailsForm_lbl_lblTitle_Jobs = rm.GetString("HomePageDetailsForm_lbl_lblTitle_Jobs");

                HomePageDetailsForm_lbl_lblTitle_WorkCenters = rm.GetString("HomePageDetailsForm_lbl_lblTitle_WorkCenters");

                HomePageDetailsForm_lbl_lblWorkCentersNumber = rm.GetString("HomePageDetailsForm_lbl_lblWorkCentersNumber");

                HomePageDetailsForm_str_checkNodes = rm.GetString("HomePageDetailsForm_str_checkNodes");

                HomePageDetailsForm_str_strConfirmOpenExcelFile = rm.GetString("HomePageDetailsForm_str_strConfirmOpenExcelFile");

                HomePageDetailsForm_str_strEnterTextToSearch = rm.GetString("HomePageDetailsForm_str_strEnterTextToSearch");

                HomePageDetailsForm_str_strErrorExportToExcel = rm.GetString("HomePageDetailsForm_str_strErrorExportToExcel");

                HomePageDetailsForm_str_strMatchesFound = rm.GetString("HomePageDetailsForm_str_strMatchesFound");

                HomePageDetailsForm_str_strNoMatchesFound = rm.GetString("HomePageDetailsForm_str_strNoMatchesFound");

                HomePageDetailsForm_str_strNoMoreMatchesFound = rm.GetString("HomePageDetailsForm_str_strNoMoreMatchesFound");

                HomePageDetailsForm_str_strProjects = rm.GetString("HomePageDetailsForm_str_strProjects");

                HomePageDetailsForm_str_strTasks = rm.GetString("HomePageDetailsForm_str_strTasks");

                HomePageDetailsForm_str_strProjectsEndOutOfDate = rm.GetString("HomePageDetailsForm_str_strProjectsEndOutOfDate");

                HomePageDetailsForm_str_strProjectsStartOutOfDate = rm.GetString("HomePageDetailsForm_str_strProjectsStartOutOfDate");

                HomePageDetailsForm_str_strTasksEndOutOfDate = rm.GetString("HomePageDetailsForm_str_strTasksEndOutOfDate");

                HomePageDetailsForm_str_strTasksStartOutOfDate = rm.GetString("HomePageDetailsForm_str_strTasksStartOutOfDate");

                HomePageDetailsForm_str_strResearchersWithoutJob = rm.GetString("HomePageDetailsForm_str_strResearchersWithoutJob");

                HomePageDetailsForm_str_strReasearchersNotConsolidated = rm.GetString("HomePageDetailsForm_str_strReasearchersNotConsolidated");

                HomePageDetailsForm_str_strResearchersWithoutUser = rm.GetString("HomePageDetailsForm_str_strResearchersWithoutUser");

                HomePageDetailsForm_str_strEmployeesChecked = rm.GetString("HomePageDetailsForm_str_strEmployeesChecked");

                HomePageDetailsForm_btn_btnSendMail = rm.GetString("HomePageDetailsForm_btn_btnSendMail");

                HomePageDetailsForm_btn_btnSendMail_Tooltip = rm.GetString("HomePageDetailsForm_btn_btnSendMail_Tooltip");

            }

        }

        /// <summary>
        /// Needs the controls from InitializeComponent and the strings from InitializeLabels, which
        /// is why every constructor calls the three methods in that order. The tooltips set here
        /// replace the design-time ones.
        /// </summary>
        private void LoadI18N()
        {
            //Method: init text to labels

            this.Text = HomePageDetailsForm_lbl_lblTitle;
            btnCancel.Text = HomePageDetailsForm_btn_btnCancel;
            btnAccept.Text = HomePageDetailsForm_btn_btnAccept;
            btnSearch.Text = HomePageDetailsForm_btn_btnSearch;
            lblSearch.Text = HomePageDetailsForm_lbl_lblSearch;

            //Add tool tips
            this.toolTip1.SetToolTip(btnCancel, HomePageDetailsForm_btn_btnCancel_Tooltip);
            this.toolTip1.SetToolTip(btnAccept, HomePageDetailsForm_btn_btnAccept_Tooltip);
            // btnCloseSearchPanel is a PictureBox with no text, so this tooltip is its only label.
            this.toolTip1.SetToolTip(btnCloseSearchPanel, HomePageDetailsForm_lbl_lblCloseSearch);
            this.toolTip1.SetToolTip(btnSearch, HomePageDetailsForm_btn_btnSearch_Tooltip);

        }

        

        /// <summary>
        /// Constructor recibe la lista de empleados
        /// </summary>
        /// <param name="empsList"></param>
        public HomePageDetailsForm(List<Orh_Emp_Employee> empsList)
        {
            // The tree loaders read the label strings, such as the count templates, so the labels
            // must be loaded before LoadEmployeeTree runs.
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            _type = Type.Employees;
            // The form icon is the orange folder here, but the tree images are green, because
            // LoadEmployeeTree picks orange only for NotConsolidated.
            Icon = Resources._16_FOLDER_USER_ORANGE_ICO;
            this.Text = HomePageDetailsForm_lbl_lblTitle_Employees;
            // LoadEmployeeTree sorts the caller's list in place by surname, so the caller sees the
            // new order afterwards.
            LoadEmployeeTree(empsList);
        }
        /// <summary>
        /// Constructor recibe la lista de empleados y el tipo
        /// </summary>
        /// <param name="empsList"></param>
        /// <param name="type"></param>
        public HomePageDetailsForm(List<Orh_Emp_Employee> empsList, Type type)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            // Must be set before LoadEmployeeTree, because the loader picks orange or green images
            // from _type.
            _type = type;

            //poner iconos
            if (_type == Type.NotConsolidated)
            {
                Icon = Resources._16_FOLDER_USER_ORANGE_ICO;
            }
            else
            {
                // Every type other than NotConsolidated, including EmployeesCheckedOnly, gets the
                // green icon.
                Icon = Resources._16_FOLDER_USER_GREEN_ICO;
            }

            //poner títulos
            switch (type)
            {
                // Types without a case here keep the general title set by LoadI18N.
                case Type.Employees:
                    this.Text = HomePageDetailsForm_lbl_lblTitle_Employees;
                    break;
                case Type.NoJob:
                    this.Text = HomePageDetailsForm_str_strResearchersWithoutJob;
                    break;
                case Type.NotConsolidated:
                    this.Text = HomePageDetailsForm_str_strReasearchersNotConsolidated;
                    break;
                case Type.NoUser:
                    this.Text = HomePageDetailsForm_str_strResearchersWithoutUser;
                    break;
                // Hides Accept and adds a send-mail button in its place. Its handler,
                // myButton_Click, passes the checked employees to an open project or task form
                // instead of opening employee cards.
                case Type.EmployeesCheckedOnly:
                    this.Text = HomePageDetailsForm_str_strEmployeesChecked;
                    Button myButton = new Button();
                    btnAccept.Visible = false;
                    Controls.Add(myButton);
                    // One pixel lower than Accept's design location (255, 425). The button keeps
                    // the default Button size.
                    var p = new Point(255, 426);
                    myButton.Location = p;
                    myButton.Text = HomePageDetailsForm_btn_btnSendMail;
                    toolTip1.SetToolTip(myButton, HomePageDetailsForm_btn_btnSendMail_Tooltip);
                    myButton.Click += myButton_Click;
                    break;
                default:
                    break;
            }

            // Loaded after the switch, so the tree is filled the same way for every employee type;
            // only the images depend on _type.
            LoadEmployeeTree(empsList);
        }
        /// <summary>
        /// Constructor recibe la lista de puestos
        /// </summary>
        /// <param name="jobsList"></param>
        public HomePageDetailsForm(List<Orh_Job_Job> jobsList)
        {
            // Same start-up order as the employee constructors, with Jobs as the fixed type.
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            _type = Type.Jobs;
            Icon = Resources._16_FOLDER_ICO;
            this.Text = HomePageDetailsForm_lbl_lblTitle_Jobs;
            // The job list is sorted in place by Name before the nodes are created.
            LoadJobsTree(jobsList);
        }

        /// <summary>
        /// Constructor que recibe un data
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        /// <param name="section"></param>
        /// <param name="tabKey"></param>
        public HomePageDetailsForm(Type type, DataTable data, int section, string tabKey)
        {
            // Fills the tree from query rows, and the column names each loader reads must exist in
            // the table. Only the Jobs, Employees and WorkCenter types load anything here.
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            _type = type;
            // Section and tab are only stored on the form; nothing in the form itself reads them.
            _section = section;
            _tabKey = tabKey;

            //Cargar puestos
            if (type == Type.Jobs)
            {
                Icon = Resources._16_FOLDER_ICO;
                this.Text = HomePageDetailsForm_lbl_lblTitle_Jobs;
                // Rows are added in the order the table holds them; this overload does no sorting.
                LoadJobsTree(data);
            }

            //Cargar empleados
            if (type == Type.Employees)
            {
                Icon = Resources._16_FOLDER_USER_GREEN_ICO;
                this.Text = HomePageDetailsForm_lbl_lblTitle_Employees;
                LoadEmployeeTree(data);
            }

            //Cargar centrosTrabajo
            if (type == Type.WorkCenter)
            {
                Icon = Resources._16_FOLDER_USER_GREEN_ICO;
                this.Text = HomePageDetailsForm_lbl_lblTitle_WorkCenters;
                // Work-center nodes get no Tag and Standard style, so they can't be checked or
                // opened.
                LoadWorkCenterTree(data);
                // Hidden because btnAccept_Click has no case for WorkCenter.
                btnAccept.Visible = false;
            }
        }

        /// <summary>
        /// Constructor recibe la lista de Projectos
        /// </summary>
        /// <param name="prjItemList"></param>
        /// <param name="type"></param>
        public HomePageDetailsForm(List<Prj_ActionPlanItem> prjItemList, Type type)
        {
            // Builds a project or task tree. All four OutOfDate types use the plain folder icon on
            // the form.
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            _type = type;
            // Only the node images differ between projects and tasks, and LoadProjectsTree sets
            // them from _type.
            Icon = Resources._16_FOLDER_ICO;
            //poner títulos
            switch (type)
            {
                case Type.ProjectEndOutOfDate:
                    this.Text = HomePageDetailsForm_str_strProjectsEndOutOfDate;
                    break;
                case Type.ProjectStartOutOfDate:
                    this.Text = HomePageDetailsForm_str_strProjectsStartOutOfDate;
                    break;
                case Type.TaskEndOutOfDate:
                    this.Text = HomePageDetailsForm_str_strTasksEndOutOfDate;
                    break;
                case Type.TaskStartOutOfDate:
                    this.Text = HomePageDetailsForm_str_strTasksStartOutOfDate;
                    break;
                default:
                    break;
            }
            // _type must already be set here, because LoadProjectsTree chooses the root prefix and
            // the node images from it.
            LoadProjectsTree(prjItemList);
        }

        /// <summary>
        /// Cargar Puestos en árbol
        /// </summary>
        /// <param name="jobsList"></param>
        private void LoadJobsTree(List<Orh_Job_Job> jobsList)
        {
            // The count replaces the "$1" placeholder in the label template. For example, a
            // template "Jobs ($1)" and a list of 3 jobs give the root text "Jobs (3)".
            var root = new UltraTreeNode();
            root.Text = HomePageDetailsForm_lbl_lblJobsNumber.Replace("$1", jobsList.Count.ToString());
            root.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            // "0-R" marks the root. Children carry "<id>-J", and btnAccept_Click splits that on
            // '-' to get the job id.
            root.Tag = "0-R";
            root.Expanded = true;
            root.LeftImages.Add(Resources._16_FOLDER);

            // Uses the DAO's comparer on Name, ascending, and sorts the caller's list itself
            // rather than a copy.
            jobsList.Sort(new Orh_Job_JobDao().GetComparer("Name", "ASC"));
            foreach (Orh_Job_Job job in jobsList)
            {
                UltraTreeNode node = new UltraTreeNode();
                node.Text = job.Name;
                node.Tag = job.ID.ToString() + "-J";
                // Gives each child a checkable toggle. btnAccept_Click, myButton_Click and the
                // export read the children, and Accept and send-mail act only on those whose
                // CheckedState is Checked.
                node.Override.NodeStyle = NodeStyle.ToggleButtons;
                node.LeftImages.Add(Resources._16_FOLDER);
                root.Nodes.Add(node);
            }
            // Appended, not replacing, so the tree ends up with this root after any nodes it
            // already holds.
            neoUltraTree1.RootNodes.Add(root);
        }

        /// <summary>
        /// Cargamos los puestos desde un data
        /// </summary>
        /// <param name="jobsData"></param>
        private void LoadJobsTree(DataTable jobsData)
        {
            // Reads the JobName and JobID columns. The resulting tags have the same "<id>-J" form
            // as the list overload.
            var root = new UltraTreeNode();
            root.Text = HomePageDetailsForm_lbl_lblJobsNumber.Replace("$1", jobsData.Rows.Count.ToString());
            root.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            root.Tag = "0-R";
            root.Expanded = true;
            root.LeftImages.Add(Resources._16_FOLDER);

            foreach (DataRow data in jobsData.Rows)
            {
                UltraTreeNode node = new UltraTreeNode();
                node.Text = data["JobName"].ToString();
                node.Tag = data["JobID"].ToString() + "-J";
                node.Override.NodeStyle = NodeStyle.ToggleButtons;
                node.LeftImages.Add(Resources._16_FOLDER);
                root.Nodes.Add(node);
            }
            neoUltraTree1.RootNodes.Add(root);
        }

        /// <summary>
        /// Opens the card for one job in the MDIMain window, or brings an already open one to the
        /// front. An open card is found by its Tag "JobForm-&lt;id&gt;"; otherwise the job is
        /// loaded and a maximized JobForm is shown with that Tag. Either way its tab is moved to
        /// the right of the tab that was active on entry.
        /// </summary>
        private void CreateJobCard(int jobID)
        {
            #region Comprobar existe MDIMain y añadir tab
            // The main window is found by scanning Application.OpenForms for the first MDIMain
            // instance.
            MDIMain mainMDIParent = null;

            // search for Main MDI
            foreach (Form form in Application.OpenForms)
            {
                if (form is MDIMain)
                {
                    mainMDIParent = (MDIMain)form;
                    break;
                }
            }
            // Captured before any form is activated or shown, so it is the reference tab for this
            // call. btnAccept_Click calls this once per checked node, so each call uses whatever
            // tab is active at that moment.
            Infragistics.Win.UltraWinTabbedMdi.MdiTab auxTab = mainMDIParent.ultraTabbedMdiManager1.ActiveTab;
            #endregion

            bool founded = false;

            // The Tag is the key that ties one JobForm to one job id, and it is what stops a
            // second card for the same job from opening.
            String tag_temp = "JobForm-" + jobID;
            foreach (Form child in mainMDIParent.MdiChildren)
            {
                // Every MDI child's Tag is converted with ToString, so this relies on each child
                // having a non-null Tag.
                if (child.Tag.ToString() == tag_temp)
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab childTab = mainMDIParent.ultraTabbedMdiManager1.TabFromForm(child);
                    childTab.Reposition(auxTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
                    child.Activate();
                    founded = true;
                    break;
                }
            }

            if (founded)
                return;

            Orh_Job_Job job;
            // The DAO load runs inside an NHSession scope that is disposed right after the single
            // statement.
            using (var ns = new NHSession())
                job = new Orh_Job_JobDao().Load(jobID);

            // An id that loads nothing opens no form and shows no message.
            if (job == null)
                return;

            // The job form is maximized, titled with the job name and tagged so that the search
            // above finds it next time.
            JobForm form2 = new JobForm(job, false);
            form2.Text = job.Name;
            form2.MdiParent = mainMDIParent;
            form2.WindowState = FormWindowState.Maximized;
            form2.Tag = tag_temp;
            form2.Show();

            // Places the new tab to the right of the tab that was active when the call began.
            Infragistics.Win.UltraWinTabbedMdi.MdiTab newTab = mainMDIParent.ultraTabbedMdiManager1.TabFromForm(form2);
            newTab.Reposition(auxTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
        }

        /// <summary>
        /// Same pattern as CreateJobCard, with the Tag "EmployeeForm-&lt;id&gt;" and a
        /// ProjectEmployeeForm titled "Surname, Name".
        /// </summary>
        private void CreateEmployeeCard(int empID)
        {



            #region Comprobar existe MDIMain y añadir tab
            MDIMain mainMDIParent = null;

            // search for Main MDI
            foreach (Form form in Application.OpenForms)
            {
                if (form is MDIMain)
                {
                    mainMDIParent = (MDIMain)form;
                    break;
                }
            }
            Infragistics.Win.UltraWinTabbedMdi.MdiTab auxTab = mainMDIParent.ultraTabbedMdiManager1.ActiveTab;
            #endregion

            bool founded = false;

            // Key for finding an employee card that is already open.
            String tag_temp = "EmployeeForm-" + empID;
            foreach (Form child in mainMDIParent.MdiChildren)
            {
                if (child.Tag.ToString() == tag_temp)
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab childTab = mainMDIParent.ultraTabbedMdiManager1.TabFromForm(child);
                    childTab.Reposition(auxTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
                    // An existing card is moved next to the active tab and activated, and then the
                    // method returns without loading anything.
                    child.Activate();
                    ((ProjectEmployeeForm)child).Activate();
                    founded = true;
                    break;
                }
            }

            if (founded)
                return;

            Orh_Emp_Employee emp;
            // The employee is loaded only when no open card matched.
            using (new NHSession())
                emp = new Orh_Emp_EmployeeDao().Load(empID);

            // Nothing opens and no message is shown when the id loads no employee.
            if (emp == null)
                return;

            ProjectEmployeeForm form2 = new ProjectEmployeeForm(emp);
            form2.MdiParent = mainMDIParent;
            form2.WindowState = FormWindowState.Maximized;
            form2.Text = emp.Surname + ", " + emp.Name;
            // Same Tag form as the search key above, so a second request for this employee reuses
            // this form.
            form2.Tag = tag_temp;
            form2.Show();

            // Places the new tab next to the tab captured on entry.
            Infragistics.Win.UltraWinTabbedMdi.MdiTab newTab = mainMDIParent.ultraTabbedMdiManager1.TabFromForm(form2);
            newTab.Reposition(auxTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
        }

        /// <summary>
        /// Cargar Empleados en árbol
        /// </summary>
        /// <param name="empsList"></param>
        private void LoadEmployeeTree(List<Orh_Emp_Employee> empsList)
        {
            // Fills the tree from entity objects. The root shows the count from the
            // lblEmployeesNumber template, and each child shows "Surname, Name" with the Tag
            // "<id>-E".
            var root = new UltraTreeNode();
            root.Text = HomePageDetailsForm_lbl_lblEmployeesNumber.Replace("$1", empsList.Count.ToString());
            root.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            root.Tag = "0-R";
            root.Expanded = true;
            // Orange images mark the NotConsolidated list; every other type gets green.
            if (_type == Type.NotConsolidated)
            {
                root.LeftImages.Add(Resources._16_FOLDER_USER_ORANGE);
            }
            else
            {
                root.LeftImages.Add(Resources._16_FOLDER_USER_GREEN);
            }
            // Sorts the caller's list in place by Surname, ascending, using the DAO comparer, so
            // employees with the same surname keep whatever order that comparer gives.
            empsList.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));
            foreach (Orh_Emp_Employee emp in empsList)
            {
                UltraTreeNode node = new UltraTreeNode();
                node.Text = emp.Surname + ", " + emp.Name;
                // The employee id comes before the '-', and btnAccept_Click parses it back from
                // there.
                node.Tag = emp.ID.ToString() + "-E";
                node.Override.NodeStyle = NodeStyle.ToggleButtons;
                if (_type == Type.NotConsolidated)
                {
                    node.LeftImages.Add(Resources._16_USER_ORANGE);
                }
                else
                {
                    node.LeftImages.Add(Resources._16_USER_GREEN);
                }
                root.Nodes.Add(node);
            }
            neoUltraTree1.RootNodes.Add(root);
        }


        /// <summary>
        /// Cargar Empleados en árbol desde un DataTable
        /// </summary>
        /// <param name="empsData"></param>
        private void LoadEmployeeTree(DataTable empsData)
        {
            // Reads the EmpSurname, EmpName and EmpID columns. It always uses green images and
            // keeps the row order.
            var root = new UltraTreeNode();
            root.Text = HomePageDetailsForm_lbl_lblEmployeesNumber.Replace("$1", empsData.Rows.Count.ToString());
            root.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            root.Tag = "0-R";
            root.Expanded = true;
            root.LeftImages.Add(Resources._16_FOLDER_USER_GREEN);
            foreach (DataRow data in empsData.Rows)
            {
                UltraTreeNode node = new UltraTreeNode();
                node.Text = data["EmpSurname"].ToString() + ", " + data["EmpName"].ToString();
                // A DBNull id turns into an empty string here, which gives the Tag "-E".
                node.Tag = data["EmpID"].ToString() + "-E";
                node.Override.NodeStyle = NodeStyle.ToggleButtons;
                node.LeftImages.Add(Resources._16_USER_GREEN);
                root.Nodes.Add(node);
            }
            neoUltraTree1.RootNodes.Add(root);
        }


        /// <summary>
        /// Cargar WorkCenter en árbol desde un DataTable
        /// </summary>
        /// <param name="data"></param>
        private void LoadWorkCenterTree(DataTable data)
        {
            // Reads only the WorkCenterName column. The root gets the tools image and a count from
            // the lblWorkCentersNumber template.
            var root = new UltraTreeNode();
            root.Text = HomePageDetailsForm_lbl_lblWorkCentersNumber.Replace("$1", data.Rows.Count.ToString());
            root.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            root.Tag = "0-R";
            root.Expanded = true;
            root.LeftImages.Add(Resources._16_TOOLS);
            foreach (DataRow row in data.Rows)
            {
                UltraTreeNode node = new UltraTreeNode();
                node.Text = row["WorkCenterName"].ToString();
                // Standard style with no Tag, so these nodes can't be checked or opened. They are
                // still searchable and exported.
                node.Override.NodeStyle = NodeStyle.Standard;
                root.Nodes.Add(node);
            }
            neoUltraTree1.RootNodes.Add(root);
        }


        /// <summary>
        /// Cargar Projectos en árbol
        /// </summary>
        /// <param name="prjList"></param>
        private void LoadProjectsTree(List<Prj_ActionPlanItem> prjList)
        {
            // Builds the project or task tree. The root text is a type-dependent prefix plus the
            // count in parentheses; for example, 4 late projects give "<projects label> (4)". For
            // a type outside the four OutOfDate values the root text is just "(4)" and the nodes
            // get no image.
            var root = new UltraTreeNode();
            UltraTreeNode node;

            switch (_type)
            {
                case Type.ProjectStartOutOfDate:
                case Type.ProjectEndOutOfDate:
                    root.Text = HomePageDetailsForm_str_strProjects + " ";
                    break;
                case Type.TaskStartOutOfDate:
                case Type.TaskEndOutOfDate:
                    root.Text = HomePageDetailsForm_str_strTasks + " ";
                    break;
                default:
                    break;
            }
            // Appended to the prefix chosen above, which includes a trailing space.
            root.Text += "(" + prjList.Count + ")";
            root.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            root.Tag = "0-R";
            root.Expanded = true;
            root.LeftImages.Add(Resources._16_FOLDER);

            foreach (Prj_ActionPlanItem prj in prjList)
            {
                node = new UltraTreeNode();
                // CreateNameNode pads codes whose last segment is a single digit. For example,
                // code "3.7" with name "Plan" gives " 3.7 Plan".
                node.Text = CreateNameNode(prj.Code) + " " + prj.Name;
                // Uses '|' rather than '-' as the separator, and btnAccept_Click splits the
                // project and task types on '|'. For task types this id is what CreateTaskCard
                // receives.
                node.Tag = prj.ID + "|P";
                node.Override.NodeStyle = NodeStyle.ToggleButtons;

                switch (_type)
                {
                    case Type.ProjectStartOutOfDate:
                    case Type.ProjectEndOutOfDate:
                        node.LeftImages.Add(Resources._16_PROJECT);
                        break;
                    case Type.TaskStartOutOfDate:
                    case Type.TaskEndOutOfDate:
                        node.LeftImages.Add(Resources._16_TASK2);
                        break;
                    default:
                        break;
                }

                root.Nodes.Add(node);
            }
            neoUltraTree1.RootNodes.Add(root);
        }

        /// <summary>
        /// Creates a new Node's name replacing originalCode with the new TWO-digit code
        /// </summary>
        /// <param name="oldCode"></param>
        /// <returns></returns>
        private string CreateNameNode(string oldCode)
        {
            // Looks for the last '.' in the code. If the number after it is below 10, a leading
            // space is added; otherwise the code is returned unchanged. For example, "3.7" has its
            // last dot at index 1, the segment is "7", and the result is " 3.7"; "3.12" has the
            // segment 12 and stays "3.12". An empty or non-numeric segment, as in "3." or "3.a",
            // makes Convert.ToInt32 throw.
            int pointsFounded = 0;
            for (int i = oldCode.Length - 1; i >= 0; i--)
            {
                if (oldCode[i] == '.')
                {
                    pointsFounded = i;
                    break;
                }
            }
            // pointsFounded stays 0 both when there is no dot and when the only dot is the first
            // character, and in both cases the code is returned as it is.
            if (pointsFounded == 0)
                return oldCode;

            string number = oldCode.Substring(pointsFounded + 1, oldCode.Length - pointsFounded - 1);

            if (Convert.ToInt32(number) < 10)
            {
                return " " + oldCode;
            }
            return oldCode;
        }

        /// <summary>
        /// Brings an open TaskForm with the Tag "TaskForm-&lt;id&gt;" next to the active tab.
        /// Otherwise, unless the MDI tab limit is reached, it opens a new TaskForm built from the
        /// id alone. The new form is neither maximized nor repositioned, unlike job and employee
        /// cards.
        /// </summary>
        private void CreateTaskCard(int taskID)
        {
            bool founded = false;

            string tag_temp = "TaskForm-" + taskID;

            #region Comprobar existe MDIMain y añadir tab
            MDIMain mainMDIParent = null;

            // search for Main MDI
            foreach (Form form in Application.OpenForms)
            {
                if (form is MDIMain)
                {
                    mainMDIParent = (MDIMain)form;
                    break;
                }
            }
            // Reference tab for moving an already open task card.
            Infragistics.Win.UltraWinTabbedMdi.MdiTab auxTab = mainMDIParent.ultraTabbedMdiManager1.ActiveTab;
            #endregion

            foreach (Form child in mainMDIParent.MdiChildren)
            {
                if (child.Tag.ToString() == tag_temp)
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab childTab = mainMDIParent.ultraTabbedMdiManager1.TabFromForm(child);
                    childTab.Reposition(auxTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
                    ((TaskForm)child).Activate();
                    founded = true;
                    break;
                }
            }

            if (!founded)
            {
                // At the tab limit, the method returns without opening the task.
                if (mainMDIParent.MaxTabsOpenedReached()) return;

                TaskForm form = new TaskForm(taskID, null, null);

                #region Configurar MDI Visual
                form.MdiParent = mainMDIParent;
                // Same string as tag_temp, so a later call finds this form.
                form.Tag = "TaskForm-" + taskID;
                form.Show();
                #endregion
            }
        }

        /// <summary>
        /// Loads the project before searching, because the Tag "Edit-&lt;id&gt;" is built from the
        /// loaded entity's ID. myButton_Click also recognises open project forms by this "Edit-"
        /// prefix.
        /// </summary>
        private void CreateProjectCard(int prjId)
        {
            Prj_ActionPlanItem prj;
            using (new NHSession())
                prj = new Prj_ActionPlanItemDao().Load(prjId);

            bool founded = false;
            // An "Edit-" Tag identifies a project card; myButton_Click looks for it, as well as
            // for "New".
            string tag_temp = "Edit-" + prj.ID;

            #region Comprobar existe MDIMain y añadir tab
            MDIMain mainMDIParent = null;

            // search for Main MDI
            foreach (Form form in Application.OpenForms)
            {
                if (form is MDIMain)
                {
                    mainMDIParent = (MDIMain)form;
                    break;
                }
            }

            Infragistics.Win.UltraWinTabbedMdi.MdiTab auxTab = mainMDIParent.ultraTabbedMdiManager1.ActiveTab;
            #endregion

            foreach (Form child in mainMDIParent.MdiChildren)
            {
                if (child.Tag.ToString() == tag_temp)
                {
                    // For project cards, the open tab is placed to the right of the tab of this
                    // dialog, not of the active tab.
                    auxTab = mainMDIParent.ultraTabbedMdiManager1.TabFromForm(child);
                    auxTab.Reposition(mainMDIParent.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
                    child.Activate();
                    founded = true;
                    break;
                }
            }

            if (!founded)
            {
                // At the tab limit, the method returns without opening the project.
                if (mainMDIParent.MaxTabsOpenedReached()) return;

                // The ProjectForm is titled with the project name and gets the project icon, but
                // it is not maximized.
                ProjectForm form = new ProjectForm(prj);
                #region MDI Visual
                form.MdiParent = mainMDIParent;
                form.Text = prj.Name;
                form.Tag = tag_temp;
                form.Icon = Resources._16_PROJECT_ICO;
                form.Show();
                #endregion
            }
        }

        /// <summary>
        /// Accept buttons to show all selected entities
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Raises the wait-cursor count. The returns for no selection and for the tab limit,
            // and the normal end, each lower it again.
            Program.IncWaitCursor();

            List<UltraTreeNode> checkedNodes = new List<UltraTreeNode>();
            // First pass, only to detect that nothing is checked; only children of the first root
            // are considered.
            foreach (UltraTreeNode node in neoUltraTree1.RootNodes[0].Nodes)
            {
                if (node.CheckedState == CheckState.Checked)
                {
                    checkedNodes.Add(node);
                }
            }
            // With nothing checked, an info message is shown and the dialog stays open.
            if (checkedNodes.Count == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, HomePageDetailsForm_str_checkNodes);

                Program.DecWaitCursor();
                return;
            }

            // Found the same way as in the Create*Card methods.
            MDIMain mdimain = null;

            // search for Main MDI
            foreach (Form form in Application.OpenForms)
            {
                if (form is MDIMain)
                {
                    mdimain = (MDIMain)form;
                    break;
                }
            }

            // Second pass opens the cards in tree order. The tab limit is checked before each one,
            // so when it is reached the cards already opened stay open and the dialog stays open
            // too.
            foreach (UltraTreeNode node in neoUltraTree1.RootNodes[0].Nodes)
            {
                if (node.CheckedState == CheckState.Checked)
                {
                    if (mdimain.MaxTabsOpenedReached())
                    {
                        Program.DecWaitCursor();
                        return;
                    }
                    // Employee and job tags split on '-' and project and task tags on '|'. For
                    // example, "42-E" gives 42 and "17|P" gives 17. EmployeesCheckedOnly and
                    // WorkCenter fall through to default and open nothing.
                    int empId = 0, jobId = 0, prjId = 0;
                    switch (_type)
                    {
                        case Type.Employees:
                        case Type.NotConsolidated:
                        case Type.NoJob:
                        case Type.NoUser:
                            empId = Convert.ToInt32(node.Tag.ToString().Split('-')[0]);
                            CreateEmployeeCard(empId);
                            break;
                        case Type.Jobs:
                            jobId = Convert.ToInt32(node.Tag.ToString().Split('-')[0]);
                            CreateJobCard(jobId);
                            break;
                        case Type.TaskStartOutOfDate:
                        case Type.TaskEndOutOfDate:
                            int taskId = Convert.ToInt32(node.Tag.ToString().Split('|')[0]);
                            CreateTaskCard(taskId);
                            break;
                        case Type.ProjectStartOutOfDate:
                        case Type.ProjectEndOutOfDate:
                            prjId = Convert.ToInt32(node.Tag.ToString().Split('|')[0]);
                            CreateProjectCard(prjId);
                            break;
                        default:
                            break;
                    }
                }

            }
            // Returns Yes to the caller and closes the dialog only after every checked node has
            // been handled.
            Program.DecWaitCursor();
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// Cancel button to close the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult.
            Close();
        }

        /// <summary>
        /// Handler of the send-mail button that exists only for EmployeesCheckedOnly. It collects
        /// the checked nodes and passes the list, tags included, to the first MDI child in
        /// MdiChildren order that is a project form ("Edit-…" or "New") or a task form
        /// ("TaskForm-…" or "NewTask"). If no child matches, the dialog still closes with Yes.
        /// </summary>
        private void myButton_Click(object sender, EventArgs e)
        {
            Program.IncWaitCursor();

            List<UltraTreeNode> checkedNodes = new List<UltraTreeNode>();
            foreach (UltraTreeNode node in neoUltraTree1.RootNodes[0].Nodes)
            {
                if (node.CheckedState == CheckState.Checked)
                {
                    checkedNodes.Add(node);
                }
            }
            // With nothing checked, an info message is shown and the dialog stays open so the user
            // can choose.
            if (checkedNodes.Count == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, HomePageDetailsForm_str_checkNodes);

                Program.DecWaitCursor();
                return;
            }

            MDIMain mdimain = null;

            // search for Main MDI
            foreach (Form form in Application.OpenForms)
            {
                if (form is MDIMain)
                {
                    mdimain = (MDIMain)form;
                    break;
                }
            }

            // Only the first matching child receives the nodes, because each branch breaks out of
            // the loop.
            foreach (Form child in mdimain.MdiChildren)
            {
                // For example, "Edit-15".Split('-')[0] is "Edit", which matches, while
                // "EmployeeForm-3" gives "EmployeeForm", which doesn't.
                if (child.Tag.ToString().Split('-')[0] == "Edit" || child.Tag.ToString() == "New")
                {
                    ((ProjectForm)child).SendMailAddAndDeleteParticipant(checkedNodes);
                    break;
                }
                // Checked after the project test, so a child is tested as a task form only when it
                // is not a project form.
                if (child.Tag.ToString().Split('-')[0] == "TaskForm" || child.Tag.ToString() == "NewTask")
                {
                    ((TaskForm)child).ReturnNodesToSendMail(checkedNodes);
                    break;
                }

            }

            // Closes with Yes whether or not a form received the nodes.
            Program.DecWaitCursor();
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// Show tools in the tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraTree1_findClick(object sender, EventArgs e)
        {
            //Ocultar o no el panel de búsqueda

            panelSearch.Visible = !panelSearch.Visible;
            // The tree is docked to the top and would otherwise cover the panel, so its height is
            // shrunk by the panel's height while the panel shows. For example, 419 minus 31 gives
            // 388, which reaches the panel's top at 387.
            if (panelSearch.Visible)
            {
                neoUltraTree1.Height -= panelSearch.Height;

                // Clearing the text raises TextChanged, which also restarts the search from the
                // first node.
                tbSearch.Text = "";
                tbSearch.Focus();
            }
            else
                neoUltraTree1.Height += panelSearch.Height;
        }

        /// <summary>
        /// Close search panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseSearchPanel_Click(object sender, EventArgs e)
        {
            // The close picture sits inside the panel, so it can only be clicked while the panel
            // is visible. That keeps each shrink of the tree matched by exactly one grow.
            panelSearch.Visible = false;
            neoUltraTree1.Height += panelSearch.Height;
        }



        /// <summary>
        /// Only lowercase acute vowels are folded, and node text is lowered before these run, so
        /// "Á" is folded too. Other marks such as ñ or ü stay as they are. The typed term is
        /// lowered, trimmed and folded the same way.
        /// </summary>
        Regex replace_a_Accents = new Regex("[á]", RegexOptions.Compiled);
        Regex replace_e_Accents = new Regex("[é]", RegexOptions.Compiled);
        Regex replace_i_Accents = new Regex("[í]", RegexOptions.Compiled);
        Regex replace_o_Accents = new Regex("[ó]", RegexOptions.Compiled);
        Regex replace_u_Accents = new Regex("[ú]", RegexOptions.Compiled);

        /// <summary>
        /// Función para seleccionar un nodo en el árbol.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Steps through matches. It starts at _indexLastFinded, selects the first child whose
            // folded text contains the folded term, and stores the next index. For example, with
            // children "Ana", "Juan", "Mariana" and the term "ana", the first click selects index
            // 0 and the second selects index 2. A third click finds nothing, shows the no-more
            // message and wraps to 0.
            string wordSearched = tbSearch.Text.ToLower().Trim();
            wordSearched = replace_a_Accents.Replace(wordSearched, "a");
            wordSearched = replace_e_Accents.Replace(wordSearched, "e");
            wordSearched = replace_i_Accents.Replace(wordSearched, "i");
            wordSearched = replace_o_Accents.Replace(wordSearched, "o");
            wordSearched = replace_u_Accents.Replace(wordSearched, "u");
            // Also true when the box held only spaces, because the term was trimmed.
            if (wordSearched == "")
            {
                NeoMessage.ShowInfo(Program.AppName, HomePageDetailsForm_str_strEnterTextToSearch);

                return;
            }

            bool founded = false;
            // Only the first root's direct children are searched, starting after the last match.
            for (int i = _indexLastFinded; i < neoUltraTree1.RootNodes[0].Nodes.Count; i++)
            {
                UltraTreeNode node = neoUltraTree1.RootNodes[0].Nodes[i];
                string nameNode = node.Text.ToLower();
                //quitamos los acentos
                nameNode = replace_a_Accents.Replace(nameNode, "a");
                nameNode = replace_e_Accents.Replace(nameNode, "e");
                nameNode = replace_i_Accents.Replace(nameNode, "i");
                nameNode = replace_o_Accents.Replace(nameNode, "o");
                nameNode = replace_u_Accents.Replace(nameNode, "u");

                // Ordinal substring test on text already lowered and folded on both sides, so
                // "Álvarez" is found by "alv".
                if (nameNode.Contains(wordSearched))
                {
                    //Seleccionar nodo
                    neoUltraTree1.SelectedNodes.Clear();
                    node.Selected = true;
                    //expandir tree view
                    node.Parent.Expanded = true;
                    //Actualizar el índice, para decir que lo ha encontrado en esa posición
                    _indexLastFinded = i + 1;
                    //Mostrar el scroll de la lista, hacia donde estén los seleccionados
                    node.BringIntoView();
                    // The match index was stored just before, so the next click resumes right
                    // after this node.
                    founded = true;
                    break;
                }
            }

            // An index still at 0 means the scan began at the top and found nothing at all.
            // Otherwise earlier matches existed and the list is exhausted.
            if (!founded && _indexLastFinded == 0)
            {

                NeoMessage.ShowInfo(Program.AppName, HomePageDetailsForm_str_strNoMatchesFound);
                _indexLastFinded = 0;
            }
            else if (!founded)
            {
                //Mensaje de que no hay más nodos, y se inicializa el buscador
                NeoMessage.ShowInfo(Program.AppName, HomePageDetailsForm_str_strNoMoreMatchesFound);

                _indexLastFinded = 0;
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Inicializa el índice del último encontrado anteriormente.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the term restarts the next search at the first node.
            _indexLastFinded = 0;
        }


        /// <summary>
        /// Buscar al pulsar enter
        /// </summary>
        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // 13 is the Enter key. The search handler ignores its arguments, so passing nulls is
            // enough.
            if (e.KeyValue == 13)
            {
                btnSearch_Click(null, null);
            }
        }

        /// <summary>
        /// Writes each child's text to column A of a sheet named "hoja1", one row per node starting
        /// at row 0. The root node is not written. After a successful save, the user can choose to
        /// open the file. Any exception in the whole process, including dialog, save or launch
        /// errors, ends in a single error message.
        /// </summary>
        private void neoUltraTree1_excelClick(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // Offers only the legacy .xls format, which matches the Infragistics Workbook save
                // below.
                saveFileDialog.Filter = "Excel(*.xls)|*.xls";
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                // Only Employees, Jobs and WorkCenter get a default file name; other types start
                // with an empty one.
                switch (_type)
                {
                    case Type.Employees:
                        saveFileDialog.FileName = "empleados.xls";
                        break;
                    case Type.Jobs:
                        saveFileDialog.FileName = "puestos.xls";
                        break;
                    case Type.WorkCenter:
                        saveFileDialog.FileName = "centrosTrabajo.xls";
                        break;
                }
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Infragistics.Excel.Workbook workbook = new Infragistics.Excel.Workbook();
                    var worksheet = workbook.Worksheets.Add("hoja1");
                    int row = 0;
                    // Cells are addressed by zero-based row index, so the n-th child lands in row
                    // n.
                    foreach (UltraTreeNode node in neoUltraTree1.RootNodes[0].Nodes)
                    {
                        worksheet.Rows[row].Cells[0].Value = node.Text;
                        row++;
                    }
                    workbook.Save(saveFileDialog.FileName);

                    if (NeoMessage.Show(
                           2
                           ,
                           Program.AppName
                           ,
                           ""
                           ,
                           HomePageDetailsForm_str_strConfirmOpenExcelFile,
                           this
                           ,
                           MessageBoxButtons.YesNo
                           ,
                           MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The file is opened only if the save really produced it.
                        if (File.Exists(saveFileDialog.FileName))
                        {
                            // Starts the saved file by its path, so it opens in whatever program
                            // handles .xls files.
                            Process process = new Process();
                            process.StartInfo.FileName = saveFileDialog.FileName;
                            process.Start();

                        }
                    }
                }
            }
            catch
            {
                // The exception itself is discarded; only the generic export error is shown.
                NeoMessage.ShowError(Program.AppName, HomePageDetailsForm_str_strErrorExportToExcel);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds toolTip1; the other controls are disposed through the form's
            // Controls collection by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The Spanish texts and tooltips set here are overwritten by LoadI18N.
        /// The tree is docked to the top at 419 high, the search panel starts hidden at y 387, and
        /// the find, export, search and key handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomePageDetailsForm));
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.neoUltraTree1 = new ZalnoTra.NeoUltraTree();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.btnCloseSearchPanel = new System.Windows.Forms.PictureBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseSearchPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(255, 425);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 25);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "Ver Ficha";
            this.toolTip1.SetToolTip(this.btnAccept, "Ver ficha de los elementos seleccionados");
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(341, 425);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // neoUltraTree1
            // 
            this.neoUltraTree1.BackColor = System.Drawing.Color.White;
            this.neoUltraTree1.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("neoUltraTree1.ButtonAddImage")));
            this.neoUltraTree1.ButtonAddToolTip = "Añadir";
            this.neoUltraTree1.ButtonAddVisible = false;
            this.neoUltraTree1.ButtonDeleteVisible = false;
            this.neoUltraTree1.ButtonExcelExportVisible = true;
            this.neoUltraTree1.ButtonFindVisible = true;
            this.neoUltraTree1.ButtonRefreshVisible = false;
            this.neoUltraTree1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoUltraTree1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoUltraTree1.HeaderLabel = "";
            this.neoUltraTree1.HeaderLabelVisible = false;
            this.neoUltraTree1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraTree1.MultiSelect = true;
            this.neoUltraTree1.Name = "neoUltraTree1";
            appearance1.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            _override1.SelectedNodeAppearance = appearance1;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.Override = _override1;
            this.neoUltraTree1.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTree1.RootNodes")));
            this.neoUltraTree1.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Default;
            this.neoUltraTree1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.ShowLabelsInButtons = false;
            this.neoUltraTree1.ShowRootLines = true;
            this.neoUltraTree1.Size = new System.Drawing.Size(432, 419);
            this.neoUltraTree1.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
            this.neoUltraTree1.TabIndex = 1;
            this.neoUltraTree1.ToolBarVisible = true;
            this.neoUltraTree1.excelClick += new System.EventHandler(this.neoUltraTree1_excelClick);
            this.neoUltraTree1.findClick += new System.EventHandler(this.neoUltraTree1_findClick);
            // 
            // panelSearch
            // 
            this.panelSearch.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelSearch.Controls.Add(this.btnCloseSearchPanel);
            this.panelSearch.Controls.Add(this.lblSearch);
            this.panelSearch.Controls.Add(this.tbSearch);
            this.panelSearch.Controls.Add(this.btnSearch);
            this.panelSearch.Location = new System.Drawing.Point(0, 387);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(433, 31);
            this.panelSearch.TabIndex = 4;
            this.panelSearch.Visible = false;
            // 
            // btnCloseSearchPanel
            // 
            this.btnCloseSearchPanel.BackgroundImage = Resources._16_CLOSE;
            this.btnCloseSearchPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCloseSearchPanel.InitialImage = Resources._16_CLOSE;
            this.btnCloseSearchPanel.Location = new System.Drawing.Point(2, 7);
            this.btnCloseSearchPanel.Name = "btnCloseSearchPanel";
            this.btnCloseSearchPanel.Size = new System.Drawing.Size(16, 16);
            this.btnCloseSearchPanel.TabIndex = 3;
            this.btnCloseSearchPanel.TabStop = false;
            this.btnCloseSearchPanel.Click += new System.EventHandler(this.btnCloseSearchPanel_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(33, 8);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(52, 14);
            this.lblSearch.TabIndex = 2;
            this.lblSearch.Text = "lblSearch";
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(91, 5);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(239, 20);
            this.tbSearch.TabIndex = 1;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImage = Resources._16_FIND;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSearch.Location = new System.Drawing.Point(341, 2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 25);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Buscar";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // HomePageDetailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(432, 456);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panelSearch);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.neoUltraTree1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HomePageDetailsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HomePageDetailsForm";
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseSearchPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
