/*
 * Declares the state of the Windows Forms class ProjectForm and its cleanup. The state covers a
 * tab control with twelve page controls, an Infragistics toolbar manager with four dock areas,
 * grids, date pickers, list boxes, text boxes, a progress bar and a save-file dialog. It also
 * holds a ResourceManager, string fields grouped under resource-string regions, constant codes,
 * two DataTables and many bool flags grouped by area. No field here has an initializer except the
 * constants, so reference fields start null, bool flags start false, numeric fields start zero and
 * the nullable parent id starts without a value. The only method is the Dispose override, which
 * releases the component container and then the base form.
 */
#region Using directives
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;
using System.Collections.Generic;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;

using integradbaccess;
using integradbaccess.Domain;
using Neo;
using System.Resources;

using ZalnoTra;
using NeoUtils;
#endregion

namespace Neo.forms.orh.project
{
	/// <summary>
	/// Summary description for ProjectForm.
	/// </summary>
	public partial class ProjectForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container for designer-created components. Dispose below disposes it when it is not
		/// null, and disposing it disposes every component that was added to it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The toolbar manager handles toolbars hosted in the four dock-area fields declared below,
		/// one for each edge of ProjectForm_Fill_Panel as their names state.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		/// <summary>
		/// Two nested panels; the inner one's name marks it as the fill panel of the outer, and the
		/// dock areas below are named after the outer one.
		/// </summary>
		private System.Windows.Forms.Panel ProjectForm_Fill_Panel;
		private System.Windows.Forms.Panel ProjectForm_Fill_Panel_Fill_Panel;
        /// <summary>
        /// The tab control holds the twelve UltraTabPageControl fields. In the Infragistics tab
        /// control, controls on the shared controls page appear on every tab, not just one.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        /// <summary>
        /// Group box for the general-information inputs: the acronym, name and code text boxes and
        /// the center list box.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxGeneralInfo;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// Each UltraTabPageControl hosts the content of a single tab, so a control placed on one
		/// is shown only when that tab is selected.
		/// </summary>
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		/// <summary>
		/// The ZalnoTra input controls are referenced only by type here; the fields hold them but
		/// say nothing about their behavior.
		/// </summary>
		private ZalnoTra.NeoTextBox neoTextBoxAcronim;
		private ZalnoTra.NeoTextBox neoTextBoxName;
		private ZalnoTra.NeoListBoxAdminItem neoListBoxCenter;
		private ZalnoTra.NeoTextBox neoTextBoxObjective;
		private ZalnoTra.NeoListBoxAdminItem neoListBoxAdminFinancial;
		private ZalnoTra.NeoListBoxAdminItem neoListBoxAdminType;
		private ZalnoTra.NeoListBoxAdminItem neoListBoxAdminParticipation;
		private ZalnoTra.NeoListBoxAdminItem neoListBoxAdminNotification;
		private ZalnoTra.NeoListBoxAdminItem neoListBoxAdminScope;
		private ZalnoTra.NeoListBoxAdminItem neoListBoxAdminIniciative;
		private System.Windows.Forms.Label labelObjectives;		
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        /// <summary>
        /// UltraGridBagLayoutPanel arranges its child controls by grid-bag constraints (cell
        /// position, span and weight) instead of fixed coordinates.
        /// </summary>
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private ZalnoTra.NeoTextBox neoTextBoxOutputs;
		private ZalnoTra.NeoTextBox neoTextBoxHistory;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private System.Windows.Forms.Label labelOutputs;
		private System.Windows.Forms.Label labelHistory;
		/// <summary>
		/// TableLayoutPanel places its children in rows and columns, so moving a label or text box
		/// means changing its cell, not its Location.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label labelMetodology;
		private ZalnoTra.NeoTextBox neoTextBoxMetodology;
		private ZalnoTra.NeoTextBox neoTextBoxCode;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Label labelResources;
		private System.Windows.Forms.Label labelProviders;
		private ZalnoTra.NeoTextBox neoTextBoxResources;
		private ZalnoTra.NeoTextBox neoTextBoxProviders;		
		private ZalnoTra.NeoUltraGrid neoUltraGridParticipants;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private System.Windows.Forms.Label lblProjectTitle;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		/// <summary>
		/// Two group boxes pair a start and end date picker each: the ones named for the plan and
		/// the ones named for real dates.
		/// </summary>
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox_datePlan;
		private ZalnoTra.NeoDatePickerInfragistics neoDatePickerInfragisticsEndDate;
		private ZalnoTra.NeoDatePickerInfragistics neoDatePickerInfragisticsStarDate;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox_dateReal;
		private ZalnoTra.NeoDatePickerInfragistics neoDateEndPickerInfragisticsEndDateReal;
		private ZalnoTra.NeoDatePickerInfragistics neoDateStartPickerInfragisticsStartDateReal;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		/// <summary>
		/// The numbered labels and text boxes (label2 to label4, neoTextBox6, neoTextBox9,
		/// neoTextBox10) are used by these names as they stand.
		/// </summary>
		private System.Windows.Forms.Label label2;
		private ZalnoTra.NeoTextBox neoTextBox6;
		private ZalnoTra.NeoTextBox neoTextBox9;
		private System.Windows.Forms.Label label3;
		private ZalnoTra.NeoTextBox neoTextBox10;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private ZalnoTra.NeoTextBox neoTextBoxDescription;
        private System.Windows.Forms.Label labelDescription;
		private ZalnoTra.NeoUltraGrid neoUltraGridMonitoring;
		private System.Windows.Forms.TableLayoutPanel tableLayoutMonitoring;
		/// <summary>
		/// The progress controls: an evaluation-status list box, a progress label, an Infragistics
		/// progress bar and a standard ComboBox named for a percentage.
		/// </summary>
		private ZalnoTra.NeoListBox neoListBoxEvaluationStatus;
		private System.Windows.Forms.Label lblProgress;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
		private System.Windows.Forms.ComboBox cmbProgressPercentage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		/// <summary>
		/// The checking, history-checking and files grids are separate controls; each keeps its own
		/// rows and selection.
		/// </summary>
		private ZalnoTra.NeoUltraGrid neoUltraGridChecking;
		private ZalnoTra.NeoUltraGrid neoUltraGridHistoryChecking;
		private ZalnoTra.NeoUltraGrid neoUltraGridFiles;	
        private ZalnoTra.NeoListBox neoListBoxVisibility;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
		private ZalnoTra.NeoUltraGrid neoUltraGridIndicators;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
		private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel1;
		private ZalnoTra.NeoUltraGrid neoUltraGridOtherIndicators;
		private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelBOTTOM;
		private System.Windows.Forms.Label lblExpensesValue;
		private System.Windows.Forms.Label lblTotalExpenses;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblIncomesValue;
		private System.Windows.Forms.Label lblTotalIncomes;
		/// <summary>
		/// SaveFileDialog returns DialogResult.OK from ShowDialog only when the user confirms a
		/// file name, which is then in FileName.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveExcelDialog;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl12;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel4;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelBottomClientInd;
		/// <summary>
		/// The client-indicator grid has its own bottom layout panel and income and expense labels,
		/// separate from the set used by the other-indicator grid above.
		/// </summary>
		private ZalnoTra.NeoUltraGrid neoUltraGridClientIndicators;
		private System.Windows.Forms.Label lblIncomesClientValue;
        private System.Windows.Forms.Label lblTotalIncomesClient;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTotalExpensesClient;
        private System.Windows.Forms.Label lblExpensesClientValue;
        /// <summary>
        /// List box for a budget entry, held in the features area next to the notification text
        /// box.
        /// </summary>
        private ZalnoTra.NeoListBoxAdminItem neoListBoxAdminBudgetEntry;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxFeatures;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFeatures;
        private ZalnoTra.NeoTextBox neoTextBoxNotification;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOthersIndicators;
        private ZalnoTra.NeoUltraGrid neoUltraGridOthersIndicatorClient;
        /// <summary>
        /// DataTables held on the form; both stay null until assigned, so any read before then
        /// throws NullReferenceException.
        /// </summary>
        private DataTable _participantsTable;
        private DataTable _documentsTable;
        /// <summary>
        /// ResourceManager looks up a string by key for the current UI culture and falls back to
        /// the neutral resources when a culture has no entry; it stays null until assigned.
        /// </summary>
        private System.Resources.ResourceManager rm;

