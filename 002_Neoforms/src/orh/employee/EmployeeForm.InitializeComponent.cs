/*
 * Creates the form's controls, suspends their layout, sets up the personal tab, then calls four
 * follow-on setup methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalnoTra;

namespace Neo.forms.orh.employee {

    public partial class EmployeeForm : Form
    {

        private void InitializeComponent() {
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
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint12 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint13 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint14 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint15 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint16 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint17 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint18 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint19 = new Infragistics.Win.Layout.GridBagConstraint();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanelPERSONAL = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.panelGhost = new System.Windows.Forms.Panel();
            this.neoLstbxaArea = new ZalnoTra.NeoListBoxAdminItem();
            this.ultraGroupBoxPersonalContact = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanelPERSONALCONTACT = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.neoTxtPostal = new ZalnoTra.NeoTextBox();
            this.btnEmailPersonal = new System.Windows.Forms.Button();
            this.neoTxtRegion = new ZalnoTra.NeoTextBox();
            this.neoTxtPersonalEmail = new ZalnoTra.NeoTextBox();
            this.neoTxtCity = new ZalnoTra.NeoTextBox();
            this.neoTxtPersonalMobile = new ZalnoTra.NeoTextBox();
            this.neoTxtAddress = new ZalnoTra.NeoTextBox();
            this.neoTxtPersonalPhone = new ZalnoTra.NeoTextBox();
            this.ultraGroupBoxPersonalData = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanelPERSONALDATA = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.neoDatePickerInfragistics1 = new ZalnoTra.NeoDatePickerInfragistics();
            this.neoLstbxaNac2 = new ZalnoTra.NeoListBoxAdminItem();
            this.neoLstbxaNac1 = new ZalnoTra.NeoListBoxAdminItem();
            this.neoLstbxSex = new ZalnoTra.NeoListBox();
            this.neoLstbxCivilState = new ZalnoTra.NeoListBox();
            this.neoTxtHealthID = new ZalnoTra.NeoTextBox();
            this.neoTxtCardID = new ZalnoTra.NeoTextBox();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanelPROFESSIONAL = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.panelGhostProfessionalInfo = new System.Windows.Forms.Panel();
            this.neoLstbxaPotential = new ZalnoTra.NeoListBoxAdminItem();
            this.neoLstbxaContract = new ZalnoTra.NeoListBoxAdminItem();
            this.ultraGroupBoxProfessionalContact = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanelPROFESSIONALCONTACT = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnEmailProfessional = new System.Windows.Forms.Button();
            this.neoTxtProfessionalEmail = new ZalnoTra.NeoTextBox();
            this.neoTxtFax = new ZalnoTra.NeoTextBox();
            this.neoTxtProfessionalMobile = new ZalnoTra.NeoTextBox();
            this.neoTxtExtension = new ZalnoTra.NeoTextBox();
            this.neoTxtProfessionalPhone = new ZalnoTra.NeoTextBox();
            this.ultraGroupBoxProfessionalData = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanelPROFESSIONALDATA = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.neoLstbxaProfGroup = new ZalnoTra.NeoListBoxAdminItem();
            this.neoLstbxaProfCat = new ZalnoTra.NeoListBoxAdminItem();
            this.neoLstbxaContribution = new ZalnoTra.NeoListBoxAdminItem();
            this.neoLstbxaLevel = new ZalnoTra.NeoListBoxAdminItem();
            this.neoLstbxaCostCenter = new ZalnoTra.NeoListBoxAdminItem();
            this.neoLstbxaIntCat = new ZalnoTra.NeoListBoxAdminItem();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridFamilyInfo = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridQualifications = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridLanguage = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridExtTraining = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridExtExperience = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.txtEmployeeRemarks = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.lblEmployeeRemarks = new System.Windows.Forms.Label();
            this.lblRRHHremarks = new System.Windows.Forms.Label();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridJobHistory = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridContracts = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl12 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridCompetences = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl17 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridSalary = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl18 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelSalaryChart = new System.Windows.Forms.Panel();
            this.salaryChart = new Infragistics.Win.UltraWinChart.UltraChart();
            this.neoHeaderSalaryChart = new ZalnoTra.NeoHeaderStrip();
            this.btnSalaryChartExportImage = new System.Windows.Forms.ToolStripButton();
            this.btnSalaryChartFilter = new System.Windows.Forms.ToolStripButton();
            this.ultraTabPageControl19 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panelCompetencesChart = new System.Windows.Forms.Panel();
            this.competencesChart = new Infragistics.Win.UltraWinChart.UltraChart();
            this.neoHeaderStripCompetencesChart = new ZalnoTra.NeoHeaderStrip();
            this.btnShowCompChartFullScreen = new System.Windows.Forms.ToolStripButton();
            this.btnCompetencesChartShowOnlyCompulsory = new System.Windows.Forms.ToolStripButton();
            this.cmbCompetenceChartSelectJob = new System.Windows.Forms.ToolStripComboBox();
            this.lblCompetenceChartSelectJob = new System.Windows.Forms.ToolStripLabel();
            this.ultraTabPageControl22 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridDevelopmentPlan = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl13 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridFilesPersonal = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridFilesProfessional = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl14 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridFilesCV = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl15 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridFilesCompetences = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl16 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridFilesSalary = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl20 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridCosts = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl21 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridFilesCosts = new ZalnoTra.NeoUltraGrid();
            this.EmployeeForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.ultraGridBagLayoutPanelMAIN = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this._panel1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManagerNavigation = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._panel1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraGroupBoxFooter = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblConsolidated = new System.Windows.Forms.Label();
            this.lblModified = new System.Windows.Forms.Label();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraGroupBoxHeader = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanelHEADER = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.neoNumericBoxHandicapped = new ZalnoTra.NeoNumericBox();
            this.cbIsHandicapped = new System.Windows.Forms.CheckBox();
            this.neoTxtCode = new ZalnoTra.NeoTextBox();
            this.neoLstbxaWorkCenter = new ZalnoTra.NeoListBoxAdminItem();
            this.neoTxtSurname = new ZalnoTra.NeoTextBox();
            this.neoTxtName = new ZalnoTra.NeoTextBox();
            this._EmployeeForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._EmployeeForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmployeeForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmployeeForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.saveExcelDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.PhotoDialog = new System.Windows.Forms.OpenFileDialog();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPERSONAL)).BeginInit();
            this.ultraGridBagLayoutPanelPERSONAL.SuspendLayout();
            this.panelGhost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPersonalContact)).BeginInit();
            this.ultraGroupBoxPersonalContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPERSONALCONTACT)).BeginInit();
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPersonalData)).BeginInit();
            this.ultraGroupBoxPersonalData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPERSONALDATA)).BeginInit();
            this.ultraGridBagLayoutPanelPERSONALDATA.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPROFESSIONAL)).BeginInit();
            this.ultraGridBagLayoutPanelPROFESSIONAL.SuspendLayout();
            this.panelGhostProfessionalInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxProfessionalContact)).BeginInit();
            this.ultraGroupBoxProfessionalContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPROFESSIONALCONTACT)).BeginInit();
            this.ultraGridBagLayoutPanelPROFESSIONALCONTACT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxProfessionalData)).BeginInit();
            this.ultraGroupBoxProfessionalData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelPROFESSIONALDATA)).BeginInit();
            this.ultraGridBagLayoutPanelPROFESSIONALDATA.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            this.ultraTabPageControl8.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            this.ultraTabPageControl11.SuspendLayout();
            this.ultraTabPageControl12.SuspendLayout();
            this.ultraTabPageControl17.SuspendLayout();
            this.ultraTabPageControl18.SuspendLayout();
            this.panelSalaryChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.salaryChart)).BeginInit();
            this.neoHeaderSalaryChart.SuspendLayout();
            this.ultraTabPageControl19.SuspendLayout();
            this.panelCompetencesChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.competencesChart)).BeginInit();
            this.neoHeaderStripCompetencesChart.SuspendLayout();
            this.ultraTabPageControl22.SuspendLayout();
            this.ultraTabPageControl13.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            this.ultraTabPageControl14.SuspendLayout();
            this.ultraTabPageControl15.SuspendLayout();
            this.ultraTabPageControl16.SuspendLayout();
            this.ultraTabPageControl20.SuspendLayout();
            this.ultraTabPageControl21.SuspendLayout();
            this.EmployeeForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelMAIN)).BeginInit();
            this.ultraGridBagLayoutPanelMAIN.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManagerNavigation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFooter)).BeginInit();
            this.ultraGroupBoxFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeader)).BeginInit();
            this.ultraGroupBoxHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelHEADER)).BeginInit();
            this.ultraGridBagLayoutPanelHEADER.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGridBagLayoutPanelPERSONAL);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 61);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(718, 225);
            // 
            // ultraGridBagLayoutPanelPERSONAL
            // 
            this.ultraGridBagLayoutPanelPERSONAL.Controls.Add(this.panelGhost);
            this.ultraGridBagLayoutPanelPERSONAL.Controls.Add(this.ultraGroupBoxPersonalContact);
            this.ultraGridBagLayoutPanelPERSONAL.Controls.Add(this.ultraGroupBoxPersonalData);
            this.ultraGridBagLayoutPanelPERSONAL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelPERSONAL.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelPERSONAL.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelPERSONAL.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanelPERSONAL.Name = "ultraGridBagLayoutPanelPERSONAL";
            this.ultraGridBagLayoutPanelPERSONAL.Size = new System.Drawing.Size(718, 225);
            this.ultraGridBagLayoutPanelPERSONAL.TabIndex = 0;
            // 
            // panelGhost
            // 
            this.panelGhost.Controls.Add(this.neoLstbxaArea);
            gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint1.OriginX = 0;
            gridBagConstraint1.OriginY = 1;
            this.ultraGridBagLayoutPanelPERSONAL.SetGridBagConstraint(this.panelGhost, gridBagConstraint1);
            this.panelGhost.Location = new System.Drawing.Point(0, 160);
            this.panelGhost.Name = "panelGhost";
            this.ultraGridBagLayoutPanelPERSONAL.SetPreferredSize(this.panelGhost, new System.Drawing.Size(200, 100));
            this.panelGhost.Size = new System.Drawing.Size(330, 65);
            this.panelGhost.TabIndex = 2;
            this.panelGhost.Visible = false;
            // 
            // neoLstbxaArea
            // 
            this.neoLstbxaArea.BackColor = System.Drawing.Color.Transparent;
            this.neoLstbxaArea.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoLstbxaArea.ContentColor = System.Drawing.Color.White;
            this.neoLstbxaArea.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoLstbxaArea.IsRequired = false;
            this.neoLstbxaArea.Label = "lblArea:";
            this.neoLstbxaArea.LabelWidth = 81;
            this.neoLstbxaArea.Location = new System.Drawing.Point(10, 20);
            this.neoLstbxaArea.Margin = new System.Windows.Forms.Padding(0);
            this.neoLstbxaArea.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoLstbxaArea.Name = "neoLstbxaArea";
            this.neoLstbxaArea.ReadOnly = false;
            this.neoLstbxaArea.SelectedAdminItem = -1;
            this.neoLstbxaArea.SelectedItemIndex = -1;
            this.neoLstbxaArea.SelectedItemTag = "";
            this.neoLstbxaArea.SelectedItemText = "";
            this.neoLstbxaArea.Size = new System.Drawing.Size(230, 23);
            this.neoLstbxaArea.TabIndex = 3;
            this.neoLstbxaArea.TextEditable = false;
            this.neoLstbxaArea.Visible = false;
            this.neoLstbxaArea.SelectionChanged += new System.EventHandler(this.headerInfo_Modified);
            // 
            // ultraGroupBoxPersonalContact
            // 
            this.ultraGroupBoxPersonalContact.Controls.Add(this.ultraGridBagLayoutPanelPERSONALCONTACT);
            gridBagConstraint2.Anchor = Infragistics.Win.Layout.AnchorType.NorthEast;
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint2.Insets.Left = 10;
            gridBagConstraint2.Insets.Right = 10;
            gridBagConstraint2.Insets.Top = 15;
            gridBagConstraint2.OriginX = 1;
            gridBagConstraint2.OriginY = 0;
            this.ultraGridBagLayoutPanelPERSONAL.SetGridBagConstraint(this.ultraGroupBoxPersonalContact, gridBagConstraint2);
            this.ultraGroupBoxPersonalContact.Location = new System.Drawing.Point(340, 15);
            this.ultraGroupBoxPersonalContact.Name = "ultraGroupBoxPersonalContact";
            this.ultraGridBagLayoutPanelPERSONAL.SetPreferredSize(this.ultraGroupBoxPersonalContact, new System.Drawing.Size(380, 205));
            this.ultraGroupBoxPersonalContact.Size = new System.Drawing.Size(368, 205);
            this.ultraGroupBoxPersonalContact.TabIndex = 13;
            this.ultraGroupBoxPersonalContact.Text = "ultraGroupBoxPersonalContact";
            this.ultraGroupBoxPersonalContact.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.XP;
            // 
            // ultraGridBagLayoutPanelPERSONALCONTACT
            // 
            this.ultraGridBagLayoutPanelPERSONALCONTACT.BackColor = System.Drawing.Color.White;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Controls.Add(this.neoTxtPostal);
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Controls.Add(this.btnEmailPersonal);
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Controls.Add(this.neoTxtRegion);
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Controls.Add(this.neoTxtPersonalEmail);
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Controls.Add(this.neoTxtCity);
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Controls.Add(this.neoTxtPersonalMobile);
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Controls.Add(this.neoTxtAddress);
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Controls.Add(this.neoTxtPersonalPhone);
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Location = new System.Drawing.Point(2, 19);
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Name = "ultraGridBagLayoutPanelPERSONALCONTACT";
            this.ultraGridBagLayoutPanelPERSONALCONTACT.Size = new System.Drawing.Size(364, 184);
            this.ultraGridBagLayoutPanelPERSONALCONTACT.TabIndex = 0;
            // 
            // neoTxtPostal
            // 
            this.neoTxtPostal.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtPostal.ContentColor = System.Drawing.Color.White;
            this.neoTxtPostal.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint3.Insets.Bottom = 5;
            gridBagConstraint3.Insets.Left = 10;
            gridBagConstraint3.OriginX = 0;
            gridBagConstraint3.OriginY = 3;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetGridBagConstraint(this.neoTxtPostal, gridBagConstraint3);
            this.neoTxtPostal.HorizontalMultilineLayout = true;
            this.neoTxtPostal.IsRequired = false;
            this.neoTxtPostal.Label = "lblPostal:";
            this.neoTxtPostal.LabelWidth = 70;
            this.neoTxtPostal.Location = new System.Drawing.Point(10, 128);
            this.neoTxtPostal.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtPostal.MaxLength = 32767;
            this.neoTxtPostal.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtPostal.Multiline = false;
            this.neoTxtPostal.Name = "neoTxtPostal";
            this.neoTxtPostal.PasswordBox = false;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetPreferredSize(this.neoTxtPostal, new System.Drawing.Size(161, 23));
            this.neoTxtPostal.ReadOnly = false;
            this.neoTxtPostal.Size = new System.Drawing.Size(160, 23);
            this.neoTxtPostal.TabIndex = 18;
            this.neoTxtPostal.Changed += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // btnEmailPersonal
            // 
            gridBagConstraint4.Anchor = Infragistics.Win.Layout.AnchorType.East;
            gridBagConstraint4.Insets.Left = 3;
            gridBagConstraint4.Insets.Right = 10;
            gridBagConstraint4.Insets.Top = 3;
            gridBagConstraint4.OriginX = 1;
            gridBagConstraint4.OriginY = 1;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetGridBagConstraint(this.btnEmailPersonal, gridBagConstraint4);
            this.btnEmailPersonal.Image = Neo.Properties.Resources._16_EMAIL_DEFAULT;
            this.btnEmailPersonal.Location = new System.Drawing.Point(329, 36);
            this.btnEmailPersonal.Name = "btnEmailPersonal";
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetPreferredSize(this.btnEmailPersonal, new System.Drawing.Size(25, 25));
            this.btnEmailPersonal.Size = new System.Drawing.Size(25, 25);
            this.btnEmailPersonal.TabIndex = 16;
            this.btnEmailPersonal.UseVisualStyleBackColor = true;
            this.btnEmailPersonal.Click += new System.EventHandler(this.btnEmailPersonal_Click);
            // 
            // neoTxtRegion
            // 
            this.neoTxtRegion.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtRegion.ContentColor = System.Drawing.Color.White;
            this.neoTxtRegion.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint5.Insets.Bottom = 5;
            gridBagConstraint5.Insets.Left = 10;
            gridBagConstraint5.OriginX = 0;
            gridBagConstraint5.OriginY = 4;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetGridBagConstraint(this.neoTxtRegion, gridBagConstraint5);
            this.neoTxtRegion.HorizontalMultilineLayout = true;
            this.neoTxtRegion.IsRequired = false;
            this.neoTxtRegion.Label = "lblRegion:";
            this.neoTxtRegion.LabelWidth = 70;
            this.neoTxtRegion.Location = new System.Drawing.Point(10, 156);
            this.neoTxtRegion.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtRegion.MaxLength = 32767;
            this.neoTxtRegion.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtRegion.Multiline = false;
            this.neoTxtRegion.Name = "neoTxtRegion";
            this.neoTxtRegion.PasswordBox = false;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetPreferredSize(this.neoTxtRegion, new System.Drawing.Size(161, 23));
            this.neoTxtRegion.ReadOnly = false;
            this.neoTxtRegion.Size = new System.Drawing.Size(160, 23);
            this.neoTxtRegion.TabIndex = 20;
            this.neoTxtRegion.Changed += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // neoTxtPersonalEmail
            // 
            this.neoTxtPersonalEmail.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtPersonalEmail.ContentColor = System.Drawing.Color.White;
            this.neoTxtPersonalEmail.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint6.Anchor = Infragistics.Win.Layout.AnchorType.North;
            gridBagConstraint6.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint6.Insets.Left = 10;
            gridBagConstraint6.Insets.Right = 40;
            gridBagConstraint6.Insets.Top = 5;
            gridBagConstraint6.OriginX = 0;
            gridBagConstraint6.OriginY = 1;
            gridBagConstraint6.SpanX = 2;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetGridBagConstraint(this.neoTxtPersonalEmail, gridBagConstraint6);
            this.neoTxtPersonalEmail.HorizontalMultilineLayout = true;
            this.neoTxtPersonalEmail.IsRequired = false;
            this.neoTxtPersonalEmail.Label = "personalEmail:";
            this.neoTxtPersonalEmail.LabelWidth = 70;
            this.neoTxtPersonalEmail.Location = new System.Drawing.Point(10, 38);
            this.neoTxtPersonalEmail.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtPersonalEmail.MaxLength = 32767;
            this.neoTxtPersonalEmail.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtPersonalEmail.Multiline = false;
            this.neoTxtPersonalEmail.Name = "neoTxtPersonalEmail";
            this.neoTxtPersonalEmail.PasswordBox = false;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetPreferredSize(this.neoTxtPersonalEmail, new System.Drawing.Size(250, 23));
            this.neoTxtPersonalEmail.ReadOnly = false;
            this.neoTxtPersonalEmail.Size = new System.Drawing.Size(314, 23);
            this.neoTxtPersonalEmail.TabIndex = 15;
            this.neoTxtPersonalEmail.Changed += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // neoTxtCity
            // 
            this.neoTxtCity.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtCity.ContentColor = System.Drawing.Color.White;
            this.neoTxtCity.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint7.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint7.Insets.Left = 10;
            gridBagConstraint7.Insets.Right = 10;
            gridBagConstraint7.OriginX = 1;
            gridBagConstraint7.OriginY = 3;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetGridBagConstraint(this.neoTxtCity, gridBagConstraint7);
            this.neoTxtCity.HorizontalMultilineLayout = true;
            this.neoTxtCity.IsRequired = false;
            this.neoTxtCity.Label = "lblCity:";
            this.neoTxtCity.LabelWidth = 55;
            this.neoTxtCity.Location = new System.Drawing.Point(180, 128);
            this.neoTxtCity.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtCity.MaxLength = 32767;
            this.neoTxtCity.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtCity.Multiline = false;
            this.neoTxtCity.Name = "neoTxtCity";
            this.neoTxtCity.PasswordBox = false;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetPreferredSize(this.neoTxtCity, new System.Drawing.Size(165, 23));
            this.neoTxtCity.ReadOnly = false;
            this.neoTxtCity.Size = new System.Drawing.Size(174, 23);
            this.neoTxtCity.TabIndex = 19;
            this.neoTxtCity.Changed += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // neoTxtPersonalMobile
            // 
            this.neoTxtPersonalMobile.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtPersonalMobile.ContentColor = System.Drawing.Color.White;
            this.neoTxtPersonalMobile.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint8.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint8.Insets.Left = 10;
            gridBagConstraint8.Insets.Right = 10;
            gridBagConstraint8.Insets.Top = 10;
            gridBagConstraint8.OriginX = 1;
            gridBagConstraint8.OriginY = 0;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetGridBagConstraint(this.neoTxtPersonalMobile, gridBagConstraint8);
            this.neoTxtPersonalMobile.HorizontalMultilineLayout = true;
            this.neoTxtPersonalMobile.IsRequired = false;
            this.neoTxtPersonalMobile.Label = "personalMobile:";
            this.neoTxtPersonalMobile.LabelWidth = 55;
            this.neoTxtPersonalMobile.Location = new System.Drawing.Point(180, 10);
            this.neoTxtPersonalMobile.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtPersonalMobile.MaxLength = 32767;
            this.neoTxtPersonalMobile.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtPersonalMobile.Multiline = false;
            this.neoTxtPersonalMobile.Name = "neoTxtPersonalMobile";
            this.neoTxtPersonalMobile.PasswordBox = false;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetPreferredSize(this.neoTxtPersonalMobile, new System.Drawing.Size(165, 23));
            this.neoTxtPersonalMobile.ReadOnly = false;
            this.neoTxtPersonalMobile.Size = new System.Drawing.Size(174, 23);
            this.neoTxtPersonalMobile.TabIndex = 14;
            this.neoTxtPersonalMobile.Changed += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // neoTxtAddress
            // 
            this.neoTxtAddress.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtAddress.ContentColor = System.Drawing.Color.White;
            this.neoTxtAddress.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint9.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint9.Insets.Bottom = 5;
            gridBagConstraint9.Insets.Left = 10;
            gridBagConstraint9.Insets.Right = 10;
            gridBagConstraint9.Insets.Top = 5;
            gridBagConstraint9.OriginX = 0;
            gridBagConstraint9.OriginY = 2;
            gridBagConstraint9.SpanX = 2;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetGridBagConstraint(this.neoTxtAddress, gridBagConstraint9);
            this.neoTxtAddress.HorizontalMultilineLayout = true;
            this.neoTxtAddress.IsRequired = false;
            this.neoTxtAddress.Label = "lblAddress:";
            this.neoTxtAddress.LabelWidth = 70;
            this.neoTxtAddress.Location = new System.Drawing.Point(10, 66);
            this.neoTxtAddress.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtAddress.MaxLength = 32767;
            this.neoTxtAddress.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtAddress.Multiline = true;
            this.neoTxtAddress.Name = "neoTxtAddress";
            this.neoTxtAddress.PasswordBox = false;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetPreferredSize(this.neoTxtAddress, new System.Drawing.Size(346, 57));
            this.neoTxtAddress.ReadOnly = false;
            this.neoTxtAddress.Size = new System.Drawing.Size(344, 57);
            this.neoTxtAddress.TabIndex = 17;
            this.neoTxtAddress.Changed += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // neoTxtPersonalPhone
            // 
            this.neoTxtPersonalPhone.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtPersonalPhone.ContentColor = System.Drawing.Color.White;
            this.neoTxtPersonalPhone.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint10.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint10.Insets.Left = 10;
            gridBagConstraint10.Insets.Top = 10;
            gridBagConstraint10.OriginX = 0;
            gridBagConstraint10.OriginY = 0;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetGridBagConstraint(this.neoTxtPersonalPhone, gridBagConstraint10);
            this.neoTxtPersonalPhone.HorizontalMultilineLayout = true;
            this.neoTxtPersonalPhone.IsRequired = false;
            this.neoTxtPersonalPhone.Label = "personalPhone:";
            this.neoTxtPersonalPhone.LabelWidth = 70;
            this.neoTxtPersonalPhone.Location = new System.Drawing.Point(10, 10);
            this.neoTxtPersonalPhone.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtPersonalPhone.MaxLength = 32767;
            this.neoTxtPersonalPhone.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtPersonalPhone.Multiline = false;
            this.neoTxtPersonalPhone.Name = "neoTxtPersonalPhone";
            this.neoTxtPersonalPhone.PasswordBox = false;
            this.ultraGridBagLayoutPanelPERSONALCONTACT.SetPreferredSize(this.neoTxtPersonalPhone, new System.Drawing.Size(161, 23));
            this.neoTxtPersonalPhone.ReadOnly = false;
            this.neoTxtPersonalPhone.Size = new System.Drawing.Size(160, 23);
            this.neoTxtPersonalPhone.TabIndex = 13;
            this.neoTxtPersonalPhone.Changed += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // ultraGroupBoxPersonalData
            // 
            this.ultraGroupBoxPersonalData.Controls.Add(this.ultraGridBagLayoutPanelPERSONALDATA);
            gridBagConstraint11.Anchor = Infragistics.Win.Layout.AnchorType.NorthEast;
            gridBagConstraint11.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint11.Insets.Bottom = 10;
            gridBagConstraint11.Insets.Left = 10;
            gridBagConstraint11.Insets.Right = 10;
            gridBagConstraint11.Insets.Top = 15;
            gridBagConstraint11.OriginX = 0;
            gridBagConstraint11.OriginY = 0;
            this.ultraGridBagLayoutPanelPERSONAL.SetGridBagConstraint(this.ultraGroupBoxPersonalData, gridBagConstraint11);
            this.ultraGroupBoxPersonalData.Location = new System.Drawing.Point(10, 15);
            this.ultraGroupBoxPersonalData.Name = "ultraGroupBoxPersonalData";
            this.ultraGridBagLayoutPanelPERSONAL.SetPreferredSize(this.ultraGroupBoxPersonalData, new System.Drawing.Size(320, 205));
            this.ultraGroupBoxPersonalData.Size = new System.Drawing.Size(310, 205);
            this.ultraGroupBoxPersonalData.TabIndex = 5;
            this.ultraGroupBoxPersonalData.Text = "ultraGroupBoxPersonalData";
            this.ultraGroupBoxPersonalData.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.XP;
            // 
            // ultraGridBagLayoutPanelPERSONALDATA
            // 
            this.ultraGridBagLayoutPanelPERSONALDATA.BackColor = System.Drawing.Color.White;
            this.ultraGridBagLayoutPanelPERSONALDATA.Controls.Add(this.neoDatePickerInfragistics1);
            this.ultraGridBagLayoutPanelPERSONALDATA.Controls.Add(this.neoLstbxaNac2);
            this.ultraGridBagLayoutPanelPERSONALDATA.Controls.Add(this.neoLstbxaNac1);
            this.ultraGridBagLayoutPanelPERSONALDATA.Controls.Add(this.neoLstbxSex);
            this.ultraGridBagLayoutPanelPERSONALDATA.Controls.Add(this.neoLstbxCivilState);
            this.ultraGridBagLayoutPanelPERSONALDATA.Controls.Add(this.neoTxtHealthID);
            this.ultraGridBagLayoutPanelPERSONALDATA.Controls.Add(this.neoTxtCardID);
            this.ultraGridBagLayoutPanelPERSONALDATA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelPERSONALDATA.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelPERSONALDATA.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelPERSONALDATA.Location = new System.Drawing.Point(2, 19);
            this.ultraGridBagLayoutPanelPERSONALDATA.Name = "ultraGridBagLayoutPanelPERSONALDATA";
            this.ultraGridBagLayoutPanelPERSONALDATA.Size = new System.Drawing.Size(306, 184);
            this.ultraGridBagLayoutPanelPERSONALDATA.TabIndex = 0;
            // 
            // neoDatePickerInfragistics1
            // 
            this.neoDatePickerInfragistics1.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePickerInfragistics1.ContentColor = System.Drawing.Color.Empty;
            this.neoDatePickerInfragistics1.ContentColorDisabled = System.Drawing.Color.Empty;
            this.neoDatePickerInfragistics1.DateButtonAreaVisible = false;
            this.neoDatePickerInfragistics1.DateEnabled = true;
            this.neoDatePickerInfragistics1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint12.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint12.Insets.Bottom = 5;
            gridBagConstraint12.Insets.Left = 5;
            gridBagConstraint12.Insets.Right = 10;
            gridBagConstraint12.Insets.Top = 5;
            gridBagConstraint12.OriginX = 0;
            gridBagConstraint12.OriginY = 3;
            this.ultraGridBagLayoutPanelPERSONALDATA.SetGridBagConstraint(this.neoDatePickerInfragistics1, gridBagConstraint12);
            this.neoDatePickerInfragistics1.Label = "lblBirth";
            this.neoDatePickerInfragistics1.LabelWidth = 86;
            this.neoDatePickerInfragistics1.Location = new System.Drawing.Point(5, 94);
            this.neoDatePickerInfragistics1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePickerInfragistics1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePickerInfragistics1.Name = "neoDatePickerInfragistics1";
            this.ultraGridBagLayoutPanelPERSONALDATA.SetPreferredSize(this.neoDatePickerInfragistics1, new System.Drawing.Size(404, 23));
            this.neoDatePickerInfragistics1.ReadOnly = false;
            this.neoDatePickerInfragistics1.Size = new System.Drawing.Size(175, 23);
            this.neoDatePickerInfragistics1.TabIndex = 10;
            this.neoDatePickerInfragistics1.Value = new System.DateTime(2009, 7, 10, 0, 0, 0, 0);
            this.neoDatePickerInfragistics1.ValueChanged += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // neoLstbxaNac2
            // 
            this.neoLstbxaNac2.BackColor = System.Drawing.Color.Transparent;
            this.neoLstbxaNac2.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoLstbxaNac2.ContentColor = System.Drawing.Color.White;
            this.neoLstbxaNac2.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint13.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint13.Insets.Bottom = 10;
            gridBagConstraint13.Insets.Left = 10;
            gridBagConstraint13.Insets.Right = 10;
            gridBagConstraint13.Insets.Top = 5;
            gridBagConstraint13.OriginX = 0;
            gridBagConstraint13.OriginY = 5;
            gridBagConstraint13.SpanX = 2;
            this.ultraGridBagLayoutPanelPERSONALDATA.SetGridBagConstraint(this.neoLstbxaNac2, gridBagConstraint13);
            this.neoLstbxaNac2.IsRequired = false;
            this.neoLstbxaNac2.Label = "lblNac2:";
            this.neoLstbxaNac2.LabelWidth = 81;
            this.neoLstbxaNac2.Location = new System.Drawing.Point(10, 151);
            this.neoLstbxaNac2.Margin = new System.Windows.Forms.Padding(0);
            this.neoLstbxaNac2.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoLstbxaNac2.Name = "neoLstbxaNac2";
            this.ultraGridBagLayoutPanelPERSONALDATA.SetPreferredSize(this.neoLstbxaNac2, new System.Drawing.Size(226, 23));
            this.neoLstbxaNac2.ReadOnly = false;
            this.neoLstbxaNac2.SelectedAdminItem = -1;
            this.neoLstbxaNac2.SelectedItemIndex = -1;
            this.neoLstbxaNac2.SelectedItemTag = "";
            this.neoLstbxaNac2.SelectedItemText = "";
            this.neoLstbxaNac2.Size = new System.Drawing.Size(286, 23);
            this.neoLstbxaNac2.TabIndex = 12;
            this.neoLstbxaNac2.TextEditable = false;
            this.neoLstbxaNac2.SelectionChanged += new System.EventHandler(this.personalInfoTab_Modified);
            this.neoLstbxaNac2.BeforeDropDowned += new System.ComponentModel.CancelEventHandler(this.neoLstbxaNac2_BeforeDropDowned);
            // 
            // neoLstbxaNac1
            // 
            this.neoLstbxaNac1.BackColor = System.Drawing.Color.Transparent;
            this.neoLstbxaNac1.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoLstbxaNac1.ContentColor = System.Drawing.Color.White;
            this.neoLstbxaNac1.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint14.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint14.Insets.Left = 10;
            gridBagConstraint14.Insets.Right = 10;
            gridBagConstraint14.Insets.Top = 7;
            gridBagConstraint14.OriginX = 0;
            gridBagConstraint14.OriginY = 4;
            gridBagConstraint14.SpanX = 2;
            this.ultraGridBagLayoutPanelPERSONALDATA.SetGridBagConstraint(this.neoLstbxaNac1, gridBagConstraint14);
            this.neoLstbxaNac1.IsRequired = false;
            this.neoLstbxaNac1.Label = "lblNac1:";
            this.neoLstbxaNac1.LabelWidth = 81;
            this.neoLstbxaNac1.Location = new System.Drawing.Point(10, 123);
            this.neoLstbxaNac1.Margin = new System.Windows.Forms.Padding(0);
            this.neoLstbxaNac1.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoLstbxaNac1.Name = "neoLstbxaNac1";
            this.ultraGridBagLayoutPanelPERSONALDATA.SetPreferredSize(this.neoLstbxaNac1, new System.Drawing.Size(226, 23));
            this.neoLstbxaNac1.ReadOnly = false;
            this.neoLstbxaNac1.SelectedAdminItem = -1;
            this.neoLstbxaNac1.SelectedItemIndex = -1;
            this.neoLstbxaNac1.SelectedItemTag = "";
            this.neoLstbxaNac1.SelectedItemText = "";
            this.neoLstbxaNac1.Size = new System.Drawing.Size(286, 23);
            this.neoLstbxaNac1.TabIndex = 11;
            this.neoLstbxaNac1.TextEditable = false;
            this.neoLstbxaNac1.SelectionChanged += new System.EventHandler(this.personalInfoTab_Modified);
            this.neoLstbxaNac1.BeforeDropDowned += new System.ComponentModel.CancelEventHandler(this.neoLstbxaNac1_BeforeDropDowned);
            // 
            // neoLstbxSex
            // 
            this.neoLstbxSex.BackColor = System.Drawing.Color.Transparent;
            this.neoLstbxSex.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoLstbxSex.ContentColor = System.Drawing.Color.Empty;
            this.neoLstbxSex.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint15.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint15.Insets.Left = 10;
            gridBagConstraint15.Insets.Right = 10;
            gridBagConstraint15.Insets.Top = 5;
            gridBagConstraint15.OriginX = 1;
            gridBagConstraint15.OriginY = 2;
            this.ultraGridBagLayoutPanelPERSONALDATA.SetGridBagConstraint(this.neoLstbxSex, gridBagConstraint15);
            this.neoLstbxSex.Label = "lblSex:";
            this.neoLstbxSex.LabelWidth = 35;
            this.neoLstbxSex.Location = new System.Drawing.Point(200, 66);
            this.neoLstbxSex.Margin = new System.Windows.Forms.Padding(0);
            this.neoLstbxSex.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoLstbxSex.Name = "neoLstbxSex";
            this.ultraGridBagLayoutPanelPERSONALDATA.SetPreferredSize(this.neoLstbxSex, new System.Drawing.Size(226, 23));
            this.neoLstbxSex.ReadOnly = false;
            this.neoLstbxSex.SelectedItemIndex = -1;
            this.neoLstbxSex.SelectedItemTag = "";
            this.neoLstbxSex.SelectedItemText = "";
            this.neoLstbxSex.Size = new System.Drawing.Size(96, 23);
            this.neoLstbxSex.TabIndex = 9;
            this.neoLstbxSex.TextEditable = false;
            this.neoLstbxSex.SelectionChanged += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // neoLstbxCivilState
            // 
            this.neoLstbxCivilState.BackColor = System.Drawing.Color.Transparent;
            this.neoLstbxCivilState.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoLstbxCivilState.ContentColor = System.Drawing.Color.Empty;
            this.neoLstbxCivilState.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint16.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint16.Insets.Left = 10;
            gridBagConstraint16.Insets.Right = 10;
            gridBagConstraint16.Insets.Top = 5;
            gridBagConstraint16.OriginX = 0;
            gridBagConstraint16.OriginY = 2;
            this.ultraGridBagLayoutPanelPERSONALDATA.SetGridBagConstraint(this.neoLstbxCivilState, gridBagConstraint16);
            this.neoLstbxCivilState.Label = "lblCivilState:";
            this.neoLstbxCivilState.LabelWidth = 81;
            this.neoLstbxCivilState.Location = new System.Drawing.Point(10, 66);
            this.neoLstbxCivilState.Margin = new System.Windows.Forms.Padding(0);
            this.neoLstbxCivilState.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoLstbxCivilState.Name = "neoLstbxCivilState";
            this.ultraGridBagLayoutPanelPERSONALDATA.SetPreferredSize(this.neoLstbxCivilState, new System.Drawing.Size(226, 23));
            this.neoLstbxCivilState.ReadOnly = false;
            this.neoLstbxCivilState.SelectedItemIndex = -1;
            this.neoLstbxCivilState.SelectedItemTag = "";
            this.neoLstbxCivilState.SelectedItemText = "";
            this.neoLstbxCivilState.Size = new System.Drawing.Size(170, 23);
            this.neoLstbxCivilState.TabIndex = 8;
            this.neoLstbxCivilState.TextEditable = false;
            this.neoLstbxCivilState.SelectionChanged += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // neoTxtHealthID
            // 
            this.neoTxtHealthID.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtHealthID.ContentColor = System.Drawing.Color.White;
            this.neoTxtHealthID.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint17.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint17.Insets.Left = 10;
            gridBagConstraint17.Insets.Right = 10;
            gridBagConstraint17.Insets.Top = 5;
            gridBagConstraint17.OriginX = 0;
            gridBagConstraint17.OriginY = 1;
            this.ultraGridBagLayoutPanelPERSONALDATA.SetGridBagConstraint(this.neoTxtHealthID, gridBagConstraint17);
            this.neoTxtHealthID.HorizontalMultilineLayout = true;
            this.neoTxtHealthID.IsRequired = false;
            this.neoTxtHealthID.Label = "lblHealthID:";
            this.neoTxtHealthID.LabelWidth = 81;
            this.neoTxtHealthID.Location = new System.Drawing.Point(10, 38);
            this.neoTxtHealthID.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtHealthID.MaxLength = 32767;
            this.neoTxtHealthID.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtHealthID.Multiline = false;
            this.neoTxtHealthID.Name = "neoTxtHealthID";
            this.neoTxtHealthID.PasswordBox = false;
            this.ultraGridBagLayoutPanelPERSONALDATA.SetPreferredSize(this.neoTxtHealthID, new System.Drawing.Size(246, 23));
            this.neoTxtHealthID.ReadOnly = false;
            this.neoTxtHealthID.Size = new System.Drawing.Size(170, 23);
            this.neoTxtHealthID.TabIndex = 7;
            this.neoTxtHealthID.Changed += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // neoTxtCardID
            // 
            this.neoTxtCardID.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtCardID.ContentColor = System.Drawing.Color.White;
            this.neoTxtCardID.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint18.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint18.Insets.Left = 10;
            gridBagConstraint18.Insets.Right = 10;
            gridBagConstraint18.Insets.Top = 10;
            gridBagConstraint18.OriginX = 0;
            gridBagConstraint18.OriginY = 0;
            this.ultraGridBagLayoutPanelPERSONALDATA.SetGridBagConstraint(this.neoTxtCardID, gridBagConstraint18);
            this.neoTxtCardID.HorizontalMultilineLayout = true;
            this.neoTxtCardID.IsRequired = false;
            this.neoTxtCardID.Label = "lblCardID:";
            this.neoTxtCardID.LabelWidth = 81;
            this.neoTxtCardID.Location = new System.Drawing.Point(10, 10);
            this.neoTxtCardID.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtCardID.MaxLength = 32767;
            this.neoTxtCardID.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtCardID.Multiline = false;
            this.neoTxtCardID.Name = "neoTxtCardID";
            this.neoTxtCardID.PasswordBox = false;
            this.ultraGridBagLayoutPanelPERSONALDATA.SetPreferredSize(this.neoTxtCardID, new System.Drawing.Size(246, 23));
            this.neoTxtCardID.ReadOnly = false;
            this.neoTxtCardID.Size = new System.Drawing.Size(170, 23);
            this.neoTxtCardID.TabIndex = 6;
            this.neoTxtCardID.Changed += new System.EventHandler(this.personalInfoTab_Modified);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGridBagLayoutPanelPROFESSIONAL);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(718, 225);
            // 
            // ultraGridBagLayoutPanelPROFESSIONAL
            // 
            this.ultraGridBagLayoutPanelPROFESSIONAL.Controls.Add(this.panelGhostProfessionalInfo);
            this.ultraGridBagLayoutPanelPROFESSIONAL.Controls.Add(this.ultraGroupBoxProfessionalContact);
            this.ultraGridBagLayoutPanelPROFESSIONAL.Controls.Add(this.ultraGroupBoxProfessionalData);
            this.ultraGridBagLayoutPanelPROFESSIONAL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelPROFESSIONAL.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelPROFESSIONAL.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelPROFESSIONAL.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanelPROFESSIONAL.Name = "ultraGridBagLayoutPanelPROFESSIONAL";
            this.ultraGridBagLayoutPanelPROFESSIONAL.Size = new System.Drawing.Size(718, 225);
            this.ultraGridBagLayoutPanelPROFESSIONAL.TabIndex = 0;
            // 
            // panelGhostProfessionalInfo
            // 
            this.panelGhostProfessionalInfo.Controls.Add(this.neoLstbxaPotential);
            this.panelGhostProfessionalInfo.Controls.Add(this.neoLstbxaContract);
            gridBagConstraint19.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint19.OriginX = 0;
            gridBagConstraint19.OriginY = 1;
            this.ultraGridBagLayoutPanelPROFESSIONAL.SetGridBagConstraint(this.panelGhostProfessionalInfo, gridBagConstraint19);
            this.panelGhostProfessionalInfo.Location = new System.Drawing.Point(0, 159);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }

    }
}
