/*
 * Defines a career-development stage as a mapped entity with a name, a description and a short
 * type code. Each string setter enforces a maximum length by logging and discarding any value that
 * is too long. Null is accepted and stored.
 */
using System;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    [Serializable]
    public class Orh_Emp_EmployeeCareerDevelopmentMasterStage : DomainObject<int>
    {
        #region Fields
        private string _name;
        private string _description;
        private string _type;

        #endregion Fields

        #region Constructors
        public Orh_Emp_EmployeeCareerDevelopmentMasterStage()
        {
        }

        public Orh_Emp_EmployeeCareerDevelopmentMasterStage(int id)
        {
            ID = id;
        }	
        #endregion Constructors

        #region Properties

        public virtual string Name
        {
            get { return _name; }
            set 
            {
                // Null passes this check and clears the name. Only a value longer than 100
                // characters is rejected, which leaves the previous name in place.
                if (value != null && value.Length > Constraints.Name_MAXLENGTH) 
                { 
                    string errMsg = "Orh_Emp_EmployeeCareerDevelopmentMasterStage.Name " + 
                        "MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(errMsg, Log.ERROR);	     	    
                    return; 
                }
                
                _name = value;
            }
        }
	
        public virtual string Description
        {
            get { return _description; }
            set 
            {
                // The same rule applies with a 2000-character limit: a 2001-character description
                // is logged in full, value included, and ignored.
                if (value != null && value.Length > Constraints.Description_MAXLENGTH) 
                { 
                    string errMsg = "Orh_Emp_EmployeeCareerDevelopmentMasterStage.Description " + 
                        "MAX LEN(" + Constraints.Description_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(errMsg, Log.ERROR);	     	    
                    return; 
                }
                
                _description = value;
            }
        }
	
        public virtual string Type
        {
            get { return _type; }
            set 
            {
                // The limit is 5 characters. TYPE_FILLCURRICULUMDATA ("FILLC", length 5) is stored
                // because 5 is not greater than 5, whereas a six-character code would be logged
                // and dropped.
                if (value != null && value.Length > Constraints.Type_MAXLENGTH) 
                { 
                    string errMsg = "Orh_Emp_EmployeeCareerDevelopmentMasterStage.Type " + 
                        "MAX LEN(" + Constraints.Type_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
                    Log.Write(errMsg, Log.ERROR);	     	    
                    return; 
                }
                
                _type = value;
            }
        }

        #endregion Properties

        /// <summary>
        /// The hash comes from ID only, so it ignores Name, Description and Type.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// These are the known stage type codes; each is at most five characters, so each fits
        /// Type_MAXLENGTH.
        /// </summary>
        public struct Constants {
            public struct Type
            {                
                public const string TYPE_INTERVIEWPERSONAL = "PI";
                public const string TYPE_FILLCURRICULUMDATA = "FILLC";
                public const string TYPE_ASSESMENT = "ACPL";
                public const string TYPE_INTERNALMOBILITY = "INTMO";
            }
        }

        /// <summary>
        /// The setters above check these limits, so changing one changes which values those setters
        /// accept.
        /// </summary>
        public struct Constraints
        {
            public const int Name_MAXLENGTH = 100;
            public const int Description_MAXLENGTH = 2000;
            public const int Type_MAXLENGTH = 5;
        }

        /// <summary>
        /// These are property-name strings for criteria queries.
        /// </summary>
        public struct Properties
        {
            public const string ID = "ID";
            public const string Name = "Name";
            public const string Description = "Description";
            public const string Type = "Type";
        }
    } 
}
