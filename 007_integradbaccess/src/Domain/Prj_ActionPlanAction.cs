/*
 * Maps one action of an action plan as an NHibernate entity with an int identifier, linked to its
 * plan item and to a responsible employee. State holds a single-character code from
 * Constants.STATE, and Constants.ORDERTYPE numbers the two sort modes. Constraints lists maximum
 * lengths for the text fields, and of these only LastUpdateEmployee is checked by its setter.
 * Properties gives the property names as strings for criteria queries.
 */
using System;

namespace integradbaccess.Domain
{
	[Serializable]
	public class Prj_ActionPlanAction : integradbaccess.Core.DomainObject<int>
	{
		public Prj_ActionPlanAction()
		{
		}

		public Prj_ActionPlanAction(int id)
		{
			this.ID = id;
		}
		#region Prj_PlanAccion Constants

        public struct Constants
        {
            /// <summary>
            /// Integer sort modes: 1 orders by project and 2 by deadline.
            /// </summary>
            public struct ORDERTYPE
            {
                public const int BYPROJECT = 1;
                public const int BYDEADLINE = 2;
            }
             
            /// <summary>
            /// Characters meant for State; several letters differ from their English names, for
            /// example 'C' is ACCOMPLISHED, 'M' is PARTIALLYACCOMPLISHED and 'O' is WAITING, so
            /// compare against these constants rather than literals.
            /// </summary>
            public struct STATE
            {
                public const char EXECUTION = 'E';
                public const char ACCOMPLISHED = 'C';
                public const char NOTACCOMPLISHED = 'N';
                public const char PARTIALLYACCOMPLISHED = 'M';
                public const char CANCELLED = 'X';
                public const char POSTPONED = 'P';
                public const char WAITING = 'O';
            }

        }

		#endregion

		#region Property Agreement
		/// <summary>
		/// Maximum lengths in characters; the setters for Agreement, Remarks and FullfilmentRemarks
		/// do not apply theirs.
		/// </summary>
		public struct Constraints
		{
			public const int Agreement_MAXLENGTH = 300;
			public const int Remarks_MAXLENGTH = 1000;
			public const int FullfilmentRemarks_MAXLENGTH = 300;
			public const int LastUpdateEmployee_MAXLENGTH = 100;
		}

		public virtual string Agreement
		{
			get { return _agreement; }
			set { _agreement = value; }
		}
		private string _agreement;
		#endregion
		#region Property Deadline

		public virtual DateTime? Deadline
		{
			get { return _deadline; }
			set { _deadline = value; }
		}
		private DateTime? _deadline;
		#endregion
		#region Property Hours

		public virtual double? Hours
		{
			get { return _hours; }
			set { _hours = value; }
		}
		private double? _hours;
		#endregion
		#region Property Remarks

		public virtual string Remarks
		{
			get { return _remarks; }
			set { _remarks = value; }
		}
		private string _remarks;
		#endregion
		#region Property State

		/// <summary>
		/// Nullable char where null means no state set; the setter accepts any character, so only
		/// callers keep it to the Constants.STATE codes.
		/// </summary>
		public virtual char? State
		{
			get { return _state; }
			set { _state = value; }
		}
		private char? _state;
		#endregion
		#region Property FullfilmentRemarks

		public virtual string FullfilmentRemarks
		{
			get { return _fullfilmentRemarks; }
			set { _fullfilmentRemarks = value; }
		}
		private string _fullfilmentRemarks;
		#endregion
		#region Property CreationDate

		public virtual DateTime? CreationDate
		{
			get { return _creationDate; }
			set { _creationDate = value; }
		}
		private DateTime? _creationDate;
		#endregion

		#region Property LastUpdateEmployee

		public virtual string LastUpdateEmployee
		{
			get { return _lastUpdateEmployee; }
			set
			{
				// A value over 100 characters is logged as an ERROR and dropped, and the previous
				// value stays; for example, a 120-character name leaves the old one stored. null
				// and values of 100 characters or fewer are stored. The literal 100 matches
				// LastUpdateEmployee_MAXLENGTH, so both must change together.
				if (value != null && value.Length > 100)
				{
					String strLog = "Prj_ActionPlanAction.LastUpdateEmployee MAX LEN(" + 100 + ") Excedida: " + value.Length + "; Valor: " + value;
					integradbaccess.util.Log.Write(strLog, integradbaccess.util.Log.ERROR);
					return;
				}
				_lastUpdateEmployee = value;
			}
		}
		private string _lastUpdateEmployee;
		#endregion

		#region Property LastUpdateDate

		public virtual DateTime? LastUpdateDate
		{
			get { return _lastUpdateDate; }
			set { _lastUpdateDate = value; }
		}
		private DateTime? _lastUpdateDate;
		#endregion
		#region Property Responsible

		/// <summary>
		/// Associations to other entities; being virtual lets NHibernate put lazy-loading proxies
		/// in their place.
		/// </summary>
		public virtual Orh_Emp_Employee Responsible
		{
			get { return _responsible; }
			set { _responsible = value; }
		}
		private Orh_Emp_Employee _responsible;
		#endregion
		#region Property Item

		public virtual Prj_ActionPlanItem Item
		{
			get { return _item; }
			set { _item = value; }
		}
		private Prj_ActionPlanItem _item;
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
		/// Names as used in criteria queries, in the way ListByEmployee uses another entity's
		/// Properties; a renamed property needs its constant updated.
		/// </summary>
		public struct Properties
		{
			public const string ID = "ID";
			public const string Agreement = "Agreement";
			public const string Deadline = "Deadline";
			public const string Hours = "Hours";
			public const string Remarks = "Remarks";
			public const string State = "State";
			public const string FullfilmentRemarks = "FullfilmentRemarks";
			public const string CreationDate = "CreationDate";
			public const string LastUpdateEmployee = "LastUpdateEmployee";
			public const string LastUpdateDate = "LastUpdateDate";
			public const string Responsible = "Responsible";
			public const string Item = "Item";
		}
	}
}
