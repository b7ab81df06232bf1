// Stand-in for the outside mail (SMTP) server: a plain SMTP server on 127.0.0.1 without TLS or authentication.
// Each message it accepts is written to the mailbox folder as <time>-<n>.eml, with X-Envelope-From/To headers;
// a single-part body sent base64 or quoted-printable is stored decoded (8bit, UTF-8) so it can be read as it is.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Services;

public sealed class SmtpServer(int port, string mailbox)
{
    private int count;

    public async Task RunAsync(CancellationToken stop)
    {
        Directory.CreateDirectory(mailbox);
        await Program.Listen(port, Serve, stop);
    }

    private async Task Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.Latin1);
                var writer = new StreamWriter(stream, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
                await writer.WriteLineAsync("220 localhost SMTP stand-in ready");
                string from = "";
                var to = new List<string>();
                string line;
                while ((line = await reader.ReadLineAsync()) != null)
                {
                    string verb = line.Split(' ', 2)[0].ToUpperInvariant();
                    switch (verb)
                    {
                        case "EHLO":
                            await writer.WriteLineAsync("250-localhost");
                            await writer.WriteLineAsync("250-8BITMIME");
                            await writer.WriteLineAsync("250 SIZE 52428800");
                            break;
                        case "HELO": await writer.WriteLineAsync("250 localhost"); break;
                        case "MAIL": from = Address(line); to.Clear(); await writer.WriteLineAsync("250 OK"); break;
                        case "RCPT": to.Add(Address(line)); await writer.WriteLineAsync("250 OK"); break;
                        case "DATA":
                            await writer.WriteLineAsync("354 End data with <CR><LF>.<CR><LF>");
                            var message = new StringBuilder();
                            while ((line = await reader.ReadLineAsync()) != null && line != ".")
                                message.Append(line.StartsWith('.') ? line[1..] : line).Append("\r\n");
                            string file = Save(from, to, message.ToString());
                            await writer.WriteLineAsync("250 OK queued as " + Path.GetFileName(file));
                            break;
                        case "RSET": from = ""; to.Clear(); await writer.WriteLineAsync("250 OK"); break;
                        case "NOOP": await writer.WriteLineAsync("250 OK"); break;
                        case "AUTH": await writer.WriteLineAsync("235 Authentication succeeded"); break;
                        case "STARTTLS": await writer.WriteLineAsync("454 TLS not available"); break;
                        case "QUIT": await writer.WriteLineAsync("221 Bye"); return;
                        default: await writer.WriteLineAsync("502 Command not implemented"); break;
                    }
                }
            }
            catch (IOException) { }
        }
    }

    private static string Address(string line)
    {
        var m = Regex.Match(line, "<([^>]*)>");
        return m.Success ? m.Groups[1].Value : line.Split(':', 2).Last().Trim();
    }

    /// <summary>Writes the message to the mailbox; a single-part base64 or quoted-printable body is decoded.</summary>
    private string Save(string from, List<string> to, string raw)
    {
        int split = raw.IndexOf("\r\n\r\n", StringComparison.Ordinal);
        string head = split < 0 ? raw : raw[..split];
        string body = split < 0 ? "" : raw[(split + 4)..];
        var headers = Regex.Split(head, "\r\n(?![ \t])").Where(h => h.Length > 0).ToList();
        string Header(string name) => headers.FirstOrDefault(h => h.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase))?[(name.Length + 1)..].Trim();

        string type = Header("Content-Type") ?? "text/plain";
        string encoding = (Header("Content-Transfer-Encoding") ?? "").ToLowerInvariant();
        Encoding charset = Encoding.UTF8;
        var cs = Regex.Match(type, "charset=\"?([^\";]+)", RegexOptions.IgnoreCase);
        if (cs.Success) try { charset = Encoding.GetEncoding(cs.Groups[1].Value); } catch (ArgumentException) { }
        bool decode = !type.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) && encoding is "base64" or "quoted-printable";
        string text = body;
        if (decode)
        {
            byte[] bytes = encoding == "base64"
                ? Convert.FromBase64String(Regex.Replace(body, "\\s", ""))
                : QuotedPrintable(body);
            text = charset.GetString(bytes);
            headers = headers.Select(h => h.StartsWith("Content-Transfer-Encoding:", StringComparison.OrdinalIgnoreCase) ? "Content-Transfer-Encoding: 8bit" : h).ToList();
            headers = headers.Select(h => h.StartsWith("Content-Type:", StringComparison.OrdinalIgnoreCase) && cs.Success ? Regex.Replace(h, "charset=\"?[^\";]+\"?", "charset=utf-8", RegexOptions.IgnoreCase) : h).ToList();
        }
        headers = headers.Select(DecodeWords).ToList();

        var file = new StringBuilder();
        file.Append("X-Envelope-From: ").Append(from).Append("\r\n");
        file.Append("X-Envelope-To: ").Append(string.Join(", ", to)).Append("\r\n");
        foreach (string h in headers) file.Append(h).Append("\r\n");
        file.Append("\r\n").Append(text);
        string name = Path.Combine(mailbox, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref count) + ".eml");
        File.WriteAllText(name, file.ToString(), decode ? new UTF8Encoding(false) : Encoding.Latin1);
        Console.WriteLine("smtp: message from " + from + " to " + string.Join(", ", to) + " kept as " + name);
        return name;
    }

    private static byte[] QuotedPrintable(string body)
    {
        var bytes = new List<byte>();
        string s = body.Replace("=\r\n", "");
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '=' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2]))
            {
                bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
                i += 2;
            }
            else bytes.Add((byte)s[i]);
        }
        return bytes.ToArray();
    }

    /// <summary>Decodes RFC 2047 encoded words (=?charset?B|Q?text?=) in a header line.</summary>
    private static string DecodeWords(string header) =>
        Regex.Replace(header, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=(\s+(?==\?))?", m =>
        {
            Encoding enc;
            try { enc = Encoding.GetEncoding(m.Groups[1].Value); } catch (ArgumentException) { enc = Encoding.UTF8; }
            byte[] bytes = m.Groups[2].Value.ToUpperInvariant() == "B"
                ? Convert.FromBase64String(m.Groups[3].Value)
                : QuotedPrintable(m.Groups[3].Value.Replace('_', ' '));
            return enc.GetString(bytes);
        });
}
