/*
 * Decodes a received-bytes counter: after the base fields are stored, Init reads one unsigned
 * 64-bit value, advancing the reader eight bytes.
 */
using System;
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatBytesRx : DeviceStat
    {
        private UInt64 m_uBytes;

        public UInt64 BytesReceived { get { return m_uBytes; } }

        public override void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_uBytes = _kReader.ReadUInt64();
        }
    }
}
