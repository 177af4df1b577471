/*
 * Holds one salary entry per employee and date as a serializable domain object keyed by a nested
 * pair of employee id and date. EmpID and Date are read from that key, and the salary figures are
 * kept as strings, not numbers. The seven salary and plus setters share one rule: a value over 400
 * characters is written to Log as an error and discarded, leaving the old value, while null is
 * accepted. Remarks has no limit. The key's equality and hash use both parts, so an employee can
 * have one entry for each distinct DateTime.
 */
using System;
// BEGIN EXTRA NAMESPACES
using integradbaccess.util;
// END EXTRA NAMESPACES

namespace integradbaccess.Domain
{
    /// ***********************************************************
    /// @class Orh_Emp_EmployeeSalaryYearItem
    /// @brief Tabla
    /// @date 20/04/2013
    /// ***********************************************************
    [Serializable]
    public class Orh_Emp_EmployeeSalaryYearItem : integradbaccess.Core.DomainObject<Orh_Emp_EmployeeSalaryYearItem.DomainObjectID>
    {
        #region Private fields
        /// <summary>
        /// Amounts are kept as text, so this class does no arithmetic or format check on them.
        /// </summary>
        private string _grossSalary;
        private string _baseSalary;
        private string _earnedSalary;
        private string _plus1;
        private string _plus2;
        private string _plus3;
        private string _plus4;
		/// <summary>
		/// Remarks has no entry in Constraints, and its setter checks nothing.
		/// </summary>
		private string _remarks;
        #endregion
        #region Public constructors
        public Orh_Emp_EmployeeSalaryYearItem() {}

        /// <summary>
        /// This key draws no id from the database; the caller supplies both parts.
        /// </summary>
        public Orh_Emp_EmployeeSalaryYearItem(DomainObjectID id) {
          this.ID = id;
        }
        #endregion
  
