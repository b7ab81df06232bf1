/*
 * Tests drive the site's mobile back end over HTTP as the app does, then check both the answers
 * and the database rows that the site fixture reads back with plain SQL. Call posts a form and
 * requires an OK status. Strings and Rows turn the XML answer into a list of texts or a list of
 * rows. Employee builds a new chain of master records for each test, so tests in the shared
 * collection never read each other's people. Names carry Run and the static counter, which keeps
 * them apart within a process and, when process ids differ, across earlier runs against the same
 * database.
 */
using System.Globalization;
using System.Xml.Linq;
using Xunit;

namespace Tests;

/// <summary>The mobile app's back end, Android.asmx, called over HTTP as the app calls it
/// (form posts to Android.asmx/&lt;Method&gt;, the company named by its login name).</summary>
[Collection("site")]
public class AndroidTests(SiteFixture site)
{
    /// <summary>
    /// The process id modulo 100000, at most five digits. It is put into every name, card and code
    /// made here, so records left by earlier processes with other ids do not match this run's
    /// lookups.
    /// </summary>
    private static readonly string Run = (Environment.ProcessId % 100000).ToString();
    /// <summary>
    /// Raised only through Interlocked.Increment in Employee, so parallel tests each get their own
    /// n. LeaveAppliedFromTheAppIsApproved also reads it directly to build a leave code.
    /// </summary>
    private static int counter;

    /// <summary>Posts the parameters to Android.asmx/&lt;method&gt; and returns the answer's root element.</summary>
    private XElement Call(string method, params (string name, string value)[] args)
    {
        // A new client for each call; its Status is read just below, right after this post.
        var client = site.Client();
        // Null values are sent as empty strings. Two parameters with the same name would make
        // ToDictionary throw before anything is sent.
        string xml = client.PostForm("Android.asmx/" + method, args.ToDictionary(a => a.name, a => a.value ?? ""));
        // The failure message carries the body, so a non-OK answer shows what the server wrote
        // back.
        Assert.True(client.Status == System.Net.HttpStatusCode.OK, method + " answered " + client.Status + ":\n" + xml);
        // A body that is not XML makes Parse throw, failing the test at this call.
        return XDocument.Parse(xml).Root;
    }

    /// <summary>The strings of a string[] answer.</summary>
    private List<string> Strings(string method, params (string, string)[] args) => Call(method, args).Elements().Select(e => e.Value).ToList();

    /// <summary>The rows of an answer that is a DataTable written as XML inside a string, or a DataTable itself.</summary>
    private List<Dictionary<string, string>> Rows(string method, params (string, string)[] args)
    {
        // The root is checked before any rows are read, because the answer can come in two shapes.
        var root = Call(method, args);
        // A root named string holds a serialized table as its text, which is parsed a second time.
        // Otherwise the first DocumentElement anywhere below the root is taken as the table.
        var table = root.Name.LocalName == "string" ? XDocument.Parse(root.Value).Root : root.Descendants().FirstOrDefault(e => e.Name.LocalName == "DocumentElement");
        // With no table found the result is empty rather than null. Each child of the table is one
        // row, keyed by its columns' local names; a repeated column name inside one row would
        // throw.
        return table == null ? new() : table.Elements().Select(r => r.Elements().ToDictionary(c => c.Name.LocalName, c => c.Value)).ToList();
    }

    /// <summary>
    /// Every call names the company by its login name. Admin is added only to calls the admin
    /// makes; employee calls pass their own username instead.
    /// </summary>
    private (string, string) Login => ("loginname", site.Company);
    private static (string, string) Admin => ("username", SiteFixture.AdminUser);

    /// <summary>A working day (a Wednesday) of this year, last week's unless that is too near 1 January
    /// (employees made by the app join on 1 January): a Wednesday some weeks ahead then.</summary>
    private static DateTime Day
    {
        // Several tests use Day.AddDays(-7), and the year check below keeps that earlier day
        // inside the current year.
        get
        {
            // Starting from yesterday means that on a Wednesday the result is the Wednesday a week
            // back, not today.
            var d = DateTime.Today.AddDays(-1);
            while (d.DayOfWeek != DayOfWeek.Wednesday) d = d.AddDays(-1);
            // Example: if d is Wednesday 8 January, d minus 7 is 1 January, still this year, so d
            // is kept. Had d been Wednesday 1 January, d minus 7 falls in last year, so 22 January
            // is returned instead.
            return d.AddDays(-7).Year < DateTime.Today.Year ? d.AddDays(21) : d;
        }
    }
    /// <summary>A date as the app writes it: dd/MM/yyyy.</summary>
    private static string Dmy(DateTime d) => d.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

