/*
 * Builds one tile item, named and sized as wide or medium at construction, and sets the back
 * colour and font of its normal, hovered and selected appearances. Callers pass all three colours
 * on every call, and only the one that matches the state is applied.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace NetworkManager.Tiles
{
    /// <summary>
    /// Wraps one TileItem for a TileControl.
    /// </summary>
    public class TileWrapper
    {
        public TileItem m_kTile;

        protected static string TileFont = "Century Gothic";

        public TileWrapper(string _sName, bool _bWide)
        {
            m_kTile = new TileItem();
            m_kTile.Name = _sName;
            m_kTile.ItemSize = _bWide ? TileItemSize.Wide : TileItemSize.Medium;
        }

        /// <summary>
        /// Gives the state its own colour, the one of the three that belongs to it, and the font.
        /// </summary>
        public void SetAppearance(TileState _eState, Font _kFont, Color _kNormal, Color _kHover, Color _kSelected)
        {
            AppearanceObject kAppearance;
            Color kColor;
            switch (_eState)
            {
                case TileState.Hover:
                    kAppearance = m_kTile.AppearanceItem.Hovered;
                    kColor = _kHover;
                    break;
                case TileState.Selected:
                    kAppearance = m_kTile.AppearanceItem.Selected;
                    kColor = _kSelected;
                    break;
                // Normal, and any value outside the enum, falls through to here, so the normal
                // appearance gets _kNormal.
                default:
                    kAppearance = m_kTile.AppearanceItem.Normal;
                    kColor = _kNormal;
                    break;
            }

            kAppearance.BackColor = kColor;
            kAppearance.Font = _kFont;
            // If the Use flags are not set, the appearance keeps its inherited colour and font,
            // and the values set above are not shown.
            kAppearance.Options.UseBackColor = true;
            kAppearance.Options.UseFont = true;
        }
    }
}
