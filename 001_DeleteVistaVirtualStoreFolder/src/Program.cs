/*
 * Deletes the files held directly in two folders under the current user's VirtualStore\Program
 * Files tree, with the base path read from the LOCALAPPDATA environment variable. Two identical
 * blocks handle the folders one after the other. Each block is skipped when the variable is unset
 * or empty, or when its folder does not exist. Subfolders and the two folders themselves are left
 * in place, because only the files that GetFiles returns are deleted.
 */
namespace DeleteVistaVirtualStoreFolder
{
    using System;
    using System.IO;

    internal class Program
    {
        private static void Main (string[] args)
        {
            string personalFolder;
            DirectoryInfo parentFolder;
            FileInfo[] files;
            FileInfo file;

            // GetEnvironmentVariable returns null when the variable is not defined, and the check
            // below then skips this folder.
            personalFolder = Environment.GetEnvironmentVariable ("LOCALAPPDATA");

            if (string.IsNullOrEmpty (personalFolder) == false)
            {
                personalFolder = personalFolder + "\\VirtualStore\\Program Files\\dalbetro rrhh\\";
                if (Directory.Exists (personalFolder) == true)
                {
                    parentFolder = new DirectoryInfo (personalFolder);
                    // The array is a snapshot taken before any file is deleted, so deleting inside
                    // the loop does not shift the indexes.
                    files = parentFolder.GetFiles ();

                    for (int i = 0; i < files.Length; i++)
                    {
                        file = files[i];
                        // A locked or read-only file is skipped so the remaining files and the
                        // second spelling are still processed.
                        try
                        {
                            file.Delete ();
                        }
                        catch (IOException)
                        {
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }
                }
            }

            // The variable is read again because personalFolder was overwritten with the first
            // folder's full path above.
            personalFolder = Environment.GetEnvironmentVariable ("LOCALAPPDATA");

            if (string.IsNullOrEmpty (personalFolder) == false)
            {
                personalFolder = personalFolder + "\\VirtualStore\\Program Files\\raldaVo\\";
                if (Directory.Exists (personalFolder) == true)
                {
                    parentFolder = new DirectoryInfo (personalFolder);
                    files = parentFolder.GetFiles ();

                    for (int i = 0; i < files.Length; i++)
                    {
                        file = files[i];
                        // A file that cannot be deleted is silently left behind, so the program
                        // still ends normally.
                        try
                        {
                            file.Delete ();
                        }
                        catch (IOException)
                        {
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }
                }
            }
        }
    }
}
