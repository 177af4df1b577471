namespace Neo.forms.orh.Development
{
    partial class DevelopmentPlanForm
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
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridGaps = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridDevelopmentPlan = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridMonitoring = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraGroupBoxHeaderSelectEmps = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblHeaderSelectEmps_Number = new System.Windows.Forms.Label();
            this.lblHeaderSelectEmps_Title = new System.Windows.Forms.Label();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.ultraGroupBoxHeaderPlan = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblHeaderPlan_Number = new System.Windows.Forms.Label();
            this.lblHeaderPlan_Title = new System.Windows.Forms.Label();
            this.ultraGroupBoxHeaderMonitoring = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblHeaderMonitoring_Number = new System.Windows.Forms.Label();
            this.lblHeaderMonitoring_Title = new System.Windows.Forms.Label();
            this.labelCompetenceName = new System.Windows.Forms.Label();
            this.lblCompetence = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panelBackNext = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderSelectEmps)).BeginInit();
            this.ultraGroupBoxHeaderSelectEmps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderPlan)).BeginInit();
            this.ultraGroupBoxHeaderPlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderMonitoring)).BeginInit();
            this.ultraGroupBoxHeaderMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.panelBackNext.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.neoUltraGridGaps);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(874, 405);
            // 
            // neoUltraGridGaps
            // 
            this.neoUltraGridGaps.AllowUpdate = true;
            this.neoUltraGridGaps.AutoResizeColumns = true;
            this.neoUltraGridGaps.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridGaps.ButtonAddVisible = false;
            this.neoUltraGridGaps.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridGaps.ButtonDeleteVisible = false;
            this.neoUltraGridGaps.ButtonExcelExportVisible = false;
            this.neoUltraGridGaps.ButtonRefreshVisible = false;
            this.neoUltraGridGaps.ButtonUndoVisible = false;
            this.neoUltraGridGaps.ButtonViewText = "Editar";
            this.neoUltraGridGaps.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridGaps.ButtonViewVisible = false;
            this.neoUltraGridGaps.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridGaps.ColumnWidths = null;
            this.neoUltraGridGaps.DataSource = null;
            this.neoUltraGridGaps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridGaps.FooterVisible = true;
            this.neoUltraGridGaps.GroupByBoxHidden = true;
            this.neoUltraGridGaps.HeaderLabel = "Personas con gaps";
            this.neoUltraGridGaps.HeaderLabelVisible = true;
            this.neoUltraGridGaps.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridGaps.Name = "neoUltraGridGaps";
            this.neoUltraGridGaps.Size = new System.Drawing.Size(874, 405);
            this.neoUltraGridGaps.TabIndex = 0;
            this.neoUltraGridGaps.ToolBarVisible = true;
            this.neoUltraGridGaps.UsePercentualWidths = true;
            this.neoUltraGridGaps.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridGaps_rowDoubleClickEvent);
            this.neoUltraGridGaps.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridGaps_afterCellUpdateEvent);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.neoUltraGridDevelopmentPlan);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(874, 405);
            // 
            // neoUltraGridDevelopmentPlan
            // 
            this.neoUltraGridDevelopmentPlan.AllowUpdate = true;
            this.neoUltraGridDevelopmentPlan.AutoResizeColumns = true;
            this.neoUltraGridDevelopmentPlan.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridDevelopmentPlan.ButtonAddVisible = true;
            this.neoUltraGridDevelopmentPlan.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridDevelopmentPlan.ButtonDeleteVisible = true;
            this.neoUltraGridDevelopmentPlan.ButtonExcelExportVisible = false;
            this.neoUltraGridDevelopmentPlan.ButtonRefreshVisible = false;
            this.neoUltraGridDevelopmentPlan.ButtonUndoVisible = false;
            this.neoUltraGridDevelopmentPlan.ButtonViewText = "Editar";
            this.neoUltraGridDevelopmentPlan.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridDevelopmentPlan.ButtonViewVisible = false;
            this.neoUltraGridDevelopmentPlan.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridDevelopmentPlan.ColumnWidths = null;
            this.neoUltraGridDevelopmentPlan.DataSource = null;
            this.neoUltraGridDevelopmentPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridDevelopmentPlan.FooterVisible = true;
            this.neoUltraGridDevelopmentPlan.GroupByBoxHidden = true;
            this.neoUltraGridDevelopmentPlan.HeaderLabel = "Definir plan de desarrollo";
            this.neoUltraGridDevelopmentPlan.HeaderLabelVisible = true;
            this.neoUltraGridDevelopmentPlan.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridDevelopmentPlan.Name = "neoUltraGridDevelopmentPlan";
            this.neoUltraGridDevelopmentPlan.Size = new System.Drawing.Size(874, 405);
            this.neoUltraGridDevelopmentPlan.TabIndex = 0;
            this.neoUltraGridDevelopmentPlan.ToolBarVisible = true;
            this.neoUltraGridDevelopmentPlan.UsePercentualWidths = true;
            this.neoUltraGridDevelopmentPlan.addEvent += new System.EventHandler(this.neoUltraGridDevelopmentPlan_addEvent);
            this.neoUltraGridDevelopmentPlan.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridGaps_rowDoubleClickEvent);
            this.neoUltraGridDevelopmentPlan.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridDevelopmentPlan_afterCellUpdateEvent);
            this.neoUltraGridDevelopmentPlan.deleteEvent += new System.EventHandler(this.neoUltraGridDevelopmentPlan_deleteEvent);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.neoUltraGridMonitoring);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(874, 405);
            // 
            // neoUltraGridMonitoring
            // 
            this.neoUltraGridMonitoring.AllowUpdate = true;
            this.neoUltraGridMonitoring.AutoResizeColumns = true;
            this.neoUltraGridMonitoring.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridMonitoring.ButtonAddVisible = false;
            this.neoUltraGridMonitoring.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridMonitoring.ButtonDeleteVisible = false;
            this.neoUltraGridMonitoring.ButtonExcelExportVisible = false;
            this.neoUltraGridMonitoring.ButtonRefreshVisible = false;
            this.neoUltraGridMonitoring.ButtonUndoVisible = false;
            this.neoUltraGridMonitoring.ButtonViewText = "Editar";
            this.neoUltraGridMonitoring.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridMonitoring.ButtonViewVisible = false;
            this.neoUltraGridMonitoring.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridMonitoring.ColumnWidths = null;
            this.neoUltraGridMonitoring.DataSource = null;
            this.neoUltraGridMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridMonitoring.FooterVisible = true;
            this.neoUltraGridMonitoring.GroupByBoxHidden = true;
            this.neoUltraGridMonitoring.HeaderLabel = "lblHeader";
            this.neoUltraGridMonitoring.HeaderLabelVisible = true;
            this.neoUltraGridMonitoring.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridMonitoring.Name = "neoUltraGridMonitoring";
            this.neoUltraGridMonitoring.Size = new System.Drawing.Size(874, 405);
            this.neoUltraGridMonitoring.TabIndex = 0;
            this.neoUltraGridMonitoring.ToolBarVisible = true;
            this.neoUltraGridMonitoring.UsePercentualWidths = true;
            this.neoUltraGridMonitoring.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGridMonitoring_initializeRowEvent);
            this.neoUltraGridMonitoring.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridGaps_rowDoubleClickEvent);
            this.neoUltraGridMonitoring.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridMonitoring_afterCellUpdateEvent);
            this.neoUltraGridMonitoring.clickCellButtonEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridMonitoring_clickCellButtonEvent);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(874, 405);
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.White;
            this.panelHeader.Controls.Add(this.ultraGroupBox1);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(874, 127);
            this.panelHeader.TabIndex = 0;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = ((Infragistics.Win.Misc.GroupBoxBorderStyle)(4));
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.AliceBlue;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGroupBox1.ContentAreaAppearance = appearance1;
            this.ultraGroupBox1.Controls.Add(this.pictureBox1);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxHeaderSelectEmps);
            this.ultraGroupBox1.Controls.Add(this.lblPeriod);
            this.ultraGroupBox1.Controls.Add(this.cmbPeriod);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxHeaderPlan);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxHeaderMonitoring);
            this.ultraGroupBox1.Controls.Add(this.labelCompetenceName);
            this.ultraGroupBox1.Controls.Add(this.lblCompetence);
            this.ultraGroupBox1.Controls.Add(this.label15);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(874, 127);
            this.ultraGroupBox1.TabIndex = 22;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Neo.Properties.Resources._32_COMPETENCES;
            this.pictureBox1.Location = new System.Drawing.Point(8, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // ultraGroupBoxHeaderSelectEmps
            // 
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ultraGroupBoxHeaderSelectEmps.Appearance = appearance2;
            this.ultraGroupBoxHeaderSelectEmps.BorderStyle = ((Infragistics.Win.Misc.GroupBoxBorderStyle)(13));
            appearance3.BackColor = System.Drawing.Color.FromArgb(247, 162, 55);
            this.ultraGroupBoxHeaderSelectEmps.ContentAreaAppearance = appearance3;
            this.ultraGroupBoxHeaderSelectEmps.Controls.Add(this.lblHeaderSelectEmps_Number);
            this.ultraGroupBoxHeaderSelectEmps.Controls.Add(this.lblHeaderSelectEmps_Title);
            this.ultraGroupBoxHeaderSelectEmps.Location = new System.Drawing.Point(24, 51);
            this.ultraGroupBoxHeaderSelectEmps.Name = "ultraGroupBoxHeaderSelectEmps";
            this.ultraGroupBoxHeaderSelectEmps.Size = new System.Drawing.Size(149, 54);
            this.ultraGroupBoxHeaderSelectEmps.TabIndex = 14;
            this.ultraGroupBoxHeaderSelectEmps.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseLeave);
            this.ultraGroupBoxHeaderSelectEmps.Click += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_Click);
            this.ultraGroupBoxHeaderSelectEmps.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseEnter);
            // 
            // lblHeaderSelectEmps_Number
            // 
            this.lblHeaderSelectEmps_Number.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderSelectEmps_Number.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderSelectEmps_Number.Location = new System.Drawing.Point(11, 9);
            this.lblHeaderSelectEmps_Number.Name = "lblHeaderSelectEmps_Number";
            this.lblHeaderSelectEmps_Number.Size = new System.Drawing.Size(25, 34);
            this.lblHeaderSelectEmps_Number.TabIndex = 8;
            this.lblHeaderSelectEmps_Number.Text = "1";
            this.lblHeaderSelectEmps_Number.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseLeave);
            this.lblHeaderSelectEmps_Number.Click += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_Click);
            this.lblHeaderSelectEmps_Number.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseEnter);
            // 
            // lblHeaderSelectEmps_Title
            // 
            this.lblHeaderSelectEmps_Title.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderSelectEmps_Title.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderSelectEmps_Title.Location = new System.Drawing.Point(34, 8);
            this.lblHeaderSelectEmps_Title.Name = "lblHeaderSelectEmps_Title";
            this.lblHeaderSelectEmps_Title.Size = new System.Drawing.Size(105, 46);
            this.lblHeaderSelectEmps_Title.TabIndex = 15;
            this.lblHeaderSelectEmps_Title.Text = "Seleccionar empleados";
            this.lblHeaderSelectEmps_Title.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseLeave);
            this.lblHeaderSelectEmps_Title.Click += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_Click);
            this.lblHeaderSelectEmps_Title.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseEnter);
            // 
            // lblPeriod
            // 
            this.lblPeriod.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.BackColor = System.Drawing.Color.Transparent;
            this.lblPeriod.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeriod.Location = new System.Drawing.Point(661, 14);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(50, 15);
            this.lblPeriod.TabIndex = 3;
            this.lblPeriod.Text = "Periodo";
            // 
            // cmbPeriod
            // 
            this.cmbPeriod.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriod.FormattingEnabled = true;
            this.cmbPeriod.Location = new System.Drawing.Point(715, 11);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(147, 22);
            this.cmbPeriod.TabIndex = 2;
            this.cmbPeriod.SelectedIndexChanged += new System.EventHandler(this.cmPeriod_SelectedIndexChanged);
            // 
            // ultraGroupBoxHeaderPlan
            // 
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ultraGroupBoxHeaderPlan.Appearance = appearance4;
            this.ultraGroupBoxHeaderPlan.BorderStyle = ((Infragistics.Win.Misc.GroupBoxBorderStyle)(13));
            appearance5.BackColor = System.Drawing.Color.SteelBlue;
            this.ultraGroupBoxHeaderPlan.ContentAreaAppearance = appearance5;
            this.ultraGroupBoxHeaderPlan.Controls.Add(this.lblHeaderPlan_Number);
            this.ultraGroupBoxHeaderPlan.Controls.Add(this.lblHeaderPlan_Title);
            this.ultraGroupBoxHeaderPlan.Location = new System.Drawing.Point(268, 51);
            this.ultraGroupBoxHeaderPlan.Name = "ultraGroupBoxHeaderPlan";
            this.ultraGroupBoxHeaderPlan.Size = new System.Drawing.Size(149, 54);
            this.ultraGroupBoxHeaderPlan.TabIndex = 19;
            this.ultraGroupBoxHeaderPlan.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseLeave);
            this.ultraGroupBoxHeaderPlan.Click += new System.EventHandler(this.ultraGroupBoxHeaderPlan_Click);
            this.ultraGroupBoxHeaderPlan.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseEnter);
            // 
            // lblHeaderPlan_Number
            // 
            this.lblHeaderPlan_Number.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderPlan_Number.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderPlan_Number.ForeColor = System.Drawing.Color.White;
            this.lblHeaderPlan_Number.Location = new System.Drawing.Point(10, 10);
            this.lblHeaderPlan_Number.Name = "lblHeaderPlan_Number";
            this.lblHeaderPlan_Number.Size = new System.Drawing.Size(25, 33);
            this.lblHeaderPlan_Number.TabIndex = 8;
            this.lblHeaderPlan_Number.Text = "2";
            this.lblHeaderPlan_Number.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseLeave);
            this.lblHeaderPlan_Number.Click += new System.EventHandler(this.ultraGroupBoxHeaderPlan_Click);
            this.lblHeaderPlan_Number.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseEnter);
            // 
            // lblHeaderPlan_Title
            // 
            this.lblHeaderPlan_Title.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderPlan_Title.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderPlan_Title.ForeColor = System.Drawing.Color.White;
            this.lblHeaderPlan_Title.Location = new System.Drawing.Point(36, 8);
            this.lblHeaderPlan_Title.Name = "lblHeaderPlan_Title";
            this.lblHeaderPlan_Title.Size = new System.Drawing.Size(107, 43);
            this.lblHeaderPlan_Title.TabIndex = 20;
            this.lblHeaderPlan_Title.Text = "Definir plan de desarrollo";
            this.lblHeaderPlan_Title.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseLeave);
            this.lblHeaderPlan_Title.Click += new System.EventHandler(this.ultraGroupBoxHeaderPlan_Click);
            this.lblHeaderPlan_Title.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseEnter);
            // 
            // ultraGroupBoxHeaderMonitoring
            // 
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.ultraGroupBoxHeaderMonitoring.Appearance = appearance6;
            this.ultraGroupBoxHeaderMonitoring.BorderStyle = ((Infragistics.Win.Misc.GroupBoxBorderStyle)(13));
            appearance7.BackColor = System.Drawing.Color.SteelBlue;
            this.ultraGroupBoxHeaderMonitoring.ContentAreaAppearance = appearance7;
            this.ultraGroupBoxHeaderMonitoring.Controls.Add(this.lblHeaderMonitoring_Number);
            this.ultraGroupBoxHeaderMonitoring.Controls.Add(this.lblHeaderMonitoring_Title);
            this.ultraGroupBoxHeaderMonitoring.Location = new System.Drawing.Point(504, 51);
            this.ultraGroupBoxHeaderMonitoring.Name = "ultraGroupBoxHeaderMonitoring";
            this.ultraGroupBoxHeaderMonitoring.Size = new System.Drawing.Size(145, 54);
            this.ultraGroupBoxHeaderMonitoring.TabIndex = 21;
            this.ultraGroupBoxHeaderMonitoring.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseLeave);
            this.ultraGroupBoxHeaderMonitoring.Click += new System.EventHandler(this.ultraGroupBoxHeaderMonitoring_Click);
            this.ultraGroupBoxHeaderMonitoring.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseEnter);
            // 
            // lblHeaderMonitoring_Number
            // 
            this.lblHeaderMonitoring_Number.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderMonitoring_Number.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderMonitoring_Number.ForeColor = System.Drawing.Color.White;
            this.lblHeaderMonitoring_Number.Location = new System.Drawing.Point(10, 11);
            this.lblHeaderMonitoring_Number.Name = "lblHeaderMonitoring_Number";
            this.lblHeaderMonitoring_Number.Size = new System.Drawing.Size(25, 29);
            this.lblHeaderMonitoring_Number.TabIndex = 8;
            this.lblHeaderMonitoring_Number.Text = "3";
            this.lblHeaderMonitoring_Number.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseLeave);
            this.lblHeaderMonitoring_Number.Click += new System.EventHandler(this.ultraGroupBoxHeaderMonitoring_Click);
            this.lblHeaderMonitoring_Number.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseEnter);
            // 
            // lblHeaderMonitoring_Title
            // 
            this.lblHeaderMonitoring_Title.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderMonitoring_Title.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderMonitoring_Title.ForeColor = System.Drawing.Color.White;
            this.lblHeaderMonitoring_Title.Location = new System.Drawing.Point(32, 17);
            this.lblHeaderMonitoring_Title.Name = "lblHeaderMonitoring_Title";
            this.lblHeaderMonitoring_Title.Size = new System.Drawing.Size(107, 20);
            this.lblHeaderMonitoring_Title.TabIndex = 22;
            this.lblHeaderMonitoring_Title.Text = "Seguimiento";
            this.lblHeaderMonitoring_Title.MouseLeave += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseLeave);
            this.lblHeaderMonitoring_Title.Click += new System.EventHandler(this.ultraGroupBoxHeaderMonitoring_Click);
            this.lblHeaderMonitoring_Title.MouseEnter += new System.EventHandler(this.ultraGroupBoxHeaderSelectEmps_MouseEnter);
            // 
            // labelCompetenceName
            // 
            this.labelCompetenceName.AutoSize = true;
            this.labelCompetenceName.BackColor = System.Drawing.Color.Transparent;
            this.labelCompetenceName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCompetenceName.Location = new System.Drawing.Point(198, 14);
            this.labelCompetenceName.Name = "labelCompetenceName";
            this.labelCompetenceName.Size = new System.Drawing.Size(224, 15);
            this.labelCompetenceName.TabIndex = 1;
            this.labelCompetenceName.Text = "Administrador de Oracle Y SQL Server";
            // 
            // lblCompetence
            // 
            this.lblCompetence.AutoSize = true;
            this.lblCompetence.BackColor = System.Drawing.Color.Transparent;
            this.lblCompetence.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompetence.Location = new System.Drawing.Point(30, 14);
            this.lblCompetence.Name = "lblCompetence";
            this.lblCompetence.Size = new System.Drawing.Size(167, 15);
            this.lblCompetence.TabIndex = 0;
            this.lblCompetence.Text = "Conocimiento/Competencia: ";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.DimGray;
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Location = new System.Drawing.Point(27, 73);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(600, 5);
            this.label15.TabIndex = 18;
            this.label15.Text = "cvbxcvbxcvbxcvb";
            // 
            // ultraTabControl1
            // 
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BackColor2 = System.Drawing.Color.AliceBlue;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraTabControl1.ClientAreaAppearance = appearance8;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 127);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(874, 405);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.ultraTabControl1.TabIndex = 1;
            ultraTab1.Key = "tabSelectEmps";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "tabSelectEmps";
            ultraTab2.Key = "tabPlan";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "tabPlan";
            ultraTab3.Key = "tabMonitoring";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "tabMonitoring";
            ultraTab4.Key = "tabUpdateProfile";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "tabUpdateProfile";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(874, 405);
            // 
            // panelBackNext
            // 
            this.panelBackNext.BackColor = System.Drawing.Color.FromArgb(241, 248, 255);
            this.panelBackNext.Controls.Add(this.btnSave);
            this.panelBackNext.Controls.Add(this.btnBack);
            this.panelBackNext.Controls.Add(this.btnNext);
            this.panelBackNext.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBackNext.Location = new System.Drawing.Point(0, 532);
            this.panelBackNext.Name = "panelBackNext";
            this.panelBackNext.Size = new System.Drawing.Size(874, 45);
            this.panelBackNext.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(586, 11);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Guardar";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.Location = new System.Drawing.Point(689, 11);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "< Anterior";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(787, 11);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Siguiente >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // DevelopmentPlanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(249, 252, 255);
            this.ClientSize = new System.Drawing.Size(874, 577);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.panelBackNext);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "DevelopmentPlanForm";
            this.Text = "DevelopmentPlanForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DevelopmentPlanForm_FormClosing);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderSelectEmps)).EndInit();
            this.ultraGroupBoxHeaderSelectEmps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderPlan)).EndInit();
            this.ultraGroupBoxHeaderPlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeaderMonitoring)).EndInit();
            this.ultraGroupBoxHeaderMonitoring.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.panelBackNext.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelHeader;
        private ZalnoTra.NeoUltraGrid neoUltraGridGaps;
        private ZalnoTra.NeoUltraGrid neoUltraGridDevelopmentPlan;
        private System.Windows.Forms.Label labelCompetenceName;
        private System.Windows.Forms.Label lblCompetence;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.ComboBox cmbPeriod;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeaderSelectEmps;
        private System.Windows.Forms.Label lblHeaderSelectEmps_Number;
        private System.Windows.Forms.Label lblHeaderSelectEmps_Title;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblHeaderPlan_Title;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeaderPlan;
        private System.Windows.Forms.Label lblHeaderPlan_Number;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeaderMonitoring;
        private System.Windows.Forms.Label lblHeaderMonitoring_Number;
        private System.Windows.Forms.Label lblHeaderMonitoring_Title;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private System.Windows.Forms.Panel panelBackNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnSave;
        private ZalnoTra.NeoUltraGrid neoUltraGridMonitoring;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
