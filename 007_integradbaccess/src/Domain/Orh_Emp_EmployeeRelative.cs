/*
 * Holds one relative of an employee as a serializable domain object keyed by a nested composite of
 * a numeric relative id and a consolidation flag. RelativeID and IsNotConsolidated are read
 * straight from that key, while the other data sit in plain fields behind virtual properties.
 * String setters check the lengths in Constraints; on an oversized value they write an error
 * through Log and keep the previous value instead of throwing. A key built with the flag
 * constructor takes the last id reported by Orh_Emp_EmployeeRelativeDao plus one, under a
 * process-wide lock. Constants and Properties give callers code values and property-name strings.
 */
using System;
// BEGIN EXTRA NAMESPACES
using integradbaccess.DataAccess;
using integradbaccess.util;
// END EXTRA NAMESPACES

namespace integradbaccess.Domain
{
    /// ***********************************************************
    /// @class Orh_Emp_EmployeeRelative
    /// @brief Tabla
    /// @date 20/04/2013
    /// ***********************************************************
    [Serializable]
    public class Orh_Emp_EmployeeRelative : integradbaccess.Core.DomainObject<Orh_Emp_EmployeeRelative.DomainObjectID>
    {
        #region Private fields
        /// <summary>
        /// Backing fields for the properties below; none is initialised here, so strings and
        /// references start null, nullables start without a value, _gender starts as '\0' and _type
        /// as 0.
        /// </summary>
        private string _name;
        private string _surname;
        private char _gender;
        private string _cardID;
        private DateTime? _adoptionDate;
        private DateTime? _birthDate;
        private string _birthPlace;
        private int _type;
        private int? _handicap;
        private int? _iRPFApplication;
        private bool? _isDeleted;
        private DateTime? _lastUpdate;
        private string _birthCountry;
		/// <summary>
		/// Related objects are held by plain reference; the setters below only assign them and load
		/// or check nothing.
		/// </summary>
		private Orh_Emp_Employee _employee;
		private Gen_AdministrationItem _nacionality1;
		private Gen_AdministrationItem _nacionality2;
        #endregion
        #region Public constructors
        /// <summary>
        /// Leaves the key unset; RelativeID, IsNotConsolidated and GetHashCode all read through the
        /// key, so it must be assigned before they are used.
        /// </summary>
        public Orh_Emp_EmployeeRelative() {}

        /// <summary>
        /// Adopts the given key as it is; to draw a fresh RelativeID, build the key with
        /// DomainObjectID(bool) first.
        /// </summary>
        public Orh_Emp_EmployeeRelative(DomainObjectID id) {
          this.ID = id;
        }
        #endregion
  
