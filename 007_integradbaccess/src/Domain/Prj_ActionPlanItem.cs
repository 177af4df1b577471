using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using integradbaccess.Core;
using integradbaccess.util;
using integradbaccess.Domain;

namespace integradbaccess.Domain
{
	/// <summary>
	/// An action-plan entry that is either a project or a task, depending on Type (see
	/// Constants.Type). Entries form a tree through Parent and Children. Equality-related hashing
	/// is based on ID only.
	/// </summary>
	[Serializable]
	public class Prj_ActionPlanItem : DomainObject<int>
	{
		#region Constants

		/// <summary>
		/// These strings name the mapped properties and are used when building queries by name.
		/// Each value must stay identical to the property it names, or criteria built from it will
		/// fail at query time.
		/// </summary>
		public struct Properties
		{
			public const string ID = "ID";
			public const string Code = "Code";
			public const string Name = "Name";
			public const string Type = "Type";
			public const string State = "State";
			public const string CreationDate = "CreationDate";
			public const string Purpose = "Purpose";
			public const string PlannedStart = "PlannedStart";
			public const string ActualStart = "ActualStart";
			public const string PlannedEnd = "PlannedEnd";
			public const string ActualEnd = "ActualEnd";
			public const string DeadLine = "DeadLine";
			public const string PlannedDuration = "PlannedDuration";
			public const string ActualDuration = "ActualDuration";
			public const string EvaluationState = "EvaluationState";
			public const string Progress = "Progress";
			public const string Notes = "Notes";
			public const string FirstPlannedStart = "FirstPlannedStart";
			public const string FirstPlannedEnd = "FirstPlannedEnd";
			public const string ExecutionTime = "ExecutionTime";
			public const string ExecutionMeasureUnit = "ExecutionMeasureUnit";
			public const string Private = "Private";
			public const string LastUpdate = "LastUpdate";
			public const string PostMortemAnalysis = "PostMortemAnalysis";
			public const string Parent = "Parent";
			public const string Children = "Children";
			public const string Area = "Area";
			public const string Responsible = "Responsible";
			public const string BudgetEntry = "BudgetEntry";
			public const string Collaborators = "Collaborators";
			public const string Objectives = "Objectives";
			public const string Resources = "Resources";
			public const string Supplier = "Supplier";
			public const string History = "History";
			public const string Outputs = "Outputs";
			public const string Metodology = "Metodology";
			public const string LongTitle = "LongTitle";
			public const string ScopeType = "ScopeType";
			public const string ProjectType = "ProjectType";
			public const string IniciativeType = "IniciativeType";
			public const string FinancialType = "FinancialType";
			public const string CenterType = "CenterType";
			public const string NotificationType = "NotificationType";
			public const string ParticipationType = "ParticipationType";
			public const string HiddenWeb = "HiddenWeb";
			public const string SYRERENCostCenter = "SYRERENCostCenter";
			public const string NotificationInfo = "NotificationInfo";
		}
		public struct Constraints
		{
			/// <summary>
			/// Code_MAXLENGTH is enforced by the Code setter. SYRERENCostCenter_MAXLENGTH is
			/// enforced by the SYRERENCostCenter setter. Changing either value changes which
			/// assignments are silently dropped.
			/// </summary>
			public const int Code_MAXLENGTH = 50;
			public const int SYRERENCostCenter_MAXLENGTH = 50;
		}

