/*
 * Shows a wired adapter as a purple tile with a fixed network image. Its connection state comes
 * entirely from DeviceTile, where a non-wireless device shows as connected whenever it has a
 * non-zero IPv4 address.
 */
using System.Drawing;
using NetworkManager.Utilities;

namespace NetworkManager.Tiles
{
    public class WiredTile : DeviceTile
    {
		public WiredTile(ServerAPI.DeviceInfo _kInfo) : base("WiredTile", _kInfo)
        {
			Font kFont = new Font(TileFont, 10);
			Color kNormalColor = Color.FromArgb(255, 140, 0, 149);
			Color kHoverColor = Color.FromArgb(255, 167, 0, 174);
			Color kSelectedColor = Color.FromArgb(255, 163, 26, 171);

			SetAppearance(TileState.Hover, kFont, kNormalColor, kHoverColor, kSelectedColor);
			SetAppearance(TileState.Normal, kFont, kNormalColor, kHoverColor, kSelectedColor);
			SetAppearance(TileState.Selected, kFont, kNormalColor, kHoverColor, kSelectedColor);

			// This runs after the appearance is set. It adds the connection element, and
			// UpdateIcon does nothing until that element exists.
			CreateInitialElement();

		}

		private void CreateInitialElement()
		{
			m_kTile.ContentAnimation = DevExpress.XtraEditors.TileItemContentAnimationType.Fade;
			// Unlike the wireless tile, this background never changes after construction.
			m_kTile.BackgroundImage = Properties.Resources.LAN_Small;
			m_kTile.BackgroundImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;

			// add a second element to the tile...
			CreateConnectionElement(Translator.TR("Killer Ethernet"));
		}
    }
}