        #region Public properties
        /// <summary>
        /// Read-only view of one key part; since the key's setters are protected, changing it means
        /// assigning a different DomainObjectID.
        /// </summary>
        public virtual int RelativeID {
          get {
            return this.id.RelativeID;
          }
        }
        public virtual bool IsNotConsolidated {
          get {
            return this.id.IsNotConsolidated;
          }
        }
        /// <summary>
        /// A value longer than Name_MAXLENGTH (50) is logged with its length and text and then
        /// dropped, because the setter returns before assigning; the caller gets no error and the
        /// old name stays. A 51-character name leaves Name unchanged, while null passes and clears
        /// it.
        /// </summary>
        public virtual string Name {
            get { return _name; }
            set 
            {
                if (value != null && value.Length > Constraints.Name_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeRelative.Name MAX LEN(", Constraints.Name_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _name = value;
            }
        }
        /// <summary>
        /// Same rule with an 80-character limit: an 80-character surname is stored, an 81-character
        /// one is only logged.
        /// </summary>
        public virtual string Surname {
            get { return _surname; }
            set 
            {
                if (value != null && value.Length > Constraints.Surname_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeRelative.Surname MAX LEN(", Constraints.Surname_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _surname = value;
            }
        }
        /// <summary>
        /// No check here; Constants lists 'M' and 'F', but any char is stored, and an unset gender
        /// reads '\0'.
        /// </summary>
        public virtual char Gender {
          get { return _gender; }
          set { _gender = value; }
        }
        /// <summary>
        /// Same length rule with a limit of 30 characters.
        /// </summary>
        public virtual string CardID {
            get { return _cardID; }
            set 
            {
                if (value != null && value.Length > Constraints.CardID_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeRelative.CardID MAX LEN(", Constraints.CardID_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _cardID = value;
            }
        }
        public virtual DateTime? AdoptionDate {
          get { return _adoptionDate; }
          set { _adoptionDate = value; }
        }
        public virtual DateTime? BirthDate {
          get { return _birthDate; }
          set { _birthDate = value; }
        }
        /// <summary>
        /// Same length rule with a limit of 50 characters.
        /// </summary>
        public virtual string BirthPlace {
            get { return _birthPlace; }
            set 
            {
                if (value != null && value.Length > Constraints.BirthPlace_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeRelative.BirthPlace MAX LEN(", Constraints.BirthPlace_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _birthPlace = value;
            }
        }
        /// <summary>
        /// Any int is stored; Constants lists relation codes 1 to 7, and an unset field reads 0,
        /// which matches none of them.
        /// </summary>
        public virtual int Type {
          get { return _type; }
          set { _type = value; }
        }
        /// <summary>
        /// Accepts any value or null; Constants lists 0, 33, 65 and 133 under the HANDYCAP_ prefix,
        /// but nothing here enforces them.
        /// </summary>
        public virtual int? Handicap {
          get { return _handicap; }
          set { _handicap = value; }
        }
        /// <summary>
        /// Also unchecked; Constants lists 0, 1 and 2 under the IRPF_ prefix.
        /// </summary>
        public virtual int? IRPFApplication {
          get { return _iRPFApplication; }
          set { _iRPFApplication = value; }
        }
        /// <summary>
        /// Nullable, so it has three states: true, false or not set. Setting it only changes this
        /// field.
        /// </summary>
        public virtual bool? IsDeleted {
          get { return _isDeleted; }
          set { _isDeleted = value; }
        }
        public virtual DateTime? LastUpdate {
          get { return _lastUpdate; }
          set { _lastUpdate = value; }
        }
        /// <summary>
        /// Same length rule with a limit of 50 characters.
        /// </summary>
        public virtual string BirthCountry {
            get { return _birthCountry; }
            set 
            {
                if (value != null && value.Length > Constraints.BirthCountry_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeRelative.BirthCountry MAX LEN(", Constraints.BirthCountry_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _birthCountry = value;
            }
        }
        /// <summary>
        /// Setting it only stores the reference and adds this relative to nothing on the employee
        /// side.
        /// </summary>
        public virtual Orh_Emp_Employee Employee {
          get { return _employee; }
          set { _employee = value; }
        }
        public virtual Gen_AdministrationItem Nacionality1 {
          get { return _nacionality1; }
          set { _nacionality1 = value; }
        }
        public virtual Gen_AdministrationItem Nacionality2 {
          get { return _nacionality2; }
          set { _nacionality2 = value; }
        }
        #endregion
        #region Equals and GetHashCode methods
        /// <summary>
        /// Delegates to the key's hash, so relatives with equal keys hash alike; changing the key
        /// while the object sits in a hash-based collection would move it to another bucket.
        /// </summary>
        public override int GetHashCode() {
          return this.ID.GetHashCode();
        }
        #endregion

        #region Nested classes to support composite ID.
        /// <summary>
        /// Two keys are equal only when both RelativeID and IsNotConsolidated match, so the same
        /// number can exist once with the flag set and once without.
        /// </summary>
        [Serializable]
        public class DomainObjectID {
            private int _relativeID;
            private bool _isNotConsolidated;
            /// <summary>
            /// Shared by every key in the process: the lock serialises new-id draws, and
            /// _lastIssuedID remembers the highest number issued so far. Being static and in
            /// memory, it starts again at 0 when the process restarts.
            /// </summary>
            private static readonly object _newIDLock = new object();
            private static int _lastIssuedID;


            /// <summary>
            /// Leaves both parts at their defaults (0 and false) and draws no id; afterwards only
            /// this class or a subclass can set them, through the protected setters.
            /// </summary>
            public DomainObjectID() {}

            /// <summary>
            /// Builds a new key by asking the database for the last ID and adding one, skipping
            /// any RelativeID already handed out by this process.
            /// </summary>
            public DomainObjectID(System.Boolean IsNotConsolidated) {
                lock (_newIDLock) {
                    // The DAO call runs inside the lock, so concurrent callers wait for it.
                    // Example: the DAO reports 40, so nextID is 41; if this process already issued
                    // 41 to a key whose row is not stored yet, the check below raises it to 42.
                    int nextID = new integradbaccess.DataAccess.Orh_Emp_EmployeeRelativeDao().GetEmployeeLastID() + 1;
                    // Two keys built before either row is saved would get the same last id from
                    // the DAO; this bumps the later one past every id already issued here.
                    if (nextID <= _lastIssuedID) { nextID = _lastIssuedID + 1; }
                    _lastIssuedID = nextID;
                    this._relativeID = nextID;
                }
                // The flag is set outside the lock because it belongs to this instance only and
                // plays no part in drawing the id.
                this._isNotConsolidated = IsNotConsolidated;
            }
            /// <summary>
            /// Protected setter: outside code can read the parts but must build a new key to change
            /// them.
            /// </summary>
            public int RelativeID {
              get {
                return this._relativeID;
              }
// BEGIN USER CODE
              protected set {
// END USER CODE
                this._relativeID = value;
              }
            }
            public System.Boolean IsNotConsolidated {
              get {
                return this._isNotConsolidated;
              }
// BEGIN USER CODE
              protected set {
// END USER CODE
                this._isNotConsolidated = value;
              }
            }
            /// <summary>
            /// Value comparison: the same reference returns true at once, null or a non-key object
            /// returns false, and otherwise both parts must match.
            /// </summary>
            public override bool Equals(object obj) {
                if (obj == this) { return true; }
                if (obj == null) { return false; }
                DomainObjectID that = obj as DomainObjectID;
                if (that == null) { return false; }
                if (this.RelativeID != that.RelativeID) { return false; }
                if (this.IsNotConsolidated != that.IsNotConsolidated) { return false; }
                return true;
            }             
            /// <summary>
            /// XOR of the part hashes, matching Equals. With the standard hashes, an int gives its
            /// own value and a bool gives 1 or 0, so RelativeID 10 with the flag true hashes to 11.
            /// </summary>
            public override int GetHashCode() {
                unchecked {
                    return this.RelativeID.GetHashCode()
                    ^  this.IsNotConsolidated.GetHashCode()
                    ;
                }
            }
        }
        #endregion

        #region Table, Properties and Constraints help constants
        /// <summary>
        /// Code values for Gender, Type, Handicap and IRPFApplication; the properties above store
        /// any value without comparing it to these.
        /// </summary>
        public struct Constants
        {
            public const char GENDER_MALE = 'M';
            public const char GENDER_FEMALE = 'F';
            public const int TYPE_COUPLE = 1;
            public const int TYPE_FATHER = 2;
            public const int TYPE_MOTHER = 3;
            public const int TYPE_COMPANION = 4;
            public const int TYPE_CHILDREN_COMPANION = 5;
            public const int TYPE_CHILDREN = 6;
            public const int TYPE_BROTHER = 7;
            public const int HANDYCAP_0 = 0;
            public const int HANDYCAP_33 = 33;
            public const int HANDYCAP_133 = 133;
            public const int HANDYCAP_65 = 65;
            public const int IRPF_NOT_IMPORTANT = 0;
            public const int IRPF_ENTIRE = 1;
            public const int IRPF_MEDIUM = 2;
        }

        /// <summary>
        /// Maximum lengths read by the string setters above; changing one changes what its setter
        /// keeps.
        /// </summary>
        public struct Constraints
        {
            public const int Name_MAXLENGTH = 50;
            public const int Surname_MAXLENGTH = 80;
            public const int CardID_MAXLENGTH = 30;
            public const int BirthPlace_MAXLENGTH = 50;
            public const int BirthCountry_MAXLENGTH = 50;
        }

        /// <summary>
        /// Property names as strings, spelled exactly like the public properties above.
        /// </summary>
        public struct Properties
        {
            public const string Name = "Name";
            public const string Surname = "Surname";
            public const string Gender = "Gender";
            public const string CardID = "CardID";
            public const string AdoptionDate = "AdoptionDate";
            public const string BirthDate = "BirthDate";
            public const string BirthPlace = "BirthPlace";
            public const string Type = "Type";
            public const string Handicap = "Handicap";
            public const string IRPFApplication = "IRPFApplication";
            public const string IsDeleted = "IsDeleted";
            public const string LastUpdate = "LastUpdate";
            public const string BirthCountry = "BirthCountry";
            public const string Employee = "Employee";
            public const string Nacionality1 = "Nacionality1";
            public const string Nacionality2 = "Nacionality2";
            public struct CompositeID
            {
                /// <summary>
                /// The key parts are reached through the ID property, hence the 'ID.' prefix
                /// instead of the bare names.
                /// </summary>
                public const string RelativeID = "ID.RelativeID";
                public const string IsNotConsolidated = "ID.IsNotConsolidated";
            }
        }

        #endregion
    }
}
