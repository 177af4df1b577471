/*
 * Holds a file attached to a holidays request: a required name, an optional description, a
 * compression flag and the raw bytes. The Name and Description setters check values against
 * Constraints. When a value breaks a limit, they write an error through util.Log and keep the
 * previous value instead of throwing.
 */
using System;

using integradbaccess.Core;


namespace integradbaccess.Domain
{
	[Serializable]
	public class Orh_Hol_HolidaysRequestsFile : DomainObject<System.Int32>
	{
		#region Atributos
		
		private System.String _name;
		
		private System.String _description;
		
		private System.Boolean _isCompressed;
		
		private System.Byte[] _file;
		
		private Orh_Hol_HolidaysRequest _holidayRequest;
		
		#endregion
		
		
		#region Constructores
		
		public Orh_Hol_HolidaysRequestsFile()
		{
			
		}
		
		public Orh_Hol_HolidaysRequestsFile(System.Int32 id): this()
		{
			ID = id;
		}
		
		#endregion
		
		
		#region Propiedades		
		public virtual System.String Name {
			get { return _name;  }
			// A null or over-long name is logged and dropped, so _name keeps whatever it held
			// before; for example, a 300-character name against the limit of 255 leaves the field
			// unchanged.
			set {
				if (value == null) {
					String m = "Orh_Hol_HolidaysRequestsFile.Name Asignación de NULL a campo no anulable";
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					if (value.Length > Constraints.Name_MAXLENGTH) {
						String m = "Orh_Hol_HolidaysRequestsFile.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
						util.Log.Write(m, util.Log.ERROR);
					}
					else {
						_name = value;
					}
				}
			}
		}
		
		public virtual System.String Description {
			get { return _description;  }
			set {
				// Null is accepted and stored; only a non-null string longer than 256 characters
				// is rejected and logged.
				if (value != null && value.Length > Constraints.Description_MAXLENGTH) {
					String m = "Orh_Hol_HolidaysRequestsFile.Description MAX LEN(" + Constraints.Description_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					_description = value;
				}
			}
		}
		
		/// <summary>
		/// IsCompressed is only a flag; this class stores File as given and neither compresses nor
		/// decompresses it.
		/// </summary>
		public virtual System.Boolean IsCompressed {
			get { return _isCompressed;  }
			set { _isCompressed = value; }
		}
		
		public virtual System.Byte[] File {
			get { return _file;  }
			set { _file = value; }
		}
		
		public virtual Orh_Hol_HolidaysRequest HolidayRequest {
			get { return _holidayRequest;  }
			set { _holidayRequest = value; }
		}
		
		#endregion
		
		
		#region Constantes
		/// <summary>
		/// Maximum character lengths enforced by the setters above: Name allows 255 and Description
		/// 256.
		/// </summary>
		public struct Constraints {
			public const int Name_MAXLENGTH = 255;
			
			public const int Description_MAXLENGTH = 256;
		}
		
		public struct Properties {
			public const string HolidaysRequestFileID = "HolidaysRequestFileID";
			public const string Name = "Name";
			public const string Description = "Description";
			public const string IsCompressed = "IsCompressed";
			public const string File = "File";
			public const string HolidayRequest = "HolidayRequest";			
		}
		#endregion
		
		
		#region Metodos Equals y Hashcode
		public override int GetHashCode() {			
			return ((System.Object)this.ID).GetHashCode();
		}
		#endregion
		
	}
}
