// Stand-in for a WebSocket terminal: a T52-family time-attendance terminal / S02-S04 door controller as the site's
// WebSocketLoader (src/WebSocketLoader.cs) serves it on Web.config's FingerDevicePort, and the log messages of a SmackBio face
// terminal as LogServerApp.LogServer takes them on FaceDevicePort. It connects to the site (again every 2 seconds
// while the site is away), registers ("reg"), sends the punches of its log ("sendlog") and answers the server's
// commands from its own store. Its state lives in files under its folder, which a user can fill and read:
//   users.json   its users, read again before every command and written after every change:
//                [{"enrollid":5,"name":"Ann","admin":0,"enabled":1,"fingers":{"0":"<template>"},"password":1234,
//                  "card":99887766,"access":{"weekzone":1,"group":1,"starttime":"...","endtime":"..."}}]
//   log.txt      its punch log, one punch a line "enrollid,yyyy-MM-dd HH:mm:ss[,inout]"; a line added is sent at once
//   facelog.txt  the face terminal's log, one line "userid,yyyy-MM-dd HH:mm:ss"; a line added is sent to FaceDevicePort
//   events.txt   every command the server sent, one a line: "yyyy-MM-dd HH:mm:ss <cmd> <message>"
//   devlock.json the door settings last set (setdevlock), devinfo.json the device settings last set (setdevinfo)
//   log.sent, facelog.sent  how many lines of each log the server has taken
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Terminals;

public class TerminalUser
{
    public int enrollid;
    public string name = "";
    public int admin;
    public int enabled = 1;
    public SortedDictionary<int, string> fingers = new();
    public long? password;
    public long? card;
    public JsonObject access;
}

public class WebSocketTerminal
{
    const int PageSize = 20;
    static readonly JsonSerializerOptions Json = new() { IncludeFields = true, WriteIndented = true };

    readonly string sn, folder;
    readonly int fingerPort, facePort;
    readonly SemaphoreSlim sendLock = new(1, 1);
    readonly object fileLock = new();
    ClientWebSocket socket;
    int logAwaiting;                 // lines sent with the last "sendlog", not yet acknowledged
    DateTime logSentAt;
    int userListFrom, allUsersIndex, logFrom, newLogStart;

    public WebSocketTerminal(string sn, string folder, int fingerPort, int facePort)
    {
        this.sn = sn; this.folder = folder; this.fingerPort = fingerPort; this.facePort = facePort;
    }

    string FilePath(string name) => Path.Combine(folder, name);

    public Task RunAsync(CancellationToken stop)
    {
        Directory.CreateDirectory(folder);
        foreach (string f in new[] { "log.txt", "facelog.txt", "events.txt" })
            if (!File.Exists(FilePath(f))) File.WriteAllText(FilePath(f), "");
        if (!File.Exists(FilePath("users.json"))) SaveUsers(new List<TerminalUser>());
        Console.WriteLine("terminal " + sn + ": folder " + Path.GetFullPath(folder) + ", site ws://127.0.0.1:" + fingerPort + "/, face log ws://127.0.0.1:" + facePort + "/");
        return Task.WhenAll(TerminalLoop(stop), FaceLogLoop(stop));
    }

    // ------------------------------------------------------------------ the terminal's connection
    async Task TerminalLoop(CancellationToken stop)
    {
        while (!stop.IsCancellationRequested)
        {
            try
            {
                using var ws = new ClientWebSocket();
                await ws.ConnectAsync(new Uri("ws://127.0.0.1:" + fingerPort + "/"), stop);
                socket = ws;
                logAwaiting = 0;
                Console.WriteLine("terminal " + sn + ": connected");
                await Send(Register());
                using var connection = CancellationTokenSource.CreateLinkedTokenSource(stop);
                Task punches = PunchLoop(connection.Token);
                string message;
                while ((message = await Receive(ws, stop)) != null)
                {
                    string reply = Handle(message);
                    if (reply != null) await Send(reply);
                }
                connection.Cancel();
                try { await punches; } catch (OperationCanceledException) { }
            }
            catch (OperationCanceledException) when (stop.IsCancellationRequested) { return; }
            catch (Exception ex) when (ex is WebSocketException || ex is IOException || ex is System.Net.Sockets.SocketException) { }
            socket = null;
            try { await Task.Delay(2000, stop); } catch (OperationCanceledException) { return; }
        }
    }

