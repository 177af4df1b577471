/*
 * Holds an employee's talent file: four attached documents, each stored as raw bytes with its own
 * name, size, date and description, plus the employee it belongs to. The Constraints struct gives
 * the text length limits, and the Properties struct lists the property names as string constants.
 * The name and description setters enforce the limits themselves. A value that is too long is
 * logged at ERROR level and dropped without an exception, leaving the previous value in place.
 * Hashing depends on the ID alone.
 */
using System;


using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// BELDANIX_TalentFile
	/// </summary>
	[Serializable]
	public class BELDANIX_TalentFile : DomainObject<int>
	{
		#region Constraints
		/// <summary>
		/// The setters compare against their own literal 255 and 2000 rather than these constants,
		/// so a limit changed here must also be changed in the matching setter.
		/// </summary>
		public struct Constraints {
			public const int TalentReportName_MAXLENGTH = 255;
			public const int TalentReportDescription_MAXLENGTH = 2000;
			public const int IndividualFeedbackName_MAXLENGTH = 255;
			public const int IndividualFeedbackDescription_MAXLENGTH = 2000;
			public const int ManagerName_MAXLENGTH = 255;
			public const int ManagerDescription_MAXLENGTH = 2000;
			public const int InterestsName_MAXLENGTH = 255;
			public const int InterestsDescription_MAXLENGTH = 2000;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Each constant's value is the same as the name of the property it refers to.
		/// </summary>
		public struct Properties {
			public const string EmpID = "EmpID";
			public const string TalentReport = "TalentReport";
			public const string TalentReportName = "TalentReportName";
			public const string TalentReportSize = "TalentReportSize";
			public const string TalentReportDate = "TalentReportDate";
			public const string TalentReportDescription = "TalentReportDescription";
			public const string IndividualFeedback = "IndividualFeedback";
			public const string IndividualFeedbackName = "IndividualFeedbackName";
			public const string IndividualFeedbackSize = "IndividualFeedbackSize";
			public const string IndividualFeedbackDate = "IndividualFeedbackDate";
			public const string IndividualFeedbackDescription = "IndividualFeedbackDescription";
			public const string Manager = "Manager";
			public const string ManagerName = "ManagerName";
			public const string ManagerSize = "ManagerSize";
			public const string ManagerDate = "ManagerDate";
			public const string ManagerDescription = "ManagerDescription";
			public const string Interests = "Interests";
			public const string InterestsName = "InterestsName";
			public const string InterestsSize = "InterestsSize";
			public const string InterestsDate = "InterestsDate";
			public const string InterestsDescription = "InterestsDescription";
			public const string Employee = "Employee";
		}
		#endregion

		#region Private Instance Variables

		/// <summary>
		/// The byte arrays are kept by reference, so changing an array after assigning it also
		/// changes the stored document.
		/// </summary>
		private byte[] _talentReport;
		private string _talentReportName;
		/// <summary>
		/// The Size fields are set independently; nothing derives them from the length of the
		/// matching byte array.
		/// </summary>
		private int? _talentReportSize;
		private DateTime? _talentReportDate;
		private string _talentReportDescription;
		private byte[] _individualFeedback;
		private string _individualFeedbackName;
		private int? _individualFeedbackSize;
		private DateTime? _individualFeedbackDate;
		private string _individualFeedbackDescription;
		private byte[] _manager;
		private string _managerName;
		private int? _managerSize;
		private DateTime? _managerDate;
		private string _managerDescription;
		private byte[] _interests;
		private string _interestsName;
		private int? _interestsSize;
		private DateTime? _interestsDate;
		private string _interestsDescription;
		private Orh_Emp_Employee _employee;

		#endregion

		#region Constructors
		/// <summary>
		/// Constructs a new BELDANIX_TalentFile.
		/// </summary>
		public BELDANIX_TalentFile() { }
		
		/// <summary>
		/// Constructs a new BELDANIX_TalentFile with an identity and sets the appropriate properties.
		/// </summary>
		/// <param name="id">Setter for the ID property. REQUIRED.</param>
		public BELDANIX_TalentFile(int id)
		{
			// ID is inherited from DomainObject<int>.
			this.ID = id;
		}
		#endregion

		#region Public Virtual Getters and Setters
			
		public virtual byte[] TalentReport
		{
			get
			{
				return _talentReport;
			}
			set
			{
				_talentReport = value;
			}
		}

		public virtual string TalentReportName
		{
			get
			{
				return _talentReportName;
			}
			set
			{
				// Null is accepted and only a non-null value over 255 characters is rejected, so a
				// 255-character name is stored while a 256-character one is logged and ignored.
				if (value != null && value.Length > 255)
				{
					// The log entry includes the whole rejected value along with its length.
					Log.Write(
						"BELDANIX_TalentFile.TalentReportName MAX LEN(" + 255
						+ ") Excedida: " + value.Length
						+ "; Valor: " + value, Log.ERROR);
					return;
				}
				_talentReportName = value;
			}
		}

		public virtual int? TalentReportSize
		{
			get
			{
				return _talentReportSize;
			}
			set
			{
				_talentReportSize = value;
			}
		}

		public virtual DateTime? TalentReportDate
		{
			get
			{
				return _talentReportDate;
			}
			set
			{
				_talentReportDate = value;
			}
		}

		public virtual string TalentReportDescription
		{
			get
			{
				return _talentReportDescription;
			}
			set
			{
				// Same rule with the 2000-character limit: a longer description is logged and the
				// old one stays.
				if (value != null && value.Length > 2000)
				{
					Log.Write(
						"BELDANIX_TalentFile.TalentReportDescription MAX LEN(" + 2000
						+ ") Excedida: " + value.Length
						+ "; Valor: " + value, Log.ERROR);
					return;
				}
				_talentReportDescription = value;
			}
		}

		public virtual byte[] IndividualFeedback
		{
			get
			{
				return _individualFeedback;
			}
			set
			{
				_individualFeedback = value;
			}
		}

		public virtual string IndividualFeedbackName
		{
			get
			{
				return _individualFeedbackName;
			}
			set
			{
				// Same 255-character rule as TalentReportName.
				if (value != null && value.Length > 255)
				{
					Log.Write(
						"BELDANIX_TalentFile.IndividualFeedbackName MAX LEN(" + 255
						+ ") Excedida: " + value.Length
						+ "; Valor: " + value, Log.ERROR);
					return;
				}
				_individualFeedbackName = value;
			}
		}

		public virtual int? IndividualFeedbackSize
		{
			get
			{
				return _individualFeedbackSize;
			}
			set
			{
				_individualFeedbackSize = value;
			}
		}

		public virtual DateTime? IndividualFeedbackDate
		{
			get
			{
				return _individualFeedbackDate;
			}
			set
			{
				_individualFeedbackDate = value;
			}
		}

		public virtual string IndividualFeedbackDescription
		{
			get
			{
				return _individualFeedbackDescription;
			}
			set
			{
				// Same 2000-character rule as the other descriptions.
				if (value != null && value.Length > 2000)
				{
					Log.Write(
						"BELDANIX_TalentFile.IndividualFeedbackDescription MAX LEN(" + 2000
						+ ") Excedida: " + value.Length
						+ "; Valor: " + value, Log.ERROR);
					return;
				}
				_individualFeedbackDescription = value;
			}
		}

		public virtual byte[] Manager
		{
			get
			{
				return _manager;
			}
			set
			{
				_manager = value;
			}
		}

		public virtual string ManagerName
		{
			get
			{
				return _managerName;
			}
			set
			{
				// Same 255-character rule as the other names.
				if (value != null && value.Length > 255)
				{
					Log.Write(
						"BELDANIX_TalentFile.ManagerName MAX LEN(" + 255
						+ ") Excedida: " + value.Length
						+ "; Valor: " + value, Log.ERROR);
					return;
				}
				_managerName = value;
			}
		}

		public virtual int? ManagerSize
		{
			get
			{
				return _managerSize;
			}
			set
			{
				_managerSize = value;
			}
		}

		public virtual DateTime? ManagerDate
		{
			get
			{
				return _managerDate;
			}
			set
			{
				_managerDate = value;
			}
		}

		public virtual string ManagerDescription
		{
			get
			{
				return _managerDescription;
			}
			set
			{
				// Same 2000-character rule as the other descriptions.
				if (value != null && value.Length > 2000)
				{
					Log.Write(
						"BELDANIX_TalentFile.ManagerDescription MAX LEN(" + 2000
						+ ") Excedida: " + value.Length
						+ "; Valor: " + value, Log.ERROR);
					return;
				}
				_managerDescription = value;
			}
		}

		public virtual byte[] Interests
		{
			get
			{
				return _interests;
			}
			set
			{
				_interests = value;
			}
		}

		public virtual string InterestsName
		{
			get
			{
				return _interestsName;
			}
			set
			{
				// Same 255-character rule as the other names.
				if (value != null && value.Length > 255)
				{
					Log.Write(
						"BELDANIX_TalentFile.InterestsName MAX LEN(" + 255
						+ ") Excedida: " + value.Length
						+ "; Valor: " + value, Log.ERROR);
					return;
				}
				_interestsName = value;
			}
		}

		public virtual int? InterestsSize
		{
			get
			{
				return _interestsSize;
			}
			set
			{
				_interestsSize = value;
			}
		}

		public virtual DateTime? InterestsDate
		{
			get
			{
				return _interestsDate;
			}
			set
			{
				_interestsDate = value;
			}
		}

		public virtual string InterestsDescription
		{
			get
			{
				return _interestsDescription;
			}
			set
			{
				// Same 2000-character rule as the other descriptions.
				if (value != null && value.Length > 2000)
				{
					Log.Write(
						"BELDANIX_TalentFile.InterestsDescription MAX LEN(" + 2000
						+ ") Excedida: " + value.Length
						+ "; Valor: " + value, Log.ERROR);
					return;
				}
				_interestsDescription = value;
			}
		}

		public virtual Orh_Emp_Employee Employee
		{
			get
			{
				return _employee;
			}
			set
			{
				// The employee reference is stored without any check.
				_employee = value;
			}
		}
		#endregion

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		public override int GetHashCode()
		{
			// Only ID is hashed, so two instances with the same ID hash alike whatever their
			// documents or texts hold.
			return ID.GetHashCode();
		}
	}
}