        #region Resource Strings

        #region Constantes código interno

        //Constantes SpecialTabs
        private const string TAB_FEATURES = "FEATURES";
        /// <summary>
        /// Tab codes as compile-time constants; C# inlines each value at every use, and the default
        /// string comparison is case-sensitive, so a code must match exactly. TAB_REGISTRY holds
        /// "REGISTRATION", so matches depend on that value, not on the constant's name.
        /// </summary>
        private const string TAB_RESOURCES = "RESOURCES";
        private const string TAB_DESCRIPTION = "DESCRIPTION";
        private const string TAB_METODOLOGY = "METODOLOGY";
        private const string TAB_PLANING = "PLANING";
        private const string TAB_OUTPUTS = "OUTPUTS";
        private const string TAB_REGISTRY = "REGISTRATION";
        private const string TAB_FILES = "FILES";
        private const string TAB_INDICATORS = "INDICATORS";
        private const string TAB_OTHER_INDICATORS = "OTHERINDICATORS";
        private const string TAB_CLIENT_INDICATORS = "CLIENTINDICATORS";

        //Constantes códigos Componente Memoria grid documentos
        private const string TAB_IS_UNLOADED = "Unloaded";
        /// <summary>
        /// Two marker values, "Unloaded" and "Loaded", as a pair of states; as constants they
        /// cannot change at runtime.
        /// </summary>
        private const string TAB_IS_LOADED = "Loaded";

