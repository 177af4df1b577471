using System;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// There are no comments for integradbaccess.Domain.Orh_Rec_FlexRetPeriod in the schema.
	/// </summary>
	[Serializable()]
	public class Orh_Rec_FlexRetPeriod : DomainObject<int>
	{
		public Orh_Rec_FlexRetPeriod()
		    : base()
		{
		}
		
		public Orh_Rec_FlexRetPeriod(int id)
			: base()
		{
			base.ID = id;
		}

		#region Estado del ciclo de vida del periodo de retribución flexible
		/// <summary>
		/// Planned is 1 and the rest follow, so Active is 2 and Historic is 3; reordering changes
		/// the stored numbers.
		/// </summary>
		public enum PeriodStatus
		{ Planned=1, Active, Historic }
		#endregion

		#region Propiedades
		// DataField Name: ID
		// Scalar/Value: int
		#region StartDate
		private DateTime _startDate;
		/// <summary>
		/// There are no comments for StartDate in the schema.
		/// </summary>
		public virtual DateTime StartDate
		{
			get
			{
				return _startDate;
			}
			set
			{
				_startDate = value;
			} //set
		} //prop
		#endregion
		#region EndDate
		/// <summary>
		/// StartDate and EndDate are not nullable, so an unset value is DateTime.MinValue.
		/// </summary>
		private DateTime _endDate;
		/// <summary>
		/// There are no comments for EndDate in the schema.
		/// </summary>
		public virtual DateTime EndDate
		{
			get
			{
				return _endDate;
			}
			set
			{
				_endDate = value;
			} //set
		} //prop
		#endregion
		#region Deadline
		private DateTime? _deadline;
		/// <summary>
		/// There are no comments for Deadline in the schema.
		/// </summary>
		public virtual DateTime? Deadline
		{
			get
			{
				return _deadline;
			}
			set
			{
				_deadline = value;
			} //set
		} //prop
		#endregion
		#region Status
		private PeriodStatus _status;
		/// <summary>
		/// There are no comments for Status in the schema.
		/// </summary>
		public virtual PeriodStatus Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			} //set
		} //prop
		#endregion
		#region Remarks
		private string _remarks;
		/// <summary>
		/// There are no comments for Remarks in the schema.
		/// </summary>
		public virtual string Remarks
		{
			get
			{
				return _remarks;
			}
			set
			{
				_remarks = value;
			} //set
		} //prop
		#endregion

		#region Sobreescritura de métodos
		/// <summary>
		/// Hash depends on ID only, so it changes once the ID is assigned on save.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
		#endregion

		/// <summary>
		/// String names of the mapped properties for use in criteria.
		/// </summary>
		public struct Properties
		{
			public const string ID = "ID";
			public const string StartDate = "StartDate";
			public const string EndDate = "EndDate";
			public const string Deadline = "Deadline";
			public const string Status = "Status";
			public const string Remarks = "Remarks";
		}
		#endregion
	}
}
