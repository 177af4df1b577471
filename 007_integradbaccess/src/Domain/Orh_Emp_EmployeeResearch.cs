/*
 * Records one research or project involvement of an employee. It holds free-text fields, optional
 * begin and end dates and a duration, three Gen_AdministrationItem classifications and the owning
 * Orh_Emp_Employee. The setters store values as given, with no length or null check in this class.
 * Constants.Types holds two fixed type labels, and Properties names each property as a string.
 */
using System;
using integradbaccess.util;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Objecto de domínio que representa a informação relativa a participação em projectos de uma pessoa.             
    /// </summary>
    [Serializable]
    public class Orh_Emp_EmployeeResearch : DomainObject<int>
    {
        #region Private Variables
        private String _title;
        private String _fundingOrganisations;
        private String _involvements;
        /// <summary>
        /// The begin date, end date and duration are all nullable, so an entry may lack any of
        /// them; Duration is stored on its own and is not computed from the two dates.
        /// </summary>
        private Nullable<DateTime> _beginDate;
        private Nullable<DateTime> _endDate;
        private Nullable<Double> _duration;
        private String _mainResearcher;
        private String _responsabilityOther;
        private String _remarks;

        /// <summary>
        /// Notification type, project type and responsibility all point to Gen_AdministrationItem,
        /// so this class does not enforce which list an item came from.
        /// </summary>
        private Gen_AdministrationItem _notificationType;
        private Gen_AdministrationItem _projectType;
        private Gen_AdministrationItem _responsability;

        /// <summary>
        /// The owning employee; the class keeps only this reference, not a separate employee ID.
        /// </summary>
        private Orh_Emp_Employee _employee;
        #endregion

        #region Constructor
        public Orh_Emp_EmployeeResearch()
        {

        }

        public Orh_Emp_EmployeeResearch(int id)
        {
            this.ID = id;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Titulo
        /// </summary>
        public virtual String Title
        {
            get { return _title; }
            set { this._title = value; }
        }

        public virtual String FundingOrganisations
        {
            get { return _fundingOrganisations; }
            set { this._fundingOrganisations = value; }
        }

        public virtual String Involvements
        {
            get { return _involvements; }
            set { this._involvements = value; }
        }

        public virtual Nullable<DateTime> BeginDate
        {
            get { return _beginDate; }
            set { this._beginDate = value; }
        }

        public virtual Nullable<DateTime> EndDate
        {
            get { return _endDate; }
            set { this._endDate = value; }
        }

        public virtual Nullable<Double> Duration
        {
            get { return _duration; }
            set { this._duration = value; }
        }

        public virtual String MainResearcher
        {
            get { return _mainResearcher; }
            set { this._mainResearcher = value; }
        }

        public virtual String ResponsabilityOther
        {
            get { return _responsabilityOther; }
            set { this._responsabilityOther = value; }
        }

        public virtual String Remarks
        {
            get { return _remarks; }
            set { this._remarks = value; }
        }        

         public virtual Gen_AdministrationItem NotificationType
        {
            get { return _notificationType; }
            set { _notificationType = value; }
        }

        public virtual Gen_AdministrationItem ProjectType
        {
            get { return _projectType; }
            set { _projectType = value; }
        }

        public virtual Gen_AdministrationItem Responsability
        {
            get { return _responsability; }
            set { _responsability = value; }
        }

        public virtual Orh_Emp_Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }

        #endregion

        /// <summary>
        /// Hashes only the ID, so records with equal IDs get the same hash code regardless of their
        /// content.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }


        /// <summary>
        /// Type labels kept as string constants; comparing against them with ordinary string
        /// equality is exact and case-sensitive.
        /// </summary>
        public struct Constants
        {
            public struct Types
            {
                public const String SIC = "SIC";
                public const String INVESTIGATION = "Investigación";
            }
        }

        #region Nested type: Properties
        /// <summary>
        /// Each constant is the exact name of a property, so renaming a property also means
        /// updating its constant here.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            public const string Title = "Title";
            public const string FundingOrganisations = "FundingOrganisations";
            public const string Involvements = "Involvements";
            public const string BeginDate = "BeginDate";
            public const string EndDate = "EndDate";
            public const string Duration = "Duration";
            public const string MainResearcher = "MainResearcher";

            public const string ResponsabilityOther = "ResponsabilityOther";
            public const string Remarks = "Remarks";

            public const string NotificationType = "NotificationType";
            public const string ProjectType = "ProjectType";
            public const string Responsability = "Responsability";

            public const string Employee = "Employee";
            
        }
        #endregion
    }
}
