// Stand-in for SmackBio.WebSocketSDK.Sample.DeviceEventQueue (SmackBio terminal SDK): the process-wide queue of the
// events (XML messages) that terminals send to the log server (LogServerApp.LogServer). Global.asax binds
// GetQueuedEvents to a grid through an ObjectDataSource and reads the message from the third column.
using System;
using System.Collections.Generic;

namespace SmackBio.WebSocketSDK.Sample
{
    /// <summary>One event as a terminal sent it.</summary>
    public class DeviceEvent
    {
        public DateTime ReceivedTime { get; set; }
        public string SessionID { get; set; }
        public string Message { get; set; }
    }

    public class DeviceEventQueue
    {
        static readonly List<DeviceEvent> events = new List<DeviceEvent>();

        public static void Enqueue(string sessionID, string message)
        {
            lock (events)
                events.Add(new DeviceEvent { ReceivedTime = DateTime.Now, SessionID = sessionID, Message = message });
        }

        /// <summary>The events queued so far, oldest first (a copy).</summary>
        public static List<DeviceEvent> GetQueuedEvents()
        {
            lock (events)
                return new List<DeviceEvent>(events);
        }

        public static void Clear()
        {
            lock (events)
                events.Clear();
        }
    }
}
