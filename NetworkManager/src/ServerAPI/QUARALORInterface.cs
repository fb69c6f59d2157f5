/*
 * Runs the client's side of the service link and keeps the state that arrives over it: adapters,
 * access points, global bandwidth limits and per-device statistic subscriptions. Run owns the
 * socket on its own thread and cuts the stream into messages. Dispatch, on the UI thread, reads
 * each OpCode and hands the rest to the handler registered in the constructor, and handlers call
 * back into the On... and Update... methods here. SMsg_Hello marks the link usable: OnConnected
 * sets IsRunning and renews every registration, while OnLinkLost clears it and reports each known
 * adapter as lost. Outgoing messages go through Send and SendFrame, which share the stream with
 * Run under one lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using NetworkManager.Log;
using NetworkManager.ServerAPI.BWC;
using NetworkManager.UI;

namespace NetworkManager.ServerAPI
{
    /// <summary>
    /// The link to the network manager service over TCP on loopback. Each message, both ways, is an
    /// Int32 length of what follows, an Int32 OpCode and its payload, all as BinaryWriter writes
    /// them; the payloads are those this class sends and the ServerAPI/Handlers classes read. A
    /// background thread connects, reads whole messages and posts each to the UI thread that called
    /// Start, where its handler runs, so every event and stat callback is raised on that thread.
    /// When the link drops it raises Disconnected and connects again every few seconds.
    /// </summary>
    public class QUARALORInterface
    {
        /// <summary>
        /// Adds a connected flag to the shared access point type; m_kAccessPoints holds these.
        /// </summary>
        public class AccessPoint : ServerAPI.AccessPoint
        {
            public bool bConnected = false;
        }

        /// <summary>
        /// Wait in milliseconds after a dropped or failed link before trying to connect again.
        /// </summary>
        private const int RECONNECT_MS = 3000;

        private static QUARALORInterface m_kInstance;

        public static QUARALORInterface Instance
        {
            get
            {
                if (m_kInstance == null)
                {
                    m_kInstance = new QUARALORInterface();
                }
                return m_kInstance;
            }
        }

        public event EventHandler Disconnected;
        public event EventHandler<DeviceEventArgs> Events;
        public event EventHandler<EventArgs> AccessPointsChanged;
        public event EventHandler<BWCGlobalStatsEventArgs> BwcGlobalStatsChanged;

        /// <summary>
        /// Access point key to its AccessPoint; filled by APHandler messages and emptied by
        /// ClearAPList.
        /// </summary>
        public Hashtable m_kAccessPoints = new Hashtable();

        private BWCGlobalStats m_kGlobalStats = new BWCGlobalStats();
        private bool m_bPriorityPort = false;
        /// <summary>
        /// True from the first SMsg_Hello of a link until OnLinkLost, which uses it so Disconnected
        /// fires once per link that said hello rather than once per failed attempt.
        /// </summary>
        private bool m_bRunning = false;

        // Adapters in priority order.
        private List<DeviceEventArgs> m_kDevices = new List<DeviceEventArgs>();
        /// <summary>
        /// Device id and statistic to one multicast delegate of every handler registered for that
        /// pair; locked whenever it is read or changed.
        /// </summary>
        private Dictionary<KeyValuePair<UInt64, DeviceData>, DeviceStatHandler> m_kStatHandlers =
            new Dictionary<KeyValuePair<UInt64, DeviceData>, DeviceStatHandler>();
        /// <summary>
        /// OpCode to its handler, filled once in the constructor and only read afterwards.
        /// </summary>
        private Dictionary<OpCode, IMessageHandler> m_kHandlers = new Dictionary<OpCode, IMessageHandler>();

        /// <summary>
        /// The UI thread's context, captured by Start; Run posts every received message and each
        /// link loss through it.
        /// </summary>
        private SynchronizationContext m_kContext;
        /// <summary>
        /// Guards m_kStream, so Run can set or clear it while the UI thread sends.
        /// </summary>
        private object m_kSendLock = new object();
        /// <summary>
        /// The open socket stream, or null while there is no link; SendFrame drops messages while
        /// it is null.
        /// </summary>
        private Stream m_kStream;

        private QUARALORInterface()
        {
            m_kHandlers[OpCode.SMsg_Hello] = new Handlers.HelloHandler();
            m_kHandlers[OpCode.SMsg_NewEvent] = new Handlers.EventHandler();
            m_kHandlers[OpCode.SMsg_DeviceStat] = new Handlers.DeviceStatsHandler();
            m_kHandlers[OpCode.SMsg_BwcStats] = new Handlers.BwcStatsHandler();
            m_kHandlers[OpCode.SMsg_BwcAppList] = new Handlers.BwcAppListHandler();
            m_kHandlers[OpCode.SMsg_BwcAddApp] = new Handlers.BwcAppHandler(AppContainer.AppAction.Add);
            m_kHandlers[OpCode.SMsg_BwcModApp] = new Handlers.BwcAppHandler(AppContainer.AppAction.Modify);
            m_kHandlers[OpCode.SMsg_BwcDelApp] = new Handlers.BwcAppDelHandler();
            m_kHandlers[OpCode.SMsg_BwcAppStats] = new Handlers.BwcAppStatsHandler();
            m_kHandlers[OpCode.SMsg_ApClearList] = new Handlers.APClearHandler();
            m_kHandlers[OpCode.SMsg_ApAdd] = new Handlers.APHandler();
            m_kHandlers[OpCode.SMsg_ApUpdate] = new Handlers.APHandler();
            m_kHandlers[OpCode.SMsg_SetPriorityPort] = new Handlers.PriorityPortHandler();
        }

        public BWCGlobalStats GlobalStats
        {
            get { return m_kGlobalStats; }
        }

        /// <summary>
        /// Call from the UI thread; events are raised on it from then on.
        /// </summary>
        public void Start()
        {
            // If the calling thread has no context yet, a WindowsFormsSynchronizationContext is
            // made on it; posts still run only while that thread pumps messages.
            m_kContext = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
            Thread kThread = new Thread(Run);
            // A background thread does not keep the process alive once the main window has closed.
            kThread.IsBackground = true;
            kThread.Name = "QUARALORInterface";
            kThread.Start();
        }

        public bool IsRunning()
        {
            return m_bRunning;
        }

        private void Run()
        {
            while (true)
            {
                try
                {
                    // Each attempt uses a new TcpClient, which is disposed when an exception ends
                    // the inner loop.
                    using (TcpClient kClient = new TcpClient())
                    {
                        // The port is read from Settings on each attempt; a refused connect throws
                        // and falls through to the retry below.
                        kClient.Connect(IPAddress.Loopback, Settings.GetServicePort());
                        BinaryReader kReader = new BinaryReader(kClient.GetStream());
                        lock (m_kSendLock)
                        {
                            // The stream is set under the lock, so SendFrame on the UI thread sees
                            // it only once the connection is made.
                            m_kStream = kClient.GetStream();
                        }
                        // The first message on a new link is a ping with no payload, sent from
                        // this thread through the same locked SendFrame.
                        Send(OpCode.CMsg_Ping, null);

                        while (true)
                        {
                            // Each frame starts with its length: a length of 12 is followed by 12
                            // bytes, the first 4 of them the OpCode. ReadInt32 throws at the end
                            // of the stream, which ends the link.
                            int iLength = kReader.ReadInt32();
                            byte[] aMessage = kReader.ReadBytes(iLength);
                            // ReadBytes returns fewer bytes when the stream ends mid-message, and
                            // that too is treated as the end of the link.
                            if (aMessage.Length < iLength)
                            {
                                throw new EndOfStreamException();
                            }
                            // The bytes are handled later on the UI thread, and this thread goes
                            // straight back to reading.
                            m_kContext.Post(Dispatch, aMessage);
                        }
                    }
                }
                catch (Exception _e)
                {
                    // Any failure while connecting, reading or closing lands here and is only
                    // logged.
                    QUARALORTrace.DMsg("QUARALORInterface - link: " + _e.Message);
                }

                lock (m_kSendLock)
                {
                    // The stream is cleared before OnLinkLost is posted, so sends made from this
                    // point on are dropped.
                    m_kStream = null;
                }
                // Posted even when the connect itself failed; OnLinkLost ignores it unless the
                // link had said hello.
                m_kContext.Post(OnLinkLost, null);
                Thread.Sleep(RECONNECT_MS);
            }
        }

        private void Dispatch(object _kMessage)
        {
            // Each message has its own reader over its own bytes, so a handler cannot read into
            // the next message.
            BinaryReader kReader = new BinaryReader(new MemoryStream((byte[])_kMessage));
            OpCode eOpCode = (OpCode)kReader.ReadInt32();

            IMessageHandler kHandler;
            // Unknown opcodes are logged and skipped, and the link stays up.
            if (!m_kHandlers.TryGetValue(eOpCode, out kHandler))
            {
                QUARALORTrace.DMsg("QUARALORInterface - no handler for " + eOpCode);
                return;
            }

            try
            {
                // A handler replies by writing to this buffer; anything written is sent back as
                // one frame, so a reply must begin with its own OpCode.
                MemoryStream kReply = new MemoryStream();
                kHandler.OnMessage(kReader, new BinaryWriter(kReply));
                if (kReply.Length > 0)
                {
                    SendFrame(kReply.ToArray());
                }
            }
            catch (Exception _e)
            {
                // A handler that throws is logged with the full exception and its reply is
                // dropped; later messages still run.
                QUARALORTrace.DMsg("QUARALORInterface - " + eOpCode + ": " + _e);
            }

            // OnConnected runs after the hello handler, even if that handler threw, so
            // registrations are sent on every hello.
            if (eOpCode == OpCode.SMsg_Hello)
            {
                OnConnected();
            }
        }

        private void OnConnected()
        {
            m_bRunning = true;
            // Bandwidth limits and application updates are requested again on each new link;
            // neither request has a payload.
            Send(OpCode.CMsg_RegisterBwcStats, null);
            Send(OpCode.CMsg_RegisterBwcApps, null);

            // The service forgets the registrations with the link, so they are made again.
            foreach (KeyValuePair<UInt64, DeviceData> kKey in RegisteredStats())
            {
                SendStatRegistration(OpCode.CMsg_RegisterDeviceStat, kKey.Key, kKey.Value);
            }
        }

        private void OnLinkLost(object _kState)
        {
            // A link that never said hello, such as a refused connect, raises nothing, so repeated
            // failures while the service is down stay quiet.
            if (!m_bRunning)
            {
                return;
            }
            m_bRunning = false;
            Disconnected?.Invoke(this, EventArgs.Empty);

            // Each adapter is reported lost through OnEvent, which removes it from m_kDevices, so
            // the loop runs over a copy.
            foreach (DeviceEventArgs kDevice in m_kDevices.ToArray())
            {
                OnEvent(DeviceEventType.LostDevice, kDevice.DeviceId, kDevice.Type, kDevice.Name, kDevice.Priority);
            }
        }

        //--------------------------------------------------------------
        // Devices
        //--------------------------------------------------------------
        public void OnEvent(DeviceEventType _eEvent, UInt64 _uDeviceId, DeviceType _eType, string _sName, int _iPriority)
        {
            DeviceEventArgs kArgs = new DeviceEventArgs(_eEvent, _uDeviceId, _eType, _sName, _iPriority);

            // Only these three events change the adapter list; all others are passed straight on
            // to Events.
            if (_eEvent == DeviceEventType.AcquiredDevice || _eEvent == DeviceEventType.LostDevice
                || _eEvent == DeviceEventType.PriorityChange)
            {
                // The old entry is removed first, so an acquire or priority change replaces it
                // rather than adding a duplicate; a lost event leaves it out.
                m_kDevices.RemoveAll(d => d.DeviceId == _uDeviceId);
                if (_eEvent != DeviceEventType.LostDevice)
                {
                    m_kDevices.Add(kArgs);
                    // The list is sorted by ascending Priority after each change, so
                    // GetDeviceIndex returns rank order. List.Sort is not stable, so adapters with
                    // equal priority may swap places.
                    m_kDevices.Sort((a, b) => a.Priority.CompareTo(b.Priority));
                }
            }

            Events?.Invoke(this, kArgs);
        }

        public DeviceInfo GetDevice(UInt64 _uDeviceId)
        {
            int iIndex = GetDeviceIndex(_uDeviceId);
            // A result of -1 from GetDeviceIndex means an unknown id, which returns null.
            return iIndex < 0 ? null : m_kDevices[iIndex].GetInfo();
        }

        public int GetDeviceIndex(UInt64 _uDeviceId)
        {
            return m_kDevices.FindIndex(d => d.DeviceId == _uDeviceId);
        }

        public void RegisterDeviceStat(UInt64 _uDeviceId, DeviceData _eData, DeviceStatHandler _kHandler)
        {
            KeyValuePair<UInt64, DeviceData> kKey = new KeyValuePair<UInt64, DeviceData>(_uDeviceId, _eData);
            lock (m_kStatHandlers)
            {
                DeviceStatHandler kHandlers;
                m_kStatHandlers.TryGetValue(kKey, out kHandlers);
                // Handlers are combined into one delegate, so registering the same handler twice
                // means it is called twice; with no entry yet, null plus the handler is just the
                // handler.
                m_kStatHandlers[kKey] = kHandlers + _kHandler;
            }
            // Each registration asks again, so a new handler gets the current value.
            SendStatRegistration(OpCode.CMsg_RegisterDeviceStat, _uDeviceId, _eData);
        }

        public void UnRegisterDeviceStat(UInt64 _uDeviceId, DeviceData _eData, DeviceStatHandler _kHandler)
        {
            KeyValuePair<UInt64, DeviceData> kKey = new KeyValuePair<UInt64, DeviceData>(_uDeviceId, _eData);
            lock (m_kStatHandlers)
            {
                DeviceStatHandler kHandlers;
                if (!m_kStatHandlers.TryGetValue(kKey, out kHandlers))
                {
                    return;
                }
                // Removing the last handler leaves null, which drops the key and tells the service
                // to stop; while other handlers remain, the service is not told.
                kHandlers -= _kHandler;
                if (kHandlers != null)
                {
                    m_kStatHandlers[kKey] = kHandlers;
                    return;
                }
                m_kStatHandlers.Remove(kKey);
            }
            SendStatRegistration(OpCode.CMsg_UnRegisterDeviceStat, _uDeviceId, _eData);
        }

        internal void OnDeviceStat(Handlers.DeviceStat _kStat)
        {
            DeviceStatHandler kHandlers;
            lock (m_kStatHandlers)
            {
                // Only the lookup is locked; the handlers run outside the lock, so one of them can
                // register or unregister without deadlocking.
                m_kStatHandlers.TryGetValue(new KeyValuePair<UInt64, DeviceData>(_kStat.DeviceId, _kStat.DataType), out kHandlers);
            }
            // A stat for a device and code with no registered handler is dropped.
            kHandlers?.Invoke(new DeviceStatArgs(_kStat.DeviceId, _kStat.DataType, _kStat));
        }

        private KeyValuePair<UInt64, DeviceData>[] RegisteredStats()
        {
            lock (m_kStatHandlers)
            {
                return new List<KeyValuePair<UInt64, DeviceData>>(m_kStatHandlers.Keys).ToArray();
            }
        }

        private void SendStatRegistration(OpCode _eOpCode, UInt64 _uDeviceId, DeviceData _eData)
        {
            // The payload is the device id as UInt64 followed by the code as Int32, the same
            // layout DeviceStatsHandler reads at the start of a stat.
            Send(_eOpCode, w => { w.Write(_uDeviceId); w.Write((int)_eData); });
        }

        //--------------------------------------------------------------
        // Access points
        //--------------------------------------------------------------
        public void ClearAPList()
        {
            m_kAccessPoints.Clear();
            AccessPointsChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void UpdateAccessPoint(AccessPoint _kAccessPoint)
        {
            // Entries are keyed by sKey, so an update for a known key replaces its entry; every
            // change raises AccessPointsChanged.
            m_kAccessPoints[_kAccessPoint.sKey] = _kAccessPoint;
            AccessPointsChanged?.Invoke(this, EventArgs.Empty);
        }

        //--------------------------------------------------------------
        // Bandwidth control
        //--------------------------------------------------------------
        internal void OnBwcStats(int _iUpLimit, int _iDownLimit, bool _bEnabled)
        {
            // The single BWCGlobalStats object is updated in place and passed in the event args,
            // so anyone holding GlobalStats sees the new limits.
            m_kGlobalStats.Update(_iUpLimit, _iDownLimit, _bEnabled);
            BwcGlobalStatsChanged?.Invoke(this, new BWCGlobalStatsEventArgs(m_kGlobalStats));
        }

        public void SendGlobalBWCStats()
        {
            // Sends whatever m_kGlobalStats currently holds, in the same order BwcStatsHandler
            // reads the limits.
            Send(OpCode.CMsg_BwcSetGlobalStats, w =>
            {
                w.Write(m_kGlobalStats.UpLimit);
                w.Write(m_kGlobalStats.DownLimit);
                w.Write(m_kGlobalStats.Enabled);
            });
        }

        public void SendAppStats(App _kApp)
        {
            Send(OpCode.CMsg_BwcSetAppStats, w =>
            {
                // Fields go in the order BwcAppHandler reads them; a null description is sent as
                // an empty string because BinaryWriter cannot write a null string.
                w.Write(_kApp.m_sKey);
                w.Write(_kApp.m_sDesc ?? "");
                w.Write(_kApp.m_uDeviceId);
                w.Write(_kApp.m_iPriority);
                w.Write(_kApp.m_iUp);
                w.Write(_kApp.m_iDown);
                w.Write(_kApp.m_bOnline);
                w.Write(_kApp.m_bHidden);
                w.Write(_kApp.m_bBlocked);
            });
        }

        public void UpdatePriorityPort(bool _bOn)
        {
            // Only stores the flag; nothing is sent to the service here.
            m_bPriorityPort = _bOn;
        }

        public bool GetPriorityPort()
        {
            return m_bPriorityPort;
        }

        //--------------------------------------------------------------
        // Sending
        //--------------------------------------------------------------
        private void Send(OpCode _eOpCode, Action<BinaryWriter> _kPayload)
        {
            // A message is the OpCode as Int32 followed by whatever the payload action writes; a
            // null action sends the OpCode alone.
            MemoryStream kMessage = new MemoryStream();
            BinaryWriter kWriter = new BinaryWriter(kMessage);
            kWriter.Write((int)_eOpCode);
            _kPayload?.Invoke(kWriter);
            SendFrame(kMessage.ToArray());
        }

        /// <summary>
        /// Frames an OpCode and payload with its length. Nothing is sent while there is no link.
        /// </summary>
        private void SendFrame(byte[] _aMessage)
        {
            lock (m_kSendLock)
            {
                if (m_kStream == null)
                {
                    return;
                }
                try
                {
                    // A 4-byte length comes before the message, so a bare ping frame is 4 + 4 = 8
                    // bytes.
                    m_kStream.Write(BitConverter.GetBytes(_aMessage.Length), 0, 4);
                    m_kStream.Write(_aMessage, 0, _aMessage.Length);
                }
                catch (Exception _e)
                {
                    // A failed write is only logged, and the message is not sent again.
                    QUARALORTrace.DMsg("QUARALORInterface - send: " + _e.Message);
                }
            }
        }
    }
}
