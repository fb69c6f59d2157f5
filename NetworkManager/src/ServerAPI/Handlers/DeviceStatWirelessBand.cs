/*
 * A device statistic that holds a wireless band name, read as a length-prefixed string after base
 * initialisation, so it must follow the base fields in the stream.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatWirelessBand : DeviceStat
    {
        string m_sBand;

        public string Band
        {
            get
            {
                return m_sBand;
            }
        }

        public override void Init(ulong _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_sBand = _kReader.ReadString();
        }

        public DeviceStatWirelessBand()
        {
			
        }
    }
}
