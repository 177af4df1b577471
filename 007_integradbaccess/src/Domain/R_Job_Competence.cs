/*
 * Domain entity for the requirement of a competence by a job. It is identified by a composite key
 * that holds the Orh_Job_Job and Orh_Com_Competence objects themselves rather than their ids. The
 * entity records basic and excellent levels, a compulsory flag and remarks capped at 500
 * characters. The key's equality and hash work on those two references, and the entity's hash
 * delegates to the key. The entity also has its own Job and Competence properties, separate from
 * the ones in the key.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	[Serializable]
	public class R_Job_Competence : DomainObject<R_Job_Competence.DomainObjectID>
	{
		#region Inner Class : DomainObjectID
		
		/// <summary>
		/// Both parts of the key are entity references, so two keys match only as far as those
		/// references compare equal.
		/// </summary>
		[Serializable]
		public class DomainObjectID 
		{
			private Orh_Job_Job _job;
			private Orh_Com_Competence _competence;
			public DomainObjectID() 
			{
			}
			
			public DomainObjectID(Orh_Job_Job JobComJob, Orh_Com_Competence JobComCompetence) 
			{
				this._job = JobComJob;
				this._competence = JobComCompetence;
			}
						/// <summary>
						/// Unlike the int-based keys in the other classes, these setters are
						/// public, so the key's parts can be replaced after construction.
						/// </summary>
						public virtual Orh_Com_Competence Competence {
				get { return _competence; }
				set { _competence = value; }
			}
			public virtual Orh_Job_Job Job {
				get { return _job; }
				set { _job = value; }
			}

			/// <summary>
			/// The != comparisons use whatever inequality Orh_Job_Job and Orh_Com_Competence
			/// define; without an operator overload this is reference inequality, and then two
			/// separately loaded copies of the same job would not count as equal.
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
				if (this.Job != lIdObj.Job ) return false;				
				if (this.Competence != lIdObj.Competence ) return false;				
				return true;
			}

			/// <summary>
			/// Calls GetHashCode on both references, so Job and Competence must both be set; a key
			/// from the parameterless constructor throws here.
			/// </summary>
			public override int GetHashCode()
			{				
				return 
Job.GetHashCode() ^
Competence.GetHashCode();  
			}
		}
		#endregion

		#region Constraints
		
		public struct Constraints	
		{
			/// <summary>
			/// A length of 500 is accepted; 501 or more is rejected by the Remarks setter.
			/// </summary>
			public const int JobComRemarks_MAXLENGTH = 500;
		}
		#endregion 
		
		#region Properties
		
		public struct Properties 
		{
			public const string ID = "ID";
			public const string BasicLevel = "BasicLevel";
			public const string Remarks = "Remarks";
			public const string IsCompulsory = "IsCompulsory";
			public const string ExcellentLevel = "ExcellentLevel";
			public const string Competence = "Competence";
			public const string Job = "Job";

			public struct CompositeID
			{
				public const string Job = "ID.Job";
				public const string Competence = "ID.Competence";
			}
		}
		#endregion
		
		/// <summary>
		/// The levels are nullable doubles, so "no level" is kept apart from 0.
		/// </summary>
		private System.Nullable<double> _basicLevel;
		 private string _remarks;
		 /// <summary>
		 /// IsCompulsory is a plain bool and defaults to false when it is not loaded or set.
		 /// </summary>
		 private bool _isCompulsory;
		 private System.Nullable<double> _excellentLevel;
		 private Orh_Com_Competence _competence;
		 private Orh_Job_Job _job;
		//Default constructor

		public R_Job_Competence() 
		{
		}
		
		public R_Job_Competence(R_Job_Competence.DomainObjectID id) 
		{
			this.ID = id;
		}
	
		public virtual System.Nullable<double> BasicLevel
		{
			get { return this._basicLevel; }
			set 
			{
				this._basicLevel = value;
			}
		}		
	
		public virtual string Remarks
		{
			get { return this._remarks; }
			set 
			{
				// A null value is stored. A value over 500 characters is logged and then dropped,
				// leaving the previous remarks unchanged with no exception.
				if (value != null && value.Length > Constraints.JobComRemarks_MAXLENGTH)
				{
					String StrOutLog = "R_Job_Competence.Remarks MAX LEN(" + Constraints.JobComRemarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(StrOutLog, util.Log.ERROR);
				}
				else
				{
					this._remarks = value;
				}
			}
		}		
	
		public virtual bool IsCompulsory
		{
			get { return this._isCompulsory; }
			set 
			{
				this._isCompulsory = value;
			}
		}		
	
		public virtual System.Nullable<double> ExcellentLevel
		{
			get { return this._excellentLevel; }
			set 
			{
				this._excellentLevel = value;
			}
		}		
	
		/// <summary>
		/// Nothing here keeps this property in step with ID.Competence; they are stored in separate
		/// fields.
		/// </summary>
		public virtual Orh_Com_Competence Competence
		{
			get { return this._competence; }
			set 
			{
				this._competence = value;
			}
		}	
		
		/// <summary>
		/// Likewise, this Job is independent of ID.Job, so changing one does not change the other.
		/// </summary>
		public virtual Orh_Job_Job Job
		{
			get { return this._job; }
			set 
			{
				this._job = value;
			}
		}


		/// <summary>
		/// The hash delegates to the key, which in turn needs both of its references to be
		/// non-null.
		/// </summary>
		public override int GetHashCode()
		{				
			return ID.GetHashCode();
		}
	}
}
