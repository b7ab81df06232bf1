// Stand-in for SuperWebSocket's protocol part: reads and writes RFC 6455 frames and answers the opening handshake.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SuperWebSocket.Protocol
{
    /// <summary>One WebSocket frame (RFC 6455 section 5.2).</summary>
    public class WebSocketFrame
    {
        public const int Continuation = 0, Text = 1, Binary = 2, Close = 8, Ping = 9, Pong = 10;

        public bool Fin;
        public int OpCode;
        public byte[] Payload;

        /// <summary>Reads one frame, unmasking a client's payload; null when the stream ends.</summary>
        public static WebSocketFrame Read(Stream stream)
        {
            // Only RFC 6455 framing is read here, while SuperWebSocket also serves clients of the
            // older hixie-76 draft, whose frames are laid out differently.
            byte[] head = ReadExactly(stream, 2);
            if (head == null) return null;
            WebSocketFrame frame = new WebSocketFrame { Fin = (head[0] & 0x80) != 0, OpCode = head[0] & 0x0F };
            bool masked = (head[1] & 0x80) != 0;
            long length = head[1] & 0x7F;
            if (length == 126)
            {
                byte[] ext = ReadExactly(stream, 2);
                if (ext == null) return null;
                length = (ext[0] << 8) | ext[1];
            }
            else if (length == 127)
            {
                byte[] ext = ReadExactly(stream, 8);
                if (ext == null) return null;
                length = 0;
                for (int i = 0; i < 8; i++) length = (length << 8) | ext[i];
            }
            byte[] mask = masked ? ReadExactly(stream, 4) : null;
            if (masked && mask == null) return null;
            frame.Payload = ReadExactly(stream, (int)length);
            if (frame.Payload == null) return null;
            if (masked)
                for (int i = 0; i < frame.Payload.Length; i++) frame.Payload[i] ^= mask[i % 4];
            return frame;
        }

        /// <summary>Writes one whole (FIN) unmasked frame, as a server sends it.</summary>
        public static void Write(Stream stream, int opCode, byte[] payload)
        {
            MemoryStream ms = new MemoryStream();
            ms.WriteByte((byte)(0x80 | opCode));
            if (payload.Length < 126)
                ms.WriteByte((byte)payload.Length);
            else if (payload.Length <= 0xFFFF)
            {
                ms.WriteByte(126);
                ms.WriteByte((byte)(payload.Length >> 8));
                ms.WriteByte((byte)payload.Length);
            }
            else
            {
                ms.WriteByte(127);
                long len = payload.Length;
                for (int i = 7; i >= 0; i--) ms.WriteByte((byte)(len >> (8 * i)));
            }
            ms.Write(payload, 0, payload.Length);
            byte[] bytes = ms.ToArray();
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>The Sec-WebSocket-Accept value for a client's Sec-WebSocket-Key.</summary>
        public static string AcceptKey(string key)
        {
            using (SHA1 sha1 = SHA1.Create())
                return Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key.Trim() + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
        }

        /// <summary>Reads the HTTP upgrade request up to its blank line; null when the stream ends first.</summary>
        public static string ReadHandshake(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != -1)
            {
                sb.Append((char)b);
                if (sb.Length >= 4 && sb[sb.Length - 1] == '\n' && sb.ToString(sb.Length - 4, 4) == "\r\n\r\n")
                    return sb.ToString();
                if (sb.Length > 16384) return null;
            }
            return null;
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return null;
                read += n;
            }
            return buffer;
        }
    }
}
