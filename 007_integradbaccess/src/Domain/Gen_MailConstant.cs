/*
 * Holds one row of mail settings as a domain object keyed by an int ID, together with three nested
 * groups of constants used around it. The setters for Code, Name, Remarks and Subject check each
 * value against the matching Constraints limit. On a null or too-long value they write an error
 * through integradbaccess.util.Log and return without storing it, so the earlier value stays and
 * no exception reaches the caller. The other setters store whatever they are given. Constants
 * supplies fixed key strings, Constraints the length limits the setters read, and Properties the
 * member names as strings.
 */
using System;

namespace integradbaccess.Domain {
	/// <summary>
	/// Serializable lets the .NET serialization formatters copy instances, which also requires
	/// every field type to be serializable; the fields here are strings, bools and Nullable value
	/// types, all of which qualify.
	/// </summary>
	[Serializable]
	public class Gen_MailConstant : integradbaccess.Core.DomainObject<int>{
		/// <summary>
		/// Backing fields start as null, false or an empty Nullable, so a freshly built object
		/// reports null for Code, Name, Remarks and Subject even though their setters refuse null.
		/// </summary>
		private string _code;
		private string _name;
		private string _remarks;
		private bool _isMessage;
		private bool _isActive;
		/// <summary>
		/// _subject is capped at 200 characters by its setter, while _body has no limit in this
		/// class.
		/// </summary>
		private string _subject;
		private string _body;
		/// <summary>
		/// Nullable&lt;bool&gt; keeps three states: true, false and null for no value, so readers
		/// must test HasValue or compare with true, because casting an empty one straight to bool
		/// throws InvalidOperationException.
		/// </summary>
		private Nullable<bool> _isSynchronize;
		/// <summary>
		/// Hour counts are stored as given with no range check, so zero, negative values and null
		/// all pass.
		/// </summary>
		private Nullable<int> _hoursBefore;
		private Nullable<int> _hoursAfter;
		private Nullable<bool> _isRepetitive;
		private string _destination;
		private Nullable<bool> _isVisible;

		/// <summary>
		/// Sets no ID; the int overload is the one that assigns the key through base.ID.
		/// </summary>
		public Gen_MailConstant() {
		}

		/// <summary>
		/// Only the key is set here; every other field keeps its default until its setter runs.
		/// </summary>
		public Gen_MailConstant(int id) {
			base.ID = id;
		}

		public virtual string Code {
			get { return _code; }
			set {
			
				// A null value is not stored: the error is logged and the setter returns, so the
				// field keeps its earlier value and the caller gets no signal other than the log
				// entry.
				if(value == null) {
					string errorMessage = "Gen_MailConstant.Code Asignación de NULL a campo no anulable";
					integradbaccess.util.Log.Write(errorMessage, integradbaccess.util.Log.ERROR);
					return;
				}
				// The comparison is strict, so 50 characters are stored and 51 are refused; for
				// example MAIL_CAREERDEVELOPMENT_RESPAPPROVALWITHOUTMOVILITY from Constants is
				// exactly 50 characters long and is accepted.
				if(value.Length > Constraints.Code_MAXLENGTH) {
					// The message carries the limit, the actual length and the full rejected text,
					// e.g. a 60-character code logs MAX LEN(50) Excedida: 60 followed by the
					// value.
					string errorMessage = "Gen_MailConstant.Code MAX LEN(" + Constraints.Code_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					integradbaccess.util.Log.Write(errorMessage, integradbaccess.util.Log.ERROR);
					return;
				}
				// Only reached when both checks pass, so _code is either null from construction or
				// a string of at most 50 characters.
				_code = value;
			}
		}

