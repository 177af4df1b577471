// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the grid's layout, band, column, row and cell model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using Infragistics.Win;
using WinForms = System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum ColumnStyle { Default, Edit, EditButton, DropDown, DropDownList, DropDownValidate, DropDownCalendar, Date, DateTime, Double, DoubleNonNegative, Integer, Button, CheckBox, ImageWithShadow }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }
    public enum ColumnDisplayOrder { OrderSetInDesigner, Alphabetical, ByCategoryAlphabetical }
    public enum MergedCellStyle { Default, Never, Always, OnlyWhenSorted }
    public enum FixedRowIndicator { Default, None, Button, Image }
    public enum FixedHeaderIndicator { Default, None, Button }
    public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
    public enum AllowColSwapping { Default, NotAllowed, WithinBand, WithinGroup }
    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
    public enum RowSelectorHeaderStyle { Default, None, SeparateElement, ExtendFirstColumn, ColumnChooserButton }
    public enum GridRowType { DataRow, GroupByRow }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    public enum ViewStyle { SingleBand, MultiBand }
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
    public enum RowSizing { Default, Fixed, Free, Synchronized, AutoFixed, AutoFree }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Default, Deferred, Immediate }
    public enum ExcludeFromColumnChooser { Default, True, False }
    public enum FilterUIType { Default, HeaderIcons, FilterRow }
    public enum ButtonDisplayStyle { Always, OnMouseEnter, OnRowActivate, OnCellActivate }
    public enum AllowAddNew { Default, No, Yes, TemplateOnBottom, TemplateOnTop, FixedAddRowOnTop, FixedAddRowOnBottom }
    public enum CellHottrackInvalidationStyle { Default, Never, Always }
    public enum GroupByBoxStyle { Default, Full, Compact }
    public enum InvalidValueBehavior { Default, RetainValueAndFocus, RevertValue, RevertValueAndRetainFocus }
    public enum SummaryDisplayAreas { None = 0, Default = 1 }
    public enum SupportDataErrorInfo { Default, None, RowsOnly, CellsOnly, RowsAndCells }
    public enum UpdateMode { OnRowChange, OnCellChange, OnUpdate, OnRowChangeOrLostFocus, OnCellChangeOrLostFocus }
    public enum FilterComparisionOperator { Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo, Like, NotLike, Match, DoesNotMatch, StartsWith, DoesNotStartWith, EndsWith, DoesNotEndWith, Contains, DoesNotContain, Custom }
    public enum FilterOperatorDefaultValue { Equals, NotEquals, Contains, StartsWith, Like }
    [Flags] public enum FilterOperatorDropDownItems { None = 0, All = -1 }
    public enum SortIndicator { None, Ascending, Descending, Disabled }


    /// <summary>Layout settings shared by the layout and each band; the grid applies them to the DataGridView.</summary>
    public class UltraGridOverride
    {
        internal Action Changed;
        private DefaultableBoolean allowUpdate, allowDelete, rowSelectors;
        private AllowAddNew allowAddNew;
        private CellClickAction cellClickAction;
        private SelectType selectTypeRow;
        private void Set<T>(ref T field, T value) { field = value; if (Changed != null) Changed(); }
        public DefaultableBoolean AllowUpdate { get { return allowUpdate; } set { Set(ref allowUpdate, value); } }
        public DefaultableBoolean AllowDelete { get { return allowDelete; } set { Set(ref allowDelete, value); } }
        public DefaultableBoolean RowSelectors { get { return rowSelectors; } set { Set(ref rowSelectors, value); } }
        public AllowAddNew AllowAddNew { get { return allowAddNew; } set { Set(ref allowAddNew, value); } }
        public CellClickAction CellClickAction { get { return cellClickAction; } set { Set(ref cellClickAction, value); } }
        public SelectType SelectTypeRow { get { return selectTypeRow; } set { Set(ref selectTypeRow, value); } }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public FixedRowIndicator FixedRowIndicator { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public FilterUIType FilterUIType { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public int CellPadding { get; set; }
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public HeaderStyle HeaderStyle { get; set; }
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public HeaderClickAction HeaderClickAction { get; set; }
        public Appearance RowSelectorAppearance { get; set; } = new Appearance();
        public Appearance SelectedRowAppearance { get; set; } = new Appearance();
        public DefaultableBoolean CellMultiLine { get; set; }
        public string GroupByRowDescriptionMask { get; set; }
        public InvalidValueBehavior InvalidValueBehavior { get; set; }
        public RowSizing RowSizing { get; set; }
        public int RowSizingAutoMaxLines { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }
        public SupportDataErrorInfo SupportDataErrorInfo { get; set; }
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public Appearance PromptAppearance { get; set; } = new Appearance();
        public bool Hidden { get; set; } = true;
        public string Prompt { get; set; }
        public GroupByBoxStyle Style { get; set; }
    }

    public class UltraGridLayout
    {
        internal readonly UltraGrid Grid;
        private readonly UltraGridOverride over = new UltraGridOverride();
        private AutoFitStyle autoFit;
        internal UltraGridLayout(UltraGrid grid)
        {
            Grid = grid;
            Bands = new BandsCollection();
            BandsSerializer = new BandsSerializer(this);
            over.Changed = () => { if (Grid != null) Grid.ApplyLayout(); };
        }
        public BandsCollection Bands { get; private set; }
        public BandsSerializer BandsSerializer { get; private set; }
        public UltraGridOverride Override { get { return over; } }
        public AutoFitStyle AutoFitStyle { get { return autoFit; } set { autoFit = value; if (Grid != null) Grid.ApplyLayout(); } }
        public void ClearGroupByColumns() { foreach (UltraGridBand b in Bands) b.SortedColumns.ClearGroupBy(); }
        public bool UseFixedHeaders { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public RowsCollection Rows { get { return Grid.Rows; } }
        public ViewStyleBand ViewStyleBand { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public UltraGridUIElement UIElement { get { return new UltraGridUIElement(Grid); } }
        public Appearance Appearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public UIElementBorderStyle BorderStyleCaption { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public CellHottrackInvalidationStyle CellHottrackInvalidationStyle { get; set; }
    }

    /// <summary>Hit testing on the grid: the row and cell under a point.</summary>
    public class UltraGridUIElement : UIElement
    {
        internal UltraGridUIElement(UltraGrid grid) : base(grid, new object[0]) { }
        public override UIElement ElementFromPoint(Point point)
        {
            UltraGrid g = (UltraGrid)Control;
            WinForms.DataGridView.HitTestInfo hit = g.HitTest(point.X, point.Y);
            UltraGridRow row = hit.RowIndex >= 0 ? g.RowAt(hit.RowIndex) : null;
            UltraGridCell cell = row != null && hit.ColumnIndex >= 0 ? row.Cells[g.ColumnAt(hit.ColumnIndex)] : null;
            return new UltraGridUIElement(g, new object[] { cell, row });
        }
        private UltraGridUIElement(UltraGrid g, object[] contexts) : base(g, contexts) { }
    }

    public class BandsCollection : IEnumerable
    {
        internal readonly List<UltraGridBand> Items = new List<UltraGridBand>();
        private UltraGridBand empty; public UltraGridBand this[int index] { get { if (index == 0 && Items.Count == 0) return empty ?? (empty = new UltraGridBand("Band 0", -1)); return Items[index]; } }
        public UltraGridBand this[string key] { get { return Items.Find(b => b.Key == key); } }
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    /// <summary>Bands laid out ahead of binding; a bound column with the same key is the laid-out column.</summary>
    public class BandsSerializer : IEnumerable
    {
        private readonly UltraGridLayout layout;
        private readonly List<UltraGridBand> items = new List<UltraGridBand>();
        internal BandsSerializer(UltraGridLayout layout) { this.layout = layout; }
        public void Add(UltraGridBand band)
        {
            items.RemoveAll(b => b.Key == band.Key);
            items.Add(band);
            if (layout.Grid != null && layout.Grid.DataSource != null) layout.Grid.DataBind();
        }
        public bool Exists(string key) { return items.Exists(b => b.Key == key); }
        public UltraGridBand this[string key] { get { return items.Find(b => b.Key == key); } }
        internal UltraGridColumn Find(string key)
        {
            foreach (UltraGridBand b in items) if (b.Columns.Exists(key)) return b.Columns[key];
            return null;
        }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class UltraGridBand
    {
        internal UltraGrid Grid;
        internal IList List;
        internal PropertyDescriptorCollection Fields;
        private readonly UltraGridOverride over = new UltraGridOverride();
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            Columns = new ColumnsCollection(this);
            SortedColumns = new SortedColumnsCollection(this);
            over.Changed = () => { if (Grid != null) Grid.ApplyLayout(); };
        }
        public string Key { get; set; }
        public int Index { get { return Grid == null ? -1 : Grid.DisplayLayout.Bands.Items.IndexOf(this); } }
        public ColumnsCollection Columns { get; private set; }
        public SortedColumnsCollection SortedColumns { get; private set; }
        public UltraGridOverride Override { get { return over; } }
        public GroupsCollection Groups { get; } = new GroupsCollection();
        public int ColHeaderLines { get; set; }
        public bool ColHeadersVisible { get { return Grid == null || Grid.ColumnHeadersVisible; } set { if (Grid != null) Grid.ColumnHeadersVisible = value; } }
        public bool HeaderVisible { get; set; }
        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType type)
        {
            if (Grid != null && Grid.ColumnCount > 0) Grid.AutoResizeColumns(WinForms.DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        public IEnumerable GetRowEnumerator(GridRowType type) { return GetRowEnumerator(type, null, null); }
        public IEnumerable GetRowEnumerator(GridRowType type, UltraGridBand lowestBand, UltraGridBand highestBand)
        {
            if (type != GridRowType.DataRow || Grid == null || Grid.Band != this) return new UltraGridRow[0];
            return Grid.Rows.Cast<UltraGridRow>().ToArray();
        }
    }

    public class ColumnHeader
    {
        private readonly UltraGridColumn column;
        private string caption;
        private int visiblePosition = -1;
        private bool fix;
        internal ColumnHeader(UltraGridColumn column) { this.column = column; }
        public string Caption { get { return caption ?? column.Key; } set { caption = value; column.Apply(); } }
        public int VisiblePosition { get { return visiblePosition; } set { visiblePosition = value; column.Apply(); } }
        public bool Fixed { get { return fix; } set { fix = value; column.Apply(); } }
        public FixedHeaderIndicator FixedHeaderIndicator { get; set; }
        public string ToolTipText { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        internal bool CaptionSet { get { return caption != null; } }
    }

    public class UltraGridColumn : Infragistics.Shared.KeyedSubObjectBase
    {
        internal UltraGridBand OwnerBand;
        internal PropertyDescriptor Field;
        private int width = 100;
        private bool hidden;
        private Activation activation;
        private ColumnStyle style;
        private IValueList valueList;
        private string format;
        private DefaultableBoolean multiLine;
        private int maxLength;
        /// <summary>A column reads as its key, as the forms' click handlers compare it.</summary>
        public override string ToString() { return Key; }
        private Appearance cellAppearance = new Appearance();
        public UltraGridColumn(string key) : this(key, -1) { }
        public UltraGridColumn(string key, int index) { Key = key; Header = new ColumnHeader(this); if (index >= 0) Header.VisiblePosition = index; }
        public event Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChanged;
        public ColumnHeader Header { get; private set; }
        public UltraGridBand Band { get { return OwnerBand; } }
        public int Index { get { return OwnerBand == null ? -1 : OwnerBand.Columns.IndexOf(this); } }
        public int Width
        {
            get { WinForms.DataGridViewColumn c = GridColumn; return c != null ? c.Width : width; }
            // A width of 0 sets none: the column keeps the width it has (a grid's resize sets 0 for each column it holds no width for).
            set { if (value == 0) return; width = value; Apply(); }
        }
        public bool Hidden { get { return hidden; } set { hidden = value; Apply(); } }
        public Activation CellActivation { get { return activation; } set { activation = value; Apply(); } }
        public ColumnStyle Style { get { return style; } set { style = value; Apply(); } }
        public IValueList ValueList { get { return valueList; } set { valueList = value; Apply(); } }
        public string Format { get { return format; } set { format = value; Apply(); } }
        public DefaultableBoolean CellMultiLine { get { return multiLine; } set { multiLine = value; Apply(); } }
        public int MaxLength { get { return maxLength; } set { maxLength = value; Apply(); } }
        public Appearance CellAppearance { get { return cellAppearance; } set { cellAppearance = value ?? new Appearance(); Apply(); } }
        public IFormatProvider FormatInfo { get; set; }
        public Appearance CellButtonAppearance { get; set; } = new Appearance();
        public MergedCellStyle MergedCellStyle { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public object MaxValue { get; set; }
        public object MinValue { get; set; }
        public UltraGridLayout Layout { get { return OwnerBand == null || OwnerBand.Grid == null ? null : OwnerBand.Grid.DisplayLayout; } }
        public Infragistics.Win.UltraWinGrid.ButtonDisplayStyle ButtonDisplayStyle { get; set; }
        public bool LockedWidth { get; set; }
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; }
        public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }
        public bool IsGroupByColumn { get { return OwnerBand != null && OwnerBand.SortedColumns.IsGroupBy(this); } }
        public Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public Type DataType { get { return Field != null ? Field.PropertyType : typeof(object); } }
        public WinForms.Control EditorControl { get; set; }
        public object Editor { get; set; }
        public FilterOperatorDefaultValue FilterOperatorDefaultValue { get; set; }
        public FilterOperatorDropDownItems FilterOperatorDropDownItems { get; set; }
        public string RegexPattern { get; set; }
        public bool VertScrollBar { get; set; }
        public SortIndicator SortIndicator { get { return OwnerBand == null ? SortIndicator.None : OwnerBand.SortedColumns.IndicatorOf(this); } set { if (OwnerBand != null) OwnerBand.SortedColumns.Add(this, value == SortIndicator.Descending); } }

        internal WinForms.DataGridViewColumn GridColumn
        {
            get
            {
                UltraGrid g = OwnerBand == null ? null : OwnerBand.Grid;
                return g != null && g.Band == OwnerBand && g.Columns.Contains(Key) ? g.Columns[Key] : null;
            }
        }

        internal bool Editable { get { return activation == Activation.AllowEdit && style != ColumnStyle.Button; } }

        /// <summary>Pushes the settings to the grid's column, re-creating it when its kind changes.</summary>
        internal void Apply()
        {
            UltraGrid g = OwnerBand == null ? null : OwnerBand.Grid;
            if (g != null && g.Band == OwnerBand) g.SyncColumn(this);
        }

        internal void RaiseWidthChanged()
        {
            if (SubObjectPropChanged != null) SubObjectPropChanged(new Infragistics.Shared.PropChangeInfo(this, "Width"));
        }

        internal int StoredWidth { get { return width; } set { width = value; } }
        internal int StoredMaxLength { get { return maxLength; } }
        internal string StoredFormat { get { return format; } }
        internal DefaultableBoolean StoredMultiLine { get { return multiLine; } }
    }

    public class ColumnEnumerator : IEnumerator
    {
        private readonly IEnumerator inner;
        internal ColumnEnumerator(IEnumerator inner) { this.inner = inner; }
        public UltraGridColumn Current { get { return (UltraGridColumn)inner.Current; } }
        object IEnumerator.Current { get { return inner.Current; } }
        public bool MoveNext() { return inner.MoveNext(); }
        public void Reset() { inner.Reset(); }
    }

    public class ColumnsCollection : IEnumerable
    {
        private readonly UltraGridBand band;
        internal readonly List<UltraGridColumn> Items = new List<UltraGridColumn>();
        internal ColumnsCollection(UltraGridBand band) { this.band = band; }
        public int Count { get { return Items.Count; } }
        public UltraGridColumn this[int index] { get { return Items[index]; } }
        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn c = Items.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (c == null) throw new ArgumentException("Key not found: " + key, "key");
                return c;
            }
        }
        public UltraGridColumn this[object key] { get { return key is int ? this[(int)key] : key is UltraGridColumn ? (UltraGridColumn)key : this[Convert.ToString(key)]; } }
        public bool Exists(string key) { return Items.Exists(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public int IndexOf(UltraGridColumn column) { return Items.IndexOf(column); }
        public UltraGridColumn Add(string key) { return Add(key, key); }
        public UltraGridColumn Add(string key, string caption)
        {
            UltraGridColumn c = new UltraGridColumn(key);
            c.Header.Caption = caption;
            Add(c);
            return c;
        }
        public void Add(UltraGridColumn column)
        {
            column.OwnerBand = band;
            Items.Add(column);
            column.Apply();
        }
        public void AddRange(object[] columns) { foreach (object c in columns) if (c is UltraGridColumn) Add((UltraGridColumn)c); else Add(Convert.ToString(c)); }
        public ColumnEnumerator GetEnumerator() { return new ColumnEnumerator(Items.ToList().GetEnumerator()); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Sorting of a band; applied to the bound list (a DataView sorts for real), its group-by columns first.</summary>
    public class SortedColumnsCollection : IEnumerable
    {
        private readonly UltraGridBand band;
        private readonly List<UltraGridColumn> items = new List<UltraGridColumn>();
        private readonly Dictionary<UltraGridColumn, bool> descending = new Dictionary<UltraGridColumn, bool>();
        private readonly HashSet<UltraGridColumn> groupBy = new HashSet<UltraGridColumn>();
        internal SortedColumnsCollection(UltraGridBand band) { this.band = band; }
        public int Count { get { return items.Count; } }
        public UltraGridColumn this[int index] { get { return items[index]; } }
        public int Add(UltraGridColumn column, bool descending) { return Add(column, descending, false); }
        public int Add(UltraGridColumn column, bool descending, bool groupBy)
        {
            if (!items.Contains(column)) items.Add(column);
            this.descending[column] = descending;
            if (groupBy) this.groupBy.Add(column); else this.groupBy.Remove(column);
            ApplySort();
            return items.IndexOf(column);
        }
        public int Add(string key, bool descending) { return Add(band.Columns[key], descending, false); }
        public int Add(string key, bool descending, bool groupBy) { return Add(band.Columns[key], descending, groupBy); }
        public bool Exists(string key) { return items.Exists(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public bool Contains(string key) { return Exists(key); }
        public bool Contains(UltraGridColumn column) { return items.Contains(column); }
        public void RemoveAt(int index) { UltraGridColumn c = items[index]; items.RemoveAt(index); groupBy.Remove(c); ApplySort(); }
        public void Clear() { items.Clear(); groupBy.Clear(); ApplySort(); }
        internal void ClearGroupBy() { groupBy.Clear(); }
        internal bool IsGroupBy(UltraGridColumn column) { return groupBy.Contains(column); }
        internal SortIndicator IndicatorOf(UltraGridColumn column)
        {
            return !items.Contains(column) ? SortIndicator.None : descending[column] ? SortIndicator.Descending : SortIndicator.Ascending;
        }
        internal void ApplySort()
        {
            DataView view = band.List as DataView;
            if (view == null) return;
            view.Sort = string.Join(", ", items.OrderBy(c => !groupBy.Contains(c)).Where(c => view.Table.Columns.Contains(c.Key)).Select(c => "[" + c.Key + "]" + (descending[c] ? " DESC" : "")));
        }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class UltraGridGroup
    {
        public UltraGridGroup(string key, int index) { Key = key; }
        public string Key { get; set; }
        public GroupColumnsCollection Columns { get; } = new GroupColumnsCollection();
    }

    public class GroupsCollection : IEnumerable
    {
        private readonly List<UltraGridGroup> items = new List<UltraGridGroup>();
        public UltraGridGroup Add(UltraGridGroup group) { items.Add(group); return group; }
        public UltraGridGroup Add(string key) { return Add(new UltraGridGroup(key, items.Count)); }
        public void Clear() { items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class GroupColumnsCollection : IEnumerable
    {
        private readonly List<UltraGridColumn> items = new List<UltraGridColumn>();
        public int Add(UltraGridColumn column) { items.Add(column); return items.Count - 1; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class FilterCondition
    {
        public static readonly object BlankCellValue = DBNull.Value;
        public FilterCondition(UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
        {
            Column = column; ComparisionOperator = comparisionOperator; CompareValue = compareValue;
        }
        public UltraGridColumn Column { get; private set; }
        public FilterComparisionOperator ComparisionOperator { get; private set; }
        public object CompareValue { get; private set; }
    }

    public class UltraGridColumnChooser : WinForms.UserControl
    {
        public ColumnDisplayOrder ColumnDisplayOrder { get; set; }
    }

    public class ColumnChooserDialog : WinForms.Form
    {
        public UltraGridColumnChooser ColumnChooserControl { get; } = new UltraGridColumnChooser();
        public DefaultableBoolean DisposeOnClose { get; set; }
    }
}
