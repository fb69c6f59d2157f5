/*
 * Sends debug messages to the console and to a shared log file, each gated by its own static flag,
 * and EnableLogging switches file output on or off.
 */
using System;
using System.IO;

namespace NetworkManager.Log
{
    public class QUARALORTrace
    {
        static public void EnableLogging(bool _b)
        {
            m_bShowLog = _b;
        }

        static public void DMsg(String _sText)
        {
            if (m_bShowOutput == true)
            {
                Console.WriteLine(_sText);
            }

            if (m_bShowLog == true)
            {
                Log(_sText);
            }
        }

        static private void Log(String _sText)
        {
            // The lock serializes appends from concurrent callers so their lines do not interleave
            // in the file.
            lock (m_kLock)
            {
                String sFName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Talvavan\\NetworkManager.log";
                try
                {
                    // Append creates the file if it is absent, and any failure, such as a missing
                    // folder, is swallowed so it does not reach the caller.
                    using (FileStream kFStream = new FileStream(sFName, FileMode.Append))
                    {
                        StreamWriter kWriter = new StreamWriter(kFStream);
                        kWriter.WriteLine(_sText);
                        // Flushing before the stream is disposed writes the buffered text to the
                        // file.
                        kWriter.Flush();
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        
        static private object m_kLock = new object();
        static private bool m_bShowLog = false;
        static private bool m_bShowOutput = false;
    }
}
