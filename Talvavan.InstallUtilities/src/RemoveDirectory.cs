/*
 * Deletes the %ProgramData%\Talvavan folder tree, counting each file and directory removed. If the
 * folder survives, a cmd rmdir /Q /S is queued through RunOnceEntry for the next logon. DirRemove
 * also deletes the HKCU\Software\Talvavan\QUARALOR registry key via HardwareCleaner at the end of
 * every call, including each recursive call and calls for a missing directory.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;

namespace Talvavan.InstallUtilities
{
    public class RemoveDirectory
    {
        /// <summary>
        /// Plain system32 path, because the scheduled command runs at logon outside this process's
        /// redirection, where sysnative does not exist.
        /// </summary>
        public static string CMD_EXE = Path.GetFullPath(String.Format(@"{0}\system32\cmd.exe", Environment.GetEnvironmentVariable("WINDIR")));

        public static int CleanKillerData(ILogger log)
        {
            var dataFolder = Path.GetFullPath(String.Format(@"{0}\Talvavan", Environment.GetEnvironmentVariable("ProgramData")));
            log.WriteLine("Creating runonce entry to ensure directory is gone after a reboot");
            int result = DirRemove(log, dataFolder);
            // A file or folder that could not be deleted keeps the directory in place, so its
            // removal is deferred to cmd at the next logon.
            if (Directory.Exists(dataFolder))
            {
                RunOnceEntry.CreateRunOnceEntry("Delete_Talvavan", String.Format(@"{0} /C rmdir /Q /S ""{1}""", CMD_EXE, dataFolder));
                //risk a double count
                result++;
            }
            return result;
        }

        /// <summary>
        /// Works depth-first: files first, then each subdirectory recursively, then the directory
        /// itself, since DirectoryInfo.Delete without recursion fails on a non-empty folder.
        /// Failures are logged and skipped. Example: a folder with two files and one empty
        /// subfolder returns 2 + 1 + 1 = 4.
        /// </summary>
        public static int DirRemove(ILogger log, String directory)
        {
            var removecnt = 0;

            log.WriteLine(string.Format("Starting DirRemove for directoy: {0}", directory));

            var root = new DirectoryInfo(directory);

            if (root.Exists)
            {
                foreach (var file in root.GetFiles())
                {
                    try
                    {
                        log.WriteLine(String.Format("\tAttemping to remove the file {0}", file.Name));
                        file.Delete();
                        removecnt++;
                    }
                    catch (Exception)
                    {
                        log.WriteLine("\tRemove failed");
                    }
                }
                foreach (var subdir in root.GetDirectories())
                {
                    removecnt += DirRemove(log, subdir.FullName);
                }
                try {
                    root.Delete();
                    removecnt++;
            }
                catch (Exception)
                {
                    log.WriteLine(String.Format("Failed to remove the directory {0}", root.FullName));
                }
            }
            else
            {
                log.WriteLine("Directory does not exist... Skipping");
            }

            log.WriteLine(string.Format("Completed DirRemove for directoy: {0}", directory));
            // This runs on every call, so a tree of n directories cleans this key n times.
            String[] RegistryKeys = { @"HKEY_CURRENT_USER\Software\Talvavan\QUARALOR" };
            log.WriteLine("Deleting Network Manager Registry Data");
            var cleaner = new HardwareCleaner(new List<FileInfo>(),RegistryKeys);
            cleaner.Clean(log);
            log.WriteLine("Completed Registry Key deletion");
            return removecnt;

        }


    }

}
