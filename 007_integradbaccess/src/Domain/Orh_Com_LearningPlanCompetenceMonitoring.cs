/*
 * Holds one monitoring record for a learning plan competence: a date, free-text remarks and the
 * competence it belongs to, keyed by an Int32 ID from DomainObject. Every setter stores its value
 * as given, with no checks.
 */
using System;

using integradbaccess.Core;


namespace integradbaccess.Domain
{
	[Serializable]
	public class Orh_Com_LearningPlanCompetenceMonitoring : DomainObject<System.Int32>
	{
		#region Atributos
		
		private System.DateTime _date;
		
		private System.String _remarks;
		
		private Orh_Com_LearningPlanCompetence _learningPlanCompetence;
		
		#endregion
		
		
		#region Constructores
		
		public Orh_Com_LearningPlanCompetenceMonitoring()
		{
			
		}
		
		/// <summary>
		/// Chains to the parameterless constructor, then assigns the key to the inherited ID.
		/// </summary>
		public Orh_Com_LearningPlanCompetenceMonitoring(System.Int32 id): this()
		{
			ID = id;
		}
		
		#endregion
		
		
		#region Propiedades		
		public virtual System.DateTime Date {
			get { return _date;  }
			set { _date = value; }
		}
		
		public virtual System.String Remarks {
			get { return _remarks;  }
			set { _remarks = value; }
		}
		
		public virtual Orh_Com_LearningPlanCompetence LearningPlanCompetence {
			get { return _learningPlanCompetence;  }
			set { _learningPlanCompetence = value; }
		}
		
		#endregion
		
		
		#region Constantes
		public struct Properties {
			public const string MonitoringID = "MonitoringID";
			public const string Date = "Date";
			public const string Remarks = "Remarks";
			public const string LearningPlanCompetence = "LearningPlanCompetence";			
		}
		#endregion
		
		
		#region Metodos Equals y Hashcode
		/// <summary>
		/// The hash depends only on ID, boxed to object, so two instances with the same ID hash
		/// alike whatever their other fields hold.
		/// </summary>
		public override int GetHashCode() {			
			return ((System.Object)this.ID).GetHashCode();
		}
		#endregion
		
	}
}
