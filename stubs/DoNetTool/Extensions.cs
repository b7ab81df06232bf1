// Stand-in for the DoNetTool helper library of the terminal maker's SDK: the extension helpers the project calls.
using System;
using System.Text;

namespace DoNetTool.Common.Extensions
{
    public static class BytesExtensions
    {
        /// <summary>The text held in a byte buffer (a terminal's SN), ASCII, trailing zero bytes dropped.</summary>
        public static string GetString(this byte[] buf)
        {
            if (buf == null) return string.Empty;
            return Encoding.ASCII.GetString(buf).TrimEnd('\0');
        }
    }

    public static class DateTimeExtensions
    {
        public static string ToDateTimeStr(this DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