		public virtual string Name {
			get { return _name; }
			set {
			
				// Name follows the same null rule as Code: the attempt is logged and the earlier
				// name stays.
				if(value == null) {
					string errorMessage = "Gen_MailConstant.Name Asignación de NULL a campo no anulable";
					integradbaccess.util.Log.Write(errorMessage, integradbaccess.util.Log.ERROR);
					return;
				}
				// Same pattern as Code with a limit of 150: a 150-character name is kept, a
				// 151-character one is logged and dropped.
				if(value.Length > Constraints.Name_MAXLENGTH) {
					string errorMessage = "Gen_MailConstant.Name MAX LEN(" + Constraints.Name_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					integradbaccess.util.Log.Write(errorMessage, integradbaccess.util.Log.ERROR);
					return;
				}
				_name = value;
			}
		}

		public virtual string Remarks {
			get { return _remarks; }
			set {
			
				// Remarks refuses null too, so clearing it means assigning an empty string, which
				// passes both checks.
				if(value == null) {
					string errorMessage = "Gen_MailConstant.Remarks Asignación de NULL a campo no anulable";
					integradbaccess.util.Log.Write(errorMessage, integradbaccess.util.Log.ERROR);
					return;
				}
				// Remarks allows up to 500 characters; because a rejected value leaves the old
				// text in place, a caller that writes an over-long value and reads Remarks back
				// gets the previous content, not a truncated one.
				if(value.Length > Constraints.Remarks_MAXLENGTH) {
					string errorMessage = "Gen_MailConstant.Remarks MAX LEN(" + Constraints.Remarks_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					integradbaccess.util.Log.Write(errorMessage, integradbaccess.util.Log.ERROR);
					return;
				}
				_remarks = value;
			}
		}

		/// <summary>
		/// Plain bool with no null state and no checks in the setter; a new instance reads false.
		/// </summary>
		public virtual bool IsMessage {
			get { return _isMessage; }
			set { _isMessage = value; }
		}

		/// <summary>
		/// IsActive likewise has no null state, so an instance whose flag was never set reads
		/// false.
		/// </summary>
		public virtual bool IsActive {
			get { return _isActive; }
			set { _isActive = value; }
		}

		public virtual string Subject {
			get { return _subject; }
			set {
			
				// Subject rejects null the same way; an empty string is accepted as a blank
				// subject.
				if(value == null) {
					string errorMessage = "Gen_MailConstant.Subject Asignación de NULL a campo no anulable";
					integradbaccess.util.Log.Write(errorMessage, integradbaccess.util.Log.ERROR);
					return;
				}
				// Subject is capped at 200 characters under the same log-and-ignore rule.
				if(value.Length > Constraints.Subject_MAXLENGTH) {
					string errorMessage = "Gen_MailConstant.Subject MAX LEN(" + Constraints.Subject_MAXLENGTH + ") Excedida: " + value.Length + "; Valor: " + value;
					integradbaccess.util.Log.Write(errorMessage, integradbaccess.util.Log.ERROR);
					return;
				}
				_subject = value;
			}
		}

		/// <summary>
		/// Body has no null or length check, so any text, including null, is stored as given.
		/// </summary>
		public virtual string Body {
			get { return _body; }
			set { _body = value; }
		}

		public virtual Nullable<bool> IsSynchronize {
			get { return _isSynchronize; }
			set { _isSynchronize = value; }
		}

		/// <summary>
		/// HoursBefore and HoursAfter are separate Nullable&lt;int&gt; values where null differs
		/// from 0; arithmetic on them through lifted operators yields null when either side is
		/// null, so use HasValue or GetValueOrDefault first.
		/// </summary>
		public virtual Nullable<int> HoursBefore {
			get { return _hoursBefore; }
			set { _hoursBefore = value; }
		}

		public virtual Nullable<int> HoursAfter {
			get { return _hoursAfter; }
			set { _hoursAfter = value; }
		}

		public virtual Nullable<bool> IsRepetitive {
			get { return _isRepetitive; }
			set { _isRepetitive = value; }
		}

		/// <summary>
		/// Destination, like Body, takes null and any length without checks.
		/// </summary>
		public virtual string Destination {
			get { return _destination; }
			set { _destination = value; }
		}

