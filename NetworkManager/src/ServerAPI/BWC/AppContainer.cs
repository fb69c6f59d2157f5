/*
 * Keeps the applications the service reports, one App per key, and tells listeners when an
 * application is added, changed or removed, or when all are cleared. PushApp is the entry point
 * the message handlers use. Add and Modify either store an unknown key or copy settings into the
 * stored App, Delete drops the entry, and Stats copies only the traffic figures and raises no
 * event. The one shared instance is made on first use of Instance.
 */
using System;
using System.Collections.Generic;

namespace NetworkManager.ServerAPI.BWC
{
    /// <summary>
    /// The applications the service reports, by key. A change updates the stored App in place, so
    /// an ApplicationData made from it sees the new values.
    /// </summary>
    public class AppContainer
    {
        public enum AppAction
        {
            Add,
            Modify,
            Delete,
            Stats,
        }

        private static AppContainer m_kInstance;

        public static AppContainer Instance
        {
            get
            {
                if (m_kInstance == null)
                {
                    m_kInstance = new AppContainer();
                }
                return m_kInstance;
            }
        }

        /// <summary>
        /// Key to the App first stored for it; later pushes update that object rather than
        /// replacing it.
        /// </summary>
        private Dictionary<string, App> m_kApps = new Dictionary<string, App>();

        public event BwcAppCallback AppAdded;
        public event BwcAppCallback AppChanged;
        public event BwcAppCallback AppRemoved;
        public event EventHandler AppsCleared;

        public ICollection<App> Applications { get { return m_kApps.Values; } }

        public void PushApp(AppAction _eAction, App _kApp)
        {
            App kApp;
            m_kApps.TryGetValue(_kApp.m_sKey, out kApp);

            switch (_eAction)
            {
                case AppAction.Add:
                case AppAction.Modify:
                    // Add and Modify are handled alike: an unknown key is stored as given and
                    // raises AppAdded, so a Modify that arrives first still creates the entry.
                    if (kApp == null)
                    {
                        m_kApps[_kApp.m_sKey] = _kApp;
                        AppAdded?.Invoke(_kApp);
                        return;
                    }
                    // Only settings are copied; the key stays the same, and the current and total
                    // traffic fields keep their values.
                    kApp.m_sDesc = _kApp.m_sDesc;
                    kApp.m_uDeviceId = _kApp.m_uDeviceId;
                    kApp.m_iPriority = _kApp.m_iPriority;
                    kApp.m_iUp = _kApp.m_iUp;
                    kApp.m_iDown = _kApp.m_iDown;
                    kApp.m_bOnline = _kApp.m_bOnline;
                    kApp.m_bHidden = _kApp.m_bHidden;
                    kApp.m_bBlocked = _kApp.m_bBlocked;
                    // Listeners get the stored object, not the pushed one.
                    AppChanged?.Invoke(kApp);
                    break;

                case AppAction.Delete:
                    // Deleting a key that is not held does nothing and raises no event.
                    if (kApp != null)
                    {
                        m_kApps.Remove(kApp.m_sKey);
                        AppRemoved?.Invoke(kApp);
                    }
                    break;

                case AppAction.Stats:
                    // Stats for an unknown key are dropped, and no event is raised for stats.
                    if (kApp != null)
                    {
                        kApp.m_iCurrentUp = _kApp.m_iCurrentUp;
                        kApp.m_iCurrentDown = _kApp.m_iCurrentDown;
                        kApp.m_uTotalUp = _kApp.m_uTotalUp;
                        kApp.m_uTotalDown = _kApp.m_uTotalDown;
                    }
                    break;
            }
        }

        public void ClearApplications()
        {
            // The map is emptied before AppsCleared fires, so listeners find no applications left.
            m_kApps.Clear();
            AppsCleared?.Invoke(this, EventArgs.Empty);
        }
    }
}
