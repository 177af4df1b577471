/*
 * Links a desired career path to one job as a step, with optional begin and end dates. It also
 * holds a reference to the previous step of the same type. It is a serializable domain object
 * keyed by an int ID from DomainObject, and it does no validation.
 */
#region

using System;

#endregion

namespace integradbaccess.Domain
{
    /// <summary>
    /// Tabla: R_DesiredCareerPaths_Step
    /// </summary>
    [Serializable]
    public class R_DesiredCareerPaths_Step : integradbaccess.Core.DomainObject<int>
    {
        public struct Properties
        {
            public const string DesiredCareerPath = "DesiredCareerPath";
            /// <summary>
            /// The key and the property are both spelled "Proffesion", and string lookups must use
            /// that spelling.
            /// </summary>
            public const string Proffesion = "Proffesion";
            public const string Id = "Id";
            public const string PreviousStep = "PreviousStep";
            public const string StepBeginDate = "StepBeginDate";
            public const string StepEndDate = "StepEndDate";
        }
        
         #region Private variables
        
        private Orh_Emp_DesiredCareerPaths _desiredCareerPath;
        private Orh_Job_Job _proffesion;
        /// <summary>
        /// This is a self-reference, so following PreviousStep from step to step walks the path
        /// backwards. The class does not check that the previous step shares the same
        /// DesiredCareerPath or that dates line up between steps.
        /// </summary>
        private R_DesiredCareerPaths_Step _previousStep;
        private Nullable<DateTime> _stepBeginDate;
        private Nullable<DateTime> _stepEndDate;
        #endregion

        public R_DesiredCareerPaths_Step()
        {
        }
		
		public R_DesiredCareerPaths_Step(int id)
        {
            ID = id;
        }

        #region Public
        
        public virtual Orh_Emp_DesiredCareerPaths DesiredCareerPath
        {
            get { return _desiredCareerPath; }
            set { _desiredCareerPath = value; }
        }
        
        public virtual Orh_Job_Job Proffesion
        {
            get { return _proffesion; }
            set { _proffesion = value; }
        }
        
        public virtual R_DesiredCareerPaths_Step PreviousStep
        {
            get { return _previousStep; }
            set { _previousStep = value; }
        }
        
        public virtual Nullable<DateTime> StepBeginDate
        {
            get { return _stepBeginDate; }
            set { _stepBeginDate = value; }
        }
        
        public virtual Nullable<DateTime> StepEndDate
        {
            get { return _stepEndDate; }
            set { _stepEndDate = value; }
        }
        
        #endregion
        
        /// <summary>
        /// The hash depends only on ID, so ID must stay fixed while the object is hashed.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
