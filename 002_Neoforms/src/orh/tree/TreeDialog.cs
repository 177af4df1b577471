/*
 * Presents a modal picker that fills one Infragistics tree control, neoUltraTree1, with one of
 * many hierarchies built by NeoTreeGenerator and hands the user's choice back to the caller. Each
 * constructor runs InitializeComponent, then InitializeLabels, then the Initialize method picked
 * by its Type value. That method loads the nodes and attaches the accept, cancel and node-check
 * handlers for its mode, because the layout code wires no Click handler to either button. On
 * accept, a recursive walk reads node Tags, which pack an ID and a node kind into text split on
 * '-' or '|' (or hold a product info object), turns checked or selected nodes into domain objects
 * or string arrays, raises the mode's event when anything was found and closes the form; the two
 * single-choice modes instead leave their result in public fields. A toggleable search panel and
 * an Excel export work on whichever tree is loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinTree;
using Neo;
using Neo.classes.tree;
using Neo.Properties;
using ZalnoTra;
using IntegraDBAccess.Core;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.orh.tree
{
    public class TreeDialog : Form
    {
        /// <summary>
        /// Modes have their own handler types, with payload classes declared at the end of the
        /// class. The accept handlers raise these events only after collecting at least one item
        /// and only when something has subscribed, so an accept with nothing chosen simply closes
        /// the dialog. The open-job and org-chart handlers carry plain EventArgs and are raised
        /// from buttons added at run time.
        /// </summary>
        public delegate void AcceptButtonHandler(object sender, TreeElementsSelectedEventArgs e);

        public delegate void AreasAcceptHandler(object sender, TreeJobsSelectedEventArgs e);

        public delegate void CompetencesAcceptHandler(object sender, CompetencesAcceptEventArgs e);

        public delegate void OpenJobButtonHandler(object sender, EventArgs e);
        public delegate void JobsAcceptHandler(object sender, TreeJobsSelectedEventArgs e);

        public delegate void OrgChartButtonHandler(object sender, EventArgs e);

        public delegate void QualificationsAcceptHandler(object sender, QualificationsAcceptEventArgs e);

        public delegate void ParticipantsAcceptHandler(object sender, ParticipantsAcceptEventArgs e);

        public delegate void ParticipantsUniqueAcceptHandler(object sender, ParticipantsUniqueAcceptEventArgs e);

        public delegate void ParticipantsProjectsAcceptHandler(object sender, ParticipantsProjectsAcceptEventArgs e);

        public delegate void EmployeesAcceptHandler(object sender, EmployeesAcceptEventArgs e);

        public delegate void ProfessionalAreasAcceptHandler(object sender, ProfessionalAreasAcceptEventArgs e);

        public delegate void CoursesAcceptHandler(object sender, CoursesAcceptEventArgs e);

        public delegate void KnowledgeAreasAcceptHandler(object sender, KnowledgeAreasAcceptEventArgs e);

        public delegate void FlexRetProductsAcceptHandler(object sender, FlexRetProductsAcceptEventArgs e);

        public delegate void ExternalEmployeesAcceptHandler(object sender, ExternalEmployeesAcceptEventArgs e);

        public delegate void ExternalEmployeesByDatesAcceptHandler(object sender, ExternalEmployeesByDatesAcceptEventArgs e);

        public delegate void AllEmployeesByDatesAcceptHandler(object sender, AllEmployeesByDatesAcceptEventArgs e);

        /// <summary>
        /// Selects which tree the constructors build and which handlers they attach. A value works
        /// only with a constructor that lists it: ActiveCompetenceAreas needs the (Type, string)
        /// constructor, ParticipantsInProject and OtherWorkCenterEmployees need the (Type, int)
        /// one, and the two by-dates values need the four-argument one. ActiveJobsStructure is
        /// handled by both the one-argument and the string constructor, with different trees. A
        /// value a constructor does not list leaves the tree as InitializeComponent loaded it, with
        /// no accept handler attached.
        /// </summary>
        public enum Type
        {
            Competences,
            WorkCenter,
            Subdivision,
            InternalCategory,
            CostCenter,
            Level,
            CotizationGroup,
            ProfCategory,
            ActiveJobsStructure,
            Qualifications,
            ActiveCompetenceAreas,
            ActiveAndExternEmployees,
            ActiveAndExternEmployeesUniqueSelection,
            ActiveEmployees,
            ParticipantsInProject,
            OtherWorkCenterEmployees,
            OtherWorkCenterEmployeesByDates,
            AllEmployeesByDates,
            ProfessionalArea,
            KnowledgeArea,
            Courses,
            FlexRetProducts,
        };

        /// <summary>
        /// Flat pre-order list of every node in the tree, rebuilt by btnSearch_Click on each
        /// search; _indexLastFinded indexes into it, so the stored index points just past the last
        /// hit only while the tree keeps the same nodes in the same order.
        /// </summary>
        private IList<Infragistics.Win.UltraWinTree.UltraTreeNode> _nodesList = new List<Infragistics.Win.UltraWinTree.UltraTreeNode>();
        /// <summary>
        /// Re-entrancy guards, one per mode. A nodeCheck handler sets its flag before changing the
        /// check state of other nodes, because each of those changes raises nodeCheck again; with
        /// the flag set, those nested events return at once and the cascade is not restarted from
        /// every child.
        /// </summary>
        private bool _settingNodeCheckBox_Competences;
        private bool _settingNodeCheckBox_Jobs;
        private bool _settingNodeCheckBox_Qualifications;
        private bool _settingNodeCheckBox_ExternalEmployees;
        private bool _settingNodeCheckBox_AllEmployees;
        private bool _settingNodeCheckBox_ProfessionalArea;
        private bool _settingNodeCheckBox_KnowledgeArea;
        private bool _settingNodeCheckBox_Courses;
        /// <summary>
        /// Read by the competence and job nodeCheck handlers. While true, which is the default,
        /// checking or unchecking a node applies the same state to all its descendants; while
        /// false, only the clicked node changes.
        /// </summary>
        private bool _multiCheckingDescendantsEnabled = true; // default value
        private Type _type;
        private string _compName;
        /// <summary>
        /// Table behind the Excel export, recreated on every export; it is a field so AddRecursive2
        /// can append rows while it recurses.
        /// </summary>
        private DataTable _dt = new DataTable();
        /// <summary>
        /// Result lists for each mode; each accept handler assigns a new empty list before its walk
        /// fills it, so results from an earlier accept never carry over into a later one.
        /// </summary>
        private List<string[]> _selectedCompetencesList;
        private List<integradbaccess.Domain.Orh_Job_Job> _selectedJobsCol;
        private List<integradbaccess.Domain.Gen_AdministrationItem> _selectedQualificationsList;
        private List<String> _selectedPartipantList;
        private List<String> _selectedPartipantProjectsList;
        private List<integradbaccess.Domain.Orh_Emp_Employee> _selectedEmployeesList;
        private List<integradbaccess.Domain.Orh_Emp_EmployeeInOut> _selectedEmployeesInOutList;
        private List<integradbaccess.Domain.Orh_Emp_EmployeeInOut> _selectedEmployeesFromAllInOutList;
        private List<integradbaccess.Domain.Gen_AdministrationItem> _selectedProfessionalAreasList;
        private List<integradbaccess.Domain.Gen_AdministrationItem> _selectedKnowledgeAreasList;
        private List<integradbaccess.Domain.Orh_Tra_GenericCourse> _selectedCoursesList;
        /// <summary>
        /// Public companions to the employee lists, filled on accept in the external-employee,
        /// by-dates and all-employees modes with one string array per checked employee, in the
        /// layouts the Get...Info methods build. The events do not carry these arrays, so callers
        /// read the fields after the dialog closes.
        /// </summary>
        public List<string[]> _selectedEmployeesAllInfo;
        public List<string[]> _selectedEmployeesInOutAllInfo;
        public List<string[]> _selectedFromAllEmployeesInOutInfo;
        /// <summary>
        /// Index in _nodesList where the next search starts; 0 means from the beginning. A hit
        /// stores its own index plus one, and typing in the search box or running past the last
        /// node resets it to 0.
        /// </summary>
        private int _indexLastFinded;
        /// <summary>
        /// Single-choice results filled by btnAccept_Areas_Click and btnAccept_OneActiveJob_Click
        /// for callers to read after Close; a null _selectedActiveJob means the job root was
        /// chosen.
        /// </summary>
        public integradbaccess.Domain.Orh_Com_CompetenceArea _selectedActiveArea;
        public integradbaccess.Domain.Orh_Job_Job _selectedActiveJob;
        /// <summary>
        /// Count of checked nodes found by SearchCheckedAreas, reset to 0 at the start of each
        /// call.
        /// </summary>
        public int _numNodesChecked;
        /// <summary>
        /// When true, btnAccept_Jobs_Click also reports a checked root node, as a job with ID 0 and
        /// the root's text.
        /// </summary>
        private bool _allowCheckRoot;
        public bool _rootNodeChecked;
        /// <summary>
        /// Set to true by the cancel handlers of the job, area, external-employee, by-dates and
        /// all-employees modes; the string and int constructors start it at false. The other cancel
        /// handlers leave it as it is.
        /// </summary>
        public bool _canceled;
        public bool _rootNodeSelected;
        /// <summary>
        /// Read by the competence BeforeNodeChecked handler; when true, checking a node first
        /// clears every other check in the tree.
        /// </summary>
        private bool _exclusiveCheckingStyle;
        /// <summary>
        /// Guard for the unique-selection mode: UncheckChildNodes sets it around each uncheck it
        /// performs, so the nodeCheck raised by that uncheck does not start another scan.
        /// </summary>
        private bool _checking;

        /// <summary>
        /// Each pattern matches one lower-case accented vowel. btnSearch_Click lower-cases the
        /// query and every node text first and then replaces these with plain vowels, so "Área" and
        /// "area" compare equal. Upper-case accents are covered because ToLower runs before the
        /// replacement; any other marked letter must match exactly.
        /// </summary>
        private Regex replace_a_Accents = new Regex("[á]", RegexOptions.Compiled);
        private Regex replace_e_Accents = new Regex("[é]", RegexOptions.Compiled);
        private Regex replace_i_Accents = new Regex("[í]", RegexOptions.Compiled);
        private Regex replace_o_Accents = new Regex("[ó]", RegexOptions.Compiled);
        private Regex replace_u_Accents = new Regex("[ú]", RegexOptions.Compiled);

        #region Resources

        /// <summary>
        /// Resource manager for the "labels" assembly, created in InitializeLabels and read again
        /// by ShowPopUpOrgChart, so it must be set before that method runs.
        /// </summary>
        System.Resources.ResourceManager rm;

        String TreeDialog_lbl_ElementSelection;
        String TreeDialog_btn_btnCancel;
        String TreeDialog_btn_btnAccept;
        String TreeDialog_lbl_ActiveAreaSelection;
        String TreeDialog_MessageNoItemsSelected;
        String TreeDialog_lbl_lblJobActualTree;
        String TreeDialog_btn_btnSearch;
        String TreeDialog_btn_btnCloseSearch_Tooltip;
        String TreeDialog_tb_tbSearch_Tooltip;
        String TreeDialog_str_strNoMatchesFound;
        String TreeDialog_str_strNoMoreMatchesFound;
        String TreeDialog_str_strEnterTextToSearch;
        String TreeDialog_lbl_lblSearch;
        String TreeDialog_str_strErrorExportToExcel;
        String TreeDialog_str_strConfirmOpenExcelFile;
        String CompetenceStruct_lbl_lblRootNodeSkills;
        String TreeDialog_tb_btnOrgChart_Tooltip;
        String TreeDialog_tb_btnOrgChart_Text;
        String TreeDialog_tb_btnOrgChartCompetences_Tooltip;
        String TreeDialog_tb_btnOrgChartCompetences_Text;
        String TreeDialog_tb_btnCompetencesOpenJob_Tooltip;
        String TreeDialog_tb_btnCompetencesOpenJob_Text;

        /// <summary>
        /// Loads every localized caption into the string fields above. It must run after
        /// InitializeComponent, because it writes lblSearch and btnSearch, and before any
        /// Initialize method, which copies these strings onto the buttons, header and title; all
        /// four constructors call it in that order. A key absent from the resources makes GetString
        /// return null, and the matching control then shows no text.
        /// </summary>
        private void InitializeLabels()
        {
            rm = new System.Resources.ResourceManager("labels", Assembly.Load("labels"));

            if (rm != null)
            {
                TreeDialog_lbl_ElementSelection = rm.GetString("TreeDialog_lbl_ElementSelection");

                TreeDialog_btn_btnAccept = rm.GetString("TreeDialog_btn_btnAccept");
                TreeDialog_btn_btnCancel = rm.GetString("TreeDialog_btn_btnCancel");
                TreeDialog_lbl_ActiveAreaSelection = rm.GetString("TreeDialog_lbl_ActiveAreaSelection");
                TreeDialog_MessageNoItemsSelected = rm.GetString("TreeDialog_MessageNoItemsSelected");
                TreeDialog_lbl_lblJobActualTree = rm.GetString("TreeDialog_lbl_lblJobActualTree");
                TreeDialog_btn_btnSearch = rm.GetString("TreeDialog_btn_btnSearch");
                TreeDialog_btn_btnCloseSearch_Tooltip = rm.GetString("TreeDialog_btn_btnCloseSearch_Tooltip");
                TreeDialog_tb_tbSearch_Tooltip = rm.GetString("TreeDialog_tb_tbSearch_Tooltip");
                TreeDialog_str_strNoMatchesFound = rm.GetString("TreeDialog_str_strNoMatchesFound");
                TreeDialog_str_strNoMoreMatchesFound = rm.GetString("TreeDialog_str_strNoMoreMatchesFound");
                TreeDialog_str_strEnterTextToSearch = rm.GetString("TreeDialog_str_strEnterTextToSearch");
                TreeDialog_lbl_lblSearch = rm.GetString("TreeDialog_lbl_lblSearch");
                TreeDialog_str_strErrorExportToExcel = rm.GetString("TreeDialog_str_strErrorExportToExcel");
                TreeDialog_str_strConfirmOpenExcelFile = rm.GetString("TreeDialog_str_strConfirmOpenExcelFile");
                CompetenceStruct_lbl_lblRootNodeSkills = rm.GetString("CompetenceStruct_lbl_lblRootNodeSkills");
                TreeDialog_tb_btnOrgChart_Tooltip = rm.GetString("TreeDialog_tb_btnOrgChart_Tooltip");
                TreeDialog_tb_btnOrgChart_Text = rm.GetString("TreeDialog_tb_btnOrgChart_Text");
                TreeDialog_tb_btnOrgChartCompetences_Tooltip = rm.GetString("TreeDialog_tb_btnOrgChartCompetences_Tooltip");
                TreeDialog_tb_btnOrgChartCompetences_Text = rm.GetString("TreeDialog_tb_btnOrgChartCompetences_Text");
                TreeDialog_tb_btnCompetencesOpenJob_Tooltip = rm.GetString("TreeDialog_tb_btnCompetencesOpenJob_Tooltip");
                TreeDialog_tb_btnCompetencesOpenJob_Text = rm.GetString("TreeDialog_tb_btnCompetencesOpenJob_Text");
                lblSearch.Text = TreeDialog_lbl_lblSearch;
                btnSearch.Text = TreeDialog_btn_btnSearch;
            }
        }

        #endregion Resources

        #region Constructors

        /// <summary>
        /// Builds the dialog for the modes that need no extra argument. FlexRetProducts always
        /// loads products with Active status here. Setting Text last replaces the title each
        /// Initialize method set, so these dialogs show the application name instead of the
        /// selection caption.
        /// </summary>
        public TreeDialog(Type type)
        {
            InitializeComponent();
            InitializeLabels();

            switch (type)
            {
                case Type.Competences:

                    InitializeCompetences(type);

                    break;

                case Type.WorkCenter:

                    InitializeWorkCenter(type);

                    break;

                case Type.Subdivision:

                    InitializeSubdivision(type);

                    break;

                case Type.ProfCategory:

                    InitializeProfCategory(type);

                    break;

                case Type.Level:

                    InitializeLevel(type);

                    break;

                case Type.InternalCategory:

                    InitializeInternalCategory(type);

                    break;

                case Type.CotizationGroup:

                    InitializeCotizationGroup(type);

                    break;

                case Type.CostCenter:

                    InitializeCostCenter(type);

                    break;

                case Type.ActiveJobsStructure:

                    InitializeActiveJobStructure(type);

                    break;

                case Type.Qualifications:

                    InitializeQualifications(type);

                    break;

                case Type.ActiveAndExternEmployees:
                    InitializeActiveAndExternEmployees(type);
                    break;

                case Type.ActiveAndExternEmployeesUniqueSelection:
                    InitializeActiveAndExternEmployeesUniqueSelection(type);
                    break;

                case Type.ActiveEmployees:
                    InitializeActiveEmployees(type);
                    break;

                case Type.ProfessionalArea:
                    InitializeProfessionalArea(type);
                    break;

                case Type.KnowledgeArea:
                    InitializeKnowledgeArea(type);
                    break;

                case Type.Courses:
                    InitializeCourses(type);
                    break;

                case Type.FlexRetProducts:
                    InitializeFlexRetPeroducts(integradbaccess.Domain.Orh_Rec_FlexRetProduct.ProductStatus.Active);
                    break;
            }

            this.Text = Program.AppName;
        }

        /// <summary>
        /// Builds the single-choice dialogs, whose name argument becomes the tree header.
        /// MultiSelect is turned off before initialization, matching the accept handlers of these
        /// modes, which reject anything but exactly one selected node. _canceled starts false so
        /// the caller can tell a cancel from an accept after Close.
        /// </summary>
        public TreeDialog(Type type, string name)
        {
            _canceled = false;
            InitializeComponent();
            neoUltraTree1.MultiSelect = false;
            InitializeLabels();

            switch (type)
            {
                case Type.ActiveJobsStructure:

                    InitializeActiveJobStructure(type, name);

                    break;

                case Type.ActiveCompetenceAreas:

                    InitializeActiveCompetenceAreas(type, name);

                    break;
            }

            this.Text = Program.AppName;
        }

        /// <summary>
        /// Builds the multi-select dialogs scoped by one ID, which is passed on to the generator of
        /// that mode's tree. _canceled starts false so a later cancel can be told apart from an
        /// accept.
        /// </summary>
        public TreeDialog(Type type, int itemID)
        {
            _canceled = false;
            InitializeComponent();
            neoUltraTree1.MultiSelect = true;
            InitializeLabels();

            switch (type)
            {
                case Type.ParticipantsInProject:
                    InitializeParticipantsInProject(type, itemID);
                    break;
                case Type.OtherWorkCenterEmployees:
                    InitializeOtherWorkCenterEmployees(itemID);
                    break;
            }

            this.Text = Program.AppName;
        }

        /// <summary>
        /// Builds the date-range employee pickers, passing the work center ID and the begin and end
        /// dates to the tree generator. Unlike the other constructors it hides the form icon and
        /// keeps the selection caption as the window title. The last line runs after the Initialize
        /// method has hidden the find button, so the find button ends up visible in both modes.
        /// </summary>
        public TreeDialog(Type type, int workCenterID, DateTime begin, DateTime end)
        {
            if (type == Type.OtherWorkCenterEmployeesByDates)
            {
                InitializeComponent();
                this.ShowIcon = false;
                InitializeLabels();

                InitializeOtherWorkCenterEmployeesByDates(workCenterID, begin, end);

                neoUltraTree1.ButtonAddVisible = false;
                this.lblSearch.Text = TreeDialog_lbl_lblSearch;
            }
            else
                if (type == Type.AllEmployeesByDates)
                {
                    InitializeComponent();
                    this.ShowIcon = false;
                    InitializeLabels();

                    InitializeAllEmployeesByDates(workCenterID, begin, end);

                    neoUltraTree1.ButtonAddVisible = false;
                    this.lblSearch.Text = TreeDialog_lbl_lblSearch;
                }

            // solo se activa el boton de buscar cuando se carga el componente
            neoUltraTree1.ButtonFindVisible = true;
        }

        #endregion Constructors

        #region Accept event

        /// <summary>
        /// Raised by btnAccept_Click for the structure modes, with [ID, text] pairs for the
        /// selected nodes.
        /// </summary>
        public event AcceptButtonHandler NodesSelectedAccepted;

        /// <summary>
        /// Accept handler for the structure modes (work center, subdivision, professional category,
        /// level, internal category, cotization group and cost center). It reads selected nodes,
        /// not checked ones, and for each keeps the Tag text before the first '-' plus the node
        /// text, so a Tag such as "12-X" yields "12". The event is raised only when something is
        /// selected, but the dialog closes either way.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            var selectedNodesList = new List<string[]>();
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in neoUltraTree1.SelectedNodes)
            {
                var nodeInfo = new string[2];
                nodeInfo[0] = node.Tag.ToString().Split('-')[0];
                nodeInfo[1] = node.Text;
                selectedNodesList.Add(nodeInfo);
            }
            if (selectedNodesList.Count > 0)
            {
                var elementsSelectedArgs = new TreeElementsSelectedEventArgs(selectedNodesList);
                if (NodesSelectedAccepted != null)
                    NodesSelectedAccepted(this, elementsSelectedArgs);
            }
            this.Close();
        }

        /// <summary>
        /// Shared cancel for the structure modes and FlexRet products; it leaves _canceled and
        /// DialogResult untouched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion Accept event

        #region Properties

        public bool MultiCheckingDescendantsEnabled
        {
            get { return _multiCheckingDescendantsEnabled; }
            set { _multiCheckingDescendantsEnabled = value; }
        }

        /// <summary>
        /// Forwards to the tree's Override.SelectionType. The job mode's BeforeNodeChecked handler
        /// reads it, so setting None there makes checking exclusive.
        /// </summary>
        public SelectType SelectionType
        {
            get { return neoUltraTree1.Override.SelectionType; }
            set { neoUltraTree1.Override.SelectionType = value; }
        }

        public bool AllowCheckRoot
        {
            get { return _allowCheckRoot; }
            set { _allowCheckRoot = value; }
        }

        public bool ExclusiveCheckingStyle
        {
            get { return _exclusiveCheckingStyle; }
            set { _exclusiveCheckingStyle = value; }
        }

        #endregion Properties

        #region Competence Methods

        /// <summary>
        /// Raised on competence accept with one four-element array per checked competence, in the
        /// layout GetCompetenceInfo builds.
        /// </summary>
        public event CompetencesAcceptHandler CompetencesAccepted;

        /// <summary>
        /// Raised, after the dialog has closed, by the open-job button that ShowPopUpCompetences
        /// adds when the owner's employee has open job rows.
        /// </summary>
        public event OpenJobButtonHandler OpenJobButtonClicked;

        /// <summary>
        /// Builds the checkbox competence tree: an optional extra root, then the tree from
        /// GenerateCompetencesTree, followed by the competence-specific accept, cancel, cascade and
        /// exclusive-check handlers. Find and Excel export stay available. For the same company
        /// setting that adds the extra root, the Shown event is hooked so ShowPopUpCompetences can
        /// add its button.
        /// </summary>
        private void InitializeCompetences(Type type)
        {
            var generator = new NeoTreeGenerator();

            #region Dummy root for SM

            // Only for one specific Program.CompanyName value: builds an extra root listing
            // technical areas, loaded by IsTechnical true and Status 'A', with their competences,
            // ahead of the generated tree.
            if (Program.CompanyName == "CALNEREN")
            {
                var competenceRootSM = new UltraTreeNode();
                var parametersAreaSM = new Dictionary<string, object>
                                     {
                                         { "IsTechnical", true },
                                         { "Status", 'A' }
                                     };

                List<integradbaccess.Domain.Orh_Com_CompetenceArea> areaSMList;
                List<integradbaccess.Domain.Orh_Com_Competence> competenceSMList;

                // Both lists are loaded inside one NHSession scope; the nodes are built afterwards
                // from the objects already in memory.
                using (new NHSession())
                {
                    areaSMList = new integradbaccess.DataAccess.Orh_Com_CompetenceAreaDao().ListByProperties(parametersAreaSM);
                    competenceSMList = new integradbaccess.DataAccess.Orh_Com_CompetenceDao().ListParentAreaIsTechnical();
                }

                // Only areas with no Parent become main categories, only their direct subareas
                // become subcategories, and only competences whose Area is one of those subareas
                // become leaves, so this root shows exactly two area levels. The nested loops scan
                // the full lists again for each area.
                foreach (var area in areaSMList)
                {
                    if (area.Parent == null)
                    {
                        var mainCategory = new UltraTreeNode();

                        // Key and Tag use the "ID-kind" form that the accept walk parses:
                        // Split('-') on "12-AA" gives kind "AA", which GetCompetenceInfo treats as
                        // an area.
                        mainCategory.Key = area.ID + "-AA";
                        mainCategory.Tag = area.ID + "-AA";
                        mainCategory.Text = area.Name;
                        mainCategory.Override.NodeStyle = NodeStyle.CheckBox;
                        mainCategory.CheckedState = CheckState.Unchecked;
                        mainCategory.LeftImages.Add(Resources._16_FOLDER);

                        competenceRootSM.Nodes.Add(mainCategory);

                        foreach (var subArea in areaSMList)
                            if (subArea.Parent != null && subArea.Parent.ID == area.ID)
                            {
                                var subCategory = new UltraTreeNode();

                                subCategory.Key = subArea.ID + "-AA";
                                subCategory.Tag = subArea.ID + "-AA";
                                subCategory.Text = subArea.Name;
                                subCategory.Override.NodeStyle = NodeStyle.CheckBox;
                                subCategory.CheckedState = CheckState.Unchecked;
                                subCategory.LeftImages.Add(Resources._16_FOLDER);

                                mainCategory.Nodes.Add(subCategory);

                                foreach (var comp in competenceSMList)
                                    if (comp.Area != null && (comp.Area).ID == subArea.ID)
                                    {
                                        var childNode = new UltraTreeNode();

                                        // Kind "C" marks a competence; only nodes of this kind are
                                        // reported on accept.
                                        childNode.Key = comp.ID + "-C";
                                        childNode.Tag = comp.ID + "-C";
                                        childNode.Text = comp.Name;
                                        childNode.Override.NodeStyle = NodeStyle.CheckBox;
                                        childNode.CheckedState = CheckState.Unchecked;

                                        // IsLateral is nullable. Null and false both fall to the
                                        // green image, and only a true value gets the blue image
                                        // tagged "LATERAL".
                                        if (comp.IsLateral != null && (bool)comp.IsLateral)
                                        {
                                            var img = Resources._16_CARD_BLUE;
                                            img.Tag = "LATERAL";
                                            childNode.LeftImages.Add(img);
                                        }
                                        else
                                            childNode.LeftImages.Add(Resources._16_FOLDER_CARD_GREEN);

                                        subCategory.Nodes.Add(childNode);
                                    }
                            }
                    }
                }

                // The root text starts with a space. Its Tag "0-RT" has kind "RT", which is
                // neither "C" nor "AA"/"AH", so the root is never reported and is passed over when
                // GetCompetenceInfo looks for area names.
                competenceRootSM.Text = " " + CompetenceStruct_lbl_lblRootNodeSkills;
                competenceRootSM.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                competenceRootSM.LeftImages.Add(Resources._16_FOLDER_CARD_GREEN);
                competenceRootSM.Tag = "0-RT";
                competenceRootSM.Key = "0-RT";
                competenceRootSM.Override.NodeStyle = NodeStyle.CheckBox;
                competenceRootSM.CheckedState = CheckState.Unchecked;
                competenceRootSM.Expanded = true;

                neoUltraTree1.RootNodes.Add(competenceRootSM);
            }
            #endregion Dummy root for SM

            // Roots are appended in order, so when the extra root exists it comes before this
            // generated root in RootNodes.
            var rootNode = new UltraTreeNode();
            generator.GenerateCompetencesTree(out rootNode, NodeStyle.CheckBox, 1);
            neoUltraTree1.RootNodes.Add(rootNode);

            _settingNodeCheckBox_Competences = false;
            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_Competences_Click);
            btnCancel.Click += new EventHandler(btnCancel_Competences_Click);
            // nodeCheck applies the cascade after a change; BeforeNodeChecked runs before the
            // change and, when ExclusiveCheckingStyle is set, clears the earlier checks.
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_Competences_nodeCheck);
            neoUltraTree1.BeforeNodeChecked += new BeforeCheckEventHandler(neoUltraTree1_Competences_BeforeNodeChecked);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;

            /// En el caso de estar en SM, mostramos el pop up para seleccionar plantilla o abrir perfil del empleado
            if (Program.CompanyName == "CALNEREN")
                this.Shown += new EventHandler(TreeDialog_Shown);
        }

        /// <summary>
        /// Deferred to Shown because ShowPopUpCompetences reads this.Owner, which the constructor
        /// cannot see yet and which is in place once the dialog is shown with an owner.
        /// </summary>
        void TreeDialog_Shown(object sender, EventArgs e)
        {
            ShowPopUpCompetences();
        }

        /// <summary>
        /// Cascades a check change down the subtree. Example: checking an area with two competences
        /// sets the flag and assigns Checked to both; their own nodeCheck events find the flag set
        /// and return, so the cascade runs once from the clicked node. With
        /// MultiCheckingDescendantsEnabled false only the clicked node changes.
        /// </summary>
        private void neoUltraTree1_Competences_nodeCheck(object sender, NodeEventArgs e)
        {
            if (!_settingNodeCheckBox_Competences)
            {
                _settingNodeCheckBox_Competences = true;
                if (_multiCheckingDescendantsEnabled)
                    CheckCompetenceDescendants(e.TreeNode.Nodes, e.TreeNode.CheckedState);
                _settingNodeCheckBox_Competences = false;
            }
        }

        /// <summary>
        /// In exclusive mode, clears every existing check before the new one is applied. Unchecking
        /// nodes here would raise BeforeNodeChecked again, so the tree's handlers are detached for
        /// the duration and attached again afterwards. When ExclusiveCheckingStyle is false nothing
        /// happens.
        /// </summary>
        private void neoUltraTree1_Competences_BeforeNodeChecked(object sender, BeforeCheckEventArgs e)
        {
            if (_exclusiveCheckingStyle)
            {
                // Reflection looks for a non-public instance field named BeforeNodeChecked
                // declared on the tree's runtime type, which holds the delegate subscribed to that
                // event. If no such field exists, or it holds something other than a
                // BeforeCheckEventHandler, the exclusive clearing is skipped. Removing and
                // re-adding the stored delegate takes out, then restores, every handler in it at
                // once, this one included.
                FieldInfo field = neoUltraTree1.GetType().GetField("BeforeNodeChecked", BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                {
                    object value = field.GetValue(neoUltraTree1);
                    if (value is BeforeCheckEventHandler)
                    {
                        BeforeCheckEventHandler handler = (BeforeCheckEventHandler)value;
                        neoUltraTree1.BeforeNodeChecked -= handler;

                        List<Infragistics.Win.UltraWinTree.UltraTreeNode> checkedNodesList = new List<Infragistics.Win.UltraWinTree.UltraTreeNode>();
                        calculateNumCheckedNodes(neoUltraTree1.RootNodes, ref checkedNodesList);
                        // Each uncheck still raises nodeCheck, so with
                        // MultiCheckingDescendantsEnabled the descendants of each cleared node are
                        // cleared too. After this loop only the node being checked, and then its
                        // own cascade, ends up checked.
                        if (checkedNodesList.Count >= 1)
                        {
                            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in checkedNodesList)
                            {
                                node.CheckedState = CheckState.Unchecked;
                            }
                        }

                        neoUltraTree1.BeforeNodeChecked += handler;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one to numChecked for each checked node in the collection and all levels below it;
        /// the caller supplies the starting value, normally 0. Example: a checked root with two
        /// checked children adds 3.
        /// </summary>
        private void GetNumCheckedNodes(Infragistics.Win.UltraWinTree.TreeNodesCollection nodes, ref int numChecked)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in nodes)
            {
                if (node.CheckedState == CheckState.Checked)
                    numChecked++;

                GetNumCheckedNodes(node.Nodes, ref numChecked);
            }
        }

        /// <summary>
        /// Competence cancel; unlike the job cancel it leaves _canceled unchanged.
        /// </summary>
        private void btnCancel_Competences_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Walks every root, including the extra root when present, so competences checked there
        /// are reported too. DialogResult is set to OK even when nothing was collected, so a caller
        /// of ShowDialog sees OK whenever Accept is pressed and learns what was chosen only from
        /// the event.
        /// </summary>
        private void btnAccept_Competences_Click(object sender, EventArgs e)
        {
            _selectedCompetencesList = new List<string[]>();

            SearchCheckedCompetences(neoUltraTree1.RootNodes);

            if (_selectedCompetencesList.Count > 0)
            {
                var competencesAcceptEventArgs = new CompetencesAcceptEventArgs(_selectedCompetencesList);
                if (CompetencesAccepted != null)
                    CompetencesAccepted(this, competencesAcceptEventArgs);
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Abrimos el perfil del puesto seleccionado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnOpenJob_Click(object sender, EventArgs e)
        {
            // The dialog closes before the event is raised, so the subscriber opens the job
            // profile with the picker already gone; with no subscriber the button does nothing,
            // not even close.
            if (OpenJobButtonClicked != null)
            {
                this.Close();
                OpenJobButtonClicked(this, e);
            }
        }

        /// <summary>
        /// Assigns checkStatus to every node in nodeCol and, depth-first, to all their descendants.
        /// Each assignment raises nodeCheck, which is why the competence nodeCheck handler sets its
        /// flag before calling this.
        /// </summary>
        private void CheckCompetenceDescendants(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol, CheckState checkStatus)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                tn.CheckedState = checkStatus;
                CheckCompetenceDescendants(tn.Nodes, checkStatus);
            }
        }

        /// <summary>
        /// Pre-order walk that visits every node whatever its state, so a checked competence under
        /// an unchecked area is still found. Only checked nodes of kind "C" go to
        /// GetCompetenceInfo, and a null result is dropped. Every checked node's Tag must contain a
        /// '-', since Split('-')[1] is read for it.
        /// </summary>
        private void SearchCheckedCompetences(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked)
                {
                    string nodeRelType = tn.Tag.ToString().Split('-')[1];

                    if (nodeRelType == "C")
                    {
                        string[] competenceInfo = GetCompetenceInfo(tn);

                        if (competenceInfo != null)
                            _selectedCompetencesList.Add(competenceInfo);
                    }
                }

                SearchCheckedCompetences(tn.Nodes);
            }
        }

        /// <summary>
        /// Builds the four-element result for one competence node. The category is the parent's
        /// text when the parent's kind is "AA" or "AH". The area is found by walking up from the
        /// parent to the top; each "AA"/"AH" ancestor overwrites it, so it ends as the outermost
        /// one. Example: "0-RT" &gt; "3-AA" Technical &gt; "7-AA" Welding &gt; "42-C" gives
        /// category "Welding", area "Technical" and ID "42". A competence directly under the "RT"
        /// root has no category and yields null.
        /// </summary>
        private string[] GetCompetenceInfo(Infragistics.Win.UltraWinTree.UltraTreeNode n)
        {
            // La información de las competencias es :
            // Info[0] = Nombre del area de competencias
            // Info[1] = Nombre de la categoria de la competencia
            // Info[2] = ID de la competencia
            // Info[3] = Nombre de la competencia

            string nodeRelType = n.Tag.ToString().Split('-')[1];

            if (nodeRelType == "C")
            {
                string area = "";
                string categoryName = "";
                string nodeId = n.Tag.ToString().Split('-')[0];
                string competenceName = n.Text;
                string competenceParentNodeRelType;

                if (n.Parent != null)
                {
                    competenceParentNodeRelType = n.Parent.Tag.ToString().Split('-')[1];
                    if (competenceParentNodeRelType == "AA" || competenceParentNodeRelType == "AH")
                        categoryName = n.Parent.Text;
                }

                bool areaFound = false;
                UltraTreeNode tn = new UltraTreeNode();
                tn = n.Parent;
                while (!areaFound)
                {
                    string tnRelType = tn.Tag.ToString().Split('-')[1];
                    if (tnRelType == "AA" || tnRelType == "AH")
                        area = tn.Text;
                    if (tn.Parent != null)
                        tn = tn.Parent;
                    else
                        areaFound = true;
                }

                // Si la categoria principal no esta personalizada o no tiene parent devolvemos null
                if (categoryName == "" || area == "")
                    return null;

                // Both names are trimmed before use; the ID and the competence name are taken as
                // they are.
                string[] informationArray = new string[4];

                informationArray[0] = area.Trim();
                informationArray[1] = categoryName.Trim();
                informationArray[2] = nodeId;
                informationArray[3] = competenceName;

                return informationArray;

            }

            return null;
        }

        /// <summary>
        /// Adds one extra button to the dialog, chosen by whether the owner's employee has open job
        /// assignments. It needs an Owner whose Tag is text holding the employee ID after the first
        /// '-', such as "x-57" giving 57; without an Owner it does nothing.
        /// </summary>
        private void ShowPopUpCompetences()
        {
            /// Comprobamos que el árbol en mostrado es el correspondiente a la ficha de empleado
            if (this.Owner == null)
                return;

            string empID = this.Owner.Tag.ToString().Split('-')[1];

            #region Get Employee Active Job listt

            List<integradbaccess.Domain.R_Employee_Job> empActiveJobList;
            using (new NHSession())
            {
                // Rows match on employee ID, Type "EO", IsNotConsolidated false and a null
                // EndDate, so only assignments without an end date count.
                var parameters = new Dictionary<string, object>
                                     {
                                         { "ID.EmpID", Convert.ToInt32(empID) },
                                         { "ID.Type", "EO" },
                                         { "ID.IsNotConsolidated", false },
                                         { "EndDate", null }
                                     };

                empActiveJobList = new integradbaccess.DataAccess.R_Employee_JobDao().ListByProperties(parameters);
            }

            #endregion

            // With no matching rows, the button added is an org-chart button wired to
            // btnOrgChart_Click, which raises OrgChartButtonClicked; otherwise it is an open-job
            // button raising OpenJobButtonClicked. Both sit 270 pixels left of Accept on its row,
            // and their tooltip is shown at once at the button's top-left corner in screen
            // coordinates. This org-chart button gets no Tag, so the public method that hides
            // buttons tagged "btnOrgChart" leaves it alone.
            if (empActiveJobList.Count == 0)
            {
                var btnOrgChartCompetences = new Button();
                this.Controls.Add(btnOrgChartCompetences);
                btnOrgChartCompetences.Location = new System.Drawing.Point(btnAccept.Location.X - 270, btnAccept.Location.Y);
                btnOrgChartCompetences.Width = 120;
                btnOrgChartCompetences.Text = TreeDialog_tb_btnOrgChartCompetences_Text;
                btnOrgChartCompetences.Click += new EventHandler(btnOrgChart_Click);

                var ultraToolTipInfoCompetences = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
                ultraToolTipInfoCompetences.ToolTipText = TreeDialog_tb_btnOrgChartCompetences_Tooltip;
                ultraToolTipManager1.SetUltraToolTip(btnOrgChartCompetences, ultraToolTipInfoCompetences);

                Rectangle screenRectangleCompetences = this.RectangleToScreen(btnOrgChartCompetences.Bounds);
                Point p2Competences = new Point(screenRectangleCompetences.Left, screenRectangleCompetences.Top);

                ultraToolTipManager1.ShowToolTip(btnOrgChartCompetences, true, p2Competences);
            }
            else
            {
                var btnOpenJob = new Button();
                this.Controls.Add(btnOpenJob);
                btnOpenJob.Location = new System.Drawing.Point(btnAccept.Location.X - 270, btnAccept.Location.Y);
                btnOpenJob.Text = TreeDialog_tb_btnCompetencesOpenJob_Text;
                btnOpenJob.Click += new EventHandler(btnOpenJob_Click);

                var ultraToolTipInfoOpenJob = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
                ultraToolTipInfoOpenJob.ToolTipText = TreeDialog_tb_btnCompetencesOpenJob_Tooltip;
                ultraToolTipManager1.SetUltraToolTip(btnOpenJob, ultraToolTipInfoOpenJob);

                Rectangle screenRectangleOpenJob = this.RectangleToScreen(btnOpenJob.Bounds);
                Point p2OpenJob = new Point(screenRectangleOpenJob.Left, screenRectangleOpenJob.Top);
                ultraToolTipManager1.ShowToolTip(btnOpenJob, true, p2OpenJob);
            }
        }

        #endregion Competence Methods

        #region Job Methods

        /// <summary>
        /// Raised by btnAccept_Jobs_Click with one Orh_Job_Job per checked job node, carrying only
        /// an ID and a Name.
        /// </summary>
        public event JobsAcceptHandler JobsAccepted;

        /// <summary>
        /// Raised, after Close, by the org-chart buttons added by ShowPopUpOrgChart and
        /// ShowPopUpCompetences.
        /// </summary>
        public event OrgChartButtonHandler OrgChartButtonClicked;

        /// <summary>
        /// Builds the multi-check job tree: GenerateJobStructureTree is called with 'A' and
        /// checkbox nodes, and the job handlers for cascading, single-check style and reset on hide
        /// are attached. For the same company setting as the competence extra root, the org-chart
        /// button is added here, while the form is still being constructed.
        /// </summary>
        private void InitializeActiveJobStructure(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateJobStructureTree('A', NodeStyle.CheckBox);

            _settingNodeCheckBox_Competences = false;
            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Click += new EventHandler(btnAccept_Jobs_Click);
            btnCancel.Click += new EventHandler(btnCancel_Jobs_Click);
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_Jobs_nodeCheck);
            neoUltraTree1.BeforeNodeChecked += new BeforeCheckEventHandler(neoUltraTree1_Jobs_BeforeNodeChecked);
            this.VisibleChanged += new EventHandler(TreeDialog_Jobs_VisibleChanged);

            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;
            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;

            /// para SM mostramos el boton de habilitar el organigrama (pop up):
            if (Program.CompanyName == "CALNEREN")
                ShowPopUpOrgChart();
        }

        /// <summary>
        /// Single-choice job tree: the same generator call with NodeStyle.Default, so nodes are
        /// selected rather than checked, and btnAccept_OneActiveJob_Click takes the result. The
        /// root text is replaced by the current-tree caption and the header shows the name passed
        /// to the constructor. No node-check or visibility handlers are attached in this mode.
        /// </summary>
        private void InitializeActiveJobStructure(Type type, string name)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateJobStructureTree('A', NodeStyle.Default);

            //Quiero el arbol simple

            neoUltraTree1.RootNodes[0].Text = TreeDialog_lbl_lblJobActualTree;
            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;

            _settingNodeCheckBox_Competences = false;
            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Click += new EventHandler(btnAccept_OneActiveJob_Click);
            btnCancel.Click += new EventHandler(btnCancel_Jobs_Click);

            neoUltraTree1.HeaderLabel = name;
            neoUltraTree1.MultiSelect = false;

            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Same cascade as the competence handler, guarded by its own flag; with
        /// MultiCheckingDescendantsEnabled false only the clicked node changes.
        /// </summary>
        private void neoUltraTree1_Jobs_nodeCheck(object sender, NodeEventArgs e)
        {
            if (!_settingNodeCheckBox_Jobs)
            {
                _settingNodeCheckBox_Jobs = true;
                if (_multiCheckingDescendantsEnabled)
                    CheckJobDescendants(e.TreeNode.Nodes, e.TreeNode.CheckedState);
                _settingNodeCheckBox_Jobs = false;
            }
        }

        /// <summary>
        /// Gives single-check behaviour when SelectionType is None: just before a node becomes
        /// checked, the first checked node found in pre-order is unchecked. Example: job A is
        /// checked and the user checks job B; A is cleared first, so only B stays checked. That
        /// uncheck raises nodeCheck, which also clears A's descendants when cascading is on.
        /// Unchecks, and checks under other selection types, pass through untouched.
        /// </summary>
        private void neoUltraTree1_Jobs_BeforeNodeChecked(object sender, BeforeCheckEventArgs e)
        {
            if (neoUltraTree1.Override.SelectionType == SelectType.None
                && e.NewValue == CheckState.Checked)
            {
                List<Infragistics.Win.UltraWinTree.UltraTreeNode> checkedNodesList = new List<Infragistics.Win.UltraWinTree.UltraTreeNode>();
                calculateNumCheckedNodes(neoUltraTree1.RootNodes, ref checkedNodesList);

                if (checkedNodesList.Count >= 1)
                    checkedNodesList[0].CheckedState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Appends every checked node in nodes and below to checkedNodesList, parents before
        /// children; the list is only added to, never replaced.
        /// </summary>
        private void calculateNumCheckedNodes(Infragistics.Win.UltraWinTree.TreeNodesCollection nodes, ref List<Infragistics.Win.UltraWinTree.UltraTreeNode> checkedNodesList)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in nodes)
            {
                if (node.CheckedState == CheckState.Checked)
                    checkedNodesList.Add(node);

                calculateNumCheckedNodes(node.Nodes, ref checkedNodesList);
            }
        }

        /// <summary>
        /// Sets _canceled so callers can tell a cancel from an accept with nothing chosen.
        /// </summary>
        private void btnCancel_Jobs_Click(object sender, EventArgs e)
        {
            _canceled = true;
            this.Close();
        }

        /// <summary>
        /// Collects checked "J" nodes below the root. Only when AllowCheckRoot is set and the root
        /// itself is checked is a job with ID 0 named after the root appended after them. The event
        /// fires only if the list is non-empty, and DialogResult is not set here.
        /// </summary>
        private void btnAccept_Jobs_Click(object sender, EventArgs e)
        {
            _selectedJobsCol = new List<integradbaccess.Domain.Orh_Job_Job>();
            SearchCheckedJobs(neoUltraTree1.RootNodes[0].Nodes);
            if (_allowCheckRoot && neoUltraTree1.RootNodes[0].CheckedState == CheckState.Checked)
            {
                var job = new integradbaccess.Domain.Orh_Job_Job(0);
                job.Name = neoUltraTree1.RootNodes[0].Text;
                _selectedJobsCol.Add(job);
            }
            if (_selectedJobsCol.Count > 0)
            {
                var jobsSelectedArgs = new TreeJobsSelectedEventArgs(_selectedJobsCol);
                if (JobsAccepted != null)
                    JobsAccepted(this, jobsSelectedArgs);
            }
            this.Close();
        }

        /// <summary>
        /// Requires exactly one selected node; otherwise it shows a message and keeps the dialog
        /// open. _rootNodeSelected becomes true when RootNodes[0] is selected or the node's Tag
        /// ends in "0-R", and in the Tag case _selectedActiveJob is null. Any other node is loaded
        /// by the ID before its first '-', so "15-J" loads job 15. With one node the loop runs
        /// once.
        /// </summary>
        private void btnAccept_OneActiveJob_Click(object sender, EventArgs e)
        {
            if ( neoUltraTree1.SelectedNodes.Count != 1 )
            {
                NeoUtils.NeoMessage.Show( 4, Program.AppName, "", TreeDialog_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1 );
                return;
            }
            _rootNodeSelected = false;
            if (neoUltraTree1.RootNodes[0].Selected)
                _rootNodeSelected = true;

            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in neoUltraTree1.SelectedNodes)
            {
                if (node.Tag.ToString().EndsWith("0-R"))
                {
                    _rootNodeSelected = true;

                    using (new NHSession())
                    {
                        _selectedActiveJob = null;
                    }
                }
                else
                {
                    using (new NHSession())
                    {
                        _selectedActiveJob = new integradbaccess.DataAccess.Orh_Job_JobDao().Load(Convert.ToInt32(node.Tag.ToString().Split('-')[0]));
                    }
                }
            }

            this.Close();
        }

        /// <summary>
        /// When the form is hidden or closed, collapses the tree, re-expands the root and its first
        /// level and clears every check, so an instance shown again starts from the same shape with
        /// nothing checked. The unchecks run without the jobs flag set, so each one also cascades
        /// through nodeCheck.
        /// </summary>
        private void TreeDialog_Jobs_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                neoUltraTree1.RootNodes[0].CollapseAll();
                neoUltraTree1.RootNodes[0].Expanded = true;
                CheckJobDescendants(neoUltraTree1.RootNodes, CheckState.Unchecked);
                foreach (var treeNode in neoUltraTree1.RootNodes[0].Nodes)
                    treeNode.Expanded = true;
            }
        }

        /// <summary>
        /// The dialog closes before the event is raised; with no subscriber the click does nothing.
        /// </summary>
        private void btnOrgChart_Click(object sender, EventArgs e)
        {
            if (OrgChartButtonClicked != null)
            {
                this.Close();
                OrgChartButtonClicked(this, e);
            }
        }

        /// <summary>
        /// Same depth-first assignment as CheckCompetenceDescendants; used for cascading and for
        /// the reset on hide.
        /// </summary>
        private void CheckJobDescendants(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol, CheckState checkStatus)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                tn.CheckedState = checkStatus;
                CheckJobDescendants(tn.Nodes, checkStatus);
            }
        }

        /// <summary>
        /// Pre-order walk collecting checked nodes of kind "J". Each becomes a new Orh_Job_Job
        /// built from the Tag ID and the node text, not loaded from the database; a Tag "7-J" with
        /// text "Clerk" gives job 7 named "Clerk". Nodes of other kinds are skipped, but their
        /// children are still visited.
        /// </summary>
        private void SearchCheckedJobs(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked)
                {
                    string[] nodeInfo = tn.Tag.ToString().Split('-');

                    if (nodeInfo[1] == "J")
                    {
                        var informationArray = new string[2];
                        var job = new integradbaccess.Domain.Orh_Job_Job(Convert.ToInt32(nodeInfo[0]));
                        job.Name = tn.Text;
                        if (informationArray != null)
                            _selectedJobsCol.Add(job);
                    }
                }
                SearchCheckedJobs(tn.Nodes);
            }
        }

        /// <summary>
        /// Public so a caller can remove the org-chart button later: it scans the form's direct
        /// controls for buttons whose Tag is "btnOrgChart", hides them and hides the tooltip
        /// manager's current tooltip.
        /// </summary>
        public void HideDalbetroPopUpOrgChartButton()
        {
            foreach (var ctrl in this.Controls)
            {
                if (ctrl is Button)
                {
                    var b = (Button)ctrl;
                    if (b.Tag as string == "btnOrgChart")
                    {
                        b.Visible = false;
                        ultraToolTipManager1.HideToolTip();
                    }
                }
            }
        }

        /// <summary>
        /// Adds the org-chart button for the multi-check job tree. It re-reads its two captions
        /// from rm, so InitializeLabels must already have run. The button copies Accept's size,
        /// sits 270 pixels to its left, raises OrgChartButtonClicked through btnOrgChart_Click, and
        /// gets a tooltip shown at once at its screen position.
        /// </summary>
        private void ShowPopUpOrgChart()
        {
            this.TreeDialog_tb_btnOrgChart_Tooltip = this.rm.GetString("TreeDialog_tb_btnOrgChart_Tooltip");
            this.TreeDialog_tb_btnOrgChart_Text = this.rm.GetString("TreeDialog_tb_btnOrgChart_Text");

            var btnOrgChart = new Button();
            // HideDalbetroPopUpOrgChartButton finds this button by this Tag string, so the two
            // must stay in sync.
            btnOrgChart.Tag = "btnOrgChart";
            this.Controls.Add(btnOrgChart);
            btnOrgChart.Location = new System.Drawing.Point(btnAccept.Location.X - 270, btnAccept.Location.Y);
            btnOrgChart.Text = TreeDialog_tb_btnOrgChart_Text;
            btnOrgChart.Size = btnAccept.Size;
            btnOrgChart.Click += new EventHandler(btnOrgChart_Click);

            var ultraToolTipInfo = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            ultraToolTipInfo.ToolTipText = TreeDialog_tb_btnOrgChart_Tooltip;
            ultraToolTipManager1.SetUltraToolTip(btnOrgChart, ultraToolTipInfo);
            
            Rectangle screenRectangle = this.RectangleToScreen(btnOrgChart.Bounds);
            Point p2 = new Point(screenRectangle.Left, screenRectangle.Top);
            ultraToolTipManager1.ShowToolTip(btnOrgChart, true, p2);
        }

        #endregion Job Methods

        #region Structure Methods

        /// <summary>
        /// The structure pickers share this pattern: the generator's collection replaces RootNodes,
        /// the shared btnAccept_Click and btnCancel_Click are attached, and the result is the
        /// selected nodes, not checked ones.
        /// </summary>
        private void InitializeWorkCenter(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateWorkCentersTree();

            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Same pattern as InitializeWorkCenter, loading the subdivision tree.
        /// </summary>
        private void InitializeSubdivision(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateSubdivisionTree();

            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;

            // Equal minimum and maximum sizes pin this mode's window at 480 by 525 pixels.
            MaximumSize = new Size(480, 525);
            MinimumSize = new Size(480, 525);

            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Same pattern as InitializeWorkCenter, loading the professional-category tree.
        /// </summary>
        private void InitializeProfCategory(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateProfessionalCategoriesTree();

            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Same pattern as InitializeWorkCenter, loading the level tree.
        /// </summary>
        private void InitializeLevel(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateLevelsTree();

            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Same pattern as InitializeWorkCenter, loading the internal-category tree.
        /// </summary>
        private void InitializeInternalCategory(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.InternalCategoriesTree();
            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Same pattern as InitializeWorkCenter, loading the cotization-group tree.
        /// </summary>
        private void InitializeCotizationGroup(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateCotizationGroupsTree();

            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;
            btnAccept.Click += new EventHandler(btnAccept_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Same pattern as InitializeWorkCenter, loading the cost-center tree.
        /// </summary>
        private void InitializeCostCenter(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateCostCentersTree();

            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;
            btnAccept.Click += new EventHandler(btnAccept_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        #endregion Structure Methods

        #region Qualifications Methods

        /// <summary>
        /// Raised with one Gen_AdministrationItem per checked node, carrying the Tag ID and the
        /// node text.
        /// </summary>
        public event QualificationsAcceptHandler QualificationsAccepted;

        /// <summary>
        /// Checkbox qualification tree with its own accept and cancel; this mode's nodeCheck
        /// handler changes no other node, so checks do not cascade here.
        /// </summary>
        private void InitializeQualifications(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateQualificationsTree();

            _settingNodeCheckBox_Qualifications = false;
            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_Qualifications_Click);
            btnCancel.Click += new EventHandler(btnCancel_Qualifications_Click);
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_Qualifications_nodeCheck);

            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        private void neoUltraTree1_Qualifications_nodeCheck(object sender, NodeEventArgs e)
        {
            if (!_settingNodeCheckBox_Qualifications)
            {
                _settingNodeCheckBox_Qualifications = true;

                _settingNodeCheckBox_Qualifications = false;
            }
        }

        private void btnCancel_Qualifications_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Walks below the root only, so the root's own Tag is never parsed; the event fires only
        /// when something was checked.
        /// </summary>
        private void btnAccept_Qualifications_Click(object sender, EventArgs e)
        {
            _selectedQualificationsList = new List<integradbaccess.Domain.Gen_AdministrationItem>();
            SearchCheckedQualifications(neoUltraTree1.RootNodes[0].Nodes);
            if (_selectedQualificationsList.Count > 0)
            {
                var accept = new QualificationsAcceptEventArgs(_selectedQualificationsList);
                if (QualificationsAccepted != null)
                    QualificationsAccepted(this, accept);
            }
            this.Close();
        }

        /// <summary>
        /// Every checked node's Tag must be a whole integer string: "23" becomes ID 23, while text
        /// such as "23-Q" would make Convert.ToInt32 throw. Nodes are taken in pre-order at any
        /// depth, each named from its text.
        /// </summary>
        private void SearchCheckedQualifications(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked)
                {
                    int qualificationID = Convert.ToInt32(tn.Tag.ToString());
                    var selectedQualification = new integradbaccess.Domain.Gen_AdministrationItem(qualificationID);
                    selectedQualification.Name = tn.Text;
                    _selectedQualificationsList.Add(selectedQualification);
                }

                SearchCheckedQualifications(tn.Nodes);
            }
        }

        #endregion Qualifications Methods

        #region Areas methods

        /// <summary>
        /// Single-choice area tree with plain nodes (NodeStyle.Standard), accepted by
        /// btnAccept_Areas_Click; the name passed in is kept in _compName and shown as the header.
        /// </summary>
        private void InitializeActiveCompetenceAreas(Type type, string name)
        {
            _compName = name;
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateActiveCompetenceAreasTree(NodeStyle.Standard);

            _settingNodeCheckBox_Competences = false;
            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Click += new EventHandler(btnAccept_Areas_Click);
            btnCancel.Click += new EventHandler(btnCancel_Areas_Click);

            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;
            neoUltraTree1.HeaderLabel = name;
            this.Text = TreeDialog_lbl_ActiveAreaSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Sets _canceled so the caller knows no area was chosen.
        /// </summary>
        private void btnCancel_Areas_Click(object sender, EventArgs e)
        {
            _canceled = true;
            this.Close();
        }

        /// <summary>
        /// Requires exactly one selected node; otherwise it shows a message and stays open. A Tag
        /// ending in "0-RA" marks the root: _rootNodeChecked becomes true and _selectedActiveArea a
        /// new empty area, not null, so callers test the flag. Any other node is loaded by the ID
        /// before its first '-'. _rootNodeSelected is set separately, from RootNodes[0].Selected.
        /// </summary>
        private void btnAccept_Areas_Click(object sender, EventArgs e)
        {
            if ( neoUltraTree1.SelectedNodes.Count != 1 )
            {
                NeoUtils.NeoMessage.Show( 4, Program.AppName, "", TreeDialog_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1 );
                return;
            }
            _rootNodeSelected = false;
            if (neoUltraTree1.RootNodes[0].Selected)
                _rootNodeSelected = true;

            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in neoUltraTree1.SelectedNodes)
            {
                if (node.Tag.ToString().EndsWith("0-RA"))
                {
                    _rootNodeChecked = true;
                    using (new NHSession())
                    {
                        _selectedActiveArea = new integradbaccess.Domain.Orh_Com_CompetenceArea();
                    }
                }
                else
                {
                    using (new NHSession())
                    {
                        _selectedActiveArea =
                            new integradbaccess.DataAccess.Orh_Com_CompetenceAreaDao().Load(
                                Convert.ToInt32(node.Tag.ToString().Split('-')[0]));
                    }
                }
            }

            this.Close();
        }

        /// <summary>
        /// Appends node and all its descendants to list in pre-order.
        /// </summary>
        private void addNodes(UltraTreeNode node, IList<UltraTreeNode> list)
        {
            list.Add(node);

            foreach (UltraTreeNode subNode in node.Nodes)
                addNodes(subNode, list);
        }

        /// <summary>
        /// Flattens nodeCol, counts checked nodes into _numNodesChecked and loads an area for each
        /// one; each load overwrites _selectedActiveArea, so it ends as the last checked node in
        /// pre-order. Example: areas 4 and 9 checked in that order give a count of 2 and area 9. A
        /// checked "0-RA" root sets _rootNodeChecked and an empty area instead.
        /// </summary>
        private void SearchCheckedAreas(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            _numNodesChecked = 0;

            List<UltraTreeNode> nodesList = new List<UltraTreeNode>();

            foreach (UltraTreeNode node in nodeCol)
                addNodes(node, nodesList);

            foreach (UltraTreeNode node in nodesList)
            {
                if (node.CheckedState == CheckState.Checked)
                {
                    string[] nodeInfo = node.Tag.ToString().Split('-');

                    if (node.Tag.ToString().EndsWith("0-RA"))
                    {
                        _rootNodeChecked = true;
                        using (new NHSession())
                        {
                            _selectedActiveArea = new integradbaccess.Domain.Orh_Com_CompetenceArea();
                        }
                    }
                    else
                    {
                        using (new NHSession())
                        {
                            _selectedActiveArea =
                                new integradbaccess.DataAccess.Orh_Com_CompetenceAreaDao().Load(
                                    Convert.ToInt32(nodeInfo[0]));
                        }
                    }

                    _numNodesChecked++;
                }
            }
        }

        #endregion Areas methods

        #region Participants(jobs) methods

        /// <summary>
        /// Raised with "text|key" strings for every checked employee node, as built by
        /// SearchCheckedParticipants.
        /// </summary>
        public event ParticipantsAcceptHandler ParticipantsAccepted;

        /// <summary>
        /// Multi-check tree of active and external employees. The accept handler reads RootNodes[0]
        /// and RootNodes[1], so this mode needs the generator to return at least two roots. Excel
        /// export is hidden.
        /// </summary>
        private void InitializeActiveAndExternEmployees(Type type)
        {
            var generator = new NeoTreeGenerator();
            /// Generamos el árbol con las secciones centro de trabajo activos y externos
            neoUltraTree1.RootNodes = generator.GenerateWorkActiveAndExternEmployees();

            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = false;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            // Asignamos los eventos creados
            btnAccept.Click += new EventHandler(btnAccept_Participants_Click);
            btnCancel.Click += new EventHandler(btnCancel_Participants_Click);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        private void btnCancel_Participants_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Walks below the first two roots only; the roots themselves are not collected.
        /// </summary>
        private void btnAccept_Participants_Click(object sender, EventArgs e)
        {
            _selectedPartipantList = new List<string>();

            SearchCheckedParticipants(neoUltraTree1.RootNodes[0].Nodes);
            SearchCheckedParticipants(neoUltraTree1.RootNodes[1].Nodes);

            if (_selectedPartipantList.Count > 0)
            {
                var participantsAcceptEventArgs = new ParticipantsAcceptEventArgs(_selectedPartipantList);
                if (ParticipantsAccepted != null)
                    ParticipantsAccepted(this, participantsAcceptEventArgs);
            }

            this.Close();
        }

        /// <summary>
        /// For each checked node at any depth, adds the node text, a '|' and the Tag text between
        /// the first and second '|'. Example: text "Alpha, Beta" with Tag "e|57" gives "Alpha,
        /// Beta|57". Every checked node's Tag must contain a '|', or reading index 1 throws.
        /// </summary>
        private void SearchCheckedParticipants(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked)
                {
                    string key = tn.Tag.ToString().Split('|')[1];

                    _selectedPartipantList.Add(tn.Text + "|" + key);
                }
                SearchCheckedParticipants(tn.Nodes);
            }
        }

        #endregion Participants(jobs) methods

        #region Participants(unique selection) methods

        /// <summary>
        /// Raised by the unique-selection accept with the same "text|key" strings as
        /// ParticipantsAccepted.
        /// </summary>
        public event ParticipantsUniqueAcceptHandler ParticipantsAcceptedUnique;

        /// <summary>
        /// Same tree as the multi-check participant picker, but MultiSelect is off and the
        /// nodeCheck handler clears the other checks so one employee stays checked.
        /// </summary>
        private void InitializeActiveAndExternEmployeesUniqueSelection(Type type)
        {
            var generator = new NeoTreeGenerator();
            /// Generamos el árbol con las secciones centro de trabajo activos y externos
            neoUltraTree1.RootNodes = generator.GenerateWorkActiveAndExternEmployees();

            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = false;
            neoUltraTree1.MultiSelect = false;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            // Asignamos los eventos creados
            btnAccept.Click += new EventHandler(btnAccept_ParticipantsUnique_Click);
            btnCancel.Click += new EventHandler(btnCancel_ParticipantsUnique_Click);
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_ParticipantsUnique_nodeCheck);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Runs on every check change it did not cause itself, unchecks included. For each root and
        /// each of its first-level nodes it calls UncheckChildNodes with the node that just
        /// changed. Example: A is checked and the user checks B in another section; A is unchecked
        /// and only B remains.
        /// </summary>
        private void neoUltraTree1_ParticipantsUnique_nodeCheck(object sender, NodeEventArgs e)
        {
            if (!_checking)
            {
                foreach (UltraTreeNode root in neoUltraTree1.RootNodes)
                    foreach (UltraTreeNode n in root.Nodes)
                        UncheckChildNodes(n, e.TreeNode);
            }
        }

        /// <summary>
        /// Compares Tags with != on object, which is reference equality, so the node that just
        /// changed is skipped because it holds that very Tag object; every other checked child is
        /// unchecked, with _checking set around the change.
        /// </summary>
        private void UncheckChildNodes(UltraTreeNode node, UltraTreeNode checkedNode)
        {
            // Only the children of each first-level node under every root are scanned, two
            // levels deep. Checks deeper than that are left as they are.
            foreach (UltraTreeNode n in node.Nodes)
                if (n.Tag != checkedNode.Tag)
                    if (n.CheckedState == CheckState.Checked)
                    {
                        _checking = true;
                        n.CheckedState = CheckState.Unchecked;
                        _checking = false;
                    }
        }

        private void btnCancel_ParticipantsUnique_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Same collection as the multi-check accept, reading the first two roots, but raises
        /// ParticipantsAcceptedUnique.
        /// </summary>
        private void btnAccept_ParticipantsUnique_Click(object sender, EventArgs e)
        {
            _selectedPartipantList = new List<string>();

            SearchCheckedParticipants(neoUltraTree1.RootNodes[0].Nodes);
            SearchCheckedParticipants(neoUltraTree1.RootNodes[1].Nodes);

            if (_selectedPartipantList.Count > 0)
            {
                var participantsAcceptEventArgs = new ParticipantsUniqueAcceptEventArgs(_selectedPartipantList);
                if (ParticipantsAcceptedUnique != null)
                    ParticipantsAcceptedUnique(this, participantsAcceptEventArgs);
            }

            this.Close();
        }

        /// <summary>
        /// Same walk and output format as SearchCheckedParticipants.
        /// </summary>
        private void SearchCheckedParticipantsUnique(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked)
                {
                    string key = tn.Tag.ToString().Split('|')[1];

                    _selectedPartipantList.Add(tn.Text + "|" + key);
                }
                SearchCheckedParticipantsUnique(tn.Nodes);
            }
        }

        #endregion Participants(unique selection) methods

        #region Participants(projects) methods

        /// <summary>
        /// Raised with "text|key" strings for checked nodes whose Tag contains a '|'.
        /// </summary>
        public event ParticipantsProjectsAcceptHandler ParticipantsProjectsAccepted;

        /// <summary>
        /// The generator returns one root whose children, the sections, become this tree's root
        /// nodes. The tree is sorted descending, the search panel is visible from the start and the
        /// tree is shortened to make room for it.
        /// </summary>
        private void InitializeParticipantsInProject(Type type, int itemID)
        {
            var generator = new NeoTreeGenerator();

            UltraTreeNode rootNPC;
            generator.GenerateProjectParticipantsTree(out rootNPC, itemID);

            neoUltraTree1.Sort = SortType.Descending;

            // The sections are copied into a separate list first, so rootNPC.Nodes is not being
            // enumerated while its nodes move into RootNodes.
            var sections = new List<UltraTreeNode>();
            foreach (UltraTreeNode section in rootNPC.Nodes)
                sections.Add(section);
            foreach (UltraTreeNode section in sections)
                neoUltraTree1.RootNodes.Add(section);

            neoUltraTree1.Override.Sort = SortType.Descending;
            neoUltraTree1.RootNodes[0].Override.NodeSpacingBefore = 2;

            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = false;
            panelSearch.Visible = true;

            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            // Asignamos los eventos creados
            btnAccept.Click += new EventHandler(btnAccept_ParticipantsProjects_Click);
            btnCancel.Click += new EventHandler(btnCancel_ParticipantsProjects_Click);
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_ParticipantsProjects_nodeCheck);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;

            // The layout places panelSearch over the bottom 31 pixels of the tree (panel at y 468,
            // tree 499 high), so shrinking the tree by the panel height keeps the visible panel
            // from covering nodes.
            neoUltraTree1.Height -= panelSearch.Height;
        }

        private void btnCancel_ParticipantsProjects_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the first three roots, so this mode needs at least three sections; the roots
        /// themselves are not collected.
        /// </summary>
        private void btnAccept_ParticipantsProjects_Click(object sender, EventArgs e)
        {
            _selectedPartipantProjectsList = new List<string>();
            SearchCheckedParticipantsProjects(neoUltraTree1.RootNodes[0].Nodes);
            SearchCheckedParticipantsProjects(neoUltraTree1.RootNodes[1].Nodes);
            SearchCheckedParticipantsProjects(neoUltraTree1.RootNodes[2].Nodes);

            if (_selectedPartipantProjectsList.Count > 0)
            {
                var participantsAcceptEventArgs = new ParticipantsProjectsAcceptEventArgs(_selectedPartipantProjectsList);
                if (ParticipantsProjectsAccepted != null)
                    ParticipantsProjectsAccepted(this, participantsAcceptEventArgs);
            }

            this.Close();
        }

        /// <summary>
        /// Copies the new check state to every descendant of the changed node. There is no flag, so
        /// each child assignment raises this handler again for that child's subtree; the repeats
        /// end at the leaves and leave the same states.
        /// </summary>
        private void neoUltraTree1_ParticipantsProjects_nodeCheck(object sender, NodeEventArgs e)
        {
            foreach (var n in e.TreeNode.Nodes)
            {
                n.CheckedState = e.TreeNode.CheckedState;
                CheckChildNodes(n);
            }
        }

        /// <summary>
        /// Copies node's own state to each child, then recurses from that child, so the whole
        /// subtree takes the state the caller set first on node.
        /// </summary>
        private void CheckChildNodes(UltraTreeNode node)
        {
            foreach (var n in node.Nodes)
            {
                n.CheckedState = node.CheckedState;
                CheckChildNodes(n);
            }
        }

        /// <summary>
        /// Collects checked nodes whose Tag contains a '|' as "text|key", taking the Tag part after
        /// the first '|'; section and grouping nodes without a '|' are ignored even when checked.
        /// </summary>
        private void SearchCheckedParticipantsProjects(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked && tn.Tag.ToString().Contains("|"))
                {
                    string key = tn.Tag.ToString().Split('|')[1];

                    _selectedPartipantProjectsList.Add(tn.Text + "|" + key);
                }
                SearchCheckedParticipantsProjects(tn.Nodes);
            }
        }

        #endregion Participants(projects) methods

        #region Employees methods

        /// <summary>
        /// Raised with Orh_Emp_Employee objects holding ID, Name and Surname taken from the tree.
        /// </summary>
        public event EmployeesAcceptHandler EmployeesAccepted;

        /// <summary>
        /// Multi-check tree of active employees grouped in sections under one root; accepted by
        /// btnAccept_ActiveEmployees_Click.
        /// </summary>
        private void InitializeActiveEmployees(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateActiveEmployeesTree();

            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = false;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            // Asignamos los eventos creados
            btnAccept.Click += new EventHandler(btnAccept_ActiveEmployees_Click);
            btnCancel.Click += new EventHandler(btnCancel_ActiveEmployees_Click);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        private void btnCancel_ActiveEmployees_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Looks at exactly two levels below RootNodes[0], sections and then employees; checked
        /// nodes anywhere else are ignored. The ID is the Tag text before the first '-', and the
        /// text splits on ',' into surname and name: "Alpha, Beta" gives Surname "Alpha" and Name "
        /// Beta", leading space kept. A checked employee whose text has no comma makes the Split
        /// index throw. DialogResult is OK even with nothing checked.
        /// </summary>
        private void btnAccept_ActiveEmployees_Click(object sender, EventArgs e)
        {
            _selectedPartipantList = new List<string>();
            var selectedEmployeesList = new List<integradbaccess.Domain.Orh_Emp_Employee>();

            foreach (UltraTreeNode sec in neoUltraTree1.RootNodes[0].Nodes)
            {
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in sec.Nodes)
                {
                    if (tn.CheckedState == CheckState.Checked)
                    {
                        string id = tn.Tag.ToString().Split('-')[0];

                        var emp = new integradbaccess.Domain.Orh_Emp_Employee(Convert.ToInt32(id));
                        emp.Name = tn.Text.Split(',')[1];
                        emp.Surname = tn.Text.Split(',')[0];
                        selectedEmployeesList.Add(emp);
                    }
                }
            }

            if (selectedEmployeesList.Count > 0)
            {
                var employeeAcceptEventArgs = new EmployeesAcceptEventArgs(selectedEmployeesList);
                if (EmployeesAccepted != null)
                    EmployeesAccepted(this, employeeAcceptEventArgs);
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        #endregion Employees methods

        #region Professional Area methods

        /// <summary>
        /// Raised with Gen_AdministrationItem objects holding the ID and text of each checked
        /// professional-area node.
        /// </summary>
        public event ProfessionalAreasAcceptHandler ProfessionalAreasAccepted;

        /// <summary>
        /// Checkbox professional-area tree with the same accept rules as qualifications.
        /// </summary>
        private void InitializeProfessionalArea(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateProfessionalAreaTree();

            _settingNodeCheckBox_ProfessionalArea = false;
            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_ProfessionalArea_Click);
            btnCancel.Click += new EventHandler(btnCancel_ProfessionalArea_Click);
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_ProfessionalArea_nodeCheck);

            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        private void neoUltraTree1_ProfessionalArea_nodeCheck(object sender, NodeEventArgs e)
        {
        }

        private void btnCancel_ProfessionalArea_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Walks below the root only; the event fires only when something was checked.
        /// </summary>
        private void btnAccept_ProfessionalArea_Click(object sender, EventArgs e)
        {
            _selectedProfessionalAreasList = new List<integradbaccess.Domain.Gen_AdministrationItem>();
            SearchCheckedProfessionalAreas(neoUltraTree1.RootNodes[0].Nodes);
            if (_selectedProfessionalAreasList.Count > 0)
            {
                var accept = new ProfessionalAreasAcceptEventArgs(_selectedProfessionalAreasList);
                if (ProfessionalAreasAccepted != null)
                    ProfessionalAreasAccepted(this, accept);
            }
            this.Close();
        }

        /// <summary>
        /// Same rules as SearchCheckedQualifications: each checked node's Tag must be a whole
        /// integer string.
        /// </summary>
        private void SearchCheckedProfessionalAreas(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked)
                {
                    int professionalAreaID = Convert.ToInt32(tn.Tag.ToString());
                    var selectedProfessionalArea = new integradbaccess.Domain.Gen_AdministrationItem(professionalAreaID);
                    selectedProfessionalArea.Name = tn.Text;
                    _selectedProfessionalAreasList.Add(selectedProfessionalArea);
                }
                SearchCheckedProfessionalAreas(tn.Nodes);
            }
        }

        #endregion Professional Area methods

        #region Courses methods

        /// <summary>
        /// Raised with Orh_Tra_GenericCourse objects holding the ID and text of each checked course
        /// node.
        /// </summary>
        public event CoursesAcceptHandler CoursesAccepted;

        /// <summary>
        /// Checkbox course tree with the same accept rules as qualifications.
        /// </summary>
        private void InitializeCourses(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateCoursesTree();

            _settingNodeCheckBox_Courses = false;
            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_Courses_Click);
            btnCancel.Click += new EventHandler(btnCancel_Courses_Click);
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_Courses_nodeCheck);

            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        private void neoUltraTree1_Courses_nodeCheck(object sender, NodeEventArgs e)
        {
        }

        private void btnCancel_Courses_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Walks below the root only; the event fires only when a course was checked.
        /// </summary>
        private void btnAccept_Courses_Click(object sender, EventArgs e)
        {
            _selectedCoursesList = new List<integradbaccess.Domain.Orh_Tra_GenericCourse>();
            SearchCheckedCourses(neoUltraTree1.RootNodes[0].Nodes);
            if (_selectedCoursesList.Count > 0)
            {
                var accept = new CoursesAcceptEventArgs(_selectedCoursesList);
                if (CoursesAccepted != null)
                    CoursesAccepted(this, accept);
            }
            this.Close();
        }

        /// <summary>
        /// Each checked node's Tag must be a whole integer string, which becomes the course ID;
        /// nodes are taken in pre-order at any depth.
        /// </summary>
        private void SearchCheckedCourses(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked)
                {
                    int CourseID = Convert.ToInt32(tn.Tag.ToString());
                    var selectedCourse = new integradbaccess.Domain.Orh_Tra_GenericCourse(CourseID);
                    selectedCourse.Name = tn.Text;
                    _selectedCoursesList.Add(selectedCourse);
                }
                SearchCheckedCourses(tn.Nodes);
            }
        }

        #endregion Courses methods

        #region Knowledge Area methods

        /// <summary>
        /// Raised with Gen_AdministrationItem objects holding the ID and text of each checked
        /// knowledge-area node.
        /// </summary>
        public event KnowledgeAreasAcceptHandler KnowledgeAreasAccepted;

        /// <summary>
        /// Checkbox knowledge-area tree with the same accept rules as qualifications.
        /// </summary>
        private void InitializeKnowledgeArea(Type type)
        {
            var generator = new NeoTreeGenerator();
            neoUltraTree1.RootNodes = generator.GenerateKnowledgeAreaTree();

            _settingNodeCheckBox_KnowledgeArea = false;
            _type = type;

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = true;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_KnowledgeArea_Click);
            btnCancel.Click += new EventHandler(btnCancel_KnowledgeArea_Click);
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_KnowledgeArea_nodeCheck);

            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        private void neoUltraTree1_KnowledgeArea_nodeCheck(object sender, NodeEventArgs e)
        {
        }

        private void btnCancel_KnowledgeArea_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Walks below the root only; the event fires only when something was checked.
        /// </summary>
        private void btnAccept_KnowledgeArea_Click(object sender, EventArgs e)
        {
            _selectedKnowledgeAreasList = new List<integradbaccess.Domain.Gen_AdministrationItem>();
            SearchCheckedKnowledgeAreas(neoUltraTree1.RootNodes[0].Nodes);
            if (_selectedKnowledgeAreasList.Count > 0)
            {
                var accept = new KnowledgeAreasAcceptEventArgs(_selectedKnowledgeAreasList);
                if (KnowledgeAreasAccepted != null)
                    KnowledgeAreasAccepted(this, accept);
            }
            this.Close();
        }

        /// <summary>
        /// Same rules as SearchCheckedQualifications: each checked node's Tag must be a whole
        /// integer string.
        /// </summary>
        private void SearchCheckedKnowledgeAreas(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked)
                {
                    int KnowledgeAreaID = Convert.ToInt32(tn.Tag.ToString());
                    var selectedKnowledgeArea = new integradbaccess.Domain.Gen_AdministrationItem(KnowledgeAreaID);
                    selectedKnowledgeArea.Name = tn.Text;
                    _selectedKnowledgeAreasList.Add(selectedKnowledgeArea);
                }
                SearchCheckedKnowledgeAreas(tn.Nodes);
            }
        }

        #endregion Knowledge Area methods

        #region FlexRet Products methods

        /// <summary>
        /// Raised with products loaded from the database, one per checked node.
        /// </summary>
        public event FlexRetProductsAcceptHandler FlexRetProductsAccepted;

        /// <summary>
        /// Loads products for the given status (the constructor passes Active) under one root,
        /// turns every non-root node into a checkbox and appends the root. Cancel uses the shared
        /// btnCancel_Click, and _type is not recorded in this mode.
        /// </summary>
        private void InitializeFlexRetPeroducts(integradbaccess.Domain.Orh_Rec_FlexRetProduct.ProductStatus? status)
        {
            var generator = new NeoTreeGenerator();
            UltraTreeNode rootNode;
            generator.GenerateFlexRetProductsTree(status, out rootNode);
            ChangeProductsStyle(rootNode);
            neoUltraTree1.RootNodes.Add(rootNode);

            neoUltraTree1.ButtonFindVisible = true;
            neoUltraTree1.ButtonExcelExportVisible = false;
            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_FlexRetProduct_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Every node's Tag must be a NeoTreeGenerator.ProductNodeInfo, or the cast throws. Nodes
        /// whose IsRoot is false become checkboxes while IsRoot nodes keep their style; the whole
        /// subtree is visited.
        /// </summary>
        private void ChangeProductsStyle(UltraTreeNode root)
        {
            if (!((NeoTreeGenerator.ProductNodeInfo)root.Tag).IsRoot)
                root.Override.NodeStyle = NodeStyle.CheckBox;

            foreach (UltraTreeNode child in root.Nodes)
            {
                ChangeProductsStyle(child);
            }
        }

        /// <summary>
        /// Walks below RootNodes[0]; the event fires only when at least one product was found.
        /// </summary>
        private void btnAccept_FlexRetProduct_Click(object sender, EventArgs e)
        {
            var products = SearchCheckedProducts(neoUltraTree1.RootNodes[0].Nodes);
            if (products.Count > 0)
            {
                var accept = new FlexRetProductsAcceptEventArgs(products);
                if (FlexRetProductsAccepted != null)
                    FlexRetProductsAccepted(this, accept);
            }
            this.Close();
        }

        /// <summary>
        /// Returns checked products in pre-order, a node before its descendants. Each call opens
        /// its own NHSession scope, so nested levels open nested scopes, and every checked node
        /// costs one Load by ProductID. Example: a category holding checked products 3 then 5
        /// returns them as [3, 5].
        /// </summary>
        private List<integradbaccess.Domain.Orh_Rec_FlexRetProduct> SearchCheckedProducts(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            var productsList = new List<integradbaccess.Domain.Orh_Rec_FlexRetProduct>();

            using (new NHSession())
            {
                foreach (UltraTreeNode node in nodeCol)
                {
                    if (node.CheckedState == CheckState.Checked)
                    {
                        NeoTreeGenerator.ProductNodeInfo infoObj = (NeoTreeGenerator.ProductNodeInfo)node.Tag;

                        integradbaccess.Domain.Orh_Rec_FlexRetProduct product = new integradbaccess.DataAccess.Orh_Rec_FlexRetProductDao().Load(infoObj.ProductID);

                        productsList.Add(product);
                    }

                    if (node.HasNodes)
                    {
                        productsList.AddRange(SearchCheckedProducts(node.Nodes));
                    }
                }
            }

            return productsList;
        }
        #endregion FlexRet Products methods

        #region External Employees Methods
        /// <summary>
        /// Raised with Orh_Emp_Employee objects whose Name is the whole node text; the parent job
        /// details go to _selectedEmployeesAllInfo instead.
        /// </summary>
        public event ExternalEmployeesAcceptHandler ExternalEmployeesAccepted;

        /// <summary>
        /// Multi-check tree of employees for the workCenterID passed in, under one appended root.
        /// The add button is shown; find, export, delete and refresh are hidden.
        /// </summary>
        private void InitializeOtherWorkCenterEmployees(int workCenterID)
        {
            var generator = new NeoTreeGenerator();
            UltraTreeNode rootNode;
            generator.GenerateOtherWorkCenterEmployeesTree(workCenterID, out rootNode);
            neoUltraTree1.RootNodes.Add(rootNode);

            _settingNodeCheckBox_Qualifications = false;
            neoUltraTree1.ButtonFindVisible = false;
            neoUltraTree1.ButtonExcelExportVisible = false;
            neoUltraTree1.ButtonAddVisible = true;
            neoUltraTree1.ButtonDeleteVisible = false;
            neoUltraTree1.ButtonRefreshVisible = false;

            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_ExternalEmployees_Click);
            btnCancel.Click += new EventHandler(btnCancel_ExternalEmployees_Click);
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_ExternalEmployees_nodeCheck);

            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Rebuilds both result lists, walks below the root and raises the event only when an
        /// employee was checked; _selectedEmployeesAllInfo stays readable after Close.
        /// </summary>
        private void btnAccept_ExternalEmployees_Click(object sender, EventArgs e)
        {
            _selectedEmployeesList = new List<integradbaccess.Domain.Orh_Emp_Employee>();
            _selectedEmployeesAllInfo = new List<string[]>();

            SearchCheckedExternalEmployees(neoUltraTree1.RootNodes[0].Nodes);

            if (_selectedEmployeesList.Count > 0)
            {
                var accept = new ExternalEmployeesAcceptEventArgs(_selectedEmployeesList);
                if (ExternalEmployeesAccepted != null)
                    ExternalEmployeesAccepted(this, accept);
            }

            this.Close();
        }

        /// <summary>
        /// Sets _canceled so the caller can tell a cancel from an accept.
        /// </summary>
        private void btnCancel_ExternalEmployees_Click(object sender, EventArgs e)
        {
            _canceled = true;
            this.Close();
        }

        private void neoUltraTree1_ExternalEmployees_nodeCheck(object sender, NodeEventArgs e)
        {
            if (!_settingNodeCheckBox_Qualifications)
            {
                _settingNodeCheckBox_ExternalEmployees = true;

                _settingNodeCheckBox_ExternalEmployees = false;
            }
        }

        /// <summary>
        /// Buscamos los empleados seleccionados en el árbol
        /// </summary>
        /// <param name="nodeCol">Conjunto de  elementos del tipo "Infragistics.Win.UltraWinTree.TreeNodesCollection"</param>
        private void SearchCheckedExternalEmployees(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            // Every checked node below the root is taken as an employee, whatever its depth. The
            // ID is the Tag text before the first '-', and the node's parent supplies job details
            // through GetEmployeeWorkCenterInfo, so checked nodes need a parent, which holds for
            // everything below the root.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked)
                {
                    var empID = Convert.ToInt32(tn.Tag.ToString().Split('-')[0]);
                    var selectedEmployee = new integradbaccess.Domain.Orh_Emp_Employee(empID);

                    selectedEmployee.Name = tn.Text;

                    _selectedEmployeesList.Add(selectedEmployee);

                    string[] empAllInfo;

                    empAllInfo = GetEmployeeWorkCenterInfo(tn);

                    if (empAllInfo != null)
                        _selectedEmployeesAllInfo.Add(empAllInfo);
                }
                SearchCheckedExternalEmployees(tn.Nodes);
            }
        }

        /// <summary>
        /// Reads name and ID from the node and job name and ID from its parent, each ID being the
        /// Tag text before the first '-'. Example: node "Beta" tagged "57-x" under "Clerk" tagged
        /// "31-x" gives ["Beta", "57", "Clerk", "31"].
        /// </summary>
        private string[] GetEmployeeWorkCenterInfo(Infragistics.Win.UltraWinTree.UltraTreeNode n)
        {
            // La información de los empleados es :
            // Info[0] = Nombre del empleado
            // Info[1] = ID del empleado
            // Info[2] = Nombre del puesto de trabajo
            // Info[3] = ID del ppuesto de trabajo

            var empName = n.Text;
            var empID = n.Tag.ToString().Split('-')[0];
            var empActiveJobName = n.Parent.Text;
            var empActiveJobID = n.Parent.Tag.ToString().Split('-')[0];

            string[] informationArray = new string[4];

            informationArray[0] = empName;
            informationArray[1] = empID;
            informationArray[2] = empActiveJobName;
            informationArray[3] = empActiveJobID;

            return informationArray;
        }

        #endregion External Employees Methods

        #region External Employees Methods by dates

        /// <summary>
        /// Raised with Orh_Emp_EmployeeInOut objects keyed by employee ID and entry date.
        /// </summary>
        public event ExternalEmployeesByDatesAcceptHandler ExternalEmployeesByDatesAccepted;

        /// <summary>
        /// Builds the by-dates tree for the work center and date range passed in, under one root.
        /// </summary>
        private void InitializeOtherWorkCenterEmployeesByDates(int workCenterID, DateTime begin, DateTime end)
        {
            var generator = new NeoTreeGenerator();
            UltraTreeNode rootNode;
            generator.GenerateOtherWorkCenterEmployeesByDatesTree(workCenterID, begin, end, out rootNode);

            // InitializeComponent loads a serialized RootNodes collection, so any nodes already
            // present are cleared and the generated root becomes the only root, the one
            // RootNodes[0] refers to below and on accept.
            if (neoUltraTree1 != null)
                if (neoUltraTree1.RootNodes != null)
                    if (neoUltraTree1.RootNodes.Count > 0)
                        neoUltraTree1.RootNodes.Clear();
            
            neoUltraTree1.RootNodes.Add(rootNode);

            _settingNodeCheckBox_ExternalEmployees = false;
            neoUltraTree1.ButtonFindVisible = false;
            neoUltraTree1.ButtonExcelExportVisible = false;
            neoUltraTree1.ButtonAddVisible = true;
            neoUltraTree1.ButtonDeleteVisible = false;
            neoUltraTree1.ButtonRefreshVisible = false;

            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_ExternalEmployeesByDates_Click);
            btnCancel.Click += new EventHandler(btnCancel_ExternalEmployeesByDates_Click);
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_ExternalEmployeesByDates_nodeCheck);

            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Rebuilds the result lists, walks below the root and raises the event only if an employee
        /// was checked; the string arrays stay in _selectedEmployeesInOutAllInfo.
        /// </summary>
        private void btnAccept_ExternalEmployeesByDates_Click(object sender, EventArgs e)
        {
            _selectedEmployeesInOutList = new List<integradbaccess.Domain.Orh_Emp_EmployeeInOut>();
            _selectedEmployeesInOutAllInfo = new List<string[]>();

            SearchCheckedExternalEmployeesByDates(neoUltraTree1.RootNodes[0].Nodes);

            if (_selectedEmployeesInOutList.Count > 0)
            {
                var accept = new ExternalEmployeesByDatesAcceptEventArgs(_selectedEmployeesInOutList);
                if (ExternalEmployeesByDatesAccepted != null)
                    ExternalEmployeesByDatesAccepted(this, accept);
            }

            this.Close();
        }

        /// <summary>
        /// Sets _canceled so the caller can tell a cancel from an accept.
        /// </summary>
        private void btnCancel_ExternalEmployeesByDates_Click(object sender, EventArgs e)
        {
            _canceled = true;
            this.Close();
        }

        /// <summary>
        /// A node whose Tag ends in "-WC" copies its new state to its direct children only; the
        /// flag stops the events those changes raise from re-entering. Other nodes change alone.
        /// </summary>
        private void neoUltraTree1_ExternalEmployeesByDates_nodeCheck(object sender, NodeEventArgs e)
        {
            if (!_settingNodeCheckBox_ExternalEmployees)
            {
                _settingNodeCheckBox_ExternalEmployees = true;

                if (e.TreeNode.Tag.ToString().EndsWith("-WC"))
                {
                    foreach (UltraTreeNode node in e.TreeNode.Nodes)
                    {
                        node.CheckedState = e.TreeNode.CheckedState;
                    }
                }

                _settingNodeCheckBox_ExternalEmployees = false;
            }
        }

        /// <summary>
        /// Buscamos los empleados seleccionados en el árbol
        /// </summary>
        /// <param name="nodeCol">Conjunto de  elementos del tipo "Infragistics.Win.UltraWinTree.TreeNodesCollection"</param>
        private void SearchCheckedExternalEmployeesByDates(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            // Skips "-WC" nodes but still walks their children. For other checked nodes the Tag
            // holds "empID-date": the part before the first '-' is parsed as the ID and the part
            // up to the second '-' as a date with Convert.ToDateTime, which uses the current
            // culture, so the date text must contain no '-'. Each pair becomes the composite
            // DomainObjectID of a new Orh_Emp_EmployeeInOut.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked && !(tn.Tag.ToString().EndsWith("-WC")))
                {
                    var empID = Convert.ToInt32(tn.Tag.ToString().Split('-')[0]);
                    var inDate = Convert.ToDateTime(tn.Tag.ToString().Split('-')[1]);
                    var id = new integradbaccess.Domain.Orh_Emp_EmployeeInOut.DomainObjectID(empID, inDate);
                    var selectedEmployeeByDates = new integradbaccess.Domain.Orh_Emp_EmployeeInOut(id);

                    _selectedEmployeesInOutList.Add(selectedEmployeeByDates);

                    string[] empAllInfo;

                    empAllInfo = GetEmployeeWorkCenterInfoByDates(tn);

                    if (empAllInfo != null)
                        _selectedEmployeesInOutAllInfo.Add(empAllInfo);
                }
                SearchCheckedExternalEmployeesByDates(tn.Nodes);
            }
        }

        /// <summary>
        /// Same as GetEmployeeWorkCenterInfo plus a fifth element: the date text from the Tag, kept
        /// as written rather than parsed.
        /// </summary>
        private string[] GetEmployeeWorkCenterInfoByDates(Infragistics.Win.UltraWinTree.UltraTreeNode n)
        {
            // La información de los empleados es :
            // Info[0] = Nombre del empleado
            // Info[1] = ID del empleado
            // Info[2] = Nombre del puesto de trabajo
            // Info[3] = ID del ppuesto de trabajo
            // Info[4] = Fecha de entrada

            var empName = n.Text;
            var empID = n.Tag.ToString().Split('-')[0];
            var empActiveJobName = n.Parent.Text;
            var empActiveJobID = n.Parent.Tag.ToString().Split('-')[0];
            var date = n.Tag.ToString().Split('-')[1];

            string[] informationArray = new string[5];

            informationArray[0] = empName;
            informationArray[1] = empID;
            informationArray[2] = empActiveJobName;
            informationArray[3] = empActiveJobID;
            informationArray[4] = date;

            return informationArray;
        }
        #endregion External Employees Methods by dates


        #region AllEmployees methods
        /// <summary>
        /// Raised with Orh_Emp_EmployeeInOut objects for the employees checked in the all-employees
        /// tree.
        /// </summary>
        public event AllEmployeesByDatesAcceptHandler AllEmployeesByDatesAccepted;

        /// <summary>
        /// Same set-up as the external by-dates mode, built with the all-employees generator;
        /// existing root nodes are cleared for the same reason before the generated root is added.
        /// </summary>
        private void InitializeAllEmployeesByDates(int workCenterID, DateTime begin, DateTime end)
        {
            var generator = new NeoTreeGenerator();
            UltraTreeNode rootNode;
            generator.GenerateAllEmployeesByDatesByWorkCenterTree(workCenterID, begin, end, true, out rootNode);

            if (neoUltraTree1 != null)
                if (neoUltraTree1.RootNodes != null)
                    if (neoUltraTree1.RootNodes.Count > 0)
                        neoUltraTree1.RootNodes.Clear();

            neoUltraTree1.RootNodes.Add(rootNode);

            _settingNodeCheckBox_AllEmployees = false;
            neoUltraTree1.ButtonFindVisible = false;
            neoUltraTree1.ButtonExcelExportVisible = false;
            neoUltraTree1.ButtonAddVisible = true;
            neoUltraTree1.ButtonDeleteVisible = false;
            neoUltraTree1.ButtonRefreshVisible = false;

            btnAccept.Visible = true;
            btnCancel.Visible = true;
            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            btnAccept.Click += new EventHandler(btnAccept_AllEmployeesByDates_Click);
            btnCancel.Click += new EventHandler(btnCancel_AllEmployeesByDates_Click);
            neoUltraTree1.nodeCheck += new AfterNodeChangedEventHandler(neoUltraTree1_AllEmployeesByDates_nodeCheck);

            btnAccept.Text = TreeDialog_btn_btnAccept;
            btnCancel.Text = TreeDialog_btn_btnCancel;

            neoUltraTree1.HeaderLabel = TreeDialog_lbl_ElementSelection;
            this.Text = TreeDialog_lbl_ElementSelection;

            neoUltraTree1.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
        }

        /// <summary>
        /// Rebuilds the result lists, collects from below the root and raises the event only when
        /// something was checked; the string arrays stay in _selectedFromAllEmployeesInOutInfo.
        /// </summary>
        private void btnAccept_AllEmployeesByDates_Click(object sender, EventArgs e)
        {
            _selectedEmployeesFromAllInOutList = new List<integradbaccess.Domain.Orh_Emp_EmployeeInOut>();
            _selectedFromAllEmployeesInOutInfo = new List<string[]>();

            SearchCheckedAllEmployeesByDates(neoUltraTree1.RootNodes[0].Nodes);

            if (_selectedEmployeesFromAllInOutList.Count > 0)
            {
                var accept = new AllEmployeesByDatesAcceptEventArgs(_selectedEmployeesFromAllInOutList);
                if (AllEmployeesByDatesAccepted != null)
                    AllEmployeesByDatesAccepted(this, accept);
            }

            this.Close();
        }

        /// <summary>
        /// Sets _canceled so the caller can tell a cancel from an accept.
        /// </summary>
        private void btnCancel_AllEmployeesByDates_Click(object sender, EventArgs e)
        {
            _canceled = true;
            this.Close();
        }

        /// <summary>
        /// Same "-WC" rule as the by-dates handler, guarded by its own flag.
        /// </summary>
        private void neoUltraTree1_AllEmployeesByDates_nodeCheck(object sender, NodeEventArgs e)
        {
            if (!_settingNodeCheckBox_AllEmployees)
            {
                _settingNodeCheckBox_AllEmployees = true;

                if (e.TreeNode.Tag.ToString().EndsWith("-WC"))
                {
                    foreach (UltraTreeNode node in e.TreeNode.Nodes)
                    {
                        node.CheckedState = e.TreeNode.CheckedState;
                    }
                }

                _settingNodeCheckBox_AllEmployees = false;
            }
        }

        /// <summary>
        /// Buscamos los empleados seleccionados en el árbol
        /// </summary>
        /// <param name="nodeCol">Conjunto de  elementos del tipo "Infragistics.Win.UltraWinTree.TreeNodesCollection"</param>
        private void SearchCheckedAllEmployeesByDates(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCol)
        {
            // Same parsing and "-WC" skipping as SearchCheckedExternalEmployeesByDates, filling
            // the all-employees lists instead.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode tn in nodeCol)
            {
                if (tn.CheckedState == CheckState.Checked && !(tn.Tag.ToString().EndsWith("-WC")))
                {
                    var empID = Convert.ToInt32(tn.Tag.ToString().Split('-')[0]);
                    var inDate = Convert.ToDateTime(tn.Tag.ToString().Split('-')[1]);
                    var id = new integradbaccess.Domain.Orh_Emp_EmployeeInOut.DomainObjectID(empID, inDate);
                    var selectedEmployeeByDates = new integradbaccess.Domain.Orh_Emp_EmployeeInOut(id);

                    _selectedEmployeesFromAllInOutList.Add(selectedEmployeeByDates);

                    string[] empAllInfo;

                    empAllInfo = GetEmployeeInfoByDates(tn);

                    if (empAllInfo != null)
                        _selectedFromAllEmployeesInOutInfo.Add(empAllInfo);
                }
                SearchCheckedAllEmployeesByDates(tn.Nodes);
            }
        }

        /// <summary>
        /// Same five-element layout as GetEmployeeWorkCenterInfoByDates, read from the node, its
        /// parent and the date part of its Tag.
        /// </summary>
        private string[] GetEmployeeInfoByDates(Infragistics.Win.UltraWinTree.UltraTreeNode n)
        {
            // La información de los empleados es :
            // Info[0] = Nombre del empleado
            // Info[1] = ID del empleado
            // Info[2] = Nombre del puesto de trabajo
            // Info[3] = ID del ppuesto de trabajo
            // Info[4] = Fecha de entrada

            var empName = n.Text;
            var empID = n.Tag.ToString().Split('-')[0];
            var empActiveJobName = n.Parent.Text;
            var empActiveJobID = n.Parent.Tag.ToString().Split('-')[0];
            var date = n.Tag.ToString().Split('-')[1];

            string[] informationArray = new string[5];

            informationArray[0] = empName;
            informationArray[1] = empID;
            informationArray[2] = empActiveJobName;
            informationArray[3] = empActiveJobID;
            informationArray[4] = date;

            return informationArray;
        }
        #endregion AllEmployees methods

        #region Variables for searching
        /// <summary>
        /// Buscador de los nodos del arbol
        /// </summary>
        private void neoUltraTree1_findClick(object sender, EventArgs e)
        {
            /// Mostramos u ocultamos el panel que contiene las opciones de búsqueda
            panelSearch.Visible = !panelSearch.Visible;

            // Unless Program.CompanyName is one specific value, the tree is shortened by the
            // panel's height while the panel is visible and lengthened again when it is hidden, so
            // the panel, placed over the tree's bottom edge, covers no nodes; opening also clears
            // the box and focuses it. For that one value the tree keeps its height.
            if (Program.CompanyName != "LANNETIX") // En funcion del cliente dejamos aqui el arbol de la siguiente forma
            {
                if (panelSearch.Visible)
                {
                    neoUltraTree1.Height -= panelSearch.Height;

                    tbSearch.Text = "";
                    tbSearch.Focus();
                }
                else
                {
                    neoUltraTree1.Height += panelSearch.Height;
                }
            }
        }

        /// <summary>
        /// Adds the panel height back whatever Program.CompanyName is, unlike the toggle in
        /// neoUltraTree1_findClick.
        /// </summary>
        private void btnCloseSearchPanel_Click(object sender, EventArgs e)
        {
            /// Ocultamos el panel que contiene las opciones de búsqueda
            panelSearch.Visible = false;
            neoUltraTree1.Height += panelSearch.Height;
        }

        /// <summary>
        /// Finds the next node whose text contains the query, ignoring case and the accents on á,
        /// é, í, ó and ú; each press resumes after the previous hit. Example with nodes "Root",
        /// "Área 1", "Unit", "Area 2" and query "area": the first press selects "Área 1" and stores
        /// 2, the next selects "Area 2" and stores 4, and the third finds nothing, shows the
        /// no-more-matches message and resets to 0 so the next press starts over.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            #region Validation

            string toFind = tbSearch.Text.ToLower().Trim();
            // An empty or blank query shows a prompt and returns before IncWaitCursor, so the
            // wait-cursor count stays balanced.
            if (toFind == "")
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, TreeDialog_str_strEnterTextToSearch);
                return;
            }
            #endregion Validation

            toFind = replace_a_Accents.Replace(toFind, "a");
            toFind = replace_e_Accents.Replace(toFind, "e");
            toFind = replace_i_Accents.Replace(toFind, "i");
            toFind = replace_o_Accents.Replace(toFind, "o");
            toFind = replace_u_Accents.Replace(toFind, "u");

            Program.IncWaitCursor();
            // The list is rebuilt from the current tree on every press, roots included, in
            // pre-order.
            _nodesList = new List<UltraTreeNode>();

            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in neoUltraTree1.RootNodes)
            {
                _nodesList.Add(n);
                AddRecursive(n.Nodes);
            }

            bool finded = false;

            for (int i = _indexLastFinded; i < _nodesList.Count; ++i)
            {
                var node = _nodesList[i];
                string txt = node.Text.ToLower();

                txt = replace_a_Accents.Replace(txt, "a");
                txt = replace_e_Accents.Replace(txt, "e");
                txt = replace_i_Accents.Replace(txt, "i");
                txt = replace_o_Accents.Replace(txt, "o");
                txt = replace_u_Accents.Replace(txt, "u");

                if (txt.Contains(toFind))
                {
                    neoUltraTree1.SelectedNodes.Clear();
                    node.Selected = true;
                    // Only the parent and grandparent are expanded; BringIntoView then scrolls to
                    // the node.
                    if (node.Parent != null)
                    {
                        node.Parent.Expanded = true;
                        if (node.Parent.Parent != null)
                            node.Parent.Parent.Expanded = true;
                    }

                    _indexLastFinded = i + 1;
                    node.BringIntoView();
                    finded = true;
                    break;
                }
            }
            // Nothing found from index 0 means no node matches at all; nothing found from a later
            // index means the matches are used up. Both cases reset the index to 0.
            if (!finded && _indexLastFinded == 0)
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, TreeDialog_str_strNoMatchesFound);
                _indexLastFinded = 0;
            }
            else
                if (!finded)
                {
                    NeoUtils.NeoMessage.ShowInfo(Program.AppName, TreeDialog_str_strNoMoreMatchesFound);
                    _indexLastFinded = 0;
                }

            Program.DecWaitCursor();
        }

        /// <summary>
        /// Appends every node in nodes and below to _nodesList in pre-order.
        /// </summary>
        private void AddRecursive(Infragistics.Win.UltraWinTree.TreeNodesCollection nodes)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in nodes)
            {
                _nodesList.Add(n);
                AddRecursive(n.Nodes);
            }
        }

        /// <summary>
        /// Any edit restarts the next search from the first node.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            _indexLastFinded = 0;
        }

        /// <summary>
        /// Enter runs the search; btnSearch_Click ignores its arguments, so null is passed.
        /// </summary>
        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
                btnSearch_Click(null, null);
        }

        #endregion Variables for searching

        #region Export to Xls
        /// <summary>
        /// Exportamos el árbol en un archivo excel (*.xls)
        /// </summary>
        private void neoUltraTree1_excelClick(object sender, EventArgs e)
        {
            // Exports the loaded tree to an .xls file the user picks. Rows come from the
            // descendants of the first root, the root itself excluded, and a hidden grid bound to
            // the table is handed to UltraGridExcelExporter. Any exception from building through
            // opening ends in one error message.
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Excel(*.xls)|*.xls";
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                sfd.FileName = "estructura.xls";
                // A cancelled save dialog leaves before anything is built.
                if (sfd.ShowDialog() != DialogResult.OK) return;

                _dt = new DataTable();
                DataColumn col;

                col = new DataColumn();
                col.Caption = "";
                col.ColumnName = "Name";
                _dt.Columns.Add(col);
                col = new DataColumn();
                col.Caption = "";
                col.ColumnName = "Level";
                _dt.Columns.Add(col);
                col = new DataColumn();
                col.Caption = "";
                col.ColumnName = "Parent";
                _dt.Columns.Add(col);

                // First-level children get Level "0" and an empty Parent; deeper nodes are added
                // by AddRecursive2 starting at level 1.
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in neoUltraTree1.RootNodes[0].Nodes)
                {
                    DataRow row = _dt.NewRow();

                    row["Name"] = n.Text;
                    row["Level"] = "0";
                    row["Parent"] = "";

                    _dt.Rows.Add(row);
                    AddRecursive2(n.Nodes, 1);
                }

                gridToExcel.DataSource = _dt;
                // Sorts ascending on Parent and groups by it, so the sheet lists nodes under their
                // parent's text; Level is hidden from the export.
                gridToExcel.DisplayLayout.Bands[0].SortedColumns.Add("Parent", false, true);
                gridToExcel.DisplayLayout.Bands[0].Columns["Level"].Hidden = true;

                UltraGridExcelExporter exporter = new UltraGridExcelExporter();
                exporter.Export(gridToExcel, sfd.FileName);

                if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", TreeDialog_str_strConfirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The file is opened only if it exists, by handing its name to Process.Start.
                    if (File.Exists(sfd.FileName))
                    {
                        var proc = new Process();
                        proc.StartInfo.FileName = sfd.FileName;
                        proc.Start();
                    }
                }
            }
            catch
            {
                NeoUtils.NeoMessage.ShowError(Program.AppName, TreeDialog_str_strErrorExportToExcel);
            }
        }

        /// <summary>
        /// Adds one row per node with its depth and its parent's text, then recurses with level +
        /// 1. Example: first-level "A" with child "A1" and grandchild "A1a" gives ("A1", 1, "A")
        /// and ("A1a", 2, "A1"). Parents are identified only by text, so two parents with the same
        /// name group together.
        /// </summary>
        private void AddRecursive2(Infragistics.Win.UltraWinTree.TreeNodesCollection nodes, int level)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in nodes)
            {
                DataRow row = _dt.NewRow();

                row["Name"] = n.Text;
                row["Level"] = level.ToString();
                row["Parent"] = n.Parent.Text;

                _dt.Rows.Add(row);
                AddRecursive2(n.Nodes, level + 1);
            }
        }
        #endregion Export to Xls

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        public ZalnoTra.NeoUltraTree neoUltraTree1;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.PictureBox btnCloseSearchPanel;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridToExcel;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;

        /// <summary>
        /// Disposes the components container, which holds the tooltip manager, along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the fixed-size dialog: Accept and Cancel at the bottom right with no Click
        /// handlers, the search panel hidden over the tree's bottom edge, a hidden grid used only
        /// for Excel export, and the tree docked at the top with its find and export toolbar events
        /// wired here. The tree's RootNodes are loaded from the form's resources; the two by-dates
        /// modes clear them before adding their own root.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeDialog));
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.btnCloseSearchPanel = new System.Windows.Forms.PictureBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.gridToExcel = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.neoUltraTree1 = new ZalnoTra.NeoUltraTree();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseSearchPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridToExcel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(283, 502);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(82, 25);
            this.btnAccept.TabIndex = 1;
            this.btnAccept.Text = "lblAceptar";
            this.btnAccept.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(375, 502);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "lblCancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // panelSearch
            // 
            this.panelSearch.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelSearch.Controls.Add(this.btnCloseSearchPanel);
            this.panelSearch.Controls.Add(this.lblSearch);
            this.panelSearch.Controls.Add(this.tbSearch);
            this.panelSearch.Controls.Add(this.btnSearch);
            this.panelSearch.Location = new System.Drawing.Point(0, 468);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(472, 31);
            this.panelSearch.TabIndex = 3;
            this.panelSearch.Visible = false;
            // 
            // btnCloseSearchPanel
            // 
            this.btnCloseSearchPanel.BackgroundImage = Neo.Properties.Resources._16_CLOSE;
            this.btnCloseSearchPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCloseSearchPanel.InitialImage = Neo.Properties.Resources._16_CLOSE;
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
            this.lblSearch.Location = new System.Drawing.Point(42, 8);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(52, 14);
            this.lblSearch.TabIndex = 2;
            this.lblSearch.Text = "lblSearch";
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(126, 5);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(239, 20);
            this.tbSearch.TabIndex = 1;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImage = Neo.Properties.Resources._16_FIND;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSearch.Location = new System.Drawing.Point(381, 2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(68, 25);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Buscar";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // gridToExcel
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridToExcel.DisplayLayout.Appearance = appearance1;
            this.gridToExcel.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridToExcel.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.gridToExcel.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridToExcel.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.gridToExcel.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridToExcel.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.gridToExcel.DisplayLayout.MaxColScrollRegions = 1;
            this.gridToExcel.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridToExcel.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridToExcel.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.gridToExcel.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridToExcel.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.gridToExcel.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridToExcel.DisplayLayout.Override.CellAppearance = appearance8;
            this.gridToExcel.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.gridToExcel.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.gridToExcel.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.gridToExcel.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.gridToExcel.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridToExcel.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.gridToExcel.DisplayLayout.Override.RowAppearance = appearance11;
            this.gridToExcel.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridToExcel.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.gridToExcel.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridToExcel.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridToExcel.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.gridToExcel.Location = new System.Drawing.Point(66, 502);
            this.gridToExcel.Name = "gridToExcel";
            this.gridToExcel.Size = new System.Drawing.Size(185, 55);
            this.gridToExcel.TabIndex = 4;
            this.gridToExcel.Text = "ultraGrid1";
            this.gridToExcel.Visible = false;
            // 
            // ultraToolTipManager1
            // 
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.Color.LightBlue;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraToolTipManager1.Appearance = appearance13;
            this.ultraToolTipManager1.AutoPopDelay = 20000;
            this.ultraToolTipManager1.ContainingControl = this;
            this.ultraToolTipManager1.InitialDelay = 200;
            // 
            // neoUltraTree1
            // 
            this.neoUltraTree1.BackColor = System.Drawing.Color.Transparent;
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
            this.neoUltraTree1.HeaderLabelVisible = true;
            this.neoUltraTree1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraTree1.MultiSelect = true;
            this.neoUltraTree1.Name = "neoUltraTree1";
            appearance14.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            _override1.SelectedNodeAppearance = appearance14;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            _override1.Sort = Infragistics.Win.UltraWinTree.SortType.None;
            this.neoUltraTree1.Override = _override1;
            this.neoUltraTree1.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTree1.RootNodes")));
            this.neoUltraTree1.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Default;
            this.neoUltraTree1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.ShowLabelsInButtons = false;
            this.neoUltraTree1.ShowRootLines = true;
            this.neoUltraTree1.Size = new System.Drawing.Size(472, 499);
            this.neoUltraTree1.Sort = Infragistics.Win.UltraWinTree.SortType.None;
            this.neoUltraTree1.TabIndex = 0;
            this.neoUltraTree1.ToolBarVisible = true;
            this.neoUltraTree1.excelClick += new System.EventHandler(this.neoUltraTree1_excelClick);
            this.neoUltraTree1.findClick += new System.EventHandler(this.neoUltraTree1_findClick);
            // 
            // TreeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(472, 529);
            this.Controls.Add(this.gridToExcel);
            this.Controls.Add(this.panelSearch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.neoUltraTree1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TreeDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseSearchPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridToExcel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        #region EventHandler payloads

        /// <summary>
        /// Carries the [ID, text] pairs built by btnAccept_Click; the list is stored as passed, not
        /// copied.
        /// </summary>
        public class TreeElementsSelectedEventArgs : EventArgs
        {
            private List<string[]> _selectedNodesList;

            public TreeElementsSelectedEventArgs(List<string[]> selectedNodesList)
            {
                _selectedNodesList = selectedNodesList;
            }

            public List<string[]> SelectedNodesList { get { return _selectedNodesList; } }
        }

        /// <summary>
        /// Carries the four-element competence arrays built by GetCompetenceInfo.
        /// </summary>
        public class CompetencesAcceptEventArgs : EventArgs
        {
            private List<string[]> _competencesList;

            public CompetencesAcceptEventArgs(List<string[]> competencesList)
            {
                _competencesList = competencesList;
            }

            public List<string[]> SelectedCompetencesList { get { return _competencesList; } }
        }

        /// <summary>
        /// Carries jobs holding only an ID and a Name; a checked root appears as ID 0.
        /// </summary>
        public class TreeJobsSelectedEventArgs : EventArgs
        {
            private List<integradbaccess.Domain.Orh_Job_Job> _selectedJobs;

            public TreeJobsSelectedEventArgs(List<integradbaccess.Domain.Orh_Job_Job> selectedJobs)
            {
                _selectedJobs = selectedJobs;
            }

            public List<integradbaccess.Domain.Orh_Job_Job> SelectedJobs { get { return _selectedJobs; } }
        }

        /// <summary>
        /// Carries qualifications holding only the Tag ID and the node text.
        /// </summary>
        public class QualificationsAcceptEventArgs : EventArgs
        {
            private List<integradbaccess.Domain.Gen_AdministrationItem> _qualificationsList;

            public QualificationsAcceptEventArgs(List<integradbaccess.Domain.Gen_AdministrationItem> qualificationsList)
            {
                _qualificationsList = qualificationsList;
            }

            public List<integradbaccess.Domain.Gen_AdministrationItem> SelectedQualificationsList { get { return _qualificationsList; } }
        }

        /// <summary>
        /// Wraps a single competence area passed to the constructor.
        /// </summary>
        public class TreeAreasSelectedEventArgs : EventArgs
        {
            private integradbaccess.Domain.Orh_Com_CompetenceArea _selectedArea;

            public TreeAreasSelectedEventArgs(integradbaccess.Domain.Orh_Com_CompetenceArea selectedArea)
            {
                _selectedArea = selectedArea;
            }

            public integradbaccess.Domain.Orh_Com_CompetenceArea selectedAreas { get { return _selectedArea; } }
        }

        /// <summary>
        /// Carries the "text|key" strings from the multi-check participant picker.
        /// </summary>
        public class ParticipantsAcceptEventArgs : EventArgs
        {
            private List<string> _participantList;

            public ParticipantsAcceptEventArgs(List<string> participantList)
            {
                _participantList = participantList;
            }

            public List<string> SelectedParticipantList { get { return _participantList; } }
        }

        /// <summary>
        /// Carries the "text|key" strings from the unique-selection participant picker.
        /// </summary>
        public class ParticipantsUniqueAcceptEventArgs : EventArgs
        {
            private List<string> _participantList;

            public ParticipantsUniqueAcceptEventArgs(List<string> participantList)
            {
                _participantList = participantList;
            }

            public List<string> SelectedParticipantList { get { return _participantList; } }
        }

        /// <summary>
        /// Carries the "text|key" strings from the project participant tree.
        /// </summary>
        public class ParticipantsProjectsAcceptEventArgs : EventArgs
        {
            private List<string> _participantProjectsList;

            public ParticipantsProjectsAcceptEventArgs(List<string> participantList)
            {
                _participantProjectsList = participantList;
            }

            public List<string> SelectedParticipantProjectsList { get { return _participantProjectsList; } }
        }

        /// <summary>
        /// Carries employees with an ID, Name and Surname parsed from node text.
        /// </summary>
        public class EmployeesAcceptEventArgs : EventArgs
        {
            private List<integradbaccess.Domain.Orh_Emp_Employee> _empsList;

            public EmployeesAcceptEventArgs(List<integradbaccess.Domain.Orh_Emp_Employee> empsList)
            {
                _empsList = empsList;
            }

            public List<integradbaccess.Domain.Orh_Emp_Employee> SelectedEmpsList { get { return _empsList; } }
        }

        /// <summary>
        /// Carries professional areas holding only the Tag ID and the node text.
        /// </summary>
        public class ProfessionalAreasAcceptEventArgs : EventArgs
        {
            private List<integradbaccess.Domain.Gen_AdministrationItem> _professionalAreasList;

            public ProfessionalAreasAcceptEventArgs(List<integradbaccess.Domain.Gen_AdministrationItem> professionalAreasList)
            {
                _professionalAreasList = professionalAreasList;
            }

            public List<integradbaccess.Domain.Gen_AdministrationItem> SelectedProfessionalAreasList { get { return _professionalAreasList; } }
        }

        /// <summary>
        /// Carries courses holding only the Tag ID and the node text.
        /// </summary>
        public class CoursesAcceptEventArgs : EventArgs
        {
            private List<integradbaccess.Domain.Orh_Tra_GenericCourse> _CoursesList;

            public CoursesAcceptEventArgs(List<integradbaccess.Domain.Orh_Tra_GenericCourse> coursesList)
            {
                _CoursesList = coursesList;
            }

            public List<integradbaccess.Domain.Orh_Tra_GenericCourse> SelectedCoursesList { get { return _CoursesList; } }
        }

        /// <summary>
        /// Carries knowledge areas holding only the Tag ID and the node text.
        /// </summary>
        public class KnowledgeAreasAcceptEventArgs : EventArgs
        {
            private List<integradbaccess.Domain.Gen_AdministrationItem> _KnowledgeAreasList;

            public KnowledgeAreasAcceptEventArgs(List<integradbaccess.Domain.Gen_AdministrationItem> knowledgeAreasList)
            {
                _KnowledgeAreasList = knowledgeAreasList;
            }

            public List<integradbaccess.Domain.Gen_AdministrationItem> SelectedKnowledgeAreasList { get { return _KnowledgeAreasList; } }
        }

        /// <summary>
        /// Carries the products loaded from the database for the checked nodes.
        /// </summary>
        public class FlexRetProductsAcceptEventArgs : EventArgs
        {
            List<integradbaccess.Domain.Orh_Rec_FlexRetProduct> products;

            public FlexRetProductsAcceptEventArgs(List<integradbaccess.Domain.Orh_Rec_FlexRetProduct> products)
            {
                this.products = products;
            }

            public List<integradbaccess.Domain.Orh_Rec_FlexRetProduct> SelectedProducts
            {
                get { return products; }
            }
        }

        /// <summary>
        /// Carries external employees with an ID and the whole node text as Name.
        /// </summary>
        public class ExternalEmployeesAcceptEventArgs : EventArgs
        {
            private List<integradbaccess.Domain.Orh_Emp_Employee> _employeeList;

            public ExternalEmployeesAcceptEventArgs(List<integradbaccess.Domain.Orh_Emp_Employee> employeeList)
            {
                _employeeList = employeeList;
            }

            public List<integradbaccess.Domain.Orh_Emp_Employee> SelectedEmployeeList { get { return _employeeList; } }
        }

        /// <summary>
        /// Carries Orh_Emp_EmployeeInOut objects built from their composite ID only.
        /// </summary>
        public class ExternalEmployeesByDatesAcceptEventArgs : EventArgs
        {
            private List<integradbaccess.Domain.Orh_Emp_EmployeeInOut> _employeeInOutByDatesList;

            public ExternalEmployeesByDatesAcceptEventArgs(List<integradbaccess.Domain.Orh_Emp_EmployeeInOut> employeeList)
            {
                _employeeInOutByDatesList = employeeList;
            }

            public List<integradbaccess.Domain.Orh_Emp_EmployeeInOut> SelectedEmployeeByDatesList { get { return _employeeInOutByDatesList; } }
        }

        /// <summary>
        /// Carries Orh_Emp_EmployeeInOut objects from the all-employees tree, built from their
        /// composite ID only.
        /// </summary>
        public class AllEmployeesByDatesAcceptEventArgs : EventArgs
        {
            private List<integradbaccess.Domain.Orh_Emp_EmployeeInOut> _allEmployeesInOutByDatesList;

            public AllEmployeesByDatesAcceptEventArgs(List<integradbaccess.Domain.Orh_Emp_EmployeeInOut> employeeList)
            {
                _allEmployeesInOutByDatesList = employeeList;
            }

            public List<integradbaccess.Domain.Orh_Emp_EmployeeInOut> SelectedEmployeeFromAllByDatesList { get { return _allEmployeesInOutByDatesList; } }
        }

        #endregion EventHandler payloads
    }
}