    /// <summary>A new employee made as the app makes one: company, branch, department, designation, shift and
    /// office-time policy first (each new), then the employee; returns his code (also his password) and name.</summary>
    private (string code, string name) Employee()
    {
        // Interlocked, so two tests running at once never get the same n.
        int n = Interlocked.Increment(ref counter);
        // The shift code is Q plus two base-36 digits. The modulo 1296 (36 times 36) keeps the
        // value inside Base36's range. Example: a process id of 1000 and n of 1 give 7001 % 1296 =
        // 521, which is 14 × 36 + 17, so the code is QEH.
        string s = Run + "x" + n, company = "Mobile Co " + s, branch = "Mobile Branch " + s, dept = "Mobile Dept " + s,
               desig = "Mobile Clerk " + s, shift = "Q" + Base36((Environment.ProcessId * 7 + n) % 1296), policy = "Mobile Policy " + s, code = "M" + s, name = "Mobile Worker " + s;
        // The company, branch, department, designation, shift and policy are each created here.
        // Insert_Employee below then names all of them by their text.
        Assert.Equal("Message: Your Record Successfully Saved", Strings("Insert_Company", Login, Admin, ("CompanyNAme", company), ("addresss", "1 App Street"), ("Phoneno", "5550100"))[0]);
        Assert.Equal("Inserted", Strings("Insert_Branch", Login, Admin, ("CompanyNAme", company), ("BranchName", branch), ("BranchAddress", "2 App Street"), ("lat", "12.97"), ("log", "77.59"), ("Arera", "100"))[0]);
        Assert.Equal("New Department Saved", Strings("Insert_Department", Login, Admin, ("Department", dept))[0]);
        Assert.Equal("New Designation Saved", Strings("Insert_Designation", Login, Admin, ("Designation", desig))[0]);
        // A nine-hour shift, 09:00 to 18:00. The GPS test's punches at those two times make a
        // present day.
        Assert.Equal("Inserted", Strings("Insert_Shift", Login, Admin, ("Shiftcode", shift), ("Starttime", "09:00"), ("Endtime", "18:00"), ("Duration", "9"))[0]);
        Assert.Equal("Inserted", Strings("Insert_OfficeTimePolicy", Login, Admin, ("PolicyName", policy), ("LateArrival", "00:10"), ("EarlyDept", "00:10"),
            ("MaxworkingHrs", "12:00"), ("PresentHRs", "04:00"), ("HalfDayhrs", "02:00"), ("ShortDayHrs", "01:00"))[0]);
        // Example: with Run 4321 and n 3, the card is 7 + 04321 + 3, which is 7043213. It is
        // distinct for each n within a run.
        string card = "7" + Run.PadLeft(5, '0') + n;
        Assert.Equal("insert", Strings("Insert_Employee", Login, Admin, ("Empcode", code), ("Cardno", card), ("Employeename", name), ("Company", company),
            ("Branch", branch), ("Department", dept), ("Designation", desig), ("Shift", shift), ("OfficeTimePolicy", policy), ("allownotification", "1"))[0]);
        // The caller passes the code as pwd wherever the employee signs in.
        return (code, name);
    }

    /// <summary>Two base-36 digits: shift codes are three characters long (the duty roster keeps three).</summary>
    private static string Base36(int v) => "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"[v / 36].ToString() + "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"[v % 36];

    /// <summary>
    /// The Login answer is positional. Index 0 is 1 on success, index 1 is the role and index 4 is
    /// the company's login name.
    /// </summary>
    [Fact]
    public void SignInWithTheSignUpAdminOnly()
    {
        var ok = Strings("Login", Login, Admin, ("pwd", SiteFixture.AdminPassword));
        Assert.Equal("1", ok[0]);
        Assert.Equal("Admin", ok[1]);
        Assert.Equal(site.Company, ok[4]);

        // A wrong password still answers OK, but every element of the array reads no.
        var wrong = Strings("Login", Login, Admin, ("pwd", "not-the-password"));
        Assert.All(wrong, s => Assert.Equal("no", s));

        // the signed-in admin's phone registers for push messages
        Assert.Equal("Done", Call("RegisterAdminforNotification", Login, Admin, ("Mobileno", "5550100"), ("DeviceToken", "admin-token-" + Run), ("type", "1")).Value);
        // Registration is checked in Mst_user by the stored token and the adminnotification flag.
        var user = site.Sql("SELECT DeviceToken, type, adminnotification FROM Mst_user WHERE User_Login_Id = @p0", SiteFixture.AdminUser).Rows[0];
        Assert.Equal("admin-token-" + Run, user["DeviceToken"]);
        Assert.Equal(1, Convert.ToInt32(user["adminnotification"]));
    }

