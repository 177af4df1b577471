using System;
using integradbaccess.Core;
using integradbaccess.util;
namespace integradbaccess.Domain
{
    /// <summary>
    /// Career assessment record for an employee; the key pairs the employee id with a one-letter
    /// record kind, so each employee holds at most one record of each kind.
    /// </summary>
    [Serializable]
    public class Orh_Emp_EmployeeCareerDevelopmentAssessmentData : DomainObject<Orh_Emp_EmployeeCareerDevelopmentAssessmentData.DomainObjectID>
    {

        /*
         *  Constructores de la clase
         */

        public Orh_Emp_EmployeeCareerDevelopmentAssessmentData()
        {
        }

        public Orh_Emp_EmployeeCareerDevelopmentAssessmentData(DomainObjectID id)
        {
            // Key is kept as given; EmployeeId and Type read through it and throw if it is null.
            ID = id;
        }

        /*
         * Mapeo de Propiedades
         */
        #region Campos técnicos
        public virtual int EmployeeId
        {
            get
            {
                // Read-only view of the key; to change employee or kind a new key is needed.
                return id.EmployeeId;
            }
        }
        public virtual char Type
        {
            get
            {
                return id.Type;
            }
        }
        /// <summary>
        /// Kind letters used in the key: 'A' for assessment, 'T' for talent. Nothing here checks
        /// that Type holds one of them.
        /// </summary>
        public struct Constants
        {
            public struct Type
            {
                public const char Assesment = 'A';
                public const char Talent = 'T';
            }
        }
        #endregion

        #region Otros datos
        /// <summary>
        /// None of these text fields check length or null, unlike the competence classes; limits,
        /// if any, are left to the database.
        /// </summary>
        private string _personalInformation;
        private string _expAndTrainingEval;
        private string _interestsAndMotivations;
        private string _professionalPosition;
        private string _futureEvolutionAndDeadlines;
        private Nullable<bool> _improveProjectsParticipation;
        private string _improveProjectsParticipationRemarks;
        private string _professionalCareerRecommendations;
        private string _actionPlanRecommendations;
        private string _actionPlanStrengthsAndNeeds;
        /// <summary>
        /// Reference to an administration item rather than a number; the levels in its summary are
        /// its values, not checked here.
        /// </summary>
        private Gen_AdministrationItem _potential;

        /// <summary>
        /// Sección I. Información Personal
        /// </summary>
        public virtual string PersonalInformation
        {
            get { return _personalInformation; }
            set { _personalInformation = value; }
        }

        /// <summary>
        /// Sección II. Evaluación de Experiencia y Formación
        /// </summary>
        public virtual string ExpAndTrainingEval
        {
            get { return _expAndTrainingEval; }
            set { _expAndTrainingEval = value; }
        }

        /// <summary>
        /// Sección III. Intereses y Motivaciones Profesionales
        /// </summary>
        public virtual string InterestsAndMotivations
        {
            get { return _interestsAndMotivations; }
            set { _interestsAndMotivations = value; }
        }

        /// <summary>
        /// Sección IV. Puesto Desempeñado
        /// </summary>
        public virtual string ProfessionalPosition
        {
            get { return _professionalPosition; }
            set { _professionalPosition = value; }
        }

        /// <summary>
        /// Sección V. Evolución Deseada - Plazos. SOLO EVALUACIÓN
        /// </summary>
        public virtual string FutureEvolutionAndDeadlines
        {
            get { return _futureEvolutionAndDeadlines; }
            set { _futureEvolutionAndDeadlines = value; }
        }

        /// <summary>
        /// Sección VI. Mejora (Participación en Proyectos). SOLO TALENTO
        /// </summary>
        public virtual Nullable<bool> ImproveProjectsParticipation
        {
            get { return _improveProjectsParticipation; }
            set { _improveProjectsParticipation = value; }
        }

        /// <summary>
        /// Sección VI. Mejora (Participación en Proyectos): Observaciones. SOLO TALENTO
        /// </summary>
        public virtual string ImproveProjectsParticipationRemarks
        {
            get { return _improveProjectsParticipationRemarks; }
            set { _improveProjectsParticipationRemarks = value; }
        }

