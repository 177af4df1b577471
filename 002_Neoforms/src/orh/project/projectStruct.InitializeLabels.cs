/*
 * Fills the projectStruct form's text fields from a resource set named "labels", held in a
 * separately loaded assembly of the same name. The texts cover captions, tooltips, messages, grid
 * column headers, report headings, tree root node names and state names. InitializeLabels loads
 * the assembly by its display name and builds a ResourceManager over it, keeping that manager in
 * the form's rm field. It then copies one string per resource key into the matching field. The
 * fields are form-wide state that this method only writes. Culture selection is left to
 * ResourceManager, and nothing here parses, joins or checks the text it stores.
 */
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;


using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid;



namespace Neo.forms.orh.project
{
	#region Class projectStruct
	public partial class projectStruct : System.Windows.Forms.Form
	{
        #region Properties

        /// <summary>
        /// Only stores strings and touches no control, so any code that shows these texts needs
        /// this method to have run first. Until then the fields hold whatever their declarations
        /// give them. Calling it again repeats the assembly load and builds a new manager. It then
        /// overwrites the same fields with fresh lookups made under the UI culture current at that
        /// moment.
        /// </summary>
        private void InitializeLabels()
        {
            // Assembly.Load resolves the plain display name "labels" through the runtime's normal
            // probing, so that assembly must be where the application finds its references. If it
            // can't be found or loaded, Load throws before rm or any text field is assigned.
            // Nothing in this method catches that exception, so it reaches the caller.
            Assembly assembly = Assembly.Load("labels");
            // The base name "labels" has to match the embedded labels.resources in that assembly.
            // ResourceManager looks for culture-specific satellite resources on demand and falls
            // back to the neutral set when a culture lacks an entry. The manager is stored in the
            // rm field rather than a local, so it stays set after this method returns.
            rm = new System.Resources.ResourceManager("labels", assembly);


            if (rm != null)
            {
                // Each GetString here takes no culture argument, so it uses the calling thread's
                // CurrentUICulture at the time of that call. A key missing from both the specific
                // and the neutral resources yields null in its field, not an exception, so a wrong
                // key only surfaces later as a missing caption. If no resource set for "labels"
                // can be found at all, the first call throws MissingManifestResourceException and
                // no field after it is filled. An entry whose value isn't a string makes GetString
                // throw InvalidOperationException.
                projectStruct_btn_btnAdd = rm.GetString("projectStruct_btn_btnAdd");
                projectStruct_btn_btnAdd_ToolTip = rm.GetString("projectStruct_btn_btnAdd_ToolTip");

                // The combo's own caption and tooltip come first. The entries that follow are the
                // texts of its individual list items, each one a separate key.
                projectStruct_cmb_cmbType = rm.GetString("projectStruct_cmb_cmbType");
                projectStruct_cmb_cmbType_ToolTip = rm.GetString("projectStruct_cmb_cmbType_ToolTip");

                // The list-item texts are looked up one key at a time. Adding another list item
                // means adding both a resource entry and an assignment here, because nothing
                // enumerates the resource set.
                projectStruct_cmb_comboList_historic = rm.GetString("projectStruct_cmb_comboList_historic");
                projectStruct_cmb_comboList_approvingdean = rm.GetString("projectStruct_cmb_comboList_approvingdean");
                projectStruct_cmb_comboList_canceled = rm.GetString("projectStruct_cmb_comboList_canceled");
                projectStruct_cmb_comboList_closing = rm.GetString("projectStruct_cmb_comboList_closing");
                projectStruct_cmb_comboList_closingRevision = rm.GetString("projectStruct_cmb_comboList_closingRevision");
                projectStruct_cmb_comboList_detailchanges = rm.GetString("projectStruct_cmb_comboList_detailchanges");
                projectStruct_cmb_comboList_end = rm.GetString("projectStruct_cmb_comboList_end");
                projectStruct_cmb_comboList_execution = rm.GetString("projectStruct_cmb_comboList_execution");
                projectStruct_cmb_comboList_planing = rm.GetString("projectStruct_cmb_comboList_planing");

                // Search button caption and tooltip. The three strings after them are the search
                // feedback messages, kept in their own fields so each can be shown on its own.
                projectStruct_btn_btnSearch = rm.GetString("projectStruct_btn_btnSearch");
                projectStruct_btn_btnSearch_ToolTip = rm.GetString("projectStruct_btn_btnSearch_ToolTip");
                // Two different keys keep "no matches" apart from "no more matches". The resource
                // file must supply both, or one of the fields ends up null.
                projectStruct_str_strNoMatchesFound = rm.GetString("projectStruct_str_strNoMatchesFound");
                projectStruct_str_strNoMoreMatchesFound = rm.GetString("projectStruct_str_strNoMoreMatchesFound");
                projectStruct_str_strEnterTextToSearch = rm.GetString("projectStruct_str_strEnterTextToSearch");

                // These are the texts for the item-actions button and for the cancel and
                // move-left/move-right buttons. Where a caption or tooltip is loaded, its key
                // carries a _caption or _ToolTip suffix.
                projectStruct_btn_btnItemActions = rm.GetString("projectStruct_btn_btnItemActions");
                projectStruct_btn_btnCancel_caption = rm.GetString("projectStruct_btn_btnCancel_caption");
                projectStruct_btn_btnCancel_ToolTip = rm.GetString("projectStruct_btn_btnCancel_ToolTip");
                projectStruct_btn_btnMoveLeft_caption = rm.GetString("projectStruct_btn_btnMoveLeft_caption");
                projectStruct_btn_btnMoveLeft_ToolTip = rm.GetString("projectStruct_btn_btnMoveLeft_ToolTip");
                projectStruct_btn_btnMoveRight_caption = rm.GetString("projectStruct_btn_btnMoveRight_caption");
                projectStruct_btn_btnMoveRight_ToolTip = rm.GetString("projectStruct_btn_btnMoveRight_ToolTip");
                // The strings from here are messages about project operations: nothing selected,
                // the operation succeeded or failed, and confirmations. Each outcome has its own
                // key, so the resources must define both the Ok and the Error variant for each
                // operation.
                projectStruct_str_strNoSelectedProjectCancel = rm.GetString("projectStruct_str_strNoSelectedProjectCancel");
                projectStruct_str_strNoSelectedProjectMove = rm.GetString("projectStruct_str_strNoSelectedProjectMove");
                projectStruct_str_strProjectCancelledOk = rm.GetString("projectStruct_str_strProjectCancelledOk");
                projectStruct_str_strProjectCancelledError = rm.GetString("projectStruct_str_strProjectCancelledError");
                projectStruct_str_strProjectMoveOk = rm.GetString("projectStruct_str_strProjectMoveOk");
                projectStruct_str_strProjectMoveError = rm.GetString("projectStruct_str_strProjectMoveError");
                projectStruct_str_strProjectToChangeStatus = rm.GetString("projectStruct_str_strProjectToChangeStatus");
                projectStruct_str_strProjectToCancel = rm.GetString("projectStruct_str_strProjectToCancel");
                // Direction-specific move captions. The letter suffixes are kept exactly as they
                // appear in the keys and field names. Each pair must stay spelled identically on
                // both sides or the lookup returns null.
                projectStruct_btn_btnMoveRightPR_caption = rm.GetString("projectStruct_btn_btnMoveRightPR_caption");
                projectStruct_btn_btnMoveRightRA_caption = rm.GetString("projectStruct_btn_btnMoveRightRA_caption");
                projectStruct_btn_btnMoveRightAE_caption = rm.GetString("projectStruct_btn_btnMoveRightAE_caption");
                projectStruct_btn_btnMoveRightEC_caption = rm.GetString("projectStruct_btn_btnMoveRightEC_caption");
                projectStruct_btn_btnMoveRightCH_caption = rm.GetString("projectStruct_btn_btnMoveRightCH_caption");
                projectStruct_btn_btnMoveLeftAR_caption = rm.GetString("projectStruct_btn_btnMoveLeftAR_caption");
                projectStruct_btn_btnMoveLeftRP_caption = rm.GetString("projectStruct_btn_btnMoveLeftRP_caption");

                // Section and field headings for the project report. Each heading is an
                // independent key, so a heading can be renamed in the resources without touching
                // this code, as long as the key stays the same.
                projectStruct_report_GeneralInfo = rm.GetString("projectStruct_report_GeneralInfo");
                projectStruct_report_Objetives = rm.GetString("projectStruct_report_Objetives");
                projectStruct_report_Description = rm.GetString("projectStruct_report_Description");
                projectStruct_report_Metodology = rm.GetString("projectStruct_report_Metodology");
                projectStruct_report_Acronimo = rm.GetString("projectStruct_report_Acronimo");
                projectStruct_report_Unity = rm.GetString("projectStruct_report_Unity");
                projectStruct_report_Features = rm.GetString("projectStruct_report_Features");
                projectStruct_report_TypeProyFin = rm.GetString("projectStruct_report_TypeProyFin");
                projectStruct_report_TypeFinanProy = rm.GetString("projectStruct_report_TypeFinanProy");
                projectStruct_report_IniciativeProy = rm.GetString("projectStruct_report_IniciativeProy");
                projectStruct_report_ScopeProy = rm.GetString("projectStruct_report_ScopeProy");
                projectStruct_report_CallProy = rm.GetString("projectStruct_report_CallProy");
                projectStruct_report_PartipaProy = rm.GetString("projectStruct_report_PartipaProy");
                projectStruct_report_Plan = rm.GetString("projectStruct_report_Plan");
                projectStruct_report_DateInitProy = rm.GetString("projectStruct_report_DateInitProy");
                projectStruct_report_DateEndProy = rm.GetString("projectStruct_report_DateEndProy");
                projectStruct_report_DurationProy = rm.GetString("projectStruct_report_DurationProy");
                projectStruct_report_Participants = rm.GetString("projectStruct_report_Participants");
                projectStruct_report_FuncionPar = rm.GetString("projectStruct_report_FuncionPar");
                projectStruct_report_Rol = rm.GetString("projectStruct_report_Rol");
                // Singular and plural participant headings use separate keys (Participants above,
                // Participant here). Each is looked up on its own, and no text is derived from
                // another.
                projectStruct_report_Participant = rm.GetString("projectStruct_report_Participant");
                projectStruct_report_TimeAprox = rm.GetString("projectStruct_report_TimeAprox");
                projectStruct_report_Resources = rm.GetString("projectStruct_report_Resources");
                projectStruct_report_Providers = rm.GetString("projectStruct_report_Providers");
                projectStruct_report_ObjetivesProy = rm.GetString("projectStruct_report_ObjetivesProy");
                projectStruct_report_Outputs = rm.GetString("projectStruct_report_Outputs");
                projectStruct_report_BackgroundProy = rm.GetString("projectStruct_report_BackgroundProy");
                projectStruct_report_DescriptionProy = rm.GetString("projectStruct_report_DescriptionProy");
                projectStruct_report_PurposeProy = rm.GetString("projectStruct_report_PurposeProy");
                projectStruct_report_PerfilPartiProy = rm.GetString("projectStruct_report_PerfilPartiProy");
                projectStruct_report_TranscriptionProy = rm.GetString("projectStruct_report_TranscriptionProy");
                
                // Edit button caption and tooltip, followed by the message stored for a repeated
                // project add.
                projectStruct_btn_btnEdit_caption = rm.GetString("projectStruct_btn_btnEdit_caption");
                projectStruct_btn_btnEdit_ToolTip = rm.GetString("projectStruct_btn_btnEdit_ToolTip");
                
                projectStruct_str_strRepeatAddProject = rm.GetString("projectStruct_str_strRepeatAddProject");
                
                // Captions and tooltips for adding a project and adding a task. The caption keys
                // have no _caption suffix, unlike the edit and cancel buttons around them. The
                // fields and keys use that same spelling, so the two stay in step.
                projectStruct_btn_btnAddProject = rm.GetString("projectStruct_btn_btnAddProject");
                projectStruct_btn_btnAddTask = rm.GetString("projectStruct_btn_btnAddTask");
                projectStruct_btn_btnAddProject_ToolTip = rm.GetString("projectStruct_btn_btnAddProject_ToolTip");
                projectStruct_btn_btnAddTask_ToolTip = rm.GetString("projectStruct_btn_btnAddTask_ToolTip");
                
                // Task-level edit and cancel button texts, kept apart from the project-level ones
                // above under their own keys.
                projectStruct_btn_btnEditTask_caption = rm.GetString("projectStruct_btn_btnEditTask_caption");
                projectStruct_btn_btnEditTask_ToolTip = rm.GetString("projectStruct_btn_btnEditTask_ToolTip");

                projectStruct_btn_btnCancelTask_caption = rm.GetString("projectStruct_btn_btnCancelTask_caption");
                projectStruct_btn_btnCancelTask_ToolTip = rm.GetString("projectStruct_btn_btnCancelTask_ToolTip");
                
                // Add-area button caption and tooltip, again without a _caption suffix on the
                // caption key.
                projectStruct_btn_btnAddArea = rm.GetString("projectStruct_btn_btnAddArea");
                projectStruct_btn_btnAddArea_ToolTip = rm.GetString("projectStruct_btn_btnAddArea_ToolTip");
                
                // More direction-specific move captions, plus the caption and tooltip of the
                // activate button. The letter suffixes are used exactly as the keys spell them.
                projectStruct_btn_btnMoveRightFCC_caption = rm.GetString("projectStruct_btn_btnMoveRightFCC_caption");
                projectStruct_btn_btnMoveRightADE_caption = rm.GetString("projectStruct_btn_btnMoveRightADE_caption");
                projectStruct_btn_btnMoveLeftADPR_caption = rm.GetString("projectStruct_btn_btnMoveLeftADPR_caption");
                projectStruct_btn_btnActive_caption = rm.GetString("projectStruct_btn_btnActive_caption");
                projectStruct_btn_btnActive_ToolTip = rm.GetString("projectStruct_btn_btnActive_ToolTip");
                // Texts used when labelling a new project or a new task.
                projectStruct_str_flap_NewProject = rm.GetString("projectStruct_str_flap_NewProject");
                projectStruct_str_flap_NewTask = rm.GetString("projectStruct_str_flap_NewTask");
                // Outcome messages for task deletion, followed by the delete buttons for tasks and
                // areas, the activate-task button and the task activation messages. Error and
                // success are separate keys throughout.
                projectStruct_str_strTaskDeletedError = rm.GetString("projectStruct_str_strTaskDeletedError");
                projectStruct_str_strTaskDeletedOk = rm.GetString("projectStruct_str_strTaskDeletedOk");
                projectStruct_btn_btnDeleteTask_caption = rm.GetString("projectStruct_btn_btnDeleteTask_caption");
                projectStruct_btn_btnDeleteTask_ToolTip = rm.GetString("projectStruct_btn_btnDeleteTask_ToolTip");
                projectStruct_btn_btnDeleteArea_caption = rm.GetString("projectStruct_btn_btnDeleteArea_caption");
                projectStruct_btn_btnDeleteArea_ToolTip = rm.GetString("projectStruct_btn_btnDeleteArea_ToolTip");
                projectStruct_btn_btnActiveTask_caption = rm.GetString("projectStruct_btn_btnActiveTask_caption");
                projectStruct_btn_btnActiveTask_ToolTip = rm.GetString("projectStruct_btn_btnActiveTask_ToolTip");
                // The new-area text has no str prefix in its name, unlike most neighbouring
                // message keys. The field and the key share that spelling.
                projectStruct_str_NewArea = rm.GetString("projectStruct_str_NewArea");
                projectStruct_str_strTaskActivatedError = rm.GetString("projectStruct_str_strTaskActivatedError");
                projectStruct_str_strTaskActivatedOK = rm.GetString("projectStruct_str_strTaskActivatedOK");
                projectStruct_str_strTaskToActive = rm.GetString("projectStruct_str_strTaskToActive");

                // Deletion messages for areas and tasks, including separate keys for the case
                // where the item has descendants. This lets that case carry its own wording.
                projectStruct_str_strAreaDeleteWithDescendants = rm.GetString("projectStruct_str_strAreaDeleteWithDescendants");
                projectStruct_str_strAreaDeletedError = rm.GetString("projectStruct_str_strAreaDeletedError");
                projectStruct_str_strAreaDeletedOk = rm.GetString("projectStruct_str_strAreaDeletedOk");
                projectStruct_str_strTaskDeleteWithDescendants = rm.GetString("projectStruct_str_strTaskDeleteWithDescendants");
                projectStruct_str_strAreaToDelete = rm.GetString("projectStruct_str_strAreaToDelete");
                projectStruct_str_strTaskToDelete = rm.GetString("projectStruct_str_strTaskToDelete");
                // Label text for the area form, followed by the search box and action panel
                // tooltips described in the comment below.
                projectStruct_lbl_FormArea = rm.GetString("projectStruct_lbl_FormArea");

                // Tooltips panel sota de btnItemActions
                projectStruct_tb_tbSearch_ToolTip = rm.GetString("projectStruct_tb_tbSearch_ToolTip");
                // The item-actions tooltip key ends in ToolTip with no underscore before it,
                // unlike btnAdd_ToolTip above. Key and field use the same spelling, so that
                // spelling must be kept when editing either side.
                projectStruct_btn_btnItemActionsToolTip = rm.GetString("projectStruct_btn_btnItemActionsToolTip");
                // Tooltip and caption for the massive-privileges button, then the caption for the
                // add-task-speed button. The caption keys here have no _caption suffix.
                projectStruct_btn_btnMassivePrivileges_ToolTip = rm.GetString("projectStruct_btn_btnMassivePrivileges_ToolTip");
                projectStruct_btn_btnMassivePrivileges = rm.GetString("projectStruct_btn_btnMassivePrivileges");
                projectStruct_btn_btnAddTaskSpeed = rm.GetString("projectStruct_btn_btnAddTaskSpeed");

                // Outcome messages for duplication. Project has both an Ok and an Error key, while
                // task has only an Error key in this list.
                projectStruct_str_strDuplicateProjectOk = rm.GetString("projectStruct_str_strDuplicateProjectOk");
                projectStruct_str_strDuplicateProjectError = rm.GetString("projectStruct_str_strDuplicateProjectError");
                projectStruct_str_strDuplicateTaskError = rm.GetString("projectStruct_str_strDuplicateTaskError");

                // Header texts for the item grid's columns. Each column header is its own key, so
                // adding a grid column needs a new resource entry and a new assignment here.
                projectStruct_Grid_Item_ColumnCode = rm.GetString("projectStruct_Grid_Item_ColumnCode");
                projectStruct_Grid_Item_ColumnName = rm.GetString("projectStruct_Grid_Item_ColumnName");
                projectStruct_Grid_Item_ColumnResponsible = rm.GetString("projectStruct_Grid_Item_ColumnResponsible");
                projectStruct_Grid_Item_ColumnPurpose = rm.GetString("projectStruct_Grid_Item_ColumnPurpose");
                projectStruct_Grid_Item_ColumnStartDate = rm.GetString("projectStruct_Grid_Item_ColumnStartDate");
                projectStruct_Grid_Item_ColumnEndDate = rm.GetString("projectStruct_Grid_Item_ColumnEndDate");
                // Planned and real start and end dates each get their own header key, four in all,
                // so the resources must define every one of them.
                projectStruct_Grid_Item_ColumnStartDateReal = rm.GetString("projectStruct_Grid_Item_ColumnStartDateReal");
                projectStruct_Grid_Item_ColumnEndDateReal = rm.GetString("projectStruct_Grid_Item_ColumnEndDateReal");
                projectStruct_Grid_Item_ColumnProgress = rm.GetString("projectStruct_Grid_Item_ColumnProgress");
                projectStruct_Grid_Item_ColumnProyID = rm.GetString("projectStruct_Grid_Item_ColumnProyID");
                projectStruct_Grid_Item_ColumnType = rm.GetString("projectStruct_Grid_Item_ColumnType");
                projectStruct_Grid_Item_ColumnCancelBy = rm.GetString("projectStruct_Grid_Item_ColumnCancelBy");
                projectStruct_Grid_Item_ColumnDateCancel = rm.GetString("projectStruct_Grid_Item_ColumnDateCancel");
                // The column header names are kept exactly as spelled in the keys, odd spellings
                // included. The lookup needs the resource entry to match that spelling letter for
                // letter.
                projectStruct_Grid_Item_ColumnCenterSyreren = rm.GetString("projectStruct_Grid_Item_ColumnCenterSyreren");
                projectStruct_Grid_Item_ColumnOfficeAproval = rm.GetString("projectStruct_Grid_Item_ColumnOfficeAproval");
                projectStruct_Grid_Item_ColumnAprovalDate = rm.GetString("projectStruct_Grid_Item_ColumnAprovalDate");
                // These two approval keys drop the Column part of the name used by their
                // neighbours. Key and field agree, so the lookup still lines up.
                projectStruct_Grid_Item_AprovalBy = rm.GetString("projectStruct_Grid_Item_AprovalBy");
                projectStruct_Grid_Item_DirectorAproval = rm.GetString("projectStruct_Grid_Item_DirectorAproval");
                // From here the grid header keys carry an extra str_ segment, such as
                // projectStruct_str_Grid_Item_ColumnState. Resource entries must include that
                // segment for these lookups to find them.
                projectStruct_str_Grid_Item_ColumnState = rm.GetString("projectStruct_str_Grid_Item_ColumnState");
                projectStruct_str_Grid_Item_ColumnClosingRevision = rm.GetString("projectStruct_str_Grid_Item_ColumnClosingRevision");
                projectStruct_str_Grid_Item_ColumnClosingBy = rm.GetString("projectStruct_str_Grid_Item_ColumnClosingBy");
                projectStruct_str_Grid_Item_ColumnClosingDate = rm.GetString("projectStruct_str_Grid_Item_ColumnClosingDate");
                // The text for a missing center is stored alongside the grid headers but is a
                // value text, not a column title.
                projectStruct_str_NotAsignedCenter = rm.GetString("projectStruct_str_NotAsignedCenter");
                projectStruct_str_Grid_Item_ColumnDedication = rm.GetString("projectStruct_str_Grid_Item_ColumnDedication");
                projectStruct_str_Grid_Item_ColumnPercentage = rm.GetString("projectStruct_str_Grid_Item_ColumnPercentage");
                projectStruct_str_Grid_Item_ColumnDiff = rm.GetString("projectStruct_str_Grid_Item_ColumnDiff");
                // Three dedication tooltips distinguished only by their suffixes. The suffixes are
                // used as written in the keys.
                projectStruct_str_ToolTipDedicationHP = rm.GetString("projectStruct_str_ToolTipDedicationHP");
                projectStruct_str_ToolTipDedicationHI = rm.GetString("projectStruct_str_ToolTipDedicationHI");
                projectStruct_str_ToolTipDedicationD = rm.GetString("projectStruct_str_ToolTipDedicationD");
                // Budget column header, then four tooltips that split income and expense into real
                // and planned, one key each.
                projectStruct_str_Grid_Item_ColumnBudget = rm.GetString("projectStruct_str_Grid_Item_ColumnBudget");
                projectStruct_str_ToolTipIncomeReal = rm.GetString("projectStruct_str_ToolTipIncomeReal");
                projectStruct_str_ToolTipExpenseReal = rm.GetString("projectStruct_str_ToolTipExpenseReal");
                projectStruct_str_ToolTipIncomePlanned = rm.GetString("projectStruct_str_ToolTipIncomePlanned");
                projectStruct_str_ToolTipExpensePlanned = rm.GetString("projectStruct_str_ToolTipExpensePlanned");
                // Task cancellation messages. The confirmation, success and nothing-selected texts
                // are separate keys, and the failure and with-descendants messages follow below.
                projectStruct_str_strTaskToCancel = rm.GetString("projectStruct_str_strTaskToCancel");
                projectStruct_str_strTaskCancelledOk = rm.GetString("projectStruct_str_strTaskCancelledOk");
                projectStruct_str_strNoSelectedTaskCancel = rm.GetString("projectStruct_str_strNoSelectedTaskCancel");

                // Project activation confirmation and outcome messages, then the remaining task
                // cancellation texts.
                projectStruct_str_strProjectToActive = rm.GetString("projectStruct_str_strProjectToActive");
                projectStruct_str_strProjectActivatedError = rm.GetString("projectStruct_str_strProjectActivatedError");
                projectStruct_str_strProjectActivatedOK = rm.GetString("projectStruct_str_strProjectActivatedOK");
                projectStruct_str_strTaskCancelledError = rm.GetString("projectStruct_str_strTaskCancelledError");
                projectStruct_str_strTaskCancelWithDescendants = rm.GetString("projectStruct_str_strTaskCancelWithDescendants");
                // Messages for a task with effort, and for project deletion confirmation and
                // outcome.
                projectStruct_str_strTaskWithEffort = rm.GetString("projectStruct_str_strTaskWithEffort");
                projectStruct_str_strProjectToDelete = rm.GetString("projectStruct_str_strProjectToDelete");
                projectStruct_str_strProjectDeletedError = rm.GetString("projectStruct_str_strProjectDeletedError");
                projectStruct_str_strProjectDeletedOk = rm.GetString("projectStruct_str_strProjectDeletedOk");
                // Three separate keys cover a missing real end date on the project alone, on a
                // task alone, or on both. No message is assembled from the others.
                projectStruct_str_projectWithoutEndRealDate = rm.GetString("projectStruct_str_projectWithoutEndRealDate");
                projectStruct_str_taskWithoutEndRealDate = rm.GetString("projectStruct_str_taskWithoutEndRealDate");
                projectStruct_str_projectAndTaskWithoutEndRealDate = rm.GetString("projectStruct_str_projectAndTaskWithoutEndRealDate");

                // Mail notification texts and the data-loading message.
                projectStruct_str_SendMailInformation = rm.GetString("projectStruct_str_SendMailInformation");
                projectStruct_str_sendMailDeletedTask= rm.GetString("projectStruct_str_sendMailDeletedTask");
                projectStruct_str_strLoadDatas= rm.GetString("projectStruct_str_strLoadDatas");

                // Project effort message, then one add-project caption per state stage. Each stage
                // has its own key even though the captions sit side by side.
                projectStruct_str_strProjectWithEffort = rm.GetString("projectStruct_str_strProjectWithEffort");
                projectStruct_btn_btnAddProjectProposal = rm.GetString("projectStruct_btn_btnAddProjectProposal");
                projectStruct_btn_btnAddProjectPlanningRevision = rm.GetString("projectStruct_btn_btnAddProjectPlanningRevision");
                projectStruct_btn_btnAddProjectAproving = rm.GetString("projectStruct_btn_btnAddProjectAproving");
                projectStruct_btn_btnAddProjectAprovingDean = rm.GetString("projectStruct_btn_btnAddProjectAprovingDean");
                projectStruct_btn_btnAddProjectDetailChanges = rm.GetString("projectStruct_btn_btnAddProjectDetailChanges");
                projectStruct_btn_btnAddProjectClosing = rm.GetString("projectStruct_btn_btnAddProjectClosing");
                projectStruct_btn_btnAddProjectClosingRevision = rm.GetString("projectStruct_btn_btnAddProjectClosingRevision");
                // Generic delete and duplicate button captions and tooltips, kept apart from the
                // task and area specific ones above.
                projectStruct_btn_btnDelete_caption = rm.GetString("projectStruct_btn_btnDelete_caption");
                projectStruct_btn_btnDelete_ToolTip = rm.GetString("projectStruct_btn_btnDelete_ToolTip");
                projectStruct_btn_btnDuplicate_caption = rm.GetString("projectStruct_btn_btnDuplicate_caption");
                projectStruct_btn_btnDuplicate_ToolTip = rm.GetString("projectStruct_btn_btnDuplicate_ToolTip");

                // Move captions keyed by the target stage in full words rather than letter codes.
                // Left and right captions are separate keys even for the same stage pair.
                projectStruct_btn_btnMoveLeftApproving_caption = rm.GetString("projectStruct_btn_btnMoveLeftApproving_caption");
                projectStruct_btn_btnMoveLeftPlanningRevision_caption = rm.GetString("projectStruct_btn_btnMoveLeftPlanningRevision_caption");
                projectStruct_btn_btnMoveLeftPlanning_caption = rm.GetString("projectStruct_btn_btnMoveLeftPlanning_caption");
                projectStruct_btn_btnMoveRightExecution_caption = rm.GetString("projectStruct_btn_btnMoveRightExecution_caption");
                projectStruct_btn_btnMoveRightApprovingDean_caption = rm.GetString("projectStruct_btn_btnMoveRightApprovingDean_caption");
                projectStruct_btn_btnMoveRightHistoric_caption = rm.GetString("projectStruct_btn_btnMoveRightHistoric_caption");
                projectStruct_btn_btnMoveRightClosing_caption = rm.GetString("projectStruct_btn_btnMoveRightClosing_caption");
                projectStruct_btn_btnMoveRightClosingRevision_caption = rm.GetString("projectStruct_btn_btnMoveRightClosingRevision_caption");
                projectStruct_btn_btnMoveRightPlanningRevision_caption = rm.GetString("projectStruct_btn_btnMoveRightPlanningRevision_caption");
                projectStruct_btn_btnMoveRightApproving_caption = rm.GetString("projectStruct_btn_btnMoveRightApproving_caption");
                projectStruct_btn_btnMoveRightDetailChanges_caption = rm.GetString("projectStruct_btn_btnMoveRightDetailChanges_caption");
                projectStruct_btn_btnMoveLeftApprovingDean_caption = rm.GetString("projectStruct_btn_btnMoveLeftApprovingDean_caption");
                projectStruct_btn_btnMoveLeftDetailChanges_caption = rm.GetString("projectStruct_btn_btnMoveLeftDetailChanges_caption");
                projectStruct_btn_btnMoveLeftExecution_caption = rm.GetString("projectStruct_btn_btnMoveLeftExecution_caption");
                projectStruct_btn_btnMoveLeftClosingRevision_caption = rm.GetString("projectStruct_btn_btnMoveLeftClosingRevision_caption");
                projectStruct_btn_btnMoveLeftClosing_caption = rm.GetString("projectStruct_btn_btnMoveLeftClosing_caption");
                // Label texts for the detail panel, covering name, duration, start and end,
                // resources, progress and completed, and the participant show/hide toggles.
                projectStruct_lbl_lblName = rm.GetString("projectStruct_lbl_lblName");
                projectStruct_lbl_lblDuration = rm.GetString("projectStruct_lbl_lblDuration");
                projectStruct_lbl_lblStart = rm.GetString("projectStruct_lbl_lblStart");
                projectStruct_lbl_lblEnd = rm.GetString("projectStruct_lbl_lblEnd");
                projectStruct_lbl_lblResources = rm.GetString("projectStruct_lbl_lblResources");
                // Shown when neither a project nor a task is selected for the Gantt view.
                projectStruct_lbl_lblSelectProjectOrTaskToShowGantt = rm.GetString("projectStruct_lbl_lblSelectProjectOrTaskToShowGantt");
                // Show and hide texts for participants come from two keys, so a toggle can swap
                // between two loaded strings without another lookup.
                projectStruct_lbl_lblHideParticipants = rm.GetString("projectStruct_lbl_lblHideParticipants");
                projectStruct_lbl_lblShowParticipants = rm.GetString("projectStruct_lbl_lblShowParticipants");
                projectStruct_lbl_lblProgress = rm.GetString("projectStruct_lbl_lblProgress");
                projectStruct_lbl_lblCompleted = rm.GetString("projectStruct_lbl_lblCompleted");
                // Captions for the tree's root nodes, one per grouping. Each root node caption is
                // a separate key, so adding a root node needs a new resource entry and field here.
                projectStruct_RootNodeExecution = rm.GetString("projectStruct_RootNodeExecution");
                projectStruct_RootNodeCancel = rm.GetString("projectStruct_RootNodeCancel");
                projectStruct_RootNodeProposal = rm.GetString("projectStruct_RootNodeProposal");
                projectStruct_RootNodePlaning = rm.GetString("projectStruct_RootNodePlaning");
                projectStruct_RootNodePlanningRevision = rm.GetString("projectStruct_RootNodePlanningRevision");
                projectStruct_RootNodeApproving = rm.GetString("projectStruct_RootNodeApproving");
                projectStruct_RootNodeApprovingDean = rm.GetString("projectStruct_RootNodeApprovingDean");
                projectStruct_RootNodeDetailChanges = rm.GetString("projectStruct_RootNodeDetailChanges");
                projectStruct_RootNodeHistory = rm.GetString("projectStruct_RootNodeHistory");
                projectStruct_RootNodePendentClose = rm.GetString("projectStruct_RootNodePendentClose");
                projectStruct_RootNodeClosingRevision = rm.GetString("projectStruct_RootNodeClosingRevision");
                projectStruct_RootNodeClosing = rm.GetString("projectStruct_RootNodeClosing");
                // Loaded as one plain string like every other entry. This method neither splits
                // nor checks it, so any structure it has is up to the code that reads the field.
                projectStruct_str_strMonthNames = rm.GetString("projectStruct_str_strMonthNames");
                // Column and title texts for the work-time report, one key per heading.
                projectStruct_str_WorkTimeReportPEOPLETITLE = rm.GetString("projectStruct_str_WorkTimeReportPEOPLETITLE");
                projectStruct_str_WorkTimeReportEMPLOYEE = rm.GetString("projectStruct_str_WorkTimeReportEMPLOYEE");
                projectStruct_str_WorkTimeReportHOURSINVESTED = rm.GetString("projectStruct_str_WorkTimeReportHOURSINVESTED");
                projectStruct_str_WorkTimeReportHOURSPLANNED = rm.GetString("projectStruct_str_WorkTimeReportHOURSPLANNED");
                projectStruct_str_WorkTimeReportSTATE = rm.GetString("projectStruct_str_WorkTimeReportSTATE");
                projectStruct_str_WorkTimeReportHour = rm.GetString("projectStruct_str_WorkTimeReportHour");
                // Further report texts: long title, not-filled placeholder, day unit and the two
                // lead role headings.
                projectStruct_report_TitleLong = rm.GetString("projectStruct_report_TitleLong");
                projectStruct_report_strNotFilled = rm.GetString("projectStruct_report_strNotFilled");
                projectStruct_report_Days = rm.GetString("projectStruct_report_Days");
                projectStruct_report_ProjectManager = rm.GetString("projectStruct_report_ProjectManager");
                projectStruct_report_ProjectInvestigator = rm.GetString("projectStruct_report_ProjectInvestigator");
                // Label used when a start or end date is not defined.
                projectStruct_lbl_lblStartOrEndWithoutDefinition = rm.GetString("projectStruct_lbl_lblStartOrEndWithoutDefinition");
                // Headings for the budget report. Totals, accumulated totals, difference and the
                // two margins each have a separate key.
                projectStruct_str_BudgetReportSTATE = rm.GetString("projectStruct_str_BudgetReportSTATE");
                projectStruct_str_BudgetReportTOTALINCOME = rm.GetString("projectStruct_str_BudgetReportTOTALINCOME");
                projectStruct_str_BudgetReportTOTALOUTCOME = rm.GetString("projectStruct_str_BudgetReportTOTALOUTCOME");
                projectStruct_str_BudgetReportOBJECTIVE = rm.GetString("projectStruct_str_BudgetReportOBJECTIVE");
                projectStruct_str_BudgetReportTOTALINCOMEACCUMULATE = rm.GetString("projectStruct_str_BudgetReportTOTALINCOMEACCUMULATE");
                projectStruct_str_BudgetReportTOTALEXPENSEACCUMULATE = rm.GetString("projectStruct_str_BudgetReportTOTALEXPENSEACCUMULATE");
                projectStruct_str_BudgetReportDIFF = rm.GetString("projectStruct_str_BudgetReportDIFF");
                projectStruct_str_BudgetReportREALMARGIN = rm.GetString("projectStruct_str_BudgetReportREALMARGIN");
                projectStruct_str_BudgetReportPLANNEDMARGIN = rm.GetString("projectStruct_str_BudgetReportPLANNEDMARGIN");
                // Confirmation texts for moving tasks up or down, plus the texts for a disallowed
                // move and for a move that needs a tree refresh first.
                projectStruct_str_SureToMoveTaskUp = rm.GetString("projectStruct_str_SureToMoveTaskUp");
                projectStruct_str_SureToMoveTaskDown = rm.GetString("projectStruct_str_SureToMoveTaskDown");
                projectStruct_str_MoveNotAllowed = rm.GetString("projectStruct_str_MoveNotAllowed");
                projectStruct_str_MustRefreshTreeToMove = rm.GetString("projectStruct_str_MustRefreshTreeToMove");
                // Context menu entries for inserting above, below or under an item, and for
                // cancel.
                projectStruct_ContextMenu_lblInsertUp = rm.GetString("projectStruct_ContextMenu_lblInsertUp");
                projectStruct_ContextMenu_lblInsertDown = rm.GetString("projectStruct_ContextMenu_lblInsertDown");
                projectStruct_ContextMenu_lblInsertUnder = rm.GetString("projectStruct_ContextMenu_lblInsertUnder");
                projectStruct_ContextMenu_Cancel = rm.GetString("projectStruct_ContextMenu_Cancel");
                // Generic error text for an operation, then confirmations for each drag target
                // combination: project to area, task to project, task under task, area to area,
                // and area or project to the root node.
                projectStruct_str_ErrorOnOperation = rm.GetString("projectStruct_str_ErrorOnOperation");
                projectStruct_str_SureToMoveProjectToArea = rm.GetString("projectStruct_str_SureToMoveProjectToArea");
                projectStruct_str_SureToMoveTaskToProject = rm.GetString("projectStruct_str_SureToMoveTaskToProject");
                projectStruct_str_SureToMoveTaskUnderTask = rm.GetString("projectStruct_str_SureToMoveTaskUnderTask");
                projectStruct_str_SureToMoveAreaToArea = rm.GetString("projectStruct_str_SureToMoveAreaToArea");
                projectStruct_str_SureToMoveAreaToRootNode = rm.GetString("projectStruct_str_SureToMoveAreaToRootNode");
                projectStruct_str_SureToMoveProjectToRootNode = rm.GetString("projectStruct_str_SureToMoveProjectToRootNode");
                // Headings for the actions report, including a separate key for the count of
                // actions not evaluated.
                projectStruct_str_ActionsReportPEOPLETITLE = rm.GetString("projectStruct_str_ActionsReportPEOPLETITLE");
                projectStruct_str_ActionsReportEMPLOYEE = rm.GetString("projectStruct_str_ActionsReportEMPLOYEE");
                projectStruct_str_ActionsReportNUMACTIONS = rm.GetString("projectStruct_str_ActionsReportNUMACTIONS");
                projectStruct_str_ActionsReportNUMHOURS = rm.GetString("projectStruct_str_ActionsReportNUMHOURS");
                projectStruct_str_ActionsReportNUMACTIONS_NOT_EVALUATED = rm.GetString("projectStruct_str_ActionsReportNUMACTIONS_NOT_EVALUATED");
                projectStruct_str_ActionsReportSTATE = rm.GetString("projectStruct_str_ActionsReportSTATE");
                // Display names of the project states, one key per state.
                projectStruct_str_StateProposal= rm.GetString("projectStruct_str_StateProposal");
                projectStruct_str_StatePlanningRevision = rm.GetString("projectStruct_str_StatePlanningRevision");
                // This key and its field both begin with projectStrcut rather than projectStruct.
                // The resource entry must carry that same prefix for GetString to find it. It is a
                // different key from projectStruct_str_StateAprovingDean further down, and both
                // are loaded.
                projectStrcut_str_StateAprovalDean = rm.GetString("projectStrcut_str_StateAprovalDean");
                projectStruct_str_StateExecution = rm.GetString("projectStruct_str_StateExecution");
                projectStruct_str_StateAproving = rm.GetString("projectStruct_str_StateAproving");
                projectStruct_str_StateDetailChanges = rm.GetString("projectStruct_str_StateDetailChanges");
                projectStruct_str_StateClosingRevision = rm.GetString("projectStruct_str_StateClosingRevision");
                projectStruct_str_StateClosing = rm.GetString("projectStruct_str_StateClosing");
                projectStruct_str_StateHistoric = rm.GetString("projectStruct_str_StateHistoric");
                projectStruct_str_StateAprovingDean = rm.GetString("projectStruct_str_StateAprovingDean");

                // A second set of state texts under a state_ prefix, separate from the str_State
                // keys above. Both sets are loaded, so a state's wording can differ between the
                // two.
                projectStruct_state_Planning = rm.GetString("projectStruct_state_Planning");
                projectStruct_state_PlanningRevision = rm.GetString("projectStruct_state_PlanningRevision");
                projectStruct_state_Aproving = rm.GetString("projectStruct_state_Aproving");
                projectStruct_state_AprovingDean = rm.GetString("projectStruct_state_AprovingDean");
                projectStruct_state_DetailChanges = rm.GetString("projectStruct_state_DetailChanges");
                // Planning revision has three state keys here: the plain one above and the two
                // with the Office and Director suffixes. Each is looked up on its own, and the
                // Office key keeps the Planing spelling exactly.
                projectStruct_state_PlaningRevisionOffice = rm.GetString("projectStruct_state_PlaningRevisionOffice");
                projectStruct_state_PlanningRevisionDirector = rm.GetString("projectStruct_state_PlanningRevisionDirector");                
                // Closing and closing-revision state texts are the last lookups. After them the
                // method ends with rm still holding the manager built above.
                projectStruct_state_Closing = rm.GetString("projectStruct_state_Closing");
                projectStruct_state_ClosingRevision = rm.GetString("projectStruct_state_ClosingRevision");                

                

            }

        }
        
		#endregion
	}
    #endregion
}
