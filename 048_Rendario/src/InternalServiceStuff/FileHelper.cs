/*
 * Copies and deletes per-account file folders under one fixed root. Every public method maps the
 * account name through GetUserFilesDirectory, which throws for names that resolve outside the root
 * or onto the root itself.
 */
using System;
using System.Linq;
using System.IO;

namespace InternalServiceStuff
{
    public class FileHelper
    {
        //Path: C:\ProgramData\RENDARIO\UserFiles
        private const string userfilesLocation = @"c:\ProgramData\RENDARIO\UserFiles\";
        /// <summary>
        /// Copies only the top-level files of the source folder, overwriting files with the same
        /// name; nothing happens when the source folder is missing.
        /// </summary>
        public static void CopyUserFiles(string fromAccount, string toAccount)
        {
            string dirFrom = GetUserFilesDirectory(fromAccount);
            string dirTo = GetUserFilesDirectory(toAccount);


            //Check if source directory exist
            if (Directory.Exists(dirFrom))
            {
                //Check if destination directory exist
                if (Directory.Exists(dirTo))
                {
                    //Copy file from source to destination
                    CopyFiles(dirFrom, dirTo);
                }
                //Destination directory does not exist
                else
                {
                    Directory.CreateDirectory(dirTo);
                    CopyFiles(dirFrom, dirTo);
                }
            }
        }//End of CopyUserFiles function

        private static string GetUserFilesDirectory(string accountName)
        {
            string baseFolder = Path.GetFullPath(userfilesLocation);
            // Example: "alice" gives c:\ProgramData\RENDARIO\UserFiles\alice; "..\x" resolves to
            // c:\ProgramData\RENDARIO\x and fails the prefix test; null or "" resolves to the root
            // itself and fails the length test.
            string dir = Path.GetFullPath(Path.Combine(baseFolder, accountName ?? ""));
            if (!dir.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase) || dir.Length <= baseFolder.Length)
            {
                throw new ArgumentException("Account name does not denote a folder below " + userfilesLocation, "accountName");
            }
            return dir;
        }

        private static void CopyFiles(string dirFrom, string dirTo)
        {
            //Copy all the files
            foreach (string s in Directory.GetFiles(dirFrom))
            {
                // The substring keeps the leading backslash, so dirTo, which has no trailing
                // separator, plus "\a.txt" forms the target path.
                CopyFile(s, (dirTo + s.Substring(s.LastIndexOf(@"\"))));
            }
        }

        private static void CopyFile(string fileFrom, string fileTo)
        {
            File.Copy(fileFrom, fileTo, true); //True for overwrite file if already exists
        }

        public static void DeleteUserFiles(string userName)
        {
            try
            {
                // A missing folder is ignored, but an invalid account name still throws
                // ArgumentException.
                Directory.Delete(GetUserFilesDirectory(userName), true);
            }
            catch (DirectoryNotFoundException)
            {

            }
        }
    }
}
