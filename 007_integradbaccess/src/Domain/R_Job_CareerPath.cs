using System;
using integradbaccess.Core;
using integradbaccess.util;
namespace integradbaccess.Domain
{
    /// <summary>
    /// Career-path link between two jobs, keyed by the pair of job ids rather than a single number.
    /// </summary>
    [Serializable]
    public class R_Job_CareerPath : DomainObject<R_Job_CareerPath.DomainObjectID>
    {

        /*
         *  Constructores de la clase
         */

        public R_Job_CareerPath()
        {
        }

        public R_Job_CareerPath(DomainObjectID id)
        {
            // The key object is stored as given; the job id properties read through it, so a null
            // key makes them throw.
            ID = id;
        }

        /*
         * Mapeo de Propiedades
         */
        #region Campos técnicos
        public virtual int JobId
        {
            get
            {
                // Read-only view over the composite key; changing the job means building a new
                // key, not setting this.
                return id.JobId;
            }
        }
        public virtual int PreviousJobId
        {
            get
            {
                return id.PreviousJobId;
            }
        }
        #endregion

        #region Otros datos
        private Nullable<int> _duration;
        private Nullable<bool> _isCompulsory;

        /// <summary>
        /// Duracion que se debe estar en el Puesto Origen para poder acceder al Puesto Destino
        /// </summary>
        public virtual Nullable<int> Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// Indica si es obligatorio o recomendable pasar por ese Puesto previo para acceder al Puesto destino
        /// </summary>
        public virtual Nullable<bool> IsCompulsory
        {
            get { return _isCompulsory; }
            set { _isCompulsory = value; }
        } 

        #endregion

        /*
         * Propiedades de las Dependencias de Entrada
         */
        #region Propiedades Agregadas a la relación GestorPuestos

        private string _remarks;

        /// <summary>
        /// Descripción: Observaciones (campo libre)
        /// </summary>
        public virtual string Remarks
        {
            get { return _remarks; }

            set 
            {
                
                // Over-long remarks are logged and dropped, so the previous value stays and the
                // caller gets no exception.
                if (value != null && value.Length > Constraints.Remarks_MAXLENGTH)
                {
                    // The whole rejected text goes into the log line, so a 401-character remark is
                    // logged in full.
                    string msg = "R_Job_CareerPath.Remarks MAX LEN(" + Constraints.Remarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(msg, Log.WARN);
                    return;
                }

                _remarks = value;
            }
        }

        #endregion

        #region Propiedades Agregadas a la Dependencias de Entrada

        private Orh_Job_Job _targetJob;

        /// <summary>
        /// Descripción: Puesto Destino
        /// </summary>
        public virtual Orh_Job_Job TargetJob
        {
            get { return _targetJob; }
            set { _targetJob = value; }
        }
        private Orh_Job_Job _sourceJob;

        /// <summary>
        /// Descripción: Puesto Origen
        /// </summary>
        public virtual Orh_Job_Job SourceJob
        {
            get { return _sourceJob; }
            set { _sourceJob = value; }
        }
        #endregion



        /// <summary>
        /// Calcula el Hascode de la versión de negocio
        /// Es necesario para que la información relacionada por varias colecciones no genere errores de Equals
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes only the key, so two instances with equal job pairs land in the same bucket
            // of any hashed collection.
            return ID.GetHashCode();
        }

        /*
         * Clase ID  Estructura de la llave primaria del objeto. Puede estar compuesta por varias propiedades
         */
        [Serializable]
        public class DomainObjectID
        {
            //Campos Internos 
            private int _jobId;
            private int _previousJobId;
            /*
             * Constructores de la clase
             */
            public DomainObjectID()
            {
            }

            /// <summary>
            /// Parameter order is target job first, then previous job; swapping them yields a
            /// different key.
            /// </summary>
            public DomainObjectID(int JobId, int PreviousJobId)
            {
            
                _jobId = JobId;
                _previousJobId = PreviousJobId;
            }

            /*
             * Propiedades Públicas
             */
            #region Propiedades del ID
            public int JobId
            {
                get
                {
                    return _jobId;
                }
                protected set
                {
                    _jobId = value;
                }
            }
            public int PreviousJobId
            {
                get
                {
                    return _previousJobId;
                }
                protected set
                {
                    _previousJobId = value;
                }
            }

            #endregion

            /*
             * Métodos Públicos
             */
            public override bool Equals(object obj)
            {
                // Equality is by value of both ids, so a key rebuilt from the same pair matches
                // one loaded from the session.
                if (obj == this) return true;
                if (obj == null) return false;
                DomainObjectID cast = obj as DomainObjectID;
                if (cast == null) return false;

                if (JobId != cast.JobId) return false;
                if (PreviousJobId != cast.PreviousJobId) return false;
                return true;
            }

            /// <summary>
            /// Calcula el Hascode de la llave primaria del objeto
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                // XOR makes the hash symmetric: key (5, 9) and key (9, 5) hash alike though they
                // are not equal, which is allowed but collides.
                return JobId.GetHashCode() ^ PreviousJobId.GetHashCode() ;
            }
           

        }

        //estructura que contiene enumerados de propiedades de tipo string
        //Indica los máximos de caracteres para algunas cadenas
        public struct Constraints
        {
            /// <summary>
            /// Remarks longer than this are refused by the setter rather than cut.
            /// </summary>
            public const int Remarks_MAXLENGTH = 400;
 
        }

        //estructura que contiene los nombres de las propiedades a las que NO les vamos aplicar el Getter mediante reflection.
        public struct Properties
        {
            /// <summary>
            /// Names used as strings in criteria queries; they must match the property names
            /// exactly or the queries fail at run time.
            /// </summary>
            public const string JobId = "JobId"; //identifica un string de propiedad con reflection
            public const string PreviousJobId = "PreviousJobId"; //identifica un string de propiedad con reflection

            public const string Duration = "Duration";
            public const string IsCompulsory = "IsCompulsory";
            public const string Remarks = "Remarks";
            public const string TargetJob = "TargetJob";
            public const string SourceJob = "SourceJob";
        }

    }
}
