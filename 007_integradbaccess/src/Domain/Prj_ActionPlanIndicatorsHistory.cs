/*
 * History entry for an action plan indicator, keyed by the indicator together with a Date. It
 * stores a numeric value, employee text, a creation date and remarks. The key parts are read back
 * through the inherited id field and cannot be set through this class. The Employee and Remarks
 * setters log and drop values longer than 200 characters. The nested DomainObjectID supplies the
 * value equality a composite key needs, and Properties holds the names for criteria, with the key
 * parts under CompositeID as "ID."-prefixed paths.
 */
using integradbaccess.Core;
using integradbaccess.Domain;
using System;
using integradbaccess.util;

namespace integradbaccess.Domain {
    [Serializable]
    public class Prj_ActionPlanIndicatorsHistory : DomainObject<Prj_ActionPlanIndicatorsHistory.DomainObjectID> {
        private Nullable<double> _value;
        /// <summary>
        /// Employee is free text here, not an Orh_Emp_Employee reference.
        /// </summary>
        private string _employee;
        private Nullable<DateTime> _creationDate;
        private string _remarks;
        
        public Prj_ActionPlanIndicatorsHistory() {
        }
        
        public Prj_ActionPlanIndicatorsHistory(DomainObjectID id) {
            base.ID = id;
        }
        
        public struct Constraints {
            
            public const int Employee_MAXLENGTH = 200;
            
            public const int Remarks_MAXLENGTH = 200;
        }
        
        /// <summary>
        /// Read-only and taken from the key, so a key must be set first, for example through the
        /// constructor that takes a DomainObjectID.
        /// </summary>
        public virtual Prj_ActionPlanIndicator ActionPlanIndicator {
            get {
                return id.ActionPlanIndicator;
            }
        }
        
        public virtual DateTime Date {
            get {
                return id.Date;
            }
        }
        
        public virtual Nullable<double> Value {
            get {
                return _value;
            }
            set {
                _value = value;
            }
        }
        
        public virtual string Employee {
            get {
                return _employee;
            }
            set {
                // A value over 200 characters is logged and ignored, and the previous Employee
                // stays in place.
                if (((value != null) 
                            && (value.Length > 200))) {
                    string message = ((((("Prj_ActionPlanIndicatorsHistory.Employee MAX LEN(" + 200) 
                                + ") Excedida: ") 
                                + value.Length) 
                                + "; Valor: ") 
                                + value);
                    Log.Write(message, Log.ERROR);
                    return;
                }
                _employee = value;
            }
        }
        
        public virtual Nullable<DateTime> CreationDate {
            get {
                return _creationDate;
            }
            set {
                _creationDate = value;
            }
        }
        
        public virtual string Remarks {
            get {
                return _remarks;
            }
            set {
                // Same rule as Employee: a 201-character remark is logged with its length and is
                // not stored.
                if (((value != null) 
                            && (value.Length > 200))) {
                    string message = ((((("Prj_ActionPlanIndicatorsHistory.Remarks MAX LEN(" + 200) 
                                + ") Excedida: ") 
                                + value.Length) 
                                + "; Valor: ") 
                                + value);
                    Log.Write(message, Log.ERROR);
                    return;
                }
                _remarks = value;
            }
        }
        
        /// <summary>
        /// Delegates to the composite key's own GetHashCode.
        /// </summary>
        public override int GetHashCode() {
            return ID.GetHashCode();
        }
        
        /// <summary>
        /// Composite key: two keys are equal only when both the indicator and the Date match.
        /// </summary>
        [Serializable]
        public class DomainObjectID {
            
            private Prj_ActionPlanIndicator _actionPlanIndicator;
            
            private DateTime _date;
            
            public DomainObjectID() {
            }
            
            public DomainObjectID(Prj_ActionPlanIndicator ActionPlanIndicator, DateTime Date) {
                _actionPlanIndicator = ActionPlanIndicator;
                _date = Date;
            }
            
            public Prj_ActionPlanIndicator ActionPlanIndicator {
                get {
                    return _actionPlanIndicator;
                }
                set {
                    _actionPlanIndicator = value;
                }
            }
            
            public DateTime Date {
                get {
                    return _date;
                }
                set {
                    _date = value;
                }
            }
            
            public override bool Equals(object obj) {
                if ((obj == this)) {
                    return true;
                }
                if ((obj == null)) {
                    return false;
                }
                Prj_ActionPlanIndicatorsHistory.DomainObjectID other = (obj as Prj_ActionPlanIndicatorsHistory.DomainObjectID);
                if ((other == null)) {
                    return false;
                }
                // Indicators are compared by their IDs, not by reference, so two separately loaded
                // instances of the same indicator count as equal; both keys must have
                // ActionPlanIndicator set.
                if ((ActionPlanIndicator.ID != other.ActionPlanIndicator.ID)) {
                    return false;
                }
                // DateTime equality is exact to the tick, so two Dates that differ only in
                // milliseconds give different keys.
                if ((Date != other.Date)) {
                    return false;
                }
                return true;
            }
            
            public override int GetHashCode() {
                // Combines the indicator's own hash with the Date hash; equal keys hash alike only
                // while Prj_ActionPlanIndicator hashes consistently with the ID comparison in
                // Equals.
                return (ActionPlanIndicator.GetHashCode() 
                            ^ Date.GetHashCode());
            }
        }
        
        public struct Properties {
            
            public const string Value = "Value";
            
            public const string Employee = "Employee";
            
            public const string CreationDate = "CreationDate";
            
            public const string Remarks = "Remarks";
            
            public const string Date = "Date";
            
            /// <summary>
            /// Use these "ID."-prefixed paths when filtering on key parts in criteria, as the DAO
            /// does with "ID.Job".
            /// </summary>
            public struct CompositeID {
                
                public const string ActionPlanIndicator = "ID.ActionPlanIndicator";
                
                public const string Date = "ID.Date";
            }
        }
    }
}
