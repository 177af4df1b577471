/*
 * Records an external training action for an employee: name, centre, end date, length, practical
 * utility, remarks, deletion flag and last update, plus links to a knowledge area and the
 * employee. It is keyed by a composite DomainObjectID of an integer train ID and an
 * IsNotConsolidated flag. That key can be built from known values. Through the one-argument
 * constructor, it can instead take a fresh train ID worked out from the data access layer and a
 * process-wide counter. The Name, CentreName and Remarks setters apply the Constraints lengths,
 * logging bad values and ignoring them.
 */
using System;

using integradbaccess.Core;


namespace integradbaccess.Domain
{
	[Serializable]
	public class R_Employee_ExternalTrainAction : DomainObject<R_Employee_ExternalTrainAction.DomainObjectID>
	{
		#region Clase DomainObjectID
		[Serializable]
		public class DomainObjectID
		{
			private Int32 _externalTrainID;
			
			private Boolean _isNotConsolidated;
			
			/// <summary>
			/// Static lock object shared by every key instance in the process; it serialises the
			/// issuing of new train IDs.
			/// </summary>
			private static readonly object _idLock = new object();
			
			/// <summary>
			/// Highest ID issued by the one-argument constructor in this process; it starts at 0,
			/// and each issue raises it.
			/// </summary>
			private static Int32 _lastIssuedID;
			
			public DomainObjectID() {}
			
			/// <summary>
			/// Takes the highest of the stored train IDs and the IDs already issued in this process
			/// and adds one, e.g. last ID 41 gives 42, so keys built before either is saved differ.
			/// </summary>
			public DomainObjectID(Boolean IsNotConsolidated) {
				// A new DAO is created on each call, before the lock is taken.
				DataAccess.R_Employee_ExternalTrainActionDao dao = new DataAccess.R_Employee_ExternalTrainActionDao();
				// The DAO read and the counter update happen under one lock, so two threads cannot
				// both read the same last ID and issue the same number. The counter lives in one
				// process only, so callers in other processes are not kept apart by it.
				lock (_idLock) {
					// If the store reports 41 but 43 was already issued here, Max gives 43 and the
					// new ID is 44.
					_externalTrainID = Math.Max(dao.GetTrainLastID(), _lastIssuedID)+1;
					_lastIssuedID = _externalTrainID;
				}
				_isNotConsolidated = IsNotConsolidated;
			}
			
			/// <summary>
			/// Builds a key from an existing train ID without touching the DAO or the counter.
			/// </summary>
			public DomainObjectID(Int32 ExternalTrainID, Boolean IsNotConsolidated) {
				_externalTrainID = ExternalTrainID;
				_isNotConsolidated = IsNotConsolidated;
			}
			
			public Int32 ExternalTrainID
			{
				get { return _externalTrainID;  }
				protected set { _externalTrainID = value;  }
			}
			
			public Boolean IsNotConsolidated
			{
				get { return _isNotConsolidated;  }
				protected set { _isNotConsolidated = value;  }
			}
			
			/// <summary>
			/// Two keys match only when both the train ID and the flag agree, so the same train ID
			/// with a different IsNotConsolidated value is a different key.
			/// </summary>
			public override bool Equals(object obj) {
				 if (obj == this) return true;
				 if (obj == null) return false;
				
				 DomainObjectID other = (obj as DomainObjectID);
				 if (other == null) return false;
				 
				 if (this.ExternalTrainID != other.ExternalTrainID)
				 	return false;
				 if (this.IsNotConsolidated != other.IsNotConsolidated)
				 	return false;
				return true;
			}
			
			/// <summary>
			/// Boolean hashes to 1 for true and 0 for false, so ID 42 gives 42 when the flag is
			/// false and 43 when true; ID 43 with false also gives 43, and Equals separates such
			/// keys.
			/// </summary>
			public override int GetHashCode() {
				return 		 ExternalTrainID.GetHashCode()
							 ^ IsNotConsolidated.GetHashCode();
			}
		}
		#endregion
		
		#region Atributos
		
		private System.String _name;
		
		private System.String _centreName;
		
		private System.Nullable<System.DateTime> _endDate;
		
		private System.Nullable<System.Double> _length;
		
		private System.Nullable<System.Int32> _practicalUtility;
		
		private System.String _remarks;
		
		private System.Nullable<System.Boolean> _isDeleted;
		
		private System.Nullable<System.DateTime> _lastUpdate;
		
		private Gen_AdministrationItem _knowledgeArea;
		
		private Orh_Emp_Employee _employee;

		#endregion
		
		
		#region Constructores
		
