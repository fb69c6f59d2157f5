/*
 * Reports whether a Flash*.ocx control file is present under Macromed\Flash in the system folder
 * or the 32-bit system folder. The check runs once, at construction, and the result is fixed for
 * the object's life.
 */
using System;

using System.IO;

namespace NetworkManager.Utilities
{
	class FlashDetector
	{
		bool m_bInstalled = false;

		public bool Installed
		{
			get { return m_bInstalled; }
		}

		public FlashDetector()
		{
			// The 32-bit folder is checked only when the first check finds nothing.
			if (CheckFolder(Environment.SpecialFolder.System) || CheckFolder(Environment.SpecialFolder.SystemX86))
				m_bInstalled = true;
		}

		bool CheckFolder(Environment.SpecialFolder _eFolder)
		{
			// Any failure, such as a missing folder, counts as not found.
			try
			{
				string sFlashPath = Environment.GetFolderPath(_eFolder);

				sFlashPath += "\\Macromed\\Flash\\";

				string[] sFlashFiles = Directory.GetFiles(sFlashPath, "Flash*.ocx");
				if (sFlashFiles.Length > 0)
				{
					return true;
				}
			}
			catch
			{
			}

			return false;
		}
	}
}
