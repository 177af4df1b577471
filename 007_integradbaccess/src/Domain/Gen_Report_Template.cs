/*
 * Defines a persisted report template with a name and a template body. It also holds nested
 * constant sets: a template code, zero-based column positions for a fourteen-column table, a
 * length limit and property-name strings. Name is guarded in its setter, while Template accepts
 * any value.
 */
using System;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Gen_Report_Template : DomainObject<int>
    {
        #region Fields
        private string _name;
        private string _template;

        #endregion Fields

        #region Constructors
        public Gen_Report_Template()
        {
        }

        public Gen_Report_Template(int id)
        {
            ID = id;
        }	
        #endregion Constructors

        #region Properties

        public virtual string Name
        {
            get { return _name; }
            // Invalid values are not reported to the caller. The setter logs the problem and
            // returns, so the field keeps what it held before, which is null on a new object.
            set 
            {
                if (value == null)
                {
                    string errMsg = "Gen_Report_Template.Name Asignación de NULL a campo no anulable";
                    Log.Write(errMsg, Log.ERROR);
                    return;
                }
                // The limit is 50 characters: a 50-character name is stored, while a 51-character
                // one is logged with its length and value and then discarded.
                if (value.Length > Constraints.Name_MAXLENGTH) 
                { 
                    string errMsg = "Gen_Report_Template.Name " + 
                        "MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(errMsg, Log.ERROR);	     	    
                    return; 
                }
                
                _name = value;
            }
        }
	
        public virtual string Template
        {
            get { return _template; }
            set { _template = value; }
        }

        #endregion Properties

        /// <summary>
        /// The hash depends only on ID, so two instances with the same ID hash alike whatever their
        /// Name or Template.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public struct Constants
        {
            public struct TemplateCodes
            {                
                public const string ESADERTFREPORT = "SyrerenRTFReport";
            }
            public struct TableConstants
            {
                /// <summary>
                /// Each value is a zero-based column position, running from COL_ID at 0 to
                /// COL_STATUS at 13.
                /// </summary>
                public struct SyrerenTableConstants 
                {
                    public const int COL_ID = 0;
                    public const int COL_PARENTID = 1;
                    public const int COL_DEEP = 2;
                    public const int COL_CODE = 3;
                    public const int COL_NAME = 4;
                    public const int COL_RESPONSIBLEID = 5;
                    public const int COL_RESPONSIBLE = 6;
                    public const int COL_PLANNEDINIT = 7;
                    public const int COL_PLANNEDEND = 8;
                    public const int COL_DEADLINE = 9;
                    public const int COL_ACTUALINIT = 10;
                    public const int COL_ACTUALEND = 11;
                    public const int COL_PROGRESS = 12;
                    public const int COL_STATUS = 13;
                }                
            }
        }

        public struct Constraints
        {
            public const int Name_MAXLENGTH = 50;
        }

        /// <summary>
        /// These are string names of the mapped properties, usable in criteria instead of literal
        /// text.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            public const string Name = "Name";
            public const string Template = "Template";
        }
    } 
}
