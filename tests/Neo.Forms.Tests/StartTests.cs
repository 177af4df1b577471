using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo.forms.application;
using Neo.forms.application.assistant;
using Neo.forms.application.database;
using Neo.forms.orh.tree;
using Neo.forms.orh.user;
using Neo.classes.orh.user;
using Xunit;

namespace Neo.Forms.Tests
{
    /// <summary>
    /// Program's start routes. Program.Main reads hibernate.cfg.xml and Updater\settings.ini from
    /// Application.StartupPath, the folder of the process's executable, and writes its config and
    /// hibernate.cfg.xml there: so each route runs in a process of its own, from a copy of this
    /// folder, started through a one-line launcher whose Main hands over to StartDriver.Run.
    /// </summary>
    [Collection("Neo")]
    public class StartTests
    {
        internal const string Integra = "5BBB1537B4DE4F9AEC9B062DEAB369D3E8731BAD8E40BC6FA3EF13E55FC72D19";
        internal const string RaldaVo = "060EA8F07DB9483ABD42571A5B3748C78286AD53D3536770ABFC09555F91D585";

        [Fact]
        public void TheSeededAdministratorIsLoggedInWithHisEmployee()
        {
            TestSession.Start();
            NeoUser user = new NeoUser();
            using (new NHSession())
                Assert.True(user.LoadByLogin("admin"));
            Assert.Equal("admin", user.User.Login);
            Assert.NotNull(user.Employee);
        }

        [Fact]
        public void AUserIsLoadedByItsIdAndAnIdOfNoUserLoadsNone()
        {
            TestSession.Start();
            NeoUser user = new NeoUser();
            using (new NHSession())
            {
                Assert.True(user.Load(1));
                Assert.Equal("admin", user.User.Login);
                Assert.False(user.Load(int.MaxValue));
            }
        }

