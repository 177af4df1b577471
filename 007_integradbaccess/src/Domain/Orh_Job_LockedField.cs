/*
 * Represents a locked field of a job as an NHibernate entity whose id is a composite key of a job
 * and a short field code. The nested DomainObjectID holds both parts, validates the code in its
 * constructor, and defines value equality and hashing over the two parts, which NHibernate
 * composite ids depend on. Constants.Fields lists the field codes, and Constraints caps a code at
 * 2 characters. Properties gives the dotted paths ID.GenericJob and ID.LockedField for querying
 * the key parts by name.
 */
using System;

using integradbaccess.util;

namespace integradbaccess.Domain
{
    [System.Serializable()]
    public class Orh_Job_LockedField : integradbaccess.Core.DomainObject<Orh_Job_LockedField.DomainObjectID>
    {
        #region Constructors

        public Orh_Job_LockedField() {}

        public Orh_Job_LockedField(DomainObjectID id)
        {
            base.ID = id;
        }

        #endregion
        #region HashCode

        /// <summary>
        /// Delegates to the composite key's hash, so entities with equal keys hash alike.
        /// </summary>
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

            public DomainObjectID() {}

            /// <summary>
            /// The job is stored first. If the code is null or longer than 2 characters, the error
            /// is logged and the constructor returns, leaving LockedField null while GenericJob is
            /// already set; e.g. "MI" is stored but "MIX" is rejected.
            /// </summary>
            public DomainObjectID(Orh_Job_Job genericJob, string lockedField)
            {
                _genericJob = genericJob;

                #region LockedField

                // Verify not null
                if (lockedField == null)
                {
                    string msg = "Orh_Job_LockedField.DomainObjectID LockedField: asignación de NULL a campo no anulable";
                    Log.Write(msg, Log.ERROR);
                    return;
                }

                // Verify length
                if (lockedField.Length > Constraints.LockedField_MAXLENGTH)
                {
                    string msg = "Orh_Job_LockedField.DomainObjectID LockedField MAX LEN(" + Constraints.LockedField_MAXLENGTH + ") Excedida: " + lockedField.Length + "; Valor: " + lockedField;
                    Log.Write(msg, Log.ERROR);
                    return;
                }
                _lockedField = lockedField;

                #endregion
            }

            #endregion

            #region Composite ID Properties
            #region GenericJob

            private Orh_Job_Job _genericJob;
            public virtual Orh_Job_Job GenericJob
            {
                get { return _genericJob; }
                set { _genericJob = value; }
            }

            #endregion
            #region LockedField

            private string _lockedField;
            /// <summary>
            /// The setter is protected, so C# callers outside the class hierarchy set the code only
            /// through the constructor.
            /// </summary>
            public string LockedField
            {
                get { return _lockedField; }
                protected set { _lockedField = value; }
            }

            #endregion
            #endregion

            #region Equals & GetHashCode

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
                // The != operator on Orh_Job_Job compares references unless that class overloads
                // the operator; the codes below are compared by string value.
                if (GenericJob != compositeKey.GenericJob)
                {
                    return false;
                }
                if (LockedField != compositeKey.LockedField)
                {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                // Combines both parts with XOR, consistent with Equals comparing exactly these two
                // parts.
                return GenericJob.GetHashCode() ^ LockedField.GetHashCode();
            }

            #endregion
        }

        #endregion

        #region Constants

        public struct Constants
        {
            /// <summary>
            /// Codes meant for LockedField; each one fits the 2-character limit.
            /// </summary>
            public struct Fields
            {
                public const string MISSION = "MI";
                public const string RESPONSABILITIES = "RE";
                public const string COMPETENCES = "P4";
            }
        }

        #endregion
        #region Constraints

        public struct Constraints
        {
            public const int LockedField_MAXLENGTH = 2;
        }

        #endregion
        #region Properties

        public struct Properties
        {
            public const string ID = "ID";
            /// <summary>
            /// Dotted paths that reach into the composite key, for use in criteria such as a test
            /// on "ID.LockedField".
            /// </summary>
            public struct CompositeID
            {
                public const string GenericJob = "ID.GenericJob";
                public const string LockedField = "ID.LockedField";
            }
        }

        #endregion
	}
}
