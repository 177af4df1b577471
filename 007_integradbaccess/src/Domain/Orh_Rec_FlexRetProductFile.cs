/*
 * Stores a file tied to an Orh_Rec_FlexRetProduct, holding its name, bytes, last-update time and
 * description. Name must be non-null and at most 255 characters, and Description at most 255 when
 * present. A value breaking either rule is logged through util.Log as an error and not assigned,
 * with no exception raised.
 */
using System;

using integradbaccess.Core;


namespace integradbaccess.Domain
{
	[Serializable]
	public class Orh_Rec_FlexRetProductFile : DomainObject<System.Int32>
	{
		#region Atributos
		
		private System.String _name;
		
		private System.Byte[] _file;
		
		private System.Nullable<System.DateTime> _lastUpdate;
		
		private System.String _description;
		
		private Orh_Rec_FlexRetProduct _product;
		
		#endregion
		
		
		#region Constructores
		
		public Orh_Rec_FlexRetProductFile()
		{
			
		}
		
		public Orh_Rec_FlexRetProductFile(System.Int32 id): this()
		{
			ID = id;
		}
		
		#endregion
		
		
		#region Propiedades		
		public virtual System.String Name {
			get { return _name;  }
			// With a 256-character value, the test 256 > 255 holds, the message records "MAX
			// LEN(255)" and the length, and _name is left untouched.
			set {
				if (value == null) {
					String m = "Orh_Rec_FlexRetProductFile.Name Asignación de NULL a campo no anulable";
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					if (value.Length > Constraints.Name_MAXLENGTH) {
						String m = "Orh_Rec_FlexRetProductFile.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
						util.Log.Write(m, util.Log.ERROR);
					}
					else {
						_name = value;
					}
				}
			}
		}
		
		public virtual System.Byte[] File {
			get { return _file;  }
			set { _file = value; }
		}
		
		/// <summary>
		/// Nullable; nothing in this class sets it, so it holds only what callers assign.
		/// </summary>
		public virtual System.Nullable<System.DateTime> LastUpdate {
			get { return _lastUpdate;  }
			set { _lastUpdate = value; }
		}
		
		public virtual System.String Description {
			get { return _description;  }
			set {
				// Null skips the length check and is stored.
				if (value != null && value.Length > Constraints.Description_MAXLENGTH) {
					String m = "Orh_Rec_FlexRetProductFile.Description MAX LEN(" + Constraints.Description_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					_description = value;
				}
			}
		}
		
		public virtual Orh_Rec_FlexRetProduct Product {
			get { return _product;  }
			set { _product = value; }
		}
		
		#endregion
		
		
		#region Constantes
		public struct Constraints {
			public const int Name_MAXLENGTH = 255;
			
			public const int Description_MAXLENGTH = 255;
		}
		
		public struct Properties {
			public const string ID = "ID";
			public const string Name = "Name";
			public const string File = "File";
			public const string LastUpdate = "LastUpdate";
			public const string Description = "Description";
			public const string Product = "Product";			
		}
		#endregion
		
		
		#region Metodos Equals y Hashcode
		/// <summary>
		/// The hash is taken from ID alone, so edits to the name, bytes or links do not change it.
		/// </summary>
		public override int GetHashCode() {			
			return ((System.Object)this.ID).GetHashCode();
		}
		#endregion
		
	}
}
