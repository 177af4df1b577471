/*
 * Holds one mail account record keyed by a string ID: address, SMTP server, user name, password
 * and an authentication flag. It also has constant groups for category codes, length limits and
 * property names. The four string setters guard length the same way. Null is stored as is, while a
 * value longer than the limit is reported through Log.Write at ERROR level and dropped. The field
 * then keeps its previous value, and no exception reaches the caller.
 */
using System;
using System.Data.SqlTypes;
using integradbaccess.util;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
	[Serializable]
	public class Gen_MailAddress : DomainObject<string>
	{

		/// <summary>
		/// These are category codes; unlike the others, the last value repeats the MAIL_ prefix of
		/// its constant name.
		/// </summary>
		public struct Constants
		{
			public const string MAIL_PERSONAL = "PERSONAL";
			public const string MAIL_TRAINING = "TRAINING";
			public const string MAIL_COMPETENCES = "COMPETENCES";
			public const string MAIL_DEVELOPMENT = "DEVELOPMENT";
			public const string MAIL_SKILLS = "SKILLS";
			public const string MAIL_PROCESS = "PROCESS";
			public const string MAIL_JOBS = "JOBS";
			public const string MAIL_HOLIDAYS = "HOLIDAYS";
			public const string MAIL_SELECTION = "SELECTION";
			public const string MAIL_ADMINISTRATOR = "ADMINISTRATOR";
			public const string MAIL_GARNEREXMANAGEMENT = "GARNEREXMANAGEMENT";
			public const string MAIL_PROJECTS = "PROJECTS";
			public const string MAIL_CAREERDEVELOPMENT = "CAREERDEVELOPMENT";
			public const string MAIL_SCHEDULE = "SCHEDULE";
			public const string MAIL_DALBETRO_DEVELOPMENTPLAN = "MAIL_DALBETRO_DEVELOPMENTPLAN";
		}
		/// <summary>
		/// The setters check these limits with their own literals, so editing a number here leaves
		/// the setters unchanged.
		/// </summary>
		public struct Constraints
		{
		
			public const int Name_MAXLENGTH = 50;
			public const int Mail_MAXLENGTH = 100;
			public const int Smtp_MAXLENGTH = 100;
			public const int User_MAXLENGTH = 50;
			public const int Pwd_MAXLENGTH = 50;
		}

		/// <summary>
		/// Property names as text, for code that names a property by string, as the criteria
		/// queries in the data access layer do.
		/// </summary>
		public struct Properties
		
		{
			public const string Name = "Name";
			public const string Mail = "Mail";
			public const string Smtp = "Smtp";
			public const string User = "User";
			public const string Pwd = "Pwd";
			public const string IsAuth = "IsAuth";
		}

        
		public Gen_MailAddress()
		{
		}
		
		public Gen_MailAddress( string id )
		{
			this.ID = id;
		}
		
		private string _mail;
		public virtual string Mail 
		{
			set
			{
				if (value != null)
				{
					// Example: a 101-character address logs its length and full text, and Mail
					// keeps whatever it held before.
					if (value.Length > 100)
					{
						string o = "Gen_MailAddress.Mail" + " MAX LEN(" + 100 + ") Excedida: " + value.Length + "; Valor: " + value;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_mail = value;
					}
				}
				else
				{
					_mail = value;
				}
			}
			get
			{
				return _mail;
			}
		}
		
		private string _smtp;
		public virtual string Smtp 
		{
			set
			{
				if (value != null)
				{
					if (value.Length > 100)
					{
						string o = "Gen_MailAddress.Smtp" + " MAX LEN(" + 100 + ") Excedida: " + value.Length + "; Valor: " + value;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_smtp = value;
					}
				}
				else
				{
					_smtp = value;
				}
			}
			get
			{
				return _smtp;
			}
		}
		
		private string _user;
		public virtual string User 
		{
			set
			{
				if (value != null)
				{
					if (value.Length > 50)
					{
						string o = "Gen_MailAddress.User" + " MAX LEN(" + 50 + ") Excedida: " + value.Length + "; Valor: " + value;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_user = value;
					}
				}
				else
				{
					_user = value;
				}
			}
			get
			{
				return _user;
			}
		}
		
		private string _pwd;
		public virtual string Pwd 
		{
			set
			{
				if (value != null)
				{
					// Same rule with a limit of 50, but the log message leaves out the rejected
					// password itself.
					if (value.Length > 50)
					{
						string o = "Gen_MailAddress.Pwd" + " MAX LEN(" + 50 + ") Excedida: " + value.Length;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_pwd = value;
					}
				}
				else
				{
					_pwd = value;
				}
			}
			get
			{
				return _pwd;
			}
		}
		
		private Nullable<bool> _isAuth;
		public virtual Nullable<bool> IsAuth 
		{
			set
			{
				
				_isAuth = value;
				
			}
			get
			{
				return _isAuth;
			}
		}
		

		/// <summary>
		/// The hash follows the string ID, so two instances with equal IDs hash alike.
		/// </summary>
		public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
	}
}
