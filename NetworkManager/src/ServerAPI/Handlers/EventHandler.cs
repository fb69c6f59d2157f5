/*
 * Decodes a device event message field by field, logs the device id and priority, and forwards all
 * decoded values to the interface singleton's event handler.
 */
using System;
using System.IO;

using NetworkManager.Log;

namespace NetworkManager.ServerAPI.Handlers
{
    internal class EventHandler : IMessageHandler
    {
        void IMessageHandler.OnMessage(BinaryReader _kReader, BinaryWriter _kOutput)
        {
            // The read order is fixed: event type, device id, device type, name, then priority;
            // both enums are cast directly from unsigned 32-bit values.
            DeviceEventType eEventType  = (DeviceEventType)_kReader.ReadUInt32();
            ulong           uDeviceId   = _kReader.ReadUInt64();
            DeviceType      eDeviceType = (DeviceType)_kReader.ReadUInt32();
            string          sDeviceName = _kReader.ReadString();
            int             iPrio       = _kReader.ReadInt32();
			
            // Acquired-device events and all other event types differ only in the log marker.
            if(eEventType == DeviceEventType.AcquiredDevice)
            {
                QUARALORTrace.DMsg("*]]]]]]]]]]]]]]]]]]]]]]]]]]]]]]]]]] Device Priority: " + uDeviceId + " p=" + iPrio);
            }
            else
            {
                QUARALORTrace.DMsg("<---------------------------------- Device Priority: " + uDeviceId + " p=" + iPrio);
            }

            QUARALORInterface.Instance.OnEvent(eEventType, uDeviceId, eDeviceType, sDeviceName, iPrio);
        }
    }
}
