/*
 * Holds one user account with these fields: login and password; admin and visibility flags; login
 * and audit timestamps; inactivity and impersonation flags; a count of failed logins; and links to
 * an employee and a language. Only Login and Password have guarded setters. They report a null or
 * an over-length value through Log.Write at ERROR level and keep the previous value instead of
 * throwing. All other members are plain pass-through properties, and most are nullable, so null
 * stands for no value.
 */
using System;
using System.Data.SqlTypes;
using integradbaccess.util;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
	[Serializable]
	public class Gen_User : DomainObject<int>
	{

		/// <summary>
		/// The Login and Password limits match the literals 70 and 50 in their setters, which do
		/// not read these constants.
		/// </summary>
		public struct Constraints
		{
		
			public const int Language_MAXLENGTH = 20;
			public const int Login_MAXLENGTH = 70;
			public const int Password_MAXLENGTH = 50;
		}

		public struct Properties
		
		{
			public const string ID = "ID";
			public const string MainJobID = "MainJobID";

			public const string Language = "Language";
			public const string Login = "Login";
			public const string Password = "Password";
			public const string IsAdmin = "IsAdmin";
			public const string CanViewAllStructure = "CanViewAllStructure";
			public const string JobID = "JobID";
			public const string EmpID = "EmpID";
			public const string LastLogin = "LastLogin";
			public const string LastUpdate = "LastUpdate";
			public const string Inactive = "Inactive";
			public const string CanBeImpersonated = "CanBeImpersonated";
			public const string FailedLoginAttempts = "FailedLoginAttempts";
			public const string DateCreated = "DateCreated";
			public const string DateNotified = "DateNotified";
			public const string InactiveDateStart = "InactiveDateStart";
			public const string IsExternalUser = "IsExternalUser";
			public const string Employee = "Employee";
			public const string UserLanguage = "UserLanguage";
			public const string HRManagerInsensitive = "HRManagerInsensitive";
		}

        
		public Gen_User()
		{
		}
		
		public Gen_User( int id )
		{
			this.ID = id;
		}
		
		private string _login;
		public virtual string Login 
		{
			set
			{
				// A null login is logged and discarded, so a fresh instance keeps Login null until
				// a valid string arrives.
				if (value == null)
				{
					string o = "Gen_User.Login Asignación de NULL a campo no anulable";
					integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
				}
				else
				{
					// Example: a 71-character login is logged with its full text and not stored.
					if (value.Length > 70)
					{
						string o = "Gen_User.Login" + " MAX LEN(" + 70 + ") Excedida: " + value.Length + "; Valor: " + value;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_login = value;
					}
				}
			}
			get
			{
				return _login;
			}
		}
		
		private string _password;
		public virtual string Password 
		{
			set
			{
				if (value == null)
				{
					string o = "Gen_User.Password Asignación de NULL a campo no anulable";
					integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
				}
				else
				{
					// Over-length passwords are logged by length only, which keeps the rejected
					// text out of the log.
					if (value.Length > 50)
					{
						string o = "Gen_User.Password" + " MAX LEN(" + 50 + ") Excedida: " + value.Length;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_password = value;
					}
				}
			}
			get
			{
				return _password;
			}
		}
		
		/// <summary>
		/// Plain bool, unlike the other flags: it defaults to false and cannot hold null.
		/// </summary>
		private bool _isAdmin;
		public virtual bool IsAdmin 
		{
			set
			{
				
				_isAdmin = value;
				
			}
			get
			{
				return _isAdmin;
			}
		}
		
		/// <summary>
		/// Nullable flag with three states, true, false and null; the class sets no default.
		/// </summary>
		private Nullable<bool> _canViewAllStructure;
		public virtual Nullable<bool> CanViewAllStructure 
		{
			set
			{
				
				_canViewAllStructure = value;
				
			}
			get
			{
				return _canViewAllStructure;
			}
		}
		
		/// <summary>
		/// Callers set the login and update timestamps; nothing in this class updates them.
		/// </summary>
		private Nullable<DateTime> _lastLogin;
		public virtual Nullable<DateTime> LastLogin 
		{
			set
			{
				
				_lastLogin = value;
				
			}
			get
			{
				return _lastLogin;
			}
		}
		
		private Nullable<DateTime> _lastUpdate;
		public virtual Nullable<DateTime> LastUpdate 
		{
			set
			{
				
				_lastUpdate = value;
				
			}
			get
			{
				return _lastUpdate;
			}
		}
		
		private Nullable<bool> _inactive;
		public virtual Nullable<bool> Inactive 
		{
			set
			{
				
				_inactive = value;
				
			}
			get
			{
				return _inactive;
			}
		}
		
		private Nullable<bool> _canBeImpersonated;
		public virtual Nullable<bool> CanBeImpersonated 
		{
			set
			{
				
				_canBeImpersonated = value;
				
			}
			get
			{
				return _canBeImpersonated;
			}
		}
		
		/// <summary>
		/// Nullable counter with no range check; any int, negative ones included, is stored.
		/// </summary>
		private Nullable<int> _failedLoginAttempts;
		public virtual Nullable<int> FailedLoginAttempts 
		{
			set
			{
				
				_failedLoginAttempts = value;
				
			}
			get
			{
				return _failedLoginAttempts;
			}
		}
		
		private Nullable<DateTime> _dateCreated;
		public virtual Nullable<DateTime> DateCreated 
		{
			set
			{
				
				_dateCreated = value;
				
			}
			get
			{
				return _dateCreated;
			}
		}
		
		private Nullable<DateTime> _dateNotified;
		public virtual Nullable<DateTime> DateNotified 
		{
			set
			{
				
				_dateNotified = value;
				
			}
			get
			{
				return _dateNotified;
			}
		}
		
		/// <summary>
		/// Stored independently of Inactive; the class does not keep the two consistent.
		/// </summary>
		private Nullable<DateTime> _inactiveDateStart;
		public virtual Nullable<DateTime> InactiveDateStart 
		{
			set
			{
				
				_inactiveDateStart = value;
				
			}
			get
			{
				return _inactiveDateStart;
			}
		}
		
		private Nullable<bool> _isExternalUser;
		public virtual Nullable<bool> IsExternalUser 
		{
			set
			{
				
				_isExternalUser = value;
				
			}
			get
			{
				return _isExternalUser;
			}
		}
		
		/// <summary>
		/// Linked employee entity, assigned without checks and possibly null.
		/// </summary>
		private Orh_Emp_Employee _employee;
		public virtual Orh_Emp_Employee Employee 
		{
			set
			{
				_employee = value;
			}
			get
			{
				return _employee;
			}
		}
		
		/// <summary>
		/// Language entity reference, assigned without checks.
		/// </summary>
		private Gen_UserLanguage _userLanguage;
		public virtual Gen_UserLanguage UserLanguage 
		{
			set
			{
				_userLanguage = value;
			}
			get
			{
				return _userLanguage;
			}
		}
		
		private Nullable<bool> _hRManagerInsensitive;
		public virtual Nullable<bool> HRManagerInsensitive 
		{
			set
			{
				
				_hRManagerInsensitive = value;
				
			}
			get
			{
				return _hRManagerInsensitive;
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
