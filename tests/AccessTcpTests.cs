// AccessTcp: the example drives the controller stand-in through IElevator and
// the stand-in's state changes as the wrapper's documentation comments say.
// Self-contained: builds examples/AccessTcp (net48) and runs it under mono.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

public class AccessTcpTests
{
    static string Run(string file, string args, string dir)
    {
        var psi = new ProcessStartInfo(file, args) { WorkingDirectory = dir, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        foreach (var key in new[] { "MSBuildSDKsPath", "MSBUILD_EXE_PATH", "MSBuildExtensionsPath" }) psi.Environment.Remove(key);
        using var p = Process.Start(psi);
        var err = p.StandardError.ReadToEndAsync();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Assert.True(p.ExitCode == 0, file + " " + args + "\n" + output + err.Result);
        return output;
    }

    // tests/bin/... up to the repository root; else the parent of this file's folder
    static string Root([CallerFilePath] string here = "")
    {
        var root = AppContext.BaseDirectory;
        while (root != null && !File.Exists(Path.Combine(root, "TelreVo.csproj"))) root = Path.GetDirectoryName(root);
        return root ?? Path.GetDirectoryName(Path.GetDirectoryName(here));
    }

    [Fact]
    public void ExampleChangesControllerStateAsDocumented()
    {
        var example = Path.Combine(Root(), "examples", "AccessTcp");
        Run("dotnet", "build AccessTcpExample.csproj", example);
        var lines = Run("mono", Path.Combine("bin", "AccessTcpExample.exe"), example).Replace("\r", "").Split('\n');

        Assert.StartsWith("CoElevatorClass: not available", lines[0]);                    // no COM on this machine
        Assert.Contains("Open: True connected=True at=127.0.0.1:5000", lines);
        Assert.Contains("SetTime: True clock=2024-05-06 08:30 week=1", lines);            // the controller's clock is set
        Assert.Contains("AddCard before IntControl: False LastError=3", lines);          // IntControl belongs before the card calls; false -> LastError
        Assert.Contains("AddCard: True cards=1", lines);
        Assert.Contains("card 1: no=10012345 name=Alice pin=1234 until=2030-12-31 23:59:59", lines);
        Assert.Contains("OpenDoor 1: True door1=open", lines);
        Assert.Contains("CloseDoor 1: True door1=closed", lines);
        Assert.Contains("DelCard 7: False LastError=4", lines);                            // no card at that Index
        Assert.Contains("DelCard 1: True cards=0", lines);                                 // DelCard takes AddCard's Index
        Assert.Contains("Close: True connected=False", lines);
        Assert.Contains("OpenDoor after Close: False LastError=1", lines);
    }
}
