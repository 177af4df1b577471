using System;
using integradbaccess.Core;
using integradbaccess.util;
namespace integradbaccess.Domain
{
    /// <summary>
    /// Competence area; areas can form a tree through Parent.
    /// </summary>
    [Serializable]
    public class Orh_Com_CompetenceArea : DomainObject<System.Int32>
    {

        /*
         *  Constructores de la clase
         */

        public Orh_Com_CompetenceArea()
        {
        }

        public Orh_Com_CompetenceArea(int id)
        {
            ID = id;
        }

        /*
         * Mapeo de Propiedades
         */

        /// <summary>
        /// Descripción: Código del Area de Competencia
        /// </summary>
        private string _code;

        public virtual string Code
        {
            get { return _code; }

            set 
            {
                // Codes over 10 characters are logged and not stored; null is accepted and stored.
                if (value != null && value.Length > Constraints.Code_MAXLENGTH)
                {
                    string msg = "Orh_Com_CompetenceArea.Code MAX LEN(" + Constraints.Code_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.WARN);
                    return;
                }

                _code = value;
            }
        }

        /// <summary>
        /// Descripción: Nombre del Area de Competencias
        /// </summary>
        private string _name;

        public virtual string Name
        {
            get { return _name; }

            set 
            {
                // Null name is rejected with a warning, leaving the current value unchanged.
                if(value == null)
                {
                    string msg = "Orh_Com_CompetenceArea.Name " +
                            "Asignación de NULL a campo no anulable";
                    Log.Write(msg, Log.WARN);

                    return;
                }
                
                // Names over 70 characters are logged in full and discarded.
                if (value.Length > Constraints.Name_MAXLENGTH)
                {
                    string msg = "Orh_Com_CompetenceArea.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.WARN);
                    return;
                }

                _name = value;
            }
        }

        /// <summary>
        /// Descripción: Descripción del Area.
        /// </summary>
        private string _remarks;

        public virtual string Remarks
        {
            get { return _remarks; }

            set 
            {
                _remarks = value;
            }
        }

        /// <summary>
        /// Descripción: Indica que se trata de un área de conocimientos de idiomas
        /// </summary>
        private bool _languages;

        public virtual bool Languages
        {
            get { return _languages; }

            set 
            {
                
                _languages = value;
            }
        }
        /// <summary>
        /// Allowed status letters; the Status setter does not check them, so any char is stored.
        /// </summary>
        public struct Constants
        {
            public const char STATUS_ACTIVE = 'A';
            public const char STATUS_HISTORIC = 'H';
        }

        /// <summary>
        /// Descripción: Estado del área A(activo), H(histórico)
        /// </summary>
        private char _status;

        public virtual char Status
        {
            get { return _status; }

            set 
            {
                
                _status = value;
            }
        }

        /// <summary>
        /// Descripción: Nombre del área en inglés
        /// </summary>
        private string _englishName;

        public virtual string EnglishName
        {
            get { return _englishName; }

            set 
            {
                // English name follows the same 70-character limit as Name, but unlike Name it may
                // be null.
                if (value != null && value.Length > Constraints.EnglishName_MAXLENGTH)
                {
                    string msg = "Orh_Com_CompetenceArea.EnglishName MAX LEN(" + Constraints.EnglishName_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.WARN);
                    return;
                }

                _englishName = value;
            }
        }

        /// <summary>
        /// Descripción: Descripción del Area en inglés.
        /// </summary>
        private string _englishRemarks;

        public virtual string EnglishRemarks
        {
            get { return _englishRemarks; }

            set 
            {
                _englishRemarks = value;
            }
        }

        /// <summary>
        /// Descripción: Indica si es una competencia tecnica. Sino es, sera de Gestión.
        /// </summary>
        private bool _isTechnical;

        public virtual bool IsTechnical
        {
            get { return _isTechnical; }

            set 
            {
                
                _isTechnical = value;
            }
        }

        /// <summary>
        /// Descripción: Indica que el área es para Lateral
        /// </summary>
        private Nullable<bool> _isLateral;

        public virtual Nullable<bool> IsLateral
        {
            get { return _isLateral; }

            set 
            {
                _isLateral = value;
            }
        }


        /*
         * Propiedades de las Dependencias de Entrada
         */

        private Orh_Com_CompetenceArea _parent;

        /// <summary>
        /// Descripción: Padre del área
        /// </summary>
        public virtual Orh_Com_CompetenceArea Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }


        /// <summary>
        /// Calcula el Hascode de la versión de negocio
        /// Es necesario para que la información relacionada por varias colecciones no genere errores de Equals
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hash uses only the id, matching the pattern in the other domain classes.
            return ID.GetHashCode();
        }



        //estructura que contiene enumerados de propiedades de tipo string
        //Indica los máximos de caracteres para algunas cadenas
        public struct Constraints
        {
            /// <summary>
            /// These limits are checked only in the setters; Remarks and EnglishRemarks have no
            /// limit here.
            /// </summary>
            public const int Code_MAXLENGTH = 10;
            public const int Name_MAXLENGTH = 70;
            public const int EnglishName_MAXLENGTH = 70;
        }

        //estructura que contiene los nombres de las propiedades a las que NO les vamos aplicar el Getter mediante reflection.
        public struct Properties
        {
            /// <summary>
            /// String names for criteria queries; they must match the property names.
            /// </summary>
            public const string ID = "ID"; //identifica un string de propiedad con reflection

            public const string Code = "Code";
            public const string Name = "Name";
            public const string Remarks = "Remarks";
            public const string Languages = "Languages";
            public const string Status = "Status";
            public const string EnglishName = "EnglishName";
            public const string EnglishRemarks = "EnglishRemarks";
            public const string IsTechnical = "IsTechnical";
            public const string IsLateral = "IsLateral";
            public const string Parent = "Parent";
        }

    }
}
