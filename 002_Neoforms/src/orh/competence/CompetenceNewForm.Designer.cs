namespace Neo.forms.orh.competence
{
    partial class CompetenceNewForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompetenceNewForm));
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tbCompetenceName = new ZalnoTra.NeoTextBox();
            this.tbCompetenceDescription = new ZalnoTra.NeoTextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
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
            this.neoTitle1.Size = new System.Drawing.Size(492, 60);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.tbCompetenceDescription);
            this.ultraGroupBox1.Controls.Add(this.tbCompetenceName);
            this.ultraGroupBox1.Location = new System.Drawing.Point(19, 83);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(453, 178);
            this.ultraGroupBox1.TabIndex = 1;
            // 
            // tbCompetenceName
            // 
            this.tbCompetenceName.BackColor = System.Drawing.Color.Transparent;
            this.tbCompetenceName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbCompetenceName.HorizontalMultilineLayout = true;
            this.tbCompetenceName.Label = "lblName";
            this.tbCompetenceName.LabelWidth = 81;
            this.tbCompetenceName.Location = new System.Drawing.Point(15, 23);
            this.tbCompetenceName.Margin = new System.Windows.Forms.Padding(0);
            this.tbCompetenceName.MaxLength = 32767;
            this.tbCompetenceName.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbCompetenceName.Multiline = false;
            this.tbCompetenceName.Name = "tbCompetenceName";
            this.tbCompetenceName.PasswordBox = false;
            this.tbCompetenceName.ReadOnly = false;
            this.tbCompetenceName.Size = new System.Drawing.Size(417, 23);
            this.tbCompetenceName.TabIndex = 0;
            // 
            // tbCompetenceDescription
            // 
            this.tbCompetenceDescription.BackColor = System.Drawing.Color.Transparent;
            this.tbCompetenceDescription.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbCompetenceDescription.HorizontalMultilineLayout = true;
            this.tbCompetenceDescription.Label = "lblDescription";
            this.tbCompetenceDescription.LabelWidth = 81;
            this.tbCompetenceDescription.Location = new System.Drawing.Point(15, 67);
            this.tbCompetenceDescription.Margin = new System.Windows.Forms.Padding(0);
            this.tbCompetenceDescription.MaxLength = 32767;
            this.tbCompetenceDescription.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbCompetenceDescription.Multiline = true;
            this.tbCompetenceDescription.Name = "tbCompetenceDescription";
            this.tbCompetenceDescription.PasswordBox = false;
            this.tbCompetenceDescription.ReadOnly = false;
            this.tbCompetenceDescription.Size = new System.Drawing.Size(417, 95);
            this.tbCompetenceDescription.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(300, 281);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(397, 281);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CompetenceNewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(492, 316);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompetenceNewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CompetenceNewForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZalnoTra.NeoTitle neoTitle1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip toolTip1;
        private ZalnoTra.NeoTextBox tbCompetenceDescription;
        private ZalnoTra.NeoTextBox tbCompetenceName;
    }
}
