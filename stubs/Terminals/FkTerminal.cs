// Stand-in for an FK face/finger terminal (a device) working through the FK web command tables of the master database:
// it reports itself live in tbl_fkdevice_status, takes the commands the pages queue in tbl_fkcmd_trans (status WAIT,
// parameters in tbl_fkcmd_trans_cmd_param), applies them to its own users and punch log and writes the results back
// (tbl_fkcmd_trans_cmd_result, ..._user_id_list, ..._log_data, tbl_user; status RESULT).
// Its users and punch log are files a user can fill and read, in <data>/terminals/fk-<serial>/:
//   users.json  the enrolled users (user_id, user_name, user_privilege, enabled, password, card, fingers, face, photo)
//   log.txt     one punch a line: user_id,yyyy-MM-dd HH:mm:ss[,verify_mode[,io_mode]]
// SET_USER_INFO and SET_USER_NAME of a user id it does not hold enrol that id (Employee.aspx sends an employee by name).
// A command buffer is a 4-byte little-endian length (text bytes + 1), the UTF-8 JSON text and a 0 byte, followed by
// the binary blocks the JSON names BIN_1, BIN_2 ... (each a 4-byte length and its bytes).
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Terminals;

public class FkUser
{
    public string user_id { get; set; }
    public string user_name { get; set; } = "";
    public string user_privilege { get; set; } = "USER";
    public bool enabled { get; set; } = true;
    public string password { get; set; } = "";
    public string card { get; set; } = "";
    public Dictionary<string, string> fingers { get; set; } = new();   // backup number 0-9 -> base64
    public string face { get; set; } = "";                             // base64
    public string photo { get; set; } = "";                            // base64
}

public class FkTerminal
{
    const int BACKUP_FP_9 = 9, BACKUP_PSW = 10, BACKUP_CARD = 11, BACKUP_FACE = 12;

    readonly string serial, name, folder, master;
    readonly HashSet<string> seen = new();

    public FkTerminal(string serial, string name, string data, int sqlPort)
    {
        this.serial = serial;
        this.name = name ?? serial;
        folder = Path.Combine(data, "fk-" + serial);
        master = $"Data Source=127.0.0.1,{sqlPort};Initial Catalog=selmeliowebuser;User ID=sa;Password=local;Pooling=false;Encrypt=false";
        Directory.CreateDirectory(folder);
        if (!File.Exists(UsersFile)) SaveUsers(new List<FkUser>());
        if (!File.Exists(LogFile)) File.WriteAllText(LogFile, "# user_id,yyyy-MM-dd HH:mm:ss,verify_mode,io_mode\n");
    }

    string UsersFile => Path.Combine(folder, "users.json");
    string LogFile => Path.Combine(folder, "log.txt");

