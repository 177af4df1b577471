/*
 * Loads the form's localized texts from a resource assembly named "labels" into string fields,
 * then copies those fields onto labels, check boxes, dock panes, tabs, toolbar tools and the Excel
 * save dialog. It also handles toolbar value changes, refreshing the data when the work-center
 * combo changes. InitializeLabels fills the fields that LoadI18N reads, so it has to run first for
 * the translated texts to appear. The status texts are copied into their own fields (_planning,
 * _inProcess, _sent, _verified, _applied). The toolbar handler reads the shared fields
 * _workCentersTable, _initializing and _typeOfUser to decide whether to refresh.
 */
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Resources;
using System.Reflection;

using integradbaccess.util;

namespace Neo.forms.orh.scheduling
{
	public partial class PresenceControlForm : System.Windows.Forms.Form
	{


		/// <summary>
		/// Fills every localized string field from the "labels" resources. The texts follow
		/// Thread.CurrentUICulture at the time of the call, with the usual fallback to parent and
		/// neutral cultures. Changing the UI culture later does not update these fields unless this
		/// method runs again. To add a new text, add a field, a resource entry under the same key
		/// and a line here.
		/// </summary>
		private void InitializeLabels()
		{
			// Assembly.Load resolves the simple name "labels" through the application's normal
			// probing. If it cannot be found it throws rather than returning null, so a missing
			// resource assembly surfaces as an exception from this method.
			Assembly a = System.Reflection.Assembly.Load("labels");
			// The base name "labels" must match the name of the embedded resources in that
			// assembly. If the neutral resources are absent, the first GetString call below throws
			// MissingManifestResourceException. The manager is kept in the rm field.
			rm = new System.Resources.ResourceManager("labels"
				, a);       

			if (rm != null)
			{ 
				// Each field receives the string stored under a key spelled exactly like the
				// field's name, and the lookup is case-sensitive because IgnoreCase is left false.
				// A key missing from every culture gives null, and LoadI18N later assigns that
				// null to the matching control.
				PresenceControlForm_str_strQuestionWholeWeek = rm.GetString("PresenceControlForm_str_strQuestionWholeWeek");
				PresenceControlForm_str_strErrorApplyingToReality = rm.GetString("PresenceControlForm_str_strErrorApplyingToReality");
				PresenceControlForm_str_strQuestionSendWholeWeek = rm.GetString("PresenceControlForm_str_strQuestionSendWholeWeek");
				PresenceControlForm_str_strGroupByPerson = rm.GetString("PresenceControlForm_str_strGroupByPerson");
				PresenceControlForm_str_strGroupByDay = rm.GetString("PresenceControlForm_str_strGroupByDay");
				PresenceControlForm_str_strGroupByWeek = rm.GetString("PresenceControlForm_str_strGroupByWeek");
				PresenceControlForm_str_strReality = rm.GetString("PresenceControlForm_str_strReality");
				PresenceControlForm_str_strPlanning = rm.GetString("PresenceControlForm_str_strPlanning");
				PresenceControlForm_lbl_lblRequestIDColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblRequestIDColumn_Caption");
				PresenceControlForm_lbl_lblCalendarIDColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblCalendarIDColumn_Caption");
				PresenceControlForm_lbl_lblWeekNumberColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblWeekNumberColumn_Caption");
				PresenceControlForm_lbl_lblDateColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblDateColumn_Caption");
				PresenceControlForm_lbl_lblTypeOfRowColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblTypeOfRowColumn_Caption");
				PresenceControlForm_lbl_lblEmpIDColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblEmpIDColumn_Caption");
				PresenceControlForm_lbl_lblEmpNameColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblEmpNameColumn_Caption");
				PresenceControlForm_lbl_lblTotalHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblTotalHoursColumn_Caption");
				PresenceControlForm_lbl_lblColorColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblColorColumn_Caption");
				PresenceControlForm_lbl_lblbtnCell_Caption = rm.GetString("PresenceControlForm_lbl_lblbtnCell_Caption");
				PresenceControlForm_lbl_lblStatusColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblStatusColumn_Caption");
				PresenceControlForm_lbl_lblRemarksColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblRemarksColumn_Caption");
				// These five status texts are copied by LoadI18N into _planning, _inProcess,
				// _sent, _verified and _applied. Any code using those fields therefore sees the
				// localized wording for the current culture.
				PresenceControlForm_lbl_lblStatusPlanning = rm.GetString("PresenceControlForm_lbl_lblStatusPlanning");
				PresenceControlForm_lbl_lblStatusInProcess = rm.GetString("PresenceControlForm_lbl_lblStatusInProcess");
				PresenceControlForm_lbl_lblStatusSent = rm.GetString("PresenceControlForm_lbl_lblStatusSent");
				PresenceControlForm_lbl_lblStatusVerified = rm.GetString("PresenceControlForm_lbl_lblStatusVerified");
				PresenceControlForm_lbl_lblApplied = rm.GetString("PresenceControlForm_lbl_lblApplied");
				PresenceControlForm_str_strErrorNoDefinedCalendar = rm.GetString("PresenceControlForm_str_strErrorNoDefinedCalendar");
				PresenceControlForm_lbl_lblActionSend = rm.GetString("PresenceControlForm_lbl_lblActionSend");
				PresenceControlForm_lbl_lblActionApply = rm.GetString("PresenceControlForm_lbl_lblActionApply");
				PresenceControlForm_str_strSuccessfulAction = rm.GetString("PresenceControlForm_str_strSuccessfulAction");
				PresenceControlForm_str_strErrorRealityAlreadySent = rm.GetString("PresenceControlForm_str_strErrorRealityAlreadySent");
				PresenceControlForm_str_strErrorRealityAlreadyValidated = rm.GetString("PresenceControlForm_str_strErrorRealityAlreadyValidated");
				PresenceControlForm_str_strErrorEditingReality = rm.GetString("PresenceControlForm_str_strErrorEditingReality");
				PresenceControlForm_str_strErrorDeletingReality = rm.GetString("PresenceControlForm_str_strErrorDeletingReality");
				PresenceControlForm_str_strErrorCreatingReality = rm.GetString("PresenceControlForm_str_strErrorCreatingReality");
				PresenceControlForm_str_strEditingNotAllowed = rm.GetString("PresenceControlForm_str_strEditingNotAllowed");
				PresenceControlForm_str_strPlanningNotEditable = rm.GetString("PresenceControlForm_str_strPlanningNotEditable");
				PresenceControlForm_str_strExportToExcelMessage = rm.GetString("PresenceControlForm_str_strExportToExcelMessage");
				PresenceControlForm_lbl_lblLHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblLHoursColumn_Caption");
				PresenceControlForm_lbl_lblWHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblWHoursColumn_Caption");
				PresenceControlForm_lbl_lblOHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblOHoursColumn_Caption");
				PresenceControlForm_lbl_lblNHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblNHoursColumn_Caption");
				PresenceControlForm_lbl_lblWorkingPercentageColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblWorkingPercentageColumn_Caption");
				PresenceControlForm_lbl_lblHoursInContractColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblHoursInContractColumn_Caption");
				PresenceControlForm_lbl_lblActionEvaluate = rm.GetString("PresenceControlForm_lbl_lblActionEvaluate");
				PresenceControlForm_str_strErrorTooLateDate = rm.GetString("PresenceControlForm_str_strErrorTooLateDate");
				PresenceControlForm_lbl_lblOptions = rm.GetString("PresenceControlForm_lbl_lblOptions");
				PresenceControlForm_lbl_lblNavigation = rm.GetString("PresenceControlForm_lbl_lblNavigation");
				PresenceControlForm_lbl_lblFilter = rm.GetString("PresenceControlForm_lbl_lblFilter");
				PresenceControlForm_lbl_lblManagement = rm.GetString("PresenceControlForm_lbl_lblManagement");
				PresenceControlForm_lbl_lblDateFrom = rm.GetString("PresenceControlForm_lbl_lblDateFrom");
				PresenceControlForm_lbl_lblDateTo = rm.GetString("PresenceControlForm_lbl_lblDateTo");
				PresenceControlForm_lbl_lblGroupBy = rm.GetString("PresenceControlForm_lbl_lblGroupBy");
				PresenceControlForm_lbl_cbSummary = rm.GetString("PresenceControlForm_lbl_cbSummary");
				PresenceControlForm_lbl_cbGroupByJob = rm.GetString("PresenceControlForm_lbl_cbGroupByJob");
				PresenceControlForm_lbl_cbGroupedSummary = rm.GetString("PresenceControlForm_lbl_cbGroupedSummary");
				PresenceControlForm_lbl_btnApply = rm.GetString("PresenceControlForm_lbl_btnApply");
				PresenceControlForm_str_strNoCalendarForWorkCenter = rm.GetString("PresenceControlForm_str_strNoCalendarForWorkCenter");
				PresenceControlForm_str_strErrorInDateRanges = rm.GetString("PresenceControlForm_str_strErrorInDateRanges");
				PresenceControlForm_lbl_lblGenericJobColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblGenericJobColumn_Caption");
				PresenceControlForm_lbl_lblNoGenericJob = rm.GetString("PresenceControlForm_lbl_lblNoGenericJob");
				// Unlike its neighbours, this field and its key use the prefix
				// PresenceControlSchedulingForm. The resource file must contain the key with that
				// exact prefix, and LoadI18N uses it for the btnRefresh caption.
				PresenceControlSchedulingForm_toolbar_btnRefresh = rm.GetString("PresenceControlSchedulingForm_toolbar_btnRefresh");
				PresenceControlForm_toolbar_btnAdd = rm.GetString("PresenceControlForm_toolbar_btnAdd");
				PresenceControlForm_lbl_lblEffectiveTotalColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblEffectiveTotalColumn_Caption");
				PresenceControlForm_toolbar_btnAdd_ToolTip = rm.GetString("PresenceControlForm_toolbar_btnAdd_ToolTip");
				PresenceControlForm_lbl_cbExtraHours = rm.GetString("PresenceControlForm_lbl_cbExtraHours");
				PresenceControlForm_lbl_lblExtraColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblExtraColumn_Caption");
				PresenceControlForm_lbl_lblExtraPayedColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblExtraPayedColumn_Caption");
				PresenceControlForm_lbl_lblExtraMustPayColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblExtraMustPayColumn_Caption");
				PresenceControlForm_lbl_lblNumHoursToPayColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblNumHoursToPayColumn_Caption");
				PresenceControlForm_lbl_btnPayColumn_Caption = rm.GetString("PresenceControlForm_lbl_btnPayColumn_Caption");
				PresenceControlForm_lbl_lblActionPay = rm.GetString("PresenceControlForm_lbl_lblActionPay");
				PresenceControlForm_str_strPayQuestion = rm.GetString("PresenceControlForm_str_strPayQuestion");
				PresenceControlForm_str_strEmptyHoursToPay = rm.GetString("PresenceControlForm_str_strEmptyHoursToPay");
				PresenceControlForm_str_strErrorPayingHours = rm.GetString("PresenceControlForm_str_strErrorPayingHours");
				PresenceControlForm_toolbar_btnView = rm.GetString("PresenceControlForm_toolbar_btnView");
				PresenceControlForm_toolbar_btnPresenceControlView = rm.GetString("PresenceControlForm_toolbar_btnPresenceControlView");
				// LoadI18N assigns this one text to two tools, btnExtraHoursView and
				// btnNewExtraHoursView, so changing this resource renames both.
				PresenceControlForm_toolbar_btnExtraHoursView = rm.GetString("PresenceControlForm_toolbar_btnExtraHoursView");
				PresenceControlForm_toolbar_btnExtraPaymentsView = rm.GetString("PresenceControlForm_toolbar_btnExtraPaymentsView");
				PresenceControlForm_str_strErrorTooLateDateToAddEmps = rm.GetString("PresenceControlForm_str_strErrorTooLateDateToAddEmps");
				PresenceControlForm_lbl_lblExportToExcel = rm.GetString("PresenceControlForm_lbl_lblExportToExcel");
				PresenceControlForm_lbl_lblbtnDeleteColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblbtnDeleteColumn_Caption");
				PresenceControlForm_str_strRealityAlreadySent = rm.GetString("PresenceControlForm_str_strRealityAlreadySent");
				PresenceControlForm_str_strRealityAlreadyVerified = rm.GetString("PresenceControlForm_str_strRealityAlreadyVerified");
				PresenceControlForm_str_strQuestionDeleteFromGrid = rm.GetString("PresenceControlForm_str_strQuestionDeleteFromGrid");
				PresenceControlForm_str_strSuccessfulChange = rm.GetString("PresenceControlForm_str_strSuccessfulChange");
				PresenceControlForm_lbl_lblEmployeeInOtherCenterLab = rm.GetString("PresenceControlForm_lbl_lblEmployeeInOtherCenterLab");
				PresenceControlForm_lbl_lblEmployeeInOtherCenterFinde = rm.GetString("PresenceControlForm_lbl_lblEmployeeInOtherCenterFinde");
				PresenceControlForm_lbl_lblEmployeeInOtherCenterFest = rm.GetString("PresenceControlForm_lbl_lblEmployeeInOtherCenterFest");
				PresenceControlForm_lbl_lblEmployeeInOtherCenterNoct = rm.GetString("PresenceControlForm_lbl_lblEmployeeInOtherCenterNoct");
				PresenceControlForm_toolbar_btnAllCentersView = rm.GetString("PresenceControlForm_toolbar_btnAllCentersView");
				PresenceControlForm_lbl_lblAbsence = rm.GetString("PresenceControlForm_lbl_lblAbsence");
				PresenceControlForm_lbl_lblTypeOfAbsenceColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblTypeOfAbsenceColumn_Caption");
				PresenceControlForm_lbl_lblAbsenceColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblAbsenceColumn_Caption");
				PresenceControlForm_lbl_lblHoliday = rm.GetString("PresenceControlForm_lbl_lblHoliday");
				PresenceControlForm_lbl_AllDay = rm.GetString("PresenceControlForm_lbl_AllDay");
				PresenceControlForm_lbl_lblWorkCenterColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblWorkCenterColumn_Caption");
				PresenceControlForm_str_strEmptyMoneyToPay = rm.GetString("PresenceControlForm_str_strEmptyMoneyToPay");
				PresenceControlForm_lbl_lblExtraHoursPayedID_Caption = rm.GetString("PresenceControlForm_lbl_lblExtraHoursPayedID_Caption");
				PresenceControlForm_toolbar_btnExtraHoursViewAllCenters = rm.GetString("PresenceControlForm_toolbar_btnExtraHoursViewAllCenters");
				PresenceControlForm_toolbar_btnNewReportExtraHours = rm.GetString("PresenceControlForm_toolbar_btnNewReportExtraHours");
				PresenceControlForm_lbl_lblMonthPayed_Caption = rm.GetString("PresenceControlForm_lbl_lblMonthPayed_Caption");
				PresenceControlForm_lbl_lblWorkingCalendar_Caption = rm.GetString("PresenceControlForm_lbl_lblWorkingCalendar_Caption");
				PresenceControlForm_lbl_lblHoursPayed_Caption = rm.GetString("PresenceControlForm_lbl_lblHoursPayed_Caption");
				PresenceControlForm_lbl_lblQuantityPayed_Caption = rm.GetString("PresenceControlForm_lbl_lblQuantityPayed_Caption");
				PresenceControlForm_lbl_lblDateVerified_Caption = rm.GetString("PresenceControlForm_lbl_lblDateVerified_Caption");
				PresenceControlForm_lbl_lblMonthColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblMonthColumn_Caption");
				PresenceControlForm_lbl_lblRealTotalColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblRealTotalColumn_Caption");
				PresenceControlForm_lbl_lblContractTotalHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblContractTotalHoursColumn_Caption");
				PresenceControlForm_lbl_lblLExtraHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblLExtraHoursColumn_Caption");
				PresenceControlForm_lbl_lblWExtraHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblWExtraHoursColumn_Caption");
				PresenceControlForm_lbl_lblOExtraHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblOExtraHoursColumn_Caption");
				PresenceControlForm_lbl_lblDayExtraHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblDayExtraHoursColumn_Caption");
				PresenceControlForm_lbl_lblNExtraHoursColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblNExtraHoursColumn_Caption");
				PresenceControlForm_lbl_lblTotalColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblTotalColumn_Caption");
				PresenceControlForm_lbl_lblHoursToPayColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblHoursToPayColumn_Caption");
				PresenceControlForm_lbl_lblMoneyToPayeColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblMoneyToPayeColumn_Caption");
				PresenceControlForm_lbl_lblHoursAlreadyPayedColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblHoursAlreadyPayedColumn_Caption");
				PresenceControlForm_lbl_lblQuantityAlreadyPayedColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblQuantityAlreadyPayedColumn_Caption");
				PresenceControlForm_lbl_lblHoursLeftColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblHoursLeftColumn_Caption");
				PresenceControlForm_lbl_lblHoursLeftTotalColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblHoursLeftTotalColumn_Caption");
				PresenceControlForm_lbl_lblAllMyCenters = rm.GetString("PresenceControlForm_lbl_lblAllMyCenters");
				PresenceControlForm_toolbar_btnHoursSummaryView = rm.GetString("PresenceControlForm_toolbar_btnHoursSummaryView");
				PresenceControlForm_lbl_lblWeekNumber = rm.GetString("PresenceControlForm_lbl_lblWeekNumber");
				PresenceControlForm_str_strOnlyValidatedInfo = rm.GetString("PresenceControlForm_str_strOnlyValidatedInfo");
				PresenceControlForm_lbl_lblViewNotAllowed = rm.GetString("PresenceControlForm_lbl_lblViewNotAllowed");
				PresenceControlForm_lbl_lblWorkCenterIDColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblWorkCenterIDColumn_Caption");
				PresenceControlForm_lbl_lblWorkingCalendarIDColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblWorkingCalendarIDColumn_Caption");
				PresenceControlForm_str_strEditingNotAllowedFromThisView = rm.GetString("PresenceControlForm_str_strEditingNotAllowedFromThisView");
				PresenceControlForm_str_strNoCalendar = rm.GetString("PresenceControlForm_str_strNoCalendar");
				PresenceControlForm_lbl_lblEmployeeTypeColumnColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblEmployeeTypeColumnColumn_Caption");
				PresenceControlForm_lbl_lblWeeklySummaryView = rm.GetString("PresenceControlForm_lbl_lblWeeklySummaryView");
				PresenceControlForm_lbl_lblNightHoursToPayColumn_Caption = rm.GetString("PresenceControlForm_lbl_lblNightHoursToPayColumn_Caption");
				PresenceControlForm_str_strBelongsTo = rm.GetString("PresenceControlForm_str_strBelongsTo");
				PresenceControlForm_str_strNotAllowedViewForAllCenters = rm.GetString("PresenceControlForm_str_strNotAllowedViewForAllCenters");
				PresenceControlForm_str_strNotAllowedToEditReality = rm.GetString("PresenceControlForm_str_strNotAllowedToEditReality");
				PresenceControlForm_str_strTooManyExtraHours = rm.GetString("PresenceControlForm_str_strTooManyExtraHours");
				PresenceControlForm_str_strInvalidHour = rm.GetString("PresenceControlForm_str_strInvalidHour");
				PresenceControlForm_str_strEmployeeInHolidays = rm.GetString("PresenceControlForm_str_strEmployeeInHolidays");
				PresenceControlForm_lbl_lblEmployeeInOtherCenter = rm.GetString("PresenceControlForm_lbl_lblEmployeeInOtherCenter");
				PresenceControlForm_str_strTooManyHoursPayed = rm.GetString("PresenceControlForm_str_strTooManyHoursPayed");
			}
		}