		public struct Constants
		{
			/// <summary>
			/// These codes are meaningful only for EvaluationState. The same letters are reused in
			/// other groups: 'P' is also a Status, a ReportState and a Type, so a value cannot be
			/// read without knowing its field.
			/// </summary>
			public struct EvaluateState
			{
				public const char NO_RATED = 'P';
				public const char NO_POSIBLE_MEET = 'R';
				public const char MEET = 'C';
				public const char NO_MEET = 'N';
			}
			public struct OrderType
			{
				public const int BYCODE = 1;
				public const int BYFAVOURITE = 2;
			}
			/// <summary>
			/// Privilege levels are consecutive integers from 0 to 6, with 0 meaning denied.
			/// </summary>
			public struct PrivilegeType
			{
				public const int STATUSACCESS_DENIED = 0;
				public const int STATUSACCESS_BASICREAD = 1;
				public const int STATUSACCESS_ADVREAD = 2;
				public const int STATUSACCESS_MODIFICATE = 3;
				public const int STATUSACCESS_CHANGESTATE = 4;
				public const int STATUSACCESS_MODIFANDSTATE = 5;
				public const int STATUSACCESS_MODIFEXCEPBUDGET = 6;
			}
			public struct ReportState
			{
				public const char PROPOSAL = 'P';
				public const char PROJECT = 'R';
				public const char VERSION = 'V';
			}
			/// <summary>
			/// State codes stored in the nullable State field. The last two are the digits '1' and
			/// '2', not letters, so a check for a letter range would miss them.
			/// </summary>
			public struct Status
			{
				public const char DRAFT = 'D';
				public const char PLANNING = 'P';
				public const char PLANNINGREVISION = 'R';
				public const char PLANNINGREVISIONOFFICE = 'O';
				public const char PLANNINGREVISIONDIRECTOR = 'I';
				public const char APPROVING = 'A';
				public const char MONITORING = 'M';
				public const char APPROVINGDEAN = 'N';
				public const char DETAILCHANGES = 'G';
				public const char EXECUTION = 'E';
				public const char CLOSINGREVISION = 'V';
				public const char CLOSING = 'C';
				public const char HISTORIC = 'H';
				public const char REJECTED = 'X';
				public const char COPYVERSIONPLANNING = 'Z';
				public const char COPYVERSIONAPPROVING = '1';
				public const char COPYVERSIONDETAILCHANGES = '2';
			}
			/// <summary>
			/// The values allowed for Type: 'P' marks a project and 'T' marks a task.
			/// </summary>
			public struct Type
			{
				public const char TYPE_PROJECT = 'P';
				public const char TYPE_TASK = 'T';
			}
			/// <summary>
			/// Resultado de Prj_ActionPlanItemApprovalHistoryDao.GetTypeChangeState.
			/// </summary>
			public struct ApprovalMovesToWorkflow
			{
				public const int FUTURE = 1;
				public const int PAST = 2;
				public const int REJECT = 3;
			}
		}

		#endregion

		#region Protected variables

		private string _code;
		private string _name;
		private char _type;
		private char? _state;
		private DateTime _creationDate;
		private string _purpose;
		private DateTime? _plannedStart;
		private DateTime? _actualStart;
		private DateTime? _plannedEnd;
		private DateTime? _actualEnd;
		private DateTime? _deadLine;
		private int? _plannedDuration;
		private int? _actualDuration;
		private char? _evaluationState;
		private int? _progress;
		private string _notes;
		private DateTime? _firstPlannedStart;
		private DateTime? _firstPlannedEnd;
		private int? _executionTime;
		private char? _executionMeasureUnit;
		private bool? _private;
		private DateTime? _lastUpdate;
		private string _postMortemAnalysis;
		private string _objectives;
		private string _resources;
		private string _supplier;
		private string _history;
		private string _outputs;
		private string _metodology;
		private string _longTitle;
		private bool? _hiddenWeb;
		private string _ESADEcostCenter;
		private string _notificationInfo;
		private Prj_ActionPlanItem _parent;
		/// <summary>
		/// Collections start out empty rather than null, so a new instance can be iterated or added
		/// to at once.
		/// </summary>
		private IList<Prj_ActionPlanItem> _children=new List<Prj_ActionPlanItem>();
		private Prj_ActionPlanArea _area;
		private Orh_Emp_Employee _responsible;
		private Gen_AdministrationItem _budgetEntry;
		private IList<R_ActionPlanItem_Employee> _collaborators=new List<R_ActionPlanItem_Employee>();
		private Gen_AdministrationItem _scopeType;
		private Gen_AdministrationItem _projectType;
		private Gen_AdministrationItem _iniciativeType;
		private Gen_AdministrationItem _financialType;
		private Gen_AdministrationItem _centerType;
		private Gen_AdministrationItem _notificationType;
		private Gen_AdministrationItem _participationType;
		#endregion

