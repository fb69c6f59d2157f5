/*
 * Tests that drive the client's utility classes through their public entry points. A translation
 * table is written to a temporary binary file and loaded. The rules updater is run against a
 * loopback HTTP listener that answers the rules requests. Two conversion helpers are checked with
 * fixed inputs. The updater test changes files in the shared application data folder, so it saves
 * their bytes first and writes them back or deletes them afterwards. Each updater run happens on
 * the fixture's UI thread, where a timer closes the modal box the update shows and captures its
 * text.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NetworkManager.ServerAPI;
using NetworkManager.ServerAPI.Handlers;
using NetworkManager.Utilities;
using Xunit;

namespace NetworkManager.Tests
{
    /// <summary>
    /// xUnit hands every test class in the "client" collection the same ClientFixture instance and
    /// runs those classes one at a time, not in parallel.
    /// </summary>
    [Collection("client")]
    public class UtilitiesTests
    {
        /// <summary>
        /// Used here only through Ui, which runs a delegate and returns its result.
        /// </summary>
        private ClientFixture m_kClient;

        public UtilitiesTests(ClientFixture _kClient)
        {
            m_kClient = _kClient;
        }

        [Fact]
        public void TranslatorLoadsALanguageFileAndTheLocalizerUsesIt()
        {
            // Both temporary files get the same layout; only the header string and the value
            // stored for "Cancel" differ.
            string sFile = Path.GetTempFileName();
            WriteTranslation(sFile, "QUARALOR Translation File");
            string sWrong = Path.GetTempFileName();
            WriteTranslation(sWrong, "Some Other File");

            try
            {
                Assert.True(Translator.Instance.Load(sFile));
                Assert.Equal("Abbrechen", new QUARALORLocalizer().GetLocalizedString(StringId.XtraMessageBoxCancelButtonText));
                // The file stores a backslash followed by n, so this passes only if loading turns
                // that escape into a real newline in both keys and values.
                Assert.Equal("Zeile\nzwei", Translator.TR("Line\ntwo"));
                // A key with no entry comes back unchanged.
                Assert.Equal("Untranslated", Translator.TR("Untranslated"));

                // A file with another header is refused and the loaded table stays.
                Assert.False(Translator.Instance.Load(sWrong));
                // The refused file would have supplied "Falsch", so "Abbrechen" here shows that no
                // part of the second file was taken.
                Assert.Equal("Abbrechen", Translator.TR("Cancel"));
            }
            finally
            {
                // Clears the shared instance so the loaded German table does not carry over into
                // other tests.
                Translator.Instance = null;
            }
        }

        /// <summary>
        /// BinaryWriter writes each string with a length prefix and each int as four bytes. The
        /// layout is: the header, an int 1, the language name, an int 2 giving the entry count,
        /// then for each entry its key, its value and a false flag.
        /// </summary>
        private static void WriteTranslation(string _sFile, string _sHeader)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(_sFile)))
            {
                w.Write(_sHeader);
                w.Write(1);
                w.Write("German");
                w.Write(2);
                w.Write("Cancel");
                // Only the wrongly headed file gets a different value, which makes a wrongly
                // accepted load visible in the assertions.
                w.Write(_sHeader == "Some Other File" ? "Falsch" : "Abbrechen");
                w.Write(false);
                w.Write("Line\\ntwo");
                w.Write("Zeile\\nzwei");
                w.Write(false);
            }
        }

        [Fact]
        public void RulesUpdaterComparesTheRulesAndDownloadsNewOnes()
        {
            string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Talvavan/";
            // The folder is the real one the client reads: what the test changes there is put back.
            string[] aFiles = { "GameDetect.oml", "__$temp$.oml", "__$semaphore$" };
            bool bExisted = Directory.Exists(sFolder);
            // Each slot holds the file's previous bytes, or null when the file was absent, so the
            // finally block can restore it or delete it.
            byte[][] aSaved = aFiles.Select(f => File.Exists(sFolder + f) ? File.ReadAllBytes(sFolder + f) : null).ToArray();
            try
            {
                CompareAndDownload(sFolder);
            }
            finally
            {
                // File.Delete does not throw for a missing file, so a file absent both before and
                // after the test is harmless here.
                for (int i = 0; i < aFiles.Length; i++)
                {
                    if (aSaved[i] == null)
                    {
                        File.Delete(sFolder + aFiles[i]);
                    }
                    else
                    {
                        File.WriteAllBytes(sFolder + aFiles[i], aSaved[i]);
                    }
                }
                if (!bExisted)
                {
                    Directory.Delete(sFolder);
                }
            }
        }

        private void CompareAndDownload(string _sFolder)
        {
            // Seeds the local rules with known text and removes the semaphore, so its later
            // presence can only come from the update.
            Directory.CreateDirectory(_sFolder);
            File.WriteAllText(_sFolder + "GameDetect.oml", "local rules");
            File.Delete(_sFolder + "__$semaphore$");
            // Hashes are written as 32 upper-case hex digits, two per byte, the same form the
            // listener returns for AppMD5.oml.
            string sLocalMD5 = string.Join("", MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("local rules")).Select(b => b.ToString("X2")));

            string sServerMD5 = string.Join("", MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("new rules")).Select(b => b.ToString("X2")));
            string sRules = "new rules";
            TcpListener kProxy = new TcpListener(IPAddress.Loopback, 0);
            kProxy.Start();
            // The lambda captures sServerMD5 and sRules as variables, not values, so the changes
            // made later in this method alter the listener's later replies.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient kClient = kProxy.AcceptTcpClient())
                        {
                            NetworkStream kStream = kClient.GetStream();
                            string sRequest = new StreamReader(kStream).ReadLine();
                            string sBody = sRequest.StartsWith("GET http://static.rules.test/AppMD5.oml") ? sServerMD5
                                : sRequest.StartsWith("GET http://static.rules.test/AppRules.oml") ? sRules : null;
                            // Content-Length uses the string length, which equals the byte count
                            // because the reply is ASCII. For example, "new rules" gives 9.
                            string sReply = sBody == null ? "HTTP/1.0 404 Not Found\r\nContent-Length: 0\r\n\r\n"
                                : "HTTP/1.0 200 OK\r\nContent-Length: " + sBody.Length + "\r\n\r\n" + sBody;
                            byte[] aReply = Encoding.ASCII.GetBytes(sReply);
                            kStream.Write(aReply, 0, aReply.Length);
                        }
                    }
                }
                catch (SocketException)
                {
                    // The listener is stopped at the end of the test.
                }
            }) { IsBackground = true }.Start();
            // Requests sent through the http_proxy setting reach the listener thread on this port.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)kProxy.LocalEndpoint).Port + "/");
            // The rules are fetched over HTTPS only; the test's server answers them in plain HTTP
            // under a host of its own.
            WebRequest.RegisterPrefix("https://static.rules.example/", new TestServerRequests());

            // First run: the local hash differs from the server's, and the download matches, so
            // the temp file and the semaphore are both written.
            Assert.Contains("Your files are now updated.", UpdateAndReadMessage());
            Assert.Equal("new rules", File.ReadAllText(_sFolder + "__$temp$.oml"));
            Assert.True(File.Exists(_sFolder + "__$semaphore$"));

            // A download that does not match the server's MD5 is not left for the service.
            File.Delete(_sFolder + "__$semaphore$");
            // Seven characters whose hash no longer equals sServerMD5, which is still the hash of
            // "new rules".
            sRules = "new rul";
            Assert.Contains("There was a problem while updating.", UpdateAndReadMessage());
            Assert.False(File.Exists(_sFolder + "__$temp$.oml") || File.Exists(_sFolder + "__$semaphore$"));

            // The server now reports the local file's hash, so no download is expected.
            sServerMD5 = sLocalMD5;
            Assert.Contains("Everything is up to date.", UpdateAndReadMessage());
            kProxy.Stop();
        }

        /// <summary>
        /// Runs the update on the UI thread and closes the message box it shows, returning its text.
        /// </summary>
        private string UpdateAndReadMessage()
        {
            return m_kClient.Ui(() =>
            {
                string sMessage = null;
                // A Windows Forms timer ticks on the UI thread. While Update blocks inside the
                // modal box, that box's message loop keeps dispatching the ticks, so the box can
                // be found and closed.
                System.Windows.Forms.Timer kTimer = new System.Windows.Forms.Timer();
                kTimer.Interval = 50;
                kTimer.Tick += (s, e) =>
                {
                    Form kBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (kBox != null)
                    {
                        kTimer.Stop();
                        // Joins the texts of the box's top-level controls with "|"; callers
                        // therefore check with Contains.
                        sMessage = string.Join("|", kBox.Controls.Cast<Control>().Select(c => c.Text));
                        kBox.Close();
                    }
                };
                kTimer.Start();
                new RulesUpdater().Update();
                kTimer.Dispose();
                // Stays null when Update returns without ever showing a modal form.
                return sMessage;
            });
        }
    }

    class TestServerRequests : IWebRequestCreate
    {
        public WebRequest Create(Uri _kUri)
        {
            return WebRequest.CreateDefault(new Uri("http://static.rules.test" + _kUri.AbsolutePath));
        }
    }

    public class AddressTests
    {
        [Fact]
        public void FrequencyToChannelCoversBothBands()
        {
            WifiContainer kWifi = new WifiContainer();

            // Frequencies are given in kHz. On the 2.4 GHz band, channels sit 5 MHz apart from
            // 2412, so (2437 − 2412) / 5 + 1 gives 6.
            Assert.Equal(1, kWifi.FrequencyToChannel(2412000));
            Assert.Equal(6, kWifi.FrequencyToChannel(2437000));
            // On the 5 GHz band, (5180 − 5000) / 5 gives 36 and (5825 − 5000) / 5 gives 165.
            // 5185000 lies between channels and gives 0.
            Assert.Equal(36, kWifi.FrequencyToChannel(5180000));
            Assert.Equal(165, kWifi.FrequencyToChannel(5825000));
            Assert.Equal(0, kWifi.FrequencyToChannel(5185000));
        }

        [Fact]
        public void MacAddressesAreFormattedFromTheirBytes()
        {
            // The bytes are taken least significant first: 0x11 becomes the first octet, and the
            // top two bytes, 0x88 and 0x77, are dropped.
            Assert.Equal("11:22:33:44:55:66", new DeviceInfo(0x7788665544332211, DeviceType.Wired, "Wired").Mac);

            DeviceStatMac kStat = new DeviceStatMac();
            // Unlike DeviceInfo, this Mac is the full 64-bit value as 16 upper-case hex digits,
            // with leading zeros and no separators.
            kStat.Init(1, DeviceData.Mac, new BinaryReader(new MemoryStream(BitConverter.GetBytes(0x0000AABBCCDDEEFFUL))));
            Assert.Equal("0000AABBCCDDEEFF", kStat.Mac);
        }
    }
}
