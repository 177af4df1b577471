/*
 * Describes an employee's career development process as a serializable domain object with an int
 * ID from DomainObject. It links the employee, a creator, a type item and the current stage, and
 * it records status, creation and update data and remarks. Status is a char meant to hold one of
 * the Constants.Status codes, but its setter accepts any char. Only the two length-limited text
 * fields validate input, and they log failures and keep the old value instead of throwing.
 */
#region

using System;
using integradbaccess.util;

#endregion

namespace integradbaccess.Domain
{
    /// <summary>
    /// Tabla: Orh_Emp_EmployeeCareerDevelopmentProcess
    /// </summary>
    [Serializable]
    public class Orh_Emp_EmployeeCareerDevelopmentProcess : integradbaccess.Core.DomainObject<int>
    {
        public struct Constants
        {
			public struct Status
			{
				/// <summary>
				/// These are plain char codes. A new object's Status is '\0' until it is set, which
				/// matches none of them.
				/// </summary>
				public const char STATUS_PLANNING = 'P';
				public const char STATUS_ACTIVE = 'A';
				public const char STATUS_HISTORIC = 'H';
				public const char STATUS_CANCELED = 'C';
				public const char STATUS_DELAYED = 'D';
			}
        }

        public struct Properties
        {
            public const string Employee = "Employee";
            public const string Id = "Id";
            public const string Status = "Status";
            public const string CreatorFullname = "CreatorFullname";
            public const string CreationDate = "CreationDate";
            public const string LastUpdate = "LastUpdate";
            public const string LastUpdateEmployee = "LastUpdateEmployee";
            public const string Remarks = "Remarks";
            public const string Type = "Type";
            public const string Creator = "Creator";
            public const string CurrentStage = "CurrentStage";
        }
        
        public struct Constraints
        {
			/// <summary>
			/// The setters compare against literal 50s, not these constants, so a changed limit has
			/// to be edited in both places.
			/// </summary>
			public const int CreatorFullname_MAXLENGTH = 50;
			public const int LastUpdateEmployee_MAXLENGTH = 50;
        }        
        
        #region Private variables
        /// <summary>
        /// Defaults on a new instance are Status '\0', CreationDate DateTime.MinValue, LastUpdate
        /// null and null strings.
        /// </summary>
        private char _status;
        private string _creatorFullname;
        private DateTime _creationDate;
        private Nullable<DateTime> _lastUpdate;
        private string _lastUpdateEmployee;
        private string _remarks;

        private Gen_AdministrationItem _type;
        private Orh_Emp_Employee _creator;
        private Orh_Emp_Employee _employee;
        /// <summary>
        /// This is a plain reference to a stage entity. Nothing in this class checks that the stage
        /// belongs to this process.
        /// </summary>
        private Orh_Emp_EmployeeCareerDevelopmentStage _currentStage;
        #endregion

        public Orh_Emp_EmployeeCareerDevelopmentProcess()
        {
        }

        public Orh_Emp_EmployeeCareerDevelopmentProcess(int id)
        {
            ID = id;
        }
        #region Public
        public virtual char Status
        {
            get { return _status; }
            set { _status = value; }
        }

		public virtual string CreatorFullname
        {
            get { return _creatorFullname;   }
            set 
            { 
            	// CreatorFullname is treated as required. Null is logged and ignored, and so is
            	// anything over 50 characters: a 51-character name leaves the field as it was. No
            	// exception reaches the caller, so a failed assignment shows only in the log.
            	if (value == null)
	            {
	                const string message = "Orh_Emp_EmployeeCareerDevelopmentProcess.CreatorFullname" + " " + "Asignación de NULL a campo no anulable";
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	if (value.Length > 50)
	            {
	                string message = "Orh_Emp_EmployeeCareerDevelopmentProcess.CreatorFullname" + " " + "MAX LEN(" + 50 + ") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	_creatorFullname = value;
            	
            }
        }

        public virtual DateTime CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        public virtual Nullable<DateTime> LastUpdate
        {
            get { return _lastUpdate; }
            set { _lastUpdate = value; }
        }

		public virtual string LastUpdateEmployee
        {
            get { return _lastUpdateEmployee;   }
            set 
            { 
            	// Unlike CreatorFullname, null is accepted here and clears the field. Only strings
            	// longer than 50 characters are logged and dropped.
            	if (value != null && value.Length > 50)
	            {
	                string message = "Orh_Emp_EmployeeCareerDevelopmentProcess.LastUpdateEmployee" + " " + "MAX LEN(" + 50 + ") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	_lastUpdateEmployee = value;
            	
            }
        }

        public virtual string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }

        public virtual Gen_AdministrationItem Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public virtual Orh_Emp_Employee Creator
        {
            get { return _creator; }
            set { _creator = value; }
        }

        public virtual Orh_Emp_Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }

        public virtual Orh_Emp_EmployeeCareerDevelopmentStage CurrentStage
        {
            get { return _currentStage; }
            set { _currentStage = value; }
        }

        #endregion
        /// <summary>
        /// The hash depends only on ID, so ID must not change while the object is a key in a
        /// dictionary or a member of a hash set.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
