namespace Neo.forms.orh.competence
{
    partial class CompetenceStruct
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.UltraWinToolbars.UltraToolbar explorerToolbar_Toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("explorerToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddMyOwnCompetence = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAddMyOwnCompetence");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnNew = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnNew");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnItemActions = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
            Infragistics.Win.UltraWinToolbars.LabelTool lblViews = new Infragistics.Win.UltraWinToolbars.LabelTool("lblViews");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cmbViews = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnViewActive = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnViewActive");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnViewHistoric = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnViewHistoric");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.TextBoxTool tbSearch = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.LabelTool lblViews1 = new Infragistics.Win.UltraWinToolbars.LabelTool("lblViews");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompetenceStruct));
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbViews");
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewArea = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewArea");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewCompetence = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewCompetence");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnNew1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnNew");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewArea1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewArea");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewCompetence1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewCompetence");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnItemActions1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnChangeCompetencesStatus = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("BtnChangeCompetencesStatus");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeStatusA = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeStatusH = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnChangeCompetencesStatus1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("BtnChangeCompetencesStatus");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeStatusA1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeStatusH1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnToHistoricNotSelected = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnToHistoricNotSelected");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnViewActive");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnViewHistoric");
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnToHistoricNotSelected");
            Infragistics.Win.UltraWinToolbars.TextBoxTool tbSearchTool = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddMyOwnCompetenceTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAddMyOwnCompetence");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this._CompetenceStruct_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.explorerToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._CompetenceStruct_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CompetenceStruct_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CompetenceStruct_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.CompetencesExplorer = new ZalnoTra.NeoUltraExplorer();
            ((System.ComponentModel.ISupportInitialize)(this.explorerToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // _CompetenceStruct_Toolbars_Dock_Area_Left
            // 
            this._CompetenceStruct_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceStruct_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceStruct_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._CompetenceStruct_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceStruct_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._CompetenceStruct_Toolbars_Dock_Area_Left.Name = "_CompetenceStruct_Toolbars_Dock_Area_Left";
            this._CompetenceStruct_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 596);
            this._CompetenceStruct_Toolbars_Dock_Area_Left.ToolbarsManager = this.explorerToolbar;
            // 
            // explorerToolbar
            // 
            this.explorerToolbar.DesignerFlags = 1;
            this.explorerToolbar.DockWithinContainer = this;
            this.explorerToolbar.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.explorerToolbar.FloatingToolbarFadeDelay = 100;
            this.explorerToolbar.LockToolbars = true;
            this.explorerToolbar.MiniToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboBoxTool1,
            buttonTool1,
            buttonTool2});
            this.explorerToolbar.MiniToolbar.ToolRowCount = 1;
            this.explorerToolbar.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.explorerToolbar.ShowFullMenusDelay = 500;
            this.explorerToolbar.ShowQuickCustomizeButton = false;
            this.explorerToolbar.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            explorerToolbar_Toolbar.DockedColumn = 0;
            explorerToolbar_Toolbar.DockedRow = 0;
            explorerToolbar_Toolbar.FloatingLocation = new System.Drawing.Point(248, 172);
            cmbViews.InstanceProps.Width = 200;
            explorerToolbar_Toolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnAddMyOwnCompetence,
            btnNew,
            btnItemActions,
            lblViews,
            cmbViews,
            btnViewActive,
            btnViewHistoric,
            btnSearch,
            tbSearch });
            this.explorerToolbar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            explorerToolbar_Toolbar});
            this.explorerToolbar.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.explorerToolbar.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.explorerToolbar.ToolbarSettings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            lblViews1.SharedProps.AllowMultipleInstances = false;
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            lblViews1.SharedProps.AppearancesSmall.Appearance = appearance12;
            lblViews1.SharedProps.Caption = "lblViews";
            lblViews1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            comboBoxTool2.SharedProps.Caption = "cmbViews";
            valueList2.DropDownListAlignment = Infragistics.Win.DropDownListAlignment.Left;
            comboBoxTool2.ValueList = valueList2;
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance14;
            buttonTool11.SharedProps.Caption = "btnEdit";
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance15;
            buttonTool12.SharedProps.Caption = "btnDelete";
            btnNewArea.SharedProps.Caption = "btnNewArea";
            btnNewCompetence.SharedProps.Caption = "btnNewCompetence";
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            btnNew1.Settings.Appearance = appearance11;
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            btnNew1.SharedProps.AppearancesSmall.Appearance = appearance17;
            btnNew1.SharedProps.Caption = "btnNew";
            btnNew1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnNew1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnNewArea1,
            btnNewCompetence1});
            btnItemActions1.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            btnItemActions1.SharedProps.AppearancesSmall.Appearance = appearance18;
            btnItemActions1.SharedProps.Caption = "btnItemActions";
            btnItemActions1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            btnItemActions1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4,
            btnChangeCompetencesStatus,
            btnChangeStatusA,
            btnChangeStatusH});
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            btnChangeCompetencesStatus1.SharedProps.AppearancesSmall.Appearance = appearance13;
            btnChangeCompetencesStatus1.SharedProps.Caption = "btnChangeCompetencesStatus";
            btnChangeCompetencesStatus1.SharedProps.Visible = false;
            btnChangeCompetencesStatus1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnChangeStatusA1,
            btnChangeStatusH1,
            btnToHistoricNotSelected});
            appearance19.Image = global::Neo.Properties.Resources._16_CARD_GREEN;
            buttonTool28.SharedProps.AppearancesSmall.Appearance = appearance19;
            buttonTool28.SharedProps.Caption = "btnChangeStatusA";
            appearance20.Image = global::Neo.Properties.Resources._16_CARD_RED;
            buttonTool29.SharedProps.AppearancesSmall.Appearance = appearance20;
            buttonTool29.SharedProps.Caption = "btnChangeStatusH";
            buttonTool29.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance21.Image = ((object)(resources.GetObject("appearance16.Image")));
            buttonTool30.SharedProps.AppearancesLarge.Appearance = appearance21;
            appearance34.Image = ((object)(resources.GetObject("appearance19.Image")));
            buttonTool30.SharedProps.AppearancesSmall.Appearance = appearance34;
            buttonTool30.SharedProps.Caption = "btnViewActive";
            buttonTool30.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance71.Image = ((object)(resources.GetObject("appearance20.Image")));
            buttonTool31.SharedProps.AppearancesSmall.Appearance = appearance71;
            buttonTool31.SharedProps.Caption = "btnViewHistoric";
            buttonTool31.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            buttonTool32.SharedProps.Caption = "btnToHistoricNotSelected";
            tbSearchTool.SharedProps.Caption = "tbSearch";
            tbSearchTool.SharedProps.Width = 200;
            appearance75.Image = ((object)(resources.GetObject("appearance21.Image")));
            buttonTool33.SharedProps.AppearancesSmall.Appearance = appearance75;
            buttonTool33.SharedProps.Caption = "btnSearch";
            buttonTool33.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance8.Image = global::Neo.Properties.Resources._16_ADD1;
            btnAddMyOwnCompetenceTool.SharedProps.AppearancesSmall.Appearance = appearance8;
            btnAddMyOwnCompetenceTool.SharedProps.Caption = "btnAddMyOwnCompetence";
            btnAddMyOwnCompetenceTool.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            this.explorerToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            lblViews1,
            comboBoxTool2,
            buttonTool11,
            buttonTool12,
            btnNewArea,
            btnNewCompetence,
            btnNew1,
            btnItemActions1,
            btnChangeCompetencesStatus1,
            buttonTool28,
            buttonTool29,
            buttonTool30,
            buttonTool31,
            buttonTool32,
            tbSearchTool,
            buttonTool33,
            btnAddMyOwnCompetenceTool});
            this.explorerToolbar.ToolKeyDown += new Infragistics.Win.UltraWinToolbars.ToolKeyEventHandler(this.explorerToolbar_ToolKeyDown);
            this.explorerToolbar.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.explorerToolbar_ToolClick);
            this.explorerToolbar.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.explorerToolbar_ToolValueChanged);
            // 
            // _CompetenceStruct_Toolbars_Dock_Area_Right
            // 
            this._CompetenceStruct_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceStruct_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceStruct_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._CompetenceStruct_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceStruct_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1103, 28);
            this._CompetenceStruct_Toolbars_Dock_Area_Right.Name = "_CompetenceStruct_Toolbars_Dock_Area_Right";
            this._CompetenceStruct_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 596);
            this._CompetenceStruct_Toolbars_Dock_Area_Right.ToolbarsManager = this.explorerToolbar;
            // 
            // _CompetenceStruct_Toolbars_Dock_Area_Top
            // 
            this._CompetenceStruct_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceStruct_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceStruct_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._CompetenceStruct_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceStruct_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._CompetenceStruct_Toolbars_Dock_Area_Top.Name = "_CompetenceStruct_Toolbars_Dock_Area_Top";
            this._CompetenceStruct_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1103, 28);
            this._CompetenceStruct_Toolbars_Dock_Area_Top.ToolbarsManager = this.explorerToolbar;
            // 
            // _CompetenceStruct_Toolbars_Dock_Area_Bottom
            // 
            this._CompetenceStruct_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceStruct_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceStruct_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._CompetenceStruct_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceStruct_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 624);
            this._CompetenceStruct_Toolbars_Dock_Area_Bottom.Name = "_CompetenceStruct_Toolbars_Dock_Area_Bottom";
            this._CompetenceStruct_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1103, 0);
            this._CompetenceStruct_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.explorerToolbar;
            // 
            // CompetencesExplorer
            // 
            this.CompetencesExplorer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CompetencesExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CompetencesExplorer.FilterTabVisible = false;
            this.CompetencesExplorer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CompetencesExplorer.GridAllowUpdate = false;
            this.CompetencesExplorer.GridAutoResizeColumns = true;
            this.CompetencesExplorer.GridButtonAddVisible = false;
            this.CompetencesExplorer.GridButtonDeleteVisible = false;
            this.CompetencesExplorer.GridButtonExcelExportVisible = true;
            this.CompetencesExplorer.GridButtonRefreshVisible = false;
            this.CompetencesExplorer.GridButtonUndoVisible = false;
            this.CompetencesExplorer.GridButtonViewVisible = true;
            this.CompetencesExplorer.GridHeaderLabel = "";
            this.CompetencesExplorer.GridHeaderLabelVisible = true;
            this.CompetencesExplorer.GridToolBarVisible = true;
            this.CompetencesExplorer.GridUsePercentualWidths = true;
            this.CompetencesExplorer.Location = new System.Drawing.Point(0, 28);
            this.CompetencesExplorer.Name = "CompetencesExplorer";
            this.CompetencesExplorer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CompetencesExplorer.Size = new System.Drawing.Size(1103, 596);
            this.CompetencesExplorer.SplitterColor = System.Drawing.Color.Silver;
            this.CompetencesExplorer.SplitterWidth = new System.Drawing.Size(3, 596);
            this.CompetencesExplorer.TabIndex = 0;
            this.CompetencesExplorer.TabLeftStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.CompetencesExplorer.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.CompetencesExplorer.TreeButtonExcelExportVisible = false;
            this.CompetencesExplorer.TreeButtonFindVisible = false;
            this.CompetencesExplorer.TreeButtonRefreshVisible = false;
            this.CompetencesExplorer.TreeHeaderLabel = "";
            this.CompetencesExplorer.TreeHeaderLabelVisible = false;
            this.CompetencesExplorer.TreeMultiSelect = true;
            this.CompetencesExplorer.TreeToolBarVisible = false;
            this.CompetencesExplorer.listRowDoubleClicked += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.CompetencesExplorer_listRowDoubleClicked);
            this.CompetencesExplorer.btnEditClicked += new System.EventHandler(this.CompetencesExplorer_btnEditClicked);
            this.CompetencesExplorer.listRefreshClicked += new System.EventHandler(this.CompetencesExplorer_listRefreshClicked);
            this.CompetencesExplorer.gridResize += new System.EventHandler(this.CompetencesExplorer_gridResize);
            this.CompetencesExplorer.listSelectChanged += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.CompetencesExplorer_listSelectChanged);
            this.CompetencesExplorer.treeNodesSelected += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.CompetencesExplorer_treeNodesSelected);
            this.CompetencesExplorer.treeNodeDoubleClicked += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.CompetencesExplorer_treeNodeDoubleClicked);
            this.CompetencesExplorer.btnPrintClicked += new System.EventHandler(this.CompetencesExplorer_btnPrintClicked);
            this.CompetencesExplorer.gridViewEvent += new System.EventHandler(this.CompetencesExplorer_gridViewEvent);
            // 
            // CompetenceStruct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1103, 624);
            this.Controls.Add(this.CompetencesExplorer);
            this.Controls.Add(this._CompetenceStruct_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._CompetenceStruct_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._CompetenceStruct_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._CompetenceStruct_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CompetenceStruct";
            this.Text = "CompetenceStruct";
            this.Load += new System.EventHandler(this.CompetenceStruct_Load);
            ((System.ComponentModel.ISupportInitialize)(this.explorerToolbar)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
