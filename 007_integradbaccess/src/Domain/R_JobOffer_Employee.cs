/*
 * Domain entity that links a job offer to an employee, keyed by a composite DomainObjectID of
 * JobID and EmpID. Beside the key it records a date, a relation-type code and discard details
 * (flag, user, date, remarks). It also holds references to the Orh_Emp_Employee and Orh_Job_Job.
 * Constants lists the character codes meant for RelationType, and Constraints caps DiscardedByUser
 * at 200 characters. DiscardedByUser is the only setter that checks its input; it logs oversized
 * values and drops them. Equality and hashing of the key use both ints.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	[Serializable]
	public class R_JobOffer_Employee : DomainObject<R_JobOffer_Employee.DomainObjectID>
	{
		#region Constatnts
		
		/// <summary>
		/// These codes are not checked by the RelationType setter, which accepts any char or null.
		/// </summary>
		public struct Constants 
		{
			public struct RelationType
			{
				public const char Subscripted = 'S';
				public const char Interested = 'I';
				public const char Selected = 'X';
				public const char ManagerSuggested = 'M';
			}
		}
		#endregion
		#region Inner Class : DomainObjectID
		
		/// <summary>
		/// A composite key of two ints; it is equal to another key only when JobID and EmpID both
		/// match.
		/// </summary>
		[Serializable]
		public class DomainObjectID 
		{
			private int _jobID;
			private int _empID;
			public DomainObjectID() 
			{
			}
			
			public DomainObjectID(int JobID, int EmpID) 
			{
				this._jobID = JobID;
				this._empID = EmpID;
			}
						/// <summary>
						/// The setters are protected, so callers supply both ids through the
						/// two-argument constructor.
						/// </summary>
						public int JobID 
			{
				get { return _jobID; }
				protected set { _jobID = value; }
			}			
			public int EmpID 
			{
				get { return _empID; }
				protected set { _empID = value; }
			}

			/// <summary>
			/// The method returns false for null or any object that is not a DomainObjectID, before
			/// it compares the two ids.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == this) return true;
				//Verify null object
				if (obj == null) return false;
				//Verify another type 
				DomainObjectID lIdObj = obj as DomainObjectID;
				if (lIdObj == null) return false;				

				// Primary key
				if (this.JobID != lIdObj.JobID ) return false;				
				if (this.EmpID != lIdObj.EmpID ) return false;				
				return true;
			}

			/// <summary>
			/// The hash is an XOR of both ids; for example job 12 and employee 7 give 12^7 = 11,
			/// and so do job 7 and employee 12.
			/// </summary>
			public override int GetHashCode()
			{				
				return 
JobID.GetHashCode() ^
EmpID.GetHashCode();  
			}
		}
		#endregion

		#region Constraints
		
		/// <summary>
		/// The limit is enforced only in the DiscardedByUser setter; other string members have no
		/// length check.
		/// </summary>
		public struct Constraints	
		{
			public const int DiscardedByUser_MAXLENGTH = 200;
		}
		#endregion 
		
		#region Properties
		

		public struct Properties 
		{
			/// <summary>
			/// JobID and EmpID name the key-derived read-only properties on this class, not a
			/// CompositeID path.
			/// </summary>
			public const string JobID = "JobID";
			public const string EmpID = "EmpID";
			public const string Date = "Date";
			public const string Discarded = "Discarded";
			public const string DiscardedByUser = "DiscardedByUser";
			public const string DiscardedDate = "DiscardedDate";
			public const string DiscardedRemarks = "DiscardedRemarks";
			public const string Employee = "Employee";
			public const string RelationType = "RelationType";
			public const string Job = "Job";
		}
		#endregion
		private System.DateTime _date;
		 /// <summary>
		 /// _discarded and _discardedDate are nullable, so "never set" is different from false or a
		 /// date.
		 /// </summary>
		 private System.Nullable<bool> _discarded;
		 private string _discardedByUser;
		 private System.Nullable<System.DateTime> _discardedDate;
		 private string _discardedRemarks;
		 /// <summary>
		 /// Null means no relation type has been recorded.
		 /// </summary>
		 private System.Nullable<char> _relationType;
		 private Orh_Emp_Employee _employee;
		 private Orh_Job_Job _job;
		//Default constructor

		public R_JobOffer_Employee() 
		{
		}
		
		public R_JobOffer_Employee(R_JobOffer_Employee.DomainObjectID id) 
		{
			this.ID = id;
		}
		
		#region Id properties
		
		/// <summary>
		/// Reads from the key object, so a key must be assigned before JobID or EmpID is read.
		/// </summary>
		public virtual int JobID
		{
			get { return this.id.JobID; }
		}
		
		
		public virtual int EmpID
		{
			get { return this.id.EmpID; }
		}
		#endregion

		public virtual System.DateTime Date
		{
			get { return this._date; }
			set 
			{
				this._date = value;
			}
		}		
	
		public virtual System.Nullable<bool> Discarded
		{
			get { return this._discarded; }
			set 
			{
				this._discarded = value;
			}
		}		
	
		public virtual string DiscardedByUser
		{
			get { return this._discardedByUser; }
			set 
			{
				// A null value passes the check and clears the field. A value longer than 200
				// characters is logged with its length and content and then discarded.
				if (value != null && value.Length > Constraints.DiscardedByUser_MAXLENGTH)
				{
					// On rejection the previous value stays in place and no exception is thrown.
					// For example, a 201-character string leaves the field as it was.
					String StrOutLog = "R_JobOffer_Employee.DiscardedByUser MAX LEN(" + Constraints.DiscardedByUser_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(StrOutLog, util.Log.ERROR);
				}
				else
				{
					this._discardedByUser = value;
				}
			}
		}		
	
		public virtual System.Nullable<DateTime> DiscardedDate
		{
			get { return this._discardedDate; }
			set 
			{
				this._discardedDate = value;
			}
		}		
	
		public virtual string DiscardedRemarks
		{
			get { return this._discardedRemarks; }
			set 
			{
				this._discardedRemarks = value;
			}
		}		
	
		public virtual System.Nullable<char> RelationType
		{
			get { return this._relationType; }
			set 
			{
				this._relationType = value;
			}
		}		
	
		public virtual Orh_Emp_Employee Employee
		{
			get { return this._employee; }
			set 
			{
				this._employee = value;
			}
		}	
		
		public virtual Orh_Job_Job Job
		{
			get { return this._job; }
			set 
			{
				this._job = value;
			}
		}


		/// <summary>
		/// The hash comes from the key, so it combines JobID and EmpID by XOR.
		/// </summary>
		public override int GetHashCode()
		{				
			return ID.GetHashCode();
		}
	}
}
