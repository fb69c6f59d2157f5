/*
 * Reads one access point's name, key and connected flag from a message and hands it to
 * QUARALORInterface, which stores it by key, replacing any earlier entry, and raises
 * AccessPointsChanged.
 */
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    /// <summary>
    /// Adds (SMsg_ApAdd) or updates (SMsg_ApUpdate) one access point, by key.
    /// </summary>
    internal class APHandler : IMessageHandler
    {
        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            QUARALORInterface.AccessPoint kAccessPoint = new QUARALORInterface.AccessPoint();
            kAccessPoint.sName = _kReader.ReadString();
            kAccessPoint.sKey = _kReader.ReadString();
            kAccessPoint.bConnected = _kReader.ReadBoolean();

            QUARALORInterface.Instance.UpdateAccessPoint(kAccessPoint);
        }
    }
}
