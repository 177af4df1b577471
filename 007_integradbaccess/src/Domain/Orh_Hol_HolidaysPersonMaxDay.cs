/*
 * Records the maximum number of holiday days allowed to one employee for one holiday period and
 * absence type, as a serializable entity whose ID type is the nested DomainObjectID. Its
 * properties only store and return values and references, without checks.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.Domain
{
	[System.Serializable]
	public class Orh_Hol_HolidaysPersonMaxDay : DomainObject<Orh_Hol_HolidaysPersonMaxDay.DomainObjectID>
	{
		#region Private Fields

		/// <summary>
		/// Nullable double, so fractional day counts such as 2.5 fit, and null stays distinct from
		/// 0.
		/// </summary>
		private System.Nullable<Double> _maxDays;
		private Gen_AdministrationItem _type;
		private Orh_Emp_Employee _person;
		private Orh_Hol_HolidaysPeriod _holidayPeriod;
		#endregion

		#region Constructors

		public Orh_Hol_HolidaysPersonMaxDay() { }

		public Orh_Hol_HolidaysPersonMaxDay(Orh_Hol_HolidaysPersonMaxDay.DomainObjectID id)
		{
			this.ID = id;
		}

		#endregion

		#region Virtual Properties

		public virtual System.Nullable<Double> MaxDays
		{
			get {
				return _maxDays;
			}
			set {
				_maxDays = value;
			}
		}
		
		
		public virtual Gen_AdministrationItem Type
		{
			get {
				return _type;
			}
			set {
				_type = value;
			}
		}
		
		
		public virtual Orh_Emp_Employee Person
		{
			get {
				return _person;
			}
			set {
				_person = value;
			}
		}
		
		
		public virtual Orh_Hol_HolidaysPeriod HolidayPeriod
		{
			get {
				return _holidayPeriod;
			}
			set {
				_holidayPeriod = value;
			}
		}
		#endregion

		#region Props Struct

		public struct Properties
		{
			public const string MaxDays = "MaxDays";
			public const string Type = "Type";
			public const string Person = "Person";
			public const string HolidayPeriod = "HolidayPeriod";
		}


		#endregion Props struct

		#region Others, including Equals and GetHashCode


		/// <summary>
		/// Local implementation of GetHashCode
		/// </summary>
		/// <returns>Constant hash value</returns>
		public override int GetHashCode()
		{
			// Every instance returns -1, so all of them share one hash bucket in a dictionary or
			// set, and each lookup falls back to Equals for every entry.
			return(-1);
		}
		#endregion

		#region DomainObjectID
		[Serializable]
		public class DomainObjectID
		{
			public DomainObjectID() {}
		}
		#endregion
	}
}
