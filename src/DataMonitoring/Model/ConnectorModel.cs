using System.Collections.Concurrent;

namespace DataMonitoring.Model
{
    /// <summary>
    /// The address of a Pro2k terminal that commands are sent to. _NewegisteredDevices holds the terminals
    /// that have reported to the Pro2k port (frmMain.openproport): SN -> "ip:port".
    /// </summary>
    public class ConnectorModel
    {
        public static ConcurrentDictionary<string, string> _NewegisteredDevices = new ConcurrentDictionary<string, string>();

        public string SN { get; set; }
        public string Password { get; set; }
        public string RemoteIP { get; set; }
        public int RemotePort { get; set; }
    }
}
