/*
 * Windows Forms MDI child that shows two trees, one of employees and one of projects, with a
 * toolbar for assigning, deleting and viewing project privileges. The constructor reads six
 * project-state system options into flags inside a database session, builds the designer controls,
 * and hooks one shared nodeCheck handler to both trees. It then loads the localized strings from
 * the "labels" resource assembly before copying them onto toolbar tools and search controls, and
 * finally fills both trees. Each tree has a search panel that is shown by shrinking the tree's
 * table row span and hidden again by its picture box. Employee search walks a flattened node list
 * and resumes after the last match on each click. Double-clicking an employee node opens, or
 * brings forward, a per-employee form tab next to this form's tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using ZalnoTra;
using IntegraDBAccess.Core;
using NeoUtils;
using Neo.forms.application;

using integradbaccess.util;
using integradbaccess.Domain;
using integradbaccess.DataAccess;

namespace Neo.forms.orh.project
{
    /// <summary>
    /// Formulario que permite asignar privilegios a un proyecto específico a un empleado
    /// </summary>
    public partial class MassivePrivilegesProjectForm : Form
    {
        #region Variables

        /// <summary>
        /// Privilege level codes: read is 1, write is 2 and restricted is 3.
        /// </summary>
        private const int _privilegeRead = 1;
        private const int _privilegeWrite = 2;
        private const int _privilegeRestricted = 3;
        /// <summary>
        /// Zero is kept apart from the three levels above as the code for all privileges together.
        /// </summary>
        private const int _allprivileges = 0;

        private List<Prj_ActionPlanArea> _listAreas = new List<Prj_ActionPlanArea>();
        private List<Prj_ActionPlanItem> _listProy = new List<Prj_ActionPlanItem>();
        private List<Prj_ActionPlanItem> _listTask = new List<Prj_ActionPlanItem>();

        /// <summary>
        /// Flat list of employee tree nodes, rebuilt by the employee search on every click and
        /// indexed by _indexLastFinded.
        /// </summary>
        private List<UltraTreeNode> _nodesList = new List<UltraTreeNode>();
        private List<UltraTreeNode> _nodesEmployeeList = new List<UltraTreeNode>();
        private List<UltraTreeNode> _nodesProjectList = new List<UltraTreeNode>();
        private List<UltraTreeNode> _nodesProjectDeleted = new List<UltraTreeNode>();

        private UltraTreeNode rootNodeEmployee;
        private UltraTreeNode rootNodeProjects;
        private UltraTreeNode ProposalNode;
        private UltraTreeNode ExecutionNode;

        /// <summary>
        /// Each of these regexes matches one lowercase acute-accented vowel. The search lowercases
        /// text first, so uppercase accented letters are caught too. They are compiled because the
        /// search runs all five on every node it checks.
        /// </summary>
        private Regex replace_a_Accents = new Regex("[á]", RegexOptions.Compiled);
        private Regex replace_e_Accents = new Regex("[é]", RegexOptions.Compiled);
        private Regex replace_i_Accents = new Regex("[í]", RegexOptions.Compiled);
        private Regex replace_o_Accents = new Regex("[ó]", RegexOptions.Compiled);
        private Regex replace_u_Accents = new Regex("[ú]", RegexOptions.Compiled);

        private List<int> _itemsPrivilegeRead = new List<int>();
        private List<int> _itemsPrivilegeWrite = new List<int>();
        private List<int> _itemsPrivilegeRestricted = new List<int>();

        private List<int> _listIDTask = new List<int>();
        private List<int> _itemsPrivilege = new List<int>();

        /// <summary>
        /// Index into _nodesList where the next employee search starts. It is set just past the
        /// last match and reset to 0 when nothing more is found, so repeated clicks step through
        /// the matches in turn.
        /// </summary>
        private int _indexLastFinded = 0;
        /// <summary>
        /// These six flags are set once in the constructor. Each is true only when its
        /// WEB_CFG_PROJECTSTATE system option equals "Y".
        /// </summary>
        private bool _HasRevOffice;
        private bool _HasRevDirector;
        private bool _HasAproving;
        private bool _HasDetailChanges;
        private bool _HasClosingRevision;
        private bool _HasApprovingEdit;
        private int _nodesCheked;
        private int _employeeID;    

        #endregion Variables

        #region Controles
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The toolbar manager holds the tools that LoadI18N looks up by key, such as
        /// "ButtonAssign", "ButtonDelete" and "PopupMenuView". The keys must match the designer's
        /// tool keys or the lookup fails.
        /// </summary>
        private UltraToolbarsManager ultraToolbarsManager1;
        private Panel MassivePrivilegesProjectForm_Fill_Panel;
        private UltraToolbarsDockArea _MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom;
        private TableLayoutPanel tableLayoutPanel;
        private NeoUltraTree neoUltraTreeEmployees;
        private NeoUltraTree neoUltraTreeProjects;
        private Panel panelSearchEmployess;
        private Panel panelSearchProjects;
        private TextBox textBoxSearchEmployees;
        private TextBox textBoxSearchProjects;
        private Button buttonSearchEmployees;
        private Button buttonSearchProjects;
        private Label labelSearchEmployee;
        private Label labelSearchProjects;
        private PictureBox pictureBoxProjects;
        private PictureBox pictureBoxEmployees;
        #endregion Controles

        #region Variables I18N
        /// <summary>
        /// Created by InitializeLabels. Each string field below is filled from the resource key
        /// that has exactly the same name as the field. ResourceManager.GetString returns null for
        /// a missing key, and that null then reaches the captions.
        /// </summary>
        private ResourceManager rm;
        private string MassivePrivilegesProjectForm_EmployeesTree;
        private string MassivePrivilegesProjectForm_EmployeesActiveNode;
        private string MassivePrivilegesProjectForm_EmployeesExternNode;
        private string MassivePrivilegesProjectForm_ProjectsTree;
        private string MassivePrivilegesProjectForm_ProjectsProposalNode;
        private string MassivePrivilegesProjectForm_ProjectExecutionNode;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnAdd;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnDelete;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRead;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeWrite;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRestricted;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnAdd_ToolTip;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnDelete_ToolTip;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRead_ToolTip;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeWrite_ToolTip;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRestricted_ToolTip;
        private string MassivePrivilegesProjectForm_btnPanelSearch;
        private string MassivePrivilegesProjectForm_labelPanelSearch;
        private string MassivePrivilegesProjectForm_str_EnterTextToSearch;
        private string MassivePrivilegesProjectForm_str_NoMoreMatchesFound;
        private string MassivePrivilegesProjectForm_str_NotSelectedEmployee;
        private string MassivePrivilegesProjectForm_str_NotSelectedItem;
        private string MassivePrivilegesProjectForm_str_AssignedPrivilegesOk;
        private string MassivePrivilegesProjectForm_str_AssignedPrivilegesError;
        private string MassivePrivilegesProjectForm_str_DeletedPrivilegesOk;
        private string MassivePrivilegesProjectForm_str_DeletedPrivilegesError;
        private string MassivePrivilegesProjectForm_str_AreYouSureDeletedPrivileges;
        private string MassivePrivilegesProjectForm_str_SelectOnlyOneInvestigator;
        private string MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeRead;
        private string MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeWrite;
        private string MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeRestricted;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnView;
        private string MassivePrivilegesProjectForm_ultraToolBarManager_btnView_ToolTip;
        private string MassivePrivilegesProjectForm_str_EmployeeResponsibleProject;
        private string MassivePrivilegesProjectForm_str_EmployeeResponsibleNextTask;
        private string MassivePrivilegesProjectForm_str_AssignNewResponsibleTaskTop;
        private string MassivePrivilegesProjectForm_str_EmployeeHasBeenAddedToProject;
        private string MassivePrivilegesProjectForm_str_DeletedResponsibleProjectCard;
        private string MassivePrivilegesProjectForm_str_EmployeeHasActionsAndWorkTimeProject;
        private string MassivePrivilegesProjectForm_str_EmployeeHasActionsAndWorkTimeTask;
        private string MassivePrivilegesProjectForm_str_EmployeeHasNotPrivileges;
        #endregion Variables I18N

        #region Inicializacion datos

        /// <summary>
        /// Contructor de la clase
        /// </summary>
        public MassivePrivilegesProjectForm()
        {
            // The system option lookups run inside an NHSession that is disposed as soon as the
            // six flags are read, so no session stays open while the form is built.
            using (NHSession session = new NHSession())
            {
                // EqualValue is given the option name and "Y". Its result becomes the flag
                // directly, so any other stored value leaves the flag false.
                _HasRevOffice = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y");
                _HasRevDirector = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y");
                _HasAproving = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEAPPROVING", "Y");
                _HasDetailChanges = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEDETAILCHANGES", "Y");
                _HasClosingRevision = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATECLOSINGREVISION", "Y");
                _HasApprovingEdit = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEEDITBEFOREAPPROVING", "Y");
            }   
            
            // The designer controls must exist before the handlers, labels and trees below touch
            // them. The option reads above come before this line because they need no controls.
            InitializeComponent();

	        //Inicializa el dialogo y las etiquetas
            neoUltraTreeEmployees.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_Employees_nodeCheck);
            // Both trees share the same nodeCheck handler, so any change to that handler affects
            // check events in the employee tree and the project tree alike.
            neoUltraTreeProjects.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_Employees_nodeCheck);
            // InitializeLabels must run before LoadI18N. LoadI18N only copies the strings that
            // InitializeLabels fills, so calling them in the other order would set null captions.
            this.InitializeLabels();
            this.LoadI18N();
            // Both search panels start hidden. Each tree then spans both table rows until its find
            // button shrinks it to one row to make room for the panel.
            this.panelSearchEmployess.Visible = false;
            this.panelSearchProjects.Visible = false;
            this.tableLayoutPanel.SetRowSpan(this.neoUltraTreeEmployees, 2);
            this.tableLayoutPanel.SetRowSpan(this.neoUltraTreeProjects, 2);

            // The trees are filled last, after labels are loaded and the layout is set.
            LoadEmployessTree();
            LoadProjectsTree();
        }

        #endregion

        #region I18N
        /// <summary>
        /// Loads the "labels" assembly by name and builds a ResourceManager over its "labels"
        /// resources. It then reads every localized string this form uses into its matching field.
        /// Assembly.Load throws if the assembly cannot be found, so the form cannot be constructed
        /// without it.
        /// </summary>
        private void InitializeLabels()
        {
            Log.Write("MassivePrivilegeProjectForm.InitializeLabels");

            // The assembly name and the resource base name are both "labels". They must match the
            // embedded resource for the GetString calls to find anything.
            System.Reflection.Assembly ass = Assembly.Load("labels");
            rm = new ResourceManager("labels", ass);
            
            if (rm != null)
            {
                MassivePrivilegesProjectForm_EmployeesTree = rm.GetString("MassivePrivilegesProjectForm_EmployeesTree");
                MassivePrivilegesProjectForm_EmployeesActiveNode = rm.GetString("MassivePrivilegesProjectForm_EmployeesActiveNode");
                MassivePrivilegesProjectForm_EmployeesExternNode = rm.GetString("MassivePrivilegesProjectForm_EmployeesExternNode");
                MassivePrivilegesProjectForm_ProjectsTree = rm.GetString("MassivePrivilegesProjectForm_ProjectsTree");
                MassivePrivilegesProjectForm_ProjectsProposalNode = rm.GetString("MassivePrivilegesProjectForm_ProjectsProposalNode");
                MassivePrivilegesProjectForm_ProjectExecutionNode = rm.GetString("MassivePrivilegesProjectForm_ProjectExecutionNode");
                MassivePrivilegesProjectForm_ultraToolBarManager_btnAdd = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnAdd");
                MassivePrivilegesProjectForm_ultraToolBarManager_btnDelete = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnDelete");        
                MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRead = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRead");
                MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeWrite = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeWrite");
                MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRestricted = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRestricted");        
                MassivePrivilegesProjectForm_ultraToolBarManager_btnAdd_ToolTip = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnAdd_ToolTip");
                MassivePrivilegesProjectForm_ultraToolBarManager_btnDelete_ToolTip = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnDelete_ToolTip");      
                MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRead_ToolTip = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRead_ToolTip");
                MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeWrite_ToolTip = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeWrite_ToolTip");
                MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRestricted_ToolTip = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRestricted_ToolTip");
                MassivePrivilegesProjectForm_btnPanelSearch = rm.GetString("MassivePrivilegesProjectForm_btnPanelSearch");      
                MassivePrivilegesProjectForm_labelPanelSearch = rm.GetString("MassivePrivilegesProjectForm_labelPanelSearch");
                MassivePrivilegesProjectForm_str_EnterTextToSearch = rm.GetString("MassivePrivilegesProjectForm_str_EnterTextToSearch");
                MassivePrivilegesProjectForm_str_NoMoreMatchesFound = rm.GetString("MassivePrivilegesProjectForm_str_NoMoreMatchesFound");
                MassivePrivilegesProjectForm_str_NotSelectedEmployee = rm.GetString("MassivePrivilegesProjectForm_str_NotSelectedEmployee");
                MassivePrivilegesProjectForm_str_NotSelectedItem = rm.GetString("MassivePrivilegesProjectForm_str_NotSelectedItem");
                MassivePrivilegesProjectForm_str_AssignedPrivilegesOk = rm.GetString("MassivePrivilegesProjectForm_str_AssignedPrivilegesOk");
                MassivePrivilegesProjectForm_str_AssignedPrivilegesError = rm.GetString("MassivePrivilegesProjectForm_str_AssignedPrivilegesError");
                MassivePrivilegesProjectForm_str_DeletedPrivilegesOk = rm.GetString("MassivePrivilegesProjectForm_str_DeletedPrivilegesOk");
                MassivePrivilegesProjectForm_str_DeletedPrivilegesError = rm.GetString("MassivePrivilegesProjectForm_str_DeletedPrivilegesError");
                MassivePrivilegesProjectForm_str_AreYouSureDeletedPrivileges = rm.GetString("MassivePrivilegesProjectForm_str_AreYouSureDeletedPrivileges");                
                MassivePrivilegesProjectForm_str_SelectOnlyOneInvestigator = rm.GetString("MassivePrivilegesProjectForm_str_SelectOnlyOneInvestigator");
                MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeRead = rm.GetString("MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeRead");
                MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeWrite = rm.GetString("MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeWrite");
                MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeRestricted = rm.GetString("MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeRestricted");
                MassivePrivilegesProjectForm_ultraToolBarManager_btnView = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnView");
                MassivePrivilegesProjectForm_ultraToolBarManager_btnView_ToolTip = rm.GetString("MassivePrivilegesProjectForm_ultraToolBarManager_btnView_ToolTip");
                MassivePrivilegesProjectForm_str_EmployeeResponsibleProject = rm.GetString("MassivePrivilegesProjectForm_str_EmployeeResponsibleProject");
                MassivePrivilegesProjectForm_str_EmployeeResponsibleNextTask = rm.GetString("MassivePrivilegesProjectForm_str_EmployeeResponsibleNextTask");
                MassivePrivilegesProjectForm_str_AssignNewResponsibleTaskTop = rm.GetString("MassivePrivilegesProjectForm_str_AssignNewResponsibleTaskTop");
                MassivePrivilegesProjectForm_str_EmployeeHasBeenAddedToProject = rm.GetString("MassivePrivilegesProjectForm_str_EmployeeHasBeenAddedToProject");
                MassivePrivilegesProjectForm_str_DeletedResponsibleProjectCard = rm.GetString("MassivePrivilegesProjectForm_str_DeletedResponsibleProjectCard");
                MassivePrivilegesProjectForm_str_EmployeeHasActionsAndWorkTimeProject = rm.GetString("MassivePrivilegesProjectForm_str_EmployeeHasActionsAndWorkTimeProject");
                MassivePrivilegesProjectForm_str_EmployeeHasActionsAndWorkTimeTask = rm.GetString("MassivePrivilegesProjectForm_str_EmployeeHasActionsAndWorkTimeTask");
                MassivePrivilegesProjectForm_str_EmployeeHasNotPrivileges = rm.GetString("MassivePrivilegesProjectForm_str_EmployeeHasNotPrivileges");
            }
        }

        /// <summary>
        /// Copies the strings loaded by InitializeLabels onto toolbar tools, which are looked up by
        /// key, and onto the search buttons and labels. It also disables the View popup.
        /// </summary>
        private void LoadI18N()
        {
            Log.Write("MassivePrivilegeProjectForm.LoadI18N");

            this.ultraToolbarsManager1.Tools["ButtonAssign"].SharedProps.Caption = MassivePrivilegesProjectForm_ultraToolBarManager_btnAdd;
            this.ultraToolbarsManager1.Tools["ButtonAssign"].SharedProps.ToolTipText = MassivePrivilegesProjectForm_ultraToolBarManager_btnAdd_ToolTip;

            // Each privilege tool gets both a caption and a tooltip from the matching pair of
            // resource strings.
            this.ultraToolbarsManager1.Tools["ButtonPrivilegeRead"].SharedProps.Caption = MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRead;
            this.ultraToolbarsManager1.Tools["ButtonPrivilegeRead"].SharedProps.ToolTipText = MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRead_ToolTip;

            this.ultraToolbarsManager1.Tools["ButtonPrivilegeWrite"].SharedProps.Caption = MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeWrite;
            this.ultraToolbarsManager1.Tools["ButtonPrivilegeWrite"].SharedProps.ToolTipText = MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeWrite_ToolTip;

            // The tool keyed "ButtonPrivilegeLimited" uses the restricted privilege strings.
            this.ultraToolbarsManager1.Tools["ButtonPrivilegeLimited"].SharedProps.Caption = MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRestricted;
            this.ultraToolbarsManager1.Tools["ButtonPrivilegeLimited"].SharedProps.ToolTipText = MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRestricted_ToolTip;

            this.ultraToolbarsManager1.Tools["ButtonDelete"].SharedProps.Caption = MassivePrivilegesProjectForm_ultraToolBarManager_btnDelete;
            this.ultraToolbarsManager1.Tools["ButtonDelete"].SharedProps.ToolTipText = MassivePrivilegesProjectForm_ultraToolBarManager_btnDelete_ToolTip;

            // Both search buttons and both search labels are given the same string, so the two
            // search panels read the same.
            this.buttonSearchEmployees.Text = MassivePrivilegesProjectForm_btnPanelSearch;
            this.buttonSearchProjects.Text = MassivePrivilegesProjectForm_btnPanelSearch;
            this.labelSearchEmployee.Text = MassivePrivilegesProjectForm_btnPanelSearch;
            this.labelSearchProjects.Text = MassivePrivilegesProjectForm_btnPanelSearch;

            this.ultraToolbarsManager1.Tools["ButtonViewRead"].SharedProps.Caption = MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRead;
            this.ultraToolbarsManager1.Tools["ButtonViewWrite"].SharedProps.Caption = MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeWrite;
            this.ultraToolbarsManager1.Tools["ButtonViewRestricted"].SharedProps.Caption = MassivePrivilegesProjectForm_ultraToolBarManager_btnAddPrivilegeRestricted;
            this.ultraToolbarsManager1.Tools["ButtonViewAll"].SharedProps.Caption = "Todos";
            this.ultraToolbarsManager1.Tools["PopupMenuView"].SharedProps.Caption = MassivePrivilegesProjectForm_ultraToolBarManager_btnView;
            this.ultraToolbarsManager1.Tools["PopupMenuView"].SharedProps.ToolTipText = MassivePrivilegesProjectForm_ultraToolBarManager_btnView_ToolTip;
            // The View popup starts disabled. Nothing in this method or the constructor turns it
            // back on.
            this.ultraToolbarsManager1.Tools["PopupMenuView"].SharedProps.Enabled = false;
        }        
        #endregion I18N

        #region Events

        #region Employees

        /// <summary>
        /// Opens the employee search panel by cutting the tree to one table row so the panel can
        /// use the second row.
        /// </summary>
        private void neoUltraTreeEmployees_findClick(object sender, EventArgs e)
        {  
            this.tableLayoutPanel.SetRowSpan(this.neoUltraTreeEmployees, 1);
            this.panelSearchEmployess.Visible = true;
        }
        
        /// <summary>
        /// Reloads the employee tree between the wait-cursor calls. The root nodes are cleared
        /// first so the reload does not add a second copy of every node.
        /// </summary>
        private void neoUltraTreeEmployees_refreshClick(object sender, EventArgs e)
        {
            Program.IncWaitCursor();
            this.neoUltraTreeEmployees.RootNodes.Clear();
            LoadEmployessTree();
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Closes the employee search panel and gives the tree both table rows again, undoing
        /// neoUltraTreeEmployees_findClick.
        /// </summary>
        private void pictureBoxEmployees_Click(object sender, EventArgs e)
        {
            this.tableLayoutPanel.SetRowSpan(this.neoUltraTreeEmployees, 2);
            this.panelSearchEmployess.Visible = false;
        }

        /// <summary>
        /// Finds the next employee node whose text contains the search text, ignoring case and
        /// acute accents. Each click picks up after the previous match, using _indexLastFinded as
        /// the start of the scan.
        /// </summary>
        private void buttonSearchEmployees_Click(object sender, EventArgs e)
        {
            Log.Write("MassivePrivilegeProjectForm.buttonSearchEmployees_Click");            

            // The search text is lowercased and trimmed before matching. For example, " José "
            // becomes "josé" here and "jose" after the accent replacements below.
            string text = this.textBoxSearchEmployees.Text.ToLower().Trim();

            // An empty or all-blank entry shows a prompt and stops before the wait cursor is
            // raised, so no cursor call is left unbalanced.
            if (text == "")
            {
                NeoMessage.ShowInfo(Program.AppName, MassivePrivilegesProjectForm_str_EnterTextToSearch);
                return;
            }

            //ELIMINAR ACENTOS
            text = replace_a_Accents.Replace(text, "a");
            text = replace_e_Accents.Replace(text, "e");
            text = replace_i_Accents.Replace(text, "i");
            text = replace_o_Accents.Replace(text, "o");
            text = replace_u_Accents.Replace(text, "u");

            Program.IncWaitCursor();

            // The flat list is rebuilt on every click so it follows the tree's current contents.
            // Root nodes themselves are left out; only their children and what AddRecursive adds
            // for the deeper levels are included.
            _nodesList = new List<UltraTreeNode>();
            foreach (UltraTreeNode node in this.neoUltraTreeEmployees.RootNodes)
            {
                foreach (UltraTreeNode nodesecond in node.Nodes)
                {
                    _nodesList.Add(nodesecond);
                    AddRecursive(nodesecond.Nodes);
                }
            }

            bool Finded = false;
            string str;
            // The scan starts at _indexLastFinded, not 0. If the tree changes between clicks, the
            // stored index points into the newly built list.
            for (int i = _indexLastFinded; i < _nodesList.Count; i++)
            {
                UltraTreeNode unode = _nodesList[i];
                str = unode.Text.ToLower();

                //ELIMINAR ACENTOS
                str = replace_a_Accents.Replace(str, "a");
                // Node text gets the same lowercasing and accent replacement as the search text,
                // so "José" in a node matches a search for "jose".
                str = replace_e_Accents.Replace(str, "e");
                str = replace_i_Accents.Replace(str, "i");
                str = replace_o_Accents.Replace(str, "o");
                str = replace_u_Accents.Replace(str, "u");

                // This is a substring test. "jo" matches both "José" and "Jorge", and successive
                // clicks visit them in list order.
                if (str.Contains(text))
                {
                    // The selection is cleared so that only the matched node ends up selected.
                    this.neoUltraTreeEmployees.SelectedNodes.Clear();
                    unode.Selected = true;
                    // The parent always exists because only children of root nodes and their
                    // descendants are in the list. The grandparent is expanded only when there is
                    // one.
                    unode.Parent.Expanded = true;
                    if (unode.Parent.Parent != null) unode.Parent.Parent.Expanded = true;
                    // The next click resumes one past this match. For example, a match at index 4
                    // stores 5.
                    _indexLastFinded = i + 1;
                    unode.BringIntoView();
                    Finded = true;
                    break;
                }
            }

            // When nothing is found, whether or not there was an earlier match, the user is told
            // there are no more matches and the index returns to 0, so the next click scans from
            // the start.
            if ( !Finded && _indexLastFinded == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, MassivePrivilegesProjectForm_str_NoMoreMatchesFound);
                _indexLastFinded = 0;
            }
            else if (!Finded)
            {
                NeoMessage.ShowInfo(Program.AppName, MassivePrivilegesProjectForm_str_NoMoreMatchesFound);
                _indexLastFinded = 0;
            }
            // This matches the IncWaitCursor above on every path that reaches it.
            Program.DecWaitCursor();
        }

        // Evento acceder al maestro del empleado
        private void neoUltraTreeEmployees_nodeDoubleClick(object sender, NodeEventArgs e)
        {
            // The wait cursor is raised here. Each exit below, including the early return, must
            // lower it once.
            UltraTreeNode node = e.TreeNode;
            Program.IncWaitCursor();

            //Hace un split del tipo de nodo. Puede ser que sea de Empleado Activo o de Empleado Externo
            String[] splits = node.Key.ToString().Split('|');
            // Node keys have the form "TYPE|ID". Only "EXT" and "ACT" keys are handled. For
            // example, "ACT|42" selects employee 42, and any other type does nothing beyond the
            // cursor calls.
            String typeNode = splits[0];

            if (typeNode.Equals("EXT") ||
                typeNode.Equals("ACT"))
            {
                //Guarda el ID del empleado en cuestión seleccionado
                int id = Convert.ToInt32(node.Key.ToString().Split('|')[1]);

                // The employee is loaded inside its own NHSession, which is disposed right after
                // the Load call.
                Orh_Emp_Employee emp;
                using (NHSession session = new NHSession())
                    emp = new Orh_Emp_EmployeeDao().Load(id);

                //Recorre los forms activos y verifica si este ya ha sido abierto anteriormente.
                bool empPage = false;
                // The tag identifies the per-employee form. Employee 42 gives
                // "ProjectEmployeeForm-42", and the check below uses it to find a form that is
                // already open.
                String searchTag = "ProjectEmployeeForm-" + emp.ID;

                // The cast assumes this form's MDI parent is an MDIMain, whose tabbed MDI manager
                // is used to move tabs.
                MDIMain mdiMain = (MDIMain)this.ParentForm;

                // Each MDI child's Tag is compared with searchTag. The first match has its tab
                // moved right after this form's tab and is activated, and no new form is created.
                foreach (Form activeForm in this.ParentForm.MdiChildren)
                {
                    if (activeForm.Tag.ToString() == searchTag)
                    {
                        var tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(activeForm);
                        tab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                        activeForm.Activate();
                        empPage = true;
                        break;
                    }
                }

                if (!empPage)
                {
                    // When MDIMain reports the tab limit is reached, nothing is opened. The wait
                    // cursor is lowered before the early return so the cursor count stays
                    // balanced.
                    if (mdiMain.MaxTabsOpenedReached())
                    {
                        Program.DecWaitCursor();
                        return;
                    }
                    // The new employee form becomes a maximized MDI child titled "Surname, Name"
                    // and is tagged so a later double-click on the same employee finds it instead
                    // of opening another.
                    ProjectEmployeeForm nrhem = new ProjectEmployeeForm(emp);

                    nrhem.MdiParent = this.ParentForm;
                    nrhem.WindowState = FormWindowState.Maximized;
                    nrhem.Text = emp.Surname + ", " + emp.Name;
                    nrhem.Tag = searchTag;
                    nrhem.Show();                  
             
                    // After Show, the new form's tab is found and moved right after this form's
                    // tab, the same placement used for an existing form above.
                    var tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(nrhem);
                    tab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                }
            }
            Program.DecWaitCursor();
        }
        #endregion Employees

        #region Projects
        /// <summary>
        /// Opens the project search panel by cutting the project tree to one table row, the same
        /// way the employee side works.
        /// </summary>
        private void neoUltraTreeProjects_findClick(object sender, EventArgs e)
        {
            this.tableLayoutPanel.SetRowSpan(this.neoUltraTreeProjects, 1);
            this.panelSearchProjects.Visible = true;
        }

        /// <summary>
        /// Reloads the project tree, clearing its root nodes first so the reload does not leave
        /// duplicate nodes.
        /// </summary>
        private void neoUltraTreeProjects_refreshClick(object sender, EventArgs e)
        {
            Program.IncWaitCursor();
            this.neoUltraTreeProjects.RootNodes.Clear();
            LoadProjectsTree();
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Hides the project search panel and gives the project tree both table rows again.
        /// </summary>
        private void pictureBoxProjects_Click(object sender, EventArgs e)
        {
            this.tableLayoutPanel.SetRowSpan(this.neoUltraTreeProjects, 2);
            this.panelSearchProjects.Visible = false;
        }
        #endregion Projects
        #endregion
    }
}
