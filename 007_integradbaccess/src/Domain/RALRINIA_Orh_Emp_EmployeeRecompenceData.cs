/*
 * Holds the monthly figures for one employee: gross and earned salary plus two further amounts.
 * The record is keyed by a composite DomainObjectID made of an employee ID and a date. EmployeeID
 * and Date are read-only views of that key, read through the base class's id field. DomainObjectID
 * defines value equality and hashing, so two keys with the same pair count as the same row, and
 * Properties.CompositeID gives the dotted paths to the key parts.
 */
using System;
using integradbaccess.Domain;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Objecto de domínio que representa os dados dos indicadores recompensáveis (mensais).
    /// </summary>
    [Serializable]
    public class RALRINIA_Orh_Emp_EmployeeRecompenceData : DomainObject<RALRINIA_Orh_Emp_EmployeeRecompenceData.DomainObjectID>
    {
        #region Private Variables
        /// <summary>
        /// All four amounts are plain doubles, so they default to 0 and cannot mark a missing
        /// value.
        /// </summary>
        private double _grossSalary;
        private double _earnedSalary;
        private double _plus;
        private double _plus2;
        #endregion

        #region Constructor
        public RALRINIA_Orh_Emp_EmployeeRecompenceData()
        {
        }

        public RALRINIA_Orh_Emp_EmployeeRecompenceData(DomainObjectID id)
        {
            this.ID = id;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Read-only; the employee changes only when a new DomainObjectID is assigned.
        /// </summary>
        public virtual int EmployeeID
        {
            get { return this.id.EmployeeID; }   
        }       

        public virtual DateTime Date
        {
            get { return this.id.Date; }
        }      

        public virtual double GrossSalary
        {
            get
            {
                return _grossSalary;
            }
            set
            {
                _grossSalary = value;
            }
        }

        public virtual double EarnedSalary
        {
            get
            {
                return _earnedSalary;
            }
            set
            {
                _earnedSalary = value;
            }
        }

        public virtual double Plus
        {
            get
            {
                return _plus;
            }
            set
            {        
                _plus = value;
            }
        }

        public virtual double Plus2
        {
            get
            {
                return _plus2;
            }
            set
            {
                _plus2 = value;
            }
        }

        #endregion

        /// <summary>
        /// Delegates to the key's GetHashCode, which combines the employee ID and the date.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        #region Nested type: DomainObjectID
        [Serializable]
        public class DomainObjectID
        {
            #region Constructors
            public DomainObjectID()
            {
                
            }

            public DomainObjectID(Int32 EmployeeID, DateTime Date)
            {
                this._employeeID = EmployeeID;
                this._date = Date;
            }
            #endregion

            #region Public Properties
            public Int32 EmployeeID
            {
                get { return this._employeeID; }
                // The setters are protected, so outside code sets the pair through the
                // two-argument constructor; the parameterless constructor leaves the employee ID
                // at 0 and Date at DateTime.MinValue.
                protected set { this._employeeID = value; }

            }
            

            public DateTime Date
            {
                get { return this._date; }
                protected set { this._date = value; }
            }


            #region Private Variables
            private Int32 _employeeID;
            private DateTime _date;
            
            #endregion
            #endregion

            /// <summary>
            /// Compares by value: the same reference is equal, and null or a non-DomainObjectID is
            /// not; otherwise both EmployeeID and Date must match, including the time of day.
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

                DomainObjectID p = obj as DomainObjectID;

                if (p == null)
                {
                    return false;
                }
                //inicio:comparação
                if (this.EmployeeID != p.EmployeeID) return false;
                if (this.Date != p.Date) return false;
                //fim:comparação

                return true;
            }

            public override int GetHashCode()
            {
                // XOR of the hashes of both parts, so equal keys always hash alike, as Equals
                // requires; distinct keys may still share a hash code.
                return (this.EmployeeID.GetHashCode() ^
                this.Date.GetHashCode());
            }

        }
        #endregion

        #region Nested type: Properties
        public struct Properties
        {
            public const string ID = "ID";
            public const string GrossSalary = "GrossSalary";
            public const string EarnedSalary = "EarnedSalary";
            public const string Plus = "Plus";
            public const string Plus2 = "Plus2";
            
            #region Nested type: CompositeID
            /// <summary>
            /// Paths into the composite key, written as ID.part because the parts live on the ID
            /// object rather than on this class.
            /// </summary>
            public struct CompositeID
            {
                public const string EmployeeID = "ID.EmployeeID";
                public const string Date = "ID.Date";
            }
            #endregion
        }
        #endregion
    }
}
