/*
 * Drives the FK terminal pages end to end against a simulated terminal whose state is kept in
 * files. Tests seed that state by writing users.json and log.txt, and they read users.json back to
 * see what the pages sent. All tests share one company, created by the first constructor under a
 * lock, and each client signs in through Admin(). Page actions are WebForms postbacks. Answers
 * that the terminal gives later are awaited either by posting the page's timer (TickUntil) or by
 * polling the terminal's files once a second.
 */
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>The terminal list and the FK face/finger terminals. run.sh starts a simulated FK terminal (stubs/Terminals,
/// serial $FK_SERIAL, default FKSIM0001) that reports itself live in the master database and answers the commands the pages
/// queue; its users and punch log are the files users.json and log.txt under DATA/terminals/fk-SERIAL.</summary>
[Collection("site")]
public class TerminalsFkTests
{
    /// <summary>
    /// Prefix of the posted names of controls inside the content placeholder; fields posted by hand
    /// are keyed P plus the control id.
    /// </summary>
    private const string P = "ctl00$ContentPlaceHolder1$";
    private const string AdminPassword = "secret13";
    /// <summary>
    /// Serial of the simulated terminal; it has to match the serial the terminal was started with
    /// so that the pages find it.
    /// </summary>
    private static readonly string Serial = Environment.GetEnvironmentVariable("FK_SERIAL") ?? "FKSIM0001";
    private static readonly object SetUpLock = new();
    /// <summary>
    /// Static, so every instance of the class reuses one company; xUnit builds a new instance for
    /// each test, so the constructor runs once per test.
    /// </summary>
    private static string company;
    private readonly SiteFixture site;

    public TerminalsFkTests(SiteFixture site)
    {
        this.site = site;
        // The lock and the null check let only the first constructor create the company (for
        // example fk4242 in process 4242); later instances reuse it.
        lock (SetUpLock)
        {
            if (company == null) company = SetUpCompany();
        }
    }

    /// <summary>A company with a branch, the masters an employee needs, and the simulated terminal registered by its serial.</summary>
    private string SetUpCompany()
    {
        // The process id keeps the company name different from one test process to the next.
        string name = "fk" + Environment.ProcessId;
        // The terminal list later shows Main Gate in the row of a terminal added for this company.
        var admin = site.SignUpWithMasters(name, AdminPassword, "Face Works", "Main Gate", "Stores", "Keeper");
        // Registers the simulated terminal, so the company's device lists offer it.
        AddTerminal(admin, Serial, "PRO 1400");
        return name;
    }

    /// <summary>
    /// Signs in as the company's admin; tests call this for each client they need.
    /// </summary>
    private WebFormsClient Admin() => site.SignIn("admin", AdminPassword, company);

    /// <summary>Adds a terminal on MachineManagement.aspx (its serial also as its device name).</summary>
    private static void AddTerminal(WebFormsClient admin, string serial, string model)
    {
        // RowId=0 opens the form for a new terminal; the page is loaded first so that the save
        // posts back from it.
        admin.Get("MachineManagement.aspx?RowId=0");
        // The serial goes into both the IP box and the device-id box; after the save the site
        // moves to MachineList.aspx, as AnAddedTerminalIsListed checks.
        admin.Post(admin.Name("cmdsave"), new()
        {
            [P + "cbomachinetype"] = model, [P + "txtmachineip"] = serial, [P + "txtDeviceId"] = serial, [P + "txtpwd"] = "0",
        });
    }

    [Fact]
    public void ATerminalIsEditedOnItsPage()
    {
        var admin = Admin();
        AddTerminal(admin, "EDIT0001", "FK Terminal");
        // Finds the new terminal's MachineId, which is the RowId that opens it for editing.
        string id = site.SqlOn(company, "select MachineId from mst_machineType1 where MachineIp='EDIT0001'").Rows[0][0].ToString();
        admin.Get("MachineManagement.aspx?RowId=" + id);
        Assert.Equal("EDIT0001", admin.Value(P + "txtmachineip"));
        // The check below reads the same MachineId and expects EDIT0002, so the save must update
        // the row rather than add another.
        admin.Post(admin.Name("cmdsave"), new() { [P + "txtmachineip"] = "EDIT0002" });
        // Trimmed so that trailing spaces in the stored value don't fail the comparison.
        Assert.Equal("EDIT0002", site.SqlOn(company, "select MachineIp from mst_machineType1 where MachineId=" + id).Rows[0][0].ToString().Trim());
    }

    /// <summary>
    /// Folder holding the simulated terminal's state, for example terminals/fk-FKSIM0001 for the
    /// default serial.
    /// </summary>
    private string TerminalFolder => Path.Combine(site.Data, "terminals", "fk-" + Serial);

    /// <summary>
    /// Reads users.json afresh on every call, so polling loops see the terminal's latest writes.
    /// </summary>
    private JsonArray TerminalUsers() => JsonNode.Parse(File.ReadAllText(Path.Combine(TerminalFolder, "users.json"))).AsArray();

    /// <summary>Posts the page's timer until the text shows up (the terminal answers within a few seconds).</summary>
    private static void TickUntil(WebFormsClient client, string text)
    {
        // At most 30 rounds of one second, about 30 seconds; the text is checked before each
        // round, so an answer already on the page costs no wait.
        for (int i = 0; i < 30 && !client.Html.Contains(text); i++)
        {
            Thread.Sleep(1000);
            // Posting with the timer as event target stands in for the page's timer postback and
            // re-renders the page with any progress.
            client.Post(eventTarget: P + "Timer");
        }
        // Fails showing the last page if the text never appeared.
        Assert.Contains(text, client.Html);
    }

    [Fact]
    public void AnAddedTerminalIsListed()
    {
        var admin = Admin();
        // The process id and the suffix A make the serial unique to this test and run.
        string serial = "SN" + Environment.ProcessId + "A";
        AddTerminal(admin, serial, "T52");

        Assert.EndsWith("/MachineList.aspx", admin.Url.AbsolutePath);
        // The tempered part (?:(?!</tr>).)* stops the match from starting in an earlier row, so
        // only the row holding the serial is taken; Singleline lets dots cross newlines.
        var row = Regex.Match(admin.Html, "<tr[^>]*>(?:(?!</tr>).)*" + serial + ".*?</tr>", RegexOptions.Singleline).Value;
        Assert.Contains("T52", row);
        Assert.Contains("Main Gate", row);
    }

    [Fact]
    public void TheLiveTerminalsUsersAndLogForADateRangeAreDownloaded()
    {
        // the terminal's own users and punches, as a user fills its files
        var users = new JsonArray(TerminalUsers().Where(u => (string)u["user_id"] != "7101").Select(u => u.DeepClone()).ToArray());
        // Any earlier 7101 was dropped just above before Meena is added, so repeated runs keep one
        // entry; her finger slot 0 holds the bytes 1,2,3,4 in base64.
        users.Add(new JsonObject { ["user_id"] = "7101", ["user_name"] = "Meena", ["user_privilege"] = "USER", ["enabled"] = true, ["password"] = "", ["card"] = "5566",
            ["fingers"] = new JsonObject { ["0"] = Convert.ToBase64String(new byte[] { 1, 2, 3, 4 }) }, ["face"] = "", ["photo"] = "" });
        File.WriteAllText(Path.Combine(TerminalFolder, "users.json"), users.ToJsonString());
        // Four punches: one on 4 March, two on 5 March and one on 7 March; the range asked for
        // later keeps only the two of 5 March.
        File.AppendAllText(Path.Combine(TerminalFolder, "log.txt"), "7101,2024-03-04 09:01:00,FP,IN\n7101,2024-03-05 09:02:00,FP,IN\n7101,2024-03-05 18:03:00,FP,OUT\n7101,2024-03-07 09:04:00,FP,IN\n");

        // users: connect, get the user id list, download every user into the stored enrol data
        var admin = Admin();
        admin.Get("Pro_PHardware.aspx");
        // Posting Device_List as event target stands in for the drop-down's auto-postback; the
        // page then shows the terminal's model.
        admin.Post(null, new() { [P + "Device_List"] = Serial }, eventTarget: P + "Device_List");
        Assert.Contains("PRO 1400", admin.Html);
        admin.Post(admin.Name("Button10"));
        Assert.Contains("Device Connected Successfully", admin.Html);
        // Asks for the user-id list; the answer arrives through timer ticks.
        admin.Post(admin.Name("btngetuserlist"));
        TickUntil(admin, "GET_USER_LIST Download Complete");
        Assert.Contains("value=\"7101\"", admin.Html);
        // Downloads the listed users one after another; the page reports each one as "User :ID
        // download".
        admin.Post(admin.Name("Btnadd"));
        TickUntil(admin, "User :7101 download");
        // user_data is binary; the test only checks that the user's name appears in it as UTF-8.
        var stored = site.SqlOn(company, "SELECT user_id, user_data FROM tbl_realtime_enroll_data WHERE device_id=@p0 AND user_id='7101'", Serial);
        Assert.Equal(1, stored.Rows.Count);
        Assert.Contains("Meena", System.Text.Encoding.UTF8.GetString((byte[])stored.Rows[0]["user_data"]));

        // the stored user goes back to the terminal as an admin: show the stored users, tick hers, Set admin
        admin.Post(admin.Name("Button2"));
        // Matching >7101< takes the row whose cell is exactly 7101, not a row where 7101 is part
        // of a longer value.
        string row = Regex.Match(admin.Html, "<tr[^>]*>(?:(?!</tr>).)*>7101<.*?</tr>", RegexOptions.Singleline).Value;
        // The row's checkbox name ends in cbRows; posting it as "on" ticks only this user before
        // Button12 sets her as admin.
        admin.Post(admin.Name("Button12"), new() { [Regex.Match(row, "name=\"([^\"]*cbRows)\"").Groups[1].Value] = "on" });
        string Privilege() => (string)TerminalUsers().First(u => (string)u["user_id"] == "7101")["user_privilege"];
        // Polls users.json for up to ten seconds until the terminal's copy of her privilege
        // becomes MANAGER.
        for (int i = 0; i < 10 && Privilege() != "MANAGER"; i++) Thread.Sleep(1000);
        Assert.Equal("MANAGER", Privilege());

        // log: pick the terminal on the FK terminal list, ask for 05/03/2024 to 06/03/2024 and save it as punches
        admin.Get("DownloadFingerFromFace.aspx");
        // The refresh loads the FK terminal list before the terminal is picked from it.
        admin.Post(admin.Name("RefreshBtn"));
        admin.Post(null, new() { [P + "Device_List"] = Serial }, eventTarget: P + "Device_List");
        Assert.Contains("FK-SIM", admin.Html);
        admin.Post(admin.Name("LogManBtn"));
        Assert.EndsWith("/LogManager.aspx", admin.Url.AbsolutePath);
        // Dates are day first: 05/03/2024 to 06/03/2024 covers 5 and 6 March.
        admin.Post(admin.Name("Button1"), new() { [P + "BeginDate"] = "05/03/2024", [P + "EndDate"] = "06/03/2024" });
        TickUntil(admin, "RESULT : OK!");
        Assert.Contains("2024-03-05 18:03:00", admin.Html);
        // The 7 March punch lies outside the range; the query below shows that the 4 March punch
        // is not saved either.
        Assert.DoesNotContain("2024-03-07 09:04:00", admin.Html);
        admin.Post(admin.Name("Button3"));
        Assert.Contains("Attendance Save Successfully", admin.Html);
        // DISTINCT because log.txt is appended on every run, so the same punches may be saved
        // again; the card number is the user id padded to eight digits.
        var punches = site.SqlOn(company, "SELECT DISTINCT PunchDatetime FROM Tran_MachineRawPunch WHERE CardNo='00007101' AND MachineNo=1 ORDER BY PunchDatetime");
        // Expects exactly the two punches of 5 March, in time order.
        Assert.Equal(new[] { new DateTime(2024, 3, 5, 9, 2, 0), new DateTime(2024, 3, 5, 18, 3, 0) }, punches.Rows.Cast<System.Data.DataRow>().Select(r => (DateTime)r[0]).ToArray());
    }

    [Fact]
    public void AStoredUsersFaceGoesBackToTheTerminalWithUploadAllStoredUsers()
    {
        // a stored user with a finger and a face, in the enrol data "Upload all stored users" re-sends (the master database's)
        byte[] face = { 9, 8, 7, 6, 5 };
        // The enrol text names two binary blocks, backup 0 and backup 12, which follow it in data.
        byte[] text = System.Text.Encoding.UTF8.GetBytes("{\"user_id\":\"7401\",\"user_name\":\"Asha\",\"user_privilege\":\"USER\",\"enroll_data_array\":"
            + "[{\"backup_number\":0,\"enroll_data\":\"BIN_1\"},{\"backup_number\":12,\"enroll_data\":\"BIN_2\"}]}");
        // Layout: a length that counts the text plus its 0 terminator (text.Length + 1), the text,
        // the 0, then each block as a four-byte length followed by its bytes: first 1,2,3,4, then
        // the five face bytes.
        byte[] data = [.. BitConverter.GetBytes(text.Length + 1), .. text, 0, .. BitConverter.GetBytes(4), 1, 2, 3, 4, .. BitConverter.GetBytes(face.Length), .. face];
        // Deletes any earlier 7401 first, so only this row remains for the user.
        site.SqlOn("selmeliowebuser", "DELETE FROM tbl_realtime_enroll_data WHERE user_id='7401'; INSERT INTO tbl_realtime_enroll_data(update_time, device_id, user_id, user_data) VALUES(@p0, @p1, '7401', @p2); SELECT 1", DateTime.Now, Serial, data);

        var admin = Admin();
        admin.Get("Pro_PHardware.aspx");
        admin.Post(null, new() { [P + "Device_List"] = Serial }, eventTarget: P + "Device_List");
        // Button5 sends every stored user to the selected terminal.
        admin.Post(admin.Name("Button5"));
        string Face() => (string)TerminalUsers().FirstOrDefault(u => (string)u["user_id"] == "7401")?["face"];
        // Passes once the second block shows up in users.json as user 7401's face in base64,
        // within ten seconds.
        for (int i = 0; i < 10 && Face() != Convert.ToBase64String(face); i++) Thread.Sleep(1000);
        Assert.Equal(Convert.ToBase64String(face), Face());
    }

    [Fact]
    public void TwoUsersDownloadingTheTerminalsUsersAtOnceEachFinishTheirOwnDownload()
    {
        var users = TerminalUsers();
        // Adds 7301 and 7302 only if they are missing, so the terminal has users to download
        // without growing on reruns.
        foreach (string id in new[] { "7301", "7302" })
            if (!users.Any(u => (string)u["user_id"] == id)) users.Add(new JsonObject { ["user_id"] = id, ["user_name"] = "User " + id, ["user_privilege"] = "USER", ["enabled"] = true });
        File.WriteAllText(Path.Combine(TerminalFolder, "users.json"), users.ToJsonString());

        // two signed-in users each load the terminal's id list, then both start "Download all users" before either ticks;
        // each one's download goes on to the last id of its list
        WebFormsClient Open()
        {
            var client = Admin();
            client.Get("Pro_PHardware.aspx");
            client.Post(null, new() { [P + "Device_List"] = Serial }, eventTarget: P + "Device_List");
            client.Post(client.Name("btngetuserlist"));
            TickUntil(client, "GET_USER_LIST Download Complete");
            return client;
        }
        var first = Open();
        // Both clients load the list before either starts downloading, so their downloads overlap.
        var second = Open();
        // last is the last option value in the first client's DropDownList1, the id that each
        // download has to reach.
        string last = Regex.Matches(Regex.Match(first.Html, "DropDownList1\".*?</select>", RegexOptions.Singleline).Value, "value=\"([^\"]*)\"").Last().Groups[1].Value;
        first.Post(first.Name("Btnadd"));
        // Both downloads start before either page ticks; each page then waits for its own report
        // of the last id.
        second.Post(second.Name("Btnadd"));
        TickUntil(first, "User :" + last + " download");
        TickUntil(second, "User :" + last + " download");
    }

    [Fact]
    public void AnEmployeeUploadedToTheTerminalIsInItsUserStore()
    {
        var admin = Admin();
        admin.Get("Employee.aspx?RowId=0");
        admin.Post(admin.Name("cmdsave"), new()
        {
            [P + "Txtempname"] = "Farid Khan", [P + "txtfartherhusname"] = "Father of Farid", [P + "Txtpaycode"] = "F131", [P + "Txtcardno"] = "00007202", [P + "TxtPhoneNo"] = "98765131",
        });
        // The EmpId opens the saved employee for the upload.
        int empId = Convert.ToInt32(site.SqlOn(company, "SELECT EmpId FROM Mst_Employee WHERE EmpCode='F131'").Rows[0][0]);

        admin.Get("Employee.aspx?RowId=" + empId);
        admin.Post(null, new() { [P + "Device_List"] = Serial }, eventTarget: P + "Device_List");
        // Uploads the employee's name to the terminal picked on the page.
        admin.Post(admin.Name("Btnuploadname"));
        Assert.Contains("User Name Upload successfully", admin.Html);

        JsonNode user = null;
        // The sleep sits in the loop's step, so each miss waits a second before the next read, for
        // up to ten reads.
        for (int i = 0; i < 10 && user == null; i++, Thread.Sleep(1000))
            user = TerminalUsers().FirstOrDefault(u => (string)u["user_id"] == "7202");
        Assert.NotNull(user);
        Assert.Equal("Farid Khan", (string)user["user_name"]);
    }

    [Fact]
    public void ATerminalThatIsNotLiveIsReportedSo()
    {
        // a terminal that reported itself ten minutes ago and has been silent since
        string serial = "SN" + Environment.ProcessId + "D";
        var admin = Admin();
        AddTerminal(admin, serial, "PRO 1400");
        // connected is 1 but last_update_time is ten minutes old; the checks below expect the
        // pages to treat this terminal as offline anyway.
        site.SqlOn("selmeliowebuser", "INSERT INTO tbl_fkdevice_status(device_id, Device_Name, connected, last_update_time, device_info) VALUES(@p0, @p0, 1, @p1, '{\"firmware\":\"x\",\"supported_enroll_data\":\"FP\"}'); SELECT 1", serial, DateTime.Now.AddMinutes(-10));

        admin.Get("DownloadFingerFromFace.aspx");
        admin.Post(admin.Name("RefreshBtn"));
        admin.Post(null, new() { [P + "Device_List"] = serial }, eventTarget: P + "Device_List");
        // redon.png is the icon the list shows for this terminal.
        Assert.Contains("redon.png", admin.Html);
        admin.Post(admin.Name("LogManBtn"));
        // Log Manager refuses to open for this terminal.
        Assert.Contains("Error: Device has been disconnected!", admin.Html);

        admin.Get("Pro_PHardware.aspx");
        admin.Post(null, new() { [P + "Device_List"] = serial }, eventTarget: P + "Device_List");
        admin.Post(admin.Name("Button10"));
        // Connecting on Pro_PHardware.aspx fails too, and the same icon shows.
        Assert.DoesNotContain("Device Connected Successfully", admin.Html);
        Assert.Contains("redon.png", admin.Html);
    }
}