        //Constantes grid participantes
        private const string NEW = "New";
        /// <summary>
        /// Marker values "New" and "Edit" kept apart from the tab codes; "New" and "NEW" would not
        /// compare equal under the default ordinal comparison.
        /// </summary>
        private const string EDIT = "Edit";

        #endregion

        #region Constantes textos etiquetas

        #region Pestañas

        /// <summary>
        /// The label texts are plain instance strings, neither const nor readonly, so they can be
        /// assigned at runtime; each is null until assigned.
        /// </summary>
        private string ProjectForm_General_lbl_neoListBoxCenter;
        private string ProjectForm_General_lbl_neoTextBoxAcronim;
        private string ProjectForm_General_lbl_neoTextBoxName;
        private string ProjectForm_General_lbl_neoTextBoxCode;
        private string ProjectForm_General_lbl_neoListBoxVisibility;
        private string ProjectForm_Features_Title;
        private string ProjectForm_Features_lbl_labelObjetives;
        private string ProjectForm_Features_lbl_lblEndDate;
        private string ProjectForm_Features_lbl_lblFinancialType;
        private string ProjectForm_Features_lbl_lblIniciativeType;
        private string ProjectForm_Features_lbl_lblScopeType;
        private string ProjectForm_Features_lbl_lblStartDate;
        private string ProjectForm_Features_lbl_lblTypeProject;
        private string ProjectForm_Features_lbl_NotificactionType;
        private string ProjectForm_Features_lbl_ParticipationType;
        private string ProjectForm_Features_lbl_lblStartRealDate;
        private string ProjectForm_Features_lbl_lblEndRealDate;
        private string ProjectForm_Features_lbl_lblEndPlanningDate;
        private string ProjectForm_Features_lbl_lblStartPlanningDate;
        private string ProjectForm_Features_lbl_lblBudgetEntry;
        private string ProjectForm_Features_lbl_lblNotificationInfo;
        private string ProjectForm_Resources_Title;
        private string ProjectForm_Resources_lbl_Participant;
        private string ProjectForm_Resources_btnAdd;
        private string ProjectForm_Resources_btnNew;
        private string ProjectForm_Resources_btnRemove;
        private string ProjectForm_Resources_btnAdd_ToolTip;
        private string ProjectForm_Resources_btnNew_ToolTip;
        private string ProjectForm_Resources_btnRemove_ToolTip;
        private string ProjectForm_Resources_lblResources;
        private string ProjectForm_Resources_lblProvider;
        private string ProjectForm_Resources_UltraGroupBox4;
        private string ProjectForm_Description_lbl_lblDescription;
        private string ProjectForm_Description_Title;
        private string ProjectForm_Metodology_lbl_lblMetodology;
        private string ProjectForm_Metodology_Title;
        private string ProjectForm_Description_lbl_lblHistory;
        private string ProjectForm_Description_lbl_lblOutputs;
        private string ProjectForm_Outputs_Title;
        private string ProjectForm_Outputs_TitleOnlyOutputs;
        private string ProjectForm_Outputs_TitleOnlyHistory;
        private string ProjectForm_lbl_UltraGroupBox2;
        private string ProjectForm_lbl_UltraGroupBox3;
        private string ProjectForm_lbl_UltraGroupBox1;
        private string ProjectForm_ultraToolbarsManager1_btnSave;
        private string ProjectForm_ultraToolbarsManager1_btnSave_ToolTip;
        private string ProjectForm_ultraToolbarsManager1_btnReport;
        private string ProjectForm_ultraToolbarsManager1_btnReport_ToolTip;
        private string ProjectForm_Planing_Title;
        private string ProjectForm_Planing_ultraGroupBox_dateReal;
        private string ProjectForm_Planing_lbl_lblDuration;