		#region Contructors

		public Prj_ActionPlanItem()
		{
		}

		/// <summary>
		/// Sets only the identifier. Every other field keeps its default value.
		/// </summary>
		public Prj_ActionPlanItem(int id)

        {
            this.ID = id;
        }

		/// <summary>
		/// Copiem les dades de l'itm.
		/// </summary>
		/// <param name="itm"></param>
		public Prj_ActionPlanItem(Prj_ActionPlanItem itm)
		{
			// Area, Parent, Responsible and BudgetEntry are assigned by reference. The copy and
			// the source point to the same related objects.
			this.Area = itm.Area;
			this.Parent = itm.Parent;
			this.Responsible = itm.Responsible;
			// This goes through the Code setter. A null or over-long code is logged and the copy
			// keeps a null Code.
			this.Code = itm.Code;
			this.Name = itm.Name;
			this.Purpose = itm.Purpose;
			this.Notes = itm.Notes;
			this.Type = itm.Type;
			this.State = itm.State;
			this.CreationDate = itm.CreationDate;
			this.PlannedStart = itm.PlannedStart;
			this.ActualStart = itm.ActualStart;
			this.PlannedEnd = itm.PlannedEnd;
			this.ActualEnd = itm.ActualEnd;
			this.DeadLine = itm.DeadLine;
			this.PlannedDuration = itm.PlannedDuration;
			this.ActualDuration = itm.ActualDuration;
			this.EvaluationState = itm.EvaluationState;
			this.Progress = itm.Progress;
			this.FirstPlannedStart = itm.FirstPlannedStart;
			this.FirstPlannedEnd = itm.FirstPlannedEnd;
			this.ExecutionTime = itm.ExecutionTime;
			this.ExecutionMeasureUnit = itm.ExecutionMeasureUnit;
			this.Private = itm.Private;
			this.LastUpdate = itm.LastUpdate;
			this.PostMortemAnalysis = itm.PostMortemAnalysis;
			this.HiddenWeb = itm.HiddenWeb;
			this.SYRERENCostCenter = itm.SYRERENCostCenter;
            this.NotificationInfo = itm.NotificationInfo;
			this.BudgetEntry = itm.BudgetEntry;
			this.Objectives = itm.Objectives;
			this.Resources = itm.Resources;
			this.Supplier = itm.Supplier;
			this.History = itm.History;
			this.Outputs = itm.Outputs;
			this.Metodology = itm.Metodology;
			this.LongTitle = itm.LongTitle;
			this.ScopeType = itm.ScopeType;
			this.ProjectType = itm.ProjectType;
			this.IniciativeType = itm.IniciativeType;
			this.FinancialType = itm.FinancialType;
			this.CenterType = itm.CenterType;
			this.NotificationType = itm.NotificationType;
			this.ParticipationType = itm.ParticipationType;

			// New list instances, so adding to or removing from the copy's collections leaves
			// itm's collections unchanged. The elements themselves are the same objects as in itm.
			this.Children = new List<Prj_ActionPlanItem>();
			foreach(Prj_ActionPlanItem p in itm.Children) {
				this.Children.Add(p);
			}

			this.Collaborators = new List<R_ActionPlanItem_Employee>();
			foreach(R_ActionPlanItem_Employee x in itm.Collaborators) {
				this.Collaborators.Add(x);
			}
		}
		#endregion

		#region Public Members

