// Stand-in for the maker's central licence database (Web.config Selmeliolicence, which Selmeliolicence.asmx
// writes a licence row to): a licence server, so it always refuses. It speaks just enough of SQL Server's
// wire protocol (TDS) on its port of 127.0.0.1 for a client to hear why: it answers the PRELOGIN (no
// encryption) and refuses every LOGIN7 with error 18456 "Login failed for user '...'", then hangs up.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Services;

public sealed class LicenceServer(int port)
{
    public async Task RunAsync(CancellationToken stop)
    {
        await Program.Listen(port, client => Task.Run(() => Serve(client)), stop);
    }

    private static void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                var stream = client.GetStream();
                while (Read(stream) is var (type, body) && body != null)
                {
                    if (type == 0x12) Write(stream, PreLogin());
                    else if (type == 0x10) { Write(stream, Refusal(LoginUser(body))); return; }
                    else return;
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
        }
    }

    /// <summary>One message: its type and body (the bodies of its packets joined), or a null body when the client hung up.</summary>
    private static (byte, byte[]) Read(NetworkStream stream)
    {
        var body = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            if (!ReadExact(stream, header)) return (0, null);
            var part = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExact(stream, part)) return (0, null);
            body.Write(part);
            if ((header[1] & 1) != 0) return (header[0], body.ToArray());
        }
    }

    private static bool ReadExact(NetworkStream stream, byte[] buffer)
    {
        int off = 0;
        while (off < buffer.Length) { int n = stream.Read(buffer, off, buffer.Length - off); if (n <= 0) return false; off += n; }
        return true;
    }

    /// <summary>Sends a reply as one tabular-result packet (the replies here are small).</summary>
    private static void Write(NetworkStream stream, byte[] body)
    {
        var packet = new byte[body.Length + 8];
        packet[0] = 0x04; packet[1] = 1; packet[2] = (byte)(packet.Length >> 8); packet[3] = (byte)packet.Length; packet[6] = 1;
        body.CopyTo(packet, 8);
        stream.Write(packet);
        stream.Flush();
    }

    /// <summary>PRELOGIN reply: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS.</summary>
    private static byte[] PreLogin()
    {
        var options = new (byte token, byte[] value)[] {
            (0, new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
        var reply = new MemoryStream();
        int off = options.Length * 5 + 1;
        foreach (var o in options)
        {
            reply.Write(new[] { o.token, (byte)(off >> 8), (byte)off, (byte)(o.value.Length >> 8), (byte)o.value.Length });
            off += o.value.Length;
        }
        reply.WriteByte(0xFF);
        foreach (var o in options) reply.Write(o.value);
        return reply.ToArray();
    }

    /// <summary>The user name of a LOGIN7 body (offset and length in characters at byte 40).</summary>
    private static string LoginUser(byte[] login)
    {
        if (login.Length < 44) return "";
        int off = BitConverter.ToUInt16(login, 40), length = BitConverter.ToUInt16(login, 42);
        return off + length * 2 <= login.Length ? Encoding.Unicode.GetString(login, off, length * 2) : "";
    }

    /// <summary>ERROR token 18456 (class 14) and a DONE token with its error bit.</summary>
    private static byte[] Refusal(string user)
    {
        var error = new MemoryStream();
        void Text(string s, bool wide)
        {
            if (wide) error.Write(BitConverter.GetBytes((ushort)s.Length)); else error.WriteByte((byte)s.Length);
            error.Write(Encoding.Unicode.GetBytes(s));
        }
        error.Write(BitConverter.GetBytes(18456));
        error.WriteByte(1);
        error.WriteByte(14);
        Text("Login failed for user '" + user + "'.", true);
        Text("LICENCESERVER", false);
        Text("", false);
        error.Write(BitConverter.GetBytes(1));
        var reply = new MemoryStream();
        reply.WriteByte(0xAA);
        reply.Write(BitConverter.GetBytes((ushort)error.Length));
        error.WriteTo(reply);
        reply.WriteByte(0xFD);
        reply.Write(BitConverter.GetBytes((ushort)2));
        reply.Write(BitConverter.GetBytes((ushort)0));
        reply.Write(BitConverter.GetBytes(0UL));
        return reply.ToArray();
    }
}