    /// <summary>
    /// Sent with an empty login name, so the company can only be found through its e-mail address.
    /// </summary>
    [Fact]
    public void ForgottenPasswordIsMailedByTheCompanyEmail()
    {
        // the app's recovery by e-mail address (mode 2) sends no login name
        Assert.Equal("Your Login Details send your email Please check your email",
            Call("forgetpassword", ("loginname", ""), ("emailid", site.CompanyEmail), ("mode", "2")).Value);
    }

    [Fact]
    public void ChangePasswordAsksTheOldPassword()
    {
        // A new employee's password equals his code, so the refused change below can be checked
        // against the stored value.
        var (code, _) = Employee();
        Assert.Equal("Old Password Is Incorrect", Strings("ChangePassword", Login, ("username", code), ("pwd", code), ("oldpwd", "not-" + code),
            ("newpwd", "new" + code), ("logintype", "employee"))[0]);
        // After the refusal the stored pwd is still the code. The value is compared as plain text.
        Assert.Equal(code, site.Sql("SELECT pwd FROM Mst_Employee WHERE EmpCode = @p0", code).Rows[0][0].ToString());
        Assert.Equal("Your Password Successfully Changed", Strings("ChangePassword", Login, ("username", code), ("pwd", code), ("oldpwd", code),
            ("newpwd", "new" + code), ("logintype", "employee"))[0]);
        // After the accepted change the column holds the new password itself.
        Assert.Equal("new" + code, site.Sql("SELECT pwd FROM Mst_Employee WHERE EmpCode = @p0", code).Rows[0][0].ToString());
    }

    [Fact]
    public void GpsAttendanceWithPhotoIsApprovedIntoTheDay()
    {
        // The photo's content is the same on every run because Random is seeded with 17.
        var (code, name) = Employee();
        var photo = new byte[300];
        new Random(17).NextBytes(photo);
        string base64 = Convert.ToBase64String(photo);
        foreach (var (time, place) in new[] { ("09:00", "Front Gate"), ("18:00", "Back Gate") })
        {
            // temp2 is the punch moment, written month first with a space before the time. temp1
            // is the place, and it comes back as the answer's prefix.
            var answer = Strings("MarkGpsAttendancewithPhotonewissuewithios", Login, ("username", code), ("pwd", code), ("lan", "12.9716"), ("log", "77.5946"),
                ("Photo", base64), ("Imei", "356000000000001"), ("temp1", place), ("temp2", Day.ToString("MM/dd/yyyy ", CultureInfo.InvariantCulture) + time),
                ("remark1", "at " + place), ("remark2", ""), ("remark3", ""));
            Assert.Equal(place + "Done", answer[0]);
        }

        // The punch list is asked for by a yyyyMMdd date and narrowed to this employee.
        var punches = Rows("Gps_Punchlist", Login, Admin, ("Entrydate", Day.ToString("yyyyMMdd", CultureInfo.InvariantCulture))).Where(r => r["Empcode"] == code).ToList();
        // The list is newest first, so punches[0] is the 18:00 Back Gate punch.
        Assert.Equal(new[] { "18:00", "09:00" }, punches.Select(r => r["Time1"]));
        Assert.Equal(new[] { "Back Gate", "Front Gate" }, punches.Select(r => r["location"]));
        // The stored image bytes must equal the 300 bytes sent as base64.
        Assert.Equal(photo, (byte[])site.Sql("SELECT ImageData FROM Tran_ManualPunch_loc WHERE id = @p0", int.Parse(punches[0]["id"])).Rows[0][0]);

        // Each approval takes the punch off the pending list, as the check below shows. Only
        // approved punches reach the daily report.
        foreach (var punch in punches)
            Assert.Equal("Gps Punch Approved", Call("Approved_Gps", Login, Admin, ("punchid", punch["id"]), ("status", "1")).Value);
        Assert.DoesNotContain(Rows("Gps_Punchlist", Login, Admin, ("Entrydate", Day.ToString("yyyyMMdd", CultureInfo.InvariantCulture))), r => r["Empcode"] == code);

        // With 09:00 and 18:00 approved, the daily row shows them as In1 and Out1 with status P.
        var day = Rows("DailyPresent", Login, Admin, ("Date1", Dmy(Day))).Single(r => r["EmpCode"] == code);
        Assert.Equal(name, day["EmployeeName"]);
        Assert.Equal("09:00", day["In1"]);
        Assert.Equal("18:00", day["Out1"]);
        Assert.Equal("P", day["Status"]);

        // the face-match punch compares the new photo with the employee's photo (Face++ stand-in)
        Assert.Equal("Profile Photo Update Successfully", Strings("UpdateEmpPhoto", Login, ("EmpCode", code), ("Photo", base64))[0]);
        // The bytes are cloned and then overwritten with another seed, giving a photo that differs
        // from the stored one.
        var other = (byte[])photo.Clone();
        new Random(18).NextBytes(other);
        string now = DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
        // The refusal text has two spaces, exactly as the server writes it. The profile photo must
        // be updated first, since the match is made against it.
        Assert.Equal("Face Not  Match", Strings("MarkGpsAttendancewithPhoto_Facematch", Login, ("username", code), ("pwd", code), ("lan", "1"), ("log", "1"),
            ("Photo", Convert.ToBase64String(other)), ("datetimes", now))[0]);
        Assert.Equal("Face Match", Strings("MarkGpsAttendancewithPhoto_Facematch", Login, ("username", code), ("pwd", code), ("lan", "1"), ("log", "1"),
            ("Photo", base64), ("datetimes", now))[0]);
    }

