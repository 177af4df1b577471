/*
 * Links an employee to a job over time. The link is keyed by a composite DomainObjectID made of a
 * type code, a begin date, a consolidation flag, an employee ID and a job ID. The read-only Type,
 * BeginDate, IsNotConsolidated, EmpID and JobID properties read straight from that key. Occupation
 * percentage, end date, transition dates and remarks are mutable fields, and Employee and Job hold
 * the linked objects. The key class supplies value equality and hashing, and the entity's own hash
 * is taken from it.
 */
using System;

namespace integradbaccess.Domain
{
	/// <summary>
	///		Tabla de relación entre empleados y puestos
	/// </summary>
	[Serializable]
	public class R_Employee_Job : integradbaccess.Core.DomainObject<R_Employee_Job.DomainObjectID>
	{

		#region Constraints
		/// <summary>
		/// The Type limit of 2 fits the two-letter codes in Constants.TYPE. Remarks is checked by
		/// its setter.
		/// </summary>
		public struct Constraints
		{
			public const int Type_MAXLENGTH = 2;
			public const int Remarks_MAXLENGTH = 400;
		}
		#endregion

		#region Constructors
		public R_Employee_Job()
		{
		}

		public R_Employee_Job(R_Employee_Job.DomainObjectID id)
		{
			this.ID = id;
		}
		#endregion

		#region Properties
		public struct Properties
		{
			/// <summary>
			/// Dotted paths that reach each part of the composite key through the ID property.
			/// </summary>
			public struct CompositeID
			{
				public const string EmpID = "ID.EmpID";
				public const string JobID = "ID.JobID";
				public const string BeginDate = "ID.BeginDate";
				public const string IsNotConsolidated = "ID.IsNotConsolidated";
				public const string Type = "ID.Type";
			}
			public const string ID = "ID";
			public const string OccupationPercentage = "OccupationPercentage";
			public const string EndDate = "EndDate";
			public const string IsTemporary = "IsTemporary";
			public const string Remarks = "Remarks";
			public const string LastUpdate = "LastUpdate";
			public const string IsTransition = "IsTransition";
			public const string TransitionBeginDate = "TransitionBeginDate";
			public const string TransitionEndDate = "TransitionEndDate";
			public const string Employee = "Employee";
			public const string Job = "Job";
		}
		

		/// <summary>
		/// Reads through the base class field id. If no key has been set and id is null, this
		/// getter and the four like it throw NullReferenceException.
		/// </summary>
		public virtual string Type
		{
			get {
				return this.id.Type;
			}
		}

		public virtual DateTime BeginDate
		{
			get {
				return this.id.BeginDate;
			}
		}

		public virtual bool IsNotConsolidated
		{
			get {
				return id.IsNotConsolidated;
			}
		}

		public virtual int EmpID
		{
			get {
				return this.id.EmpID;
			}
		}

		public virtual int JobID
		{
			get {
				return this.id.JobID;
			}
		}

		private double? _occupationPercentage;
		public virtual double? OccupationPercentage
		{
			get { return _occupationPercentage; }
			set { _occupationPercentage = value; }
		}

		private DateTime? _endDate;
		public virtual DateTime? EndDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}

		private bool? _isTemporary;
		public virtual bool? IsTemporary
		{
			get { return _isTemporary; }
			set { _isTemporary = value; }
		}

		private string _remarks;
		public virtual string Remarks
		{
			get { return _remarks; }
			set
			{
				// A remark over 400 characters is logged with its full text and dropped, and the
				// prior remark stays.
				if (value != null && value.Length > Constraints.Remarks_MAXLENGTH)
				{
					String msg = "R_Employee_Job.Remarks MAX LEN(" + Constraints.Remarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_remarks = value;
				}
			}
		}

		private DateTime? _lastUpdate;
		public virtual DateTime? LastUpdate
		{
			get { return _lastUpdate; }
			set { _lastUpdate = value; }
		}

