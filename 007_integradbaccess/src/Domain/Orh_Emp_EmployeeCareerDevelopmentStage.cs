/*
 * Represents one stage of an employee career development process. It is linked to a master stage
 * and to its process, and holds dates, an order, a status and two conclusion texts. The Name and
 * Description setters enforce the lengths in Constraints: an over-long value is not stored, the
 * field keeps its previous value, and an error entry with the full rejected text is logged. No
 * exception reaches the caller. Status holds one of the chars in Constants.Status, and Properties
 * gives the property names as strings.
 */
using System;

namespace integradbaccess.Domain
{
    ///<summary>Business domain object <c>Orh_Emp_EmployeeCareerDevelopmentStage</c>.</summary>
    [Serializable]
	public class Orh_Emp_EmployeeCareerDevelopmentStage:integradbaccess.Core.DomainObject<int>
    {
        #region Struct

        /// <summary>
        /// Constantes de estado de las fases
        /// </summary>
        public struct Constants
        {
            public struct Status
            {
                /// <summary>
                /// Status is a plain char, not a nullable one. A stage whose Status was never set
                /// holds '\0', which matches none of these three codes.
                /// </summary>
                public const char STATUS_ACTIVE = 'A';
                public const char STATUS_FINISHED = 'F';
                public const char STATUS_CLOSED = 'C';
            }
        }
        public struct Constraints
        {
            /// <summary>
            /// The limits are inclusive: a Name of exactly 100 characters is stored, while one of
            /// 101 is rejected.
            /// </summary>
            public const int Name_MAXLENGTH = 100;
            public const int Description_MAXLENGTH = 2000;
        }
        public struct Properties
        {
            public const string ID = "ID";
            public const string Name = "Name";
            public const string Description = "Description";
            public const string StartDate = "StartDate";
            public const string EndDate = "EndDate";
            public const string Order = "Order";
            public const string Status = "Status";
            public const string MasterStage = "MasterStage";
            public const string Process = "Process";
            public const string ConclusionCareerManager = "ConclusionCareerManager";
            public const string ConclusionEmployee = "ConclusionEmployee";
        }

        #endregion

        #region Atributos

        private string _name;
        private string _description;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private int? _order;
        private char _status;
        private string _conclusionCareerManager;
        private string _conclusionEmployee;

        private Orh_Emp_EmployeeCareerDevelopmentMasterStage _masterStage;
        private Orh_Emp_EmployeeCareerDevelopmentProcess _process;
		#endregion
		#region Constructors
		public Orh_Emp_EmployeeCareerDevelopmentStage() { }
		public Orh_Emp_EmployeeCareerDevelopmentStage( int id )
		{
			base.ID = id;
		}
		#endregion
		#region Properties
        public virtual string Name
        {
            get { return _name; }
            // Null passes the check and clears the name. For example, setting a 150-character name
            // on a stage named "Stage 1" leaves "Stage 1" in place and logs the length 150 and the
            // text. The log is the caller's only signal, so read the property back if the stored
            // value must be confirmed.
            set {
                if ((value != null) && (value.Length > Constraints.Name_MAXLENGTH))
                {
                    //no asigna el valor y registra un error
                    String cadena = "Orh_Emp_EmployeeCareerDevelopmentStage.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(cadena, integradbaccess.util.Log.ERROR);
                }
                else
                    _name = value;
            }
        }

        

        public virtual string Description
        {
            get { return _description; }
            // Follows the same rule as Name, with a 2000-character limit; a null value is stored
            // as is.
            set {
                if ((value != null) && (value.Length > Constraints.Description_MAXLENGTH))
                {
                    //no asigna el valor y registra un error
                    String cadena = "Orh_Emp_EmployeeCareerDevelopmentStage.Description MAX LEN(" + Constraints.Description_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(cadena, integradbaccess.util.Log.ERROR);
                }
                else
                    _description = value;
            }
        }

        public virtual Nullable<DateTime> StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public virtual Nullable<DateTime> EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public virtual Nullable<Int32> Order
        {
            get { return _order; }
            set { _order = value; }
        }

        public virtual char Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public virtual Orh_Emp_EmployeeCareerDevelopmentMasterStage MasterStage
        {
            get { return _masterStage; }
            set { _masterStage = value; }
        }

        public virtual Orh_Emp_EmployeeCareerDevelopmentProcess Process
        {
            get { return _process; }
            set { _process = value; }
        }

        /// <summary>
        /// Unlike Name and Description, the two conclusion texts are stored without any length
        /// check, however long they are.
        /// </summary>
        public virtual string ConclusionCareerManager
        {
            get { return _conclusionCareerManager; }
            set { _conclusionCareerManager = value; }
        }

        public virtual string ConclusionEmployee
        {
            get { return _conclusionEmployee; }
            set { _conclusionEmployee = value; }
        }

        /// <summary>
        /// The hash depends on ID alone, so an instance put in a hash set before its ID changes
        /// stays filed under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion
	}
}
