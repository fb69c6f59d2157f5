/*
 * Runs an internet bandwidth test in an embedded web browser and offers to set the global upload
 * and download limits from the result. The constructor saves the current limits and enabled state,
 * turns limits off if they were on, and starts loading the test page. Each completed page load
 * starts a one-second timer. OnTick polls the page until it finds results, sees a file instead of
 * a page, or reaches 180 ticks. Apply sends limits derived from the measurement, Ignore sends the
 * saved ones, and FormClosed resends the saved ones when neither button has run, using
 * m_bLimitsSent as the shared flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using NetworkManager.Log;
using NetworkManager.ServerAPI;
using NetworkManager.UI;
using NetworkManager.Utilities;

namespace NetworkManager
{
    public class SpeedTestPopup : XtraForm
    {
        WebBrowser          m_kBrowser;
        Timer               m_kTimer;
        LabelControl        labelControl7;
        DevExpress.XtraWaitForm.ProgressPanel m_kProgress;
        DevExpress.XtraEditors.PanelControl m_kMainPanel;
        DevExpress.XtraEditors.PanelControl m_kResultsPanel;
        private SimpleButton m_kClose;
        private SimpleButton m_kApplyButton;
        private LabelControl labelControl1;
        private TextEdit    m_kDownloadSpeed;
        private LabelControl labelControl4;
        private TextEdit    m_kUploadSpeed;
        private SimpleButton simpleButton1;
        /// <summary>
        /// DocumentType strings, in several languages, that OnTick treats as the browser showing a
        /// file instead of the test page; any match ends the test with an error.
        /// </summary>
        private List<String> m_kFileTypeList = new List<string>();

        /// <summary>
        /// Limits sent by OnApply. They start as the current global limits and are replaced once
        /// OnTick reads nonzero results.
        /// </summary>
        int m_iUpload;
        int m_iDownload;
        /// <summary>
        /// The state read when the window opened, which OnIgnore and FormClosed restore.
        /// </summary>
        bool m_bBwcEnabled;
        int m_iSavedUpload;
        int m_iSavedDownload;
        /// <summary>
        /// Set by OnApply and OnIgnore so that FormClosed does not send a second, conflicting
        /// update.
        /// </summary>
        bool m_bLimitsSent;
        /// <summary>
        /// Timer ticks since the last page load; at the 1000 ms interval this counts seconds.
        /// </summary>
        int m_iElapsed;
        /// <summary>
        /// Window bounds saved before the details view enlarges the form, and restored when it is
        /// hidden.
        /// </summary>
        Point m_kOriginalLoc;
        Size m_kOriginalSize;

        private System.ComponentModel.IContainer components;


        //-------------------------------------------------------------
        // Initialize the UI controls
        //-------------------------------------------------------------
        public SpeedTestPopup()
        {
            m_kFileTypeList.Add("File");
            m_kFileTypeList.Add("file");
            m_kFileTypeList.Add("FILE");
            m_kFileTypeList.Add("ملف");
            m_kFileTypeList.Add("文件");
            m_kFileTypeList.Add("檔案");
            m_kFileTypeList.Add("파일");
            m_kFileTypeList.Add("ファイル");
            m_kFileTypeList.Add("קובץ");
            m_kFileTypeList.Add("Fil");
            m_kFileTypeList.Add("Bestand");
            m_kFileTypeList.Add("Tiedosto");
            m_kFileTypeList.Add("Fichier");
            m_kFileTypeList.Add("Datei");
            m_kFileTypeList.Add("Plik");
            m_kFileTypeList.Add("Arquivo");
            m_kFileTypeList.Add("Archivo");
            m_kFileTypeList.Add("Файл");

            // Must run before any control field below is touched, since it creates them.
            InitializeComponent();

            // Paired with RemoveWindow in OnClosing.
            ModalWindowController.Instance.AddWindow(this);

            // Read before the test turns limits off, so these hold the user's real settings for
            // the later restore.
            m_bBwcEnabled   = NetworkManager.ServerAPI.QUARALORInterface.Instance.GlobalStats.Enabled;
            m_iUpload       = NetworkManager.ServerAPI.QUARALORInterface.Instance.GlobalStats.UpLimit;
            m_iDownload     = NetworkManager.ServerAPI.QUARALORInterface.Instance.GlobalStats.DownLimit;
            m_iSavedUpload  = m_iUpload;
            m_iSavedDownload = m_iDownload;

            if(m_bBwcEnabled)
            {
                // Turn off BWC while we test
                NetworkManager.ServerAPI.QUARALORInterface.Instance.GlobalStats.Update(-32, -32, false);
                NetworkManager.ServerAPI.QUARALORInterface.Instance.SendGlobalBWCStats();
            }

            // Stays hidden until OnTick gets nonzero results; the Apply and Ignore buttons live in
            // this panel.
            m_kResultsPanel.Visible = false;

            //
            // Load the speed test page
            //
            try
            {
                m_kBrowser.Navigate("http://speedtest-host.example/?nocache=$rnd$");
            }
            catch
            {
                // A failed navigation only leaves a trace. The timeout in OnTick only starts
                // counting after a document has loaded.
                QUARALORTrace.DMsg("Exception");
            }

            //------------------
            // Set Text Strings
            //------------------
            this.Text = Utilities.Translator.TR("Internet Speed Test");
            m_kProgress.Description     = Utilities.Translator.TR("Preparing Internet Test...");
            m_kProgress.Caption         = Utilities.Translator.TR("Please Wait");
            labelControl7.Text          = Utilities.Translator.TR("This may take a few minutes.");
            labelControl1.Text          = Utilities.Translator.TR("Download Speed:") ;
            m_kDownloadSpeed.ToolTip    = Utilities.Translator.TR("Enter the Upload Limit value in Megabits");
            labelControl4.Text          = Utilities.Translator.TR("Upload Speed:");
            m_kUploadSpeed.ToolTip      = Utilities.Translator.TR("Enter the Upload Limit value in Megabits");
            m_kClose.Text               = Utilities.Translator.TR("Ignore and Close");
            m_kApplyButton.Text         = Utilities.Translator.TR("Apply Settings");
            simpleButton1.Text          = Utilities.Translator.TR("Show Details");

            Utilities.Translator.TR("Yes");
            Utilities.Translator.TR("No");
            Utilities.Translator.TR("OK");
            Utilities.Translator.TR("Ok");

            // Set each time the popup is built, whether or not the test later succeeds.
            Settings.SetRunInitialSpeedTest(true);
        }

        //-------------------------------------------------------------
        private void OnNavigated(object sender, WebBrowserNavigatedEventArgs e)
        {
        }

        //-------------------------------------------------------------
        private void OnDocumentLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted can fire more than once, for frames or reloads. Each firing resets
            // the counter, so the timeout runs from the latest load.
            m_iElapsed = 0;
            m_kProgress.Description = Utilities.Translator.TR("Testing Bandwidth...");
            m_kTimer.Start();
        }

        //-------------------------------------------------------------
        private void OnTick(object sender, EventArgs e)
        {
            ++m_iElapsed;

            // 3 minute timeout
            if(m_iElapsed >= 180)
            {
                m_kTimer.Stop();
                m_kProgress.Visible = false;

                XtraMessageBox.Show(
                    Utilities.Translator.TR("The network speed test has timed out. Please try again later."),
                    Utilities.Translator.TR("Network Test Timeout."),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                this.Close();
                return;
            }

            // A DocumentType in m_kFileTypeList means the browser is showing a file rather than
            // the test page.
            String sDocType = m_kBrowser.DocumentType;

            if(m_kFileTypeList.Contains(sDocType))
            {
                QUARALORTrace.DMsg("Browser Fail");

                m_kTimer.Stop();

                m_kProgress.Description = Utilities.Translator.TR("Unable to perform test at this time.");
                m_kProgress.Visible = false;

                XtraMessageBox.Show(
                    Utilities.Translator.TR("The system was unable to perform a network speed test at this time.\nPlease try again later.\n\n"),
                    Utilities.Translator.TR("Network Test Error."),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                this.Close();
                return;
            }

            // The page reports its results as attributes on the element with id "speed". Until
            // that element appears, ticks just keep polling.
            HtmlElement kSpeedElement = m_kBrowser.Document.GetElementById("speed");

            if(kSpeedElement != null)
            {
                int iDN = int.Parse(kSpeedElement.GetAttribute("result_dn").ToString());
                int iUP = int.Parse(kSpeedElement.GetAttribute("result_up").ToString());

                // Both values must be nonzero. A zero means the test is still running, so the
                // timer keeps going.
                if(iDN != 0 && iUP != 0)
                {
                    m_kTimer.Stop();
                    float dn = iDN;
                    float up = iUP;
                    // Worked example: iUP = 20000 gives 20000 * 1000 * 0.93 = 18,600,000. Dividing
                    // by 8 below gives 2,325,000. The arithmetic is done in double because 0.93 is
                    // a double literal, and the cast truncates.
                    m_iUpload = (int)(up * 1000f * 0.93);
                    m_iDownload = (int)(dn * 1000f * 0.93);

                    // need to convert to bitsecs to bytes
                    m_iUpload               /= 8;
                    m_iDownload             /= 8;
                    // The display values are the raw results divided by 1000, so 20000 shows as
                    // "20.00". They are taken from the untouched floats, not the scaled limits.
                    dn /= 1000.0f;
                    up /= 1000.0f;

                    // If the details view is open, toggling it back restores the original size and
                    // shows the main panel, where the results appear.
                    if(m_kBrowser.Visible)
                    {
                        simpleButton1_Click(null, null);
                    }

                    m_kProgress.Visible     = false;
                    m_kResultsPanel.Visible = true;

                    m_kUploadSpeed.Text     = up.ToString("F2");
                    m_kDownloadSpeed.Text   = dn.ToString("F2");
                }
            }
        }

        //-------------------------------------------------------------
        private void OnApply(object sender, EventArgs e)
        {
            // Stopping the timer first keeps a pending tick from acting on a form that is closing.
            m_kTimer.Stop();

            // Sends the measured limits with limiting turned on, whatever the enabled state was
            // before the test.
            NetworkManager.ServerAPI.QUARALORInterface.Instance.GlobalStats.Update(m_iUpload, m_iDownload, true);
            NetworkManager.ServerAPI.QUARALORInterface.Instance.SendGlobalBWCStats();
            m_bLimitsSent = true;

            this.Close();
        }

        //-------------------------------------------------------------
        private void OnIgnore(object sender, EventArgs e)
        {
            m_kTimer.Stop();

            // The user's own limits and state, read when the window opened, are put back.
            NetworkManager.ServerAPI.QUARALORInterface.Instance.GlobalStats.Update(m_iSavedUpload, m_iSavedDownload, m_bBwcEnabled);
            NetworkManager.ServerAPI.QUARALORInterface.Instance.SendGlobalBWCStats();
            // Keeps FormClosed from overwriting the restore just sent.
            m_bLimitsSent = true;
            this.Close();
        }

        //-------------------------------------------------------------
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes the AddWindow call made in the constructor.
            ModalWindowController.Instance.RemoveWindow(this);
            m_kTimer.Stop();
        }

        //-------------------------------------------------------------
        private void SpeedTestPopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_kTimer.Stop();

            // The browser is disposed here on close, separately from the components container
            // released in Dispose.
            m_kBrowser.Dispose();
            System.GC.Collect();

            // This runs on every close path, so the user's own limits and state are put back when
            // the window is closed without pressing a button.
            if(!m_bLimitsSent)
            {
                NetworkManager.ServerAPI.QUARALORInterface.Instance.GlobalStats.Update(m_iSavedUpload, m_iSavedDownload, m_bBwcEnabled);
                NetworkManager.ServerAPI.QUARALORInterface.Instance.SendGlobalBWCStats();
            }
        }

        //-------------------------------------------------------------
        private void OnNavigating(object sender, WebBrowserNavigatingEventArgs e)
        {
        }

        //-------------------------------------------------------------
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Toggles between the progress and results view and the full browser view. Both views
            // occupy the same rectangle at (12, 12).
            if(!m_kBrowser.Visible)
            {
                m_kMainPanel.Visible    = false;
                m_kBrowser.Visible      = true;
                simpleButton1.Text      = Utilities.Translator.TR("Hide Details");
                // Bounds are saved before resizing so that the else branch can put the form back
                // exactly.
                m_kOriginalLoc          = this.Location;
                m_kOriginalSize         = this.Size;

                Rectangle kScreenBounds = Screen.FromControl(this).Bounds;
                // Worked example: on a 1920x1080 screen the form becomes 1728x972. It is placed 10
                // px from the left edge and centred vertically at Y + (1080 - 972) / 2 = Y + 54.
                float fX = kScreenBounds.Width * 0.9f;
                float fY = kScreenBounds.Height * 0.9f;
                this.Size = new Size((int)fX, (int)fY);
                this.Location = new Point(kScreenBounds.X + 10, kScreenBounds.Y + (kScreenBounds.Height - this.Height) / 2);
            }
            else
            {
                m_kMainPanel.Visible    = true;
                m_kBrowser.Visible      = false;
                this.Location           = m_kOriginalLoc;
                this.Size               = m_kOriginalSize;
                simpleButton1.Text      = Utilities.Translator.TR("Show Details");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the timer, which was created with this container, so the timer is
            // disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_kBrowser = new System.Windows.Forms.WebBrowser();
            this.m_kTimer = new System.Windows.Forms.Timer(this.components);
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.m_kProgress = new DevExpress.XtraWaitForm.ProgressPanel();
            this.m_kMainPanel = new DevExpress.XtraEditors.PanelControl();
            this.m_kResultsPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.m_kDownloadSpeed = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.m_kUploadSpeed = new DevExpress.XtraEditors.TextEdit();
            this.m_kClose = new DevExpress.XtraEditors.SimpleButton();
            this.m_kApplyButton = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_kMainPanel)).BeginInit();
            this.m_kMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_kResultsPanel)).BeginInit();
            this.m_kResultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_kDownloadSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_kUploadSpeed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_kBrowser
            // 
            this.m_kBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_kBrowser.Location = new System.Drawing.Point(12, 12);
            this.m_kBrowser.Name = "m_kBrowser";
            this.m_kBrowser.Size = new System.Drawing.Size(715, 311);
            this.m_kBrowser.TabIndex = 0;
            this.m_kBrowser.Visible = false;
            this.m_kBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnDocumentLoaded);
            this.m_kBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.OnNavigated);
            this.m_kBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.OnNavigating);
            // 
            // m_kTimer
            // 
            this.m_kTimer.Interval = 1000;
            this.m_kTimer.Tick += new System.EventHandler(this.OnTick);
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Century Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(3, 75);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(709, 24);
            this.labelControl7.TabIndex = 7;
            this.labelControl7.Text = "This may take a few minutes.";
            // 
            // m_kProgress
            // 
            this.m_kProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_kProgress.Appearance.Font = new System.Drawing.Font("Century Gothic", 20F);
            this.m_kProgress.Appearance.Options.UseBackColor = true;
            this.m_kProgress.Appearance.Options.UseFont = true;
            this.m_kProgress.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_kProgress.AppearanceCaption.Options.UseFont = true;
            this.m_kProgress.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_kProgress.AppearanceDescription.Options.UseFont = true;
            this.m_kProgress.Description = "Testing Bandwidth...";
            this.m_kProgress.Location = new System.Drawing.Point(220, 112);
            this.m_kProgress.Name = "m_kProgress";
            this.m_kProgress.Size = new System.Drawing.Size(269, 66);
            this.m_kProgress.TabIndex = 8;
            this.m_kProgress.Text = "progressPanel1";
            // 
            // m_kMainPanel
            // 
            this.m_kMainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_kMainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_kMainPanel.Controls.Add(this.m_kProgress);
            this.m_kMainPanel.Controls.Add(this.m_kResultsPanel);
            this.m_kMainPanel.Controls.Add(this.labelControl7);
            this.m_kMainPanel.Location = new System.Drawing.Point(12, 12);
            this.m_kMainPanel.Name = "m_kMainPanel";
            this.m_kMainPanel.Size = new System.Drawing.Size(715, 311);
            this.m_kMainPanel.TabIndex = 9;
            // 
            // m_kResultsPanel
            // 
            this.m_kResultsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_kResultsPanel.Controls.Add(this.labelControl1);
            this.m_kResultsPanel.Controls.Add(this.m_kDownloadSpeed);
            this.m_kResultsPanel.Controls.Add(this.labelControl4);
            this.m_kResultsPanel.Controls.Add(this.m_kUploadSpeed);
            this.m_kResultsPanel.Controls.Add(this.m_kClose);
            this.m_kResultsPanel.Controls.Add(this.m_kApplyButton);
            this.m_kResultsPanel.Location = new System.Drawing.Point(98, 105);
            this.m_kResultsPanel.Name = "m_kResultsPanel";
            this.m_kResultsPanel.Size = new System.Drawing.Size(518, 130);
            this.m_kResultsPanel.TabIndex = 10;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(3, 48);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(303, 21);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "Download Speed:";
            // 
            // m_kDownloadSpeed
            // 
            this.m_kDownloadSpeed.EditValue = "100.00";
            this.m_kDownloadSpeed.Location = new System.Drawing.Point(314, 45);
            this.m_kDownloadSpeed.Name = "m_kDownloadSpeed";
            this.m_kDownloadSpeed.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(61)))), ((int)(((byte)(61)))));
            this.m_kDownloadSpeed.Properties.Appearance.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.m_kDownloadSpeed.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kDownloadSpeed.Properties.Appearance.Options.UseBackColor = true;
            this.m_kDownloadSpeed.Properties.Appearance.Options.UseFont = true;
            this.m_kDownloadSpeed.Properties.Appearance.Options.UseForeColor = true;
            this.m_kDownloadSpeed.Properties.Mask.BeepOnError = true;
            this.m_kDownloadSpeed.Properties.Mask.EditMask = "n";
            this.m_kDownloadSpeed.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.m_kDownloadSpeed.Properties.MaxLength = 7;
            this.m_kDownloadSpeed.Properties.ReadOnly = true;
            this.m_kDownloadSpeed.Size = new System.Drawing.Size(64, 28);
            this.m_kDownloadSpeed.TabIndex = 19;
            this.m_kDownloadSpeed.ToolTip = "Enter the Upload Limit value in Megabits";
            this.m_kDownloadSpeed.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(3, 9);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(303, 21);
            this.labelControl4.TabIndex = 16;
            this.labelControl4.Text = "Upload Speed:";
            // 
            // m_kUploadSpeed
            // 
            this.m_kUploadSpeed.EditValue = "100.00";
            this.m_kUploadSpeed.Location = new System.Drawing.Point(314, 6);
            this.m_kUploadSpeed.Name = "m_kUploadSpeed";
            this.m_kUploadSpeed.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(61)))), ((int)(((byte)(61)))));
            this.m_kUploadSpeed.Properties.Appearance.Font = new System.Drawing.Font("Century Gothic", 12F);
            this.m_kUploadSpeed.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kUploadSpeed.Properties.Appearance.Options.UseBackColor = true;
            this.m_kUploadSpeed.Properties.Appearance.Options.UseFont = true;
            this.m_kUploadSpeed.Properties.Appearance.Options.UseForeColor = true;
            this.m_kUploadSpeed.Properties.Mask.BeepOnError = true;
            this.m_kUploadSpeed.Properties.Mask.EditMask = "n";
            this.m_kUploadSpeed.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.m_kUploadSpeed.Properties.MaxLength = 7;
            this.m_kUploadSpeed.Properties.ReadOnly = true;
            this.m_kUploadSpeed.Size = new System.Drawing.Size(64, 28);
            this.m_kUploadSpeed.TabIndex = 17;
            this.m_kUploadSpeed.ToolTip = "Enter the Upload Limit value in Megabits";
            this.m_kUploadSpeed.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            // 
            // m_kClose
            // 
            this.m_kClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_kClose.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kClose.Appearance.Options.UseFont = true;
            this.m_kClose.Location = new System.Drawing.Point(271, 87);
            this.m_kClose.Name = "m_kClose";
            this.m_kClose.Size = new System.Drawing.Size(209, 28);
            this.m_kClose.TabIndex = 15;
            this.m_kClose.Text = "Ignore and Close";
            this.m_kClose.Click += new System.EventHandler(this.OnIgnore);
            // 
            // m_kApplyButton
            // 
            this.m_kApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_kApplyButton.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kApplyButton.Appearance.Options.UseFont = true;
            this.m_kApplyButton.Location = new System.Drawing.Point(38, 87);
            this.m_kApplyButton.Name = "m_kApplyButton";
            this.m_kApplyButton.Size = new System.Drawing.Size(209, 28);
            this.m_kApplyButton.TabIndex = 14;
            this.m_kApplyButton.Text = "Apply Settings";
            this.m_kApplyButton.Click += new System.EventHandler(this.OnApply);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.simpleButton1.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Location = new System.Drawing.Point(289, 329);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(160, 28);
            this.simpleButton1.TabIndex = 20;
            this.simpleButton1.Text = "Show Details";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // SpeedTestPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 369);
            this.Controls.Add(this.m_kMainPanel);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.m_kBrowser);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.LookAndFeel.SkinName = "Metropolis Dark";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MinimumSize = new System.Drawing.Size(640, 240);
            this.Name = "SpeedTestPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Internet Speed Test";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SpeedTestPopup_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.m_kMainPanel)).EndInit();
            this.m_kMainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_kResultsPanel)).EndInit();
            this.m_kResultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_kDownloadSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_kUploadSpeed.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
