using System;

using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Links an employee to a competence, keyed by the pair of employee ID and competence ID.
    /// </summary>
    [Serializable]	
	public class R_Employee_Competence : DomainObject<R_Employee_Competence.DomainObjectID>
    {
		#region Properties

		private string _level;
		private string _hiddenLevel;
		private string _remarks;
		private Nullable<DateTime> _lastUpdate;
		private Nullable<DateTime> _lastNotification;

		/// <summary>
		/// Obtiene el valor de ID.EmpId
		/// </summary>
		public virtual int EmpId
		{
			get { return id.EmpId; }
		}

		/// <summary>
		/// Obtiene el valor de ID.CompId
		/// </summary>
		public virtual int CompId
		{
			get { return id.CompId; }
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Level
		/// (Máximo 256 caracteres)
		/// </summary>
		public virtual string Level
		{
			get { return this._level; }
			// A value longer than 256 characters is logged and discarded, and the previous value
			// is kept without any exception. Null is accepted.
			set
			{
				if (value != null && value.Length > 256)
				{
					string error = "R_Employee_Competence.Level MAX LEN(" + 256 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._level = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad HiddenLevel
		/// (Máximo 256 caracteres)
		/// </summary>
		public virtual string HiddenLevel
		{
			get { return this._hiddenLevel; }
			set
			{
				// Same rule as Level: more than 256 characters is logged and ignored.
				if (value != null && value.Length > 256)
				{
					string error = "R_Employee_Competence.HiddenLevel MAX LEN(" + 256 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._hiddenLevel = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Remarks
		/// (Máximo 500 caracteres)
		/// </summary>
		public virtual string Remarks
		{
			get { return this._remarks; }
			set
			{
				// More than 500 characters is logged and ignored, and the stored value stays
				// unchanged.
				if (value != null && value.Length > 500)
				{
					string error = "R_Employee_Competence.Remarks MAX LEN(" + 500 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._remarks = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad LastUpdate
		/// (Nulable)
		/// </summary>
		public virtual Nullable<DateTime> LastUpdate
		{
			get { return this._lastUpdate; }
			set
			{
				this._lastUpdate = value;
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad LastNotification
		/// (Nulable)
		/// </summary>
		public virtual Nullable<DateTime> LastNotification
		{
			get { return this._lastNotification; }
			set
			{
				this._lastNotification = value;
			}
		}
		

		#region Foreign Object Properties

		/// <summary>
		/// Related objects sit alongside the composite ID. Nothing in this class keeps them in step
		/// with EmpId and CompId.
		/// </summary>
		private Orh_Com_Competence _competence;
		private Orh_Emp_Employee _employee;

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Competence
		/// (Objeto relacionado)
		/// </summary>
		public virtual Orh_Com_Competence Competence
		{
			get { return _competence; }
			set { _competence = value; }
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Employee
		/// (Objeto relacionado)
		/// </summary>
		public virtual Orh_Emp_Employee Employee
		{
			get { return _employee; }
			set { _employee = value; }
		}
		#endregion

		#endregion

		#region Constructors

		public R_Employee_Competence()
		{ }

		/// <summary>
		/// Sets the composite ID through the base class. EmpId and CompId read from that ID, so
		/// they must not be used before an ID is set.
		/// </summary>
		public R_Employee_Competence(R_Employee_Competence.DomainObjectID id)
		{
			base.ID = id;
		}

		#endregion

		/// <summary>
		/// Hashes by the ID object, so two entities with equal composite IDs hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}

		#region ID class
		/// <summary>
		/// Composite key class. Equals and GetHashCode compare both parts, which NHibernate needs
		/// in order to match composite identifiers.
		/// </summary>
		[Serializable]
		public class DomainObjectID
		{
			private int _empId;
			private int _compId;

			public DomainObjectID()
			{ }

			public DomainObjectID(
				int EmpId,
				int CompId
				)
			{
				this._empId = EmpId;
				this._compId = CompId;
			}

			public int EmpId
			{
				get { return _empId; }
				protected set { _empId = value; }
			}

			public int CompId
			{
				get { return _compId; }
				protected set { _compId = value; }
			}

			/// <summary>
			/// Equal only when both EmpId and CompId match. Null or any other type compares as not
			/// equal.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == this)
					return true;
				if (obj == null)
					return false;
				R_Employee_Competence.DomainObjectID castObj = obj as R_Employee_Competence.DomainObjectID;
				if (castObj == null)
					return false;

				if (this.EmpId != castObj.EmpId) return false;
				if (this.CompId != castObj.CompId) return false;

				return true;
			}

			public override int GetHashCode()
			{
				// XOR of the two parts, e.g. EmpId 5 and CompId 3 give 6. Swapped pairs such as
				// (3,5) hash the same but are still unequal through Equals.
				return this.EmpId.GetHashCode() ^ this.CompId.GetHashCode();
			}
		}
		#endregion

		/// <summary>
		/// Restricciones de las propiedades del tipo donde podemos obtener por teclado 
		/// los valores correspondientes.
		/// </summary>
		public struct Constraints
		{
			/// <summary>
			/// R_Employee_Competence.Level MAX LEN
			/// </summary>
			public const int Level_MAXLENGTH = 256;

			/// <summary>
			/// R_Employee_Competence.HiddenLevel MAX LEN
			/// </summary>
			public const int HiddenLevel_MAXLENGTH = 256;

			/// <summary>
			/// R_Employee_Competence.Remarks MAX LEN
			/// </summary>
			public const int Remarks_MAXLENGTH = 500;

		}


		/// <summary>
		/// Tipos de las propiedades
		/// </summary>
		public struct Properties
		{
			/// <summary>
			/// Describe la propiedad ID de esta clase
			/// </summary>
			public const string ID = "ID";

			/// <summary>
			/// Describe la propiedad Level de esta clase
			/// </summary>
			public const string Level = "Level";

			/// <summary>
			/// Describe la propiedad HiddenLevel de esta clase
			/// </summary>
			public const string HiddenLevel = "HiddenLevel";

			/// <summary>
			/// Describe la propiedad Remarks de esta clase
			/// </summary>
			public const string Remarks = "Remarks";

			/// <summary>
			/// Describe la propiedad LastUpdate de esta clase
			/// </summary>
			public const string LastUpdate = "LastUpdate";

			/// <summary>
			/// Describe la propiedad LastNotification de esta clase
			/// </summary>
			public const string LastNotification = "LastNotification";


			/// <summary>
			/// Describe la propiedad Competence de esta clase
			/// </summary>
			public const string Competence = "Competence";

			/// <summary>
			/// Describe la propiedad Employee de esta clase
			/// </summary>
			public const string Employee = "Employee";

			/// <summary>
			/// Describe las propiedades del tipo compuesto ID.
			/// </summary>
			public struct CompositeID
			{
				/// <summary>
				/// Describe la propiedad ID.EmpId
				/// </summary>
				public const string EmpId = "ID.EmpId";
				/// <summary>
				/// Describe la propiedad ID.CompId
				/// </summary>
				public const string CompId = "ID.CompId";
			}
		}
    }
}
