/*
 * Domain entity for one interaction record with an int identity inherited from DomainObject. It
 * carries single-character codes for type, origin and destination, plus a timestamp and a
 * free-text description. It also holds references to an employee, a job and a FlexRetProcess. The
 * nested Properties struct supplies property names as string constants for code that refers to
 * members by name. All members are virtual plain accessors with no validation.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	[Serializable]
	public class Orh_Emp_EmployeeInteractionRecord : DomainObject<int>
	{
		#region Properties
		
		/// <summary>
		/// The constants equal the property names, so they stay correct only if the properties are
		/// not renamed; "ID" names the identifier inherited from the base class.
		/// </summary>
		public struct Properties
		{
			public const string ID = "ID";
			public const string Type = "Type";
			public const string Origin = "Origin";
			public const string Destination = "Destination";
			public const string DateTime = "DateTime";
			public const string Description = "Description";
			public const string Employee = "Employee";
			public const string Job = "Job";
			public const string FlexRetProcess = "FlexRetProcess";
		}
		#endregion
		/// <summary>
		/// The three char codes default to '\0' until they are set; the setters accept any
		/// character.
		/// </summary>
		private char _type;
		 private char _origin;
		 private char _destination;
		 private System.DateTime _dateTime;
		 private string _description;
		 private Orh_Emp_Employee _employee;
		 private Orh_Job_Job _job;
		 private Orh_Rec_FlexRetProcess _flexRetProcess;
		//Default constructor

		#region Constructors
		
		public Orh_Emp_EmployeeInteractionRecord() 
		{
		}
		
		/// <summary>
		/// Sets the inherited ID so that an existing record can be represented by its key alone.
		/// </summary>
		public Orh_Emp_EmployeeInteractionRecord(int id) 
		{
			this.ID = id;
		}
		#endregion

		/// <summary>
		/// The members are virtual, as NHibernate needs in order to build lazy-loading proxies of
		/// this class.
		/// </summary>
		public virtual char Type
		{
			get { return this._type; }
			set 
			{
				this._type = value;
			}
		}		
	
		public virtual char Origin
		{
			get { return this._origin; }
			set 
			{
				this._origin = value;
			}
		}		
	
		public virtual char Destination
		{
			get { return this._destination; }
			set 
			{
				this._destination = value;
			}
		}		
	
		public virtual System.DateTime DateTime
		{
			get { return this._dateTime; }
			set 
			{
				this._dateTime = value;
			}
		}		
	
		public virtual string Description
		{
			get { return this._description; }
			set 
			{
				this._description = value;
			}
		}		
	
		public virtual Orh_Emp_Employee Employee
		{
			get { return this._employee; }
			set 
			{
				this._employee = value;
			}
		}		
	
		public virtual Orh_Job_Job Job
		{
			get { return this._job; }
			set 
			{
				this._job = value;
			}
		}		
	
		public virtual Orh_Rec_FlexRetProcess FlexRetProcess
		{
			get { return this._flexRetProcess; }
			set 
			{
				this._flexRetProcess = value;
			}
		}	


		/// <summary>
		/// The hash comes only from ID, so two unsaved records that both still hold the default ID
		/// of 0 get the same hash.
		/// </summary>
		public override int GetHashCode()
		{				
			return ID.GetHashCode();
		}
	}
}
