/*
 * Describes the interfaces exposed to WinRT for WebConsoleControl objects: a single entry pairing
 * INotifyPropertyChanged's IID with its vtable pointer, returned as a new array on each call.
 */
namespace WinRT.NETworkManagerVtableClasses
{
    unsafe sealed class NETworkManager_Controls_WebConsoleControlWinRTTypeDetails : global::WinRT.IWinRTExposedTypeDetails
    {
        public global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry[] GetExposedInterfaces() =>
            [
                new global::System.Runtime.InteropServices.ComWrappers.ComInterfaceEntry
                {
                    IID = global::ABI.System.ComponentModel.INotifyPropertyChangedMethods.IID,
                    Vtable = global::ABI.System.ComponentModel.INotifyPropertyChangedMethods.AbiToProjectionVftablePtr
                }
            ];
    }
}
