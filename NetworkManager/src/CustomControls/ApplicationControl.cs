/*
 * A Windows Forms user control that shows one application as a row with its name, icon, upload and
 * download bandwidth bars, a block toggle and a priority drop-down. It keeps the ApplicationData
 * passed to the constructor, reads live state from it, and writes user choices back into it. A
 * timer polls the online flag, device and TX/RX values to refresh the bars and background. Menu
 * clicks, the block button and bar changes store priority, the blocked flag and per-app maxima.
 * Global limits arrive through QUARALORInterface's BwcGlobalStatsChanged event and rescale both
 * bars.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting.BarCode.Native;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraPrinting.InternalBarCodes;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Win;
using DevExpress.XtraLayout.Utils;

using NetworkManager.Utilities;
using NetworkManager.ServerAPI;
using NetworkManager.Applications;

using DevExpress.XtraBars;


namespace NetworkManager.CustomControls
{
    public partial class ApplicationControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Values follow the Id order of the four menu items (0 = Highest … 3 = Low) and are cast
        /// to and from the int ApplicationData.Priority.
        /// </summary>
        private enum AppPriority
        {
            Highest = 0,
            High = 1,
            Normal = 2,
            Low = 3,
        }

        /// <summary>
        /// Set once in the constructor; every property and handler reads or writes the application
        /// state through this field.
        /// </summary>
        public NetworkManager.Applications.ApplicationData m_kApp;
        /// <summary>
        /// Starts false and is compared on each tick, so UpdateState runs only when the online flag
        /// actually changes.
        /// </summary>
        private bool m_bLastOnlineState;
        /// <summary>
        /// Captured after InitializeComponent so an unblocked button can return to its designer
        /// colour.
        /// </summary>
        private System.Drawing.Color m_kDefaultColor;
        private System.Drawing.Color m_kBlockedColor = Color.FromArgb(255, 0, 0);

        /// <summary>
        /// InitializeComponent must run before any child control is touched. The per-app maxima are
        /// copied into the bars before the ValueChanged handlers are attached, so those assignments
        /// cannot reach OnUploadChanged or OnDownloadChanged.
        /// </summary>
        public ApplicationControl(NetworkManager.Applications.ApplicationData _kApp)
        {
            m_bLastOnlineState = false;
            m_kApp = _kApp;
            
            InitializeComponent();

            m_kAppName.ToolTipController = new DevExpress.Utils.ToolTipController();
            m_kAppName.ToolTipController.InitialDelay = 0;
            m_kAppName.ToolTipController.AutoPopDelay = 10000;
            m_kAppName.ToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;

            barButtonItem1.Caption = Translator.TR("Highest");
            barButtonItem2.Caption = Translator.TR("High");
            barButtonItem3.Caption = Translator.TR("Normal");
            barButtonItem4.Caption = Translator.TR("Low");

            m_kIcon.Image = _kApp.Icon;

            m_kUpload.AppMaximum = m_kApp.MaxUpload;
            m_kDownload.AppMaximum = m_kApp.MaxDownload;

            NetworkManager.ServerAPI.QUARALORInterface.Instance.BwcGlobalStatsChanged += this.OnBwcChanged;
            m_kUpload.ValueChanged += this.OnUploadChanged;
            m_kDownload.ValueChanged += this.OnDownloadChanged;
            // Called directly to apply the current global limits at once; OnBwcChanged ignores
            // both arguments, so nulls are fine.
            this.OnBwcChanged(null, null);

            m_kDefaultColor = this.m_kBlockButton.Appearance.ForeColor;

            // The designer sets no Interval, so the Windows Forms Timer default of 100 ms applies.
            m_kUpdateTimer.Start();

            // These assignments override the designer's appearance, and the size of 945x62
            // replaces the designer's 769x64. The control's Name becomes the application's Key
            // text.
            this.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            Appearance.BackColor = Constants.AppControlBg;
            Appearance.Font = (new Font("Tahoma", 8F));
            Appearance.ForeColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            BorderStyle = System.Windows.Forms.BorderStyle.None;
            LookAndFeel.SkinName = "Metropolis Dark";
            Name = _kApp.Key.ToString();
            Size = new System.Drawing.Size(945, 62);
            TabIndex = 0;



            AppName = _kApp.Name;
            // Passes false so construction does not write the priority back. A stored value
            // outside 0–3, such as -1, falls to the default branch and displays as Normal.
            UpdatePriority((AppPriority)m_kApp.Priority, false);

            UpdateState();

            m_kBlockButton.Text = Translator.TR("Block");

        }
  
        /// <summary>
        /// Dispose(false) skips the designer container and only runs the base cleanup.
        /// </summary>
        ~ApplicationControl()
        {
            Dispose(false);
        }

        /// <summary>
        /// Declared with new rather than override, so these unsubscribes run only when Dispose is
        /// called through an ApplicationControl reference. A call through Control or IDisposable
        /// goes straight to Dispose(bool).
        /// </summary>
        public new void Dispose()
        {
            NetworkManager.ServerAPI.QUARALORInterface.Instance.BwcGlobalStatsChanged -= this.OnBwcChanged;
            m_kUpload.ValueChanged -= this.OnUploadChanged;
            m_kDownload.ValueChanged -= this.OnDownloadChanged;

            m_kIcon.Dispose();
            m_kIcon = null;

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Any exception from GlobalStats or UpdateMax is swallowed, and the bars keep their
        /// previous maxima.
        /// </summary>
        private void OnBwcChanged(object sender, BWCGlobalStatsEventArgs e)
        {
            try
            {
                m_kUpload.UpdateMax(QUARALORInterface.Instance.GlobalStats.UpLimit);
                m_kDownload.UpdateMax(QUARALORInterface.Instance.GlobalStats.DownLimit);
            }
            catch
            {
            }
        }

        public string AppName
        {
            get
            {
                return m_kAppName.Text;
            }

            // The tooltip repeats the text so the full name stays readable when AutoEllipsis
            // truncates the label. The constructor gives the tooltip zero delay.
            set
            {
                m_kAppName.ToolTip = value;
                m_kAppName.Text = value;
            }
        }

        public int Download
        {
            get
            {
                return m_kApp.CurrentDownload;
            }
        }

        public int Upload
        {
            get
            {
                return m_kApp.CurrentUpload;
            }
        }

        /// <summary>
        /// A negative stored priority is reported as Normal (for example -1 gives 2). Values above
        /// 3 pass through unchanged.
        /// </summary>
        public int Priority
        {
            get
            {
                var iPrio = m_kApp.Priority;
                if (iPrio < 0)
                {
                    iPrio = (int)AppPriority.Normal;
                }
                return iPrio;
            }
        }

        public ulong TotalDownload
        {
            get
            {
                return m_kApp.TotalDownload;
            }
        }

        public ulong TotalUpload
        {
            get
            {
                return m_kApp.TotalUpload;
            }
        }

        /// <summary>
        /// Hidden controls skip the whole tick, including the bar positions.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            if (m_bLastOnlineState != m_kApp.Online)
            {
                m_bLastOnlineState = m_kApp.Online;
                UpdateState();
            }

            // When priority ports are on, the background reflects the device index: 0 gives wired,
            // 1 wireless, 2 a third colour, and anything else the default. Offline apps keep the
            // disabled background that UpdateState set.
            if (m_kApp.Online)
            {
                var kDevice = QUARALORInterface.Instance.GetDevice(m_kApp.DeviceId);
                var kDeviceIndex = QUARALORInterface.Instance.GetDeviceIndex(m_kApp.DeviceId);

                if (QUARALORInterface.Instance.GetPriorityPort())
                {
                    if (kDeviceIndex == 0)
                    {
                        this.BackColor = Constants.WiredColor;
                    }
                    else if (kDeviceIndex == 1)
                    {
                        this.BackColor = Constants.WirelessColor;
                    }
                    else if (kDeviceIndex == 2)
                    {
                        this.BackColor = Constants.ThirdColor;
                    }
                    else
                    {
                        this.BackColor = Constants.AppControlBg;
                    }

                }
                else
                {
                    this.BackColor = Constants.AppControlBg;
                }

            }

            // The bar positions are refreshed on every visible tick, whether or not the app is
            // online.
            m_kUpload.Position = m_kApp.TX;
            m_kDownload.Position = m_kApp.RX;
        }

        /// <summary>
        /// The online branch does not touch BackColor, because OnTick assigns it right after
        /// calling this. The block colour is applied in both states.
        /// </summary>
        private void UpdateState()
        {
            if (!m_kApp.Online)
            {
                m_kUpload.BarEnabled = false;
                m_kDownload.BarEnabled = false;
                m_kIcon.Enabled = false;
                m_kAppName.Appearance.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
                this.BackColor = Constants.AppControlBgDisabled;
            }
            else
            {
                m_kAppName.Appearance.ForeColor = System.Drawing.Color.White;
                m_kUpload.BarEnabled = true;
                m_kDownload.BarEnabled = true;
                m_kIcon.Enabled = true;
            }

            if (m_kApp.Blocked)
            {
                m_kBlockButton.Appearance.ForeColor = m_kBlockedColor;
            }
            else
            {
                m_kBlockButton.Appearance.ForeColor = m_kDefaultColor;
            }
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {

        }

        private void OnMouseLeave(object sender, EventArgs e)
        {

        }

        private void OnClickPriority(object sender, EventArgs e)
        {
        }

        private void OnHoverPriority(object sender, EventArgs e)
        {
        }

        private void OnLeavePriority(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each menu handler passes true so the chosen priority is stored in m_kApp before the
        /// display updates.
        /// </summary>
        private void OnHighest(object sender, ItemClickEventArgs e)
        {
            UpdatePriority(AppPriority.Highest, true);
        }

        private void OnHigh(object sender, ItemClickEventArgs e)
        {
            UpdatePriority(AppPriority.High, true);
        }

        private void OnNormal(object sender, ItemClickEventArgs e)
        {
            UpdatePriority(AppPriority.Normal, true);
        }

        private void OnLow(object sender, ItemClickEventArgs e)
        {
            UpdatePriority(AppPriority.Low, true);
        }

        /// <summary>
        /// Stores the value only when notify is true, then sets the caption and thumb visibility.
        /// Highest hides the thumb on both bars, while every other priority, including the default
        /// branch for out-of-range casts, shows them.
        /// </summary>
        private void UpdatePriority(AppPriority _ePrio, bool _bNotify)
        {
            if (_bNotify)
            {
                m_kApp.Priority= (int)_ePrio;
            }

            switch(_ePrio)
            {
                case AppPriority.Highest:
                    {
                        m_kPriorityList.Text = Translator.TR("Highest");
                        m_kDownload.ShowThumb = false;
                        m_kUpload.ShowThumb = false;
                    }
                    break;

                case AppPriority.High:
                    {
                        m_kPriorityList.Text = Translator.TR("High");
                        m_kDownload.ShowThumb = true;
                        m_kUpload.ShowThumb = true;
                    }
                    break;

                case AppPriority.Normal:
                    {
                        m_kPriorityList.Text = Translator.TR("Normal");
                        m_kDownload.ShowThumb = true;
                        m_kUpload.ShowThumb = true;
                    }
                    break;

                case AppPriority.Low:
                    {
                        m_kPriorityList.Text = Translator.TR("Low");
                        m_kDownload.ShowThumb = true;
                        m_kUpload.ShowThumb = true;
                    }
                    break;
                default:
                    {
                        m_kPriorityList.Text = Translator.TR("Normal");
                        m_kDownload.ShowThumb = true;
                        m_kUpload.ShowThumb = true;
                    }
                    break;


            }

        }

        /// <summary>
        /// Whenever a bar raises ValueChanged, its AppMaximum is copied into the app's stored
        /// maximum.
        /// </summary>
        private void OnUploadChanged(object sender, EventArgs e)
        {
            m_kApp.MaxUpload = m_kUpload.AppMaximum;
        }

        private void OnDownloadChanged(object sender, EventArgs e)
        {
            m_kApp.MaxDownload = m_kDownload.AppMaximum;
        }

        /// <summary>
        /// Flips the blocked flag, then UpdateState recolours the button red or back to its
        /// default.
        /// </summary>
        private void OnBlock(object sender, EventArgs e)
        {
            if(m_kApp.Blocked)
            {
                m_kApp.Blocked = false;
            }
            else
            {
                m_kApp.Blocked = true;
            }

            UpdateState();
        }

        /// <summary>
        /// The designer container owns the timer, the popup menu and the bar manager, so disposing
        /// it releases all three.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    
        /// <summary>
        /// Runs when a child is removed from this control's Controls collection, and drops the
        /// global stats subscription.
        /// </summary>
        private void OnRemoved(object sender, ControlEventArgs e)
        {
             NetworkManager.ServerAPI.QUARALORInterface.Instance.BwcGlobalStatsChanged -= this.OnBwcChanged;
        }

        private void OnAutoSizeChanged(object sender, EventArgs e)
        {

        }

        private void OnSizeChanged(object sender, EventArgs e)
        {

        }

    }
}