        [Fact]
        public void IntegraRefusesAWrongPasswordWithTheWarningInTheLogAndOpensMDIMainWithTheModulesTabs()
        {
            // An Integra customer's database: any company but the raldaVo one gets the module tabs.
            string oldName = SetOption("DEMO", "COMPANY_NAME", "INTEGRA");
            string dir = ProgramDir(Integra, "DEMO");
            try
            {
                string[] seen = Run(dir, "admin:wrong", "admin:admin");
                string warning = new ResourceManager("labels", Assembly.Load("labels")).GetString("Program_authError_Content");
                Assert.Equal("MessageBoxForm " + warning, seen.First(s => s.StartsWith("MessageBoxForm")));
                Assert.Equal("MDIMain ribbonTabORH ribbonTabProjects ribbonTabScheduling ribbonTabAdmin ribbonTabFlexibleRetribution", seen.Last());
                // The log of Neo.exe.config's log4net section, in the local application data folder.
                Assert.Contains("DEBUG OSUser: ", File.ReadAllLines(Path.Combine(dir, "Neo", "Neo.log")).Single(l => l.EndsWith("Error login access : User=admin")));
            }
            finally
            {
                SetOption("DEMO", "COMPANY_NAME", oldName);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RaldaVoAsksForTheLoginOnceTheDalbetroUserIsSet()
        {
            Assert.Equal("Login", RunProgram(RaldaVo, "raldavo").Last());
        }

        [Fact]
        public void RaldaVoStartsOnTheNamedInstanceTheConnectionDialogWrites()
        {
            // DBConnection names the raldaVo product's server SERVER\raldaVo: SqlClient asks the
            // Browser for the instance's port, NHibernate's MySqlConnector reaches the host's MariaDB.
            string dir = ProgramDir(RaldaVo, "raldavo", @"127.0.0.1\raldaVo");
            try
            {
                Assert.Equal("Login", Run(dir).Last());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SavingTheRaldavoConnectionLeavesTheDemoOnItsDatabase()
        {
            // raldavo's server does not answer: the server choice opens it, the server is corrected and
            // saved. DBConnection writes DEMO's connection from it, replacing database=raldaVo.
            string dir = ProgramDir(RaldaVo, "raldavo", "127.0.0.1,1");
            try
            {
                Assert.Equal(@"DBConnection server=127.0.0.1\raldaVo;database=DEMO;uid=neo;pwd=neo", Run(dir, "127.0.0.1").Last());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RaldaVoRegistersTheDalbetroAccountWithoutADalbetroUserAndOpensMDIMain()
        {
            // The raldaVo product's database (company CALNEREN) before its first registration.
            Dictionary<string, string> old = Options("raldavo", "CALNEREN_DALBETROUSER_%");
            old["COMPANY_NAME"] = SetOption("raldavo", "COMPANY_NAME", "CALNEREN");
            SetOption("raldavo", "CALNEREN_DALBETROUSER_ID", "");
            string mail = "rrhh" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@empresa.example";
            try
            {
                string[] seen = RunProgram(RaldaVo, "raldavo", mail + ":clave1");
                Assert.Contains("DalbetroConnectionFormShort " + mail, seen);
                Assert.Equal("MDIMain ribbonTabDalbetro", seen.Last());
                Assert.Equal(mail, Options("raldavo", "CALNEREN_DALBETROUSER_LOGIN")["CALNEREN_DALBETROUSER_LOGIN"]);
                // The password is stored under the key of the config's appSetting dalbetroPasswdKey.
                Assert.Equal("clave1", integradbaccess.util.RijndaelMethod.Decrypt(Options("raldavo", "CALNEREN_DALBETROUSER_PASSWD")["CALNEREN_DALBETROUSER_PASSWD"],
                    System.Configuration.ConfigurationManager.AppSettings["dalbetroPasswdKey"]));
            }
            finally
            {
                foreach (KeyValuePair<string, string> option in old)
                    SetOption("raldavo", option.Key, option.Value);
            }
        }

        [Fact]
        public void ClosingTheSessionOnTheRaldaVoRouteAsksForTheLoginAgain()
        {
            string[] seen = RunProgram(RaldaVo, "raldavo", "admin:admin", "close", "admin:admin");
            Assert.Equal(2, seen.Count(s => s == "Login admin"));
            Assert.StartsWith("MDIMain ", seen.Last());
        }

        [Fact]
        public void ThreeWrongPasswordsAfterClosingTheSessionEndTheProgram()
        {
            string[] seen = RunProgram(RaldaVo, "raldavo", "admin:admin", "close", "admin:x", "admin:x", "admin:x");
            Assert.StartsWith("MessageBoxForm ", seen.Last());
        }

        [Fact]
        public void TheDemoOpensTheCalnerenRibbonForTheDemoUser()
        {
            Assert.Equal("MDIMain ribbonTabDalbetro", RunProgram(RaldaVo, "raldavo", "DEMO").Last());
        }

        [Fact]
        public void TheDatabaseUpdateShowsTheFailedBackupAndReloadsTheDatabase()
        {
            // The second connection string holds an empty segment (;;).
            foreach (string host in new[] { "127.0.0.1", "127.0.0.1;" })
            {
                // A database older than the program.
                SetOption("raldavo", "CALNEREN_DBVERSION", "0.9.0.0");
                string dir = ProgramDir(RaldaVo, "raldavo", host);
                try
                {
                    string[] seen = Run(dir);
                    Assert.Contains("DBUpdate", seen);
                    Assert.Contains(seen, s => s.StartsWith("MessageBoxForm 2812 "));
                    Assert.Equal("Login", seen.Last());
                    Assert.Equal(new Version(1, 0, 0, 0), Program.GetDBVersion("raldavo"));
                }
                finally
                {
                    SetOption("raldavo", "CALNEREN_DBVERSION", "1.0.0.0");
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void TheDatabaseUpdateRunTwiceKeepsEveryRowAndAddsNoSeedRowAgain()
        {
            // A database in use: an employee of its own and an option set.
            TestSession.Start();
            Orh_Emp_Employee employee = new Orh_Emp_Employee { Code = "UPD", Name = "Eva", Surname = "Lago", Status = 'A' };
            using (new NHSession()) new Orh_Emp_EmployeeDao().Save(employee);
            string oldName = SetOption("raldavo", "COMPANY_NAME", "CALNEREN");
            Dictionary<string, string> options = Options("raldavo", "%");
            int items;
            using (new NHSession()) items = new Gen_AdministrationItemDao().List().Count;
            try
            {
                using (DBUpdate update = new DBUpdate())
                    Assert.Empty(TestSession.Answering(() =>
                    {
                        update.RunScript(Neo.Properties.Resources.Database, "raldavo");
                        update.RunScript(Neo.Properties.Resources.Database, "raldavo");
                    }, null));
                Assert.Equal(options, Options("raldavo", "%"));
                using (new NHSession())
                {
                    Assert.Equal("Lago", new Orh_Emp_EmployeeDao().Load(employee.ID).Surname);
                    Assert.Equal(items, new Gen_AdministrationItemDao().List().Count);
                }
            }
            finally
            {
                SetOption("raldavo", "COMPANY_NAME", oldName);
            }
        }

        [Fact]
        public void TheDatabaseUpdateSplitsAScriptOnlyAtItsGOLines()
        {
            // A line that ends in a name ending in "go", and a last GO with no line break after it.
            using (DBUpdate update = new DBUpdate())
                Assert.Empty(TestSession.Answering(() => update.RunScript(
                    "SELECT SysOptionValue AS Lago\r\nFROM Gen_SystemOptions\r\nGO\r\nDELETE FROM Gen_SystemOptions WHERE 1 = 0\r\nGO", "raldavo"), null));
        }

        [Fact]
        public void AUserCreatedInTheProgramLogsInForTheFirstTime()
        {
            // Administration, Users, New user: UserForm saves the user and gives it home page 3.
            string login = "n" + DateTime.Now.Ticks % 1000000;
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_USERS_ADMINISTRATION);
            try
            {
                Orh_Emp_Employee employee = new Orh_Emp_Employee { Code = login, Name = "Nora", Surname = "Vidal", Status = 'A' };
                using (new NHSession()) new Orh_Emp_EmployeeDao().Save(employee);
                UserForm form = new UserForm(new Gen_User()) { MdiParent = main, Tag = "UserForm-0" };
                form.Show();
                TestSession.Call(form, "MDITree_ParticipantsAcceptedUnique", null,
                    new TreeDialog.ParticipantsUniqueAcceptEventArgs(new List<string> { "Vidal,Nora|" + employee.ID }));
                foreach (string box in new[] { "neoTxtBoxUser", "neoTxtBoxPwd", "neoTxtBoxPwdConfirm" })
                    TestSession.Field<ZalnoTra.NeoTextBox>(form, box).Text = login;
                // Projects administrator: a module for the main window, and the projects home page.
                TestSession.Field<ZalnoTra.NeoUltraTree>(form, "neoUltraTreePrivileges").RootNodes[1].Nodes[0].CheckedState = CheckState.Checked;
                Assert.True((bool)TestSession.Call(form, "UpdateUserForm"));
                form.Close();
            }
            finally
            {
                TestSession.CloseMain(main);
            }
            Assert.StartsWith("MDIMain ", RunProgram(Integra, "raldavo", login + ":" + login).Last());
        }

        [Fact]
        public void AUserSavedFirstWithAMistypedConfirmationIsCreatedOnceItMatches()
        {
            string login = "m" + DateTime.Now.Ticks % 1000000;
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_USERS_ADMINISTRATION);
            try
            {
                Orh_Emp_Employee employee = new Orh_Emp_Employee { Code = login, Name = "Olga", Surname = "Sanz", Status = 'A' };
                using (new NHSession()) new Orh_Emp_EmployeeDao().Save(employee);
                UserForm form = new UserForm(new Gen_User()) { MdiParent = main, Tag = "UserForm-0" };
                form.Show();
                TestSession.Call(form, "MDITree_ParticipantsAcceptedUnique", null,
                    new TreeDialog.ParticipantsUniqueAcceptEventArgs(new List<string> { "Sanz,Olga|" + employee.ID }));
                foreach (string box in new[] { "neoTxtBoxUser", "neoTxtBoxPwd", "neoTxtBoxPwdConfirm" })
                    TestSession.Field<ZalnoTra.NeoTextBox>(form, box).Text = login;
                TestSession.Field<ZalnoTra.NeoTextBox>(form, "neoTxtBoxPwdConfirm").Text = login + "x";
                bool saved = true;
                TestSession.Answering(() => saved = (bool)TestSession.Call(form, "UpdateUserForm"), null);
                Assert.False(saved);
                TestSession.Field<ZalnoTra.NeoTextBox>(form, "neoTxtBoxPwdConfirm").Text = login;
                TestSession.Answering(() => saved = (bool)TestSession.Call(form, "UpdateUserForm"), null);
                Assert.True(saved);
                using (new NHSession())
                {
                    Gen_User user = new Gen_UserDao().LoadByLogin(login);
                    Assert.Equal(employee.ID, user.Employee.ID);
                }
                form.Close();
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void TheDirectoryLoginWithoutADomainFallsBackToTheProgramsOwnPassword()
        {
            string old = SetOption("raldavo", "WEB_SYS_ISACTIVEDIRECTORYINTEGRATED", "Y");
            try
            {
                Assert.StartsWith("MDIMain ribbonTabORH", RunProgram(Integra, "raldavo", "admin:admin").Last());
            }
            finally
            {
                SetOption("raldavo", "WEB_SYS_ISACTIVEDIRECTORYINTEGRATED", old);
            }
        }

        [Fact]
        public void TheDirectoryLoginAsksAnAccountOutsideItsDomainAndLetsInADirectoryUserWithInactiveUnset()
        {
            // The directory of setup-ldap.sh; program users named as this machine's account and as
            // jsmith's entry (Inactive not set), with admin's privileges and another password than the directory's.
            const string john = "cn=jsmith,ou=people,dc=neo,dc=local";
            Dictionary<string, string> old = Options("raldavo", "WEB_SYS_%");
            SetOption("raldavo", "WEB_SYS_ISACTIVEDIRECTORYINTEGRATED", "Y");
            SetOption("raldavo", "WEB_SYS_DOMAINNAME", "127.0.0");
            SetOption("raldavo", "WEB_SYS_DOMAINNAMEEXTENSION", "1");
            Users("INSERT INTO Gen_User (Login, Password, IsAdmin, Inactive, fk_UserEmployeeID) VALUES (@os, 'x', 1, 0, 1), (@dn, 'x', 1, NULL, 1); INSERT INTO R_Gen_User_Privilege SELECT pk_UserID, "
                + "pk_UserPrivilegePrivilegeName, PrivilegeValue FROM Gen_User, R_Gen_User_Privilege WHERE Login IN (@os, @dn) AND fk_UserPrivilegeUserId = 1", john);
            try
            {
                string[] seen = RunProgram(Integra, "raldavo", john + ":Secret-1");
                Assert.Contains("Login " + john, seen);
                Assert.StartsWith("MDIMain ", seen.Last());
            }
            finally
            {
                Users("DELETE FROM R_Gen_User_Privilege WHERE fk_UserPrivilegeUserId IN (SELECT pk_UserID FROM Gen_User WHERE Login IN (@os, @dn)); "
                    + "DELETE FROM Gen_User WHERE Login IN (@os, @dn)", john);
                foreach (KeyValuePair<string, string> option in old)
                    SetOption("raldavo", option.Key, option.Value);
            }
        }

        /// <summary>Runs sql on raldavo with @os, this machine's account, and @dn.</summary>
        static void Users(string sql, string dn)
        {
            using (SqlConnection connection = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["raldavo"].ConnectionString))
            {
                connection.Open();
                SqlCommand command = new SqlCommand(sql, connection);
                command.Parameters.AddWithValue("@os", SystemInformation.UserName);
                command.Parameters.AddWithValue("@dn", dn);
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void TheDalbetroInboxSignsInWithTheSeededAccountEachTime()
        {
            // The service allows two connections to a host: a response left open holds one.
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_HELP_MANUAL);
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    object inbox = null;
                    Assert.Empty(TestSession.Answering(() => inbox = TestSession.Call(main, "CreateInboxForm"), null));
                    Assert.IsType<WebBrowserForm>(inbox);
                    ((Form)inbox).Dispose();
                }
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void TheHelpGroupOpensTheManualEachSeededForumAndTheSuggestions()
        {
            string oldName = SetOption("raldavo", "COMPANY_NAME", "CALNEREN");
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_HELP_MANUAL);
            try
            {
                Assert.IsType<WebBrowserForm>(main.MdiChildren.Single(f => (string)f.Tag == MDIMain.NAV_HELP_MANUAL));
                var tools = TestSession.Field<UltraToolbarsManager>(main, "ultraToolbarsManager1").Tools.Cast<ToolBase>();
                List<string> forums = new List<string>();
                foreach (ToolBase forum in tools.Where(t => t.Key.StartsWith("NAV_FORUM_")).ToList())
                {
                    TestSession.Call(main, "ManageNavigation", forum.SharedProps.Caption, forum.Key);
                    Form page = main.MdiChildren.Single(f => (string)f.Tag == forum.Key);
                    Assert.IsType<WebBrowserForm>(page);
                    forums.Add(page.Text);
                }
                Assert.Equal(new[] { "Foro de recursos humanos", "Foro de formación" }, forums);
                // The suggestions show the Dalbetro account's login and company.
                Form suggestions = TestSession.Answering(() => TestSession.Call(main, "ManageNavigation", "", MDIMain.NAV_DALBETRO_SUGGESTIONS), null).Single();
                Assert.Equal("admin", TestSession.Field<Control>(suggestions, "lblUserNameValue").Text);
            }
            finally
            {
                TestSession.CloseMain(main);
                SetOption("raldavo", "COMPANY_NAME", oldName);
            }
        }

        [Fact]
        public void TheBackupsOfTheInstallationShowTheServersRefusal()
        {
            string oldName = SetOption("raldavo", "COMPANY_NAME", "CALNEREN");
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_HELP_MANUAL);
            try
            {
                Assert.True(TestSession.Field<UltraToolbarsManager>(main, "ultraToolbarsManager1").Tools.Exists(MDIMain.NAV_DALBETRO_BACKUPS));
                // The list's own error (the connection names no SQL Server instance) at the start and after the
                // backup; restore without a backup chosen, then a new backup, which the server refuses (run
                // from the form's own loop, where the answerer's timer reaches their messages).
                List<Form> seen = TestSession.Answering(() => TestSession.Call(main, "ManageNavigation", "Backups", MDIMain.NAV_DALBETRO_BACKUPS),
                    form => form.BeginInvoke(new MethodInvoker(() =>
                    {
                        TestSession.Call(form, "neoUltraGrid1_undoEvent", null, EventArgs.Empty);
                        TestSession.Call(form, "neoUltraGrid1_addEvent", null, EventArgs.Empty);
                        form.Close();
                    })));
                string[] messages = seen.Where(f => f.GetType().Name == "MessageBoxForm").Select(f => TestSession.Field<string>(f, "msgbox_text")).ToArray();
                Assert.Equal(5, messages.Length);
                Assert.StartsWith("3013 ", messages[3]);
            }
            finally
            {
                TestSession.CloseMain(main);
                SetOption("raldavo", "COMPANY_NAME", oldName);
            }
        }

        [Fact]
        public void TheConnectionTestAndTheDatabaseVersionReadTheServer()
        {
            Assert.True(Program.IsConnectionOK("raldavo"));
            Assert.False(Program.IsConnectionOK("closed"));
            Assert.Equal(new Version(1, 0, 0, 0), Program.GetDBVersion("raldavo"));
        }

        /// <summary>Sets a system option with parameterised SQL through the SQL Server stand-in; returns the old value.</summary>
        static string SetOption(string connName, string name, string value)
        {
            using (SqlConnection connection = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings[connName].ConnectionString))
            {
                connection.Open();
                SqlCommand read = new SqlCommand("SELECT SysOptionValue FROM Gen_SystemOptions WHERE pk_SysOptionName = @name", connection);
                read.Parameters.AddWithValue("@name", name);
                string old = (string)read.ExecuteScalar();
                SqlCommand write = new SqlCommand("UPDATE Gen_SystemOptions SET SysOptionValue = @value WHERE pk_SysOptionName = @name", connection);
                write.Parameters.AddWithValue("@value", value);
                write.Parameters.AddWithValue("@name", name);
                write.ExecuteNonQuery();
                return old;
            }
        }

        /// <summary>The system options whose names are LIKE the pattern, with their values.</summary>
        static Dictionary<string, string> Options(string connName, string pattern)
        {
            using (SqlConnection connection = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings[connName].ConnectionString))
            {
                connection.Open();
                SqlCommand read = new SqlCommand("SELECT pk_SysOptionName, SysOptionValue FROM Gen_SystemOptions WHERE pk_SysOptionName LIKE @pattern", connection);
                read.Parameters.AddWithValue("@pattern", pattern);
                Dictionary<string, string> options = new Dictionary<string, string>();
                using (SqlDataReader reader = read.ExecuteReader())
                    while (reader.Read())
                        options[reader.GetString(0)] = reader.IsDBNull(1) ? null : reader.GetString(1);
                return options;
            }
        }

        /// <summary>Runs Program.Main in a folder of its own (see <see cref="ProgramDir"/>), then deletes it.</summary>
        internal static string[] RunProgram(string type, string connName, params string[] answers)
        {
            string dir = ProgramDir(type, connName);
            try
            {
                return Run(dir, answers);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// A copy of this folder (with the updater's folders Updater and updater and the home pages' html
        /// beside the program) with a config of TYPE and connName (its connections on host), the log4net section of
        /// Neo.exe.config, and the launcher.
        /// </summary>
        internal static string ProgramDir(string type, string connName, string host = "127.0.0.1")
        {
            string here = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "neo-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(here))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            foreach (string folder in new[] { "Updater", "updater", "html" })
                foreach (string file in Directory.GetFiles(Path.Combine(here, folder), "*", SearchOption.AllDirectories))
                {
                    string copy = Path.Combine(dir, file.Substring(here.TrimEnd('/').Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy);
                }
            string server = "server=" + host + ";uid=neo;pwd=neo;database=";
            string database = connName == "raldavo" ? "raldaVo" : connName;
            string runtime = System.Text.RegularExpressions.Regex.Match(File.ReadAllText(Path.Combine(here, "Neo.Forms.Tests.dll.config")),
                "<runtime>.*</runtime>", System.Text.RegularExpressions.RegexOptions.Singleline).Value;
            string log4net = System.Text.RegularExpressions.Regex.Match(File.ReadAllText(Path.Combine(here, "Neo.exe.config")),
                "<log4net>.*</log4net>", System.Text.RegularExpressions.RegexOptions.Singleline).Value;
            string config = "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>"
                + "<section name=\"NHibernate.Burrow\" type=\"NHibernate.Burrow.Configuration.NHibernateBurrowCfgSection, NHibernate.Burrow\" />"
                + "<section name=\"log4net\" type=\"log4net.Config.Log4NetConfigurationSectionHandler, log4net\" /></configSections>"
                + "<configProtectedData><providers><remove name=\"DataProtectionConfigurationProvider\" />"
                + "<add name=\"DataProtectionConfigurationProvider\" type=\"DataProtection.UserDataProtectionProvider, DataProtection\" /></providers></configProtectedData>"
                + "<appSettings><add key=\"TYPE\" value=\"" + type + "\" /><add key=\"connName\" value=\"" + connName + "\" />"
                + "<add key=\"conn\" value=\"" + server + database + "\" /><add key=\"dalbetroPasswdKey\" value=\""
                + System.Configuration.ConfigurationManager.AppSettings["dalbetroPasswdKey"] + "\" /></appSettings><connectionStrings>"
                + "<add name=\"raldavo\" connectionString=\"" + server + "raldaVo\" /><add name=\"DEMO\" connectionString=\"" + server + "DEMO\" /></connectionStrings>"
                + "<NHibernate.Burrow><persistenceUnits><add name=\"PersistenceUnit\" nh-config-file=\"hibernate.cfg.xml\" /></persistenceUnits></NHibernate.Burrow>"
                + log4net + runtime + "</configuration>";
            File.WriteAllText(Path.Combine(dir, "NeoStart.exe.config"), config);

            SaveLauncher(dir, "NeoStart", typeof(StartDriver).GetMethod("Run"));
            return dir;
        }

        /// <summary>Writes the launcher name.exe into dir: its Main hands its arguments to run.</summary>
        internal static void SaveLauncher(string dir, string name, MethodInfo run)
        {
            AssemblyBuilder launcher = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, dir);
            TypeBuilder type = launcher.DefineDynamicModule(name, name + ".exe").DefineType("Launcher", TypeAttributes.Public);
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, run);
            il.Emit(OpCodes.Ret);
            type.CreateType();
            launcher.SetEntryPoint(main, PEFileKinds.WindowApplication);
            launcher.Save(name + ".exe");
        }

        /// <summary>
        /// Runs Program.Main from the folder, with the folder as the local application data folder;
        /// answers as StartDriver does (DEMO first starts the demo; "user:password" answers a Login,
        /// "mail:password" the Dalbetro registration, "close" closes the session at MDIMain); returns the forms StartDriver saw, in order.
        /// </summary>
        internal static string[] Run(string dir, params string[] answers)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "NeoStart.exe " + string.Join(" ", answers));
            start.WorkingDirectory = dir;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["DATAPROTECTION_KEYFILE"] = Path.Combine(dir, "dataprotection.key");
            start.EnvironmentVariables["XDG_DATA_HOME"] = dir;
            using (Process process = Process.Start(start))
            {
                System.Threading.Tasks.Task<string> read = process.StandardOutput.ReadToEndAsync();
                bool ended = process.WaitForExit(120000);
                if (!ended) process.Kill();
                string output = read.Result;
                Assert.True(ended, output);
                return output.Split('\n').Where(s => s.StartsWith("FORM ")).Select(s => s.Substring(5).Trim()).ToArray();
            }
        }
    }

    /// <summary>
    /// Inside the program's process: runs Program.Main (with DEMO when that is the first argument)
    /// and answers its forms as a user would, printing "FORM type [what it shows]" for each. Ends the
    /// process at MDIMain (unless "close" is the next answer), at a Login or registration form with no answer left, at the server choice
    /// (DBSelectServer) shown when the connection does not answer, or once a connection is saved.
    /// </summary>
    public static class StartDriver
    {
        public static void Run(string[] args)
        {
            bool demo = args.Length > 0 && args[0] == "DEMO";
            new Thread(() => Answer(new Queue<string>(args.Skip(demo ? 1 : 0)))) { IsBackground = true }.Start();
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { demo ? new[] { "DEMO" } : new string[0] });
        }

        static void Answer(Queue<string> logins)
        {
            HashSet<Form> shown = new HashSet<Form>();
            while (true)
            {
                Thread.Sleep(300);
                shown.RemoveWhere(f => !f.Visible);
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (Form form in forms.Where(f => f.Visible && f.IsHandleCreated && shown.Add(f)))
                    form.BeginInvoke(new MethodInvoker(() => Answer(form, logins)));
            }
        }

        static void Answer(Form form, Queue<string> logins)
        {
            string name = form.GetType().Name;
            if (name == "Login" && logins.Count > 0)
            {
                string[] login = logins.Dequeue().Split(':');
                Field<ZalnoTra.NeoTextBox>(form, "neoTxtBoxUsername").Text = login[0];
                Field<ZalnoTra.NeoTextBox>(form, "neoTxtBoxPwd").Text = login[1];
                Console.WriteLine("FORM Login " + login[0]);
                Field<Button>(form, "btnAceptar").PerformClick();
            }
            else if (name == "DalbetroConnectionFormShort" && logins.Count > 0)
            {
                // A company in Madrid, Spain, whose contact has a Spanish phone number.
                string[] account = logins.Dequeue().Split(':');
                Field<ZalnoTra.NeoTextBox>(form, "tbLogin").Text = account[0];
                Field<ZalnoTra.NeoTextBox>(form, "tbPasswd").Text = account[1];
                Field<ZalnoTra.NeoTextBox>(form, "tbPasswdConfirm").Text = account[1];
                Field<ZalnoTra.NeoTextBox>(form, "tbCompany").Text = "Empresa de prueba";
                Field<ZalnoTra.NeoListBox>(form, "cmbCountry").SelectedItemTag = "ES";
                Field<ZalnoTra.NeoListBox>(form, "cmbProvince").SelectedItemTag = "28";
                Field<ZalnoTra.NeoTextBox>(form, "tbContactPersonDataName").Text = "Ana";
                Field<ZalnoTra.NeoTextBox>(form, "tbContactPersonDataSurname").Text = "Ruiz";
                Field<ZalnoTra.NeoTextBox>(form, "tbContactPersonPhone").Text = "915551234";
                Console.WriteLine("FORM DalbetroConnectionFormShort " + account[0]);
                Field<Button>(form, "btnAccept").PerformClick();
            }
            else if (name == "DBSelectServer" && logins.Count > 0)
            {
                // The server choice lists the one connection, raldavo: opened to be edited.
                Console.WriteLine("FORM DBSelectServer");
                Field<ToolStripButton>(form, "btnView").PerformClick();
            }
            else if (name == "DBConnection" && logins.Count > 0)
            {
                // The server typed in and saved; ends with the DEMO connection the config then holds.
                Field<ComboBox>(form, "cmbServer").Text = logins.Dequeue();
                Field<Button>(form, "btnSave").PerformClick();
                End("DBConnection " + System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["DEMO"].ConnectionString);
            }
            else if (name == "MessageBoxForm")
            {
                // Yes closes a message as OK does, and answers a question.
                Console.WriteLine("FORM MessageBoxForm " + Field<string>(form, "msgbox_text"));
                form.DialogResult = DialogResult.Yes;
            }
            else if (name == "MDIMain" && logins.Count > 0 && logins.Peek() == "close")
            {
                // "close" closes the session from the main window.
                logins.Dequeue();
                Console.WriteLine("FORM MDIMain close");
                typeof(MDIMain).GetMethod("CloseSessionToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            else if (name == "MDIMain")
            {
                IEnumerable tabs = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(form, "ultraToolbarsManager1").Ribbon.Tabs;
                End("MDIMain " + string.Join(" ", tabs.Cast<KeyedSubObjectBase>().Select(t => t.Key)));
            }
            else if (name == "Login" || name == "DalbetroConnectionFormShort" || name == "DBSelectServer")
                End(name);
            else
                Console.WriteLine("FORM " + name);
        }

        static void End(string seen)
        {
            Console.WriteLine("FORM " + seen);
            Console.Out.Flush();
            Environment.Exit(0);
        }

        static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}
