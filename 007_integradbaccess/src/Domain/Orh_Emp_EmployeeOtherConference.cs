using System;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Conferencias a las que ha asistido un trabajador
	/// </summary>
	[Serializable()]
	public class Orh_Emp_EmployeeOtherConference : DomainObject<int>
	{
		#region Constructores
		/// <summary>
		/// Parameterless constructor for NHibernate to build instances when loading rows.
		/// </summary>
		public Orh_Emp_EmployeeOtherConference()
		    : base()
		{
		}
		
		public Orh_Emp_EmployeeOtherConference(int id)
			: base()
		{
			base.ID = id;
		}
		#endregion

		#region Propiedades
		private string _title;
		/// <summary>
		/// Título de la Conferencia
		/// </summary>
		public virtual string Title
		{
			get { return _title; }
			set { _title = value; } 
		}
		private string _organization;
		/// <summary>
		/// Organización patrocinadora de la Conferencia
		/// </summary>
		public virtual string Organization
		{
			get { return _organization; }
			set { _organization = value; } 
		}
		private string _place;
		/// <summary>
		/// Lugar de celebración de la Conferencia
		/// </summary>
		public virtual string Place
		{
			get { return _place; }
			set { _place = value; } 
		}
		private DateTime? _date;
		/// <summary>
		/// Fecha de la Conferencia
		/// </summary>
		public virtual DateTime? Date
		{
			get { return _date; }
			set { _date = value; } 
		}
		/// <summary>
		/// Each record belongs to one employee, held as an association.
		/// </summary>
		private Orh_Emp_Employee _employee;
		/// <summary>
		/// Trabajador que ha asistido a la Conferencia
		/// </summary>
		public virtual Orh_Emp_Employee Employee
		{
			get { return _employee; }
			set { _employee = value; } 
		}
		#endregion

		#region Sobreescritura de métodos
		/// <summary>
		/// Hash depends on ID only, so it changes once the ID is assigned on save.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
		#endregion

		/// <summary>
		/// String names of the mapped properties for criteria; they must match the mapping.
		/// </summary>
		public struct Properties
		{
			public const string ID = "ID";
			public const string Title = "Title";
			public const string Organization = "Organization";
			public const string Place = "Place";
			public const string Date = "Date";
			public const string Employee = "Employee";
		}
	}
}
