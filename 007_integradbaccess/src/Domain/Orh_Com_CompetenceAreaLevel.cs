using System;
using integradbaccess.Core;
using integradbaccess.util;
namespace integradbaccess.Domain
{
    /// <summary>
    /// A level inside a competence area, keyed by a plain integer id.
    /// </summary>
    [Serializable]
    public class Orh_Com_CompetenceAreaLevel : DomainObject<System.Int32>
    {

        /*
         *  Constructores de la clase
         */

        public Orh_Com_CompetenceAreaLevel()
        {
        }

        public Orh_Com_CompetenceAreaLevel(int id)
        {
            ID = id;
        }

        /*
         * Mapeo de Propiedades
         */

        /// <summary>
        /// Descripción: Número de nivel dentro del área de competencia
        /// </summary>
        private int _number;

        public virtual int Number
        {
            get { return _number; }

            set
            {
                
                _number = value;
            }
        }

        /// <summary>
        /// Descripción: Nombre del Nivel de competencia
        /// </summary>
        private string _name;

        public virtual string Name
        {
            get { return _name; }

            set 
            {
                // Null is refused for the name: the setter logs and keeps the old value, so a new
                // object keeps a null name until a non-null one is set.
                if(value == null)
                {
                    string msg = "Orh_Com_CompetenceAreaLevel.Name " +
                            "Asignación de NULL a campo no anulable";
                    Log.Write(msg, Log.WARN);

                    return;
                }
                
                // A name of 301 or more characters is logged and ignored; the earlier value
                // survives.
                if (value.Length > Constraints.Name_MAXLENGTH)
                {
                    string msg = "Orh_Com_CompetenceAreaLevel.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.WARN);
                    return;
                }

                _name = value;
            }
        }

        /// <summary>
        /// Descripción: Descripción libre
        /// </summary>
        private string _description;

        public virtual string Description
        {
            get { return _description; }

            set 
            {
                _description = value;
            }
        }

        /// <summary>
        /// Descripción: En la casilla Inglés aparecerá un check-box marcado (valor 1) si se trata de un nivel de conocimientos de inglés, o desmarcado (valor 0) si no lo es.
        /// </summary>
        private Nullable<bool> _isEnglish;

        public virtual Nullable<bool> IsEnglish
        {
            get { return _isEnglish; }

            set 
            {
                _isEnglish = value;
            }
        }


        /*
         * Propiedades de las Dependencias de Entrada
         */

        #region Propiedades Agregadas a la Area de Competencia

        private Orh_Com_CompetenceArea _area;

        /// <summary>
        /// Descripción: Area de competencia
        /// </summary>
        public virtual Orh_Com_CompetenceArea Area
        {
            get { return _area; }
            set { _area = value; }
        }
        #endregion


        /// <summary>
        /// Calcula el Hascode de la versión de negocio
        /// Es necesario para que la información relacionada por varias colecciones no genere errores de Equals
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashing by id alone means unsaved objects that share the default id hash alike.
            return ID.GetHashCode();
        }



        //estructura que contiene enumerados de propiedades de tipo string
        //Indica los máximos de caracteres para algunas cadenas
        public struct Constraints
        {
            /// <summary>
            /// Upper bound enforced by the Name setter; longer text is not stored.
            /// </summary>
            public const int Name_MAXLENGTH = 300;
        }

        //estructura que contiene los nombres de las propiedades a las que NO les vamos aplicar el Getter mediante reflection.
        public struct Properties
        {
            /// <summary>
            /// Property names for building queries by string; renaming a property needs this kept
            /// in step.
            /// </summary>
            public const string ID = "ID"; //identifica un string de propiedad con reflection

            public const string Number = "Number";
            public const string Name = "Name";
            public const string Description = "Description";
            public const string IsEnglish = "IsEnglish";
            public const string Area = "Area";
        }

    }
}
