namespace Neo.forms.orh.recompence.FlexibleRetribution
{
    partial class FlexRetPeriodsAddEdit
    {
        private System.ComponentModel.IContainer components;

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
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRemove");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSave");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRemove");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.FlexRetPeriodsAddEdit_Fill_Panel = new System.Windows.Forms.Panel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.datePickerFrom = new ZalnoTra.NeoDatePickerInfragistics();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.datePickerTo = new ZalnoTra.NeoDatePickerInfragistics();
            this.datePickerDeadline = new ZalnoTra.NeoDatePickerInfragistics();
            this.lblNotes = new System.Windows.Forms.Label();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.productsGrid = new ZalnoTra.NeoUltraGrid();
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.FlexRetPeriodsAddEdit_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // FlexRetPeriodsAddEdit_Fill_Panel
            // 
            this.FlexRetPeriodsAddEdit_Fill_Panel.BackColor = System.Drawing.Color.White;
            this.FlexRetPeriodsAddEdit_Fill_Panel.Controls.Add(this.ultraGroupBox1);
            this.FlexRetPeriodsAddEdit_Fill_Panel.Controls.Add(this.lblNotes);
            this.FlexRetPeriodsAddEdit_Fill_Panel.Controls.Add(this.tbNotes);
            this.FlexRetPeriodsAddEdit_Fill_Panel.Controls.Add(this.productsGrid);
            this.FlexRetPeriodsAddEdit_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.FlexRetPeriodsAddEdit_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlexRetPeriodsAddEdit_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.FlexRetPeriodsAddEdit_Fill_Panel.Name = "FlexRetPeriodsAddEdit_Fill_Panel";
            this.FlexRetPeriodsAddEdit_Fill_Panel.Size = new System.Drawing.Size(758, 495);
            this.FlexRetPeriodsAddEdit_Fill_Panel.TabIndex = 0;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraGroupBox1.Controls.Add(this.lblStatus);
            this.ultraGroupBox1.Controls.Add(this.datePickerFrom);
            this.ultraGroupBox1.Controls.Add(this.cmbStatus);
            this.ultraGroupBox1.Controls.Add(this.datePickerTo);
            this.ultraGroupBox1.Controls.Add(this.datePickerDeadline);
            this.ultraGroupBox1.Location = new System.Drawing.Point(16, 6);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(730, 110);
            this.ultraGroupBox1.TabIndex = 5;
            this.ultraGroupBox1.Text = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(202, 26);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 13);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "label1";
            // 
            // datePickerFrom
            // 
            this.datePickerFrom.BackColor = System.Drawing.Color.Transparent;
            this.datePickerFrom.ContentColor = System.Drawing.Color.Empty;
            this.datePickerFrom.ContentColorDisabled = System.Drawing.Color.Empty;
            this.datePickerFrom.DateButtonAreaVisible = true;
            this.datePickerFrom.DateEnabled = true;
            this.datePickerFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datePickerFrom.Label = "label1";
            this.datePickerFrom.LabelWidth = 86;
            this.datePickerFrom.Location = new System.Drawing.Point(5, 21);
            this.datePickerFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.datePickerFrom.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.datePickerFrom.Name = "datePickerFrom";
            this.datePickerFrom.ReadOnly = false;
            this.datePickerFrom.Size = new System.Drawing.Size(180, 23);
            this.datePickerFrom.TabIndex = 0;
            this.datePickerFrom.Value = new System.DateTime(2009, 11, 23, 0, 0, 0, 0);
            // 
            // cmbStatus
            // 
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(272, 21);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(121, 21);
            this.cmbStatus.TabIndex = 1;
            // 
            // datePickerTo
            // 
            this.datePickerTo.BackColor = System.Drawing.Color.Transparent;
            this.datePickerTo.ContentColor = System.Drawing.Color.Empty;
            this.datePickerTo.ContentColorDisabled = System.Drawing.Color.Empty;
            this.datePickerTo.DateButtonAreaVisible = true;
            this.datePickerTo.DateEnabled = true;
            this.datePickerTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datePickerTo.Label = "label1";
            this.datePickerTo.LabelWidth = 86;
            this.datePickerTo.Location = new System.Drawing.Point(5, 50);
            this.datePickerTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.datePickerTo.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.datePickerTo.Name = "datePickerTo";
            this.datePickerTo.ReadOnly = false;
            this.datePickerTo.Size = new System.Drawing.Size(180, 23);
            this.datePickerTo.TabIndex = 0;
            this.datePickerTo.Value = new System.DateTime(2009, 11, 23, 0, 0, 0, 0);
            // 
            // datePickerDeadline
            // 
            this.datePickerDeadline.BackColor = System.Drawing.Color.Transparent;
            this.datePickerDeadline.ContentColor = System.Drawing.Color.Empty;
            this.datePickerDeadline.ContentColorDisabled = System.Drawing.Color.Empty;
            this.datePickerDeadline.DateButtonAreaVisible = true;
            this.datePickerDeadline.DateEnabled = true;
            this.datePickerDeadline.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datePickerDeadline.Label = "label1";
            this.datePickerDeadline.LabelWidth = 86;
            this.datePickerDeadline.Location = new System.Drawing.Point(5, 79);
            this.datePickerDeadline.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.datePickerDeadline.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.datePickerDeadline.Name = "datePickerDeadline";
            this.datePickerDeadline.ReadOnly = false;
            this.datePickerDeadline.Size = new System.Drawing.Size(180, 23);
            this.datePickerDeadline.TabIndex = 0;
            this.datePickerDeadline.Value = new System.DateTime(2009, 11, 23, 0, 0, 0, 0);
            // 
            // lblNotes
            // 
            this.lblNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(13, 392);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(35, 13);
            this.lblNotes.TabIndex = 4;
            this.lblNotes.Text = "label1";
            // 
            // tbNotes
            // 
            this.tbNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNotes.Location = new System.Drawing.Point(13, 408);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.Size = new System.Drawing.Size(733, 75);
            this.tbNotes.TabIndex = 3;
            // 
            // productsGrid
            // 
            this.productsGrid.AllowUpdate = true;
            this.productsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.productsGrid.AutoResizeColumns = true;
            this.productsGrid.BackColor = System.Drawing.Color.Transparent;
            this.productsGrid.ButtonAddVisible = true;
            this.productsGrid.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.productsGrid.ButtonDeleteVisible = true;
            this.productsGrid.ButtonExcelExportVisible = false;
            this.productsGrid.ButtonRefreshVisible = false;
            this.productsGrid.ButtonRightText = "A cliente";
            this.productsGrid.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.productsGrid.ButtonRightVisible = false;
            this.productsGrid.ButtonSendVisible = false;
            this.productsGrid.ButtonUndoVisible = false;
            this.productsGrid.ButtonViewText = "Editar";
            this.productsGrid.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.productsGrid.ButtonViewVisible = true;
            this.productsGrid.ClearGroupByColumnsOnAdd = true;
            this.productsGrid.ClearGroupByColumnsOnDelete = true;
            this.productsGrid.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.productsGrid.ColumnWidths = null;
            this.productsGrid.DataSource = null;
            this.productsGrid.FooterVisible = false;
            this.productsGrid.GroupByBoxHidden = false;
            this.productsGrid.HeaderLabel = "lblHeader";
            this.productsGrid.HeaderLabelVisible = true;
            this.productsGrid.Location = new System.Drawing.Point(15, 122);
            this.productsGrid.Name = "productsGrid";
            this.productsGrid.Size = new System.Drawing.Size(731, 265);
            this.productsGrid.TabIndex = 2;
            this.productsGrid.ToolbarHeight = 22;
            this.productsGrid.ToolBarVisible = true;
            this.productsGrid.UsePercentualWidths = true;
            this.productsGrid.viewEvent += new System.EventHandler(this.productsGrid_viewEvent);
            this.productsGrid.addEvent += new System.EventHandler(this.productsGrid_addEvent);
            this.productsGrid.deleteEvent += new System.EventHandler(this.productsGrid_deleteEvent);
            // 
            // _FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left
            // 
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left.Name = "_FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left";
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 495);
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // ultraToolbarsManager
            // 
            this.ultraToolbarsManager.DesignerFlags = 1;
            this.ultraToolbarsManager.DockWithinContainer = this;
            this.ultraToolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager.LockToolbars = true;
            this.ultraToolbarsManager.MdiMergeable = false;
            this.ultraToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
            ultraToolbar1.Text = "UltraToolbar";
            this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = global::Neo.Properties.Resources._16_SAVE;
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool3.SharedProps.Caption = "btnSave";
            buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance2.Image = global::Neo.Properties.Resources._16_DELETE1;
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool4.SharedProps.Caption = "btnRemove";
            buttonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool4.SharedProps.Visible = false;
            this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
            this.ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
            // 
            // _FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right
            // 
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(758, 28);
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right.Name = "_FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right";
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 495);
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top
            // 
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top.Name = "_FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top";
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(758, 28);
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom
            // 
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 523);
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom.Name = "_FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom";
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(758, 0);
            this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // FlexRetPeriodsAddEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 523);
            this.Controls.Add(this.FlexRetPeriodsAddEdit_Fill_Panel);
            this.Controls.Add(this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom);
            this.Name = "FlexRetPeriodsAddEdit";
            this.Text = "FlexRetPeriodsAddEdit";
            this.Load += new System.EventHandler(this.FlexRetPeriodsAddEdit_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FlexRetPeriodsAddEdit_FormClosing);
            this.FlexRetPeriodsAddEdit_Fill_Panel.ResumeLayout(false);
            this.FlexRetPeriodsAddEdit_Fill_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
        private System.Windows.Forms.Panel FlexRetPeriodsAddEdit_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FlexRetPeriodsAddEdit_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ComboBox cmbStatus;
        private ZalnoTra.NeoDatePickerInfragistics datePickerDeadline;
        private ZalnoTra.NeoDatePickerInfragistics datePickerTo;
        private ZalnoTra.NeoDatePickerInfragistics datePickerFrom;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.TextBox tbNotes;
        private ZalnoTra.NeoUltraGrid productsGrid;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
    }
}
