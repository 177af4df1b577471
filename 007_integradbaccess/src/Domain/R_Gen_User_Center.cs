/*
 * Links one user to one administration item used as a center, as a record with a two-part key. The
 * key is a DomainObjectID built from the user ID and the center ID. UserId and CenterId read their
 * values from that key. The Center and User properties hold the related objects on their own. Two
 * keys are equal when both IDs match, and the hash combines the same two values.
 */
using System;

namespace integradbaccess.Domain
{
    [Serializable]
    public class R_Gen_User_Center : Core.DomainObject<R_Gen_User_Center.DomainObjectID>
    {
        private Gen_AdministrationItem _center;
        private Gen_User _user;
        
        public R_Gen_User_Center() { }

        public R_Gen_User_Center(DomainObjectID id)
        {
            ID = id;
        }

        /// <summary>
        /// Comes from the composite key, not from User; the key and the User reference are separate
        /// fields and nothing here keeps them in step.
        /// </summary>
        public virtual int UserId
        {
            get { return id.UserId; }
        }

        public virtual int CenterId
        {
            get { return id.CenterId; }
        }

        public virtual Gen_AdministrationItem Center
        {
            get { return _center; }
            set { _center = value; }
        }

        public virtual Gen_User User
        {
            get { return _user; }
            set { _user = value; }
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Serializable composite key; it must keep Equals and GetHashCode in agreement so keys
        /// work in dictionaries and sets.
        /// </summary>
        [Serializable]
        public class DomainObjectID
        {
            #region CONSTRUCTORS

            public DomainObjectID() { }

            public DomainObjectID(int UserId, int CenterId)
            {
                this._userId = UserId;
                this._centerId = CenterId;
            }

            #endregion CONSTRUCTORS

            #region PROPERTIES

            private int _userId;
            public int UserId
            {
                get { return _userId; }
                // The protected setter means that, outside subclasses, the value is fixed by the
                // two-argument constructor.
                protected set { _userId = value; }
            }

            private int _centerId;
            public int CenterId
            {
                get { return _centerId; }
                protected set { _centerId = value; }
            }

            #endregion PROPERTIES

            #region Equals

            public override bool Equals(object obj)
            {
                // First checks for the same reference, then null, then the type, and then compares
                // both IDs.
                if (obj == this) { return true; }
                if (obj == null) { return false; }
                DomainObjectID o = obj as DomainObjectID;
                if (o == null) { return false; }

                if (!this.UserId.Equals(o.UserId)) { return false; }
                if (!this.CenterId.Equals(o.CenterId)) { return false; }

                return true;
            }

            public override int GetHashCode()
            {
                // The XOR is symmetric: user 1 with center 2 and user 2 with center 1 both hash to
                // 3, and equal IDs such as 5 and 5 give 0, so such keys collide but Equals still
                // tells them apart.
                int returnValue = UserId.GetHashCode();
                returnValue ^= CenterId.GetHashCode();

                return returnValue;
            }
            #endregion Equals
        }

        public struct Properties
        {
            public const string ID = "ID";
            public const string Center = "Center";
            public const string User = "User";

            /// <summary>
            /// Dotted paths that reach into the key's parts, for use where the two IDs are named
            /// separately.
            /// </summary>
            public struct CompositeID
            {
                public const string UserId = "ID.UserId";
                public const string CenterId = "ID.CenterId";
            }
        }
    }
}
