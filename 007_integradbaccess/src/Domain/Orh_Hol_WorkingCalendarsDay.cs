/*
 * Describes one day, or a span from BeginDay to EndDay, in a working calendar. It holds an hour
 * count, up to two shifts given as start and end times, a single-character scheduling code and
 * links to a type item and the owning calendar. Only Description is length-checked. Every other
 * setter stores what it gets without validation.
 */
using System;

namespace integradbaccess.Domain
{
	/// <summary>
	///		Días del calendario laboral
	/// </summary>
	[Serializable]
	public class Orh_Hol_WorkingCalendarsDay : integradbaccess.Core.DomainObject<int>
	{

		#region Constants
		/// <summary>
		/// Single-character codes whose type fits the char? SchedulingType property. No setter here
		/// checks that the property holds one of them.
		/// </summary>
		public struct Constants
		{
			public const char SCHEDULING_TYPE_HOLIDAYDAY = 'H';
			public const char SCHEDULING_TYPE_WORKINGDAY = 'L';
			public const char SCHEDULING_TYPE_HOLIDAYWORKINGDAY = 'O';
			public const char SCHEDULING_TYPE_WEEKENDDAY = 'W';
		}
		#endregion

		#region Constraints
		/// <summary>
		/// Description may have up to 256 characters. Remarks has no limit in this class.
		/// </summary>
		public struct Constraints
		{
			public const int Description_MAXLENGTH = 256;
		}
		#endregion

		#region Constructors
		public Orh_Hol_WorkingCalendarsDay()
		{
		}

		public Orh_Hol_WorkingCalendarsDay(int id)
		{
			this.ID = id;
		}
		#endregion

		#region Properties
		public struct Properties
		{
			public const string ID = "ID";
			public const string BeginDay = "BeginDay";
			public const string EndDay = "EndDay";
			public const string Description = "Description";
			public const string Remarks = "Remarks";
			public const string IsHoliday = "IsHoliday";
			public const string Hours = "Hours";
			public const string Shift1Start = "Shift1Start";
			public const string Shift1End = "Shift1End";
			public const string Shift2Start = "Shift2Start";
			public const string Shift2End = "Shift2End";
			public const string SchedulingType = "SchedulingType";
			public const string Type = "Type";
			public const string WorkingCalendar = "WorkingCalendar";
		}

		/// <summary>
		/// BeginDay and EndDay are non-nullable DateTime values, so they read as DateTime.MinValue
		/// on a new instance until set. Nothing here checks that EndDay is not earlier than
		/// BeginDay.
		/// </summary>
		private DateTime _beginDay;
		public virtual DateTime BeginDay
		{
			get { return _beginDay; }
			set { _beginDay = value; }
		}

		private DateTime _endDay;
		public virtual DateTime EndDay
		{
			get { return _endDay; }
			set { _endDay = value; }
		}

		private string _description;
		public virtual string Description
		{
			get { return _description; }
			set
			{
				// A null Description is stored. A value longer than 256 characters is logged at
				// ERROR with its full text and is not stored, so the previous description stays in
				// place.
				if (value != null && value.Length > Constraints.Description_MAXLENGTH)
				{
					String msg = "Orh_Hol_WorkingCalendarsDay.Description MAX LEN(" + Constraints.Description_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_description = value;
				}
			}
		}

		private string _remarks;
		public virtual string Remarks
		{
			get { return _remarks; }
			set { _remarks = value; }
		}

		private bool _isHoliday;
		public virtual bool IsHoliday
		{
			get { return _isHoliday; }
			set { _isHoliday = value; }
		}

		/// <summary>
		/// Nullable, so a day can have no hour count at all, which is distinct from zero hours.
		/// </summary>
		private double? _hours;
		public virtual double? Hours
		{
			get { return _hours; }
			set { _hours = value; }
		}

		/// <summary>
		/// Each shift bound is nullable, so a day may carry two shifts, one or none. Nothing here
		/// checks that a start precedes its end or that the shifts do not overlap.
		/// </summary>
		private DateTime? _shift1Start;
		public virtual DateTime? Shift1Start
		{
			get { return _shift1Start; }
			set { _shift1Start = value; }
		}
		
		private DateTime? _shift1End;
		public virtual DateTime? Shift1End
		{
			get { return _shift1End; }
			set { _shift1End = value; }
		}

		private DateTime? _shift2Start;
		public virtual DateTime? Shift2Start
		{
			get { return _shift2Start; }
			set { _shift2Start = value; }
		}

		private DateTime? _shift2End;
		public virtual DateTime? Shift2End
		{
			get { return _shift2End; }
			set { _shift2End = value; }
		}

		private char? _schedulingType;
		public virtual char? SchedulingType
		{
			get { return _schedulingType; }
			set { _schedulingType = value; }
		}

		private Gen_AdministrationItem _type;
		public virtual Gen_AdministrationItem Type
		{
			get { return _type; }
			set
			{
				_type = value;
			}
		}

		private Orh_Hol_WorkingCalendar _workingCalendar;
		public virtual Orh_Hol_WorkingCalendar WorkingCalendar
		{
			get { return _workingCalendar; }
			set
			{
				_workingCalendar = value;
			}
		}
		#endregion

		#region Equals y HashCode
		/// <summary>
		/// The hash depends only on ID.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion

	}
}
