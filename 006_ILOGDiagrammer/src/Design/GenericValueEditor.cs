using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ILOG.Diagrammer.Windows.Forms;

namespace ILOG.Diagrammer.Design
{
    /// <summary>
    /// A field that shows a value of <see cref="EditedType"/> (painted by its UITypeEditor and/or
    /// written by its TypeConverter) and edits it on click: the editor's drop-down or dialog, else
    /// the converter's standard values in a menu. Raises <see cref="ValueChanged"/>.
    /// </summary>
    public class GenericValueEditor : System.Windows.Forms.Control, IWindowsFormsEditorService, ITypeDescriptorContext, IDropDownOwner
    {
        private object _value;
        private Type _editedType;
        private UITypeEditor _editor;
        private TypeConverter _converter;
        private bool _paintValueOnly;
        private bool _paintValueFrame = true;
        private ToolStripDropDown _dropDown;

        public event ValueChangedEventHandler ValueChanged;

        public GenericValueEditor()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            Size = new Size(120, 21);
        }

        public object Value
        {
            get { return _value; }
            set
            {
                if (!Equals(_value, value))
                {
                    _value = value;
                    Invalidate();
                }
            }
        }

        public Type EditedType
        {
            get { return _editedType; }
            set
            {
                _editedType = value;
                if (value != null)
                {
                    if (_editor == null)
                        _editor = TypeDescriptor.GetEditor(value, typeof(UITypeEditor)) as UITypeEditor;
                    if (_converter == null)
                        _converter = TypeDescriptor.GetConverter(value);
                }
                Invalidate();
            }
        }

        public UITypeEditor Editor
        {
            get { return _editor; }
            set { _editor = value; Invalidate(); }
        }

        public TypeConverter Converter
        {
            get { return _converter; }
            set { _converter = value; Invalidate(); }
        }

        /// <summary>Paint the value's picture only, without its text.</summary>
        public bool PaintValueOnly
        {
            get { return _paintValueOnly; }
            set { _paintValueOnly = value; Invalidate(); }
        }

        public bool PaintValueFrame
        {
            get { return _paintValueFrame; }
            set { _paintValueFrame = value; Invalidate(); }
        }

        private void SetValueFromUser(object value, ValueChangedReason reason)
        {
            if (Equals(_value, value))
                return;
            _value = value;
            Invalidate();
            if (ValueChanged != null)
                ValueChanged(this, new ValueChangedEventArgs(reason));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            r.Width -= 1;
            r.Height -= 1;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            Rectangle inner = Rectangle.Inflate(ClientRectangle, -3, -3);
            bool paintsValue = _editor != null && _editor.GetPaintValueSupported(this);
            int textX = inner.X;
            if (paintsValue)
            {
                Rectangle box = _paintValueOnly ? inner : new Rectangle(inner.X, inner.Y, Math.Min(inner.Width, 24), inner.Height);
                _editor.PaintValue(new PaintValueEventArgs(this, _value, e.Graphics, box));
                if (_paintValueFrame)
                    e.Graphics.DrawRectangle(SystemPens.WindowText, box.X, box.Y, box.Width - 1, box.Height - 1);
                textX = box.Right + 3;
            }
            if (!_paintValueOnly || !paintsValue)
            {
                string text = _converter != null ? _converter.ConvertToString(this, System.Globalization.CultureInfo.CurrentCulture, _value) : Convert.ToString(_value);
                TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(textX, inner.Y, inner.Right - textX, inner.Height), Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            if (Focused)
                ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -1, -1));
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!Enabled)
                return;
            Focus();
            if (_editor != null && _editor.GetEditStyle(this) != UITypeEditorEditStyle.None)
            {
                object v = _editor.EditValue(this, this, _value);
                SetValueFromUser(v, ValueChangedReason.UITypeEditor);
                return;
            }
            if (_converter != null && _converter.GetStandardValuesSupported(this))
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                foreach (object v in _converter.GetStandardValues(this))
                {
                    object item = v;
                    ToolStripItem mi = menu.Items.Add(_converter.ConvertToString(this, System.Globalization.CultureInfo.CurrentCulture, v));
                    mi.Click += delegate { SetValueFromUser(item, ValueChangedReason.UITypeEditor); };
                }
                menu.Show(this, new Point(0, Height));
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #region IWindowsFormsEditorService
        void IWindowsFormsEditorService.CloseDropDown()
        {
            if (_dropDown != null)
                _dropDown.Close();
        }

        void IWindowsFormsEditorService.DropDownControl(System.Windows.Forms.Control control)
        {
            _dropDown = new ToolStripDropDown();
            ToolStripControlHost host = new ToolStripControlHost(control);
            host.Margin = Padding.Empty;
            _dropDown.Padding = Padding.Empty;
            _dropDown.Items.Add(host);
            _dropDown.Show(this, new Point(0, Height));
            while (_dropDown.Visible)
                Application.DoEvents();
            _dropDown.Items.Remove(host);
            _dropDown.Dispose();
            _dropDown = null;
        }

        DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog)
        {
            return dialog.ShowDialog(this);
        }
        #endregion

        #region ITypeDescriptorContext
        IContainer ITypeDescriptorContext.Container { get { return null; } }
        object ITypeDescriptorContext.Instance { get { return this; } }
        PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor { get { return null; } }
        void ITypeDescriptorContext.OnComponentChanged() { }
        bool ITypeDescriptorContext.OnComponentChanging() { return true; }

        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(IWindowsFormsEditorService) || serviceType == typeof(IDropDownOwner))
                return this;
            return GetService(serviceType);
        }
        #endregion

        IWin32Window IDropDownOwner.DropDownOwner
        {
            get { return this; }
        }
    }
}