		#region Code
		/// <summary>
		/// The Code property is directly mapped with the column
		/// <c>Code</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(50)
		/// </summary>
		/// <remarks>
		/// Requiered
		/// </remarks>
		public virtual string Code
		{
			get
			{
				return this._code;
			}
			set
			{
				// Assigning null is not applied. It is logged at level 2 and the previous value is
				// kept, with no exception raised.
				if(value==null) 
				{
					string errLog="Prj_ActionPlanItem.Code Asignación de NULL a campo no anulable";
					Log.Write(errLog, Log.ERROR);
					return;
				}
				// A value longer than 50 characters, for example 51, is logged with its length and
				// content and then discarded. The field keeps its previous value.
				if(value.Length>Prj_ActionPlanItem.Constraints.Code_MAXLENGTH)
				{
					string errLog="Prj_ActionPlanItem.Code " +
						"MAX LEN("+Prj_ActionPlanItem.Constraints.Code_MAXLENGTH+") " +
						"Excedida: "+value.Length+"; "+
						"Valor: "+value;
					Log.Write(errLog, Log.ERROR);
					return;
				}
				this._code = value;
			}
		}

		/// <summary>
		/// Returns "shortname" of action plan item
		/// </summary>
		public virtual string shortName
		{
			get
			{
				// Name must not be null here, because Length is read directly. A 150-character
				// name yields its first 100 characters plus "...", 103 characters in total. A name
				// of exactly 100 characters is returned unchanged.
				if(Name.Length > 100) 
				{
					return Name.Substring(0, 100) + "...";
				} else 
				{
					return Name;
				}
			}
		}

		/// <summary>
		/// The Name property is directly mapped with the column
		/// <c>Name</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(200)
		/// </summary>
		/// <remarks>
		/// Requiered
		/// </remarks>
		public virtual string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		#endregion

		#region Type
		/// <summary>
		/// The Type property is directly mapped with the column
		/// <c>Type</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		/// <remarks>
		/// Requiered
		/// </remarks>
		public virtual char Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		#endregion

		#region State
		/// <summary>
		/// The State property is directly mapped with the column
		/// <c>State</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual char? State
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}
		#endregion

		#region CreationDate
		/// <summary>
		/// The CreationDate property is directly mapped with the column
		/// <c>CreationDate</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		/// <remarks>
		/// Requiered
		/// </remarks>
		public virtual DateTime CreationDate
		{
			get
			{
				return this._creationDate;
			}
			set
			{
				this._creationDate = value;
			}
		}
		#endregion

		#region Purpose
		/// <summary>
		/// The Purpose property is directly mapped with the column
		/// <c>Purpose</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(MAX)
		/// </summary>
		public virtual string Purpose
		{
			get
			{
				return this._purpose;
			}
			set
			{
				this._purpose = value;
			}
		}
		#endregion

		#region PlannedStart
		/// <summary>
		/// The PlannedStart property is directly mapped with the column
		/// <c>PlannedStart</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual DateTime? PlannedStart
		{
			get
			{
				return this._plannedStart;
			}
			set
			{
				this._plannedStart = value;
			}
		}
		#endregion

		#region ActualStart
		/// <summary>
		/// The ActualStart property is directly mapped with the column
		/// <c>ActualStart</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual DateTime? ActualStart
		{
			get
			{
				return this._actualStart;
			}
			set
			{
				this._actualStart = value;
			}
		}
		#endregion

		#region PlannedEnd
		/// <summary>
		/// The PlannedEnd property is directly mapped with the column
		/// <c>PlannedEnd</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual DateTime? PlannedEnd
		{
			get
			{
				return this._plannedEnd;
			}
			set
			{
				this._plannedEnd = value;
			}
		}
		#endregion

		#region ActualEnd
		/// <summary>
		/// The ActualEnd property is directly mapped with the column
		/// <c>ActualEnd</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual DateTime? ActualEnd
		{
			get
			{
				return this._actualEnd;
			}
			set
			{
				this._actualEnd = value;
			}
		}
		#endregion

		#region DeadLine
		/// <summary>
		/// The DeadLine property is directly mapped with the column
		/// <c>DeadLine</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual DateTime? DeadLine
		{
			get
			{
				return this._deadLine;
			}
			set
			{
				this._deadLine = value;
			}
		}
		#endregion

