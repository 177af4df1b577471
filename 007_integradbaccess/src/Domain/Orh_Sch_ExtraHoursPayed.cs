/*
 * Holds a payment record for one employee's extra hours in a month under a working calendar. It
 * stores hours paid, an optional amount, a char status and optional sent and verified dates. It is
 * a serializable domain object keyed by an int ID from DomainObject, and all setters store values
 * unchanged.
 */
#region

using System;
using integradbaccess.util;

#endregion

namespace integradbaccess.Domain
{
    /// <summary>
    /// Tabla: Orh_Sch_ExtraHoursPayed
    /// Descripción: clase de extra horas pagadas
    /// </summary>
    [Serializable]
    public class Orh_Sch_ExtraHoursPayed : integradbaccess.Core.DomainObject<int>
    {
        public struct Constants
        {
            public struct STATUS
            {
                /// <summary>
                /// 'E' (SENT) and 'V' (VERIFIED) pair with DateSended and DateVerified by name, but
                /// nothing here sets those dates when Status changes.
                /// </summary>
                public const char IN_COURSE = 'C';
                public const char SENT = 'E';
                public const char VERIFIED = 'V';
            }
        }

        public struct Properties
        {
            public const string Employee = "Employee";
            public const string DateSended = "DateSended";
            public const string DateVerified = "DateVerified";
            public const string QuantityPayed = "QuantityPayed";
            public const string HoursPayed = "HoursPayed";
            public const string Month = "Month";
            public const string ID = "ID";
            public const string Status = "Status";
            public const string WorkingCalendar = "WorkingCalendar";
        }
        
        #region Private variables
        /// <summary>
        /// Month is a full DateTime that this class does not normalise, so two records for the same
        /// month may differ in day or time.
        /// </summary>
        private DateTime _month;
        /// <summary>
        /// HoursPayed is non-nullable and defaults to 0, while QuantityPayed is nullable. An amount
        /// can therefore be missing while hours are always present.
        /// </summary>
        private Double _hoursPayed;
        private Nullable<Double> _quantityPayed;
        private char _status;
        private Nullable<DateTime> _dateSended;
        private Nullable<DateTime> _dateVerified;

        private Orh_Emp_Employee _employee;
        private Orh_Hol_WorkingCalendar _workingCalendar;
        #endregion

        public Orh_Sch_ExtraHoursPayed()
        {
        }

        public Orh_Sch_ExtraHoursPayed(int id)
        {
            ID = id;
        }
        #region Public
        public virtual DateTime Month 
        { 
            get { return _month; }
            set { _month = value; }
        }

        public virtual Double HoursPayed
        {
            get { return _hoursPayed; }
            set { _hoursPayed = value; }
        }

        public virtual Nullable<Double> QuantityPayed
        {
            get { return _quantityPayed; }
            set { _quantityPayed = value; }
        }

        public virtual char Status
        {
            get { return _status; }
            set { _status = value;}
        }

        public virtual Nullable<DateTime> DateSended
        {
            get { return _dateSended; }
            set { _dateSended = value; }
        }

        public virtual Nullable<DateTime> DateVerified
        {
            get { return _dateVerified; }
            set { _dateVerified = value; }
        }

        public virtual Orh_Emp_Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }

        public virtual Orh_Hol_WorkingCalendar WorkingCalendar
        {
            get { return _workingCalendar; }
            set { _workingCalendar = value; }
        }
        #endregion
        /// <summary>
        /// The hash is from ID alone, so it shifts if ID is reassigned after hashing.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
