// Stand-in for the DoNetDrive SDK of the Pro2k face terminals (DoNetDrive.Core): commands, command details,
// connectors and the ConnectorAllocator that runs commands. Commands go to the in-process simulated terminals
// of Simulation/Pro2kTerminal.cs instead of the network.
using System;
using System.Collections.Generic;
using System.Threading;
using DoNetDrive.Core.Command;
using DoNetDrive.Core.Connector;
using DoNetDrive.Core.Connector.UDP;
using DoNetDrive.Core.Connector.TCPClient;
using DoNetDrive.Core.Simulation;
using DoNetDrive.Protocol.OnlineAccess;
using DoNetDrive.Protocol.Door8800;
using DoNetDrive.Protocol.Transaction;

namespace DoNetDrive.Core.Command
{
    public interface INCommandResult { }

    public interface INCommandParameter { }

    public interface INCommand
    {
        INCommandDetail CommandDetail { get; }
        INCommandParameter Parameter { get; }
        INCommandResult getResult();
    }

    public interface INCommandDetail
    {
        INConnectorDetail Connector { get; }
        int Timeout { get; set; }
        int RestartCount { get; set; }
        object UserData { get; set; }
        DateTime BeginTime { get; set; }
        DateTime EndTime { get; set; }
        event INCommandEvent.CommandCompleteEventEventHandler CommandCompleteEvent;
    }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(INCommand command)
        {
            Command = command;
        }

        public INCommand Command { get; }
        public INCommandDetail CommandDetail => Command.CommandDetail;
    }

    /// <summary>The delegates of the command events.</summary>
    public static class INCommandEvent
    {
        public delegate void CommandCompleteEventEventHandler(object sender, CommandEventArgs e);
        public delegate void CommandErrorEventEventHandler(object sender, CommandEventArgs e);
        public delegate void CommandProcessEventEventHandler(object sender, CommandEventArgs e);
        public delegate void CommandTimeoutEventHandler(object sender, CommandEventArgs e);
        public delegate void AuthenticationErrorEventEventHandler(object sender, CommandEventArgs e);
    }

    /// <summary>
    /// A command: its detail (which terminal, timeout), its parameter, and the result the terminal answered.
    /// Execute is what the simulated terminal does with it; a command the simulated terminal does not know
    /// ends with the command error event.
    /// </summary>
    public abstract class AbstractCommand : INCommand
    {
        private INCommandResult mResult;

        protected AbstractCommand() { }

        protected AbstractCommand(INCommandDetail detail, INCommandParameter parameter)
        {
            CommandDetail = detail;
            Parameter = parameter;
        }

        public INCommandDetail CommandDetail { get; }
        public INCommandParameter Parameter { get; }

        public INCommandResult getResult()
        {
            return mResult;
        }

        internal void SetResult(INCommandResult result)
        {
            mResult = result;
        }

        internal virtual INCommandResult Execute(Pro2kTerminal terminal)
        {
            throw new NotSupportedException(GetType().FullName + " is not answered by the simulated terminal");
        }
    }
}

namespace DoNetDrive.Core.Connector
{
    public interface INConnectorDetail
    {
        string GetTypeName();
        string GetKey();
    }

    public interface INConnector
    {
        INConnectorDetail GetConnectorDetail();
        string GetConnectorType();
        IPDetail LocalAddress();
        void AddRequestHandle(object handle);
        void RemoveRequestHandle(Type handleType);
        void OpenForciblyConnect();
    }

    public class IPDetail
    {
        public IPDetail(string addr, int port)
        {
            Addr = addr;
            Port = port;
        }

        public string Addr { get; set; }
        public int Port { get; set; }

        public override string ToString()
        {
            return Addr + ":" + Port;
        }
    }

    public class ServerEventArgs : EventArgs { }

