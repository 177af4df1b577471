/*
 * Models one entry/exit record of an employee as a persistable object, keyed by the employee id
 * together with the entry date, so one employee can have several records. The nested
 * DomainObjectID holds that pair with value equality, and the EmployeeId and InDate properties
 * read through to it. The other properties carry the exit date, exit notes, a daily percentage,
 * and links to the employee and to administration items. The Properties constants give their names
 * for use in criteria queries.
 */
using System;

using integradbaccess.Core;

using integradbaccess.util;

namespace integradbaccess.Domain
{
    [Serializable()]
    public class Orh_Emp_EmployeeInOut : DomainObject<Orh_Emp_EmployeeInOut.DomainObjectID>
    {
        #region Constraint Constants

        /// Contains all constraints of this class.
        public struct Constraints
        {
            /// The maximum length of the attribute <see cref="OutNotes" />.
            public const int OutNotes_MAXLENGTH = 500;

        }

        #endregion

        #region Property Name Constants

        /// Contains all property names of this class.
        public struct Properties
        {
            /// The name of the property <see cref="ID" />.
            public const string ID = "ID";

            /// The name of the property <see cref="InDate" />.
            public const string InDate = "InDate";
            /// The name of the property <see cref="OutDate" />.
            public const string OutDate = "OutDate";
            /// The name of the property <see cref="OutNotes" />.
            public const string OutNotes = "OutNotes";
            /// The name of the property <see cref="DailyPercent" />.
            public const string DailyPercent = "DailyPercent";

            /// The name of the property <see cref="Employee" />.
            public const string Employee = "Employee";
            /// The name of the property <see cref="InReason" />.
            public const string InReason = "InReason";
            /// The name of the property <see cref="EmpContractType" />.
            public const string EmpContractType = "EmpContractType";
            /// The name of the property <see cref="EmpContractCenter" />.
            public const string EmpContractCenter = "EmpContractCenter";
            /// The name of the property <see cref="OutReason" />.
            public const string OutReason = "OutReason";
            /// The name of the property <see cref="Agreement" />.
            public const string Agreement = "Agreement";
            /// <summary>
            /// Paths into the composite key, for criteria that filter on one part of it, such as
            /// ID.InDate.
            /// </summary>
            public struct CompositeID
            {
                public const string EmployeeId = "ID.EmployeeId";
                public const string InDate = "ID.InDate";
            }
        }
        #endregion

        #region DomainObjectID
        public Orh_Emp_EmployeeInOut()
        {
        }

        /// <summary>
        /// Sets only the key; every other property stays null or default.
        /// </summary>
        public Orh_Emp_EmployeeInOut(DomainObjectID id)
        {
            this.ID = id;
        }

        /// <summary>
        /// Composite key class. NHibernate compares composite keys through Equals and GetHashCode,
        /// so both must agree on the same two fields.
        /// </summary>
        [Serializable()]
        public class DomainObjectID
        {
            public DomainObjectID()
            {
            }
            private int _employeeId;
            public int EmployeeId
            {
                get { return _employeeId; }
                // The setters are protected, so outside code can fix the key only through the
                // two-argument constructor.
                protected set { _employeeId = value; }
            }

            private DateTime _inDate;
            public DateTime InDate
            {
                get { return _inDate; }
                protected set { _inDate = value; }
            }

             #region DomainObjectID Members

            public DomainObjectID(int EmployeeId, DateTime InDate)
            {
                this._employeeId = EmployeeId;
                this._inDate = InDate;
            }

            /// <summary>
            /// Two keys are equal when both EmployeeId and InDate match exactly. DateTime
            /// comparison includes the time part, so the same day at a different time is a
            /// different key.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if (obj == null) return false;

                Orh_Emp_EmployeeInOut.DomainObjectID thatBO = obj as Orh_Emp_EmployeeInOut.DomainObjectID;
                if (thatBO == null) return false;

				if (EmployeeId != thatBO.EmployeeId)
				{
					return false;
				}
				if (InDate != thatBO.InDate)
				{
					return false;
				}
          
				return true;
            }

            public override int GetHashCode()
            {
                // XOR of the two hashes agrees with Equals: equal keys always give equal hashes,
                // while different keys may collide.
                return  EmployeeId.GetHashCode() ^ InDate.GetHashCode();
            }

            #endregion
        }

        /// @hibernate.property
        public virtual int EmployeeId
        {
            // Reads from the id field held by the base class, so the value follows the key and has
            // no setter of its own.
            get { return id.EmployeeId; }
        }
        /// @hibernate.property
        public virtual DateTime InDate
        {
            get { return id.InDate; }
        }

        #endregion
        
        /// @hibernate.property
        private DateTime? _outDate;
        public virtual DateTime? OutDate
        {
            get { return _outDate; }
            set { _outDate = value; }
        }

        /// @hibernate.property
        public virtual string OutNotes
        {
            get { return _outNotes; }
            set
            {
                // Text over 500 characters is logged with its full value and dropped, keeping the
                // previous notes; null and shorter text are stored. The literal 500 must stay in
                // step with Constraints.OutNotes_MAXLENGTH, which this check does not read.
                // Example: a 501-character note leaves OutNotes unchanged.
                if (value != null  
                    && value.Length > 500)
                {
					string logThis = "Orh_Emp_EmployeeInOut.OutNotes MAX LEN(" + 500 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(logThis, Log.WARN);
                    return;
                }
                _outNotes = value;
            }
        }
        private string _outNotes;

        /// @hibernate.property
        private double? _dailyPercent;
        public virtual double? DailyPercent
        {
            get { return _dailyPercent; }
            set { _dailyPercent = value; }
        }

        /// @hibernate.many-to-one column="Emp_Id" update="false" insert="false"
        private Orh_Emp_Employee _employee;
        public virtual Orh_Emp_Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }

        /// @hibernate.many-to-one column="InReasonIds" cascade="none"
        private Gen_AdministrationItem _inReason;
        public virtual Gen_AdministrationItem InReason
        {
            get { return _inReason; }
            set { _inReason = value; }
        }

        /// @hibernate.many-to-one column="EmpContractTypeIds" cascade="none"
        private Gen_AdministrationItem _empContractType;
        public virtual Gen_AdministrationItem EmpContractType
        {
            get { return _empContractType; }
            set { _empContractType = value; }
        }

        /// @hibernate.many-to-one column="EmpContractCenterIds" cascade="none"
        private Gen_AdministrationItem _empContractCenter;
        public virtual Gen_AdministrationItem EmpContractCenter
        {
            get { return _empContractCenter; }
            set { _empContractCenter = value; }
        }

        /// @hibernate.many-to-one column="OutReasonIds" cascade="none"
        private Gen_AdministrationItem _outReason;
        public virtual Gen_AdministrationItem OutReason
        {
            get { return _outReason; }
            set { _outReason = value; }
        }

        /// @hibernate.many-to-one column="AgreementIds" cascade="none"
        private Gen_AdministrationItem _agreement;
        public virtual Gen_AdministrationItem Agreement
        {
            get { return _agreement; }
            set { _agreement = value; }
        }

        /// <summary>
        /// The hash comes from the key alone, so two instances with equal keys hash alike whatever
        /// their other fields hold.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }
}
