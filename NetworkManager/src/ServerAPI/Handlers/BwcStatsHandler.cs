/*
 * Reads the global upload and download limits and the enabled flag, and passes them to
 * QUARALORInterface, which stores them and raises BwcGlobalStatsChanged.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    internal class BwcStatsHandler : IMessageHandler
    {
        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            int iUpLimit = _kReader.ReadInt32();
            int iDownLimit = _kReader.ReadInt32();
            bool bEnabled = _kReader.ReadBoolean();

            QUARALORInterface.Instance.OnBwcStats(iUpLimit, iDownLimit, bEnabled);
        }
    }
}
