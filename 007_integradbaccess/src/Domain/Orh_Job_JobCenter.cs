/*
 * Represents a work center that has a required name and optional links to a country item and a
 * division item. The Name setter refuses null and overlong values by logging an error and keeping
 * the previous name.
 */
using System;

namespace integradbaccess.Domain
{
	/// <summary>
	///		Centros de trabajo
	/// </summary>
	[Serializable]
	public class Orh_Job_JobCenter : integradbaccess.Core.DomainObject<int>
	{

		#region Constraints
		public struct Constraints
		{
			public const int Name_MAXLENGTH = 255;
		}
		#endregion

		#region Constructors
		public Orh_Job_JobCenter()
		{
		}

		public Orh_Job_JobCenter(int id)
		{
			this.ID = id;
		}
		#endregion

		#region Properties
		/// <summary>
		/// String names for the properties. Id holds the text "ID".
		/// </summary>
		public struct Properties
		{
			public const string Id = "ID";
			public const string Name = "Name";
			public const string Country = "Country";
			public const string Division = "Division";
		}

		private string _name;
		public virtual string Name
		{
			get { return _name; }
			set
			{
				// Null is refused because Name is treated as required. On a new instance _name
				// stays null until a valid value is assigned.
				if (value == null)
				{
					String msg = "Orh_Job_JobCenter.Name Asignación de NULL a campo no anulable";
					util.Log.Write(msg, util.Log.ERROR);
				}
				else if(value.Length > Constraints.Name_MAXLENGTH)
				{
					// For example, a 256-character name is logged with its length and text and is
					// then ignored.
					String msg = "Orh_Job_JobCenter.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(msg, util.Log.ERROR);
				}
				else
				{
					_name = value;
				}
			}
		}

		private Gen_AdministrationItem _country;
		public virtual Gen_AdministrationItem Country
		{
			get { return _country; }
			set
			{
				_country = value;
			}
		}

		private Gen_AdministrationItem _division;
		public virtual Gen_AdministrationItem Division
		{
			get { return _division; }
			set
			{
				_division = value;
			}
		}
		#endregion

		#region Equals y HashCode
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion

	}
}
