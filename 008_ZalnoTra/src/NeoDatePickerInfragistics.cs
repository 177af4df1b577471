using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalnoTra
{
    /// <summary>
    /// Date picker with its label whose Value may be empty: Value is null (shown blank) or a DateTime.
    /// Delete or Backspace empties it; picking a date from the calendar fills it again.
    /// </summary>
    public class NeoDatePickerInfragistics : UserControl
    {
        private const int _minHeight = 23;
        private readonly DateTimePicker dateTime;
        private readonly Label lblDatePicker;
        private bool _blank;
        private bool _readOnly;
        private bool _dateEnabled = true;
        private Color _contentColor = Color.Empty;
        private Color _contentColorDisabled = Color.Empty;

        public event EventHandler ValueChanged;

        public NeoDatePickerInfragistics()
        {
            this.dateTime = new DateTimePicker();
            this.lblDatePicker = new Label();
            this.SuspendLayout();
            this.dateTime.Dock = DockStyle.Fill;
            this.dateTime.Format = DateTimePickerFormat.Short;
            this.dateTime.ValueChanged += new EventHandler(this.dateTime_ValueChanged);
            this.dateTime.CloseUp += new EventHandler(this.dateTime_CloseUp);
            this.dateTime.KeyDown += new KeyEventHandler(this.dateTime_KeyDown);
            this.lblDatePicker.Dock = DockStyle.Left;
            this.lblDatePicker.Width = 90;
            this.lblDatePicker.TextAlign = ContentAlignment.MiddleLeft;
            this.lblDatePicker.Text = "lblUndefined";
            this.Controls.Add(this.dateTime);
            this.Controls.Add(this.lblDatePicker);
            this.Font = new Font("Tahoma", 8F);
            this.MinimumSize = new Size(0, _minHeight);
            this.Name = "NeoDatePickerInfragistics";
            this.Size = new Size(404, _minHeight);
            this.ResumeLayout(false);
        }

        /// <summary>The date shown, or null when the picker is empty. null and DBNull empty it.</summary>
        public object Value
        {
            get { return this._blank ? null : (object)this.dateTime.Value; }
            set
            {
                if (value == null || value is DBNull)
                {
                    if (!this._blank) { this.SetBlank(true); this.OnValueChanged(); }
                }
                else
                {
                    DateTime date = Convert.ToDateTime(value);
                    bool changed = this._blank || date != this.dateTime.Value;
                    this.SetBlank(false);
                    this.dateTime.Value = date;
                    if (changed) this.OnValueChanged();
                }
            }
        }

        public string Label
        {
            get { return this.lblDatePicker.Text ?? ""; }
            set { this.lblDatePicker.Text = value; }
        }

        public int LabelWidth
        {
            get { return this.lblDatePicker.Width; }
            set { this.lblDatePicker.Width = value; }
        }

        public DateTime MinDate
        {
            get { return this.dateTime.MinDate; }
            set { this.dateTime.MinDate = value; }
        }

        public DateTime MaxDate
        {
            get { return this.dateTime.MaxDate; }
            set { this.dateTime.MaxDate = value; }
        }

        /// <summary>Read-only pickers show their date but can't be changed.</summary>
        public bool ReadOnly
        {
            get { return this._readOnly; }
            set { this._readOnly = value; this.UpdateEditor(); }
        }

        public bool DateEnabled
        {
            get { return this._dateEnabled; }
            set { this._dateEnabled = value; this.UpdateEditor(); }
        }

        /// <summary>Kept for the designer: the drop-down button is always shown.</summary>
        public bool DateButtonAreaVisible { get; set; }

        public Color ContentColor
        {
            get { return this._contentColor; }
            set { this._contentColor = value; this.UpdateEditor(); }
        }

        public Color ContentColorDisabled
        {
            get { return this._contentColorDisabled; }
            set { this._contentColorDisabled = value; this.UpdateEditor(); }
        }

        private void UpdateEditor()
        {
            this.dateTime.Enabled = this._dateEnabled && !this._readOnly;
            Color color = this.dateTime.Enabled ? this._contentColor : this._contentColorDisabled;
            this.dateTime.CalendarMonthBackground = color.IsEmpty ? SystemColors.Window : color;
        }

        private void SetBlank(bool blank)
        {
            this._blank = blank;
            this.dateTime.Format = blank ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
            this.dateTime.CustomFormat = " ";
        }

        private void OnValueChanged()
        {
            if (this.ValueChanged != null)
                this.ValueChanged(this, EventArgs.Empty);
        }

        private void dateTime_ValueChanged(object sender, EventArgs e)
        {
            this.SetBlank(false);
            this.OnValueChanged();
        }

        private void dateTime_CloseUp(object sender, EventArgs e)
        {
            if (this._blank) { this.SetBlank(false); this.OnValueChanged(); }
        }

        private void dateTime_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && !this._readOnly)
                this.Value = null;
        }
    }
}
