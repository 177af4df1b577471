namespace Neo.forms.orh.employee
{
    partial class NewEmployeeAndJobForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewEmployeeAndJobForm));
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.neoTextBoxName = new ZalnoTra.NeoTextBox();
            this.neoTextBoxSurname = new ZalnoTra.NeoTextBox();
            this.neoTextBoxJob = new ZalnoTra.NeoTextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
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
            this.neoTitle1.Size = new System.Drawing.Size(367, 60);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "lblTitle";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.neoTextBoxName);
            this.ultraGroupBox1.Controls.Add(this.neoTextBoxSurname);
            this.ultraGroupBox1.Controls.Add(this.neoTextBoxJob);
            this.ultraGroupBox1.Location = new System.Drawing.Point(13, 78);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(340, 117);
            this.ultraGroupBox1.TabIndex = 10;
            this.ultraGroupBox1.Text = "ultraGroupBox1";
            // 
            // neoTextBoxName
            // 
            this.neoTextBoxName.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxName.HorizontalMultilineLayout = true;
            this.neoTextBoxName.Label = "lblName";
            this.neoTextBoxName.LabelWidth = 81;
            this.neoTextBoxName.Location = new System.Drawing.Point(14, 22);
            this.neoTextBoxName.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxName.MaxLength = 32767;
            this.neoTextBoxName.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxName.Multiline = false;
            this.neoTextBoxName.Name = "neoTextBoxName";
            this.neoTextBoxName.PasswordBox = false;
            this.neoTextBoxName.ReadOnly = false;
            this.neoTextBoxName.Size = new System.Drawing.Size(312, 23);
            this.neoTextBoxName.TabIndex = 0;
            // 
            // neoTextBoxSurname
            // 
            this.neoTextBoxSurname.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxSurname.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxSurname.HorizontalMultilineLayout = true;
            this.neoTextBoxSurname.Label = "lblSurname";
            this.neoTextBoxSurname.LabelWidth = 81;
            this.neoTextBoxSurname.Location = new System.Drawing.Point(14, 52);
            this.neoTextBoxSurname.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxSurname.MaxLength = 32767;
            this.neoTextBoxSurname.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxSurname.Multiline = false;
            this.neoTextBoxSurname.Name = "neoTextBoxSurname";
            this.neoTextBoxSurname.PasswordBox = false;
            this.neoTextBoxSurname.ReadOnly = false;
            this.neoTextBoxSurname.Size = new System.Drawing.Size(312, 23);
            this.neoTextBoxSurname.TabIndex = 1;
            // 
            // neoTextBoxJob
            // 
            this.neoTextBoxJob.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxJob.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxJob.HorizontalMultilineLayout = true;
            this.neoTextBoxJob.Label = "lblJob";
            this.neoTextBoxJob.LabelWidth = 81;
            this.neoTextBoxJob.Location = new System.Drawing.Point(14, 82);
            this.neoTextBoxJob.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxJob.MaxLength = 32767;
            this.neoTextBoxJob.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxJob.Multiline = false;
            this.neoTextBoxJob.Name = "neoTextBoxJob";
            this.neoTextBoxJob.PasswordBox = false;
            this.neoTextBoxJob.ReadOnly = false;
            this.neoTextBoxJob.Size = new System.Drawing.Size(312, 23);
            this.neoTextBoxJob.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(184, 209);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 24);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(278, 209);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(23, 215);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(98, 13);
            this.lblInfo.TabIndex = 11;
            this.lblInfo.Text = "1 empleado creado";
            // 
            // NewEmployeeAndJobForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(367, 248);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.neoTitle1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(373, 280);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(373, 280);
            this.Name = "NewEmployeeAndJobForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NewEmployeeAndJobForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewEmployeeAndJobForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ZalnoTra.NeoTitle neoTitle1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private ZalnoTra.NeoTextBox neoTextBoxName;
        private ZalnoTra.NeoTextBox neoTextBoxSurname;
        private ZalnoTra.NeoTextBox neoTextBoxJob;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblInfo;
    }
}
