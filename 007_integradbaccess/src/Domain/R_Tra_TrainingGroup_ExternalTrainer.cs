/*
 * Maps the link row between a training group and an external monitor. Its identity is a composite
 * key of the two integer IDs, which the entity exposes read-only, and its only other state is a
 * reference to the monitor object. The key's setters are protected, so once a key is built through
 * the two-argument constructor, outside code cannot change its IDs. Equality and hashing rely on
 * both IDs.
 */
using integradbaccess.Core;
using integradbaccess.Domain;
using System;
using integradbaccess.util;

namespace integradbaccess.Domain {
    /// <summary>
    /// Link between a training group and an external monitor, keyed by both IDs.
    /// </summary>
    [Serializable]
    public class R_Tra_TrainingGroup_ExternalTrainer : DomainObject<R_Tra_TrainingGroup_ExternalTrainer.DomainObjectID> {
        /// <summary>
        /// The only non-key field. It holds the monitor object, while the key holds only the
        /// monitor's ID.
        /// </summary>
        private Orh_Tra_GenericTrainingCenters_ExternalMonitor _externalMonitor;
        
        public R_Tra_TrainingGroup_ExternalTrainer() {
        }
        
        /// <summary>
        /// Assigns the key; ExternalMonitor stays null until it is set.
        /// </summary>
        public R_Tra_TrainingGroup_ExternalTrainer(DomainObjectID id) {
            base.ID = id;
        }
        
        public virtual int TrainingGroupId {
            get {
                return id.TrainingGroupId;
            }
        }
        
        public virtual int MonitorId {
            get {
                return id.MonitorId;
            }
        }
        
        /// <summary>
        /// This is separate from the key's MonitorId, and nothing here keeps the two in sync.
        /// </summary>
        public virtual Orh_Tra_GenericTrainingCenters_ExternalMonitor ExternalMonitor {
            get {
                return _externalMonitor;
            }
            set {
                _externalMonitor = value;
            }
        }
        
        /// <summary>
        /// Uses the key's hash, so hashing never depends on ExternalMonitor.
        /// </summary>
        public override int GetHashCode() {
            return ID.GetHashCode();
        }
        
        [Serializable]
        public class DomainObjectID {
            
            private int _trainingGroupId;
            
            private int _monitorId;
            
            /// <summary>
            /// Leaves both IDs at 0; afterwards only the protected setters can fill them.
            /// </summary>
            public DomainObjectID() {
            }
            
            /// <summary>
            /// Parameter names are capitalised to match the properties they set.
            /// </summary>
            public DomainObjectID(int TrainingGroupId, int MonitorId) {
                _trainingGroupId = TrainingGroupId;
                _monitorId = MonitorId;
            }
            
            public int TrainingGroupId {
                get {
                    return _trainingGroupId;
                }
                protected set {
                    _trainingGroupId = value;
                }
            }
            
            public int MonitorId {
                get {
                    return _monitorId;
                }
                protected set {
                    _monitorId = value;
                }
            }
            
            /// <summary>
            /// Equal when both IDs match in their own positions. For example, (5,9) equals another
            /// (5,9) but not (9,5).
            /// </summary>
            public override bool Equals(object obj) {
                if ((obj == this)) {
                    return true;
                }
                if ((obj == null)) {
                    return false;
                }
                R_Tra_TrainingGroup_ExternalTrainer.DomainObjectID other = (obj as R_Tra_TrainingGroup_ExternalTrainer.DomainObjectID);
                if ((other == null)) {
                    return false;
                }
                if ((TrainingGroupId != other.TrainingGroupId)) {
                    return false;
                }
                if ((MonitorId != other.MonitorId)) {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// XOR is symmetric, so the keys (1,2) and (2,1) share a hash; Equals still tells them
            /// apart.
            /// </summary>
            public override int GetHashCode() {
                return (TrainingGroupId.GetHashCode() 
                            ^ MonitorId.GetHashCode());
            }
        }
        
        /// <summary>
        /// The top-level MonitorId names the entity's read-only property, and CompositeID.MonitorId
        /// is the key path for the same value. There is no top-level TrainingGroupId constant, so
        /// queries on the group use the key path.
        /// </summary>
        public struct Properties {
            
            public const string MonitorId = "MonitorId";
            
            public const string ID = "ID";
            
            public const string ExternalMonitor = "ExternalMonitor";
            
            public struct CompositeID {
                
                public const string TrainingGroupId = "ID.TrainingGroupId";

                public const string MonitorId = "ID.MonitorId";
            }
        }
    }
}
