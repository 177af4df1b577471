/*
 * Holds, for one employee, a nullable completion flag for each career-development section, such as
 * mobility, training, languages, references, work experience and qualifications, together with a
 * reference to the employee. The entity is keyed by an int ID inherited from DomainObject, and its
 * hash depends only on that ID. The nested Properties struct supplies string constants matching
 * property names, for code that refers to properties by name.
 */
using System;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Orh_Emp_EmployeeCareerDevelopmentSectionsStatus : DomainObject<int>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Orh_Emp_EmployeeCareerDevelopmentSectionsStatus"/> class.
        /// </summary>
        public Orh_Emp_EmployeeCareerDevelopmentSectionsStatus() { }


        /// <summary>
        /// Initializes a new instance of the <see cref="Orh_Emp_EmployeeCareerDevelopmentSectionsStatus"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public Orh_Emp_EmployeeCareerDevelopmentSectionsStatus(int id)
        {
            // The ID is set through the inherited property, so the object can be built for an
            // existing key.
            this.ID = id;
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Each section flag has three states, true, false and null, and null stands for no value
        /// set.
        /// </summary>
        private Nullable<bool> _functionalMobilitySectionStatus;
        /// <summary>
        /// The properties are virtual so that derived types can override them, and each one simply
        /// reads or writes its backing field.
        /// </summary>
        public virtual Nullable<bool> FunctionalMobilitySectionStatus
        {
            get { return _functionalMobilitySectionStatus; }
            set { _functionalMobilitySectionStatus = value; }
        }

        private Nullable<bool> _geographicalMobilitySectionStatus;
        public virtual Nullable<bool> GeographicalMobilitySectionStatus
        {
            get { return _geographicalMobilitySectionStatus; }
            set { _geographicalMobilitySectionStatus = value; }
        }

        private Nullable<bool> _businessUnitMobilitySectionStatus;
        public virtual Nullable<bool> BusinessUnitMobilitySectionStatus
        {
            get { return _businessUnitMobilitySectionStatus; }
            set { _businessUnitMobilitySectionStatus = value; }
        }

        private Nullable<bool> _trainingSectionStatus;
        public virtual Nullable<bool> TrainingSectionStatus
        {
            get { return _trainingSectionStatus; }
            set { _trainingSectionStatus = value; }
        }

        private Nullable<bool> _languagesSectionStatus;
        public virtual Nullable<bool> LanguagesSectionStatus
        {
            get { return _languagesSectionStatus; }
            set { _languagesSectionStatus = value; }
        }

        private Nullable<bool> _referencesSectionStatus;
        public virtual Nullable<bool> ReferencesSectionStatus
        {
            get { return _referencesSectionStatus; }
            set { _referencesSectionStatus = value; }
        }

        private Nullable<bool> _workExperienceSectionStatus;
        public virtual Nullable<bool> WorkExperienceSectionStatus
        {
            get { return _workExperienceSectionStatus; }
            set { _workExperienceSectionStatus = value; }
        }

        private Nullable<bool> _qualificationsSectionStatus;
        public virtual Nullable<bool> QualificationsSectionStatus
        {
            get { return _qualificationsSectionStatus; }
            set { _qualificationsSectionStatus = value; }
        }

        private Nullable<bool> _jobMobilitySectionStatus;
        public virtual Nullable<bool> JobMobilitySectionStatus
        {
            get { return _jobMobilitySectionStatus; }
            set { _jobMobilitySectionStatus = value; }
        }

        /// <summary>
        /// Holds the related employee object rather than just an ID.
        /// </summary>
        private Orh_Emp_Employee _employee;
        public virtual Orh_Emp_Employee Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }
        #endregion



        #region overrides
        
        /// <summary>
        /// The hash uses the ID alone, so two instances with the same ID share a hash. All
        /// instances still at the default ID of 0 also collide.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        #endregion

        #region static properties

        /// <summary>
        /// Struct to hold names of properties.
        /// </summary>
        public struct Properties
        {
            /// <summary>
            /// EmployeeID names no property of this class, while Employee below matches the
            /// object-valued property.
            /// </summary>
            public const string EmployeeID = "EmployeeID";
            public const string FunctionalMobilitySectionStatus = "FunctionalMobilitySectionStatus";
            public const string GeographicalMobilitySectionStatus = "GeographicalMobilitySectionStatus";
            public const string BusinessUnitMobilitySectionStatus = "BusinessUnitMobilitySectionStatus";
            public const string TrainingSectionStatus = "TrainingSectionStatus";
            public const string LanguagesSectionStatus = "LanguagesSectionStatus";
            public const string ReferencesSectionStatus = "ReferencesSectionStatus";
            public const string WorkExperienceSectionStatus = "WorkExperienceSectionStatus";
            public const string QualificationsSectionStatus = "QualificationsSectionStatus";
            public const string Employee = "Employee";
            public const string JobMobilitySectionStatus = "JobMobilitySectionStatus";
        }

        #endregion

    }
}
