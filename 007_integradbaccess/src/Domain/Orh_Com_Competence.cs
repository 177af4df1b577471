/*
 * Holds one competence as a persistent domain object keyed by an int ID, with names and remarks in
 * two languages, several nullable flags and numbers, and an owning area. Five string setters check
 * lengths against the Constraints struct. On a breach they write an error log and keep the
 * previous value instead of throwing. Constants gives status characters and skill type codes, and
 * Properties gives property names as strings. The hash code comes from ID alone.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Serializable lets .NET serializers handle instances; for binary serialization the base
    /// DomainObject and Orh_Com_CompetenceArea must be serializable too.
    /// </summary>
    [Serializable]
    public class Orh_Com_Competence : DomainObject<int>
    {
        #region Constructors
        public Orh_Com_Competence()
        {
        }
        /// <summary>
        /// Sets only ID; the other fields keep their defaults: null for strings, nullables and
        /// Area, and '\0' for Status.
        /// </summary>
        public Orh_Com_Competence(int id)
        {
            this.ID = id;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Properties are virtual so NHibernate can substitute proxies. Null is accepted here; a
        /// value longer than 20 characters is logged with its length and content and then
        /// discarded, so _code keeps its prior value. For example, assigning a 25-character code
        /// leaves Code unchanged and logs "MAX LEN(20) Excedida: 25".
        /// </summary>
        public virtual string Code
        {
            get { return _code; }
            set
            {
                if (value != null && value.Length > Constraints.Code_MAXLENGTH)
                {
                    string message = "Orh_Com_Competence.Code MAX LEN(" + Constraints.Code_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(message, Log.ERROR);
                }
                else
                    _code = value;
            }
        }
        public virtual string Name
        {
            get { return _name; }
            set
            {
                // Name is the one checked field that refuses null: a null assignment is logged and
                // ignored, so a new instance's Name stays null until a valid string arrives.
                if (value == null)
                {
                    string message = "Orh_Com_Competence.Name Asignación de NULL a campo no anulable";
                    Log.Write(message, Log.ERROR);
                }
                else if (value.Length > Constraints.Name_MAXLENGTH)
                {
                    string message = "Orh_Com_Competence.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(message, Log.ERROR);
                }
                else
                    _name = value;
            }
        }
        public virtual string Remarks
        {
            get { return _remarks; }
            set
            {
                // Same rule as Code with a 1000-character limit; a too-long value is also written
                // whole into the log message.
                if (value != null && value.Length > Constraints.Remarks_MAXLENGTH)
                {
                    string message = "Orh_Com_Competence.Remarks MAX LEN(" + Constraints.Remarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(message, Log.ERROR);
                }
                else
                    _remarks = value;
            }
        }
        public virtual bool? Language
        {
            get { return _language; }
            set
            {
                _language = value;
            }
        }
        /// <summary>
        /// Status takes any char; nothing here restricts it to STATUS_ACTIVE or STATUS_HISTORIC.
        /// </summary>
        public virtual char Status
        {
            get { return _status; }
            set
            {
                _status = value;
            }
        }
        public virtual string EnglishName
        {
            get { return _englishName; }
            set
            {
                // Limit of 150, the same as Name, but null is allowed here.
                if (value != null && value.Length > Constraints.EnglishName_MAXLENGTH)
                {
                    string message = "Orh_Com_Competence.EnglishName MAX LEN(" + Constraints.EnglishName_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(message, Log.ERROR);
                }
                else
                    _englishName = value;
            }
        }
        public virtual string EnglishRemarks
        {
            get { return _englishRemarks; }
            set
            {
                // The English remarks allow 500 characters, half the Remarks limit, so copying a
                // long Remarks value here can be dropped with only a log entry.
                if (value != null && value.Length > Constraints.EnglishRemarks_MAXLENGTH)
                {
                    string message = "Orh_Com_Competence.EnglishRemarks MAX LEN(" + Constraints.EnglishRemarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(message, Log.ERROR);
                }
                else
                    _englishRemarks = value;
            }
        }
        /// <summary>
        /// Neither development guide setter checks length or null.
        /// </summary>
        public virtual string DevelopmentGuide
		{
			get { return _developmentGuide; }
			set
			{
				_developmentGuide = value;
			}
		}
		public virtual string EnglishDevelopmentGuide
		{
			get { return _englishDevelopmentGuide; }
			set
			{
				_englishDevelopmentGuide = value;
			}
		}
		public virtual bool? IsLateral
		{
			get { return _isLateral; }
			set
			{
				_isLateral = value;
			}
		}
		/// <summary>
		/// The setter does not check the value against the SKILL_TYPE_ constants, and null is
		/// allowed.
		/// </summary>
		public virtual int? SkillType
		{
			get { return _skillType; }
			set
			{
				_skillType = value;
			}
		}
		public virtual int? MaxValidDays
		{
			get { return _maxValidDays; }
			set
			{
				_maxValidDays = value;
			}
		}
        public virtual bool? HiddenInWeb
        {
            get { return _hiddenInWeb; }
            set
            {
                _hiddenInWeb = value;
            }
        }
        public virtual bool? ShowIfInProfile
        {
            get { return _showIfInProfile; }
            set
            {
                _showIfInProfile = value;
            }
        }
        public virtual bool? ShowIfInCollaboratorProfile
        {
            get { return _showIfInCollaboratorProfile; }
            set
            {
                _showIfInCollaboratorProfile = value;
            }
        }
        public virtual Orh_Com_CompetenceArea Area
        {
            get { return _area; }
            set
            {
                _area = value;
            }
        }
        #endregion

        #region Private Members
        private string _code;
        private string _name;
        private string _remarks;
        private Nullable<bool> _language;
        private Char _status;
        private string _englishName;
        private string _englishRemarks;
        private string _developmentGuide;
        private string _englishDevelopmentGuide;
        private bool? _isLateral;
        private int? _skillType;
        private int? _maxValidDays;
        private bool? _hiddenInWeb;
        private bool? _showIfInProfile;
        private bool? _showIfInCollaboratorProfile;
        private Orh_Com_CompetenceArea _area;
        #endregion
        #region Object Members
        /// <summary>
        /// Hashes only ID, so instances with equal IDs land in the same bucket, and changing ID
        /// after an instance is added to a hash set or dictionary leaves the entry under its old
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region Constants
        /// <summary>
        /// Status codes for Status and integer codes named for SkillType values; this class assigns
        /// and checks neither.
        /// </summary>
        public struct Constants
        {
            public const char STATUS_ACTIVE = 'A';
            public const char STATUS_HISTORIC = 'H';
            public const int SKILL_TYPE_RESPONSIBLE = 0;
            public const int SKILL_TYPE_QUALITY = 1;
            public const int SKILL_TYPE_TRAINING = 2;
        }
        #endregion

        #region Constraints
        /// <summary>
        /// Maximum string lengths read by the setters above; changing one changes both what the
        /// setter accepts and what its error message reports.
        /// </summary>
        public struct Constraints
        {
            public const int Code_MAXLENGTH = 20;
            public const int Name_MAXLENGTH = 150;
            public const int Remarks_MAXLENGTH = 1000;
            public const int EnglishName_MAXLENGTH = 150;
            public const int EnglishRemarks_MAXLENGTH = 500;
        }
        #endregion

        #region Properties Name
        /// <summary>
        /// Property names as strings for use in criteria queries, as the salary queries do with
        /// other classes' Properties structs.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            public const string AreaID = "AreaID";
            public const string Code = "Code";
            public const string Name = "Name";
            public const string Remarks = "Remarks";
            public const string Language = "Language";
            public const string Status = "Status";
            public const string EnglishName = "EnglishName";
            public const string EnglishRemarks = "EnglishRemarks";
            public const string DevelopmentGuide = "DevelopmentGuide";
            public const string EnglishDevelopmentGuide = "EnglishDevelopmentGuide";
            public const string IsLateral = "IsLateral";
            public const string SkillType = "SkillType";
            public const string MaxValidDays = "MaxValidDays";
            public const string HiddenInWeb = "HiddenInWeb";
            public const string ShowIfInProfile = "ShowIfInProfile";
            public const string ShowIfInCollaboratorProfile = "ShowIfInCollaboratorProfile";
            public const string Area = "Area";
        }
        #endregion
    }
}
