/*
 * Loads one translation table for the current culture and serves lookups through the static TR
 * method. On first access the singleton reads a binary culture-to-language map and picks the
 * language folder for the current culture, using English when the culture is unmapped. It loads
 * the first .lng file found there and records the first .html file name as the help file. Lookups
 * return the translated text, or the input unchanged when no entry exists.
 */
using System;
using System.Collections;
using System.Linq;
using System.IO;
using System.Globalization;

namespace NetworkManager.Utilities
{
	class Translator
	{
		private Hashtable m_kTable = new Hashtable();
		private Hashtable m_kLanguageTable = new Hashtable();

		string m_sLanguage;

		string m_sHelpFilename = "";

		static Translator m_kInstance; // This is a Singleton class

		public static Translator Instance
		{
			get
			{
				if (m_kInstance == null)
				{
					m_kInstance = new Translator();
				}
				return (m_kInstance);
			}
			// Assigning any value drops the instance, so the next access rebuilds it and rereads
			// the files for the culture current at that time.
			set
			{
				m_kInstance = null;
			}
		}

		public string HelpFilename { get { return m_sHelpFilename; } }
		public string Language { get { return m_sLanguage; } }


		private Translator()
		{
			LoadTable();
			Load();
		}

		private void LoadTable()
		{
			string sFile = ".\\Translations\\LanguageTable.dat";

			if (File.Exists(sFile))
			{
				using (BinaryReader kBinReader = new BinaryReader(File.Open(sFile, FileMode.Open, FileAccess.Read)))
				{
					m_kLanguageTable.Clear();

					// The file holds an Int32 count, then per entry a name, an Int32 id, a culture
					// tag and a language name. Only the tag-to-language-name pair is kept, and a
					// repeated tag overwrites the earlier one.
					int iLanCnt = kBinReader.ReadInt32();
					for (int j = 0; j < iLanCnt; j++)
					{
						string sLangEnglish = kBinReader.ReadString();
						int iLangId = kBinReader.ReadInt32();
						string sCulture = kBinReader.ReadString();
						string sLanguage = kBinReader.ReadString();
						m_kLanguageTable[sCulture] = sLanguage;
					}
				}

			}

		}

		private void Load()
		{
			string sLanguage = "English";
			CultureInfo kCul = CultureInfo.CurrentCulture;

			Log.QUARALORTrace.DMsg("Translator::Load - Culture - " + kCul.IetfLanguageTag);
			if (m_kLanguageTable.ContainsKey(kCul.IetfLanguageTag))
			{
				Log.QUARALORTrace.DMsg("Translator::Load - Has Translations for this Culture");
				sLanguage = m_kLanguageTable[kCul.IetfLanguageTag] as string;
			}

			// The language name is swapped for the spelling used in the folder path.
			if (sLanguage == "French European")
			{
				sLanguage = "French Europrean";
			}

			m_sLanguage = sLanguage;

			try
			{
				string[] sLanguagePath = Directory.GetFiles(".\\Translations\\" + sLanguage, "*.lng");
				string[] sHelpPath = Directory.GetFiles(".\\Translations\\" + sLanguage, "*.html");

				// Only the first matching file is used. A missing folder throws and is logged,
				// leaving the table and HelpFilename empty while Language still holds the chosen
				// name.
				if (sLanguagePath.Count() > 0)
					Load(sLanguagePath[0]);

				if (sHelpPath.Count() > 0)
				{
					string[] sTmp = sHelpPath[0].Split('\\');
					m_sHelpFilename = sTmp[sTmp.Length - 1];
				}

			}
			catch (Exception _e)
			{
				Log.QUARALORTrace.DMsg("Cannot find translation file.");
			}
		}

		public bool Load(string _sName)
		{
			FileStream kFile = null;
			try
			{
				// Open the file
				kFile = new FileStream(_sName, FileMode.Open, FileAccess.Read);

				BinaryReader kReader = new BinaryReader(kFile);

				string sID = kReader.ReadString();
				// A wrong header returns before the table is cleared, so earlier entries survive.
				// A read error after the clear leaves a partial table.
				if (sID != "QUARALOR Translation File")
					return false;

				int iMajor = kReader.ReadInt32();
				string sLang = kReader.ReadString();
				int iTableCnt = kReader.ReadInt32();
				m_kTable.Clear();
				for (int i = 0; i < iTableCnt; i++)
				{
					string sEng = kReader.ReadString();
					sEng = sEng.Replace("\\n", "\n");
					
					string sNative = kReader.ReadString();
					sNative = sNative.Replace("\\n", "\n");
					bool bNewWord = kReader.ReadBoolean();

					m_kTable[sEng] = sNative;
				}

				kReader.Close();
				kFile.Close();
				kFile.Dispose();

				GC.Collect();
			}
			catch (Exception _e)
			{
				return false;
			}
			finally
			{
				// Also closes the file when a wrong header or a read error ends the load early.
				if (kFile != null)
					kFile.Close();
			}

			return true;
		}

		private string Translate(string _sTxt)
		{
			if (m_kTable.ContainsKey(_sTxt))
			{
				return (m_kTable[_sTxt] as string);
			}
			return _sTxt;

		}

		public static string TR(string _sTxt)
		{
			return Instance.Translate(_sTxt);
		}

	}
}
