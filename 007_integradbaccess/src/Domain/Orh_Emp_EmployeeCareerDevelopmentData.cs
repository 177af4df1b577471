/*
 * Stores one career-development record for an employee as a persisted entity with an int ID. It
 * holds request and revision data and two parallel review tracks, HRBP and Director. Each track
 * has a status char, status date, name, remarks, mobility flag, allowed date and no-mobility
 * reason. It also holds nullable flags and motivation texts about moving by job, function, BU and
 * geography, with HR-side copies of some flags. Properties gives the names for criteria,
 * Constraints the limits that the three name setters enforce, and Constants the char codes for the
 * status fields, which are not checked on assignment.
 */
using System;

using integradbaccess.Core;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Entidad Orh_Emp_EmployeeCareerDevelopmentData
	/// </summary>
	[Serializable]
	public class Orh_Emp_EmployeeCareerDevelopmentData : DomainObject<int>
	{
		#region Constants

		/// <summary>
		/// Read by the RevisorName, HRBPName and DirectorName setters. All other strings in the
		/// class, remarks and motivations included, have no length check here.
		/// </summary>
		public struct Constraints
		{
			public const int RevisorName_MAXLENGTH = 50;
			public const int HRBPName_MAXLENGTH = 100;
			public const int DirectorName_MAXLENGTH = 100;
		}

		/// <summary>
		/// String names of mapped properties, for use in criteria instead of literal strings.
		/// </summary>
		public struct Properties
		{
			public const string EmployeeId = "EmployeeId";
			public const string					RequestDate = "RequestDate";
			public const string					RevisionDate = "RevisionDate";
			public const string					RevisorName = "RevisorName";
			public const string					Remarks = "Remarks";
			public const string					HRBPStatus = "HRBPStatus";
			public const string					HRBPStatusDate = "HRBPStatusDate";
			public const string					HRBPName = "HRBPName";
			public const string					HRBPRemarks = "HRBPRemarks";
			public const string					DirectorStatus = "DirectorStatus";
			public const string					DirectorStatusDate = "DirectorStatusDate";
			public const string					DirectorName = "DirectorName";
			public const string					DirectorRemarks = "DirectorRemarks";
			public const string					MoveJob = "MoveJob";
			public const string					MoveFunctional = "MoveFunctional";
			public const string					MoveBU = "MoveBU";
			public const string					MoveLocal = "MoveLocal";
			public const string					MoveEurope = "MoveEurope";
			public const string					MoveWorldwide = "MoveWorldwide";
			public const string					MoveMotivationGeo = "MoveMotivationGeo";
			public const string					MoveMotivationBU = "MoveMotivationBU";
			public const string					MoveMotivationJob = "MoveMotivationJob";
			public const string					MoveMotivationFunctional = "MoveMotivationFunctional";
			public const string					MoveDate = "MoveDate";
			public const string					MoveBUHR = "MoveBUHR";
			public const string					MoveLocalHR = "MoveLocalHR";
			public const string					MoveEuropeHR = "MoveEuropeHR";
			public const string					MoveWorldwideHR = "MoveWorldwideHR";
			/// <summary>
			/// Criteria built with this constant refer to the DateStartInCurrentJob property.
			/// </summary>
			public const string					DateStartInCurrentJob = "DateStartInCurrentJob";
			public const string					More2YearsOtherCountries = "More2YearsOtherCountries";
			public const string					More2DifferentFunctions = "More2DifferentFunctions";
			public const string					More2DifferentDivisions = "More2DifferentDivisions";
			public const string					MoveJobHR = "MoveJobHR";
			public const string					MoveFunctionalHR = "MoveFunctionalHR";
			public const string Employee = "Employee";
			public const string Revisor = "Revisor";
			public const string Proffesion = "Proffesion";
			public const string HRBPMobility = "HRBPMobility";
			public const string DirectorMobility = "DirectorMobility";
			public const string					HRBPNoMobilityReason = "HRBPNoMobilityReason";
			public const string					DirectorNoMobilityReason = "DirectorNoMobilityReason";
			public const string					RequestRemarks = "RequestRemarks";
			public const string HRBPMobilityAllowedDate = "HRBPMobilityAllowedDate";
			public const string DirectorMobilityAllowedDate = "DirectorMobilityAllowedDate";
			public const string DateStartInCurrentFunction = "DateStartInCurrentFunction";
		}

		/// <summary>
		/// Char codes for the status fields. HRBPStatus and DirectorStatus use the same four
		/// letters, so a given code has the same meaning on both review tracks.
		/// </summary>
		public struct Constants
		{
			public struct HRBPStatus
			{
				public const char PENDING = 'P';
				public const char NOTAPPLICABLE = 'N';
				public const char ACCEPTED = 'A';
				public const char DISCARDED = 'D';
			}

			public struct DirectorStatus
			{
				public const char PENDING = 'P';
				public const char NOTAPPLICABLE = 'N';
				public const char ACCEPTED = 'A';
				public const char DISCARDED = 'D';
			}

			/// <summary>
			/// A two-value code: 'S' for stay and 'M' for move.
			/// </summary>
			public struct MoveStatus 
			{
				public const char STAY = 'S';
				public const char MOVE = 'M';
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Orh_Emp_EmployeeCareerDevelopmentData() {}
		/// <summary>
		/// Sets only the ID; every other field keeps its default.
		/// </summary>
		public Orh_Emp_EmployeeCareerDevelopmentData(int id)
		{
			this.ID = id;
		}
		#endregion



		/// <summary>
		/// Nullable dates, so null means "not set", kept apart from DateTime.MinValue.
		/// </summary>
		private DateTime? _requestDate;

		public virtual DateTime? RequestDate 
		{
			get { return this._requestDate; }
			set { this._requestDate = value; }
		}

		private DateTime? _revisionDate;

		public virtual DateTime? RevisionDate 
		{
			get { return this._revisionDate; }
			set { this._revisionDate = value; }
		}


		private string _revisorName;

		public virtual string RevisorName 
		{
			get { return this._revisorName; }
			// A name longer than 50 characters is logged at ERROR level with its length and value,
			// then ignored. The field keeps its previous value and no exception is thrown. For
			// example, 51 characters are rejected, while 50 are stored. Null is accepted.
			set
			{ 
			   if(value != null && value.Length > Constraints.RevisorName_MAXLENGTH)
	 				{
						string lerr = "Orh_Emp_EmployeeCareerDevelopmentData.RevisorName MAX LEN("+Constraints.RevisorName_MAXLENGTH+") Excedida: "+
			   			value.Length.ToString() + "; Valor: "+value;
						util.Log.Write(lerr,util.Log.ERROR);
						return;
					}
			  this._revisorName = value; 
			}
		}


		private string _remarks;

		public virtual string Remarks 
		{
			get { return this._remarks; }
			set { this._remarks = value; }
		}


		/// <summary>
		/// A char field defaults to '\0', which matches none of the HRBPStatus codes. A new object
		/// therefore has no valid status until one is assigned, and the setter stores any char
		/// without checking it against Constants.
		/// </summary>
		private char _hRBPStatus;

		public virtual char HRBPStatus 
		{
			get { return this._hRBPStatus; }
			set { this._hRBPStatus = value; }
		}


		private DateTime? _hRBPStatusDate;

		public virtual DateTime? HRBPStatusDate 
		{
			get { return this._hRBPStatusDate; }
			set { this._hRBPStatusDate = value; }
		}


		private string _hRBPName;

		public virtual string HRBPName 
		{
			get { return this._hRBPName; }
			// The limit here is 100, not the 50 used for RevisorName. A 120-character name is
			// logged and dropped, and the previous name stays.
			set
			{ 
			   if(value != null && value.Length > Constraints.HRBPName_MAXLENGTH)
	 				{
						string lerr = "Orh_Emp_EmployeeCareerDevelopmentData.HRBPName MAX LEN("+Constraints.HRBPName_MAXLENGTH+") Excedida: "+
			   			value.Length.ToString() + "; Valor: "+value;
						util.Log.Write(lerr,util.Log.ERROR);
						return;
					}
			  this._hRBPName = value; 
			}
		}


		private string _hRBPRemarks;

		public virtual string HRBPRemarks 
		{
			get { return this._hRBPRemarks; }
			set { this._hRBPRemarks = value; }
		}


		/// <summary>
		/// Meant to hold one of the Constants.DirectorStatus codes. Like HRBPStatus, it starts as
		/// '\0' and stores any char it is given.
		/// </summary>
		private char _directorStatus;

		public virtual char DirectorStatus 
		{
			get { return this._directorStatus; }
			set { this._directorStatus = value; }
		}


		private DateTime? _directorStatusDate;

		public virtual DateTime? DirectorStatusDate 
		{
			get { return this._directorStatusDate; }
			set { this._directorStatusDate = value; }
		}


		private string _directorName;

		public virtual string DirectorName 
		{
			get { return this._directorName; }
			// Same rule as HRBPName: anything over 100 characters is logged and ignored, leaving
			// the previous value.
			set
			{ 
			   if(value != null && value.Length > Constraints.DirectorName_MAXLENGTH)
	 				{
						string lerr = "Orh_Emp_EmployeeCareerDevelopmentData.DirectorName MAX LEN("+Constraints.DirectorName_MAXLENGTH+") Excedida: "+
			   			value.Length.ToString() + "; Valor: "+value;
						util.Log.Write(lerr,util.Log.ERROR);
						return;
					}
			  this._directorName = value; 
			}
		}


		private string _directorRemarks;

		public virtual string DirectorRemarks 
		{
			get { return this._directorRemarks; }
			set { this._directorRemarks = value; }
		}


		/// <summary>
		/// Each Nullable&lt;bool&gt; has three states: true, false, and null for an answer never
		/// given. Code reading these flags has to treat null separately from false.
		/// </summary>
		private Nullable<bool> _moveJob;

		public virtual Nullable<bool> MoveJob 
		{
			get { return this._moveJob; }
			set { this._moveJob = value; }
		}


		private Nullable<bool> _moveFunctional;

		public virtual Nullable<bool> MoveFunctional 
		{
			get { return this._moveFunctional; }
			set { this._moveFunctional = value; }
		}


		private Nullable<bool> _moveBU;

		public virtual Nullable<bool> MoveBU 
		{
			get { return this._moveBU; }
			set { this._moveBU = value; }
		}


		private Nullable<bool> _moveLocal;

		public virtual Nullable<bool> MoveLocal 
		{
			get { return this._moveLocal; }
			set { this._moveLocal = value; }
		}


		private Nullable<bool> _moveEurope;

		public virtual Nullable<bool> MoveEurope 
		{
			get { return this._moveEurope; }
			set { this._moveEurope = value; }
		}


		private Nullable<bool> _moveWorldwide;

		public virtual Nullable<bool> MoveWorldwide 
		{
			get { return this._moveWorldwide; }
			set { this._moveWorldwide = value; }
		}


		/// <summary>
		/// Free-text motivations that sit alongside the flags. Nothing here requires a text when a
		/// flag is true, or clears it when a flag is false.
		/// </summary>
		private string _moveMotivationGeo;

		public virtual string MoveMotivationGeo 
		{
			get { return this._moveMotivationGeo; }
			set { this._moveMotivationGeo = value; }
		}


		private string _moveMotivationBU;

		public virtual string MoveMotivationBU 
		{
			get { return this._moveMotivationBU; }
			set { this._moveMotivationBU = value; }
		}


		private string _moveMotivationJob;

		public virtual string MoveMotivationJob 
		{
			get { return this._moveMotivationJob; }
			set { this._moveMotivationJob = value; }
		}


		private string _moveMotivationFunctional;

		public virtual string MoveMotivationFunctional 
		{
			get { return this._moveMotivationFunctional; }
			set { this._moveMotivationFunctional = value; }
		}


		private DateTime? _moveDate;

		public virtual DateTime? MoveDate 
		{
			get { return this._moveDate; }
			set { this._moveDate = value; }
		}


		/// <summary>
		/// HR-side flags matching the employee-side ones above. The two sets are stored
		/// independently, and nothing here keeps them in step.
		/// </summary>
		private Nullable<bool> _moveBUHR;

		public virtual Nullable<bool> MoveBUHR 
		{
			get { return this._moveBUHR; }
			set { this._moveBUHR = value; }
		}


		private Nullable<bool> _moveLocalHR;

		public virtual Nullable<bool> MoveLocalHR 
		{
			get { return this._moveLocalHR; }
			set { this._moveLocalHR = value; }
		}


		private Nullable<bool> _moveEuropeHR;

		public virtual Nullable<bool> MoveEuropeHR 
		{
			get { return this._moveEuropeHR; }
			set { this._moveEuropeHR = value; }
		}


		private Nullable<bool> _moveWorldwideHR;

		public virtual Nullable<bool> MoveWorldwideHR 
		{
			get { return this._moveWorldwideHR; }
			set { this._moveWorldwideHR = value; }
		}


		private DateTime? _dateStartInCurrentJob;

		public virtual DateTime? DateStartInCurrentJob 
		{
			get { return this._dateStartInCurrentJob; }
			set { this._dateStartInCurrentJob = value; }
		}


		/// <summary>
		/// Three-state flags, with null meaning "not recorded".
		/// </summary>
		private Nullable<bool> _more2YearsOtherCountries;

		public virtual Nullable<bool> More2YearsOtherCountries 
		{
			get { return this._more2YearsOtherCountries; }
			set { this._more2YearsOtherCountries = value; }
		}


		private Nullable<bool> _more2DifferentFunctions;

		public virtual Nullable<bool> More2DifferentFunctions 
		{
			get { return this._more2DifferentFunctions; }
			set { this._more2DifferentFunctions = value; }
		}


		private Nullable<bool> _more2DifferentDivisions;

		public virtual Nullable<bool> More2DifferentDivisions 
		{
			get { return this._more2DifferentDivisions; }
			set { this._more2DifferentDivisions = value; }
		}


		private Nullable<bool> _moveJobHR;

		public virtual Nullable<bool> MoveJobHR 
		{
			get { return this._moveJobHR; }
			set { this._moveJobHR = value; }
		}


		private Nullable<bool> _moveFunctionalHR;

		public virtual Nullable<bool> MoveFunctionalHR 
		{
			get { return this._moveFunctionalHR; }
			set { this._moveFunctionalHR = value; }
		}


		/// <summary>
		/// Employee and Revisor are both Orh_Emp_Employee references. RevisorName is a separate
		/// string and is not derived from Revisor.
		/// </summary>
		private Orh_Emp_Employee _employee;

		public virtual Orh_Emp_Employee Employee 
		{
			get { return this._employee; }
			set { this._employee = value; }
		}


		private Orh_Emp_Employee _revisor;

		public virtual Orh_Emp_Employee Revisor 
		{
			get { return this._revisor; }
			set { this._revisor = value; }
		}


		private Orh_Job_Job _proffesion;

		public virtual Orh_Job_Job Proffesion 
		{
			get { return this._proffesion; }
			set { this._proffesion = value; }
		}


		/// <summary>
		/// The mobility flags and the NoMobilityReason items are set independently. Nothing here
		/// requires a reason when a flag is false, or removes one when it turns true.
		/// </summary>
		private Nullable<bool> _hRBPMobility;

		public virtual Nullable<bool> HRBPMobility 
		{
			get { return this._hRBPMobility; }
			set { this._hRBPMobility = value; }
		}


		private Nullable<bool> _directorMobility;

		public virtual Nullable<bool> DirectorMobility 
		{
			get { return this._directorMobility; }
			set { this._directorMobility = value; }
		}


		private Gen_AdministrationItem _hRBPNoMobilityReason;

		public virtual Gen_AdministrationItem HRBPNoMobilityReason 
		{
			get { return this._hRBPNoMobilityReason; }
			set { this._hRBPNoMobilityReason = value; }
		}


		private Gen_AdministrationItem _directorNoMobilityReason;

		public virtual Gen_AdministrationItem DirectorNoMobilityReason 
		{
			get { return this._directorNoMobilityReason; }
			set { this._directorNoMobilityReason = value; }
		}


		private string _requestRemarks;

		public virtual string RequestRemarks 
		{
			get { return this._requestRemarks; }
			set { this._requestRemarks = value; }
		}


		/// <summary>
		/// The allowed dates for each track are nullable and are not tied to the matching mobility
		/// flag or status.
		/// </summary>
		private DateTime? _hRBPMobilityAllowedDate;

		public virtual DateTime? HRBPMobilityAllowedDate 
		{
			get { return this._hRBPMobilityAllowedDate; }
			set { this._hRBPMobilityAllowedDate = value; }
		}


		private DateTime? _directorMobilityAllowedDate;

		public virtual DateTime? DirectorMobilityAllowedDate 
		{
			get { return this._directorMobilityAllowedDate; }
			set { this._directorMobilityAllowedDate = value; }
		}


		private DateTime? _dateStartInCurrentFunction;

		public virtual DateTime? DateStartInCurrentFunction 
		{
			get { return this._dateStartInCurrentFunction; }
			set { this._dateStartInCurrentFunction = value; }
		}

		#region Utility functions
        
		/// <summary>
		/// The hash depends only on ID, so two objects with the same ID share a hash whatever their
		/// other fields hold.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion		
	}
}
