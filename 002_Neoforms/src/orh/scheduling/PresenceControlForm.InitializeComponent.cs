/*
 * Builds the presence control window: a grid filling the form, a right-docked pane holding a month
 * calendar and date and grouping filters, a top toolbar, and a context menu offering fractional
 * values. Each control is wired to a handler on the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;

using IntegraDBAccess;
using NeoUtils;


namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every control has its layout suspended or BeginInit called before its properties are
        /// set, and the closing block releases them, so layout runs once at the end rather than
        /// after each property. The toolbar instances and the manager's Tools collection are
        /// created separately and share the same keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbWorkCenter");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAdd");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRefresh");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool3 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbWorkCenter");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRefresh");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresenceControlForm));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3A = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAdd");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnView");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolPresenceControlView = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnPresenceControlView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolPresenceControlViewAllCenters = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewExtraHoursView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewReportExtraHours");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolWeeklySummaryView = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnWeeklySummaryView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolHoursSummaryView = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnHoursSummaryView");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPresenceControlView = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnPresenceControlView");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnExtraHoursView = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExtraHoursView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolViewExtraPayments = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnViewExtraPayments");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolViewAllCenters = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAllCentersView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolNewExtraFormView = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewExtraHoursView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolNewExtraFormViewAllCenters = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewExtraHoursViewAllCenters");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolViewExtraPaymentsReport = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewReportExtraHours");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnHoursSummaryView = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnHoursSummaryView");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnWeeklySummaryView = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnWeeklySummaryView");
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel3 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraMonthViewMulti1 = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
            this.ultraCalendarInfo1 = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
            this.ultraCalendarLook1 = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(this.components);
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel4 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraGridBagLayoutPanel5 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraGroupBoxFilter = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanel6 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.cbGroupByJob = new System.Windows.Forms.CheckBox();
            this.cbGroupedSummary = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.ultraTabControlRight = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.PresenceControlForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.ultraGridBagLayoutPanel1 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this._PresenceControlForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PresenceControlForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PresenceControlForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PresenceControlForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.saveExcelDialog = new System.Windows.Forms.SaveFileDialog();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._PresenceControlFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._PresenceControlFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._PresenceControlFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._PresenceControlFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._PresenceControlFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.ultraGridBagLayoutPanel2 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cMenuItem0 = new System.Windows.Forms.ToolStripMenuItem();
            this.cMenuItem025 = new System.Windows.Forms.ToolStripMenuItem();
            this.cMenuItem05 = new System.Windows.Forms.ToolStripMenuItem();
            this.cMenuItem075 = new System.Windows.Forms.ToolStripMenuItem();
            this.cMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.neoUltraGrid1 = new ZalnoTra.NeoUltraGrid();
            this.neoListBoxGroupBy = new ZalnoTra.NeoListBox();
            this.neoDatePickerTo = new ZalnoTra.NeoDatePicker();
            this.neoDatePickerFrom = new ZalnoTra.NeoDatePicker();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel3)).BeginInit();
            this.ultraGridBagLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewMulti1)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel4)).BeginInit();
            this.ultraGridBagLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel5)).BeginInit();
            this.ultraGridBagLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFilter)).BeginInit();
            this.ultraGroupBoxFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel6)).BeginInit();
            this.ultraGridBagLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlRight)).BeginInit();
            this.ultraTabControlRight.SuspendLayout();
            this.PresenceControlForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).BeginInit();
            this.ultraGridBagLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.windowDockingArea1.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).BeginInit();
            this.cMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();

            // ultraTabPageControl1
            this.ultraTabPageControl1.Controls.Add(this.ultraGridBagLayoutPanel3);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(246, 490);

            // ultraGridBagLayoutPanel3
            this.ultraGridBagLayoutPanel3.Controls.Add(this.ultraMonthViewMulti1);
            this.ultraGridBagLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel3.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel3.Name = "ultraGridBagLayoutPanel3";
            this.ultraGridBagLayoutPanel3.Size = new System.Drawing.Size(246, 490);
            this.ultraGridBagLayoutPanel3.TabIndex = 0;

            // ultraMonthViewMulti1
            this.ultraMonthViewMulti1.AllowMonthPopup = false;
            this.ultraMonthViewMulti1.AllowMonthSelection = false;
            this.ultraMonthViewMulti1.AllowWeekSelection = false;
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.FontData.Name = "Arial";
            appearance1.FontData.SizeInPoints = 8F;
            this.ultraMonthViewMulti1.Appearance = appearance1;
            this.ultraMonthViewMulti1.BackColor = System.Drawing.Color.White;
            this.ultraMonthViewMulti1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraMonthViewMulti1.CalendarInfo = this.ultraCalendarInfo1;
            this.ultraMonthViewMulti1.CalendarLook = this.ultraCalendarLook1;
            GridBagConstraint gridBagConstraint1 = new GridBagConstraint();
            gridBagConstraint1.Anchor = Infragistics.Win.Layout.AnchorType.NorthWest;
            gridBagConstraint1.Insets.Top = 20;
            gridBagConstraint1.OriginX = 0;
            gridBagConstraint1.OriginY = 0;
            this.ultraGridBagLayoutPanel3.SetGridBagConstraint(this.ultraMonthViewMulti1, gridBagConstraint1);
            this.ultraMonthViewMulti1.Location = new System.Drawing.Point(50, 20);
            this.ultraMonthViewMulti1.MonthDimensions = new System.Drawing.Size(1, 3);
            this.ultraMonthViewMulti1.MonthPadding = new System.Drawing.Size(3, 3);
            this.ultraMonthViewMulti1.Name = "ultraMonthViewMulti1";
            this.ultraGridBagLayoutPanel3.SetPreferredSize(this.ultraMonthViewMulti1, new System.Drawing.Size(146, 400));
            this.ultraMonthViewMulti1.ScrollChange = Infragistics.Win.UltraWinSchedule.UltraCalendarScrollChange.ByNumberOfMonths;
            this.ultraMonthViewMulti1.Size = new System.Drawing.Size(143, 374);
            this.ultraMonthViewMulti1.TabIndex = 0;
            this.ultraMonthViewMulti1.WeekNumbersVisible = true;
            this.ultraMonthViewMulti1.AfterMonthScroll += new EventHandler(this.ultraMonthViewMulti1_AfterMonthScroll);
            this.ultraMonthViewMulti1.MouseClick += new MouseEventHandler(this.ultraMonthViewMulti1_MouseClick);

            // ultraCalendarInfo1
            this.ultraCalendarInfo1.DataBindingsForAppointments.BindingContextControl = this;
            this.ultraCalendarInfo1.DataBindingsForOwners.BindingContextControl = this;

            // ultraCalendarLook1
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            appearance2.BorderColor = System.Drawing.Color.Black;
            this.ultraCalendarLook1.SelectedDayAppearance = appearance2;
            this.ultraCalendarLook1.ViewStyle = Infragistics.Win.UltraWinSchedule.ViewStyle.Office2007;

            // ultraTabPageControl2
            this.ultraTabPageControl2.Controls.Add(this.ultraGridBagLayoutPanel4);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(246, 490);

            // ultraGridBagLayoutPanel4
            this.ultraGridBagLayoutPanel4.Controls.Add(this.ultraGridBagLayoutPanel5);
            this.ultraGridBagLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel4.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel4.Name = "ultraGridBagLayoutPanel4";
            this.ultraGridBagLayoutPanel4.Size = new System.Drawing.Size(246, 490);
            this.ultraGridBagLayoutPanel4.TabIndex = 0;

            // ultraGridBagLayoutPanel5
            this.ultraGridBagLayoutPanel5.Controls.Add(this.ultraGroupBoxFilter);
            this.ultraGridBagLayoutPanel5.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel5.ExpandToFitWidth = true;
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
            this.ultraGridBagLayoutPanel4.SetGridBagConstraint(this.ultraGridBagLayoutPanel5, gridBagConstraint2);
            this.ultraGridBagLayoutPanel5.Location = new System.Drawing.Point(2, 0);
            this.ultraGridBagLayoutPanel5.Name = "ultraGridBagLayoutPanel5";
            this.ultraGridBagLayoutPanel4.SetPreferredSize(this.ultraGridBagLayoutPanel5, new System.Drawing.Size(242, 282));
            this.ultraGridBagLayoutPanel5.Size = new System.Drawing.Size(242, 490);
            this.ultraGridBagLayoutPanel5.TabIndex = 2;

            // ultraGroupBoxFilter
            this.ultraGroupBoxFilter.Controls.Add(this.ultraGridBagLayoutPanel6);
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
            gridBagConstraint3.Anchor = Infragistics.Win.Layout.AnchorType.NorthWest;
            gridBagConstraint3.OriginX = 0;
            gridBagConstraint3.OriginY = 0;
            this.ultraGridBagLayoutPanel5.SetGridBagConstraint(this.ultraGroupBoxFilter, gridBagConstraint3);
            this.ultraGroupBoxFilter.Location = new System.Drawing.Point(-4, 0);
            this.ultraGroupBoxFilter.Name = "ultraGroupBoxFilter";
            this.ultraGridBagLayoutPanel5.SetPreferredSize(this.ultraGroupBoxFilter, new System.Drawing.Size(250, 300));
            this.ultraGroupBoxFilter.Size = new System.Drawing.Size(250, 300);
            this.ultraGroupBoxFilter.TabIndex = 0;

            // ultraGridBagLayoutPanel6
            this.ultraGridBagLayoutPanel6.Controls.Add(this.cbGroupByJob);
            this.ultraGridBagLayoutPanel6.Controls.Add(this.cbGroupedSummary);
            this.ultraGridBagLayoutPanel6.Controls.Add(this.btnApply);
            this.ultraGridBagLayoutPanel6.Controls.Add(this.neoListBoxGroupBy);
            this.ultraGridBagLayoutPanel6.Controls.Add(this.neoDatePickerTo);
            this.ultraGridBagLayoutPanel6.Controls.Add(this.neoDatePickerFrom);
            this.ultraGridBagLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel6.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel6.Location = new System.Drawing.Point(3, 0);
            this.ultraGridBagLayoutPanel6.Name = "ultraGridBagLayoutPanel6";
            this.ultraGridBagLayoutPanel6.Size = new System.Drawing.Size(244, 297);
            this.ultraGridBagLayoutPanel6.TabIndex = 0;




            // cbGroupByJob
            this.cbGroupByJob.AutoSize = true;
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint9 = new Infragistics.Win.Layout.GridBagConstraint();
            gridBagConstraint9.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint9.Insets.Bottom = 10;
            gridBagConstraint9.Insets.Left = 10;
            gridBagConstraint9.Insets.Right = 10;
            gridBagConstraint9.Insets.Top = 10;
            gridBagConstraint9.OriginX = 0;
            gridBagConstraint9.OriginY = 3;
            this.ultraGridBagLayoutPanel6.SetGridBagConstraint(this.cbGroupByJob, gridBagConstraint9);
            this.cbGroupByJob.Location = new System.Drawing.Point(10, 171);
            this.cbGroupByJob.Name = "cbGroupByJob";
            this.ultraGridBagLayoutPanel6.SetPreferredSize(this.cbGroupByJob, new System.Drawing.Size(80, 17));
            this.cbGroupByJob.Size = new System.Drawing.Size(96, 17);
            this.cbGroupByJob.TabIndex = 3;
            this.cbGroupByJob.Text = "cbGroupByJob";
            this.cbGroupByJob.UseVisualStyleBackColor = true;
            this.cbGroupByJob.CheckedChanged += new EventHandler(cbGroupByJob_CheckedChanged);




            // cbGroupedSummary
            this.cbGroupedSummary.AutoSize = true;
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint9_1 = new Infragistics.Win.Layout.GridBagConstraint();
            gridBagConstraint9_1.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint9_1.Insets.Bottom = 10;
            gridBagConstraint9_1.Insets.Left = 10;
            gridBagConstraint9_1.Insets.Right = 10;
            gridBagConstraint9_1.Insets.Top = 10;
            gridBagConstraint9_1.OriginX = 0;
            gridBagConstraint9_1.OriginY = 6;
            this.ultraGridBagLayoutPanel6.SetGridBagConstraint(this.cbGroupedSummary, gridBagConstraint9_1);

            this.cbGroupedSummary.Location = new System.Drawing.Point(10, 214);
            this.cbGroupedSummary.Name = "cbGroupedSummary";
            this.ultraGridBagLayoutPanel6.SetPreferredSize(this.cbGroupedSummary, new System.Drawing.Size(80, 17));
            this.cbGroupedSummary.Size = new System.Drawing.Size(122, 17);
            this.cbGroupedSummary.TabIndex = 5;
            this.cbGroupedSummary.Text = "cbGroupedSummary";
            this.cbGroupedSummary.UseVisualStyleBackColor = true;
            this.cbGroupedSummary.CheckedChanged += new EventHandler(cbGroupedSummary_CheckedChanged);





            // btnApply
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint10 = new Infragistics.Win.Layout.GridBagConstraint();
            gridBagConstraint10.Anchor = Infragistics.Win.Layout.AnchorType.NorthEast;
            gridBagConstraint10.Insets.Bottom = 10;
            gridBagConstraint10.Insets.Left = 10;
            gridBagConstraint10.Insets.Right = 10;
            gridBagConstraint10.Insets.Top = 10;
            gridBagConstraint10.OriginX = 0;
            gridBagConstraint10.OriginY = 7;
            this.ultraGridBagLayoutPanel6.SetGridBagConstraint(this.btnApply, gridBagConstraint10);
            this.btnApply.Location = new System.Drawing.Point(159, 260);
            this.btnApply.Name = "btnApply";
            this.ultraGridBagLayoutPanel6.SetPreferredSize(this.btnApply, new System.Drawing.Size(75, 23));
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 6;
            this.btnApply.Text = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);

            // ultraTabControlRight
            this.ultraTabControlRight.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlRight.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControlRight.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            appearance3.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraTabControlRight.HotTrackAppearance = appearance3;
            this.ultraTabControlRight.Location = new System.Drawing.Point(0, 20);
            this.ultraTabControlRight.MaximumSize = new System.Drawing.Size(250, 1000);
            this.ultraTabControlRight.MinimumSize = new System.Drawing.Size(250, 513);
            this.ultraTabControlRight.Name = "ultraTabControlRight";
            this.ultraTabControlRight.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlRight.Size = new System.Drawing.Size(250, 513);
            this.ultraTabControlRight.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007;
            this.ultraTabControlRight.TabIndex = 3;
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab1.Key = "Navigation";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Navigation";
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab2.Key = "Filter";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Filter";
            this.ultraTabControlRight.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {ultraTab1,
                                                                            ultraTab2});
            this.ultraTabControlRight.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraTabControlRight.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;

            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(246, 490);

            // PresenceControlForm_Fill_Panel
            this.PresenceControlForm_Fill_Panel.Controls.Add(this.ultraGridBagLayoutPanel1);
            this.PresenceControlForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.PresenceControlForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PresenceControlForm_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.PresenceControlForm_Fill_Panel.Name = "PresenceControlForm_Fill_Panel";
            this.PresenceControlForm_Fill_Panel.Size = new System.Drawing.Size(490, 533);
            this.PresenceControlForm_Fill_Panel.TabIndex = 0;

            // ultraGridBagLayoutPanel1
            this.ultraGridBagLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(246)))), ((int)(((byte)(254)))));
            this.ultraGridBagLayoutPanel1.Controls.Add(this.neoUltraGrid1);
            this.ultraGridBagLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel1.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel1.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel1.Name = "ultraGridBagLayoutPanel1";
            this.ultraGridBagLayoutPanel1.Size = new System.Drawing.Size(490, 533);
            this.ultraGridBagLayoutPanel1.TabIndex = 0;

            // _PresenceControlForm_Toolbars_Dock_Area_Left
            this._PresenceControlForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PresenceControlForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._PresenceControlForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PresenceControlForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PresenceControlForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._PresenceControlForm_Toolbars_Dock_Area_Left.Name = "_PresenceControlForm_Toolbars_Dock_Area_Left";
            this._PresenceControlForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 533);
            this._PresenceControlForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;

            // _PresenceControlForm_Toolbars_Dock_Area_Right
            this._PresenceControlForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PresenceControlForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._PresenceControlForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._PresenceControlForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PresenceControlForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(744, 28);
            this._PresenceControlForm_Toolbars_Dock_Area_Right.Name = "_PresenceControlForm_Toolbars_Dock_Area_Right";
            this._PresenceControlForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 533);
            this._PresenceControlForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;

            // _PresenceControlForm_Toolbars_Dock_Area_Top
            this._PresenceControlForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PresenceControlForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._PresenceControlForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._PresenceControlForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PresenceControlForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._PresenceControlForm_Toolbars_Dock_Area_Top.Name = "_PresenceControlForm_Toolbars_Dock_Area_Top";
            this._PresenceControlForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(744, 28);
            this._PresenceControlForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;

            // _PresenceControlForm_Toolbars_Dock_Area_Bottom
            this._PresenceControlForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PresenceControlForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._PresenceControlForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._PresenceControlForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PresenceControlForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 561);
            this._PresenceControlForm_Toolbars_Dock_Area_Bottom.Name = "_PresenceControlForm_Toolbars_Dock_Area_Bottom";
            this._PresenceControlForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(744, 0);
            this._PresenceControlForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;

            // saveExcelDialog
            this.saveExcelDialog.DefaultExt = "xls";
            this.saveExcelDialog.Filter = "Excel(*.xls)|xls";
            this.saveExcelDialog.SupportMultiDottedExtensions = true;
            this.saveExcelDialog.Title = "lblExportarAExcel";

            // ultraDockManager1
            this.ultraDockManager1.CaptionStyle = Infragistics.Win.UltraWinDock.CaptionStyle.Office2007;
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight,
                                                                        new System.Guid("f857b7ca-aff5-44e0-8290-700df02473a8"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("bb1f7bbe-2810-4b89-8273-c94f52898331"),
                                                                        new System.Guid("00000000-0000-0000-0000-000000000000"),
                                                                        0,
                                                                        new System.Guid("f857b7ca-aff5-44e0-8290-700df02473a8"),
                                                                        0);
            dockableControlPane1.Control = this.ultraTabControlRight;
            dockableControlPane1.FlyoutSize = new System.Drawing.Size(250, -1);
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(477, 0, 230, 552);
            dockableControlPane1.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "lblPane";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(250, 533);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1});
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.ShowCloseButton = false;
            this.ultraDockManager1.ShowDisabledButtons = false;
            this.ultraDockManager1.ShowMenuButton = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDockManager1.ShowUnpinnedTabAreas = Infragistics.Win.DefaultableBoolean.True;
            this.ultraDockManager1.SplitterBarWidth = 4;
            this.ultraDockManager1.UseDefaultContextMenus = false;
            this.ultraDockManager1.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2007;

            // _PresenceControlFormUnpinnedTabAreaLeft
            this._PresenceControlFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._PresenceControlFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._PresenceControlFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 28);
            this._PresenceControlFormUnpinnedTabAreaLeft.Name = "_PresenceControlFormUnpinnedTabAreaLeft";
            this._PresenceControlFormUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            this._PresenceControlFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 533);
            this._PresenceControlFormUnpinnedTabAreaLeft.TabIndex = 5;

            // _PresenceControlFormUnpinnedTabAreaRight
            this._PresenceControlFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._PresenceControlFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._PresenceControlFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(744, 28);
            this._PresenceControlFormUnpinnedTabAreaRight.Name = "_PresenceControlFormUnpinnedTabAreaRight";
            this._PresenceControlFormUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            this._PresenceControlFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 533);
            this._PresenceControlFormUnpinnedTabAreaRight.TabIndex = 6;

            // _PresenceControlFormUnpinnedTabAreaTop
            this._PresenceControlFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._PresenceControlFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._PresenceControlFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 28);
            this._PresenceControlFormUnpinnedTabAreaTop.Name = "_PresenceControlFormUnpinnedTabAreaTop";
            this._PresenceControlFormUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            this._PresenceControlFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(744, 0);
            this._PresenceControlFormUnpinnedTabAreaTop.TabIndex = 7;

            // _PresenceControlFormUnpinnedTabAreaBottom
            this._PresenceControlFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._PresenceControlFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._PresenceControlFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 561);
            this._PresenceControlFormUnpinnedTabAreaBottom.Name = "_PresenceControlFormUnpinnedTabAreaBottom";
            this._PresenceControlFormUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            this._PresenceControlFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(744, 0);
            this._PresenceControlFormUnpinnedTabAreaBottom.TabIndex = 8;

            // _PresenceControlFormAutoHideControl
            this._PresenceControlFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._PresenceControlFormAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._PresenceControlFormAutoHideControl.Name = "_PresenceControlFormAutoHideControl";
            this._PresenceControlFormAutoHideControl.Owner = this.ultraDockManager1;
            this._PresenceControlFormAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._PresenceControlFormAutoHideControl.TabIndex = 9;

            // windowDockingArea1
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(490, 28);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            this.windowDockingArea1.Size = new System.Drawing.Size(254, 533);
            this.windowDockingArea1.TabIndex = 10;

            // dockableWindow1
            this.dockableWindow1.Controls.Add(this.ultraTabControlRight);
            this.dockableWindow1.Location = new System.Drawing.Point(4, 0);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            this.dockableWindow1.Size = new System.Drawing.Size(250, 533);
            this.dockableWindow1.TabIndex = 15;

            // ultraGridBagLayoutPanel2
            this.ultraGridBagLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(246)))), ((int)(((byte)(254)))));
            this.ultraGridBagLayoutPanel2.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel2.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel2.Location = new System.Drawing.Point(1, 0);
            this.ultraGridBagLayoutPanel2.Name = "ultraGridBagLayoutPanel2";
            this.ultraGridBagLayoutPanel2.Size = new System.Drawing.Size(535, 26);
            this.ultraGridBagLayoutPanel2.TabIndex = 0;
            this.cMenu.BackColor = Color.White;
            this.cMenu.Items.AddRange(new ToolStripItem[] { cMenuItem0, cMenuItem025, cMenuItem05, cMenuItem075, cMenuItem1 });
            this.cMenu.Name = "cMenu";
            this.cMenu.Size = new System.Drawing.Size(108, 114);
            this.cMenuItem0.Name = "cMenuItem0";
            this.cMenuItem0.Size = new System.Drawing.Size(107, 22);
            this.cMenuItem0.Text = "0";
            this.cMenuItem0.Click += new EventHandler(this.cMenuItem0_Click);
            this.cMenuItem025.Name = "cMenuItem025";
            this.cMenuItem025.Size = new System.Drawing.Size(107, 22);
            this.cMenuItem025.Text = "0,25";
            this.cMenuItem025.Click += new EventHandler(this.cMenuItem025_Click);
            this.cMenuItem05.Name = "cMenuItem05";
            this.cMenuItem05.Size = new System.Drawing.Size(107, 22);
            this.cMenuItem05.Text = "0,5";
            this.cMenuItem05.Click += new EventHandler(this.cMenuItem05_Click);
            this.cMenuItem075.Name = "cMenuItem075";
            this.cMenuItem075.Size = new System.Drawing.Size(107, 22);
            this.cMenuItem075.Text = "0,75";
            this.cMenuItem075.Click += new EventHandler(this.cMenuItem075_Click);
            this.cMenuItem1.Name = "cMenuItem1";
            this.cMenuItem1.Size = new System.Drawing.Size(107, 22);
            this.cMenuItem1.Text = "1";
            this.cMenuItem1.Click += new EventHandler(this.cMenuItem1_Click);

            // neoUltraGrid1
            this.neoUltraGrid1.AllowUpdate = true;



            this.neoUltraGrid1.AutoResizeColumns = true;
            this.neoUltraGrid1.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGrid1.ButtonAddVisible = false;
            this.neoUltraGrid1.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGrid1.ButtonDeleteVisible = false;
            this.neoUltraGrid1.ButtonExcelExportVisible = true;
            this.neoUltraGrid1.ButtonRefreshVisible = false;
            this.neoUltraGrid1.ButtonUndoVisible = false;
            this.neoUltraGrid1.ButtonViewText = "Editar";
            this.neoUltraGrid1.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGrid1.ButtonViewVisible = false;
            this.neoUltraGrid1.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGrid1.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGrid1.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGrid1.ColumnWidths = null;
            this.neoUltraGrid1.DataSource = null;
            this.neoUltraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGrid1.FooterVisible = false;
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint14 = new Infragistics.Win.Layout.GridBagConstraint();
            gridBagConstraint14.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint14.Insets.Bottom = 10;
            gridBagConstraint14.Insets.Left = 10;
            gridBagConstraint14.Insets.Right = 10;
            gridBagConstraint14.Insets.Top = 10;
            gridBagConstraint14.OriginX = 0;
            gridBagConstraint14.OriginY = 1;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.neoUltraGrid1, gridBagConstraint14);
            this.neoUltraGrid1.GroupByBoxHidden = false;
            this.neoUltraGrid1.HeaderLabel = "Control de presencia";
            this.neoUltraGrid1.HeaderLabelVisible = true;
            this.neoUltraGrid1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGrid1.Name = "neoUltraGrid1";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.neoUltraGrid1, new System.Drawing.Size(514, 700));
            this.neoUltraGrid1.Size = new System.Drawing.Size(490, 533);
            this.neoUltraGrid1.TabIndex = 2;
            this.neoUltraGrid1.ToolBarVisible = true;
            this.neoUltraGrid1.UsePercentualWidths = true;
            this.neoUltraGrid1.clickCell += new ClickCellEventHandler(this.neoUltraGrid1_clickCell);
            this.neoUltraGrid1.initializeRowEvent += new InitializeRowEventHandler(this.neoUltraGrid1_initializeRowEvent);
            this.neoUltraGrid1.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGrid1_beforeCellUpdateEvent);
            this.neoUltraGrid1.exportToExcelEvent += new EventHandler(this.neoUltraGrid1_exportToExcelEvent);
            this.neoUltraGrid1.beforeCellEnterEditModeEvent += new System.ComponentModel.CancelEventHandler(this.neoUltraGrid1_beforeCellEnterEditModeEvent);
            this.neoUltraGrid1.rowDoubleClickEvent += new DoubleClickRowEventHandler(this.neoUltraGrid1_rowDoubleClickEvent);
            this.neoUltraGrid1.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGrid1_afterCellUpdateEvent);
            this.neoUltraGrid1.clickCellButtonEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGrid1_clickCellButtonEvent);
            this.neoUltraGrid1.mouseRigthButtonUpGridEvent += new MouseEventHandler(neoUltraGrid1_mouseRigthButtonUpGridEvent);

            // neoListBoxGroupBy
            this.neoListBoxGroupBy.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxGroupBy.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxGroupBy.ContentColor = System.Drawing.Color.Empty;
            this.neoListBoxGroupBy.Font = new System.Drawing.Font("Tahoma", 8F);

            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint16 = new Infragistics.Win.Layout.GridBagConstraint();
            gridBagConstraint16.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint16.Insets.Bottom = 10;
            gridBagConstraint16.Insets.Left = 10;
            gridBagConstraint16.Insets.Right = 10;
            gridBagConstraint16.Insets.Top = 10;
            gridBagConstraint16.OriginX = 0;
            gridBagConstraint16.OriginY = 2;
            this.ultraGridBagLayoutPanel6.SetGridBagConstraint(this.neoListBoxGroupBy, gridBagConstraint16);
            this.neoListBoxGroupBy.Label = "neoListBoxGroupBy";
            this.neoListBoxGroupBy.LabelWidth = 94;
            this.neoListBoxGroupBy.Location = new System.Drawing.Point(10, 121);
            this.neoListBoxGroupBy.Margin = new System.Windows.Forms.Padding(0);
            this.neoListBoxGroupBy.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxGroupBy.Name = "neoListBoxGroupBy";
            this.ultraGridBagLayoutPanel6.SetPreferredSize(this.neoListBoxGroupBy, new System.Drawing.Size(226, 23));
            this.neoListBoxGroupBy.ReadOnly = false;
            this.neoListBoxGroupBy.SelectedItemIndex = -1;
            this.neoListBoxGroupBy.SelectedItemTag = "";
            this.neoListBoxGroupBy.SelectedItemText = "";
            this.neoListBoxGroupBy.Size = new System.Drawing.Size(224, 23);
            this.neoListBoxGroupBy.TabIndex = 2;
            this.neoListBoxGroupBy.TextEditable = false;

            // neoDatePickerTo
            this.neoDatePickerTo.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePickerTo.Checked = true;
            this.neoDatePickerTo.DateEnabled = true;
            this.neoDatePickerTo.Font = new System.Drawing.Font("Tahoma", 8F);

            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint18 = new Infragistics.Win.Layout.GridBagConstraint();
            gridBagConstraint18.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint18.Insets.Bottom = 10;
            gridBagConstraint18.Insets.Left = 10;
            gridBagConstraint18.Insets.Right = 10;
            gridBagConstraint18.Insets.Top = 10;
            gridBagConstraint18.OriginX = 0;
            gridBagConstraint18.OriginY = 1;
            this.ultraGridBagLayoutPanel6.SetGridBagConstraint(this.neoDatePickerTo, gridBagConstraint18);
            this.neoDatePickerTo.Label = "neoDatePickerTo";
            this.neoDatePickerTo.LabelWidth = 40;
            this.neoDatePickerTo.Location = new System.Drawing.Point(10, 71);
            this.neoDatePickerTo.Margin = new System.Windows.Forms.Padding(0);
            this.neoDatePickerTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePickerTo.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePickerTo.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoDatePickerTo.Name = "neoDatePickerTo";
            this.ultraGridBagLayoutPanel6.SetPreferredSize(this.neoDatePickerTo, new System.Drawing.Size(404, 23));
            this.neoDatePickerTo.ShowCheckBox = false;
            this.neoDatePickerTo.Size = new System.Drawing.Size(224, 23);
            this.neoDatePickerTo.TabIndex = 1;
            this.neoDatePickerTo.Value = new System.DateTime(2009, 5, 4, 17, 37, 19, 733);

            // neoDatePickerFrom
            this.neoDatePickerFrom.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePickerFrom.Checked = true;
            this.neoDatePickerFrom.DateEnabled = true;
            this.neoDatePickerFrom.Font = new System.Drawing.Font("Tahoma", 8F);

            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint19 = new Infragistics.Win.Layout.GridBagConstraint();
            gridBagConstraint19.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint19.Insets.Bottom = 10;
            gridBagConstraint19.Insets.Left = 10;
            gridBagConstraint19.Insets.Right = 10;
            gridBagConstraint19.Insets.Top = 20;
            gridBagConstraint19.OriginX = 0;
            gridBagConstraint19.OriginY = 0;
            this.ultraGridBagLayoutPanel6.SetGridBagConstraint(this.neoDatePickerFrom, gridBagConstraint19);
            this.neoDatePickerFrom.Label = "neoDatePickerFrom";
            this.neoDatePickerFrom.LabelWidth = 40;
            this.neoDatePickerFrom.Location = new System.Drawing.Point(10, 20);
            this.neoDatePickerFrom.Margin = new System.Windows.Forms.Padding(0);
            this.neoDatePickerFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePickerFrom.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePickerFrom.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoDatePickerFrom.Name = "neoDatePickerFrom";
            this.ultraGridBagLayoutPanel6.SetPreferredSize(this.neoDatePickerFrom, new System.Drawing.Size(404, 23));
            this.neoDatePickerFrom.ShowCheckBox = false;
            this.neoDatePickerFrom.Size = new System.Drawing.Size(224, 23);
            this.neoDatePickerFrom.TabIndex = 0;
            this.neoDatePickerFrom.Value = new System.DateTime(2009, 5, 4, 17, 37, 15, 108);


            // ultraToolbarsManager1
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MdiMergeable = false;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            comboBoxTool1.InstanceProps.Width = 303;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboBoxTool1,
            popupMenuTool1,
            buttonTool2,
            buttonTool3});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            comboBoxTool3.SharedProps.Caption = "Centro de trabajo";
            comboBoxTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            comboBoxTool3.ValueList = valueList1;
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance11;
            buttonTool4.SharedProps.Caption = "btnRefresh";
            buttonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            buttonTool3A.SharedProps.AppearancesSmall.Appearance = appearance12;
            buttonTool3A.SharedProps.Caption = "btnAdd";
            buttonTool3A.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            popupMenuTool2.SharedProps.AppearancesSmall.Appearance = appearance16;
            popupMenuTool2.SharedProps.Caption = "btnView";
            popupMenuTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
            buttonToolWeeklySummaryView.InstanceProps.IsFirstInGroup = true;
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolPresenceControlView,
            buttonToolPresenceControlViewAllCenters,
            buttonTool8,
            buttonToolWeeklySummaryView,
            buttonToolHoursSummaryView});
            btnPresenceControlView.SharedProps.Caption = "btnPresenceControlView";
            btnExtraHoursView.SharedProps.Caption = "btnExtraHoursView";
            buttonToolViewExtraPayments.SharedProps.Caption = "btnViewExtraPayments";
            buttonToolViewAllCenters.SharedProps.Caption = "btnAllCentersView";
            buttonToolNewExtraFormView.SharedProps.Caption = "btnNewExtraHoursView";
            buttonToolNewExtraFormViewAllCenters.SharedProps.Caption = "btnNewExtraHoursViewAllCenters";
            buttonToolViewExtraPaymentsReport.SharedProps.Caption = "btnNewReportExtraHours";
            btnHoursSummaryView.SharedProps.Caption = "btnHoursSummaryView";
            btnWeeklySummaryView.SharedProps.Caption = "btnWeeklySummaryView";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboBoxTool3,
            buttonTool4,
            buttonTool3A,
            popupMenuTool2,
            btnPresenceControlView,
            btnExtraHoursView,
            buttonToolViewExtraPayments,
            buttonToolViewAllCenters,
            buttonToolNewExtraFormView,
            buttonToolNewExtraFormViewAllCenters,
            buttonToolViewExtraPaymentsReport,
            btnHoursSummaryView,
            btnWeeklySummaryView});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);

            // PresenceControlForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(744, 561);
            this.Controls.Add(this._PresenceControlFormAutoHideControl);
            this.Controls.Add(this.PresenceControlForm_Fill_Panel);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._PresenceControlFormUnpinnedTabAreaTop);
            this.Controls.Add(this._PresenceControlFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._PresenceControlFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._PresenceControlFormUnpinnedTabAreaRight);
            this.Controls.Add(this._PresenceControlForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PresenceControlForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PresenceControlForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PresenceControlForm_Toolbars_Dock_Area_Bottom);
            this.Name = "PresenceControlForm";
            this.Text = "PresenceControlForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PresenceControlForm_FormClosing);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel3)).EndInit();
            this.ultraGridBagLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewMulti1)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel4)).EndInit();
            this.ultraGridBagLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel5)).EndInit();
            this.ultraGridBagLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFilter)).EndInit();
            this.ultraGroupBoxFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel6)).EndInit();
            this.ultraGridBagLayoutPanel6.ResumeLayout(false);
            this.ultraGridBagLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlRight)).EndInit();
            this.ultraTabControlRight.ResumeLayout(false);
            this.PresenceControlForm_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).EndInit();
            this.ultraGridBagLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this.windowDockingArea1.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).EndInit();
            this.cMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
