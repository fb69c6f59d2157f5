/*
 * Wraps one application record from the server interface for display and editing. The constructor
 * loads the app's icon and copies its description as the name. Most properties read the record's
 * fields directly. Each setter on priority, blocking or limits writes the record and then sends
 * the whole record back through SendAppStats. Upload and download limits store -2 when they match
 * the global limit, and report the current global value for it.
 */
using System;
using System.Drawing;
using NetworkManager.ServerAPI;
using NetworkManager.ServerAPI.BWC;
using NetworkManager.Properties;

namespace NetworkManager.Applications
{
    public class ApplicationData
    {
        /// <summary>
        /// Backing record for nearly every property; setters change its fields before OnAppChanged
        /// sends it.
        /// </summary>
        private App m_kApp;
        private long m_uIconId;
        private Bitmap m_kIcon;

        /// <summary>
        /// Copied once from m_sDesc in the constructor, so a later change to the record's
        /// description does not change Name.
        /// </summary>
        private string m_sName = "";

        public Bitmap Icon
        {
            get { return m_kIcon; }
        }

        public string Name
        {
            get { return m_sName; }
        }

        public int Priority
        {
            get { return m_kApp.m_iPriority; }
            set { m_kApp.m_iPriority = value; OnAppChanged(); }
        }

        public UInt64 DeviceId
        {
            get { return m_kApp.m_uDeviceId; }
        }

        public int CurrentUpload
        {
            get { return m_kApp.m_iCurrentUp; }
        }

        public int CurrentDownload
        {
            get { return m_kApp.m_iCurrentDown; }
        }

        public UInt64 TotalUpload
        {
            get { return m_kApp.m_uTotalUp; }
        }

        public UInt64 TotalDownload
        {
            get { return m_kApp.m_uTotalDown; }
        }

        public int MaxUpload
        {
            get 
            { 
                // A stored -2 means the app tracks the global limit. If the global UpLimit later
                // changes from 500 to 800, this returns 800.
                if (m_kApp.m_iUp == -2)
                {
                    return QUARALORInterface.Instance.GlobalStats.UpLimit;
                }
                else
                {
                    return m_kApp.m_iUp; 
                }
            }
            set 
            {
                // Setting a value equal to the current global limit stores -2 rather than the
                // number. With a global limit of 500, setting 500 links the app to the global
                // limit instead of fixing it at 500.
                if (value == QUARALORInterface.Instance.GlobalStats.UpLimit)
                {
                    m_kApp.m_iUp = -2;
                }
                else
                {
                    m_kApp.m_iUp = value;
                }
                OnAppChanged();
            }
        }

        public int MaxDownload
        {
            get 
            {
                if (m_kApp.m_iDown == -2)
                {
                    return QUARALORInterface.Instance.GlobalStats.DownLimit;
                }
                else
                {
                    return m_kApp.m_iDown; 
                }
            }
            set 
            { 
                // Same rule as MaxUpload, using the global DownLimit.
                if (value == QUARALORInterface.Instance.GlobalStats.DownLimit)
                {
                    m_kApp.m_iDown = -2;
                }
                else
                {
                    m_kApp.m_iDown = value;
                }
                OnAppChanged(); 
            }
        }

        public string Key
        {
            get { return m_kApp.m_sKey; }
        }

        public long IconName
        {
            get { return m_uIconId; }
            set { m_uIconId = value; }
        }

        /// <summary>
        /// RX and TX return the same values as CurrentDownload and CurrentUpload.
        /// </summary>
        public int RX 
        { 
            get { return m_kApp.m_iCurrentDown; } 
        }

        public int TX
        { 
            get { return m_kApp.m_iCurrentUp; } 
        }

        public bool Online
        {
            get { return m_kApp.m_bOnline; }
        }

        public bool Hidden
        {
            get { return m_kApp.m_bHidden; }
        }

        public bool Blocked
        {
            get { return m_kApp.m_bBlocked; }
            set { m_kApp.m_bBlocked = value; OnAppChanged(); }
        }

        public ApplicationData(App _kApp)
        {
            String sAppDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            // Icon path is CommonApplicationData\Talvavan\Icons\<key>.png.
            sAppDataFolder = sAppDataFolder + "\\Talvavan\\Icons\\" + _kApp.m_sKey + ".png";
            try
            {
                // Any exception from loading, such as a missing or unreadable file, falls through
                // to the built-in default icon.
                m_kIcon = Image.FromFile(sAppDataFolder) as Bitmap;
            }
            catch
            {
                m_kIcon = Resources.DefaultApp; 
            }
            m_kApp = _kApp;
            m_sName = m_kApp.m_sDesc;
        }

        /// <summary>
        /// Sends the full record on every change, not just the field that was changed.
        /// </summary>
        private void OnAppChanged()
        {
            QUARALORInterface.Instance.SendAppStats(m_kApp);
        }
    }
}
