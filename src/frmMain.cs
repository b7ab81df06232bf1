using System;
using System.Configuration;
using System.Linq;
using DataMonitoring.Model;
using DoNetDrive.Core;
using DoNetDrive.Core.Connector;
using DoNetDrive.Core.Connector.TCPClient;
using DoNetDrive.Core.Connector.UDP;
using DoNetDrive.Protocol.Door.Door8800.Data.Transaction;
using DoNetDrive.Protocol.Transaction;

/// <summary>
/// The Pro2k terminal listener: openproport opens the UDP port of the connection string "Pro2kport"; a terminal
/// that reports to it (connection test or keep-alive, with its SN) is entered in ConnectorModel._NewegisteredDevices
/// as "ip:port", and taken out when it goes offline. mAllocator runs the commands the pages send to the terminals.
/// </summary>
public class frmMain
{
    public static ConnectorAllocator mAllocator;

    public void openproport()
    {
        lock (typeof(frmMain))
        {
            if (mAllocator != null)
            {
                return;
            }
            int port = int.Parse(ConfigurationManager.ConnectionStrings["Pro2kport"].ConnectionString);
            ConnectorAllocator allocator = ConnectorAllocator.GetAllocator();
            allocator.TransactionMessage += Allocator_TransactionMessage;
            allocator.ClientOffline += Allocator_ClientOffline;
            allocator.OpenConnector(new UDPServerDetail("0.0.0.0", port));
            mAllocator = allocator;
        }
    }

    private void Allocator_TransactionMessage(INConnectorDetail connector, string sn, AbstractTransaction transaction)
    {
        TCPClientDetail remote = connector as TCPClientDetail;
        if (remote == null || string.IsNullOrEmpty(sn))
        {
            return;
        }
        if (transaction is ConnectMessageTransaction || transaction is KeepaliveTransaction)
        {
            ConnectorModel._NewegisteredDevices[sn] = remote.Addr + ":" + remote.Port;
        }
    }

    private void Allocator_ClientOffline(object sender, ServerEventArgs e)
    {
        INConnector conn = sender as INConnector;
        TCPClientDetail remote = conn == null ? null : conn.GetConnectorDetail() as TCPClientDetail;
        if (remote == null)
        {
            return;
        }
        string address = remote.Addr + ":" + remote.Port;
        foreach (string sn in ConnectorModel._NewegisteredDevices.Where(kv => kv.Value == address).Select(kv => kv.Key).ToList())
        {
            string removed;
            ConnectorModel._NewegisteredDevices.TryRemove(sn, out removed);
        }
    }
}
