namespace Neo.forms.orh.scheduling
{
    partial class PresenceControlRRHHActionsForm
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
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.neoListBoxAction = new ZalnoTra.NeoListBox();
            this.neoListBoxEmployee = new ZalnoTra.NeoListBox();
            this.neoListBoxDate = new ZalnoTra.NeoListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 65);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 65);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(442, 65);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "lblTitle";
            this.neoTitle1.TitleImage = global::Neo.Properties.Resources._32_IMGTRAIN;
            // 
            // neoListBoxAction
            // 
            this.neoListBoxAction.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxAction.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxAction.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxAction.Label = "lblAction";
            this.neoListBoxAction.LabelWidth = 110;
            this.neoListBoxAction.Location = new System.Drawing.Point(27, 82);
            this.neoListBoxAction.Margin = new System.Windows.Forms.Padding(0);
            this.neoListBoxAction.MinimumSize = new System.Drawing.Size(0, 25);
            this.neoListBoxAction.Name = "neoListBoxAction";
            this.neoListBoxAction.ReadOnly = false;
            this.neoListBoxAction.SelectedItemIndex = -1;
            this.neoListBoxAction.SelectedItemTag = "";
            this.neoListBoxAction.SelectedItemText = "";
            this.neoListBoxAction.Size = new System.Drawing.Size(383, 25);
            this.neoListBoxAction.TabIndex = 1;
            this.neoListBoxAction.TextEditable = false;
            // 
            // neoListBoxEmployee
            // 
            this.neoListBoxEmployee.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxEmployee.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxEmployee.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxEmployee.Label = "lblEmployee";
            this.neoListBoxEmployee.LabelWidth = 110;
            this.neoListBoxEmployee.Location = new System.Drawing.Point(27, 123);
            this.neoListBoxEmployee.Margin = new System.Windows.Forms.Padding(0);
            this.neoListBoxEmployee.MinimumSize = new System.Drawing.Size(0, 25);
            this.neoListBoxEmployee.Name = "neoListBoxEmployee";
            this.neoListBoxEmployee.ReadOnly = false;
            this.neoListBoxEmployee.SelectedItemIndex = -1;
            this.neoListBoxEmployee.SelectedItemTag = "";
            this.neoListBoxEmployee.SelectedItemText = "";
            this.neoListBoxEmployee.Size = new System.Drawing.Size(383, 25);
            this.neoListBoxEmployee.TabIndex = 2;
            this.neoListBoxEmployee.TextEditable = false;
            // 
            // neoListBoxDate
            // 
            this.neoListBoxDate.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxDate.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxDate.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxDate.Label = "lblDate";
            this.neoListBoxDate.LabelWidth = 110;
            this.neoListBoxDate.Location = new System.Drawing.Point(27, 164);
            this.neoListBoxDate.Margin = new System.Windows.Forms.Padding(0);
            this.neoListBoxDate.MinimumSize = new System.Drawing.Size(0, 25);
            this.neoListBoxDate.Name = "neoListBoxDate";
            this.neoListBoxDate.ReadOnly = false;
            this.neoListBoxDate.SelectedItemIndex = -1;
            this.neoListBoxDate.SelectedItemTag = "";
            this.neoListBoxDate.SelectedItemText = "";
            this.neoListBoxDate.Size = new System.Drawing.Size(383, 25);
            this.neoListBoxDate.TabIndex = 3;
            this.neoListBoxDate.TextEditable = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(335, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(254, 218);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 25);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // PresenceControlRRHHActionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(442, 265);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.neoListBoxDate);
            this.Controls.Add(this.neoListBoxEmployee);
            this.Controls.Add(this.neoListBoxAction);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 299);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 299);
            this.Name = "PresenceControlRRHHActionsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PresenceControlRRHHActionsForm";
            this.ResumeLayout(false);

        }

        #endregion

        private ZalnoTra.NeoTitle neoTitle1;
        private ZalnoTra.NeoListBox neoListBoxAction;
        private ZalnoTra.NeoListBox neoListBoxEmployee;
        private ZalnoTra.NeoListBox neoListBoxDate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;



    }
}
