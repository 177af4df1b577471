using System;
using ZalnoTra;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlRight;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo ultraCalendarInfo1;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarLook ultraCalendarLook1;
        private Infragistics.Win.UltraWinSchedule.UltraDayView ultraDayView1;
        private Infragistics.Win.UltraWinSchedule.UltraWeekView ultraWeekView1;
        private Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle ultraMonthViewSingle1;
        private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti ultraMonthViewMulti1;
        private Infragistics.Win.UltraWinSchedule.UltraSchedulePrintDocument ultraSchedulePrintDocument1;
        private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.SaveFileDialog saveExcelDialog;
        private System.Windows.Forms.ContextMenuStrip cMenu;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel10;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxDates;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private ZalnoTra.NeoDatePicker datePickerBegin;
        private ZalnoTra.NeoDatePicker datePickerEnd;
        private ZalnoTra.NeoTimePicker neoTimePicker1;
        private ZalnoTra.NeoTimePicker neoTimePickerFrom1;
        private ZalnoTra.NeoTimePicker neoTimePickerTo1;
        private ZalnoTra.NeoTimePicker neoTimePickerFrom2;
        private ZalnoTra.NeoTimePicker neoTimePickerTo2;
        private System.Windows.Forms.Label lblTime1;
        private System.Windows.Forms.Label lblTime2;
        private ZalnoTra.NeoListBox neoListBoxAction;
        private ZalnoTra.NeoListBox neoListBoxGroupBy;
        private System.Windows.Forms.CheckBox cbWholeWeek;
        private System.Windows.Forms.CheckBox cbMonday;
        private System.Windows.Forms.CheckBox cbTuesday;
        private System.Windows.Forms.CheckBox cbWednesday;
        private System.Windows.Forms.CheckBox cbThursday;
        private System.Windows.Forms.CheckBox cbFriday;
        private System.Windows.Forms.CheckBox cbSaturday;
        private System.Windows.Forms.CheckBox cbSunday;
        private System.Windows.Forms.CheckBox cbAllRequests;
        private System.Windows.Forms.CheckBox cbGroupedSummary;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnReload;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrintDay;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrintWeek;
        private System.Windows.Forms.ToolStripLabel toolStripLabelDayDate;
        private System.Windows.Forms.ToolStripLabel toolStripLabelWeekDate;

        /// <summary>
        /// Builds the controls of the form: the toolbar with the work-centre combo and the view,
        /// action and scheduling buttons; the DAY, WEEK, MONTH and TABLE tabs on the left; and the
        /// Filter, Assignment and Navigation tabs on the right. InitializeForm attaches the
        /// row expand/collapse and selected-range handlers afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cmbWorkCenter = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbWorkCenter");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnView = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnView");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnActions = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnActions");
            string[] viewKeys = new string[] { "btnDayView", "btnWeekView", "btnMonthView", "btnTableView", "btnCalendarView", "btnAllCentersView", "btnWeeklySummaryView", "btnHoursSummaryView", "btnJobSummaryView" };
            string[] actionKeys = new string[] { "btnReplace", "btnExpandScheduling", "btnOpenScheduling", "btnCloseScheduling" };
            string[] buttonKeys = new string[] { "btnAdd", "btnRefresh" };
            Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageDay = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageWeek = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageMonth = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageTable = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageFilter = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageAssignment = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageNavigation = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            System.Windows.Forms.ToolStrip toolStripDay = new System.Windows.Forms.ToolStrip();
            System.Windows.Forms.ToolStrip toolStripWeek = new System.Windows.Forms.ToolStrip();
            System.Windows.Forms.ToolStripMenuItem cMenuItem0 = new System.Windows.Forms.ToolStripMenuItem("0");
            System.Windows.Forms.ToolStripMenuItem cMenuItem025 = new System.Windows.Forms.ToolStripMenuItem("0,25");
            System.Windows.Forms.ToolStripMenuItem cMenuItem05 = new System.Windows.Forms.ToolStripMenuItem("0,5");
            System.Windows.Forms.ToolStripMenuItem cMenuItem075 = new System.Windows.Forms.ToolStripMenuItem("0,75");
            System.Windows.Forms.ToolStripMenuItem cMenuItem1 = new System.Windows.Forms.ToolStripMenuItem("1");
            System.Windows.Forms.FlowLayoutPanel panelWeekDays = new System.Windows.Forms.FlowLayoutPanel();

            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabControlRight = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraCalendarInfo1 = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
            this.ultraCalendarLook1 = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(this.components);
            this.ultraDayView1 = new Infragistics.Win.UltraWinSchedule.UltraDayView();
            this.ultraWeekView1 = new Infragistics.Win.UltraWinSchedule.UltraWeekView();
            this.ultraMonthViewSingle1 = new Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle();
            this.ultraMonthViewMulti1 = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
            this.ultraSchedulePrintDocument1 = new Infragistics.Win.UltraWinSchedule.UltraSchedulePrintDocument(this.components);
            this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.saveExcelDialog = new System.Windows.Forms.SaveFileDialog();
            this.cMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ultraGridBagLayoutPanel10 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraGroupBoxDates = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.datePickerBegin = new ZalnoTra.NeoDatePicker();
            this.datePickerEnd = new ZalnoTra.NeoDatePicker();
            this.neoTimePicker1 = new ZalnoTra.NeoTimePicker();
            this.neoTimePickerFrom1 = new ZalnoTra.NeoTimePicker();
            this.neoTimePickerTo1 = new ZalnoTra.NeoTimePicker();
            this.neoTimePickerFrom2 = new ZalnoTra.NeoTimePicker();
            this.neoTimePickerTo2 = new ZalnoTra.NeoTimePicker();
            this.lblTime1 = new System.Windows.Forms.Label();
            this.lblTime2 = new System.Windows.Forms.Label();
            this.neoListBoxAction = new ZalnoTra.NeoListBox();
            this.neoListBoxGroupBy = new ZalnoTra.NeoListBox();
            this.cbWholeWeek = new System.Windows.Forms.CheckBox();
            this.cbMonday = new System.Windows.Forms.CheckBox();
            this.cbTuesday = new System.Windows.Forms.CheckBox();
            this.cbWednesday = new System.Windows.Forms.CheckBox();
            this.cbThursday = new System.Windows.Forms.CheckBox();
            this.cbFriday = new System.Windows.Forms.CheckBox();
            this.cbSaturday = new System.Windows.Forms.CheckBox();
            this.cbSunday = new System.Windows.Forms.CheckBox();
            this.cbAllRequests = new System.Windows.Forms.CheckBox();
            this.cbGroupedSummary = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnReload = new System.Windows.Forms.Button();
            this.toolStripButtonPrintDay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrintWeek = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelDayDate = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabelWeekDate = new System.Windows.Forms.ToolStripLabel();
            this.neoUltraGrid1 = new ZalnoTra.NeoUltraGrid();
            this.neoUltraTree1 = new ZalnoTra.NeoUltraTree();
            this.neoDatePickerFrom = new ZalnoTra.NeoDatePicker();
            this.neoDatePickerTo = new ZalnoTra.NeoDatePicker();
            this.SuspendLayout();

            // ultraCalendarInfo1
            this.ultraCalendarInfo1.DataBindingsForAppointments.BindingContextControl = this;
            this.ultraCalendarInfo1.DataBindingsForOwners.BindingContextControl = this;
            this.ultraCalendarInfo1.BeforeAppointmentRemoved += this.ultraCalendarInfo1_BeforeAppointmentRemoved;

            // ultraDayView1 (DAY tab), with its print button and date label
            this.ultraDayView1.CalendarInfo = this.ultraCalendarInfo1;
            this.ultraDayView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraDayView1.Name = "ultraDayView1";
            this.ultraDayView1.DoubleClick += new System.EventHandler(this.ultraDayView1_DoubleClick);
            this.ultraDayView1.BeforeAppointmentsDeleted += this.ultraDayView1_BeforeAppointmentsDeleted;
            this.ultraDayView1.BeforeAppointmentEdited += this.ultraDayView1_BeforeAppointmentEdited;
            this.ultraDayView1.AfterAppointmentResized += this.ultraDayView1_AfterAppointmentResized;
            this.ultraDayView1.AfterAppointmentsMoved += this.ultraDayView1_AfterAppointmentsMoved;
            this.ultraDayView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraDayView1_MouseDown);
            this.toolStripButtonPrintDay.Name = "toolStripButtonPrintDay";
            this.toolStripButtonPrintDay.Image = Neo.Properties.Resources._16_PRINTER;
            this.toolStripButtonPrintDay.Click += new System.EventHandler(this.toolStripButtonPrintDay_Click);
            this.toolStripLabelDayDate.Name = "toolStripLabelDayDate";
            toolStripDay.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripButtonPrintDay, this.toolStripLabelDayDate });
            toolStripDay.Dock = System.Windows.Forms.DockStyle.Top;
            tabPageDay.Controls.Add(this.ultraDayView1);
            tabPageDay.Controls.Add(toolStripDay);

            // ultraWeekView1 (WEEK tab), with its print button and date label
            this.ultraWeekView1.CalendarInfo = this.ultraCalendarInfo1;
            this.ultraWeekView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraWeekView1.Name = "ultraWeekView1";
            this.ultraWeekView1.DoubleClick += new System.EventHandler(this.ultraWeekView1_DoubleClick);
            this.ultraWeekView1.BeforeActivitiesDeleted += this.ultraWeekView1_BeforeActivitiesDeleted;
            this.ultraWeekView1.BeforePerformAction += this.ultraWeekView1_BeforePerformAction;
            this.ultraWeekView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraWeekView1_MouseDown);
            this.ultraWeekView1.BeforeAppointmentEdit += this.ultraWeekView1_BeforeAppointmentEdit;
            this.ultraWeekView1.ActivitiesDragComplete += this.ultraWeekView1_ActivitiesDragComplete;
            this.ultraWeekView1.MoreActivityIndicatorClicked += this.ultraWeekView1_MoreActivityIndicatorClicked;
            this.ultraWeekView1.BeforeScroll += this.ultraWeekView1_BeforeScroll;
            this.ultraWeekView1.AfterScroll += this.ultraWeekView1_AfterScroll;
            this.toolStripButtonPrintWeek.Name = "toolStripButtonPrintWeek";
            this.toolStripButtonPrintWeek.Image = Neo.Properties.Resources._16_PRINTER;
            this.toolStripButtonPrintWeek.Click += new System.EventHandler(this.toolStripButtonPrintWeek_Click);
            this.toolStripLabelWeekDate.Name = "toolStripLabelWeekDate";
            toolStripWeek.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripButtonPrintWeek, this.toolStripLabelWeekDate });
            toolStripWeek.Dock = System.Windows.Forms.DockStyle.Top;
            tabPageWeek.Controls.Add(this.ultraWeekView1);
            tabPageWeek.Controls.Add(toolStripWeek);

            // ultraMonthViewSingle1 (MONTH tab)
            this.ultraMonthViewSingle1.CalendarInfo = this.ultraCalendarInfo1;
            this.ultraMonthViewSingle1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraMonthViewSingle1.Name = "ultraMonthViewSingle1";
            this.ultraMonthViewSingle1.MoreActivityIndicatorClicked += this.ultraMonthViewSingle1_MoreActivityIndicatorClicked;
            this.ultraMonthViewSingle1.BeforeActivitiesDeleted += this.ultraMonthViewSingle1_BeforeActivitiesDeleted;
            this.ultraMonthViewSingle1.DoubleClick += new System.EventHandler(this.ultraMonthViewSingle1_DoubleClick);
            this.ultraMonthViewSingle1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraMonthViewSingle1_MouseDown);
            tabPageMonth.Controls.Add(this.ultraMonthViewSingle1);

            // neoUltraGrid1 (TABLE tab) and the hour menu of its cells
            this.neoUltraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGrid1.Name = "neoUltraGrid1";
            this.neoUltraGrid1.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGrid1_clickCell);
            this.neoUltraGrid1.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGrid1_initializeRowEvent);
            this.neoUltraGrid1.exportToExcelEvent += new System.EventHandler(this.neoUltraGrid1_exportToExcelEvent);
            this.neoUltraGrid1.clickCellButtonEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGrid1_clickCellButtonEvent);
            this.neoUltraGrid1.mouseRigthButtonUpGridEvent += new System.Windows.Forms.MouseEventHandler(this.neoUltraGrid1_mouseRigthButtonUpGridEvent);
            this.neoUltraGrid1.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGrid1_rowDoubleClickEvent);
            cMenuItem0.Click += new System.EventHandler(this.cMenuItem0_Click);
            cMenuItem025.Click += new System.EventHandler(this.cMenuItem025_Click);
            cMenuItem05.Click += new System.EventHandler(this.cMenuItem05_Click);
            cMenuItem075.Click += new System.EventHandler(this.cMenuItem075_Click);
            cMenuItem1.Click += new System.EventHandler(this.cMenuItem1_Click);
            this.cMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { cMenuItem0, cMenuItem025, cMenuItem05, cMenuItem075, cMenuItem1 });
            this.cMenu.Name = "cMenu";
            tabPageTable.Controls.Add(this.neoUltraGrid1);

            // ultraTabControl1: the views
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Name = "ultraTabControl1";
            Infragistics.Win.UltraWinTabControl.UltraTab tabDay = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabDay.Key = "DAY";
            tabDay.TabPage = tabPageDay;
            tabDay.Text = "DAY";
            Infragistics.Win.UltraWinTabControl.UltraTab tabWeek = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabWeek.Key = "WEEK";
            tabWeek.TabPage = tabPageWeek;
            tabWeek.Text = "WEEK";
            Infragistics.Win.UltraWinTabControl.UltraTab tabMonth = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabMonth.Key = "MONTH";
            tabMonth.TabPage = tabPageMonth;
            tabMonth.Text = "MONTH";
            Infragistics.Win.UltraWinTabControl.UltraTab tabTable = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabTable.Key = "TABLE";
            tabTable.TabPage = tabPageTable;
            tabTable.Text = "TABLE";
            this.ultraTabControl1.Controls.Add(tabPageDay);
            this.ultraTabControl1.Controls.Add(tabPageWeek);
            this.ultraTabControl1.Controls.Add(tabPageMonth);
            this.ultraTabControl1.Controls.Add(tabPageTable);
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { tabDay, tabWeek, tabMonth, tabTable });

            // Filter tab: the dates and grouping of the table views
            this.neoDatePickerFrom.Name = "neoDatePickerFrom";
            this.neoDatePickerFrom.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoDatePickerTo.Name = "neoDatePickerTo";
            this.neoDatePickerTo.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoListBoxGroupBy.Name = "neoListBoxGroupBy";
            this.neoListBoxGroupBy.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbAllRequests.Name = "cbAllRequests";
            this.cbAllRequests.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbGroupedSummary.Name = "cbGroupedSummary";
            this.cbGroupedSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnApply.Name = "btnApply";
            this.btnApply.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            this.btnReload.Name = "btnReload";
            this.btnReload.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBoxDates.Name = "ultraGroupBoxDates";
            this.ultraGroupBoxDates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBoxDates.Controls.Add(this.btnReload);
            this.ultraGroupBoxDates.Controls.Add(this.btnApply);
            this.ultraGroupBoxDates.Controls.Add(this.cbGroupedSummary);
            this.ultraGroupBoxDates.Controls.Add(this.cbAllRequests);
            this.ultraGroupBoxDates.Controls.Add(this.neoListBoxGroupBy);
            this.ultraGroupBoxDates.Controls.Add(this.neoDatePickerTo);
            this.ultraGroupBoxDates.Controls.Add(this.neoDatePickerFrom);
            tabPageFilter.Controls.Add(this.ultraGroupBoxDates);

            // Assignment tab: employees, dates, days, shifts and action of the massive planning
            this.neoUltraTree1.Name = "neoUltraTree1";
            this.neoUltraTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraTree1.addClick += new System.EventHandler(this.neoUltraTree1_addClick);
            this.neoUltraTree1.nodeCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTree1_nodeCheck);
            this.datePickerBegin.Name = "datePickerBegin";
            this.datePickerBegin.Dock = System.Windows.Forms.DockStyle.Top;
            this.datePickerBegin.Changed += new System.EventHandler(this.datePickerBegin_Changed);
            this.datePickerEnd.Name = "datePickerEnd";
            this.datePickerEnd.Dock = System.Windows.Forms.DockStyle.Top;
            this.datePickerEnd.Changed += new System.EventHandler(this.datePickerEnd_Changed);
            this.cbWholeWeek.Name = "cbWholeWeek";
            this.cbWholeWeek.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbWholeWeek.CheckedChanged += new System.EventHandler(this.cbWholeWeek_CheckedChanged);
            this.cbMonday.Name = "cbMonday";
            this.cbTuesday.Name = "cbTuesday";
            this.cbWednesday.Name = "cbWednesday";
            this.cbThursday.Name = "cbThursday";
            this.cbFriday.Name = "cbFriday";
            this.cbSaturday.Name = "cbSaturday";
            this.cbSunday.Name = "cbSunday";
            panelWeekDays.Dock = System.Windows.Forms.DockStyle.Top;
            panelWeekDays.AutoSize = true;
            panelWeekDays.Controls.AddRange(new System.Windows.Forms.Control[] { this.cbMonday, this.cbTuesday, this.cbWednesday, this.cbThursday, this.cbFriday, this.cbSaturday, this.cbSunday });
            this.lblTime1.Name = "lblTime1";
            this.lblTime1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTimePickerFrom1.Name = "neoTimePickerFrom1";
            this.neoTimePickerFrom1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTimePickerFrom1.Validating += new System.ComponentModel.CancelEventHandler(this.neoTimePickerFrom1_Validating);
            this.neoTimePickerTo1.Name = "neoTimePickerTo1";
            this.neoTimePickerTo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTimePickerTo1.Validating += new System.ComponentModel.CancelEventHandler(this.neoTimePickerTo1_Validating);
            this.lblTime2.Name = "lblTime2";
            this.lblTime2.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTimePickerFrom2.Name = "neoTimePickerFrom2";
            this.neoTimePickerFrom2.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTimePickerFrom2.Validating += new System.ComponentModel.CancelEventHandler(this.neoTimePickerFrom2_Validating);
            this.neoTimePickerTo2.Name = "neoTimePickerTo2";
            this.neoTimePickerTo2.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTimePickerTo2.Validating += new System.ComponentModel.CancelEventHandler(this.neoTimePickerTo2_Validating);
            this.neoTimePicker1.Name = "neoTimePicker1";
            this.neoTimePicker1.Visible = false;
            this.neoListBoxAction.Name = "neoListBoxAction";
            this.neoListBoxAction.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoListBoxAction.SelectionChanged += new System.EventHandler(this.neoListBoxAction_SelectionChanged);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.AutoSize = true;
            this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] { this.neoTimePicker1, this.neoTimePickerTo2, this.neoTimePickerFrom2, this.lblTime2, this.neoTimePickerTo1, this.neoTimePickerFrom1, this.lblTime1 });
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.AutoSize = true;
            this.panel6.Controls.Add(this.cbWholeWeek);
            this.ultraGridBagLayoutPanel10.Name = "ultraGridBagLayoutPanel10";
            this.ultraGridBagLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel10.Controls.Add(this.neoUltraTree1);
            this.ultraGridBagLayoutPanel10.Controls.Add(this.neoListBoxAction);
            this.ultraGridBagLayoutPanel10.Controls.Add(this.panel3);
            this.ultraGridBagLayoutPanel10.Controls.Add(this.panel6);
            this.ultraGridBagLayoutPanel10.Controls.AddRange(new System.Windows.Forms.Control[] { panelWeekDays, this.datePickerEnd, this.datePickerBegin });
            tabPageAssignment.Controls.Add(this.ultraGridBagLayoutPanel10);

            // Navigation tab: the three-month calendar
            this.ultraMonthViewMulti1.CalendarInfo = this.ultraCalendarInfo1;
            this.ultraMonthViewMulti1.CalendarLook = this.ultraCalendarLook1;
            this.ultraMonthViewMulti1.MonthDimensions = new System.Drawing.Size(1, 3);
            this.ultraMonthViewMulti1.WeekNumbersVisible = true;
            this.ultraMonthViewMulti1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraMonthViewMulti1.Name = "ultraMonthViewMulti1";
            this.ultraMonthViewMulti1.AfterMonthScroll += new System.EventHandler(this.ultraMonthViewMulti1_AfterMonthScroll);
            this.ultraMonthViewMulti1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ultraMonthViewMulti1_MouseClick);
            tabPageNavigation.Controls.Add(this.ultraMonthViewMulti1);

            // ultraTabControlRight
            this.ultraTabControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraTabControlRight.Name = "ultraTabControlRight";
            this.ultraTabControlRight.Size = new System.Drawing.Size(250, 513);
            Infragistics.Win.UltraWinTabControl.UltraTab tabFilter = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabFilter.Key = "Filter";
            tabFilter.TabPage = tabPageFilter;
            tabFilter.Text = "Filter";
            Infragistics.Win.UltraWinTabControl.UltraTab tabAssignment = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabAssignment.Key = "Assignment";
            tabAssignment.TabPage = tabPageAssignment;
            tabAssignment.Text = "Assignment";
            Infragistics.Win.UltraWinTabControl.UltraTab tabNavigation = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabNavigation.Key = "Navigation";
            tabNavigation.TabPage = tabPageNavigation;
            tabNavigation.Text = "Navigation";
            this.ultraTabControlRight.Controls.Add(tabPageFilter);
            this.ultraTabControlRight.Controls.Add(tabPageAssignment);
            this.ultraTabControlRight.Controls.Add(tabPageNavigation);
            this.ultraTabControlRight.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { tabFilter, tabAssignment, tabNavigation });

            // ultraToolbarsManager1: the work-centre combo, the views, the actions and the buttons
            this.ultraToolbarsManager1.DockWithinContainer = this;
            cmbWorkCenter.ValueList = new Infragistics.Win.ValueList();
            cmbWorkCenter.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { cmbWorkCenter, btnView, btnActions });
            foreach (string key in viewKeys)
            {
                Infragistics.Win.UltraWinToolbars.ButtonTool tool = new Infragistics.Win.UltraWinToolbars.ButtonTool(key);
                tool.SharedProps.Caption = key;
                this.ultraToolbarsManager1.Tools.Add(tool);
                btnView.Tools.AddTool(key);
            }
            foreach (string key in actionKeys)
            {
                Infragistics.Win.UltraWinToolbars.ButtonTool tool = new Infragistics.Win.UltraWinToolbars.ButtonTool(key);
                tool.SharedProps.Caption = key;
                this.ultraToolbarsManager1.Tools.Add(tool);
                btnActions.Tools.AddTool(key);
            }
            foreach (string key in buttonKeys)
            {
                Infragistics.Win.UltraWinToolbars.ButtonTool tool = new Infragistics.Win.UltraWinToolbars.ButtonTool(key);
                tool.SharedProps.Caption = key;
                this.ultraToolbarsManager1.Tools.Add(tool);
            }
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] { ultraToolbar1 });
            ultraToolbar1.NonInheritedTools.AddToolRange(new string[] { "cmbWorkCenter", "btnView", "btnActions", "btnAdd", "btnRefresh" });
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);

            // saveExcelDialog
            this.saveExcelDialog.Filter = "Excel (*.xls)|*.xls";

            // WorkingHoursSchedulingForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(944, 661);
            this.Controls.Add(this.ultraTabControl1);

            // ultraDockManager1: the options pane (filter, assignment, navigation) on the right
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, System.Guid.NewGuid());
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane();
            dockableControlPane1.Control = this.ultraTabControlRight;
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] { dockableControlPane1 });
            dockAreaPane1.Size = new System.Drawing.Size(250, 533);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] { dockAreaPane1 });
            this.ultraDockManager1.HostControl = this;
            this.Name = "WorkingHoursSchedulingForm";
            this.Text = "WorkingHoursSchedulingForm";
            this.ResumeLayout(false);
        }

        private void FormatList()
        {
            integradbaccess.util.Log.Write("WorkingHoursSchedulingForm.FormatList()", integradbaccess.util.Log.DEBUG);
            Boolean bColumns = false;

            if (_selectedView == 3)
            {
                if (neoUltraGrid1.Rows != null && neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.AutoResizeColumns = false;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                    neoUltraGrid1.ResetMultilineColumns();
                    neoUltraGrid1.ResetGroupByColumns();
                    neoUltraGrid1.ResetFilteredColumns();
                    neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                    neoUltraGrid1.SetColumnsActivation(new string[] { RequestIDColumn, CalendarIDColumn, WeekNumberColumn, DateColumn, TypeOfRowColumn, EmpIDColumn, GenericJobColumn, EmpNameColumn,
                    "0h","1h","2h","3h","4h","5h","6h","7h","8h","9h","10h","11h","12h","13h","14h","15h","16h","17h","18h","19h","20h","21h","22h","23h",TotalHoursColumn,btnDeleteColumn, AbsenceColumn, TypeOfAbsenceColumn,ClosedColumn}, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                    neoUltraGrid1.ResetHiddenColumns();
                    neoUltraGrid1.SetHiddenColumns(new string[] { ClosedColumn, RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn, TypeOfAbsenceColumn }, true);
                    HideOutOfCenterCalendarColumns();
                    neoUltraGrid1.SetColumnsHAlign(new string[] { "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn, btnDeleteColumn }, Infragistics.Win.HAlign.Center);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                    neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                    neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { ClosedColumn, btnDeleteColumn, ContractHoursColumn, RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn, TypeOfAbsenceColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
                    }

                    Infragistics.Win.UltraWinGrid.UltraGridColumn colDate = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn];
                    colDate.Format = "ddd  dd/MM/yyyy";
                    colDate.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;

                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                    {
                        bColumns = false;
                        if (row.Cells != null)
                        {
                            if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblHoliday)
                            {
                                for (int i = _first_column; i <= _last_column; i++)
                                {
                                    if (row.Cells[i].Value != null && !string.IsNullOrEmpty(row.Cells[i].Value.ToString()) && Convert.ToDouble(row.Cells[i].Value) != 0)
                                    {
                                        bColumns = true;
                                    }
                                }
                                row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                if (!bColumns)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }

                                else if (row.Cells[ClosedColumn].Value.ToString() == WorkingHoursSchedulingForm_lblYes)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }
                            }
                            else
                            {

                                if (row.Cells[ClosedColumn].Value.ToString() == WorkingHoursSchedulingForm_lblYes)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }

                                for (int i = _first_column; i <= _last_column; i++)
                                {
                                    if (row.Cells[i].Value != null && !string.IsNullOrEmpty(row.Cells[i].Value.ToString()))
                                    {
                                        if (Convert.ToDouble(row.Cells[i].Value) != 0)
                                        {
                                            bColumns = true;
                                            if (!string.IsNullOrEmpty(row.Cells[ColorColumn].Value.ToString()))
                                            {
                                                row.Cells[i].Appearance.BackColor = HexToColor(row.Cells[ColorColumn].Value.ToString());
                                            }
                                            else
                                            {
                                                row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                            }
                                        }
                                        else
                                        {
                                            row.Cells[i].Appearance.BackColor = System.Drawing.Color.White;
                                        }
                                    }
                                }

                                if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblAbsence)
                                {
                                    row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                    if (!bColumns)
                                    {
                                        row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                        row.Cells[btnDeleteColumn].Value = "";
                                        row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                    }
                                }
                            }
                        }
                        row.Update();
                    }
                    Program.SetProgressBarValue(0.9);

                    neoUltraGrid1.Column(RequestIDColumn).Width = 0;
                    neoUltraGrid1.Column(btnDeleteColumn).Width = 50;
                    neoUltraGrid1.Column(CalendarIDColumn).Width = 0;
                    neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                    neoUltraGrid1.Column(DateColumn).Width = 100;
                    neoUltraGrid1.Column(TypeOfRowColumn).Width = 0;
                    neoUltraGrid1.Column(EmpIDColumn).Width = 0;
                    neoUltraGrid1.Column(GenericJobColumn).Width = 150;
                    neoUltraGrid1.Column(EmpNameColumn).Width = 150;
                    neoUltraGrid1.Column("0h").Width = 32;
                    neoUltraGrid1.Column("1h").Width = 32;
                    neoUltraGrid1.Column("2h").Width = 32;
                    neoUltraGrid1.Column("3h").Width = 32;
                    neoUltraGrid1.Column("4h").Width = 32;
                    neoUltraGrid1.Column("5h").Width = 32;
                    neoUltraGrid1.Column("6h").Width = 32;
                    neoUltraGrid1.Column("7h").Width = 32;
                    neoUltraGrid1.Column("8h").Width = 32;
                    neoUltraGrid1.Column("9h").Width = 32;
                    neoUltraGrid1.Column("10h").Width = 32;
                    neoUltraGrid1.Column("11h").Width = 32;
                    neoUltraGrid1.Column("12h").Width = 32;
                    neoUltraGrid1.Column("13h").Width = 32;
                    neoUltraGrid1.Column("14h").Width = 32;
                    neoUltraGrid1.Column("15h").Width = 32;
                    neoUltraGrid1.Column("16h").Width = 32;
                    neoUltraGrid1.Column("17h").Width = 32;
                    neoUltraGrid1.Column("18h").Width = 32;
                    neoUltraGrid1.Column("19h").Width = 32;
                    neoUltraGrid1.Column("20h").Width = 32;
                    neoUltraGrid1.Column("21h").Width = 32;
                    neoUltraGrid1.Column("22h").Width = 32;
                    neoUltraGrid1.Column("23h").Width = 32;
                    neoUltraGrid1.Column(TotalHoursColumn).Width = 80;
                    neoUltraGrid1.Column(ColorColumn).Width = 0;
                    neoUltraGrid1.Column(AbsenceColumn).Width = 180;
                    neoUltraGrid1.Column(RemarksColumn).Width = 300;

                    neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

                    neoUltraGrid1.SetMultilineColumns(new string[] { RemarksColumn, AbsenceColumn }, true);
                    neoUltraGrid1.SetGroupByColumns(new string[] { WeekNumberColumn, DateColumn, EmpNameColumn, GenericJobColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].Header.VisiblePosition = 0;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 1;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.VisiblePosition = 2;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.VisiblePosition = 3;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TypeOfRowColumn].Header.VisiblePosition = 4;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.VisiblePosition = 5;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["0h"].Header.VisiblePosition = 6;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["1h"].Header.VisiblePosition = 7;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["2h"].Header.VisiblePosition = 8;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["3h"].Header.VisiblePosition = 9;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["4h"].Header.VisiblePosition = 10;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["5h"].Header.VisiblePosition = 11;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["6h"].Header.VisiblePosition = 12;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["7h"].Header.VisiblePosition = 13;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["8h"].Header.VisiblePosition = 14;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["9h"].Header.VisiblePosition = 15;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["10h"].Header.VisiblePosition = 16;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["11h"].Header.VisiblePosition = 17;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["12h"].Header.VisiblePosition = 18;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["13h"].Header.VisiblePosition = 19;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["14h"].Header.VisiblePosition = 20;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["15h"].Header.VisiblePosition = 21;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["16h"].Header.VisiblePosition = 22;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["17h"].Header.VisiblePosition = 23;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["18h"].Header.VisiblePosition = 24;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["19h"].Header.VisiblePosition = 25;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["20h"].Header.VisiblePosition = 26;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["21h"].Header.VisiblePosition = 27;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["22h"].Header.VisiblePosition = 28;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["23h"].Header.VisiblePosition = 29;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 30;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.VisiblePosition = 31;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.VisiblePosition = 32;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpIDColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                    OrderList();
                }
            }

            else if (_selectedView == TABLE_ALL_REQUESTS_VIEW)
            {
                if (neoUltraGrid1.Rows != null && neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.AutoResizeColumns = false;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                    neoUltraGrid1.ResetMultilineColumns();
                    neoUltraGrid1.ResetGroupByColumns();
                    neoUltraGrid1.ResetFilteredColumns();
                    neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                    neoUltraGrid1.SetColumnsActivation(new string[] { EmployeeTypeColumn, RequestIDColumn, CalendarIDColumn, WeekNumberColumn, DateColumn, TypeOfRowColumn, EmpIDColumn, GenericJobColumn, EmpNameColumn,
                    "0h","1h","2h","3h","4h","5h","6h","7h","8h","9h","10h","11h","12h","13h","14h","15h","16h","17h","18h","19h","20h","21h","22h","23h",TotalHoursColumn,btnDeleteColumn, AbsenceColumn, TypeOfAbsenceColumn,ClosedColumn}, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                    neoUltraGrid1.ResetHiddenColumns();
                    neoUltraGrid1.SetHiddenColumns(new string[] { EmployeeTypeColumn, ClosedColumn, RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn, TypeOfAbsenceColumn }, true);
                    HideOutOfCenterCalendarColumns();
                    neoUltraGrid1.SetColumnsHAlign(new string[] { "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn, btnDeleteColumn }, Infragistics.Win.HAlign.Center);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                    neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                    neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { EmployeeTypeColumn, ClosedColumn, btnDeleteColumn, ContractHoursColumn, RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn, TypeOfAbsenceColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
                    }

                    Infragistics.Win.UltraWinGrid.UltraGridColumn colDate = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn];
                    colDate.Format = "ddd  dd/MM/yyyy";
                    colDate.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;

                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                    {
                        bColumns = false;
                        if (row.Cells != null)
                        {
                            if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblHoliday)
                            {
                                for (int i = _first_column; i <= _last_column; i++)
                                {
                                    if (row.Cells[i].Value != null && !string.IsNullOrEmpty(row.Cells[i].Value.ToString()) && Convert.ToDouble(row.Cells[i].Value) != 0)
                                    {
                                        bColumns = true;
                                    }
                                }
                                row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                if (!bColumns)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }

                                else if (row.Cells[ClosedColumn].Value.ToString() == WorkingHoursSchedulingForm_lblYes)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }
                            }
                            else
                            {

                                if (row.Cells[ClosedColumn].Value.ToString() == WorkingHoursSchedulingForm_lblYes)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }

                                for (int i = _first_column; i <= _last_column; i++)
                                {
                                    if (row.Cells[i].Value != null && !string.IsNullOrEmpty(row.Cells[i].Value.ToString()))
                                    {
                                        if (Convert.ToDouble(row.Cells[i].Value) != 0)
                                        {
                                            bColumns = true;
                                            if (!string.IsNullOrEmpty(row.Cells[ColorColumn].Value.ToString()))
                                            {
                                                row.Cells[i].Appearance.BackColor = HexToColor(row.Cells[ColorColumn].Value.ToString());
                                            }
                                            else
                                            {
                                                row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                            }
                                        }
                                        else
                                        {
                                            row.Cells[i].Appearance.BackColor = System.Drawing.Color.White;
                                        }
                                    }
                                }

                                if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblAbsence)
                                {
                                    row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                    if (!bColumns)
                                    {
                                        row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                        row.Cells[btnDeleteColumn].Value = "";
                                        row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                    }
                                }
                            }
                        }
                        row.Update();
                    }
                    Program.SetProgressBarValue(0.9);

                    neoUltraGrid1.Column(RequestIDColumn).Width = 0;
                    neoUltraGrid1.Column(btnDeleteColumn).Width = 50;
                    neoUltraGrid1.Column(CalendarIDColumn).Width = 0;
                    neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                    neoUltraGrid1.Column(DateColumn).Width = 100;
                    neoUltraGrid1.Column(TypeOfRowColumn).Width = 0;
                    neoUltraGrid1.Column(EmpIDColumn).Width = 0;
                    neoUltraGrid1.Column(GenericJobColumn).Width = 150;
                    neoUltraGrid1.Column(EmpNameColumn).Width = 150;
                    neoUltraGrid1.Column("0h").Width = 32;
                    neoUltraGrid1.Column("1h").Width = 32;
                    neoUltraGrid1.Column("2h").Width = 32;
                    neoUltraGrid1.Column("3h").Width = 32;
                    neoUltraGrid1.Column("4h").Width = 32;
                    neoUltraGrid1.Column("5h").Width = 32;
                    neoUltraGrid1.Column("6h").Width = 32;
                    neoUltraGrid1.Column("7h").Width = 32;
                    neoUltraGrid1.Column("8h").Width = 32;
                    neoUltraGrid1.Column("9h").Width = 32;
                    neoUltraGrid1.Column("10h").Width = 32;
                    neoUltraGrid1.Column("11h").Width = 32;
                    neoUltraGrid1.Column("12h").Width = 32;
                    neoUltraGrid1.Column("13h").Width = 32;
                    neoUltraGrid1.Column("14h").Width = 32;
                    neoUltraGrid1.Column("15h").Width = 32;
                    neoUltraGrid1.Column("16h").Width = 32;
                    neoUltraGrid1.Column("17h").Width = 32;
                    neoUltraGrid1.Column("18h").Width = 32;
                    neoUltraGrid1.Column("19h").Width = 32;
                    neoUltraGrid1.Column("20h").Width = 32;
                    neoUltraGrid1.Column("21h").Width = 32;
                    neoUltraGrid1.Column("22h").Width = 32;
                    neoUltraGrid1.Column("23h").Width = 32;
                    neoUltraGrid1.Column(TotalHoursColumn).Width = 80;
                    neoUltraGrid1.Column(ColorColumn).Width = 0;
                    neoUltraGrid1.Column(AbsenceColumn).Width = 180;
                    neoUltraGrid1.Column(RemarksColumn).Width = 300;

                    neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

                    neoUltraGrid1.SetMultilineColumns(new string[] { RemarksColumn, AbsenceColumn }, true);
                    neoUltraGrid1.SetGroupByColumns(new string[] { WeekNumberColumn, DateColumn, EmpNameColumn, GenericJobColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].Header.VisiblePosition = 0;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 1;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.VisiblePosition = 2;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.VisiblePosition = 3;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TypeOfRowColumn].Header.VisiblePosition = 4;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.VisiblePosition = 5;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["0h"].Header.VisiblePosition = 6;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["1h"].Header.VisiblePosition = 7;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["2h"].Header.VisiblePosition = 8;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["3h"].Header.VisiblePosition = 9;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["4h"].Header.VisiblePosition = 10;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["5h"].Header.VisiblePosition = 11;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["6h"].Header.VisiblePosition = 12;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["7h"].Header.VisiblePosition = 13;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["8h"].Header.VisiblePosition = 14;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["9h"].Header.VisiblePosition = 15;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["10h"].Header.VisiblePosition = 16;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["11h"].Header.VisiblePosition = 17;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["12h"].Header.VisiblePosition = 18;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["13h"].Header.VisiblePosition = 19;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["14h"].Header.VisiblePosition = 20;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["15h"].Header.VisiblePosition = 21;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["16h"].Header.VisiblePosition = 22;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["17h"].Header.VisiblePosition = 23;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["18h"].Header.VisiblePosition = 24;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["19h"].Header.VisiblePosition = 25;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["20h"].Header.VisiblePosition = 26;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["21h"].Header.VisiblePosition = 27;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["22h"].Header.VisiblePosition = 28;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["23h"].Header.VisiblePosition = 29;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 30;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.VisiblePosition = 31;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.VisiblePosition = 32;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpIDColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                    OrderList();
                }
            }
            else if (_selectedView == 6)
            {
                if (neoUltraGrid1.Rows != null && neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.AutoResizeColumns = false;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                    neoUltraGrid1.ResetMultilineColumns();
                    neoUltraGrid1.ResetGroupByColumns();
                    neoUltraGrid1.ResetFilteredColumns();
                    neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                    neoUltraGrid1.SetColumnsActivation(new string[] { WeekNumberColumn, DateColumn, TypeOfRowColumn, JobIDColumn, JobColumn, "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn, ColorColumn }, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                    neoUltraGrid1.ResetHiddenColumns();
                    neoUltraGrid1.SetHiddenColumns(new string[] { WeekNumberColumn, ColorColumn, TypeOfRowColumn, JobIDColumn }, true);
                    HideOutOfCenterCalendarColumns();
                    neoUltraGrid1.SetColumnsHAlign(new string[] { "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn }, Infragistics.Win.HAlign.Center);
                    neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                    neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { ColorColumn, TypeOfRowColumn, JobIDColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[JobColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[JobColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                    Infragistics.Win.UltraWinGrid.UltraGridColumn colDate = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn];
                    colDate.Format = "ddd  dd/MM/yyyy";
                    colDate.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;

                    _first_column -= 4;
                    _last_column -= 4;
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                    {

                        if (row.Cells != null)
                        {
                            for (int i = _first_column; i <= _last_column; i++)
                            {
                                if (Convert.ToDouble(row.Cells[i].Value) != 0)
                                {
                                    if (!string.IsNullOrEmpty(row.Cells[ColorColumn].Value.ToString()))
                                    {
                                        row.Cells[i].Appearance.BackColor = HexToColor(row.Cells[ColorColumn].Value.ToString());
                                    }
                                    else
                                    {
                                        row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                    }
                                }
                                else
                                {
                                    row.Cells[i].Appearance.BackColor = System.Drawing.Color.White;
                                }
                            }
                        }
                    }
                    Program.SetProgressBarValue(0.9);

                    neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                    neoUltraGrid1.Column(DateColumn).Width = 100;
                    neoUltraGrid1.Column(TypeOfRowColumn).Width = 0;
                    neoUltraGrid1.Column(JobIDColumn).Width = 0;
                    neoUltraGrid1.Column(JobColumn).Width = 150;
                    neoUltraGrid1.Column("0h").Width = 32;
                    neoUltraGrid1.Column("1h").Width = 32;
                    neoUltraGrid1.Column("2h").Width = 32;
                    neoUltraGrid1.Column("3h").Width = 32;
                    neoUltraGrid1.Column("4h").Width = 32;
                    neoUltraGrid1.Column("5h").Width = 32;
                    neoUltraGrid1.Column("6h").Width = 32;
                    neoUltraGrid1.Column("7h").Width = 32;
                    neoUltraGrid1.Column("8h").Width = 32;
                    neoUltraGrid1.Column("9h").Width = 32;
                    neoUltraGrid1.Column("10h").Width = 32;
                    neoUltraGrid1.Column("11h").Width = 32;
                    neoUltraGrid1.Column("12h").Width = 32;
                    neoUltraGrid1.Column("13h").Width = 32;
                    neoUltraGrid1.Column("14h").Width = 32;
                    neoUltraGrid1.Column("15h").Width = 32;
                    neoUltraGrid1.Column("16h").Width = 32;
                    neoUltraGrid1.Column("17h").Width = 32;
                    neoUltraGrid1.Column("18h").Width = 32;
                    neoUltraGrid1.Column("19h").Width = 32;
                    neoUltraGrid1.Column("20h").Width = 32;
                    neoUltraGrid1.Column("21h").Width = 32;
                    neoUltraGrid1.Column("22h").Width = 32;
                    neoUltraGrid1.Column("23h").Width = 32;
                    neoUltraGrid1.Column(TotalHoursColumn).Width = 80;
                    neoUltraGrid1.Column(ColorColumn).Width = 0;

                    neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.None;

                    neoUltraGrid1.SetGroupByColumns(new string[] { WeekNumberColumn, DateColumn, JobColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 0;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.VisiblePosition = 1;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TypeOfRowColumn].Header.VisiblePosition = 2;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[JobIDColumn].Header.VisiblePosition = 3;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[JobColumn].Header.VisiblePosition = 4;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["0h"].Header.VisiblePosition = 5;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["1h"].Header.VisiblePosition = 6;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["2h"].Header.VisiblePosition = 7;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["3h"].Header.VisiblePosition = 8;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["4h"].Header.VisiblePosition = 9;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["5h"].Header.VisiblePosition = 10;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["6h"].Header.VisiblePosition = 11;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["7h"].Header.VisiblePosition = 12;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["8h"].Header.VisiblePosition = 13;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["9h"].Header.VisiblePosition = 14;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["10h"].Header.VisiblePosition = 15;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["11h"].Header.VisiblePosition = 16;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["12h"].Header.VisiblePosition = 17;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["13h"].Header.VisiblePosition = 18;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["14h"].Header.VisiblePosition = 19;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["15h"].Header.VisiblePosition = 20;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["16h"].Header.VisiblePosition = 21;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["17h"].Header.VisiblePosition = 22;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["18h"].Header.VisiblePosition = 23;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["19h"].Header.VisiblePosition = 24;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["20h"].Header.VisiblePosition = 25;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["21h"].Header.VisiblePosition = 26;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["22h"].Header.VisiblePosition = 27;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["23h"].Header.VisiblePosition = 28;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 29;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                    OrderList();
                }
            }
            else if (_selectedView == 7 || _selectedView == ALL_MY_CENTERS_VIEW)
            {
                neoUltraGrid1.AutoResizeColumns = false;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                neoUltraGrid1.ResetMultilineColumns();
                neoUltraGrid1.ResetGroupByColumns();
                neoUltraGrid1.ResetFilteredColumns();
                neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                neoUltraGrid1.SetColumnsActivation(new string[] { RequestIDColumn, CalendarIDColumn, WorkCenterColumn, WeekNumberColumn, DateColumn, TypeOfRowColumn, EmpIDColumn, GenericJobColumn, EmpNameColumn, "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn, AbsenceColumn, TypeOfAbsenceColumn }, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                neoUltraGrid1.ResetHiddenColumns();
                neoUltraGrid1.SetHiddenColumns(new string[] { TypeOfAbsenceColumn, WeekNumberColumn, GenericJobColumn, ContractHoursColumn, RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn }, true);
                HideOutOfCenterCalendarColumns();
                neoUltraGrid1.SetColumnsHAlign(new string[] { "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn }, Infragistics.Win.HAlign.Center);
                neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WorkCenterColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WorkCenterColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                Infragistics.Win.UltraWinGrid.UltraGridColumn colDate = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn];
                colDate.Format = "ddd  dd/MM/yyyy";
                colDate.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;

                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                {
                    bColumns = false;

                    if (row.Cells != null)
                    {
                        if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblHoliday)
                        {
                            row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                        }
                        else
                        {
                            for (int i = _first_column; i <= _last_column; i++)
                            {
                                if (row.Cells[i].Value != null && !string.IsNullOrEmpty(row.Cells[i].Value.ToString()))
                                {
                                    if (Convert.ToDouble(row.Cells[i].Value) != 0)
                                    {
                                        bColumns = true;
                                        if (!string.IsNullOrEmpty(row.Cells[ColorColumn].Value.ToString()))
                                        {
                                            if (row.Cells[ColorColumn].Value.ToString() != "0")
                                            {
                                                row.Cells[i].Appearance.BackColor = HexToColor(row.Cells[ColorColumn].Value.ToString());
                                            }
                                            else
                                            {
                                                row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                            }
                                        }
                                        else
                                        {
                                            row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                        }
                                    }
                                    else
                                    {
                                        row.Cells[i].Appearance.BackColor = System.Drawing.Color.White;
                                    }
                                }
                            }
                            if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblAbsence)
                            {
                                row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                if (!bColumns)
                                {
                                    row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                }
                            }
                        }
                    }
                    row.Update();
                }
                Program.SetProgressBarValue(0.9);
                neoUltraGrid1.SetMultilineColumns(new string[] { RemarksColumn, AbsenceColumn }, true);

                neoUltraGrid1.Column(RequestIDColumn).Width = 0;
                neoUltraGrid1.Column(CalendarIDColumn).Width = 0;
                neoUltraGrid1.Column(WorkCenterColumn).Width = 120;
                neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                neoUltraGrid1.Column(DateColumn).Width = 100;
                neoUltraGrid1.Column(TypeOfRowColumn).Width = 0;
                neoUltraGrid1.Column(EmpIDColumn).Width = 0;
                neoUltraGrid1.Column(GenericJobColumn).Width = 150;
                neoUltraGrid1.Column(EmpNameColumn).Width = 150;
                neoUltraGrid1.Column("0h").Width = 32;
                neoUltraGrid1.Column("1h").Width = 32;
                neoUltraGrid1.Column("2h").Width = 32;
                neoUltraGrid1.Column("3h").Width = 32;
                neoUltraGrid1.Column("4h").Width = 32;
                neoUltraGrid1.Column("5h").Width = 32;
                neoUltraGrid1.Column("6h").Width = 32;
                neoUltraGrid1.Column("7h").Width = 32;
                neoUltraGrid1.Column("8h").Width = 32;
                neoUltraGrid1.Column("9h").Width = 32;
                neoUltraGrid1.Column("10h").Width = 32;
                neoUltraGrid1.Column("11h").Width = 32;
                neoUltraGrid1.Column("12h").Width = 32;
                neoUltraGrid1.Column("13h").Width = 32;
                neoUltraGrid1.Column("14h").Width = 32;
                neoUltraGrid1.Column("15h").Width = 32;
                neoUltraGrid1.Column("16h").Width = 32;
                neoUltraGrid1.Column("17h").Width = 32;
                neoUltraGrid1.Column("18h").Width = 32;
                neoUltraGrid1.Column("19h").Width = 32;
                neoUltraGrid1.Column("20h").Width = 32;
                neoUltraGrid1.Column("21h").Width = 32;
                neoUltraGrid1.Column("22h").Width = 32;
                neoUltraGrid1.Column("23h").Width = 32;
                neoUltraGrid1.Column(TotalHoursColumn).Width = 80;
                neoUltraGrid1.Column(AbsenceColumn).Width = 180;
                neoUltraGrid1.Column(RemarksColumn).Width = 300;
                neoUltraGrid1.Column(ColorColumn).Width = 0;

                neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

                neoUltraGrid1.SetGroupByColumns(new string[] { WorkCenterColumn, WeekNumberColumn, DateColumn, EmpNameColumn, GenericJobColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WorkCenterColumn].Header.VisiblePosition = 0;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 1;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.VisiblePosition = 2;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.VisiblePosition = 3;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TypeOfRowColumn].Header.VisiblePosition = 4;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.VisiblePosition = 5;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["0h"].Header.VisiblePosition = 6;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["1h"].Header.VisiblePosition = 7;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["2h"].Header.VisiblePosition = 8;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["3h"].Header.VisiblePosition = 9;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["4h"].Header.VisiblePosition = 10;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["5h"].Header.VisiblePosition = 11;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["6h"].Header.VisiblePosition = 12;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["7h"].Header.VisiblePosition = 13;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["8h"].Header.VisiblePosition = 14;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["9h"].Header.VisiblePosition = 15;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["10h"].Header.VisiblePosition = 16;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["11h"].Header.VisiblePosition = 17;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["12h"].Header.VisiblePosition = 18;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["13h"].Header.VisiblePosition = 19;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["14h"].Header.VisiblePosition = 20;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["15h"].Header.VisiblePosition = 21;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["16h"].Header.VisiblePosition = 22;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["17h"].Header.VisiblePosition = 23;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["18h"].Header.VisiblePosition = 24;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["19h"].Header.VisiblePosition = 25;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["20h"].Header.VisiblePosition = 26;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["21h"].Header.VisiblePosition = 27;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["22h"].Header.VisiblePosition = 28;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["23h"].Header.VisiblePosition = 29;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 30;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.VisiblePosition = 31;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.VisiblePosition = 32;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpIDColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                OrderList();
            }
            else if (_selectedView == HOURS_SUMMARY_VIEW)
            {
                if (neoUltraGrid1.Rows != null && neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.AutoResizeColumns = false;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                    neoUltraGrid1.ResetMultilineColumns();
                    neoUltraGrid1.ResetGroupByColumns();
                    neoUltraGrid1.ResetFilteredColumns();
                    neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                    neoUltraGrid1.SetColumnsActivation(new string[] { WeekNumberColumn, DateColumn,
                    "0h","1h","2h","3h","4h","5h","6h","7h","8h","9h","10h","11h","12h","13h","14h","15h","16h","17h","18h","19h","20h","21h","22h","23h",TotalHoursColumn}, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                    neoUltraGrid1.ResetHiddenColumns();
                    HideOutOfCenterCalendarColumns();
                    neoUltraGrid1.SetColumnsHAlign(new string[] { "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn }, Infragistics.Win.HAlign.Center);
                    neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                    Infragistics.Win.UltraWinGrid.UltraGridColumn colDate = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn];
                    colDate.Format = "ddd  dd/MM/yyyy";
                    colDate.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;

                    _first_column -= 7;
                    _last_column -= 7;
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                    {

                        if (row.Cells != null)
                        {
                            for (int i = _first_column; i <= _last_column; i++)
                            {
                                if (Convert.ToDouble(row.Cells[i].Value) != 0)
                                {
                                    row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                }
                                else
                                {
                                    row.Cells[i].Appearance.BackColor = System.Drawing.Color.White;
                                }
                            }
                        }
                    }
                    Program.SetProgressBarValue(0.9);

                    neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                    neoUltraGrid1.Column(DateColumn).Width = 100;
                    neoUltraGrid1.Column("0h").Width = 32;
                    neoUltraGrid1.Column("1h").Width = 32;
                    neoUltraGrid1.Column("2h").Width = 32;
                    neoUltraGrid1.Column("3h").Width = 32;
                    neoUltraGrid1.Column("4h").Width = 32;
                    neoUltraGrid1.Column("5h").Width = 32;
                    neoUltraGrid1.Column("6h").Width = 32;
                    neoUltraGrid1.Column("7h").Width = 32;
                    neoUltraGrid1.Column("8h").Width = 32;
                    neoUltraGrid1.Column("9h").Width = 32;
                    neoUltraGrid1.Column("10h").Width = 32;
                    neoUltraGrid1.Column("11h").Width = 32;
                    neoUltraGrid1.Column("12h").Width = 32;
                    neoUltraGrid1.Column("13h").Width = 32;
                    neoUltraGrid1.Column("14h").Width = 32;
                    neoUltraGrid1.Column("15h").Width = 32;
                    neoUltraGrid1.Column("16h").Width = 32;
                    neoUltraGrid1.Column("17h").Width = 32;
                    neoUltraGrid1.Column("18h").Width = 32;
                    neoUltraGrid1.Column("19h").Width = 32;
                    neoUltraGrid1.Column("20h").Width = 32;
                    neoUltraGrid1.Column("21h").Width = 32;
                    neoUltraGrid1.Column("22h").Width = 32;
                    neoUltraGrid1.Column("23h").Width = 32;
                    neoUltraGrid1.Column(TotalHoursColumn).Width = 80;

                    neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.None;

                    neoUltraGrid1.SetGroupByColumns(new string[] { WeekNumberColumn, DateColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 0;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.VisiblePosition = 1;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["0h"].Header.VisiblePosition = 2;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["1h"].Header.VisiblePosition = 3;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["2h"].Header.VisiblePosition = 4;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["3h"].Header.VisiblePosition = 5;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["4h"].Header.VisiblePosition = 6;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["5h"].Header.VisiblePosition = 7;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["6h"].Header.VisiblePosition = 8;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["7h"].Header.VisiblePosition = 9;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["8h"].Header.VisiblePosition = 10;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["9h"].Header.VisiblePosition = 11;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["10h"].Header.VisiblePosition = 12;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["11h"].Header.VisiblePosition = 13;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["12h"].Header.VisiblePosition = 14;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["13h"].Header.VisiblePosition = 15;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["14h"].Header.VisiblePosition = 16;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["15h"].Header.VisiblePosition = 17;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["16h"].Header.VisiblePosition = 18;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["17h"].Header.VisiblePosition = 19;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["18h"].Header.VisiblePosition = 20;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["19h"].Header.VisiblePosition = 21;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["20h"].Header.VisiblePosition = 22;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["21h"].Header.VisiblePosition = 23;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["22h"].Header.VisiblePosition = 24;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["23h"].Header.VisiblePosition = 25;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 26;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                    OrderList();
                }
            }

            else if (_selectedView == 4)
            {
                neoUltraGrid1.AutoResizeColumns = false;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                neoUltraGrid1.ResetMultilineColumns();
                neoUltraGrid1.ResetGroupByColumns();
                neoUltraGrid1.ResetFilteredColumns();
                neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                neoUltraGrid1.SetColumnsActivation(new string[] { WeekNumberColumn, EmpIDColumn, GenericFunctionColumn, EmployeeNameColumn, LHoursColumn, WHoursColumn, OHoursColumn, NHoursColumn, TotalColumn, EffectiveTotalColumn, HoursInContractColumn, WorkingPercentageColumn, RemarksColumn, ExtraHoursColumn }, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                neoUltraGrid1.ResetHiddenColumns();
                neoUltraGrid1.SetHiddenColumns(new string[] { GenericFunctionColumn, EmpIDColumn, WorkingPercentageColumn, ExtraHoursColumn }, true);
                neoUltraGrid1.SetColumnsHAlign(new string[] { WeekNumberColumn, EmpIDColumn, LHoursColumn, WHoursColumn, OHoursColumn, NHoursColumn, TotalColumn, HoursInContractColumn, WorkingPercentageColumn, EffectiveTotalColumn, ExtraHoursColumn }, Infragistics.Win.HAlign.Center);
                neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { EmpIDColumn, WorkingPercentageColumn, ExtraHoursColumn }, true);
                neoUltraGrid1.SetMultilineColumns(new string[] { RemarksColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["EmployeeNameColumn"].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericFunctionColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericFunctionColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                double totalHoursInContract;
                double totalHoursWorked;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                {
                    if (row.Cells != null)
                    {
                        totalHoursWorked = Convert.ToDouble(row.Cells[EffectiveTotalColumn].Value);
                        totalHoursInContract = Convert.ToDouble(row.Cells["HoursInContractColumn"].Value);
                        if (totalHoursWorked > totalHoursInContract)
                        {
                            row.Cells[EffectiveTotalColumn].Appearance.BackColor = System.Drawing.Color.Red;
                        }
                        else if (totalHoursWorked == totalHoursInContract)
                        {
                            row.Cells[EffectiveTotalColumn].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                        }
                        else
                        {
                            row.Cells[EffectiveTotalColumn].Appearance.BackColor = System.Drawing.Color.LightGreen;
                        }
                        row.Cells[ExtraHoursColumn].Value = Math.Round(totalHoursWorked - totalHoursInContract, 2);
                    }
                    row.Update();
                }


                neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                neoUltraGrid1.Column(EmpIDColumn).Width = 0;
                neoUltraGrid1.Column(GenericFunctionColumn).Width = 150;
                neoUltraGrid1.Column(EmployeeNameColumn).Width = 150;
                neoUltraGrid1.Column(LHoursColumn).Width = 80;
                neoUltraGrid1.Column(WHoursColumn).Width = 80;
                neoUltraGrid1.Column(OHoursColumn).Width = 80;
                neoUltraGrid1.Column(NHoursColumn).Width = 80;
                neoUltraGrid1.Column(TotalColumn).Width = 80;
                neoUltraGrid1.Column(EffectiveTotalColumn).Width = 80;
                neoUltraGrid1.Column(WorkingPercentageColumn).Width = 80;
                neoUltraGrid1.Column(HoursInContractColumn).Width = 80;
                neoUltraGrid1.Column(ExtraHoursColumn).Width = 100;
                neoUltraGrid1.Column(RemarksColumn).Width = 300;

                neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

                neoUltraGrid1.SetGroupByColumns(new string[] { WeekNumberColumn, EmployeeNameColumn, GenericFunctionColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 0;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpIDColumn].Header.VisiblePosition = 1;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmployeeNameColumn].Header.VisiblePosition = 2;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericFunctionColumn].Header.VisiblePosition = 3;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[LHoursColumn].Header.VisiblePosition = 4;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WHoursColumn].Header.VisiblePosition = 5;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[OHoursColumn].Header.VisiblePosition = 6;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[NHoursColumn].Header.VisiblePosition = 7;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalColumn].Header.VisiblePosition = 8;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EffectiveTotalColumn].Header.VisiblePosition = 9;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["HoursInContractColumn"].Header.VisiblePosition = 10;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[ExtraHoursColumn].Header.VisiblePosition = 11;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.VisiblePosition = 12;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpIDColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                OrderList();
            }


            else if (_selectedView == 5)
            {
                neoUltraGrid1.AutoResizeColumns = false;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                neoUltraGrid1.ResetMultilineColumns();
                neoUltraGrid1.ResetGroupByColumns();
                neoUltraGrid1.ResetFilteredColumns();
                neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                neoUltraGrid1.SetColumnsActivation(new string[] { EmployeeIDColumn, EmpNameColumn, FunctionColumn, LColumn, WColumn, OColumn, NColumn, TotalHoursColumn, EffectiveTotalHoursColumn, HoursContractColumn, TotalExtraHoursColumn, GroupedRemarksColumn }, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                neoUltraGrid1.ResetHiddenColumns();
                neoUltraGrid1.SetHiddenColumns(new string[] { FunctionColumn, EmployeeIDColumn, TotalExtraHoursColumn }, true);
                neoUltraGrid1.SetColumnsHAlign(new string[] { EmployeeIDColumn, LColumn, WColumn, OColumn, NColumn, TotalHoursColumn, EffectiveTotalHoursColumn, HoursContractColumn, TotalExtraHoursColumn }, Infragistics.Win.HAlign.Center);
                neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { EmployeeIDColumn, TotalExtraHoursColumn }, true);
                neoUltraGrid1.SetMultilineColumns(new string[] { GroupedRemarksColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GroupedRemarksColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[FunctionColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[FunctionColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                double totalHoursInContract;
                double totalHoursWorked;
                double excessHours;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                {
                    if (row.Cells != null)
                    {
                        totalHoursWorked = Convert.ToDouble(row.Cells[EffectiveTotalHoursColumn].Value);
                        totalHoursInContract = Convert.ToDouble(row.Cells[HoursContractColumn].Value);
                        excessHours = totalHoursWorked - totalHoursInContract;
                        if (excessHours > 0)
                        {
                            row.Cells[EffectiveTotalHoursColumn].Appearance.BackColor = System.Drawing.Color.Red;
                        }
                        else if (excessHours == 0)
                        {
                            row.Cells[EffectiveTotalHoursColumn].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                        }
                        else
                        {
                            row.Cells[EffectiveTotalHoursColumn].Appearance.BackColor = System.Drawing.Color.LightGreen;
                        }
                        row.Cells[TotalExtraHoursColumn].Value = excessHours;
                    }
                    row.Update();
                }


                neoUltraGrid1.Column(EmployeeIDColumn).Width = 0;
                neoUltraGrid1.Column(FunctionColumn).Width = 150;
                neoUltraGrid1.Column(EmpNameColumn).Width = 160;
                neoUltraGrid1.Column(LColumn).Width = 80;
                neoUltraGrid1.Column(WColumn).Width = 80;
                neoUltraGrid1.Column(OColumn).Width = 80;
                neoUltraGrid1.Column(NColumn).Width = 80;
                neoUltraGrid1.Column(TotalHoursColumn).Width = 80;
                neoUltraGrid1.Column(EffectiveTotalHoursColumn).Width = 80;
                neoUltraGrid1.Column(HoursContractColumn).Width = 80;
                neoUltraGrid1.Column(TotalExtraHoursColumn).Width = 100;
                neoUltraGrid1.Column(GroupedRemarksColumn).Width = 300;

                neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

                neoUltraGrid1.SetGroupByColumns(new string[] { EmpNameColumn, FunctionColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmployeeIDColumn].Header.VisiblePosition = 0;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.VisiblePosition = 1;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[FunctionColumn].Header.VisiblePosition = 2;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[LColumn].Header.VisiblePosition = 3;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WColumn].Header.VisiblePosition = 4;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[OColumn].Header.VisiblePosition = 5;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[NColumn].Header.VisiblePosition = 6;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 7;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EffectiveTotalHoursColumn].Header.VisiblePosition = 8;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[HoursContractColumn].Header.VisiblePosition = 9;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalExtraHoursColumn].Header.VisiblePosition = 10;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GroupedRemarksColumn].Header.VisiblePosition = 11;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmployeeIDColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                OrderList();
            }

            if (_expandAll)
            {
                neoUltraGrid1.Grid.DisplayLayout.Rows.ExpandAll(true);
                _tableView_ExpandedRowsList = new System.Collections.Generic.List<bool>();
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                {
                    _tableView_ExpandedRowsList.Add(true);
                }
                _expandAll = false;
            }
            else
            {
                // Keep expanded rows
                int rowsCount = neoUltraGrid1.Rows.Count;
                if (_tableView_ExpandedRowsList.Count != rowsCount)
                {
                    if (_tableView_ExpandedRowsList.Count == 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Rows.ExpandAll(true);
                        _tableView_ExpandedRowsList = new System.Collections.Generic.List<bool>();
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                        {
                            _tableView_ExpandedRowsList.Add(true);
                        }
                    }
                    else if (_tableView_ExpandedRowsList.Count < rowsCount)
                    {
                        for (int i = _tableView_ExpandedRowsList.Count; i < rowsCount; i++)
                        {
                            _tableView_ExpandedRowsList.Add(true);
                        }
                    }
                    else if (_tableView_ExpandedRowsList.Count > rowsCount)
                    {
                        int count = _tableView_ExpandedRowsList.Count;
                        int dif = count - rowsCount;
                        for (int i = 1; i <= dif; i++)
                        {
                            _tableView_ExpandedRowsList.RemoveAt(count - i);
                        }
                    }
                }

                for (int i = 0; i < rowsCount; i++)
                {
                    if (_tableView_ExpandedRowsList[i])
                    {
                        neoUltraGrid1.Rows[i].Expanded = true;
                    }
                    else
                    {
                        neoUltraGrid1.Rows[i].Expanded = false;
                    }
                }
            }
        }
    }
}
