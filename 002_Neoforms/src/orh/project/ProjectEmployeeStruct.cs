/*
 * Builds an employee explorer window: a tree whose root node names one employee status with its
 * count, a grid beside it, and a toolbar whose buttons are shown or hidden for that status. Both
 * constructors follow the same order: designer setup, labels, localized texts, admin items, then
 * the root node, then the views list, then RefreshTree, then expanding and selecting the root. The
 * parameterless constructor always opens the 'A' status. The other one picks the root caption,
 * icon and toolbar layout from the status it is given. After that, two system options loaded
 * through NHSession can still hide the notify and new buttons. The progress bar moves forward at
 * fixed fractions between the steps.
 */
using System;
using System.Data;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using integradbaccess;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System.Data.SqlClient;
using Neo.forms.orh.project;
using SelectType = Infragistics.Win.UltraWinTree.SelectType;

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeStruct : System.Windows.Forms.Form
    {
        #region Constants
        /// <summary>
        /// Numeric identifiers for the six employee views, in this order: active, historical,
        /// external, external historical, potential, all historical.
        /// </summary>
        const int VIEW_ACTIVE_EMPLOYEES = 0;
        const int VIEW_HISTORICAL_EMPLOYEES = 1;
        const int VIEW_EXTERNAL_EMPLOYEES = 2;
        const int VIEW_EXTERNAL_HISTORICAL_EMPLOYEES = 3;
        const int VIEW_POTENTIAL_EMPLOYEES = 4;
        const int VIEW_ALL_HISTORICAL = 5;

        //Status
        const char STATUS_ALL_HISTORICAL = 'Z'; //Subset of historical to choose 'Z'
        /// <summary>
        /// Used as both the key and the Tag of the single root node that each constructor adds.
        /// </summary>
        const string TAG_ROOT = "ROOT";
        const string TAG_LETTER = "LETTER";
        const string TAB_MODIFIED_MARK = "* ";
        #endregion Constants

        #region Language
        System.Resources.ResourceManager rm;
        /// <summary>
        /// Localized texts for captions, tooltips, report headings and messages. In the
        /// constructors, only the five status labels are read, and each becomes the root caption
        /// followed by the employee count.
        /// </summary>
        private string ProjectEmployeeStruct_lbl_active;
        private string ProjectEmployeeStruct_lbl_historical;
        private string ProjectEmployeeStruct_lbl_external;
        private string ProjectEmployeeStruct_lbl_external_historical;
        private string ProjectEmployeeStruct_lbl_potential;
        private string ProjectEmployeeStruct_explorerToolbar_btnNewActiveEmployee_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnNewExternalEmployee_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnNew_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnItemActions_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnDelete_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnEdit_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnSendMail_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnChangeEmployeesStatus_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnChangeStatusA_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnChangeStatusH_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnChangeStatusP_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnChangeStatusX_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnChangeStatusY_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_lblViews_Caption;
        private string ProjectEmployeeStruct_explorerToolbar_btnNew_ToolTip;
        private string ProjectEmployeeStruct_explorerToolbar_btnDelete_ToolTip;
        private string ProjectEmployeeStruct_explorerToolbar_btnEdit_ToolTip;
        private string ProjectEmployeeStruct_explorerToolbar_btnMail_ToolTip;
        private string ProjectEmployeeStruct_explorerToolbar_btnChangeStatus_ToolTip;
        private string ProjectEmployeeStruct_str_strEnterTextToSearch;
        private string ProjectEmployeeStruct_btn_btnSearch;
        private string ProjectEmployeeStruct_btn_btnSearch_ToolTip;
        private string ProjectEmployeeStruct_report_strGeneralInfo;
        private string ProjectEmployeeStruct_report_strName;
        private string ProjectEmployeeStruct_report_strSurname;
        private string ProjectEmployeeStruct_report_strCode;
        private string ProjectEmployeeStruct_report_strWorkCenter;
        private string ProjectEmployeeStruct_report_strBirthDate;
        private string ProjectEmployeeStruct_report_strCardID;
        private string ProjectEmployeeStruct_report_strProfessionalContact;
        private string ProjectEmployeeStruct_report_strWorkPhone;
        private string ProjectEmployeeStruct_report_strWorkEmail;
        private string ProjectEmployeeStruct_report_strProfessionalData;
        private string ProjectEmployeeStruct_report_strInternalCategory;
        private string ProjectEmployeeStruct_report_strCostCenter;
        private string ProjectEmployeeStruct_report2_AcademicTrainings;
        private string ProjectEmployeeStruct_report2_InterestAreas;
        private string ProjectEmployeeStruct_report2_Biography;
        private string ProjectEmployeeStruct_report2_SelectedPublications;
        private string ProjectEmployeeStruct_report2_Contact;
        private string ProjectEmployeeStruct_report2_Mobile;
        private string ProjectEmployeeStruct_report2_Fax;
        private string ProjectEmployeeStruct_report2_EmployeePicture;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnCardID;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnBirthDate;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnGender;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_0;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_1;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_2;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_3;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_4;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_6;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_7;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_8;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnIntCat;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_lblMale;
        private string ProjectEmployeeStruct_neoDG_neoUltraGrid1_lblFemale;
        private string ProjectEmployeeStruct_str_strNoMatchesFound;
        private string ProjectEmployeeStruct_str_strNoMoreMatchesFound;
        private string ProjectEmployeeStruct_explorerToolbar_MessageNoItemsSelected;
        private string ProjectEmployeeStruct_explorerToolbar_MessageSuccessfulOperation;
        private string ProjectEmployeeStruct_explorerToolbar_MessageOneItemSelectedToDelete;
        private string ProjectEmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete;
        private string ProjectEmployeeStruct_explorerToolbar_CloseOpenedEmployeeForms;
        private string ProjectEmployeeStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus;
        private string ProjectEmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus;
        private string ProjectEmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromJobs;
        private string ProjectEmployeeStruct_lbl_lblNewEmployee;
        private string ProjectEmployeeStruct_str_strNewEmployeeFormAlreadyOpened;
        private string ProjectEmployeeStruct_lbl_lblNewActiveEmployee;
        private string ProjectEmployeeStruct_lbl_lblNewExternalEmployee;
        private string ProjectEmployeeStruct_str_strNewEmployeeActiveFormAlreadyOpened;
        private string ProjectEmployeeStruct_str_strNewEmployeeExternalFormAlreadyOpened;
        private string ProjectEmployeeStruct_str_strQuestionSendToSecretarysOffice;
        private string ProjectEmployeeStruct_str_strNotificationAlreadySent;
        private string ProjectEmployeeStruct_str_strUnableToCreateUser;
        private string ProjectEmployeeStruct_str_strUserCreated;
        private string ProjectEmployeeStruct_str_strErrorCreatingUser;
        private string ProjectEmployeeStruct_str_strNotificationSent;
        private string ProjectEmployeeStruct_str_strErrorSendingNotification;
        private string ProjectEmployeeStruct_str_strProjectsInvolved;
        private string ProjectEmployeeStruct_str_strProposal;
        private string ProjectEmployeeStruct_str_strPendingRevision;
        private string ProjectEmployeeStruct_str_strRevision;
        private string ProjectEmployeeStruct_str_strPendingApproval;
        private string ProjectEmployeeStruct_str_strPendingStart;
        private string ProjectEmployeeStruct_str_strExecution;
        private string ProjectEmployeeStruct_str_strClosingRevision;
        private string ProjectEmployeeStruct_str_strClosing;
        private string ProjectEmployeeStruct_str_strUnknown;
        private string ProjectEmployeeStruct_str_strCode;
        private string ProjectEmployeeStruct_str_strShortName;
        private string ProjectEmployeeStruct_str_strState;
        private string ProjectEmployeeStruct_str_strNotInvolvedInProjects;
        private string ProjectEmployeeStruct_str_strNotifyToSecreatrysOffice;
        private string ProjectEmployeeStruct_str_strLoginAlreadyUsed;
        private string ProjectEmployeeStruct_str_strHistorical;
        private string ProjectEmployeeStruct_str_strEmpDontHaveShortCV;
        #endregion Language

        #region Attributes
        /// <summary>
        /// Status code of the list being shown. The second constructor has branches for 'A', 'H',
        /// 'P', 'X' and 'Y', and each branch sets its own caption, icon and toolbar buttons.
        /// </summary>
        private char _selectedStatus = 'A';
        private int _selectedView;
        private DataTable _employeeTable;
        private List<UltraTreeNode> _nodesList = new List<UltraTreeNode>();
        private bool _userClickedOnList = false;
        private bool _changingNodes = false;
        private int _indexToFind;
        /// <summary>
        /// Loaded in each constructor. The notify-new-user button stays visible only when this
        /// option exists and its value is not null or empty.
        /// </summary>
        private Gen_SystemOption _academicSecretaryMail;
        private DataTable _admItemTable;

        /// <summary>
        /// Each pattern matches one lowercase vowel with an acute accent. RegexOptions.Compiled
        /// builds each pattern once, when the form instance is created.
        /// </summary>
        Regex replace_a_Accents = new Regex("[á]", RegexOptions.Compiled);
        Regex replace_e_Accents = new Regex("[é]", RegexOptions.Compiled);
        Regex replace_i_Accents = new Regex("[í]", RegexOptions.Compiled);
        Regex replace_o_Accents = new Regex("[ó]", RegexOptions.Compiled);
        Regex replace_u_Accents = new Regex("[ú]", RegexOptions.Compiled);
        #endregion Attributes

        #region Controls
        /// <summary>
        /// Designer container for the components that the form's designer code creates.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the explorerTree and explorerGrid controls that the constructors set up.
        /// </summary>
        private ZalnoTra.NeoUltraExplorer employeeExplorer;
        private System.Windows.Forms.ToolStripSeparator separator2;
        private System.Windows.Forms.ToolStripMenuItem btnChangeStatus;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        /// <summary>
        /// Its tools are looked up by string key, for example "btnChangeStatusH", "btnDelete",
        /// "btnNew" and "btnNotifyNewUser". A key the toolbar does not define would fail at the
        /// lookup.
        /// </summary>
        private UltraToolbarsManager explorerToolbar;
        private UltraToolbarsDockArea _ProjectEmployeeStruct_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _ProjectEmployeeStruct_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _ProjectEmployeeStruct_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRigthClick;
        private System.Windows.Forms.ToolStripMenuItem contextMenuBtnEdit;
        private System.Windows.Forms.ToolStripMenuItem contextMenuBtnSendMail;
        #endregion Controls

        #region Overriden methods
        /// <summary>
        /// Opens the active ('A') employee list. The root is captioned with the active label and
        /// the count for 'A', and the only status-change button shown is the one to historical
        /// ('H').
        /// </summary>
        public ProjectEmployeeStruct()
        {
            integradbaccess.util.Log.Write("ProjectEmployeeStruct.ProjectEmployeeStruct", integradbaccess.util.Log.DEBUG);

            // Set again here even though the field already starts as 'A', so the count and
            // captions below always use 'A'.
            _selectedStatus = 'A';
      
            // The progress bar is advanced at fixed fractions (0.2, 0.4, 0.5 and so on) as each
            // setup step finishes, and it ends at 1.
            Program.SetProgressBarValue(0.20);
            // Must run first, because every following line uses the tree, grid and toolbar that
            // this call creates.
            InitializeComponent();
            Program.SetProgressBarValue(0.40);
            InitializeLabels();
            Program.SetProgressBarValue(0.50);
            LoadI18N();
            LoadAdmItems();
            // Column widths are not recalculated automatically, so the grid keeps whatever widths
            // are set on it.
            employeeExplorer.explorerGrid.AutoResizeColumns = false;
            Program.SetProgressBarValue(0.60);
            Program.SetProgressBarValue(0.70);
            // Single selection of one node at a time. The root node is selected at the end of the
            // constructor.
            employeeExplorer.explorerTree.SelectionType = SelectType.Single;
            employeeExplorer.explorerTree.SelectionBehaviour = SelectionBehavior.OneNode;
            int employees = 0;
            // This count is used only in the root caption below.
            employees = getNumEmployeesByStatus(_selectedStatus);
            this.Icon = Neo.Properties.Resources._16_EMPLOYEES_ICO;
            employeeExplorer.explorerTree.RootNodes.Clear();
            // The caption is the label plus the count in parentheses. With a label "Active" and 12
            // employees, it reads "Active (12)".
            employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, ProjectEmployeeStruct_lbl_active+" ("+employees+")").Tag = TAG_ROOT;
            employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Neo.Properties.Resources._16_FOLDER_USER_GREEN);
            // Once the root stands: selecting a view rebuilds the tree under it.
            LoadViewsList();
            // Active layout: of the status-change buttons, only the move-to-historical button is
            // shown, and delete is hidden.
            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
            explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
            explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
            explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
            explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
            // The root is drawn in bold with extra spacing above it.
            employeeExplorer.explorerTree.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            employeeExplorer.explorerTree.RootNodes[0].Override.NodeSpacingBefore = 2;
            // Called only after the root node exists and the views list is loaded, because the
            // tree is filled under that root.
            RefreshTree();
            
            // Expands and selects the root after the refresh, so the first level of the list is
            // visible when the form opens.
            ExpandTreeNode(employeeExplorer.explorerTree.RootNodes[0]);
            employeeExplorer.explorerTree.RootNodes[0].Expanded = true;
            employeeExplorer.explorerTree.RootNodes[0].Selected = true;
            
            Gen_SystemOption _prjAllowAddNewEmployee;
            // Both system options are read inside one NHSession using-block, which is disposed as
            // soon as the two values are loaded.
            using (NHSession session = new NHSession())
            {
                _academicSecretaryMail = new Gen_SystemOptionDao().Load("WEB_CFG_ACADEMICSECRETARYEMAIL");
                _prjAllowAddNewEmployee = new Gen_SystemOptionDao().Load("WEB_CFG_PRJALLOWADDNEWEMPLOYEE");
            }
            
            // A missing option and an empty value are handled the same way: the notify-new-user
            // button is hidden.
            if (_academicSecretaryMail == null)
            {
                explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
            }
            else if (string.IsNullOrEmpty(_academicSecretaryMail.Value))
            {
                explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
            }
            // The new button is hidden only when the option exists and its value is exactly "N".
            // With no option, or any other value, the button keeps its designer visibility.
            if (_prjAllowAddNewEmployee != null)
            {
                if (_prjAllowAddNewEmployee.Value == "N")
                {
                    explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
                }
            }
            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(1);
            // The filter tab is hidden last, after the tree has been built.
            employeeExplorer.FilterTabVisible = false;
        }

        /// <summary>
        /// Opens the list for the given status. Its steps match the parameterless constructor,
        /// except that the caption, icon and toolbar come from the status branch below. The
        /// system-option checks run only after the branches.
        /// </summary>
        public ProjectEmployeeStruct(char newStatus)
        {
            integradbaccess.util.Log.Write("ProjectEmployeeStruct.ProjectEmployeeStruct; newStatus=" + newStatus, integradbaccess.util.Log.DEBUG);

            // Stored before InitializeComponent, so the count and the branches below both read the
            // requested status.
            _selectedStatus = newStatus;
            
            Program.SetProgressBarValue(0.20);
            InitializeComponent();
            Program.SetProgressBarValue(0.40);
            InitializeLabels();
            Program.SetProgressBarValue(0.50);
            LoadI18N();
            LoadAdmItems();
            employeeExplorer.explorerGrid.AutoResizeColumns = false;
            this.Icon = Neo.Properties.Resources._16_EMPLOYEES_ICO;
            Program.SetProgressBarValue(0.60);
            Program.SetProgressBarValue(0.70);
            employeeExplorer.explorerTree.SelectionType = SelectType.Single;
            employeeExplorer.explorerTree.SelectionBehaviour = SelectionBehavior.OneNode;
            
            int employees = 0;
            using (NHSession session = new NHSession())
            {
                // The count is read inside its own NHSession using-block, which is disposed right
                // after.
                employees = getNumEmployeesByStatus(_selectedStatus);
            }
            
            // Active: only the move-to-historical button is shown, and the notify button is turned
            // on here. The system-option check further down can hide it again.
            if (_selectedStatus == 'A')
            {
                employeeExplorer.explorerTree.RootNodes.Clear();
                employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, ProjectEmployeeStruct_lbl_active + " (" + employees + ")").Tag = TAG_ROOT;
                employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Neo.Properties.Resources._16_FOLDER_USER_GREEN);
                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = true;

            }
            else if (_selectedStatus == 'H')
            {
                // Historical: only the reactivate ('A') button is shown, delete is offered, and
                // new and notify are hidden.
                employeeExplorer.explorerTree.RootNodes.Clear();
                employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, ProjectEmployeeStruct_lbl_historical + " (" + employees + ")").Tag = TAG_ROOT;
                employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Neo.Properties.Resources._16_FOLDER_USER_RED);
                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
            }
            else if (_selectedStatus == 'P')
            {
                // Potential: the window icon also turns orange. Both reactivate ('A') and
                // move-to-external ('X') are shown, and the item-actions button is made visible
                // and enabled.
                this.Icon = Neo.Properties.Resources._16_FOLDER_USER_ORANGE_ICO;
                employeeExplorer.explorerTree.RootNodes.Clear();
                employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT,  ProjectEmployeeStruct_lbl_potential +" ("+employees+")").Tag = TAG_ROOT;
                employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Neo.Properties.Resources._16_FOLDER_USER_ORANGE);
                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
                explorerToolbar.Tools["cmbViews"].SharedProps.Visible = false;
                explorerToolbar.Tools["lblViews"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnItemActions"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
                explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
            }
            else if (_selectedStatus == 'X')
            {
                // External: reactivate ('A') and move-to-external-historical ('Y') are shown,
                // delete is hidden, and notify is turned on.
                employeeExplorer.explorerTree.RootNodes.Clear();
                employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, ProjectEmployeeStruct_lbl_external + " ("+employees+")").Tag = TAG_ROOT;
                employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Neo.Properties.Resources._16_FOLDER_USER_BLUE);
                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = true;
            }
            else if(_selectedStatus == 'Y')
            {
                // External historical: only move-to-external ('X') is shown, delete is offered,
                // and new and notify are hidden. Note that it reuses the orange folder image that
                // potential uses.
                employeeExplorer.explorerTree.RootNodes.Clear();
                employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, ProjectEmployeeStruct_lbl_external_historical + " ("+employees+")").Tag = TAG_ROOT;
                employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Neo.Properties.Resources._16_FOLDER_USER_ORANGE);
                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
            }
            // The potential list is shown without the views selector (its combo and label are
            // hidden above), so the views list is not loaded for 'P'. Loaded once the root node
            // stands, as selecting a view rebuilds the tree under it.
            if(_selectedStatus!='P') LoadViewsList();
            
            // Runs after the branches on purpose. The 'A' and 'X' branches set the notify button
            // visible, and this check has to be able to hide it again when the option is missing
            // or empty.
            using (NHSession session = new NHSession())
            {
                _academicSecretaryMail = new Gen_SystemOptionDao().Load("WEB_CFG_ACADEMICSECRETARYEMAIL");
                if (_academicSecretaryMail == null)
                {
                    explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
                }
                else if (string.IsNullOrEmpty(_academicSecretaryMail.Value))
                {
                    explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Visible = false;
                }
            }
           
            
            // The styling is applied after the branches because each branch clears the root nodes
            // and adds a new root.
            employeeExplorer.explorerTree.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            employeeExplorer.explorerTree.RootNodes[0].Override.NodeSpacingBefore = 2;

            // The tree is filled only after the root and the toolbar for this status are ready.
            RefreshTree();
            
            ExpandTreeNode(employeeExplorer.explorerTree.RootNodes[0]);
            employeeExplorer.explorerTree.RootNodes[0].Expanded = true;
            employeeExplorer.explorerTree.RootNodes[0].Selected = true;
          
            Program.SetProgressBarValue(0.90);
            // Checked after the branches as well. A value of "N" hides the new button for any
            // status, including 'A' and 'X', where no branch hides it.
            Gen_SystemOption _prjAllowAddNewEmployee;
            using (NHSession session = new NHSession())
            {
                _prjAllowAddNewEmployee = new Gen_SystemOptionDao().Load("WEB_CFG_PRJALLOWADDNEWEMPLOYEE");
            }
            if (_prjAllowAddNewEmployee != null)
            {
                if (_prjAllowAddNewEmployee.Value == "N")
                {
                    explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
                }
            }
            Program.SetProgressBarValue(1);
            // The filter tab is hidden, as in the parameterless constructor.
            employeeExplorer.FilterTabVisible = false;
        }
        #endregion Overriden methods
    }
}
