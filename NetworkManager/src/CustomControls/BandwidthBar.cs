/*
 * Draws one application's traffic in one direction as a horizontal bar, with a thumb the user
 * drags to set the application's cap. Position, Maximum and AppMaximum are all turned into pixels
 * by ToX, which scales by Maximum and clamps to the track, so the bar and the thumb share one
 * scale. OnMouseDown starts a drag only near the thumb, OnMouseMove moves AppMaximum on each step,
 * and OnMouseUp raises ValueChanged once. Every property setter repaints the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkManager.CustomControls
{
    /// <summary>
    /// One application's traffic in one direction: Position drawn against Maximum (the global
    /// limit) in BarColor, and the application's own cap, AppMaximum, as a thumb the user drags
    /// when ShowThumb is set. ValueChanged is raised when a drag has moved the cap.
    /// </summary>
    public class BandwidthBar : DevExpress.XtraEditors.XtraUserControl
    {
        public enum Direction
        {
            Upload,
            Download,
        }

        /// <summary>
        /// The thumb is this many pixels wide; the track is inset by half of it on each side, so
        /// the thumb stays inside the control at both ends.
        /// </summary>
        private const int THUMB_WIDTH = 8;

        private int m_iPosition = 0;
        private int m_iMaximum = 100;
        private int m_iAppMaximum = 100;
        private Color m_kBarColor = Color.SteelBlue;
        private bool m_bBarEnabled = true;
        private bool m_bShowThumb = true;
        private bool m_bDragging = false;

        public event EventHandler ValueChanged;

        public BandwidthBar()
        {
            // Double buffering keeps the control from flickering, since every property change and
            // every drag step repaints it.
            DoubleBuffered = true;
        }

        public Direction FlowDirection { get; set; }

        public int Position
        {
            get { return m_iPosition; }
            set { m_iPosition = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return m_iMaximum; }
            set { m_iMaximum = value; Invalidate(); }
        }

        public int AppMaximum
        {
            get { return m_iAppMaximum; }
            set { m_iAppMaximum = value; Invalidate(); }
        }

        public Color BarColor
        {
            get { return m_kBarColor; }
            set { m_kBarColor = value; Invalidate(); }
        }

        public bool BarEnabled
        {
            get { return m_bBarEnabled; }
            set { m_bBarEnabled = value; Invalidate(); }
        }

        public bool ShowThumb
        {
            get { return m_bShowThumb; }
            set { m_bShowThumb = value; Invalidate(); }
        }

        /// <summary>
        /// Same as setting Maximum: the bar and thumb are rescaled on the next paint while Position
        /// and AppMaximum keep their values.
        /// </summary>
        public void UpdateMax(int _iMaximum)
        {
            Maximum = _iMaximum;
        }

        /// <summary>
        /// Where a value lies along the track, from 0 to the track's width; nothing is shown past
        /// the maximum, and a maximum of zero or less shows every value at 0.
        /// </summary>
        private int ToX(int _iValue)
        {
            if (m_iMaximum <= 0)
            {
                return 0;
            }
            // With Width 208 the track is 200 pixels; with Maximum 1000 a value of 250 maps to 200
            // * 0.25 = 50, 1500 clamps to 200 and a negative value to 0.
            int iTrack = Width - THUMB_WIDTH;
            return (int)(iTrack * Math.Max(0.0, Math.Min(1.0, (double)_iValue / m_iMaximum)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The track and bar are half the control's height and centred vertically; Height 20
            // gives a 10-pixel bar starting at 5.
            int iHeight = Height / 2;
            int iTop = (Height - iHeight) / 2;
            Color kColor = m_bBarEnabled ? m_kBarColor : Color.FromArgb(90, 90, 90);

            using (Brush kTrack = new SolidBrush(Color.FromArgb(50, 50, 50)))
            using (Brush kBar = new SolidBrush(kColor))
            {
                // Track and bar both start half a thumb width in; the bar's width is ToX of
                // Position, so it can reach the full track but never pass it.
                e.Graphics.FillRectangle(kTrack, THUMB_WIDTH / 2, iTop, Width - THUMB_WIDTH, iHeight);
                e.Graphics.FillRectangle(kBar, THUMB_WIDTH / 2, iTop, ToX(m_iPosition), iHeight);
            }

            if (m_bShowThumb)
            {
                using (Brush kThumb = new SolidBrush(m_bBarEnabled ? Color.White : Color.Gray))
                {
                    // The thumb's left edge sits at ToX(AppMaximum) and it spans the full height,
                    // so at the maximum it ends flush with the right edge of the control.
                    e.Graphics.FillRectangle(kThumb, ToX(m_iAppMaximum), 0, THUMB_WIDTH, Height - 1);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int iThumb = ToX(m_iAppMaximum);
            // A press starts a drag only when the thumb is shown, the bar enabled and Maximum
            // positive, and X lies from one thumb width left of the thumb to two widths right of
            // it; with the thumb at 50 that is 42 to 66.
            m_bDragging = m_bShowThumb && m_bBarEnabled && m_iMaximum > 0
                && e.X >= iThumb - THUMB_WIDTH && e.X <= iThumb + 2 * THUMB_WIDTH;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_bDragging)
            {
                // The mouse X is turned back into a share of the track, the inverse of ToX: with
                // Width 208, X 104 gives (104 - 4) / 200 = 0.5, and with Maximum 1000 AppMaximum
                // becomes 500. Positions past either end clamp to 0 or Maximum.
                double dShare = (double)(e.X - THUMB_WIDTH / 2) / (Width - THUMB_WIDTH);
                AppMaximum = (int)(m_iMaximum * Math.Max(0.0, Math.Min(1.0, dShare)));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_bDragging)
            {
                // ValueChanged fires once per drag, on release, so listeners see only the final
                // cap; a press that started no drag raises nothing.
                m_bDragging = false;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
