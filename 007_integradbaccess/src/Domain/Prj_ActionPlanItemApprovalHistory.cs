/*
 * Records one approval-history entry for an action plan item, keyed by a composite DomainObjectID
 * made of the item, a date and a one-character type. The read-only ActionPlanItemID, Date and Type
 * properties read through the base class's id member into that key, so the key must be assigned
 * before they are used. Remarks, Employee and Result are the stored data, with only Employee
 * length-checked. The char codes for Type and Result are listed in Properties.TYPE and
 * Properties.RESULT.
 */
using System;

namespace integradbaccess.Domain {
	[Serializable]
	public class Prj_ActionPlanItemApprovalHistory : integradbaccess.Core.DomainObject<Prj_ActionPlanItemApprovalHistory.DomainObjectID>{
		private string _remarks;
		private string _employee;
		/// <summary>
		/// A char defaults to '\0', so Result reads as that until a code from Properties.RESULT is
		/// assigned.
		/// </summary>
		private char _result;

		public Prj_ActionPlanItemApprovalHistory() {
		}

		public Prj_ActionPlanItemApprovalHistory(Prj_ActionPlanItemApprovalHistory.DomainObjectID id) {
			base.ID = id;
		}

		public virtual int ActionPlanItemID {
			// Reaches two levels into the key, so it throws NullReferenceException if no key is
			// set or the key's ActionPlanItem is null.
			get { return id.ActionPlanItem.ID; }
		}

		public virtual DateTime Date {
			get { return id.Date; }
		}

		public virtual char Type {
			get { return id.Type; }
		}

		public virtual string Remarks {
			get { return _remarks; }
			set { _remarks = value; }
		}

		public virtual string Employee {
			get { return _employee; }
			set {
			
				// Null is stored; a non-null name over 150 characters is logged and ignored,
				// keeping the previous Employee.
				if(value != null && value.Length > Constraints.Employee_MAXLENGTH) {
					string errorMessage = "Prj_ActionPlanItemApprovalHistory.Employee MAX LEN(" + Constraints.Employee_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					integradbaccess.util.Log.Write(errorMessage, integradbaccess.util.Log.ERROR);
					return;
				}
				_employee = value;
			}
		}

		public virtual char Result {
			get { return _result; }
			set { _result = value; }
		}

		public override int GetHashCode() {
			return ((Object)ID).GetHashCode();
		}

		[Serializable]
		public class DomainObjectID {
			private Prj_ActionPlanItem _actionPlanItem;
			private DateTime _date;
			private char _type;

			public DomainObjectID() {
			}

			public DomainObjectID(Prj_ActionPlanItem actionPlanItem, DateTime Date, char Type) {
				_actionPlanItem = actionPlanItem;
				_date = Date;
				_type = Type;
			}

			public Prj_ActionPlanItem ActionPlanItem {
				get { return _actionPlanItem; }
				set { _actionPlanItem = value; }
			}

			public DateTime Date {
				get { return _date; }
				set { _date = value; }
			}

			public char Type {
				get { return _type; }
				set { _type = value; }
			}

			/// <summary>
			/// Two keys are equal only when item, date and type all match, and the checks stop at
			/// the first difference; DateTime equality compares ticks, so dates that differ by any
			/// fraction of a second make different keys.
			/// </summary>
			public override bool Equals(object obj) {
				if(obj == this) {
					return true;
				}
			
				if(obj == null) {
					return false;
				}
				DomainObjectID id = obj as DomainObjectID;
				if(id == null) {
					return false;
				}

				if(ActionPlanItem != id.ActionPlanItem) {
					return false;
				}
				if(Date != id.Date) {
					return false;
				}
				if(Type != id.Type) {
					return false;
				}
				return true;
			}

			public override int GetHashCode() {
				// Combines the three member hashes with XOR; a null ActionPlanItem throws
				// NullReferenceException here, so only fully built keys can be hashed.
				return ActionPlanItem.GetHashCode() ^ Date.GetHashCode() ^ Type.GetHashCode();
			}
		}
		/// <summary>
		/// Restricciones de Longitud de Tablas
		/// </summary>
		public struct Constraints {
			/// <summary>
			/// Constraint de Tabla Prj_ActionPlanItemApprovalHistory: Nombre y Apellidos de la persona responsable de la acción de la historia
			/// </summary>
			public const int Employee_MAXLENGTH = 150;
		}

		public struct Properties {
			public const string ID = "ID";
			public const string ActionPlanItemID = "ActionPlanItemID";
			public const string Date = "Date";
			public const string Type = "Type";
			public const string Remarks = "Remarks";
			public const string Employee = "Employee";
			public const string Result = "Result";
			/// <summary>
			/// Dotted paths from the entity through ID to each key member, e.g. CompositeID.Date is
			/// "ID.Date".
			/// </summary>
			public struct CompositeID {
				public const string ActionPlanItem = "ID.ActionPlanItem";
				public const string Date = "ID.Date";
				public const string Type = "ID.Type";
			}

			public struct RESULT {
				public const char RETURN = 'R';
				public const char CANCELED = 'C';
				public const char APPROVING = 'A';
				public const char REJECTED = 'X';
				public const char CLOSINGREVISION = 'V';
				public const char PLANNING = 'P';
				public const char PLANNINGREVISION = 'R';
				public const char APPROVINGDEAN = 'N';
				public const char EXECUTION = 'E';
				public const char CLOSING = 'C';
				public const char HISTORIC = 'H';
			}

			public struct TYPE {
				public const char APPROVING = 'A';
				public const char REVISION = 'R';
				public const char REVISION_CIERRE = 'V';
				public const char CLOSINGREVISION = 'V';
				public const char PLANNING = 'P';
				public const char PLANNINGREVISION = 'R';
				public const char APPROVINGDEAN = 'N';
				public const char EXECUTION = 'E';
				public const char CLOSING = 'C';
			}
		}

	} // End of Domain
}
