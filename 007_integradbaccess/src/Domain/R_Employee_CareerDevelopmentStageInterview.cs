/*
 * Links an employee to a career development stage interview as an NHibernate entity with a
 * composite id of two ints, StageID and StageEmployeeID. The nested DomainObjectID stores the pair
 * and gives value equality and an XOR hash over it. The outer class exposes the pair read-only
 * through properties that read the inherited id field, and it carries references to the interview
 * and employee objects. Properties lists the property names as strings.
 */
using System;

namespace integradbaccess.Domain
{
    [System.Serializable()]
    public class R_Employee_CareerDevelopmentStageInterview : integradbaccess.Core.DomainObject<R_Employee_CareerDevelopmentStageInterview.DomainObjectID>
    {
        #region Constructors

        public R_Employee_CareerDevelopmentStageInterview() { }

        public R_Employee_CareerDevelopmentStageInterview(DomainObjectID id)
        {
            base.ID = id;
        }

        #endregion
        #region Composite Id Properties

        /// <summary>
        /// Read-only; the key parts change only when a new DomainObjectID is assigned as the id.
        /// </summary>
        public virtual int StageID
        {
            get { return id.StageID; }
        }

        public virtual int StageEmployeeID
        {
            get { return id.StageEmployeeID; }
        }

        #endregion
        #region Stage

        /// <summary>
        /// The interview and employee references are separate from the key ints; their setters do
        /// not update StageID or StageEmployeeID.
        /// </summary>
        private Orh_Emp_EmployeeCareerDevelopmentStagesInterview _stageInterview;

        public virtual Orh_Emp_EmployeeCareerDevelopmentStagesInterview StageInterview
        {
            get { return _stageInterview; }
            set { _stageInterview = value; }
        }

        #endregion

        #region Employee

        private Orh_Emp_Employee _employee;

        public virtual Orh_Emp_Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }

        #endregion

        #region HashCode

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        #region Class "DomainObjectID"

        [System.Serializable()]
        public class DomainObjectID
        {
            #region Constructors

            public DomainObjectID() { }

            /// <summary>
            /// The parameter names match the property names, and the values go straight into the
            /// backing fields without checks.
            /// </summary>
            public DomainObjectID(int StageID, int StageEmployeeID)
            {
                _stageID = StageID;
                _stageEmployeeID = StageEmployeeID;
            }

            #endregion
            #region Composite ID Properties

            #region StageID

            private int _stageID;
            public int StageID
            {
                get { return _stageID; }
                protected set { _stageID = value; }
            }

            #endregion
            #region StageEmployeeID

            private int _stageEmployeeID;
            public int StageEmployeeID
            {
                get { return _stageEmployeeID; }
                protected set { _stageEmployeeID = value; }
            }

            #endregion

            #endregion

            #region Equals & GetHashCode

            /// <summary>
            /// Two keys are equal when both ints match; e.g. (4, 12) equals another (4, 12)
            /// instance but not (12, 4).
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

                DomainObjectID compositeKey = obj as DomainObjectID;

                if (compositeKey == null)
                {
                    return false;
                }
                if (StageID != compositeKey.StageID)
                {
                    return false;
                }
                if (StageEmployeeID != compositeKey.StageEmployeeID)
                {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                // XOR of the two ints' hashes: (4, 12) and (12, 4) both hash to 8, which is
                // allowed because Equals still tells them apart.
                return StageID.GetHashCode() ^ StageEmployeeID.GetHashCode();
            }

            #endregion
        }

        #endregion

        #region Properties

        /// <summary>
        /// StageID and StageEmployeeID are listed as top-level names, not as "ID." paths.
        /// </summary>
        public struct Properties
        {
            public const string StageID = "StageID";
            public const string StageEmployeeID = "StageEmployeeID";

            public const string StageInterview = "StageInterview";
            public const string Employee = "Employee";
        }

        #endregion
    }
}
