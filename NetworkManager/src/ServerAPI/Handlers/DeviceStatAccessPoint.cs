/*
 * A device statistic that carries an access point name, read as a string after the base
 * initialisation has run on the same reader.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatAccessPoint : DeviceStat
    {
        string m_sAccessPoint;

        public string AccessPoint
        {
            get
            {
                return m_sAccessPoint;
            }
        }

        public override void Init(ulong _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_sAccessPoint = _kReader.ReadString();
            // Only this exact literal is replaced with its translated text; any other access point
            // name is kept as received.
            if(m_sAccessPoint == "-Not Connected-")
            {
                m_sAccessPoint = Utilities.Translator.TR("-Not Connected-");
            }
        }

        public DeviceStatAccessPoint()
        {
			
        }
    }
}
