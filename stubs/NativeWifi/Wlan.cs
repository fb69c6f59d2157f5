// A small stand-in for the Managed Wifi API's Wlan types, written from its callers in 002 (WifiContainer).
namespace NativeWifi
{
    public static class Wlan
    {
        /// <summary>
        /// Values run 0 to 5 here; in Windows CCMP is 4, WEP104 5 and WEP 0x101.
        /// </summary>
        public enum Dot11CipherAlgorithm { None, WEP40, TKIP, CCMP, WEP104, WEP }

        public enum Dot11BssType { Infrastructure = 1, Any = 3 }

        public enum WlanGetAvailableNetworkFlags { }

        public enum WlanProfileFlags { AllUser = 0 }

        public enum WlanConnectionMode { Profile = 0 }

        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public struct WlanAvailableNetwork
        {
            public Dot11Ssid dot11Ssid;
            public Dot11BssType dot11BssType;
            public Dot11CipherAlgorithm dot11DefaultCipherAlgorithm;
        }

        public struct WlanBssEntry
        {
            public uint linkQuality;
            public uint chCenterFrequency;
        }

        public struct WlanNotificationData
        {
            public int NotificationCode;
        }

        public struct WlanConnectionNotificationData
        {
            public WlanConnectionMode wlanConnectionMode;
        }
    }
}
