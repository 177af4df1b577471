/*
 * Links a job to a generic course, with an optional compulsory flag and remarks, under a composite
 * DomainObjectID made of a job ID and a course ID. JobId and CourseId read the key through the
 * base class's id field. Job and GenericCourse hold the related objects separately, so nothing
 * here keeps the objects and the key in step. The Remarks setter enforces the 400-character limit
 * from Constraints by logging longer values and ignoring them.
 */
using System;
using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Objecto de domínio que representa um curso genérico por funçao.      
    /// </summary>
    [Serializable]
    public class R_Job_GenericCourse : DomainObject<R_Job_GenericCourse.DomainObjectID>
    {
        #region Private Variables
        /// <summary>
        /// Nullable so that the flag can stay unset, which is distinct from false.
        /// </summary>
        private Nullable<Boolean> _isCompulsory;
        private String _remarks;

        private Orh_Job_Job _job;
        private Orh_Tra_GenericCourse _genericCourse;
        #endregion

        #region Constructor
        public R_Job_GenericCourse()
        {
        }

        public R_Job_GenericCourse(DomainObjectID id)
        {
            this.ID = id;
        }
        #endregion

        #region Public Properties

        public virtual Int32 JobId
        {
            get { return this.id.JobId; }
             }
        

        public virtual Int32 CourseId
        {
            get { return this.id.CourseId; }
        }
        


        public virtual Nullable<Boolean> IsCompulsory
        {
            get
            {
                return this._isCompulsory;
            }
            set
            {
                this._isCompulsory = value;
            }
        }

        public virtual String Remarks
        {
            get
            {
                return this._remarks;
            }
            set
            {
                // A null passes and clears the remarks. Text over 400 characters is logged with
                // its length and value and is not stored, so the old remarks stay; exactly 400
                // characters is accepted.
                if (value != null && value.Length > Constraints.Remarks_MAXLENGTH)
                {
                    String s = "R_Job_GenericCours.Remarks MAX LEN(" + Constraints.Remarks_MAXLENGTH + ") Excedida: " + value.Length +
                        "; Valor: " + value;
                    Log.Write(s, Log.ERROR);
                    return;
                }
                this._remarks = value;
            }
        }        

        public virtual Orh_Job_Job Job
        {
            get { return _job; }
            set { _job = value; }
        }

        public virtual Orh_Tra_GenericCourse GenericCourse
        {
            get { return _genericCourse; }
            set { _genericCourse = value; }
        }
        

        #endregion

        /// <summary>
        /// Delegates to the composite key, so two links with the same job ID and course ID hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        #region Nested type: DomainObjectID
        [Serializable]
        public class DomainObjectID
        {
            #region Constructors
            public DomainObjectID()
            {
                
            }

            public DomainObjectID(Int32 JobId, Int32 CourseId)
            {
                this._jobId = JobId;
                this._courseId = CourseId;
            }
            #endregion

            #region Public Properties
            public Int32 JobId
            {
                get { return this._jobId; }
                // These setters are public, so either part can be assigned after construction; the
                // parameterless constructor leaves both parts at 0.
                set { this._jobId = value; }

            }

            public Int32 CourseId
            {
                get { return this._courseId; }
                set { this._courseId = value; }

            }

            #region Private Variables
            private Int32 _jobId;
            private Int32 _courseId;
            #endregion
            #endregion

            /// <summary>
            /// Value equality: the same reference matches, and null or another type does not;
            /// otherwise both JobId and CourseId must be equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == this)
                {
                    return true;
                }

                if (obj == null)
                {
                    return false;
                }

                DomainObjectID p = obj as DomainObjectID;

                if (p == null)
                {
                    return false;
                }
                //inicio:comparação
                if (this.JobId != p.JobId) return false;
                if (this.CourseId != p.CourseId) return false;
                //fim:comparação

                return true;
            }

            public override int GetHashCode()
            {
                // XOR of both hashes. Because an Int32 hashes to itself, job 3 with course 5 gives
                // 3^5 = 6, and job 5 with course 3 also gives 6; Equals then tells the two apart.
                return (this.JobId.GetHashCode() ^
                this.CourseId.GetHashCode());
            }

        }
        #endregion

        #region Nested type: Constraints
        public struct Constraints
        {
            public const Int32 Remarks_MAXLENGTH = 400;
        }
        #endregion

        #region Nested type: Properties
        public struct Properties
        {
            public const string ID = "ID";
            public const string IsCompulsory = "IsCompulsory";
            public const string Remarks = "Remarks";
            public const string Job = "Job";
            public const string GenericCourse = "GenericCourse";
            
            #region Nested type: CompositeID
            /// <summary>
            /// Dotted paths to the key parts, which sit on the ID object rather than on this class.
            /// </summary>
            public struct CompositeID
            {
                public const string JobId = "ID.JobId";
                public const string CourseId = "ID.CourseId";
            }
            #endregion
        }
        #endregion
    }
}
