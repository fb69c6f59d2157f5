/*
 * Records only the device id and statistic kind; Init reads no bytes from the reader.
 */
using System;
using System.IO;

namespace NetworkManager.ServerAPI.Handlers
{
    public class DeviceStatOffloadState : DeviceStat
    {
        public override void Init(UInt64 _iDevId, DeviceData _eData, BinaryReader _kReader)
        {
            base.Init(_iDevId, _eData, _kReader);
        }
    }
}
