/*
 * Shows live network details for one wireless device. Initialize, called through IInitialize with
 * a DeviceInfo, subscribes to the QUARALORInterface.Instance events and registers one callback per
 * device stat. Each callback casts the stat payload to its type and writes it into one designer
 * label. OnInActivate and WirelessPage_FormClosing undo parts of that wiring. Losing this device,
 * or any disconnect, sends the parent _Layout back with Return, and resizing keeps the info panel
 * centred.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using NetworkManager.Layout;
using NetworkManager.Log;
using NetworkManager.ServerAPI;
using NetworkManager.Utilities;
using NetworkManager.ServerAPI.Handlers;

namespace NetworkManager
{
    public partial class WirelessPage : DevExpress.XtraEditors.XtraForm, IInitialize
    {
        /// <summary>
        /// The device whose stats are shown. It stays null until Initialize sets it, and the stat
        /// registrations, their unregistration in FormClosing and the device filter in OnEvent all
        /// read its DeviceId.
        /// </summary>
        DeviceInfo m_kDeviceInfo;

        public WirelessPage()
        {
            // This must run before the label texts below are set, because it creates the label
            // controls those lines overwrite.
            InitializeComponent();

            // Replaces each designer caption with its translated form, using the same English text
            // as the key.
            labelControl16.Text = Translator.TR("Wireless Band:");
            labelControl15.Text = Translator.TR("Access Point:");
            labelControl14.Text = Translator.TR("Receive Speed:");
            labelControl11.Text = Translator.TR("IP Address:");
            labelControl10.Text = Translator.TR("Wireless Mode:");
            labelControl9.Text = Translator.TR("Signal Strength:");
            labelControl8.Text = Translator.TR("Transmit Speed:");
            labelControl7.Text = Translator.TR("Network Information");
            labelControl1.Text = Translator.TR("Gateway:");
            labelControl2.Text = Translator.TR("Net Mask:");
            labelControl3.Text = Translator.TR("Mac Address:");

            Translator.TR("-Not Connected-");
        }
        // ================================================
        private void OnInActivate(object sender, EventArgs _e)
        {
            // Detaches what Initialize attached to the interface and the layout, so this handler
            // runs at most once per Initialize. The stat callbacks registered there are not
            // removed here.
            QUARALORInterface.Instance.Disconnected -= OnDisconnect;
            QUARALORInterface.Instance.Events -= OnEvent;
            _Layout kLayout = Parent as _Layout;
            kLayout.InActivate -= OnInActivate;
        }

        // ================================================
        // IInit
        void IInitialize.OnTransitioned() { }
        /// <summary>
        /// Expects the page to already be parented to a _Layout and _kArgs to be a DeviceInfo,
        /// because both are dereferenced straight after the as casts.
        /// </summary>
        void IInitialize.Initialize(object _kArgs)
        {
            _Layout kLayout = Parent as _Layout;
            kLayout.InActivate += OnInActivate;
            QUARALORInterface.Instance.Events += OnEvent;
            QUARALORInterface.Instance.Disconnected += OnDisconnect;

            // This must be stored before the RegisterDeviceStat calls below, since each of them
            // reads DeviceId from it.
            m_kDeviceInfo = _kArgs as DeviceInfo;

            m_kMacAddress.Text = m_kDeviceInfo.Mac;
            Text = Translator.TR("Killer Wireless");
            m_kCardName.Text = m_kDeviceInfo.Name;

            // Each call binds one stat kind of this device to one callback. FormClosing
            // unregisters the same nine pairs with the same methods, so a new stat must be added
            // in both places.
            QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                           DeviceData.AddressIPV4,
                                           OnUpdateIpAddress);
            QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                           DeviceData.GatewayIPV4,
                                           OnUpdateGateway);
            QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                           DeviceData.MaskIPV4,
                                           OnUpdateMask);
            QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                           DeviceData.LinkTx,
                                           OnUpdateWirelessLinkTx);
            QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                           DeviceData.LinkRx,
                                           OnUpdateWirelessLinkRx);
            
            QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                           DeviceData.SignalStrength,
                                           OnUpdateSignalStrength);
            QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                           DeviceData.AccessPoint,
                                           OnUpdateAccessPoint);
            QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                           DeviceData.WirelessBand,
                                           OnUpdateBand);
            QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                           DeviceData.WirelessMode,
                                           OnUpdateMode);
        }

        // ================================================
        private void WirelessPage_FormClosing(object sender, FormClosingEventArgs e)
        {
            QUARALORInterface.Instance.Events -= OnEvent;
            // Each unregister call passes the same device id, stat kind and method that Initialize
            // registered.
            QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                                       DeviceData.AddressIPV4,
                                                       OnUpdateIpAddress);
            QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                                       DeviceData.GatewayIPV4,
                                                       OnUpdateGateway);
            QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                                       DeviceData.MaskIPV4,
                                                       OnUpdateMask);
            QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                                       DeviceData.LinkTx,
                                                       OnUpdateWirelessLinkTx);
            QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                                       DeviceData.LinkRx,
                                                       OnUpdateWirelessLinkRx);
            
            QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                                       DeviceData.SignalStrength,
                                                       OnUpdateSignalStrength);
            QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                                       DeviceData.AccessPoint,
                                                       OnUpdateAccessPoint);
            QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                                       DeviceData.WirelessBand,
                                                       OnUpdateBand);
            QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId,
                                                       DeviceData.WirelessMode,
                                                       OnUpdateMode);
        }

        // ================================================
        void OnUpdateIpAddress(DeviceStatArgs _a)
        {
            // Every stat callback assumes the payload type matches the stat kind it was registered
            // for. The IP, gateway and mask callbacks all read DeviceStatAddressIPV4 and differ
            // only in the label they write.
            var kIp = _a.Data as DeviceStatAddressIPV4;

            m_kIpAddress.Text = kIp.Address.ToString();
        }
        // ================================================
        void OnUpdateGateway(DeviceStatArgs _a)
        {
            var kIp = _a.Data as DeviceStatAddressIPV4;

            m_kGateway.Text = kIp.Address.ToString();
        }
        // ================================================
        void OnUpdateMask(DeviceStatArgs _a)
        {
            var kIp = _a.Data as DeviceStatAddressIPV4;

            m_kNetMask.Text = kIp.Address.ToString();
        }
        // ================================================
        void OnUpdateWirelessLinkTx(DeviceStatArgs _a)
        {
            var kLinkTx = _a.Data as DeviceStatLinkTx;

            // The raw link value is printed with a unit suffix. For example, a LinkTx of 300 shows
            // as "300 Mbps".
            m_kTransmitSpeed.Text = kLinkTx.LinkTx.ToString() + " Mbps";
        }
        // ================================================
        void OnUpdateWirelessLinkRx(DeviceStatArgs _a)
        {
            var kLinkRx = _a.Data as DeviceStatLinkRx;

            // Built the same way as the transmit speed, from LinkRx.
            m_kReceiveSpeed.Text = kLinkRx.LinkRx.ToString() + " Mbps";
        }
        // ================================================
        void OnUpdateSignalStrength(DeviceStatArgs _a)
        {
            var kSignal = _a.Data as DeviceStatSignalStrength;

            // The value is printed with a percent sign. For example, 72 shows as "72%".
            m_kSignalStrength.Text = kSignal.SignalStrength.ToString() + "%";
        }
        // ================================================
        void OnUpdateAccessPoint(DeviceStatArgs _a)
        {
            var kAccessPoint = _a.Data as DeviceStatAccessPoint;

            // This label's Click handler, OnShowAPs, opens the access point list.
            m_kAccessPoint.Text = kAccessPoint.AccessPoint;
            // The access point, band and mode callbacks also write their new text to the trace
            // with a "---- " prefix.
            QUARALORTrace.DMsg("---- " + kAccessPoint.AccessPoint);
        }
        // ================================================
        void OnUpdateBand(DeviceStatArgs _a)
        {
            var kBand = _a.Data as DeviceStatWirelessBand;

            m_kBand.Text = kBand.Band;
            QUARALORTrace.DMsg("---- " + kBand.Band);
        }
        // ================================================
        void OnUpdateMode(DeviceStatArgs _a)
        {
            var kMode = _a.Data as DeviceStatWirelessMode;

            m_kMode.Text = kMode.Mode;
            QUARALORTrace.DMsg("---- " + kMode.Mode);
        }

        // ================================================
        void OnResize(object sender, EventArgs e)
        {
            Point kPoint = new Point();

            // Centres m_kPanel inside the client area using integer division. With the designer
            // sizes, a 984 by 562 client and a 685 by 299 panel give X = 299 / 2 = 149 and Y = 263
            // / 2 = 131.
            kPoint.X = (ClientRectangle.Width - m_kPanel.Width) / 2;
            kPoint.Y = (ClientRectangle.Height - m_kPanel.Height) / 2;

            m_kPanel.Location = kPoint;
        }

        // ================================================
        void OnEvent(object sender, DeviceEventArgs e)
        {
            // Losing the card shown here ends the page; other devices coming and going do not.
            if (e.EventType == DeviceEventType.LostDevice
                && e.DeviceId == m_kDeviceInfo.DeviceId)
            {
                // Unsubscribes before returning, so later device events do not reach a page that
                // has already been left.
                QUARALORInterface.Instance.Events -= OnEvent;
                _Layout kLayout = Parent as _Layout;
                // Return is reached through the parent layout, so a page that has no _Layout
                // parent cannot leave this way.
                kLayout.Return();
            }
        }

        // ================================================
        void OnDisconnect(object sender, EventArgs e)
        {
            // Unlike OnEvent, this applies no device filter: any disconnect of the interface
            // returns the layout.
            _Layout kLayout = Parent as _Layout;
            kLayout.Return();
        }

        // ================================================
        private void WirelessPage_VisibleChanged(object sender, EventArgs e)
        {

        }

        // ================================================
        private void OnShowAPs(object sender, EventArgs e)
        {
            // ShowDialog is modal and blocks until the list is closed, and the using block then
            // disposes the dialog.
            using (AccessPointListDialog kDialog = new AccessPointListDialog())
            {
                kDialog.ShowDialog();
            }
        }
    }
}
