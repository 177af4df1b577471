using System;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Orh_Com_LearningPlanObjectiveMonitoring 
    /// </summary>
    [Serializable]
    public class Orh_Com_LearningPlanObjectiveMonitoring : integradbaccess.Core.DomainObject<int>
    {
        /// <summary>
        /// Non-nullable date: an unset follow-up holds DateTime.MinValue.
        /// </summary>
        private System.DateTime _date;
        private string _remarks;
        private Orh_Com_LearningPlanObjective _learningPlanObjective;
        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public Orh_Com_LearningPlanObjectiveMonitoring()
        {
        }

        /// <summary>
        /// Constructor con parámetros.
        /// </summary>
        public Orh_Com_LearningPlanObjectiveMonitoring(int id)
        {
            base.ID = id;
        }

        public virtual System.DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
        public virtual string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }
        public virtual Orh_Com_LearningPlanObjective LearningPlanObjective
        {
            get { return _learningPlanObjective; }
            set { _learningPlanObjective = value; }
        }

        /// <summary>
        /// Hash comes from the id only, so entries change bucket once an insert assigns the real
        /// id.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #region Struct Properties
        /// <summary>
        /// Nombres de las propiedades de la clase de dominio, para ser usadas en cadenas HQL u otras consultas dinámicas.
        /// </summary>
        public struct Properties
        {
            /// <summary>
            /// Propiedad Id
            /// </summary>
            public const string MonitoringID = "MonitoringID";
            /// <summary>
            /// Propiedad Date
            /// </summary>
            public const string Date = "Date";
            /// <summary>
            /// Propiedad Remarks
            /// </summary>
            public const string Remarks = "Remarks";
            /// <summary>
            /// LearningPlanObjective
            /// </summary>
            public const string LearningPlanObjective = "LearningPlanObjective";
        }
        #endregion
    }
}
