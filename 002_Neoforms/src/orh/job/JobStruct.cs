/*
 * Declares a Windows Forms window class that holds the state for a job-structure explorer screen
 * built on Infragistics tree, toolbar, grid and desktop-alert controls. Its parts are integer and
 * string constants, designer control fields, a large set of caption, tooltip, message and
 * column-title strings, and private fields for tree selection, search and loading state. Disposal
 * releases the designer component container before handing off to the base Form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using JallaRa;

namespace Neo.forms.orh.job
{
    public partial class JobStruct : Form
    {
        /// <summary>
        /// Private selector values 0 and 1; they differ from the LISTTYPE values 2 to 4, so both
        /// sets can be compared against a single int without two names sharing a number.
        /// </summary>
        private const int LISTVIEW_ADMINISTRATIVEDATA = 0;
        private const int LISTVIEW_OCCUPANTDATA = 1;

        /// <summary>
        /// Three distinct private values, 2, 3 and 4, that continue numbering after the LISTVIEW
        /// constants rather than restarting at 0.
        /// </summary>
        private const int LISTTYPE_ROOT = 2;
        private const int LISTTYPE_NORMAL = 3;
        private const int LISTTYPE_EMPLOYEE = 4;
        /// <summary>
        /// Being public const strings, these values are baked into any referencing assembly at
        /// build time, so changing one requires rebuilding those callers. NAV_OM_ORGSTRUCTURE's
        /// value is its own name, while the other four are short codes.
        /// </summary>
        public const string NAV_OM_ORGSTRUCTURE = "NAV_OM_ORGSTRUCTURE";
        public const string NAV_OM_JOBSCURRENT = "N0201";
        public const string NAV_OM_JOBSHISTORICAL = "N0202";
        public const string NAV_OM_JOBSGENERIC = "N0203";
        public const string NAV_OM_ORGCHART = "N0204";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Explorer control of the ZalnoTra.NeoUltraExplorer type; its behaviour is defined outside
        /// this class.
        /// </summary>
        private ZalnoTra.NeoUltraExplorer jobExplorer;
        /// <summary>
        /// The toolbar manager works with the four dock areas below, one per form edge, in which
        /// its toolbars can be docked.
        /// </summary>
        private UltraToolbarsManager explorerToolbar;
        private UltraToolbarsDockArea _JobStruct_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _JobStruct_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _JobStruct_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _JobStruct_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Not initialised here, so it stays null until assigned and must be set before any lookup
        /// through it.
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// Every text field below starts as the empty string rather than null, so using one before
        /// it is filled shows blank text instead of throwing a NullReferenceException.
        /// </summary>
        private string JobStruct_explorerToolbar_btnNew_Caption = "";
        private string JobStruct_explorerToolbar_btnItemActions_Caption = "";
        private string JobStruct_explorerToolbar_btnDeleteJob_Caption = "";
        private string JobStruct_explorerToolbar_btnEditJob_Caption = "";
        private string JobStruct_explorerToolbar_btnNew_ToolTip = "";
        private string JobStruct_explorerToolbar_btnItemActions_ToolTip = "";
        private string JobStruct_explorerToolbar_btnDeleteJob_ToolTip = "";
        private string JobStruct_explorerToolbar_btnEditJob_ToolTip = "";
        private string JobStruct_explorerToolbar_btnChangeJobStatus_Caption = "";
        private string JobStruct_explorerToolbar_btnChangeStatusA_Caption = "";
        private string JobStruct_explorerToolbar_btnChangeStatusH_Caption = "";
        private string JobStruct_explorerToolbar_lblViews_Caption = "";
        private string JobStruct_explorerToolbar_btnView_Caption = "";
        private string JobStruct_explorerToolbar_btnActualJobs_Caption = "";
        private string JobStruct_explorerToolbar_btnHistoricJobs_Caption = "";
        private string JobStruct_explorerToolbar_btnOrgChart_Caption = "";
        private string JobStruct_explorerToolbar_btnSuggestedEmployees_Caption = "";
        private string JobStruct_explorerToolbar_btnSearch = "";
        private string JobStruct_explorerToolbar_btnSearch_ToolTip = "";
        private string JobStruct_str_strEnterTextToSearch = "";
        private string JobStruct_comboList_option0 = "";
        private string JobStruct_comboList_option1 = "";
        private string JobStruct_explorerToolbar_btnNewChildJob_Caption = "";
        private string JobStruct_explorerToolbar_btnNewChildJob_ToolTip = "";
        private string JobStruct_explorerToolbar_btnNewBrotherJob_Caption = "";
        private string JobStruct_explorerToolbar_btnNewBrotherJob_ToolTipText = "";
        private string JobStruct_explorerToolbar_btnAtachEmployee_Caption = "";
        private string JobStruct_explorerToolbar_btnAtachEmployee_ToolTipText = "";
        private string JobStruct_explorerToolbar_btnEditEmployee_Caption = "";
        private string JobStruct_explorerToolbar_btnEditEmployee_ToolTipText = "";
        private string JobStruct_explorerToolbar_btnDetachEmployeeFromJob_Caption = "";
        private string JobStruct_explorerToolbar_btnDetachEmployeeFromJob_ToolTipText = "";
        private string JobStruct_explorerToolbar_btnReplaceEmployee_Caption = "";
        private string JobStruct_explorerToolbar_btnReplaceEmployee_ToolTipText = "";
        private string JobStruct_explorerToolbar_btnSuggestedEmployees_Tooltip = "";
        private string JobStruct_explorerToolbar_tbSearch_ToolTip = "";
        /// <summary>
        /// Message texts for user feedback, confirmation questions and error cases, kept as
        /// instance fields alongside the toolbar captions.
        /// </summary>
        private string JobStruct_explorerToolbar_MessageNoItemsSelected = "";
        private string JobStruct_explorerToolbar_MessageSuccessfulOperation = "";
        private string JobStruct_explorerToolbar_MessageSuccessfulStatusChange = "";
        private string JobStruct_explorerToolbar_MessageCancel = "";
        private string JobStruct_str_MessageMustSelectNode = "";
        private string JobStruct_str_MessageMustSelectNotRootNode = "";
        private string JobStruct_str_MessageMustSelectOnlyOneNode = "";
        private string JobStruct_str_MessageErrorInsertingJobEmployees = "";
        private string JobStruct_str_MessageNodeIsNotLeaf = "";
        private string JobStruct_str_QuestionSureToDelete1 = "";
        private string JobStruct_str_QuestionSureToDelete2 = "";
        private string JobStruct_str_MessageError = "";
        private string JobStruct_str_MessageSelectedNodeVacancy = "";
        private string JobStruct_str_QuestionSureToChangeJob = "";
        private string JobStruct_str_QuestionSureToAssignToJob = "";
        private string JobStruct_str_strMaxJobsReached = "";
        private string JobStruct_str_strNoMatchesFound = "";
        private string JobStruct_str_strNoMoreMatchesFound = "";
        private string JobStruct_str_strErrorCantCreateMoreJobRoots = "";
        private string JobStruct_str_strParentHasMoreThan1EmployeeAssigned = "";
        private string JobStruct_explorerToolbar_MessageFail = "";
        private string JobStruct_str_EmployeeAlreadyAssignedToJob = "";
        private string JobStruct_str_SelectParentJobToActivateJob = "";
        private string JobStruct_str_MessageCantMoveJobNode_DestinationNoDepartment = "";
        private string JobStruct_str_MessageCantMoveJobNode_DestinationHasSeveralEmployees = "";
        private string JobStruct_str_MessageQuestionSureToMoveJob = "";
        private string JobStruct_explorerToolbar_MessageOneItemSelectedToDelete = "";
        private string JobStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete = "";
        private string JobStruct_explorerToolbar_CloseOpenedJobForms = "";
        private string JobStruct_explorerToolbar_MessageSeveralItemsSelectedToDeactivate = "";
        private string JobStruct_explorerToolbar_MessageSeveralItemsSelectedToActivate = "";
        private string JobStruct_explorerToolbar_MessageOneItemSelectedToDeactivate = "";
        private string JobStruct_explorerToolbar_MessageOneItemSelectedToActivate = "";
        private string JobStruct_explorerToolbar_MessageConfirmChangingStatus = "";
        private string JobStruct_explorerToolbar_MessageNotAllowedDueToDependantActiveJobs = "";
        private string JobStruct_explorerToolbar_MessageNotAllowedDueToDescendantGenericJobs = "";
        /// <summary>
        /// Fourteen column-title fields, numbered 0 to 13 by suffix, so there is one per grid
        /// column position in that range.
        /// </summary>
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_0 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_1 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_2 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_3 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_4 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_5 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_6 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_7 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_8 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_9 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_10 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_11 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_12 = "";
        private string JobStruct_neoDG_neoUltraGrid1_ColumnTitle_13 = "";
        /// <summary>
        /// Label texts for form titles, section headings and the "no value" placeholders shown next
        /// to them.
        /// </summary>
        private string JobStruct_lbl_lblJobFormTitle = "";
        private string JobStruct_str_strFraudulentAttempt = "";
        private string JobStruct_lbl_lblJobOrganizativeStructure = "";
        private string JobStruct_lbl_lblJobStructureHistorical = "";
        private string JobStruct_lbl_lblOrgChart = "";
        private string JobStruct_lbl_lblGenericJobTitle = "";
        private string JobStruct_lbl_lblMissionTitle = "";
        private string JobStruct_lbl_lblRespTitle = "";
        private string JobStruct_lbl_lblNoGenericJob = "";
        private string JobStruct_lbl_lblNoMission = "";
        private string JobStruct_lbl_lblNoResp = "";
        private string JobStruct_str_strTipTitle = "";
        private string JobStruct_str_strTipText = "";
        private string JobStruct_DesktopAlertCloseButtonUIElement_ToolTipText = "";
        private string JobStruct_str_MessageQuestionSureToMoveJobToRoot = "";

        /// <summary>
        /// No initialiser, so it starts at 0, the same value as LISTVIEW_ADMINISTRATIVEDATA.
        /// </summary>
        private int _selectedTreeView;
        /// <summary>
        /// Both flags start false and are plain instance fields, so they are shared by all code in
        /// this instance that reads or sets them.
        /// </summary>
        private bool _changingState = false;
        private bool _changingNodes = false;
        /// <summary>
        /// Starts null, so code reading it must handle the case where no node has been stored yet.
        /// </summary>
        private UltraTreeNode _locatedNode = null;
        /// <summary>
        /// Not initialised here, so the list is null and must be created before anything is added
        /// to it.
        /// </summary>
        private List<string> _listOfExpandedNodes;
        /// <summary>
        /// Starts null, meaning no drag-over node has been recorded yet.
        /// </summary>
        private UltraTreeNode _previousDraggedOverNode = null;
        /// <summary>
        /// Starts at -1, which is not a valid zero-based index, unlike the other int fields whose
        /// default is 0.
        /// </summary>
        private int _indexLastFinded = -1;
        /// <summary>
        /// Defaults to false, since bool fields without an initialiser start false.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Null until an alert instance is created and assigned.
        /// </summary>
        private UltraDesktopAlert _desktopAlert;
        /// <summary>
        /// Defaults to false, so until it is set to true the field reads as editing not allowed.
        /// </summary>
        private bool _allowEditJobStruct;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call, not finalization, and only then
            // is it correct to touch other managed objects; the null check covers the case where
            // the container was never created.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component registered in it.
                components.Dispose();
            }
            // Called in both branches and after the container, so the Form base class always
            // releases its own resources, including the window handle, once the owned components
            // are gone.
            base.Dispose(disposing);
        }
    }
}
