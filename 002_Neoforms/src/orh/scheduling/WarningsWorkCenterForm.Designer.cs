namespace Neo.forms.orh.scheduling
{
    partial class WarningsWorkCenterForm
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
            this.lblTxtBoxTitle = new System.Windows.Forms.Label();
            this.textBoxWarnings = new System.Windows.Forms.TextBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(670, 60);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(670, 60);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(670, 60);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            this.neoTitle1.TitleImage = null;
            // 
            // lblTxtBoxTitle
            // 
            this.lblTxtBoxTitle.AutoSize = true;
            this.lblTxtBoxTitle.Location = new System.Drawing.Point(12, 71);
            this.lblTxtBoxTitle.Name = "lblTxtBoxTitle";
            this.lblTxtBoxTitle.Size = new System.Drawing.Size(70, 13);
            this.lblTxtBoxTitle.TabIndex = 11;
            this.lblTxtBoxTitle.Text = "lblTxtBoxTitle";
            // 
            // textBoxWarnings
            // 
            this.textBoxWarnings.BackColor = System.Drawing.Color.White;
            this.textBoxWarnings.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxWarnings.Location = new System.Drawing.Point(15, 97);
            this.textBoxWarnings.Multiline = true;
            this.textBoxWarnings.Name = "textBoxWarnings";
            this.textBoxWarnings.ReadOnly = true;
            this.textBoxWarnings.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxWarnings.Size = new System.Drawing.Size(641, 281);
            this.textBoxWarnings.TabIndex = 10;
            // 
            // btnAccept
            // 
            this.btnAccept.AutoSize = true;
            this.btnAccept.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAccept.Location = new System.Drawing.Point(566, 405);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(90, 24);
            this.btnAccept.TabIndex = 12;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // WarningsWorkCenterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(672, 443);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.lblTxtBoxTitle);
            this.Controls.Add(this.textBoxWarnings);
            this.Controls.Add(this.neoTitle1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(678, 475);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(678, 475);
            this.Name = "WarningsWorkCenterForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WarningsWorkCenterForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalnoTra.NeoTitle neoTitle1;
        private System.Windows.Forms.Label lblTxtBoxTitle;
        private System.Windows.Forms.TextBox textBoxWarnings;
        private System.Windows.Forms.Button btnAccept;
    }
}
