using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UpdaterStudio.Helpers;
using Xunit;

namespace Neo.Forms.Tests
{
    /// <summary>
    /// The update probe's UpdaterHelper, run against the updater stand-in (stubs/Updater, built beside
    /// this assembly as updater.exe) copied to a folder of its own as updater\updater.exe. Program's
    /// own probe (reading Updater\settings.ini from Application.StartupPath) runs only inside
    /// Program.Main, so it is not driven here.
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
    }
}
