// Stand-in for SuperSocket.SocketBase (SuperSocket's socket server base): only the types this project uses
// (IWorkItem, CloseReason, SessionHandler) and the server setting SuperWebSocket's server takes (Config.ServerConfig).
namespace SuperSocket.SocketBase
{
    /// <summary>A server that can be started and stopped.</summary>
    public interface IWorkItem
    {
        bool Start();
        void Stop();
    }

    /// <summary>Why a session was closed.</summary>
    public enum CloseReason
    {
        Unknown,
        ServerShutdown,
        ClientClosing,
        ServerClosing,
        SocketError,
        ProtocolError
    }

    public delegate void SessionHandler<TAppSession>(TAppSession session);

    public delegate void SessionHandler<TAppSession, TParam>(TAppSession session, TParam value);
}

namespace SuperSocket.SocketBase.Config
{
    /// <summary>Where a server listens: Ip "Any" (or empty) for every address, else one address.</summary>
    public class ServerConfig
    {
        public string Ip { get; set; } = "Any";
        public int Port { get; set; }
    }
}
