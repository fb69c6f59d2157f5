namespace NetworkManager.ServerAPI
{
    /// <summary>
    /// The bandwidth limiter's global limits as the service last sent them or the client last set
    /// them; SendGlobalBWCStats sends them back.
    /// </summary>
    public class BWCGlobalStats
    {
        private int m_iUpLimit;
        private int m_iDownLimit;
        private bool m_bEnabled;

        public int UpLimit { get { return m_iUpLimit; } }
        public int DownLimit { get { return m_iDownLimit; } }
        public bool Enabled { get { return m_bEnabled; } }

        public void Update(int _iUpLimit, int _iDownLimit, bool _bEnabled)
        {
            m_iUpLimit = _iUpLimit;
            m_iDownLimit = _iDownLimit;
            m_bEnabled = _bEnabled;
        }
    }
}
