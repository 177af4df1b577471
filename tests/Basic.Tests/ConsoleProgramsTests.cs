using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Basic.Tests
{
    // The two console programs, started through their own Main as the command line does.
    // Their backslash paths need MONO_IOMAP=all, which .ci/run sets.
    [Collection("environment")]
    public class ConsoleProgramsTests
    {
        static void RunMain(string exe, string[] args)
        {
            Type program = Assembly.Load(exe).GetType(exe + ".Program");
            program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(null, new object[] { args });
        }

        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "neo-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void VirtualStoreCleanerDeletesTheFilesOfBothFoldersAndKeepsSubfolders()
        {
            string local = NewDir();
            string[] folders = { "dalbetro rrhh", "raldaVo" };
            foreach (string f in folders)
            {
                string dir = Path.Combine(local, "VirtualStore", "Program Files", f);
                Directory.CreateDirectory(Path.Combine(dir, "sub"));
                File.WriteAllText(Path.Combine(dir, "settings.ini"), "x");
                File.WriteAllText(Path.Combine(dir, "sub", "kept.txt"), "x");
            }
            string old = Environment.GetEnvironmentVariable("LOCALAPPDATA");
            try
            {
                Environment.SetEnvironmentVariable("LOCALAPPDATA", local);
                RunMain("DeleteVistaVirtualStoreFolder", new string[0]);
            }
            finally { Environment.SetEnvironmentVariable("LOCALAPPDATA", old); }

            foreach (string f in folders)
            {
                string dir = Path.Combine(local, "VirtualStore", "Program Files", f);
                Assert.False(File.Exists(Path.Combine(dir, "settings.ini")));
                Assert.True(File.Exists(Path.Combine(dir, "sub", "kept.txt")));
            }
        }

        [Fact]
        public void VirtualStoreCleanerDoesNothingWithoutLocalAppData()
        {
            string old = Environment.GetEnvironmentVariable("LOCALAPPDATA");
            string cwd = Environment.CurrentDirectory;
            string work = NewDir();
            string dir = Path.Combine(work, "VirtualStore", "Program Files", "raldaVo");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.txt"), "x");
            try
            {
                Environment.SetEnvironmentVariable("LOCALAPPDATA", null);
                Environment.CurrentDirectory = work;
                RunMain("DeleteVistaVirtualStoreFolder", new string[0]);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Environment.SetEnvironmentVariable("LOCALAPPDATA", old);
            }
            Assert.True(File.Exists(Path.Combine(dir, "a.txt")));
        }

        [Fact]
        public void FileDeleteRemovesTheNamedFileAndEndsQuietlyOtherwise()
        {
            string dir = NewDir();
            string file = Path.Combine(dir, "old.log");
            File.WriteAllText(file, "x");

            RunMain("ConsoleApplicationFileDelete", new[] { file });
            Assert.False(File.Exists(file));

            RunMain("ConsoleApplicationFileDelete", new string[0]);
            RunMain("ConsoleApplicationFileDelete", new[] { dir });
            Assert.True(Directory.Exists(dir));
        }
    }
}
