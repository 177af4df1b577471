namespace Neo.forms.orh.project
{
    partial class ProjectEmployeeStruct
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar explorerToolbar_Toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("explorerToolbar");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool explorerToolbar_PopupMenuTool_btnNew = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnNew");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool explorerToolbar_PopupMenuTool_btnItemActions = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
            Infragistics.Win.UltraWinToolbars.LabelTool explorerToolbar_LabelTool_lblViews = new Infragistics.Win.UltraWinToolbars.LabelTool("lblViews");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool explorerToolbar_ComboBoxTool_cmbViews = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool explorerToolbar_ButtonTool_btnSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.TextBoxTool explorerToolbar_TextBoxTool_tbSearch = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.LabelTool LabelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("lblViews");
            Infragistics.Win.Appearance Appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool ComboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbViews");
            Infragistics.Win.ValueList ValueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnItemActions");
            Infragistics.Win.Appearance Appearance16 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectEmployeeStruct));
            Infragistics.Win.Appearance Appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSendMail = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSendMail");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnChangeEmployeesStatus = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnChangeEmployeesStatus");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusX");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusY");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNotifyNewUser");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnContextMenuDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.Appearance Appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnContextMenuEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEdit");
            Infragistics.Win.Appearance Appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnContextMenuStatusA = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.Appearance Appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnContextMenuStatusH = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.Appearance Appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnContextMenuStatusP = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusP");
            Infragistics.Win.Appearance Appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnContextMenuStatusX = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusX");
            Infragistics.Win.Appearance Appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnContextMenuStatusY = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusY");
            Infragistics.Win.Appearance Appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool btnContextMenuChangeEmployeesStatus = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnChangeEmployeesStatus");
            Infragistics.Win.Appearance Appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusA");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusH");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusP");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusX");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnContextMenuStatusZ = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeStatusY");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNotifyNewUser = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnProfessionalMail");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnNotifyexternalEmployee = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnPersonalMail");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool___btnSearch = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.Appearance Appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool tbSearch = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool___btnSendMail = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSendMail");
            Infragistics.Win.Appearance Appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnNew");
            Infragistics.Win.Appearance Appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewActiveEmployee");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewExternalEmployee");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewActiveEmployee");
            Infragistics.Win.Appearance Appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewExternalEmployee");
            Infragistics.Win.Appearance Appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNotifyNewUser");
            Infragistics.Win.Appearance Appearance28 = new Infragistics.Win.Appearance();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnChangeStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.explorerToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.contextMenuStripRigthClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuBtnEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuBtnSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.employeeExplorer = new ZalnoTra.NeoUltraExplorer();
            ((System.ComponentModel.ISupportInitialize)(this.explorerToolbar)).BeginInit();
            this.contextMenuStripRigthClick.SuspendLayout();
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
            // _ProjectEmployeeStruct_Toolbars_Dock_Area_Left
            // 
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Left.Name = "_ProjectEmployeeStruct_Toolbars_Dock_Area_Left";
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 596);
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Left.ToolbarsManager = this.explorerToolbar;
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
            this.explorerToolbar.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            explorerToolbar_Toolbar.DockedColumn = 0;
            explorerToolbar_Toolbar.DockedRow = 0;
            explorerToolbar_LabelTool_lblViews.InstanceProps.IsFirstInGroup = true;
            explorerToolbar_ComboBoxTool_cmbViews.InstanceProps.Width = 216;
            explorerToolbar_ButtonTool_btnSearch.InstanceProps.IsFirstInGroup = true;
            explorerToolbar_TextBoxTool_tbSearch.InstanceProps.Width = 226;
            explorerToolbar_Toolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            explorerToolbar_PopupMenuTool_btnNew,
            explorerToolbar_PopupMenuTool_btnItemActions,
            explorerToolbar_LabelTool_lblViews,
            explorerToolbar_ComboBoxTool_cmbViews,
            explorerToolbar_ButtonTool_btnSearch,
            explorerToolbar_TextBoxTool_tbSearch});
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
            Appearance25.Image = global::Neo.Properties.Resources._16_FILTER;
            LabelTool1.SharedProps.AppearancesSmall.Appearance = Appearance25;
            LabelTool1.SharedProps.Caption = "lblViews";
            LabelTool1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            ComboBoxTool1.SharedProps.Spring = true;
            ComboBoxTool1.SharedProps.Width = 200;
            ValueList1.DropDownListAlignment = Infragistics.Win.DropDownListAlignment.Left;
            ComboBoxTool1.ValueList = ValueList1;
            PopupMenuTool2.Settings.PopupStyle = Infragistics.Win.UltraWinToolbars.PopupStyle.Toolbar;
            PopupMenuTool2.Settings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            Appearance16.Image = ((object)(resources.GetObject("appearance15.Image")));
            PopupMenuTool2.Settings.ToolAppearance = Appearance16;
            Appearance18.Image = global::Neo.Properties.Resources._16_TOOLS;
            PopupMenuTool2.SharedProps.AppearancesSmall.Appearance = Appearance18;
            PopupMenuTool2.SharedProps.Caption = "btnItemActions";
            PopupMenuTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            PopupMenuTool2.SharedProps.ShowInCustomizer = false;
            ButtonTool7.InstanceProps.IsFirstInGroup = true;
            btnChangeEmployeesStatus.InstanceProps.IsFirstInGroup = true;
            ButtonTool1.InstanceProps.IsFirstInGroup = true;
            ButtonTool11.InstanceProps.IsFirstInGroup = true;
            PopupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool6,
            btnSendMail,
            ButtonTool7,
            btnChangeEmployeesStatus,
            ButtonTool1,
            ButtonTool2,
            ButtonTool5,
            ButtonTool4,
            ButtonTool11});
            Appearance10.Image = resources.GetObject("appearance18.Image");
            btnContextMenuDelete.SharedProps.AppearancesSmall.Appearance = Appearance10;
            btnContextMenuDelete.SharedProps.Caption = "btnDelete";
            btnContextMenuDelete.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            Appearance12.Image = global::Neo.Properties.Resources._16_MAGNIFIER;
            btnContextMenuEdit.SharedProps.AppearancesSmall.Appearance = Appearance12;
            btnContextMenuEdit.SharedProps.Caption = "btnEdit";
            btnContextMenuEdit.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            Appearance7.Image = global::Neo.Properties.Resources._16_USER_GREEN;
            btnContextMenuStatusA.SharedProps.AppearancesSmall.Appearance = Appearance7;
            btnContextMenuStatusA.SharedProps.Caption = "btnChangeStatusA";
            btnContextMenuStatusA.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            Appearance30.Image = global::Neo.Properties.Resources._16_USER_RED;
            btnContextMenuStatusH.SharedProps.AppearancesSmall.Appearance = Appearance30;
            btnContextMenuStatusH.SharedProps.Caption = "btnChangeStatusH";
            btnContextMenuStatusH.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            Appearance31.Image = global::Neo.Properties.Resources._16_USER_ORANGE;
            btnContextMenuStatusP.SharedProps.AppearancesSmall.Appearance = Appearance31;
            btnContextMenuStatusP.SharedProps.Caption = "btnChangeStatusP";
            Appearance11.Image = global::Neo.Properties.Resources._16_USER_BLUE;
            btnContextMenuStatusX.SharedProps.AppearancesSmall.Appearance = Appearance11;
            btnContextMenuStatusX.SharedProps.Caption = "btnChangeStatusX";
            Appearance13.Image = global::Neo.Properties.Resources._16_USER_RED;
            btnContextMenuStatusY.SharedProps.AppearancesSmall.Appearance = Appearance13;
            btnContextMenuStatusY.SharedProps.Caption = "btnChangeStatusY";
            Appearance26.Image = global::Neo.Properties.Resources._16_REFRESH;
            btnContextMenuChangeEmployeesStatus.SharedProps.AppearancesSmall.Appearance = Appearance26;
            btnContextMenuChangeEmployeesStatus.SharedProps.Caption = "btnChangeEmployeesStatus";
            btnContextMenuChangeEmployeesStatus.SharedProps.Visible = false;
            ButtonTool17.InstanceProps.IsFirstInGroup = true;
            btnContextMenuChangeEmployeesStatus.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool9,
            ButtonTool16,
            ButtonTool18,
            ButtonTool17,
            btnContextMenuStatusZ});
            btnNotifyNewUser.SharedProps.Caption = "btnProfessionalMail";
            btnNotifyexternalEmployee.SharedProps.Caption = "btnPersonalMail";
            ButtonTool___btnSearch.SharedProps.AppearancesSmall.Appearance = Appearance6;
            ButtonTool___btnSearch.SharedProps.Caption = "btnSearch";
            ButtonTool___btnSearch.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            tbSearch.SharedProps.Caption = "tbSearch";
            Appearance6.Image = global::Neo.Properties.Resources._16_FIND;
            ButtonTool___btnSendMail.SharedProps.AppearancesSmall.Appearance = Appearance19;
            ButtonTool___btnSendMail.SharedProps.Caption = "btnSendMail";
            Appearance19.Image = global::Neo.Properties.Resources._16_EMAIL_DEFAULT;
            Appearance27.Image = global::Neo.Properties.Resources._16_ADD1;
            PopupMenuTool1.SharedProps.AppearancesSmall.Appearance = Appearance27;
            PopupMenuTool1.SharedProps.Caption = "btnNew";
            PopupMenuTool1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            PopupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool10,
            ButtonTool12});
            Appearance15.Image = global::Neo.Properties.Resources._16_USER_GREEN;
            ButtonTool15.SharedProps.AppearancesSmall.Appearance = Appearance15;
            ButtonTool15.SharedProps.Caption = "btnNewActiveEmployee";
            ButtonTool15.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            Appearance14.Image = global::Neo.Properties.Resources._16_USER_BLUE;
            ButtonTool14.SharedProps.AppearancesSmall.Appearance = Appearance14;
            ButtonTool14.SharedProps.Caption = "btnNewExternalEmployee";
            Appearance28.Image = global::Neo.Properties.Resources._16_EMAIL_DEFAULT;
            ButtonTool13.SharedProps.AppearancesSmall.Appearance = Appearance28;
            ButtonTool13.SharedProps.Caption = "btnNotifyNewUser";
            this.explorerToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            LabelTool1,
            ComboBoxTool1,
            PopupMenuTool2,
            btnContextMenuDelete,
            btnContextMenuEdit,
            btnContextMenuStatusA,
            btnContextMenuStatusH,
            btnContextMenuStatusP,
            btnContextMenuStatusX,
            btnContextMenuStatusY,
            btnContextMenuChangeEmployeesStatus,
            btnNotifyNewUser,
            btnNotifyexternalEmployee,
            ButtonTool___btnSearch,
            tbSearch,
            ButtonTool___btnSendMail,
            PopupMenuTool1,
            ButtonTool15,
            ButtonTool14,
            ButtonTool13});
            this.explorerToolbar.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(this.explorerToolbar_BeforeToolbarListDropdown);
            this.explorerToolbar.ToolKeyDown += new Infragistics.Win.UltraWinToolbars.ToolKeyEventHandler(this.explorerToolbar_ToolKeyDown);
            this.explorerToolbar.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.explorerToolbar_ToolClick);
            this.explorerToolbar.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.explorerToolbar_ToolValueChanged);
            // 
            // _ProjectEmployeeStruct_Toolbars_Dock_Area_Right
            // 
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(930, 28);
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Right.Name = "_ProjectEmployeeStruct_Toolbars_Dock_Area_Right";
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 596);
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Right.ToolbarsManager = this.explorerToolbar;
            // 
            // _ProjectEmployeeStruct_Toolbars_Dock_Area_Top
            // 
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Top.Name = "_ProjectEmployeeStruct_Toolbars_Dock_Area_Top";
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(930, 28);
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Top.ToolbarsManager = this.explorerToolbar;
            // 
            // _ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom
            // 
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 624);
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom.Name = "_ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom";
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(930, 0);
            this._ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.explorerToolbar;
            // 
            // contextMenuStripRigthClick
            // 
            this.contextMenuStripRigthClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuBtnEdit,
            this.contextMenuBtnSendMail});
            this.contextMenuStripRigthClick.Name = "contextMenuStripRigthClick";
            this.contextMenuStripRigthClick.Size = new System.Drawing.Size(207, 48);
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
            this.contextMenuBtnSendMail.Image = global::Neo.Properties.Resources._16_EMAIL_DEFAULT;
            this.contextMenuBtnSendMail.Name = "contextMenuBtnSendMail";
            this.contextMenuBtnSendMail.Size = new System.Drawing.Size(206, 22);
            this.contextMenuBtnSendMail.Text = "contextMenuBtnSendMail";
            this.contextMenuBtnSendMail.Click += new System.EventHandler(this.contextMenuBtnSendMail_Click);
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
            this.employeeExplorer.Report2HeaderEditLabel = "Editar";
            this.employeeExplorer.Report2HeaderPrintLabel = "Imprimir";
            this.employeeExplorer.ReportHeaderEditLabel = "Editar";
            this.employeeExplorer.ReportHeaderPrintLabel = "Imprimir";
            this.employeeExplorer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.employeeExplorer.Size = new System.Drawing.Size(930, 596);
            this.employeeExplorer.SplitterColor = System.Drawing.Color.Silver;
            this.employeeExplorer.SplitterWidth = new System.Drawing.Size(3, 596);
            this.employeeExplorer.TabIndex = 1;
            this.employeeExplorer.TabLeftStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003;
            this.employeeExplorer.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003;
            this.employeeExplorer.TreeButtonExcelExportVisible = false;
            this.employeeExplorer.TreeButtonFindVisible = false;
            this.employeeExplorer.TreeButtonRefreshVisible = false;
            this.employeeExplorer.TreeHeaderLabel = "";
            this.employeeExplorer.TreeHeaderLabelVisible = false;
            this.employeeExplorer.TreeMultiSelect = false;
            this.employeeExplorer.TreeToolBarVisible = false;
            this.employeeExplorer.btnEditReport2Clicked += new System.EventHandler(this.employeeExplorer_btnEditClicked);
            this.employeeExplorer.listRowDoubleClicked += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.employeeExplorer_listRowDoubleClicked);
            this.employeeExplorer.mouseRigthButtonUpGridEvent += new System.Windows.Forms.MouseEventHandler(this.employeeExplorer_mouseRigthButtonUpGridEvent);
            this.employeeExplorer.btnEditClicked += new System.EventHandler(this.employeeExplorer_btnEditClicked);
            this.employeeExplorer.btnPrintReport2Clicked += new System.EventHandler(this.employeeExplorer_btnPrintReport2Clicked);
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
            // ProjectEmployeeStruct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(930, 624);
            this.Controls.Add(this.employeeExplorer);
            this.Controls.Add(this._ProjectEmployeeStruct_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ProjectEmployeeStruct_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ProjectEmployeeStruct_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ProjectEmployeeStruct_Toolbars_Dock_Area_Bottom);
            this.Name = "ProjectEmployeeStruct";
            this.Text = "ProjectEmployeeStruct";
            this.Load += new System.EventHandler(this.EmployeeStruct_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EmployeeStruct_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.explorerToolbar)).EndInit();
            this.contextMenuStripRigthClick.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
