using Microsoft.Deployment.WindowsInstaller;

namespace Talvavan.InstallUtilities
{
    /// <summary>
    /// Writes through Session.Log, one installer log entry per call; format strings follow
    /// String.Format rules as in TextLogger.
    /// </summary>
    public class InstallLogger : ILogger
    {
        Session _session;

        public InstallLogger(Session _session)
        {
            this._session = _session;
        }
        #region ILogger Members

        public void Write(string s)
        {
            _session.Log(s);
        }

        public void Write(string s, params object[] items)
        {
            _session.Log(string.Format(s, items));
        }

        public void WriteLine(string s)
        {
            _session.Log(s);
        }

        public void WriteLine(string s, params object[] items)
        {
            _session.Log(string.Format(s, items));
        }

        public void Close()
        {
        }

        #endregion
    }
}