        #endregion

        #region MessageBox

        /// <summary>
        /// Message texts for dialogs, declared like the label texts: mutable and null until
        /// assigned.
        /// </summary>
        private string ProjectForm_msg_DataSave;
        private string ProjectForm_msg_QuestionSaveData;
        private string ProjectForm_msg_DataObligatory;
        private string ProjectForm_msg_SaveChangesMessageClose;
        private string ProjectForm_msg_NewCodeReallyExist;
        private string ProjectForm_msg_ParticipanHasActionsAndEfforts;
        private string ProjectForm_msg_ErrorSavaData;
        private string ProjectForm_msg_NotExistRelationBetweenDates;
        private string ProjectForm_msg_ErrorLoadData;
        private string ProjectForm_msg_msgParentProjectNotExists;
        private string ProjectForm_msg_NoDataGridSelected;
        private string ProjectForm_str_strErrorOpeningFile;
        private string ProjectForm_msg_BeforeWorkItemCreateProject;
        private string ProjectForm_msg_DeleteParticipantNotAsigned;
        private string ProjectForm_msg_AccessTaskNextLevel;
        private string ProjectForm_str_requieredFieldResponsible;
        private string ProjectForm_msg_ParticipanIsResponsible;
        private string ProjectForm_msg_DeleteParticipantWithTask;
        private string ProjectForm_str_SendMailAddingCollaborator;
        private string ProjectForm_str_SendMailDeleteCollaborator;
        private string ProjectForm_msg_DeleteResponsibleTask;
        private string ProjectForm_msg_AskContinued;
        private string ProjectForm_str_RequieredFiledIndicatorTrend;
        private string ProjectForm_str_InformParticipantsNewRelation;
        private string ProjectForm_str_strAsignedNewResponsibleTaskTop;

        #endregion

        #region Datagrids

        /// <summary>
        /// Column headers and combo texts for grids; the three privilege strings cover read, write
        /// and no privilege.
        /// </summary>
        private string ProjectForm_Grids_columnFlag;
        private string ProjectForm_Grids_columnEmployeeID;
        private string ProjectForm_uGrid_confirmDeleteMessage;
        private string ProjectForm_Combo_Privilege_Read;
        private string ProjectForm_Combo_Privilege_Write;
        private string ProjectForm_Combo_NoPrivilege;

