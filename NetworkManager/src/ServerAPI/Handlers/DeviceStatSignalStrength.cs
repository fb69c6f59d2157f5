/*
 * A device statistic that holds a signal strength, read as a signed 32-bit integer after base
 * initialisation, so negative values are kept as sent and the field must follow the base fields.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatSignalStrength : DeviceStat
    {
        int m_iSignalStrength;

        public int SignalStrength
        {
            get
            {
                return m_iSignalStrength;
            }
        }

        public override void Init(ulong _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_iSignalStrength = _kReader.ReadInt32();
        }

        public DeviceStatSignalStrength()
        {
			
        }
    }
}
