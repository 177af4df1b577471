/*
 * Holds one Bulats test record for an employee as a persisted entity with an int ID. It stores the
 * test date, a numeric value, an attached file as bytes with its name, a last-update time, and
 * links to the employee, the language and a result item. Properties gives the property names for
 * building criteria. Constraints gives the file name length limit that the FileName setter
 * enforces.
 */
using System;

using integradbaccess.Core;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Entidad BELDANIX_Orh_Emp_EmployeeBulatsTest
	/// </summary>
	[Serializable]
	public class BELDANIX_Orh_Emp_EmployeeBulatsTest : DomainObject<int>
	{
		#region Constraints
		public struct Constraints
		{
			public const int FileName_MAXLENGTH = 100;
		}
		#endregion

		#region Constants

		/// <summary>
		/// String names of mapped properties, for use in criteria instead of literal strings.
		/// </summary>
		public struct Properties
		{
			public const string EmpId = "EmpId";
			public const string					Date = "Date";
			public const string					Value = "Value";
			public const string					File = "File";
			public const string					FileName = "FileName";
			public const string					LastUpdate = "LastUpdate";
			public const string Employee = "Employee";
			public const string Language = "Language";
			public const string					Result = "Result";
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public BELDANIX_Orh_Emp_EmployeeBulatsTest() {}
		/// <summary>
		/// Sets only the ID; every other field keeps its default until assigned.
		/// </summary>
		public BELDANIX_Orh_Emp_EmployeeBulatsTest(int id)
		{
			this.ID = id;
		}
		#endregion

		private DateTime _date;

		/// <summary>
		/// Members are virtual so that NHibernate can override them in its proxy classes.
		/// </summary>
		public virtual DateTime Date 
		{
			get { return this._date; }
			set { this._date = value; }
		}


		private double _value;

		public virtual double Value 
		{
			get { return this._value; }
			set { this._value = value; }
		}


		private byte[] _file;

		/// <summary>
		/// The setter stores the array reference itself, so later changes to the caller's array
		/// show through this property.
		/// </summary>
		public virtual byte[] File 
		{
			get { return this._file; }
			set { this._file = value; }
		}


		private string _fileName;

		public virtual string FileName 
		{
			get { return this._fileName; }
			// A name longer than 100 characters is written to the log at ERROR level and dropped.
			// The previous name stays in place and no exception is thrown. For example, 101
			// characters are logged and ignored, while 100 are stored. Null is accepted.
			set
			{ 
			   if(value != null && value.Length > Constraints.FileName_MAXLENGTH)
	 				{
						string lerr = "BELDANIX_Orh_Emp_EmployeeBulatsTest.FileName MAX LEN("+Constraints.FileName_MAXLENGTH+") Excedida: "+
			   			value.Length.ToString() + "; Valor: "+value;
						util.Log.Write(lerr,util.Log.ERROR);
						return;
					}
			  this._fileName = value; 
			}
		}


		private DateTime _lastUpdate;

		public virtual DateTime LastUpdate 
		{
			get { return this._lastUpdate; }
			set { this._lastUpdate = value; }
		}


		private Orh_Emp_Employee _employee;

		public virtual Orh_Emp_Employee Employee 
		{
			get { return this._employee; }
			set { this._employee = value; }
		}


		private Orh_Emp_Language _language;

		public virtual Orh_Emp_Language Language 
		{
			get { return this._language; }
			set { this._language = value; }
		}


		private Gen_AdministrationItem _result;

		public virtual Gen_AdministrationItem Result 
		{
			get { return this._result; }
			set { this._result = value; }
		}

		#region Utility functions
        
		/// <summary>
		/// The hash depends only on ID, so changing the ID of an object already held in a
		/// hash-based collection breaks lookups for it.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion		
	}
}
