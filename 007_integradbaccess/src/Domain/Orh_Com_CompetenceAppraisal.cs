/*
 * Holds one competence appraisal as a mapped entity. It records the period and status, the begin,
 * end and optional send dates, and flags for response closure and result visibility. It also keeps
 * free-text strengths and development needs, plus links to the appraisal type and to the two
 * employees who appraise and are appraised. Every property is a plain virtual get/set with no
 * validation, so any value is stored as given, including null for the reference and nullable
 * members.
 */
using System;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Orh_Com_CompetenceAppraisal : DomainObject<int>
    {
        # region Fields
        /// <summary>
        /// Period is stored as an integer, not a date range; the date span is kept in _begin and
        /// _end.
        /// </summary>
        private int _period;
        private int _status;
        private DateTime _begin;
        private DateTime _end;
        /// <summary>
        /// This is nullable so an appraisal can exist before it has a send date. _begin and _end
        /// are not nullable and hold DateTime.MinValue until set.
        /// </summary>
        private DateTime? _sendDate;
        private bool _responsePeriodIsClosed;
        private bool _viewResultIsOpened;
        private char _globalStatus;
        private string _strength;
        private string _developmentNeed;
        private bool _viewAppraisalSimple;
        /// <summary>
        /// These are three-state flags, where null means unset and is distinct from false.
        /// </summary>
        private bool? _is360;
        private bool? _hasAgreement;

        /// <summary>
        /// These reference other entities. Appraisor and appraisee share the Orh_Emp_Employee type,
        /// so the compiler cannot catch the two being swapped.
        /// </summary>
        private Orh_Com_CompetenceAppraisalType _type;
        private Orh_Emp_Employee _appraisor;
        private Orh_Emp_Employee _appraisee;

        #endregion Fields

        #region Constructors
        public Orh_Com_CompetenceAppraisal()
        {
        }

        /// <summary>
        /// Builds an instance carrying only its ID, with every other field at its default.
        /// </summary>
        public Orh_Com_CompetenceAppraisal(int id)
        {
            ID = id;
        }	
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Members are virtual so NHibernate can create lazy-loading proxies that override them.
        /// </summary>
        public virtual int Period
        {
            get { return _period; }
            set { _period = value; }
        }
	
        public virtual int Status
        {
            get { return _status; }
            set { _status = value; }
        }
	
        public virtual DateTime Begin
        {
            get { return _begin; }
            set { _begin = value; }
        }
	
        public virtual DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }
	
        public virtual DateTime? SendDate
        {
            get { return _sendDate; }
            set { _sendDate = value; }
        }
	
        public virtual bool ResponsePeriodIsClosed
        {
            get { return _responsePeriodIsClosed; }
            set { _responsePeriodIsClosed = value; }
        }
	
        public virtual bool ViewResultIsOpened
        {
            get { return _viewResultIsOpened; }
            set { _viewResultIsOpened = value; }
        }
	
        /// <summary>
        /// GlobalStatus is a single character, separate from the integer Status, and has no code
        /// constants defined in this class.
        /// </summary>
        public virtual char GlobalStatus
        {
            get { return _globalStatus; }
            set { _globalStatus = value; }
        }
	
        public virtual string Strength
        {
            get { return _strength; }
            set { _strength = value; }
        }
	
        public virtual string DevelopmentNeed
        {
            get { return _developmentNeed; }
            set { _developmentNeed = value; }
        }
	
        public virtual bool ViewAppraisalSimple
        {
            get { return _viewAppraisalSimple; }
            set { _viewAppraisalSimple = value; }
        }
	
        public virtual bool? Is360
        {
            get { return _is360; }
            set { _is360 = value; }
        }
	
        public virtual bool? HasAgreement
        {
            get { return _hasAgreement; }
            set { _hasAgreement = value; }
        }
	
        public virtual Orh_Com_CompetenceAppraisalType Type
        {
            get { return _type; }
            set { _type = value; }
        }
	
        public virtual Orh_Emp_Employee Appraisee
        {
            get { return _appraisee; }
            set { _appraisee = value; }
        }
	
        public virtual Orh_Emp_Employee Appraisor
        {
            get { return _appraisor; }
            set { _appraisor = value; }
        }

        #endregion Properties

        /// <summary>
        /// The hash is taken from ID alone, in line with looking up entities by identity.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public struct Constants
        {
            /// <summary>
            /// These are codes for the Status property. A newly constructed appraisal has Status 0,
            /// which equals NOT_BEGIN.
            /// </summary>
            public struct STATUS
            {
                public const int NOT_BEGIN = 0;
                public const int BEGIN = 1;
                public const int END = 2;
            }
        }

        /// <summary>
        /// These are property-name strings for building criteria without literal text.
        /// </summary>
        public struct Properties
        {
            public const string AppraisalID = "AppraisalID";
            public const string Period = "Period";
            public const string Status = "Status";
            public const string Begin = "Begin";
            public const string End = "End";
            public const string SendDate = "SendDate";
            public const string ResponsePeriodIsClosed = "ResponsePeriodIsClosed";
            public const string ViewResultIsOpened = "ViewResultIsOpened";
            public const string GlobalStatus = "GlobalStatus";
            public const string Strength = "Strength";
            public const string DevelopmentNeed = "DevelopmentNeed";
            public const string ViewAppraisalSimple = "ViewAppraisalSimple";
            public const string Is360 = "Is360";
            public const string HasAgreement = "HasAgreement";
            public const string Type = "Type";
            public const string Appraisee = "Appraisee";
            public const string Appraisor = "Appraisor";
        }
    } 
}
