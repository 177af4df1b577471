/*
 * Maps a link between a user and a homepage item, keyed by the pair of user ID and homepage ID. It
 * stores a display order, a free-form state string and references to both related objects. The
 * entity's UserId and HomepageId are read from the composite key, while the User and Homepage
 * references are separate fields. Equality and hashing of the key both come from the two integers,
 * and Properties lists the names and key paths for queries.
 */
using integradbaccess.Core;
using integradbaccess.Domain;
using System;
using integradbaccess.util;

namespace integradbaccess.Domain {
    /// <summary>
    /// One homepage widget placed on a user's page, with its position and saved state.
    /// </summary>
    [Serializable]
    public class R_Gen_User_Homepage : DomainObject<R_Gen_User_Homepage.DomainObjectID> {
        private int _order;
        private string _state;
        private Gen_Homepage _homepage;
        private Gen_User _user;
        
        public R_Gen_User_Homepage() {
        }
        
        /// <summary>
        /// Sets the key through the base ID; the User and Homepage references are not filled in
        /// from it.
        /// </summary>
        public R_Gen_User_Homepage(DomainObjectID id) {
            base.ID = id;
        }
        
        /// <summary>
        /// The key's ID can drift from the User reference below, because each is set on its own.
        /// </summary>
        public virtual int UserId {
            get {
                return id.UserId;
            }
        }
        
        public virtual int HomepageId {
            get {
                return id.HomepageId;
            }
        }
        
        /// <summary>
        /// Order is stored as given; nothing here checks it for uniqueness among a user's widgets.
        /// </summary>
        public virtual int Order {
            get {
                return _order;
            }
            set {
                _order = value;
            }
        }
        
        /// <summary>
        /// State is stored unchecked, with no null or length guard in this class.
        /// </summary>
        public virtual string State {
            get {
                return _state;
            }
            set {
                _state = value;
            }
        }
        
        public virtual Gen_Homepage Homepage {
            get {
                return _homepage;
            }
            set {
                _homepage = value;
            }
        }
        
        public virtual Gen_User User {
            get {
                return _user;
            }
            set {
                _user = value;
            }
        }
        
        /// <summary>
        /// The hash comes from the key, and that key has public setters, so changing the key of a
        /// stored entity changes its hash.
        /// </summary>
        public override int GetHashCode() {
            return ID.GetHashCode();
        }
        
        [Serializable]
        public class DomainObjectID {
            
            private int _userId;
            
            private int _homepageId;
            
            public DomainObjectID() {
            }
            
            public DomainObjectID(int UserId, int HomepageId) {
                _userId = UserId;
                _homepageId = HomepageId;
            }
            
            /// <summary>
            /// Unlike the other keys in this layer, these setters are public. Changing them on a
            /// key already in a hashed set breaks lookups.
            /// </summary>
            public int UserId {
                get {
                    return _userId;
                }
                set {
                    _userId = value;
                }
            }
            
            public int HomepageId {
                get {
                    return _homepageId;
                }
                set {
                    _homepageId = value;
                }
            }
            
            /// <summary>
            /// Keys are equal when both IDs match. The reference, null and type checks come first,
            /// so an object of another type is simply unequal.
            /// </summary>
            public override bool Equals(object obj) {
                if ((obj == this)) {
                    return true;
                }
                if ((obj == null)) {
                    return false;
                }
                R_Gen_User_Homepage.DomainObjectID other = (obj as R_Gen_User_Homepage.DomainObjectID);
                if ((other == null)) {
                    return false;
                }
                if ((UserId != other.UserId)) {
                    return false;
                }
                if ((HomepageId != other.HomepageId)) {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// XOR of the two IDs. For example, (1,2) and (2,1) hash alike but are unequal keys.
            /// </summary>
            public override int GetHashCode() {
                return (UserId.GetHashCode() 
                            ^ HomepageId.GetHashCode());
            }
        }
        
        public struct Properties {
            
            public const string ID = "ID";
            
            public const string Order = "Order";
            
            public const string State = "State";
            
            public const string Homepage = "Homepage";
            
            public const string User = "User";
            
            /// <summary>
            /// Paths through the key, prefixed with "ID.", for criteria on the key's parts.
            /// </summary>
            public struct CompositeID {
                
                public const string UserId = "ID.UserId";
                
                public const string HomepageId = "ID.HomepageId";
            }
        }
    }
}
