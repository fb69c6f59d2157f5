/*
 * Joins the real client to a loopback TCP listener owned by the test and plays the service's side
 * of the connection. The constructor stores the listener's port as ServicePort under the HKCU key,
 * then calls QUARALORInterface.Instance.Start on an STA thread that afterwards runs a message
 * loop. It then accepts the connection, starts a reader thread and answers the handshake in the
 * order the client sends it. Frames in both directions are an int32 length, then an int32 OpCode
 * and its payload. The reader queues incoming frames for Expect and Drain, while Ui and WaitFor
 * run code on the client's UI thread through the fixture's form.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NetworkManager.ServerAPI;
using Xunit;

namespace NetworkManager.Tests
{
    /// <summary>
    /// The client as the program joins it: QUARALORInterface started on a UI thread of its own,
    /// connected to a loopback service inside the test that has answered the handshake.
    /// </summary>
    public class ClientFixture : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back from LocalEndpoint once the
        /// listener has started.
        /// </summary>
        private TcpListener m_kListener = new TcpListener(IPAddress.Loopback, 0);
        private Stream m_kStream;
        private BlockingCollection<byte[]> m_kReceived = new BlockingCollection<byte[]>();
        /// <summary>
        /// Created on the UI thread and used only as the target of Invoke.
        /// </summary>
        private Form m_kUi;

        public ClientFixture()
        {
            m_kListener.Start();
            using (RegistryKey kKey = Registry.CurrentUser.CreateSubKey(@"Software\Talvavan\QUARALOR"))
            {
                kKey.SetValue("ServicePort", ((IPEndPoint)m_kListener.LocalEndpoint).Port);
            }

            // Holds the constructor until the form exists and Start has returned, so m_kUi is set
            // before any Invoke.
            ManualResetEvent kReady = new ManualResetEvent(false);
            Thread kThread = new Thread(() =>
            {
                m_kUi = new Form();
                // Reading Handle creates the window handle, which Invoke on this form needs.
                IntPtr hHandle = m_kUi.Handle;
                QUARALORInterface.Instance.Start();
                kReady.Set();
                // A message loop with no main form; it runs until Application.ExitThread is
                // invoked from Dispose.
                Application.Run();
            });
            kThread.SetApartmentState(ApartmentState.STA);
            // A background thread cannot keep the test process alive.
            kThread.IsBackground = true;
            kThread.Start();
            kReady.WaitOne();

            // Blocks until the client started above connects.
            m_kStream = m_kListener.AcceptTcpClient().GetStream();
            new Thread(Read) { IsBackground = true }.Start();

            // Each Expect skips frames of other kinds, so these lines only require that these
            // messages arrive in this relative order.
            Expect(OpCode.CMsg_Ping);
            Send(OpCode.SMsg_Hello, w => w.Write(7u));
            Assert.Equal(0xF0F0F0F0u, Expect(OpCode.CMsg_Version).ReadUInt32());
            Expect(OpCode.CMsg_RegisterBwcStats);
            Expect(OpCode.CMsg_RegisterBwcApps);
            WaitFor(() => QUARALORInterface.Instance.IsRunning());
        }

        /// <summary>
        /// Reads frames until a read fails, for example when the stream ends; a length prefix of n
        /// yields the next n bytes, which begin with the OpCode.
        /// </summary>
        private void Read()
        {
            BinaryReader kReader = new BinaryReader(m_kStream);
            try
            {
                while (true)
                {
                    m_kReceived.Add(kReader.ReadBytes(kReader.ReadInt32()));
                }
            }
            catch (Exception)
            {
                // The link ends with the run.
            }
        }

        public void Send(OpCode _eOpCode, Action<BinaryWriter> _kPayload)
        {
            // The length prefix counts the 4-byte OpCode plus the payload, the same framing Read
            // takes apart.
            MemoryStream kMessage = new MemoryStream();
            BinaryWriter kWriter = new BinaryWriter(kMessage);
            kWriter.Write((int)_eOpCode);
            _kPayload(kWriter);
            byte[] aMessage = kMessage.ToArray();
            m_kStream.Write(BitConverter.GetBytes(aMessage.Length), 0, 4);
            m_kStream.Write(aMessage, 0, aMessage.Length);
        }

        /// <summary>
        /// The payload of the next message the client sends with this OpCode; others are skipped.
        /// </summary>
        public BinaryReader Expect(OpCode _eOpCode)
        {
            byte[] aMessage;
            // Each wait lasts up to 5000 ms and restarts after every skipped frame, so a stream of
            // unrelated frames stretches the total time; skipped frames are gone for later calls.
            while (m_kReceived.TryTake(out aMessage, 5000))
            {
                BinaryReader kReader = new BinaryReader(new MemoryStream(aMessage));
                if ((OpCode)kReader.ReadInt32() == _eOpCode)
                {
                    return kReader;
                }
            }
            throw new TimeoutException("the client sent no " + _eOpCode);
        }

        public void Drain()
        {
            byte[] aMessage;
            // Discards frames until none arrives for 200 ms.
            while (m_kReceived.TryTake(out aMessage, 200)) { }
        }

        public T Ui<T>(Func<T> _kCall)
        {
            // Invoke runs the delegate on the UI thread and waits for it, returning its result as
            // object, hence the cast.
            return (T)m_kUi.Invoke(_kCall);
        }

        public void Ui(Action _kCall)
        {
            m_kUi.Invoke(_kCall);
        }

        public void WaitFor(Func<bool> _kCondition)
        {
            // Polls up to 250 times with 20 ms pauses, about 5 s, evaluating the condition on the
            // UI thread; the last Assert reports a failure with a message.
            for (int i = 0; i < 250; i++)
            {
                if (Ui(_kCondition))
                {
                    return;
                }
                Thread.Sleep(20);
            }
            Assert.True(Ui(_kCondition), "condition not met in time");
        }

        public void SendDevice(DeviceEventType _eEvent, UInt64 _uId, DeviceType _eType, string _sName, int _iPriority)
        {
            // Field order is event, id, type, name and priority, with the name as a
            // length-prefixed BinaryWriter string.
            Send(OpCode.SMsg_NewEvent, w =>
            {
                w.Write((uint)_eEvent);
                w.Write(_uId);
                w.Write((uint)_eType);
                w.Write(_sName);
                w.Write(_iPriority);
            });
        }

        public void Dispose()
        {
            m_kListener.Stop();
            m_kUi.Invoke(new Action(Application.ExitThread));
        }
    }

    /// <summary>
    /// Every class marked [Collection("client")] shares this one fixture and its connection, and
    /// xUnit runs those classes one at a time.
    /// </summary>
    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<ClientFixture> { }
}
