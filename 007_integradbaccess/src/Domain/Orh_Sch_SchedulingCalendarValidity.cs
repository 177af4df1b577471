using System;
using System.Resources;

using integradbaccess.Core;

namespace integradbaccess.Domain
{
    /// <summary>Clase de dominio que define las validaciones de los calendarios de jornada cara a un empleado.</summary>
	[Serializable]
    public class Orh_Sch_SchedulingCalendarValidity : DomainObject<int>
    {
        /// <summary>
        /// Parameterless constructor lets the mapping layer create the entity before filling its
        /// fields; the ID stays at its default until then.
        /// </summary>
        public Orh_Sch_SchedulingCalendarValidity() { }
        public Orh_Sch_SchedulingCalendarValidity(Int32 id) { base.ID = id; }

        #region Properties
        /// <summary>
        /// These names must match the mapped property names, since queries refer to properties by
        /// string.
        /// </summary>
        public struct Properties
        {
            public const string BeginDate = "BeginDate";
            public const string EndDate = "EndDate";
            public const string Status = "Status";
            public const string WorkingCalendar = "WorkingCalendar";
        }
        #endregion

        #region Properties Public

        /// <summary>
        /// Fecha de inicio.
        /// </summary>
        private DateTime _beginDate;
        public virtual DateTime BeginDate
        {
            get { return _beginDate; }
            set { _beginDate = value; }
        }

        /// <summary>
        /// Fecha de fin.
        /// </summary>
        private DateTime _endDate;
        public virtual DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        /// <summary>
        /// Estado del calendario de validacion.
        /// </summary>
        private Char _status;
        public virtual Char Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Calendario laboral asociado.
        /// </summary>
        private Orh_Hol_WorkingCalendar _workingCalendar;
        public virtual Orh_Hol_WorkingCalendar WorkingCalendar
        {
            get { return _workingCalendar; }
            set { _workingCalendar = value; }
        }

        #endregion

        #region System.Object Methods

        /// <summary>
        /// Hash is taken from ID alone, so two unsaved instances with the same default ID share a
        /// hash; change ID before adding the entity to a hashed set and it can no longer be found
        /// there.
        /// </summary>
        public override int GetHashCode ()
        {
            return this.ID.GetHashCode();
        }

        #endregion

    }
}