		#region PlannedDuration
		/// <summary>
		/// The PlannedDuration property is directly mapped with the column
		/// <c>PlannedDuration</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual int? PlannedDuration
		{
			get
			{
				return this._plannedDuration;
			}
			set
			{
				this._plannedDuration = value;
			}
		}
		#endregion

		#region ActualDuration
		/// <summary>
		/// The ActualDuration property is directly mapped with the column
		/// <c>ActualDuration</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual int? ActualDuration
		{
			get
			{
				return this._actualDuration;
			}
			set
			{
				this._actualDuration = value;
			}
		}
		#endregion

		#region EvaluationState
		/// <summary>
		/// The EvaluationState property is directly mapped with the column
		/// <c>EvaluationState</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual char? EvaluationState
		{
			get
			{
				return this._evaluationState;
			}
			set
			{
				this._evaluationState = value;
			}
		}
		#endregion

		#region Progress
		/// <summary>
		/// The Progress property is directly mapped with the column
		/// <c>Progress</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual int? Progress
		{
			get
			{
				return this._progress;
			}
			set
			{
				this._progress = value;
			}
		}
		#endregion

		#region Notes
		/// <summary>
		/// The Notes property is directly mapped with the column
		/// <c>Notes</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(MAX)
		/// </summary>
		public virtual string Notes
		{
			get
			{
				return this._notes;
			}
			set
			{
				this._notes = value;
			}
		}
		#endregion

		#region FirstPlannedStart
		/// <summary>
		/// The FirstPlannedStart property is directly mapped with the column
		/// <c>FirstPlannedStart</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual DateTime? FirstPlannedStart
		{
			get
			{
				return this._firstPlannedStart;
			}
			set
			{
				this._firstPlannedStart = value;
			}
		}
		#endregion

		#region FirstPlannedEnd
		/// <summary>
		/// The FirstPlannedEnd property is directly mapped with the column
		/// <c>FirstPlannedEnd</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual DateTime? FirstPlannedEnd
		{
			get
			{
				return this._firstPlannedEnd;
			}
			set
			{
				this._firstPlannedEnd = value;
			}
		}
		#endregion

		#region ExecutionTime
		/// <summary>
		/// The ExecutionTime property is directly mapped with the column
		/// <c>ExecutionTime</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual int? ExecutionTime
		{
			get
			{
				return this._executionTime;
			}
			set
			{
				this._executionTime = value;
			}
		}
		#endregion

		#region ExecutionMeasureUnit
		/// <summary>
		/// The ExecutionMeasureUnit property is directly mapped with the column
		/// <c>ExecutionMeasureUnit</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual char? ExecutionMeasureUnit
		{
			get
			{
				return this._executionMeasureUnit;
			}
			set
			{
				this._executionMeasureUnit = value;
			}
		}
		#endregion

		#region Private
		/// <summary>
		/// The Private property is directly mapped with the column
		/// <c>Private</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual bool? Private
		{
			get
			{
				return this._private;
			}
			set
			{
				this._private = value;
			}
		}
		#endregion

		#region LastUpdate
		/// <summary>
		/// The LastUpdate property is directly mapped with the column
		/// <c>LastUpdate</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual DateTime? LastUpdate
		{
			get
			{
				return this._lastUpdate;
			}
			set
			{
				this._lastUpdate = value;
			}
		}
		#endregion

		#region PostMortemAnalysis
		/// <summary>
		/// The PostMortemAnalysis property is directly mapped with the column
		/// <c>PostMortemAnalysis</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(MAX)
		/// </summary>
		public virtual string PostMortemAnalysis
		{
			get
			{
				return this._postMortemAnalysis;
			}
			set
			{
				this._postMortemAnalysis = value;
			}
		}
		#endregion

