/*
 * Adapts a TextWriter to the ILogger interface used across these install utilities, forwarding
 * each call unchanged.
 */
using System.IO;


namespace Talvavan.InstallUtilities
{
    public class TextLogger : ILogger
    {
        TextWriter _out;

        public TextLogger(TextWriter _out)
        {
            this._out = _out;
        }
        #region ILogger Members

        public void Write(string s)
        {
            _out.Write(s);
        }

        /// <summary>
        /// The items are composite-format arguments, so braces in s must be escaped.
        /// </summary>
        public void Write(string s, params object[] items)
        {
            _out.Write(s,items);
        }

        public void WriteLine(string s)
        {
            _out.WriteLine(s);
        }

        public void WriteLine(string s, params object[] items)
        {
            _out.WriteLine(s, items);
        }

        /// <summary>
        /// Closes the writer handed to the constructor, so the caller should not keep using it
        /// afterwards.
        /// </summary>
        public void Close()
        {
            _out.Close();
        }

        #endregion
    }
    public interface ILogger
    {
        void Write(string s);
        void Write(string s, params object[] items);
        void WriteLine(string s);
        void WriteLine(string s, params object[] items);
        void Close();
    }
}
