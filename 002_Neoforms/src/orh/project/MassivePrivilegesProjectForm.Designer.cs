namespace Neo.forms.orh.project
{
    partial class MassivePrivilegesProjectForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MassivePrivilegesProjectForm));
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ButtonAssign");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonDelete");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonDelete");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuTool1");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ButtonAssign");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonPrivilegeRead");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonPrivilegeWrite");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonPrivilegeLimited");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PopupMenuToolRead");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PopupMenuToolWrite");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonPrivilegeRead");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonPrivilegeWrite");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonPrivilegeLimited");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonViewRead");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonViewWrite");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonViewRestricted");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonViewAll");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuView");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonViewRead");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonViewWrite");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonViewRestricted");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonViewAll");
            this.MassivePrivilegesProjectForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.neoUltraTreeEmployees = new ZalnoTra.NeoUltraTree();
            this.neoUltraTreeProjects = new ZalnoTra.NeoUltraTree();
            this.panelSearchEmployess = new System.Windows.Forms.Panel();
            this.pictureBoxEmployees = new System.Windows.Forms.PictureBox();
            this.labelSearchEmployee = new System.Windows.Forms.Label();
            this.buttonSearchEmployees = new System.Windows.Forms.Button();
            this.textBoxSearchEmployees = new System.Windows.Forms.TextBox();
            this.panelSearchProjects = new System.Windows.Forms.Panel();
            this.pictureBoxProjects = new System.Windows.Forms.PictureBox();
            this.labelSearchProjects = new System.Windows.Forms.Label();
            this.buttonSearchProjects = new System.Windows.Forms.Button();
            this.textBoxSearchProjects = new System.Windows.Forms.TextBox();
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.MassivePrivilegesProjectForm_Fill_Panel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.panelSearchEmployess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEmployees)).BeginInit();
            this.panelSearchProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // MassivePrivilegesProjectForm_Fill_Panel
            // 
            this.MassivePrivilegesProjectForm_Fill_Panel.Controls.Add(this.tableLayoutPanel);
            this.MassivePrivilegesProjectForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.MassivePrivilegesProjectForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MassivePrivilegesProjectForm_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.MassivePrivilegesProjectForm_Fill_Panel.Name = "MassivePrivilegesProjectForm_Fill_Panel";
            this.MassivePrivilegesProjectForm_Fill_Panel.Size = new System.Drawing.Size(709, 480);
            this.MassivePrivilegesProjectForm_Fill_Panel.TabIndex = 0;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.neoUltraTreeEmployees, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.neoUltraTreeProjects, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.panelSearchEmployess, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.panelSearchProjects, 1, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 93F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(709, 480);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // neoUltraTreeEmployees
            // 
            this.neoUltraTreeEmployees.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraTreeEmployees.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("neoUltraTreeEmployees.ButtonAddImage")));
            this.neoUltraTreeEmployees.ButtonAddToolTip = "Añadir";
            this.neoUltraTreeEmployees.ButtonAddVisible = false;
            this.neoUltraTreeEmployees.ButtonDeleteVisible = false;
            this.neoUltraTreeEmployees.ButtonExcelExportVisible = false;
            this.neoUltraTreeEmployees.ButtonFindVisible = true;
            this.neoUltraTreeEmployees.ButtonRefreshVisible = true;
            this.neoUltraTreeEmployees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraTreeEmployees.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoUltraTreeEmployees.HeaderLabel = "";
            this.neoUltraTreeEmployees.HeaderLabelVisible = true;
            this.neoUltraTreeEmployees.Location = new System.Drawing.Point(1, 1);
            this.neoUltraTreeEmployees.Margin = new System.Windows.Forms.Padding(0);
            this.neoUltraTreeEmployees.MultiSelect = true;
            this.neoUltraTreeEmployees.Name = "neoUltraTreeEmployees";
            appearance1.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            _override1.SelectedNodeAppearance = appearance1;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTreeEmployees.Override = _override1;
            this.neoUltraTreeEmployees.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTreeEmployees.RootNodes")));
            this.neoUltraTreeEmployees.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Default;
            this.neoUltraTreeEmployees.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTreeEmployees.ShowLabelsInButtons = false;
            this.neoUltraTreeEmployees.ShowRootLines = true;
            this.neoUltraTreeEmployees.Size = new System.Drawing.Size(353, 443);
            this.neoUltraTreeEmployees.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
            this.neoUltraTreeEmployees.TabIndex = 0;
            this.neoUltraTreeEmployees.ToolBarVisible = true;
            this.neoUltraTreeEmployees.nodeDoubleClick += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTreeEmployees_nodeDoubleClick);
            this.neoUltraTreeEmployees.findClick += new System.EventHandler(this.neoUltraTreeEmployees_findClick);
            this.neoUltraTreeEmployees.refreshClick += new System.EventHandler(this.neoUltraTreeEmployees_refreshClick);
            // 
            // neoUltraTreeProjects
            // 
            this.neoUltraTreeProjects.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraTreeProjects.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("neoUltraTreeProjects.ButtonAddImage")));
            this.neoUltraTreeProjects.ButtonAddToolTip = "Añadir";
            this.neoUltraTreeProjects.ButtonAddVisible = false;
            this.neoUltraTreeProjects.ButtonDeleteVisible = false;
            this.neoUltraTreeProjects.ButtonExcelExportVisible = false;
            this.neoUltraTreeProjects.ButtonFindVisible = true;
            this.neoUltraTreeProjects.ButtonRefreshVisible = true;
            this.neoUltraTreeProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraTreeProjects.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoUltraTreeProjects.HeaderLabel = "";
            this.neoUltraTreeProjects.HeaderLabelVisible = true;
            this.neoUltraTreeProjects.Location = new System.Drawing.Point(355, 1);
            this.neoUltraTreeProjects.Margin = new System.Windows.Forms.Padding(0);
            this.neoUltraTreeProjects.MultiSelect = true;
            this.neoUltraTreeProjects.Name = "neoUltraTreeProjects";
            appearance2.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            _override2.SelectedNodeAppearance = appearance2;
            _override2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTreeProjects.Override = _override2;
            this.neoUltraTreeProjects.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTreeProjects.RootNodes")));
            this.neoUltraTreeProjects.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Default;
            this.neoUltraTreeProjects.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTreeProjects.ShowLabelsInButtons = false;
            this.neoUltraTreeProjects.ShowRootLines = true;
            this.neoUltraTreeProjects.Size = new System.Drawing.Size(353, 443);
            this.neoUltraTreeProjects.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
            this.neoUltraTreeProjects.TabIndex = 1;
            this.neoUltraTreeProjects.ToolBarVisible = true;
            this.neoUltraTreeProjects.nodeDoubleClick += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTreeProjects_nodeDoubleClick);
            this.neoUltraTreeProjects.findClick += new System.EventHandler(this.neoUltraTreeProjects_findClick);
            this.neoUltraTreeProjects.refreshClick += new System.EventHandler(this.neoUltraTreeProjects_refreshClick);
            // 
            // panelSearchEmployess
            // 
            this.panelSearchEmployess.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelSearchEmployess.Controls.Add(this.pictureBoxEmployees);
            this.panelSearchEmployess.Controls.Add(this.labelSearchEmployee);
            this.panelSearchEmployess.Controls.Add(this.buttonSearchEmployees);
            this.panelSearchEmployess.Controls.Add(this.textBoxSearchEmployees);
            this.panelSearchEmployess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchEmployess.Location = new System.Drawing.Point(1, 445);
            this.panelSearchEmployess.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchEmployess.Name = "panelSearchEmployess";
            this.panelSearchEmployess.Size = new System.Drawing.Size(353, 34);
            this.panelSearchEmployess.TabIndex = 2;
            // 
            // pictureBoxEmployees
            // 
            this.pictureBoxEmployees.BackgroundImage = global::Neo.Properties.Resources._16_CLOSE;
            this.pictureBoxEmployees.InitialImage = global::Neo.Properties.Resources._16_CLOSE;
            this.pictureBoxEmployees.Location = new System.Drawing.Point(13, 9);
            this.pictureBoxEmployees.Name = "pictureBoxEmployees";
            this.pictureBoxEmployees.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxEmployees.TabIndex = 3;
            this.pictureBoxEmployees.TabStop = false;
            this.pictureBoxEmployees.Click += new System.EventHandler(this.pictureBoxEmployees_Click);
            // 
            // labelSearchEmployee
            // 
            this.labelSearchEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSearchEmployee.AutoSize = true;
            this.labelSearchEmployee.Location = new System.Drawing.Point(56, 11);
            this.labelSearchEmployee.Margin = new System.Windows.Forms.Padding(3);
            this.labelSearchEmployee.Name = "labelSearchEmployee";
            this.labelSearchEmployee.Size = new System.Drawing.Size(35, 13);
            this.labelSearchEmployee.TabIndex = 2;
            this.labelSearchEmployee.Text = "labelE";
            // 
            // buttonSearchEmployees
            // 
            this.buttonSearchEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchEmployees.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonSearchEmployees.Location = new System.Drawing.Point(263, 5);
            this.buttonSearchEmployees.Name = "buttonSearchEmployees";
            this.buttonSearchEmployees.Size = new System.Drawing.Size(75, 25);
            this.buttonSearchEmployees.TabIndex = 1;
            this.buttonSearchEmployees.Text = "Buscar";
            this.buttonSearchEmployees.UseVisualStyleBackColor = true;
            this.buttonSearchEmployees.Click += new System.EventHandler(this.buttonSearchEmployees_Click);
            // 
            // textBoxSearchEmployees
            // 
            this.textBoxSearchEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearchEmployees.Location = new System.Drawing.Point(97, 8);
            this.textBoxSearchEmployees.Name = "textBoxSearchEmployees";
            this.textBoxSearchEmployees.Size = new System.Drawing.Size(160, 21);
            this.textBoxSearchEmployees.TabIndex = 0;
            // 
            // panelSearchProjects
            // 
            this.panelSearchProjects.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelSearchProjects.Controls.Add(this.pictureBoxProjects);
            this.panelSearchProjects.Controls.Add(this.labelSearchProjects);
            this.panelSearchProjects.Controls.Add(this.buttonSearchProjects);
            this.panelSearchProjects.Controls.Add(this.textBoxSearchProjects);
            this.panelSearchProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchProjects.Location = new System.Drawing.Point(355, 445);
            this.panelSearchProjects.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchProjects.Name = "panelSearchProjects";
            this.panelSearchProjects.Size = new System.Drawing.Size(353, 34);
            this.panelSearchProjects.TabIndex = 3;
            // 
            // pictureBoxProjects
            // 
            this.pictureBoxProjects.BackgroundImage = global::Neo.Properties.Resources._16_CLOSE;
            this.pictureBoxProjects.InitialImage = global::Neo.Properties.Resources._16_CLOSE;
            this.pictureBoxProjects.Location = new System.Drawing.Point(11, 9);
            this.pictureBoxProjects.Name = "pictureBoxProjects";
            this.pictureBoxProjects.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxProjects.TabIndex = 3;
            this.pictureBoxProjects.TabStop = false;
            this.pictureBoxProjects.Click += new System.EventHandler(this.pictureBoxProjects_Click);
            // 
            // labelSearchProjects
            // 
            this.labelSearchProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSearchProjects.AutoSize = true;
            this.labelSearchProjects.Location = new System.Drawing.Point(60, 10);
            this.labelSearchProjects.Margin = new System.Windows.Forms.Padding(3);
            this.labelSearchProjects.Name = "labelSearchProjects";
            this.labelSearchProjects.Size = new System.Drawing.Size(35, 13);
            this.labelSearchProjects.TabIndex = 2;
            this.labelSearchProjects.Text = "labelP";
            // 
            // buttonSearchProjects
            // 
            this.buttonSearchProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchProjects.Location = new System.Drawing.Point(267, 5);
            this.buttonSearchProjects.Name = "buttonSearchProjects";
            this.buttonSearchProjects.Size = new System.Drawing.Size(75, 25);
            this.buttonSearchProjects.TabIndex = 1;
            this.buttonSearchProjects.Text = "Buscar";
            this.buttonSearchProjects.UseVisualStyleBackColor = true;
            this.buttonSearchProjects.Click += new System.EventHandler(this.buttonSearchProjects_Click);
            // 
            // textBoxSearchProjects
            // 
            this.textBoxSearchProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearchProjects.Location = new System.Drawing.Point(101, 8);
            this.textBoxSearchProjects.Name = "textBoxSearchProjects";
            this.textBoxSearchProjects.Size = new System.Drawing.Size(160, 21);
            this.textBoxSearchProjects.TabIndex = 0;
            // 
            // _MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left
            // 
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left.Name = "_MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left";
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 480);
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right
            // 
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(709, 28);
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right.Name = "_MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right";
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 480);
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top
            // 
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top.Name = "_MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top";
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(709, 28);
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom
            // 
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 508);
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom.Name = "_MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom";
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(709, 0);
            this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MdiMergeable = false;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            popupMenuTool1.InstanceProps.IsFirstInGroup = true;
            popupMenuTool3.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool1,
            popupMenuTool3});
            ultraToolbar1.Text = "UltraToolbar";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance3.Image = global::Neo.Properties.Resources._16_DELETE;
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool3.SharedProps.Caption = "ButtonDelete";
            buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            popupMenuTool4.SharedProps.Caption = "PopupMenuTool1";
            appearance6.Image = global::Neo.Properties.Resources._16_ADD1;
            popupMenuTool5.SharedProps.AppearancesSmall.Appearance = appearance6;
            popupMenuTool5.SharedProps.Caption = "ButtonAssign";
            popupMenuTool5.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9});
            buttonTool10.SharedProps.Caption = "PopupMenuToolRead";
            buttonTool11.SharedProps.Caption = "PopupMenuToolWrite";
            appearance8.Image = global::Neo.Properties.Resources._16_MAGNIFIER;
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance8;
            buttonTool12.SharedProps.Caption = "ButtonPrivilegeRead";
            appearance10.Image = global::Neo.Properties.Resources._16_PENCIL;
            buttonTool13.SharedProps.AppearancesSmall.Appearance = appearance10;
            buttonTool13.SharedProps.Caption = "ButtonPrivilegeWrite";
            appearance12.Image = global::Neo.Properties.Resources._16_LOCK;
            buttonTool14.SharedProps.AppearancesSmall.Appearance = appearance12;
            buttonTool14.SharedProps.Caption = "ButtonPrivilegeLimited";
            appearance14.Image = global::Neo.Properties.Resources._16_MAGNIFIER;
            buttonTool15.SharedProps.AppearancesSmall.Appearance = appearance14;
            buttonTool15.SharedProps.Caption = "ButtonViewRead";
            buttonTool15.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance17.Image = global::Neo.Properties.Resources._16_PENCIL;
            buttonTool16.SharedProps.AppearancesSmall.Appearance = appearance17;
            buttonTool16.SharedProps.Caption = "ButtonViewWrite";
            buttonTool16.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance18.Image = global::Neo.Properties.Resources._16_LOCK;
            buttonTool17.SharedProps.AppearancesLarge.Appearance = appearance18;
            appearance20.Image = global::Neo.Properties.Resources._16_LOCK;
            buttonTool17.SharedProps.AppearancesSmall.Appearance = appearance20;
            buttonTool17.SharedProps.Caption = "ButtonViewRestricted";
            buttonTool17.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance21.Image = global::Neo.Properties.Resources._16_BUBLECHART;
            buttonTool18.SharedProps.AppearancesSmall.Appearance = appearance21;
            buttonTool18.SharedProps.Caption = "ButtonViewAll";
            buttonTool18.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance22.Image = global::Neo.Properties.Resources._16_FIND;
            popupMenuTool6.SharedProps.AppearancesSmall.Appearance = appearance22;
            popupMenuTool6.SharedProps.Caption = "PopupMenuView";
            popupMenuTool6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22});
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            popupMenuTool4,
            popupMenuTool5,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            popupMenuTool6});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // MassivePrivilegesProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 508);
            this.Controls.Add(this.MassivePrivilegesProjectForm_Fill_Panel);
            this.Controls.Add(this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._MassivePrivilegesProjectForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MassivePrivilegesProjectForm";
            this.Text = "MassivePrivilegesProjectForm";
            this.MassivePrivilegesProjectForm_Fill_Panel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.panelSearchEmployess.ResumeLayout(false);
            this.panelSearchEmployess.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEmployees)).EndInit();
            this.panelSearchProjects.ResumeLayout(false);
            this.panelSearchProjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
