namespace Neo.forms.orh.recompence.FlexibleRetribution
{
    public partial class FlexRetPeriodsForm : global::System.Windows.Forms.Form
    {
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar UltraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAdd");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnActions");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool ComboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cbViews");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.TextBoxTool TextBoxTool1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnAdd");
            Infragistics.Win.Appearance Appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool ComboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cbViews");
            Infragistics.Win.ValueList ValueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeViewToActive");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeViewToHistoric");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeViewToPlanned");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnActions");
            Infragistics.Win.Appearance Appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeViewToActive");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeViewToHistoric");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChangeViewToPlanned");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.Appearance Appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool TextBoxTool2 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDelete");
            this.FlexRetPeriodsForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.neoUltraExplorer1 = new ZalnoTra.NeoUltraExplorer();
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.FlexRetPeriodsForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
            this.SuspendLayout();
            //
            //FlexRetPeriodsForm_Fill_Panel
            //
            this.FlexRetPeriodsForm_Fill_Panel.Controls.Add(this.neoUltraExplorer1);
            this.FlexRetPeriodsForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.FlexRetPeriodsForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlexRetPeriodsForm_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.FlexRetPeriodsForm_Fill_Panel.Name = "FlexRetPeriodsForm_Fill_Panel";
            this.FlexRetPeriodsForm_Fill_Panel.Size = new System.Drawing.Size(951, 596);
            this.FlexRetPeriodsForm_Fill_Panel.TabIndex = 0;
            //
            //neoUltraExplorer1
            //
            this.neoUltraExplorer1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.neoUltraExplorer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraExplorer1.FilterTabVisible = false;
            this.neoUltraExplorer1.GridAllowUpdate = false;
            this.neoUltraExplorer1.GridAutoResizeColumns = true;
            this.neoUltraExplorer1.GridButtonAddVisible = false;
            this.neoUltraExplorer1.GridButtonDeleteVisible = false;
            this.neoUltraExplorer1.GridButtonExcelExportVisible = true;
            this.neoUltraExplorer1.GridButtonRefreshVisible = false;
            this.neoUltraExplorer1.GridButtonUndoVisible = false;
            this.neoUltraExplorer1.GridButtonViewVisible = true;
            this.neoUltraExplorer1.GridHeaderLabel = "";
            this.neoUltraExplorer1.GridHeaderLabelVisible = false;
            this.neoUltraExplorer1.GridToolBarVisible = true;
            this.neoUltraExplorer1.GridUsePercentualWidths = true;
            this.neoUltraExplorer1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraExplorer1.Name = "neoUltraExplorer1";
            this.neoUltraExplorer1.Report2HeaderEditLabel = "Editar";
            this.neoUltraExplorer1.Report2HeaderPrintLabel = "Imprimir";
            this.neoUltraExplorer1.ReportHeaderEditLabel = "Editar";
            this.neoUltraExplorer1.ReportHeaderPrintLabel = "Imprimir";
            this.neoUltraExplorer1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.neoUltraExplorer1.Size = new System.Drawing.Size(951, 596);
            this.neoUltraExplorer1.SplitterColor = System.Drawing.Color.Silver;
            this.neoUltraExplorer1.SplitterWidth = new System.Drawing.Size(3, 596);
            this.neoUltraExplorer1.TabIndex = 0;
            this.neoUltraExplorer1.TabLeftStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003ColoredBottomHotTrackFlat;
            this.neoUltraExplorer1.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003ColoredBottomHotTrackFlat;
            this.neoUltraExplorer1.TreeButtonExcelExportVisible = false;
            this.neoUltraExplorer1.TreeButtonFindVisible = false;
            this.neoUltraExplorer1.TreeButtonRefreshVisible = false;
            this.neoUltraExplorer1.TreeHeaderLabel = "";
            this.neoUltraExplorer1.TreeHeaderLabelVisible = false;
            this.neoUltraExplorer1.TreeMultiSelect = false;
            this.neoUltraExplorer1.TreeToolBarVisible = false;
            this.neoUltraExplorer1.listSelectChanged += neoUltraExplorer1_listSelectChanged;
            this.neoUltraExplorer1.treeNodesSelected += neoUltraExplorer1_treeNodesSelected;
            //
            //_FlexRetPeriodsForm_Toolbars_Dock_Area_Left
            //
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Left.Name = "_FlexRetPeriodsForm_Toolbars_Dock_Area_Left";
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 596);
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
            //
            //ultraToolbarsManager
            //
            this.ultraToolbarsManager.DesignerFlags = 1;
            this.ultraToolbarsManager.DockWithinContainer = this;
            this.ultraToolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager.FloatingToolbarFadeDelay = 100;
            this.ultraToolbarsManager.LockToolbars = true;
            this.ultraToolbarsManager.MdiMergeable = false;
            this.ultraToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            UltraToolbar1.DockedColumn = 0;
            UltraToolbar1.DockedRow = 0;
            ComboBoxTool1.InstanceProps.Width = 238;
            ButtonTool3.InstanceProps.IsFirstInGroup = true;
            TextBoxTool1.InstanceProps.Width = 182;
            UltraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				ButtonTool1, PopupMenuTool1, ComboBoxTool1, ButtonTool3, TextBoxTool1
			});
            UltraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] { UltraToolbar1 });
            Appearance3.Image = Neo.Properties.Resources._16_ADD1;
            ButtonTool2.SharedProps.AppearancesLarge.Appearance = Appearance3;
            Appearance4.Image = Neo.Properties.Resources._16_ADD1;
            ButtonTool2.SharedProps.AppearancesSmall.Appearance = Appearance4;
            ButtonTool2.SharedProps.Caption = "btnAdd";
            ButtonTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnLeft;
            ComboBoxTool2.MaxLength = 150;
            ComboBoxTool2.SharedProps.Caption = "cbViews";
            ComboBoxTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnLeft;
            ComboBoxTool2.ValueList = ValueList1;
            ButtonTool4.SharedProps.Caption = "btnChangeViewToActive";
            ButtonTool5.SharedProps.Caption = "btnChangeViewToHistoric";
            ButtonTool6.SharedProps.Caption = "btnChangeViewToPlanned";
            Appearance2.Image = Neo.Properties.Resources._16_TOOLS;
            PopupMenuTool2.SharedProps.AppearancesSmall.Appearance = Appearance2;
            PopupMenuTool2.SharedProps.Caption = "btnActions";
            PopupMenuTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnLeft;
            PopupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				ButtonTool7, ButtonTool8, ButtonTool9, ButtonTool10
			});
            Appearance5.Image = Neo.Properties.Resources._16_FIND;
            ButtonTool11.SharedProps.AppearancesLarge.Appearance = Appearance5;
            Appearance1.Image = Neo.Properties.Resources._16_FIND;
            ButtonTool11.SharedProps.AppearancesSmall.Appearance = Appearance1;
            ButtonTool11.SharedProps.Caption = "btnSearch";
            ButtonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnLeft;
            TextBoxTool2.SharedProps.Caption = "tbSearch";
            ButtonTool12.SharedProps.Caption = "btnDelete";
            this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				ButtonTool2, ComboBoxTool2, ButtonTool4, ButtonTool5, ButtonTool6, PopupMenuTool2, ButtonTool11, TextBoxTool2, ButtonTool12
			});
            this.ultraToolbarsManager.ToolClick += ultraToolbarsManager_ToolClick;
            this.ultraToolbarsManager.ToolValueChanged += ultraToolbarsManager_ToolValueChanged;
            //
            //_FlexRetPeriodsForm_Toolbars_Dock_Area_Right
            //
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(951, 28);
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Right.Name = "_FlexRetPeriodsForm_Toolbars_Dock_Area_Right";
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 596);
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
            //
            //_FlexRetPeriodsForm_Toolbars_Dock_Area_Top
            //
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Top.Name = "_FlexRetPeriodsForm_Toolbars_Dock_Area_Top";
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(951, 28);
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
            //
            //_FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom
            //
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 624);
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom.Name = "_FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom";
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(951, 0);
            this._FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
            //
            //FlexRetPeriodsForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(951, 624);
            this.Controls.Add(this.FlexRetPeriodsForm_Fill_Panel);
            this.Controls.Add(this._FlexRetPeriodsForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FlexRetPeriodsForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FlexRetPeriodsForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom);
            this.Name = "FlexRetPeriodsForm";
            this.Text = "FlexRetPeriodsForm";
            this.FlexRetPeriodsForm_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
            this.ResumeLayout(false);
        }
        private global::System.Windows.Forms.Panel FlexRetPeriodsForm_Fill_Panel;
        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetPeriodsForm_Toolbars_Dock_Area_Left;
        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetPeriodsForm_Toolbars_Dock_Area_Right;
        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetPeriodsForm_Toolbars_Dock_Area_Top;
        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetPeriodsForm_Toolbars_Dock_Area_Bottom;
        private global::ZalnoTra.NeoUltraExplorer neoUltraExplorer1;
        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
    }
}
