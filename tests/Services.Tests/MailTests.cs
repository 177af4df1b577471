using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Text.RegularExpressions;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Xunit;

namespace Services.Tests
{
    /// <summary>
    /// The rows the mails read, written through the DAOs: the senders (Gen_MailAddress, SMTP host
    /// 127.0.0.1; the port, 2525, comes from App.config's mailSettings), the templates
    /// (Gen_MailConstant), PATH_OPTIMA, and a mail address for employee 1. The receiver keeps what
    /// arrives.
    /// </summary>
    public class MailFixture : IDisposable
    {
        public const string PathOptima = "http://127.0.0.1/integra/default.aspx";
        public const string EmployeeMail = "administrador@neo.local";
        public readonly SmtpReceiver Receiver = new SmtpReceiver(2525);

        public MailFixture()
        {
            WebHelperTests.KeepAppConfig();
            CallContext.SetData("UserLogin", "admin");
            Template("MAIL_DATAACCESS_CATCH_ERROR", "Data access error in $appName", "In $1.$2 user $3 ($4) at $5: ", false);
            using (new NHSession())
            {
                Address("GARNEREXMANAGEMENT", "admin@localhost", false);
                Address("PROJECTS", "projects@neo.local", true);
                Address("CAREERDEVELOPMENT", "careers@neo.local", false);
                Address("MAIL_DALBETRO_DEVELOPMENTPLAN", "training@neo.local", false);
                Gen_SystemOptionDao options = new Gen_SystemOptionDao();
                Gen_SystemOption path = options.Load("PATH_OPTIMA") ?? new Gen_SystemOption("PATH_OPTIMA");
                path.Value = PathOptima;
                options.Save(path);
                Orh_Emp_Employee employee = new Orh_Emp_EmployeeDao().Load(1);
                employee.Email = EmployeeMail;
                new Orh_Emp_EmployeeDao().Save(employee);
            }
        }

        static void Address(string id, string mail, bool auth)
        {
            Gen_MailAddressDao dao = new Gen_MailAddressDao();
            Gen_MailAddress address = dao.Load(id) ?? new Gen_MailAddress(id);
            address.Mail = mail;
            address.Smtp = "127.0.0.1";
            address.IsAuth = auth;
            address.User = auth ? "mailer" : null;
            address.Pwd = auth ? "mail-pw" : null;
            dao.Save(address);
        }

        public static void Template(string code, string subject, string body, bool active)
        {
            using (new NHSession())
            {
                Gen_MailConstantDao dao = new Gen_MailConstantDao();
                Gen_MailConstant constant = dao.LoadByCode(code) ?? new Gen_MailConstant();
                constant.Code = code;
                constant.Name = code;
                constant.Remarks = "";
                constant.Subject = subject;
                constant.Body = body;
                constant.IsActive = active;
                dao.Save(constant);
            }
        }

        public static Gen_MailSentMessage Stored(string subject)
        {
            using (new NHSession())
            {
                Dictionary<string, object> bySubject = new Dictionary<string, object>();
                bySubject.Add("Subject", subject);
                List<Gen_MailSentMessage> rows = new Gen_MailSentMessageDao().ListByProperties(bySubject);
                Assert.Single(rows);
                NHibernate.NHibernateUtil.Initialize(rows[0].MailConstant);
                return rows[0];
            }
        }

        public void Dispose()
        {
            Receiver.Dispose();
        }
    }

    /// <summary>The data-access error mail's template as the seed leaves it (MailFixture rewrites it).</summary>
    public class SeededMailTests
    {
        [Fact]
        public void AnErrorEntryReadsTheSeededErrorTemplateWithoutLoggingAnotherError()
        {
            MemoryAppender appender = new MemoryAppender();
            Hierarchy log = (Hierarchy)log4net.LogManager.GetRepository(typeof(Log).Assembly);
            BasicConfigurator.Configure(log, appender);
            log.Root.Level = Level.Error;
            CallContext.SetData("UserLogin", "admin");
            using (new NHSession())
                Log.Write("Seeded template " + Guid.NewGuid().ToString("N"), Log.ERROR);
            Assert.DoesNotContain(appender.GetEvents(), e => e.RenderedMessage.Contains("Gen_MailConstant."));
        }
    }

    public class MailTests : IClassFixture<MailFixture>
    {
        readonly SmtpReceiver receiver;
        readonly string token = Guid.NewGuid().ToString("N").Substring(0, 8);

        public MailTests(MailFixture fixture)
        {
            receiver = fixture.Receiver;
            receiver.Clear();
            CallContext.SetData("UserLogin", "admin");
        }

        static Dictionary<string, object> NoSuchProperty()
        {
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("NoSuchProperty", 1);
            return criteria;
        }

