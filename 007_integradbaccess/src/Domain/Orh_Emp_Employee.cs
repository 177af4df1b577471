/*
 * Holds one employee record as a serializable domain object, keyed by the int ID it inherits from
 * DomainObject<int>. Most text properties check the assigned value against the matching
 * Constraints entry. A rejected value is passed to Log.Write with Log.ERROR and dropped, so the
 * field keeps what it had and the caller gets no exception. Dates, flags, numbers and the links to
 * Gen_AdministrationItem lookups, other employees, a company and a list of in/out records are
 * stored as given. Constants holds code values for the char and string fields, Properties holds
 * property names as strings, and GetHashCode rests on ID alone.
 */
using System;
using System.Collections.Generic;
using integradbaccess.util;



namespace integradbaccess.Domain {
    /// <summary>
    /// Clase ORH_Employee
    /// </summary>
	[Serializable]
	public class Orh_Emp_Employee : integradbaccess.Core.DomainObject<int>   {
		#region Attributes
		/// <summary>
		/// Required field: the Code setter refuses null and anything longer than
		/// Constraints.Code_MAXLENGTH, so after construction this stays null until a valid value is
		/// assigned.
		/// </summary>
		private string _code;
		private string _code2;
		private string _name;
		private string _surname;
		private string _cardID;
		private string _healthID;
		/// <summary>
		/// Nullable so an unknown date can be kept as null instead of a placeholder date; the same
		/// holds for the other DateTime? fields below.
		/// </summary>
		private DateTime? _birthDate;
		/// <summary>
		/// Nullable char; Constants.MALE_GENDER ('M') and FEMALE_GENDER ('F') are the codes of this
		/// type, and null means no value is set.
		/// </summary>
		private char? _gender;
		private string _address;
		private string _postalCode;
		private string _city;
		private string _region;
		private string _email;
		private string _workPhoneNumber;
		private string _workMobilePhoneNumber;
		private string _extension;
		private string _personalPhoneNumber;
		private string _personalMobilePhoneNumber;
		private string _personalEmail;
		private string _fax;
		/// <summary>
		/// Non-nullable char, so a new object holds '\0' until Status is assigned; the STATUS_
		/// letters in Constants share this type.
		/// </summary>
		private char _status;
		/// <summary>
		/// Plain bool, so it starts as false and cannot hold an unknown state, unlike the bool?
		/// flags further down.
		/// </summary>
		private bool _isInactive;
		private DateTime? _endContract;
		private string _remarks;
		private string _photoPath;
		/// <summary>
		/// Nullable double: null and 0.0 stay distinct, so a cost of zero can be told apart from a
		/// missing cost.
		/// </summary>
		private double? _costPerHour;
		private DateTime? _receiveCurriculum;
		private DateTime? _lastInterview;
		private DateTime? _enterDate;
		private string _civilStatus;
		private DateTime? _civilStatusDate;
		private DateTime? _lastUserUpdate;
		private DateTime? _lastApproval;
		private string _lastApprovalUser;
		private DateTime? _enterDateCompany;
		private DateTime? _enterDateType;
		private DateTime? _enterDatePerformanceProcess;
		private string _remarksEmployee;
		private DateTime? _lastUpdateManager;
		private string _lastUpdateManagerUser;
		private string _taxPayerID;
		private bool? _isInterestedInRecruitmentProcess;
		private string _web;
		/// <summary>
		/// These lookup references are stored exactly as assigned, with no null or kind check in
		/// the setters, so any item can be placed in any of these slots.
		/// </summary>
		private Gen_AdministrationItem _contractType;
		private Gen_AdministrationItem _costCenter;
		private Gen_AdministrationItem _professionalGroup;
		private Gen_AdministrationItem _salaryGroup;
		private Gen_AdministrationItem _type;
		private Gen_AdministrationItem _workCenter;
		private Gen_AdministrationItem _workLevel;
		private Gen_AdministrationItem _workSubdivision;
		private Gen_AdministrationItem _group;
		private Gen_AdministrationItem _nacionality1;
		private Gen_AdministrationItem _nacionality2;
		private Gen_AdministrationItem _country;
		/// <summary>
		/// References to other employee objects, stored as given by their setters without any
		/// check.
		/// </summary>
		private Orh_Emp_Employee _careerDevelopmentManager;
		private Orh_Emp_Employee _hRManager;
		/// <summary>
		/// Kept apart from _status, so the career-development letters in Constants ('R', 'A', 'D',
		/// 'P') can reuse status letters without the two meanings mixing.
		/// </summary>
		private char? _careerDevelopmentStatus;
		private bool? _isHandicapped;
		/// <summary>
		/// float rather than double, and its setter applies no range check, so negative values or
		/// values above 100 are stored as given.
		/// </summary>
		private float? _handicapPercentage;
		private Gen_AdministrationItem _professionalProfile;
		private bool? _isIntegrated;
		/// <summary>
		/// Starts as an empty list, so a new employee can take in/out entries at once; the
		/// EmployeeInOut getter also rebuilds it if it has been set to null.
		/// </summary>
		private IList<Orh_Emp_EmployeeInOut> _employeeInOut = new List<Orh_Emp_EmployeeInOut>();
		private Gen_Company _company;
		#endregion
		#region Mail
		/// <summary>
		/// Destinatarios de los avisos de proyectos: el procedimiento
		/// I_Orh_Emp_Employee_ListUserDirector_UserOffice_UserDean_Collaborators recibe el valor como entero.
		/// </summary>
		public enum UserTypeToMailSend {
			/// <summary>
			/// Values are implicit and follow declaration order from 0. ProjectPendentToApprov is
			/// 0, ProjectPendentToClose is 4, ProjectInExecutionRUR_RU is 9 and
			/// ProjectInExecutionResponsables is 12. Because the integer is what gets passed on,
			/// inserting or reordering a name changes the number of every member after it.
			/// </summary>
			ProjectPendentToApprov, ProjectPendentToApprovRU, ProjectPendentToApprovR_R, ProjectPendentToApprovResponsables,
			ProjectPendentToClose, ProjectInExecutionRA, ProjectInExecutionRR, ProjectInExecutionRR_RA, ProjectInExecutionRU,
			ProjectInExecutionRUR_RU, ProjectInExecutionRUR_RU_RA, ProjectInExecutionRU_RA, ProjectInExecutionResponsables
		}
		#endregion
		#region Constants
		/// <summary>
		/// As const fields these values are copied into calling assemblies at compile time, so
		/// changing one needs those callers rebuilt as well.
		/// </summary>
		public struct Constants {
             #region Pay types
             /// <summary>
             /// Pay type codes are strings, so == matches only the exact text: "V.1" does not equal
             /// "V1" or "v.1".
             /// </summary>
             public const string  PAYTYPE_VI = "VI";
    	     public const string  PAYTYPE_V_2 = "V.2";
    	     public const string  PAYTYPE_V_1 = "V.1";
             public const string  PAYTYPE_II = "FPS";
    	     public const string  PAYTYPE_III = "FPS";
    	     public const string  PAYTYPE_IV = "FPS";
    	     /// <summary>
    	     /// GP codes are single-digit strings, not numbers, so they must be matched as text,
    	     /// e.g. "2" and not 2.
    	     /// </summary>
    	     public const string  GP2 = "2";
    	     public const string  GP3 = "3";
    	     public const string  GP4 = "4";
    	     public const string  GP5 = "5";
    	     public const string  GP6 = "6";
            #endregion
		    /// <summary>
		    /// Numeric levels are two characters with a leading zero below ten: LEVEL_6 is "06", so
		    /// a value held as "6" does not equal it, while LEVEL_10 to LEVEL_13 need no padding.
		    /// </summary>
		    public const string LEVEL_6 = "06";
		    public const string LEVEL_7 = "07";
		    public const string LEVEL_8 = "08";
		    public const string LEVEL_9 = "09";
		    public const string LEVEL_10 = "10";
		    public const string LEVEL_11 = "11";
		    public const string LEVEL_12 = "12";
		    public const string LEVEL_13 = "13";
            /// <summary>
            /// Letter levels share the same two-character string space as the numeric ones.
            /// </summary>
            public const string LEVEL_TM = "TM";
            public const string LEVEL_TS = "TS";
            public const string LEVEL_NV = "NV";
    	     public const char STATUS_ACTIVE = 'A';
    	     public const char STATUS_HISTORIC = 'H';
    	     public const char STATUS_EXTERNAL = 'X';
    	     public const char STATUS_RECRUITMENTPOTENTIAL = 'P';
    	     public const char STATUS_RECRUITMENTPRECANDIDATE = 'Q';
    	     /// <summary>
    	     /// Codes matching the nullable Gender field.
    	     /// </summary>
    	     public const char MALE_GENDER = 'M';
    	     public const char FEMALE_GENDER = 'F';
    	     public const char STATUS_POTENTIAL = 'P';
    	     public const char STATUS_EXTERNAL_HISTORIC = 'Y';
             /// <summary>
             /// Career-development codes for CareerDevelopmentStatus; 'A' and 'P' reuse letters
             /// from the status set above, but that set belongs to the separate Status field.
             /// </summary>
             public const char STATUS_CAREERDEVELOPMENT_REQUEST = 'R';
             public const char STATUS_CAREERDEVELOPMENT_ACEPTED = 'A';
             public const char STATUS_CAREERDEVELOPMENT_DENIED = 'D';
             public const char STATUS_CAREERDEVELOPMENT_PENDING = 'P';
			}
		#endregion
		#region Constraints
		/// <summary>
		/// Maximum lengths in characters, each read by the setter of the property with the same
		/// prefix. The check is strictly greater-than, so a value of exactly the limit is kept:
		/// with Code_MAXLENGTH 8, an 8-character code is stored and a 9-character one is refused.
		/// </summary>
		public struct Constraints {
			public const int Code_MAXLENGTH = 8;
			public const int Code2_MAXLENGTH = 20;
			public const int Name_MAXLENGTH = 50;
			public const int Surname_MAXLENGTH = 80;
			public const int CardID_MAXLENGTH = 30;
			public const int HealthID_MAXLENGTH = 30;
			public const int Address_MAXLENGTH = 120;
			public const int PostalCode_MAXLENGTH = 10;
			public const int City_MAXLENGTH = 40;
			public const int Region_MAXLENGTH = 30;
			public const int Email_MAXLENGTH = 70;
			public const int WorkPhoneNumber_MAXLENGTH = 20;
			public const int WorkMobilePhoneNumber_MAXLENGTH = 20;
			public const int Extension_MAXLENGTH = 20;
			public const int PersonalPhoneNumber_MAXLENGTH = 20;
			public const int PersonalMobilePhoneNumber_MAXLENGTH = 20;
			public const int PersonalEmail_MAXLENGTH = 70;
			public const int Fax_MAXLENGTH = 20;
			/// <summary>
			/// PhotoPath allows 500 characters, the largest limit in this set.
			/// </summary>
			public const int PhotoPath_MAXLENGTH = 500;
			public const int CivilStatus_MAXLENGTH = 20;
			public const int LastApprovalUser_MAXLENGTH = 30;
			public const int LastUpdateManagerUser_MAXLENGTH = 30;
			public const int TaxPayerID_MAXLENGTH = 30;
			public const int Web_MAXLENGTH = 100;
		}
		#endregion
		#region Properties
		/// <summary>
		/// Property names as string constants, so other code can name a property without a bare
		/// literal; each value here equals its member name.
		/// </summary>
		public struct Properties {
			public const string ID = "ID";
			public const string WorkLevel = "WorkLevel";
			public const string ContractType = "ContractType";
			public const string Group = "Group";
			public const string Type = "Type";
			public const string SalaryGroup = "SalaryGroup";
			public const string CostCenter = "CostCenter";
			public const string WorkCenter = "WorkCenter";
			public const string WorkSubdivision = "WorkSubdivision";
			public const string InterviewResult = "InterviewResult";
			public const string Nacionality1 = "Nacionality1";
			public const string Nacionality2 = "Nacionality2";
			public const string ProfessionalGroup = "ProfessionalGroup";
			public const string Potential = "Potential";
			public const string HRManager = "HRManager";
			public const string Code = "Code";
			public const string Code2 = "Code2";
			public const string Name = "Name";
			public const string Surname = "Surname";
			public const string CardID = "CardID";
			public const string HealthID = "HealthID";
			public const string BirthDate = "BirthDate";
			public const string Gender = "Gender";
			public const string Address = "Address";
			public const string PostalCode = "PostalCode";
			public const string City = "City";
			public const string Region = "Region";
			public const string Email = "Email";
			public const string WorkPhoneNumber = "WorkPhoneNumber";
			public const string WorkMobilePhoneNumber = "WorkMobilePhoneNumber";
			public const string Extension = "Extension";
			public const string PersonalPhoneNumber = "PersonalPhoneNumber";
			public const string PersonalMobilePhoneNumber = "PersonalMobilePhoneNumber";
			public const string PersonalEmail = "PersonalEmail";
			public const string Fax = "Fax";
			public const string Status = "Status";
			public const string IsInactive = "IsInactive";
			public const string EndContract = "EndContract";
			public const string Remarks = "Remarks";
			public const string PhotoPath = "PhotoPath";
			public const string CostPerHour = "CostPerHour";
			public const string ReceiveCurriculum = "ReceiveCurriculum";
			public const string LastInterview = "LastInterview";
			public const string EnterDate = "EnterDate";
			public const string CivilStatus = "CivilStatus";
			public const string CivilStatusDate = "CivilStatusDate";
			public const string LastUserUpdate = "LastUserUpdate";
			public const string LastApproval = "LastApproval";
			public const string LastApprovalUser = "LastApprovalUser";
			public const string EnterDateCompany = "EnterDateCompany";
			public const string EnterDateType = "EnterDateType";
			public const string EnterDatePerformanceProcess = "EnterDatePerformanceProcess";
			public const string RemarksEmployee = "RemarksEmployee";
			public const string LastUpdateManager = "LastUpdateManager";
			public const string LastUpdateManagerUser = "LastUpdateManagerUser";
			public const string TaxPayerID = "TaxPayerID";
			public const string IsInterestedInRecruitmentProcess = "IsInterestedInRecruitmentProcess";
			public const string Country = "Country";
			public const string Province = "Province";
            public const string Web = "Web";
            public const string EmployeeInOut = "EmployeeInOut";
			public const string CareerDevelopmentStatus = "CareerDevelopmentStatus";
			public const string IsHandicapped = "IsHandicapped";
			public const string HandicapPercentage = "HandicapPercentage";
			public const string ProfessionalProfile = "ProfessionalProfile";
			public const string IsIntegrated = "IsIntegrated";
			public const string Company = "Company";
		}
		#endregion		
		/// <summary>
		/// Constructor Principal
		/// </summary>
		public Orh_Emp_Employee() : base() {}
		/// <summary>
		/// Construtor sobrecargado
		/// </summary>
		/// <param name="id">Asigna Id</param>
		public Orh_Emp_Employee(int id) : base()  {
			// Sets the identifier through the base class; the other fields keep their defaults,
			// and the EmployeeInOut list is already empty from its initializer.
			base.ID = id;
		}
		
