/*
 * Holds one Gen_Homepage row keyed by an int ID: title, file name, a nullable type character and a
 * default-page flag. The Title and FileName setters check values before storing them. When a check
 * fails, they log an error and keep the old value instead of throwing. Nested structs list the
 * length limits, the known titles and type codes, and the property names as strings.
 */
using System;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Object for domain table Gen_Homepage.
	/// </summary>
	[Serializable]
	public class Gen_Homepage : integradbaccess.Core.DomainObject<int>
	{
		private string _title;
		private string _fileName;
		private System.Nullable<char> _type;
		private System.Nullable<bool> _isDefaultPage;
		#region Constructors
		public Gen_Homepage() { }

		public Gen_Homepage(int id)
		{
			this.ID = id;
		}
		#endregion

		#region Constraints
		/// <summary>
		/// The setters below hardcode 100 instead of reading these constants, so any change to a
		/// limit has to be made in both places.
		/// </summary>
		public struct Constraints
		{
			public const int Title_MAXLENGTH = 100;
			public const int FileName_MAXLENGTH = 100;
		}
		#endregion

		#region Properties
		public virtual string Title
		{
			get {return _title;}
			set 
			{
				// Title is required: a null is logged and ignored, and the previous value stays.
				if (value == null)
				{
					string msg = "Gen_Homepage.Title Asignación de NULL a campo no anulable" ;
					integradbaccess.util.Log.Write(msg,integradbaccess.util.Log.ERROR);
					return;
				}
				// Example: a 101-character title is logged with its length and text and is not
				// stored, while exactly 100 characters is accepted.
				if( value.Length > 100)
				{
					string msg = "Gen_Homepage.Title MAX LEN(" + 100 + ") Excedida: "+ value.Length + "; Valor: " + value ;
					integradbaccess.util.Log.Write(msg,integradbaccess.util.Log.ERROR);
					return;
				}
				_title = value;
			}
		}

		public virtual string FileName
		{
			get {return _fileName;}
			set 
			{
				// Unlike Title, a null FileName is ignored without logging, so this setter cannot
				// clear a stored name.
				if (value != null)
				{
					if(value.Length > 100)
					{
						string msg = "Gen_Homepage.FileName MAX LEN(" + 100 + ") Excedida: "+ value.Length + "; Valor: " + value ;
						integradbaccess.util.Log.Write(msg,integradbaccess.util.Log.ERROR);
						return;
					}
					_fileName = value;
				}
			}
		}

		public virtual System.Nullable<char> Type
		{
			get {return _type;}
			set {_type = value;}
		}

		public virtual System.Nullable<bool> IsDefaultPage
		{
			get {return _isDefaultPage;}
			set {_isDefaultPage = value;}
		}
		#endregion

		/// <summary>
		/// The hash depends on the ID alone, so it changes if the ID is set after the object has
		/// been placed in a hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}


		#region Constants
		public struct Constants
		{
			public struct Title
			{
				public const string HOME_DOCUMENTS = "HOME_DOCUMENTS";
				public const string HOME_START = "HOME_START";
				public const string HOME_PROJECTS = "HOME_PROJECTS";
				public const string HOME_TIMEMANAGEMENT = "HOME_TIMEMANAGEMENT";
				public const string HOME_DALBETRO = "HOME_DALBETRO";
			}
			public struct Type
			{
				public const char TYPE_WEB = 'W';
				public const char TYPE_DESK = 'D';

			}
		}
		#endregion
		#region Properties string container
		/// <summary>
		/// Property names as strings, for code that refers to properties by name.
		/// </summary>
		public struct Properties 
		{ 
			public const string ID = "ID";
			public const string Title = "Title";
			public const string FileName = "FileName";
			public const string Type = "Type";
			public const string IsDefaultPage = "IsDefaultPage";
		}
		#endregion

	}
}
