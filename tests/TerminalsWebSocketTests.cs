using System.Data;
using System.Net;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>
/// WebSocket terminals and door controllers: the simulated terminal that run.sh starts (stubs/Terminals,
/// serial $TERMINAL_SN or T52SIM01) talks to the site's WebSocketLoader; its users and logs are files under
/// DATA/terminals/serial, which these tests fill and read.
/// </summary>
[Collection("site")]
public class TerminalsWebSocketTests
{
    private readonly SiteFixture site;
    public TerminalsWebSocketTests(SiteFixture site) { this.site = site; }

    private const string Master = "selmeliowebuser";
    private static readonly string Serial = Environment.GetEnvironmentVariable("TERMINAL_SN") ?? "T52SIM01";
    private string Folder => Path.Combine(site.Data, "terminals", Serial);

    private static readonly object setupLock = new();
    private static int branch;

    /// <summary>The terminal (or another serial) in the company's terminal list, as a fingerprint terminal of a branch, added as the
    /// mobile app adds one (Android.asmx/AddDevice; MachineManagement.aspx offers no 'Fingerprint Attendance' type, which the door pages list).</summary>
    private void Register(string serial)
    {
        lock (setupLock)
        {
            if (branch == 0)
            {
                int company = Id(site.Sql("INSERT INTO Mst_company (CompanyName) VALUES ('Door Co'); SELECT SCOPE_IDENTITY()"));
                branch = Id(site.Sql("INSERT INTO Mst_Branch (Branch_Name, CompanyId) VALUES ('Door Branch', @p0); SELECT SCOPE_IDENTITY()", company));
            }
            if (site.Sql("SELECT * FROM mst_machineType1 WHERE MachineIp = @p0", serial).Rows.Count == 0)
                site.AddDevice(site.Company, SiteFixture.AdminUser, "5", serial, "Fingerprint Attendance", "Door Branch");
        }
    }

    /// <summary>Connect52_AccessOpen_CloseDoor.aspx with the terminal picked and "Check Online" pressed (again while it connects).</summary>
    private WebFormsClient DoorPage(string serial, int seconds = 40)
    {
        Register(serial);
        var c = site.SignIn();
        var until = DateTime.UtcNow.AddSeconds(seconds);
        while (true)
        {
            c.Get("Connect52_AccessOpen_CloseDoor.aspx");
            Assert.Contains(serial, c.Html);
            c.Post(c.Name("Button1"), new() { [c.Name("Device_List")] = serial });
            if (c.Html.Contains("Device Connected") || DateTime.UtcNow > until) return c;
            Thread.Sleep(2000);
        }
    }

    [Fact] // the terminal connects and registers: the door page finds it online
    public void TerminalConnectsAndRegisters()
    {
        var c = DoorPage(Serial);
        Assert.Contains("Device Connected : " + Serial, c.Html);
        Assert.Contains("greenon.png", c.Html);
    }

    [Fact] // a terminal that is not connected is reported so
    public void OfflineTerminalIsReportedSo()
    {
        var c = DoorPage("OFF" + Environment.ProcessId, 0);
        Assert.Contains("Device Not Connected", c.Html);
        Assert.Contains("redon.png", c.Html);
        Assert.DoesNotContain("Open Door", c.Html);          // no door buttons for it
    }

    [Fact] // open door from the page reaches the terminal
    public void OpenDoorReachesTheTerminal()
    {
        var c = DoorPage(Serial);
        Assert.Contains("Device Connected", c.Html);
        int before = Events("opendoor");
        c.Post(c.Name("Button3"), new() { [c.Name("Device_List")] = Serial });
        Assert.Contains("Door open", c.Html);
        Assert.Equal(before + 1, Events("opendoor"));
    }

