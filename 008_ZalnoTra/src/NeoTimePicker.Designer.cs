namespace ZalnoTra
{
    partial class NeoTimePicker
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

        #region Component designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTimePicker = new System.Windows.Forms.Label();
            this.ultraDateTimeEditor1 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTimePicker
            // 
            this.lblTimePicker.AutoSize = true;
            this.lblTimePicker.Location = new System.Drawing.Point(-2, 5);
            this.lblTimePicker.Margin = new System.Windows.Forms.Padding(0);
            this.lblTimePicker.MinimumSize = new System.Drawing.Size(0, 12);
            this.lblTimePicker.Name = "lblTimePicker";
            this.lblTimePicker.Size = new System.Drawing.Size(66, 14);
            this.lblTimePicker.TabIndex = 0;
            this.lblTimePicker.Text = "lblUndefined";
            // 
            // ultraDateTimeEditor1
            // 
            this.ultraDateTimeEditor1.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraDateTimeEditor1.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ultraDateTimeEditor1.Location = new System.Drawing.Point(67, 0);
            this.ultraDateTimeEditor1.MaskInput = "{LOC}hh:mm";
            this.ultraDateTimeEditor1.Name = "ultraDateTimeEditor1";
            this.ultraDateTimeEditor1.Size = new System.Drawing.Size(40, 21);
            this.ultraDateTimeEditor1.TabIndex = 1;
            this.ultraDateTimeEditor1.Enter += new System.EventHandler(this.ultraDateTimeEditor1_Enter);
            this.ultraDateTimeEditor1.Click += new System.EventHandler(this.ultraDateTimeEditor1_Click);
            // 
            // NeoTimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.ultraDateTimeEditor1);
            this.Controls.Add(this.lblTimePicker);
            this.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NeoTimePicker";
            this.Size = new System.Drawing.Size(107, 22);
            this.Resize += new System.EventHandler(this.NeoDatePicker_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTimePicker;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor ultraDateTimeEditor1;
    }
}