        /// <summary>
        /// grid de estado
        /// </summary>
        private string ProjectForm_GridMonitoring_column_DATE;
        /// <summary>
        /// Further headers for the monitoring grid, its delete confirmation, Excel-export prompts
        /// and the progress and status labels.
        /// </summary>
        private string ProjectForm_GridMonitoring_column_EMPLOYEE;
        private string ProjectForm_GridMonitoring_column_INFO;
        private string ProjectForm_GridMonitoring_column_PROGRESS;
        private string ProjectForm_GridMonitoring_strSureToDelete;
        private string ProjectForm_uGrid_confirmOpenExcelFile;
        private string ProjectForm_strErrorExportToExcel;
        private string ProjectForm_neoUltraGridMonitoring_Header;
        private string ProjectForm_lbl_lblProgress;
        private string ProjectForm_lbl_lblStatus;

        /// <summary>
        /// Four texts, one for each evaluation state named here: meet, no meet, no possible meet
        /// and not rated.
        /// </summary>
        private string ProjectForm_str_EvaluateStateMEET;
        private string ProjectForm_str_EvaluateStateNO_MEET;
        private string ProjectForm_str_EvaluateStateNO_POSIBLE_MEET;
        private string ProjectForm_str_EvaluateStateNO_RATED;

        /// <summary>
        /// Grid de Control
        /// </summary>        
        private string ProjectForm_Registration_Title;
        /// <summary>
        /// Headers and column titles for the checking grid and the history-checking grid, plus the
        /// report button text and tooltip.
        /// </summary>
        private string ProjectForm_neoUltraGridChecking_Header;
        private string ProjectForm_neoUltraGridHistoryChecking_Header;
        private string ProjectForm_GridChecking_column_TYPE;
        private string ProjectForm_GridChecking_column_DATE;
        private string ProjectForm_GridChecking_column_RESULT;
        private string ProjectForm_GridChecking_column_RESPONSIBLE;
        private string ProjectForm_GridChecking_column_OBSERVATION;
        private string ProjectForm_GridHistoryChecking_column_INIT_DATE;
        private string ProjectForm_GridHistoryChecking_column_END_DATE;
        private string ProjectForm_GridHistoryChecking_column_TYPE;
        private string ProjectForm_GridHistoryChecking_column_PREVIOUS_VALUE;
        private string ProjectForm_GridHistoryChecking_column_NEXT_VALUE;
        private string ProjectForm_GridHistoryChecking_column_EMPLOYEE;
        private string ProjectForm_GridChecking_column_REPORT;
        private string ProjectForm_GridChecking_btnReport;
        private string ProjectForm_GridChecking_btnReport_ToolTip;

        /// <summary>
        /// One text for each change type named for the history-checking grid, from actual duration
        /// through type; each is a separate field, so adding a type means adding a field.
        /// </summary>
        private string ProjectForm_GridHistoryChecking_TypeActualDuration;
        private string ProjectForm_GridHistoryChecking_TypeActualEnd;
        private string ProjectForm_GridHistoryChecking_TypeActualStart;
        private string ProjectForm_GridHistoryChecking_TypeAddedTask;
        private string ProjectForm_GridHistoryChecking_TypeArea;
        private string ProjectForm_GridHistoryChecking_TypeBudgetEntry;
        private string ProjectForm_GridHistoryChecking_TypeCode;
        private string ProjectForm_GridHistoryChecking_TypeCollaborators;
        private string ProjectForm_GridHistoryChecking_TypeCreationDate;
        private string ProjectForm_GridHistoryChecking_TypeDeadline;
        private string ProjectForm_GridHistoryChecking_TypeEvaluationState;
        private string ProjectForm_GridHistoryChecking_TypeExecutionMeasureUnit;
        private string ProjectForm_GridHistoryChecking_TypeExecutionTime;
        private string ProjectForm_GridHistoryChecking_TypeFirstPlannedEnd;
        private string ProjectForm_GridHistoryChecking_TypeFirstPlannedStart;
        private string ProjectForm_GridHistoryChecking_TypeLastUpdate;
        private string ProjectForm_GridHistoryChecking_TypeName;
        private string ProjectForm_GridHistoryChecking_TypeNotes;
        private string ProjectForm_GridHistoryChecking_TypeParent;
        private string ProjectForm_GridHistoryChecking_TypePlannedDuration;
        private string ProjectForm_GridHistoryChecking_TypePlannedEnd;
        private string ProjectForm_GridHistoryChecking_TypePlannedStart;
        private string ProjectForm_GridHistoryChecking_TypePostmortemAnalysis;
        private string ProjectForm_GridHistoryChecking_TypePrivate;
        private string ProjectForm_GridHistoryChecking_TypeProgress;
        private string ProjectForm_GridHistoryChecking_TypePurpose;
        private string ProjectForm_GridHistoryChecking_TypeRemovedTask;
        private string ProjectForm_GridHistoryChecking_TypeResponsible;
        private string ProjectForm_GridHistoryChecking_TypeState;
        private string ProjectForm_GridHistoryChecking_TypeType;

