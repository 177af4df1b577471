/*
 * Progress record for an action plan item. It is an int-keyed entity that links a
 * Prj_ActionPlanItem and an Orh_Emp_Employee with a date, an integer progress and remarks. Unlike
 * the other entities here, its setters store values exactly as given: there is no length check on
 * Remarks and no range check on Progress. Properties lists the property names used to build
 * criteria.
 */
using integradbaccess.Core;
using integradbaccess.Domain;
using System;
using integradbaccess.util;

namespace integradbaccess.Domain {
    [Serializable]
    public class Prj_ActionPlanItemProgress : DomainObject<int> {
        private DateTime _date;
        private int _progress;
        private string _remarks;
        private Orh_Emp_Employee _employee;
        private Prj_ActionPlanItem _actionPlanItem;
        
        public Prj_ActionPlanItemProgress() {
        }
        
        public Prj_ActionPlanItemProgress(int id) {
            base.ID = id;
        }
        
        public virtual DateTime Date {
            get {
                return _date;
            }
            set {
                _date = value;
            }
        }
        
        public virtual int Progress {
            get {
                return _progress;
            }
            set {
                _progress = value;
            }
        }
        
        public virtual string Remarks {
            get {
                return _remarks;
            }
            set {
                _remarks = value;
            }
        }
        
        public virtual Orh_Emp_Employee Employee {
            get {
                return _employee;
            }
            set {
                _employee = value;
            }
        }
        
        public virtual Prj_ActionPlanItem ActionPlanItem {
            get {
                return _actionPlanItem;
            }
            set {
                _actionPlanItem = value;
            }
        }
        
        /// <summary>
        /// Hashes by ID alone, so an unsaved instance with the default ID hashes differently once
        /// an ID is assigned; avoid keeping it in hashed collections across a save.
        /// </summary>
        public override int GetHashCode() {
            return ID.GetHashCode();
        }
        
        public struct Properties {
            
            public const string ID = "ID";
            
            public const string Date = "Date";
            
            public const string Progress = "Progress";
            
            public const string Remarks = "Remarks";
            
            public const string Employee = "Employee";
            
            public const string ActionPlanItem = "ActionPlanItem";
        }
    }
}
