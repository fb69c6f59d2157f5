/*
 * Reads an application key from the message and queues a delete action for it on the shared
 * application container; it writes no reply.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    internal class BwcAppDelHandler : IMessageHandler
    {
        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            ServerAPI.BWC.App kApp  = new ServerAPI.BWC.App();
            kApp.m_sKey             = _kReader.ReadString();
			
            ServerAPI.BWC.AppContainer.Instance.PushApp(ServerAPI.BWC.AppContainer.AppAction.Delete, kApp);
        }
    }
}