        /// <summary>
        /// grid de documentos 
        /// </summary>
        private string ProjectForm_Files_Title;
        /// <summary>
        /// Column titles for the files grid, with separate private and public texts for the
        /// visibility column.
        /// </summary>
        private string ProjectForm_GridFiles_column_DATE;
        private string ProjectForm_GridFiles_column_DESCRIPTION;
        private string ProjectForm_GridFiles_column_NAME;
        private string ProjectForm_GridFiles_column_SIZE;
        private string ProjectForm_GridFiles_column_TASKCODE;
        private string ProjectForm_GridFiles_column_TASKNAME;
        private string ProjectForm_GridFiles_column_TYPE;
        private string ProjectForm_GridFiles_column_VISIBILITY;
        private string ProjectForm_GridFiles_column_EMPLOYEE_UPDATE;
        private string ProjectForm_str_Private;
        private string ProjectForm_str_Public;
        private string ProjectForm_neoUltraGridFiles_Header;

        /// <summary>
        /// grid de Participantes del proyecto
        /// </summary>
        private string ProjectForm_GridParticipant_column_NAME;
        /// <summary>
        /// Column titles for the participants grid, from name through cost per hour.
        /// </summary>
        private string ProjectForm_GridParticipant_column_ROLE;
        private string ProjectForm_GridParticipant_column_RESPONSIBLE;
        private string ProjectForm_GridParticipant_column_PRIVILEGE;
        private string ProjectForm_GridParticipant_column_ANTICIPATEHOUR;
        private string ProjectForm_GridParticipant_column_NUMBERTAKS;
        private string ProjectForm_GridParticipant_column_INVESTHOUR;
        private string ProjectForm_GridParticipant_column_NOTES;
        private string ProjectForm_GridParticipant_column_ASIGNEDTASK;
        private string ProjectForm_GridParticipant_column_TOTALHOUR;
        private string ProjectForm_GridParticipant_column_COSTPERHOUR;

        /// <summary>
        /// mensajes de campos obligatorios
        /// </summary>
        private string ProjectForm_str_RequieredFieldAcronim;
        /// <summary>
        /// Required-field messages and indicator-grid titles; each is null until assigned, like the
        /// other resource strings.
        /// </summary>
        private string ProjectForm_str_RequieredFiledTitle;
        private string ProjectForm_str_RequieredFieldTarget;
        private string ProjectForm_str_RequieredFieldCenter;
        private string ProjectForm_str_RequieredFieldDateStart;
        private string ProjectForm_str_RequieredFieldDateEnd;
        private string ProjectForm_neoUltraGridIndicators_Header;
        private string ProjectForm_Indicators_Title;
        private string ProjectForm_GridIndicators_column_ReferenceIndicatorName;
        private string ProjectForm_GridIndicators_column_IndicatorName;
        private string ProjectForm_GridIndicators_column_CurrentValue;
        private string ProjectForm_GridIndicators_column_NextTarget;
        private string ProjectForm_GridIndicators_column_LastTarget;
        private string ProjectForm_GridIndicators_column_LastUpdate;

        /// <summary>
        /// pestaña Otros Indicadores
        /// </summary>
        private string ProjectForm_OtherIndicators_Title;

