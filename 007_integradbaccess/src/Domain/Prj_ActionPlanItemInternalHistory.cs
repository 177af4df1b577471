/*
 * Holds one history entry for an action plan item. It records which section and which kind of
 * variation changed, when, an optional begin date, the value as text, remarks, the employee as
 * text and the related action plan item. Section and VariationType are plain ints drawn from the
 * SECTION and VARTYPE constant groups, with no check that a value belongs to either. Only Employee
 * validates: a string over 150 characters is reported through Log.Write at ERROR level and
 * dropped, while null is stored.
 */
using System;
using System.Data.SqlTypes;
using integradbaccess.util;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
	[Serializable]
	public class Prj_ActionPlanItemInternalHistory : DomainObject<int>
	{

		public struct Constants
		{
			/// <summary>
			/// Section numbers 1 to 7 for the Section field.
			/// </summary>
			public struct SECTION
			{
				public const int DESCRIPTION = 1;
				public const int PLANIFICATION = 2;
				public const int COLLABORATORS = 3;
				public const int BUDGET = 4;
				public const int CONTROL = 5;
				public const int CLOSE = 6;
				public const int DOCUMENT = 7;
			}
			/// <summary>
			/// Variation kinds 1 to 32. COLLABORATORS is 28 here but 3 in SECTION, so a value must
			/// be read against the struct that matches its field.
			/// </summary>
			public struct VARTYPE
			{
				public const int AREA = 1;
				public const int PARENT = 2;
				public const int RESPONSIBLE = 3;
				public const int CODE = 4;
				public const int NAME = 5;
				public const int TYPE = 6;
				public const int STATE = 7;
				public const int CREATIONDATE = 8;
				public const int PURPOSE = 9;
				public const int PLANNEDSTART = 10;
				public const int ACTUALSTART = 11;
				public const int PLANNEDEND = 12;
				public const int ACTUALEND = 13;
				public const int DEADLINE = 14;
				public const int PLANNEDDURATION = 15;
				public const int ACTUALDURATION = 16;
				public const int EVALUATIONSTATE = 17;
				public const int PROGRESS = 18;
				public const int NOTES = 19;
				public const int FIRSTPLANNEDSTART = 20;
				public const int FIRSTPLANNEDEND = 21;
				public const int EXECUTIONTIME = 22;
				public const int EXECUTIONMEASUREUNIT = 23;
				public const int PRIVATE = 24;
				public const int LASTUPDATE = 25;
				public const int POSTMORTEMANALYSIS = 26;
				public const int BUDGETENTRY = 27;
				public const int COLLABORATORS = 28;
				public const int ADDEDTASK = 29;
				public const int REMOVEDTASK = 30;
				public const int ACTIVATEDTASK = 31;
				public const int CANCELEDTASK = 32;
			}
		}
		public struct Constraints
		{
		
			public const int Employee_MAXLENGTH = 150;
		}

		public struct Properties
		
		{
			public const string ID = "ID";
			public const string Section = "Section";
			public const string VariationType = "VariationType";
			public const string Date = "Date";
			public const string BeginDate = "BeginDate";
			public const string Value = "Value";
			public const string Remarks = "Remarks";
			public const string Employee = "Employee";
			public const string Project = "Project";
		}

        
		public Prj_ActionPlanItemInternalHistory()
		{
		}
		
		public Prj_ActionPlanItemInternalHistory( int id )
		{
			this.ID = id;
		}
		
		/// <summary>
		/// Ints default to 0, a value found in neither SECTION nor VARTYPE.
		/// </summary>
		private int _section;
		public virtual int Section 
		{
			set
			{
				
				_section = value;
				
			}
			get
			{
				return _section;
			}
		}
		
		private int _variationType;
		public virtual int VariationType 
		{
			set
			{
				
				_variationType = value;
				
			}
			get
			{
				return _variationType;
			}
		}
		
		/// <summary>
		/// Non-nullable, unlike BeginDate, so an unset Date reads as DateTime.MinValue.
		/// </summary>
		private DateTime _date;
		public virtual DateTime Date 
		{
			set
			{
				
				_date = value;
				
			}
			get
			{
				return _date;
			}
		}
		
		private Nullable<DateTime> _beginDate;
		public virtual Nullable<DateTime> BeginDate 
		{
			set
			{
				
				_beginDate = value;
				
			}
			get
			{
				return _beginDate;
			}
		}
		
		/// <summary>
		/// Value is a string for every variation type, with no length check.
		/// </summary>
		private string _value;
		public virtual string Value 
		{
			set
			{
				
				_value = value;
				
			}
			get
			{
				return _value;
			}
		}
		
		/// <summary>
		/// Employee is text here, not an entity link; a value over 150 characters, such as 151, is
		/// logged and the old value kept.
		/// </summary>
		private string _employee;
		public virtual string Employee 
		{
			set
			{
				if (value != null)
				{
					if (value.Length > 150)
					{
						string o = "Prj_ActionPlanItemInternalHistory.Employee" + " MAX LEN(" + 150 + ") Excedida: " + value.Length + "; Valor: " + value;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_employee = value;
					}
				}
				else
				{
					_employee = value;
				}
			}
			get
			{
				return _employee;
			}
		}
		
		private string _remarks;
		public virtual string Remarks 
		{
			set
			{
				_remarks = value;
			}
			get
			{
				return _remarks;
			}
		}
		
		/// <summary>
		/// Named Project but typed as Prj_ActionPlanItem; the Properties entry uses the same name.
		/// </summary>
		private Prj_ActionPlanItem _project;
		public virtual Prj_ActionPlanItem Project 
		{
			set
			{
				_project = value;
			}
			get
			{
				return _project;
			}
		}
		

		/// <summary>
		/// The hash is the integer ID itself.
		/// </summary>
		public override int GetHashCode()
        {
            return this.ID;
        }
	}
}
