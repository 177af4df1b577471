namespace Neo.forms.application.administration
{
    partial class AdmItemEditFormIndicatorProjects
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
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tbName = new ZalnoTra.NeoTextBox();
            this.tbRemarks = new ZalnoTra.NeoTextBox();
            this.SuspendLayout();
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(266, 207);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 25);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(356, 207);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbName
            // 
            this.tbName.BackColor = System.Drawing.Color.Transparent;
            this.tbName.ContentColor = System.Drawing.Color.White;
            this.tbName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbName.HorizontalMultilineLayout = true;
            this.tbName.IsRequired = false;
            this.tbName.Label = "lblName";
            this.tbName.LabelWidth = 81;
            this.tbName.Location = new System.Drawing.Point(13, 25);
            this.tbName.Margin = new System.Windows.Forms.Padding(0);
            this.tbName.MaxLength = 32767;
            this.tbName.MinimumSize = new System.Drawing.Size(0, 25);
            this.tbName.Multiline = false;
            this.tbName.Name = "tbName";
            this.tbName.PasswordBox = false;
            this.tbName.ReadOnly = false;
            this.tbName.Size = new System.Drawing.Size(418, 25);
            this.tbName.TabIndex = 2;
            // 
            // tbRemarks
            // 
            this.tbRemarks.BackColor = System.Drawing.Color.Transparent;
            this.tbRemarks.ContentColor = System.Drawing.SystemColors.Window;
            this.tbRemarks.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbRemarks.HorizontalMultilineLayout = true;
            this.tbRemarks.IsRequired = false;
            this.tbRemarks.Label = "lblRemarks";
            this.tbRemarks.LabelWidth = 81;
            this.tbRemarks.Location = new System.Drawing.Point(13, 65);
            this.tbRemarks.Margin = new System.Windows.Forms.Padding(0);
            this.tbRemarks.MaxLength = 32767;
            this.tbRemarks.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbRemarks.Multiline = true;
            this.tbRemarks.Name = "tbRemarks";
            this.tbRemarks.PasswordBox = false;
            this.tbRemarks.ReadOnly = false;
            this.tbRemarks.Size = new System.Drawing.Size(418, 125);
            this.tbRemarks.TabIndex = 3;
            // 
            // AdmItemEditFormIndicatorProjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(443, 248);
            this.Controls.Add(this.tbRemarks);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdmItemEditFormIndicatorSYREREN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NewAdmItemForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnCancel;
        private ZalnoTra.NeoTextBox tbName;
        private System.Windows.Forms.ToolTip toolTip1;
        private ZalnoTra.NeoTextBox tbRemarks;
    }
}