    [Fact] // a punch the terminal sends becomes a raw punch and that day's attendance (through SqlConnFkWeb)
    public void PunchBecomesRawPunchAndTheDaysAttendance()
    {
        int enroll = Random.Shared.Next(100000, 9999999);
        string card = enroll.ToString("00000000");
        int shift = Id(site.SqlOn(Master, "INSERT INTO Mst_Shift (ShiftCode, ShiftName, StartTime, EndTime, ShiftDuration, Break1Begun, Break1End, Break1Duration, Break2Begun, Break2End, Break2Duration) " +
                                          "VALUES ('GEN', 'General', 9.00, 18.00, 9.00, 13.00, 13.30, 0.30, 0, 0, 0); SELECT SCOPE_IDENTITY()"));
        int policy = Id(site.SqlOn(Master, "INSERT INTO Mst_EmpOfficeTime (OfficeTimePolicyName, LateHour, EarlyHour, DayMaxworkHour, PresentDuration, HalfDayWorkHour, HalfDayAbsentHour, OTRate, RequiredPunch, SinglePunchValue) " +
                                           "VALUES ('Door Policy', 0, 0, 16, 4, 4, 2, 0, 2, 0); SELECT SCOPE_IDENTITY()"));
        int emp = Id(site.SqlOn(Master, "INSERT INTO Mst_Employee (EmpName, EmpCode, pwd, CardNo, CompanyId, DeptId, DesigId, BranchId, OTimePoliceId, ShiftId, ShiftType, ShiftCode, " +
                                        "FirstOffDay, SecondOffDayType, SecondOffDay, SecondWeekOffDays, ShiftRemaindays, CDays, ShiftStartDate, DateofJoin, active, ReginDate, IsAutoShift) " +
                                        "VALUES (@p0, @p1, 'pw1', @p2, 1, 1, 1, 1, @p3, @p4, 'Fixed', 'GEN', 'Sunday', 'None', '', '', 7, 7, '2024-01-01', '2024-01-01', 1, '', 0); SELECT SCOPE_IDENTITY()",
                                        "door " + enroll, "D" + enroll, card, policy, shift));
        File.AppendAllText(Path.Combine(Folder, "log.txt"), enroll + ",2024-03-05 09:02:00\n" + enroll + ",2024-03-05 18:05:00\n");

        DataTable raw = Until(() => site.SqlOn(Master, "SELECT * FROM Tran_MachineRawPunch WHERE CardNo = @p0 ORDER BY PunchDatetime", card), t => t.Rows.Count == 2);
        Assert.Equal(new DateTime(2024, 3, 5, 9, 2, 0), (DateTime)raw.Rows[0]["PunchDatetime"]);
        Assert.Equal("N", raw.Rows[0]["ISManual"].ToString());
        DataTable day = Until(() => site.SqlOn(Master, "SELECT * FROM Tran_Attendance WHERE EmpId = @p0 AND DateOffice >= '2024-03-05' AND DateOffice < '2024-03-06'", emp),
                              t => t.Rows.Count == 1 && t.Rows[0]["OUT2"] != DBNull.Value);
        Assert.Equal(new DateTime(2024, 3, 5, 9, 2, 0), (DateTime)day.Rows[0]["IN1"]);
        Assert.Equal(new DateTime(2024, 3, 5, 18, 5, 0), (DateTime)day.Rows[0]["OUT2"]);
        Assert.StartsWith("P", day.Rows[0]["Status"].ToString());
    }

    [Fact] // "Download all logs" on Download52 asks the terminal for its log and shows the punches in the grid (the company's raw punches)
    public void DownloadedLogShowsInTheGrid()
    {
        DoorPage(Serial);   // online
        var c = site.SignUpWithMasters("ws" + Environment.ProcessId, "secret23", "Log Works", "Log Gate", "Stores", "Keeper");
        c.Get("MachineManagement.aspx?RowId=0");
        c.Post(c.Name("cmdsave"), new() { [c.Name("cbomachinetype")] = "T52", [c.Name("txtmachineip")] = Serial, [c.Name("txtpwd")] = "Gate" });
        int enroll = Random.Shared.Next(100000, 9999999);
        File.AppendAllText(Path.Combine(Folder, "log.txt"), enroll + ",2024-04-02 08:55:00\n");
        c.Get("Download52.aspx");
        c.Post(null, new() { [c.Name("Device_List")] = Serial }, eventTarget: c.Name("Device_List"));
        c.Post(c.Name("Button1"));
        Assert.Contains("Device Connected Successfully", c.Html);
        c.Post(c.Name("Button3"), new() { [c.Name("txtdate")] = "02/04/2024", [c.Name("txttodate")] = "02/04/2024" });
        Assert.Contains(enroll.ToString("00000000"), c.Html);
        File.AppendAllText(Path.Combine(Folder, "log.txt"), enroll + 1 + ",2024-04-02 17:05:00\n");
        c.Post(c.Name("Button4"));   // "Download new logs"
        Assert.Contains((enroll + 1).ToString("00000000"), c.Html);
    }

