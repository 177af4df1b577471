/*
 * Holds one day of an employee's recorded schedule: the day, start and end times, remarks, and a
 * one-character status with send and verification dates. It also links to the employee and a
 * working calendar. Every property stores its value as given. No setter checks ranges, the order
 * of Start and End, or status codes.
 */
using System;
using System.Data.SqlTypes;
using integradbaccess.util;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
	[Serializable]
	public class Orh_Sch_EmployeeScheduleReality : DomainObject<int>
	{

		/// <summary>
		/// These are codes for the Status field; the setter does not restrict Status to them.
		/// </summary>
		public struct Constants
		{
			public const char STATUS_VERIFIED = 'V';
			public const char STATUS_ONCOURSE = 'C';
			public const char STATUS_SENT = 'E';
		}

		public struct Properties
		
		{
			public const string ID = "ID";
			public const string DayDate = "DayDate";
			public const string Start = "Start";
			public const string End = "End";
			public const string Remarks = "Remarks";
			public const string Status = "Status";
			public const string DateSended = "DateSended";
			public const string DateVerified = "DateVerified";
			public const string Employee = "Employee";
			public const string WorkingCalendar = "WorkingCalendar";
		}

        
		public Orh_Sch_EmployeeScheduleReality()
		{
		}
		
		public Orh_Sch_EmployeeScheduleReality( int id )
		{
			this.ID = id;
		}
		
		/// <summary>
		/// DayDate, Start and End are non-nullable, so an unset value reads as DateTime.MinValue.
		/// </summary>
		private DateTime _dayDate;
		public virtual DateTime DayDate 
		{
			set
			{
				
				_dayDate = value;
				
			}
			get
			{
				return _dayDate;
			}
		}
		
		private DateTime _start;
		public virtual DateTime Start 
		{
			set
			{
				
				_start = value;
				
			}
			get
			{
				return _start;
			}
		}
		
		private DateTime _end;
		public virtual DateTime End 
		{
			set
			{
				
				_end = value;
				
			}
			get
			{
				return _end;
			}
		}
		
		private string _remarks;
		public virtual string Remarks 
		{
			set
			{
				_remarks = value;
			}
			get
			{
				return _remarks;
			}
		}
		
		/// <summary>
		/// A char that defaults to '\0', which matches none of the Constants codes until it is set.
		/// </summary>
		private char _status;
		public virtual char Status 
		{
			set
			{
				
				_status = value;
				
			}
			get
			{
				return _status;
			}
		}
		
		/// <summary>
		/// Nullable, unlike the three times above, so it may stay null.
		/// </summary>
		private Nullable<DateTime> _dateSended;
		public virtual Nullable<DateTime> DateSended 
		{
			set
			{
				
				_dateSended = value;
				
			}
			get
			{
				return _dateSended;
			}
		}
		
		private Nullable<DateTime> _dateVerified;
		public virtual Nullable<DateTime> DateVerified 
		{
			set
			{
				
				_dateVerified = value;
				
			}
			get
			{
				return _dateVerified;
			}
		}
		
		private Orh_Emp_Employee _employee;
		public virtual Orh_Emp_Employee Employee 
		{
			set
			{
				_employee = value;
			}
			get
			{
				return _employee;
			}
		}
		
		/// <summary>
		/// Working calendar reference, assigned without checks.
		/// </summary>
		private Orh_Hol_WorkingCalendar _workingCalendar;
		public virtual Orh_Hol_WorkingCalendar WorkingCalendar 
		{
			set
			{
				_workingCalendar = value;
			}
			get
			{
				return _workingCalendar;
			}
		}
		

		/// <summary>
		/// The hash is the integer ID itself.
		/// </summary>
		public override int GetHashCode()
        {
            return this.ID;
        }
	}
}
