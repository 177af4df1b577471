/*
 * A serializable learning plan entity with an int key from DomainObject. It carries a period, a
 * status, begin, end and send dates, a global status char, remarks, and references to an employee,
 * a competence appraisal and a development process. All properties are virtual, which NHibernate
 * needs for lazy proxies. The Properties struct supplies name strings for HQL and criteria
 * queries. Constants.STATUS gives named values for the int Status.
 */
using System;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Orh_Com_LearningPlan 
    /// </summary>
    [Serializable]
    public class Orh_Com_LearningPlan : integradbaccess.Core.DomainObject<int>
    {
        /// <summary>
        /// The appraisal id is kept separately from the _competenceAppraisal reference, and this
        /// class does not keep the two in step.
        /// </summary>
        private int? _appraisalID;
        private int _period;
        private int _status;
        private System.DateTime _begin;
        private System.DateTime _end;
        /// <summary>
        /// SendDate is nullable, unlike Begin and End, which read as DateTime.MinValue until set.
        /// </summary>
        private System.DateTime? _sendDate;
        /// <summary>
        /// The global status is a single char; it reads as '\0' if never assigned.
        /// </summary>
        private char _globalStatus;
        private Orh_Com_CompetenceAppraisal _competenceAppraisal;
        private string _remarks;
        private Orh_Emp_Employee _employee;
        private Orh_Emp_EmployeeCareerDevelopmentProcess _developmentProcess;
        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public Orh_Com_LearningPlan()
        {
        }

        /// <summary>
        /// Constructor con parámetros.
        /// </summary>
        public Orh_Com_LearningPlan(int id)
        {
            // The id is stored through the base DomainObject, which GetHashCode below reads back.
            base.ID = id;
        }

        /// <summary>
        /// Null means no appraisal id is recorded; it is independent of CompetenceAppraisal.
        /// </summary>
        public virtual int? AppraisalID
        {
            get { return _appraisalID; }
            set { _appraisalID = value; }
        }
        public virtual int Period
        {
            get { return _period; }
            set { _period = value; }
        }
        /// <summary>
        /// The setter accepts any int. Nothing here restricts Status to the codes in
        /// Constants.STATUS.
        /// </summary>
        public virtual int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// The nested structs only group constants, so callers write Constants.STATUS.FIN and no
        /// instance is ever needed.
        /// </summary>
        public struct Constants
        {
            public struct STATUS
            {
                /// <summary>
                /// The three status codes are 0, 1 and 2, compared against the Status property.
                /// </summary>
                public const int PLANIF = 0;
                public const int RRHHPENDING = 1;
                public const int FIN = 2;
            }
        }
      
        public virtual System.DateTime Begin
        {
            get { return _begin; }
            set { _begin = value; }
        }
        public virtual System.DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }
        public virtual System.DateTime? SendDate
        {
            get { return _sendDate; }
            set { _sendDate = value; }
        }
        public virtual char GlobalStatus
        {
            get { return _globalStatus; }
            set { _globalStatus = value; }
        }
        /// <summary>
        /// This reference and AppraisalID are set independently; assigning one does not update the
        /// other.
        /// </summary>
        public virtual Orh_Com_CompetenceAppraisal CompetenceAppraisal
        {
            get
            {
                return _competenceAppraisal;
            }
            set
            {
                _competenceAppraisal = value;
            }
        }
        public virtual string Remarks
        {
            get
            {
                return _remarks;
            }
            set
            {
                _remarks = value;
            }
        }
        /// <summary>
        /// The employee reference is held directly, with no separate id field as AppraisalID has
        /// for the appraisal.
        /// </summary>
        public virtual Orh_Emp_Employee Employee
        {
            get
            {
                return _employee;
            }
            set
            {
                _employee = value;
            }
        }

        public virtual Orh_Emp_EmployeeCareerDevelopmentProcess DevelopmentProcess
        {
            get
            {
                return _developmentProcess;
            }
            set
            {
                _developmentProcess = value;
            }
        }

        /// <summary>
        /// The hash is taken from ID alone, so two unsaved plans that both still hold the default
        /// ID of 0 share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }


        #region Struct Properties
        /// <summary>
        /// Nombres de las propiedades de la clase de dominio, para ser usadas en cadenas HQL u otras consultas dinámicas.
        /// </summary>
        public struct Properties
        {
            /// <summary>
            /// The entity ID's name.
            /// </summary>
            public const string ID = "ID";
            /// <summary>
            /// Propiedad AppraisalID
            /// </summary>
            public const string AppraisalID = "AppraisalID";
            /// <summary>
            /// Propiedad Period
            /// </summary>
            public const string Period = "Period";
            /// <summary>
            /// Propiedad Status
            /// </summary>
            public const string Status = "Status";
            /// <summary>
            /// Propiedad Begin
            /// </summary>
            public const string Begin = "Begin";
            /// <summary>
            /// Propiedad End
            /// </summary>
            public const string End = "End";
            /// <summary>
            /// Propiedad SendDate
            /// </summary>
            public const string SendDate = "SendDate";
            /// <summary>
            /// Propiedad GlobalStatus
            /// </summary>
            public const string GlobalStatus = "GlobalStatus";
            /// <summary>
            /// Propiedad CompetenceAppraisal
            /// </summary>
            public const string CompetenceAppraisal = "CompetenceAppraisal";
            /// <summary>
            /// Propiedad Remarks
            /// </summary>
            public const string Remarks = "Remarks";
            /// <summary>
            /// Propiedad Employee
            /// </summary>
            public const string Employee = "Employee";
            /// <summary>
            /// DevelopmentProcess
            /// </summary>
            public const string DevelopmentProcess = "DevelopmentProcess";
        }
        #endregion
    }
}
