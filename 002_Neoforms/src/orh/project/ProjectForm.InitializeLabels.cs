/*
 * Loads the form's localized texts from a separate resource assembly and copies each one into a
 * field of the form, so that other code can set captions, column headers, tooltips and message
 * texts from those fields. InitializeLabels loads the assembly named labels and wraps it in a
 * ResourceManager kept in rm. It then performs one GetString lookup per field, each keyed by
 * exactly the same text as the field's name. The lookups resolve against the current UI culture at
 * the moment of the call, so the fields hold one language until the method runs again. Fields read
 * before this method has run keep whatever value they held before.
 */
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using System.Text;
using ILOG.Views;
using Infragistics.Excel;
using ILOG.Diagrammer;
using Infragistics.Win;
using ZalnoTra;
using integradbaccess.util;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System.Reflection;
using System.Resources;
using integradbaccess;

namespace Neo.forms.orh.project
{
	public partial class ProjectForm:Form
	{
		#region Inicializar Etiquetas
		/// <summary>
		/// Takes no input and returns nothing; its only effects are overwriting rm and every field
		/// listed below. A second call builds a fresh ResourceManager and re-reads every string, so
		/// a UI culture change made in between is picked up then. No control is touched here, so
		/// on-screen text changes only when other code copies these fields onto controls.
		/// </summary>
		private void InitializeLabels()
		{
			Log.Write("ProjectForm.InitializeLabels",Log.DEBUG);
			// Assembly.Load resolves "labels" as an assembly display name through the normal
			// probing rules. If no such assembly can be found it throws, and the exception leaves
			// this method before rm or any field below is assigned.
			Assembly assembly = Assembly.Load ("labels");
			// With the base name "labels", the manager looks for the neutral resource
			// "labels.resources" inside that assembly and, for other cultures, in satellite
			// assemblies. rm is not a local here, so the manager stays on the form after this
			// method returns and replaces any manager an earlier call stored.
			rm = new ResourceManager ("labels",assembly);
			// The guard wraps every lookup. When it holds, the assignments run straight through
			// with no other branch, so each field below is written exactly once per call.
			if(rm!=null){	

				#region general
				// Each key equals its target field's name, for example
				// "ProjectForm_Features_lbl_labelObjetives" fills
				// ProjectForm_Features_lbl_labelObjetives. Matching is exact and case-sensitive by
				// default, so a key spelled here as "labelObjetives" must be spelled the same way
				// in the resource file. A key the resources lack makes GetString return null for
				// that one field without stopping the rest. If no resource set can be found at
				// all, this first call throws MissingManifestResourceException and no field is
				// assigned.
				ProjectForm_Features_lbl_labelObjetives=rm.GetString("ProjectForm_Features_lbl_labelObjetives");
				ProjectForm_Features_lbl_lblEndDate=rm.GetString("ProjectForm_Features_lbl_lblEndDate");
				ProjectForm_Features_lbl_lblFinancialType=rm.GetString("ProjectForm_Features_lbl_lblFinancialType");
				ProjectForm_Features_lbl_lblIniciativeType=rm.GetString("ProjectForm_Features_lbl_lblIniciativeType");
				ProjectForm_Features_lbl_lblScopeType=rm.GetString("ProjectForm_Features_lbl_lblScopeType");
				ProjectForm_Features_lbl_lblStartDate=rm.GetString("ProjectForm_Features_lbl_lblStartDate");
				ProjectForm_Features_lbl_lblTypeProject=rm.GetString("ProjectForm_Features_lbl_lblTypeProject");
				ProjectForm_Features_Title=rm.GetString("ProjectForm_Features_Title");
				ProjectForm_Features_lbl_NotificactionType=rm.GetString("ProjectForm_Features_lbl_NotificactionType");
				ProjectForm_Features_lbl_ParticipationType=rm.GetString("ProjectForm_Features_lbl_ParticipationType");

				// The real and planning start and end dates are separate keys from the start and
				// end dates above. Renaming one date caption therefore means editing the right one
				// of six keys, not a shared one.
				ProjectForm_Features_lbl_lblStartRealDate=rm.GetString("ProjectForm_Features_lbl_lblStartRealDate");
				ProjectForm_Features_lbl_lblEndRealDate=rm.GetString("ProjectForm_Features_lbl_lblEndRealDate");
				ProjectForm_Features_lbl_lblEndPlanningDate=rm.GetString("ProjectForm_Features_lbl_lblEndPlanningDate");
				ProjectForm_Features_lbl_lblStartPlanningDate=rm.GetString("ProjectForm_Features_lbl_lblStartPlanningDate");

				ProjectForm_Features_lbl_lblBudgetEntry=rm.GetString("ProjectForm_Features_lbl_lblBudgetEntry");
				ProjectForm_Features_lbl_lblNotificationInfo=rm.GetString("ProjectForm_Features_lbl_lblNotificationInfo");

				// The group box captions in this block use the prefix ProjectForm_lbl_ with no
				// section name, unlike the General and Features keys around them. Any rename has
				// to keep that exact form in the resources.
				ProjectForm_General_lbl_neoListBoxCenter=rm.GetString("ProjectForm_General_lbl_neoListBoxCenter");
				ProjectForm_General_lbl_neoTextBoxAcronim=rm.GetString("ProjectForm_General_lbl_neoTextBoxAcronim");
				ProjectForm_General_lbl_neoTextBoxName=rm.GetString("ProjectForm_General_lbl_neoTextBoxName");
				ProjectForm_General_lbl_neoTextBoxCode=rm.GetString("ProjectForm_General_lbl_neoTextBoxCode");
				ProjectForm_General_lbl_neoListBoxVisibility=rm.GetString("ProjectForm_General_lbl_neoListBoxVisibility");
				ProjectForm_lbl_UltraGroupBox2=rm.GetString("ProjectForm_lbl_UltraGroupBox2");
				ProjectForm_lbl_UltraGroupBox3=rm.GetString("ProjectForm_lbl_UltraGroupBox3");
				ProjectForm_lbl_UltraGroupBox1=rm.GetString("ProjectForm_lbl_UltraGroupBox1");

				#endregion

				// The region markers above only fold the view in an editor and change nothing at
				// run time. The assignments continue in the same key-equals-field pattern.
				ProjectForm_Description_lbl_lblDescription=rm.GetString("ProjectForm_Description_lbl_lblDescription");
				ProjectForm_Description_Title=rm.GetString("ProjectForm_Description_Title");

				ProjectForm_Metodology_lbl_lblMetodology=rm.GetString("ProjectForm_Metodology_lbl_lblMetodology");
				ProjectForm_Metodology_Title=rm.GetString("ProjectForm_Metodology_Title");

				// Button captions and their tooltips are separate keys, for example
				// ProjectForm_Resources_btnAdd and ProjectForm_Resources_btnAdd_ToolTip. A
				// language file that supplies only the caption leaves the tooltip field null.
				ProjectForm_Resources_Title=rm.GetString("ProjectForm_Resources_Title");
				ProjectForm_Resources_UltraGroupBox4=rm.GetString("ProjectForm_Resources_UltraGroupBox4");
				ProjectForm_Resources_lbl_Participant=rm.GetString("ProjectForm_Resources_lbl_Participant");
				ProjectForm_Resources_btnAdd=rm.GetString("ProjectForm_Resources_btnAdd");
				ProjectForm_Resources_btnNew=rm.GetString("ProjectForm_Resources_btnNew");
				ProjectForm_Resources_btnRemove=rm.GetString("ProjectForm_Resources_btnRemove");
				ProjectForm_Resources_btnAdd_ToolTip=rm.GetString("ProjectForm_Resources_btnAdd_ToolTip");
				ProjectForm_Resources_btnNew_ToolTip=rm.GetString("ProjectForm_Resources_btnNew_ToolTip");
				ProjectForm_Resources_btnRemove_ToolTip=rm.GetString("ProjectForm_Resources_btnRemove_ToolTip");

				ProjectForm_Resources_lblResources=rm.GetString("ProjectForm_Resources_lblResources");
				ProjectForm_Resources_lblProvider=rm.GetString("ProjectForm_Resources_lblProvider");

				// Only header texts are read here. Which grid column each text labels is decided
				// wherever these fields are used, so editing a key here does not move or rename
				// any column.
				ProjectForm_Grids_columnFlag=rm.GetString("ProjectForm_Grids_columnFlag");
				ProjectForm_Grids_columnEmployeeID=rm.GetString("ProjectForm_Grids_columnEmployeeID");
				ProjectForm_Planing_Title=rm.GetString("ProjectForm_Planing_Title");
				ProjectForm_Planing_ultraGroupBox_dateReal=rm.GetString("ProjectForm_Planing_ultraGroupBox_dateReal");
				ProjectForm_Planing_lbl_lblDuration=rm.GetString("ProjectForm_Planing_lbl_lblDuration");
						
				ProjectForm_Outputs_Title=rm.GetString("ProjectForm_Outputs_Title");
				ProjectForm_Description_lbl_lblOutputs=rm.GetString("ProjectForm_Description_lbl_lblOutputs");
				ProjectForm_Description_lbl_lblHistory=rm.GetString("ProjectForm_Description_lbl_lblHistory");
				ProjectForm_Outputs_TitleOnlyOutputs=rm.GetString("ProjectForm_Outputs_TitleOnlyOutputs");
				ProjectForm_Outputs_TitleOnlyHistory=rm.GetString("ProjectForm_Outputs_TitleOnlyHistory");

				// The msg_ and str_ keys hold dialog and validation texts rather than control
				// captions. A missing key stores null in the field, and that null reaches whatever
				// later shows the message.
				ProjectForm_msg_DataSave=rm.GetString("ProjectForm_msg_DataSave");
				ProjectForm_msg_QuestionSaveData=rm.GetString("ProjectForm_msg_QuestionSaveData");
				ProjectForm_msg_DataObligatory=rm.GetString("ProjectForm_msg_DataObligatory");
				ProjectForm_msg_SaveChangesMessageClose=rm.GetString("ProjectForm_msg_SaveChangesMessageClose");
				ProjectForm_msg_NewCodeReallyExist=rm.GetString("ProjectForm_msg_NewCodeReallyExist");
				ProjectForm_msg_ParticipanHasActionsAndEfforts=rm.GetString("ProjectForm_msg_ParticipanHasActionsAndEfforts");
				ProjectForm_msg_ErrorSavaData=rm.GetString("ProjectForm_msg_ErrorSavaData");
				ProjectForm_msg_NotExistRelationBetweenDates=rm.GetString("ProjectForm_msg_NotExistRelationBetweenDates");
				ProjectForm_msg_ErrorLoadData=rm.GetString("ProjectForm_msg_ErrorLoadData");
				ProjectForm_msg_msgParentProjectNotExists=rm.GetString("ProjectForm_msg_msgParentProjectNotExists");
				ProjectForm_msg_NoDataGridSelected=rm.GetString("ProjectForm_msg_NoDataGridSelected");
				ProjectForm_str_strErrorOpeningFile=rm.GetString("ProjectForm_str_strErrorOpeningFile");
				ProjectForm_msg_BeforeWorkItemCreateProject=rm.GetString("ProjectForm_msg_BeforeWorkItemCreateProject");
				ProjectForm_msg_DeleteParticipantNotAsigned=rm.GetString("ProjectForm_msg_DeleteParticipantNotAsigned");
				ProjectForm_msg_AccessTaskNextLevel=rm.GetString("ProjectForm_msg_AccessTaskNextLevel");
				
				// Keys spelled "requiered", and "Filed" in place of "Field" in some of them, are
				// looked up exactly as written. Correcting the spelling only in this code or only
				// in the resources would make GetString return null for those fields.
				ProjectForm_str_requieredFieldResponsible=rm.GetString("ProjectForm_str_requieredFieldResponsible");
				ProjectForm_msg_ParticipanIsResponsible=rm.GetString("ProjectForm_msg_ParticipanIsResponsible");

				ProjectForm_msg_DeleteParticipantWithTask=rm.GetString("ProjectForm_msg_DeleteParticipantWithTask");
				ProjectForm_str_SendMailAddingCollaborator=rm.GetString("ProjectForm_str_SendMailAddingCollaborator");
				ProjectForm_str_SendMailDeleteCollaborator=rm.GetString("ProjectForm_str_SendMailDeleteCollaborator");
				ProjectForm_msg_DeleteResponsibleTask=rm.GetString("ProjectForm_msg_DeleteResponsibleTask");
				ProjectForm_msg_AskContinued=rm.GetString("ProjectForm_msg_AskContinued");
				
				// ProjectForm_str_RequieredFiledIndicatorTrend is read here, and its client
				// variant further down under its own key. The two texts can therefore differ per
				// language.
				ProjectForm_str_RequieredFiledIndicatorTrend=rm.GetString("ProjectForm_str_RequieredFiledIndicatorTrend");
				ProjectForm_str_InformParticipantsNewRelation=rm.GetString("ProjectForm_str_InformParticipantsNewRelation");
				ProjectForm_str_strAsignedNewResponsibleTaskTop=rm.GetString("ProjectForm_str_strAsignedNewResponsibleTaskTop");

				// The toolbar keys embed the instance name ultraToolbarsManager1. They are tied to
				// that name only through matching text in the resource file, so renaming the
				// manager does not rename these keys.
				ProjectForm_ultraToolbarsManager1_btnSave=rm.GetString("ProjectForm_ultraToolbarsManager1_btnSave");
				ProjectForm_ultraToolbarsManager1_btnSave_ToolTip=rm.GetString("ProjectForm_ultraToolbarsManager1_btnSave_ToolTip");
				ProjectForm_ultraToolbarsManager1_btnReport=rm.GetString("ProjectForm_ultraToolbarsManager1_btnReport");
				ProjectForm_ultraToolbarsManager1_btnReport_ToolTip=rm.GetString("ProjectForm_ultraToolbarsManager1_btnReport_ToolTip");

				// Privilege texts come as three keys: read, write and no privilege. A list of
				// privilege choices needs all three, or the missing one is null.
				ProjectForm_uGrid_confirmDeleteMessage=rm.GetString("ProjectForm_uGrid_confirmDeleteMessage");
				ProjectForm_Combo_Privilege_Read=rm.GetString("ProjectForm_Combo_Privilege_Read");
				ProjectForm_Combo_Privilege_Write=rm.GetString("ProjectForm_Combo_Privilege_Write");
				ProjectForm_Combo_NoPrivilege=rm.GetString("ProjectForm_Combo_NoPrivilege");

				// The monitoring grid gets four column headers plus its delete confirmation text.
				// The confirmation sits under the GridMonitoring key prefix instead of the msg_
				// prefix used elsewhere.
				ProjectForm_GridMonitoring_column_DATE=rm.GetString("ProjectForm_GridMonitoring_column_DATE");
				ProjectForm_GridMonitoring_column_EMPLOYEE=rm.GetString("ProjectForm_GridMonitoring_column_EMPLOYEE");
				ProjectForm_GridMonitoring_column_INFO=rm.GetString("ProjectForm_GridMonitoring_column_INFO");
				ProjectForm_GridMonitoring_column_PROGRESS=rm.GetString("ProjectForm_GridMonitoring_column_PROGRESS");
				ProjectForm_GridMonitoring_strSureToDelete=rm.GetString("ProjectForm_GridMonitoring_strSureToDelete");

				ProjectForm_uGrid_confirmOpenExcelFile=rm.GetString("ProjectForm_uGrid_confirmOpenExcelFile");
				ProjectForm_strErrorExportToExcel=rm.GetString("ProjectForm_strErrorExportToExcel");
				ProjectForm_neoUltraGridMonitoring_Header=rm.GetString("ProjectForm_neoUltraGridMonitoring_Header");
				ProjectForm_lbl_lblProgress=rm.GetString("ProjectForm_lbl_lblProgress");

				// The four evaluation-state texts MEET, NO_MEET, NO_POSIBLE_MEET and NO_RATED are
				// separate keys. Offering another state needs both a new key and a new field
				// assigned here.
				ProjectForm_lbl_lblStatus=rm.GetString("ProjectForm_lbl_lblStatus");
				ProjectForm_str_EvaluateStateMEET=rm.GetString("ProjectForm_str_EvaluateStateMEET");
				ProjectForm_str_EvaluateStateNO_MEET=rm.GetString("ProjectForm_str_EvaluateStateNO_MEET");
				ProjectForm_str_EvaluateStateNO_POSIBLE_MEET=rm.GetString("ProjectForm_str_EvaluateStateNO_POSIBLE_MEET");
				ProjectForm_str_EvaluateStateNO_RATED=rm.GetString("ProjectForm_str_EvaluateStateNO_RATED");

				ProjectForm_Registration_Title=rm.GetString("ProjectForm_Registration_Title");

				ProjectForm_neoUltraGridChecking_Header=rm.GetString("ProjectForm_neoUltraGridChecking_Header");
				ProjectForm_neoUltraGridHistoryChecking_Header=rm.GetString("ProjectForm_neoUltraGridHistoryChecking_Header");

				// The checking grid and the history grid read their headers from separate keys
				// even where the column names repeat, such as DATE and TYPE. This lets the two
				// grids be translated independently.
				ProjectForm_GridChecking_column_TYPE=rm.GetString("ProjectForm_GridChecking_column_TYPE");
				ProjectForm_GridChecking_column_DATE=rm.GetString("ProjectForm_GridChecking_column_DATE");
				ProjectForm_GridChecking_column_RESULT=rm.GetString("ProjectForm_GridChecking_column_RESULT");
				ProjectForm_GridChecking_column_RESPONSIBLE=rm.GetString("ProjectForm_GridChecking_column_RESPONSIBLE");
				ProjectForm_GridChecking_column_OBSERVATION=rm.GetString("ProjectForm_GridChecking_column_OBSERVATION");

				ProjectForm_GridHistoryChecking_column_INIT_DATE=rm.GetString("ProjectForm_GridHistoryChecking_column_INIT_DATE");
				ProjectForm_GridHistoryChecking_column_END_DATE=rm.GetString("ProjectForm_GridHistoryChecking_column_END_DATE");
				ProjectForm_GridHistoryChecking_column_TYPE=rm.GetString("ProjectForm_GridHistoryChecking_column_TYPE");
				ProjectForm_GridHistoryChecking_column_PREVIOUS_VALUE=rm.GetString("ProjectForm_GridHistoryChecking_column_PREVIOUS_VALUE");
				ProjectForm_GridHistoryChecking_column_NEXT_VALUE=rm.GetString("ProjectForm_GridHistoryChecking_column_NEXT_VALUE");
				ProjectForm_GridHistoryChecking_column_EMPLOYEE=rm.GetString("ProjectForm_GridHistoryChecking_column_EMPLOYEE");
				
				// The checking grid's report column, button caption and button tooltip are three
				// keys. The tooltip field stays null if only the caption is supplied.
				ProjectForm_GridChecking_column_REPORT=rm.GetString("ProjectForm_GridChecking_column_REPORT");
				ProjectForm_GridChecking_btnReport=rm.GetString("ProjectForm_GridChecking_btnReport");
				ProjectForm_GridChecking_btnReport_ToolTip=rm.GetString("ProjectForm_GridChecking_btnReport_ToolTip");

				// Thirty history type texts follow, from TypeActualDuration to TypeType, ordered
				// alphabetically by suffix. The order has no effect at run time, since no
				// assignment reads another field.
				ProjectForm_GridHistoryChecking_TypeActualDuration=rm.GetString("ProjectForm_GridHistoryChecking_TypeActualDuration");
				ProjectForm_GridHistoryChecking_TypeActualEnd=rm.GetString("ProjectForm_GridHistoryChecking_TypeActualEnd");
				ProjectForm_GridHistoryChecking_TypeActualStart=rm.GetString("ProjectForm_GridHistoryChecking_TypeActualStart");
				ProjectForm_GridHistoryChecking_TypeAddedTask=rm.GetString("ProjectForm_GridHistoryChecking_TypeAddedTask");
				ProjectForm_GridHistoryChecking_TypeArea=rm.GetString("ProjectForm_GridHistoryChecking_TypeArea");
				ProjectForm_GridHistoryChecking_TypeBudgetEntry=rm.GetString("ProjectForm_GridHistoryChecking_TypeBudgetEntry");
				ProjectForm_GridHistoryChecking_TypeCode=rm.GetString("ProjectForm_GridHistoryChecking_TypeCode");
				ProjectForm_GridHistoryChecking_TypeCollaborators=rm.GetString("ProjectForm_GridHistoryChecking_TypeCollaborators");
				ProjectForm_GridHistoryChecking_TypeCreationDate=rm.GetString("ProjectForm_GridHistoryChecking_TypeCreationDate");
				ProjectForm_GridHistoryChecking_TypeDeadline=rm.GetString("ProjectForm_GridHistoryChecking_TypeDeadline");
				ProjectForm_GridHistoryChecking_TypeEvaluationState=rm.GetString("ProjectForm_GridHistoryChecking_TypeEvaluationState");
				ProjectForm_GridHistoryChecking_TypeExecutionMeasureUnit=rm.GetString("ProjectForm_GridHistoryChecking_TypeExecutionMeasureUnit");
				ProjectForm_GridHistoryChecking_TypeExecutionTime=rm.GetString("ProjectForm_GridHistoryChecking_TypeExecutionTime");
				ProjectForm_GridHistoryChecking_TypeFirstPlannedEnd=rm.GetString("ProjectForm_GridHistoryChecking_TypeFirstPlannedEnd");
				ProjectForm_GridHistoryChecking_TypeFirstPlannedStart=rm.GetString("ProjectForm_GridHistoryChecking_TypeFirstPlannedStart");
				ProjectForm_GridHistoryChecking_TypeLastUpdate=rm.GetString("ProjectForm_GridHistoryChecking_TypeLastUpdate");
				ProjectForm_GridHistoryChecking_TypeName=rm.GetString("ProjectForm_GridHistoryChecking_TypeName");
				ProjectForm_GridHistoryChecking_TypeNotes=rm.GetString("ProjectForm_GridHistoryChecking_TypeNotes");
				ProjectForm_GridHistoryChecking_TypeParent=rm.GetString("ProjectForm_GridHistoryChecking_TypeParent");
				ProjectForm_GridHistoryChecking_TypePlannedDuration=rm.GetString("ProjectForm_GridHistoryChecking_TypePlannedDuration");
				ProjectForm_GridHistoryChecking_TypePlannedEnd=rm.GetString("ProjectForm_GridHistoryChecking_TypePlannedEnd");
				ProjectForm_GridHistoryChecking_TypePlannedStart=rm.GetString("ProjectForm_GridHistoryChecking_TypePlannedStart");
				ProjectForm_GridHistoryChecking_TypePostmortemAnalysis=rm.GetString("ProjectForm_GridHistoryChecking_TypePostmortemAnalysis");
				ProjectForm_GridHistoryChecking_TypePrivate=rm.GetString("ProjectForm_GridHistoryChecking_TypePrivate");
				ProjectForm_GridHistoryChecking_TypeProgress=rm.GetString("ProjectForm_GridHistoryChecking_TypeProgress");
				ProjectForm_GridHistoryChecking_TypePurpose=rm.GetString("ProjectForm_GridHistoryChecking_TypePurpose");
				ProjectForm_GridHistoryChecking_TypeRemovedTask=rm.GetString("ProjectForm_GridHistoryChecking_TypeRemovedTask");
				ProjectForm_GridHistoryChecking_TypeResponsible=rm.GetString("ProjectForm_GridHistoryChecking_TypeResponsible");
				ProjectForm_GridHistoryChecking_TypeState=rm.GetString("ProjectForm_GridHistoryChecking_TypeState");
				ProjectForm_GridHistoryChecking_TypeType=rm.GetString("ProjectForm_GridHistoryChecking_TypeType");


				// The files section gets its tab title, a grid header and nine column headers. The
				// visibility words Private and Public use the str_ prefix and are kept in this
				// block.
				ProjectForm_Files_Title=rm.GetString("ProjectForm_Files_Title");
				ProjectForm_GridFiles_column_DATE=rm.GetString("ProjectForm_GridFiles_column_DATE");
				ProjectForm_GridFiles_column_DESCRIPTION=rm.GetString("ProjectForm_GridFiles_column_DESCRIPTION");
				ProjectForm_GridFiles_column_NAME=rm.GetString("ProjectForm_GridFiles_column_NAME");
				ProjectForm_GridFiles_column_SIZE=rm.GetString("ProjectForm_GridFiles_column_SIZE");
				ProjectForm_GridFiles_column_TASKCODE=rm.GetString("ProjectForm_GridFiles_column_TASKCODE");
				ProjectForm_GridFiles_column_TASKNAME=rm.GetString("ProjectForm_GridFiles_column_TASKNAME");
				ProjectForm_GridFiles_column_TYPE=rm.GetString("ProjectForm_GridFiles_column_TYPE");
				ProjectForm_GridFiles_column_VISIBILITY=rm.GetString("ProjectForm_GridFiles_column_VISIBILITY");
				ProjectForm_str_Private=rm.GetString("ProjectForm_str_Private");
				ProjectForm_str_Public=rm.GetString("ProjectForm_str_Public");
				ProjectForm_GridFiles_column_EMPLOYEE_UPDATE=rm.GetString("ProjectForm_GridFiles_column_EMPLOYEE_UPDATE");
				ProjectForm_neoUltraGridFiles_Header=rm.GetString("ProjectForm_neoUltraGridFiles_Header");
				

				// The participant grid reads eleven column header keys. Some suffixes read
				// NUMBERTAKS and ASIGNEDTASK and must be matched exactly in the resources.
				ProjectForm_GridParticipant_column_NAME=rm.GetString("ProjectForm_GridParticipant_column_NAME");
				ProjectForm_GridParticipant_column_ROLE=rm.GetString("ProjectForm_GridParticipant_column_ROLE");
				ProjectForm_GridParticipant_column_RESPONSIBLE=rm.GetString("ProjectForm_GridParticipant_column_RESPONSIBLE");
				ProjectForm_GridParticipant_column_PRIVILEGE=rm.GetString("ProjectForm_GridParticipant_column_PRIVILEGE");
				ProjectForm_GridParticipant_column_ANTICIPATEHOUR=rm.GetString("ProjectForm_GridParticipant_column_ANTICIPATEHOUR");
				ProjectForm_GridParticipant_column_NUMBERTAKS=rm.GetString("ProjectForm_GridParticipant_column_NUMBERTAKS");
				ProjectForm_GridParticipant_column_INVESTHOUR=rm.GetString("ProjectForm_GridParticipant_column_INVESTHOUR");
				ProjectForm_GridParticipant_column_NOTES=rm.GetString("ProjectForm_GridParticipant_column_NOTES");
				ProjectForm_GridParticipant_column_ASIGNEDTASK=rm.GetString("ProjectForm_GridParticipant_column_ASIGNEDTASK");
				ProjectForm_GridParticipant_column_TOTALHOUR=rm.GetString("ProjectForm_GridParticipant_column_TOTALHOUR");
				ProjectForm_GridParticipant_column_COSTPERHOUR=rm.GetString("ProjectForm_GridParticipant_column_COSTPERHOUR");
								
				// Six required-field texts follow, one each for acronym, title, target, center,
				// start date and end date. Each is a separate key, so a language file must carry
				// all six.
				ProjectForm_str_RequieredFieldAcronim=rm.GetString("ProjectForm_str_RequieredFieldAcronim");
				ProjectForm_str_RequieredFiledTitle=rm.GetString("ProjectForm_str_RequieredFiledTitle");
				ProjectForm_str_RequieredFieldTarget=rm.GetString("ProjectForm_str_RequieredFieldTarget");
				ProjectForm_str_RequieredFieldCenter=rm.GetString("ProjectForm_str_RequieredFieldCenter");
				ProjectForm_str_RequieredFieldDateStart=rm.GetString("ProjectForm_str_RequieredFieldDateStart");
				ProjectForm_str_RequieredFieldDateEnd=rm.GetString("ProjectForm_str_RequieredFieldDateEnd");
				
				// indicadores
				ProjectForm_neoUltraGridIndicators_Header=rm.GetString("ProjectForm_neoUltraGridIndicators_Header");
				// Indicator texts begin here: a tab title and six column headers. A further four
				// column headers for the same grid come a few lines later.
				ProjectForm_Indicators_Title=rm.GetString("ProjectForm_Indicators_Title");
				ProjectForm_GridIndicators_column_ReferenceIndicatorName=rm.GetString("ProjectForm_GridIndicators_column_ReferenceIndicatorName");
				ProjectForm_GridIndicators_column_IndicatorName=rm.GetString("ProjectForm_GridIndicators_column_IndicatorName");
				ProjectForm_GridIndicators_column_CurrentValue=rm.GetString("ProjectForm_GridIndicators_column_CurrentValue");
				ProjectForm_GridIndicators_column_NextTarget=rm.GetString("ProjectForm_GridIndicators_column_NextTarget");
				ProjectForm_GridIndicators_column_LastTarget=rm.GetString("ProjectForm_GridIndicators_column_LastTarget");
				ProjectForm_GridIndicators_column_LastUpdate=rm.GetString("ProjectForm_GridIndicators_column_LastUpdate");
				
				// The title for other indicators and the message about creating a project before
				// adding an indicator are read together. They are independent keys, so either can
				// be absent without affecting the other.
				ProjectForm_OtherIndicators_Title=rm.GetString("ProjectForm_OtherIndicators_Title");
				ProjectForm_msg_BeforeIndicatorCreateProject=rm.GetString("ProjectForm_msg_BeforeIndicatorCreateProject");
				
				// cálculo gasto
				ProjectForm_lbl_lblTotalExpenses=rm.GetString("ProjectForm_lbl_lblTotalExpenses");
				
				// Total incomes is read as a separate key right after total expenses. The two
				// figures get their labels independently.
				ProjectForm_lbl_lblTotalIncomes=rm.GetString("ProjectForm_lbl_lblTotalIncomes");

				// NextTargetDate and LastTargetDate are distinct from NextTarget and LastTarget
				// above. Each of the four headers needs its own key in every language.
				ProjectForm_GridIndicators_column_NextTargetDate=rm.GetString("ProjectForm_GridIndicators_column_NextTargetDate");
				ProjectForm_GridIndicators_column_LastTargetDate=rm.GetString("ProjectForm_GridIndicators_column_LastTargetDate");
				ProjectForm_GridIndicators_column_Trend=rm.GetString("ProjectForm_GridIndicators_column_Trend");
				ProjectForm_GridIndicators_column_Remarks=rm.GetString("ProjectForm_GridIndicators_column_Remarks");

				// Indicator delete, fill-in and duplicate texts are read as str_ keys even though
				// they look like dialog texts. The prefix must stay as written to match the
				// resources.
				ProjectForm_str_strIndicatorToDelete=rm.GetString("ProjectForm_str_strIndicatorToDelete");
				ProjectForm_str_strFillReferenceIndicatorAndName=rm.GetString("ProjectForm_str_strFillReferenceIndicatorAndName");
				ProjectForm_str_strIndicatorAlreadyExists=rm.GetString("ProjectForm_str_strIndicatorAlreadyExists");

				// The client indicator section has its own title and messages. The client copy
				// prompt and the "already exists, update" text are separate keys.
				ProjectForm_ClientIndicators_Title=rm.GetString("ProjectForm_ClientIndicators_Title");
				ProjectForm_str_strIndicatorToClient=rm.GetString("ProjectForm_str_strIndicatorToClient");
				ProjectForm_msg_ClientIndicatorAlreadyExistsUpdate=rm.GetString("ProjectForm_msg_ClientIndicatorAlreadyExistsUpdate");
				ProjectForm_msg_FillTargetAndObjectiveToCopyIndicator=rm.GetString("ProjectForm_msg_FillTargetAndObjectiveToCopyIndicator");
			
				// The three trend words for increasing, decreasing and stable are read once each.
				// Whatever compares or displays trends receives these translated strings, not
				// fixed English text.
				ProjectForm_Trend_Increasing=rm.GetString("ProjectForm_Trend_Increasing");
				ProjectForm_Trend_Decreasing=rm.GetString("ProjectForm_Trend_Decreasing");
				ProjectForm_Trend_Stable=rm.GetString("ProjectForm_Trend_Stable");
				
				// The fixed-indicator texts and the two tab titles are read here. The tab titles
				// are separate from the section titles read earlier, for example
				// ProjectForm_OtherIndicators_TabTitle versus ProjectForm_OtherIndicators_Title.
				ProjectForm_str_strFixedOtherIndicator=rm.GetString("ProjectForm_str_strFixedOtherIndicator");
				ProjectForm_str_strFixedIndicatorDeleteNotAllowed=rm.GetString("ProjectForm_str_strFixedIndicatorDeleteNotAllowed");
				ProjectForm_OtherIndicators_TabTitle=rm.GetString("ProjectForm_OtherIndicators_TabTitle");
				ProjectForm_ClientIndicators_TabTitle=rm.GetString("ProjectForm_ClientIndicators_TabTitle");

				ProjectForm_neoUltraGridIndicators_ButtonViewTooltip=rm.GetString("ProjectForm_neoUltraGridIndicators_ButtonViewTooltip");
				ProjectForm_str_strSaveIndicatorBeforeEditing=rm.GetString("ProjectForm_str_strSaveIndicatorBeforeEditing");
				
				// The client variant of the other-indicators title and of the trend-required text
				// are read under their own keys. They stay apart from the non-client texts read
				// above.
				ProjectForm_OtherIndicatorsClient_Title=rm.GetString("ProjectForm_OtherIndicatorsClient_Title");
				ProjectForm_str_RequieredFiledIndicatorTrendClient=rm.GetString("ProjectForm_str_RequieredFiledIndicatorTrendClient");

				//informes
				ProjectForm_report_ConfirmOpenReportFile=rm.GetString("ProjectForm_report_ConfirmOpenReportFile");
				// This report error key has neither the str_ nor the msg_ infix. Key names follow
				// no single prefix rule, so every key has to be copied exactly.
				ProjectForm_strErrorGenerateReport=rm.GetString("ProjectForm_strErrorGenerateReport");

				// The three copy-back texts for approving, planning and detail changes, plus one
				// error text for loading a copy, are read here. Each is looked up independently.
				ProjectForm_CopyBackAproving=rm.GetString("ProjectForm_CopyBackAproving");
				ProjectForm_CopyBackPlanning=rm.GetString("ProjectForm_CopyBackPlanning");
				ProjectForm_CopyBackDetailChanges=rm.GetString("ProjectForm_CopyBackDetailChanges");
				ProjectForm_str_ErrorLoadCopy=rm.GetString("ProjectForm_str_ErrorLoadCopy");

				// Twelve checking-grid state texts close the method, in alphabetical order from
				// Aproving to Rejected. Adding a state means adding a key to the resources and an
				// assignment here, or its field stays at its earlier value.
				ProjectForm_GridChecking_state_Aproving=rm.GetString("ProjectForm_GridChecking_state_Aproving");
				ProjectForm_GridChecking_state_AprovingDean=rm.GetString("ProjectForm_GridChecking_state_AprovingDean");
				ProjectForm_GridChecking_state_Closing=rm.GetString("ProjectForm_GridChecking_state_Closing");
				ProjectForm_GridChecking_state_ClosingRevision=rm.GetString("ProjectForm_GridChecking_state_ClosingRevision");
				ProjectForm_GridChecking_state_DetailChanges=rm.GetString("ProjectForm_GridChecking_state_DetailChanges");
				ProjectForm_GridChecking_state_Execution=rm.GetString("ProjectForm_GridChecking_state_Execution");
				ProjectForm_GridChecking_state_Historic=rm.GetString("ProjectForm_GridChecking_state_Historic");
				ProjectForm_GridChecking_state_Planning=rm.GetString("ProjectForm_GridChecking_state_Planning");
				ProjectForm_GridChecking_state_PlanningRevision=rm.GetString("ProjectForm_GridChecking_state_PlanningRevision");
				ProjectForm_GridChecking_state_PlanningRevisionDirector=rm.GetString("ProjectForm_GridChecking_state_PlanningRevisionDirector");
				ProjectForm_GridChecking_state_PlanningRevisionOffice=rm.GetString("ProjectForm_GridChecking_state_PlanningRevisionOffice");
				ProjectForm_GridChecking_state_Rejected=rm.GetString("ProjectForm_GridChecking_state_Rejected");
			}
		}
		#endregion
	}
}
