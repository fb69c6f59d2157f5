/*
 * Checks whether the local rules file GameDetect.oml differs from the server copy and, if it does,
 * downloads and verifies a replacement, then reports the result in a message box. Update calls
 * CheckMD5 and then UpdateFile, and this order is needed because UpdateFile verifies against the
 * hash that CheckMD5 stores in m_sServerMD5.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using DevExpress.XtraEditors;
using NetworkManager.Utilities;

namespace NetworkManager
{
    class RulesUpdater
    {
        private const string KEYFILE = "https://static.rules.example/AppMD5.oml";
        private const string RULEFILE = "https://static.rules.example/AppRules.oml";

        // The server's MD5 of the rules, which a download must match before it is left for the service.
        private string m_sServerMD5;

        private string GetFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Talvavan\\";
        }

        private string GetMD5String(string _sSrc)
        {
            byte[] SrcByte = Encoding.UTF8.GetBytes(_sSrc);

            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(SrcByte);

                // Hashes the UTF-8 bytes of the text rather than the raw file bytes, and writes
                // the 16-byte digest as 32 uppercase hex digits, so the bytes 0x0A and 0xFF give
                // "0AFF".
                return string.Join("", hash.Select(x => x.ToString("X2")));
            }
        }

        private bool CheckMD5()
        {
            using (WebClient wc = new WebClient())
            {
                string sServerMD5 = wc.DownloadString(KEYFILE);
                m_sServerMD5 = sServerMD5;
                string sLocalRules = File.ReadAllText(GetFolder() + "GameDetect.oml");

                string sLocalMD5 = GetMD5String(sLocalRules);

                // True means an update is needed; the server string is compared exactly as
                // downloaded.
                return sServerMD5 != sLocalMD5;
            }
        }

        public void Update()
        {
            try
            {
                if (CheckMD5())
                {
                    if (!UpdateFile())
                    {
                        XtraMessageBox.Show(Translator.TR("There was a problem while updating."));
                    }
                    else
                    {
                        XtraMessageBox.Show(Translator.TR("Your files are now updated."));
                    }
                }
                else
                {
                    XtraMessageBox.Show(Translator.TR("Everything is up to date."));
                }
            }
            catch
            {
                // Any exception from either step, such as a missing local rules file or a network
                // error, is reported here as a failed update.
                XtraMessageBox.Show(Translator.TR("There was a problem while updating."));
            }
        }

        private bool UpdateFile()
        {
            string folder = GetFolder();

            using (WebClient wc = new WebClient())
            {
                // Leftover files are cleared first, so an old marker never sits beside an
                // unverified download; deleting an absent file does not throw.
                File.Delete(folder + "__$semaphore$");
                File.Delete(folder + "__$temp$.oml");
                try
                {
                    wc.DownloadFile(RULEFILE, folder + "__$temp$.oml");
                }
                catch (WebException)
                {
                    File.Delete(folder + "__$temp$.oml");
                    return false;
                }
                catch
                {
                    File.Delete(folder + "__$temp$.oml");
                    return false;
                }

                // A download whose hash does not match the server hash is deleted.
                if (GetMD5String(File.ReadAllText(folder + "__$temp$.oml")) != m_sServerMD5)
                {
                    File.Delete(folder + "__$temp$.oml");
                    return false;
                }

                // The empty marker is created only after verification passes.
                var fileStream = File.Create(folder + "__$semaphore$");
                fileStream.Close();
            }

            return true;
        }
    }
}
