/*
 * Plain holder pairing a device id with the kind of statistic and its value. Data is untyped, so
 * readers must cast it according to Stat. Unlike the event payloads beside it, it does not derive
 * from EventArgs.
 */
using System;

namespace NetworkManager.ServerAPI
{
    public class DeviceStatArgs
    {
        private UInt64 m_uDeviceId;
        private DeviceData m_eStat;
        private object m_kData;

        public DeviceStatArgs(UInt64 _uDevice, DeviceData _eStat, object _kData)
        {
            m_uDeviceId = _uDevice;
            m_eStat = _eStat;
            m_kData = _kData;
        }

        public UInt64 DeviceId
        {
            get
            {
                return m_uDeviceId;
            }
        }

        public DeviceData Stat
        {
            get
            {
                return m_eStat;
            }
        }

        public object Data
        {
            get
            {
                return m_kData;
            }
        }
    }
}
