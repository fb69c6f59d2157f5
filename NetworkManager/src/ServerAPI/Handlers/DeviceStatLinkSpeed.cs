/*
 * Decodes a link speed as a raw signed 32-bit integer read after the base fields, consuming four
 * bytes; units are not converted.
 */
using System;
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatLinkSpeed : DeviceStat
    {
        private int m_iLinkSpeed;

        public int LinkSpeed { get { return m_iLinkSpeed; } }

        public override void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_iLinkSpeed = _kReader.ReadInt32();
        }
    }
}