    /// <summary>The delegates of the connector events.</summary>
    public static class INConnectorEvent
    {
        public delegate void ConnectorConnectedEventEventHandler(object sender, INConnectorDetail connector);
        public delegate void ConnectorClosedEventEventHandler(object sender, INConnectorDetail connector);
        public delegate void ConnectorErrorEventEventHandler(object sender, INConnectorDetail connector);
        public delegate void ClientOnlineEventHandler(object sender, ServerEventArgs e);
        public delegate void ClientOfflineEventHandler(object sender, ServerEventArgs e);
        /// <summary>A message a terminal sends on its own (connection test, keep-alive, records), with its SN.</summary>
        public delegate void TransactionMessageEventHandler(INConnectorDetail connector, string sn, AbstractTransaction transaction);
    }

    /// <summary>A connector: a client channel to a terminal, the listening server, or a terminal's node on the server.</summary>
    internal class SimConnector : INConnector
    {
        private readonly List<object> mHandles = new List<object>();
        private readonly INConnectorDetail mDetail;
        private readonly string mType;
        private readonly IPDetail mLocal;

        public SimConnector(INConnectorDetail detail, string type, IPDetail local)
        {
            mDetail = detail;
            mType = type;
            mLocal = local;
        }

        public bool Forcibly { get; private set; }

        public INConnectorDetail GetConnectorDetail() => mDetail;
        public string GetConnectorType() => mType;
        public IPDetail LocalAddress() => mLocal;
        public void OpenForciblyConnect() { Forcibly = true; }

        public void AddRequestHandle(object handle)
        {
            lock (mHandles) { if (!mHandles.Contains(handle)) mHandles.Add(handle); }
        }

        public void RemoveRequestHandle(Type handleType)
        {
            lock (mHandles) { mHandles.RemoveAll(h => handleType.IsInstanceOfType(h)); }
        }

        public object[] Handles()
        {
            lock (mHandles) { return mHandles.ToArray(); }
        }

        /// <summary>Tells the observers attached to this connector what went out and what came in.</summary>
        public void Observe(bool request, string msg)
        {
            foreach (object h in Handles())
            {
                ConnectorObserverHandler o = h as ConnectorObserverHandler;
                if (o != null) o.Raise(this, request, msg);
            }
        }
    }
}

namespace DoNetDrive.Core.Connector.TCPClient
{
    public class TCPClientDetail : INConnectorDetail
    {
        public TCPClientDetail(string addr, int port)
        {
            Addr = addr;
            Port = port;
        }

        public string Addr { get; set; }
        public int Port { get; set; }

        public virtual string GetTypeName() => "TCPClientConnector";
        public virtual string GetKey() => GetTypeName() + "_" + Addr + ":" + Port;
    }
}

namespace DoNetDrive.Core.Connector.UDP
{
    public class UDPClientDetail : TCPClientDetail
    {
        public UDPClientDetail(string addr, int port) : base(addr, port) { }

        public string LocalAddr { get; set; }
        public int LocalPort { get; set; }

        public override string GetTypeName() => "UDPClientConnector";
    }

    /// <summary>The listening UDP port the terminals report to.</summary>
    public class UDPServerDetail : INConnectorDetail
    {
        public UDPServerDetail(string localAddr, int localPort)
        {
            LocalAddr = localAddr;
            LocalPort = localPort;
        }

        public string LocalAddr { get; set; }
        public int LocalPort { get; set; }

        public string GetTypeName() => "UDPServerConnector";
        public string GetKey() => GetTypeName() + "_" + LocalAddr + ":" + LocalPort;
    }

    /// <summary>A terminal seen on the listening port: its address and port.</summary>
    public class UDPServerClientDetail : TCPClientDetail
    {
        public UDPServerClientDetail(string addr, int port) : base(addr, port) { }

        public override string GetTypeName() => "UDPServerClientConnector";
    }
}

namespace DoNetDrive.Core.Connector.TCPServer.Client
{
    public class TCPServerClientDetail : INConnectorDetail
    {
        public IPDetail Remote { get; set; }

