// Stand-in for SQL Server (an outside server that cannot be had here): the TDS 7.4 wire protocol
// as System.Data.SqlClient speaks it (PRELOGIN without encryption, LOGIN7, SQL batches, RPC calls,
// result sets, return status, output parameters, errors), with MARS (several requests open on one
// connection through SMP sessions) when the client asks for it.
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

// Where the engine writes what a statement produced.
interface IOutput
{
    void Result(List<string> names, List<SqlType> types, List<object[]> rows);
    void Done(long count, bool hasCount, byte curCmd);
    void DatabaseChanged(string oldDb, string newDb);
}

class TdsConnection : IOutput
{
    const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
    readonly Socket sock;
    readonly NetworkStream ns;
    readonly Server server;
    Session session;
    string loginDb;
    int packetSize = 4096;
    MemoryStream buf = new MemoryStream();
    bool inProc;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    // MARS: after the login each TDS packet travels in an SMP packet (16-byte header) of a session;
    // the sessions share this connection's Session and are answered one request at a time.
    bool marsAsked, mars;
    class Smp { public MemoryStream Msg; public byte Type, Status; public uint SeqOut, LastSeq; }
    readonly Dictionary<ushort, Smp> smp = new();
    ushort sid;

    public TdsConnection(Server server, Socket s) { this.server = server; sock = s; ns = new NetworkStream(s, true); }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, status, data) = ReadMessage();
                if (data == null) break;
                buf = new MemoryStream();
                switch (type)
                {
                    case 0x12: PreLogin(data); break;
                    case 0x10: if (!Login(data)) { Flush(); return; } Flush(); mars = marsAsked; continue;
                    case 0x01: Reset(status); Batch(data); break;
                    case 0x03: Reset(status); Rpc(data); break;
                    case 0x06: WriteDone(DONE, 0x20, 0, 0); break;
                    // Unlike SQL Server, which runs distributed and local transactions through
                    // transaction manager requests, this stub refuses every one of them with error
                    // 40000 and a failed DONE.
                    case 0x0E: WriteError(40000, "Transaction manager requests are not supported by this server.", 16); WriteDone(DONE, 2, 0, 0); break;
                    default: WriteDone(DONE, 0, 0, 0); break;
                }
                Flush();
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (Exception e) { Console.Error.WriteLine("connection: " + e); }
        finally { session?.Dispose(); try { ns.Dispose(); } catch { } }
    }

    void Reset(byte status)
    {
        if ((status & 0x18) != 0 && session != null)
        {
            session.Dispose();
            session = new Session(server, loginDb, this);
        }
    }

    (byte, byte, byte[]) ReadMessage()
    {
        if (mars) return ReadSmpMessage();
        var ms = new MemoryStream();
        byte type = 0, first = 0;
        bool started = false;
        var hdr = new byte[8];
        while (true)
        {
            if (!ReadExact(hdr, 8)) return (0, 0, null);
            int len = (hdr[2] << 8) | hdr[3];
            var body = new byte[len - 8];
            if (!ReadExact(body, body.Length)) return (0, 0, null);
            if (!started) { type = hdr[0]; first = hdr[1]; started = true; }
            ms.Write(body);
            if ((hdr[1] & 1) != 0) break;
        }
        return (type, first, ms.ToArray());
    }

    (byte, byte, byte[]) ReadSmpMessage()
    {
        var hdr = new byte[16];
        while (true)
        {
            if (!ReadExact(hdr, 16)) return (0, 0, null);
            byte flags = hdr[1];
            ushort id = BitConverter.ToUInt16(hdr, 2);
            int len = BitConverter.ToInt32(hdr, 4) - 16;
            uint seq = BitConverter.ToUInt32(hdr, 8);
            var body = new byte[Math.Max(len, 0)];
            if (!ReadExact(body, body.Length)) return (0, 0, null);
            if (flags == 0x01) { smp[id] = new Smp(); continue; } // SYN
            if (flags == 0x04) { smp.Remove(id); continue; }      // FIN
            if (flags != 0x08 || !smp.TryGetValue(id, out var se) || body.Length < 8) continue; // ACK
            se.LastSeq = seq;
            if (se.Msg == null) { se.Msg = new MemoryStream(); se.Type = body[0]; se.Status = body[1]; }
            se.Msg.Write(body, 8, body.Length - 8);
            if ((body[1] & 1) == 0) { sid = id; SmpSend(0x02, null); continue; } // more to come: widen the client's window
            sid = id;
            var data = se.Msg.ToArray(); se.Msg = null;
            return (se.Type, se.Status, data);
        }
    }

    // One SMP packet of the current session; the window lets the client send 16 packets more.
    void SmpSend(byte flags, byte[] tds)
    {
        var se = smp.TryGetValue(sid, out var x) ? x : smp[sid] = new Smp();
        var h = new byte[16 + (tds?.Length ?? 0)];
        h[0] = 0x53; h[1] = flags;
        BitConverter.GetBytes(sid).CopyTo(h, 2);
        BitConverter.GetBytes(h.Length).CopyTo(h, 4);
        BitConverter.GetBytes(flags == 0x08 ? se.SeqOut++ : se.SeqOut - 1).CopyTo(h, 8);
        BitConverter.GetBytes(se.LastSeq + 16).CopyTo(h, 12);
        tds?.CopyTo(h, 16);
        ns.Write(h);
        if (flags != 0x08) ns.Flush();
    }

    bool ReadExact(byte[] b, int n)
    {
        int off = 0;
        while (off < n) { int r = ns.Read(b, off, n - off); if (r <= 0) return false; off += r; }
        return true;
    }

    void Flush()
    {
        var data = buf.ToArray();
        int max = packetSize - 8, off = 0, id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            var p = new byte[n + 8];
            p[0] = 0x04; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = (byte)id++;
            Buffer.BlockCopy(data, off, p, 8, n);
            if (mars) SmpSend(0x08, p); else ns.Write(p);
            off += n;
        } while (off < data.Length);
        ns.Flush();
        buf = new MemoryStream();
    }

    // ---------- writing helpers ----------
    void B(byte b) => buf.WriteByte(b);
    void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
    void U32(uint v) { buf.Write(BitConverter.GetBytes(v)); }
    void I32(int v) { buf.Write(BitConverter.GetBytes(v)); }
    void U64(ulong v) { buf.Write(BitConverter.GetBytes(v)); }
    void BVarChar(string s) { B((byte)s.Length); buf.Write(Encoding.Unicode.GetBytes(s)); }
    void UsVarChar(string s) { U16(s.Length); buf.Write(Encoding.Unicode.GetBytes(s)); }

    void WriteDone(byte token, int status, int curCmd, long count)
    {
        B(token); U16(status); U16(curCmd); U64((ulong)count);
    }

    void WriteError(int number, string msg, byte cls)
    {
        var body = new MemoryStream();
        var old = buf; buf = body;
        // This stub fills the ERROR token with state 1, the server name "SQLSTANDIN", an empty
        // procedure name and line number 1 for every error. SQL Server reports the actual state,
        // server, procedure and line of the failing statement.
        I32(number); B(1); B(cls); UsVarChar(msg); BVarChar("SQLSTANDIN"); BVarChar(""); I32(1);
        buf = old;
        B(0xAA); U16((int)body.Length); buf.Write(body.ToArray());
    }

    void EnvChange(byte type, string newV, string oldV)
    {
        var body = new MemoryStream();
        var old = buf; buf = body;
        B(type); BVarChar(newV); BVarChar(oldV);
        buf = old;
        B(0xE3); U16((int)body.Length); buf.Write(body.ToArray());
    }

    // ---------- PRELOGIN / LOGIN7 ----------
    void PreLogin(byte[] d)
    {
        // the client's options: MARS (token 4) is taken when asked
        for (int i = 0; i + 4 < d.Length && d[i] != 0xFF; i += 5)
            if (d[i] == 4) { int o = d[i + 1] << 8 | d[i + 2]; marsAsked = o < d.Length && d[o] == 1; }
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
        var opts = new (byte tok, byte[] val)[] {
            (0, new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { (byte)(marsAsked ? 1 : 0) }) };
        // The ENCRYPTION value 2 in the options above tells the client that encryption is not
        // supported. A real SQL Server can negotiate TLS here. With this stub the whole exchange,
        // including LOGIN7, stays in clear text.
        int off = opts.Length * 5 + 1;
        foreach (var o in opts) { B(o.tok); B((byte)(off >> 8)); B((byte)off); B((byte)(o.val.Length >> 8)); B((byte)o.val.Length); off += o.val.Length; }
        B(0xFF);
        foreach (var o in opts) buf.Write(o.val);
    }

    static string Str(byte[] d, int offPos)
    {
        int off = BitConverter.ToUInt16(d, offPos), len = BitConverter.ToUInt16(d, offPos + 2);
        return len == 0 ? "" : Encoding.Unicode.GetString(d, off, len * 2);
    }

    /// <summary>
    /// This stub accepts a login as long as the requested database exists. It reads no password and
    /// checks no credentials, while SQL Server authenticates the user. The user name is read only
    /// to build the error message for a failed login.
    /// </summary>
    bool Login(byte[] d)
    {
        int reqSize = BitConverter.ToInt32(d, 8);
        string db = Str(d, 68);
        if (string.IsNullOrEmpty(db)) db = "master";
        if (reqSize >= 512 && reqSize <= 32767) packetSize = reqSize;
        if (!server.DatabaseExists(db))
        {
            WriteError(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 11);
            WriteError(18456, "Login failed for user '" + Str(d, 40) + "'.", 14);
            WriteDone(DONE, 2, 0, 0);
            return false;
        }
        loginDb = db;
        session = new Session(server, db, this);
        EnvChange(1, db, "master");
        // collation
        var body = new MemoryStream(); var old = buf; buf = body;
        B(7); B(5); buf.Write(Collation); B(0);
        buf = old; B(0xE3); U16((int)body.Length); buf.Write(body.ToArray());
        EnvChange(2, "us_english", "");
        EnvChange(4, packetSize.ToString(), packetSize.ToString());
        // LOGINACK
        body = new MemoryStream(); old = buf; buf = body;
        B(1); B(0x74); B(0); B(0); B(4); BVarChar("Microsoft SQL Server"); B(11); B(0); B(0x0C); B(0x38);
        buf = old; B(0xAD); U16((int)body.Length); buf.Write(body.ToArray());
        WriteDone(DONE, 0, 0, 0);
        return true;
    }

    // ---------- SQL batch ----------
    void Batch(byte[] d)
    {
        int start = d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;
        if (start < 4 || start > d.Length) start = 0;
        string sql = Encoding.Unicode.GetString(d, start, d.Length - start);
        inProc = false;
        try
        {
            session.ExecuteBatch(sql, null);
            WriteDone(DONE, 0, 0, 0);
        }
        catch (SqlError e)
        {
            WriteError(e.Number, e.Message, e.Class);
            WriteDone(DONE, 2, 0, 0);
        }
    }

    // ---------- RPC ----------
    class RpcParam { public string Name; public bool Output; public SqlType Type; public object Value; }

    void Rpc(byte[] d)
    {
        int p = BitConverter.ToInt32(d, 0);
        if (p < 4 || p > d.Length) p = 0;
        while (p < d.Length)
        {
            string proc;
            int nameLen = BitConverter.ToUInt16(d, p); p += 2;
            if (nameLen == 0xFFFF)
            {
                int id = BitConverter.ToUInt16(d, p); p += 2;
                // Only procedure id 10 (sp_executesql) is known to this stub. Other well-known
                // ids, such as the prepare and execute procedures SQL Server handles, become a
                // name like "#12". They are then passed to ExecuteProcedure as such.
                proc = id == 10 ? "sp_executesql" : "#" + id;
            }
            else { proc = Encoding.Unicode.GetString(d, p, nameLen * 2); p += nameLen * 2; }
            p += 2; // option flags
            var pars = new List<RpcParam>();
            while (p < d.Length && d[p] != 0x80 && d[p] != 0xFF && d[p] != 0xFE)
            {
                var rp = new RpcParam();
                int nl = d[p++];
                rp.Name = Encoding.Unicode.GetString(d, p, nl * 2); p += nl * 2;
                rp.Output = (d[p++] & 1) != 0;
                (rp.Type, rp.Value) = ReadTypedValue(d, ref p);
                pars.Add(rp);
            }
            inProc = true;
            try
            {
                int status;
                var outs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                var args = pars.Select(x => new ProcArg { Name = x.Name, Type = x.Type, Value = x.Value, Output = x.Output }).ToList();
                if (proc == "sp_executesql")
                {
                    string sql = args.Count > 0 ? Convert.ToString(args[0].Value) : "";
                    status = session.ExecuteSql(sql, args.Skip(Math.Min(2, args.Count)).ToList());
                }
                else status = session.ExecuteProcedure(proc, args);
                B(0x79); I32(status);
                int ord = 0;
                foreach (var a in args)
                {
                    if (a.Output)
                    {
                        B(0xAC); U16(ord); BVarChar(a.Name); B(1); U32(0); U16(1);
                        WriteTypeInfo(a.Type); WriteValue(a.Type, a.Value);
                    }
                    ord++;
                }
                WriteDone(DONEPROC, 0, 0, 0);
            }
            catch (SqlError e)
            {
                WriteError(e.Number, e.Message, e.Class);
                WriteDone(DONEPROC, 2, 0, 0);
            }
            if (p < d.Length) p++; // batch separator
        }
    }

    static DateTime Epoch = new DateTime(1900, 1, 1);

    (SqlType, object) ReadTypedValue(byte[] d, ref int p)
    {
        byte t = d[p++];
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // INTN BITN FLTN MONEYN DATETIMEN GUID
                {
                    int max = d[p++]; int len = d[p++];
                    var type = t switch
                    {
                        0x26 => new SqlType(max == 8 ? "bigint" : max == 2 ? "smallint" : max == 1 ? "tinyint" : "int"),
                        0x68 => new SqlType("bit"),
                        0x6D => new SqlType(max == 4 ? "real" : "float"),
                        0x6E => new SqlType("money") { Prec = 19, Scale = 4 },
                        0x6F => new SqlType(max == 4 ? "smalldatetime" : "datetime"),
                        _ => new SqlType("uniqueidentifier")
                    };
                    if (len == 0) return (type, null);
                    object v = null;
                    switch (t)
                    {
                        case 0x26: v = len == 8 ? BitConverter.ToInt64(d, p) : len == 4 ? BitConverter.ToInt32(d, p) : len == 2 ? BitConverter.ToInt16(d, p) : (long)d[p]; v = Convert.ToInt64(v); break;
                        case 0x68: v = d[p] != 0 ? 1L : 0L; break;
                        case 0x6D: v = len == 8 ? BitConverter.ToDouble(d, p) : (double)BitConverter.ToSingle(d, p); break;
                        case 0x6E: v = len == 8 ? (double)(((long)BitConverter.ToInt32(d, p) << 32 | BitConverter.ToUInt32(d, p + 4)) / 10000m) : BitConverter.ToInt32(d, p) / 10000.0; break;
                        case 0x6F:
                            DateTime dt = len == 8 ? Epoch.AddDays(BitConverter.ToInt32(d, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, p + 4) * 10 / 3.0))
                                : Epoch.AddDays(BitConverter.ToUInt16(d, p)).AddMinutes(BitConverter.ToUInt16(d, p + 2));
                            v = Fn.FormatDate(dt); break;
                        default: v = new Guid(d.AsSpan(p, 16)).ToString().ToUpperInvariant(); break;
                    }
                    p += len;
                    return (type, v);
                }
            case 0x6A: case 0x6C: // DECIMALN NUMERICN
                {
                    p++; int prec = d[p++], scale = d[p++]; int len = d[p++];
                    var type = new SqlType("decimal") { Prec = prec, Scale = scale };
                    if (len == 0) return (type, null);
                    bool pos = d[p] == 1;
                    var mag = new BigInteger(d.AsSpan(p + 1, len - 1), isUnsigned: true);
                    p += len;
                    decimal val = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                    return (type, (double)(pos ? val : -val));
                }
            case 0x28: // DATEN
                {
                    int len = d[p++]; if (len == 0) return (new SqlType("date"), null);
                    int days = d[p] | d[p + 1] << 8 | d[p + 2] << 16; p += 3;
                    return (new SqlType("date"), Fn.FormatDate(new DateTime(1, 1, 1).AddDays(days)));
                }
            case 0x29: case 0x2A: case 0x2B: // TIMEN DATETIME2N DATETIMEOFFSETN
                {
                    int scale = d[p++]; int len = d[p++];
                    var type = new SqlType(t == 0x29 ? "time" : "datetime2");
                    if (len == 0) return (type, null);
                    int tlen = t == 0x29 ? len : t == 0x2A ? len - 3 : len - 5;
                    ulong ticks = 0; for (int i = tlen - 1; i >= 0; i--) ticks = ticks << 8 | d[p + i];
                    for (int i = scale; i < 7; i++) ticks *= 10;
                    var ts = TimeSpan.FromTicks((long)ticks);
                    object v;
                    if (t == 0x29) v = ts.ToString(@"hh\:mm\:ss");
                    else { int dp = p + tlen; int days = d[dp] | d[dp + 1] << 8 | d[dp + 2] << 16; v = Fn.FormatDate(new DateTime(1, 1, 1).AddDays(days).Add(ts)); }
                    p += len;
                    return (type, v);
                }
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD: // (N)VARCHAR (N)CHAR VARBINARY BINARY
                {
                    int max = BitConverter.ToUInt16(d, p); p += 2;
                    bool isChar = t != 0xA5 && t != 0xAD, uni = t == 0xE7 || t == 0xEF;
                    if (isChar) p += 5;
                    string name = t switch { 0xE7 => "nvarchar", 0xA7 => "varchar", 0xEF => "nchar", 0xAF => "char", 0xA5 => "varbinary", _ => "binary" };
                    var type = new SqlType(name) { Len = max == 0xFFFF ? -1 : uni ? max / 2 : max };
                    byte[] raw;
                    if (max == 0xFFFF)
                    {
                        ulong total = BitConverter.ToUInt64(d, p); p += 8;
                        if (total == ulong.MaxValue) return (type, null);
                        var ms = new MemoryStream();
                        while (true) { int cl = BitConverter.ToInt32(d, p); p += 4; if (cl == 0) break; ms.Write(d, p, cl); p += cl; }
                        raw = ms.ToArray();
                    }
                    else
                    {
                        int len = BitConverter.ToUInt16(d, p); p += 2;
                        if (len == 0xFFFF) return (type, null);
                        raw = d.AsSpan(p, len).ToArray(); p += len;
                    }
                    if (!isChar) return (type, raw);
                    return (type, uni ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw));
                }
            case 0x63: case 0x23: case 0x22: // NTEXT TEXT IMAGE
                {
                    p += 4; if (t != 0x22) p += 5;
                    var type = new SqlType(t == 0x63 ? "ntext" : t == 0x23 ? "text" : "image");
                    int len = BitConverter.ToInt32(d, p); p += 4;
                    if (len == -1) return (type, null);
                    var raw = d.AsSpan(p, len).ToArray(); p += len;
                    return (type, t == 0x63 ? Encoding.Unicode.GetString(raw) : t == 0x23 ? Encoding.Latin1.GetString(raw) : raw);
                }
            default:
                throw new SqlError(8009, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{t:X2} is unknown.");
        }
    }

    // ---------- result sets ----------
    public void Result(List<string> names, List<SqlType> types, List<object[]> rows)
    {
        B(0x81); U16(names.Count);
        for (int i = 0; i < names.Count; i++)
        {
            U32(0); U16(1); WriteTypeInfo(types[i]); BVarChar(names[i]);
        }
        foreach (var r in rows)
        {
            B(0xD1);
            for (int i = 0; i < names.Count; i++) WriteValue(types[i], r[i]);
        }
        // The status 0x11 sets the "more" and "count" bits, and 0xC1 is the command code given to
        // every result set. The row count is always the number of rows written, even when the
        // result set is empty.
        WriteDone(inProc ? DONEINPROC : DONE, 0x11, 0xC1, rows.Count);
    }

    public void Done(long count, bool hasCount, byte curCmd)
    {
        WriteDone(inProc ? DONEINPROC : DONE, hasCount ? 0x11 : 0x01, curCmd, count);
    }

    public void DatabaseChanged(string oldDb, string newDb) => EnvChange(1, newDb, oldDb);

    /// <summary>
    /// Column metadata here differs from SQL Server, which describes each column with its declared
    /// type and length. This stub widens every character type to nvarchar(max) and every binary
    /// type to varbinary(max). It sends every date-like value as an 8-byte datetime and every
    /// decimal with 17 bytes of storage. As a result, clients see these wider types in the schema
    /// of each result set.
    /// </summary>
    void WriteTypeInfo(SqlType t)
    {
        switch (t.Kind)
        {
            case TypeKind.Int: B(0x26); B((byte)t.IntSize); break;
            case TypeKind.Bit: B(0x68); B(1); break;
            case TypeKind.Decimal: B(0x6A); B(17); B((byte)Math.Clamp(t.Prec, 1, 38)); B((byte)t.Scale); break;
            case TypeKind.Float: B(0x6D); B(8); break;
            case TypeKind.Date: B(0x6F); B(8); break;
            // The time column is declared with scale 7, and WriteValue sends 5 bytes of
            // 100-nanosecond ticks to match that scale.
            case TypeKind.Time: B(0x29); B(7); break;
            case TypeKind.Guid: B(0x24); B(16); break;
            case TypeKind.Binary: B(0xA5); U16(0xFFFF); break;
            default: B(0xE7); U16(0xFFFF); buf.Write(Collation); break;
        }
    }

    void WriteValue(SqlType t, object v)
    {
        if (v is DBNull) v = null;
        switch (t.Kind)
        {
            case TypeKind.Int:
                {
                    long? l = Fn.ToLongOrNull(v);
                    if (l == null) { B(0); break; }
                    B((byte)t.IntSize);
                    if (t.IntSize == 8) buf.Write(BitConverter.GetBytes(l.Value));
                    else if (t.IntSize == 4) buf.Write(BitConverter.GetBytes((int)l.Value));
                    else if (t.IntSize == 2) buf.Write(BitConverter.GetBytes((short)l.Value));
                    else B((byte)l.Value);
                    break;
                }
            case TypeKind.Bit:
                {
                    long? l = Fn.ToLongOrNull(v);
                    if (l == null) { B(0); break; }
                    B(1); B((byte)(l.Value != 0 ? 1 : 0)); break;
                }
            case TypeKind.Float:
                {
                    double? f = Fn.ToDoubleOrNull(v);
                    if (f == null) { B(0); break; }
                    B(8); buf.Write(BitConverter.GetBytes(f.Value)); break;
                }
            case TypeKind.Decimal:
                {
                    double? f = Fn.ToDoubleOrNull(v);
                    if (f == null) { B(0); break; }
                    decimal m;
                    try { m = v is long lv ? lv : (decimal)f.Value; } catch { m = 0; }
                    m = Math.Round(m, t.Scale, MidpointRounding.AwayFromZero);
                    var mag = new BigInteger(Math.Abs(m) * (decimal)BigInteger.Pow(10, t.Scale));
                    var bytes = new byte[16]; mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                    B(17); B((byte)(m < 0 ? 0 : 1)); buf.Write(bytes); break;
                }
            case TypeKind.Date:
                {
                    DateTime? dt = Fn.ToDateOrNull(v);
                    // This stub sends dates before 1900-01-01 as NULL. SQL Server instead stores
                    // the real value in date or datetime2 columns.
                    if (dt == null || dt.Value < Epoch) { B(0); break; }
                    var x = dt.Value;
                    B(8); I32((int)(x.Date - Epoch).TotalDays);
                    U32((uint)Math.Round(x.TimeOfDay.TotalMilliseconds * 0.3)); break;
                }
            case TypeKind.Time:
                {
                    DateTime? dt = Fn.ToDateOrNull(v);
                    if (dt == null) { B(0); break; }
                    long ticks = dt.Value.TimeOfDay.Ticks;
                    B(5); for (int i = 0; i < 5; i++) B((byte)(ticks >> (8 * i))); break;
                }
            case TypeKind.Guid:
                {
                    if (v == null || !Guid.TryParse(Convert.ToString(v), out var g)) { B(0); break; }
                    B(16); buf.Write(g.ToByteArray()); break;
                }
            case TypeKind.Binary:
                {
                    if (v == null) { U64(ulong.MaxValue); break; }
                    byte[] b = v as byte[] ?? Encoding.UTF8.GetBytes(Fn.ToStr(v));
                    Plp(b); break;
                }
            default:
                {
                    if (v == null) { U64(ulong.MaxValue); break; }
                    Plp(Encoding.Unicode.GetBytes(Fn.ToStr(v))); break;
                }
        }
    }

    void Plp(byte[] b)
    {
        U64((ulong)b.Length);
        if (b.Length > 0) { U32((uint)b.Length); buf.Write(b); }
        U32(0);
    }
}
