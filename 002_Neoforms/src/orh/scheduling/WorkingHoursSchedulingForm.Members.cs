using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinSchedule;
using integradbaccess.Domain;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm
    {
        #region Labels

        private System.Resources.ResourceManager rm;
        private string WorkingHoursSchedulingForm_toolbar_btnReplace;
        private string WorkingHoursSchedulingForm_lbl_lblDateFrom;
        private string WorkingHoursSchedulingForm_lbl_lblDateTo;
        private string WorkingHoursSchedulingForm_lbl_lblTimeFrom1;
        private string WorkingHoursSchedulingForm_lbl_lblTimeFrom2;
        private string WorkingHoursSchedulingForm_lbl_lblTimeTo1;
        private string WorkingHoursSchedulingForm_lbl_lblTimeTo2;
        private string WorkingHoursSchedulingForm_toolbar_btnCalendarView;
        private string WorkingHoursSchedulingForm_toolbar_btnDayView;
        private string WorkingHoursSchedulingForm_toolbar_btnMonthView;
        private string WorkingHoursSchedulingForm_toolbar_btnTableDayView;
        private string WorkingHoursSchedulingForm_toolbar_btnTableView;
        private string WorkingHoursSchedulingForm_toolbar_btnTableWeekView;
        private string WorkingHoursSchedulingForm_toolbar_btnWeekView;
        private string WorkingHoursSchedulingForm_toolbar_btnTableWeekGroupedView;
        private string WorkingHoursSchedulingForm_toolbar_cmbWorkCenter;
        private string WorkingHoursSchedulingForm_lbl_Shift1;
        private string WorkingHoursSchedulingForm_lbl_Shift2;
        private string WorkingHoursSchedulingForm_lbl_cbMonday;
        private string WorkingHoursSchedulingForm_lbl_cbTuesday;
        private string WorkingHoursSchedulingForm_lbl_cbWednesday;
        private string WorkingHoursSchedulingForm_lbl_cbThursday;
        private string WorkingHoursSchedulingForm_lbl_cbFriday;
        private string WorkingHoursSchedulingForm_lbl_cbSaturday;
        private string WorkingHoursSchedulingForm_lbl_cbSunday;
        private string WorkingHoursSchedulingForm_lbl_btnDelete;
        private string WorkingHoursSchedulingForm_lbl_btnApply;
        private string WorkingHoursSchedulingForm_lbl_btnRecurrence;
        private string WorkingHoursSchedulingForm_str_strQuestionDeleteDay;
        private string WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveDay;
        private string WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveMultiSelection;
        private string WorkingHoursSchedulingForm_str_strQuestionDeleteDayWithEmp;
        private string WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveDayWithEmp;
        private string WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveMultiSelectionWithEmp;
        private string WorkingHoursSchedulingForm_str_strErrorEditingScheduling;
        private string WorkingHoursSchedulingForm_lbl_lblTreeRootNode;
        private string WorkingHoursSchedulingForm_lbl_lblRequestIDColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblCalendarIDColumn_Caption;
        private string WorkingHoursSchedulingForm_str_strNoWorkingCenterSelected;
        private string WorkingHoursSchedulingForm_str_strNoEmployeeSelected;
        private string WorkingHoursSchedulingForm_str_strCorrectSchedulePlanningInserted;
        private string WorkingHoursSchedulingForm_str_strWorkCenterShifts;
        private string WorkingHoursSchedulingForm_str_strChangeNotAllowedDueToEmpShifts;
        private string WorkingHoursSchedulingForm_str_strErrorEditingEmployeeScheduling;
        private string WorkingHoursSchedulingForm_str_strQuestionDeleteSelectedScheduling;
        private string WorkingHoursSchedulingForm_str_strQuestionDeleteSeveralSelectedScheduling;
        private string WorkingHoursSchedulingForm_str_strErrorDeletingScheduling;
        private string WorkingHoursSchedulingForm_str_strErrorInDateRanges;
        private string WorkingHoursSchedulingForm_str_strErrorInShifts;
        private string WorkingHoursSchedulingForm_toolbar_neoUltraTree1_HeaderLabel;
        private string WorkingHoursSchedulingForm_lbl_lblGroupByPerson;
        private string WorkingHoursSchedulingForm_lbl_lblGroupByDay;
        private string WorkingHoursSchedulingForm_lbl_lblGroupByWeek;
        private string WorkingHoursSchedulingForm_toolbar_btnPrint;
        private string WorkingHoursSchedulingForm_toolbar_btnPrintPreview;
        private string WorkingHoursSchedulingForm_toolbar_btnPrintDirectly;
        private string WorkingHoursSchedulingForm_lbl_lblExportToExcel;
        private string WorkingHoursSchedulingForm_lbl_neoDatePickerFrom;
        private string WorkingHoursSchedulingForm_lbl_neoDatePickerTo;
        private string WorkingHoursSchedulingForm_lbl_btnReload;
        private string WorkingHoursSchedulingForm_lbl_lblOptions;
        private string WorkingHoursSchedulingForm_lbl_lblNavigation;
        private string WorkingHoursSchedulingForm_lbl_lblMasiveAssignment;
        private string WorkingHoursSchedulingForm_lbl_lblPrintDay;
        private string WorkingHoursSchedulingForm_lbl_lblPrintWeek;
        private string WorkingHoursSchedulingForm_str_strQuestionDeleteSeveralAppointments;
        private string WorkingHoursSchedulingForm_msg_warningMessage0;
        private string WorkingHoursSchedulingForm_msg_warningMessage1;
        private string WorkingHoursSchedulingForm_msg_warningMessage2;
        private string WorkingHoursSchedulingForm_msg_warningMessage3;
        private string WorkingHoursSchedulingForm_msg_warningMessage4;
        private string WorkingHoursSchedulingForm_msg_warningMessage5;
        private string WorkingHoursSchedulingForm_msg_warningMessage6;
        private string WorkingHoursSchedulingForm_msg_warningMessage7;
        private string WorkingHoursSchedulingForm_msg_warningMessage8;
        private string WorkingHoursSchedulingForm_msg_warningMessage9;
        private string WorkingHoursSchedulingForm_str_strErrorDeletingSchRequest;
        private string WorkingHoursSchedulingForm_str_strSuccessfulChange;
        private string WorkingHoursSchedulingForm_str_strSuccessfulCopy;
        private string WorkingHoursSchedulingForm_lbl_lblFilter;
        private string WorkingHoursSchedulingForm_lbl_cbSummary;
        private string WorkingHoursSchedulingForm_lbl_cbGroupedSummary;
        private string WorkingHoursSchedulingForm_lbl_GroupedByGenericJob;
        private string WorkingHoursSchedulingForm_lbl_GroupBy;
        private string WorkingHoursSchedulingForm_lbl_lblAverageColumn_Caption;
        private string WorkingHoursSchedulingForm_str_strGroupByEmployeeNotAllowed;
        private string WorkingHoursSchedulingForm_str_strGroupNotAllowed;
        private string WorkingHoursSchedulingForm_toolbar_btnRefresh;
        private string WorkingHoursSchedulingForm_toolbar_btnAdd;
        private string WorkingHoursSchedulingForm_toolbar_btnAdd_ToolTip;
        private string WorkingHoursSchedulingForm_str_strErrorNoContract;
        private string WorkingHoursSchedulingForm_lbl_lblWorkCenterColumn_Caption;
        private string WorkingHoursSchedulingForm_toolbar_btnOpenScheduling;
        private string WorkingHoursSchedulingForm_toolbar_btnCloseScheduling;
        private string WorkingHoursSchedulingForm_msg_warningMessage10;
        private string WorkingHoursSchedulingForm_UltraWeekView_MoreActivityIndicator_ToolTip_Text;
        private string WorkingHoursSchedulingForm_lbl_lblActionAddMassive;
        private string WorkingHoursSchedulingForm_lbl_lblActionDeleteMassive;
        private string WorkingHoursSchedulingForm_lbl_Actions;
        private string WorkingHoursSchedulingForm_str_strQuestionDelete;
        private string WorkingHoursSchedulingForm_lbl_lblbtnDeleteColumn_Caption;
        private string WorkingHoursSchedulingForm_str_strDateTooEarly;
        private string WorkingHoursSchedulingForm_str_strDateTooLate;
        private string WorkingHoursSchedulingForm_str_strQuestionDeleteFromGrid;
        private string WorkingHoursSchedulingForm_str_strChangeNotAllowedForRRHHUser;
        private string WorkingHoursSchedulingForm_str_strQuestionCloseScheduling;
        private string WorkingHoursSchedulingForm_toolbar_btnActions;
        private string WorkingHoursSchedulingForm_lbl_lblAbsenceColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblTypeOfAbsenceColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblHoliday;
        private string WorkingHoursSchedulingForm_lbl_lblAbsence;
        private string WorkingHoursSchedulingForm_str_strEmployeeOnHolidays;
        private string WorkingHoursSchedulingForm_lbl_AllDay;
        private string WorkingHoursSchedulingForm_msg_warningMessage15;
        private string WorkingHoursSchedulingForm_lbl_cbWholeWeek;
        private string WorkingHoursSchedulingForm_lbl_lblClosed;
        private string WorkingHoursSchedulingForm_lbl_lblOpen;
        private string WorkingHoursSchedulingForm_lbl_lblOpenAndClosed;
        private string WorkingHoursSchedulingForm_msg_msgEmployeeAlreadyInTree;
        private string WorkingHoursSchedulingForm_lblYes;
        private string WorkingHoursSchedulingForm_lblNo;
        private string WorkingHoursSchedulingForm_lbl_lblClosedColumn_Caption;
        private string WorkingHoursSchedulingForm_msg_warningMessage3bis;
        private string WorkingHoursSchedulingForm_toolbar_btnAllCentersView;
        private string WorkingHoursSchedulingForm_lbl_lblSuccesfulChange;
        private string WorkingHoursSchedulingForm_lbl_lblOtherCentersEmployees;
        private string WorkingHoursSchedulingForm_str_strConfirmQuestionDelete;
        private string WorkingHoursSchedulingForm_lbl_lblAllCentersViewNotEditable;
        private string WorkingHoursSchedulingForm_msg_warningMessage15bis;
        private string WorkingHoursSchedulingForm_lbl_lblAllMyCenters;
        private string WorkingHoursSchedulingForm_msg_msgViewNotAllowed;
        private string WorkingHoursSchedulingForm_toolbar_btnHoursSummaryView;
        private string WorkingHoursSchedulingForm_lbl_cbAllRequests;
        private string WorkingHoursSchedulingForm_lbl_lblEmployeeTypeColumnColumn_Caption;
        private string WorkingHoursSchedulingForm_lbl_lblWeeklySummaryView;
        private string WorkingHoursSchedulingForm_lbl_lblHoursSummaryView;
        private string WorkingHoursSchedulingForm_lbl_lblJobSummaryView;
        private string WorkingHoursSchedulingForm_str_strNotAllowedToEdit;
        private string WorkingHoursSchedulingForm_str_strNotAllowedViewForAllCenters;
        private string WorkingHoursSchedulingForm_str_strNotAllowedTime;
        private string WorkingHoursSchedulingForm_AccessibleDescription_Preview;
        private string WorkingHoursSchedulingForm_AccessibleDescription_StatusBar;
        private string WorkingHoursSchedulingForm_AccessibleDescription_Thumbnail;
        private string WorkingHoursSchedulingForm_AccessibleName_Preview;
        private string WorkingHoursSchedulingForm_AccessibleName_StatusBar;
        private string WorkingHoursSchedulingForm_AccessibleName_Thumbnail;
        private string WorkingHoursSchedulingForm_CustomizeImg_ToolBar_MenuBar;
        private string WorkingHoursSchedulingForm_CustomizeImg_ToolBar_Standard;
        private string WorkingHoursSchedulingForm_CustomizeImg_ToolBar_View;
        private string WorkingHoursSchedulingForm_PreviewRowColSelection_Cancel;
        private string WorkingHoursSchedulingForm_PreviewRowColSelection_SelectedPages;
        private string WorkingHoursSchedulingForm_PrintPreview_DialogCaption;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_ClosePreview;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_ClosePreview_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuPreviewHand;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuPreviewZoom;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuThumbnail;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Continuous;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Continuous_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Current_Page;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Current_Page_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Dynamic_Zoom_Tool;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Dynamic_Zoom_Tool_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Enlarge_Page_Thumbnails;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Enlarge_Page_Thumbnails_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Exit;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Exit_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_File;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_File_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_First_Page;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_First_Page_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Go_To;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Go_To_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Hand_Tool;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Hand_Tool_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Last_Page;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Last_Page_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Margin_Width;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Margin_Width_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Next_Page;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Next_Page_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Next_View;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Next_View_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Layout;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Layout_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Setup;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Setup_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Width;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Width_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_Page;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_Page_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_View;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_View_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Print;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Print_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Reduce_Page_Thumbnails;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Reduce_Page_Thumbnails_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Show_Page_Numbers;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Show_Page_Numbers_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Snapshot_Tool;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Snapshot_Tool_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Thumbnails;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Thumbnails_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Tools;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Tools_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_View;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_View_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Whole_Page;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Whole_Page_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_Tool;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_Tool_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Increments;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_Tool;
        private string WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_Tool_AccessibleDescription;
        private string WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Context_Menus;
        private string WorkingHoursSchedulingForm_PrintPreview_ToolCategory_File;
        private string WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Menus;
        private string WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Tools;
        private string WorkingHoursSchedulingForm_PrintPreview_ToolCategory_View;
        private string WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Zoom_Mode;
        private string WorkingHoursSchedulingForm_PrintPreview_ToolTip_ClosePreview;
        private string WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_MarginWidth;
        private string WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_PageWidth;
        private string WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_WholePage;
        private string WorkingHoursSchedulingForm_StatusBar_DynamicZoom_Instructions;
        private string WorkingHoursSchedulingForm_StatusBar_Hand_Instructions;
        private string WorkingHoursSchedulingForm_StatusBar_Page_X_OF_X;
        private string WorkingHoursSchedulingForm_StatusBar_SnapShot_Instructions;
        private string WorkingHoursSchedulingForm_StatusBar_ZoomIn_Instructions;
        private string WorkingHoursSchedulingForm_StatusBar_ZoomOut_Instructions;
        private string WorkingHoursSchedulingForm_UltraPrintPreviewDialogActionList_P_Document_DisplayName;
        private string WorkingHoursSchedulingForm_UltraPrintPreviewDialogActionList_P_Style_DisplayName;

        #endregion

        #region Grid column keys

        private const string AbsenceColumn = "AbsenceColumn";
        private const string CalendarIDColumn = "CalendarIDColumn";
        private const string ClosedColumn = "ClosedColumn";
        private const string ColorColumn = "ColorColumn";
        private const string ContractHoursColumn = "ContractHoursColumn";
        private const string DateColumn = "DateColumn";
        private const string EffectiveTotalColumn = "EffectiveTotalColumn";
        private const string EffectiveTotalHoursColumn = "EffectiveTotalHoursColumn";
        private const string EmpIDColumn = "EmpIDColumn";
        private const string EmpNameColumn = "EmpNameColumn";
        private const string EmployeeIDColumn = "EmployeeIDColumn";
        private const string EmployeeNameColumn = "EmployeeNameColumn";
        private const string EmployeeTypeColumn = "EmployeeTypeColumn";
        private const string ExtraHoursColumn = "ExtraHoursColumn";
        private const string FunctionColumn = "FunctionColumn";
        private const string GenericFunctionColumn = "GenericFunctionColumn";
        private const string GenericJobColumn = "GenericJobColumn";
        private const string GroupedRemarksColumn = "GroupedRemarksColumn";
        private const string HoursContractColumn = "HoursContractColumn";
        private const string HoursInContractColumn = "HoursInContractColumn";
        private const string JobColumn = "JobColumn";
        private const string JobIDColumn = "JobIDColumn";
        private const string LColumn = "LColumn";
        private const string LHoursColumn = "LHoursColumn";
        private const string NColumn = "NColumn";
        private const string NHoursColumn = "NHoursColumn";
        private const string OColumn = "OColumn";
        private const string OHoursColumn = "OHoursColumn";
        private const string RemarksColumn = "RemarksColumn";
        private const string RequestIDColumn = "RequestIDColumn";
        private const string TotalColumn = "TotalColumn";
        private const string TotalExtraHoursColumn = "TotalExtraHoursColumn";
        private const string TotalHoursColumn = "TotalHoursColumn";
        private const string TypeOfAbsenceColumn = "TypeOfAbsenceColumn";
        private const string TypeOfRowColumn = "TypeOfRowColumn";
        private const string WColumn = "WColumn";
        private const string WHoursColumn = "WHoursColumn";
        private const string WeekNumberColumn = "WeekNumberColumn";
        private const string WorkCenterColumn = "WorkCenterColumn";
        private const string WorkingPercentageColumn = "WorkingPercentageColumn";
        private const string btnDeleteColumn = "btnDeleteColumn";

        #endregion

        /// <summary>Index of the 23h column; the hour columns 0h..23h start at index 9.</summary>
        private const int LAST_TIME_COLUMN = 32;

        #region Tags

        private const string GROUPBYPERSON = "GROUPBYPERSON";
        private const string GROUPBYDAY = "GROUPBYDAY";
        private const string GROUPBYWEEK = "GROUPBYWEEK";
        private const string ACTION_ADD_MASSIVE = "ACTION_ADD_MASSIVE";
        private const string ACTION_DELETE_MASSIVE = "ACTION_DELETE_MASSIVE";

        #endregion

        /// <summary>How a schedule request is matched against a start..end window: the same
        /// bounds, lying inside it, starting strictly inside it, or ending strictly inside it.</summary>
        private enum SchedulesSearchType
        {
            ExactMatch = 0,
            Includes = 1,
            IncludedWithoutStart = 2,
            IncludedWithoutEnd = 3
        }

        #region State

        private int _typeOfUser;
        private DateTime _setupDate;
        private int _setupWeekNumber;
        private List<int> _userCalendars;
        private List<R_Hol_WorkingCalendar_WorkCenter> _rCalendarCenterList;
        private bool _loading;
        private bool _settingData;
        private bool _wantToDelete;
        private int _first_hour;
        private bool _clickedTimeModified1;
        private bool _clickedTimeModified2;
        private bool _followingTimeModified1;
        private bool _followingTimeModified2;
        private Appointment _lastClickedAppointment;
        private Day _lastClickedDay;
        private TimeSlot _lastClickedTimeSlot;

        #endregion
    }
}
