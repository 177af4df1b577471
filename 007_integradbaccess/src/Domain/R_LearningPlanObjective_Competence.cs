/*
 * Models the link between a learning plan objective and a competence purely by its composite key,
 * with no other data or references. The entity exposes the two ids read-only. It hashes through
 * the nested DomainObjectID, which compares and hashes both parts by value.
 */
using System;

using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    #region Clase principal
    [Serializable]
    public class R_LearningPlanObjective_Competence : DomainObject<R_LearningPlanObjective_Competence.DomainObjectID>
    {
        public struct Properties // PropertyNames
        {
            public const string ID = "ID";

            /// <summary>
            /// Key part paths in the ID.Part form used by criteria queries.
            /// </summary>
            public struct CompositeID
            {
                public const string ObjectiveID = "ID.ObjectiveID";
                public const string CompetenceID = "ID.CompetenceID";

            }
        }

        #region ctors
        public R_LearningPlanObjective_Competence()
        {
        }

        public R_LearningPlanObjective_Competence(
            DomainObjectID id)
        {
            base.ID = id;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Both ids come from the id field, so they can change only when a new key is assigned.
        /// </summary>
        public virtual int ObjectiveID
        {
            get { return this.id.ObjectiveID; }
        }

        public virtual int CompetenceID
        {
            get { return this.id.CompetenceID; }
        }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            return
                ID.GetHashCode();
        }

        #endregion

        [Serializable]
        public class DomainObjectID
        {
            #region Variables locales

            private int _objectiveID;
            private int _competenceID;

            #endregion

            #region ctors
            public DomainObjectID()
            {
            }

            /// <summary>
            /// The only public way to set both parts; the parameterless constructor leaves them at
            /// 0.
            /// </summary>
            public DomainObjectID(
                               int ObjectiveID,
                               int CompetenceID)
            {
                _objectiveID = ObjectiveID;
                _competenceID = CompetenceID;
            }
            #endregion

            #region Propiedades

            public int ObjectiveID
            {
                get { return _objectiveID; }
                protected set { _objectiveID = value; }
            }
            public int CompetenceID
            {
                get { return _competenceID; }
                protected set { _competenceID = value; }
            }
            #endregion

            /// <summary>
            /// Equal when both parts match, checked ObjectiveID first, then CompetenceID. Null or a
            /// non-DomainObjectID gives false.
            /// </summary>
            public override bool Equals(
                object obj)
            {
                if (obj == this)
                {
                    return true;
                }
                if (obj == null)
                {
                    return false;
                }
                DomainObjectID other = obj as DomainObjectID;
                if (other == null)
                {
                    return false;
                }
                if (this.ObjectiveID != other.ObjectiveID)
                {
                    return false;
                }
                if (this.CompetenceID != other.CompetenceID)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// XOR of the two ids: for example, (4, 4) gives 0 and (4, 6) gives 2. Equal keys
            /// always hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return
                    (ObjectiveID).GetHashCode() ^
                    CompetenceID.GetHashCode();
            }

        }
    }
    #endregion
}
