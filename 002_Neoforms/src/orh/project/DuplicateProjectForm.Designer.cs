namespace Neo.forms.orh.project
{
    partial class DuplicateProjectForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.labelPlannedDate = new System.Windows.Forms.Label();
            this.labelTaskDate = new System.Windows.Forms.Label();
            this.labelNameTask = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.checkBoxDuplicateAll = new System.Windows.Forms.CheckBox();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnDuplicate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.neoListBoxAreas = new ZalnoTra.NeoListBoxAdminItem();
            this.neoDatePickerInfragisticsPlannedDate = new ZalnoTra.NeoDatePickerInfragistics();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.ultraGroupBox1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.ultraGroupBox2, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.ultraGroupBox3, 0, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.46583F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.35564F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.17854F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(470, 257);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.labelPlannedDate);
            this.ultraGroupBox1.Controls.Add(this.labelTaskDate);
            this.ultraGroupBox1.Controls.Add(this.labelNameTask);
            this.ultraGroupBox1.Controls.Add(this.labelName);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(464, 72);
            this.ultraGroupBox1.TabIndex = 0;
            // 
            // labelPlannedDate
            // 
            this.labelPlannedDate.AutoSize = true;
            this.labelPlannedDate.Location = new System.Drawing.Point(23, 41);
            this.labelPlannedDate.Name = "labelPlannedDate";
            this.labelPlannedDate.Size = new System.Drawing.Size(35, 13);
            this.labelPlannedDate.TabIndex = 2;
            this.labelPlannedDate.Text = "label4";
            // 
            // labelTaskDate
            // 
            this.labelTaskDate.AutoSize = true;
            this.labelTaskDate.Location = new System.Drawing.Point(182, 41);
            this.labelTaskDate.Name = "labelTaskDate";
            this.labelTaskDate.Size = new System.Drawing.Size(35, 13);
            this.labelTaskDate.TabIndex = 3;
            this.labelTaskDate.Text = "label3";
            // 
            // labelNameTask
            // 
            this.labelNameTask.AutoSize = true;
            this.labelNameTask.Location = new System.Drawing.Point(182, 15);
            this.labelNameTask.Name = "labelNameTask";
            this.labelNameTask.Size = new System.Drawing.Size(35, 13);
            this.labelNameTask.TabIndex = 1;
            this.labelNameTask.Text = "label2";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(23, 15);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "label1";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.neoListBoxAreas);
            this.ultraGroupBox2.Controls.Add(this.neoDatePickerInfragisticsPlannedDate);
            this.ultraGroupBox2.Controls.Add(this.checkBoxDuplicateAll);
            this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox2.Location = new System.Drawing.Point(3, 81);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(464, 120);
            this.ultraGroupBox2.TabIndex = 1;
            // 
            // checkBoxDuplicateAll
            // 
            this.checkBoxDuplicateAll.AutoSize = true;
            this.checkBoxDuplicateAll.Location = new System.Drawing.Point(26, 88);
            this.checkBoxDuplicateAll.Name = "checkBoxDuplicateAll";
            this.checkBoxDuplicateAll.Size = new System.Drawing.Size(80, 17);
            this.checkBoxDuplicateAll.TabIndex = 0;
            this.checkBoxDuplicateAll.Text = "checkBox1";
            this.checkBoxDuplicateAll.UseVisualStyleBackColor = true;
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.btnDuplicate);
            this.ultraGroupBox3.Controls.Add(this.btnCancel);
            this.ultraGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox3.Location = new System.Drawing.Point(3, 207);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(464, 47);
            this.ultraGroupBox3.TabIndex = 2;
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.Location = new System.Drawing.Point(246, 13);
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.Size = new System.Drawing.Size(82, 25);
            this.btnDuplicate.TabIndex = 0;
            this.btnDuplicate.Text = "button2";
            this.btnDuplicate.UseVisualStyleBackColor = true;
            this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(348, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "button1";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // neoListBoxAreas
            // 
            this.neoListBoxAreas.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxAreas.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxAreas.ContentColor = System.Drawing.Color.White;
            this.neoListBoxAreas.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxAreas.IsRequired = false;
            this.neoListBoxAreas.Label = "lblCenter";
            this.neoListBoxAreas.LabelWidth = 159;
            this.neoListBoxAreas.Location = new System.Drawing.Point(26, 52);
            this.neoListBoxAreas.Margin = new System.Windows.Forms.Padding(0);
            this.neoListBoxAreas.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxAreas.Name = "neoListBoxAreas";
            this.neoListBoxAreas.ReadOnly = false;
            this.neoListBoxAreas.SelectedAdminItem = -1;
            this.neoListBoxAreas.SelectedItemIndex = -1;
            this.neoListBoxAreas.SelectedItemTag = "";
            this.neoListBoxAreas.SelectedItemText = "";
            this.neoListBoxAreas.Size = new System.Drawing.Size(405, 23);
            this.neoListBoxAreas.TabIndex = 2;
            this.neoListBoxAreas.TextEditable = false;
            // 
            // neoDatePickerInfragisticsPlannedDate
            // 
            this.neoDatePickerInfragisticsPlannedDate.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePickerInfragisticsPlannedDate.ContentColor = System.Drawing.Color.Empty;
            this.neoDatePickerInfragisticsPlannedDate.ContentColorDisabled = System.Drawing.Color.Empty;
            this.neoDatePickerInfragisticsPlannedDate.DateButtonAreaVisible = true;
            this.neoDatePickerInfragisticsPlannedDate.DateEnabled = true;
            this.neoDatePickerInfragisticsPlannedDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neoDatePickerInfragisticsPlannedDate.Label = "label1";
            this.neoDatePickerInfragisticsPlannedDate.LabelWidth = 164;
            this.neoDatePickerInfragisticsPlannedDate.Location = new System.Drawing.Point(21, 16);
            this.neoDatePickerInfragisticsPlannedDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePickerInfragisticsPlannedDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePickerInfragisticsPlannedDate.Name = "neoDatePickerInfragisticsPlannedDate";
            this.neoDatePickerInfragisticsPlannedDate.ReadOnly = false;
            this.neoDatePickerInfragisticsPlannedDate.Size = new System.Drawing.Size(409, 23);
            this.neoDatePickerInfragisticsPlannedDate.TabIndex = 1;
            this.neoDatePickerInfragisticsPlannedDate.Value = new System.DateTime(2009, 11, 16, 0, 0, 0, 0);
            // 
            // DuplicateProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(470, 257);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DuplicateProjectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DuplicateProjectForm";
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Label labelPlannedDate;
        private System.Windows.Forms.Label labelTaskDate;
        private System.Windows.Forms.Label labelNameTask;
        private System.Windows.Forms.Label labelName;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private ZalnoTra.NeoDatePickerInfragistics neoDatePickerInfragisticsPlannedDate;
        private System.Windows.Forms.CheckBox checkBoxDuplicateAll;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private System.Windows.Forms.Button btnDuplicate;
        private System.Windows.Forms.Button btnCancel;
        private ZalnoTra.NeoListBoxAdminItem neoListBoxAreas;
    }
}
