using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>The Pro2k face terminals. Each test makes a simulated terminal (stubs/DoNetDrive): a folder named by
/// its SN under the run's data folder (pro2k/), which comes online within 10 seconds, registered for the company as the app does.</summary>
[Collection("site")]
public class TerminalsPro2kTests(SiteFixture site)
{
    private static readonly string Run = Environment.ProcessId.ToString();
    private static readonly object SetUpLock = new();
    private static (int Company, int Branch, int Dept, int Desig) org;
    // an 8x8 JPEG: the photo a terminal took with a punch
    private const string Jpeg = "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAAgGBgcGBQgHBwcJCQgKDBQNDAsLDBkSEw8UHRofHh0aHBwgJC4nICIsIxwcKDcpLDAxNDQ0Hyc5PTgyPC4zNDL/2wBDAQkJCQwLDBgNDRgyIRwhMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjL/wAARCAAIAAgDASIAAhEBAxEB/8QAHwAAAQUBAQEBAQEAAAAAAAAAAAECAwQFBgcICQoL/8QAtRAAAgEDAwIEAwUFBAQAAAF9AQIDAAQRBRIhMUEGE1FhByJxFDKBkaEII0KxwRVS0fAkM2JyggkKFhcYGRolJicoKSo0NTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1dnd4eXqDhIWGh4iJipKTlJWWl5iZmqKjpKWmp6ipqrKztLW2t7i5usLDxMXGx8jJytLT1NXW19jZ2uHi4+Tl5ufo6erx8vP09fb3+Pn6/8QAHwEAAwEBAQEBAQEBAQAAAAAAAAECAwQFBgcICQoL/8QAtREAAgECBAQDBAcFBAQAAQJ3AAECAxEEBSExBhJBUQdhcRMiMoEIFEKRobHBCSMzUvAVYnLRChYkNOEl8RcYGRomJygpKjU2Nzg5OkNERUZHSElKU1RVVldYWVpjZGVmZ2hpanN0dXZ3eHl6goOEhYaHiImKkpOUlZaXmJmaoqOkpaanqKmqsrO0tba3uLm6wsPExcbHyMnK0tPU1dbX2Nna4uPk5ebn6Onq8vP09fb3+Pn6/9oADAMBAAIRAxEAPwDHoooryTmP/9k=";

    /// <summary>Makes the terminal's folder (with the files given) and adds the terminal, of type Pro2k, in the branch "P2k Branch"
    /// as the mobile app does (Android.asmx/AddDevice).</summary>
    private string Terminal(string sn, Dictionary<string, string> files)
    {
        string folder = Path.Combine(site.Data, "pro2k", sn);
        Directory.CreateDirectory(folder);
        foreach (var f in files) File.WriteAllText(Path.Combine(folder, f.Key), f.Value);
        lock (SetUpLock) if (org.Branch == 0) org = site.Organisation("P2k");
        site.AddDevice(site.Company, SiteFixture.AdminUser, sn, sn, "Pro2k", "P2k Branch");
        return folder;
    }

    /// <summary>Picks the device on the page and presses its connect button until the terminal has come online.</summary>
    private static void Connect(WebFormsClient client, string sn, string connectButton)
    {
        client.Post(null, new() { [client.Name("Device_List")] = sn }, eventTarget: client.Name("Device_List"));
        var until = DateTime.UtcNow.AddSeconds(40);
        do
        {
            client.Post(client.Name(connectButton));
            if (client.Html.Contains("Device Connected Successfully")) return;
            Thread.Sleep(2000);
        } while (DateTime.UtcNow < until);
        Assert.Fail("terminal " + sn + " did not come online");
    }

