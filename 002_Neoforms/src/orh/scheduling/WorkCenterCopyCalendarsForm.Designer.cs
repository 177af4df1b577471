namespace Neo.forms.orh.scheduling
{
    partial class WorkCenterCopyCalendarsForm
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmbWorkCenter = new ZalnoTra.NeoListBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.beginDate = new ZalnoTra.NeoDatePicker();
            this.EndDate = new ZalnoTra.NeoDatePicker();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraListView = new Infragistics.Win.UltraWinListView.UltraListView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraListView)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbWorkCenter
            // 
            this.cmbWorkCenter.BackColor = System.Drawing.Color.Transparent;
            this.cmbWorkCenter.BackColorDisabled = System.Drawing.Color.Empty;
            this.cmbWorkCenter.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cmbWorkCenter.Label = "lblWorkCenter";
            this.cmbWorkCenter.LabelWidth = 90;
            this.cmbWorkCenter.Location = new System.Drawing.Point(23, 21);
            this.cmbWorkCenter.Margin = new System.Windows.Forms.Padding(0);
            this.cmbWorkCenter.MinimumSize = new System.Drawing.Size(0, 21);
            this.cmbWorkCenter.Name = "cmbWorkCenter";
            this.cmbWorkCenter.ReadOnly = false;
            this.cmbWorkCenter.SelectedItemIndex = -1;
            this.cmbWorkCenter.SelectedItemTag = "";
            this.cmbWorkCenter.SelectedItemText = "";
            this.cmbWorkCenter.Size = new System.Drawing.Size(317, 23);
            this.cmbWorkCenter.TabIndex = 0;
            this.cmbWorkCenter.TextEditable = false;
            this.cmbWorkCenter.SelectionChanged += new System.EventHandler(this.cmbWorkCenter_SelectionChanged);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(190, 367);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 21);
            this.btnAccept.TabIndex = 1;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(294, 367);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // beginDate
            // 
            this.beginDate.BackColor = System.Drawing.Color.Transparent;
            this.beginDate.Checked = true;
            this.beginDate.DateEnabled = true;
            this.beginDate.Font = new System.Drawing.Font("Tahoma", 8F);
            this.beginDate.Label = "lblBeginDate";
            this.beginDate.LabelWidth = 90;
            this.beginDate.Location = new System.Drawing.Point(23, 54);
            this.beginDate.Margin = new System.Windows.Forms.Padding(0);
            this.beginDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.beginDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.beginDate.MinimumSize = new System.Drawing.Size(0, 21);
            this.beginDate.Name = "beginDate";
            this.beginDate.ShowCheckBox = false;
            this.beginDate.Size = new System.Drawing.Size(208, 23);
            this.beginDate.TabIndex = 3;
            this.beginDate.Value = new System.DateTime(2009, 4, 3, 19, 15, 4, 267);
            // 
            // EndDate
            // 
            this.EndDate.BackColor = System.Drawing.Color.Transparent;
            this.EndDate.Checked = true;
            this.EndDate.DateEnabled = true;
            this.EndDate.Font = new System.Drawing.Font("Tahoma", 8F);
            this.EndDate.Label = "lblEndDate";
            this.EndDate.LabelWidth = 90;
            this.EndDate.Location = new System.Drawing.Point(23, 86);
            this.EndDate.Margin = new System.Windows.Forms.Padding(0);
            this.EndDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.EndDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.EndDate.MinimumSize = new System.Drawing.Size(0, 21);
            this.EndDate.Name = "EndDate";
            this.EndDate.ShowCheckBox = false;
            this.EndDate.Size = new System.Drawing.Size(208, 23);
            this.EndDate.TabIndex = 4;
            this.EndDate.Value = new System.DateTime(2009, 4, 3, 19, 15, 30, 412);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.cmbWorkCenter);
            this.ultraGroupBox1.Controls.Add(this.EndDate);
            this.ultraGroupBox1.Controls.Add(this.beginDate);
            this.ultraGroupBox1.Location = new System.Drawing.Point(17, 23);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(354, 121);
            this.ultraGroupBox1.TabIndex = 5;
            this.ultraGroupBox1.Text = "ultraGroupBox1";
            // 
            // ultraListView
            // 
            this.ultraListView.Location = new System.Drawing.Point(17, 167);
            this.ultraListView.Name = "ultraListView";
            this.ultraListView.Size = new System.Drawing.Size(352, 182);
            this.ultraListView.TabIndex = 7;
            this.ultraListView.Text = "ultraListView1";
            this.ultraListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.ultraListView.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            // 
            // WorkCenterCopyCalendarsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(388, 401);
            this.Controls.Add(this.ultraListView);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(394, 433);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(394, 433);
            this.Name = "WorkCenterCopyCalendarsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WorkCenterCopyCalendarsForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalnoTra.NeoListBox cmbWorkCenter;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnCancel;
        private ZalnoTra.NeoDatePicker beginDate;
        private ZalnoTra.NeoDatePicker EndDate;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinListView.UltraListView ultraListView;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