        public string GetTypeName() => "TCPServerClientConnector";
        public string GetKey() => GetTypeName() + "_" + Remote;
    }
}

namespace DoNetDrive.Core.Connector.SerialPort
{
    public class SerialPortDetail : INConnectorDetail
    {
        public int Port { get; set; }
        public int Baudrate { get; set; }

        public string GetTypeName() => "SerialPortConnector";
        public string GetKey() => GetTypeName() + "_COM" + Port;
    }
}

namespace DoNetDrive.Core.Log
{
    /// <summary>Where the stand-in writes what it could not do (a failing event handler, an unreadable store file).</summary>
    public static class DriveLog
    {
        public static void Write(string text)
        {
            System.Diagnostics.Trace.WriteLine("DoNetDrive: " + text);
        }
    }
}

namespace DoNetDrive.Core
{
    /// <summary>Observes the traffic of the connectors it is attached to.</summary>
    public class ConnectorObserverHandler
    {
        public delegate void DisposeRequestEventEventHandler(INConnector connector, string msg);
        public delegate void DisposeResponseEventEventHandler(INConnector connector, string msg);

        public event DisposeRequestEventEventHandler DisposeRequestEvent;
        public event DisposeResponseEventEventHandler DisposeResponseEvent;

        internal void Raise(INConnector connector, bool request, string msg)
        {
            try
            {
                if (request) DisposeRequestEvent?.Invoke(connector, msg);
                else DisposeResponseEvent?.Invoke(connector, msg);
            }
            catch (Exception ex)
            {
                Log.DriveLog.Write(ex.ToString());
            }
        }
    }

    /// <summary>
    /// Runs the commands (each on a pool thread) against the terminal their detail names, and raises the
    /// command and connector events. Opening a UDP server connector makes the simulated terminals of the
    /// store report to it: they come online, send a connection test, then a keep-alive every 10 seconds.
    /// </summary>
    public sealed class ConnectorAllocator
    {
        private static readonly ConnectorAllocator mAllocator = new ConnectorAllocator();
        private readonly Dictionary<string, SimConnector> mConnectors = new Dictionary<string, SimConnector>();
        private readonly Dictionary<string, int> mTerminalPorts = new Dictionary<string, int>();
        private readonly Dictionary<string, SimConnector> mOnline = new Dictionary<string, SimConnector>();
        private Timer mKeepAlive;
        private const string TerminalAddr = "127.0.0.1";

        private ConnectorAllocator() { }

        public static ConnectorAllocator GetAllocator()
        {
            return mAllocator;
        }

        public event INCommandEvent.CommandCompleteEventEventHandler CommandCompleteEvent;
        public event INCommandEvent.CommandErrorEventEventHandler CommandErrorEvent;
        public event INCommandEvent.CommandProcessEventEventHandler CommandProcessEvent;
        public event INCommandEvent.CommandTimeoutEventHandler CommandTimeout;
        public event INCommandEvent.AuthenticationErrorEventEventHandler AuthenticationErrorEvent;
        public event INConnectorEvent.ConnectorConnectedEventEventHandler ConnectorConnectedEvent;
        public event INConnectorEvent.ConnectorClosedEventEventHandler ConnectorClosedEvent;
        public event INConnectorEvent.ConnectorErrorEventEventHandler ConnectorErrorEvent;
        public event INConnectorEvent.ClientOnlineEventHandler ClientOnline;
        public event INConnectorEvent.ClientOfflineEventHandler ClientOffline;
        public event INConnectorEvent.TransactionMessageEventHandler TransactionMessage;

        public INConnector GetConnector(INConnectorDetail detail)
        {
            if (detail == null) return null;
            lock (mConnectors)
            {
                SimConnector c;
                return mConnectors.TryGetValue(detail.GetKey(), out c) ? c : null;
            }
        }

