/*
 * A device statistic that holds a receive link value, read as a signed 32-bit integer after base
 * initialisation, so it must follow the base fields in the stream.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatLinkRx : DeviceStat
    {
        int m_iLinkRx;

        public int LinkRx
        {
            get
            {
                return m_iLinkRx;
            }
        }

        public override void Init(ulong _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_iLinkRx = _kReader.ReadInt32();
        }

        public DeviceStatLinkRx()
        {
			
        }
    }
}
