/*
 * Logs a debug trace, then clears the shared container's applications; the message body is not
 * read and no reply is written.
 */
using System.IO;

using NetworkManager.Log;

namespace NetworkManager.ServerAPI.Handlers
{
    internal class BwcAppListHandler : IMessageHandler
    {
        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            QUARALORTrace.DMsg("BwcAppListHandler CLEAR");
            ServerAPI.BWC.AppContainer.Instance.ClearApplications();
        }
    }
}
