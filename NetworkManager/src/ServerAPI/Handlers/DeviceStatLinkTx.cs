/*
 * A device statistic that holds a transmit link value, read as a signed 32-bit integer after base
 * initialisation, so it must follow the base fields in the stream.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatLinkTx : DeviceStat
    {
        int m_iLinkTx;

        public int LinkTx
        {
            get
            {
                return m_iLinkTx;
            }
        }

        public override void Init(ulong _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_iLinkTx = _kReader.ReadInt32();
        }

        public DeviceStatLinkTx()
        {
			
        }
    }
}
