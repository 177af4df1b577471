/*
 * Holds one FlexRet process record as a persistent entity with an int id. It links a period, an
 * employee and a product, with remarks and last-update data. Only LastUpdateEmpName validates
 * input: its setter logs and drops null or over-long values instead of throwing.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Orh_Rec_FlexRetProcess : DomainObject<int>
    {
        #region Constraints

        public struct Constraints // Restricciones
        {
            /// <summary>
            /// Upper bound used by the LastUpdateEmpName setter: a 256-character value is rejected
            /// and a 255-character one is kept.
            /// </summary>
            public const int LastUpdateEmpName_MAXLENGTH = 255;
        }
        #endregion

        #region Variables Locales
        private String _remarks;

        /// <summary>
        /// Not nullable, so an unset LastUpdate reads as DateTime.MinValue.
        /// </summary>
        private DateTime _lastUpdate;

        private String _lastUpdateEmpName;
        #endregion

        #region Referencias
        /// <summary>
        /// Period, Employee and Product are plain references with no null checks, unlike
        /// LastUpdateEmpName.
        /// </summary>
        private Orh_Rec_FlexRetPeriod _period;

        private Orh_Emp_Employee _employee;

        private Orh_Rec_FlexRetProduct _product;

        #endregion
        #region Propiedades

        public struct Properties // PropertyNames
        {
            public const string ID = "ID";
            public const string Remarks = "Remarks";
            public const string LastUpdate = "LastUpdate";
            public const string LastUpdateEmpName = "LastUpdateEmpName";
            public const string Period = "Period";
            public const string Employee = "Employee";
            public const string Product = "Product";
        }

        public virtual String Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }
        public virtual DateTime LastUpdate
        {
            get { return _lastUpdate; }
            set { _lastUpdate = value; }
        }
        public virtual String LastUpdateEmpName
        {
            get { return _lastUpdateEmpName; }
            set 
            {
                // A null is logged as an error and ignored, leaving the earlier name in place; no
                // exception reaches the caller.
                if(value == null)
                {
                    //This is to assert if there is an integrity error.
                    String strError = "Orh_Rec_FlexRetProcess.LastUpdateEmpName " +
                        "Asignación de NULL a campo no anulable";
                    Log.Write(strError, Log.ERROR);
                    return;
                }
                else if (value.Length > Constraints.LastUpdateEmpName_MAXLENGTH)
                {
                    // Over-long names are logged with their length and full text, then dropped, so
                    // the field never holds more than the maximum.
                    string strError = "Orh_Rec_FlexRetProcess.LastUpdateEmpName " +
                        "MAX LEN(" + Constraints.LastUpdateEmpName_MAXLENGTH + ") " +
                        "Excedida: " + value.Length + "; " + "Valor: " + value;
                    Log.Write(strError, Log.ERROR);
                }
                else _lastUpdateEmpName = value;
            }
        }
        public virtual Orh_Rec_FlexRetPeriod Period
        {
            get { return _period; }
            set { _period = value; }
        }
        public virtual Orh_Emp_Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }
        public virtual Orh_Rec_FlexRetProduct Product
        {
            get { return _product; }
            set { _product = value; }
        }
        #endregion
        #region ctors
        public Orh_Rec_FlexRetProcess()
        {
        }

        public Orh_Rec_FlexRetProcess(
            int id)
        {
            base.ID = id;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Equal ids give equal hashes; the other fields play no part.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion
    }
}
