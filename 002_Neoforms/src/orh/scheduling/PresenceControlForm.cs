/*
 * Builds and configures a Windows Forms window for presence control scheduling, holding localized
 * text fields, many data tables and lookup lists as shared state, and the view, operation and
 * search codes the rest of the class switches on. Each constructor runs InitializeComponent first,
 * then sets up labels, localized text, the work-center combo and the grid filter combo, seeds both
 * date pickers, hooks calendar events and calls RefreshList. After that load, the pickers are
 * reset from _beginWeekDate and _endWeekDate. The constructor taking a user type also reads two
 * system options through an NHSession, aligns a setup date to a Monday and shows or hides toolbar
 * tools by user type. It brackets all of this with the _initializing flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using IntegraDBAccess.Core;
using Infragistics.Excel;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using System.Data;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using ZalnoTra;
using NeoUtils;

namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlForm : System.Windows.Forms.Form
    {
        #region PresenceControlForm I18N
        /// <summary>
        /// Localized text for messages, column captions, status names and toolbar tools, kept as
        /// plain string fields; both constructors call InitializeLabels and then LoadI18N before
        /// any grid, combo or toolbar setup that could show them.
        /// </summary>
        string PresenceControlForm_str_strQuestionWholeWeek;
        string PresenceControlForm_str_strErrorApplyingToReality;
        string PresenceControlForm_str_strQuestionSendWholeWeek;
        string PresenceControlForm_str_strGroupByPerson;
        string PresenceControlForm_str_strGroupByDay;
        string PresenceControlForm_str_strGroupByWeek;
        string PresenceControlForm_str_strReality;
        string PresenceControlForm_str_strPlanning;

        string PresenceControlForm_lbl_lblRequestIDColumn_Caption;
        string PresenceControlForm_lbl_lblCalendarIDColumn_Caption;
        string PresenceControlForm_lbl_lblWeekNumberColumn_Caption;
        string PresenceControlForm_lbl_lblDateColumn_Caption;
        string PresenceControlForm_lbl_lblTypeOfRowColumn_Caption;
        string PresenceControlForm_lbl_lblEmpIDColumn_Caption;
        string PresenceControlForm_lbl_lblEmpNameColumn_Caption;
        string PresenceControlForm_lbl_lblTotalHoursColumn_Caption;
        string PresenceControlForm_lbl_lblColorColumn_Caption;
        string PresenceControlForm_lbl_lblbtnCell_Caption;
        string PresenceControlForm_lbl_lblStatusColumn_Caption;
        string PresenceControlForm_lbl_lblRemarksColumn_Caption;

        string PresenceControlForm_lbl_lblStatusPlanning;
        string PresenceControlForm_lbl_lblStatusInProcess;
        string PresenceControlForm_lbl_lblStatusSent;
        string PresenceControlForm_lbl_lblStatusVerified;
        string PresenceControlForm_lbl_lblApplied;
        string PresenceControlForm_str_strErrorNoDefinedCalendar;
        string PresenceControlForm_lbl_lblActionSend;
        string PresenceControlForm_lbl_lblActionApply;
        string PresenceControlForm_str_strSuccessfulAction;

        string PresenceControlForm_str_strErrorRealityAlreadySent;
        string PresenceControlForm_str_strErrorRealityAlreadyValidated;
        string PresenceControlForm_str_strErrorEditingReality;
        string PresenceControlForm_str_strErrorDeletingReality;
        string PresenceControlForm_str_strErrorCreatingReality;
        string PresenceControlForm_str_strEditingNotAllowed;
        string PresenceControlForm_str_strPlanningNotEditable;
        string PresenceControlForm_str_strExportToExcelMessage;

        string PresenceControlForm_lbl_lblLHoursColumn_Caption;
        string PresenceControlForm_lbl_lblWHoursColumn_Caption;
        string PresenceControlForm_lbl_lblOHoursColumn_Caption;
        string PresenceControlForm_lbl_lblNHoursColumn_Caption;
        string PresenceControlForm_lbl_lblTotalColumn_Caption;
        string PresenceControlForm_lbl_lblWorkingPercentageColumn_Caption;
        string PresenceControlForm_lbl_lblHoursInContractColumn_Caption;
        string PresenceControlForm_lbl_lblEffectiveTotalColumn_Caption;
        string PresenceControlForm_lbl_btnPayColumn_Caption;
        string PresenceControlForm_lbl_lblActionEvaluate;
        string PresenceControlForm_str_strErrorTooLateDate;

        string PresenceControlForm_lbl_lblOptions;
        string PresenceControlForm_lbl_lblNavigation;
        string PresenceControlForm_lbl_lblFilter;
        string PresenceControlForm_lbl_lblManagement;
        string PresenceControlForm_lbl_lblDateFrom;
        string PresenceControlForm_lbl_lblDateTo;
        string PresenceControlForm_lbl_lblGroupBy;
        string PresenceControlForm_lbl_cbSummary;
        string PresenceControlForm_lbl_btnApply;
        string PresenceControlForm_str_strNoCalendarForWorkCenter;
        string PresenceControlForm_lbl_cbGroupByJob;
        string PresenceControlForm_lbl_cbGroupedSummary;
        string PresenceControlForm_str_strErrorInDateRanges;
        string PresenceControlForm_lbl_lblGenericJobColumn_Caption;
        string PresenceControlForm_lbl_lblNoGenericJob;

        string PresenceControlSchedulingForm_toolbar_btnRefresh;
        string PresenceControlForm_toolbar_btnAdd;
        string PresenceControlForm_toolbar_btnAdd_ToolTip;
        string PresenceControlForm_toolbar_btnAllCentersView;
        string PresenceControlForm_lbl_cbExtraHours;
        string PresenceControlForm_lbl_lblExtraColumn_Caption;
        string PresenceControlForm_lbl_lblExtraPayedColumn_Caption;
        string PresenceControlForm_lbl_lblExtraMustPayColumn_Caption;
        string PresenceControlForm_lbl_lblNumHoursToPayColumn_Caption;
        string PresenceControlForm_lbl_lblActionPay;
        string PresenceControlForm_str_strPayQuestion;
        string PresenceControlForm_str_strEmptyHoursToPay;
        string PresenceControlForm_str_strErrorPayingHours;
        string PresenceControlForm_toolbar_btnView;
        string PresenceControlForm_toolbar_btnPresenceControlView;
        string PresenceControlForm_toolbar_btnExtraHoursView;
        string PresenceControlForm_toolbar_btnExtraPaymentsView;
        string PresenceControlForm_str_strErrorTooLateDateToAddEmps;

        string PresenceControlForm_lbl_lblExportToExcel;
        string PresenceControlForm_lbl_lblbtnDeleteColumn_Caption;

        string PresenceControlForm_str_strRealityAlreadySent;
        string PresenceControlForm_str_strRealityAlreadyVerified;
        string PresenceControlForm_str_strQuestionDeleteFromGrid;
        string PresenceControlForm_str_strSuccessfulChange;

        string PresenceControlForm_lbl_lblEmployeeInOtherCenterLab;
        string PresenceControlForm_lbl_lblEmployeeInOtherCenterFinde;
        string PresenceControlForm_lbl_lblEmployeeInOtherCenterFest;
        string PresenceControlForm_lbl_lblEmployeeInOtherCenterNoct;
        string PresenceControlForm_lbl_lblAbsence;
        string PresenceControlForm_lbl_lblTypeOfAbsenceColumn_Caption;
        string PresenceControlForm_lbl_lblAbsenceColumn_Caption;
        string PresenceControlForm_lbl_lblHoliday;
        string PresenceControlForm_lbl_AllDay;

        string PresenceControlForm_lbl_lblWorkCenterColumn_Caption;
        string PresenceControlForm_str_strEmptyMoneyToPay;
        string PresenceControlForm_lbl_lblExtraHoursPayedID_Caption;
        string PresenceControlForm_toolbar_btnExtraHoursViewAllCenters;
        string PresenceControlForm_toolbar_btnNewReportExtraHours;
        string PresenceControlForm_lbl_lblMonthPayed_Caption;
        string PresenceControlForm_lbl_lblWorkingCalendar_Caption;
        string PresenceControlForm_lbl_lblHoursPayed_Caption;
        string PresenceControlForm_lbl_lblQuantityPayed_Caption;
        string PresenceControlForm_lbl_lblDateVerified_Caption;
        string PresenceControlForm_lbl_lblMonthColumn_Caption;
        string PresenceControlForm_lbl_lblRealTotalColumn_Caption;
        string PresenceControlForm_lbl_lblContractTotalHoursColumn_Caption;
        string PresenceControlForm_lbl_lblLExtraHoursColumn_Caption;
        string PresenceControlForm_lbl_lblWExtraHoursColumn_Caption;
        string PresenceControlForm_lbl_lblOExtraHoursColumn_Caption;
        string PresenceControlForm_lbl_lblDayExtraHoursColumn_Caption;
        string PresenceControlForm_lbl_lblNExtraHoursColumn_Caption;
        string PresenceControlForm_lbl_lblHoursToPayColumn_Caption;
        string PresenceControlForm_lbl_lblMoneyToPayeColumn_Caption;
        string PresenceControlForm_lbl_lblHoursAlreadyPayedColumn_Caption;
        string PresenceControlForm_lbl_lblQuantityAlreadyPayedColumn_Caption;
        string PresenceControlForm_lbl_lblHoursLeftColumn_Caption;
        string PresenceControlForm_lbl_lblHoursLeftTotalColumn_Caption;
        string PresenceControlForm_lbl_lblAllMyCenters;
        string PresenceControlForm_toolbar_btnHoursSummaryView;
        string PresenceControlForm_lbl_lblWeekNumber;
        string PresenceControlForm_str_strOnlyValidatedInfo;
        string PresenceControlForm_lbl_lblViewNotAllowed;
        string PresenceControlForm_lbl_lblWorkCenterIDColumn_Caption;
        string PresenceControlForm_lbl_lblWorkingCalendarIDColumn_Caption;
        string PresenceControlForm_str_strEditingNotAllowedFromThisView;
        string PresenceControlForm_str_strNoCalendar;
        string PresenceControlForm_lbl_lblEmployeeTypeColumnColumn_Caption;
        string PresenceControlForm_lbl_lblWeeklySummaryView;
        string PresenceControlForm_lbl_lblNightHoursToPayColumn_Caption;
        string PresenceControlForm_str_strBelongsTo;
        string PresenceControlForm_str_strNotAllowedViewForAllCenters;
        string PresenceControlForm_str_strNotAllowedToEditReality;
        string PresenceControlForm_str_strTooManyExtraHours;
        string PresenceControlForm_str_strInvalidHour;
        string PresenceControlForm_str_strEmployeeInHolidays;
        string PresenceControlForm_lbl_lblEmployeeInOtherCenter;
        string PresenceControlForm_str_strTooManyHoursPayed;
        #endregion

        #region Attributes
        /// <summary>
        /// Resource manager for looking up localized resources; it is not read or assigned in
        /// either constructor body.
        /// </summary>
        private System.Resources.ResourceManager rm;
        /// <summary>
        /// Work center currently worked on and its parent, stored as administration items.
        /// </summary>
        private Gen_AdministrationItem _workCenter;
        private Gen_AdministrationItem _parentWorkCenter;
        /// <summary>
        /// Day last picked in the calendar, starting as today's date with no time part.
        /// </summary>
        private DateTime _clickedDay = DateTime.Today;
        private DataTable _workCentersTable;
        private List<int> _userCalendars;
        private Gen_SystemOption _extraHoursEnabled;
        private DataTable _colorsTable;
        /// <summary>
        /// Three parallel groups of tables, for planning, reality and totals, each with a detailed
        /// and a summary form; they are filled outside the constructors.
        /// </summary>
        private DataTable _scheduleTable;
        private DataTable _realityTable;
        private DataTable _totalTable;
        private DataTable _scheduleSummaryTable;
        private DataTable _realitySummaryTable;
        private DataTable _totalSummaryTable;
        private DataTable _calendarsAndCentersTable;
        /// <summary>
        /// Calendar-to-center links, the days of the current working calendar and the calendar
        /// itself, shared between the loading and display code.
        /// </summary>
        private List<R_Hol_WorkingCalendar_WorkCenter> _rCalendarCenterList;
        private List<Orh_Hol_WorkingCalendarsDay> _calendarDays;
        private Orh_Hol_WorkingCalendar _workingCalendar;
        private Gen_User _user;
        private DataTable _workingPercentage;
        /// <summary>
        /// True for the whole body of either constructor and reset to false as its last step, so
        /// event handlers fired while the form is being built can tell setup apart from user
        /// actions.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Flag for the phase in which the form writes data into its controls, separate from
        /// _initializing, which covers only construction.
        /// </summary>
        private bool _settingData;
        /// <summary>
        /// Bounds of the week shown, starting as default DateTime values, the earliest
        /// representable date; both constructors copy them into the date pickers right after
        /// RefreshList, so the pickers take whatever values they hold by then.
        /// </summary>
        private DateTime _beginWeekDate = new DateTime();
        private DateTime _endWeekDate = new DateTime();
        private int _minHour;
        private int _maxHour;
        /// <summary>
        /// Hour and column bounds for the time part of the grid: _first_column 10 and _last_column
        /// 33 match FIRST_TIME_COLUMN and LAST_TIME_COLUMN, and the inclusive span 10..33 is 24
        /// columns, the same count as hours 0 through 23 ending at _last_hour 23.
        /// </summary>
        private int _first_hour;
        private int _first_column = 10;
        private int _last_column = 33;
        private int _last_hour = 23;
        /// <summary>
        /// Status texts for applied, planning, in-process, sent and verified rows, kept in fields
        /// so they can be compared with and shown in grid cells.
        /// </summary>
        private string _applied;
        private string _planning;
        private string _inProcess;
        private string _sent;
        private string _verified;
        /// <summary>
        /// Date range currently shown, kept apart from the week bounds above; both start as default
        /// DateTime values.
        /// </summary>
        private DateTime _displayedBegin = new DateTime();
        private DateTime _displayedEnd = new DateTime();
        #endregion

        #region UserControl methods

        /// <summary>
        /// Grid layout state: which rows are expanded and which columns are hidden by center
        /// schedule, hidden by the user or shown by the user, so the layout can be restored after
        /// the grid is rebuilt.
        /// </summary>
        private List<bool> _tableView_ExpandedRowsList = new List<bool>();
        private List<string> _tableView_HiddenColumnsByCenterScheduleList = new List<string>();
        private List<string> _tableView_HiddenColumnsByUserList = new List<string>();
        private List<string> _tableView_VisibleColumnsByUserList = new List<string>();
        /// <summary>
        /// Set only by the constructor taking a user type and compared with NORMAL_USER and
        /// RRHH_USER to choose which toolbar tools appear; the parameterless constructor leaves it
        /// at 0, the same value as NORMAL_USER.
        /// </summary>
        private int _typeOfUser;
        /// <summary>
        /// Active view, one of the view codes 0 through 11 declared below.
        /// </summary>
        private int _selectedView;
        /// <summary>
        /// Public user-type codes passed to the second constructor; any other value matches neither
        /// toolbar branch, so the tools keep their designer settings.
        /// </summary>
        public const int NORMAL_USER = 0;
        public const int RRHH_USER = 1;
        /// <summary>
        /// View codes: the table, summary, grouped, by-function, extra-hours, payments, all-centers
        /// and hours-summary layouts each have their own number and are meant to be stored in
        /// _selectedView.
        /// </summary>
        private const int TABLE_VIEW = 0;
        private const int TABLE_SUMMARY_VIEW = 1;
        private const int TABLE_SUMMARY_GROUPED_VIEW = 2;
        private const int TABLE_BY_FUNCTION_VIEW = 3;
        private const int TABLE_EXTRA_HOURS_VIEW = 4;
        private const int TABLE_EXTRA_PAYMENTS_VIEW = 5;
        private const int ALL_CENTERS_VIEW = 6;
        private const int TABLE_NEW_EXTRA_HOURS_VIEW = 7;
        private const int TABLE_NEW_EXTRA_HOURS_VIEW_ALL_CENTERS = 8;
        private const int TABLE_NEW_REPORT_EXTRA_HOURS = 9;
        private const int ALL_MY_CENTERS_VIEW = 10;
        private const int HOURS_SUMMARY_VIEW = 11;
        /// <summary>
        /// Operation codes for changes to reality rows: create, edit, delete, merge and split.
        /// </summary>
        private const int CREATE = 0;
        private const int EDIT = 1;
        private const int DELETE = 2;
        private const int MERGE = 3;
        private const int SPLIT = 4;
        /// <summary>
        /// True during the second constructor's initial RefreshList and set to false just before
        /// construction ends, so only that first load sees it as true.
        /// </summary>
        private bool _expandAll = true;
        /// <summary>
        /// First Monday that planning may start from; the second constructor sets it and never
        /// leaves it before the first day of the current year.
        /// </summary>
        private DateTime _setupDate;

        /// <summary>
        /// Keys naming the calendar day appearances for holidays, working days, weekends, the
        /// selected day, worked holidays and undefined days.
        /// </summary>
        private const string APPEARANCE_HOLIDAY = "APPEARANCE_HOLIDAY";
        private const string APPEARANCE_WORKING = "APPEARANCE_WORKING";
        private const string APPEARANCE_WEEKEND = "APPEARANCE_WEEKEND";
        private const string APPEARANCE_SELECTEDDAY = "APPEARANCE_SELECTEDDAY";
        private const string APPEARANCE_HOLIDAYWORKINGDAY = "APPEARANCE_HOLIDAYWORKINGDAY";
        private const string APPEARANCE_UNDEFINED = "APPEARANCE_UNDEFINED";
        /// <summary>
        /// Keys for the group-by choices by person, day and week, plus a key for no grouping.
        /// </summary>
        private const string GROUPBYPERSON = "GROUPBYPERSON";
        private const string GROUPBYDAY = "GROUPBYDAY";
        private const string GROUPBYWEEK = "GROUPBYWEEK";
        private const string EMPTYGROUP = "EMPTYGROUP";

        /// <summary>
        /// Grid column range for the 24 hourly cells, the same values as _first_column and
        /// _last_column.
        /// </summary>
        private const int FIRST_TIME_COLUMN = 10;
        private const int LAST_TIME_COLUMN = 33;
        /// <summary>
        /// Date-range match modes: exact, fully inside, starting inside and ending inside.
        /// </summary>
        private const int SEARCH_EXACT = 0;
        private const int SEARCH_BETWEEN = 1;
        private const int SEARCH_START_BETWEEN = 2;
        private const int SEARCH_END_BETWEEN = 3;
        /// <summary>
        /// Kinds of employee for the selected work center: one belonging to it, one belonging to it
        /// but working outside it, and one from another center.
        /// </summary>
        private const int THIS_CENTER_EMPLOYEE = 0;
        private const int THIS_CENTER_EMPLOYEE_OUTSIDE = 1;
        private const int OTHER_CENTER_EMPLOYEE = 2;
        #endregion

        #region Designer controls
        /// <summary>
        /// Controls created by InitializeComponent. They include the toolbar manager whose tools
        /// the second constructor shows and hides by key, the grid, the dock and tab areas, the
        /// month calendar, and the filter group with its date pickers, apply button, group-by list
        /// and check boxes. There is also a context menu with five items.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel PresenceControlForm_Fill_Panel;
        private UltraToolbarsDockArea _PresenceControlForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _PresenceControlForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _PresenceControlForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _PresenceControlForm_Toolbars_Dock_Area_Bottom;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanel1;
        private ZalnoTra.NeoUltraGrid neoUltraGrid1;
        private System.Windows.Forms.SaveFileDialog saveExcelDialog;
        private UltraTabControl ultraTabControlRight;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private AutoHideControl _PresenceControlFormAutoHideControl;
        private UltraDockManager ultraDockManager1;
        private WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private UnpinnedTabArea _PresenceControlFormUnpinnedTabAreaTop;
        private UnpinnedTabArea _PresenceControlFormUnpinnedTabAreaBottom;
        private UnpinnedTabArea _PresenceControlFormUnpinnedTabAreaLeft;
        private UnpinnedTabArea _PresenceControlFormUnpinnedTabAreaRight;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanel3;
        private UltraMonthViewMulti ultraMonthViewMulti1;
        private UltraCalendarInfo ultraCalendarInfo1;
        private UltraCalendarLook ultraCalendarLook1;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanel4;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanel2;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanel5;
        private UltraGroupBox ultraGroupBoxFilter;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanel6;
        private ZalnoTra.NeoDatePicker neoDatePickerFrom;
        private ZalnoTra.NeoDatePicker neoDatePickerTo;
        private System.Windows.Forms.Button btnApply;
        private ZalnoTra.NeoListBox neoListBoxGroupBy;
        private System.Windows.Forms.CheckBox cbGroupedSummary;
        private System.Windows.Forms.CheckBox cbGroupByJob;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip cMenu;
        private System.Windows.Forms.ToolStripMenuItem cMenuItem0;
        private System.Windows.Forms.ToolStripMenuItem cMenuItem025;
        private System.Windows.Forms.ToolStripMenuItem cMenuItem05;
        private System.Windows.Forms.ToolStripMenuItem cMenuItem075;
        private System.Windows.Forms.ToolStripMenuItem cMenuItem1;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the form without a user type: runs the shared setup but skips reading system
        /// options and computing _setupDate, adds no row expand or collapse handlers and leaves all
        /// toolbar visibility as designed, with _typeOfUser at 0.
        /// </summary>
        public PresenceControlForm()
        {
            // Raised before InitializeComponent so that handlers fired by setting up controls and
            // picker values see the form as initializing.
            _initializing = true;
            Program.SetProgressBarValue(0.1);
            // Must run before any other line here touches a control, since it creates the
            // controls.
            this.InitializeComponent();
            this.Icon = Neo.Properties.Resources._16_MOTON_ICO;
            this.InitializeLabels();
            this.LoadI18N();
            this.InitializeWorkCentersCombo();
            this.InitializeGridFilterCombo();
            Program.SetProgressBarValue(0.2);
            // Both pickers start on the current date and time, so the filter holds a one-day range
            // during the first load.
            DateTime today = DateTime.Now;
            this.neoDatePickerFrom.Value = today;
            this.neoDatePickerTo.Value = today;
            // Subscribed before RefreshList so the calendar's selection changes during the first
            // load go through this handler.
            this.ultraMonthViewMulti1.CalendarInfo.BeforeSelectedDateRangeChange += this.CalendarInfo_BeforeSelectedDateRangeChange;
            this.RefreshList();
            // Pickers are reset from the week bounds as soon as RefreshList returns.
            this.neoDatePickerFrom.Value = this._beginWeekDate;
            this.neoDatePickerTo.Value = this._endWeekDate;
            // The group-by-job and grouped-summary check boxes stay hidden when the form opens.
            this.cbGroupByJob.Visible = false;
            this.cbGroupedSummary.Visible = false;
            _initializing = false;
        }

        /// <summary>
        /// Builds the form for a given user type (NORMAL_USER or RRHH_USER). Beyond the
        /// parameterless setup it fixes picker limits, computes _setupDate, hooks row expand and
        /// collapse events and sets toolbar tools by user type and the extra-hours option.
        /// </summary>
        public PresenceControlForm(int typeOfUser)
        {
            this._typeOfUser = typeOfUser;
            this._expandAll = true;
            _initializing = true;
            Program.SetProgressBarValue(0.1);
            this.InitializeComponent();
            // Column widths stay as set instead of being resized to their content.
            this.neoUltraGrid1.AutoResizeColumns = false;
            // Both pickers are limited to the range defined by Program.MINDATE and
            // Program.MAXDATE.
            this.neoDatePickerFrom.MinDate = Program.MINDATE;
            this.neoDatePickerFrom.MaxDate = Program.MAXDATE;
            this.neoDatePickerTo.MinDate = Program.MINDATE;
            this.neoDatePickerTo.MaxDate = Program.MAXDATE;
            this.Icon = Neo.Properties.Resources._16_MOTON_ICO;
            this.InitializeLabels();
            this.LoadI18N();
            // yearFirstDay is January 1 of the current year, the lowest value _setupDate may take.
            DateTime now = DateTime.Today;
            DateTime yearFirstDay = new DateTime(now.Date.Year, 1, 1);
            Gen_SystemOption setupDateOption;
            // Both options are loaded inside one session scope, which ends before their values are
            // used.
            using (NHSession session = new NHSession())
            {
                // Setup date option; its string value is converted below.
                setupDateOption = new Gen_SystemOptionDao().Load("WEB_CFG_TIMEMANAGEMENT_SETUP");
                // Extra-hours module option; the toolbar branches below only treat it as enabled
                // when it exists and its value equals "Y" exactly, with the same case.
                _extraHoursEnabled = new Gen_SystemOptionDao().Load("WEB_MOD_TIMEMANAGEMENTEXTRAHOURS");
            }
            // Three cases fall back to yearFirstDay: the option is missing, its value is null or
            // empty, or its date is earlier than the start of the year. A date later in the year
            // is kept.
            if (setupDateOption != null)
            {
                if (!string.IsNullOrEmpty(setupDateOption.Value))
                {
                    // Convert.ToDateTime parses with the current culture and throws a
                    // FormatException for text it cannot read; nothing here catches it, so the
                    // constructor stops.
                    _setupDate = Convert.ToDateTime(setupDateOption.Value);
                    if (_setupDate < yearFirstDay)
                    {
                        _setupDate = yearFirstDay;
                    }
                }
                else
                {
                    _setupDate = yearFirstDay;
                }
            }
            else
            {
                _setupDate = yearFirstDay;
            }

            // Moves _setupDate forward to the next Monday, or leaves it if it already is one. For
            // example, a Wednesday gets 5 days and a Sunday gets 1. The result is never before
            // yearFirstDay.
            switch (_setupDate.DayOfWeek)
            {
                case DayOfWeek.Tuesday:
                    _setupDate = _setupDate.AddDays(6);
                    break;
                case DayOfWeek.Wednesday:
                    _setupDate = _setupDate.AddDays(5);
                    break;
                case DayOfWeek.Thursday:
                    _setupDate = _setupDate.AddDays(4);
                    break;
                case DayOfWeek.Friday:
                    _setupDate = _setupDate.AddDays(3);
                    break;
                case DayOfWeek.Saturday:
                    _setupDate = _setupDate.AddDays(2);
                    break;
                case DayOfWeek.Sunday:
                    _setupDate = _setupDate.AddDays(1);
                    break;
                // Monday is the only day not listed, so it needs no shift.
                default:
                    break;
            }

            // The filter combo and calendar look are set up before the work-center combo, and all
            // three are ready before RefreshList reads them.
            this.InitializeGridFilterCombo();
            this.FormatCalendarLook();
            this.InitializeWorkCentersCombo();
            Program.SetProgressBarValue(0.2);
            // Uses Now, with the time part, where _setupDate used Today; these values are
            // overwritten from the week bounds after RefreshList.
            DateTime today = DateTime.Now;
            this.neoDatePickerFrom.Value = today;
            this.neoDatePickerTo.Value = today;
            this.ultraMonthViewMulti1.CalendarInfo.BeforeSelectedDateRangeChange += this.CalendarInfo_BeforeSelectedDateRangeChange;
            // Expand and collapse events are hooked only in this constructor, before the first
            // load.
            this.neoUltraGrid1.Grid.BeforeRowExpanded += Grid_BeforeRowExpanded;
            this.neoUltraGrid1.Grid.BeforeRowCollapsed += Grid_BeforeRowCollapsed;
            // Runs the first load while _initializing and _expandAll are both true.
            this.RefreshList();
            this.neoDatePickerFrom.Value = this._beginWeekDate;
            this.neoDatePickerTo.Value = this._endWeekDate;
            this.cbGroupByJob.Visible = false;
            this.cbGroupedSummary.Visible = false;
            // Shows the grid header label.
            this.neoUltraGrid1.HeaderLabelVisible = true;
            // RRHH users always get the all-centers view, the view selector and the presence
            // control view. The rest of the tools depend on the selected center and the
            // extra-hours option.
            if (_typeOfUser == RRHH_USER)
            {
                this.ultraToolbarsManager1.Tools["btnAllCentersView"].SharedProps.Visible = true;
                this.ultraToolbarsManager1.Tools["btnView"].SharedProps.Visible = true;
                this.ultraToolbarsManager1.Tools["btnPresenceControlView"].SharedProps.Visible = true;
                int workCenterID = 0;
                // An empty combo value leaves workCenterID at 0; any other value goes through
                // Convert.ToInt32, so non-numeric text would throw here.
                if (!string.IsNullOrEmpty(((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbWorkCenter"]).Value.ToString()))
                    workCenterID = Convert.ToInt32((((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbWorkCenter"]).Value));

                // With no center selected, adding is disabled and the weekly and hours summary
                // views are hidden. The view selector stays enabled so the user can switch to
                // another view.
                if (workCenterID == 0)
                {
                    this.ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Enabled = false;
                    this.ultraToolbarsManager1.Tools["btnView"].SharedProps.Enabled = true;
                    this.ultraToolbarsManager1.Tools["btnWeeklySummaryView"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnHoursSummaryView"].SharedProps.Visible = false;
                }

                // In both branches the two older extra-hours tools are hidden. Only the three new
                // extra-hours tools, for one center, all centers and the report, follow the
                // option.
                if (_extraHoursEnabled != null && _extraHoursEnabled.Value == "Y")
                {
                    this.ultraToolbarsManager1.Tools["btnExtraHoursView"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnViewExtraPayments"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnNewExtraHoursView"].SharedProps.Visible = true;
                    this.ultraToolbarsManager1.Tools["btnNewExtraHoursViewAllCenters"].SharedProps.Visible = true;
                    this.ultraToolbarsManager1.Tools["btnNewReportExtraHours"].SharedProps.Visible = true;
                }
                else
                {
                    this.ultraToolbarsManager1.Tools["btnExtraHoursView"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnViewExtraPayments"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnNewExtraHoursView"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnNewExtraHoursViewAllCenters"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnNewReportExtraHours"].SharedProps.Visible = false;
                }
            }
            else if (_typeOfUser == NORMAL_USER)
            {
                if (_extraHoursEnabled != null && _extraHoursEnabled.Value == "Y")
                {
                    this.ultraToolbarsManager1.Tools["btnView"].SharedProps.Visible = true;
                    this.ultraToolbarsManager1.Tools["btnPresenceControlView"].SharedProps.Visible = true;
                    this.ultraToolbarsManager1.Tools["btnExtraHoursView"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnViewExtraPayments"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnNewExtraHoursView"].SharedProps.Visible = true;
                    this.ultraToolbarsManager1.Tools["btnAllCentersView"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnNewExtraHoursViewAllCenters"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnNewReportExtraHours"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnWeeklySummaryView"].SharedProps.Visible = true;
                    this.ultraToolbarsManager1.Tools["btnHoursSummaryView"].SharedProps.Visible = true;
                }
                else
                {
                    this.ultraToolbarsManager1.Tools["btnView"].SharedProps.Visible = true;
                    this.ultraToolbarsManager1.Tools["btnPresenceControlView"].SharedProps.Visible = true;
                    this.ultraToolbarsManager1.Tools["btnExtraHoursView"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnViewExtraPayments"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnNewExtraHoursView"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnAllCentersView"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnNewExtraHoursViewAllCenters"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnNewReportExtraHours"].SharedProps.Visible = false;
                    this.ultraToolbarsManager1.Tools["btnWeeklySummaryView"].SharedProps.Visible = true;
                    this.ultraToolbarsManager1.Tools["btnHoursSummaryView"].SharedProps.Visible = true;
                }
            }
            // Cleared after the first load, so later refreshes no longer see it as true.
            _expandAll = false;
            _initializing = false;
        }
        #endregion
        #region Private global helper methods

        /// <summary>
        /// Text field that starts out empty; neither constructor reads or changes it.
        /// </summary>
        private string _notPlannifiedEmps = "";

        #endregion
    }
}
