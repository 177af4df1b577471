namespace ZalnoTra
{
    partial class PeldevioNumericBox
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.lblNumBox = new System.Windows.Forms.Label();
            this.txtNumBox = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNumBox
            // 
            this.lblNumBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblNumBox.Location = new System.Drawing.Point(0, 4);
            this.lblNumBox.Margin = new System.Windows.Forms.Padding(0);
            this.lblNumBox.MinimumSize = new System.Drawing.Size(0, 12);
            this.lblNumBox.Name = "lblNumBox";
            this.lblNumBox.Size = new System.Drawing.Size(93, 12);
            this.lblNumBox.TabIndex = 0;
            this.lblNumBox.Text = "lblUndefined";
            this.lblNumBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNumBox
            // 
            appearance1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtNumBox.Appearance = appearance1;
            this.txtNumBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtNumBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtNumBox.Location = new System.Drawing.Point(93, 0);
            this.txtNumBox.MaskInput = "{LOC}nn,nnn,nnn.nn";
            this.txtNumBox.Name = "txtNumBox";
            this.txtNumBox.Nullable = true;
            this.txtNumBox.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtNumBox.Size = new System.Drawing.Size(242, 22);
            this.txtNumBox.TabIndex = 3;
            this.txtNumBox.ValueChanged += new System.EventHandler(this.txtNumBox_ValueChanged);
            this.txtNumBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumBox_KeyPress);
            // 
            // PeldevioNumericBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblNumBox);
            this.Controls.Add(this.txtNumBox);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(0, _minHeight);
            this.Name = "PeldevioNumericBox";
            this.Size = new System.Drawing.Size(335, _minHeight);
            this.Resize += new System.EventHandler(this.PeldevioNumericBox_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.txtNumBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblNumBox;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtNumBox;
    }
}
