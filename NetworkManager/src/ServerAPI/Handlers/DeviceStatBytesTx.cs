/*
 * A device statistic that holds a transmitted byte count, read as an unsigned 64-bit integer after
 * base initialisation, so it must follow the base fields in the stream.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatBytesTx : DeviceStat
    {
        private ulong   m_uBytes;

        public ulong BytesTransmitted
        {
            get
            {
                return m_uBytes;
            }
        }

        public override void Init(ulong _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_uBytes = _kReader.ReadUInt64();
        }

        public DeviceStatBytesTx()
        {

        }
    }
}
