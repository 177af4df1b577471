using System;
using System.IO;
using System.Web;
using System.Text;
using System.DirectoryServices;
using System.Configuration;

namespace integradbaccess.util
{
    /// <summary>
    /// Directory helper. IsAuthenticated and ChangePwd take explicit paths. GetGroups relies on
    /// Path and FilterAttribute being set first.
    /// </summary>
    public class LdapAuthentication
    {
        private string _path;
        private string _filterAttribute;

        public LdapAuthentication()
        {
        }

        public LdapAuthentication(string path)
        {
            _path = path;
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public string FilterAttribute
        {
            get { return _filterAttribute; }
            set { _filterAttribute = value; }
        }

        /// <summary>
        /// IsAuthenticated.
        /// Devuelve false en lugar de botar la excepcion cuando no logra conectarse 
        /// con el servidor LDAP.
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="username">Eg. domain\user</param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public bool IsAuthenticated(string domain, string username, string pwd)
        {

            // Secure makes the bind use Windows authentication with the given user and password.
            DirectoryEntry _ldapEntry = new DirectoryEntry(domain, username, pwd, AuthenticationTypes.Secure);
            try
            {
                // DirectoryEntry binds lazily, so reading Name is what sends the credentials; a
                // failed bind throws and lands in the catch.
                if (_ldapEntry.Name != null)
                {
                    Log.Write("LdapAuthentication.IsAuthenticated=true" + domain + " " + username
                        , Log.DEBUG);
                    return true;
                }
            }
            catch (Exception e)
            {
                Log.Write("LdapAuthentication.IsAuthenticated=false" + domain + " " + username
                    + " " + e.Message, Log.DEBUG);
                // En caso que no se pueda lograr la conexion con el ldap retornamos 
                // false en lugar de botar la excepcion.
                return false;
            }

            Log.Write("LdapAuthentication.IsAuthenticated=true" + domain + " " + username
                , Log.DEBUG);
            return true;
        }

        /// <summary>
        /// Returns each group's first RDN value followed by "|". For example,
        /// "CN=Sales,OU=Groups,DC=x" adds "Sales|". It returns null if a memberOf value has no '='
        /// after its first character. Any exception, including no match for the cn filter, is
        /// logged and mailed, and "" is returned.
        /// </summary>
        public string GetGroups()
        {
            DirectorySearcher search = new DirectorySearcher(new DirectoryEntry(_path));
            search.Filter = "(cn=" + EscapeLdapFilterValue(_filterAttribute) + ")";
            search.PropertiesToLoad.Add("memberOf");
            System.Text.StringBuilder groupNames = new System.Text.StringBuilder();

            try
            {
                SearchResult result = search.FindOne();
                int propertyCount = result.Properties["memberOf"].Count;

                string dn;
                int equalsIndex, commaIndex;

                for (int propertyCounter = 0; propertyCounter < propertyCount; propertyCounter++)
                {
                    dn = (string)result.Properties["memberOf"][propertyCounter];

                    // The searches start at index 1, so the text taken lies between the first '='
                    // and the first ',' after the opening character.
                    equalsIndex = dn.IndexOf("=", 1);
                    commaIndex = dn.IndexOf(",", 1);
                    if (-1 == equalsIndex)
                    {
                        return null;
                    }


                    groupNames.Append(dn.Substring((equalsIndex + 1),
                                                (commaIndex - equalsIndex) - 1));
                    groupNames.Append("|");

                }
            }
            catch (Exception ex)
            {
                string message = "LdapAuthentication.GetGroups " + ex.ToString();
                Log.Write(message, Log.ERROR);
                using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
                {
                    MailSend.SendMailErrorOnCatchOnDataAccess(message);
                }
                return "";
            }
            return groupNames.ToString();
        }



        /// <summary>
        /// Cambiar el password de un usuario LDAP
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="username"></param>
        /// <param name="pwd"></param>
        /// <param name="newPwd"></param>
        /// <returns></returns>
        public bool ChangePwd(string domain, string username, string pwd, string newPwd)
        {
            Log.Write("LdapAuthentication.ChangePwd", Log.DEBUG);
            // user de AD con privilegios suficientes en su grupo de operadores a ser usado para 
            // impersonar cuando hay que realizar operaciones en el AD.
            string adoperatorUser = 
                    System.Configuration.ConfigurationManager.AppSettings["adoperatoruser"];;
            string adoperatorDomain = 
                System.Configuration.ConfigurationManager.AppSettings["adoperatordomain"]; 
            string adoperatorPwd = 
                System.Configuration.ConfigurationManager.AppSettings["adoperatorpwd"];
	    string errorDetected = "";

            bool isChanged = false;
            // Only these three exception types are turned into a false result. Any other exception
            // propagates to the caller.
            try{
                // The lookup, the check of the old password and the reset all run under the
                // operator account from app settings. That identity ends when the using block is
                // left.
                using ( Impersonator imp = new Impersonator(adoperatorUser,adoperatorDomain,adoperatorPwd)){
                    string objectDistinguishedName = GetObjectDistinguishedName(username, domain);

                    // The old password is checked against the user's own entry before anything
                    // changes. A wrong old password returns false without logging or mailing.
                    if (IsAuthenticated(objectDistinguishedName, username, pwd))
                    {
                        DirectoryEntry usrRoot = new DirectoryEntry(objectDistinguishedName);
                        usrRoot.Invoke("SetPassword", new object[] { newPwd });
                        usrRoot.Properties["LockOutTime"].Value = 0; //desbloquear y resetear el contador de intentos fallidos
                        usrRoot.CommitChanges();
                        usrRoot.Close();
                        isChanged = true;
                    }
                    else
                    {
                        isChanged = false; // el nip anterior dado no esta correcto
                    }
                }
            } catch (System.ComponentModel.Win32Exception e)
            {
	            errorDetected = 
                    "LdapAuthentication.ChangePwd.Win32Exception: No se ha podido iniciar el Impersonator" +
                    " con el usuario de la maquina dado. error: " + e.Message;
                		
            } catch (System.DirectoryServices.DirectoryServicesCOMException e)
            {
	            errorDetected = 
                    "LdapAuthentication.ChangePwd.DirectoryServicesCOMException: No se ha podido cambiar " + 
                    "el pwd. Error: " + e.Message;
                		
            } catch (System.Reflection.TargetInvocationException e)
            {
	            errorDetected = 
                    "LdapAuthentication.ChangePwd.TargetInvocationException: No se ha podido cambiar el pwd. Error: " + e.Message;
                		
            }
	
            // A caught error always forces false, and the message is both logged and mailed.
            if (errorDetected.Length > 0){
                isChanged = false;
                Log.Write(errorDetected, Log.ERROR);
                using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
                {
                    MailSend.SendMailErrorOnCatchOnDataAccess(errorDetected);
                }
            }


            return isChanged;
        }


        #region Métodos de búsqueda en el catálogo activo (LDAP).

	/// <summary>
	/// Busca un objeto en el catálogo activo a partir del login y devuelve el cadena con l
	/// </summary>
	/// <param name="objectName">login del empleado.</param>
	/// <param name="LdapDomain">El string que representa al dominio a buscar.</param>
	/// <returns>Devuelve el string distinguishedName.</returns>
	public static string GetObjectDistinguishedName( string objectName, string LdapDomain )
	{
		string objectDistinguishedName = "";
		objectDistinguishedName = GetObjectDistinguishedByLogin( objectName, LdapDomain );
		if(objectDistinguishedName=="")
		{   
			objectDistinguishedName = GetObjectDistinguishedBySAPID( objectName, LdapDomain );			
		}
		return objectDistinguishedName;
	}
	/// <summary>
	/// Busca un objeto en el catálogo activo a partir del login y devuelve el cadena con l
	/// </summary>
	/// <param name="objectName">login del empleado.</param>
	/// <param name="LdapDomain">El string que representa al dominio a buscar.</param>
	/// <returns>Devuelve el string distinguishedName.</returns>
	public static string GetObjectDistinguishedByLogin( string objectName, string LdapDomain )
	{
		string lDAPpath = string.Empty;
		DirectoryEntry entry;

		entry = new DirectoryEntry( LdapDomain );

		//Create a DirectorySearcher object
		DirectorySearcher mySearcher = new DirectorySearcher( entry );

		//Create search filter
		mySearcher.Filter = "(&(objectClass=user)(|(sAMAccountName=" + EscapeLdapFilterValue(objectName) + ")))";

		SearchResult searchResult;
		searchResult = mySearcher.FindOne();			

		if (searchResult != null) //encontro el empleado
		{
			DirectoryEntry dirEntry = searchResult.GetDirectoryEntry();
				
			// Prefixed so the result can be passed straight to DirectoryEntry as a path.
			lDAPpath = "LDAP://"+dirEntry.Properties["distinguishedName"].Value;
		}
		else
		{
			lDAPpath = "";
		}

		// closing resources
		entry.Close();
		entry.Dispose();
		mySearcher.Dispose();

		return lDAPpath;
	}

	/// <summary>
	/// Busca un objeto en el catálogo activo y devuelve el cadena con l
	/// </summary>
	/// <param name="objectName">SAPID del empleado.</param>
	/// <param name="LdapDomain">El string que representa al dominio a buscar.</param>
	/// <returns>Devuelve el string distinguishedName.</returns>
	public static string GetObjectDistinguishedBySAPID( string objectName, string LdapDomain )
	{
		string lDAPpath = string.Empty;
		DirectoryEntry entry;

		entry = new DirectoryEntry( LdapDomain );

		//Create a DirectorySearcher object
		DirectorySearcher mySearcher = new DirectorySearcher( entry );

		//Create search filter
		mySearcher.Filter = "(&(objectClass=user)(|(employeeNumber=" + EscapeLdapFilterValue(objectName) + ")))";

		SearchResult searchResult;
		searchResult = mySearcher.FindOne();			

		if (searchResult != null) //encontro el empleado
		{
			DirectoryEntry dirEntry = searchResult.GetDirectoryEntry();
				
			lDAPpath = "LDAP://"+dirEntry.Properties["distinguishedName"].Value;
		}
		else
		{
			lDAPpath = "";
		}

		// closing resources
		entry.Close();
		entry.Dispose();
		mySearcher.Dispose();

		return lDAPpath;
	}

	/// <summary>
	/// Replaces each filter-special character with a backslash and two hex digits, e.g. "a*b"
	/// becomes "a\2ab". Null is returned unchanged.
	/// </summary>
	private static string EscapeLdapFilterValue( string value )
	{
		if (value == null)
			return value;

		StringBuilder escaped = new StringBuilder();
		foreach (char c in value)
		{
			switch (c)
			{
				case '\\': escaped.Append("\\5c"); break;
				case '*': escaped.Append("\\2a"); break;
				case '(': escaped.Append("\\28"); break;
				case ')': escaped.Append("\\29"); break;
				case '\0': escaped.Append("\\00"); break;
				default: escaped.Append(c); break;
			}
		}
		return escaped.ToString();
	}

        #endregion Métodos de búsqueda en el catálogo activo (LDAP).
    }
}