        #region Public properties
        /// <summary>
        /// Read-only, like Date below: employee and date can change only by assigning a new key.
        /// </summary>
        public virtual int EmpID {
          get {
            return this.id.EmpID;
          }
        }
        public virtual DateTime Date {
          get {
            return this.id.Date;
          }
        }
        /// <summary>
        /// Over 400 characters the value is logged with its length and text and then dropped. A
        /// 400-character string is stored, while a 401-character one leaves GrossSalary as it was.
        /// Null clears the field.
        /// </summary>
        public virtual string GrossSalary {
            get { return _grossSalary; }
            set 
            {
                if (value != null && value.Length > Constraints.GrossSalary_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeSalaryYearItem.GrossSalary MAX LEN(", Constraints.GrossSalary_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _grossSalary = value;
            }
        }
        /// <summary>
        /// Same 400-character rule as GrossSalary.
        /// </summary>
        public virtual string BaseSalary {
            get { return _baseSalary; }
            set 
            {
                if (value != null && value.Length > Constraints.BaseSalary_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeSalaryYearItem.BaseSalary MAX LEN(", Constraints.BaseSalary_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _baseSalary = value;
            }
        }
        /// <summary>
        /// Same 400-character rule as GrossSalary.
        /// </summary>
        public virtual string EarnedSalary {
            get { return _earnedSalary; }
            set 
            {
                if (value != null && value.Length > Constraints.EarnedSalary_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeSalaryYearItem.EarnedSalary MAX LEN(", Constraints.EarnedSalary_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _earnedSalary = value;
            }
        }
        /// <summary>
        /// Plus1 to Plus4 all follow the GrossSalary rule with their own 400-character limits.
        /// </summary>
        public virtual string Plus1 {
            get { return _plus1; }
            set 
            {
                if (value != null && value.Length > Constraints.Plus1_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeSalaryYearItem.Plus1 MAX LEN(", Constraints.Plus1_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _plus1 = value;
            }
        }
        public virtual string Plus2 {
            get { return _plus2; }
            set 
            {
                if (value != null && value.Length > Constraints.Plus2_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeSalaryYearItem.Plus2 MAX LEN(", Constraints.Plus2_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _plus2 = value;
            }
        }
        public virtual string Plus3 {
            get { return _plus3; }
            set 
            {
                if (value != null && value.Length > Constraints.Plus3_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeSalaryYearItem.Plus3 MAX LEN(", Constraints.Plus3_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _plus3 = value;
            }
        }
        public virtual string Plus4 {
            get { return _plus4; }
            set 
            {
                if (value != null && value.Length > Constraints.Plus4_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeSalaryYearItem.Plus4 MAX LEN(", Constraints.Plus4_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _plus4 = value;
            }
        }
        /// <summary>
        /// Stored without any length check, unlike the other string properties here.
        /// </summary>
        public virtual string Remarks {
            get { return _remarks; }
            set 
            {
                _remarks = value;
            }
        }
        #endregion
        #region Equals and GetHashCode methods
        /// <summary>
        /// Delegates to the composite key, so the entry's hash depends only on employee id and
        /// date.
        /// </summary>
        public override int GetHashCode() {
          return this.ID.GetHashCode();
        }
        #endregion

        #region Nested classes to support composite ID.
        [Serializable]
        public class DomainObjectID {
            private int _empID;
            private DateTime _date;


            /// <summary>
            /// Leaves EmpID at 0 and Date at DateTime.MinValue; only this class or a subclass can
            /// fill them later, through the protected setters.
            /// </summary>
            public DomainObjectID() {}

            /// <summary>
            /// Takes both parts as given; Date keeps its time of day, so two dates on the same day
            /// but at different times make different keys.
            /// </summary>
            public DomainObjectID(int EmpID, System.DateTime Date) {
                this._empID = EmpID;
                this._date = Date;
            }
            public int EmpID {
              get {
                return this._empID;
              }
// BEGIN USER CODE
              protected set {
// END USER CODE
                this._empID = value;
              }
            }
            public System.DateTime Date {
              get {
                return this._date;
              }
// BEGIN USER CODE
              protected set {
// END USER CODE
                this._date = value;
              }
            }
            public override bool Equals(object obj) {
                if (obj == this) { return true; }
                if (obj == null) { return false; }
                DomainObjectID that = obj as DomainObjectID;
                if (that == null) { return false; }
                if (this.EmpID != that.EmpID) { return false; }
                // DateTime comparison uses ticks only, so the Kind of the two dates does not
                // affect equality, while any difference in time of day does.
                if (this.Date != that.Date) { return false; }
                return true;
            }             
            /// <summary>
            /// XOR of the two part hashes, consistent with Equals: equal keys always give equal
            /// hashes.
            /// </summary>
            public override int GetHashCode() {
                unchecked {
                    return this.EmpID.GetHashCode()
                    ^ this.Date.GetHashCode()
                    ;
                }
            }
        }
        #endregion

        #region Table, Properties and Constraints help constants
        /// <summary>
        /// All seven limits are 400 and are read by the setters above; changing one changes what
        /// its setter keeps.
        /// </summary>
        public struct Constraints
        {
            public const int GrossSalary_MAXLENGTH = 400;
            public const int BaseSalary_MAXLENGTH = 400;
            public const int EarnedSalary_MAXLENGTH = 400;
            public const int Plus1_MAXLENGTH = 400;
            public const int Plus2_MAXLENGTH = 400;
            public const int Plus3_MAXLENGTH = 400;
            public const int Plus4_MAXLENGTH = 400;
        }

        /// <summary>
        /// Names of the properties as strings, the key parts EmpID and Date included.
        /// </summary>
        public struct Properties
        {
            public const string EmpID = "EmpID";
            public const string Date = "Date";
            public const string GrossSalary = "GrossSalary";
            public const string BaseSalary = "BaseSalary";
            public const string EarnedSalary = "EarnedSalary";
            public const string Plus1 = "Plus1";
            public const string Plus2 = "Plus2";
            public const string Plus3 = "Plus3";
            public const string Plus4 = "Plus4";
            public const string Remarks = "Remarks";
        }

        #endregion
    }
}
