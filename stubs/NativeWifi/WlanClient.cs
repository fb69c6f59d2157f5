// A small stand-in for the Managed Wifi API's WlanClient, written from its callers in 002 (WifiContainer).
// The device is a text file named by NATIVEWIFI_NETWORKS, one network a line:
// SSID,linkQuality(0-100),centreFrequency(kHz),cipherName; blank lines and # lines are skipped.
// It is read again at each Scan and list call; with no variable or no file there is no interface.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace NativeWifi
{
    public class WlanClient
    {
        private readonly WlanInterface m_kInterface = new WlanInterface();

        public WlanInterface[] Interfaces
        {
            get { return File.Exists(WlanInterface.FilePath ?? "") ? new[] { m_kInterface } : new WlanInterface[0]; }
        }

        public class WlanInterface
        {
            internal static string FilePath { get { return Environment.GetEnvironmentVariable("NATIVEWIFI_NETWORKS"); } }

            private struct Line
            {
                public string sSSID;
                public uint uQuality;
                public uint uFrequency;
                public Wlan.Dot11CipherAlgorithm eCipher;
            }

            private static List<Line> Read()
            {
                var aLines = new List<Line>();
                foreach (string sRaw in File.ReadAllLines(FilePath))
                {
                    string s = sRaw.Trim();
                    if (s.Length == 0 || s.StartsWith("#"))
                        continue;
                    // The SSID may hold commas, so the three fixed fields are taken from the right.
                    string[] a = s.Split(',');
                    if (a.Length < 4)
                        throw new FormatException("NativeWifi: bad network line: " + s);
                    int n = a.Length;
                    aLines.Add(new Line
                    {
                        sSSID = string.Join(",", a, 0, n - 3),
                        uQuality = Math.Min(100u, uint.Parse(a[n - 3].Trim())),
                        uFrequency = uint.Parse(a[n - 2].Trim()),
                        eCipher = (Wlan.Dot11CipherAlgorithm)Enum.Parse(typeof(Wlan.Dot11CipherAlgorithm), a[n - 1].Trim(), true),
                    });
                }
                return aLines;
            }

            private static Wlan.Dot11Ssid ToSsid(string _sSSID)
            {
                byte[] aName = Encoding.ASCII.GetBytes(_sSSID);
                var kSsid = new Wlan.Dot11Ssid { SSID = new byte[32], SSIDLength = (uint)Math.Min(32, aName.Length) };
                Array.Copy(aName, kSsid.SSID, kSsid.SSIDLength);
                return kSsid;
            }

            private static bool Same(Wlan.Dot11Ssid _a, Wlan.Dot11Ssid _b)
            {
                return _a.SSIDLength == _b.SSIDLength && _a.SSID.Take((int)_a.SSIDLength).SequenceEqual(_b.SSID.Take((int)_b.SSIDLength));
            }

            /// <summary>
            /// Reads the file now and throws on a missing file or a bad line; the library's Scan
            /// only asks Windows to start a scan and returns before it ends.
            /// </summary>
            public void Scan()
            {
                Read();
            }

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags _eFlags)
            {
                // One entry per SSID; the first line of an SSID gives its cipher.
                return Read().GroupBy(l => l.sSSID).Select(g => new Wlan.WlanAvailableNetwork
                {
                    dot11Ssid = ToSsid(g.Key),
                    dot11BssType = Wlan.Dot11BssType.Infrastructure,
                    dot11DefaultCipherAlgorithm = g.First().eCipher,
                }).ToArray();
            }

            public Wlan.WlanBssEntry[] GetNetworkBssList(Wlan.Dot11Ssid _kSsid, Wlan.Dot11BssType _eBssType, bool _bSecurityEnabled)
            {
                if (_eBssType != Wlan.Dot11BssType.Any && _eBssType != Wlan.Dot11BssType.Infrastructure)
                    return new Wlan.WlanBssEntry[0];
                return Read().Where(l => Same(ToSsid(l.sSSID), _kSsid) && (l.eCipher != Wlan.Dot11CipherAlgorithm.None) == _bSecurityEnabled)
                    .Select(l => new Wlan.WlanBssEntry { linkQuality = l.uQuality, chCenterFrequency = l.uFrequency })
                    .ToArray();
            }

            /// <summary>
            /// Only prints the profile name and keeps nothing; the library passes the XML to
            /// Windows, which stores the profile.
            /// </summary>
            public void SetProfile(Wlan.WlanProfileFlags _eFlags, string _sProfileXml, bool _bOverwrite)
            {
                var kDoc = new XmlDocument();
                kDoc.LoadXml(_sProfileXml);
                Console.WriteLine("NativeWifi: SetProfile name=\"{0}\" flags={1} overwrite={2}",
                    kDoc.GetElementsByTagName("name")[0]?.InnerText, _eFlags, _bOverwrite);
            }

            /// <summary>
            /// Succeeds only if a line's SSID equals the profile name, else throws; the library's
            /// Connect starts an asynchronous connection from a stored profile.
            /// </summary>
            public void Connect(Wlan.WlanConnectionMode _eMode, Wlan.Dot11BssType _eBssType, string _sProfile)
            {
                Console.WriteLine("NativeWifi: Connect profile=\"{0}\" mode={1} bssType={2}", _sProfile, _eMode, _eBssType);
                if (!Read().Any(l => l.sSSID == _sProfile))
                    throw new InvalidOperationException("NativeWifi: no network named \"" + _sProfile + "\"");
            }
        }
    }
}
