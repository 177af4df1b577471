// Stand-in for the ILOG Gantt chart's column, bar-style, indicator and event types (commercial library, not
// available): plain settings read by the stand-in GanttChart when it draws, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ILOG.Views.Gantt.Data;

namespace ILOG.Views.Gantt.Windows.Forms
{
    /// <summary>A column of the chart's table showing the activity property named by MappingName.</summary>
    public class TableColumn
    {
        public TableColumn() { Width = 100; }
        public string HeaderText { get; set; }
        public string MappingName { get; set; }
        public bool ReadOnly { get; set; }
        public int Width { get; set; }
        public string Format { get; set; }
        public string EditFormat { get; set; }
        public bool ShowToolTip { get; set; }
        /// <summary>The activity property behind the column; null until the chart has a model.</summary>
        public PropertyDescriptor PropertyDescriptor { get; internal set; }

        internal virtual string GetText(IActivity activity)
        {
            if (PropertyDescriptor == null || !PropertyDescriptor.ComponentType.IsInstanceOfType(activity)) return "";
            object value = PropertyDescriptor.GetValue(activity);
            IFormattable f = value as IFormattable;
            if (f != null && !string.IsNullOrEmpty(Format)) return f.ToString(Format, null);
            return value == null ? "" : value.ToString();
        }
    }

    /// <summary>The table column that shows the hierarchy: its text is indented by the activity's level.</summary>
    public class TreeColumn : TableColumn { }

    /// <summary>The table column of status icons (work completed, information note).</summary>
    public class InfoColumn : TableColumn
    {
        public InfoColumn() { Width = 20; ShowCompletedIcon = ShowInfoIcon = true; }
        public bool ShowActivityCalendarIcon { get; set; }
        public bool ShowActivityConstraintIcon { get; set; }
        public bool ShowCompletedIcon { get; set; }
        public bool ShowInfoIcon { get; set; }
        public bool ShowNotAffectedIcon { get; set; }
        public bool ShowViolatedConstraintIcon { get; set; }
        public string CompletedToolTip { get; set; }
        public string NoteToolTip { get; set; }

        internal override string GetText(IActivity activity)
        {
            string text = "";
            if (ShowCompletedIcon && activity.WorkComplete >= 1f) text += "\u2713";
            BaseActivity b = activity as BaseActivity;
            if (ShowInfoIcon && b != null && !string.IsNullOrEmpty(b.Info)) text += "i";
            return text;
        }

        internal string GetToolTip(IActivity activity)
        {
            BaseActivity b = activity as BaseActivity;
            if (ShowInfoIcon && b != null && !string.IsNullOrEmpty(b.Info)) return b.Info;
            if (ShowCompletedIcon && activity.WorkComplete >= 1f) return CompletedToolTip;
            return null;
        }
    }

    public class TableColumnCollection : Collection<TableColumn>
    {
        private readonly Action _changed;
        internal TableColumnCollection(Action changed) { _changed = changed; }
        protected override void InsertItem(int index, TableColumn item) { base.InsertItem(index, item); _changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _changed(); }
        protected override void ClearItems() { base.ClearItems(); _changed(); }
    }

    /// <summary>Text drawn beside a bar: an expression over the activity's properties (see Expression).</summary>
    public class TextStyle
    {
        public string Value { get; set; }
    }

    /// <summary>The bar's colour and its top and bottom margins as fractions of the row height.</summary>
    public class BarStyle
    {
        public BarStyle() { Color = Color.SteelBlue; TopMargin = BottomMargin = 0.2f; }
        public Color Color { get; set; }
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }
    }

    public enum BarSymbolShape { None, Pentagon90, DiamondFull }

    public class SymbolStyle
    {
        public SymbolStyle() { Color = Color.Black; }
        public BarSymbolShape Shape { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>
    /// How one kind of bar is drawn: for the activities whose boolean property StyleFor names is true
    /// (Normal, IsSummary, Milestone), from StartTime to the ToProperty (EndTime by default; WorkComplete means
    /// the done share of the activity).
    /// </summary>
    public class ActivityBarStyle
    {
        public ActivityBarStyle()
        {
            Bar = new BarStyle(); StartSymbol = new SymbolStyle(); EndSymbol = new SymbolStyle();
            RightText = new TextStyle(); StyleFor = "Normal"; ToProperty = "EndTime";
            Interactive = true; CanEditFromProperty = true;
        }
        public string Name { get; set; }
        public string StyleFor { get; set; }
        public BarStyle Bar { get; private set; }
        public SymbolStyle StartSymbol { get; private set; }
        public SymbolStyle EndSymbol { get; private set; }
        public TextStyle RightText { get; private set; }
        public string ToolTip { get; set; }
        public string ToProperty { get; set; }
        public Cursor ToPropertyCursor { get; set; }
        /// <summary>False: only the end of the bar can be dragged.</summary>
        public bool CanEditFromProperty { get; set; }
        /// <summary>False: the bar can't be dragged.</summary>
        public bool Interactive { get; set; }

        internal bool AppliesTo(IActivity activity)
        {
            if (string.IsNullOrEmpty(StyleFor)) return true;
            object v = Expression.GetProperty(activity, StyleFor);
            return v is bool && (bool)v;
        }

        /// <summary>The time the bar ends at for this activity.</summary>
        internal DateTime GetEnd(IActivity activity)
        {
            if (ToProperty == "WorkComplete")
                return activity.StartTime + TimeSpan.FromTicks((long)((activity.EndTime - activity.StartTime).Ticks * (double)Math.Max(0f, Math.Min(1f, activity.WorkComplete))));
            object v = Expression.GetProperty(activity, ToProperty ?? "EndTime");
            return v is DateTime ? (DateTime)v : activity.EndTime;
        }
    }

    public class ActivityBarStyleCollection : Collection<ActivityBarStyle>
    {
        public ActivityBarStyle this[string name]
        {
            get
            {
                foreach (ActivityBarStyle s in this) if (s.Name == name) return s;
                return null;
            }
        }

        public void AddRange(ActivityBarStyle[] styles) { foreach (ActivityBarStyle s in styles) Add(s); }
    }

    /// <summary>A vertical line across the sheet at the current date.</summary>
    public class CurrentDateIndicator
    {
        public CurrentDateIndicator() { Color = Color.Red; DashStyle = DashStyle.Solid; }
        public Color Color { get; set; }
        public DashStyle DashStyle { get; set; }
        public virtual DateTime Date { get { return DateTime.Now; } }
    }

    public class DateIndicatorCollection : Collection<CurrentDateIndicator> { }

    /// <summary>Steps at which the sheet draws vertical grid lines.</summary>
    public class TimeGridCollection : Collection<TimeSpan> { }

    /// <summary>Raised before a dragged bar changes its activity; NewTimeInterval is the bar's new span.</summary>
    public class BeforeEditActivityEventArgs : CancelEventArgs
    {
        public BeforeEditActivityEventArgs(IActivity activity, ActivityBarStyle style, TimeInterval newTimeInterval)
        {
            Activity = activity; Style = style; NewTimeInterval = newTimeInterval;
        }
        public IActivity Activity { get; private set; }
        public ActivityBarStyle Style { get; private set; }
        public TimeInterval NewTimeInterval { get; private set; }
    }

    public delegate void BeforeEditActivityEventHandler(object sender, BeforeEditActivityEventArgs e);
}
