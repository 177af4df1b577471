namespace Neo.forms.orh.project
{
    partial class SendMailsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.textBoxBody = new System.Windows.Forms.TextBox();
            this.lblBody = new System.Windows.Forms.Label();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.neoUltraGridParticipants = new ZalnoTra.NeoUltraGrid();
            this.neoUltraGridParticipantsCopy = new ZalnoTra.NeoUltraGrid();
            this.neoUltraGridDocuments = new ZalnoTra.NeoUltraGrid();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.neoUltraGridParticipants);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(588, 351);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.neoUltraGridParticipantsCopy);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(2, 21);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(588, 351);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.textBoxBody);
            this.ultraTabPageControl3.Controls.Add(this.lblBody);
            this.ultraTabPageControl3.Controls.Add(this.textBoxSubject);
            this.ultraTabPageControl3.Controls.Add(this.lblSubject);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(588, 351);
            // 
            // textBoxBody
            // 
            this.textBoxBody.Location = new System.Drawing.Point(20, 108);
            this.textBoxBody.Multiline = true;
            this.textBoxBody.Name = "textBoxBody";
            this.textBoxBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxBody.Size = new System.Drawing.Size(545, 209);
            this.textBoxBody.TabIndex = 3;
            // 
            // lblBody
            // 
            this.lblBody.AutoSize = true;
            this.lblBody.Location = new System.Drawing.Point(21, 92);
            this.lblBody.Name = "lblBody";
            this.lblBody.Size = new System.Drawing.Size(35, 13);
            this.lblBody.TabIndex = 2;
            this.lblBody.Text = "label2";
            // 
            // textBoxSubject
            // 
            this.textBoxSubject.Location = new System.Drawing.Point(20, 34);
            this.textBoxSubject.Multiline = true;
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxSubject.Size = new System.Drawing.Size(545, 34);
            this.textBoxSubject.TabIndex = 1;
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(21, 18);
            this.lblSubject.Margin = new System.Windows.Forms.Padding(0);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(35, 13);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.Text = "label1";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.neoUltraGridDocuments);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(588, 351);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 53);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(592, 374);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.PropertyPage2003;
            this.ultraTabControl1.TabIndex = 1;
            ultraTab1.Key = "ADDRESSE";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "ADDRESSE";
            ultraTab2.Key = "COPY";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "COPY";
            ultraTab3.Key = "MESSAGE";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "MESSAGE";
            ultraTab4.Key = "DOCUMENT";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "DOCUMENT";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(588, 351);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(488, 433);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "button1";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(388, 433);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(82, 25);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "button2";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // neoUltraGridParticipants
            // 
            this.neoUltraGridParticipants.AllowUpdate = true;
            this.neoUltraGridParticipants.AutoResizeColumns = true;
            this.neoUltraGridParticipants.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridParticipants.ButtonAddVisible = false;
            this.neoUltraGridParticipants.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridParticipants.ButtonDeleteVisible = false;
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
            this.neoUltraGridParticipants.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridParticipants.Name = "neoUltraGridParticipants";
            this.neoUltraGridParticipants.Size = new System.Drawing.Size(588, 351);
            this.neoUltraGridParticipants.TabIndex = 0;
            this.neoUltraGridParticipants.ToolbarHeight = 22;
            this.neoUltraGridParticipants.ToolBarVisible = true;
            this.neoUltraGridParticipants.UsePercentualWidths = true;
            // 
            // neoUltraGridParticipantsCopy
            // 
            this.neoUltraGridParticipantsCopy.AllowUpdate = true;
            this.neoUltraGridParticipantsCopy.AutoResizeColumns = true;
            this.neoUltraGridParticipantsCopy.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridParticipantsCopy.ButtonAddVisible = true;
            this.neoUltraGridParticipantsCopy.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridParticipantsCopy.ButtonDeleteVisible = true;
            this.neoUltraGridParticipantsCopy.ButtonExcelExportVisible = true;
            this.neoUltraGridParticipantsCopy.ButtonRefreshVisible = false;
            this.neoUltraGridParticipantsCopy.ButtonRightText = "A cliente";
            this.neoUltraGridParticipantsCopy.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridParticipantsCopy.ButtonRightVisible = false;
            this.neoUltraGridParticipantsCopy.ButtonSendVisible = false;
            this.neoUltraGridParticipantsCopy.ButtonUndoVisible = false;
            this.neoUltraGridParticipantsCopy.ButtonViewText = "Editar";
            this.neoUltraGridParticipantsCopy.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridParticipantsCopy.ButtonViewVisible = false;
            this.neoUltraGridParticipantsCopy.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridParticipantsCopy.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridParticipantsCopy.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridParticipantsCopy.ColumnWidths = null;
            this.neoUltraGridParticipantsCopy.DataSource = null;
            this.neoUltraGridParticipantsCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridParticipantsCopy.FooterVisible = true;
            this.neoUltraGridParticipantsCopy.GroupByBoxHidden = true;
            this.neoUltraGridParticipantsCopy.HeaderLabel = "lblHeader";
            this.neoUltraGridParticipantsCopy.HeaderLabelVisible = true;
            this.neoUltraGridParticipantsCopy.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridParticipantsCopy.Name = "neoUltraGridParticipantsCopy";
            this.neoUltraGridParticipantsCopy.Size = new System.Drawing.Size(588, 351);
            this.neoUltraGridParticipantsCopy.TabIndex = 0;
            this.neoUltraGridParticipantsCopy.ToolbarHeight = 22;
            this.neoUltraGridParticipantsCopy.ToolBarVisible = true;
            this.neoUltraGridParticipantsCopy.UsePercentualWidths = true;
            this.neoUltraGridParticipantsCopy.addEvent += new System.EventHandler(this.neoUltraGridParticipantsCopy_addEvent);
            // 
            // neoUltraGridDocuments
            // 
            this.neoUltraGridDocuments.AllowUpdate = true;
            this.neoUltraGridDocuments.AutoResizeColumns = true;
            this.neoUltraGridDocuments.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridDocuments.ButtonAddVisible = true;
            this.neoUltraGridDocuments.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridDocuments.ButtonDeleteVisible = true;
            this.neoUltraGridDocuments.ButtonExcelExportVisible = true;
            this.neoUltraGridDocuments.ButtonRefreshVisible = false;
            this.neoUltraGridDocuments.ButtonRightText = "A cliente";
            this.neoUltraGridDocuments.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridDocuments.ButtonRightVisible = false;
            this.neoUltraGridDocuments.ButtonSendVisible = false;
            this.neoUltraGridDocuments.ButtonUndoVisible = false;
            this.neoUltraGridDocuments.ButtonViewText = "Editar";
            this.neoUltraGridDocuments.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridDocuments.ButtonViewVisible = false;
            this.neoUltraGridDocuments.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridDocuments.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridDocuments.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridDocuments.ColumnWidths = null;
            this.neoUltraGridDocuments.DataSource = null;
            this.neoUltraGridDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridDocuments.FooterVisible = true;
            this.neoUltraGridDocuments.GroupByBoxHidden = true;
            this.neoUltraGridDocuments.HeaderLabel = "lblHeader";
            this.neoUltraGridDocuments.HeaderLabelVisible = true;
            this.neoUltraGridDocuments.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridDocuments.Name = "neoUltraGridDocuments";
            this.neoUltraGridDocuments.Size = new System.Drawing.Size(588, 351);
            this.neoUltraGridDocuments.TabIndex = 0;
            this.neoUltraGridDocuments.ToolbarHeight = 22;
            this.neoUltraGridDocuments.ToolBarVisible = true;
            this.neoUltraGridDocuments.UsePercentualWidths = true;
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(592, 60);
            this.neoTitle1.Subtitle = "";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            this.neoTitle1.TitleImage = null;
            // 
            // SendMailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(592, 466);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.neoTitle1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendMailsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SendMailsForm";
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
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
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSend;
        private ZalnoTra.NeoUltraGrid neoUltraGridParticipants;
        private ZalnoTra.NeoUltraGrid neoUltraGridParticipantsCopy;
        private System.Windows.Forms.Label lblBody;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.TextBox textBoxBody;
        private ZalnoTra.NeoUltraGrid neoUltraGridDocuments;
    }
}
