namespace Neo.forms.application.database
{
    partial class DBBackupsForm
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
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.neoUltraGrid1 = new ZalnoTra.NeoUltraGrid();
            this.SuspendLayout();
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 56);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 56);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(610, 56);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            this.neoTitle1.TitleImage = null;
            // 
            // neoUltraGrid1
            // 
            this.neoUltraGrid1.AllowUpdate = true;
            this.neoUltraGrid1.AutoResizeColumns = true;
            this.neoUltraGrid1.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGrid1.ButtonAddVisible = true;
            this.neoUltraGrid1.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGrid1.ButtonDeleteVisible = true;
            this.neoUltraGrid1.ButtonExcelExportVisible = false;
            this.neoUltraGrid1.ButtonRefreshVisible = false;
            this.neoUltraGrid1.ButtonRightText = "A cliente";
            this.neoUltraGrid1.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGrid1.ButtonRightVisible = false;
            this.neoUltraGrid1.ButtonSendVisible = false;
            this.neoUltraGrid1.ButtonUndoVisible = true;
            this.neoUltraGrid1.ButtonViewText = "Editar";
            this.neoUltraGrid1.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGrid1.ButtonViewVisible = false;
            this.neoUltraGrid1.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGrid1.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGrid1.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGrid1.ColumnWidths = null;
            this.neoUltraGrid1.DataSource = null;
            this.neoUltraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGrid1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.neoUltraGrid1.FooterVisible = true;
            this.neoUltraGrid1.GroupByBoxHidden = true;
            this.neoUltraGrid1.HeaderLabel = "";
            this.neoUltraGrid1.HeaderLabelVisible = true;
            this.neoUltraGrid1.Location = new System.Drawing.Point(0, 56);
            this.neoUltraGrid1.Name = "neoUltraGrid1";
            this.neoUltraGrid1.Size = new System.Drawing.Size(610, 315);
            this.neoUltraGrid1.TabIndex = 1;
            this.neoUltraGrid1.ToolbarHeight = 26;
            this.neoUltraGrid1.ToolBarVisible = true;
            this.neoUltraGrid1.UsePercentualWidths = true;
            this.neoUltraGrid1.deleteEvent += new System.EventHandler(this.neoUltraGrid1_deleteEvent);
            this.neoUltraGrid1.addEvent += new System.EventHandler(this.neoUltraGrid1_addEvent);
            this.neoUltraGrid1.undoEvent += new System.EventHandler(this.neoUltraGrid1_undoEvent);
            // 
            // DBBackupsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 371);
            this.Controls.Add(this.neoUltraGrid1);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBBackupsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DBBackupsForm";
            this.ResumeLayout(false);

        }

        #endregion

        private ZalnoTra.NeoTitle neoTitle1;
        private ZalnoTra.NeoUltraGrid neoUltraGrid1;
    }
}
