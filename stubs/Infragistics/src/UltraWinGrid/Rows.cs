// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: rows and cells over the bound list's items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Infragistics.Win;
using WinForms = System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>A row of the grid: one item of the bound list (a DataRowView's DataRow, or a list object).</summary>
    public class UltraGridRow
    {
        internal readonly UltraGrid Grid;
        internal readonly object ListObject;
        internal readonly Dictionary<UltraGridColumn, UltraGridCell> CellMap = new Dictionary<UltraGridColumn, UltraGridCell>();
        internal readonly Dictionary<string, object> Unbound = new Dictionary<string, object>();
        private Appearance appearance;
        private bool selected;
        internal UltraGridRow(UltraGrid grid, object listObject) { Grid = grid; ListObject = listObject; Cells = new CellsCollection(this); }
        public CellsCollection Cells { get; private set; }
        public UltraGridBand Band { get { return Grid == null ? null : Grid.Band; } }
        public int Index { get { return Grid == null ? -1 : Grid.IndexOf(this); } }
        public bool Selected
        {
            get { return selected; }
            set { if (Grid != null) Grid.SelectRow(this, value); else selected = value; }
        }
        internal void SetSelectedFlag(bool value) { selected = value; }
        public virtual bool IsDataRow { get { return ListObject != null; } }
        public virtual bool IsGroupByRow { get { return false; } }
        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; Invalidate(); } }
        internal bool HasAppearance { get { return appearance != null; } }
        public bool Expanded { get; set; }
        public bool Activated { get { return Grid != null && Grid.ActiveRow == this; } set { if (value && Grid != null) Grid.ActiveRow = this; } }
        public UltraGridRow ParentRow { get { return null; } }
        public ChildBandsCollection ChildBands { get; } = new ChildBandsCollection();
        public bool Hidden { get; set; }
        public int Height
        {
            get { WinForms.DataGridViewRow r = GridRow; return r != null ? r.Height : 20; }
            set { WinForms.DataGridViewRow r = GridRow; if (r != null) r.Height = value; }
        }
        public UltraGridCell this[int index] { get { return Cells[index]; } }
        public void ExpandAll() { Expanded = true; }
        public void CollapseAll() { Expanded = false; }

        internal DataRow DataRow { get { DataRowView v = ListObject as DataRowView; return v != null ? v.Row : ListObject as DataRow; } }
        internal WinForms.DataGridViewRow GridRow
        {
            get { int i = Index; return Grid != null && i >= 0 && i < Grid.BaseRows.Count ? Grid.BaseRows[i] : null; }
        }
        internal void Invalidate() { WinForms.DataGridViewRow r = GridRow; if (r != null && Grid.IsHandleCreated) Grid.InvalidateRow(r.Index); }

        /// <summary>Commits the row's pending edits to the data source.</summary>
        public bool Update()
        {
            if (Grid != null && Grid.CurrentRow != null && Grid.CurrentRow == GridRow && Grid.IsCurrentCellInEditMode) Grid.EndEdit();
            IEditableObject e = ListObject as IEditableObject;
            if (e != null) e.EndEdit();
            return true;
        }

        public bool Delete() { return Delete(true); }
        public bool Delete(bool displayPrompt)
        {
            return Grid != null && Grid.DeleteRows(new[] { this }, displayPrompt);
        }
        internal void Remove()
        {
            DataRow dr = DataRow;
            if (dr != null) { if (dr.RowState != DataRowState.Deleted && dr.RowState != DataRowState.Detached) dr.Delete(); }
            else if (Grid != null && Grid.Band != null && Grid.Band.List != null) Grid.Band.List.Remove(ListObject);
        }
    }

    public class UltraGridGroupByRow : UltraGridRow
    {
        internal UltraGridGroupByRow(UltraGrid grid) : base(grid, null) { }
        public override bool IsGroupByRow { get { return true; } }
    }

    public class UltraGridChildBand
    {
        public RowsCollection Rows { get; } = new RowsCollection(null);
    }

    public class ChildBandsCollection : IEnumerable
    {
        private readonly List<UltraGridChildBand> items = new List<UltraGridChildBand>();
        public int Count { get { return items.Count; } }
        public UltraGridChildBand this[int index] { get { return items[index]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class CellsCollection : IEnumerable
    {
        private readonly UltraGridRow row;
        internal CellsCollection(UltraGridRow row) { this.row = row; }
        private ColumnsCollection Columns { get { return row.Band != null ? row.Band.Columns : new UltraGridBand("", -1).Columns; } }
        public int Count { get { return Columns.Count; } }
        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell c;
                if (!row.CellMap.TryGetValue(column, out c)) row.CellMap[column] = c = new UltraGridCell(row, column);
                return c;
            }
        }
        public UltraGridCell this[string key] { get { return this[Columns[key]]; } }
        public UltraGridCell this[int index] { get { return this[Columns[index]]; } }
        public UltraGridCell this[object key] { get { return key is UltraGridColumn ? this[(UltraGridColumn)key] : key is int ? this[(int)key] : this[Convert.ToString(key)]; } }
        public bool Exists(string key) { return Columns.Exists(key); }
        public IEnumerator GetEnumerator() { return Columns.Items.Select(c => this[c]).ToList().GetEnumerator(); }
    }

    public class UltraGridCell
    {
        private Appearance appearance;
        private Activation? activation;
        private string toolTip;
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }
        public UltraGridRow Row { get; private set; }
        public UltraGridColumn Column { get; private set; }
        public UltraGridBand Band { get { return Column.Band; } }
        public object Tag { get; set; }
        public ColumnStyle Style { get; set; }
        public WinForms.Control EditorControl { get; set; }
        public Appearance ButtonAppearance { get; set; } = new Appearance();
        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; Row.Invalidate(); } }
        internal bool HasAppearance { get { return appearance != null; } }
        public Activation Activation { get { return activation ?? Column.CellActivation; } set { activation = value; } }
        public string ToolTipText { get { return toolTip; } set { toolTip = value; } }

        public object Value
        {
            get
            {
                DataRow dr = Row.DataRow;
                if (dr != null)
                {
                    if (!dr.Table.Columns.Contains(Column.Key) || dr.RowState == DataRowState.Deleted) return UnboundValue;
                    return dr.RowState == DataRowState.Detached && !dr.HasVersion(DataRowVersion.Proposed) && !dr.HasVersion(DataRowVersion.Default) ? DBNull.Value : dr[Column.Key];
                }
                if (Column.Field != null && Row.ListObject != null) return Column.Field.GetValue(Row.ListObject);
                return UnboundValue;
            }
            set
            {
                // A value set from code replaces what the cell's editor holds, which ending the edit would write back.
                if (Row.Grid != null && Row.Grid.IsCurrentCellInEditMode && IsActiveCell) Row.Grid.CancelEdit();
                // A change raises BeforeCellUpdate (a cancel keeps the value) and AfterCellUpdate, as an edit does.
                bool raise = Row.Grid != null && !Equals(value, Value);
                if (raise && !Row.Grid.RaiseBeforeCellUpdate(this, value)) return;
                DataRow dr = Row.DataRow;
                if (dr != null && dr.Table.Columns.Contains(Column.Key)) dr[Column.Key] = value ?? DBNull.Value;
                else if (dr == null && Column.Field != null && Row.ListObject != null && !Column.Field.IsReadOnly) Column.Field.SetValue(Row.ListObject, value);
                else { Row.Unbound[Column.Key] = value; Row.Invalidate(); }
                if (raise) Row.Grid.RaiseAfterCellUpdate(this);
            }
        }
        private object UnboundValue { get { object v; return Row.Unbound.TryGetValue(Column.Key, out v) ? v : null; } }

        public object OriginalValue
        {
            get
            {
                DataRow dr = Row.DataRow;
                if (dr != null && dr.Table.Columns.Contains(Column.Key) && dr.HasVersion(DataRowVersion.Original)) return dr[Column.Key, DataRowVersion.Original];
                return Value;
            }
        }

        /// <summary>The text shown: the value list's display text, a date cell's date alone (a date, or a date column's text) without a Format, or the value formatted with the column's Format.</summary>
        public string Text
        {
            get
            {
                object v = Value;
                if (v == null || v == DBNull.Value) return "";
                if (Column.ValueList != null) { string t = Column.ValueList.GetText(v); if (t != null) return t; }
                DateTime d;
                if (string.IsNullOrEmpty(Column.Format) && (v is DateTime || (Column.Style == ColumnStyle.DropDownCalendar || Column.Style == ColumnStyle.Date) && DateTime.TryParse(v.ToString(), out d))) return Convert.ToDateTime(v).ToShortDateString();
                IFormattable f = v as IFormattable;
                return f != null && !string.IsNullOrEmpty(Column.Format) ? f.ToString(Column.Format, Column.FormatInfo) : v.ToString();
            }
        }

        internal WinForms.DataGridViewCell GridCell
        {
            get { WinForms.DataGridViewRow r = Row.GridRow; WinForms.DataGridViewColumn c = Column.GridColumn; return r != null && c != null ? r.Cells[c.Index] : null; }
        }
        public bool IsActiveCell { get { return Row.Grid != null && Row.Grid.ActiveCell == this; } }
        public bool Activated { get { return IsActiveCell; } }
        public bool Selected
        {
            get { return Row.Grid != null && Row.Grid.Selected.Cells.Items.Contains(this); }
            set { if (Row.Grid != null) Row.Grid.SelectCell(this, value); }
        }
        public void Activate() { if (Row.Grid != null) Row.Grid.ActiveCell = this; }
        public void SelectAll()
        {
            WinForms.TextBox t = Row.Grid == null ? null : Row.Grid.EditingControl as WinForms.TextBox;
            if (t != null) t.SelectAll();
        }
        public bool DroppedDown
        {
            get { WinForms.ComboBox c = Row.Grid == null ? null : Row.Grid.EditingControl as WinForms.ComboBox; return c != null && c.DroppedDown; }
            set
            {
                if (Row.Grid == null) return;
                Activate();
                if (value) Row.Grid.BeginEdit(true);
                WinForms.ComboBox c = Row.Grid.EditingControl as WinForms.ComboBox;
                if (c != null) c.DroppedDown = value;
            }
        }
    }

    /// <summary>The rows of the grid, in the bound list's order (sorting included).</summary>
    public class RowsCollection : IEnumerable
    {
        private readonly UltraGrid grid;
        internal RowsCollection(UltraGrid grid) { this.grid = grid; }
        private IList List { get { return grid == null || grid.Band == null ? null : grid.Band.List; } }
        public int Count { get { return List == null ? 0 : List.Count; } }
        public UltraGridRow this[int index] { get { return grid.GetRow(List[index]); } }
        public UltraGridRow this[object index] { get { return this[Convert.ToInt32(index)]; } }
        public int FilteredInRowCount { get { return Count; } }
        private UltraGridRow filterRow;
        public UltraGridRow FilterRow { get { return filterRow ?? (filterRow = new UltraGridRow(grid, null)); } }
        public void ExpandAll(bool recursive) { foreach (UltraGridRow r in this) r.Expanded = true; }
        public void CollapseAll(bool recursive) { foreach (UltraGridRow r in this) r.Expanded = false; }
        public UltraGridRow[] GetFilteredInNonGroupByRows() { return this.Cast<UltraGridRow>().ToArray(); }
        public IEnumerable GetRowEnumerator(GridRowType type, UltraGridBand lowestBand, UltraGridBand highestBand)
        {
            return type == GridRowType.DataRow ? (IEnumerable)this.Cast<UltraGridRow>().ToArray() : new UltraGridRow[0];
        }
        public IEnumerator GetEnumerator()
        {
            IList l = List;
            if (l == null) yield break;
            foreach (object o in l.Cast<object>().ToArray()) yield return grid.GetRow(o);
        }
    }

    public class Selected
    {
        internal Selected(UltraGrid grid) { Rows = new SelectedRowsCollection(grid); Cells = new SelectedCellsCollection(); }
        public SelectedRowsCollection Rows { get; private set; }
        public SelectedCellsCollection Cells { get; private set; }
    }

    public class SelectedRowsCollection : IEnumerable
    {
        private readonly UltraGrid grid;
        internal readonly List<UltraGridRow> Items = new List<UltraGridRow>();
        internal SelectedRowsCollection(UltraGrid grid) { this.grid = grid; }
        public int Count { get { return Items.Count; } }
        public UltraGridRow this[int index] { get { return Items[index]; } }
        public void Add(UltraGridRow row) { row.Selected = true; }
        public void Clear() { grid.ClearRowSelection(); }
        public IEnumerator GetEnumerator() { return Items.ToList().GetEnumerator(); }
    }

    /// <summary>The cells selected as cells: a selected row's cells are not counted.</summary>
    public class SelectedCellsCollection : IEnumerable
    {
        internal readonly List<UltraGridCell> Items = new List<UltraGridCell>();
        public int Count { get { return Items.Count; } }
        public UltraGridCell this[int index] { get { return Items[index]; } }
        public IEnumerator GetEnumerator() { return Items.ToList().GetEnumerator(); }
    }
}
