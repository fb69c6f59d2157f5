using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NetworkManager.Log;
using NetworkManager.ServerAPI;
using NetworkManager.Utilities;

namespace NetworkManager
{
    static class Program
    {
        [STAThread]
        static void Main(string[] _aArgs)
        {
            // -log appends the trace to NetworkManager.log in the Talvavan data folder.
            QUARALORTrace.EnableLogging(Array.IndexOf(_aArgs, "-log") >= 0);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Localizer.Active = new QUARALORLocalizer();

            // The form is made first, so the interface starts on a thread that already pumps
            // WinForms messages and raises its events there.
            MainForm kForm = new MainForm();
            QUARALORInterface.Instance.Start();
            Application.Run(kForm);
        }
    }
}