    /// <summary>
    /// Both endpoints refuse the wrong password, each with its own answer text.
    /// </summary>
    [Theory]
    [InlineData("MarkGpsAttendancewithPhotonewissuewithios", "Front Gate?")]
    [InlineData("MarkGpsAttendancewithPhotonew", "Some Issue Find")]
    public void GpsAttendanceWithAWrongPasswordMarksNothing(string method, string refusal)
    {
        var (code, _) = Employee();
        var answer = Strings(method, Login, ("username", code), ("pwd", "not-" + code), ("lan", "12.9716"), ("log", "77.5946"),
            ("Photo", Convert.ToBase64String(new byte[300])), ("Imei", "356000000000001"), ("temp1", "Front Gate"), ("temp2", Day.ToString("MM/dd/yyyy ", CultureInfo.InvariantCulture) + "09:00"),
            ("remark1", "at Front Gate"), ("remark2", ""), ("remark3", ""));
        Assert.Equal(refusal, answer[0]);
        // Punches are linked to the employee through his card number, and none may exist for him.
        Assert.Equal(0, Convert.ToInt32(site.Sql("SELECT COUNT(*) FROM Tran_ManualPunch_loc l JOIN Mst_Employee e ON e.CardNo = l.Cardno WHERE e.EmpCode = @p0", code).Rows[0][0]));
    }