        [Fact]
        public void DataAccessFailureMailsTheErrorOnlyWhenItsTemplateIsActive()
        {
            string subject = "Data access error " + token + " in $appName";
            MailFixture.Template("MAIL_DATAACCESS_CATCH_ERROR", subject, "In $1.$2 user $3 ($4) at $5: ", false);
            using (new NHSession())
                Assert.Null(new Gen_UserDao().Load(NoSuchProperty()));
            Assert.Empty(receiver.Received);

            MailFixture.Template("MAIL_DATAACCESS_CATCH_ERROR", subject, "In $1.$2 user $3 ($4) at $5: ", true);
            try
            {
                using (new NHSession())
                    Assert.Null(new Gen_UserDao().Load(NoSuchProperty()));
            }
            finally { MailFixture.Template("MAIL_DATAACCESS_CATCH_ERROR", subject, "In $1.$2 user $3 ($4) at $5: ", false); }

            SmtpReceiver.Message mail = Assert.Single(receiver.Received);
            Assert.Equal("admin@localhost", mail.From);
            Assert.Equal(new List<string> { "admin@localhost" }, mail.To);
            string expectedSubject = subject.Replace("$appName", "raldavo");
            Assert.Contains("Subject: " + expectedSubject + "\r\n", mail.Text);
            Assert.Contains("COMPANY: CALNEREN<br>In integradbaccess.Core.GenericDao", mail.Text);
            Assert.Contains("user admin (Administrador Sistema. ID: 1)", mail.Text);
            Assert.Contains("NoSuchProperty", mail.Text);

            Gen_MailSentMessage row = MailFixture.Stored(expectedSubject);
            Assert.Equal("MAIL_DATAACCESS_CATCH_ERROR", row.MailConstant.Code);
            Assert.Equal("admin@localhost", row.To);
            Assert.Equal("admin", row.User);
        }

        [Fact]
        public void RejectedProjectIsMailedToItsResponsibleWithTheSenderLogin()
        {
            MailFixture.Template("MAIL_PROJECT_REJECTPROJECT", "Project $PROJECT_NAME rejected " + token,
                "$RESPONSIBLE rejected $PROJECT_NAME: $COMMENTS <a href='$LINK'>open</a>", true);
            Prj_ActionPlanItem project = new Prj_ActionPlanItem(42);
            project.Name = "Web <shop>";
            project.State = 'R';
            project.Responsible = new Orh_Emp_Employee(1);
            using (new NHSession())
            {
                project.State = 'P';
                Assert.True(MailSend.SendMailProjectRejected(project, "Ana Ruiz", "Too costly"));
                Assert.Empty(receiver.Received);
                project.State = 'R';
                Assert.True(MailSend.SendMailProjectRejected(project, "Ana <Ruiz>", "Too costly"));
            }

            SmtpReceiver.Message mail = Assert.Single(receiver.Received);
            Assert.Equal("projects@neo.local", mail.From);
            Assert.Equal(new List<string> { MailFixture.EmployeeMail, "projects@neo.local" }, mail.To);
            Assert.Equal("mailer", mail.Login);
            Assert.Equal("mail-pw", mail.Password);
            Assert.Contains("Subject: Project Web <shop> rejected " + token + "\r\n", mail.Text);
            Match link = Regex.Match(mail.Text,
                "Ana &lt;Ruiz&gt; rejected Web &lt;shop&gt;: Too costly <a href='" + Regex.Escape(MailFixture.PathOptima)
                + @"\?ReturnUrl=web/project/Project\.aspx%3Fsource=(\w+)%26projectID=(\w+)'>open</a>");
            Assert.True(link.Success);
            Assert.Equal("projectsapproval", RijndaelMethod.Decrypt(link.Groups[1].Value, "Project"));
            Assert.Equal("42", RijndaelMethod.Decrypt(link.Groups[2].Value, "Project"));
            Assert.Equal("MAIL_PROJECT_REJECTPROJECT", MailFixture.Stored("Project Web <shop> rejected " + token).MailConstant.Code);
        }

        [Fact]
        public void ChangedDatesOfATaskTellTheResponsibleAndTheCollaboratorTheirPart()
        {
            MailFixture.Template("MAIL_PROJECT_DATECHANGEDATES", "Dates of $PROJECT_NAME changed " + token,
                "$USER_NAME changed $TASK_NAME, of which you $INFO.", true);
            Prj_ActionPlanItem project = new Prj_ActionPlanItem(42) { Code = "P1", Name = "Web", State = 'E' };
            Prj_ActionPlanItem task = new Prj_ActionPlanItem(43) { Code = "T1", Name = "Draft", Responsible = new Orh_Emp_Employee(1) };
            List<DateTime?> dates = new List<DateTime?> { null, new DateTime(2026, 3, 2), null, null, null, null, null, null };
            DataTable collaborators = new DataTable();
            collaborators.Columns.Add("ID", typeof(int));
            collaborators.Rows.Add(1);
            Orh_Emp_Employee user = new Orh_Emp_Employee(2) { Name = "Ana", Surname = "Ruiz" };
            using (new NHSession())
            {
                Assert.True(MailSend.SendMailProjectChangeDates(task, MailSend.MESSAGE_RESPONSIBLE_TASK, project, dates, collaborators, user));
                Assert.True(MailSend.SendMailProjectChangeDates(task, MailSend.MESSAGE_COLLABORATOR, project, dates, collaborators, user));
            }

            Assert.Equal(2, receiver.Received.Count);
            Assert.Contains("Ruiz , Ana changed T1 Draft, of which you eres responsable de la tarea.", receiver.Received[0].Text);
            Assert.Contains("Ruiz , Ana changed T1 Draft, of which you eres colaborador de la tarea.", receiver.Received[1].Text);
        }

