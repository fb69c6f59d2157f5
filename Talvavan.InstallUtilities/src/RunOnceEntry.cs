/*
 * Registers a command under HKLM RunOnce, which Windows runs once at the next logon and then
 * deletes. A value with the same name is overwritten.
 */
using System;
using Microsoft.Win32;


namespace Talvavan.InstallUtilities
{
    public class RunOnceEntry
    {
        public const string RUNONCE_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce";

        public static void CreateRunOnceEntry(String key, String command)
        {
            RegistryKey runonce = null;

            // Opening the 64-bit view keeps a 32-bit process from landing in the redirected
            // WOW6432Node copy of the key.
            if (Environment.Is64BitOperatingSystem)
            {
                var localMachine64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                runonce = localMachine64.OpenSubKey(RUNONCE_KEY, true);
            }
            else {
                runonce = Registry.LocalMachine.OpenSubKey(RUNONCE_KEY, true);
            }
            runonce.SetValue(key, command);
            runonce.Close();
        }
    }
}
