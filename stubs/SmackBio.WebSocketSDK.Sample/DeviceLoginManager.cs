// Stand-in for SmackBio.WebSocketSDK.Sample.DeviceLoginManager (SmackBio terminal SDK): the terminals logged in now,
// that is those the WebSocket servers of the process (SuperWebSocket's WebSocketServer) hold a session for.
// oldusermanager.aspx binds GetOnlineDevices to a grid through an ObjectDataSource and reads the address from the third column.
using System;
using System.Collections.Generic;
using System.Linq;
using SuperWebSocket;

namespace SmackBio.WebSocketSDK.Sample
{
    /// <summary>One logged-in terminal.</summary>
    public class OnlineDevice
    {
        public string SessionID { get; set; }
        public DateTime LoginTime { get; set; }
        public string Address { get; set; }
    }

    public class DeviceLoginManager
    {
        /// <summary>The terminals logged in now, the earliest first.</summary>
        public static List<OnlineDevice> GetOnlineDevices()
        {
            return WebSocketServer.AllSessions.Values.OrderBy(s => s.StartTime)
                .Select(s => new OnlineDevice { SessionID = s.SessionID, LoginTime = s.StartTime, Address = s.RemoteEndPoint.Address.ToString() })
                .ToList();
        }
    }
}
