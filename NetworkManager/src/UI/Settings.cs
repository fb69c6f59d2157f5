/*
 * Reads and writes two per-user settings, stored as DWORD values under one registry key in the
 * current user's hive, through a shared pair of private helpers. A read falls back to a default
 * when the key does not exist yet, and a write creates the key.
 */
using Microsoft.Win32;

namespace NetworkManager.UI
{
    /// <summary>
    /// The client's own settings, kept under HKCU\Software\Talvavan\QUARALOR.
    /// </summary>
    static class Settings
    {
        private const string KEY = @"Software\Talvavan\QUARALOR";
        private const string RUN_INITIAL_SPEED_TEST = "RunInitialSpeedTest";
        private const string SERVICE_PORT = "ServicePort";
        private const int DEFAULT_SERVICE_PORT = 7410;

        public static void SetRunInitialSpeedTest(bool _bRun)
        {
            SetValue(RUN_INITIAL_SPEED_TEST, _bRun ? 1 : 0);
        }

        public static bool GetRunInitialSpeedTest()
        {
            // Any nonzero stored value reads as true. With nothing stored, the result is false.
            return GetValue(RUN_INITIAL_SPEED_TEST, 0) != 0;
        }

        public static int GetServicePort()
        {
            return GetValue(SERVICE_PORT, DEFAULT_SERVICE_PORT);
        }

        private static void SetValue(string _sName, int _iValue)
        {
            // CreateSubKey opens the key, or creates it on first use, so a write never finds the
            // key missing.
            using (RegistryKey kKey = Registry.CurrentUser.CreateSubKey(KEY))
            {
                kKey.SetValue(_sName, _iValue, RegistryValueKind.DWord);
            }
        }

        private static int GetValue(string _sName, int _iDefault)
        {
            using (RegistryKey kKey = Registry.CurrentUser.OpenSubKey(KEY))
            {
                // A missing key gives the default. A key without the named value also gives it,
                // through GetValue's default argument.
                return kKey == null ? _iDefault : (int)kKey.GetValue(_sName, _iDefault);
            }
        }
    }
}
