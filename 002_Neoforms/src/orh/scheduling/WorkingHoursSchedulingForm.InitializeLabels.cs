/*
 * Fills the form's display-text fields from a resource assembly named "labels": it loads that
 * assembly, keeps a ResourceManager for it in the rm field, then reads each string under a key
 * that matches the name of the field it goes into. Toolbar captions, label and checkbox texts,
 * grid column captions, confirmation and error messages, and the print preview dialog's tool,
 * status bar and accessibility texts are all read this way in one straight pass. The texts follow
 * the UI culture at the moment of the call, and the fields keep them until the method runs again.
 * It has no branching, so every field is assigned or an exception stops the pass part way through.
 */
using System.Windows.Forms;
using JallaRa;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using IntegraDBAccess;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : System.Windows.Forms.Form
    {
        #region private members

        /// <summary>
        /// Reads every text the form shows into its string fields. Any code that reads these fields
        /// must run after this method, because until then they hold nothing from the resources.
        /// Running it again builds a new ResourceManager, replaces rm and reads every key again
        /// under whatever UI culture is current then, so it is also the way to pick up a culture
        /// change; nothing else here refreshes the fields.
        /// </summary>
        private void InitializeLabels()
        {
            // Binds by simple name only, with no version, culture or public key token, so the
            // runtime looks for an assembly called "labels" in the usual probing locations. If
            // none is found or it cannot be loaded, Assembly.Load throws (for example
            // FileNotFoundException), the exception leaves this method, rm keeps its old value and
            // no field below is touched.
            System.Reflection.Assembly neoResources = System.Reflection.Assembly.Load("labels");
            // The base name "labels" means the manager looks for the neutral resources named
            // "labels.resources" inside that assembly and for culture-specific satellite
            // assemblies next to it. The constructor does not open any resources yet; problems
            // such as a missing neutral resource set only show up at the first GetString call
            // below. The manager is kept in the rm field so other code on the form can look up
            // further strings later with the same lookup rules.
            rm = new System.Resources.ResourceManager("labels", neoResources);
            // All the lookups run inside this block. Each line reads one key and stores the result
            // in the field of the same name, so adding a new text means adding a field, a resource
            // entry with the exact same key, and a line here.
            if (rm != null) {
                // Each GetString uses the current thread's CurrentUICulture and falls back along
                // the culture chain. With es-ES, for example, it tries the es-ES satellite, then
                // es, then the neutral resources in "labels"; if the key is in none of them the
                // call returns null and the field holds null. If not even the neutral resource set
                // can be found, this first call throws MissingManifestResourceException and no
                // field in this method gets assigned.
                WorkingHoursSchedulingForm_toolbar_btnReplace = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnReplace");
                // Keys are matched exactly and with case sensitivity by default, so the key string
                // here must match the resource entry character for character, including spelling
                // such as "Masive" or "Succesful" further down. A key that differs only in letter
                // case or spelling yields null instead of an error.
                WorkingHoursSchedulingForm_lbl_lblDateFrom = rm.GetString("WorkingHoursSchedulingForm_lbl_lblDateFrom");
                WorkingHoursSchedulingForm_lbl_lblDateTo = rm.GetString("WorkingHoursSchedulingForm_lbl_lblDateTo");
                // The time labels come in pairs numbered 1 and 2 for the from and to ends; each of
                // the four is a separate key, so all four must exist in the resources for the form
                // to get every caption.
                WorkingHoursSchedulingForm_lbl_lblTimeFrom1 = rm.GetString("WorkingHoursSchedulingForm_lbl_lblTimeFrom1");
                WorkingHoursSchedulingForm_lbl_lblTimeFrom2 = rm.GetString("WorkingHoursSchedulingForm_lbl_lblTimeFrom2");
                WorkingHoursSchedulingForm_lbl_lblTimeTo1 = rm.GetString("WorkingHoursSchedulingForm_lbl_lblTimeTo1");
                WorkingHoursSchedulingForm_lbl_lblTimeTo2 = rm.GetString("WorkingHoursSchedulingForm_lbl_lblTimeTo2");
                WorkingHoursSchedulingForm_lbl_lblBelongTo = rm.GetString("WorkingHoursSchedulingForm_lbl_lblBelongTo");
                // These toolbar keys each give one view-switch button caption. Because the culture
                // is read per call, a change to CurrentUICulture on another thread while this runs
                // could leave captions in mixed languages; callers get consistent texts only if
                // the culture is steady for the whole pass.
                WorkingHoursSchedulingForm_toolbar_btnCalendarView = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnCalendarView");
                WorkingHoursSchedulingForm_toolbar_btnDayView = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnDayView");
                WorkingHoursSchedulingForm_toolbar_btnMonthView = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnMonthView");
                WorkingHoursSchedulingForm_toolbar_btnTableDayView = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnTableDayView");
                WorkingHoursSchedulingForm_toolbar_btnTableView = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnTableView");
                WorkingHoursSchedulingForm_toolbar_btnTableWeekView = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnTableWeekView");
                WorkingHoursSchedulingForm_toolbar_btnWeekView = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnWeekView");
                WorkingHoursSchedulingForm_toolbar_btnTableWeekGroupedView = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnTableWeekGroupedView");
                // The work-center combo's caption is read from the toolbar group of keys even
                // though the other combo-like texts come from the lbl group; the prefix in the key
                // is only part of the name and has no effect on lookup.
                WorkingHoursSchedulingForm_toolbar_cmbWorkCenter = rm.GetString("WorkingHoursSchedulingForm_toolbar_cmbWorkCenter");
                // Shift1 and Shift2 keep the same numbering as the time-from and time-to labels
                // read above, one caption per shift.
                WorkingHoursSchedulingForm_lbl_Shift1 = rm.GetString("WorkingHoursSchedulingForm_lbl_Shift1");
                WorkingHoursSchedulingForm_lbl_Shift2 = rm.GetString("WorkingHoursSchedulingForm_lbl_Shift2");
                // The seven weekday checkbox captions are read one by one in Monday to Sunday
                // order; cbWholeWeek, read much further down, is a separate key that covers the
                // whole-week option.
                WorkingHoursSchedulingForm_lbl_cbMonday = rm.GetString("WorkingHoursSchedulingForm_lbl_cbMonday");
                WorkingHoursSchedulingForm_lbl_cbTuesday = rm.GetString("WorkingHoursSchedulingForm_lbl_cbTuesday");
                WorkingHoursSchedulingForm_lbl_cbWednesday = rm.GetString("WorkingHoursSchedulingForm_lbl_cbWednesday");
                WorkingHoursSchedulingForm_lbl_cbThursday = rm.GetString("WorkingHoursSchedulingForm_lbl_cbThursday");
                WorkingHoursSchedulingForm_lbl_cbFriday = rm.GetString("WorkingHoursSchedulingForm_lbl_cbFriday");
                WorkingHoursSchedulingForm_lbl_cbSaturday = rm.GetString("WorkingHoursSchedulingForm_lbl_cbSaturday");
                WorkingHoursSchedulingForm_lbl_cbSunday = rm.GetString("WorkingHoursSchedulingForm_lbl_cbSunday");
                // Button captions for delete, apply and recurrence. They are read like every other
                // key, with null stored for any key the resources do not hold.
                WorkingHoursSchedulingForm_lbl_btnDelete = rm.GetString("WorkingHoursSchedulingForm_lbl_btnDelete");
                WorkingHoursSchedulingForm_lbl_btnApply = rm.GetString("WorkingHoursSchedulingForm_lbl_btnApply");
                WorkingHoursSchedulingForm_lbl_btnRecurrence = rm.GetString("WorkingHoursSchedulingForm_lbl_btnRecurrence");
                // The str_ keys hold the question and message texts shown in dialogs. Each is
                // stored as the resource gives it; this method does no formatting, so any
                // placeholders the texts contain are still there in the fields.
                WorkingHoursSchedulingForm_str_strQuestionDeleteDay = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDeleteDay");
                WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveDay = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveDay");
                WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveMultiSelection = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveMultiSelection");
                // The WithEmp variants are separate keys from the three delete questions just
                // above them, so each of the six delete questions can have its own wording in the
                // resources.
                WorkingHoursSchedulingForm_str_strQuestionDeleteDayWithEmp = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDeleteDayWithEmp");
                WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveDayWithEmp = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveDayWithEmp");
                WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveMultiSelectionWithEmp = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDeleteMassiveMultiSelectionWithEmp");
                // Messages for the case of a work center without a calendar and for a failed
                // scheduling edit. Like all the others, their values depend only on the culture in
                // effect at the time of this call.
                WorkingHoursSchedulingForm_str_strNoCalendarForWorkCenter = rm.GetString("WorkingHoursSchedulingForm_str_strNoCalendarForWorkCenter");
                WorkingHoursSchedulingForm_str_strErrorEditingScheduling = rm.GetString("WorkingHoursSchedulingForm_str_strErrorEditingScheduling");
                // Caption for the root node of a tree, read into its own field so that whatever
                // code builds the tree can use the localized text.
                WorkingHoursSchedulingForm_lbl_lblTreeRootNode = rm.GetString("WorkingHoursSchedulingForm_lbl_lblTreeRootNode");
                // The _Caption keys give grid column header texts. A null here leaves the field
                // null, so any column captioned from such a field would receive no text from the
                // resources.
                WorkingHoursSchedulingForm_lbl_lblRequestIDColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblRequestIDColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblCalendarIDColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblCalendarIDColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblDateColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblDateColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblEmpIDColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblEmpIDColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblEmpNameColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblEmpNameColumn_Caption");
                // The total-hours caption is distinct from the lblTotalColumn and
                // lblEffectiveTotalColumn captions read further down; three keys, three fields.
                WorkingHoursSchedulingForm_lbl_lblTotalHoursColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblTotalHoursColumn_Caption");
                // Selection-check messages for a missing work center or employee, followed by
                // confirmation, shift and edit-error texts, all stored untouched.
                WorkingHoursSchedulingForm_str_strNoWorkingCenterSelected = rm.GetString("WorkingHoursSchedulingForm_str_strNoWorkingCenterSelected");
                WorkingHoursSchedulingForm_str_strNoEmployeeSelected = rm.GetString("WorkingHoursSchedulingForm_str_strNoEmployeeSelected");
                WorkingHoursSchedulingForm_str_strCorrectSchedulePlanningInserted = rm.GetString("WorkingHoursSchedulingForm_str_strCorrectSchedulePlanningInserted");
                WorkingHoursSchedulingForm_str_strWorkCenterShifts = rm.GetString("WorkingHoursSchedulingForm_str_strWorkCenterShifts");
                WorkingHoursSchedulingForm_str_strChangeNotAllowedDueToEmpShifts = rm.GetString("WorkingHoursSchedulingForm_str_strChangeNotAllowedDueToEmpShifts");
                WorkingHoursSchedulingForm_str_strErrorEditingEmployeeScheduling = rm.GetString("WorkingHoursSchedulingForm_str_strErrorEditingEmployeeScheduling");
                WorkingHoursSchedulingForm_str_strQuestionDeleteSelectedScheduling = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDeleteSelectedScheduling");
                WorkingHoursSchedulingForm_str_strQuestionDeleteSeveralSelectedScheduling = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDeleteSeveralSelectedScheduling");
                WorkingHoursSchedulingForm_str_strErrorDeletingScheduling = rm.GetString("WorkingHoursSchedulingForm_str_strErrorDeletingScheduling");
                WorkingHoursSchedulingForm_str_strErrorInDateRanges = rm.GetString("WorkingHoursSchedulingForm_str_strErrorInDateRanges");
                WorkingHoursSchedulingForm_str_strErrorInShifts = rm.GetString("WorkingHoursSchedulingForm_str_strErrorInShifts");
                // The header label for neoUltraTree1 sits under the toolbar group of keys; the
                // field name keeps the control name as it stands.
                WorkingHoursSchedulingForm_toolbar_neoUltraTree1_HeaderLabel = rm.GetString("WorkingHoursSchedulingForm_toolbar_neoUltraTree1_HeaderLabel");
                // Week-number column caption; the separate lblWeekNumber key read later holds a
                // different text in its own field.
                WorkingHoursSchedulingForm_lbl_lblWeekNumberColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblWeekNumberColumn_Caption");
                // Three grouping captions, by person, day and week, each under its own key.
                WorkingHoursSchedulingForm_lbl_lblGroupByPerson = rm.GetString("WorkingHoursSchedulingForm_lbl_lblGroupByPerson");
                WorkingHoursSchedulingForm_lbl_lblGroupByDay = rm.GetString("WorkingHoursSchedulingForm_lbl_lblGroupByDay");
                WorkingHoursSchedulingForm_lbl_lblGroupByWeek = rm.GetString("WorkingHoursSchedulingForm_lbl_lblGroupByWeek");
                // Print-related captions for the toolbar, including preview and direct printing;
                // they are read here along with everything else whether or not printing is ever
                // used.
                WorkingHoursSchedulingForm_toolbar_btnPrint = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnPrint");
                WorkingHoursSchedulingForm_toolbar_btnPrintPreview = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnPrintPreview");
                WorkingHoursSchedulingForm_toolbar_btnPrintDirectly = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnPrintDirectly");
                // Caption for the export-to-Excel option, read like any other label; this method
                // itself exports nothing.
                WorkingHoursSchedulingForm_lbl_lblExportToExcel = rm.GetString("WorkingHoursSchedulingForm_lbl_lblExportToExcel");
                // Captions for the from and to date pickers. They are separate from lblDateFrom
                // and lblDateTo read at the top, so both pairs must be present in the resources.
                WorkingHoursSchedulingForm_lbl_neoDatePickerFrom = rm.GetString("WorkingHoursSchedulingForm_lbl_neoDatePickerFrom");
                WorkingHoursSchedulingForm_lbl_neoDatePickerTo = rm.GetString("WorkingHoursSchedulingForm_lbl_neoDatePickerTo");
                WorkingHoursSchedulingForm_lbl_btnReload = rm.GetString("WorkingHoursSchedulingForm_lbl_btnReload");
                // The LHours, WHours, OHours and NHours keys are kept exactly as named; each
                // supplies the caption of one hours column in the grid.
                WorkingHoursSchedulingForm_lbl_lblLHoursColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblLHoursColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblWHoursColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblWHoursColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblOHoursColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblOHoursColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblNHoursColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblNHoursColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblTotalColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblTotalColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblWorkingPercentageColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblWorkingPercentageColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblHoursInContractColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblHoursInContractColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblRemarksColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblRemarksColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblColorColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblColorColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblEffectiveTotalColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblEffectiveTotalColumn_Caption");
                // Section captions for options, navigation and the Masive assignment panel, read
                // by their exact key names.
                WorkingHoursSchedulingForm_lbl_lblOptions = rm.GetString("WorkingHoursSchedulingForm_lbl_lblOptions");
                WorkingHoursSchedulingForm_lbl_lblNavigation = rm.GetString("WorkingHoursSchedulingForm_lbl_lblNavigation");
                WorkingHoursSchedulingForm_lbl_lblMasiveAssignment = rm.GetString("WorkingHoursSchedulingForm_lbl_lblMasiveAssignment");
                WorkingHoursSchedulingForm_lbl_lblPrintDay = rm.GetString("WorkingHoursSchedulingForm_lbl_lblPrintDay");
                WorkingHoursSchedulingForm_lbl_lblPrintWeek = rm.GetString("WorkingHoursSchedulingForm_lbl_lblPrintWeek");
                // The question for deleting several appointments is a separate key from the other
                // delete questions already read.
                WorkingHoursSchedulingForm_str_strQuestionDeleteSeveralAppointments = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDeleteSeveralAppointments");
                // The numbered warning messages are read for 0 through 9 here, 10 a little further
                // down, then 15, 3bis and 15bis later on. No keys numbered 11 to 14 are read, so
                // fields with those numbers, if there were any, would not be filled by this
                // method.
                WorkingHoursSchedulingForm_msg_warningMessage0 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage0");
                WorkingHoursSchedulingForm_msg_warningMessage1 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage1");
                WorkingHoursSchedulingForm_msg_warningMessage2 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage2");
                WorkingHoursSchedulingForm_msg_warningMessage3 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage3");
                WorkingHoursSchedulingForm_msg_warningMessage4 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage4");
                WorkingHoursSchedulingForm_msg_warningMessage5 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage5");
                WorkingHoursSchedulingForm_msg_warningMessage6 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage6");
                WorkingHoursSchedulingForm_msg_warningMessage7 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage7");
                WorkingHoursSchedulingForm_msg_warningMessage8 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage8");
                WorkingHoursSchedulingForm_msg_warningMessage9 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage9");
                // Error, closed-scheduling and success texts. strSuccessfulChange here and
                // lblSuccesfulChange read later are two keys with different spelling and two
                // separate fields.
                WorkingHoursSchedulingForm_str_strErrorDeletingSchRequest = rm.GetString("WorkingHoursSchedulingForm_str_strErrorDeletingSchRequest");
                WorkingHoursSchedulingForm_str_strClosedScheduling = rm.GetString("WorkingHoursSchedulingForm_str_strClosedScheduling");
                WorkingHoursSchedulingForm_str_strSuccessfulChange = rm.GetString("WorkingHoursSchedulingForm_str_strSuccessfulChange");
                WorkingHoursSchedulingForm_str_strSuccessfulCopy = rm.GetString("WorkingHoursSchedulingForm_str_strSuccessfulCopy");
                // Filter and summary captions; cbSummary and cbGroupedSummary are checkbox texts
                // under separate keys.
                WorkingHoursSchedulingForm_lbl_lblFilter = rm.GetString("WorkingHoursSchedulingForm_lbl_lblFilter");
                WorkingHoursSchedulingForm_lbl_cbSummary = rm.GetString("WorkingHoursSchedulingForm_lbl_cbSummary");
                WorkingHoursSchedulingForm_lbl_cbGroupedSummary = rm.GetString("WorkingHoursSchedulingForm_lbl_cbGroupedSummary");
                WorkingHoursSchedulingForm_lbl_GroupedByGenericJob = rm.GetString("WorkingHoursSchedulingForm_lbl_GroupedByGenericJob");
                // Grouping and generic-job captions, including the text used when no generic job
                // applies, each stored under its own key.
                WorkingHoursSchedulingForm_lbl_GroupBy = rm.GetString("WorkingHoursSchedulingForm_lbl_GroupBy");
                WorkingHoursSchedulingForm_lbl_lblAverageColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblAverageColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblGenericJobColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblGenericJobColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblNoGenericJob = rm.GetString("WorkingHoursSchedulingForm_lbl_lblNoGenericJob");
                // Messages refusing a grouping; two distinct keys for the employee-specific case
                // and the general case.
                WorkingHoursSchedulingForm_str_strGroupByEmployeeNotAllowed = rm.GetString("WorkingHoursSchedulingForm_str_strGroupByEmployeeNotAllowed");
                WorkingHoursSchedulingForm_str_strGroupNotAllowed = rm.GetString("WorkingHoursSchedulingForm_str_strGroupNotAllowed");
                // Toolbar captions for refresh and add; the add button also has its own tooltip
                // key, read on the next line after it.
                WorkingHoursSchedulingForm_toolbar_btnRefresh = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnRefresh");
                WorkingHoursSchedulingForm_toolbar_btnAdd = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnAdd");
                // Tooltips follow the same lookup rules as captions, so a tooltip key missing from
                // the resources also leaves its field null.
                WorkingHoursSchedulingForm_toolbar_btnAdd_ToolTip = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnAdd_ToolTip");
                WorkingHoursSchedulingForm_str_strErrorNoContract = rm.GetString("WorkingHoursSchedulingForm_str_strErrorNoContract");
                WorkingHoursSchedulingForm_lbl_lblWorkCenterColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblWorkCenterColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblExtraColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblExtraColumn_Caption");
                // Captions for opening and closing scheduling; the confirmation questions for
                // these actions come from separate str_ keys read further down.
                WorkingHoursSchedulingForm_toolbar_btnOpenScheduling = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnOpenScheduling");
                WorkingHoursSchedulingForm_toolbar_btnCloseScheduling = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnCloseScheduling");
                // warningMessage10 is read here, out of numeric order with the earlier ones; the
                // position in this list has no effect on lookup, only the key string matters.
                WorkingHoursSchedulingForm_msg_warningMessage10 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage10");
                // Tooltip text for the more-activity indicator of the week view, stored like any
                // other string.
                WorkingHoursSchedulingForm_UltraWeekView_MoreActivityIndicator_ToolTip_Text = rm.GetString("WorkingHoursSchedulingForm_UltraWeekView_MoreActivityIndicator_ToolTip_Text");
                // Captions for the Masive add and delete actions and for the actions menu header,
                // under exact key names.
                WorkingHoursSchedulingForm_lbl_lblActionAddMassive = rm.GetString("WorkingHoursSchedulingForm_lbl_lblActionAddMassive");
                WorkingHoursSchedulingForm_lbl_lblActionDeleteMassive = rm.GetString("WorkingHoursSchedulingForm_lbl_lblActionDeleteMassive");
                WorkingHoursSchedulingForm_lbl_Actions = rm.GetString("WorkingHoursSchedulingForm_lbl_Actions");
                // The general delete question; the grid-specific one and the confirm-delete one
                // below are different keys with their own fields.
                WorkingHoursSchedulingForm_str_strQuestionDelete = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDelete");
                WorkingHoursSchedulingForm_lbl_lblbtnDeleteColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblbtnDeleteColumn_Caption");
                // Messages for a date that is too early or too late. Any date limits they describe
                // are applied elsewhere; this method only loads the texts.
                WorkingHoursSchedulingForm_str_strDateTooEarly = rm.GetString("WorkingHoursSchedulingForm_str_strDateTooEarly");
                WorkingHoursSchedulingForm_str_strDateTooLate = rm.GetString("WorkingHoursSchedulingForm_str_strDateTooLate");
                WorkingHoursSchedulingForm_str_strQuestionDeleteFromGrid = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionDeleteFromGrid");
                // The key names RRHH as it stands; the text is read the same way as every other
                // message.
                WorkingHoursSchedulingForm_str_strChangeNotAllowedForRRHHUser = rm.GetString("WorkingHoursSchedulingForm_str_strChangeNotAllowedForRRHHUser");
                WorkingHoursSchedulingForm_str_strQuestionOpenScheduling = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionOpenScheduling");
                WorkingHoursSchedulingForm_str_strQuestionCloseScheduling = rm.GetString("WorkingHoursSchedulingForm_str_strQuestionCloseScheduling");
                WorkingHoursSchedulingForm_toolbar_btnActions = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnActions");
                // Absence-related column captions and labels, one key each.
                WorkingHoursSchedulingForm_lbl_lblAbsenceColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblAbsenceColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblTypeOfAbsenceColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblTypeOfAbsenceColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblHoliday = rm.GetString("WorkingHoursSchedulingForm_lbl_lblHoliday");
                WorkingHoursSchedulingForm_lbl_lblAbsence = rm.GetString("WorkingHoursSchedulingForm_lbl_lblAbsence");
                // strEmployeeOnHolidays here and strEmployeeInHolidays further down are two
                // different keys and two different fields.
                WorkingHoursSchedulingForm_str_strEmployeeOnHolidays = rm.GetString("WorkingHoursSchedulingForm_str_strEmployeeOnHolidays");
                // Caption for all-day entries, then warningMessage15 and the whole-week checkbox
                // caption.
                WorkingHoursSchedulingForm_lbl_AllDay = rm.GetString("WorkingHoursSchedulingForm_lbl_AllDay");
                WorkingHoursSchedulingForm_msg_warningMessage15 = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage15");
                WorkingHoursSchedulingForm_lbl_cbWholeWeek = rm.GetString("WorkingHoursSchedulingForm_lbl_cbWholeWeek");
                // Three status captions, closed, open, and both, each under its own key.
                WorkingHoursSchedulingForm_lbl_lblClosed = rm.GetString("WorkingHoursSchedulingForm_lbl_lblClosed");
                WorkingHoursSchedulingForm_lbl_lblOpen = rm.GetString("WorkingHoursSchedulingForm_lbl_lblOpen");
                WorkingHoursSchedulingForm_lbl_lblOpenAndClosed = rm.GetString("WorkingHoursSchedulingForm_lbl_lblOpenAndClosed");
                // msgEmployeeAlreadyInTree here and lblEmployeeAlreadyInTree later are distinct
                // keys stored in distinct fields.
                WorkingHoursSchedulingForm_msg_msgEmployeeAlreadyInTree = rm.GetString("WorkingHoursSchedulingForm_msg_msgEmployeeAlreadyInTree");
                // The four lblEmployeeInOtherCenter keys end in Lab, Finde, Fest and Noct as they
                // stand; each is read into the field with the same name.
                WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterLab = rm.GetString("WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterLab");
                WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFinde = rm.GetString("WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFinde");
                WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFest = rm.GetString("WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFest");
                WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterNoct = rm.GetString("WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterNoct");
                // The yes and no texts use keys without the lbl_ infix that the other labels
                // carry, so the key strings must be kept exactly as written here.
                WorkingHoursSchedulingForm_lblYes = rm.GetString("WorkingHoursSchedulingForm_lblYes");
                WorkingHoursSchedulingForm_lblNo = rm.GetString("WorkingHoursSchedulingForm_lblNo");
                // Closed-column caption, then warningMessage3bis, which is a key of its own and
                // not a fallback for warningMessage3.
                WorkingHoursSchedulingForm_lbl_lblClosedColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblClosedColumn_Caption");
                WorkingHoursSchedulingForm_msg_warningMessage3bis = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage3bis");
                // Caption for the all-centers view button and texts around other centers and
                // deletion confirmation.
                WorkingHoursSchedulingForm_toolbar_btnAllCentersView = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnAllCentersView");
                WorkingHoursSchedulingForm_lbl_lblSuccesfulChange = rm.GetString("WorkingHoursSchedulingForm_lbl_lblSuccesfulChange");
                WorkingHoursSchedulingForm_lbl_lblOtherCentersEmployees = rm.GetString("WorkingHoursSchedulingForm_lbl_lblOtherCentersEmployees");
                WorkingHoursSchedulingForm_str_strConfirmQuestionDelete = rm.GetString("WorkingHoursSchedulingForm_str_strConfirmQuestionDelete");
                // Text stating that the all-centers view is not editable; enforcement of that is
                // not done here, this line only loads the text.
                WorkingHoursSchedulingForm_lbl_lblAllCentersViewNotEditable = rm.GetString("WorkingHoursSchedulingForm_lbl_lblAllCentersViewNotEditable");
                WorkingHoursSchedulingForm_lbl_lblEmployeeAlreadyInTree = rm.GetString("WorkingHoursSchedulingForm_lbl_lblEmployeeAlreadyInTree");
                // warningMessage15bis, like 3bis, is a separate key from its base message.
                WorkingHoursSchedulingForm_msg_warningMessage15bis = rm.GetString("WorkingHoursSchedulingForm_msg_warningMessage15bis");
                WorkingHoursSchedulingForm_lbl_lblAllMyCenters = rm.GetString("WorkingHoursSchedulingForm_lbl_lblAllMyCenters");
                WorkingHoursSchedulingForm_msg_msgViewNotAllowed = rm.GetString("WorkingHoursSchedulingForm_msg_msgViewNotAllowed");
                // The hours-summary toolbar caption differs from lblHoursSummaryView read a few
                // lines later; both keys are needed.
                WorkingHoursSchedulingForm_toolbar_btnHoursSummaryView = rm.GetString("WorkingHoursSchedulingForm_toolbar_btnHoursSummaryView");
                WorkingHoursSchedulingForm_lbl_lblWeekNumber = rm.GetString("WorkingHoursSchedulingForm_lbl_lblWeekNumber");
                WorkingHoursSchedulingForm_lbl_cbAllRequests = rm.GetString("WorkingHoursSchedulingForm_lbl_cbAllRequests");
                // The key repeats "Column" twice as it stands, and the field matches it; renaming
                // one without the other breaks nothing at compile time but makes the lookup return
                // null.
                WorkingHoursSchedulingForm_lbl_lblEmployeeTypeColumnColumn_Caption = rm.GetString("WorkingHoursSchedulingForm_lbl_lblEmployeeTypeColumnColumn_Caption");
                WorkingHoursSchedulingForm_lbl_lblWeeklySummaryView = rm.GetString("WorkingHoursSchedulingForm_lbl_lblWeeklySummaryView");
                WorkingHoursSchedulingForm_lbl_lblHoursSummaryView = rm.GetString("WorkingHoursSchedulingForm_lbl_lblHoursSummaryView");
                WorkingHoursSchedulingForm_lbl_lblJobSummaryView = rm.GetString("WorkingHoursSchedulingForm_lbl_lblJobSummaryView");
                // Permission and time messages; each comes straight from the resources with no
                // checks applied in this method.
                WorkingHoursSchedulingForm_str_strEmployeeInHolidays = rm.GetString("WorkingHoursSchedulingForm_str_strEmployeeInHolidays");
                WorkingHoursSchedulingForm_str_strNotAllowedToEdit = rm.GetString("WorkingHoursSchedulingForm_str_strNotAllowedToEdit");
                WorkingHoursSchedulingForm_str_strNotAllowedViewForAllCenters = rm.GetString("WorkingHoursSchedulingForm_str_strNotAllowedViewForAllCenters");
                WorkingHoursSchedulingForm_str_strNotAllowedTime = rm.GetString("WorkingHoursSchedulingForm_str_strNotAllowedTime");
                // Accessibility descriptions and names for a preview, status bar and thumbnail
                // area. They are read once, so a culture change after this call does not reach
                // them until the method runs again.
                WorkingHoursSchedulingForm_AccessibleDescription_Preview = rm.GetString("WorkingHoursSchedulingForm_AccessibleDescription_Preview");
                WorkingHoursSchedulingForm_AccessibleDescription_StatusBar = rm.GetString("WorkingHoursSchedulingForm_AccessibleDescription_StatusBar");
                WorkingHoursSchedulingForm_AccessibleDescription_Thumbnail = rm.GetString("WorkingHoursSchedulingForm_AccessibleDescription_Thumbnail");
                WorkingHoursSchedulingForm_AccessibleName_Preview = rm.GetString("WorkingHoursSchedulingForm_AccessibleName_Preview");
                WorkingHoursSchedulingForm_AccessibleName_StatusBar = rm.GetString("WorkingHoursSchedulingForm_AccessibleName_StatusBar");
                WorkingHoursSchedulingForm_AccessibleName_Thumbnail = rm.GetString("WorkingHoursSchedulingForm_AccessibleName_Thumbnail");
                // Names for the menu bar, standard and view toolbars used in toolbar
                // customization, stored like the other strings.
                WorkingHoursSchedulingForm_CustomizeImg_ToolBar_MenuBar = rm.GetString("WorkingHoursSchedulingForm_CustomizeImg_ToolBar_MenuBar");
                WorkingHoursSchedulingForm_CustomizeImg_ToolBar_Standard = rm.GetString("WorkingHoursSchedulingForm_CustomizeImg_ToolBar_Standard");
                WorkingHoursSchedulingForm_CustomizeImg_ToolBar_View = rm.GetString("WorkingHoursSchedulingForm_CustomizeImg_ToolBar_View");
                // Texts for a page selection prompt in the preview, a cancel action and a
                // selected-pages option.
                WorkingHoursSchedulingForm_PreviewRowColSelection_Cancel = rm.GetString("WorkingHoursSchedulingForm_PreviewRowColSelection_Cancel");
                WorkingHoursSchedulingForm_PreviewRowColSelection_SelectedPages = rm.GetString("WorkingHoursSchedulingForm_PreviewRowColSelection_SelectedPages");
                // From here to the end, the keys supply the texts of the print preview dialog; the
                // dialog caption comes first, then each tool.
                WorkingHoursSchedulingForm_PrintPreview_DialogCaption = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_DialogCaption");
                WorkingHoursSchedulingForm_PrintPreview_Tool_ClosePreview = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_ClosePreview");
                // Most preview tools have a pair of keys, the tool text and one ending in
                // _AccessibleDescription; both are read so the visible text and the accessibility
                // text can differ per culture.
                WorkingHoursSchedulingForm_PrintPreview_Tool_ClosePreview_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_ClosePreview_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuPreviewHand = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuPreviewHand");
                WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuPreviewZoom = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuPreviewZoom");
                WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuThumbnail = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_ContextMenuThumbnail");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Continuous = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Continuous");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Continuous_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Continuous_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Current_Page = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Current_Page");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Current_Page_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Current_Page_AccessibleDescription");
                // Zoom and navigation tools follow the same pair pattern, each half under its own
                // key and field.
                WorkingHoursSchedulingForm_PrintPreview_Tool_Dynamic_Zoom_Tool = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Dynamic_Zoom_Tool");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Dynamic_Zoom_Tool_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Dynamic_Zoom_Tool_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Enlarge_Page_Thumbnails = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Enlarge_Page_Thumbnails");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Enlarge_Page_Thumbnails_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Enlarge_Page_Thumbnails_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Exit = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Exit");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Exit_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Exit_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_File = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_File");
                WorkingHoursSchedulingForm_PrintPreview_Tool_File_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_File_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_First_Page = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_First_Page");
                WorkingHoursSchedulingForm_PrintPreview_Tool_First_Page_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_First_Page_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Go_To = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Go_To");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Go_To_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Go_To_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Hand_Tool = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Hand_Tool");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Hand_Tool_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Hand_Tool_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Last_Page = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Last_Page");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Last_Page_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Last_Page_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Margin_Width = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Margin_Width");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Margin_Width_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Margin_Width_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Next_Page = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Next_Page");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Next_Page_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Next_Page_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Next_View = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Next_View");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Next_View_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Next_View_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Layout = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Layout");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Layout_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Layout_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Setup = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Setup");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Setup_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Setup_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Width = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Width");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Width_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Page_Width_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_Page = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_Page");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_Page_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_Page_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_View = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_View");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_View_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Previous_View_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Print = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Print");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Print_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Print_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Reduce_Page_Thumbnails = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Reduce_Page_Thumbnails");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Reduce_Page_Thumbnails_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Reduce_Page_Thumbnails_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Show_Page_Numbers = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Show_Page_Numbers");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Show_Page_Numbers_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Show_Page_Numbers_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Snapshot_Tool = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Snapshot_Tool");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Snapshot_Tool_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Snapshot_Tool_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Thumbnails = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Thumbnails");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Thumbnails_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Thumbnails_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Tools = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Tools");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Tools_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Tools_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_View = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_View");
                WorkingHoursSchedulingForm_PrintPreview_Tool_View_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_View_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Whole_Page = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Whole_Page");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Whole_Page_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Whole_Page_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_AccessibleDescription");
                // Zoom_In_Tool and Zoom_Out_Tool are separate keys from Zoom_In and Zoom_Out, each
                // with its own accessible description.
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_Tool = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_Tool");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_Tool_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_In_Tool_AccessibleDescription");
                // Zoom_Increments has no accessible description key read alongside it, unlike the
                // tools around it.
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Increments = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Increments");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_AccessibleDescription");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_Tool = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_Tool");
                WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_Tool_AccessibleDescription = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_Tool_Zoom_Out_Tool_AccessibleDescription");
                // Category names used to group the preview tools, such as context menus, file,
                // tools, view and zoom mode.
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Context_Menus = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Context_Menus");
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_File = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_ToolCategory_File");
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Menus = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Menus");
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Tools = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Tools");
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_View = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_ToolCategory_View");
                WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Zoom_Mode = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_ToolCategory_Zoom_Mode");
                // Tooltip for the close-preview tool, separate from the tool text and its
                // accessible description read earlier.
                WorkingHoursSchedulingForm_PrintPreview_ToolTip_ClosePreview = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_ToolTip_ClosePreview");
                // Entries for the zoom list: margin width, page width and whole page, distinct
                // from the tool keys with similar names.
                WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_MarginWidth = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_MarginWidth");
                WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_PageWidth = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_PageWidth");
                WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_WholePage = rm.GetString("WorkingHoursSchedulingForm_PrintPreview_ZoomListItem_WholePage");
                // Status bar instructions shown for the interactive preview tools, one key per
                // tool.
                WorkingHoursSchedulingForm_StatusBar_DynamicZoom_Instructions = rm.GetString("WorkingHoursSchedulingForm_StatusBar_DynamicZoom_Instructions");
                WorkingHoursSchedulingForm_StatusBar_Hand_Instructions = rm.GetString("WorkingHoursSchedulingForm_StatusBar_Hand_Instructions");
                // Page_X_OF_X is stored exactly as the resource holds it; no page numbers are
                // inserted here.
                WorkingHoursSchedulingForm_StatusBar_Page_X_OF_X = rm.GetString("WorkingHoursSchedulingForm_StatusBar_Page_X_OF_X");
                WorkingHoursSchedulingForm_StatusBar_SnapShot_Instructions = rm.GetString("WorkingHoursSchedulingForm_StatusBar_SnapShot_Instructions");
                WorkingHoursSchedulingForm_StatusBar_ZoomIn_Instructions = rm.GetString("WorkingHoursSchedulingForm_StatusBar_ZoomIn_Instructions");
                WorkingHoursSchedulingForm_StatusBar_ZoomOut_Instructions = rm.GetString("WorkingHoursSchedulingForm_StatusBar_ZoomOut_Instructions");
                // Display names for the document and style properties of the print preview
                // dialog's action list.
                WorkingHoursSchedulingForm_UltraPrintPreviewDialogActionList_P_Document_DisplayName = rm.GetString("WorkingHoursSchedulingForm_UltraPrintPreviewDialogActionList_P_Document_DisplayName");
                // This is the last lookup; once it returns without an exception every field in
                // this method has been assigned, with null for any key the resources lack.
                WorkingHoursSchedulingForm_UltraPrintPreviewDialogActionList_P_Style_DisplayName = rm.GetString("WorkingHoursSchedulingForm_UltraPrintPreviewDialogActionList_P_Style_DisplayName");
            }
        }
        #endregion
    }
}