		/// <summary>
		/// Pushes the texts loaded by InitializeLabels onto the form's controls and toolbar. It
		/// only copies values and looks nothing up itself, so whatever the fields hold at call time
		/// is what the user sees.
		/// </summary>
		private void LoadI18N()
		{
			// The status strings are copied into separate fields rather than read from the
			// resource fields directly. If a key was missing, the copy is null as well.
			_planning = PresenceControlForm_lbl_lblStatusPlanning;
			_inProcess = PresenceControlForm_lbl_lblStatusInProcess;
			_sent = PresenceControlForm_lbl_lblStatusSent;
			_verified = PresenceControlForm_lbl_lblStatusVerified;
			_applied = PresenceControlForm_lbl_lblApplied;

			// The date pickers and the group-by list take their caption through a Label property
			// instead of Text.
			neoDatePickerFrom.Label = PresenceControlForm_lbl_lblDateFrom;
			neoDatePickerTo.Label = PresenceControlForm_lbl_lblDateTo;
			neoListBoxGroupBy.Label = PresenceControlForm_lbl_lblGroupBy;
			cbGroupByJob.Text = PresenceControlForm_lbl_cbGroupByJob;
			cbGroupedSummary.Text = PresenceControlForm_lbl_cbGroupedSummary;
			btnApply.Text = PresenceControlForm_lbl_btnApply;

			// ControlPanes[0] addresses the first dock pane by position, so reordering panes in
			// the designer changes which pane receives the options caption.
			this.ultraDockManager1.ControlPanes[0].Text = PresenceControlForm_lbl_lblOptions;
			// The tabs are looked up by the keys "Navigation" and "Filter". These strings must
			// match the keys given to the tabs, not their visible text.
			this.ultraTabControlRight.Tabs["Navigation"].Text = PresenceControlForm_lbl_lblNavigation;
			this.ultraTabControlRight.Tabs["Filter"].Text = PresenceControlForm_lbl_lblFilter;

			// Tools are looked up by key, and the caption goes on SharedProps. Every instance of
			// the tool, on any toolbar or menu, therefore shows the same text.
			this.ultraToolbarsManager1.Tools["btnRefresh"].SharedProps.Caption = PresenceControlSchedulingForm_toolbar_btnRefresh;

			this.ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Caption = PresenceControlForm_toolbar_btnAdd;
			// The add button is the only tool here that also gets a localized tooltip. The other
			// tools keep whatever tooltip they already have.
			this.ultraToolbarsManager1.Tools["btnAdd"].SharedProps.ToolTipText = PresenceControlForm_toolbar_btnAdd_ToolTip;

			this.ultraToolbarsManager1.Tools["btnView"].SharedProps.Caption = PresenceControlForm_toolbar_btnView;
			this.ultraToolbarsManager1.Tools["btnPresenceControlView"].SharedProps.Caption = PresenceControlForm_toolbar_btnPresenceControlView;
			this.ultraToolbarsManager1.Tools["btnExtraHoursView"].SharedProps.Caption = PresenceControlForm_toolbar_btnExtraHoursView;
			// The tool key is "btnViewExtraPayments", a different word order from the field name.
			// The lookup must use the tool's real key, not the field's name.
			this.ultraToolbarsManager1.Tools["btnViewExtraPayments"].SharedProps.Caption = PresenceControlForm_toolbar_btnExtraPaymentsView;
			this.ultraToolbarsManager1.Tools["btnAllCentersView"].SharedProps.Caption = PresenceControlForm_toolbar_btnAllCentersView;
			// This tool reuses the same caption as btnExtraHoursView, so the two tools show
			// identical text.
			this.ultraToolbarsManager1.Tools["btnNewExtraHoursView"].SharedProps.Caption = PresenceControlForm_toolbar_btnExtraHoursView;
			// The all-centers variant of the new extra-hours view has its own caption field,
			// unlike btnNewExtraHoursView just above.
			this.ultraToolbarsManager1.Tools["btnNewExtraHoursViewAllCenters"].SharedProps.Caption = PresenceControlForm_toolbar_btnExtraHoursViewAllCenters;
			this.ultraToolbarsManager1.Tools["btnNewReportExtraHours"].SharedProps.Caption = PresenceControlForm_toolbar_btnNewReportExtraHours;
			this.ultraToolbarsManager1.Tools["btnHoursSummaryView"].SharedProps.Caption = PresenceControlForm_toolbar_btnHoursSummaryView;
			// The weekly summary tool takes its caption from a label field (lblWeeklySummaryView)
			// rather than one with a toolbar prefix. That resource entry must therefore exist
			// under its label key.
			this.ultraToolbarsManager1.Tools["btnWeeklySummaryView"].SharedProps.Caption = PresenceControlForm_lbl_lblWeeklySummaryView;

			// Only the dialog title is localized here. Filters and default names keep their
			// existing values.
			saveExcelDialog.Title = PresenceControlForm_lbl_lblExportToExcel;

		}

