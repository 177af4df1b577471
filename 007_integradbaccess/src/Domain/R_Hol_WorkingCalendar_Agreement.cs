/*
 * Domain entity for the link between a working calendar and an agreement, identified by a
 * composite key of two ints. The nested DomainObjectID holds the pair and defines equality and
 * hashing on both values; the entity's hash comes from that key. The entity exposes the key parts
 * as read-only properties that read from the key. Alongside them it holds references to the
 * Orh_Hol_WorkingCalendar and the Gen_AdministrationItem. The Properties.CompositeID strings give
 * dotted paths into the key for name-based queries.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	[Serializable]
	public class R_Hol_WorkingCalendar_Agreement : DomainObject<R_Hol_WorkingCalendar_Agreement.DomainObjectID>
	{
		#region Inner Class : DomainObjectID
		
		/// <summary>
		/// A composite key: two keys are equal only when both WorkingCalendarID and AgreementID
		/// match.
		/// </summary>
		[Serializable]
		public class DomainObjectID 
		{
			private int _workingCalendarID;
			private int _agreementID;
			public DomainObjectID() 
			{
			}
			
			public DomainObjectID(int WorkingCalendarID, int AgreementID) 
			{
				this._workingCalendarID = WorkingCalendarID;
				this._agreementID = AgreementID;
			}
						/// <summary>
						/// The setters are protected, so outside code fixes the pair through the
						/// two-argument constructor.
						/// </summary>
						public int WorkingCalendarID 
			{
				get { return _workingCalendarID; }
				protected set { _workingCalendarID = value; }
			}			
			public int AgreementID 
			{
				get { return _agreementID; }
				protected set { _agreementID = value; }
			}

			/// <summary>
			/// The method checks, in order, for the same reference, then null, then another type,
			/// and only then compares the two ints.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == this) return true;
				//Verify null object
				if (obj == null) return false;
				//Verify another type 
				DomainObjectID lIdObj = obj as DomainObjectID;
				if (lIdObj == null) return false;				

				// Primary key
				if (this.WorkingCalendarID != lIdObj.WorkingCalendarID ) return false;				
				if (this.AgreementID != lIdObj.AgreementID ) return false;				
				return true;
			}

			/// <summary>
			/// The hash is an XOR of both ints. Example: (3, 5) gives 3^5 = 6, and so does (5, 3);
			/// such swapped pairs share a bucket, and Equals still tells them apart.
			/// </summary>
			public override int GetHashCode()
			{				
				return 
WorkingCalendarID.GetHashCode() ^
AgreementID.GetHashCode();  
			}
		}
		#endregion
		
		#region Properties
		

		public struct Properties 
		{
			public const string ID = "ID";
			public const string Agreement = "Agreement";
			public const string WorkingCalendar = "WorkingCalendar";

			/// <summary>
			/// These dotted paths address the key members through the ID property, as in
			/// "ID.AgreementID", for queries that filter on a single part of the key.
			/// </summary>
			public struct CompositeID
			{
				public const string WorkingCalendarID = "ID.WorkingCalendarID";
				public const string AgreementID = "ID.AgreementID";
			}
		}
		#endregion
		 /// <summary>
		 /// The agreement is typed as Gen_AdministrationItem, not as a dedicated agreement class.
		 /// </summary>
		 private Gen_AdministrationItem _agreement;
		 private Orh_Hol_WorkingCalendar _workingCalendar;
		//Default constructor

		public R_Hol_WorkingCalendar_Agreement() 
		{
		}
		
		public R_Hol_WorkingCalendar_Agreement(R_Hol_WorkingCalendar_Agreement.DomainObjectID id) 
		{
			this.ID = id;
		}
		
		#region Id properties
		
		/// <summary>
		/// Reads through the key object held by the base class, so a key must have been assigned
		/// before this is read.
		/// </summary>
		public virtual int WorkingCalendarID
		{
			get { return this.id.WorkingCalendarID; }
		}
		
		
		public virtual int AgreementID
		{
			get { return this.id.AgreementID; }
		}
		#endregion
		public virtual Gen_AdministrationItem Agreement
		{
			get { return this._agreement; }
			set 
			{
				this._agreement = value;
			}
		}	
		
		public virtual Orh_Hol_WorkingCalendar WorkingCalendar
		{
			get { return this._workingCalendar; }
			set 
			{
				this._workingCalendar = value;
			}
		}


		/// <summary>
		/// Delegates to DomainObjectID.GetHashCode, so the entity's hash is the XOR of its two key
		/// ints.
		/// </summary>
		public override int GetHashCode()
		{				
			return ID.GetHashCode();
		}
	}
}
