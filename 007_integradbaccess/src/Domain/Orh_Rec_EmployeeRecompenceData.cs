/*
 * Maps a salary record identified by a composite key of employee number and date, with the amounts
 * held as doubles. The nested DomainObjectID holds the two key parts and gives them value equality
 * and hashing. The entity exposes those parts as read-only properties and takes its own hash from
 * the key. The Properties struct supplies the property names, including dotted paths into the key.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;


namespace integradbaccess.Domain {
	/// <summary>
	/// Implementación de Orh_Rec_EmployeeRecompenceData
	/// </summary>
	[Serializable]
	public class Orh_Rec_EmployeeRecompenceData : DomainObject<Orh_Rec_EmployeeRecompenceData.DomainObjectID> 
	{
		#region Constructors
		public Orh_Rec_EmployeeRecompenceData() {}
		public Orh_Rec_EmployeeRecompenceData(DomainObjectID id) 
		{ 
			base.ID = id; 
		}
		#endregion
		
		#region DomainObjectID class
		[Serializable]
		public class DomainObjectID 
		{
			#region Constructors
			/// <summary>
			/// With this constructor, EmployeeID stays 0 and Date stays DateTime.MinValue until the
			/// setters assign them.
			/// </summary>
			public DomainObjectID() {}
				
			public DomainObjectID(int EmployeeID, System.DateTime Date)
			{
				_employeeID = EmployeeID;
				_date = Date;
			}
							
			#endregion
			#region IIdentifer Members
			private int _employeeID;
			public int EmployeeID
			{
				get { return _employeeID; }
				set { _employeeID = value; }
			}
				
			private System.DateTime _date;
			public System.DateTime Date
			{
				get { return _date; }
				set { _date = value; }
			}
				
			#endregion
			#region GetHashCode / Equals
			/// <summary>
			/// Two keys are equal only when both parts match, so two dates that differ only in time
			/// of day are different keys.
			/// </summary>
			public override bool Equals(object obj) 
			{
				if(obj == this) return true;
				if(obj == null) return false;
				DomainObjectID ID = obj as DomainObjectID;
				if(ID == null) return false;
				if(EmployeeID != ID.EmployeeID) return false;
				if(Date != ID.Date) return false;
				return true;
			}
			public override int GetHashCode()
			{
				// XOR of the part hashes gives equal keys equal hashes, as Equals needs. For
				// example, EmployeeID 7 contributes 7, because an int hashes to its own value.
				return EmployeeID.GetHashCode() ^ Date.GetHashCode();
			}
			#endregion
		}
		#endregion
	
		# region Custom HQL method helpers
		public virtual int EmployeeID
		{
			get { return id.EmployeeID; }
		}
		
		public virtual System.DateTime Date
		{
			get { return id.Date; }
		}

		#endregion
		
		#region Properties
		private double _grossSalary;
		public virtual double GrossSalary
		{
			get{ return _grossSalary; }
			set{ 
				_grossSalary = value;
				}
		}

		private double _baseSalary;
		public virtual double BaseSalary
		{
			get{ return _baseSalary; }
			set{ 
				_baseSalary = value;
				}
		}

		private double _earnedSalary;
		public virtual double EarnedSalary
		{
			get{ return _earnedSalary; }
			set{ 
				_earnedSalary = value;
				}
		}

		private double _plus;
		public virtual double Plus
		{
			get{ return _plus; }
			set{ 
				_plus = value;
				}
		}

		private double _plus2;
		public virtual double Plus2
		{
			get{ return _plus2; }
			set{ 
				_plus2 = value;
				}
		}

		#endregion

		#region GetHashCode
		public override int GetHashCode()
		{
			// The hash comes from the composite key, so two instances with equal keys hash alike.
			return ID.GetHashCode();
		}
		#endregion

		#region Properties struct
		public struct Properties {
			public const string ID = "ID";
			public const string GrossSalary = "GrossSalary";
			public const string BaseSalary = "BaseSalary";
			public const string EarnedSalary = "EarnedSalary";
			public const string Plus = "Plus";
			public const string Plus2 = "Plus2";
			
			public struct CompositeID
			{
				/// <summary>
				/// These dotted paths reach inside the key, because Properties.ID names only the
				/// key as a whole.
				/// </summary>
				public const string Employee = "ID.EmployeeID";
				public const string Date = "ID.Date";
			}
		}
		#endregion
	}
}
