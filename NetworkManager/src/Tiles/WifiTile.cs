/*
 * Shows a wireless adapter as a tile whose background image follows signal strength in six steps,
 * on top of the connection overlay and the IPv4 and access point subscriptions that DeviceTile
 * sets up. The constructor styles the tile, builds its elements and then registers for
 * signal-strength stats. Dispose removes that registration before the base class removes its own.
 */
using System.Drawing;
using NetworkManager.Utilities;

namespace NetworkManager.Tiles
{
    public class WifiTile : DeviceTile
    {
		private ServerAPI.DeviceStatHandler m_kSignalHandler;

		public WifiTile(ServerAPI.DeviceInfo _kInfo) : base("WirelessTile", _kInfo)
        {
			Font kFont = new Font(TileFont, 10);
			Color kNormalColor = Color.FromArgb(255, 210, 71, 38);
			Color kHoverColor = Color.FromArgb(255, 220, 87, 46);
			Color kSelectedColor = Color.FromArgb(255, 219, 97, 64);

			// Every tile state gets the same font and the same three colours.
			SetAppearance(TileState.Hover, kFont, kNormalColor, kHoverColor, kSelectedColor);
			SetAppearance(TileState.Normal, kFont, kNormalColor, kHoverColor, kSelectedColor);
			SetAppearance(TileState.Selected, kFont, kNormalColor, kHoverColor, kSelectedColor);

			CreateInitialElement();

			// The handler is kept in a field so Dispose can unregister this same instance.
			// Registration comes after the elements are built, so a signal update finds them in
			// place.
			m_kSignalHandler = new ServerAPI.DeviceStatHandler(OnUpdateSignal);
			ServerAPI.QUARALORInterface.Instance.RegisterDeviceStat(m_kDeviceInfo.DeviceId, ServerAPI.DeviceData.SignalStrength, m_kSignalHandler);

        }

		public override void Dispose()
		{
			ServerAPI.QUARALORInterface.Instance.UnRegisterDeviceStat(m_kDeviceInfo.DeviceId, ServerAPI.DeviceData.SignalStrength, m_kSignalHandler);
			base.Dispose();
		}

		private void OnUpdateSignal(ServerAPI.DeviceStatArgs _a)
		{
			ServerAPI.Handlers.DeviceStatSignalStrength kSignal = _a.Data as ServerAPI.Handlers.DeviceStatSignalStrength;
			int iStrength = kSignal.SignalStrength;

			int iLevel = 0;
			// The thresholds are exclusive. A strength of 71 gives level 4 and the 80 image, while
			// exactly 70 gives level 3. Anything at or below 10 stays at level 0.
			if (iStrength > 90)
				iLevel = 5;
			else if (iStrength > 70)
				iLevel = 4;
			else if (iStrength > 50)
				iLevel = 3;
			else if (iStrength > 30)
				iLevel = 2;
			else if (iStrength > 10)
				iLevel = 1;

			switch (iLevel)
			{
			case 0:
				{
					m_kTile.BackgroundImage = Properties.Resources.Wireless_0;
				}
				break;
			case 1:
				{
					m_kTile.BackgroundImage = Properties.Resources.Wireless_20;
				}
				break;
			case 2:
				{
					m_kTile.BackgroundImage = Properties.Resources.Wireless_40;
				}
				break;
			case 3:
				{
					m_kTile.BackgroundImage = Properties.Resources.Wireless_60;
				}
				break;
			case 4:
				{
					m_kTile.BackgroundImage = Properties.Resources.Wireless_80;
				}
				break;
			case 5:
				{
					m_kTile.BackgroundImage = Properties.Resources.Wireless_100;
				}
				break;
			}

			UpdateIcon();
		}

		private void CreateInitialElement()
		{
			m_kTile.ContentAnimation = DevExpress.XtraEditors.TileItemContentAnimationType.Fade;
			// The tile shows full strength until the first signal stat arrives.
			m_kTile.BackgroundImage = Properties.Resources.Wireless_100;
			m_kTile.BackgroundImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;

			// add a second element to the tile...
			CreateConnectionElement(Translator.TR("Killer Wireless"));
		}
    }
}