    private static void WaitFor(Func<bool> done, string what, int seconds = 30)
    {
        var until = DateTime.UtcNow.AddSeconds(seconds);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < until, what);
            Thread.Sleep(500);
        }
    }

    [Fact]
    public void DownloadPro2kSavesThePunchesOfTheDateRange()
    {
        string sn = "P2KD" + Run;
        int card1 = 7301, card2 = 7302;
        string folder = Terminal(sn, new()
        {
            ["punches.txt"] = $"{card1}\t2023-03-05 09:00:00\t36.6\n{card2}\t2023-03-10 09:05:00\n{card1}\t2023-04-02 18:00:00\n",
        });
        Directory.CreateDirectory(Path.Combine(folder, "recordphotos"));
        File.WriteAllBytes(Path.Combine(folder, "recordphotos", "1.jpg"), Convert.FromBase64String(Jpeg));
        site.Sql("INSERT INTO Mst_Employee (EmpName, EmpCode, CardNo, CompanyId, DeptId, DesigId, BranchId, active) VALUES ('Tara Singh', 'P2K1', '00007301', @p0, @p1, @p2, @p3, 1)",
            org.Company, org.Dept, org.Desig, org.Branch);

        var client = site.SignIn();
        client.Get("DownloadPro2k.aspx");
        Assert.EndsWith("/DownloadPro2k.aspx", client.Url.AbsolutePath);
        Connect(client, sn, "Button1");
        client.Post(client.Name("Button5"), new() { [client.Name("txtdate")] = "01/03/2023", [client.Name("txttodate")] = "31/03/2023" });
        Assert.Contains("Data Download complete", client.Html);
        Assert.Contains(card1.ToString("00000000"), client.Html);
        Assert.Contains(card2.ToString("00000000"), client.Html);

        // the punch of April lies outside the range and is not saved; the temperature is put on its punch
        string Punches() => string.Join(";", site.Sql(
            "SELECT CardNo, CONVERT(char(19), PunchDatetime, 120), temp FROM Tran_MachineRawPunch WHERE DeviceIp_SRNo = @p0 ORDER BY PunchDatetime", sn)
            .Rows.Cast<System.Data.DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2]));
        WaitFor(() => Punches().Contains("36.6 C"), "the temperature was not saved: " + Punches());
        Assert.Equal($"{card1:00000000} 2023-03-05 09:00:00 36.6 C;{card2:00000000} 2023-03-10 09:05:00 ", Punches());

        // the photo the terminal took with the punch that has a temperature
        client.Post(client.Name("Button6"));
        Assert.Contains("Photo Download Complete", client.Html);
        WaitFor(() => site.Sql("SELECT COUNT(*) FROM Temprature_data t JOIN Tran_MachineRawPunch p ON p.Tran_MachineRawPunchId = t.tran_machinerawpunch WHERE p.DeviceIp_SRNo = @p0 AND len(t.Imagedata) > 100", sn).Rows[0][0].ToString() == "1",
            "the punch photo was not saved");

        // the temperature report of that day shows the employee's temperature and photo
        client.Get("Temprature_Report.aspx");
        client.Post(null, new() { [client.Name("txtdate")] = "03/05/2023" }, eventTarget: client.Name("txtdate"));
        string row = Regex.Match(client.Html, "<tr[^>]*>(?:(?!</tr>).)*Tara Singh.*?</tr>", RegexOptions.Singleline).Value;
        Assert.Contains("36.6 C", row);
        Assert.Contains("data:image/jpg;base64,", row);
    }

    [Fact]
    public void ProHardwareSetupDownloadsUsersAndUploadsOneBack()
    {
        string sn = "P2KU" + Run;
        string folder = Terminal(sn, new()
        {
            ["users.txt"] = "7101\tAsha Rao\tSales\n7102\tBen Cole\tStores\n",
        });
        Directory.CreateDirectory(Path.Combine(folder, "faces"));
        File.WriteAllBytes(Path.Combine(folder, "faces", "7101.jpg"), Convert.FromBase64String(Jpeg));
        var client = site.SignIn();
        client.Get("ProHardwareSetup.aspx");
        Assert.EndsWith("/ProHardwareSetup.aspx", client.Url.AbsolutePath);
        Connect(client, sn, "btnConnect");

        client.Post(client.Name("BtnDownloaduser"));
        Assert.Contains("Asha Rao", client.Html);
        Assert.Contains("Ben Cole", client.Html);
        Assert.Equal("Asha Rao", site.Sql("SELECT UserName FROM user_info WHERE UserNo = '7101' AND DeviceSrno = @p0", sn).Rows[0][0]);

        // the users' photos
        client.Post(client.Name("Button7"));
        Assert.Contains("Download Photo data complete", client.Html);
        string Photo() => site.Sql("SELECT imagedata FROM user_info WHERE UserNo = '7101'").Rows[0][0].ToString();
        WaitFor(() => Photo().Length > 100, "the photo was not downloaded");
        Assert.Equal(Jpeg, Photo());

        // the terminal loses its users and faces; Asha is ticked and uploaded back, then again with her photo
        File.WriteAllText(Path.Combine(folder, "users.txt"), "");
        File.Delete(Path.Combine(folder, "faces", "7101.jpg"));
        string row = Regex.Matches(client.Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Select(m => m.Value).First(r => r.Contains("Asha Rao"));
        string box = Regex.Match(row, "name=\"([^\"]*cbRows)\"").Groups[1].Value;
        client.Post(client.Name("Button3"), new() { [box] = "on" });
        string Users() => File.ReadAllText(Path.Combine(folder, "users.txt"));
        WaitFor(() => Users().Contains("7101\tAsha Rao\t"), "the user was not uploaded: " + Users());
        Assert.DoesNotContain("Ben Cole", Users());
        Assert.False(File.Exists(Path.Combine(folder, "faces", "7101.jpg")));
        client.Post(client.Name("Button6"), new() { [box] = "on" });
        WaitFor(() => File.Exists(Path.Combine(folder, "faces", "7101.jpg")), "the photo was not uploaded");
    }

    [Fact]
    public void TwoUsersUploadingToTheirOwnTerminalsAtOnceEachSendOnlyTheirUsers()
    {
        string snA = "P2KA" + Run, snB = "P2KB" + Run;
        string folderA = Terminal(snA, new() { ["users.txt"] = "" }), folderB = Terminal(snB, new() { ["users.txt"] = "" });
        int[] usersA = Enumerable.Range(8401, 20).ToArray(), usersB = Enumerable.Range(8501, 20).ToArray();
        WebFormsClient Open(string sn)
        {
            var client = site.SignIn();
            client.Get("ProHardwareSetup.aspx");   // makes user_info
            Connect(client, sn, "btnConnect");
            return client;
        }
        var a = Open(snA);
        var b = Open(snB);
        foreach (int u in usersA.Concat(usersB))
            site.Sql("INSERT INTO user_info (UserNo, UserName, CardNo, Password_1, Status, Numberoffingerprint, UserID, ExpirationDate, EffectiveTimes, imagedata) VALUES (@p0, @p1, @p0, 'FFFFFFFF', 'Normal', '0', 'Normal User', '2030-01-01 00:00:00', '1', '')",
                u.ToString(), "User " + u);

        // each ticks its own users on "Show Users"; both press "Upload Users" at the same moment
        Dictionary<string, string> Ticks(WebFormsClient client, int[] users)
        {
            client.Post(client.Name("Button2"));
            return Regex.Matches(client.Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Select(m => m.Groups[1].Value)
                .Where(r => users.Any(u => r.Contains("User " + u + "<"))).ToDictionary(r => Regex.Match(r, "name=\"([^\"]*cbRows)\"").Groups[1].Value, r => "on");
        }
        var ticksA = Ticks(a, usersA);
        var ticksB = Ticks(b, usersB);
        Task.WaitAll(Task.Run(() => a.Post(a.Name("Button3"), ticksA)), Task.Run(() => b.Post(b.Name("Button3"), ticksB)));

        string Codes(string folder) => string.Join(",", File.ReadAllLines(Path.Combine(folder, "users.txt")).Where(l => l.Length > 0 && l[0] != '#').Select(l => l.Split('\t')[0]).OrderBy(c => c));
        WaitFor(() => Codes(folderA).Length > 0 && Codes(folderB).Length > 0, "the users were not uploaded");
        Thread.Sleep(2000);
        Assert.Equal(string.Join(",", usersA), Codes(folderA));
        Assert.Equal(string.Join(",", usersB), Codes(folderB));
    }

    [Fact]
    public void EnrolFromPhotoOnATerminalThatRefusesTheConnectionSaysItFailed()
    {
        string sn = "P2KR" + Run;
        string folder = Terminal(sn, new() { ["users.txt"] = "", ["device.txt"] = "Password=12345678\n" });
        var client = site.SignIn();
        client.Get("EnrollFromPhoto.aspx");
        Connect(client, sn, "Button1");
        // the terminal refuses the site's connection password before any photo is sent
        client.PostFile(client.Name("Button2"), client.Name("FileUpload1"), "face" + Run + ".jpg", "photo", new()
        {
            [client.Name("txtuserid")] = "8301", [client.Name("txtusername")] = "Dev Patel",
        });
        Assert.Contains("Enroll from Photo  Failed", client.Html);
        Assert.DoesNotContain("8301", File.ReadAllText(Path.Combine(folder, "users.txt")));
    }

    [Fact]
    public void TheAppsPhotoDownloadAnswersThatThePhotoIsStored()
    {
        string sn = "P2KP" + Run;
        string folder = Terminal(sn, new() { ["users.txt"] = "7601\tIra Das\n" });
        Directory.CreateDirectory(Path.Combine(folder, "faces"));
        File.WriteAllBytes(Path.Combine(folder, "faces", "7601.jpg"), Convert.FromBase64String(Jpeg));
        var client = site.SignIn();
        client.Get("DownloadPro2k.aspx");
        Connect(client, sn, "Button1");
        string answer = site.Client().PostForm("BioServcie.asmx/DdownloadEnrollPhoto", new() { ["DeivceSrno"] = sn, ["enrollnumber"] = "7601", ["name"] = "Ira Das" });
        Assert.Contains("Download Complete", answer);
    }

    [Fact]
    public void EnrollUserPutsThePhotoOnTheTerminalAsAFace()
    {
        string sn = "P2KE" + Run;
        string folder = Terminal(sn, new() { ["users.txt"] = "" });
        var client = site.SignIn();
        client.Get("DownloadPro2k.aspx");
        Connect(client, sn, "Button1");

        // a 16x16 24-bit BMP whose bytes are all below 0x80, so it goes through the text upload unchanged; the service turns it into a JPEG
        var bmp = new StringBuilder("BM");
        foreach (int v in new[] { 54 + 768, 0, 54, 40, 16, 16 }) bmp.Append(Encoding.Latin1.GetString(BitConverter.GetBytes(v)));
        bmp.Append(Encoding.Latin1.GetString(new byte[] { 1, 0, 24, 0 }));
        foreach (int v in new[] { 0, 768, 0, 0, 0, 0 }) bmp.Append(Encoding.Latin1.GetString(BitConverter.GetBytes(v)));
        for (int i = 0; i < 256; i++) bmp.Append("\u0020\u0050\u0070");

        client.Get("EnrollUser.aspx");
        client.PostFile(client.Name("Button1"), client.Name("FileUpload1"), "face" + Run + ".bmp", bmp.ToString(), new()
        {
            [client.Name("deviceSRno")] = sn, [client.Name("txtuserid")] = "8201", [client.Name("txtusername")] = "Chen Li",
        });
        string face = Path.Combine(folder, "faces", "8201.jpg");
        WaitFor(() => File.Exists(face), "no face in the terminal's store");
        byte[] jpeg = File.ReadAllBytes(face);
        Assert.True(jpeg[0] == 0xFF && jpeg[1] == 0xD8, "the face is not a JPEG");
        Assert.Contains("8201\t8201\t", File.ReadAllText(Path.Combine(folder, "users.txt")));
    }
}
