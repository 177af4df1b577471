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
using IntegraDBAccess.Core;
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
        const string Integra = "5BBB1537B4DE4F9AEC9B062DEAB369D3E8731BAD8E40BC6FA3EF13E55FC72D19";
        const string RaldaVo = "060EA8F07DB9483ABD42571A5B3748C78286AD53D3536770ABFC09555F91D585";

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
        public void IntegraRefusesAWrongPasswordWithTheWarningAndOpensMDIMainWithTheModulesTabs()
        {
            // An Integra customer's database: any company but the raldaVo one gets the module tabs.
            string oldName = SetOption("DEMO", "COMPANY_NAME", "INTEGRA");
            try
            {
                string[] seen = RunProgram(Integra, "DEMO", "admin:wrong", "admin:admin");
                string warning = new ResourceManager("labels", Assembly.Load("labels")).GetString("Program_authError_Content");
                Assert.Equal("MessageBoxForm " + warning, seen.First(s => s.StartsWith("MessageBoxForm")));
                Assert.Equal("MDIMain ribbonTabORH ribbonTabProjects ribbonTabScheduling ribbonTabAdmin ribbonTabFlexibleRetribution", seen.Last());
            }
            finally
            {
                SetOption("DEMO", "COMPANY_NAME", oldName);
            }
        }

        [Fact]
        public void RaldaVoAsksForTheLoginOnceTheDalbetroUserIsSet()
        {
            Assert.Equal("Login", RunProgram(RaldaVo, "raldavo").Last());
        }

        [Fact]
        public void RaldaVoOpensTheDalbetroRegistrationWithoutADalbetroUser()
        {
            string oldId = SetOption("raldavo", "CALNEREN_DALBETROUSER_ID", "");
            try
            {
                Assert.Equal("DalbetroConnectionFormShort", RunProgram(RaldaVo, "raldavo").Last());
            }
            finally
            {
                SetOption("raldavo", "CALNEREN_DALBETROUSER_ID", oldId);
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

        /// <summary>
        /// Runs Program.Main in its own process with a config of TYPE and connName, answering each
        /// Login with the next "user:password"; returns the forms StartDriver saw, in order.
        /// </summary>
        static string[] RunProgram(string type, string connName, params string[] logins)
        {
            string here = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "neo-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(here))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            string server = "server=127.0.0.1,1433;uid=neo;pwd=neo;database=";
            string runtime = System.Text.RegularExpressions.Regex.Match(File.ReadAllText(Path.Combine(here, "Neo.Forms.Tests.dll.config")),
                "<runtime>.*</runtime>", System.Text.RegularExpressions.RegexOptions.Singleline).Value;
            string config = "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>"
                + "<section name=\"NHibernate.Burrow\" type=\"NHibernate.Burrow.Configuration.NHibernateBurrowCfgSection, NHibernate.Burrow\" /></configSections>"
                + "<configProtectedData><providers><remove name=\"DataProtectionConfigurationProvider\" />"
                + "<add name=\"DataProtectionConfigurationProvider\" type=\"DataProtection.UserDataProtectionProvider, DataProtection\" /></providers></configProtectedData>"
                + "<appSettings><add key=\"TYPE\" value=\"" + type + "\" /><add key=\"connName\" value=\"" + connName + "\" />"
                + "<add key=\"conn\" value=\"" + server + connName + "\" /></appSettings><connectionStrings>"
                + "<add name=\"raldavo\" connectionString=\"" + server + "raldavo\" /><add name=\"DEMO\" connectionString=\"" + server + "DEMO\" /></connectionStrings>"
                + "<NHibernate.Burrow><persistenceUnits><add name=\"PersistenceUnit\" nh-config-file=\"hibernate.cfg.xml\" /></persistenceUnits></NHibernate.Burrow>"
                + runtime + "</configuration>";
            File.WriteAllText(Path.Combine(dir, "NeoStart.exe.config"), config);

            AssemblyBuilder launcher = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("NeoStart"), AssemblyBuilderAccess.Save, dir);
            TypeBuilder type_ = launcher.DefineDynamicModule("NeoStart", "NeoStart.exe").DefineType("Launcher", TypeAttributes.Public);
            MethodBuilder main = type_.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(StartDriver).GetMethod("Run"));
            il.Emit(OpCodes.Ret);
            type_.CreateType();
            launcher.SetEntryPoint(main, PEFileKinds.WindowApplication);
            launcher.Save("NeoStart.exe");

            ProcessStartInfo start = new ProcessStartInfo("mono", "NeoStart.exe " + string.Join(" ", logins));
            start.WorkingDirectory = dir;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["DATAPROTECTION_KEYFILE"] = Path.Combine(dir, "dataprotection.key");
            using (Process process = Process.Start(start))
            {
                System.Threading.Tasks.Task<string> read = process.StandardOutput.ReadToEndAsync();
                bool ended = process.WaitForExit(60000);
                if (!ended) process.Kill();
                string output = read.Result;
                Directory.Delete(dir, true);
                Assert.True(ended, output);
                return output.Split('\n').Where(s => s.StartsWith("FORM ")).Select(s => s.Substring(5).Trim()).ToArray();
            }
        }
    }

    /// <summary>
    /// Inside the program's process: runs Program.Main and answers its forms as a user would,
    /// printing "FORM type [what it shows]" for each. Ends the process at MDIMain, at the
    /// registration form, or at a Login with no answer left.
    /// </summary>
    public static class StartDriver
    {
        public static void Run(string[] logins)
        {
            new Thread(() => Answer(new Queue<string>(logins))) { IsBackground = true }.Start();
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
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
            else if (name == "MessageBoxForm")
            {
                Console.WriteLine("FORM MessageBoxForm " + Field<string>(form, "msgbox_text"));
                form.DialogResult = DialogResult.OK;
            }
            else if (name == "MDIMain")
            {
                IEnumerable tabs = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(form, "ultraToolbarsManager1").Ribbon.Tabs;
                End("MDIMain " + string.Join(" ", tabs.Cast<KeyedSubObjectBase>().Select(t => t.Key)));
            }
            else if (name == "Login" || name == "DalbetroConnectionFormShort")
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
