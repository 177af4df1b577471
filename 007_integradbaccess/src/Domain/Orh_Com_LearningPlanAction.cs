/*
 * Holds one action of a training plan as a persistable entity. It has nullable fields for name,
 * status, agreement, dates, duration, on-the-job flag, training request ID and area ID, plus a
 * reference to its parent Orh_Com_LearningPlan. One constructor leaves the ID to the base class
 * and the other sets it directly. The properties are plain get/set pairs declared virtual, as
 * NHibernate needs for lazy proxies. Status takes one of the chars in Constants.Status, and the
 * Properties struct supplies property names as strings for name-based queries.
 */
using System;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Acción del plan de formación
    /// </summary>
    [Serializable]
    public class Orh_Com_LearningPlanAction : integradbaccess.Core.DomainObject<Int32>
    {
        #region Atributos

        private String _name;
        /// <summary>
        /// Nullable, so an action can have no status at all, besides the four codes in
        /// Constants.Status.
        /// </summary>
        private Nullable<char> _status;
        private Nullable<bool> _agreement;
        private Nullable<DateTime> _beginDate;
        private Nullable<DateTime> _endDate;
        private Nullable<double> _duration;
        private Nullable<bool> _isOnTheJob;
        private Nullable<int> _trainingRequestID;

        /// <summary>
        /// Only the parent plan is held as an object; the training request and the area are kept as
        /// raw IDs, so this class carries no reference to those records.
        /// </summary>
        private Orh_Com_LearningPlan _learningPlan;
        private Nullable<int> _areaID;
          #endregion

        #region Constructors

        public Orh_Com_LearningPlanAction() { }
        public Orh_Com_LearningPlanAction(Int32 id)
        {
            base.ID = id;
        }

        #endregion

        #region Properties
        public virtual String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public virtual Nullable<char> Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public virtual Nullable<bool> Agreement
        {
            get { return _agreement; }
            set { _agreement = value; }
        }

        public virtual Nullable<DateTime> BeginDate
        {
            get { return _beginDate; }
            set { _beginDate = value; }
        }

        public virtual Nullable<DateTime> EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public virtual Nullable<double> Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public virtual Nullable<bool> IsOnTheJob
        {
            get { return _isOnTheJob; }
            set { _isOnTheJob = value; }
        }

        public virtual Orh_Com_LearningPlan LearningPlan
        {
            get { return _learningPlan; }
            set { _learningPlan = value; }
        }

        /// <summary>
        /// Id de la necesidad formativa
        /// </summary>
        public virtual Nullable<Int32> TrainingRequestID
        {
            get { return _trainingRequestID; }
            set { _trainingRequestID = value; }
        }
     
        /// <summary>
        /// The hash follows ID alone. Two instances with the same ID hash alike, and changing ID
        /// after the object has been placed in a hash-based collection leaves it filed under its
        /// old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
         /// <summary>
        /// Id del area que se debe de notificar en caso de que haya procedimientos personalizados
        /// </summary>
        public virtual Nullable<Int32> AreaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        #endregion

        #region Constantes
        public struct Constants
        {
            public struct Status
            {
                /// <summary>
                /// No comenzada
                /// </summary>
                public const char NOTBEGUN = 'N';

                /// <summary>
                /// En curso
                /// </summary>
                public const char INCOURSE = 'C';

                /// <summary>
                /// Finalizada
                /// </summary>
                public const char FINISHED = 'F';

                /// <summary>
                /// Procedimiento cancelado
                /// </summary>
                public const char CANCELLED = 'X';
            }
        }

        #endregion

        #region PropertiesConstants
        /// <summary>
        /// Each constant equals the name of the matching property. If a property is renamed without
        /// updating its constant, queries built from that string no longer match the property.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            public const string Name = "Name";
            public const string Status = "Status";
            public const string Agreement = "Agreement";
            public const string BeginDate = "BeginDate";
            public const string EndDate = "EndDate";
            public const string Duration = "Duration";
            public const string IsOnTheJob = "IsOnTheJob";
            public const string LearningPlan = "LearningPlan";
            public const string TrainingRequestID = "TrainingRequestID";
            public const string AreaID = "AreaID";
        }
        #endregion
    }
}
