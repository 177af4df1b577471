/*
 * Links an internal trainer to a training group and a training center through a composite key of
 * three ints, and adds a nullable email notification date. The entity exposes the three key parts
 * read-only through the inherited id. The nested DomainObjectID gives the key value equality over
 * all three numbers. Properties names EmpId and EmailNotificationDate directly, while CompositeID
 * gives the "ID." paths for all three key parts.
 */
using integradbaccess.Core;
using integradbaccess.Domain;
using System;
using integradbaccess.util;

namespace integradbaccess.Domain {
    [Serializable]
    public class R_Tra_TrainingGroup_InternalTrainer : DomainObject<R_Tra_TrainingGroup_InternalTrainer.DomainObjectID> {
        private DateTime? _emailNotificationDate;
        
        public R_Tra_TrainingGroup_InternalTrainer() {
        }
        
        public R_Tra_TrainingGroup_InternalTrainer(DomainObjectID id) {
            base.ID = id;
        }
        
        /// <summary>
        /// Read from the key, so a key must be set before any of these three properties is read.
        /// </summary>
        public virtual int EmpId {
            get {
                return id.EmpId;
            }
        }
        
        public virtual int TrainingGroupId {
            get {
                return id.TrainingGroupId;
            }
        }
        
        public virtual int GenTraCenterId {
            get {
                return id.GenTraCenterId;
            }
        }
        
        public virtual DateTime? EmailNotificationDate {
            get {
                return _emailNotificationDate;
            }
            set {
                _emailNotificationDate = value;
            }
        }
        
        public override int GetHashCode() {
            return ID.GetHashCode();
        }
        
        /// <summary>
        /// Composite key of three ints that is compared by value rather than by reference.
        /// </summary>
        [Serializable]
        public class DomainObjectID {
            
            private int _empId;
            
            private int _trainingGroupId;
            
            private int _genTraCenterId;
            
            public DomainObjectID() {
            }
            
            public DomainObjectID(int EmpId, int TrainingGroupId, int GenTraCenterId) {
                _empId = EmpId;
                _trainingGroupId = TrainingGroupId;
                _genTraCenterId = GenTraCenterId;
            }
            
            /// <summary>
            /// The setters are protected, so code outside this key class and its subclasses can set
            /// the parts only through the three-argument constructor.
            /// </summary>
            public int EmpId {
                get {
                    return _empId;
                }
                protected set {
                    _empId = value;
                }
            }
            
            public int TrainingGroupId {
                get {
                    return _trainingGroupId;
                }
                protected set {
                    _trainingGroupId = value;
                }
            }
            
            public int GenTraCenterId {
                get {
                    return _genTraCenterId;
                }
                protected set {
                    _genTraCenterId = value;
                }
            }
            
            /// <summary>
            /// Keys are equal only when all three numbers match in position; for example, (5,7,1)
            /// equals another (5,7,1) but not (5,1,7).
            /// </summary>
            public override bool Equals(object obj) {
                if ((obj == this)) {
                    return true;
                }
                if ((obj == null)) {
                    return false;
                }
                R_Tra_TrainingGroup_InternalTrainer.DomainObjectID other = (obj as R_Tra_TrainingGroup_InternalTrainer.DomainObjectID);
                if ((other == null)) {
                    return false;
                }
                if ((EmpId != other.EmpId)) {
                    return false;
                }
                if ((TrainingGroupId != other.TrainingGroupId)) {
                    return false;
                }
                if ((GenTraCenterId != other.GenTraCenterId)) {
                    return false;
                }
                return true;
            }
            
            public override int GetHashCode() {
                // XOR of the three values, and int hashes are the values themselves, so the order
                // of the parts does not affect the hash. For example, (5,7,1) and (5,1,7) both
                // hash to 3, and (1,2,3) hashes to 0 like (0,0,0); Equals still tells these keys
                // apart.
                return (EmpId.GetHashCode() 
                            ^ (TrainingGroupId.GetHashCode() 
                            ^ GenTraCenterId.GetHashCode()));
            }
        }
        
        public struct Properties {
            
            public const string ID = "ID";
            
            public const string EmpId = "EmpId";
            
            public const string EmailNotificationDate = "EmailNotificationDate";
            
            /// <summary>
            /// Criteria on TrainingGroupId and GenTraCenterId must use these paths, because
            /// Properties has no top-level entries for them.
            /// </summary>
            public struct CompositeID {
                
                public const string EmpId = "ID.EmpId";
                
                public const string TrainingGroupId = "ID.TrainingGroupId";
                
                public const string GenTraCenterId = "ID.GenTraCenterId";
            }
        }
    }
}
