/*
 * Persistent entity with an int ID for an action under an Orh_Com_LearningPlanObjective, with a
 * name, an optional date and an optional progress value. No setter here validates anything: each
 * stores the value as given, including null.
 */
using System;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
	/// <summary>
	/// <para>
	/// This class is mapped to table <c>ORH_COM_LEARNINGPLANOBJECTIVEACTION</c>.
	/// </para>
	/// </summary>
	[Serializable()]
	public class Orh_Com_LearningPlanObjectiveAction : DomainObject<int>
	{
		#region IProperties implementation
		public struct Properties
		{
			public const string ID     = "ID";
			public const string Name     = "Name";
			public const string Date     = "Date";
			public const string Progress     = "Progress";
			public const string Objective     = "Objective";
		}
		#endregion

		#region Private variables
		private string _name;
		private Nullable<System.DateTime> _date;
		/// <summary>
		/// Nullable with no range check, so any integer, negative or above 100, is stored as given.
		/// </summary>
		private Nullable<int> _progress;
		private Orh_Com_LearningPlanObjective _objective;
		#endregion

		/// <summary>
		/// Empty Constructor
		/// </summary>
		public Orh_Com_LearningPlanObjectiveAction()
		{
		}

		/// <summary>
		/// Constructor with ID column
		/// </summary>
		public Orh_Com_LearningPlanObjectiveAction(int id)
		{
			this.ID = id;
		}

		public virtual string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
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

		public virtual Nullable<int> Progress
		{
			get
			{
				return this._progress;
			}
			set
			{
				this._progress = value;
			}
		}

		/// <summary>
		/// Assigning here changes only this reference. The objective object itself is not touched.
		/// </summary>
		public virtual Orh_Com_LearningPlanObjective Objective
		{
			get
			{
				return this._objective;
			}
			set
			{
				this._objective = value;
			}
		}

		/// <summary>
		/// Since the hash uses only ID, changing ID while the object is held in a hash set would
		/// lose it there.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
	}
} //end of namespace integradbaccess.Domain
