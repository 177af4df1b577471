/*
 * Persistent entity with an int ID for one employee's evaluation at a stage. The stage is
 * identified only by the integer StageID, not by a stage object. Constants.STATUS names three
 * status codes, but Status is a nullable char with no check, so any character or null can be
 * stored.
 */
using System;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
	/// <summary>
	/// <para>
	/// This class is mapped to table <c>ORH_JOB_JOBOFFERTESTSTAGEEVALUATION</c>.
	/// </para>
	/// </summary>
	[Serializable()]
	public class Orh_Job_JobOfferTestStageEvaluation : DomainObject<int>
	{
		#region IConstants implementation
		public struct Constants
		{
			/// <summary>
			/// The three codes are N, C and F. A new instance has Status null, which none of them
			/// covers.
			/// </summary>
			public struct STATUS
			{
                public const Char NOTBEGUN = 'N';
                public const Char INCOURSE = 'C';
                public const Char FINISHED = 'F';
			}
		}
		#endregion
		#region IProperties implementation
		public struct Properties
		{
			public const string ID     = "ID";
			public const string ReviewerEvaluation     = "ReviewerEvaluation";
			public const string ReviewerRemarks     = "ReviewerRemarks";
			public const string Status     = "Status";
			public const string RuledOut     = "RuledOut";
			public const string Employee     = "Employee";
			public const string StageID     = "StageID";
		}
		#endregion

		#region Private variables
		/// <summary>
		/// No codes are named for this field in this class, and the setter accepts any value.
		/// </summary>
		private Nullable<char> _reviewerEvaluation;
		private string _reviewerRemarks;
		private Nullable<char> _status;
		/// <summary>
		/// Null, true and false are three separate states here.
		/// </summary>
		private Nullable<bool> _ruledOut;
		private Orh_Emp_Employee _employee;
		/// <summary>
		/// Plain int key, 0 until assigned.
		/// </summary>
		private Int32 _stageID;
		#endregion

		/// <summary>
		/// Empty Constructor
		/// </summary>
		public Orh_Job_JobOfferTestStageEvaluation()
		{
		}

		/// <summary>
		/// Constructor with ID column
		/// </summary>
		public Orh_Job_JobOfferTestStageEvaluation(int id)
		{
			this.ID = id;
		}

		public virtual Nullable<char> ReviewerEvaluation
		{
			get
			{
				return this._reviewerEvaluation;
			}
			set
			{
				this._reviewerEvaluation = value;
			}
		}

		public virtual string ReviewerRemarks
		{
			get
			{
				return this._reviewerRemarks;
			}
			set
			{
				this._reviewerRemarks = value;
			}
		}

		public virtual Nullable<char> Status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		public virtual Nullable<bool> RuledOut
		{
			get
			{
				return this._ruledOut;
			}
			set
			{
				this._ruledOut = value;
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

		public virtual Int32 StageID
		{
			get
			{
				return this._stageID;
			}
			set
			{
				this._stageID = value;
			}
		}

		/// <summary>
		/// Because the hash uses only ID, changing ID after the object has entered a hash set would
		/// lose it there.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
	}
} //end of namespace integradbaccess.Domain