    [Theory]
    [InlineData("1")] // an Android phone
    [InlineData("2")] // an iPhone
    public void LeaveAppliedFromTheAppIsApproved(string phone)
    {
        // Employee has already raised counter, so the leave code normally follows this employee's
        // n, though a parallel test may have raised it again by now.
        var (code, name) = Employee();
        string leave = "L" + Run + counter;
        Assert.Equal("Inserted", Strings("Insert_Leave", Login, Admin, ("leavecode", leave), ("leavename", "App Leave " + leave))[0]);
        // The first element of the answer is skipped; the codes follow it.
        Assert.Contains(leave, Strings("GetleaveCode", Login, Admin).Skip(1));
        // the employee's phone registers for push messages (type 1: Android, 2: iOS)
        Assert.Equal("Done", Call("RegisterAdminforNotification", Login, ("username", code), ("Mobileno", "5550101"), ("DeviceToken", "token-" + code), ("type", phone)).Value);

        // Two weeks after Day, applied as a two-day leave written day first.
        var from = Day.AddDays(14);
        Assert.Equal("Leave Apply Successfully", Strings("LeaveApplyforEmployee", Login, ("username", code), ("leavecode", leave),
            ("fromdate", Dmy(from)), ("todate", Dmy(from.AddDays(1))), ("reason", "Family visit"))[0]);

        // Found by the employee's name, which is unique to this run.
        var asked = Rows("leaveApplicationlist", Login, Admin).Single(r => r["EmpName"] == name);
        Assert.Equal("UnApproved", asked["ApprovedStatus"]);
        Assert.Equal(Dmy(from.AddDays(1)), asked["todate"]);
        Assert.Equal("Family visit", asked["Reason"]);

        // The leave id is taken from the list row's Rwid. After approval the stored status reads
        // Approved and the leave leaves the unapproved list.
        Assert.Equal("Approved", Call("ApprovedLeave", Login, Admin, ("leaveid", asked["Rwid"]), ("status", "1")).Value);
        Assert.Equal("Approved", site.Sql("SELECT ApprovedStatus FROM Mst_LeaveApplication WHERE RwId = @p0", int.Parse(asked["Rwid"])).Rows[0][0]);
        Assert.DoesNotContain(Rows("leaveApplicationlist", Login, Admin), r => r["EmpName"] == name);

        // the push message to the employee's phone went to the push service stand-in
        string push = null;
        // Polls up to 40 times, 250 ms apart, for about ten seconds in all. The sleep runs only
        // after a check finds no file holding this token.
        for (int i = 0; i < 40 && push == null; i++, Thread.Sleep(250))
            push = Directory.Exists(Path.Combine(site.Data, "push"))
                ? Directory.GetFiles(Path.Combine(site.Data, "push")).Select(File.ReadAllText).FirstOrDefault(m => m.Contains("token-" + code)) : null;
        Assert.NotNull(push);
        // The push file is JSON, and its data object carries the title and the employee's code as
        // user_id.
        var data = System.Text.Json.JsonDocument.Parse(push).RootElement.GetProperty("data");
        Assert.Equal("Leave Approved", data.GetProperty("title").GetString());
        Assert.Equal(code, data.GetProperty("user_id").GetString());
    }

    [Fact]
    public void DailyAndMonthlyReportsShowTheManualAttendance()
    {
        var (code, name) = Employee();
        // By Day's year rule, this day is still in the current year.
        var day = Day.AddDays(-7);
        // Empname is code, then space, colon, space, then name. Times are sent unpadded.
        Assert.Equal("Attendance Mark Successfully", Strings("MarkManualAttendance", Login, Admin, ("Empname", code + " : " + name),
            ("punchdate", Dmy(day)), ("intime", "9:30"), ("OutTime", "17:45"))[0]);

        var daily = Rows("DailyPresent", Login, Admin, ("Date1", Dmy(day))).Single(r => r["EmpCode"] == code);
        Assert.Equal("09:30", daily["In1"]);
        Assert.Equal("17:45", daily["Out1"]);
        Assert.Equal("P", daily["Status"]);
        // 17:45 minus 09:30 gives 08:15 worked, and In1 comes back zero-padded.
        Assert.Equal("08:15", daily["HoursWorks"]);

        var monthly = Rows("MonthlyAttendance", Login, Admin, ("Date1", Dmy(day))).Single(r => r["EmpCode"] == code);
        Assert.Equal(name, monthly["EmployeeName"]);
        // For this one marked day, the monthly row's In1 reads 1.00.
        Assert.Equal("1.00", monthly["In1"]);
    }

