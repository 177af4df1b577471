namespace Neo.forms.orh.project
{
    partial class EditIndicatorsForm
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.neoUltraGridTarget = new ZalnoTra.NeoUltraGrid();
            this.neoUltraGridHistory = new ZalnoTra.NeoUltraGrid();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.neoUltraGridTarget);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(610, 367);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.neoUltraGridHistory);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(2, 21);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(610, 367);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Location = new System.Drawing.Point(12, 75);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(614, 390);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.PropertyPage2003;
            appearance1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ultraTabControl1.TabHeaderAreaAppearance = appearance1;
            this.ultraTabControl1.TabIndex = 1;
            this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit;
            ultraTab1.Key = "TARGET";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "TARGET";
            ultraTab2.Key = "HISTORY";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "HISTORY";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(610, 367);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(551, 474);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(470, 474);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // neoUltraGridTarget
            // 
            this.neoUltraGridTarget.AllowUpdate = true;
            this.neoUltraGridTarget.AutoResizeColumns = true;
            this.neoUltraGridTarget.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridTarget.ButtonAddVisible = true;
            this.neoUltraGridTarget.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridTarget.ButtonDeleteVisible = true;
            this.neoUltraGridTarget.ButtonExcelExportVisible = false;
            this.neoUltraGridTarget.ButtonRefreshVisible = false;
            this.neoUltraGridTarget.ButtonSendVisible = false;
            this.neoUltraGridTarget.ButtonUndoVisible = false;
            this.neoUltraGridTarget.ButtonViewText = "Editar";
            this.neoUltraGridTarget.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridTarget.ButtonViewVisible = false;
            this.neoUltraGridTarget.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridTarget.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridTarget.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridTarget.ColumnWidths = null;
            this.neoUltraGridTarget.DataSource = null;
            this.neoUltraGridTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridTarget.FooterVisible = true;
            this.neoUltraGridTarget.GroupByBoxHidden = true;
            this.neoUltraGridTarget.HeaderLabel = "lblHeader";
            this.neoUltraGridTarget.HeaderLabelVisible = true;
            this.neoUltraGridTarget.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridTarget.Name = "neoUltraGridTarget";
            this.neoUltraGridTarget.Size = new System.Drawing.Size(610, 367);
            this.neoUltraGridTarget.TabIndex = 0;
            this.neoUltraGridTarget.ToolBarVisible = true;
            this.neoUltraGridTarget.UsePercentualWidths = true;
            this.neoUltraGridTarget.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridTarget_beforeCellUpdateEvent);
            this.neoUltraGridTarget.addEvent += new System.EventHandler(this.neoUltraGridTarget_addEvent);
            this.neoUltraGridTarget.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridTarget_afterCellUpdateEvent);
            this.neoUltraGridTarget.deleteEvent += new System.EventHandler(this.neoUltraGridTarget_deleteEvent);
            // 
            // neoUltraGridHistory
            // 
            this.neoUltraGridHistory.AllowUpdate = true;
            this.neoUltraGridHistory.AutoResizeColumns = true;
            this.neoUltraGridHistory.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridHistory.ButtonAddVisible = true;
            this.neoUltraGridHistory.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridHistory.ButtonDeleteVisible = true;
            this.neoUltraGridHistory.ButtonExcelExportVisible = false;
            this.neoUltraGridHistory.ButtonRefreshVisible = false;
            this.neoUltraGridHistory.ButtonSendVisible = false;
            this.neoUltraGridHistory.ButtonUndoVisible = false;
            this.neoUltraGridHistory.ButtonViewText = "Editar";
            this.neoUltraGridHistory.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridHistory.ButtonViewVisible = false;
            this.neoUltraGridHistory.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridHistory.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridHistory.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridHistory.ColumnWidths = null;
            this.neoUltraGridHistory.DataSource = null;
            this.neoUltraGridHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridHistory.FooterVisible = true;
            this.neoUltraGridHistory.GroupByBoxHidden = true;
            this.neoUltraGridHistory.HeaderLabel = "lblHeader";
            this.neoUltraGridHistory.HeaderLabelVisible = true;
            this.neoUltraGridHistory.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridHistory.Name = "neoUltraGridHistory";
            this.neoUltraGridHistory.Size = new System.Drawing.Size(610, 367);
            this.neoUltraGridHistory.TabIndex = 0;
            this.neoUltraGridHistory.ToolBarVisible = true;
            this.neoUltraGridHistory.UsePercentualWidths = true;
            this.neoUltraGridHistory.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridHistory_beforeCellUpdateEvent);
            this.neoUltraGridHistory.addEvent += new System.EventHandler(this.neoUltraGridHistory_addEvent);
            this.neoUltraGridHistory.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridHistory_afterCellUpdateEvent);
            this.neoUltraGridHistory.deleteEvent += new System.EventHandler(this.neoUltraGridHistory_deleteEvent);
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(638, 60);
            this.neoTitle1.Subtitle = "";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            this.neoTitle1.TitleImage = null;
            // 
            // EditIndicatorsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(638, 509);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.neoTitle1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditIndicatorsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EditIndicatorsForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditIndicatorsForm_FormClosing);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZalnoTra.NeoTitle neoTitle1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private ZalnoTra.NeoUltraGrid neoUltraGridTarget;
        private ZalnoTra.NeoUltraGrid neoUltraGridHistory;
    }
}
