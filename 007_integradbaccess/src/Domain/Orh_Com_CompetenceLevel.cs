/*
 * Holds one level of a competence as a serializable domain object keyed by an int ID inherited
 * from DomainObject. Most properties just store what they are given. Name is the exception: its
 * setter rejects null or over-long text by logging an error and returning, so the earlier value
 * stays. Several Properties strings differ from the C# member names, e.g. Number is "LevelNumber".
 */
#region

using System;
using integradbaccess.util;

#endregion

namespace integradbaccess.Domain
{
    /// <summary>
    /// Tabla: Orh_Com_CompetenceLevel
    /// </summary>
    [Serializable]
    public class Orh_Com_CompetenceLevel : integradbaccess.Core.DomainObject<int>
    {
        public struct Properties
        {
            public const string Competence = "Competence";
            public const string Number = "LevelNumber";
            public const string Name = "LevelName";
            public const string Description = "LevelDescription";
            public const string IsEnglish = "LevelIsEnglish";
            public const string ID = "LevelID";
        }
        
        public struct Constraints
        {
			/// <summary>
			/// The Name setter checks against a literal 300 rather than this constant, so a new
			/// limit must be changed in both places.
			/// </summary>
			public const int Name_MAXLENGTH = 300;
        }        
        
        #region Private variables
        private int _number;
        private string _name;
        private string _description;
        private Nullable<bool> _isEnglish;

        private Orh_Com_Competence _competence;
        #endregion

        public Orh_Com_CompetenceLevel()
        {
        }

        public Orh_Com_CompetenceLevel(int id)
        {
            ID = id;
        }
        #region Public
        public virtual int Number 
        { 
            get { return _number; }
            set { _number = value; }
        }

		public virtual string Name
        {
            get { return _name;   }
            set 
            { 
            	// An invalid value never throws. A null or too-long string is logged and the
            	// setter returns, so Name keeps what it held before (null on a new object). For
            	// example, a 301-character string logs "MAX LEN(300) Excedida: 301" with the full
            	// text and leaves Name unchanged.
            	if (value == null)
	            {
	                const string message = "Orh_Com_CompetenceLevel.Name" + " " + "Asignación de NULL a campo no anulable";
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	if (value.Length > 300)
	            {
	                string message = "Orh_Com_CompetenceLevel.Name" + " " + "MAX LEN(" + 300 + ") Excedida: " + value.Length + "; Valor: " + value;
	                Log.Write(message, Log.ERROR);
	                return;
	            }
            	_name = value;
            	
            }
        }

        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public virtual Nullable<bool> IsEnglish
        {
            get { return _isEnglish; }
            set { _isEnglish = value; }
        }

        public virtual Orh_Com_Competence Competence
        {
            get { return _competence; }
            set { _competence = value; }
        }

        #endregion
        /// <summary>
        /// The hash comes only from ID, so changing ID while the object sits in a hash-based
        /// collection leaves it under the wrong hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
