/*
 * Describes a generic training material through its code, name, goals, contents, path, group flag,
 * short description, one-character type and an optional stored file with its name. Each string
 * setter that has a limit in Constraints logs an ERROR and drops a value that is too long. The
 * Code and Name setters also refuse null, and the remaining properties store whatever they
 * receive. A failed assignment leaves the earlier value in place and raises no exception, so
 * callers can only notice it by reading the log or reading the property again.
 */
using System;

namespace integradbaccess.Domain
{
	/// <summary>
	///		Material de formación genérico
	/// </summary>
	[Serializable]
	public class Orh_Tra_GenericTrainingMaterial : integradbaccess.Core.DomainObject<int>
	{

		#region Constraints
		/// <summary>
		/// Character limits used by the matching setters. Contents has no limit.
		/// </summary>
		public struct Constraints
		{
			public const int Code_MAXLENGTH = 10;
			public const int Name_MAXLENGTH = 150;
			public const int Goals_MAXLENGTH = 700;
			public const int Path_MAXLENGTH = 255;
			public const int ShortDescription_MAXLENGTH = 700;
			public const int FileName_MAXLENGTH = 255;
		}
		#endregion

		#region Constructors
		public Orh_Tra_GenericTrainingMaterial()
		{
		}

		public Orh_Tra_GenericTrainingMaterial(int id)
		{
			this.ID = id;
		}
		#endregion

		#region Properties
		public struct Properties
		{
			public const string Id = "Id";
			public const string Code = "Code";
			public const string Name = "Name";
			public const string Goals = "Goals";
			public const string Contents = "Contents";
			public const string Path = "Path";
			public const string IsGroup = "IsGroup";
			public const string ShortDescription = "ShortDescription";
			public const string Type = "Type";
			public const string File = "File";
			public const string FileName = "FileName";
		}

		private string _code;
		public virtual string Code
		{
			get { return _code; }
			set
			{
				// Code is required: a null value is logged and ignored, so a new instance keeps a
				// null code until a valid one is set.
				if (value == null)
				{
					String msg = "Orh_Tra_GenericTrainingMaterial.Code Asignación de NULL a campo no anulable";
					util.Log.Write(msg, util.Log.ERROR);
				}
				else if(value.Length > Constraints.Code_MAXLENGTH)
				{
					// For example, an 11-character code exceeds the limit of 10. It is logged with
					// its length and full text, and _code is left unchanged.
					String msg = "Orh_Tra_GenericTrainingMaterial.Code MAX LEN(" + Constraints.Code_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_code = value;
				}
			}
		}

		private string _name;
		public virtual string Name
		{
			get { return _name; }
			set
			{
				// Follows the same rule as Code, with a limit of 150 characters.
				if (value == null)
				{
					String msg = "Orh_Tra_GenericTrainingMaterial.Name Asignación de NULL a campo no anulable";
					util.Log.Write(msg, util.Log.ERROR);
				}
				else if(value.Length > Constraints.Name_MAXLENGTH)
				{
					String msg = "Orh_Tra_GenericTrainingMaterial.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_name = value;
				}
			}
		}

		private string _goals;
		public virtual string Goals
		{
			get { return _goals; }
			set
			{
				// Goals can be cleared with null. Only a length beyond 700 characters is refused.
				if (value != null && value.Length > Constraints.Goals_MAXLENGTH)
				{
					String msg = "Orh_Tra_GenericTrainingMaterial.Goals MAX LEN(" + Constraints.Goals_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_goals = value;
				}
			}
		}

		private string _contents;
		public virtual string Contents
		{
			get { return _contents; }
			set { _contents = value; }
		}

		private string _path;
		public virtual string Path
		{
			get { return _path; }
			set
			{
				if (value != null && value.Length > Constraints.Path_MAXLENGTH)
				{
					String msg = "Orh_Tra_GenericTrainingMaterial.Path MAX LEN(" + Constraints.Path_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_path = value;
				}
			}
		}

		/// <summary>
		/// A plain bool, so it is false on a new instance.
		/// </summary>
		private bool _isGroup;
		public virtual bool IsGroup
		{
			get { return _isGroup; }
			set { _isGroup = value; }
		}

		private string _shortDescription;
		public virtual string ShortDescription
		{
			get { return _shortDescription; }
			set
			{
				if (value != null && value.Length > Constraints.ShortDescription_MAXLENGTH)
				{
					String msg = "Orh_Tra_GenericTrainingMaterial.ShortDescription MAX LEN(" + Constraints.ShortDescription_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_shortDescription = value;
				}
			}
		}

		/// <summary>
		/// A nullable single character. No set of allowed codes is checked here.
		/// </summary>
		private char? _type;
		public virtual char? Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// File holds the raw bytes and FileName holds the name. The two are set independently, so
		/// nothing here keeps them in step.
		/// </summary>
		private byte[] _file;
		public virtual byte[] File
		{
			get { return _file; }
			set { _file = value; }
		}

		private string _fileName;
		public virtual string FileName
		{
			get { return _fileName; }
			set
			{
				if (value != null && value.Length > Constraints.FileName_MAXLENGTH)
				{
					String msg = "Orh_Tra_GenericTrainingMaterial.FileName MAX LEN(" + Constraints.FileName_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_fileName = value;
				}
			}
		}
		#endregion

		#region Equals y HashCode
		/// <summary>
		/// The hash depends only on ID.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion

	}
}
