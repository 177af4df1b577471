/*
 * Holds one monthly salary record as a serializable domain object keyed by a single int. Month and
 * Year are plain ints with no range check, and File carries raw bytes next to an optional FileDate
 * and Type. Quantity is the only checked property: null and values over 255 characters are written
 * to Log as errors and ignored, keeping the old value.
 */
using System;
// BEGIN EXTRA NAMESPACES
using integradbaccess.util;
// END EXTRA NAMESPACES

namespace integradbaccess.Domain
{
    /// ***********************************************************
    /// @class Orh_Emp_EmployeeSalaryMonthItem
    /// @brief Tabla
    /// @date 20/04/2013
    /// ***********************************************************
    [Serializable]
    public class Orh_Emp_EmployeeSalaryMonthItem : integradbaccess.Core.DomainObject<int>
    {
        #region Private fields
        /// <summary>
        /// Month and Year start at 0 until set, and no setter limits them to 1–12 or to any year
        /// range.
        /// </summary>
        private int _month;
        private int _year;
        private string _quantity;
        private DateTime? _fileDate;
        /// <summary>
        /// The array is stored by reference, so later changes a caller makes to it show through
        /// File.
        /// </summary>
        private byte[] _file;
        private int? _type;
        #endregion
        #region Public constructors
        public Orh_Emp_EmployeeSalaryMonthItem() {}

        public Orh_Emp_EmployeeSalaryMonthItem(System.Int32 id) {
          this.ID = id;
        }
        #endregion
  
        #region Public properties
        public virtual int Month {
          get { return _month; }
          set { _month = value; }
        }
        public virtual int Year {
          get { return _year; }
          set { _year = value; }
        }
        public virtual string Quantity {
            get { return _quantity; }
            set 
            {
                // Null is refused here: it is logged and ignored, so a new object keeps Quantity
                // null until a non-null value is set.
                if (value == null) { 
                    string ExceptionMessage = "Orh_Emp_EmployeeSalaryMonthItem.Quantity Asignación de NULL a campo no anulable" ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }
                // A 256-character value fails this check and leaves the previous value in place.
                if (value.Length > Constraints.Quantity_MAXLENGTH)
                {
                    string ExceptionMessage = String.Concat("Orh_Emp_EmployeeSalaryMonthItem.Quantity MAX LEN(", Constraints.Quantity_MAXLENGTH, ") Excedida: ", value.Length, "; Valor: ", value) ;
                    Log.Write(ExceptionMessage, Log.ERROR);
                    return;
                }                     
                _quantity = value;
            }
        }
        public virtual DateTime? FileDate {
          get { return _fileDate; }
          set { _fileDate = value; }
        }
        public virtual byte[] File {
          get { return _file; }
          set { _file = value; }
        }
        public virtual int? Type {
          get { return _type; }
          set { _type = value; }
        }
        #endregion
        #region Equals and GetHashCode methods
        /// <summary>
        /// The hash comes from the int key alone, so records with the same ID hash the same
        /// whatever their other fields hold.
        /// </summary>
        public override int GetHashCode() {
          return this.ID.GetHashCode();
        }
        #endregion

        #region Table, Properties and Constraints help constants
        public struct Constraints
        {
            public const int Quantity_MAXLENGTH = 255;
        }

        /// <summary>
        /// Property names as string constants, ID for the key included.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            public const string EmpID = "EmpID";
            public const string Month = "Month";
            public const string Year = "Year";
            public const string Quantity = "Quantity";
            public const string FileDate = "FileDate";
            public const string File = "File";
            public const string Type = "Type";
        }

        #endregion
    }
}
