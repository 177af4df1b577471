/*
 * Maps one target value of an action-plan indicator on a given date, keyed by a composite
 * identifier of indicator ID and date. The nested DomainObjectID carries both key parts and
 * defines equality and hashing over them, and the entity's own hash delegates to it.
 * ActionPlanIndicatorID and Date are read-only views of that key. Value, Employee, CreationDate,
 * Remarks and the Indicator association are ordinary mapped state. The setter caps Employee at 200
 * characters.
 */
using System;

namespace integradbaccess.Domain
{
	[Serializable]
	public class Prj_ActionPlanIndicatorsTarget : integradbaccess.Core.DomainObject<Prj_ActionPlanIndicatorsTarget.DomainObjectID>
	{
		#region Domain Object CompositeID
		/// <summary>
		/// Key parts have protected setters, so outside code sets them only through the
		/// two-argument constructor; the parameterless one leaves 0 and DateTime.MinValue.
		/// </summary>
		[Serializable]
		public class DomainObjectID
		{
			private int _actionPlanIndicatorID;
			private DateTime _date;

			public DomainObjectID()
			{
			}

			public DomainObjectID(
				int ActionPlanIndicatorID,
				DateTime Date)
			{
				this._actionPlanIndicatorID = ActionPlanIndicatorID;
				this._date = Date;
			}

			public int ActionPlanIndicatorID
			{
				get { return _actionPlanIndicatorID; }
				protected set { _actionPlanIndicatorID = value; }
			}

			public DateTime Date
			{
				get { return _date; }
				protected set { _date = value; }
			}

			/// <summary>
			/// Equal only when both key parts match. DateTime comparison uses ticks, so the same
			/// day at midnight and at noon are different keys. null and objects of other types are
			/// unequal.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == this)
				{
					return true;
				}

				if (obj == null)
				{
					return false;
				}

				DomainObjectID cmpTo = obj as DomainObjectID;
				if (cmpTo == null)
				{
					return false;
				}

				if (ActionPlanIndicatorID != cmpTo.ActionPlanIndicatorID)
				{
					return false;
				}
			
				if (Date != cmpTo.Date)
				{
					return false;
				}
			
				return true;
			}

			/// <summary>
			/// XOR of the two part hashes, consistent with Equals: equal keys give equal hashes,
			/// though unequal keys may still collide.
			/// </summary>
			public override int GetHashCode()
			{
				return ActionPlanIndicatorID.GetHashCode()
					^ Date.GetHashCode()
					;
			}

		}
		#endregion

		public Prj_ActionPlanIndicatorsTarget()
		{
		}
		
		public Prj_ActionPlanIndicatorsTarget(DomainObjectID id)
		{
			this.ID = id;
		}

		#region Prj_ActionPlanIndicatorsTarget Constants

		#endregion

		#region Property ActionPlanIndicatorID
		/// <summary>
		/// Read from the key held in the base class's id; there is no setter, so these change only
		/// when a new ID is assigned.
		/// </summary>
		public virtual int ActionPlanIndicatorID
		{
			get { return id.ActionPlanIndicatorID; }
		}
		#endregion
		#region Property Date

		public virtual DateTime Date
		{
			get { return id.Date; }
		}
		#endregion
		#region Property Value

		public virtual double? Value
		{
			get { return _value; }
			set { _value = value; }
		}
		private double? _value;
		#endregion
		#region Property Employee

		private string _employee;
		public struct Constraints
		{
			public const int Employee_MAXLENGTH = 200;
		}

		public virtual string Employee
		{
			get { return _employee; }
			set
			{
				// A value over 200 characters is logged as an ERROR and ignored, and the old value
				// stays; null and values of 200 characters or fewer are stored.
				if (value != null && value.Length > 200)
				{
					String strLog = "Prj_ActionPlanIndicatorsTarget.Employee MAX LEN(" + 200 + ") Excedida: " + value.Length + "; Valor: " + value;
					integradbaccess.util.Log.Write(strLog, integradbaccess.util.Log.ERROR);
					return;
				}
				_employee = value;
			}
		}
		#endregion

		#region Property CreationDate
		private DateTime? _creationDate;
		public virtual DateTime? CreationDate
		{
			get { return _creationDate; }
			set { _creationDate = value; }
		}
		#endregion
		#region Property Remarks

		public virtual string Remarks
		{
			get { return _remarks; }
			set { _remarks = value; }
		}
		private string _remarks;
		#endregion

		#region Property Indicator

		public virtual Prj_ActionPlanIndicator Indicator
		{
			get { return _indicator; }
			set { _indicator = value; }
		}
		private Prj_ActionPlanIndicator _indicator;
		#endregion

		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		public struct Properties
		{
			public const string ID = "ID";
			public const string Date = "Date";
			public const string Value = "Value";
			public const string Employee = "Employee";
			public const string CreationDate = "CreationDate";
			public const string Remarks = "Remarks";
			public const string Indicator = "Indicator";
			/// <summary>
			/// Dotted paths into the composite key for criteria queries, such as ID.Date to filter
			/// on the date part; the top-level Date constant names the read-only property instead.
			/// </summary>
			public struct CompositeID
			{
				public const string ActionPlanIndicatorID = "ID.ActionPlanIndicatorID";
				public const string Date = "ID.Date";
			}
		}
	}
}
