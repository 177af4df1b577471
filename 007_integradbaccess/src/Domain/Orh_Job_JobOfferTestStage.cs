/*
 * Holds one test-stage question of a job offer as an NHibernate-mapped entity with an int
 * identifier. It stores question text, remarks, an optional order and a stage ID.
 */
using System;

namespace integradbaccess.Domain
{
	[Serializable]
	public class Orh_Job_JobOfferTestStage : integradbaccess.Core.DomainObject<int>
	{
		public Orh_Job_JobOfferTestStage()
		{
		}

		public Orh_Job_JobOfferTestStage(int id)
		{
			this.ID = id;
		}
		#region Orh_Job_JobOfferTestStage Constants

		#endregion

		#region Property QuestionText
		public virtual string QuestionText
		{
			get { return _questionText; }
			set { _questionText = value; }
		}
		private string _questionText;
		#endregion
		#region Property Remarks

		public virtual string Remarks
		{
			get { return _remarks; }
			set { _remarks = value; }
		}
		private string _remarks;
		#endregion

		#region Property Order
		private int? _order;
		/// <summary>
		/// Nullable, so null stands for no position set, distinct from 0.
		/// </summary>
		public virtual int? Order
		{
			get { return _order; }
			set { _order = value; }
		}
		#endregion
		#region Property StageID

		private int _stageID;
		public virtual int StageID
		{
			get { return _stageID; }
			set { _stageID = value; }
		}
		#endregion

		/// <summary>
		/// Hash uses only ID, so keep the ID unchanged while the object is held in a hash-based
		/// collection.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		/// <summary>
		/// Property names as strings for criteria queries; renaming a property means updating its
		/// constant here.
		/// </summary>
		public struct Properties
		{
			public const string ID = "ID";
			public const string QuestionText = "QuestionText";
			public const string Remarks = "Remarks";
			public const string Order = "Order";
			public const string StageID = "StageID";
		}
	}
}
