using System;
using NetworkManager.Utilities;

namespace NetworkManager.Tiles
{
	/// <summary>
	/// Base tile for one network adapter; shows a "no connection" icon until the adapter is both
	/// connected and has a non-zero IPv4 address.
	/// </summary>
	public class DeviceTile : TileWrapper, IDisposable
    {
		protected ServerAPI.DeviceInfo m_kDeviceInfo;
        public ServerAPI.DeviceInfo Device { set { m_kDeviceInfo = value; } }

		private ServerAPI.DeviceStatHandler m_kHandler;
		private DevExpress.XtraEditors.TileItemElement  m_kElement;

		private bool m_bConnected = false;
		private uint m_uIpAddress = 0;

		public DeviceTile(string _sName, ServerAPI.DeviceInfo _kInfo) : base(_sName, false)
		{
			m_kDeviceInfo = _kInfo;

			m_kHandler = new ServerAPI.DeviceStatHandler(OnUpdateIpAddress);
			// Subscribes to IPv4 address changes for this device; the same handler instance is
			// kept so Dispose can unregister it.
			ServerAPI.QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId, ServerAPI.DeviceData.AddressIPV4, m_kHandler);
			ServerAPI.QUARALORInterface.Instance.AccessPointsChanged += new EventHandler<EventArgs>(OnAccessPointChange);
		}

		~DeviceTile()
		{
			Dispose();
		}

		/// <summary>
		/// Unregisters the stat handler and the access point event when the tile is dropped; while
		/// they are registered the interface keeps the tile, so the finalizer alone never runs.
		/// </summary>
		public virtual void Dispose()
		{
			ServerAPI.QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId, ServerAPI.DeviceData.AddressIPV4, m_kHandler);
			ServerAPI.QUARALORInterface.Instance.AccessPointsChanged -= new EventHandler<EventArgs>(OnAccessPointChange);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Adds the caption element whose image flips between the no-connection icon and nothing;
		/// UpdateIcon does nothing until this has run.
		/// </summary>
		protected void CreateConnectionElement(string _sName)
		{
			DevExpress.XtraEditors.TileItemElement element = new DevExpress.XtraEditors.TileItemElement();
			element.Image = NetworkManager.Properties.Resources.NoConnection_Small;
			element.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomRight;
			element.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
			element.Text = Translator.TR(_sName);
			m_kElement = element;

			m_kTile.Elements.Add(element);

		}

		void OnAccessPointChange(Object _sender, EventArgs _e)
		{
			if (m_kDeviceInfo == null)
			{
				m_bConnected = false;
			}
			else
			{
				// A wireless adapter counts as connected if any known access point reports
				// connected; wired adapters are treated as connected here and rely on the IP
				// address for the real state.
				if (m_kDeviceInfo.Type == ServerAPI.DeviceType.Wireless)
				{
					m_bConnected = false;
					foreach (ServerAPI.QUARALORInterface.AccessPoint kAccessPoint in ServerAPI.QUARALORInterface.Instance.m_kAccessPoints.Values)
					{
						if (kAccessPoint.bConnected)
						{
							m_bConnected = true;
							break;
						}
					}
				}
				else
				{
					m_bConnected = true;
				}
			}

			UpdateIcon();

		}


		protected void UpdateIcon()
		{
			if (m_kElement == null)
                return;
            
			bool bOn = false;
			// Both conditions are needed: a connected access point with address 0 still shows the
			// no-connection icon.
			if (m_bConnected && m_uIpAddress != 0)
				bOn = true;

			if (!bOn)
			{
				m_kElement.Image = Properties.Resources.NoConnection_Small;
			}
			else
			{
				m_kElement.Image = null;
			}

		}

		private void OnUpdateIpAddress(ServerAPI.DeviceStatArgs _a)
		{
			try
			{
				// If the data is not an IPv4 stat, kAddress is null and the exception is logged and
				// ignored, leaving the previous state.
				ServerAPI.Handlers.DeviceStatAddressIPV4 kAddress = _a.Data as ServerAPI.Handlers.DeviceStatAddressIPV4;
				m_uIpAddress = kAddress.AddressUInt32;
				// Address 0 means no address, so the adapter is treated as disconnected regardless
				// of access point state; any other address leaves a wireless adapter to its access
				// points.
				if (m_uIpAddress == 0)
				{
					m_bConnected = false;
				}
				else
				{
					OnAccessPointChange(this, EventArgs.Empty);
				}
				UpdateIcon();
			}
			catch (Exception ex)
			{
				Log.QUARALORTrace.DMsg(ex.ToString());
			}
		}
    }
}