        /// <summary>
        /// Indicator, trend, report and copy texts; the trend strings cover increasing, decreasing
        /// and stable.
        /// </summary>
        private string ProjectForm_msg_BeforeIndicatorCreateProject;
        private string ProjectForm_lbl_lblTotalExpenses;
        private string ProjectForm_lbl_lblTotalIncomes;
        private string ProjectForm_GridIndicators_column_NextTargetDate;
        private string ProjectForm_GridIndicators_column_LastTargetDate;
        private string ProjectForm_GridIndicators_column_Trend;
        private string ProjectForm_GridIndicators_column_Remarks;
        private string ProjectForm_str_strIndicatorToDelete;
        private string ProjectForm_str_strFillReferenceIndicatorAndName;
        private string ProjectForm_str_strIndicatorAlreadyExists;
        private string ProjectForm_ClientIndicators_Title;
        private string ProjectForm_str_strIndicatorToClient;
        private string ProjectForm_msg_ClientIndicatorAlreadyExistsUpdate;
        private string ProjectForm_msg_FillTargetAndObjectiveToCopyIndicator;
        private string ProjectForm_Trend_Increasing;
        private string ProjectForm_Trend_Decreasing;
        private string ProjectForm_Trend_Stable;
        private string ProjectForm_str_strFixedOtherIndicator;
        private string ProjectForm_str_strFixedIndicatorDeleteNotAllowed;
        private string ProjectForm_OtherIndicators_TabTitle;
        private string ProjectForm_ClientIndicators_TabTitle;
        private string ProjectForm_neoUltraGridIndicators_ButtonViewTooltip;
        private string ProjectForm_str_strSaveIndicatorBeforeEditing;
        private string ProjectForm_OtherIndicatorsClient_Title;
        private string ProjectForm_str_RequieredFiledIndicatorTrendClient;        
        private string ProjectForm_report_ConfirmOpenReportFile;
        private string ProjectForm_strErrorGenerateReport;
        private string ProjectForm_CopyBackAproving;
        private string ProjectForm_CopyBackPlanning;
        private string ProjectForm_CopyBackDetailChanges;
        private string ProjectForm_str_ErrorLoadCopy;
        /// <summary>
        /// Texts for each checking-grid state named here, from approving through rejected.
        /// </summary>
        private string ProjectForm_GridChecking_state_Aproving;

        private string ProjectForm_GridChecking_state_AprovingDean;
        private string ProjectForm_GridChecking_state_Closing;
        private string ProjectForm_GridChecking_state_ClosingRevision;
        private string ProjectForm_GridChecking_state_DetailChanges;
        private string ProjectForm_GridChecking_state_Execution;
        private string ProjectForm_GridChecking_state_Historic;
        private string ProjectForm_GridChecking_state_Planning;
        private string ProjectForm_GridChecking_state_PlanningRevision;
        private string ProjectForm_GridChecking_state_PlanningRevisionDirector;
        private string ProjectForm_GridChecking_state_PlanningRevisionOffice;
        private string ProjectForm_GridChecking_state_Rejected;

        #endregion

        #endregion

        #endregion //Resource Strings

        /// <summary>
        /// Nullable parent id: it starts with HasValue false, so "no parent" can be told apart from
        /// any assigned number, including 0.
        /// </summary>
        private int? _parentID;
        /// <summary>
        /// A char state that defaults to '\0' until assigned.
        /// </summary>
        private char _state;
        /// <summary>
        /// The domain objects held by the form; both are null until assigned.
        /// </summary>
        private Prj_ActionPlanItem _proj;
        private Prj_ActionPlanAction _actionProj;
        /// <summary>
        /// String field for a task list; null, not empty, until assigned.
        /// </summary>
        private string _listTask;

        /// <summary>
        /// Despite its upper-case name, TAG_STATE is a mutable instance field, not a constant, and
        /// starts null.
        /// </summary>
        private string TAG_STATE;
        
        /// <summary>
        /// Set-once style flag; as a bool it starts false.
        /// </summary>
        private bool _somethingSaved;

        /// <summary>
        /// Flags in pairs for each area, one named for setting data and one for modification, plus
        /// a form-wide modified flag; all start false.
        /// </summary>
        private bool _settingHeaderInfoData;
        private bool _headerInfoModified;
        private bool _projectFormModified;

