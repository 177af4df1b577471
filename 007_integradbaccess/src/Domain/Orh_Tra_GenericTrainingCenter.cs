using System;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.Domain
{
    /// <summary>
    /// Training centre entity with an int ID. The string setters check lengths and log violations
    /// instead of throwing.
    /// </summary>
    [Serializable]	
	public class Orh_Tra_GenericTrainingCenter : DomainObject<int>
    {
		#region Properties

		private string _name;
		private string _address;
		private string _city;
		private string _region;
		private string _country;
		private string _zipCode;
		private string _phone;
		private string _fax;
		private string _email;
		private string _contactPerson;
		private string _type;
		private string _notes;
		private Nullable<bool> _isPrivate;
		private Nullable<bool> _isInternal;
		private char _status;
		private Nullable<DateTime> _ruledOutDate;
		private string _cIFCode;
		private string _clause;
		private byte[] _certificateFile;
		private string _certificateFileName;
		private string _phone2;
		private string _contactPersonEmail;

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Name
		/// (Máximo 80 caracteres)
		/// </summary>
		public virtual string Name
		{
			get { return this._name; }
			// Name is the only property that rejects null. Both null and values over 80 characters
			// are logged, and the old value is kept.
			set
			{
				if (value == null)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Name Asignación de NULL a campo no anulable" ;
					Log.Write(error, Log.ERROR);
				}
				else if (value.Length > 80)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Name MAX LEN(" + 80 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._name = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Address
		/// (Máximo 80 caracteres)
		/// </summary>
		public virtual string Address
		{
			get { return this._address; }
			set
			{
				// Values over 80 characters are logged and discarded, while null is stored.
				if (value != null && value.Length > 80)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Address MAX LEN(" + 80 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._address = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad City
		/// (Máximo 60 caracteres)
		/// </summary>
		public virtual string City
		{
			get { return this._city; }
			set
			{
				// Values over 60 characters are logged and discarded, while null is stored.
				if (value != null && value.Length > 60)
				{
					string error = "Orh_Tra_GenericTrainingCenter.City MAX LEN(" + 60 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._city = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Region
		/// (Máximo 30 caracteres)
		/// </summary>
		public virtual string Region
		{
			get { return this._region; }
			set
			{
				// Values over 30 characters are logged and discarded.
				if (value != null && value.Length > 30)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Region MAX LEN(" + 30 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._region = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Country
		/// (Máximo 30 caracteres)
		/// </summary>
		public virtual string Country
		{
			get { return this._country; }
			set
			{
				// Values over 30 characters are logged and discarded.
				if (value != null && value.Length > 30)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Country MAX LEN(" + 30 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._country = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad ZipCode
		/// (Máximo 5 caracteres)
		/// </summary>
		public virtual string ZipCode
		{
			get { return this._zipCode; }
			set
			{
				// Only up to 5 characters are accepted. A 6-character value is logged and the
				// previous value stays.
				if (value != null && value.Length > 5)
				{
					string error = "Orh_Tra_GenericTrainingCenter.ZipCode MAX LEN(" + 5 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._zipCode = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Phone
		/// (Máximo 20 caracteres)
		/// </summary>
		public virtual string Phone
		{
			get { return this._phone; }
			set
			{
				// Values over 20 characters are logged and discarded.
				if (value != null && value.Length > 20)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Phone MAX LEN(" + 20 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._phone = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Fax
		/// (Máximo 20 caracteres)
		/// </summary>
		public virtual string Fax
		{
			get { return this._fax; }
			set
			{
				// Values over 20 characters are logged and discarded.
				if (value != null && value.Length > 20)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Fax MAX LEN(" + 20 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._fax = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Email
		/// (Máximo 80 caracteres)
		/// </summary>
		public virtual string Email
		{
			get { return this._email; }
			set
			{
				// Only the length is checked here, limited to 80 characters, and no format is
				// checked.
				if (value != null && value.Length > 80)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Email MAX LEN(" + 80 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._email = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad ContactPerson
		/// (Máximo 80 caracteres)
		/// </summary>
		public virtual string ContactPerson
		{
			get { return this._contactPerson; }
			set
			{
				// Values over 80 characters are logged and discarded.
				if (value != null && value.Length > 80)
				{
					string error = "Orh_Tra_GenericTrainingCenter.ContactPerson MAX LEN(" + 80 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._contactPerson = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Type
		/// (Máximo 2 caracteres)
		/// </summary>
		public virtual string Type
		{
			get { return this._type; }
			set
			{
				// Accepts at most 2 characters. Longer values are logged and discarded.
				if (value != null && value.Length > 2)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Type MAX LEN(" + 2 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._type = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Notes
		/// (Máximo 500 caracteres)
		/// </summary>
		public virtual string Notes
		{
			get { return this._notes; }
			set
			{
				// Values over 500 characters are logged and discarded.
				if (value != null && value.Length > 500)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Notes MAX LEN(" + 500 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._notes = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad IsPrivate
		/// (Nulable)
		/// </summary>
		public virtual Nullable<bool> IsPrivate
		{
			// Null means the value is not set, distinct from false.
			get { return this._isPrivate; }
			set
			{
				this._isPrivate = value;
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad IsInternal
		/// (Nulable)
		/// </summary>
		public virtual Nullable<bool> IsInternal
		{
			get { return this._isInternal; }
			set
			{
				this._isInternal = value;
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Status
		/// </summary>
		public virtual char Status
		{
			// A plain char, so it defaults to '\0' until assigned, and it cannot be null.
			get { return this._status; }
			set
			{
				this._status = value;
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad RuledOutDate
		/// (Nulable)
		/// </summary>
		public virtual Nullable<DateTime> RuledOutDate
		{
			// Null when no date has been set.
			get { return this._ruledOutDate; }
			set
			{
				this._ruledOutDate = value;
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad CIFCode
		/// (Máximo 15 caracteres)
		/// </summary>
		public virtual string CIFCode
		{
			get { return this._cIFCode; }
			set
			{
				// Values over 15 characters are logged and discarded.
				if (value != null && value.Length > 15)
				{
					string error = "Orh_Tra_GenericTrainingCenter.CIFCode MAX LEN(" + 15 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._cIFCode = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Clause
		/// </summary>
		public virtual string Clause
		{
			// There is no length check here, so any string, including null, is stored.
			get { return this._clause; }
			set
			{
				this._clause = value;
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad CertificateFile
		/// </summary>
		public virtual byte[] CertificateFile
		{
			// The array reference is stored as given, and no size limit is applied.
			get { return this._certificateFile; }
			set
			{
				this._certificateFile = value;
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad CertificateFileName
		/// (Máximo 255 caracteres)
		/// </summary>
		public virtual string CertificateFileName
		{
			get { return this._certificateFileName; }
			set
			{
				// Values over 255 characters are logged and discarded.
				if (value != null && value.Length > 255)
				{
					string error = "Orh_Tra_GenericTrainingCenter.CertificateFileName MAX LEN(" + 255 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._certificateFileName = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad Phone2
		/// (Máximo 20 caracteres)
		/// </summary>
		public virtual string Phone2
		{
			get { return this._phone2; }
			set
			{
				// Same 20-character limit as Phone.
				if (value != null && value.Length > 20)
				{
					string error = "Orh_Tra_GenericTrainingCenter.Phone2 MAX LEN(" + 20 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._phone2 = value;
				}
			}
		}

		/// <summary>
		/// Permite obtener o establecer el valor de la propiedad ContactPersonEmail
		/// (Máximo 255 caracteres)
		/// </summary>
		public virtual string ContactPersonEmail
		{
			get { return this._contactPersonEmail; }
			set
			{
				// Values over 255 characters are logged and discarded.
				if (value != null && value.Length > 255)
				{
					string error = "Orh_Tra_GenericTrainingCenter.ContactPersonEmail MAX LEN(" + 255 + ") Excedida: " + value.Length + "; Valor: " + value;
					Log.Write(error, Log.ERROR);
				}
				else
				{
					this._contactPersonEmail = value;
				}
			}
		}
		

		#endregion

		#region Constructors

		public Orh_Tra_GenericTrainingCenter()
		{ }

		/// <summary>
		/// Sets the ID through the base class. The default constructor leaves it at the base
		/// default.
		/// </summary>
		public Orh_Tra_GenericTrainingCenter(int id)
		{
			base.ID = id;
		}

		#endregion

		/// <summary>
		/// Hashes by ID only, so objects with the same ID share a hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}

		/// <summary>
		/// Restricciones de las propiedades del tipo donde podemos obtener por teclado 
		/// los valores correspondientes.
		/// </summary>
		public struct Constraints
		{
			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.Name MAX LEN
			/// </summary>
			public const int Name_MAXLENGTH = 80;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.Address MAX LEN
			/// </summary>
			public const int Address_MAXLENGTH = 80;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.City MAX LEN
			/// </summary>
			public const int City_MAXLENGTH = 60;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.Region MAX LEN
			/// </summary>
			public const int Region_MAXLENGTH = 30;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.Country MAX LEN
			/// </summary>
			public const int Country_MAXLENGTH = 30;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.ZipCode MAX LEN
			/// </summary>
			public const int ZipCode_MAXLENGTH = 5;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.Phone MAX LEN
			/// </summary>
			public const int Phone_MAXLENGTH = 20;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.Fax MAX LEN
			/// </summary>
			public const int Fax_MAXLENGTH = 20;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.Email MAX LEN
			/// </summary>
			public const int Email_MAXLENGTH = 80;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.ContactPerson MAX LEN
			/// </summary>
			public const int ContactPerson_MAXLENGTH = 80;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.Type MAX LEN
			/// </summary>
			public const int Type_MAXLENGTH = 2;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.Notes MAX LEN
			/// </summary>
			public const int Notes_MAXLENGTH = 500;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.CIFCode MAX LEN
			/// </summary>
			public const int CIFCode_MAXLENGTH = 15;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.CertificateFileName MAX LEN
			/// </summary>
			public const int CertificateFileName_MAXLENGTH = 255;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.Phone2 MAX LEN
			/// </summary>
			public const int Phone2_MAXLENGTH = 20;

			/// <summary>
			/// Orh_Tra_GenericTrainingCenter.ContactPersonEmail MAX LEN
			/// </summary>
			public const int ContactPersonEmail_MAXLENGTH = 255;

		}


		/// <summary>
		/// Tipos de las propiedades
		/// </summary>
		public struct Properties
		{
			/// <summary>
			/// Describe la propiedad Id de esta clase
			/// </summary>
			public const string Id = "Id";

			/// <summary>
			/// Describe la propiedad Name de esta clase
			/// </summary>
			public const string Name = "Name";

			/// <summary>
			/// Describe la propiedad Address de esta clase
			/// </summary>
			public const string Address = "Address";

			/// <summary>
			/// Describe la propiedad City de esta clase
			/// </summary>
			public const string City = "City";

			/// <summary>
			/// Describe la propiedad Region de esta clase
			/// </summary>
			public const string Region = "Region";

			/// <summary>
			/// Describe la propiedad Country de esta clase
			/// </summary>
			public const string Country = "Country";

			/// <summary>
			/// Describe la propiedad ZipCode de esta clase
			/// </summary>
			public const string ZipCode = "ZipCode";

			/// <summary>
			/// Describe la propiedad Phone de esta clase
			/// </summary>
			public const string Phone = "Phone";

			/// <summary>
			/// Describe la propiedad Fax de esta clase
			/// </summary>
			public const string Fax = "Fax";

			/// <summary>
			/// Describe la propiedad Email de esta clase
			/// </summary>
			public const string Email = "Email";

			/// <summary>
			/// Describe la propiedad ContactPerson de esta clase
			/// </summary>
			public const string ContactPerson = "ContactPerson";

			/// <summary>
			/// Describe la propiedad Type de esta clase
			/// </summary>
			public const string Type = "Type";

			/// <summary>
			/// Describe la propiedad Notes de esta clase
			/// </summary>
			public const string Notes = "Notes";

			/// <summary>
			/// Describe la propiedad IsPrivate de esta clase
			/// </summary>
			public const string IsPrivate = "IsPrivate";

			/// <summary>
			/// Describe la propiedad IsInternal de esta clase
			/// </summary>
			public const string IsInternal = "IsInternal";

			/// <summary>
			/// Describe la propiedad Status de esta clase
			/// </summary>
			public const string Status = "Status";

			/// <summary>
			/// Describe la propiedad RuledOutDate de esta clase
			/// </summary>
			public const string RuledOutDate = "RuledOutDate";

			/// <summary>
			/// Describe la propiedad CIFCode de esta clase
			/// </summary>
			public const string CIFCode = "CIFCode";

			/// <summary>
			/// Describe la propiedad Clause de esta clase
			/// </summary>
			public const string Clause = "Clause";

			/// <summary>
			/// Describe la propiedad CertificateFile de esta clase
			/// </summary>
			public const string CertificateFile = "CertificateFile";

			/// <summary>
			/// Describe la propiedad CertificateFileName de esta clase
			/// </summary>
			public const string CertificateFileName = "CertificateFileName";

			/// <summary>
			/// Describe la propiedad Phone2 de esta clase
			/// </summary>
			public const string Phone2 = "Phone2";

			/// <summary>
			/// Describe la propiedad ContactPersonEmail de esta clase
			/// </summary>
			public const string ContactPersonEmail = "ContactPersonEmail";
		}
    }
}
