// Stand-in for the maker's separate updater program (updater\updater.exe), which is not rebuilt.
// Appends the arguments it was started with to updater.log beside itself and exits with 3, the code
// UpdaterHelper reads as NoNewVersionAvailable, unless settings.ini beside it holds an
// "exitcode=N" line, in which case it exits with N.
using System;
using System.IO;

namespace Updater
{
    internal static class Program
    {
        private const int NoNewVersionAvailable = 3;

        private static int Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            File.AppendAllText(Path.Combine(folder, "updater.log"), string.Join(" ", args) + Environment.NewLine);

            int exitCode = NoNewVersionAvailable;
            string settings = Path.Combine(folder, "settings.ini");
            if (File.Exists(settings))
            {
                foreach (string line in File.ReadAllLines(settings))
                {
                    if (line.Trim().ToLower().StartsWith("exitcode"))
                    {
                        exitCode = int.Parse(line.Split('=')[1].Trim());
                    }
                }
            }

            return exitCode;
        }
    }
}