    static async Task<string> Receive(ClientWebSocket ws, CancellationToken stop)
    {
        var buffer = new byte[8192];
        using var message = new MemoryStream();
        while (true)
        {
            WebSocketReceiveResult r = await ws.ReceiveAsync(buffer, stop);
            if (r.MessageType == WebSocketMessageType.Close) return null;
            message.Write(buffer, 0, r.Count);
            if (r.EndOfMessage) return Encoding.UTF8.GetString(message.ToArray());
        }
    }

    async Task Send(string text)
    {
        ClientWebSocket ws = socket;
        if (ws == null) return;
        await sendLock.WaitAsync();
        try { await ws.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None); }
        finally { sendLock.Release(); }
    }

    string Register()
    {
        List<TerminalUser> users = LoadUsers();
        int logs = LogLines("log.txt").Count;
        // The model, capacities, fingerprint algorithm and firmware are fixed values here, and
        // only the used counts and the time come from this terminal's files and clock; a real
        // terminal reports its own.
        var devinfo = new JsonObject
        {
            ["modelname"] = "T52", ["usersize"] = 3000, ["fpsize"] = 3000, ["cardsize"] = 3000, ["pwdsize"] = 3000, ["logsize"] = 100000,
            ["useduser"] = users.Count, ["usedfp"] = users.Sum(u => u.fingers.Count), ["usedcard"] = users.Count(u => u.card != null),
            ["usedpwd"] = users.Count(u => u.password != null), ["usedlog"] = logs, ["usednewlog"] = logs - newLogStart,
            ["fpalgo"] = "thbio3.0", ["firmware"] = "stand-in 1.0", ["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
        };
        return new JsonObject { ["cmd"] = "reg", ["sn"] = sn, ["devinfo"] = devinfo }.ToJsonString();
    }

    // Sends the lines of log.txt the server has not taken yet, up to PageSize at a time; again after 10 s without an answer.
    async Task PunchLoop(CancellationToken stop)
    {
        while (!stop.IsCancellationRequested)
        {
            await Task.Delay(1000, stop);
            if (logAwaiting > 0 && DateTime.Now - logSentAt < TimeSpan.FromSeconds(10)) continue;
            List<string> lines = LogLines("log.txt");
            int sent = Math.Min(ReadCount("log.sent"), lines.Count);
            if (sent >= lines.Count) { logAwaiting = 0; continue; }
            List<string> batch = lines.Skip(sent).Take(PageSize).ToList();
            var record = new JsonArray();
            foreach (string line in batch) { JsonObject p = Punch(line); if (p != null) record.Add(p); }
            logAwaiting = batch.Count;
            logSentAt = DateTime.Now;
            await Send(new JsonObject { ["cmd"] = "sendlog", ["sn"] = sn, ["count"] = record.Count, ["logindex"] = sent, ["record"] = record }.ToJsonString());
        }
    }

    // "enrollid,yyyy-MM-dd HH:mm:ss[,inout]" as the protocol's log record, or null for a line that is no punch.
    static JsonObject Punch(string line)
    {
        string[] f = line.Split(',');
        if (f.Length < 2 || !int.TryParse(f[0].Trim(), out int enrollid) || !DateTime.TryParse(f[1].Trim(), out DateTime time)) return null;
        int inout = f.Length > 2 && int.TryParse(f[2].Trim(), out int io) ? io : 0;
        // The mode and event fields are always 0 here, whatever the line holds; a real terminal's
        // records carry the values of each punch.
        return new JsonObject { ["enrollid"] = enrollid, ["time"] = time.ToString("yyyy-MM-dd HH:mm:ss"), ["mode"] = 0, ["inout"] = inout, ["event"] = 0 };
    }

    // ------------------------------------------------------------------ the server's commands
    string Handle(string message)
    {
        JsonObject m;
        try { m = JsonNode.Parse(message) as JsonObject; }
        catch (JsonException) { Journal("invalid", message); return null; }
        if (m == null) return null;
        string ret = Str(m, "ret");
        if (ret != null)
        {
            if (ret == "sendlog" && logAwaiting > 0 && m["result"]?.GetValue<bool>() == true)
            {
                WriteCount("log.sent", Math.Min(ReadCount("log.sent"), LogLines("log.txt").Count) + logAwaiting);
                logAwaiting = 0;
            }
            return null;
        }
        string cmd = Str(m, "cmd") ?? "";
        Journal(cmd, message);
        lock (fileLock)
        {
            List<TerminalUser> users = LoadUsers();
            JsonObject reply = Answer(cmd, m, users);
            return reply?.ToJsonString();
        }
    }

    JsonObject Answer(string cmd, JsonObject m, List<TerminalUser> users)
    {
        JsonObject ok = new() { ["ret"] = cmd, ["result"] = true };
        JsonObject fail = new() { ["ret"] = cmd, ["result"] = false, ["reason"] = 1 };
        int enrollid = Int(m, "enrollid");
        TerminalUser user = users.FirstOrDefault(u => u.enrollid == enrollid);
        switch (cmd)
        {
            case "getuserlist":
            {
                List<(TerminalUser u, int backupnum)> list = Records(users);
                if (Bool(m, "stn")) userListFrom = 0;
                var page = list.Skip(userListFrom).Take(PageSize).ToList();
                var record = new JsonArray();
                foreach (var r in page) record.Add(new JsonObject { ["enrollid"] = r.u.enrollid, ["backupnum"] = r.backupnum, ["admin"] = r.u.admin });
                ok["count"] = list.Count; ok["from"] = page.Count == 0 ? 0 : userListFrom + 1; ok["to"] = userListFrom + page.Count; ok["record"] = record;
                userListFrom += page.Count;
                return ok;
            }
            case "getallusers":
            {
                List<(TerminalUser u, int backupnum)> list = Records(users);
                allUsersIndex = Bool(m, "stn") ? 0 : allUsersIndex + 1;
                if (allUsersIndex >= list.Count) return fail;
                var (u, backupnum) = list[allUsersIndex];
                return new JsonObject
                {
                    ["ret"] = cmd, ["result"] = true, ["sn"] = sn, ["count"] = list.Count, ["index"] = allUsersIndex + 1, ["enrollid"] = u.enrollid,
                    ["name"] = u.name, ["backupnum"] = backupnum, ["admin"] = u.admin, ["record"] = RecordOf(u, backupnum),
                };
            }
            case "getuserinfo":
            {
                int backupnum = Int(m, "backupnum");
                if (user == null || !Records(new List<TerminalUser> { user }).Any(r => r.backupnum == backupnum)) return fail;
                return new JsonObject
                {
                    ["ret"] = cmd, ["result"] = true, ["enrollid"] = enrollid, ["name"] = user.name, ["backupnum"] = backupnum,
                    ["admin"] = user.admin, ["record"] = RecordOf(user, backupnum),
                };
            }
            case "setuserinfo":
            case "setfp":
            {
                int backupnum = Int(m, "backupnum");
                if (backupnum < 0 || backupnum > 11) return fail;
                user = GetOrAdd(users, enrollid);
                if (!string.IsNullOrEmpty(Str(m, "name"))) user.name = Str(m, "name");
                user.admin = Int(m, "admin");
                if (!Store(user, backupnum, m["record"])) return fail;
                SaveUsers(users);
                return ok;
            }
            case "setcard":
            case "setpwd":
                foreach (JsonObject r in (m["record"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                {
                    TerminalUser u = GetOrAdd(users, Int(r, "enrollid"));
                    u.admin = Int(r, "admin");
                    Store(u, cmd == "setcard" ? 11 : 10, r["data"]);
                }
                SaveUsers(users);
                return ok;
            case "deleteuser":
            {
                if (user == null) return fail;
                int backupnum = Int(m, "backupnum");
                if (backupnum >= 0 && backupnum <= 9) user.fingers.Remove(backupnum);
                else if (backupnum == 10) user.password = null;
                else if (backupnum == 11) user.card = null;
                else users.Remove(user);
                SaveUsers(users);
                return ok;
            }
            case "cleanuser":
                users.Clear();
                SaveUsers(users);
                return ok;
            case "initsys":
                users.Clear();
                SaveUsers(users);
                ClearLog();
                return ok;
            case "getusername":
                if (user == null) return fail;
                ok["record"] = user.name;
                return ok;
            case "setusername":
                foreach (JsonObject r in (m["record"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                    GetOrAdd(users, Int(r, "enrollid")).name = Str(r, "name") ?? "";
                SaveUsers(users);
                return ok;
            case "enableuser":
                if (user == null) return fail;
                user.enabled = Int(m, "enflag");
                SaveUsers(users);
                return ok;
            case "cleanadmin":
                foreach (TerminalUser u in users) u.admin = 0;
                SaveUsers(users);
                return ok;
            case "getnewlog":
            case "getalllog":
            {
                List<JsonObject> logs = LogLines("log.txt").Select(Punch).Where(p => p != null).ToList();
                if (cmd == "getnewlog") logs = logs.Skip(Math.Min(newLogStart, logs.Count)).ToList();
                if (Bool(m, "stn")) logFrom = 0;
                var page = logs.Skip(logFrom).Take(PageSize).ToList();
                var record = new JsonArray();
                foreach (JsonObject p in page) record.Add(p);
                ok["sn"] = sn; ok["count"] = logs.Count; ok["from"] = page.Count == 0 ? 0 : logFrom + 1; ok["to"] = logFrom + page.Count; ok["record"] = record;
                logFrom += page.Count;
                if (cmd == "getnewlog" && logFrom >= logs.Count) newLogStart += logs.Count;
                return ok;
            }
            case "cleanlog":
                ClearLog();
                return ok;
            case "setdevinfo":
            case "setdevlock":
                m.Remove("cmd");
                File.WriteAllText(FilePath(cmd == "setdevinfo" ? "devinfo.json" : "devlock.json"), m.ToJsonString(Json));
                return ok;
            case "getdevinfo":
            case "getdevlock":
            {
                string file = FilePath(cmd == "getdevinfo" ? "devinfo.json" : "devlock.json");
                JsonObject saved = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonObject : null;
                if (saved == null) return fail;
                foreach (var kv in saved) ok[kv.Key] = kv.Value?.DeepClone();
                return ok;
            }
            case "setuserlock":
                foreach (JsonObject r in (m["record"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                {
                    JsonObject access = (JsonObject)r.DeepClone();
                    access.Remove("enrollid");
                    GetOrAdd(users, Int(r, "enrollid")).access = access;
                }
                SaveUsers(users);
                return ok;
            case "getuserlock":
                if (user?.access == null) return fail;
                ok["enrollid"] = enrollid;
                foreach (var kv in user.access) ok[kv.Key] = kv.Value?.DeepClone();
                return ok;
            case "deleteuserlock":
                if (user == null) return fail;
                user.access = null;
                SaveUsers(users);
                return ok;
            case "cleanuserlock":
                foreach (TerminalUser u in users) u.access = null;
                SaveUsers(users);
                return ok;
            // These commands only get a success reply, and nothing changes here beyond the
            // events.txt line that Handle writes before Answer runs; a real terminal would act on
            // them.
            case "opendoor":        // the door opens: events.txt holds the command
            case "settime":
            case "disabledevice":
            case "enabledevice":
            case "adduser":
                return ok;
            default:
                return fail;
        }
    }

    static TerminalUser GetOrAdd(List<TerminalUser> users, int enrollid)
    {
        TerminalUser u = users.FirstOrDefault(x => x.enrollid == enrollid);
        if (u == null) { u = new TerminalUser { enrollid = enrollid }; users.Add(u); users.Sort((a, b) => a.enrollid.CompareTo(b.enrollid)); }
        return u;
    }

    // Backup numbers: 0-9 a finger template, 10 the password, 11 the card.
    static bool Store(TerminalUser u, int backupnum, JsonNode record)
    {
        if (backupnum <= 9) { u.fingers[backupnum] = record?.ToString() ?? ""; return true; }
        if (record == null || !long.TryParse(record.ToString(), out long value)) return false;
        if (backupnum == 10) u.password = value; else u.card = value;
        return true;
    }

    static List<(TerminalUser u, int backupnum)> Records(List<TerminalUser> users)
    {
        var list = new List<(TerminalUser, int)>();
        foreach (TerminalUser u in users.OrderBy(x => x.enrollid))
        {
            foreach (int f in u.fingers.Keys) list.Add((u, f));
            if (u.password != null) list.Add((u, 10));
            if (u.card != null) list.Add((u, 11));
        }
        return list;
    }

    static JsonNode RecordOf(TerminalUser u, int backupnum) =>
        backupnum == 10 ? JsonValue.Create(u.password ?? 0) : backupnum == 11 ? JsonValue.Create(u.card ?? 0) : JsonValue.Create(u.fingers[backupnum]);

    // ------------------------------------------------------------------ the face terminal's log (SmackBio, LogServer)
    async Task FaceLogLoop(CancellationToken stop)
    {
        int terminalId = 1;
        while (!stop.IsCancellationRequested)
        {
            try { await Task.Delay(1000, stop); } catch (OperationCanceledException) { return; }
            List<string> lines = LogLines("facelog.txt");
            int sent = Math.Min(ReadCount("facelog.sent"), lines.Count);
            if (sent >= lines.Count) continue;
            try
            {
                using var ws = new ClientWebSocket();
                await ws.ConnectAsync(new Uri("ws://127.0.0.1:" + facePort + "/"), stop);
                for (; sent < lines.Count; sent++)
                {
                    string[] f = lines[sent].Split(',');
                    if (f.Length >= 2 && int.TryParse(f[0].Trim(), out int userId) && DateTime.TryParse(f[1].Trim(), out DateTime time))
                    {
                        // TerminalID is always 1 here, since terminalId is never changed; a real
                        // face terminal sends its own ID.
                        string xml = "<?xml version=\"1.0\"?><Message><Event>TimeLog</Event><TerminalType>Face</TerminalType><TerminalID>" + terminalId
                            + "</TerminalID><DeviceSerialNo>" + sn + "</DeviceSerialNo><UserID>" + userId + "</UserID><Time>"
                            + time.ToString("yyyy-MM-dd") + "-T" + time.ToString("HH:mm:ss") + "Z</Time><Action>Attendance</Action></Message>";
                        await ws.SendAsync(Encoding.UTF8.GetBytes(xml), WebSocketMessageType.Text, true, stop);
                    }
                    WriteCount("facelog.sent", sent + 1);
                }
                await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", stop);
            }
            catch (OperationCanceledException) when (stop.IsCancellationRequested) { return; }
            catch (Exception ex) when (ex is WebSocketException || ex is IOException || ex is System.Net.Sockets.SocketException) { }
        }
    }

    // ------------------------------------------------------------------ files
    List<TerminalUser> LoadUsers()
    {
        try { return JsonSerializer.Deserialize<List<TerminalUser>>(File.ReadAllText(FilePath("users.json")), Json) ?? new List<TerminalUser>(); }
        catch (Exception ex) when (ex is JsonException || ex is IOException) { return new List<TerminalUser>(); }
    }

    void SaveUsers(List<TerminalUser> users) => File.WriteAllText(FilePath("users.json"), JsonSerializer.Serialize(users, Json));

    List<string> LogLines(string name)
    {
        try { return File.ReadAllLines(FilePath(name)).Where(l => l.Trim().Length > 0).ToList(); }
        catch (IOException) { return new List<string>(); }
    }

    void ClearLog()
    {
        File.WriteAllText(FilePath("log.txt"), "");
        WriteCount("log.sent", 0);
        newLogStart = 0;
    }

    int ReadCount(string name) => File.Exists(FilePath(name)) && int.TryParse(File.ReadAllText(FilePath(name)).Trim(), out int n) ? n : 0;

    void WriteCount(string name, int n) => File.WriteAllText(FilePath(name), n.ToString());

    void Journal(string cmd, string message)
    {
        lock (fileLock) File.AppendAllText(FilePath("events.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + cmd + " " + message + Environment.NewLine);
    }

    static string Str(JsonObject m, string key) => m[key] is JsonValue v ? v.ToString() : null;

    static int Int(JsonObject m, string key) => m[key] is JsonValue v && int.TryParse(v.ToString(), out int n) ? n : 0;

    static bool Bool(JsonObject m, string key) => m[key] is JsonValue v && v.ToString().Equals("true", StringComparison.OrdinalIgnoreCase);
}
