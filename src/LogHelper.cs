/*
 * Writes timestamped receive lines and error lines to the System.Diagnostics trace listeners, and
 * re-encodes text between GB2312 and UTF-8 by encoding it with the source encoding, converting the
 * bytes, then decoding them with the target encoding.
 */
using System;
using System.Diagnostics;
using System.Text;

/// <summary>The terminal server's log and the GB2312/UTF-8 conversion of the names sent to terminals.</summary>
public static class LogHelper
{
    public static void Receive(string message, string data)
    {
        Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + " " + data);
    }

    public static void Error(string message, string data)
    {
        Trace.TraceError(message + " " + data);
    }

    public static string gb2312_utf8(string text)
    {
        return Convert(text, Encoding.GetEncoding("gb2312"), Encoding.UTF8);
    }

    public static string utf8_gb2312(string text)
    {
        return Convert(text, Encoding.UTF8, Encoding.GetEncoding("gb2312"));
    }

    private static string Convert(string text, Encoding from, Encoding to)
    {
        // A null text is treated as empty, so both conversions return "" instead of throwing.
        return to.GetString(Encoding.Convert(from, to, from.GetBytes(text ?? "")));
    }
}