    [Fact] // the app's DownloadLogfromT52 asks the terminal for its log and answers the company's punches
    public void AppDownloadsTheTerminalsLog()
    {
        DoorPage(Serial);   // online
        string name = "wa" + Environment.ProcessId;
        site.SignUpWithMasters(name, "secret23", "App Works", "App Gate", "Stores", "Keeper");
        site.AddDevice(name, "admin", "7", Serial, "T52", "App Gate");
        int enroll = Random.Shared.Next(100000, 9999999);
        File.AppendAllText(Path.Combine(Folder, "log.txt"), enroll + ",2024-04-03 08:40:00\n");
        string answer = site.Client().PostForm("Android.asmx/DownloadLogfromT52", new() { ["loginname"] = name, ["username"] = "admin", ["FromDate"] = "03/04/2024", ["toDate"] = "03/04/2024", ["srno"] = Serial });
        Assert.Contains(enroll.ToString("00000000"), answer);
    }

    [Fact] // the app's DeleteEnrollT52 deletes one user from the terminal and leaves the terminal's punch log
    public void AppDeletesOneUserAndKeepsTheLog()
    {
        DoorPage(Serial);   // online
        int enroll = Random.Shared.Next(100000, 9999999);
        var users = JsonNode.Parse(File.ReadAllText(Path.Combine(Folder, "users.json"))).AsArray();
        users.Add(new JsonObject { ["enrollid"] = enroll, ["name"] = "leaver " + enroll, ["admin"] = 0, ["enabled"] = 1 });
        File.WriteAllText(Path.Combine(Folder, "users.json"), users.ToJsonString());
        File.AppendAllText(Path.Combine(Folder, "log.txt"), enroll + ",2024-04-04 08:30:00\n");
        string answer = site.Client().PostForm("Android.asmx/DeleteEnrollT52", new() { ["loginname"] = site.Company, ["username"] = SiteFixture.AdminUser, ["srno"] = Serial, ["enrollno"] = enroll.ToString(), ["backupno"] = "13" });
        Assert.Contains("Enroll Delete", answer);
        Assert.DoesNotContain(JsonNode.Parse(File.ReadAllText(Path.Combine(Folder, "users.json"))).AsArray().OfType<JsonObject>(), u => (int)u["enrollid"] == enroll);
        Assert.Contains(enroll + ",2024-04-04 08:30:00", File.ReadAllText(Path.Combine(Folder, "log.txt")));
    }

    [Fact] // cards uploaded from the pages (uploadCard_52 through UserManager_52's link) appear in the terminal's store, and its users come back to the pages
    public void UploadedCardsReachTheTerminalAndItsUsersComeBack()
    {
        Register(Serial);
        DoorPage(Serial);   // online
        int a = Random.Shared.Next(1000, 9999) * 10, b = a + 1;
        int cardA = Random.Shared.Next(1000000, 9999999), cardB = cardA + 1;
        var c = site.SignIn();
        c.Get("UserManager_52.aspx?srno=" + Serial);
        Follow(c, "Upload cards from a file");
        c.PostFile(c.Name("UploadExl"), c.Name("FileUpload1"), "cards" + a + ".csv", "EnrollNo,CardNo\n" + a + "," + cardA + "\n" + b + "," + cardB + "\n");
        Assert.Contains(cardB.ToString(), c.Html);
        c.Post(c.Name("cmdsave"));
        Assert.Contains("Card  Upload Successfully", c.Html);
        Assert.Equal(cardA, (long)User(a)["card"]);
        Assert.Equal(cardB, (long)User(b)["card"]);          // the file's last row too
        Assert.Equal(cardB, Convert.ToInt32(site.SqlOn(Master, "SELECT pwd FROM tblEnroll WHERE EnrollNumber = @p0 AND FingerNumber = 11", b).Rows[0][0]));

        // a user enrolled at the terminal itself (a finger), then "Download Finger" on the user manager page
        int f = b + 5;
        var users = JsonNode.Parse(File.ReadAllText(Path.Combine(Folder, "users.json"))).AsArray();
        users.Add(new JsonObject { ["enrollid"] = f, ["name"] = "finger " + f, ["admin"] = 0, ["enabled"] = 1, ["fingers"] = new JsonObject { ["0"] = "FPTEMPLATE" + f } });
        File.WriteAllText(Path.Combine(Folder, "users.json"), users.ToJsonString());
        c.Get("oldusermanager.aspx");
        c.Post(c.Name("Btnadd"), new() { [c.Name("Device_List")] = Serial });
        Assert.Contains("Finger Data Download Complete", c.Html);
        var rows = site.Sql("SELECT EnrollNumber, FingerNumber, FpData FROM tblEnroll WHERE EnrollNumber IN (@p0, @p1, @p2) ORDER BY EnrollNumber", a, b, f);
        Assert.Equal(new[] { a + "/11/" + cardA, b + "/11/" + cardB, f + "/0/FPTEMPLATE" + f },
                     rows.Rows.Cast<DataRow>().Select(r => r[0] + "/" + r[1] + "/" + r[2]).ToArray());
        Assert.Contains("FPTEMPLATE" + f, c.Html);
    }

