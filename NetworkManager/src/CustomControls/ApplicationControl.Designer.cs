using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    public partial class ApplicationControl 
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

	private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_kAppName = new DevExpress.XtraEditors.LabelControl();
            this.m_kUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.m_kIcon = new System.Windows.Forms.PictureBox();
            this.m_kDownload = new NetworkManager.CustomControls.BandwidthBar();
            this.m_kUpload = new NetworkManager.CustomControls.BandwidthBar();
            this.m_kBlockButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_kPriorityList = new DevExpress.XtraEditors.DropDownButton();
            this.m_kMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.m_kBarMgr = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_kIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_kMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_kBarMgr)).BeginInit();
            this.SuspendLayout();
            // 
            // m_kAppName
            // 
            this.m_kAppName.Appearance.Font = new System.Drawing.Font("Century Gothic", 10F);
            this.m_kAppName.AutoEllipsis = true;
            this.m_kAppName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_kAppName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_kAppName.Location = new System.Drawing.Point(65, 11);
            this.m_kAppName.Name = "m_kAppName";
            this.m_kAppName.Size = new System.Drawing.Size(202, 16);
            this.m_kAppName.TabIndex = 1;
            this.m_kAppName.Text = "World of Warcraft";
            // 
            // m_kUpdateTimer
            // 
            this.m_kUpdateTimer.Tick += new System.EventHandler(this.OnTick);
            // 
            // m_kIcon
            // 
            this.m_kIcon.BackColor = System.Drawing.Color.Transparent;
            this.m_kIcon.Image = global::NetworkManager.Properties.Resources._24x24_K;
            this.m_kIcon.Location = new System.Drawing.Point(15, 15);
            this.m_kIcon.Name = "m_kIcon";
            this.m_kIcon.Size = new System.Drawing.Size(32, 32);
            this.m_kIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_kIcon.TabIndex = 4;
            this.m_kIcon.TabStop = false;
            // 
            // m_kDownload
            // 
            this.m_kDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_kDownload.Appearance.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.m_kDownload.Appearance.Options.UseFont = true;
            this.m_kDownload.AppMaximum = 100;
            this.m_kDownload.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(148)))), ((int)(((byte)(79)))));
            this.m_kDownload.BarEnabled = false;
            this.m_kDownload.FlowDirection = NetworkManager.CustomControls.BandwidthBar.Direction.Download;
            this.m_kDownload.Location = new System.Drawing.Point(273, 33);
            this.m_kDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.m_kDownload.Maximum = 100;
            this.m_kDownload.Name = "m_kDownload";
            this.m_kDownload.Position = 0;
            this.m_kDownload.ShowThumb = true;
            this.m_kDownload.Size = new System.Drawing.Size(491, 24);
            this.m_kDownload.TabIndex = 3;
            this.m_kDownload.Tag = NetworkManager.CustomControls.BandwidthBar.Direction.Upload;
            // 
            // m_kUpload
            // 
            this.m_kUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_kUpload.Appearance.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_kUpload.Appearance.Options.UseFont = true;
            this.m_kUpload.AppMaximum = 100;
            this.m_kUpload.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(160)))), ((int)(((byte)(218)))));
            this.m_kUpload.BarEnabled = false;
            this.m_kUpload.FlowDirection = NetworkManager.CustomControls.BandwidthBar.Direction.Upload;
            this.m_kUpload.Location = new System.Drawing.Point(273, 3);
            this.m_kUpload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.m_kUpload.Maximum = 100;
            this.m_kUpload.Name = "m_kUpload";
            this.m_kUpload.Position = 0;
            this.m_kUpload.ShowThumb = true;
            this.m_kUpload.Size = new System.Drawing.Size(491, 24);
            this.m_kUpload.TabIndex = 2;
            this.m_kUpload.Tag = NetworkManager.CustomControls.BandwidthBar.Direction.Upload;
            // 
            // m_kBlockButton
            // 
            this.m_kBlockButton.Appearance.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.m_kBlockButton.Appearance.Options.UseFont = true;
            this.m_kBlockButton.Location = new System.Drawing.Point(194, 31);
            this.m_kBlockButton.LookAndFeel.SkinName = "Metropolis Dark";
            this.m_kBlockButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_kBlockButton.Name = "m_kBlockButton";
            this.m_kBlockButton.Size = new System.Drawing.Size(73, 23);
            this.m_kBlockButton.TabIndex = 6;
            this.m_kBlockButton.Text = "Block";
            this.m_kBlockButton.Click += new System.EventHandler(this.OnBlock);
            // 
            // m_kPriorityList
            // 
            this.m_kPriorityList.Appearance.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            this.m_kPriorityList.Appearance.Options.UseFont = true;
            this.m_kPriorityList.DropDownControl = this.m_kMenu;
            this.m_kPriorityList.Location = new System.Drawing.Point(65, 31);
            this.m_kPriorityList.LookAndFeel.SkinName = "Metropolis Dark";
            this.m_kPriorityList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_kPriorityList.Name = "m_kPriorityList";
            this.m_kPriorityList.Size = new System.Drawing.Size(123, 23);
            this.m_kPriorityList.TabIndex = 7;
            this.m_kPriorityList.Text = "Priority:";
            // 
            // m_kMenu
            // 
            this.m_kMenu.AllowRibbonQATMenu = false;
            this.m_kMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4)});
            this.m_kMenu.Manager = this.m_kBarMgr;
            this.m_kMenu.Name = "m_kMenu";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Highest";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHighest);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "High";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHigh);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Normal";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNormal);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Low";
            this.barButtonItem4.Id = 3;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLow);
            // 
            // m_kBarMgr
            // 
            this.m_kBarMgr.AllowCustomization = false;
            this.m_kBarMgr.AllowItemAnimatedHighlighting = false;
            this.m_kBarMgr.AllowMoveBarOnToolbar = false;
            this.m_kBarMgr.AllowQuickCustomization = false;
            this.m_kBarMgr.AllowShowToolbarsPopup = false;
            this.m_kBarMgr.AutoSaveInRegistry = true;
            this.m_kBarMgr.CloseButtonAffectAllTabs = false;
            this.m_kBarMgr.DockControls.Add(this.barDockControlTop);
            this.m_kBarMgr.DockControls.Add(this.barDockControlBottom);
            this.m_kBarMgr.DockControls.Add(this.barDockControlLeft);
            this.m_kBarMgr.DockControls.Add(this.barDockControlRight);
            this.m_kBarMgr.DockWindowTabFont = new System.Drawing.Font("Century Gothic", 8.25F);
            this.m_kBarMgr.Form = this;
            this.m_kBarMgr.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4});
            this.m_kBarMgr.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(769, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 64);
            this.barDockControlBottom.Size = new System.Drawing.Size(769, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 64);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(769, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 64);
            // 
            // ApplicationControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(31)))), ((int)(((byte)(31)))));
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.ForeColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Controls.Add(this.m_kPriorityList);
            this.Controls.Add(this.m_kBlockButton);
            this.Controls.Add(this.m_kIcon);
            this.Controls.Add(this.m_kDownload);
            this.Controls.Add(this.m_kUpload);
            this.Controls.Add(this.m_kAppName);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.LookAndFeel.SkinName = "Metropolis Dark";
            this.Name = "ApplicationControl";
            this.Size = new System.Drawing.Size(769, 64);
            this.AutoSizeChanged += new System.EventHandler(this.OnAutoSizeChanged);
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            this.ControlRemoved += this.OnRemoved;
            this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.m_kIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_kMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_kBarMgr)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LabelControl m_kAppName;
        private BandwidthBar m_kUpload;
        private BandwidthBar m_kDownload;
        private System.Windows.Forms.Timer m_kUpdateTimer;
        private PictureBox m_kIcon;
        private DevExpress.XtraEditors.SimpleButton m_kBlockButton;
        private DevExpress.XtraEditors.DropDownButton m_kPriorityList;
        private DevExpress.XtraBars.PopupMenu m_kMenu;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarManager m_kBarMgr;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

    }
}
