using System;

namespace integradbaccess.Domain 
{
	/// <summary>
	/// R_Com_LearningPlan_Competence 
	/// </summary>
	[Serializable]
	public class R_Com_LearningPlan_Competence : integradbaccess.Core.DomainObject<R_Com_LearningPlan_Competence.DomainObjectID>
	{
		private string _remarks;
		private Orh_Com_LearningPlan _learningPlan;
		private Orh_Com_Competence _competence;
		/// <summary>
		/// Constructor por defecto.
		/// </summary>
		public R_Com_LearningPlan_Competence()
		{
		}

		/// <summary>
		/// Constructor con parámetros.
		/// </summary>
		public R_Com_LearningPlan_Competence( DomainObjectID id )
		{
			// The composite key is stored in the base ID; ComID and LearningPlanID below read from
			// it, so they throw until an ID has been set.
			base.ID = id;
		}

	    /// <summary>
	    /// Read-only: the competence part of the key can change only by replacing the whole
	    /// DomainObjectID.
	    /// </summary>
	    public virtual int ComID
		{
			get
			{
				return id.ComID;
			}
		}

	    public virtual int LearningPlanID
		{
			get
			{
				return id.LearningPlanID;
			}
		}

	    public virtual string Remarks
		{
			get
			{
				return _remarks ;
			}
			set
			{
				_remarks=value;
			}
		}

	    public virtual Orh_Com_Competence Competence
		{
            get
			{
				return _competence ;
			}
			set
			{
				_competence=value;
			}
		}	    

	    public virtual Orh_Com_LearningPlan LearningPlan
		{
            get
			{
				return _learningPlan ;
			}
			set
			{
				_learningPlan=value;
			}
		}

		/// <summary>
		/// Hashes the composite key, so two instances with equal ComID and LearningPlanID land in
		/// the same bucket even when Remarks differ.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		/// <summary>
		/// Id de dominio para clases con claves compuestas.
		/// </summary>
		[Serializable]
		public class DomainObjectID
		{
			/// <summary>
			/// Constructor por defecto.
			/// </summary>
			public DomainObjectID()
			{
			}

			/// <summary>
			/// Constructor con parámetros.
			/// </summary>
			public DomainObjectID( int ComID, int LearningPlanID )
			{
				// Both parts must be set here because the setters are protected; the default
				// constructor leaves both at zero for the mapper to fill.
				_comID = ComID;
				_learningPlanID = LearningPlanID;
			}

			private int _comID;

			public int ComID
			{
				get 
				{ 
					return _comID; 
				}
				protected set 
				{ 
					_comID = value; 
				}
			}

			private int _learningPlanID;

			public int LearningPlanID
			{
				get 
				{ 
					return _learningPlanID; 
				}
				protected set 
				{ 
					_learningPlanID = value; 
				}
			}

			/// <summary>
			/// Value equality over both key parts. Hash-based sets and identity maps rely on this
			/// matching GetHashCode.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == this)
				{
					return true;
				}
				if (obj == null)
				{
					return false;
				}
				DomainObjectID id = obj as DomainObjectID;
				if (id == null)
				{
					return false;
				}
				if (this.ComID != id.ComID)
				{
					return false;
				}
				if (this.LearningPlanID != id.LearningPlanID)
				{
					return false;
				}
				return true;
			}
		
			public override int GetHashCode()
			{
				// XOR makes the hash symmetric, so (3, 5) and (5, 3) both give 6; Equals still
				// tells them apart.
				return ComID.GetHashCode() ^
					LearningPlanID.GetHashCode();
			}
		

		}

		#region Struct Properties
		/// <summary>
		/// Nombres de las propiedades de la clase de dominio, para ser usadas en cadenas HQL u otras consultas dinámicas.
		/// </summary>
		public struct Properties
		{
			/// <summary>
			/// The entity ID's name.
			/// </summary>
			public const string ID = "ID";
			/// <summary>
			/// Propiedad Remarks
			/// </summary>
			public const string Remarks = "Remarks";
			/// <summary>
			/// Propiedad LearningPlan
			/// </summary>
			public const string LearningPlan = "LearningPlan";
			/// <summary>
			/// Propiedad Competence
			/// </summary>
			public const string Competence = "Competence";
			
			/// <summary>
			/// Propiedades compuestas del identificador del objeto.
			/// </summary>
			public struct CompositeID
			{

			    /// <summary>
			    /// Propiedad ComId dentro de la propiedad ID (ID.ComID).
			    /// </summary>
			    public const string ComID = "ID.ComID";

			    /// <summary>
			    /// Propiedad LearningPlanId dentro de la propiedad ID (ID.LearningPlanID).
			    /// </summary>
			    public const string LearningPlanID = "ID.LearningPlanID";
			}
		}
		#endregion
	}
}
