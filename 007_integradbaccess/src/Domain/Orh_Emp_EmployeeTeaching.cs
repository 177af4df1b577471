/*
 * Persistent record of one teaching entry for an employee, keyed by an int ID inherited from
 * DomainObject. It holds organization, title, date, hours, remarks and a reference to the owning
 * Orh_Emp_Employee. The properties are plain virtual get/set pairs with no validation, and the
 * Properties struct repeats their names as string constants.
 */
using System;
using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Orh_Emp_EmployeeTeaching : DomainObject<int>
    {
        #region Constants

        /// <summary>
        /// Each constant equals its property's name, so renaming a property means updating its
        /// constant too.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
			public const string Organization = "Organization";
			public const string Title = "Title";
			public const string Date = "Date";
			public const string Hours = "Hours";
			public const string Remarks = "Remarks";
			public const string Employee = "Employee";
        }

        #endregion

        #region Protected variables

		// Diferents strings
		private string	_organization;
		private string	_title;
    
		// Fechas
		private DateTime? _date;

		// Numeric(10,6)
		private double? _hours;

		// Textos
		private string _remarks;

		// Relacions
		private Orh_Emp_Employee _employee;

        #endregion

        #region Contructors

		public Orh_Emp_EmployeeTeaching()
        {
        }

		/// <summary>
		/// Sets only ID; every other field stays null until it is assigned.
		/// </summary>
		public Orh_Emp_EmployeeTeaching(int id) 
		{ 
            this.ID = id; 
        }

        #endregion

        #region Public Members

		#region Organization
		/// <summary>
		/// Members are virtual, which NHibernate needs in order to build lazy-loading proxies for
		/// this class.
		/// </summary>
		public virtual string Organization
		{
			get { return _organization; }
			set { _organization = value; }
		}
		#endregion

		#region Title
		public virtual string Title
		{
			get { return _title; }
			set { _title = value; }
		}
		#endregion

		#region Date
		public virtual DateTime? Date
		{
			get { return _date; }
			set { _date = value; }
		}
		#endregion

		#region Hours
		public virtual double? Hours
		{
			get { return _hours; }
			set { _hours = value; }
		}
		#endregion

		#region Remarks
		public virtual string Remarks
		{
			get { return _remarks; }
			set { _remarks = value; }
		}
		#endregion
		
		#region Employee
		public virtual Orh_Emp_Employee Employee 
		{
			get { return _employee; }
			set { _employee = value; }
		}
		#endregion
	
        #endregion

        #region Overriden Members

        #region GetHashCode
        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// <b>GetHashCode()</b> is suitable for use in hashing algorithms 
        /// and data structures like a hash table.
        /// </summary>
        /// <returns>A hash code for the current <b>Object</b></returns>
        public override int GetHashCode()
        {
            // The hash depends only on ID. All unsaved instances that still hold the default ID 0
            // share hash 0, and an object's hash changes once a new ID is assigned, so don't keep
            // it in a hashed collection across that change.
            return ID.GetHashCode();
        }
        #endregion

        #endregion
    }
}
