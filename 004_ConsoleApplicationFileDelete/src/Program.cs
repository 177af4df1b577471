/*
 * Deletes the file named by the first command-line argument when it exists, and ends silently on
 * any error.
 */
using System;
using System.IO;

namespace ConsoleApplicationFileDelete
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no arguments, args[0] throws, and the catch below ends the program without any
            // output.
            try
            {
                if (File.Exists(args[0]))
                {
                    File.Delete( args[0] );
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
