/*
 * Holds one person's instance within a performance period as a persistent entity with an int id.
 * It carries stage and status values, results, feature and permission flags, remarks, and
 * references to the employee, appraisor, job, period and a list of competence appraisal links.
 * Most properties are plain virtual fields. The exceptions are two length-checked string setters,
 * which log and discard values over their Constraints limit, and the link list getter, which never
 * returns null. Constants.STAGE groups the stage numbering by scheme.
 */
using System;
using System.Collections.Generic;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Orh_Obj_PerformancePeriodPersonalInstance : DomainObject<int>
    {
        #region Constantes

        public struct Constants
        {
            /// <summary>
            /// Three numbering schemes share the values 0 to 3, so a stored Stage number is read
            /// against one scheme.
            /// </summary>
            public struct STAGE
            {
                /// <summary>
                /// The SMC scheme runs planification, monitoring, evaluation, finished, numbered 0
                /// to 3 in that order.
                /// </summary>
                public const int SMC_PLANIFICATION = 0;
                public const int SMC_MONITORING = 1;
                public const int SMC_EVALUATION = 2;
                public const int SMC_FINISHED = 3;
                /// <summary>
                /// This scheme runs in another order: evaluation is 0 and definition is 1, whereas
                /// the other two schemes start with planification at 0.
                /// </summary>
                public const int ZALVAVIA_EVALUATION = 0;
                public const int ZALVAVIA_DEFINITION = 1;
                public const int ZALVAVIA_MONITORING = 2;
                public const int ZALVAVIA_FINISHED = 3;
                /// <summary>
                /// Same values and order as the SMC scheme.
                /// </summary>
                public const int BELDANIX_PLANIFICATION = 0;
                public const int BELDANIX_MONITORING = 1;
                public const int BELDANIX_EVALUATION = 2;
                public const int BELDANIX_FINISHED = 3;
            };
        };
        #endregion

        #region Constraints

        /// <summary>
        /// Maximum string lengths enforced by the two validating setters below.
        /// </summary>
        public struct Constraints // Restricciones
        {
            /// <summary>
            /// Limit checked by the LastUpdateEmployeeID setter, so a 201-character value is
            /// refused.
            /// </summary>
            public const int LastUpdateEmployeeID_MAXLENGTH = 200;
            /// <summary>
            /// Limit checked by the MatrixCell setter: "A1" is kept and "A10" is refused.
            /// </summary>
            public const int MatrixCell_MAXLENGTH = 2;
        }
        #endregion

        #region Variables Locales
        /// <summary>
        /// Nullable, unlike Stage and StageStatus, which are plain ints and read 0 until set.
        /// </summary>
        private int? _responsabilitiesJobID;

        /// <summary>
        /// Stage accepts any int; nothing ties it to the STAGE constants.
        /// </summary>
        private int _stage;

        private int _stageStatus;

        /// <summary>
        /// A char has no null state, so an unset status reads as '\0'.
        /// </summary>
        private char _status;

        private String _lastUpdateEmployeeID;

        private DateTime? _lastUpdateDate;

        private String _matrixCell;

        /// <summary>
        /// Results are nullable, so "no result yet" stays apart from a result of 0.
        /// </summary>
        private double? _initialResult;

        private double? _calibrateResult;

        /// <summary>
        /// The flags are bool?, so each has a third, unset state besides true and false.
        /// </summary>
        private bool? _hasGeneralObjectives;

        private bool? _hasIndividualObjectives;

        private bool? _hasGlobalEvaluation;

        private bool? _allow360;

        private String _employeeRemarks;

        private String _appraisorRemarks;

        private String _globalEvaluationRemarks;

        private int? _appraisorType;

        private bool? _hasAutoevaluation;

        private bool? _hasResponsabilitiesEvaluation;

        private bool? _hasViewObjResultPermission;

        private bool? _hasViewRespResultPermission;

        private bool? _hasViewCompResultPermission;

        private bool? _hasViewLeaderResultPermission;

        private String _conclusionsColRemarks;

        private bool? _respAgreement;

        private bool? _colAgreement;

        private DateTime? _creationDate;
        #endregion

        #region Referencias
        private Orh_Emp_Employee _employee;

        /// <summary>
        /// Appraisor has the same type as Employee. The two references are independent, and nothing
        /// stops them from pointing to the same employee.
        /// </summary>
        private Orh_Emp_Employee _appraisor;

        private Orh_Job_Job _job;

        private Orh_Obj_PerformancePeriod _period;

        /// <summary>
        /// Created at construction, so a new instance starts with an empty list rather than null.
        /// </summary>
        private IList<R_PerformancePeriodPersonalInstance_CompetenceAppraisal> _r_PersonalInstance_CompetenceAppraisal = new List<R_PerformancePeriodPersonalInstance_CompetenceAppraisal>();
        #endregion
        #region Propiedades

        /// <summary>
        /// Name constants for criteria queries. R_PersonalInstance_CompetenceAppraisal names the
        /// collection property, whose field name differs only by its leading underscore.
        /// </summary>
        public struct Properties // PropertyNames
        {
            public const string ID = "ID";
            public const string ResponsabilitiesJobID = "ResponsabilitiesJobID";
            public const string Stage = "Stage";
            public const string StageStatus = "StageStatus";
            public const string Status = "Status";
            public const string LastUpdateEmployeeID = "LastUpdateEmployeeID";
            public const string LastUpdateDate = "LastUpdateDate";
            public const string MatrixCell = "MatrixCell";
            public const string InitialResult = "InitialResult";
            public const string CalibrateResult = "CalibrateResult";
            public const string HasGeneralObjectives = "HasGeneralObjectives";
            public const string HasIndividualObjectives = "HasIndividualObjectives";
            public const string HasGlobalEvaluation = "HasGlobalEvaluation";
            public const string Allow360 = "Allow360";
            public const string EmployeeRemarks = "EmployeeRemarks";
            public const string AppraisorRemarks = "AppraisorRemarks";
            public const string GlobalEvaluationRemarks = "GlobalEvaluationRemarks";
            public const string AppraisorType = "AppraisorType";
            public const string HasAutoevaluation = "HasAutoevaluation";
            public const string HasResponsabilitiesEvaluation = "HasResponsabilitiesEvaluation";
            public const string HasViewObjResultPermission = "HasViewObjResultPermission";
            public const string HasViewRespResultPermission = "HasViewRespResultPermission";
            public const string HasViewCompResultPermission = "HasViewCompResultPermission";
            public const string HasViewLeaderResultPermission = "HasViewLeaderResultPermission";
            public const string ConclusionsColRemarks = "ConclusionsColRemarks";
            public const string RespAgreement = "RespAgreement";
            public const string ColAgreement = "ColAgreement";
            public const string R_PersonalInstance_CompetenceAppraisal = "R_PersonalInstance_CompetenceAppraisal";
            public const string Employee = "Employee";
            public const string Appraisor = "Appraisor";
            public const string Job = "Job";
            public const string Period = "Period";
            public const string CreationDate = "CreationDate";
        }

        public virtual int? ResponsabilitiesJobID
        {
            get { return _responsabilitiesJobID; }
            set { _responsabilitiesJobID = value; }
        }

        public virtual int Stage
        {
            get { return _stage; }
            set { _stage = value; }
        }

        public virtual int StageStatus
        {
            get { return _stageStatus; }
            set { _stageStatus = value; }
        }

        public virtual char Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public virtual String LastUpdateEmployeeID
        {
            get { return _lastUpdateEmployeeID; }
            set 
            {
                // Null passes the check and is stored; only a non-null value longer than the limit
                // is refused.
                if (value != null && value.Length > Constraints.LastUpdateEmployeeID_MAXLENGTH)
                {
                    string strError = "Orh_Obj_PerformancePeriodPersonalInstance.LastUpdateEmployeeID " +
                        "MAX LEN(" + Constraints.LastUpdateEmployeeID_MAXLENGTH +
                        ") Excedida: " + value.Length + "; " + "Valor: " + value;
                    // Logs the length and full value as an error and returns without assigning.
                    // The previous value stays and the caller gets no exception.
                    Log.Write(strError, Log.ERROR);
                }
                else _lastUpdateEmployeeID = value;
            }
        }
        /// <summary>
        /// Neither string setter touches this date, so nothing in this class updates it on change.
        /// </summary>
        public virtual DateTime? LastUpdateDate
        {
            get { return _lastUpdateDate; }
            set { _lastUpdateDate = value; }
        }
        public virtual String MatrixCell
        {
            get { return _matrixCell; }
            set
            {
                // Same rule as LastUpdateEmployeeID with a two-character limit: null is stored,
                // and longer text is logged and dropped.
                if (value != null && value.Length > Constraints.MatrixCell_MAXLENGTH)
                {
                    string strError = "Orh_Obj_PerformancePeriodPersonalInstance.MatrixCell " +
                        "MAX LEN(" + Constraints.MatrixCell_MAXLENGTH +
                        ") Excedida: " + value.Length + "; " + "Valor: " + value;
                    Log.Write(strError, Log.ERROR);
                }
                else _matrixCell = value;
            }
        }
        public virtual double? InitialResult
        {
            get { return _initialResult; }
            set { _initialResult = value; }
        }
        /// <summary>
        /// InitialResult and CalibrateResult are independent; setting one never changes the other.
        /// </summary>
        public virtual double? CalibrateResult
        {
            get { return _calibrateResult; }
            set { _calibrateResult = value; }
        }
        public virtual bool? HasGeneralObjectives
        {
            get { return _hasGeneralObjectives; }
            set { _hasGeneralObjectives = value; }
        }
        public virtual bool? HasIndividualObjectives
        {
            get { return _hasIndividualObjectives; }
            set { _hasIndividualObjectives = value; }
        }
        public virtual bool? HasGlobalEvaluation
        {
            get { return _hasGlobalEvaluation; }
            set { _hasGlobalEvaluation = value; }
        }
        public virtual bool? Allow360
        {
            get { return _allow360; }
            set { _allow360 = value; }
        }
        public virtual String EmployeeRemarks
        {
            get { return _employeeRemarks; }
            set { _employeeRemarks = value; }
        }
        public virtual String AppraisorRemarks
        {
            get { return _appraisorRemarks; }
            set { _appraisorRemarks = value; }
        }
        public virtual String GlobalEvaluationRemarks
        {
            get { return _globalEvaluationRemarks; }
            set { _globalEvaluationRemarks = value; }
        }
        /// <summary>
        /// A free nullable int, with no constants or range check in this class.
        /// </summary>
        public virtual int? AppraisorType
        {
            get { return _appraisorType; }
            set { _appraisorType = value; }
        }
        public virtual bool? HasAutoevaluation
        {
            get { return _hasAutoevaluation; }
            set { _hasAutoevaluation = value; }
        }
        public virtual bool? HasResponsabilitiesEvaluation
        {
            get { return _hasResponsabilitiesEvaluation; }
            set { _hasResponsabilitiesEvaluation = value; }
        }
        public virtual bool? HasViewObjResultPermission
        {
            get { return _hasViewObjResultPermission; }
            set { _hasViewObjResultPermission = value; }
        }
        public virtual bool? HasViewRespResultPermission
        {
            get { return _hasViewRespResultPermission; }
            set { _hasViewRespResultPermission = value; }
        }
        public virtual bool? HasViewCompResultPermission
        {
            get { return _hasViewCompResultPermission; }
            set { _hasViewCompResultPermission = value; }
        }
        public virtual bool? HasViewLeaderResultPermission
        {
            get { return _hasViewLeaderResultPermission; }
            set { _hasViewLeaderResultPermission = value; }
        }
        public virtual String ConclusionsColRemarks
        {
            get { return _conclusionsColRemarks; }
            set { _conclusionsColRemarks = value; }
        }
        public virtual bool? RespAgreement
        {
            get { return _respAgreement; }
            set { _respAgreement = value; }
        }
        public virtual bool? ColAgreement
        {
            get { return _colAgreement; }
            set { _colAgreement = value; }
        }
        public virtual Orh_Emp_Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }
        /// <summary>
        /// A plain pass-through like Employee, with no check against the employee reference.
        /// </summary>
        public virtual Orh_Emp_Employee Appraisor
        {
            get
            {
                return _appraisor;
            }
            set
            {
                _appraisor = value;
            }
        }

        /// <summary>
        /// The job reference is separate from ResponsabilitiesJobID, which is a bare nullable int.
        /// Nothing here keeps the two in step.
        /// </summary>
        public virtual Orh_Job_Job Job
        {
            get { return _job; }
            set { _job = value; }
        }

        public virtual Orh_Obj_PerformancePeriod Period
        {
            get { return _period; }
            set { _period = value; }
        }

        /// <summary>
        /// Replaces a null list with a new empty one before returning, so callers can add to it
        /// without a null check.
        /// </summary>
        public virtual IList<R_PerformancePeriodPersonalInstance_CompetenceAppraisal> R_PersonalInstance_CompetenceAppraisal
        {
            get
            {
                if (_r_PersonalInstance_CompetenceAppraisal == null)
                {
                    _r_PersonalInstance_CompetenceAppraisal = new System.Collections.Generic.List<R_PerformancePeriodPersonalInstance_CompetenceAppraisal>();
                }
                return _r_PersonalInstance_CompetenceAppraisal;
            }
            // Stores whatever list it receives, including null, which the getter turns into an
            // empty list on the next read.
            set { _r_PersonalInstance_CompetenceAppraisal = value; }
        }
        public virtual DateTime? CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }
        #endregion
        #region ctors
        /// <summary>
        /// Leaves every field at its default and the link list empty.
        /// </summary>
        public Orh_Obj_PerformancePeriodPersonalInstance()
        {
        }

        /// <summary>
        /// Sets only the id; every other field keeps its default until assigned.
        /// </summary>
        public Orh_Obj_PerformancePeriodPersonalInstance(
            int id)
        {
            base.ID = id;
        }
        #endregion

        #region Methods

        /// <summary>
        /// The hash comes from ID alone, so instances with the same id hash alike whatever their
        /// stage, flags or remarks.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion
    }
}
