// A small stand-in for the network manager service, written from its caller: 002's
// QUARALORInterface and the readers in its ServerAPI/Handlers give the wire format.
// Usage: mono NetworkManagerService.exe <port> <scenario-file>
// Serves one client at a time on 127.0.0.1:<port> and prints one line per message received. It
// takes lines from the scenario file, then the same lines from standard input; each changes what
// the service holds and, once the client has asked for it, sends that to the client. Blank lines
// and lines starting with # are skipped; ids may be written 0x-hex.
//   device <id> <wired|wireless> <priority> <name...>   an adapter is acquired (SMsg_NewEvent)
//   lose <id>                                           the adapter is lost
//   stat <id> <DeviceData> <value>                      a statistic; IPv4 dotted, Mac in hex; sent
//                                                       when the client registers for it and on
//                                                       every later change
//   globalstats <up> <down> <true|false>                the global limits and whether they apply
//   app <key> <device id> <priority> <up> <down> <online> <blocked> <description...>
//                                                       adds an application, or changes one
//   appstats <key> <current up> <current down> <total up> <total down>
//   delapp <key>  |  clearapps                          removes one application, or all
//   ap <name...> <connected true|false>  |  clearaps    adds or updates an access point, or clears
//   priorityport <0|1>
// What the client sends back (global limits, an application's settings) changes the service's own
// state, so a later registration is answered with it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace NetworkManagerService
{
    // Declaration order of 002's ServerAPI.OpCode, from zero.
    enum Op
    {
        CMsg_Ping, SMsg_Hello, CMsg_Version, CMsg_RegisterDeviceStat, CMsg_UnRegisterDeviceStat, SMsg_DeviceStat, SMsg_NewEvent,
        CMsg_RegisterBwcStats, CMsg_UnRegisterBwcStats, SMsg_BwcStats, CMsg_RegisterBwcApps, CMsg_UnRegisterBwcApps,
        SMsg_BwcAppList, SMsg_BwcAddApp, SMsg_BwcDelApp, SMsg_BwcModApp, SMsg_BwcAppStats, CMsg_BwcSetGlobalStats,
        CMsg_BwcSetAppStats, SMsg_Top5Apps, CMsg_ResetAppData, SMsg_ApClearList, SMsg_ApAdd, SMsg_ApUpdate,
        CMsg_ApRemove, CMsg_ApRename, CMsg_ApTouch, CMsg_SetPriorityPort, SMsg_SetPriorityPort,
    }

    // 002's ServerAPI.DeviceData.
    enum Data
    {
        Caps, Type, DevicePriority, AddressIPV4, MaskIPV4, GatewayIPV4, AddressIPV6, MaskIPV6, GatewayIPV6, Mac, LinkSpeed,
        Duplex, BytesRx, BytesTx, PacketsRx, PacketsTx, NetworkState, DriverState, DriverVersion, OffloadState,
        SignalStrength, WirelessMode, WirelessBand, AccessPoint, LinkTx, LinkRx,
    }

    class Device { public ulong Id; public uint Type; public int Prio; public string Name; }

    class App
    {
        public string Key, Desc; public ulong Dev; public int Prio, Up, Down; public bool Online, Hidden, Blocked;
        public int[] Cur; public ulong[] Total;
    }

    static class Program
    {
        const uint Version = 1;
        const uint AcquiredDevice = 0, LostDevice = 1;

        static readonly object s_kLock = new object();
        static readonly List<Device> s_kDevices = new List<Device>();
        static readonly Dictionary<(ulong, Data), byte[]> s_kStats = new Dictionary<(ulong, Data), byte[]>();
        static readonly List<App> s_kApps = new List<App>();
        static readonly List<KeyValuePair<string, bool>> s_kAps = new List<KeyValuePair<string, bool>>();
        static int s_iUp, s_iDown, s_iPriorityPort;
        static bool s_bEnabled;

        // The connected client and what it asked for.
        static Stream s_kStream;
        static bool s_bVersion, s_bBwcStats, s_bBwcApps;
        static readonly HashSet<(ulong, Data)> s_kRegs = new HashSet<(ulong, Data)>();

        static int Main(string[] _aArgs)
        {
            if (_aArgs.Length != 2)
            {
                Console.Error.WriteLine("usage: mono NetworkManagerService.exe <port> <scenario-file>");
                return 2;
            }
            int iLine = 0;
            foreach (string sLine in File.ReadAllLines(_aArgs[1]))
            {
                iLine++;
                try { Apply(sLine); }
                catch (Exception e) { Console.Error.WriteLine("{0}:{1}: {2}: {3}", _aArgs[1], iLine, Why(e), sLine); return 1; }
            }
            var kListener = new TcpListener(IPAddress.Loopback, int.Parse(_aArgs[0]));
            kListener.Start();
            Console.WriteLine("listening on 127.0.0.1:{0}", _aArgs[0]);
            var kServe = new Thread(() => Serve(kListener)) { IsBackground = true };
            kServe.Start();
            string s;
            while ((s = Console.In.ReadLine()) != null)
            {
                try { Apply(s); }
                catch (Exception e) { Console.WriteLine("error: {0}: {1}", Why(e), s); }
            }
            kServe.Join();
            return 0;
        }

        static string Why(Exception e) { return e is IndexOutOfRangeException ? "too few fields" : e.Message; }

        static void Serve(TcpListener _kListener)
        {
            while (true)
            {
                using (TcpClient kClient = _kListener.AcceptTcpClient())
                {
                    Console.WriteLine("client connected from {0}", kClient.Client.RemoteEndPoint);
                    var kReader = new BinaryReader(kClient.GetStream());
                    lock (s_kLock)
                    {
                        s_kStream = kClient.GetStream();
                        s_bVersion = s_bBwcStats = s_bBwcApps = false;
                        s_kRegs.Clear();
                    }
                    try
                    {
                        while (true)
                        {
                            int iLength = kReader.ReadInt32();
                            byte[] aMsg = iLength < 4 ? null : kReader.ReadBytes(iLength);
                            if (aMsg == null || aMsg.Length < iLength)
                                break;
                            lock (s_kLock)
                                Receive(new BinaryReader(new MemoryStream(aMsg)));
                        }
                    }
                    catch (IOException) { }
                    lock (s_kLock)
                        s_kStream = null;
                    Console.WriteLine("client disconnected");
                }
            }
        }

        static string Dev(ulong _uId) { return "0x" + _uId.ToString("X"); }

        static void Receive(BinaryReader r)
        {
            Op eOp = (Op)r.ReadInt32();
            string sOp = Enum.IsDefined(typeof(Op), eOp) ? eOp.ToString() : "opcode " + (int)eOp;
            try
            {
                switch (eOp)
                {
                    case Op.CMsg_Ping:
                        Console.WriteLine("recv " + sOp);
                        Send(Op.SMsg_Hello, w => w.Write(Version));
                        break;
                    case Op.CMsg_Version:
                        Console.WriteLine("recv {0} version=0x{1:X}", sOp, r.ReadUInt32());
                        s_bVersion = true;
                        foreach (Device d in s_kDevices)
                            SendDevice(AcquiredDevice, d);
                        Send(Op.SMsg_ApClearList, w => { });
                        foreach (var a in s_kAps)
                            SendAp(Op.SMsg_ApAdd, a.Key, a.Value);
                        Send(Op.SMsg_SetPriorityPort, w => w.Write(s_iPriorityPort));
                        break;
                    case Op.CMsg_RegisterDeviceStat:
                    case Op.CMsg_UnRegisterDeviceStat:
                        var kKey = (r.ReadUInt64(), (Data)r.ReadInt32());
                        Console.WriteLine("recv {0} dev={1} data={2}", sOp, Dev(kKey.Item1), kKey.Item2);
                        if (eOp == Op.CMsg_UnRegisterDeviceStat)
                            s_kRegs.Remove(kKey);
                        else
                        {
                            // Each registration is answered with the current value.
                            s_kRegs.Add(kKey);
                            if (s_kStats.ContainsKey(kKey))
                                SendStat(kKey);
                        }
                        break;
                    case Op.CMsg_RegisterBwcStats:
                        Console.WriteLine("recv " + sOp);
                        s_bBwcStats = true;
                        SendGlobal();
                        break;
                    case Op.CMsg_RegisterBwcApps:
                        Console.WriteLine("recv " + sOp);
                        s_bBwcApps = true;
                        Send(Op.SMsg_BwcAppList, w => { });
                        foreach (App a in s_kApps)
                            SendApp(Op.SMsg_BwcAddApp, a);
                        foreach (App a in s_kApps.Where(a => a.Cur != null))
                            SendAppStats(a);
                        break;
                    case Op.CMsg_UnRegisterBwcStats:
                    case Op.CMsg_UnRegisterBwcApps:
                        Console.WriteLine("recv " + sOp);
                        if (eOp == Op.CMsg_UnRegisterBwcStats) s_bBwcStats = false; else s_bBwcApps = false;
                        break;
                    case Op.CMsg_BwcSetGlobalStats:
                        s_iUp = r.ReadInt32(); s_iDown = r.ReadInt32(); s_bEnabled = r.ReadBoolean();
                        Console.WriteLine("recv {0} up={1} down={2} enabled={3}", sOp, s_iUp, s_iDown, s_bEnabled);
                        break;
                    case Op.CMsg_BwcSetAppStats:
                        var k = new App
                        {
                            Key = r.ReadString(), Desc = r.ReadString(), Dev = r.ReadUInt64(), Prio = r.ReadInt32(), Up = r.ReadInt32(),
                            Down = r.ReadInt32(), Online = r.ReadBoolean(), Hidden = r.ReadBoolean(), Blocked = r.ReadBoolean(),
                        };
                        Console.WriteLine("recv {0} key={1} desc=\"{2}\" dev={3} prio={4} up={5} down={6} online={7} hidden={8} blocked={9}",
                            sOp, k.Key, k.Desc, Dev(k.Dev), k.Prio, k.Up, k.Down, k.Online, k.Hidden, k.Blocked);
                        int i = s_kApps.FindIndex(a => a.Key == k.Key);
                        if (i < 0)
                            s_kApps.Add(k);
                        else
                        {
                            k.Cur = s_kApps[i].Cur; k.Total = s_kApps[i].Total;
                            s_kApps[i] = k;
                        }
                        break;
                    default:
                        Console.WriteLine("recv {0} ({1} payload bytes, not handled)", sOp, r.BaseStream.Length - 4);
                        break;
                }
            }
            catch (EndOfStreamException)
            {
                Console.WriteLine("recv {0}: payload too short", sOp);
            }
        }

        static void Send(Op _eOp, Action<BinaryWriter> _kBody, string _sWhat = "")
        {
            if (s_kStream == null)
                return;
            var kMsg = new MemoryStream();
            var w = new BinaryWriter(kMsg);
            w.Write(0);
            w.Write((int)_eOp);
            _kBody(w);
            w.Seek(0, SeekOrigin.Begin);
            w.Write((int)kMsg.Length - 4);
            try { s_kStream.Write(kMsg.GetBuffer(), 0, (int)kMsg.Length); }
            catch (IOException) { return; }
            Console.WriteLine(("send " + _eOp + " " + _sWhat).TrimEnd());
        }

        static void SendDevice(uint _uEvent, Device d)
        {
            Send(Op.SMsg_NewEvent, w => { w.Write(_uEvent); w.Write(d.Id); w.Write(d.Type); w.Write(d.Name); w.Write(d.Prio); },
                (_uEvent == AcquiredDevice ? "AcquiredDevice " : "LostDevice ") + Dev(d.Id));
        }

        static void SendStat((ulong, Data) _kKey)
        {
            Send(Op.SMsg_DeviceStat, w => { w.Write(_kKey.Item1); w.Write((int)_kKey.Item2); w.Write(s_kStats[_kKey]); },
                Dev(_kKey.Item1) + " " + _kKey.Item2);
        }

        static void SendGlobal() { Send(Op.SMsg_BwcStats, w => { w.Write(s_iUp); w.Write(s_iDown); w.Write(s_bEnabled); }); }

        static void SendApp(Op _eOp, App a)
        {
            Send(_eOp, w =>
            {
                w.Write(a.Key); w.Write(a.Desc); w.Write(a.Dev); w.Write(a.Prio); w.Write(a.Up); w.Write(a.Down);
                w.Write(a.Online); w.Write(a.Hidden); w.Write(a.Blocked);
            }, a.Key);
        }

        static void SendAppStats(App a)
        {
            Send(Op.SMsg_BwcAppStats, w => { w.Write(a.Key); w.Write(a.Cur[0]); w.Write(a.Cur[1]); w.Write(a.Total[0]); w.Write(a.Total[1]); }, a.Key);
        }

        static void SendAp(Op _eOp, string _sName, bool _bConnected)
        {
            Send(_eOp, w => { w.Write(_sName); w.Write(_sName); w.Write(_bConnected); }, _sName);
        }

        static ulong U64(string s) { return s.StartsWith("0x") ? Convert.ToUInt64(s.Substring(2), 16) : ulong.Parse(s); }

        // The value bytes of a stat, as the client's reader for that DeviceData reads them.
        static byte[] Encode(Data _eData, string v)
        {
            var kOut = new MemoryStream();
            var w = new BinaryWriter(kOut);
            switch (_eData)
            {
                case Data.DevicePriority: case Data.LinkSpeed: case Data.Duplex: case Data.SignalStrength: case Data.LinkTx: case Data.LinkRx:
                    w.Write(int.Parse(v)); break;
                case Data.AddressIPV4: case Data.MaskIPV4: case Data.GatewayIPV4:
                    byte[] b = v.Split('.').Select(byte.Parse).ToArray();
                    if (b.Length != 4)
                        throw new FormatException("not a dotted IPv4 address");
                    w.Write((uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3])); break;
                case Data.Mac:
                    w.Write(Convert.ToUInt64(v.Replace(":", "").Replace("-", ""), 16)); break;
                case Data.BytesRx: case Data.BytesTx:
                    w.Write(U64(v)); break;
                case Data.NetworkState: case Data.DriverState:
                    w.Write(byte.Parse(v)); break;
                case Data.DriverVersion:
                    w.Write(checked((uint)U64(v))); break;
                case Data.OffloadState:
                    break;
                case Data.WirelessMode: case Data.WirelessBand: case Data.AccessPoint:
                    w.Write(v); break;
                default:
                    throw new FormatException(_eData + " has no reader in the client, so the service sends none");
            }
            return kOut.ToArray();
        }

        static void Apply(string _sLine)
        {
            string sLine = _sLine.Trim();
            if (sLine.Length == 0 || sLine.StartsWith("#"))
                return;
            string[] t = sLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // The last argument of these forms is the rest of the line.
            Func<int, string> Rest = n => sLine.Split((char[])null, n + 1, StringSplitOptions.RemoveEmptyEntries)[n].Trim();
            lock (s_kLock)
            {
                switch (t[0])
                {
                    case "device":
                    {
                        if (t[2] != "wired" && t[2] != "wireless")
                            throw new FormatException("device type is wired or wireless");
                        var d = new Device { Id = U64(t[1]), Type = t[2] == "wired" ? 0u : 1u, Prio = int.Parse(t[3]), Name = Rest(4) };
                        s_kDevices.RemoveAll(x => x.Id == d.Id);
                        s_kDevices.Add(d);
                        if (s_bVersion)
                            SendDevice(AcquiredDevice, d);
                        break;
                    }
                    case "lose":
                    {
                        Device d = s_kDevices.Find(x => x.Id == U64(t[1])) ?? throw new FormatException("no device " + t[1]);
                        s_kDevices.Remove(d);
                        if (s_bVersion)
                            SendDevice(LostDevice, d);
                        break;
                    }
                    case "stat":
                    {
                        var kKey = (U64(t[1]), (Data)Enum.Parse(typeof(Data), t[2], true));
                        s_kStats[kKey] = Encode(kKey.Item2, t.Length > 3 ? Rest(3) : "");
                        if (s_kRegs.Contains(kKey))
                            SendStat(kKey);
                        break;
                    }
                    case "globalstats":
                        s_iUp = int.Parse(t[1]); s_iDown = int.Parse(t[2]); s_bEnabled = bool.Parse(t[3]);
                        if (s_bBwcStats)
                            SendGlobal();
                        break;
                    case "app":
                    {
                        var a = new App
                        {
                            Key = t[1], Dev = U64(t[2]), Prio = int.Parse(t[3]), Up = int.Parse(t[4]), Down = int.Parse(t[5]),
                            Online = bool.Parse(t[6]), Blocked = bool.Parse(t[7]), Desc = Rest(8),
                        };
                        int i = s_kApps.FindIndex(x => x.Key == a.Key);
                        if (i >= 0)
                        {
                            a.Hidden = s_kApps[i].Hidden; a.Cur = s_kApps[i].Cur; a.Total = s_kApps[i].Total;
                            s_kApps[i] = a;
                        }
                        else
                            s_kApps.Add(a);
                        if (s_bBwcApps)
                            SendApp(i >= 0 ? Op.SMsg_BwcModApp : Op.SMsg_BwcAddApp, a);
                        break;
                    }
                    case "appstats":
                    {
                        App a = s_kApps.Find(x => x.Key == t[1]) ?? throw new FormatException("no app " + t[1]);
                        a.Cur = new[] { int.Parse(t[2]), int.Parse(t[3]) };
                        a.Total = new[] { U64(t[4]), U64(t[5]) };
                        if (s_bBwcApps)
                            SendAppStats(a);
                        break;
                    }
                    case "delapp":
                        if (s_kApps.RemoveAll(x => x.Key == t[1]) == 0)
                            throw new FormatException("no app " + t[1]);
                        if (s_bBwcApps)
                            Send(Op.SMsg_BwcDelApp, w => w.Write(t[1]), t[1]);
                        break;
                    case "clearapps":
                        s_kApps.Clear();
                        if (s_bBwcApps)
                            Send(Op.SMsg_BwcAppList, w => { });
                        break;
                    case "ap":
                    {
                        // The name may hold spaces: it is everything before the last field.
                        string sName = sLine.Substring(2, sLine.Length - 2 - t[t.Length - 1].Length).Trim();
                        bool bConnected = bool.Parse(t[t.Length - 1]);
                        int i = s_kAps.FindIndex(x => x.Key == sName);
                        if (i >= 0)
                            s_kAps[i] = new KeyValuePair<string, bool>(sName, bConnected);
                        else
                            s_kAps.Add(new KeyValuePair<string, bool>(sName, bConnected));
                        if (s_bVersion)
                            SendAp(i >= 0 ? Op.SMsg_ApUpdate : Op.SMsg_ApAdd, sName, bConnected);
                        break;
                    }
                    case "clearaps":
                        s_kAps.Clear();
                        if (s_bVersion)
                            Send(Op.SMsg_ApClearList, w => { });
                        break;
                    case "priorityport":
                        s_iPriorityPort = int.Parse(t[1]);
                        if (s_bVersion)
                            Send(Op.SMsg_SetPriorityPort, w => w.Write(s_iPriorityPort));
                        break;
                    default:
                        throw new FormatException("unknown line");
                }
            }
        }
    }
}
