using System;
using integradbaccess.Core;
using NHibernate;

namespace integradbaccess.Domain
	{
		/// <summary>
		/// Entidad RALRINIA_Orh_Rec_RecompenceData
		/// </summary>
	[System.Serializable]
	public class RALRINIA_Orh_Rec_RecompenceData : DomainObject<int>
	{
		#region Constructors
		/// <summary>
		/// Constructor por defecto para la entidad RALRINIA_Orh_Rec_RecompenceData
		/// </summary>
		public RALRINIA_Orh_Rec_RecompenceData()
		{
		}
		
		/// <summary>
		/// Constructor público.
		/// </summary>
		/// <param name="id">El ID único para esta instancia.</param>
		public RALRINIA_Orh_Rec_RecompenceData(int id) {
				// The id is the single integer primary key of this budget and review record.
				this.ID = id;
		}

		#endregion
		
			#region Constraints Properties
			/// <summary>
			/// Struct de propiedades de la entidad RALRINIA_Orh_Rec_RecompenceData
			/// </summary>
		public struct Constraints 
		{
			#region MAXLENGTH Properties
					/// <summary>
					/// Valor máximo de campo NameBudget, se aconseja no sobrepasar el establecido por Integra online
					/// </summary>
				public const int NameBudget_MAXLENGTH=50;
					/// <summary>
					/// Valor máximo de campo NameSalaryReview, se aconseja no sobrepasar el establecido por Integra online
					/// </summary>
				public const int NameSalaryReview_MAXLENGTH=50;
					/// <summary>
					/// Valor máximo de campo LetterNameSalaryReview, se aconseja no sobrepasar el establecido por Integra online
					/// </summary>
				public const int LetterNameSalaryReview_MAXLENGTH=50;
					/// <summary>
					/// Valor máximo de campo NameVariableRetribution, se aconseja no sobrepasar el establecido por Integra online
					/// </summary>
				public const int NameVariableRetribution_MAXLENGTH=50;
			#endregion
		}
		#endregion

		#region Properties Properties
			/// <summary>
			/// Struct de propiedades de la entidad RALRINIA_Orh_Rec_RecompenceData
			/// </summary>
		public struct Properties
		{
				/// <summary>
				/// Propiedad WorthMatrixLowLevelLimitPercentage
				/// </summary>
			public const string WorthMatrixLowLevelLimitPercentage = "WorthMatrixLowLevelLimitPercentage";
				/// <summary>
				/// Propiedad WorthMatrixHighLevelLimitPercentage
				/// </summary>
			public const string WorthMatrixHighLevelLimitPercentage = "WorthMatrixHighLevelLimitPercentage";
				/// <summary>
				/// Propiedad WorthMatrixHigher
				/// </summary>
			public const string WorthMatrixHigher = "WorthMatrixHigher";
				/// <summary>
				/// Propiedad WorthMatrixHigh
				/// </summary>
			public const string WorthMatrixHigh = "WorthMatrixHigh";
				/// <summary>
				/// Propiedad WorthMatrixAverageHigh
				/// </summary>
			public const string WorthMatrixAverageHigh = "WorthMatrixAverageHigh";
				/// <summary>
				/// Propiedad WorthMatrixAverageLow
				/// </summary>
			public const string WorthMatrixAverageLow = "WorthMatrixAverageLow";
				/// <summary>
				/// Propiedad WorthMatrixLow
				/// </summary>
			public const string WorthMatrixLow = "WorthMatrixLow";
				/// <summary>
				/// Propiedad WorthMatrixLower
				/// </summary>
			public const string WorthMatrixLower = "WorthMatrixLower";
				/// <summary>
				/// Propiedad LowLevelWorthMatrixHigher
				/// </summary>
			public const string LowLevelWorthMatrixHigher = "LowLevelWorthMatrixHigher";
				/// <summary>
				/// Propiedad LowLevelWorthMatrixHigh
				/// </summary>
			public const string LowLevelWorthMatrixHigh = "LowLevelWorthMatrixHigh";
				/// <summary>
				/// Propiedad LowLevelWorthMatrixAverageHigh
				/// </summary>
			public const string LowLevelWorthMatrixAverageHigh = "LowLevelWorthMatrixAverageHigh";
				/// <summary>
				/// Propiedad LowLevelWorthMatrixAverageLow
				/// </summary>
			public const string LowLevelWorthMatrixAverageLow = "LowLevelWorthMatrixAverageLow";
				/// <summary>
				/// Propiedad LowLevelWorthMatrixLow
				/// </summary>
			public const string LowLevelWorthMatrixLow = "LowLevelWorthMatrixLow";
				/// <summary>
				/// Propiedad LowLevelWorthMatrixLower
				/// </summary>
			public const string LowLevelWorthMatrixLower = "LowLevelWorthMatrixLower";
				/// <summary>
				/// Propiedad HighLevelWorthMatrixHigher
				/// </summary>
			public const string HighLevelWorthMatrixHigher = "HighLevelWorthMatrixHigher";
				/// <summary>
				/// Propiedad HighLevelWorthMatrixHigh
				/// </summary>
			public const string HighLevelWorthMatrixHigh = "HighLevelWorthMatrixHigh";
				/// <summary>
				/// Propiedad HighLevelWorthMatrixAverageHigh
				/// </summary>
			public const string HighLevelWorthMatrixAverageHigh = "HighLevelWorthMatrixAverageHigh";
				/// <summary>
				/// Propiedad HighLevelWorthMatrixAverageLow
				/// </summary>
			public const string HighLevelWorthMatrixAverageLow = "HighLevelWorthMatrixAverageLow";
				/// <summary>
				/// Propiedad HighLevelWorthMatrixLow
				/// </summary>
			public const string HighLevelWorthMatrixLow = "HighLevelWorthMatrixLow";
				/// <summary>
				/// Propiedad HighLevelWorthMatrixLower
				/// </summary>
			public const string HighLevelWorthMatrixLower = "HighLevelWorthMatrixLower";
				/// <summary>
				/// Propiedad NameBudget
				/// </summary>
			public const string NameBudget = "NameBudget";
				/// <summary>
				/// Propiedad BeginDateBudget
				/// </summary>
			public const string BeginDateBudget = "BeginDateBudget";
				/// <summary>
				/// Propiedad EndDateBudget
				/// </summary>
			public const string EndDateBudget = "EndDateBudget";
				/// <summary>
				/// Propiedad CompromiseDateBudget
				/// </summary>
			public const string CompromiseDateBudget = "CompromiseDateBudget";
				/// <summary>
				/// Propiedad BudgetSalaryReviewProrateMonths
				/// </summary>
			public const string BudgetSalaryReviewProrateMonths = "BudgetSalaryReviewProrateMonths";
				/// <summary>
				/// Propiedad BudgetVariableRetributionProrateMonths
				/// </summary>
			public const string BudgetVariableRetributionProrateMonths = "BudgetVariableRetributionProrateMonths";
				/// <summary>
				/// Propiedad NameSalaryReview
				/// </summary>
			public const string NameSalaryReview = "NameSalaryReview";
				/// <summary>
				/// Propiedad BeginDateSalaryReview
				/// </summary>
			public const string BeginDateSalaryReview = "BeginDateSalaryReview";
				/// <summary>
				/// Propiedad EndDateSalaryReview
				/// </summary>
			public const string EndDateSalaryReview = "EndDateSalaryReview";
				/// <summary>
				/// Propiedad CompromiseDateSalaryReview
				/// </summary>
			public const string CompromiseDateSalaryReview = "CompromiseDateSalaryReview";
				/// <summary>
				/// Propiedad LetterSalaryReview
				/// </summary>
			public const string LetterSalaryReview = "LetterSalaryReview";
				/// <summary>
				/// Propiedad LetterNameSalaryReview
				/// </summary>
			public const string LetterNameSalaryReview = "LetterNameSalaryReview";
				/// <summary>
				/// Propiedad NameVariableRetribution
				/// </summary>
			public const string NameVariableRetribution = "NameVariableRetribution";
				/// <summary>
				/// Propiedad BeginDateVariableRetribution
				/// </summary>
			public const string BeginDateVariableRetribution = "BeginDateVariableRetribution";
				/// <summary>
				/// Propiedad EndDateVariableRetribution
				/// </summary>
			public const string EndDateVariableRetribution = "EndDateVariableRetribution";
				/// <summary>
				/// Propiedad CompromiseDateVariableRetribution
				/// </summary>
			public const string CompromiseDateVariableRetribution = "CompromiseDateVariableRetribution";
				/// <summary>
				/// Propiedad MaxSSEstimated
				/// </summary>
			public const string MaxSSEstimated = "MaxSSEstimated";
				/// <summary>
				/// Propiedad PercentageSS
				/// </summary>
			public const string PercentageSS = "PercentageSS";
				/// <summary>
				/// Propiedad SalaryMediumPercentageIncrement
				/// </summary>
			public const string SalaryMediumPercentageIncrement = "SalaryMediumPercentageIncrement";
				/// <summary>
				/// Propiedad PlusTransportMediumPercentageIncrement
				/// </summary>
			public const string PlusTransportMediumPercentageIncrement = "PlusTransportMediumPercentageIncrement";
				/// <summary>
				/// Propiedad BudgetStaffIncrementPct
				/// </summary>
			public const string BudgetStaffIncrementPct = "BudgetStaffIncrementPct";
				/// <summary>
				/// Propiedad BudgetNewPeopleIncrementPct
				/// </summary>
			public const string BudgetNewPeopleIncrementPct = "BudgetNewPeopleIncrementPct";
				/// <summary>
				/// Propiedad ReferenceDateBudget
				/// </summary>
			public const string ReferenceDateBudget = "ReferenceDateBudget";
		}
		#endregion

			
		#region Implementation of DomainObject

		/// <summary>
		/// Devuelve hash code para un objeto
		/// </summary>
		/// <returns>hash code del objeto</returns>
		public override int GetHashCode()
		{
			// The hash uses only the ID, so two unsaved instances with the same default ID hash
			// alike.
			return ID.GetHashCode();
		}
		#endregion

		
		#region Private Calculated Fields
		/// <summary>
		/// Nullable doubles: null means no value was entered, which is not the same as 0.
		/// </summary>
		private System.Nullable<double> _worthMatrixLowLevelLimitPercentage;
		private System.Nullable<double> _worthMatrixHighLevelLimitPercentage;
		private System.Nullable<double> _worthMatrixHigher;
		private System.Nullable<double> _worthMatrixHigh;
		private System.Nullable<double> _worthMatrixAverageHigh;
		private System.Nullable<double> _worthMatrixAverageLow;
		private System.Nullable<double> _worthMatrixLow;
		private System.Nullable<double> _worthMatrixLower;
		/// <summary>
		/// The LowLevel and HighLevel sets mirror the six base worth-matrix bands, one value per
		/// band per level.
		/// </summary>
		private System.Nullable<double> _lowLevelWorthMatrixHigher;
		private System.Nullable<double> _lowLevelWorthMatrixHigh;
		private System.Nullable<double> _lowLevelWorthMatrixAverageHigh;
		private System.Nullable<double> _lowLevelWorthMatrixAverageLow;
		private System.Nullable<double> _lowLevelWorthMatrixLow;
		private System.Nullable<double> _lowLevelWorthMatrixLower;
		private System.Nullable<double> _highLevelWorthMatrixHigher;
		private System.Nullable<double> _highLevelWorthMatrixHigh;
		private System.Nullable<double> _highLevelWorthMatrixAverageHigh;
		private System.Nullable<double> _highLevelWorthMatrixAverageLow;
		private System.Nullable<double> _highLevelWorthMatrixLow;
		private System.Nullable<double> _highLevelWorthMatrixLower;
		/// <summary>
		/// The limit on this string is enforced in its setter; see the MAXLENGTH constants.
		/// </summary>
		private string _nameBudget;
		/// <summary>
		/// A plain DateTime is never null. When unset it holds DateTime.MinValue.
		/// </summary>
		private System.DateTime _beginDateBudget;
		private System.DateTime _endDateBudget;
		private System.DateTime _compromiseDateBudget;
		/// <summary>
		/// Null means no proration month count was given. Code that reads it must handle HasValue
		/// == false.
		/// </summary>
		private System.Nullable<int> _budgetSalaryReviewProrateMonths;
		private System.Nullable<int> _budgetVariableRetributionProrateMonths;
		private string _nameSalaryReview;
		private System.DateTime _beginDateSalaryReview;
		private System.DateTime _endDateSalaryReview;
		private System.DateTime _compromiseDateSalaryReview;
		/// <summary>
		/// The raw bytes of the review letter. They are stored as given, without copying or checks.
		/// </summary>
		private Byte[] _letterSalaryReview;
		private string _letterNameSalaryReview;
		private string _nameVariableRetribution;
		private System.DateTime _beginDateVariableRetribution;
		private System.DateTime _endDateVariableRetribution;
		private System.DateTime _compromiseDateVariableRetribution;
		private System.Nullable<double> _maxSSEstimated;
		private System.Nullable<double> _percentageSS;
		private System.Nullable<double> _salaryMediumPercentageIncrement;
		private System.Nullable<double> _plusTransportMediumPercentageIncrement;
		private System.Nullable<double> _budgetStaffIncrementPct;
		private System.Nullable<double> _budgetNewPeopleIncrementPct;
		/// <summary>
		/// This is the only nullable date of the budget dates. The others fall back to
		/// DateTime.MinValue.
		/// </summary>
		private System.Nullable<System.DateTime> _referenceDateBudget;
		#endregion

		#region Public Virtual Properties
		/// <summary>
			/// Propiedad WorthMatrixLowLevelLimitPercentage nullable
			/// </summary>
		public virtual System.Nullable<double> WorthMatrixLowLevelLimitPercentage {
			get { return _worthMatrixLowLevelLimitPercentage; }
			set { _worthMatrixLowLevelLimitPercentage = value; }
		}
		/// <summary>
			/// Propiedad WorthMatrixHighLevelLimitPercentage nullable
			/// </summary>
		public virtual System.Nullable<double> WorthMatrixHighLevelLimitPercentage {
			get { return _worthMatrixHighLevelLimitPercentage; }
			set { _worthMatrixHighLevelLimitPercentage = value; }
		}
		/// <summary>
			/// Propiedad WorthMatrixHigher nullable
			/// </summary>
		public virtual System.Nullable<double> WorthMatrixHigher {
			get { return _worthMatrixHigher; }
			set { _worthMatrixHigher = value; }
		}
		/// <summary>
			/// Propiedad WorthMatrixHigh nullable
			/// </summary>
		public virtual System.Nullable<double> WorthMatrixHigh {
			get { return _worthMatrixHigh; }
			set { _worthMatrixHigh = value; }
		}
		/// <summary>
			/// Propiedad WorthMatrixAverageHigh nullable
			/// </summary>
		public virtual System.Nullable<double> WorthMatrixAverageHigh {
			get { return _worthMatrixAverageHigh; }
			set { _worthMatrixAverageHigh = value; }
		}
		/// <summary>
			/// Propiedad WorthMatrixAverageLow nullable
			/// </summary>
		public virtual System.Nullable<double> WorthMatrixAverageLow {
			get { return _worthMatrixAverageLow; }
			set { _worthMatrixAverageLow = value; }
		}
		/// <summary>
			/// Propiedad WorthMatrixLow nullable
			/// </summary>
		public virtual System.Nullable<double> WorthMatrixLow {
			get { return _worthMatrixLow; }
			set { _worthMatrixLow = value; }
		}
		/// <summary>
			/// Propiedad WorthMatrixLower nullable
			/// </summary>
		public virtual System.Nullable<double> WorthMatrixLower {
			get { return _worthMatrixLower; }
			set { _worthMatrixLower = value; }
		}
		/// <summary>
			/// Propiedad LowLevelWorthMatrixHigher nullable
			/// </summary>
		public virtual System.Nullable<double> LowLevelWorthMatrixHigher {
			get { return _lowLevelWorthMatrixHigher; }
			set { _lowLevelWorthMatrixHigher = value; }
		}
		/// <summary>
			/// Propiedad LowLevelWorthMatrixHigh nullable
			/// </summary>
		public virtual System.Nullable<double> LowLevelWorthMatrixHigh {
			get { return _lowLevelWorthMatrixHigh; }
			set { _lowLevelWorthMatrixHigh = value; }
		}
		/// <summary>
			/// Propiedad LowLevelWorthMatrixAverageHigh nullable
			/// </summary>
		public virtual System.Nullable<double> LowLevelWorthMatrixAverageHigh {
			get { return _lowLevelWorthMatrixAverageHigh; }
			set { _lowLevelWorthMatrixAverageHigh = value; }
		}
		/// <summary>
			/// Propiedad LowLevelWorthMatrixAverageLow nullable
			/// </summary>
		public virtual System.Nullable<double> LowLevelWorthMatrixAverageLow {
			get { return _lowLevelWorthMatrixAverageLow; }
			set { _lowLevelWorthMatrixAverageLow = value; }
		}
		/// <summary>
			/// Propiedad LowLevelWorthMatrixLow nullable
			/// </summary>
		public virtual System.Nullable<double> LowLevelWorthMatrixLow {
			get { return _lowLevelWorthMatrixLow; }
			set { _lowLevelWorthMatrixLow = value; }
		}
		/// <summary>
			/// Propiedad LowLevelWorthMatrixLower nullable
			/// </summary>
		public virtual System.Nullable<double> LowLevelWorthMatrixLower {
			get { return _lowLevelWorthMatrixLower; }
			set { _lowLevelWorthMatrixLower = value; }
		}
		/// <summary>
			/// Propiedad HighLevelWorthMatrixHigher nullable
			/// </summary>
		public virtual System.Nullable<double> HighLevelWorthMatrixHigher {
			get { return _highLevelWorthMatrixHigher; }
			set { _highLevelWorthMatrixHigher = value; }
		}
		/// <summary>
			/// Propiedad HighLevelWorthMatrixHigh nullable
			/// </summary>
		public virtual System.Nullable<double> HighLevelWorthMatrixHigh {
			get { return _highLevelWorthMatrixHigh; }
			set { _highLevelWorthMatrixHigh = value; }
		}
		/// <summary>
			/// Propiedad HighLevelWorthMatrixAverageHigh nullable
			/// </summary>
		public virtual System.Nullable<double> HighLevelWorthMatrixAverageHigh {
			get { return _highLevelWorthMatrixAverageHigh; }
			set { _highLevelWorthMatrixAverageHigh = value; }
		}
		/// <summary>
			/// Propiedad HighLevelWorthMatrixAverageLow nullable
			/// </summary>
		public virtual System.Nullable<double> HighLevelWorthMatrixAverageLow {
			get { return _highLevelWorthMatrixAverageLow; }
			set { _highLevelWorthMatrixAverageLow = value; }
		}
		/// <summary>
			/// Propiedad HighLevelWorthMatrixLow nullable
			/// </summary>
		public virtual System.Nullable<double> HighLevelWorthMatrixLow {
			get { return _highLevelWorthMatrixLow; }
			set { _highLevelWorthMatrixLow = value; }
		}
		/// <summary>
			/// Propiedad HighLevelWorthMatrixLower nullable
			/// </summary>
		public virtual System.Nullable<double> HighLevelWorthMatrixLower {
			get { return _highLevelWorthMatrixLower; }
			set { _highLevelWorthMatrixLower = value; }
		}
		/// <summary>
			/// Propiedad NameBudget nullable
			/// </summary>
		public virtual string NameBudget {
			// Unlike the other strings here, null is accepted.
			get { return _nameBudget; }
			set {
					// The limit of 50 is written as a literal and must stay equal to
					// NameBudget_MAXLENGTH. Over-long input is logged and dropped, and the
					// previous value stays. For example, a 51-character name leaves the old name
					// in place and throws no exception.
					if (value!=null &&  value.Length>50) {
						string msgError = string.Concat(@"RALRINIA_Orh_Rec_RecompenceData.NameBudget MAX LEN(", 50 , ") Excedida: ", value.Length, "; Valor: ", value);
						// The log message includes the whole rejected value.
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
				_nameBudget = value; 
			}
		}
		/// <summary>
			/// Propiedad BeginDateBudget nullable
			/// </summary>
		public virtual System.DateTime BeginDateBudget {
			get { return _beginDateBudget; }
			set { _beginDateBudget = value; }
		}
		/// <summary>
			/// Propiedad EndDateBudget nullable
			/// </summary>
		public virtual System.DateTime EndDateBudget {
			get { return _endDateBudget; }
			set { _endDateBudget = value; }
		}
		/// <summary>
			/// Propiedad CompromiseDateBudget nullable
			/// </summary>
		public virtual System.DateTime CompromiseDateBudget {
			get { return _compromiseDateBudget; }
			set { _compromiseDateBudget = value; }
		}
		/// <summary>
			/// Propiedad BudgetSalaryReviewProrateMonths nullable
			/// </summary>
		public virtual System.Nullable<int> BudgetSalaryReviewProrateMonths {
			get { return _budgetSalaryReviewProrateMonths; }
			set { _budgetSalaryReviewProrateMonths = value; }
		}
		/// <summary>
			/// Propiedad BudgetVariableRetributionProrateMonths nullable
			/// </summary>
		public virtual System.Nullable<int> BudgetVariableRetributionProrateMonths {
			get { return _budgetVariableRetributionProrateMonths; }
			set { _budgetVariableRetributionProrateMonths = value; }
		}
		/// <summary>
			/// Propiedad NameSalaryReview nullable
			/// </summary>
		public virtual string NameSalaryReview {
			get { return _nameSalaryReview; }
			set {
					// Same rule as NameBudget: null is allowed, and more than 50 characters is
					// logged and ignored, keeping the old value.
					if (value!=null &&  value.Length>50) {
						string msgError = string.Concat(@"RALRINIA_Orh_Rec_RecompenceData.NameSalaryReview MAX LEN(", 50 , ") Excedida: ", value.Length, "; Valor: ", value);
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
				_nameSalaryReview = value; 
			}
		}
		/// <summary>
			/// Propiedad BeginDateSalaryReview nullable
			/// </summary>
		public virtual System.DateTime BeginDateSalaryReview {
			get { return _beginDateSalaryReview; }
			set { _beginDateSalaryReview = value; }
		}
		/// <summary>
			/// Propiedad EndDateSalaryReview nullable
			/// </summary>
		public virtual System.DateTime EndDateSalaryReview {
			get { return _endDateSalaryReview; }
			set { _endDateSalaryReview = value; }
		}
		/// <summary>
			/// Propiedad CompromiseDateSalaryReview nullable
			/// </summary>
		public virtual System.DateTime CompromiseDateSalaryReview {
			get { return _compromiseDateSalaryReview; }
			set { _compromiseDateSalaryReview = value; }
		}
		/// <summary>
			/// Propiedad LetterSalaryReview nullable
			/// </summary>
		public virtual Byte[] LetterSalaryReview {
			get { return _letterSalaryReview; }
			set { _letterSalaryReview = value; }
		}
		/// <summary>
			/// Propiedad LetterNameSalaryReview nullable
			/// </summary>
		public virtual string LetterNameSalaryReview {
			get { return _letterNameSalaryReview; }
			set {
					// The 50-character limit on the letter's name is independent of the
					// LetterSalaryReview byte content.
					if (value!=null &&  value.Length>50) {
						string msgError = string.Concat(@"RALRINIA_Orh_Rec_RecompenceData.LetterNameSalaryReview MAX LEN(", 50 , ") Excedida: ", value.Length, "; Valor: ", value);
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
				_letterNameSalaryReview = value; 
			}
		}
		/// <summary>
			/// Propiedad NameVariableRetribution nullable
			/// </summary>
		public virtual string NameVariableRetribution {
			get { return _nameVariableRetribution; }
			set {
					// Null is accepted, and over-long values are discarded after logging. The
					// literal must match NameVariableRetribution_MAXLENGTH.
					if (value!=null &&  value.Length>50) {
						string msgError = string.Concat(@"RALRINIA_Orh_Rec_RecompenceData.NameVariableRetribution MAX LEN(", 50 , ") Excedida: ", value.Length, "; Valor: ", value);
						integradbaccess.util.Log.Write(msgError, integradbaccess.util.Log.WARN);
						return;
					}
				_nameVariableRetribution = value; 
			}
		}
		/// <summary>
			/// Propiedad BeginDateVariableRetribution nullable
			/// </summary>
		public virtual System.DateTime BeginDateVariableRetribution {
			get { return _beginDateVariableRetribution; }
			set { _beginDateVariableRetribution = value; }
		}
		/// <summary>
			/// Propiedad EndDateVariableRetribution nullable
			/// </summary>
		public virtual System.DateTime EndDateVariableRetribution {
			get { return _endDateVariableRetribution; }
			set { _endDateVariableRetribution = value; }
		}
		/// <summary>
			/// Propiedad CompromiseDateVariableRetribution nullable
			/// </summary>
		public virtual System.DateTime CompromiseDateVariableRetribution {
			get { return _compromiseDateVariableRetribution; }
			set { _compromiseDateVariableRetribution = value; }
		}
		/// <summary>
			/// Propiedad MaxSSEstimated nullable
			/// </summary>
		public virtual System.Nullable<double> MaxSSEstimated {
			get { return _maxSSEstimated; }
			set { _maxSSEstimated = value; }
		}
		/// <summary>
			/// Propiedad PercentageSS nullable
			/// </summary>
		public virtual System.Nullable<double> PercentageSS {
			get { return _percentageSS; }
			set { _percentageSS = value; }
		}
		/// <summary>
			/// Propiedad SalaryMediumPercentageIncrement nullable
			/// </summary>
		public virtual System.Nullable<double> SalaryMediumPercentageIncrement {
			get { return _salaryMediumPercentageIncrement; }
			set { _salaryMediumPercentageIncrement = value; }
		}
		/// <summary>
			/// Propiedad PlusTransportMediumPercentageIncrement nullable
			/// </summary>
		public virtual System.Nullable<double> PlusTransportMediumPercentageIncrement {
			get { return _plusTransportMediumPercentageIncrement; }
			set { _plusTransportMediumPercentageIncrement = value; }
		}
		/// <summary>
			/// Propiedad BudgetStaffIncrementPct nullable
			/// </summary>
		public virtual System.Nullable<double> BudgetStaffIncrementPct {
			get { return _budgetStaffIncrementPct; }
			set { _budgetStaffIncrementPct = value; }
		}
		/// <summary>
			/// Propiedad BudgetNewPeopleIncrementPct nullable
			/// </summary>
		public virtual System.Nullable<double> BudgetNewPeopleIncrementPct {
			get { return _budgetNewPeopleIncrementPct; }
			set { _budgetNewPeopleIncrementPct = value; }
		}
		/// <summary>
			/// Propiedad ReferenceDateBudget nullable
			/// </summary>
		public virtual System.Nullable<System.DateTime> ReferenceDateBudget {
			get { return _referenceDateBudget; }
			set { _referenceDateBudget = value; }
		}
		#endregion
		
	}
}
