using System;
using System.Diagnostics;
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

        static void Chattr(string flag, string file)
        {
            using (Process p = Process.Start("chattr", flag + " \"" + file + "\""))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        // Linux deletes a read-only or open file, so an immutable one (chattr +i, as root like
        // .ci/run) stands for the file that Windows refuses to delete.
        [Fact]
        public void VirtualStoreCleanerSkipsAFileItCannotDeleteAndDeletesTheRest()
        {
            string local = NewDir();
            string[] folders = { "dalbetro rrhh", "raldaVo" };
            string old = Environment.GetEnvironmentVariable("LOCALAPPDATA");
            try
            {
                foreach (string f in folders)
                {
                    string dir = Path.Combine(local, "VirtualStore", "Program Files", f);
                    Directory.CreateDirectory(dir);
                    File.WriteAllText(Path.Combine(dir, "a.ini"), "x");
                    File.WriteAllText(Path.Combine(dir, "b.ini"), "x");
                    Chattr("+i", Path.Combine(dir, "a.ini"));
                }
                Environment.SetEnvironmentVariable("LOCALAPPDATA", local);
                RunMain("DeleteVistaVirtualStoreFolder", new string[0]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("LOCALAPPDATA", old);
                foreach (string f in folders)
                {
                    string a = Path.Combine(local, "VirtualStore", "Program Files", f, "a.ini");
                    if (File.Exists(a)) Chattr("-i", a);
                }
            }

            foreach (string f in folders)
            {
                string dir = Path.Combine(local, "VirtualStore", "Program Files", f);
                Assert.True(File.Exists(Path.Combine(dir, "a.ini")));
                Assert.False(File.Exists(Path.Combine(dir, "b.ini")));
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
