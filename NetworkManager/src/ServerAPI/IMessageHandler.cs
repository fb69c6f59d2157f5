/*
 * Internal contract that handles one message by reading from a BinaryReader and writing to a
 * BinaryWriter.
 */
namespace NetworkManager.ServerAPI
{
    using System.IO;

    internal interface IMessageHandler
    {
        void OnMessage(BinaryReader _kInput, BinaryWriter _kOutput);
    };
}
