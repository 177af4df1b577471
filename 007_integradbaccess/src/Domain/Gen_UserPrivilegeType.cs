/*
 * Represents a privilege type keyed by a string ID with one Description field, plus its length
 * limits and property name strings.
 */
using System;

namespace integradbaccess.Domain {
	[Serializable]
	public class Gen_UserPrivilegeType : integradbaccess.Core.DomainObject<string>{
		private string _description;

		public Gen_UserPrivilegeType() {
		}

		public Gen_UserPrivilegeType(string id) {
			base.ID = id;
		}

		public virtual string Description {
			get { return _description; }
			set {
			
				// Unlike the Gen_MailConstant setters, null is accepted and stored; only a
				// non-null value over 500 characters is logged and dropped, leaving the old
				// description.
				if(value != null && value.Length > Constraints.Description_MAXLENGTH) {
					string errorMessage = "Gen_UserPrivilegeType.Description MAX LEN(" + Constraints.Description_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					integradbaccess.util.Log.Write(errorMessage, integradbaccess.util.Log.ERROR);
					return;
				}
				_description = value;
			}
		}

		/// <summary>
		/// The hash follows the string ID, so equal ID strings give equal hashes.
		/// </summary>
		public override int GetHashCode() {
			return ((Object)ID).GetHashCode();
		}

		/// <summary>
		/// Restricciones de Longitud de Tablas
		/// </summary>
		public struct Constraints {
			/// <summary>
			/// Constraint de Tabla Gen_UserPrivilegeType.Id: 
			/// </summary>
			public const int Id_MAXLENGTH = 50;
			/// <summary>
			/// Constraint de Tabla Gen_UserPrivilegeType.Description: 
			/// </summary>
			public const int Description_MAXLENGTH = 500;
		}

		public struct Properties {
			public const string Id = "Id";
			public const string Description = "Description";
		}
	} // End of Domain
}
