// Stand-in for the Infragistics scheduling controls (commercial, not served): only the types and members
// this project's code uses, written from its callers. The multi-month view sits on MonthCalendar (days
// with appointments in bold); the day, week and month views draw their days and the UltraCalendarInfo's
// appointments with plain GDI+ and answer the hit tests the forms call; the print document prints them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Infragistics.Win.UltraWinSchedule
{
    public class DayOfYearLook
    {
        public Appearance Appearance { get; set; }
    }

    /// <summary>One look per month and day of the year.</summary>
    public class DaysOfYearLookCollection
    {
        internal readonly Dictionary<int, DayOfYearLook> Items = new Dictionary<int, DayOfYearLook>();
        public DayOfYearLook this[int month, int day]
        {
            get
            {
                DayOfYearLook look;
                if (!Items.TryGetValue(month * 100 + day, out look)) Items[month * 100 + day] = look = new DayOfYearLook();
                return look;
            }
        }
    }

    public class UltraCalendarLook : Component
    {
        public UltraCalendarLook() : this(null) { }
        public UltraCalendarLook(IContainer container) { if (container != null) container.Add(this); Appearances = new AppearancesCollection(); DaysOfYearLook = new DaysOfYearLookCollection(); }
        public AppearancesCollection Appearances { get; private set; }
        public DaysOfYearLookCollection DaysOfYearLook { get; private set; }
        public Appearance DayAppearance { get; set; }
        public Appearance SelectedDayAppearance { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public void ResetDaysOfYearLook() { DaysOfYearLook.Items.Clear(); }
    }

    /// <summary>Several months on a MonthCalendar; the days that hold appointments are shown in bold.</summary>
    public class UltraMonthViewMulti : MonthCalendar, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private UltraCalendarInfo _info;
        private DateTime _firstShown;

        public UltraMonthViewMulti()
        {
            // Mono's MonthCalendar boxes each day in a cell as high as Font.Height, and libgdiplus draws nothing of a
            // line taller than its box (the default font's is): the font is made small enough for its line to fit.
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
                while (Font.Size > 6 && g.MeasureString("30", Font).Height > Font.Height) Font = new Font(Font.FontFamily, Font.Size - 0.25f, Font.Style);
            _firstShown = FirstShown();
        }

        public UltraCalendarInfo CalendarInfo
        {
            get { return _info ?? (CalendarInfo = new UltraCalendarInfo()); }
            set
            {
                if (_info != null) _info.Changed -= OnInfoChanged;
                _info = value;
                if (_info != null) { _info.Changed += OnInfoChanged; OnInfoChanged(this, EventArgs.Empty); }
            }
        }
        public UltraCalendarLook CalendarLook { get; set; }
        public Month FirstMonth { get { return new Month(CalendarInfo, FirstShown()); } }
        public Size MonthDimensions { get { return CalendarDimensions; } set { CalendarDimensions = value; } }
        public Size MonthPadding { get; set; }
        public bool WeekNumbersVisible { get { return ShowWeekNumbers; } set { ShowWeekNumbers = value; } }
        public new UltraCalendarScrollChange ScrollChange { get; set; }
        public bool AllowMonthPopup { get; set; }
        public bool AllowMonthSelection { get; set; }
        public bool AllowWeekSelection { get; set; }
        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }

        public event EventHandler AfterMonthScroll;

        public Day GetDayFromPoint(int x, int y)
        {
            HitTestInfo hit = HitTest(x, y);
            return hit.HitArea == HitArea.Date ? CalendarInfo.GetDay(hit.Time, true) : null;
        }

        private DateTime FirstShown()
        {
            DateTime start = GetDisplayRange(true).Start;
            return new DateTime(start.Year, start.Month, 1);
        }

        protected override void OnDateChanged(DateRangeEventArgs e)
        {
            base.OnDateChanged(e);
            DateTime first = FirstShown();
            if (first != _firstShown) { _firstShown = first; if (AfterMonthScroll != null) AfterMonthScroll(this, EventArgs.Empty); }
        }

        // Mono's MonthCalendar raises no MouseClick: a button let go over the calendar is its click, as the forms read it,
        // and a day clicked becomes the active day, which the day and week views show.
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!ClientRectangle.Contains(e.Location)) return;
            Day day = GetDayFromPoint(e.X, e.Y);
            if (day != null) CalendarInfo.ActiveDay = day;
            OnMouseClick(e);
        }

        private void OnInfoChanged(object sender, EventArgs e)
        {
            List<DateTime> bold = new List<DateTime>();
            foreach (Appointment a in _info.Appointments) bold.Add(a.StartDateTime.Date);
            BoldedDates = bold.ToArray();
        }
    }

    /// <summary>Shared drawing and hit testing of the day, week and month views.</summary>
    public abstract class ScheduleViewBase : Control
    {
        private UltraCalendarInfo _info;
        private readonly List<KeyValuePair<RectangleF, Appointment>> _appointmentHits = new List<KeyValuePair<RectangleF, Appointment>>();
        private readonly List<KeyValuePair<RectangleF, DateTime>> _dayHits = new List<KeyValuePair<RectangleF, DateTime>>();
        private readonly List<KeyValuePair<RectangleF, DateTime>> _moreHits = new List<KeyValuePair<RectangleF, DateTime>>();
        private Appointment _dragged;
        private Point _dragFrom;
        private bool _resizing;

        protected ScheduleViewBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public UltraCalendarInfo CalendarInfo
        {
            get { return _info ?? (CalendarInfo = new UltraCalendarInfo()); }
            set
            {
                if (_info != null) _info.Changed -= OnInfoChanged;
                _info = value;
                if (_info != null) _info.Changed += OnInfoChanged;
                Invalidate();
            }
        }

        internal abstract DateTime FirstDate { get; }
        internal abstract int DayCount { get; }
        internal virtual int ColumnCount { get { return 7; } }

        public Appointment GetAppointmentFromPoint(int x, int y)
        {
            for (int i = _appointmentHits.Count - 1; i >= 0; i--) if (_appointmentHits[i].Key.Contains(x, y)) return _appointmentHits[i].Value;
            return null;
        }

        public Day GetDayFromPoint(int x, int y)
        {
            foreach (KeyValuePair<RectangleF, DateTime> hit in _dayHits) if (hit.Key.Contains(x, y)) return CalendarInfo.GetDay(hit.Value, true);
            return null;
        }

        private void OnInfoChanged(object sender, EventArgs e) { Invalidate(); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            foreach (KeyValuePair<RectangleF, DateTime> more in _moreHits)
                if (more.Key.Contains(e.X, e.Y)) { OnMoreActivityIndicatorClicked(CalendarInfo.GetDay(more.Value, true)); base.OnMouseDown(e); return; }
            Appointment appointment = GetAppointmentFromPoint(e.X, e.Y);
            CalendarInfo.SelectedAppointments.Items.Clear();
            _dragged = null;
            if (appointment != null)
            {
                CalendarInfo.SelectedAppointments.Items.Add(appointment);
                _dragged = appointment; _dragFrom = e.Location;
                foreach (KeyValuePair<RectangleF, Appointment> hit in _appointmentHits)
                    if (hit.Value == appointment) _resizing = e.Y >= hit.Key.Bottom - 3;
            }
            Day day = GetDayFromPoint(e.X, e.Y);
            if (day != null) CalendarInfo.ActiveDay = day; else Invalidate();
            base.OnMouseDown(e);
        }

        /// <summary>Dropping a dragged appointment elsewhere moves it (or, from its lower edge, resizes it).</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            Appointment dragged = _dragged;
            _dragged = null;
            if (dragged != null && (Math.Abs(e.X - _dragFrom.X) > 3 || Math.Abs(e.Y - _dragFrom.Y) > 3))
            {
                TimeSpan shift = DragShift(_dragFrom, e.Location);
                if (shift != TimeSpan.Zero)
                {
                    if (_resizing && dragged.EndDateTime + shift > dragged.StartDateTime) { dragged.EndDateTime += shift; CalendarInfo.OnChanged(); OnAppointmentResized(dragged); }
                    else if (!_resizing)
                    {
                        Appointment[] moved = new Appointment[CalendarInfo.SelectedAppointments.Count];
                        CalendarInfo.SelectedAppointments.Items.CopyTo(moved);
                        foreach (Appointment a in moved) { a.StartDateTime += shift; a.EndDateTime += shift; }
                        CalendarInfo.OnChanged();
                        OnAppointmentsMoved(moved);
                    }
                }
            }
            base.OnMouseUp(e);
        }

        /// <summary>Delete removes the selected appointments, F2 edits the first one.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            Appointment[] selected = new Appointment[CalendarInfo.SelectedAppointments.Count];
            CalendarInfo.SelectedAppointments.Items.CopyTo(selected);
            if (e.KeyCode == Keys.Delete && selected.Length > 0 && OnDeletingAppointments(selected))
                foreach (Appointment a in selected) CalendarInfo.Appointments.Remove(a);
            else if (e.KeyCode == Keys.F2 && selected.Length > 0) OnEditingAppointment(selected[0]);
            base.OnKeyDown(e);
        }

        /// <summary>How far a drop from one point to another moves an appointment: whole days between the days under them.</summary>
        internal virtual TimeSpan DragShift(Point from, Point to)
        {
            Day a = GetDayFromPoint(from.X, from.Y), b = GetDayFromPoint(to.X, to.Y);
            return a == null || b == null ? TimeSpan.Zero : b.Date - a.Date;
        }
        internal virtual bool OnDeletingAppointments(Appointment[] appointments) { return true; }
        internal virtual bool OnEditingAppointment(Appointment appointment) { return true; }
        internal virtual void OnAppointmentsMoved(Appointment[] appointments) { }
        internal virtual void OnAppointmentResized(Appointment appointment) { }
        internal virtual void OnMoreActivityIndicatorClicked(Day day) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _appointmentHits.Clear(); _dayHits.Clear(); _moreHits.Clear();
            Paint(e.Graphics, ClientRectangle, CalendarInfo, FirstDate, DayCount, ColumnCount, true);
        }

        internal void Paint(Graphics g, Rectangle bounds, UltraCalendarInfo info, DateTime first, int days, int columns, bool record)
        {
            int rows = (days + columns - 1) / columns;
            float width = bounds.Width / (float)columns, height = bounds.Height / (float)rows;
            Font font = Font;
            for (int i = 0; i < days; i++)
            {
                DateTime date = first.AddDays(i);
                RectangleF cell = new RectangleF(bounds.Left + (i % columns) * width, bounds.Top + (i / columns) * height, width, height);
                bool active = info.ActiveDay.Date == date;
                if (!info.GetDay(date, true).DayOfWeek.IsWorkDay) g.FillRectangle(Brushes.WhiteSmoke, cell);
                g.FillRectangle(active ? Brushes.LightSteelBlue : Brushes.Gainsboro, cell.X, cell.Y, cell.Width, font.Height + 2);
                g.DrawString(date.ToString("ddd d MMM"), font, Brushes.Black, cell.X + 2, cell.Y + 1);
                g.DrawRectangle(Pens.Silver, cell.X, cell.Y, cell.Width, cell.Height);
                if (record) _dayHits.Add(new KeyValuePair<RectangleF, DateTime>(cell, date));
                float y = cell.Y + font.Height + 4;
                List<Appointment> list = info.Appointments.Items.FindAll(a => a.StartDateTime.Date == date);
                list.Sort((a, b) => a.StartDateTime.CompareTo(b.StartDateTime));
                foreach (Appointment a in list)
                {
                    if (y + font.Height > cell.Bottom)
                    {
                        // The more-activity indicator: the day holds more than it can show.
                        RectangleF more = new RectangleF(cell.Right - 18, cell.Bottom - font.Height - 2, 16, font.Height);
                        g.DrawString("...", font, Brushes.SteelBlue, more);
                        if (record) _moreHits.Add(new KeyValuePair<RectangleF, DateTime>(more, date));
                        break;
                    }
                    RectangleF box = new RectangleF(cell.X + 2, y, cell.Width - 4, font.Height + 2);
                    bool selected = info.SelectedAppointments.Items.Contains(a);
                    g.FillRectangle(selected ? Brushes.Khaki : Brushes.AliceBlue, box);
                    g.DrawRectangle(Pens.SteelBlue, box.X, box.Y, box.Width, box.Height);
                    g.DrawString(a.StartDateTime.ToString("HH:mm") + "-" + a.EndDateTime.ToString("HH:mm") + " " + a.Subject, font, Brushes.Black, box);
                    if (record) _appointmentHits.Add(new KeyValuePair<RectangleF, Appointment>(box, a));
                    y += font.Height + 4;
                }
            }
        }

        internal static DateTime WeekStart(DateTime date) { return date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7)); }
    }

    /// <summary>The active day, with its appointments listed by start time.</summary>
    public class UltraDayView : ScheduleViewBase
    {
        internal override DateTime FirstDate { get { return CalendarInfo.ActiveDay.Date; } }
        internal override int DayCount { get { return 1; } }
        internal override int ColumnCount { get { return 1; } }

        public event EventHandler<BeforeAppointmentsDeletedEventArgs> BeforeAppointmentsDeleted;
        public event EventHandler<CancelableAppointmentEventArgs> BeforeAppointmentEdited;
        public event EventHandler<AppointmentEventArgs> AfterAppointmentResized;
        public event EventHandler<AfterAppointmentsMovedEventArgs> AfterAppointmentsMoved;

        internal override bool OnDeletingAppointments(Appointment[] appointments)
        {
            BeforeAppointmentsDeletedEventArgs e = new BeforeAppointmentsDeletedEventArgs(appointments);
            if (BeforeAppointmentsDeleted != null) BeforeAppointmentsDeleted(this, e);
            return !e.Cancel;
        }
        internal override bool OnEditingAppointment(Appointment appointment)
        {
            CancelableAppointmentEventArgs e = new CancelableAppointmentEventArgs(appointment);
            if (BeforeAppointmentEdited != null) BeforeAppointmentEdited(this, e);
            return !e.Cancel;
        }
        internal override void OnAppointmentResized(Appointment appointment) { if (AfterAppointmentResized != null) AfterAppointmentResized(this, new AppointmentEventArgs(appointment)); }
        internal override void OnAppointmentsMoved(Appointment[] appointments) { if (AfterAppointmentsMoved != null) AfterAppointmentsMoved(this, new AfterAppointmentsMovedEventArgs(appointments)); }

        /// <summary>Within the one day shown, a drop moves by the half-hour slots between the two points.</summary>
        internal override TimeSpan DragShift(Point from, Point to)
        {
            TimeSlot a = GetTimeSlotFromPoint(from.X, from.Y), b = GetTimeSlotFromPoint(to.X, to.Y);
            return a == null || b == null ? TimeSpan.Zero : b.StartTime - a.StartTime;
        }

        public VisibleDay GetVisibleDayFromPoint(int x, int y)
        {
            Day day = GetDayFromPoint(x, y);
            return day == null ? null : new VisibleDay(day);
        }

        /// <summary>The half-hour slot of the active day at the point's height (the client height spans the 24 hours).</summary>
        public TimeSlot GetTimeSlotFromPoint(int x, int y)
        {
            if (!ClientRectangle.Contains(x, y) || Height <= 0) return null;
            DateTime start = FirstDate.AddMinutes(30 * (int)(y * 48L / Height));
            return new TimeSlot(start, start.AddMinutes(30));
        }
    }

    /// <summary>The seven days of the active day's week, Monday first.</summary>
    public class UltraWeekView : ScheduleViewBase
    {
        internal override DateTime FirstDate { get { return WeekStart(CalendarInfo.ActiveDay.Date); } }
        internal override int DayCount { get { return 7; } }
        public Day FirstVisibleDay { get { return CalendarInfo.GetDay(FirstDate, true); } }

        public event EventHandler<BeforeActivitiesDeletedEventArgs> BeforeActivitiesDeleted;
        public event EventHandler<BeforeWeekViewPerformActionEventArgs> BeforePerformAction;
        public event EventHandler<BeforeAppointmentEditEventArgs> BeforeAppointmentEdit;
        public event EventHandler<ActivitiesDragCompleteEventArgs> ActivitiesDragComplete;
        public event EventHandler<MoreActivityIndicatorClickedEventArgs> MoreActivityIndicatorClicked;
        public event EventHandler<BeforeScrollEventArgs> BeforeScroll;
        public event EventHandler<AfterScrollEventArgs> AfterScroll;

        internal override bool OnDeletingAppointments(Appointment[] appointments)
        {
            BeforeActivitiesDeletedEventArgs e = new BeforeActivitiesDeletedEventArgs { DisplayPromptMsg = true };
            if (BeforeActivitiesDeleted != null) BeforeActivitiesDeleted(this, e);
            return !e.Cancel;
        }
        internal override bool OnEditingAppointment(Appointment appointment)
        {
            BeforeAppointmentEditEventArgs e = new BeforeAppointmentEditEventArgs();
            if (BeforeAppointmentEdit != null) BeforeAppointmentEdit(this, e);
            return !e.Cancel;
        }
        internal override void OnAppointmentsMoved(Appointment[] appointments) { if (ActivitiesDragComplete != null) ActivitiesDragComplete(this, new ActivitiesDragCompleteEventArgs()); }
        internal override void OnMoreActivityIndicatorClicked(Day day) { if (MoreActivityIndicatorClicked != null) MoreActivityIndicatorClicked(this, new MoreActivityIndicatorClickedEventArgs(day)); }

        /// <summary>The arrow keys move the active day (a day left/right, a week up/down) unless BeforePerformAction cancels.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            int days = e.KeyCode == Keys.Left ? -1 : e.KeyCode == Keys.Right ? 1 : e.KeyCode == Keys.Up ? -7 : e.KeyCode == Keys.Down ? 7 : 0;
            if (days != 0)
            {
                BeforeWeekViewPerformActionEventArgs action = new BeforeWeekViewPerformActionEventArgs();
                if (BeforePerformAction != null) BeforePerformAction(this, action);
                if (!action.Cancel) CalendarInfo.ActiveDay = CalendarInfo.GetDay(CalendarInfo.ActiveDay.Date.AddDays(days), true);
            }
            base.OnKeyDown(e);
        }

        /// <summary>The mouse wheel scrolls a week back or forward.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            BeforeScrollEventArgs before = new BeforeScrollEventArgs();
            if (BeforeScroll != null) BeforeScroll(this, before);
            if (!before.Cancel)
            {
                CalendarInfo.ActiveDay = CalendarInfo.GetDay(CalendarInfo.ActiveDay.Date.AddDays(e.Delta > 0 ? -7 : 7), true);
                if (AfterScroll != null) AfterScroll(this, new AfterScrollEventArgs());
            }
            base.OnMouseWheel(e);
        }
    }

    /// <summary>Six weeks from the Monday on or before the first of the active day's month.</summary>
    public class UltraMonthViewSingle : ScheduleViewBase
    {
        internal override DateTime FirstDate { get { DateTime d = CalendarInfo.ActiveDay.Date; return WeekStart(new DateTime(d.Year, d.Month, 1)); } }
        internal override int DayCount { get { return 42; } }

        public event EventHandler<MoreActivityIndicatorClickedEventArgs> MoreActivityIndicatorClicked;
        public event EventHandler<BeforeActivitiesDeletedEventArgs> BeforeActivitiesDeleted;

        internal override bool OnDeletingAppointments(Appointment[] appointments)
        {
            BeforeActivitiesDeletedEventArgs e = new BeforeActivitiesDeletedEventArgs { DisplayPromptMsg = true };
            if (BeforeActivitiesDeleted != null) BeforeActivitiesDeleted(this, e);
            return !e.Cancel;
        }
        internal override void OnMoreActivityIndicatorClicked(Day day) { if (MoreActivityIndicatorClicked != null) MoreActivityIndicatorClicked(this, new MoreActivityIndicatorClickedEventArgs(day)); }
    }

    /// <summary>Prints the calendar's active day (Daily) or its week (Weekly) with their appointments.</summary>
    public class UltraSchedulePrintDocument : PrintDocument
    {
        public UltraSchedulePrintDocument() { }
        public UltraSchedulePrintDocument(IContainer container) { if (container != null) container.Add(this); }
        public UltraCalendarInfo CalendarInfo { get; set; }
        public SchedulePrintStyle PrintStyle { get; set; }
        public bool ExcludeNonWorkingDays { get; set; }
        public WeeklyLayoutStyle WeeklyLayoutStyle { get; set; }

        /// <summary>Back to the default settings (resetPrintStyle also resets the style).</summary>
        public void Reset(bool resetPrintStyle)
        {
            if (resetPrintStyle) PrintStyle = SchedulePrintStyle.Daily;
            ExcludeNonWorkingDays = false; WeeklyLayoutStyle = WeeklyLayoutStyle.Grid;
        }

        /// <summary>Reads settings saved as XML elements named after the properties.</summary>
        public void LoadFromXml(Stream stream)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(stream);
            foreach (XmlNode node in xml.SelectNodes("//*"))
            {
                if (node.Name == "PrintStyle") PrintStyle = (SchedulePrintStyle)Enum.Parse(typeof(SchedulePrintStyle), node.InnerText);
                else if (node.Name == "WeeklyLayoutStyle") WeeklyLayoutStyle = (WeeklyLayoutStyle)Enum.Parse(typeof(WeeklyLayoutStyle), node.InnerText);
                else if (node.Name == "ExcludeNonWorkingDays") ExcludeNonWorkingDays = bool.Parse(node.InnerText);
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            UltraCalendarInfo info = CalendarInfo ?? new UltraCalendarInfo();
            bool daily = PrintStyle == SchedulePrintStyle.Daily;
            using (UltraWeekView view = new UltraWeekView { CalendarInfo = info })
                view.Paint(e.Graphics, e.MarginBounds, info, daily ? info.ActiveDay.Date : ScheduleViewBase.WeekStart(info.ActiveDay.Date), daily ? 1 : 7, daily ? 1 : 7, false);
            e.HasMorePages = false;
        }
    }
}
