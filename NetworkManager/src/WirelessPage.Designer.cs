namespace NetworkManager
{
    partial class WirelessPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.m_kIpAddress = new DevExpress.XtraEditors.LabelControl();
            this.m_kGateway = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.m_kNetMask = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.m_kMacAddress = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.m_kSignalStrength = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.m_kBand = new DevExpress.XtraEditors.LabelControl();
            this.m_kAccessPoint = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.m_kReceiveSpeed = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.m_kPanel = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.m_kMode = new DevExpress.XtraEditors.LabelControl();
            this.m_kTransmitSpeed = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.m_kCardName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_kPanel)).BeginInit();
            this.m_kPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.m_kIpAddress);
            this.panelControl1.Controls.Add(this.m_kGateway);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.m_kNetMask);
            this.panelControl1.Controls.Add(this.labelControl11);
            this.panelControl1.Controls.Add(this.m_kMacAddress);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Location = new System.Drawing.Point(351, 82);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(329, 170);
            this.panelControl1.TabIndex = 5;
            // 
            // m_kIpAddress
            // 
            this.m_kIpAddress.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kIpAddress.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kIpAddress.Location = new System.Drawing.Point(165, 2);
            this.m_kIpAddress.Name = "m_kIpAddress";
            this.m_kIpAddress.Size = new System.Drawing.Size(27, 20);
            this.m_kIpAddress.TabIndex = 8;
            this.m_kIpAddress.Text = "XXX";
            // 
            // m_kGateway
            // 
            this.m_kGateway.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kGateway.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kGateway.Location = new System.Drawing.Point(165, 28);
            this.m_kGateway.Name = "m_kGateway";
            this.m_kGateway.Size = new System.Drawing.Size(27, 20);
            this.m_kGateway.TabIndex = 11;
            this.m_kGateway.Text = "XXX";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(3, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(150, 20);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "Gateway:";
            // 
            // m_kNetMask
            // 
            this.m_kNetMask.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kNetMask.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kNetMask.Location = new System.Drawing.Point(165, 54);
            this.m_kNetMask.Name = "m_kNetMask";
            this.m_kNetMask.Size = new System.Drawing.Size(27, 20);
            this.m_kNetMask.TabIndex = 12;
            this.m_kNetMask.Text = "XXX";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl11.Location = new System.Drawing.Point(3, 2);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(150, 20);
            this.labelControl11.TabIndex = 3;
            this.labelControl11.Text = "IP Address:";
            // 
            // m_kMacAddress
            // 
            this.m_kMacAddress.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kMacAddress.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kMacAddress.Location = new System.Drawing.Point(166, 80);
            this.m_kMacAddress.Name = "m_kMacAddress";
            this.m_kMacAddress.Size = new System.Drawing.Size(27, 20);
            this.m_kMacAddress.TabIndex = 13;
            this.m_kMacAddress.Text = "XXX";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(3, 54);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(150, 20);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Net Mask:";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(3, 80);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(151, 20);
            this.labelControl3.TabIndex = 14;
            this.labelControl3.Text = "Mac Address:";
            // 
            // m_kSignalStrength
            // 
            this.m_kSignalStrength.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kSignalStrength.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kSignalStrength.Location = new System.Drawing.Point(198, 106);
            this.m_kSignalStrength.Name = "m_kSignalStrength";
            this.m_kSignalStrength.Size = new System.Drawing.Size(27, 20);
            this.m_kSignalStrength.TabIndex = 5;
            this.m_kSignalStrength.Text = "XXX";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl9.Location = new System.Drawing.Point(47, 106);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(139, 20);
            this.labelControl9.TabIndex = 1;
            this.labelControl9.Text = "Signal Strength:";
            // 
            // m_kBand
            // 
            this.m_kBand.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kBand.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kBand.Location = new System.Drawing.Point(198, 80);
            this.m_kBand.Name = "m_kBand";
            this.m_kBand.Size = new System.Drawing.Size(27, 20);
            this.m_kBand.TabIndex = 13;
            this.m_kBand.Text = "XXX";
            // 
            // m_kAccessPoint
            // 
            this.m_kAccessPoint.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kAccessPoint.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kAccessPoint.Location = new System.Drawing.Point(198, 8);
            this.m_kAccessPoint.Name = "m_kAccessPoint";
            this.m_kAccessPoint.Size = new System.Drawing.Size(27, 20);
            this.m_kAccessPoint.TabIndex = 12;
            this.m_kAccessPoint.Text = "XXX";
            this.m_kAccessPoint.Click += new System.EventHandler(this.OnShowAPs);
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl16.Location = new System.Drawing.Point(-26, 80);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(212, 20);
            this.labelControl16.TabIndex = 11;
            this.labelControl16.Text = "Wireless Band:";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl15.Location = new System.Drawing.Point(-27, 8);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(213, 20);
            this.labelControl15.TabIndex = 10;
            this.labelControl15.Text = "Access Point:";
            // 
            // m_kReceiveSpeed
            // 
            this.m_kReceiveSpeed.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kReceiveSpeed.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kReceiveSpeed.Location = new System.Drawing.Point(198, 28);
            this.m_kReceiveSpeed.Name = "m_kReceiveSpeed";
            this.m_kReceiveSpeed.Size = new System.Drawing.Size(27, 20);
            this.m_kReceiveSpeed.TabIndex = 9;
            this.m_kReceiveSpeed.Text = "XXX";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl14.Location = new System.Drawing.Point(-26, 28);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(212, 20);
            this.labelControl14.TabIndex = 9;
            this.labelControl14.Text = "Receive Speed:";
            // 
            // m_kPanel
            // 
            this.m_kPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_kPanel.Controls.Add(this.panelControl3);
            this.m_kPanel.Controls.Add(this.panelControl1);
            this.m_kPanel.Controls.Add(this.panelControl7);
            this.m_kPanel.Controls.Add(this.labelControl7);
            this.m_kPanel.Location = new System.Drawing.Point(150, 132);
            this.m_kPanel.Name = "m_kPanel";
            this.m_kPanel.Size = new System.Drawing.Size(685, 299);
            this.m_kPanel.TabIndex = 4;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.labelControl15);
            this.panelControl3.Controls.Add(this.m_kAccessPoint);
            this.panelControl3.Location = new System.Drawing.Point(3, 51);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(677, 31);
            this.panelControl3.TabIndex = 14;
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.m_kMode);
            this.panelControl7.Controls.Add(this.m_kTransmitSpeed);
            this.panelControl7.Controls.Add(this.m_kReceiveSpeed);
            this.panelControl7.Controls.Add(this.labelControl14);
            this.panelControl7.Controls.Add(this.m_kBand);
            this.panelControl7.Controls.Add(this.labelControl10);
            this.panelControl7.Controls.Add(this.m_kSignalStrength);
            this.panelControl7.Controls.Add(this.labelControl16);
            this.panelControl7.Controls.Add(this.labelControl8);
            this.panelControl7.Controls.Add(this.labelControl9);
            this.panelControl7.Location = new System.Drawing.Point(3, 82);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(342, 170);
            this.panelControl7.TabIndex = 2;
            // 
            // m_kMode
            // 
            this.m_kMode.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kMode.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kMode.Location = new System.Drawing.Point(198, 54);
            this.m_kMode.Name = "m_kMode";
            this.m_kMode.Size = new System.Drawing.Size(27, 20);
            this.m_kMode.TabIndex = 7;
            this.m_kMode.Text = "XXX";
            // 
            // m_kTransmitSpeed
            // 
            this.m_kTransmitSpeed.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.m_kTransmitSpeed.Appearance.ForeColor = System.Drawing.Color.White;
            this.m_kTransmitSpeed.Location = new System.Drawing.Point(198, 2);
            this.m_kTransmitSpeed.Name = "m_kTransmitSpeed";
            this.m_kTransmitSpeed.Size = new System.Drawing.Size(27, 20);
            this.m_kTransmitSpeed.TabIndex = 4;
            this.m_kTransmitSpeed.Text = "XXX";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl10.Location = new System.Drawing.Point(-26, 54);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(212, 20);
            this.labelControl10.TabIndex = 2;
            this.labelControl10.Text = "Wireless Mode:";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Century Gothic", 11F);
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl8.Location = new System.Drawing.Point(-26, 2);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(212, 20);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "Transmit Speed:";
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl7.Appearance.Font = new System.Drawing.Font( "Century Gothic", 20F);
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(3, 3);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(677, 33);
            this.labelControl7.TabIndex = 5;
            this.labelControl7.Text = "Network Information";
            // 
            // panelControl2
            // 
            this.panelControl2.AutoSize = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.m_kCardName);
            this.panelControl2.Controls.Add(this.m_kPanel);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(984, 562);
            this.panelControl2.TabIndex = 7;
            // 
            // m_kCardName
            // 
            this.m_kCardName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_kCardName.Appearance.Font = new System.Drawing.Font("Century Gothic", 16F);
            this.m_kCardName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_kCardName.Location = new System.Drawing.Point(3, 3);
            this.m_kCardName.Name = "m_kCardName";
            this.m_kCardName.Size = new System.Drawing.Size(108, 24);
            this.m_kCardName.TabIndex = 7;
            this.m_kCardName.Text = "Kiler e2200";
            // 
            // WirelessPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.panelControl2);
            this.LookAndFeel.SkinName = "Metropolis Dark";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "WirelessPage";
            this.Text = "Wireless - 1202";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WirelessPage_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.WirelessPage_VisibleChanged);
            this.Resize += new System.EventHandler(this.OnResize);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_kPanel)).EndInit();
            this.m_kPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private DevExpress.XtraEditors.PanelControl m_kPanel;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.LabelControl m_kSignalStrength;
        private DevExpress.XtraEditors.LabelControl m_kTransmitSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl m_kBand;
        private DevExpress.XtraEditors.LabelControl m_kAccessPoint;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl m_kReceiveSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl m_kIpAddress;
        private DevExpress.XtraEditors.LabelControl m_kMode;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl m_kMacAddress;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl m_kNetMask;
        private DevExpress.XtraEditors.LabelControl m_kGateway;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl m_kCardName;
        private DevExpress.XtraEditors.PanelControl panelControl3;

    }
}
