/*
 * Clears the access point list when this message arrives; it reads no payload and writes no reply.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    internal class APClearHandler : IMessageHandler
    {
        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            QUARALORInterface.Instance.ClearAPList();
        }
    }
}