		/// <summary>
		/// Getter-Setter del campo Code
		/// </summary>
		public virtual string Code {
			get { return _code; }
			set { 
				// A null is logged and ignored rather than thrown, so the previous code stays in
				// place; a caller that must know whether the value was taken has to read Code
				// back.
				if (value == null) {
					string mssg = "Orh_Emp_Employee.Code Asignación de NULL a campo no anulable";
					Log.Write(mssg, Log.ERROR);
					return;
				}
				// The length test runs only after the null test, so value.Length is never read on
				// null.
				if (value.Length > Constraints.Code_MAXLENGTH) {
					// The message carries the limit, the rejected length and the full text, e.g. a
					// 10-character code yields MAX LEN(8) Excedida: 10 followed by the value.
					string mssg = "Orh_Emp_Employee.Code MAX LEN(" + Constraints.Code_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				// Reached only when both checks pass; this is the only line where the property
				// changes _code.
				_code = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Code2
		/// </summary>
		public virtual string Code2 {
			get { return _code2; }
			set { 
				// Unlike Code, null is accepted: the null test short-circuits the length check,
				// and null is stored, clearing any earlier value.
				if (value != null && value.Length > Constraints.Code2_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.Code2 MAX LEN(" + Constraints.Code2_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_code2 = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Name
		/// </summary>
		public virtual string Name {
			get { return _name; }
			set { 
				// Name is required like Code: a null assignment leaves the current name unchanged.
				if (value == null) {
					string mssg = "Orh_Emp_Employee.Name Asignación de NULL a campo no anulable";
					Log.Write(mssg, Log.ERROR);
					return;
				}
				// A 51-character name exceeds the limit of 50 and is dropped; a 50-character one
				// is kept.
				if (value.Length > Constraints.Name_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_name = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Surname
		/// </summary>
		public virtual string Surname {
			get { return _surname; }
			set { 
				// Surname follows the same required pattern, with a limit of 80 characters.
				if (value == null) {
					string mssg = "Orh_Emp_Employee.Surname Asignación de NULL a campo no anulable";
					Log.Write(mssg, Log.ERROR);
					return;
				}
				if (value.Length > Constraints.Surname_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.Surname MAX LEN(" + Constraints.Surname_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_surname = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo CardID
		/// </summary>
		public virtual string CardID {
			get { return _cardID; }
			set { 
				// The optional text fields from here on use one combined test: null passes and is
				// stored, and only an over-long non-null value is refused.
				if (value != null && value.Length > Constraints.CardID_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.CardID MAX LEN(" + Constraints.CardID_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_cardID = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo HealthID
		/// </summary>
		public virtual string HealthID {
			get { return _healthID; }
			set { 
				if (value != null && value.Length > Constraints.HealthID_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.HealthID MAX LEN(" + Constraints.HealthID_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_healthID = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo BirthDate
		/// </summary>
		public virtual DateTime? BirthDate {
			get { return _birthDate; }
			set { _birthDate = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Gender
		/// </summary>
		public virtual char? Gender {
			get { return _gender; }
			set { _gender = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Address
		/// </summary>
		public virtual string Address {
			get { return _address; }
			set { 
				if (value != null && value.Length > Constraints.Address_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.Address MAX LEN(" + Constraints.Address_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_address = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo PostalCode
		/// </summary>
		public virtual string PostalCode {
			get { return _postalCode; }
			set { 
				// A postal code of 11 characters exceeds the limit of 10, is logged and is not
				// stored.
				if (value != null && value.Length > Constraints.PostalCode_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.PostalCode MAX LEN(" + Constraints.PostalCode_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_postalCode = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo City
		/// </summary>
		public virtual string City {
			get { return _city; }
			set { 
				if (value != null && value.Length > Constraints.City_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.City MAX LEN(" + Constraints.City_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_city = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Region
		/// </summary>
		public virtual string Region {
			get { return _region; }
			set { 
				if (value != null && value.Length > Constraints.Region_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.Region MAX LEN(" + Constraints.Region_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_region = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Email
		/// </summary>
		public virtual string Email {
			get { return _email; }
			set { 
				// Only length is checked, with no format check, so any text up to 70 characters is
				// stored.
				if (value != null && value.Length > Constraints.Email_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.Email MAX LEN(" + Constraints.Email_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_email = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo WorkPhoneNumber
		/// </summary>
		public virtual string WorkPhoneNumber {
			get { return _workPhoneNumber; }
			set { 
				if (value != null && value.Length > Constraints.WorkPhoneNumber_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.WorkPhoneNumber MAX LEN(" + Constraints.WorkPhoneNumber_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_workPhoneNumber = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo WorkMobilePhoneNumber
		/// </summary>
		public virtual string WorkMobilePhoneNumber {
			get { return _workMobilePhoneNumber; }
			set { 
				if (value != null && value.Length > Constraints.WorkMobilePhoneNumber_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.WorkMobilePhoneNumber MAX LEN(" + Constraints.WorkMobilePhoneNumber_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_workMobilePhoneNumber = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Extension
		/// </summary>
		public virtual string Extension {
			get { return _extension; }
			set { 
				if (value != null && value.Length > Constraints.Extension_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.Extension MAX LEN(" + Constraints.Extension_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_extension = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo PersonalPhoneNumber
		/// </summary>
		public virtual string PersonalPhoneNumber {
			get { return _personalPhoneNumber; }
			set { 
				if (value != null && value.Length > Constraints.PersonalPhoneNumber_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.PersonalPhoneNumber MAX LEN(" + Constraints.PersonalPhoneNumber_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_personalPhoneNumber = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo PersonalMobilePhoneNumber
		/// </summary>
		public virtual string PersonalMobilePhoneNumber {
			get { return _personalMobilePhoneNumber; }
			set { 
				if (value != null && value.Length > Constraints.PersonalMobilePhoneNumber_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.PersonalMobilePhoneNumber MAX LEN(" + Constraints.PersonalMobilePhoneNumber_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_personalMobilePhoneNumber = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo PersonalEmail
		/// </summary>
		public virtual string PersonalEmail {
			get { return _personalEmail; }
			set { 
				if (value != null && value.Length > Constraints.PersonalEmail_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.PersonalEmail MAX LEN(" + Constraints.PersonalEmail_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_personalEmail = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Fax
		/// </summary>
		public virtual string Fax {
			get { return _fax; }
			set { 
				if (value != null && value.Length > Constraints.Fax_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.Fax MAX LEN(" + Constraints.Fax_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_fax = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo Status
		/// </summary>
		public virtual char Status {
			get { return _status; }
			// No check against the Constants status codes is made here; any char is stored.
			set { _status = value; }
		}

		/// <summary>
		/// Getter-Setter del campo IsInactive
		/// </summary>
		public virtual bool IsInactive {
			get { return _isInactive; }
			set { _isInactive = value; }
		}

		/// <summary>
		/// Getter-Setter del campo EndContract
		/// </summary>
		public virtual DateTime? EndContract {
			get { return _endContract; }
			set { _endContract = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Remarks
		/// </summary>
		public virtual string Remarks {
			get { return _remarks; }
			// Remarks has no Constraints entry and no null check; any string, of any length, is
			// stored.
			set { _remarks = value; }
		}

		/// <summary>
		/// Getter-Setter del campo PhotoPath
		/// </summary>
		public virtual string PhotoPath {
			get { return _photoPath; }
			set { 
				if (value != null && value.Length > Constraints.PhotoPath_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.PhotoPath MAX LEN(" + Constraints.PhotoPath_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_photoPath = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo CostPerHour
		/// </summary>
		public virtual double? CostPerHour {
			get { return _costPerHour; }
			set { _costPerHour = value; }
		}

		/// <summary>
		/// Getter-Setter del campo ReceiveCurriculum
		/// </summary>
		public virtual DateTime? ReceiveCurriculum {
			get { return _receiveCurriculum; }
			set { _receiveCurriculum = value; }
		}

		/// <summary>
		/// Getter-Setter del campo LastInterview
		/// </summary>
		public virtual DateTime? LastInterview {
			get { return _lastInterview; }
			set { _lastInterview = value; }
		}

		/// <summary>
		/// Getter-Setter del campo EnterDate
		/// </summary>
		public virtual DateTime? EnterDate {
			get { return _enterDate; }
			set { _enterDate = value; }
		}

		/// <summary>
		/// Getter-Setter del campo CivilStatus
		/// </summary>
		public virtual string CivilStatus {
			get { return _civilStatus; }
			set { 
				if (value != null && value.Length > Constraints.CivilStatus_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.CivilStatus MAX LEN(" + Constraints.CivilStatus_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_civilStatus = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo CivilStatusDate
		/// </summary>
		public virtual DateTime? CivilStatusDate {
			get { return _civilStatusDate; }
			set { _civilStatusDate = value; }
		}

		/// <summary>
		/// Getter-Setter del campo LastUserUpdate
		/// </summary>
		public virtual DateTime? LastUserUpdate {
			get { return _lastUserUpdate; }
			set { _lastUserUpdate = value; }
		}

		/// <summary>
		/// Getter-Setter del campo LastApproval
		/// </summary>
		public virtual DateTime? LastApproval {
			get { return _lastApproval; }
			set { _lastApproval = value; }
		}

		/// <summary>
		/// Getter-Setter del campo LastApprovalUser
		/// </summary>
		public virtual string LastApprovalUser {
			get { return _lastApprovalUser; }
			set { 
				// User-name fields such as this one are capped at 30 characters, and null is
				// allowed.
				if (value != null && value.Length > Constraints.LastApprovalUser_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.LastApprovalUser MAX LEN(" + Constraints.LastApprovalUser_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_lastApprovalUser = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo EnterDateCompany
		/// </summary>
		public virtual DateTime? EnterDateCompany {
			get { return _enterDateCompany; }
			set { _enterDateCompany = value; }
		}

		/// <summary>
		/// Getter-Setter del campo EnterDateType
		/// </summary>
		public virtual DateTime? EnterDateType {
			get { return _enterDateType; }
			set { _enterDateType = value; }
		}

		/// <summary>
		/// Getter-Setter del campo EnterDatePerformanceProcess
		/// </summary>
		public virtual DateTime? EnterDatePerformanceProcess {
			get { return _enterDatePerformanceProcess; }
			set { _enterDatePerformanceProcess = value; }
		}

		/// <summary>
		/// Getter-Setter del campo RemarksEmployee
		/// </summary>
		public virtual string RemarksEmployee {
			get { return _remarksEmployee; }
			// RemarksEmployee, like Remarks, has no Constraints entry and stores whatever is
			// assigned.
			set { _remarksEmployee = value; }
		}

		/// <summary>
		/// Getter-Setter del campo LastUpdateManager
		/// </summary>
		public virtual DateTime? LastUpdateManager {
			get { return _lastUpdateManager; }
			set { _lastUpdateManager = value; }
		}

		/// <summary>
		/// Getter-Setter del campo LastUpdateManagerUser
		/// </summary>
		public virtual string LastUpdateManagerUser {
			get { return _lastUpdateManagerUser; }
			set { 
				if (value != null && value.Length > Constraints.LastUpdateManagerUser_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.LastUpdateManagerUser MAX LEN(" + Constraints.LastUpdateManagerUser_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_lastUpdateManagerUser = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo TaxPayerID
		/// </summary>
		public virtual string TaxPayerID {
			get { return _taxPayerID; }
			set { 
				if (value != null && value.Length > Constraints.TaxPayerID_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.TaxPayerID MAX LEN(" + Constraints.TaxPayerID_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_taxPayerID = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo IsInterestedInRecruitmentProcess
		/// </summary>
		public virtual bool? IsInterestedInRecruitmentProcess {
			get { return _isInterestedInRecruitmentProcess; }
			set { _isInterestedInRecruitmentProcess = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Web
		/// </summary>
		public virtual string Web {
			get { return _web; }
			set { 
				if (value != null && value.Length > Constraints.Web_MAXLENGTH) {
					string mssg = "Orh_Emp_Employee.Web MAX LEN(" + Constraints.Web_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(mssg, Log.ERROR);
					return;
				}
				_web = value; 
			}
		}

		/// <summary>
		/// Getter-Setter del campo IsHandicapped
		/// </summary>
		public virtual bool? IsHandicapped {
			get { return _isHandicapped; }
			// Three states: true, false, or null when nothing is recorded.
			set { _isHandicapped = value; }
		}

		/// <summary>
		/// Getter-Setter del campo HandicapPercentage
		/// </summary>
		public virtual float? HandicapPercentage {
			get { return _handicapPercentage; }
			// Stored independently of IsHandicapped; setting one does not change the other.
			set { _handicapPercentage = value; }
		}

		/// <summary>
		/// Getter-Setter del campo ContractType
		/// </summary>
		public virtual Gen_AdministrationItem ContractType {
			get { return _contractType; }
			set { _contractType = value; }
		}

		/// <summary>
		/// Getter-Setter del campo CostCenter
		/// </summary>
		public virtual Gen_AdministrationItem CostCenter {
			get { return _costCenter; }
			set { _costCenter = value; }
		}

		/// <summary>
		/// Getter-Setter del campo ProfessionalGroup
		/// </summary>
		public virtual Gen_AdministrationItem ProfessionalGroup {
			get { return _professionalGroup; }
			set { _professionalGroup = value; }
		}

		/// <summary>
		/// Getter-Setter del campo SalaryGroup
		/// </summary>
		public virtual Gen_AdministrationItem SalaryGroup {
			get { return _salaryGroup; }
			set { _salaryGroup = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Type
		/// </summary>
		public virtual Gen_AdministrationItem Type {
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Getter-Setter del campo WorkCenter
		/// </summary>
		public virtual Gen_AdministrationItem WorkCenter {
			get { return _workCenter; }
			set { _workCenter = value; }
		}

		/// <summary>
		/// Getter-Setter del campo WorkLevel
		/// </summary>
		public virtual Gen_AdministrationItem WorkLevel {
			get { return _workLevel; }
			set { _workLevel = value; }
		}

		/// <summary>
		/// Getter-Setter del campo WorkSubdivision
		/// </summary>
		public virtual Gen_AdministrationItem WorkSubdivision {
			get { return _workSubdivision; }
			set { _workSubdivision = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Group
		/// </summary>
		public virtual Gen_AdministrationItem Group {
			get { return _group; }
			set { _group = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Nacionality1
		/// </summary>
		public virtual Gen_AdministrationItem Nacionality1 {
			get { return _nacionality1; }
			set { _nacionality1 = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Nacionality2
		/// </summary>
		public virtual Gen_AdministrationItem Nacionality2 {
			get { return _nacionality2; }
			set { _nacionality2 = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Country
		/// </summary>
		public virtual Gen_AdministrationItem Country {
			get { return _country; }
			set { _country = value; }
		}

		/// <summary>
		/// Getter-Setter del campo EmployeeInOut
		/// </summary>
		public virtual IList<Orh_Emp_EmployeeInOut> EmployeeInOut  {
            // Replaces a null list with a new empty one, so readers never get null. After
            // EmployeeInOut = null, the next read returns an empty list, and items added to it are
            // kept because that new list is stored in the field.
            get { if (_employeeInOut == null) { _employeeInOut = new List<Orh_Emp_EmployeeInOut>(); } return _employeeInOut;}
 			// The caller's list instance itself is kept, so later changes the caller makes to that
 			// list show up through this property.
 			set { _employeeInOut = value; }
		}

		/// <summary>
		/// Getter-Setter del campo CareerDevelopmentManager
		/// </summary>
		public virtual Orh_Emp_Employee CareerDevelopmentManager {
			// Another employee object, stored as given; null is allowed.
			get { return _careerDevelopmentManager; }
			set { _careerDevelopmentManager = value; }
		}

		/// <summary>
		/// Getter-Setter del campo HRManager
		/// </summary>
		public virtual Orh_Emp_Employee HRManager {
			get { return _hRManager; }
			set { _hRManager = value; }
		}

		/// <summary>
		/// Getter-Setter del campo CareerDevelopmentStatus
		/// </summary>
		public virtual char? CareerDevelopmentStatus {
			// Nullable, so null means none of the R, A, D or P codes is set.
			get { return _careerDevelopmentStatus; }
			set { _careerDevelopmentStatus = value; }
		}

		/// <summary>
		/// Getter-Setter del campo ProfessionalProfile
		/// </summary>
		public virtual Gen_AdministrationItem ProfessionalProfile {
			get { return _professionalProfile; }
			set { _professionalProfile = value; }
		}

		/// <summary>
		/// Getter-Setter del campo IsIntegrated
		/// </summary>
		public virtual bool? IsIntegrated {
			get { return _isIntegrated; }
			set { _isIntegrated = value; }
		}

		/// <summary>
		/// Getter-Setter del campo Company
		/// </summary>
		public virtual Gen_Company Company {
			// Stored as given; no check ties it to the employee's other lookup references.
			get { return _company; }
			set { _company = value; }
		}

		/// <summary>
		/// Hashes only ID, so two instances with the same ID share a hash code. If ID changes while
		/// the object is a key in a hash-based collection, lookups no longer find it.
		/// </summary>
		public override int GetHashCode() {
			return ID.GetHashCode();
		}
	} // Fin Clase Principal
} // Fin Namespace	
