using System;
using integradbaccess.Core;
using NHibernate;


namespace integradbaccess.Domain
	{
		/// <summary>
		/// Entidad Orh_Emp_EmployeeShortCV
		/// </summary>
	[System.Serializable]
	public class Orh_Emp_EmployeeShortCV : DomainObject<int>
	{
		#region Constructors
		/// <summary>
		/// Constructor por defecto para la entidad Orh_Emp_EmployeeShortCV
		/// </summary>
		public Orh_Emp_EmployeeShortCV()
		{
		}
		
		/// <summary>
		/// Constructor público.
		/// </summary>
		/// <param name="id">El ID único para esta instancia.</param>
		public Orh_Emp_EmployeeShortCV(int id) {
				// The id is the single integer primary key of the short CV record.
				this.ID = id;
		}

		#endregion
		
			#region Constraints Properties
			/// <summary>
			/// Struct de propiedades de la entidad Orh_Emp_EmployeeShortCV
			/// </summary>
		public struct Constraints 
		{
			#region MAXLENGTH Properties
					/// <summary>
					/// Valor máximo de campo UrlPicture, se aconseja no sobrepasar el establecido por Integra online
					/// </summary>
				public const int UrlPicture_MAXLENGTH=300;
			#endregion
		}
		#endregion

		#region Properties Properties
			/// <summary>
			/// Struct de propiedades de la entidad Orh_Emp_EmployeeShortCV
			/// </summary>
		public struct Properties
		{
				/// <summary>
				/// Propiedad UrlPicture
				/// </summary>
			public const string UrlPicture = "UrlPicture";
				/// <summary>
				/// Propiedad ShortCv
				/// </summary>
			public const string ShortCv = "ShortCv";
				/// <summary>
				/// Propiedad LastUpdate
				/// </summary>
			public const string LastUpdate = "LastUpdate";
				/// <summary>
				/// Propiedad RawXml
				/// </summary>
			public const string RawXml = "RawXml";
				/// <summary>
				/// Propiedad Employee
				/// </summary>
			public const string Employee = "Employee";
		}
		#endregion

			
		#region Implementation of DomainObject

		/// <summary>
		/// Devuelve hash code para un objeto
		/// </summary>
		/// <returns>hash code del objeto</returns>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion
		
		#region Private Calculated Fields
		private string _urlPicture;
		private string _shortCv;
		private System.DateTime _lastUpdate;
		private string _rawXml;
		private Orh_Emp_Employee _employee;
		#endregion

		#region Public Virtual Properties
		/// <summary>
			/// Propiedad UrlPicture not nullable
			/// </summary>
		public virtual string UrlPicture {
			get { return _urlPicture; }
			set {
					// A null picture URL is logged and ignored. A new instance therefore keeps
					// null until a valid string is set.
					if (value==null) {
						string msgError="Orh_Emp_EmployeeShortCV.UrlPicture Asignación de NULL a campo no anulable";
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
					// The 300-character limit must match UrlPicture_MAXLENGTH. Longer URLs are
					// logged and discarded.
					if (value.Length>300) {
						string msgError = string.Concat(@"Orh_Emp_EmployeeShortCV.UrlPicture MAX LEN(", 300 , ") Excedida: ", value.Length, "; Valor: ", value);
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
				_urlPicture = value; 
			}
		}
		/// <summary>
			/// Propiedad ShortCv nullable
			/// </summary>
		public virtual string ShortCv {
			// Not length-checked, unlike UrlPicture.
			get { return _shortCv; }
			set { _shortCv = value; }
		}
		/// <summary>
			/// Propiedad LastUpdate not nullable
			/// </summary>
		public virtual System.DateTime LastUpdate {
			get { return _lastUpdate; }
			set { _lastUpdate = value; }
		}
		/// <summary>
			/// Propiedad RawXml nullable
			/// </summary>
		public virtual string RawXml {
			// Stored as an unparsed string, with no length or format check here.
			get { return _rawXml; }
			set { _rawXml = value; }
		}
		/// <summary>
			/// Propiedad Employee not nullable
			/// </summary>
		public virtual Orh_Emp_Employee Employee {
			get { return _employee; }
			set { _employee = value; }
		}
		#endregion
		
	}
}
