using System;
using System.Collections.Generic;


using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Abstract Idioma
    /// </summary>    
    [Serializable]
    public class Gen_UserLanguage : DomainObject<string>
    {
        private string _description;
        /// <summary>
        /// Created non-null, and the getter re-creates it if a null was assigned, so callers can
        /// always add to Users.
        /// </summary>
        private IList<Gen_User> _users = new List<Gen_User>();
        private Nullable<bool> _isDefault;


	public Gen_UserLanguage()
	{
	}

	public Gen_UserLanguage(string id)
	{
		this.ID=id; 
	}

	/// <summary>
        /// Descripción.
        /// Descripción del idioma.
        /// </summary>
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

	    /// <summary>
	    /// Las propiedades de la colección son accesibles a través 
	    /// de <see cref="Gen_User"/>.
	    /// </summary>
	    /// <value></value>
        public virtual IList<Gen_User> Users
        {
            get
            {
                if (_users == null)
                    _users = new List<Gen_User>();

                return _users;
            }
            set { _users = value; }
        }

        public virtual Nullable<bool> IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }


	#region Object Members

	/// <summary>
	/// The hash uses only ID, so the ID must not change while the object sits in a hashed
	/// collection.
	/// </summary>
	public override int GetHashCode()
	{
		return ID.GetHashCode();
	}
		
	#endregion


        #region Constraints

        public struct Constraints
            {
                public const int ID_MAXLENGTH = 20;

            } 

        #endregion


        #region Poperties names
        /// <summary>
        /// public struct Properties, dictionary of string. Define
        /// a name for the Domain Object attribute.
        /// P.e: Gen_Employee.Properties.FirstName="FirstName"
        /// </summary>        
        public struct Properties
        {
            /// <summary>
            /// These names must match the property names exactly, because they are used as strings
            /// when building queries.
            /// </summary>
            public const string ID = "ID";
            public const string Description = "Description";
            public const string Users = "Users";
            public const string IsDefault = "IsDefault";

        } 
        #endregion
    }
}
