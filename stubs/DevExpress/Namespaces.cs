// A small stand-in for the DevExpress WinForms controls used by the network manager client, written from its callers.
// These namespaces are imported by the client but none of their types is used.
namespace DevExpress.Utils.Drawing { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Serializing { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Win { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Popup { internal static class NamespaceMarker { } }
namespace DevExpress.XtraLayout.Utils { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.BarCode.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.InternalBarCodes { internal static class NamespaceMarker { } }
