using System.Diagnostics;
using System.Net.Sockets;
using Xunit;

namespace Tests;

/// <summary>Starts the program once per run as run.sh does, on a data folder of its own.</summary>
public sealed class SiteFixture : IDisposable
{
    public static readonly string Root = FindRoot();
    public readonly int Port = 8080;
    public readonly string Data = Path.Combine(Path.GetTempPath(), "telrevo-tests-" + Environment.ProcessId);
    public string BaseUrl => $"http://127.0.0.1:{Port}/";
    private readonly Process process;

    public SiteFixture()
    {
        var start = new ProcessStartInfo("bash", "run.sh") { WorkingDirectory = Root, RedirectStandardOutput = true, RedirectStandardError = true };
        start.Environment["PORT"] = Port.ToString();
        start.Environment["DATA"] = Data;
        process = Process.Start(start);
        var log = new System.Text.StringBuilder();
        process.OutputDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        var until = DateTime.UtcNow.AddMinutes(8);
        while (!Listening(Port))
        {
            if (process.HasExited || DateTime.UtcNow > until)
                throw new InvalidOperationException("run.sh did not start the site:\n" + log);
            Thread.Sleep(500);
        }
    }

    private static bool Listening(int port)
    {
        try { using var client = new TcpClient("127.0.0.1", port); return true; }
        catch (SocketException) { return false; }
    }

    private static string FindRoot()
    {
        var dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "run.sh"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    public WebFormsClient Client() => new WebFormsClient(BaseUrl);

    public void Dispose()
    {
        try { Process.Start("kill", "-TERM " + process.Id).WaitForExit(); process.WaitForExit(20000); } catch { }
        if (!process.HasExited) process.Kill(true);
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }
