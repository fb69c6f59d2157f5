/*
 * Shows the wireless networks found by a scan, strongest first, and connects to the one picked.
 * The constructor builds a details ListView and a Connect button, then calls Fill, which asks the
 * WifiContainer for its results and adds one row per access point. Each row keeps its WifiAP in
 * its Tag. Double-clicking a row or pressing Connect both run OnConnect, which reads that WifiAP
 * back and asks the same WifiContainer to connect. The dialog closes only when the connection
 * succeeds.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NetworkManager.Utilities;

namespace NetworkManager
{
    /// <summary>
    /// Lists the wireless networks WifiContainer finds after a scan (SSID, signal, channel) and
    /// connects to the one chosen.
    /// </summary>
    public class AccessPointListDialog : XtraForm
    {
        /// <summary>
        /// The one WifiContainer both fills the list and connects, so the WifiAP objects kept in
        /// the rows are its own.
        /// </summary>
        private WifiContainer m_kWifi = new WifiContainer();
        private ListView m_kList;
        private SimpleButton m_kConnect;

        public AccessPointListDialog()
        {
            m_kList = new ListView();
            m_kList.View = View.Details;
            m_kList.FullRowSelect = true;
            // Single selection lets OnConnect treat SelectedItems[0] as the only choice;
            // HideSelection off keeps the row highlighted while the button has focus.
            m_kList.MultiSelect = false;
            m_kList.HideSelection = false;
            m_kList.Dock = DockStyle.Fill;
            m_kList.Columns.Add(Translator.TR("Network"), 220);
            m_kList.Columns.Add(Translator.TR("Signal Strength"), 110);
            m_kList.Columns.Add(Translator.TR("Channel"), 80);
            // A double-click on a row acts the same as pressing Connect.
            m_kList.DoubleClick += OnConnect;

            m_kConnect = new SimpleButton();
            m_kConnect.Text = Translator.TR("Connect");
            m_kConnect.Dock = DockStyle.Bottom;
            m_kConnect.Height = 28;
            m_kConnect.Click += OnConnect;

            Controls.Add(m_kList);
            Controls.Add(m_kConnect);
            Text = Translator.TR("Access Points");
            ClientSize = new Size(430, 300);
            StartPosition = FormStartPosition.CenterParent;
            LookAndFeel.SkinName = "Metropolis Dark";
            LookAndFeel.UseDefaultLookAndFeel = false;

            // The scan runs in the constructor, so the dialog opens with its rows already filled.
            Fill();
        }

        /// <summary>
        /// The first Update only starts the scan; the second reads what it found.
        /// </summary>
        private void Fill()
        {
            m_kWifi.Update(true);
            m_kWifi.Update(false);

            m_kList.Items.Clear();
            // Rows are ordered by iStrength, highest first; APs at 40, 85 and 60 show as 85%, 60%,
            // 40%. Every value in ApList must be a WifiAP for the Cast to succeed.
            foreach (WifiContainer.WifiAP kAP in m_kWifi.ApList.Values.Cast<WifiContainer.WifiAP>().OrderByDescending(a => a.iStrength))
            {
                ListViewItem kItem = new ListViewItem(new string[] { kAP.sSSID, kAP.iStrength + "%", kAP.iChannel.ToString() });
                // The Tag carries the access point itself, which OnConnect reads back rather than
                // matching rows by SSID.
                kItem.Tag = kAP;
                m_kList.Items.Add(kItem);
            }
        }

        private void OnConnect(object _kSender, EventArgs _e)
        {
            // With no row selected, such as a Connect click on an empty list, nothing happens.
            if (m_kList.SelectedItems.Count == 0)
            {
                return;
            }

            WifiContainer.WifiAP kAP = (WifiContainer.WifiAP)m_kList.SelectedItems[0].Tag;
            // On failure the dialog stays open so another network can be picked.
            if (!m_kWifi.Connect(kAP))
            {
                XtraMessageBox.Show(string.Format(Translator.TR("Unable to connect to {0}."), kAP.sSSID),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            Close();
        }
    }
}
