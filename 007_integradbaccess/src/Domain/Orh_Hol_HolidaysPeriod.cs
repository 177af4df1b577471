/*
 * Describes a named holiday period with begin and end dates and free remarks, stored as a
 * serializable entity keyed by an Int32 ID. Only the Name setter guards its input: when it rejects
 * a value it logs a warning and keeps the old value instead of throwing.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;
using NHibernate;



namespace integradbaccess.Domain
{
    [System.Serializable]
    public class Orh_Hol_HolidaysPeriod : DomainObject<Int32>
    {
        #region Private Fields

        private string _name;
        /// <summary>
        /// Non-nullable, so an unset date stays at DateTime.MinValue; the setters do not compare
        /// BeginDate with EndDate.
        /// </summary>
        private DateTime _beginDate;
        private DateTime _endDate;
        private string _remarks;
        #endregion

        #region Constructors

        public Orh_Hol_HolidaysPeriod() { }

        public Orh_Hol_HolidaysPeriod(System.Int32 id)
        {
            this.ID = id;
        }

        #endregion

        #region Virtual Properties

        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Null is refused rather than stored: the warning is logged and the earlier name,
                // which is null on a new object, stays in place.
                if( value == null )
                {
                    string logMsj = "Orh_Hol_HolidaysPeriod.Name Asignación de NULL a campo no anulable";
                    Log.Write(logMsj, Log.WARN);
                    return;
                }

                // The literal 50 must match Constraints.Name_MAXLENGTH, which is used only in the
                // message; a 50-character name is stored, while a 51-character one is logged with
                // its full text and dropped.
                if( value.Length > 50)
                {
                    string logMsj = "Orh_Hol_HolidaysPeriod.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(logMsj, Log.WARN);
                    return;
                }
                
                _name = value;
            }
        }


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


        public virtual string Remarks
        {
            get
            {
                return _remarks;
            }
            set
            {
                _remarks = value;
            }
        }
        #endregion

        #region Constraints Struct

        public struct Constraints
        {
            /// <summary>
            /// Upper bound for the Name length, quoted in the setter's warning text.
            /// </summary>
            public const int Name_MAXLENGTH = 50;
        }

        #endregion

        #region Props Struct

        public struct Properties
        {
            public const string ID = "ID";
            public const string Name = "Name";
            public const string BeginDate = "BeginDate";
            public const string EndDate = "EndDate";
            public const string Remarks = "Remarks";
        }


        #endregion Props struct

        #region Others, including Equals and GetHashCode

        /// <summary>
        /// Local implementation of GetHashCode
        /// </summary>
        /// <returns>Hash of Integra ID</returns>
        public override int GetHashCode()
        {
            // The hash depends only on the ID.
            return (ID.GetHashCode());
        }
        #endregion

    }
}
