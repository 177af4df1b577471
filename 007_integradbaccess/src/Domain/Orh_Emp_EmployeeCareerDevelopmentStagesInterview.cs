/*
 * Models an interview within a career development stage as a serializable domain object keyed by
 * an int ID from DomainObject. It stores place, date, planned duration, description, a char status
 * with remarks, the owning stage and a list of assistant link objects. Place and PlannedDuration
 * accept null but log and ignore text over their limits. The Assistants getter never returns null.
 */
#region

using System;
using System.Collections.Generic;
using integradbaccess.util;

#endregion

namespace integradbaccess.Domain
{
    /// <summary>
    /// Tabla: Orh_Emp_EmployeeCareerDevelopmentStagesInterview
    /// </summary>
    [Serializable]
    public class Orh_Emp_EmployeeCareerDevelopmentStagesInterview : integradbaccess.Core.DomainObject<int>
    {
        public struct Constants
        {
			public struct Status
			{
				/// <summary>
				/// Status accepts any char, and these are the named codes. Note that POSTPONED is
				/// 'A' while CANCELED is 'X'.
				/// </summary>
				public const char CONFIRMED = 'C';
				public const char CANCELED = 'X';
				public const char PLANNED = 'P';
				public const char POSTPONED = 'A';
			}
        }

        public struct Properties
        {
            public const string Stage = "Stage";
            public const string Place = "Place";
            public const string Date = "Date";
            public const string PlannedDuration = "PlannedDuration";
            public const string Description = "Description";
            public const string Status = "Status";
            public const string StatusRemarks = "StatusRemarks";
            public const string ID = "ID";
            public const string Assistants = "Assistants";
        }
        
        public struct Constraints
        {
			/// <summary>
			/// The setters use literal 200 and 100 rather than these constants, so the two must be
			/// kept in step.
			/// </summary>
			public const int Place_MAXLENGTH = 200;
			public const int PlannedDuration_MAXLENGTH = 100;
        }        
        
        #region Private variables
        private string _place;
        private Nullable<DateTime> _date;
        /// <summary>
        /// Duration is stored as free text of up to 100 characters, not as a number or TimeSpan.
        /// </summary>
        private string _plannedDuration;
        private string _description;
        private char _status;
        private string _statusRemarks;

        private Orh_Emp_EmployeeCareerDevelopmentStage _stage;
        /// <summary>
        /// Starts as an empty list, so assistants can be added to a new interview without a null
        /// check.
        /// </summary>
        private IList<R_Employee_CareerDevelopmentStageInterview> _assistants = new List<R_Employee_CareerDevelopmentStageInterview>();
        #endregion

        public Orh_Emp_EmployeeCareerDevelopmentStagesInterview()
        {
        }

        public Orh_Emp_EmployeeCareerDevelopmentStagesInterview(int id)
        {
            ID = id;
        }
        #region Public
		public virtual string Place
        {
            get { return _place;   }
            set 
            { 
            	// Null clears Place. A string longer than 200 characters is logged with its full
            	// value and ignored, so a 201-character place leaves the previous one in place.
            	if (value != null && value.Length > 200)
	            {
	                string message = "Orh_Emp_EmployeeCareerDevelopmentStagesInterview.Place" + " " + "MAX LEN(" + 200 + ") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	_place = value;
            	
            }
        }

        public virtual Nullable<DateTime> Date
        {
            get { return _date; }
            set { _date = value; }
        }

		public virtual string PlannedDuration
        {
            get { return _plannedDuration;   }
            set 
            { 
            	if (value != null && value.Length > 100)
	            {
	                string message = "Orh_Emp_EmployeeCareerDevelopmentStagesInterview.PlannedDuration" + " " + "MAX LEN(" + 100 + ") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	_plannedDuration = value;
            	
            }
        }

        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public virtual char Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public virtual string StatusRemarks
        {
            get { return _statusRemarks; }
            set { _statusRemarks = value; }
        }

        public virtual Orh_Emp_EmployeeCareerDevelopmentStage Stage
        {
            get { return _stage; }
            set { _stage = value; }
        }

        public virtual IList<R_Employee_CareerDevelopmentStageInterview> Assistants
        {
            get
            {
                // The setter may assign null, but the next get replaces it with a new empty list,
                // so callers can always add to Assistants directly. That list is a fresh instance,
                // not one any earlier reader held.
                if (_assistants == null)
                {
                    _assistants = new List<R_Employee_CareerDevelopmentStageInterview>();
                }
                return _assistants;
            }
            set { _assistants = value; }
        }

        #endregion
        /// <summary>
        /// The hash is from ID alone, so it shifts if ID changes after the object is hashed.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