        /// <summary>Opens a connector. A UDP server connector starts listening for the terminals.</summary>
        public void OpenConnector(INConnectorDetail detail)
        {
            UDPServerDetail server = detail as UDPServerDetail;
            lock (mConnectors)
            {
                if (mConnectors.ContainsKey(detail.GetKey())) return;
                IPDetail local = server != null ? new IPDetail(server.LocalAddr, server.LocalPort) : new IPDetail("0.0.0.0", 0);
                mConnectors.Add(detail.GetKey(), new SimConnector(detail, detail.GetTypeName(), local));
            }
            Raise(ConnectorConnectedEvent, this, detail);
            if (server != null)
            {
                lock (mOnline)
                {
                    if (mKeepAlive == null) mKeepAlive = new Timer(_ => ScanTerminals(), null, 0, 10000);
                }
            }
        }

        /// <summary>Every terminal of the store reports to the listening port; one whose folder went away goes offline.</summary>
        private void ScanTerminals()
        {
            try
            {
                List<string> present = new List<string>();
                foreach (Pro2kTerminal terminal in Pro2kTerminal.All())
                {
                    present.Add(terminal.SN);
                    SimConnector node;
                    bool isNew = false;
                    lock (mOnline)
                    {
                        if (!mOnline.TryGetValue(terminal.SN, out node))
                        {
                            int port;
                            if (!mTerminalPorts.TryGetValue(terminal.SN, out port))
                            {
                                port = 8101 + mTerminalPorts.Count;
                                mTerminalPorts.Add(terminal.SN, port);
                            }
                            UDPServerClientDetail d = new UDPServerClientDetail(TerminalAddr, port);
                            node = new SimConnector(d, d.GetTypeName(), new IPDetail(TerminalAddr, port));
                            node.AddRequestHandle(new Door8800RequestHandle(DotNetty.Buffers.UnpooledByteBufferAllocator.Default, Door8800RequestHandle.DefaultFactory));
                            mOnline.Add(terminal.SN, node);
                            lock (mConnectors) { mConnectors[d.GetKey()] = node; }
                            isNew = true;
                        }
                    }
                    if (isNew)
                    {
                        Raise(ClientOnline, node, new ServerEventArgs());
                    }
                    // 0xA0: connection test when it comes online, 0x22: keep-alive afterwards.
                    Message(node, terminal.SN, isNew ? (byte)0xA0 : (byte)0x22);
                }
                List<KeyValuePair<string, SimConnector>> gone = new List<KeyValuePair<string, SimConnector>>();
                lock (mOnline)
                {
                    foreach (var kv in mOnline)
                        if (!present.Contains(kv.Key)) gone.Add(kv);
                    foreach (var kv in gone) mOnline.Remove(kv.Key);
                }
                foreach (var kv in gone)
                {
                    lock (mConnectors) { mConnectors.Remove(kv.Value.GetConnectorDetail().GetKey()); }
                    Raise(ClientOffline, kv.Value, new ServerEventArgs());
                }
            }
            catch (Exception ex)
            {
                Log.DriveLog.Write(ex.ToString());
            }
        }

        /// <summary>A message from a terminal goes through the request handles of its node.</summary>
        private void Message(SimConnector node, string sn, byte cmdIndex)
        {
            node.Observe(true, "SN " + sn + " command " + cmdIndex.ToString("X2"));
            foreach (object h in node.Handles())
            {
                Door8800RequestHandle handle = h as Door8800RequestHandle;
                if (handle == null) continue;
                AbstractTransaction tr = handle.Create(sn, cmdIndex, 0);
                if (tr != null)
                {
                    Raise(TransactionMessage, node.GetConnectorDetail(), sn, tr);
                }
            }
        }

        /// <summary>Queues a command; it runs on a pool thread. A null command is ignored.</summary>
        public void AddCommand(INCommand cmd)
        {
            if (cmd == null) return;
            ThreadPool.QueueUserWorkItem(_ => Run(cmd));
        }

