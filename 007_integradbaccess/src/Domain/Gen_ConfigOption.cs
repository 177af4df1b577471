/*
 * Persistent entity with an int ID that holds a named configuration value, optionally tied to a
 * Gen_User. Constants lists two known option names, Properties gives the property names as text,
 * and Constraints holds the 256-character name limit. The Name setter enforces that limit by
 * logging and ignoring bad values rather than throwing.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// <para>
	/// This class is mapped to table <c>GEN_CONFIGOPTIONS</c>.
	/// </para>
	/// </summary>
	[Serializable()]
	public class Gen_ConfigOption : DomainObject<int>
	{
		#region IConstants implementation
		public struct Constants
		{
			/// <summary>
			/// These are values for Name. Value is an unconstrained string, so parsing it is up to
			/// whoever reads the option.
			/// </summary>
			public const string EMPLOYEESTRUCT_HIDDENCOLUMNS_GENERALDATA = "EMPLOYEESTRUCT_HIDDENCOLUMNS_GENERALDATA";
			public const string EMPLOYEESTRUCT_HIDDENCOLUMNS_JOBDATA = "EMPLOYEESTRUCT_HIDDENCOLUMNS_JOBDATA";
		}
		#endregion
		#region IProperties implementation
		public struct Properties
		{
			public const string ID     = "ID";
			public const string Name     = "Name";
			public const string Value     = "Value";
			public const string User     = "User";
		}
		#endregion

		#region IConstraints implementation
		public struct Constraints
		{
			public const int Name_MAXLENGTH    = 256;
		}
		#endregion

		#region Private variables
		private string _name;
		private string _value;
		private Gen_User _user;
		#endregion

		/// <summary>
		/// Empty Constructor
		/// </summary>
		public Gen_ConfigOption()
		{
		}

		/// <summary>
		/// Constructor with ID column
		/// </summary>
		public Gen_ConfigOption(int id)
		{
			this.ID = id;
		}

		public virtual string Name
		{
			get
			{
				return this._name;
			}
			set
			{
	            // A null name, or one over 256 characters, is logged and discarded, and the
	            // previous name stays. For example, a 300-character name leaves Name unchanged.
	            if (value == null) {
	                string msg = "Gen_ConfigOption.Name Asignación de NULL a campo no anulable";
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
	            if (value.Length > 256) {
	                string msg = "Gen_ConfigOption.Name MAX LEN(" + 256 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._name = value;
			}
		}

		public virtual string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		/// <summary>
		/// The setter has no null check, so an option can exist with no user.
		/// </summary>
		public virtual Gen_User User
		{
			get
			{
				return this._user;
			}
			set
			{
				this._user = value;
			}
		}

		/// <summary>
		/// The hash depends only on ID, so ID must not change while the object is in a hash-based
		/// collection.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
	}
} //end of namespace integradbaccess.Domain
