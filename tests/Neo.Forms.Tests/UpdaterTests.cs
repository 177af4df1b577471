using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Threading;
using UpdaterStudio.Helpers;
using Xunit;

namespace Neo.Forms.Tests
{
    /// <summary>
    /// The update probe's UpdaterHelper, run against the updater stand-in (stubs/Updater, built beside
    /// this assembly as updater.exe) copied to a folder of its own as updater\updater.exe; and
    /// Program's own probe at the start, which reads Updater\settings.ini beside the program.
    /// </summary>
    [Collection("Neo")]
    public class UpdaterTests
    {
        [Fact]
        public void TheCheckStartsTheUpdaterFollowsItsExitCodeAndTheUpdateStartsItWithoutWaiting()
        {
            string dir = Path.Combine(Path.GetTempPath(), "neo-updater-" + Guid.NewGuid().ToString("N"), "updater");
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updater.exe"), Path.Combine(dir, "updater.exe"));
            string log = Path.Combine(dir, "updater.log");
            UpdaterHelper helper = UpdaterHelper.Instance;
            string oldPath = helper.UpdaterPath;
            helper.UpdaterPath = Path.Combine(dir, "updater.exe");
            try
            {
                // Exit code 3, NoNewVersionAvailable: no update.
                Assert.False(helper.IsUpdateAvailable());
                // Exit code 1, NewVersionAvailableOrInstalled: an update, which Program then starts.
                File.WriteAllText(Path.Combine(dir, "settings.ini"), "exitcode=1\r\n");
                Assert.True(helper.IsUpdateAvailable());
                Assert.Equal(UpdaterHelper.UpdaterResults.NoInfo, helper.RunUpdater("", false));
                Stopwatch waited = Stopwatch.StartNew();
                while (File.ReadAllLines(log).Length < 3 && waited.ElapsedMilliseconds < 20000)
                    Thread.Sleep(100);
                Assert.Equal(new[] { "-checkforupdates -selfupdatefirst", "-checkforupdates -selfupdatefirst", "-selfupdatefirst" },
                    File.ReadAllLines(log));

                helper.UpdaterPath = Path.Combine(dir, "missing.exe");
                Assert.Equal(UpdaterHelper.UpdaterResults.Error, helper.RunUpdater("", true));
            }
            finally
            {
                helper.UpdaterPath = oldPath;
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        [Fact]
        public void AnAppliedSelfUpdateIsReportedAndTheCheckRunsOnceMore()
        {
            string dir = Path.Combine(Path.GetTempPath(), "neo-updater-" + Guid.NewGuid().ToString("N"), "updater");
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updater.exe"), Path.Combine(dir, "updater.exe"));
            // Exit code 6, SelfUpdateApplied, on every run.
            File.WriteAllText(Path.Combine(dir, "settings.ini"), "exitcode=6\r\n");
            UpdaterHelper helper = UpdaterHelper.Instance;
            string oldPath = helper.UpdaterPath;
            helper.UpdaterPath = Path.Combine(dir, "updater.exe");
            try
            {
                System.Threading.Tasks.Task<bool> selfUpdate = System.Threading.Tasks.Task.Run(() => helper.SelfUpdate());
                Assert.True(selfUpdate.Wait(20000));
                Assert.True(selfUpdate.Result);
                System.Threading.Tasks.Task<bool> check = System.Threading.Tasks.Task.Run(() => helper.IsUpdateAvailable());
                Assert.True(check.Wait(20000));
                Assert.False(check.Result);
                Assert.Equal(new[] { "-selfupdatefirst -checkforupdates", "-checkforupdates -selfupdatefirst", "-checkforupdates -selfupdatefirst" },
                    File.ReadAllLines(Path.Combine(dir, "updater.log")));
            }
            finally
            {
                helper.UpdaterPath = oldPath;
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        [Fact]
        public void TheStartOffersTheUpdateWhenItsAddressAnswersAndStartsTheUpdaterBesideTheProgram()
        {
            // The address of Updater\settings.ini answers here; the updater finds a new version.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            server.BeginGetContext(request => server.EndGetContext(request).Response.Close(), null);
            string dir = StartTests.ProgramDir(StartTests.RaldaVo, "raldavo");
            try
            {
                // MONO_IOMAP creates files in the lower-case folder: the laid-out file is rewritten in place.
                using (StreamWriter settings = new StreamWriter(File.Open(Path.Combine(dir, "Updater", "settings.ini"), FileMode.Truncate)))
                    settings.Write("url=" + url + "\r\n");
                File.WriteAllText(Path.Combine(dir, "updater", "settings.ini"), "exitcode=1\r\n");
                string offer = new ResourceManager("labels", Assembly.Load("labels")).GetString("Program_str_UpdateAvailable");
                Assert.Equal("MessageBoxForm " + offer, StartTests.Run(dir).Last());
                string log = Path.Combine(dir, "updater", "updater.log");
                Stopwatch waited = Stopwatch.StartNew();
                while (File.ReadAllLines(log).Length < 2 && waited.ElapsedMilliseconds < 20000)
                    Thread.Sleep(100);
                Assert.Equal(new[] { "-checkforupdates -selfupdatefirst", "-selfupdatefirst" }, File.ReadAllLines(log));
            }
            finally
            {
                server.Close();
                Directory.Delete(dir, true);
            }
        }
    }
}
