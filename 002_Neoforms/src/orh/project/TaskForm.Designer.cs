namespace Neo.forms.orh.project
{
    public partial class TaskForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel TaskForm_Fill_Panel;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHEADER;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TaskForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TaskForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TaskForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TaskForm_Toolbars_Dock_Area_Bottom;
        private ZalnoTra.NeoTextBox tbTitle;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMAIN;
        private System.Windows.Forms.Label lblDescription;
        private ZalnoTra.NeoTextBox tbDescription;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxMonitoring;
        private ZalnoTra.NeoDatePickerInfragistics datePickerRealEnd;
        private ZalnoTra.NeoDatePickerInfragistics datePickerRealStart;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxPlanification;
        private ZalnoTra.NeoDatePickerInfragistics datePickerPlanificationEnd;
        private ZalnoTra.NeoDatePickerInfragistics datePickerPlanificationStart;
        private ZalnoTra.NeoUltraGrid neoUltraGridMonitoring;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private ZalnoTra.NeoUltraGrid neoUltraGridFiles;
        private System.Windows.Forms.Label lblProgress;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
        private ZalnoTra.NeoListBox neoListBoxEvaluationStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ComboBox cmbProgressPercentage;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.Label lblCodeValue;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private ZalnoTra.NeoUltraGrid neoUltraGridParticipants;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private ZalnoTra.NeoUltraGrid neoUltraGridHistoryChecking;
        private System.Windows.Forms.Label lblProjectNameValue;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;

        private System.Nullable<int> _taskID;
        private System.Nullable<int> _parentID;
        private bool _AddOrUpdates;
        private bool _taskFormModified;
        private bool _tabPlanificationModified;
        private bool _tabFilesModified;
        private bool _tabDescriptionModified;
        private bool _tabParticipantsModified;
        private bool _loadingData;
        private bool _settingParticipantsData;
        private bool _settingGridMonitoringData;
        private bool _settingFilesData;
        private bool _settingCheckingInfoData;
        private bool _tabRegistrationModified;
        private bool _settingPlanificationDates;
        private bool _settingRealDates;
        private string _listTask;
        private string _rolOrigin;
        private bool _ShowColPermission;
        private bool _AssingPrivileges;
        private bool _ShowColCostPerHour;
        private integradbaccess.Domain.Prj_ActionPlanItem _task;
        private System.Data.DataTable _codeList;
        private System.Data.DataTable _proyTable;
        private System.Collections.Generic.List<Infragistics.Win.UltraWinTree.UltraTreeNode> _nodes;
        private System.Resources.ResourceManager rm;

        private string TaskForm_btn_btnSave;
        private string TaskForm_btn_btnSave_Tooltip;
        private string TaskForm_lbl_lblHeader;
        private string TaskForm_lbl_lblCode;
        private string TaskForm_lbl_lblTitle;
        private string TaskForm_lbl_lblDescription;
        private string TaskForm_lbl_lblTabDescription;
        private string TaskForm_lbl_lblTabPlanification;
        private string TaskForm_lbl_lblTabFiles;
        private string TaskForm_lbl_lblPlanificationStart;
        private string TaskForm_lbl_lblPlanificationEnd;
        private string TaskForm_lbl_lblRealStart;
        private string TaskForm_lbl_lblRealEnd;
        private string TaskForm_lbl_lblGroupBoxPlanification;
        private string TaskForm_lbl_lblGroupBoxMonitoring;
        private string TaskForm_neoUltraGridIndicators_Header;
        private string TaskForm_lbl_lblProgress;
        private string TaskForm_lbl_lblStatus;
        private string TaskForm_lbl_lblTabParticipant;
        private string TaskForm_str_strMustFillTaskName;
        private string TaskForm_str_strError;
        private string TaskForm_str_strSureToSaveChanges;
        private string TaskForm_str_EvaluateStateNO_RATED;
        private string TaskForm_str_EvaluateStateMEET;
        private string TaskForm_str_EvaluateStateNO_POSIBLE_MEET;
        private string TaskForm_str_EvaluateStateNO_MEET;
        private string TaskForm_GridMonitoring_column_DATE;
        private string TaskForm_GridMonitoring_column_EMPLOYEE;
        private string TaskForm_GridMonitoring_column_PROGRESS;
        private string TaskForm_GridMonitoring_column_INFO;
        private string TaskForm_GridMonitoring_strSureToDelete;
        private string TaskForm_uGrid_confirmOpenExcelFile;
        private string TaskForm_strErrorExportToExcel;
        private string TaskForm_str_strSaveOK;
        private string TaskForm_str_strSameCodeTaskExists;
        private string TaskForm_str_strParentTaskNotExists;
        private string TaskForm_GridFiles_column_NAME;
        private string TaskForm_GridFiles_column_DESCRIPTION;
        private string TaskForm_GridFiles_column_SIZE;
        private string TaskForm_GridFiles_column_DATE;
        private string TaskForm_GridFiles_column_VISIBILITY;
        private string TaskForm_GridFiles_column_TYPE;
        private string TaskForm_GridFiles_column_TASKCODE;
        private string TaskForm_GridFiles_column_TASKNAME;
        private string TaskForm_uGrid_strSureToDelete;
        private string TaskForm_str_Public;
        private string TaskForm_str_Private;
        private string TaskForm_str_strErrorOpeningFile;
        private string TaskForm_str_strErrorSaveData;
        private string TaskForm_msg_ParticipanHasActionsAndEfforts;
        private string TaskForm_msg_NotExistRelationBetweenDates;
        private string TaskForm_GridDeleteParticipant;
        private string TaskForm_str_strNoDataGridSelected;
        private string TaskForm_lbl_lblVisibility;
        private string TaskForm_GridChecking_column_DATE;
        private string TaskForm_GridChecking_column_OBSERVATION;
        private string TaskForm_GridChecking_column_RESPONSIBLE;
        private string TaskForm_GridChecking_column_RESULT;
        private string TaskForm_GridChecking_column_TYPE;
        private string TaskForm_GridHistoryChecking_column_EMPLOYEE;
        private string TaskForm_GridHistoryChecking_column_END_DATE;
        private string TaskForm_GridHistoryChecking_column_INIT_DATE;
        private string TaskForm_GridHistoryChecking_column_NEXT_VALUE;
        private string TaskForm_GridHistoryChecking_column_PREVIOUS_VALUE;
        private string TaskForm_GridHistoryChecking_column_TYPE;
        private string TaskForm_lbl_lblTabRegistration;
        private string TaskForm_lbl_lblGridChecking;
        private string TaskForm_lbl_lblGridHistoryChecking;
        private string TaskForm_GridFiles_column_EMPLOYEE_UPDATE;
        private string TaskForm_GridHistoryChecking_TypeActualDuration;
        private string TaskForm_GridHistoryChecking_TypeActualEnd;
        private string TaskForm_GridHistoryChecking_TypeActualStart;
        private string TaskForm_GridHistoryChecking_TypeAddedTask;
        private string TaskForm_GridHistoryChecking_TypeArea;
        private string TaskForm_GridHistoryChecking_TypeBudgetEntry;
        private string TaskForm_GridHistoryChecking_TypeCode;
        private string TaskForm_GridHistoryChecking_TypeCollaborators;
        private string TaskForm_GridHistoryChecking_TypeCreationDate;
        private string TaskForm_GridHistoryChecking_TypeDeadline;
        private string TaskForm_GridHistoryChecking_TypeEvaluationState;
        private string TaskForm_GridHistoryChecking_TypeExecutionMeasureUnit;
        private string TaskForm_GridHistoryChecking_TypeExecutionTime;
        private string TaskForm_GridHistoryChecking_TypeFirstPlannedEnd;
        private string TaskForm_GridHistoryChecking_TypeFirstPlannedStart;
        private string TaskForm_GridHistoryChecking_TypeLastUpdate;
        private string TaskForm_GridHistoryChecking_TypeName;
        private string TaskForm_GridHistoryChecking_TypeNotes;
        private string TaskForm_GridHistoryChecking_TypeParent;
        private string TaskForm_GridHistoryChecking_TypePlannedDuration;
        private string TaskForm_GridHistoryChecking_TypePlannedEnd;
        private string TaskForm_GridHistoryChecking_TypePlannedStart;
        private string TaskForm_GridHistoryChecking_TypePostmortemAnalysis;
        private string TaskForm_GridHistoryChecking_TypePrivate;
        private string TaskForm_GridHistoryChecking_TypeProgress;
        private string TaskForm_GridHistoryChecking_TypePurpose;
        private string TaskForm_GridHistoryChecking_TypeRemovedTask;
        private string TaskForm_GridHistoryChecking_TypeResponsible;
        private string TaskForm_GridHistoryChecking_TypeState;
        private string TaskForm_GridHistoryChecking_TypeType;
        private string TaskForm_GridHistoryChecking_TypeActivedTask;
        private string TaskForm_GridHistoryChecking_TypeCancededTask;
        private string TaskForm_GridParticipant_column_ANTICIPATEHOUR;
        private string TaskForm_GridParticipant_column_ASIGNEDTASK;
        private string TaskForm_GridParticipant_column_INVESTHOUR;
        private string TaskForm_GridParticipant_column_NAME;
        private string TaskForm_GridParticipant_column_NOTES;
        private string TaskForm_GridParticipant_column_NUMBERTAKS;
        private string TaskForm_GridParticipant_column_PRIVILEGE;
        private string TaskForm_GridParticipant_column_RESPONSIBLE;
        private string TaskForm_GridParticipant_column_ROLE;
        private string TaskForm_str_strOperationTaskNextLevel;
        private string TaskForm_msg_BeforeWorkItemCreateProject;
        private string TaskForm_GridParticipant_column_TOTALHOUR;
        private string TaskForm_Combo_Privilege_Read;
        private string TaskForm_Combo_Privilege_Write;
        private string TaskForm_Combo_NoPrivilege;
        private string TaskForm_str_requieredFieldName;
        private string TaskForm_str_requieredFieldDateStart;
        private string TaskForm_str_requieredFieldDateEnd;
        private string TaskForm_str_requieredFieldResponsible;
        private string TaskForm_Grids_ColumnFlag;
        private string TaskForm_Grids_ColumnIDEmployee;
        private string TaskForm_cmbVisibilityToolTip;
        private string TaskForm_msg_ParticipantIsResponsible;
        private string TaskForm_str_SendMailAddingCollaborator;
        private string TaskForm_str_SendMailDeleteCollaborator;
        private string TaskForm_neoUltraGridFiles_Header;
        private string TaskForm_neoUltraGridParticipants_Header;
        private string TaskForm_lbl_lblProjectName;
        private string TaskForm_str_InformParticipantsNewRelation;
        private string TaskForm_str_DeleteResponsibleTask;
        private string TaskForm_str_AskContinued;
        private string TaskForm_str_strAsignedNewResponsibleTaskTop;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tbDescription = new ZalnoTra.NeoTextBox();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ultraGroupBoxPlanification = new Infragistics.Win.Misc.UltraGroupBox();
            this.datePickerPlanificationStart = new ZalnoTra.NeoDatePickerInfragistics();
            this.datePickerPlanificationEnd = new ZalnoTra.NeoDatePickerInfragistics();
            this.ultraGroupBoxMonitoring = new Infragistics.Win.Misc.UltraGroupBox();
            this.datePickerRealStart = new ZalnoTra.NeoDatePickerInfragistics();
            this.datePickerRealEnd = new ZalnoTra.NeoDatePickerInfragistics();
            this.lblProgress = new System.Windows.Forms.Label();
            this.cmbProgressPercentage = new System.Windows.Forms.ComboBox();
            this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.neoListBoxEvaluationStatus = new ZalnoTra.NeoListBox();
            this.neoUltraGridMonitoring = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridFiles = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridParticipants = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.neoUltraGridHistoryChecking = new ZalnoTra.NeoUltraGrid();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.TaskForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.tableLayoutPanelMAIN = new System.Windows.Forms.TableLayoutPanel();
            this.ultraGroupBoxHEADER = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblCodeValue = new System.Windows.Forms.Label();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.lblProjectNameValue = new System.Windows.Forms.Label();
            this.tbTitle = new ZalnoTra.NeoTextBox();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._TaskForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TaskForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TaskForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TaskForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraTabPageControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.TaskForm_Fill_Panel.SuspendLayout();
            this.tableLayoutPanelMAIN.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.ultraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.tableLayoutPanel1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(685, 322);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblDescription, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbDescription, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(685, 322);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(10, 10);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 0;
            // 
            // tbDescription
            // 
            this.tbDescription.BackColor = System.Drawing.Color.Transparent;
            this.tbDescription.ContentColor = System.Drawing.Color.White;
            this.tbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDescription.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbDescription.HorizontalMultilineLayout = true;
            this.tbDescription.IsRequired = false;
            this.tbDescription.Label = "";
            this.tbDescription.LabelWidth = 0;
            this.tbDescription.Margin = new System.Windows.Forms.Padding(10);
            this.tbDescription.MaxLength = 32767;
            this.tbDescription.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.PasswordBox = false;
            this.tbDescription.ReadOnly = false;
            this.tbDescription.TabIndex = 1;
            this.tbDescription.Changed += new System.EventHandler(this.tbDescription_Changed);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.tableLayoutPanel2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(685, 322);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ultraGroupBoxPlanification, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ultraGroupBoxMonitoring, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.neoUltraGridMonitoring, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(685, 322);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // ultraGroupBoxPlanification
            // 
            this.ultraGroupBoxPlanification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBoxPlanification.Controls.Add(this.datePickerPlanificationStart);
            this.ultraGroupBoxPlanification.Controls.Add(this.datePickerPlanificationEnd);
            this.ultraGroupBoxPlanification.Location = new System.Drawing.Point(10, 10);
            this.ultraGroupBoxPlanification.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ultraGroupBoxPlanification.Name = "ultraGroupBoxPlanification";
            this.ultraGroupBoxPlanification.Size = new System.Drawing.Size(665, 55);
            this.ultraGroupBoxPlanification.TabIndex = 0;
            this.ultraGroupBoxPlanification.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // datePickerPlanificationStart
            // 
            this.datePickerPlanificationStart.BackColor = System.Drawing.Color.Transparent;
            this.datePickerPlanificationStart.ContentColor = System.Drawing.Color.White;
            this.datePickerPlanificationStart.Font = new System.Drawing.Font("Tahoma", 8F);
            this.datePickerPlanificationStart.LabelWidth = 100;
            this.datePickerPlanificationStart.Location = new System.Drawing.Point(10, 22);
            this.datePickerPlanificationStart.Name = "datePickerPlanificationStart";
            this.datePickerPlanificationStart.Size = new System.Drawing.Size(220, 23);
            this.datePickerPlanificationStart.TabIndex = 0;
            this.datePickerPlanificationStart.ValueChanged += new System.EventHandler(this.datePickerPlanificationDates_ValueChanged);
            // 
            // datePickerPlanificationEnd
            // 
            this.datePickerPlanificationEnd.BackColor = System.Drawing.Color.Transparent;
            this.datePickerPlanificationEnd.ContentColor = System.Drawing.Color.White;
            this.datePickerPlanificationEnd.Font = new System.Drawing.Font("Tahoma", 8F);
            this.datePickerPlanificationEnd.LabelWidth = 100;
            this.datePickerPlanificationEnd.Location = new System.Drawing.Point(250, 22);
            this.datePickerPlanificationEnd.Name = "datePickerPlanificationEnd";
            this.datePickerPlanificationEnd.Size = new System.Drawing.Size(220, 23);
            this.datePickerPlanificationEnd.TabIndex = 1;
            this.datePickerPlanificationEnd.ValueChanged += new System.EventHandler(this.datePickerPlanificationDates_ValueChanged);
            // 
            // ultraGroupBoxMonitoring
            // 
            this.ultraGroupBoxMonitoring.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBoxMonitoring.Controls.Add(this.datePickerRealStart);
            this.ultraGroupBoxMonitoring.Controls.Add(this.datePickerRealEnd);
            this.ultraGroupBoxMonitoring.Controls.Add(this.lblProgress);
            this.ultraGroupBoxMonitoring.Controls.Add(this.cmbProgressPercentage);
            this.ultraGroupBoxMonitoring.Controls.Add(this.ultraProgressBar1);
            this.ultraGroupBoxMonitoring.Controls.Add(this.neoListBoxEvaluationStatus);
            this.ultraGroupBoxMonitoring.Location = new System.Drawing.Point(10, 75);
            this.ultraGroupBoxMonitoring.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ultraGroupBoxMonitoring.Name = "ultraGroupBoxMonitoring";
            this.ultraGroupBoxMonitoring.Size = new System.Drawing.Size(665, 85);
            this.ultraGroupBoxMonitoring.TabIndex = 1;
            this.ultraGroupBoxMonitoring.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // datePickerRealStart
            // 
            this.datePickerRealStart.BackColor = System.Drawing.Color.Transparent;
            this.datePickerRealStart.ContentColor = System.Drawing.Color.White;
            this.datePickerRealStart.Font = new System.Drawing.Font("Tahoma", 8F);
            this.datePickerRealStart.LabelWidth = 100;
            this.datePickerRealStart.Location = new System.Drawing.Point(10, 22);
            this.datePickerRealStart.Name = "datePickerRealStart";
            this.datePickerRealStart.Size = new System.Drawing.Size(220, 23);
            this.datePickerRealStart.TabIndex = 0;
            this.datePickerRealStart.ValueChanged += new System.EventHandler(this.datePickerRealDates_ValueChanged);
            // 
            // datePickerRealEnd
            // 
            this.datePickerRealEnd.BackColor = System.Drawing.Color.Transparent;
            this.datePickerRealEnd.ContentColor = System.Drawing.Color.White;
            this.datePickerRealEnd.Font = new System.Drawing.Font("Tahoma", 8F);
            this.datePickerRealEnd.LabelWidth = 100;
            this.datePickerRealEnd.Location = new System.Drawing.Point(250, 22);
            this.datePickerRealEnd.Name = "datePickerRealEnd";
            this.datePickerRealEnd.Size = new System.Drawing.Size(220, 23);
            this.datePickerRealEnd.TabIndex = 1;
            this.datePickerRealEnd.ValueChanged += new System.EventHandler(this.datePickerRealDates_ValueChanged);
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(10, 56);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(50, 13);
            this.lblProgress.TabIndex = 2;
            // 
            // cmbProgressPercentage
            // 
            this.cmbProgressPercentage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProgressPercentage.Location = new System.Drawing.Point(110, 52);
            this.cmbProgressPercentage.Name = "cmbProgressPercentage";
            this.cmbProgressPercentage.Size = new System.Drawing.Size(60, 21);
            this.cmbProgressPercentage.TabIndex = 3;
            this.cmbProgressPercentage.SelectedValueChanged += new System.EventHandler(this.cmbProgressPercentage_SelectedValueChanged);
            // 
            // ultraProgressBar1
            // 
            this.ultraProgressBar1.Location = new System.Drawing.Point(180, 52);
            this.ultraProgressBar1.Name = "ultraProgressBar1";
            this.ultraProgressBar1.Size = new System.Drawing.Size(150, 21);
            this.ultraProgressBar1.TabIndex = 4;
            // 
            // neoListBoxEvaluationStatus
            // 
            this.neoListBoxEvaluationStatus.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxEvaluationStatus.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxEvaluationStatus.LabelWidth = 100;
            this.neoListBoxEvaluationStatus.Location = new System.Drawing.Point(350, 52);
            this.neoListBoxEvaluationStatus.Name = "neoListBoxEvaluationStatus";
            this.neoListBoxEvaluationStatus.Size = new System.Drawing.Size(300, 23);
            this.neoListBoxEvaluationStatus.TabIndex = 5;
            this.neoListBoxEvaluationStatus.SelectionChanged += new System.EventHandler(this.neoListBoxEvaluationStatus_SelectionChanged);
            // 
            // neoUltraGridMonitoring
            // 
            this.neoUltraGridMonitoring.AllowUpdate = true;
            this.neoUltraGridMonitoring.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridMonitoring.ButtonAddVisible = true;
            this.neoUltraGridMonitoring.ButtonDeleteVisible = true;
            this.neoUltraGridMonitoring.ButtonExcelExportVisible = true;
            this.neoUltraGridMonitoring.ButtonRefreshVisible = false;
            this.neoUltraGridMonitoring.ButtonUndoVisible = false;
            this.neoUltraGridMonitoring.ButtonViewVisible = false;
            this.neoUltraGridMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridMonitoring.HeaderLabelVisible = true;
            this.neoUltraGridMonitoring.Margin = new System.Windows.Forms.Padding(10);
            this.neoUltraGridMonitoring.Name = "neoUltraGridMonitoring";
            this.neoUltraGridMonitoring.TabIndex = 2;
            this.neoUltraGridMonitoring.ToolBarVisible = true;
            this.neoUltraGridMonitoring.addEvent += new System.EventHandler(this.neoUltraGridMonitoring_addEvent);
            this.neoUltraGridMonitoring.deleteEvent += new System.EventHandler(this.neoUltraGridMonitoring_deleteEvent);
            this.neoUltraGridMonitoring.exportToExcelEvent += new System.EventHandler(this.neoUltraGridMonitoring_exportToExcelEvent);
            this.neoUltraGridMonitoring.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridMonitoring_afterCellUpdateEvent);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.neoUltraGridFiles);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(685, 322);
            // 
            // neoUltraGridFiles
            // 
            this.neoUltraGridFiles.AllowUpdate = true;
            this.neoUltraGridFiles.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridFiles.ButtonAddVisible = true;
            this.neoUltraGridFiles.ButtonDeleteVisible = true;
            this.neoUltraGridFiles.ButtonExcelExportVisible = true;
            this.neoUltraGridFiles.ButtonRefreshVisible = false;
            this.neoUltraGridFiles.ButtonUndoVisible = false;
            this.neoUltraGridFiles.ButtonViewVisible = true;
            this.neoUltraGridFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridFiles.HeaderLabelVisible = true;
            this.neoUltraGridFiles.Margin = new System.Windows.Forms.Padding(10);
            this.neoUltraGridFiles.Name = "neoUltraGridFiles";
            this.neoUltraGridFiles.TabIndex = 0;
            this.neoUltraGridFiles.ToolBarVisible = true;
            this.neoUltraGridFiles.addEvent += new System.EventHandler(this.neoUltraGridFiles_addEvent);
            this.neoUltraGridFiles.deleteEvent += new System.EventHandler(this.neoUltraGridFiles_deleteEvent);
            this.neoUltraGridFiles.viewEvent += new System.EventHandler(this.neoUltraGridFiles_viewEvent);
            this.neoUltraGridFiles.exportToExcelEvent += new System.EventHandler(this.neoUltraGridFiles_exportToExcelEvent);
            this.neoUltraGridFiles.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridFiles_beforeCellUpdateEvent);
            this.neoUltraGridFiles.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridFiles_afterCellUpdateEvent);
            this.neoUltraGridFiles.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridFiles_rowDoubleClickEvent);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.neoUltraGridParticipants);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(685, 322);
            // 
            // neoUltraGridParticipants
            // 
            this.neoUltraGridParticipants.AllowUpdate = true;
            this.neoUltraGridParticipants.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridParticipants.ButtonAddVisible = true;
            this.neoUltraGridParticipants.ButtonDeleteVisible = true;
            this.neoUltraGridParticipants.ButtonExcelExportVisible = true;
            this.neoUltraGridParticipants.ButtonRefreshVisible = false;
            this.neoUltraGridParticipants.ButtonUndoVisible = false;
            this.neoUltraGridParticipants.ButtonViewVisible = false;
            this.neoUltraGridParticipants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridParticipants.HeaderLabelVisible = true;
            this.neoUltraGridParticipants.Margin = new System.Windows.Forms.Padding(10);
            this.neoUltraGridParticipants.Name = "neoUltraGridParticipants";
            this.neoUltraGridParticipants.TabIndex = 0;
            this.neoUltraGridParticipants.ToolBarVisible = true;
            this.neoUltraGridParticipants.addEvent += new System.EventHandler(this.neoUltraGridParticipants_addParticipant);
            this.neoUltraGridParticipants.deleteEvent += new System.EventHandler(this.neoUltraGridParticipants_deleteParticipant);
            this.neoUltraGridParticipants.exportToExcelEvent += new System.EventHandler(this.neoUltraGridParticipants_exportToExcelEvent);
            this.neoUltraGridParticipants.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridParticipants_afterCellUpdateEvent);
            this.neoUltraGridParticipants.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGridParticipants_clickCell);
            this.neoUltraGridParticipants.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGridParticipants_initializeRowEvent);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.tableLayoutPanel3);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(685, 322);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.neoUltraGridHistoryChecking, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(685, 322);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // neoUltraGridHistoryChecking
            // 
            this.neoUltraGridHistoryChecking.AllowUpdate = false;
            this.neoUltraGridHistoryChecking.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridHistoryChecking.ButtonAddVisible = false;
            this.neoUltraGridHistoryChecking.ButtonDeleteVisible = false;
            this.neoUltraGridHistoryChecking.ButtonExcelExportVisible = true;
            this.neoUltraGridHistoryChecking.ButtonRefreshVisible = false;
            this.neoUltraGridHistoryChecking.ButtonUndoVisible = false;
            this.neoUltraGridHistoryChecking.ButtonViewVisible = false;
            this.neoUltraGridHistoryChecking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridHistoryChecking.HeaderLabelVisible = true;
            this.neoUltraGridHistoryChecking.Margin = new System.Windows.Forms.Padding(10);
            this.neoUltraGridHistoryChecking.Name = "neoUltraGridHistoryChecking";
            this.neoUltraGridHistoryChecking.TabIndex = 0;
            this.neoUltraGridHistoryChecking.ToolBarVisible = true;
            this.neoUltraGridHistoryChecking.deleteEvent += new System.EventHandler(this.neoUltraGridHistoryChecking_deleteEvent);
            this.neoUltraGridHistoryChecking.exportToExcelEvent += new System.EventHandler(this.neoUltraGridHistoryChecking_exportToExcelEvent);
            this.neoUltraGridHistoryChecking.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridHistoryChecking_afterCellUpdateEvent);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MdiMergeable = false;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance1.Image = global::Neo.Properties.Resources._16_SAVE;
            buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool2.SharedProps.Caption = "btnSave";
            buttonTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // TaskForm_Fill_Panel
            // 
            this.TaskForm_Fill_Panel.BackColor = System.Drawing.Color.White;
            this.TaskForm_Fill_Panel.Controls.Add(this.tableLayoutPanelMAIN);
            this.TaskForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.TaskForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TaskForm_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.TaskForm_Fill_Panel.Name = "TaskForm_Fill_Panel";
            this.TaskForm_Fill_Panel.Size = new System.Drawing.Size(709, 480);
            this.TaskForm_Fill_Panel.TabIndex = 0;
            // 
            // tableLayoutPanelMAIN
            // 
            this.tableLayoutPanelMAIN.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelMAIN.ColumnCount = 1;
            this.tableLayoutPanelMAIN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMAIN.Controls.Add(this.ultraGroupBoxHEADER, 0, 0);
            this.tableLayoutPanelMAIN.Controls.Add(this.ultraTabControl1, 0, 1);
            this.tableLayoutPanelMAIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMAIN.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMAIN.Name = "tableLayoutPanelMAIN";
            this.tableLayoutPanelMAIN.RowCount = 2;
            this.tableLayoutPanelMAIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMAIN.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMAIN.Size = new System.Drawing.Size(709, 480);
            this.tableLayoutPanelMAIN.TabIndex = 0;
            // 
            // ultraGroupBoxHEADER
            // 
            this.ultraGroupBoxHEADER.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBoxHEADER.Controls.Add(this.tableLayoutPanel4);
            this.ultraGroupBoxHEADER.Location = new System.Drawing.Point(10, 10);
            this.ultraGroupBoxHEADER.Margin = new System.Windows.Forms.Padding(10);
            this.ultraGroupBoxHEADER.Name = "ultraGroupBoxHEADER";
            this.ultraGroupBoxHEADER.Size = new System.Drawing.Size(689, 95);
            this.ultraGroupBoxHEADER.TabIndex = 0;
            this.ultraGroupBoxHEADER.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.lblCode, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblCodeValue, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblProjectName, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblProjectNameValue, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.tbTitle, 0, 2);
            this.tableLayoutPanel4.SetColumnSpan(this.tbTitle, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(2, 19);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(685, 74);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(3, 3);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(32, 13);
            this.lblCode.TabIndex = 0;
            // 
            // lblCodeValue
            // 
            this.lblCodeValue.AutoSize = true;
            this.lblCodeValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCodeValue.Location = new System.Drawing.Point(113, 3);
            this.lblCodeValue.Name = "lblCodeValue";
            this.lblCodeValue.Size = new System.Drawing.Size(0, 13);
            this.lblCodeValue.TabIndex = 1;
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(3, 22);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(40, 13);
            this.lblProjectName.TabIndex = 2;
            // 
            // lblProjectNameValue
            // 
            this.lblProjectNameValue.AutoSize = true;
            this.lblProjectNameValue.Location = new System.Drawing.Point(113, 22);
            this.lblProjectNameValue.Name = "lblProjectNameValue";
            this.lblProjectNameValue.Size = new System.Drawing.Size(0, 13);
            this.lblProjectNameValue.TabIndex = 3;
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.Color.Transparent;
            this.tbTitle.ContentColor = System.Drawing.Color.White;
            this.tbTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbTitle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbTitle.HorizontalMultilineLayout = true;
            this.tbTitle.IsRequired = true;
            this.tbTitle.Label = "";
            this.tbTitle.LabelWidth = 107;
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.MaxLength = 255;
            this.tbTitle.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbTitle.Multiline = false;
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.PasswordBox = false;
            this.tbTitle.ReadOnly = false;
            this.tbTitle.TabIndex = 4;
            this.tbTitle.Changed += new System.EventHandler(this.tbTitle_Changed);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl5);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(10, 125);
            this.ultraTabControl1.Margin = new System.Windows.Forms.Padding(10);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(689, 345);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Excel;
            this.ultraTabControl1.TabIndex = 1;
            ultraTab1.Key = "DESCRIPTION";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "DESCRIPTION";
            ultraTab2.Key = "PLANIFICATION";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "PLANIFICATION";
            ultraTab3.Key = "FILES";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "FILES";
            ultraTab4.Key = "PARTICIPANTS";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "PARTICIPANTS";
            ultraTab5.Key = "REGISTRATION";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "REGISTRATION";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(685, 322);
            // 
            // _TaskForm_Toolbars_Dock_Area_Left
            // 
            this._TaskForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TaskForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TaskForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._TaskForm_Toolbars_Dock_Area_Left.Name = "_TaskForm_Toolbars_Dock_Area_Left";
            this._TaskForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 480);
            this._TaskForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TaskForm_Toolbars_Dock_Area_Right
            // 
            this._TaskForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TaskForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TaskForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(709, 28);
            this._TaskForm_Toolbars_Dock_Area_Right.Name = "_TaskForm_Toolbars_Dock_Area_Right";
            this._TaskForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 480);
            this._TaskForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TaskForm_Toolbars_Dock_Area_Top
            // 
            this._TaskForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TaskForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._TaskForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._TaskForm_Toolbars_Dock_Area_Top.Name = "_TaskForm_Toolbars_Dock_Area_Top";
            this._TaskForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(709, 28);
            this._TaskForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TaskForm_Toolbars_Dock_Area_Bottom
            // 
            this._TaskForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TaskForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._TaskForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 508);
            this._TaskForm_Toolbars_Dock_Area_Bottom.Name = "_TaskForm_Toolbars_Dock_Area_Bottom";
            this._TaskForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(709, 0);
            this._TaskForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // TaskForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(709, 508);
            this.Controls.Add(this.TaskForm_Fill_Panel);
            this.Controls.Add(this._TaskForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._TaskForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._TaskForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._TaskForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TaskForm";
            this.Text = "TaskForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TaskForm_FormClosing);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.TaskForm_Fill_Panel.ResumeLayout(false);
            this.tableLayoutPanelMAIN.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ultraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
