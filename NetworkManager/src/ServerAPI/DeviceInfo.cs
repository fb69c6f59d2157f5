/*
 * Read-only description of a device by id, type and name, with Mac rendering the 64-bit id as
 * colon-separated hex text.
 */
using System;

namespace NetworkManager.ServerAPI
{
    public class DeviceInfo
    {
        private UInt64 m_uDeviceId;
        private DeviceType m_eType;
        private string m_sName;

        public DeviceInfo(UInt64 _uDeviceId, DeviceType _eType, string _sName)
        {
            m_uDeviceId = _uDeviceId;
            m_eType = _eType;
            m_sName = _sName;
        }

        public UInt64 DeviceId
        {
            get
            {
                return m_uDeviceId;
            }
        }

        public DeviceType Type
        {
            get
            {
                return m_eType;
            }
        }

        public string Name
        {
            get
            {
                return m_sName;
            }
        }

        public string Mac
        {
            get
            {
                // Takes the lowest six bytes of the id, lowest byte first, as two upper-case hex
                // digits each with colons between, and drops the top two bytes; for example, id
                // 0x0000A1B2C3D4E5F6 gives "F6:E5:D4:C3:B2:A1".
                UInt64 uToFormat = m_uDeviceId;
                string sOut = "";
                for (byte b = 0; b < 6; b++)
                {
                    byte val = (byte)(uToFormat & 0xff);
                    uToFormat = uToFormat >> 8;

                    sOut += val.ToString("X2");
                    if (b < 5)
                        sOut += ":";
                }

                return sOut;
            }
        }
    }
}
