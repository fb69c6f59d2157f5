/*
 * Base for statistic decoders; Init stores the device id and statistic kind but reads nothing,
 * leaving each subclass to consume its own bytes afterwards.
 */
using System;
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStat
    {
        private UInt64 m_uDeviceId;
        private DeviceData m_eDataType;

        public UInt64 DeviceId { get { return m_uDeviceId; } }
        public DeviceData DataType { get { return m_eDataType; } }

        public virtual void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            m_uDeviceId = _iDevId;
            m_eDataType = _eData;
        }
    }
}
