/*
 * Holds one file attached to a career development stage: the raw bytes, a name, remarks, a
 * nullable visibility flag and the owning stage. The Name and Remarks setters keep their length
 * limits by logging an ERROR and dropping a value that is too long, instead of throwing. The other
 * setters store whatever they receive.
 */
using System;

namespace integradbaccess.Domain
{
	/// <summary>
	///		Archivo de la etapa de desarrollo
	/// </summary>
	[Serializable]
	public class Orh_Emp_EmployeeCareerDevelopmentStagesFile : integradbaccess.Core.DomainObject<int>
	{

		#region Constraints
		/// <summary>
		/// Maximum lengths in characters, checked by the Name and Remarks setters.
		/// </summary>
		public struct Constraints
		{
			public const int Name_MAXLENGTH = 250;
			public const int Remarks_MAXLENGTH = 1000;
		}
		#endregion

		#region Constructors
		public Orh_Emp_EmployeeCareerDevelopmentStagesFile()
		{
		}

		public Orh_Emp_EmployeeCareerDevelopmentStagesFile(int id)
		{
			this.ID = id;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Property names as strings, for code that refers to a property by its name.
		/// </summary>
		public struct Properties
		{
			public const string ID = "ID";
			public const string File = "File";
			public const string Name = "Name";
			public const string Remarks = "Remarks";
			public const string IsPublic = "IsPublic";
			public const string Stage = "Stage";
		}

		private byte[] _file;
		public virtual byte[] File
		{
			get { return _file; }
			set { _file = value; }
		}

		private string _name;
		public virtual string Name
		{
			get { return _name; }
			set
			{
				// A null name is stored. A 251-character name is logged at ERROR level with its
				// full text, and _name keeps its earlier value, so the caller gets no exception or
				// return value that shows the failure.
				if (value != null && value.Length > Constraints.Name_MAXLENGTH)
				{
					String msg = "Orh_Emp_EmployeeCareerDevelopmentStagesFile.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_name = value;
				}
			}
		}

		private string _remarks;
		public virtual string Remarks
		{
			get { return _remarks; }
			set
			{
				if (value != null && value.Length > Constraints.Remarks_MAXLENGTH)
				{
					String msg = "Orh_Emp_EmployeeCareerDevelopmentStagesFile.Remarks MAX LEN(" + Constraints.Remarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_remarks = value;
				}
			}
		}

		private bool? _isPublic;
		public virtual bool? IsPublic
		{
			get { return _isPublic; }
			set { _isPublic = value; }
		}

		private Orh_Emp_EmployeeCareerDevelopmentStage _stage;
		public virtual Orh_Emp_EmployeeCareerDevelopmentStage Stage
		{
			get { return _stage; }
			set
			{
				_stage = value;
			}
		}
		#endregion

		#region Equals y HashCode
		/// <summary>
		/// The hash comes from ID alone, so changing ID while the object sits in a hashed
		/// collection makes it unreachable there.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion

	}
}
