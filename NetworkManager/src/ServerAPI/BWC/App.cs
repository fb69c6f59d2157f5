using System;

namespace NetworkManager.ServerAPI.BWC
{
    /// <summary>
    /// One application as the bandwidth limiter reports it; ApplicationData reads and changes these
    /// fields, and SendAppStats sends the record back.
    /// </summary>
    public class App
    {
        public string m_sKey;
        public string m_sDesc;
        public UInt64 m_uDeviceId;
        public int m_iPriority;
        public int m_iUp;
        public int m_iDown;
        public bool m_bOnline;
        public bool m_bHidden;
        public bool m_bBlocked;

        public int m_iCurrentUp;
        public int m_iCurrentDown;
        public UInt64 m_uTotalUp;
        public UInt64 m_uTotalDown;
    }
}
