/*
 * Persistent entity with an int ID for a generic course. It holds a code, name and status, an
 * optional center, descriptive texts, modality and organization codes, duration and hours, a cost,
 * an attached file with its name, a URL, several flags and a link to an Orh_Tra_GenericArea. Five
 * string fields have length limits in Constraints. Name also rejects null, while Code,
 * ObjectiveGroup, FileName and Url accept it. A rejected value is logged and dropped, leaving the
 * field as it was. The other setters store values unchanged.
 */
using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
	/// <summary>
	/// <para>
	/// This class is mapped to table <c>ORH_TRA_GENERICCOURSE</c>.
	/// </para>
	/// </summary>
	[Serializable()]
	public class Orh_Tra_GenericCourse : DomainObject<int>
	{
		#region IConstants implementation
		/// <summary>
		/// Only 'A' is named here. Status is a plain char with no check, so other codes can be
		/// stored, and a new instance holds '\0'.
		/// </summary>
		public struct CourseStatus
		{
			//course status value
			public const char Active = 'A';
		}
		#endregion
		#region IProperties implementation
		/// <summary>
		/// Property names as text. Renaming a property without updating its entry here is not
		/// caught at compile time.
		/// </summary>
		public struct Properties
		{
			public const string GenericCourseId     = "GenericCourseId";
			public const string Code     = "Code";
			public const string Name     = "Name";
			public const string HasPractices     = "HasPractices";
			public const string Status     = "Status";
			public const string CenterId     = "CenterId";
			public const string Goals     = "Goals";
			public const string ObjectiveGroup     = "ObjectiveGroup";
			public const string Contents     = "Contents";
			public const string Modality     = "Modality";
			public const string Organization     = "Organization";
			public const string Duration     = "Duration";
			public const string Notes     = "Notes";
			public const string File     = "File";
			public const string FileName     = "FileName";
			public const string Url     = "Url";
			public const string Prerrequisites     = "Prerrequisites";
			public const string OnTheJob     = "OnTheJob";
			public const string HasAssessment     = "HasAssessment";
			public const string HiddenInWeb     = "HiddenInWeb";
			public const string DistanceHours     = "DistanceHours";
			public const string InPersonHours     = "InPersonHours";
			public const string ElearningHours     = "ElearningHours";
			public const string Cost     = "Cost";
			public const string GenericArea     = "GenericArea";
		}
		#endregion

		#region IConstraints implementation
		/// <summary>
		/// The setters repeat these numbers as literals, so both places must change together.
		/// </summary>
		public struct Constraints
		{
			public const int Code_MAXLENGTH    = 15;
			public const int Name_MAXLENGTH    = 120;
			public const int ObjectiveGroup_MAXLENGTH    = 150;
			public const int FileName_MAXLENGTH    = 255;
			public const int Url_MAXLENGTH    = 255;
		}
		#endregion

		#region Private variables
		private string _code;
		private string _name;
		/// <summary>
		/// Non-nullable, so it reads false until set, unlike the nullable flags further down.
		/// </summary>
		private bool _hasPractices;
		private char _status;
		/// <summary>
		/// Null when the course has no center. Only the id is held, not a center object.
		/// </summary>
		private Nullable<Int32> _centerId;
		private string _goals;
		private string _objectiveGroup;
		private string _contents;
		/// <summary>
		/// Single-character codes with no named values in this class. Null means the value is not
		/// set.
		/// </summary>
		private Nullable<char> _modality;
		private Nullable<char> _organization;
		/// <summary>
		/// Duration and the three hour fields are separate nullable doubles. Nothing here checks
		/// that the hours add up to Duration.
		/// </summary>
		private Nullable<double> _duration;
		private string _notes;
		private byte[] _file;
		private string _fileName;
		private string _url;
		private string _prerrequisites;
		/// <summary>
		/// These flags are nullable, so null, true and false are three distinct states.
		/// </summary>
		private Nullable<bool> _onTheJob;
		private Nullable<bool> _hasAssessment;
		private Nullable<bool> _hiddenInWeb;
		private Nullable<double> _distanceHours;
		private Nullable<double> _inPersonHours;
		private Nullable<double> _elearningHours;
		/// <summary>
		/// Nullable, with no sign or range check.
		/// </summary>
		private Nullable<double> _cost;
		private Orh_Tra_GenericArea _genericArea;
		#endregion

		/// <summary>
		/// Empty Constructor
		/// </summary>
		public Orh_Tra_GenericCourse()
		{
		}

		/// <summary>
		/// Constructor with ID column
		/// </summary>
		public Orh_Tra_GenericCourse(int id)
		{
			this.ID = id;
		}

		public virtual string Code
		{
			get
			{
				return this._code;
			}
			set
			{
	            // Null is accepted. A 16-character code is logged and ignored, and the old code
	            // stays.
	            if (value != null && value.Length > 15) {
	                string msg = "Orh_Tra_GenericCourse.Code MAX LEN(" + 15 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._code = value;
			}
		}

		public virtual string Name
		{
			get
			{
				return this._name;
			}
			set
			{
	            // Both a null name and one over 120 characters are logged and dropped, so Name
	            // keeps its previous value.
	            if (value == null) {
	                string msg = "Orh_Tra_GenericCourse.Name Asignación de NULL a campo no anulable";
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
	            if (value.Length > 120) {
	                string msg = "Orh_Tra_GenericCourse.Name MAX LEN(" + 120 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._name = value;
			}
		}

		public virtual bool HasPractices
		{
			get
			{
				return this._hasPractices;
			}
			set
			{
				this._hasPractices = value;
			}
		}

		public virtual char Status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		public virtual Nullable<int> CenterId
		{
			get
			{
				return this._centerId;
			}
			set
			{
				this._centerId = value;
			}
		}

		public virtual string Goals
		{
			get
			{
				return this._goals;
			}
			set
			{
				this._goals = value;
			}
		}

		public virtual string ObjectiveGroup
		{
			get
			{
				return this._objectiveGroup;
			}
			set
			{
	            // Null is allowed, and values over 150 characters are rejected the same way as for
	            // Code.
	            if (value != null && value.Length > 150) {
	                string msg = "Orh_Tra_GenericCourse.ObjectiveGroup MAX LEN(" + 150 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._objectiveGroup = value;
			}
		}

		public virtual string Contents
		{
			get
			{
				return this._contents;
			}
			set
			{
				this._contents = value;
			}
		}

		public virtual Nullable<char> Modality
		{
			get
			{
				return this._modality;
			}
			set
			{
				this._modality = value;
			}
		}

		public virtual Nullable<char> Organization
		{
			get
			{
				return this._organization;
			}
			set
			{
				this._organization = value;
			}
		}

		public virtual Nullable<double> Duration
		{
			get
			{
				return this._duration;
			}
			set
			{
				this._duration = value;
			}
		}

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

		/// <summary>
		/// The getter returns the stored array itself, not a copy, so a caller that edits the array
		/// also changes the entity's data.
		/// </summary>
		public virtual byte[] File
		{
			get
			{
				return this._file;
			}
			set
			{
				this._file = value;
			}
		}

		public virtual string FileName
		{
			get
			{
				return this._fileName;
			}
			set
			{
	            // FileName and File are set separately, so nothing here keeps the name consistent
	            // with the content.
	            if (value != null && value.Length > 255) {
	                string msg = "Orh_Tra_GenericCourse.FileName MAX LEN(" + 255 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._fileName = value;
			}
		}

		public virtual string Url
		{
			get
			{
				return this._url;
			}
			set
			{
	            // The same 255-character rule as FileName: null is accepted, and longer values are
	            // logged and ignored.
	            if (value != null && value.Length > 255) {
	                string msg = "Orh_Tra_GenericCourse.Url MAX LEN(" + 255 +") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(msg, Log.ERROR);
	                return ;
	            }
				this._url = value;
			}
		}

		public virtual string Prerrequisites
		{
			get
			{
				return this._prerrequisites;
			}
			set
			{
				this._prerrequisites = value;
			}
		}

		public virtual Nullable<bool> OnTheJob
		{
			get
			{
				return this._onTheJob;
			}
			set
			{
				this._onTheJob = value;
			}
		}

		public virtual Nullable<bool> HasAssessment
		{
			get
			{
				return this._hasAssessment;
			}
			set
			{
				this._hasAssessment = value;
			}
		}

		public virtual Nullable<bool> HiddenInWeb
		{
			get
			{
				return this._hiddenInWeb;
			}
			set
			{
				this._hiddenInWeb = value;
			}
		}

		public virtual Nullable<double> DistanceHours
		{
			get
			{
				return this._distanceHours;
			}
			set
			{
				this._distanceHours = value;
			}
		}

		public virtual Nullable<double> InPersonHours
		{
			get
			{
				return this._inPersonHours;
			}
			set
			{
				this._inPersonHours = value;
			}
		}

		public virtual Nullable<double> ElearningHours
		{
			get
			{
				return this._elearningHours;
			}
			set
			{
				this._elearningHours = value;
			}
		}

		public virtual Nullable<double> Cost
		{
			get
			{
				return this._cost;
			}
			set
			{
				this._cost = value;
			}
		}

		/// <summary>
		/// Plain reference with no null check.
		/// </summary>
		public virtual Orh_Tra_GenericArea GenericArea
		{
			get
			{
				return this._genericArea;
			}
			set
			{
				this._genericArea = value;
			}
		}

		/// <summary>
		/// The hash comes only from ID, so ID must stay fixed while the object is in a hash-based
		/// collection.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
	}
} //end of namespace integradbaccess.Domain
