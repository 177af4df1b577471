/*
 * Stores a file tied to an Orh_Rec_FlexRetProcess, with its name, bytes, description, a
 * last-update timestamp and a last-update name string. Three string setters validate against
 * Constraints, each with a limit of 255 characters. Name rejects null and over-long text, while
 * LastUpdateEmpName and Description accept null and reject only over-long text. Rejected values
 * are written to util.Log as errors, and the field keeps its previous value.
 */
using System;

using integradbaccess.Core;


namespace integradbaccess.Domain
{
	[Serializable]
	public class Orh_Rec_FlexRetProcessFile : DomainObject<System.Int32>
	{
		#region Atributos
		
		private System.String _name;
		
		private System.Byte[] _file;
		
		private System.Nullable<System.DateTime> _lastUpdate;
		
		private System.String _lastUpdateEmpName;
		
		private System.String _description;
		
		private Orh_Rec_FlexRetProcess _process;
		
		#endregion
		
		
		#region Constructores
		
		public Orh_Rec_FlexRetProcessFile()
		{
			
		}
		
		public Orh_Rec_FlexRetProcessFile(System.Int32 id): this()
		{
			ID = id;
		}
		
		#endregion
		
		
		#region Propiedades		
		public virtual System.String Name {
			get { return _name;  }
			// Rejection leaves _name as it was, so a new object given a bad name still has a null
			// name afterwards.
			set {
				if (value == null) {
					String m = "Orh_Rec_FlexRetProcessFile.Name Asignación de NULL a campo no anulable";
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					if (value.Length > Constraints.Name_MAXLENGTH) {
						String m = "Orh_Rec_FlexRetProcessFile.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
						util.Log.Write(m, util.Log.ERROR);
					}
					else {
						_name = value;
					}
				}
			}
		}
		
		/// <summary>
		/// The byte array is stored by reference, so changes made to the caller's array after
		/// assignment show through File.
		/// </summary>
		public virtual System.Byte[] File {
			get { return _file;  }
			set { _file = value; }
		}
		
		public virtual System.Nullable<System.DateTime> LastUpdate {
			get { return _lastUpdate;  }
			set { _lastUpdate = value; }
		}
		
		public virtual System.String LastUpdateEmpName {
			get { return _lastUpdateEmpName;  }
			set {
				// The length check is skipped for null, so assigning null clears the stored name.
				if (value != null && value.Length > Constraints.LastUpdateEmpName_MAXLENGTH) {
					String m = "Orh_Rec_FlexRetProcessFile.LastUpdateEmpName MAX LEN(" + Constraints.LastUpdateEmpName_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					_lastUpdateEmpName = value;
				}
			}
		}
		
		public virtual System.String Description {
			get { return _description;  }
			set {
				// Same rule as LastUpdateEmpName: null clears the field, and text over 255
				// characters is logged and ignored.
				if (value != null && value.Length > Constraints.Description_MAXLENGTH) {
					String m = "Orh_Rec_FlexRetProcessFile.Description MAX LEN(" + Constraints.Description_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					_description = value;
				}
			}
		}
		
		public virtual Orh_Rec_FlexRetProcess Process {
			get { return _process;  }
			set { _process = value; }
		}
		
		#endregion
		
		
		#region Constantes
		/// <summary>
		/// Limits read by the setters; changing one here changes what they accept.
		/// </summary>
		public struct Constraints {
			public const int Name_MAXLENGTH = 255;
			
			public const int LastUpdateEmpName_MAXLENGTH = 255;
			
			public const int Description_MAXLENGTH = 255;
		}
		
		public struct Properties {
			public const string ID = "ID";
			public const string Name = "Name";
			public const string File = "File";
			public const string LastUpdate = "LastUpdate";
			public const string LastUpdateEmpName = "LastUpdateEmpName";
			public const string Description = "Description";
			public const string Process = "Process";			
		}
		#endregion
		
		
		#region Metodos Equals y Hashcode
		public override int GetHashCode() {			
			return ((System.Object)this.ID).GetHashCode();
		}
		#endregion
		
	}
}
