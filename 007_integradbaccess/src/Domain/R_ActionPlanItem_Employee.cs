using System;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Burrow;
using integradbaccess.util;

namespace integradbaccess.Domain {
    /// <summary>
    /// Entidad de dominio <link>R_ActionPlanItem_Employee</link>,
    /// que sirve para la comunicación entre 
    /// <see cref="R_ActionPlanItem_Employee"/> y la Base de Datos.
    /// </summary>
    [Serializable]
    public class R_ActionPlanItem_Employee : DomainObject<R_ActionPlanItem_Employee.DomainObjectID> {
        #region Constructors

        /// <summary>
        /// Parameterless constructor used by NHibernate.
        /// </summary>
        public R_ActionPlanItem_Employee() { }

        /// <summary>
        /// The id is the composite (ItemID, EmployeeID) pair that links one plan item to one
        /// employee.
        /// </summary>
        public R_ActionPlanItem_Employee(DomainObjectID id) { this.ID = id; }

        #endregion


        #region Properties

        private bool? _isRead = null;

        private bool? _isFav = null;

        private double? _dedicationPercent;

        private string _Notes = null;

        private double? _HoursPlanned = null;

        private Gen_AdministrationItem _role;

        private Orh_Emp_Employee _employee;

        private Prj_ActionPlanItem _planItem;

        private int? _privilege;

        private double? _costPerHour;

        /// <summary>
        /// Read-only shortcut into the composite key. It throws NullReferenceException while id is
        /// still null, as it is after the parameterless constructor.
        /// </summary>
        public virtual int ItemID {
            get { return id.ItemID; }
        }
        /// <summary>
        /// Same as ItemID: it needs id to be set first.
        /// </summary>
        public virtual int EmployeeID {
            get { return id.EmployeeID; }
        }

        /// <summary>
        /// Propiedad que devuelve si ha sido leido o no
        /// </summary>
        public virtual bool? IsRead {
            get { return this._isRead; }
            set { this._isRead = value; }
        }

        /// <summary>
        /// Propiedad que devuelve si es un favorito o no
        /// </summary>
        public virtual bool? IsFav {
            get { return this._isFav; }
            set { this._isFav = value; }
        }

        /// <summary>
        /// Propiedad que devuelve el porcentaje de dedicación
        /// </summary>
        public virtual double? DedicationPercent {
            get { return this._dedicationPercent; }
            set { this._dedicationPercent = value; }
        }

        /// <summary>
        /// Propieadad que devuelve las notas del líder
        /// </summary>
        public virtual string Notes {
            get { return this._Notes; }
            set { this._Notes = value; }
        }

        /// <summary>
        /// Propiedad que devuelve la horas planificadas
        /// </summary>
        public virtual double? HoursPlanned {
            get { return this._HoursPlanned; }
            set { this._HoursPlanned = value; }
        }

        /// <summary>
        /// Propiedad que devuelve el objeto rol
        /// </summary>
        public virtual Gen_AdministrationItem Role {
            get { return this._role; }
            set { this._role = value; }
        }

        /// <summary>
        /// Propiedad que devuelve el objeto empleado
        /// </summary>
        public virtual Orh_Emp_Employee Employee {
            get { return this._employee; }
            set { this._employee = value; }
        }

        /// <summary>
        /// Propiedad que devuelve el item del plan de acción
        /// </summary>
        public virtual Prj_ActionPlanItem PlanItem {
            get { return this._planItem; }
            set { this._planItem = value; }
        }

        /// <summary>
        /// Propiedad que devuelve la privilegio
        /// </summary>
        public virtual int? Privilege {
            // Compared with the Type_Privilege constants (1 read, 2 modification, 3 restricted);
            // null means none assigned.
            get { return this._privilege; }
            set { this._privilege = value; }
        }

        /// <summary>
        /// Propiedad que indica el coste por hora
        /// </summary>
        public virtual double? CostPerHour {
            get { return this._costPerHour; }
            set { this._costPerHour = value; }
        }

        #endregion


        #region service overrides
        /// <summary>
        /// Devuelve el hasCode del item
        /// </summary>
        /// <returns>hascode</returns>
        public override int GetHashCode() { return ID.GetHashCode(); }

