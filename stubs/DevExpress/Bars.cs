// A small stand-in for the DevExpress WinForms controls used by the network manager client, written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem _kItem) { Item = _kItem; }
        public BarItem Item { get; }
    }

    public class BarItem : Component
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
    }

    public class BarButtonItem : BarItem { }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem _kItem) { Item = _kItem; }
        public BarItem Item { get; }
    }

    /// <summary>An edge strip for docked bars; no bars are docked, so it stays empty.</summary>
    public class BarDockControl : Control { }

    /// <summary>
    /// These options are only stored and read back, and BeginInit and EndInit do nothing, whereas
    /// the DevExpress BarManager acts on its options to change how bars behave.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer _kContainer) { _kContainer.Add(this); }

        public bool AllowCustomization { get; set; }
        public bool AllowItemAnimatedHighlighting { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public bool AutoSaveInRegistry { get; set; }
        public bool CloseButtonAffectAllTabs { get; set; }
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Font DockWindowTabFont { get; set; }
        public Control Form { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A menu of its linked items, shown as a context menu; picking an entry raises that item's ItemClick.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip m_kStrip;

        public PopupMenu(IContainer _kContainer) { _kContainer.Add(this); }

        public bool AllowRibbonQATMenu { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Internal here, whereas DevExpress exposes ShowPopup(Point) publicly on its popup menus.
        /// </summary>
        internal void ShowPopup(Point _kScreenPoint)
        {
            if (m_kStrip == null) m_kStrip = new ContextMenuStrip();
            while (m_kStrip.Items.Count > 0) m_kStrip.Items[0].Dispose();
            foreach (LinkPersistInfo kLink in LinksPersistInfo)
            {
                BarItem kItem = kLink.Item;
                m_kStrip.Items.Add(kItem.Caption, null, (s, e) => kItem.PerformClick());
            }
            m_kStrip.Show(_kScreenPoint);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_kStrip?.Dispose();
            base.Dispose(disposing);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