		/// <summary>
		/// Handles value changes of toolbar tools. Only the "cmbWorkCenter" key triggers any work;
		/// changes to other tools pass through without effect apart from the log line.
		/// </summary>
		private void ultraToolbarsManager1_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
		{
			// Writes a debug entry on every call, including calls that the guard below then
			// ignores.
			Log.Write("PresenceControlForm.ultraToolbarsManager1_ToolValueChanged()", Log.DEBUG);
			// A refresh is allowed when a work-center table exists and one of three cases holds:
			// initialization is over, the table has exactly one row, or it has rows and
			// _typeOfUser is 0. For example, while initializing with 3 rows and _typeOfUser 1, all
			// three cases fail and nothing refreshes. With 1 row during initialization, the
			// refresh runs. After initialization, even an empty table passes, because
			// !_initializing alone is true.
			if(_workCentersTable != null && (!_initializing || _workCentersTable.Rows.Count == 1 || (_workCentersTable.Rows.Count > 0 && _typeOfUser == 0)))
			{
				// The switch is on the tool key, so renaming the combo's key in the designer
				// silently stops the refresh.
				switch(e.Tool.Key)
				{
					case "cmbWorkCenter" : 
						// _expandAll is set before RefreshData is called, so any read of it during
						// that refresh sees true.
						_expandAll = true;
						// The refresh runs synchronously inside the toolbar event, so the combo
						// change completes only after the data has been reloaded.
						RefreshData(); 
						break;
				}
			}
		}
	}
}