        #region Objectives
        /// <summary>
		/// The Objectives property is directly mapped with the column
		/// <c>Objectives</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(MAX)
		/// </summary>
		public virtual string Objectives
		{
			get
			{
				return this._objectives;
			}
			set
			{
				this._objectives = value;
			}
		}
		#endregion

		#region Resources
		/// <summary>
		/// The Resources property is directly mapped with the column
		/// <c>Resources</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(MAX)
		/// </summary>
		public virtual string Resources
		{
			get
			{
				return this._resources;
			}
			set
			{
				this._resources = value;
			}
		}
		#endregion

		#region Supplier
		/// <summary>
		/// The Supplier property is directly mapped with the column
		/// <c>Supplier</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(MAX)
		/// </summary>
		public virtual string Supplier
		{
			get
			{
				return this._supplier;
			}
			set
			{
				this._supplier = value;
			}
		}
		#endregion

		#region History
		/// <summary>
		/// The History property is directly mapped with the column
		/// <c>History</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(MAX)
		/// </summary>
		public virtual string History
		{
			get
			{
				return this._history;
			}
			set
			{
				this._history = value;
			}
		}
		#endregion

		#region Outputs
		/// <summary>
		/// The Outputs property is directly mapped with the column
		/// <c>Outputs</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(MAX)
		/// </summary>
		public virtual string Outputs
		{
			get
			{
				return this._outputs;
			}
			set
			{
				this._outputs = value;
			}
		}
		#endregion

		#region Metodology
		/// <summary>
		/// The Metodology property is directly mapped with the column
		/// <c>Metodology</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(MAX)
		/// </summary>
		public virtual string Metodology
		{
			get
			{
				return this._metodology;
			}
			set
			{
				this._metodology = value;
			}
		}
		#endregion

		#region LongTitle
		/// <summary>
		/// The LongTitle property is directly mapped with the column
		/// <c>LongTitle</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(500)
		/// </summary>
		public virtual string LongTitle
		{
			get
			{
				return this._longTitle;
			}
			set
			{
				this._longTitle = value;
			}
		}
		#endregion

		#region HiddenWeb
		/// <summary>
		/// The HiddenWeb property is directly mapped with the column
		/// <c>HiddenWeb</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual bool? HiddenWeb
		{
			get
			{
				return this._hiddenWeb;
			}
			set
			{
				this._hiddenWeb = value;
			}
		}
		#endregion


		#region ESADEcostCenter
		/// <summary>
		/// The ESADEcostCenter property is directly mapped with the column
		/// <c>ESADEcostCenter</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual string SYRERENCostCenter
		{
			get
			{
				return this._ESADEcostCenter;
			}
			set
			{
				// Unlike Code, null is accepted here and clears the value. Only over-long values
				// are rejected: they are logged and discarded, leaving the previous value.
				if(value!=null && value.Length>Constraints.SYRERENCostCenter_MAXLENGTH)
				{
					string errLog="Prj_ActionPlanItem.SYRERENCostCenter " +
						"MAX LEN("+Constraints.SYRERENCostCenter_MAXLENGTH+") " +
						"Excedida: "+value.Length+"; "+
						"Valor: "+value;
					Log.Write(errLog, Log.ERROR);
					return;
				}
				this._ESADEcostCenter = value;
			}
		}
		#endregion

        #region NotificationInfo
		/// <summary>
		/// The NotificationInfo property is directly mapped with the column
		/// <c>NotificationInfo</c> of table <c>Prj_ActionPlanItem</c>
		/// with type nvarchar(50)
		/// </summary>
        public virtual string NotificationInfo
		{
			get
			{
				return this._notificationInfo;
			}
			set
			{
				this._notificationInfo = value;
			}
		}
		#endregion


		#region Parent

		public virtual Prj_ActionPlanItem Parent
		{
			get
			{
				return this._parent;
			}
			set
			{
				this._parent = value;
			}
		}
		#endregion

		#region Children

