// Stand-in for the DoNetDrive SDK of the Pro2k face terminals (DoNetDrive.Protocol and its Door8800 parts):
// the command detail factory, the command detail, transactions (records) and the request handle.
using System;
using System.Collections.Generic;
using System.Threading;
using DotNetty.Buffers;
using DoNetDrive.Core;
using DoNetDrive.Core.Command;
using DoNetDrive.Core.Connector;
using DoNetDrive.Core.Connector.TCPClient;
using DoNetDrive.Core.Connector.UDP;
using DoNetDrive.Core.Simulation;
using DoNetDrive.Protocol.OnlineAccess;
using DoNetDrive.Protocol.Transaction;

namespace DoNetDrive.Protocol
{
    public static class CommandDetailFactory
    {
        public enum ConnectType
        {
            TCPClient,
            UDPClient,
            UDP_Client,
            Client
        }

        public enum ControllerType
        {
            Core5,
            Pro2k,
            PROXIMITY
        }

        /// <summary>A command detail addressing the terminal with this SN and connection password at ip:port.</summary>
        public static INCommandDetail CreateDetail(ConnectType connectType, string ip, int port, ControllerType controllerType, string sn, string password)
        {
            TCPClientDetail connector = connectType == ConnectType.TCPClient ? new TCPClientDetail(ip, port) : new UDPClientDetail(ip, port);
            return new OnlineAccessCommandDetail(connector, sn, password) { ControllerType = controllerType };
        }
    }
}

namespace DoNetDrive.Protocol.OnlineAccess
{
    public class OnlineAccessCommandDetail : INCommandDetail
    {
        private INCommandEvent.CommandCompleteEventEventHandler mComplete;
        private CommandEventArgs mLastComplete;
        private Thread mRaising;

        public OnlineAccessCommandDetail(INConnectorDetail connector, string sn, string password)
        {
            Connector = connector;
            SN = sn;
            Password = password;
            Timeout = 600;
            RestartCount = 3;
        }

        public INConnectorDetail Connector { get; }
        public string SN { get; set; }
        public string Password { get; set; }
        public CommandDetailFactory.ControllerType ControllerType { get; set; }
        public int Timeout { get; set; }
        public int RestartCount { get; set; }
        public object UserData { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Raised when a command of this detail completes. Callers subscribe right after queueing the command,
        /// counting on the network round trip; the in-process terminal can be quicker, so a handler added after
        /// the command completed (other than from within this event) is still called once, at once.
        /// </summary>
        public event INCommandEvent.CommandCompleteEventEventHandler CommandCompleteEvent
        {
            add
            {
                CommandEventArgs replay;
                lock (this)
                {
                    mComplete += value;
                    replay = mRaising == Thread.CurrentThread ? null : mLastComplete;
                }
                if (replay != null) ConnectorAllocator.Raise(value, this, replay);
            }
            remove
            {
                lock (this) { mComplete -= value; }
            }
        }

        internal void RaiseComplete(object sender, CommandEventArgs e)
        {
            INCommandEvent.CommandCompleteEventEventHandler handlers;
            lock (this)
            {
                mLastComplete = e;
                handlers = mComplete;
                mRaising = Thread.CurrentThread;
            }
            try
            {
                ConnectorAllocator.Raise(handlers, sender, e);
            }
            finally
            {
                lock (this) { mRaising = null; }
            }
        }
    }
}

namespace DoNetDrive.Protocol.Transaction
{
    /// <summary>A record of the terminal: serial number in its log, type (1 card, 2 door, 3 system, 4 temperature), time and event code.</summary>
    public abstract class AbstractTransaction
    {
        protected AbstractTransaction(int transactionType)
        {
            TransactionType = transactionType;
        }

        public int SerialNumber { get; set; }
        public int TransactionType { get; }
        public DateTime TransactionDate { get; set; }
        public int TransactionCode { get; set; }

        /// <summary>An empty slot of the log (never written).</summary>
        public bool IsNull()
        {
            return TransactionDate == DateTime.MinValue;
        }
    }
}

namespace DoNetDrive.Protocol.Door8800
{
    /// <summary>Turns the messages a terminal sends on its own into transactions, through a factory (sn, command index, parameter).</summary>
    public class Door8800RequestHandle
    {
        private readonly Func<string, byte, byte, AbstractTransaction> mFactory;

        public Door8800RequestHandle(IByteBufferAllocator allocator, Func<string, byte, byte, AbstractTransaction> factory)
        {
            Allocator = allocator;
            mFactory = factory;
        }

        public IByteBufferAllocator Allocator { get; }

        internal AbstractTransaction Create(string sn, byte cmdIndex, byte cmdPar)
        {
            return mFactory == null ? null : mFactory(sn, cmdIndex, cmdPar);
        }

        internal static AbstractTransaction DefaultFactory(string sn, byte cmdIndex, byte cmdPar)
        {
            if (cmdIndex == 0x22) return new DoNetDrive.Protocol.Door.Door8800.Data.Transaction.KeepaliveTransaction();
            if (cmdIndex == 0xA0) return new DoNetDrive.Protocol.Door.Door8800.Data.Transaction.ConnectMessageTransaction();
            return null;
        }
    }
}

namespace DoNetDrive.Protocol.Door.Door8800.Data.Transaction
{
    public class KeepaliveTransaction : AbstractTransaction
    {
        public KeepaliveTransaction() : base(0x22) { TransactionDate = DateTime.Now; }
    }

    public class ConnectMessageTransaction : AbstractTransaction
    {
        public ConnectMessageTransaction() : base(0xA0) { TransactionDate = DateTime.Now; }
    }
}

namespace DoNetDrive.Protocol.Door.Door8800.Data
{
    /// <summary>Write and read pointers of one record log of the terminal.</summary>
    public class TransactionDetail
    {
        public long WriteIndex { get; set; }
        public long ReadIndex { get; set; }
    }

    /// <summary>The four record logs (card, door, system, temperature), index 0 to 3.</summary>
    public class TransactionDatabaseDetail
    {
        public List<TransactionDetail> ListTransaction { get; } = new List<TransactionDetail>();
    }
}

namespace DoNetDrive.Protocol.Door.Door8800.Transaction
{
    public class ReadTransactionDatabaseDetail_Result : INCommandResult
    {
        public DoNetDrive.Protocol.Door.Door8800.Data.TransactionDatabaseDetail DatabaseDetail { get; set; }
    }

    public class ReadTransactionDatabase_Result : INCommandResult
    {
        public List<AbstractTransaction> TransactionList { get; } = new List<AbstractTransaction>();
    }
}

namespace DoNetDrive.Protocol.Door.Door8800.SystemParameter.SN
{
    public class SN_Result : INCommandResult
    {
        public byte[] SNBuf { get; set; }
    }
}

namespace DoNetDrive.Protocol.Door.Door8800.SystemParameter.ConnectPassword
{
    public class Password_Parameter : INCommandParameter
    {
        public string Password { get; set; }
    }

    public class Password_Result : INCommandResult
    {
        public string Password { get; set; }
    }

    /// <summary>Reads the connection password of the terminal.</summary>
    public class ReadConnectPassword : AbstractCommand
    {
        public ReadConnectPassword(INCommandDetail detail) : base(detail, null) { }

        internal override INCommandResult Execute(Pro2kTerminal terminal)
        {
            return new Password_Result { Password = terminal.Password };
        }
    }
}
