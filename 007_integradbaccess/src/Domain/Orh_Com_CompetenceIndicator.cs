using System;
using integradbaccess.Core;
using NHibernate;

using NHibernate.Metadata;

namespace integradbaccess.Domain
{
	/// <summary>
	/// Entidad Orh_Com_CompetenceIndicator
	/// </summary>
	[System.Serializable]
	public class Orh_Com_CompetenceIndicator : DomainObject<int>
	{
		#region Constructors
		/// <summary>
		/// Constructor por defecto para la entidad Orh_Com_CompetenceIndicator
		/// </summary>
		public Orh_Com_CompetenceIndicator()
		{
		}
		
		/// <summary>
		/// Constructor público.
		/// </summary>
		/// <param name="id">El ID único para esta instancia.</param>
		public Orh_Com_CompetenceIndicator(int id) {
				// The id is the single integer primary key of the indicator.
				this.ID = id;
		}

		#endregion
		
			#region Constraints Properties
			/// <summary>
			/// Struct de propiedades de la entidad Orh_Com_CompetenceIndicator
			/// </summary>
		public struct Constraints 
		{
			#region MAXLENGTH Properties
					/// <summary>
					/// Valor máximo de campo Name, se aconseja no sobrepasar el establecido por Integra online
					/// </summary>
				public const int Name_MAXLENGTH=1000;
					/// <summary>
					/// Valor máximo de campo KeyPoints, se aconseja no sobrepasar el establecido por Integra online
					/// </summary>
				public const int KeyPoints_MAXLENGTH=2000;
			#endregion
		}
		#endregion

		#region Properties Properties
			/// <summary>
			/// Struct de propiedades de la entidad Orh_Com_CompetenceIndicator
			/// </summary>
		public struct Properties
		{
				/// <summary>
				/// Propiedad ID
				/// </summary>
			public const string ID = "ID";
				/// <summary>
				/// Propiedad Name
				/// </summary>
			public const string Name = "Name";
				/// <summary>
				/// Propiedad KeyPoints
				/// </summary>
			public const string KeyPoints = "KeyPoints";
				/// <summary>
				/// Propiedad IsEnglish
				/// </summary>
			public const string IsEnglish = "IsEnglish";
				/// <summary>
				/// Propiedad IsReverse
				/// </summary>
			public const string IsReverse = "IsReverse";
				/// <summary>
				/// Propiedad Competence
				/// </summary>
			public const string Competence = "Competence";
		}
		#endregion

			
		#region Implementation of DomainObject

		/// <summary>
		/// Devuelve hash code para un objeto
		/// </summary>
		/// <returns>hash code del objeto</returns>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}
		#endregion
		
		#region Private Calculated Fields
		private string _name;
		private string _keyPoints;
		private System.Nullable<bool> _isEnglish;
		/// <summary>
		/// A plain bool, so an unset value reads as false. IsEnglish, by contrast, can be null.
		/// </summary>
		private bool _isReverse;
		private Orh_Com_Competence _competence;
		#endregion

		#region Public Virtual Properties
		/// <summary>
			/// Propiedad Name not nullable
			/// </summary>
		public virtual string Name {
			get { return _name; }
			set {
					// A null name is logged and skipped, and the old value stays.
					if (value==null) {
						string msgError="Orh_Com_CompetenceIndicator.Name Asignación de NULL a campo no anulable";
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
					// The 1000 limit must equal Name_MAXLENGTH. For example, a 1001-character name
					// is dropped after logging.
					if (value.Length>1000) {
						string msgError = string.Concat(@"Orh_Com_CompetenceIndicator.Name MAX LEN(", 1000 , ") Excedida: ", value.Length, "; Valor: ", value);
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
				_name = value; 
			}
		}
		/// <summary>
			/// Propiedad KeyPoints nullable
			/// </summary>
		public virtual string KeyPoints {
			get { return _keyPoints; }
			set {
					// Null is allowed. Over 2000 characters, matching KeyPoints_MAXLENGTH, the
					// value is logged and ignored.
					if (value!=null &&  value.Length>2000) {
						string msgError = string.Concat(@"Orh_Com_CompetenceIndicator.KeyPoints MAX LEN(", 2000 , ") Excedida: ", value.Length, "; Valor: ", value);
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
				_keyPoints = value; 
			}
		}
		/// <summary>
			/// Propiedad IsEnglish nullable
			/// </summary>
		public virtual System.Nullable<bool> IsEnglish {
			get { return _isEnglish; }
			set { _isEnglish = value; }
		}
		/// <summary>
			/// Propiedad IsReverse not nullable
			/// </summary>
		public virtual bool IsReverse {
			get { return _isReverse; }
			set { _isReverse = value; }
		}
		/// <summary>
			/// Propiedad Competence not nullable
			/// </summary>
		public virtual Orh_Com_Competence Competence {
			// The competence this indicator belongs to.
			get { return _competence; }
			set { _competence = value; }
		}
		#endregion
		
	}
}
