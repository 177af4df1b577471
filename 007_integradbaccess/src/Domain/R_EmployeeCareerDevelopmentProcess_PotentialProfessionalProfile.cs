/*
 * Links an employee career development process to a potential professional profile with an integer
 * Value, keyed by a composite ID made of a process id and a profile id. The nested DomainObjectID
 * supplies value equality and hashing over both ints. The outer ProcessId and ProfileId read
 * through to that key. The key parts have protected setters, so outside code fixes them only
 * through the two-argument constructor.
 */
using System;

using integradbaccess.Core;


namespace integradbaccess.Domain
{
	[Serializable]
	public class R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile : DomainObject<R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile.DomainObjectID>
	{
		#region Clase DomainObjectID
		[Serializable]
		public class DomainObjectID
		{
			private System.Int32 _processId;
			
			private System.Int32 _profileId;
			
			public DomainObjectID() {}
			
			public DomainObjectID(System.Int32 ProcessId, System.Int32 ProfileId) {
				_processId = ProcessId;
				_profileId = ProfileId;
			}
			
			public System.Int32 ProcessId
			{
				get { return _processId;  }
				protected set { _processId = value;  }
			}
			
			public System.Int32 ProfileId
			{
				get { return _profileId;  }
				protected set { _profileId = value;  }
			}
			
			/// <summary>
			/// Equal only when the other object is a DomainObjectID with the same ProcessId and
			/// ProfileId; any other type, or null, gives false.
			/// </summary>
			public override bool Equals(object obj) {
				 if (obj == this) return true;
				 if (obj == null) return false;
				
				 DomainObjectID other = (obj as DomainObjectID);
				 if (other == null) return false;
				 
				 if (this.ProcessId != other.ProcessId)
				 	return false;
				 if (this.ProfileId != other.ProfileId)
				 	return false;
				return true;
			}
			
			/// <summary>
			/// Int32 hashes are the values themselves, so (3, 5) hashes to 3 ^ 5 = 6, and so does
			/// (5, 3), while Equals still tells the two apart.
			/// </summary>
			public override int GetHashCode() {
				return 		 ProcessId.GetHashCode()
							 ^ ProfileId.GetHashCode();
			}
		}
		#endregion
		
		#region Atributos
		
		private System.Int32 _value;
		
		private Gen_AdministrationItem _professionalProfile;
		
		private Orh_Emp_EmployeeCareerDevelopmentProcess _careerDevelopmentProcesses;

		#endregion
		
		
		#region Constructores
		
		public R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile()
		{
			
		}
		
		public R_EmployeeCareerDevelopmentProcess_PotentialProfessionalProfile(DomainObjectID id): this()
		{
			base.ID = id;
		}

		#endregion
		
		
		#region Propiedades
		
		/// <summary>
		/// Read-only; returns ProcessId from the inherited id field.
		/// </summary>
		public virtual System.Int32 ProcessId
		{
			get { return id.ProcessId; }
		}
		
		public virtual System.Int32 ProfileId
		{
			get { return id.ProfileId; }
		}
		
		public virtual System.Int32 Value {
			get { return _value;  }
			set { _value = value; }
		}
		
		public virtual Gen_AdministrationItem ProfessionalProfile {
			get { return _professionalProfile;  }
			set { _professionalProfile = value; }
		}
		
		public virtual Orh_Emp_EmployeeCareerDevelopmentProcess CareerDevelopmentProcesses {
			get { return _careerDevelopmentProcesses;  }
			set { _careerDevelopmentProcesses = value; }
		}

		#endregion
		
		
		#region Constantes
		public struct Properties {
			public const string ID = "ID";
			public const string Value = "Value";
			public const string ProfessionalProfile = "ProfessionalProfile";
			public const string CareerDevelopmentProcesses = "CareerDevelopmentProcesses";
			
			#region Propiedades compuestas
			/// <summary>
			/// Paths into the composite key, for use where one part of the ID is named by string.
			/// </summary>
			public struct CompositeID {
				public const string ProcessId = "ID.ProcessId";
				public const string ProfileId = "ID.ProfileId";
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
