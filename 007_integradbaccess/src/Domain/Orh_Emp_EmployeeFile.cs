/*
 * Defines the persistent employee file entity: metadata such as name, size, type, section and
 * deletion flag, the raw content bytes, and the owning employee. Its identity is a nested
 * composite key made of the file ID plus an IsNotConsolidated flag. The entity's hash and its
 * FileID and IsNotConsolidated properties all read from that key. A new key can take its file ID
 * from the database maximum through the employee-file DAO, and a process-wide counter keeps IDs
 * handed out before saving from repeating. Nested Constraints and Properties expose the length
 * limits and the property paths used in queries.
 */
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using System;
using integradbaccess.util;

namespace integradbaccess.Domain {
    /// <summary>
    /// Stored file attached to an employee, keyed by file ID plus the consolidation flag.
    /// </summary>
    [Serializable]
    public class Orh_Emp_EmployeeFile : DomainObject<Orh_Emp_EmployeeFile.DomainObjectID> {
        private string _name;
        private int _size;
        private char? _type;
        private string _desc;
        private bool? _isCompressed;
        private byte[] _file;
        private bool? _isDeleted;
        private DateTime? _lastUpdate;
        private char? _sectionType;
        private Orh_Emp_Employee _employee;
        
        /// <summary>
        /// Creates an entity with no key assigned; use the DomainObjectID overload to give it an
        /// identity.
        /// </summary>
        public Orh_Emp_EmployeeFile() {
        }
        
        /// <summary>
        /// Assigns the composite key through the base ID property; FileID and IsNotConsolidated
        /// below read straight from it.
        /// </summary>
        public Orh_Emp_EmployeeFile(DomainObjectID id) {
            base.ID = id;
        }
        
        /// <summary>
        /// TYPE_PUBLIC and SECTION_PERSONAL are both 'P'. Compare each against its own field, Type
        /// or SectionType, never against the other.
        /// </summary>
        public struct Constants {
            public const char TYPE_PUBLIC = 'P';
            public const char TYPE_PRIVATE = 'V';
            /// <summary>
            /// para el campo SectionType
            /// </summary>
            public const char SECTION_PERSONAL = 'P';
            public const char SECTION_PROFESSIONAL = 'X';
            public const char SECTION_CV = 'M';
            public const char SECTION_COMPETENCES = 'C';
            public const char SECTION_SALARY = 'S';
            public const char SECTION_COSTS = 'Z';
        }
        
        /// <summary>
        /// Read-only shortcut into the composite key. To change the file ID, a new DomainObjectID
        /// must be built.
        /// </summary>
        public virtual int FileID {
            get {
                return id.FileID;
            }
        }
        
        public virtual bool IsNotConsolidated {
            get {
                return id.IsNotConsolidated;
            }
        }
        
        public virtual string Name {
            get {
                return _name;
            }
            set {
                // A rejected value is only logged. The old name stays in place and the caller is
                // not told.
                if ((value == null)) {
                    string message = "Orh_Emp_EmployeeFile.Name Asignación de NULL a campo no anulable";
                    Log.Write(message, Log.ERROR);
                    return;
                }
                // The 255 here must match Constraints.Name_MAXLENGTH. Longer names are dropped,
                // not truncated.
                if ((value.Length > 255)) {
                    string message = ((((("Orh_Emp_EmployeeFile.Name MAX LEN(" + 255) 
                                + ") Excedida: ") 
                                + value.Length) 
                                + "; Valor: ") 
                                + value);
                    Log.Write(message, Log.ERROR);
                    return;
                }
                _name = value;
            }
        }
        
        public virtual int Size {
            get {
                return _size;
            }
            set {
                _size = value;
            }
        }
        
        /// <summary>
        /// Any char or null is accepted; the setter does not restrict the value to TYPE_PUBLIC or
        /// TYPE_PRIVATE.
        /// </summary>
        public virtual Nullable<char> Type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }
        
        public virtual string Desc {
            get {
                return _desc;
            }
            set {
                // Null is accepted for Desc, unlike Name. Values over 255 characters are logged
                // and ignored.
                if (((value != null) 
                            && (value.Length > 255))) {
                    string message = ((((("Orh_Emp_EmployeeFile.Desc MAX LEN(" + 255) 
                                + ") Excedida: ") 
                                + value.Length) 
                                + "; Valor: ") 
                                + value);
                    Log.Write(message, Log.ERROR);
                    return;
                }
                _desc = value;
            }
        }
        
        public virtual Nullable<bool> IsCompressed {
            get {
                return _isCompressed;
            }
            set {
                _isCompressed = value;
            }
        }
        
        /// <summary>
        /// Holds the file content. Whether it is compressed is recorded in IsCompressed, which this
        /// class never enforces.
        /// </summary>
        public virtual byte[] File {
            get {
                return _file;
            }
            set {
                _file = value;
            }
        }
        
        public virtual Nullable<bool> IsDeleted {
            get {
                return _isDeleted;
            }
            set {
                _isDeleted = value;
            }
        }
        
