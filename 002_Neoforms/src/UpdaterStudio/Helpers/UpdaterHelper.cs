/*
 * Starts an external updater executable and turns its process exit code into an UpdaterResults
 * value. One shared instance, created on first access to Instance, holds the executable path and
 * two switches that RunUpdater adds to every command line. IsUpdateAvailable and SelfUpdate add
 * their own flags and then call RunUpdater with waiting, so their answer rests on the exit code.
 * AddParameterToCommandList builds each command line and skips a flag that is already there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace UpdaterStudio.Helpers
{
    internal class UpdaterHelper
    {

        private static class UpdaterParameters
        {
            public const string CheckForUpdates = "-checkforupdates";
            public const string SelfUpdateFirst = "-selfupdatefirst";
            public const string SmartSequenced = "-smartsequenced";
        }


        #region enums
        /// <summary>
        /// Values match the integers the updater returns as its exit code; RunUpdater maps a code
        /// back to a member, and a code with no member here becomes NoInfo.
        /// </summary>
        public enum UpdaterResults
        {
            Error = -1,
            NoInfo = 0,
            NewVersionAvailableOrInstalled = 1,
            NewForcedVersionAvailable = 2,
            NoNewVersionAvailable = 3,
            UserCancelled = 4,
            NoRights = 5,
            SelfUpdateApplied = 6,
            DownloadsComplete = 10,
            DownloadsIncomplete = 11
        }
        #endregion
        #region Private Properties
        private bool _smartSequenced;
        private static UpdaterHelper _instance;
        private string _updaterPath = Path.Combine(Application.StartupPath, @"updater\updater.exe");
        /// <summary>
        /// When true, RunUpdater adds -selfupdatefirst to every run and, if it added the flag
        /// itself and the updater reports SelfUpdateApplied, runs the updater a second time.
        /// </summary>
        private bool _selfUpdateFirst = true;
        #endregion
        #region Constructors and Destructors
        /// <summary>
        /// Creates a new <see cref="UpdaterHelper" /> instance
        /// </summary>
        private UpdaterHelper()
        {

        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Created on the first read and returned unchanged afterwards, so property changes apply
        /// to every later call through Instance.
        /// </summary>
        public static UpdaterHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UpdaterHelper();
                }

                return _instance;
            }
        }
        public string UpdaterPath
        {
            get
            {
                return _updaterPath;
            }
            set
            {
                _updaterPath = value;
            }
        }
        public bool SelfUpdateFirst
        {
            get
            {
                return _selfUpdateFirst;
            }
            set
            {
                _selfUpdateFirst = value;
            }
        }
        public bool SmartSequenced
        {
            get
            {
                return _smartSequenced;
            }
            set
            {
                _smartSequenced = value;
            }
        }
        public bool IsUpdateAvailable()
        {
            return IsUpdateAvailable(null);
        }
        public bool IsUpdateAvailable(string arguments)
        {
            // Null becomes an empty string because AddParameterToCommandList and RunUpdater call
            // Contains on the text.
            if (string.IsNullOrEmpty(arguments))
            {
                arguments = string.Empty;
            }

            // Example: with no arguments this gives " -checkforupdates", which RunUpdater extends
            // to " -checkforupdates -selfupdatefirst" under the default settings.
            arguments = AddParameterToCommandList(arguments, UpdaterParameters.CheckForUpdates);

            var result = RunUpdater(arguments, true);
            // Errors, cancellation, missing rights and NoInfo all report false here.
            switch (result)
            {
                case UpdaterResults.NewVersionAvailableOrInstalled:
                case UpdaterResults.NewForcedVersionAvailable:
                    return true;
                default:
                    return false;
            } //switch(result)
        }
        public bool SelfUpdate()
        {
            return SelfUpdate(null);
        }
        public bool SelfUpdate(string arguments)
        {
            if (string.IsNullOrEmpty(arguments))
            {
                arguments = string.Empty;
            }
            // With -selfupdatefirst already present, RunUpdater computes selfupdatefirst as false
            // and does not re-run, so the SelfUpdateApplied code reaches the comparison below.
            arguments = AddParameterToCommandList(arguments, UpdaterParameters.SelfUpdateFirst);
            arguments = AddParameterToCommandList(arguments, UpdaterParameters.CheckForUpdates);

            return RunUpdater(arguments, true) == UpdaterResults.SelfUpdateApplied;
        }
        #endregion
        #region Public Methods
        public UpdaterResults RunUpdater(string arguments, bool waitForExit)
        {
            bool selfupdatefirst = false;
            FileInfo fi = new FileInfo(_updaterPath);
            if (!fi.Exists)
            {
                return UpdaterResults.Error;
            }

            if (_selfUpdateFirst)
            {
                // True only when this method adds the flag; a caller that passed it gets the
                // SelfUpdateApplied code back instead of a second run.
                selfupdatefirst = !arguments.Contains(UpdaterParameters.SelfUpdateFirst);
                arguments = AddParameterToCommandList(arguments, UpdaterParameters.SelfUpdateFirst);
            }

            if (_smartSequenced)
            {
                arguments = AddParameterToCommandList(arguments, UpdaterParameters.SmartSequenced);
            }

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = fi.FullName;
            psi.WorkingDirectory = fi.Directory.FullName;
            psi.Arguments = arguments;
            Process p = new Process();
            p.StartInfo = psi;
            p.Start();
            if (waitForExit)
            {
                p.WaitForExit();

                //Self update was just applied, check for updates again
                if (selfupdatefirst && p.ExitCode == (int)UpdaterResults.SelfUpdateApplied)
                {
                    // The arguments now hold -selfupdatefirst, so the nested call sees
                    // selfupdatefirst as false and cannot recurse again; at most two processes run
                    // per call.
                    return RunUpdater(arguments, true);
                }

                // Example: exit code 3 returns NoNewVersionAvailable; exit code 7 matches no
                // member and falls through to NoInfo.
                int[] updaterResults = (int[])Enum.GetValues(typeof(UpdaterResults));
                foreach (int i in updaterResults)
                {
                    if (p.ExitCode == i)
                    {
                        return (UpdaterResults)i;
                    }
                }

                return UpdaterResults.NoInfo;
            }

            // Without waiting there is no exit code yet, so the result is NoInfo as soon as the
            // process starts.
            return UpdaterResults.NoInfo;
        }
        #endregion
        #region Private Methods
        private string AddParameterToCommandList(string existingCommandLine, string parameter)
        {
            return AddParameterToCommandList(existingCommandLine, parameter, null);
        }
        private string AddParameterToCommandList(string existingCommandLine, string parameter, string value)
        {
            // Matching is by substring, so a flag appearing anywhere in the text, even inside a
            // longer token, counts as present.
            if (existingCommandLine.Contains(parameter))
            {
                return existingCommandLine;
            }

            existingCommandLine += string.Format(" {0}", parameter);
            if (!string.IsNullOrEmpty(value))
            {
                // A non-empty value goes in double quotes so it stays one argument if it holds
                // spaces.
                existingCommandLine += string.Format(" \"{0}\"", value);
            }

            return existingCommandLine;
        }
        #endregion
    }
}
