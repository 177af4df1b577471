// Stand-in for the ILOG Gantt sheet (commercial library, not available): the time-scale side of the stand-in
// GanttChart. It paints the bars and lets the user drag a bar (move it, or drag its end) by whole units of its time scale to edit an activity.
using System;
using System.Drawing;
using System.Windows.Forms;
using ILOG.Views.Gantt.Data;

namespace ILOG.Views.Gantt.Windows.Forms
{
    public class GanttSheet : Control
    {
        /// <summary>The cursor shown over the end of a progress bar.</summary>
        public static readonly Cursor PercentCursor = Cursors.SizeWE;
        private readonly GanttChart _chart;
        private IActivity _dragActivity;
        private ActivityBarStyle _dragStyle;
        private bool _dragEnd;
        private int _dragX;
        private DateTime _newStart, _newEnd;

        internal GanttSheet(GanttChart chart)
        {
            _chart = chart;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            EnableStyleToolTips = true;
        }

        /// <summary>True: bar styles' ToolTip expressions are shown over the bars.</summary>
        public bool EnableStyleToolTips { get; set; }
        /// <summary>Kept for the callers: the stand-in always applies an edit when the drag ends.</summary>
        public bool InstantEditing { get; set; }
        /// <summary>True: the new dates are shown while a bar is dragged.</summary>
        public bool ShowEditingToolTips { get; set; }

        public void ZoomToFit(bool animate) { _chart.ZoomToFit(animate); }

        protected override void OnPaint(PaintEventArgs e)
        {
            _chart.PaintSheet(e.Graphics, ClientRectangle, _chart.FirstRow, _chart.VisibleRows, _chart.FirstVisibleTime, _chart.VisibleDuration);
            if (_dragActivity != null)
            {
                int row = IndexOfRow(_dragActivity);
                int y = GanttChart.HeaderHeight + (row - _chart.FirstRow) * GanttChart.RowHeight;
                int x1 = _chart.TimeToX(_newStart, ClientRectangle, _chart.FirstVisibleTime, _chart.VisibleDuration);
                int x2 = _chart.TimeToX(_newEnd, ClientRectangle, _chart.FirstVisibleTime, _chart.VisibleDuration);
                using (Pen p = new Pen(Color.Black) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                    e.Graphics.DrawRectangle(p, x1, y + 2, Math.Max(1, x2 - x1), GanttChart.RowHeight - 5);
            }
        }

        private int IndexOfRow(IActivity activity)
        {
            for (int i = 0; i < _chart.RowCount; i++) if (_chart.GetActivityAt(i) == activity) return i;
            return -1;
        }

        /// <summary>The topmost interactive bar under the point; end is true when the point is on its end.</summary>
        private ActivityBarStyle HitTest(int row, Point pt, out bool end)
        {
            end = false;
            IActivity a = _chart.GetActivityAt(row);
            int y = GanttChart.HeaderHeight + (row - _chart.FirstRow) * GanttChart.RowHeight;
            for (int i = _chart.ActivityBarStyles.Count - 1; i >= 0; i--)
            {
                ActivityBarStyle style = _chart.ActivityBarStyles[i];
                if (!style.Interactive || !style.AppliesTo(a)) continue;
                Rectangle bar = _chart.GetBarBounds(style, a, y, ClientRectangle, _chart.FirstVisibleTime, _chart.VisibleDuration);
                if (bar.Height == 0) bar = new Rectangle(bar.X - 6, y, bar.Width + 12, GanttChart.RowHeight);
                bool inRows = pt.Y >= bar.Top && pt.Y < bar.Bottom;
                if (inRows && bar.Width > 0 && Math.Abs(pt.X - bar.Right) <= 4 && style.ToProperty != "StartTime") { end = true; return style; }
                if (inRows && pt.X >= bar.Left && pt.X < bar.Right && style.CanEditFromProperty) return style;
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int row = _chart.RowAt(e.Y);
            if (row < 0 || e.Button != MouseButtons.Left) return;
            _chart.SetSelected(row, true);
            if (!_chart.CanEditActivities) return;
            _dragStyle = HitTest(row, e.Location, out _dragEnd);
            if (_dragStyle == null) return;
            _dragActivity = _chart.GetActivityAt(row);
            _dragX = e.X;
            _newStart = _dragActivity.StartTime;
            _newEnd = _dragStyle.GetEnd(_dragActivity);
            Capture = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragActivity != null)
            {
                // A bar moves by whole units of the time scale: its hours when it shows hours, else days.
                TimeSpan unit = TimeSpan.FromTicks(Math.Min(GanttChart.ScaleStep(Width, _chart.VisibleDuration).Ticks, TimeSpan.TicksPerDay));
                TimeSpan delta = TimeSpan.FromTicks((long)Math.Round((double)(e.X - _dragX) / Math.Max(1, Width) * _chart.VisibleDuration.Ticks / unit.Ticks) * unit.Ticks);
                DateTime end = _dragStyle.GetEnd(_dragActivity);
                _newStart = _dragEnd ? _dragActivity.StartTime : _dragActivity.StartTime + delta;
                _newEnd = end + delta;
                if (_newEnd < _newStart) _newEnd = _newStart;
                if (ShowEditingToolTips) _chart.ShowToolTip(this, _newStart.ToString("g") + " - " + _newEnd.ToString("g"));
                Invalidate();
                return;
            }
            Cursor = Cursors.Default;
            int row = _chart.RowAt(e.Y);
            string tip = null;
            if (row >= 0)
            {
                bool end;
                ActivityBarStyle style = HitTest(row, e.Location, out end);
                if (end && style.ToPropertyCursor != null) Cursor = style.ToPropertyCursor;
                if (style != null && EnableStyleToolTips)
                    tip = Expression.Evaluate(string.IsNullOrEmpty(style.ToolTip) ? _chart.ActivityToolTip : style.ToolTip, _chart.GetActivityAt(row));
            }
            _chart.ShowToolTip(this, tip);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_dragActivity == null) return;
            IActivity activity = _dragActivity;
            ActivityBarStyle style = _dragStyle;
            _dragActivity = null;
            Capture = false;
            Invalidate();
            if (_newStart == activity.StartTime && _newEnd == style.GetEnd(activity)) return;
            if (!_chart.RaiseBeforeEditActivity(new BeforeEditActivityEventArgs(activity, style, new TimeInterval(_newStart, _newEnd))))
                return;
            if (style.ToProperty == "WorkComplete")
            {
                double span = (activity.EndTime - activity.StartTime).Ticks;
                activity.WorkComplete = span <= 0 ? 1f : (float)Math.Max(0, Math.Min(1, (_newEnd - activity.StartTime).Ticks / span));
            }
            else
            {
                TimeSpan move = _newStart - activity.StartTime;
                activity.EndTime = _dragEnd ? _newEnd : activity.EndTime + move;
                activity.StartTime = _newStart;
            }
        }

        protected override void OnMouseHover(EventArgs e) { base.OnMouseHover(e); _chart.RaiseSheetMouseHover(e); }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if ((ModifierKeys & Keys.Shift) != 0)
                _chart.FirstVisibleTime += TimeSpan.FromTicks(_chart.VisibleDuration.Ticks / (e.Delta > 0 ? -10 : 10));
            else _chart.Scroll(e.Delta > 0 ? -3 : 3);
        }
    }
}
