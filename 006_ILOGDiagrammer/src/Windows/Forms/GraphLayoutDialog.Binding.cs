using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    public partial class GraphLayoutDialog
    {
        /// <summary>The prefixes that name a layout page's fields; the rest of a field's name is the layout property it edits.</summary>
        private static readonly string[] BindingPrefixes = { "forceDirected", "hierarchical", "longLink", "shortLink", "random", "tree", "grid" };

        /// <summary>Binds each named field of the dialog to the layout property its name gives.</summary>
        private void CreateBindings()
        {
            List<Binding> bindings = new List<Binding>();
            foreach (System.Reflection.FieldInfo f in typeof(GraphLayoutDialog).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                System.Windows.Forms.Control c = f.GetValue(this) as System.Windows.Forms.Control;
                if (!(c is ComboBox || c is NumericUpDown || c is CheckBox))
                    continue;
                string name = f.Name;
                foreach (string prefix in BindingPrefixes)
                    if (name.StartsWith(prefix, StringComparison.Ordinal) && name.Length > prefix.Length && char.IsUpper(name[prefix.Length]))
                    {
                        name = name.Substring(prefix.Length);
                        break;
                    }
                bindings.Add(new Binding(this, c, name));
            }
            _bindings = bindings.ToArray();
        }

        /// <summary>One field of the dialog and the property of the current layout that it shows and sets.</summary>
        private sealed class Binding
        {
            private readonly GraphLayoutDialog _owner;
            internal readonly System.Windows.Forms.Control _control;
            private readonly string _propertyName;
            private PropertyDescriptor _property;
            private bool _loading;
            private bool _hooked;

            internal Binding(GraphLayoutDialog owner, System.Windows.Forms.Control control, string propertyName)
            {
                _owner = owner;
                _control = control;
                _propertyName = propertyName;
            }

            /// <summary>Shows the current layout's value in the field (disabled when the layout has no such property).</summary>
            internal void Init()
            {
                object layout = _owner._layout;
                _property = null;
                if (layout != null)
                    foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(layout))
                        if (string.Equals(pd.Name, _propertyName, StringComparison.OrdinalIgnoreCase) && !pd.IsReadOnly)
                        {
                            _property = pd;
                            break;
                        }
                _control.Enabled = _property != null;
                if (_property == null)
                    return;
                _loading = true;
                try
                {
                    object value = _property.GetValue(layout);
                    ComboBox combo = _control as ComboBox;
                    NumericUpDown number = _control as NumericUpDown;
                    CheckBox check = _control as CheckBox;
                    if (combo != null)
                    {
                        combo.Items.Clear();
                        if (_property.PropertyType.IsEnum)
                            foreach (object v in Enum.GetValues(_property.PropertyType))
                                combo.Items.Add(v);
                        combo.SelectedItem = value;
                    }
                    else if (number != null && value != null)
                    {
                        decimal d = Convert.ToDecimal(value);
                        number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, d));
                    }
                    else if (check != null && value is bool)
                        check.Checked = (bool)value;
                }
                finally
                {
                    _loading = false;
                }
                if (!_hooked)
                {
                    _hooked = true;
                    if (_control is ComboBox) ((ComboBox)_control).SelectedIndexChanged += Changed;
                    else if (_control is NumericUpDown) ((NumericUpDown)_control).ValueChanged += Changed;
                    else if (_control is CheckBox) ((CheckBox)_control).CheckedChanged += Changed;
                }
            }

            private void Changed(object sender, EventArgs e)
            {
                object layout = _owner._layout;
                if (_loading || _property == null || layout == null)
                    return;
                object value;
                if (_control is ComboBox) value = ((ComboBox)_control).SelectedItem;
                else if (_control is NumericUpDown) value = Convert.ChangeType(((NumericUpDown)_control).Value, _property.PropertyType);
                else value = ((CheckBox)_control).Checked;
                if (value == null)
                    return;
                _property.SetValue(layout, value);
                _owner.UpdatePreview();
            }
        }
    }
}
