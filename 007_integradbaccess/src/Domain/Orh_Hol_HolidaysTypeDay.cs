using System;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// There are no comments for integradbaccess.Domain.Orh_Hol_HolidaysTypeDay in the schema.
	/// </summary>
	[Serializable()]
	public class Orh_Hol_HolidaysTypeDay : DomainObject<int>
	{
		public Orh_Hol_HolidaysTypeDay()
		    : base()
		{
		}
		
		public Orh_Hol_HolidaysTypeDay(int id)
			: base()
		{
			base.ID = id;
		}

		#region Propiedades
		// DataField Name: ID
		// Scalar/Value: int
		#region PeriodID
		private int _periodID;
		/// <summary>
		/// There are no comments for PeriodID in the schema.
		/// </summary>
		public virtual int PeriodID
		{
			get
			{
				return _periodID;
			}
			set
			{
				_periodID = value;
			} //set
		} //prop
		#endregion
		#region Days
		/// <summary>
		/// Days may be fractional, and null means no amount is recorded.
		/// </summary>
		private double? _days;
		/// <summary>
		/// There are no comments for Days in the schema.
		/// </summary>
		public virtual double? Days
		{
			get
			{
				return _days;
			}
			set
			{
				_days = value;
			} //set
		} //prop
		#endregion
		#region Type
		private Gen_AdministrationItem _type;
		/// <summary>
		/// There are no comments for Type in the schema.
		/// </summary>
		public virtual Gen_AdministrationItem Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			} //set
		} //prop
		#endregion
		#region Agreement
		private Gen_AdministrationItem _agreement;
		/// <summary>
		/// There are no comments for Agreement in the schema.
		/// </summary>
		public virtual Gen_AdministrationItem Agreement
		{
			get
			{
				return _agreement;
			}
			set
			{
				_agreement = value;
			} //set
		} //prop
		#endregion

		#region Sobreescritura de métodos
		/// <summary>
		/// Hash depends on ID only, so it changes once the ID is assigned on save.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
		#endregion

		public struct Properties
		{
			public const string ID = "ID";
			public const string PeriodID = "PeriodID";
			public const string Days = "Days";
			public const string Type = "Type";
			public const string Agreement = "Agreement";
		}
		#endregion
	}
}
