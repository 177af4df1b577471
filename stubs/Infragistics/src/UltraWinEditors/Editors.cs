// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the editors, each on its plain Windows Forms editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
    public enum SpinButtonItem { NextItem, PreviousItem, First, Last }

    public enum NumericType { Integer, Double, Decimal }

    public class SpinButtonClickEventArgs : CancelEventArgs { public SpinButtonItem ButtonType { get; set; } }
    public delegate void SpinButtonClickEventHandler(object sender, SpinButtonClickEventArgs e);

    public class UltraTextEditor : TextBox
    {
        public bool ShowOverflowIndicator { get; set; }
        public object Value { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }
        public Appearance Appearance { get; set; } = new Appearance();
    }

    /// <summary>A number editor on NumericUpDown; Value is an object and may be null when Nullable.</summary>
    public class UltraNumericEditor : NumericUpDown
    {
        private NumericType numericType = NumericType.Integer;
        private bool isNull;
        public UltraNumericEditor() { Minimum = int.MinValue; Maximum = int.MaxValue; }
        // The editor takes a transparent back colour (the parent shows through); NumericUpDown refuses one, so it keeps its own.
        public override Color BackColor { get { return base.BackColor; } set { if (value.A == 255) base.BackColor = value; } }
        public event SpinButtonClickEventHandler EditorSpinButtonClick;
        public new object Value
        {
            get { return isNull ? null : numericType == NumericType.Integer ? (object)(int)base.Value : numericType == NumericType.Double ? (object)(double)base.Value : base.Value; }
            set
            {
                if (value == null || value == DBNull.Value || (value is string && (string)value == "")) { if (Nullable) { isNull = true; base.Text = ""; } return; }
                isNull = false;
                decimal d = Convert.ToDecimal(value);
                base.Value = Math.Max(Minimum, Math.Min(Maximum, d));
                UpdateEditText();
            }
        }
        public object MinValue { get { return Minimum; } set { Minimum = Convert.ToDecimal(value); } }
        public object MaxValue { get { return Maximum; } set { Maximum = Convert.ToDecimal(value); } }
        public bool Nullable { get; set; }
        public char PromptChar { get; set; }
        public NumericType NumericType { get { return numericType; } set { numericType = value; DecimalPlaces = numericType == NumericType.Integer ? 0 : Math.Max(DecimalPlaces, 2); } }
        public string MaskInput { get; set; }
        public string FormatString { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ButtonAppearance { get; set; } = new Appearance();
        public bool AlwaysInEditMode { get; set; }
        public Infragistics.Win.ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public object SpinIncrement { get { return Increment; } set { Increment = Convert.ToDecimal(value); } }
        public override void UpButton() { if (Raise(SpinButtonItem.NextItem)) { isNull = false; base.UpButton(); } }
        public override void DownButton() { if (Raise(SpinButtonItem.PreviousItem)) { isNull = false; base.DownButton(); } }
        private bool Raise(SpinButtonItem item)
        {
            if (EditorSpinButtonClick == null) return true;
            SpinButtonClickEventArgs e = new SpinButtonClickEventArgs { ButtonType = item };
            EditorSpinButtonClick(this, e);
            return !e.Cancel;
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (Nullable) isNull = string.IsNullOrEmpty(Text); }
        // A null value keeps the box empty: NumericUpDown writes its value (at least its minimum) back whenever it updates the box.
        protected override void UpdateEditText() { if (isNull) base.Text = ""; else base.UpdateEditText(); }
        // ValueChanged's listeners read the new value in Text, as the editor shows it.
        protected override void OnValueChanged(EventArgs e) { UpdateEditText(); base.OnValueChanged(e); }
    }

    public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public SpinIncrementInfo SpinIncrement { get; } = new SpinIncrementInfo();
        public Infragistics.Win.ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public Infragistics.Win.ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
        private string mask;
        /// <summary>A mask of hours and minutes ("{LOC}hh:mm") edits the time with spin buttons.</summary>
        public string MaskInput
        {
            get { return mask; }
            set
            {
                mask = value;
                string f = (value ?? "").Replace("{LOC}", "");
                if (f.Contains("hh") && !f.Contains("dd")) { Format = DateTimePickerFormat.Custom; CustomFormat = f.Replace("hh", "HH"); ShowUpDown = true; }
            }
        }
        public void SelectAll() { Focus(); }
    }

    /// <summary>A combo on ComboBox whose items are ValueListItems (data value and display text).</summary>
    public class UltraComboEditor : ComboBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private readonly ValueListItemsCollection items = new ValueListItemsCollection();
        public UltraComboEditor()
        {
            items.Changed += (s, e) => { object sel = SelectedItem; base.Items.Clear(); foreach (ValueListItem i in items) base.Items.Add(i); if (sel != null && items.Contains((ValueListItem)sel)) base.SelectedItem = sel; };
        }
        public event EventHandler AfterDropDown;
        public event CancelEventHandler BeforeDropDown;
        public event EventHandler SelectionChanged;
        public event EventHandler ValueChanged;
        public new ValueListItemsCollection Items { get { return items; } }
        public new ValueListItem SelectedItem { get { return (ValueListItem)base.SelectedItem; } set { base.SelectedItem = value; } }
        public object Value
        {
            get { ValueListItem i = SelectedItem as ValueListItem; return i != null ? i.DataValue : (DropDownStyle == Infragistics.Win.DropDownStyle.DropDownList ? null : (object)Text); }
            set { ValueListItem i = items.Cast<ValueListItem>().FirstOrDefault(x => Equals(x.DataValue, value)); if (i != null) SelectedItem = i; else { base.SelectedIndex = -1; if (value != null) Text = value.ToString(); } }
        }
        public Appearance Appearance { get; } = new Appearance();
        public bool ReadOnly { get { return !Enabled; } set { Enabled = !value; } }
        public new Infragistics.Win.DropDownStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? Infragistics.Win.DropDownStyle.DropDownList : Infragistics.Win.DropDownStyle.DropDown; }
            set { base.DropDownStyle = value == Infragistics.Win.DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
        public new Infragistics.Win.AutoCompleteMode AutoCompleteMode
        {
            get { return (Infragistics.Win.AutoCompleteMode)base.AutoCompleteMode + 1; }
            set { base.AutoCompleteMode = value == Infragistics.Win.AutoCompleteMode.Default ? System.Windows.Forms.AutoCompleteMode.None : (System.Windows.Forms.AutoCompleteMode)(value - 1); if (base.AutoCompleteMode != System.Windows.Forms.AutoCompleteMode.None) AutoCompleteSource = AutoCompleteSource.ListItems; }
        }
        public void DropDown() { DroppedDown = true; }
        protected override void OnDropDown(EventArgs e)
        {
            if (BeforeDropDown != null) { CancelEventArgs c = new CancelEventArgs(); BeforeDropDown(this, c); }
            base.OnDropDown(e);
            if (AfterDropDown != null) AfterDropDown(this, e);
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectionChanged != null) SelectionChanged(this, e);
            if (ValueChanged != null) ValueChanged(this, e);
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (SelectedIndex < 0 && ValueChanged != null) ValueChanged(this, e); }
    }

    public class UltraCheckEditor : CheckBox
    {
        public new Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public UIElementDrawParams GlyphInfo { get; set; }
    }
}
