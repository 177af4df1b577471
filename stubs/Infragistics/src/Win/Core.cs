// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the types and members the code uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop20, GlassTop37, GlassTop50 }
    public enum GradientAlignment { Default, Element, Client, Form, Container }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath, EllipsisCharacterWithLineLimit }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dashed, Inset, Raised, InsetSoft, RaisedSoft, Etched, Rounded1, Rounded4, WindowsVista, TwoColor, SizingBorder }
    public enum BackHatchStyle { Default, None }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand, XPThemed, WindowsVista }
    public enum ButtonDisplayStyle { Always, OnMouseEnter, OnMouseEnterOrFocus, Never }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }
    public enum DropDownListAlignment { Default, Left, Center, Right }
    public enum UIElementDrawParams { None, StandardCheckBoxGlyphInfo }
    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2007 }

    /// <summary>Look of an element: plain properties, applied to the host controls where they have a counterpart.</summary>
    public class Appearance
    {
        private FontData fontData = new FontData();
        public Appearance() { }
        public Appearance(string key) { Key = key; }
        public string Key { get; set; }
        public object Image { get; set; }
        public Image ImageBackground { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Color BackColorDisabled { get; set; }
        public Color BackColorDisabled2 { get; set; }
        public Color ForeColorDisabled { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public BackHatchStyle BackHatchStyle { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public string TextHAlignAsString { get { return TextHAlign.ToString(); } set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); } }
        public Alpha ForegroundAlpha { get; set; }
        public Alpha ImageAlpha { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public Cursor Cursor { get; set; }
        public FontData FontData { get { return fontData; } set { fontData = value ?? new FontData(); } }

        /// <summary>Font derived from <paramref name="font"/> with this appearance's font settings.</summary>
        internal Font ApplyFont(Font font)
        {
            if (font == null) return null;
            FontStyle style = font.Style;
            if (fontData.Bold == DefaultableBoolean.True) style |= FontStyle.Bold; else if (fontData.Bold == DefaultableBoolean.False) style &= ~FontStyle.Bold;
            if (fontData.Italic == DefaultableBoolean.True) style |= FontStyle.Italic;
            if (fontData.Underline == DefaultableBoolean.True) style |= FontStyle.Underline;
            string name = string.IsNullOrEmpty(fontData.Name) ? font.FontFamily.Name : fontData.Name;
            float size = fontData.SizeInPoints > 0 ? fontData.SizeInPoints : font.SizeInPoints;
            if (style == font.Style && name == font.FontFamily.Name && size == font.SizeInPoints) return font;
            return new Font(name, size, style);
        }

        /// <summary>Copies colours and font onto a plain control.</summary>
        internal void ApplyTo(Control control)
        {
            if (control == null) return;
            if (!BackColor.IsEmpty) control.BackColor = BackColor;
            if (!ForeColor.IsEmpty) control.ForeColor = ForeColor;
            Font f = ApplyFont(control.Font);
            if (f != control.Font) control.Font = f;
            if (Cursor != null) control.Cursor = Cursor;
        }

        internal static Image ImageOf(object image)
        {
            return image as Image ?? (image is Icon ? ((Icon)image).ToBitmap() : null);
        }
    }

    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
        public DefaultableBoolean Italic { get; set; }
        public DefaultableBoolean Underline { get; set; }
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public string BoldAsString { get { return Bold.ToString(); } set { Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value); } }
    }

    public class AppearancesCollection : IEnumerable
    {
        private readonly List<Appearance> items = new List<Appearance>();
        public int Count { get { return items.Count; } }
        public int Add(Appearance appearance) { items.Add(appearance); return items.Count - 1; }
        public Appearance Add(string key) { Appearance a = new Appearance(key); items.Add(a); return a; }
        public Appearance this[int index] { get { return items[index]; } }
        public Appearance this[string key] { get { return items.Find(a => a.Key == key); } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Margins
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public class SpinIncrementInfo
    {
        public int Hours { get; set; }
        public int Minutes { get; set; }
    }

    public interface IValueList
    {
        string GetText(object dataValue);
    }

    /// <summary>A list of data values with their display texts (drop-downs of grid cells, combo tools).</summary>
    public class ValueList : IValueList
    {
        private readonly ValueListItemsCollection items = new ValueListItemsCollection();
        public ValueList() { }
        public ValueList(int key) { }
        public string Key { get; set; }
        public ValueListItemsCollection ValueListItems { get { return items; } }
        public DropDownListAlignment DropDownListAlignment { get; set; }
        public ValueListItem FindByDataValue(object dataValue)
        {
            foreach (ValueListItem item in items)
                if (Equals(item.DataValue, dataValue) || (item.DataValue != null && dataValue != null && item.DataValue.ToString() == dataValue.ToString())) return item;
            return null;
        }
        public string GetText(object dataValue) { ValueListItem i = FindByDataValue(dataValue); return i != null ? i.DisplayText : null; }
    }

    public class ValueListItem
    {
        private string displayText;
        public ValueListItem() { }
        public ValueListItem(object dataValue) : this(dataValue, null) { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; this.displayText = displayText; }
        public object DataValue { get; set; }
        public string DisplayText { get { return displayText ?? (DataValue == null ? "" : DataValue.ToString()); } set { displayText = value; } }
        public object Tag { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public int ListIndex { get { return Owner == null ? -1 : Owner.IndexOf(this); } }
        internal ValueListItemsCollection Owner;
        public override string ToString() { return DisplayText; }
    }

    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        private readonly List<ValueListItem> items = new List<ValueListItem>();
        public event EventHandler Changed;
        public int Count { get { return items.Count; } }
        public ValueListItem this[int index] { get { return items[index]; } }
        public ValueListItem Add(object dataValue) { return Add(dataValue, null); }
        public ValueListItem Add(object dataValue, string displayText) { return Add(new ValueListItem(dataValue, displayText)); }
        public ValueListItem Add(ValueListItem item) { item.Owner = this; items.Add(item); OnChanged(); return item; }
        public ValueListItem Insert(int index, object dataValue, string displayText) { ValueListItem i = new ValueListItem(dataValue, displayText) { Owner = this }; items.Insert(index, i); OnChanged(); return i; }
        public bool Contains(ValueListItem item) { return items.Contains(item); }
        public int IndexOf(ValueListItem item) { return items.IndexOf(item); }
        public void Remove(object item) { items.Remove(item as ValueListItem); OnChanged(); }
        public void RemoveAt(int index) { items.RemoveAt(index); OnChanged(); }
        public void Clear() { items.Clear(); OnChanged(); }
        public IEnumerator<ValueListItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
        private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }

    /// <summary>An element at a point of a control; knows the objects (row, cell, node...) under it.</summary>
    public class UIElement
    {
        private readonly Func<Point, object[]> hit;
        private readonly object[] contexts;
        public UIElement(Control control, Func<Point, object[]> hit) { Control = control; this.hit = hit; contexts = new object[0]; }
        protected UIElement(Control control, object[] contexts) { Control = control; this.contexts = contexts ?? new object[0]; }
        public Control Control { get; private set; }
        public virtual UIElement ElementFromPoint(Point point) { return new UIElement(Control, hit == null ? null : hit(point)); }
        public object GetContext(Type type) { foreach (object o in contexts) if (o != null && type.IsInstanceOfType(o)) return o; return null; }
        public object GetContext(Type type, bool checkParentElementContexts) { return GetContext(type); }
    }

    public class EmbeddableImageRenderer { }

    public class DefaultEditorOwnerSettings
    {
        public Type DataType { get; set; }
    }

}
