using System;

namespace integradbaccess.Domain 
{
	/// <summary>
	/// R_Competence_Course 
	/// </summary>
	[Serializable]
	public class R_Competence_Course : integradbaccess.Core.DomainObject<R_Competence_Course.DomainObjectID>
	{
		/// <summary>
		/// Both level bounds are nullable, so a course link may have an open lower or upper level;
		/// nothing here checks FromLevel &lt;= ToLevel.
		/// </summary>
		private int? _fromLevel;
		private int? _toLevel;
		private Orh_Tra_GenericCourse _course; 
		/// <summary>
		/// Constructor por defecto.
		/// </summary>
		public R_Competence_Course()
		{
		}

		/// <summary>
		/// Constructor con parámetros.
		/// </summary>
		public R_Competence_Course( DomainObjectID id )
		{
			// The key pairs a competence with a course; CompId and CourseId are read from it.
			base.ID = id;
		}

	    public virtual int CompId
		{
			get
			{
				return id.CompId;
			}
		}

	    public virtual int CourseId
		{
			get
			{
				return id.CourseId;
			}
		}

	    public virtual int? FromLevel
		{
			get
			{
				return _fromLevel ;
			}
			set
			{
				_fromLevel=value;
			}
		}

	    public virtual int? ToLevel
		{
			get
			{
				return _toLevel ;
			}
			set
			{
				_toLevel=value;
			}
		}

	    public virtual Orh_Tra_GenericCourse Course
		{
			get
			{
				return _course ;
			}
			set
			{
				_course=value;
			}
		}

		/// <summary>
		/// Hashes the composite key rather than Course, so the hash stays fixed if Course is
		/// replaced.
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
			public DomainObjectID( int CompId, int CourseId )
			{
				_compId = CompId;
				_courseId = CourseId;
			}

			private int _compId;

			public int CompId 
			{
				get 
				{ 
					return _compId; 
				}
				protected set 
				{ 
					_compId = value; 
				}
			} 

			private int _courseId;

			public int CourseId 
			{
				get 
				{ 
					return _courseId; 
				}
				protected set 
				{ 
					_courseId = value; 
				}
			}

			/// <summary>
			/// Two links are equal when CompId and CourseId match; FromLevel and ToLevel play no
			/// part.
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
				if (this.CompId != id.CompId)
				{
					return false;
				}
				if (this.CourseId != id.CourseId)
				{
					return false;
				}
				return true;
			}
		
			public override int GetHashCode()
			{
				// XOR of both ids: equal ids such as (4, 4) give 0, and swapped pairs collide.
				return CompId.GetHashCode() ^
					CourseId.GetHashCode();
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
			/// Propiedad FromLevel
			/// </summary>
			public const string FromLevel = "FromLevel";
			/// <summary>
			/// Propiedad ToLevel
			/// </summary>
			public const string ToLevel = "ToLevel";
			/// <summary>
			/// Propiedad Course
			/// </summary>
			public const string Course = "Course";
			
			/// <summary>
			/// Propiedades compuestas del identificador del objeto.
			/// </summary>
			public struct CompositeID
			{

			    /// <summary>
			    /// Propiedad CompId dentro de la propiedad ID (ID.CompId).
			    /// </summary>
			    public const string CompId = "ID.CompId";

			    /// <summary>
			    /// Propiedad CourseId dentro de la propiedad ID (ID.CourseId).
			    /// </summary>
			    public const string CourseId = "ID.CourseId";
			}
		}
		#endregion
	}
}
