// Stand-in for the ILOG Gantt chart control (commercial library, not available): a table of activities on the
// left and a sheet on the right that draws each activity as bars on a time scale. Dragging a bar raises
// BeforeEditActivity with the new dates, then applies them. Written from the project's Gantt forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ILOG.Views.Gantt.Data;

namespace ILOG.Views.Gantt.Windows.Forms
{
    /// <summary>A chart that shows a Gantt model's activities as a hierarchy.</summary>
    public class HierarchyChart : UserControl, ISupportInitialize
    {
        private SimpleGanttModel _model;

        public SimpleGanttModel GanttModel
        {
            get { return _model; }
            set
            {
                if (_model != null) _model.Changed -= ModelChanged;
                _model = value;
                if (_model != null) _model.Changed += ModelChanged;
                OnModelChanged();
            }
        }

        private void ModelChanged(object sender, EventArgs e) { OnModelChanged(); }
        protected virtual void OnModelChanged() { }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GanttChart : HierarchyChart
    {
        internal const int RowHeight = 20, HeaderHeight = 24;
        private readonly GanttTable _table;
        private readonly GanttSheet _sheet;
        private readonly List<IActivity> _rows = new List<IActivity>();
        private readonly List<int> _levels = new List<int>();
        private readonly HashSet<IActivity> _collapsed = new HashSet<IActivity>();
        private readonly ToolTip _toolTip = new ToolTip();
        private DateTime _firstVisibleTime = DateTime.Today;
        private TimeSpan _visibleDuration = TimeSpan.FromDays(14);
        private int _firstRow, _selectedRow = -1;

        public GanttChart()
        {
            TableColumns = new TableColumnCollection(OnModelChanged);
            DateIndicators = new DateIndicatorCollection();
            TimeGrids = new TimeGridCollection();
            ActivityBarStyles = new ActivityBarStyleCollection();
            // The default styles, by name and in this order: the project's forms reach them as
            // ["Activity"], ["Progress"], ["Summary"], [3] and [0]/[2].
            ActivityBarStyle activity = new ActivityBarStyle { Name = "Activity", StyleFor = "Normal" };
            activity.RightText.Value = "Reservations";
            ActivityBarStyle progress = new ActivityBarStyle { Name = "Progress", StyleFor = "Normal", ToProperty = "WorkComplete", CanEditFromProperty = false };
            progress.Bar.Color = Color.ForestGreen; progress.Bar.TopMargin = progress.Bar.BottomMargin = 0.35f;
            ActivityBarStyle summary = new ActivityBarStyle { Name = "Summary", StyleFor = "IsSummary" };
            summary.Bar.Color = Color.SlateGray;
            summary.RightText.Value = "Reservations";
            summary.StartSymbol.Shape = summary.EndSymbol.Shape = BarSymbolShape.Pentagon90;
            ActivityBarStyle progressSummary = new ActivityBarStyle { Name = "ProgressSummary", StyleFor = "IsSummary", ToProperty = "WorkComplete", CanEditFromProperty = false };
            progressSummary.Bar.Color = Color.ForestGreen; progressSummary.Bar.TopMargin = progressSummary.Bar.BottomMargin = 0.35f;
            ActivityBarStyle milestone = new ActivityBarStyle { Name = "Milestone", StyleFor = "Milestone", ToProperty = "StartTime" };
            milestone.Bar.TopMargin = 1f;
            milestone.StartSymbol.Shape = BarSymbolShape.DiamondFull;
            milestone.RightText.Value = "{StartTime:m}";
            ActivityBarStyles.AddRange(new ActivityBarStyle[] { activity, progress, summary, progressSummary, milestone });
            CanEditActivities = true;
            ConstraintsColor = Color.Black;

            _sheet = new GanttSheet(this) { Dock = DockStyle.Fill };
            Splitter splitter = new Splitter { Dock = DockStyle.Left, Width = 4 };
            _table = new GanttTable(this) { Dock = DockStyle.Left, Width = 260 };
            Controls.Add(_sheet);
            Controls.Add(splitter);
            Controls.Add(_table);
        }

        public TableColumnCollection TableColumns { get; private set; }
        public ActivityBarStyleCollection ActivityBarStyles { get; private set; }
        public DateIndicatorCollection DateIndicators { get; private set; }
        public TimeGridCollection TimeGrids { get; private set; }
        public GanttSheet GanttSheet { get { return _sheet; } }
        /// <summary>Tooltip expression for bars whose style has none.</summary>
        public string ActivityToolTip { get; set; }
        public bool CanEditActivities { get; set; }
        public bool CanCreateConstraint { get; set; }
        public bool CanMoveTableColumns { get; set; }
        public Color ConstraintsColor { get; set; }
        public Color BackgroundColor { get { return _sheet.BackColor; } set { _sheet.BackColor = value; } }
        public int SplitterPosition { get { return _table.Width; } set { _table.Width = value; } }
        public DateTime FirstVisibleTime { get { return _firstVisibleTime; } set { _firstVisibleTime = value; _sheet.Invalidate(); } }

        public TimeSpan VisibleDuration
        {
            get { return _visibleDuration; }
            set { if (value.Ticks > 0) { _visibleDuration = value; _sheet.Invalidate(); } }
        }

        public int RowCount { get { return _rows.Count; } }

        public event BeforeEditActivityEventHandler BeforeEditActivity;
        public event EventHandler GanttSheetMouseHover;

        public IActivity GetActivityAt(int row) { return row >= 0 && row < _rows.Count ? _rows[row] : null; }

        public void SetSelected(int row, bool selected)
        {
            if (selected) _selectedRow = row;
            else if (_selectedRow == row) _selectedRow = -1;
            if (selected && (row < _firstRow || row >= _firstRow + VisibleRows)) _firstRow = Math.Max(0, row);
            RefreshViews();
        }

        public void ExpandAll() { _collapsed.Clear(); OnModelChanged(); }

        public void ZoomIn() { Zoom(0.5); }
        public void ZoomOut() { Zoom(2); }

        /// <summary>Shows the whole span of the model's activities.</summary>
        public void ZoomToFit(bool animate)
        {
            DateTime start, end;
            if (!GetModelSpan(out start, out end)) return;
            TimeSpan margin = TimeSpan.FromTicks(Math.Max((end - start).Ticks / 20, TimeSpan.FromHours(12).Ticks));
            _firstVisibleTime = start - margin;
            VisibleDuration = (end - start) + margin + margin;
        }

        private void Zoom(double factor)
        {
            DateTime center = _firstVisibleTime + TimeSpan.FromTicks(_visibleDuration.Ticks / 2);
            TimeSpan d = TimeSpan.FromTicks(Math.Max(TimeSpan.FromHours(1).Ticks, (long)(_visibleDuration.Ticks * factor)));
            _firstVisibleTime = center - TimeSpan.FromTicks(d.Ticks / 2);
            VisibleDuration = d;
        }

        internal bool GetModelSpan(out DateTime start, out DateTime end)
        {
            start = DateTime.MaxValue; end = DateTime.MinValue;
            foreach (IActivity a in _rows)
            {
                if (a.StartTime < start) start = a.StartTime;
                if (a.EndTime > end) end = a.EndTime;
            }
            return _rows.Count > 0;
        }

        protected override void OnModelChanged()
        {
            _rows.Clear(); _levels.Clear();
            if (GanttModel != null) AddRows(null, 0);
            foreach (TableColumn c in TableColumns)
                c.PropertyDescriptor = GanttModel == null || c.MappingName == null ? null : TypeDescriptor.GetProperties(typeof(BaseActivity))[c.MappingName];
            if (_selectedRow >= _rows.Count) _selectedRow = -1;
            if (_firstRow >= _rows.Count) _firstRow = 0;
            RefreshViews();
        }

        private void AddRows(IActivity parent, int level)
        {
            foreach (IActivity a in GanttModel.GetChildren(parent))
            {
                _rows.Add(a); _levels.Add(level);
                if (!_collapsed.Contains(a)) AddRows(a, level + 1);
            }
        }

        private void RefreshViews() { if (_table != null) { _table.Invalidate(); _sheet.Invalidate(); } }

        internal int FirstRow { get { return _firstRow; } }
        internal int SelectedRow { get { return _selectedRow; } }
        internal int VisibleRows { get { return Math.Max(1, (_sheet.Height - HeaderHeight) / RowHeight); } }
        internal int RowAt(int y) { int r = y < HeaderHeight ? -1 : (y - HeaderHeight) / RowHeight + _firstRow; return r < _rows.Count ? r : -1; }

        internal void Scroll(int rows)
        {
            _firstRow = Math.Max(0, Math.Min(_rows.Count - 1, _firstRow + rows));
            RefreshViews();
        }

        internal void ToggleRow(int row)
        {
            IActivity a = _rows[row];
            if (!_collapsed.Remove(a)) _collapsed.Add(a);
            OnModelChanged();
        }

        internal void ShowToolTip(Control control, string text)
        {
            if (text != (string)control.Tag) { control.Tag = text; _toolTip.SetToolTip(control, text); }
        }

        internal bool RaiseBeforeEditActivity(BeforeEditActivityEventArgs e)
        {
            if (BeforeEditActivity != null) BeforeEditActivity(this, e);
            return !e.Cancel;
        }

        internal void RaiseSheetMouseHover(EventArgs e) { if (GanttSheetMouseHover != null) GanttSheetMouseHover(this, e); }

        // ---- drawing, shared by the controls and the print document ----

        internal void PaintTable(Graphics g, Rectangle bounds, int firstRow, int rowCount)
        {
            using (Font bold = new Font(Font, FontStyle.Bold))
            using (Pen grid = new Pen(Color.LightGray))
            {
                StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
                g.FillRectangle(SystemBrushes.Control, bounds.X, bounds.Y, bounds.Width, HeaderHeight);
                int x = bounds.X;
                bool treeDone = false;
                foreach (TableColumn c in TableColumns)
                {
                    if (c.Width <= 0) continue;
                    g.DrawString(c.HeaderText ?? "", bold, Brushes.Black, new RectangleF(x + 2, bounds.Y, c.Width - 4, HeaderHeight), sf);
                    bool tree = c is TreeColumn && !treeDone;
                    treeDone |= c is TreeColumn;
                    for (int r = firstRow, y = bounds.Y + HeaderHeight; r < _rows.Count && r < firstRow + rowCount; r++, y += RowHeight)
                    {
                        if (r == _selectedRow && x == bounds.X) g.FillRectangle(SystemBrushes.Highlight, bounds.X, y, bounds.Width, RowHeight);
                        Brush brush = r == _selectedRow ? SystemBrushes.HighlightText : Brushes.Black;
                        int indent = 0;
                        if (tree)
                        {
                            indent = _levels[r] * 12 + 12;
                            if (GanttModel.GetChildren(_rows[r]).Count > 0)
                                g.DrawString(_collapsed.Contains(_rows[r]) ? "+" : "-", Font, brush, x + indent - 11, y + 3);
                        }
                        g.DrawString(c.GetText(_rows[r]), Font, brush, new RectangleF(x + 2 + indent, y, c.Width - 4 - indent, RowHeight), sf);
                        g.DrawLine(grid, bounds.X, y + RowHeight - 1, bounds.Right, y + RowHeight - 1);
                    }
                    x += c.Width;
                    g.DrawLine(grid, x - 1, bounds.Y, x - 1, bounds.Bottom);
                }
            }
        }

        internal int ColumnAt(int x, out TableColumn column)
        {
            int left = 0;
            foreach (TableColumn c in TableColumns)
            {
                if (c.Width <= 0) continue;
                if (x < left + c.Width) { column = c; return left; }
                left += c.Width;
            }
            column = null;
            return -1;
        }

        internal int TimeToX(DateTime t, Rectangle bounds, DateTime first, TimeSpan visible)
        {
            double x = (double)(t - first).Ticks / visible.Ticks * bounds.Width;
            return bounds.X + (int)Math.Max(-100000, Math.Min(100000, x));
        }

        internal Rectangle GetBarBounds(ActivityBarStyle style, IActivity activity, int y, Rectangle bounds, DateTime first, TimeSpan visible)
        {
            int x1 = TimeToX(activity.StartTime, bounds, first, visible), x2 = TimeToX(style.GetEnd(activity), bounds, first, visible);
            int top = y + (int)(RowHeight * style.Bar.TopMargin), bottom = y + RowHeight - (int)(RowHeight * style.Bar.BottomMargin);
            return new Rectangle(x1, top, Math.Max(0, x2 - x1), Math.Max(0, bottom - top));
        }

        /// <summary>The time scale's step: the smallest whose ticks are at least 60 pixels apart.</summary>
        internal static TimeSpan ScaleStep(int width, TimeSpan visible)
        {
            TimeSpan[] steps = { TimeSpan.FromHours(1), TimeSpan.FromHours(6), TimeSpan.FromDays(1), TimeSpan.FromDays(7), TimeSpan.FromDays(30), TimeSpan.FromDays(365) };
            foreach (TimeSpan s in steps)
                if ((double)s.Ticks / visible.Ticks * width >= 60) return s;
            return steps[steps.Length - 1];
        }

        internal void PaintSheet(Graphics g, Rectangle bounds, int firstRow, int rowCount, DateTime first, TimeSpan visible)
        {
            using (Pen grid = new Pen(Color.Gainsboro))
            {
                g.FillRectangle(SystemBrushes.Control, bounds.X, bounds.Y, bounds.Width, HeaderHeight);
                TimeSpan step = ScaleStep(bounds.Width, visible);
                string format = step < TimeSpan.FromDays(1) ? "g" : step < TimeSpan.FromDays(30) ? "d" : step < TimeSpan.FromDays(365) ? "MMM yyyy" : "yyyy";
                DateTime tick = step < TimeSpan.FromDays(1) ? first.Date.AddHours(first.Hour) : step < TimeSpan.FromDays(30) ? first.Date : new DateTime(first.Year, step < TimeSpan.FromDays(365) ? first.Month : 1, 1);
                for (; tick < first + visible; tick = step == TimeSpan.FromDays(30) ? tick.AddMonths(1) : step == TimeSpan.FromDays(365) ? tick.AddYears(1) : tick + step)
                {
                    int x = TimeToX(tick, bounds, first, visible);
                    if (x < bounds.X) continue;
                    g.DrawLine(grid, x, bounds.Y, x, bounds.Bottom);
                    g.DrawString(tick.ToString(format), Font, Brushes.Black, x + 2, bounds.Y + 5);
                }
                foreach (TimeSpan gridStep in TimeGrids)
                    if (gridStep.Ticks > 0 && (double)gridStep.Ticks / visible.Ticks * bounds.Width >= 4)
                        for (DateTime t = first.Date; t < first + visible; t += gridStep)
                            g.DrawLine(grid, TimeToX(t, bounds, first, visible), bounds.Y + HeaderHeight, TimeToX(t, bounds, first, visible), bounds.Bottom);

                for (int r = firstRow, y = bounds.Y + HeaderHeight; r < _rows.Count && r < firstRow + rowCount; r++, y += RowHeight)
                {
                    if (r == _selectedRow) using (Brush b = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight))) g.FillRectangle(b, bounds.X, y, bounds.Width, RowHeight);
                    g.DrawLine(grid, bounds.X, y + RowHeight - 1, bounds.Right, y + RowHeight - 1);
                    IActivity a = _rows[r];
                    foreach (ActivityBarStyle style in ActivityBarStyles)
                    {
                        if (!style.AppliesTo(a)) continue;
                        Rectangle bar = GetBarBounds(style, a, y, bounds, first, visible);
                        if (bar.Width > 0 && bar.Height > 0)
                            using (Brush b = new SolidBrush(style.Bar.Color)) g.FillRectangle(b, bar);
                        PaintSymbol(g, style.StartSymbol, bar.Left, y);
                        PaintSymbol(g, style.EndSymbol, bar.Right, y);
                        string text = Expression.Evaluate(style.RightText.Value, a);
                        if (text.Length > 0) g.DrawString(text, Font, Brushes.Black, bar.Right + 6, y + 3);
                    }
                }

                foreach (CurrentDateIndicator indicator in DateIndicators)
                {
                    int x = TimeToX(indicator.Date, bounds, first, visible);
                    if (x >= bounds.X && x <= bounds.Right)
                        using (Pen p = new Pen(indicator.Color) { DashStyle = indicator.DashStyle }) g.DrawLine(p, x, bounds.Y + HeaderHeight, x, bounds.Bottom);
                }
            }
        }

