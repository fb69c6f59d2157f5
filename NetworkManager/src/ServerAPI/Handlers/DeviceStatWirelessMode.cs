/*
 * A device statistic that holds a wireless mode name, read as a length-prefixed string after base
 * initialisation, so it must follow the base fields in the stream.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatWirelessMode : DeviceStat
    {
        string m_sMode;

        public string Mode
        {
            get
            {
                return m_sMode;
            }
        }

        public override void Init(ulong _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_sMode = _kReader.ReadString();
        }

        public DeviceStatWirelessMode()
        {
			
        }
    }
}
