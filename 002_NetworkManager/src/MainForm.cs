using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NetworkManager.Layout;
using NetworkManager.ServerAPI;
using NetworkManager.UI;
using NetworkManager.Utilities;

namespace NetworkManager
{
    /// <summary>
    /// The main window: a _Layout showing the home page first.
    /// </summary>
    public class MainForm : XtraForm
    {
        private _Layout m_kLayout;

        public MainForm()
        {
            Text = Translator.TR("Network Manager");
            ClientSize = new Size(984, 700);
            LookAndFeel.SkinName = "Metropolis Dark";
            LookAndFeel.UseDefaultLookAndFeel = false;

            m_kLayout = new _Layout();
            m_kLayout.Dock = DockStyle.Fill;
            Controls.Add(m_kLayout);
            m_kLayout.Navigate(new HomePage(m_kLayout), null);

            QUARALORInterface.Instance.Disconnected += OnDisconnected;
            QUARALORInterface.Instance.BwcGlobalStatsChanged += OnFirstGlobalStats;
        }

        /// <summary>
        /// The speed test reads the global limits as it opens, so it waits for the first ones the
        /// service sends.
        /// </summary>
        private void OnFirstGlobalStats(object _kSender, BWCGlobalStatsEventArgs _e)
        {
            QUARALORInterface.Instance.BwcGlobalStatsChanged -= OnFirstGlobalStats;
            if (!Settings.GetRunInitialSpeedTest())
            {
                BeginInvoke(new MethodInvoker(() => new SpeedTestPopup().ShowDialog(this)));
            }
        }

        private void OnDisconnected(object _kSender, EventArgs _e)
        {
            ModalWindowController.Instance.CloseModalWindows();
        }
    }
}
