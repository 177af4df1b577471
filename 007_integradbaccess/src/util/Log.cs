/*
 * Static logging helper over log4net. Each Write overload ends in one of two integer-level
 * methods, which add a caller prefix to the message and then log it. Outside an HTTP request the
 * prefix names the OS user and the application user held in the call context under "UserLogin";
 * inside a request it gives the client address and the authenticated name. Error-level entries, or
 * any entry when the caller asks, are also sent through MailSend.
 */
using log4net;
using System.Security.Principal;
using System.Web;
using System.Runtime.Remoting.Messaging;

namespace integradbaccess.util
{
    public static class Log
    {
        /// <summary>
        /// Levels understood by the integer overloads; any other value writes nothing to the log.
        /// </summary>
        public const int DEBUG = 0;
        public const int WARN = 1;
        public const int ERROR = 2;

        private static readonly log4net.ILog log;

        static Log()
        {
            // Logger named after the class ("Log"), so log4net configuration selects it by that
            // name.
            log = LogManager.GetLogger(typeof(Log).Name);
        }

        /// <param name="message">the text to log, at DEBUG level</param>
        public static void Write(string message)
        {
            Write(message, DEBUG);
        }

        /// <param name="message">the text to log</param>
        /// <param name="level">log4net level: Error and above is ERROR, Warn is WARN, lower is DEBUG</param>
        public static void Write(string message, log4net.Core.Level level)
        {
            // Folds log4net levels onto the three constants: Fatal is at or above Error, so it
            // becomes ERROR and also sends mail, while Info and Debug fall below Warn and become
            // DEBUG.
            Write(message, level >= log4net.Core.Level.Error ? ERROR : level >= log4net.Core.Level.Warn ? WARN : DEBUG);
        }

        /// <param name="message">the text to log</param>
        /// <param name="level">level of logging. use constants of this class</param>
        public static void Write(string message, int level)
        {
            string logTextAccess = "";
            // With no HttpContext the call is not serving a web request, so identity comes from
            // the OS user and the CallContext slot.
            if (HttpContext.Current == null)
            {
                // A null or empty OS user name is written as "unknown".
                logTextAccess += "OSUser: " + (System.Windows.Forms.SystemInformation.UserName != null && System.Windows.Forms.SystemInformation.UserName != "" ? System.Windows.Forms.SystemInformation.UserName : "unknown") + "; ";
                if (CallContext.GetData("UserLogin") != null)
                {
                    logTextAccess += "AppUser: " + CallContext.GetData("UserLogin").ToString() + " ; ";
                }
                else
                {
                    logTextAccess += "AppUser: unknown ; ";
                }
                logTextAccess += message;
            }
            else
            {
                string IpOrigin = HttpContext.Current.Request.UserHostAddress.ToString();
                string usernameLogin = "";
                if (HttpContext.Current.User != null)
                {
                    usernameLogin = HttpContext.Current.User.Identity.Name;
                }
                else
                {
                    usernameLogin = "-";
                }
                logTextAccess = IpOrigin + " " + usernameLogin + " " + message;
            }
            switch (level)
            {
                case DEBUG:
                    log.Debug(logTextAccess);
                    break;
                case WARN:
                    log.Warn(logTextAccess);
                    break;
                case ERROR:
                    log.Error(logTextAccess);
                    // In this overload every ERROR is also mailed; the sendMail overload can log
                    // an error without mail.
                    MailSend.SendMailErrorOnCatchOnDataAccess(logTextAccess);
                    break;
                default:
                    break;
            }

        }
        /// <param name="message">the text to log</param>
        /// <param name="level">level of logging. use constants of this class</param>
        /// <param name="sendMail">send e-mail with log message to dev team</param>
        public static void Write(string message, int level, bool sendMail)
        {
            string logTextAccess = "";
            if (HttpContext.Current == null)
            {
                logTextAccess += "OSUser: " + (System.Windows.Forms.SystemInformation.UserName != null && System.Windows.Forms.SystemInformation.UserName != "" ? System.Windows.Forms.SystemInformation.UserName : "unknown") + "; ";
                if (CallContext.GetData("UserLogin") != null)
                {
                    logTextAccess += "AppUser: " + CallContext.GetData("UserLogin").ToString() + " ; ";
                }
                else
                {
                    logTextAccess += "AppUser: unknown ; ";
                }
                logTextAccess += message;
            }
            else
            {
                string IpOrigin = HttpContext.Current.Request.UserHostAddress.ToString();
                string usernameLogin = "";
                if (HttpContext.Current.User != null)
                {
                    usernameLogin = HttpContext.Current.User.Identity.Name;
                }
                else
                {
                    usernameLogin = "-";
                }
                logTextAccess = IpOrigin + " " + usernameLogin + " " + message;
            }
            switch (level)
            {
                case DEBUG:
                    log.Debug(logTextAccess);
                    break;
                case WARN:
                    log.Warn(logTextAccess);
                    break;
                case ERROR:
                    log.Error(logTextAccess);
                    break;
                default:
                    break;
            }

            // Mail here depends only on sendMail and not on level, so a DEBUG entry or an
            // unrecognised level can still be mailed.
            if (sendMail)
            {
                MailSend.SendMailErrorOnCatchOnDataAccess(logTextAccess);
            }

        }
    }
}
