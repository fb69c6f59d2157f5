/*
 * Decodes an IPv4 address statistic from four bytes, keeping both the raw number and an IPAddress.
 */
using System;
using System.IO;
using System.Net;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatAddressIPV4 : DeviceStat
    {
        private IPAddress m_kAddress;
        private string m_sAddress;
        private UInt32 m_uAddress;

        public IPAddress Address { get { return m_kAddress; } }
        public UInt32 AddressUInt32 { get { return m_uAddress; } }

        public override void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_uAddress = _kReader.ReadUInt32();
            m_sAddress = string.Format("{0}.{1}.{2}.{3}", (m_uAddress & 0xFF000000) >> 24,
                    (m_uAddress & 0x00FF0000) >> 16,
                    (m_uAddress & 0x0000FF00) >> 8,
                    m_uAddress & 0x000000FF);

            IPAddress.TryParse(m_sAddress, out m_kAddress);
        }
    }
}