    public async Task Run()
    {
        Console.WriteLine($"FK terminal {serial} keeps its users and log in {folder}");
        while (true)
        {
            try
            {
                using var conn = new SqlConnection(master);
                conn.Open();
                ReportLive(conn);
                foreach (var (transId, code) in WaitingCommands(conn))
                {
                    // MakeCmd writes the parameters just after the command: a command is taken on the round after it is seen.
                    if (seen.Add(transId)) continue;
                    Handle(conn, transId, code);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("FK terminal " + serial + ": " + e.Message);
            }
            await Task.Delay(1000);
        }
    }

    // ---------------------------------------------------------------- the master database

    void ReportLive(SqlConnection conn)
    {
        var users = LoadUsers();
        // The firmware and supported_enroll_data values are fixed here, and only the two counts
        // come from users.json and log.txt; a real terminal reports its own firmware and enroll
        // data kinds.
        string info = new JsonObject
        {
            ["firmware"] = "FK-SIM 1.0", ["supported_enroll_data"] = "FP:PASSWORD:CARD:FACE:PHOTO",
            ["user_count"] = users.Count, ["log_count"] = ReadLog().Count,
        }.ToJsonString();
        int rows = Exec(conn, "UPDATE tbl_fkdevice_status SET Device_Name=@name, connected=1, last_update_time=@now, device_info=@info WHERE device_id=@dev",
            ("@name", name), ("@now", DateTime.Now), ("@info", info), ("@dev", serial));
        if (rows == 0)
            Exec(conn, "INSERT INTO tbl_fkdevice_status(device_id, Device_Name, connected, last_update_time, connected_time, device_info) VALUES(@dev, @name, 1, @now, @now, @info)",
                ("@dev", serial), ("@name", name), ("@now", DateTime.Now), ("@info", info));
    }

    List<(string, string)> WaitingCommands(SqlConnection conn)
    {
        var list = new List<(string, string)>();
        using var cmd = Command(conn, "SELECT trans_id, cmd_code FROM tbl_fkcmd_trans WHERE device_id=@dev AND status='WAIT' ORDER BY trans_id", ("@dev", serial));
        using var reader = cmd.ExecuteReader();
        while (reader.Read()) list.Add((reader.GetString(0), reader.GetString(1)));
        return list;
    }

    void Handle(SqlConnection conn, string transId, string code)
    {
        Exec(conn, "UPDATE tbl_fkcmd_trans SET status='RUN', update_time=@now WHERE trans_id=@t", ("@now", DateTime.Now), ("@t", transId));
        byte[] param = null;
        using (var cmd = Command(conn, "SELECT cmd_param FROM tbl_fkcmd_trans_cmd_param WHERE trans_id=@t", ("@t", transId)))
            param = cmd.ExecuteScalar() as byte[];
        var (text, blocks) = ParseBuffer(param);
        JsonObject json = text.Length > 0 ? JsonNode.Parse(text) as JsonObject : new JsonObject();
        Console.WriteLine($"FK terminal {serial}: {code} {text}");

        var result = new JsonObject();
        var resultBlocks = new List<byte[]>();
        var users = LoadUsers();
        string userId = Str(json, "user_id");
        FkUser user = users.FirstOrDefault(u => u.user_id == userId);
        switch (code)
        {
            case "GET_USER_ID_LIST":
                foreach (var u in users)
                {
                    Exec(conn, "INSERT INTO tbl_fkcmd_trans_cmd_result_user_id_list(trans_id, device_id, user_id) VALUES(@t, @dev, @u)", ("@t", transId), ("@dev", serial), ("@u", u.user_id));
                    using var has = Command(conn, "SELECT COUNT(*) FROM tbl_user WHERE dev_id=@dev AND user_id=@u", ("@dev", serial), ("@u", u.user_id));
                    if (Convert.ToInt32(has.ExecuteScalar()) == 0)
                        Exec(conn, "INSERT INTO tbl_user(dev_id, user_id) VALUES(@dev, @u)", ("@dev", serial), ("@u", u.user_id));
                }
                result["user_count"] = users.Count;
                break;
            case "GET_USER_INFO":
                if (user == null) { result["user_id"] = userId; result["error"] = "no such user"; break; }
                UserInfo(user, result, resultBlocks);
                break;
            case "SET_USER_INFO":
                if (user == null) users.Add(user = new FkUser { user_id = userId });
                SetUserInfo(user, json, blocks);
                SaveUsers(users);
                break;
            case "SET_USER_NAME":
                if (user == null) users.Add(user = new FkUser { user_id = userId });
                user.user_name = Str(json, "user_name");
                SaveUsers(users);
                break;
            case "ENABLE_USER":
                if (user != null) user.enabled = Str(json, "enable_flag") != "OFF";
                SaveUsers(users);
                break;
            case "DELETE_USER":
                users.RemoveAll(u => u.user_id == userId);
                SaveUsers(users);
                break;
            case "CLEAR_ENROLL_DATA":
                SaveUsers(new List<FkUser>());
                break;
            case "CLEAR_LOG_DATA":
                File.WriteAllText(LogFile, "# user_id,yyyy-MM-dd HH:mm:ss,verify_mode,io_mode\n");
                break;
            case "GET_LOG_DATA":
                result["log_count"] = GetLogData(conn, transId, Str(json, "begin_time"), Str(json, "end_time"));
                break;
            default:
                result["error"] = "unknown command";
                break;
        }
        Exec(conn, "DELETE FROM tbl_fkcmd_trans_cmd_result WHERE trans_id=@t", ("@t", transId));
        using (var cmd = Command(conn, "INSERT INTO tbl_fkcmd_trans_cmd_result(trans_id, device_id, cmd_result) VALUES(@t, @dev, @r)", ("@t", transId), ("@dev", serial)))
        {
            cmd.Parameters.Add("@r", SqlDbType.VarBinary, -1).Value = MakeBuffer(result.ToJsonString(), resultBlocks);
            cmd.ExecuteNonQuery();
        }
        Exec(conn, "UPDATE tbl_fkcmd_trans SET status='RESULT', update_time=@now WHERE trans_id=@t", ("@now", DateTime.Now), ("@t", transId));
    }

    // ---------------------------------------------------------------- users

    static void UserInfo(FkUser user, JsonObject result, List<byte[]> blocks)
    {
        result["user_id"] = user.user_id;
        result["user_name"] = user.user_name;
        result["user_privilege"] = user.user_privilege;
        result["user_enabled"] = user.enabled ? "ON" : "OFF";
        var array = new JsonArray();
        if (user.photo.Length > 0) { blocks.Add(Convert.FromBase64String(user.photo)); result["user_photo"] = "BIN_" + blocks.Count; }
        foreach (var finger in user.fingers.OrderBy(f => int.Parse(f.Key)))
        {
            blocks.Add(Convert.FromBase64String(finger.Value));
            array.Add(new JsonObject { ["backup_number"] = int.Parse(finger.Key), ["enroll_data"] = "BIN_" + blocks.Count });
        }
        if (user.password.Length > 0) { blocks.Add(Encoding.UTF8.GetBytes(user.password + "\0")); array.Add(new JsonObject { ["backup_number"] = BACKUP_PSW, ["enroll_data"] = "BIN_" + blocks.Count }); }
        if (user.card.Length > 0) { blocks.Add(Encoding.UTF8.GetBytes(user.card + "\0")); array.Add(new JsonObject { ["backup_number"] = BACKUP_CARD, ["enroll_data"] = "BIN_" + blocks.Count }); }
        if (user.face.Length > 0) { blocks.Add(Convert.FromBase64String(user.face)); array.Add(new JsonObject { ["backup_number"] = BACKUP_FACE, ["enroll_data"] = "BIN_" + blocks.Count }); }
        result["enroll_data_array"] = array;
    }

    static void SetUserInfo(FkUser user, JsonObject json, List<byte[]> blocks)
    {
        byte[] Block(string binName) =>
            binName != null && binName.StartsWith("BIN_") && int.TryParse(binName.Substring(4), out int n) && n >= 1 && n <= blocks.Count ? blocks[n - 1] : new byte[0];
        if (json["user_name"] != null) user.user_name = Str(json, "user_name");
        if (json["user_privilege"] != null) user.user_privilege = Str(json, "user_privilege");
        if (json["user_photo"] != null) user.photo = Convert.ToBase64String(Block(Str(json, "user_photo")));
        if (json["enroll_data_array"] is JsonArray array)
            foreach (var item in array.OfType<JsonObject>())
            {
                int backup = int.Parse(Str(item, "backup_number"));
                byte[] data = Block(Str(item, "enroll_data"));
                if (backup <= BACKUP_FP_9) user.fingers[backup.ToString()] = Convert.ToBase64String(data);
                else if (backup == BACKUP_PSW) user.password = Encoding.UTF8.GetString(data).TrimEnd('\0');
                else if (backup == BACKUP_CARD) user.card = Encoding.UTF8.GetString(data).TrimEnd('\0');
                else if (backup == BACKUP_FACE) user.face = Convert.ToBase64String(data);
            }
    }

    List<FkUser> LoadUsers()
    {
        string text = File.Exists(UsersFile) ? File.ReadAllText(UsersFile) : "";
        return text.Trim().Length == 0 ? new List<FkUser>() : JsonSerializer.Deserialize<List<FkUser>>(text) ?? new List<FkUser>();
    }

    void SaveUsers(List<FkUser> users) =>
        File.WriteAllText(UsersFile, JsonSerializer.Serialize(users, new JsonSerializerOptions { WriteIndented = true }));

    // ---------------------------------------------------------------- punch log

    record Punch(string UserId, DateTime Time, string VerifyMode, string IoMode);

    List<Punch> ReadLog()
    {
        var punches = new List<Punch>();
        if (!File.Exists(LogFile)) return punches;
        foreach (string line in File.ReadAllLines(LogFile))
        {
            string[] f = line.Split(',');
            if (line.TrimStart().StartsWith("#") || f.Length < 2) continue;
            if (!DateTime.TryParse(f[1].Trim(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime time)) continue;
            punches.Add(new Punch(f[0].Trim(), time, f.Length > 2 ? f[2].Trim() : "FP", f.Length > 3 ? f[3].Trim() : "IN"));
        }
        return punches;
    }

    // The log between begin_time and end_time (yyyyMMddHHmmss; an end at midnight takes that whole day) goes to
    // tbl_fkcmd_trans_cmd_result_log_data, and, as the terminals' receiving server files a log it is handed, into
    // the raw punches (Tran_MachineRawPunch, card number padded to 8) of each company whose terminal list holds this serial.
    int GetLogData(SqlConnection conn, string transId, string begin, string end)
    {
        DateTime from = ParseFk(begin) ?? DateTime.MinValue, to = ParseFk(end) ?? DateTime.MaxValue;
        if (to != DateTime.MaxValue && to.TimeOfDay == TimeSpan.Zero) to = to.AddDays(1).AddTicks(-1);
        var punches = ReadLog().Where(p => p.Time >= from && p.Time <= to).ToList();
        foreach (var p in punches)
            Exec(conn, "INSERT INTO tbl_fkcmd_trans_cmd_result_log_data(trans_id, device_id, user_id, verify_mode, io_mode, io_time) VALUES(@t, @dev, @u, @v, @io, @time)",
                ("@t", transId), ("@dev", serial), ("@u", p.UserId), ("@v", p.VerifyMode), ("@io", p.IoMode), ("@time", p.Time));
        var companies = new List<string>();
        using (var cmd = Command(conn, "SELECT Sqlcon FROM user_info WHERE Sqlcon IS NOT NULL"))
        using (var reader = cmd.ExecuteReader())
            while (reader.Read()) companies.Add(reader.GetString(0));
        foreach (string company in companies.Distinct())
        {
            try
            {
                using var companyConn = new SqlConnection(master.Replace("selmeliowebuser", company));
                companyConn.Open();
                object machineNo;
                using (var cmd = Command(companyConn, "SELECT MachineNo FROM mst_machineType1 WHERE MachineIp=@sn", ("@sn", serial)))
                    machineNo = cmd.ExecuteScalar();
                if (machineNo == null || machineNo == DBNull.Value) continue;
                foreach (var p in punches)
                {
                    string card = p.UserId.PadLeft(8, '0');
                    using var has = Command(companyConn, "SELECT COUNT(*) FROM Tran_MachineRawPunch WHERE CardNo=@c AND PunchDatetime=@time AND MachineNo=@m", ("@c", card), ("@time", p.Time), ("@m", machineNo));
                    if (Convert.ToInt32(has.ExecuteScalar()) == 0)
                        Exec(companyConn, "INSERT INTO Tran_MachineRawPunch(CardNo, PunchDatetime, MachineNo, P_Day, ISManual) VALUES(@c, @time, @m, 'N', 'N')", ("@c", card), ("@time", p.Time), ("@m", machineNo));
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"FK terminal {serial}: company {company}: {e.Message}");
            }
        }
        return punches.Count;
    }

    static DateTime? ParseFk(string s) =>
        DateTime.TryParseExact(s ?? "", "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime t) ? t : null;

    // ---------------------------------------------------------------- buffers and SQL

    static (string, List<byte[]>) ParseBuffer(byte[] buffer)
    {
        var blocks = new List<byte[]>();
        if (buffer == null || buffer.Length < 4) return ("", blocks);
        int length = BitConverter.ToInt32(buffer, 0);
        if (length < 0 || length > buffer.Length - 4) return ("", blocks);
        string text = Encoding.UTF8.GetString(buffer, 4, length).TrimEnd('\0');
        int at = 4 + length;
        while (at + 4 <= buffer.Length)
        {
            int size = Math.Max(0, Math.Min(BitConverter.ToInt32(buffer, at), buffer.Length - at - 4));
            blocks.Add(buffer.Skip(at + 4).Take(size).ToArray());
            at += 4 + size;
        }
        return (text, blocks);
    }

    static byte[] MakeBuffer(string text, List<byte[]> blocks)
    {
        var bytes = new List<byte>(TextBlock(text));
        foreach (byte[] block in blocks) { bytes.AddRange(BitConverter.GetBytes(block.Length)); bytes.AddRange(block); }
        return bytes.ToArray();
    }

    // A text as the pages pack it: length (bytes + 1), the UTF-8 bytes, a 0.
    static byte[] TextBlock(string text)
    {
        byte[] utf8 = Encoding.UTF8.GetBytes(text);
        var bytes = new List<byte>(BitConverter.GetBytes(utf8.Length + 1));
        bytes.AddRange(utf8);
        bytes.Add(0);
        return bytes.ToArray();
    }

    static string Str(JsonObject json, string key) => json?[key] is JsonNode node ? (node is JsonValue v && v.TryGetValue(out string s) ? s : node.ToString()) : null;

    static SqlCommand Command(SqlConnection conn, string sql, params (string, object)[] values)
    {
        var cmd = new SqlCommand(sql, conn);
        foreach (var (key, value) in values) cmd.Parameters.AddWithValue(key, value ?? DBNull.Value);
        return cmd;
    }

    static int Exec(SqlConnection conn, string sql, params (string, object)[] values)
    {
        using var cmd = Command(conn, sql, values);
        return cmd.ExecuteNonQuery();
    }
}
