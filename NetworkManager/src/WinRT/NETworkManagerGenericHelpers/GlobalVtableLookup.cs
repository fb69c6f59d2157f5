/*
 * Supplies the WinRT interop layer with two lookups keyed by a managed type's ToString() name. One
 * says which COM interface entries (an IID paired with a vtable pointer) an object of that type
 * should expose, and the other says which WinRT runtime class name it reports. Both are registered
 * with ComWrappersSupport once, as the module initializes, and are afterwards called by that layer
 * rather than by application code. The covered types are the application's List,
 * ReadOnlyCollection and ObservableCollection instantiations, two non-generic lists, RelayCommand
 * and several ToAbiEnumeratorAdapter instantiations. Generic helper classes are touched through
 * their Initialized member before their IIDs and vtable pointers are read.
 */
using System;
using System.Runtime.CompilerServices;
using ABI.System.Collections.Generic;
using static System.Runtime.InteropServices.ComWrappers;
using WinRT;
using ABI.System.Windows.Input;
using ABI.System.ComponentModel;
using IReadOnlyListMethods = ABI.System.Collections.Generic.IReadOnlyListMethods<object>;
using IEnumerableMethods = ABI.System.Collections.Generic.IEnumerableMethods<object>;
using IListMethods = ABI.System.Collections.IListMethods;
using global::WinRT.Interop;
using ABI.System.Collections.Specialized;
using NETworkManager.Models.PowerShell;
using NETworkManager.Models.Network;
using NETworkManager.Profiles;
using NETworkManager.Utilities;
using ExecutionPolicy = NETworkManager.Models.PowerShell.ExecutionPolicy;
using IList_string = ABI.System.Collections.Generic.IListMethods<string>;
using IReadOnlyList_string = ABI.System.Collections.Generic.IReadOnlyListMethods<string>;
using IEnumerable_char = ABI.System.Collections.Generic.IEnumerableMethods<char>;
using IReadOnlyList_System_Collections_Generic_IEnumerable_char_ = ABI.System.Collections.Generic.IReadOnlyListMethods<System.Collections.Generic.IEnumerable<char>>;
using global::System.Collections.Generic;
using global::System;
using IEnumerable_object = ABI.System.Collections.Generic.IEnumerableMethods<object>;
using IReadOnlyList_System_Collections_Generic_IEnumerable_object_ = ABI.System.Collections.Generic.IReadOnlyListMethods<System.Collections.Generic.IEnumerable<object>>;
using IReadOnlyList_System_Collections_IEnumerable = ABI.System.Collections.Generic.IReadOnlyListMethods<System.Collections.IEnumerable>;
using IReadOnlyList_object = ABI.System.Collections.Generic.IReadOnlyListMethods<object>;
using IEnumerable_string = ABI.System.Collections.Generic.IEnumerableMethods<string>;
using IEnumerable_System_Collections_Generic_IEnumerable_char_ = ABI.System.Collections.Generic.IEnumerableMethods<System.Collections.Generic.IEnumerable<char>>;
using IEnumerable_System_Collections_Generic_IEnumerable_object_ = ABI.System.Collections.Generic.IEnumerableMethods<System.Collections.Generic.IEnumerable<object>>;
using IEnumerable_System_Collections_IEnumerable = ABI.System.Collections.Generic.IEnumerableMethods<System.Collections.IEnumerable>;
using System.Collections;
using NETworkManager.Localization.Resources;
using System.Security.AccessControl;
using System.Security.Principal;
using IEnumerable = System.Collections.IEnumerable;
using static NETworkManager.Utilities.CustomCommand;
using NETworkManager.Controls;
using IEnumerator_string = ABI.System.Collections.Generic.IEnumeratorMethods<string>;
using IEnumerator_System_Collections_Generic_IEnumerable_char_ = ABI.System.Collections.Generic.IEnumeratorMethods<System.Collections.Generic.IEnumerable<char>>;
using IEnumerator_System_Collections_Generic_IEnumerable_object_ = ABI.System.Collections.Generic.IEnumeratorMethods<System.Collections.Generic.IEnumerable<object>>;
using IEnumerator_System_Collections_IEnumerable = ABI.System.Collections.Generic.IEnumeratorMethods<System.Collections.IEnumerable>;
using IEnumerator_object = ABI.System.Collections.Generic.IEnumeratorMethods<object>;
#pragma warning disable CA1416
#nullable enable

