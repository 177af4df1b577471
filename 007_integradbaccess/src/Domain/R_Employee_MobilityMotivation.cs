/*
 * Describes a record keyed only by an employee id, a motivation id and a mobility type code. The
 * three parts live in the nested DomainObjectID, whose Equals and GetHashCode decide when two
 * instances share a key. The outer properties only read those parts back, and the outer
 * GetHashCode hands off to the key's hash.
 */
using System;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// There are no comments for integradbaccess.Domain.R_Employee_MobilityMotivation in the schema.
	/// </summary>
	[Serializable()]
	public class R_Employee_MobilityMotivation : DomainObject<R_Employee_MobilityMotivation.DomainObjectID>
	{
		public R_Employee_MobilityMotivation()
		    : base()
		{
		}
		
		public R_Employee_MobilityMotivation(R_Employee_MobilityMotivation.DomainObjectID id)
			: base()
		{
			base.ID = id;
		}

		#region Restricciones
		/// <summary>
		/// The 5-character cap leaves room for every code in Constants.MobilityType, the longest
		/// being three characters.
		/// </summary>
		public struct Constraints
		{
			/// <summary>
			/// There are no comments for MobilityType in the schema.
			/// </summary>
			public const int MobilityType_MAXLENGTH = 5;
		}
		#endregion

		#region Constantes de valores
		public struct Constants
		{
			public struct MobilityType
			{
				public const string Job = "JOB";
				public const string Functional = "FUN";
				public const string Geographic = "GEO";
				public const string BusinessUnit = "BU";
			}
		}
		#endregion

		/// <summary>
		/// Two keys are equal only when all three parts match.
		/// </summary>
		[Serializable()]
		public class DomainObjectID
		{
			public DomainObjectID()
			{
			}

			public DomainObjectID(int EmpID,int MotivationID,string MobilityType)
			{
				this._empID = EmpID;
				this._motivationID = MotivationID;
				this._mobilityType = MobilityType;
			}

			public override bool Equals(object obj)
			{
				if (object.ReferenceEquals(obj, this))
					return true;

				if (obj == null)
					return false;

				DomainObjectID compareTo = obj as DomainObjectID;
				if (compareTo == null)
					return false;

				if (this.EmpID.Equals(compareTo.EmpID) == false)
					return false;
				if (this.MotivationID.Equals(compareTo.MotivationID) == false)
					return false;
				// The string operator compares by value and is case-sensitive, so "JOB" and "job"
				// differ; two null types count as equal.
				if (this.MobilityType != compareTo.MobilityType)
					return false;
		        
				return true;
			}

			public override int GetHashCode()
			{
				int result = this.EmpID.GetHashCode();
				// XOR makes part order irrelevant, so keys (3, 5, "GEO") and (5, 3, "GEO") hash
				// alike; Equals still tells them apart.
				result = result ^ this.MotivationID.GetHashCode();
				// MobilityType must be set before hashing, because its GetHashCode is called
				// directly and the parameterless constructor leaves it null.
				result = result ^ this.MobilityType.GetHashCode();
				return result;
			}

			private int _empID;
			public int EmpID
			{
				get { return this._empID; }
				// Protected setters keep outside callers from altering a key once built.
				protected set { this._empID = value; }
			}
			private int _motivationID;
			public int MotivationID
			{
				get { return this._motivationID; }
				protected set { this._motivationID = value; }
			}
			private string _mobilityType;
			public string MobilityType
			{
				get { return this._mobilityType; }
				protected set { this._mobilityType = value; }
			}
		}

		#region Propiedades
		// DataField Name: ID
		// Expression: ( EmpID).
		#region EmpID
		public virtual int EmpID 
		{
			// The key parts have no setters here, so changing one means assigning a new
			// DomainObjectID to ID.
			get { return id.EmpID; }
		}
		#endregion
		// DataField Name: ID
		// Expression: ( MotivationID).
		#region MotivationID
		public virtual int MotivationID 
		{
			get { return id.MotivationID; }
		}
		#endregion
		// DataField Name: ID
		// Expression: ( MobilityType).
		#region MobilityType
		public virtual string MobilityType 
		{
			get { return id.MobilityType; }
		}
		#endregion

		#region Sobreescritura de métodos
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
		#endregion

		public struct Properties
		{
			public const string EmpID = "EmpID";
			public const string MotivationID = "MotivationID";
			public const string MobilityType = "MobilityType";
		}
		#endregion
	}
}
