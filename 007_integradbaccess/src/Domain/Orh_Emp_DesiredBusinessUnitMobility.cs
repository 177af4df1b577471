/*
 * Records one business unit entry in an employee's desired mobility as a persisted entity with an
 * int ID. It holds a DesiredOrder number, remarks, a begin date, a last-update time, the business
 * unit and time-to-stay items, and the employee. Properties names these for criteria. No setter
 * here checks length or values.
 */
using System;

using integradbaccess.Core;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Entidad Orh_Emp_DesiredBusinessUnitMobility
	/// </summary>
	[Serializable]
	public class Orh_Emp_DesiredBusinessUnitMobility : DomainObject<int>
	{
		#region Constants

		public struct Properties
		{
			public const string ID = "ID";
			public const string					DesiredOrder = "DesiredOrder";
			public const string					Remarks = "Remarks";
			public const string					BeginDate = "BeginDate";
			public const string					LastUpdate = "LastUpdate";
			public const string					BusinessUnit = "BusinessUnit";
			public const string					TimeToStay = "TimeToStay";
			public const string					Employee = "Employee";
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Orh_Emp_DesiredBusinessUnitMobility() {}
		/// <summary>
		/// Sets only the ID; every other field keeps its default.
		/// </summary>
		public Orh_Emp_DesiredBusinessUnitMobility(int id)
		{
			this.ID = id;
		}
		#endregion



		/// <summary>
		/// Nullable, so a row may carry no order at all; null is distinct from 0.
		/// </summary>
		private Nullable<int> _desiredOrder;

		public virtual Nullable<int> DesiredOrder 
		{
			get { return this._desiredOrder; }
			set { this._desiredOrder = value; }
		}


		private string _remarks;

		public virtual string Remarks 
		{
			get { return this._remarks; }
			set { this._remarks = value; }
		}


		/// <summary>
		/// Both dates are nullable, so null means "not set" rather than DateTime.MinValue.
		/// </summary>
		private Nullable<DateTime> _beginDate;

		public virtual Nullable<DateTime> BeginDate 
		{
			get { return this._beginDate; }
			set { this._beginDate = value; }
		}


		private Nullable<DateTime> _lastUpdate;

		public virtual Nullable<DateTime> LastUpdate 
		{
			get { return this._lastUpdate; }
			set { this._lastUpdate = value; }
		}


		/// <summary>
		/// BusinessUnit and TimeToStay are both typed as Gen_AdministrationItem, so the type does
		/// not stop an item from one list being assigned to the other property.
		/// </summary>
		private Gen_AdministrationItem _businessUnit;

		public virtual Gen_AdministrationItem BusinessUnit 
		{
			get { return this._businessUnit; }
			set { this._businessUnit = value; }
		}


		private Gen_AdministrationItem _timeToStay;

		public virtual Gen_AdministrationItem TimeToStay 
		{
			get { return this._timeToStay; }
			set { this._timeToStay = value; }
		}


		private Orh_Emp_Employee _employee;

		public virtual Orh_Emp_Employee Employee 
		{
			get { return this._employee; }
			set { this._employee = value; }
		}

		#region Utility functions
        
		/// <summary>
		/// The hash depends only on ID; an object whose ID changes while it sits in a hash-based
		/// collection can no longer be found there.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion		
	}
}