        /// <summary>
        /// Sección VII. Potencial de Promoción y/o Desarrollo. SOLO TALENTO
        /// </summary>
        public virtual string ProfessionalCareerRecommendations
        {
            get { return _professionalCareerRecommendations; }
            set { _professionalCareerRecommendations = value; }
        }

        /// <summary>
        /// Sección VIII. Plan de Acción
        /// </summary>
        public virtual string ActionPlanRecommendations
        {
            get { return _actionPlanRecommendations; }
            set { _actionPlanRecommendations = value; }
        }

        /// <summary>
        /// Nivel potencial: Médio (1), Alto (2), Excepcional (3)
        /// </summary>
        public virtual Gen_AdministrationItem Potential
        {
            get { return _potential; }
            set { _potential = value; }
        }

        /// <summary>
        /// Sección VIII. Plan de Acción - Fortalezas y Necesidades
        /// </summary>
        public virtual string ActionPlanStrengthsAndNeeds
        {
            get { return _actionPlanStrengthsAndNeeds; }
            set { _actionPlanStrengthsAndNeeds = value; }
        }

        #endregion


        /// <summary>
        /// Calcula el Hascode de la versión de negocio
        /// Es necesario para que la información relacionada por varias colecciones no genere errores de Equals
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hash by composite key so equal employee/kind pairs collide in sets.
            return ID.GetHashCode();
        }

        /*
         * Clase ID  Estructura de la llave primaria del objeto. Puede estar compuesta por varias propiedades
         */
        [Serializable]
        public class DomainObjectID
        {
            //Campos Internos 
            private int _employeeId;
            private char _type;
            /*
             * Constructores de la clase
             */
            public DomainObjectID()
            {
            }

            /// <summary>
            /// Argument order is employee id, then kind letter.
            /// </summary>
            public DomainObjectID(int EmployeeId, char Type)
            {
            
                _employeeId = EmployeeId;
                _type = Type;
            }

            /*
             * Propiedades Públicas
             */
            #region Propiedades del ID
            public int EmployeeId
            {
                get
                {
                    return _employeeId;
                }
                protected set
                {
                    _employeeId = value;
                }
            }
            public char Type
            {
                get
                {
                    return _type;
                }
                protected set
                {
                    _type = value;
                }
            }

            #endregion

            /*
             * Métodos Públicos
             */
            public override bool Equals(object obj)
            {
                // Two keys match only when both employee id and kind letter are equal.
                if (obj == this) return true;
                if (obj == null) return false;
                DomainObjectID cast = obj as DomainObjectID;
                if (cast == null) return false;

                if (EmployeeId != cast.EmployeeId) return false;
                if (Type != cast.Type) return false;
                return true;
            }

            /// <summary>
            /// Calcula el Hascode de la llave primaria del objeto
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                // XOR of id and the char code; e.g. employee 65 with 'A' (65) hashes to 0, as does
                // any id equal to its letter code.
                return EmployeeId.GetHashCode() ^ Type.GetHashCode() ;
            }
           

        }

        //estructura que contiene los nombres de las propiedades a las que NO les vamos aplicar el Getter mediante reflection.
        public struct Properties
        {
            /// <summary>
            /// Query property names; EmployeeId and Type belong to the key.
            /// </summary>
            public const string EmployeeId = "EmployeeId"; //identifica un string de propiedad con reflection
            public const string Type = "Type"; //identifica un string de propiedad con reflection

            public const string PersonalInformation = "PersonalInformation";
            public const string ExpAndTrainingEval = "ExpAndTrainingEval";
            public const string InterestsAndMotivations = "InterestsAndMotivations";
            public const string ProfessionalPosition = "ProfessionalPosition";
            public const string FutureEvolutionAndDeadlines = "FutureEvolutionAndDeadlines";
            public const string ImproveProjectsParticipation = "ImproveProjectsParticipation";
            public const string ImproveProjectsParticipationRemarks = "ImproveProjectsParticipationRemarks";
            public const string ProfessionalCareerRecommendations = "ProfessionalCareerRecommendations";
            public const string ActionPlanRecommendations = "ActionPlanRecommendations";
            public const string Potential = "Potential";
            public const string ActionPlanStrengthsAndNeeds = "ActionPlanStrengthsAndNeeds";
        }

    }
}
