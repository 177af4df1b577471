/*
 * Holds one action plan indicator as a domain object with an integer ID. It stores the indicator's
 * name, a type code, a trend code, an optional target, a reference date and a revision period. It
 * links to one action plan item and one reference administration item. Parent and child references
 * let indicators form a tree. The nested structs hold the allowed one-character codes, the
 * revision periods, and the property names as strings for code that refers to members by name.
 */
using System;
using System.Collections.Generic;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Prj_ActionPlanIndicator : Core.DomainObject<int>
    {
        private char _type;
        private string _name;
        private char _trend;
        private double? _target;
        private DateTime? _dateReference;
        private int? _revisionSchedule;
        private string _remarks;
        private bool? _isFixed;
        private Gen_AdministrationItem _referenceIndicator;
        private Prj_ActionPlanItem _actionPlanItem;
        private Prj_ActionPlanIndicator _actionPlanIndicatorParent;
        /// <summary>
        /// Created at construction so the Children property can be used at once without a null
        /// check.
        /// </summary>
        private IList<Prj_ActionPlanIndicator> _actionPlanIndicatorChildren = new List<Prj_ActionPlanIndicator>();

        public Prj_ActionPlanIndicator() { }
        /// <summary>
        /// Sets only the key, and every other field keeps its default, so this suits an object that
        /// is only referred to by ID.
        /// </summary>
        public Prj_ActionPlanIndicator(int id) 
        {
            ID = id;
        }
        
        #region SETTERS Y GETTERS

        /// <summary>
        /// Holds one of the Constants.Type codes, but the setter accepts any character.
        /// </summary>
        public virtual char Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Holds one of the Constants.Trend codes; nothing checks that the value is valid.
        /// </summary>
        public virtual char Trend
        {
            get { return _trend; }
            set { _trend = value; }
        }
        public virtual double? Target
        {
            get { return _target; }
            set { _target = value; }
        }
        public virtual DateTime? DateReference
        {
            get { return _dateReference; }
            set { _dateReference = value; }
        }
        /// <summary>
        /// Null means no revision period is set; values in Constants.RevisionSchedule are day
        /// counts such as MONTH = 30.
        /// </summary>
        public virtual int? RevisionSchedule
        {
            get { return _revisionSchedule; }
            set { _revisionSchedule = value; }
        }
        public virtual string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }
        public virtual Gen_AdministrationItem ReferenceIndicator
        {
            get { return _referenceIndicator; }
            set { _referenceIndicator = value; }
        }
        public virtual bool? IsFixed
        {
            get { return _isFixed; }
            set { _isFixed = value; }
        }
        public virtual Prj_ActionPlanItem ActionPlanItem
        {
            get { return _actionPlanItem; }
            set { _actionPlanItem = value; }
        }
        public virtual IList<Prj_ActionPlanIndicator> ActionPlanIndicatorChildren
        {
            get
            {
                // The setter accepts null, so the getter puts back an empty list, and callers can
                // then always add or iterate.
                if (_actionPlanIndicatorChildren == null)
                {
                    _actionPlanIndicatorChildren = new List<Prj_ActionPlanIndicator>();
                }
                return this._actionPlanIndicatorChildren;
            }
            // Only swaps the list reference; no child's ActionPlanIndicatorParent is updated, so
            // both sides of the tree must be kept in step by the caller.
            set { this._actionPlanIndicatorChildren = value; }
        }
        public virtual Prj_ActionPlanIndicator ActionPlanIndicatorParent
        {
            get { return _actionPlanIndicatorParent; }
            set { _actionPlanIndicatorParent = value; }
        }
        #endregion

        /// <summary>
        /// The hash depends only on ID, so changing ID after the object is put in a hash-based
        /// collection makes it impossible to find there.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();          
        }

        public struct Constants
        {
            public struct RevisionSchedule
            {
                public const int WEEK = 7;
                public const int BIWEEK = 15;
                public const int MONTH = 30;
                public const int BIMONTH = 60;
                public const int TRIMONTH = 90;
                public const int FOURMONTH = 120; //quadrimestral
                public const int SIXMONTH = 180;//sexmestral
                public const int YEAR = 365;//anual
            }

            public struct Trend
            {
                public const char INCREASING = 'I';
                public const char DECREASING = 'D';
                public const char STABLE = 'S';
            }
            /// <summary>
            /// 'I' and 'D' also appear in Trend, so a code has meaning only together with the field
            /// it is stored in.
            /// </summary>
            public struct Type
            {
                public const char TYPE_INCOME = 'I';
                public const char TYPE_EXPENSE = 'E';
                public const char TYPE_OUTOFBUDGET = 'O';
                public const char TYPE_INCOMECLIENT = 'C';
                public const char TYPE_EXPENSECLIENT = 'D';
                public const char TYPE_OUTOFBUDGETCLIENT = 'F';
            }
        }
        /// <summary>
        /// Each constant equals the name of a property, including ID from the base class, for
        /// lookups by property name.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            public const string Type = "Type";
            public const string Name = "Name";
            public const string Trend = "Trend";
            public const string Target = "Target";
            public const string DateReference = "DateReference";
            public const string RevisionSchedule = "RevisionSchedule";
            public const string Remarks = "Remarks";
            public const string IsFixed = "IsFixed";
            public const string ReferenceIndicator = "ReferenceIndicator";
            public const string ActionPlanItem = "ActionPlanItem";
            public const string ActionPlanIndicatorChildren = "ActionPlanIndicatorChildren";
            public const string ActionPlanIndicatorParent = "ActionPlanIndicatorParent";
        }
    }
}