        /// <summary>
        /// Nothing in this class updates LastUpdate when other properties change, so callers set it
        /// themselves.
        /// </summary>
        public virtual Nullable<DateTime> LastUpdate {
            get {
                return _lastUpdate;
            }
            set {
                _lastUpdate = value;
            }
        }
        
        /// <summary>
        /// Any char or null is accepted; the setter does not restrict the value to the SECTION_
        /// constants.
        /// </summary>
        public virtual Nullable<char> SectionType {
            get {
                return _sectionType;
            }
            set {
                _sectionType = value;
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
        
        /// <summary>
        /// Delegates to the composite key's hash, so two entities with equal keys hash alike
        /// whatever their other fields hold.
        /// </summary>
        public override int GetHashCode() {
            return ID.GetHashCode();
        }
        
        [Serializable]
        public class DomainObjectID {
            
            private int _fileID;
            
            private bool _isNotConsolidated;
            
            /// <summary>
            /// _idLock and _lastIssuedID are static, so every key instance in the process shares
            /// them.
            /// </summary>
            private static readonly object _idLock = new object();
            
            /// <summary>
            /// Highest file ID handed out by the generating constructor since the process started.
            /// It begins at 0, so the first call takes the database value. Example: a database
            /// maximum of 41 and a counter of 43 give 44.
            /// </summary>
            private static int _lastIssuedID;
            
            /// <summary>
            /// Leaves FileID at 0 and IsNotConsolidated false unless the protected setters fill
            /// them.
            /// </summary>
            public DomainObjectID() {
            }
            
            /// <summary>
            /// This constructor queries the database for the highest ID and adds 1. Example: if the
            /// last ID is 41, the new file gets 42. IDs already issued in this process but not yet
            /// saved are also taken into account.
            /// </summary>
            public DomainObjectID(bool IsNotConsolidated) {
                // Reading the database maximum and updating the counter happen under one lock, so
                // two threads in this process cannot compute the same next ID from it.
                lock (_idLock) {
                    _fileID = (Math.Max(new Orh_Emp_EmployeeFileDao().GetFileLastID(), _lastIssuedID) + 1);
                    _lastIssuedID = _fileID;
                }
                _isNotConsolidated = IsNotConsolidated;
            }
            
            /// <summary>
            /// Builds a key for a known file ID without querying the database or touching the
            /// shared counter.
            /// </summary>
            public DomainObjectID(int fileID, bool IsNotConsolidated) {
                _fileID = fileID;
                _isNotConsolidated = IsNotConsolidated;
            }
            
            public int FileID {
                get {
                    return _fileID;
                }
                // Protected setter, so outside code cannot change a key after it is constructed.
                protected set {
                    _fileID = value;
                }
            }
            
            public bool IsNotConsolidated {
                get {
                    return _isNotConsolidated;
                }
                protected set {
                    _isNotConsolidated = value;
                }
            }
            
            /// <summary>
            /// Two keys are equal only when both the file ID and the flag match, so (7, false) and
            /// (7, true) are different keys.
            /// </summary>
            public override bool Equals(object obj) {
                if ((obj == this)) {
                    return true;
                }
                if ((obj == null)) {
                    return false;
                }
                Orh_Emp_EmployeeFile.DomainObjectID other = (obj as Orh_Emp_EmployeeFile.DomainObjectID);
                if ((other == null)) {
                    return false;
                }
                if ((FileID != other.FileID)) {
                    return false;
                }
                if ((IsNotConsolidated != other.IsNotConsolidated)) {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Only the low bit differs between the two flag states. A file ID therefore hashes
            /// almost the same whether consolidated or not, and Equals separates the two.
            /// </summary>
            public override int GetHashCode() {
                return (FileID.GetHashCode() 
                            ^ IsNotConsolidated.GetHashCode());
            }
        }
        
        /// <summary>
        /// Desc_MAXLENGTH repeats the 255 literal used in the Desc setter. If one changes without
        /// the other, the setter and the constant disagree.
        /// </summary>
        public struct Constraints {
            
            public const int Name_MAXLENGTH = 255;
            
            public const int Desc_MAXLENGTH = 255;
        }
        
        /// <summary>
        /// Property-name strings for building criteria without hard-coded names. CompositeID holds
        /// the paths that go through the key, in the same "ID." form the DAO queries use.
        /// </summary>
        public struct Properties {
            
            public const string ID = "ID";
            
            public const string FileID = "FileID";
            
            public const string IsNotConsolidated = "IsNotConsolidated";
            
            public const string Name = "Name";
            
            public const string Size = "Size";
            
            public const string Type = "Type";
            
            public const string Desc = "Desc";
            
            public const string IsCompressed = "IsCompressed";
            
            public const string File = "File";
            
            public const string IsDeleted = "IsDeleted";
            
            public const string LastUpdate = "LastUpdate";
            
            public const string Employee = "Employee";
            
            public const string SectionType = "SectionType";
            
            public struct CompositeID {
                
                public const string FileID = "ID.FileID";
                
                public const string IsNotConsolidated = "ID.IsNotConsolidated";
            }
        }
    }
}
