/*
 * Immutable event payload describing a change to one device. The constructor fixes the event kind,
 * 64-bit id, type, name and priority, and getter-only properties read them back. GetInfo
 * repackages the id, type and name into a DeviceInfo, leaving out the event kind and priority.
 */
using System;

namespace NetworkManager.ServerAPI
{
    public class DeviceEventArgs : EventArgs
    {
        private string m_sName;
        private DeviceEventType m_eEvent;
        private UInt64 m_uDeviceId;
        private DeviceType m_eType;
        private int m_iPriority;

        public DeviceEventArgs(DeviceEventType _eEvent, UInt64 _uDeviceId, 
            DeviceType _eType, string _sName, int _iPriority)
        {
            m_eEvent = _eEvent;
            m_uDeviceId = _uDeviceId;
            m_eType = _eType;
            m_sName = _sName;
            m_iPriority = _iPriority;
        }

        /// <summary>
        /// Builds a new DeviceInfo on each call, so two calls never return the same instance.
        /// </summary>
        public DeviceInfo GetInfo()
        {
            return new DeviceInfo(m_uDeviceId, m_eType, m_sName);
        }

        public DeviceEventType EventType
        {
            get
            {
                return m_eEvent;
            }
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

        public int Priority
        {
            get
            {
                return m_iPriority;
            }
        }
    }
}
