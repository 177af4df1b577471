/*
 * Links a test to an employee through a composite key of test ID and employee ID, and stores the
 * employee's answer. The nested DomainObjectID is that key: it gives value equality and a hash
 * over both numbers. The entity's TestID and EmployeeID read through the key, and the entity's own
 * hash is the key's hash.
 */
using System;
namespace integradbaccess.Domain
{
    /// <summary >
    /// Código para resolver la prueba asignada al trabajador
    /// </summary >
    [Serializable]
    public class R_JobOfferTestStage_Employee : Core.DomainObject<R_JobOfferTestStage_Employee.DomainObjectID>
    {
        #region Fields
        private string _answer;

        #region Composite Property Constants
        public struct Properties
        {
            public struct CompositeID
            {
                public const string TestID = "ID.TestID";
                public const string EmployeeID = "ID.EmployeeID";
            }
            public const string ID = "ID";
            public const string Answer = "Answer";
        }
        #endregion // END Composite Property Constants

        #endregion // END Fields

        #region Constructors
        public R_JobOfferTestStage_Employee()
        {
        }

        public R_JobOfferTestStage_Employee(R_JobOfferTestStage_Employee.DomainObjectID id)
        {
            base.ID = id;
        }

        #region DomainObjectID
        /// <summary>
        /// A composite key is serializable, as NHibernate expects of composite identifiers; two
        /// keys are equal when both parts match.
        /// </summary>
        [Serializable]
        public class DomainObjectID
        {
            public DomainObjectID()
            {
            }

            /// <summary>
            /// Fixes both parts of the key. The setters are protected, so outside derived classes a
            /// key can't be changed after it is constructed.
            /// </summary>
            public DomainObjectID(int TestID, int EmployeeID)
            {
                _testID = TestID;
                _employeeID = EmployeeID;
            }

            private int _testID;
            public int TestID
            {
                get
                {
                    return _testID;
                }
                protected set
                {
                    _testID = value;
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
                // Both parts must match; null or an object that isn't a DomainObjectID compares
                // unequal.
                if (TestID != that.TestID) return false;
                if (EmployeeID != that.EmployeeID) return false;
              
                return true;
            }

            public override int GetHashCode()
            {
                // XOR of the two IDs: TestID 3 and EmployeeID 5 give 3 ^ 5 = 6. The swapped pair
                // (5, 3) also gives 6, but Equals still tells the two apart.
                int result = TestID;
                result = result ^ EmployeeID.GetHashCode();
     
                return result;
            }

        }
        #endregion DomainObjectID
        #endregion // END Constructors


        #region Methods
        /// <summary>
        /// Read from the key, so the entity needs an ID before these are used; they have no
        /// setters.
        /// </summary>
        public virtual int TestID
        {
            get
            {
                return this.id.TestID;
            }
        }

        public virtual int EmployeeID
        {
            get
            {
                return this.id.EmployeeID;
            }
        }

        #region Answer Property
        public virtual string Answer
        {
            get
            {
                return _answer;
            }
            set
            {
                _answer = value;
            }
        }
        #endregion // END Answer Property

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
