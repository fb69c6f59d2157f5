/*
 * Decodes a network state from one byte cast straight to NetworkState; a byte matching no defined
 * member still yields that numeric enum value.
 */
using System;
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatNetworkState : DeviceStat
    {
        private NetworkState m_eState;

        public NetworkState State { get { return m_eState; } }

        public override void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
            m_eState = (NetworkState)(_kReader.ReadByte());
        }
    }
}
