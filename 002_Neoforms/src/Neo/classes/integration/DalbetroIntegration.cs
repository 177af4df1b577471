/*
 * Wraps a remote HTTP service whose base address comes from a stored system option. Each public
 * method appends an action name and percent-encoded parameters as a query string, issues a GET
 * through HttpWebRequest, and scans the text reply with regular expressions for a single status
 * element. The constructor must run first, since every method reads the base address it loads.
 * Transport failures are caught and turned into a failure value (-1, false or a fixed status)
 * rather than thrown. insertUserEmpresa returns a DalbetroUser carrying the parsed status, user id
 * or message, and two methods only build URLs for the caller to open.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
 
namespace Neo.classes.integration
{
	/// <summary>
	/// Each call is independent of the others; the only instance state is the base address read
	/// once at construction.
	/// </summary>
	internal class DalbetroIntegration
	{
		/// <summary>
		/// Result record for insertUserEmpresa. Every string field starts as the empty string, so
		/// unset properties read as "" rather than null, and Status starts at 0. The shown code
		/// only ever fills Status, UserID and Message; the other properties are carried for
		/// callers.
		/// </summary>
		public class DalbetroUser
		{
			private int _status;
			private string _userID = "";
			private string _email = "";
			private string _passwd = "";
			private string _city = "";
			private string _postalCode = "";
			private string _phone = "";
			private string _company = "";
			private string _sectorID = "";
			private string _numEmployees = "";
			private string _address = "";
			private string _fax = "";
			private string _CIF = "";
			private string _registroMercantil = "";
			private string _message = "";

			
			public DalbetroUser()
			{
			}


			public string UserID
			{
				get {return _userID;}
				set {_userID = value;}
			}

			public string Email
			{
				get {return _email;}
				set {_email = value;}
			}

			public string Passwd
			{
				get {return _passwd;}
				set {_passwd = value;}
			}

			public string City
			{
				get {return _city;}
				set {_city = value;}
			}

			public string PostalCode
			{
				get {return _postalCode;}
				set {_postalCode = value;}
			}

			public string Phone
			{
				get {return _phone;}
				set {_phone = value;}
			}

			public string Company
			{
				get {return _company;}
				set {_company = value;}
			}

			public string SectorId
			{
				get {return _sectorID;}
				set {_sectorID = value;}
			}

			public string NumEmployees
			{
				get {return _numEmployees;}
				set {_numEmployees = value;}
			}

			public string Address
			{
				get {return _address;}
				set {_address = value;}
			}

			public string Fax
			{
				get {return _fax;}
				set {_fax = value;}
			}

			public string CIF
			{
				get {return _CIF;}
				set {_CIF = value;}
			}
			public string RegistroMercantil
			{
				get {return _registroMercantil;}
				set {_registroMercantil = value;}
			}

			public int Status
			{
				get {return _status;}
				set {_status = value;}
			}

			public string Message
			{
				get {return _message;}
				set {_message = value;}
			}

		}
		
		/// <summary>
		/// Prefix for every request URL, set once in the constructor. It is expected to hold no
		/// query string of its own, because each method appends '?' directly after it.
		/// </summary>
		private string _integrationBaseURL = "";
		/// <summary>
		/// Sent unchanged as the pfichas parameter of the authenticated search URL; being a fixed
		/// literal, it is not passed through EncodeValue.
		/// </summary>
		private const string PFICHAS = "477";

		/// <summary>
		/// Percent-encodes a value with Uri.EscapeDataString and maps null to an empty value, so a
		/// missing argument yields 'name=' instead of an exception. For example, 'a b&amp;c'
		/// becomes 'a%20b%26c', which keeps a stray '&amp;' from splitting the parameter.
		/// </summary>
		private static string EncodeValue(string value)
		{
			return Uri.EscapeDataString(value ?? "");
		}

		/// <summary>
		/// Opens an NHSession scope only around the option lookup and reads the base address from
		/// the system option keyed by the name below. The session is disposed before any HTTP call
		/// is made.
		/// </summary>
		public DalbetroIntegration()
		{
			using (new NHSession())
			{
				Gen_SystemOptionDao _gsoDao = new Gen_SystemOptionDao();
				Gen_SystemOption _gso = _gsoDao.Load("CALNEREN_DALBETROINTEGRATIONURL");
				_integrationBaseURL = _gso.Value;	
			}
		}

		/// <summary>
		/// Returns 1 when the service answers status 1, and -1 when the request throws or the reply
		/// is not HTTP 200. Every other outcome returns 0, including an empty body, no status
		/// element, more than one status element, or a status such as 0 or -1.
		/// </summary>
		public int checkUserPasswordByIdUser(string idUser,string passwd)
		{

			string _urlSource = _integrationBaseURL   + 
				"?"  +
				"action=checkUserPasswordByIdUser" + 
				"&" + 
				"idUser="+ EncodeValue(idUser) + 
				"&" + 
				"password=" + EncodeValue(passwd);

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();
			}
			catch 
			{
				// Any exception from GetResponse ends here, whether a network error or an
				// error-status reply raised as WebException.
				return -1;
			}

			// The using block disposes the response, and with it the stream, on every return path
			// inside it.
			using (response)
			{
				if (response.StatusCode == HttpStatusCode.OK)
				{

					Stream stream = response.GetResponseStream();//response is HttpWebResponse
					StreamReader streamReader = new StreamReader(stream);
					string resultado = streamReader.ReadToEnd();

					if (!string.IsNullOrEmpty(resultado))
					{
						// Accepts one digit, optionally preceded by a minus sign.
						// '<status>1</status>' and '<status>-3</status>' match, but
						// '<status>12</status>' does not and leads to 0.
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						// Exactly one status element is required; a reply containing two is
						// treated as not successful.
						if (mc.Count == 1)
						{
							string status = "";
							// Strips the tags, so '<status>1</status>' becomes '1', which is then
							// compared as text.
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								return 1;
							}
						}
					}
				}
				else
					return -1;
			}

			return 0;
		}

		/// <summary>
		/// Same request and parsing as checkUserPasswordByIdUser, but keyed by mail. A failed
		/// check, a transport error and a non-200 reply all collapse into false, so callers cannot
		/// tell them apart.
		/// </summary>
		public bool checkUserPasswordByMail(string mail,string passwd)
		{
			string _urlSource = _integrationBaseURL   + 
				"?"  +
				"action=checkUserPasswordByMail" + 
				"&" + 
				"mail="+ EncodeValue(mail) + 
				"&" + 
				"password=" + EncodeValue(passwd);

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();
			}
			catch 
			{
				return false;
			}

			using (response)
			{
				if (response.StatusCode == HttpStatusCode.OK)
				{
					Stream stream = response.GetResponseStream();//response is HttpWebResponse
					StreamReader streamReader = new StreamReader(stream);
					string resultado = streamReader.ReadToEnd();

					if (!string.IsNullOrEmpty(resultado))
					{
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}


		/// <summary>
		/// Returns 1 when the service reports status 1 for the mail, -1 on transport failure or a
		/// non-200 reply, and 0 for any other reply. This follows the same three-way rule as
		/// checkUserPasswordByIdUser.
		/// </summary>
		public int userMailExists(string mail)
		{
			string _urlSource = _integrationBaseURL   + 
				"?"  +
				"action=userExists" + 
				"&" + 
				"mail="+ EncodeValue(mail) ;

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();//response is HttpWebResponse
			}
			catch 
			{
				return -1;
			}

			using (response)
			{
				if (response.StatusCode == HttpStatusCode.OK)
				{
					Stream stream = response.GetResponseStream();
					StreamReader streamReader = new StreamReader(stream);
					string resultado = streamReader.ReadToEnd();

					if (!string.IsNullOrEmpty(resultado))
					{
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								return 1;
							}
						}
					}
				}
				else
					return -1;
			}

			return 0;
		}

		/// <summary>
		/// Boolean counterpart of userMailExists for a user id. It returns true only for a single
		/// status element equal to 1, and false otherwise, including on errors.
		/// </summary>
		public bool userIdExists(string idUser)
		{
			string _urlSource = _integrationBaseURL   + 
				"?"  +
				"action=idUserExists" + 
				"&" + 
				"idUser="+ EncodeValue(idUser);

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();//response is HttpWebResponse
			}
			catch 
			{
				return false;
			}

			using (response)
			{
				if (response.StatusCode == HttpStatusCode.OK)
				{
					Stream stream = response.GetResponseStream();
					StreamReader streamReader = new StreamReader(stream);
					string resultado = streamReader.ReadToEnd();

					if (!string.IsNullOrEmpty(resultado))
					{
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}



		/// <summary>
		/// Returns the number in the reply's message element when status is 1. Every other outcome,
		/// including transport failure, returns -1.
		/// </summary>
		public int getUserMensajesPendientes(string idUser,string passwd)
		{
			string _urlSource = _integrationBaseURL   + 
				"?"  +
				"action=getUserMensajesPendientes" + 
				"&" + 
				"idUser="+ EncodeValue(idUser) + 
				"&" + 
				"password=" + EncodeValue(passwd) ;
			

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;
			try
			{
			response = (HttpWebResponse)request.GetResponse();//response is HttpWebResponse
			}
			catch 
			{
			return -1;
			}

			using (response)
			{
				if (response.StatusCode == HttpStatusCode.OK)
				{
					Stream stream = response.GetResponseStream();
					StreamReader streamReader = new StreamReader(stream);
					string resultado = streamReader.ReadToEnd();

					if (!string.IsNullOrEmpty(resultado))
					{
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								string Message = "";
								// The \d* pattern allows an empty element. '<message>7</message>'
								// yields 7, while '<message></message>' makes TryParse fail and
								// the method returns 0. A message with non-digit characters does
								// not match at all, so the method falls through to -1.
								string pattern = @"<message>\d*</message>";
								r = new Regex(pattern);
								mc = r.Matches(resultado.ToString());
								if (mc.Count == 1)
								{
									Message = mc[0].Value.Replace("<message>","");
									Message = Message.Replace("</message>","");
									int Mensajes = 0;
									// TryParse's result is ignored, so on failure Mensajes stays
									// 0; digits beyond int range also give 0.
									int.TryParse(Message,out Mensajes);
									return Mensajes;
								}
							}
						}
					}
				}
			}
			
			return -1;
		}


		/// <summary>
		/// Builds a search URL but does not request it. It first makes a blocking call to
		/// checkUserPasswordByIdUser. Only a result of 1 puts the credentials and pfichas into the
		/// URL; 0 and -1 both give an anonymous URL carrying just the search term.
		/// </summary>
		public string BuildSearchCompetenciasURL(string termToSearch, string idUser,string password)
		{

			string _urlSource = "";

			int result = checkUserPasswordByIdUser(idUser,password);
			if (result == 1)
			{
				_urlSource = _integrationBaseURL   + 
					"?"  +
					"action=searchCompetencias" + 
					"&" + 
					"idUser=" + EncodeValue(idUser) + 
					"&" +
					"password=" + EncodeValue(password) + 
					"&" +
					"strBusqueda=" + EncodeValue(termToSearch) +
					"&" + "pfichas=" + PFICHAS;
			}
			else
			{
				_urlSource = _integrationBaseURL   + 
					"?"  +
					"action=searchCompetencias" + 
					"&" + 
					"strBusqueda=" + EncodeValue(termToSearch);
			}
			return _urlSource;
		}

		/// <summary>
		/// Builds a URL with the given credentials without contacting the service or checking them.
		/// </summary>
		public string BuildMenuUsuarioURL(string idUser,string password)
		{
			string _urlSource = _integrationBaseURL   + 
				"?"  +
				"action=menuUsuario" + 
				"&" + 
				"idUser=" + EncodeValue(idUser) + 
				"&" +
				"password=" + EncodeValue(password);

			return _urlSource;
		}

		/// <summary>
		/// Registers a company user, sending every field as a query parameter, and returns a
		/// DalbetroUser whose Status carries the parsed service code. On status 1 or 2 UserID is
		/// filled, on -99 Message is filled, and other codes come back with only Status set. If the
		/// request throws, the reply is not 200, or no single status element is found, Status is
		/// -123456789.
		/// </summary>
		public DalbetroUser insertUserEmpresa(string login,string passwd,
			string recieveTrainingBonusInfo,string company,string numEmployees,string sectorID,string numWorkCenters,
			string CIF,string address,string city,string postalCode,string countryID,string webPage,string contactPersonData,
			string contactPersonJob,string contactPersonPhone,string contactPersonEmail,string provinceID,string cod_origen)
		{
			string _urlSource = _integrationBaseURL  
				+"?"
				+"action=insertUserEmpresa"
				+"&"
				+"mail="+EncodeValue(login)
				+"&"
				+"password="+EncodeValue(passwd)
				+"&"
				+"acepta_bonificada="+EncodeValue(recieveTrainingBonusInfo)
				+"&"
				+"empresa="+EncodeValue(company)
				+"&"
				+"num_empleados="+EncodeValue(numEmployees)
				+"&"
				+"id_sector="+EncodeValue(sectorID)
				+"&"
				+"num_centros_trabajo="+EncodeValue(numWorkCenters)
				+"&"
				+"cif="+EncodeValue(CIF)
				+"&"
				+"domicilio="+EncodeValue(address)
				+"&"
				+"desc_poblacion="+EncodeValue(city)
				+"&"
				+"cod_postal="+EncodeValue(postalCode)
				+"&"
				+"id_pais="+EncodeValue(countryID)
				+"&"
				+"web_empresa="+EncodeValue(webPage)
				+"&"
				+"contacto="+EncodeValue(contactPersonData)
				+"&"
				+"cargo="+EncodeValue(contactPersonJob)
				+"&"
				+"telef="+EncodeValue(contactPersonPhone)
				+"&"
				+"mail_pers_contacto="+EncodeValue(contactPersonEmail)
				+"&"
				+"id_provincia="+EncodeValue(provinceID)
				+"&"
				+"cod_origen="+EncodeValue(cod_origen);


			DalbetroUser _user = new DalbetroUser();
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();//response is HttpWebResponse
			}
			catch 
			{
				_user.Status = -123456789;
				return _user;
			}



			using (response)
			{
				if (response.StatusCode == HttpStatusCode.OK)
				{
					Stream stream = response.GetResponseStream();//response is HttpWebResponse
					StreamReader streamReader = new StreamReader(stream);
					string resultado  = streamReader.ReadToEnd();

					if (!string.IsNullOrEmpty(resultado))
					{
						// The negative branch accepts several digits, so codes like -99 match.
						// Positive codes still take one digit, so '<status>10</status>' is not
						// found and -123456789 is returned.
						string patron = @"<status>\d</status>|<status>-\d+</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							int _status = 0;
							// The match holds only digits and a sign, so TryParse succeeds; '-99'
							// becomes -99.
							int.TryParse(status,out _status);
							_user.Status = _status;
							if (_status == 1 || _status == 2)
							{
								string userID = "";
								// Without Singleline, .* stays on one line.
								// '<id_user><![CDATA[42]]></id_user>' yields '42' once the tags
								// and CDATA markers are removed. If no single id_user element is
								// found, UserID stays empty while Status still reports 1 or 2.
								patron = @"<id_user>.*</id_user>";
								r = new Regex(patron);
								mc = r.Matches(resultado.ToString());
								if (mc.Count == 1)
								{
									userID = mc[0].Value.Replace("<id_user>","");
									userID = userID.Replace("</id_user>","");
									userID = userID.Replace("<![CDATA[","");
									userID = userID.Replace("]]>","");
								}
								_user.Status = _status;
								_user.UserID = userID;
							}
							if (_status == -99)
							{
								// Extracted the same way as the user id. If no single message
								// element is found, Message keeps its empty default.
								patron = @"<message>.*</message>";
								r = new Regex(patron);
								mc = r.Matches(resultado.ToString());
								string message = "";

								if (mc.Count == 1)
								{
									message = mc[0].Value.Replace("<message>","");
									message = message.Replace("</message>","");
									message = message.Replace("<![CDATA[","");
									message = message.Replace("]]>","");
									_user.Message = message;
								}
							}
							// Returns here for any single parsed status, including codes other
							// than 1, 2 and -99.
							return _user;
						}
					}
				}
			}

			// Reached on a non-200 reply, an empty body, or zero or several status elements.
			_user.Status = -123456789;
			return _user;
		}


		/// <summary>
		/// Reports usage figures for a user, and returns true only when the reply holds one status
		/// element equal to 1. The version value is the executing assembly's version, added without
		/// EncodeValue since its text is digits and dots.
		/// </summary>
		public bool tracesEmagRRHH(string login,string porcenPersonas,string porcenPuestos,string porcenSkills,string activeEmps, string activeJobs)
		{
			string _urlSource = _integrationBaseURL   
				+"?"
				+"action=tracesEmagRRHH"
				+"&"
				+"mail_user="+EncodeValue(login)
				+"&"
				+"porcen_personas="+EncodeValue(porcenPersonas)
				+"&"
				+"porcen_puestos="+EncodeValue(porcenPuestos)
				+"&"
				+"porcen_skills="+EncodeValue(porcenSkills)
				+"&"
				+"version="+System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()
				+"&"
				+"num_personas="+EncodeValue(activeEmps)
				+"&"
				+"num_puestos="+EncodeValue(activeJobs);



			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();//response is HttpWebResponse
			}
			catch 
			{
				return false;
			}



			using (response)
			{
				// From here on, the body is read before the status code is checked. The true flag
				// lets StreamReader pick the encoding from a byte order mark.
				Stream stream = response.GetResponseStream();
				StreamReader streamReader = new StreamReader(stream,true);
				string resultado  = streamReader.ReadToEnd();

				if (response.StatusCode == HttpStatusCode.OK)
				{
					if (!string.IsNullOrEmpty(resultado))
					{
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Sends a user's opinion text, using the same success rule as tracesEmagRRHH.
		/// </summary>
		public bool insertOpinionEmagRRHH(string userMail, string company, string  opinion)
		{
			string _urlSource = _integrationBaseURL   
				+"?"
				+"action=insertOpinionEmagRRHH"
				+"&"
				+"mail_user="+EncodeValue(userMail)
				+"&"
				+"empresa="+EncodeValue(company)
				+"&"
				+"opinion="+EncodeValue(opinion);



			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();//response is HttpWebResponse
			}
			catch 
			{
				return false;
			}



			using (response)
			{
				Stream stream = response.GetResponseStream();
				StreamReader streamReader = new StreamReader(stream,true);
				string resultado  = streamReader.ReadToEnd();

				if (response.StatusCode == HttpStatusCode.OK)
				{
					if (!string.IsNullOrEmpty(resultado))
					{
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Sends a recommendation from one user mail to another, with the recommending person and
		/// comments. Returns true only on status 1.
		/// </summary>
		public bool recomiendaEmagRRHH(string mail_user_origen, string persona_recomienda, string comentarios, string mail_user_destino)
		{
			string _urlSource = _integrationBaseURL   
				+"?"
				+"action=recomiendaEmagRRHH"
				+"&"
				+"mail_user_origen="+EncodeValue(mail_user_origen)
				+"&"
				+"mail_user_destino="+EncodeValue(mail_user_destino)
				+"&"
				+"persona_recomienda="+EncodeValue(persona_recomienda)
				+"&"
				+"comentarios="+EncodeValue(comentarios);



			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();//response is HttpWebResponse
			}
			catch 
			{
				return false;
			}



			using (response)
			{
				Stream stream = response.GetResponseStream();
				StreamReader streamReader = new StreamReader(stream,true);
				string resultado  = streamReader.ReadToEnd();

				if (response.StatusCode == HttpStatusCode.OK)
				{
					if (!string.IsNullOrEmpty(resultado))
					{
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}


		/// <summary>
		/// Sends version, origin code and MAC address exactly as the caller gives them; no values
		/// are read from the machine here.
		/// </summary>
		public bool contadorDemoEmagRRHH(string version,string cod_origen,string mac_address)
		{
			string _urlSource = _integrationBaseURL   
				+"?"
				+"action=contadorDemoEmagRRHH"
				+"&"
				+"version="+EncodeValue(version)
				+"&"
				+"cod_origen="+EncodeValue(cod_origen)
				+"&"
				+"mac_address="+EncodeValue(mac_address);
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();//response is HttpWebResponse
			}
			catch 
			{
				return false;
			}



			using (response)
			{
				Stream stream = response.GetResponseStream();
				StreamReader streamReader = new StreamReader(stream,true);
				string resultado  = streamReader.ReadToEnd();

				if (response.StatusCode == HttpStatusCode.OK)
				{
					if (!string.IsNullOrEmpty(resultado))
					{
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}


		/// <summary>
		/// Sends a competency request for a user id, with initial and final levels, objectives and
		/// expected results all as text. Returns true only on status 1.
		/// </summary>
		public bool insertSolicsEmagRRHH(string idUser,string num_empleados,string id_competencia,string nivel_inicial,string nivel_final,string desc_competencia,string objetivos,string resultados_esperados)
		{
			string _urlSource = _integrationBaseURL   
				+"?"
				+"action=insertSolicsEmagRRHH"
				+"&"
				+"idUser="+EncodeValue(idUser)
				+"&"
				+"num_empleados="+EncodeValue(num_empleados)
				+"&"
				+"id_competencia="+EncodeValue(id_competencia)
				+"&"
				+"nivel_inicial="+EncodeValue(nivel_inicial)
				+"&"
				+"nivel_final="+EncodeValue(nivel_final)
				+"&"
				+"desc_competencia="+EncodeValue(desc_competencia)
				+"&"
				+"objetivos="+EncodeValue(objetivos)
				+"&"
				+"resultados_esperados="+EncodeValue(resultados_esperados);



			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();//response is HttpWebResponse
			}
			catch 
			{
				return false;
			}



			using (response)
			{
				Stream stream = response.GetResponseStream();
				StreamReader streamReader = new StreamReader(stream,true);
				string resultado  = streamReader.ReadToEnd();

				if (response.StatusCode == HttpStatusCode.OK)
				{
					if (!string.IsNullOrEmpty(resultado))
					{
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Sends the user's mail, password and reasons; here the password parameter is named passw
		/// rather than password. Returns true only on status 1, and false on every failure.
		/// </summary>
		public bool desinstalarEmagRRHH(string mail_user,string passw,string motivos)
		{
			string _urlSource = _integrationBaseURL   
				+"?"
				+"action=desinstalarEmagRRHH"
				+"&"
				+"mail_user="+EncodeValue(mail_user)
				+"&"
				+"passw="+EncodeValue(passw)
				+"&"
				+"motivos="+EncodeValue(motivos);



			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlSource);
			request.ContentType = "text/html; charset=utf-8"; 
			HttpWebResponse response;

			try
			{
				response = (HttpWebResponse)request.GetResponse();//response is HttpWebResponse
			}
			catch 
			{
				return false;
			}



			using (response)
			{
				Stream stream = response.GetResponseStream();
				StreamReader streamReader = new StreamReader(stream,true);
				string resultado  = streamReader.ReadToEnd();

				if (response.StatusCode == HttpStatusCode.OK)
				{
					if (!string.IsNullOrEmpty(resultado))
					{
						string patron = @"<status>\d</status>|<status>-\d</status>";
						Regex r = new Regex(patron);
						MatchCollection mc = r.Matches(resultado.ToString());
						if (mc.Count == 1)
						{
							string status = "";
							status = mc[0].Value.Replace("<status>","");
							status = status.Replace("</status>","");
							if (status == "1")
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}
	}
}