		/// <summary>
		/// IsVisible shares the null-versus-false distinction of IsSynchronize; a null here
		/// compares unequal to both true and false.
		/// </summary>
		public virtual Nullable<bool> IsVisible {
			get { return _isVisible; }
			set { _isVisible = value; }
		}

		/// <summary>
		/// The hash comes from ID alone, so two instances with the same key hash alike whatever
		/// their other fields hold; casting the int ID to Object boxes it, and Int32 hashes to its
		/// own value, so ID 42 gives 42. Changing ID after the object is in a hash-based collection
		/// leaves it filed under the old hash.
		/// </summary>
		public override int GetHashCode() {
			return ((Object)ID).GetHashCode();
		}

		/// <summary>
		/// Constantes del proyecto
		/// </summary>
		public struct Constants {
			/// <summary>
			/// Each entry is a const string, and C# copies const values into the calling assemblies
			/// at compile time, so changing a value here takes effect elsewhere only after those
			/// assemblies are rebuilt.
			/// </summary>
			public const string MAIL_NEW_COMPETENCEAPPRAISOR = "MAIL_NEW_COMPETENCEAPPRAISOR";
			public const string MAIL_NEW_COMPETENCEAPPRAISALAUTO = "MAIL_NEW_COMPETENCEAPPRAISALAUTO";
			public const string MAIL_NEW_COMPETENCEAPPRAISALRESPONSIBLE = "MAIL_NEW_COMPETENCEAPPRAISALRESPONSIBLE";
			public const string MAIL__NOT_FINISHED_COMPETENCEAPPRAISOR = "MAIL__NOT_FINISHED_COMPETENCEAPPRAISOR";
			public const string MAIL_NEW_COMPETENCEAPPRAISORFROMRESPONSIBLE = "MAIL_NEW_COMPETENCEAPPRAISORFROMRESPONSIBLE";
			public const string MAIL__NOT_FINISHED_COMPETENCEAPPRAISORFROMRESP = "MAIL__NOT_FINISHED_COMPETENCEAPPRAISORFROMRESP";
			public const string MAIL_REQUEST_ERROR_PAGE = "MAIL_REQUEST_ERROR_PAGE";
			public const string MAIL_DATAACCESS_CATCH_ERROR = "MAIL_DATAACCESS_CATCH_ERROR";
			/// <summary>
			/// Gen_MailConstant: Mensaje que se envía si hay un problema accediendo o editando un plan de desarrollo sin los privilegios (creador o evaluador) necesarios.
			/// </summary>
			public const string MAIL_REQUEST_FORBIDDENACCESS_PAGE = "MAIL_REQUEST_FORBIDDENACCESS_PAGE";
			public const string MAIL_REQUEST_ERROREXTERNAL360QUESTIONNAIRE_PAGE = "MAIL_REQUEST_ERRORECIQUESTIONNAIRE_PAGE";
			public const string MAIL_REQUEST_ERRORTRAININGAPPRAISAL_PAGE = "MAIL_REQUEST_ERRORTRAININGAPPRAISAL_PAGE";
			public const string MAIL_GARNEREX_CLICK = "MAIL_GARNEREX_CLICK";
			public const string MAIL_REQUEST_ERRORMULTIPLELOGIN_PAGE = "MAIL_REQUEST_ERRORMULTIPLELOGIN_PAGE";
			public const string MAIL_TEST_MAIL = "MAIL_TEST_MAIL";
			public const string MAIL_REQUEST_ERROR_ATDEFAULT = "MAIL_REQUEST_ERROR_ATDEFAULT";
			public const string MAIL_OBJECTIVES_CREATEGLOBALINSTANCE = "MAIL_OBJECTIVES_CREATEGLOBALINSTANCE";
			public const string MAIL_OBJECTIVES_CREATEGLOBALDELEGATE = "MAIL_OBJECTIVES_CREATEGLOBALDELEGATE";
			public const string MAIL_OBJECTIVES_CREATEPERSONALINSTANCETOAPPRAISEE = "MAIL_OBJECTIVES_CREATEPERSONALINSTANCETOAPPRAISEE";
			public const string MAIL_OBJECTIVES_CREATEPERSONALINSTANCETOAPPRAISOR = "MAIL_OBJECTIVES_CREATEPERSONALINSTANCETOAPPRAISOR";
			public const string MAIL_OBJECTIVES_CREATEINDIVIDUALDELEGATE = "MAIL_OBJECTIVES_CREATEINDIVIDUALDELEGATE";
			public const string MAIL_OBJECTIVES_CREATEINDIVIDUALTEAM = "MAIL_OBJECTIVES_CREATEINDIVIDUALTEAM";
			public const string MAIL_OBJECTIVES_CHANGEINDIVIDUALRESPONSIBLE = "MAIL_OBJECTIVES_CHANGEINDIVIDUALRESPONSIBLE";
			public const string MAIL_OBJECTIVES_CHANGEINDIVIDUALCOLLABORATOR = "MAIL_OBJECTIVES_CHANGEINDIVIDUALCOLLABORATOR";
			public const string MAIL_OBJECTIVES_CHANGEINDIVIDUALADMIN = "MAIL_OBJECTIVES_CHANGEINDIVIDUALADMIN";
			public const string MAIL_OBJECTIVES_EMPLOYEEAPPROVED = "MAIL_OBJECTIVES_EMPLOYEEAPPROVED";
			public const string MAIL_OBJECTIVES_APPRAISORAPPROVED = "MAIL_OBJECTIVES_APPRAISORAPPROVED";
			public const string MAIL_OBJECTIVES_EMPLOYEEEVALUATED = "MAIL_OBJECTIVES_EMPLOYEEEVALUATED";
			public const string MAIL_OBJECTIVES_EMPLOYEEINCOURSE = "MAIL_OBJECTIVES_EMPLOYEEINCOURSE";
			public const string MAIL_OBJECTIVES_APPRAISORINCOURSE = "MAIL_OBJECTIVES_APPRAISORINCOURSE";
			public const string MAIL_OBJECTIVES_APPRAISOREVALUATED = "MAIL_OBJECTIVES_APPRAISOREVALUATED";
			public const string MAIL_SKILLS_CREATEPERSONALINSTANCETOAPPRAISEE = "MAIL_SKILLS_CREATEPERSONALINSTANCETOAPPRAISEE";
			public const string MAIL_SKILLS_CREATEPERSONALINSTANCETOAPPRAISOR = "MAIL_SKILLS_CREATEPERSONALINSTANCETOAPPRAISOR";
			public const string MAIL_SKILLS_CREATEINDIVIDUALDELEGATE = "MAIL_SKILLS_CREATEINDIVIDUALDELEGATE";
			public const string MAIL_REQUEST_SESSIONEXPIRED_PAGE = "MAIL_REQUEST_SESSIONEXPIRED_PAGE";
			/// <summary>
			/// Gen_MailConstant: Se utiliza para notificar datos de acceso (Email, Cuenta y clave)  a un usuario cuyo 
			/// </summary>
			public const string MAIL_REMEMBERDATAACCESS = "MAIL_REMEMBERDATAACCESS";
			/// <summary>
			/// Gen_MailConstant: Se utiliza para notificar datos de acceso (Email, Cuenta y clave) pero no pasa 
			/// sólo por Garnerex Excluyente, debido a que no cuenta con datos de mail.
			/// </summary>
			public const string MAIL_REMEMBERDATAACCESSNOEMAIL = "MAIL_REMEMBERDATAACCESSNOEMAIL";
			public const string MAIL_JOBREVISION_REJECTREVISION = "MAIL_JOBREVISION_REJECTREVISION";
			public const string MAIL_JOBREVISION_ACCEPTREVISION = "MAIL_JOBREVISION_ACCEPTREVISION";
			public const string MAIL_PROCESSREVISION_REJECTREVISION = "MAIL_PROCESSREVISION_REJECTREVISION";
			public const string MAIL_JOBREVISION_ENDREVISION = "MAIL_JOBREVISION_ENDREVISION";
			public const string MAIL_JOBREVISION_REQUESTREVISION = "MAIL_JOBREVISION_REQUESTREVISION";
			public const string MAIL_JOBREVISION_BEGINREVISION = "MAIL_JOBREVISION_BEGINREVISION";
			public const string MAIL_JOBREVISION_CANCELREVISION = "MAIL_JOBREVISION_CANCELREVISION";
			public const string MAIL_PROCESSREVISION_STARTREVISION = "MAIL_PROCESSREVISION_STARTREVISION";
			public const string MAIL_PROCESSREVISION_CANCELREVISION = "MAIL_PROCESSREVISION_CANCELREVISION";
			public const string MAIL_PROCESSREVISION_ENDREVISION = "MAIL_PROCESSREVISION_ENDREVISION";
			public const string MAIL_PROCESSREVISION_APPROVEREVISION = "MAIL_PROCESSREVISION_APPROVEREVISION";
			/// <summary>
			/// Gen_MailConstant: Se envía al superar el usuario el número máximo de intentos de login fallidos.
			/// </summary>
			public const string MAIL_MAX_FAILED_LOGIN_ATTEMPTS_REACHED = "MAIL_MAX_FAILED_LOGIN_ATTEMPTS_REACHED";

