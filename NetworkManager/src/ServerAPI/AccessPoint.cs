/*
 * Carries a name and a key as two public strings, each null until set.
 */
using System.Timers;

namespace NetworkManager.ServerAPI
{
    public class AccessPoint
    {
        public string sName = null;
        public string sKey = null;
    }
}