        #endregion

        #region Embedded Classes

        /// <summary>
        /// Composite key class. NHibernate compares keys by Equals and GetHashCode, so both must
        /// use ItemID and EmployeeID only.
        /// </summary>
        [Serializable]
        public class DomainObjectID {
            /// <summary>
            /// Used by NHibernate when building a key from a row.
            /// </summary>
            public DomainObjectID() { }

            public DomainObjectID(int ItemID, int EmployeeID) {
                this._itemID = ItemID;
                this._employeeID = EmployeeID;
            }

            private int _itemID;
            public int ItemID {
                get { return _itemID; }
                protected set { _itemID = value; }
            }

            private int _employeeID;
            public int EmployeeID {
                get { return _employeeID; }
                protected set { _employeeID = value; }
            }

            /// <summary>
            /// Value equality: two keys are equal when ItemID and EmployeeID both match, whatever
            /// the reference.
            /// </summary>
            public override bool Equals(object obj) {
                if (obj == this) return true;

                if (obj == null) return false;

                DomainObjectID other = obj as DomainObjectID;
                if (other == null) return false;

                if (this.ItemID != other.ItemID) return false;
                if (this.EmployeeID != other.EmployeeID) return false;

                return true;
            }
            /// <summary>
            /// XOR of the two parts. Swapped pairs like (3,5) and (5,3) share a hash but are still
            /// unequal under Equals.
            /// </summary>
            public override int GetHashCode() {
                return ItemID.GetHashCode() ^
                       EmployeeID.GetHashCode();
            }
        }
        #endregion


        #region Structures
        /// <summary>
        /// Estructura que contiene las constantes
        /// </summary>
        public struct Constants {
            /// <summary>
            /// Estructura que contiene los tipos de privilegios 
            /// </summary>
            public struct Type_Privilege {

                /// <summary>
                /// Privilegio para leer lo que el empleado como esta asignado el item del plan
                /// </summary>
                public const int TYPE_PRIVILEGE_READ = 1;
                /// <summary>
                /// Privilegio para modificar cualquier campo del item del plan
                /// </summary>
                public const int TYPE_PRIVILEGE_MODIFICATION = 2;
                /// <summary>
                /// Privilegio para leer todo los campos 
                /// </summary>
                public const int TYPE_PRIVILEGE_RESTRICTED = 3;
            };
        }

        /// <summary>
        /// Property names as strings for building criteria queries; they must match the mapped
        /// names.
        /// </summary>
        public struct Properties {
            /// <summary>
            /// Propiedad ID de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string ID = "ID";

            /// <summary>
            /// Paths into the composite key, used as criteria property names such as "ID.ItemID".
            /// </summary>
            public struct CompositeID {
                /// <summary>
                /// Propiedad ID.ItemID de la clase <see cref="R_ActionPlanItem_Employee"/>
                /// </summary>
                public const string ItemID = "ID.ItemID";
                /// <summary>
                /// Propiedad ID.EmployeeID de la clase <see cref="R_ActionPlanItem_Employee"/>
                /// </summary>
                public const string EmployeeID = "ID.EmployeeID";
            }

            /// <summary>
            /// Propiedad IsRead de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string IsRead = "IsRead";
            /// <summary>
            /// Propiedad IsFav de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string IsFav = "IsFav";
            /// <summary>
            /// Propiedad DedicationPercent de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string DedicationPercent = "DedicationPercent";
            /// <summary>
            /// Propiedad Notes de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string Notes = "Notes";
            /// <summary>
            /// Propiedad HoursPlanned de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string HoursPlanned = "HoursPlanned";
            /// <summary>
            /// Propiedad Role de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string Role = "Role";
            /// <summary>
            /// Propiedad Employee de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string Employee = "Employee";
            /// <summary>
            /// Propiedad PlanItem de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string PlanItem = "PlanItem";
            /// <summary>
            /// Propiedad Privilege de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string Privilege = "Privilege";
            /// <summary>
            /// Propiedad CostPerHour de la clase <see cref="R_ActionPlanItem_Employee"/>
            /// </summary>
            public const string CostPerHour = "CostPerHour";


        }

        #endregion
    }
}