        private bool _settingFeaturesInfoData;
        private bool _featuresInfoTabModified;

        private bool _settingResourcesInfoData;
        private bool _resourcesInfoTabModified;

        private bool _settingPlaningInfoData;
        private bool _planingInfoTabModified;

        private bool _settingOutputsInfoData;
        private bool _OutputsTabModified;

        private bool _settingDescriptionInfoData;
        private bool _DescriptionTabModified;

        private bool _settingMetodologyInfoData;
        private bool _MetodologyTabModified;

        /// <summary>
        /// Flag for closing without saving; starts false.
        /// </summary>
        private bool _closeWithoutSave;

        /// <summary>
        /// _settingCheckingInfoData and _settingCheckingData (below) are separate fields; setting
        /// one leaves the other unchanged, so code must use the intended name.
        /// </summary>
        private bool _settingCheckingInfoData;

        private bool _settingFilesData;
        private bool _filesInfoTabModified;

        private bool _settingCheckingData;

        /// <summary>
        /// Error flag, checking-modified flag and a deleted-participant counter; the counter is an
        /// int starting at 0.
        /// </summary>
        private bool _errorCatch;
        private bool _checkingTabModified;
        private int _participantDeleted;

        /// <summary>
        /// Each indicator area has its own setting and modified flags; the client area adds a flag
        /// named for showing its tab.
        /// </summary>
        private bool _settingIndicatorsData;        
        private bool _indicatorsTabModified;

        private bool _settingOtherIndicatorsData;        
        private bool _otherIndicatorsTabModified;

        private bool _settingClientIndicatorsData;
        private bool _clientIndicatorsTabModified;
        private bool _showClientIndicatorsTab;

        /// <summary>
        /// Show flags all start false, so each matching option counts as off until assigned true.
        /// </summary>
        private bool _showPrjEvaluationState;
        private bool _ShowResources;
        private bool _ShowSupplier;
        private bool _ShowOutputs;
        private bool _ShowAntecedents;
        private bool _ShowMetodology;
        private bool _ShowColRol;
        private bool _ShowColPrivilege;
        private bool _PrivilegeInTask;
        private bool _ShowColCostPerHour;
        private bool _ShowFeatures;
        private bool _ShowTitle;        
        private bool _ShowObjectives;

        /// <summary>
        /// Three separate copy-state flags named 2, 1 and Z, each false until assigned.
        /// </summary>
        private bool _CopyState2;
        private bool _CopyState1;
        private bool _CopyStateZ;

        /// <summary>
        /// Flag for showing notification info; starts false.
        /// </summary>
        private bool _ShowNotificationInfo;        

        /// <summary>
        /// Flags for a closed project and for closing dependent tasks; both false by default.
        /// </summary>
        private bool _projectClosed;
        private bool _closeDependTask;

        /// <summary>
        /// Flag for complex client indicators; false until assigned.
        /// </summary>
        private bool _ShowComplexClientIndicators;

        /// <summary>
        /// Unlike _parentID, the responsible id is a plain int, so its default 0 cannot be told
        /// apart from an assigned 0.
        /// </summary>
        private int _responsibleID;
        /// <summary>
        /// Tree-node list and budget-entry list; both null until assigned, so callers must create
        /// them before adding items.
        /// </summary>
        private List<UltraTreeNode> _nodes;
        /// <summary>
        /// Flag for adding and deleting in budgets; false until assigned.
        /// </summary>
        private bool _allowAddAndDeleteInBudgets;
        private List<Gen_AdministrationItem> _budgetEntryList;

		#region Constructor, Clean up, Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when Dispose() is called directly and false when it runs from a
			// finalizer; managed objects such as the container are released only in the true case.
			if( disposing )
			{
				// components is null when no component was ever added to a container, and calling
				// Dispose on null would throw NullReferenceException.
				if(components != null)
					components.Dispose();
			}
			// Called outside the if so the base Form cleanup runs in both cases, whatever
			// disposing is.
			base.Dispose( disposing );
		}        
		
        #endregion


    }
}
