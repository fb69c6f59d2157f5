/*
 * Reads one device statistic message: a device id, a DeviceData code, then a value whose layout
 * depends on the code. The code selects a DeviceStat subclass from a fixed table. A new instance
 * of that subclass reads the rest of the message in Init and is handed to QUARALORInterface, which
 * passes it to the handlers registered for that device and code.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    /// <summary>
    /// Reads one device statistic with the DeviceStat class that matches its DeviceData and hands
    /// it to the handlers registered for that device and statistic.
    /// </summary>
    internal class DeviceStatsHandler : IMessageHandler
    {
        /// <summary>
        /// Several codes share a class: the IPv4 address, mask and gateway all use
        /// DeviceStatAddressIPV4, and Init receives the code so each instance knows which one it
        /// holds. A code missing from this table is logged and skipped.
        /// </summary>
        private static Dictionary<DeviceData, Type> m_kReaders = new Dictionary<DeviceData, Type>
        {
            { DeviceData.DevicePriority, typeof(DeviceStatDevPrio) },
            { DeviceData.AddressIPV4, typeof(DeviceStatAddressIPV4) },
            { DeviceData.MaskIPV4, typeof(DeviceStatAddressIPV4) },
            { DeviceData.GatewayIPV4, typeof(DeviceStatAddressIPV4) },
            { DeviceData.Mac, typeof(DeviceStatMac) },
            { DeviceData.LinkSpeed, typeof(DeviceStatLinkSpeed) },
            { DeviceData.Duplex, typeof(DeviceStatDuplex) },
            { DeviceData.BytesRx, typeof(DeviceStatBytesRx) },
            { DeviceData.BytesTx, typeof(DeviceStatBytesTx) },
            { DeviceData.NetworkState, typeof(DeviceStatNetworkState) },
            { DeviceData.DriverState, typeof(DeviceStatDriverState) },
            { DeviceData.DriverVersion, typeof(DeviceStatDriverVersion) },
            { DeviceData.OffloadState, typeof(DeviceStatOffloadState) },
            { DeviceData.SignalStrength, typeof(DeviceStatSignalStrength) },
            { DeviceData.WirelessMode, typeof(DeviceStatWirelessMode) },
            { DeviceData.WirelessBand, typeof(DeviceStatWirelessBand) },
            { DeviceData.AccessPoint, typeof(DeviceStatAccessPoint) },
            { DeviceData.LinkTx, typeof(DeviceStatLinkTx) },
            { DeviceData.LinkRx, typeof(DeviceStatLinkRx) },
        };

        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            UInt64 uDeviceId = _kReader.ReadUInt64();
            // The code is read as an Int32 and cast, so a value with no DeviceData member still
            // becomes a key here and simply fails the lookup below.
            DeviceData eData = (DeviceData)_kReader.ReadInt32();

            Type kReader;
            if (!m_kReaders.TryGetValue(eData, out kReader))
            {
                Log.QUARALORTrace.DMsg("DeviceStatsHandler - no reader for " + eData);
                return;
            }

            // Each message gets a fresh instance through its parameterless constructor, so stats
            // already handed out are never overwritten.
            DeviceStat kStat = (DeviceStat)Activator.CreateInstance(kReader);
            kStat.Init(uDeviceId, eData, _kReader);
            QUARALORInterface.Instance.OnDeviceStat(kStat);
        }
    }
}
