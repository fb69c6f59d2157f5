using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    /// <summary>
    /// Hello packet message handler.
    /// </summary>
    internal class HelloHandler : IMessageHandler
    {
        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            // Consumed only to advance the stream; the value is not checked.
            _kReader.ReadUInt32();
            
            // The OpCode is written as an Int32, followed by the four-byte marker.
            _kOutput.Write((int)OpCode.CMsg_Version);
            _kOutput.Write(0xF0F0F0F0u);
        }
    }
}
