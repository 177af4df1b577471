/*
 * Links a career-development process to a competence with a numeric value and remarks. It is keyed
 * by a composite DomainObjectID made of the process and competence identifiers. The entity's
 * ProcessId and CompetenceId are read-only views into that key, and its hash delegates to the
 * key's hash.
 */
using System;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.Domain
{
    [Serializable]
    public class R_EmployeeCareerDevelopmentProcess_Competence : DomainObject<R_EmployeeCareerDevelopmentProcess_Competence.DomainObjectID>
    {
        #region Fields
        private double _value;
        private string _remarks;

        #endregion Fields

        #region Constructors
        public R_EmployeeCareerDevelopmentProcess_Competence()
        {
        }

        /// <summary>
        /// Takes a ready-built key; this is the entity constructor that sets the identifiers.
        /// </summary>
        public R_EmployeeCareerDevelopmentProcess_Competence(R_EmployeeCareerDevelopmentProcess_Competence.DomainObjectID id)
        {
            ID = id;
        }	
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Reads through the key held in the id field. There is no setter here, so the identifiers
        /// are changed through the key.
        /// </summary>
        public virtual int ProcessId
        {
            get { return this.id.ProcessId; }
        }
	
        public virtual int CompetenceId
        {
            get { return this.id.CompetenceId; }
        }
	
        public virtual double Value
        {
            get { return _value; }
            set { _value = value; }
        }
	
        public virtual string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }

        #endregion Properties

        /// <summary>
        /// Delegates to DomainObjectID.GetHashCode, so equal keys give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public struct Properties
        {
            public const string ProcessId = "ProcessId";
            public const string CompetenceId = "CompetenceId";
            public const string Value = "Value";
            public const string Remarks = "Remarks";
        }

        /// <summary>
        /// Clase interna para ID compuesto
        /// </summary>
        [Serializable]
        public class DomainObjectID
        {
            #region Fields
            private int _processId;
            private int _competenceId;                                
            #endregion Fields

            #region Constructors
            /// <summary>
            /// Leaves both identifiers at 0.
            /// </summary>
            public DomainObjectID()
            {
            }

            public DomainObjectID(int ProcessId, int CompetenceId)
            {
                _processId = ProcessId;
                _competenceId = CompetenceId;
            }
            #endregion Constructors
            
            #region Properties
            /// <summary>
            /// The setter is protected, so outside code fixes the values through the two-argument
            /// constructor.
            /// </summary>
            public int ProcessId
            {
                get { return _processId; }
                protected set { _processId = value; }
            }

            public int CompetenceId
            {
                get { return _competenceId; }
                protected set { _competenceId = value; }
            }                        
            #endregion Properties
            
            #region Overrides of Object
            /// <summary>
            /// Returns true for the same reference and false for null or a non-DomainObjectID.
            /// Otherwise it returns true only when both ProcessId and CompetenceId match.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if (obj == null) return false;

                DomainObjectID idObj = obj as DomainObjectID;
                if (idObj == null) return false;

                if (this.ProcessId != idObj.ProcessId) return false;
                if (this.CompetenceId != idObj.CompetenceId) return false;                
                
                return true;
            }

            public override int GetHashCode()
            {
                // This is the XOR of the two int hashes, which are the values themselves. For
                // example, (3, 5) gives 3 ^ 5 = 6, and so does (5, 3); Equals still tells such
                // pairs apart.
                return this.ProcessId.GetHashCode() ^ this.CompetenceId.GetHashCode();
            }
            #endregion Overrides of Object
        }
    } 
}
