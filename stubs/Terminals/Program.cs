// Stand-in for the attendance terminals (devices) the site talks to: each part plays one kind of terminal.
// Arguments: --data DIR (the folder of the terminals' files: their users and punch logs), and each part's own:
//   FK face/finger terminal (FkTerminal.cs): --sql-port N (the SQL Server stand-in holding the master database), --fk-serial SERIAL
//   WebSocket terminal (WebSocketTerminal.cs): --sn SERIAL, --finger-port N, --face-port N
using Terminals;

var options = new Dictionary<string, string>();
for (int i = 0; i + 1 < args.Length; i += 2) options[args[i].TrimStart('-')] = args[i + 1];
string Option(string name, string fallback) => options.TryGetValue(name, out string value) ? value : fallback;

string data = Option("data", "data/terminals");
var parts = new List<Task>();
if (options.ContainsKey("fk-serial"))
    parts.Add(new FkTerminal(options["fk-serial"], Option("fk-name", null), data, int.Parse(Option("sql-port", "1433"))).Run());
if (options.ContainsKey("sn"))
    parts.Add(new WebSocketTerminal(options["sn"], Path.Combine(data, options["sn"]), int.Parse(Option("finger-port", "7788")), int.Parse(Option("face-port", "7005"))).RunAsync(CancellationToken.None));
await Task.WhenAll(parts);
