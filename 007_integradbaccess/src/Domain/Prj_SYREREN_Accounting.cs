/*
 * Holds one accounting value for a project, identified by a four-part key of cost center, project,
 * account and year. The nested DomainObjectID class is that key: it compares and hashes by those
 * four values, and the outer class gives it to DomainObject as its ID type. The outer
 * CostCenterID, ProjectID, AccountID and Year properties have no fields of their own and only read
 * through ID, so ID must be set before they are read. Project and Account hold the related
 * objects, and Value holds the amount, which may be null.
 */
using System;

using integradbaccess.Core;

namespace integradbaccess.Domain
{
    /// <summary>Esta clase representa los distintos valores de imputación y asiento a proyectos.</summary>
    [Serializable]
    public class Prj_SYREREN_Accounting : DomainObject<Prj_SYREREN_Accounting.DomainObjectID>
    {
        #region Nested type: DomainObjectID
        /// <summary>
        /// This class can act as a compound key for Prj_SYREREN_Accounting
        /// </summary>
        [Serializable]
        public class DomainObjectID
        {
            /// <summary>
            /// These four fields make up the key. Outside this class and its subclasses they can
            /// only be set through the four-argument constructor, because the property setters are
            /// protected.
            /// </summary>
            private string _costCenterID;
            private int _projectID;
            private int _accountID;
            private int _year;

            /// <summary>
            /// Create a key for Prj_SYREREN_Accounting
            /// </summary>
            public DomainObjectID() { }

            /// <summary>
            /// Create a key for Prj_SYREREN_Accounting
            /// </summary>
            public DomainObjectID(string CostCenterID, int ProjectID, int AccountID, int Year)
            {
                // The argument order is cost center, project, account, year. ProjectID and
                // AccountID are both int, so swapping them still compiles but produces a different
                // key.
                _costCenterID = CostCenterID;
                _projectID = ProjectID;
                _accountID = AccountID;
                _year = Year;
            }

            public string CostCenterID
            {
                get { return _costCenterID; }
                protected set { _costCenterID = value; }
            }

            public int ProjectID
            {
                get { return _projectID; }
                protected set { _projectID = value; }
            }

            public int AccountID
            {
                get { return _accountID; }
                protected set { _accountID = value; }
            }

            public int Year
            {
                get { return _year; }
                protected set { _year = value; }
            }

            #region System.Object Methods

            /// <summary>
            /// Two keys are equal only when all four parts match. The string comparison uses C#
            /// string equality, which compares contents, so keys built from separate but equal
            /// strings still match.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if (obj == null) return false;

                // The as cast yields null for an object of any other type, so Equals returns false
                // rather than throwing.
                DomainObjectID o = obj as DomainObjectID;
                if (o == null) return false;

                if (CostCenterID != o.CostCenterID) return false;
                if (ProjectID != o.ProjectID) return false;
                if (AccountID != o.AccountID) return false;
                if (Year != o.Year) return false;

                return true;

            }

            /// <summary>
            /// XOR of the four part hashes. Int32 hashes are the values themselves, so swapping
            /// ProjectID 1 with AccountID 2 gives the same hash, and Equals then tells the two keys
            /// apart.
            /// </summary>
            public override int GetHashCode()
            {
                return CostCenterID.GetHashCode() ^ ProjectID.GetHashCode() ^ AccountID.GetHashCode() ^ Year.GetHashCode();
            }

            #endregion
        }
        #endregion

        #region Constraints
        public struct Constraints
        {
            public const int CostCenterID_MAXLENGTH = 50;
        }
        #endregion

        #region Properties
        public struct Properties
        {
            public const string ID = "ID";
            public const string CostCenterID = "CostCenterID";
            public const string Year = "Year";
            public const string Value = "Value";
            public const string Account = "Account";
            public const string Project = "Project";

            /// <summary>
            /// Dotted paths reach the key parts through the ID property, for code that names the
            /// key's members as strings instead of using the outer read-only properties.
            /// </summary>
            public struct CompositeID
            {
                public const string CostCenterID = "ID.CostCenterID";
                public const string ProjectID = "ID.ProjectID";
                public const string AccountID = "ID.AccountID";
                public const string Year = "ID.Year";
            }
        }
        #endregion

        #region Constructors

        public Prj_SYREREN_Accounting() { }
        /// <summary>
        /// Only this constructor sets ID in this class; after the parameterless one, ID must be
        /// assigned before the key-based properties are read.
        /// </summary>
        public Prj_SYREREN_Accounting(DomainObjectID id) { ID = id; }

        #endregion

        #region Properties Public

        /// <summary>
        /// Proyecto SYREREN al que se imputa los costes. (Este campo es obligatorio).
        /// </summary>
        private Prj_ActionPlanItem _project;
        public virtual Prj_ActionPlanItem Project
        {
            get { return _project; }
            set { _project = value; }
        }

        /// <summary>
        /// Centro de Coste. (Este campo es obligatorio, tamaño máximo 50 carácteres).
        /// </summary>
        public virtual string CostCenterID
        {
            // Reads through ID, so it needs ID to be set; there is no separate field to fall back
            // on.
            get { return ID.CostCenterID; }
        }

        /// <summary>
        /// Proyecto.
        /// </summary>
        public virtual int ProjectID
        {
            get { return ID.ProjectID; }
        }

        /// <summary>
        /// Cuenta presupuestaria.
        /// </summary>
        public virtual int AccountID
        {
            get { return ID.AccountID; }
        }

        /// <summary>
        /// Año de la imputación. (Este campo es obligatorio).
        /// </summary>
        public virtual int Year
        {
            get { return ID.Year; }
        }

        /// <summary>
        /// Nullable, so a missing amount stays distinct from an amount of zero.
        /// </summary>
        private double? _value;
        public virtual double? Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Cuenta presupuestaria a la que se imputan los costes.
        /// </summary>
        private Gen_AdministrationItem _account;
        public virtual Gen_AdministrationItem Account
        {
            get { return _account; }
            set { _account = value; }
        }

        #endregion

        #region System.Object Methods

        /// <summary>
        /// Delegates to the key's hash, so two instances with equal keys hash alike.
        /// </summary>
        public override int GetHashCode ()
        {
            return this.ID.GetHashCode();
        }

        #endregion


    }
}
