/*
 * Decodes from a single byte whether a device driver is online.
 */
using System;
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatDriverState : DeviceStat
    {
        private bool m_bState;

        public bool DriverOnline { get { return m_bState; } }

        public override void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            byte iState = _kReader.ReadByte();

            // Only zero means offline; any other byte value, such as 1 or 255, sets DriverOnline
            // to true.
            if (iState == 0)
                m_bState = false;
            else
                m_bState = true;
        }
    }
}
