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
    /// The main window: a _Layout showing the home page first, and Back while another page is up.
    /// </summary>
    public class MainForm : XtraForm, IChrome
    {
        private _Layout m_kLayout;
        private SimpleButton m_kBack;

        public MainForm()
        {
            Text = Translator.TR("Network Manager");
            ClientSize = new Size(984, 700);
            LookAndFeel.SkinName = "Metropolis Dark";
            LookAndFeel.UseDefaultLookAndFeel = false;

            m_kLayout = new _Layout();
            m_kLayout.Dock = DockStyle.Fill;
            Controls.Add(m_kLayout);

            m_kBack = new SimpleButton();
            m_kBack.Text = Translator.TR("Back");
            m_kBack.Dock = DockStyle.Top;
            m_kBack.Height = 30;
            m_kBack.Visible = false;
            m_kBack.Click += OnBack;
            Controls.Add(m_kBack);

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

        /// <summary>
        /// The layout holds the pages it can return through, the home page at the bottom.
        /// </summary>
        void IChrome.Navigate(Control _kPrevious)
        {
            m_kBack.Visible = m_kLayout.Controls.Count > 1;
        }

        private void OnBack(object _kSender, EventArgs _e)
        {
            m_kLayout.Return();
        }

        private void OnDisconnected(object _kSender, EventArgs _e)
        {
            ModalWindowController.Instance.CloseModalWindows();
        }
    }
}
