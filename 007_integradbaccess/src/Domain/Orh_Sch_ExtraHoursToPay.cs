/*
 * Holds one employee's extra hours for one day, split into day and night hours, with a status code
 * and the dates it was sent and verified. All properties are virtual so NHibernate can proxy the
 * class. The Properties struct gives their names as strings for queries, and Constants.STATUS
 * lists the status codes. Employee and WorkingCalendar refer to other entities, and the hash is
 * taken from the ID.
 */
using System;
namespace integradbaccess.Domain
{
    /// <summary >
    /// Horas extra por trabajador que se tienen que remitir a nómina.
    /// </summary >
    [Serializable]
    public class Orh_Sch_ExtraHoursToPay : Core.DomainObject<int>
    {
        #region Fields
        #region Constants
        public struct Constants
        {
            #region STATUS
            public struct STATUS
            {
                /// <summary>
                /// Status codes for the single-char Status property; its setter doesn't check
                /// values against these.
                /// </summary>
                public const char IN_COURSE = 'C';
                public const char SENT = 'E';
                public const char VERIFIED = 'V';
            }
            #endregion // STATUS

        }
        #endregion // Constants

        private DateTime _dayDate;
        /// <summary>
        /// The hour amounts are nullable, so an unset amount (null) stays distinct from 0 hours.
        /// </summary>
        private System.Nullable <Double> _dayHoursToPay;
        private System.Nullable <Double> _nightHoursToPay;
        /// <summary>
        /// Stays '\0' until it is set, which matches none of the STATUS codes.
        /// </summary>
        private char _status;
        /// <summary>
        /// DateSended and DateVerified stay null until assigned; nothing in this class sets them
        /// when Status changes.
        /// </summary>
        private System.Nullable <DateTime> _dateSended;
        private System.Nullable <DateTime> _dateVerified;
        private Orh_Emp_Employee _employee;
        private Orh_Hol_WorkingCalendar _workingCalendar;

        #region Property Constants
        /// <summary>
        /// Property names as strings for building criteria; each must equal the name of the
        /// property it stands for.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            public const string DayDate = "DayDate";
            public const string DayHoursToPay = "DayHoursToPay";
            public const string NightHoursToPay = "NightHoursToPay";
            public const string Status = "Status";
            public const string DateSended = "DateSended";
            public const string DateVerified = "DateVerified";
            public const string Employee = "Employee";
            public const string WorkingCalendar = "WorkingCalendar";
        }
        #endregion // END Property Constants

        #endregion // END Fields

        #region Constructors
        public Orh_Sch_ExtraHoursToPay()
        {
        }

        /// <summary>
        /// Sets only the key and leaves every other field at its default.
        /// </summary>
        public Orh_Sch_ExtraHoursToPay(int id)
        {
            base.ID = id;
        }
        #endregion // END Constructors


        #region Methods
        #region DayDate Property
        public virtual DateTime DayDate
        {
            get
            {
                return _dayDate;
            }
            set
            {
                _dayDate = value;
            }
        }
        #endregion // END DayDate Property

        #region DayHoursToPay Property
        public virtual System.Nullable <Double> DayHoursToPay
        {
            get
            {
                return _dayHoursToPay;
            }
            set
            {
                _dayHoursToPay = value;
            }
        }
        #endregion // END DayHoursToPay Property

        #region NightHoursToPay Property
        public virtual System.Nullable <Double> NightHoursToPay
        {
            get
            {
                return _nightHoursToPay;
            }
            set
            {
                _nightHoursToPay = value;
            }
        }
        #endregion // END NightHoursToPay Property

        #region Status Property
        public virtual char Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }
        #endregion // END Status Property

        #region DateSended Property
        public virtual System.Nullable <DateTime> DateSended
        {
            get
            {
                return _dateSended;
            }
            set
            {
                _dateSended = value;
            }
        }
        #endregion // END DateSended Property

        #region DateVerified Property
        public virtual System.Nullable <DateTime> DateVerified
        {
            get
            {
                return _dateVerified;
            }
            set
            {
                _dateVerified = value;
            }
        }
        #endregion // END DateVerified Property

        #region Employee Property
        public virtual Orh_Emp_Employee Employee
        {
            get
            {
                return _employee;
            }
            set
            {
                _employee = value;
            }
        }
        #endregion // END Employee Property

        #region WorkingCalendar Property
        public virtual Orh_Hol_WorkingCalendar WorkingCalendar
        {
            get
            {
                return _workingCalendar;
            }
            set
            {
                _workingCalendar = value;
            }
        }
        #endregion // END WorkingCalendar Property

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing 
        /// algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Equal IDs give equal hashes whatever the other fields hold. When ID changes, for
            // example when it is first assigned, the hash changes too, so the object shouldn't sit
            // in a hash set across that change.
            return this.ID.GetHashCode();
        }
        #endregion // END Methods
    }
}
