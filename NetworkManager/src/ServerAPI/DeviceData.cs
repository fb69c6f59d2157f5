/*
 * Indexes the kinds of per-device data. Each member has a fixed explicit value, from 0 to 25,
 * grouped as device properties, IPv4 settings, IPv6 settings, then link, traffic and state fields.
 */
namespace NetworkManager.ServerAPI
{
    public enum DeviceData
    {
        /// <summary>
        /// INVALID is -1, outside the 0-based range, so it never matches a real field.
        /// </summary>
        INVALID = -1,

        Caps = 0,
        Type = 1,
        DevicePriority = 2,

        AddressIPV4 = 3,
        MaskIPV4 = 4,
        GatewayIPV4 = 5,

        AddressIPV6 = 6,
        MaskIPV6 = 7,
        GatewayIPV6 = 8,

        Mac = 9,
        LinkSpeed = 10,
        Duplex = 11,
        BytesRx = 12,
        BytesTx = 13,
        PacketsRx = 14,
        PacketsTx = 15,
        NetworkState = 16,
        DriverState = 17,
        DriverVersion = 18,
        OffloadState = 19,
        SignalStrength = 20,
        WirelessMode = 21,
        WirelessBand = 22,
        AccessPoint = 23,
        LinkTx = 24,
        /// <summary>
        /// Max follows this member and so takes the value 26, the count of fields 0 through 25.
        /// </summary>
        LinkRx = 25,

        // Count of all data types.
        Max,
    };
}
