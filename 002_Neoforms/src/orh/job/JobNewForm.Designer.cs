namespace Neo.forms.orh.job
{
    partial class JobNewForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobNewForm));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnChooseJobParent = new System.Windows.Forms.Button();
            this.cbDepartment = new System.Windows.Forms.CheckBox();
            this.neoTextBoxName = new ZalnoTra.NeoTextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveOpenProfile = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.lblParentJob = new System.Windows.Forms.Label();
            this.tbParentJob = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.tbParentJob);
            this.ultraGroupBox1.Controls.Add(this.lblParentJob);
            this.ultraGroupBox1.Controls.Add(this.btnChooseJobParent);
            this.ultraGroupBox1.Controls.Add(this.cbDepartment);
            this.ultraGroupBox1.Controls.Add(this.neoTextBoxName);
            this.ultraGroupBox1.Location = new System.Drawing.Point(13, 81);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(375, 136);
            this.ultraGroupBox1.TabIndex = 1;
            this.ultraGroupBox1.Text = "ultraGroupBox1";
            // 
            // btnChooseJobParent
            // 
            this.btnChooseJobParent.Image = global::Neo.Properties.Resources._16_SEARCH;
            this.btnChooseJobParent.Location = new System.Drawing.Point(342, 92);
            this.btnChooseJobParent.Name = "btnChooseJobParent";
            this.btnChooseJobParent.Size = new System.Drawing.Size(22, 22);
            this.btnChooseJobParent.TabIndex = 2;
            this.btnChooseJobParent.UseVisualStyleBackColor = true;
            this.btnChooseJobParent.Click += new System.EventHandler(this.btnChooseJobParent_Click);
            // 
            // cbDepartment
            // 
            this.cbDepartment.AutoSize = true;
            this.cbDepartment.Location = new System.Drawing.Point(100, 62);
            this.cbDepartment.Name = "cbDepartment";
            this.cbDepartment.Size = new System.Drawing.Size(77, 17);
            this.cbDepartment.TabIndex = 1;
            this.cbDepartment.Text = "checkBox1";
            this.cbDepartment.UseVisualStyleBackColor = true;
            // 
            // neoTextBoxName
            // 
            this.neoTextBoxName.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxName.HorizontalMultilineLayout = true;
            this.neoTextBoxName.Label = "lblName";
            this.neoTextBoxName.LabelWidth = 83;
            this.neoTextBoxName.Location = new System.Drawing.Point(16, 36);
            this.neoTextBoxName.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxName.MaxLength = 32767;
            this.neoTextBoxName.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxName.Multiline = false;
            this.neoTextBoxName.Name = "neoTextBoxName";
            this.neoTextBoxName.PasswordBox = false;
            this.neoTextBoxName.ReadOnly = false;
            this.neoTextBoxName.Size = new System.Drawing.Size(346, 23);
            this.neoTextBoxName.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(57, 242);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveOpenProfile
            // 
            this.btnSaveOpenProfile.Location = new System.Drawing.Point(164, 242);
            this.btnSaveOpenProfile.Name = "btnSaveOpenProfile";
            this.btnSaveOpenProfile.Size = new System.Drawing.Size(118, 23);
            this.btnSaveOpenProfile.TabIndex = 3;
            this.btnSaveOpenProfile.Text = "btnSaveOpenProfile";
            this.btnSaveOpenProfile.UseVisualStyleBackColor = true;
            this.btnSaveOpenProfile.Click += new System.EventHandler(this.btnSaveOpenProfile_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(313, 242);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.neoTitle1.Size = new System.Drawing.Size(400, 60);
            this.neoTitle1.Subtitle = "Introduce los datos del nuevo puesto";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "lblTitle";
            // 
            // lblParentJob
            // 
            this.lblParentJob.AutoSize = true;
            this.lblParentJob.Location = new System.Drawing.Point(13, 96);
            this.lblParentJob.Name = "lblParentJob";
            this.lblParentJob.Size = new System.Drawing.Size(66, 13);
            this.lblParentJob.TabIndex = 4;
            this.lblParentJob.Text = "lblParentJob";
            // 
            // tbParentJob
            // 
            this.tbParentJob.Location = new System.Drawing.Point(100, 93);
            this.tbParentJob.Name = "tbParentJob";
            this.tbParentJob.Size = new System.Drawing.Size(239, 21);
            this.tbParentJob.TabIndex = 5;
            // 
            // JobNewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(400, 278);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveOpenProfile);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 300);
            this.Name = "JobNewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JobNewForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalnoTra.NeoTitle neoTitle1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private ZalnoTra.NeoTextBox neoTextBoxName;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSaveOpenProfile;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox cbDepartment;
        private System.Windows.Forms.Button btnChooseJobParent;
        private System.Windows.Forms.TextBox tbParentJob;
        private System.Windows.Forms.Label lblParentJob;
    }
}
