namespace Neo.forms.orh.competence
{
    partial class CompetenceForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompetenceForm));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBoxFooter = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblModified = new System.Windows.Forms.Label();
            this.ultraGroupBoxHeader = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanelHEADER = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._CompetenceCard_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CompetenceCard_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CompetenceCard_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CompetenceCard_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.saveExcelDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.neoTxtDescription = new ZalnoTra.NeoTextBox();
            this.neoTxtName = new ZalnoTra.NeoTextBox();
            this.neoUltraGridIndicators = new ZalnoTra.NeoUltraGrid();
            this.neoUltraGridDevelopmentLevel = new ZalnoTra.NeoUltraGrid();
            this.neoHTMLEditor1 = new ZalnoTra.NeoHTMLEditor();
            this.neoUltraGridRecommendedActions = new ZalnoTra.NeoUltraGrid();
            this.neoUltraGridDidacticResources = new ZalnoTra.NeoUltraGrid();
            this.neoWebBrowser1 = new ZalnoTra.NeoWebBrowser();
            this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFooter)).BeginInit();
            this.ultraGroupBoxFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeader)).BeginInit();
            this.ultraGroupBoxHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelHEADER)).BeginInit();
            this.ultraGridBagLayoutPanelHEADER.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.neoUltraGridIndicators);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(762, 292);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.neoUltraGridDevelopmentLevel);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(762, 292);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.neoHTMLEditor1);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(762, 292);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.neoUltraGridRecommendedActions);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(762, 292);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.neoUltraGridDidacticResources);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(762, 292);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.neoWebBrowser1);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(762, 292);
            // 
            // ultraGroupBoxFooter
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBoxFooter.Appearance = appearance1;
            appearance2.BackColor = System.Drawing.Color.Ivory;
            this.ultraGroupBoxFooter.ContentAreaAppearance = appearance2;
            this.ultraGroupBoxFooter.Controls.Add(this.lblModified);
            this.ultraGroupBoxFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraGroupBoxFooter.Location = new System.Drawing.Point(0, 484);
            this.ultraGroupBoxFooter.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.ultraGroupBoxFooter.Name = "ultraGroupBoxFooter";
            this.ultraGroupBoxFooter.Size = new System.Drawing.Size(776, 29);
            this.ultraGroupBoxFooter.TabIndex = 4;
            this.ultraGroupBoxFooter.ViewStyle = (Infragistics.Win.Misc.GroupBoxViewStyle)2;
            this.ultraGroupBoxFooter.Visible = false;
            // 
            // lblModified
            // 
            this.lblModified.AutoSize = true;
            this.lblModified.BackColor = System.Drawing.Color.Transparent;
            this.lblModified.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModified.Location = new System.Drawing.Point(14, 6);
            this.lblModified.Name = "lblModified";
            this.lblModified.Size = new System.Drawing.Size(57, 13);
            this.lblModified.TabIndex = 0;
            this.lblModified.Text = "lblModified";
            // 
            // ultraGroupBoxHeader
            // 
            this.ultraGroupBoxHeader.Controls.Add(this.ultraGridBagLayoutPanelHEADER);
            this.ultraGroupBoxHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBoxHeader.Location = new System.Drawing.Point(3, 10);
            this.ultraGroupBoxHeader.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.ultraGroupBoxHeader.Name = "ultraGroupBoxHeader";
            this.ultraGroupBoxHeader.Size = new System.Drawing.Size(770, 114);
            this.ultraGroupBoxHeader.TabIndex = 2;
            this.ultraGroupBoxHeader.Text = "ultraGroupBoxHeader";
            this.ultraGroupBoxHeader.ViewStyle = (Infragistics.Win.Misc.GroupBoxViewStyle)2;
            // 
            // ultraGridBagLayoutPanelHEADER
            // 
            this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtDescription);
            this.ultraGridBagLayoutPanelHEADER.Controls.Add(this.neoTxtName);
            this.ultraGridBagLayoutPanelHEADER.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelHEADER.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelHEADER.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelHEADER.Location = new System.Drawing.Point(2, 19);
            this.ultraGridBagLayoutPanelHEADER.Name = "ultraGridBagLayoutPanelHEADER";
            this.ultraGridBagLayoutPanelHEADER.Size = new System.Drawing.Size(766, 93);
            this.ultraGridBagLayoutPanelHEADER.TabIndex = 0;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl5);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl6);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(5, 137);
            this.ultraTabControl1.Margin = new System.Windows.Forms.Padding(5, 10, 5, 5);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(766, 315);
            this.ultraTabControl1.Style = (Infragistics.Win.UltraWinTabControl.UltraTabControlStyle)4;
            appearance3.BackColor = System.Drawing.Color.White;
            this.ultraTabControl1.TabHeaderAreaAppearance = appearance3;
            this.ultraTabControl1.TabIndex = 1;
            this.ultraTabControl1.TabLayoutStyle = (Infragistics.Win.UltraWinTabs.TabLayoutStyle)6;
            this.ultraTabControl1.TabPageMargins.Bottom = 0;
            this.ultraTabControl1.TabPageMargins.Left = 0;
            this.ultraTabControl1.TabPageMargins.Right = 0;
            this.ultraTabControl1.TabPageMargins.Top = 0;
            ultraTab1.Key = "INDICATORS";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "INDICATORS";
            ultraTab2.Key = "DEVELOPLEVEL";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "DEVELOPLEVEL";
            ultraTab2.Visible = false;
            ultraTab3.Key = "DEVELOPGUIDE";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "DEVELOPGUIDE";
            ultraTab3.Visible = false;
            ultraTab4.Key = "RECOMACTIONS";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "RECOMACTIONS";
            ultraTab5.Key = "DIDACTICMAT";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "DIDACTICMAT";
            ultraTab5.Visible = false;
            ultraTab6.Key = "RECOMACTIONSBROWSER";
            ultraTab6.TabPage = this.ultraTabPageControl6;
            ultraTab6.Text = "RECOMACTIONSBROWSER";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.ultraTabControl1.ViewStyle = (Infragistics.Win.UltraWinTabControl.ViewStyle)4;
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(762, 292);
            // 
            // _CompetenceCard_Toolbars_Dock_Area_Left
            // 
            this._CompetenceCard_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceCard_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceCard_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._CompetenceCard_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceCard_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._CompetenceCard_Toolbars_Dock_Area_Left.Name = "_CompetenceCard_Toolbars_Dock_Area_Left";
            this._CompetenceCard_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 485);
            this._CompetenceCard_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _CompetenceCard_Toolbars_Dock_Area_Right
            // 
            this._CompetenceCard_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceCard_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceCard_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._CompetenceCard_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceCard_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(776, 28);
            this._CompetenceCard_Toolbars_Dock_Area_Right.Name = "_CompetenceCard_Toolbars_Dock_Area_Right";
            this._CompetenceCard_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 485);
            this._CompetenceCard_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _CompetenceCard_Toolbars_Dock_Area_Top
            // 
            this._CompetenceCard_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceCard_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceCard_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._CompetenceCard_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceCard_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._CompetenceCard_Toolbars_Dock_Area_Top.Name = "_CompetenceCard_Toolbars_Dock_Area_Top";
            this._CompetenceCard_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(776, 28);
            this._CompetenceCard_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _CompetenceCard_Toolbars_Dock_Area_Bottom
            // 
            this._CompetenceCard_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceCard_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceCard_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._CompetenceCard_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceCard_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 513);
            this._CompetenceCard_Toolbars_Dock_Area_Bottom.Name = "_CompetenceCard_Toolbars_Dock_Area_Bottom";
            this._CompetenceCard_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(776, 0);
            this._CompetenceCard_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // saveExcelDialog
            // 
            this.saveExcelDialog.DefaultExt = "xls";
            this.saveExcelDialog.Filter = "lblArchivosExcel(*.xls) | xls";
            this.saveExcelDialog.SupportMultiDottedExtensions = true;
            this.saveExcelDialog.Title = "lblExportarAExcel";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.ultraGroupBoxHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ultraTabControl1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 28);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(776, 456);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // neoTxtDescription
            // 
            this.neoTxtDescription.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtDescription.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint1.Insets.Bottom = 10;
            gridBagConstraint1.Insets.Left = 10;
            gridBagConstraint1.Insets.Right = 10;
            gridBagConstraint1.Insets.Top = 3;
            gridBagConstraint1.OriginX = 0;
            gridBagConstraint1.OriginY = 1;
            gridBagConstraint1.SpanX = 4;
            this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtDescription, gridBagConstraint1);
            this.neoTxtDescription.HorizontalMultilineLayout = true;
            this.neoTxtDescription.Label = "lblDescription";
            this.neoTxtDescription.LabelWidth = 81;
            this.neoTxtDescription.Location = new System.Drawing.Point(10, 40);
            this.neoTxtDescription.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtDescription.MaxLength = 32767;
            this.neoTxtDescription.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtDescription.Multiline = true;
            this.neoTxtDescription.Name = "neoTxtDescription";
            this.neoTxtDescription.PasswordBox = false;
            this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtDescription, new System.Drawing.Size(694, 40));
            this.neoTxtDescription.ReadOnly = false;
            this.neoTxtDescription.Size = new System.Drawing.Size(746, 43);
            this.neoTxtDescription.TabIndex = 2;
            this.neoTxtDescription.KeyDowned += new System.Windows.Forms.KeyEventHandler(this.neoTxtDescription_KeyDowned);
            this.neoTxtDescription.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.neoTxtDescription_KeyPressed);
            this.neoTxtDescription.Changed += new System.EventHandler(this.headerInfo_Modified);
            // 
            // neoTxtName
            // 
            this.neoTxtName.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtName.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint2.Insets.Bottom = 3;
            gridBagConstraint2.Insets.Left = 10;
            gridBagConstraint2.Insets.Right = 10;
            gridBagConstraint2.Insets.Top = 10;
            gridBagConstraint2.OriginX = 0;
            gridBagConstraint2.OriginY = 0;
            this.ultraGridBagLayoutPanelHEADER.SetGridBagConstraint(this.neoTxtName, gridBagConstraint2);
            this.neoTxtName.HorizontalMultilineLayout = true;
            this.neoTxtName.Label = "lblName";
            this.neoTxtName.LabelWidth = 81;
            this.neoTxtName.Location = new System.Drawing.Point(10, 10);
            this.neoTxtName.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtName.MaxLength = 32767;
            this.neoTxtName.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtName.Multiline = false;
            this.neoTxtName.Name = "neoTxtName";
            this.neoTxtName.PasswordBox = false;
            this.ultraGridBagLayoutPanelHEADER.SetPreferredSize(this.neoTxtName, new System.Drawing.Size(694, 23));
            this.neoTxtName.ReadOnly = false;
            this.neoTxtName.Size = new System.Drawing.Size(746, 23);
            this.neoTxtName.TabIndex = 0;
            this.neoTxtName.KeyDowned += new System.Windows.Forms.KeyEventHandler(this.neoTxtName_KeyDowned);
            this.neoTxtName.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.neoTxtName_KeyPressed);
            this.neoTxtName.Changed += new System.EventHandler(this.headerInfo_Modified);
            // 
            // neoUltraGridIndicators
            // 
            this.neoUltraGridIndicators.AllowUpdate = true;
            this.neoUltraGridIndicators.AutoResizeColumns = true;
            this.neoUltraGridIndicators.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridIndicators.ButtonAddVisible = true;
            this.neoUltraGridIndicators.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridIndicators.ButtonDeleteVisible = true;
            this.neoUltraGridIndicators.ButtonExcelExportVisible = true;
            this.neoUltraGridIndicators.ButtonRefreshVisible = false;
            this.neoUltraGridIndicators.ButtonUndoVisible = false;
            this.neoUltraGridIndicators.ButtonViewText = "Editar";
            this.neoUltraGridIndicators.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridIndicators.ButtonViewVisible = false;
            this.neoUltraGridIndicators.columnChooserDisplayOrder = (Infragistics.Win.UltraWinGrid.ColumnDisplayOrder)0;
            this.neoUltraGridIndicators.ColumnWidths = null;
            this.neoUltraGridIndicators.DataSource = null;
            this.neoUltraGridIndicators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridIndicators.FooterVisible = true;
            this.neoUltraGridIndicators.GroupByBoxHidden = true;
            this.neoUltraGridIndicators.HeaderLabel = "lblHeader";
            this.neoUltraGridIndicators.HeaderLabelVisible = false;
            this.neoUltraGridIndicators.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridIndicators.Name = "neoUltraGridIndicators";
            this.neoUltraGridIndicators.Size = new System.Drawing.Size(762, 292);
            this.neoUltraGridIndicators.TabIndex = 0;
            this.neoUltraGridIndicators.ToolBarVisible = true;
            this.neoUltraGridIndicators.UsePercentualWidths = true;
            this.neoUltraGridIndicators.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridIndicators_beforeCellUpdateEvent);
            this.neoUltraGridIndicators.exportToExcelEvent += new System.EventHandler(this.btnExportIndicators_Click);
            this.neoUltraGridIndicators.addEvent += new System.EventHandler(this.btnAddIndicators_Click);
            this.neoUltraGridIndicators.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridIndicators_afterCellUpdateEvent);
            this.neoUltraGridIndicators.deleteEvent += new System.EventHandler(this.btnDeleteIndicators_Click);
            // 
            // neoUltraGridDevelopmentLevel
            // 
            this.neoUltraGridDevelopmentLevel.AllowUpdate = true;
            this.neoUltraGridDevelopmentLevel.AutoResizeColumns = true;
            this.neoUltraGridDevelopmentLevel.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridDevelopmentLevel.ButtonAddVisible = true;
            this.neoUltraGridDevelopmentLevel.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridDevelopmentLevel.ButtonDeleteVisible = true;
            this.neoUltraGridDevelopmentLevel.ButtonExcelExportVisible = true;
            this.neoUltraGridDevelopmentLevel.ButtonRefreshVisible = false;
            this.neoUltraGridDevelopmentLevel.ButtonUndoVisible = false;
            this.neoUltraGridDevelopmentLevel.ButtonViewText = "Editar";
            this.neoUltraGridDevelopmentLevel.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridDevelopmentLevel.ButtonViewVisible = false;
            this.neoUltraGridDevelopmentLevel.columnChooserDisplayOrder = (Infragistics.Win.UltraWinGrid.ColumnDisplayOrder)0;
            this.neoUltraGridDevelopmentLevel.ColumnWidths = null;
            this.neoUltraGridDevelopmentLevel.DataSource = null;
            this.neoUltraGridDevelopmentLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridDevelopmentLevel.FooterVisible = true;
            this.neoUltraGridDevelopmentLevel.GroupByBoxHidden = true;
            this.neoUltraGridDevelopmentLevel.HeaderLabel = "lblHeader";
            this.neoUltraGridDevelopmentLevel.HeaderLabelVisible = false;
            this.neoUltraGridDevelopmentLevel.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridDevelopmentLevel.Name = "neoUltraGridDevelopmentLevel";
            this.neoUltraGridDevelopmentLevel.Size = new System.Drawing.Size(762, 292);
            this.neoUltraGridDevelopmentLevel.TabIndex = 0;
            this.neoUltraGridDevelopmentLevel.ToolBarVisible = true;
            this.neoUltraGridDevelopmentLevel.UsePercentualWidths = true;
            this.neoUltraGridDevelopmentLevel.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridDevelopmentLevel_beforeCellUpdateEvent);
            this.neoUltraGridDevelopmentLevel.exportToExcelEvent += new System.EventHandler(this.btnExportDevelopLevels_Click);
            this.neoUltraGridDevelopmentLevel.addEvent += new System.EventHandler(this.btnAddDevelopLevel_Click);
            this.neoUltraGridDevelopmentLevel.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridDevelopmentLevel_afterCellUpdateEvent);
            this.neoUltraGridDevelopmentLevel.deleteEvent += new System.EventHandler(this.btnDeleteDevelopLevel_Click);
            // 
            // neoHTMLEditor1
            // 
            this.neoHTMLEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoHTMLEditor1.HtmlContent = "";
            this.neoHTMLEditor1.Location = new System.Drawing.Point(0, 0);
            this.neoHTMLEditor1.Name = "neoHTMLEditor1";
            this.neoHTMLEditor1.Size = new System.Drawing.Size(762, 292);
            this.neoHTMLEditor1.TabIndex = 0;
            // 
            // neoUltraGridRecommendedActions
            // 
            this.neoUltraGridRecommendedActions.AllowUpdate = true;
            this.neoUltraGridRecommendedActions.AutoResizeColumns = true;
            this.neoUltraGridRecommendedActions.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridRecommendedActions.ButtonAddVisible = true;
            this.neoUltraGridRecommendedActions.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridRecommendedActions.ButtonDeleteVisible = true;
            this.neoUltraGridRecommendedActions.ButtonExcelExportVisible = true;
            this.neoUltraGridRecommendedActions.ButtonRefreshVisible = false;
            this.neoUltraGridRecommendedActions.ButtonUndoVisible = false;
            this.neoUltraGridRecommendedActions.ButtonViewText = "Editar";
            this.neoUltraGridRecommendedActions.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridRecommendedActions.ButtonViewVisible = true;
            this.neoUltraGridRecommendedActions.columnChooserDisplayOrder = (Infragistics.Win.UltraWinGrid.ColumnDisplayOrder)0;
            this.neoUltraGridRecommendedActions.ColumnWidths = null;
            this.neoUltraGridRecommendedActions.DataSource = null;
            this.neoUltraGridRecommendedActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridRecommendedActions.FooterVisible = true;
            this.neoUltraGridRecommendedActions.GroupByBoxHidden = true;
            this.neoUltraGridRecommendedActions.HeaderLabel = "lblHeader";
            this.neoUltraGridRecommendedActions.HeaderLabelVisible = false;
            this.neoUltraGridRecommendedActions.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridRecommendedActions.Name = "neoUltraGridRecommendedActions";
            this.neoUltraGridRecommendedActions.Size = new System.Drawing.Size(762, 292);
            this.neoUltraGridRecommendedActions.TabIndex = 0;
            this.neoUltraGridRecommendedActions.ToolBarVisible = true;
            this.neoUltraGridRecommendedActions.UsePercentualWidths = true;
            this.neoUltraGridRecommendedActions.exportToExcelEvent += new System.EventHandler(this.btnExportRecommendedActions_Click);
            // 
            // neoUltraGridDidacticResources
            // 
            this.neoUltraGridDidacticResources.AllowUpdate = true;
            this.neoUltraGridDidacticResources.AutoResizeColumns = true;
            this.neoUltraGridDidacticResources.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridDidacticResources.ButtonAddVisible = true;
            this.neoUltraGridDidacticResources.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridDidacticResources.ButtonDeleteVisible = true;
            this.neoUltraGridDidacticResources.ButtonExcelExportVisible = true;
            this.neoUltraGridDidacticResources.ButtonRefreshVisible = false;
            this.neoUltraGridDidacticResources.ButtonUndoVisible = false;
            this.neoUltraGridDidacticResources.ButtonViewText = "Editar";
            this.neoUltraGridDidacticResources.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridDidacticResources.ButtonViewVisible = true;
            this.neoUltraGridDidacticResources.columnChooserDisplayOrder = (Infragistics.Win.UltraWinGrid.ColumnDisplayOrder)0;
            this.neoUltraGridDidacticResources.ColumnWidths = null;
            this.neoUltraGridDidacticResources.DataSource = null;
            this.neoUltraGridDidacticResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridDidacticResources.FooterVisible = true;
            this.neoUltraGridDidacticResources.GroupByBoxHidden = true;
            this.neoUltraGridDidacticResources.HeaderLabel = "lblHeader";
            this.neoUltraGridDidacticResources.HeaderLabelVisible = false;
            this.neoUltraGridDidacticResources.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridDidacticResources.Name = "neoUltraGridDidacticResources";
            this.neoUltraGridDidacticResources.Size = new System.Drawing.Size(762, 292);
            this.neoUltraGridDidacticResources.TabIndex = 0;
            this.neoUltraGridDidacticResources.ToolBarVisible = true;
            this.neoUltraGridDidacticResources.UsePercentualWidths = true;
            this.neoUltraGridDidacticResources.exportToExcelEvent += new System.EventHandler(this.btnExportDidacticResources_Click);
            // 
            // neoWebBrowser1
            // 
            this.neoWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoWebBrowser1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neoWebBrowser1.Location = new System.Drawing.Point(0, 0);
            this.neoWebBrowser1.Name = "neoWebBrowser1";
            this.neoWebBrowser1.ShowToolBar = false;
            this.neoWebBrowser1.Size = new System.Drawing.Size(762, 292);
            this.neoWebBrowser1.TabIndex = 0;
            // 
            // ultraToolbarsManager
            // 
            this.ultraToolbarsManager.DesignerFlags = 1;
            this.ultraToolbarsManager.DockWithinContainer = this;
            this.ultraToolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager.LockToolbars = true;
            this.ultraToolbarsManager.RuntimeCustomizationOptions = (Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions)0;
            this.ultraToolbarsManager.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager.Style = (Infragistics.Win.UltraWinToolbars.ToolbarStyle)2;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance11.Image = resources.GetObject("appearance11.Image");
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance11;
            buttonTool3.SharedProps.Caption = "btnSave";
            buttonTool3.SharedProps.DisplayStyle = (Infragistics.Win.UltraWinToolbars.ToolDisplayStyle)4;
            appearance14.Image = resources.GetObject("appearance14.Image");
            buttonTool4.SharedProps.AppearancesLarge.Appearance = appearance14;
            appearance15.Image = resources.GetObject("appearance15.Image");
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance15;
            buttonTool4.SharedProps.Caption = "btnRefresh";
            buttonTool4.SharedProps.DisplayStyle = (Infragistics.Win.UltraWinToolbars.ToolDisplayStyle)4;
            this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
            this.ultraToolbarsManager.Visible = false;
            this.ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
            // 
            // CompetenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(776, 513);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.ultraGroupBoxFooter);
            this.Controls.Add(this._CompetenceCard_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._CompetenceCard_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._CompetenceCard_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._CompetenceCard_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CompetenceForm";
            this.Text = "CompetenceForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CompetenceForm_FormClosing);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.ultraTabPageControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFooter)).EndInit();
            this.ultraGroupBoxFooter.ResumeLayout(false);
            this.ultraGroupBoxFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeader)).EndInit();
            this.ultraGroupBoxHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelHEADER)).EndInit();
            this.ultraGridBagLayoutPanelHEADER.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceCard_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceCard_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceCard_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompetenceCard_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private ZalnoTra.NeoUltraGrid neoUltraGridIndicators;
        private ZalnoTra.NeoUltraGrid neoUltraGridDevelopmentLevel;
        private ZalnoTra.NeoUltraGrid neoUltraGridRecommendedActions;
        private ZalnoTra.NeoUltraGrid neoUltraGridDidacticResources;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeader;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelHEADER;
        private ZalnoTra.NeoTextBox neoTxtDescription;
        private ZalnoTra.NeoTextBox neoTxtName;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxFooter;
        private System.Windows.Forms.Label lblModified;
        private System.Windows.Forms.SaveFileDialog saveExcelDialog;
        private ZalnoTra.NeoHTMLEditor neoHTMLEditor1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private ZalnoTra.NeoWebBrowser neoWebBrowser1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
