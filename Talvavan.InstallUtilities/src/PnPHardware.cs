/*
 * Turns a text listing of driver packages, such as the output of PnPUtil.ListDrivers, into one
 * PnPHardware object per blank-line-separated block. Each object picks out the publisher name,
 * provider, class, date, version and signer by their labels. The published name doubles as the INF
 * file name, which removeDriver hands to PnPUtil.DeleteDriver and checkInfForString reads from
 * %WINDIR%\Inf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography;

namespace Talvavan.InstallUtilities
{
    public class PnPHardware
    {
        /// <summary>
        /// Every trimmed empty line closes a record, so leading or repeated blank lines give
        /// records with all fields empty. The last block is always added, so an empty string yields
        /// one empty record. Example: "A\n\nB" yields two records.
        /// </summary>
        public static PnPHardware[] parseHardware(string s)
        {
            List<string> bucket = new List<string>();
            List<PnPHardware> records = new List<PnPHardware>();

            StringReader stringReader = new StringReader(s);

            while (true)
            {
                String line = stringReader.ReadLine();
                if (line == null)
                    break;

                line = line.Trim();

                if (line.Equals(""))
                {
                    records.Add(new PnPHardware(bucket.ToArray()));
                    bucket.Clear();
                    continue;
                }

                bucket.Add(line);
            }
            records.Add(new PnPHardware(bucket.ToArray()));

            return records.ToArray();

        }

        private PnPHardware(string[] lines)
        {
            PublisherName = "";
            DriverPackageProvider = "";
            DriverClass = "";
            DriverDate = "";
            DriverVersion = "";
            SignerName = "";
            InfFile = "";

            foreach (var line in lines)
            {
                var l = line.Trim();

                // A label with nothing after it leaves Split with no entries, so [0] throws and
                // the catch leaves that field as it was.
                try
                {
                    if (l.StartsWith(PUBLISHER_NAME))
                    {
                        PublisherName = l.Split(new string[] { PUBLISHER_NAME }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                        InfFile = PublisherName;
                    }
                    else if (l.StartsWith(DRIVER_PACKAGE_PROVIDER))
                    {
                        DriverPackageProvider = l.Split(new string[] { DRIVER_PACKAGE_PROVIDER }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                    }
                    else if (l.StartsWith(DRIVER_CLASS))
                    {
                        DriverClass = l.Split(new string[] { DRIVER_CLASS }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                    }
                    else if (l.StartsWith(DRIVER_DATE_AND_VERSION))
                    {
                        // Splitting on the label and on spaces leaves the date at index 0 and the
                        // version at index 1. If the version is missing, index 1 throws after
                        // DriverDate is already set, so only DriverVersion stays empty.
                        var split = l.Split(new string[] { DRIVER_DATE_AND_VERSION, " " }, StringSplitOptions.RemoveEmptyEntries);
                        DriverDate = split[0];
                        DriverVersion = split[1];
                    }
                    else if (l.StartsWith(SIGNER_NAME))
                    {
                        SignerName = l.Split(new string[] { SIGNER_NAME }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                    }

                }
                catch { }
            }
        }

        public string PublisherName { get; set; }
        public string DriverPackageProvider { get; set; }
        public string DriverClass { get; set; }
        public string DriverDate { get; set; }
        public string DriverVersion { get; set; }
        public string SignerName { get; set; }
        public string InfFile { get; set; }

        public bool detectStringInInf(string s)
        {
            return true;
        }

        /// <summary>
        /// Nothing is removed immediately: DeleteDriver with force set only queues a pnputil
        /// deletion of InfFile for the next logon and returns 1.
        /// </summary>
        public int removeDriver(ILogger log)
        {
            PnPUtil putil = new PnPUtil();
            return putil.DeleteDriver(log, InfFile, true);
        }

        public bool hasDriverPackageProvider(string dpp)
        {
            return String.Equals(dpp, DriverPackageProvider);
        }

        /// <summary>
        /// Reads the whole INF into memory and does a case-sensitive substring search. A missing
        /// file makes the StreamReader constructor throw, and that exception is not caught here.
        /// </summary>
        public bool checkInfForString(string s)
        {
            string path = string.Format("{0}\\Inf\\{1}", Environment.GetEnvironmentVariable("WINDIR"), InfFile);
            using (var stream = new StreamReader(path))
            {
                var contents = stream.ReadToEnd();
                return contents.Contains(s);
            }
        }

        /// <summary>
        /// These labels are matched with StartsWith on each trimmed line, so the spacing before the
        /// colon must match the listing exactly.
        /// </summary>
        private static String PUBLISHER_NAME = "Published name :";
        private static String DRIVER_PACKAGE_PROVIDER = "Driver package provider :";
        private static String DRIVER_CLASS = "Class :";
        private static String DRIVER_DATE_AND_VERSION = "Driver date and version :";
        private static String SIGNER_NAME = "Signer name :";


    }
}
