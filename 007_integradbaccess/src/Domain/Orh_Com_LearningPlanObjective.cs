/*
 * Represents one objective inside a learning plan as a serializable entity keyed by an Int32 ID.
 * It keeps plain fields behind virtual properties, a reference to its owning Orh_Com_LearningPlan,
 * code constants for progress and type, and string constants naming its properties. Every setter
 * stores its value as given, so any range or code rule is left to callers.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.Domain
{
	[System.Serializable]
	public class Orh_Com_LearningPlanObjective : DomainObject<Int32>
	{

		#region Private Fields

		private string _name;
		private string _description;
		private string _evidence;
		/// <summary>
		/// Nullable, so a missing progress stays null; when set, Constants.Progress lists the codes
		/// 0 to 3, although the setter accepts any integer.
		/// </summary>
		private System.Nullable<Int32> _progress;
		private System.Nullable<DateTime> _compromiseDate;
		private string _obstacles;
		private string _helpingSources;
		private Orh_Com_LearningPlan _learningPlan;
		/// <summary>
		/// Nullable char code; Constants.TypeCareerDevelopment gives 'N' and 'F' as the known
		/// values, and null means no type is recorded.
		/// </summary>
		private System.Nullable<Char> _type;
		#endregion

		#region Constructors

		public Orh_Com_LearningPlanObjective() { }

		public Orh_Com_LearningPlanObjective(System.Int32 id)
		{
			this.ID = id;
		}

		#endregion

		#region Virtual Properties
		
		public virtual string Name
		{
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
		
		
		public virtual string Description
		{
			get {
				return _description;
			}
			set {
				_description = value;
			}
		}
		
		
		public virtual string Evidence
		{
			get {
				return _evidence;
			}
			set {
				_evidence = value;
			}
		}
		
		
		public virtual System.Nullable<Int32> Progress
		{
			get {
				return _progress;
			}
			set {
				_progress = value;
			}
		}
		
		
		public virtual System.Nullable<DateTime> CompromiseDate
		{
			get {
				return _compromiseDate;
			}
			set {
				_compromiseDate = value;
			}
		}
		
		
		public virtual string Obstacles
		{
			get {
				return _obstacles;
			}
			set {
				_obstacles = value;
			}
		}
		
		
		public virtual string HelpingSources
		{
			get {
				return _helpingSources;
			}
			set {
				_helpingSources = value;
			}
		}
		
		
		public virtual Orh_Com_LearningPlan LearningPlan
		{
			get {
				return _learningPlan;
			}
			set {
				_learningPlan = value;
			}
		}
		
		
		public virtual System.Nullable<Char> Type
		{
			get {
				return _type;
			}
			set {
				_type = value;
			}
		}
		#endregion

		#region Props Struct

		
		#region Constants Struct

		/// <summary>
		/// Code tables only: nothing in this class reads them, so they must be kept in step with
		/// the values stored in Progress and Type.
		/// </summary>
		public struct Constants
		{
			public struct Progress
			{
				public const int BEGIN = 0;
				public const int END = 1;
                public const int PARTIAL_END = 2;
                public const int NOT_EVALUATED = 3;
			}

            public struct TypeCareerDevelopment
            {
                public const char ON_THE_JOB = 'N';
                public const char OFF_THE_JOB = 'F';
            }

		}
		#endregion

		/// <summary>
		/// String names matching the property names, usable where NHibernate criteria take a
		/// property as text; a renamed property needs its entry here renamed too.
		/// </summary>
		public struct Properties
		{
			public const string ObjectiveID = "ObjectiveID";
			public const string Name = "Name";
			public const string Description = "Description";
			public const string Evidence = "Evidence";
			public const string Progress = "Progress";
			public const string CompromiseDate = "CompromiseDate";
			public const string Obstacles = "Obstacles";
			public const string HelpingSources = "HelpingSources";
			public const string LearningPlan = "LearningPlan";
			public const string Type = "Type";
		}

		

		#endregion Props struct

		#region Others, including Equals and GetHashCode


		/// <summary>
		/// Local implementation of GetHashCode
		/// </summary>
		/// <returns>Hash of Integra ID</returns>
		public override int GetHashCode()
		{
			// The hash comes from the ID alone, so two instances with the same ID hash alike
			// whatever their other fields hold.
			return(ID.GetHashCode());
		}

		#endregion

	}
}