        [Fact]
        public void CanceledTaskIsMailedToTheGivenResponsible()
        {
            MailFixture.Template("MAIL_PROJECT_CANCELTASK", "Task $TASK_NAME canceled " + token,
                "$USER_NAME canceled $TASK_NAME: $COMMENTS", true);
            Prj_ActionPlanItem task = new Prj_ActionPlanItem(43);
            task.Name = "Draft & review";
            using (new NHSession())
                Assert.True(MailSend.SendMailTaskCanceled("lead@neo.local", task, "Not needed", "Ana Ruiz"));

            SmtpReceiver.Message mail = Assert.Single(receiver.Received);
            Assert.Equal(new List<string> { "lead@neo.local" }, mail.To);
            Assert.Contains("Subject: Task Draft & review canceled " + token + "\r\n", mail.Text);
            Assert.Contains("Ana Ruiz canceled Draft &amp; review: Not needed", mail.Text);
        }

        [Fact]
        public void CareerDevelopmentRequestIsMailedToTheCareersAddress()
        {
            MailFixture.Template("MAIL_CAREERDEVELOPMENT_REQUESTINFO", "Request of $1 " + token,
                "$1 asks about $3 ($4/$5), $6, $7: $8", true);
            Orh_Emp_Employee employee = new Orh_Emp_Employee(7);
            employee.Name = "Ana";
            employee.Surname = "Ruiz";
            employee.Email = "ana.ruiz@neo.local";
            employee.WorkPhoneNumber = "555 0101";
            using (new NHSession())
                Assert.True(MailSend.SendMailRequestCareerDevelopmentInformation(employee, "Analyst", "Which courses?"));

            SmtpReceiver.Message mail = Assert.Single(receiver.Received);
            Assert.Equal("careers@neo.local", mail.From);
            Assert.Equal(new List<string> { "careers@neo.local" }, mail.To);
            Assert.Contains("Ruiz Ana asks about Analyst (/), ana.ruiz@neo.local, 555 0101: Which courses?", mail.Text);
            Gen_MailSentMessage row = MailFixture.Stored("Request of Ruiz Ana " + token);
            Assert.Equal("careers@neo.local", row.To);
        }

        [Fact]
        public void DevelopmentPlanRequestIsMailedFromTheAskerWithACopy()
        {
            MailFixture.Template("MAIL_DEVELOPMENTPLAN_DALBETRO_SINGLE", "Plan $COMPNAME " + token,
                "$NUMPERSONS person$LEVELREQUIRED: $DESCRIPTION. Course $COURSE, results $EXPECTEDRESULTS", true);
            using (new NHSession())
                Assert.True(MailSend.SendMailDalbetroDevelopmentPlanSinglePerson("Negotiation", "3", "Practice", "Closed deals", "ana.ruiz@neo.local"));

            SmtpReceiver.Message mail = Assert.Single(receiver.Received);
            Assert.Equal("ana.ruiz@neo.local", mail.From);
            Assert.Equal(new List<string> { "training@neo.local", "ana.ruiz@neo.local" }, mail.To);
            Assert.Contains("Subject: Plan Negotiation " + token + "\r\n", mail.Text);
            Assert.Contains("1 person (nivel 3): Practice. Course Negotiation, results Closed deals", mail.Text);
        }

        [Fact]
        public void MailWithAnAttachmentArrivesAndIsStoredWithIt()
        {
            byte[] file = Encoding.ASCII.GetBytes("hours;name\r\n8;Ana\r\n");
            using (new NHSession())
                Assert.True(MailSend.SendMail("Hours " + token, "<b>Attached</b>", "boss@neo.local",
                    new MemoryStream(file), "hours.csv", MailPriority.High));

            SmtpReceiver.Message mail = Assert.Single(receiver.Received);
            Assert.Equal("admin@localhost", mail.From);
            Assert.Equal(new List<string> { "boss@neo.local" }, mail.To);
            Assert.Contains("Subject: Hours " + token + "\r\n", mail.Text);
            Assert.Contains("<b>Attached</b>", mail.Text);
            Assert.Contains("name=hours.csv", mail.Text);
            Assert.Contains(Convert.ToBase64String(file), mail.Data);

            Gen_MailSentMessage row = MailFixture.Stored("Hours " + token);
            using (new NHSession())
            {
                Dictionary<string, object> byMail = new Dictionary<string, object>();
                byMail.Add("MailSent", row);
                Gen_MailSentMessageAttachment attachment = Assert.Single(new Gen_MailSentMessageAttachmentDao().ListByProperties(byMail));
                Assert.Equal("hours.csv", attachment.FileName);
                Assert.Equal(file.Length, attachment.FileSize);
                Assert.Equal(file, attachment.File);
            }
        }
    }
}
