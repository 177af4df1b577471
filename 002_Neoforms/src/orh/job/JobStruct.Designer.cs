namespace Neo.forms.orh.job
{
    partial class JobStruct
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar explorerToolbar_Toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("explorerToolbar");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool explorerToolbar_new = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnNew");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool explorerToolbar_itemActions = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
            Infragistics.Win.UltraWinToolbars.LabelTool explorerToolbar_lblViews = new Infragistics.Win.UltraWinToolbars.LabelTool("lblViews");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool explorerToolbar_cmbViews = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool explorerToolbar_btnOrgChart = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnOrgChart");
            Infragistics.Win.UltraWinToolbars.ButtonTool explorerToolbar_btnActualJobs = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnActualJobs");
            Infragistics.Win.UltraWinToolbars.ButtonTool explorerToolbar_btnHistoricJobs = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnHistoricJobs");
            Infragistics.Win.UltraWinToolbars.ButtonTool explorerToolbar_btnSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.TextBoxTool explorerToolbar_tbSearch = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool itemActions = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobStruct));
            Infragistics.Win.UltraWinToolbars.ButtonTool btnEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEditJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnEdtEmployee_2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEditEmployee");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDisabledB = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnActivateB = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDeleteJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDetachEmployeeFromJob_2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDetachEmployeeFromJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnReplaceEmployee_2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnReplaceEmployee");
            Infragistics.Win.UltraWinToolbars.ButtonTool job_itemActions_edit_toolbar_btnEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEditJob");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool explorerToolbar_btnDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDeleteJob");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool explorerToolbar_activeProfessions_toolbar_lblViews = new Infragistics.Win.UltraWinToolbars.LabelTool("lblViews");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool explorerToolbar_activeProfessions_toolbar_cmbViews = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbViews");
            Infragistics.Win.ValueList explorerToolbar_cmbViews_ValueList = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnCmbJobStatus = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnChangeJobStatus");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDisabled_2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnActivate_2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDisabled = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnActivate = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnEdtEmployee = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEditEmployee");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewJob = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewChildJob");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewJobInner = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewBrotherJob");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDetachEmpleoyeFromJob = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDetachEmployeeFromJob");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool addNew = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnNew");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewJobInner_2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewChildJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewJob_2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewBrotherJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddEmployee = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAtachEmployee");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAtachEmployee = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAtachEmployee");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnReplaceEmployee = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnReplaceEmployee");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnHistoric = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnHistoricJobs");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool jobStruct_jobsHistory_toolbar_btnOrgChart = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnOrgChart");
            Infragistics.Win.Appearance appearance2_7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnActualJobs = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnActualJobs");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool job_searchJob_toolbar_tbSearch = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            this._JobStruct_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._JobStruct_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._JobStruct_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._JobStruct_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.jobExplorer = new ZalnoTra.NeoUltraExplorer();
            this.explorerToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.explorerToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // _JobStruct_Toolbars_Dock_Area_Left
            // 
            this._JobStruct_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JobStruct_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._JobStruct_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._JobStruct_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JobStruct_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._JobStruct_Toolbars_Dock_Area_Left.Name = "_JobStruct_Toolbars_Dock_Area_Left";
            this._JobStruct_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 596);
            this._JobStruct_Toolbars_Dock_Area_Left.ToolbarsManager = this.explorerToolbar;
            // 
            // _JobStruct_Toolbars_Dock_Area_Right
            // 
            this._JobStruct_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JobStruct_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._JobStruct_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._JobStruct_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JobStruct_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(951, 28);
            this._JobStruct_Toolbars_Dock_Area_Right.Name = "_JobStruct_Toolbars_Dock_Area_Right";
            this._JobStruct_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 596);
            this._JobStruct_Toolbars_Dock_Area_Right.ToolbarsManager = this.explorerToolbar;
            // 
            // _JobStruct_Toolbars_Dock_Area_Top
            // 
            this._JobStruct_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JobStruct_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._JobStruct_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._JobStruct_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JobStruct_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._JobStruct_Toolbars_Dock_Area_Top.Name = "_JobStruct_Toolbars_Dock_Area_Top";
            this._JobStruct_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(951, 28);
            this._JobStruct_Toolbars_Dock_Area_Top.ToolbarsManager = this.explorerToolbar;
            // 
            // _JobStruct_Toolbars_Dock_Area_Bottom
            // 
            this._JobStruct_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JobStruct_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._JobStruct_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._JobStruct_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JobStruct_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 624);
            this._JobStruct_Toolbars_Dock_Area_Bottom.Name = "_JobStruct_Toolbars_Dock_Area_Bottom";
            this._JobStruct_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(951, 0);
            this._JobStruct_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.explorerToolbar;
            // 
            // jobExplorer
            // 
            this.jobExplorer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.jobExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jobExplorer.FilterTabVisible = false;
            this.jobExplorer.GridAllowUpdate = false;
            this.jobExplorer.GridAutoResizeColumns = true;
            this.jobExplorer.GridButtonAddVisible = false;
            this.jobExplorer.GridButtonDeleteVisible = false;
            this.jobExplorer.GridButtonExcelExportVisible = true;
            this.jobExplorer.GridButtonRefreshVisible = false;
            this.jobExplorer.GridButtonUndoVisible = false;
            this.jobExplorer.GridButtonViewVisible = true;
            this.jobExplorer.GridHeaderLabel = "";
            this.jobExplorer.GridHeaderLabelVisible = false;
            this.jobExplorer.GridToolBarVisible = true;
            this.jobExplorer.GridUsePercentualWidths = true;
            this.jobExplorer.Location = new System.Drawing.Point(0, 28);
            this.jobExplorer.Name = "jobExplorer";
            this.jobExplorer.Report2HeaderEditLabel = "Editar";
            this.jobExplorer.Report2HeaderPrintLabel = "Imprimir";
            this.jobExplorer.ReportHeaderEditLabel = "Editar";
            this.jobExplorer.ReportHeaderPrintLabel = "Imprimir";
            this.jobExplorer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.jobExplorer.Size = new System.Drawing.Size(951, 596);
            this.jobExplorer.SplitterColor = System.Drawing.Color.Silver;
            this.jobExplorer.SplitterWidth = new System.Drawing.Size(3, 596);
            this.jobExplorer.TabIndex = 0;
            this.jobExplorer.TabLeftStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003;
            this.jobExplorer.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003;
            this.jobExplorer.TreeButtonExcelExportVisible = false;
            this.jobExplorer.TreeButtonFindVisible = false;
            this.jobExplorer.TreeButtonRefreshVisible = false;
            this.jobExplorer.TreeHeaderLabel = "";
            this.jobExplorer.TreeHeaderLabelVisible = false;
            this.jobExplorer.TreeMultiSelect = false;
            this.jobExplorer.TreeToolBarVisible = false;
            this.jobExplorer.treeNodeDragLeave += new System.EventHandler(this.jobExplorer_treeNodeDragLeave);
            this.jobExplorer.listRowDoubleClicked += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.jobExplorer_listRowDoubleClicked);
            this.jobExplorer.treeNodeQueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.jobExplorer_treeNodeQueryContinueDrag);
            this.jobExplorer.treeNodeDragDrop += new System.Windows.Forms.DragEventHandler(this.jobExplorer_treeNodeDragDrop);
            this.jobExplorer.btnEditClicked += new System.EventHandler(this.jobExplorer_btnEditClicked);
            this.jobExplorer.gridResize += new System.EventHandler(this.jobExplorer_gridResize);
            this.jobExplorer.listSelectChanged += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.jobExplorer_listSelectChanged);
            this.jobExplorer.treeNodeDragOver += new System.Windows.Forms.DragEventHandler(this.jobExplorer_treeNodeDragOver);
            this.jobExplorer.treeSelectionDragStart += new System.EventHandler(this.jobExplorer_treeSelectionDragStart);
            this.jobExplorer.treeNodesSelected += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.jobExplorer_treeNodesSelected);
            this.jobExplorer.treeNodeDoubleClicked += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.jobExplorer_treeNodeDoubleClicked);
            this.jobExplorer.btnPrintClicked += new System.EventHandler(this.jobExplorer_btnPrintClicked);
            this.jobExplorer.gridViewEvent += new System.EventHandler(this.jobExplorer_gridViewEvent);
            // 
            // explorerToolbar
            // 
            this.explorerToolbar.DesignerFlags = 1;
            this.explorerToolbar.DockWithinContainer = this;
            this.explorerToolbar.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.explorerToolbar.FloatingToolbarFadeDelay = 100;
            this.explorerToolbar.LockToolbars = true;
            this.explorerToolbar.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.explorerToolbar.ShowFullMenusDelay = 500;
            this.explorerToolbar.ShowQuickCustomizeButton = false;
            this.explorerToolbar.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            explorerToolbar_Toolbar.DockedColumn = 0;
            explorerToolbar_Toolbar.DockedRow = 0;
            explorerToolbar_cmbViews.InstanceProps.Width = 215;
            explorerToolbar_btnOrgChart.InstanceProps.IsFirstInGroup = true;
            explorerToolbar_btnSearch.InstanceProps.IsFirstInGroup = true;
            explorerToolbar_tbSearch.InstanceProps.Width = 212;
            explorerToolbar_Toolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            explorerToolbar_new,
            explorerToolbar_itemActions,
            explorerToolbar_lblViews,
            explorerToolbar_cmbViews,
            explorerToolbar_btnOrgChart,
            explorerToolbar_btnActualJobs,
            explorerToolbar_btnHistoricJobs,
            explorerToolbar_btnSearch,
            explorerToolbar_tbSearch});
            explorerToolbar_Toolbar.Text = "explorerToolbar";
            this.explorerToolbar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            explorerToolbar_Toolbar});
            this.explorerToolbar.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.explorerToolbar.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance2.Image = ((object)(resources.GetObject("appearance13.Image")));
            itemActions.SharedProps.AppearancesSmall.Appearance = appearance2;
            itemActions.SharedProps.Caption = "btnItemActions";
            itemActions.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            itemActions.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnEdit,
            btnEdtEmployee_2,
            btnDisabledB,
            btnActivateB,
            btnDelete,
            btnDetachEmployeeFromJob_2,
            btnReplaceEmployee_2});
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            job_itemActions_edit_toolbar_btnEdit.SharedProps.AppearancesSmall.Appearance = appearance14;
            job_itemActions_edit_toolbar_btnEdit.SharedProps.Caption = "btnEditJob";
            appearance16.Image = ((object)(resources.GetObject("appearance15.Image")));
            explorerToolbar_btnDelete.SharedProps.AppearancesSmall.Appearance = appearance16;
            explorerToolbar_btnDelete.SharedProps.Caption = "btnDeleteJob";
            explorerToolbar_activeProfessions_toolbar_lblViews.SharedProps.Caption = "lblViews";
            explorerToolbar_activeProfessions_toolbar_lblViews.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            explorerToolbar_activeProfessions_toolbar_lblViews.SharedProps.Enabled = false;
            explorerToolbar_activeProfessions_toolbar_lblViews.SharedProps.Visible = false;
            explorerToolbar_activeProfessions_toolbar_cmbViews.SharedProps.Caption = "cmbViews";
            explorerToolbar_activeProfessions_toolbar_cmbViews.SharedProps.Enabled = false;
            explorerToolbar_activeProfessions_toolbar_cmbViews.SharedProps.Visible = false;
            explorerToolbar_activeProfessions_toolbar_cmbViews.ValueList = explorerToolbar_cmbViews_ValueList;
            appearance9.Image = ((object)(resources.GetObject("appearance12.Image")));
            btnCmbJobStatus.SharedProps.AppearancesSmall.Appearance = appearance9;
            btnCmbJobStatus.SharedProps.Caption = "btnChangeJobStatus";
            btnCmbJobStatus.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnDisabled_2,
            btnActivate_2});
            appearance10.Image = global::Neo.Properties.Resources._16_ACCEPT_CONSOLIDATION;
            btnDisabled.SharedProps.AppearancesSmall.Appearance = appearance10;
            btnDisabled.SharedProps.Caption = "btnChangeStatusA";
            appearance18.Image = global::Neo.Properties.Resources.nav_right_red;
            btnActivate.SharedProps.AppearancesSmall.Appearance = appearance18;
            btnActivate.SharedProps.Caption = "btnChangeStatusH";
            btnActivate.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance13.Image = ((object)(resources.GetObject("appearance19.Image")));
            btnEdtEmployee.SharedProps.AppearancesSmall.Appearance = appearance13;
            btnEdtEmployee.SharedProps.Caption = "btnEditEmployee";
            appearance12.Image = ((object)(resources.GetObject("appearance11.Image")));
            btnNewJob.SharedProps.AppearancesSmall.Appearance = appearance12;
            btnNewJob.SharedProps.Caption = "btnNewChildJob";
            appearance17.Image = ((object)(resources.GetObject("appearance16.Image")));
            btnNewJobInner.SharedProps.AppearancesSmall.Appearance = appearance17;
            btnNewJobInner.SharedProps.Caption = "btnNewBrotherJob";
            appearance15.Image = ((object)(resources.GetObject("appearance18.Image")));
            btnDetachEmpleoyeFromJob.SharedProps.AppearancesSmall.Appearance = appearance15;
            btnDetachEmpleoyeFromJob.SharedProps.Caption = "btnDetachEmployeeFromJob";
            appearance1.Image = ((object)(resources.GetObject("appearance17.Image")));
            addNew.SharedProps.AppearancesSmall.Appearance = appearance1;
            addNew.SharedProps.Caption = "btnNew";
            addNew.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            addNew.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnNewJobInner_2,
            btnNewJob_2,
            btnAddEmployee});
            appearance19.Image = ((object)(resources.GetObject("appearance20.Image")));
            btnAtachEmployee.SharedProps.AppearancesSmall.Appearance = appearance19;
            btnAtachEmployee.SharedProps.Caption = "btnAtachEmployee";
            appearance20.Image = ((object)(resources.GetObject("appearance21.Image")));
            btnReplaceEmployee.SharedProps.AppearancesSmall.Appearance = appearance20;
            btnReplaceEmployee.SharedProps.Caption = "btnReplaceEmployee";
            appearance23.Image = ((object)(resources.GetObject("appearance24.Image")));
            btnHistoric.SharedProps.AppearancesSmall.Appearance = appearance23;
            btnHistoric.SharedProps.Caption = "btnHistoricJobs";
            btnHistoric.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance2_7.Image = ((object)(resources.GetObject("appearance25.Image")));
            jobStruct_jobsHistory_toolbar_btnOrgChart.SharedProps.AppearancesSmall.Appearance = appearance2_7;
            jobStruct_jobsHistory_toolbar_btnOrgChart.SharedProps.Caption = "btnOrgChart";
            jobStruct_jobsHistory_toolbar_btnOrgChart.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance22.Image = ((object)(resources.GetObject("appearance23.Image")));
            btnActualJobs.SharedProps.AppearancesSmall.Appearance = appearance22;
            btnActualJobs.SharedProps.Caption = "btnActualJobs";
            btnActualJobs.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            job_searchJob_toolbar_tbSearch.SharedProps.Caption = "tbSearch";
            job_searchJob_toolbar_tbSearch.SharedProps.Width = 200;
            appearance25.Image = ((object)(resources.GetObject("appearance26.Image")));
            btnSearch.SharedProps.AppearancesSmall.Appearance = appearance25;
            btnSearch.SharedProps.Caption = "btnSearch";
            btnSearch.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            this.explorerToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            itemActions,
            job_itemActions_edit_toolbar_btnEdit,
            explorerToolbar_btnDelete,
            explorerToolbar_activeProfessions_toolbar_lblViews,
            explorerToolbar_activeProfessions_toolbar_cmbViews,
            btnCmbJobStatus,
            btnDisabled,
            btnActivate,
            btnEdtEmployee,
            btnNewJob,
            btnNewJobInner,
            btnDetachEmpleoyeFromJob,
            addNew,
            btnAtachEmployee,
            btnReplaceEmployee,
            btnHistoric,
            jobStruct_jobsHistory_toolbar_btnOrgChart,
            btnActualJobs,
            job_searchJob_toolbar_tbSearch,
            btnSearch});
            this.explorerToolbar.ToolKeyDown += new Infragistics.Win.UltraWinToolbars.ToolKeyEventHandler(this.explorerToolbar_ToolKeyDown);
            this.explorerToolbar.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.explorerToolbar_ToolClick);
            this.explorerToolbar.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.explorerToolbar_ToolValueChanged);
            // 
            // JobStruct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(951, 624);
            this.Controls.Add(this.jobExplorer);
            this.Controls.Add(this._JobStruct_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._JobStruct_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._JobStruct_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._JobStruct_Toolbars_Dock_Area_Bottom);
            this.Name = "JobStruct";
            this.Text = "JobStruct";
            this.Load += new System.EventHandler(this.JobStruct_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JobStruct_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.explorerToolbar)).EndInit();
            this.ResumeLayout(false);
        }


    }
}
