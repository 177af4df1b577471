/*
 * Describes an internal mobility move within an employee's career development process: a
 * one-character kind, an optional duration and date, and links to the process, an Orh_Job_Job
 * functional area and administration items for band, company and country. All properties are plain
 * get/set pairs with no validation. Type is not checked against Constants.Type, so any character
 * is stored.
 */
using System;

using integradbaccess.Core;


namespace integradbaccess.Domain
{
	[Serializable]
	public class Orh_Emp_EmployeeCareerDevelopmentInternalMobilityData : DomainObject<System.Int32>
	{
		/// <summary>
		/// Character codes for Type: 'T' for a transfer and 'S' for a secondment.
		/// </summary>
		public struct Constants {
			public struct Type {
				public const Char TYPE_TRANSFER = 'T';
				public const Char TYPE_SECONDMENT = 'S';
			}
		}
		
		
		#region Atributos
		
		/// <summary>
		/// A char field defaults to '\0', which matches neither code in Constants.Type until Type
		/// is assigned.
		/// </summary>
		private System.Char _type;
		
		/// <summary>
		/// Nullable, so duration and date can be left as null, unlike Type, which always holds a
		/// character.
		/// </summary>
		private System.Nullable<System.Int32> _duration;
		
		private System.Nullable<System.DateTime> _date;
		
		private Orh_Emp_EmployeeCareerDevelopmentProcess _careerDevelopmentProcess;
		
		private Orh_Job_Job _functionalArea;
		
		private Gen_AdministrationItem _band;
		
		private Gen_AdministrationItem _company;
		
		private Gen_AdministrationItem _country;

		#endregion
		
		
		#region Constructores
		
		public Orh_Emp_EmployeeCareerDevelopmentInternalMobilityData()
		{
			
		}
		
		public Orh_Emp_EmployeeCareerDevelopmentInternalMobilityData(System.Int32 id): this()
		{
			ID = id;
		}

		#endregion
		
		
		#region Propiedades		
		public virtual Char Type {
			get { return _type;  }
			set { _type = value; }
		}
		
		public virtual System.Nullable<System.Int32> Duration {
			get { return _duration;  }
			set { _duration = value; }
		}
		
		public virtual System.Nullable<System.DateTime> Date {
			get { return _date;  }
			set { _date = value; }
		}
		
		public virtual Orh_Emp_EmployeeCareerDevelopmentProcess CareerDevelopmentProcess {
			get { return _careerDevelopmentProcess;  }
			set { _careerDevelopmentProcess = value; }
		}
		
		public virtual Orh_Job_Job FunctionalArea {
			get { return _functionalArea;  }
			set { _functionalArea = value; }
		}
		
		public virtual Gen_AdministrationItem Band {
			get { return _band;  }
			set { _band = value; }
		}
		
		public virtual Gen_AdministrationItem Company {
			get { return _company;  }
			set { _company = value; }
		}
		
		public virtual Gen_AdministrationItem Country {
			get { return _country;  }
			set { _country = value; }
		}

		#endregion
		
		
		#region Constantes
		/// <summary>
		/// String names for this type's properties, so code can refer to them without writing
		/// literal text.
		/// </summary>
		public struct Properties {
			public const string DataProcessId = "DataProcessId";
			public const string Type = "Type";
			public const string Duration = "Duration";
			public const string Date = "Date";
			public const string CareerDevelopmentProcess = "CareerDevelopmentProcess";
			public const string FunctionalArea = "FunctionalArea";
			public const string Band = "Band";
			public const string Company = "Company";
			public const string Country = "Country";			
		}
		#endregion
		
		
		#region Metodos Equals y Hashcode
		/// <summary>
		/// The hash uses only the boxed ID, so it stays the same when any other field changes.
		/// </summary>
		public override int GetHashCode() {			
			return ((System.Object)this.ID).GetHashCode();
		}
		#endregion
		
	}
}
