/*
 * Builds the home page: a row of adapter tiles, a scrolling list of application rows and an Update
 * Rules button. It listens to QUARALORInterface device events, adding a WifiTile or WiredTile when
 * an adapter is acquired and removing it when the adapter is lost. It also listens to
 * AppContainer's application events and keeps one ApplicationControl per application key. Tiles
 * and rows are kept in dictionaries keyed by device id and application key, so later events can
 * find the control to remove or replace. Clicking a wireless tile navigates the shared _Layout to
 * a WirelessPage, passing that tile's DeviceInfo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NetworkManager.Applications;
using NetworkManager.CustomControls;
using NetworkManager.Layout;
using NetworkManager.ServerAPI;
using NetworkManager.ServerAPI.BWC;
using NetworkManager.Tiles;
using NetworkManager.Utilities;

namespace NetworkManager
{
    /// <summary>
    /// The first page: a tile per acquired adapter, the applications the service reports, and the
    /// rules update.
    /// </summary>
    public class HomePage : XtraUserControl
    {
        private _Layout m_kLayout;
        private TileControl m_kTiles;
        private TileGroup m_kTileGroup;
        private Panel m_kApplications;
        private SimpleButton m_kUpdateRules;

        /// <summary>
        /// Device id to its tile; an acquired event for an id already here is ignored, so each
        /// adapter shows one tile.
        /// </summary>
        private Dictionary<UInt64, DeviceTile> m_kDeviceTiles = new Dictionary<UInt64, DeviceTile>();
        /// <summary>
        /// Application key to its row; hidden applications never get an entry.
        /// </summary>
        private Dictionary<string, ApplicationControl> m_kAppControls = new Dictionary<string, ApplicationControl>();

        public HomePage(_Layout _kLayout)
        {
            m_kLayout = _kLayout;

            m_kTileGroup = new TileGroup();
            m_kTiles = new TileControl();
            m_kTiles.Groups.Add(m_kTileGroup);
            m_kTiles.Dock = DockStyle.Top;
            m_kTiles.Height = 190;
            m_kTiles.ItemClick += OnTileClick;

            m_kApplications = new Panel();
            m_kApplications.Dock = DockStyle.Fill;
            m_kApplications.AutoScroll = true;

            m_kUpdateRules = new SimpleButton();
            m_kUpdateRules.Text = Translator.TR("Update Rules");
            m_kUpdateRules.Dock = DockStyle.Bottom;
            m_kUpdateRules.Height = 30;
            m_kUpdateRules.Click += OnUpdateRules;

            // Docking is laid out from the last-added control back, so the button and the tiles
            // claim the bottom and top before the applications panel fills what is left.
            Controls.Add(m_kApplications);
            Controls.Add(m_kTiles);
            Controls.Add(m_kUpdateRules);

            // QUARALORInterface posts its messages to the UI thread before handling them, so these
            // handlers change controls directly.
            QUARALORInterface.Instance.Events += OnEvent;
            AppContainer.Instance.AppAdded += OnAppAdded;
            AppContainer.Instance.AppChanged += OnAppChanged;
            AppContainer.Instance.AppRemoved += OnAppRemoved;
            AppContainer.Instance.AppsCleared += OnAppsCleared;
        }

        private void OnEvent(object _kSender, DeviceEventArgs _e)
        {
            DeviceTile kTile;
            // A missing id leaves kTile null, which is what the two branches below test.
            m_kDeviceTiles.TryGetValue(_e.DeviceId, out kTile);

            if (_e.EventType == DeviceEventType.AcquiredDevice && kTile == null)
            {
                DeviceInfo kInfo = _e.GetInfo();
                // Wireless adapters get a WifiTile and every other type gets a WiredTile.
                kTile = _e.Type == DeviceType.Wireless ? (DeviceTile)new WifiTile(kInfo) : new WiredTile(kInfo);
                // The DeviceInfo is kept on the tile item so OnTileClick can tell which adapter
                // was clicked and whether it is wireless.
                kTile.m_kTile.Tag = kInfo;
                m_kDeviceTiles[_e.DeviceId] = kTile;
                m_kTileGroup.Items.Add(kTile.m_kTile);
            }
            else if (_e.EventType == DeviceEventType.LostDevice && kTile != null)
            {
                m_kDeviceTiles.Remove(_e.DeviceId);
                m_kTileGroup.Items.Remove(kTile.m_kTile);
                // The tile leaves the group before it is disposed.
                kTile.Dispose();
            }
        }

        private void OnTileClick(object _kSender, TileItemEventArgs _e)
        {
            DeviceInfo kInfo = _e.Item.Tag as DeviceInfo;
            // Only wireless tiles open a page; a click on any other tile does nothing.
            if (kInfo != null && kInfo.Type == DeviceType.Wireless)
            {
                m_kLayout.Navigate(new WirelessPage(), kInfo);
            }
        }

        private void OnAppAdded(App _kApp)
        {
            // Hidden applications get no row; when a changed App turns hidden, OnAppChanged
            // removes its row and adds none back.
            if (_kApp.m_bHidden)
            {
                return;
            }

            ApplicationControl kControl = new ApplicationControl(new ApplicationData(_kApp));
            kControl.Dock = DockStyle.Top;
            m_kAppControls[_kApp.m_sKey] = kControl;
            m_kApplications.Controls.Add(kControl);
            // Rows docked at the top stack from the back of the controls, so a new row goes to the
            // front to sit below the ones before it.
            kControl.BringToFront();
        }

        /// <summary>
        /// A row shows what it was made with, so a changed application gets a new row in its place.
        /// </summary>
        private void OnAppChanged(App _kApp)
        {
            ApplicationControl kControl;
            // The row's position is read before the row is removed, or 0 if the app had no row; a
            // row at index 3 is rebuilt and moved back to index 3.
            int iIndex = m_kAppControls.TryGetValue(_kApp.m_sKey, out kControl) ? m_kApplications.Controls.GetChildIndex(kControl) : 0;
            OnAppRemoved(_kApp);
            OnAppAdded(_kApp);
            // A hidden App gets no new row, so there is nothing to place.
            if (m_kAppControls.TryGetValue(_kApp.m_sKey, out kControl))
            {
                m_kApplications.Controls.SetChildIndex(kControl, iIndex);
            }
        }

        private void OnAppRemoved(App _kApp)
        {
            ApplicationControl kControl;
            if (m_kAppControls.TryGetValue(_kApp.m_sKey, out kControl))
            {
                m_kAppControls.Remove(_kApp.m_sKey);
                m_kApplications.Controls.Remove(kControl);
                kControl.Dispose();
            }
        }

        private void OnAppsCleared(object _kSender, EventArgs _e)
        {
            // Every row is removed and disposed, and the map is emptied only after the loop
            // because a dictionary cannot change while it is enumerated.
            foreach (ApplicationControl kControl in m_kAppControls.Values)
            {
                m_kApplications.Controls.Remove(kControl);
                kControl.Dispose();
            }
            m_kAppControls.Clear();
        }

        private void OnUpdateRules(object _kSender, EventArgs _e)
        {
            new RulesUpdater().Update();
        }
    }
}
