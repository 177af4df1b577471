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
        private bool _ShowColRol;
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