			public const string MAIL_TRAININGREQUEST_REQUESTTORESPONSIBLE = "MAIL_TRAININGREQUEST_REQUESTTORESPONSIBLE";
			public const string MAIL_TRAININGREQUEST_REQUESTTOAPPROVAL = "MAIL_TRAININGREQUEST_REQUESTTOAPPROVAL";
			public const string MAIL_TRAININGREQUEST_REJECTMAILTOREQUEST = "MAIL_TRAININGREQUEST_REJECTMAILTOREQUEST";
			public const string MAIL_TRAININGREQUEST_REQUESTTOAPPROVALFROMRESP = "MAIL_TRAININGREQUEST_REQUESTTOAPPROVALFROMRESP";
			public const string MAIL_TRAININGREQUEST_FROMDEVELOPMENTTOAPPROVAL = "MAIL_TRAININGREQUEST_FROMDEVELOPMENTTOAPPROVAL";
			public const string MAIL_TRAININGREQUEST_FROMDEVELOPMENTTORRHH = "MAIL_TRAININGREQUEST_FROMDEVELOPMENTTORRHH";
			public const string MAIL_HOLIDAYREQUEST_MOVETOBEGIN = "MAIL_HOLIDAYREQUEST_MOVETOBEGIN";
			public const string MAIL_HOLIDAYREQUEST_MOVETOAGREEMENT = "MAIL_HOLIDAYREQUEST_MOVETOAGREEMENT";
			public const string MAIL_HOLIDAYREQUEST_MOVETOREJECTED = "MAIL_HOLIDAYREQUEST_MOVETOREJECTED";
			public const string MAIL_HOLIDAYREQUEST_MOVETOBEGINBYRESPONSIBLE = "MAIL_HOLIDAYREQUEST_MOVETOBEGINBYRESPONSIBLE";
			public const string MAIL_HOLIDAYREQUEST_MOVETOBEGINWITHOUTRESPONSIBLE = "MAIL_HOLIDAYREQUEST_MOVETOBEGINWITHOUTRESPONSIBLE";
			public const string MAIL_DATAREQUESTCREATED = "MAIL_DATAREQUESTCREATED";
			/// <summary>
			/// Not every key starts with MAIL_: the RMD_ entries here and further down sit in the
			/// same set, so a search for keys by prefix has to cover both.
			/// </summary>
			public const string RMD_SCHEDULE_REALITY = "RMD_SCHEDULE_REALITY";
			public const string RMD_SCHEDULE_PLANIFICATION = "RMD_SCHEDULE_PLANIFICATION";
			public const string MAIL_RECOMPENCE_EVENT_EXETOCOM = "MAIL_RECOMPENCE_EVENT_EXETOCOM";
			public const string MAIL_RECOMPENCE_EVENT_EXETOCOM_ADM = "MAIL_RECOMPENCE_EVENT_EXETOCOM_ADM";
			public const string MAIL_RECOMPENCE_EVENT_EXEFINISHED_ADM = "MAIL_RECOMPENCE_EVENT_EXEFINISHED_ADM";
			public const string MAIL_RECOMPENCE_EVENT_EXEFINISHED = "MAIL_RECOMPENCE_EVENT_EXEFINISHED";
			public const string MAIL_RECOMPENCE_EVENT_EXEFINISHED_ADM_VI = "MAIL_RECOMPENCE_EVENT_EXEFINISHED_ADM_VI";
			public const string MAIL_RECOMPENCE_EVENT_EXEFINISHED_VI = "MAIL_RECOMPENCE_EVENT_EXEFINISHED_VI";
			public const string MAIL_RECRUITMENT_JOBOFFER_INTERNAL = "MAIL_RECRUITMENT_JOBOFFER_INTERNAL";
			public const string MAIL_RECRUITMENT_JOBOFFER_EXTERNAL_NEWUSER = "MAIL_RECRUITMENT_JOBOFFER_EXTERNAL_NEWUSER";
			public const string MAIL_RECRUITMENT_JOBOFFER_EXTERNAL_REMINDPASS = "MAIL_RECRUITMENT_JOBOFFER_EXTERNAL_REMINDPASS";
			public const string MAIL_RECRUITMENT_JOBOFFER_EXTERNAL_FORGOTPASS = "MAIL_RECRUITMENT_JOBOFFER_EXTERNAL_FORGOTPASS";
			public const string MAIL_RECRUITMENT_JOBOFFER_EXTERNAL_QUIT = "MAIL_RECRUITMENT_JOBOFFER_EXTERNAL_QUIT";
			public const string RMD_WEEKLY_PROJECTS = "RMD_WEEKLY_PROJECTS";
			public const string RMD_WEEKLY_PROJECTSACTIONSREVISION = "RMD_WEEKLY_PROJECTSACTIONSREVISION";
			public const string RMD_WEEKLY_PROJECTSACTIONSOFFER = "RMD_WEEKLY_PROJECTSACTIONSOFFER";
			public const string RMD_PROJECT_NOACTUALENDCOLLABORATORS = "RMD_PROJECT_NOACTUALENDCOLLABORATORS";
			public const string RMD_PROJECT_NOACTUALENDRESPONSIBLE = "RMD_PROJECT_NOACTUALENDRESPONSIBLE";
			public const string RMD_PROJECT_FULFILLMENTDATE = "RMD_PROJECT_FULFILLMENTDATE";
			public const string RMD_WEEKLY_ADMINPROJECTS = "RMD_WEEKLY_ADMINPROJECTS";
			public const string RMD_PROJECT_NEXTPERIODACTIONS = "RMD_PROJECT_NEXTPERIODACTIONS";
			public const string RMD_PROJECT_NEXTPERIODTASKS = "RMD_PROJECT_NEXTPERIODTASKS";
			public const string RMD_PROJECT_PERIODACTIONSWITHWORKITEMS = "RMD_PROJECT_PERIODACTIONSWITHWORKITEMS";
			public const string RMD_PROJECT_INDICATORSSITUATION = "RMD_PROJECT_INDICATORSSITUATION";
			public const string RMD_PROJECT_PERIODWORKTIMES = "RMD_PROJECT_PERIODWORKTIMES";
			public const string RMD_PROJECT_PERIODWORKTIMESSUMMARY = "RMD_PROJECT_PERIODWORKTIMESSUMMARY";
			public const string MAIL_PROJECT_NEWUSER = "MAIL_PROJECT_NEWUSER";
			public const string MAIL_PROJECT_PENDENTAPROB = "MAIL_PROJECT_PENDENTAPROB";
			public const string MAIL_PROJECT_EXECUTION = "MAIL_PROJECT_EXECUTION";
			public const string MAIL_PROJECT_CANCELPROJECT = "MAIL_PROJECT_CANCELPROJECT";
			public const string MAIL_PROJECT_CANCELTASK = "MAIL_PROJECT_CANCELTASK";
			public const string MAIL_PROJECT_ACTIVATEDPROJECT = "MAIL_PROJECT_ACTIVATEDPROJECT";
			public const string MAIL_PROJECT_ACTIVATEDTASK = "MAIL_PROJECT_ACTIVATEDTASK";
			public const string MAIL_PROJECT_HISTORICPROJECT = "MAIL_PROJECT_HISTORICPROJECT";
			public const string MAIL_PROJECT_PENDENTCLOSE = "MAIL_PROJECT_PENDENTCLOSE";
			public const string MAIL_PROJECT_BACKTOAPROVING = "MAIL_PROJECT_BACKTOAPROVING";
			public const string MAIL_PROJECT_BACKTOPENDENTAPROB = "MAIL_PROJECT_BACKTOPENDENTAPROB";
			public const string MAIL_PROJECT_BACKTODETAILCHANGES = "MAIL_PROJECT_BACKTODETAILCHANGES";
			public const string MAIL_PROJECT_BACKTOEXECUTIONPROJECT = "MAIL_PROJECT_BACKTOEXECUTIONPROJECT";
			public const string MAIL_PROJECT_BACKTOPLANNINGPROJECT = "MAIL_PROJECT_BACKTOPLANNINGPROJECT";
			public const string MAIL_PROJECT_BACKTOCLOSINGREVISIONPROJECT = "MAIL_PROJECT_BACKTOCLOSINGREVISIONPROJECT";
			public const string MAIL_PROJECT_REJECTPROJECT = "MAIL_PROJECT_REJECTPROJECT";
			public const string MAIL_PROJECT_RETURNPROJECT = "MAIL_PROJECT_RETURNPROJECT";
			public const string MAIL_PROJECT_APPROVALPROJECT = "MAIL_PROJECT_APPROVALPROJECT";
			public const string MAIL_PROJECT_NEWCOLLABORATOR = "MAIL_PROJECT_NEWCOLLABORATOR";
			public const string MAIL_PROJECT_DELETETASK = "MAIL_PROJECT_DELETETASK";
			public const string MAIL_PROJECT_COMPLIANCECHANGE = "MAIL_PROJECT_COMPLIANCECHANGE";
			public const string MAIL_PROJECT_ADDINGCOLLABORATORPROJECT = "MAIL_PROJECT_ADDINGCOLLABORATORPROJECT";
			public const string MAIL_PROJECT_DATECHANGE = "MAIL_PROJECT_DATECHANGE";
			public const string MAIL_PROJECT_ADDINGCOLLABORATOR = "MAIL_PROJECT_ADDINGCOLLABORATOR";
			public const string MAIL_PROJECT_DATECHANGEDATES = "MAIL_PROJECT_DATECHANGEDATES";
			public const string MAIL_PROJECT_NEWTASKCOLLABORATOR = "MAIL_PROJECT_NEWTASKCOLLABORATOR";
			public const string MAIL_RECRUITMENT_JOBOFFER_EXTERNAL_SUBSCRIPTION = "MAIL_RECRUITMENT_JOBOFFER_EXTERNAL_SUBSCRIPTION";
			public const string MAIL_RECRUITMENT_JOBOFFER_INTERNAL_SUBSCRIPTION = "MAIL_RECRUITMENT_JOBOFFER_INTERNAL_SUBSCRIPTION";
			public const string MAIL_DATAREQUESTREMINDER = "MAIL_DATAREQUESTREMINDER";
			public const string MAIL_DATAREQUESTREJECTED = "MAIL_DATAREQUESTREJECTED";
			public const string MAIL_PROJECT_ADDINGDOCUMENTS = "MAIL_PROJECT_ADDINGDOCUMENTS";
			public const string MAIL_PROJECT_DELETECOLLABORATOR = "MAIL_PROJECT_DELETECOLLABORATOR";
			public const string MAIL_PROJECT_BUDGETCHANGE = "MAIL_PROJECT_BUDGETCHANGE";
			public const string MAIL_PROJECT_ADMINISTRATORSREVISION = "MAIL_PROJECT_ADMINISTRATORSREVISION";
			public const string MAIL_PROJECT_NEWEMPLOYEE = "MAIL_PROJECT_NEWEMPLOYEE";
			public const string MAIL_CAREERDEVELOPMENT_REQUESTINFO = "MAIL_CAREERDEVELOPMENT_REQUESTINFO";
			public const string MAIL_CAREERDEVELOPMENT_RESPAPPROVALWITHMOVILITY = "MAIL_CAREERDEVELOPMENT_RESPAPPROVALWITHMOVILITY";
			public const string MAIL_CAREERDEVELOPMENT_RESPAPPROVALWITHOUTMOVILITY = "MAIL_CAREERDEVELOPMENT_RESPAPPROVALWITHOUTMOVILITY";
			public const string MAIL_CAREERDEVELOPMENT_RESPREJECT = "MAIL_CAREERDEVELOPMENT_RESPREJECT";
			public const string MAIL_CAREERDEVELOPMENT_MASSIVEAPPROVAL = "MAIL_CAREERDEVELOPMENT_MASSIVEAPPROVAL";
			public const string MAIL_DEVELOPMENTPLAN_DALBETRO_SINGLE = "MAIL_DEVELOPMENTPLAN_DALBETRO_SINGLE";
			public const string MAIL_DEVELOPMENTPLAN_DALBETRO_MULTIPLE = "MAIL_DEVELOPMENTPLAN_DALBETRO_MULTIPLE";
		}

