using System.Collections.Generic;
using System.Data;

/// <summary>
/// The terminals on line, for HardwareSetup_501F's online_devices_datasource (an ObjectDataSource): each terminal
/// registered with WebSocketLoader, as "DeviceSN serial" and its session id (the page's Cells[0] and Cells[1]).
/// </summary>
public class HardwareSetup_501FOnlineDevices
{
    public DataTable Select()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("DeviceSN", typeof(string));
        dt.Columns.Add("SessionID", typeof(string));
        foreach (KeyValuePair<string, string> item in new Dictionary<string, string>(WebSocketLoader._registeredDevices))
            dt.Rows.Add("DeviceSN " + item.Key, item.Value);
        return dt;
    }
}
