/*
 * Lets a signed-in user pick a Pro2k device from the company database, check that it is in the
 * registered-device table, and copy its card punches, body temperatures and photos into SQL Server
 * tables. The first, non-postback load does four things: it fills the labels from a per-language
 * XML file, binds the device list, checks the user's rights, and subscribes handlers to the static
 * connector allocator. Those handlers are removed again on unload. The download buttons build a
 * UDP command detail with GetCommandDetail and queue device commands on frmMain.mAllocator. The
 * results arrive in CommandCompleteEvent callbacks, which write through QueryTable and
 * ExecuteCommand using a connection string captured from the session while the request was still
 * running. Button5 blocks on a ManualResetEvent until the card-record callback has saved its rows,
 * and only then queries the punch table to fill the grid.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;

using System.Data.SqlClient;
using DoNetDrive.Core;
using DoNetDrive.Protocol;
using DoNetDrive.Core.Log;
using DoNetDrive.Core.Command;
using DoNetDrive.Core.Connector;
using DoNetDrive.Protocol.OnlineAccess;
using DoNetDrive.Protocol.Fingerprint.Person;
using DoNetDrive.Protocol.Fingerprint.Transaction;
using DoNetDrive.Protocol.Fingerprint.AdditionalData;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using DoNetDrive.Protocol.Door.Door8800.SystemParameter.SN;
using DoNetDrive.Protocol.Door.Door8800.SystemParameter.ConnectPassword;
using DoNetDrive.Protocol.Door8800;
using DotNetty.Buffers;
using DoNetDrive.Protocol.Door.Door8800.Data.Transaction;
using DoNetTool.Common.Extensions;
using System.Net;

public partial class DownloadPro2k : System.Web.UI.Page
{
    public static List<string[]> mTransactionCodeNameList;
    /// <summary>
    /// Maps a command's full type name to its bilingual display text. It is static, so every page
    /// instance and request reads and replaces the same table.
    /// </summary>
    private static Dictionary<string, string> mCommandClasss;
    /// <summary>
    /// Static and assigned from ConnectorAllocator.GetAllocator in Page_Load, so one allocator is
    /// shared by all requests, and handlers added to it outlive a single request unless they are
    /// removed.
    /// </summary>
    public static ConnectorAllocator mAllocator = null;
    /// <summary>
    /// Created per page instance in Page_Load and attached as a request handle to connectors, so
    /// that the data each connector sends and receives reaches MObserver_DisposeRequestEvent and
    /// MObserver_DisposeResponseEvent.
    /// </summary>
    private ConnectorObserverHandler mObserver;
    /// <summary>
    /// Display names indexed by transaction type code; Page_Load sizes it to 0xff, so valid indexes
    /// run from 0 to 254, and fills slots 1 to 4, 0x22 and 0xa0.
    /// </summary>
    static string[] TransactionTypeName;
    /// <summary>
    /// Assigned at the end of mAllocator_CommandProcessEvent for each processed command.
    /// </summary>
    private string mCommandProcessLog;
    /// <summary>
    /// Subscribed to the allocator's CommandTimeout in Page_Load and unsubscribed in
    /// ReleaseAllocatorHandlers; its body is empty, so a timeout triggers no page-side action.
    /// </summary>
    private void mAllocator_CommandTimeout(object sender, DoNetDrive.Core.Command.CommandEventArgs e)
    {

    }
    #region 事件
    /// <summary>
    /// These strings must equal the FullName of the protocol types exactly, because
    /// mAllocator_CommandCompleteEvent switches on command.GetType().FullName and compares it
    /// against these constants.
    /// </summary>
    private const string Command_ReadSN = "DoNetDrive.Protocol.Door.Door8800.SystemParameter.SN.ReadSN";
    private const string Command_WriteSN = "DoNetDrive.Protocol.Door.Door8800.SystemParameter.SN.WriteSN";
    private const string Command_WriteSN_Broadcast = "DoNetDrive.Protocol.Door.Door8800.SystemParameter.SN.WriteSN_Broadcast";
    private const string Command_ReadConnectPassword = "DoNetDrive.Protocol.Door.Door8800.SystemParameter.ConnectPassword.ReadConnectPassword";
    private const string Command_WriteConnectPassword = "DoNetDrive.Protocol.Door.Door8800.SystemParameter.ConnectPassword.WriteConnectPassword";
    private const string Command_ResetConnectPassword = "DoNetDrive.Protocol.Door.Door8800.SystemParameter.ConnectPassword.ResetConnectPassword";
    /// <summary>
    /// Static fields, so the SN and password values are shared by every request and page instance
    /// in the application rather than kept per user.
    /// </summary>
    public static string txtSN = "";
    public static string txtPassword = "";

    /// <summary>
    /// Builds the lookup from command type full names to display text. Each key comes from
    /// typeof(...).FullName, so it is unique per class, and Dictionary.Add would throw on a
    /// repeated key. Two classes share the short name ReadPersonDetail but sit in different
    /// namespaces, so both entries coexist. It runs on every command process event, so the table is
    /// rebuilt each time.
    /// </summary>
    private static void IniCommandClassNameList()
    {
        // A new dictionary is assigned on every call, so the entries below are added to an empty
        // table each time.
        mCommandClasss = new Dictionary<string, string>();
        if (mCommandClasss.Count > 1)
        {
            return;
        }
        // The values are free text shown in place of the type name; only the keys need to be
        // unique, and several values repeat.
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.SN.ReadSN).FullName, "读取SN  Read SN");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.SN.WriteSN).FullName, "写SN   Write SN");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.SN.WriteSN_Broadcast).FullName, "广播写SN  Broadcast write SN  ");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.ConnectPassword.ReadConnectPassword).FullName, "获取通讯密码 Get communication password");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.ConnectPassword.WriteConnectPassword).FullName, "设置通讯密码 Set communication password");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.ConnectPassword.ResetConnectPassword).FullName, "重置通讯密码 Reset communication password");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.TCPSetting.ReadTCPSetting).FullName, "读取TCP参数 Read TCP parameter");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.TCPSetting.WriteTCPSetting).FullName, "写入TCP参数 Write TCP parameter");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.KeepAliveInterval.ReadKeepAliveInterval).FullName, "读取保活间隔时间 Read the interval time of keeping alive");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.KeepAliveInterval.WriteKeepAliveInterval).FullName, "写入保活间隔时间 Write the interval time of keeping alive");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.Version.ReadVersion).FullName, "读取设备版本号 Read the device version number");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.SystemStatus.ReadSystemRunStatus).FullName, "获取设备运行信息 Get the device operation information");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.RecordMode.ReadRecordMode).FullName, "获取记录存储方式 Gets the record storage mode");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.RecordMode.WriteRecordMode).FullName, "设置记录存储方式 Set the records storage mode");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.Watch.BeginWatch).FullName, "开启数据监控 Enable data monitoring");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.Watch.CloseWatch).FullName, "关闭数据监控 Disable data monitoring");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.Watch.ReadWatchState).FullName, "读取实时监控状态 Read the real time monitoring status");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.SystemStatus.ReadSystemStatus).FullName, "读取设备状态信息 Read the device status info");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.Controller.FormatController).FullName, "初始化设备 Initializing device");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.SearchControltor.SearchControltor).FullName, "搜索控制器 Search the controller");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.SystemParameter.SearchControltor.WriteControltorNetCode).FullName, "根据SN设置网络标识 Set the network identity according to SN");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.DataEncryptionSwitch.ReadDataEncryptionSwitch).FullName, "读取数据包加密开关 Read data package encryption switch");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.DataEncryptionSwitch.WriteDataEncryptionSwitch).FullName, "设置数据包加密开关 Set data package encryption switch");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.WiegandOutput.ReadWiegandOutput).FullName, "读取韦根输出 Read the Wiegand output");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.WiegandOutput.WriteWiegandOutput).FullName, "设置韦根输出 Set the Wiegand output");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.ScreenDisplayContent.ReadScreenDisplayContent).FullName, "读取屏幕显示内容 Read the screen display");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.ScreenDisplayContent.WriteScreenDisplayContent).FullName, "设置屏幕显示内容 Set the screen display");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.ManageMenuPassword.ReadManageMenuPassword).FullName, "读取管理菜单密码 Read the admin menu password");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.ManageMenuPassword.WriteManageMenuPassword).FullName, "设置管理菜单密码 Set the admin menu password");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.OEM.ReadOEM).FullName, "读取OEM信息 Read OEM Info");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.SystemParameter.OEM.WriteOEM).FullName, "设置OEM信息 Set OEM Info");

        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.Time.ReadTime).FullName, "读系统时间 Read system time");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.Time.WriteTime).FullName, "写系统时间 Write system time");
        // WriteCustomTime carries the same display text as WriteTime, which is allowed because
        // only keys must differ.
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.Time.WriteCustomTime).FullName, "写系统时间 Write system time");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.Time.WriteTimeBroadcast).FullName, "写设备时间_广播命令 Write device time _ broadcast command");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.Holiday.ReadHolidayDetail).FullName, "从控制板中读取节假日存储详情 Read holiday storage details from the controller");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.Holiday.ClearHoliday).FullName, "清空控制器中的所有节假日 Delete the controller of all holidays");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.Holiday.ReadAllHoliday).FullName, "读取控制板中已存储的所有节假日 Read all holidays stored on the control board");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.Holiday.AddHoliday).FullName, "添加节假日到控制版 Add holidays to controller");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.Holiday.DeleteHoliday).FullName, "从控制器删除节假日 Delete holiday from controller");

        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.TimeGroup.ClearTimeGroup).FullName, "清空所有开门时段 Delete all opening time period");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.TimeGroup.ReadTimeGroup).FullName, "读取所有开门时段 Read all opening time period");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Door.Door8800.TimeGroup.AddTimeGroup).FullName, "添加开门时段 Add all opening time period");

        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabaseDetail).FullName, "读取控制器中的卡片数据库信息 Read the card database information in the controller");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Transaction.ClearTransactionDatabase).FullName, "清空指定类型的记录数据库 Delete the record database for the specified type");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabaseByIndex).FullName, "按指定序号读记录 Read the record by the specified serial number");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabase).FullName, "读取新记录 Read the new records");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Transaction.WriteTransactionDatabaseReadIndex).FullName, "更新记录指针 Update record pointer");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Transaction.WriteTransactionDatabaseWriteIndex).FullName, "修改指定记录数据库的写索引 Modifies the write index for the specified record database");

        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.SendFireAlarm.WriteSendFireAlarm).FullName, "通知设备触发消防报警 Notify device to trigger fire alarm");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.BlacklistAlarm.ReadBlacklistAlarm).FullName, "读取黑名单报警 Read blacklist alarm");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.BlacklistAlarm.WriteBlacklistAlarm).FullName, "设置黑名单报警 Set blacklist alarm");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.AntiDisassemblyAlarm.ReadAntiDisassemblyAlarm).FullName, "读取防拆报警功能 Read tamper alarm function");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.AntiDisassemblyAlarm.WriteAntiDisassemblyAlarm).FullName, "设置防拆报警功能  Set tamper alarm function");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.IllegalVerificationAlarm.ReadIllegalVerificationAlarm).FullName, "读取非法验证报警 Read illegal verification alarm");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.IllegalVerificationAlarm.WriteIllegalVerificationAlarm).FullName, "设置非法验证报警 Set illegal verification alarm");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.AlarmPassword.ReadAlarmPassword).FullName, "读取胁迫报警密码 Read the duress alarm password");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.AlarmPassword.WriteAlarmPassword).FullName, "设置胁迫报警密码 Set the duress alarm password");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.OpenDoorTimeoutAlarm.ReadOpenDoorTimeoutAlarm).FullName, "读取开门超时报警参数 Read the opening timeout alarm parameter");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.OpenDoorTimeoutAlarm.WriteOpenDoorTimeoutAlarm).FullName, "设置开门超时报警参数 Set the opening timeout alarm parameter");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.GateMagneticAlarm.ReadGateMagneticAlarm).FullName, "读取门磁报警参数 Read the door sensor alarm parameter");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.GateMagneticAlarm.WriteGateMagneticAlarm).FullName, "设置门磁报警参数 Set the door sensor alarm parameter");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.LegalVerificationCloseAlarm.ReadLegalVerificationCloseAlarm).FullName, "读取合法验证解除报警开关 Read the legal verification to remove the alarm switch");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.LegalVerificationCloseAlarm.WriteLegalVerificationCloseAlarm).FullName, "设置合法验证解除报警开关Set the legal verification to remove the alarm switch");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Alarm.CloseAlarm).FullName, "解除报警 Remove Alarm");

        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.ReaderOption.ReadReaderOption).FullName, "读取读卡器字节数 Read the number of bytes of the card reader");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.ReaderOption.WriteReaderOption).FullName, "设置读卡器字节数 Set the number of bytes of the card reader");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.RelayOption.ReadRelayOption).FullName, "读取继电器参数 Read relay parameters");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.RelayOption.WriteRelayOption).FullName, "设置继电器参数 Set relay parameters");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.Remote.CloseDoor).FullName, "远程关门 Remote lock ");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.Remote.HoldDoor).FullName, "设置门常开 Set the door normally open");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.Remote.LockDoor).FullName, "锁定门 Lock");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.Remote.OpenDoor).FullName, "远程开门 Remote unlock");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.Remote.UnlockDoor).FullName, "解除锁定门 Unlock");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.DoorWorkSetting.ReadDoorWorkSetting).FullName, "读取门定时常开 Read the door timing normally open");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.DoorWorkSetting.WriteDoorWorkSetting).FullName, "设置门定时常开 Read the door timing normally open");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.RelayReleaseTime.ReadUnlockingTime).FullName, "获取开锁时输出时长 Get the output time of unlocking ");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.RelayReleaseTime.WriteUnlockingTime).FullName, "设置开锁时输出时长 Set the output time of unlocking");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.ExemptionVerificationOpen.ReadExemptionVerificationOpen).FullName, "读取免验证开门 Read the verification-free unlocking");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.ExemptionVerificationOpen.WriteExemptionVerificationOpen).FullName, "设置免验证开门 Set the verification-free unlocking");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.VoiceBroadcastSetting.ReadVoiceBroadcastSetting).FullName, "读取语音播报功能 Read voice broadcast function");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.VoiceBroadcastSetting.WriteVoiceBroadcastSetting).FullName, "设置语音播报功能 Set voice broadcast function");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.ReaderIntervalTime.ReadReaderIntervalTime).FullName, "获取重复验证权限间隔 Get the repeat verification permission interval");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.ReaderIntervalTime.WriteReaderIntervalTime).FullName, "设置重复验证权限间隔 Set the repeat verification permission interval");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.ExpirationPrompt.ReadExpirationPrompt).FullName, "读取权限到期提示参数 Read the permission expiration remind parameter");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Door.ExpirationPrompt.WriteExpirationPrompt).FullName, "设置权限到期提示参数 Set the permission expiration prompt parameter");

        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Person.ReadPersonDatabaseDetail).FullName, "读取人员存储详情 Read storage details");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Person.ClearPersonDataBase).FullName, "清空所有人员 Delete all user");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Person.ReadPersonDetail).FullName, "读取单个人员 Read a single user");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Person.DeletePerson).FullName, "删除人员 Delete user");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.Person.AddPerson).FullName, "添加人员 Add user");

        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.AdditionalData.WriteFeatureCode).FullName, "写入特征码 Write feature code");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.AdditionalData.ReadFeatureCode).FullName, "读取特征码 Read feature code");
        // This key is the AdditionalData namespace's ReadPersonDetail, distinct from the Person
        // namespace's ReadPersonDetail added above, so the two full names do not collide.
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.AdditionalData.ReadPersonDetail).FullName, "查询人员附加数据详情 Query staff additional data details");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.AdditionalData.DeleteFeatureCode).FullName, "删除特征码 Delete feature code");
        mCommandClasss.Add(typeof(DoNetDrive.Protocol.Fingerprint.AdditionalData.ReadFile).FullName, "读文件  Read file");
    }
    /// <summary>
    /// Subscribed to CommandErrorEvent in Page_Load; its body is empty, so command errors are not
    /// handled on the page.
    /// </summary>
    private void mAllocator_CommandErrorEvent(object sender, DoNetDrive.Core.Command.CommandEventArgs e)
    {

    }

    /// <summary>
    /// Handles every completed command on the static allocator. It first runs the process handler,
    /// so completions also get the display-name and timing step, and then acts on the SN and
    /// connection-password commands by their full type name. An SN read tagged "AutoReadSN" is
    /// chained into a password read on the same command detail.
    /// </summary>
    private void mAllocator_CommandCompleteEvent(object sender, DoNetDrive.Core.Command.CommandEventArgs e)
    {
        // Runs the process handler first, so a completed command goes through the same name lookup
        // and elapsed-time calculation as an in-progress one.
        mAllocator_CommandProcessEvent(sender, e);

        string commandName = e.Command.GetType().FullName;
        if (commandName == "DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabaseByIndex")
        {
            e.Command.getResult();
        }
        INCommandDetail commandDetail = e.CommandDetail;
        // Commands whose full name matches none of the constants fall through the switch and have
        // no further effect here.
        switch (commandName)
        {
            case Command_ReadSN:
                SN_Result sn_Iresult = e.Command.getResult() as SN_Result;
                this.Invoke(new Action(() => { txtSN = BytesExtensions.GetString(sn_Iresult.SNBuf); }));
                // UserData is an arbitrary object attached to the command detail; only a string
                // value is treated as a tag, and any other type is ignored.
                if (commandDetail.UserData != null)
                {
                    string userData = commandDetail.UserData as string;
                    if (userData != null)
                    {
                        switch (userData)
                        {
                            // The "AutoReadSN" tag marks an SN read that should be followed by a
                            // password read on the same connection.
                            case "AutoReadSN":
                                OnlineAccessCommandDetail onlineAccessCommandDetail = commandDetail as OnlineAccessCommandDetail;

                                // The SN is stored on the detail before the password command is
                                // created from it, so ReadConnectPassword starts with a detail
                                // that already carries the device's SN.
                                onlineAccessCommandDetail.SN = BytesExtensions.GetString(sn_Iresult.SNBuf);

                                // The new command reuses the same command detail, so it targets
                                // the same connector and remote device as the SN read.
                                ReadConnectPassword readConnectPassword = new ReadConnectPassword(commandDetail);
                                AddCommand(readConnectPassword);
                                break;
                        }
                    }
                }
                break;
            case Command_ReadConnectPassword:
                Password_Result pwd_Iresult = e.Command.getResult() as Password_Result;
                this.Invoke(new Action(() => { txtPassword = pwd_Iresult.Password; }));
                break;
            case Command_WriteConnectPassword:
                // For a write, the value comes from the command's own parameter rather than a
                // device reply, because the written password is what the device now holds.
                Password_Parameter pwd_parameter = e.Command.Parameter as Password_Parameter;
                this.Invoke(new Action(() => { txtPassword = pwd_parameter.Password; }));
                break;
            case Command_ResetConnectPassword:
                // The reset case stores the fixed string "FFFFFFFF", the same password the
                // download handlers put on their ConnectorModel.
                this.Invoke(new Action(() => { txtPassword = "FFFFFFFF"; }));
                break;
        }
    }

    /// <summary>
    /// Fires when the observer reports data for a connector; it passes the connector's detail and
    /// the raw message to AddIOLog tagged as sent data.
    /// </summary>
    private void MObserver_DisposeResponseEvent(INConnector connector, string msg)
    {
        AddIOLog(connector.GetConnectorDetail(), "发送数据 Send data", msg);
    }
    /// <summary>
    /// Counterpart of MObserver_DisposeResponseEvent; it passes the message to AddIOLog tagged as
    /// received data.
    /// </summary>
    private void MObserver_DisposeRequestEvent(INConnector connector, string msg)
    {
        AddIOLog(connector.GetConnectorDetail(), "接收数据 Receive Data", msg);
    }
    /// <summary>
    /// 客户节点下线
    /// </summary>
    /// <param name="sender">服务器适配器或服务器</param>
    /// <param name="e"></param>
    private void MAllocator_ClientOffline(object sender, ServerEventArgs e)
    {
    }
    /// <summary>
    /// 客户节点上线
    /// </summary>
    /// <param name="sender">服务器适配器或服务器</param>
    /// <param name="e"></param>
    private void MAllocator_ClientOnline(object sender, ServerEventArgs e)
    {
        //设置获取IO请求
        INConnector conn = sender as INConnector;
        // The sender is cast to the connector itself, and the observer is attached before the type
        // switch, so every connector type that comes online gets IO logging.
        conn.AddRequestHandle(mObserver);
        // Only UDP server-client connectors get extra setup; every other connector type keeps its
        // default request handling.
        switch (conn.GetConnectorType())
        {
            case "UDPServerClientConnector":
                //设置强制激活
                conn.OpenForciblyConnect();

                //移除Door8800的默认请求处理类
                Door8800RequestHandle defaultDoor8800RequestHandle = new Door8800RequestHandle(UnpooledByteBufferAllocator.Default, RequestHandleFactory);
                // Removal is by type, and the replacement handler has that same type, so the
                // replacement is added only after the removal; that way it takes the default
                // handler's place instead of being removed with it.
                conn.RemoveRequestHandle(typeof(Door8800RequestHandle));
                conn.AddRequestHandle(defaultDoor8800RequestHandle);
                break;
        }
    }
    /// <summary>
    /// Turns an unsolicited packet's command index into the transaction object that will parse it.
    /// Indexes 1 to 4 use ReadTransactionDatabaseByIndex.NewTransactionTable; for example, cmdIndex
    /// 2 calls NewTransactionTable[2]() to create a new instance. Index 34 (0x22) and 160 (0xA0)
    /// match the keep-alive and connection-test slots named in Page_Load. Any other index returns
    /// null.
    /// </summary>
    DoNetDrive.Protocol.Transaction.AbstractTransaction RequestHandleFactory(string sn, byte cmdIndex, byte cmdPar)
    {
        if (cmdIndex >= 1 && cmdIndex <= 4)
        {
            // The factory at that index is invoked, so each packet gets a fresh transaction object
            // rather than a shared one.
            return ReadTransactionDatabaseByIndex.NewTransactionTable[cmdIndex]();
        }
        else if (cmdIndex == 34)
        {
            return new DoNetDrive.Protocol.Door.Door8800.Data.Transaction.KeepaliveTransaction();
        }
        else if (cmdIndex == 160)
        {
            return new DoNetDrive.Protocol.Door.Door8800.Data.Transaction.ConnectMessageTransaction();
        }
        return null;
    }
    /// <summary>
    /// Logs connector failures through AddIOLog; a UDP server connector's failure is reported as a
    /// binding failure, and every other connector type as a failed connection.
    /// </summary>
    private void mAllocator_ConnectorErrorEvent(object sender, INConnectorDetail connector)
    {
        switch (connector.GetTypeName())
        {
            case "UDPServerConnector":
                AddIOLog(connector, "UDP绑定 UDP binding", "UDP绑定失败 UDP binding failed ");
                break;
            default:
                AddIOLog(connector, "错误 Error", "连接失败 Connect failed");
                break;
        }
    }
    /// <summary>
    /// Logs a closed connector, separating a UDP server binding from any other channel by the
    /// connector detail's type name.
    /// </summary>
    private void mAllocator_ConnectorClosedEvent(object sender, INConnectorDetail connector)
    {
        switch (connector.GetTypeName())
        {
            case "UDPServerConnector":
                AddIOLog(connector, "UDP绑定", "UDP绑定已关闭");
                break;
            default:
                AddIOLog(connector, "关闭 UDP binding", "连接通道已关闭 UDP binding failed");
                break;
        }
    }
    /// <summary>
    /// When a connector connects, a UDP server connector is only logged. For any other type, the
    /// live connector is looked up from its detail and the observer is attached, so its traffic is
    /// reported to the observer handlers.
    /// </summary>
    private void mAllocator_ConnectorConnectedEvent(object sender, INConnectorDetail connector)
    {
        switch (connector.GetTypeName())
        {
            case "UDPServerConnector":
                AddIOLog(connector, "UDP绑定 UDP binding", "UDP绑定成功 UDP binding failed");
                break;
            default:
                // GetConnector maps the event's detail back to the live connector object, and the
                // request handle is attached to that object.
                mAllocator.GetConnector(connector).AddRequestHandle(mObserver);
                AddIOLog(connector, "Succeed", "通道连接成功 Channel Connection Successfully");
                break;
        }
    }
    #endregion
    #region 方法
    /// <summary>
    /// Resolves the connection type, local endpoint and remote endpoint text for a connector
    /// detail, then passes an action to the page's Invoke helper.
    /// </summary>
    private void AddIOLog(INConnectorDetail connDetail, string sTag, string txt)
    {
        string connType, localstr, remoteip;
        GetConnectorDetail(connDetail, out connType, out localstr, out remoteip);

        Invoke(new Action(() =>
        {

        }));


    }
    /// <summary>
    /// Fills three display strings for a connector detail. All three start as empty strings, so a
    /// detail the allocator does not know about yields empty values. Otherwise the live connector
    /// supplies the local address, and the detail's type name decides how the remote side is
    /// formatted; for example, a TCP client becomes Addr + ":" + Port. A serial port gives "COM" +
    /// port + ":" + baud rate, so port 3 at 9600 baud reads "COM3:9600". Unknown types fall back to
    /// the type name and key.
    /// </summary>
    private void GetConnectorDetail(INConnectorDetail conn, out string cType, out string Local, out string Remote)
    {
        Local = string.Empty;
        Remote = string.Empty;
        cType = string.Empty;
        INConnector connector = mAllocator.GetConnector(conn);
        if (connector == null)    //空的通道没有注册
        {
            return;
        }
        IPDetail ip = connector.LocalAddress();
        // The parameter is replaced by the live connector's own detail, so the casts below act on
        // the object the allocator holds rather than on the one passed in.
        conn = connector.GetConnectorDetail();
        switch (conn.GetTypeName())
        {
            case "TCPClientConnector":
                DoNetDrive.Core.Connector.TCPClient.TCPClientDetail detailsTCP = conn as DoNetDrive.Core.Connector.TCPClient.TCPClientDetail;

                cType = "TCP客户端   TCP Client";//连接类型
                Local = ip.ToString();
                Remote = detailsTCP.Addr + ":" + detailsTCP.Port;
                break;
            case "TCPServerClientConnector":
                cType = "TCP客户端节点   TCP Client Node ";
                DoNetDrive.Core.Connector.TCPServer.Client.TCPServerClientDetail detailsTCPServer = conn
                    as DoNetDrive.Core.Connector.TCPServer.Client.TCPServerClientDetail;
                Local = ip.ToString();
                IPDetail remoteip1 = detailsTCPServer.Remote;
                Remote = remoteip1.ToString();
                break;
            case "UDPServerClientConnector":
                cType = "UDP客户端  UDP Client";
                var details = conn as DoNetDrive.Core.Connector.TCPClient.TCPClientDetail;
                Local = ip.ToString();
                Remote = details.Addr + ":" + details.Port;
                break;
            case "UDPServerConnector":
                cType = "UDP服务器  UDP Server";
                Local = ip.ToString();
                break;
            case "TCPServerConnector":
                cType = "TCP服务器  TCP Server";
                Local = ip.ToString();
                break;
            case "SerialPortConnector":
                cType = "串口 Serial Port";
                DoNetDrive.Core.Connector.SerialPort.SerialPortDetail serial = conn
                    as DoNetDrive.Core.Connector.SerialPort.SerialPortDetail;
                Local = "COM" + ip.Port + ":" + serial.Baudrate;
                break;
            default:
                // Unlisted connector types fall back to their raw type name and the detail's key,
                // so no type is left without text.
                cType = conn.GetTypeName();
                Local = conn.GetKey();
                break;
        }
    }


    /// <summary>
    /// Left-pads a value with '0' characters up to maxlength; for example, sReplicate("123", 8)
    /// computes count 5 and returns "00000123". A value already at or over maxlength gets no
    /// padding, because the loop runs zero times. sVal must not be null, since ToString is called
    /// on it.
    /// </summary>
    public static string sReplicate(string sVal, int maxlength)
    {
        int count = 0;
        string akj = "", jkl = "";
        count = maxlength - sVal.ToString().Length;
        for (int i = 0; i < count; i++)
        {
            akj = akj + "0";
        }
        jkl = akj + sVal.ToString().Trim();
        return jkl;
    }

    /// <summary>
    /// Runs a parameterised query and returns all rows in a new DataTable, which is empty when
    /// nothing matches. The connection is not opened explicitly because SqlDataAdapter.Fill opens
    /// and closes a closed connection itself. The using blocks dispose the adapter, command and
    /// connection even when the query throws.
    /// </summary>
    private static DataTable QueryTable(string constr, string sql, params SqlParameter[] parameters)
    {
        DataTable table = new DataTable();
        using (SqlConnection connection = new SqlConnection(constr))
        using (SqlCommand command = new SqlCommand(sql, connection))
        {
            AddParameters(command, parameters);
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                adapter.Fill(table);
            }
        }
        return table;
    }

    /// <summary>
    /// Runs a parameterised statement that returns no rows. Unlike QueryTable, it must open the
    /// connection itself, because ExecuteNonQuery needs an open connection. The affected-row count
    /// is ignored, so a statement that matches nothing is not reported.
    /// </summary>
    private static void ExecuteCommand(string constr, string sql, params SqlParameter[] parameters)
    {
        using (SqlConnection connection = new SqlConnection(constr))
        using (SqlCommand command = new SqlCommand(sql, connection))
        {
            AddParameters(command, parameters);
            connection.Open();
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Copies the caller's parameters onto the command. A null Value is replaced with DBNull.Value,
    /// because SqlClient treats a parameter whose Value is null as not supplied. Each SqlParameter
    /// can belong to only one command's collection, so callers must build new parameter objects for
    /// each call, as every caller here does.
    /// </summary>
    private static void AddParameters(SqlCommand command, SqlParameter[] parameters)
    {
        foreach (SqlParameter parameter in parameters)
        {
            if (parameter.Value == null)
            {
                parameter.Value = DBNull.Value;
            }
            command.Parameters.Add(parameter);
        }
    }
    #endregion

    #region  //pro2k
    #region 属性
    /// <summary>
    /// Subscribed to the allocator's AuthenticationErrorEvent in Page_Load; its body is empty.
    /// </summary>
    private void MAllocator_AuthenticationErrorEvent(object sender, DoNetDrive.Core.Command.CommandEventArgs e)
    {

    }

    #endregion

    /// <summary>
    /// Everything below runs only on the first GET of the page. Postbacks skip handler
    /// subscription, language loading, device-list binding and the rights check, and rely on view
    /// state to keep the control values from that first load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        { 
            // 0xff gives 255 slots, indexed by the transaction type codes that arrive from
            // devices.
            TransactionTypeName = new string[0xff];
            TransactionTypeName = new string[0xff];
            // Types 1 to 4 match the branches in PrintTransactionList; Button5 reads type 1 for
            // card punches and type 4 for temperatures.
            TransactionTypeName[1] = "认 Certification records";
            TransactionTypeName[2] = "门操作记录 Door sensor records";
            TransactionTypeName[3] = "系统记录 System records";
            TransactionTypeName[4] = "体温记录 Temperature records";
            TransactionTypeName[0xa0] = "连接测试 Remote connection test";
            TransactionTypeName[0x22] = "保活包 Keep alive package";
            // mAllocator is static, so each non-postback load adds a set of handlers bound to
            // that page instance, removed again when the page unloads. Postbacks add none.
            mAllocator = ConnectorAllocator.GetAllocator();
            // The observer is created per page instance, and its two handlers below are bound to
            // this instance's methods.
            mObserver = new ConnectorObserverHandler();
            mAllocator.CommandCompleteEvent += new INCommandEvent.CommandCompleteEventEventHandler(this.mAllocator_CommandCompleteEvent);
            mAllocator.CommandErrorEvent += new INCommandEvent.CommandErrorEventEventHandler(this.mAllocator_CommandErrorEvent);
            mAllocator.CommandProcessEvent += new INCommandEvent.CommandProcessEventEventHandler(this.mAllocator_CommandProcessEvent);
            mAllocator.CommandTimeout += new INCommandEvent.CommandTimeoutEventHandler(this.mAllocator_CommandTimeout);
            mAllocator.AuthenticationErrorEvent += new INCommandEvent.AuthenticationErrorEventEventHandler(this.MAllocator_AuthenticationErrorEvent);

            mAllocator.ConnectorConnectedEvent += new INConnectorEvent.ConnectorConnectedEventEventHandler(this.mAllocator_ConnectorConnectedEvent);
            mAllocator.ConnectorClosedEvent += new INConnectorEvent.ConnectorClosedEventEventHandler(this.mAllocator_ConnectorClosedEvent);
            mAllocator.ConnectorErrorEvent += new INConnectorEvent.ConnectorErrorEventEventHandler(this.mAllocator_ConnectorErrorEvent);
            mAllocator.ClientOnline += new INConnectorEvent.ClientOnlineEventHandler(this.MAllocator_ClientOnline); //监听之后客户端节点上线
            mAllocator.ClientOffline += new INConnectorEvent.ClientOfflineEventHandler(this.MAllocator_ClientOffline); //监听之后客户端节点下线

            mObserver.DisposeRequestEvent += new ConnectorObserverHandler.DisposeRequestEventEventHandler(this.MObserver_DisposeRequestEvent);
            mObserver.DisposeResponseEvent += new ConnectorObserverHandler.DisposeResponseEventEventHandler(this.MObserver_DisposeResponseEvent);
            this.Unload += new EventHandler(this.ReleaseAllocatorHandlers);
            // A menutype of "H" gives the download52 container the full-width container-fluid
            // class; any other value gives the fixed-width container class.
            if (Database.menutype == "H")
            {
                download52.Attributes.Add("class", "container-fluid");
            }
            else
            {
                download52.Attributes.Add("class", "container");
            }


            // Label texts come from ~/App_Data/<language>.xml only when the session has a
            // language; otherwise the labels keep their markup text.
            if (Session["language"] != null)
            {
                string strLangName = Session["language"].ToString().Trim();

                // The session's language value becomes part of the file name, so it must name an
                // existing XML file under App_Data, or the read throws.
                System.Xml.XmlTextReader XmlRead = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + strLangName + ".xml"));

                System.Data.DataSet dslanguagename = new System.Data.DataSet();

                dslanguagename.ReadXml(XmlRead);

                // The reader is closed once ReadXml has loaded everything into the DataSet, and
                // the labels below are read from that DataSet.
                XmlRead.Close();

                // Only an XML file with no tables at all is skipped. A file that has tables must
                // contain a Download52 table with a first row holding every column named below, or
                // the indexers throw.
                if (dslanguagename.Tables.Count != 0)
                {
 
                    lblConnectDevice.Text = dslanguagename.Tables["Download52"].Rows[0]["lblConnectDevice"].ToString(); 

                    lblDownloadAttendanceFrom.Text = dslanguagename.Tables["Download52"].Rows[0]["lblDownloadAttendanceFrom"].ToString();
                    Label1.Text = dslanguagename.Tables["Download52"].Rows[0]["label1device"].ToString();
                    lblFromDate.Text = dslanguagename.Tables["Download52"].Rows[0]["lblFromDate"].ToString();
                    lblToDate.Text = dslanguagename.Tables["Download52"].Rows[0]["lblToDate"].ToString();
                    lblDeviceInfo.Text = dslanguagename.Tables["Download52"].Rows[0]["lblDeviceInfo"].ToString();
                    Button1.Text = dslanguagename.Tables["Download52"].Rows[0]["cmdconnect"].ToString();
                    Button2.Text = dslanguagename.Tables["Download52"].Rows[0]["lblclose"].ToString();


                    Label2.Text = dslanguagename.Tables["Download52"].Rows[0]["lblid"].ToString();
                    Label3.Text = dslanguagename.Tables["Download52"].Rows[0]["lbl3"].ToString();

                }
            }



            // The first row of the UNION ALL is a placeholder with value '0'; the other rows show
            // "MachineIp / pwd" and carry MachineIp as the value. The selected value is used later
            // both as the key into the registered-device table and as the device SN on each
            // command.
            System.Data.DataTable dtMachine = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), " select '0' as Machineno, 'Select Device' as MachineIp  union all  Select  MachineIp +' / '+ pwd  as  Machineno , MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId   and  MachineType='Pro2k'  order by MachineNo  ");
            
            Device_List.DataSource = dtMachine;

            Device_List.DataValueField = "MachineIp";
            Device_List.DataTextField = "Machineno";
            Device_List.DataBind();



            // Both date boxes use dd/MM/yyyy. The download handlers slice them by position, with
            // day at 0 to 1, month at 3 to 4 and year at 6 to 9, so any other layout breaks those
            // substrings.
            txtdate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            txttodate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // Runs last so the form is fully prepared; a user without the required right is
            // redirected away.
            CheckRights();

        }
        
    }



    /// <summary>
    /// Removes the ten allocator handlers that Page_Load added. Each removal builds a new delegate,
    /// and that works because delegates to the same method on the same target compare equal, so the
    /// handlers added for this instance are the ones removed. Without this step, the static
    /// allocator would keep referencing and calling unloaded pages.
    /// </summary>
    private void ReleaseAllocatorHandlers(object sender, EventArgs e)
    {
        mAllocator.CommandCompleteEvent -= new INCommandEvent.CommandCompleteEventEventHandler(this.mAllocator_CommandCompleteEvent);
        mAllocator.CommandErrorEvent -= new INCommandEvent.CommandErrorEventEventHandler(this.mAllocator_CommandErrorEvent);
        mAllocator.CommandProcessEvent -= new INCommandEvent.CommandProcessEventEventHandler(this.mAllocator_CommandProcessEvent);
        mAllocator.CommandTimeout -= new INCommandEvent.CommandTimeoutEventHandler(this.mAllocator_CommandTimeout);
        mAllocator.AuthenticationErrorEvent -= new INCommandEvent.AuthenticationErrorEventEventHandler(this.MAllocator_AuthenticationErrorEvent);
        mAllocator.ConnectorConnectedEvent -= new INConnectorEvent.ConnectorConnectedEventEventHandler(this.mAllocator_ConnectorConnectedEvent);
        mAllocator.ConnectorClosedEvent -= new INConnectorEvent.ConnectorClosedEventEventHandler(this.mAllocator_ConnectorClosedEvent);
        mAllocator.ConnectorErrorEvent -= new INConnectorEvent.ConnectorErrorEventEventHandler(this.mAllocator_ConnectorErrorEvent);
        mAllocator.ClientOnline -= new INConnectorEvent.ClientOnlineEventHandler(this.MAllocator_ClientOnline);
        mAllocator.ClientOffline -= new INConnectorEvent.ClientOfflineEventHandler(this.MAllocator_ClientOffline);
    }

    /// <summary>
    /// Runs for each command progress report and, through the completion handler, for each
    /// completed command. It rebuilds the name table, swaps the command's full type name for its
    /// display text when one exists, and derives an elapsed time from the command detail's begin
    /// and end times.
    /// </summary>
    void mAllocator_CommandProcessEvent(object sender, DoNetDrive.Core.Command.CommandEventArgs e)
    {
        // The name table is rebuilt here on every event, so it is always filled before the lookup
        // below.
        IniCommandClassNameList();
        INCommand command = e.Command;
        string commandName = command.GetType().FullName;
        if (commandName == "DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabaseDetail")
        {
            DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabaseDetail_Result iResult = command.getResult() as DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabaseDetail_Result;
        }


        if (commandName == "DoNetDrive.Protocol.Door.Door8800.Transaction.ReadTransactionDatabaseDetail")
        {
            DoNetDrive.Protocol.Door.Door8800.Transaction.ReadTransactionDatabaseDetail_Result iResult = e.Command.getResult() as DoNetDrive.Protocol.Door.Door8800.Transaction.ReadTransactionDatabaseDetail_Result;
        }

        // A command type with no entry keeps its full type name.
        if (mCommandClasss.ContainsKey(commandName))
        {
            commandName = mCommandClasss[commandName];
        }
        INCommandDetail commandDetail = e.CommandDetail;
        double totalMilliseconds;
        // DateTime.MinValue means "not set". With both times set, the elapsed time is end minus
        // begin; for example, 250 ms apart gives 250. With only a begin time it is measured up to
        // now, and with neither time set no value is assigned.
        if (commandDetail.BeginTime != DateTime.MinValue && commandDetail.EndTime != DateTime.MinValue)
        {
            TimeSpan ts = commandDetail.EndTime - commandDetail.BeginTime;
            totalMilliseconds = ts.TotalMilliseconds;
        }
        else if (commandDetail.BeginTime != DateTime.MinValue)
        {
            totalMilliseconds = (DateTime.Now - e.CommandDetail.BeginTime).TotalMilliseconds;
        }
        string strLog = "";
        mCommandProcessLog = strLog;

    }



    /// <summary>
    /// Looks up the session user's row and grants access only if the comma-separated "per" column
    /// contains right 101. Characters collect into a token that is compared at each comma, so
    /// "100,101," passes. A final id with no trailing comma is never compared, so "100,101" leads
    /// to a redirect. Empty tokens, as in ",,", make Convert.ToInt32 throw. A user with no row is
    /// not redirected.
    /// </summary>
    private void CheckRights()
    {
        DataTable dtRights = QueryTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=@uid",
            new SqlParameter("@uid", Session["uid"].ToString().Trim()));
        if (dtRights.Rows.Count > 0)
        {
            string token = "";
            int rightId = 101;
            Boolean hasRight = false;

            string strPer = dtRights.Rows[0]["per"].ToString();
            foreach (char ch in strPer)
            {
                if (ch.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }
                    token = "";
                }
                else
                {
                    // Trimming each character drops whitespace, so " 101 ," still compares as 101.
                    token += ch.ToString().Trim();
                }
            }
            if (!hasRight)
            {
                Response.Redirect("welcome.aspx");
            }

        }
    }


    /// <summary>
    /// Treats a device as connected when its selected value is a key in the registered-device
    /// table; no command is sent to the device here. On success it shows the device, the green
    /// status image and the record and photo download buttons; otherwise it hides those buttons and
    /// shows the red image. Both branches register their alert under the key "vv", so only one such
    /// script is emitted per response.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {
        #region 代码 
        string value1 = "";
        Boolean status = DataMonitoring.Model.ConnectorModel._NewegisteredDevices.TryGetValue(Device_List.SelectedValue, out value1);

        if (status)
        {
            LDev_Name.Text = Device_List.SelectedValue;
            LDev_Name.Text = Device_List.SelectedValue;
            StatusImg.ImageUrl = "~/images/greenon.png";
            Button6.Visible = true;
            Button5.Visible = true;
            String msg = "<script> alert('Message:  Device Connected Successfully')</script>";
                this.Page.RegisterStartupScript("vv", msg);
        }
        else
        {
            Button6.Visible = false;
            Button5.Visible = false;
            
            String msg = "<script> alert('Message:  Device Not Connected')</script>";
            this.Page.RegisterStartupScript("vv", msg);

            StatusImg.ImageUrl = "~/images/redon.png";

        }
        #endregion

    }
    protected void btnrefreash_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Closes the download page by redirecting to the welcome page.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }






    /// <summary>
    /// Shows the chosen machine's type in LDev_ID and its IP in LDev_Name. The placeholder value
    /// '0' matches no row, which leaves the labels unchanged. Any exception from the query is
    /// swallowed, which also leaves the labels as they were.
    /// </summary>
    protected void Device_List_SelectedIndexChanged1(object sender, EventArgs e)
    {
        try
        {
            string devicesr = Device_List.SelectedValue;
            System.Data.DataTable dt = QueryTable(System.Web.HttpContext.Current.Session["con"].ToString(), " select  MachineIP,MachineType,MachineNo  from dbo.mst_machineType1  where   MachineIP=@machineIp",
                new SqlParameter("@machineIp", devicesr));

            if (dt.Rows.Count > 0)
            {
                LDev_ID.Text = dt.Rows[0]["MachineType"].ToString();
                LDev_Name.Text = dt.Rows[0]["MachineIP"].ToString();
            }
        }
        catch (Exception)
        {
        }
    }



    private void Invoke(Action p)
    {
        Action action = null;
        try
        {
            if (action == null)
            {
                action = new Action(() => { p.ToString(); });
            }
        }
        catch (Exception exp)
        {

        }
    }


    /// <summary>
    /// Builds a UDP client command detail for a Pro2k controller from the model's remote IP, port,
    /// SN and password. The local address is the first address the DNS lookup returns for this
    /// host, and the local port is always 8100. Timeout 600 and RestartCount 3 are defaults that
    /// Button4 and Button5 override.
    /// </summary>
    public INCommandDetail GetCommandDetail(DataMonitoring.Model.ConnectorModel connector)
    {
        CommandDetailFactory.ConnectType type = CommandDetailFactory.ConnectType.UDPClient;
        CommandDetailFactory.ControllerType deviceType = CommandDetailFactory.ControllerType.Pro2k;
       
        INCommandDetail detail = CommandDetailFactory.CreateDetail(type, connector.RemoteIP, connector.RemotePort, deviceType, connector.SN, connector.Password);
        DoNetDrive.Core.Connector.UDP.UDPClientDetail detailUDP = detail.Connector as DoNetDrive.Core.Connector.UDP.UDPClientDetail;
        string hostname = Dns.GetHostName();
        string myIP = Dns.GetHostByName(hostname).AddressList[0].ToString();
        detailUDP.LocalAddr = myIP;
        detailUDP.LocalPort = 8100;
        detail.Timeout = 600;
        detail.RestartCount = 3;
        return detail;
    }

    /// <summary>
    /// Queues a read of the device's record database details. For each record type, WriteIndex
    /// minus ReadIndex is the number of records not yet read; for example, a write index of 120 and
    /// a read index of 100 gives 20.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        #region 代码 下载记录数量

        string value1 = "";
        // The registered-device table stores "host:port" for each device, which is split below; a
        // value without ':' or with a non-numeric port throws.
        Boolean status = DataMonitoring.Model.ConnectorModel._NewegisteredDevices.TryGetValue(Device_List.SelectedValue, out value1);

        if (status == true)
        {
            string[] myIps1 = value1.Split(':');
            string ip1 = myIps1[0];
            string port1 = myIps1[1];


            DataMonitoring.Model.ConnectorModel connector = new DataMonitoring.Model.ConnectorModel();
            // "FFFFFFFF" is the same password the completion handler stores after a password
            // reset.
            connector.Password = "FFFFFFFF";
            connector.RemoteIP = ip1;
            connector.RemotePort = int.Parse(port1);
            connector.SN = Device_List.SelectedValue;


            INCommandDetail commandDetail1 = GetCommandDetail(connector);
            commandDetail1.Timeout = 2000;

            DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabaseDetail cmd1 = new DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabaseDetail(commandDetail1);

            // The command goes to frmMain's allocator, not to this page's static mAllocator, so
            // the page-level process and completion handlers are not involved; the result is
            // handled by the callback on the detail.
            frmMain.mAllocator.AddCommand(cmd1);
            commandDetail1.CommandCompleteEvent += (sdr, cmde) =>
            {
                DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabaseDetail_Result iResult = cmd1.getResult() as DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabaseDetail_Result;

                DoNetDrive.Protocol.Door.Door8800.Data.TransactionDatabaseDetail detail = (DoNetDrive.Protocol.Door.Door8800.Data.TransactionDatabaseDetail)iResult.DatabaseDetail;
                for (int j = 0; j < 4; j++)
                {
                    // Uses list index 0 for the card records and index 3 for the fourth record
                    // type.
                    long TransactionCount = detail.ListTransaction[0].WriteIndex - detail.ListTransaction[0].ReadIndex;
                    TransactionCount.ToString();
                    (detail.ListTransaction[3].WriteIndex - detail.ListTransaction[3].ReadIndex).ToString();
                }
            };

            #endregion
        }


    }

    /// <summary>
    /// Public hook for command log text; its body is empty.
    /// </summary>
    public void AddCmdLog(DoNetDrive.Core.Command.CommandEventArgs e, string txt)
    {

    }


    /// <summary>
    /// Queues a command on this class's static allocator, silently ignoring any command that has no
    /// detail. The SN-to-password chain in mAllocator_CommandCompleteEvent uses this method.
    /// </summary>
    public void AddCommand(INCommand cmd)
    {
        if (cmd.CommandDetail == null)
            return;
        mAllocator.AddCommand(cmd);
    }

   

    /// <summary>
    /// Stores one card punch in Tran_MachineRawPunch unless the same card already has a row at
    /// exactly that time; from and to are the same value, so the BETWEEN acts as an equality test.
    /// The row is marked ISManual 'N', with senddata set to attmark and id set to the device serial
    /// number. temp is inserted as an empty string, which PrintTransactionList later fills because
    /// its update only touches rows where temp is ''.
    /// </summary>
    private void savelogindb(string commandResult, string cardno, DateTime punchdate, string temprature, string DeviceSrno, string attmark, string srno, int machineno, string constr)
    {
        DateTime dtm = punchdate;
        DataTable dt = new DataTable();

        Random rnd1 = new Random();

        string Temprature = "";

        dtm = dtm.AddMinutes(0);



        // The duplicate check formats the time as "MMM dd yyyy HH:mm:ss" text; SQL Server converts
        // it to a date for the comparison.
        dt = QueryTable(constr, "Select top 1 cardno from  Tran_MachineRawPunch Where cardno=@cardno and punchdatetime between @from   and  @to",
            new SqlParameter("@cardno", cardno),
            new SqlParameter("@from", dtm.ToString("MMM dd yyyy HH:mm:ss")),
            new SqlParameter("@to", dtm.ToString("MMM dd yyyy HH:mm:ss")));
        if (dt.Rows.Count > 0)
        {
            return;
        }


        // The insert passes the time as "MM/dd/yyyy HH:mm:ss" text, and machineno and id go in as
        // strings.
        ExecuteCommand(constr, "insert into Tran_MachineRawPunch(cardno,PunchDateTime,machineno,ISManual,senddata,temp,DeviceIp_SRNo,id) values(@cardno,@punchdatetime,@machineno,'N',@senddata,@temp,@deviceSrno,@id)",
            new SqlParameter("@cardno", cardno),
            new SqlParameter("@punchdatetime", dtm.ToString("MM/dd/yyyy HH:mm:ss")),
            new SqlParameter("@machineno", machineno.ToString()),
            new SqlParameter("@senddata", attmark),
            new SqlParameter("@temp", Temprature),
            new SqlParameter("@deviceSrno", DeviceSrno),
            new SqlParameter("@id", srno));

    }


    /// <summary>
    /// Writes one transaction to the text log and, for temperature records, copies the reading into
    /// the matching punch row. The type codes follow TransactionTypeName: 1 certification, 2 door,
    /// 3 system and 4 temperature. Types 1, 2 and 3 return without storing anything; any other code
    /// only ends its log line.
    /// </summary>
    private void PrintTransactionList(DoNetDrive.Protocol.Transaction.AbstractTransaction tr, StringBuilder sLogs, int count1,int count2,string constr, string Devicesrno)
    {
        sLogs.Append("SN：").Append(tr.SerialNumber.ToString());
        // Null records are logged as such and stop processing before any date, code or temperature
        // is read.
        if (tr.IsNull())
        {
            sLogs.AppendLine("  Null Record ");
            return;
        }
        sLogs.Append(" Time：").Append(tr.TransactionDate.ToDateTimeStr());
        sLogs.Append(" Event Code：").Append(tr.TransactionCode);

        if (tr.TransactionType == 3)
        {
            return;
        }
        else if (tr.TransactionType == 4)//体温
        {
            DoNetDrive.Protocol.Fingerprint.Data.Transaction.BodyTemperatureTransaction temperatureRecord = tr as DoNetDrive.Protocol.Fingerprint.Data.Transaction.BodyTemperatureTransaction;

            sLogs.Append(" BodyTemperature：").Append(temperatureRecord.BodyTemperature);
            sLogs.AppendLine();

            int serialNumber = tr.SerialNumber;
            string cardserialno = serialNumber.ToString();
            string temperature = temperatureRecord.BodyTemperature.ToString();

            // The reading is treated as tenths of a degree: 365 becomes "36.5 C". Only the first
            // three digits are used. A value with fewer than three digits throws here, outside the
            // try block, which stops the enclosing loop in Button5's callback.
            temperature = temperature.Substring(0, 2) + "." + temperature.Substring(2, 1) + " C";

            try
            {


                // The temperature record's serial number is looked up as the punch id saved by
                // savelogindb for the same device, so a reading attaches only to a card punch
                // whose serial number matches.
                DataTable dtPunch = QueryTable(constr, "Select top 1 Cardno, Convert(char(10),punchdatetime,103) as date1, Convert(char(5),punchdatetime,108) as time1 from  Tran_MachineRawPunch Where id=@id  and    DeviceIp_SRNo=@deviceSrno order by punchdatetime desc",
                    new SqlParameter("@id", cardserialno),
                    new SqlParameter("@deviceSrno", Devicesrno));
                if (dtPunch.Rows.Count > 0)
                {
                    // temp='' restricts the update to rows savelogindb inserted and that no
                    // earlier reading has filled, so a reading is written once and never
                    // overwritten.
                    ExecuteCommand(constr, "update  Tran_MachineRawPunch set temp=@temp Where id=@id  and    temp=''  and     DeviceIp_SRNo=@deviceSrno",
                        new SqlParameter("@temp", temperature),
                        new SqlParameter("@id", cardserialno),
                        new SqlParameter("@deviceSrno", Devicesrno));

                }
            }
            catch (Exception ex)
            {

            }
        }
        else if ((tr.TransactionType == 1))
        {
            return;
        }
        else if ((tr.TransactionType >= 2) && (tr.TransactionType <= 2))
        {
            // The range 2 to 2 matches only type 2, the door records.
            return;
        }
        else
        {
            sLogs.AppendLine();
        }
    }
    /// <summary>
    /// Downloads the selected device's card records and then its temperature records. The card
    /// callback saves each record that falls in the date range and signals cardRecordsDone. It then
    /// queues a type-4 read, whose callback writes temperatures into those same punch rows.
    /// Meanwhile the request thread waits on the event, and once it is signalled or times out, it
    /// loads this device's punches in the range into the grid.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        #region 代码 下载记录
        int resu = 0;
        ManualResetEvent cardRecordsDone = new ManualResetEvent(false);
        string value1 = "";
        Boolean status = DataMonitoring.Model.ConnectorModel._NewegisteredDevices.TryGetValue(Device_List.SelectedValue, out value1);

        if (status == true)
        {

            string[] myIps1 = value1.Split(':');
            string ip1 = myIps1[0];
            string port1 = myIps1[1];



            DataMonitoring.Model.ConnectorModel connector = new DataMonitoring.Model.ConnectorModel();
            connector.Password = "FFFFFFFF";
            connector.RemoteIP = ip1;
            connector.RemotePort = int.Parse(port1);
            connector.SN = Device_List.SelectedValue;

            int Quantity = 0;

            int vp = 0;

            // An empty packet-size box keeps the library's default packet size; any other text
            // must parse as an integer, or Int32.Parse throws.
            if (txtReadTransactionDatabasePacketSize.Text != "")
            {

                vp = Int32.Parse(txtReadTransactionDatabasePacketSize.Text);
            }

            INCommandDetail commandDetail1 = GetCommandDetail(connector);
            commandDetail1.Timeout = 2000;
            // The wait below derives from these two values: 2000 × (20 + 1) = 42000.
            commandDetail1.RestartCount = 20;
            // The punches and temperatures go to the signed-in company's database. Its connection is
            // read here, on the request, because the callbacks below run after the request.
            string con = Session["con"].ToString();
            
            // Type 1 requests card records; the second argument is the quantity passed in, 0 here.
            DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabase_Parameter ReadTransaction1 = new DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabase_Parameter(1, Quantity);

            // A packet size of 0, whether typed or from an empty box, is not applied.
            if (vp != 0)
            {

                ReadTransaction1.PacketSize = vp;
            }
            DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabase cmd1 = new DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabase(commandDetail1, ReadTransaction1);
            frmMain.mAllocator.AddCommand(cmd1);

            commandDetail1.CommandCompleteEvent += (sdr, cmde) =>
            {

                DoNetDrive.Protocol.Door.Door8800.Transaction.ReadTransactionDatabase_Result iRe1 = cmde.Command.getResult() as DoNetDrive.Protocol.Door.Door8800.Transaction.ReadTransactionDatabase_Result;

                // A read with no records only sets the message; cardRecordsDone is still set
                // below, so the page stops waiting and reports no new records.
                if (iRe1.TransactionList.Count == 0)
                {
                    lblsms.Text = "Message: No New Record Found to download";
                }

                if (iRe1.TransactionList.Count > 0)
                {


                    StringBuilder sLogs = new StringBuilder(iRe1.TransactionList.Count * 100);
                    // Sorting by serial number saves the records in device order.
                    iRe1.TransactionList.Sort((x, y) => { return x.SerialNumber.CompareTo(y.SerialNumber); });

                    foreach (var Tr in iRe1.TransactionList)
                    {
                        // resu becomes 1 for any returned record, even one the date filter then
                        // skips, so the page goes on to query and bind the grid.
                        resu = 1;
                        DoNetDrive.Protocol.Fingerprint.Data.Transaction.CardTransaction CardTransaction = Tr as DoNetDrive.Protocol.Fingerprint.Data.Transaction.CardTransaction;

                        // Reorders the dd/MM/yyyy text into MM/dd/yyyy before DateTime.Parse, for
                        // example "DD/MM/YYYY" becomes "MM/DD/YYYY".
                        string datefrom = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);


                        string dateto = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

                        DateTime df = DateTime.Parse(datefrom);
                        DateTime dtto = DateTime.Parse(dateto);
                        // Converting the punch to its short date string and parsing it back drops
                        // the time of day. All three values then sit at midnight, and the range is
                        // inclusive at both ends.
                        DateTime dtpunch = DateTime.Parse(Tr.TransactionDate.ToShortDateString());
                        if (dtpunch < df || dtpunch > dtto) continue;

                        // The user code is passed through sReplicate1 with width 8 as the card
                        // number; machine number 1 and mark "A" are fixed for every punch.
                        savelogindb("Reading card records", WebSocketLoader.sReplicate1(CardTransaction.UserCode.ToString(), 8),
                            Tr.TransactionDate, "", Device_List.SelectedValue, "A", Tr.SerialNumber.ToString(), 1, con);
                    }

                }




                // Signalled after the card records are saved and before the temperature read is
                // queued, so the page's wait ends without waiting for temperatures.
                cardRecordsDone.Set();

                // The pause runs on the callback's thread after the page has been released,
                // delaying only the second command.
                System.Threading.Thread.Sleep(1000);

                #region 最后一项记录10

                int Quantity1 = 0;

                int vp1 = 0;

                if (txtReadTransactionDatabasePacketSize.Text != "")
                {

                    vp1 = Int32.Parse(txtReadTransactionDatabasePacketSize.Text);
                }

                INCommandDetail commandDetail11 = GetCommandDetail(connector);

                commandDetail11.Timeout = 2000;
                commandDetail11.RestartCount = 20;

                // Type 4 requests the temperature records, which PrintTransactionList matches to
                // the punches just saved.
                DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabase_Parameter ReadTransaction11 = new DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabase_Parameter(4, Quantity1);

                if (vp1 != 0)
                {

                    ReadTransaction11.PacketSize = vp1;
                }
                DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabase cmd11 = new DoNetDrive.Protocol.Fingerprint.Transaction.ReadTransactionDatabase(commandDetail11, ReadTransaction11);
                frmMain.mAllocator.AddCommand(cmd11);
                commandDetail11.CommandCompleteEvent += (sdr12, cmde12) =>
                {

                    DoNetDrive.Protocol.Door.Door8800.Transaction.ReadTransactionDatabase_Result iRe11 = cmde12.Command.getResult() as DoNetDrive.Protocol.Door.Door8800.Transaction.ReadTransactionDatabase_Result;

                    StringBuilder sLogs = new StringBuilder(iRe11.TransactionList.Count * 100);
                    iRe11.TransactionList.Sort((x, y) => { return x.SerialNumber.CompareTo(y.SerialNumber); });

                    foreach (DoNetDrive.Protocol.Transaction.AbstractTransaction tr in iRe11.TransactionList)
                    {
                        PrintTransactionList(tr, sLogs, 1, 1, con, Device_List.SelectedValue);
                    }
                };
                #endregion
            };



            // resu is set only inside the completion callback. The page waits until that callback
            // has saved the card records, at most for the command's own timeout and restarts; if
            // resu is still 0 the page reports no new records and does not fill the grid.
            cardRecordsDone.WaitOne(commandDetail1.Timeout * (commandDetail1.RestartCount + 1));

            if (resu == 0)
            {
                lblsms.Text = "Message: No New Record Found to download";
                return;
            }




            // Builds yyyyMMdd text, for example "DD/MM/YYYY" becomes "YYYYMMDD", to compare
            // against CONVERT style 112, which renders dates as yyyymmdd.
            string datefrom1 = txtdate.Text.Substring(6, 4) + txtdate.Text.Substring(3, 2) + txtdate.Text.Substring(0, 2);

            string dateto1 = txttodate.Text.Substring(6, 4) + txttodate.Text.Substring(3, 2) + txttodate.Text.Substring(0, 2);




            // Returns this device's card number, punch time as style-109 text and temperature for
            // every punch whose day falls in the range, whether it was saved by this download or
            // an earlier one.
            System.Data.DataTable dt = QueryTable(con, "Select t1.Cardno,CONVERT(VARCHAR(26), PunchDateTime, 109) as PunchDateTime ,temp as temperature  from  dbo.tran_machinerawpunch t1 where    convert(char(10),PunchDateTime,112)  between @from and @to"
                 + "  and  DeviceIp_SRNo=@deviceSrno"
                 + " order by   CONVERT(VARCHAR(26), PunchDateTime, 109) desc ",
                 new SqlParameter("@from", datefrom1),
                 new SqlParameter("@to", dateto1),
                 new SqlParameter("@deviceSrno", Device_List.SelectedValue));

            lblsms.Text = "Message: Data Download complete";
            Grid1.DataSource = dt;
            // The grid shows "No Data Found" when the query returns no rows.
            Grid1.EmptyDataText = "No Data Found";
            Grid1.DataBind();

        }
        #endregion



    }
    #region

    /// <summary>
    /// Scales an image onto a new Bitmap, by default keeping the aspect ratio. The scale is the
    /// smaller of the width and height ratios, so the result fits inside the box. For example,
    /// 640×480 into 140×150 gives ratios 0.21875 and 0.3125, and the smaller one yields 140×105. A
    /// 100×100 image into the same box scales up by 1.4 to 140×140. Casting to int truncates, and a
    /// result of zero width or height makes the Bitmap constructor throw. The caller owns the
    /// returned image.
    /// </summary>
    public static System.Drawing.Image ResizeImage(System.Drawing.Image image, Size size, bool preserveAspectRatio = true)
    {
        int newWidth;
        int newHeight;
        if (preserveAspectRatio)
        {
            int originalWidth = image.Width;
            int originalHeight = image.Height;
            float percentWidth = (float)size.Width / (float)originalWidth;
            float percentHeight = (float)size.Height / (float)originalHeight;
            float percent = percentHeight < percentWidth ? percentHeight : percentWidth;
            newWidth = (int)(originalWidth * percent);
            newHeight = (int)(originalHeight * percent);
        }
        else
        {
            // Without aspect preservation the image is stretched to exactly the requested size.
            newWidth = size.Width;
            newHeight = size.Height;
        }
        System.Drawing.Image newImage = new Bitmap(newWidth, newHeight);
        using (Graphics graphicsHandle = Graphics.FromImage(newImage))
        {
            // High-quality bicubic interpolation is used for the scaling.
            graphicsHandle.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphicsHandle.DrawImage(image, 0, 0, newWidth, newHeight);
        }
        return newImage;
    }

    /// <summary>
    /// Queues a file read for one record serial number on frmMain's allocator and hands the result
    /// to a callback. When the read succeeds with data, the work passed to Invoke decodes the
    /// image, shrinks it to fit 140×150 and encodes it as base64 JPEG. It then finds the newest
    /// punch with the result's user code for the selected device and inserts the photo into
    /// Temprature_data, unless that punch already has a photo row.
    /// </summary>
    private void DownRecordPhotos(int SerialNumber, DataMonitoring.Model.ConnectorModel connector)
    {

        // The photos go to the signed-in company's database; the callback runs after the request.
        string con = Session["con"].ToString();
        INCommandDetail commandDetail = GetCommandDetail(connector);
        ReadFile_Parameter par = new ReadFile_Parameter(SerialNumber, 3, 1);
        INCommand cmd = new ReadFile(commandDetail, par);
        frmMain.mAllocator.AddCommand(cmd);
        commandDetail.CommandCompleteEvent += (sdr, cmde) =>
        {
            ReadFeatureCode_Result iResult = cmd.getResult() as ReadFeatureCode_Result;
            //文件 图片
            int FileHandle = iResult.FileHandle;
            // Nothing is stored when the device reports failure or returns no file data.
            if (iResult.Result && iResult.FileDatas != null)
            {
                Invoke(new Action(() =>
                {
                    string photoBase64 = "";
                    System.Drawing.Image originalImage = System.Drawing.Image.FromStream(new MemoryStream(iResult.FileDatas));
                    System.Drawing.Image newimage = ResizeImage(originalImage, new Size(140, 150));

                    using (Bitmap newimg = new Bitmap(newimage))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            newimg.Save(ms, ImageFormat.Jpeg);
                            photoBase64 = Convert.ToBase64String(ms.ToArray());
                            ms.Close();
                        }
                    }


                    DataTable dt = QueryTable(con, "Select  top 1   Tran_MachineRawPunchId  from  Tran_MachineRawPunch Where id=@id   and   DeviceIp_Srno=  @deviceSrno  order by  punchdatetime desc",
                        new SqlParameter("@id", iResult.UserCode.ToString()),
                        new SqlParameter("@deviceSrno", Device_List.SelectedValue));


                    // The first row is the newest punch because the query orders by punch time
                    // descending.
                    if (dt.Rows.Count > 0)
                    {
                        string Tran_MachineRawPunchId = dt.Rows[0]["Tran_MachineRawPunchId"].ToString().Trim();

                        DataTable dt1 = QueryTable(con, "select tran_machinerawpunch from  Temprature_data where tran_machinerawpunch=@punchId",
                            new SqlParameter("@punchId", Tran_MachineRawPunchId));

                        // A punch that already has a photo row is skipped, so each punch holds at
                        // most one photo.
                        if (dt1.Rows.Count > 0)
                        {
                            return;
                        }
                        ExecuteCommand(con, "insert into Temprature_data( Imagedata , tran_machinerawpunch) Values(@imagedata,@punchId)",
                            new SqlParameter("@imagedata", photoBase64),
                            new SqlParameter("@punchId", Tran_MachineRawPunchId));

                    }

                }));


            }
        };
    }



    /// <summary>
    /// Fetches photos for punches in the date range that have a temperature and an id, skipping
    /// punches that already have a photo row. For each remaining punch it waits 500 ms and queues a
    /// ReadFile command on frmMain's allocator; the callback resizes the photo and stores it as
    /// base64 JPEG. The completion message is set once every read has been queued, while the
    /// callbacks may still be storing photos.
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {

        #region 代码 下载图片
        string datefrom = txtdate.Text.Substring(6, 4) + txtdate.Text.Substring(3, 2) + txtdate.Text.Substring(0, 2);

        string dateto = txttodate.Text.Substring(6, 4) + txttodate.Text.Substring(3, 2) + txttodate.Text.Substring(0, 2);

        lblsms.Text = "please Wait Downloading Photo data take some time";
        // The photos go to the signed-in company's database; the callbacks below run after the request.
        string connString = Session["con"].ToString();

        // len(temp)>1 keeps only punches whose temperature PrintTransactionList has filled, since
        // savelogindb inserts temp as an empty string of length 0.
        System.Data.DataTable dt = QueryTable(connString, "select  id, Tran_MachineRawPunchId   from Tran_MachineRawPunch where    len(temp)>1  and  len(id)>0  and  convert(char(10),punchdatetime,112) between  @from and   @to  and DeviceIp_SRNo=@deviceSrno order by  Tran_MachineRawPunchId ",
            new SqlParameter("@from", datefrom),
            new SqlParameter("@to", dateto),
            new SqlParameter("@deviceSrno", Device_List.SelectedValue));
        string deviceip = Device_List.SelectedValue;

        string value1 = "";
        Boolean status = DataMonitoring.Model.ConnectorModel._NewegisteredDevices.TryGetValue(Device_List.SelectedValue, out value1);

        // Rows are processed only when the device is a key in the registered-device table;
        // otherwise no read is queued, yet the completion message is still shown.
        if (status == true)
        {
            if (dt.Rows.Count > 0)
            {


                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {


                    DataTable Dt1 = QueryTable(connString, "select id  from Temprature_data   where tran_machinerawpunch= @punchId",
                        new SqlParameter("@punchId", dt.Rows[i]["Tran_MachineRawPunchId"].ToString()));

                    // This check runs before the read is queued; the callback checks again before
                    // inserting, in case another path stored a photo for the same punch in
                    // between.
                    if (Dt1.Rows.Count <= 0)
                    {

                        // The pause runs on the request thread for each queued read, so 20 pending
                        // photos add at least 10 seconds to the response.
                        System.Threading.Thread.Sleep(500);

                        string sn = dt.Rows[i]["id"].ToString();

                        try
                        {
                            string[] myIps1 = value1.Split(':');
                            string ip1 = myIps1[0];
                            string port1 = myIps1[1];

                            DataMonitoring.Model.ConnectorModel connector = new DataMonitoring.Model.ConnectorModel();
                            connector.Password = "FFFFFFFF";
                            connector.RemoteIP = ip1;
                            connector.RemotePort = int.Parse(port1);
                            connector.SN = deviceip;

                            INCommandDetail commandDetail = GetCommandDetail(connector);

                            // The punch id must parse as an integer; a non-numeric id throws
                            // inside the try and that row is skipped.
                            ReadFile_Parameter par = new ReadFile_Parameter(int.Parse(sn), 3, 1);

                            INCommand cmd = new ReadFile(commandDetail, par);

                            frmMain.mAllocator.AddCommand(cmd);

                            commandDetail.CommandCompleteEvent += (sdr, cmde) =>
                            {

                                ReadFeatureCode_Result iResult = cmd.getResult() as ReadFeatureCode_Result;
                                //文件 图片
                                int FileHandle = iResult.FileHandle;
                                if (iResult.Result && iResult.FileDatas != null)
                                {
                                    string photoBase64 = "";
                                    System.Drawing.Image originalImage = System.Drawing.Image.FromStream(new MemoryStream(iResult.FileDatas));
                                    System.Drawing.Image newimage = ResizeImage(originalImage, new Size(140, 150));

                                    using (Bitmap newimg = new Bitmap(newimage))
                                    {
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            newimg.Save(ms, ImageFormat.Jpeg);
                                            photoBase64 = Convert.ToBase64String(ms.ToArray());
                                            ms.Close();
                                        }
                                    }


                                    // Several punches can share the id, and the first row, the
                                    // newest by punch time, receives the photo.
                                    System.Data.DataTable dth = QueryTable(connString, "Select   Tran_MachineRawPunchId  from  Tran_MachineRawPunch Where id=@id   and   DeviceIp_Srno=  @deviceSrno  order by  punchdatetime desc",
                                        new SqlParameter("@id", iResult.UserCode.ToString()),
                                        new SqlParameter("@deviceSrno", Device_List.SelectedValue));


                                    if (dth.Rows.Count > 0)
                                    {
                                        string Tran_MachineRawPunchId = dth.Rows[0]["Tran_MachineRawPunchId"].ToString().Trim();

                                        System.Data.DataTable dt1 = QueryTable(connString, "select tran_machinerawpunch from  Temprature_data where tran_machinerawpunch=@punchId",
                                            new SqlParameter("@punchId", Tran_MachineRawPunchId));

                                        if (dt1.Rows.Count > 0)
                                        {
                                            // The return leaves only this callback, so other
                                            // queued photos are still processed.
                                            return;
                                        }
                                        ExecuteCommand(connString, "insert into Temprature_data( Imagedata , tran_machinerawpunch) Values(@imagedata,@punchId)",
                                            new SqlParameter("@imagedata", photoBase64),
                                            new SqlParameter("@punchId", Tran_MachineRawPunchId));
                                    }
                                }
                            };
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
            }

        }


        // This message is set as soon as the loop finishes queuing, not when the photos have been
        // stored.
        lblsms.Text = "Photo Download Complete";

        #endregion
    }

    #endregion


    #endregion

   
}
