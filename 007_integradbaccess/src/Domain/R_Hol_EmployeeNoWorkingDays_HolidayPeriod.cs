using System;
using integradbaccess.Core;
using NHibernate;


namespace integradbaccess.Domain
	{
		/// <summary>
		/// Entidad R_Hol_EmployeeNoWorkingDays_HolidayPeriod
		/// </summary>
	[Serializable] // a following error shows in Builder if it is not included: "External class does not implement Equals() and GetHashCode(). "
	public class R_Hol_EmployeeNoWorkingDays_HolidayPeriod: DomainObject<R_Hol_EmployeeNoWorkingDays_HolidayPeriod.DomainObjectID>
	{

		#region DomainObjectID functions

		/// <summary>
		/// Three-part key of employee, type and period. Value equality on all three makes instances
		/// with the same triple the same row.
		/// </summary>
		[Serializable] // a following error shows in Builder if it is not included: "External class does not implement Equals() and GetHashCode(). "
		public class DomainObjectID
		{

			#region Constructors
			/// <summary>
			/// Default constructor for the R_Hol_EmployeeNoWorkingDays_HolidayPeriodID Object.
			/// </summary>
			public DomainObjectID()
			{
			}

			/// <summary>
			/// Initializes a new instance of the R_Hol_EmployeeNoWorkingDays_HolidayPeriod ID class with 
			/// prior existing values.
			/// </summary>
			public DomainObjectID(int EmpID, int TypeID, int PeriodID)
			{
				// Parts are set only here or through the protected setters, so a key is not meant
				// to change after creation.
				this._empID = EmpID;
				this._typeID = TypeID;
				this._periodID = PeriodID;
			}
			#endregion

			#region Fields
			private int _empID;
			private int _typeID;
			private int _periodID;
			#endregion
			

			#region Public virtual accessor properties
			public int EmpID {
				get { return _empID;}
				protected	set { _empID = value; }
			}

			public int TypeID {
				get { return _typeID;}
				protected	set { _typeID = value; }
			}

			public int PeriodID {
				get { return _periodID;}
				protected	set { _periodID = value; }
			}
			#endregion

			/// <summary>
			/// Equal only when EmpID, TypeID and PeriodID all match. Null or another type is never
			/// equal.
			/// </summary>
			public  override bool Equals(object obj)
			{
				if(obj == this)
					return true;
				if(obj == null)
					return false;

				var id = obj as DomainObjectID;
				if(id == null)
					return false;

				if (this.EmpID != id.EmpID) return false;
				if (this.TypeID != id.TypeID) return false;
				if (this.PeriodID != id.PeriodID) return false;

				return true;
			}

			/// <summary>
			/// XOR over the three parts keeps the hash consistent with Equals. For example, (1,2,3)
			/// hashes to 0, as does (2,1,3).
			/// </summary>
			public  override int GetHashCode()
			{
				return EmpID.GetHashCode()
				^ TypeID.GetHashCode()
				^ PeriodID.GetHashCode();
			}

		}

		#endregion

		#region Constructors
		/// <summary>
		/// Constructor por defecto para la entidad R_Hol_EmployeeNoWorkingDays_HolidayPeriod
		/// </summary>
		public R_Hol_EmployeeNoWorkingDays_HolidayPeriod()
		{
		}
		
		/// <summary>
		/// Constructor público.
		/// </summary>
		/// <param name="id">El ID único para esta instancia.</param>
		public R_Hol_EmployeeNoWorkingDays_HolidayPeriod(DomainObjectID id) {
				// All three read-only ID properties below read from this key.
				this.ID = id;
		}

		#endregion
		
		#region Public Calculated Properties

		/// <summary>
		/// Propiedad EmpID
		/// </summary>
		public virtual int EmpID{
			// A shortcut into the composite key. It has no setter; to change it, assign a new key.
			get{return id.EmpID;}
		}

		/// <summary>
		/// Propiedad TypeID
		/// </summary>
		public virtual int TypeID{
			get{return id.TypeID;}
		}

		/// <summary>
		/// Propiedad PeriodID
		/// </summary>
		public virtual int PeriodID{
			get{return id.PeriodID;}
		}
	#endregion

			#region Properties Properties
			/// <summary>
			/// Struct de propiedades de la entidad R_Hol_EmployeeNoWorkingDays_HolidayPeriod
			/// </summary>
		public struct Properties
		{
				/// <summary>
				/// Propiedad ID
				/// </summary>
			public const string ID = "ID";
				/// <summary>
				/// Propiedad NumDays
				/// </summary>
			public const string NumDays = "NumDays";
				/// <summary>
				/// Propiedad Type
				/// </summary>
			public const string Type = "Type";
				/// <summary>
				/// Propiedad Employee
				/// </summary>
			public const string Employee = "Employee";
				/// <summary>
				/// Propiedad HolidayPeriod
				/// </summary>
			public const string HolidayPeriod = "HolidayPeriod";

					/// <summary>
					/// Propiedades de "ClavePrimaria"
					/// </summary>
					public struct CompositeID{

						/// <summary>
						/// Dotted paths filter on a single part of the composite key within
						/// queries.
						/// </summary>
						public const string EmpID="ID.EmpID";
						public const string TypeID="ID.TypeID";
						public const string PeriodID="ID.PeriodID";
				}
		}
		#endregion

			
		#region Implementation of DomainObject

		/// <summary>
		/// Devuelve hash code para un objeto
		/// </summary>
		/// <returns>hash code del objeto</returns>
		public override int GetHashCode()
		{
			// The hash comes from the composite key, so it matches DomainObjectID.GetHashCode for
			// the same triple.
			return ID.GetHashCode();
		}
		#endregion
		
		#region Private Calculated Fields
		/// <summary>
		/// The count can be fractional, and null means no count was recorded.
		/// </summary>
		private System.Nullable<double> _numDays;
		/// <summary>
		/// The object references duplicate the key parts. The two should point at the same
		/// employee, type and period.
		/// </summary>
		private Gen_AdministrationItem _type;
		private Orh_Emp_Employee _employee;
		private Orh_Hol_HolidaysPeriod _holidayPeriod;
		#endregion

		#region Public Virtual Properties
		/// <summary>
			/// Propiedad NumDays nullable
			/// </summary>
		public virtual System.Nullable<double> NumDays {
			get { return _numDays; }
			set { _numDays = value; }
		}
		/// <summary>
			/// Propiedad Type not nullable
			/// </summary>
		public virtual Gen_AdministrationItem Type {
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
			/// Propiedad Employee not nullable
			/// </summary>
		public virtual Orh_Emp_Employee Employee {
			get { return _employee; }
			set { _employee = value; }
		}
		/// <summary>
			/// Propiedad HolidayPeriod not nullable
			/// </summary>
		public virtual Orh_Hol_HolidaysPeriod HolidayPeriod {
			get { return _holidayPeriod; }
			set { _holidayPeriod = value; }
		}
		#endregion
		
	}
}
