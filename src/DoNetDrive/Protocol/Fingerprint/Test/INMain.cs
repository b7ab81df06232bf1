using System.Text;
using DoNetDrive.Core.Command;

namespace DoNetDrive.Protocol.Fingerprint.Test
{
    /// <summary>What a Pro2k terminal screen offers its parts: logs, the current command detail, sending a command.</summary>
    public interface INMain
    {
        void AddLog(string s);
        void AddLog(StringBuilder s);
        void AddCmdLog(CommandEventArgs e, string txt);
        INCommandDetail GetCommandDetail();
        void AddCommand(INCommand cmd);
    }
}
