/*
 * Reads a 32-bit value and passes true to the interface only when it equals 1; 0 or any other
 * value passes false.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    /// <summary>
    /// Port priority message handler.
    /// </summary>
    internal class PriorityPortHandler : IMessageHandler
    {
        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            int iPriorityPort    = _kReader.ReadInt32();
            QUARALORInterface.Instance.UpdatePriorityPort( iPriorityPort == 1 );
        }
    }
}
