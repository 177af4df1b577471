using System;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// There are no comments for integradbaccess.Domain.Orh_Obj_PerformancePeriod in the schema.
	/// </summary>
	[Serializable()]
	public class Orh_Obj_PerformancePeriod : DomainObject<int>
	{
		/// <summary>
		/// Parameterless constructor for NHibernate to build instances when loading rows.
		/// </summary>
		public Orh_Obj_PerformancePeriod()
		    : base()
		{
		}

		/// <summary>
		/// Sets only the identifier, for building a reference to an existing row without loading
		/// it.
		/// </summary>
		public Orh_Obj_PerformancePeriod(int id)
			: base()
		{
			base.ID = id;
		}

		#region Restricciones
		/// <summary>
		/// Length limits matching the database columns.
		/// </summary>
		public struct Constraints
		{
			/// <summary>
			/// There are no comments for Year in the schema.
			/// </summary>
			public const int Year_MAXLENGTH = 255;
		}
		#endregion

		#region Constantes de valores
		public struct Constants
		{
			/// <summary>
			/// Values stored in Status: A for the current period, H for a closed one.
			/// </summary>
			public struct STATUS
			{
				public const char ACTIVE = 'A';
				public const char HISTORIC = 'H';
			}
			#region Type
			/// <summary>
			/// Valores para el campo 'Type'
			/// </summary>
			public struct Type
			{
				/// <summary>
				/// Descripción: "Desarrollo"
				/// </summary>
				public const int TYPE_DEVELOPMENT = 1;

				/// <summary>
				/// Descripción: "Plan de Aprendizaje"
				/// </summary>
				public const int TYPE_LEARNINGPLAN = 2;

				/// <summary>
				/// Descripción: "Evaluación 360"
				/// </summary>
				public const int TYPE_360 = 3;

				/// <summary>
				/// Descripción: "Objetivos Individuales"
				/// </summary>
				public const int TYPE_PERSONALOBJECTIVESTUI = 4;

				/// <summary>
				/// Descripción: "Recompensa"
				/// </summary>
				public const int TYPE_RECOMPENCE = 5;

				/// <summary>
				/// Descripción: "Puestos funcionales"
				/// </summary>
				public const int TYPE_SKILLS = 6;

				/// <summary>
				/// Descripción: "Remuneración" 
				/// </summary>
				public const int TYPE_RETRIBUTION = 7;

                /// <summary>
				/// Descripción: "Plan de Aprendizaje (OLD)" //USADA POR INTEGRA
				/// </summary>
				public const int TYPE_LEARNINGPLAN_OLD = 8;

			}
			#endregion
		}
		#endregion

		#region Propiedades
		// DataField Name: ID
		// Scalar/Value: int

		#region Year
		private string _year;
		/// <summary>
		/// There are no comments for Year in the schema.
		/// </summary>
		public virtual string Year
		{
			get
			{
				return _year;
			}
			set
			{
				// Null and over-long values are logged and dropped, leaving the previous year in
				// place, with no exception for the caller.
				if (value == null)
				{
					string message = "Orh_Obj_PerformancePeriod.Year Asignación de NULL a campo no anulable";
					Log.Write(message, Log.ERROR);
					return;
				}
				else
				{
					// 255 matches Year_MAXLENGTH in Constraints.
					if (value.Length > 255)
					{
						string message = "Orh_Obj_PerformancePeriod.Year MAX LEN(" + 255 + ") Excedida: " + value.Length + "; Valor: " + value;
						Log.Write(message, Log.ERROR);
						return;
					}
					else
					{
						_year = value;
					}
				}
			} //set
		} //prop
		#endregion

		#region Description
		private string _description;
		/// <summary>
		/// There are no comments for Description in the schema.
		/// </summary>
		public virtual string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			} //set
		} //prop
		#endregion

		#region CompromiseDateScheduledStageGlobal
		private DateTime? _compromiseDateScheduledStageGlobal;
		/// <summary>
		/// There are no comments for CompromiseDateScheduledStageGlobal in the schema.
		/// </summary>
		public virtual DateTime? CompromiseDateScheduledStageGlobal
		{
			get
			{
				return _compromiseDateScheduledStageGlobal;
			}
			set
			{
				_compromiseDateScheduledStageGlobal = value;
			} //set
		} //prop
		#endregion

		#region CompromiseDateDevelopmentStageGlobal
		private DateTime? _compromiseDateDevelopmentStageGlobal;
		/// <summary>
		/// There are no comments for CompromiseDateDevelopmentStageGlobal in the schema.
		/// </summary>
		public virtual DateTime? CompromiseDateDevelopmentStageGlobal
		{
			get
			{
				return _compromiseDateDevelopmentStageGlobal;
			}
			set
			{
				_compromiseDateDevelopmentStageGlobal = value;
			} //set
		} //prop
		#endregion

		#region CompromiseDateScheduledStageIndividual
		private DateTime? _compromiseDateScheduledStageIndividual;
		/// <summary>
		/// There are no comments for CompromiseDateScheduledStageIndividual in the schema.
		/// </summary>
		public virtual DateTime? CompromiseDateScheduledStageIndividual
		{
			get
			{
				return _compromiseDateScheduledStageIndividual;
			}
			set
			{
				_compromiseDateScheduledStageIndividual = value;
			} //set
		} //prop
		#endregion

		#region CompromiseDateDevelopmentStageIndividual
		private DateTime? _compromiseDateDevelopmentStageIndividual;
		/// <summary>
		/// There are no comments for CompromiseDateDevelopmentStageIndividual in the schema.
		/// </summary>
		public virtual DateTime? CompromiseDateDevelopmentStageIndividual
		{
			get
			{
				return _compromiseDateDevelopmentStageIndividual;
			}
			set
			{
				_compromiseDateDevelopmentStageIndividual = value;
			} //set
		} //prop
		#endregion

		#region Status
		private char _status;
		/// <summary>
		/// There are no comments for Status in the schema.
		/// </summary>
		public virtual char Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			} //set
		} //prop
		#endregion

		#region GlobalInstanceStage
		private int? _globalInstanceStage;
		/// <summary>
		/// There are no comments for GlobalInstanceStage in the schema.
		/// </summary>
		public virtual int? GlobalInstanceStage
		{
			get
			{
				return _globalInstanceStage;
			}
			set
			{
				_globalInstanceStage = value;
			} //set
		} //prop
		#endregion

		#region CompromiseDateCompetenceAppraisal
		private DateTime? _compromiseDateCompetenceAppraisal;
		/// <summary>
		/// There are no comments for CompromiseDateCompetenceAppraisal in the schema.
		/// </summary>
		public virtual DateTime? CompromiseDateCompetenceAppraisal
		{
			get
			{
				return _compromiseDateCompetenceAppraisal;
			}
			set
			{
				_compromiseDateCompetenceAppraisal = value;
			} //set
		} //prop
		#endregion

		#region StartDateCompetenceAppraisal
		private DateTime? _startDateCompetenceAppraisal;
		/// <summary>
		/// There are no comments for StartDateCompetenceAppraisal in the schema.
		/// </summary>
		public virtual DateTime? StartDateCompetenceAppraisal
		{
			get
			{
				return _startDateCompetenceAppraisal;
			}
			set
			{
				_startDateCompetenceAppraisal = value;
			} //set
		} //prop
		#endregion

		#region Type
		private int? _type;
		/// <summary>
		/// There are no comments for Type in the schema.
		/// </summary>
		public virtual int? Type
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

		#region BeginDate
		private DateTime? _beginDate;
		/// <summary>
		/// There are no comments for BeginDate in the schema.
		/// </summary>
		public virtual DateTime? BeginDate
		{
			get
			{
				return _beginDate;
			}
			set
			{
				_beginDate = value;
			} //set
		} //prop
		#endregion

		#region EndDate
		private DateTime? _endDate;
		/// <summary>
		/// There are no comments for EndDate in the schema.
		/// </summary>
		public virtual DateTime? EndDate
		{
			get
			{
				return _endDate;
			}
			set
			{
				_endDate = value;
			} //set
		} //prop
		#endregion

		#region CompromiseDateEvaluationStageIndividual
		private DateTime? _compromiseDateEvaluationStageIndividual;
		/// <summary>
		/// There are no comments for CompromiseDateEvaluationStageIndividual in the schema.
		/// </summary>
		public virtual DateTime? CompromiseDateEvaluationStageIndividual
		{
			get
			{
				return _compromiseDateEvaluationStageIndividual;
			}
			set
			{
				_compromiseDateEvaluationStageIndividual = value;
			} //set
		} //prop
		#endregion

		#region RecompenceReferenceDate
		private DateTime? _recompenceReferenceDate;
		/// <summary>
		/// There are no comments for RecompenceReferenceDate in the schema.
		/// </summary>
		public virtual DateTime? RecompenceReferenceDate
		{
			get
			{
				return _recompenceReferenceDate;
			}
			set
			{
				_recompenceReferenceDate = value;
			} //set
		} //prop
		#endregion

		#region PeriodRelated
		/// <summary>
		/// Points to another period of the same class, so periods can form a chain.
		/// </summary>
		private Orh_Obj_PerformancePeriod _periodRelated;
		/// <summary>
		/// There are no comments for PeriodRelated in the schema.
		/// </summary>
		public virtual Orh_Obj_PerformancePeriod PeriodRelated
		{
			get
			{
				return _periodRelated;
			}
			set
			{
				_periodRelated = value;
			} //set
		} //prop
		#endregion
		#endregion
		#region Sobreescritura de métodos
		/// <summary>
		/// The hash uses only ID, so an unsaved object whose ID is still default shares its hash
		/// with every other unsaved one.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
		#endregion

		/// <summary>
		/// Property names as strings for criteria queries; each must match the mapped property
		/// name.
		/// </summary>
		public struct Properties
		{
			public const string ID = "ID";
			public const string Year = "Year";
			public const string Description = "Description";
			public const string CompromiseDateScheduledStageGlobal = "CompromiseDateScheduledStageGlobal";
			public const string CompromiseDateDevelopmentStageGlobal = "CompromiseDateDevelopmentStageGlobal";
			public const string CompromiseDateScheduledStageIndividual = "CompromiseDateScheduledStageIndividual";
			public const string CompromiseDateDevelopmentStageIndividual = "CompromiseDateDevelopmentStageIndividual";
			public const string Status = "Status";
			public const string GlobalInstanceStage = "GlobalInstanceStage";
			public const string CompromiseDateCompetenceAppraisal = "CompromiseDateCompetenceAppraisal";
			public const string StartDateCompetenceAppraisal = "StartDateCompetenceAppraisal";
			public const string Type = "Type";
			public const string BeginDate = "BeginDate";
			public const string EndDate = "EndDate";
			public const string CompromiseDateEvaluationStageIndividual = "CompromiseDateEvaluationStageIndividual";
			public const string RecompenceReferenceDate = "RecompenceReferenceDate";
			/// <summary>
			/// ReferenceForSalaryReview has no matching property in this class, so a criteria using
			/// it will fail.
			/// </summary>
			public const string ReferenceForSalaryReview = "ReferenceForSalaryReview";
			public const string PeriodRelated = "PeriodRelated";
		}
	}
}
