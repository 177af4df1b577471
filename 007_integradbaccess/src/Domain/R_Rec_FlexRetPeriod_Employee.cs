/*
 * Links an employee to a period through a composite key of period ID and employee ID, and also
 * holds direct references to both objects. The nested DomainObjectID is the key: it gives value
 * equality and a hash over the two numbers. The entity's PeriodID and EmployeeID read through the
 * key, and the entity's hash comes from it.
 */
using System;
namespace integradbaccess.Domain
{
    /// <summary >
    /// Empleado seleccionado para un periodo de Reestructuración Flexible.
    /// </summary >
    [Serializable]
    public class R_Rec_FlexRetPeriod_Employee : Core.DomainObject<R_Rec_FlexRetPeriod_Employee.DomainObjectID>
    {
        #region Fields
        /// <summary>
        /// The Period and Employee references are set apart from the composite key; nothing here
        /// keeps them matching PeriodID and EmployeeID, so both must be assigned consistently.
        /// </summary>
        private Orh_Rec_FlexRetPeriod _period;
        private Orh_Emp_Employee _employee;

        #region Composite Property Constants
        /// <summary>
        /// CompositeID gives paths such as "ID.PeriodID" that reach the key's parts in criteria,
        /// while Period and Employee name the references.
        /// </summary>
        public struct Properties
        {
            public struct CompositeID
            {
                public const string PeriodID = "ID.PeriodID";
                public const string EmployeeID = "ID.EmployeeID";
            }
            public const string ID = "ID";
            public const string Period = "Period";
            public const string Employee = "Employee";
        }
        #endregion // END Composite Property Constants

        #endregion // END Fields

        #region Constructors
        public R_Rec_FlexRetPeriod_Employee()
        {
        }

        public R_Rec_FlexRetPeriod_Employee(R_Rec_FlexRetPeriod_Employee.DomainObjectID id)
        {
            base.ID = id;
        }

        #region DomainObjectID
        [Serializable]
        public class DomainObjectID
        {
            public DomainObjectID()
            {
            }

            /// <summary>
            /// Fixes both parts of the key. The setters are protected, so outside derived classes
            /// the key can't be changed after it is constructed.
            /// </summary>
            public DomainObjectID(int PeriodID, int EmployeeID)
            {
                _periodID = PeriodID;
                _employeeID = EmployeeID;
            }

            private int _periodID;
            public int PeriodID
            {
                get
                {
                    return _periodID;
                }
                protected set
                {
                    _periodID = value;
                }
            }

            private int _employeeID;
            public int EmployeeID
            {
                get
                {
                    return _employeeID;
                }
                protected set
                {
                    _employeeID = value;
                }
            }

            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if (obj == null) return false;
                DomainObjectID that = obj as DomainObjectID;
                if (that == null) return false;
                // Both parts must match; null or an object of another type compares unequal.
                if (PeriodID != that.PeriodID) return false;
                if (EmployeeID != that.EmployeeID) return false;
              
                return true;
            }

            public override int GetHashCode()
            {
                // XOR of the two IDs: period 4 and employee 6 give 4 ^ 6 = 2. The swapped pair (6,
                // 4) gives 2 as well, but Equals distinguishes them.
                int result = PeriodID;
                result = result ^ EmployeeID.GetHashCode();
     
                return result;
            }

        }
        #endregion DomainObjectID
        #endregion // END Constructors


        #region Methods
        /// <summary>
        /// Read from the key, not from Period, so the entity needs an ID before this is read.
        /// </summary>
        public virtual int PeriodID
        {
            get
            {
                return this.id.PeriodID;
            }
        }

        public virtual int EmployeeID
        {
            get
            {
                return this.id.EmployeeID;
            }
        }

        #region Period Property
        public virtual Orh_Rec_FlexRetPeriod Period
        {
            get
            {
                return _period;
            }
            set
            {
                _period = value;
            }
        }
        #endregion // END Period Property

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

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing 
        /// algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Delegates to the key's XOR hash, so entities with equal keys hash alike.
            return this.ID.GetHashCode();
        }
        #endregion // END Methods
    }
}