		public R_Employee_ExternalTrainAction()
		{
			
		}
		
		public R_Employee_ExternalTrainAction(DomainObjectID id): this()
		{
			base.ID = id;
		}

		#endregion
		
		
		#region Propiedades
		
		/// <summary>
		/// Reads the train ID from the inherited id field; there is no setter, so it changes only
		/// when the key is replaced.
		/// </summary>
		public virtual Int32 ExternalTrainID
		{
			get { return id.ExternalTrainID; }
		}
		
		public virtual Boolean IsNotConsolidated
		{
			get { return id.IsNotConsolidated; }
		}
		
		public virtual System.String Name {
			get { return _name;  }
			set {
				// Null, or a name over 100 characters, is logged and ignored, keeping the previous
				// name.
				if (value == null) {
					String m = "R_Employee_ExternalTrainAction.Name Asignación de NULL a campo no anulable";
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					if (value.Length > Constraints.Name_MAXLENGTH) {
						String m = "R_Employee_ExternalTrainAction.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
						util.Log.Write(m, util.Log.ERROR);
					}
					else {
						_name = value;
					}
				}
			}
		}
		
		public virtual System.String CentreName {
			get { return _centreName;  }
			set {
				// Null is stored; more than 80 characters is logged and ignored.
				if (value != null && value.Length > Constraints.CentreName_MAXLENGTH) {
					String m = "R_Employee_ExternalTrainAction.EmpExtTrainCentreName MAX LEN(" + Constraints.CentreName_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					_centreName = value;
				}
			}
		}
		
		public virtual System.Nullable<System.DateTime> EndDate {
			get { return _endDate;  }
			set { _endDate = value; }
		}
		
		public virtual System.Nullable<System.Double> Length {
			get { return _length;  }
			set { _length = value; }
		}
		
		public virtual System.Nullable<System.Int32> PracticalUtility {
			get { return _practicalUtility;  }
			set { _practicalUtility = value; }
		}
		
		public virtual System.String Remarks {
			get { return _remarks;  }
			set {
				// Remarks over 300 characters are logged and not stored; null clears the field.
				if (value != null && value.Length > Constraints.Remarks_MAXLENGTH) {
					String m = "R_Employee_ExternalTrainAction.EmpExtTrainRemarks MAX LEN(" + Constraints.Remarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					util.Log.Write(m, util.Log.ERROR);
				}
				else {
					_remarks = value;
				}
			}
		}
		
		public virtual System.Nullable<System.Boolean> IsDeleted {
			get { return _isDeleted;  }
			set { _isDeleted = value; }
		}
		
		public virtual System.Nullable<System.DateTime> LastUpdate {
			get { return _lastUpdate;  }
			set { _lastUpdate = value; }
		}
		
		public virtual Gen_AdministrationItem KnowledgeArea {
			get { return _knowledgeArea;  }
			set { _knowledgeArea = value; }
		}
		
		public virtual Orh_Emp_Employee Employee {
			get { return _employee;  }
			set { _employee = value; }
		}

		#endregion
		
		
		#region Constantes
		/// <summary>
		/// Character limits read by the Name, CentreName and Remarks setters.
		/// </summary>
		public struct Constraints {
			public const int Name_MAXLENGTH = 100;
			
			public const int CentreName_MAXLENGTH = 80;
			
			public const int Remarks_MAXLENGTH = 300;
			
			public const int Hours_MAXLENGTH = 6;
		}
		
		public struct Properties {
			public const string ID = "ID";
			public const string ExternalTrainID = "ExternalTrainID";
			public const string IsNotConsolidated = "IsNotConsolidated";
			public const string Name = "Name";
			public const string CentreName = "CentreName";
			public const string EndDate = "EndDate";
			public const string Length = "Length";
			public const string PracticalUtility = "PracticalUtility";
			public const string Remarks = "Remarks";
			public const string IsDeleted = "IsDeleted";
			public const string LastUpdate = "LastUpdate";
			public const string KnowledgeArea = "KnowledgeArea";
			public const string Employee = "Employee";
			
			#region Propiedades compuestas
			/// <summary>
			/// String paths to the two parts of the composite key.
			/// </summary>
			public struct CompositeID {
				public const string ExternalTrainID = "ID.ExternalTrainID";
				public const string IsNotConsolidated = "ID.IsNotConsolidated";
			}
			#endregion
		}
		
		#endregion
		
		
		#region Metodos Equals y Hashcode
		public override int GetHashCode() {			
			return ((System.Object)this.ID).GetHashCode();
		}
		#endregion
		
	}
}
