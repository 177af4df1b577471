/*
 * Persistent entity with an int ID for one employee's entry in a salary review. It links an
 * Orh_Emp_Employee and an Orh_Job_Job, two Gen_AdministrationItem references for process category
 * and level, and a recompense group. It holds a required percentage, a working-day percentage,
 * remarks from director, RRHH and management, communication and blocking flags, and who updated
 * the entry last and when. Only LastUpdateEmployee is validated: up to 300 characters, null
 * allowed. The other setters store values unchanged. Nothing here sets the last-update fields
 * automatically.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// <para>
	/// This class is mapped to table <c>[ralriniaORH_REC_SALARYREVIEWINSTANCE]</c>.
	/// </para>
	/// </summary>
	[Serializable()]
	public class RALRINIA_Orh_Rec_SalaryReviewInstance : DomainObject<int>
	{
		#region IProperties implementation
		/// <summary>
		/// Each string must match its property name exactly, including the spelling of
		/// RecompenceGroup.
		/// </summary>
		public struct Properties
		{
			public const string ID     = "ID";
			public const string QuantityPercentage     = "QuantityPercentage";
			public const string LastUpdateEmployee     = "LastUpdateEmployee";
			public const string LastUpdateDate     = "LastUpdateDate";
			public const string RemarksDirector     = "RemarksDirector";
			public const string RemarksRRHH     = "RemarksRRHH";
			public const string RemarksManagement     = "RemarksManagement";
			public const string Communicated     = "Communicated";
			public const string WorkingDayPercentage     = "WorkingDayPercentage";
			public const string IsBlocked     = "IsBlocked";
			public const string CommunicationDate     = "CommunicationDate";
			public const string Job     = "Job";
			public const string Employee     = "Employee";
			public const string ProcessCategory     = "ProcessCategory";
			public const string ProcessLevel     = "ProcessLevel";
		    public const string RecompenceGroup = "RecompenceGroup";
		}
		#endregion

		#region IConstraints implementation
		public struct Constraints
		{
			/// <summary>
			/// The LastUpdateEmployee setter repeats this value as a literal, so a change here must
			/// be made there too.
			/// </summary>
			public const int LastUpdateEmployee_MAXLENGTH    = 300;
		}
		#endregion

		#region Private variables
		/// <summary>
		/// Non-nullable, so a new instance reads 0.0. No range is checked, and negative values or
		/// values over 100 are stored as given.
		/// </summary>
		private double _quantityPercentage;
		private string _lastUpdateEmployee;
		private Nullable<System.DateTime> _lastUpdateDate;
		private string _remarksDirector;
		private string _remarksRRHH;
		private string _remarksManagement;
		private Nullable<bool> _communicated;
		/// <summary>
		/// Nullable int, while QuantityPercentage is a double. Null means no value has been
		/// recorded.
		/// </summary>
		private Nullable<Int32> _workingDayPercentage;
		/// <summary>
		/// IsBlocked is only stored here. No setter in this class checks it before changing other
		/// fields.
		/// </summary>
		private Nullable<bool> _isBlocked;
		/// <summary>
		/// Communicated and CommunicationDate are independent, so setting one does not set the
		/// other.
		/// </summary>
		private Nullable<System.DateTime> _communicationDate;
		private Orh_Job_Job _job;
		private Orh_Emp_Employee _employee;
		/// <summary>
		/// ProcessCategory and ProcessLevel share the Gen_AdministrationItem type, so the compiler
		/// cannot stop an item being assigned to the wrong one.
		/// </summary>
		private Gen_AdministrationItem _processCategory;
		private Gen_AdministrationItem _processLevel;
        private RALRINIA_Orh_Rec_RecompenceGroup _recompenceGroup;
		#endregion

		/// <summary>
		/// Empty Constructor
		/// </summary>
		public RALRINIA_Orh_Rec_SalaryReviewInstance()
		{
		}

		/// <summary>
		/// Constructor with ID column
		/// </summary>
		public RALRINIA_Orh_Rec_SalaryReviewInstance(int id)
		{
			this.ID = id;
		}

		public virtual double QuantityPercentage
		{
			get
			{
				return this._quantityPercentage;
			}
			set
			{
				this._quantityPercentage = value;
			}
		}

		public virtual string LastUpdateEmployee
		{
			get
			{
				return this._lastUpdateEmployee;
			}
			set
			{
	            // For example, a 301-character value logs an error and leaves the previous value
	            // in place. Null clears the field.
	            if (value != null && value.Length > 300) {
	                string msg = "RALRINIA_Orh_Rec_SalaryReviewInstance.LastUpdateEmployee MAX LEN(" + 300 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._lastUpdateEmployee = value;
			}
		}

		/// <summary>
		/// Nothing links this to LastUpdateEmployee. Code that records an update has to set both.
		/// </summary>
		public virtual Nullable<System.DateTime> LastUpdateDate
		{
			get
			{
				return this._lastUpdateDate;
			}
			set
			{
				this._lastUpdateDate = value;
			}
		}

		public virtual string RemarksDirector
		{
			get
			{
				return this._remarksDirector;
			}
			set
			{
				this._remarksDirector = value;
			}
		}

		public virtual string RemarksRRHH
		{
			get
			{
				return this._remarksRRHH;
			}
			set
			{
				this._remarksRRHH = value;
			}
		}

		public virtual string RemarksManagement
		{
			get
			{
				return this._remarksManagement;
			}
			set
			{
				this._remarksManagement = value;
			}
		}

		public virtual Nullable<bool> Communicated
		{
			get
			{
				return this._communicated;
			}
			set
			{
				this._communicated = value;
			}
		}

		public virtual Nullable<int> WorkingDayPercentage
		{
			get
			{
				return this._workingDayPercentage;
			}
			set
			{
				this._workingDayPercentage = value;
			}
		}

		public virtual Nullable<bool> IsBlocked
		{
			get
			{
				return this._isBlocked;
			}
			set
			{
				this._isBlocked = value;
			}
		}

		public virtual Nullable<System.DateTime> CommunicationDate
		{
			get
			{
				return this._communicationDate;
			}
			set
			{
				this._communicationDate = value;
			}
		}

		public virtual Orh_Job_Job Job
		{
			get
			{
				return this._job;
			}
			set
			{
				this._job = value;
			}
		}

		public virtual Orh_Emp_Employee Employee
		{
			get
			{
				return this._employee;
			}
			set
			{
				this._employee = value;
			}
		}

		public virtual Gen_AdministrationItem ProcessCategory
		{
			get
			{
				return this._processCategory;
			}
			set
			{
				this._processCategory = value;
			}
		}

		public virtual Gen_AdministrationItem ProcessLevel
		{
			get
			{
				return this._processLevel;
			}
			set
			{
				this._processLevel = value;
			}
		}

        /// <summary>
        /// Plain reference with no null check, like Job and Employee.
        /// </summary>
        public virtual RALRINIA_Orh_Rec_RecompenceGroup RecompenceGroup
        {
            get
            {
                return this._recompenceGroup;
            }
            set
            {
                this._recompenceGroup = value;
            }
        }

		/// <summary>
		/// The hash derives only from ID, so changing ID while the object is inside a hash set
		/// would make it unreachable there.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
	}
} //end of namespace integradbaccess.Domain
