/*
 * Shows the organisation chart as a diagram of EmployeeSymbol nodes, one per job holder or
 * vacancy, joined by parent-to-child links, and lets the user search, expand, print, export and
 * edit it. The constructors load labels, build the tree from the job, assignment and photo data
 * (CreateEmployeeTree, then LoadJobs level by level), fill collaborator counts
 * (CalculateCollaborators) and collapse all but the roots. A one-shot timer fits the zoom once the
 * form is shown. Context-menu handlers act on the node picked in contextMenuStrip1_Opening, write
 * through the DAOs inside NHSession scopes, then patch the diagram and the ancestors' counts
 * instead of reloading. _nodesRootList, the cached collections and the mouse position are state
 * shared across these handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using system = System;
using utils = NeoUtils;
using IntegraDBAccess.Core;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Printing;
using Neo;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.Misc;
using Garnerex.RaldaVo.Controls;


namespace Neo.forms.application.orgchart
{
    public partial class OrgChartForm : Form
    {
        #region "I18N"

        /* Labels */
        System.Resources.ResourceManager rm;

        /// <summary>
        /// Localised texts, filled by InitializeLabels from the "labels" resources;
        /// ResourceManager.GetString returns null for a key it does not hold, so a missing key
        /// leaves the field null.
        /// </summary>
        string OrgChartForm_str_MessageSelectedNodeWithoutParent;
        string OrgChartForm_str_MessageMustSelectNode;
        string OrgChartForm_str_MessageMustSelectOnlyOneNode;
        string OrgChartForm_str_MessageNotMoreMatchesFound;
        string OrgChartForm_ContextMenuStrip_btnShowEmployee;
        string OrgChartForm_ContextMenuStrip_btnShowJob;
        string OrgChartForm_ContextMenuStrip_btnAddChild;
        string OrgChartForm_ContextMenuStrip_btnAddSibling;

        string OrgChartForm_ContextMenuStrip_btnShowEmployee_Tooltip;
        string OrgChartForm_ContextMenuStrip_btnShowJob_Tooltip;
        string OrgChartForm_ContextMenuStrip_btnAddChild_Tooltip;
        string OrgChartForm_ContextMenuStrip_btnAddSibling_Tooltip;
        string OrgChartForm_Title;
        string OrgChartForm_btn_btnPrint;
        string OrgChartForm_btn_btnPrint_Tooltip;
        string OrgChartForm_btn_btnFind;
        string OrgChartForm_btn_btnFind_Tooltip;
        string OrgChartForm_ContextMenuStrip_btnExpandAll;
        string OrgChartForm_ContextMenuStrip_btnExpandAll_Tooltip;
        string OrgChartForm_ContextMenuStrip_btnCollapseAll;
        string OrgChartForm_ContextMenuStrip_btnCollapseAll_Tooltip;
        string OrgChartForm_Toolbar_btnExpandAllToolbar;
        string OrgChartForm_Toolbar_btnExpandAllToolbar_Tooltip;
        string OrgChartForm_Toolbar_btnCollapseAllToolbar;
        string OrgChartForm_Toolbar_btnCollapseAllToolbar_Tooltip;
        /// <summary>
        /// Shown on every node whose job has no open assignment, both for roots and for children
        /// built in LoadJobs.
        /// </summary>
        string OrgChartForm_str_VacancyText;
        string OrgChartForm_str_MessageErrorInsertingJob;
        string OrgChartForm_str_MessageErrorInsertingJobEmployees;
        string OrgChartForm_ContextMenuStrip_btnAddEmployee;
        string OrgChartForm_ContextMenuStrip_btnAddEmployee_Tooltip;
        string OrgChartForm_ContextMenuStrip_btnDetachEmployee;
        string OrgChartForm_ContextMenuStrip_btnDetachEmployee_Tooltip;
        string OrgChartForm_str_MessageNodeIsNotLeaf;
        string OrgChartForm_str_MessageCantAddChildrenToLeafNodeWithMoreEmployees;
        string OrgChartForm_str_MessageSelectedNodeVacancy;
        string OrgChartForm_ContextMenuStrip_btnReplaceEmployee;
        string OrgChartForm_ContextMenuStrip_btnReplaceEmployee_Tooltip;
        string OrgChartForm_str_MessageError;
        string OrgChartForm_ContextMenuStrip_btnDeleteEmployee;
        string OrgChartForm_ContextMenuStrip_btnDeleteEmployee_Tooltip;
        string OrgChartForm_ContextMenuStrip_btnCreateRoot;
        string OrgChartForm_ContextMenuStrip_btnCreateRoot_Tooltip;
        /// <summary>
        /// The second delete question holds the placeholders "$1" and "$2", which btnDelete_Click
        /// replaces with the job count and the employee count of the subtree.
        /// </summary>
        string OrgChartForm_str_QuestionSureToDelete1;
        string OrgChartForm_str_QuestionSureToDelete2;
        string OrgChartForm_Toolbar_btnRefresh;
        string OrgChartForm_Toolbar_btnRefresh_Tooltip;
        string OrgChartForm_Toolbar_btnExport;
        string OrgChartForm_Toolbar_btnExport_Tooltip;
        string OrgChartForm_str_MessageImageGeneratedOK;
        string OrgChartForm_btn_btnSimpleView_Tooltip;
        string OrgChartForm_btn_btnSimpleView;
        /// <summary>
        /// Holds a "$1" placeholder that the add-child, add-sibling and create-root handlers
        /// replace with the job limit read from the system options.
        /// </summary>
        string OrgChartForm_str_strMaxJobsReached;
        string OrgChartForm_lbl_lblNodeExpand_Tooltip;
        string OrgChartForm_lbl_lblNodeCollapse_Tooltip;
        string OrgChartForm_lbl_lblNodeDetails_Tooltip;
        string OrgChartForm_str_strTipTitle;
        string OrgChartForm_str_strTipText;
        string OrgChartForm_DesktopAlertCloseButtonUIElement_ToolTipText;
        string OrgChartForm_str_strFraudulentAttempt;

        /// <summary>
        /// Loads the assembly named "labels" and copies every needed string into the fields above;
        /// it must run before any code reads those fields, which LoadI18N ensures by calling it
        /// first.
        /// </summary>
        private void InitializeLabels()
        {
            // Load embedded resource - labels
            system.Reflection.Assembly assembly = system.Reflection.Assembly.Load("labels");
            // The base name "labels" must match the embedded resource inside that assembly, or
            // every GetString call fails.
            rm = new system.Resources.ResourceManager("labels", assembly);

            // A constructor never yields null, so this test always passes; the assignments below
            // rely on rm being built.
            if (rm != null)
            {
                OrgChartForm_str_MessageSelectedNodeWithoutParent = rm.GetString("OrgChartForm_str_MessageSelectedNodeWithoutParent");
                OrgChartForm_str_MessageMustSelectNode = rm.GetString("OrgChartForm_str_MessageMustSelectNode");
                OrgChartForm_str_MessageMustSelectOnlyOneNode = rm.GetString("OrgChartForm_str_MessageMustSelectOnlyOneNode");
                OrgChartForm_str_MessageNotMoreMatchesFound = rm.GetString("OrgChartForm_str_MessageNotMoreMatchesFound");
                OrgChartForm_ContextMenuStrip_btnShowEmployee = rm.GetString("OrgChartForm_ContextMenuStrip_btnShowEmployee");
                OrgChartForm_ContextMenuStrip_btnShowJob = rm.GetString("OrgChartForm_ContextMenuStrip_btnShowJob");
                OrgChartForm_ContextMenuStrip_btnAddChild = rm.GetString("OrgChartForm_ContextMenuStrip_btnAddChild");
                OrgChartForm_ContextMenuStrip_btnAddSibling = rm.GetString("OrgChartForm_ContextMenuStrip_btnAddSibling");
                OrgChartForm_ContextMenuStrip_btnShowEmployee_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnShowEmployee_Tooltip");
                OrgChartForm_ContextMenuStrip_btnShowJob_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnShowJob_Tooltip");
                OrgChartForm_ContextMenuStrip_btnAddChild_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnAddChild_Tooltip");
                OrgChartForm_ContextMenuStrip_btnAddSibling_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnAddSibling_Tooltip");
                OrgChartForm_Title = rm.GetString("OrgChartForm_Title");
                OrgChartForm_btn_btnPrint = rm.GetString("OrgChartForm_btn_btnPrint");
                OrgChartForm_btn_btnPrint_Tooltip = rm.GetString("OrgChartForm_btn_btnPrint_Tooltip");
                OrgChartForm_btn_btnFind = rm.GetString("OrgChartForm_btn_btnFind");
                OrgChartForm_btn_btnFind_Tooltip = rm.GetString("OrgChartForm_btn_btnFind_Tooltip");
                OrgChartForm_ContextMenuStrip_btnExpandAll = rm.GetString("OrgChartForm_ContextMenuStrip_btnExpandAll");
                OrgChartForm_ContextMenuStrip_btnExpandAll_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnExpandAll_Tooltip");
                OrgChartForm_ContextMenuStrip_btnCollapseAll = rm.GetString("OrgChartForm_ContextMenuStrip_btnCollapseAll");
                OrgChartForm_ContextMenuStrip_btnCollapseAll_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnCollapseAll_Tooltip");
                OrgChartForm_Toolbar_btnExpandAllToolbar = rm.GetString("OrgChartForm_Toolbar_btnExpandAllToolbar");
                OrgChartForm_Toolbar_btnExpandAllToolbar_Tooltip = rm.GetString("OrgChartForm_Toolbar_btnExpandAllToolbar_Tooltip");
                OrgChartForm_Toolbar_btnCollapseAllToolbar = rm.GetString("OrgChartForm_Toolbar_btnCollapseAllToolbar");
                OrgChartForm_Toolbar_btnCollapseAllToolbar_Tooltip = rm.GetString("OrgChartForm_Toolbar_btnCollapseAllToolbar_Tooltip");
                OrgChartForm_str_VacancyText = rm.GetString("OrgChartForm_str_VacancyText");
                OrgChartForm_str_MessageErrorInsertingJob = rm.GetString("OrgChartForm_str_MessageErrorInsertingJob");
                OrgChartForm_str_MessageErrorInsertingJobEmployees = rm.GetString("OrgChartForm_str_MessageErrorInsertingJobEmployees");
                OrgChartForm_ContextMenuStrip_btnAddEmployee = rm.GetString("OrgChartForm_ContextMenuStrip_btnAddEmployee");
                OrgChartForm_ContextMenuStrip_btnAddEmployee_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnAddEmployee_Tooltip");
                OrgChartForm_ContextMenuStrip_btnDetachEmployee = rm.GetString("OrgChartForm_ContextMenuStrip_btnDetachEmployee");
                OrgChartForm_ContextMenuStrip_btnDetachEmployee_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnDetachEmployee_Tooltip");
                OrgChartForm_str_MessageNodeIsNotLeaf = rm.GetString("OrgChartForm_str_MessageNodeIsNotLeaf");
                OrgChartForm_str_MessageCantAddChildrenToLeafNodeWithMoreEmployees = rm.GetString("OrgChartForm_str_MessageCantAddChildrenToLeafNodeWithMoreEmployees");
                OrgChartForm_str_MessageSelectedNodeVacancy = rm.GetString("OrgChartForm_str_MessageSelectedNodeVacancy");
                OrgChartForm_ContextMenuStrip_btnReplaceEmployee = rm.GetString("OrgChartForm_ContextMenuStrip_btnReplaceEmployee");
                OrgChartForm_ContextMenuStrip_btnReplaceEmployee_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnReplaceEmployee_Tooltip");
                OrgChartForm_str_MessageError = rm.GetString("OrgChartForm_str_MessageError");
                OrgChartForm_ContextMenuStrip_btnDeleteEmployee = rm.GetString("OrgChartForm_ContextMenuStrip_btnDeleteEmployee");
                OrgChartForm_ContextMenuStrip_btnDeleteEmployee_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnDeleteEmployee_Tooltip");
                OrgChartForm_ContextMenuStrip_btnCreateRoot = rm.GetString("OrgChartForm_ContextMenuStrip_btnCreateRoot");
                OrgChartForm_ContextMenuStrip_btnCreateRoot_Tooltip = rm.GetString("OrgChartForm_ContextMenuStrip_btnCreateRoot_Tooltip");
                OrgChartForm_str_QuestionSureToDelete1 = rm.GetString("OrgChartForm_str_QuestionSureToDelete1");
                OrgChartForm_str_QuestionSureToDelete2 = rm.GetString("OrgChartForm_str_QuestionSureToDelete2");
                OrgChartForm_Toolbar_btnRefresh = rm.GetString("OrgChartForm_Toolbar_btnRefresh");
                OrgChartForm_Toolbar_btnRefresh_Tooltip = rm.GetString("OrgChartForm_Toolbar_btnRefresh_Tooltip");
                OrgChartForm_Toolbar_btnExport = rm.GetString("OrgChartForm_Toolbar_btnExport");
                OrgChartForm_Toolbar_btnExport_Tooltip = rm.GetString("OrgChartForm_Toolbar_btnExport_Tooltip");
                OrgChartForm_str_MessageImageGeneratedOK = rm.GetString("OrgChartForm_str_MessageImageGeneratedOK");
                OrgChartForm_btn_btnSimpleView_Tooltip = rm.GetString("OrgChartForm_btn_btnSimpleView_Tooltip");
                OrgChartForm_btn_btnSimpleView = rm.GetString("OrgChartForm_btn_btnSimpleView");
                OrgChartForm_str_strMaxJobsReached = rm.GetString("OrgChartForm_str_strMaxJobsReached");
                OrgChartForm_lbl_lblNodeExpand_Tooltip = rm.GetString("OrgChartForm_lbl_lblNodeExpand_Tooltip");
                OrgChartForm_lbl_lblNodeCollapse_Tooltip = rm.GetString("OrgChartForm_lbl_lblNodeCollapse_Tooltip");
                OrgChartForm_lbl_lblNodeDetails_Tooltip = rm.GetString("OrgChartForm_lbl_lblNodeDetails_Tooltip");
                OrgChartForm_str_strTipTitle = rm.GetString("OrgChartForm_str_strTipTitle");
                OrgChartForm_str_strTipText = rm.GetString("OrgChartForm_str_strTipText");
                OrgChartForm_DesktopAlertCloseButtonUIElement_ToolTipText = rm.GetString("OrgChartForm_DesktopAlertCloseButtonUIElement_ToolTipText");
                OrgChartForm_str_strFraudulentAttempt = rm.GetString("OrgChartForm_str_strFraudulentAttempt");
            }
        }

        /// <summary>
        /// Applies the loaded texts to the form title, the context menu and the toolbar. Both
        /// constructors call it right after InitializeComponent, because it looks controls up by
        /// the names the designer gives them.
        /// </summary>
        private void LoadI18N()
        {
            InitializeLabels();

            this.Text = OrgChartForm_Title;
            // Items["..."] finds a menu item by its Name property, so renaming an item in the
            // designer without changing these keys makes the lookup return null and throws here.
            this.contextMenuStrip1.Items["btnShowEmployee"].Text = OrgChartForm_ContextMenuStrip_btnShowEmployee;
            this.contextMenuStrip1.Items["btnShowEmployee"].ToolTipText = OrgChartForm_ContextMenuStrip_btnShowEmployee_Tooltip;
            this.contextMenuStrip1.Items["btnShowJob"].Text = OrgChartForm_ContextMenuStrip_btnShowJob;
            this.contextMenuStrip1.Items["btnShowJob"].ToolTipText = OrgChartForm_ContextMenuStrip_btnShowJob_Tooltip;
            this.contextMenuStrip1.Items["btnAddChild"].Text = OrgChartForm_ContextMenuStrip_btnAddChild;
            this.contextMenuStrip1.Items["btnAddChild"].ToolTipText = OrgChartForm_ContextMenuStrip_btnAddChild_Tooltip;
            this.contextMenuStrip1.Items["btnAddSibling"].Text = OrgChartForm_ContextMenuStrip_btnAddSibling;
            this.contextMenuStrip1.Items["btnAddSibling"].ToolTipText = OrgChartForm_ContextMenuStrip_btnAddSibling_Tooltip;
            this.contextMenuStrip1.Items["btnExpandAll"].Text = OrgChartForm_ContextMenuStrip_btnExpandAll;
            this.contextMenuStrip1.Items["btnExpandAll"].ToolTipText = OrgChartForm_ContextMenuStrip_btnExpandAll_Tooltip;
            this.contextMenuStrip1.Items["btnCollapseAll"].Text = OrgChartForm_ContextMenuStrip_btnCollapseAll;
            this.contextMenuStrip1.Items["btnCollapseAll"].ToolTipText = OrgChartForm_ContextMenuStrip_btnCollapseAll_Tooltip;
            // The attach item takes the AddEmployee texts, not texts named after the item.
            this.contextMenuStrip1.Items["btnAtachEmployee"].Text = OrgChartForm_ContextMenuStrip_btnAddEmployee;
            this.contextMenuStrip1.Items["btnAtachEmployee"].ToolTipText = OrgChartForm_ContextMenuStrip_btnAddEmployee_Tooltip;
            this.contextMenuStrip1.Items["btnDetachEmployee"].Text = OrgChartForm_ContextMenuStrip_btnDetachEmployee;
            this.contextMenuStrip1.Items["btnDetachEmployee"].ToolTipText = OrgChartForm_ContextMenuStrip_btnDetachEmployee_Tooltip;
            this.contextMenuStrip1.Items["btnReplaceEmployee"].Text = OrgChartForm_ContextMenuStrip_btnReplaceEmployee;
            this.contextMenuStrip1.Items["btnReplaceEmployee"].ToolTipText = OrgChartForm_ContextMenuStrip_btnReplaceEmployee_Tooltip;
            this.contextMenuStrip1.Items["btnDelete"].Text = OrgChartForm_ContextMenuStrip_btnDeleteEmployee;
            this.contextMenuStrip1.Items["btnDelete"].ToolTipText = OrgChartForm_ContextMenuStrip_btnDeleteEmployee_Tooltip;
            this.contextMenuStrip1.Items["btnCreateRoot"].Text = OrgChartForm_ContextMenuStrip_btnCreateRoot;
            this.contextMenuStrip1.Items["btnCreateRoot"].ToolTipText = OrgChartForm_ContextMenuStrip_btnCreateRoot_Tooltip;
            this.btnExpandAllToolbar.Text = OrgChartForm_Toolbar_btnExpandAllToolbar;
            this.btnExpandAllToolbar.ToolTipText = OrgChartForm_Toolbar_btnExpandAllToolbar_Tooltip;
            this.btnCollapseAllToolbar.Text = OrgChartForm_Toolbar_btnCollapseAllToolbar;
            this.btnCollapseAllToolbar.ToolTipText = OrgChartForm_Toolbar_btnCollapseAllToolbar_Tooltip;
            this.btnPrint.Text = OrgChartForm_btn_btnPrint;
            this.btnPrint.ToolTipText = OrgChartForm_btn_btnPrint_Tooltip;
            this.btnFind.Text = OrgChartForm_btn_btnFind;
            this.btnFind.ToolTipText = OrgChartForm_btn_btnFind_Tooltip;
            this.btnRefresh.Text = OrgChartForm_Toolbar_btnRefresh;
            this.btnRefresh.ToolTipText = OrgChartForm_Toolbar_btnRefresh_Tooltip;
            this.btnExport.Text = OrgChartForm_Toolbar_btnExport;
            this.btnExport.ToolTipText = OrgChartForm_Toolbar_btnExport_Tooltip;
            this.btnSimpleView.Text = OrgChartForm_btn_btnSimpleView;
            this.btnSimpleView.ToolTipText = OrgChartForm_btn_btnSimpleView_Tooltip;
            // The toolbar add-root button reuses the context menu's create-root texts and, in the
            // designer, the same click handler btnCreateRoot_Click.
            this.btnAddRootNode.Text = OrgChartForm_ContextMenuStrip_btnCreateRoot;
            this.btnAddRootNode.ToolTipText = OrgChartForm_ContextMenuStrip_btnCreateRoot_Tooltip;
        }

        /// <summary>
        /// Sets the texts for the Infragistics desktop alert shown as a startup tip; only the
        /// company-specific path calls it.
        /// </summary>
        private void UltraDesktopAlertInternationalization()
        {
            // Resources.Customizer is a static object of the Infragistics library, so these
            // strings apply to every desktop alert in the process, not just this form's.
            Infragistics.Shared.ResourceCustomizer rc = Infragistics.Win.Misc.Resources.Customizer;
            // set customized resource string
            rc.SetCustomizedString("DesktopAlertCloseButtonUIElement_ToolTipText",
            OrgChartForm_DesktopAlertCloseButtonUIElement_ToolTipText);
            // Blanking the link tooltips keeps the alert from offering tips for its caption and
            // text, which the constructor also sets not to act as links.
            rc.SetCustomizedString("DesktopAlertLinkUIElement_Caption_ToolTipText_Office2007",
            "");
            rc.SetCustomizedString("DesktopAlertLinkUIElement_Text_ToolTipText_Office2007",
            "");
        }

        #endregion

        /// <summary>
        /// Symbols of the jobs without a parent. Rebuilt by CreateEmployeeTree, grown by
        /// btnCreateRoot_Click, shrunk by btnDelete_Click, and used as the starting set for
        /// collaborator counts and the toolbar expand and collapse actions.
        /// </summary>
        private List<EmployeeSymbol> _nodesRootList = new List<EmployeeSymbol>();
        /// <summary>
        /// Scratch lists for btnDelete_Click: the links and symbols of the subtree being removed.
        /// They are reset at the start of each delete, so they never carry items from an earlier
        /// one.
        /// </summary>
        private List<Link> _linksToRemove = new List<Link>();
        private List<EmployeeSymbol> _nodesToRemove = new List<EmployeeSymbol>();
        /// <summary>
        /// Set once per form: from a system option in the parameterless constructor or from the
        /// caller otherwise. When false, nodes hide their details image and the toolbar add-root
        /// button is hidden.
        /// </summary>
        private bool _isEditable = true;

        /// <summary>
        /// Caches filled by CreateEmployeeTree so LoadJobs can build the whole tree without further
        /// queries per node.
        /// </summary>
        private List<Orh_Job_Job> _jobCol;
        private List<R_Employee_Job> _rEmpCol;
        /// <summary>
        /// Photo cache; besides CreateEmployeeTree, FindUserPhoto appends photos it loads on
        /// demand, so later lookups for that employee hit the cache.
        /// </summary>
        private List<Orh_Emp_EmployeePhoto> _empPhotoCol;
        /// <summary>
        /// Rows with jobID, parentID, numEmps and numCollaborators gathered for every root subtree
        /// by CalculateCollaborators and then read by CalculateCollaboratorsRecursive.
        /// </summary>
        private DataTable _dataCollaborators;
        /// <summary>
        /// Position in graph.Objects where the next Find resumes; reset to 0 when the search text
        /// changes or when no more matches are found.
        /// </summary>
        private int _indexLastFindedObject;
        private int _numCollaboratorsToDelete;
        /// <summary>
        /// Last mouse position inside diagramView1, stored by MouseMove and used for hit tests in
        /// the Click and menu Opening handlers, whose event arguments carry no coordinates.
        /// </summary>
        private int _mouseX;
        private int _mouseY;
        /// <summary>
        /// Set by CreateEmployeeTree; decides with the company name whether the constructor shows
        /// the startup tip.
        /// </summary>
        private bool _showTip;
        /// <summary>
        /// Only created when the tip is shown; OrgChartForm_FormClosing disposes it if it exists.
        /// </summary>
        private UltraDesktopAlert _desktopAlert;
        /// <summary>
        /// Read from a system option only in the parameterless constructor; with the company name
        /// it decides whether the simple-view button stays visible.
        /// </summary>
        private bool _showJobStructure;
 
        /// <summary>
        /// Se usa cuando se accede desde el MdiParent
        /// </summary>
        public OrgChartForm()
        {
            // InitializeComponent must come first: LoadI18N writes into controls it creates.
            InitializeComponent();
            LoadI18N();

            // The two option lookups share one NHSession scope, which is closed before the tree is
            // built.
            using (new NHSession())
            {
                // EqualValue compares the stored option value with "Y"; any other value, including
                // a missing one if the DAO reports it as unequal, makes the chart read-only and
                // hides the job-structure view.
                _isEditable = new Gen_SystemOptionDao().EqualValue("WEB_CFG_ALLOWEDITJOBSTRUCT", "Y");
                _showJobStructure = new Gen_SystemOptionDao().EqualValue("WEB_MOD_JOBSTRUCTURE", "Y");
            }

            // Company-specific path: only when Program.CompanyName equals the literal checked here
            // are the alert texts customised, and later the tip can be shown.
            if (Program.CompanyName == "CALNEREN")
            {
                UltraDesktopAlertInternationalization();
            }

            // Progress steps 0.1 to 1 mark the build phases on the application's progress bar; 1
            // is set at the end.
            Program.SetProgressBarValue(0.1);
            this.Icon = Neo.Properties.Resources._16_CHART_ORGANIZATION_ICO;
            
            // The content must be a fresh DiagramEmployees before CreateEmployeeTree, which casts
            // it to Group and adds the symbols to it.
            this.diagramView1.Content = new DiagramEmployees();
            
            Program.SetProgressBarValue(0.2);
            // Order matters: the tree must exist before counts can be attached, and the counts
            // must exist before the final collapse decides which nodes show their collaborator
            // badge.
            this.CreateEmployeeTree();
            
            Program.SetProgressBarValue(0.4);
            // This first collapse runs while CollaboratorsNumber is not yet set, so the badge
            // visibility it picks is overwritten by the second collapse below.
            this.CollapseAllNodes();
            
            Program.SetProgressBarValue(0.6);
            // Fills CollaboratorsNumber on every node reachable from a root.
            this.CalculateCollaborators();
            
            Program.SetProgressBarValue(0.8);
            // Second collapse: now CollaboratorsNumber is known, so nodes whose count is "0" hide
            // the badge and the rest show it.
            this.CollapseAllNodes();
            
            // Expanding each root after the full collapse leaves exactly the roots and their
            // direct children visible.
            if (_nodesRootList.Count > 0)
            {
                for (int i = 0; i < _nodesRootList.Count; i++)
                {
                    _nodesRootList[i].Expanded = true;
                }
            }

            // The print document wraps the same Group the view shows, so printing reflects later
            // edits; btnPrint_Click refreshes the preview before showing it.
            Group graph = (Group)this.diagramView1.Content;
            DiagramPrintDocument diagramPrintDocument = new DiagramPrintDocument(graph);
            diagramPrintPreviewDialog1.Document = diagramPrintDocument;
           
            // The Windows Forms timer ticks on the UI thread only after the constructor returns
            // and messages are pumped, so timer1_Tick fits the zoom against the shown view; it
            // stops itself after one tick.
            this.timer1.Start();
            this.timer1.Interval = 1;  //Ajustar zoom

            // Both the company check and _showTip, which CreateEmployeeTree set from the number
            // and kind of roots, must hold for the tip to appear.
            if (Program.CompanyName == "CALNEREN" && _showTip )
            {
                _desktopAlert = new UltraDesktopAlert();
                _desktopAlert.Style = Infragistics.Win.Misc.DesktopAlertStyle.Office2007;
                _desktopAlert.AutoClose = Infragistics.Win.DefaultableBoolean.True;
                _desktopAlert.AllowMove = Infragistics.Win.DefaultableBoolean.False;
                _desktopAlert.Appearance.Image = Neo.Properties.Resources.e1;
                _desktopAlert.AutoCloseDelay = 4000;
                _desktopAlert.TreatTextAsLink = Infragistics.Win.DefaultableBoolean.False;
                _desktopAlert.TreatCaptionAsLink = Infragistics.Win.DefaultableBoolean.False;
                _desktopAlert.Appearance.FontData.Name = "Tahoma";
                _desktopAlert.Appearance.FontData.SizeInPoints = 8;
                _desktopAlert.Appearance.BackColor = Color.AliceBlue;
                _desktopAlert.CaptionAppearance.FontData.Name = "Tahoma";
                _desktopAlert.CaptionAppearance.FontData.SizeInPoints = 9;

                // Title and text come from the label fields, so they are null if the resources
                // lack those keys.
                UltraDesktopAlertShowWindowInfo info = new UltraDesktopAlertShowWindowInfo(OrgChartForm_str_strTipTitle, OrgChartForm_str_strTipText);

                info.ScreenPosition = ScreenPosition.Manual;
                // Places the alert 350 pixels from the right and 150 from the bottom of the
                // primary screen's working area, regardless of which screen holds the form.
                info.ScreenLocation = new Point(Screen.PrimaryScreen.WorkingArea.Width - 350, Screen.PrimaryScreen.WorkingArea.Height - 150);
                _desktopAlert.Show(info);                
            }

            // Read-only mode hides the toolbar add-root button; the context menu's create-root
            // item is governed separately in contextMenuStrip1_Opening.
            if (!_isEditable)
            {
                this.btnAddRootNode.Visible = false;
            }

            // The simple view stays visible if the job-structure option is on or on the
            // company-specific path; otherwise it is hidden.
            if (!_showJobStructure && Program.CompanyName != "CALNEREN")
            {
                this.btnSimpleView.Visible = false;
            }

            Program.SetProgressBarValue(1);
        }

        /// <summary>
        /// Se usa cuando se accede desde PoolFunctionalAnalysis
        /// </summary>
        public OrgChartForm(bool isEditable)
        {
            // Same build sequence as the parameterless constructor, but editability comes from the
            // caller and no system options are read, so _showJobStructure keeps its default false
            // and the simple-view button is left as the designer sets it.
            InitializeComponent();
            LoadI18N();

            // Company-specific alert texts, as in the other constructor.
            if (Program.CompanyName == "CALNEREN")
            {
                UltraDesktopAlertInternationalization();
            }

            // Must be set before CreateEmployeeTree and CollapseAllNodes, which choose node
            // constructors and hide details images according to it.
            this._isEditable = isEditable;
            Program.SetProgressBarValue(0.1);
            this.Icon = Neo.Properties.Resources._16_CHART_ORGANIZATION_ICO;

            this.diagramView1.Content = new DiagramEmployees();

            Program.SetProgressBarValue(0.2);
            // Tree, first collapse, counts, second collapse and root expansion follow the same
            // order and for the same reasons as in the parameterless constructor.
            this.CreateEmployeeTree();

            Program.SetProgressBarValue(0.4);
            this.CollapseAllNodes();

            Program.SetProgressBarValue(0.6);
            this.CalculateCollaborators();

            Program.SetProgressBarValue(0.8);
            this.CollapseAllNodes();
            
            if (_nodesRootList.Count > 0)
            {
                for (int i = 0; i < _nodesRootList.Count; i++)
                {
                    _nodesRootList[i].Expanded = true;
                }
            }

            Group graph = (Group)this.diagramView1.Content;
            DiagramPrintDocument diagramPrintDocument = new DiagramPrintDocument(graph);
            diagramPrintPreviewDialog1.Document = diagramPrintDocument;

            // Deferred zoom fit, as in the other constructor.
            this.timer1.Start();
            this.timer1.Interval = 1;  //Ajustar zoom

            // Startup tip under the same two conditions as in the parameterless constructor.
            if (Program.CompanyName == "CALNEREN" && _showTip)
            {
                _desktopAlert = new UltraDesktopAlert();
                _desktopAlert.Style = Infragistics.Win.Misc.DesktopAlertStyle.Office2007;
                _desktopAlert.AutoClose = Infragistics.Win.DefaultableBoolean.True;
                _desktopAlert.AllowMove = Infragistics.Win.DefaultableBoolean.False;
                _desktopAlert.Appearance.Image = Neo.Properties.Resources.e1;
                _desktopAlert.AutoCloseDelay = 4000;
                _desktopAlert.TreatTextAsLink = Infragistics.Win.DefaultableBoolean.False;
                _desktopAlert.TreatCaptionAsLink = Infragistics.Win.DefaultableBoolean.False;
                _desktopAlert.Appearance.FontData.Name = "Tahoma";
                _desktopAlert.Appearance.FontData.SizeInPoints = 8;
                _desktopAlert.Appearance.BackColor = Color.AliceBlue;
                _desktopAlert.CaptionAppearance.FontData.Name = "Tahoma";
                _desktopAlert.CaptionAppearance.FontData.SizeInPoints = 9;

                UltraDesktopAlertShowWindowInfo info = new UltraDesktopAlertShowWindowInfo(OrgChartForm_str_strTipTitle, OrgChartForm_str_strTipText);

                info.ScreenPosition = ScreenPosition.Manual;
                info.ScreenLocation = new Point(Screen.PrimaryScreen.WorkingArea.Width - 350, Screen.PrimaryScreen.WorkingArea.Height - 150);
                _desktopAlert.Show(info);
            }

            // Read-only callers get no toolbar add-root button.
            if (!_isEditable)
            {
                this.btnAddRootNode.Visible = false;                
            }

            Program.SetProgressBarValue(1);
        }

        /// <summary>
        /// Builds the chart from scratch: loads the data caches in one NHSession, adds one symbol
        /// per parentless job as a root, hands the roots to LoadJobs to build every lower level,
        /// then lays the graph out. It also decides _showTip. Callers are the constructors and
        /// btnRefresh_Click, which empties the graph first.
        /// </summary>
        private void CreateEmployeeTree()
        {
            // Reset so a refresh does not keep symbols that were disposed along with the old
            // graph.
            _nodesRootList = new List<EmployeeSymbol>();
            int numberOfRoots = 0;

            Group graph = (Group)this.diagramView1.Content;

            // Se cargan jobs, r_employee_jobs y orhempemployeephotos para agilizar la carga.
            using (new NHSession())
            {                
                // Jobs with status 'A', ordered by name and parent ID; this order decides the
                // order in which children are created and so their initial layout order.
                _jobCol = new Orh_Job_JobDao().ListByStatusOrderByNameAndParentID('A');                
                Dictionary<string, object> conditions = new Dictionary<string, object>();
                // Only assignments of type "EO" with no EndDate are loaded, so ended assignments
                // never appear in the chart.
                conditions.Add("ID.Type", "EO");
                conditions.Add("EndDate", null);                
                Dictionary<string, object> ascConditions = new Dictionary<string, object>();
                // ascConditions tells ListByProperties how to sort the result; the sort by
                // Employee decides which assignment a root picks first below.
                ascConditions.Add("Employee", 2);                
                _rEmpCol = new R_Employee_JobDao().ListByProperties(conditions, ascConditions);
                // Photos are loaded only for employees in an "EO" job; any other employee's photo
                // is fetched later by FindUserPhoto.
                _empPhotoCol = new Orh_Emp_EmployeePhotoDao().ListOnlyEmployeesInJob("EO");
            }
            
            Program.SetProgressBarValue(0.3);
            
            List<GraphicObject> elements = new List<GraphicObject>();

            // Only parentless jobs become roots here; every other job is reached through LoadJobs.
            foreach (Orh_Job_Job job in _jobCol)
            {
                if (job.Parent == null)
                {   
                    // Raiz
                    EmployeeSymbol node; 
                    // Editable roots use the default constructor and read-only ones
                    // EmployeeSymbol(false); both get the same details handler and tooltips.
                    if (_isEditable)
                    {
                        node = new EmployeeSymbol();
                        node.imgDetailsClick += new ILOG.Diagrammer.ObjectMouseEventHandler(node_imgDetailsClick);
                        node.ExpandTooltip = this.OrgChartForm_lbl_lblNodeExpand_Tooltip;
                        node.CollapseTooltip = this.OrgChartForm_lbl_lblNodeCollapse_Tooltip;
                        node.DetailsTooltip = this.OrgChartForm_lbl_lblNodeDetails_Tooltip;
                    }
                    else
                    {
                        node = new EmployeeSymbol(false);
                        node.imgDetailsClick += new ILOG.Diagrammer.ObjectMouseEventHandler(node_imgDetailsClick);
                        node.ExpandTooltip = this.OrgChartForm_lbl_lblNodeExpand_Tooltip;
                        node.CollapseTooltip = this.OrgChartForm_lbl_lblNodeCollapse_Tooltip;
                        node.DetailsTooltip = this.OrgChartForm_lbl_lblNodeDetails_Tooltip;
                    }

                    // numberOfRoots counts only roots whose job is not a department; it feeds the
                    // _showTip decision at the end.
                    if (job.Department == false)
                    {
                        numberOfRoots++;
                    }
                    
                    R_Employee_Job rEmp = null;
                    // A root shows only the first matching open assignment, whereas LoadJobs makes
                    // one symbol per assignment for child jobs. With two holders of a root job,
                    // the second is not drawn.
                    foreach (R_Employee_Job current in _rEmpCol)
                    {
                        if (current.JobID == job.ID)
                        {                            
                            rEmp = current;
                            break;
                        }
                    }

                    if (rEmp != null)
                    {
                        node.EmployeeID = rEmp.Employee.ID;
                        node.EmployeeName = rEmp.Employee.Name;
                        node.EmployeeSurname = rEmp.Employee.Surname;                       
                        node.FullNameToolTip = rEmp.Employee.Name + " " + rEmp.Employee.Surname;
                        node.VacancyVisibility = ILOG.Diagrammer.Visibility.Hidden;

                        // Scans the cached photos for this employee; a successful decode ends the
                        // loop, while a failed decode sets the fallback image and the scan goes
                        // on.
                        foreach(Orh_Emp_EmployeePhoto eph in _empPhotoCol)
                        {
                            if (eph.ID == rEmp.EmpID)
                            {
                                if (eph.Image != null) // Se separa porque si se accede a eph.Image sin condición pueden producirse errores
                                {
                                    // Image.FromStream throws on bytes it cannot decode; the catch
                                    // turns that into the fallback image instead of aborting the
                                    // whole tree build.
                                    try
                                    {
                                        System.IO.MemoryStream ms = new System.IO.MemoryStream(eph.Image);
                                        system.Drawing.Bitmap image2 = (system.Drawing.Bitmap)system.Drawing.Image.FromStream(ms);
                                        node.Photo = image2;
                                        // Stops at the first decodable photo, so a later entry
                                        // with the same ID is never tried.
                                        break;         
                                    }
                                    catch
                                    {
                                        node.Photo = Properties.Resources._00000000;
                                    }
                                }                                
                            }
                        }
                        // Covers an employee with no photo entry or only entries without image
                        // bytes.
                        if (node.Photo == null)
                        {
                            node.Photo = Properties.Resources._00000000;
                        }
                    }
                    else
                    {
                        // No open assignment: the root shows the vacancy text and keeps EmployeeID
                        // at its default, which the menu logic treats as vacant when it is 0.
                        node.VacancyVisibility = ILOG.Diagrammer.Visibility.Visible;
                        node.VacancyText = OrgChartForm_str_VacancyText;
                    }
                    
                    node.DropShadow = true;
                    node.JobName = job.Name;
                    node.JobID = job.ID;
                    // Added to the Group before LoadJobs so links to the children can be created
                    // against a node already in the graph.
                    graph.Objects.Add(node);

                    elements.Add(node);
                    // elements feeds LoadJobs; _nodesRootList keeps the roots for the rest of the
                    // form's life.
                    _nodesRootList.Add(node);                                        
                }   
            }

            ReadOnlyCollection<GraphicObject> nodeCol =
                       new ReadOnlyCollection<GraphicObject>(elements);

            // Builds all descendants recursively, starting from the roots.
            LoadJobs(nodeCol);

            // Layout runs once after every node and link exists, so positions follow the finished
            // tree.
            graph.PerformGraphLayout();

            // The tip is shown only with at least two roots, at least one of them not a
            // department. Example: a department root plus one ordinary root gives numberOfRoots 1
            // and two roots, so _showTip is true.
            if (numberOfRoots >= 1 && _nodesRootList.Count >= 2) 
            {
                _showTip = true;
            }
            else
            {
                _showTip = false;
            }
        }

        /// <summary>
        /// Opens the node context menu at the point the click event reports, truncated to whole
        /// pixels; the menu's Opening handler then enables items for the node under the last mouse
        /// position.
        /// </summary>
        private void node_imgDetailsClick(object sender, ILOG.Diagrammer.ObjectMouseEventArgs e)
        {    
            contextMenuStrip1.Show((int)e.Location.X, (int)e.Location.Y);            
        }

        /// <summary>
        /// Builds the next level for each node in nodeCol: every job whose parent is that node's
        /// job becomes one child symbol per open assignment, or one vacancy symbol if it has none,
        /// each linked from the node. The second loop then recurses into the children, so the tree
        /// grows level by level.
        /// </summary>
        private void LoadJobs(ReadOnlyCollection<GraphicObject> nodeCol)
        {
            foreach (EmployeeSymbol node in nodeCol)
            {
                bool exists = false;

                // Scans the whole job list for each node, so the cost grows with nodes times jobs
                // times assignments.
                foreach (Orh_Job_Job job in _jobCol)
                {   
                    exists = false;

                    // Matches child jobs by the parent's job ID; a job whose parent is not drawn
                    // never gets a symbol.
                    if (job.Parent != null && job.Parent.ID == node.JobID)
                    {                        
                        Group graph = (Group)this.diagramView1.Content;

                        // One symbol per open assignment: two employees on the same job give two
                        // sibling symbols with the same JobID, which the sibling-count rules in
                        // the menu and in delete rely on.
                        foreach (R_Employee_Job current in _rEmpCol)
                        {
                            if (current.JobID == job.ID)
                            {                                
                                // Child nodes always use the default constructor; read-only mode
                                // hides their details image later in CollapseAllNodes.
                                EmployeeSymbol childNode = new EmployeeSymbol();
                                childNode.imgDetailsClick += new ILOG.Diagrammer.ObjectMouseEventHandler(node_imgDetailsClick);
                                childNode.ExpandTooltip = this.OrgChartForm_lbl_lblNodeExpand_Tooltip;
                                childNode.CollapseTooltip = this.OrgChartForm_lbl_lblNodeCollapse_Tooltip;
                                childNode.DetailsTooltip = this.OrgChartForm_lbl_lblNodeDetails_Tooltip;
                                childNode.EmployeeID = current.Employee.ID;
                                childNode.EmployeeName = current.Employee.Name;
                                childNode.EmployeeSurname = current.Employee.Surname;                                
                                childNode.FullNameToolTip = current.Employee.Name + " " + current.Employee.Surname;
                                childNode.DropShadow = true;
                                childNode.JobName = job.Name;
                                childNode.JobID = job.ID;

                                // Cleared first so the null test after the photo scan can tell
                                // whether any photo was set.
                                childNode.Photo = null;
                                childNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Hidden;

                                foreach (Orh_Emp_EmployeePhoto eph in _empPhotoCol)
                                {
                                    if (eph.ID == current.EmpID)
                                    {
                                        if (eph.Image != null) // Se separa porque si se accede a eph.Image sin condición pueden producirse errores
                                        {                                            
                                            try
                                            {
                                                System.IO.MemoryStream ms = new System.IO.MemoryStream(eph.Image);
                                                system.Drawing.Bitmap image2 = (system.Drawing.Bitmap)system.Drawing.Image.FromStream(ms);
                                                childNode.Photo = image2;
                                                break;
                                            }
                                            catch
                                            {
                                                childNode.Photo = Properties.Resources._00000000;
                                            }
                                        }
                                    }
                                }

                                if (childNode.Photo == null)
                                {
                                    childNode.Photo = Properties.Resources._00000000;
                                }

                                // The child must be in the Group before the link joining it to
                                // node is created.
                                graph.Objects.Add(childNode);

                                // The link runs from node to childNode; GetNodes with
                                // LinkType.Parent and LinkType.Child later walks these links,
                                // which is how the tree is navigated.
                                Link link = new Link(node, childNode);
                                // Every link in this form uses this blue stroke of width 4 with no
                                // arrowhead.
                                link.Stroke = new ILOG.Diagrammer.Stroke(Color.FromArgb(51, 153, 204), 4);
                                link.EndArrow = null;
                                // Links cannot be selected, so Selection only ever holds symbols,
                                // which lets the handlers cast selected objects to EmployeeSymbol.
                                link.CanSelect = false;
                                graph.Objects.Add(link);

                                exists = true;
                            }
                        }

                        // No existen empleados asignados al puesto
                        if (exists == false)
                        {
                            // A job with no open assignment still gets a node so it can later take
                            // an employee through the attach action.
                            EmployeeSymbol childNode = new EmployeeSymbol();
                            childNode.imgDetailsClick += new ILOG.Diagrammer.ObjectMouseEventHandler(node_imgDetailsClick);
                            childNode.ExpandTooltip = this.OrgChartForm_lbl_lblNodeExpand_Tooltip;
                            childNode.CollapseTooltip = this.OrgChartForm_lbl_lblNodeCollapse_Tooltip;
                            childNode.DetailsTooltip = this.OrgChartForm_lbl_lblNodeDetails_Tooltip;
                            childNode.EmployeeID = 0;
                            childNode.EmployeeName = "";
                            childNode.EmployeeSurname = "";                                                        
                            childNode.FullNameToolTip = "";                            
                            childNode.DropShadow = true;
                            childNode.JobName = job.Name;
                            childNode.JobID = job.ID;
                            childNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Visible;
                            childNode.VacancyText = OrgChartForm_str_VacancyText;
                            
                            // Vacancy children hide the details image at once in read-only mode;
                            // employee children get the same through CollapseAllNodes.
                            if (!_isEditable)
                            {
                                childNode.ImgDetailsVisibility = ILOG.Diagrammer.Visibility.Hidden;                                
                            }
                            
                            graph.Objects.Add(childNode);

                            Link link = new Link(node, childNode);
                            link.Stroke = new ILOG.Diagrammer.Stroke(Color.FromArgb(51, 153, 204), 4);
                            link.EndArrow = null;
                            link.CanSelect = false;
                            graph.Objects.Add(link);

                            exists = true;
                        }                        
                    }
                }

                // First-pass value only; the loop below sets ShowButton again from the links
                // actually created.
                if (exists == true)
                {
                    node.ShowButton = true;
                }
                else
                {
                    node.ShowButton = false;
                    node.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                }
            }

            // Recorremos el resto de nodos, por si se producen cambios u operaciones no contempladas sobre estos.
            foreach (EmployeeSymbol node in nodeCol)
            {
                // Reads the children just linked to this node; a non-empty set shows the expand
                // button and recurses to build the next level.
                ReadOnlyCollection<GraphicObject> celements = node.GetNodes(ILOG.Diagrammer.LinkType.Child);

                if (celements.Count > 0)
                {
                    node.ShowButton = true;
                    // Recursion ends at nodes whose job has no child jobs, so a cycle in the job
                    // parents would make it endless.
                    LoadJobs(celements);
                }
                else
                {
                    node.ShowButton = false;
                    node.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Collapses every symbol in the graph, shows the collaborator badge only where
        /// CollaboratorsNumber is not "0", and in read-only mode hides each details image.
        /// </summary>
        private void CollapseAllNodes()
        {
            Group graph = (Group)this.diagramView1.Content;

            foreach (GraphicObject node in graph.Objects)
            {
                if (node is EmployeeSymbol)
                {   
                    EmployeeSymbol child = (EmployeeSymbol)node;

                    // CollaboratorsNumber is a string, so only the exact text "0" hides the badge.
                    if (child.CollaboratorsNumber == "0")
                    {
                        child.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                    }
                    else
                    {
                        child.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Visible;
                    }

                    child.Expanded = false;
                    
                    // Read-only mode hides the details image of every node, covering children that
                    // were built with the default constructor.
                    if (!_isEditable)
                    {
                        child.ImgDetailsVisibility = ILOG.Diagrammer.Visibility.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// Expands every symbol in the graph and hides all badges, since the collaborators are now
        /// visible.
        /// </summary>
        private void ExpandAllNodes()
        {
            Group graph = (Group)this.diagramView1.Content;

            foreach (GraphicObject node in graph.Objects)
            {
                if (node is EmployeeSymbol)
                {
                    EmployeeSymbol child = (EmployeeSymbol)node;
                    child.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                    child.Expanded = true;
                }
            }
        }

        /// <summary>
        /// Queries, for each root, the collaborator figures of its whole subtree, gathers the rows
        /// into _dataCollaborators, then writes them onto the nodes through
        /// CalculateCollaboratorsRecursive. With no roots nothing is computed and the nodes keep
        /// their previous counts.
        /// </summary>
        private void CalculateCollaborators()
        {   
            if (_nodesRootList.Count > 0)
            {
                _dataCollaborators = new DataTable();                
                DataTable dt = new DataTable();
                // Columns added by name only are string columns, so every value copied in is held
                // as text.
                _dataCollaborators.Columns.Add("jobID");
                _dataCollaborators.Columns.Add("parentID");
                _dataCollaborators.Columns.Add("numEmps");
                _dataCollaborators.Columns.Add("numCollaborators");

                List<GraphicObject> elements = new List<GraphicObject>();

                int i = 0;
                foreach (GraphicObject node in _nodesRootList)
                {
                    // i runs in step with the foreach, so row i of _nodesRootList is the same root
                    // as node.
                    dt = new R_Employee_JobDao().GetNumCollaboratorsAllDescendants(this._nodesRootList[i].JobID, 'A');

                    foreach (DataRow rows in dt.Rows)
                    {
                        // ImportRow copies values into the columns with matching names; columns of
                        // dt that are not among these four are dropped.
                        _dataCollaborators.ImportRow(rows);
                    }

                    elements.Add(node);
                    i++;
                }

                ReadOnlyCollection<GraphicObject> nodeCol =
                           new ReadOnlyCollection<GraphicObject>(elements);

                // Starts from the roots and visits every descendant through child links.
                CalculateCollaboratorsRecursive(nodeCol);
            }
        }

        /// <summary>
        /// Gives each node the numCollaborators of the first row whose jobID matches its JobID,
        /// then recurses into its children. A node with no matching row keeps its previous value.
        /// Example: a row with jobID "12" and numCollaborators "5" sets "5" on the node of job 12.
        /// </summary>
        private void CalculateCollaboratorsRecursive(ReadOnlyCollection<GraphicObject> nodeCol)
        {
            foreach (EmployeeSymbol node in nodeCol)
            {
                for (int i = 0; i < this._dataCollaborators.Rows.Count; i = i + 1)
                {
                    // Both sides are compared as text, which works because the table stores
                    // strings.
                    if (this._dataCollaborators.Rows[i]["jobID"].ToString() == node.JobID.ToString())
                    {
                        node.CollaboratorsNumber = this._dataCollaborators.Rows[i]["numCollaborators"].ToString();
                        break;
                    }
                }

                // Every symbol sharing a job gets the same count, since they match the same row.
                CalculateCollaboratorsRecursive(node.GetNodes(ILOG.Diagrammer.LinkType.Child));
            }
        }

        /// <summary>
        /// Hit tests can return a part drawn inside a symbol; this walks up the Parent chain and
        /// returns the first EmployeeSymbol found, or null when the point hits no symbol (including
        /// a null obj).
        /// </summary>
        private EmployeeSymbol IsEmployeeSymbol(GraphicObject obj)
        {
            while (obj != null)
            {
                if (obj is EmployeeSymbol)
                {
                    return (EmployeeSymbol)obj;
                }
                else if (obj.Parent is EmployeeSymbol)
                {
                    return (EmployeeSymbol)obj.Parent;
                }
                obj = obj.Parent;
            }
            return null;  
        }

        /// <summary>
        /// Expands every ancestor of employeeSymbol, following the first parent link up to a root,
        /// so the node itself becomes visible; the node's own Expanded state is not changed.
        /// </summary>
        private void ExpandPathFromRootToNode(EmployeeSymbol employeeSymbol)
        {
            ReadOnlyCollection<GraphicObject> nodes = employeeSymbol.GetNodes(ILOG.Diagrammer.LinkType.Parent);

            if (nodes.Count > 0)
            {
                EmployeeSymbol e = ((EmployeeSymbol)nodes[0]);
                e.Expanded = true;
                ExpandPathFromRootToNode(e);
            }
        }

        /// <summary>
        /// Normalises text for the search: lowercases it, then maps grave, acute, diaeresis and
        /// circumflex forms of each vowel to the plain vowel. Example: "José" becomes "jose".
        /// </summary>
        private string RemoveAccents(string inputString)
        {
            // Lowercasing first lets the lowercase classes below also catch uppercase accented
            // vowels such as "Á".
            inputString = inputString.ToLower();

            System.Text.RegularExpressions.Regex reA_1 = new System.Text.RegularExpressions.Regex("[á|à|ä|â]", System.Text.RegularExpressions.RegexOptions.Compiled);
            System.Text.RegularExpressions.Regex reE_1 = new System.Text.RegularExpressions.Regex("[é|è|ë|ê]", System.Text.RegularExpressions.RegexOptions.Compiled);
            System.Text.RegularExpressions.Regex reI_1 = new System.Text.RegularExpressions.Regex("[í|ì|ï|î]", System.Text.RegularExpressions.RegexOptions.Compiled);
            System.Text.RegularExpressions.Regex reO_1 = new System.Text.RegularExpressions.Regex("[ó|ò|ö|ô]", System.Text.RegularExpressions.RegexOptions.Compiled);
            System.Text.RegularExpressions.Regex reU_1 = new System.Text.RegularExpressions.Regex("[ú|ù|ü|û]", System.Text.RegularExpressions.RegexOptions.Compiled);

            // The search term and each node's fields go through the same mapping, so "jose" finds
            // "José".
            inputString = reA_1.Replace(inputString, "a");
            inputString = reE_1.Replace(inputString, "e");
            inputString = reI_1.Replace(inputString, "i");
            inputString = reO_1.Replace(inputString, "o");
            inputString = reU_1.Replace(inputString, "u");

            return inputString;
        }

        /// <summary>
        /// Runs once after the form is shown: stops the timer, then fits the whole chart into the
        /// view with a wider margin for small charts.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping at the start makes this a one-shot fit; later zoom changes are left to the
            // user.
            timer1.Stop();
            timer1.Enabled = false;

            Group graph = (Group)this.diagramView1.Content;

            int totalNodes = 0;
            // Counts symbols only, ignoring links, to choose the zoom level.
            foreach (GraphicObject currentObject in graph.Objects)
            {
                if (currentObject is EmployeeSymbol)
                {
                    totalNodes++;
                }
            }

            // Cargas grandes
            if (totalNodes > 5)
            {
                this.diagramView1.RecenterZoom = true;
                this.diagramView1.ShowAll();
                this.diagramView1.ZoomOut();
            }
            else
            {
                // Five symbols or fewer zoom out twice after ShowAll, so a small chart is not
                // drawn at full view size; more than five zoom out once.
                this.diagramView1.RecenterZoom = true;
                this.diagramView1.ShowAll();
                this.diagramView1.ZoomOut();
                this.diagramView1.ZoomOut();
            }
        }

        /// <summary>
        /// Subtracts one from the collaborator count of every ancestor of employeeSymbol, starting
        /// at its parent and following the first parent link up to a root; the node's own count is
        /// left as is.
        /// </summary>
        private void Sub1ToCollaboratorsNumberAllAscendants(EmployeeSymbol employeeSymbol)
        {
            ReadOnlyCollection<GraphicObject> nodes = employeeSymbol.GetNodes(ILOG.Diagrammer.LinkType.Parent);

            if (nodes.Count > 0)
            {
                EmployeeSymbol e = ((EmployeeSymbol)nodes[0]);
                // The count is stored as text, so it is parsed, changed and written back as text.
                int cont = System.Convert.ToInt32(e.CollaboratorsNumber);
                e.CollaboratorsNumber = (cont - 1).ToString();
                Sub1ToCollaboratorsNumberAllAscendants(e);
            }
        }

        /// <summary>
        /// Mirror of the method above: adds one to every ancestor. Example: parent "4" and
        /// grandparent "10" become "5" and "11".
        /// </summary>
        private void Add1ToCollaboratorsNumberAllAscendants(EmployeeSymbol employeeSymbol)
        {
            ReadOnlyCollection<GraphicObject> nodes = employeeSymbol.GetNodes(ILOG.Diagrammer.LinkType.Parent);

            if (nodes.Count > 0)
            {
                EmployeeSymbol e = ((EmployeeSymbol)nodes[0]);
                int cont = System.Convert.ToInt32(e.CollaboratorsNumber);
                e.CollaboratorsNumber = (cont + 1).ToString();
                Add1ToCollaboratorsNumberAllAscendants(e);
            }
        }

        /// <summary>
        /// A new search term starts over from the first object.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            _indexLastFindedObject = 0;
        }
        
        /// <summary>
        /// Finds the next symbol after the last hit whose name, surname or job name contains the
        /// accent-free search text, selects it, expands the path to it and recenters. Example: hits
        /// at indexes 3 and 8; clicks select 3, then 8, then report no more matches and start over
        /// at 0.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            this.diagramView1.Selection.ClearSelection();

            // An empty or blank search does nothing beyond clearing the selection.
            if (this.tbSearch.Text.Trim() != "")
            {
                Group graph = (Group)this.diagramView1.Content;
                // The search text is normalised once here; each node's fields are normalised per
                // comparison.
                string txtToFind = this.RemoveAccents(this.tbSearch.Text);
                
                bool found = false;
                // Scans graph.Objects in insertion order from the saved index, skipping links.
                for (int i = _indexLastFindedObject; i < graph.Objects.Count; i++)
                {
                    if (graph.Objects[i] is EmployeeSymbol)
                    {
                        EmployeeSymbol obj = (EmployeeSymbol)graph.Objects[i];

                        // A match on any of the three fields is enough.
                        if (RemoveAccents(obj.EmployeeName).Contains(txtToFind) ||
                            (RemoveAccents(obj.EmployeeSurname).Contains(txtToFind)) ||
                            (RemoveAccents(obj.JobName).Contains(txtToFind)))
                        {
                            // Saving i + 1 makes the next click resume after this hit instead of
                            // finding it again.
                            _indexLastFindedObject = i + 1;
                            found = true;
                            
                            this.diagramView1.Selection.AddSelectedObject(graph.Objects[i]);
                            EmployeeSymbol es = ((EmployeeSymbol)(graph.Objects[i]));
                            // Ancestors must be expanded or the selected node would stay hidden
                            // inside a collapsed branch.
                            ExpandPathFromRootToNode(es);
                            this.diagramView1.RecenterZoom = true;
                            this.diagramView1.ShowAll();                            
                            break;
                        }
                    }
                }

                // Reaching the end without a match shows the message and wraps to the start for
                // the next search.
                if (found == false)
                {
                    utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageNotMoreMatchesFound, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    _indexLastFindedObject = 0;
                }
            }
        }

        /// <summary>
        /// Expands every subtree from the roots; the roots are copied into a ReadOnlyCollection
        /// because the recursive ExpandAllNodes overload takes that type.
        /// </summary>
        private void btnExpandAllToolbar_Click(object sender, EventArgs e)
        {
            if (_nodesRootList.Count > 0)
            {
                List<GraphicObject> elements = new List<GraphicObject>();

                foreach (GraphicObject node in _nodesRootList)
                {
                    elements.Add(node);
                }

                ReadOnlyCollection<GraphicObject> nodeCol =
                           new ReadOnlyCollection<GraphicObject>(elements);

                ExpandAllNodes(nodeCol);
            }
        }

        /// <summary>
        /// Collapses every subtree from the roots, leaving only the roots visible with badges on
        /// those that have children.
        /// </summary>
        private void btnCollapseAllToolbar_Click(object sender, EventArgs e)
        {
            if (_nodesRootList.Count > 0)
            {
                List<GraphicObject> elements = new List<GraphicObject>();

                foreach (GraphicObject node in _nodesRootList)
                {
                    elements.Add(node);
                }

                ReadOnlyCollection<GraphicObject> nodeCol =
                           new ReadOnlyCollection<GraphicObject>(elements);

                CollapseAllNodes(nodeCol);
            }
        }

        /// <summary>
        /// InvalidatePreview makes the preview redraw the current diagram before the dialog opens.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.diagramPrintPreviewDialog1.InvalidatePreview();
            this.diagramPrintPreviewDialog1.ShowDialog();            
        }

        /// <summary>
        /// Reloads the chart from the database: empties the graph, then runs the same sequence as
        /// the constructors. Unlike the constructors, only the first root is expanded afterwards.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Group graph = (Group)this.diagramView1.Content;
            
            Program.SetProgressBarValue(0.1);
            
            Collection<GraphicObject> oc = graph.Objects;
            int objectsNumber = oc.Count;

            // The loop always disposes the object at index 0, count times, so it expects each
            // Dispose to take that object out of graph.Objects.
            for (int i = 0; i < objectsNumber; i++)
            {
                graph.Objects[0].Dispose();
            }

            Program.SetProgressBarValue(0.2);
            
            // CreateEmployeeTree reloads the caches and replaces _nodesRootList.
            this.CreateEmployeeTree();
            
            Program.SetProgressBarValue(0.3);
            
            this.CollapseAllNodes();
            
            Program.SetProgressBarValue(0.5);
            
            this.CalculateCollaborators();

            Program.SetProgressBarValue(0.7);
            
            this.CollapseAllNodes();

            Program.SetProgressBarValue(0.9);
                     
            // Only the first root is expanded here; other roots stay collapsed.
            if (_nodesRootList.Count > 0)
            {
                _nodesRootList[0].Expanded = true;                
            }
            
            Program.SetProgressBarValue(1);
        }

        /// <summary>
        /// Exports the chart as an image file: BitmapExportForm, seeded with the view's aspect
        /// ratio and a width of 1024, returns file name, format, size and whether to use the
        /// visible area; the view is then rendered to a bitmap and saved.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Select a filename and filter for the export.
            string filename = null;
            system.Drawing.Imaging.ImageFormat format = null;
            BitmapExportForm form = new BitmapExportForm();

            // Compute image size and ratio.
            Rectangle rect = this.diagramView1.ViewRectangle;
            // Aspect ratio of the view rectangle. Example: an 800 by 600 view gives 1.333.
            float ratio = ((float)rect.Width) / rect.Height;
            form.Ratio = ratio;
            form.ImageWidth = 1024;
            // Height follows the ratio from the 1024 width: 1024 / 1.333 gives 768 for the example
            // above.
            form.ImageHeight = (int)(1024 / ratio);
            form.KeepAspectRatio = true;

            // The dialog is owned by the diagram view; nothing is written unless it returns OK.
            if (form.ShowDialog(this.diagramView1) == system.Windows.Forms.DialogResult.OK)
            {
                filename = form.FileName;
                format = form.FileFormat;

                system.IO.Stream stream = null;
                bool error = false;

                try
                {         
                    // FileMode.Create overwrites an existing file of that name.
                    stream = system.IO.File.Open(filename, system.IO.FileMode.Create);
                    if (stream == null)
                        return;
                    int imageWidth = form.ImageWidth;
                    int imageHeight = form.ImageHeight;
                    bool visibleArea = form.VisibleArea;
                    // Renders at the size chosen in the dialog with the view's background colour;
                    // visibleArea picks between what is on screen and the whole diagram as
                    // BitmapExportForm defines.
                    Bitmap bitmap = this.diagramView1.ToBitmap(imageWidth, imageHeight, true, this.diagramView1.BackColor, visibleArea);
                    bitmap.Save(stream, format);
                }
                catch
                {
                    error = true;
                    utils.NeoMessage.ShowError(Program.AppName, OrgChartForm_str_MessageError);
                }
                finally
                {
                    // The stream is closed on every path; the success message appears only when no
                    // exception was caught.
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    
                    if (error)
                    {
                        utils.NeoMessage.ShowError(Program.AppName, OrgChartForm_str_MessageError);
                    }
                    else
                    {
                        utils.NeoMessage.ShowInfo(Program.AppName, OrgChartForm_str_MessageImageGeneratedOK);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the JobStruct view as a maximised MDI child with this form's title, places its tab
        /// right after the current one, then closes this form.
        /// </summary>
        private void btnSimpleView_Click(object sender, EventArgs e)
        {
            Neo.forms.orh.job.JobStruct jobStruct = new Neo.forms.orh.job.JobStruct(0);
            jobStruct.MdiParent = this.ParentForm;
            jobStruct.WindowState = FormWindowState.Maximized;
            jobStruct.Text = this.OrgChartForm_Title;
            jobStruct.Tag = "N0201";

            // Get Mdi Parent
            MDIMain mdiParent = (MDIMain)MdiParent;
            // The active tab is captured before Show, because showing the new form makes its tab
            // active.
            MdiTab tabURL = mdiParent.ultraTabbedMdiManager1.ActiveTab;
            jobStruct.Show();
            MdiTab newTab = mdiParent.ultraTabbedMdiManager1.TabFromForm(jobStruct);
            // Puts the new tab right after the one that was active, so it replaces this chart's
            // place in the tab strip.
            newTab.Reposition(tabURL, MdiTabPosition.Next);
            // Closing after the new tab is placed leaves the job structure where the chart was.
            this.Close();
        }
        
        /// <summary>
        /// Pressing Enter in the search box runs the same search as the Find button.
        /// </summary>
        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is the Enter key.
            if (e.KeyValue == 13)
            {
                this.btnFind_Click(null, null);
            }
        }

        /// <summary>
        /// Prepares the node menu for the symbol under the last mouse position: disables every item
        /// when no symbol is hit, selects the hit symbol so the item handlers act on it, and
        /// enables each item only where its action fits that node's employee, parents and children.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clearing first makes the hit symbol the only selection, which the handlers' one-node
            // checks rely on.
            this.diagramView1.Selection.ClearSelection();
            this.contextMenuStrip1.Opacity = 1;

            ContextMenuStrip clickedItem = (ContextMenuStrip)sender;

            // Uses the position saved by MouseMove, since CancelEventArgs carries no coordinates.
            GraphicObject obj = this.diagramView1.HitTest(new Point(_mouseX, _mouseY));
            EmployeeSymbol employeeSymbol = this.IsEmployeeSymbol(obj);

            foreach (ToolStripItem menu_item in clickedItem.Items)
            {
                // Default: every item enabled only if a symbol was hit; the rules below narrow
                // this.
                menu_item.Enabled = employeeSymbol != null;
            }

            // Create-root is offered only while the chart has no roots at all.
            clickedItem.Items["btnCreateRoot"].Visible = (_nodesRootList.Count == 0);
            clickedItem.Items["btnCreateRoot"].Enabled = (_nodesRootList.Count == 0);
 
            if (employeeSymbol != null)
            {
                ReadOnlyCollection<GraphicObject> nodesParent = employeeSymbol.GetNodes(ILOG.Diagrammer.LinkType.Parent);
                ReadOnlyCollection<GraphicObject> nodesChildren = employeeSymbol.GetNodes(ILOG.Diagrammer.LinkType.Child);
                int sameChildren = 0;

                // The handlers read the selection, not the hit test, so this line ties each menu
                // action to the clicked node.
                this.diagramView1.Selection.AddSelectedObject(employeeSymbol);

                // Show, detach and replace need an employee on the node.
                clickedItem.Items["btnShowEmployee"].Enabled = (employeeSymbol.EmployeeID > 0);
                clickedItem.Items["btnDetachEmployee"].Enabled = (employeeSymbol.EmployeeID > 0);
                clickedItem.Items["btnReplaceEmployee"].Enabled = (employeeSymbol.EmployeeID > 0);
                // Attach is allowed on a vacancy, or on a leaf where it adds a second holder of
                // the same job.
                clickedItem.Items["btnAtachEmployee"].Enabled = (employeeSymbol.EmployeeID == 0 || nodesChildren.Count == 0);
                clickedItem.Items["btnExpandAll"].Enabled = (nodesChildren.Count > 0);
                clickedItem.Items["btnCollapseAll"].Enabled = (nodesChildren.Count > 0);
                // Add sibling needs exactly one parent, since the sibling is linked from that
                // parent.
                clickedItem.Items["btnAddSibling"].Enabled = (nodesParent.Count == 1);

                if (nodesParent.Count > 0)
                {
                    // Counts the parent's children that share this node's job, including the node
                    // itself.
                    ReadOnlyCollection<GraphicObject> childrens = nodesParent[0].GetNodes(ILOG.Diagrammer.LinkType.Child);
                    
                    foreach (EmployeeSymbol child in childrens)
                    {
                        if (child.JobID == employeeSymbol.JobID)
                        {
                            sameChildren++;
                        }
                    }    
                }                
                // Add child is disabled when the job has more than one holder drawn. Example:
                // siblings with JobIDs 7, 7 and 9; for either 7, sameChildren is 2, so the item is
                // off.
                clickedItem.Items["btnAddChild"].Enabled = (sameChildren <= 1);
                // A root that already has an employee cannot take another holder, because
                // attaching one links the new symbol from the node's parent, which a root lacks.
                if (nodesParent.Count == 0 && employeeSymbol.EmployeeID != 0)
                {
                    clickedItem.Items["btnAtachEmployee"].Enabled = false;
                }
            }
        }
            
        /// <summary>
        /// Opens the selected node's employee as an MDI tab, reusing an open tab for the same
        /// employee. The company-specific path uses EmployeeForm and checks the tab limit; the
        /// other uses ProjectEmployeeForm with no limit check.
        /// </summary>
        private void btnShowEmployee_Click(object sender, EventArgs e)
        {
            Group graph = (Group)this.diagramView1.Content;
            GraphicObject[] objs = this.diagramView1.Selection.GetSelectedObjects();
            // Zero or several selected symbols stop here with a message; the menu normally leaves
            // exactly one selected.
            if (objs.Length == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (objs.Length > 1)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            // The cast holds because links cannot be selected.
            EmployeeSymbol selectedNode = (EmployeeSymbol)objs[0];

            if (selectedNode != null)
            {
                // Company-specific branch; the tag prefix differs between branches, so each branch
                // only reuses forms it opened itself.
                if (Program.CompanyName == "CALNEREN")
                {
                    bool exists = false;
                    // The tag identifies the form per employee, so a second request reopens the
                    // existing tab.
                    string tag = "EmployeeForm-" + selectedNode.EmployeeID;
                    MDIMain mdiParent = (MDIMain)this.ParentForm;

                    foreach (Form form in this.ParentForm.MdiChildren)
                    {
                        // Every MDI child must carry a Tag, since ToString is called on it.
                        if (form.Tag.ToString() == tag)
                        {

                            // An existing form's tab is moved next to this chart's tab before
                            // activation.
                            MdiTab newTab3 = mdiParent.ultraTabbedMdiManager1.TabFromForm(form);
                            newTab3.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);

                            form.Activate();
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                    {
                        // MaxTabsOpenedReached decides whether another tab may open; when it
                        // returns true nothing is opened.
                        if (mdiParent.MaxTabsOpenedReached())
                        {
                            return;
                        }

                        // Consulta de un empleado
                        Orh_Emp_Employee employee = null;
                        using (new NHSession())
                        {
                            // The employee is loaded inside its own session scope and passed to
                            // the form.
                            employee = new Orh_Emp_EmployeeDao().Load(selectedNode.EmployeeID);
                        }

                        Neo.forms.orh.employee.EmployeeForm employeeForm = new Neo.forms.orh.employee.EmployeeForm(employee);
                        employeeForm.MdiParent = this.ParentForm;
                        employeeForm.WindowState = FormWindowState.Maximized;
                        employeeForm.Text = selectedNode.EmployeeSurname + ", " + selectedNode.EmployeeName;
                        employeeForm.Tag = tag;
                        employeeForm.Show();

                        // The new tab is placed right after this chart's tab.
                        MdiTab newTab2 = mdiParent.ultraTabbedMdiManager1.TabFromForm(employeeForm);
                        newTab2.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                    }
                }
                else
                {
                    // Same reuse-or-open flow with the ProjectEmployeeForm tag and form, and
                    // without the tab limit check.
                    bool exists = false;
                    string tag = "ProjectEmployeeForm-" + selectedNode.EmployeeID;
                    MDIMain mdiParent = (MDIMain)this.ParentForm;

                    foreach (Form form in this.ParentForm.MdiChildren)
                    {
                        if (form.Tag.ToString() == tag)
                        {

                            MdiTab newTab3 = mdiParent.ultraTabbedMdiManager1.TabFromForm(form);
                            newTab3.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);

                            form.Activate();
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                    {
                        // Consulta de un empleado
                        Orh_Emp_Employee employee = null;
                        using (new NHSession())
                        {
                            employee = new Orh_Emp_EmployeeDao().Load(selectedNode.EmployeeID);
                        }

                        Neo.forms.orh.project.ProjectEmployeeForm employeeForm = new Neo.forms.orh.project.ProjectEmployeeForm(employee);
                        employeeForm.MdiParent = this.ParentForm;
                        employeeForm.WindowState = FormWindowState.Maximized;
                        employeeForm.Text = selectedNode.EmployeeSurname + ", " + selectedNode.EmployeeName;
                        employeeForm.Tag = tag;

                        employeeForm.Show();

                        MdiTab newTab2 = mdiParent.ultraTabbedMdiManager1.TabFromForm(employeeForm);
                        newTab2.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                    }
                }
            }
        }
        
        /// <summary>
        /// Shows the selected node's job. The company-specific path opens or reuses a JobForm tab
        /// per job; the other path edits the job in a modal JobEditForm and reloads the chart
        /// unless the dialog is cancelled.
        /// </summary>
        private void btnShowJob_Click(object sender, EventArgs e)
        {
            Group graph = (Group)this.diagramView1.Content;
            GraphicObject[] objs = this.diagramView1.Selection.GetSelectedObjects();
            if (objs.Length == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (objs.Length > 1)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            EmployeeSymbol selectedNode = (EmployeeSymbol)objs[0];
           
            // Company-specific branch; the null test below never fails after the cast.
            if (Program.CompanyName == "CALNEREN")
            {
                if (selectedNode != null)
                {
                    bool exists = false;
                    // One tab per job ID; every symbol of the same job leads to the same tab.
                    string tag = "JobForm-" + selectedNode.JobID;
                    MDIMain mdiParent = (MDIMain)this.ParentForm;

                    foreach (Form form in this.ParentForm.MdiChildren)
                    {
                        if (form.Tag.ToString() == tag)
                        {
                            MdiTab newTab3 = mdiParent.ultraTabbedMdiManager1.TabFromForm(form);
                            newTab3.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);

                            form.Activate();
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                    {
                        if (mdiParent.MaxTabsOpenedReached())
                        {
                            return;
                        }

                        Orh_Job_Job j = null;
                        using (new NHSession())
                        {
                            // The job is reloaded from the database so the form gets current data
                            // rather than the node's cached name.
                            j = new Orh_Job_JobDao().Load(Convert.ToInt32(selectedNode.JobID));
                        }
                        
                        Neo.forms.orh.job.JobForm jobForm = new Neo.forms.orh.job.JobForm(j, false);
                        jobForm.Text = j.Name;
                        jobForm.MdiParent = this.ParentForm;
                        jobForm.WindowState = FormWindowState.Maximized;
                        jobForm.Tag = tag;
                        jobForm.Show();

                        MdiTab newTab2 = mdiParent.ultraTabbedMdiManager1.TabFromForm(jobForm);
                        newTab2.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                    }
                }
            }
            else
            {
                // Non-company path: modal edit of the job.
                Orh_Job_Job j = null;
                using (new NHSession())
                {
                    j = new Orh_Job_JobDao().Load(Convert.ToInt32(selectedNode.JobID));
                }
                
                DialogResult result;
                // JobEditForm gets 0 as the parent ID for a root job and the parent's ID
                // otherwise.
                if (j.Parent == null)
                {
                    Neo.forms.orh.job.JobEditForm form = new Neo.forms.orh.job.JobEditForm(this.ParentForm, 0, j, j.Status, false, false);
                    result = form.ShowDialog();
                }
                else
                {
                    Neo.forms.orh.job.JobEditForm form2 = new Neo.forms.orh.job.JobEditForm(this.ParentForm, j.Parent.ID, j, j.Status, false, false);
                    result = form2.ShowDialog();
                }

                if (result != DialogResult.Cancel) // Se refrescan aunque no se guarde nada, puede haberse cambiado la foto
                {
                    // A full reload rebuilds every node, which also resets the expand state to the
                    // refresh default.
                    btnRefresh_Click(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Creates a new job under the selected node's job, optionally with one employee, writes it
        /// to the database and adds a linked child symbol without reloading. On the
        /// company-specific path a job limit from the system options is checked first.
        /// </summary>
        private void btnAddChild_Click(object sender, EventArgs e)
        {
            if (Program.CompanyName == "CALNEREN") {	
                using (new NHSession())
                {
                    // Compares the number of active jobs with the limit held, encrypted, in the
                    // system option.
                    int numberOfActivesJobs = new Orh_Job_JobDao().CountActiveJobs();
                    Gen_SystemOption maxJobs = new Gen_SystemOptionDao().Load("CALNEREN_MAXJOBS");
                    // RijndaelMethod.Decrypt turns the stored option value back into text,
                    // expected to be an integer limit.
                    string decryptedMaxJobs = integradbaccess.util.RijndaelMethod.Decrypt(maxJobs.Value, "YOUR_ENCRYPTION_KEY");
                    int decryptedMaxJobsInt;
                    // A value that does not decode to an integer stops the action with the error
                    // text instead of allowing unlimited jobs.
                    if (!int.TryParse(decryptedMaxJobs, out decryptedMaxJobsInt))
                    {
                        utils.NeoMessage.ShowError(Program.AppName, OrgChartForm_str_strFraudulentAttempt);
                        return;
                    }   
                    else if (numberOfActivesJobs >= decryptedMaxJobsInt)
                    {
                        // At or over the limit no job is created. Example: limit 50 with 50 active
                        // jobs blocks; "$1" in the message becomes "50".
                        utils.NeoMessage.ShowInfo(Program.AppName, OrgChartForm_str_strMaxJobsReached.Replace("$1", decryptedMaxJobs));
                        return;
                    }
	            }              
            }

            Group graph = (Group)this.diagramView1.Content;

            // Requires exactly one selected symbol, the one the context menu selected.
            GraphicObject[] objs = this.diagramView1.Selection.GetSelectedObjects();
            if (objs.Length == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            else if (objs.Length > 1)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            else
            {
                ReadOnlyCollection<GraphicObject> nodeParent = objs[0].GetNodes(ILOG.Diagrammer.LinkType.Parent);
                EmployeeSymbol selectedNode = (EmployeeSymbol)objs[0];
                // The diagram is dimmed while the modal dialog is open; every exit below restores
                // opacity 1.
                this.SetObjectsOpacity(0.5f);

                // The parameterless dialog asks for a new job name and, optionally, employees and
                // a start date.
                JobEmployeeForm form1 = new JobEmployeeForm();
                if (form1.ShowDialog() == DialogResult.OK)
                {
                    // Dialog controls are read directly after it closes with OK.
                    String jobName = form1.tbJobName.Text;
                    bool selectedEmployee = form1.cbSelectEmployees.Checked;
                    List<int> empIds = form1._empIdsList;
                    DateTime beginDate = form1.neoDatePicker1.Value;

                    Orh_Job_Job job;
                    Orh_Emp_Employee employee = new Orh_Emp_Employee();

                    using (new NHSession())
                    {
                        job = new Orh_Job_Job();
                        job.Name = jobName;                            
                        job.Status = 'A';
                        // The new job's parent is the selected node's job, loaded in the same
                        // session as the insert.
                        Orh_Job_Job p = new Orh_Job_JobDao().Load(selectedNode.JobID);
                        job.Parent = p;

                        // Insert returning null counts as failure: message, restore opacity and
                        // leave the diagram unchanged.
                        if (new Orh_Job_JobDao().Insert(job) != null)
                        {
                            if (selectedEmployee && empIds.Count > 0)
                            {
                                // Only the first chosen employee is assigned, with type "EO" and
                                // the chosen start date; further IDs in empIds are ignored.
                                R_Employee_Job.DomainObjectID id = new R_Employee_Job.DomainObjectID("EO", beginDate, false, empIds[0], job.ID);
                                R_Employee_Job r = new R_Employee_Job(id);

                                // A failed assignment insert shows its own message and stops
                                // before any node is drawn.
                                if (new R_Employee_JobDao().Insert(r) == null)
                                {
                                    utils.NeoMessage.Show(1, Program.AppName, "", OrgChartForm_str_MessageErrorInsertingJobEmployees, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                                    this.SetObjectsOpacity(1);
                                    return;
                                }

                                // The employee is loaded only to fill the new node's name and
                                // photo.
                                employee = new Orh_Emp_EmployeeDao().Load(empIds[0]);
                            }
                        }
                        else
                        {
                            utils.NeoMessage.Show(1, Program.AppName, "", OrgChartForm_str_MessageErrorInsertingJob, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                            this.SetObjectsOpacity(1);
                            return;
                        }
                    }

                    // The new symbol gets the same handler and tooltips as those built by
                    // LoadJobs.
                    EmployeeSymbol newNode = new EmployeeSymbol();
                    newNode.imgDetailsClick += new ILOG.Diagrammer.ObjectMouseEventHandler(node_imgDetailsClick);
                    newNode.ExpandTooltip = this.OrgChartForm_lbl_lblNodeExpand_Tooltip;
                    newNode.CollapseTooltip = this.OrgChartForm_lbl_lblNodeCollapse_Tooltip;
                    newNode.DetailsTooltip = this.OrgChartForm_lbl_lblNodeDetails_Tooltip;

                    if (!_isEditable)
                    {
                        newNode.ImgDetailsVisibility = ILOG.Diagrammer.Visibility.Hidden;
                    }

                    newNode.JobID = job.ID;
                    newNode.JobName = job.Name;
                    newNode.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                    // A fresh job has no subordinates, so its count starts at "0" with the badge
                    // hidden.
                    newNode.CollaboratorsNumber = "0";

                    if (selectedEmployee && empIds.Count > 0)
                    {
                        newNode.EmployeeID = employee.ID;
                        newNode.EmployeeName = employee.Name;
                        newNode.EmployeeSurname = employee.Surname;                            
                        newNode.FullNameToolTip = employee.Name + " " + employee.Surname;
                        newNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Hidden;
                        // FindUserPhoto uses the cache or loads and caches the photo, falling back
                        // to the default image.
                        newNode.Photo = FindUserPhoto(employee.ID);
                    }
                    else
                    {                            
                        newNode.EmployeeID = 0;
                        newNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Visible;
                    }

                    newNode.ShowButton = false;
                    // Added before layout so the layout includes it.
                    graph.Objects.Add(newNode);
                    
                    // Layout runs before the link is added, so the layout pass does not see the
                    // new link.
                    graph.PerformGraphLayout();

                    // Linked from the selected node, making the new node its child.
                    Link link = new Link(selectedNode, newNode);
                    link.Stroke = new ILOG.Diagrammer.Stroke(Color.FromArgb(51, 153, 204), 4);
                    link.EndArrow = null;
                    link.CanSelect = false;
                    graph.Objects.Add(link);

                    if (newNode.EmployeeID > 0)
                    {
                        // A filled position adds one collaborator to each ancestor; a vacancy
                        // changes nothing.
                        Add1ToCollaboratorsNumberAllAscendants(newNode);
                    }

                    // The selected node now has a child, so it shows its expand button and is
                    // opened to show the new node.
                    selectedNode.ShowButton = true;
                    selectedNode.Expanded = true;
                }
                // Restores full opacity after the dialog, whether or not it returned OK.
                this.SetObjectsOpacity(1);
            }
        }

        /// <summary>
        /// Like btnAddChild_Click, but the new job's parent is the selected node's parent job and
        /// the new symbol is linked from that parent, so it appears beside the selected node.
        /// </summary>
        private void btnAddSibling_Click(object sender, EventArgs e)
        {
            if (Program.CompanyName == "CALNEREN") {	
                using (new NHSession())
                {
                    int numberOfActivesJobs = new Orh_Job_JobDao().CountActiveJobs();
                    Gen_SystemOption maxJobs = new Gen_SystemOptionDao().Load("CALNEREN_MAXJOBS");
                    string decryptedMaxJobs = integradbaccess.util.RijndaelMethod.Decrypt(maxJobs.Value, "YOUR_ENCRYPTION_KEY");
                    int decryptedMaxJobsInt;
                    if (!int.TryParse(decryptedMaxJobs, out decryptedMaxJobsInt))
                    {
                        utils.NeoMessage.ShowError(Program.AppName, OrgChartForm_str_strFraudulentAttempt);
                        return;
                    }   
                    else if (numberOfActivesJobs >= decryptedMaxJobsInt)
                    {
                        utils.NeoMessage.ShowInfo(Program.AppName, OrgChartForm_str_strMaxJobsReached.Replace("$1", decryptedMaxJobs));
                        return;
                    }
	            }              
            }

            Group graph = (Group)this.diagramView1.Content;

            GraphicObject[] objs = this.diagramView1.Selection.GetSelectedObjects();
            if (objs.Length == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            else if (objs.Length > 1)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // The parent is read first because a root cannot have a sibling; the menu already
                // disables this item for nodes without exactly one parent.
                ReadOnlyCollection<GraphicObject> nodeParent = objs[0].GetNodes(ILOG.Diagrammer.LinkType.Parent);
                if (nodeParent.Count == 0) // El nodo seleccionado tiene que tener padre
                {
                    utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageSelectedNodeWithoutParent, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    return;
                }

                this.SetObjectsOpacity(0.5f);
                EmployeeSymbol selectedNode = (EmployeeSymbol)objs[0];
                // The first parent link gives the node under which the sibling is created.
                EmployeeSymbol selectedNodeParent = (EmployeeSymbol)nodeParent[0];
                
                JobEmployeeForm form1 = new JobEmployeeForm();
                if (form1.ShowDialog() == DialogResult.OK)
                {
                    String jobName = form1.tbJobName.Text;
                    bool selectedEmployee = form1.cbSelectEmployees.Checked;
                    List<int> empIds = form1._empIdsList;
                    DateTime beginDate = form1.neoDatePicker1.Value;

                    Orh_Job_Job job;
                    Orh_Emp_Employee employee = new Orh_Emp_Employee();

                    using (new NHSession())
                    {
                        job = new Orh_Job_Job();
                        job.Name = jobName;                            
                        job.Status = 'A';
                        // Parent of the new job is the parent node's job, not the selected node's.
                        Orh_Job_Job p = new Orh_Job_JobDao().Load(selectedNodeParent.JobID);
                        job.Parent = p;
                       
                        if (new Orh_Job_JobDao().Insert(job) != null)
                        {
                            if (selectedEmployee && empIds.Count > 0)
                            {
                                R_Employee_Job.DomainObjectID id = new R_Employee_Job.DomainObjectID("EO", beginDate, false, empIds[0], job.ID);
                                R_Employee_Job r = new R_Employee_Job(id);

                                if (new R_Employee_JobDao().Insert(r) == null)
                                {
                                    utils.NeoMessage.Show(1, Program.AppName, "", OrgChartForm_str_MessageErrorInsertingJobEmployees, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                                    this.SetObjectsOpacity(1);
                                    return;
                                }

                                employee = new Orh_Emp_EmployeeDao().Load(empIds[0]);
                            }
                        }
                        else
                        {
                            utils.NeoMessage.Show(1, Program.AppName, "", OrgChartForm_str_MessageErrorInsertingJob, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                            this.SetObjectsOpacity(1);
                            return;
                        }
                    }

                    EmployeeSymbol newNode = new EmployeeSymbol();
                    newNode.imgDetailsClick += new ILOG.Diagrammer.ObjectMouseEventHandler(node_imgDetailsClick);
                    newNode.ExpandTooltip = this.OrgChartForm_lbl_lblNodeExpand_Tooltip;
                    newNode.CollapseTooltip = this.OrgChartForm_lbl_lblNodeCollapse_Tooltip;
                    newNode.DetailsTooltip = this.OrgChartForm_lbl_lblNodeDetails_Tooltip;

                    if (!_isEditable)
                    {
                        newNode.ImgDetailsVisibility = ILOG.Diagrammer.Visibility.Hidden;
                    }

                    newNode.JobID = job.ID;
                    newNode.JobName = job.Name;
                    newNode.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                    newNode.CollaboratorsNumber = "0";

                    newNode.EmployeeID = 0;
                    if (selectedEmployee && empIds.Count > 0)
                    {
                        newNode.EmployeeID = employee.ID;
                        newNode.EmployeeName = employee.Name;
                        newNode.EmployeeSurname = employee.Surname;                            
                        newNode.FullNameToolTip = employee.Name + " " + employee.Surname;
                        newNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Hidden;
                        newNode.Photo = FindUserPhoto(employee.ID);
                    }
                    else
                    {                         
                        newNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Visible;
                    }
                    
                    newNode.ShowButton = false;
                    graph.Objects.Add(newNode);

                    graph.PerformGraphLayout();

                    // The link from the parent makes the new node a sibling of the selected one;
                    // the parent already has children, so its button is not changed.
                    Link link = new Link(selectedNodeParent, newNode);
                    link.Stroke = new ILOG.Diagrammer.Stroke(Color.FromArgb(51, 153, 204), 4);
                    link.EndArrow = null;
                    link.CanSelect = false;
                    graph.Objects.Add(link);

                    if (newNode.EmployeeID > 0)
                    {
                        Add1ToCollaboratorsNumberAllAscendants(newNode);
                    }                        
                }

                this.SetObjectsOpacity(1);
            }
        }

        /// <summary>
        /// Puts an employee on the selected node's job. On a vacancy the node itself is filled in
        /// place; on an occupied leaf a second symbol for the same job is added beside it. Both
        /// paths write the assignment through AssignEmployeesAndAddCompetences and add one to the
        /// ancestors' counts when an employee was assigned.
        /// </summary>
        private void btnAtachEmployee_Click(object sender, EventArgs e)
        {
            Group graph = (Group)this.diagramView1.Content;
            GraphicObject[] objs = this.diagramView1.Selection.GetSelectedObjects();
            if (objs.Length == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (objs.Length > 1)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            EmployeeSymbol selectedNode = (EmployeeSymbol)objs[0];
            this.SetObjectsOpacity(0.5f);

            // Vacancy: the node is filled in place; no new symbol is created.
            if (selectedNode.EmployeeID == 0)
            {
                // This dialog overload receives the job name and ID of the selected node.
                JobEmployeeForm form1 = new JobEmployeeForm(selectedNode.JobName, selectedNode.JobID);
                DialogResult x = form1.ShowDialog();
                if (x == DialogResult.OK)
                {                        
                    bool selectedEmployee = form1.cbSelectEmployees.Checked;
                    List<int> empIds = form1._empIdsList;
                    DateTime beginDate = form1.neoDatePicker1.Value;
                    // changeType is passed unchanged to AssignEmployeesAndAddCompetences, as in
                    // the other assign calls of this form.
                    int changeType = 2;
                    bool inserted = false;
                    Orh_Emp_Employee employee = null;
                    
                    // The using block is the body of this if, so without a chosen employee no
                    // session opens and nothing is written.
                    if (selectedEmployee && empIds.Count > 0)
                    using (new NHSession())
                    {
                        employee = new Orh_Emp_EmployeeDao().Load(empIds[0]);

                        // Only the first chosen employee is assigned; the call reports success as
                        // a bool.
                        if (new R_Employee_JobDao().AssignEmployeesAndAddCompetences(
                            empIds[0].ToString(), selectedNode.JobID, "EO", beginDate, false, changeType))
                        {
                            inserted = true;
                        }
                        else
                        {
                            utils.NeoMessage.ShowError(Program.AppName, OrgChartForm_str_MessageError);
                        }                            
                    }

                    if (selectedEmployee && empIds.Count > 0)
                    {
                        if (inserted)
                        {
                            // The node is updated only after the assignment succeeded, so a
                            // failure leaves it as a vacancy.
                            selectedNode.EmployeeID = employee.ID;
                            selectedNode.EmployeeName = employee.Name;
                            selectedNode.EmployeeSurname = employee.Surname;                                
                            selectedNode.FullNameToolTip = employee.Name + " " + employee.Surname;
                            selectedNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Hidden;
                            selectedNode.Photo = FindUserPhoto(employee.ID);
                            // The filled vacancy adds one collaborator to each ancestor.
                            Add1ToCollaboratorsNumberAllAscendants(selectedNode);
                        }                            
                    }
                }
            }
            else if (selectedNode.EmployeeID > 0)
            {
                // A second holder may only be added to a leaf, since the new symbol has no
                // children of its own.
                if (selectedNode.GetNodes(ILOG.Diagrammer.LinkType.Child).Count > 0)
                {
                    utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageNodeIsNotLeaf, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    return;
                }
                // Same dialog as for a vacancy, bound to the selected node's job.
                JobEmployeeForm form1 = new JobEmployeeForm(selectedNode.JobName, selectedNode.JobID);
                if (form1.ShowDialog() == DialogResult.OK)
                {
                    bool selectedEmployee = form1.cbSelectEmployees.Checked;
                    List<int> empIds = form1._empIdsList;
                    DateTime beginDate = form1.neoDatePicker1.Value;

                    Orh_Emp_Employee employee = new Orh_Emp_Employee();
                    int changeType = 2;
                    if (selectedEmployee && empIds.Count > 0)
                    using (new NHSession())
                    {
                        employee = new Orh_Emp_EmployeeDao().Load(empIds[0]);

                        if(!new R_Employee_JobDao().AssignEmployeesAndAddCompetences(
                            empIds[0].ToString(), selectedNode.JobID, "EO", beginDate, false, changeType))
                        {
                            utils.NeoMessage.ShowError(Program.AppName, OrgChartForm_str_MessageError);
                            this.SetObjectsOpacity(1);
                            return;
                        }
                    }

                    // The new symbol carries the same JobID and job name as the selected node,
                    // forming one more holder of that job.
                    EmployeeSymbol newNode = new EmployeeSymbol();
                    newNode.imgDetailsClick += new ILOG.Diagrammer.ObjectMouseEventHandler(node_imgDetailsClick);
                    newNode.ExpandTooltip = this.OrgChartForm_lbl_lblNodeExpand_Tooltip;
                    newNode.CollapseTooltip = this.OrgChartForm_lbl_lblNodeCollapse_Tooltip;
                    newNode.DetailsTooltip = this.OrgChartForm_lbl_lblNodeDetails_Tooltip;

                    if (!_isEditable)
                    {
                        newNode.ImgDetailsVisibility = ILOG.Diagrammer.Visibility.Hidden;
                    }
                    newNode.JobID = selectedNode.JobID;
                    newNode.JobName = selectedNode.JobName;
                    newNode.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                    newNode.CollaboratorsNumber = "0";
                    if (selectedEmployee && empIds.Count > 0)
                    {
                        newNode.EmployeeID = employee.ID;
                        newNode.EmployeeName = employee.Name;
                        newNode.EmployeeSurname = employee.Surname;                            
                        newNode.FullNameToolTip = employee.Name + " " + employee.Surname;
                        newNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Hidden;
                        newNode.Photo = FindUserPhoto(employee.ID);
                    }
                    else
                    {                         
                        newNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Visible;
                    }
                    newNode.ShowButton = false;

                    graph.Objects.Add(newNode);

                    graph.PerformGraphLayout();

                    // Indexes the first parent without a check; the context menu disables this
                    // action for a root with an employee, so a parent exists on the menu path.
                    EmployeeSymbol selectedNodeParent = (EmployeeSymbol)selectedNode.GetNodes(ILOG.Diagrammer.LinkType.Parent)[0];
                    Link link = new Link(selectedNodeParent, newNode);
                    link.Stroke = new ILOG.Diagrammer.Stroke(Color.FromArgb(51, 153, 204), 4);
                    link.EndArrow = null;
                    link.CanSelect = false;
                    graph.Objects.Add(link);
                    if (newNode.EmployeeID > 0)
                    {
                        // A new holder counts as one more collaborator for each ancestor.
                        Add1ToCollaboratorsNumberAllAscendants(newNode);
                    }
                }
            }
            // Restores opacity on the paths that did not return early.
            this.SetObjectsOpacity(1);
        }

        /// <summary>
        /// Returns an employee's photo: a decoded image from the cache, or the default image when
        /// the cached entry has no bytes; if the employee is not cached, the photo is loaded,
        /// appended to the cache and decoded, with the default image when none exists.
        /// </summary>
        private system.Drawing.Bitmap FindUserPhoto(int empID)
        {   
            bool loaded = false;
            // The first cached entry with this ID decides the result; later duplicates are never
            // looked at.
            foreach (Orh_Emp_EmployeePhoto eph in this._empPhotoCol)
            {
                if (eph.ID == empID)
                {
                    loaded = true;

                    if (eph.Image != null)
                    {
                        // Unlike the tree build, this decode has no try block, so bytes that
                        // cannot be decoded throw to the caller.
                        System.IO.MemoryStream ms = new System.IO.MemoryStream(eph.Image);
                        system.Drawing.Bitmap image = (system.Drawing.Bitmap)system.Drawing.Image.FromStream(ms);
                        return image;
                    }
                    else
                    {
                        return Properties.Resources._00000000;
                    }
                }
            }

            if (loaded == false)
            {
                using (new NHSession())
                {
                    // Loaded in its own session scope, since this can run outside any other.
                    Orh_Emp_EmployeePhoto photo = new Orh_Emp_EmployeePhotoDao().Load(empID);
                    if (photo != null)
                    {
                        // Caching even a photo without image bytes stops later calls for this
                        // employee from querying again.
                        this._empPhotoCol.Add(photo);

                        if (photo.Image != null)
                        {
                            System.IO.MemoryStream ms = new System.IO.MemoryStream(photo.Image);
                            system.Drawing.Bitmap image = (system.Drawing.Bitmap)system.Drawing.Image.FromStream(ms);
                            return image;
                        }
                    }
                }
            }
            // Default image when no photo could be found or decoded.
            return Properties.Resources._00000000;
        }

        /// <summary>
        /// Ends the selected employee's open assignment on the chosen date. If other symbols under
        /// the same parent share the job, this symbol and its parent link are removed; otherwise
        /// the node turns into a vacancy. Either way each ancestor loses one collaborator.
        /// </summary>
        private void btnDetachEmployee_Click(object sender, EventArgs e)
        {
            Group graph = (Group)this.diagramView1.Content;
            GraphicObject[] objs = this.diagramView1.Selection.GetSelectedObjects();
            if (objs.Length == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (objs.Length > 1)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            EmployeeSymbol selectedNode = (EmployeeSymbol)objs[0];
            EmployeeSymbol selectedNodeParent = null;
            // Roots have no parent link, so selectedNodeParent stays null and
            // existsMoreEmployeesOnJob returns false for them.
            if (objs[0].GetNodes(ILOG.Diagrammer.LinkType.Parent).Count > 0)
            {
                selectedNodeParent = (EmployeeSymbol)objs[0].GetNodes(ILOG.Diagrammer.LinkType.Parent)[0];
            }
            bool moreEmployeesOnJob = false;

            // Decided before any change, while the sibling symbols are still in the graph.
            if (existsMoreEmployeesOnJob(selectedNode, selectedNodeParent))
            {
                moreEmployeesOnJob = true;
            }

            // A vacancy has nothing to detach, so nothing happens.
            if (selectedNode.EmployeeID > 0)
            {
                this.SetObjectsOpacity(0.5f);

                List<R_Employee_Job> r_Employee_getFilteredEmployeesAndJobsList;
                // Looks up the open "EO" assignment of this employee on this job.
                using (new NHSession())
                {
                    Dictionary<string, object> properties = new Dictionary<string, object>();
                    properties.Add("ID.Type", "EO");
                    properties.Add("EndDate", null);
                    properties.Add("ID.EmpID", selectedNode.EmployeeID);
                    properties.Add("ID.JobID", selectedNode.JobID);
                    r_Employee_getFilteredEmployeesAndJobsList = new R_Employee_JobDao().ListByProperties(properties);                                                          
                }

                // The dialog opens only when exactly one open assignment matches; zero or several
                // end the action silently.
                if (r_Employee_getFilteredEmployeesAndJobsList.Count == 1)
                {
                    DetachEmployeeFromJobForm form = new DetachEmployeeFromJobForm(r_Employee_getFilteredEmployeesAndJobsList[0]);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Converting through ToShortDateString and back keeps only the date part
                        // of the chosen value.
                        DateTime endDate = Convert.ToDateTime(form.neoDatePickerEnd.Value.ToShortDateString());
                        using (new NHSession()) 
                        {
                            R_Employee_Job r = r_Employee_getFilteredEmployeesAndJobsList[0];
                            // Setting EndDate ends the assignment, which then drops out of the
                            // open-assignment query used to build the tree.
                            r.EndDate = endDate;
                            new R_Employee_JobDao().Update(r);
                        }

                        // Other holders remain, so this symbol is removed rather than left as a
                        // vacancy beside them.
                        if (moreEmployeesOnJob == true)
                        {
                            // Ancestors are updated before the node is removed, because the walk
                            // follows its parent link, which is disposed next.
                            Sub1ToCollaboratorsNumberAllAscendants(selectedNode);
                            
                            // Only the link to the parent is removed; a leaf has no child links.
                            ReadOnlyCollection<ILOG.Diagrammer.ILink> linkCol = selectedNode.GetLinks(ILOG.Diagrammer.LinkType.Parent);
                            foreach (ILOG.Diagrammer.ILink l in linkCol)
                            {
                                Link link = (Link)l;
                                link.RemoveFromParent();
                                link.Dispose();
                            }

                            // The symbol leaves the graph and is disposed, so no reference to it
                            // may be kept.
                            selectedNode.RemoveFromParent();
                            selectedNode.Dispose();
                        }
                        else
                        {
                            // Last holder: the node stays as a vacancy of the same job with an
                            // EmployeeID of 0 and no photo.
                            selectedNode.EmployeeID = 0;
                            selectedNode.EmployeeName = "";
                            selectedNode.EmployeeSurname = "";                                    
                            selectedNode.FullNameToolTip = "";                                    
                            selectedNode.Photo = null;
                            selectedNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Visible;
                            Sub1ToCollaboratorsNumberAllAscendants(selectedNode);
                        }
                    }
                }

                this.SetObjectsOpacity(1);
            }
        }

        /// <summary>
        /// Returns true when another child of parentNode has the same JobID and a different
        /// EmployeeID, meaning the job has another holder drawn. Example: siblings (job 7, employee
        /// 3) and (job 7, employee 5) give true for either. A null parentNode gives false.
        /// </summary>
        private bool existsMoreEmployeesOnJob(EmployeeSymbol node, EmployeeSymbol parentNode)
        {
            if (parentNode != null)
            {
                ReadOnlyCollection<GraphicObject> nodesChilds = parentNode.GetNodes(ILOG.Diagrammer.LinkType.Child);

                foreach(EmployeeSymbol childNode in nodesChilds)
                {
                    if (childNode.JobID == node.JobID && childNode.EmployeeID != node.EmployeeID)
                    {
                        return true;
                    }
                }  
            }

            return false;
        }

        /// <summary>
        /// Swaps the employee on the selected node: the current open assignment ends on the new
        /// start date, the chosen employee is assigned from that date, and the node shows the new
        /// person. Ancestor counts do not change because one holder replaces another.
        /// </summary>
        private void btnReplaceEmployee_Click(object sender, EventArgs e)
        {
            Group graph = (Group)this.diagramView1.Content;
            GraphicObject[] objs = this.diagramView1.Selection.GetSelectedObjects();
            if (objs.Length == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (objs.Length > 1)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            EmployeeSymbol selectedNode = (EmployeeSymbol)objs[0];
            
            // A vacancy cannot be replaced; the message shown is the select-one-node text.
            if (selectedNode.EmployeeID == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            this.SetObjectsOpacity(0.5f);

            // The dialog receives the job and the current employee to replace.
            ReplaceEmployeeFromJobForm form = new ReplaceEmployeeFromJobForm(selectedNode.JobID, selectedNode.EmployeeID);
            if (form.ShowDialog() == DialogResult.OK)
            {
                List<int> empIds = form._empIdsList;
                DateTime beginDate = form.neoDatePickerBeginDate.Value;
                int changeType = 2;
                Orh_Emp_Employee newEmpLoaded = new Orh_Emp_Employee();

                using (new NHSession())
                {
                    // The end of the old assignment and the new assignment are written inside one
                    // session scope.
                    R_Employee_JobDao r_EmpDao = new R_Employee_JobDao();
                    if (empIds.Count > 0)
                    {
                        List<R_Employee_Job> r_Employee_getFilteredEmployeesAndJobsList = new List<R_Employee_Job>();
                        Dictionary<string, object> properties = new Dictionary<string, object>();
                        properties.Add("ID.Type", "EO");
                        properties.Add("EndDate", null);
                        properties.Add("ID.JobID", selectedNode.JobID);
                        properties.Add("ID.EmpID", selectedNode.EmployeeID);
                        r_Employee_getFilteredEmployeesAndJobsList = r_EmpDao.ListByProperties(properties);

                        // The old assignment ends on the new one's start date, so there is no gap
                        // between holders; indexing [0] expects the open assignment to exist.
                        r_Employee_getFilteredEmployeesAndJobsList[0].EndDate = beginDate;
                        r_EmpDao.Update(r_Employee_getFilteredEmployeesAndJobsList[0]);

                        // If the new assignment fails, the old assignment has already been
                        // updated; the node is left showing the previous employee.
                        if (!new R_Employee_JobDao().AssignEmployeesAndAddCompetences(
                            empIds[0].ToString(), selectedNode.JobID, "EO", beginDate, false, changeType))
                        {
                            utils.NeoMessage.ShowError(Program.AppName, OrgChartForm_str_MessageError);
                            this.SetObjectsOpacity(1);
                            return;
                        }

                        newEmpLoaded = new Orh_Emp_EmployeeDao().Load(empIds[0]);
                    }
                }

                // Only when an employee was chosen is the node changed.
                if (empIds.Count > 0)
                {
                    selectedNode.EmployeeID = newEmpLoaded.ID;
                    selectedNode.EmployeeName = newEmpLoaded.Name;
                    selectedNode.EmployeeSurname = newEmpLoaded.Surname;                        
                    selectedNode.FullNameToolTip = newEmpLoaded.Name + " " + newEmpLoaded.Surname;
                    selectedNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Hidden;
                    selectedNode.Photo = FindUserPhoto(newEmpLoaded.ID);
                }
            }

            this.SetObjectsOpacity(1);
        }

        /// <summary>
        /// Moves the selected node's job and all its descendant jobs to historic status and
        /// detaches their employees in the database, after two confirmations, then removes the
        /// subtree and the other holders of the same job from the diagram and corrects the
        /// ancestors' collaborator counts.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            Group graph = (Group)this.diagramView1.Content;
            GraphicObject[] objs = this.diagramView1.Selection.GetSelectedObjects();
            
            if (objs.Length == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (objs.Length > 1)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            EmployeeSymbol selectedNode = (EmployeeSymbol)objs[0];
            EmployeeSymbol selectedNodeParent = null;
            if (objs[0].GetNodes(ILOG.Diagrammer.LinkType.Parent).Count > 0)
            {
                selectedNodeParent = (EmployeeSymbol)objs[0].GetNodes(ILOG.Diagrammer.LinkType.Parent)[0];
            }
            
            // First confirmation, before any query is made.
            if (utils.NeoMessage.Show(2, Program.AppName, "", OrgChartForm_str_QuestionSureToDelete1, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }

            DataTable dt = new DataTable();
            using (new NHSession()) 
            {
                // Same query as CalculateCollaborators, for the selected job's subtree only, to
                // fill the second question.
                dt = new R_Employee_JobDao().GetNumCollaboratorsAllDescendants(selectedNode.JobID, 'A');
            }

            // "$1" becomes the number of rows returned, one per job in the subtree.
            string txtDeleteQuestionMessage = OrgChartForm_str_QuestionSureToDelete2.Replace("$1", (dt.Rows.Count).ToString());
            string numEmps = "0";
            foreach (DataRow rows in dt.Rows)
            {   
                // "$2" comes from the selected job's own row: its employees plus its
                // collaborators. Example: numEmps 1 and numCollaborators 4 give "5".
                if (rows["jobID"].ToString() == selectedNode.JobID.ToString())
                {
                    numEmps = (Convert.ToInt32(rows["numEmps"]) + Convert.ToInt32(rows["numCollaborators"])).ToString();
                }
            }

            // Stays "0" when no row matches the selected job.
            txtDeleteQuestionMessage = txtDeleteQuestionMessage.Replace("$2", numEmps);
            if (utils.NeoMessage.Show(2, Program.AppName, "", txtDeleteQuestionMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }

            // Scratch state is reset per delete, so counts and lists cannot leak from an earlier
            // one.
            _linksToRemove = new List<Link>();
            _nodesToRemove = new List<EmployeeSymbol>();
            _numCollaboratorsToDelete = 0;

            bool jobUpdated = false;

            using (new NHSession()) 
            {
                DateTime dtFechaActual = DateTime.Now;
                    // The date passed is today with the time cut off; a false result leaves the
                    // diagram untouched and shows an error.
                    jobUpdated = new Orh_Job_JobDao().StatusToHistoricAndDetachEmployeesAllDescendants(
                         selectedNode.JobID, new DateTime(dtFechaActual.Year, dtFechaActual.Month, dtFechaActual.Day));
	        }    

            if (jobUpdated)
            {
                // Elementos primero hijo del seleccionado
                ReadOnlyCollection<ILOG.Diagrammer.ILink> linkCol = selectedNode.GetLinks(ILOG.Diagrammer.LinkType.Parent);
                // The link to the parent is removed along with the node.
                foreach (ILOG.Diagrammer.ILink l in linkCol)
                {
                    Link link = (Link)l;
                    _linksToRemove.Add(link);
                }

                List<GraphicObject> elements = new List<GraphicObject>();
                elements.Add(selectedNode);
                ReadOnlyCollection<GraphicObject> nc = new ReadOnlyCollection<GraphicObject>(elements);
                // Collects the selected node, every descendant, their child links and the number
                // of employees among them.
                SearchDescendantsNodesToDelete(nc);

                if (selectedNodeParent != null)
                {
                    // The other symbols of the same job under the same parent are other holders of
                    // the deleted job, so they are removed too.
                    ReadOnlyCollection<GraphicObject> nCol = selectedNodeParent.GetNodes(ILOG.Diagrammer.LinkType.Child);

                    foreach (EmployeeSymbol child in nCol)
                    {
                        // Compares the EmployeeID to skip the selected symbol itself, which the
                        // descendant search already holds.
                        if (child.JobID == selectedNode.JobID && child.EmployeeID != selectedNode.EmployeeID)
                        {
                            _nodesToRemove.Add(child);

                            if (child.EmployeeID > 0)
                            {
                                _numCollaboratorsToDelete++;
                            }

                            ReadOnlyCollection<ILOG.Diagrammer.ILink> childLinkCol = child.GetLinks(ILOG.Diagrammer.LinkType.Parent);
                            foreach (ILOG.Diagrammer.ILink l in childLinkCol)
                            {
                                Link link = (Link)l;
                                _linksToRemove.Add(link);
                            }
                        }
                    }
                    // Counted before anything is removed: one child means the selected node is the
                    // parent's only child, so the parent becomes a leaf and loses its button and
                    // badge.
                    if (selectedNodeParent.GetNodes(ILOG.Diagrammer.LinkType.Child).Count == 1)
                    {
                        selectedNodeParent.ShowButton = false;
                        selectedNodeParent.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                    }
                }

                // Links are removed before the nodes they join.
                foreach (Link l in _linksToRemove)
                {
                    l.RemoveFromParent();
                    l.Dispose();
                }

                // Each node is also dropped from _nodesRootList, so deleting a root keeps the root
                // list current.
                foreach (EmployeeSymbol es in _nodesToRemove)
                {
                    _nodesRootList.Remove(es);
                    es.RemoveFromParent();
                    es.Dispose();
                }

                if (selectedNodeParent != null)
                {
                    // Subtracts the removed employees from the parent and each ancestor above it.
                    UpdateNumCollaboratorsAllAscendantsWithDeleted(selectedNodeParent);
                }
            }
            else
            {
                utils.NeoMessage.Show(1, Program.AppName, "", OrgChartForm_str_MessageError, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        /// <summary>
        /// Creates a job without a parent, optionally with one employee, and adds it as a new root
        /// symbol. Runs from the context menu when the chart is empty and from the toolbar add-root
        /// button. The company-specific job limit check comes first, as in btnAddChild_Click.
        /// </summary>
        private void btnCreateRoot_Click(object sender, EventArgs e)
        {
            if (Program.CompanyName == "CALNEREN") {	
                using (new NHSession())
                {
                    int numberOfActivesJobs = new Orh_Job_JobDao().CountActiveJobs();
                    Gen_SystemOption maxJobs = new Gen_SystemOptionDao().Load("CALNEREN_MAXJOBS");
                    string decryptedMaxJobs = integradbaccess.util.RijndaelMethod.Decrypt(maxJobs.Value, "YOUR_ENCRYPTION_KEY");
                    int decryptedMaxJobsInt;
                    if (!int.TryParse(decryptedMaxJobs, out decryptedMaxJobsInt))
                    {
                        utils.NeoMessage.ShowError(Program.AppName, OrgChartForm_str_strFraudulentAttempt);
                        return;
                    }
                    else if (numberOfActivesJobs >= decryptedMaxJobsInt)
                    {
                        utils.NeoMessage.ShowInfo(Program.AppName, OrgChartForm_str_strMaxJobsReached.Replace("$1", decryptedMaxJobs));
                        return;
                    }
	            }              
            }

            // Same dialog and reading of its controls as in btnAddChild_Click.
            JobEmployeeForm form1 = new JobEmployeeForm();
            if (form1.ShowDialog() == DialogResult.OK)
            {
                String jobName = form1.tbJobName.Text;
                bool selectedEmployee = form1.cbSelectEmployees.Checked;
                List<int> empIds = form1._empIdsList;
                DateTime beginDate = form1.neoDatePicker1.Value;

                Orh_Job_Job job;
                Orh_Emp_Employee employee = new Orh_Emp_Employee();
                

                using (new NHSession())
                {
                    job = new Orh_Job_Job();
                    job.Name = jobName;                        
                    job.Status = 'A';
                    
                    
                    // No Parent is set, so the job is stored as a root job.
                    if (new Orh_Job_JobDao().Insert(job) != null)
                    {
                        if (selectedEmployee && empIds.Count > 0)
                        {
                            R_Employee_Job.DomainObjectID id = new R_Employee_Job.DomainObjectID("EO", beginDate, false, empIds[0], job.ID);
                            R_Employee_Job r = new R_Employee_Job(id);

                            if (new R_Employee_JobDao().Insert(r) == null)
                            {
                                utils.NeoMessage.Show(1, Program.AppName, "", OrgChartForm_str_MessageErrorInsertingJobEmployees, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                return;
                            }

                            employee = new Orh_Emp_EmployeeDao().Load(empIds[0]);
                        }
                    }
                    else
                    {
                        utils.NeoMessage.Show(1, Program.AppName, "", OrgChartForm_str_MessageErrorInsertingJob, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }

                // Built like the other new nodes, but with no link, since a root has no parent.
                EmployeeSymbol newNode = new EmployeeSymbol();

                if (!_isEditable)
                {
                    newNode.ImgDetailsVisibility = ILOG.Diagrammer.Visibility.Hidden;
                }

                newNode.imgDetailsClick += new ILOG.Diagrammer.ObjectMouseEventHandler(node_imgDetailsClick);
                newNode.ExpandTooltip = this.OrgChartForm_lbl_lblNodeExpand_Tooltip;
                newNode.CollapseTooltip = this.OrgChartForm_lbl_lblNodeCollapse_Tooltip;
                newNode.DetailsTooltip = this.OrgChartForm_lbl_lblNodeDetails_Tooltip;

                newNode.JobID = job.ID;
                newNode.JobName = job.Name;
                newNode.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                newNode.CollaboratorsNumber = "0";

                if (selectedEmployee && empIds.Count > 0)
                {
                    newNode.EmployeeID = employee.ID;
                    newNode.EmployeeName = employee.Name;
                    newNode.EmployeeSurname = employee.Surname;                        
                    newNode.FullNameToolTip = employee.Name + " " + employee.Surname;
                    newNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Hidden;
                    newNode.Photo = FindUserPhoto(employee.ID);
                }
                else
                {                        
                    newNode.EmployeeID = 0;
                    newNode.VacancyVisibility = ILOG.Diagrammer.Visibility.Visible;
                }

                newNode.ShowButton = false;

                Group graph = (Group)this.diagramView1.Content;
                graph.Objects.Add(newNode);

                // Registering the new root makes later expand, collapse, count and delete actions
                // treat it as a root.
                this._nodesRootList.Add(newNode);

                // Zooms out and back in around the new node's location so the view is redrawn
                // around it.
                this.diagramView1.ZoomOut(new Point((int)newNode.Location.X, (int)newNode.Location.Y));
                this.diagramView1.ZoomIn(new Point((int)newNode.Location.X, (int)newNode.Location.Y));
            }
        }

        /// <summary>
        /// Subtracts _numCollaboratorsToDelete from the given node and every ancestor, starting
        /// with the node itself. Example: with 3 removed employees, parent "10" becomes "7" and
        /// grandparent "25" becomes "22".
        /// </summary>
        private void UpdateNumCollaboratorsAllAscendantsWithDeleted(EmployeeSymbol node)
        {
            int cont = System.Convert.ToInt32(node.CollaboratorsNumber);
            
            // A count of 0 is left as is; any positive count is reduced by the full number,
            // whatever its size.
            if (cont > 0)
            {
                node.CollaboratorsNumber = (cont - this._numCollaboratorsToDelete).ToString();
            }

            ReadOnlyCollection<GraphicObject> nodesParent = node.GetNodes(ILOG.Diagrammer.LinkType.Parent);
            if (nodesParent.Count > 0)
            {
                // Follows the first parent link up to a root.
                UpdateNumCollaboratorsAllAscendantsWithDeleted((EmployeeSymbol)(nodesParent[0]));
            }
        }

        /// <summary>
        /// Depth-first walk that adds each node to _nodesToRemove, counts those with an employee in
        /// _numCollaboratorsToDelete and adds each node's child links to _linksToRemove.
        /// </summary>
        private void SearchDescendantsNodesToDelete(ReadOnlyCollection<GraphicObject> nodesCol)
        {
            foreach (EmployeeSymbol node in nodesCol)
            {
                _nodesToRemove.Add(node);

                if (node.EmployeeID > 0)
                {
                    _numCollaboratorsToDelete++;
                }

                // Child links are collected here; the link to the start node's parent is added by
                // the caller.
                ReadOnlyCollection<ILOG.Diagrammer.ILink> linkCol = node.GetLinks(ILOG.Diagrammer.LinkType.Child);
                foreach(ILOG.Diagrammer.ILink l in linkCol)
                {
                    Link link = (Link)l;
                    _linksToRemove.Add(link);
                }

                SearchDescendantsNodesToDelete(node.GetNodes(ILOG.Diagrammer.LinkType.Child));
            }
        }

        /// <summary>
        /// Sets the opacity of every top-level object, links included. 0.5 dims the chart while a
        /// modal dialog is open and 1 restores it, so a handler that dims must restore on each
        /// exit.
        /// </summary>
        private void SetObjectsOpacity(float opacity)
        {
            Group graph = (Group)this.diagramView1.Content;

            foreach (GraphicObject node in graph.Objects)
            {
                node.Opacity = opacity;
            }            
        }

        /// <summary>
        /// Expands the whole subtree of the selected node.
        /// </summary>
        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            Group graph = (Group)this.diagramView1.Content;
            GraphicObject[] objs = this.diagramView1.Selection.GetSelectedObjects();
            if (objs.Length == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (objs.Length > 1)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            EmployeeSymbol selectedNode = (EmployeeSymbol)objs[0];
            if (selectedNode != null)
            {
                List<GraphicObject> elements = new List<GraphicObject>();
                elements.Add(selectedNode);

                ReadOnlyCollection<GraphicObject> nodeCol =
                           new ReadOnlyCollection<GraphicObject>(elements);                
                ExpandAllNodes(nodeCol);
            }
        }

        /// <summary>
        /// Collapses the whole subtree of the selected node.
        /// </summary>
        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            Group graph = (Group)this.diagramView1.Content;
            GraphicObject[] objs = this.diagramView1.Selection.GetSelectedObjects();
            if (objs.Length == 0)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (objs.Length > 1)
            {
                utils.NeoMessage.Show(4, Program.AppName, "", OrgChartForm_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            EmployeeSymbol selectedNode = (EmployeeSymbol)objs[0];
            if (selectedNode != null)
            {
                List<GraphicObject> elements = new List<GraphicObject>();
                elements.Add(selectedNode);

                ReadOnlyCollection<GraphicObject> nodeCol =
                           new ReadOnlyCollection<GraphicObject>(elements);
                CollapseAllNodes(nodeCol);
            }
        }

        /// <summary>
        /// Recursively expands every node in nodeCol that has children and hides the badge on all
        /// of them, since the collaborators become visible.
        /// </summary>
        private void ExpandAllNodes(ReadOnlyCollection<GraphicObject> nodeCol)
        {
            ReadOnlyCollection<GraphicObject> cc;

            foreach (EmployeeSymbol node in nodeCol)
            {
                cc = node.GetNodes(ILOG.Diagrammer.LinkType.Child);
                if (cc.Count > 0)
                {
                    node.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                    node.Expanded = true;
                    ExpandAllNodes(cc);
                }
                else
                {
                    node.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                }
            }            
        }
                
        /// <summary>
        /// Recursively collapses every node in nodeCol that has children and shows its badge;
        /// leaves hide the badge. Unlike the parameterless version, the badge shows even when the
        /// count is "0".
        /// </summary>
        private void CollapseAllNodes(ReadOnlyCollection<GraphicObject> nodeCol)
        {
            ReadOnlyCollection<GraphicObject> cc;

            foreach (EmployeeSymbol node in nodeCol)
            {
                cc = node.GetNodes(ILOG.Diagrammer.LinkType.Child);
                if (cc.Count > 0)
                {
                    // Visibility here depends on having children, not on the count text.
                    node.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Visible;
                    node.Expanded = false;
                    CollapseAllNodes(cc);
                }
                else
                {
                    node.CollaboratorsInfoVisible = ILOG.Diagrammer.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Records the pointer position for the hit tests in diagramView1_Click and
        /// contextMenuStrip1_Opening.
        /// </summary>
        private void diagramView1_MouseMove(object sender, MouseEventArgs e)
        {
            this._mouseX = e.X;
            this._mouseY = e.Y;
        }

        /// <summary>
        /// A click on empty space clears the selection; a click on a symbol leaves selection to the
        /// view.
        /// </summary>
        private void diagramView1_Click(object sender, EventArgs e)
        {             
            GraphicObject obj = this.diagramView1.HitTest(new Point(_mouseX, _mouseY));
            EmployeeSymbol employeeSymbol = this.IsEmployeeSymbol(obj);
            if (employeeSymbol == null)
            {
                this.diagramView1.Selection.ClearSelection();                
            }
        }

        /// <summary>
        /// Disposes the startup tip if it was created, so it does not outlive the form.
        /// </summary>
        private void OrgChartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_desktopAlert != null)
            {
                _desktopAlert.Dispose();
            }
        }
    }
}
