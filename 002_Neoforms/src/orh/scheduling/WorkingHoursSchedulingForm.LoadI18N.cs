/*
 * Fills the scheduling form's visible text with localized strings: toolbar captions and a tooltip,
 * labels of date and time pickers, weekday and option checkboxes, tab and pane titles, print
 * buttons, the Excel save dialog title, and the entries of the group-by and action lists. LoadI18N
 * only assigns values from the form's string members to controls that must already exist, so it
 * has to run after the designer has created them. It performs no lookups of its own beyond
 * fetching each control by key or index.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using ZalnoTra;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        #region Private members

        #region I18N

        /// <summary>
        /// Carrega de vaiables d'internacionalització.
        /// </summary>
        private void LoadI18N()
        {
            #region toolbarsManager

            // ||||||||||||||||||||||||||||||	VIEWS SECTION	||||||||||||||||||||||||||||||||||||||
            ultraToolbarsManager1.Tools["btnCalendarView"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnCalendarView;

            // Toolbar tools are fetched by their string key, so each key here must match the key
            // the tool was given in the designer; renaming a tool means renaming it here as well.
            ultraToolbarsManager1.Tools["btnDayView"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnDayView;
            ultraToolbarsManager1.Tools["btnWeekView"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnWeekView;
            ultraToolbarsManager1.Tools["btnMonthView"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnMonthView;
            ultraToolbarsManager1.Tools["btnTableView"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnTableView;
            ultraToolbarsManager1.Tools["btnAllCentersView"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnAllCentersView;
            ultraToolbarsManager1.Tools["btnReplace"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnReplace;
            ultraToolbarsManager1.Tools["btnHoursSummaryView"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnHoursSummaryView;

            // Reports.
            ultraToolbarsManager1.Tools["btnWeeklySummaryView"].SharedProps.Caption = WorkingHoursSchedulingForm_lbl_lblWeeklySummaryView;
            // This sets the same tool's caption a second time, after the views section, so the
            // report label is the caption that is displayed.
            ultraToolbarsManager1.Tools["btnHoursSummaryView"].SharedProps.Caption = WorkingHoursSchedulingForm_lbl_lblHoursSummaryView;
            ultraToolbarsManager1.Tools["btnJobSummaryView"].SharedProps.Caption = WorkingHoursSchedulingForm_lbl_lblJobSummaryView;

            // Assistent de planificació.
            ultraToolbarsManager1.Tools["btnExpandScheduling"].SharedProps.Caption = WorkingHoursSchedulingForm_lbl_btnRecurrence;

            // Calendaris.
            ultraToolbarsManager1.Tools["cmbWorkCenter"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_cmbWorkCenter;

            // Restaurar    .
            ultraToolbarsManager1.Tools["btnRefresh"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnRefresh;

            // Nou.
            ultraToolbarsManager1.Tools["btnAdd"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnAdd;

            // Nou ToolTip.
            ultraToolbarsManager1.Tools["btnAdd"].SharedProps.ToolTipText = WorkingHoursSchedulingForm_toolbar_btnAdd_ToolTip;

            // Obrir planificació.
            ultraToolbarsManager1.Tools["btnOpenScheduling"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnOpenScheduling;
            // The close button sits beside the open button and takes its own caption string.
            ultraToolbarsManager1.Tools["btnCloseScheduling"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnCloseScheduling;

            // Accions.
            ultraToolbarsManager1.Tools["btnActions"].SharedProps.Caption = WorkingHoursSchedulingForm_toolbar_btnActions;

            #endregion toolbarsManager

            #region neoUltraTree1

            // The tree's add button reuses the toolbar add tooltip string, so both add actions
            // show the same hint.
            neoUltraTree1.ButtonAddToolTip = WorkingHoursSchedulingForm_toolbar_btnAdd_ToolTip;

            #endregion neoUltraTree1

            #region datePickerBegin / datePickerEnd

            // These two pickers bound the date range used by the options panel, separate from the
            // view dates set further down.
            datePickerBegin.Label = WorkingHoursSchedulingForm_lbl_lblDateFrom;
            datePickerEnd.Label = WorkingHoursSchedulingForm_lbl_lblDateTo;

            #endregion datePickerBegin / datePickerEnd

            #region Time

            // There are two shifts, each with its own from and to picker; the suffix 1 or 2 ties a
            // picker to its shift.
            neoTimePickerFrom1.Label = WorkingHoursSchedulingForm_lbl_lblTimeFrom1;
            neoTimePickerTo1.Label = WorkingHoursSchedulingForm_lbl_lblTimeTo1;
            neoTimePickerFrom2.Label = WorkingHoursSchedulingForm_lbl_lblTimeFrom2;
            neoTimePickerTo2.Label = WorkingHoursSchedulingForm_lbl_lblTimeTo2;

            // These labels name the shift that each pair of time pickers belongs to.
            lblTime1.Text = WorkingHoursSchedulingForm_lbl_Shift1;
            lblTime2.Text = WorkingHoursSchedulingForm_lbl_Shift2;

            #endregion Time

            #region Dies de la setmana

            // One checkbox per weekday, from Monday to Sunday, each with its own string.
            cbMonday.Text = WorkingHoursSchedulingForm_lbl_cbMonday;
            cbTuesday.Text = WorkingHoursSchedulingForm_lbl_cbTuesday;
            cbWednesday.Text = WorkingHoursSchedulingForm_lbl_cbWednesday;
            cbThursday.Text = WorkingHoursSchedulingForm_lbl_cbThursday;
            cbFriday.Text = WorkingHoursSchedulingForm_lbl_cbFriday;
            cbSaturday.Text = WorkingHoursSchedulingForm_lbl_cbSaturday;
            cbSunday.Text = WorkingHoursSchedulingForm_lbl_cbSunday;

            #endregion Dies de la setmana

            #region neoUltraTree1 HeaderLabel

            neoUltraTree1.HeaderLabel = WorkingHoursSchedulingForm_toolbar_neoUltraTree1_HeaderLabel;

            #endregion neoUltraTree1 HeaderLabel

            #region Full de la setmana

            // The whole-week checkbox is labeled apart from the single-day checkboxes above.
            cbWholeWeek.Text = WorkingHoursSchedulingForm_lbl_cbWholeWeek;

            #endregion Full de la setmana

            #region Totes les peticions

            cbAllRequests.Text = WorkingHoursSchedulingForm_lbl_cbAllRequests;

            #endregion Totes les peticions

            #region btnApply

            btnApply.Text = WorkingHoursSchedulingForm_lbl_btnApply;

            #endregion btnApply

            #region saveExcelDialog

            // Only the title of the export dialog is localized here.
            saveExcelDialog.Title = WorkingHoursSchedulingForm_lbl_lblExportToExcel;

            #endregion saveExcelDialog

            #region ultraGroupBoxDates

            // The group box gets empty text, so it shows no caption.
            ultraGroupBoxDates.Text = "";

            #endregion ultraGroupBoxDates

            #region Dates de vista.

            // These pickers set the date range of the displayed view, apart from the begin and end
            // pickers above.
            neoDatePickerFrom.Label = WorkingHoursSchedulingForm_lbl_neoDatePickerFrom;
            neoDatePickerTo.Label = WorkingHoursSchedulingForm_lbl_neoDatePickerTo;

            #endregion Dates de vista.

            #region btnReload

            // The reload button takes its own string, distinct from the toolbar refresh caption.
            btnReload.Text = WorkingHoursSchedulingForm_lbl_btnReload;

            #endregion btnReload

            #region Panel de Navegació i assignació.

            // Opcions.
            ultraDockManager1.ControlPanes[0].Text = WorkingHoursSchedulingForm_lbl_lblOptions;
            
            // Navegació.
            ultraTabControlRight.Tabs["Navigation"].Text = WorkingHoursSchedulingForm_lbl_lblNavigation;

            // Assignació masiva.
            ultraTabControlRight.Tabs["Assignment"].Text = WorkingHoursSchedulingForm_lbl_lblMasiveAssignment;
            
            //Filtres.
            ultraTabControlRight.Tabs["Filter"].Text = WorkingHoursSchedulingForm_lbl_lblFilter;

            #endregion Panel de Navegació i assignació.

            #region Botons de printing.

            // Print buttons for one day and for one week.
            toolStripButtonPrintDay.Text = WorkingHoursSchedulingForm_lbl_lblPrintDay;
            toolStripButtonPrintWeek.Text = WorkingHoursSchedulingForm_lbl_lblPrintWeek;

            #endregion Botons de printing.

            #region Resum Agrupat.

            // Caption of the checkbox that switches the summary to grouped mode.
            cbGroupedSummary.Text = WorkingHoursSchedulingForm_lbl_cbGroupedSummary;

            #endregion Resum Agrupat.

            #region Group_By

            neoListBoxGroupBy.Label = WorkingHoursSchedulingForm_lbl_GroupBy;
            // Each entry pairs a localized display text with a constant value, so code reading the
            // selection can match the constant whatever the language; the entries are added in the
            // order person, day, week.
            neoListBoxGroupBy.AddItem(WorkingHoursSchedulingForm_lbl_lblGroupByPerson, GROUPBYPERSON);
            neoListBoxGroupBy.AddItem(WorkingHoursSchedulingForm_lbl_lblGroupByDay, GROUPBYDAY);
            neoListBoxGroupBy.AddItem(WorkingHoursSchedulingForm_lbl_lblGroupByWeek, GROUPBYWEEK);

            #endregion Group_By

            #region Actions

            // The action list is labeled and filled the same way as the group-by list, with one
            // entry for massive add and one for massive delete.
            neoListBoxAction.Label = WorkingHoursSchedulingForm_lbl_Actions;
            neoListBoxAction.AddItem(WorkingHoursSchedulingForm_lbl_lblActionAddMassive, ACTION_ADD_MASSIVE);
            neoListBoxAction.AddItem(WorkingHoursSchedulingForm_lbl_lblActionDeleteMassive, ACTION_DELETE_MASSIVE);

            #endregion Actions
        }

        #endregion I18N

        #endregion Private members
    }
} // class
