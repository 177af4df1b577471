/*
 * Describes a job offer as a serializable entity keyed by an Int32 ID. It holds the vacancy count,
 * a status code, process and publication dates for internal and external channels, contract,
 * working-day and salary details, and references to the recruiter, jobs, job center and
 * administration items that classify it. Most setters store values unchecked, but ContractLength,
 * WorkingDayHours and EmployeeSubstituted reject over-long text by logging a warning and keeping
 * the old value. Constants gives two sets of status codes, Constraints gives the length limits,
 * and Properties gives the property names as strings.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.Domain
{
	[System.Serializable]
	public class Orh_Job_JobOffer : DomainObject<Int32>
	{
		#region Private Fields

		/// <summary>
		/// Nullable, and the setter places no lower bound on it, so zero or negative counts are
		/// stored as given.
		/// </summary>
		private System.Nullable<Int32> _vacanciesNumber;
		/// <summary>
		/// Single-character status code that its setter does not validate; a new object holds '\0'
		/// until a code from Constants is assigned.
		/// </summary>
		private Char _status;
		/// <summary>
		/// Non-nullable, so it reads DateTime.MinValue until set, unlike the nullable process and
		/// publication dates that follow.
		/// </summary>
		private DateTime _creationDate;
		private System.Nullable<DateTime> _publishDateInternalChannel;
		private System.Nullable<DateTime> _publishDateExternalChannel;
		private System.Nullable<DateTime> _lastUpdateDate;
		/// <summary>
		/// Process and CV reception dates are nullable and independent; nothing here places
		/// BeginProcessDate before EndProcessDate or relates the CV deadlines to them.
		/// </summary>
		private System.Nullable<DateTime> _beginProcessDate;
		private System.Nullable<DateTime> _endProcessDate;
		private System.Nullable<DateTime> _internalCVReceptionEndDate;
		private System.Nullable<DateTime> _externalCVReceptionEndDate;
		private string _incorporationRemarks;
		private string _contractLength;
		private string _workingDayHours;
		/// <summary>
		/// Min and max are stored independently: nothing here keeps SalaryRangeMin below
		/// SalaryRangeMax, and null on either side stays null.
		/// </summary>
		private System.Nullable<Int32> _salaryRangeMin;
		private System.Nullable<Int32> _salaryRangeMax;
		private string _salaryRemarks;
		/// <summary>
		/// Two independent flags, so an offer can be marked for the internal channel, the external
		/// one, both or neither; each channel has its own publication date and CV deadline field.
		/// </summary>
		private Boolean _forInternalChannel;
		private Boolean _forExternalChannel;
		private string _recruitmentProcessRemarks;
		private Boolean _applyVisibility;
		private Orh_Emp_Employee _recruiter;
		/// <summary>
		/// Job and ActiveJob both hold an Orh_Job_Job and are set separately, so they may point to
		/// the same job or to different ones.
		/// </summary>
		private Orh_Job_Job _job;
		private Orh_Job_Job _activeJob;
		/// <summary>
		/// Job type, category, contract type, working-day type, company, target group and profile
		/// are all Gen_AdministrationItem references, so only the field names tell them apart.
		/// </summary>
		private Gen_AdministrationItem _jobType;
		private Gen_AdministrationItem _category;
		private Gen_AdministrationItem _contractType;
		private Gen_AdministrationItem _workingDayType;
		private Gen_AdministrationItem _salaryMinQualificationLevel;
		private Gen_AdministrationItem _salaryMinExperienceTime;
		private Gen_AdministrationItem _company;
		private Orh_Job_JobCenter _jobCenter;
		private Gen_AdministrationItem _targetGroup;
		private Gen_AdministrationItem _professionalProfile;
		private string _skills;
        /// <summary>
        /// Plain flag, stored and returned as given; a new object starts with false.
        /// </summary>
        private Boolean _isFromIntegration;
        /// <summary>
        /// Free text, limited to 200 characters by its setter.
        /// </summary>
        private string _employeeSubstituted;
		#endregion

        #region Constnats

        /// <summary>
        /// Status and StatusNew reuse the same characters with different meanings: 'A' is
        /// STATUS_ACTIVE in one and IN_RECRUITING_PROCESS in the other, and 'P' is STATUS_POTENTIAL
        /// and APROVAL_PENDING. 'H' exists only in Status, while 'B', 'C' and 'X' exist only in
        /// StatusNew, so code that reads Status must know which set applies.
        /// </summary>
        public struct Constants
        {
            public struct Status
            {
                public const Char STATUS_ACTIVE = 'A';// Published
                public const Char STATUS_HISTORIC = 'H';// Finally Hired
                public const Char STATUS_POTENTIAL = 'P';// Created
            }

            public struct StatusNew
            {
                public const Char APROVAL_PENDING = 'P';// Created
                public const Char IN_RECRUITING_PROCESS = 'A';// Published
                public const Char IN_HIRING_PROGRESS = 'B';// Candidate selection done
                public const Char HIRED = 'C';// Finally Hired
                public const Char CANCELLED = 'X';// Finished/Cancelled
            }
        }


        #endregion Constnats

        #region Constructors

        public Orh_Job_JobOffer() { }

		public Orh_Job_JobOffer(System.Int32 id)
		{
			this.ID = id;
		}

		#endregion

		#region Virtual Properties

		public virtual System.Nullable<Int32> VacanciesNumber
		{
			get
			{
				return _vacanciesNumber;
			}
			set
			{
                _vacanciesNumber = value;
 			}
		}
		
		public virtual Char Status
		{
			get {
				return _status;
			}
			set {
				_status = value;
			}
		}
		
		
		public virtual DateTime CreationDate
		{
			get {
				return _creationDate;
			}
			set {
				_creationDate = value;
			}
		}
		
		
		public virtual System.Nullable<DateTime> PublishDateInternalChannel
		{
			get {
				return _publishDateInternalChannel;
			}
			set {
				_publishDateInternalChannel = value;
			}
		}
		
		
		public virtual System.Nullable<DateTime> PublishDateExternalChannel
		{
			get {
				return _publishDateExternalChannel;
			}
			set {
				_publishDateExternalChannel = value;
			}
		}
		
		
		public virtual System.Nullable<DateTime> LastUpdateDate
		{
			get {
				return _lastUpdateDate;
			}
			set {
				_lastUpdateDate = value;
			}
		}
		
		
		public virtual System.Nullable<DateTime> BeginProcessDate
		{
			get {
				return _beginProcessDate;
			}
			set {
				_beginProcessDate = value;
			}
		}
		
		
		public virtual System.Nullable<DateTime> EndProcessDate
		{
			get {
				return _endProcessDate;
			}
			set {
				_endProcessDate = value;
			}
		}
		
		
		public virtual System.Nullable<DateTime> InternalCVReceptionEndDate
		{
			get {
				return _internalCVReceptionEndDate;
			}
			set {
				_internalCVReceptionEndDate = value;
			}
		}
		
		
		public virtual System.Nullable<DateTime> ExternalCVReceptionEndDate
		{
			get {
				return _externalCVReceptionEndDate;
			}
			set {
				_externalCVReceptionEndDate = value;
			}
		}
		
		
		public virtual string IncorporationRemarks
		{
			get {
				return _incorporationRemarks;
			}
			set {
				_incorporationRemarks = value;
			}
		}
		
		
		public virtual string ContractLength
		{
			get {
				return _contractLength;
			}
			set {
				// Null passes the check and clears the field. Text longer than 400 characters is
				// logged with its full value and ignored, so a 401-character string leaves the
				// previous ContractLength in place and the caller gets no error.
				if( value != null && value.Length > 400)
				{
					// Constraints.ContractLength_MAXLENGTH only feeds this message, while the
					// comparison uses the literal 400, so both must change together.
					string logMsj = "Orh_Job_JobOffer.ContractLength MAX LEN(" + Constraints.ContractLength_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(logMsj, Log.WARN);
					return;
				}
				
				_contractLength = value;
			}
		}
		
		
		public virtual string WorkingDayHours
		{
			get {
				return _workingDayHours;
			}
			set {
				// Same rule as ContractLength with a 200-character limit: 200 characters are
				// stored, 201 are logged and dropped, and null is accepted.
				if( value != null && value.Length > 200)
				{
					string logMsj = "Orh_Job_JobOffer.WorkingDayHours MAX LEN(" + Constraints.WorkingDayHours_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(logMsj, Log.WARN);
					return;
				}
				
				_workingDayHours = value;
			}
		}

        public virtual string EmployeeSubstituted
        {
            get
            {
                return _employeeSubstituted;
            }
            set
            {
                // The limit of 200 matches Constraints.EmployeeSubstituted_MAXLENGTH; a rejected
                // value is written whole into the warning and the old value is kept.
                if (value != null && value.Length > 200)
                {
                    string logMsj = "Orh_Job_JobOffer.EmployeeSubstituted MAX LEN(" + Constraints.EmployeeSubstituted_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(logMsj, Log.WARN);
                    return;
                }

                _employeeSubstituted = value;
            }
        }
		
		public virtual System.Nullable<Int32> SalaryRangeMin
		{
			get {
				return _salaryRangeMin;
			}
			set {
				_salaryRangeMin = value;
			}
		}
		
		
		public virtual System.Nullable<Int32> SalaryRangeMax
		{
			get {
				return _salaryRangeMax;
			}
			set {
				_salaryRangeMax = value;
			}
		}
		
		
		public virtual string SalaryRemarks
		{
			get {
				return _salaryRemarks;
			}
			set {
				_salaryRemarks = value;
			}
		}
		
		
		public virtual Boolean ForInternalChannel
		{
			get {
				return _forInternalChannel;
			}
			set {
				_forInternalChannel = value;
			}
		}
		
		
		public virtual Boolean ForExternalChannel
		{
			get {
				return _forExternalChannel;
			}
			set {
				_forExternalChannel = value;
			}
		}
		
		
		public virtual string RecruitmentProcessRemarks
		{
			get {
				return _recruitmentProcessRemarks;
			}
			set {
				_recruitmentProcessRemarks = value;
			}
		}
		
		
		/// <summary>
		/// Flag stored without side effects; nothing in this class reads it.
		/// </summary>
		public virtual Boolean ApplyVisibility
		{
			get {
				return _applyVisibility;
			}
			set {
				_applyVisibility = value;
			}
		}
		
		
		public virtual Orh_Emp_Employee Recruiter
		{
			get {
				return _recruiter;
			}
			set {
				_recruiter = value;
			}
		}
		
		
		public virtual Orh_Job_Job Job
		{
			get {
				return _job;
			}
			set {
				_job = value;
			}
		}
		
		
		public virtual Orh_Job_Job ActiveJob
		{
			get {
				return _activeJob;
			}
			set {
				_activeJob = value;
			}
		}
		
		
		public virtual Gen_AdministrationItem JobType
		{
			get {
				return _jobType;
			}
			set {
				_jobType = value;
			}
		}
		
		
		public virtual Gen_AdministrationItem Category
		{
			get {
				return _category;
			}
			set {
				_category = value;
			}
		}
		
		
		public virtual Gen_AdministrationItem ContractType
		{
			get {
				return _contractType;
			}
			set {
				_contractType = value;
			}
		}
		
		
		public virtual Gen_AdministrationItem WorkingDayType
		{
			get {
				return _workingDayType;
			}
			set {
				_workingDayType = value;
			}
		}
		
		
		public virtual Gen_AdministrationItem SalaryMinQualificationLevel
		{
			get {
				return _salaryMinQualificationLevel;
			}
			set {
				_salaryMinQualificationLevel = value;
			}
		}
		
		
		public virtual Gen_AdministrationItem SalaryMinExperienceTime
		{
			get {
				return _salaryMinExperienceTime;
			}
			set {
				_salaryMinExperienceTime = value;
			}
		}
		
		
		public virtual Gen_AdministrationItem Company
		{
			get {
				return _company;
			}
			set {
				_company = value;
			}
		}
		
		
		public virtual Orh_Job_JobCenter JobCenter
		{
			get {
				return _jobCenter;
			}
			set {
				_jobCenter = value;
			}
		}
		
		
		public virtual Gen_AdministrationItem TargetGroup
		{
			get {
				return _targetGroup;
			}
			set {
				_targetGroup = value;
			}
		}
		
		public virtual Gen_AdministrationItem ProfessionalProfile
		{
			get {
				return _professionalProfile;
			}
			set {
				_professionalProfile = value;
			}
		}
		
		
		public virtual string Skills
		{
			get {
				return _skills;
			}
			set {
				_skills = value;
			}
		}

        public virtual Boolean IsFromIntegration
        {
            get
            {
                return _isFromIntegration;
            }
            set
            {
                _isFromIntegration = value;
            }
        }
		#endregion

		#region Constraints Struct

		/// <summary>
		/// Length limits quoted in the setters' warnings; the setters test against their own
		/// literals, so a changed limit must be edited in both places.
		/// </summary>
		public struct Constraints
		{
			public const int ContractLength_MAXLENGTH = 400;
			public const int WorkingDayHours_MAXLENGTH = 200;
			public const int EmployeeSubstituted_MAXLENGTH = 200;
		}

		#endregion

		#region Props Struct

		/// <summary>
		/// String names of the entity's properties, usable where NHibernate criteria take a
		/// property name as text; adding or renaming a property needs the matching entry here.
		/// </summary>
		public struct Properties
		{
			public const string Id = "Id";
			public const string VacanciesNumber = "VacanciesNumber";
			public const string Status = "Status";
			public const string CreationDate = "CreationDate";
			public const string PublishDateInternalChannel = "PublishDateInternalChannel";
			public const string PublishDateExternalChannel = "PublishDateExternalChannel";
			public const string LastUpdateDate = "LastUpdateDate";
			public const string BeginProcessDate = "BeginProcessDate";
			public const string EndProcessDate = "EndProcessDate";
			public const string InternalCVReceptionEndDate = "InternalCVReceptionEndDate";
			public const string ExternalCVReceptionEndDate = "ExternalCVReceptionEndDate";
			public const string IncorporationRemarks = "IncorporationRemarks";
			public const string ContractLength = "ContractLength";
			public const string WorkingDayHours = "WorkingDayHours";
			public const string SalaryRangeMin = "SalaryRangeMin";
			public const string SalaryRangeMax = "SalaryRangeMax";
			public const string SalaryRemarks = "SalaryRemarks";
			public const string ForInternalChannel = "ForInternalChannel";
			public const string ForExternalChannel = "ForExternalChannel";
			public const string RecruitmentProcessRemarks = "RecruitmentProcessRemarks";
			public const string ApplyVisibility = "ApplyVisibility";
			public const string Recruiter = "Recruiter";
			public const string Job = "Job";
			public const string ActiveJob = "ActiveJob";
			public const string JobType = "JobType";
			public const string Category = "Category";
			public const string ContractType = "ContractType";
			public const string WorkingDayType = "WorkingDayType";
			public const string SalaryMinQualificationLevel = "SalaryMinQualificationLevel";
			public const string SalaryMinExperienceTime = "SalaryMinExperienceTime";
			public const string Company = "Company";
			public const string JobCenter = "JobCenter";
			public const string TargetGroup = "TargetGroup";
			public const string Skills = "Skills";
			public const string ProfessionalProfile = "ProfessionalProfile";
            public const string IsFromIntegration = "IsFromIntegration";
            public const string EmployeeSubstituted = "EmployeeSubstituted";
		}


		#endregion Props struct

		#region Others, including Equals and GetHashCode

		/// <summary>
		/// Local implementation of GetHashCode
		/// </summary>
		/// <returns>Hash of Integra ID</returns>
		public override int GetHashCode()
		{
			// The hash comes from the ID only, so changing any other field does not move an offer
			// within a hash-based collection, while changing the ID would.
			return(ID.GetHashCode());
		}
		#endregion

	}
}
