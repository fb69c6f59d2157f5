/*
 * Reads one application's current and total traffic into a new App that carries only its key and
 * those figures, then pushes it as Stats, so AppContainer copies the figures into the stored App
 * when the key is known.
 */
using System.IO;

using NetworkManager.ServerAPI.BWC;

namespace NetworkManager.ServerAPI.Handlers
{
    internal class BwcAppStatsHandler : IMessageHandler
    {
        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            App kApp = new App();
            kApp.m_sKey = _kReader.ReadString();
            kApp.m_iCurrentUp = _kReader.ReadInt32();
            kApp.m_iCurrentDown = _kReader.ReadInt32();
            kApp.m_uTotalUp = _kReader.ReadUInt64();
            kApp.m_uTotalDown = _kReader.ReadUInt64();

            AppContainer.Instance.PushApp(AppContainer.AppAction.Stats, kApp);
        }
    }
}
