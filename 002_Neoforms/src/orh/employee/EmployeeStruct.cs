using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//controles
using ZalnoTra;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


namespace Neo.forms.orh.employee
{
    public partial class EmployeeStruct : System.Windows.Forms.Form
    {
        #region initializeComponent

        //Required by the Windows Form Designer
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar explorerToolbar_Toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("explorerToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNew");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnItemActions = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
            Infragistics.Win.UltraWinToolbars.LabelTool lblViewsTool = new Infragistics.Win.UltraWinToolbars.LabelTool("lblViews");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cmbViewsTool = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSearchTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.TextBoxTool tbSearchTool = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeStruct));

            #region variables adicionales

            // barra de herramientas
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNewTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNew");
            Infragistics.Win.UltraWinToolbars.LabelTool lblViewsTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("lblViews");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cmbViewsTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbViews");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnItemActions2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");

            // edición
            Infragistics.Win.UltraWinToolbars.ButtonTool btnEditTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDeleteTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnEditTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDeleteTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");

            // envio de mail
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popBtnSendMail = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnSendMail");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popBtnChangeEmployeesStatus = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnChangeEmployeesStatus");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusATool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusHTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popBtnChangeEmployeesStatusMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnChangeEmployeesStatus");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusAMenuTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusHMenuTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusPMenuTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusP");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusXMenuTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusX");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusYMenuTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusY");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusATool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusHTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusPTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusP");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusXTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusX");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnChangeEmployeeStatusYTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusY");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popBtnSendMail2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnSendMail");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnProfessionalMail = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnProfessionalMail");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPersonalMail = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnPersonalMail");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnProfessionalMail2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnProfessionalMail");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPersonalMail2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnPersonalMail");
            //buscador
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSearch2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.TextBoxTool tbSearch = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");

            #endregion

            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnChangeStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this._EmployeeStruct_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmployeeStruct_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmployeeStruct_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmployeeStruct_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.contextMenuStripRigthClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuBtnEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuBtnSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuBtnSendMailPers = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuBtnSendMailProf = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuBtnEditJob = new System.Windows.Forms.ToolStripMenuItem();
            this.employeeExplorer = new ZalnoTra.NeoUltraExplorer();
            this.explorerToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.contextMenuStripRigthClick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.explorerToolbar)).BeginInit();
            this.SuspendLayout();

            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            this.separator2.Size = new System.Drawing.Size(154, 6);
            // 
            // btnChangeStatus
            // 
            this.btnChangeStatus.Name = "btnChangeStatus";
            this.btnChangeStatus.Size = new System.Drawing.Size(32, 19);
            this.btnChangeStatus.Text = "toolStripMenuItem2";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(32, 19);
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            // 
            // _EmployeeStruct_Toolbars_Dock_Area_Left
            // 
            this._EmployeeStruct_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmployeeStruct_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._EmployeeStruct_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._EmployeeStruct_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmployeeStruct_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._EmployeeStruct_Toolbars_Dock_Area_Left.Name = "_EmployeeStruct_Toolbars_Dock_Area_Left";
            this._EmployeeStruct_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 596);
            this._EmployeeStruct_Toolbars_Dock_Area_Left.ToolbarsManager = this.explorerToolbar;
            // 
            // _EmployeeStruct_Toolbars_Dock_Area_Right
            // 
            this._EmployeeStruct_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmployeeStruct_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._EmployeeStruct_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._EmployeeStruct_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmployeeStruct_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(930, 28);
            this._EmployeeStruct_Toolbars_Dock_Area_Right.Name = "_EmployeeStruct_Toolbars_Dock_Area_Right";
            this._EmployeeStruct_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 596);
            this._EmployeeStruct_Toolbars_Dock_Area_Right.ToolbarsManager = this.explorerToolbar;
            // 
            // _EmployeeStruct_Toolbars_Dock_Area_Top
            // 
            this._EmployeeStruct_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmployeeStruct_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._EmployeeStruct_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._EmployeeStruct_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmployeeStruct_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._EmployeeStruct_Toolbars_Dock_Area_Top.Name = "_EmployeeStruct_Toolbars_Dock_Area_Top";
            this._EmployeeStruct_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(930, 28);
            this._EmployeeStruct_Toolbars_Dock_Area_Top.ToolbarsManager = this.explorerToolbar;
            // 
            // _EmployeeStruct_Toolbars_Dock_Area_Bottom
            // 
            this._EmployeeStruct_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmployeeStruct_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._EmployeeStruct_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._EmployeeStruct_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmployeeStruct_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 624);
            this._EmployeeStruct_Toolbars_Dock_Area_Bottom.Name = "_EmployeeStruct_Toolbars_Dock_Area_Bottom";
            this._EmployeeStruct_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(930, 0);
            this._EmployeeStruct_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.explorerToolbar;
            // 
            // contextMenuStripRigthClick
            // 
            this.contextMenuStripRigthClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuBtnEdit,
            this.contextMenuBtnSendMail,
            this.contextMenuBtnEditJob});
            this.contextMenuStripRigthClick.Name = "contextMenuStripRigthClick";
            this.contextMenuStripRigthClick.Size = new System.Drawing.Size(207, 70);
            this.contextMenuStripRigthClick.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripRigthClick_Opening);


            // 
            // contextMenuBtnEdit
            // 
            this.contextMenuBtnEdit.Image = global::Neo.Properties.Resources._16_MAGNIFIER;
            this.contextMenuBtnEdit.Name = "contextMenuBtnEdit";
            this.contextMenuBtnEdit.Size = new System.Drawing.Size(206, 22);
            this.contextMenuBtnEdit.Text = "contextMenuBtnEdit";
            this.contextMenuBtnEdit.Click += new System.EventHandler(this.contextMenuBtnEdit_Click);
            // 
            // contextMenuBtnSendMail
            // 
            this.contextMenuBtnSendMail.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuBtnSendMailPers,
            this.contextMenuBtnSendMailProf});
            this.contextMenuBtnSendMail.Image = global::Neo.Properties.Resources._16_EMAIL_DEFAULT;
            this.contextMenuBtnSendMail.Name = "contextMenuBtnSendMail";
            this.contextMenuBtnSendMail.Size = new System.Drawing.Size(206, 22);
            this.contextMenuBtnSendMail.Text = "contextMenuBtnSendMail";
            // 
            // contextMenuBtnSendMailPers
            // 
            this.contextMenuBtnSendMailPers.Name = "contextMenuBtnSendMailPers";
            this.contextMenuBtnSendMailPers.Size = new System.Drawing.Size(227, 22);
            this.contextMenuBtnSendMailPers.Text = "contextMenuBtnSendMailPers";
            this.contextMenuBtnSendMailPers.Click += new System.EventHandler(this.contextMenuBtnSendMailPers_Click);
            // 
            // contextMenuBtnSendMailProf
            // 
            this.contextMenuBtnSendMailProf.Name = "contextMenuBtnSendMailProf";
            this.contextMenuBtnSendMailProf.Size = new System.Drawing.Size(227, 22);
            this.contextMenuBtnSendMailProf.Text = "contextMenuBtnSendMailProf";
            this.contextMenuBtnSendMailProf.Click += new System.EventHandler(this.contextMenuBtnSendMailProf_Click);
            // 
            // contextMenuBtnEditJob
            // 
            this.contextMenuBtnEditJob.Image = global::Neo.Properties.Resources._16_FOLDER;
            this.contextMenuBtnEditJob.Name = "contextMenuBtnEditJob";
            this.contextMenuBtnEditJob.Size = new System.Drawing.Size(206, 22);
            this.contextMenuBtnEditJob.Text = "contextMenuBtnEditJob";
            this.contextMenuBtnEditJob.Click += new System.EventHandler(this.contextMenuBtnEditJob_Click);
            // 
            // employeeExplorer
            // 
            this.employeeExplorer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.employeeExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.employeeExplorer.FilterTabVisible = true;
            this.employeeExplorer.GridAllowUpdate = false;
            this.employeeExplorer.GridAutoResizeColumns = true;
            this.employeeExplorer.GridButtonAddVisible = false;
            this.employeeExplorer.GridButtonDeleteVisible = false;
            this.employeeExplorer.GridButtonExcelExportVisible = true;
            this.employeeExplorer.GridButtonRefreshVisible = false;
            this.employeeExplorer.GridButtonUndoVisible = false;
            this.employeeExplorer.GridButtonViewVisible = true;
            this.employeeExplorer.GridHeaderLabel = "";
            this.employeeExplorer.GridHeaderLabelVisible = false;
            this.employeeExplorer.GridToolBarVisible = true;
            this.employeeExplorer.GridUsePercentualWidths = true;
            this.employeeExplorer.Location = new System.Drawing.Point(0, 28);
            this.employeeExplorer.Name = "employeeExplorer";

            this.employeeExplorer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.employeeExplorer.Size = new System.Drawing.Size(930, 596);
            this.employeeExplorer.SplitterColor = System.Drawing.Color.Silver;
            this.employeeExplorer.SplitterWidth = new System.Drawing.Size(3, 596);
            this.employeeExplorer.TabIndex = 1;
            this.employeeExplorer.TabLeftStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.employeeExplorer.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.employeeExplorer.TreeButtonExcelExportVisible = false;
            this.employeeExplorer.TreeButtonFindVisible = false;
            this.employeeExplorer.TreeButtonRefreshVisible = false;
            this.employeeExplorer.TreeHeaderLabel = "";
            this.employeeExplorer.TreeHeaderLabelVisible = false;
            this.employeeExplorer.TreeMultiSelect = false;
            this.employeeExplorer.TreeToolBarVisible = false;
            this.employeeExplorer.listRowDoubleClicked += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.employeeExplorer_listRowDoubleClicked);
            this.employeeExplorer.mouseRigthButtonUpGridEvent += new System.Windows.Forms.MouseEventHandler(this.employeeExplorer_mouseRigthButtonUpGridEvent);
            this.employeeExplorer.btnEditClicked += new System.EventHandler(this.employeeExplorer_btnEditClicked);
            this.employeeExplorer.treeNodeExpanded += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.employeeExplorer_treeNodeExpanded);
            this.employeeExplorer.listRefreshClicked += new System.EventHandler(this.employeeExplorer_listRefreshClicked);
            this.employeeExplorer.treeSearchClicked += new System.EventHandler(this.employeeExplorer_treeSearchClicked);
            this.employeeExplorer.listSelectChanged += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.employeeExplorer_listSelectChanged);
            this.employeeExplorer.treeNodesSelected += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.employeeExplorer_treeNodesSelected);
            this.employeeExplorer.treeNodeDoubleClicked += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.employeeExplorer_treeNodeDoubleClicked);
            this.employeeExplorer.btnPrintClicked += new System.EventHandler(this.employeeExplorer_btnPrintClicked);
            this.employeeExplorer.gridViewEvent += new System.EventHandler(this.employeeExplorer_gridViewEvent);
            this.employeeExplorer.treeRefreshClicked += new System.EventHandler(this.employeeExplorer_treeRefreshClicked);
            // 
            // explorerToolbar
            // 
            this.explorerToolbar.DesignerFlags = 1;
            this.explorerToolbar.DockWithinContainer = this;
            this.explorerToolbar.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.explorerToolbar.FloatingToolbarFadeDelay = 100;
            this.explorerToolbar.LockToolbars = true;
            this.explorerToolbar.MdiMergeable = false;
            this.explorerToolbar.MiniToolbar.ToolRowCount = 1;
            this.explorerToolbar.ShowFullMenusDelay = 500;
            this.explorerToolbar.ShowQuickCustomizeButton = false;
            this.explorerToolbar.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            explorerToolbar_Toolbar.DockedColumn = 0;
            explorerToolbar_Toolbar.DockedRow = 0;
            lblViewsTool.InstanceProps.IsFirstInGroup = true;
            cmbViewsTool.InstanceProps.Width = 216;
            btnSearchTool.InstanceProps.IsFirstInGroup = true;
            tbSearchTool.InstanceProps.Width = 226;
            explorerToolbar_Toolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnNewTool,
            btnItemActions,
            lblViewsTool,
            cmbViewsTool,
            btnSearchTool,
            tbSearchTool});
            explorerToolbar_Toolbar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            explorerToolbar_Toolbar.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            explorerToolbar_Toolbar.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            explorerToolbar_Toolbar.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            explorerToolbar_Toolbar.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            explorerToolbar_Toolbar.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            explorerToolbar_Toolbar.Settings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            this.explorerToolbar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            explorerToolbar_Toolbar});
            this.explorerToolbar.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.explorerToolbar.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(this.explorerToolbar_BeforeToolbarListDropdown);
            this.explorerToolbar.ToolKeyDown += new Infragistics.Win.UltraWinToolbars.ToolKeyEventHandler(this.explorerToolbar_ToolKeyDown);
            this.explorerToolbar.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.explorerToolbar_ToolClick);
            this.explorerToolbar.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.explorerToolbar_ToolValueChanged);
            // 
            // btnNewTool2
            // 
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            appearance.Image = Neo.Properties.Resources._16_ADD1;
            btnNewTool2.SharedProps.AppearancesSmall.Appearance = appearance;
            btnNewTool2.SharedProps.Caption = "btnNew";
            btnNewTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            // 
            // lblViewsTool2
            // 
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            appearance1.Image = Neo.Properties.Resources._16_FILTER;
            lblViewsTool2.SharedProps.AppearancesSmall.Appearance = appearance1;
            lblViewsTool2.SharedProps.Caption = "lblViews";
            lblViewsTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            // 
            // cmbViewsTool2
            // 
            cmbViewsTool2.SharedProps.Spring = true;
            cmbViewsTool2.SharedProps.Width = 200;
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            valueList1.DropDownListAlignment = Infragistics.Win.DropDownListAlignment.Left;
            cmbViewsTool2.ValueList = valueList1;
            // 
            // btnItemActions2
            // 
            btnItemActions2.Settings.PopupStyle = Infragistics.Win.UltraWinToolbars.PopupStyle.Menu;
            btnItemActions2.Settings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            appearance2.Image = ((object)(resources.GetObject("appearance15.Image")));
            btnItemActions2.Settings.ToolAppearance = appearance2;
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            appearance3.Image = Neo.Properties.Resources._16_TOOLS;
            btnItemActions2.SharedProps.AppearancesSmall.Appearance = appearance3;
            btnItemActions2.SharedProps.Caption = "btnItemActions";
            btnItemActions2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            btnItemActions2.SharedProps.ShowInCustomizer = false;
            popBtnChangeEmployeesStatus.InstanceProps.IsFirstInGroup = true;
            btnItemActions2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnEditTool,
            btnDeleteTool,
            popBtnSendMail,
            popBtnChangeEmployeesStatus,
            btnChangeEmployeeStatusATool,
            btnChangeEmployeeStatusHTool});

            // 
            // btnDeleteTool2
            // 
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            appearance5.Image = ((object)(resources.GetObject("appearance18.Image")));
            btnDeleteTool2.SharedProps.AppearancesSmall.Appearance = appearance5;
            btnDeleteTool2.SharedProps.Caption = "btnDelete";
            btnDeleteTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            // 
            // btnEditTool2
            // 
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            appearance7.Image = Neo.Properties.Resources._16_MAGNIFIER;
            btnEditTool2.SharedProps.AppearancesSmall.Appearance = appearance7;
            btnEditTool2.SharedProps.Caption = "btnEdit";
            btnEditTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            // 
            // btnChangeEmployeeStatusATool2
            // 
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            appearance8.Image = Neo.Properties.Resources._16_USER_GREEN;
            btnChangeEmployeeStatusATool2.SharedProps.AppearancesSmall.Appearance = appearance8;
            btnChangeEmployeeStatusATool2.SharedProps.Caption = "btnChangeStatusA";
            btnChangeEmployeeStatusATool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            // 
            // btnChangeEmployeeStatusHTool2
            // 
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            appearance9.Image = Neo.Properties.Resources._16_USER_RED;
            btnChangeEmployeeStatusHTool2.SharedProps.AppearancesSmall.Appearance = appearance9;
            btnChangeEmployeeStatusHTool2.SharedProps.Caption = "btnChangeStatusH";
            btnChangeEmployeeStatusHTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            // 
            // btnChangeEmployeeStatusPTool2
            // 
            btnChangeEmployeeStatusPTool2.SharedProps.Caption = "btnChangeStatusP";
            // 
            // btnChangeEmployeeStatusXTool2
            // 
            btnChangeEmployeeStatusXTool2.SharedProps.Caption = "btnChangeStatusX";
            // 
            // btnChangeEmployeeStatusYTool2
            // 
            btnChangeEmployeeStatusYTool2.SharedProps.Caption = "btnChangeStatusY";
            // 
            // popBtnChangeEmployeesStatusMenu
            // 
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            appearance10.Image = Neo.Properties.Resources._16_REFRESH;
            popBtnChangeEmployeesStatusMenu.SharedProps.AppearancesSmall.Appearance = appearance10;
            popBtnChangeEmployeesStatusMenu.SharedProps.Caption = "btnChangeEmployeesStatus";
            popBtnChangeEmployeesStatusMenu.SharedProps.Visible = false;
            btnChangeEmployeeStatusXMenuTool.InstanceProps.IsFirstInGroup = true;
            popBtnChangeEmployeesStatusMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnChangeEmployeeStatusAMenuTool,
            btnChangeEmployeeStatusHMenuTool,
            btnChangeEmployeeStatusPMenuTool,
            btnChangeEmployeeStatusXMenuTool,
            btnChangeEmployeeStatusYMenuTool});
            // 
            // popBtnSendMail2
            // 
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            appearance11.Image = Neo.Properties.Resources._16_EMAIL_DEFAULT;
            popBtnSendMail2.SharedProps.AppearancesSmall.Appearance = appearance11;
            popBtnSendMail2.SharedProps.Caption = "btnSendMail";
            popBtnSendMail2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnProfessionalMail,
            btnPersonalMail});
            // 
            // btnProfessionalMail
            // 
            btnProfessionalMail2.SharedProps.Caption = "btnProfessionalMail";
            // 
            // btnPersonalMail
            // 
            btnPersonalMail2.SharedProps.Caption = "btnPersonalMail";
            // 
            // btnSearch2
            // 
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            appearance12.Image = Neo.Properties.Resources._16_FIND;
            btnSearch2.SharedProps.AppearancesSmall.Appearance = appearance12;
            btnSearch2.SharedProps.Caption = "btnSearch";
            btnSearch2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            // 
            // tbSearch
            // 
            tbSearch.SharedProps.Caption = "tbSearch";



            this.explorerToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnNewTool2,
            lblViewsTool2,
            cmbViewsTool2,
            btnItemActions2,
            btnDeleteTool2,
            btnEditTool2,
            btnChangeEmployeeStatusATool2,
            btnChangeEmployeeStatusHTool2,
            btnChangeEmployeeStatusPTool2,
            btnChangeEmployeeStatusXTool2,
            btnChangeEmployeeStatusYTool2,
            popBtnChangeEmployeesStatusMenu,
            popBtnSendMail2,
            btnProfessionalMail2,
            btnPersonalMail2,
            btnSearch2,
            tbSearch
            });

            // 
            // EmployeeStruct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(930, 624);
            this.Controls.Add(this.employeeExplorer);
            this.Controls.Add(this._EmployeeStruct_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._EmployeeStruct_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._EmployeeStruct_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._EmployeeStruct_Toolbars_Dock_Area_Bottom);
            this.Name = "EmployeeStruct";
            this.Text = "EmployeeStruct";
            this.Load += new System.EventHandler(this.EmployeeStruct_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(EmployeeStruct_FormClosing);
            this.contextMenuStripRigthClick.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.explorerToolbar)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
