/*
 * Models the link between a competence and a generic training material. It is keyed by a composite
 * DomainObjectID of the two ids, with optional from and to levels and references to both linked
 * objects. The nested key class supplies the value equality and hashing that the entity's
 * GetHashCode relies on. Properties names the key parts as the paths ID.CompId and ID.MaterialId
 * for queries.
 */
using System;

using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    #region Clase principal
    [Serializable]
    public class R_Competence_Material : DomainObject<R_Competence_Material.DomainObjectID>
    {
        #region Propiedades

        public struct Properties // PropertyNames
        {
            public const string ID = "ID";
            public const string FromLevel = "FromLevel";
            public const string ToLevel = "ToLevel";
            public const string Competence = "Competence";
            public const string TrainingMaterial = "TrainingMaterial";
            /// <summary>
            /// Paths into the composite key, in the same ID.Part form as the ID.JobId criterion
            /// used by the DAOs.
            /// </summary>
            public struct CompositeID
            {
                public const string CompId = "ID.CompId";
                public const string MaterialId = "ID.MaterialId";
            }

        }
        #region Variables Referencia

        private Orh_Com_Competence _competence;

        private Orh_Tra_GenericTrainingMaterial _trainingMaterial;

        #endregion

        #region ctors
        public R_Competence_Material()
        {
        }

        public R_Competence_Material(
            DomainObjectID id)
        {
            base.ID = id;
        }
        #endregion

        #region Propiedades Variables Locales

        /// <summary>
        /// Nullable levels; nothing checks that FromLevel is not above ToLevel.
        /// </summary>
        private int? _fromLevel;
        private int? _toLevel;
        #endregion

        /// <summary>
        /// Read-only views of the key parts, taken from the id field. They change only when a new
        /// key is assigned.
        /// </summary>
        public virtual int CompId
        {
            get { return this.id.CompId; }
        }

        public virtual int MaterialId
        {
            get { return this.id.MaterialId; }
        }

        public virtual int? FromLevel
        {
            get { return _fromLevel; }
            set { _fromLevel = value; }
        }
        public virtual int? ToLevel
        {
            get { return _toLevel; }
            set { _toLevel = value; }
        }

        public virtual Orh_Com_Competence Competence
        {
            get { return _competence; }
            set { _competence = value; }
        }

        public virtual Orh_Tra_GenericTrainingMaterial TrainingMaterial
        {
            get { return _trainingMaterial; }
            set { _trainingMaterial = value; }
        }
        #endregion

        #region Methods

        public override int GetHashCode()
        {
            return
                ID.GetHashCode();
        }

        #endregion

        /// <summary>
        /// A composite key with value semantics: two keys are equal when both ids match.
        /// </summary>
        [Serializable]
        public class DomainObjectID
        {

            #region ctors

            public DomainObjectID()
            {
            }

            public DomainObjectID(
                               int CompId,
                               int MaterialId)
            {
                _compId = CompId;
                _materialId = MaterialId;
            }
            #endregion

            #region Variables Locales

            private int _compId;

            private int _materialId;
            #endregion

            #region Propiedades

            public int CompId
            {
                get { return _compId; }
                // The setters are protected, so outside code fixes the parts through the
                // two-argument constructor.
                protected set { _compId = value; }
            }
            public int MaterialId
            {
                get { return _materialId; }
                protected set { _materialId = value; }
            }
            #endregion
            public override bool Equals(
                object obj)
            {
                // The same reference short-cuts to true before any field is compared.
                if (obj == this)
                {
                    return true;
                }
                if (obj == null)
                {
                    return false;
                }
                // An object that is not a DomainObjectID compares unequal.
                DomainObjectID other = obj as DomainObjectID;
                if (other == null)
                {
                    return false;
                }
                if (this.CompId != other.CompId)
                {
                    return false;
                }
                if (this.MaterialId != other.MaterialId)
                {
                    return false;
                }
                return true;
            }

            public override int GetHashCode()
            {
                // An int's hash is its own value, so key (3, 5) hashes to 3 ^ 5 = 6. Key (5, 3)
                // hashes the same, but Equals still tells the two apart.
                return
                    (CompId).GetHashCode() ^
                    MaterialId.GetHashCode();
            }

        }
    }
    #endregion
}
