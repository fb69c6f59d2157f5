// A small stand-in for the DevExpress WinForms controls used by the network manager client, written from its callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum ToolTipType { Default, SuperTip }
    public enum ToolTipIconType { None, Information }

    public class AppearanceOptions
    {
        bool m_bBack, m_bFore, m_bFont;
        internal event EventHandler Changed;
        void Set(ref bool _rField, bool _bValue) { _rField = _bValue; Changed?.Invoke(this, EventArgs.Empty); }
        public bool UseBackColor { get => m_bBack; set => Set(ref m_bBack, value); }
        public bool UseForeColor { get => m_bFore; set => Set(ref m_bFore, value); }
        public bool UseFont { get => m_bFont; set => Set(ref m_bFont, value); }
    }

    public class TextOptions
    {
        HorzAlignment m_eH;
        internal event EventHandler Changed;
        public HorzAlignment HAlignment { get => m_eH; set { m_eH = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    /// <summary>Colours and font of a control or tile state; setting one also turns on its Use flag.</summary>
    public class AppearanceObject
    {
        Color m_uBack, m_uFore;
        Font m_kFont;
        public event EventHandler Changed;

        public AppearanceObject()
        {
            Options.Changed += (s, e) => Changed?.Invoke(this, e);
            TextOptions.Changed += (s, e) => Changed?.Invoke(this, e);
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor { get => m_uBack; set { m_uBack = value; Options.UseBackColor = true; } }
        public Color ForeColor { get => m_uFore; set { m_uFore = value; Options.UseForeColor = true; } }
        public Font Font { get => m_kFont; set { m_kFont = value; Options.UseFont = true; } }
    }

    /// <summary>Shows the ToolTip text of the controls given to it through a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        internal static readonly ToolTipController Default = new ToolTipController();
        readonly ToolTip m_kTip = new ToolTip();

        public int InitialDelay { get => m_kTip.InitialDelay; set => m_kTip.InitialDelay = value; }
        public int AutoPopDelay { get => m_kTip.AutoPopDelay; set => m_kTip.AutoPopDelay = value; }
        public ToolTipType ToolTipType { get; set; }

        internal void SetToolTip(Control _kControl, string _sText) => m_kTip.SetToolTip(_kControl, _sText);

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_kTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Carries one control's Appearance and LookAndFeel onto its WinForms colours and font.</summary>
    internal sealed class Look
    {
        static readonly Color DarkBack = Color.FromArgb(45, 45, 48);
        readonly Control m_kControl;
        readonly Color m_uBack;
        public readonly AppearanceObject Appearance = new AppearanceObject();
        public readonly UserLookAndFeel LookAndFeel = new UserLookAndFeel();

        public Look(Control _kControl, Color _uBack)
        {
            m_kControl = _kControl;
            m_uBack = _uBack;
            Appearance.Changed += Apply;
            LookAndFeel.Changed += Apply;
        }

        // A skin whose name says Dark gives a dark back colour and white text; set appearance
        // values win over it. Color.Empty and a null font hand the value back to the parent.
        void Apply(object _kSender, EventArgs _e)
        {
            bool bDark = (LookAndFeel.SkinName ?? "").IndexOf("Dark", StringComparison.OrdinalIgnoreCase) >= 0;
            AppearanceOptions kUse = Appearance.Options;
            m_kControl.BackColor = kUse.UseBackColor ? Appearance.BackColor : bDark ? DarkBack : m_uBack;
            m_kControl.ForeColor = kUse.UseForeColor ? Appearance.ForeColor : bDark ? Color.White : Color.Empty;
            m_kControl.Font = kUse.UseFont ? Appearance.Font : null;
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The skin of a control. There is no application-wide default look here, so a set
    /// SkinName applies whatever UseDefaultLookAndFeel says.</summary>
    public class UserLookAndFeel
    {
        string m_sSkin;
        bool m_bDefault = true;
        internal event EventHandler Changed;
        public string SkinName { get => m_sSkin; set { m_sSkin = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool UseDefaultLookAndFeel { get => m_bDefault; set { m_bDefault = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }
}
