/*
 * Persistent entity with an int ID for a development plan entry. It links an Orh_Emp_Employee to
 * an Orh_Com_Competence and records employee and job levels, expected and obtained results, a
 * level after the plan, a period, a job name and two dates. Every setter is a plain assignment, so
 * null strings and negative levels or periods are stored unchanged. The two starting levels cannot
 * be null, while EmpLevelAfterPlan can.
 */
using System;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
	/// <summary>
	/// <para>
	/// This class is mapped to table <c>ORH_DEV_DEVELOPMENTPLANDALBETRO</c>.
	/// </para>
	/// </summary>
	[Serializable()]
	public class Orh_Dev_DevelopmentPlanDalbetro : DomainObject<int>
	{
		#region IProperties implementation
		public struct Properties
		{
			public const string ID     = "ID";
			public const string EmpLevel     = "EmpLevel";
			public const string JobLevel     = "JobLevel";
			public const string Description     = "Description";
			public const string ExpectedResults     = "ExpectedResults";
			public const string ObtainedResults     = "ObtainedResults";
			public const string EmpLevelAfterPlan     = "EmpLevelAfterPlan";
			public const string Date     = "Date";
			public const string Competence     = "Competence";
			public const string Employee     = "Employee";
			public const string Period     = "Period";
			public const string JobName     = "JobName";
			public const string CourseInfoRequestDate     = "CourseInfoRequestDate";
		}
		#endregion

		#region Private variables
		/// <summary>
		/// Non-nullable, so a new instance reads 0.0 until set, and an unset level cannot be told
		/// apart from a real 0.
		/// </summary>
		private double _empLevel;
		private double _jobLevel;
		private string _description;
		private string _expectedResults;
		private string _obtainedResults;
		/// <summary>
		/// Null marks "not yet recorded", which is distinct from a level of 0.0.
		/// </summary>
		private Nullable<double> _empLevelAfterPlan;
		private Nullable<System.DateTime> _date;
		/// <summary>
		/// Plain int, 0 on a new instance, with no range check.
		/// </summary>
		private int _period;
		/// <summary>
		/// Stored as text, not as a reference to a job entity.
		/// </summary>
		private string _jobName;
		private Nullable<System.DateTime> _courseInfoRequestDate;
		/// <summary>
		/// Competence and Employee are plain references. Neither setter checks for null.
		/// </summary>
		private Orh_Com_Competence _competence;
		private Orh_Emp_Employee _employee;
		#endregion

		/// <summary>
		/// Empty Constructor
		/// </summary>
		public Orh_Dev_DevelopmentPlanDalbetro()
		{
		}

		/// <summary>
		/// Constructor with ID column
		/// </summary>
		public Orh_Dev_DevelopmentPlanDalbetro(int id)
		{
			this.ID = id;
		}

		public virtual double EmpLevel
		{
			get
			{
				return this._empLevel;
			}
			set
			{
				this._empLevel = value;
			}
		}

		public virtual double JobLevel
		{
			get
			{
				return this._jobLevel;
			}
			set
			{
				this._jobLevel = value;
			}
		}

		public virtual string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				this._description = value;
			}
		}

		public virtual string ExpectedResults
		{
			get
			{
				return this._expectedResults;
			}
			set
			{
				this._expectedResults = value;
			}
		}

		public virtual string ObtainedResults
		{
			get
			{
				return this._obtainedResults;
			}
			set
			{
				this._obtainedResults = value;
			}
		}

		public virtual Nullable<double> EmpLevelAfterPlan
		{
			get
			{
				return this._empLevelAfterPlan;
			}
			set
			{
				this._empLevelAfterPlan = value;
			}
		}

		public virtual Nullable<System.DateTime> Date
		{
			get
			{
				return this._date;
			}
			set
			{
				this._date = value;
			}
		}

		public virtual int Period
		{
			get
			{
				return this._period;
			}
			set
			{
				this._period = value;
			}
		}

		public virtual string JobName
		{
			get
			{
				return this._jobName;
			}
			set
			{
				this._jobName = value;
			}
		}

		public virtual Nullable<System.DateTime> CourseInfoRequestDate
		{
			get
			{
				return this._courseInfoRequestDate;
			}
			set
			{
				this._courseInfoRequestDate = value;
			}
		}

		public virtual Orh_Com_Competence Competence
		{
			get
			{
				return this._competence;
			}
			set
			{
				this._competence = value;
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

		/// <summary>
		/// The hash is taken from ID alone, so ID must stay fixed while the object is a key in a
		/// hash-based collection.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
	}
} //end of namespace integradbaccess.Domain
