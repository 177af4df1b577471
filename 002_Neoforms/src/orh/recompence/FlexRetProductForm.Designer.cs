namespace Neo.forms.orh.recompence
{
    partial class FlexRetProductForm
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint6 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint7 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint8 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint9 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint10 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint11 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint12 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint13 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint14 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint15 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint16 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinToolbars.UltraToolbar UltraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanelDescription = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.tbHRRemarks = new ZalnoTra.NeoTextBox();
            this.lblHRRemarks = new System.Windows.Forms.Label();
            this.tbDescription = new ZalnoTra.NeoTextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel1 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.neoUltraGridFiles = new ZalnoTra.NeoUltraGrid();
            this.lblFiles = new System.Windows.Forms.Label();
            this.tbInstructions = new ZalnoTra.NeoTextBox();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel2 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.tbRemarks = new ZalnoTra.NeoTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.ultraGridBagLayoutPanelMAIN = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraGroupBoxHeader = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanelHeader = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.listBoxProductPeriodicity = new ZalnoTra.NeoListBox();
            this.listBoxProductType = new ZalnoTra.NeoListBox();
            this.tbProductName = new ZalnoTra.NeoTextBox();
            this.tbProductCode = new ZalnoTra.NeoTextBox();
            this._FlexRetProductForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FlexRetProductForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FlexRetProductForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FlexRetProductForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelDescription)).BeginInit();
            this.ultraGridBagLayoutPanelDescription.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).BeginInit();
            this.ultraGridBagLayoutPanel1.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).BeginInit();
            this.ultraGridBagLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelMAIN)).BeginInit();
            this.ultraGridBagLayoutPanelMAIN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
            this.ultraTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeader)).BeginInit();
            this.ultraGroupBoxHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelHeader)).BeginInit();
            this.ultraGridBagLayoutPanelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGridBagLayoutPanelDescription);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(799, 382);
            // 
            // ultraGridBagLayoutPanelDescription
            // 
            this.ultraGridBagLayoutPanelDescription.Controls.Add(this.tbHRRemarks);
            this.ultraGridBagLayoutPanelDescription.Controls.Add(this.lblHRRemarks);
            this.ultraGridBagLayoutPanelDescription.Controls.Add(this.tbDescription);
            this.ultraGridBagLayoutPanelDescription.Controls.Add(this.lblDescription);
            this.ultraGridBagLayoutPanelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelDescription.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelDescription.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelDescription.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanelDescription.Name = "ultraGridBagLayoutPanelDescription";
            this.ultraGridBagLayoutPanelDescription.Size = new System.Drawing.Size(799, 382);
            this.ultraGridBagLayoutPanelDescription.TabIndex = 0;
            // 
            // tbHRRemarks
            // 
            this.tbHRRemarks.BackColor = System.Drawing.Color.Transparent;
            this.tbHRRemarks.ContentColor = System.Drawing.Color.White;
            this.tbHRRemarks.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint1.Insets.Bottom = 10;
            gridBagConstraint1.Insets.Left = 10;
            gridBagConstraint1.Insets.Right = 10;
            gridBagConstraint1.OriginX = 0;
            gridBagConstraint1.OriginY = 3;
            this.ultraGridBagLayoutPanelDescription.SetGridBagConstraint(this.tbHRRemarks, gridBagConstraint1);
            this.tbHRRemarks.HorizontalMultilineLayout = true;
            this.tbHRRemarks.IsRequired = false;
            this.tbHRRemarks.Label = "lblUndefined";
            this.tbHRRemarks.LabelWidth = 0;
            this.tbHRRemarks.Location = new System.Drawing.Point(10, 224);
            this.tbHRRemarks.Margin = new System.Windows.Forms.Padding(0);
            this.tbHRRemarks.MaxLength = 32767;
            this.tbHRRemarks.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbHRRemarks.Multiline = true;
            this.tbHRRemarks.Name = "tbHRRemarks";
            this.tbHRRemarks.PasswordBox = false;
            this.ultraGridBagLayoutPanelDescription.SetPreferredSize(this.tbHRRemarks, new System.Drawing.Size(246, 150));
            this.tbHRRemarks.ReadOnly = false;
            this.tbHRRemarks.Size = new System.Drawing.Size(779, 148);
            this.tbHRRemarks.TabIndex = 3;
            // 
            // lblHRRemarks
            // 
            this.lblHRRemarks.AutoSize = true;
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint2.Insets.Bottom = 5;
            gridBagConstraint2.Insets.Left = 10;
            gridBagConstraint2.Insets.Right = 10;
            gridBagConstraint2.Insets.Top = 20;
            gridBagConstraint2.OriginX = 0;
            gridBagConstraint2.OriginY = 2;
            this.ultraGridBagLayoutPanelDescription.SetGridBagConstraint(this.lblHRRemarks, gridBagConstraint2);
            this.lblHRRemarks.Location = new System.Drawing.Point(10, 206);
            this.lblHRRemarks.Name = "lblHRRemarks";
            this.ultraGridBagLayoutPanelDescription.SetPreferredSize(this.lblHRRemarks, new System.Drawing.Size(35, 13));
            this.lblHRRemarks.Size = new System.Drawing.Size(72, 13);
            this.lblHRRemarks.TabIndex = 2;
            this.lblHRRemarks.Text = "lblHRRemarks";
            // 
            // tbDescription
            // 
            this.tbDescription.BackColor = System.Drawing.Color.Transparent;
            this.tbDescription.ContentColor = System.Drawing.Color.White;
            this.tbDescription.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint3.Insets.Bottom = 10;
            gridBagConstraint3.Insets.Left = 10;
            gridBagConstraint3.Insets.Right = 10;
            gridBagConstraint3.OriginX = 0;
            gridBagConstraint3.OriginY = 1;
            this.ultraGridBagLayoutPanelDescription.SetGridBagConstraint(this.tbDescription, gridBagConstraint3);
            this.tbDescription.HorizontalMultilineLayout = true;
            this.tbDescription.IsRequired = false;
            this.tbDescription.Label = "lblUndefined";
            this.tbDescription.LabelWidth = 0;
            this.tbDescription.Location = new System.Drawing.Point(10, 28);
            this.tbDescription.Margin = new System.Windows.Forms.Padding(0);
            this.tbDescription.MaxLength = 32767;
            this.tbDescription.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.PasswordBox = false;
            this.ultraGridBagLayoutPanelDescription.SetPreferredSize(this.tbDescription, new System.Drawing.Size(246, 150));
            this.tbDescription.ReadOnly = false;
            this.tbDescription.Size = new System.Drawing.Size(779, 148);
            this.tbDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint4.Insets.Bottom = 5;
            gridBagConstraint4.Insets.Left = 10;
            gridBagConstraint4.Insets.Right = 10;
            gridBagConstraint4.Insets.Top = 10;
            gridBagConstraint4.OriginX = 0;
            gridBagConstraint4.OriginY = 0;
            this.ultraGridBagLayoutPanelDescription.SetGridBagConstraint(this.lblDescription, gridBagConstraint4);
            this.lblDescription.Location = new System.Drawing.Point(10, 10);
            this.lblDescription.Name = "lblDescription";
            this.ultraGridBagLayoutPanelDescription.SetPreferredSize(this.lblDescription, new System.Drawing.Size(35, 13));
            this.lblDescription.Size = new System.Drawing.Size(70, 13);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "lblDescription";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGridBagLayoutPanel1);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(799, 382);
            // 
            // ultraGridBagLayoutPanel1
            // 
            this.ultraGridBagLayoutPanel1.Controls.Add(this.neoUltraGridFiles);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.lblFiles);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.tbInstructions);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.lblInstructions);
            this.ultraGridBagLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel1.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel1.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel1.Name = "ultraGridBagLayoutPanel1";
            this.ultraGridBagLayoutPanel1.Size = new System.Drawing.Size(799, 382);
            this.ultraGridBagLayoutPanel1.TabIndex = 0;
            // 
            // neoUltraGridFiles
            // 
            this.neoUltraGridFiles.AllowUpdate = true;
            this.neoUltraGridFiles.AutoResizeColumns = true;
            this.neoUltraGridFiles.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridFiles.ButtonAddVisible = true;
            this.neoUltraGridFiles.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridFiles.ButtonDeleteVisible = true;
            this.neoUltraGridFiles.ButtonExcelExportVisible = false;
            this.neoUltraGridFiles.ButtonRefreshVisible = false;
            this.neoUltraGridFiles.ButtonRightText = "A cliente";
            this.neoUltraGridFiles.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridFiles.ButtonRightVisible = false;
            this.neoUltraGridFiles.ButtonSendVisible = false;
            this.neoUltraGridFiles.ButtonUndoVisible = false;
            this.neoUltraGridFiles.ButtonViewText = "Editar";
            this.neoUltraGridFiles.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridFiles.ButtonViewVisible = true;
            this.neoUltraGridFiles.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridFiles.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridFiles.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridFiles.ColumnWidths = null;
            this.neoUltraGridFiles.DataSource = null;
            this.neoUltraGridFiles.FooterVisible = true;
            gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint5.Insets.Bottom = 10;
            gridBagConstraint5.Insets.Left = 10;
            gridBagConstraint5.Insets.Right = 10;
            gridBagConstraint5.OriginX = 0;
            gridBagConstraint5.OriginY = 3;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.neoUltraGridFiles, gridBagConstraint5);
            this.neoUltraGridFiles.GroupByBoxHidden = true;
            this.neoUltraGridFiles.HeaderLabel = "";
            this.neoUltraGridFiles.HeaderLabelVisible = true;
            this.neoUltraGridFiles.Location = new System.Drawing.Point(10, 224);
            this.neoUltraGridFiles.Name = "neoUltraGridFiles";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.neoUltraGridFiles, new System.Drawing.Size(617, 150));
            this.neoUltraGridFiles.Size = new System.Drawing.Size(779, 148);
            this.neoUltraGridFiles.TabIndex = 3;
            this.neoUltraGridFiles.ToolbarHeight = 22;
            this.neoUltraGridFiles.ToolBarVisible = true;
            this.neoUltraGridFiles.UsePercentualWidths = true;
            // 
            // lblFiles
            // 
            this.lblFiles.AutoSize = true;
            gridBagConstraint6.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint6.Insets.Bottom = 5;
            gridBagConstraint6.Insets.Left = 10;
            gridBagConstraint6.Insets.Right = 10;
            gridBagConstraint6.Insets.Top = 20;
            gridBagConstraint6.OriginX = 0;
            gridBagConstraint6.OriginY = 2;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.lblFiles, gridBagConstraint6);
            this.lblFiles.Location = new System.Drawing.Point(10, 207);
            this.lblFiles.Name = "lblFiles";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.lblFiles, new System.Drawing.Size(35, 13));
            this.lblFiles.Size = new System.Drawing.Size(38, 13);
            this.lblFiles.TabIndex = 2;
            this.lblFiles.Text = "lblFiles";
            // 
            // tbInstructions
            // 
            this.tbInstructions.BackColor = System.Drawing.Color.Transparent;
            this.tbInstructions.ContentColor = System.Drawing.Color.White;
            this.tbInstructions.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint7.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint7.Insets.Bottom = 10;
            gridBagConstraint7.Insets.Left = 10;
            gridBagConstraint7.Insets.Right = 10;
            gridBagConstraint7.OriginX = 0;
            gridBagConstraint7.OriginY = 1;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.tbInstructions, gridBagConstraint7);
            this.tbInstructions.HorizontalMultilineLayout = true;
            this.tbInstructions.IsRequired = false;
            this.tbInstructions.Label = "lblUndefined";
            this.tbInstructions.LabelWidth = 0;
            this.tbInstructions.Location = new System.Drawing.Point(10, 28);
            this.tbInstructions.Margin = new System.Windows.Forms.Padding(0);
            this.tbInstructions.MaxLength = 32767;
            this.tbInstructions.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbInstructions.Multiline = true;
            this.tbInstructions.Name = "tbInstructions";
            this.tbInstructions.PasswordBox = false;
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.tbInstructions, new System.Drawing.Size(246, 150));
            this.tbInstructions.ReadOnly = false;
            this.tbInstructions.Size = new System.Drawing.Size(779, 149);
            this.tbInstructions.TabIndex = 1;
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            gridBagConstraint8.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint8.Insets.Bottom = 5;
            gridBagConstraint8.Insets.Left = 10;
            gridBagConstraint8.Insets.Right = 10;
            gridBagConstraint8.Insets.Top = 10;
            gridBagConstraint8.OriginX = 0;
            gridBagConstraint8.OriginY = 0;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.lblInstructions, gridBagConstraint8);
            this.lblInstructions.Location = new System.Drawing.Point(10, 10);
            this.lblInstructions.Name = "lblInstructions";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.lblInstructions, new System.Drawing.Size(35, 13));
            this.lblInstructions.Size = new System.Drawing.Size(74, 13);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "lblInstructions";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraGridBagLayoutPanel2);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(799, 382);
            // 
            // ultraGridBagLayoutPanel2
            // 
            this.ultraGridBagLayoutPanel2.Controls.Add(this.tbRemarks);
            this.ultraGridBagLayoutPanel2.Controls.Add(this.lblRemarks);
            this.ultraGridBagLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel2.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel2.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel2.Name = "ultraGridBagLayoutPanel2";
            this.ultraGridBagLayoutPanel2.Size = new System.Drawing.Size(799, 382);
            this.ultraGridBagLayoutPanel2.TabIndex = 0;
            // 
            // tbRemarks
            // 
            this.tbRemarks.BackColor = System.Drawing.Color.Transparent;
            this.tbRemarks.ContentColor = System.Drawing.Color.White;
            this.tbRemarks.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint9.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint9.Insets.Bottom = 10;
            gridBagConstraint9.Insets.Left = 10;
            gridBagConstraint9.Insets.Right = 10;
            gridBagConstraint9.OriginX = 0;
            gridBagConstraint9.OriginY = 1;
            this.ultraGridBagLayoutPanel2.SetGridBagConstraint(this.tbRemarks, gridBagConstraint9);
            this.tbRemarks.HorizontalMultilineLayout = true;
            this.tbRemarks.IsRequired = false;
            this.tbRemarks.Label = "lblUndefined";
            this.tbRemarks.LabelWidth = 0;
            this.tbRemarks.Location = new System.Drawing.Point(10, 27);
            this.tbRemarks.Margin = new System.Windows.Forms.Padding(0);
            this.tbRemarks.MaxLength = 32767;
            this.tbRemarks.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbRemarks.Multiline = true;
            this.tbRemarks.Name = "tbRemarks";
            this.tbRemarks.PasswordBox = false;
            this.ultraGridBagLayoutPanel2.SetPreferredSize(this.tbRemarks, new System.Drawing.Size(246, 400));
            this.tbRemarks.ReadOnly = false;
            this.tbRemarks.Size = new System.Drawing.Size(779, 345);
            this.tbRemarks.TabIndex = 1;
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            gridBagConstraint10.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint10.Insets.Bottom = 5;
            gridBagConstraint10.Insets.Left = 10;
            gridBagConstraint10.Insets.Right = 10;
            gridBagConstraint10.Insets.Top = 10;
            gridBagConstraint10.OriginX = 0;
            gridBagConstraint10.OriginY = 0;
            this.ultraGridBagLayoutPanel2.SetGridBagConstraint(this.lblRemarks, gridBagConstraint10);
            this.lblRemarks.Location = new System.Drawing.Point(10, 10);
            this.lblRemarks.Name = "lblRemarks";
            this.ultraGridBagLayoutPanel2.SetPreferredSize(this.lblRemarks, new System.Drawing.Size(35, 13));
            this.lblRemarks.Size = new System.Drawing.Size(58, 13);
            this.lblRemarks.TabIndex = 0;
            this.lblRemarks.Text = "lblRemarks";
            // 
            // ultraGridBagLayoutPanelMAIN
            // 
            this.ultraGridBagLayoutPanelMAIN.BackColor = System.Drawing.Color.White;
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.ultraTabControl);
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.ultraGroupBoxHeader);
            this.ultraGridBagLayoutPanelMAIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelMAIN.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelMAIN.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelMAIN.Location = new System.Drawing.Point(0, 28);
            this.ultraGridBagLayoutPanelMAIN.Name = "ultraGridBagLayoutPanelMAIN";
            this.ultraGridBagLayoutPanelMAIN.Size = new System.Drawing.Size(823, 546);
            this.ultraGridBagLayoutPanelMAIN.TabIndex = 0;
            // 
            // ultraTabControl
            // 
            this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControl3);
            gridBagConstraint11.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint11.Insets.Bottom = 10;
            gridBagConstraint11.Insets.Left = 10;
            gridBagConstraint11.Insets.Right = 10;
            gridBagConstraint11.Insets.Top = 10;
            gridBagConstraint11.OriginX = 0;
            gridBagConstraint11.OriginY = 1;
            this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.ultraTabControl, gridBagConstraint11);
            this.ultraTabControl.Location = new System.Drawing.Point(10, 131);
            this.ultraTabControl.Name = "ultraTabControl";
            this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.ultraTabControl, new System.Drawing.Size(600, 400));
            this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl.Size = new System.Drawing.Size(803, 405);
            this.ultraTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio;
            appearance1.BackColor = System.Drawing.Color.White;
            this.ultraTabControl.TabHeaderAreaAppearance = appearance1;
            this.ultraTabControl.TabIndex = 1;
            this.ultraTabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowSizeToFit;
            UltraTab1.Key = "DESCRIPTION";
            UltraTab1.TabPage = this.ultraTabPageControl1;
            UltraTab1.Text = "DESCRIPTION";
            UltraTab2.Key = "PROCESS";
            UltraTab2.TabPage = this.ultraTabPageControl2;
            UltraTab2.Text = "PROCESS";
            UltraTab3.Key = "REMARKS";
            UltraTab3.TabPage = this.ultraTabPageControl3;
            UltraTab3.Text = "REMARKS";
            this.ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            UltraTab1,
            UltraTab2,
            UltraTab3});
            this.ultraTabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(799, 382);
            // 
            // ultraGroupBoxHeader
            // 
            this.ultraGroupBoxHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBoxHeader.Controls.Add(this.ultraGridBagLayoutPanelHeader);
            gridBagConstraint12.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint12.Insets.Bottom = 10;
            gridBagConstraint12.Insets.Left = 10;
            gridBagConstraint12.Insets.Right = 10;
            gridBagConstraint12.Insets.Top = 10;
            gridBagConstraint12.OriginX = 0;
            gridBagConstraint12.OriginY = 0;
            this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.ultraGroupBoxHeader, gridBagConstraint12);
            this.ultraGroupBoxHeader.Location = new System.Drawing.Point(10, 10);
            this.ultraGroupBoxHeader.MaximumSize = new System.Drawing.Size(3000, 100);
            this.ultraGroupBoxHeader.MinimumSize = new System.Drawing.Size(0, 100);
            this.ultraGroupBoxHeader.Name = "ultraGroupBoxHeader";
            this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.ultraGroupBoxHeader, new System.Drawing.Size(200, 100));
            this.ultraGroupBoxHeader.Size = new System.Drawing.Size(803, 100);
            this.ultraGroupBoxHeader.TabIndex = 0;
            this.ultraGroupBoxHeader.Text = "ultraGroupBoxHeader";
            this.ultraGroupBoxHeader.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ultraGridBagLayoutPanelHeader
            // 
            this.ultraGridBagLayoutPanelHeader.Controls.Add(this.listBoxProductPeriodicity);
            this.ultraGridBagLayoutPanelHeader.Controls.Add(this.listBoxProductType);
            this.ultraGridBagLayoutPanelHeader.Controls.Add(this.tbProductName);
            this.ultraGridBagLayoutPanelHeader.Controls.Add(this.tbProductCode);
            this.ultraGridBagLayoutPanelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelHeader.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelHeader.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelHeader.Location = new System.Drawing.Point(2, 19);
            this.ultraGridBagLayoutPanelHeader.Name = "ultraGridBagLayoutPanelHeader";
            this.ultraGridBagLayoutPanelHeader.Size = new System.Drawing.Size(799, 79);
            this.ultraGridBagLayoutPanelHeader.TabIndex = 0;
            // 
            // listBoxProductPeriodicity
            // 
            this.listBoxProductPeriodicity.BackColor = System.Drawing.Color.Transparent;
            this.listBoxProductPeriodicity.BackColorDisabled = System.Drawing.Color.Empty;
            this.listBoxProductPeriodicity.ContentColor = System.Drawing.Color.Empty;
            this.listBoxProductPeriodicity.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint13.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint13.Insets.Bottom = 10;
            gridBagConstraint13.Insets.Left = 10;
            gridBagConstraint13.Insets.Right = 10;
            gridBagConstraint13.OriginX = 2;
            gridBagConstraint13.OriginY = 1;
            this.ultraGridBagLayoutPanelHeader.SetGridBagConstraint(this.listBoxProductPeriodicity, gridBagConstraint13);
            this.listBoxProductPeriodicity.Label = "listBoxProductPeriodicity";
            this.listBoxProductPeriodicity.LabelWidth = 94;
            this.listBoxProductPeriodicity.Location = new System.Drawing.Point(582, 44);
            this.listBoxProductPeriodicity.Margin = new System.Windows.Forms.Padding(0);
            this.listBoxProductPeriodicity.MinimumSize = new System.Drawing.Size(0, 23);
            this.listBoxProductPeriodicity.Name = "listBoxProductPeriodicity";
            this.ultraGridBagLayoutPanelHeader.SetPreferredSize(this.listBoxProductPeriodicity, new System.Drawing.Size(174, 23));
            this.listBoxProductPeriodicity.ReadOnly = false;
            this.listBoxProductPeriodicity.SelectedItemIndex = -1;
            this.listBoxProductPeriodicity.SelectedItemTag = "";
            this.listBoxProductPeriodicity.SelectedItemText = "";
            this.listBoxProductPeriodicity.Size = new System.Drawing.Size(207, 23);
            this.listBoxProductPeriodicity.TabIndex = 4;
            this.listBoxProductPeriodicity.TextEditable = false;
            // 
            // listBoxProductType
            // 
            this.listBoxProductType.BackColor = System.Drawing.Color.Transparent;
            this.listBoxProductType.BackColorDisabled = System.Drawing.Color.Empty;
            this.listBoxProductType.ContentColor = System.Drawing.Color.Empty;
            this.listBoxProductType.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint14.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint14.Insets.Bottom = 10;
            gridBagConstraint14.Insets.Left = 10;
            gridBagConstraint14.Insets.Right = 10;
            gridBagConstraint14.OriginX = 1;
            gridBagConstraint14.OriginY = 1;
            this.ultraGridBagLayoutPanelHeader.SetGridBagConstraint(this.listBoxProductType, gridBagConstraint14);
            this.listBoxProductType.Label = "listBoxProductType";
            this.listBoxProductType.LabelWidth = 70;
            this.listBoxProductType.Location = new System.Drawing.Point(383, 44);
            this.listBoxProductType.Margin = new System.Windows.Forms.Padding(0);
            this.listBoxProductType.MinimumSize = new System.Drawing.Size(0, 23);
            this.listBoxProductType.Name = "listBoxProductType";
            this.ultraGridBagLayoutPanelHeader.SetPreferredSize(this.listBoxProductType, new System.Drawing.Size(150, 23));
            this.listBoxProductType.ReadOnly = false;
            this.listBoxProductType.SelectedItemIndex = -1;
            this.listBoxProductType.SelectedItemTag = "";
            this.listBoxProductType.SelectedItemText = "";
            this.listBoxProductType.Size = new System.Drawing.Size(179, 23);
            this.listBoxProductType.TabIndex = 3;
            this.listBoxProductType.TextEditable = false;
            // 
            // tbProductName
            // 
            this.tbProductName.BackColor = System.Drawing.Color.Transparent;
            this.tbProductName.ContentColor = System.Drawing.Color.White;
            this.tbProductName.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint15.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint15.Insets.Bottom = 10;
            gridBagConstraint15.Insets.Left = 10;
            gridBagConstraint15.Insets.Right = 10;
            gridBagConstraint15.Insets.Top = 10;
            gridBagConstraint15.OriginX = 0;
            gridBagConstraint15.OriginY = 0;
            this.ultraGridBagLayoutPanelHeader.SetGridBagConstraint(this.tbProductName, gridBagConstraint15);
            this.tbProductName.HorizontalMultilineLayout = true;
            this.tbProductName.IsRequired = false;
            this.tbProductName.Label = "tbProductName";
            this.tbProductName.LabelWidth = 81;
            this.tbProductName.Location = new System.Drawing.Point(10, 10);
            this.tbProductName.Margin = new System.Windows.Forms.Padding(0);
            this.tbProductName.MaxLength = 32767;
            this.tbProductName.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbProductName.Multiline = false;
            this.tbProductName.Name = "tbProductName";
            this.tbProductName.PasswordBox = false;
            this.ultraGridBagLayoutPanelHeader.SetPreferredSize(this.tbProductName, new System.Drawing.Size(300, 23));
            this.tbProductName.ReadOnly = false;
            this.tbProductName.Size = new System.Drawing.Size(353, 23);
            this.tbProductName.TabIndex = 1;
            // 
            // tbProductCode
            // 
            this.tbProductCode.BackColor = System.Drawing.Color.Transparent;
            this.tbProductCode.ContentColor = System.Drawing.Color.White;
            this.tbProductCode.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint16.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint16.Insets.Bottom = 10;
            gridBagConstraint16.Insets.Left = 10;
            gridBagConstraint16.Insets.Right = 10;
            gridBagConstraint16.OriginX = 0;
            gridBagConstraint16.OriginY = 1;
            this.ultraGridBagLayoutPanelHeader.SetGridBagConstraint(this.tbProductCode, gridBagConstraint16);
            this.tbProductCode.HorizontalMultilineLayout = true;
            this.tbProductCode.IsRequired = false;
            this.tbProductCode.Label = "tbProductCode";
            this.tbProductCode.LabelWidth = 81;
            this.tbProductCode.Location = new System.Drawing.Point(10, 44);
            this.tbProductCode.Margin = new System.Windows.Forms.Padding(0);
            this.tbProductCode.MaxLength = 32767;
            this.tbProductCode.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbProductCode.Multiline = false;
            this.tbProductCode.Name = "tbProductCode";
            this.tbProductCode.PasswordBox = false;
            this.ultraGridBagLayoutPanelHeader.SetPreferredSize(this.tbProductCode, new System.Drawing.Size(300, 23));
            this.tbProductCode.ReadOnly = false;
            this.tbProductCode.Size = new System.Drawing.Size(353, 23);
            this.tbProductCode.TabIndex = 2;
            // 
            // _FlexRetProductForm_Toolbars_Dock_Area_Left
            // 
            this._FlexRetProductForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetProductForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._FlexRetProductForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FlexRetProductForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetProductForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._FlexRetProductForm_Toolbars_Dock_Area_Left.Name = "_FlexRetProductForm_Toolbars_Dock_Area_Left";
            this._FlexRetProductForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 546);
            this._FlexRetProductForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MdiMergeable = false;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            UltraToolbar1.DockedColumn = 0;
            UltraToolbar1.DockedRow = 0;
            UltraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool2});
            UltraToolbar1.Text = "UltraToolbar";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            UltraToolbar1});
            appearance2.Image = global::Neo.Properties.Resources._16_SAVE;
            btnSave.SharedProps.AppearancesSmall.Appearance = appearance2;
            btnSave.SharedProps.Caption = "btnSave";
            btnSave.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnSave});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _FlexRetProductForm_Toolbars_Dock_Area_Right
            // 
            this._FlexRetProductForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetProductForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._FlexRetProductForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FlexRetProductForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetProductForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(823, 28);
            this._FlexRetProductForm_Toolbars_Dock_Area_Right.Name = "_FlexRetProductForm_Toolbars_Dock_Area_Right";
            this._FlexRetProductForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 546);
            this._FlexRetProductForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _FlexRetProductForm_Toolbars_Dock_Area_Top
            // 
            this._FlexRetProductForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetProductForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._FlexRetProductForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FlexRetProductForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetProductForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._FlexRetProductForm_Toolbars_Dock_Area_Top.Name = "_FlexRetProductForm_Toolbars_Dock_Area_Top";
            this._FlexRetProductForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(823, 28);
            this._FlexRetProductForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _FlexRetProductForm_Toolbars_Dock_Area_Bottom
            // 
            this._FlexRetProductForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetProductForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._FlexRetProductForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FlexRetProductForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetProductForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 574);
            this._FlexRetProductForm_Toolbars_Dock_Area_Bottom.Name = "_FlexRetProductForm_Toolbars_Dock_Area_Bottom";
            this._FlexRetProductForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(823, 0);
            this._FlexRetProductForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // FlexRetProductForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(823, 574);
            this.Controls.Add(this.ultraGridBagLayoutPanelMAIN);
            this.Controls.Add(this._FlexRetProductForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FlexRetProductForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FlexRetProductForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FlexRetProductForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FlexRetProductForm";
            this.Text = "FlexRetProductForm";
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelDescription)).EndInit();
            this.ultraGridBagLayoutPanelDescription.ResumeLayout(false);
            this.ultraGridBagLayoutPanelDescription.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).EndInit();
            this.ultraGridBagLayoutPanel1.ResumeLayout(false);
            this.ultraGridBagLayoutPanel1.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).EndInit();
            this.ultraGridBagLayoutPanel2.ResumeLayout(false);
            this.ultraGridBagLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelMAIN)).EndInit();
            this.ultraGridBagLayoutPanelMAIN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
            this.ultraTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeader)).EndInit();
            this.ultraGroupBoxHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelHeader)).EndInit();
            this.ultraGridBagLayoutPanelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelMAIN;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetProductForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetProductForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetProductForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetProductForm_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeader;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelHeader;
        private ZalnoTra.NeoListBox listBoxProductType;
        private ZalnoTra.NeoTextBox tbProductName;
        private ZalnoTra.NeoTextBox tbProductCode;
        private ZalnoTra.NeoListBox listBoxProductPeriodicity;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelDescription;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel1;
        private ZalnoTra.NeoTextBox tbHRRemarks;
        private System.Windows.Forms.Label lblHRRemarks;
        private ZalnoTra.NeoTextBox tbDescription;
        private System.Windows.Forms.Label lblDescription;
        private ZalnoTra.NeoTextBox tbInstructions;
        private System.Windows.Forms.Label lblInstructions;
        private ZalnoTra.NeoUltraGrid neoUltraGridFiles;
        private System.Windows.Forms.Label lblFiles;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel2;
        private System.Windows.Forms.Label lblRemarks;
        private ZalnoTra.NeoTextBox tbRemarks;

    }
}