		/// <summary>
		/// Restricciones de Longitud de Tablas
		/// </summary>
		public struct Constraints {
			/// <summary>
			/// Constraint de Tabla Gen_MailConstant.Code: 
			/// </summary>
			public const int Code_MAXLENGTH = 50;
			/// <summary>
			/// Constraint de Tabla Gen_MailConstant.Name: 
			/// </summary>
			public const int Name_MAXLENGTH = 150;
			/// <summary>
			/// Constraint de Tabla Gen_MailConstant.Remarks: Se utiliza en algunos lugares para almacenar las direcciones de mails a las que se debe enviar el mensaje cuando esta dirección de mail depende de algún parámetro en tiempo de ejecución. P.ej. en Respondiendo OfertaExterna se debe enviar el mail al jefe del área a la que pertenece el reclutador, por tanto, se busca esta dirección en Gen_Area, y se guarda en la constante.
			/// </summary>
			public const int Remarks_MAXLENGTH = 500;
			/// <summary>
			/// Constraint de Tabla Gen_MailConstant.Subject: 
			/// </summary>
			public const int Subject_MAXLENGTH = 200;
		}

		/// <summary>
		/// Member names written as strings, e.g. Properties.HoursBefore is "HoursBefore", so code
		/// can refer to a member by name without a bare literal.
		/// </summary>
		public struct Properties {
			public const string ID = "ID";
			public const string Code = "Code";
			public const string Name = "Name";
			public const string Remarks = "Remarks";
			public const string AreaID = "AreaID";
			public const string IsMessage = "IsMessage";
			public const string IsActive = "IsActive";
			public const string Subject = "Subject";
			public const string Body = "Body";
			public const string IsSynchronize = "IsSynchronize";
			public const string HoursBefore = "HoursBefore";
			public const string HoursAfter = "HoursAfter";
			public const string IsRepetitive = "IsRepetitive";
			public const string Destination = "Destination";
			public const string IsVisible = "IsVisible";
		}
	} // End of Domain
}
