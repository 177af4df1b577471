/*
 * Holds one generic area record: a name, an optional code, remarks, a portal index and its display
 * name, an optional parent area of the same type and an optional responsible employee. The string
 * setters check lengths against the Constraints struct. A rejected value is written to Log as a
 * warning and the field keeps what it held before, so no exception reaches the caller. The
 * Properties struct gives member names as strings for code that refers to properties by name.
 * Hashing goes by ID alone, so two instances with the same ID hash alike whatever their other
 * fields hold.
 */
using System;
using System.Resources;

using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Orh_Tra_GenericArea : DomainObject<int>
    {
        public Orh_Tra_GenericArea() { }
        public Orh_Tra_GenericArea(Int32 id) { base.ID = id; }

        #region Properties
        /// <summary>
        /// Apart from GenericAreaId, which names no property in this class, each constant equals
        /// the name of a public property below, so renaming a property means changing its string
        /// here too.
        /// </summary>
        public struct Properties
        {
            public const string GenericAreaId = "GenericAreaId";
            public const string Name = "Name";
            public const string Code = "Code";
            public const string Remarks = "Remarks";
            public const string WebIndex = "WebIndex";
            public const string WebIndexName = "WebIndexName";
            public const string Parent = "Parent";
            public const string ResponsibleEmployee = "ResponsibleEmployee";
        }
        #endregion

        #region Constraints
        /// <summary>
        /// Limits are in characters as counted by String.Length, and the setters test with a strict
        /// greater-than. For example, a 100-character Name is stored, but a 101-character one is
        /// refused.
        /// </summary>
        public struct Constraints
        {
            public const int Name_MAXLENGTH = 100;
            public const int Code_MAXLENGTH = 20;
            public const int Remarks_MAXLENGTH = 2000;
            public const int WebIndexName_MAXLENGTH = 100;
        }
        #endregion

        #region Properties Public

        /// <summary>
        /// Nombre descriptivo de la área genérica. (Este campo es obligatorio).
        /// </summary>
        private String _name;
        public virtual String Name
        {
            get { return _name; }
            set
            {
                // Name is the only string property here that refuses null. A null assignment is
                // logged and dropped, so a new instance keeps a null Name until a valid string is
                // assigned.
                if (value == null)
                {
                    String str = "Orh_Tra_GenericArea.Name Asignación de NULL a campo no anulable";
                    Log.Write(str, Log.WARN);
                    return;
                }

                if (value.Length > Constraints.Name_MAXLENGTH)
                {
                    String str = "Orh_Tra_GenericArea.Name MAX LEN("
                        + Constraints.Name_MAXLENGTH + ") Excedida: "
                        + value.Length + "; Valor: " + value;

                    Log.Write(str, Log.WARN);
                    // Returning instead of throwing gives the caller no signal. A 150-character
                    // name leaves the previous value in place, and only the log records the
                    // attempt.
                    return;
                }
                _name = value;
            }
        }

        /// <summary>
        /// Código de la área. (Este campo es opcional).
        /// </summary>
        private String _code;
        public virtual String Code
        {
            get { return _code; }
            set
            {
                // Null is allowed and clears the code; only non-null strings longer than 20
                // characters are refused.
                if (value != null && value.Length > Constraints.Code_MAXLENGTH)
                {
                    String str = "Orh_Tra_GenericArea.Code MAX LEN("
                        + Constraints.Code_MAXLENGTH + ") Excedida: "
                        + value.Length + "; Valor: " + value;

                    Log.Write(str, Log.WARN);
                    return;
                }
                _code = value;
            }
        }

        /// <summary>
        /// Comentarios. (Este campo es opcional).
        /// </summary>
        private String _remarks;
        public virtual String Remarks
        {
            get { return _remarks; }
            set
            {
                // Follows the same pattern as Code, with a 2000-character limit; null passes
                // straight through.
                if (value != null && value.Length > Constraints.Remarks_MAXLENGTH)
                {
                    String str = "Orh_Tra_GenericArea.Remarks MAX LEN("
                        + Constraints.Remarks_MAXLENGTH + ") Excedida: "
                        + value.Length + "; Valor: " + value;

                    Log.Write(str, Log.WARN);
                    return;
                }
                _remarks = value;
            }
        }

        /// <summary>
        /// Indice en el portal para esta área. (Este campo es opcional).
        /// </summary>
        private System.Nullable<Int32> _webIndex;
        /// <summary>
        /// There is no range check: any int, or null, is stored as given.
        /// </summary>
        public virtual System.Nullable<Int32> WebIndex
        {
            get { return _webIndex; }
            set { _webIndex = value; }
        }

        /// <summary>
        /// Nombre a mostrar en el portal para el indice. (Este campo es opcional).
        /// </summary>
        private String _webIndexName;
        public virtual String WebIndexName
        {
            get { return _webIndexName; }
            set
            {
                // A null value clears the name; only a non-null string over 100 characters is
                // logged and ignored.
                if (value != null && value.Length > Constraints.WebIndexName_MAXLENGTH)
                {
                    String str = "Orh_Tra_GenericArea.WebIndexName MAX LEN("
                        + Constraints.WebIndexName_MAXLENGTH + ") Excedida: "
                        + value.Length + "; Valor: " + value;

                    Log.Write(str, Log.WARN);
                    return;
                }
                _webIndexName = value;
            }
        }

        /// <summary>
        /// Área genérica padre de la actual. (Este campo es opcional).
        /// </summary>
        private Orh_Tra_GenericArea _parent;
        /// <summary>
        /// Points to another area of the same type so that areas can form a hierarchy; the setter
        /// stores whatever instance it is given, null included.
        /// </summary>
        public virtual Orh_Tra_GenericArea Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Empleado responsable principal del área genérica. (Este campo es opcional).
        /// </summary>
        private Orh_Emp_Employee _responsibleEmployee;
        public virtual Orh_Emp_Employee ResponsibleEmployee
        {
            get { return _responsibleEmployee; }
            set { _responsibleEmployee = value; }
        }

        #endregion

        #region System.Object Methods

        /// <summary>
        /// Only ID feeds the hash, so changing ID after the object is placed in a hash-based
        /// collection would leave it under the wrong bucket there.
        /// </summary>
        public override int GetHashCode ()
        {
            return this.ID.GetHashCode();
        }

        #endregion

    }
}
