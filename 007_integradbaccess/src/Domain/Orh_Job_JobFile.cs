using System;
using integradbaccess.Core;
using integradbaccess.util;


namespace integradbaccess.Domain {
	/// <summary>
	/// Implementación de Orh_Job_JobFile
	/// </summary>
	[Serializable]
	public class Orh_Job_JobFile : DomainObject<int> 
	{
		#region Constructors
		public Orh_Job_JobFile() {}
		public Orh_Job_JobFile(int id) { base.ID = id; }
		#endregion
		
		
		#region Properties
                
		private string _name;

		/// <summary>
		/// Get/Set para el campo Name
		/// LEN(255)
		/// </summary>
		public virtual string Name 
		{
			get{ return _name; }
			set{
				/* Not Null validator */
				if( value == null )
				{
					string s1 = "Orh_Job_JobFile.Name Asignación de NULL a campo no anulable";
					Log.Write(s1, Log.ERROR);
					return;	
				}
				/* String Length validator */
				if (value.Length > Constraints.Name_MAXLENGTH) 
				{
					string s = "Orh_Job_JobFile.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(s, Log.ERROR);
					return;	
				}
				_name = value;
			}
		}
                
		private int _size;

		/// <summary>
		/// Get/Set para el campo Size
		/// </summary>
		public virtual int Size 
		{
			get{ return _size; }
			set{
				_size = value;
			}
		}
                
		/// <summary>
		/// Type holds one of the Constants codes, 'P' or 'V', or null when it is not set.
		/// </summary>
		private System.Nullable<char> _type;

		/// <summary>
		/// Get/Set para el campo Type
		/// </summary>
		public virtual System.Nullable<char> Type 
		{
			get{ return _type; }
			set{
				_type = value;
			}
		}
		public struct Constants
		{
			public const char TYPE_PUBLIC = 'P';
			public const char TYPE_PRIVATE = 'V';
		}
                
		public struct Constraints
		{
			public const int Name_MAXLENGTH = 255;
			public const int Desc_MAXLENGTH = 255;
		}		
		private string _desc;

		/// <summary>
		/// Get/Set para el campo Desc
		/// LEN(255)
		/// </summary>
		public virtual string Desc 
		{
			get{ return _desc; }
			set{
				/* String Length validator */
				if( value!=null && value.Length > Constraints.Desc_MAXLENGTH) 
				{
					string s = "Orh_Job_JobFile.Desc MAX LEN(" + Constraints.Desc_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(s, Log.ERROR);
					return;	
				}
				_desc = value;
			}
		}
                
		private System.Nullable<bool> _isCompressed;

		/// <summary>
		/// Get/Set para el campo IsCompressed
		/// </summary>
		public virtual System.Nullable<bool> IsCompressed 
		{
			get{ return _isCompressed; }
			set{
				_isCompressed = value;
			}
		}
                
		/// <summary>
		/// The byte array is stored by reference, so later changes to the caller's array change
		/// this entity.
		/// </summary>
		private byte[] _file;

		/// <summary>
		/// Get/Set para el campo File
		/// </summary>
		public virtual byte[] File 
		{
			get{ return _file; }
			set{
				_file = value;
			}
		}
                
		private System.Nullable<System.DateTime> _lastUpdate;

		/// <summary>
		/// Get/Set para el campo LastUpdate
		/// </summary>
		public virtual System.Nullable<System.DateTime> LastUpdate 
		{
			get{ return _lastUpdate; }
			set{
				_lastUpdate = value;
			}
		}

		private Orh_Job_Job _job;
		/// <summary>
		/// Get/Set para la relación con Orh_Job_Job
		/// </summary>
		public virtual Orh_Job_Job Job
		{
			get{ return _job; }
			set{
				_job = value;
				}
		}

		#endregion

		#region GetHashCode
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion

		#region Properties struct
		public struct Properties {
			/// <summary>
			/// FileID differs from the ID name used by the other entities, so criteria must use
			/// this exact string.
			/// </summary>
			public const string FileID = "FileID";
			public const string Name = "Name";
			public const string Size = "Size";
			public const string Type = "Type";
			public const string Desc = "Desc";
			public const string IsCompressed = "IsCompressed";
			public const string File = "File";
			public const string LastUpdate = "LastUpdate";
			public const string Job = "Job";
		}
		#endregion
	}
}
