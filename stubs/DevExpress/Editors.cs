// A small stand-in for the DevExpress WinForms controls used by the network manager client, written from its callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Only None and Numeric exist in this stub; the DevExpress MaskType also has other mask kinds,
    /// such as DateTime and RegEx.
    /// </summary>
    public enum MaskType { None, Numeric }

    public class MaskProperties
    {
        public bool BeepOnError { get; set; }
        /// <summary>
        /// This stub stores EditMask but never reads it; in DevExpress this string is the format
        /// that a Numeric mask enforces.
        /// </summary>
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>Default sizes to the text's width; Vertical keeps the width and fits the height to the wrapped text.</summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
        readonly Look m_kLook;
        public XtraForm() { m_kLook = new Look(this, Color.Empty); }
        public AppearanceObject Appearance => m_kLook.Appearance;
        public UserLookAndFeel LookAndFeel => m_kLook.LookAndFeel;
    }

    public class XtraUserControl : UserControl
    {
        readonly Look m_kLook;
        public XtraUserControl() { m_kLook = new Look(this, Color.Empty); }
        public AppearanceObject Appearance => m_kLook.Appearance;
        public UserLookAndFeel LookAndFeel => m_kLook.LookAndFeel;
    }

    public class LabelControl : Label
    {
        readonly Look m_kLook;
        LabelAutoSizeMode m_eAutoSize;
        BorderStyles m_eBorder;
        string m_sToolTip;
        ToolTipController m_kTips;

        public LabelControl()
        {
            m_kLook = new Look(this, Color.Transparent);
            BackColor = Color.Transparent;
            AutoSize = true;
            Appearance.Changed += (s, e) =>
            {
                HorzAlignment eH = Appearance.TextOptions.HAlignment;
                TextAlign = eH == HorzAlignment.Center ? ContentAlignment.TopCenter
                          : eH == HorzAlignment.Far ? ContentAlignment.TopRight : ContentAlignment.TopLeft;
            };
        }

        public AppearanceObject Appearance => m_kLook.Appearance;

        public LabelAutoSizeMode AutoSizeMode
        {
            get => m_eAutoSize;
            set { m_eAutoSize = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }

        public new BorderStyles BorderStyle
        {
            get => m_eBorder;
            set { m_eBorder = value; base.BorderStyle = value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None; }
        }

        public string ToolTip { get => m_sToolTip; set { m_sToolTip = value; Tips.SetToolTip(this, value); } }

        public ToolTipController ToolTipController
        {
            get => m_kTips;
            set { Tips.SetToolTip(this, null); m_kTips = value; Tips.SetToolTip(this, m_sToolTip); }
        }

        ToolTipController Tips => m_kTips ?? ToolTipController.Default;

        void FitHeight()
        {
            if (m_eAutoSize == LabelAutoSizeMode.Vertical)
                Height = TextRenderer.MeasureText(Text, Font, new Size(ClientSize.Width - Padding.Horizontal, 10000), TextFormatFlags.WordBreak).Height
                         + Padding.Vertical + Height - ClientSize.Height;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); FitHeight(); }
    }

    public class SimpleButton : Button
    {
        readonly Look m_kLook;
        public SimpleButton() { m_kLook = new Look(this, Color.Empty); }
        public AppearanceObject Appearance => m_kLook.Appearance;
        public UserLookAndFeel LookAndFeel => m_kLook.LookAndFeel;
    }

    /// <summary>A button with an arrow; a click opens its DropDownControl menu under it.</summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownButton() { Padding = new Padding(0, 0, 12, 0); }

        public PopupMenu DropDownControl { get; set; }

        /// <summary>
        /// Every click here first raises Click and then opens the menu. In DevExpress, by default
        /// only the arrow part opens the menu and the main part raises Click, unless ActAsDropDown
        /// is set.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            DropDownControl?.ShowPopup(PointToScreen(new Point(0, Height)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width - 16, y = Height / 2 - 2;
            using (var kBrush = new SolidBrush(ForeColor))
                e.Graphics.FillPolygon(kBrush, new[] { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 4) });
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        readonly Look m_kLook;
        BorderStyles m_eBorder;

        public PanelControl()
        {
            m_kLook = new Look(this, Color.Empty);
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance => m_kLook.Appearance;

        public new BorderStyles BorderStyle
        {
            get => m_eBorder;
            set { m_eBorder = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class TextEditProperties : ISupportInitialize
    {
        readonly TextEdit m_kEdit;

        internal TextEditProperties(TextEdit _kEdit)
        {
            m_kEdit = _kEdit;
            Appearance = new Look(_kEdit, Color.Empty).Appearance;
        }

        public AppearanceObject Appearance { get; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get => m_kEdit.MaxLength; set => m_kEdit.MaxLength = value; }
        public bool ReadOnly { get => m_kEdit.ReadOnly; set => m_kEdit.ReadOnly = value; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class TextEdit : TextBox
    {
        string m_sToolTip;

        public TextEdit() { Properties = new TextEditProperties(this); }

        public TextEditProperties Properties { get; }
        /// <summary>
        /// This stub always reads back the Text string, so setting null gives "" and setting a
        /// number gives its text. In DevExpress, EditValue returns the object that was assigned.
        /// </summary>
        public object EditValue { get => Text; set => Text = Convert.ToString(value); }
        public string ToolTip { get => m_sToolTip; set { m_sToolTip = value; ToolTipController.Default.SetToolTip(this, value); } }
        /// <summary>
        /// This stub stores the value but never uses it, so tooltips show no icon; in DevExpress
        /// the chosen icon is drawn in the tooltip.
        /// </summary>
        public ToolTipIconType ToolTipIconType { get; set; }

        // A numeric mask lets through digits, sign and separators only.
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            char c = e.KeyChar;
            if (Properties.Mask.MaskType == MaskType.Numeric && !char.IsControl(c) && !char.IsDigit(c) && "-.,".IndexOf(c) < 0)
            {
                e.Handled = true;
                if (Properties.Mask.BeepOnError) System.Media.SystemSounds.Beep.Play();
            }
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A turning ring of dots with a caption and a description beside it.</summary>
    public class ProgressPanel : Control
    {
        readonly Look m_kLook;
        readonly Timer m_kTimer = new Timer { Interval = 100 };
        /// <summary>
        /// Caption and Description start empty in this stub, whereas the DevExpress ProgressPanel
        /// starts with its own default wording.
        /// </summary>
        string m_sCaption = "", m_sDescription = "";
        int m_iStep;

        public ProgressPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            m_kLook = new Look(this, Color.Empty);
            AppearanceCaption.Changed += (s, e) => Invalidate();
            AppearanceDescription.Changed += (s, e) => Invalidate();
            m_kTimer.Tick += (s, e) => { m_iStep = (m_iStep + 1) % 8; Invalidate(); };
            m_kTimer.Start();
        }

        public AppearanceObject Appearance => m_kLook.Appearance;
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public string Caption { get => m_sCaption; set { m_sCaption = value ?? ""; Invalidate(); } }
        public string Description { get => m_sDescription; set { m_sDescription = value ?? ""; Invalidate(); } }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            m_kTimer.Enabled = Visible;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int iMid = Height / 2;
            for (int i = 0; i < 8; i++)
            {
                double dA = i * Math.PI / 4;
                using (var kBrush = new SolidBrush(Color.FromArgb(255 - (m_iStep - i + 8) % 8 * 28, ForeColor)))
                    g.FillEllipse(kBrush, 21 + (float)(Math.Cos(dA) * 12), iMid - 3 + (float)(Math.Sin(dA) * 12), 6, 6);
            }
            Font kCaption = AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font;
            Font kDescription = AppearanceDescription.Options.UseFont ? AppearanceDescription.Font : Font;
            TextRenderer.DrawText(g, m_sCaption, kCaption, new Point(48, iMid - kCaption.Height), ForeColor);
            TextRenderer.DrawText(g, m_sDescription, kDescription, new Point(48, iMid + 2), ForeColor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_kTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
