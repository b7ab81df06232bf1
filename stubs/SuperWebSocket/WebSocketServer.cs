// Stand-in for SuperWebSocket's WebSocketServer and WebSocketSession: a small WebSocket server on
// System.Net.Sockets (TcpListener), one thread a connection, text frames in and out.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;
using SuperWebSocket.Protocol;

namespace SuperWebSocket
{
    /// <summary>One connected WebSocket client.</summary>
    public class WebSocketSession
    {
        readonly TcpClient client;
        readonly Stream stream;
        readonly object sendLock = new object();

        internal WebSocketSession(TcpClient client)
        {
            this.client = client;
            stream = client.GetStream();
            SessionID = Guid.NewGuid().ToString();
            RemoteEndPoint = (IPEndPoint)client.Client.RemoteEndPoint;
            StartTime = DateTime.Now;
        }

        public string SessionID { get; private set; }
        public IPEndPoint RemoteEndPoint { get; private set; }
        public DateTime StartTime { get; private set; }
        public bool Connected { get; internal set; }

        internal void Abort() { client.Close(); }

        /// <summary>Sends a text message to the client.</summary>
        public void Send(string message)
        {
            SendFrame(WebSocketFrame.Text, Encoding.UTF8.GetBytes(message ?? ""));
        }

        /// <summary>Closes the connection (a close frame, then the socket).</summary>
        public void Close()
        {
            try { SendFrame(WebSocketFrame.Close, new byte[] { 0x03, 0xE8 }); } catch { }
            client.Close();
        }

        internal void SendFrame(int opCode, byte[] payload)
        {
            lock (sendLock)
                WebSocketFrame.Write(stream, opCode, payload);
        }
    }

    /// <summary>A WebSocket server: Setup(port), Start(), Stop(); events for new sessions, text messages and closes.</summary>
    public class WebSocketServer : IWorkItem
    {
        readonly ConcurrentDictionary<string, WebSocketSession> sessions = new ConcurrentDictionary<string, WebSocketSession>();
        /// <summary>The sessions every server of the process holds (SmackBio's DeviceLoginManager lists them).</summary>
        internal static readonly ConcurrentDictionary<string, WebSocketSession> AllSessions = new ConcurrentDictionary<string, WebSocketSession>();
        ServerConfig config;
        TcpListener listener;

        public event SessionHandler<WebSocketSession> NewSessionConnected;
        public event SessionHandler<WebSocketSession, string> NewMessageReceived;
        public event SessionHandler<WebSocketSession, CloseReason> SessionClosed;

        public bool Setup(int port)
        {
            return Setup(new ServerConfig { Port = port });
        }

        public bool Setup(ServerConfig config)
        {
            this.config = config;
            return true;
        }

        public bool Start()
        {
            IPAddress address = string.IsNullOrEmpty(config.Ip) || config.Ip == "Any" ? IPAddress.Any : IPAddress.Parse(config.Ip);
            listener = new TcpListener(address, config.Port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "WebSocketServer:" + config.Port }.Start(listener);
            return true;
        }

        public void Stop()
        {
            if (listener != null) listener.Stop();
            listener = null;
            foreach (WebSocketSession session in sessions.Values)
                Closed(session, CloseReason.ServerShutdown, true);
        }

        /// <summary>The connected session with this id, or null.</summary>
        public WebSocketSession GetAppSessionByID(string sessionID)
        {
            WebSocketSession session;
            return sessionID != null && sessions.TryGetValue(sessionID, out session) ? session : null;
        }

        public int SessionCount { get { return sessions.Count; } }

        void AcceptLoop(object state)
        {
            TcpListener l = (TcpListener)state;
            while (true)
            {
                TcpClient client;
                try { client = l.AcceptTcpClient(); }
                catch { return; }
                // Each connection gets its own thread that blocks on reads, whereas SuperSocket
                // serves its sockets with asynchronous I/O on shared threads.
                new Thread(Serve) { IsBackground = true }.Start(client);
            }
        }

        void Serve(object state)
        {
            TcpClient client = (TcpClient)state;
            WebSocketSession session = null;
            CloseReason reason = CloseReason.ClientClosing;
            try
            {
                Stream stream = client.GetStream();
                string request = WebSocketFrame.ReadHandshake(stream);
                // Only Sec-WebSocket-Key is looked at here, and the version, Origin and
                // subprotocol headers are ignored, whereas SuperWebSocket chooses its protocol
                // handling by the version the client sends.
                Match key = request == null ? Match.Empty : Regex.Match(request, @"^Sec-WebSocket-Key:\s*(\S+)\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                if (!key.Success)
                {
                    byte[] bad = Encoding.ASCII.GetBytes("HTTP/1.1 400 Bad Request\r\nConnection: close\r\nContent-Length: 0\r\n\r\n");
                    stream.Write(bad, 0, bad.Length);
                    client.Close();
                    return;
                }
                byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: "
                    + WebSocketFrame.AcceptKey(key.Groups[1].Value) + "\r\n\r\n");
                stream.Write(reply, 0, reply.Length);
                stream.Flush();

                session = new WebSocketSession(client) { Connected = true };
                sessions[session.SessionID] = session;
                AllSessions[session.SessionID] = session;
                Raise(() => NewSessionConnected?.Invoke(session));

                MemoryStream message = null;
                int messageOpCode = 0;
                while (true)
                {
                    WebSocketFrame frame = WebSocketFrame.Read(stream);
                    if (frame == null) break;
                    if (frame.OpCode == WebSocketFrame.Close)
                    {
                        try { session.SendFrame(WebSocketFrame.Close, frame.Payload.Length >= 2 ? new byte[] { frame.Payload[0], frame.Payload[1] } : new byte[0]); } catch { }
                        break;
                    }
                    if (frame.OpCode == WebSocketFrame.Ping) { session.SendFrame(WebSocketFrame.Pong, frame.Payload); continue; }
                    if (frame.OpCode == WebSocketFrame.Pong) continue;
                    if (frame.OpCode != WebSocketFrame.Continuation) { message = new MemoryStream(); messageOpCode = frame.OpCode; }
                    if (message == null) { reason = CloseReason.ProtocolError; break; }
                    message.Write(frame.Payload, 0, frame.Payload.Length);
                    if (!frame.Fin) continue;
                    // A finished binary message is dropped here, while SuperWebSocket raises its
                    // NewDataReceived event for it, an event this stub does not have.
                    if (messageOpCode == WebSocketFrame.Text)
                    {
                        string text = Encoding.UTF8.GetString(message.ToArray());
                        Raise(() => NewMessageReceived?.Invoke(session, text));
                    }
                    message = null;
                }
            }
            catch (Exception)
            {
                reason = CloseReason.SocketError;
            }
            if (session != null) Closed(session, reason, false);
            else client.Close();
        }

        void Closed(WebSocketSession session, CloseReason reason, bool sendClose)
        {
            WebSocketSession removed;
            if (!sessions.TryRemove(session.SessionID, out removed)) return;
            AllSessions.TryRemove(session.SessionID, out removed);
            session.Connected = false;
            if (sendClose) session.Close();
            else session.Abort();
            Raise(() => SessionClosed?.Invoke(session, reason));
        }

        // A handler's exception must not end the connection, as with SuperSocket: it is written to the trace.
        static void Raise(Action handler)
        {
            try { handler(); }
            catch (Exception ex) { System.Diagnostics.Trace.WriteLine("WebSocketServer handler: " + ex); }
        }
    }
}
