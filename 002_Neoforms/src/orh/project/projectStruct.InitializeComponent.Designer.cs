namespace Neo.forms.orh.project
{
    public partial class projectStruct : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Neo.forms.orh.project.projectStruct));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnAdd = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnAdd");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnItemActions = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cmbType = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbType");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.TextBoxTool tbSearch = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnMoveLeft = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnMoveLeft");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnMoveRight = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnMoveRight");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cmbType1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbType");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSearch1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool1");
            Infragistics.Win.UltraWinToolbars.TextBoxTool tbSearch1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool2");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnItemActions1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnCancel = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnCancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnActive = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnActive");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDuplicate = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDuplicate");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonMassivePrivilege = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonMassivePrivilege");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSendMail = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSendMail");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnCancel1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnCancel");
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnMoveLeft1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnMoveLeft");
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnMoveRight1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnMoveRight");
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnEdit1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnAdd1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnAdd");
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddArea = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAddArea");
            Infragistics.Win.UltraWinToolbars.ButtonTool btn_Add_Project = new Infragistics.Win.UltraWinToolbars.ButtonTool("btn_Add_Project");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddTask = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAddTask");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddTaskSpeed = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAddTaskSpeed");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAdd_Project1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btn_Add_Project");
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool3");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddTask1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAddTask");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnEditaTask = new Infragistics.Win.UltraWinToolbars.ButtonTool("bntEditTask");
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnEditRask = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEditRask");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnEditTask = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEditTask");
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddArea1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAddArea");
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnGantt = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnGantt");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnActive1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnActive");
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDelete1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonMassivePrivilege1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonMassivePrivilege");
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddTaskSpeed1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAddTaskSpeed");
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDuplicate1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDuplicate");
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSendMail1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSendMail");
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            this.projectStruct_Fill_Panel = new System.Windows.Forms.Panel();
            this.neoUltraExplorerProject1 = new ZalnoTra.PeldevioUltraExplorerProjects();
            this._projectStruct_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._projectStruct_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._projectStruct_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._projectStruct_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ganttPageSetupDialog = new ILOG.Views.Gantt.Windows.Forms.Printing.GanttPageSetupDialog();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemFront = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUnder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.projectStruct_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectStruct_Fill_Panel
            // 
            this.projectStruct_Fill_Panel.Controls.Add(this.neoUltraExplorerProject1);
            this.projectStruct_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.projectStruct_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectStruct_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.projectStruct_Fill_Panel.Name = "projectStruct_Fill_Panel";
            this.projectStruct_Fill_Panel.Size = new System.Drawing.Size(897, 484);
            this.projectStruct_Fill_Panel.TabIndex = 0;
            // 
            // neoUltraExplorerProject1
            // 
            this.neoUltraExplorerProject1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.neoUltraExplorerProject1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraExplorerProject1.FilterTabVisible = false;
            this.neoUltraExplorerProject1.GridAllowUpdate = false;
            this.neoUltraExplorerProject1.GridAutoResizeColumns = true;
            this.neoUltraExplorerProject1.GridButtonAddVisible = false;
            this.neoUltraExplorerProject1.GridButtonDeleteVisible = false;
            this.neoUltraExplorerProject1.GridButtonExcelExportVisible = true;
            this.neoUltraExplorerProject1.GridButtonRefreshVisible = false;
            this.neoUltraExplorerProject1.GridButtonUndoVisible = false;
            this.neoUltraExplorerProject1.GridButtonViewVisible = false;
            this.neoUltraExplorerProject1.GridHeaderLabel = "";
            this.neoUltraExplorerProject1.GridHeaderLabelVisible = false;
            this.neoUltraExplorerProject1.GridToolBarVisible = true;
            this.neoUltraExplorerProject1.GridUsePercentualWidths = true;
            this.neoUltraExplorerProject1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraExplorerProject1.Name = "neoUltraExplorerProject1";
            this.neoUltraExplorerProject1.ReportHeaderEditLabel = "Editar";
            this.neoUltraExplorerProject1.ReportHeaderPrintLabel = "Imprimir";
            this.neoUltraExplorerProject1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
            ultraTab3.Appearance = appearance26;
            ultraTab3.Key = "LIST";
            ultraTab3.Text = "Seguimiento";
            this.neoUltraExplorerProject1.SelectedTab = ultraTab3;
            this.neoUltraExplorerProject1.Size = new System.Drawing.Size(897, 484);
            this.neoUltraExplorerProject1.SplitterColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.neoUltraExplorerProject1.SplitterWidth = new System.Drawing.Size(5, 484);
            this.neoUltraExplorerProject1.TabActionsVisible = false;
            this.neoUltraExplorerProject1.TabBudgetVisible = true;
            this.neoUltraExplorerProject1.TabEffortVisible = true;
            this.neoUltraExplorerProject1.TabIndex = 0;
            this.neoUltraExplorerProject1.TabLeftStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Default;
            this.neoUltraExplorerProject1.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Default;
            this.neoUltraExplorerProject1.TabStop = false;
            this.neoUltraExplorerProject1.TreeButtonExcelExportVisible = false;
            this.neoUltraExplorerProject1.TreeButtonFindVisible = false;
            this.neoUltraExplorerProject1.TreeButtonRefreshVisible = false;
            this.neoUltraExplorerProject1.TreeHeaderLabel = "";
            this.neoUltraExplorerProject1.TreeHeaderLabelVisible = true;
            this.neoUltraExplorerProject1.TreeMultiSelect = true;
            this.neoUltraExplorerProject1.TreeToolBarVisible = true;
            this.neoUltraExplorerProject1.listRowDoubleClicked += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraExplorer1_listRowDoubleClicked);
            this.neoUltraExplorerProject1.browserActionsDocumentCompleted += new System.EventHandler(this.neoUltraExplorerProject1_browserActionsDocumentCompleted);
            this.neoUltraExplorerProject1.btnExpandGanttClicked += new System.EventHandler(this.neoUltraExplorer1_btnExpandGanttClicked);
            this.neoUltraExplorerProject1.treeNodeDragDrop += new System.Windows.Forms.DragEventHandler(this.neoUltraExplorerProject1_treeNodeDragDrop);
            this.neoUltraExplorerProject1.btnPrintGanttClicked += new System.EventHandler(this.neoUltraExplorer1_btnPrintGanttClicked);
            this.neoUltraExplorerProject1.selectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.neoUltraExplorerProject1_selectedTabChanged);
            this.neoUltraExplorerProject1.btnEditClicked += new System.EventHandler(this.neoUltraExplorerProject1_btnEditClicked);
            this.neoUltraExplorerProject1.btnZoomOutClicked += new System.EventHandler(this.neoUltraExplorer1_btnZoomOutClicked);
            this.neoUltraExplorerProject1.listRowInitialized += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraExplorer1_listRowInitialized);
            this.neoUltraExplorerProject1.listSelectChanged += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.neoUltraExplorer1_listSelectChanged);
            this.neoUltraExplorerProject1.btnParticipantsClicked += new System.EventHandler(this.neoUltraExplorer1_btnParticipantsClicked);
            this.neoUltraExplorerProject1.treeNodeDragOver += new System.Windows.Forms.DragEventHandler(this.neoUltraExplorerProject1_treeNodeDragOver);
            this.neoUltraExplorerProject1.treeSelectionDragStart += new System.EventHandler(this.neoUltraExplorerProject1_treeSelectionDragStart);
            this.neoUltraExplorerProject1.treeNodesSelected += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.neoUltraExplorer1_treeNodesSelected);
            this.neoUltraExplorerProject1.treeNodeDoubleClicked += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraExplorer1_treeNodeDoubleClicked);
            this.neoUltraExplorerProject1.browserWorkTimeDocumentCompleted += new System.EventHandler(this.neoUltraExplorerProject1_browserWorkTimeDocumentCompleted);
            this.neoUltraExplorerProject1.btnPrintClicked += new System.EventHandler(this.neoUltraExplorerProject1_btnPrintClicked_1);
            this.neoUltraExplorerProject1.btnZoomInClicked += new System.EventHandler(this.neoUltraExplorer1_btnZoomInClicked);
            // 
            // _projectStruct_Toolbars_Dock_Area_Left
            // 
            this._projectStruct_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._projectStruct_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._projectStruct_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._projectStruct_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._projectStruct_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._projectStruct_Toolbars_Dock_Area_Left.Name = "_projectStruct_Toolbars_Dock_Area_Left";
            this._projectStruct_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 484);
            this._projectStruct_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MdiMergeable = false;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            btnItemActions.InstanceProps.IsFirstInGroup = true;
            cmbType.InstanceProps.IsFirstInGroup = true;
            cmbType.InstanceProps.Width = 231;
            btnSearch.InstanceProps.IsFirstInGroup = true;
            tbSearch.InstanceProps.Width = 148;
            btnMoveLeft.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnAdd,
            btnItemActions,
            cmbType,
            btnSearch,
            tbSearch,
            btnMoveLeft,
            btnMoveRight});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            cmbType1.SharedProps.Caption = "  cmbType";
            cmbType1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            cmbType1.ValueList = valueList1;
            appearance34.Image = global::Neo.Properties.Resources._16_FIND;
            btnSearch1.SharedProps.AppearancesSmall.Appearance = appearance34;
            btnSearch1.SharedProps.Caption = "btnSearch";
            btnSearch1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnSearch1.SharedProps.ShowInCustomizer = false;
            buttonTool1.SharedProps.Caption = "ButtonTool1";
            tbSearch1.SharedProps.Caption = "tbSearch";
            buttonTool2.SharedProps.Caption = "ButtonTool2";
            appearance56.Image = global::Neo.Properties.Resources._16_TOOLS;
            btnItemActions1.SharedProps.AppearancesSmall.Appearance = appearance56;
            btnItemActions1.SharedProps.Caption = "btnItemActions";
            btnItemActions1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnItemActions1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnEdit,
            btnCancel,
            btnActive,
            btnDelete,
            btnDuplicate,
            ButtonMassivePrivilege,
            btnSendMail});
            appearance67.Image = global::Neo.Properties.Resources._16_DELETE;
            btnCancel1.SharedProps.AppearancesSmall.Appearance = appearance67;
            btnCancel1.SharedProps.Caption = "btnCancel";
            btnCancel1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance87.Image = global::Neo.Properties.Resources._16_ARROW_LEFT_BLUE;
            btnMoveLeft1.SharedProps.AppearancesSmall.Appearance = appearance87;
            btnMoveLeft1.SharedProps.Caption = "btnMoveLeft";
            btnMoveLeft1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance85.Image = global::Neo.Properties.Resources._16_ARROW_RIGHT_BLUE;
            btnMoveRight1.SharedProps.AppearancesSmall.Appearance = appearance85;
            btnMoveRight1.SharedProps.Caption = "btnMoveRight";
            btnMoveRight1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance82.Image = global::Neo.Properties.Resources._16_MAGNIFIER;
            btnEdit1.SharedProps.AppearancesSmall.Appearance = appearance82;
            btnEdit1.SharedProps.Caption = "btnEdit";
            btnEdit1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance60.Image = global::Neo.Properties.Resources._16_ADD1;
            btnAdd1.SharedProps.AppearancesSmall.Appearance = appearance60;
            btnAdd1.SharedProps.Caption = "btnAdd";
            btnAdd1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnAdd1.SharedProps.ShowInCustomizer = false;
            btnAdd1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnAddArea,
            btn_Add_Project,
            btnAddTask,
            btnAddTaskSpeed});
            appearance62.Image = global::Neo.Properties.Resources._16_PROJECT_ADD;
            btnAdd_Project1.SharedProps.AppearancesSmall.Appearance = appearance62;
            btnAdd_Project1.SharedProps.Caption = "btnAddProject";
            btnAdd_Project1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool3.SharedProps.Caption = "ButtonTool3";
            appearance33.Image = global::Neo.Properties.Resources._16_TASK2_ADD;
            btnAddTask1.SharedProps.AppearancesSmall.Appearance = appearance33;
            btnAddTask1.SharedProps.Caption = "btnAddTask";
            btnAddTask1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance64.Image = global::Neo.Properties.Resources._16_EDIT;
            btnEditaTask.SharedProps.AppearancesSmall.Appearance = appearance64;
            btnEditaTask.SharedProps.Caption = "bntEditTask";
            btnEditaTask.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnEditRask.SharedProps.Caption = "btnEditRask";
            appearance66.Image = global::Neo.Properties.Resources._16_TASK_EDIT;
            btnEditTask.SharedProps.AppearancesSmall.Appearance = appearance66;
            btnEditTask.SharedProps.Caption = "btnEditTask";
            btnEditTask.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance91.Image = global::Neo.Properties.Resources._16_AREA_ADD;
            btnAddArea1.SharedProps.AppearancesSmall.Appearance = appearance91;
            btnAddArea1.SharedProps.Caption = "btnAddArea";
            btnAddArea1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnGantt.SharedProps.Caption = "btnGantt";
            btnGantt.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance74.Image = global::Neo.Properties.Resources._16_CHECK;
            btnActive1.SharedProps.AppearancesSmall.Appearance = appearance74;
            btnActive1.SharedProps.Caption = "btnActive";
            btnActive1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance68.Image = global::Neo.Properties.Resources._16_DELETE1;
            btnDelete1.SharedProps.AppearancesSmall.Appearance = appearance68;
            btnDelete1.SharedProps.Caption = "btnDelete";
            btnDelete1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance72.Image = global::Neo.Properties.Resources._16_ASSIGN_MASSIVE;
            ButtonMassivePrivilege1.SharedProps.AppearancesSmall.Appearance = appearance72;
            ButtonMassivePrivilege1.SharedProps.Caption = "ButtonMassivePrivilege";
            ButtonMassivePrivilege1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance75.Image = global::Neo.Properties.Resources._16_TASK2_ADD;
            btnAddTaskSpeed1.SharedProps.AppearancesSmall.Appearance = appearance75;
            btnAddTaskSpeed1.SharedProps.Caption = "btnAddTaskSpeed";
            btnAddTaskSpeed1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance70.Image = global::Neo.Properties.Resources._16_SUBVENTIONS;
            btnDuplicate1.SharedProps.AppearancesSmall.Appearance = appearance70;
            btnDuplicate1.SharedProps.Caption = "btnDuplicate";
            btnDuplicate1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance88.Image = global::Neo.Properties.Resources._16_EMAIL_SEND;
            btnSendMail1.SharedProps.AppearancesSmall.Appearance = appearance88;
            btnSendMail1.SharedProps.Caption = "btnSendMail";
            btnSendMail1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            cmbType1,
            btnSearch1,
            buttonTool1,
            tbSearch1,
            buttonTool2,
            btnItemActions1,
            btnCancel1,
            btnMoveLeft1,
            btnMoveRight1,
            btnEdit1,
            btnAdd1,
            btnAdd_Project1,
            buttonTool3,
            btnAddTask1,
            btnEditaTask,
            btnEditRask,
            btnEditTask,
            btnAddArea1,
            btnGantt,
            btnActive1,
            btnDelete1,
            ButtonMassivePrivilege1,
            btnAddTaskSpeed1,
            btnDuplicate1,
            btnSendMail1});
            this.ultraToolbarsManager1.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolbarListDropdown);
            this.ultraToolbarsManager1.ToolKeyDown += new Infragistics.Win.UltraWinToolbars.ToolKeyEventHandler(this.ultraToolbarsManager1_ToolKeyDown);
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);
            // 
            // _projectStruct_Toolbars_Dock_Area_Right
            // 
            this._projectStruct_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._projectStruct_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._projectStruct_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._projectStruct_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._projectStruct_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(897, 28);
            this._projectStruct_Toolbars_Dock_Area_Right.Name = "_projectStruct_Toolbars_Dock_Area_Right";
            this._projectStruct_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 484);
            this._projectStruct_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _projectStruct_Toolbars_Dock_Area_Top
            // 
            this._projectStruct_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._projectStruct_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._projectStruct_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._projectStruct_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._projectStruct_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._projectStruct_Toolbars_Dock_Area_Top.Name = "_projectStruct_Toolbars_Dock_Area_Top";
            this._projectStruct_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(897, 28);
            this._projectStruct_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _projectStruct_Toolbars_Dock_Area_Bottom
            // 
            this._projectStruct_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._projectStruct_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._projectStruct_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._projectStruct_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._projectStruct_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 512);
            this._projectStruct_Toolbars_Dock_Area_Bottom.Name = "_projectStruct_Toolbars_Dock_Area_Bottom";
            this._projectStruct_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(897, 0);
            this._projectStruct_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ganttPageSetupDialog
            // 
            this.ganttPageSetupDialog.Name = "ganttPageSetupDialog";
            this.ganttPageSetupDialog.Text = "Page Setup";
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.Visible = false;
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFront,
            this.toolStripMenuItemBack,
            this.toolStripMenuItemUnder,
            this.toolStripSeparator1,
            this.toolStripMenuItemCancel});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(206, 98);
            // 
            // toolStripMenuItemFront
            // 
            this.toolStripMenuItemFront.Name = "toolStripMenuItemFront";
            this.toolStripMenuItemFront.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuItemFront.Text = "toolStripMenuItemFront";
            this.toolStripMenuItemFront.Click += new System.EventHandler(this.toolStripMenuItemMoveTasks_Click);
            // 
            // toolStripMenuItemBack
            // 
            this.toolStripMenuItemBack.Name = "toolStripMenuItemBack";
            this.toolStripMenuItemBack.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuItemBack.Text = "toolStripMenuItemBack";
            this.toolStripMenuItemBack.Click += new System.EventHandler(this.toolStripMenuItemMoveTasks_Click);
            // 
            // toolStripMenuItemUnder
            // 
            this.toolStripMenuItemUnder.Name = "toolStripMenuItemUnder";
            this.toolStripMenuItemUnder.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuItemUnder.Text = "toolStripMenuItemUnder";
            this.toolStripMenuItemUnder.Click += new System.EventHandler(this.toolStripMenuItemUnder_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
            // 
            // toolStripMenuItemCancel
            // 
            this.toolStripMenuItemCancel.Name = "toolStripMenuItemCancel";
            this.toolStripMenuItemCancel.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuItemCancel.Text = "toolStripMenuItemCancel";
            this.toolStripMenuItemCancel.Click += new System.EventHandler(this.toolStripMenuItemCancel_Click);
            // 
            // projectStruct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(897, 512);
            this.Controls.Add(this.projectStruct_Fill_Panel);
            this.Controls.Add(this._projectStruct_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._projectStruct_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._projectStruct_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._projectStruct_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "projectStruct";
            this.Text = "projectStruct";
            this.projectStruct_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
