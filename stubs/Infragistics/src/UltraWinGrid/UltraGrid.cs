// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the grid control, on a DataGridView, and its events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
        public UltraGridRow Row { get; private set; }
        public bool ReInitialize { get; private set; }
    }
    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; private set; }
    }
    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }
    public class ClickCellEventArgs : CellEventArgs { public ClickCellEventArgs(UltraGridCell cell) : base(cell) { } }
    public class BeforeCellUpdateEventArgs : CancelEventArgs
    {
        public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) { Cell = cell; NewValue = newValue; }
        public UltraGridCell Cell { get; private set; }
        public object NewValue { get; private set; }
    }
    public class DoubleClickRowEventArgs : EventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }
    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type) { Type = type; }
        public Type Type { get; private set; }
    }
    public class CancelableRowEventArgs : CancelEventArgs
    {
        public CancelableRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }
    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool displayPromptMsg) { Rows = rows; DisplayPromptMsg = displayPromptMsg; }
        public UltraGridRow[] Rows { get; private set; }
        public bool DisplayPromptMsg { get; set; }
    }
    public class CellDataErrorEventArgs : EventArgs
    {
        public bool RaiseErrorEvent { get; set; } = true;
        public bool RestoreOriginalValue { get; set; } = true;
        public bool StayInEditMode { get; set; }
    }
    public class BeforeRowFilterDropDownEventArgs : CancelEventArgs
    {
        public BeforeRowFilterDropDownEventArgs(UltraGridColumn column, ValueList valueList) { Column = column; ValueList = valueList; }
        public UltraGridColumn Column { get; private set; }
        public ValueList ValueList { get; private set; }
    }
    public class BeforeColumnChooserDisplayedEventArgs : CancelEventArgs
    {
        public BeforeColumnChooserDisplayedEventArgs(ColumnChooserDialog dialog) { Dialog = dialog; }
        public ColumnChooserDialog Dialog { get; private set; }
    }

    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);
    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
    public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);
    public delegate void BeforeRowFilterDropDownEventHandler(object sender, BeforeRowFilterDropDownEventArgs e);
    public delegate void BeforeColumnChooserDisplayedEventHandler(object sender, BeforeColumnChooserDisplayedEventArgs e);

    /// <summary>The grid: a DataGridView bound to the same list as the row model, raising the grid's events.</summary>
    public class UltraGrid : DataGridView, ISupportInitialize
    {
        private readonly Dictionary<object, UltraGridRow> rowCache = new Dictionary<object, UltraGridRow>();
        private readonly HashSet<UltraGridRow> initializing = new HashSet<UltraGridRow>();
        private object dataSource;
        private string dataMember;
        private IBindingList watched;
        private DataTable table;
        private bool syncing;
        private bool unchanged;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            Selected = new Selected(this);
            Rows = new RowsCollection(this);
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
        }

        public event InitializeRowEventHandler InitializeRow;
        public event InitializeLayoutEventHandler InitializeLayout;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event ClickCellEventHandler ClickCell;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event EventHandler AfterCellActivate;
        public event CellEventHandler AfterCellUpdate;
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;
        public event BeforeColumnChooserDisplayedEventHandler BeforeColumnChooserDisplayed;
        public event CancelEventHandler BeforeEnterEditMode;
        public event CancelableRowEventHandler BeforeRowCollapsed;
        public event CancelableRowEventHandler BeforeRowExpanded;
        public event BeforeRowFilterDropDownEventHandler BeforeRowFilterDropDown;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event CellDataErrorEventHandler CellDataError;
        public event CellEventHandler CellListSelect;
        public event CellEventHandler ClickCellButton;
        public event CellEventHandler CellChange;

        public UltraGridLayout DisplayLayout { get; private set; }
        public Selected Selected { get; private set; }
        public new RowsCollection Rows { get; private set; }
        internal DataGridViewRowCollection BaseRows { get { return base.Rows; } }
        internal UltraGridBand Band { get { return DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0] : null; } }
        public UpdateMode UpdateMode { get; set; }
        public Infragistics.Win.DefaultableBoolean UseOsThemes { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); }

        public new object DataSource { get { return dataSource; } set { SetDataBinding(value, null); } }
        public new string DataMember { get { return dataMember; } set { SetDataBinding(dataSource, value); } }
        public void SetDataBinding(object source, string member) { SetDataBinding(source, member, false, false); }
        public void SetDataBinding(object source, string member, bool hideNewColumns) { SetDataBinding(source, member, hideNewColumns, false); }

        /// <summary>Binds the grid: builds band 0's columns from the list's fields and raises InitializeLayout.</summary>
        public void SetDataBinding(object source, string member, bool hideNewColumns, bool hideNewBands)
        {
            dataSource = source;
            dataMember = member;
            DataBind();
        }

        public void DataBind()
        {
            if (watched != null) watched.ListChanged -= OnListChanged;
            if (table != null) table.TableClearing -= OnTableClearing;
            watched = null;
            table = null;
            rowCache.Clear();
            Selected.Rows.Items.Clear();
            Selected.Cells.Items.Clear();
            // Mono keeps the first shown column's index over a rebind: a scrolled grid goes back to its first column first.
            HScrollBar scroll = Controls.OfType<HScrollBar>().FirstOrDefault();
            if (scroll != null && scroll.Value > 0) { scroll.Value = 0; OnResize(EventArgs.Empty); }
            base.DataSource = null;
            base.Columns.Clear();
            UltraGridBand old = Band;
            DisplayLayout.Bands.Items.Clear();
            if (old != null) old.Grid = null;
            if (dataSource == null) return;

            object src = dataSource;
            string member = dataMember;
            DataSet ds = src as DataSet;
            if (ds != null && string.IsNullOrEmpty(member) && ds.Tables.Count > 0) member = ds.Tables[0].TableName;
            IList list = ListBindingHelper.GetList(src, member) as IList;
            if (list == null) return;
            DataView view = list as DataView;
            table = view != null ? view.Table : null;
            if (table != null) table.TableClearing += OnTableClearing;
            UltraGridBand band = new UltraGridBand(view != null ? view.Table.TableName : member ?? "Band 0", -1) { Grid = this, List = list };
            band.Fields = ListBindingHelper.GetListItemProperties(list);
            foreach (PropertyDescriptor pd in band.Fields)
            {
                if (typeof(IList).IsAssignableFrom(pd.PropertyType) || typeof(IBindingList).IsAssignableFrom(pd.PropertyType)) continue;
                UltraGridColumn col = DisplayLayout.BandsSerializer.Find(pd.Name) ?? new UltraGridColumn(pd.Name);
                col.Field = pd;
                col.OwnerBand = band;
                band.Columns.Items.Add(col);
            }
            DisplayLayout.Bands.Items.Add(band);
            syncing = true;
            try
            {
                foreach (UltraGridColumn c in band.Columns.Items) SyncColumn(c);
                base.DataSource = list;
            }
            finally { syncing = false; }
            watched = list as IBindingList;
            if (watched != null) watched.ListChanged += OnListChanged;
            if (InitializeLayout != null) InitializeLayout(this, new InitializeLayoutEventArgs(DisplayLayout));
            band.SortedColumns.ApplySort();
            ApplyLayout();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // The bound table's columns were removed or rebuilt: its sort drops the old columns and finds the new ones by key.
            if (e.ListChangedType >= ListChangedType.PropertyDescriptorAdded && Band != null) { Band.SortedColumns.ApplySort(); return; }
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < watched.Count)
            {
                UltraGridRow row = FindRow(watched[e.NewIndex]);
                if (row != null) RaiseInitializeRow(row, true);
            }
        }

        // A cell's edit goes with the rows: Mono would commit it into the cleared rows, fail, and keep the gone cell current.
        private void OnTableClearing(object sender, DataTableClearEventArgs e) { if (IsCurrentCellInEditMode) CancelEdit(); }

        private static object KeyOf(object item) { DataRowView v = item as DataRowView; return v != null ? v.Row : item; }
        private UltraGridRow FindRow(object item) { UltraGridRow r; return item != null && rowCache.TryGetValue(KeyOf(item), out r) ? r : null; }

        /// <summary>The row object of a list item; a new one raises InitializeRow.</summary>
        internal UltraGridRow GetRow(object item)
        {
            UltraGridRow r = FindRow(item);
            if (r != null) return r;
            r = new UltraGridRow(this, item);
            rowCache[KeyOf(item)] = r;
            RaiseInitializeRow(r, false);
            return r;
        }

        private void RaiseInitializeRow(UltraGridRow row, bool re)
        {
            if (InitializeRow == null || !initializing.Add(row)) return;
            try { InitializeRow(this, new InitializeRowEventArgs(row, re)); }
            finally { initializing.Remove(row); }
        }

        internal int IndexOf(UltraGridRow row)
        {
            IList l = Band == null ? null : Band.List;
            if (l == null || row.ListObject == null) return -1;
            DataRow dr = row.DataRow;
            if (dr != null && l is DataView)
            {
                DataView v = (DataView)l;
                for (int i = 0; i < v.Count; i++) if (v[i].Row == dr) return i;
                return -1;
            }
            return l.IndexOf(row.ListObject);
        }

        internal UltraGridRow RowAt(int gridRowIndex)
        {
            IList l = Band == null ? null : Band.List;
            return l != null && gridRowIndex >= 0 && gridRowIndex < l.Count ? GetRow(l[gridRowIndex]) : null;
        }

        internal UltraGridColumn ColumnAt(int gridColumnIndex)
        {
            if (Band == null || gridColumnIndex < 0 || gridColumnIndex >= base.Columns.Count) return null;
            string key = base.Columns[gridColumnIndex].Name;
            return Band.Columns.Exists(key) ? Band.Columns[key] : null;
        }

        private UltraGridCell CellAt(int row, int col)
        {
            UltraGridRow r = RowAt(row);
            UltraGridColumn c = ColumnAt(col);
            return r != null && c != null ? r.Cells[c] : null;
        }

        public UltraGridRow ActiveRow
        {
            get { return CurrentCell == null ? null : RowAt(CurrentCell.RowIndex); }
            set
            {
                if (value == null) { CurrentCell = null; return; }
                int i = value.Index;
                if (i < 0 || i >= base.Rows.Count) return;
                DataGridViewCell first = base.Rows[i].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (first != null) CurrentCell = first;
            }
        }

        public UltraGridCell ActiveCell
        {
            get { return CurrentCell == null ? null : CellAt(CurrentCell.RowIndex, CurrentCell.ColumnIndex); }
            set
            {
                // No active cell ends the edit and leaves the selected rows selected (Mono's grid clears its selection with its current cell).
                if (value == null) { EndEdit(); syncing = true; try { CurrentCell = null; } finally { syncing = false; } foreach (UltraGridRow r in Selected.Rows.Items.ToList()) SelectRow(r, true); return; }
                DataGridViewCell c = value.GridCell;
                if (c != null && c.Visible) CurrentCell = c;
            }
        }

        internal void SelectRow(UltraGridRow row, bool value)
        {
            row.SetSelectedFlag(value);
            if (value && !Selected.Rows.Items.Contains(row)) Selected.Rows.Items.Add(row);
            if (!value) Selected.Rows.Items.Remove(row);
            DataGridViewRow g = row.GridRow;
            if (g != null && g.Selected != value) { syncing = true; try { g.Selected = value; } finally { syncing = false; } }
        }

        /// <summary>Selects a cell; with SelectTypeCell Single (the band's, else the layout's) it is the only one; a selected row's cells show it already.</summary>
        internal void SelectCell(UltraGridCell cell, bool value)
        {
            SelectType st = Band != null && Band.Override.SelectTypeCell != SelectType.Default ? Band.Override.SelectTypeCell : DisplayLayout.Override.SelectTypeCell;
            if (value && (st == SelectType.Single || st == SelectType.SingleAutoDrag)) foreach (UltraGridCell c in Selected.Cells.Items.ToList()) SelectCell(c, false);
            Selected.Cells.Items.Remove(cell);
            if (value) Selected.Cells.Items.Add(cell);
            DataGridViewCell g = cell.GridCell;
            if (g != null && !g.OwningRow.Selected && g.Selected != value) { syncing = true; try { g.Selected = value; } finally { syncing = false; } }
        }

        internal void ClearRowSelection()
        {
            foreach (UltraGridRow r in Selected.Rows.Items.ToList()) r.SetSelectedFlag(false);
            Selected.Rows.Items.Clear();
            syncing = true; try { ClearSelection(); } finally { syncing = false; }
        }

        public void DeleteSelectedRows() { DeleteRows(Selected.Rows.Items.ToArray(), true); }

        internal bool DeleteRows(UltraGridRow[] rows, bool displayPrompt)
        {
            if (rows.Length == 0) return false;
            BeforeRowsDeletedEventArgs e = new BeforeRowsDeletedEventArgs(rows, displayPrompt);
            if (BeforeRowsDeleted != null) BeforeRowsDeleted(this, e);
            if (e.Cancel) return false;
            if (e.DisplayPromptMsg && MessageBox.Show(this, "Delete " + rows.Length + " row(s)?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return false;
            foreach (UltraGridRow r in rows) { SelectRow(r, false); r.Remove(); }
            return true;
        }

        /// <summary>Creates or updates the DataGridView column of a model column.</summary>
        internal void SyncColumn(UltraGridColumn col)
        {
            Type want = col.Style == ColumnStyle.Button ? typeof(DataGridViewButtonColumn)
                : col.ValueList != null || col.Style == ColumnStyle.DropDownList || col.Style == ColumnStyle.DropDown || col.Style == ColumnStyle.DropDownValidate ? typeof(DataGridViewComboBoxColumn)
                : col.Style == ColumnStyle.CheckBox || (col.Style == ColumnStyle.Default && (col.DataType == typeof(bool) || col.DataType == typeof(bool?))) ? typeof(DataGridViewCheckBoxColumn)
                : typeof(Image).IsAssignableFrom(col.DataType) ? typeof(DataGridViewImageColumn)
                : typeof(DataGridViewTextBoxColumn);
            DataGridViewColumn g = base.Columns.Contains(col.Key) ? base.Columns[col.Key] : null;
            if (g == null || g.GetType() != want)
            {
                DataGridViewColumn n = (DataGridViewColumn)Activator.CreateInstance(want);
                if (n is DataGridViewTextBoxColumn) n.CellTemplate = new TextCell();
                if (n is DataGridViewComboBoxColumn) n.CellTemplate = new ComboCell();
                n.Name = col.Key;
                if (col.Field != null) n.DataPropertyName = col.Field.Name;
                n.SortMode = DataGridViewColumnSortMode.Automatic;
                int at = g != null ? g.Index : base.Columns.Count;
                if (g != null) base.Columns.Remove(g);
                base.Columns.Insert(at, n);
                g = n;
            }
            DataGridViewImageColumn image = g as DataGridViewImageColumn;
            if (image != null) image.ImageLayout = DataGridViewImageCellLayout.Zoom;
            DataGridViewComboBoxColumn combo = g as DataGridViewComboBoxColumn;
            if (combo != null)
            {
                combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                combo.DisplayMember = "Text";
                combo.ValueMember = "Value";
                Type t = Nullable.GetUnderlyingType(col.DataType) ?? col.DataType;
                var items = new List<ComboItem>();
                if (col.ValueList is ValueList)
                    foreach (ValueListItem i in ((ValueList)col.ValueList).ValueListItems) items.Add(new ComboItem(ConvertTo(i.DataValue, t), i.DisplayText));
                combo.DataSource = items;
            }
            g.HeaderText = col.Header.Caption;
            g.Visible = !col.Hidden;
            g.MinimumWidth = Math.Max(2, col.MinWidth);
            g.Width = Math.Max(g.MinimumWidth, col.StoredWidth);
            g.ReadOnly = col.CellActivation != Activation.AllowEdit;
            g.Frozen = col.Header.Fixed && g.Index == 0;
            if (col.LockedWidth) g.Resizable = DataGridViewTriState.False;
            g.DefaultCellStyle.Format = col.StoredFormat;
            if (col.StoredMultiLine == DefaultableBoolean.True) g.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            DataGridViewTextBoxColumn tb = g as DataGridViewTextBoxColumn;
            if (tb != null && col.StoredMaxLength > 0) tb.MaxInputLength = col.StoredMaxLength;
            Appearance a = col.CellAppearance;
            if (!a.BackColor.IsEmpty) g.DefaultCellStyle.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) g.DefaultCellStyle.ForeColor = a.ForeColor;
            if (a.TextHAlign != HAlign.Default) g.DefaultCellStyle.Alignment = a.TextHAlign == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter : a.TextHAlign == HAlign.Right ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
            if (!syncing) ApplyLayout();
        }

        private class ComboItem
        {
            public ComboItem(object value, string text) { Value = value; Text = text; }
            public object Value { get; private set; }
            public string Text { get; private set; }
        }

        // Mono parses an emptied cell with its bound field's converter (a date's gives 01/01/0001); a bound grid stores the source's null (DBNull) instead. Text stays text.
        private class TextCell : DataGridViewTextBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                return Equals(formattedValue, "") && Value != null && !(Value is string) ? cellStyle.DataSourceNullValue : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }

        // Mono's combo cell parses the text picked as the value itself; the cell holds the value of the item shown with that text, its own item first.
        // Mono's list, bound to the items, opens on the first item whatever the cell holds; it opens on the cell's own item.
        private class ComboCell : DataGridViewComboBoxCell
        {
            private List<ComboItem> ListItems { get { return ((DataGridViewComboBoxColumn)OwningColumn).DataSource as List<ComboItem> ?? new List<ComboItem>(); } }

            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                ((ComboBox)DataGridView.EditingControl).SelectedIndex = ListItems.FindIndex(i => Equals(i.Value, Value));
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                ComboItem picked = ListItems.Find(i => Equals(i.Text, formattedValue) && Equals(i.Value, Value)) ?? ListItems.Find(i => Equals(i.Text, formattedValue));
                return base.ParseFormattedValue(picked != null ? Convert.ToString(picked.Value) : formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }

        private static object ConvertTo(object v, Type t)
        {
            if (v == null || v == DBNull.Value || t == typeof(object) || t.IsInstanceOfType(v)) return v;
            try { return Convert.ChangeType(v, t); } catch { return v; }
        }

        /// <summary>Applies the layout's and band's overrides, the column order and the auto-fit style.</summary>
        internal void ApplyLayout()
        {
            if (syncing) return;
            UltraGridOverride o = DisplayLayout.Override, b = Band != null ? Band.Override : null;
            Func<Func<UltraGridOverride, DefaultableBoolean>, DefaultableBoolean> pick = f => b != null && f(b) != DefaultableBoolean.Default ? f(b) : f(o);
            ReadOnly = pick(x => x.AllowUpdate) == DefaultableBoolean.False;
            AllowUserToDeleteRows = pick(x => x.AllowDelete) == DefaultableBoolean.True;
            AllowAddNew add = b != null && b.AllowAddNew != AllowAddNew.Default ? b.AllowAddNew : o.AllowAddNew;
            AllowUserToAddRows = add != AllowAddNew.Default && add != AllowAddNew.No;
            RowHeadersVisible = pick(x => x.RowSelectors) != DefaultableBoolean.False;
            SelectType st = b != null && b.SelectTypeRow != SelectType.Default ? b.SelectTypeRow : o.SelectTypeRow;
            MultiSelect = st != SelectType.Single && st != SelectType.SingleAutoDrag && st != SelectType.None;
            CellClickAction cca = b != null && b.CellClickAction != CellClickAction.Default ? b.CellClickAction : o.CellClickAction;
            SelectionMode = cca == CellClickAction.CellSelect || cca == CellClickAction.EditAndSelectText ? DataGridViewSelectionMode.RowHeaderSelect : DataGridViewSelectionMode.FullRowSelect;
            if (Band == null) return;
            var ordered = Band.Columns.Items.Where(c => base.Columns.Contains(c.Key)).Select((c, i) => new { c, i })
                .OrderBy(x => x.c.Header.VisiblePosition < 0 ? x.i : x.c.Header.VisiblePosition).ThenBy(x => x.i).Select(x => base.Columns[x.c.Key]).ToList();
            for (int i = 0; i < ordered.Count; i++) if (ordered[i].DisplayIndex != i) ordered[i].DisplayIndex = i;
            AutoSizeColumnsMode = DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            DataGridViewColumn last = base.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            foreach (DataGridViewColumn c in base.Columns) if (c.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill && DisplayLayout.AutoFitStyle != AutoFitStyle.ResizeAllColumns) c.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            if (last != null && DisplayLayout.AutoFitStyle == AutoFitStyle.ExtendLastColumn) last.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            UltraGridColumn c = ColumnAt(e.Column.Index);
            if (c != null && !syncing) { c.StoredWidth = e.Column.Width; c.RaiseWidthChanged(); }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            UltraGridRow r = RowAt(e.RowIndex);
            UltraGridColumn col = ColumnAt(e.ColumnIndex);
            if (r == null || col == null) return;
            if (col.Field == null && !(e.Value is bool)) { object v; if (r.Unbound.TryGetValue(col.Key, out v)) { e.Value = v is Image || v == null ? v : v.ToString(); e.FormattingApplied = true; } }
            // A value list's item or a date shows as the cell's Text (Mono's combo cell shows the value itself).
            else if (col.Field != null && e.Value != null && e.Value != DBNull.Value && (col.ValueList != null || e.Value is DateTime || col.Style == ColumnStyle.DropDownCalendar || col.Style == ColumnStyle.Date)) { e.Value = r.Cells[col].Text; e.FormattingApplied = true; }
            Appearance a = r.Cells[col].HasAppearance ? r.Cells[col].Appearance : r.HasAppearance ? r.Appearance : null;
            if (a != null)
            {
                if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
                if (!a.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.ForeColor;
                Font f = a.ApplyFont(e.CellStyle.Font ?? Font);
                if (f != null) e.CellStyle.Font = f;
            }
            if (r.Cells[col].Activation == Activation.Disabled) e.CellStyle.ForeColor = SystemColors.GrayText;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            UltraGridRow r = e.RowIndex >= 0 ? RowAt(e.RowIndex) : null;
            UltraGridColumn col = e.ColumnIndex >= 0 ? ColumnAt(e.ColumnIndex) : null;
            if (r == null || col == null || e.Handled) return;
            Image img = Appearance.ImageOf(r.Cells[col].HasAppearance ? r.Cells[col].Appearance.Image : null) ?? Appearance.ImageOf(col.CellAppearance.Image);
            if (img == null) return;
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            int x = col.CellAppearance.ImageHAlign == HAlign.Center ? e.CellBounds.X + (e.CellBounds.Width - img.Width) / 2 : e.CellBounds.X + 2;
            e.Graphics.DrawImage(img, x, e.CellBounds.Y + (e.CellBounds.Height - img.Height) / 2, img.Width, img.Height);
            e.Handled = true;
        }

        protected override void OnCellToolTipTextNeeded(DataGridViewCellToolTipTextNeededEventArgs e)
        {
            base.OnCellToolTipTextNeeded(e);
            UltraGridCell c = e.RowIndex >= 0 ? CellAt(e.RowIndex, e.ColumnIndex) : null;
            if (c != null && !string.IsNullOrEmpty(c.ToolTipText)) e.ToolTipText = c.ToolTipText;
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            UltraGridCell c = CellAt(e.RowIndex, e.ColumnIndex);
            if (c != null && c.Activation != Activation.AllowEdit) { e.Cancel = true; return; }
            if (BeforeEnterEditMode != null) { CancelEventArgs ce = new CancelEventArgs(); BeforeEnterEditMode(this, ce); e.Cancel = ce.Cancel; }
        }

        // Mono's grid passes an edited value on through CellValidating, already parsed, before it reaches the row; a cancelled update keeps the cell's value.
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            UltraGridCell c = IsCurrentCellInEditMode ? CellAt(e.RowIndex, e.ColumnIndex) : null;
            unchanged = c != null && Equals(e.FormattedValue, c.Value);
            if (c == null || unchanged) return;
            if (!RaiseBeforeCellUpdate(c, e.FormattedValue)) { e.Cancel = true; CancelEdit(); }
        }

        /// <summary>Raises BeforeCellUpdate for the cell's new value; false when it is cancelled.</summary>
        internal bool RaiseBeforeCellUpdate(UltraGridCell c, object newValue)
        {
            BeforeCellUpdateEventArgs be = new BeforeCellUpdateEventArgs(c, newValue);
            if (BeforeCellUpdate != null) BeforeCellUpdate(this, be);
            return !be.Cancel;
        }

        internal void RaiseAfterCellUpdate(UltraGridCell c) { if (AfterCellUpdate != null) AfterCellUpdate(this, new CellEventArgs(c)); }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            UltraGridCell c = e.RowIndex >= 0 ? CellAt(e.RowIndex, e.ColumnIndex) : null;
            // Mono's grid reports an edit committed with the cell's own value as a change: no update for it.
            bool same = unchanged && IsCurrentCellInEditMode;
            unchanged = false;
            if (c == null || same) return;
            if (c.Column.Field == null) c.Row.Unbound[c.Column.Key] = base.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            RaiseAfterCellUpdate(c);
        }

        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            base.OnCurrentCellDirtyStateChanged(e);
            if (!IsCurrentCellDirty || CurrentCell == null) return;
            UltraGridCell c = CellAt(CurrentCell.RowIndex, CurrentCell.ColumnIndex);
            if (c != null && CellChange != null) CellChange(this, new CellEventArgs(c));
            if (CurrentCell is DataGridViewComboBoxCell && c != null && CellListSelect != null) CellListSelect(this, new CellEventArgs(c));
            if (CurrentCell is DataGridViewCheckBoxCell || CurrentCell is DataGridViewComboBoxCell) CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        // Mono toggles a check box after the click events and reports no pending change: the click is committed as it lands.
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (CurrentCell is DataGridViewCheckBoxCell && IsCurrentCellInEditMode) EndEdit();
        }

        // A cell's click is reported once the click is done, as the grid's comes after its editor's: Mono's CellClick comes before a check box toggles.
        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseUp(e);
            UltraGridCell c = e.Button == MouseButtons.Left && e.RowIndex >= 0 ? CellAt(e.RowIndex, e.ColumnIndex) : null;
            if (c == null) return;
            if (ClickCell != null) ClickCell(this, new ClickCellEventArgs(c));
            if (ClickCellButton != null && (c.Column.Style == ColumnStyle.Button || c.Column.Style == ColumnStyle.EditButton)) ClickCellButton(this, new CellEventArgs(c));
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            UltraGridRow r = e.RowIndex >= 0 ? RowAt(e.RowIndex) : null;
            if (r != null && DoubleClickRow != null) DoubleClickRow(this, new DoubleClickRowEventArgs(r));
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (ActiveCell != null && AfterCellActivate != null) AfterCellActivate(this, EventArgs.Empty);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (syncing) return;
            foreach (UltraGridRow r in Selected.Rows.Items) r.SetSelectedFlag(false);
            Selected.Rows.Items.Clear();
            foreach (DataGridViewRow g in SelectedRows.Cast<DataGridViewRow>().OrderBy(x => x.Index))
            {
                UltraGridRow r = RowAt(g.Index);
                if (r != null) { r.SetSelectedFlag(true); Selected.Rows.Items.Add(r); }
            }
            if (AfterSelectChange != null) AfterSelectChange(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }

        protected override void OnUserDeletingRow(DataGridViewRowCancelEventArgs e)
        {
            base.OnUserDeletingRow(e);
            UltraGridRow r = RowAt(e.Row.Index);
            if (r == null || BeforeRowsDeleted == null) return;
            BeforeRowsDeletedEventArgs be = new BeforeRowsDeletedEventArgs(new[] { r }, false);
            BeforeRowsDeleted(this, be);
            e.Cancel = be.Cancel;
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            CellDataErrorEventArgs ce = new CellDataErrorEventArgs();
            if (CellDataError != null) CellDataError(this, ce);
            e.ThrowException = false;
            if (ce.RestoreOriginalValue) e.Cancel = false;
            base.OnDataError(false, e);
        }
    }
}
namespace Infragistics.Win.UltraWinGrid { public static class Resources { public static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer(); } }
