namespace Neo.forms.orh.project
{
    public partial class ProjectForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint12 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnReport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnReport");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint13 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint14 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint15 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint16 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint17 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint18 = new Infragistics.Win.Layout.GridBagConstraint();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblProjectTitle = new System.Windows.Forms.Label();
            this.labelObjectives = new System.Windows.Forms.Label();
            this.ultraGroupBoxFeatures = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanelFeatures = new System.Windows.Forms.TableLayoutPanel();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.ultraGroupBox_datePlan = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox_dateReal = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutMonitoring = new System.Windows.Forms.TableLayoutPanel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.cmbProgressPercentage = new System.Windows.Forms.ComboBox();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelProviders = new System.Windows.Forms.Label();
            this.labelResources = new System.Windows.Forms.Label();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelHistory = new System.Windows.Forms.Label();
            this.labelOutputs = new System.Windows.Forms.Label();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.labelMetodology = new System.Windows.Forms.Label();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.labelDescription = new System.Windows.Forms.Label();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel1 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraGridBagLayoutPanelBOTTOM = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.lblExpensesValue = new System.Windows.Forms.Label();
            this.lblTotalExpenses = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblIncomesValue = new System.Windows.Forms.Label();
            this.lblTotalIncomes = new System.Windows.Forms.Label();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl12 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel4 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraGridBagLayoutPanelBottomClientInd = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.lblExpensesClientValue = new System.Windows.Forms.Label();
            this.lblTotalExpensesClient = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblIncomesClientValue = new System.Windows.Forms.Label();
            this.lblTotalIncomesClient = new System.Windows.Forms.Label();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ProjectForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.ProjectForm_Fill_Panel_Fill_Panel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.ultraGroupBoxGeneralInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanel3 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.saveExcelDialog = new System.Windows.Forms.SaveFileDialog();
            this.neoListBoxVisibility = new ZalnoTra.NeoListBox();
            this.neoTextBoxCode = new ZalnoTra.NeoTextBox();
            this.neoTextBoxAcronim = new ZalnoTra.NeoTextBox();
            this.neoListBoxCenter = new ZalnoTra.NeoListBoxAdminItem();
            this.neoTextBoxName = new ZalnoTra.NeoTextBox();
            this.neoTextBoxObjective = new ZalnoTra.NeoTextBox();
            this.neoListBoxAdminBudgetEntry = new ZalnoTra.NeoListBoxAdminItem();
            this.neoListBoxAdminType = new ZalnoTra.NeoListBoxAdminItem();
            this.neoListBoxAdminParticipation = new ZalnoTra.NeoListBoxAdminItem();
            this.neoListBoxAdminFinancial = new ZalnoTra.NeoListBoxAdminItem();
            this.neoListBoxAdminNotification = new ZalnoTra.NeoListBoxAdminItem();
            this.neoListBoxAdminIniciative = new ZalnoTra.NeoListBoxAdminItem();
            this.neoListBoxAdminScope = new ZalnoTra.NeoListBoxAdminItem();
            this.neoTextBoxNotification = new ZalnoTra.NeoTextBox();
            this.neoTextBoxResources = new ZalnoTra.NeoTextBox();
            this.neoTextBoxProviders = new ZalnoTra.NeoTextBox();
            this.neoUltraGridParticipants = new ZalnoTra.NeoUltraGrid();
            this.neoTextBoxOutputs = new ZalnoTra.NeoTextBox();
            this.neoTextBoxHistory = new ZalnoTra.NeoTextBox();
            this.neoTextBoxMetodology = new ZalnoTra.NeoTextBox();
            this.neoTextBoxDescription = new ZalnoTra.NeoTextBox();
            this.neoUltraGridMonitoring = new ZalnoTra.NeoUltraGrid();
            this.neoDatePickerInfragisticsEndDate = new ZalnoTra.NeoDatePickerInfragistics();
            this.neoDatePickerInfragisticsStarDate = new ZalnoTra.NeoDatePickerInfragistics();
            this.neoDateEndPickerInfragisticsEndDateReal = new ZalnoTra.NeoDatePickerInfragistics();
            this.neoListBoxEvaluationStatus = new ZalnoTra.NeoListBox();
            this.neoDateStartPickerInfragisticsStartDateReal = new ZalnoTra.NeoDatePickerInfragistics();
            this.neoUltraGridChecking = new ZalnoTra.NeoUltraGrid();
            this.neoUltraGridHistoryChecking = new ZalnoTra.NeoUltraGrid();
            this.neoUltraGridFiles = new ZalnoTra.NeoUltraGrid();
            this.neoUltraGridIndicators = new ZalnoTra.NeoUltraGrid();
            this.neoUltraGridOtherIndicators = new ZalnoTra.NeoUltraGrid();
            this.neoUltraGridClientIndicators = new ZalnoTra.NeoUltraGrid();
            this.neoTextBox6 = new ZalnoTra.NeoTextBox();
            this.neoTextBox9 = new ZalnoTra.NeoTextBox();
            this.neoTextBox10 = new ZalnoTra.NeoTextBox();
            this.tableLayoutPanelOthersIndicators = new System.Windows.Forms.TableLayoutPanel();
            this.neoUltraGridOthersIndicatorClient = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFeatures)).BeginInit();
            this.ultraGroupBoxFeatures.SuspendLayout();
            this.tableLayoutPanelFeatures.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox_datePlan)).BeginInit();
            this.ultraGroupBox_datePlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox_dateReal)).BeginInit();
            this.ultraGroupBox_dateReal.SuspendLayout();
            this.tableLayoutMonitoring.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.ultraTabPageControl8.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).BeginInit();
            this.ultraGridBagLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelBOTTOM)).BeginInit();
            this.ultraGridBagLayoutPanelBOTTOM.SuspendLayout();
            this.ultraTabPageControl11.SuspendLayout();
            this.ultraTabPageControl12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel4)).BeginInit();
            this.ultraGridBagLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelBottomClientInd)).BeginInit();
            this.ultraGridBagLayoutPanelBottomClientInd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.ProjectForm_Fill_Panel.SuspendLayout();
            this.ProjectForm_Fill_Panel_Fill_Panel.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxGeneralInfo)).BeginInit();
            this.ultraGroupBoxGeneralInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel3)).BeginInit();
            this.ultraGridBagLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.tableLayoutPanelOthersIndicators.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.tableLayoutPanel5);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(685, 302);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.lblProjectTitle, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.neoTextBoxName, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.labelObjectives, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.neoTextBoxObjective, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.ultraGroupBoxFeatures, 0, 4);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 5;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(685, 302);
            this.tableLayoutPanel5.TabIndex = 8;
            // 
            // lblProjectTitle
            // 
            this.lblProjectTitle.AutoSize = true;
            this.lblProjectTitle.Location = new System.Drawing.Point(10, 10);
            this.lblProjectTitle.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.lblProjectTitle.Name = "lblProjectTitle";
            this.lblProjectTitle.Size = new System.Drawing.Size(71, 13);
            this.lblProjectTitle.TabIndex = 7;
            this.lblProjectTitle.Text = "lblProjectTitle";
            // 
            // labelObjectives
            // 
            this.labelObjectives.AutoSize = true;
            this.labelObjectives.Location = new System.Drawing.Point(10, 71);
            this.labelObjectives.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.labelObjectives.Name = "labelObjectives";
            this.labelObjectives.Size = new System.Drawing.Size(80, 13);
            this.labelObjectives.TabIndex = 6;
            this.labelObjectives.Text = "labelObjectives";
            // 
            // ultraGroupBoxFeatures
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.ultraGroupBoxFeatures, 2);
            this.ultraGroupBoxFeatures.Controls.Add(this.tableLayoutPanelFeatures);
            this.ultraGroupBoxFeatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBoxFeatures.Location = new System.Drawing.Point(10, 132);
            this.ultraGroupBoxFeatures.Margin = new System.Windows.Forms.Padding(10, 10, 10, 30);
            this.ultraGroupBoxFeatures.Name = "ultraGroupBoxFeatures";
            this.ultraGroupBoxFeatures.Size = new System.Drawing.Size(665, 140);
            this.ultraGroupBoxFeatures.TabIndex = 8;
            this.ultraGroupBoxFeatures.Text = "ultraGroupBox1";
            this.ultraGroupBoxFeatures.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // tableLayoutPanelFeatures
            // 
            this.tableLayoutPanelFeatures.ColumnCount = 2;
            this.tableLayoutPanelFeatures.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelFeatures.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelFeatures.Controls.Add(this.neoListBoxAdminBudgetEntry, 0, 3);
            this.tableLayoutPanelFeatures.Controls.Add(this.neoListBoxAdminType, 0, 0);
            this.tableLayoutPanelFeatures.Controls.Add(this.neoListBoxAdminParticipation, 1, 2);
            this.tableLayoutPanelFeatures.Controls.Add(this.neoListBoxAdminFinancial, 1, 0);
            this.tableLayoutPanelFeatures.Controls.Add(this.neoListBoxAdminNotification, 0, 2);
            this.tableLayoutPanelFeatures.Controls.Add(this.neoListBoxAdminIniciative, 0, 1);
            this.tableLayoutPanelFeatures.Controls.Add(this.neoListBoxAdminScope, 1, 1);
            this.tableLayoutPanelFeatures.Controls.Add(this.neoTextBoxNotification, 1, 3);
            this.tableLayoutPanelFeatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFeatures.Location = new System.Drawing.Point(2, 19);
            this.tableLayoutPanelFeatures.Name = "tableLayoutPanelFeatures";
            this.tableLayoutPanelFeatures.RowCount = 4;
            this.tableLayoutPanelFeatures.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelFeatures.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelFeatures.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelFeatures.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelFeatures.Size = new System.Drawing.Size(661, 119);
            this.tableLayoutPanelFeatures.TabIndex = 0;
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.neoUltraGridMonitoring);
            this.ultraTabPageControl7.Controls.Add(this.tableLayoutPanel3);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(685, 302);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.31906F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.28999F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68.39095F));
            this.tableLayoutPanel3.Controls.Add(this.ultraGroupBox_datePlan, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.ultraGroupBox_dateReal, 2, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(685, 136);
            this.tableLayoutPanel3.TabIndex = 8;
            // 
            // ultraGroupBox_datePlan
            // 
            this.ultraGroupBox_datePlan.ContentPadding.Bottom = 5;
            this.ultraGroupBox_datePlan.ContentPadding.Left = 5;
            this.ultraGroupBox_datePlan.ContentPadding.Right = 5;
            this.ultraGroupBox_datePlan.ContentPadding.Top = 5;
            this.ultraGroupBox_datePlan.Controls.Add(this.neoDatePickerInfragisticsEndDate);
            this.ultraGroupBox_datePlan.Controls.Add(this.neoDatePickerInfragisticsStarDate);
            this.ultraGroupBox_datePlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox_datePlan.Location = new System.Drawing.Point(13, 13);
            this.ultraGroupBox_datePlan.Name = "ultraGroupBox_datePlan";
            this.ultraGroupBox_datePlan.Size = new System.Drawing.Size(195, 110);
            this.ultraGroupBox_datePlan.TabIndex = 6;
            this.ultraGroupBox_datePlan.Text = "ultraGroupBox_datePlan";
            this.ultraGroupBox_datePlan.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ultraGroupBox_dateReal
            // 
            appearance1.BackColorDisabled = System.Drawing.Color.WhiteSmoke;
            appearance1.BackColorDisabled2 = System.Drawing.Color.WhiteSmoke;
            this.ultraGroupBox_dateReal.ContentAreaAppearance = appearance1;
            this.ultraGroupBox_dateReal.ContentPadding.Bottom = 5;
            this.ultraGroupBox_dateReal.ContentPadding.Left = 5;
            this.ultraGroupBox_dateReal.ContentPadding.Right = 5;
            this.ultraGroupBox_dateReal.ContentPadding.Top = 5;
            this.ultraGroupBox_dateReal.Controls.Add(this.tableLayoutMonitoring);
            this.ultraGroupBox_dateReal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox_dateReal.Location = new System.Drawing.Point(222, 13);
            this.ultraGroupBox_dateReal.Name = "ultraGroupBox_dateReal";
            this.ultraGroupBox_dateReal.Size = new System.Drawing.Size(450, 110);
            this.ultraGroupBox_dateReal.TabIndex = 9;
            this.ultraGroupBox_dateReal.Text = "ultraGroupBox_dateReal";
            this.ultraGroupBox_dateReal.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // tableLayoutMonitoring
            // 
            this.tableLayoutMonitoring.BackColor = System.Drawing.Color.White;
            this.tableLayoutMonitoring.ColumnCount = 4;
            this.tableLayoutMonitoring.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.87139F));
            this.tableLayoutMonitoring.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.15685F));
            this.tableLayoutMonitoring.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.80859F));
            this.tableLayoutMonitoring.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.16318F));
            this.tableLayoutMonitoring.Controls.Add(this.neoDateEndPickerInfragisticsEndDateReal, 0, 1);
            this.tableLayoutMonitoring.Controls.Add(this.neoListBoxEvaluationStatus, 1, 0);
            this.tableLayoutMonitoring.Controls.Add(this.neoDateStartPickerInfragisticsStartDateReal, 0, 0);
            this.tableLayoutMonitoring.Controls.Add(this.lblProgress, 1, 1);
            this.tableLayoutMonitoring.Controls.Add(this.ultraProgressBar1, 2, 1);
            this.tableLayoutMonitoring.Controls.Add(this.cmbProgressPercentage, 3, 1);
            this.tableLayoutMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMonitoring.Location = new System.Drawing.Point(7, 24);
            this.tableLayoutMonitoring.Name = "tableLayoutMonitoring";
            this.tableLayoutMonitoring.RowCount = 2;
            this.tableLayoutMonitoring.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutMonitoring.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutMonitoring.Size = new System.Drawing.Size(436, 79);
            this.tableLayoutMonitoring.TabIndex = 0;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.BackColor = System.Drawing.Color.White;
            this.lblProgress.Location = new System.Drawing.Point(188, 48);
            this.lblProgress.Margin = new System.Windows.Forms.Padding(10, 9, 3, 0);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(32, 26);
            this.lblProgress.TabIndex = 8;
            this.lblProgress.Text = "Avance";
            // 
            // ultraProgressBar1
            // 
            this.ultraProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColorDisabled = System.Drawing.Color.WhiteSmoke;
            this.ultraProgressBar1.Appearance = appearance2;
            this.ultraProgressBar1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
            appearance5.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ultraProgressBar1.FillAppearance = appearance5;
            this.ultraProgressBar1.Location = new System.Drawing.Point(251, 43);
            this.ultraProgressBar1.Margin = new System.Windows.Forms.Padding(25, 4, 10, 3);
            this.ultraProgressBar1.Name = "ultraProgressBar1";
            this.ultraProgressBar1.SegmentWidth = 10;
            this.ultraProgressBar1.Size = new System.Drawing.Size(129, 21);
            this.ultraProgressBar1.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Segmented;
            this.ultraProgressBar1.TabIndex = 9;
            this.ultraProgressBar1.Text = "[Formatted]";
            this.ultraProgressBar1.TextVisible = false;
            this.ultraProgressBar1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraProgressBar1.Value = 40;
            // 
            // cmbProgressPercentage
            // 
            this.cmbProgressPercentage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbProgressPercentage.BackColor = System.Drawing.Color.White;
            this.cmbProgressPercentage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProgressPercentage.FormattingEnabled = true;
            this.cmbProgressPercentage.Location = new System.Drawing.Point(393, 43);
            this.cmbProgressPercentage.Margin = new System.Windows.Forms.Padding(3, 4, 10, 3);
            this.cmbProgressPercentage.Name = "cmbProgressPercentage";
            this.cmbProgressPercentage.Size = new System.Drawing.Size(33, 21);
            this.cmbProgressPercentage.TabIndex = 13;
            this.cmbProgressPercentage.SelectedValueChanged += new System.EventHandler(this.cmbProgressPercentage_SelectedValueChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.tableLayoutPanel2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(685, 302);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 685F));
            this.tableLayoutPanel2.Controls.Add(this.labelProviders, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.neoTextBoxResources, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.neoTextBoxProviders, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelResources, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.neoUltraGridParticipants, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.44444F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.555556F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.22222F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.555556F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.22222F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(685, 302);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // labelProviders
            // 
            this.labelProviders.AutoSize = true;
            this.labelProviders.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelProviders.Location = new System.Drawing.Point(10, 220);
            this.labelProviders.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.labelProviders.Name = "labelProviders";
            this.labelProviders.Size = new System.Drawing.Size(672, 13);
            this.labelProviders.TabIndex = 2;
            this.labelProviders.Text = "labelProviders";
            // 
            // labelResources
            // 
            this.labelResources.AutoSize = true;
            this.labelResources.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelResources.Location = new System.Drawing.Point(10, 137);
            this.labelResources.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.labelResources.Name = "labelResources";
            this.labelResources.Size = new System.Drawing.Size(672, 13);
            this.labelResources.TabIndex = 1;
            this.labelResources.Text = "labelResources";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.tableLayoutPanel1);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(685, 302);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelHistory, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.neoTextBoxOutputs, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.neoTextBoxHistory, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelOutputs, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(685, 302);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // labelHistory
            // 
            this.labelHistory.AutoSize = true;
            this.labelHistory.Location = new System.Drawing.Point(10, 10);
            this.labelHistory.Margin = new System.Windows.Forms.Padding(10, 10, 3, 0);
            this.labelHistory.Name = "labelHistory";
            this.labelHistory.Size = new System.Drawing.Size(51, 13);
            this.labelHistory.TabIndex = 4;
            this.labelHistory.Text = "lblHistory";
            // 
            // labelOutputs
            // 
            this.labelOutputs.AutoSize = true;
            this.labelOutputs.Location = new System.Drawing.Point(10, 161);
            this.labelOutputs.Margin = new System.Windows.Forms.Padding(10, 10, 3, 0);
            this.labelOutputs.Name = "labelOutputs";
            this.labelOutputs.Size = new System.Drawing.Size(56, 13);
            this.labelOutputs.TabIndex = 6;
            this.labelOutputs.Text = "lblOutputs";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.labelMetodology);
            this.ultraTabPageControl4.Controls.Add(this.neoTextBoxMetodology);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(685, 302);
            // 
            // labelMetodology
            // 
            this.labelMetodology.AutoSize = true;
            this.labelMetodology.Location = new System.Drawing.Point(7, 23);
            this.labelMetodology.Name = "labelMetodology";
            this.labelMetodology.Size = new System.Drawing.Size(73, 13);
            this.labelMetodology.TabIndex = 1;
            this.labelMetodology.Text = "lblMetodology";
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.labelDescription);
            this.ultraTabPageControl6.Controls.Add(this.neoTextBoxDescription);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(685, 302);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(7, 23);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(82, 13);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "labelDescription";
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.tableLayoutPanel6);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(685, 302);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.neoUltraGridChecking, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.neoUltraGridHistoryChecking, 0, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(685, 302);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.neoUltraGridFiles);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(685, 302);
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.ultraGridBagLayoutPanel1);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(685, 302);
            // 
            // ultraGridBagLayoutPanel1
            // 
            this.ultraGridBagLayoutPanel1.Controls.Add(this.ultraGridBagLayoutPanelBOTTOM);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.neoUltraGridIndicators);
            this.ultraGridBagLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel1.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel1.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel1.Name = "ultraGridBagLayoutPanel1";
            this.ultraGridBagLayoutPanel1.Size = new System.Drawing.Size(685, 302);
            this.ultraGridBagLayoutPanel1.TabIndex = 2;
            // 
            // ultraGridBagLayoutPanelBOTTOM
            // 
            this.ultraGridBagLayoutPanelBOTTOM.BackColor = System.Drawing.Color.Ivory;
            this.ultraGridBagLayoutPanelBOTTOM.Controls.Add(this.lblExpensesValue);
            this.ultraGridBagLayoutPanelBOTTOM.Controls.Add(this.lblTotalExpenses);
            this.ultraGridBagLayoutPanelBOTTOM.Controls.Add(this.panel1);
            this.ultraGridBagLayoutPanelBOTTOM.Controls.Add(this.lblIncomesValue);
            this.ultraGridBagLayoutPanelBOTTOM.Controls.Add(this.lblTotalIncomes);
            this.ultraGridBagLayoutPanelBOTTOM.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelBOTTOM.ExpandToFitWidth = true;
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint1.OriginX = 0;
            gridBagConstraint1.OriginY = 1;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.ultraGridBagLayoutPanelBOTTOM, gridBagConstraint1);
            this.ultraGridBagLayoutPanelBOTTOM.Location = new System.Drawing.Point(0, 286);
            this.ultraGridBagLayoutPanelBOTTOM.MinimumSize = new System.Drawing.Size(200, 16);
            this.ultraGridBagLayoutPanelBOTTOM.Name = "ultraGridBagLayoutPanelBOTTOM";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.ultraGridBagLayoutPanelBOTTOM, new System.Drawing.Size(200, 16));
            this.ultraGridBagLayoutPanelBOTTOM.Size = new System.Drawing.Size(685, 16);
            this.ultraGridBagLayoutPanelBOTTOM.TabIndex = 1;
            // 
            // lblExpensesValue
            // 
            this.lblExpensesValue.AutoSize = true;
            this.lblExpensesValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint2.Anchor = Infragistics.Win.Layout.AnchorType.Right;
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint2.Insets.Bottom = 3;
            gridBagConstraint2.Insets.Right = 10;
            gridBagConstraint2.Insets.Top = 3;
            gridBagConstraint2.OriginX = 4;
            gridBagConstraint2.OriginY = 0;
            this.ultraGridBagLayoutPanelBOTTOM.SetGridBagConstraint(this.lblExpensesValue, gridBagConstraint2);
            this.lblExpensesValue.Location = new System.Drawing.Point(580, 3);
            this.lblExpensesValue.Name = "lblExpensesValue";
            this.ultraGridBagLayoutPanelBOTTOM.SetPreferredSize(this.lblExpensesValue, new System.Drawing.Size(100, 13));
            this.lblExpensesValue.Size = new System.Drawing.Size(46, 13);
            this.lblExpensesValue.TabIndex = 4;
            this.lblExpensesValue.Text = "Gastos";
            // 
            // lblTotalExpenses
            // 
            this.lblTotalExpenses.AutoSize = true;
            gridBagConstraint3.Anchor = Infragistics.Win.Layout.AnchorType.Right;
            gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint3.Insets.Bottom = 3;
            gridBagConstraint3.Insets.Top = 3;
            gridBagConstraint3.OriginX = 3;
            gridBagConstraint3.OriginY = 0;
            this.ultraGridBagLayoutPanelBOTTOM.SetGridBagConstraint(this.lblTotalExpenses, gridBagConstraint3);
            this.lblTotalExpenses.Location = new System.Drawing.Point(485, 3);
            this.lblTotalExpenses.Name = "lblTotalExpenses";
            this.ultraGridBagLayoutPanelBOTTOM.SetPreferredSize(this.lblTotalExpenses, new System.Drawing.Size(100, 13));
            this.lblTotalExpenses.Size = new System.Drawing.Size(80, 13);
            this.lblTotalExpenses.TabIndex = 3;
            this.lblTotalExpenses.Text = "Gastos totales:";
            // 
            // panel1
            // 
            gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint4.OriginX = 2;
            gridBagConstraint4.OriginY = 0;
            this.ultraGridBagLayoutPanelBOTTOM.SetGridBagConstraint(this.panel1, gridBagConstraint4);
            this.panel1.Location = new System.Drawing.Point(200, 0);
            this.panel1.Name = "panel1";
            this.ultraGridBagLayoutPanelBOTTOM.SetPreferredSize(this.panel1, new System.Drawing.Size(300, 100));
            this.panel1.Size = new System.Drawing.Size(285, 16);
            this.panel1.TabIndex = 2;
            // 
            // lblIncomesValue
            // 
            this.lblIncomesValue.AutoSize = true;
            this.lblIncomesValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint5.Anchor = Infragistics.Win.Layout.AnchorType.Left;
            gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint5.Insets.Bottom = 3;
            gridBagConstraint5.Insets.Top = 3;
            gridBagConstraint5.OriginX = 1;
            gridBagConstraint5.OriginY = 0;
            this.ultraGridBagLayoutPanelBOTTOM.SetGridBagConstraint(this.lblIncomesValue, gridBagConstraint5);
            this.lblIncomesValue.Location = new System.Drawing.Point(105, 3);
            this.lblIncomesValue.Name = "lblIncomesValue";
            this.ultraGridBagLayoutPanelBOTTOM.SetPreferredSize(this.lblIncomesValue, new System.Drawing.Size(100, 13));
            this.lblIncomesValue.Size = new System.Drawing.Size(57, 13);
            this.lblIncomesValue.TabIndex = 1;
            this.lblIncomesValue.Text = "Ingresos";
            // 
            // lblTotalIncomes
            // 
            this.lblTotalIncomes.AutoSize = true;
            gridBagConstraint6.Anchor = Infragistics.Win.Layout.AnchorType.Left;
            gridBagConstraint6.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint6.Insets.Bottom = 3;
            gridBagConstraint6.Insets.Left = 10;
            gridBagConstraint6.Insets.Top = 3;
            gridBagConstraint6.OriginX = 0;
            gridBagConstraint6.OriginY = 0;
            this.ultraGridBagLayoutPanelBOTTOM.SetGridBagConstraint(this.lblTotalIncomes, gridBagConstraint6);
            this.lblTotalIncomes.Location = new System.Drawing.Point(10, 3);
            this.lblTotalIncomes.Name = "lblTotalIncomes";
            this.ultraGridBagLayoutPanelBOTTOM.SetPreferredSize(this.lblTotalIncomes, new System.Drawing.Size(100, 13));
            this.lblTotalIncomes.Size = new System.Drawing.Size(89, 13);
            this.lblTotalIncomes.TabIndex = 0;
            this.lblTotalIncomes.Text = "Ingresos totales:";
            // 
            // ultraTabPageControl11
            // 
            this.ultraTabPageControl11.Controls.Add(this.tableLayoutPanelOthersIndicators);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(2, 41);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(685, 302);
            // 
            // ultraTabPageControl12
            // 
            this.ultraTabPageControl12.Controls.Add(this.ultraGridBagLayoutPanel4);
            this.ultraTabPageControl12.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl12.Name = "ultraTabPageControl12";
            this.ultraTabPageControl12.Size = new System.Drawing.Size(685, 302);
            // 
            // ultraGridBagLayoutPanel4
            // 
            this.ultraGridBagLayoutPanel4.Controls.Add(this.ultraGridBagLayoutPanelBottomClientInd);
            this.ultraGridBagLayoutPanel4.Controls.Add(this.neoUltraGridClientIndicators);
            this.ultraGridBagLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel4.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel4.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel4.Name = "ultraGridBagLayoutPanel4";
            this.ultraGridBagLayoutPanel4.Size = new System.Drawing.Size(685, 302);
            this.ultraGridBagLayoutPanel4.TabIndex = 0;
            // 
            // ultraGridBagLayoutPanelBottomClientInd
            // 
            this.ultraGridBagLayoutPanelBottomClientInd.BackColor = System.Drawing.Color.Ivory;
            this.ultraGridBagLayoutPanelBottomClientInd.Controls.Add(this.lblExpensesClientValue);
            this.ultraGridBagLayoutPanelBottomClientInd.Controls.Add(this.lblTotalExpensesClient);
            this.ultraGridBagLayoutPanelBottomClientInd.Controls.Add(this.panel2);
            this.ultraGridBagLayoutPanelBottomClientInd.Controls.Add(this.lblIncomesClientValue);
            this.ultraGridBagLayoutPanelBottomClientInd.Controls.Add(this.lblTotalIncomesClient);
            this.ultraGridBagLayoutPanelBottomClientInd.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelBottomClientInd.ExpandToFitWidth = true;
            gridBagConstraint7.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint7.OriginX = 0;
            gridBagConstraint7.OriginY = 1;
            this.ultraGridBagLayoutPanel4.SetGridBagConstraint(this.ultraGridBagLayoutPanelBottomClientInd, gridBagConstraint7);
            this.ultraGridBagLayoutPanelBottomClientInd.Location = new System.Drawing.Point(0, 286);
            this.ultraGridBagLayoutPanelBottomClientInd.MinimumSize = new System.Drawing.Size(200, 16);
            this.ultraGridBagLayoutPanelBottomClientInd.Name = "ultraGridBagLayoutPanelBottomClientInd";
            this.ultraGridBagLayoutPanel4.SetPreferredSize(this.ultraGridBagLayoutPanelBottomClientInd, new System.Drawing.Size(200, 16));
            this.ultraGridBagLayoutPanelBottomClientInd.Size = new System.Drawing.Size(685, 16);
            this.ultraGridBagLayoutPanelBottomClientInd.TabIndex = 1;
            // 
            // lblExpensesClientValue
            // 
            this.lblExpensesClientValue.AutoSize = true;
            this.lblExpensesClientValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint8.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint8.Insets.Bottom = 3;
            gridBagConstraint8.Insets.Top = 3;
            gridBagConstraint8.OriginX = 4;
            gridBagConstraint8.OriginY = 0;
            this.ultraGridBagLayoutPanelBottomClientInd.SetGridBagConstraint(this.lblExpensesClientValue, gridBagConstraint8);
            this.lblExpensesClientValue.Location = new System.Drawing.Point(589, 3);
            this.lblExpensesClientValue.Name = "lblExpensesClientValue";
            this.ultraGridBagLayoutPanelBottomClientInd.SetPreferredSize(this.lblExpensesClientValue, new System.Drawing.Size(100, 13));
            this.lblExpensesClientValue.Size = new System.Drawing.Size(136, 13);
            this.lblExpensesClientValue.TabIndex = 4;
            this.lblExpensesClientValue.Text = "lblExpensesClientValue";
            // 
            // lblTotalExpensesClient
            // 
            this.lblTotalExpensesClient.AutoSize = true;
            gridBagConstraint9.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint9.Insets.Bottom = 3;
            gridBagConstraint9.Insets.Top = 3;
            gridBagConstraint9.OriginX = 3;
            gridBagConstraint9.OriginY = 0;
            this.ultraGridBagLayoutPanelBottomClientInd.SetGridBagConstraint(this.lblTotalExpensesClient, gridBagConstraint9);
            this.lblTotalExpensesClient.Location = new System.Drawing.Point(493, 3);
            this.lblTotalExpensesClient.Name = "lblTotalExpensesClient";
            this.ultraGridBagLayoutPanelBottomClientInd.SetPreferredSize(this.lblTotalExpensesClient, new System.Drawing.Size(100, 13));
            this.lblTotalExpensesClient.Size = new System.Drawing.Size(114, 13);
            this.lblTotalExpensesClient.TabIndex = 3;
            this.lblTotalExpensesClient.Text = "lblTotalExpensesClient";
            // 
            // panel2
            // 
            gridBagConstraint10.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint10.OriginX = 2;
            gridBagConstraint10.OriginY = 0;
            this.ultraGridBagLayoutPanelBottomClientInd.SetGridBagConstraint(this.panel2, gridBagConstraint10);
            this.panel2.Location = new System.Drawing.Point(203, 0);
            this.panel2.Name = "panel2";
            this.ultraGridBagLayoutPanelBottomClientInd.SetPreferredSize(this.panel2, new System.Drawing.Size(300, 100));
            this.panel2.Size = new System.Drawing.Size(290, 16);
            this.panel2.TabIndex = 2;
            // 
            // lblIncomesClientValue
            // 
            this.lblIncomesClientValue.AutoSize = true;
            this.lblIncomesClientValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint11.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint11.Insets.Bottom = 3;
            gridBagConstraint11.Insets.Top = 3;
            gridBagConstraint11.OriginX = 1;
            gridBagConstraint11.OriginY = 0;
            this.ultraGridBagLayoutPanelBottomClientInd.SetGridBagConstraint(this.lblIncomesClientValue, gridBagConstraint11);
            this.lblIncomesClientValue.Location = new System.Drawing.Point(107, 3);
            this.lblIncomesClientValue.Name = "lblIncomesClientValue";
            this.ultraGridBagLayoutPanelBottomClientInd.SetPreferredSize(this.lblIncomesClientValue, new System.Drawing.Size(100, 13));
            this.lblIncomesClientValue.Size = new System.Drawing.Size(132, 13);
            this.lblIncomesClientValue.TabIndex = 1;
            this.lblIncomesClientValue.Text = "lblIncomesClientValue";
            // 
            // lblTotalIncomesClient
            // 
            this.lblTotalIncomesClient.AutoSize = true;
            gridBagConstraint12.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint12.Insets.Bottom = 3;
            gridBagConstraint12.Insets.Left = 10;
            gridBagConstraint12.Insets.Top = 3;
            gridBagConstraint12.OriginX = 0;
            gridBagConstraint12.OriginY = 0;
            this.ultraGridBagLayoutPanelBottomClientInd.SetGridBagConstraint(this.lblTotalIncomesClient, gridBagConstraint12);
            this.lblTotalIncomesClient.Location = new System.Drawing.Point(10, 3);
            this.lblTotalIncomesClient.Name = "lblTotalIncomesClient";
            this.ultraGridBagLayoutPanelBottomClientInd.SetPreferredSize(this.lblTotalIncomesClient, new System.Drawing.Size(100, 13));
            this.lblTotalIncomesClient.Size = new System.Drawing.Size(108, 13);
            this.lblTotalIncomesClient.TabIndex = 0;
            this.lblTotalIncomesClient.Text = "lblTotalIncomesClient";
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this.ProjectForm_Fill_Panel;
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MdiMergeable = false;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            buttonTool2.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance3.Image = global::Neo.Properties.Resources._16_SAVE;
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool3.SharedProps.Caption = "btnSave";
            buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance4.Image = global::Neo.Properties.Resources._16_document;
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool4.SharedProps.Caption = "btnReport";
            buttonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // ProjectForm_Fill_Panel
            // 
            this.ProjectForm_Fill_Panel.Controls.Add(this.ProjectForm_Fill_Panel_Fill_Panel);
            this.ProjectForm_Fill_Panel.Controls.Add(this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left);
            this.ProjectForm_Fill_Panel.Controls.Add(this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right);
            this.ProjectForm_Fill_Panel.Controls.Add(this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top);
            this.ProjectForm_Fill_Panel.Controls.Add(this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom);
            this.ProjectForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ProjectForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectForm_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.ProjectForm_Fill_Panel.Name = "ProjectForm_Fill_Panel";
            this.ProjectForm_Fill_Panel.Size = new System.Drawing.Size(709, 508);
            this.ProjectForm_Fill_Panel.TabIndex = 0;
            // 
            // ProjectForm_Fill_Panel_Fill_Panel
            // 
            this.ProjectForm_Fill_Panel_Fill_Panel.BackColor = System.Drawing.Color.White;
            this.ProjectForm_Fill_Panel_Fill_Panel.Controls.Add(this.tableLayoutPanel4);
            this.ProjectForm_Fill_Panel_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ProjectForm_Fill_Panel_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectForm_Fill_Panel_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.ProjectForm_Fill_Panel_Fill_Panel.Name = "ProjectForm_Fill_Panel_Fill_Panel";
            this.ProjectForm_Fill_Panel_Fill_Panel.Size = new System.Drawing.Size(709, 480);
            this.ProjectForm_Fill_Panel_Fill_Panel.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.ultraGroupBoxGeneralInfo, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.ultraTabControl1, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(709, 480);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // ultraGroupBoxGeneralInfo
            // 
            this.ultraGroupBoxGeneralInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBoxGeneralInfo.Controls.Add(this.ultraGridBagLayoutPanel3);
            this.ultraGroupBoxGeneralInfo.Location = new System.Drawing.Point(10, 10);
            this.ultraGroupBoxGeneralInfo.Margin = new System.Windows.Forms.Padding(10);
            this.ultraGroupBoxGeneralInfo.Name = "ultraGroupBoxGeneralInfo";
            this.ultraGroupBoxGeneralInfo.Size = new System.Drawing.Size(689, 95);
            this.ultraGroupBoxGeneralInfo.TabIndex = 0;
            this.ultraGroupBoxGeneralInfo.Text = "ultraGroupBox1";
            this.ultraGroupBoxGeneralInfo.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ultraGridBagLayoutPanel3
            // 
            this.ultraGridBagLayoutPanel3.Controls.Add(this.neoListBoxVisibility);
            this.ultraGridBagLayoutPanel3.Controls.Add(this.neoTextBoxCode);
            this.ultraGridBagLayoutPanel3.Controls.Add(this.neoTextBoxAcronim);
            this.ultraGridBagLayoutPanel3.Controls.Add(this.neoListBoxCenter);
            this.ultraGridBagLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel3.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel3.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel3.Location = new System.Drawing.Point(2, 19);
            this.ultraGridBagLayoutPanel3.Name = "ultraGridBagLayoutPanel3";
            this.ultraGridBagLayoutPanel3.Size = new System.Drawing.Size(685, 74);
            this.ultraGridBagLayoutPanel3.TabIndex = 0;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl6);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl7);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl8);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl9);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl10);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl11);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl12);
            this.ultraTabControl1.Location = new System.Drawing.Point(10, 125);
            this.ultraTabControl1.Margin = new System.Windows.Forms.Padding(10);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(689, 345);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Excel;
            appearance6.BackColor = System.Drawing.Color.White;
            this.ultraTabControl1.TabHeaderAreaAppearance = appearance6;
            this.ultraTabControl1.TabIndex = 1;
            this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit;
            ultraTab1.Key = TAB_FEATURES;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = TAB_FEATURES;
            ultraTab2.Key = TAB_PLANING;
            ultraTab2.TabPage = this.ultraTabPageControl7;
            ultraTab2.Text = TAB_PLANING;
            ultraTab3.Key = TAB_RESOURCES;
            ultraTab3.TabPage = this.ultraTabPageControl2;
            ultraTab3.Text = TAB_RESOURCES;
            ultraTab4.Key = TAB_OUTPUTS;
            ultraTab4.TabPage = this.ultraTabPageControl3;
            ultraTab4.Text = TAB_OUTPUTS;
            ultraTab5.Key = TAB_METODOLOGY;
            ultraTab5.TabPage = this.ultraTabPageControl4;
            ultraTab5.Text = TAB_METODOLOGY;
            ultraTab6.Key = TAB_DESCRIPTION;
            ultraTab6.TabPage = this.ultraTabPageControl6;
            ultraTab6.Text = TAB_DESCRIPTION;
            ultraTab7.Key = TAB_REGISTRY;
            ultraTab7.TabPage = this.ultraTabPageControl8;
            ultraTab7.Text = TAB_REGISTRY;
            ultraTab8.Key = TAB_FILES;
            ultraTab8.TabPage = this.ultraTabPageControl9;
            ultraTab8.Text = TAB_FILES;
            ultraTab9.Key = TAB_INDICATORS;
            ultraTab9.TabPage = this.ultraTabPageControl10;
            ultraTab9.Text = TAB_INDICATORS;
            ultraTab10.Key = TAB_OTHER_INDICATORS;
            ultraTab10.TabPage = this.ultraTabPageControl11;
            ultraTab10.Text = TAB_OTHER_INDICATORS;
            ultraTab11.Key = TAB_CLIENT_INDICATORS;
            ultraTab11.TabPage = this.ultraTabPageControl12;
            ultraTab11.Text = TAB_CLIENT_INDICATORS;
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(685, 302);
            // 
            // _ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left
            // 
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left.Name = "_ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left";
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 480);
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right
            // 
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(709, 28);
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right.Name = "_ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right";
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 480);
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top
            // 
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top.Name = "_ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top";
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(709, 28);
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom
            // 
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 508);
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom.Name = "_ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom";
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(709, 0);
            this._ProjectForm_Fill_Panel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(685, 367);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 10);
            this.label2.Margin = new System.Windows.Forms.Padding(10, 10, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "lblHistory";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 117);
            this.label3.Margin = new System.Windows.Forms.Padding(10, 10, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "lblDescription";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 224);
            this.label4.Margin = new System.Windows.Forms.Padding(10, 10, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "lblOutputs";
            // 
            // saveExcelDialog
            // 
            this.saveExcelDialog.DefaultExt = "xls";
            this.saveExcelDialog.Filter = "Excel(*.xls)|*.xls";
            // 
            // neoListBoxVisibility
            // 
            this.neoListBoxVisibility.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoListBoxVisibility.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxVisibility.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxVisibility.ContentColor = System.Drawing.Color.Empty;
            this.neoListBoxVisibility.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint13.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint13.Insets.Bottom = 10;
            gridBagConstraint13.Insets.Left = 10;
            gridBagConstraint13.Insets.Right = 10;
            gridBagConstraint13.Insets.Top = 10;
            gridBagConstraint13.OriginX = 1;
            gridBagConstraint13.OriginY = 1;
            this.ultraGridBagLayoutPanel3.SetGridBagConstraint(this.neoListBoxVisibility, gridBagConstraint13);
            this.neoListBoxVisibility.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.neoListBoxVisibility.Label = "lblVisibility";
            this.neoListBoxVisibility.LabelWidth = 81;
            this.neoListBoxVisibility.Location = new System.Drawing.Point(452, 43);
            this.neoListBoxVisibility.Margin = new System.Windows.Forms.Padding(0);
            this.neoListBoxVisibility.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxVisibility.Name = "neoListBoxVisibility";
            this.ultraGridBagLayoutPanel3.SetPreferredSize(this.neoListBoxVisibility, new System.Drawing.Size(223, 23));
            this.neoListBoxVisibility.ReadOnly = false;
            this.neoListBoxVisibility.SelectedItemIndex = -1;
            this.neoListBoxVisibility.SelectedItemTag = "";
            this.neoListBoxVisibility.SelectedItemText = "";
            this.neoListBoxVisibility.Size = new System.Drawing.Size(223, 23);
            this.neoListBoxVisibility.TabIndex = 4;
            this.neoListBoxVisibility.TextEditable = false;
            this.neoListBoxVisibility.SelectionChanged += new System.EventHandler(this.headerInfo_Modified);
            // 
            // neoTextBoxCode
            // 
            this.neoTextBoxCode.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxCode.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxCode.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint14.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint14.Insets.Left = 10;
            gridBagConstraint14.Insets.Right = 10;
            gridBagConstraint14.Insets.Top = 10;
            gridBagConstraint14.OriginX = 1;
            gridBagConstraint14.OriginY = 0;
            this.ultraGridBagLayoutPanel3.SetGridBagConstraint(this.neoTextBoxCode, gridBagConstraint14);
            this.neoTextBoxCode.HorizontalMultilineLayout = true;
            this.neoTextBoxCode.IsRequired = false;
            this.neoTextBoxCode.Label = "lblCode";
            this.neoTextBoxCode.LabelWidth = 81;
            this.neoTextBoxCode.Location = new System.Drawing.Point(452, 10);
            this.neoTextBoxCode.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxCode.MaxLength = 32767;
            this.neoTextBoxCode.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxCode.Multiline = false;
            this.neoTextBoxCode.Name = "neoTextBoxCode";
            this.neoTextBoxCode.PasswordBox = false;
            this.ultraGridBagLayoutPanel3.SetPreferredSize(this.neoTextBoxCode, new System.Drawing.Size(223, 23));
            this.neoTextBoxCode.ReadOnly = false;
            this.neoTextBoxCode.Size = new System.Drawing.Size(223, 23);
            this.neoTextBoxCode.TabIndex = 2;
            this.neoTextBoxCode.Changed += new System.EventHandler(this.headerInfo_Modified);
            // 
            // neoTextBoxAcronim
            // 
            this.neoTextBoxAcronim.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.neoTextBoxAcronim.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxAcronim.ContentColor = System.Drawing.Color.LightYellow;
            this.neoTextBoxAcronim.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint15.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint15.Insets.Left = 10;
            gridBagConstraint15.Insets.Right = 10;
            gridBagConstraint15.Insets.Top = 10;
            gridBagConstraint15.OriginX = 0;
            gridBagConstraint15.OriginY = 0;
            this.ultraGridBagLayoutPanel3.SetGridBagConstraint(this.neoTextBoxAcronim, gridBagConstraint15);
            this.neoTextBoxAcronim.HorizontalMultilineLayout = true;
            this.neoTextBoxAcronim.IsRequired = true;
            this.neoTextBoxAcronim.Label = "lblAcronim";
            this.neoTextBoxAcronim.LabelWidth = 140;
            this.neoTextBoxAcronim.Location = new System.Drawing.Point(10, 10);
            this.neoTextBoxAcronim.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxAcronim.MaxLength = 32767;
            this.neoTextBoxAcronim.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxAcronim.Multiline = false;
            this.neoTextBoxAcronim.Name = "neoTextBoxAcronim";
            this.neoTextBoxAcronim.PasswordBox = false;
            this.ultraGridBagLayoutPanel3.SetPreferredSize(this.neoTextBoxAcronim, new System.Drawing.Size(422, 23));
            this.neoTextBoxAcronim.ReadOnly = false;
            this.neoTextBoxAcronim.Size = new System.Drawing.Size(422, 23);
            this.neoTextBoxAcronim.TabIndex = 1;
            this.neoTextBoxAcronim.Changed += new System.EventHandler(this.headerInfo_Modified);
            // 
            // neoListBoxCenter
            // 
            this.neoListBoxCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoListBoxCenter.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxCenter.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxCenter.ContentColor = System.Drawing.Color.LightYellow;
            this.neoListBoxCenter.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint16.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint16.Insets.Bottom = 10;
            gridBagConstraint16.Insets.Left = 10;
            gridBagConstraint16.Insets.Right = 10;
            gridBagConstraint16.Insets.Top = 10;
            gridBagConstraint16.OriginX = 0;
            gridBagConstraint16.OriginY = 1;
            this.ultraGridBagLayoutPanel3.SetGridBagConstraint(this.neoListBoxCenter, gridBagConstraint16);
            this.neoListBoxCenter.IsRequired = true;
            this.neoListBoxCenter.Label = "lblCenter";
            this.neoListBoxCenter.LabelWidth = 140;
            this.neoListBoxCenter.Location = new System.Drawing.Point(10, 43);
            this.neoListBoxCenter.Margin = new System.Windows.Forms.Padding(0);
            this.neoListBoxCenter.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxCenter.Name = "neoListBoxCenter";
            this.ultraGridBagLayoutPanel3.SetPreferredSize(this.neoListBoxCenter, new System.Drawing.Size(422, 23));
            this.neoListBoxCenter.ReadOnly = false;
            this.neoListBoxCenter.SelectedAdminItem = -1;
            this.neoListBoxCenter.SelectedItemIndex = -1;
            this.neoListBoxCenter.SelectedItemTag = "";
            this.neoListBoxCenter.SelectedItemText = "";
            this.neoListBoxCenter.Size = new System.Drawing.Size(422, 23);
            this.neoListBoxCenter.TabIndex = 3;
            this.neoListBoxCenter.TextEditable = false;
            this.neoListBoxCenter.SelectionChanged += new System.EventHandler(this.headerInfo_Modified);
            // 
            // neoTextBoxName
            // 
            this.neoTextBoxName.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.SetColumnSpan(this.neoTextBoxName, 2);
            this.neoTextBoxName.ContentColor = System.Drawing.Color.LightYellow;
            this.neoTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoTextBoxName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxName.HorizontalMultilineLayout = true;
            this.neoTextBoxName.IsRequired = true;
            this.neoTextBoxName.Label = "lblName";
            this.neoTextBoxName.LabelWidth = 0;
            this.neoTextBoxName.Location = new System.Drawing.Point(10, 23);
            this.neoTextBoxName.Margin = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.neoTextBoxName.MaxLength = 32767;
            this.neoTextBoxName.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxName.Multiline = true;
            this.neoTextBoxName.Name = "neoTextBoxName";
            this.neoTextBoxName.PasswordBox = false;
            this.neoTextBoxName.ReadOnly = false;
            this.neoTextBoxName.Size = new System.Drawing.Size(665, 28);
            this.neoTextBoxName.TabIndex = 0;
            this.neoTextBoxName.Changed += new System.EventHandler(this.featuresInfoTab_Modified);
            // 
            // neoTextBoxObjective
            // 
            this.neoTextBoxObjective.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.SetColumnSpan(this.neoTextBoxObjective, 2);
            this.neoTextBoxObjective.ContentColor = System.Drawing.Color.LightYellow;
            this.neoTextBoxObjective.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoTextBoxObjective.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxObjective.HorizontalMultilineLayout = true;
            this.neoTextBoxObjective.IsRequired = true;
            this.neoTextBoxObjective.Label = "";
            this.neoTextBoxObjective.LabelWidth = 0;
            this.neoTextBoxObjective.Location = new System.Drawing.Point(10, 84);
            this.neoTextBoxObjective.Margin = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.neoTextBoxObjective.MaxLength = 32767;
            this.neoTextBoxObjective.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxObjective.Multiline = true;
            this.neoTextBoxObjective.Name = "neoTextBoxObjective";
            this.neoTextBoxObjective.PasswordBox = false;
            this.neoTextBoxObjective.ReadOnly = false;
            this.neoTextBoxObjective.Size = new System.Drawing.Size(665, 28);
            this.neoTextBoxObjective.TabIndex = 1;
            this.neoTextBoxObjective.Changed += new System.EventHandler(this.featuresInfoTab_Modified);
            // 
            // neoListBoxAdminBudgetEntry
            // 
            this.neoListBoxAdminBudgetEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoListBoxAdminBudgetEntry.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxAdminBudgetEntry.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxAdminBudgetEntry.ContentColor = System.Drawing.Color.White;
            this.neoListBoxAdminBudgetEntry.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxAdminBudgetEntry.IsRequired = false;
            this.neoListBoxAdminBudgetEntry.Label = "lblBudgetEntryType";
            this.neoListBoxAdminBudgetEntry.LabelWidth = 110;
            this.neoListBoxAdminBudgetEntry.Location = new System.Drawing.Point(10, 97);
            this.neoListBoxAdminBudgetEntry.Margin = new System.Windows.Forms.Padding(10);
            this.neoListBoxAdminBudgetEntry.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxAdminBudgetEntry.Name = "neoListBoxAdminBudgetEntry";
            this.neoListBoxAdminBudgetEntry.ReadOnly = false;
            this.neoListBoxAdminBudgetEntry.SelectedAdminItem = -1;
            this.neoListBoxAdminBudgetEntry.SelectedItemIndex = -1;
            this.neoListBoxAdminBudgetEntry.SelectedItemTag = "";
            this.neoListBoxAdminBudgetEntry.SelectedItemText = "";
            this.neoListBoxAdminBudgetEntry.Size = new System.Drawing.Size(310, 23);
            this.neoListBoxAdminBudgetEntry.TabIndex = 8;
            this.neoListBoxAdminBudgetEntry.TextEditable = false;
            this.neoListBoxAdminBudgetEntry.SelectionChanged += new System.EventHandler(this.featuresInfoTab_Modified);
            // 
            // neoListBoxAdminType
            // 
            this.neoListBoxAdminType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoListBoxAdminType.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxAdminType.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxAdminType.ContentColor = System.Drawing.Color.White;
            this.neoListBoxAdminType.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxAdminType.IsRequired = false;
            this.neoListBoxAdminType.Label = "lblTypeProject";
            this.neoListBoxAdminType.LabelWidth = 110;
            this.neoListBoxAdminType.Location = new System.Drawing.Point(10, 10);
            this.neoListBoxAdminType.Margin = new System.Windows.Forms.Padding(10);
            this.neoListBoxAdminType.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxAdminType.Name = "neoListBoxAdminType";
            this.neoListBoxAdminType.ReadOnly = false;
            this.neoListBoxAdminType.SelectedAdminItem = -1;
            this.neoListBoxAdminType.SelectedItemIndex = -1;
            this.neoListBoxAdminType.SelectedItemTag = "";
            this.neoListBoxAdminType.SelectedItemText = "";
            this.neoListBoxAdminType.Size = new System.Drawing.Size(310, 23);
            this.neoListBoxAdminType.TabIndex = 2;
            this.neoListBoxAdminType.TextEditable = false;
            this.neoListBoxAdminType.SelectionChanged += new System.EventHandler(this.featuresInfoTab_Modified);
            // 
            // neoListBoxAdminParticipation
            // 
            this.neoListBoxAdminParticipation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoListBoxAdminParticipation.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxAdminParticipation.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxAdminParticipation.ContentColor = System.Drawing.Color.White;
            this.neoListBoxAdminParticipation.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxAdminParticipation.IsRequired = false;
            this.neoListBoxAdminParticipation.Label = "lblParticipationType";
            this.neoListBoxAdminParticipation.LabelWidth = 110;
            this.neoListBoxAdminParticipation.Location = new System.Drawing.Point(340, 68);
            this.neoListBoxAdminParticipation.Margin = new System.Windows.Forms.Padding(10);
            this.neoListBoxAdminParticipation.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxAdminParticipation.Name = "neoListBoxAdminParticipation";
            this.neoListBoxAdminParticipation.ReadOnly = false;
            this.neoListBoxAdminParticipation.SelectedAdminItem = -1;
            this.neoListBoxAdminParticipation.SelectedItemIndex = -1;
            this.neoListBoxAdminParticipation.SelectedItemTag = "";
            this.neoListBoxAdminParticipation.SelectedItemText = "";
            this.neoListBoxAdminParticipation.Size = new System.Drawing.Size(311, 23);
            this.neoListBoxAdminParticipation.TabIndex = 7;
            this.neoListBoxAdminParticipation.TextEditable = false;
            this.neoListBoxAdminParticipation.SelectionChanged += new System.EventHandler(this.featuresInfoTab_Modified);
            // 
            // neoListBoxAdminFinancial
            // 
            this.neoListBoxAdminFinancial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoListBoxAdminFinancial.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxAdminFinancial.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxAdminFinancial.ContentColor = System.Drawing.Color.White;
            this.neoListBoxAdminFinancial.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxAdminFinancial.IsRequired = false;
            this.neoListBoxAdminFinancial.Label = "lblFinancialType";
            this.neoListBoxAdminFinancial.LabelWidth = 110;
            this.neoListBoxAdminFinancial.Location = new System.Drawing.Point(340, 10);
            this.neoListBoxAdminFinancial.Margin = new System.Windows.Forms.Padding(10);
            this.neoListBoxAdminFinancial.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxAdminFinancial.Name = "neoListBoxAdminFinancial";
            this.neoListBoxAdminFinancial.ReadOnly = false;
            this.neoListBoxAdminFinancial.SelectedAdminItem = -1;
            this.neoListBoxAdminFinancial.SelectedItemIndex = -1;
            this.neoListBoxAdminFinancial.SelectedItemTag = "";
            this.neoListBoxAdminFinancial.SelectedItemText = "";
            this.neoListBoxAdminFinancial.Size = new System.Drawing.Size(311, 23);
            this.neoListBoxAdminFinancial.TabIndex = 3;
            this.neoListBoxAdminFinancial.TextEditable = false;
            this.neoListBoxAdminFinancial.SelectionChanged += new System.EventHandler(this.featuresInfoTab_Modified);
            // 
            // neoListBoxAdminNotification
            // 
            this.neoListBoxAdminNotification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoListBoxAdminNotification.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxAdminNotification.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxAdminNotification.ContentColor = System.Drawing.Color.White;
            this.neoListBoxAdminNotification.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxAdminNotification.IsRequired = false;
            this.neoListBoxAdminNotification.Label = "lblNotificationType";
            this.neoListBoxAdminNotification.LabelWidth = 110;
            this.neoListBoxAdminNotification.Location = new System.Drawing.Point(10, 68);
            this.neoListBoxAdminNotification.Margin = new System.Windows.Forms.Padding(10);
            this.neoListBoxAdminNotification.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxAdminNotification.Name = "neoListBoxAdminNotification";
            this.neoListBoxAdminNotification.ReadOnly = false;
            this.neoListBoxAdminNotification.SelectedAdminItem = -1;
            this.neoListBoxAdminNotification.SelectedItemIndex = -1;
            this.neoListBoxAdminNotification.SelectedItemTag = "";
            this.neoListBoxAdminNotification.SelectedItemText = "";
            this.neoListBoxAdminNotification.Size = new System.Drawing.Size(310, 23);
            this.neoListBoxAdminNotification.TabIndex = 6;
            this.neoListBoxAdminNotification.TextEditable = false;
            this.neoListBoxAdminNotification.SelectionChanged += new System.EventHandler(this.featuresInfoTab_Modified);
            // 
            // neoListBoxAdminIniciative
            // 
            this.neoListBoxAdminIniciative.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoListBoxAdminIniciative.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxAdminIniciative.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxAdminIniciative.ContentColor = System.Drawing.Color.White;
            this.neoListBoxAdminIniciative.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxAdminIniciative.IsRequired = false;
            this.neoListBoxAdminIniciative.Label = "lblIniciativeType";
            this.neoListBoxAdminIniciative.LabelWidth = 110;
            this.neoListBoxAdminIniciative.Location = new System.Drawing.Point(10, 39);
            this.neoListBoxAdminIniciative.Margin = new System.Windows.Forms.Padding(10);
            this.neoListBoxAdminIniciative.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxAdminIniciative.Name = "neoListBoxAdminIniciative";
            this.neoListBoxAdminIniciative.ReadOnly = false;
            this.neoListBoxAdminIniciative.SelectedAdminItem = -1;
            this.neoListBoxAdminIniciative.SelectedItemIndex = -1;
            this.neoListBoxAdminIniciative.SelectedItemTag = "";
            this.neoListBoxAdminIniciative.SelectedItemText = "";
            this.neoListBoxAdminIniciative.Size = new System.Drawing.Size(310, 23);
            this.neoListBoxAdminIniciative.TabIndex = 4;
            this.neoListBoxAdminIniciative.TextEditable = false;
            this.neoListBoxAdminIniciative.SelectionChanged += new System.EventHandler(this.featuresInfoTab_Modified);
            // 
            // neoListBoxAdminScope
            // 
            this.neoListBoxAdminScope.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoListBoxAdminScope.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxAdminScope.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxAdminScope.ContentColor = System.Drawing.Color.White;
            this.neoListBoxAdminScope.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxAdminScope.IsRequired = false;
            this.neoListBoxAdminScope.Label = "lblScopeType";
            this.neoListBoxAdminScope.LabelWidth = 110;
            this.neoListBoxAdminScope.Location = new System.Drawing.Point(340, 39);
            this.neoListBoxAdminScope.Margin = new System.Windows.Forms.Padding(10);
            this.neoListBoxAdminScope.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxAdminScope.Name = "neoListBoxAdminScope";
            this.neoListBoxAdminScope.ReadOnly = false;
            this.neoListBoxAdminScope.SelectedAdminItem = -1;
            this.neoListBoxAdminScope.SelectedItemIndex = -1;
            this.neoListBoxAdminScope.SelectedItemTag = "";
            this.neoListBoxAdminScope.SelectedItemText = "";
            this.neoListBoxAdminScope.Size = new System.Drawing.Size(311, 23);
            this.neoListBoxAdminScope.TabIndex = 5;
            this.neoListBoxAdminScope.TextEditable = false;
            this.neoListBoxAdminScope.SelectionChanged += new System.EventHandler(this.featuresInfoTab_Modified);
            // 
            // neoTextBoxNotification
            // 
            this.neoTextBoxNotification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoTextBoxNotification.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxNotification.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxNotification.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxNotification.HorizontalMultilineLayout = true;
            this.neoTextBoxNotification.IsRequired = false;
            this.neoTextBoxNotification.Label = "lblUndefined";
            this.neoTextBoxNotification.LabelWidth = 110;
            this.neoTextBoxNotification.Location = new System.Drawing.Point(340, 97);
            this.neoTextBoxNotification.Margin = new System.Windows.Forms.Padding(10);
            this.neoTextBoxNotification.MaxLength = 32767;
            this.neoTextBoxNotification.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxNotification.Multiline = false;
            this.neoTextBoxNotification.Name = "neoTextBoxNotification";
            this.neoTextBoxNotification.PasswordBox = false;
            this.neoTextBoxNotification.ReadOnly = false;
            this.neoTextBoxNotification.Size = new System.Drawing.Size(311, 23);
            this.neoTextBoxNotification.TabIndex = 9;
            this.neoTextBoxNotification.Changed += new System.EventHandler(this.featuresInfoTab_Modified);
            // 
            // neoTextBoxResources
            // 
            this.neoTextBoxResources.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxResources.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoTextBoxResources.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxResources.HorizontalMultilineLayout = true;
            this.neoTextBoxResources.IsRequired = false;
            this.neoTextBoxResources.Label = "";
            this.neoTextBoxResources.LabelWidth = 0;
            this.neoTextBoxResources.Location = new System.Drawing.Point(10, 150);
            this.neoTextBoxResources.Margin = new System.Windows.Forms.Padding(10, 0, 10, 8);
            this.neoTextBoxResources.MaxLength = 32767;
            this.neoTextBoxResources.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxResources.Multiline = true;
            this.neoTextBoxResources.Name = "neoTextBoxResources";
            this.neoTextBoxResources.PasswordBox = false;
            this.neoTextBoxResources.ReadOnly = false;
            this.neoTextBoxResources.Size = new System.Drawing.Size(665, 59);
            this.neoTextBoxResources.TabIndex = 3;
            this.neoTextBoxResources.Changed += new System.EventHandler(this.resourcesInfoTab_Modified);
            // 
            // neoTextBoxProviders
            // 
            this.neoTextBoxProviders.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxProviders.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxProviders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoTextBoxProviders.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxProviders.HorizontalMultilineLayout = true;
            this.neoTextBoxProviders.IsRequired = false;
            this.neoTextBoxProviders.Label = "";
            this.neoTextBoxProviders.LabelWidth = 0;
            this.neoTextBoxProviders.Location = new System.Drawing.Point(10, 233);
            this.neoTextBoxProviders.Margin = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.neoTextBoxProviders.MaxLength = 32767;
            this.neoTextBoxProviders.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxProviders.Multiline = true;
            this.neoTextBoxProviders.Name = "neoTextBoxProviders";
            this.neoTextBoxProviders.PasswordBox = false;
            this.neoTextBoxProviders.ReadOnly = false;
            this.neoTextBoxProviders.Size = new System.Drawing.Size(665, 59);
            this.neoTextBoxProviders.TabIndex = 4;
            this.neoTextBoxProviders.Changed += new System.EventHandler(this.resourcesInfoTab_Modified);
            // 
            // neoUltraGridParticipants
            // 
            this.neoUltraGridParticipants.AllowUpdate = true;
            this.neoUltraGridParticipants.AutoResizeColumns = true;
            this.neoUltraGridParticipants.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridParticipants.ButtonAddVisible = true;
            this.neoUltraGridParticipants.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridParticipants.ButtonDeleteVisible = true;
            this.neoUltraGridParticipants.ButtonExcelExportVisible = true;
            this.neoUltraGridParticipants.ButtonRefreshVisible = false;
            this.neoUltraGridParticipants.ButtonRightText = "A cliente";
            this.neoUltraGridParticipants.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridParticipants.ButtonRightVisible = false;
            this.neoUltraGridParticipants.ButtonSendVisible = false;
            this.neoUltraGridParticipants.ButtonUndoVisible = false;
            this.neoUltraGridParticipants.ButtonViewText = "Editar";
            this.neoUltraGridParticipants.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridParticipants.ButtonViewVisible = false;
            this.neoUltraGridParticipants.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridParticipants.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridParticipants.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridParticipants.ColumnWidths = null;
            this.neoUltraGridParticipants.DataSource = null;
            this.neoUltraGridParticipants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridParticipants.FooterVisible = true;
            this.neoUltraGridParticipants.GroupByBoxHidden = true;
            this.neoUltraGridParticipants.HeaderLabel = "lblHeader";
            this.neoUltraGridParticipants.HeaderLabelVisible = true;
            this.neoUltraGridParticipants.Location = new System.Drawing.Point(10, 10);
            this.neoUltraGridParticipants.Margin = new System.Windows.Forms.Padding(10);
            this.neoUltraGridParticipants.Name = "neoUltraGridParticipants";
            this.neoUltraGridParticipants.Size = new System.Drawing.Size(665, 114);
            this.neoUltraGridParticipants.TabIndex = 5;
            this.neoUltraGridParticipants.ToolbarHeight = 22;
            this.neoUltraGridParticipants.ToolBarVisible = true;
            this.neoUltraGridParticipants.UsePercentualWidths = true;
            this.neoUltraGridParticipants.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGridParticipants_clickCell);
            this.neoUltraGridParticipants.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGridParticipants_initializeRowEvent);
            this.neoUltraGridParticipants.exportToExcelEvent += new System.EventHandler(this.neoUltraGridParticipants_exportToExcelEvent);
            this.neoUltraGridParticipants.addEvent += new System.EventHandler(this.neoUltraGridParticipants_addParticipant);
            this.neoUltraGridParticipants.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridParticipants_afterCellUpdateEvent);
            this.neoUltraGridParticipants.deleteEvent += new System.EventHandler(this.neoUltraGridParticipants_deleteParticipant);
            // 
            // neoTextBoxOutputs
            // 
            this.neoTextBoxOutputs.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxOutputs.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoTextBoxOutputs.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxOutputs.HorizontalMultilineLayout = true;
            this.neoTextBoxOutputs.IsRequired = false;
            this.neoTextBoxOutputs.Label = "";
            this.neoTextBoxOutputs.LabelWidth = 0;
            this.neoTextBoxOutputs.Location = new System.Drawing.Point(10, 174);
            this.neoTextBoxOutputs.Margin = new System.Windows.Forms.Padding(10, 0, 10, 5);
            this.neoTextBoxOutputs.MaxLength = 32767;
            this.neoTextBoxOutputs.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxOutputs.Multiline = true;
            this.neoTextBoxOutputs.Name = "neoTextBoxOutputs";
            this.neoTextBoxOutputs.PasswordBox = false;
            this.neoTextBoxOutputs.ReadOnly = false;
            this.neoTextBoxOutputs.Size = new System.Drawing.Size(665, 123);
            this.neoTextBoxOutputs.TabIndex = 1;
            this.neoTextBoxOutputs.Changed += new System.EventHandler(this.outputsInfo_modified);
            // 
            // neoTextBoxHistory
            // 
            this.neoTextBoxHistory.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxHistory.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoTextBoxHistory.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxHistory.HorizontalMultilineLayout = true;
            this.neoTextBoxHistory.IsRequired = false;
            this.neoTextBoxHistory.Label = "";
            this.neoTextBoxHistory.LabelWidth = 0;
            this.neoTextBoxHistory.Location = new System.Drawing.Point(10, 23);
            this.neoTextBoxHistory.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.neoTextBoxHistory.MaxLength = 32767;
            this.neoTextBoxHistory.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxHistory.Multiline = true;
            this.neoTextBoxHistory.Name = "neoTextBoxHistory";
            this.neoTextBoxHistory.PasswordBox = false;
            this.neoTextBoxHistory.ReadOnly = false;
            this.neoTextBoxHistory.Size = new System.Drawing.Size(665, 128);
            this.neoTextBoxHistory.TabIndex = 0;
            this.neoTextBoxHistory.Changed += new System.EventHandler(this.outputsInfo_modified);
            // 
            // neoTextBoxMetodology
            // 
            this.neoTextBoxMetodology.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoTextBoxMetodology.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxMetodology.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxMetodology.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxMetodology.HorizontalMultilineLayout = true;
            this.neoTextBoxMetodology.IsRequired = false;
            this.neoTextBoxMetodology.Label = "";
            this.neoTextBoxMetodology.LabelWidth = 0;
            this.neoTextBoxMetodology.Location = new System.Drawing.Point(10, 36);
            this.neoTextBoxMetodology.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxMetodology.MaxLength = 32767;
            this.neoTextBoxMetodology.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxMetodology.Multiline = true;
            this.neoTextBoxMetodology.Name = "neoTextBoxMetodology";
            this.neoTextBoxMetodology.PasswordBox = false;
            this.neoTextBoxMetodology.ReadOnly = false;
            this.neoTextBoxMetodology.Size = new System.Drawing.Size(665, 193);
            this.neoTextBoxMetodology.TabIndex = 0;
            this.neoTextBoxMetodology.Changed += new System.EventHandler(this.metodologyInfo_modified);
            // 
            // neoTextBoxDescription
            // 
            this.neoTextBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoTextBoxDescription.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxDescription.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxDescription.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxDescription.HorizontalMultilineLayout = true;
            this.neoTextBoxDescription.IsRequired = false;
            this.neoTextBoxDescription.Label = "lblUndefined";
            this.neoTextBoxDescription.LabelWidth = 0;
            this.neoTextBoxDescription.Location = new System.Drawing.Point(10, 36);
            this.neoTextBoxDescription.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxDescription.MaxLength = 32767;
            this.neoTextBoxDescription.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxDescription.Multiline = true;
            this.neoTextBoxDescription.Name = "neoTextBoxDescription";
            this.neoTextBoxDescription.PasswordBox = false;
            this.neoTextBoxDescription.ReadOnly = false;
            this.neoTextBoxDescription.Size = new System.Drawing.Size(665, 193);
            this.neoTextBoxDescription.TabIndex = 0;
            this.neoTextBoxDescription.Changed += new System.EventHandler(this.descriptionInfo_modified);
            // 
            // neoUltraGridMonitoring
            // 
            this.neoUltraGridMonitoring.AllowUpdate = true;
            this.neoUltraGridMonitoring.AutoResizeColumns = true;
            this.neoUltraGridMonitoring.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridMonitoring.ButtonAddVisible = true;
            this.neoUltraGridMonitoring.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridMonitoring.ButtonDeleteVisible = true;
            this.neoUltraGridMonitoring.ButtonExcelExportVisible = true;
            this.neoUltraGridMonitoring.ButtonRefreshVisible = false;
            this.neoUltraGridMonitoring.ButtonRightText = "A cliente";
            this.neoUltraGridMonitoring.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridMonitoring.ButtonRightVisible = false;
            this.neoUltraGridMonitoring.ButtonSendVisible = false;
            this.neoUltraGridMonitoring.ButtonUndoVisible = false;
            this.neoUltraGridMonitoring.ButtonViewText = "Editar";
            this.neoUltraGridMonitoring.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridMonitoring.ButtonViewVisible = false;
            this.neoUltraGridMonitoring.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridMonitoring.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridMonitoring.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridMonitoring.ColumnWidths = null;
            this.neoUltraGridMonitoring.DataSource = null;
            this.neoUltraGridMonitoring.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridMonitoring.FooterVisible = true;
            this.neoUltraGridMonitoring.GroupByBoxHidden = true;
            this.neoUltraGridMonitoring.HeaderLabel = "lblHeader";
            this.neoUltraGridMonitoring.HeaderLabelVisible = true;
            this.neoUltraGridMonitoring.Location = new System.Drawing.Point(0, 136);
            this.neoUltraGridMonitoring.Name = "neoUltraGridMonitoring";
            this.neoUltraGridMonitoring.Padding = new System.Windows.Forms.Padding(5);
            this.neoUltraGridMonitoring.Size = new System.Drawing.Size(685, 166);
            this.neoUltraGridMonitoring.TabIndex = 9;
            this.neoUltraGridMonitoring.ToolbarHeight = 22;
            this.neoUltraGridMonitoring.ToolBarVisible = true;
            this.neoUltraGridMonitoring.UsePercentualWidths = true;
            this.neoUltraGridMonitoring.exportToExcelEvent += new System.EventHandler(this.neoUltraGridMonitoring_exportToExcelEvent);
            this.neoUltraGridMonitoring.addEvent += new System.EventHandler(this.neoUltraGridMonitoring_addEvent);
            this.neoUltraGridMonitoring.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridMonitoring_afterCellUpdateEvent);
            this.neoUltraGridMonitoring.deleteEvent += new System.EventHandler(this.neoUltraGridMonitoring_deleteEvent);
            // 
            // neoDatePickerInfragisticsEndDate
            // 
            this.neoDatePickerInfragisticsEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoDatePickerInfragisticsEndDate.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePickerInfragisticsEndDate.ContentColor = System.Drawing.SystemColors.Info;
            this.neoDatePickerInfragisticsEndDate.ContentColorDisabled = System.Drawing.Color.Empty;
            this.neoDatePickerInfragisticsEndDate.DateButtonAreaVisible = true;
            this.neoDatePickerInfragisticsEndDate.DateEnabled = true;
            this.neoDatePickerInfragisticsEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neoDatePickerInfragisticsEndDate.Label = "lblEndDate";
            this.neoDatePickerInfragisticsEndDate.LabelWidth = 110;
            this.neoDatePickerInfragisticsEndDate.Location = new System.Drawing.Point(14, 64);
            this.neoDatePickerInfragisticsEndDate.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.neoDatePickerInfragisticsEndDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePickerInfragisticsEndDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePickerInfragisticsEndDate.Name = "neoDatePickerInfragisticsEndDate";
            this.neoDatePickerInfragisticsEndDate.ReadOnly = false;
            this.neoDatePickerInfragisticsEndDate.Size = new System.Drawing.Size(164, 23);
            this.neoDatePickerInfragisticsEndDate.TabIndex = 8;
            this.neoDatePickerInfragisticsEndDate.Value = new System.DateTime(2009, 7, 22, 0, 0, 0, 0);
            this.neoDatePickerInfragisticsEndDate.ValueChanged += new System.EventHandler(this.planingInfo_modified);
            // 
            // neoDatePickerInfragisticsStarDate
            // 
            this.neoDatePickerInfragisticsStarDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoDatePickerInfragisticsStarDate.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePickerInfragisticsStarDate.ContentColor = System.Drawing.SystemColors.Info;
            this.neoDatePickerInfragisticsStarDate.ContentColorDisabled = System.Drawing.Color.Empty;
            this.neoDatePickerInfragisticsStarDate.DateButtonAreaVisible = true;
            this.neoDatePickerInfragisticsStarDate.DateEnabled = true;
            this.neoDatePickerInfragisticsStarDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neoDatePickerInfragisticsStarDate.Label = "lblStartDate";
            this.neoDatePickerInfragisticsStarDate.LabelWidth = 110;
            this.neoDatePickerInfragisticsStarDate.Location = new System.Drawing.Point(14, 29);
            this.neoDatePickerInfragisticsStarDate.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.neoDatePickerInfragisticsStarDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePickerInfragisticsStarDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePickerInfragisticsStarDate.Name = "neoDatePickerInfragisticsStarDate";
            this.neoDatePickerInfragisticsStarDate.ReadOnly = false;
            this.neoDatePickerInfragisticsStarDate.Size = new System.Drawing.Size(164, 23);
            this.neoDatePickerInfragisticsStarDate.TabIndex = 7;
            this.neoDatePickerInfragisticsStarDate.Value = new System.DateTime(2009, 7, 22, 0, 0, 0, 0);
            this.neoDatePickerInfragisticsStarDate.ValueChanged += new System.EventHandler(this.planingInfo_modified);
            // 
            // neoDateEndPickerInfragisticsEndDateReal
            // 
            this.neoDateEndPickerInfragisticsEndDateReal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoDateEndPickerInfragisticsEndDateReal.BackColor = System.Drawing.Color.Transparent;
            this.neoDateEndPickerInfragisticsEndDateReal.ContentColor = System.Drawing.Color.Empty;
            this.neoDateEndPickerInfragisticsEndDateReal.ContentColorDisabled = System.Drawing.Color.Empty;
            this.neoDateEndPickerInfragisticsEndDateReal.DateButtonAreaVisible = true;
            this.neoDateEndPickerInfragisticsEndDateReal.DateEnabled = true;
            this.neoDateEndPickerInfragisticsEndDateReal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neoDateEndPickerInfragisticsEndDateReal.Label = "lblEndDateReal";
            this.neoDateEndPickerInfragisticsEndDateReal.LabelWidth = 110;
            this.neoDateEndPickerInfragisticsEndDateReal.Location = new System.Drawing.Point(3, 42);
            this.neoDateEndPickerInfragisticsEndDateReal.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDateEndPickerInfragisticsEndDateReal.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDateEndPickerInfragisticsEndDateReal.Name = "neoDateEndPickerInfragisticsEndDateReal";
            this.neoDateEndPickerInfragisticsEndDateReal.ReadOnly = false;
            this.neoDateEndPickerInfragisticsEndDateReal.Size = new System.Drawing.Size(172, 23);
            this.neoDateEndPickerInfragisticsEndDateReal.TabIndex = 11;
            this.neoDateEndPickerInfragisticsEndDateReal.Value = new System.DateTime(2009, 7, 22, 0, 0, 0, 0);
            this.neoDateEndPickerInfragisticsEndDateReal.ValueChanged += new System.EventHandler(this.planingInfo_modified);
            // 
            // neoListBoxEvaluationStatus
            // 
            this.neoListBoxEvaluationStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoListBoxEvaluationStatus.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxEvaluationStatus.BackColorDisabled = System.Drawing.Color.Empty;
            this.tableLayoutMonitoring.SetColumnSpan(this.neoListBoxEvaluationStatus, 2);
            this.neoListBoxEvaluationStatus.ContentColor = System.Drawing.Color.Empty;
            this.neoListBoxEvaluationStatus.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxEvaluationStatus.Label = "lblEvalStatus";
            this.neoListBoxEvaluationStatus.LabelWidth = 75;
            this.neoListBoxEvaluationStatus.Location = new System.Drawing.Point(188, 4);
            this.neoListBoxEvaluationStatus.Margin = new System.Windows.Forms.Padding(10, 4, 10, 0);
            this.neoListBoxEvaluationStatus.MinimumSize = new System.Drawing.Size(0, 21);
            this.neoListBoxEvaluationStatus.Name = "neoListBoxEvaluationStatus";
            this.neoListBoxEvaluationStatus.ReadOnly = false;
            this.neoListBoxEvaluationStatus.SelectedItemIndex = -1;
            this.neoListBoxEvaluationStatus.SelectedItemTag = "";
            this.neoListBoxEvaluationStatus.SelectedItemText = "";
            this.neoListBoxEvaluationStatus.Size = new System.Drawing.Size(192, 23);
            this.neoListBoxEvaluationStatus.TabIndex = 12;
            this.neoListBoxEvaluationStatus.TextEditable = false;
            this.neoListBoxEvaluationStatus.SelectionChanged += new System.EventHandler(this.neoListBoxEvaluationStatus_SelectionChanged);
            // 
            // neoDateStartPickerInfragisticsStartDateReal
            // 
            this.neoDateStartPickerInfragisticsStartDateReal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.neoDateStartPickerInfragisticsStartDateReal.BackColor = System.Drawing.Color.Transparent;
            this.neoDateStartPickerInfragisticsStartDateReal.ContentColor = System.Drawing.Color.Empty;
            this.neoDateStartPickerInfragisticsStartDateReal.ContentColorDisabled = System.Drawing.Color.Empty;
            this.neoDateStartPickerInfragisticsStartDateReal.DateButtonAreaVisible = true;
            this.neoDateStartPickerInfragisticsStartDateReal.DateEnabled = true;
            this.neoDateStartPickerInfragisticsStartDateReal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neoDateStartPickerInfragisticsStartDateReal.Label = "lblStartDateReal";
            this.neoDateStartPickerInfragisticsStartDateReal.LabelWidth = 110;
            this.neoDateStartPickerInfragisticsStartDateReal.Location = new System.Drawing.Point(3, 3);
            this.neoDateStartPickerInfragisticsStartDateReal.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDateStartPickerInfragisticsStartDateReal.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDateStartPickerInfragisticsStartDateReal.Name = "neoDateStartPickerInfragisticsStartDateReal";
            this.neoDateStartPickerInfragisticsStartDateReal.ReadOnly = false;
            this.neoDateStartPickerInfragisticsStartDateReal.Size = new System.Drawing.Size(172, 23);
            this.neoDateStartPickerInfragisticsStartDateReal.TabIndex = 10;
            this.neoDateStartPickerInfragisticsStartDateReal.Value = new System.DateTime(2009, 7, 22, 0, 0, 0, 0);
            this.neoDateStartPickerInfragisticsStartDateReal.ValueChanged += new System.EventHandler(this.planingInfo_modified);
            // 
            // neoUltraGridChecking
            // 
            this.neoUltraGridChecking.AllowUpdate = true;
            this.neoUltraGridChecking.AutoResizeColumns = true;
            this.neoUltraGridChecking.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridChecking.ButtonAddVisible = false;
            this.neoUltraGridChecking.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridChecking.ButtonDeleteVisible = false;
            this.neoUltraGridChecking.ButtonExcelExportVisible = true;
            this.neoUltraGridChecking.ButtonRefreshVisible = false;
            this.neoUltraGridChecking.ButtonRightText = "A cliente";
            this.neoUltraGridChecking.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridChecking.ButtonRightVisible = false;
            this.neoUltraGridChecking.ButtonSendVisible = false;
            this.neoUltraGridChecking.ButtonUndoVisible = false;
            this.neoUltraGridChecking.ButtonViewText = "Editar";
            this.neoUltraGridChecking.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridChecking.ButtonViewVisible = false;
            this.neoUltraGridChecking.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridChecking.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridChecking.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridChecking.ColumnWidths = null;
            this.neoUltraGridChecking.DataSource = null;
            this.neoUltraGridChecking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridChecking.FooterVisible = true;
            this.neoUltraGridChecking.GroupByBoxHidden = true;
            this.neoUltraGridChecking.HeaderLabel = "lblHeader";
            this.neoUltraGridChecking.HeaderLabelVisible = true;
            this.neoUltraGridChecking.Location = new System.Drawing.Point(3, 3);
            this.neoUltraGridChecking.Name = "neoUltraGridChecking";
            this.neoUltraGridChecking.Padding = new System.Windows.Forms.Padding(5);
            this.neoUltraGridChecking.Size = new System.Drawing.Size(679, 145);
            this.neoUltraGridChecking.TabIndex = 0;
            this.neoUltraGridChecking.ToolbarHeight = 22;
            this.neoUltraGridChecking.ToolBarVisible = true;
            this.neoUltraGridChecking.UsePercentualWidths = true;
            this.neoUltraGridChecking.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGridChecking_initializeRowEvent);
            this.neoUltraGridChecking.exportToExcelEvent += new System.EventHandler(this.neoUltraGridChecking_exportToExcelEvent);
            this.neoUltraGridChecking.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridChecking_afterCellUpdateEvent);
            this.neoUltraGridChecking.clickCellButtonEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridChecking_clickCellButtonEvent);
            // 
            // neoUltraGridHistoryChecking
            // 
            this.neoUltraGridHistoryChecking.AllowUpdate = true;
            this.neoUltraGridHistoryChecking.AutoResizeColumns = true;
            this.neoUltraGridHistoryChecking.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridHistoryChecking.ButtonAddVisible = false;
            this.neoUltraGridHistoryChecking.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridHistoryChecking.ButtonDeleteVisible = false;
            this.neoUltraGridHistoryChecking.ButtonExcelExportVisible = true;
            this.neoUltraGridHistoryChecking.ButtonRefreshVisible = false;
            this.neoUltraGridHistoryChecking.ButtonRightText = "A cliente";
            this.neoUltraGridHistoryChecking.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridHistoryChecking.ButtonRightVisible = false;
            this.neoUltraGridHistoryChecking.ButtonSendVisible = false;
            this.neoUltraGridHistoryChecking.ButtonUndoVisible = false;
            this.neoUltraGridHistoryChecking.ButtonViewText = "Editar";
            this.neoUltraGridHistoryChecking.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridHistoryChecking.ButtonViewVisible = false;
            this.neoUltraGridHistoryChecking.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridHistoryChecking.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridHistoryChecking.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridHistoryChecking.ColumnWidths = null;
            this.neoUltraGridHistoryChecking.DataSource = null;
            this.neoUltraGridHistoryChecking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridHistoryChecking.FooterVisible = true;
            this.neoUltraGridHistoryChecking.GroupByBoxHidden = true;
            this.neoUltraGridHistoryChecking.HeaderLabel = "lblHeader";
            this.neoUltraGridHistoryChecking.HeaderLabelVisible = true;
            this.neoUltraGridHistoryChecking.Location = new System.Drawing.Point(3, 154);
            this.neoUltraGridHistoryChecking.Name = "neoUltraGridHistoryChecking";
            this.neoUltraGridHistoryChecking.Padding = new System.Windows.Forms.Padding(5);
            this.neoUltraGridHistoryChecking.Size = new System.Drawing.Size(679, 145);
            this.neoUltraGridHistoryChecking.TabIndex = 1;
            this.neoUltraGridHistoryChecking.ToolbarHeight = 22;
            this.neoUltraGridHistoryChecking.ToolBarVisible = true;
            this.neoUltraGridHistoryChecking.UsePercentualWidths = true;
            this.neoUltraGridHistoryChecking.exportToExcelEvent += new System.EventHandler(this.neoUltraGridHistoryChecking_exportToExcelEvent);
            this.neoUltraGridHistoryChecking.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridHistoryChecking_afterCellUpdateEvent);
            this.neoUltraGridHistoryChecking.deleteEvent += new System.EventHandler(this.neoUltraGridHistoryChecking_deleteEvent);
            // 
            // neoUltraGridFiles
            // 
            this.neoUltraGridFiles.AllowUpdate = true;
            this.neoUltraGridFiles.AutoResizeColumns = true;
            this.neoUltraGridFiles.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridFiles.ButtonAddVisible = true;
            this.neoUltraGridFiles.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridFiles.ButtonDeleteVisible = true;
            this.neoUltraGridFiles.ButtonExcelExportVisible = true;
            this.neoUltraGridFiles.ButtonRefreshVisible = false;
            this.neoUltraGridFiles.ButtonRightText = "A cliente";
            this.neoUltraGridFiles.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridFiles.ButtonRightVisible = false;
            this.neoUltraGridFiles.ButtonSendVisible = false;
            this.neoUltraGridFiles.ButtonUndoVisible = false;
            this.neoUltraGridFiles.ButtonViewText = "Visualizar";
            this.neoUltraGridFiles.ButtonViewTooltip = "Pulsa para visualizar el elemento seleccionado";
            this.neoUltraGridFiles.ButtonViewVisible = true;
            this.neoUltraGridFiles.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridFiles.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridFiles.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridFiles.ColumnWidths = null;
            this.neoUltraGridFiles.DataSource = null;
            this.neoUltraGridFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridFiles.FooterVisible = true;
            this.neoUltraGridFiles.GroupByBoxHidden = true;
            this.neoUltraGridFiles.HeaderLabel = "lblHeader";
            this.neoUltraGridFiles.HeaderLabelVisible = true;
            this.neoUltraGridFiles.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridFiles.Name = "neoUltraGridFiles";
            this.neoUltraGridFiles.Size = new System.Drawing.Size(685, 302);
            this.neoUltraGridFiles.TabIndex = 0;
            this.neoUltraGridFiles.ToolbarHeight = 22;
            this.neoUltraGridFiles.ToolBarVisible = true;
            this.neoUltraGridFiles.UsePercentualWidths = true;
            this.neoUltraGridFiles.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridFiles_beforeCellUpdateEvent);
            this.neoUltraGridFiles.viewEvent += new System.EventHandler(this.neoUltraGridFiles_viewEvent);
            this.neoUltraGridFiles.exportToExcelEvent += new System.EventHandler(this.neoUltraGridFiles_exportToExcelEvent);
            this.neoUltraGridFiles.addEvent += new System.EventHandler(this.neoUltraGridFiles_addEvent);
            this.neoUltraGridFiles.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridFiles_rowDoubleClickEvent);
            this.neoUltraGridFiles.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridFiles_afterCellUpdateEvent);
            this.neoUltraGridFiles.deleteEvent += new System.EventHandler(this.neoUltraGridFiles_deleteEvent);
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
            this.neoUltraGridIndicators.ButtonRightText = "A cliente";
            this.neoUltraGridIndicators.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridIndicators.ButtonRightVisible = true;
            this.neoUltraGridIndicators.ButtonSendVisible = false;
            this.neoUltraGridIndicators.ButtonUndoVisible = false;
            this.neoUltraGridIndicators.ButtonViewText = "Editar";
            this.neoUltraGridIndicators.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridIndicators.ButtonViewVisible = true;
            this.neoUltraGridIndicators.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridIndicators.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridIndicators.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridIndicators.ColumnWidths = null;
            this.neoUltraGridIndicators.DataSource = null;
            this.neoUltraGridIndicators.FooterVisible = true;
            gridBagConstraint17.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint17.OriginX = 0;
            gridBagConstraint17.OriginY = 0;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.neoUltraGridIndicators, gridBagConstraint17);
            this.neoUltraGridIndicators.GroupByBoxHidden = false;
            this.neoUltraGridIndicators.HeaderLabel = "Indicadores económicos";
            this.neoUltraGridIndicators.HeaderLabelVisible = true;
            this.neoUltraGridIndicators.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridIndicators.Name = "neoUltraGridIndicators";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.neoUltraGridIndicators, new System.Drawing.Size(307, 400));
            this.neoUltraGridIndicators.Size = new System.Drawing.Size(685, 286);
            this.neoUltraGridIndicators.TabIndex = 0;
            this.neoUltraGridIndicators.ToolbarHeight = 22;
            this.neoUltraGridIndicators.ToolBarVisible = true;
            this.neoUltraGridIndicators.UsePercentualWidths = true;
            this.neoUltraGridIndicators.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridIndicators_beforeCellUpdateEvent);
            this.neoUltraGridIndicators.viewEvent += new System.EventHandler(this.neoUltraGridIndicators_viewEvent);
            this.neoUltraGridIndicators.exportToExcelEvent += new System.EventHandler(this.neoUltraGridIndicators_exportToExcelEvent);
            this.neoUltraGridIndicators.addEvent += new System.EventHandler(this.neoUltraGridIndicators_addEvent);
            this.neoUltraGridIndicators.beforeCellEnterEditModeEvent += new System.ComponentModel.CancelEventHandler(this.neoUltraGridIndicators_beforeCellEnterEditModeEvent);
            this.neoUltraGridIndicators.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridIndicators_rowDoubleClickEvent);
            this.neoUltraGridIndicators.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridIndicators_afterCellUpdateEvent);
            this.neoUltraGridIndicators.rightEvent += new System.EventHandler(this.neoUltraGridIndicators_rightEvent);
            this.neoUltraGridIndicators.deleteEvent += new System.EventHandler(this.neoUltraGridIndicators_deleteEvent);
            // 
            // neoUltraGridOtherIndicators
            // 
            this.neoUltraGridOtherIndicators.AllowUpdate = true;
            this.neoUltraGridOtherIndicators.AutoResizeColumns = true;
            this.neoUltraGridOtherIndicators.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridOtherIndicators.ButtonAddVisible = true;
            this.neoUltraGridOtherIndicators.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridOtherIndicators.ButtonDeleteVisible = true;
            this.neoUltraGridOtherIndicators.ButtonExcelExportVisible = true;
            this.neoUltraGridOtherIndicators.ButtonRefreshVisible = false;
            this.neoUltraGridOtherIndicators.ButtonRightText = "A cliente";
            this.neoUltraGridOtherIndicators.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridOtherIndicators.ButtonRightVisible = false;
            this.neoUltraGridOtherIndicators.ButtonSendVisible = false;
            this.neoUltraGridOtherIndicators.ButtonUndoVisible = false;
            this.neoUltraGridOtherIndicators.ButtonViewText = "Editar";
            this.neoUltraGridOtherIndicators.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridOtherIndicators.ButtonViewVisible = true;
            this.neoUltraGridOtherIndicators.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridOtherIndicators.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridOtherIndicators.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridOtherIndicators.ColumnWidths = null;
            this.neoUltraGridOtherIndicators.DataSource = null;
            this.neoUltraGridOtherIndicators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridOtherIndicators.FooterVisible = true;
            this.neoUltraGridOtherIndicators.GroupByBoxHidden = false;
            this.neoUltraGridOtherIndicators.HeaderLabel = "lblHeader";
            this.neoUltraGridOtherIndicators.HeaderLabelVisible = true;
            this.neoUltraGridOtherIndicators.Location = new System.Drawing.Point(3, 3);
            this.neoUltraGridOtherIndicators.Name = "neoUltraGridOtherIndicators";
            this.neoUltraGridOtherIndicators.Size = new System.Drawing.Size(679, 145);
            this.neoUltraGridOtherIndicators.TabIndex = 0;
            this.neoUltraGridOtherIndicators.ToolbarHeight = 22;
            this.neoUltraGridOtherIndicators.ToolBarVisible = true;
            this.neoUltraGridOtherIndicators.UsePercentualWidths = true;
            this.neoUltraGridOtherIndicators.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGridOtherIndicators_initializeRowEvent);
            this.neoUltraGridOtherIndicators.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridOtherIndicators_beforeCellUpdateEvent);
            this.neoUltraGridOtherIndicators.viewEvent += new System.EventHandler(this.neoUltraGridOtherIndicators_viewEvent);
            this.neoUltraGridOtherIndicators.exportToExcelEvent += new System.EventHandler(this.neoUltraGridOtherIndicators_exportToExcelEvent);
            this.neoUltraGridOtherIndicators.addEvent += new System.EventHandler(this.neoUltraGridOtherIndicators_addEvent);
            this.neoUltraGridOtherIndicators.beforeCellEnterEditModeEvent += new System.ComponentModel.CancelEventHandler(this.neoUltraGridOtherIndicators_beforeCellEnterEditModeEvent);
            this.neoUltraGridOtherIndicators.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridOtherIndicators_rowDoubleClickEvent);
            this.neoUltraGridOtherIndicators.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridOtherIndicators_afterCellUpdateEvent);
            this.neoUltraGridOtherIndicators.deleteEvent += new System.EventHandler(this.neoUltraGridOtherIndicators_deleteEvent);
            // 
            // neoUltraGridClientIndicators
            // 
            this.neoUltraGridClientIndicators.AllowUpdate = true;
            this.neoUltraGridClientIndicators.AutoResizeColumns = true;
            this.neoUltraGridClientIndicators.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridClientIndicators.ButtonAddVisible = true;
            this.neoUltraGridClientIndicators.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridClientIndicators.ButtonDeleteVisible = true;
            this.neoUltraGridClientIndicators.ButtonExcelExportVisible = true;
            this.neoUltraGridClientIndicators.ButtonRefreshVisible = false;
            this.neoUltraGridClientIndicators.ButtonRightText = "A cliente";
            this.neoUltraGridClientIndicators.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridClientIndicators.ButtonRightVisible = false;
            this.neoUltraGridClientIndicators.ButtonSendVisible = false;
            this.neoUltraGridClientIndicators.ButtonUndoVisible = false;
            this.neoUltraGridClientIndicators.ButtonViewText = "Editar";
            this.neoUltraGridClientIndicators.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridClientIndicators.ButtonViewVisible = false;
            this.neoUltraGridClientIndicators.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridClientIndicators.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridClientIndicators.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridClientIndicators.ColumnWidths = null;
            this.neoUltraGridClientIndicators.DataSource = null;
            this.neoUltraGridClientIndicators.FooterVisible = true;
            gridBagConstraint18.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint18.OriginX = 0;
            gridBagConstraint18.OriginY = 0;
            this.ultraGridBagLayoutPanel4.SetGridBagConstraint(this.neoUltraGridClientIndicators, gridBagConstraint18);
            this.neoUltraGridClientIndicators.GroupByBoxHidden = false;
            this.neoUltraGridClientIndicators.HeaderLabel = "lblHeader";
            this.neoUltraGridClientIndicators.HeaderLabelVisible = true;
            this.neoUltraGridClientIndicators.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridClientIndicators.Name = "neoUltraGridClientIndicators";
            this.ultraGridBagLayoutPanel4.SetPreferredSize(this.neoUltraGridClientIndicators, new System.Drawing.Size(307, 400));
            this.neoUltraGridClientIndicators.Size = new System.Drawing.Size(685, 286);
            this.neoUltraGridClientIndicators.TabIndex = 0;
            this.neoUltraGridClientIndicators.ToolbarHeight = 22;
            this.neoUltraGridClientIndicators.ToolBarVisible = true;
            this.neoUltraGridClientIndicators.UsePercentualWidths = true;
            this.neoUltraGridClientIndicators.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridClientIndicators_beforeCellUpdateEvent);
            this.neoUltraGridClientIndicators.exportToExcelEvent += new System.EventHandler(this.neoUltraGridClientIndicators_exportToExcelEvent);
            this.neoUltraGridClientIndicators.addEvent += new System.EventHandler(this.neoUltraGridClientIndicators_addEvent);
            this.neoUltraGridClientIndicators.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridClientIndicators_afterCellUpdateEvent);
            this.neoUltraGridClientIndicators.deleteEvent += new System.EventHandler(this.neoUltraGridClientIndicators_deleteEvent);
            // 
            // neoTextBox6
            // 
            this.neoTextBox6.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBox6.ContentColor = System.Drawing.Color.White;
            this.neoTextBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoTextBox6.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBox6.HorizontalMultilineLayout = true;
            this.neoTextBox6.IsRequired = false;
            this.neoTextBox6.Label = "";
            this.neoTextBox6.LabelWidth = 0;
            this.neoTextBox6.Location = new System.Drawing.Point(10, 237);
            this.neoTextBox6.Margin = new System.Windows.Forms.Padding(10, 0, 10, 5);
            this.neoTextBox6.MaxLength = 32767;
            this.neoTextBox6.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBox6.Multiline = true;
            this.neoTextBox6.Name = "neoTextBox6";
            this.neoTextBox6.PasswordBox = false;
            this.neoTextBox6.ReadOnly = false;
            this.neoTextBox6.Size = new System.Drawing.Size(665, 80);
            this.neoTextBox6.TabIndex = 0;
            // 
            // neoTextBox9
            // 
            this.neoTextBox9.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBox9.ContentColor = System.Drawing.Color.White;
            this.neoTextBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoTextBox9.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBox9.HorizontalMultilineLayout = true;
            this.neoTextBox9.IsRequired = false;
            this.neoTextBox9.Label = "";
            this.neoTextBox9.LabelWidth = 0;
            this.neoTextBox9.Location = new System.Drawing.Point(10, 23);
            this.neoTextBox9.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.neoTextBox9.MaxLength = 32767;
            this.neoTextBox9.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBox9.Multiline = true;
            this.neoTextBox9.Name = "neoTextBox9";
            this.neoTextBox9.PasswordBox = false;
            this.neoTextBox9.ReadOnly = false;
            this.neoTextBox9.Size = new System.Drawing.Size(665, 84);
            this.neoTextBox9.TabIndex = 0;
            // 
            // neoTextBox10
            // 
            this.neoTextBox10.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBox10.ContentColor = System.Drawing.Color.White;
            this.neoTextBox10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoTextBox10.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBox10.HorizontalMultilineLayout = true;
            this.neoTextBox10.IsRequired = false;
            this.neoTextBox10.Label = "";
            this.neoTextBox10.LabelWidth = 0;
            this.neoTextBox10.Location = new System.Drawing.Point(10, 130);
            this.neoTextBox10.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.neoTextBox10.MaxLength = 32767;
            this.neoTextBox10.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBox10.Multiline = true;
            this.neoTextBox10.Name = "neoTextBox10";
            this.neoTextBox10.PasswordBox = false;
            this.neoTextBox10.ReadOnly = false;
            this.neoTextBox10.Size = new System.Drawing.Size(665, 84);
            this.neoTextBox10.TabIndex = 0;
            // 
            // tableLayoutPanelOthersIndicators
            // 
            this.tableLayoutPanelOthersIndicators.ColumnCount = 1;
            this.tableLayoutPanelOthersIndicators.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelOthersIndicators.Controls.Add(this.neoUltraGridOtherIndicators, 0, 0);
            this.tableLayoutPanelOthersIndicators.Controls.Add(this.neoUltraGridOthersIndicatorClient, 0, 1);
            this.tableLayoutPanelOthersIndicators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOthersIndicators.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelOthersIndicators.Name = "tableLayoutPanelOthersIndicators";
            this.tableLayoutPanelOthersIndicators.RowCount = 2;
            this.tableLayoutPanelOthersIndicators.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelOthersIndicators.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelOthersIndicators.Size = new System.Drawing.Size(685, 302);
            this.tableLayoutPanelOthersIndicators.TabIndex = 1;
            // 
            // neoUltraGridOthersIndicatorClient
            // 
            this.neoUltraGridOthersIndicatorClient.AllowUpdate = true;
            this.neoUltraGridOthersIndicatorClient.AutoResizeColumns = true;
            this.neoUltraGridOthersIndicatorClient.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridOthersIndicatorClient.ButtonAddVisible = true;
            this.neoUltraGridOthersIndicatorClient.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridOthersIndicatorClient.ButtonDeleteVisible = true;
            this.neoUltraGridOthersIndicatorClient.ButtonExcelExportVisible = true;
            this.neoUltraGridOthersIndicatorClient.ButtonRefreshVisible = false;
            this.neoUltraGridOthersIndicatorClient.ButtonRightText = "A cliente";
            this.neoUltraGridOthersIndicatorClient.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridOthersIndicatorClient.ButtonRightVisible = false;
            this.neoUltraGridOthersIndicatorClient.ButtonSendVisible = false;
            this.neoUltraGridOthersIndicatorClient.ButtonUndoVisible = false;
            this.neoUltraGridOthersIndicatorClient.ButtonViewText = "Editar";
            this.neoUltraGridOthersIndicatorClient.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridOthersIndicatorClient.ButtonViewVisible = true;
            this.neoUltraGridOthersIndicatorClient.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridOthersIndicatorClient.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridOthersIndicatorClient.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridOthersIndicatorClient.ColumnWidths = null;
            this.neoUltraGridOthersIndicatorClient.DataSource = null;
            this.neoUltraGridOthersIndicatorClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridOthersIndicatorClient.FooterVisible = true;
            this.neoUltraGridOthersIndicatorClient.GroupByBoxHidden = false;
            this.neoUltraGridOthersIndicatorClient.HeaderLabel = "lblHeader";
            this.neoUltraGridOthersIndicatorClient.HeaderLabelVisible = true;
            this.neoUltraGridOthersIndicatorClient.Location = new System.Drawing.Point(3, 154);
            this.neoUltraGridOthersIndicatorClient.Name = "neoUltraGridOthersIndicatorClient";
            this.neoUltraGridOthersIndicatorClient.Size = new System.Drawing.Size(679, 145);
            this.neoUltraGridOthersIndicatorClient.TabIndex = 1;
            this.neoUltraGridOthersIndicatorClient.ToolbarHeight = 22;
            this.neoUltraGridOthersIndicatorClient.ToolBarVisible = true;
            this.neoUltraGridOthersIndicatorClient.UsePercentualWidths = true;
            this.neoUltraGridOthersIndicatorClient.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGridOthersIndicatorClient_initializeRowEvent);
            this.neoUltraGridOthersIndicatorClient.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridOthersIndicatorClient_beforeCellUpdateEvent);
            this.neoUltraGridOthersIndicatorClient.viewEvent += new System.EventHandler(this.neoUltraGridOthersIndicatorClient_viewEvent);
            this.neoUltraGridOthersIndicatorClient.exportToExcelEvent += new System.EventHandler(this.neoUltraGridOthersIndicatorClient_exportToExcelEvent);
            this.neoUltraGridOthersIndicatorClient.addEvent += new System.EventHandler(this.neoUltraGridOthersIndicatorClient_addEvent);
            this.neoUltraGridOthersIndicatorClient.beforeCellEnterEditModeEvent += new System.ComponentModel.CancelEventHandler(this.neoUltraGridOthersIndicatorClient_beforeCellEnterEditModeEvent);
            this.neoUltraGridOthersIndicatorClient.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridOthersIndicatorClient_rowDoubleClickEvent);
            this.neoUltraGridOthersIndicatorClient.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridOthersIndicatorClient_afterCellUpdateEvent);
            this.neoUltraGridOthersIndicatorClient.deleteEvent += new System.EventHandler(this.neoUltraGridOthersIndicatorClient_deleteEvent);
            // 
            // ProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 508);
            this.Controls.Add(this.ProjectForm_Fill_Panel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectForm";
            this.Text = "ProjectForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectForm_FormClosing);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFeatures)).EndInit();
            this.ultraGroupBoxFeatures.ResumeLayout(false);
            this.tableLayoutPanelFeatures.ResumeLayout(false);
            this.ultraTabPageControl7.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox_datePlan)).EndInit();
            this.ultraGroupBox_datePlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox_dateReal)).EndInit();
            this.ultraGroupBox_dateReal.ResumeLayout(false);
            this.tableLayoutMonitoring.ResumeLayout(false);
            this.tableLayoutMonitoring.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.ultraTabPageControl6.PerformLayout();
            this.ultraTabPageControl8.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.ultraTabPageControl9.ResumeLayout(false);
            this.ultraTabPageControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).EndInit();
            this.ultraGridBagLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelBOTTOM)).EndInit();
            this.ultraGridBagLayoutPanelBOTTOM.ResumeLayout(false);
            this.ultraGridBagLayoutPanelBOTTOM.PerformLayout();
            this.ultraTabPageControl11.ResumeLayout(false);
            this.ultraTabPageControl12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel4)).EndInit();
            this.ultraGridBagLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelBottomClientInd)).EndInit();
            this.ultraGridBagLayoutPanelBottomClientInd.ResumeLayout(false);
            this.ultraGridBagLayoutPanelBottomClientInd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ProjectForm_Fill_Panel.ResumeLayout(false);
            this.ProjectForm_Fill_Panel_Fill_Panel.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxGeneralInfo)).EndInit();
            this.ultraGroupBoxGeneralInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel3)).EndInit();
            this.ultraGridBagLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.tableLayoutPanelOthersIndicators.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
