using Infragistics.Win.UltraWinToolbars;

namespace Neo.forms.orh.development
{
    partial class DevelopmentPlanDalbetroForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab tab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            UltraToolbar ultraToolbar1 = new UltraToolbar("UltraToolbar1");
            ButtonTool buttonTool16 = new ButtonTool("btnSave");
            ButtonTool buttonTool1 = new ButtonTool("btnGaps");
            ComboBoxTool comboBoxTool2 = new ComboBoxTool("cmbPeriod");
            ButtonTool buttonTool11 = new ButtonTool("btnGaps");
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            ComboBoxTool comboBoxTool1 = new ComboBoxTool("cmbPeriod");
            Infragistics.Win.ValueList valueList3 = new Infragistics.Win.ValueList(0);
            ButtonTool buttonTool12 = new ButtonTool("btnSave");
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnGroupByGrid1 = new System.Windows.Forms.Button();
            this.neoUltraGrid1 = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnGroupByGrid2 = new System.Windows.Forms.Button();
            this.neoUltraGrid2 = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnGroupByGrid3 = new System.Windows.Forms.Button();
            this.neoUltraGrid3 = new ZalnoTra.NeoUltraGrid();
            this.DevelopmentPlanDalbetroForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblStepInfo = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraGroupBoxStep3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblStep3 = new System.Windows.Forms.Label();
            this.ultraGroupBoxStep2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblStep2 = new System.Windows.Forms.Label();
            this.ultraGroupBoxStep1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblStep1 = new System.Windows.Forms.Label();
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.DevelopmentPlanDalbetroForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxStep3)).BeginInit();
            this.ultraGroupBoxStep3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxStep2)).BeginInit();
            this.ultraGroupBoxStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxStep1)).BeginInit();
            this.ultraGroupBoxStep1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.btnGroupByGrid1);
            this.ultraTabPageControl1.Controls.Add(this.neoUltraGrid1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(762, 348);
            // 
            // btnGroupByGrid1
            // 
            this.btnGroupByGrid1.Location = new System.Drawing.Point(295, 6);
            this.btnGroupByGrid1.Name = "btnGroupByGrid1";
            this.btnGroupByGrid1.Size = new System.Drawing.Size(139, 22);
            this.btnGroupByGrid1.TabIndex = 1;
            this.btnGroupByGrid1.Text = "Agrupar por competencia";
            this.btnGroupByGrid1.UseVisualStyleBackColor = true;
            this.btnGroupByGrid1.Click += new System.EventHandler(this.btnGroupByGrid1_Click);
            // 
            // neoUltraGrid1
            // 
            this.neoUltraGrid1.AllowUpdate = true;
            this.neoUltraGrid1.AutoResizeColumns = false;
            this.neoUltraGrid1.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGrid1.ButtonAddVisible = true;
            this.neoUltraGrid1.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGrid1.ButtonDeleteVisible = false;
            this.neoUltraGrid1.ButtonExcelExportVisible = true;
            this.neoUltraGrid1.ButtonRefreshVisible = false;
            this.neoUltraGrid1.ButtonRightText = "A cliente";
            this.neoUltraGrid1.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGrid1.ButtonRightVisible = false;
            this.neoUltraGrid1.ButtonSendVisible = false;
            this.neoUltraGrid1.ButtonUndoVisible = false;
            this.neoUltraGrid1.ButtonViewText = "Editar";
            this.neoUltraGrid1.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGrid1.ButtonViewVisible = false;
            this.neoUltraGrid1.ClearGroupByColumnsOnAdd = false;
            this.neoUltraGrid1.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGrid1.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.ByCategoryAlphabetical;
            this.neoUltraGrid1.ColumnWidths = null;
            this.neoUltraGrid1.DataSource = null;
            this.neoUltraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGrid1.FooterVisible = true;
            this.neoUltraGrid1.GroupByBoxHidden = true;
            this.neoUltraGrid1.HeaderLabel = "Definir competencias y empleados a formar";
            this.neoUltraGrid1.HeaderLabelVisible = true;
            this.neoUltraGrid1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGrid1.Name = "neoUltraGrid1";
            this.neoUltraGrid1.Size = new System.Drawing.Size(762, 348);
            this.neoUltraGrid1.TabIndex = 0;
            this.neoUltraGrid1.ToolbarHeight = 26;
            this.neoUltraGrid1.ToolBarVisible = true;
            this.neoUltraGrid1.UsePercentualWidths = false;
            this.neoUltraGrid1.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGrid1_clickCell);
            this.neoUltraGrid1.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGrid1_initializeRowEvent);
            this.neoUltraGrid1.exportToExcelEvent += new System.EventHandler(this.neoUltraGrid1_exportToExcelEvent);
            this.neoUltraGrid1.addEvent += new System.EventHandler(this.neoUltraGrid1_addEvent);
            this.neoUltraGrid1.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGrid1_afterCellUpdateEvent);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.btnGroupByGrid2);
            this.ultraTabPageControl2.Controls.Add(this.neoUltraGrid2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(762, 348);
            // 
            // btnGroupByGrid2
            // 
            this.btnGroupByGrid2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGroupByGrid2.Location = new System.Drawing.Point(244, 6);
            this.btnGroupByGrid2.Name = "btnGroupByGrid2";
            this.btnGroupByGrid2.Size = new System.Drawing.Size(139, 22);
            this.btnGroupByGrid2.TabIndex = 2;
            this.btnGroupByGrid2.Text = "Agrupar por competencia";
            this.btnGroupByGrid2.UseVisualStyleBackColor = true;
            this.btnGroupByGrid2.Click += new System.EventHandler(this.btnGroupByGrid2_Click);
            // 
            // neoUltraGrid2
            // 
            this.neoUltraGrid2.AllowUpdate = true;
            this.neoUltraGrid2.AutoResizeColumns = false;
            this.neoUltraGrid2.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGrid2.ButtonAddVisible = false;
            this.neoUltraGrid2.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGrid2.ButtonDeleteVisible = true;
            this.neoUltraGrid2.ButtonExcelExportVisible = true;
            this.neoUltraGrid2.ButtonRefreshVisible = false;
            this.neoUltraGrid2.ButtonRightText = "A cliente";
            this.neoUltraGrid2.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGrid2.ButtonRightVisible = false;
            this.neoUltraGrid2.ButtonSendVisible = true;
            this.neoUltraGrid2.ButtonUndoVisible = false;
            this.neoUltraGrid2.ButtonViewText = "Editar";
            this.neoUltraGrid2.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGrid2.ButtonViewVisible = false;
            this.neoUltraGrid2.ClearGroupByColumnsOnAdd = false;
            this.neoUltraGrid2.ClearGroupByColumnsOnDelete = false;
            this.neoUltraGrid2.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.ByCategoryAlphabetical;
            this.neoUltraGrid2.ColumnWidths = null;
            this.neoUltraGrid2.DataSource = null;
            this.neoUltraGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGrid2.FooterVisible = true;
            this.neoUltraGrid2.GroupByBoxHidden = true;
            this.neoUltraGrid2.HeaderLabel = "Identificar acciones de desarrollo";
            this.neoUltraGrid2.HeaderLabelVisible = true;
            this.neoUltraGrid2.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGrid2.Name = "neoUltraGrid2";
            this.neoUltraGrid2.Size = new System.Drawing.Size(762, 348);
            this.neoUltraGrid2.TabIndex = 0;
            this.neoUltraGrid2.ToolbarHeight = 26;
            this.neoUltraGrid2.ToolBarVisible = true;
            this.neoUltraGrid2.UsePercentualWidths = false;
            this.neoUltraGrid2.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGrid2_initializeRowEvent);
            this.neoUltraGrid2.exportToExcelEvent += new System.EventHandler(this.neoUltraGrid2_exportToExcelEvent);
            this.neoUltraGrid2.sendEvent += new System.EventHandler(this.neoUltraGrid2_sendEvent);
            this.neoUltraGrid2.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGrid2_afterCellUpdateEvent);
            this.neoUltraGrid2.deleteEvent += new System.EventHandler(this.neoUltraGrid2_deleteEvent);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.btnGroupByGrid3);
            this.ultraTabPageControl3.Controls.Add(this.neoUltraGrid3);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(762, 348);
            // 
            // btnGroupByGrid3
            // 
            this.btnGroupByGrid3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGroupByGrid3.Location = new System.Drawing.Point(244, 6);
            this.btnGroupByGrid3.Name = "btnGroupByGrid3";
            this.btnGroupByGrid3.Size = new System.Drawing.Size(139, 22);
            this.btnGroupByGrid3.TabIndex = 3;
            this.btnGroupByGrid3.Text = "Agrupar por competencia";
            this.btnGroupByGrid3.UseVisualStyleBackColor = true;
            this.btnGroupByGrid3.Click += new System.EventHandler(this.btnGroupByGrid3_Click);
            // 
            // neoUltraGrid3
            // 
            this.neoUltraGrid3.AllowUpdate = true;
            this.neoUltraGrid3.AutoResizeColumns = false;
            this.neoUltraGrid3.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGrid3.ButtonAddVisible = false;
            this.neoUltraGrid3.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGrid3.ButtonDeleteVisible = true;
            this.neoUltraGrid3.ButtonExcelExportVisible = true;
            this.neoUltraGrid3.ButtonRefreshVisible = false;
            this.neoUltraGrid3.ButtonRightText = "A cliente";
            this.neoUltraGrid3.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGrid3.ButtonRightVisible = false;
            this.neoUltraGrid3.ButtonSendVisible = false;
            this.neoUltraGrid3.ButtonUndoVisible = false;
            this.neoUltraGrid3.ButtonViewText = "Editar";
            this.neoUltraGrid3.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGrid3.ButtonViewVisible = false;
            this.neoUltraGrid3.ClearGroupByColumnsOnAdd = false;
            this.neoUltraGrid3.ClearGroupByColumnsOnDelete = false;
            this.neoUltraGrid3.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.ByCategoryAlphabetical;
            this.neoUltraGrid3.ColumnWidths = null;
            this.neoUltraGrid3.DataSource = null;
            this.neoUltraGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGrid3.FooterVisible = true;
            this.neoUltraGrid3.GroupByBoxHidden = true;
            this.neoUltraGrid3.HeaderLabel = "Hacer seguimiento de las acciones";
            this.neoUltraGrid3.HeaderLabelVisible = true;
            this.neoUltraGrid3.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGrid3.Name = "neoUltraGrid3";
            this.neoUltraGrid3.Size = new System.Drawing.Size(762, 348);
            this.neoUltraGrid3.TabIndex = 0;
            this.neoUltraGrid3.ToolbarHeight = 26;
            this.neoUltraGrid3.ToolBarVisible = true;
            this.neoUltraGrid3.UsePercentualWidths = false;
            this.neoUltraGrid3.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(neoUltraGrid3_clickCell);
            this.neoUltraGrid3.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGrid3_initializeRowEvent);
            this.neoUltraGrid3.exportToExcelEvent += new System.EventHandler(this.neoUltraGrid3_exportToExcelEvent);
            this.neoUltraGrid3.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGrid3_afterCellUpdateEvent);
            this.neoUltraGrid3.clickCellButtonEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGrid3_clickCellButtonEvent);
            this.neoUltraGrid3.deleteEvent += new System.EventHandler(this.neoUltraGrid3_deleteEvent);
            // 
            // DevelopmentPlanDalbetroForm_Fill_Panel
            // 
            this.DevelopmentPlanDalbetroForm_Fill_Panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DevelopmentPlanDalbetroForm_Fill_Panel.Controls.Add(this.ultraTabControl1);
            this.DevelopmentPlanDalbetroForm_Fill_Panel.Controls.Add(this.ultraGroupBox1);
            this.DevelopmentPlanDalbetroForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.DevelopmentPlanDalbetroForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DevelopmentPlanDalbetroForm_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.DevelopmentPlanDalbetroForm_Fill_Panel.Name = "DevelopmentPlanDalbetroForm_Fill_Panel";
            this.DevelopmentPlanDalbetroForm_Fill_Panel.Size = new System.Drawing.Size(762, 457);
            this.DevelopmentPlanDalbetroForm_Fill_Panel.TabIndex = 0;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 109);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(762, 348);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.ultraTabControl1.TabIndex = 24;
            tab2.Key = "TAB1";
            tab2.TabPage = this.ultraTabPageControl1;
            tab2.Text = "TAB1";
            tab3.Key = "TAB2";
            tab3.TabPage = this.ultraTabPageControl2;
            tab3.Text = "TAB2";
            tab4.Key = "TAB3";
            tab4.TabPage = this.ultraTabPageControl3;
            tab4.Text = "TAB3";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tab2,
            tab3,
            tab4});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Visio;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(762, 348);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderLine;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.AliceBlue;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGroupBox1.ContentAreaAppearance = appearance1;
            this.ultraGroupBox1.Controls.Add(this.lblStepInfo);
            this.ultraGroupBox1.Controls.Add(this.pictureBox2);
            this.ultraGroupBox1.Controls.Add(this.pictureBox1);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxStep3);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxStep2);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxStep1);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(762, 109);
            this.ultraGroupBox1.TabIndex = 23;
            // 
            // lblStepInfo
            // 
            this.lblStepInfo.AutoSize = true;
            this.lblStepInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblStepInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStepInfo.ForeColor = System.Drawing.Color.Black;
            this.lblStepInfo.Location = new System.Drawing.Point(26, 74);
            this.lblStepInfo.Name = "lblStepInfo";
            this.lblStepInfo.Size = new System.Drawing.Size(57, 14);
            this.lblStepInfo.TabIndex = 19;
            this.lblStepInfo.Text = "lblStepInfo";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::Neo.Properties.Resources._22_ARROWRIGHT_GRAY;
            this.pictureBox2.Location = new System.Drawing.Point(416, 35);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 22);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Neo.Properties.Resources._22_ARROWRIGHT_GRAY;
            this.pictureBox1.Location = new System.Drawing.Point(206, 35);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // ultraGroupBoxStep3
            // 
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ultraGroupBoxStep3.Appearance = appearance2;
            this.ultraGroupBoxStep3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            appearance3.BackColor = System.Drawing.Color.SteelBlue;
            this.ultraGroupBoxStep3.ContentAreaAppearance = appearance3;
            this.ultraGroupBoxStep3.Controls.Add(this.lblStep3);
            this.ultraGroupBoxStep3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGroupBoxStep3.Location = new System.Drawing.Point(447, 18);
            this.ultraGroupBoxStep3.Name = "ultraGroupBoxStep3";
            this.ultraGroupBoxStep3.Size = new System.Drawing.Size(172, 54);
            this.ultraGroupBoxStep3.TabIndex = 16;
            this.ultraGroupBoxStep3.Click += new System.EventHandler(this.ultraGroupBoxStep3_Click);
            // 
            // lblStep3
            // 
            this.lblStep3.BackColor = System.Drawing.Color.SteelBlue;
            this.lblStep3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStep3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep3.ForeColor = System.Drawing.Color.White;
            this.lblStep3.Location = new System.Drawing.Point(19, 11);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new System.Drawing.Size(140, 34);
            this.lblStep3.TabIndex = 5;
            this.lblStep3.Text = "Hacer seguimiento de las acciones";
            this.lblStep3.Click += new System.EventHandler(this.ultraGroupBoxStep3_Click);
            // 
            // ultraGroupBoxStep2
            // 
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ultraGroupBoxStep2.Appearance = appearance4;
            this.ultraGroupBoxStep2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            appearance5.BackColor = System.Drawing.Color.SteelBlue;
            this.ultraGroupBoxStep2.ContentAreaAppearance = appearance5;
            this.ultraGroupBoxStep2.Controls.Add(this.lblStep2);
            this.ultraGroupBoxStep2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGroupBoxStep2.Location = new System.Drawing.Point(236, 18);
            this.ultraGroupBoxStep2.Name = "ultraGroupBoxStep2";
            this.ultraGroupBoxStep2.Size = new System.Drawing.Size(172, 54);
            this.ultraGroupBoxStep2.TabIndex = 15;
            this.ultraGroupBoxStep2.Click += new System.EventHandler(this.ultraGroupBoxStep2_Click);
            // 
            // lblStep2
            // 
            this.lblStep2.BackColor = System.Drawing.Color.SteelBlue;
            this.lblStep2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStep2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep2.ForeColor = System.Drawing.Color.White;
            this.lblStep2.Location = new System.Drawing.Point(12, 11);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(146, 32);
            this.lblStep2.TabIndex = 4;
            this.lblStep2.Text = "Identificar acciones de desarrollo";
            this.lblStep2.Click += new System.EventHandler(this.ultraGroupBoxStep2_Click);
            // 
            // ultraGroupBoxStep1
            // 
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ultraGroupBoxStep1.Appearance = appearance6;
            this.ultraGroupBoxStep1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            appearance55.BackColor = System.Drawing.Color.FromArgb(247, 162, 55);
            this.ultraGroupBoxStep1.ContentAreaAppearance = appearance55;
            this.ultraGroupBoxStep1.Controls.Add(this.lblStep1);
            this.ultraGroupBoxStep1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGroupBoxStep1.Location = new System.Drawing.Point(25, 18);
            this.ultraGroupBoxStep1.Name = "ultraGroupBoxStep1";
            this.ultraGroupBoxStep1.Size = new System.Drawing.Size(172, 54);
            this.ultraGroupBoxStep1.TabIndex = 14;
            this.ultraGroupBoxStep1.Click += new System.EventHandler(this.ultraGroupBoxStep1_Click);
            // 
            // lblStep1
            // 
            this.lblStep1.BackColor = System.Drawing.Color.FromArgb(247, 162, 55);
            this.lblStep1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStep1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblStep1.ForeColor = System.Drawing.Color.White;
            this.lblStep1.Location = new System.Drawing.Point(6, 11);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(158, 40);
            this.lblStep1.TabIndex = 3;
            this.lblStep1.Text = "Definir competencias y empleados a formar";
            this.lblStep1.Click += new System.EventHandler(this.ultraGroupBoxStep1_Click);
            // 
            // _DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left
            // 
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left.Name = "_DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left";
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 457);
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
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
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            comboBoxTool2.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool16,
            buttonTool1,
            comboBoxTool2});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance67.Image = global::Neo.Properties.Resources._16_LIST;
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance67;
            buttonTool11.SharedProps.Caption = "btnGaps";
            buttonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            comboBoxTool1.SharedProps.Caption = "cmbPeriod";
            comboBoxTool1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            comboBoxTool1.ValueList = valueList3;
            appearance72.Image = global::Neo.Properties.Resources._16_SAVE;
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance72;
            buttonTool12.SharedProps.Caption = "btnSave";
            buttonTool12.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11,
            comboBoxTool1,
            buttonTool12});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);
            // 
            // _DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right
            // 
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(762, 28);
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right.Name = "_DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right";
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 457);
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top
            // 
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top.Name = "_DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top";
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(762, 28);
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom
            // 
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 485);
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom.Name = "_DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom";
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(762, 0);
            this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // DevelopmentPlanDalbetroForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 485);
            this.Controls.Add(this.DevelopmentPlanDalbetroForm_Fill_Panel);
            this.Controls.Add(this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "DevelopmentPlanDalbetroForm";
            this.Text = "DevelopmentPlanDalbetroForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DevelopmentPlanDalbetroForm_FormClosing);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.DevelopmentPlanDalbetroForm_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxStep3)).EndInit();
            this.ultraGroupBoxStep3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxStep2)).EndInit();
            this.ultraGroupBoxStep2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxStep1)).EndInit();
            this.ultraGroupBoxStep1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
