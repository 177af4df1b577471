/*
 * Stores an int value for a pair made of an employee id and a profile id, as an NHibernate entity
 * with a composite key. DomainObjectID holds the two ints and defines equality on both and an XOR
 * hash. EmployeeId and ProfileId on the outer class read the ints from the inherited id, and Value
 * is the only settable data. Properties lists the names EmployeeId, ProfileId and Value.
 */
using System;


namespace integradbaccess.Domain
{
    [System.Serializable()]
    public class R_Employee_PotentialProfessionalProfile : integradbaccess.Core.DomainObject<R_Employee_PotentialProfessionalProfile.DomainObjectID>
    {

        #region Constructors

        public R_Employee_PotentialProfessionalProfile() { }

        public R_Employee_PotentialProfessionalProfile(DomainObjectID id)
        {
            base.ID = id;
        }

        #endregion
        #region Composite Id Properties

        /// <summary>
        /// Read-only pass-through to the key; changing it requires assigning a new DomainObjectID.
        /// </summary>
        public virtual int EmployeeId
        {
            get { return id.EmployeeId; }
        }

        public virtual int ProfileId
        {
            get { return id.ProfileId; }
        }

        #endregion

        #region EmployeeProfile

        /// <summary>
        /// A plain int with no range check; it is 0 until set.
        /// </summary>
        private int _value;

        public virtual int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        #region HashCode

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        #region Class "DomainObjectID"

        [System.Serializable()]
        public class DomainObjectID
        {
            #region Constructors

            public DomainObjectID() { }

            /// <summary>
            /// Stores both ids as given without validation, so 0 or negative ids are accepted.
            /// </summary>
            public DomainObjectID(int EmployeeId, int ProfileId)
            {
                _employeeId = EmployeeId;
                _profileId = ProfileId;
            }

            #endregion
            #region Composite ID Properties

            #region EmployeeId

            private int _employeeId;
            public int EmployeeId
            {
                get { return _employeeId; }
                protected set { _employeeId = value; }
            }

            #endregion
            #region ProfileId

            private int _profileId;
            public int ProfileId
            {
                get { return _profileId; }
                protected set { _profileId = value; }
            }

            #endregion

            #endregion

            #region Equals & GetHashCode

            /// <summary>
            /// Keys are equal only when both ids match; a reference-equality check short-circuits
            /// first.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == this)
                {
                    return true;
                }
                if (obj == null)
                {
                    return false;
                }

                DomainObjectID compositeKey = obj as DomainObjectID;

                if (compositeKey == null)
                {
                    return false;
                }
                if (EmployeeId != compositeKey.EmployeeId)
                {
                    return false;
                }
                if (ProfileId != compositeKey.ProfileId)
                {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                // XOR of the two ids: employee 5 with profile 3 gives 6, the same as employee 3
                // with profile 5, and Equals still separates such pairs.
                return EmployeeId.GetHashCode() ^ ProfileId.GetHashCode();
            }

            #endregion
        }

        #endregion

        #region Properties

        public struct Properties
        {
            public const string EmployeeId = "EmployeeId";
            public const string ProfileId = "ProfileId";
            public const string Value = "Value";
        }

        #endregion
    }
}
