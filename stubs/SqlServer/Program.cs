// Stand-in for SQL Server (an outside server that cannot be had here): listens on 127.0.0.1 and
// keeps each database as one SQLite file <data>/<dbname>.db. Usage:
//   SqlServer --port 1433 --data data/ [--master db/selmeliowebuser.sql] [--db db/AttendanceDb.sql ...]
// (or SQLSERVER_PORT / SQLSERVER_DATA). The master database selmeliowebuser is created from the
// script when its file is absent; so is each database of a --db script, named after the file.
using System.Net;
using System.Net.Sockets;
using SqlServerStandIn;

string Arg(string name, string env, string dflt)
{
    int i = Array.IndexOf(args, name);
    if (i >= 0 && i + 1 < args.Length) return args[i + 1];
    return Environment.GetEnvironmentVariable(env) ?? dflt;
}

int port = int.Parse(Arg("--port", "SQLSERVER_PORT", "1433"));
string data = Path.GetFullPath(Arg("--data", "SQLSERVER_DATA", "data"));
string master = Arg("--master", "SQLSERVER_MASTER_SQL", "db/selmeliowebuser.sql");
Directory.CreateDirectory(data);
var server = new Server { DataDir = data };

Create("selmeliowebuser", master);
for (int i = 0; i + 1 < args.Length; i++)
    if (args[i] == "--db") Create(Path.GetFileNameWithoutExtension(args[i + 1]), args[i + 1]);

void Create(string db, string script)
{
    if (File.Exists(server.PathOf(db))) return;
    if (File.Exists(script))
    {
        Console.WriteLine($"creating {db} from {script}");
        using var s = new Session(server, db, new NullOutput());
        var batches = System.Text.RegularExpressions.Regex.Split(File.ReadAllText(script), @"^\s*GO\s*(?:--.*)?$",
            System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        foreach (var text in batches)
        {
            if (text.Trim() == "") continue;
            try { s.ExecuteBatch(text, null); }
            catch (SqlError e) { Console.Error.WriteLine($"{script}: {e.Message}\n  in: {text.Split('\n')[0]}"); }
        }
    }
    else
    {
        Console.Error.WriteLine($"{script} not found: {db} starts empty");
        Session.InitFile(server.PathOf(db));
    }
}

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {data}");
while (true)
{
    var sock = listener.AcceptSocket();
    sock.NoDelay = true;
    new Thread(() => new TdsConnection(server, sock).Run()) { IsBackground = true }.Start();
}

class NullOutput : IOutput
{
    public void Result(List<string> names, List<SqlType> types, List<object[]> rows) { }
    public void Done(long count, bool hasCount, byte curCmd) { }
    public void DatabaseChanged(string oldDb, string newDb) { }
}