    [Fact] // a blank line in the card file (",") is passed over, and the cards after it reach the terminal too
    public void BlankLineInTheCardFileIsPassedOver()
    {
        Register(Serial);
        DoorPage(Serial);   // online
        int a = Random.Shared.Next(1000, 9999) * 10 + 7, b = a + 1;
        int cardA = Random.Shared.Next(1000000, 9999999), cardB = cardA + 1;
        var c = site.SignIn();
        c.Get("uploadCard_52.aspx?srno=" + Serial);
        c.PostFile(c.Name("UploadExl"), c.Name("FileUpload1"), "blank" + a + ".csv", "EnrollNo,CardNo\n" + a + "," + cardA + "\n,\n" + b + "," + cardB + "\n");
        c.Post(c.Name("cmdsave"));
        Assert.Contains("Card  Upload Successfully", c.Html);
        Assert.Equal(cardA, (long)User(a)["card"]);
        Assert.Equal(cardB, (long)User(b)["card"]);
    }

    [Fact] // a card file of another type than the comma-separated text is not taken
    public void CardFileOfAnotherTypeIsNotTaken()
    {
        int card = Random.Shared.Next(1000000, 9999999);
        var c = site.SignIn();
        c.Get("uploadCard_52.aspx?srno=" + Serial);
        c.PostFile(c.Name("UploadExl"), c.Name("FileUpload1"), "cards.pdf", "EnrollNo,CardNo\n" + (card % 1000 + 10) + "," + card + "\n");
        Assert.Contains("Select Excel File First", c.Html);
        Assert.DoesNotContain(card.ToString(), c.Html);
    }

    [Fact] // the face terminal's log reaches LogServer; the SmackBio poll stores it as a raw punch
    public void FaceLogBecomesRawPunch()
    {
        int user = Random.Shared.Next(100000, 9999999);
        File.AppendAllText(Path.Combine(Folder, "facelog.txt"), user + ",2024-03-06 08:15:00\n");
        DataTable raw = Until(() => site.SqlOn(Master, "SELECT * FROM Tran_MachineRawPunch WHERE CardNo = @p0", user.ToString("00000000")), t => t.Rows.Count == 1, 60);
        Assert.Equal(new DateTime(2024, 3, 6, 8, 15, 0), (DateTime)raw.Rows[0]["PunchDatetime"]);
        Assert.Equal(1, Convert.ToInt32(raw.Rows[0]["MachineNo"]));
    }

    private static int dept, desig;

    /// <summary>A company employee of the terminal's branch (which the admin may see), with door access dates and week zone 1.</summary>
    private (int id, string code, int enroll, string name) DoorEmployee()
    {
        Register(Serial);
        lock (setupLock)
        {
            if (dept == 0)
            {
                dept = Id(site.Sql("INSERT INTO Mst_Department (Dept_Name) VALUES ('Door Dept'); SELECT SCOPE_IDENTITY()"));
                desig = Id(site.Sql("INSERT INTO Mst_Designation (Desig_Name) VALUES ('Door Desig'); SELECT SCOPE_IDENTITY()"));
                site.Sql("UPDATE Mst_user SET Branch_per = Branch_per + ',' + @p0", branch.ToString());
            }
        }
        int enroll = Random.Shared.Next(100000, 9999999);
        string code = "W" + enroll, name = "Door Person " + enroll;
        int id = Id(site.Sql("INSERT INTO Mst_Employee (EmpName, EmpCode, pwd, CardNo, CompanyId, DeptId, DesigId, BranchId, active, ReginDate, Validitystart, Validityend, WeekTimeZone, WeekTimeZone2, WeekTimeZone3, WeekTimeZone4) " +
                             "VALUES (@p0, @p1, 'pw1', @p2, 1, @p3, @p4, @p5, 1, '', '2024-01-01', '2024-12-31', 1, 0, 0, 0); SELECT SCOPE_IDENTITY()",
                             name, code, enroll.ToString("00000000"), dept, desig, branch));
        return (id, code, enroll, name);
    }

