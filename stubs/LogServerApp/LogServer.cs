// Stand-in for LogServerApp.LogServer (SmackBio terminals' log server): a WebSocket server on the given port
// (FaceDevicePort) whose terminals send their time logs as XML text messages; every message holding a
// <UserID> and a <Time> is put on SmackBio.WebSocketSDK.Sample.DeviceEventQueue for Global.asax to store.
using System;
using SmackBio.WebSocketSDK.Sample;
using SuperWebSocket;

namespace LogServerApp
{
    public class LogServer : IDisposable
    {
        readonly WebSocketServer server = new WebSocketServer();

        public LogServer(int port)
        {
            server.NewMessageReceived += (session, message) =>
            {
                if (message.Contains("<UserID>") && message.Contains("<Time>"))
                    DeviceEventQueue.Enqueue(session.SessionID, message);
            };
            server.Setup(port);
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }
    }
}