		public virtual IList<Prj_ActionPlanItem> Children 
		{
			get
			{
				// The setter or the mapping may assign null. Creating the list lazily means
				// callers always receive a usable list.
				if(_children == null)
					_children = new List<Prj_ActionPlanItem>();
				return _children;
			}
			set
			{
				_children = value;
			}
		}
		#endregion

		#region Area

		public virtual Prj_ActionPlanArea Area 
		{
			get
			{
				return this._area;
			}
			set
			{
				this._area = value;
			}
		}
		#endregion

		#region Responsible

		public virtual Orh_Emp_Employee Responsible 
		{
			get
			{
				return this._responsible;
			}
			set
			{
				this._responsible = value;
			}
		}
		#endregion

		#region BudgetEntry

		public virtual Gen_AdministrationItem BudgetEntry 
		{
			get
			{
				return this._budgetEntry;
			}
			set
			{
				this._budgetEntry = value;
			}
		}
		#endregion

		#region Collaborators

		public virtual IList<R_ActionPlanItem_Employee> Collaborators 
		{
			get
			{
				// Same lazy creation as Children, so Collaborators never returns null.
				if(_collaborators == null)
					_collaborators = new List<R_ActionPlanItem_Employee>();
				return _collaborators;
			}
			set
			{
				_collaborators = value;
			}
		}
		#endregion

		#region ScopeType
		/// <summary>
		/// The ScopeType property is directly mapped with the column
		/// <c>ScopeType</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual Gen_AdministrationItem ScopeType 
		{
			get
			{
				return this._scopeType;
			}
			set
			{
				this._scopeType = value;
			}
		}
		#endregion

		#region ProjectType
		/// <summary>
		/// The ProjectType property is directly mapped with the column
		/// <c>ProjectType</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual Gen_AdministrationItem ProjectType 
		{
			get
			{
				return this._projectType;
			}
			set
			{
				this._projectType = value;
			}
		}
		#endregion

		#region IniciativeType
		/// <summary>
		/// The IniciativeType property is directly mapped with the column
		/// <c>IniciativeType</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual Gen_AdministrationItem IniciativeType 
		{
			get
			{
				return this._iniciativeType;
			}
			set
			{
				this._iniciativeType = value;
			}
		}
		#endregion

		#region FinancialType
		/// <summary>
		/// The FinancialType property is directly mapped with the column
		/// <c>FinancialType</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual Gen_AdministrationItem FinancialType 
		{
			get
			{
				return this._financialType;
			}
			set
			{
				this._financialType = value;
			}
		}
		#endregion

		#region CenterType
		/// <summary>
		/// The CenterType property is directly mapped with the column
		/// <c>CenterType</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual Gen_AdministrationItem CenterType 
		{
			get
			{
				return this._centerType;
			}
			set
			{
				this._centerType = value;
			}
		}
		#endregion

		#region NotificationType
		/// <summary>
		/// The NotificationType property is directly mapped with the column
		/// <c>NotificationType</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual Gen_AdministrationItem NotificationType 
		{
			get
			{
				return this._notificationType;
			}
			set
			{
				this._notificationType = value;
			}
		}
		#endregion

		#region ParticipationType
		/// <summary>
		/// The ParticipationType property is directly mapped with the column
		/// <c>ParticipationType</c> of table <c>Prj_ActionPlanItem</c>
		/// </summary>
		public virtual Gen_AdministrationItem ParticipationType 
		{
			get
			{
				return this._participationType;
			}
			set
			{
				this._participationType = value;
			}
		}
		#endregion

		#endregion

		#region Overriden Members

		#region GetHashCode
		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// <b>GetHashCode()</b> is suitable for use in hashing algorithms 
		/// and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for the current <b>Object</b></returns>
		public override int GetHashCode()
		{
			// Two unsaved instances share the default ID and therefore hash alike. The hash of an
			// instance changes once an ID is assigned, so it must not be placed in a hash-based
			// set before that.
			return ID.GetHashCode();
		}
		#endregion

		#endregion

	}
}
