/*
 * Decodes a device priority as a signed 32-bit integer, consuming four bytes from the reader.
 */
using System;
using System.IO;
using NetworkManager.Log;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatDevPrio : DeviceStat
    {
        private int m_iPriority;

        public int Priority { get { return m_iPriority; } }

        public override void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_iPriority = _kReader.ReadInt32();
            // Writes a trace message with the device id and decoded priority on every decode.
            QUARALORTrace.DMsg("]]]]]]]]]]]]]]]]]]]]]]]]]]]]]]]]]]] Device Priority: " + _iDevId + " p=" + m_iPriority);
        }
    }
}
