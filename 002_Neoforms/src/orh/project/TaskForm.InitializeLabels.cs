/*
 * Loads the form's localized texts from a resource set and then puts part of them onto the form's
 * controls. InitializeLabels loads an assembly named "labels", builds a ResourceManager over its
 * "labels" resources, and reads each string with a key that matches the name of the field it
 * fills. LoadI18N then assigns a subset of those fields to the toolbar, labels, tabs, group boxes,
 * date pickers and grid headers. The order matters: the TaskForm constructor calls
 * InitializeComponent, then InitializeLabels, then LoadI18N, because LoadI18N reads the fields and
 * writes into controls that must already exist. The other fields hold message, grid column and
 * combo texts, such as the evaluation-state captions used by BindEvaluationStatusCombo.
 */
using System.Text;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Data;
using Infragistics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars; 
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace Neo.forms.orh.project {
    public partial class TaskForm
    {
        //i18n Variables
        /// <summary>
        /// Inicializa las variables que contienen los literales para el fichero de labels actual
        /// </summary>
        private void InitializeLabels() {
            // Assembly.Load resolves the simple name "labels" through the normal probing rules and
            // throws if no such assembly is found. Nothing here catches that, so the form's
            // constructor fails before any control text is set.
            Assembly assembly = Assembly.Load("labels");
            // With the base name "labels", lookups go to the labels resources in that assembly.
            // GetString gets no culture argument, so each lookup uses the current UI culture and
            // falls back through parent cultures to the neutral resources. rm is a field of the
            // form, not a local.
            rm = new ResourceManager("labels", assembly);
            if (rm != null){
                // Each key is the exact name of the field it fills, so a new literal needs a field
                // and a resource entry with the same name. GetString returns null when a key is
                // missing from every fallback culture, which leaves that field null instead of
                // raising an error.
                TaskForm_btn_btnSave = rm.GetString("TaskForm_btn_btnSave");
				TaskForm_btn_btnSave_Tooltip = rm.GetString("TaskForm_btn_btnSave_Tooltip");
				// Each lbl key from the header to the two group boxes below is used by LoadI18N to
				// caption a control: the header group box, code label, title editor, description
				// label, three tab captions, four date pickers and two group boxes.
				TaskForm_lbl_lblHeader = rm.GetString("TaskForm_lbl_lblHeader");
				TaskForm_lbl_lblCode = rm.GetString("TaskForm_lbl_lblCode");
				TaskForm_lbl_lblTitle = rm.GetString("TaskForm_lbl_lblTitle");
				TaskForm_lbl_lblDescription = rm.GetString("TaskForm_lbl_lblDescription");
				TaskForm_lbl_lblTabDescription = rm.GetString("TaskForm_lbl_lblTabDescription");
				TaskForm_lbl_lblTabPlanification = rm.GetString("TaskForm_lbl_lblTabPlanification");
				TaskForm_lbl_lblTabFiles = rm.GetString("TaskForm_lbl_lblTabFiles");
                TaskForm_lbl_lblPlanificationStart = rm.GetString("TaskForm_lbl_lblPlanificationStart");
				TaskForm_lbl_lblPlanificationEnd = rm.GetString("TaskForm_lbl_lblPlanificationEnd");
				TaskForm_lbl_lblRealStart = rm.GetString("TaskForm_lbl_lblRealStart");
				TaskForm_lbl_lblRealEnd = rm.GetString("TaskForm_lbl_lblRealEnd");
				TaskForm_lbl_lblGroupBoxPlanification = rm.GetString("TaskForm_lbl_lblGroupBoxPlanification");
				TaskForm_lbl_lblGroupBoxMonitoring = rm.GetString("TaskForm_lbl_lblGroupBoxMonitoring");
				// Despite its name, LoadI18N uses this string as the header of the monitoring
				// grid.
				TaskForm_neoUltraGridIndicators_Header = rm.GetString("TaskForm_neoUltraGridIndicators_Header");
                // Progress becomes the text of lblProgress, and Status becomes the label of the
                // evaluation-status list box.
                TaskForm_lbl_lblProgress = rm.GetString("TaskForm_lbl_lblProgress");
                TaskForm_lbl_lblStatus = rm.GetString("TaskForm_lbl_lblStatus");
                // From here on, most str and msg keys are not applied to any control in LoadI18N;
                // they are held in fields for other code of the form to show.
                TaskForm_str_strMustFillTaskName = rm.GetString("TaskForm_str_strMustFillTaskName");
				TaskForm_str_strError = rm.GetString("TaskForm_str_strError");
				TaskForm_str_strSureToSaveChanges = rm.GetString("TaskForm_str_strSureToSaveChanges");
				// These four captions are the display texts that BindEvaluationStatusCombo pairs,
				// in this order, with the tags P, C, R and N; LoadData then selects among them by
				// tag.
				TaskForm_str_EvaluateStateNO_RATED = rm.GetString("TaskForm_str_EvaluateStateNO_RATED");
				TaskForm_str_EvaluateStateMEET = rm.GetString("TaskForm_str_EvaluateStateMEET");
				TaskForm_str_EvaluateStateNO_POSIBLE_MEET = rm.GetString("TaskForm_str_EvaluateStateNO_POSIBLE_MEET");
				TaskForm_str_EvaluateStateNO_MEET = rm.GetString("TaskForm_str_EvaluateStateNO_MEET");
				// Column captions for the monitoring grid, and below for the files, checking,
				// history and participant grids; LoadI18N applies none of the column_ captions.
				TaskForm_GridMonitoring_column_DATE = rm.GetString("TaskForm_GridMonitoring_column_DATE");
				TaskForm_GridMonitoring_column_EMPLOYEE = rm.GetString("TaskForm_GridMonitoring_column_EMPLOYEE");
				TaskForm_GridMonitoring_column_PROGRESS = rm.GetString("TaskForm_GridMonitoring_column_PROGRESS");
				TaskForm_GridMonitoring_column_INFO = rm.GetString("TaskForm_GridMonitoring_column_INFO");
				TaskForm_GridMonitoring_strSureToDelete = rm.GetString("TaskForm_GridMonitoring_strSureToDelete");
				TaskForm_uGrid_confirmOpenExcelFile = rm.GetString("TaskForm_uGrid_confirmOpenExcelFile");
				TaskForm_strErrorExportToExcel = rm.GetString("TaskForm_strErrorExportToExcel");
				TaskForm_str_strSaveOK = rm.GetString("TaskForm_str_strSaveOK");
				TaskForm_str_strSameCodeTaskExists = rm.GetString("TaskForm_str_strSameCodeTaskExists");
				TaskForm_str_strParentTaskNotExists = rm.GetString("TaskForm_str_strParentTaskNotExists");
				TaskForm_GridFiles_column_NAME = rm.GetString("TaskForm_GridFiles_column_NAME");
				TaskForm_GridFiles_column_DESCRIPTION = rm.GetString("TaskForm_GridFiles_column_DESCRIPTION");
				TaskForm_GridFiles_column_SIZE = rm.GetString("TaskForm_GridFiles_column_SIZE");
				TaskForm_GridFiles_column_DATE = rm.GetString("TaskForm_GridFiles_column_DATE");
				TaskForm_GridFiles_column_VISIBILITY = rm.GetString("TaskForm_GridFiles_column_VISIBILITY");
				TaskForm_GridFiles_column_TYPE = rm.GetString("TaskForm_GridFiles_column_TYPE");
				TaskForm_GridFiles_column_TASKCODE = rm.GetString("TaskForm_GridFiles_column_TASKCODE");
                TaskForm_GridFiles_column_TASKNAME = rm.GetString("TaskForm_GridFiles_column_TASKNAME");
				TaskForm_uGrid_strSureToDelete = rm.GetString("TaskForm_uGrid_strSureToDelete");
				// Public and Private are captions kept next to the visibility label read further
				// down.
				TaskForm_str_Public = rm.GetString("TaskForm_str_Public");
				TaskForm_str_Private = rm.GetString("TaskForm_str_Private");
				TaskForm_str_strErrorOpeningFile = rm.GetString("TaskForm_str_strErrorOpeningFile");
				// Read among the messages, but LoadI18N uses it as the caption of the PARTICIPANTS
				// tab.
				TaskForm_lbl_lblTabParticipant = rm.GetString("TaskForm_lbl_lblTabParticipant");
				TaskForm_str_strErrorSaveData = rm.GetString("TaskForm_str_strErrorSaveData");
				TaskForm_msg_ParticipanHasActionsAndEfforts = rm.GetString("TaskForm_msg_ParticipanHasActionsAndEfforts");
				TaskForm_msg_NotExistRelationBetweenDates = rm.GetString("TaskForm_msg_NotExistRelationBetweenDates");
				TaskForm_str_strNoDataGridSelected = rm.GetString("TaskForm_str_strNoDataGridSelected");
				TaskForm_GridDeleteParticipant = rm.GetString("TaskForm_GridDeleteParticipant");
				// lblVisibility is read here but LoadI18N does not assign it.
				TaskForm_lbl_lblVisibility = rm.GetString("TaskForm_lbl_lblVisibility");
				TaskForm_GridChecking_column_DATE = rm.GetString("TaskForm_GridChecking_column_DATE");
				TaskForm_GridChecking_column_OBSERVATION = rm.GetString("TaskForm_GridChecking_column_OBSERVATION");
				TaskForm_GridChecking_column_RESPONSIBLE = rm.GetString("TaskForm_GridChecking_column_RESPONSIBLE");
				TaskForm_GridChecking_column_RESULT = rm.GetString("TaskForm_GridChecking_column_RESULT");
				TaskForm_GridChecking_column_TYPE = rm.GetString("TaskForm_GridChecking_column_TYPE");
				TaskForm_GridHistoryChecking_column_EMPLOYEE = rm.GetString("TaskForm_GridHistoryChecking_column_EMPLOYEE");
				TaskForm_GridHistoryChecking_column_END_DATE = rm.GetString("TaskForm_GridHistoryChecking_column_END_DATE");
				TaskForm_GridHistoryChecking_column_INIT_DATE = rm.GetString("TaskForm_GridHistoryChecking_column_INIT_DATE");
				TaskForm_GridHistoryChecking_column_NEXT_VALUE = rm.GetString("TaskForm_GridHistoryChecking_column_NEXT_VALUE");
				TaskForm_GridHistoryChecking_column_PREVIOUS_VALUE = rm.GetString("TaskForm_GridHistoryChecking_column_PREVIOUS_VALUE");
				TaskForm_GridHistoryChecking_column_TYPE = rm.GetString("TaskForm_GridHistoryChecking_column_TYPE");
				// LoadI18N sets the caption of the REGISTRATION tab from this string even though
				// the constructor hides that tab for new tasks and for tasks with no internal
				// history.
				TaskForm_lbl_lblTabRegistration = rm.GetString("TaskForm_lbl_lblTabRegistration");
				TaskForm_lbl_lblGridChecking = rm.GetString("TaskForm_lbl_lblGridChecking");
				// Of these two grid labels, only lblGridHistoryChecking reaches a control, as the
				// header of the history grid; lblGridChecking is not applied in LoadI18N.
				TaskForm_lbl_lblGridHistoryChecking = rm.GetString("TaskForm_lbl_lblGridHistoryChecking");
				TaskForm_GridFiles_column_EMPLOYEE_UPDATE = rm.GetString("TaskForm_GridFiles_column_EMPLOYEE_UPDATE");
				// A block of captions with the TaskForm_GridHistoryChecking_Type prefix, one field
				// per key; none of them is applied in LoadI18N.
				TaskForm_GridHistoryChecking_TypeActualDuration = rm.GetString("TaskForm_GridHistoryChecking_TypeActualDuration");
				TaskForm_GridHistoryChecking_TypeActualEnd = rm.GetString("TaskForm_GridHistoryChecking_TypeActualEnd");
				TaskForm_GridHistoryChecking_TypeActualStart = rm.GetString("TaskForm_GridHistoryChecking_TypeActualStart");
				TaskForm_GridHistoryChecking_TypeAddedTask = rm.GetString("TaskForm_GridHistoryChecking_TypeAddedTask");
				TaskForm_GridHistoryChecking_TypeArea = rm.GetString("TaskForm_GridHistoryChecking_TypeArea");
				TaskForm_GridHistoryChecking_TypeBudgetEntry = rm.GetString("TaskForm_GridHistoryChecking_TypeBudgetEntry");
				TaskForm_GridHistoryChecking_TypeCode = rm.GetString("TaskForm_GridHistoryChecking_TypeCode");
				TaskForm_GridHistoryChecking_TypeCollaborators = rm.GetString("TaskForm_GridHistoryChecking_TypeCollaborators");
				TaskForm_GridHistoryChecking_TypeCreationDate = rm.GetString("TaskForm_GridHistoryChecking_TypeCreationDate");
				TaskForm_GridHistoryChecking_TypeDeadline = rm.GetString("TaskForm_GridHistoryChecking_TypeDeadline");
				TaskForm_GridHistoryChecking_TypeEvaluationState = rm.GetString("TaskForm_GridHistoryChecking_TypeEvaluationState");
				TaskForm_GridHistoryChecking_TypeExecutionMeasureUnit = rm.GetString("TaskForm_GridHistoryChecking_TypeExecutionMeasureUnit");
				TaskForm_GridHistoryChecking_TypeExecutionTime = rm.GetString("TaskForm_GridHistoryChecking_TypeExecutionTime");
				TaskForm_GridHistoryChecking_TypeFirstPlannedEnd = rm.GetString("TaskForm_GridHistoryChecking_TypeFirstPlannedEnd");
				TaskForm_GridHistoryChecking_TypeFirstPlannedStart = rm.GetString("TaskForm_GridHistoryChecking_TypeFirstPlannedStart");
				TaskForm_GridHistoryChecking_TypeLastUpdate = rm.GetString("TaskForm_GridHistoryChecking_TypeLastUpdate");
				TaskForm_GridHistoryChecking_TypeName = rm.GetString("TaskForm_GridHistoryChecking_TypeName");
				TaskForm_GridHistoryChecking_TypeNotes = rm.GetString("TaskForm_GridHistoryChecking_TypeNotes");
				TaskForm_GridHistoryChecking_TypeParent = rm.GetString("TaskForm_GridHistoryChecking_TypeParent");
				TaskForm_GridHistoryChecking_TypePlannedDuration = rm.GetString("TaskForm_GridHistoryChecking_TypePlannedDuration");
				TaskForm_GridHistoryChecking_TypePlannedEnd = rm.GetString("TaskForm_GridHistoryChecking_TypePlannedEnd");
				TaskForm_GridHistoryChecking_TypePlannedStart = rm.GetString("TaskForm_GridHistoryChecking_TypePlannedStart");
				TaskForm_GridHistoryChecking_TypePostmortemAnalysis = rm.GetString("TaskForm_GridHistoryChecking_TypePostmortemAnalysis");
				TaskForm_GridHistoryChecking_TypePrivate = rm.GetString("TaskForm_GridHistoryChecking_TypePrivate");
				TaskForm_GridHistoryChecking_TypeProgress = rm.GetString("TaskForm_GridHistoryChecking_TypeProgress");
				TaskForm_GridHistoryChecking_TypePurpose = rm.GetString("TaskForm_GridHistoryChecking_TypePurpose");
				TaskForm_GridHistoryChecking_TypeRemovedTask = rm.GetString("TaskForm_GridHistoryChecking_TypeRemovedTask");
				TaskForm_GridHistoryChecking_TypeResponsible = rm.GetString("TaskForm_GridHistoryChecking_TypeResponsible");
				TaskForm_GridHistoryChecking_TypeState = rm.GetString("TaskForm_GridHistoryChecking_TypeState");
				TaskForm_GridHistoryChecking_TypeType = rm.GetString("TaskForm_GridHistoryChecking_TypeType");
				TaskForm_GridHistoryChecking_TypeActivedTask = rm.GetString("TaskForm_GridHistoryChecking_TypeActivedTask");
				TaskForm_GridHistoryChecking_TypeCancededTask = rm.GetString("TaskForm_GridHistoryChecking_TypeCancededTask");
				// Participant grid column captions; the pattern is the same, one field per key and
				// no use in LoadI18N.
				TaskForm_GridParticipant_column_ANTICIPATEHOUR = rm.GetString("TaskForm_GridParticipant_column_ANTICIPATEHOUR");
				TaskForm_GridParticipant_column_ASIGNEDTASK = rm.GetString("TaskForm_GridParticipant_column_ASIGNEDTASK");
				TaskForm_GridParticipant_column_INVESTHOUR = rm.GetString("TaskForm_GridParticipant_column_INVESTHOUR");
				TaskForm_GridParticipant_column_NAME = rm.GetString("TaskForm_GridParticipant_column_NAME");
				TaskForm_GridParticipant_column_NOTES = rm.GetString("TaskForm_GridParticipant_column_NOTES");
				TaskForm_GridParticipant_column_NUMBERTAKS = rm.GetString("TaskForm_GridParticipant_column_NUMBERTAKS");
				TaskForm_GridParticipant_column_PRIVILEGE = rm.GetString("TaskForm_GridParticipant_column_PRIVILEGE");
				TaskForm_GridParticipant_column_RESPONSIBLE = rm.GetString("TaskForm_GridParticipant_column_RESPONSIBLE");
				TaskForm_GridParticipant_column_ROLE = rm.GetString("TaskForm_GridParticipant_column_ROLE");
				TaskForm_str_strOperationTaskNextLevel = rm.GetString("TaskForm_str_strOperationTaskNextLevel");
				TaskForm_msg_BeforeWorkItemCreateProject = rm.GetString("TaskForm_msg_BeforeWorkItemCreateProject");
				TaskForm_GridParticipant_column_TOTALHOUR = rm.GetString("TaskForm_GridParticipant_column_TOTALHOUR");
				TaskForm_Combo_Privilege_Read = rm.GetString("TaskForm_Combo_Privilege_Read");
				TaskForm_Combo_Privilege_Write = rm.GetString("TaskForm_Combo_Privilege_Write");
				TaskForm_Combo_NoPrivilege = rm.GetString("TaskForm_Combo_NoPrivilege");
				// Required-field texts for name, start date and end date; the one for the
				// responsible person is read a few keys further down.
				TaskForm_str_requieredFieldName = rm.GetString("TaskForm_str_requieredFieldName");
				TaskForm_str_requieredFieldDateStart = rm.GetString("TaskForm_str_requieredFieldDateStart");
				TaskForm_str_requieredFieldDateEnd = rm.GetString("TaskForm_str_requieredFieldDateEnd");
				TaskForm_Grids_ColumnFlag = rm.GetString("TaskForm_Grids_ColumnFlag");
				TaskForm_Grids_ColumnIDEmployee = rm.GetString("TaskForm_Grids_ColumnIDEmployee");
				TaskForm_cmbVisibilityToolTip = rm.GetString("TaskForm_cmbVisibilityToolTip");
				TaskForm_str_requieredFieldResponsible = rm.GetString("TaskForm_str_requieredFieldResponsible");
				TaskForm_msg_ParticipantIsResponsible = rm.GetString("TaskForm_msg_ParticipantIsResponsible");
				TaskForm_str_SendMailAddingCollaborator = rm.GetString("TaskForm_str_SendMailAddingCollaborator");
				TaskForm_str_SendMailDeleteCollaborator = rm.GetString("TaskForm_str_SendMailDeleteCollaborator");
				// The files and participants grid headers are both applied by LoadI18N to the
				// matching neoUltraGrid HeaderLabel.
				TaskForm_neoUltraGridFiles_Header = rm.GetString("TaskForm_neoUltraGridFiles_Header");
				TaskForm_neoUltraGridParticipants_Header = rm.GetString("TaskForm_neoUltraGridParticipants_Header");
				// Caption for lblProjectName. The value beside it, lblProjectNameValue, is filled
				// by LoadData.
				TaskForm_lbl_lblProjectName = rm.GetString("TaskForm_lbl_lblProjectName");
				TaskForm_str_InformParticipantsNewRelation = rm.GetString("TaskForm_str_InformParticipantsNewRelation");
				TaskForm_str_DeleteResponsibleTask = rm.GetString("TaskForm_str_DeleteResponsibleTask");
				TaskForm_str_AskContinued = rm.GetString("TaskForm_str_AskContinued");
				TaskForm_str_strAsignedNewResponsibleTaskTop = rm.GetString("TaskForm_str_strAsignedNewResponsibleTaskTop");
             }
        }
        /// <summary>
        /// Internacionaliza los componentes del formulario que tienen algún literal
        /// </summary>
        private void LoadI18N()
        {
            //Toolbar buttons
            ultraToolbarsManager1.Tools["btnSave"].SharedProps.Caption = TaskForm_btn_btnSave;
            // SharedProps holds settings shared by every instance of the btnSave tool, so the
            // caption set just above and this tooltip appear wherever that tool is placed.
            ultraToolbarsManager1.Tools["btnSave"].SharedProps.ToolTipText = TaskForm_btn_btnSave_Tooltip;
			lblCode.Text = TaskForm_lbl_lblCode;
			// The title editor, the date pickers and the evaluation list box take their caption
			// through a Label property, not Text.
			this.tbTitle.Label = TaskForm_lbl_lblTitle;
            ultraGroupBoxHEADER.Text = TaskForm_lbl_lblHeader;
            // Tabs are found by key. The constructor uses the same PLANIFICATION and REGISTRATION
            // keys to select or hide tabs, so these keys must stay in step with the tab keys
            // defined on the control.
            ultraTabControl1.Tabs["PLANIFICATION"].Text = TaskForm_lbl_lblTabPlanification;
            ultraTabControl1.Tabs["DESCRIPTION"].Text = TaskForm_lbl_lblTabDescription;
            ultraTabControl1.Tabs["FILES"].Text = TaskForm_lbl_lblTabFiles;
            ultraTabControl1.Tabs["PARTICIPANTS"].Text = TaskForm_lbl_lblTabParticipant;
            this.datePickerPlanificationStart.Label = TaskForm_lbl_lblPlanificationStart;
            this.datePickerPlanificationEnd.Label = TaskForm_lbl_lblPlanificationEnd;
            this.datePickerRealStart.Label = TaskForm_lbl_lblRealStart;
            this.datePickerRealEnd.Label = TaskForm_lbl_lblRealEnd;
            ultraGroupBoxMonitoring.Text = TaskForm_lbl_lblGroupBoxMonitoring;
            ultraGroupBoxPlanification.Text = TaskForm_lbl_lblGroupBoxPlanification;
			// The monitoring grid's header comes from the indicators string, not from a
			// monitoring-named key.
			this.neoUltraGridMonitoring.HeaderLabel = TaskForm_neoUltraGridIndicators_Header;
			this.lblDescription.Text = TaskForm_lbl_lblDescription;
            this.lblProgress.Text = TaskForm_lbl_lblProgress;
            this.neoListBoxEvaluationStatus.Label = TaskForm_lbl_lblStatus;
            // Captioned here even when the constructor later hides this tab.
            ultraTabControl1.Tabs["REGISTRATION"].Text = TaskForm_lbl_lblTabRegistration;
			this.neoUltraGridHistoryChecking.HeaderLabel = TaskForm_lbl_lblGridHistoryChecking;
			this.neoUltraGridFiles.HeaderLabel = TaskForm_neoUltraGridFiles_Header;
			this.neoUltraGridParticipants.HeaderLabel = TaskForm_neoUltraGridParticipants_Header;
			// Only the caption is set here; the project name itself goes into lblProjectNameValue
			// during LoadData.
			lblProjectName.Text = TaskForm_lbl_lblProjectName;
		}
    }
}
