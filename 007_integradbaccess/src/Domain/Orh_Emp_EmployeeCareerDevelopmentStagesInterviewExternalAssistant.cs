/*
 * Holds contact details, an interviewer flag, a notification date and remarks for an external
 * assistant linked to one stage interview. It is a serializable domain object keyed by an int ID
 * from DomainObject. Name, Surname and Email are treated as required: their setters log and ignore
 * null as well as over-long text. Phone may be null and is checked only for length. Failed
 * assignments never throw, so callers must check the log or re-read the property to learn whether
 * a value was stored.
 */
#region

using System;
using integradbaccess.util;

#endregion

namespace integradbaccess.Domain
{
    /// <summary>
    /// Tabla: Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant
    /// </summary>
    [Serializable]
    public class Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant : integradbaccess.Core.DomainObject<int>
    {
        public struct Properties
        {
            public const string StageInterview = "StageInterview";
            /// <summary>
            /// The value keeps the spelling "Assisstant", and string lookups must match it exactly.
            /// </summary>
            public const string EmpCareerDevIntExternalAssisstantID = "EmpCareerDevIntExternalAssisstantID";
            public const string Name = "Name";
            public const string Surname = "Surname";
            public const string Email = "Email";
            public const string Phone = "Phone";
            public const string IsInterviewer = "IsInterviewer";
            public const string NotificationDate = "NotificationDate";
            public const string Remarks = "Remarks";
        }
        
        public struct Constraints
        {
			/// <summary>
			/// These limits are repeated as literals in the setters below (50, 80, 70, 20), so
			/// change both together.
			/// </summary>
			public const int Name_MAXLENGTH = 50;
			public const int Surname_MAXLENGTH = 80;
			public const int Email_MAXLENGTH = 70;
			public const int Phone_MAXLENGTH = 20;
        }        
        
        #region Private variables
        private string _name;
        private string _surname;
        private string _email;
        private string _phone;
        /// <summary>
        /// This field has three states: true, false or null.
        /// </summary>
        private Nullable<bool> _isInterviewer;
        private Nullable<DateTime> _notificationDate;
        private string _remarks;

        /// <summary>
        /// This class is not the type held in the interview's Assistants list, so setting
        /// StageInterview adds nothing to that list.
        /// </summary>
        private Orh_Emp_EmployeeCareerDevelopmentStagesInterview _stageInterview;
        #endregion

        public Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant()
        {
        }

        public Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant(int id)
        {
            ID = id;
        }
        #region Public
		public virtual string Name
        {
            get { return _name;   }
            set 
            { 
            	// A null name is logged as a NULL assignment to a non-nullable field and skipped.
            	// A 51-character name is logged with its length and text and also skipped, leaving
            	// _name unchanged.
            	if (value == null)
	            {
	                const string message = "Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant.Name" + " " + "Asignación de NULL a campo no anulable";
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	if (value.Length > 50)
	            {
	                string message = "Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant.Name" + " " + "MAX LEN(" + 50 + ") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	_name = value;
            	
            }
        }

		public virtual string Surname
        {
            get { return _surname;   }
            set 
            { 
            	// Same rules as Name, with an 80-character limit: an 81-character surname is
            	// rejected and one of 80 is accepted.
            	if (value == null)
	            {
	                const string message = "Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant.Surname" + " " + "Asignación de NULL a campo no anulable";
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	if (value.Length > 80)
	            {
	                string message = "Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant.Surname" + " " + "MAX LEN(" + 80 + ") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	_surname = value;
            	
            }
        }

		public virtual string Email
        {
            get { return _email;   }
            set 
            { 
            	// Email gets the same null and length checks with a limit of 70. No format check
            	// is made, so any string of up to 70 characters is stored.
            	if (value == null)
	            {
	                const string message = "Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant.Email" + " " + "Asignación de NULL a campo no anulable";
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	if (value.Length > 70)
	            {
	                string message = "Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant.Email" + " " + "MAX LEN(" + 70 + ") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	_email = value;
            	
            }
        }

		public virtual string Phone
        {
            get { return _phone;   }
            set 
            { 
            	// Phone is optional. Null is stored, and only strings over 20 characters are
            	// logged and dropped.
            	if (value != null && value.Length > 20)
	            {
	                string message = "Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant.Phone" + " " + "MAX LEN(" + 20 + ") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	_phone = value;
            	
            }
        }

        public virtual Nullable<bool> IsInterviewer
        {
            get { return _isInterviewer; }
            set { _isInterviewer = value; }
        }

        public virtual Nullable<DateTime> NotificationDate
        {
            get { return _notificationDate; }
            set { _notificationDate = value; }
        }

        public virtual string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }

        public virtual Orh_Emp_EmployeeCareerDevelopmentStagesInterview StageInterview
        {
            get { return _stageInterview; }
            set { _stageInterview = value; }
        }

        #endregion
        /// <summary>
        /// The hash is from ID alone, so ID must stay fixed while the object is in a hash-based
        /// collection.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
