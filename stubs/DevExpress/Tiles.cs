// A small stand-in for the DevExpress WinForms controls used by the network manager client, written from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum TileItemSize { Small, Medium, Wide, Large }
    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum TileItemContentAnimationType { Default, Fade }
    /// <summary>ZoomInside (and Default) shrinks a larger image to fit the tile keeping its shape; Stretch fills the tile.</summary>
    public enum TileItemImageScaleMode { Default, NoScale, Stretch, ZoomInside }

    public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);

    public class TileItemEventArgs : EventArgs
    {
        internal TileItemEventArgs(TileItem _kItem) { Item = _kItem; }
        public TileItem Item { get; }
    }

    /// <summary>A list that tells its owner about each entry added or removed.</summary>
    public class TileCollection<T> : Collection<T>
    {
        readonly Action<T, bool> m_kAttach;
        internal TileCollection(Action<T, bool> _kAttach) { m_kAttach = _kAttach; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); m_kAttach(item, true); }
        protected override void SetItem(int index, T item) { m_kAttach(this[index], false); base.SetItem(index, item); m_kAttach(item, true); }
        protected override void RemoveItem(int index) { T kOld = this[index]; base.RemoveItem(index); m_kAttach(kOld, false); }
        protected override void ClearItems() { T[] aOld = this.ToArray(); base.ClearItems(); foreach (T k in aOld) m_kAttach(k, false); }
    }

    public class TileItemElement
    {
        internal TileItem m_kItem;
        string m_sText;
        Image m_kImage;
        TileItemContentAlignment m_eImageAlign, m_eTextAlign;
        TileItemImageScaleMode m_eScale;

        void Set<T>(ref T _rField, T _kValue) { _rField = _kValue; m_kItem?.Changed(); }
        public string Text { get => m_sText; set => Set(ref m_sText, value); }
        public Image Image { get => m_kImage; set => Set(ref m_kImage, value); }
        public TileItemContentAlignment ImageAlignment { get => m_eImageAlign; set => Set(ref m_eImageAlign, value); }
        public TileItemImageScaleMode ImageScaleMode { get => m_eScale; set => Set(ref m_eScale, value); }
        public TileItemContentAlignment TextAlignment { get => m_eTextAlign; set => Set(ref m_eTextAlign, value); }
    }

    public class TileItemAppearances
    {
        internal TileItemAppearances(Action _kChanged)
        {
            foreach (AppearanceObject k in new[] { Normal, Hovered, Selected }) k.Changed += (s, e) => _kChanged();
        }
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Selected { get; } = new AppearanceObject();
    }

    public class TileItem : Component
    {
        internal TileGroup m_kGroup;
        Image m_kBackground;
        TileItemContentAlignment m_eBackgroundAlign;
        TileItemContentAnimationType m_eAnimation;
        TileItemSize m_eSize = TileItemSize.Medium;
        string m_sText, m_sName;
        object m_kTag;

        public TileItem()
        {
            Elements = new TileCollection<TileItemElement>((k, bIn) => { k.m_kItem = bIn ? this : null; Changed(); });
            AppearanceItem = new TileItemAppearances(Changed);
        }

        internal void Changed() => m_kGroup?.Changed();
        void Set<T>(ref T _rField, T _kValue) { _rField = _kValue; Changed(); }

        public TileCollection<TileItemElement> Elements { get; }
        public TileItemAppearances AppearanceItem { get; }
        public Image BackgroundImage { get => m_kBackground; set => Set(ref m_kBackground, value); }
        public TileItemContentAlignment BackgroundImageAlignment { get => m_eBackgroundAlign; set => Set(ref m_eBackgroundAlign, value); }
        /// <summary>Kept for the caller; content changes show at once.</summary>
        public TileItemContentAnimationType ContentAnimation { get => m_eAnimation; set => Set(ref m_eAnimation, value); }
        public TileItemSize ItemSize { get => m_eSize; set => Set(ref m_eSize, value); }
        public object Tag { get => m_kTag; set => Set(ref m_kTag, value); }
        public string Name { get => m_sName; set => Set(ref m_sName, value); }
        /// <summary>Drawn at the tile's top left, apart from the elements.</summary>
        public string Text { get => m_sText; set => Set(ref m_sText, value); }
    }

    public class TileGroup
    {
        internal TileControl m_kControl;
        string m_sText;

        public TileGroup()
        {
            Items = new TileCollection<TileItem>((k, bIn) => { k.m_kGroup = bIn ? this : null; Changed(); });
        }

        internal void Changed() => m_kControl?.Invalidate();
        public TileCollection<TileItem> Items { get; }
        public string Text { get => m_sText; set { m_sText = value; Changed(); } }
    }

    /// <summary>Lays its groups' tiles out in rows, each group starting a new row under its Text, and draws
    /// each tile with the appearance of its state: Selected for the last clicked tile, Hovered under the mouse.</summary>
    public class TileControl : Control
    {
        const int Edge = 20, Gap = 10, Inner = 8;
        TileItem m_kHovered, m_kSelected;

        public TileControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Groups = new TileCollection<TileGroup>((k, bIn) => { k.m_kControl = bIn ? this : null; Invalidate(); });
        }

        public TileCollection<TileGroup> Groups { get; }
        public event TileItemClickEventHandler ItemClick;

        static Size SizeOf(TileItemSize _eSize) =>
            _eSize == TileItemSize.Small ? new Size(70, 70) : _eSize == TileItemSize.Wide ? new Size(310, 150)
            : _eSize == TileItemSize.Large ? new Size(310, 310) : new Size(150, 150);

        // Group headers (TileGroup keys) and tiles (TileItem keys) with their places.
        List<KeyValuePair<object, Rectangle>> Arrange()
        {
            var aPlaces = new List<KeyValuePair<object, Rectangle>>();
            int x = Edge, y = Edge, iRow = 0;
            // By default the DevExpress TileControl places groups side by side and scrolls
            // horizontally. Here each group starts a new row below the one before, and nothing
            // scrolls, so tiles past the bottom edge are cut off.
            foreach (TileGroup kGroup in Groups)
            {
                if (x > Edge) { x = Edge; y += iRow + 2 * Gap; iRow = 0; }
                if (!string.IsNullOrEmpty(kGroup.Text))
                {
                    aPlaces.Add(new KeyValuePair<object, Rectangle>(kGroup, new Rectangle(x, y, Math.Max(0, Width - 2 * Edge), Font.Height + Gap)));
                    y += Font.Height + Gap;
                }
                foreach (TileItem kItem in kGroup.Items)
                {
                    Size kSize = SizeOf(kItem.ItemSize);
                    if (x > Edge && x + kSize.Width > Width - Edge) { x = Edge; y += iRow + Gap; iRow = 0; }
                    aPlaces.Add(new KeyValuePair<object, Rectangle>(kItem, new Rectangle(new Point(x, y), kSize)));
                    x += kSize.Width + Gap;
                    iRow = Math.Max(iRow, kSize.Height);
                }
            }
            return aPlaces;
        }

        TileItem HitTest(Point _kPoint) =>
            Arrange().Where(k => k.Key is TileItem && k.Value.Contains(_kPoint)).Select(k => (TileItem)k.Key).FirstOrDefault();

        // Index 0..8 of TopLeft..BottomRight; column = index % 3, row = index / 3.
        static int Index(TileItemContentAlignment _eAlign, TileItemContentAlignment _eDefault) =>
            (int)(_eAlign == TileItemContentAlignment.Default ? _eDefault : _eAlign) - 1;

        static Rectangle Place(Rectangle _kArea, Size _kSize, int _iIndex) =>
            new Rectangle(_kArea.X + (_kArea.Width - _kSize.Width) * (_iIndex % 3) / 2,
                          _kArea.Y + (_kArea.Height - _kSize.Height) * (_iIndex / 3) / 2, _kSize.Width, _kSize.Height);

        static Size Scale(Size _kImage, Size _kArea, TileItemImageScaleMode _eMode)
        {
            if (_eMode == TileItemImageScaleMode.Stretch) return _kArea;
            if (_eMode == TileItemImageScaleMode.NoScale || (_kImage.Width <= _kArea.Width && _kImage.Height <= _kArea.Height)) return _kImage;
            double dF = Math.Min((double)_kArea.Width / _kImage.Width, (double)_kArea.Height / _kImage.Height);
            return new Size((int)(_kImage.Width * dF), (int)(_kImage.Height * dF));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            foreach (KeyValuePair<object, Rectangle> kPlace in Arrange())
            {
                if (kPlace.Key is TileGroup kGroup)
                {
                    TextRenderer.DrawText(g, kGroup.Text, Font, kPlace.Value, ForeColor, TextFormatFlags.Left);
                    continue;
                }
                var kItem = (TileItem)kPlace.Key;
                Rectangle r = kPlace.Value;
                TileItemAppearances kAll = kItem.AppearanceItem;
                AppearanceObject kState = kItem == m_kSelected ? kAll.Selected : kItem == m_kHovered ? kAll.Hovered : kAll.Normal;
                Color uBack = kState.Options.UseBackColor ? kState.BackColor : kAll.Normal.Options.UseBackColor ? kAll.Normal.BackColor : Color.FromArgb(0, 114, 198);
                Color uFore = kState.Options.UseForeColor ? kState.ForeColor : kAll.Normal.Options.UseForeColor ? kAll.Normal.ForeColor : Color.White;
                Font kFont = (kState.Options.UseFont ? kState.Font : null) ?? (kAll.Normal.Options.UseFont ? kAll.Normal.Font : null) ?? Font;

                using (var kBrush = new SolidBrush(uBack)) g.FillRectangle(kBrush, r);
                g.SetClip(r);
                if (kItem.BackgroundImage != null)
                    g.DrawImage(kItem.BackgroundImage, Place(r, Scale(kItem.BackgroundImage.Size, r.Size, TileItemImageScaleMode.Default),
                                                             Index(kItem.BackgroundImageAlignment, TileItemContentAlignment.MiddleCenter)));
                Rectangle kArea = Rectangle.Inflate(r, -Inner, -Inner);
                using (var kText = new SolidBrush(uFore))
                {
                    if (!string.IsNullOrEmpty(kItem.Text)) DrawText(g, kItem.Text, kFont, kText, kArea, 0);
                    foreach (TileItemElement kElement in kItem.Elements)
                    {
                        if (kElement.Image != null)
                            g.DrawImage(kElement.Image, Place(kArea, Scale(kElement.Image.Size, kArea.Size, kElement.ImageScaleMode),
                                                              Index(kElement.ImageAlignment, TileItemContentAlignment.MiddleCenter)));
                        if (!string.IsNullOrEmpty(kElement.Text))
                            DrawText(g, kElement.Text, kFont, kText, kArea, Index(kElement.TextAlignment, TileItemContentAlignment.BottomLeft));
                    }
                }
                g.ResetClip();
            }
        }

        static void DrawText(Graphics g, string _sText, Font _kFont, Brush _kBrush, Rectangle _kArea, int _iIndex)
        {
            using (var kFormat = new StringFormat { Alignment = (StringAlignment)(_iIndex % 3), LineAlignment = (StringAlignment)(_iIndex / 3) })
                g.DrawString(_sText, _kFont, _kBrush, _kArea, kFormat);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            TileItem kHit = HitTest(e.Location);
            Cursor = kHit != null ? Cursors.Hand : Cursors.Default;
            if (kHit != m_kHovered) { m_kHovered = kHit; Invalidate(); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_kHovered = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            TileItem kHit = e.Button == MouseButtons.Left ? HitTest(e.Location) : null;
            if (kHit == null) return;
            m_kSelected = kHit;
            Invalidate();
            ItemClick?.Invoke(this, new TileItemEventArgs(kHit));
        }
    }
}