		private bool? _isTransition;
		public virtual bool? IsTransition
		{
			get { return _isTransition; }
			set { _isTransition = value; }
		}

		private DateTime? _transitionBeginDate;
		public virtual DateTime? TransitionBeginDate
		{
			get { return _transitionBeginDate; }
			set { _transitionBeginDate = value; }
		}

		private DateTime? _transitionEndDate;
		public virtual DateTime? TransitionEndDate
		{
			get { return _transitionEndDate; }
			set { _transitionEndDate = value; }
		}

		/// <summary>
		/// Employee and Job are separate from EmpID and JobID in the key, so setting these objects
		/// does not change the key.
		/// </summary>
		private Orh_Emp_Employee _employee;
		public virtual Orh_Emp_Employee Employee
		{
			get { return _employee; }
			set
			{
				_employee = value;
			}
		}

		private Orh_Job_Job _job;
		public virtual Orh_Job_Job Job
		{
			get { return _job; }
			set
			{
				_job = value;
			}
		}
		#endregion

		#region Equals y HashCode
		/// <summary>
		/// ID is a DomainObjectID, so this uses its GetHashCode, and the five key parts decide the
		/// hash.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion

		/// <summary>
		/// Values for the Type part of the key.
		/// </summary>
		public struct Constants
		{
			public struct TYPE
			{
				public const string ORGANIZATIVE_STRUCTURE   = "EO";
				public const string JOB_REVISION = "RV";
			}
		}

		#region ClaseID
		[Serializable]
		public class DomainObjectID
		{
			/// <summary>
			/// The parameterless constructor leaves Type null and the other parts at their
			/// defaults: DateTime.MinValue, false, 0 and 0.
			/// </summary>
			public DomainObjectID()
			{
			}
			public DomainObjectID(string Type, DateTime BeginDate, bool IsNotConsolidated, int EmpID, int JobID)
			{
				this._type = Type;
				this._beginDate = BeginDate;
				this._isNotConsolidated = IsNotConsolidated;
				this._empID = EmpID;
				this._jobID = JobID;
			}

			private string _type;
			public string Type
			{
				get { return _type; }
				// The setters are protected, so outside code can fix a key only through the
				// five-argument constructor.
				protected set { _type = value; }
			}

			private DateTime _beginDate;
			public DateTime BeginDate
			{
				get { return _beginDate; }
				protected set { _beginDate = value; }
			}

			private bool _isNotConsolidated;
			public bool IsNotConsolidated
			{
				get { return _isNotConsolidated; }
				protected set { _isNotConsolidated = value; }
			}

			private int _empID;
			public int EmpID
			{
				get { return _empID; }
				protected set { _empID = value; }
			}

			private int _jobID;
			public int JobID
			{
				get { return _jobID; }
				protected set { _jobID = value; }
			}

			public override bool Equals(object obj)
			{
				// The same reference is equal at once. A null or an object that is not a
				// DomainObjectID or a subclass of it is unequal.
				if (obj == this) return true;
				if (obj == null) return false;
				DomainObjectID id = obj as DomainObjectID;
				if (id == null) return false;
				// Type is compared with string inequality, which compares the text and not the
				// references.
				if (this.Type != id.Type) return false;
				if (this.BeginDate != id.BeginDate) return false;
				if (this.IsNotConsolidated != id.IsNotConsolidated) return false;
				if (this.EmpID != id.EmpID) return false;
				if (this.JobID != id.JobID) return false;

				return true;
			}
			public override int GetHashCode()
			{
				// XOR of the five part hashes. Type must be non-null, or this throws
				// NullReferenceException. XOR ignores order, so EmpID 3 with JobID 7 and EmpID 7
				// with JobID 3 give the same hash when the other parts match, though Equals still
				// tells them apart.
				return Type.GetHashCode() ^ BeginDate.GetHashCode() ^ IsNotConsolidated.GetHashCode() ^ EmpID.GetHashCode() ^ JobID.GetHashCode();
			}
		}
		#endregion
	}
}
