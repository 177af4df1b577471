/*
 * Persistent membership row linking an employee to a training group, keyed by a composite of the
 * employee id and the training-group id. The nested DomainObjectID compares and hashes by those
 * two ints, and the entity's hash and its two read-only id properties go through it. The other
 * members hold status flags, an out date, an email notification date, notes capped at 1000
 * characters by their setter, and references to the Orh_Emp_Employee and Orh_Tra_TrainingGroup
 * objects. These references are stored apart from the key ints, so keeping the two consistent is
 * up to the caller.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;
using integradbaccess.Domain;

namespace integradbaccess.Domain
{
    [Serializable]
    public class R_Tra_TrainingGroup_Employee : DomainObject<R_Tra_TrainingGroup_Employee.DomainObjectID>
    {
        #region DomainObjectID

        /// <summary>
        /// Composite key with value equality. Two instances built from the same pair are equal and
        /// hash alike.
        /// </summary>
        [Serializable]
        public class DomainObjectID {
            private int _traGrEmpEmpId;
            private int _traGrEmpTrainingGroupId;

            /// <summary>
            /// Leaves both ids at 0 until they are set through the protected setters.
            /// </summary>
            public DomainObjectID() {}

            /// <summary>
            /// Argument order is the employee id first, then the training-group id.
            /// </summary>
            public DomainObjectID(int TraGrEmpEmpId, 
								  int TraGrEmpTrainingGroupId) {
                _traGrEmpEmpId = TraGrEmpEmpId;
                _traGrEmpTrainingGroupId = TraGrEmpTrainingGroupId;
            }

            public int TraGrEmpEmpId {
                get { return _traGrEmpEmpId; }
                // Protected, so code outside a subclass can set the key only through the
                // constructor.
                protected set { _traGrEmpEmpId = value; }
            }
            public int TraGrEmpTrainingGroupId {
                get { return _traGrEmpTrainingGroupId; }
                protected set { _traGrEmpTrainingGroupId = value; }
            }

            public override bool Equals(object obj) {
                // The same reference is equal at once. With no operator overload, == compares
                // references.
                if (obj == this)
                    return true;
                if (obj == null)
                    return false;

                // For an object that is not a key, the as-cast yields null and the method returns
                // false.
                DomainObjectID temp = obj as DomainObjectID;
                if (temp == null)
                    return false;

                // Both ids must match. A pair that differs in either id is a different row.
                if (TraGrEmpEmpId != temp.TraGrEmpEmpId)
                    return false;
                if (TraGrEmpTrainingGroupId != temp.TraGrEmpTrainingGroupId)
                    return false;

                return true;
            }

            public override int GetHashCode() {
                // XOR of the ids. Employee 4 in group 6 and employee 6 in group 4 both hash to 2,
                // and any pair with equal ids hashes to 0. Equals separates these collisions.
                return TraGrEmpEmpId.GetHashCode() ^ TraGrEmpTrainingGroupId.GetHashCode() 
				;
            }
        }
        #endregion

        #region Constants

        /// <summary>
        /// String names matching the properties. Key fields sit under the ID path, for example
        /// ID.TraGrEmpEmpId.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            public struct CompositeID
            {
                public const string TraGrEmpEmpId = "ID.TraGrEmpEmpId";
                public const string TraGrEmpTrainingGroupId = "ID.TraGrEmpTrainingGroupId";
            }
            public const string TraGrEmpIsOk = "TraGrEmpIsOk";
            public const string TraGrEmpIsIncludedInSubvention = "TraGrEmpIsIncludedInSubvention";
            public const string TraGrEmpIsOut = "TraGrEmpIsOut";
            public const string TraGrEmpOutDate = "TraGrEmpOutDate";
            public const string TraGrEmpIsCertificateGiven = "TraGrEmpIsCertificateGiven";
            public const string TraGrEmpNotes = "TraGrEmpNotes";
            public const string TraGrEmpEmailNotificationDate = "TraGrEmpEmailNotificationDate";
            public const string Employee = "Employee";
            public const string TrainingGroup = "TrainingGroup";
        }
        public struct Constraints
        {   
			/// <summary>
			/// The TraGrEmpNotes setter checks this limit, so changing it changes which notes are
			/// dropped.
			/// </summary>
			public const int TraGrEmpNotes_MAXLENGTH = 1000;
        }
        #endregion

        #region Protected variables

        private bool? _traGrEmpIsOk;
        private bool? _traGrEmpIsIncludedInSubvention;
        private bool? _traGrEmpIsOut;
        private DateTime? _traGrEmpOutDate;
        private int? _traGrEmpIsCertificateGiven;
        private string _traGrEmpNotes;
        private DateTime? _traGrEmpEmailNotificationDate;
        private Orh_Emp_Employee _employee;

        private Orh_Tra_TrainingGroup _trainingGroup;
        #endregion

        #region Contructors

        public R_Tra_TrainingGroup_Employee() { }

        /// <summary>
        /// The only constructor here that sets the key. The id properties below read through it.
        /// </summary>
        public R_Tra_TrainingGroup_Employee(R_Tra_TrainingGroup_Employee.DomainObjectID id ) 
		{ 
            this.ID = id; 
        }
        #endregion

        #region Public Members
        #region TraGrEmpEmpId

		public virtual int TraGrEmpEmpId 
		{
			get
			{
				// Read-only. The value comes from the key and cannot be changed on the entity
				// itself.
				return this.ID.TraGrEmpEmpId;
			}
		}
        #endregion

		#region TraGrEmpTrainingGroupId

		public virtual int TraGrEmpTrainingGroupId 
		{
			get
			{
				return this.ID.TraGrEmpTrainingGroupId;
			}
		}
		#endregion

        #region TraGrEmpIsOk

        public virtual bool? TraGrEmpIsOk
        {
            get
            {
                return this._traGrEmpIsOk;
            }
            set
            {
                this._traGrEmpIsOk = value;
            }
        }
        #endregion

        #region TraGrEmpIsIncludedInSubvention

        public virtual bool? TraGrEmpIsIncludedInSubvention
        {
            get
            {
                return this._traGrEmpIsIncludedInSubvention;
            }
            set
            {
                this._traGrEmpIsIncludedInSubvention = value;
            }
        }
        #endregion

        #region TraGrEmpIsOut

        public virtual bool? TraGrEmpIsOut
        {
            get
            {
                return this._traGrEmpIsOut;
            }
            set
            {
                this._traGrEmpIsOut = value;
            }
        }
        #endregion

        #region TraGrEmpOutDate

        public virtual DateTime? TraGrEmpOutDate
        {
            get
            {
                return this._traGrEmpOutDate;
            }
            set
            {
                this._traGrEmpOutDate = value;
            }
        }
        #endregion

        #region TraGrEmpIsCertificateGiven

        public virtual int? TraGrEmpIsCertificateGiven
        {
            get
            {
                return this._traGrEmpIsCertificateGiven;
            }
            set
            {
                this._traGrEmpIsCertificateGiven = value;
            }
        }
        #endregion

        #region TraGrEmpNotes
        /// <summary>
        /// The TraGrEmpNotes property is directly mapped with the column
        /// <c>TraGrEmpNotes</c> of table <c>R_Tra_TrainingGroup_Employee</c>
        /// with type nvarchar(1000)
        /// </summary>
        public virtual string TraGrEmpNotes
        {
            get
            {
                return this._traGrEmpNotes;
            }
            set
            {
                // Null passes. Notes of 1001 or more characters are logged and ignored, so the old
                // notes stay and the caller gets no exception, while exactly 1000 is stored.
                if (value != null && value.Length > Constraints.TraGrEmpNotes_MAXLENGTH)
                {
                    string errLog = "R_Tra_TrainingGroup_Employee.TraGrEmpNotes " +
                        "MAX LEN(" + Constraints.TraGrEmpNotes_MAXLENGTH + ") " +
                        "Excedida: " + value.Length + "; " +
                        "Valor: " + value;
                    Log.Write(errLog, Log.ERROR);
					return;
                }
                this._traGrEmpNotes = value;
            }
        }
        #endregion

        #region TraGrEmpEmailNotificationDate

        public virtual DateTime? TraGrEmpEmailNotificationDate
        {
            get
            {
                return this._traGrEmpEmailNotificationDate;
            }
            set
            {
                this._traGrEmpEmailNotificationDate = value;
            }
        }
        #endregion

        #region Employee

        public virtual Orh_Emp_Employee Employee
        {
            get
            {
                return this._employee;
            }
            set
            {
                // Setting the employee does not update ID.TraGrEmpEmpId.
                this._employee = value;
            }
        }
        #endregion

        #region Training Group

        public virtual Orh_Tra_TrainingGroup TrainingGroup
        {
            get
            {
                return this._trainingGroup;
            }
            set
            {
                // Likewise, this leaves ID.TraGrEmpTrainingGroupId unchanged.
                this._trainingGroup = value;
            }
        }
        #endregion

        #endregion

        #region Overriden Members
        #region GetHashCode
        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// <b>GetHashCode()</b> is suitable for use in hashing algorithms 
        /// and data structures like a hash table.
        /// </summary>
        /// <returns>A hash code for the current <b>Object</b></returns>
        public override int GetHashCode()
        {
            // The hash comes from the composite key. It needs ID assigned, and it matches for any
            // two rows with the same pair.
            return this.ID.GetHashCode();
        }
        #endregion

        #endregion

    }
}
