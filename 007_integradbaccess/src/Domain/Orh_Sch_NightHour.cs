/*
 * Holds a night-hours entry for one work center: a begin date, an end date and an optional Start
 * value. The properties are virtual so NHibernate can proxy the class. Properties gives their
 * names as strings for queries, and the hash is taken from the ID alone.
 */
using System;
namespace integradbaccess.Domain
{
    /// <summary >
    /// Horas nocturnas registradas por el sistema.
    /// </summary >
    [Serializable]
    public class Orh_Sch_NightHour : Core.DomainObject<int>
    {
        #region Fields
        /// <summary>
        /// Only Start is nullable; BeginDate and EndDate read as DateTime.MinValue until they are
        /// assigned.
        /// </summary>
        private System.Nullable <DateTime> _start;
        private DateTime _beginDate;
        private DateTime _endDate;
        /// <summary>
        /// The work center is referenced as a general administration item, not as a type of its
        /// own.
        /// </summary>
        private Gen_AdministrationItem _workCenter;

        #region Property Constants
        public struct Properties
        {
            public const string ID = "ID";
            public const string Start = "Start";
            public const string BeginDate = "BeginDate";
            public const string EndDate = "EndDate";
            public const string WorkCenter = "WorkCenter";
        }
        #endregion // END Property Constants

        #endregion // END Fields

        #region Constructors
        public Orh_Sch_NightHour()
        {
        }

        /// <summary>
        /// Sets only the key; the dates and the work center keep their defaults.
        /// </summary>
        public Orh_Sch_NightHour(int id)
        {
            base.ID = id;
        }
        #endregion // END Constructors


        #region Methods
        #region Start Property
        public virtual System.Nullable <DateTime> Start
        {
            get
            {
                return _start;
            }
            set
            {
                _start = value;
            }
        }
        #endregion // END Start Property

        #region BeginDate Property
        public virtual DateTime BeginDate
        {
            get
            {
                return _beginDate;
            }
            set
            {
                _beginDate = value;
            }
        }
        #endregion // END BeginDate Property

        #region EndDate Property
        public virtual DateTime EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
            }
        }
        #endregion // END EndDate Property

        #region WorkCenter Property
        public virtual Gen_AdministrationItem WorkCenter
        {
            get
            {
                return _workCenter;
            }
            set
            {
                _workCenter = value;
            }
        }
        #endregion // END WorkCenter Property

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing 
        /// algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Equal IDs hash alike. A hash taken before ID is assigned differs from one taken
            // after, so don't hash the object until it has its ID.
            return this.ID.GetHashCode();
        }
        #endregion // END Methods
    }
}
