/*
 * Holds one training group as a persistable domain object with an int ID inherited from
 * DomainObject. It carries a code and name, planned and actual dates and durations, cost and wage
 * figures, place, notes, status, cancellation details and renewal data. Most properties simply
 * store what they are given. String properties with a Constraints entry check length in the setter
 * and, when the limit is exceeded, write an error to the application log and return, leaving the
 * field as it was; Code and Name refuse null the same way. A nested struct holds property-name
 * strings, and the hash code depends only on ID.
 */
using System;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Detail class for entity Orh_Tra_TrainingGroup.
	/// </summary>
	/// <seealso cref="Orh_Tra_TrainingGroup"/>
	[Serializable]
	public class Orh_Tra_TrainingGroup : integradbaccess.Core.DomainObject<int>
	{
		#region Private fields...
		/// <summary>
		/// Fields mix the Nullable&lt;T&gt; and T? spellings, which are the same type. Non-nullable
		/// value fields such as _hasDeadline, _deadlineDays and _subventionType read as false or 0
		/// until set.
		/// </summary>
		private string _code;
		private string _name;
		private Nullable<bool> _finished;
		private bool _hasDeadline;
		private short _deadlineDays;
		private DateTime? _plannedBegin;
		private DateTime? _plannedEnd;
		private Nullable<double> _plannedDurationHours;
		private Nullable<double> _plannedDurationDays;
		private DateTime? _actualBegin;
		private DateTime? _actualEnd;
		private Nullable<double> _actualDurationHours;
		private Nullable<double> _actualDurationDays;
		private string _actualSchedule;
		private Nullable<double> _actualDurationLabourHours;
		private Nullable<double> _actualNonLabourCost;
		private double? _actualTrainerInt;
		private Nullable<double> _actualTrainerExt;
		private string _actualTrainerNotes;
		private Nullable<double> _actualEmployeeWagesInt;
		private Nullable<double> _actualEmployeeWagesExt;
		private string _actualEmployeeWagesNotes;
		private string _place;
		private string _notes;
		/// <summary>
		/// _status is a nullable char, so a group can have no status at all, whereas Orh_Job_Job
		/// always holds a char.
		/// </summary>
		private Nullable<char> _status;
		private DateTime? _cancelDate;
		private string _cancelNotes;
		private Nullable<bool> _renewalDiscarded;
		private short _subventionType;
        private int? _appraisalLanguage;
		#endregion
		
		#region Constructors...
		public Orh_Tra_TrainingGroup() { }		
		public Orh_Tra_TrainingGroup(int id)
		{
			// Only ID is set. Code and Name stay null here because their setters, which refuse
			// null, are never called.
			this.ID = id;						
		}

		#endregion

        // STRUCT FOR CONSTANTS
        public struct Constraints
        {
            /// <summary>
            /// Character limits compared with string.Length by the matching setters. Notes and
            /// CancelNotes allow 1000 and ActualSchedule allows 150, so a 151-character schedule is
            /// logged and not stored.
            /// </summary>
            public const int Code_MAXLENGTH = 30;
            public const int Name_MAXLENGTH = 200;
            public const int ActualSchedule_MAXLENGTH = 150;
            public const int ActualTrainerNotes_MAXLENGTH = 500;
            public const int ActualEmployeeWagesNotes_MAXLENGTH = 500;
            public const int Place_MAXLENGTH = 500;
            public const int Notes_MAXLENGTH = 1000;
            public const int CancelNotes_MAXLENGTH = 1000;
        }

        #region Public Properties...
        /// <summary>
        /// Properties are virtual so NHibernate proxy subclasses can override the accessors.
        /// </summary>
        public virtual string Code
		{
			get { return _code; }
			set
			{
                // Null is logged and ignored, so Code keeps its earlier value, and a new group's
                // Code stays null until a valid string is set.
                if (value == null)
                {
                    string logmsg = "Orh_Tra_TrainingGroup.Code Asignación de NULL a campo no anulable";
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                // Checked after the null test so Length is safe. A 31-character code logs its
                // length and text and is dropped.
                if (value.Length > Orh_Tra_TrainingGroup.Constraints.Code_MAXLENGTH)
                {
                    string logmsg = "Orh_Tra_TrainingGroup.Code MAX LEN(" + Orh_Tra_TrainingGroup.Constraints.Code_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_code = value;
			}
		}		
		public virtual string Name
		{
			get { return _name; }
			set
			{
                // Name follows the same rule as Code: null is refused, and anything over 200
                // characters is logged and dropped.
                if (value == null)
                {
                    string logmsg = "Orh_Tra_TrainingGroup.Name Asignación de NULL a campo no anulable";
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                if (value.Length > Orh_Tra_TrainingGroup.Constraints.Name_MAXLENGTH)
                {
                    string logmsg = "Orh_Tra_TrainingGroup.Name MAX LEN(" + Orh_Tra_TrainingGroup.Constraints.Name_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_name = value;
			}
		}		
		public virtual Nullable<bool> Finished
		{
			get { return _finished; }
			set
			{
                _finished = value;
			}
		}		
		/// <summary>
		/// HasDeadline and DeadlineDays are stored independently. Nothing here ties the day count
		/// to the flag or requires it to be positive.
		/// </summary>
		public virtual bool HasDeadline
		{
			get { return _hasDeadline; }
			set
			{
                _hasDeadline = value;
			}
		}		
		public virtual short DeadlineDays
		{
			get { return _deadlineDays; }
			set
			{
                _deadlineDays = value;
			}
		}		
		/// <summary>
		/// Planned and actual dates and durations are set one by one. No setter checks that an end
		/// follows its begin or that a duration agrees with its dates.
		/// </summary>
		public virtual DateTime? PlannedBegin
		{
			get { return _plannedBegin; }
			set
			{
                _plannedBegin = value;
			}
		}		
		public virtual DateTime? PlannedEnd
		{
			get { return _plannedEnd; }
			set
			{
                _plannedEnd = value;
			}
		}		
		public virtual Nullable<double> PlannedDurationHours
		{
			get { return _plannedDurationHours; }
			set
			{
                _plannedDurationHours = value;
			}
		}		
		public virtual Nullable<double> PlannedDurationDays
		{
			get { return _plannedDurationDays; }
			set
			{
                _plannedDurationDays = value;
			}
		}		
		public virtual DateTime? ActualBegin
		{
			get { return _actualBegin; }
			set
			{
                _actualBegin = value;
			}
		}		
		public virtual DateTime? ActualEnd
		{
			get { return _actualEnd; }
			set
			{
                _actualEnd = value;
			}
		}		
		public virtual Nullable<double> ActualDurationHours
		{
			get { return _actualDurationHours; }
			set
			{
                _actualDurationHours = value;
			}
		}		
		public virtual Nullable<double> ActualDurationDays
		{
			get { return _actualDurationDays; }
			set
			{
                _actualDurationDays = value;
			}
		}		
		public virtual string ActualSchedule
		{
			get { return _actualSchedule; }
			set
			{
                // Null passes, and only strings longer than 150 characters are refused, so the old
                // schedule is kept.
                if (value != null && value.Length > Orh_Tra_TrainingGroup.Constraints.ActualSchedule_MAXLENGTH)
                {
                    string logmsg = "Orh_Tra_TrainingGroup.ActualSchedule MAX LEN(" + Orh_Tra_TrainingGroup.Constraints.ActualSchedule_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_actualSchedule = value;
			}
		}		
		public virtual Nullable<double> ActualDurationLabourHours
		{
			get { return _actualDurationLabourHours; }
			set
			{
                _actualDurationLabourHours = value;
			}
		}		
		public virtual Nullable<double> ActualNonLabourCost
		{
			get { return _actualNonLabourCost; }
			set
			{
                _actualNonLabourCost = value;
			}
		}		
		/// <summary>
		/// Declared as double?, which is the same type as the Nullable&lt;double&gt; used by
		/// ActualTrainerExt, so null means no figure recorded.
		/// </summary>
		public virtual double? ActualTrainerInt
		{
			get { return _actualTrainerInt; }
			set
			{
                _actualTrainerInt = value;
			}
		}		
		public virtual Nullable<double> ActualTrainerExt
		{
			get { return _actualTrainerExt; }
			set
			{
                _actualTrainerExt = value;
			}
		}		
		public virtual string ActualTrainerNotes
		{
			get { return _actualTrainerNotes; }
			set
			{
                if (value != null && value.Length > Orh_Tra_TrainingGroup.Constraints.ActualTrainerNotes_MAXLENGTH)
                {
                    string logmsg = "Orh_Tra_TrainingGroup.ActualTrainerNotes MAX LEN(" + Orh_Tra_TrainingGroup.Constraints.ActualTrainerNotes_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_actualTrainerNotes = value;
			}
		}		
		public virtual Nullable<double> ActualEmployeeWagesInt
		{
			get { return _actualEmployeeWagesInt; }
			set
			{
                _actualEmployeeWagesInt = value;
			}
		}		
		public virtual Nullable<double> ActualEmployeeWagesExt
		{
			get { return _actualEmployeeWagesExt; }
			set
			{
                _actualEmployeeWagesExt = value;
			}
		}		
		public virtual string ActualEmployeeWagesNotes
		{
			get { return _actualEmployeeWagesNotes; }
			set
			{
                if (value != null && value.Length > Orh_Tra_TrainingGroup.Constraints.ActualEmployeeWagesNotes_MAXLENGTH)
                {
                    string logmsg = "Orh_Tra_TrainingGroup.ActualEmployeeWagesNotes MAX LEN(" + Orh_Tra_TrainingGroup.Constraints.ActualEmployeeWagesNotes_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_actualEmployeeWagesNotes = value;
			}
		}		
		public virtual string Place
		{
			get { return _place; }
			set
			{
                if (value != null && value.Length > Orh_Tra_TrainingGroup.Constraints.Place_MAXLENGTH)
                {
                    string logmsg = "Orh_Tra_TrainingGroup.Place MAX LEN(" + Orh_Tra_TrainingGroup.Constraints.Place_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_place = value;
			}
		}		
		public virtual string Notes
		{
			get { return _notes; }
			set
			{
                if (value != null && value.Length > Orh_Tra_TrainingGroup.Constraints.Notes_MAXLENGTH)
                {
                    string logmsg = "Orh_Tra_TrainingGroup.Notes MAX LEN(" + Orh_Tra_TrainingGroup.Constraints.Notes_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_notes = value;
			}
		}		
		/// <summary>
		/// Any char or null is stored, and no set of allowed codes is checked here.
		/// </summary>
		public virtual Nullable<char> Status
		{
			get { return _status; }
			set
			{
                _status = value;
			}
		}		
		/// <summary>
		/// CancelDate and CancelNotes are independent of Status, so setting them does not change
		/// the group's status.
		/// </summary>
		public virtual DateTime? CancelDate
		{
			get { return _cancelDate; }
			set
			{
                _cancelDate = value;
			}
		}		
		public virtual string CancelNotes
		{
			get { return _cancelNotes; }
			set
			{
                if (value != null && value.Length > Orh_Tra_TrainingGroup.Constraints.CancelNotes_MAXLENGTH)
                {
                    string logmsg = "Orh_Tra_TrainingGroup.CancelNotes MAX LEN(" + Orh_Tra_TrainingGroup.Constraints.CancelNotes_MAXLENGTH + ") Excedida: "
                                            + value.Length + "; Valor: " + value; 
                    integradbaccess.util.Log.Write(logmsg, integradbaccess.util.Log.ERROR);
                    return;
                }
                else
				_cancelNotes = value;
			}
		}		
		public virtual Nullable<bool> RenewalDiscarded
		{
			get { return _renewalDiscarded; }
			set
			{
                _renewalDiscarded = value;
			}
		}		
		/// <summary>
		/// SubventionType is a short stored as given, 0 by default.
		/// </summary>
		public virtual short SubventionType
		{
			get { return _subventionType; }
			set
			{
                _subventionType = value;
			}
		}		
		public virtual int? AppraisalLanguage
		{
			get { return _appraisalLanguage; }
			set
			{
                _appraisalLanguage = value;
			}
		}		
		#endregion
		#region Hibernate-Generated More Methods...
		/// <summary>
		/// Property names as string constants for query code. A constant whose text no longer
		/// matches a mapped property still compiles and only fails when a query runs.
		/// </summary>
		public struct Properties{
			public const string  Id = "Id";
			public const string  ActionId = "ActionId";
			public const string  ManagerID = "ManagerID";
			public const string  RenewedGroup = "RenewedGroup";
			public const string  SubventionCenterId = "SubventionCenterId";
			public const string  Code = "Code";
			public const string  Name = "Name";
			public const string  Finished = "Finished";
			public const string  HasDeadline = "HasDeadline";
			public const string  DeadlineDays = "DeadlineDays";
			public const string  PlannedBegin = "PlannedBegin";
			public const string  PlannedEnd = "PlannedEnd";
			public const string  PlannedDurationHours = "PlannedDurationHours";
			public const string  PlannedDurationDays = "PlannedDurationDays";
			public const string  ActualBegin = "ActualBegin";
			public const string  ActualEnd = "ActualEnd";
			public const string  ActualDurationHours = "ActualDurationHours";
			public const string  ActualDurationDays = "ActualDurationDays";
			public const string  ActualSchedule = "ActualSchedule";
			public const string  ActualDurationLabourHours = "ActualDurationLabourHours";
			public const string  ActualNonLabourCost = "ActualNonLabourCost";
			public const string  ActualTrainerInt = "ActualTrainerInt";
			public const string  ActualTrainerExt = "ActualTrainerExt";
			public const string  ActualTrainerNotes = "ActualTrainerNotes";
			public const string  ActualEmployeeWagesInt = "ActualEmployeeWagesInt";
			public const string  ActualEmployeeWagesExt = "ActualEmployeeWagesExt";
			public const string  ActualEmployeeWagesNotes = "ActualEmployeeWagesNotes";
			public const string  Place = "Place";
			public const string  Notes = "Notes";
			public const string  Status = "Status";
			public const string  CancelDate = "CancelDate";
			public const string  CancelNotes = "CancelNotes";
			public const string  RenewalDiscarded = "RenewalDiscarded";
			public const string  SubventionType = "SubventionType";
			public const string  AppraisalLanguage = "AppraisalLanguage";
		}
		
		/// <summary>
		/// hashCode implementation for Orh_Tra_TrainingGroup 
		/// </summary>
		public override int GetHashCode() {
			int result = 0;
			// Only ID feeds the hash, so groups with equal IDs hash alike regardless of other
			// fields. Changing ID after insertion into a hash-based collection leaves the object
			// filed under its old hash.
			result = ID.GetHashCode();

			return result;	
		}
		#endregion
	}
}