        private static void PaintSymbol(Graphics g, SymbolStyle symbol, int x, int y)
        {
            Point[] shape;
            int h = RowHeight / 2, m = y + RowHeight / 2;
            if (symbol.Shape == BarSymbolShape.DiamondFull)
                shape = new Point[] { new Point(x, m - h + 2), new Point(x + h - 2, m), new Point(x, m + h - 2), new Point(x - h + 2, m) };
            else if (symbol.Shape == BarSymbolShape.Pentagon90)
                shape = new Point[] { new Point(x - 5, y + 3), new Point(x + 5, y + 3), new Point(x + 5, m), new Point(x, m + 6), new Point(x - 5, m) };
            else return;
            using (Brush b = new SolidBrush(symbol.Color)) g.FillPolygon(b, shape);
        }

        /// <summary>The table side: column headers and one row per visible activity.</summary>
        private class GanttTable : Control
        {
            private readonly GanttChart _chart;

            public GanttTable(GanttChart chart)
            {
                _chart = chart;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
                BackColor = Color.White;
            }

            protected override void OnPaint(PaintEventArgs e) { _chart.PaintTable(e.Graphics, ClientRectangle, _chart.FirstRow, _chart.VisibleRows); }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                int row = _chart.RowAt(e.Y);
                if (row < 0) return;
                TableColumn column;
                int left = _chart.ColumnAt(e.X, out column);
                if (column is TreeColumn && e.X < left + _chart._levels[row] * 12 + 12 && _chart.GanttModel.GetChildren(_chart._rows[row]).Count > 0) _chart.ToggleRow(row);
                else _chart.SetSelected(row, true);
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                int row = _chart.RowAt(e.Y);
                TableColumn column;
                _chart.ColumnAt(e.X, out column);
                string tip = null;
                if (row >= 0 && column is InfoColumn) tip = ((InfoColumn)column).GetToolTip(_chart._rows[row]);
                else if (row >= 0 && column != null && column.ShowToolTip) tip = column.GetText(_chart._rows[row]);
                _chart.ShowToolTip(this, tip);
            }

            protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); _chart.Scroll(e.Delta > 0 ? -3 : 3); }
        }
    }
}