    [Fact]
    public void MonthlyAttendanceOverTheNewYear()
    {
        var (code, name) = Employee();
        var day = Day.AddDays(-7);
        // A manual 09:00 to 17:00 day, to be found inside a range that crosses the new year.
        Assert.Equal("Attendance Mark Successfully", Strings("MarkManualAttendance", Login, Admin, ("Empname", code + " : " + name),
            ("punchdate", Dmy(day)), ("intime", "9:00"), ("OutTime", "17:00"))[0]);

        // from the last day of last year to the day (the app sends this range month first)
        var row = Rows("MonthlyAttendance1", Login, Admin, ("Date1", Dmy(day)), ("fromdate", "12/31/" + (day.Year - 1)),
            ("todate", day.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture))).Single(r => r["EmpCode"] == code);
        // Even though the range starts in last year, the marked day still counts as 1.00.
        Assert.Equal("1.00", row["In1"]);
    }

    [Fact]
    public void EmployeeSeesHisDailyAttendance()
    {
        var (code, name) = Employee();
        var day = Day.AddDays(-7);
        Assert.Equal("Attendance Mark Successfully", Strings("MarkManualAttendance", Login, Admin, ("Empname", code + " : " + name),
            ("punchdate", Dmy(day)), ("intime", "8:45"), ("OutTime", "17:00"))[0]);

        // The employee's own report needs no admin and holds exactly one row for the day.
        var row = Assert.Single(Rows("DailyAttendanceForEmployee", Login, ("Empcode", code), ("Date1", Dmy(day))));
        Assert.Equal(name, row["EmployeeName"]);
        Assert.Equal("08:45", row["In1"]);
        Assert.Equal("17:00", row["Out1"]);
    }

    [Fact]
    public void EmployeeUpdatedFromTheAppKeepsHisPasswordAndJoinDate()
    {
        // The password is changed first, so that a kept value can be told apart from the code.
        var (code, name) = Employee();
        Assert.Equal("Your Password Successfully Changed", Strings("ChangePassword", Login, ("username", code), ("pwd", code), ("oldpwd", code),
            ("newpwd", "new" + code), ("logintype", "employee"))[0]);
        // The join date is set straight in the table, so it differs from what the app would send.
        site.Sql("UPDATE Mst_Employee SET DateOfJoin = '2020-06-15' WHERE EmpCode = @p0", code);
        // The employee's current card, company, branch, department, designation, shift and policy
        // are read back by joins, so the update sends them unchanged.
        var emp = site.Sql("SELECT e.EmpId, e.CardNo, c.CompanyName, b.Branch_Name, d.Dept_Name, g.Desig_Name, e.ShiftCode, o.OfficeTimePolicyName FROM Mst_Employee e " +
            "JOIN Mst_Company c ON c.CompanyId = e.CompanyId JOIN Mst_Branch b ON b.BranchId = e.BranchId JOIN Mst_Department d ON d.DeptId = e.DeptId " +
            "JOIN Mst_Designation g ON g.DesigId = e.DesigId JOIN Mst_EmpOfficeTime o ON o.OTimePoliceId = e.OTimePoliceId WHERE e.EmpCode = @p0", code).Rows[0];
        Assert.Equal("Update", Call("Update_Employee", Login, Admin, ("empid", emp[0].ToString()), ("Empcode", code), ("Cardno", emp[1].ToString()), ("Employeename", name + " Jr"),
            ("Company", emp[2].ToString()), ("Branch", emp[3].ToString()), ("Department", emp[4].ToString()), ("Designation", emp[5].ToString()),
            ("Shift", emp[6].ToString()), ("OfficeTimePolicy", emp[7].ToString()), ("allownotification", "1")).Value);
        // Only the name changes; the password and the join date set above must survive the update.
        var after = site.Sql("SELECT EmpName, pwd, DateOfJoin FROM Mst_Employee WHERE EmpCode = @p0", code).Rows[0];
        Assert.Equal(name + " Jr", after["EmpName"]);
        Assert.Equal("new" + code, after["pwd"]);
        Assert.Equal(new DateTime(2020, 6, 15), Convert.ToDateTime(after["DateOfJoin"]).Date);
    }

    [Fact] // the gate access report lists the day's only gate punch as a miss punch
    public void AccessReportShowsASinglePunchAsMissPunch()
    {
        var (code, name) = Employee();
        var emp = site.Sql("SELECT CardNo, BranchId FROM Mst_Employee WHERE EmpCode = @p0", code).Rows[0];
        // Random.Shared.Next gives 800 to 898, as the upper bound is exclusive. This is the gate's
        // machine number.
        int gate = Random.Shared.Next(800, 899);
        // The gate is registered as an In door in the employee's branch, so its punch is counted
        // by the access report.
        site.Sql("INSERT INTO mst_machineType1 (MachineNo, MachineType, pwd, In_out, BranchId) VALUES (@p0, 'Door', 'App gate', 'In', @p1)", gate.ToString(), emp["BranchId"]);
        // a day of its own, on which no other test punches (the report takes the month first)
        site.Sql("INSERT INTO Tran_MachineRawPunch (CardNo, PunchDatetime, MachineNo, P_Day, ISManual) VALUES (@p0, @p1, @p2, 'N', 'N')", emp["CardNo"], new DateTime(2011, 3, 15, 7, 45, 0), gate);
        // Date1 goes month first. Assert.Single needs this employee to be the only one punching on
        // that day.
        var row = Assert.Single(Rows("AccessReport", Login, Admin, ("Date1", "03/15/2011")));
        Assert.Equal(name, row["Empname"]);
        Assert.Equal("07:45", row["In"]);
        // A single gate punch on the day is reported as a miss punch, with its time as In.
        Assert.Equal("Miss Punch", row["Status"]);
    }

    [Fact]
    public void DailyTemperatureReportForAnUnknownUserIsEmpty()
    {
        // Call still demands an OK status, so the unknown user must get an empty table rather than
        // an error.
        Assert.Empty(Rows("Daily_Temp_Report", Login, ("username", "nobody"), ("Date1", Dmy(Day))));
    }

    [Fact]
    public void DepartmentAddedFromTheAppIsListed()
    {
        string dept = "App Dept " + Run;
        Assert.Equal("New Department Saved", Strings("Insert_Department", Login, Admin, ("Department", dept))[0]);
        // The same name is refused the second time, and the server's answer has two spaces.
        Assert.Equal("This  Department Already Exist", Strings("Insert_Department", Login, Admin, ("Department", dept))[0]);
        Assert.Contains(Rows("DepartmentList", Login, Admin), r => r["Dept_Name"] == dept);
        var all = Strings("Select_All_Department", Login, Admin);
        Assert.Contains(dept, all);
        // The first element of Select_All_Department is the count of the names that follow it.
        Assert.Equal(all.Count - 1, int.Parse(all[0]));
    }

    [Fact]
    public void CompanyAddedTwiceFromTheAppIsRefused()
    {
        string company = "App Company " + Run;
        Assert.Equal("Message: Your Record Successfully Saved", Strings("Insert_Company", Login, Admin, ("CompanyNAme", company), ("addresss", "1 App Street"), ("Phoneno", "5550100"))[0]);
        // The duplicate is refused, and the table keeps exactly one row for the name.
        Assert.Equal("Message: This Record Alaready Exist", Strings("Insert_Company", Login, Admin, ("CompanyNAme", company), ("addresss", "1 App Street"), ("Phoneno", "5550100"))[0]);
        Assert.Equal(1, site.Sql("SELECT CompanyId FROM Mst_Company WHERE CompanyName = @p0", company).Rows.Count);
    }

    [Fact]
    public void BranchAddedFromTheAppKeepsItsCoordinates()
    {
        // Employee() adds the employee's branch through Insert_Branch at 12.97, 77.59 with an area of 100;
        // the app reads them back with the employee's photo
        var (code, _) = Employee();
        // GetEmpPhoto's answer from index 2 on is the branch's latitude, longitude and area as
        // Employee sent them.
        Assert.Equal(new[] { "12.97", "77.59", "100" }, Strings("GetEmpPhoto", Login, ("Empcode", code)).Skip(2));
    }

    [Fact]
    public void SmsSettingsSavedFromTheAppAreReadBack()
    {
        // a company of its own, so that the settings reach no other test
        string company = "sms" + Run;
        // A new company is signed up with its own admin, so saved settings touch no other test's
        // company.
        Assert.Equal("Account Successfully Created", site.SignUp(company, "admin", "pw" + Run).FirstOrDefault());
        var login = ("loginname", company);
        Assert.Equal("Sms configure setting save successfully", Call("Sms_Config", login, ("username", "admin"), ("S_API", "http://127.0.0.1/sms"),
            ("SenderID", ""), ("Uname", ""), ("pwd", ""), ("Active", "0"), ("inSms", "In"), ("OutSms", "Out"), ("AbsentSms", "Absent"), ("instat", "0"),
            ("OutStat", "0"), ("AbsentStat", "0"), ("andriodstate", "0"), ("LateStat", "0"), ("Latesms", "Late"), ("Smtp_Name", ""), ("Smtp_port", ""),
            ("Smtp_Email", ""), ("smtp_pwd", "")).Value);
        // The saved settings come back as a single row for the admin.
        Assert.Equal("Absent", Assert.Single(Rows("GetSms_Config", login, ("username", "admin")))["AbsentSms"]);
        // a user the company does not have gets no settings, not a fault
        Assert.Empty(Rows("GetSms_Config", login, ("username", "nobody")));
    }
}
