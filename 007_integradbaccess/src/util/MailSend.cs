/*
 * Builds and sends HTML notification emails for project, task, schedule, career-development and
 * course events, plus one alert for data-access errors. Nearly every public method takes the same
 * path: it loads a sender record that supplies the SMTP host, optional credentials and address,
 * then loads a template and returns false if the template is inactive. It then fills the
 * template's $-placeholders with plain String.Replace calls, adds recipients, saves a copy through
 * StoreSentMessage and finally calls SmtpClient.Send. Exceptions never reach callers; each method
 * logs the error and returns false. The class keeps no static state; everything is read through
 * DAOs on each call, and the current user comes from HttpContext or from the CallContext slot
 * "UserLogin". Many project mails are stored and sent only when project.State is not 'P', yet they
 * still return true when skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Mail;
using System.Net;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Web;

using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;


namespace integradbaccess.util
{
    /// <summary>
    /// Stateless static helper. Each call builds its own MailMessage and SmtpClient, so calls are
    /// independent and can come in any order. The only prerequisites are working DAOs and, wherever
    /// a sent copy is stored, a way to identify the current user.
    /// </summary>
    public class MailSend
    {
        
        /// <summary>
        /// Opening wrapper that sets Arial at 12px. Only SendMailErrorOnCatchOnDataAccess puts it
        /// around its body; every other method sends the template markup as it is.
        /// </summary>
        public const String FORMAT_START_MAIL = "<div style='font-family:Arial, Helvetica, sans-serif; font-size:12px'>";

        /// <summary>
        /// Closes the div opened by FORMAT_START_MAIL. The two are always used as a pair around the
        /// whole body, so using only one leaves the HTML unbalanced.
        /// </summary>
        public const String FORMAT_END_MAIL = "</div>";

        /// <summary>
        /// Selects the recipient group in SendMailProjectChangeDates: 0 mails the project
        /// responsible, 1 the task responsible and 2 the collaborators in dtCollaborator. Each
        /// value is tested by its own if, so the three must stay distinct.
        /// </summary>
        public const int MESSAGE_RESPONSIBLE_PROJECT = 0;
        public const int MESSAGE_RESPONSIBLE_TASK = 1;
        public const int MESSAGE_COLLABORATOR = 2;

        /// <summary>
        /// Spanish fragments that fill $INFO in the date-change mail. The project case uses this
        /// text alone, giving "eres responsable del proyecto".
        /// </summary>
        public const String RESPONSIBLE_PROJECT_MESSAGE = "eres responsable del proyecto";
        /// <summary>
        /// The trailing space matters: it is joined with TASK_MESSAGE.TrimStart(), so "eres
        /// responsable " + "de la tarea" gives "eres responsable de la tarea" with exactly one
        /// space.
        /// </summary>
        public const String RESPONSIBLE_TASK_MESSAGE = "eres responsable ";
        public const String COLLABORATOR_TASK_MESSAGE = "eres colaborador";
        /// <summary>
        /// These carry a leading space because they are appended straight after other text.
        /// COLLABORATOR_TASK_MESSAGE + TASK_MESSAGE gives "eres colaborador de la tarea", and as
        /// $TYPE in the collaborator mails the space becomes part of the inserted text.
        /// </summary>
        public const String PROJECT_MESSAGE = " del proyecto";
        public const String TASK_MESSAGE = " de la tarea";

        /// <summary>
        /// Labels for $STATE in SendMailProjectApproval: this one for state 'A', the next for state
        /// 'G'. Any other state leaves the literal $STATE in the body.
        /// </summary>
        public const String PROJECT_STATE_APROVING = "Edición tras aprobación";
        public const String PROJECT_STATE_DETAILCHANGES = "Pendiente de inicio";

        /// <summary>
        /// Generic send with an optional stream attachment. The sender record is loaded straight
        /// from Gen_MailAddressDao with the fixed management key, so the always-admin override in
        /// InitializeMailInfo does not apply here. Returns true only when Send completes; any
        /// exception is logged with the subject and gives false.
        /// </summary>
        public static bool SendMail(string subject, string body, string to, System.IO.Stream attachFile, string attachName, MailPriority priority)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = new Gen_MailAddressDao().Load("GARNEREXMANAGEMENT");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                // Credentials are set only when IsAuth has a value and that value is true. A null
                // or false flag leaves the SmtpClient without explicit credentials. Every method
                // below repeats this check.
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                MailAddress from = new MailAddress(mailaddr.Mail);
                message.From = from;
                // The subject set here is overwritten by the caller's subject a few steps below,
                // so the sent subject always comes from the argument.
                message.Subject = from.ToString();

                // 'to' must be one address that MailAddress can parse. A null, empty or malformed
                // value throws, which lands in the catch and returns false.
                MailAddress mailto = new MailAddress(to);
                message.To.Add(mailto);

                message.Subject = subject;
                message.Body = body;
                // Only the exact empty string skips the attachment here; the other overload also
                // skips when the name is null. The stream is handed to Attachment as it is, and
                // StoreSentMessage rewinds it before Send reads it.
                if (attachName != "")
                {
                    Attachment data = new Attachment(attachFile, attachName);
                    message.Attachments.Add(data);
                }
                message.Priority = priority;

                // OnFailure asks the server for a delivery-status notice only when delivery fails.
                // IsBodyHtml makes clients render the body as HTML.
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;
                // The copy is saved before Send, with no template linked. Because the stream is
                // rewound after it is read, Send below gets the attachment from its first byte. If
                // Send then throws, the catch only logs and returns false; nothing here removes
                // the stored record.
                StoreSentMessage(message, null, attachFile, attachName);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMail (subject=" + subject + ") ", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMail (subject=" + subject + ") " + ex.ToString(), Log.ERROR);
                return false;
            }
        }


        /// <summary>
        /// Same flow as the overload above, except that the caller names the sender record through
        /// specificSource and a null attachName also means no attachment.
        /// </summary>
        public static bool SendMail(string specificSource, string subject, string body, string to, System.IO.Stream attachFile, string attachName, MailPriority priority)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = new Gen_MailAddressDao().Load(specificSource);
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                MailAddress from = new MailAddress(mailaddr.Mail);
                message.From = from;
                message.Subject = from.ToString();

                MailAddress mailto = new MailAddress(to);
                message.To.Add(mailto);

                message.Subject = subject;
                message.Body = body;
                // Both null and "" mean no attachment, so callers may pass either when they have
                // no file.
                if (!String.IsNullOrEmpty(attachName))
                {
                    Attachment data = new Attachment(attachFile, attachName);
                    message.Attachments.Add(data);
                }
                message.Priority = priority;

                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;
                StoreSentMessage(message, null, attachFile, attachName);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMail (subject=" + subject + ") ", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMail (subject=" + subject + ") " + ex.ToString(), Log.ERROR);
                return false;
            }
        }

        //---------------------------------- INICIO SECCION DE GENERICOS ---------------------------------

        #region Generic functions

        public static Boolean SendMailErrorOnCatchOnDataAccess(string exceptionMessage)
        {
            // Alerts the management mailbox about a data-access exception. It makes sure a Burrow
            // workspace exists, loads the sender, template and company and application names with
            // the OnError loaders, and collects the call stack. It finds the calling method and
            // the current user, fills $1 to $5 and mails the management address itself. It returns
            // false when the template is inactive or when any step throws.
            try
            {
                BurrowFramework bp = new BurrowFramework();
                // When the existing workspace is not ready, a new BurrowFramework is built and
                // InitWorkSpace is called, so the DAO loads below have a workspace to run in. A
                // ready workspace is used unchanged.
                if (!bp.WorkSpaceIsReady)
                {
                    bp = new BurrowFramework();
                    bp.InitWorkSpace();
                }

                // This factory is used only for the user lookup further down.
                IDaoFactory myDaoFactory = new DaoFactory();

                // The sender, the template and both system options are all read through the
                // OnError variants of the loaders; the rest of this class uses the plain Load and
                // LoadByCode methods.
                Gen_MailAddress mailaddr = new Gen_MailAddressDao().LoadOnError("GARNEREXMANAGEMENT");

                Gen_MailConstant mailconstant = new Gen_MailConstantDao().LoadByCodeOnError("MAIL_DATAACCESS_CATCH_ERROR");

                Gen_SystemOption systemOptionCompanyName = new Gen_SystemOptionDao().LoadOnError("COMPANY_NAME");

                Gen_SystemOption systemOptionApplicationName = new Gen_SystemOptionDao().LoadOnError("WEB_SYS_APPLICATIONNAME");

                // An inactive template ends the method here, but only after all four loads above
                // have already run.
                if (!mailconstant.IsActive)
                    return false;

                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                // A null or empty application name becomes a fixed default before $appName is
                // replaced. Only the option object held in memory is changed.
                if (string.IsNullOrEmpty(systemOptionApplicationName.Value))
                {
                    systemOptionApplicationName.Value = "Integra";
                }

                // $appName is replaced in both the subject and the body, the same substitution
                // InitializeMailConstant performs for the other templates.
                mailconstant.Subject = mailconstant.Subject.Replace("$appName", systemOptionApplicationName.Value);
                mailconstant.Body    = mailconstant.Body.Replace("$appName", systemOptionApplicationName.Value);


                string objectType = "";
                string methodName = "";
                string stackTrace = "";

                // StackTrace(1) skips this method's own frame, so frame 0 is the method that
                // called SendMailErrorOnCatchOnDataAccess.
                StackTrace st = new StackTrace(1);

                // Adds one "Name --> Full.Type.Name<br>" entry per frame, innermost first, and
                // skips frames without method info. For example, a call from Load in A.Dao, itself
                // called from Save in B.Page, gives "Load --> A.Dao<br>Save --> B.Page<br>".
                foreach (StackFrame sf in st.GetFrames())
                {
                    MethodBase mb = sf.GetMethod();
                    if (mb != null) stackTrace = stackTrace + mb.Name + " --> " + mb.DeclaringType.FullName + "<br>";
                }

                // Frame 1 is the caller's caller. In the example above methodName becomes "Save"
                // and objectType "B.Page". With fewer than two frames both stay empty.
                if (st.GetFrames().Length >= 2)
                {
                    MethodBase method = st.GetFrame(1).GetMethod();

                    methodName = method.Name;
                    objectType = method.DeclaringType.FullName;
                }

				// These instances are placeholders; both are replaced by the DAO load and its
				// Employee property just below.
				Gen_User user = new Gen_User();
                Orh_Emp_Employee employee = new Orh_Emp_Employee();

                Dictionary<string, object> criteriaUser = new Dictionary<string, object>();

                // Inside an HTTP request the login is the request's identity name. Otherwise it
                // comes from the CallContext slot "UserLogin", and if that slot is empty the
                // ToString call throws and the method returns false.
                if (HttpContext.Current != null)
                {
                    criteriaUser.Add("Login", HttpContext.Current.User.Identity.Name);
                }
                else
                {
                    criteriaUser.Add("Login", CallContext.GetData("UserLogin").ToString());
                }

                // Loads the Gen_User whose Login matches. Its Employee may be null, which is
                // handled when $4 is filled.
                user = myDaoFactory.GetGen_UserDao().Load(criteriaUser);
                employee = user.Employee;

                // The company name goes on a fixed first line ahead of the template body, so it
                // appears even when the template does not mention it.
                string body = "COMPANY: " + systemOptionCompanyName.Value + "<br>" + mailconstant.Body;

                // A null exception message is treated as empty text from here on, both in the log
                // line and in the body.
                if (exceptionMessage == null) 
                {
                    exceptionMessage = "";
                } 

                // $1 gets the type, $2 the method and $3 the login. The stack trace is appended
                // after these three but before $4 and $5 are filled, so those two later
                // replacements also scan the trace text.
                body = body.Replace("$1", objectType);
                body = body.Replace("$2", methodName);
                body = body.Replace("$3", user.Login);
                body = body + "<br><br>" + stackTrace + "<br>";

                // $4 holds "Name Surname. ID: n" when an employee is linked; otherwise it gets a
                // fixed Spanish note that no employee is linked.
                if (employee != null)
                {
                    body = body.Replace("$4", employee.Name + " " + employee.Surname + ". ID: " + employee.ID.ToString());
                }
                else
                {
                    body = body.Replace("$4", "No existe empleado asociado a este usuario");
                }
                // $5 is the server's local time in the current culture's default format.
                body = body.Replace("$5", DateTime.Now.ToString());

                MailMessage message = new MailMessage();

                message.Subject = mailconstant.Subject;
                // The final body is wrapper open, then company line, template and trace, then the
                // exception message, then wrapper close. The exception message is inserted without
                // HTML encoding.
                message.Body = FORMAT_START_MAIL + body + exceptionMessage + FORMAT_END_MAIL;
                message.From = new MailAddress(mailaddr.Mail);
                // Sender and recipient are the same configured address, so the alert goes back to
                // the mailbox it is sent from.
                message.To.Add(new MailAddress(mailaddr.Mail));
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                // Stored with the template object, so the saved record points at this error
                // template.
                StoreSentMessage(message, mailconstant);

                smtpClient.Send(message);
                Log.Write("SendMailErrorOnCatchOnDataAccess. Objecttype: " + objectType + "; exceptionMSG: " + exceptionMessage, Log.DEBUG);

                return true;
            }
            catch (Exception ex)
            {
                // Log.Write takes a third argument of false here, unlike the other log calls. Any
                // failure gives false; nothing is rethrown to the data-access code that called
                // this method.
                Log.Write(ex.Message, Log.ERROR, false);
                return false;
            }
        }

        #endregion 

        #region PROJECTS

        #region PROJECT

        /// <summary>
        /// Tells the project responsible, with the projects mailbox on CC, that the project was
        /// rejected. The next two methods share this exact flow, link and state gate and differ
        /// only in template; the approval one also fills $STATE.
        /// </summary>
        public static Boolean SendMailProjectRejected(Prj_ActionPlanItem project, string responsibleName, string remarks)
        {
            try
            {
                MailMessage message = new MailMessage();
                // InitializeMailInfo returns the administrator record instead of "PROJECTS" when
                // the always-admin option is "Y".
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                // InitializeMailConstant has already replaced $appName and $pathOptima by the time
                // IsActive is checked.
                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_REJECTPROJECT");
                if (!constantMessage.IsActive)
                    return false;

                // The value of the path option is the base URL of the link built below.
                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                // The project ID and the page tag are each run through RijndaelMethod.Encrypt with
                // the same second argument. The link is base + "?ReturnUrl=" + page path, where
                // %3F and %26 are the URL-encoded ? and &, so the whole inner query stays one
                // ReturnUrl value:
                // base?ReturnUrl=web/project/Project.aspx%3Fsource=<enc>%26projectID=<enc>.
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                // The approval-related mails use the "projectsapproval" tag; most of the others
                // use "myprojects".
                String param2 = "projectsapproval";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                // The subject takes shortName as it is, because a subject is plain text. Body
                // values go through HtmlEncode so markup characters show literally: a name "R&D"
                // stays "R&D" in the subject but becomes "R&amp;D" in the body.
                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.shortName);
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsibleName));
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                // Remarks go through StringParser.parseTextToHtml rather than HtmlEncode, so they
                // reach $COMMENTS in whatever form that helper produces.
                message.Body = message.Body.Replace("$COMMENTS", StringParser.parseTextToHtml(remarks, false));
                message.Body = message.Body.Replace("$LINK", link);

                // The responsible is reloaded from project.Responsible.ID, and the address comes
                // from GetEmployeeMail, which falls back to the personal email when the work email
                // is empty.
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                
                message.To.Add(GetEmployeeMail(responsible.ID));
                // The projects mailbox is copied on every rejection.
                message.CC.Add(new MailAddress(mailaddr.Mail));

                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                // State 'P' skips both storing and sending, yet the method still logs and returns
                // true, so a caller cannot tell a skipped mail from a sent one.
                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }
                    
                Log.Write("DEBUG: SendMailProjectRejected ", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectRejected: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Tells the project responsible, with the projects mailbox on CC, that the project was
        /// returned. It has the same recipients, link tag, placeholders and 'P' gate as the
        /// rejection mail; only the template differs.
        /// </summary>
        public static Boolean SendMailProjectReturn(Prj_ActionPlanItem project, string responsibleName, string remarks)
        {

            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                // A different template code is the only thing that separates this mail from the
                // rejection mail.
                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_RETURNPROJECT");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "projectsapproval";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;
                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.shortName);
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsibleName));
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$COMMENTS", StringParser.parseTextToHtml(remarks, false));
                message.Body = message.Body.Replace("$LINK", link);


                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);

                message.To.Add(GetEmployeeMail(responsible.ID));
                message.CC.Add(new MailAddress(mailaddr.Mail));

                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                // The same 'P' gate applies: no record and no send, but the result is still true.
                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }

                Log.Write("DEBUG: SendMailProjectReturn", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectReturn: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Tells the project responsible, with the projects mailbox on CC, that the project was
        /// approved, and also fills $STATE from the project's state after approval.
        /// </summary>
        public static Boolean SendMailProjectApproval(Prj_ActionPlanItem project, string responsibleName, string remarks)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_APPROVALPROJECT");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "projectsapproval";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.shortName);
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsibleName));
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$COMMENTS", StringParser.parseTextToHtml(remarks, false));
                message.Body = message.Body.Replace("$LINK", link);

                // 'A' puts PROJECT_STATE_APROVING into $STATE and 'G' puts
                // PROJECT_STATE_DETAILCHANGES. The default branch changes nothing, so other states
                // keep the literal $STATE.
                switch (project.State)
                {
                    case 'A':
                        message.Body = message.Body.Replace("$STATE", PROJECT_STATE_APROVING);
                        break;
                    case 'G':
                        message.Body = message.Body.Replace("$STATE", PROJECT_STATE_DETAILCHANGES);
                        break;
                    default:
                        break;
                }

                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);

                message.To.Add(GetEmployeeMail(responsible.ID));
                message.CC.Add(new MailAddress(mailaddr.Mail));

                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                // The 'P' gate is applied after the state switch, so a 'P' project never reaches
                // the state text in a sent mail.
                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }

                Log.Write("DEBUG: SendMailProjectReturn", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectReturn: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Tells the project responsible that a collaborator was given the listed items. usuario is
        /// the employee who made the change, and the task rows are built from listItemID. Only the
        /// responsible receives the mail.
        /// </summary>
        public static Boolean SendMailProjectNewCollaborator(Prj_ActionPlanItem project, string collaboratorName, List<int> listItemID, Orh_Emp_Employee usuario)
        {

            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_NEWCOLLABORATOR");
                if (!constantMessage.IsActive)
                    return false;

                // The link uses the "myprojects" tag, as do all the mails that follow.
                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;
                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                string tasks = "";

                // Loads each ID in list order, one DAO call per item, and adds one row with the
                // encoded code and the bold encoded name. IDs [12, 15] give two rows in that
                // order; an empty list leaves $TASKS empty.
                for (int i = 0; i < listItemID.Count; i++)
                {
                    Prj_ActionPlanItem item = new Prj_ActionPlanItemDao().Load(listItemID[i]);
                    tasks += "<tr><td>" + HttpUtility.HtmlEncode(item.Code) + "</td><td><b>" + HttpUtility.HtmlEncode(item.Name) + "</b></td><tr>";
                }

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.shortName);
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);

                String proyecto = "al proyecto";
                String tarea = "a la tarea";
                // Type 'P' gives "al proyecto" and every other type "a la tarea". These local
                // literals differ from the PROJECT_MESSAGE and TASK_MESSAGE constants used by the
                // collaborator mails below.
                if (project.Type == 'P')
                {
                    message.Body = message.Body.Replace("$TYPE", proyecto);
                }
                else
                {
                    message.Body = message.Body.Replace("$TYPE", tarea);
                }
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$COLLABORATOR_NAME", HttpUtility.HtmlEncode(collaboratorName));
                // People appear as Surname + " , " + Name, with a space before the comma; that
                // layout is repeated in several mails.
                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(usuario.Surname + " , " + usuario.Name));
                // The row HTML goes in without encoding, since its code and name parts were
                // already encoded when the rows were built.
                message.Body = message.Body.Replace("$TASKS", tasks);
                message.Body = message.Body.Replace("$LINK", link);
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Surname + " , " + responsible.Name));

                // The recipient is the responsible, resolved through GetEmployeeMail.
                message.To.Add(GetEmployeeMail(responsible.ID));
                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }
                Log.Write("DEBUG: SendMailProjectNewCollaborator", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectNewCollaborator: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        #endregion

        #region TASK

        /// <summary>
        /// Tells every address in personImplicated that a task was deleted. The addresses are read
        /// as text from the "Column1" column, with no lookup through GetEmployeeMail.
        /// </summary>
        public static Boolean SendMailProjectDeleteTask(Prj_ActionPlanItem project, string userName, Prj_ActionPlanItem task, DataTable personImplicated)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_DELETETASK");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");
                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.shortName);

                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Surname + " , " + responsible.Name));
                // Replace matches plain substrings, so "$TASK" also matches the first characters
                // of any longer placeholder that begins with it. A template used here must not
                // contain such a longer placeholder.
                message.Body = message.Body.Replace("$TASK", HttpUtility.HtmlEncode(task.Name));
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(userName));
                message.Body = message.Body.Replace("$LINK", link);

                // Each row's Column1 text goes into To through the string Add, which needs a
                // parseable, non-empty address. From is set only inside this loop, so it is
                // assigned only when at least one row exists.
                if (personImplicated.Rows.Count > 0)
                {
                    foreach (DataRow person in personImplicated.Rows)
                    {
                        message.To.Add(person["Column1"].ToString());
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                // The same 'P' gate as the other project mails applies.
                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }

                Log.Write("DEBUG: SendMailProjectDeleteTask", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                // The error log adds how many recipient rows were passed, to help match a failure
                // with its input.
                Log.Write("ERROR: SendMailProjectDeleteTask: " + ex.Message +  "; Destinos: " + personImplicated.Rows.Count.ToString(), Log.ERROR);
                return false;
            }
        }


        /// <summary>
        /// Tells the project responsible that the compliance percentage changed, naming the user
        /// who changed it.
        /// </summary>
        public static Boolean SendMailProjectChangeComplianceState(Prj_ActionPlanItem project, string userName,string state)
        {

            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_COMPLIANCECHANGE");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;




                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.shortName);

                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);


                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Surname + " , " + responsible.Name));
                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(userName));
                // The placeholder is spelled $STATE_VALU. The value gets a percent sign appended,
                // so "40" becomes "40%"; the caller passes only the number text.
                message.Body = message.Body.Replace("$STATE_VALU", state + "%");
                message.Body = message.Body.Replace("$LINK", link);
                // The only recipient is the responsible.
                message.To.Add(GetEmployeeMail(responsible.ID));
                message.From = new MailAddress(mailaddr.Mail);

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }

                Log.Write("DEBUG: SendMailProjectChangeComplianceState", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectChangeComplianceState: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        #endregion

        #region COLLABORATOR

        /// <summary>
        /// Tells the new collaborator (collaboratorID) about the items they were added to, with
        /// planned dates and the actual start for each. $MAIL carries the responsible's address for
        /// contact.
        /// </summary>
        public static Boolean SendMailProjectAddingCollaborator(Prj_ActionPlanItem project, List<int> listItemID, Orh_Emp_Employee usuario, int collaboratorID)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_ADDINGCOLLABORATOR");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;
                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                string tasks = "";

                // For each item, planned start and planned end show ToShortDateString, or "Sin
                // datos" when null. The actual start appears only when present and decides between
                // the two row layouts. An item with a planned start but no planned end and no
                // actual start shows the date, then "Sin datos", and no actual-start part.
                for (int i = 0; i < listItemID.Count; i++)
                {
                    Prj_ActionPlanItem item = new Prj_ActionPlanItemDao().Load(listItemID[i]);
                    string plannedStart = "";
                    string plannedEnd = "";
                    string actualStart = "";


                    if (item.ActualStart != null)
                    {
                        actualStart = actualStart + ((DateTime)item.ActualStart).ToShortDateString();
                    }

                    if (item.PlannedStart != null)
                    {
                        plannedStart = plannedStart + ((DateTime)item.PlannedStart).ToShortDateString();
                    }
                    else
                    {
                        plannedStart = plannedStart + "Sin datos";
                    }

                    if (item.PlannedEnd != null)
                    {
                        plannedEnd = plannedEnd + ((DateTime)item.PlannedEnd).ToShortDateString();
                    }
                    else
                    {
                        plannedEnd = plannedEnd + "Sin datos";
                    }

                    // The row with the actual start has three labelled dates; the other row has
                    // two.
                    if (item.ActualStart != null)
                    {
                        tasks = tasks + "<tr><td>" + HttpUtility.HtmlEncode(item.Code) + "</td><td><b>" + HttpUtility.HtmlEncode(item.Name) + "</b></td><td> Fecha de inicio planificada:<b>" + plannedStart + "</b> Fecha de fin planificada:<b>" + plannedEnd + "</b> Fecha de inicio real:<b>" + actualStart + "</b></td><tr>";
                    }
                    else
                    {
                        tasks = tasks + "<tr><td>" + HttpUtility.HtmlEncode(item.Code) + "</td><td><b>" + HttpUtility.HtmlEncode(item.Name) + "</td><td> Fecha de inicio planificada:<b>" + plannedStart + "</b> Fecha de fin planificada:<b>" + plannedEnd + "</b></td><tr>";
                    }
                }

                // For type 'P' the subject uses the project's own shortName. For any other type,
                // DependingProject(project.ID) supplies the parent item whose shortName is used.
                // The body's $PROJECT_NAME still takes project.Name from the item passed in.
                if (project.Type == 'P')
                {
                    message.Subject = message.Subject.Replace("$PROJECT_NAME", project.shortName);
                }
                else
                {
                    Prj_ActionPlanItem projectParent = new Prj_ActionPlanItemDao().DependingProject(project.ID);
                    message.Subject = message.Subject.Replace("$PROJECT_NAME", projectParent.shortName);
                }

                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);

                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Surname + " , " + responsible.Name));

                // Uses the class constants with a leading space, so the space is part of what
                // replaces $TYPE.
                String proyecto = PROJECT_MESSAGE;
                String tarea = TASK_MESSAGE;

                if (project.Type == 'P')
                {
                    message.Body = message.Body.Replace("$TYPE", proyecto);
                }
                else
                {
                    message.Body = message.Body.Replace("$TYPE", tarea);
                }


                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(usuario.Surname + " , " + usuario.Name));
                message.Body = message.Body.Replace("$TASKS", tasks);
                message.Body = message.Body.Replace("$LINK", link);

                string mail = "";

                // GetEmployeeMail runs up to three times here, each time with its own employee
                // load. $MAIL stays empty when the responsible has no address at all.
                if (GetEmployeeMail(responsible.ID) != "" && GetEmployeeMail(responsible.ID) != null)
                    mail += GetEmployeeMail(responsible.ID);

                message.Body = message.Body.Replace("$MAIL", mail);

                // The recipient is the collaborator, not the responsible.
                message.To.Add(GetEmployeeMail(collaboratorID));
                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }
                Log.Write("DEBUG: SendMailProjectAddingCollaborator", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectAddingCollaborator: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        #endregion
        
        #region DATES
        
        /// <summary>
        /// Tells one recipient group, chosen by messageType, which planned or actual dates of item
        /// changed inside project. fechas must have at least eight entries; a shorter list throws
        /// on indexing, which is caught and gives false.
        /// </summary>
        public static Boolean SendMailProjectChangeDates(Prj_ActionPlanItem item, int messageType, Prj_ActionPlanItem project, List<DateTime?> fechas, DataTable dtCollaborator, Orh_Emp_Employee user)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_DATECHANGEDATES");
                if (!constantMessage.IsActive)
                    return false;

                // From is set early here, before the template is filled.
                message.From = new MailAddress(mailaddr.Mail);
                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;
                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                // Subject and body put the code before the name, for example Code + " " +
                // shortName in the subject.
                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Code + " " + project.shortName);

                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Code + " " + project.Name));
                message.Body = message.Body.Replace("$TASK_NAME", HttpUtility.HtmlEncode(item.Code + " " + item.Name));

                // Index order: 0 and 1 are planned start old and new, 2 and 3 planned end old and
                // new, 4 and 5 actual start old and new, 6 and 7 actual end old and new.
                DateTime? fecIniAntP = fechas[0];
                DateTime? fecIniNueP = fechas[1];
                DateTime? fecFinAntP = fechas[2];
                DateTime? fecFinNueP = fechas[3];
                DateTime? fecIniAntR = fechas[4];
                DateTime? fecIniNueR = fechas[5];
                DateTime? fecFinAntR = fechas[6];
                DateTime? fecFinNueR = fechas[7];

                String modificacion = "";
                int cont = 0;

                // Nullable comparison treats two nulls as equal, null against a date as different,
                // and compares two dates by their full value including time. A change only in the
                // time part is therefore reported although ToShortDateString prints the same day
                // twice. Each changed pair adds an old line and a new line, with "Sin fecha " for
                // null.
                if (fecIniAntP != fecIniNueP)
                {
                    modificacion = modificacion + "Fecha de inicio planificado antigua:<b>" + (fecIniAntP == null ? "Sin fecha " : fecIniAntP.Value.ToShortDateString()) + "</b><br>";
                    modificacion = modificacion + "Fecha de inicio planificado nueva:<b>" + (fecIniNueP == null ? "Sin fecha " : fecIniNueP.Value.ToShortDateString()) + "</b><br>";
                    cont++;
                }

                if (fecFinAntP != fecFinNueP)
                {
                    modificacion = modificacion + "Fecha de fin planificado antigua:<b>" + (fecFinAntP == null ? "Sin fecha " : fecFinAntP.Value.ToShortDateString()) + "</b><br>";
                    modificacion = modificacion + "Fecha de fin planificado nueva:<b>" + (fecFinNueP == null ? "Sin fecha " : fecFinNueP.Value.ToShortDateString()) + "</b><br>";
                    cont++;
                }

                if (fecIniAntR != fecIniNueR)
                {
                    modificacion = modificacion + "Fecha de inicio real antigua:<b>" + (fecIniAntR == null ? "Sin fecha " : fecIniAntR.Value.ToShortDateString()) + "</b><br>";
                    modificacion = modificacion + "Fecha de inicio real nueva:<b>" + (fecIniNueR == null ? "Sin fecha " : fecIniNueR.Value.ToShortDateString()) + "</b><br>";
                    cont++;
                }

                if (fecFinAntR != fecFinNueR)
                {
                    modificacion = modificacion + "Fecha de fin real antigua:<b>" + (fecFinAntR == null ? "Sin fecha " : fecFinAntR.Value.ToShortDateString()) + "</b><br>";
                    modificacion = modificacion + "Fecha de fin real nueva:<b>" + (fecFinNueR == null ? "Sin fecha " : fecFinNueR.Value.ToShortDateString()) + "</b><br>";
                    cont++;
                }

                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(user.Surname + " , " + user.Name));
                // When no pair differs, $LIST becomes empty and the mail is still built.
                message.Body = message.Body.Replace("$LIST", modificacion);
                message.Body = message.Body.Replace("$LINK", link);

                // Three separate ifs; since the constants differ, at most one runs. Any other
                // messageType adds no recipient and leaves $INFO in the body.
                if (messageType == MESSAGE_RESPONSIBLE_PROJECT)
                {
                    Log.Write("DEBUG: SendMailProjectChangeDates.Mail enviado al responsable del proyecto", Log.DEBUG);
                    message.Body = message.Body.Replace("$INFO", RESPONSIBLE_PROJECT_MESSAGE);
                    // The project responsible's address comes straight from
                    // project.Responsible.ID, with no separate employee reload.
                    message.To.Add(GetEmployeeMail(project.Responsible.ID));
                }

                if (messageType == MESSAGE_RESPONSIBLE_TASK)
                {
                    Log.Write("DEBUG: SendMailProjectChangeDates.Mail enviado al responsable de la tarea", Log.DEBUG);
                    message.Body = message.Body.Replace("$INFO", RESPONSIBLE_TASK_MESSAGE + TASK_MESSAGE.TrimStart());
                    // The task responsible comes from item.Responsible, not from the project.
                    message.To.Add(GetEmployeeMail(item.Responsible.ID));
                }

                if (messageType == MESSAGE_COLLABORATOR)
                {
                    message.Body = message.Body.Replace("$INFO", COLLABORATOR_TASK_MESSAGE + TASK_MESSAGE);
                    // Reads the first column of each row as an employee ID and skips the row equal
                    // to user.ID, so the person who made the change is not mailed. With rows [3,
                    // 7] and user.ID 7, only 3 is added. A DBNull in that column makes
                    // Convert.ToInt32 throw and the method return false.
                    if (dtCollaborator.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtCollaborator.Rows.Count; i++)
                        {
                            if (Convert.ToInt32(dtCollaborator.Rows[i].ItemArray[0]) != user.ID)
                            {
                                Log.Write("DEBUG: SendMailProjectChangeDates.Mail enviado al colaborador con id: " + dtCollaborator.Rows[i].ItemArray[0].ToString(), Log.DEBUG);
                                int id = Convert.ToInt32(dtCollaborator.Rows[i].ItemArray[0]);
                                message.To.Add(GetEmployeeMail(id));
                            }
                        }
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                if (project.State != 'P')
                {
                    // Logs the sender and the full recipient list just before storing and sending.
                    Log.Write("DEBUG: SendMailProjectChangeDates.Mail enviado desde " + message.From + " para " + message.To, Log.DEBUG);
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }

                Log.Write("DEBUG: SendMailProjectChangeDates", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                // Logs the messageType and the inner exception message, or "-" when there is none.
                Log.Write("ERROR: SendMailProjectChangeDates. Messagetype: " + messageType.ToString() + "; Mensaje: " + ex.Message, Log.ERROR);
                Log.Write("SendMailProjectChangeDates. InnerException:" + ((ex.InnerException != null) ? ex.InnerException.Message : "-"), Log.ERROR);
                return false;
            }
        }


        #endregion

        #region OTHERS

        /// <summary>
        /// Tells the project responsible which items the acting user (usuario) now collaborates on.
        /// The task table is the same one SendMailProjectAddingCollaborator builds, but the subject
        /// always uses the project's own shortName.
        /// </summary>
        public static Boolean SendMailProjectNewTasksCollaborator(Prj_ActionPlanItem project, List<int> listItemID, Orh_Emp_Employee usuario)
        {

            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_NEWTASKCOLLABORATOR");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;
                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                string tasks = "";

                // The row building matches the adding-collaborator mail: "Sin datos" for a missing
                // planned date and an actual-start part only when one exists.
                for (int i = 0; i < listItemID.Count; i++)
                {
                    Prj_ActionPlanItem item = new Prj_ActionPlanItemDao().Load(listItemID[i]);
                    string plannedStart = "";
                    string plannedEnd = "";
                    string actualStart = "";


                    if (item.ActualStart != null)
                    {
                        actualStart = actualStart + ((DateTime)item.ActualStart).ToShortDateString();
                    }

                    if (item.PlannedStart != null)
                    {
                        plannedStart = plannedStart + ((DateTime)item.PlannedStart).ToShortDateString();
                    }
                    else
                    {
                        plannedStart = plannedStart + "Sin datos";
                    }

                    if (item.PlannedEnd != null)
                    {
                        plannedEnd = plannedEnd + ((DateTime)item.PlannedEnd).ToShortDateString();
                    }
                    else
                    {
                        plannedEnd = plannedEnd + "Sin datos";
                    }

                    if (item.ActualStart != null)
                    {
                        tasks = tasks + "<tr><td>" + HttpUtility.HtmlEncode(item.Code) + "</td><td><b>" + HttpUtility.HtmlEncode(item.Name) + "</b></td><td> Fecha de inicio planificada:<b>" + plannedStart + "</b> Fecha de fin planificada:<b>" + plannedEnd + "</b> Fecha de inicio real:<b>" + actualStart + "</b></td><tr>";
                    }
                    else
                    {
                        tasks = tasks + "<tr><td>" + HttpUtility.HtmlEncode(item.Code) + "</td><td><b>" + HttpUtility.HtmlEncode(item.Name) + "</td><td> Fecha de inicio planificada:<b>" + plannedStart + "</b> Fecha de fin planificada:<b>" + plannedEnd + "</b></td><tr>";
                    }
                }

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.shortName);
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);

                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Surname + " , " + responsible.Name));

                // Uses the "al proyecto"/"a la tarea" literals rather than the class constants.
                String proyecto = "al proyecto";
                String tarea = "a la tarea";
                if (project.Type == 'P')
                {
                    message.Body = message.Body.Replace("$TYPE", proyecto);
                }
                else
                {
                    message.Body = message.Body.Replace("$TYPE", tarea);
                }

                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(usuario.Surname + " , " + usuario.Name));
                message.Body = message.Body.Replace("$TASKS", tasks);
                message.Body = message.Body.Replace("$LINK", link);
                // The only recipient is the responsible.
                message.To.Add(GetEmployeeMail(responsible.ID));
                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }
                Log.Write("DEBUG: SendMailProjectNewTasksCollaborator", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectNewTasksCollaborator: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Sends the new employee's record to the address held in academicSecretaryMail. The
        /// "PROJECTS" record supplies only the SMTP settings and a fallback sender. There is no
        /// state gate; the mail is always stored and sent when the template is active.
        /// </summary>
        public static Boolean SendMailProjectNewEmployee(Gen_User user, Orh_Emp_Employee newEmployee, Gen_SystemOption academicSecretaryMail)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");

                // The employee is reloaded by ID, so every field below comes from the stored
                // record and not from the object the caller built.
                newEmployee = new Orh_Emp_EmployeeDao().Load(newEmployee.ID);

                // Mail on the loaded sender record is replaced by the secretary's address, so the
                // fallback From further down also uses the secretary's address.
                mailaddr.Mail = academicSecretaryMail.Value;
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_NEWEMPLOYEE");
                if (!constantMessage.IsActive)
                    return false;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;
                // With a linked employee, the requester's name, surname and email fill the request
                // placeholders. Without one, the login goes in the name slot and the surname and
                // mail slots become empty.
                if (user.Employee != null)
                {
                    message.Body = message.Body.Replace("$REQUESTNAME", HttpUtility.HtmlEncode(user.Employee.Name));
                    message.Body = message.Body.Replace("$REQUESTSURNAME", HttpUtility.HtmlEncode(user.Employee.Surname));
                    message.Body = message.Body.Replace("$REQUESTMAIL", HttpUtility.HtmlEncode(user.Employee.Email));
                }
                else
                {
                    message.Body = message.Body.Replace("$REQUESTNAME", HttpUtility.HtmlEncode(user.Login));
                    message.Body = message.Body.Replace("$REQUESTSURNAME", "");
                    message.Body = message.Body.Replace("$REQUESTMAIL", "");
                    // Removes every literal ",  ()" from the body once the surname and mail slots
                    // have been emptied, so the separator text around them does not remain.
                    message.Body = message.Body.Replace(",  ()", "");
                }

                message.Body = message.Body.Replace("$NAME", HttpUtility.HtmlEncode(newEmployee.Name));
                message.Body = message.Body.Replace("$SURNAME", HttpUtility.HtmlEncode(newEmployee.Surname));
                message.Body = message.Body.Replace("$CARDID", HttpUtility.HtmlEncode(newEmployee.CardID));
                // A null gender or birth date becomes empty text. Otherwise the value's ToString
                // or ToShortDateString is inserted without encoding.
                if (newEmployee.Gender != null)
                {
                    message.Body = message.Body.Replace("$GENDER", newEmployee.Gender.Value.ToString());
                }
                else
                {
                    message.Body = message.Body.Replace("$GENDER", "");
                }
                if (newEmployee.BirthDate != null)
                {
                    message.Body = message.Body.Replace("$BIRTHDATE", newEmployee.BirthDate.Value.ToShortDateString());
                }
                else
                {
                    message.Body = message.Body.Replace("$BIRTHDATE", "");
                }
                message.Body = message.Body.Replace("$CODE", HttpUtility.HtmlEncode(newEmployee.Code));
                if (newEmployee.CostCenter != null)
                {
                    // Cost-centre, work-centre and contract-type names go in without HtmlEncode,
                    // unlike the employee's own text fields.
                    message.Body = message.Body.Replace("$COSTCENTER", newEmployee.CostCenter.Name);
                }
                else
                {
                    message.Body = message.Body.Replace("$COSTCENTER", "");
                }

                if (newEmployee.WorkCenter != null)
                {
                    message.Body = message.Body.Replace("$CENTER", newEmployee.WorkCenter.Name);
                }
                else
                {
                    message.Body = message.Body.Replace("$CENTER", "");
                }

                // Status 'A' gives "Activo"; any other value, including unset, gives "Externo".
                if (newEmployee.Status == 'A')
                {
                    message.Body = message.Body.Replace("$TYPE", "Activo");
                }
                else
                {
                    message.Body = message.Body.Replace("$TYPE", "Externo");
                }

                if (newEmployee.Type != null)
                {
                    message.Body = message.Body.Replace("$CONTRACTTYPE", newEmployee.Type.Name);
                }
                else
                {
                    message.Body = message.Body.Replace("$CONTRACTTYPE", "");
                }
                message.Body = message.Body.Replace("$MAIL", HttpUtility.HtmlEncode(newEmployee.Email));
                message.Body = message.Body.Replace("$PHONE", HttpUtility.HtmlEncode(newEmployee.WorkPhoneNumber));
                message.Body = message.Body.Replace("$REMARKS", HttpUtility.HtmlEncode(newEmployee.Remarks));
                // The secretary's address is both the recipient and, through the overwritten
                // sender record, the fallback From.
                message.To.Add(academicSecretaryMail.Value);

                if (user.Employee != null)
                {
                    // A linked requester sends under their own employee email, so that address
                    // must parse or the method returns false.
                    message.From = new MailAddress(user.Employee.Email);
                }
                else
                {
                    message.From = new MailAddress(mailaddr.Mail);
                }
                
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                StoreSentMessage(message, constantMessage);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectNewEmployee", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectNewEmployee: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Tells the project responsible and the collaborators that a document was added, leaving
        /// out the acting user. The subject shows the document's shortName and the body its full,
        /// encoded name.
        /// </summary>
        public static bool SendMailAddingDocuments(DataTable dtCollaborators, int documentID, Prj_ActionPlanItem project, Orh_Emp_Employee user)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);

                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_ADDINGDOCUMENTS");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                // The document is loaded by documentID; its shortName fills $DOCUMENT in the
                // subject and its encoded Name fills $DOCUMENT in the body.
                Prj_ActionPlanDocument document = new Prj_ActionPlanDocumentDao().Load(documentID);

                message.Subject = message.Subject.Replace("$DOCUMENT", document.shortName);
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);

                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Surname + " , " + responsible.Name));

                String proyecto = "al proyecto";
                String tarea = "a la tarea";
                if (project.Type == 'P')
                {
                    message.Body = message.Body.Replace("$TYPE", proyecto);
                }
                else
                {
                    message.Body = message.Body.Replace("$TYPE", tarea);
                }

                message.Body = message.Body.Replace("$DOCUMENT", HttpUtility.HtmlEncode(document.Name));
                message.Body = message.Body.Replace("$LINK", link);
                message.From = new MailAddress(mailaddr.Mail);

                // The responsible is added unless user compares equal, through !=, to the
                // responsible object loaded just above.
                if (user != responsible)
                {
                    message.To.Add(GetEmployeeMail(responsible.ID));
                }

                if (dtCollaborators.Rows.Count > 0)
                {
                    for (int i = 0; i < dtCollaborators.Rows.Count; i++)
                    {
                        // A null user lets every collaborator row through; otherwise the row whose
                        // first column equals user.ID is skipped. Rows [3, 7, 9] with user.ID 7
                        // mail 3 and 9.
                        if (user == null || Convert.ToInt32(dtCollaborators.Rows[i].ItemArray[0]) != user.ID)
                        {
                            int id = Convert.ToInt32(dtCollaborators.Rows[i].ItemArray[0]);
                            message.To.Add(GetEmployeeMail(id));
                            message.From = new MailAddress(mailaddr.Mail);
                        }
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                // The same 'P' gate: no record and no send, but the result is still true.
                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }
                Log.Write("DEBUG: SendMailAddingDocuments", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailAddingDocuments: " + ex.Message, Log.ERROR);
                return false;
            }

        }

        /// <summary>
        /// Tells a removed collaborator which tasks were taken from them, naming the user who
        /// removed them.
        /// </summary>
        public static bool SendMailDeleteCollaborator(Prj_ActionPlanItem project, int collaborator, Orh_Emp_Employee user, List<int> deletedTasks)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_DELETECOLLABORATOR");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                Prj_ActionPlanItem item;

                // For type 'P' the same project is reloaded; otherwise
                // DependingProject(project.ID) gives the parent. That item's names fill the
                // subject and body, while $TYPE still follows project.Type.
                if (project.Type == 'P')
                {
                    item = new Prj_ActionPlanItemDao().Load(project.ID);
                }
                else
                {
                    item = new Prj_ActionPlanItemDao().DependingProject(project.ID);
                }

                message.Subject = message.Subject.Replace("$PROJECT_NAME", item.shortName);

                // The acting user is reloaded by ID to get the name for $USER_NAME; the
                // collaborator is loaded to get their ID for the recipient lookup.
                Orh_Emp_Employee userChanger = new Orh_Emp_EmployeeDao().Load(user.ID);
                Orh_Emp_Employee collaboratorEmployee = new Orh_Emp_EmployeeDao().Load(collaborator);

                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(item.Name));
                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(userChanger.Surname + " , " + userChanger.Name));

                String proyecto = PROJECT_MESSAGE;
                String tarea = TASK_MESSAGE;

                if (project.Type == 'P')
                {
                    message.Body = message.Body.Replace("$TYPE", proyecto);
                }
                else
                {
                    message.Body = message.Body.Replace("$TYPE", tarea);
                }

                message.Body = message.Body.Replace("$LINK", link);
                List<String> listNames = new List<String>();

                // Each deleted ID is loaded, null results are skipped, and the encoded names are
                // joined with "<br>". IDs [4, 9] where 9 no longer loads give only item 4's name,
                // with no separator. An empty list leaves $TASKS empty.
                foreach (int itemID in deletedTasks)
                {
                    Prj_ActionPlanItem deletedItem = new Prj_ActionPlanItemDao().Load(itemID);

                    if (deletedItem != null)
                        listNames.Add(HttpUtility.HtmlEncode(deletedItem.Name));
                }

                message.Body = message.Body.Replace("$TASKS", string.Join("<br>", listNames.ToArray()));
                message.To.Add(GetEmployeeMail(collaboratorEmployee.ID));
                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }

                Log.Write("DEBUG: SendMailDeleteCollaborator", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailDeleteCollaborator: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Reports a change to a budget indicator with the item's target, actual and difference,
        /// and for non-'O' indicators the project totals as well. It goes to the responsible and to
        /// every collaborator except user.
        /// </summary>
        public static bool SendMailBudgetChange(System.Data.DataTable dtCollaborators, Prj_ActionPlanIndicator indicator, Prj_ActionPlanItem project, Orh_Emp_Employee user, 
                                                double actualTarget, double actualActual, double actualDifference, double targetTarget, double targetActual, double targetDifference)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_BUDGETCHANGE");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                string proyecto = "del proyecto";
                string tarea = "de la tarea";

                // The same "del proyecto"/"de la tarea" text fills $TYPE in both the subject and
                // the body.
                if (project.Type == 'P')
                {
                    message.Body = message.Body.Replace("$TYPE", proyecto);
                    message.Subject = message.Subject.Replace("$TYPE", proyecto);
                }
                else
                {
                    message.Body = message.Body.Replace("$TYPE", tarea);
                    message.Subject = message.Subject.Replace("$TYPE", tarea);
                }

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.shortName);
                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(user.Surname + ", " + user.Name));
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$INDICATOR", HttpUtility.HtmlEncode(indicator.Name));
                string budget = "";

                // Indicator type 'E' gives "Gastos", 'I' gives "Ingresos", and anything else gives
                // "No económicos".
                if (indicator.Type == 'E')
                {
                    budget = budget + "Gastos";
                }
                else if (indicator.Type == 'I')
                {
                    budget = budget + "Ingresos";
                }
                else
                {
                    budget = budget + "No económicos";
                }

                message.Body = message.Body.Replace("$BUDGET", budget);

                // Format "0.00" rounds to two decimals using the current culture's separator, so
                // 1234.567 becomes "1234.57".
                message.Body = message.Body.Replace("$A1", actualTarget.ToString("0.00"));
                message.Body = message.Body.Replace("$A2", actualActual.ToString("0.00"));
                message.Body = message.Body.Replace("$A3", actualDifference.ToString("0.00"));

                // Only type 'O' leaves out the project line. Otherwise the line shows target,
                // actual and difference: 1000, 750.5 and 249.5 become "1000.00/ 750.50/ 249.50".
                if (indicator.Type != 'O')
                {
                    string projectSituation = "<br>Estado del proyecto(objetivo/actual/desviación): <b>" + targetTarget.ToString("0.00") + "/ " + targetActual.ToString("0.00") + "/ " + targetDifference.ToString("0.00") + "</b>";
                    message.Body = message.Body.Replace("$PROJECT_INDICATOR", projectSituation);
                }
                else
                {
                    message.Body = message.Body.Replace("$PROJECT_INDICATOR", "");
                }

                message.Body = message.Body.Replace("$LINK", link);
                message.From = new MailAddress(mailaddr.Mail);
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);

                // As with documents, the responsible is added unless user compares equal to the
                // loaded responsible.
                if (user != responsible)
                {
                    message.To.Add(GetEmployeeMail(responsible.ID));
                }

                if (dtCollaborators.Rows.Count > 0)
                {
                    for (int i = 0; i < dtCollaborators.Rows.Count; i++)
                    {
                        // Skips the collaborator whose ID equals user.ID; user is read here with
                        // no null check before use.
                        if (Convert.ToInt32(dtCollaborators.Rows[i].ItemArray[0]) != user.ID)
                        {
                            int id = Convert.ToInt32(dtCollaborators.Rows[i].ItemArray[0]);
                            message.To.Add(GetEmployeeMail(id));
                            message.From = new MailAddress(mailaddr.Mail);
                        }
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                if (project.State != 'P')
                {
                    StoreSentMessage(message, constantMessage);
                    smtpClient.Send(message);
                }
                Log.Write("DEBUG: SendMailBudgetChange", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailBudgetChange: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Asks every administrator in dtAdministrators to review the project. The first column of
        /// each row is an employee ID resolved through GetEmployeeMail. There is no 'P' gate, so an
        /// active template always leads to store and send.
        /// </summary>
        public static bool SendMailAdministratorRevision(System.Data.DataTable dtAdministrators,Prj_ActionPlanItem project,Orh_Emp_Employee user)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_ADMINISTRATORSREVISION");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.shortName);
                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(user.Surname + ", " + user.Name));
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$LINK", link);

                // Every row is added; the acting user is not filtered out here.
                if (dtAdministrators.Rows.Count > 0)
                {
                    for (int i = 0; i < dtAdministrators.Rows.Count; i++)
                    {
                        int id = Convert.ToInt32(dtAdministrators.Rows[i].ItemArray[0]);
                        message.To.Add(GetEmployeeMail(id));
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;
                StoreSentMessage(message, constantMessage);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailAdministratorRevision", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailAdministratorRevision: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        #endregion

        #region SCHEDULE MAIL

        /// <summary>
        /// Sends the schedule summary for the begin-to-end period. SMTP settings and From come from
        /// the "SCHEDULE" record, and both the schedule and management mailboxes receive it. begin,
        /// end and realityInfo are inserted without encoding.
        /// </summary>
        public static Boolean SendMailReality(string begin, string end, string realityInfo)
        {
            try
            {
                MailMessage message = new MailMessage();
                // Both records go through InitializeMailInfo, so with the always-admin option both
                // resolve to the administrator record and To holds that address twice.
                Gen_MailAddress mailaddrGarnerexManagement = InitializeMailInfo("GARNEREXMANAGEMENT");
                Gen_MailAddress mailaddrSchedule = InitializeMailInfo("SCHEDULE");

                SmtpClient smtpClient = new SmtpClient(mailaddrSchedule.Smtp);
                if (mailaddrSchedule.IsAuth.HasValue)
                {
                    if (mailaddrSchedule.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddrSchedule.User, mailaddrSchedule.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("RMD_SCHEDULE_REALITY");
                if (!constantMessage.IsActive)
                    return false;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Body = message.Body.Replace("$BEGINDATE", begin);
                message.Body = message.Body.Replace("$ENDDATE", end);
                message.Body = message.Body.Replace("$REALITYINFO", realityInfo);

                message.From = new MailAddress(mailaddrSchedule.Mail);
                message.To.Add(new MailAddress(mailaddrSchedule.Mail));
                message.To.Add(new MailAddress(mailaddrGarnerexManagement.Mail));
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;
                StoreSentMessage(message, constantMessage);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailReality", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailReality: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Sends the planning summary to the same two mailboxes as the reality mail and also fills
        /// $WEEKNUMBER.
        /// </summary>
        public static Boolean SendMailPlanification(string begin, string end, string planInfo)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddrGarnerexManagement = InitializeMailInfo("GARNEREXMANAGEMENT");
                Gen_MailAddress mailaddrSchedule = InitializeMailInfo("SCHEDULE");

                SmtpClient smtpClient = new SmtpClient(mailaddrSchedule.Smtp);
                if (mailaddrSchedule.IsAuth.HasValue)
                {
                    if (mailaddrSchedule.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddrSchedule.User, mailaddrSchedule.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("RMD_SCHEDULE_PLANIFICATION");
                if (!constantMessage.IsActive)
                    return false;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Body = message.Body.Replace("$BEGINDATE", begin);
                message.Body = message.Body.Replace("$ENDDATE", end);
                // begin is parsed with Convert.ToDateTime in the current culture, and the week
                // number counts weeks that start on Monday, with week 1 the first week having at
                // least four days in the new year. A begin that does not parse throws and gives
                // false.
                int weekNumber = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(Convert.ToDateTime(begin), System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                message.Body = message.Body.Replace("$WEEKNUMBER", weekNumber.ToString());

                message.Body = message.Body.Replace("$PLANIFICATIONINFO", planInfo);

                message.From = new MailAddress(mailaddrSchedule.Mail);
                message.To.Add(new MailAddress(mailaddrSchedule.Mail));
                message.To.Add(new MailAddress(mailaddrGarnerexManagement.Mail));
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;
                StoreSentMessage(message, constantMessage);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailPlanification", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailPlanification: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        #endregion

        #region CAREER DEVELOPMENT

        /// <summary>
        /// Forwards an employee's career-development request to the "CAREERDEVELOPMENT" mailbox,
        /// which is both sender and recipient, at Normal priority.
        /// </summary>
        public static Boolean SendMailRequestCareerDevelopmentInformation(Orh_Emp_Employee emp, string jobname, string contentRequest)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("CAREERDEVELOPMENT");

                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_CAREERDEVELOPMENT_REQUESTINFO");
                if (!constantMessage.IsActive)
                    return false;

                // $1 is "Surname Name", raw in the subject and encoded in the body. $2 is the
                // current short date and time, and $3 the encoded job name.
                message.Subject = constantMessage.Subject.Replace("$1", emp.Surname + " " + emp.Name);
                message.Body = constantMessage.Body.Replace("$1", HttpUtility.HtmlEncode(emp.Surname + " " + emp.Name));
                message.Body = message.Body.Replace("$2", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                message.Body = message.Body.Replace("$3", HttpUtility.HtmlEncode(jobname));
                // $4 is the contract type name and $5 the work level name, each empty when the
                // reference is null.
                if (emp.Type != null)
                {
                    message.Body = message.Body.Replace("$4", emp.Type.Name);
                }
                else
                {
                    message.Body = message.Body.Replace("$4", "");
                }
                if (emp.WorkLevel != null)
                {
                    message.Body = message.Body.Replace("$5", emp.WorkLevel.Name);
                }
                else
                {
                    message.Body = message.Body.Replace("$5", "");
                }
                // $6 to $8 are the email, phone and request text, inserted without encoding.
                message.Body = message.Body.Replace("$6", emp.Email);
                message.Body = message.Body.Replace("$7", emp.WorkPhoneNumber);
                message.Body = message.Body.Replace("$8", contentRequest);

                message.To.Add(mailaddr.Mail);

                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.Normal;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;
                StoreSentMessage(message, constantMessage);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailRequestCareerDevelopmentInformation emp=" + emp.ID, Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                // The employee ID is put in front of the exception message in the log.
                Log.Write("ERROR: SendMailRequestCareerDevelopmentInformation: emp=" + emp.ID + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Tells the career-development mailbox that the responsible (empApprov) approved the
        /// process for empInDc, with mobility. $1 to $3 fill both subject and body; $4 to $6 give
        /// the approver's contact details and the request text.
        /// </summary>
        public static Boolean SendMailAcceptedDCProcessByResponsible(Orh_Emp_Employee empApprov, Orh_Emp_Employee empInDc, string type, string contentRequest)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("CAREERDEVELOPMENT");

                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_CAREERDEVELOPMENT_RESPAPPROVALWITHMOVILITY");
                if (!constantMessage.IsActive)
                    return false;

                // The subject takes the names raw; the body takes them encoded.
                message.Subject = constantMessage.Subject.Replace("$1", empInDc.Surname + " " + empInDc.Name);
                message.Subject = message.Subject.Replace("$2", empApprov.Surname + " " + empApprov.Name);
                message.Subject = message.Subject.Replace("$3", type);
                message.Body = constantMessage.Body.Replace("$1", HttpUtility.HtmlEncode(empInDc.Surname + " " + empInDc.Name));
                message.Body = message.Body.Replace("$2", HttpUtility.HtmlEncode(empApprov.Surname + " " + empApprov.Name));
                message.Body = message.Body.Replace("$3", type);
                message.Body = message.Body.Replace("$4", empApprov.Email);
                message.Body = message.Body.Replace("$5", empApprov.WorkPhoneNumber);
                message.Body = message.Body.Replace("$6", contentRequest);

                message.To.Add(mailaddr.Mail);

                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.Normal;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;
                StoreSentMessage(message, constantMessage);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailAcceptedDCProcessByResponsible empApprov=" +empApprov.ID+ "empInDc=" + empInDc.ID, Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailAcceptedDCProcessByResponsible: empApprov=" + empApprov.ID + "empInDc=" + empInDc.ID +" "+ ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Same as the approval with mobility, but uses the without-mobility template and also
        /// fills $7 with the reason and $8 with the date text, both raw.
        /// </summary>
        public static Boolean SendMailAcceptedDCProcessByResponsibleWithoutMobility(Orh_Emp_Employee empApprov, Orh_Emp_Employee empInDc, string type, string motivationtorejectmov,
                                                                                    string datetomov, string contentRequest)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("CAREERDEVELOPMENT");

                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_CAREERDEVELOPMENT_RESPAPPROVALWITHOUTMOVILITY");
                if (!constantMessage.IsActive)
                    return false;

                message.Subject = constantMessage.Subject.Replace("$1", empInDc.Surname + " " + empInDc.Name);
                message.Subject = message.Subject.Replace("$2", empApprov.Surname + " " + empApprov.Name);
                message.Subject = message.Subject.Replace("$3", type);
                message.Body = constantMessage.Body.Replace("$1", HttpUtility.HtmlEncode(empInDc.Surname + " " + empInDc.Name));
                message.Body = message.Body.Replace("$2", HttpUtility.HtmlEncode(empApprov.Surname + " " + empApprov.Name));
                message.Body = message.Body.Replace("$3", type);
                message.Body = message.Body.Replace("$4", empApprov.Email);
                message.Body = message.Body.Replace("$5", empApprov.WorkPhoneNumber);
                message.Body = message.Body.Replace("$6", contentRequest);
                message.Body = message.Body.Replace("$7", motivationtorejectmov);
                message.Body = message.Body.Replace("$8", datetomov);

                message.To.Add(mailaddr.Mail);

                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.Normal;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;
                StoreSentMessage(message, constantMessage);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailAcceptedDCProcessByResponsibleWithoutMobility empApprov=" + empApprov.ID + "empInDc=" + empInDc.ID, Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailAcceptedDCProcessByResponsibleWithoutMobility: empApprov=" + empApprov.ID + "empInDc=" + empInDc.ID + " " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Rejection by the responsible; the placeholders are the same as in the approval with
        /// mobility, only the template differs.
        /// </summary>
        public static Boolean SendMailRejectedDCProcessByResponsible(Orh_Emp_Employee empApprov, Orh_Emp_Employee empInDc, string type, string contentRequest)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("CAREERDEVELOPMENT");

                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_CAREERDEVELOPMENT_RESPREJECT");
                if (!constantMessage.IsActive)
                    return false;

                message.Subject = constantMessage.Subject.Replace("$1", empInDc.Surname + " " + empInDc.Name);
                message.Subject = message.Subject.Replace("$2", empApprov.Surname + " " + empApprov.Name);
                message.Subject = message.Subject.Replace("$3", type);
                message.Body = constantMessage.Body.Replace("$1", HttpUtility.HtmlEncode(empInDc.Surname + " " + empInDc.Name));
                message.Body = message.Body.Replace("$2", HttpUtility.HtmlEncode(empApprov.Surname + " " + empApprov.Name));
                message.Body = message.Body.Replace("$3", type);
                message.Body = message.Body.Replace("$4", empApprov.Email);
                message.Body = message.Body.Replace("$5", empApprov.WorkPhoneNumber);
                message.Body = message.Body.Replace("$6", contentRequest);

                message.To.Add(mailaddr.Mail);

                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.Normal;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;
                StoreSentMessage(message, constantMessage);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailRejectedDCProcessByResponsible empApprov=" + empApprov.ID + "empInDc=" + empInDc.ID, Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailRejectedDCProcessByResponsible: empApprov=" + empApprov.ID + "empInDc=" + empInDc.ID + " " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Tells the career-development mailbox about a bulk approval. $1 is the type, $2 the
        /// employee list and $3 the link, all raw. empApprov appears only in the log lines.
        /// </summary>
        public static Boolean SendMailDCMassiveApproval(Orh_Emp_Employee empApprov, string type, string listEmps, string link)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("CAREERDEVELOPMENT");

                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_CAREERDEVELOPMENT_MASSIVEAPPROVAL");
                if (!constantMessage.IsActive)
                    return false;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body.Replace("$1", type);
                message.Body = message.Body.Replace("$2", listEmps);
                message.Body = message.Body.Replace("$3", link);
                
                message.To.Add(mailaddr.Mail);

                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.Normal;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;
                StoreSentMessage(message, constantMessage);
                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailDCMassiveApproval empApprov=" + empApprov.ID + "string=" + type + " empids="+listEmps, Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailDCMassiveApproval: empApprov=" + empApprov.ID + "string=" + type + " empids=" + listEmps + " " +ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Forwards a request to add newEmp to project, made by requestEmp, to the "PROJECTS"
        /// mailbox, which is both sender and recipient.
        /// </summary>
        public static Boolean SendMailNewUserInProject(Orh_Emp_Employee newEmp, Orh_Emp_Employee requestEmp, Prj_ActionPlanItem project)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);

                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_NEWUSER");
                if (!constantMessage.IsActive)
                    return false;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Body = message.Body.Replace("$REQUESTNAME", HttpUtility.HtmlEncode(requestEmp.Name));
                message.Body = message.Body.Replace("$REQUESTSURNAME", HttpUtility.HtmlEncode(requestEmp.Surname));
                message.Body = message.Body.Replace("$REQUESTMAIL", HttpUtility.HtmlEncode(requestEmp.Email));
                // "$PROJECT" is also the start of "$PROJECT_NAME", and plain Replace would change
                // both, so a template for this mail must not contain the longer one.
                message.Body = message.Body.Replace("$PROJECT", HttpUtility.HtmlEncode(project.Name));

                message.Body = message.Body.Replace("$NAME", HttpUtility.HtmlEncode(newEmp.Name));
                message.Body = message.Body.Replace("$SURNAME", HttpUtility.HtmlEncode(newEmp.Surname));
                message.Body = message.Body.Replace("$CARDID", HttpUtility.HtmlEncode(newEmp.CardID));
                // A null work centre or contract type gives empty text. This mail uses
                // PersonalPhoneNumber and ContractType, where the new-employee mail uses
                // WorkPhoneNumber and Type.
                message.Body = message.Body.Replace("$CENTER", newEmp.WorkCenter != null ? newEmp.WorkCenter.Name : "");
                message.Body = message.Body.Replace("$PHONE", HttpUtility.HtmlEncode(newEmp.PersonalPhoneNumber));
                message.Body = message.Body.Replace("$MAIL", HttpUtility.HtmlEncode(newEmp.Email));
                message.Body = message.Body.Replace("$CONTRACTTYPE", newEmp.ContractType != null ? newEmp.ContractType.Name : "");
                message.Body = message.Body.Replace("$NOTES", HttpUtility.HtmlEncode(newEmp.Remarks));

                message.From = new MailAddress(mailaddr.Mail);
                message.To.Add(new MailAddress(mailaddr.Mail));
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                StoreSentMessage(message, constantMessage);

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailNewUser", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailNewUser: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        #endregion

        #region COURSES

        /// <summary>
        /// Asks the development-plan mailbox for training in one competence for one person. The
        /// template comes straight from LoadByCode, so $appName and $pathOptima are not replaced.
        /// The caller's fromEmail is both sender and CC. No sent copy is stored.
        /// </summary>
        public static Boolean SendMailDalbetroDevelopmentPlanSinglePerson(string compName, string levelRequired, string description, string expectedResults, string fromEmail)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("MAIL_DALBETRO_DEVELOPMENTPLAN");

                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = new Gen_MailConstantDao().LoadByCode("MAIL_DEVELOPMENTPLAN_DALBETRO_SINGLE");
                if (!constantMessage.IsActive)
                    return false;

                message.Subject = constantMessage.Subject.Replace("$COMPNAME", compName);

                // $NUMPERSONS is always "1". A non-empty level is wrapped, so "3" becomes " (nivel
                // 3)", and an empty level removes the placeholder. Description, course and
                // expected results go in raw.
                message.Body = constantMessage.Body.Replace("$NUMPERSONS", "1");
                if (!string.IsNullOrEmpty(levelRequired))
                {
                    message.Body = message.Body.Replace("$LEVELREQUIRED", " (nivel " + levelRequired + ")");
                }
                else
                {
                    message.Body = message.Body.Replace("$LEVELREQUIRED", "");
                }
                message.Body = message.Body.Replace("$DESCRIPTION", description);
                message.Body = message.Body.Replace("$COURSE", compName);
                message.Body = message.Body.Replace("$EXPECTEDRESULTS", expectedResults);
                
                message.From = new MailAddress(fromEmail);
                message.CC.Add(fromEmail);
                message.To.Add(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailDalbetroDevelopmentPlanSinglePerson", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailDalbetroDevelopmentPlanSinglePerson: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Sends one paragraph per competence row in dt, with person counts by level. dt must have
        /// the columns CompName, numBasic, numMedium, numAdvanced, numExpert and numOthers; a
        /// missing column throws and gives false.
        /// </summary>
        public static Boolean SendMailDalbetroDevelopmentPlanMultiplePersons(DataTable dt, string fromEmail)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("MAIL_DALBETRO_DEVELOPMENTPLAN");

                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = new Gen_MailConstantDao().LoadByCode("MAIL_DEVELOPMENTPLAN_DALBETRO_MULTIPLE");
                if (!constantMessage.IsActive)
                    return false;

                string data = "";
                foreach (DataRow dr in dt.Rows)
                {
                    string compName = dr["CompName"].ToString();
                    string basicN = dr["numBasic"].ToString();
                    string mediumN = dr["numMedium"].ToString();
                    string advancedN = dr["numAdvanced"].ToString();
                    string expertN = dr["numExpert"].ToString();
                    string othersN = dr["numOthers"].ToString();

                    // Levels are listed from Experto down to Básico, then the others without a
                    // level label. Only the exact text "0" is skipped, and "1" alone is singular.
                    // numExpert "3" and numBasic "1" give "3 personas (nivel Experto) <br>1
                    // persona (nivel Básico) <br>".
                    data = data + " <p> <b> COMPETENCIA/CONOCIMIENTO: " + compName + " </b> <br>";
                    if (expertN != "0")
                        data += expertN + " persona" + (expertN != "1" ? "s" : "") + " (nivel Experto) <br>";

                    if (advancedN != "0")
                        data += advancedN + " persona" + (advancedN != "1" ? "s" : "") + " (nivel Avanzado) <br>";

                    if (mediumN != "0")
                        data += mediumN + " persona" + (mediumN != "1" ? "s" : "") + " (nivel Medio) <br>";

                    if (basicN != "0")
                        data += basicN + " persona" + (basicN != "1" ? "s" : "") + " (nivel Básico) <br>";

                    if (othersN != "0")
                        data += othersN + " persona" + (othersN != "1" ? "s" : "") + " <br>";

                    data += "</p>";
                }

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body.Replace("$DATA", data);

                message.From = new MailAddress(fromEmail);
                message.To.Add(mailaddr.Mail);
                message.CC.Add(fromEmail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailDalbetroDevelopmentPlanMultiplePersons", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailDalbetroDevelopmentPlanMultiplePersons: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        #endregion

        #region PROJECT STATES

        /// <summary>
        /// First of the state-change notices. Each mails the "Column1" addresses in
        /// personImplicated, or one given address, straight through SMTP with no stored copy and no
        /// 'P' gate. This one fills the name, the responsible and the link.
        /// </summary>
        public static bool SendMailProjectPendendtToAprob(DataTable personImplicated, Prj_ActionPlanItem project, string remarks)
        {
            try
            {
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_PENDENTAPROB");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                // In this group the subject uses the full Name, not shortName.
                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                // The responsible is written Name + " " + Surname here, the reverse of the
                // "Surname , Name" form used in the earlier mails.
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Name + " " + responsible.Surname));
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$LINK", link);

                // Each row's Column1 text must be a non-empty, parseable address, and From is
                // assigned only inside this loop.
                if (personImplicated.Rows.Count > 0)
                {
                    foreach (DataRow person in personImplicated.Rows)
                    {
                        message.To.Add(person["Column1"].ToString());
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectPendendtToAprob", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectPendendtToAprob: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Execution notice: same recipients and placeholders as the pending-approval notice, with
        /// its own template.
        /// </summary>
        public static bool SendMailProjectInExecution(DataTable personImplicated, Prj_ActionPlanItem project, string remarks)
        {
            try
            {
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_EXECUTION");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Name + " " + responsible.Surname));
                message.Body = message.Body.Replace("$LINK", link);

                if (personImplicated.Rows.Count > 0)
                {
                    foreach (DataRow person in personImplicated.Rows)
                    {
                        message.To.Add(person["Column1"].ToString());
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectInExecution", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectInExecution: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Cancellation notice; also fills $USER_NAME with User and $COMMENTS with remarks. Here
        /// remarks go through HtmlEncode, not parseTextToHtml as in the rejection mails.
        /// </summary>
        public static bool SendMailProjectCanceled(DataTable personImplicated, Prj_ActionPlanItem project, string remarks, string User)
        {
            try
            {
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_CANCELPROJECT");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Name + " " + responsible.Surname));
                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(User));
                message.Body = message.Body.Replace("$COMMENTS", HttpUtility.HtmlEncode(remarks));
                message.Body = message.Body.Replace("$LINK", link);

                if (personImplicated.Rows.Count > 0)
                {
                    foreach (DataRow person in personImplicated.Rows)
                    {
                        message.To.Add(person["Column1"].ToString());
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectCanceled", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectCanceled: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Reactivation notice; fills $USER_NAME with User alongside the usual project
        /// placeholders.
        /// </summary>
        public static bool SendMailProjectActivated(DataTable personImplicated, Prj_ActionPlanItem project, string remarks, string User)
        {
            try
            {
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_ACTIVATEDPROJECT");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(User));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Name + " " + responsible.Surname));
                message.Body = message.Body.Replace("$LINK", link);

                if (personImplicated.Rows.Count > 0)
                {
                    foreach (DataRow person in personImplicated.Rows)
                    {
                        message.To.Add(person["Column1"].ToString());
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectActivated", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectActivated: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Notice that the project moved to the historic state; same placeholders as the
        /// pending-approval notice.
        /// </summary>
        public static bool SendMailProjectHistoric(DataTable personImplicated, Prj_ActionPlanItem project, string remarks)
        {
            try
            {
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_HISTORICPROJECT");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Name + " " + responsible.Surname));
                message.Body = message.Body.Replace("$LINK", link);

                if (personImplicated.Rows.Count > 0)
                {
                    foreach (DataRow person in personImplicated.Rows)
                    {
                        message.To.Add(person["Column1"].ToString());
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectHistoric", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectHistoric: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Notice that the project is pending closure; same placeholders as the pending-approval
        /// notice.
        /// </summary>
        public static bool SendMailProjectPendentClose(DataTable personImplicated, Prj_ActionPlanItem project, string remarks)
        {
            try
            {
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_PENDENTCLOSE");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Name + " " + responsible.Surname));
                message.Body = message.Body.Replace("$LINK", link);

                if (personImplicated.Rows.Count > 0)
                {
                    foreach (DataRow person in personImplicated.Rows)
                    {
                        message.To.Add(person["Column1"].ToString());
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectPendentClose", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectPendentClose: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Return-to-execution notice. $APROVER gets User, and $USER_NAME is always the fixed text
        /// "Administrador".
        /// </summary>
        public static bool SendMailProjectBackToExecution(DataTable personImplicated, Prj_ActionPlanItem project, string remarks, string User)
        {
            try
            {
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_BACKTOEXECUTIONPROJECT");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Name + " " + responsible.Surname));
                message.Body = message.Body.Replace("$APROVER", HttpUtility.HtmlEncode(User));
                message.Body = message.Body.Replace("$LINK", link);
                message.Body = message.Body.Replace("$USER_NAME", "Administrador");
                message.Body = message.Body.Replace("$COMMENTS", HttpUtility.HtmlEncode(remarks));

                if (personImplicated.Rows.Count > 0)
                {
                    foreach (DataRow person in personImplicated.Rows)
                    {
                        message.To.Add(person["Column1"].ToString());
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectBackToExecution", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectBackToExecution: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Return-to-detail-changes notice sent to one address string, mailResponsible. The
        /// responsible is loaded only for the $RESPONSIBLE name.
        /// </summary>
        public static bool SendMailProjectBackToDetailChanges(string mailResponsible, Prj_ActionPlanItem project, string remarks, string User)
        {
            try
            {
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_BACKTODETAILCHANGES");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Name + " " + responsible.Surname));
                message.Body = message.Body.Replace("$APROVER", HttpUtility.HtmlEncode(User));
                message.Body = message.Body.Replace("$LINK", link);
                message.Body = message.Body.Replace("$COMMENTS", HttpUtility.HtmlEncode(remarks));

                // mailResponsible is added as a string and must be one non-empty, parseable
                // address.
                message.To.Add(mailResponsible);
                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectBackToDetailChanges", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectBackToDetailChanges: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Return-to-pending-approval notice to the Column1 addresses, with approver and encoded
        /// comments.
        /// </summary>
        public static bool SendMailProjectBackToPendentToAprob(DataTable personImplicated, Prj_ActionPlanItem project, string remarks, string User)
        {
            try
            {
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_BACKTOPENDENTAPROB");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Name + " " + responsible.Surname));
                message.Body = message.Body.Replace("$APROVER", HttpUtility.HtmlEncode(User));
                message.Body = message.Body.Replace("$LINK", link);
                message.Body = message.Body.Replace("$COMMENTS", HttpUtility.HtmlEncode(remarks));

                if (personImplicated.Rows.Count > 0)
                {
                    foreach (DataRow person in personImplicated.Rows)
                    {
                        message.To.Add(person["Column1"].ToString());
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectBackToPendentToAprob", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectBackToPendentToAprob: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Return-to-planning notice to mailResponsible. There is no responsible lookup and no
        /// $RESPONSIBLE substitution in this mail.
        /// </summary>
        public static bool SendMailProjectBackToPlaning(string mailResponsible, Prj_ActionPlanItem project, string remarks, string User)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_BACKTOPLANNINGPROJECT");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$LINK", link);
                message.Body = message.Body.Replace("$APROVER", HttpUtility.HtmlEncode(User));
                message.Body = message.Body.Replace("$COMMENTS", HttpUtility.HtmlEncode(remarks));

                message.To.Add(mailResponsible);
                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectBackToPlaning", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectBackToPlaning: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Return-to-editing-after-approval notice to mailResponsible; same placeholders as the
        /// return-to-planning notice.
        /// </summary>
        public static bool SendMailProjectBackToEditAproving(string mailResponsible, Prj_ActionPlanItem project, string remarks, string User)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_BACKTOAPROVING");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$PROJECT_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$LINK", link);
                message.Body = message.Body.Replace("$APROVER", HttpUtility.HtmlEncode(User));
                message.Body = message.Body.Replace("$COMMENTS", HttpUtility.HtmlEncode(remarks));

                message.To.Add(mailResponsible);
                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectBackToEditAproving", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectBackToEditAproving: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Return-to-closing-revision notice to the Column1 addresses.
        /// </summary>
        public static bool SendMailProjectBackToClosingRevision(DataTable personImplicated, Prj_ActionPlanItem project, string remarks, string User)
        {
            try
            {
                Orh_Emp_Employee responsible = new Orh_Emp_EmployeeDao().Load(project.Responsible.ID);
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_BACKTOCLOSINGREVISIONPROJECT");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(project.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                // The subject placeholder here is $PROJ_NAME, while the body uses $PROJECT_NAME.
                message.Subject = message.Subject.Replace("$PROJ_NAME", project.Name);
                message.Body = message.Body.Replace("$PROJECT_NAME", HttpUtility.HtmlEncode(project.Name));
                message.Body = message.Body.Replace("$LINK", link);
                message.Body = message.Body.Replace("$APROVER", HttpUtility.HtmlEncode(User));
                message.Body = message.Body.Replace("$RESPONSIBLE", HttpUtility.HtmlEncode(responsible.Name + " " + responsible.Surname));
                message.Body = message.Body.Replace("$COMMENTS", HttpUtility.HtmlEncode(remarks));

                if (personImplicated.Rows.Count > 0)
                {
                    foreach (DataRow person in personImplicated.Rows)
                    {
                        message.To.Add(person["Column1"].ToString());
                        message.From = new MailAddress(mailaddr.Mail);
                    }
                }

                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailProjectBackToClosingRevision", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailProjectBackToClosingRevision: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Task cancellation notice to one address. The task's own ID is encrypted into the link's
        /// projectID parameter, so the link opens the task page.
        /// </summary>
        public static bool SendMailTaskCanceled(string mailResponsible, Prj_ActionPlanItem task, string remarks, string User)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_CANCELTASK");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(task.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                // Subject and body both use $TASK_NAME: raw in the subject, encoded in the body.
                message.Subject = message.Subject.Replace("$TASK_NAME", task.Name);
                message.Body = message.Body.Replace("$TASK_NAME", HttpUtility.HtmlEncode(task.Name));
                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(User));
                message.Body = message.Body.Replace("$COMMENTS", HttpUtility.HtmlEncode(remarks));
                message.Body = message.Body.Replace("$LINK", link);

                message.To.Add(mailResponsible);
                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailTaskCanceled", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailTaskCanceled: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Task reactivation notice; it mirrors the cancellation notice, with its own template.
        /// </summary>
        public static bool SendMailTaskActivated(string mailResponsible, Prj_ActionPlanItem task, string remarks, string User)
        {
            try
            {
                MailMessage message = new MailMessage();
                Gen_MailAddress mailaddr = InitializeMailInfo("PROJECTS");
                SmtpClient smtpClient = new SmtpClient(mailaddr.Smtp);
                if (mailaddr.IsAuth.HasValue)
                {
                    if (mailaddr.IsAuth.Value)
                    {
                        smtpClient.Credentials = new System.Net.NetworkCredential(mailaddr.User, mailaddr.Pwd);
                    }
                }

                Gen_MailConstant constantMessage = InitializeMailConstant("MAIL_PROJECT_ACTIVATEDTASK");
                if (!constantMessage.IsActive)
                    return false;

                Gen_SystemOption option = new Gen_SystemOptionDao().Load("PATH_OPTIMA");

                String param1 = "Project";
                String projectID = RijndaelMethod.Encrypt(task.ID.ToString(), param1);
                String param2 = "myprojects";
                String source = RijndaelMethod.Encrypt(param2, param1);
                string link = option.Value + "?ReturnUrl=web/project/Project.aspx%3Fsource=" + source + "%26projectID=" + projectID;

                message.Subject = constantMessage.Subject;
                message.Body = constantMessage.Body;

                message.Subject = message.Subject.Replace("$TASK_NAME", task.Name);
                message.Body = message.Body.Replace("$TASK_NAME", HttpUtility.HtmlEncode(task.Name));
                message.Body = message.Body.Replace("$USER_NAME", HttpUtility.HtmlEncode(User));
                message.Body = message.Body.Replace("$COMMENTS", HttpUtility.HtmlEncode(remarks));
                message.Body = message.Body.Replace("$LINK", link);

                message.To.Add(mailResponsible);
                message.From = new MailAddress(mailaddr.Mail);
                message.Priority = MailPriority.High;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                message.IsBodyHtml = true;

                smtpClient.Send(message);
                Log.Write("DEBUG: SendMailTaskActivated", Log.DEBUG);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: SendMailTaskActivated: " + ex.Message, Log.ERROR);
                return false;
            }
        }

        #endregion

        #endregion
        
        #region Inicializar mailaddresses constants

        /// <summary>
        /// Loads a template by code, fills $appName and $pathOptima in both subject and body, and
        /// returns the same object with its text already changed. Every send method that calls this
        /// sees those two placeholders already filled.
        /// </summary>
        public static Gen_MailConstant InitializeMailConstant(string MailConstantID)
        {
            Gen_MailConstant constantMessage = new Gen_MailConstantDao().LoadByCode(MailConstantID);

            Gen_SystemOption systemOptionApplicationName = new Gen_SystemOptionDao().Load("WEB_SYS_APPLICATIONNAME");
            // A null or empty application name falls back to a fixed default, as in the error
            // mail.
            if (String.IsNullOrEmpty(systemOptionApplicationName.Value))
            {
                systemOptionApplicationName.Value = "Integra";
            }

            constantMessage.Subject = constantMessage.Subject.Replace("$appName", systemOptionApplicationName.Value);
            constantMessage.Body = constantMessage.Body.Replace("$appName", systemOptionApplicationName.Value);

            // The value for $pathOptima comes from a Gen_SystemOption built with the key. The link
            // base in the send methods instead comes from Gen_SystemOptionDao().Load.
            Gen_SystemOption pathOptima = new Gen_SystemOption("PATH_OPTIMA");
            constantMessage.Subject = constantMessage.Subject.Replace("$pathOptima", pathOptima.Value);
            constantMessage.Body = constantMessage.Body.Replace("$pathOptima", pathOptima.Value);

            return constantMessage;
        }

        /// <summary>
        /// Picks the sender record for a mail category. When the always-admin-address option equals
        /// "Y", every category resolves to "ADMINISTRATOR"; otherwise the requested key is loaded.
        /// </summary>
        public static Gen_MailAddress InitializeMailInfo(string MailInfoID)
        {
            Gen_MailAddress mailaddrInfo;
            if (new Gen_SystemOptionDao().EqualValue(Gen_SystemOption.Constants.WEB_CFG_USEALWAYSADMINMAILADDRESS, "Y"))
            {
                mailaddrInfo = new Gen_MailAddressDao().Load("ADMINISTRATOR");
            }
            else
            {
                mailaddrInfo = new Gen_MailAddressDao().Load(MailInfoID);
            }

            return mailaddrInfo;
        }

        /// <summary>
        /// Returns the employee's work email, or the personal email when the work email is null or
        /// empty. The personal email can itself be empty, in which case the callers' To.Add rejects
        /// it and the sending method returns false.
        /// </summary>
        public static string GetEmployeeMail(int empID)
        {
            Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
            if (String.IsNullOrEmpty(emp.Email))
                return emp.PersonalEmail;
            else
                return emp.Email;
        }

        #endregion

        #region SENT MESSAGE LOG

        /// <summary>
        /// Saves a snapshot of an outgoing message, and the attachment bytes when there are any,
        /// before it is sent. The first SendMail overloads call this version with a null template.
        /// </summary>
        private static void StoreSentMessage(MailMessage message, Gen_MailConstant MailConstant, System.IO.Stream attachFile, string attachName)
        {
            Gen_MailSentMessage mail = new Gen_MailSentMessage();

            // The address collections are stored as their ToString text, a comma-separated list;
            // an empty CC or BCC is stored as empty text.
            mail.To = message.To.ToString();
            mail.CC = message.CC.ToString();
            mail.BCC = message.Bcc.ToString();
            mail.Body = message.Body;
            mail.Date = DateTime.Now;
            mail.MailConstant = MailConstant;
            mail.Sender = message.From.ToString();
            mail.Subject = message.Subject;

            // The user comes from the web request identity or else from the CallContext slot
            // "UserLogin"; this overload has no fallback name when both are missing.
            if (HttpContext.Current != null)
            {
                mail.User = HttpContext.Current.User.Identity.Name;
            }
            else
            {
                mail.User = CallContext.GetData("UserLogin").ToString();
            }

            IDaoFactory myDaoFactory = new DaoFactory();
            myDaoFactory.GetGen_MailSentMessageDao().Save(mail);

            // An attachment row is written only when both a name and a stream are given.
            if (!String.IsNullOrEmpty(attachName) && attachFile != null)
            {
                Gen_MailSentMessageAttachment mailAttach = new Gen_MailSentMessageAttachment();
                mailAttach.MailSent = mail;
                mailAttach.FileName = attachName;
                // The buffer is sized to the stream length. The stream is rewound before reading
                // in case the caller left it at another position, FileSize records what the single
                // Read returned, and the second rewind leaves the stream at its start for
                // SmtpClient.Send. A 2048-byte stream gives a 2048-byte buffer.
                mailAttach.File = new byte[(int)attachFile.Length];
                attachFile.Seek(0, System.IO.SeekOrigin.Begin);
                mailAttach.FileSize = attachFile.Read(mailAttach.File, 0, (int)attachFile.Length);
                attachFile.Seek(0, System.IO.SeekOrigin.Begin);

                // The attachment is saved after the parent record and points to it through
                // MailSent.
                myDaoFactory.GetGen_MailSentMessageAttachmentDao().Save(mailAttach);
            }
        }

        /// <summary>
        /// Saves a snapshot for template-based mails without an attachment. It logs the template
        /// Code at start and end, so MailConstant must not be null. The user falls back from the
        /// request identity to "UserLogin" and then to the text "No User".
        /// </summary>
        private static void StoreSentMessage(MailMessage message, Gen_MailConstant MailConstant)
        {
            Log.Write("DEBUG: Inicio StoreSentMessage para mailconstant: " + MailConstant.Code, Log.DEBUG);
            Gen_MailSentMessage mail = new Gen_MailSentMessage();

            mail.To = message.To.ToString();
            mail.CC = message.CC.ToString();
            mail.BCC = message.Bcc.ToString();
            mail.Body = message.Body;
            mail.Date = DateTime.Now;
            mail.MailConstant = MailConstant;
            mail.Sender = message.From.ToString();
            mail.Subject = message.Subject;

            // Three-way choice of user: the HTTP identity, then the CallContext value when set,
            // and otherwise "No User". A background call with no context therefore still saves a
            // record.
            if (HttpContext.Current != null)
            {
                mail.User = HttpContext.Current.User.Identity.Name;
            }
            else if (CallContext.GetData("UserLogin") != null)
            {
                mail.User = CallContext.GetData("UserLogin").ToString();                
            }
            else 
            {
                mail.User = "No User";
            }
            

            IDaoFactory myDaoFactory = new DaoFactory();
            myDaoFactory.GetGen_MailSentMessageDao().Save(mail);

            Log.Write("DEBUG: Fin StoreSentMessage para mailconstant: " + MailConstant.Code, Log.DEBUG);
        }

        #endregion
    }
}
