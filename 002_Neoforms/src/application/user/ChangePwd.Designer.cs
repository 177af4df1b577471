namespace Neo.forms.application.user
{
    partial class ChangePwd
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
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.neoTxtBoxRepeat = new ZalnoTra.NeoTextBox();
            this.neoTxtBoxNew = new ZalnoTra.NeoTextBox();
            this.neoTxtBoxCurrent = new ZalnoTra.NeoTextBox();
            this.neoTitle = new ZalnoTra.NeoTitle();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(255, 161);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(174, 161);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // neoTxtBoxRepeat
            // 
            this.neoTxtBoxRepeat.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtBoxRepeat.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTxtBoxRepeat.HorizontalMultilineLayout = true;
            this.neoTxtBoxRepeat.Label = "lblRepeatPwd";
            this.neoTxtBoxRepeat.LabelWidth = 110;
            this.neoTxtBoxRepeat.Location = new System.Drawing.Point(9, 126);
            this.neoTxtBoxRepeat.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.neoTxtBoxRepeat.MaxLength = 32767;
            this.neoTxtBoxRepeat.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtBoxRepeat.Multiline = false;
            this.neoTxtBoxRepeat.Name = "neoTxtBoxRepeat";
            this.neoTxtBoxRepeat.PasswordBox = true;
            this.neoTxtBoxRepeat.ReadOnly = false;
            this.neoTxtBoxRepeat.Size = new System.Drawing.Size(321, 23);
            this.neoTxtBoxRepeat.TabIndex = 3;
            this.neoTxtBoxRepeat.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.FormElement_KeyPressed);
            this.neoTxtBoxRepeat.Changed += new System.EventHandler(this.FormElement_Changed);
            // 
            // neoTxtBoxNew
            // 
            this.neoTxtBoxNew.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtBoxNew.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTxtBoxNew.HorizontalMultilineLayout = true;
            this.neoTxtBoxNew.Label = "lblNewPwd";
            this.neoTxtBoxNew.LabelWidth = 110;
            this.neoTxtBoxNew.Location = new System.Drawing.Point(9, 98);
            this.neoTxtBoxNew.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.neoTxtBoxNew.MaxLength = 32767;
            this.neoTxtBoxNew.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtBoxNew.Multiline = false;
            this.neoTxtBoxNew.Name = "neoTxtBoxNew";
            this.neoTxtBoxNew.PasswordBox = true;
            this.neoTxtBoxNew.ReadOnly = false;
            this.neoTxtBoxNew.Size = new System.Drawing.Size(321, 23);
            this.neoTxtBoxNew.TabIndex = 2;
            this.neoTxtBoxNew.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.FormElement_KeyPressed);
            this.neoTxtBoxNew.Changed += new System.EventHandler(this.FormElement_Changed);
            // 
            // neoTxtBoxCurrent
            // 
            this.neoTxtBoxCurrent.BackColor = System.Drawing.Color.Transparent;
            this.neoTxtBoxCurrent.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTxtBoxCurrent.HorizontalMultilineLayout = true;
            this.neoTxtBoxCurrent.Label = "lblCurrentPwd";
            this.neoTxtBoxCurrent.LabelWidth = 110;
            this.neoTxtBoxCurrent.Location = new System.Drawing.Point(9, 70);
            this.neoTxtBoxCurrent.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.neoTxtBoxCurrent.MaxLength = 32767;
            this.neoTxtBoxCurrent.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTxtBoxCurrent.Multiline = false;
            this.neoTxtBoxCurrent.Name = "neoTxtBoxCurrent";
            this.neoTxtBoxCurrent.PasswordBox = true;
            this.neoTxtBoxCurrent.ReadOnly = false;
            this.neoTxtBoxCurrent.Size = new System.Drawing.Size(321, 23);
            this.neoTxtBoxCurrent.TabIndex = 1;
            this.neoTxtBoxCurrent.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.FormElement_KeyPressed);
            this.neoTxtBoxCurrent.Changed += new System.EventHandler(this.FormElement_Changed);
            // 
            // neoTitle
            // 
            this.neoTitle.BackColor = System.Drawing.Color.White;
            this.neoTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle.Location = new System.Drawing.Point(0, 0);
            this.neoTitle.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle.Name = "neoTitle";
            this.neoTitle.Size = new System.Drawing.Size(342, 60);
            this.neoTitle.Subtitle = "lblSubtitle";
            this.neoTitle.TabIndex = 12;
            this.neoTitle.TabStop = false;
            this.neoTitle.Title = "lblTitle";
            // 
            // ChangePwd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(342, 193);
            this.Controls.Add(this.neoTxtBoxRepeat);
            this.Controls.Add(this.neoTxtBoxNew);
            this.Controls.Add(this.neoTxtBoxCurrent);
            this.Controls.Add(this.neoTitle);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePwd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "lblChangePwd";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private ZalnoTra.NeoTitle neoTitle;
        private ZalnoTra.NeoTextBox neoTxtBoxCurrent;
        private ZalnoTra.NeoTextBox neoTxtBoxNew;
        private ZalnoTra.NeoTextBox neoTxtBoxRepeat;
    }
}
