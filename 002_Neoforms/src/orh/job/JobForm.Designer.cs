using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess;


namespace Neo.forms.orh.job
{
    public partial class JobForm : Form
    {

        #region Windows Form Designer generated code

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint6 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint7 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab14 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab15 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab16 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab17 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint45 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("OptionSet1");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnMission", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnOtherRequirements", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnOtherRequirements", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnOtherRequirements", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnResponsabilities", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnCompetences", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnOtherRequirements", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnMission", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnResponsabilities", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnCompetences", "OptionSet1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("btnOtherRequirements", "OptionSet1");
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint46 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint47 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint48 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint49 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool=new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridReqQualifications = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl12 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridReqProfessionalExp = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl13 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridReqExternalTraining = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl14 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridReqCompetences = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl15 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridReqTraining = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoHTMLEditorMission = new ZalnoTra.NeoHTMLEditor();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoHTMLEditorResp = new ZalnoTra.NeoHTMLEditor();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridCompetences = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridQualifications = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridProfessionalExp = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridLanguages = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBoxLocks = new Infragistics.Win.Misc.UltraGroupBox();
            this.chckBxLockComp = new System.Windows.Forms.CheckBox();
            this.chckBxLockMission = new System.Windows.Forms.CheckBox();
            this.chckBxLockResp = new System.Windows.Forms.CheckBox();
            this.lblLocksHeader = new System.Windows.Forms.Label();
            this.neoLstBxGenericJob = new ZalnoTra.NeoListBox();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabControlRequirements = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl16 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridJobFiles = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl17 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.txtJobRemarks = new System.Windows.Forms.TextBox();
            this.lblJobRemarks = new System.Windows.Forms.Label();
            this.JobForm2_Fill_Panel = new System.Windows.Forms.Panel();
            this.ultraGridBagLayoutPanelMAIN = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraGroupBoxFooter = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblModified = new System.Windows.Forms.Label();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this._panel1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManagerNavigation = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._panel1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraGroupBoxHeader = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanel2 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.checkOrganizativeUnit = new System.Windows.Forms.CheckBox();
            this.neoTxtCode = new ZalnoTra.NeoTextBox();
            this.neoTxtName = new ZalnoTra.NeoTextBox();
            this._JobForm2_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._JobForm2_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._JobForm2_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._JobForm2_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.saveExcelDialog = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ultraTabPageControl11.SuspendLayout();
            this.ultraTabPageControl12.SuspendLayout();
            this.ultraTabPageControl13.SuspendLayout();
            this.ultraTabPageControl14.SuspendLayout();
            this.ultraTabPageControl15.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxLocks)).BeginInit();
            this.ultraGroupBoxLocks.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlRequirements)).BeginInit();
            this.ultraTabControlRequirements.SuspendLayout();
            this.ultraTabPageControl16.SuspendLayout();
            this.ultraTabPageControl17.SuspendLayout();
            this.JobForm2_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelMAIN)).BeginInit();
            this.ultraGridBagLayoutPanelMAIN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFooter)).BeginInit();
            this.ultraGroupBoxFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManagerNavigation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeader)).BeginInit();
            this.ultraGroupBoxHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).BeginInit();
            this.ultraGridBagLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl11
            // 
            this.ultraTabPageControl11.Controls.Add(this.neoUltraGridReqQualifications);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(2, 21);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(714, 305);
            // 
            // neoUltraGridReqQualifications
            // 
            this.neoUltraGridReqQualifications.AllowUpdate = true;
            this.neoUltraGridReqQualifications.AutoResizeColumns = true;
            this.neoUltraGridReqQualifications.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridReqQualifications.ButtonAddVisible = true;
            this.neoUltraGridReqQualifications.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridReqQualifications.ButtonDeleteVisible = true;
            this.neoUltraGridReqQualifications.ButtonExcelExportVisible = true;
            this.neoUltraGridReqQualifications.ButtonRefreshVisible = false;
            this.neoUltraGridReqQualifications.ButtonRightText = "A cliente";
            this.neoUltraGridReqQualifications.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridReqQualifications.ButtonRightVisible = false;
            this.neoUltraGridReqQualifications.ButtonSendVisible = false;
            this.neoUltraGridReqQualifications.ButtonUndoVisible = false;
            this.neoUltraGridReqQualifications.ButtonViewText = "Editar";
            this.neoUltraGridReqQualifications.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridReqQualifications.ButtonViewVisible = false;
            this.neoUltraGridReqQualifications.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridReqQualifications.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridReqQualifications.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridReqQualifications.ColumnWidths = null;
            this.neoUltraGridReqQualifications.DataSource = null;
            this.neoUltraGridReqQualifications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridReqQualifications.FooterVisible = true;
            this.neoUltraGridReqQualifications.GroupByBoxHidden = false;
            this.neoUltraGridReqQualifications.HeaderLabel = "lblHeader";
            this.neoUltraGridReqQualifications.HeaderLabelVisible = false;
            this.neoUltraGridReqQualifications.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridReqQualifications.Name = "neoUltraGridReqQualifications";
            this.neoUltraGridReqQualifications.Size = new System.Drawing.Size(714, 305);
            this.neoUltraGridReqQualifications.TabIndex = 1;
            this.neoUltraGridReqQualifications.ToolbarHeight = 22;
            this.neoUltraGridReqQualifications.ToolBarVisible = true;
            this.neoUltraGridReqQualifications.UsePercentualWidths = true;
            this.neoUltraGridReqQualifications.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGridReqQualifications_clickCell);
            this.neoUltraGridReqQualifications.exportToExcelEvent += new System.EventHandler(this.btnExportRequiredQualifications_Click);
            this.neoUltraGridReqQualifications.addEvent += new System.EventHandler(this.btnAddRequiredQualification_Click);
            this.neoUltraGridReqQualifications.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridReqQualifications_afterCellUpdateEvent);
            this.neoUltraGridReqQualifications.deleteEvent += new System.EventHandler(this.btnDeleteRequiredQualification_Click);
            // 
            // ultraTabPageControl12
            // 
            this.ultraTabPageControl12.Controls.Add(this.neoUltraGridReqProfessionalExp);
            this.ultraTabPageControl12.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl12.Name = "ultraTabPageControl12";
            this.ultraTabPageControl12.Size = new System.Drawing.Size(714, 305);
            // 
            // neoUltraGridReqProfessionalExp
            // 
            this.neoUltraGridReqProfessionalExp.AllowUpdate = true;
            this.neoUltraGridReqProfessionalExp.AutoResizeColumns = true;
            this.neoUltraGridReqProfessionalExp.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridReqProfessionalExp.ButtonAddVisible = true;
            this.neoUltraGridReqProfessionalExp.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridReqProfessionalExp.ButtonDeleteVisible = true;
            this.neoUltraGridReqProfessionalExp.ButtonExcelExportVisible = true;
            this.neoUltraGridReqProfessionalExp.ButtonRefreshVisible = false;
            this.neoUltraGridReqProfessionalExp.ButtonRightText = "A cliente";
            this.neoUltraGridReqProfessionalExp.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridReqProfessionalExp.ButtonRightVisible = false;
            this.neoUltraGridReqProfessionalExp.ButtonSendVisible = false;
            this.neoUltraGridReqProfessionalExp.ButtonUndoVisible = false;
            this.neoUltraGridReqProfessionalExp.ButtonViewText = "Editar";
            this.neoUltraGridReqProfessionalExp.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridReqProfessionalExp.ButtonViewVisible = false;
            this.neoUltraGridReqProfessionalExp.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridReqProfessionalExp.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridReqProfessionalExp.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridReqProfessionalExp.ColumnWidths = null;
            this.neoUltraGridReqProfessionalExp.DataSource = null;
            this.neoUltraGridReqProfessionalExp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridReqProfessionalExp.FooterVisible = true;
            this.neoUltraGridReqProfessionalExp.GroupByBoxHidden = false;
            this.neoUltraGridReqProfessionalExp.HeaderLabel = "lblHeader";
            this.neoUltraGridReqProfessionalExp.HeaderLabelVisible = false;
            this.neoUltraGridReqProfessionalExp.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridReqProfessionalExp.Name = "neoUltraGridReqProfessionalExp";
            this.neoUltraGridReqProfessionalExp.Size = new System.Drawing.Size(714, 305);
            this.neoUltraGridReqProfessionalExp.TabIndex = 2;
            this.neoUltraGridReqProfessionalExp.ToolbarHeight = 22;
            this.neoUltraGridReqProfessionalExp.ToolBarVisible = true;
            this.neoUltraGridReqProfessionalExp.UsePercentualWidths = true;
            this.neoUltraGridReqProfessionalExp.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGridReqProfessionalExp_clickCell);
            this.neoUltraGridReqProfessionalExp.exportToExcelEvent += new System.EventHandler(this.btnExportRequiredProfessionalExp_Click);
            this.neoUltraGridReqProfessionalExp.addEvent += new System.EventHandler(this.btnAddRequiredProfessionalExp_Click);
            this.neoUltraGridReqProfessionalExp.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridReqProfessionalExp_afterCellUpdateEvent);
            this.neoUltraGridReqProfessionalExp.deleteEvent += new System.EventHandler(this.btnDeleteRequiredProfessionalExp_Click);
            // 
            // ultraTabPageControl13
            // 
            this.ultraTabPageControl13.Controls.Add(this.neoUltraGridReqExternalTraining);
            this.ultraTabPageControl13.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl13.Name = "ultraTabPageControl13";
            this.ultraTabPageControl13.Size = new System.Drawing.Size(714, 305);
            // 
            // neoUltraGridReqExternalTraining
            // 
            this.neoUltraGridReqExternalTraining.AllowUpdate = true;
            this.neoUltraGridReqExternalTraining.AutoResizeColumns = true;
            this.neoUltraGridReqExternalTraining.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridReqExternalTraining.ButtonAddVisible = true;
            this.neoUltraGridReqExternalTraining.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridReqExternalTraining.ButtonDeleteVisible = true;
            this.neoUltraGridReqExternalTraining.ButtonExcelExportVisible = true;
            this.neoUltraGridReqExternalTraining.ButtonRefreshVisible = false;
            this.neoUltraGridReqExternalTraining.ButtonRightText = "A cliente";
            this.neoUltraGridReqExternalTraining.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridReqExternalTraining.ButtonRightVisible = false;
            this.neoUltraGridReqExternalTraining.ButtonSendVisible = false;
            this.neoUltraGridReqExternalTraining.ButtonUndoVisible = false;
            this.neoUltraGridReqExternalTraining.ButtonViewText = "Editar";
            this.neoUltraGridReqExternalTraining.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridReqExternalTraining.ButtonViewVisible = false;
            this.neoUltraGridReqExternalTraining.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridReqExternalTraining.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridReqExternalTraining.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridReqExternalTraining.ColumnWidths = null;
            this.neoUltraGridReqExternalTraining.DataSource = null;
            this.neoUltraGridReqExternalTraining.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridReqExternalTraining.FooterVisible = true;
            this.neoUltraGridReqExternalTraining.GroupByBoxHidden = false;
            this.neoUltraGridReqExternalTraining.HeaderLabel = "lblHeader";
            this.neoUltraGridReqExternalTraining.HeaderLabelVisible = false;
            this.neoUltraGridReqExternalTraining.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridReqExternalTraining.Name = "neoUltraGridReqExternalTraining";
            this.neoUltraGridReqExternalTraining.Size = new System.Drawing.Size(714, 305);
            this.neoUltraGridReqExternalTraining.TabIndex = 2;
            this.neoUltraGridReqExternalTraining.ToolbarHeight = 22;
            this.neoUltraGridReqExternalTraining.ToolBarVisible = true;
            this.neoUltraGridReqExternalTraining.UsePercentualWidths = true;
            this.neoUltraGridReqExternalTraining.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGridExternalTraining_clickCell);
            this.neoUltraGridReqExternalTraining.exportToExcelEvent += new System.EventHandler(this.btnExportExternalTraining_Click);
            this.neoUltraGridReqExternalTraining.addEvent += new System.EventHandler(this.btnAddExternalTraining_Click);
            this.neoUltraGridReqExternalTraining.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridExternalTraining_afterCellUpdateEvent);
            this.neoUltraGridReqExternalTraining.deleteEvent += new System.EventHandler(this.btnDeleteExternalTraining_Click);
            // 
            // ultraTabPageControl14
            // 
            this.ultraTabPageControl14.Controls.Add(this.neoUltraGridReqCompetences);
            this.ultraTabPageControl14.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl14.Name = "ultraTabPageControl14";
            this.ultraTabPageControl14.Size = new System.Drawing.Size(714, 305);
            // 
            // neoUltraGridReqCompetences
            // 
            this.neoUltraGridReqCompetences.AllowUpdate = true;
            this.neoUltraGridReqCompetences.AutoResizeColumns = true;
            this.neoUltraGridReqCompetences.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridReqCompetences.ButtonAddVisible = true;
            this.neoUltraGridReqCompetences.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridReqCompetences.ButtonDeleteVisible = true;
            this.neoUltraGridReqCompetences.ButtonExcelExportVisible = true;
            this.neoUltraGridReqCompetences.ButtonRefreshVisible = false;
            this.neoUltraGridReqCompetences.ButtonRightText = "A cliente";
            this.neoUltraGridReqCompetences.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridReqCompetences.ButtonRightVisible = false;
            this.neoUltraGridReqCompetences.ButtonSendVisible = false;
            this.neoUltraGridReqCompetences.ButtonUndoVisible = false;
            this.neoUltraGridReqCompetences.ButtonViewText = "Editar";
            this.neoUltraGridReqCompetences.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridReqCompetences.ButtonViewVisible = false;
            this.neoUltraGridReqCompetences.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridReqCompetences.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridReqCompetences.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridReqCompetences.ColumnWidths = null;
            this.neoUltraGridReqCompetences.DataSource = null;
            this.neoUltraGridReqCompetences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridReqCompetences.FooterVisible = true;
            this.neoUltraGridReqCompetences.GroupByBoxHidden = false;
            this.neoUltraGridReqCompetences.HeaderLabel = "lblHeader";
            this.neoUltraGridReqCompetences.HeaderLabelVisible = false;
            this.neoUltraGridReqCompetences.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridReqCompetences.Name = "neoUltraGridReqCompetences";
            this.neoUltraGridReqCompetences.Size = new System.Drawing.Size(714, 305);
            this.neoUltraGridReqCompetences.TabIndex = 3;
            this.neoUltraGridReqCompetences.ToolbarHeight = 22;
            this.neoUltraGridReqCompetences.ToolBarVisible = true;
            this.neoUltraGridReqCompetences.UsePercentualWidths = true;
            this.neoUltraGridReqCompetences.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGridReqCompetences_clickCell);
            this.neoUltraGridReqCompetences.exportToExcelEvent += new System.EventHandler(this.btnExportRequiredCompetences_Click);
            this.neoUltraGridReqCompetences.addEvent += new System.EventHandler(this.btnAddRequiredCompetences_Click);
            this.neoUltraGridReqCompetences.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridReqCompetence_afterCellUpdateEvent);
            this.neoUltraGridReqCompetences.deleteEvent += new System.EventHandler(this.btnDeleteRequiredCompetence_Click);
            // 
            // ultraTabPageControl15
            // 
            this.ultraTabPageControl15.Controls.Add(this.neoUltraGridReqTraining);
            this.ultraTabPageControl15.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl15.Name = "ultraTabPageControl15";
            this.ultraTabPageControl15.Size = new System.Drawing.Size(714, 305);
            // 
            // neoUltraGridReqTraining
            // 
            this.neoUltraGridReqTraining.AllowUpdate = true;
            this.neoUltraGridReqTraining.AutoResizeColumns = true;
            this.neoUltraGridReqTraining.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridReqTraining.ButtonAddVisible = true;
            this.neoUltraGridReqTraining.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridReqTraining.ButtonDeleteVisible = true;
            this.neoUltraGridReqTraining.ButtonExcelExportVisible = true;
            this.neoUltraGridReqTraining.ButtonRefreshVisible = false;
            this.neoUltraGridReqTraining.ButtonRightText = "A cliente";
            this.neoUltraGridReqTraining.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridReqTraining.ButtonRightVisible = false;
            this.neoUltraGridReqTraining.ButtonSendVisible = false;
            this.neoUltraGridReqTraining.ButtonUndoVisible = false;
            this.neoUltraGridReqTraining.ButtonViewText = "Editar";
            this.neoUltraGridReqTraining.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridReqTraining.ButtonViewVisible = false;
            this.neoUltraGridReqTraining.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridReqTraining.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridReqTraining.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridReqTraining.ColumnWidths = null;
            this.neoUltraGridReqTraining.DataSource = null;
            this.neoUltraGridReqTraining.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridReqTraining.FooterVisible = true;
            this.neoUltraGridReqTraining.GroupByBoxHidden = false;
            this.neoUltraGridReqTraining.HeaderLabel = "lblHeader";
            this.neoUltraGridReqTraining.HeaderLabelVisible = false;
            this.neoUltraGridReqTraining.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridReqTraining.Name = "neoUltraGridReqTraining";
            this.neoUltraGridReqTraining.Size = new System.Drawing.Size(714, 305);
            this.neoUltraGridReqTraining.TabIndex = 2;
            this.neoUltraGridReqTraining.ToolbarHeight = 22;
            this.neoUltraGridReqTraining.ToolBarVisible = true;
            this.neoUltraGridReqTraining.UsePercentualWidths = true;
            this.neoUltraGridReqTraining.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGridReqTraining_clickCell);
            this.neoUltraGridReqTraining.exportToExcelEvent += new System.EventHandler(this.btnExportRequiredTraining_Click);
            this.neoUltraGridReqTraining.addEvent += new System.EventHandler(this.btnAddRequiredTraining_Click);
            this.neoUltraGridReqTraining.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridReqTraining_afterCellUpdateEvent);
            this.neoUltraGridReqTraining.deleteEvent += new System.EventHandler(this.btnDeleteRequiredTraining_Click);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.neoHTMLEditorMission);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 41);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(718, 328);
            // 
            // neoHTMLEditorMission
            // 
            this.neoHTMLEditorMission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoHTMLEditorMission.HtmlContent = "";
            this.neoHTMLEditorMission.Location = new System.Drawing.Point(0, 0);
            this.neoHTMLEditorMission.Name = "neoHTMLEditorMission";
            this.neoHTMLEditorMission.Size = new System.Drawing.Size(718, 328);
            this.neoHTMLEditorMission.TabIndex = 0;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.neoHTMLEditorResp);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(718, 328);
            // 
            // neoHTMLEditorResp
            // 
            this.neoHTMLEditorResp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoHTMLEditorResp.HtmlContent = "";
            this.neoHTMLEditorResp.Location = new System.Drawing.Point(0, 0);
            this.neoHTMLEditorResp.Name = "neoHTMLEditorResp";
            this.neoHTMLEditorResp.Size = new System.Drawing.Size(718, 328);
            this.neoHTMLEditorResp.TabIndex = 0;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.neoUltraGridCompetences);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(718, 328);
            // 
            // neoUltraGridCompetences
            // 
            this.neoUltraGridCompetences.AllowUpdate = true;
            this.neoUltraGridCompetences.AutoResizeColumns = true;
            this.neoUltraGridCompetences.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridCompetences.ButtonAddVisible = true;
            this.neoUltraGridCompetences.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridCompetences.ButtonDeleteVisible = true;
            this.neoUltraGridCompetences.ButtonExcelExportVisible = true;
            this.neoUltraGridCompetences.ButtonRefreshVisible = false;
            this.neoUltraGridCompetences.ButtonRightText = "A cliente";
            this.neoUltraGridCompetences.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridCompetences.ButtonRightVisible = false;
            this.neoUltraGridCompetences.ButtonSendVisible = false;
            this.neoUltraGridCompetences.ButtonUndoVisible = false;
            this.neoUltraGridCompetences.ButtonViewText = "Editar";
            this.neoUltraGridCompetences.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridCompetences.ButtonViewVisible = true;
            this.neoUltraGridCompetences.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridCompetences.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridCompetences.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridCompetences.ColumnWidths = null;
            this.neoUltraGridCompetences.DataSource = null;
            this.neoUltraGridCompetences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridCompetences.FooterVisible = true;
            this.neoUltraGridCompetences.GroupByBoxHidden = false;
            this.neoUltraGridCompetences.HeaderLabel = "lblHeader";
            this.neoUltraGridCompetences.HeaderLabelVisible = false;
            this.neoUltraGridCompetences.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridCompetences.Name = "neoUltraGridCompetences";
            this.neoUltraGridCompetences.Size = new System.Drawing.Size(718, 328);
            this.neoUltraGridCompetences.TabIndex = 0;
            this.neoUltraGridCompetences.ToolbarHeight = 22;
            this.neoUltraGridCompetences.ToolBarVisible = true;
            this.neoUltraGridCompetences.UsePercentualWidths = true;
            this.neoUltraGridCompetences.Resize += new System.EventHandler(this.neoUltraGridCompetences_Resize);
            this.neoUltraGridCompetences.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGridCompetences_clickCell);
            this.neoUltraGridCompetences.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridCompetences_beforeCellUpdateEvent);
            this.neoUltraGridCompetences.viewEvent += new System.EventHandler(this.btnViewCompetence_Click);
            this.neoUltraGridCompetences.exportToExcelEvent += new System.EventHandler(this.btnExportCompetences_Click);
            this.neoUltraGridCompetences.addEvent += new System.EventHandler(this.btnAddCompetence_Click);
            this.neoUltraGridCompetences.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridCompetences_rowDoubleClickEvent);
            this.neoUltraGridCompetences.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Competences_afterCellUpdateEvent);
            this.neoUltraGridCompetences.deleteEvent += new System.EventHandler(this.btnDeleteCompetences_Click);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.neoUltraGridQualifications);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(718, 328);
            // 
            // neoUltraGridQualifications
            // 
            this.neoUltraGridQualifications.AllowUpdate = true;
            this.neoUltraGridQualifications.AutoResizeColumns = true;
            this.neoUltraGridQualifications.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridQualifications.ButtonAddVisible = true;
            this.neoUltraGridQualifications.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridQualifications.ButtonDeleteVisible = true;
            this.neoUltraGridQualifications.ButtonExcelExportVisible = true;
            this.neoUltraGridQualifications.ButtonRefreshVisible = false;
            this.neoUltraGridQualifications.ButtonRightText = "A cliente";
            this.neoUltraGridQualifications.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridQualifications.ButtonRightVisible = false;
            this.neoUltraGridQualifications.ButtonSendVisible = false;
            this.neoUltraGridQualifications.ButtonUndoVisible = false;
            this.neoUltraGridQualifications.ButtonViewText = "Editar";
            this.neoUltraGridQualifications.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridQualifications.ButtonViewVisible = false;
            this.neoUltraGridQualifications.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridQualifications.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridQualifications.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridQualifications.ColumnWidths = null;
            this.neoUltraGridQualifications.DataSource = null;
            this.neoUltraGridQualifications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridQualifications.FooterVisible = true;
            this.neoUltraGridQualifications.GroupByBoxHidden = false;
            this.neoUltraGridQualifications.HeaderLabel = "lblHeader";
            this.neoUltraGridQualifications.HeaderLabelVisible = false;
            this.neoUltraGridQualifications.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridQualifications.Name = "neoUltraGridQualifications";
            this.neoUltraGridQualifications.Size = new System.Drawing.Size(718, 328);
            this.neoUltraGridQualifications.TabIndex = 0;
            this.neoUltraGridQualifications.ToolbarHeight = 22;
            this.neoUltraGridQualifications.ToolBarVisible = true;
            this.neoUltraGridQualifications.UsePercentualWidths = true;
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.neoUltraGridProfessionalExp);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(718, 328);
            // 
            // neoUltraGridProfessionalExp
            // 
            this.neoUltraGridProfessionalExp.AllowUpdate = true;
            this.neoUltraGridProfessionalExp.AutoResizeColumns = true;
            this.neoUltraGridProfessionalExp.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridProfessionalExp.ButtonAddVisible = true;
            this.neoUltraGridProfessionalExp.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridProfessionalExp.ButtonDeleteVisible = true;
            this.neoUltraGridProfessionalExp.ButtonExcelExportVisible = true;
            this.neoUltraGridProfessionalExp.ButtonRefreshVisible = false;
            this.neoUltraGridProfessionalExp.ButtonRightText = "A cliente";
            this.neoUltraGridProfessionalExp.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridProfessionalExp.ButtonRightVisible = false;
            this.neoUltraGridProfessionalExp.ButtonSendVisible = false;
            this.neoUltraGridProfessionalExp.ButtonUndoVisible = false;
            this.neoUltraGridProfessionalExp.ButtonViewText = "Editar";
            this.neoUltraGridProfessionalExp.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridProfessionalExp.ButtonViewVisible = false;
            this.neoUltraGridProfessionalExp.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridProfessionalExp.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridProfessionalExp.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridProfessionalExp.ColumnWidths = null;
            this.neoUltraGridProfessionalExp.DataSource = null;
            this.neoUltraGridProfessionalExp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridProfessionalExp.FooterVisible = true;
            this.neoUltraGridProfessionalExp.GroupByBoxHidden = false;
            this.neoUltraGridProfessionalExp.HeaderLabel = "lblHeader";
            this.neoUltraGridProfessionalExp.HeaderLabelVisible = false;
            this.neoUltraGridProfessionalExp.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridProfessionalExp.Name = "neoUltraGridProfessionalExp";
            this.neoUltraGridProfessionalExp.Size = new System.Drawing.Size(718, 328);
            this.neoUltraGridProfessionalExp.TabIndex = 0;
            this.neoUltraGridProfessionalExp.ToolbarHeight = 22;
            this.neoUltraGridProfessionalExp.ToolBarVisible = true;
            this.neoUltraGridProfessionalExp.UsePercentualWidths = true;
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.neoUltraGridLanguages);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(718, 328);
            // 
            // neoUltraGridLanguages
            // 
            this.neoUltraGridLanguages.AllowUpdate = true;
            this.neoUltraGridLanguages.AutoResizeColumns = true;
            this.neoUltraGridLanguages.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridLanguages.ButtonAddVisible = true;
            this.neoUltraGridLanguages.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridLanguages.ButtonDeleteVisible = true;
            this.neoUltraGridLanguages.ButtonExcelExportVisible = true;
            this.neoUltraGridLanguages.ButtonRefreshVisible = false;
            this.neoUltraGridLanguages.ButtonRightText = "A cliente";
            this.neoUltraGridLanguages.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridLanguages.ButtonRightVisible = false;
            this.neoUltraGridLanguages.ButtonSendVisible = false;
            this.neoUltraGridLanguages.ButtonUndoVisible = false;
            this.neoUltraGridLanguages.ButtonViewText = "Editar";
            this.neoUltraGridLanguages.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridLanguages.ButtonViewVisible = false;
            this.neoUltraGridLanguages.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridLanguages.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridLanguages.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridLanguages.ColumnWidths = null;
            this.neoUltraGridLanguages.DataSource = null;
            this.neoUltraGridLanguages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridLanguages.FooterVisible = true;
            this.neoUltraGridLanguages.GroupByBoxHidden = false;
            this.neoUltraGridLanguages.HeaderLabel = "lblHeader";
            this.neoUltraGridLanguages.HeaderLabelVisible = false;
            this.neoUltraGridLanguages.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridLanguages.Name = "neoUltraGridLanguages";
            this.neoUltraGridLanguages.Size = new System.Drawing.Size(718, 328);
            this.neoUltraGridLanguages.TabIndex = 0;
            this.neoUltraGridLanguages.ToolbarHeight = 22;
            this.neoUltraGridLanguages.ToolBarVisible = true;
            this.neoUltraGridLanguages.UsePercentualWidths = true;
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(718, 328);
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(718, 328);
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.ultraGroupBoxLocks);
            this.ultraTabPageControl9.Controls.Add(this.neoLstBxGenericJob);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(718, 328);
            // 
            // ultraGroupBoxLocks
            // 
            this.ultraGroupBoxLocks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBoxLocks.Controls.Add(this.chckBxLockComp);
            this.ultraGroupBoxLocks.Controls.Add(this.chckBxLockMission);
            this.ultraGroupBoxLocks.Controls.Add(this.chckBxLockResp);
            this.ultraGroupBoxLocks.Controls.Add(this.lblLocksHeader);
            this.ultraGroupBoxLocks.Location = new System.Drawing.Point(10, 28);
            this.ultraGroupBoxLocks.Name = "ultraGroupBoxLocks";
            this.ultraGroupBoxLocks.Size = new System.Drawing.Size(698, 140);
            this.ultraGroupBoxLocks.TabIndex = 0;
            this.ultraGroupBoxLocks.Text = "ultraGroupBoxLocks";
            this.ultraGroupBoxLocks.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // chckBxLockComp
            // 
            this.chckBxLockComp.AutoSize = true;
            this.chckBxLockComp.BackColor = System.Drawing.Color.White;
            this.chckBxLockComp.Location = new System.Drawing.Point(14, 106);
            this.chckBxLockComp.Name = "chckBxLockComp";
            this.chckBxLockComp.Size = new System.Drawing.Size(107, 17);
            this.chckBxLockComp.TabIndex = 2;
            this.chckBxLockComp.Text = "chckBxLockComp";
            this.chckBxLockComp.UseVisualStyleBackColor = false;
            this.chckBxLockComp.CheckedChanged += new System.EventHandler(this.chckBxLockComp_CheckedChanged);
            // 
            // chckBxLockMission
            // 
            this.chckBxLockMission.AutoSize = true;
            this.chckBxLockMission.BackColor = System.Drawing.Color.White;
            this.chckBxLockMission.Location = new System.Drawing.Point(14, 57);
            this.chckBxLockMission.Name = "chckBxLockMission";
            this.chckBxLockMission.Size = new System.Drawing.Size(114, 17);
            this.chckBxLockMission.TabIndex = 0;
            this.chckBxLockMission.Text = "chckBxLockMission";
            this.chckBxLockMission.UseVisualStyleBackColor = false;
            this.chckBxLockMission.CheckedChanged += new System.EventHandler(this.chckBxLockMission_CheckedChanged);
            // 
            // chckBxLockResp
            // 
            this.chckBxLockResp.AutoSize = true;
            this.chckBxLockResp.BackColor = System.Drawing.Color.White;
            this.chckBxLockResp.Location = new System.Drawing.Point(14, 81);
            this.chckBxLockResp.Name = "chckBxLockResp";
            this.chckBxLockResp.Size = new System.Drawing.Size(104, 17);
            this.chckBxLockResp.TabIndex = 1;
            this.chckBxLockResp.Text = "chckBxLockResp";
            this.chckBxLockResp.UseVisualStyleBackColor = false;
            this.chckBxLockResp.CheckedChanged += new System.EventHandler(this.chckBxLockResp_CheckedChanged);
            // 
            // lblLocksHeader
            // 
            this.lblLocksHeader.AutoSize = true;
            this.lblLocksHeader.BackColor = System.Drawing.Color.White;
            this.lblLocksHeader.Location = new System.Drawing.Point(11, 30);
            this.lblLocksHeader.Name = "lblLocksHeader";
            this.lblLocksHeader.Size = new System.Drawing.Size(78, 13);
            this.lblLocksHeader.TabIndex = 3;
            this.lblLocksHeader.Text = "lblLocksHeader";
            // 
            // neoLstBxGenericJob
            // 
            this.neoLstBxGenericJob.BackColor = System.Drawing.Color.White;
            this.neoLstBxGenericJob.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoLstBxGenericJob.ContentColor = System.Drawing.Color.Empty;
            this.neoLstBxGenericJob.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoLstBxGenericJob.Label = "lblGeneric";
            this.neoLstBxGenericJob.LabelWidth = 95;
            this.neoLstBxGenericJob.Location = new System.Drawing.Point(357, 292);
            this.neoLstBxGenericJob.Margin = new System.Windows.Forms.Padding(0);
            this.neoLstBxGenericJob.MinimumSize = new System.Drawing.Size(0, 25);
            this.neoLstBxGenericJob.Name = "neoLstBxGenericJob";
            this.neoLstBxGenericJob.ReadOnly = false;
            this.neoLstBxGenericJob.SelectedItemIndex = -1;
            this.neoLstBxGenericJob.SelectedItemTag = "";
            this.neoLstBxGenericJob.SelectedItemText = "";
            this.neoLstBxGenericJob.Size = new System.Drawing.Size(351, 25);
            this.neoLstBxGenericJob.TabIndex = 2;
            this.neoLstBxGenericJob.TextEditable = false;
            this.neoLstBxGenericJob.Visible = false;
            this.neoLstBxGenericJob.SelectionChanged += new System.EventHandler(this.neoLstBxGenericJob_SelectionChanged);
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.ultraTabControlRequirements);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(718, 328);
            // 
            // ultraTabControlRequirements
            // 
            this.ultraTabControlRequirements.Controls.Add(this.ultraTabSharedControlsPage2);
            this.ultraTabControlRequirements.Controls.Add(this.ultraTabPageControl11);
            this.ultraTabControlRequirements.Controls.Add(this.ultraTabPageControl12);
            this.ultraTabControlRequirements.Controls.Add(this.ultraTabPageControl13);
            this.ultraTabControlRequirements.Controls.Add(this.ultraTabPageControl14);
            this.ultraTabControlRequirements.Controls.Add(this.ultraTabPageControl15);
            this.ultraTabControlRequirements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControlRequirements.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControlRequirements.Name = "ultraTabControlRequirements";
            this.ultraTabControlRequirements.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.ultraTabControlRequirements.Size = new System.Drawing.Size(718, 328);
            this.ultraTabControlRequirements.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.ultraTabControlRequirements.TabIndex = 0;
            ultraTab.Key = "QUALIFICATIONS";
            ultraTab.TabPage = this.ultraTabPageControl11;
            ultraTab.Text = "QUALIFICATIONS";
            ultraTab1.Key = "PROFESSIONAL_EXPERIENCE";
            ultraTab1.TabPage = this.ultraTabPageControl12;
            ultraTab1.Text = "PROFESSIONAL_EXPERIENCE";
            ultraTab2.Key = "EXTERNAL_TRAINING";
            ultraTab2.TabPage = this.ultraTabPageControl13;
            ultraTab2.Text = "EXTERNAL_TRAINING";
            ultraTab3.Key = "COMPETENCES";
            ultraTab3.TabPage = this.ultraTabPageControl14;
            ultraTab3.Text = "COMPETENCES";
            ultraTab5.Key = "TRAINING";
            ultraTab5.TabPage = this.ultraTabPageControl15;
            ultraTab5.Text = "TRAINING";
            this.ultraTabControlRequirements.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab,
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab5});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(714, 305);
            // 
            // ultraTabPageControl16
            // 
            this.ultraTabPageControl16.Controls.Add(this.neoUltraGridJobFiles);
            this.ultraTabPageControl16.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl16.Name = "ultraTabPageControl16";
            this.ultraTabPageControl16.Size = new System.Drawing.Size(718, 328);
            // 
            // neoUltraGridJobFiles
            // 
            this.neoUltraGridJobFiles.AllowUpdate = true;
            this.neoUltraGridJobFiles.AutoResizeColumns = true;
            this.neoUltraGridJobFiles.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridJobFiles.ButtonAddVisible = true;
            this.neoUltraGridJobFiles.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridJobFiles.ButtonDeleteVisible = true;
            this.neoUltraGridJobFiles.ButtonExcelExportVisible = true;
            this.neoUltraGridJobFiles.ButtonRefreshVisible = false;
            this.neoUltraGridJobFiles.ButtonRightText = "A cliente";
            this.neoUltraGridJobFiles.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridJobFiles.ButtonRightVisible = false;
            this.neoUltraGridJobFiles.ButtonSendVisible = false;
            this.neoUltraGridJobFiles.ButtonUndoVisible = false;
            this.neoUltraGridJobFiles.ButtonViewText = "Editar";
            this.neoUltraGridJobFiles.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridJobFiles.ButtonViewVisible = true;
            this.neoUltraGridJobFiles.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridJobFiles.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridJobFiles.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridJobFiles.ColumnWidths = null;
            this.neoUltraGridJobFiles.DataSource = null;
            this.neoUltraGridJobFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridJobFiles.FooterVisible = true;
            this.neoUltraGridJobFiles.GroupByBoxHidden = false;
            this.neoUltraGridJobFiles.HeaderLabel = "";
            this.neoUltraGridJobFiles.HeaderLabelVisible = true;
            this.neoUltraGridJobFiles.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridJobFiles.Name = "neoUltraGridJobFiles";
            this.neoUltraGridJobFiles.Size = new System.Drawing.Size(718, 328);
            this.neoUltraGridJobFiles.TabIndex = 1;
            this.neoUltraGridJobFiles.ToolbarHeight = 22;
            this.neoUltraGridJobFiles.ToolBarVisible = true;
            this.neoUltraGridJobFiles.UsePercentualWidths = true;
            this.neoUltraGridJobFiles.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.JobFiles_beforeCellUpdateEvent);
            this.neoUltraGridJobFiles.viewEvent += new System.EventHandler(this.btnViewJobFiles_Click);
            this.neoUltraGridJobFiles.exportToExcelEvent += new System.EventHandler(this.btnExportJobFiles_Click);
            this.neoUltraGridJobFiles.addEvent += new System.EventHandler(this.btnAddJobFile_Click);
            this.neoUltraGridJobFiles.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridJobFiles_rowDoubleClickEvent);
            this.neoUltraGridJobFiles.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.JobFiles_afterCellUpdateEvent);
            this.neoUltraGridJobFiles.deleteEvent += new System.EventHandler(this.btnDeleteJobFile_Click);
            // 
            // ultraTabPageControl17
            // 
            this.ultraTabPageControl17.Controls.Add(this.txtJobRemarks);
            this.ultraTabPageControl17.Controls.Add(this.lblJobRemarks);
            this.ultraTabPageControl17.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl17.Name = "ultraTabPageControl17";
            this.ultraTabPageControl17.Size = new System.Drawing.Size(718, 328);
            // 
            // txtJobRemarks
            // 
            this.txtJobRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtJobRemarks.Location = new System.Drawing.Point(3, 22);
            this.txtJobRemarks.Multiline = true;
            this.txtJobRemarks.Name = "txtJobRemarks";
            this.txtJobRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtJobRemarks.Size = new System.Drawing.Size(712, 303);
            this.txtJobRemarks.TabIndex = 4;
            this.txtJobRemarks.TextChanged += new System.EventHandler(this.txtJobRemarks_TextChanged);
            // 
            // lblJobRemarks
            // 
            this.lblJobRemarks.AutoSize = true;
            this.lblJobRemarks.Location = new System.Drawing.Point(1, 6);
            this.lblJobRemarks.Name = "lblJobRemarks";
            this.lblJobRemarks.Size = new System.Drawing.Size(79, 13);
            this.lblJobRemarks.TabIndex = 3;
            this.lblJobRemarks.Text = "lblJobRemarks:";
            // 
            // JobForm2_Fill_Panel
            // 
            this.JobForm2_Fill_Panel.Controls.Add(this.ultraGridBagLayoutPanelMAIN);
            this.JobForm2_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.JobForm2_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.JobForm2_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.JobForm2_Fill_Panel.Name = "JobForm2_Fill_Panel";
            this.JobForm2_Fill_Panel.Size = new System.Drawing.Size(742, 488);
            this.JobForm2_Fill_Panel.TabIndex = 0;
            // 
            // ultraGridBagLayoutPanelMAIN
            // 
            this.ultraGridBagLayoutPanelMAIN.BackColor = System.Drawing.Color.White;
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.ultraGroupBoxFooter);
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.ultraTabControl1);
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.panel1);
            this.ultraGridBagLayoutPanelMAIN.Controls.Add(this.ultraGroupBoxHeader);
            this.ultraGridBagLayoutPanelMAIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelMAIN.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelMAIN.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelMAIN.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanelMAIN.Name = "ultraGridBagLayoutPanelMAIN";
            this.ultraGridBagLayoutPanelMAIN.Size = new System.Drawing.Size(742, 488);
            this.ultraGridBagLayoutPanelMAIN.TabIndex = 0;
            // 
            // ultraGroupBoxFooter
            // 
            appearance12.BackColor = System.Drawing.Color.Ivory;
            this.ultraGroupBoxFooter.ContentAreaAppearance = appearance12;
            this.ultraGroupBoxFooter.Controls.Add(this.lblModified);
            gridBagConstraint6.Fill = Infragistics.Win.Layout.FillType.Horizontal;
            gridBagConstraint6.Insets.Bottom = 8;
            gridBagConstraint6.Insets.Left = 10;
            gridBagConstraint6.Insets.Right = 10;
            gridBagConstraint6.OriginX = 0;
            gridBagConstraint6.OriginY = 3;
            gridBagConstraint6.SpanX = 2;
            this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.ultraGroupBoxFooter, gridBagConstraint6);
            this.ultraGroupBoxFooter.Location = new System.Drawing.Point(10, 461);
            this.ultraGroupBoxFooter.Name = "ultraGroupBoxFooter";
            this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.ultraGroupBoxFooter, new System.Drawing.Size(722, 25));
            this.ultraGroupBoxFooter.Size = new System.Drawing.Size(722, 25);
            this.ultraGroupBoxFooter.TabIndex = 3;
            this.ultraGroupBoxFooter.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            this.ultraGroupBoxFooter.Visible = false;
            // 
            // lblModified
            // 
            this.lblModified.AutoSize = true;
            this.lblModified.BackColor = System.Drawing.Color.Transparent;
            this.lblModified.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModified.Location = new System.Drawing.Point(14, 6);
            this.lblModified.Name = "lblModified";
            this.lblModified.Size = new System.Drawing.Size(57, 13);
            this.lblModified.TabIndex = 0;
            this.lblModified.Text = "lblModified";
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
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl7);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl8);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl9);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl10);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl16);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl17);
            this.ultraTabControl1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint7.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint7.Insets.Bottom = 10;
            gridBagConstraint7.Insets.Left = 10;
            gridBagConstraint7.Insets.Right = 10;
            gridBagConstraint7.Insets.Top = 10;
            gridBagConstraint7.OriginX = 0;
            gridBagConstraint7.OriginY = 2;
            gridBagConstraint7.SpanX = 2;
            this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.ultraTabControl1, gridBagConstraint7);
            this.ultraTabControl1.Location = new System.Drawing.Point(10, 86);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.ultraTabControl1, new System.Drawing.Size(842, 700));
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(722, 371);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            appearance13.BackColor = System.Drawing.Color.White;
            this.ultraTabControl1.TabHeaderAreaAppearance = appearance13;
            this.ultraTabControl1.TabIndex = 2;
            this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowFixed;
            ultraTab6.Key = "MISSION";
            ultraTab6.TabPage = this.ultraTabPageControl1;
            ultraTab6.Text = "MISSION";
            ultraTab7.Key = "RESPONSABILITIES";
            ultraTab7.TabPage = this.ultraTabPageControl2;
            ultraTab7.Text = "RESPONSABILITIES";
            ultraTab8.Key = "COMPETENCES";
            ultraTab8.TabPage = this.ultraTabPageControl3;
            ultraTab8.Text = "COMPETENCES";
            ultraTab9.Key = "QUALIFICATIONS";
            ultraTab9.TabPage = this.ultraTabPageControl4;
            ultraTab9.Text = "QUALIFICATIONS";
            ultraTab10.Key = "PROFESSIONALEXP";
            ultraTab10.TabPage = this.ultraTabPageControl5;
            ultraTab10.Text = "PROFESSIONALEXP";
            ultraTab11.Key = "LANGUAGES";
            ultraTab11.TabPage = this.ultraTabPageControl6;
            ultraTab11.Text = "LANGUAGES";
            ultraTab13.Key = "EXTTRAINING";
            ultraTab13.TabPage = this.ultraTabPageControl7;
            ultraTab13.Text = "EXTTRAINING";
            ultraTab4.Key = "TRAINING";
            ultraTab4.TabPage = this.ultraTabPageControl8;
            ultraTab4.Text = "TRAINING";
            ultraTab14.Key = "LOCKS";
            ultraTab14.TabPage = this.ultraTabPageControl9;
            ultraTab14.Text = "LOCKS";
            ultraTab15.Key = "REQUIREMENTS";
            ultraTab15.TabPage = this.ultraTabPageControl10;
            ultraTab15.Text = "REQUIREMENTS";
            ultraTab16.Key = "FILES";
            ultraTab16.TabPage = this.ultraTabPageControl16;
            ultraTab16.Text = "FILES";
            ultraTab17.Key = "REMARKS";
            ultraTab17.TabPage = this.ultraTabPageControl17;
            ultraTab17.Text = "REMARKS";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11,
            ultraTab13,
            ultraTab4,
            ultraTab14,
            ultraTab15,
            ultraTab16,
            ultraTab17});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio;
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(718, 328);
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Left);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Right);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Top);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Bottom);
            gridBagConstraint45.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint45.Insets.Left = 10;
            gridBagConstraint45.Insets.Right = 10;
            gridBagConstraint45.OriginX = 0;
            gridBagConstraint45.OriginY = 1;
            gridBagConstraint45.SpanX = 2;
            this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.panel1, gridBagConstraint45);
            this.panel1.Location = new System.Drawing.Point(10, 76);
            this.panel1.Name = "panel1";
            this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.panel1, new System.Drawing.Size(722, 0));
            this.panel1.Size = new System.Drawing.Size(722, 0);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            // 
            // _panel1_Toolbars_Dock_Area_Left
            // 
            this._panel1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.White;
            this._panel1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._panel1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._panel1_Toolbars_Dock_Area_Left.Name = "_panel1_Toolbars_Dock_Area_Left";
            this._panel1_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
            this._panel1_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManagerNavigation;
            // 
            // ultraToolbarsManagerNavigation
            // 
            this.ultraToolbarsManagerNavigation.DesignerFlags = 1;
            this.ultraToolbarsManagerNavigation.DockWithinContainer = this.panel1;
            this.ultraToolbarsManagerNavigation.LockToolbars = true;
            optionSet1.AllowAllUp = false;
            this.ultraToolbarsManagerNavigation.OptionSets.Add(optionSet1);
            this.ultraToolbarsManagerNavigation.ShowFullMenusDelay = 500;
            this.ultraToolbarsManagerNavigation.ShowQuickCustomizeButton = false;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            stateButtonTool7.Checked = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool7,
            stateButtonTool8,
            stateButtonTool9,
            stateButtonTool10,
            stateButtonTool11,
            stateButtonTool12,
            stateButtonTool13});
            ultraToolbar1.Text = "UltraToolbar1";
            ultraToolbar1.Visible = false;
            this.ultraToolbarsManagerNavigation.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            stateButtonTool1.Checked = true;
            stateButtonTool1.OptionSetKey = "OptionSet1";
            stateButtonTool1.SharedProps.Caption = "btnMission";
            stateButtonTool1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            stateButtonTool2.OptionSetKey = "OptionSet1";
            stateButtonTool2.SharedProps.Caption = "btnResponsabilities";
            stateButtonTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            stateButtonTool3.OptionSetKey = "OptionSet1";
            stateButtonTool3.SharedProps.Caption = "btnCompetences";
            stateButtonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            stateButtonTool6.OptionSetKey = "OptionSet1";
            stateButtonTool6.SharedProps.Caption = "btnOtherRequirements";
            stateButtonTool6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            stateButtonTool6.SharedProps.Visible = false;
            this.ultraToolbarsManagerNavigation.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool6});
            // 
            // _panel1_Toolbars_Dock_Area_Right
            // 
            this._panel1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.White;
            this._panel1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._panel1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(722, 0);
            this._panel1_Toolbars_Dock_Area_Right.Name = "_panel1_Toolbars_Dock_Area_Right";
            this._panel1_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
            this._panel1_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManagerNavigation;
            // 
            // _panel1_Toolbars_Dock_Area_Top
            // 
            this._panel1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.White;
            this._panel1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._panel1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._panel1_Toolbars_Dock_Area_Top.Name = "_panel1_Toolbars_Dock_Area_Top";
            this._panel1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(722, 0);
            this._panel1_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManagerNavigation;
            // 
            // _panel1_Toolbars_Dock_Area_Bottom
            // 
            this._panel1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.White;
            this._panel1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._panel1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 0);
            this._panel1_Toolbars_Dock_Area_Bottom.Name = "_panel1_Toolbars_Dock_Area_Bottom";
            this._panel1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(722, 0);
            this._panel1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManagerNavigation;
            // 
            // ultraGroupBoxHeader
            // 
            this.ultraGroupBoxHeader.Controls.Add(this.ultraGridBagLayoutPanel2);
            this.ultraGroupBoxHeader.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridBagConstraint46.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint46.Insets.Bottom = 10;
            gridBagConstraint46.Insets.Left = 10;
            gridBagConstraint46.Insets.Right = 10;
            gridBagConstraint46.Insets.Top = 10;
            gridBagConstraint46.OriginX = 0;
            gridBagConstraint46.OriginY = 0;
            gridBagConstraint46.SpanX = 2;
            this.ultraGridBagLayoutPanelMAIN.SetGridBagConstraint(this.ultraGroupBoxHeader, gridBagConstraint46);
            this.ultraGroupBoxHeader.Location = new System.Drawing.Point(10, 10);
            this.ultraGroupBoxHeader.Name = "ultraGroupBoxHeader";
            this.ultraGridBagLayoutPanelMAIN.SetPreferredSize(this.ultraGroupBoxHeader, new System.Drawing.Size(842, 105));
            this.ultraGroupBoxHeader.Size = new System.Drawing.Size(722, 56);
            this.ultraGroupBoxHeader.TabIndex = 0;
            this.ultraGroupBoxHeader.Text = "ultraGroupBoxHeader";
            this.ultraGroupBoxHeader.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraGridBagLayoutPanel2
            // 
            this.ultraGridBagLayoutPanel2.Controls.Add(this.checkOrganizativeUnit);
            this.ultraGridBagLayoutPanel2.Controls.Add(this.neoTxtCode);
            this.ultraGridBagLayoutPanel2.Controls.Add(this.neoTxtName);
            this.ultraGridBagLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel2.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel2.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel2.Location = new System.Drawing.Point(2, 19);
            this.ultraGridBagLayoutPanel2.Name = "ultraGridBagLayoutPanel2";
            this.ultraGridBagLayoutPanel2.Size = new System.Drawing.Size(718, 35);
            this.ultraGridBagLayoutPanel2.TabIndex = 0;
            // 
            // checkOrganizativeUnit
            // 
            this.checkOrganizativeUnit.AutoSize = true;
            gridBagConstraint47.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint47.Insets.Bottom = 10;
            gridBagConstraint47.Insets.Left = 10;
            gridBagConstraint47.Insets.Right = 10;
            gridBagConstraint47.Insets.Top = 13;
            gridBagConstraint47.OriginX = 2;
            gridBagConstraint47.OriginY = 0;
            this.ultraGridBagLayoutPanel2.SetGridBagConstraint(this.checkOrganizativeUnit, gridBagConstraint47);
            this.checkOrganizativeUnit.Location = new System.Drawing.Point(577, 13);
            this.checkOrganizativeUnit.Name = "checkOrganizativeUnit";
            this.ultraGridBagLayoutPanel2.SetPreferredSize(this.checkOrganizativeUnit, new System.Drawing.Size(150, 23));
            this.checkOrganizativeUnit.Size = new System.Drawing.Size(133, 17);
            this.checkOrganizativeUnit.TabIndex = 3;
            this.checkOrganizativeUnit.Text = "checkOrganizativeUnit";
            this.checkOrganizativeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkOrganizativeUnit.UseVisualStyleBackColor = true;
            this.checkOrganizativeUnit.CheckedChanged += new System.EventHandler(this.headerInfo_Modified);
            // 
            // neoTxtCode
            // 
            this.neoTxtCode.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtCode.ContentColor = System.Drawing.Color.White;
            this.neoTxtCode.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint48.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint48.Insets.Bottom = 3;
            gridBagConstraint48.Insets.Left = 10;
            gridBagConstraint48.Insets.Right = 10;
            gridBagConstraint48.Insets.Top = 10;
            gridBagConstraint48.OriginX = 1;
            gridBagConstraint48.OriginY = 0;
            this.ultraGridBagLayoutPanel2.SetGridBagConstraint(this.neoTxtCode, gridBagConstraint48);
            this.neoTxtCode.HorizontalMultilineLayout = true;
            this.neoTxtCode.IsRequired = false;
            this.neoTxtCode.Label = "lblCode";
            this.neoTxtCode.LabelWidth = 75;
            this.neoTxtCode.Location = new System.Drawing.Point(399, 10);
            this.neoTxtCode.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtCode.MaxLength = 32767;
            this.neoTxtCode.MinimumSize = new System.Drawing.Size(0, 25);
            this.neoTxtCode.Multiline = false;
            this.neoTxtCode.Name = "neoTxtCode";
            this.neoTxtCode.PasswordBox = false;
            this.ultraGridBagLayoutPanel2.SetPreferredSize(this.neoTxtCode, new System.Drawing.Size(180, 23));
            this.neoTxtCode.ReadOnly = false;
            this.neoTxtCode.Size = new System.Drawing.Size(158, 25);
            this.neoTxtCode.TabIndex = 1;
            this.neoTxtCode.Changed += new System.EventHandler(this.headerInfo_Modified);
            // 
            // neoTxtName
            // 
            this.neoTxtName.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtName.ContentColor = System.Drawing.Color.White;
            this.neoTxtName.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint49.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint49.Insets.Bottom = 3;
            gridBagConstraint49.Insets.Left = 10;
            gridBagConstraint49.Insets.Right = 10;
            gridBagConstraint49.Insets.Top = 10;
            gridBagConstraint49.OriginX = 0;
            gridBagConstraint49.OriginY = 0;
            this.ultraGridBagLayoutPanel2.SetGridBagConstraint(this.neoTxtName, gridBagConstraint49);
            this.neoTxtName.HorizontalMultilineLayout = true;
            this.neoTxtName.IsRequired = false;
            this.neoTxtName.Label = "lblName";
            this.neoTxtName.LabelWidth = 75;
            this.neoTxtName.Location = new System.Drawing.Point(10, 10);
            this.neoTxtName.Margin = new System.Windows.Forms.Padding(0);
            this.neoTxtName.MaxLength = 32767;
            this.neoTxtName.MinimumSize = new System.Drawing.Size(0, 25);
            this.neoTxtName.Multiline = false;
            this.neoTxtName.Name = "neoTxtName";
            this.neoTxtName.PasswordBox = false;
            this.ultraGridBagLayoutPanel2.SetPreferredSize(this.neoTxtName, new System.Drawing.Size(421, 23));
            this.neoTxtName.ReadOnly = false;
            this.neoTxtName.Size = new System.Drawing.Size(369, 25);
            this.neoTxtName.TabIndex = 0;
            this.neoTxtName.Changed += new System.EventHandler(this.headerInfo_Modified);
            // 
            // _JobForm2_Toolbars_Dock_Area_Left
            // 
            this._JobForm2_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JobForm2_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._JobForm2_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._JobForm2_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JobForm2_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._JobForm2_Toolbars_Dock_Area_Left.Name = "_JobForm2_Toolbars_Dock_Area_Left";
            this._JobForm2_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 488);
            this._JobForm2_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar3.DockedColumn = 0;
            ultraToolbar3.DockedRow = 0;
            ultraToolbar3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool2});
            ultraToolbar3.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar3});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance9.Image = global::Neo.Properties.Resources._16_SAVE;
            buttonTool.SharedProps.AppearancesSmall.Appearance = appearance9;
            buttonTool.SharedProps.Caption = "btnSave";
            buttonTool.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            appearance10.Image = global::Neo.Properties.Resources._16_REFRESH;
            buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance10;
            buttonTool1.SharedProps.Caption = "btnRefresh";
            buttonTool1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool,
            buttonTool1});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _JobForm2_Toolbars_Dock_Area_Right
            // 
            this._JobForm2_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JobForm2_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._JobForm2_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._JobForm2_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JobForm2_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(742, 28);
            this._JobForm2_Toolbars_Dock_Area_Right.Name = "_JobForm2_Toolbars_Dock_Area_Right";
            this._JobForm2_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 488);
            this._JobForm2_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _JobForm2_Toolbars_Dock_Area_Top
            // 
            this._JobForm2_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JobForm2_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._JobForm2_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._JobForm2_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JobForm2_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._JobForm2_Toolbars_Dock_Area_Top.Name = "_JobForm2_Toolbars_Dock_Area_Top";
            this._JobForm2_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(742, 28);
            this._JobForm2_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _JobForm2_Toolbars_Dock_Area_Bottom
            // 
            this._JobForm2_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JobForm2_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._JobForm2_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._JobForm2_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JobForm2_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 516);
            this._JobForm2_Toolbars_Dock_Area_Bottom.Name = "_JobForm2_Toolbars_Dock_Area_Bottom";
            this._JobForm2_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(742, 0);
            this._JobForm2_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // saveExcelDialog
            // 
            this.saveExcelDialog.DefaultExt = "xls";
            this.saveExcelDialog.Filter = "Excel(*.xls)|xls";
            this.saveExcelDialog.SupportMultiDottedExtensions = true;
            this.saveExcelDialog.Title = "lblExportarAExcel";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // JobForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 516);
            this.Controls.Add(this.JobForm2_Fill_Panel);
            this.Controls.Add(this._JobForm2_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._JobForm2_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._JobForm2_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._JobForm2_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "JobForm";
            this.Text = "JobForm";
            this.FormClosing +=new System.Windows.Forms.FormClosingEventHandler(JobForm_FormClosing);
            this.ultraTabPageControl11.ResumeLayout(false);
            this.ultraTabPageControl12.ResumeLayout(false);
            this.ultraTabPageControl13.ResumeLayout(false);
            this.ultraTabPageControl14.ResumeLayout(false);
            this.ultraTabPageControl15.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.ultraTabPageControl6.ResumeLayout(false);
            this.ultraTabPageControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxLocks)).EndInit();
            this.ultraGroupBoxLocks.ResumeLayout(false);
            this.ultraGroupBoxLocks.PerformLayout();
            this.ultraTabPageControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlRequirements)).EndInit();
            this.ultraTabControlRequirements.ResumeLayout(false);
            this.ultraTabPageControl16.ResumeLayout(false);
            this.ultraTabPageControl17.ResumeLayout(false);
            this.ultraTabPageControl17.PerformLayout();
            this.JobForm2_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelMAIN)).EndInit();
            this.ultraGridBagLayoutPanelMAIN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFooter)).EndInit();
            this.ultraGroupBoxFooter.ResumeLayout(false);
            this.ultraGroupBoxFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManagerNavigation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxHeader)).EndInit();
            this.ultraGroupBoxHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).EndInit();
            this.ultraGridBagLayoutPanel2.ResumeLayout(false);
            this.ultraGridBagLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }     

 

        #endregion
    }
}
