// Stand-in for the Infragistics scheduling data objects (commercial, not served): only the types and
// members this project's code uses, written from its callers. UltraCalendarInfo holds the appointments,
// days, selection and work-day settings that the views (ScheduleViews.cs) show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public enum SchedulePrintStyle { Daily, Weekly, Monthly }
    public enum WeeklyLayoutStyle { Grid, Columns }
    public enum UltraCalendarScrollChange { ByNumberOfMonths, ByOneMonth }
    public enum ViewStyle { Standard, Office2007 }

    public static class Resources
    {
        public static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
    }

    public class UltraCalendarInfo : Component
    {
        private readonly Dictionary<DateTime, Day> _days = new Dictionary<DateTime, Day>();
        private readonly Dictionary<System.DayOfWeek, CalendarDayOfWeek> _daysOfWeek = new Dictionary<System.DayOfWeek, CalendarDayOfWeek>();
        private Day _activeDay;

        public UltraCalendarInfo() : this(null) { }
        public UltraCalendarInfo(IContainer container)
        {
            if (container != null) container.Add(this);
            Appointments = new AppointmentsCollection(this);
            SelectedAppointments = new SelectedAppointmentsCollection();
            SelectedDateRanges = new SelectedDateRanges(this);
            DataBindingsForAppointments = new AppointmentsDataBinding();
            DataBindingsForOwners = new OwnersDataBinding();
            WeeksOfYear = new WeeksOfYearCollection();
        }

        public AppointmentsCollection Appointments { get; private set; }
        public SelectedAppointmentsCollection SelectedAppointments { get; private set; }
        public SelectedDateRanges SelectedDateRanges { get; private set; }
        public AppointmentsDataBinding DataBindingsForAppointments { get; private set; }
        public OwnersDataBinding DataBindingsForOwners { get; private set; }
        public WeeksOfYearCollection WeeksOfYear { get; private set; }
        public Day ActiveDay
        {
            get { return _activeDay ?? (_activeDay = GetDay(DateTime.Today, true)); }
            set { _activeDay = value; OnChanged(); }
        }

        public event EventHandler<BeforeSelectedDateRangeChangeEventArgs> BeforeSelectedDateRangeChange;
        /// <summary>Raised by Appointments.Remove before the appointment goes; Cancel keeps it.</summary>
        public event EventHandler<CancelableAppointmentEventArgs> BeforeAppointmentRemoved;
        internal event EventHandler Changed;
        internal void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        /// <summary>The Day object for a date; created on first use (createIfNull is kept for the callers' form).</summary>
        public Day GetDay(DateTime date, bool createIfNull)
        {
            Day day;
            if (!_days.TryGetValue(date.Date, out day)) _days[date.Date] = day = new Day(this, date.Date);
            return day;
        }

        internal CalendarDayOfWeek GetDayOfWeek(System.DayOfWeek dayOfWeek)
        {
            CalendarDayOfWeek result;
            if (!_daysOfWeek.TryGetValue(dayOfWeek, out result)) _daysOfWeek[dayOfWeek] = result = new CalendarDayOfWeek(this, dayOfWeek);
            return result;
        }

        public void ResetAppointments() { Appointments.Clear(); SelectedAppointments.Items.Clear(); }
        /// <summary>Back to the default work days (Monday to Friday) and hours.</summary>
        public void ResetAppearances() { _daysOfWeek.Clear(); OnChanged(); }

        internal bool RaiseBeforeAppointmentRemoved(Appointment appointment)
        {
            CancelableAppointmentEventArgs e = new CancelableAppointmentEventArgs(appointment);
            if (BeforeAppointmentRemoved != null) BeforeAppointmentRemoved(this, e);
            return !e.Cancel;
        }

        internal bool RaiseBeforeSelectedDateRangeChange()
        {
            BeforeSelectedDateRangeChangeEventArgs e = new BeforeSelectedDateRangeChangeEventArgs();
            if (BeforeSelectedDateRangeChange != null) BeforeSelectedDateRangeChange(this, e);
            return !e.Cancel;
        }
    }

    public class Day
    {
        private readonly UltraCalendarInfo _info;
        internal Day(UltraCalendarInfo info, DateTime date) { _info = info; Date = date; }
        public DateTime Date { get; private set; }
        /// <summary>The calendar's settings for this day's weekday.</summary>
        public CalendarDayOfWeek DayOfWeek { get { return _info.GetDayOfWeek(Date.DayOfWeek); } }
    }

    /// <summary>Work-day settings shared by every day of one weekday. (Not named DayOfWeek: the callers use
    /// System.DayOfWeek by its short name beside this namespace.)</summary>
    public class CalendarDayOfWeek
    {
        private readonly UltraCalendarInfo _info;
        private bool _isWorkDay;
        internal CalendarDayOfWeek(UltraCalendarInfo info, System.DayOfWeek day)
        {
            _info = info;
            _isWorkDay = day != System.DayOfWeek.Saturday && day != System.DayOfWeek.Sunday;
            WorkDayStartTime = DateTime.Today.AddHours(9); WorkDayEndTime = DateTime.Today.AddHours(17);
        }
        public bool IsWorkDay { get { return _isWorkDay; } set { _isWorkDay = value; _info.OnChanged(); } }
        public DateTime WorkDayStartTime { get; set; }
        public DateTime WorkDayEndTime { get; set; }
    }

    public class Year
    {
        internal Year(int number) { YearNumber = number; }
        public int YearNumber { get; private set; }
    }

    public class Month
    {
        internal Month(UltraCalendarInfo info, DateTime first) { CalendarInfo = info; Year = new Year(first.Year); MonthNumber = first.Month; }
        public Year Year { get; private set; }
        public int MonthNumber { get; private set; }
        public UltraCalendarInfo CalendarInfo { get; private set; }
    }

    public class Appointment
    {
        private readonly UltraCalendarInfo _info;
        internal Appointment(UltraCalendarInfo info, DateTime start, DateTime end, string subject) { _info = info; StartDateTime = start; EndDateTime = end; Subject = subject; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public string Subject { get; set; }
        public object Tag { get; set; }
        public Day Day { get { return _info.GetDay(StartDateTime, true); } }
    }

    public class AppointmentsCollection : IEnumerable
    {
        private readonly UltraCalendarInfo _info;
        internal readonly List<Appointment> Items = new List<Appointment>();
        internal AppointmentsCollection(UltraCalendarInfo info) { _info = info; }
        public int Count { get { return Items.Count; } }
        public Appointment this[int index] { get { return Items[index]; } }
        /// <summary>Adds an appointment from start to end with the subject the views show.</summary>
        public Appointment Add(DateTime start, DateTime end, string subject)
        {
            Appointment a = new Appointment(_info, start, end, subject);
            Items.Add(a);
            _info.OnChanged();
            return a;
        }
        public void Remove(Appointment appointment) { if (!_info.RaiseBeforeAppointmentRemoved(appointment)) return; Items.Remove(appointment); _info.SelectedAppointments.Items.Remove(appointment); _info.OnChanged(); }
        public void Clear() { Items.Clear(); _info.SelectedAppointments.Items.Clear(); _info.OnChanged(); }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class SelectedAppointmentsCollection : IEnumerable
    {
        internal readonly List<Appointment> Items = new List<Appointment>();
        public int Count { get { return Items.Count; } }
        public Appointment this[int index] { get { return Items[index]; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class SelectedDateRanges
    {
        private readonly UltraCalendarInfo _info;
        internal readonly List<DateTime> Dates = new List<DateTime>();
        internal SelectedDateRanges(UltraCalendarInfo info) { _info = info; }
        public void Clear() { if (_info.RaiseBeforeSelectedDateRangeChange()) { Dates.Clear(); _info.OnChanged(); } }
        public void Add(DateTime date) { if (_info.RaiseBeforeSelectedDateRangeChange()) { Dates.Add(date.Date); _info.OnChanged(); } }
        public void Add(Day day) { Add(day.Date); }
    }

    public class AppointmentsDataBinding
    {
        public Control BindingContextControl { get; set; }
    }

    public class OwnersDataBinding
    {
        public Control BindingContextControl { get; set; }
    }

    public class WeeksOfYearCollection
    {
        public int Count { get { return 53; } }
    }

    public class TimeSlot
    {
        internal TimeSlot(DateTime start, DateTime end) { StartTime = start; EndTime = end; }
        public DateTime StartTime { get; private set; }
        public DateTime EndTime { get; private set; }
    }

    public class VisibleDay
    {
        internal VisibleDay(Day day) { Day = day; }
        public Day Day { get; private set; }
    }

    public class CancelableEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
    public class BeforeSelectedDateRangeChangeEventArgs : CancelableEventArgs { }
    public class BeforeAppointmentEditEventArgs : CancelableEventArgs { }
    public class BeforeActivitiesDeletedEventArgs : CancelableEventArgs
    {
        public bool DisplayPromptMsg { get; set; }
    }
    public class BeforeAppointmentsDeletedEventArgs : CancelableEventArgs
    {
        internal BeforeAppointmentsDeletedEventArgs(Appointment[] appointments) { Appointments = appointments; DisplayPromptMsg = true; }
        public Appointment[] Appointments { get; private set; }
        public bool DisplayPromptMsg { get; set; }
    }
    public class AppointmentEventArgs : EventArgs
    {
        internal AppointmentEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; private set; }
    }
    public class CancelableAppointmentEventArgs : CancelableEventArgs
    {
        internal CancelableAppointmentEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; private set; }
    }
    public class AfterAppointmentsMovedEventArgs : EventArgs
    {
        internal AfterAppointmentsMovedEventArgs(Appointment[] appointments) { Appointments = appointments; }
        public Appointment[] Appointments { get; private set; }
    }
    public class MoreActivityIndicatorClickedEventArgs : EventArgs
    {
        internal MoreActivityIndicatorClickedEventArgs(Day day) { Day = day; }
        public Day Day { get; private set; }
    }
    public class ActivitiesDragCompleteEventArgs : EventArgs { }
    public class BeforeScrollEventArgs : CancelableEventArgs { }
    public class AfterScrollEventArgs : EventArgs { }
    public class BeforeWeekViewPerformActionEventArgs : CancelableEventArgs { }
}
