/*
 * Links one learning plan action to one learning plan objective as a serializable entity whose ID
 * is the nested DomainObjectID, a composite of the two integer keys. That key class's Equals and
 * GetHashCode let two separately built keys holding the same pair compare equal, and the entity's
 * own hash is taken from the key.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.Domain
{
	[System.Serializable]
	public class R_Com_LearningPlanAction_LearningPlanObjective : DomainObject<R_Com_LearningPlanAction_LearningPlanObjective.DomainObjectID>
	{
		#region Private Fields

		private Orh_Com_LearningPlanAction _action;
		private Orh_Com_LearningPlanObjective _objective;
		#endregion

		#region Constructors

		public R_Com_LearningPlanAction_LearningPlanObjective() { }

		public R_Com_LearningPlanAction_LearningPlanObjective(R_Com_LearningPlanAction_LearningPlanObjective.DomainObjectID id)
		{
			this.ID = id;
		}

		#endregion

		#region Virtual Properties

		/// <summary>
		/// Read-only shortcuts into the composite key; to point a row at another action or
		/// objective, build a new DomainObjectID rather than setting these.
		/// </summary>
		public virtual int LearningPlanActionID
		{
			get
			{
				return id.LearningPlanActionID;
			}
		}
		
		public virtual int LearningPlanObjectiveID
		{
			get
			{
				return id.LearningPlanObjectiveID;
			}
		}
		
		public virtual Orh_Com_LearningPlanAction Action
		{
			get {
				return _action;
			}
			set {
				_action = value;
			}
		}
		
		
		public virtual Orh_Com_LearningPlanObjective Objective
		{
			get {
				return _objective;
			}
			set {
				_objective = value;
			}
		}
		#endregion

		#region Props Struct

		public struct Properties
		{
			public const string ID = "ID";
			public const string Action = "Action";
			public const string Objective = "Objective";

			/// <summary>
			/// Dotted paths reaching inside the composite key, for use where a key component is
			/// named as text.
			/// </summary>
			public struct CompositeID
			{
				public const string LearningPlanActionID = "ID.LearningPlanActionID";
				public const string LearningPlanObjectiveID = "ID.LearningPlanObjectiveID";
			}
		}


		#endregion Props struct

		#region Others, including Equals and GetHashCode


		/// <summary>
		/// Local implementation of GetHashCode
		/// </summary>
		/// <returns>Hash of Integra ID</returns>
		public override int GetHashCode()
		{
			return(ID.GetHashCode());
		}
		#endregion

		#region DomainObjectID
		[Serializable]
		public class DomainObjectID
		{
			private int _learningPlanActionID;
			private int _learningPlanObjectiveID;

			public DomainObjectID() {}
			public DomainObjectID(int LearningPlanActionID, int LearningPlanObjectiveID) {
				_learningPlanActionID = LearningPlanActionID;
				_learningPlanObjectiveID = LearningPlanObjectiveID;
			}

			public int LearningPlanActionID
			{
				get { return _learningPlanActionID; }
				// The setter is protected, so outside code fixes the values only through the
				// two-argument constructor; the parameterless one leaves both parts at 0.
				protected set { _learningPlanActionID = value; }
			}
			
			public int LearningPlanObjectiveID
			{
				get { return _learningPlanObjectiveID; }
				protected set { _learningPlanObjectiveID = value; }
			}

			public override bool Equals(object obj)
			{
				// The same reference is equal at once; null or any other type is unequal, and
				// otherwise both key parts must match.
				if (obj == this)
					return true;
				
				if (obj == null)
					return false;
			
				DomainObjectID id = obj as DomainObjectID;
				if (id == null)
					return (false);
			
				if (LearningPlanActionID != id.LearningPlanActionID)
					return (false);
				
				if (LearningPlanObjectiveID != id.LearningPlanObjectiveID)
					return (false);
				
			
				return (true);
			}

			public override int GetHashCode()
			{
				// XOR of the two parts, consistent with Equals because equal pairs give equal
				// hashes. For example, (3, 5) gives 3 ^ 5 = 6 and the swapped pair (5, 3) also
				// gives 6, while any pair with equal parts, such as (4, 4), gives 0. Such pairs
				// collide, and Equals tells them apart.
				return (LearningPlanActionID.GetHashCode() ^ LearningPlanObjectiveID.GetHashCode());
			}

		}
		#endregion
	}
}
