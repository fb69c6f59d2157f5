/*
 * Decodes a driver version as one unsigned 32-bit value, consuming four bytes after the base
 * fields are stored; the number is kept unformatted.
 */
using System;
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatDriverVersion : DeviceStat
    {
        private UInt32 m_uDriverVersion;

        public UInt32 Version { get { return m_uDriverVersion; } }

        public override void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_uDriverVersion = _kReader.ReadUInt32();
        }
    }
}
