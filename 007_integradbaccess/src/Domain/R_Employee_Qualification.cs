/*
 * Entity linking an employee to a qualification, keyed by a composite ID held in the nested
 * DomainObjectID class: a not-consolidated flag, the qualification ID and the employee ID. It
 * carries centre name, dates, remarks and flags, plus many-to-one references to the qualification,
 * its status and the employee. The top-level IsNotConsolidated, QualificationID and EmployeeID
 * properties read through to that composite key. The Properties struct lists property names as
 * strings, with the key parts given as "ID."-prefixed paths.
 */
using System;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
    [Serializable]
    public class R_Employee_Qualification : DomainObject<R_Employee_Qualification.DomainObjectID>
    {


        #region 1 Attributes

        /// <summary>
        /// Length limits checked by the CentreName and Remarks setters.
        /// </summary>
        public struct Constraints
        {
            public const int CentreName_MAXLENGTH = 80;
            public const int Remarks_MAXLENGTH = 300;
        }

        #region CentreName
        private string _centreName= null;

        /// <summary>
        /// CentreName
        /// </summary>
        public virtual string CentreName
        {
            get { return _centreName; }
            set
            {
                // Null is accepted here, but a value over 80 characters is logged as an error and
                // dropped, so an 81-character name leaves _centreName unchanged without throwing.
                if (value != null && value.Length > Constraints.CentreName_MAXLENGTH)
                {
                    string strMessage = "R_Employee_Qualification.CentreName MAX LEN("
                                                + Constraints.CentreName_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(strMessage, integradbaccess.util.Log.ERROR);
                }
                else _centreName = value;
            }
        }
        #endregion


        #region BeginDate
        private DateTime? _beginDate = null;

        /// <summary>
        /// BeginDate
        /// </summary>
        public virtual DateTime? BeginDate
        {
            get { return _beginDate; }
            set
            {
                _beginDate = value;
            }
        }
        #endregion


        #region EndDate
        private DateTime? _endDate = null;

        /// <summary>
        /// EndDate
        /// </summary>
        public virtual DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
            }
        }
        #endregion


        #region Remarks
        private string _remarks= null;

        /// <summary>
        /// Remarks
        /// </summary>
        public virtual string Remarks
        {
            get { return _remarks; }
            set
            {
                // Same rule as CentreName with a limit of 300: a longer text is logged and the
                // previous remarks are kept.
                if (value != null && value.Length > Constraints.Remarks_MAXLENGTH)
                {
                    string strMessage = "R_Employee_Qualification.Remarks MAX LEN("
                                                + Constraints.Remarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    integradbaccess.util.Log.Write(strMessage, integradbaccess.util.Log.ERROR);
                }
                else _remarks = value;
            }
        }
        #endregion


        #region IsDeleted
        private bool? _isDeleted = null;

        /// <summary>
        /// IsDeleted
        /// </summary>
        public virtual bool? IsDeleted
        {
            get { return _isDeleted; }
            set
            {
                _isDeleted = value;
            }
        }
        #endregion


        #region LastUpdate
        private DateTime? _lastUpdate = null;

        /// <summary>
        /// LastUpdate
        /// </summary>
        public virtual DateTime? LastUpdate
        {
            get { return _lastUpdate; }
            set
            {
                _lastUpdate = value;
            }
        }
        #endregion

        #endregion

        #region 2 Associations

        /// <summary>
        /// Relación N a 1 con Gen_AdministrationItem
        /// </summary>
        #region Qualification
        private Gen_AdministrationItem _qualification;
        /// <summary>
        /// Qualification
        /// </summary>
        public virtual Gen_AdministrationItem Qualification
        {
            get { return _qualification; }
            set
            {
                _qualification = value;
            }
        }
        #endregion


        /// <summary>
        /// Relación N a 1 con Orh_Emp_Employee
        /// </summary>
        #region Employee
        private Orh_Emp_Employee _employee;
        /// <summary>
        /// Employee
        /// </summary>
        public virtual Orh_Emp_Employee Employee
        {
            get { return _employee; }
            set
            {
                _employee = value;
            }
        }
        #endregion


        /// <summary>
        /// Relación N a 1 con Gen_AdministrationItem
        /// </summary>
        #region QualificationStatus
        private Gen_AdministrationItem _qualificationStatus;
        /// <summary>
        /// QualificationStatus
        /// </summary>
        public virtual Gen_AdministrationItem QualificationStatus
        {
            get { return _qualificationStatus; }
            set
            {
                _qualificationStatus = value;
            }
        }
        #endregion



        #endregion

        #region 3 Constructors
        public R_Employee_Qualification()
        {

        }

        /// <summary>
        /// The composite ID is set as a whole; its three parts cannot be changed one at a time from
        /// outside because their setters are protected.
        /// </summary>
        public R_Employee_Qualification(R_Employee_Qualification.DomainObjectID id)
        {
            this.ID = id;
        }
        #endregion

        #region 4 Identity (composite)

        /// <summary>
        /// These three read-only properties read from the id field of the base class, so they
        /// depend on an ID having been assigned first.
        /// </summary>
        public virtual bool IsNotConsolidated
        {
            get { return this.id.IsNotConsolidated; }
        }
        public virtual int QualificationID
        {
            get { return this.id.QualificationID; }
        }
        public virtual int EmployeeID
        {
            get { return this.id.EmployeeID; }
        }

        /// <summary>
        /// Composite key class whose equality and hash both cover all three fields, so two keys
        /// with the same flag, qualification and employee count as the same identity.
        /// </summary>
        [Serializable]
        public class DomainObjectID
        {
            #region 4.1 Attributes

            private bool _isNotConsolidated;

            private int _qualificationID;

            private int _employeeID;

            #endregion

            #region 4.2 Constructors
            public DomainObjectID() { }

            public DomainObjectID(bool IsNotConsolidated, int QualificationID, int EmployeeID)
            {
                this._isNotConsolidated = IsNotConsolidated;
                this._qualificationID = QualificationID;
                this._employeeID = EmployeeID;
            }
            #endregion
            #region 4.3 Function members

            public bool IsNotConsolidated
            {
                get { return this._isNotConsolidated; }
                protected set { this._isNotConsolidated = value; }
            }


            public int QualificationID
            {
                get { return this._qualificationID; }
                protected set { this._qualificationID = value; }
            }



            public int EmployeeID
            {
                get { return this._employeeID; }
                protected set { this._employeeID = value; }
            }



            /// <summary>
            /// Checks run in order: same reference, null, type via "as", then each field. Because
            /// of "as", an instance of a subclass of DomainObjectID can also compare equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == this)
                {
                    return true;
                }

                if (obj == null)
                {
                    return false;
                }

                R_Employee_Qualification.DomainObjectID id = obj as R_Employee_Qualification.DomainObjectID;
                if (id == null)
                {
                    return false;
                }

                if (this.IsNotConsolidated != id.IsNotConsolidated)
                {
                    return false;
                }

                if (this.QualificationID != id.QualificationID)
                {
                    return false;
                }

                if (this.EmployeeID != id.EmployeeID)
                {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                // XOR of the three field hashes, where an int hashes to itself and a bool to 1 or
                // 0. For (false, 5, 7) this gives 0^5^7 = 2, and (false, 7, 5) gives 2 as well;
                // such swapped keys collide, but Equals still tells them apart.
                return this.IsNotConsolidated.GetHashCode() ^ this.QualificationID.GetHashCode() ^ this.EmployeeID.GetHashCode();
            }
            #endregion
        }


        #endregion

        #region 10 Serialization
        /// <summary>
        /// Passes the hash on to the composite ID, so it follows the XOR rule of
        /// DomainObjectID.GetHashCode.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region 11 Constants
        public struct Properties
        {
            public const string Status = "Status";
            public const string CentreName = "CentreName";
            public const string BeginDate = "BeginDate";
            public const string EndDate = "EndDate";
            public const string Remarks = "Remarks";
            public const string IsDeleted = "IsDeleted";
            public const string LastUpdate = "LastUpdate";
            public const string Qualification = "Qualification";
            public const string Employee = "Employee";
            public const string QualificationStatus = "QualificationStatus";

            public struct CompositeID
            {
                /// <summary>
                /// The "ID." prefix turns these names into property paths to the parts of the
                /// composite key rather than to top-level properties.
                /// </summary>
                public const string IsNotConsolidated = "ID.IsNotConsolidated";
                public const string QualificationID = "ID.QualificationID";
                public const string EmployeeID = "ID.EmployeeID";
            }
        }
        #endregion
    }
}
