/*
 * Records a schedule request for one employee on one day, with start and end times, remarks, a
 * char status and the working calendar it applies to. It is a serializable domain object keyed by
 * an int ID from DomainObject. All setters store values as given, with no validation or logging.
 */
#region

using System;

#endregion

namespace integradbaccess.Domain
{
    /// <summary>
    /// Tabla: Orh_Sch_EmployeeScheduleRequest
    /// </summary>
    [Serializable]
    public class Orh_Sch_EmployeeScheduleRequest : integradbaccess.Core.DomainObject<int>
    {
        public struct Constants
        {
            public struct STATUS
            {
                /// <summary>
                /// Status is a plain char, and a new object holds '\0', which is neither of these
                /// codes.
                /// </summary>
                public const char PLANIFICATED = 'P';
                public const char CLOSED = 'C';
            }
        }

        public struct Properties
        {
            public const string Employee = "Employee";
            public const string DayDate = "DayDate";
            public const string Start = "Start";
            public const string End = "End";
            public const string Remarks = "Remarks";
            public const string ID = "ID";
            public const string Status = "Status";
            public const string WorkingCalendar = "WorkingCalendar";
        }
        
        #region Private variables
        /// <summary>
        /// These are three separate DateTime fields. The class does not tie DayDate to Start and
        /// End or check that Start comes before End, so callers must keep them consistent.
        /// </summary>
        private DateTime _dayDate;
        private DateTime _start;
        private DateTime _end;
        private string _remarks;
        private char _status;

        private Orh_Emp_Employee _employee;
        private Orh_Hol_WorkingCalendar _workingCalendar;
        #endregion

        public Orh_Sch_EmployeeScheduleRequest()
        {
        }

        public Orh_Sch_EmployeeScheduleRequest(int id)
        {
            ID = id;
        }
        #region Public
        public virtual DateTime DayDate 
        { 
            get { return _dayDate; }
            set { _dayDate = value; }
        }

        public virtual DateTime Start
        {
            get { return _start; }
            set { _start = value; }
        }

        public virtual DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }

        public virtual string Remarks
        {
            get { return _remarks; }
            set { _remarks = value;}
        }

        public virtual char Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public virtual Orh_Emp_Employee Employee
        {
            get { return _employee; }
            set { _employee = value;}
        }

        public virtual Orh_Hol_WorkingCalendar WorkingCalendar
        {
            get { return _workingCalendar; }
            set { _workingCalendar = value;}
        }
        #endregion
        /// <summary>
        /// The hash depends only on ID, so ID must not change while the object is stored in a hash
        /// set or used as a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
