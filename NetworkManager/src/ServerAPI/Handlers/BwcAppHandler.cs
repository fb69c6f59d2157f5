/*
 * Reads an application's settings from a message and pushes them to AppContainer with the action
 * fixed at construction, Add or Modify; the container treats both the same way.
 */
using System.IO;

using NetworkManager.ServerAPI.BWC;

namespace NetworkManager.ServerAPI.Handlers
{
    /// <summary>
    /// Reads a whole application record; the same payload adds (SMsg_BwcAddApp) or modifies
    /// (SMsg_BwcModApp) an application.
    /// </summary>
    internal class BwcAppHandler : IMessageHandler
    {
        /// <summary>
        /// QUARALORInterface makes one handler for each of the two opcodes, passing a different
        /// action to each.
        /// </summary>
        private AppContainer.AppAction m_eAction;

        public BwcAppHandler(AppContainer.AppAction _eAction)
        {
            m_eAction = _eAction;
        }

        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            // Fields must be read in exactly the order they were written; it is the order
            // SendAppStats uses, and the traffic fields stay zero.
            App kApp = new App();
            kApp.m_sKey = _kReader.ReadString();
            kApp.m_sDesc = _kReader.ReadString();
            kApp.m_uDeviceId = _kReader.ReadUInt64();
            kApp.m_iPriority = _kReader.ReadInt32();
            kApp.m_iUp = _kReader.ReadInt32();
            kApp.m_iDown = _kReader.ReadInt32();
            kApp.m_bOnline = _kReader.ReadBoolean();
            kApp.m_bHidden = _kReader.ReadBoolean();
            kApp.m_bBlocked = _kReader.ReadBoolean();

            AppContainer.Instance.PushApp(m_eAction, kApp);
        }
    }
}
