using System;
using integradbaccess.Core;
using integradbaccess.util;


namespace integradbaccess.Domain {
	/// <summary>
	/// Implementación de R_Employee_InternalHistory
	/// </summary>
	[Serializable]
	public class R_Employee_InternalHistory : DomainObject<int> 
	{
		#region Constructors
		public R_Employee_InternalHistory() {}
		public R_Employee_InternalHistory(int id) { base.ID = id; }
		#endregion
		
		
		#region Properties
                
		private System.DateTime _date;

		/// <summary>
		/// Get/Set para el campo Date
		/// </summary>
		public virtual System.DateTime Date 
		{
			get{ return _date; }
			set{
				_date = value;
			}
		}
                
		private string _value;

		/// <summary>
		/// Get/Set para el campo Value
		/// LEN(250)
		/// </summary>
		public virtual string Value 
		{
			get{ return _value; }
			set{
				/* Not Null validator */
				if( value == null )
				{
					string s1 = "R_Employee_InternalHistory.Value Asignación de NULL a campo no anulable";
					Log.Write(s1, Log.ERROR);
					return;	
				}
				/* String Length validator */
				if (value.Length > Constraints.Value_MAXLENGTH) 
				{
					// The log message includes the full rejected text, so very long or sensitive
					// values end up in the log.
					string s = "R_Employee_InternalHistory.Value MAX LEN(" + Constraints.Value_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(s, Log.ERROR);
					return;	
				}
				_value = value;
			}
		}

		public struct Constraints
		{
			public const int Value_MAXLENGTH = 250;
		}		
		/// <summary>
		/// Remarks has no length or null check, so any limit is left to the database.
		/// </summary>
		private string _remarks;

		/// <summary>
		/// Get/Set para el campo Remarks
		/// </summary>
		public virtual string Remarks 
		{
			get{ return _remarks; }
			set{
				_remarks = value;
			}
		}
                
		private System.Nullable<System.DateTime> _beginDate;

		/// <summary>
		/// Get/Set para el campo BeginDate
		/// </summary>
		public virtual System.Nullable<System.DateTime> BeginDate 
		{
			get{ return _beginDate; }
			set{
				_beginDate = value;
			}
		}
                
		/// <summary>
		/// Nullable so the history can record that the origin is unknown as well as true or false.
		/// </summary>
		private System.Nullable<bool> _isFromIntegra;

		/// <summary>
		/// Get/Set para el campo IsFromIntegra
		/// </summary>
		public virtual System.Nullable<bool> IsFromIntegra 
		{
			get{ return _isFromIntegra; }
			set{
				_isFromIntegra = value;
			}
		}

		private Gen_AdministrationItem _admItem;
		/// <summary>
		/// Get/Set para la relación con Gen_AdministrationItem
		/// </summary>
		public virtual Gen_AdministrationItem AdmItem
		{
			get{ return _admItem; }
			set{
				_admItem = value;
				}
		}

		/// <summary>
		/// Type here is a relation to a parameter type, not a code held in this row.
		/// </summary>
		private Gen_AdministrationParameterType _type;
		/// <summary>
		/// Get/Set para la relación con Gen_AdministrationParameterType
		/// </summary>
		public virtual Gen_AdministrationParameterType Type
		{
			get{ return _type; }
			set{
				_type = value;
				}
		}

		private Orh_Emp_Employee _employee;
		/// <summary>
		/// Get/Set para la relación con Orh_Emp_Employee
		/// </summary>
		public virtual Orh_Emp_Employee Employee
		{
			get{ return _employee; }
			set{
				_employee = value;
				}
		}

		#endregion

		#region GetHashCode
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion

		#region Properties struct
		public struct Properties {
			public const string ID = "ID";
			public const string Date = "Date";
			public const string Value = "Value";
			public const string Remarks = "Remarks";
			public const string BeginDate = "BeginDate";
			public const string IsFromIntegra = "IsFromIntegra";
			public const string AdmItem = "AdmItem";
			public const string Type = "Type";
			public const string Employee = "Employee";
		}
		#endregion
	}
}