namespace WinRT.NETworkManagerGenericHelpers
{
    /// <summary>
    /// Static holder for the two lookup callbacks; it keeps no state of its own, so each call
    /// depends only on the Type passed in.
    /// </summary>
    static class GlobalVtableLookup
    {
        /// <summary>
        /// The ModuleInitializer attribute makes the runtime call this method once when the
        /// assembly's module is initialized, ahead of other code in that module, so both lookups
        /// are in place before that code runs.
        /// </summary>
        [ModuleInitializer]
        internal static void InitializeGlobalVtableLookup()
        {
            // Registers the interface-entry lookup; the callback receives a Type and returns the
            // entries to expose, or null when it has none for that type.
            ComWrappersSupport.RegisterTypeComInterfaceEntriesLookup(LookupVtableEntries);
            // Registers the runtime-class-name lookup, which is keyed by the same set of type
            // names as the entry lookup.
            ComWrappersSupport.RegisterTypeRuntimeClassNameLookup(LookupRuntimeClassName);
        }

        /// <summary>
        /// Maps a type to the COM interface entries its wrapper exposes. Matching is an exact,
        /// case-sensitive string comparison against Type.ToString(), so List&lt;string&gt; matches
        /// only as "System.Collections.Generic.List`1[System.String]". A subclass, a renamed type
        /// or a moved namespace yields a different string and falls through to the default. A new
        /// array is built on every call.
        /// </summary>
        static ComInterfaceEntry[] LookupVtableEntries(Type type)
        {
            // Type.ToString() on a constructed generic gives the backtick-arity form with
            // bracketed type arguments, which is the exact shape every case label below is written
            // in.
            var typeName = type.ToString();
            // Switch over string constants; each case groups type names that share one identical
            // entry list.
            switch (typeName)
            {
                // All twenty-one List<T> and ReadOnlyCollection<T> names here are exposed alike,
                // as collections of object, whatever their element type. Each gets the generic
                // IReadOnlyList and IEnumerable over object plus the non-generic IList and
                // IEnumerable, four entries in all.
                case "System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.PowerShell.ExecutionPolicy]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.SNMPV3AuthenticationProvider]" or"System.Collections.Generic.List`1[NETworkManager.RunCommandInfo]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Utilities.CustomCommandInfo]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.SNMPVersion]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.SNMPVersion]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.SNMPV3Security]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.PortProfileInfo]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.SNMPV3Security]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.PortProfileInfo]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.SNMPMode]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.SNMPMode]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Profiles.ProfileInfo]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[(System.String dnsServer, System.Int32)`2[System.String,System.Int32]]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.SNMPV3PrivacyProvider]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.SNMPV3AuthenticationProvider]" or"System.Collections.Generic.List`1[NETworkManager.Profiles.ProfileInfo]" or"System.Collections.Generic.List`1[NETworkManager.Models.PowerShell.ExecutionPolicy]" or"System.Collections.Generic.List`1[(System.String dnsServer, System.Int32)`2[System.String,System.Int32]]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.SNMPV3PrivacyProvider]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.RunCommandInfo]":
                    _ = IReadOnlyList_object.Initialized;
                    // Reading Initialized, here and on the line above, runs static initialization
                    // of IReadOnlyListMethods<object> and IEnumerableMethods<object> before their
                    // IID and vtable pointer are read into the array below. The discard keeps the
                    // read without storing anything.
                    _ = IEnumerable_object.Initialized;
                    return [
                        new ComInterfaceEntry
                        {
                            // The aliases IReadOnlyListMethods and IReadOnlyList_object both name
                            // IReadOnlyListMethods<object>, so this entry uses the class whose
                            // Initialized was read just above; IEnumerableMethods and
                            // IEnumerable_object likewise name one class.
                            IID = IReadOnlyListMethods.IID,
                            Vtable = IReadOnlyListMethods.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumerableMethods.IID,
                            Vtable = IEnumerableMethods.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IListMethods.IID,
                            Vtable = IListMethods.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = ABI.System.Collections.IEnumerableMethods.IID,
                            Vtable = ABI.System.Collections.IEnumerableMethods.AbiToProjectionVftablePtr
                        }
                    ];

                // ObservableCollection<CustomCommandInfo> has its own case because it exposes
                // change notification besides the same four collection entries as the group above.
                // It adds INotifyCollectionChanged and INotifyPropertyChanged, for six entries in
                // total.
                case "System.Collections.ObjectModel.ObservableCollection`1[NETworkManager.Utilities.CustomCommandInfo]":
                    // The same two generic helpers are touched as in the read-only group, since
                    // the first four entries are identical.
                    _ = IReadOnlyList_object.Initialized;
                    _ = IEnumerable_object.Initialized;
                    // The two notification entries come last and use non-generic method classes,
                    // so nothing extra is touched for them.
                    return [
                        new ComInterfaceEntry
                        {
                            IID = IReadOnlyListMethods.IID,
                            Vtable = IReadOnlyListMethods.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumerableMethods.IID,
                            Vtable = IEnumerableMethods.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IListMethods.IID,
                            Vtable = IListMethods.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = ABI.System.Collections.IEnumerableMethods.IID,
                            Vtable = ABI.System.Collections.IEnumerableMethods.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = INotifyCollectionChangedMethods.IID,
                            Vtable = INotifyCollectionChangedMethods.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = INotifyPropertyChangedMethods.IID,
                            Vtable = INotifyPropertyChangedMethods.AbiToProjectionVftablePtr
                        },
                    ];

                // Enumerator adapter over IEnumerable<object> elements. It exposes an iterator for
                // IEnumerable<object>, another for non-generic IEnumerable elements, and
                // IDisposable.
                case "ABI.System.Collections.Generic.ToAbiEnumeratorAdapter`1[System.Collections.Generic.IEnumerable`1[System.Object]]":
                    _ = IEnumerable_object.Initialized;
                    // Each generic enumerator helper whose IID appears below is touched first,
                    // plus IEnumerableMethods<object> for the element interface; the non-generic
                    // IDisposable class is not touched.
                    _ = IEnumerator_System_Collections_Generic_IEnumerable_object_.Initialized;
                    _ = IEnumerator_System_Collections_IEnumerable.Initialized;
                    return [
                        new ComInterfaceEntry
                        {
                            // IEnumeratorMethods<IEnumerable<object>> is the same class as the
                            // alias touched above, so its static state is set up by the time its
                            // IID is read.
                            IID = IEnumeratorMethods<IEnumerable<object>>.IID,
                            Vtable = IEnumeratorMethods<IEnumerable<object>>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumeratorMethods<System.Collections.IEnumerable>.IID,
                            Vtable = IEnumeratorMethods<System.Collections.IEnumerable>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = ABI.System.IDisposableMethods.IID,
                            Vtable = ABI.System.IDisposableMethods.AbiToProjectionVftablePtr
                        }
                    ];

                // The two non-generic list types expose only the non-generic IList and IEnumerable
                // entries.
                case "System.Collections.Specialized.SingleItemReadOnlyList" or"System.Collections.ArrayList":
                    // No Initialized reads precede this array, as both method classes it uses are
                    // non-generic.
                    return [
                        new ComInterfaceEntry
                        {
                            IID = IListMethods.IID,
                            Vtable = IListMethods.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = ABI.System.Collections.IEnumerableMethods.IID,
                            Vtable = ABI.System.Collections.IEnumerableMethods.AbiToProjectionVftablePtr
                        }
                    ];

                // List<string> and ReadOnlyCollection<string> get the widest table here, thirteen
                // entries. They are IList<string>, IReadOnlyList<string>, IReadOnlyList and
                // IEnumerable views over IEnumerable<char>, IEnumerable<object>, non-generic
                // IEnumerable and object, and IEnumerable<string>. The non-generic IList and
                // IEnumerable come last.
                case "System.Collections.Generic.List`1[System.String]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[System.String]":
                    // Twelve helper classes are touched in turn; IEnumerable_char is among them
                    // although no entry below reads its IID or vtable pointer.
                    _ = IList_string.Initialized;
                    _ = IReadOnlyList_string.Initialized;
                    _ = IEnumerable_char.Initialized;
                    _ = IReadOnlyList_System_Collections_Generic_IEnumerable_char_.Initialized;
                    _ = IEnumerable_object.Initialized;
                    _ = IReadOnlyList_System_Collections_Generic_IEnumerable_object_.Initialized;
                    _ = IReadOnlyList_System_Collections_IEnumerable.Initialized;
                    _ = IReadOnlyList_object.Initialized;
                    _ = IEnumerable_string.Initialized;
                    _ = IEnumerable_System_Collections_Generic_IEnumerable_char_.Initialized;
                    _ = IEnumerable_System_Collections_Generic_IEnumerable_object_.Initialized;
                    _ = IEnumerable_System_Collections_IEnumerable.Initialized;
                    // The array lists entries from the most specific interface, IList<string>,
                    // down to the least specific, non-generic IEnumerable.
                    return [
                        new ComInterfaceEntry
                        {
                            // IList_string aliases IListMethods<string>, touched at the top of
                            // this case.
                            IID = IList_string.IID,
                            Vtable = IList_string.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IReadOnlyList_string.IID,
                            Vtable = IReadOnlyList_string.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IReadOnlyList_System_Collections_Generic_IEnumerable_char_.IID,
                            Vtable = IReadOnlyList_System_Collections_Generic_IEnumerable_char_.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IReadOnlyList_System_Collections_Generic_IEnumerable_object_.IID,
                            Vtable = IReadOnlyList_System_Collections_Generic_IEnumerable_object_.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IReadOnlyList_System_Collections_IEnumerable.IID,
                            Vtable = IReadOnlyList_System_Collections_IEnumerable.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IReadOnlyList_object.IID,
                            Vtable = IReadOnlyList_object.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumerable_string.IID,
                            Vtable = IEnumerable_string.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumerable_System_Collections_Generic_IEnumerable_char_.IID,
                            Vtable = IEnumerable_System_Collections_Generic_IEnumerable_char_.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumerable_System_Collections_Generic_IEnumerable_object_.IID,
                            Vtable = IEnumerable_System_Collections_Generic_IEnumerable_object_.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumerable_System_Collections_IEnumerable.IID,
                            Vtable = IEnumerable_System_Collections_IEnumerable.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumerable_object.IID,
                            Vtable = IEnumerable_object.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IListMethods.IID,
                            Vtable = IListMethods.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = ABI.System.Collections.IEnumerableMethods.IID,
                            Vtable = ABI.System.Collections.IEnumerableMethods.AbiToProjectionVftablePtr
                        }
                    ];
                // Plain object enumerator adapter, exposing one generic iterator entry over object
                // plus IDisposable.
                case "ABI.System.Collections.Generic.ToAbiEnumeratorAdapter`1[System.Object]":
                    // Only IEnumeratorMethods<object> is touched, matching the single generic
                    // entry below.
                    _ = IEnumerator_object.Initialized;
                    return [
                        new ComInterfaceEntry
                        {
                            IID = IEnumeratorMethods<object>.IID,
                            Vtable = IEnumeratorMethods<object>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = ABI.System.IDisposableMethods.IID,
                            Vtable = ABI.System.IDisposableMethods.AbiToProjectionVftablePtr
                        }
                    ];
                // String enumerator adapter, with six entries. It exposes iterators typed for
                // string, IEnumerable<char>, IEnumerable<object>, non-generic IEnumerable and
                // object, plus IDisposable. This mirrors the element views of the List<string>
                // case.
                case "ABI.System.Collections.Generic.ToAbiEnumeratorAdapter`1[System.String]":
                    // Seven helpers are touched: the five enumerator classes whose IIDs appear
                    // below, plus IEnumerableMethods<char> and IEnumerableMethods<object> for the
                    // element interfaces.
                    _ = IEnumerator_string.Initialized;
                    _ = IEnumerable_char.Initialized;
                    _ = IEnumerator_System_Collections_Generic_IEnumerable_char_.Initialized;
                    _ = IEnumerable_object.Initialized;
                    _ = IEnumerator_System_Collections_Generic_IEnumerable_object_.Initialized;
                    _ = IEnumerator_System_Collections_IEnumerable.Initialized;
                    _ = IEnumerator_object.Initialized;
                    return [
                        new ComInterfaceEntry
                        {
                            // Written without an alias, IEnumeratorMethods<string> is the same
                            // class as IEnumerator_string touched above.
                            IID = IEnumeratorMethods<string>.IID,
                            Vtable = IEnumeratorMethods<string>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumeratorMethods<IEnumerable<char>>.IID,
                            Vtable = IEnumeratorMethods<IEnumerable<char>>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumeratorMethods<IEnumerable<object>>.IID,
                            Vtable = IEnumeratorMethods<IEnumerable<object>>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumeratorMethods<System.Collections.IEnumerable>.IID,
                            Vtable = IEnumeratorMethods<System.Collections.IEnumerable>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumeratorMethods<object>.IID,
                            Vtable = IEnumeratorMethods<object>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = ABI.System.IDisposableMethods.IID,
                            Vtable = ABI.System.IDisposableMethods.AbiToProjectionVftablePtr
                        }
                    ];
                // RelayCommand is exposed only as a command, through a single ICommand entry.
                case "NETworkManager.Utilities.RelayCommand":
                    // ICommandMethods is not generic, so no Initialized read precedes this array.
                    return [
                        new ComInterfaceEntry
                        {
                            IID = ICommandMethods.IID,
                            Vtable = ICommandMethods.AbiToProjectionVftablePtr
                        }
                    ];

                // Enumerator adapter over non-generic IEnumerable elements, exposing one iterator
                // entry plus IDisposable.
                case "ABI.System.Collections.Generic.ToAbiEnumeratorAdapter`1[System.Collections.IEnumerable]":
                    _ = IEnumerator_System_Collections_IEnumerable.Initialized;
                    return [
                        new ComInterfaceEntry
                        {
                            IID = IEnumeratorMethods<System.Collections.IEnumerable>.IID,
                            Vtable = IEnumeratorMethods<System.Collections.IEnumerable>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = ABI.System.IDisposableMethods.IID,
                            Vtable = ABI.System.IDisposableMethods.AbiToProjectionVftablePtr
                        }
                    ];

                // Enumerator adapter over IEnumerable<char> elements, exposing iterators for
                // IEnumerable<char> and non-generic IEnumerable, plus IDisposable.
                case "ABI.System.Collections.Generic.ToAbiEnumeratorAdapter`1[System.Collections.Generic.IEnumerable`1[System.Char]]":
                    // IEnumerableMethods<char> is touched for the element interface, alongside the
                    // two enumerator helpers used below.
                    _ = IEnumerable_char.Initialized;
                    _ = IEnumerator_System_Collections_Generic_IEnumerable_char_.Initialized;
                    _ = IEnumerator_System_Collections_IEnumerable.Initialized;
                    return [
                        new ComInterfaceEntry
                        {
                            IID = IEnumeratorMethods<IEnumerable<char>>.IID,
                            Vtable = IEnumeratorMethods<IEnumerable<char>>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = IEnumeratorMethods<System.Collections.IEnumerable>.IID,
                            Vtable = IEnumeratorMethods<System.Collections.IEnumerable>.AbiToProjectionVftablePtr
                        },
                        new ComInterfaceEntry
                        {
                            IID = ABI.System.IDisposableMethods.IID,
                            Vtable = ABI.System.IDisposableMethods.AbiToProjectionVftablePtr
                        }
                    ];
                // Any type name not listed gets null from this lookup, whether it is another
                // application type or another generic instantiation.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the WinRT runtime class name reported for a type, using the same exact
        /// Type.ToString() match as LookupVtableEntries. A name given entries there but missing
        /// here falls to the default and gets null.
        /// </summary>
        static string LookupRuntimeClassName(Type type)
        {
            var typename = type.ToString();
            switch (typename)
            {
                // Here the ObservableCollection<CustomCommandInfo> name joins the twenty-one list
                // and read-only collection names. All twenty-two report IVectorView`1<Object>,
                // even though the observable collection has its own entry table.
                case "System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.PowerShell.ExecutionPolicy]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.SNMPV3AuthenticationProvider]" or"System.Collections.ObjectModel.ObservableCollection`1[NETworkManager.Utilities.CustomCommandInfo]" or"System.Collections.Generic.List`1[NETworkManager.RunCommandInfo]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Utilities.CustomCommandInfo]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.SNMPVersion]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.SNMPVersion]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.SNMPV3Security]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.PortProfileInfo]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.SNMPV3Security]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.PortProfileInfo]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.SNMPMode]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.SNMPMode]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Profiles.ProfileInfo]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[(System.String dnsServer, System.Int32)`2[System.String,System.Int32]]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.Models.Network.SNMPV3PrivacyProvider]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.SNMPV3AuthenticationProvider]" or"System.Collections.Generic.List`1[NETworkManager.Profiles.ProfileInfo]" or"System.Collections.Generic.List`1[NETworkManager.Models.PowerShell.ExecutionPolicy]" or"System.Collections.Generic.List`1[(System.String dnsServer, System.Int32)`2[System.String,System.Int32]]" or"System.Collections.Generic.List`1[NETworkManager.Models.Network.SNMPV3PrivacyProvider]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[NETworkManager.RunCommandInfo]":
                    return "Windows.Foundation.Collections.IVectorView`1<Object>";
                // Each ToAbiEnumeratorAdapter instantiation reports an IIterator`1 whose type
                // argument names its element type in WinRT terms, here an IIterable`1 of Object.
                case "ABI.System.Collections.Generic.ToAbiEnumeratorAdapter`1[System.Collections.Generic.IEnumerable`1[System.Object]]":
                    return "Windows.Foundation.Collections.IIterator`1<Windows.Foundation.Collections.IIterable`1<Object>>";
                // The two non-generic lists report the XAML bindable vector name, matching their
                // non-generic IList entry.
                case "System.Collections.Specialized.SingleItemReadOnlyList" or"System.Collections.ArrayList":
                    return "Microsoft.UI.Xaml.Interop.IBindableVector";
                // The string list and read-only collection both report IVector`1<String>, not a
                // view over Object. This matches IList<string> being the first entry in their
                // table.
                case "System.Collections.Generic.List`1[System.String]" or"System.Collections.ObjectModel.ReadOnlyCollection`1[System.String]":
                    return "Windows.Foundation.Collections.IVector`1<String>";
                // An object enumerator adapter reports an iterator of Object, its one generic
                // entry.
                case "ABI.System.Collections.Generic.ToAbiEnumeratorAdapter`1[System.Object]":
                    return "Windows.Foundation.Collections.IIterator`1<Object>";
                case "ABI.System.Collections.Generic.ToAbiEnumeratorAdapter`1[System.String]":
                    return "Windows.Foundation.Collections.IIterator`1<String>";
                // RelayCommand reports the XAML ICommand name, the single interface its entry
                // table lists.
                case "NETworkManager.Utilities.RelayCommand":
                    return "Microsoft.UI.Xaml.Input.ICommand";
                // Non-generic IEnumerable elements appear as IBindableIterable inside the iterator
                // name.
                case "ABI.System.Collections.Generic.ToAbiEnumeratorAdapter`1[System.Collections.IEnumerable]":
                    return "Windows.Foundation.Collections.IIterator`1<Microsoft.UI.Xaml.Interop.IBindableIterable>";
                case "ABI.System.Collections.Generic.ToAbiEnumeratorAdapter`1[System.Collections.Generic.IEnumerable`1[System.Char]]":
                    return "Windows.Foundation.Collections.IIterator`1<Windows.Foundation.Collections.IIterable`1<Char>>";
                // Unlisted type names get null here too.
                default:
                    return null;
            }
        }
    }
}
