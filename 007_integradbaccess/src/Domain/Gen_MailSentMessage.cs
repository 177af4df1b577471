/*
 * Holds a record of one sent mail: sender, recipients in To, CC and BCC, subject, body, date, user
 * and the mail constant it belongs to. Sender, Subject and User are treated as required. Their
 * setters report a null through Log.Write at ERROR level and keep the previous value, and they
 * also report and drop values over their limits. The recipient lists and the body are stored
 * without any check.
 */
using System;
using System.Data.SqlTypes;
using integradbaccess.util;
using integradbaccess.Core;

namespace integradbaccess.Domain
{
	[Serializable]
	public class Gen_MailSentMessage : DomainObject<int>
	{

		/// <summary>
		/// The setters repeat these limits as literals, so changing one does not change the other.
		/// </summary>
		public struct Constraints
		{
		
			public const int Sender_MAXLENGTH = 400;
			public const int Subject_MAXLENGTH = 400;
			public const int User_MAXLENGTH = 70;
		}

		public struct Properties
		
		{
			public const string ID = "ID";
			public const string Sender = "Sender";
			public const string To = "To";
			public const string CC = "CC";
			public const string BCC = "BCC";
			public const string Subject = "Subject";
			public const string Body = "Body";
			public const string Date = "Date";
			public const string User = "User";
			public const string MailConstant = "MailConstant";
		}

        
		public Gen_MailSentMessage()
		{
		}
		
		public Gen_MailSentMessage( int id )
		{
			this.ID = id;
		}
		
		private string _sender;
		public virtual string Sender 
		{
			set
			{
				// Null never reaches the field; because the setter only logs, a new instance keeps
				// Sender null until a valid value is set.
				if (value == null)
				{
					string o = "Gen_MailSentMessage.Sender Asignación de NULL a campo no anulable";
					integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
				}
				else
				{
					// Example: a 401-character sender is logged with its text and ignored.
					if (value.Length > 400)
					{
						string o = "Gen_MailSentMessage.Sender" + " MAX LEN(" + 400 + ") Excedida: " + value.Length + "; Valor: " + value;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_sender = value;
					}
				}
			}
			get
			{
				return _sender;
			}
		}
		
		private string _to;
		/// <summary>
		/// There is no length check here, so To, like CC and BCC, carries no limit in this class.
		/// </summary>
		public virtual string To 
		{
			set
			{
				_to = value;
			}
			get
			{
				return _to;
			}
		}
		
		private string _cC;
		public virtual string CC 
		{
			set
			{
				_cC = value;
			}
			get
			{
				return _cC;
			}
		}
		
		private string _bCC;
		public virtual string BCC 
		{
			set
			{
				_bCC = value;
			}
			get
			{
				return _bCC;
			}
		}
		
		private string _subject;
		public virtual string Subject 
		{
			set
			{
				if (value == null)
				{
					string o = "Gen_MailSentMessage.Subject Asignación de NULL a campo no anulable";
					integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
				}
				else
				{
					if (value.Length > 400)
					{
						string o = "Gen_MailSentMessage.Subject" + " MAX LEN(" + 400 + ") Excedida: " + value.Length + "; Valor: " + value;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_subject = value;
					}
				}
			}
			get
			{
				return _subject;
			}
		}
		
		private string _body;
		public virtual string Body 
		{
			set
			{
				_body = value;
			}
			get
			{
				return _body;
			}
		}
		
		private Nullable<DateTime> _date;
		/// <summary>
		/// Nullable, so a record may have no date.
		/// </summary>
		public virtual Nullable<DateTime> Date 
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
		
		private string _user;
		public virtual string User 
		{
			set
			{
				if (value == null)
				{
					string o = "Gen_MailSentMessage.User Asignación de NULL a campo no anulable";
					integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
				}
				else
				{
					// User allows 70 characters, fewer than Sender and Subject at 400.
					if (value.Length > 70)
					{
						string o = "Gen_MailSentMessage.User" + " MAX LEN(" + 70 + ") Excedida: " + value.Length + "; Valor: " + value;
						integradbaccess.util.Log.Write(o, integradbaccess.util.Log.ERROR );
					}
					else
					{
						_user = value;
					}
				}
			}
			get
			{
				return _user;
			}
		}
		
		private Gen_MailConstant _mailConstant;
		/// <summary>
		/// Reference to the related Gen_MailConstant entity, stored without checks.
		/// </summary>
		public virtual Gen_MailConstant MailConstant 
		{
			set
			{
				_mailConstant = value;
			}
			get
			{
				return _mailConstant;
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
