/*
 * Act as the service over the fixture's connection. Each test sends frames, waits on the UI thread
 * for the client's state or controls to change, and reads the frames the client sends back with
 * Expect. The fixture, QUARALORInterface.Instance and AppContainer.Instance last for the whole
 * collection, so devices, applications and global stats from earlier tests remain. The constructor
 * drains queued frames so that Expect cannot match one caused by an earlier test. Forms and
 * controls are created and touched only inside Ui calls, on the client's UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using NetworkManager.Applications;
using NetworkManager.CustomControls;
using NetworkManager.Layout;
using NetworkManager.ServerAPI;
using NetworkManager.ServerAPI.BWC;
using NetworkManager.ServerAPI.Handlers;
using Xunit;

namespace NetworkManager.Tests
{
    [Collection("client")]
    public class ServerApiTests
    {
        private ClientFixture m_kClient;

        public ServerApiTests(ClientFixture _kClient)
        {
            m_kClient = _kClient;
            m_kClient.Drain();
        }

        /// <summary>
        /// Payload layout: key, description, a 64-bit value, priority, upload and download limits,
        /// two booleans, then the blocked flag last; ExpectAppStats reads the same layout back from
        /// the client.
        /// </summary>
        private void SendApp(OpCode _eOpCode, string _sKey, int _iPriority, int _iUp, int _iDown, bool _bBlocked)
        {
            m_kClient.Send(_eOpCode, w =>
            {
                w.Write(_sKey);
                w.Write(_sKey + " description");
                w.Write(0x10UL);
                w.Write(_iPriority);
                w.Write(_iUp);
                w.Write(_iDown);
                w.Write(true);
                w.Write(false);
                w.Write(_bBlocked);
            });
        }

        private App AddApp(string _sKey, int _iPriority, int _iUp, int _iDown)
        {
            SendApp(OpCode.SMsg_BwcAddApp, _sKey, _iPriority, _iUp, _iDown, false);
            // Waits until the container holds the key, then fetches that App on the UI thread.
            m_kClient.WaitFor(() => AppContainer.Instance.Applications.Any(a => a.m_sKey == _sKey));
            return m_kClient.Ui(() => AppContainer.Instance.Applications.Single(a => a.m_sKey == _sKey));
        }

        private void SendGlobalStats(int _iUp, int _iDown)
        {
            m_kClient.Send(OpCode.SMsg_BwcStats, w => { w.Write(_iUp); w.Write(_iDown); w.Write(true); });
            // Waits on UpLimit only, so it returns at once if the upload limit already had this
            // value from an earlier test.
            m_kClient.WaitFor(() => QUARALORInterface.Instance.GlobalStats.UpLimit == _iUp);
        }

        /// <summary>
        /// Reads a CMsg_BwcSetAppStats payload as "key prio up down blocked".
        /// </summary>
        private string ExpectAppStats()
        {
            // Skips the description, the 64-bit value and the two middle booleans; after MaxUpload
            // = 400 on game.exe this gives "game.exe 2 400 300 False".
            BinaryReader r = m_kClient.Expect(OpCode.CMsg_BwcSetAppStats);
            string sKey = r.ReadString();
            r.ReadString();
            r.ReadUInt64();
            string sValues = string.Format("{0} {1} {2} {3}", sKey, r.ReadInt32(), r.ReadInt32(), r.ReadInt32());
            r.ReadBoolean();
            r.ReadBoolean();
            return sValues + " " + r.ReadBoolean();
        }

        [Fact]
        public void DeviceEventsReachEventsAndKeepTheAdaptersInPriorityOrder()
        {
            DeviceEventArgs kSeen = null;
            // The handler stays subscribed after the test; kSeen always holds the last event it
            // received.
            m_kClient.Ui(() => QUARALORInterface.Instance.Events += (s, e) => kSeen = e);

            // The wireless adapter arrives first with priority 5 and the wired one second with
            // priority 1, yet index 0 is expected for the wired one.
            m_kClient.SendDevice(DeviceEventType.AcquiredDevice, 0x0000665544332211, DeviceType.Wireless, "Wireless", 5);
            m_kClient.SendDevice(DeviceEventType.AcquiredDevice, 0x10, DeviceType.Wired, "Ethernet", 1);
            m_kClient.WaitFor(() => kSeen != null && kSeen.DeviceId == 0x10);

            Assert.Equal(0, m_kClient.Ui(() => QUARALORInterface.Instance.GetDeviceIndex(0x10)));
            Assert.Equal(1, m_kClient.Ui(() => QUARALORInterface.Instance.GetDeviceIndex(0x0000665544332211)));
            Assert.Equal("Wireless", m_kClient.Ui(() => QUARALORInterface.Instance.GetDevice(0x0000665544332211).Name));

            m_kClient.SendDevice(DeviceEventType.LostDevice, 0x0000665544332211, DeviceType.Wireless, "Wireless", 5);
            m_kClient.WaitFor(() => kSeen.EventType == DeviceEventType.LostDevice);
            // After LostDevice the adapter is expected to be gone, with GetDevice returning null.
            Assert.Null(m_kClient.Ui(() => QUARALORInterface.Instance.GetDevice(0x0000665544332211)));
        }

        [Fact]
        public void DeviceStatReachesItsHandlerAsItsClass()
        {
            DeviceStatArgs kArgs = null;
            DeviceStatHandler kHandler = a => kArgs = a;
            m_kClient.Ui(() => QUARALORInterface.Instance.RegisterDeviceStat(0x20, DeviceData.GatewayIPV4, kHandler));
            // Registering sends the device id followed by the stat kind as an int.
            BinaryReader r = m_kClient.Expect(OpCode.CMsg_RegisterDeviceStat);
            Assert.Equal(0x20UL, r.ReadUInt64());
            Assert.Equal((int)DeviceData.GatewayIPV4, r.ReadInt32());

            // A statistic of another kind for the device is not handed to it.
            m_kClient.Send(OpCode.SMsg_DeviceStat, w => { w.Write(0x20UL); w.Write((int)DeviceData.LinkTx); w.Write(300); });
            // Only this frame, for the registered kind, should reach the handler; its uint is
            // expected to read back as 192.168.1.1.
            m_kClient.Send(OpCode.SMsg_DeviceStat, w => { w.Write(0x20UL); w.Write((int)DeviceData.GatewayIPV4); w.Write(0xC0A80101u); });
            m_kClient.WaitFor(() => kArgs != null);

            Assert.Equal(DeviceData.GatewayIPV4, kArgs.Stat);
            Assert.Equal("192.168.1.1", Assert.IsType<DeviceStatAddressIPV4>(kArgs.Data).Address.ToString());

            m_kClient.Ui(() => QUARALORInterface.Instance.UnRegisterDeviceStat(0x20, DeviceData.GatewayIPV4, kHandler));
            Assert.Equal(0x20UL, m_kClient.Expect(OpCode.CMsg_UnRegisterDeviceStat).ReadUInt64());
        }

        [Fact]
        public void ApplicationsFollowTheServiceAndChangesAreSentBack()
        {
            SendGlobalStats(500, 800);
            App kApp = AddApp("game.exe", 2, -2, 300);
            ApplicationData kData = m_kClient.Ui(() => new ApplicationData(kApp));

            // -2 follows the global limit.
            Assert.Equal(500, kData.MaxUpload);
            Assert.Equal(300, kData.MaxDownload);

            // Frame layout is key, current upload, current download, then two 64-bit totals, the
            // second of which is TotalDownload.
            m_kClient.Send(OpCode.SMsg_BwcAppStats, w => { w.Write("game.exe"); w.Write(12); w.Write(34); w.Write(1000UL); w.Write(2000UL); });
            m_kClient.WaitFor(() => kData.CurrentUpload == 12);
            Assert.Equal(34, kData.CurrentDownload);
            Assert.Equal(2000UL, kData.TotalDownload);

            // 400 is sent as set, but 500 equals the global upload limit, so it is expected back
            // as -2, the value that follows the global limit.
            m_kClient.Ui(() => kData.MaxUpload = 400);
            Assert.Equal("game.exe 2 400 300 False", ExpectAppStats());
            m_kClient.Ui(() => kData.MaxUpload = 500);
            Assert.Equal("game.exe 2 -2 300 False", ExpectAppStats());

            // SMsg_BwcModApp uses the add layout with blocked set, and the existing
            // ApplicationData is expected to reflect it.
            SendApp(OpCode.SMsg_BwcModApp, "game.exe", 3, 100, 200, true);
            m_kClient.WaitFor(() => kData.Blocked);
            Assert.Equal(100, kData.MaxUpload);

            m_kClient.Send(OpCode.SMsg_BwcDelApp, w => w.Write("game.exe"));
            m_kClient.WaitFor(() => !AppContainer.Instance.Applications.Contains(kApp));
        }

        [Fact]
        public void ApplicationRowSendsPriorityAndBlockAndFollowsTheGlobalLimits()
        {
            SendGlobalStats(1000, 2000);
            App kApp = AddApp("chat.exe", 2, -2, -2);
            ApplicationControl kRow = m_kClient.Ui(() => new ApplicationControl(new ApplicationData(kApp)));
            // Bars are sorted by Name, and the Maximum check below, 9000 and 7000, shows aBars[0]
            // follows the global download limit and aBars[1] the upload limit.
            BandwidthBar[] aBars = m_kClient.Ui(() => kRow.Controls.OfType<BandwidthBar>().OrderBy(b => b.Name).ToArray());

            // The first item of the priority menu sends priority 0 with both limits still -2.
            m_kClient.Ui(() => ((PopupMenu)((DropDownButton)kRow.Controls["m_kPriorityList"]).DropDownControl).LinksPersistInfo[0].Item.PerformClick());
            Assert.Equal("chat.exe 0 -2 -2 False", ExpectAppStats());
            Assert.False(m_kClient.Ui(() => aBars[0].ShowThumb));

            // The block button sends the same stats with blocked now True.
            m_kClient.Ui(() => ((SimpleButton)kRow.Controls["m_kBlockButton"]).PerformClick());
            Assert.Equal("chat.exe 0 -2 -2 True", ExpectAppStats());

            SendGlobalStats(7000, 9000);
            // The bars' Maximum follows the new global limits with no message about the
            // application.
            m_kClient.WaitFor(() => aBars[0].Maximum == 9000 && aBars[1].Maximum == 7000);

            // With the priority port on, an online row takes the colour of its adapter's place.
            m_kClient.SendDevice(DeviceEventType.AcquiredDevice, 0x10, DeviceType.Wired, "Ethernet", -100);
            m_kClient.Send(OpCode.SMsg_SetPriorityPort, w => w.Write(1));
            m_kClient.WaitFor(() => kRow.BackColor == Utilities.Constants.WiredColor);
            m_kClient.Send(OpCode.SMsg_SetPriorityPort, w => w.Write(0));
            m_kClient.WaitFor(() => kRow.BackColor == Utilities.Constants.AppControlBg);
            m_kClient.Ui(() => kRow.Dispose());
        }

        [Fact]
        public void WifiTileShowsNoConnectionUntilItHasAnAddressAndAConnectedAccessPoint()
        {
            DevExpress.XtraEditors.TileItemElement kElement = m_kClient.Ui(() =>
                new Tiles.WifiTile(new DeviceInfo(0x40, DeviceType.Wireless, "Wireless")).m_kTile.Elements[0]);
            // Clearing the access point list first keeps entries from earlier tests away from the
            // tile.
            m_kClient.Send(OpCode.SMsg_ApClearList, w => { });
            m_kClient.Send(OpCode.SMsg_ApAdd, w => { w.Write("HomeNet"); w.Write("HomeNet"); w.Write(true); });
            m_kClient.Send(OpCode.SMsg_DeviceStat, w => { w.Write(0x40UL); w.Write((int)DeviceData.AddressIPV4); w.Write(0xC0A80115u); });
            // With the access point added with true and an address stat for 0x40, the tile's image
            // is expected to be null.
            m_kClient.WaitFor(() => kElement.Image == null);

            // Updating the same entry with false is expected to give the tile an image.
            m_kClient.Send(OpCode.SMsg_ApUpdate, w => { w.Write("HomeNet"); w.Write("HomeNet"); w.Write(false); });
            m_kClient.WaitFor(() => kElement.Image != null);

            // The home page drops a lost adapter's tile, and the tile gives its statistics up.
            m_kClient.Ui(() => new HomePage(new _Layout()));
            m_kClient.SendDevice(DeviceEventType.AcquiredDevice, 0x41, DeviceType.Wireless, "Wireless", 4);
            m_kClient.SendDevice(DeviceEventType.LostDevice, 0x41, DeviceType.Wireless, "Wireless", 4);
            // The tile the home page made for 0x41 is expected to unregister its stats when that
            // adapter is lost.
            Assert.Equal(0x41UL, m_kClient.Expect(OpCode.CMsg_UnRegisterDeviceStat).ReadUInt64());
        }

        [Fact]
        public void SpeedTestPausesTheLimiterAndClosesWithTheModalWindows()
        {
            m_kClient.Send(OpCode.SMsg_BwcStats, w => { w.Write(300); w.Write(600); w.Write(true); });
            m_kClient.WaitFor(() => QUARALORInterface.Instance.GlobalStats.Enabled);

            SpeedTestPopup kPopup = m_kClient.Ui(() => new SpeedTestPopup());
            m_kClient.Ui(() => kPopup.Show());
            // Showing the popup is expected to send -32 -32 False as global stats and to record
            // that the initial speed test ran.
            BinaryReader r = m_kClient.Expect(OpCode.CMsg_BwcSetGlobalStats);
            Assert.Equal("-32 -32 False", r.ReadInt32() + " " + r.ReadInt32() + " " + r.ReadBoolean());
            Assert.True(UI.Settings.GetRunInitialSpeedTest());

            // A window that never got a handle is closed with the others, and closing puts the
            // user's limits back.
            m_kClient.Ui(() => ModalWindowController.Instance.AddWindow(new XtraForm()));
            m_kClient.Ui(() => ModalWindowController.Instance.CloseModalWindows());
            m_kClient.WaitFor(() => kPopup.IsDisposed);
            r = m_kClient.Expect(OpCode.CMsg_BwcSetGlobalStats);
            // The limits put back are those of the last SMsg_BwcStats: 300, 600 and enabled.
            Assert.Equal("300 600 True", r.ReadInt32() + " " + r.ReadInt32() + " " + r.ReadBoolean());

            // Ignore and Close, shown with the results, puts back limiting that was off, with its limits.
            m_kClient.Send(OpCode.SMsg_BwcStats, w => { w.Write(400); w.Write(700); w.Write(false); });
            m_kClient.WaitFor(() => QUARALORInterface.Instance.GlobalStats.UpLimit == 400);
            kPopup = m_kClient.Ui(() => { SpeedTestPopup p = new SpeedTestPopup(); p.Show(); return p; });
            // Making the results panel visible by hand lets the Close button act as it does once
            // results are shown.
            m_kClient.Ui(() => kPopup.Controls.Find("m_kResultsPanel", true)[0].Visible = true);
            m_kClient.Ui(() => ((SimpleButton)kPopup.Controls.Find("m_kClose", true)[0]).PerformClick());
            r = m_kClient.Expect(OpCode.CMsg_BwcSetGlobalStats);
            Assert.Equal("400 700 False", r.ReadInt32() + " " + r.ReadInt32() + " " + r.ReadBoolean());
        }

        [Fact]
        public void WirelessPageFillsInAndReturnsWhenAWirelessAdapterIsLost()
        {
            Form kWindow = null;
            _Layout kLayout = null;
            Control kHome = null;
            WirelessPage kPage = null;
            // Everything is built in one Ui call: a shown window holding the layout, a plain home
            // control, then the wireless page for adapter 0x30.
            m_kClient.Ui(() =>
            {
                kWindow = new Form();
                kLayout = new _Layout();
                kLayout.Dock = DockStyle.Fill;
                kWindow.Controls.Add(kLayout);
                kWindow.Show();
                kHome = new Control();
                kLayout.Navigate(kHome, null);
                kPage = new WirelessPage();
                kLayout.Navigate(kPage, new DeviceInfo(0x30, DeviceType.Wireless, "Wireless Card"));
            });

            // A SignalStrength of 72 is expected to show as "72%", and the page is expected to
            // have hidden the home control.
            m_kClient.Send(OpCode.SMsg_DeviceStat, w => { w.Write(0x30UL); w.Write((int)DeviceData.SignalStrength); w.Write(72); });
            m_kClient.WaitFor(() => kPage.Controls.Find("m_kSignalStrength", true)[0].Text == "72%");
            m_kClient.WaitFor(() => !kHome.Visible);

            // Losing the page's adapter is expected to dispose the page and show the home control
            // again.
            m_kClient.SendDevice(DeviceEventType.LostDevice, 0x30, DeviceType.Wireless, "Wireless Card", 3);
            m_kClient.WaitFor(() => kPage.IsDisposed && kHome.Visible);
            // Closing the page gives its statistics up.
            m_kClient.Expect(OpCode.CMsg_UnRegisterDeviceStat);
            m_kClient.Ui(() => kWindow.Close());
        }

        [Fact]
        public void BackReturnsFromAPageToTheHomePage()
        {
            // The first global stats then find the speed test run, so the window opens none.
            UI.Settings.SetRunInitialSpeedTest(true);
            MainForm kForm = m_kClient.Ui(() => { MainForm f = new MainForm(); f.Show(); return f; });
            SendGlobalStats(600, 900);
            _Layout kLayout = m_kClient.Ui(() => kForm.Controls.OfType<_Layout>().Single());
            SimpleButton kBack = m_kClient.Ui(() => kForm.Controls.OfType<SimpleButton>().Single());
            Control kHome = m_kClient.Ui(() => kLayout.Controls.OfType<HomePage>().Single());
            // The back button starts hidden while the home page is showing.
            Assert.False(m_kClient.Ui(() => kBack.Visible));

            // Navigating to any control is expected to show the back button and hide the home
            // page.
            m_kClient.Ui(() => kLayout.Navigate(new Control(), null));
            m_kClient.WaitFor(() => kBack.Visible && !kHome.Visible);

            m_kClient.Ui(() => kBack.PerformClick());
            // After Back, the layout is expected to hold only the home page again.
            m_kClient.WaitFor(() => kHome.Visible && !kBack.Visible && kLayout.Controls.Count == 1);
            m_kClient.Ui(() => kForm.Hide());
        }

        [Fact]
        public void AccessPointListShowsTheScannedNetworks()
        {
            string sFile = Path.GetTempFileName();
            // Each line is name, signal, a number shown as the channel, and a cipher; 2437000 is
            // expected as channel 6 and 5180000 as 36.
            File.WriteAllText(sFile, "Cafe,40,2437000,CCMP\nLibrary,85,5180000,None\n");
            // The dialog built below is expected to list the networks in this file.
            Environment.SetEnvironmentVariable("NATIVEWIFI_NETWORKS", sFile);

            string[] aRows = m_kClient.Ui(() =>
            {
                using (AccessPointListDialog kDialog = new AccessPointListDialog())
                {
                    return kDialog.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>()
                        .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)))
                        .ToArray();
                }
            });

            // Library, listed second with 85, is expected before Cafe with 40, and each signal
            // gains a percent sign.
            Assert.Equal(new[] { "Library|85%|36", "Cafe|40%|6" }, aRows);
        }
    }
}
