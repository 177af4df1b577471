/*
 * Holds one job record as a persistable domain object with an int ID inherited from DomainObject.
 * Besides its own data, it links to a parent job, child jobs, a generic job, a profession, four
 * administration items and a generic area. Most setters store whatever they are given. The string
 * setters that have a Constraints entry check length first and, when the value is too long, write
 * an error to the application log and return without changing the field. Name also refuses null in
 * the same way. Nested structs supply status codes, length limits and property-name strings, and
 * the hash code depends only on ID.
 */
using System;
using System.Collections.Generic;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Detail class for entity Orh_Job_Job.
	/// </summary>
	/// <seealso cref="Orh_Job_Job"/>
	[Serializable]
	public class Orh_Job_Job : integradbaccess.Core.DomainObject<int>
	{
		#region Private fields...
		/// <summary>
		/// Backing fields for the properties below. Only the property setters apply the Constraints
		/// limits, so assigning a field directly skips them.
		/// </summary>
		private string _name;
		private string _code;
		private char _status;
		private bool _department;
		private bool _permanentCapability;
		private Nullable<int> _permanentDays;
		private Nullable<int> _color;
		private string _mission;
		private string _dimenssion;
		private string _roles;
		private bool _isTrainingCenter;
		private string _address;
		private string _phoneNumber;
		private string _fax;
		private Nullable<DateTime> _releaseDate;
		private string _releaseNotes;
		private string _alternativeHeaderName;
		private string _city;
		private string _country;
		private string _assessment;
		private Nullable<int> _vacancies;
		private Nullable<bool> _vacanciesWebPublication;
		private string _remarks;
		private Nullable<bool> _isTechnical;
		private Nullable<bool> _isType;
		private Nullable<bool> _isLocked;
		/// <summary>
		/// _children starts as an empty list so a new job can take children at once, but the
		/// Children setter can still replace it with null.
		/// </summary>
		private IList<Orh_Job_Job> _children = new List<Orh_Job_Job>();
		/// <summary>
		/// _parent, _genericJob and _proffesion point to other Orh_Job_Job instances, so jobs form
		/// a self-referencing graph rather than a single tree.
		/// </summary>
		private Orh_Job_Job _parent;
		private Orh_Job_Job _genericJob;
		private Orh_Job_Job _proffesion;
		/// <summary>
		/// Four references to Gen_AdministrationItem that are told apart only by the property that
		/// holds them.
		/// </summary>
		private Gen_AdministrationItem _workCenter;
		private Gen_AdministrationItem _function;
		private Gen_AdministrationItem _classification;
		private Gen_AdministrationItem _salaryLevel;
		private Orh_Job_GenericArea _genericArea;
		#endregion
		#region Helper constants
		/// <summary>
		/// Codes meant for the Status property. Its setter does not check against them, so any char
		/// is stored as given.
		/// </summary>
		public struct Constants
		{
			public struct Status
			{
				public const char ACTIVE = 'A';
				public const char HISTORIC = 'H';
				public const char GENERIC = 'G';
				public const char FAMILY = 'F';
				public const char OFFER = 'O';
			}
		}
		#endregion

		#region Constructors...
		public Orh_Job_Job() { }		
		public Orh_Job_Job(int id)
		{
			// Only ID is set and every other field keeps its default, for example Status is '\0'
			// and Department is false until assigned.
			this.ID = id;						
		}

		#endregion

        // STRUCT FOR CONSTANTS
        public struct Constraints
        {
            /// <summary>
            /// Limits in characters, compared with string.Length by the matching setters. With
            /// Code_MAXLENGTH 18, an 18-character code is stored, while a 19-character one is
            /// logged and dropped.
            /// </summary>
            public const int Name_MAXLENGTH = 200;
            public const int Code_MAXLENGTH = 18;
            public const int Address_MAXLENGTH = 80;
            public const int PhoneNumber_MAXLENGTH = 10;
            public const int Fax_MAXLENGTH = 10;
            public const int ReleaseNotes_MAXLENGTH = 700;
            public const int AlternativeHeaderName_MAXLENGTH = 200;
            public const int City_MAXLENGTH = 70;
            public const int Country_MAXLENGTH = 70;
        }

        #region Public Properties...
        /// <summary>
        /// All properties are virtual, which lets NHibernate build proxy subclasses that override
        /// the accessors.
        /// </summary>
        public virtual string Name
		{
			get { return _name; }
			set
			{
                // Null is refused: the error is logged and the setter returns, so Name keeps its
                // previous value, which is null on a new object.
                if (value == null)
                {
                    string logmsg = "Orh_Job_Job.Name Asignación de NULL a campo no anulable";
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                // The length check comes after the null check so value.Length cannot throw. A
                // 201-character name is logged with its length and text and is not stored.
                if (value.Length > Orh_Job_Job.Constraints.Name_MAXLENGTH)
                {
                    string logmsg = "Orh_Job_Job.Name MAX LEN(" + Orh_Job_Job.Constraints.Name_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_name = value;
			}
		}		
		public virtual string Code
		{
			get { return _code; }
			set
			{
                // Unlike Name, Code accepts null. The null test only guards value.Length, and only
                // an over-length string is refused.
                if (value != null && value.Length > Orh_Job_Job.Constraints.Code_MAXLENGTH)
                {
                    string logmsg = "Orh_Job_Job.Code MAX LEN(" + Orh_Job_Job.Constraints.Code_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_code = value;
			}
		}		
		/// <summary>
		/// Stored without checking against Constants.Status.
		/// </summary>
		public virtual char Status
		{
			get { return _status; }
			set
			{
                _status = value;
			}
		}		
		public virtual bool Department
		{
			get { return _department; }
			set
			{
                _department = value;
			}
		}		
		public virtual bool PermanentCapability
		{
			get { return _permanentCapability; }
			set
			{
                _permanentCapability = value;
			}
		}		
		/// <summary>
		/// Null stands for "not set". No range is checked, so zero or negative day counts are kept
		/// as given.
		/// </summary>
		public virtual Nullable<int> PermanentDays
		{
			get { return _permanentDays; }
			set
			{
                _permanentDays = value;
			}
		}		
		public virtual Nullable<int> Color
		{
			get { return _color; }
			set
			{
                _color = value;
			}
		}		
		public virtual string Mission
		{
			get { return _mission; }
			set
			{
                _mission = value;
			}
		}		
		public virtual string Dimenssion
		{
			get { return _dimenssion; }
			set
			{
                _dimenssion = value;
			}
		}		
		public virtual string Roles
		{
			get { return _roles; }
			set
			{
                _roles = value;
			}
		}		
		public virtual bool IsTrainingCenter
		{
			get { return _isTrainingCenter; }
			set
			{
                _isTrainingCenter = value;
			}
		}		
		public virtual string Address
		{
			get { return _address; }
			set
			{
                if (value != null && value.Length > Orh_Job_Job.Constraints.Address_MAXLENGTH)
                {
                    string logmsg = "Orh_Job_Job.Address MAX LEN(" + Orh_Job_Job.Constraints.Address_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_address = value;
			}
		}		
		public virtual string PhoneNumber
		{
			get { return _phoneNumber; }
			set
			{
                // PhoneNumber and Fax allow at most 10 characters. An 11-character value is logged
                // and refused, and the old number stays in place.
                if (value != null && value.Length > Orh_Job_Job.Constraints.PhoneNumber_MAXLENGTH)
                {
                    string logmsg = "Orh_Job_Job.PhoneNumber MAX LEN(" + Orh_Job_Job.Constraints.PhoneNumber_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_phoneNumber = value;
			}
		}		
		public virtual string Fax
		{
			get { return _fax; }
			set
			{
                if (value != null && value.Length > Orh_Job_Job.Constraints.Fax_MAXLENGTH)
                {
                    string logmsg = "Orh_Job_Job.Fax MAX LEN(" + Orh_Job_Job.Constraints.Fax_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_fax = value;
			}
		}		
		public virtual Nullable<DateTime> ReleaseDate
		{
			get { return _releaseDate; }
			set
			{
                _releaseDate = value;
			}
		}		
		public virtual string ReleaseNotes
		{
			get { return _releaseNotes; }
			set
			{
                // ReleaseNotes allows up to 700 characters, a 701-character text is logged and
                // ignored, and null clears the field.
                if (value != null && value.Length > Orh_Job_Job.Constraints.ReleaseNotes_MAXLENGTH)
                {
                    string logmsg = "Orh_Job_Job.ReleaseNotes MAX LEN(" + Orh_Job_Job.Constraints.ReleaseNotes_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_releaseNotes = value;
			}
		}		
		public virtual string AlternativeHeaderName
		{
			get { return _alternativeHeaderName; }
			set
			{
                if (value != null && value.Length > Orh_Job_Job.Constraints.AlternativeHeaderName_MAXLENGTH)
                {
                    string logmsg = "Orh_Job_Job.AlternativeHeaderName MAX LEN(" + Orh_Job_Job.Constraints.AlternativeHeaderName_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_alternativeHeaderName = value;
			}
		}		
		public virtual string City
		{
			get { return _city; }
			set
			{
                if (value != null && value.Length > Orh_Job_Job.Constraints.City_MAXLENGTH)
                {
                    string logmsg = "Orh_Job_Job.City MAX LEN(" + Orh_Job_Job.Constraints.City_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_city = value;
			}
		}		
		public virtual string Country
		{
			get { return _country; }
			set
			{
                if (value != null && value.Length > Orh_Job_Job.Constraints.Country_MAXLENGTH)
                {
                    string logmsg = "Orh_Job_Job.Country MAX LEN(" + Orh_Job_Job.Constraints.Country_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_country = value;
			}
		}		
		public virtual string Assessment
		{
			get { return _assessment; }
			set
			{
                _assessment = value;
			}
		}		
		public virtual Nullable<int> Vacancies
		{
			get { return _vacancies; }
			set
			{
                _vacancies = value;
			}
		}		
		public virtual Nullable<bool> VacanciesWebPublication
		{
			get { return _vacanciesWebPublication; }
			set
			{
                _vacanciesWebPublication = value;
			}
		}		
		public virtual string Remarks
		{
			get { return _remarks; }
			set
			{
                _remarks = value;
			}
		}		
		public virtual Nullable<bool> IsTechnical
		{
			get { return _isTechnical; }
			set
			{
                _isTechnical = value;
			}
		}		
		public virtual Nullable<bool> IsType
		{
			get { return _isType; }
			set
			{
                _isType = value;
			}
		}		
		public virtual Nullable<bool> IsLocked
		{
			get { return _isLocked; }
			set
			{
                _isLocked = value;
			}
		}		
		/// <summary>
		/// Setting Parent does not add this job to the parent's Children list, so code that links
		/// jobs must update both sides itself.
		/// </summary>
		public virtual Orh_Job_Job Parent
		{
			get { return _parent; }
			set
			{
                _parent = value;
			}
		}		
		public virtual IList<Orh_Job_Job> Children 
		{
			get
			{
				// A fresh empty list replaces a null field, so callers reading Children never
				// receive null even after the setter was given null.
				if (_children == null)
				{
					_children = new List<Orh_Job_Job>();
				}
				return _children;
			}
			// The setter keeps the caller's list reference rather than a copy, so later changes
			// made through that reference show up here.
			set { _children = value; }
		}		
		public virtual Orh_Job_Job GenericJob
		{
			get { return _genericJob; }
			set
			{
                _genericJob = value;
			}
		}		
		public virtual Orh_Job_Job Proffesion
		{
			get { return _proffesion; }
			set
			{
                _proffesion = value;
			}
		}		
		public virtual Gen_AdministrationItem WorkCenter
		{
			get { return _workCenter; }
			set
			{
                _workCenter = value;
			}
		}		
		public virtual Gen_AdministrationItem Function
		{
			get { return _function; }
			set
			{
                _function = value;
			}
		}		
		public virtual Gen_AdministrationItem Classification
		{
			get { return _classification; }
			set
			{
                _classification = value;
			}
		}		
		public virtual Gen_AdministrationItem SalaryLevel
		{
			get { return _salaryLevel; }
			set
			{
                _salaryLevel = value;
			}
		}		
		public virtual Orh_Job_GenericArea GenericArea
		{
			get { return _genericArea; }
			set
			{
                _genericArea = value;
			}
		}		
		#endregion
		#region Hibernate-Generated More Methods...
		/// <summary>
		/// Property names as string constants, so query code need not spell them out. A constant
		/// whose text stops matching a mapped property still compiles and only fails when a query
		/// runs.
		/// </summary>
		public struct Properties{
			public const string  ID = "ID";
			public const string  CostCenter = "CostCenter";
			public const string  ParentID = "ParentID";
			public const string  Function = "Function";
			public const string  SalaryLevel = "SalaryLevel";
			public const string  Classification = "Classification";
			public const string  EvaluationJobID = "EvaluationJobID";
			public const string  ApprovalJobID = "ApprovalJobID";
			public const string  GenericID = "GenericID";
			public const string  WorkCenter = "WorkCenter";
			public const string  Name = "Name";
			public const string  Code = "Code";
			public const string  Status = "Status";
			public const string  Department = "Department";
			public const string  PermanentCapability = "PermanentCapability";
			public const string  PermanentDays = "PermanentDays";
			public const string  Color = "Color";
			public const string  Mission = "Mission";
			public const string  Dimenssion = "Dimenssion";
			public const string  Roles = "Roles";
			public const string  IsTrainingCenter = "IsTrainingCenter";
			public const string  Address = "Address";
			public const string  PhoneNumber = "PhoneNumber";
			public const string  Fax = "Fax";
			public const string  ReleaseDate = "ReleaseDate";
			public const string  ReleaseNotes = "ReleaseNotes";
			public const string  AlternativeHeaderName = "AlternativeHeaderName";
			public const string  City = "City";
			public const string  Country = "Country";
			public const string  Assessment = "Assessment";
			public const string  Vacancies = "Vacancies";
			public const string  VacanciesWebPublication = "VacanciesWebPublication";
			public const string  Remarks = "Remarks";
			public const string  IsTechnical = "IsTechnical";
			public const string  Subdivision = "Subdivision";
			public const string  IsType = "IsType";
			public const string  IsLocked = "IsLocked";
			public const string  Parent = "Parent";
			public const string  Children = "Children";
			public const string  GenericJob = "GenericJob";
			public const string  Proffesion = "Proffesion";
			public const string  GenericArea = "GenericArea";
		}
		
		/// <summary>
		/// hashCode implementation for Orh_Job_Job 
		/// </summary>
		public override int GetHashCode() {
			// Only ID feeds the hash, so two instances with the same ID hash alike whatever their
			// other fields hold. Changing ID after the object is placed in a hash-based collection
			// leaves it under its old bucket.
			int result = 0;
			result = ID.GetHashCode();

			return result;	
		}
		#endregion
	}
}
