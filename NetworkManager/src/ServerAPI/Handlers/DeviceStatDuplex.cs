/*
 * Decodes a duplex setting as a raw signed 32-bit integer, consuming four bytes; no mapping to
 * named modes is applied here.
 */
using System;
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatDuplex : DeviceStat
    {
        private int m_iDuplex;

        public int Duplex { get { return m_iDuplex; } }

        public override void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_iDuplex = _kReader.ReadInt32();
        }
    }
}
