/*
 * Defines the field set and constructor of a Windows Forms window built around a
 * NeoUltraExplorerProjects control, with a tree, a grid and an optional Gantt tab. The constructor
 * first reads nine system options inside one NHSession scope and stores them in boolean fields. It
 * then builds the controls, labels and translated texts, and shows or hides the Gantt tab
 * according to one of those options. It finishes by loading the views list and setting up the tree
 * for alphabetical sorting and drag-and-drop. The single-letter constants encode project stages
 * and item kinds, and the many private fields hold texts, cached tables, lists and drag state for
 * use elsewhere in the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using Neo.Properties;
using ZalnoTra;
using ILOG.Views.Gantt;
using ILOG.Views.Gantt.Data;
using Infragistics.Win.UltraWinToolbars;
using NeoUtils;
using System.Net.Mail;

using JallaRa;


using System.Resources;
using ILOG.Views.Gantt.Windows.Forms;
using ILOG.Views.Gantt.Windows.Forms.Printing;
using Infragistics.Win.UltraWinTree;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.orh.project
{
    /// <summary>
    /// Estructura de actividades
    /// </summary>
    public partial class projectStruct : Form 
    {
        #region declaraciones
        private System.Resources.ResourceManager rm;
        /// <summary>
        /// Single-letter codes for project stages; the nullable _nextState and _previousState
        /// fields below are sized to hold one of these letters, or null when there is no target
        /// stage.
        /// </summary>
        private const char _PLANNING = 'P';
        private const char _PLANNINGREVISION = 'R';
        private const char _PLANNINGREVISIONOFFICE = 'O';
        private const char _PLANNINGREVISIONDIRECTOR = 'I';
        private const char _APPROVING = 'A';
        private const char _EXECUTION = 'E';
        private const char _CLOSING = 'C';
        private const char _CLOSINGREVISION = 'V';
        private const char _HISTORIC = 'H';
        private const char _REJECTED = 'X';
        private const char _DRAFT = 'D';
        private const char _APPROVINGDEAN = 'N';
        private const char _DETAILCHANGES = 'G';
        /// <summary>
        /// Item-kind letters reuse stage letters: 'A' is both _AREA and _APPROVING, so a char
        /// tested against these constants must come from the same kind of value, or an area code
        /// could match as a stage in approval.
        /// </summary>
        private const char _AREA = 'A';
        private const char _PROJECT = 'Y';
        private const char _TASK = 'T';
        /// <summary>
        /// 'P' here is the same letter as _PLANNING, so the same caution applies when this type
        /// code and a stage code could meet in one comparison.
        /// </summary>
        private const char _TYPE_PROJECT_BD = 'P'; //tipo proyecto de una base de datos
        /// <summary>
        /// 'R' is also _PLANNINGREVISION, so a root marker and that stage code cannot be told apart
        /// by value alone.
        /// </summary>
        private const char _ROOT = 'R';
        /// <summary>
        /// 'W' and 'J' appear only once among these constants, so unlike 'A', 'P' and 'R' they
        /// cannot be confused with another code.
        /// </summary>
        private const char _CLOSED = 'W';
        private const char _REJECTED_IN_EXECUTION = 'J';

        // translatables
        private string projectStruct_btn_btnAdd,
            projectStruct_btn_btnAdd_ToolTip,

            projectStruct_cmb_cmbType,
            projectStruct_cmb_cmbType_ToolTip,

            projectStruct_cmb_comboList_historic,
            projectStruct_cmb_comboList_approvingdean,
            projectStruct_cmb_comboList_canceled,
            projectStruct_cmb_comboList_closing,
            projectStruct_cmb_comboList_closingRevision,
            projectStruct_cmb_comboList_detailchanges,
            projectStruct_cmb_comboList_end,
            projectStruct_cmb_comboList_execution,
            projectStruct_cmb_comboList_planing,
            projectStruct_btn_btnSearch,
            projectStruct_btn_btnSearch_ToolTip,
            projectStruct_btn_btnItemActions,
            projectStruct_btn_btnCancel_caption,
            projectStruct_btn_btnCancel_ToolTip,
            projectStruct_btn_btnMoveLeft_caption,
            projectStruct_btn_btnMoveLeft_ToolTip,
            projectStruct_btn_btnMoveRight_caption,
            projectStruct_btn_btnMoveRight_ToolTip,
            projectStruct_btn_btnMoveRightPR_caption,
            projectStruct_btn_btnMoveRightRA_caption,
            projectStruct_btn_btnMoveRightAE_caption,
            projectStruct_btn_btnMoveRightEC_caption,
            projectStruct_btn_btnMoveRightCH_caption,
            projectStruct_btn_btnMoveLeftAR_caption,
            projectStruct_btn_btnMoveLeftRP_caption,
            projectStruct_btn_btnEdit_caption,
            projectStruct_btn_btnEdit_ToolTip,
            projectStruct_btn_btnAddProject,
            projectStruct_btn_btnAddTask,
            projectStruct_btn_btnAddProject_ToolTip,
            projectStruct_btn_btnAddTask_ToolTip,
            projectStruct_btn_btnCancelTask_caption,
            projectStruct_btn_btnCancelTask_ToolTip,
            projectStruct_btn_btnEditTask_caption,
            projectStruct_btn_btnEditTask_ToolTip,
            projectStruct_btn_btnAddArea,
            projectStruct_btn_btnAddArea_ToolTip,
            projectStruct_btn_btnMoveRightFCC_caption,
            projectStruct_btn_btnMoveRightADE_caption,
            projectStruct_btn_btnMoveLeftADPR_caption,
            projectStruct_btn_btnActive_caption,
            projectStruct_btn_btnActive_ToolTip,
            projectStruct_str_strProjectActivatedError,
            projectStruct_str_strProjectActivatedOK,
            projectStruct_str_flap_NewProject,
            projectStruct_str_flap_NewTask,

            projectStruct_btn_btnDelete_caption,
            projectStruct_btn_btnDelete_ToolTip,
            projectStruct_btn_btnDeleteTask_caption,
            projectStruct_btn_btnDeleteTask_ToolTip,
            projectStruct_str_strTaskDeletedError,
            projectStruct_str_strTaskDeletedOk,
            projectStruct_btn_btnDeleteArea_caption,
            projectStruct_btn_btnDeleteArea_ToolTip,

            projectStruct_btn_btnActiveTask_caption,
            projectStruct_btn_btnActiveTask_ToolTip,
            projectStruct_str_NewArea,
            projectStruct_str_strTaskActivatedError,
            projectStruct_str_strTaskActivatedOK,
            projectStruct_str_strTaskToActive,


            projectStruct_str_strAreaDeleteWithDescendants,
            projectStruct_str_strAreaDeletedError,
            projectStruct_str_strAreaDeletedOk,
            projectStruct_str_strTaskDeleteWithDescendants,
            projectStruct_str_strAreaToDelete,
            projectStruct_str_strTaskToDelete,
            projectStruct_lbl_FormArea,

            projectStruct_tb_tbSearch_ToolTip,
            projectStruct_btn_btnItemActionsToolTip,
            projectStruct_btn_btnAddTaskSpeed,

            projectStruct_btn_btnDuplicate_caption,
            projectStruct_btn_btnDuplicate_ToolTip,
            projectStruct_str_strNoMatchesFound,
            projectStruct_str_strNoMoreMatchesFound,
            projectStruct_str_strEnterTextToSearch,
            projectStruct_str_strNoSelectedProjectCancel,
            projectStruct_str_strNoSelectedProjectMove,
            projectStruct_str_strProjectCancelledOk,
            projectStruct_str_strProjectCancelledError,
            projectStruct_str_strProjectMoveOk,
            projectStruct_str_strProjectMoveError,
            projectStruct_str_strProjectToChangeStatus,
            projectStruct_str_strProjectToCancel,
            projectStruct_str_strRepeatAddProject,
            projectStruct_str_strProjectToActive,
            projectStruct_str_strTaskToCancel,
            projectStruct_str_strTaskCancelledOk,
            projectStruct_str_strNoSelectedTaskCancel,
            projectStruct_str_strTaskCancelledError,
            projectStruct_str_strTaskCancelWithDescendants,
            projectStruct_str_strTaskWithEffort,
            projectStruct_str_strProjectToDelete,
            projectStruct_str_strProjectDeletedError,
            projectStruct_str_strProjectDeletedOk,
            projectStruct_str_projectWithoutEndRealDate,
            projectStruct_str_taskWithoutEndRealDate,
            projectStruct_str_projectAndTaskWithoutEndRealDate,
            projectStruct_str_SendMailInformation,
            projectStruct_str_sendMailDeletedTask,
            projectStruct_str_strLoadDatas,
            projectStruct_str_strProjectWithEffort,
            projectStruct_str_strDuplicateProjectOk,
            projectStruct_str_strDuplicateProjectError,
            projectStruct_str_strDuplicateTaskError,

            projectStruct_report_GeneralInfo,
            projectStruct_report_Objetives,
            projectStruct_report_Description,
            projectStruct_report_Metodology,
            projectStruct_report_Acronimo,
            projectStruct_report_Unity,
            projectStruct_report_Features,
            projectStruct_report_TypeProyFin,
            projectStruct_report_TypeFinanProy,
            projectStruct_report_IniciativeProy,
            projectStruct_report_ScopeProy,
            projectStruct_report_CallProy,
            projectStruct_report_PartipaProy,

            projectStruct_report_Plan,
            projectStruct_report_DateInitProy,
            projectStruct_report_DateEndProy,
            projectStruct_report_DurationProy,

            projectStruct_report_Participants,
            projectStruct_report_FuncionPar,
            projectStruct_report_Rol,
            projectStruct_report_Participant,
            projectStruct_report_TimeAprox,

            projectStruct_report_Resources,
            projectStruct_report_Providers,

            projectStruct_report_ObjetivesProy,
            projectStruct_report_Outputs,
            projectStruct_report_BackgroundProy,
            projectStruct_report_DescriptionProy,
            projectStruct_report_PurposeProy,
            projectStruct_report_PerfilPartiProy,
            projectStruct_report_TranscriptionProy,
            projectStruct_report_TitleLong,
            projectStruct_report_strNotFilled,
            projectStruct_report_Days,
            projectStruct_report_ProjectManager,
            projectStruct_report_ProjectInvestigator,
            projectStruct_lbl_lblName,
            projectStruct_lbl_lblDuration,
            projectStruct_lbl_lblStart,
            projectStruct_lbl_lblEnd,
            projectStruct_lbl_lblResources,
            projectStruct_lbl_lblSelectProjectOrTaskToShowGantt,
            projectStruct_lbl_lblHideParticipants,
            projectStruct_lbl_lblShowParticipants,
            projectStruct_lbl_lblStartOrEndWithoutDefinition,
            projectStruct_lbl_lblProgress,
            projectStruct_lbl_lblCompleted,
            projectStruct_Grid_Item_ColumnCode,
            projectStruct_Grid_Item_ColumnName,
            projectStruct_Grid_Item_ColumnResponsible,
            projectStruct_Grid_Item_ColumnPurpose,
            projectStruct_Grid_Item_ColumnStartDate,
            projectStruct_Grid_Item_ColumnEndDate,
            projectStruct_Grid_Item_ColumnStartDateReal,
            projectStruct_Grid_Item_ColumnEndDateReal,
            projectStruct_Grid_Item_ColumnProgress,
            projectStruct_Grid_Item_ColumnProyID,
            projectStruct_Grid_Item_ColumnType,
            projectStruct_Grid_Item_ColumnCancelBy,
            projectStruct_Grid_Item_ColumnDateCancel,
            projectStruct_Grid_Item_ColumnCenterSyreren,
            projectStruct_Grid_Item_ColumnOfficeAproval,
            projectStruct_Grid_Item_ColumnAprovalDate,
            projectStruct_Grid_Item_AprovalBy,
            projectStruct_Grid_Item_DirectorAproval,
            projectStruct_str_Grid_Item_ColumnState,
            projectStruct_str_Grid_Item_ColumnClosingRevision,
            projectStruct_str_Grid_Item_ColumnClosingBy,
            projectStruct_str_Grid_Item_ColumnClosingDate,
            projectStruct_str_NotAsignedCenter,
            projectStruct_str_Grid_Item_ColumnDedication,
            projectStruct_str_Grid_Item_ColumnPercentage,
            projectStruct_str_Grid_Item_ColumnDiff,
            projectStruct_str_ToolTipDedicationHP,
            projectStruct_str_ToolTipDedicationHI,
            projectStruct_str_ToolTipDedicationD,
            projectStruct_str_Grid_Item_ColumnBudget,
            projectStruct_str_ToolTipIncomeReal,
            projectStruct_str_ToolTipExpenseReal,
            projectStruct_str_ToolTipIncomePlanned,
            projectStruct_str_ToolTipExpensePlanned,

            
            projectStruct_btn_btnMoveLeftApproving_caption,
            projectStruct_btn_btnMoveLeftPlanningRevision_caption,
            projectStruct_btn_btnMoveLeftPlanning_caption,
            projectStruct_btn_btnMoveRightExecution_caption,
            projectStruct_btn_btnMoveRightApprovingDean_caption,
            projectStruct_btn_btnMoveRightHistoric_caption,

            projectStruct_btn_btnMoveRightClosing_caption,
            projectStruct_btn_btnMoveRightClosingRevision_caption,


            projectStruct_btn_btnMoveRightPlanningRevision_caption,
            projectStruct_btn_btnMoveRightApproving_caption,
            projectStruct_btn_btnMoveRightDetailChanges_caption,
            projectStruct_btn_btnMoveLeftApprovingDean_caption,
            projectStruct_btn_btnMoveLeftDetailChanges_caption,
            projectStruct_btn_btnMoveLeftExecution_caption,


            projectStruct_btn_btnMoveLeftClosingRevision_caption,
            projectStruct_btn_btnMoveLeftClosing_caption,
            
            
            projectStruct_btn_btnAddProjectProposal,
            projectStruct_btn_btnAddProjectPlanningRevision,
            projectStruct_btn_btnAddProjectAproving,
            projectStruct_btn_btnAddProjectAprovingDean,
            projectStruct_btn_btnAddProjectDetailChanges,
            projectStruct_btn_btnAddProjectClosing,
            projectStruct_btn_btnAddProjectClosingRevision,

            projectStruct_btn_btnMassivePrivileges_ToolTip, 
            projectStruct_btn_btnMassivePrivileges,


            projectStruct_RootNodeExecution,
            projectStruct_RootNodeCancel,
            projectStruct_RootNodeProposal,
            projectStruct_RootNodePlaning,
            projectStruct_RootNodePlanningRevision,
            projectStruct_RootNodeApproving,
            projectStruct_RootNodeApprovingDean,
            projectStruct_RootNodeDetailChanges,
            projectStruct_RootNodeHistory,
            projectStruct_RootNodePendentClose,


            projectStruct_RootNodeClosingRevision,
            projectStruct_RootNodeClosing,

            projectStruct_str_strMonthNames,
            projectStruct_str_WorkTimeReportPEOPLETITLE,
            projectStruct_str_WorkTimeReportEMPLOYEE,
            projectStruct_str_WorkTimeReportHOURSINVESTED,
            projectStruct_str_WorkTimeReportHOURSPLANNED,
            projectStruct_str_WorkTimeReportSTATE,
            projectStruct_str_WorkTimeReportHour,
            projectStruct_str_BudgetReportSTATE,
            projectStruct_str_BudgetReportTOTALINCOME,
            projectStruct_str_BudgetReportTOTALOUTCOME,
            projectStruct_str_BudgetReportOBJECTIVE,
            projectStruct_str_BudgetReportTOTALINCOMEACCUMULATE,
            projectStruct_str_BudgetReportTOTALEXPENSEACCUMULATE,
            projectStruct_str_BudgetReportDIFF,
            projectStruct_str_BudgetReportREALMARGIN,
            projectStruct_str_BudgetReportPLANNEDMARGIN,
            projectStruct_str_ActionsReportPEOPLETITLE,
            projectStruct_str_ActionsReportEMPLOYEE,
            projectStruct_str_ActionsReportNUMACTIONS,
            projectStruct_str_ActionsReportNUMHOURS,
            projectStruct_str_ActionsReportNUMACTIONS_NOT_EVALUATED,
            projectStruct_str_ActionsReportSTATE,
            projectStruct_str_SureToMoveTaskUp,
            projectStruct_str_SureToMoveTaskDown,
            projectStruct_str_MoveNotAllowed,
            projectStruct_str_MustRefreshTreeToMove,
            projectStruct_ContextMenu_lblInsertUp,
            projectStruct_ContextMenu_lblInsertDown,
            projectStruct_ContextMenu_lblInsertUnder,
            projectStruct_ContextMenu_Cancel,
            projectStruct_str_ErrorOnOperation,
            projectStruct_str_SureToMoveProjectToArea,
            projectStruct_str_SureToMoveTaskToProject,
            projectStruct_str_SureToMoveTaskUnderTask,
            projectStruct_str_SureToMoveAreaToArea,
            projectStruct_str_SureToMoveAreaToRootNode,
            projectStruct_str_SureToMoveProjectToRootNode,
            projectStruct_str_StateProposal,
            projectStruct_str_StatePlanningRevision,
            projectStrcut_str_StateAprovalDean,
            projectStruct_str_StateExecution,
            projectStruct_str_StateAproving,
            projectStruct_str_StateDetailChanges,
            projectStruct_str_StateClosingRevision,
            projectStruct_str_StateClosing,
            projectStruct_str_StateHistoric,
            projectStruct_str_StateAprovingDean,
            projectStruct_state_Planning,
            projectStruct_state_PlanningRevision,
            projectStruct_state_Aproving,
            projectStruct_state_AprovingDean,
            projectStruct_state_DetailChanges,
            projectStruct_state_PlaningRevisionOffice,
            projectStruct_state_PlanningRevisionDirector,
            projectStruct_state_Closing,
            projectStruct_state_ClosingRevision;








        // *******
        // VARS //
        // *******
        private bool _Open = false; // Variable que permite contemplar si se ha abierto o no un proyecto/plan
        /// <summary>
        /// Counter starting at zero; nothing in this constructor changes it.
        /// </summary>
        private int _nodesAdded = 0;
        private bool _ok = false;
        private int _projectID;
        private char _TextView = 'L'; // variable que guarda la forma de mostrar las actividades en el visor (L = Letras / V = Volumen)
        /// <summary>
        /// Both selection flags start false, and each is an independent bool, so setting one leaves
        /// the other unchanged.
        /// </summary>
        private bool _SelectedItembyClick = false;
        private bool _SelectedItembyClickByTree = false;
        /// <summary>
        /// Scratch references to one project item and one area; they have no initializer, so both
        /// are null until some other member assigns them.
        /// </summary>
        private Prj_ActionPlanItem _Projectaux;
        private Prj_ActionPlanArea _Areaux;
        /// <summary>
        /// Each table is a separate field with no initializer, so each starts null and can be
        /// replaced on its own without touching the others; a reader must check for null before
        /// using one that has not been loaded.
        /// </summary>
        private DataTable _proyTable;
        private DataTable _proyTableProposal;
        private DataTable _proyTableDetailChanges;
        private DataTable _proyTablePlaninRevision;
        private DataTable _proyTableAproving;
        private DataTable _proyTableAprovingDean;
        /// <summary>
        /// A nullable char is used so that "no target stage" (null) stays distinct from every stage
        /// letter; a plain char would force some letter to stand for "none".
        /// </summary>
        private char? _nextState; //Para saber en qué estado pasa el proyecto seleccionado con la flecha de la derecha
        private char? _previousState; //Para saber en qué estado pasa el proyecto seleccionado con la flecha de la izquierda
        /// <summary>
        /// As a value type this field is never null; until assigned it holds default(DateTime),
        /// which equals DateTime.MinValue, so a test for "not set" must compare against that value.
        /// </summary>
        private DateTime _dateAprob;
        
        /// <summary>
        /// These flags get their values in the constructor, from system options compared against
        /// "Y"; they have no initializer, so before that point they are false.
        /// </summary>
        private bool _HasRevOffice;
        private bool _HasRevDirector;
        private bool _HasAproving;
        private bool _HasDetailChanges;
        private bool _HasClosingRevision;
        private bool _HasApprovingEdit;
        private bool _ShowGantt;
        private bool _showActions;
        /// <summary>
        /// The true initializer only holds until the constructor runs, where this field is
        /// overwritten by the WEB_CFG_PRJSHOWDECIMALS lookup. If that option is absent or not "Y",
        /// the lookup can turn it false.
        /// </summary>
        private bool _showDecimals = true;

        /// <summary>
        /// The Gantt-related fields have no initializer. The constructor calls InitializeGantt only
        /// when _ShowGantt is true, so with the Gantt disabled these fields may stay null.
        /// </summary>
        private DataTable _ganttTable;
        /// <summary>
        /// Int field starting at 0 until assigned elsewhere.
        /// </summary>
        private int _indexLastFinded;
        private SimpleGanttModel _ganttModel;
        private Prj_ActionPlanItem _projectInGantt;
        GanttPrintDocument _ganttPrintDocument;

        /// <summary>
        /// These lists are created at declaration, so they start empty rather than null, and can be
        /// enumerated or added to right away.
        /// </summary>
        private List<Prj_ActionPlanArea> _listAreas = new List<Prj_ActionPlanArea>();
        private List<Prj_ActionPlanItem> _listProy = new List<Prj_ActionPlanItem>();
        private List<Prj_ActionPlanItem> _listTask = new List<Prj_ActionPlanItem>();
        private List<Prj_ActionPlanItem> _listTaskRename = new List<Prj_ActionPlanItem>();
        private List<Prj_ActionPlanItem> _listTaskRefreshNode = new List<Prj_ActionPlanItem>();

        /// <summary>
        /// Starts false, so until set otherwise the participants are hidden.
        /// </summary>
        private bool _showParticipantsInGantt; // Obtiene si debe mostrar o ocultar los participantes del proyecto en el ganttDrawer

        /// <summary>
        /// Int field starting at 0 until assigned elsewhere.
        /// </summary>
        private int _progress;
        
        /// <summary>
        /// Null until a drag passes over a node; code reading it must allow for null, as on the
        /// first drag-over event.
        /// </summary>
        private UltraTreeNode _previousDraggedOverNode = null;


        #endregion declaraciones
        #region lists
        /// <summary>
        /// Privilege and user-center lists start empty, not null. _listCenter is an Infragistics
        /// ValueList, a list of values that grid columns can use for dropdown choices.
        /// </summary>
        private List<R_Gen_User_Privilege> _listPrivilege = new List<R_Gen_User_Privilege>();
        private List<R_Gen_User_Center> _listUserCenter = new List<R_Gen_User_Center>();
        private ValueList _listCenter = new ValueList();
        /// <summary>
        /// Null until a drag-and-drop operation assigns a node.
        /// </summary>
        private UltraTreeNode _dragDropNode;
        private List<Prj_ActionPlanItem> _listTaskSendMail = new List<Prj_ActionPlanItem>();
        private List<UltraTreeNode> _nodesList = new List<UltraTreeNode>();
        /// <summary>
        /// Explicitly null at start, unlike the lists above, so it must be loaded or checked before
        /// any row access.
        /// </summary>
        private DataTable _listIdAndMailEmployees = null;
        /// <summary>
        /// Each compiled regex matches exactly one lowercase accented vowel; the bracket class
        /// holds a single character, so uppercase forms such as Á are not matched by any of the
        /// five.
        /// </summary>
        private Regex replace_a_Accents = new Regex("[á]", RegexOptions.Compiled);
        private Regex replace_e_Accents = new Regex("[é]", RegexOptions.Compiled);
        private Regex replace_i_Accents = new Regex("[í]", RegexOptions.Compiled);
        private Regex replace_o_Accents = new Regex("[ó]", RegexOptions.Compiled);
        private Regex replace_u_Accents = new Regex("[ú]", RegexOptions.Compiled);
        private String _changedActivityID = "";
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        private List<String> _registerTask = new List<String>();

        #endregion lists
        #region controls
        private System.ComponentModel.IContainer components;
        private UltraToolbarsManager ultraToolbarsManager1;
        private Panel projectStruct_Fill_Panel;
        private UltraToolbarsDockArea _projectStruct_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _projectStruct_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _projectStruct_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _projectStruct_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// The composite explorer control that the constructor configures after
        /// InitializeComponent: its tree for sorting and drag, its grid for column sizing, and its
        /// Gantt tab when the Gantt is disabled.
        /// </summary>
        private NeoUltraExplorerProjects neoUltraExplorerProject1;
        private GanttPageSetupDialog ganttPageSetupDialog;
        private PrintPreviewDialog printPreviewDialog;
        private PrintDialog printDialog;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItemFront;
        private ToolStripMenuItem toolStripMenuItemBack;
        private ToolStripMenuItem toolStripMenuItemUnder;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemCancel;
        #endregion controls
        #region constructors

        /// <summary>
        /// Order matters here. System options come first, because the _ShowGantt branch depends on
        /// them. Controls are created next, because every later step touches
        /// neoUltraExplorerProject1. Drag-and-drop is enabled last, once the tree is fully
        /// configured.
        /// </summary>
        public projectStruct()
        {
            // Actualiza los datos relacionados con las opciones del sistema
            using (new NHSession())
            {
                // Each flag uses a new Gen_SystemOptionDao, but all nine lookups run inside the
                // single NHSession scope that the using block opens. That scope is disposed before
                // InitializeComponent, so no session stays open while the controls are built.
                _HasRevOffice = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y");
                _HasRevDirector = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y");
                _HasAproving = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEAPPROVING", "Y");
                _HasDetailChanges = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEDETAILCHANGES", "Y");
                _HasClosingRevision = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATECLOSINGREVISION", "Y");
                _HasApprovingEdit = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEEDITBEFOREAPPROVING", "Y");
                _ShowGantt = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWGANTT", "Y");
                _showActions = new Gen_SystemOptionDao().EqualValue("WEB_MOD_PROJECTACTIONS", "Y");
                // This lookup replaces the true initializer of _showDecimals; the other eight
                // flags had no initializer and take their first meaningful value here.
                _showDecimals = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWDECIMALS", "Y");
            }

            // Inicialización de componentes
            InitializeComponent();
            // Label setup and translation loading run only after InitializeComponent, in the
            // WinForms designer pattern where that call creates the control fields. Run earlier,
            // any of them that touch controls would find those fields still null.
            InitializeLabels();
            LoadI18N();

            // se inicializa el gantt
            if (_ShowGantt)
            {
                // Exactly one branch runs: with WEB_CFG_PRJSHOWGANTT equal to "Y" the Gantt is
                // initialized; otherwise its tab is hidden, and InitializeGantt is never called
                // during construction.
                InitializeGantt();
            }
            else
            {
                neoUltraExplorerProject1.HideGanttTab();
            }

            // Ordenamiento alfabético
            neoUltraExplorerProject1.explorerTree.treeView.Override.Sort = SortType.Ascending;

            // Carga la lista de las primeras vistas del proyecto
            LoadViewsList();

            // evitar el autoresize de las columnas de la grid
            neoUltraExplorerProject1.explorerGrid.AutoResizeColumns = false;

            // Resources here resolves through the alias at the top to Neo.Properties.Resources, so
            // the icon comes from that generated resource class.
            Icon = Resources._16_PROJECTS_ICO;

            // Habilitando el arrastrar - soltar
            neoUltraExplorerProject1.explorerTree.SelectionType = SelectType.Extended;
            // The tree control uses Extended selection, while the node Override narrows node
            // selection to SingleAutoDrag, in which one node is selected and a drag starts from it
            // automatically; the Override setting is what governs node dragging.
            neoUltraExplorerProject1.explorerTree.Override.SelectionType = SelectType.SingleAutoDrag;
            // AllowDrop makes the tree accept drops as well as start drags, so nodes can be
            // dragged and dropped within the same tree.
            neoUltraExplorerProject1.explorerTree.AllowDrop = true;
        }

        #endregion constructors
    }
}
