/*
 * Event payload that carries one BWCGlobalStats value, fixed at construction and exposed read-only
 * through Stats.
 */
using System;

namespace NetworkManager.ServerAPI
{
    public class BWCGlobalStatsEventArgs : EventArgs
    {
        private BWCGlobalStats m_kStats;

        public BWCGlobalStats Stats
        {
            get
            {
                return m_kStats;
            }
        }

        public BWCGlobalStatsEventArgs(BWCGlobalStats _kStats)
        {
            m_kStats = _kStats;
        }
    }
}
