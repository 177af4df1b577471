/*
 * Represents a generic area that can sit inside a parent area of the same type, forming a tree
 * through Parent. The Name and Code setters enforce the lengths in Constraints by logging bad
 * input and ignoring it. Status, Remarks and Parent are stored without checks.
 */
using System;

using integradbaccess.Core;


namespace integradbaccess.Domain
{
	[Serializable]
	public class Orh_Job_GenericArea : DomainObject<System.Int32>
	{
		#region Atributos
		
		private System.String _name;
		
		private System.String _code;
		
		private System.Nullable<System.Char> _status;
		
		private System.String _remarks;
		
		/// <summary>
		/// Parent area of the same type; null where an area has none.
		/// </summary>
		private Orh_Job_GenericArea _parent;
		
		#endregion
		
		
		#region Constructores
		
		public Orh_Job_GenericArea()
		{
			
		}
		
		public Orh_Job_GenericArea(System.Int32 id): this()
		{
			ID = id;
		}
		
		#endregion
		
		
		#region Propiedades		
		public virtual System.String Name {
			get { return _name;  }
			// Null, or a name over 200 characters, is logged as an error and ignored, leaving
			// _name unchanged.
			set {
				if (value == null) {
					String m = "Orh_Job_GenericArea.Name Asignación de NULL a campo no anulable";
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					if (value.Length > Constraints.Name_MAXLENGTH) {
						String m = "Orh_Job_GenericArea.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
						util.Log.Write(m, util.Log.ERROR);
					}
					else {
						_name = value;
					}
				}
			}
		}
		
		public virtual System.String Code {
			get { return _code;  }
			set {
				// Code may be null; a code of 19 or more characters is logged and not stored, so
				// the previous code remains.
				if (value != null && value.Length > Constraints.Code_MAXLENGTH) {
					String m = "Orh_Job_GenericArea.Code MAX LEN(" + Constraints.Code_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					_code = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable char, so an area may have no status at all.
		/// </summary>
		public virtual System.Nullable<System.Char> Status {
			get { return _status;  }
			set { _status = value; }
		}
		
		public virtual System.String Remarks {
			get { return _remarks;  }
			set { _remarks = value; }
		}
		
		public virtual Orh_Job_GenericArea Parent {
			get { return _parent;  }
			set { _parent = value; }
		}
		
		#endregion
		
		
		#region Constantes
		public struct Constraints {
			public const int Name_MAXLENGTH = 200;
			
			public const int Code_MAXLENGTH = 18;
		}
		
		public struct Properties {
			public const string ID = "ID";
			public const string Name = "Name";
			public const string Code = "Code";
			public const string Status = "Status";
			public const string Remarks = "Remarks";
			public const string Parent = "Parent";			
		}
		#endregion
		
		
		#region Metodos Equals y Hashcode
		public override int GetHashCode() {			
			return ((System.Object)this.ID).GetHashCode();
		}
		#endregion
		
	}
}