    /// <summary>The name of the "cbRows" check box in the grid row that shows the text.</summary>
    private static string RowBox(WebFormsClient c, string text)
    {
        foreach (Match row in Regex.Matches(c.Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
            if (row.Groups[1].Value.Contains(text))
                return Regex.Match(row.Groups[1].Value, "name=\"([^\"]*cbRows)\"").Groups[1].Value;
        return null;
    }

    /// <summary>Follows the page's link with the text.</summary>
    private static void Follow(WebFormsClient c, string text)
    {
        string href = Regex.Match(c.Html, "<a href=\"([^\"]*)\">" + Regex.Escape(text) + "</a>").Groups[1].Value;
        Assert.True(href != "", "no link " + text);
        c.Get(WebUtility.HtmlDecode(href));
    }

    [Fact] // employees' names sent from UploadUserName_52 (through UserManager_52's link) reach the terminal's store
    public void NamesReachTheTerminal()
    {
        var e = DoorEmployee();
        var c = site.SignIn();
        c.Get("UserManager_52.aspx?srno=" + Serial);
        Follow(c, "Upload employees' names");
        string box = RowBox(c, e.code);
        Assert.True(box != null, "the employee is not listed");
        c.Post(c.Name("btnsetusername"), new() { [box] = "on" });
        Assert.Contains("Employee Name Transfer in Device", c.Html);
        Assert.True(Until(() => File.ReadAllText(Path.Combine(Folder, "users.json")).Contains(e.name), 10), "the name is not in users.json");
        Assert.Equal(e.name, (string)User(e.enroll)["name"]);
    }

    [Fact] // day and week time zones saved on Upload_TimeZone go to the door controller
    public void TimeZonesReachTheController()
    {
        Register(Serial);
        DoorPage(Serial);
        var c = site.SignIn();
        c.Get("Upload_TimeZone.aspx");
        c.Post(c.Name("btnset"), new() { [c.Name("ddltimezone")] = "2", [c.Name("txttzstart1")] = "07:30", [c.Name("txttzend1")] = "19:00" });
        Assert.Contains("Day Time Zone Save Successfully", c.Html);
        c.Post(c.Name("Button2"), new() { [c.Name("DropDownList1")] = "2", [c.Name("txtsun")] = "0", [c.Name("txtmon")] = "2", [c.Name("txttue")] = "2", [c.Name("txtwed")] = "2", [c.Name("txtthu")] = "2", [c.Name("txtfri")] = "2", [c.Name("txtsat")] = "0" });
        Assert.Contains("Week TimeZone Save Successfully", c.Html);
        c.Post(c.Name("btnconnect"), new() { [c.Name("Device_List")] = Serial });
        Assert.Contains("Device Connected Successfully", c.Html);
        c.Post(c.Name("btntransfer"), new() { [c.Name("Device_List")] = Serial });
        Assert.Contains("TimeZone Upload Successfully", c.Html);
        var devlock = JsonNode.Parse(File.ReadAllText(Path.Combine(Folder, "devlock.json")));
        Assert.Equal("07:30~19:00", (string)devlock["dayzone"][1]["day"][0]["section"]);
        Assert.Equal(2, (int)devlock["weekzone"][1]["week"][1]["day"]);
        Assert.Equal(0, (int)devlock["weekzone"][1]["week"][0]["day"]);
    }

    [Fact] // an employee's door access (validity dates, week zone) uploaded from Download52Access reaches the controller
    public void DoorAccessReachesTheController()
    {
        var e = DoorEmployee();
        DoorPage(Serial);
        var c = site.SignIn();
        c.Get("Download52Access.aspx");
        c.Post(c.Name("Button1"), new() { [c.Name("Device_List")] = Serial });
        Assert.Contains("Device Connected Successfully", c.Html);
        string box = RowBox(c, e.code);
        Assert.True(box != null, "the employee is not listed");
        c.Post(c.Name("Button3"), new() { [c.Name("Device_List")] = Serial, [box] = "on" });
        Assert.Contains("User Write Upload Successfully", c.Html);
        JsonObject access = User(e.enroll)["access"].AsObject();
        Assert.Equal(1, (int)access["weekzone"]);
        Assert.Equal("2024-01-01 00:00:00", (string)access["starttime"]);
        Assert.Equal("2024-12-31 00:00:00", (string)access["endtime"]);
    }

    private static bool Until(Func<bool> done, int seconds)
    {
        var until = DateTime.UtcNow.AddSeconds(seconds);
        while (!done() && DateTime.UtcNow < until) Thread.Sleep(500);
        return done();
    }

    private JsonObject User(int enrollid) =>
        JsonNode.Parse(File.ReadAllText(Path.Combine(Folder, "users.json"))).AsArray().OfType<JsonObject>().Single(u => (int)u["enrollid"] == enrollid);

    private int Events(string cmd) =>
        File.ReadAllLines(Path.Combine(Folder, "events.txt")).Count(l => l.Length > 20 && l.Substring(20).StartsWith(cmd + " "));

    private static DataTable Until(Func<DataTable> query, Func<DataTable, bool> done, int seconds = 30)
    {
        var until = DateTime.UtcNow.AddSeconds(seconds);
        DataTable t = query();
        while (!done(t) && DateTime.UtcNow < until) { Thread.Sleep(1000); t = query(); }
        return t;
    }

    private static int Id(DataTable t) => Convert.ToInt32(t.Rows[0][0]);

    [Fact] // after "Load proximity CardNo" on the old user manager, "Upload Finger" sends no enrollment row in an employee's place
    public void OldUserManagerUploadsNoFingerAfterLoadingCards()
    {
        var e = DoorEmployee();
        string proximity = "PX" + e.enroll;
        site.Sql("UPDATE Mst_Employee SET Cardno1 = @p0 WHERE EmpId = @p1", proximity, e.id);
        DoorPage(Serial);   // online
        var c = site.SignIn();
        c.Get("oldusermanager.aspx");
        c.Post(c.Name("Button8"));
        string box = RowBox(c, proximity);
        Assert.True(box != null, "the employee's card is not listed");
        int before = Events("setuserinfo");
        c.Post(c.Name("Button5"), new() { [c.Name("Device_List")] = Serial, [box] = "on" });
        Assert.Equal(HttpStatusCode.OK, c.Status);
        Assert.Contains("Finger Data Upload", c.Html);
        Assert.Equal(before, Events("setuserinfo"));
    }

    [Fact] // a card the terminal never acknowledges (its number with leading zeros) ends Pro_PHardware's "Upload cards" instead of holding the page
    public void CardUploadEndsWhenTheTerminalNeverAcknowledges()
    {
        var e = DoorEmployee();
        string proximity = e.enroll.ToString("0000000000");
        site.Sql("UPDATE Mst_Employee SET Cardno1 = @p0 WHERE EmpId = @p1", proximity, e.id);
        DoorPage(Serial);   // online
        var c = site.SignIn();
        c.Get("Pro_PHardware.aspx");
        c.Post(null, new() { [c.Name("Device_List")] = Serial }, eventTarget: c.Name("Device_List"));
        c.Post(c.Name("Button8"));
        string box = RowBox(c, proximity);
        Assert.True(box != null, "the employee's card is not listed");
        c.Post(c.Name("Button11"), new() { [box] = "on" });
        Assert.Equal(HttpStatusCode.OK, c.Status);
        Assert.Contains("Card  Data upload", c.Html);
    }

    [Fact] // "Check Online" on the old user manager shows the connected terminal green
    public void OldUserManagerShowsTheTerminalOnline()
    {
        DoorPage(Serial);   // online
        var c = site.SignIn();
        c.Get("oldusermanager.aspx");
        c.Post(c.Name("btnCheckOnline"), new() { [c.Name("Device_List")] = Serial });
        Assert.Contains("greenon.png", c.Html);
    }
}
