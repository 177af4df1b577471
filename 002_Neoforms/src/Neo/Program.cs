/*
 * Starts the desktop client and holds its process-wide state. Main records a demo flag and calls
 * InitApplication. InitApplication loosens file permissions, encrypts configuration sections, then
 * uses a decrypted TYPE setting to choose one of two startup paths. Each path can check an update
 * server, makes sure a SQL Server connection opens, logs a user in through a stored or directory
 * account or the login window, and finally shows the MDI main window under a message loop started
 * with no form. The logged-in NeoUser, the cached system options and the main window live in
 * static fields that the public helpers read; CloseSession clears the user and cache and reruns
 * InitApplication(false) inside the running loop. The other helpers edit the exe's configuration
 * file, split and rebuild connection strings, and read single option rows over ADO.NET.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using NeoUtils;
using integradbaccess.Domain;
using Neo.classes.application;
using Microsoft.Win32;
using integradbaccess.util;
using integradbaccess.DataAccess;
using Neo.classes.orh.user;
using System.Resources;
using System.Data.SqlClient;
using System.Reflection;
using UpdaterStudio.Helpers;
using System.Xml;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using Neo.classes.integration;
using System.Net;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Configuration;

namespace Neo
{
    static class Program
    {
        /// <summary>
        /// The logged-in user: null until a login path succeeds, and set back to null by every
        /// failed or inactive login and by CloseSession. Code that runs after login reads
        /// _oUser.User without a null check.
        /// </summary>
        static private NeoUser _oUser = null;
        static private forms.application.MDIMain _mainScreen = null;
        static private forms.application.startup.Login _logIn = null;
        static private forms.application.startup.SplashScreenCalneRen _splash = null;
        static private string _companyName = null;
        static private string _appName = null;
        /// <summary>
        /// Lazy cache of option name to value, filled by LoadSystemOptions on the first
        /// GetSystemOption call and dropped by CloseSession so that the next read reloads it from
        /// the database.
        /// </summary>
        static private Dictionary<String, String> _systemOptions = null;
        /// <summary>
        /// Set from the command line in Main, then overwritten in InitApplication by the database
        /// option read after login, so on that path the stored option wins.
        /// </summary>
        static private bool _isDemo = false;
        static private forms.application.startup.SplashScreenGeneric _splashGeneric = null;

        /// <summary>
        /// Failed logins counted by both login loops. It is only ever incremented, so failures from
        /// before a CloseSession re-login count toward the same limit of three.
        /// </summary>
        static int _numWrongAttempts = 0;

        #region Labels

        static System.Resources.ResourceManager rm;
        private static string Program_authError_Title;
        private static string Program_authError_Content;
        private static string Program_str_connectionError;
        private static string Program_authError_MaxAttemptReached;
        private static string Program_str_UpdateAvailable;
        private static string Program_str_DBversionGreater;
        private static string Program_str_CompareVersionFailed;
        private static string Program_str_strRegisterMessage;
        private static string Program_str_strUserWithoutProjectPrivileges;
        private static string Program_str_SureToExit;
        private static string Program_str_ConfigureConnection;
        private static string Program_str_UpdateAvailableGeneric;

        /// <summary>
        /// Loads the resource assembly named labels and copies each message into a static field,
        /// once per InitApplication call. The login and startup paths read these fields, so this
        /// must run before any of them. GetString returns null for a key the resource set lacks.
        /// </summary>
        private static void InitializeLabels()
        {
            Assembly a = Assembly.Load("labels");
            rm = new ResourceManager("labels", a);
            if (rm != null)
            {
                Program_authError_Title = rm.GetString("Program_authError_Title");
                Program_authError_Content = rm.GetString("Program_authError_Content");
                Program_str_connectionError = rm.GetString("Program_str_connectionError");
                Program_authError_MaxAttemptReached = rm.GetString("Program_authError_MaxAttemptReached");
                Program_str_UpdateAvailable = rm.GetString("Program_str_UpdateAvailable");
                Program_str_DBversionGreater = rm.GetString("Program_str_DBversionGreater");
                Program_str_CompareVersionFailed = rm.GetString("Program_str_CompareVersionFailed");
                Program_str_strRegisterMessage = rm.GetString("Program_str_strRegisterMessage");
                Program_str_strUserWithoutProjectPrivileges = rm.GetString("Program_str_strUserWithoutProjectPrivileges");
                Program_str_SureToExit = rm.GetString("Program_str_SureToExit");
                Program_str_ConfigureConnection = rm.GetString("Program_str_ConfigureConnection");
                Program_str_UpdateAvailableGeneric = rm.GetString("Program_str_UpdateAvailableGeneric");
            }
        }

        #endregion

        [STAThread]
        static void Main(string[] args)
        {
            // The log4net section of Neo.exe.config: where Log.Write's entries go.
            log4net.Config.XmlConfigurator.Configure();

            // Only an exact, case-sensitive first argument DEMO turns demo mode on; any other
            // argument is ignored.
            if (args.Length > 0 && args[0] == "DEMO")
            {
                _isDemo = true;
            }

            // Passing true makes InitApplication run the splash and the demo or linked-user logic
            // and start the message loop itself; CloseSession passes false instead.
            InitApplication(true);
        }

        public static NeoUser User
        {
            get { return _oUser; }
        }

        public static string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public static string CompanyName
        {
            set { _companyName = value; }
            get { return _companyName; }
        }

        /// <summary>
        /// Fixed date bounds, built again on each read, with no time component.
        /// </summary>
        public static DateTime MAXDATE
        {
            get { return new DateTime(2079, 6, 6); }
        }

        public static DateTime MINDATE
        {
            get { return new DateTime(1900, 1, 1); }
        }

        public static Boolean IsDemo
        {
            get { return _isDemo; }
        }

        /// <summary>
        /// Checks the password through NeoUser, then loads the full user record by login; a null
        /// Inactive flag counts as active. Any failure clears _oUser, so callers never see a
        /// half-loaded user. The warning dialog appears only for a wrong password, and only when
        /// CompanyName is not the value set by InitApplication's first product branch; for that
        /// company AuthenticateUser shows its own warning after a mail check. Both callers open an
        /// NHSession around this call.
        /// </summary>
        private static Boolean IntegraUserAuthentication(string sUser, string sPwd)
        {
            if (NeoUser.IsOkPasswordUser(sUser, sPwd))
            {
                _oUser = new NeoUser();
                _oUser.LoadByLogin(sUser);
                if (_oUser.User.Inactive == null || !(bool)_oUser.User.Inactive)
                {
                    Log.Write("Login succeeded through login window: user=" + sUser);
                    return true;
                }
                else
                {
                    Log.Write("Login error throug login window: Inactive user. user=" + sUser);
                    _oUser = null;
                }                
            }
            else
            {
                Log.Write("Error login access : User=" + sUser);                
                _oUser = null;

                if (CompanyName != "CALNEREN")
                {
                    NeoMessage.ShowWarning(Program_authError_Title, Program_authError_Content);
                }                
            }
            return false;
        }

        private static Boolean ActiveDirectoryUserAuthentication(string sUser, string sPwd)
        {
            string WEB_SYS_DOMAINNAME = new Gen_SystemOptionDao().Load("WEB_SYS_DOMAINNAME").Value;
            string WEB_SYS_DOMAINNAMEEXTENSION = new Gen_SystemOptionDao().Load("WEB_SYS_DOMAINNAMEEXTENSION").Value;
            string _path = "LDAP://" + WEB_SYS_DOMAINNAME + "." + WEB_SYS_DOMAINNAMEEXTENSION;

            try
            {
                LdapAuthentication adAuth = new LdapAuthentication(_path);

                if (adAuth.IsAuthenticated(_path, sUser, sPwd))
                {
                    _oUser = new NeoUser();
                    // A false result here is logged as a directory match with no local user of
                    // that login.
                    if (_oUser.LoadByLogin(sUser))
                    {
                        if (_oUser.User.Inactive == null || !(bool)_oUser.User.Inactive)
                        {
                            Log.Write("LDAP Login succeeded through login window: user=" + sUser);
                            return true;
                        }
                        else
                        {
                            Log.Write("DEBUG: LDAP login error through login window: Inactive user. user=" + sUser);
                            _oUser = null;
                        }
                    }
                    else
                    {
                        _oUser = null;
                        Log.Write("Error LDAP login access. AUTH OK but no user: username=" + sUser);
                    }

                }
                else
                {
                    _oUser = null;
                    Log.Write(" Error LDAP login access : username=" + sUser);
                }

                return false;

            }
            catch (Exception e)
            {
                NeoExceptionManagement.ManageException(e, "Excepción realizando autenticación LDAP");
                return false;
            }

        }

        /// <summary>
        /// Shows the login dialog until a login succeeds, the user cancels, or three failures
        /// accumulate. Cancel calls Application.Exit and the loop then ends, so the method returns
        /// false and InitApplication stops. On true, _oUser is loaded and the dialog is disposed.
        /// </summary>
        private static Boolean AuthenticateUser()
        {
            _logIn = new forms.application.startup.Login();

            String sUser;
            String sPwd;

            DialogResult eGenresult = DialogResult.OK;
            while (eGenresult != DialogResult.Cancel)
            {
                eGenresult = _logIn.ShowDialog();

                if (eGenresult == DialogResult.Cancel)
                {
                    _logIn.Close();
                    _logIn.Dispose();
                    Application.Exit();
                }
                else
                {
                    sUser = _logIn.UserName;
                    sPwd = _logIn.Password;

                    // Only exactly empty values are skipped, and they re-show the dialog without
                    // counting an attempt. A name made of spaces is still tried, unlike in
                    // AuthenticateUserIntegra, which trims first.
                    if ((!"".Equals(sUser)) && (!"".Equals(sPwd)))
                    {
                        Boolean bAccess = false;
                        using (new NHSession())
                        {
                            bAccess = IntegraUserAuthentication(sUser, sPwd);
                        }

                        if (bAccess)
                        {
                            _logIn.Close();
                            _logIn.Dispose();

                            return true;
                        }
                        else
                        {
                            // For that company, a failed local password gets a second chance. If
                            // the integration service accepts the trimmed credentials, the local
                            // password and the stored service password are overwritten with the
                            // typed one and the user logs in. If the service accepts them but no
                            // local user has that login, control falls through and the attempt is
                            // counted.
                            if (CompanyName == "CALNEREN")
                            {
                                DalbetroIntegration integration = new DalbetroIntegration();
                                if (integration.checkUserPasswordByMail(sUser.Trim(), sPwd.Trim()))
                                {
                                    using (new NHSession())
                                    {
                                        Gen_User _user = new Gen_UserDao().LoadByLogin(sUser.Trim());
                                        if (_user != null)
                                        {
                                            new Gen_UserDao().UpdatePassword( _user.ID, sPwd.Trim());
                                            Gen_SystemOption _opt = new Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_PASSWD");
                                            // The option holds the password encrypted by
                                            // RijndaelMethod under a fixed key, so any reader of
                                            // it must decrypt with that same key.
                                            _opt.Value = RijndaelMethod.Encrypt(sPwd.Trim(), "ENCRYPTION_KEY_PLACEHOLDER");
                                            new Gen_SystemOptionDao().Update(_opt);

                                            _oUser = new NeoUser();
                                            _oUser.LoadByLogin(sUser.Trim());
                                            _logIn.Close();
                                            _logIn.Dispose();
                                            return true;
                                        }
                                    }
                                }
                                else
                                {
                                    NeoMessage.ShowWarning(Program_authError_Title, Program_authError_Content);
                                }
                            }
                            // The count is taken after both checks, so one wrong entry counts once
                            // even on the company path. The third failure shows the limit message,
                            // with its $1 placeholder replaced by 3, and returns false.
                            _numWrongAttempts++;
                            if (_numWrongAttempts >= 3)
                            {
                                NeoMessage.ShowInfo(AppName, Program_authError_MaxAttemptReached.Replace("$1", "3"));
                                return false;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the whole startup sequence, or the re-login sequence, and stops at the first failed
        /// step. With bStartingApp true it ends in Application.Run; with false it only shows a new
        /// main window inside the loop that is already running. Every return before Application.Run
        /// leaves no message loop running, so Main then ends the process.
        /// </summary>
        private static void InitApplication(Boolean bStartingApp)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            InitializeLabels();

            // Grants the built-in Users group Modify on the exe's config file and on
            // hibernate.cfg.xml; this class rewrites both files later. Any failure, such as
            // lacking the right to change the access list, is ignored and startup goes on.
            try
            {
                // The exe name comes from the command line with its quotes removed: for
                // "C:\App\Neo.exe" DEMO the name without extension is Neo, so the file used is
                // StartupPath\Neo.exe.Config.
                String appName = Environment.CommandLine.Replace("\"", "");
                FileInfo file = new FileInfo(Application.StartupPath + "\\" + Path.GetFileNameWithoutExtension(appName) + ".exe.Config");
                FileSecurity fs = file.GetAccessControl();
                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                fs.AddAccessRule(new FileSystemAccessRule(sid, FileSystemRights.Modify, AccessControlType.Allow));
                file.SetAccessControl(fs);

                file = new FileInfo(Application.StartupPath + "\\hibernate.cfg.xml");
                fs = file.GetAccessControl();
                fs.AddAccessRule(new FileSystemAccessRule(sid, FileSystemRights.Modify, AccessControlType.Allow));
                file.SetAccessControl(fs);
            }
            catch { }
            
            // Encrypts connectionStrings and then appSettings in place with the DPAPI provider
            // when the section is present, writable and not yet protected, so this happens once
            // per file; ConfigurationManager decrypts them on later reads. The configuration is
            // reopened between the two so that the second edit starts from the file just saved.
            // Errors are ignored.
            try
            {
                Configuration exeConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                ConfigurationSection exeSection = exeConfiguration.GetSection("connectionStrings");
                if (exeSection != null && !exeSection.IsReadOnly() && !exeSection.SectionInformation.IsProtected)
                {
                    exeSection.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    exeSection.SectionInformation.ForceSave = true;
                    exeConfiguration.Save(ConfigurationSaveMode.Full);
                }

                exeConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                exeSection = exeConfiguration.GetSection("appSettings");
                if (exeSection != null && !exeSection.IsReadOnly() && !exeSection.SectionInformation.IsProtected)
                {
                    exeSection.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    exeSection.SectionInformation.ForceSave = true;
                    exeConfiguration.Save(ConfigurationSaveMode.Full);
                }
            }
            catch { }

            DisableIEScriptDebugging();

            // TYPE is read from the file itself; null means the key is absent, and startup stops
            // with the invalid-configuration message.
            string sTYPE = GetAppSettingsValue("TYPE");
            if (sTYPE == null)
            {
                NeoMessage.ShowInfo("", "El fichero de configuración no es válido");
                return;
            }

            // The decrypted value selects the product. The first recognised value fixes the
            // company and application names and continues below; the second hands all further work
            // to InitIntegra and returns; any other value stops startup.
            String sCompanyName = RijndaelMethod.Decrypt(sTYPE);
            if ("raldaVo" == sCompanyName)
            {
                CompanyName = "CALNEREN";
                AppName = "raldavo";
            }
            else if ("Integra" == sCompanyName)
            {
                InitIntegra();
                return;
            }
            else
            {
                NeoMessage.ShowInfo("", "El fichero de configuración no es válido");
                return;
            }

            // If update available, run it. Else, continue loading app 
            String sUpdateCfgPath = Application.StartupPath + "\\Updater" + "\\" + "settings.ini"; ;
            // The update server URL comes from the first line of Updater\settings.ini that starts
            // with url, ignoring case and leading spaces. The value is the text between the first
            // and any second '=': url=X gives X, and url=X=Y also gives X. If a probe request gets
            // a response within 5 seconds, the updater is asked whether an update exists; if one
            // does, it runs and this process returns without opening the app.
            if (File.Exists(sUpdateCfgPath))
            {
                String sUrl = "";
                using (StreamReader sr = File.OpenText(sUpdateCfgPath))
                {
                    String s;
                    while ((s = sr.ReadLine()) != null)
                    {

                        if (s.Trim().ToLower().StartsWith("url"))
                        {
                            sUrl = s.Split('=')[1];
                            break;
                        }
                    }
                }

                HttpWebResponse response = null;
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
                    request.Timeout = 5000;
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch {; }

                // response stays null when the request threw, which includes the empty URL left by
                // a settings file without a url line; the update check is then skipped.
                if (response != null)
                {
                    UpdaterHelper myUpdaterHelper = UpdaterHelper.Instance;
                    if (myUpdaterHelper.IsUpdateAvailable())
                    {
                        NeoMessage.ShowInfo(AppName, Program_str_UpdateAvailable);
                        myUpdaterHelper.RunUpdater("", false);
                        return;
                    }
                }

            }

            // Uses the fixed connection name from connectionStrings. If that connection cannot
            // open within the 5-second timeout, the server selection dialog is offered, and any
            // result but OK ends startup.
            if (!IsConnectionOK("raldavo"))
            {
                forms.application.database.DBSelectServer _conn = new forms.application.database.DBSelectServer();
                if (_conn.ShowDialog() != DialogResult.OK)
                    return;
            }

            Version editorVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            Version databaseVersion = GetDBVersion("raldavo");
            
            if (databaseVersion != null)
            {
                if (databaseVersion > editorVersion)
                {
                    NeoMessage.ShowInfo(AppName, Program_str_DBversionGreater);
                    return;
                }
                else
                {
                    if (databaseVersion < editorVersion)
                    {
                        forms.application.database.DBUpdate _dbU = new forms.application.database.DBUpdate();
                        _dbU.ShowDialog();
                    }
                }
            }
            else
            {
                NeoMessage.ShowInfo(AppName, Program_str_CompareVersionFailed);
                return;
            }

            // Only the first start chooses between demo user, linked service user and login
            // window. A re-login from CloseSession goes straight to the login window; a cancel or
            // the attempt limit there leaves _oUser null, which CloseSession turns into an exit.
            if (bStartingApp)
            {
                // Demo mode shows the demo splash and loads the fixed DEMO account without any
                // password; an exception while loading it is reported as a connection error and
                // ends startup.
                if (_isDemo)
                {
                    _splash = new forms.application.startup.SplashScreenCalneRen(forms.application.startup.SplashScreenCalneRen.ConnectionType.Demo);
                    _splash.ShowDialog();
                    try
                    {
                        using (new NHSession())                        
                        {
                            _oUser = new NeoUser();
                            _oUser.LoadByLogin("DEMO");                            
                        }
                    }
                    catch
                    {
                        NeoMessage.ShowError(AppName, Program_str_connectionError);
                        return;
                    }
                }
                else
                {
                    _splash = new forms.application.startup.SplashScreenCalneRen(forms.application.startup.SplashScreenCalneRen.ConnectionType.RaldaVo);
                    _splash.ShowDialog();

                    // Otherwise the linked-user option decides the login. An empty value offers
                    // the connection form, and a Yes answer logs in the login stored in a second
                    // option. A filled value sends the user to the login window. An exception
                    // while reading the option ends startup with the connection error.
                    Gen_SystemOption _myGen_SystemOption;
                    try
                    {
                        using (new NHSession())
                        {
                            _myGen_SystemOption = new Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_ID");
                        }
                    }
                    catch
                    {
                        NeoMessage.ShowError(AppName, Program_str_connectionError);
                        return;
                    }

                    if (String.IsNullOrEmpty(_myGen_SystemOption.Value))
                    {
                        forms.application.user.DalbetroConnectionFormShort _oFrm = new forms.application.user.DalbetroConnectionFormShort(true);
                        if (_oFrm.ShowDialog() == DialogResult.Yes)
                        {
                            using (new NHSession())
                            {
                                Gen_SystemOption _userLogin = new Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_LOGIN");
                                _oUser = new NeoUser();
                                _oUser.LoadByLogin(_userLogin.Value);
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!AuthenticateUser())                            
                            return;
                    }
                }
            }
            else if (!AuthenticateUser())
            {
                return;
            }

            // Stores the login in the logical call context under UserLogin, where code on the same
            // logical thread can read it back with CallContext.GetData.
            CallContext.SetData("UserLogin", _oUser.User.Login); 

            // Demo mode is derived again from the database after login. Only the exact value Y
            // turns it on, so a missing option or any other value clears a demo flag set from the
            // command line.
            using (new NHSession())
            {
                Gen_SystemOption _myGen_SystemOption = new Gen_SystemOptionDao().Load("CALNEREN_ISDEMO");
                if (_myGen_SystemOption != null && _myGen_SystemOption.Value == "Y")
                {
                    _isDemo = true;
                }
                else
                {
                    _isDemo = false;
                }
            }

            // Application.Run without a form keeps the message loop going until Application.Exit
            // is called. On re-login the loop is already running, so the new window is only shown
            // and control returns to CloseSession.
            if (bStartingApp)
            {
                _mainScreen = new forms.application.MDIMain();
                _mainScreen.Show();
                Application.Run();
            }
            else
            {
                _mainScreen = new forms.application.MDIMain();
                _mainScreen.Show();
            }

        }


        #region INIT INTEGRA
        /// <summary>
        /// Startup for the second product: an optional update check, a loop that insists on a
        /// reachable connection, a splash, company and application names from the database, then
        /// either a silent directory login or the login window, and finally the main window with
        /// its message loop. No database version comparison is made on this path.
        /// </summary>
        private static void InitIntegra()
        {
            // If update available, run it. Else, continue loading app 
            String sUpdateCfgPath = Application.StartupPath + "\\Updater" + "\\" + "settings.ini"; ;
            if (File.Exists(sUpdateCfgPath))
            {
                String sUrl = "";
                using (StreamReader sr = File.OpenText(sUpdateCfgPath))
                {
                    String s;
                    while ((s = sr.ReadLine()) != null)
                    {

                        if (s.Trim().ToLower().StartsWith("url"))
                        {
                            sUrl = s.Split('=')[1];
                            break;
                        }
                    }
                }

                HttpWebResponse response = null;
                Boolean b401error = false;
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
                    request.Timeout = 5000;                    
                    response = (HttpWebResponse)request.GetResponse();
                    
                }
                catch (Exception e)
                {
                    // A 401 in the exception text means the server answered but asked for
                    // credentials. It is treated as reachable, so the updater is still consulted,
                    // unlike on the other path.
                    if (e.ToString().Contains("401"))
                    {
                        b401error = true;
                    }
                }

                if (response != null || b401error)
                {
                    UpdaterHelper myUpdaterHelper = UpdaterHelper.Instance;
                    if (myUpdaterHelper.IsUpdateAvailable())
                    {
                        NeoMessage.ShowInfo(AppName, Program_str_UpdateAvailableGeneric);
                        myUpdaterHelper.RunUpdater("", false);
                        return;
                    }
                }

            }

            String sConnName = GetAppSettingsValue("connName");

            // Repeats until the named connection exists and opens. Declining the connection list
            // ends startup only if the user confirms exiting; answering No goes round again. After
            // the list closes, the first configured connection string is copied into the connName
            // and conn app settings, and the connectionStrings section is refreshed so that
            // IsConnectionOK reads the edited file.
            while (string.IsNullOrEmpty(sConnName) || !IsConnectionOK(sConnName))
            {
                NeoMessage.ShowInfo("", Program_str_ConfigureConnection);
                forms.application.database.DBConnectionList _oDBConnList = new forms.application.database.DBConnectionList();
                if (_oDBConnList.ShowDialog() != DialogResult.OK)
                {
                    if (NeoMessage.ShowQuestion("", Program_str_SureToExit) == DialogResult.Yes)
                    {
                        return;
                    }
                }

                if (ConfigurationManager.ConnectionStrings.Count > 0)
                {
                    UpdateAppSettingsKeyAndValue("connName", ConfigurationManager.ConnectionStrings[0].Name);
                    UpdateAppSettingsKeyAndValue("conn", ConfigurationManager.ConnectionStrings[0].ConnectionString);
                }

                ConfigurationManager.RefreshSection("connectionStrings");

                sConnName = GetAppSettingsValue("connName");
            }

            // Makes the named connection the current one before the splash and before any
            // NHSession below is opened.
            NeoAppConfig.SetActualConnectionStringByName(sConnName);

            _splashGeneric = new forms.application.startup.SplashScreenGeneric(sConnName);
            _splashGeneric.ShowDialog();

            using (new NHSession())
            {
                // A missing option keeps the current name: CompanyName stays as it was, and
                // AppName falls back to a fixed default.
                Gen_SystemOption _myGen_SystemOption = new Gen_SystemOptionDao().Load("COMPANY_NAME");
                Gen_SystemOption _myGen_SystemApp = new Gen_SystemOptionDao().Load("WEB_SYS_APPLICATIONNAME");

                if (_myGen_SystemOption != null)
                {
                    CompanyName = _myGen_SystemOption.Value;
                }

                if (_myGen_SystemApp != null)
                {
                    AppName = _myGen_SystemApp.Value;
                }
                else
                {
                    AppName = "Integra";
                }
            }

            bool bAccess = false;

            Gen_SystemOption _myGen_SystemOptionAD;
            using (new NHSession())
            {
                _myGen_SystemOptionAD = new Gen_SystemOptionDao().Load("WEB_SYS_ISACTIVEDIRECTORYINTEGRATED");
            }

            // With directory integration on, a Windows session is matched to the local user of the
            // same name, and no login window is shown. The user must have a positive ID and must
            // not be inactive; otherwise _oUser is cleared and the login window is used.
            if (_myGen_SystemOptionAD != null && _myGen_SystemOptionAD.Value == "Y")
            {
                _oUser = new NeoUser();
                using (new NHSession())
                {
                    // Only a Windows account of the directory's domain logs in without the login window.
                    if (String.Equals(SystemInformation.UserDomainName, new Gen_SystemOptionDao().Load("WEB_SYS_DOMAINNAME").Value, StringComparison.OrdinalIgnoreCase))
                        _oUser.LoadByLogin(SystemInformation.UserName);
                }

                if (_oUser != null)
                {
                    if (_oUser.User != null)
                    {
                        // An ID of zero or less is treated as no matching user for that login.
                        if (_oUser.User.ID > 0)
                        {
                            if (_oUser.User.Inactive == null || !(bool)_oUser.User.Inactive)
                            {
                                bAccess = true;
                            }
                            else
                            {
                                _oUser = null;
                            }
                        }
                        else
                        {
                            _oUser = null;
                        }
                    }
                    else
                    {
                        _oUser = null;
                    }
                }
                else
                {
                    _oUser = null;
                }
            }

            // AuthenticateUserIntegra runs only when the silent login did not succeed; either way,
            // _oUser is set once this branch is entered.
            if (bAccess || AuthenticateUserIntegra())
            {

                Log.Write("Login succeeded: User=" + _oUser.User.Login);                 
                CallContext.SetData("UserLogin", _oUser.User.Login);
                _mainScreen = new forms.application.MDIMain();
                // If the new main window's DialogResult is already Abort, it is not shown and no
                // message loop starts, so Main returns and the process ends.
                if (_mainScreen.DialogResult != DialogResult.Abort)
                {
                    _mainScreen.Show();
                    Application.Run();
                }

            }
        }

        /// <summary>
        /// Login-window loop for the second product; the directory setting is read once, before the
        /// loop. Names and passwords made only of spaces re-show the dialog without counting. With
        /// directory integration, credentials are tried against the directory first and then
        /// against the local password, so a local-only account still works; without it, only the
        /// local check runs. Each failed pair counts once, and the third failure shows the limit
        /// message and returns false. Cancel exits the application and returns false.
        /// </summary>
        private static Boolean AuthenticateUserIntegra()
        {
            _logIn = new forms.application.startup.Login();

            String sUser;
            String sPwd;

            DialogResult eGenresult = DialogResult.OK;
            Gen_SystemOption _myGen_SystemOption;
            using (new NHSession())
            {
                _myGen_SystemOption = new Gen_SystemOptionDao().Load("WEB_SYS_ISACTIVEDIRECTORYINTEGRATED");
            }

            while (eGenresult != DialogResult.Cancel)
            {
                eGenresult = _logIn.ShowDialog();

                if (eGenresult == DialogResult.Cancel)
                {
                    _logIn.Close();
                    _logIn.Dispose();
                    Application.Exit();
                }
                else
                {

                    sUser = _logIn.UserName;
                    sPwd = _logIn.Password;
                    Boolean bActiveDirectory = false;

                    if (_myGen_SystemOption != null && _myGen_SystemOption.Value == "Y")
                    {
                        bActiveDirectory = true;
                    }

                    if ((!sUser.Trim().Equals("")) && (!sPwd.Trim().Equals("")))
                    {
                        if (!bActiveDirectory)
                        {

                            using (new NHSession())
                            {
                                if (IntegraUserAuthentication(sUser, sPwd))
                                {
                                    _logIn.Close();
                                    _logIn.Dispose();
                                    return true;
                                }
                                else
                                {
                                    _numWrongAttempts++;
                                }
                            }

                        }
                        else
                        {
                            using (new NHSession())
                            {
                                if (ActiveDirectoryUserAuthentication(sUser, sPwd))
                                {
                                    _logIn.Close();
                                    _logIn.Dispose();
                                    return true;
                                }
                                else
                                {
                                    if (IntegraUserAuthentication(sUser, sPwd))
                                    {
                                        _logIn.Close();
                                        _logIn.Dispose();
                                        return true;
                                    }
                                    else
                                    {
                                        _numWrongAttempts++;
                                    }
                                }
                            }
                        }

                        if (_numWrongAttempts >= 3)
                        {
                            NeoMessage.ShowInfo(AppName, Program_authError_MaxAttemptReached.Replace("$1", "3"));
                            return false;
                        }
                    }
                }
            }

            return false;
        }
        #endregion
                
        #region NHibernate_appConfig

        /// <summary>
        /// Adds the key or overwrites its value, then writes the whole file. The file is reopened
        /// on every call, so GetAppSettingsValue sees the change at once, while
        /// ConfigurationManager.AppSettings keeps its cached copy until the section is refreshed.
        /// </summary>
        public static void UpdateAppSettingsKeyAndValue(string key, string value)
        {
            Configuration exeConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            AppSettingsSection exeSection = exeConfiguration.AppSettings;

            if (!Array.Exists(exeSection.Settings.AllKeys, (s => s == key)))
                exeSection.Settings.Add(key, value);
            else
                exeSection.Settings[key].Value = value;

            exeConfiguration.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// Same add-or-replace pattern for connectionStrings.
        /// ConfigurationManager.ConnectionStrings shows the change only after RefreshSection, as
        /// InitIntegra does.
        /// </summary>
        public static void UpdateConnStringKeyAndValue(string key, string value)
        {
            Configuration exeConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            ConnectionStringsSection exeSection = exeConfiguration.ConnectionStrings;

            if (exeSection.ConnectionStrings != null && exeSection.ConnectionStrings[key] != null)
            {
                exeSection.ConnectionStrings[key].ConnectionString = value;

            }
            else
            {
                exeSection.ConnectionStrings.Add(new ConnectionStringSettings(key, value));
            }
            exeConfiguration.Save(ConfigurationSaveMode.Full);

        }

        /// <summary>
        /// Removing an absent key changes nothing, but the file is saved either way.
        /// </summary>
        public static void RemoveConnString(string key)
        {
            Configuration exeConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ConnectionStringsSection exeSection = exeConfiguration.ConnectionStrings;

            if (exeSection.ConnectionStrings != null && exeSection.ConnectionStrings[key] != null)
            {
                exeSection.ConnectionStrings.Remove(key);
            }
            exeConfiguration.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// Reads from a freshly opened configuration, not from the cached AppSettings. Returns null
        /// only when the key is absent; a present key with an empty value returns that empty
        /// string, which InitIntegra also treats as unset.
        /// </summary>
        public static string GetAppSettingsValue(string key)
        {
            Configuration exeConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            AppSettingsSection exeSection = exeConfiguration.AppSettings;

            if (!Array.Exists(exeSection.Settings.AllKeys, (s => s == key)))
            {
                return null;
            }            
            return exeSection.Settings[key].Value;
        }

        #endregion

        /// <summary>
        /// Sets UserClosedTips to N with the same add-or-replace-then-save pattern as
        /// UpdateAppSettingsKeyAndValue.
        /// </summary>
        private static void ResetUserCloseTips()
        {
            string key = "UserClosedTips";
            string value = "N";

            Configuration exeConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            AppSettingsSection exeSection = exeConfiguration.AppSettings;

            if (!Array.Exists(exeSection.Settings.AllKeys, (s => s == key)))
                exeSection.Settings.Add(key, value);
            else
                exeSection.Settings[key].Value = value;

            exeConfiguration.Save(ConfigurationSaveMode.Full);
        }

        //http://support.crystaldecisions.com/sdn/common/viewBulletin.asp?BulletinID=012621
        private static void DisableIEScriptDebugging()
        {
            // Writes the per-user Internet Explorer value Disable Script Debugger as yes;
            // Registry.SetValue creates the key if it is missing, and any failure is ignored.
            try
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Main", "Disable Script Debugger", "yes");
            }
            catch { }
        }

        #region UTILS
        /// <summary>
        /// Rebuilds the cache from every option row. Without a current connection it stays empty,
        /// so GetSystemOption returns an empty string for every name until CloseSession clears the
        /// cache. Two rows with the same ID would make Dictionary.Add throw.
        /// </summary>
        public static void LoadSystemOptions()
        {
            using (new NHSession())
            {
                _systemOptions = new Dictionary<string, string>();
                if (NeoAppConfig.ActualConnection != null)
                {
                    List<Gen_SystemOption> sysOptList = new Gen_SystemOptionDao().List();
                    foreach (Gen_SystemOption oOption in sysOptList)
                    {
                        _systemOptions.Add(oOption.ID, oOption.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the cache on first use and returns an empty string for an unknown name, so callers
        /// can compare against values such as Y directly.
        /// </summary>
        public static string GetSystemOption(string sSysOptName)
        {
            if (_systemOptions == null)
            {
                LoadSystemOptions();
            }
            if (_systemOptions.ContainsKey(sSysOptName))
            {
                return _systemOptions[sSysOptName];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// True only for the exact, case-sensitive value Y; an absent option yields an empty string
        /// and so false.
        /// </summary>
        public static Boolean UseAdminEncryption()
        {
            return (GetSystemOption("COM_ADMIN_ENCRYPTION") == "Y");
        }

        /// <summary>
        /// This method and the three after it forward to the main window; before that window
        /// exists, for example during login, they do nothing.
        /// </summary>
        public static void IncProgressBarValue(Double percentage)
        {
            if (_mainScreen != null)
            {
                _mainScreen.IncProgressBarValue(percentage);
            }
        }

        public static void SetProgressBarValue(Double percentage)
        {
            if (_mainScreen != null)
            {
                _mainScreen.SetProgressBarValue(percentage);
            }
        }

        public static void IncWaitCursor()
        {
            if (_mainScreen != null)
            {
                _mainScreen.IncWaitCursor();
            }
        }

        public static void DecWaitCursor()
        {
            if (_mainScreen != null)
            {
                _mainScreen.DecWaitCursor();
            }
        }

        /// <summary>
        /// Logs out. It writes the current login to the log, drops the user and the option cache,
        /// and reruns the login path with bStartingApp false inside the running message loop. It
        /// must only be called while a user is logged in, because the log line reads _oUser.
        /// </summary>
        public static void CloseSession()
        {
            Log.Write("Closing user '" + _oUser.User.Login + "' session.");
            _oUser = null;
            _systemOptions = null;
            InitApplication(false);
            // With no user logged in again the program ends, as when the login is cancelled.
            if (_oUser == null)
                Application.Exit();
        }

        public static void ExitApplication()
        {
            Application.Exit();
        }

        /// <summary>
        /// Rewrites the connection string in hibernate.cfg.xml, resolved against the current
        /// directory, from the current connection. Under the first session-factory element, each
        /// child whose first attribute value is connection.connection_string gets the new text with
        /// server= replaced by Data Source=, so server=S;database=D becomes Data
        /// Source=S;database=D. The replacement is case-sensitive.
        /// </summary>
        public static void ModifyNHibernateConfigFile()
        {
            string sFilePath = "hibernate.cfg.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(sFilePath);
            XmlElement root = doc.DocumentElement;

            XmlNodeList nodes = doc.GetElementsByTagName("session-factory");

            foreach (XmlNode node in nodes[0].ChildNodes)
            {
                if (node.Attributes != null && node.Attributes[0].Value == "connection.connection_string")
                {
                    node.InnerText = NeoAppConfig.ActualConnection.ToString().Replace("server=", "Data Source=");
                }
            }

            doc.Save(sFilePath);
        }

        /// <summary>
        /// The parts of a SQL Server connection string; GetConnectionDataStruct sets all five to
        /// empty strings before filling them.
        /// </summary>
        public struct ConnectionDataStruct
        {
            public string SERVER;
            public string DATABASE;
            public string INTEGRATEDSECURITY;
            public string UID;
            public string PWD;
        }

        /// <summary>
        /// Splits on ';' and skips empty pieces, then splits each piece at its first '=' and
        /// matches the name, ignoring case, against the five known keys; any other key is dropped.
        /// Splitting the value with a limit of 2 keeps later '=' signs, so pwd=a=b gives PWD a=b.
        /// Only the whole piece is trimmed, not the text around its '='.
        /// </summary>
        public static ConnectionDataStruct GetConnectionDataStruct(string connStringName)
        {
            string conn = ConfigurationManager.ConnectionStrings[connStringName].ConnectionString;

            ConnectionDataStruct connDataStruct = new ConnectionDataStruct();
            connDataStruct.SERVER = "";
            connDataStruct.DATABASE = "";
            connDataStruct.UID = "";
            connDataStruct.PWD = "";
            connDataStruct.INTEGRATEDSECURITY = "";

            string[] datosConexion = conn.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string sDatoConexion in datosConexion)
            {
                string sPropiedadConexion = sDatoConexion.Trim().Split('=')[0];
                string sValorPropiedadConexion = sDatoConexion.Trim().Split(new char[] { '=' }, 2)[1];

                if (String.Equals("server", sPropiedadConexion, StringComparison.CurrentCultureIgnoreCase))
                {
                    connDataStruct.SERVER = sValorPropiedadConexion;
                }
                else if (String.Equals("database", sPropiedadConexion, StringComparison.CurrentCultureIgnoreCase))
                {
                    connDataStruct.DATABASE = sValorPropiedadConexion;
                }
                else if (String.Equals("uid", sPropiedadConexion, StringComparison.CurrentCultureIgnoreCase))
                {
                    connDataStruct.UID = sValorPropiedadConexion;
                }
                else if (String.Equals("pwd", sPropiedadConexion, StringComparison.CurrentCultureIgnoreCase))
                {
                    connDataStruct.PWD = sValorPropiedadConexion;
                }
                else if (String.Equals("Integrated Security", sPropiedadConexion, StringComparison.CurrentCultureIgnoreCase))
                {
                    connDataStruct.INTEGRATEDSECURITY = sValorPropiedadConexion;
                }

            }

            return connDataStruct;
        }

        /// <summary>
        /// The inverse of GetConnectionDataStruct. uid and pwd are written only when both are
        /// non-empty; otherwise Integrated Security is written instead, and the final ';' is
        /// removed. For SERVER S, DATABASE D and an empty UID, the result is
        /// server=S;database=D;Integrated Security= followed by INTEGRATEDSECURITY.
        /// </summary>
        public static String GetStringFromConnectionDataStruct(ConnectionDataStruct connDataStruct)
        {
            String conn = "";

            conn = conn + "server=" + connDataStruct.SERVER + ";";
            conn = conn + "database=" + connDataStruct.DATABASE + ";";

            if (connDataStruct.UID != "" && connDataStruct.PWD != "")
            {
                conn = conn + "uid=" + connDataStruct.UID + ";";
                conn = conn + "pwd=" + connDataStruct.PWD + ";";
            }
            else
            {
                conn = conn + "Integrated Security=" + connDataStruct.INTEGRATEDSECURITY + ";";
            }
            
            conn = conn.Remove(conn.Length - 1);

            return conn;
        }

        /// <summary>
        /// Opens the named connection once, closes it again, and reports whether the open worked;
        /// any exception, including one for an unknown name, gives false.
        /// </summary>
        public static Boolean IsConnectionOK(string connName)
        {
            Boolean bConnOk = false;

            SqlConnection oDBConnection = null;

            try
            {
                string conn = ConfigurationManager.ConnectionStrings[connName].ConnectionString;

                // Timeout=5 is appended after the stored string; SqlConnection uses the last
                // occurrence of a repeated keyword, so this overrides any timeout already present.
                oDBConnection = new SqlConnection(conn + ";Timeout=5");
                oDBConnection.Open();
                bConnOk = true;
            }
            catch (Exception)
            {
                bConnOk = false;
            }
            finally
            {
                if (oDBConnection != null && oDBConnection.State == System.Data.ConnectionState.Open)
                {
                    oDBConnection.Close();
                }
            }

            return bConnOk;
        }

        /// <summary>
        /// Reads the stored database version row over plain ADO.NET with a 5-second timeout. It
        /// returns null when there is no row or the query fails, and InitApplication treats that
        /// null as a failed comparison.
        /// </summary>
        public static Version GetDBVersion(string connName)
        {
            string conn = ConfigurationManager.ConnectionStrings[connName].ConnectionString;
            SqlConnection oDBConnection = new SqlConnection(conn + ";Timeout=5");
            SqlCommand oDBCommand = new SqlCommand("SELECT SysOptionValue FROM Gen_SystemOptions WHERE pk_SysOptionName='CALNEREN_DBVERSION'", oDBConnection);
            SqlDataReader dr = null;
            Version oDBVersion = null;
            try
            {
                oDBConnection.Open();
                dr = oDBCommand.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    oDBVersion = new Version(dr.GetString(0));
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                if (oDBConnection != null && oDBConnection.State == System.Data.ConnectionState.Open)
                {
                    if (dr != null && !dr.IsClosed)
                        dr.Close();
                    oDBConnection.Close();
                }
            }

            return oDBVersion;
        }

        /// <summary>
        /// Reads the installation code row through the fixed connection with a 10-second timeout
        /// and decrypts it with RijndaelMethod. Returns an empty string when the row is missing or
        /// any step fails.
        /// </summary>
        public static string GetInstallationCode()
        {
            SqlConnection oDBConn = null;

            String sInstallationCode = "";

            try
            {
                string conn = System.Configuration.ConfigurationManager.ConnectionStrings["raldavo"].ConnectionString;
                oDBConn = new SqlConnection(conn + ";Timeout=10");

                SqlCommand oCommand = new SqlCommand("SELECT SysOptionValue FROM Gen_SystemOptions WHERE pk_SysOptionName ='CALNEREN_INSTALLATIONCODE'");
                oDBConn.Open();
                oCommand.Connection = oDBConn;
                SqlDataReader oSQLDataReader = oCommand.ExecuteReader();
                if (oSQLDataReader.HasRows)
                {
                    oSQLDataReader.Read();
                    sInstallationCode = oSQLDataReader.GetString(0);
                    sInstallationCode = RijndaelMethod.Decrypt(sInstallationCode);

                }


            }
            catch (Exception)
            {


            }
            finally
            {
                if (oDBConn != null && oDBConn.State == System.Data.ConnectionState.Open)
                {
                    oDBConn.Close();
                }

            }
            return sInstallationCode;
        }

        #endregion
    }
}
