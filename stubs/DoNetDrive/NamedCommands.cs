// Stand-in for the DoNetDrive SDK of the Pro2k face terminals: the further commands the project names (by type,
// for its list of command names) but never sends. The simulated terminal does not answer them: sent, they end
// with the command error event.
using DoNetDrive.Core.Command;

namespace DoNetDrive.Protocol.Door.Door8800.SystemParameter.SN
{
    /// <summary>
    /// Each class here has an empty body and only supplies a type under the SDK's name. The real
    /// DoNetDrive commands are built from a command detail, and often a parameter, and they encode
    /// the request and decode the terminal's reply. None of these classes declares such a
    /// constructor or does any of that work.
    /// </summary>
    public class ReadSN : AbstractCommand { }
    public class WriteSN : AbstractCommand { }
    public class WriteSN_Broadcast : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Door.Door8800.SystemParameter.ConnectPassword
{
    public class WriteConnectPassword : AbstractCommand { }
    public class ResetConnectPassword : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Door.Door8800.SystemParameter.TCPSetting
{
    public class ReadTCPSetting : AbstractCommand { }
    public class WriteTCPSetting : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Door.Door8800.SystemParameter.KeepAliveInterval
{
    public class ReadKeepAliveInterval : AbstractCommand { }
    public class WriteKeepAliveInterval : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.SystemParameter.Version
{
    public class ReadVersion : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.SystemParameter.SystemStatus
{
    public class ReadSystemRunStatus : AbstractCommand { }
    public class ReadSystemStatus : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.SystemParameter.RecordMode
{
    public class ReadRecordMode : AbstractCommand { }
    public class WriteRecordMode : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.SystemParameter.Watch
{
    public class BeginWatch : AbstractCommand { }
    public class CloseWatch : AbstractCommand { }
    public class ReadWatchState : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Door.Door8800.SystemParameter.Controller
{
    public class FormatController : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Door.Door8800.SystemParameter.SearchControltor
{
    public class SearchControltor : AbstractCommand { }
    public class WriteControltorNetCode : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.SystemParameter.DataEncryptionSwitch
{
    public class ReadDataEncryptionSwitch : AbstractCommand { }
    public class WriteDataEncryptionSwitch : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.SystemParameter.WiegandOutput
{
    public class ReadWiegandOutput : AbstractCommand { }
    public class WriteWiegandOutput : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.SystemParameter.ScreenDisplayContent
{
    public class ReadScreenDisplayContent : AbstractCommand { }
    public class WriteScreenDisplayContent : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.SystemParameter.ManageMenuPassword
{
    public class ReadManageMenuPassword : AbstractCommand { }
    public class WriteManageMenuPassword : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.SystemParameter.OEM
{
    public class ReadOEM : AbstractCommand { }
    public class WriteOEM : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Door.Door8800.Time
{
    public class ReadTime : AbstractCommand { }
    public class WriteTime : AbstractCommand { }
    public class WriteCustomTime : AbstractCommand { }
    public class WriteTimeBroadcast : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Door.Door8800.Holiday
{
    public class ReadHolidayDetail : AbstractCommand { }
    public class ClearHoliday : AbstractCommand { }
    public class ReadAllHoliday : AbstractCommand { }
    public class AddHoliday : AbstractCommand { }
    public class DeleteHoliday : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Door.Door8800.TimeGroup
{
    public class ClearTimeGroup : AbstractCommand { }
    public class ReadTimeGroup : AbstractCommand { }
    public class AddTimeGroup : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Transaction
{
    public class ClearTransactionDatabase : AbstractCommand { }
    public class WriteTransactionDatabaseReadIndex : AbstractCommand { }
    public class WriteTransactionDatabaseWriteIndex : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Alarm.SendFireAlarm
{
    public class WriteSendFireAlarm : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Alarm.BlacklistAlarm
{
    public class ReadBlacklistAlarm : AbstractCommand { }
    public class WriteBlacklistAlarm : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Alarm.AntiDisassemblyAlarm
{
    public class ReadAntiDisassemblyAlarm : AbstractCommand { }
    public class WriteAntiDisassemblyAlarm : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Alarm.IllegalVerificationAlarm
{
    public class ReadIllegalVerificationAlarm : AbstractCommand { }
    public class WriteIllegalVerificationAlarm : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Alarm.AlarmPassword
{
    public class ReadAlarmPassword : AbstractCommand { }
    public class WriteAlarmPassword : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Alarm.OpenDoorTimeoutAlarm
{
    public class ReadOpenDoorTimeoutAlarm : AbstractCommand { }
    public class WriteOpenDoorTimeoutAlarm : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Alarm.GateMagneticAlarm
{
    public class ReadGateMagneticAlarm : AbstractCommand { }
    public class WriteGateMagneticAlarm : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Alarm.LegalVerificationCloseAlarm
{
    public class ReadLegalVerificationCloseAlarm : AbstractCommand { }
    public class WriteLegalVerificationCloseAlarm : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Alarm
{
    public class CloseAlarm : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Door.ReaderOption
{
    public class ReadReaderOption : AbstractCommand { }
    public class WriteReaderOption : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Door.RelayOption
{
    public class ReadRelayOption : AbstractCommand { }
    public class WriteRelayOption : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Door.Remote
{
    public class CloseDoor : AbstractCommand { }
    public class HoldDoor : AbstractCommand { }
    public class LockDoor : AbstractCommand { }
    public class OpenDoor : AbstractCommand { }
    public class UnlockDoor : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Door.DoorWorkSetting
{
    public class ReadDoorWorkSetting : AbstractCommand { }
    public class WriteDoorWorkSetting : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Door.RelayReleaseTime
{
    public class ReadUnlockingTime : AbstractCommand { }
    public class WriteUnlockingTime : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Door.ExemptionVerificationOpen
{
    public class ReadExemptionVerificationOpen : AbstractCommand { }
    public class WriteExemptionVerificationOpen : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Door.VoiceBroadcastSetting
{
    public class ReadVoiceBroadcastSetting : AbstractCommand { }
    public class WriteVoiceBroadcastSetting : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Door.ReaderIntervalTime
{
    public class ReadReaderIntervalTime : AbstractCommand { }
    public class WriteReaderIntervalTime : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Door.ExpirationPrompt
{
    public class ReadExpirationPrompt : AbstractCommand { }
    public class WriteExpirationPrompt : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.Person
{
    public class ReadPersonDatabaseDetail : AbstractCommand { }
    public class ClearPersonDataBase : AbstractCommand { }
    public class ReadPersonDetail : AbstractCommand { }
    public class DeletePerson : AbstractCommand { }
}

namespace DoNetDrive.Protocol.Fingerprint.AdditionalData
{
    public class ReadPersonDetail : AbstractCommand { }
    public class DeleteFeatureCode : AbstractCommand { }
}