        /// <summary>
        /// No packet is sent here. The command's Execute runs against the in-process simulated
        /// terminal whose address, port and SN match the command. When no online terminal matches,
        /// the command sleeps for its Timeout and ends with the timeout event; the real allocator
        /// would instead send the command over its connector and wait for the terminal's reply.
        /// </summary>
        private void Run(INCommand cmd)
        {
            CommandEventArgs e = new CommandEventArgs(cmd);
            INCommandDetail detail = cmd.CommandDetail;
            AbstractCommand command = cmd as AbstractCommand;
            OnlineAccessCommandDetail online = detail as OnlineAccessCommandDetail;
            TCPClientDetail remote = detail == null ? null : detail.Connector as TCPClientDetail;
            if (command == null || online == null || remote == null)
            {
                Raise(CommandErrorEvent, this, e);
                return;
            }
            detail.BeginTime = DateTime.Now;
            SimConnector channel = Channel(remote);

            // The terminal at the remote address answers only to its own SN.
            Pro2kTerminal terminal = null;
            lock (mOnline)
            {
                foreach (var kv in mOnline)
                {
                    TCPClientDetail d = (TCPClientDetail)kv.Value.GetConnectorDetail();
                    if (d.Addr == remote.Addr && d.Port == remote.Port && string.Equals(kv.Key, online.SN, StringComparison.OrdinalIgnoreCase))
                        terminal = Pro2kTerminal.Find(kv.Key);
                }
            }
            channel.Observe(false, cmd.GetType().Name + " to " + remote.Addr + ":" + remote.Port + " SN " + online.SN);
            if (terminal == null)
            {
                Thread.Sleep(Math.Max(0, detail.Timeout));
                detail.EndTime = DateTime.Now;
                Raise(CommandTimeout, this, e);
                return;
            }
            if (!string.Equals(terminal.Password, online.Password, StringComparison.OrdinalIgnoreCase))
            {
                detail.EndTime = DateTime.Now;
                Raise(AuthenticationErrorEvent, this, e);
                return;
            }
            try
            {
                Raise(CommandProcessEvent, this, e);
                INCommandResult result;
                lock (terminal.Lock)
                {
                    result = command.Execute(terminal);
                }
                command.SetResult(result);
                detail.EndTime = DateTime.Now;
                channel.Observe(true, cmd.GetType().Name + " answered by SN " + terminal.SN);
            }
            catch (Exception ex)
            {
                Log.DriveLog.Write(ex.ToString());
                detail.EndTime = DateTime.Now;
                Raise(CommandErrorEvent, this, e);
                return;
            }
            Raise(CommandCompleteEvent, this, e);
            online.RaiseComplete(this, e);
        }

        /// <summary>The client channel of a remote address, opened on first use.</summary>
        private SimConnector Channel(TCPClientDetail remote)
        {
            SimConnector c;
            bool opened = false;
            lock (mConnectors)
            {
                if (!mConnectors.TryGetValue(remote.GetKey(), out c))
                {
                    UDPClientDetail u = remote as UDPClientDetail;
                    c = new SimConnector(remote, remote.GetTypeName(), new IPDetail(u?.LocalAddr ?? "0.0.0.0", u?.LocalPort ?? 0));
                    mConnectors.Add(remote.GetKey(), c);
                    opened = true;
                }
            }
            if (opened) Raise(ConnectorConnectedEvent, this, remote);
            return c;
        }

        /// <summary>
        /// Calls each handler of an event in turn. A handler that fails must not stop the others nor take the
        /// pool thread (and the process) down.
        /// </summary>
        internal static void Raise(Delegate handlers, params object[] args)
        {
            if (handlers == null) return;
            foreach (Delegate h in handlers.GetInvocationList())
            {
                try
                {
                    h.DynamicInvoke(args);
                }
                catch (Exception ex)
                {
                    Log.DriveLog.Write(ex.ToString());
                }
            }
        }
    }
}
