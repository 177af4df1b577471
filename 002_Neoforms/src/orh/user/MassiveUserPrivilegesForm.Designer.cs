namespace Neo.forms.orh.user
{
    partial class MassiveUserPrivilegesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MassiveUserPrivilegesForm));
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinTree.Override _override2 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinTree.Override _override3 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel2 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel3 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.btnCloseSearchPanel = new System.Windows.Forms.PictureBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.neoUltraTreeUsers = new ZalnoTra.NeoUltraTree();
            this.panelSearchPriv = new System.Windows.Forms.Panel();
            this.btnClosePanelPriv = new System.Windows.Forms.PictureBox();
            this.lblSearchPriv = new System.Windows.Forms.Label();
            this.tbSearchPriv = new System.Windows.Forms.TextBox();
            this.btnSearchPriv = new System.Windows.Forms.Button();
            this.neoUltraTreePrivileges = new ZalnoTra.NeoUltraTree();
            this.panelSearchCenters = new System.Windows.Forms.Panel();
            this.btnClosePanelCenters = new System.Windows.Forms.PictureBox();
            this.lblSearchCenters = new System.Windows.Forms.Label();
            this.tbCenters = new System.Windows.Forms.TextBox();
            this.btnSearchCenters = new System.Windows.Forms.Button();
            this.neoUltraTreeCenters = new ZalnoTra.NeoUltraTree();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).BeginInit();
            this.ultraGridBagLayoutPanel2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel3)).BeginInit();
            this.ultraGridBagLayoutPanel3.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseSearchPanel)).BeginInit();
            this.panelSearchPriv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClosePanelPriv)).BeginInit();
            this.panelSearchCenters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClosePanelCenters)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGridBagLayoutPanel2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(493, 421);
            // 
            // ultraGridBagLayoutPanel2
            // 
            this.ultraGridBagLayoutPanel2.Controls.Add(this.panelSearchPriv);
            this.ultraGridBagLayoutPanel2.Controls.Add(this.neoUltraTreePrivileges);
            this.ultraGridBagLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel2.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel2.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel2.Name = "ultraGridBagLayoutPanel2";
            this.ultraGridBagLayoutPanel2.Size = new System.Drawing.Size(493, 421);
            this.ultraGridBagLayoutPanel2.TabIndex = 0;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraGridBagLayoutPanel3);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(493, 421);
            // 
            // ultraGridBagLayoutPanel3
            // 
            this.ultraGridBagLayoutPanel3.Controls.Add(this.panelSearchCenters);
            this.ultraGridBagLayoutPanel3.Controls.Add(this.neoUltraTreeCenters);
            this.ultraGridBagLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel3.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel3.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel3.Name = "ultraGridBagLayoutPanel3";
            this.ultraGridBagLayoutPanel3.Size = new System.Drawing.Size(493, 421);
            this.ultraGridBagLayoutPanel3.TabIndex = 0;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.panelSearch);
            this.ultraTabPageControl1.Controls.Add(this.neoUltraTreeUsers);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(493, 421);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Location = new System.Drawing.Point(12, 72);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(497, 444);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            appearance2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ultraTabControl1.TabHeaderAreaAppearance = appearance2;
            this.ultraTabControl1.TabIndex = 2;
            this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit;
            ultraTab1.Key = "USERS";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "USERS";
            ultraTab2.Key = "PRIVILEGES";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "PRIVILEGES";
            ultraTab3.Key = "CENTERS";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "CENTERS";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(493, 421);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(432, 531);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(351, 531);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panelSearch
            // 
            this.panelSearch.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelSearch.Controls.Add(this.btnCloseSearchPanel);
            this.panelSearch.Controls.Add(this.lblSearch);
            this.panelSearch.Controls.Add(this.tbSearch);
            this.panelSearch.Controls.Add(this.btnSearch);
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSearch.Location = new System.Drawing.Point(0, 390);
            this.panelSearch.MaximumSize = new System.Drawing.Size(0, 31);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(493, 31);
            this.panelSearch.TabIndex = 5;
            this.panelSearch.Visible = false;
            // 
            // btnCloseSearchPanel
            // 
            this.btnCloseSearchPanel.BackgroundImage = global::Neo.Properties.Resources._16_CLOSE;
            this.btnCloseSearchPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCloseSearchPanel.InitialImage = global::Neo.Properties.Resources._16_CLOSE;
            this.btnCloseSearchPanel.Location = new System.Drawing.Point(2, 7);
            this.btnCloseSearchPanel.Name = "btnCloseSearchPanel";
            this.btnCloseSearchPanel.Size = new System.Drawing.Size(16, 16);
            this.btnCloseSearchPanel.TabIndex = 3;
            this.btnCloseSearchPanel.TabStop = false;
            this.btnCloseSearchPanel.Click += new System.EventHandler(this.btnCloseSearchPanel_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(42, 8);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(51, 13);
            this.lblSearch.TabIndex = 2;
            this.lblSearch.Text = "lblSearch";
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(126, 5);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(286, 20);
            this.tbSearch.TabIndex = 1;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImage = global::Neo.Properties.Resources._16_FIND;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSearch.Location = new System.Drawing.Point(418, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(68, 25);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Buscar";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // neoUltraTreeUsers
            // 
            this.neoUltraTreeUsers.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraTreeUsers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.neoUltraTreeUsers.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("neoUltraTreeUsers.ButtonAddImage")));
            this.neoUltraTreeUsers.ButtonAddToolTip = "Añadir";
            this.neoUltraTreeUsers.ButtonAddVisible = false;
            this.neoUltraTreeUsers.ButtonDeleteVisible = false;
            this.neoUltraTreeUsers.ButtonExcelExportVisible = false;
            this.neoUltraTreeUsers.ButtonFindVisible = true;
            this.neoUltraTreeUsers.ButtonRefreshVisible = false;
            this.neoUltraTreeUsers.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoUltraTreeUsers.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoUltraTreeUsers.HeaderLabel = "";
            this.neoUltraTreeUsers.HeaderLabelVisible = true;
            this.neoUltraTreeUsers.Location = new System.Drawing.Point(0, 0);
            this.neoUltraTreeUsers.Margin = new System.Windows.Forms.Padding(5);
            this.neoUltraTreeUsers.MultiSelect = true;
            this.neoUltraTreeUsers.Name = "neoUltraTreeUsers";
            appearance1.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            _override1.SelectedNodeAppearance = appearance1;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTreeUsers.Override = _override1;
            this.neoUltraTreeUsers.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTreeUsers.RootNodes")));
            this.neoUltraTreeUsers.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Standard;
            this.neoUltraTreeUsers.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTreeUsers.ShowLabelsInButtons = false;
            this.neoUltraTreeUsers.ShowRootLines = true;
            this.neoUltraTreeUsers.Size = new System.Drawing.Size(493, 423);
            this.neoUltraTreeUsers.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
            this.neoUltraTreeUsers.TabIndex = 0;
            this.neoUltraTreeUsers.ToolBarVisible = true;
            this.neoUltraTreeUsers.findClick += new System.EventHandler(this.neoUltraTreeUsers_findClick);
            this.neoUltraTreeUsers.nodeCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTreeUsers_nodeCheck);
            // 
            // panelSearchPriv
            // 
            this.panelSearchPriv.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelSearchPriv.Controls.Add(this.btnClosePanelPriv);
            this.panelSearchPriv.Controls.Add(this.lblSearchPriv);
            this.panelSearchPriv.Controls.Add(this.tbSearchPriv);
            this.panelSearchPriv.Controls.Add(this.btnSearchPriv);
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            this.ultraGridBagLayoutPanel2.SetGridBagConstraint(this.panelSearchPriv, gridBagConstraint1);
            this.panelSearchPriv.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSearchPriv.Location = new System.Drawing.Point(0, 390);
            this.panelSearchPriv.MaximumSize = new System.Drawing.Size(0, 31);
            this.panelSearchPriv.Name = "panelSearchPriv";
            this.ultraGridBagLayoutPanel2.SetPreferredSize(this.panelSearchPriv, new System.Drawing.Size(493, 31));
            this.panelSearchPriv.Size = new System.Drawing.Size(493, 31);
            this.panelSearchPriv.TabIndex = 6;
            this.panelSearchPriv.Visible = false;
            // 
            // btnClosePanelPriv
            // 
            this.btnClosePanelPriv.BackgroundImage = global::Neo.Properties.Resources._16_CLOSE;
            this.btnClosePanelPriv.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClosePanelPriv.InitialImage = global::Neo.Properties.Resources._16_CLOSE;
            this.btnClosePanelPriv.Location = new System.Drawing.Point(2, 7);
            this.btnClosePanelPriv.Name = "btnClosePanelPriv";
            this.btnClosePanelPriv.Size = new System.Drawing.Size(16, 16);
            this.btnClosePanelPriv.TabIndex = 3;
            this.btnClosePanelPriv.TabStop = false;
            this.btnClosePanelPriv.Click += new System.EventHandler(this.btnClosePanelPriv_Click);
            // 
            // lblSearchPriv
            // 
            this.lblSearchPriv.AutoSize = true;
            this.lblSearchPriv.Location = new System.Drawing.Point(42, 8);
            this.lblSearchPriv.Name = "lblSearchPriv";
            this.lblSearchPriv.Size = new System.Drawing.Size(35, 13);
            this.lblSearchPriv.TabIndex = 2;
            this.lblSearchPriv.Text = "label1";
            // 
            // tbSearchPriv
            // 
            this.tbSearchPriv.Location = new System.Drawing.Point(126, 5);
            this.tbSearchPriv.Name = "tbSearchPriv";
            this.tbSearchPriv.Size = new System.Drawing.Size(286, 20);
            this.tbSearchPriv.TabIndex = 1;
            this.tbSearchPriv.TextChanged += new System.EventHandler(this.tbSearchPriv_TextChanged);
            this.tbSearchPriv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearchPriv_KeyDown);
            // 
            // btnSearchPriv
            // 
            this.btnSearchPriv.BackgroundImage = global::Neo.Properties.Resources._16_FIND;
            this.btnSearchPriv.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSearchPriv.Location = new System.Drawing.Point(418, 3);
            this.btnSearchPriv.Name = "btnSearchPriv";
            this.btnSearchPriv.Size = new System.Drawing.Size(68, 25);
            this.btnSearchPriv.TabIndex = 0;
            this.btnSearchPriv.Text = "Buscar";
            this.btnSearchPriv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearchPriv.UseVisualStyleBackColor = true;
            this.btnSearchPriv.Click += new System.EventHandler(this.btnSearchPriv_Click);
            // 
            // neoUltraTreePrivileges
            // 
            this.neoUltraTreePrivileges.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraTreePrivileges.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.neoUltraTreePrivileges.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("neoUltraTreePrivileges.ButtonAddImage")));
            this.neoUltraTreePrivileges.ButtonAddToolTip = "Añadir";
            this.neoUltraTreePrivileges.ButtonAddVisible = false;
            this.neoUltraTreePrivileges.ButtonDeleteVisible = false;
            this.neoUltraTreePrivileges.ButtonExcelExportVisible = false;
            this.neoUltraTreePrivileges.ButtonFindVisible = true;
            this.neoUltraTreePrivileges.ButtonRefreshVisible = false;
            this.neoUltraTreePrivileges.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoUltraTreePrivileges.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint2.Insets.Bottom = 10;
            gridBagConstraint2.Insets.Left = 10;
            gridBagConstraint2.Insets.Right = 10;
            gridBagConstraint2.Insets.Top = 10;
            this.ultraGridBagLayoutPanel2.SetGridBagConstraint(this.neoUltraTreePrivileges, gridBagConstraint2);
            this.neoUltraTreePrivileges.HeaderLabel = "";
            this.neoUltraTreePrivileges.HeaderLabelVisible = true;
            this.neoUltraTreePrivileges.Location = new System.Drawing.Point(0, 0);
            this.neoUltraTreePrivileges.MultiSelect = true;
            this.neoUltraTreePrivileges.Name = "neoUltraTreePrivileges";
            appearance4.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            _override2.SelectedNodeAppearance = appearance4;
            _override2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTreePrivileges.Override = _override2;
            this.ultraGridBagLayoutPanel2.SetPreferredSize(this.neoUltraTreePrivileges, new System.Drawing.Size(473, 401));
            this.neoUltraTreePrivileges.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTreePrivileges.RootNodes")));
            this.neoUltraTreePrivileges.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Standard;
            this.neoUltraTreePrivileges.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTreePrivileges.ShowLabelsInButtons = false;
            this.neoUltraTreePrivileges.ShowRootLines = true;
            this.neoUltraTreePrivileges.Size = new System.Drawing.Size(493, 421);
            this.neoUltraTreePrivileges.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
            this.neoUltraTreePrivileges.TabIndex = 1;
            this.neoUltraTreePrivileges.ToolBarVisible = true;
            this.neoUltraTreePrivileges.findClick += new System.EventHandler(this.neoUltraTreePrivileges_findClick);
            this.neoUltraTreePrivileges.nodeCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTreePrivileges_nodeCheck);
            // 
            // panelSearchCenters
            // 
            this.panelSearchCenters.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelSearchCenters.Controls.Add(this.btnClosePanelCenters);
            this.panelSearchCenters.Controls.Add(this.lblSearchCenters);
            this.panelSearchCenters.Controls.Add(this.tbCenters);
            this.panelSearchCenters.Controls.Add(this.btnSearchCenters);
            gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
            this.ultraGridBagLayoutPanel3.SetGridBagConstraint(this.panelSearchCenters, gridBagConstraint3);
            this.panelSearchCenters.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSearchCenters.Location = new System.Drawing.Point(0, 390);
            this.panelSearchCenters.MaximumSize = new System.Drawing.Size(0, 31);
            this.panelSearchCenters.Name = "panelSearchCenters";
            this.ultraGridBagLayoutPanel3.SetPreferredSize(this.panelSearchCenters, new System.Drawing.Size(493, 31));
            this.panelSearchCenters.Size = new System.Drawing.Size(493, 31);
            this.panelSearchCenters.TabIndex = 7;
            this.panelSearchCenters.Visible = false;
            // 
            // btnClosePanelCenters
            // 
            this.btnClosePanelCenters.BackgroundImage = global::Neo.Properties.Resources._16_CLOSE;
            this.btnClosePanelCenters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClosePanelCenters.InitialImage = global::Neo.Properties.Resources._16_CLOSE;
            this.btnClosePanelCenters.Location = new System.Drawing.Point(2, 7);
            this.btnClosePanelCenters.Name = "btnClosePanelCenters";
            this.btnClosePanelCenters.Size = new System.Drawing.Size(16, 16);
            this.btnClosePanelCenters.TabIndex = 3;
            this.btnClosePanelCenters.TabStop = false;
            this.btnClosePanelCenters.Click += new System.EventHandler(this.btnClosePanelCenters_Click);
            // 
            // lblSearchCenters
            // 
            this.lblSearchCenters.AutoSize = true;
            this.lblSearchCenters.Location = new System.Drawing.Point(42, 8);
            this.lblSearchCenters.Name = "lblSearchCenters";
            this.lblSearchCenters.Size = new System.Drawing.Size(35, 13);
            this.lblSearchCenters.TabIndex = 2;
            this.lblSearchCenters.Text = "label1";
            // 
            // tbCenters
            // 
            this.tbCenters.Location = new System.Drawing.Point(126, 5);
            this.tbCenters.Name = "tbCenters";
            this.tbCenters.Size = new System.Drawing.Size(286, 20);
            this.tbCenters.TabIndex = 1;
            this.tbCenters.TextChanged += new System.EventHandler(this.tbCenters_TextChanged);
            this.tbCenters.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCenters_KeyDown);
            // 
            // btnSearchCenters
            // 
            this.btnSearchCenters.BackgroundImage = global::Neo.Properties.Resources._16_FIND;
            this.btnSearchCenters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSearchCenters.Location = new System.Drawing.Point(418, 3);
            this.btnSearchCenters.Name = "btnSearchCenters";
            this.btnSearchCenters.Size = new System.Drawing.Size(68, 25);
            this.btnSearchCenters.TabIndex = 0;
            this.btnSearchCenters.Text = "Buscar";
            this.btnSearchCenters.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearchCenters.UseVisualStyleBackColor = true;
            this.btnSearchCenters.Click += new System.EventHandler(this.btnSearchCenters_Click);
            // 
            // neoUltraTreeCenters
            // 
            this.neoUltraTreeCenters.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraTreeCenters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.neoUltraTreeCenters.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("neoUltraTreeCenters.ButtonAddImage")));
            this.neoUltraTreeCenters.ButtonAddToolTip = "Añadir";
            this.neoUltraTreeCenters.ButtonAddVisible = false;
            this.neoUltraTreeCenters.ButtonDeleteVisible = false;
            this.neoUltraTreeCenters.ButtonExcelExportVisible = false;
            this.neoUltraTreeCenters.ButtonFindVisible = true;
            this.neoUltraTreeCenters.ButtonRefreshVisible = false;
            this.neoUltraTreeCenters.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoUltraTreeCenters.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint4.Insets.Bottom = 10;
            gridBagConstraint4.Insets.Left = 10;
            gridBagConstraint4.Insets.Right = 10;
            gridBagConstraint4.Insets.Top = 10;
            this.ultraGridBagLayoutPanel3.SetGridBagConstraint(this.neoUltraTreeCenters, gridBagConstraint4);
            this.neoUltraTreeCenters.HeaderLabel = "";
            this.neoUltraTreeCenters.HeaderLabelVisible = true;
            this.neoUltraTreeCenters.Location = new System.Drawing.Point(0, 0);
            this.neoUltraTreeCenters.MultiSelect = true;
            this.neoUltraTreeCenters.Name = "neoUltraTreeCenters";
            appearance3.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            _override3.SelectedNodeAppearance = appearance3;
            _override3.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTreeCenters.Override = _override3;
            this.ultraGridBagLayoutPanel3.SetPreferredSize(this.neoUltraTreeCenters, new System.Drawing.Size(473, 401));
            this.neoUltraTreeCenters.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTreeCenters.RootNodes")));
            this.neoUltraTreeCenters.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Standard;
            this.neoUltraTreeCenters.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTreeCenters.ShowLabelsInButtons = false;
            this.neoUltraTreeCenters.ShowRootLines = true;
            this.neoUltraTreeCenters.Size = new System.Drawing.Size(493, 421);
            this.neoUltraTreeCenters.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
            this.neoUltraTreeCenters.TabIndex = 2;
            this.neoUltraTreeCenters.ToolBarVisible = true;
            this.neoUltraTreeCenters.findClick += new System.EventHandler(this.neoUltraTreeCenters_findClick);
            this.neoUltraTreeCenters.nodeCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTreeCenters_nodeCheck);
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(521, 60);
            this.neoTitle1.Subtitle = "Permite la asignación masiva de permisos a los usuarios seleccionados";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "Asignación masiva de permisos";
            this.neoTitle1.TitleImage = null;
            // 
            // MassiveUserPrivilegesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(521, 566);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.neoTitle1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MassiveUserPrivilegesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MassiveUserPrivilegesForm";
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).EndInit();
            this.ultraGridBagLayoutPanel2.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel3)).EndInit();
            this.ultraGridBagLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseSearchPanel)).EndInit();
            this.panelSearchPriv.ResumeLayout(false);
            this.panelSearchPriv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClosePanelPriv)).EndInit();
            this.panelSearchCenters.ResumeLayout(false);
            this.panelSearchCenters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClosePanelCenters)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalnoTra.NeoTitle neoTitle1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private ZalnoTra.NeoUltraTree neoUltraTreeUsers;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel2;
        private ZalnoTra.NeoUltraTree neoUltraTreePrivileges;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private ZalnoTra.NeoUltraTree neoUltraTreeCenters;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel3;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.PictureBox btnCloseSearchPanel;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Panel panelSearchPriv;
        private System.Windows.Forms.PictureBox btnClosePanelPriv;
        private System.Windows.Forms.Label lblSearchPriv;
        private System.Windows.Forms.TextBox tbSearchPriv;
        private System.Windows.Forms.Button btnSearchPriv;
        private System.Windows.Forms.Panel panelSearchCenters;
        private System.Windows.Forms.PictureBox btnClosePanelCenters;
        private System.Windows.Forms.Label lblSearchCenters;
        private System.Windows.Forms.TextBox tbCenters;
        private System.Windows.Forms.Button btnSearchCenters;
    }
}
