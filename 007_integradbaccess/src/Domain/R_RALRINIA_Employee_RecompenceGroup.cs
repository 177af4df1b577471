using System;
using integradbaccess.Core;
using NHibernate;

using NHibernate.Metadata;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Entidad R_RALRINIA_Employee_RecompenceGroup
	/// </summary>
	[System.Serializable]
	public class R_RALRINIA_Employee_RecompenceGroup : DomainObject<R_RALRINIA_Employee_RecompenceGroup.DomainObjectID>
	{
        #region Constructors
        		/// <summary>
		/// Struct con los posibles privilegios
		/// </summary>
		public struct Constants{
			/// <summary>
			/// Values stored in Permission. Only READ (0) and WRITE (1) are defined, but the int
			/// property does not restrict itself to them.
			/// </summary>
			public struct PRIVILEGE{
					/// <summary>
					/// Solo lectura
					/// </summary>
				public const int READ = 0;
					/// <summary>
					/// Lectura y escritura
					/// </summary>
				public const int WRITE = 1;
			}
		}

		/// <summary>
		/// Property-name strings for building queries. Each must match the member name exactly, or
		/// a query built from it will not resolve.
		/// </summary>
		public struct Properties{
			public const string ID ="ID";
				/// <summary>
				/// Tipo del privilegio, escritura o lectura
				/// </summary>
			public const string Permission ="Permission";
				/// <summary>
				/// Indica si el empleado es el responsable del grupo
				/// </summary>
			public const string IsResponsible ="IsResponsible";

					/// <summary>
					/// Propiedades de "ClavePrimaria"
					/// </summary>
					public struct CompositeID{

						/// <summary>
						/// Dotted paths reach the key parts through the ID component, so a query
						/// filters on one column of the composite key.
						/// </summary>
						public const string GroupID="ID.GroupID";
						public const string EmployeeID="ID.EmployeeID";
				}
		}
		/// <summary>
		/// Constructor por defecto para la entidad R_RALRINIA_Employee_RecompenceGroup
		/// </summary>
		public R_RALRINIA_Employee_RecompenceGroup()
		{
		}
		
		/// <summary>
		/// Constructor público.
		/// </summary>
		/// <param name="id">El ID único para esta instancia.</param>
		public R_RALRINIA_Employee_RecompenceGroup(DomainObjectID id) {
			// The composite key must carry both GroupID and EmployeeID. Equality and hashing
			// depend on nothing else.
			this.ID = id;
		}
        #endregion

#region Implementation of DomainObject

		/// <summary>
		/// Devuelve hash code para un objeto
		/// </summary>
		/// <returns>hash code del objeto</returns>
		public override int GetHashCode()
		{
			// The hash comes from the key alone, so it changes if ID is replaced while the entity
			// sits in a hashed set.
			return ID.GetHashCode();
		}
#endregion
		
		#region Private Calculated Fields
		/// <summary>
		/// An unset row defaults to 0, which reads as READ.
		/// </summary>
		private int _permission;
		/// <summary>
		/// Null means the responsibility flag was never set. It is distinct from false.
		/// </summary>
		private System.Nullable<bool> _isResponsible;
		#endregion

		#region Public Virtual Properties
		/// <summary>
				/// Tipo del privilegio, escritura o lectura
				/// </summary>
		public virtual int Permission {
			get { return _permission; }
			set { _permission = value; }
		}
		/// <summary>
				/// Indica si el empleado es el responsable del grupo
				/// </summary>
		public virtual System.Nullable<bool> IsResponsible {
			get { return _isResponsible; }
			set { _isResponsible = value; }
		}
		#endregion
		
		#region Especific Hashs functions
		#region DomainObjectID functions

		/// <summary>
		/// Composite key for the employee-group link. It needs value equality so that two instances
		/// with the same pair count as the same row.
		/// </summary>
		[Serializable] // a following error shows in Builder if it is not included: "External class does not implement Equals() and GetHashCode(). "
		public class DomainObjectID
		{

			#region Constructors
			/// <summary>
			/// Default constructor for the R_RALRINIA_Employee_RecompenceGroup ID Object.
			/// </summary>
			public DomainObjectID()
			{
			}

			/// <summary>
			/// Initializes a new instance of the R_RALRINIA_Employee_RecompenceGroup ID class with 
			/// prior existing values.
			/// </summary>
			public DomainObjectID(int GroupID, int EmployeeID)
			{
				// The key is fixed here. The setters are protected, so callers cannot change a key
				// once it is built.
				this._groupID = GroupID;
				this._employeeID = EmployeeID;
			}
			#endregion

			#region Fields
			private int _groupID;
			private int _employeeID;
			#endregion
			

			#region Public virtual accessor properties
			public int GroupID {
				get { return _groupID;}
				protected	set { _groupID = value; }
			}

			public int EmployeeID {
				get { return _employeeID;}
				protected	set { _employeeID = value; }
			}
			#endregion

			/// <summary>
			/// Two keys are equal only when both GroupID and EmployeeID match. Any other type, or
			/// null, is never equal.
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

				if (this.GroupID != id.GroupID) return false;
				if (this.EmployeeID != id.EmployeeID) return false;

				return true;
			}

			/// <summary>
			/// XOR of the parts keeps the hash consistent with Equals. For example, (3,5) and (5,3)
			/// both hash to 6, and Equals still tells them apart.
			/// </summary>
			public  override int GetHashCode()
			{
				return GroupID.GetHashCode()
				^ EmployeeID.GetHashCode();
			}
		}
			
		#endregion


		#endregion
	}
}
