/*
 * Persistent link row joining an experience id and a job id, identified by a composite key class
 * instead of a single number. The nested DomainObjectID holds the two ints and defines equality
 * and hashing on them, and the entity's own hash delegates to it. Beyond the key, the row carries
 * a compulsory flag, remarks capped at 400 characters by their setter, and a
 * Gen_AdministrationItem reference.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;
using integradbaccess.Domain;

namespace integradbaccess.Domain
{
    [Serializable]
    public class R_Job_ExternalExperience :DomainObject< R_Job_ExternalExperience.DomainObjectID >
    {
        #region DomainObjectID

        /// <summary>
        /// Composite key with value equality. Two separately built keys with the same pair identify
        /// the same row.
        /// </summary>
        [Serializable]
        public class DomainObjectID
        {
            private int _experienceId;
            private int _jobId;

            #region Constructor

            public DomainObjectID()
            {
            }

            /// <summary>
            /// Parameter order is experience id, then job id. Swapping them gives a different key.
            /// </summary>
            public DomainObjectID(int ExperienceId, int ExperienceJobId)
            {
                _experienceId = ExperienceId;
                _jobId = ExperienceJobId;
            }

            #endregion

            public int ExperienceId
            {
                get { return _experienceId; }
                // The setters are protected, so outside code can set the pair only through the
                // constructor.
                protected set { _experienceId = value; }
            }
            public int ExperienceJobId
            {
                get { return _jobId; }
                protected set { _jobId = value; }
            }
            public override bool Equals(object obj)
            {
                // Reference check first. Here == compares references, since no operator is
                // overloaded.
                if (obj == this)
                    return true;
                if (obj == null)
                    return false;

                // Any DomainObjectID, including a subclass instance, is compared field by field.
                // Objects of other types are never equal.
                DomainObjectID temp = obj as DomainObjectID;
                if (temp == null)
                    return false;

                if (ExperienceId != temp.ExperienceId)
                    return false;
                if (ExperienceJobId != temp.ExperienceJobId)
                    return false;

                return true;
            }

            public override int GetHashCode()
            {
                // XOR of the two ints. (3, 5) and (5, 3) both hash to 6, and any equal pair such
                // as (2, 2) hashes to 0. Equals tells these collisions apart.
                return ExperienceId.GetHashCode() ^ ExperienceJobId.GetHashCode();
            }
        }
        #endregion

        #region Constants

        /// <summary>
        /// Names that address the properties. Key fields go through the ID path, for example
        /// ID.ExperienceId.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            public struct CompositeID
            {
                public const string ExperienceId = "ID.ExperienceId";
                public const string ExperienceJobId = "ID.ExperienceJobId";
            }
            public const string IsCompulsory = "IsCompulsory";
            public const string ExpRemarks = "ExpRemarks";
            public const string ExternalExperience = "ExternalExperience";
        }
        public struct Constraints
        {
            public const int Remarks_MAXLENGTH = 400;
        }

        #endregion

        #region Protected variables
        private bool? _isCompulsory;
        private string _remarks;
        private Gen_AdministrationItem _externalExperience;
        #endregion

        #region Contructors

        public R_Job_ExternalExperience()
        {
        }


        public R_Job_ExternalExperience(R_Job_ExternalExperience.DomainObjectID id)
        {
            this.ID = id;
        }
        #endregion

        #region Public Members

        // ----PROPIEDADES HEREDADAS DE DOMAINOBJECT ID----//
        #region ExperienceId
        public virtual int ExperienceId
        {
            get
            {
                // Read-only view through ID. It needs ID to be set, which the ID constructor does.
                return this.ID.ExperienceId;
            }
        }
        #endregion

        #region ExperienceJobId
        public virtual int ExperienceJobId
        {
            get
            {
                return this.ID.ExperienceJobId;
            }
        }
        #endregion
        // ----------------------------------- //

        #region IsCompulsory

        public virtual bool? IsCompulsory
        {
            get
            {
                return this._isCompulsory;
            }
            set
            {
                this._isCompulsory = value;
            }
        }
        #endregion

        #region Remarks
        /// <summary>
        /// The Remarks property is directly mapped with the column
        /// <c>ExpRemarks</c> of table <c>R_Job_ExternalExperience</c>
        /// with type nvarchar(400)
        /// </summary>
        public virtual string Remarks
        {
            get
            {
                return this._remarks;
            }
            set
            {
                // Null is accepted. A value over 400 characters, for example 401, is logged and
                // dropped, leaving the previous remarks in place with no exception, while exactly
                // 400 is stored.
                if (value != null && value.Length > Constraints.Remarks_MAXLENGTH)
                {
                    string errLog = "R_Job_ExternalExperience.ExpRemarks " +
                        "MAX LEN(" + Constraints.Remarks_MAXLENGTH + ") " +
                        "Excedida: " + value.Length + "; " +
                        "Valor: " + value;
                    Log.Write(errLog, Log.ERROR);
                    return;
                }
                this._remarks = value;
            }
        }
        #endregion

        #region ExternalExperience

        public virtual Gen_AdministrationItem ExternalExperience
        {
            get
            {
                return this._externalExperience;
            }
            set
            {
                // Assigning this reference does not touch the composite ID.
                this._externalExperience = value;
            }
        }
        #endregion

        #endregion

        #region Overriden Members

        #region GetHashCode
        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// <b>GetHashCode()</b> is suitable for use in hashing algorithms 
        /// and data structures like a hash table.
        /// </summary>
        /// <returns>A hash code for the current <b>Object</b></returns>
        public override int GetHashCode()
        {
            // Delegates to the key's XOR hash, so entities with the same pair hash alike.
            return ID.GetHashCode();
        }
        #endregion

        #endregion

    }
}
