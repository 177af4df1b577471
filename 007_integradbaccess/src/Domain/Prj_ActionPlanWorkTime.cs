using System;
using integradbaccess.Core;
using integradbaccess.Domain;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Clase de Dominio que representa la entidad Prj_ActionPlanWorkTime.
    /// </summary>
    [Serializable]
    public class Prj_ActionPlanWorkTime : DomainObject<int>
    { 
    
        #region Atributos 

        private DateTime _date;

        private Double _hoursInvested;

        private String _description;

        /// <summary>
        /// The hours are tied to one action-plan item assignment for one employee.
        /// </summary>
        private R_ActionPlanItem_Employee _itemEmployee;
     
        /// <summary>
        /// The action plan is stored as a plain integer and not as a related entity, so no plan
        /// object is loaded with it.
        /// </summary>
        private int _actionPlanID;
        #endregion
         
        #region Constructores 
 
        /// <summary>
        /// Constructor de clase vacio
        /// </summary> 
        public Prj_ActionPlanWorkTime()
        {
        }

        /// <summary>
        /// Constructor de clase por identificador de clase
        /// </summary> 
        public Prj_ActionPlanWorkTime(int id)
        {
            this.ID = id;
        }
        #endregion
           
        #region Properties 

        /// <summary>
        ///	Representa la propiedad Date de la clase.
		///	Valores admitidos: Desde 01/01/1753 00:00:00 hasta 31/12/9998 23:59:59
        /// </summary> 
        public virtual DateTime Date
        {
            get
            {
                return this._date;
            }
            set
            {
                // No range checking is done on the date here; the allowed range in the comment
                // above is not enforced in this setter.
                _date = value;
            }
        }

        /// <summary>
        ///	Representa la propiedad HoursInvested de la clase.
        /// </summary> 
        public virtual Double HoursInvested
        {
            get
            {
                return this._hoursInvested;
            }
            set
            {
                // Hours are stored as given; negative or zero values are not rejected here.
                _hoursInvested = value;
            }
        }

        /// <summary>
        ///	Representa la propiedad Description de la clase.
        /// </summary> 
        public virtual String Description
        {
            get
            {
                return this._description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        ///	Representa la relacion con la entidad R_ActionPlanItem_Employee.
        /// </summary> 
        public virtual integradbaccess.Domain.R_ActionPlanItem_Employee ItemEmployee
        {
            get { return this._itemEmployee; }
            set { this._itemEmployee = value; }
        }

        /// <summary>
        ///	Representa la relacion con la entidad Prj_ActionPlan.
        /// </summary> 
        public virtual int ActionPlanID
        {
            get { return this._actionPlanID; }
            set { this._actionPlanID = value; }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Un valor hash de 32 bits. Dos objetos de valor igual deben devolver el mismo valor hash.
        /// Dos objetos con identidad diferente pueden devolver el mismo valor hash.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is based only on ID, so an entity with no ID yet hashes like others with
            // the default ID.
            return this.ID.GetHashCode();
        }
        #endregion

       
        #region Compare

        /// <summary>
        /// Propiedades de la clase admitidas para la comparación
        /// </summary>		
        public struct Properties
        {
        	public const string ID = "ID";
            public const string Date = "Date";
            public const string HoursInvested = "HoursInvested";
            public const string Description = "Description";
            public const string ItemEmployee = "ItemEmployee";
            /// <summary>
            /// These names must match the mapped property names, because they are used as strings
            /// in criteria and sorting.
            /// </summary>
            public const string ActionPlanID = "ActionPlanID";
        }
        #endregion
    }
}
