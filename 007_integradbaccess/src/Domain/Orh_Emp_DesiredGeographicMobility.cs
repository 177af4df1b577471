/*
 * Holds one desired geographic mobility entry of an employee as an NHibernate domain object with
 * an int id. It records a desired order, remarks, optional last-update and begin dates, a
 * reference to the employee, and two Gen_AdministrationItem references for region and time to
 * stay. The accessors store values exactly as given, with no validation, and the hash code comes
 * from the id alone.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    [System.Serializable()]
    public class Orh_Emp_DesiredGeographicMobility : integradbaccess.Core.DomainObject<int>
    {
        #region Constructors

        public Orh_Emp_DesiredGeographicMobility() {}

        public Orh_Emp_DesiredGeographicMobility(int id)
        {
            base.ID = id;
        }

        #endregion
		
		#region DesiredOrder
		
		private int _desiredOrder;
		public virtual int DesiredOrder
		{
			get { return _desiredOrder; }
			set { _desiredOrder = value; }
		}
		
		#endregion
		#region Remarks
		
		private string _remarks;
		public virtual string Remarks
		{
			get { return _remarks; }
			set { _remarks = value; }
		}
		
		#endregion
		#region LastUpdate
		
		/// <summary>
		/// The field is nullable, so a missing date is stored as null rather than as
		/// DateTime.MinValue.
		/// </summary>
		private System.Nullable<System.DateTime> _lastUpdate;
		public virtual System.Nullable<System.DateTime> LastUpdate
		{
			get { return _lastUpdate; }
			set { _lastUpdate = value; }
		}
		
		#endregion
		#region BeginDate
		
		private System.Nullable<System.DateTime> _beginDate;
		public virtual System.Nullable<System.DateTime> BeginDate
		{
			get { return _beginDate; }
			set { _beginDate = value; }
		}
		
		#endregion
		#region Region
		
		/// <summary>
		/// Region and TimeToStay are both typed Gen_AdministrationItem, so the type alone does not
		/// tell which kind of item each one holds.
		/// </summary>
		private Gen_AdministrationItem _region;
		public virtual Gen_AdministrationItem Region
		{
			get { return _region; }
			set { _region = value; }
		}
		
		#endregion
		#region TimeToStay
		
		private Gen_AdministrationItem _timeToStay;
		public virtual Gen_AdministrationItem TimeToStay
		{
			get { return _timeToStay; }
			set { _timeToStay = value; }
		}
		
		#endregion
		#region Employee
		
		private Orh_Emp_Employee _employee;		
		public virtual Orh_Emp_Employee Employee
		{
			get { return _employee; }
			set { _employee = value; }
		}

		#endregion
		
		#region HashCode

		/// <summary>
		/// The hash depends only on ID, matching the other domain objects.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		#endregion

		#region Properties
        /// <summary>
        /// Property names as strings, one for each mapped property including ID.
        /// </summary>
        public struct Properties
		{
			public const string ID = "ID";
			public const string DesiredOrder = "DesiredOrder";
			public const string Remarks = "Remarks";
			public const string LastUpdate = "LastUpdate";
			public const string BeginDate = "BeginDate";
			public const string Region = "Region";
			public const string TimeToStay = "TimeToStay";
			public const string Employee = "Employee";
		}
		#endregion
	}
}
