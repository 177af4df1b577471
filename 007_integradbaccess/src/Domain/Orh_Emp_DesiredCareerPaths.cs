using System;
using integradbaccess.Core;
using NHibernate;

using NHibernate.Metadata;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Entidad Orh_Emp_DesiredCareerPaths
	/// </summary>
	[System.Serializable]
	public class Orh_Emp_DesiredCareerPaths : DomainObject<int>
	{
		#region Constructors
		/// <summary>
		/// Constructor por defecto para la entidad Orh_Emp_DesiredCareerPaths
		/// </summary>
		public Orh_Emp_DesiredCareerPaths()
		{
		}
		
		/// <summary>
		/// Constructor público.
		/// </summary>
		/// <param name="id">El ID único para esta instancia.</param>
		public Orh_Emp_DesiredCareerPaths(int id) {
			// The id is the single integer primary key of the career path entry.
			this.ID = id;
		}

		#endregion
		
		#region Properties Properties

		/// <summary>
		/// This key uses "Id", where the other entities here use "ID". Queries must use the exact
		/// string given.
		/// </summary>
		public struct Properties
		{
				/// <summary>
				/// Propiedad Id
				/// </summary>
			public const string Id = "Id";
				/// <summary>
				/// Propiedad DesiredOrder
				/// </summary>
			public const string DesiredOrder = "DesiredOrder";
				/// <summary>
				/// Propiedad Remarks
				/// </summary>
			public const string Remarks = "Remarks";
				/// <summary>
				/// Propiedad Employee
				/// </summary>
			public const string Employee = "Employee";
				/// <summary>
				/// Propiedad LastUpdate
				/// </summary>
			public const string LastUpdate = "LastUpdate";
		}
		#endregion
			
		#region Implementation of DomainObject

		/// <summary>
		/// Devuelve hash code para un objeto
		/// </summary>
		/// <returns>hash code del objeto</returns>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion
		
		#region Private Calculated Fields
		/// <summary>
		/// The int defaults to 0 when unset. Nothing here enforces uniqueness per employee.
		/// </summary>
		private int _desiredOrder;
		private string _remarks;
		private Orh_Emp_Employee _employee;
		private System.Nullable<System.DateTime> _lastUpdate;
		#endregion

		#region Public Virtual Properties
		/// <summary>
			/// Propiedad DesiredOrder not nullable
			/// </summary>
		public virtual int DesiredOrder {
			get { return _desiredOrder; }
			set { _desiredOrder = value; }
		}
		/// <summary>
			/// Propiedad Remarks nullable
			/// </summary>
		public virtual string Remarks {
			// Not length-checked.
			get { return _remarks; }
			set { _remarks = value; }
		}
		/// <summary>
			/// Propiedad Employee not nullable
			/// </summary>
		public virtual Orh_Emp_Employee Employee {
			get { return _employee; }
			set { _employee = value; }
		}
		/// <summary>
			/// Propiedad LastUpdate nullable
			/// </summary>
		public virtual System.Nullable<System.DateTime> LastUpdate {
			get { return _lastUpdate; }
			// Null means no update time was recorded.
			set { _lastUpdate = value; }
		}
		#endregion
	}
}
