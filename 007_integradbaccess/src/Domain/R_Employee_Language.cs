/*
 * Maps one language known by an employee, keyed by a composite identifier of a consolidation flag,
 * employee ID and language ID. DomainObjectID holds the three parts and defines equality and
 * hashing over all of them, so the same employee and language with different flag values are two
 * separate records. The entity exposes the parts as read-only properties. It also holds a
 * qualification capped at 50 characters, a nullable deletion flag, an update time, and
 * associations to the employee, the language and three Gen_AdministrationItem levels for reading,
 * writing and speaking.
 */
using System;

namespace integradbaccess.Domain
{
	[Serializable]
	public class R_Employee_Language : integradbaccess.Core.DomainObject<R_Employee_Language.DomainObjectID>
	{
		#region Domain Object CompositeID
		/// <summary>
		/// Setters are protected, so the parts are set through the three-argument constructor; the
		/// parameterless one leaves false, 0 and 0.
		/// </summary>
		[Serializable]
		public class DomainObjectID
		{
			private bool _isNotConsolidated;
			private int _empID;
			private int _languageID;

			public DomainObjectID()
			{
			}

			public DomainObjectID(
				bool IsNotConsolidated,
				int EmpID,
				int LanguageID)
			{
				this._isNotConsolidated = IsNotConsolidated;
				this._empID = EmpID;
				this._languageID = LanguageID;
			}

			public bool IsNotConsolidated
			{
				get { return _isNotConsolidated; }
				protected set { _isNotConsolidated = value; }
			}

			public int EmpID
			{
				get { return _empID; }
				protected set { _empID = value; }
			}

			public int LanguageID
			{
				get { return _languageID; }
				protected set { _languageID = value; }
			}

			/// <summary>
			/// Compares the flag first, then EmpID, then LanguageID, and returns false at the first
			/// difference; null or any other type is never equal.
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

				if (IsNotConsolidated != cmpTo.IsNotConsolidated)
				{
					return false;
				}
			
				if (EmpID != cmpTo.EmpID)
				{
					return false;
				}
			
				if (LanguageID != cmpTo.LanguageID)
				{
					return false;
				}
			
				return true;
			}

			/// <summary>
			/// XOR of the part hashes. bool hashes to 1 or 0 and int to itself, so flag true, EmpID
			/// 12 and LanguageID 3 give 1^12^3 = 14. EmpID 3 with LanguageID 12 hashes the same,
			/// and Equals then tells the two apart.
			/// </summary>
			public override int GetHashCode()
			{
				return IsNotConsolidated.GetHashCode()
					^ EmpID.GetHashCode()
					^ LanguageID.GetHashCode()
					;
			}

		}
		#endregion

		public R_Employee_Language()
		{
		}
		
		public R_Employee_Language(DomainObjectID id)
		{
			this.ID = id;
		}

		#region Property IsNotConsolidated
		/// <summary>
		/// Views of the key parts with no setter, so they change only when the whole ID is
		/// replaced.
		/// </summary>
		public virtual bool IsNotConsolidated
		{
			get { return id.IsNotConsolidated; }
		}
		#endregion
		#region Property EmpID

		public virtual int EmpID
		{
			get { return id.EmpID; }
		}
		#endregion
		#region Property LanguageID

		public virtual int LanguageID
		{
			get { return id.LanguageID; }
		}
		#endregion
		#region Property Qualification

		private string _qualification;
		public struct Constraints
		{
			public const int Qualification_MAXLENGTH = 50;
		}

		public virtual string Qualification
		{
			get { return _qualification; }
			set
			{
				// A value over 50 characters is logged as an ERROR and dropped, and the previous
				// qualification stays; null and shorter values are stored.
				if (value != null && value.Length > 50)
				{
					String strLog = "R_Employee_Language.Qualification MAX LEN(" + 50 + ") Excedida: " + value.Length + "; Valor: " + value;
					integradbaccess.util.Log.Write(strLog, integradbaccess.util.Log.ERROR);
					return;
				}
				_qualification = value;
			}
		}
		#endregion

		#region Property IsDeleted
		/// <summary>
		/// Nullable, so null means the flag was never set, which is distinct from false.
		/// </summary>
		private bool? _isDeleted;
		public virtual bool? IsDeleted
		{
			get { return _isDeleted; }
			set { _isDeleted = value; }
		}
		#endregion
		#region Property LastUpdate
		private DateTime? _lastUpdate;
		public virtual DateTime? LastUpdate
		{
			get { return _lastUpdate; }
			set { _lastUpdate = value; }
		}
		#endregion

		#region Property Employee
		private Orh_Emp_Employee _employee;
		public virtual Orh_Emp_Employee Employee
		{
			get { return _employee; }
			set { _employee = value; }
		}
		#endregion
		#region Property Language

		public virtual integradbaccess.Domain.Orh_Emp_Language Language
		{
			get { return _language; }
			set { _language = value; }
		}
		private integradbaccess.Domain.Orh_Emp_Language _language;
		#endregion
		#region Property Read

		/// <summary>
		/// Read, Write and Speak each reference an administration item, one for each skill.
		/// </summary>
		public virtual integradbaccess.Domain.Gen_AdministrationItem Read
		{
			get { return _read; }
			set { _read = value; }
		}
		private integradbaccess.Domain.Gen_AdministrationItem _read;
		#endregion
		#region Property Write

		public virtual integradbaccess.Domain.Gen_AdministrationItem Write
		{
			get { return _write; }
			set { _write = value; }
		}
		private integradbaccess.Domain.Gen_AdministrationItem _write;
		#endregion
		#region Property Speak

		public virtual integradbaccess.Domain.Gen_AdministrationItem Speak
		{
			get { return _speak; }
			set { _speak = value; }
		}
		private integradbaccess.Domain.Gen_AdministrationItem _speak;
		#endregion

		/// <summary>
		/// Delegates to DomainObjectID.GetHashCode, so the hash follows all three key parts.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		/// <summary>
		/// Property names for criteria queries; CompositeID gives dotted paths into the key, such
		/// as ID.EmpID.
		/// </summary>
		public struct Properties
		{
			public const string Read = "Read";
			public const string Write = "Write";
			public const string Speak = "Speak";
			public const string Qualification = "Qualification";
			public const string IsDeleted = "IsDeleted";
			public const string LastUpdate = "LastUpdate";
			public const string Employee = "Employee";
			public const string Language = "Language";
			public struct CompositeID
			{
				public const string IsNotConsolidated = "ID.IsNotConsolidated";
				public const string EmpID = "ID.EmpID";
				public const string LanguageID = "ID.LanguageID";
			}
		}
	}
}
