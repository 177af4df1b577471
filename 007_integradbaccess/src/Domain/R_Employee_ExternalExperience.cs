using System;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Clase de Dominio que representa la entidad R_Employee_ExternalExperience.
    /// </summary>
    [Serializable]
    public class R_Employee_ExternalExperience : DomainObject<R_Employee_ExternalExperience.DomainObjectID>
    { 
    
        #region Atributos 
         
        private System.String _enterpriseName;

        private System.String _jobName;

        private System.Nullable<System.DateTime> _beginDate;

        private System.Nullable<System.DateTime> _endDate;

        private System.String _remarks;

        private System.String _country;

        private System.Nullable<System.Boolean> _isDeleted;

        private System.Nullable<System.DateTime> _lastUpdate;

        private Orh_Emp_Employee _employee;

        private Gen_AdministrationItem _sector;

        private Gen_AdministrationItem _professionalArea;

        private Gen_AdministrationItem _function;

        #endregion
         
        #region Constructores 
 
        /// <summary>
        /// Constructor de clase vacio
        /// </summary> 
        public R_Employee_ExternalExperience()
        {
        }

        /// <summary>
        /// Constructor de clase por identificador de clase
        /// </summary> 
        public R_Employee_ExternalExperience(DomainObjectID id)
        {
            // The identifier is composite, made of the experience ID and the consolidation flag.
            this.ID = id;
        }
        #endregion
           
        #region Properties 

        /// <summary>
        ///	Representa la propiedad ExternalExperienceID de la clase.
		///	Valores admitidos: Desde -2147483648 hasta 2147483647
        /// </summary>
        public virtual int ExternalExperienceID
        {
            // Reads through the identifier field, so this throws if no ID has been set.
            get{ return id.ExternalExperienceID; }
        }

        /// <summary>
        ///	Representa la propiedad IsNotConsolidated de la clase.        
        /// </summary>
        public virtual bool IsNotConsolidated
        {
            get{ return id.IsNotConsolidated; }
        }

        /// <summary>
        ///	Representa la propiedad EnterpriseName de la clase. 
		///	Máximo tamaño: 50
        /// </summary> 
        public virtual System.String EnterpriseName
        {
            get
            {
                return this._enterpriseName;
            }
            set
            { 
                // Values that are too long are logged and then dropped without an exception, and
                // the field keeps its old value. For example, a 51-character name leaves the
                // previous name in place.
                if (value != null && value.Length > 50)
                {
                     // The check uses the literal 50, while the message uses the constant, so both
                     // must be changed together.
                     string msg = "R_Employee_ExternalExperience.EnterpriseName MAX LEN(" + Constraints.EnterpriseName_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                     Log.Write(msg, Log.ERROR);
                     return;
                }
                this._enterpriseName = value;
            }
        }

        /// <summary>
        ///	Representa la propiedad JobName de la clase.
		///	Máximo tamaño: 150
        /// </summary> 
        public virtual System.String JobName
        {
            get
            {
                return this._jobName;
            }
            set
            { 
                // Values over 150 characters are logged and discarded without an exception, and
                // the old value is kept.
                if (value != null && value.Length > 150)
                {
                     string msg = "R_Employee_ExternalExperience.JobName MAX LEN(" + Constraints.JobName_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                     Log.Write(msg, Log.ERROR);
                     return;
                }
                this._jobName = value;
            }
        }

        /// <summary>
        ///	Representa la propiedad BeginDate de la clase.
		///	Valores admitidos: Desde 01/01/1753 00:00:00 hasta 31/12/9998 23:59:59
        /// </summary> 
        public virtual System.Nullable<System.DateTime> BeginDate
        {
            get
            {
                return this._beginDate;
            }
            set
            {
                this._beginDate = value;
            }
        }

        /// <summary>
        ///	Representa la propiedad EndDate de la clase.
		///	Valores admitidos: Desde 01/01/1753 00:00:00 hasta 31/12/9998 23:59:59
        /// </summary> 
        public virtual System.Nullable<System.DateTime> EndDate
        {
            get
            {
                return this._endDate;
            }
            set
            {
                this._endDate = value;
            }
        }

        /// <summary>
        ///	Representa la propiedad Remarks de la clase.
		///	Máximo tamaño: 800
        /// </summary> 
        public virtual System.String Remarks
        {
            get
            {
                return this._remarks;
            }
            set
            { 
                // Values over 800 characters are logged and discarded without an exception, and
                // the old value is kept.
                if (value != null && value.Length > 800)
                {
                     string msg = "R_Employee_ExternalExperience.Remarks MAX LEN(" + Constraints.Remarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                     Log.Write(msg, Log.ERROR);
                     return;
                }
                this._remarks = value;
            }
        }

        /// <summary>
        ///	Representa la propiedad Country de la clase.
		///	Máximo tamaño: 100
        /// </summary> 
        public virtual System.String Country
        {
            get
            {
                return this._country;
            }
            set
            { 
                // Values over 100 characters are logged and discarded without an exception, and
                // the old value is kept.
                if (value != null && value.Length > 100)
                {
                     string msg = "R_Employee_ExternalExperience.Country MAX LEN(" + Constraints.Country_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                     Log.Write(msg, Log.ERROR);
                     return;
                }
                this._country = value;
            }
        }

        /// <summary>
        ///	Representa la propiedad IsDeleted de la clase.
		///	Valores admitidos: los valores 1 (true, sí, verdadero) y 0 (false, no, falso)
        /// </summary> 
        public virtual System.Nullable<System.Boolean> IsDeleted
        {
            // A null value is read as "not deleted" by the DAO's ListByEmployee when isDeleted is
            // false.
            get
            {
                return this._isDeleted;
            }
            set
            {
                this._isDeleted = value;
            }
        }

        /// <summary>
        ///	Representa la propiedad LastUpdate de la clase.
		///	Valores admitidos: Desde 01/01/1753 00:00:00 hasta 31/12/9998 23:59:59
        /// </summary> 
        public virtual System.Nullable<System.DateTime> LastUpdate
        {
            get
            {
                return this._lastUpdate;
            }
            set
            {
                this._lastUpdate = value;
            }
        }

        /// <summary>
        ///	Representa la relacion con la entidad Orh_Emp_Employee.
        /// </summary> 
        public virtual integradbaccess.Domain.Orh_Emp_Employee Employee
        {
            get {return this._employee;}
            set {this._employee = value;}
        }

        /// <summary>
        ///	Representa la relacion con la entidad Gen_AdministrationItem.
        /// </summary> 
        public virtual integradbaccess.Domain.Gen_AdministrationItem Sector
        {
            get {return this._sector;}
            set {this._sector = value;}
        }

        /// <summary>
        ///	Representa la relacion con la entidad Gen_AdministrationItem.
        /// </summary> 
        public virtual integradbaccess.Domain.Gen_AdministrationItem ProfessionalArea
        {
            get {return this._professionalArea;}
            set {this._professionalArea = value;}
        }

        /// <summary>
        ///	Representa la relacion con la entidad Gen_AdministrationItem.
        /// </summary> 
        public virtual integradbaccess.Domain.Gen_AdministrationItem Function
        {
            get {return this._function;}
            set {this._function = value;}
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Un valor hash de 32 bits. Dos objetos de valor igual deben devolver el mismo valor hash.
        /// Dos objetos con identidad diferente pueden devolver el mismo valor hash.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes only from the composite ID, so it changes if the ID is assigned after
            // the object is placed in a hashed collection.
            return this.ID.GetHashCode();
        }
        #endregion

        #region DomainObjectID

        /// <summary>
        /// Clase interna que representa el identificador compuesto de la clase R_Employee_ExternalExperience.
        /// </summary>
        [Serializable]
        public class DomainObjectID
        { 
    		#region Atributos   

            private int _externalExperienceID;
            private bool _isNotConsolidated;
            private static readonly object _idLock = new object();
            private static int _lastIssuedID;
            
            #endregion

            #region Constructores

            public DomainObjectID()
            {
            }

            public DomainObjectID(int ExternalExperienceID, bool IsNotConsolidated)
            {
                this._externalExperienceID = ExternalExperienceID;
                this._isNotConsolidated = IsNotConsolidated;
            }

			/// <summary>
			/// Constructor para una nueva entidad
			/// </summary>
			/// <param name="IsNotConsolidated">Actualizado? 1 (Sí), 0 (No)</param> 
			public DomainObjectID(bool IsNotConsolidated)
			{
				// The new ID is the highest of the stored IDs and the IDs already issued here, plus 1,
				// taken under a lock, so records created before either is saved get distinct IDs.
				// With no rows at all the first ID is 1.
				lock (_idLock)
				{
					this._externalExperienceID = Math.Max(new R_Employee_ExternalExperienceDao().GetLastID(), _lastIssuedID) + 1;
					_lastIssuedID = this._externalExperienceID;
				}
				this._isNotConsolidated = IsNotConsolidated;
			}
            #endregion

            #region Properties	

            public int ExternalExperienceID
            {                
                get{ return this._externalExperienceID; }
                protected set {this._externalExperienceID = value;}
            }

            public bool IsNotConsolidated
            {                
                get{ return this._isNotConsolidated; }
                protected set {this._isNotConsolidated = value;}
            }
            #endregion

            #region Override Methods

            /// <summary>
            /// Método público usado por el Framework en la comparaciones cuando es llamado el
            /// método Equals(...) de la clase que hereda esta subclase.
            /// </summary>
            /// <param name="obj">Objeto a comparar.</param>
            /// <returns>
            ///			true - Ambos objetos apuntan a la misma instancia física
            ///					o sus propiedades de identidad tienen igual valor.
            ///			false - Los objetos son diferentes.
            /// </returns>
            public override bool Equals(object obj)
            {                                
                // Checks for the same instance first, then null, then compares the two key parts
                // by value.
                if ( obj == this ) 
					return true;

                if ( obj == null )
				    return false;
                R_Employee_ExternalExperience.DomainObjectID ID = obj as R_Employee_ExternalExperience.DomainObjectID;
                if ( ID == null )
                    return false;
           
			    if (this.ExternalExperienceID != ID.ExternalExperienceID)
				    return false;
				if (this.IsNotConsolidated != ID.IsNotConsolidated)
                	return false;
                return true;
            }

            /// <summary>
            /// Un valor hash de 32 bits. Dos objetos de valor igual deben devolver el mismo valor hash.
            /// Dos objetos con identidad diferente pueden devolver el mismo valor hash.
            /// </summary>
            public override int GetHashCode()
            {
                // The two part hashes are combined with XOR, so equal IDs always give equal
                // hashes.
                return this.ExternalExperienceID.GetHashCode() ^ this.IsNotConsolidated.GetHashCode();
            }
            #endregion
        }

        #endregion

        #region Constraints

        /// <summary>
        /// Clase interna que representa las restricciones de las propiedades de la entidad R_Employee_ExternalExperience.        
        /// </summary>
        public struct Constraints
        {			
			public const int EnterpriseName_MAXLENGTH = 50;
			public const int JobName_MAXLENGTH = 150;
			public const int Remarks_MAXLENGTH = 800;
			public const int Country_MAXLENGTH = 100;
        }

        #endregion

        #region Compare

        /// <summary>
        /// Propiedades de la clase admitidas para la comparación
        /// </summary>		
        public struct Properties
        {
        	public const string ID = "ID";
            public const string ExternalExperienceID = "ExternalExperienceID";
            public const string IsNotConsolidated = "IsNotConsolidated";
            public const string EnterpriseName = "EnterpriseName";
            public const string JobName = "JobName";
            public const string BeginDate = "BeginDate";
            public const string EndDate = "EndDate";
            public const string Remarks = "Remarks";
            public const string Country = "Country";
            public const string IsDeleted = "IsDeleted";
            public const string LastUpdate = "LastUpdate";
            public const string Employee = "Employee";
            public const string Sector = "Sector";
            public const string ProfessionalArea = "ProfessionalArea";
            public const string Function = "Function";
        
            /// <summary>
            /// Propiedades de la propiedad ID admitidas para la comparación
            /// </summary>
            public struct CompositeID
            {				
                /// <summary>
                /// Builds criteria paths such as "ID.ExternalExperienceID" for filtering on part of
                /// the composite key.
                /// </summary>
                public const string ExternalExperienceID = ID + "." +Properties.ExternalExperienceID;
                public const string IsNotConsolidated = ID + "." +Properties.IsNotConsolidated;
            }
        }
        #endregion
    }
}
