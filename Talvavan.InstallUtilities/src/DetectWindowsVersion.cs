/*
 * Reports whether the running Windows matches one of three major.minor version pairs by comparing
 * cached numbers taken from Environment.OSVersion. Each checker logs the full version string, then
 * logs and returns the result of its own comparison.
 */
using System;

namespace Talvavan.InstallUtilities
{
    ///<Summary>This class provides checkers for Windows version.</Summary>
    public class DetectWindowsVersion
    {

        public static bool isWindows7(ILogger log)
        {
            log.WriteLine("OS Version: {0}", Environment.OSVersion.ToString());
            // Both parts must match, so 6.1 returns true while 6.3 takes the NOT branch.
            if (OSVersionMajor == 6 && OSVersionMinor == 1)
            {
                log.WriteLine("OS is Windows 7, returning true.");
                return true;
            }
            else
            {
                log.WriteLine("OS is NOT Windows 7, returning false.");
                return false;
            }
        }


        /// <summary>
        /// These are read once when the class is first used, so every checker compares the same
        /// values. The logged string is read fresh from Environment.OSVersion on each call.
        /// </summary>
        protected static int OSVersionMajor = Environment.OSVersion.Version.Major;
        protected static int OSVersionMinor = Environment.OSVersion.Version.Minor;

        public static bool isWindows81(ILogger log)
        {
            log.WriteLine("OS Version: {0}", Environment.OSVersion.ToString());
            if (OSVersionMajor == 6 && OSVersionMinor == 3)
            {
                log.WriteLine("OS is Windows 8.1, returning true.");
                return true;
            }
            else
            {
                log.WriteLine("OS is NOT Windows 8.1, returning false.");
                return false;
            }
        }

        public static bool isWindows10(ILogger log)
        {
            log.WriteLine("OS Version: {0}", Environment.OSVersion.ToString());
            // A major of 10 alone is not enough; the minor must also be 0.
            if (OSVersionMajor == 10 && OSVersionMinor == 0)
            {
                log.WriteLine("OS is Windows 10, returning true.");
                return true;
            }
            else
            {
                log.WriteLine("OS is NOT Windows 10, returning false.");
                return false;
            }
        }
    }
}
