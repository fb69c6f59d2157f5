/*
 * Decodes a MAC statistic from an unsigned 64-bit value and stores it as hex text.
 */
using System;
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatMac : DeviceStat
    {
        private UInt64 m_uMac;
        private string m_sMac;

        public string Mac { get { return m_sMac; } }

        public override void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_uMac = _kReader.ReadUInt64();
            m_sMac = "";
            // Splitting the value into 32-bit halves lets each byte be masked out. All eight bytes
            // print most significant first without separators, so 0x0000001122334455 becomes
            // "0000001122334455", unlike DeviceInfo.Mac.
            UInt32 iTopHalf = (UInt32)(m_uMac / 0x100000000);
            UInt32 iBotHalf = (UInt32)(m_uMac & 0xFFFFFFFF);
            m_sMac = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}{6:X2}{7:X2}", (iTopHalf & 0xFF000000) >> 24,
                    (iTopHalf & 0x00FF0000) >> 16,
                    (iTopHalf & 0x0000FF00) >> 8,
                    iTopHalf & 0x000000FF,
                    (iBotHalf & 0xFF000000) >> 24,
                    (iBotHalf & 0x00FF0000) >> 16,
                    (iBotHalf & 0x0000FF00) >> 8,
                    iBotHalf & 0x000000FF);
        }
    }
}
