namespace ZalnoTra
{
    using System.Windows.Forms;

    /// <summary>
    /// Control de tipo picker de fecha
    /// </summary>
    partial class NeoDatePicker : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DateTimePicker dateTime;
        private Label lblDatePicker;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dateTime = new System.Windows.Forms.DateTimePicker();
            this.lblDatePicker = new Label();
            this.SuspendLayout();
            // 
            // dateTime
            // 
            this.dateTime.Dock = DockStyle.Right;
            this.dateTime.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dateTime.Format = DateTimePickerFormat.Short;
            this.dateTime.Location = new System.Drawing.Point(87, 0);
            this.dateTime.MinimumSize = new System.Drawing.Size(4, 22);
            this.dateTime.Name = "dateTime";
            this.dateTime.Size = new System.Drawing.Size(317, 22);
            this.dateTime.TabIndex = 3;
            this.dateTime.ValueChanged += new System.EventHandler(this.dateTime_ValueChanged);
            this.dateTime.KeyPress += new KeyPressEventHandler(this.dateTime_KeyPress);
            // 
            // lblDatePicker
            // 
            this.lblDatePicker.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblDatePicker.Location = new System.Drawing.Point(-2, 5);
            this.lblDatePicker.Margin = new Padding(0);
            this.lblDatePicker.MinimumSize = new System.Drawing.Size(0, 12);
            this.lblDatePicker.Name = "lblDatePicker";
            this.lblDatePicker.Size = new System.Drawing.Size(90, 12);
            this.lblDatePicker.TabIndex = 4;
            this.lblDatePicker.Text = "lblUndefined";
            // 
            // NeoDatePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblDatePicker);
            this.Controls.Add(this.dateTime);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Margin = new Padding(0);
            this.MinimumSize = new System.Drawing.Size(0, _minHeight);
            this.Name = "NeoDatePicker";
            this.Size = new System.Drawing.Size(404, _minHeight);
            this.Resize += new System.EventHandler(this.NeoDatePicker_Resize);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
