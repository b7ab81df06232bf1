/*
 * Drives the attendance report pickers and the list pages of the site and checks what they render
 * or export. Shared organisation rows are built once under a lock, and each test inserts its own
 * employee with random code and card. Attendance, gate punches, GPS punches and temperature rows
 * are written straight into the database in the shape the processing leaves them. Helpers find
 * radio buttons and check-box-list items in the returned markup and build the posted values. A
 * test posts a picker and checks the viewer page, the rows in Temp_EmpId, or the bytes of a
 * downloaded workbook or CSV.
 */
using System.Data;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>Report pickers and lists: the pickers put the report, dates and employees in the session and
/// open the viewer; the lists show (and export) the rows the test put in.</summary>
[Collection("site")]
public class ReportPickersTests
{
    private readonly SiteFixture site;
    public ReportPickersTests(SiteFixture site) { this.site = site; }

    private record Emp(int Id, string Code, string Card, string Name);

    /// <summary>
    /// Guards the one-time organisation set-up across the test instances xUnit creates.
    /// </summary>
    private static readonly object setupLock = new();
    /// <summary>
    /// Zero in company means the organisation is not set up yet; Organisation fills all six ids
    /// together.
    /// </summary>
    private static int company, branch, dept, desig, shift, policy;

    /// <summary>A company, branch, department, designation, shift and policy, once; the admin may see them.</summary>
    private void Organisation()
    {
        lock (setupLock)
        {
            if (company != 0) return;
            (company, branch, dept, desig) = site.Organisation("Rpt");
            // A nine-hour shift from 9.00 to 18.00 with one half-hour break from 13.00 to 13.30.
            shift = Id(site.Sql("INSERT INTO Mst_Shift (ShiftCode, ShiftName, StartTime, EndTime, ShiftDuration, Break1Begun, Break1End, Break1Duration, Break2Begun, Break2End, Break2Duration) " +
                                "VALUES ('RPT', 'Report', 9.00, 18.00, 9.00, 13.00, 13.30, 0.30, 0, 0, 0); SELECT SCOPE_IDENTITY()"));
            policy = Id(site.Sql("INSERT INTO Mst_EmpOfficeTime (OfficeTimePolicyName, LateHour, EarlyHour, DayMaxworkHour, PresentDuration, HalfDayWorkHour, HalfDayAbsentHour, OTRate, RequiredPunch, SinglePunchValue) " +
                                 "VALUES ('Rpt Policy', 0, 0, 16, 4, 4, 2, 0, 2, 0); SELECT SCOPE_IDENTITY()"));
        }
    }

    private Emp Employee(string tag)
    {
        // Makes sure the shared organisation exists before the employee row refers to its ids.
        Organisation();
        // The random five-digit suffix keeps codes distinct between runs and between tests that
        // share a tag.
        string code = "R" + tag + Random.Shared.Next(10000, 99999);
        // An eight-digit card starting with 2; the gate, GPS and temperature rows are matched to
        // the employee by this card.
        string card = Random.Shared.Next(20000000, 29999999).ToString();
        string name = "rpt " + tag + " " + code;
        // Every employee gets password pw1, the fixed RPT shift and Sunday as the weekly off, so
        // tests can sign in as him.
        int id = Id(site.Sql("INSERT INTO Mst_Employee (EmpName, EmpCode, pwd, CardNo, CompanyId, DeptId, DesigId, BranchId, OTimePoliceId, ShiftId, ShiftType, ShiftCode, " +
                             "FirstOffDay, SecondOffDayType, SecondOffDay, SecondWeekOffDays, ShiftRemaindays, CDays, ShiftStartDate, DateofJoin, active, ReginDate, IsAutoShift) " +
                             "VALUES (@p0, @p1, 'pw1', @p2, @p3, @p4, @p5, @p6, @p7, @p8, 'Fixed', 'RPT', 'Sunday', 'None', '', '', 7, 7, '2024-01-01', '2024-01-01', 1, '', 0); SELECT SCOPE_IDENTITY()",
                             name, code, card, company, dept, desig, branch, policy, shift));
        return new Emp(id, code, card, name);
    }

    private static int Id(DataTable t) => Convert.ToInt32(t.Rows[0][0]);

    /// <summary>One day's attendance row as the processing leaves it.</summary>
    private void AttendanceRow(Emp e, DateTime day, DateTime? in1, DateTime? out2, string status, int late = 0) =>
        site.Sql("INSERT INTO Tran_Attendance (EmpId, DateOffice, Shift, ShiftAttended, IN1, OUT2, Status, LateArrival, EarlyDeparture, HoursWorked, OtDuration, PresentValue, AbsentValue, LeaveValue) " +
                 "VALUES (@p0, @p1, 'RPT', 'RPT', @p2, @p3, @p4, @p5, 0, @p6, 0, @p7, @p8, 0)",
                 e.Id, day, in1, out2, status, late, in1 != null && out2 != null ? (int)(out2.Value - in1.Value).TotalMinutes : 0, in1 != null ? 1 : 0, in1 != null ? 0 : 1);

    /// <summary>The name of the check box whose label shows the text (a CheckBoxList item).</summary>
    private static string CheckBoxFor(WebFormsClient c, string text)
    {
        // The label must point at the input through the id captured in group 1. The label text is
        // HTML-decoded and matched by case-insensitive containment, and the first match wins.
        foreach (Match m in Regex.Matches(c.Html, "<input[^>]*id=\"([^\"]+)\"[^>]*name=\"([^\"]+)\"[^>]*/?>\\s*<label for=\"\\1\">([^<]*)</label>", RegexOptions.IgnoreCase))
            if (WebUtility.HtmlDecode(m.Groups[3].Value).Contains(text, StringComparison.OrdinalIgnoreCase)) return m.Groups[2].Value;
        // Same search for inputs that write name before id. The first loop's pattern needs id
        // first, so it misses these.
        foreach (Match m in Regex.Matches(c.Html, "<input[^>]*name=\"([^\"]+)\"[^>]*id=\"([^\"]+)\"[^>]*/?>\\s*<label for=\"\\2\">([^<]*)</label>", RegexOptions.IgnoreCase))
            if (WebUtility.HtmlDecode(m.Groups[3].Value).Contains(text, StringComparison.OrdinalIgnoreCase)) return m.Groups[1].Value;
        return null;
    }

    /// <summary>The post values that choose a radio button (by its value) of the page.</summary>
    private static Dictionary<string, string> Radio(WebFormsClient c, string id)
    {
        // Takes the first input whose value is exactly the given text. The caller passes the radio
        // button's value, which on these pages is the control id.
        string tag = Regex.Match(c.Html, "<input[^>]*value=\"" + id + "\"[^>]*>").Value;
        // The result maps the radio's group name to the chosen value, ready to merge into a post.
        return new() { [Regex.Match(tag, "name=\"([^\"]+)\"").Groups[1].Value] = id };
    }

    /// <summary>Ticks "few employees" (a postback that fills the list), then the given employee.</summary>
    private static Dictionary<string, string> FewEmployee(WebFormsClient c, Emp e)
    {
        // Starts the post values with the few-employees choice, so the returned dictionary keeps
        // it for the final post.
        var v = Radio(c, "optFewEmployee");
        // Turns the radio's client id into its server name by swapping underscores for dollar
        // signs, which is how the postback target is named.
        string target = Regex.Match(c.Html, "id=\"([^\"]*optFewEmployee)\"").Groups[1].Value.Replace('_', '$');
        // This postback fills the employee check list; the box can only be found after it.
        c.Post(null, v, target);
        string box = CheckBoxFor(c, e.Code);
        Assert.True(box != null, "employee " + e.Code + " is not in the list");
        // Uses the box's current value from the client, or on if it has none. A value attribute in
        // the markup, read next, overrides both.
        v[box] = c.Value(box) ?? "on";
        var value = Regex.Match(c.Html, "name=\"" + Regex.Escape(box) + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value;
        if (value.Length > 0) v[box] = value;
        return v;
    }

    /// <summary>Posts the page's form with a button and gives back the raw answer (downloads).</summary>
    private static (HttpResponseMessage response, byte[] body) PostBytes(WebFormsClient c, string button, Dictionary<string, string> values)
    {
        // The raw response is needed because downloads are checked by content type and bytes, not
        // as a page.
        var response = c.PostRaw(button, values);
        // Blocks on the body read; the tests are synchronous.
        return (response, response.Content.ReadAsByteArrayAsync().Result);
    }

    /// <summary>The binary .xls format (an OLE2 compound file) holding the text.</summary>
    private static void AssertSpreadsheetWith(byte[] body, params string[] texts)
    {
        // A real workbook is more than 512 bytes and starts with the four signature bytes checked
        // here. Anything else, such as an HTML error page, fails at this point.
        Assert.True(body.Length > 512 && body[0] == 0xD0 && body[1] == 0xCF && body[2] == 0x11 && body[3] == 0xE0, "not an .xls workbook");
        // Text in the workbook may be stored as single bytes or as UTF-16. UTF-16 is decoded at
        // both even and odd offsets, because a string may start at either alignment.
        string latin = Encoding.Latin1.GetString(body), wide = Encoding.Unicode.GetString(body) + Encoding.Unicode.GetString(body, 1, body.Length - 1);
        foreach (var text in texts) Assert.True(latin.Contains(text) || wide.Contains(text), "the workbook does not hold " + text);
    }

    [Fact] // the daily picker puts "present" for the day and the chosen employee in the session and opens the viewer on it
    public void DailyPickerOpensTheViewerOnTheChosenDay()
    {
        var e = Employee("d");
        var day = new DateTime(2024, 4, 9);
        AttendanceRow(e, day, day.AddHours(9), day.AddHours(18), "P");
        var c = site.SignIn();
        c.Get("Daily.aspx");
        Assert.Contains("Daily Report", c.Html);
        // an empty date is refused: the page stays
        c.Post(c.Name("cmdShowReport"), new() { [c.Name("txtdate")] = "" });
        Assert.Contains("Daily.aspx", c.Url.AbsolutePath);
        var v = FewEmployee(c, e);
        // Adds the present-report radio to the employee choice that FewEmployee built.
        foreach (var kv in Radio(c, "optpresent")) v[kv.Key] = kv.Value;
        v[c.Name("txtdate")] = "09/04/2024";
        c.Post(c.Name("cmdShowReport"), v);
        Assert.EndsWith("/ReportViewer.aspx", c.Url.AbsolutePath);
        // The picker must leave exactly the chosen employee's id in Temp_EmpId, which the viewer
        // reads.
        Assert.Equal(new[] { e.Id }, site.Sql("SELECT empid FROM Temp_EmpId").Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray());
        Assert.Contains(e.Name, c.Html);
    }

    [Fact] // a user given one branch sees only that branch's employees on the daily picker after ticking the company
    public void DailyPickerListsOnlyTheUsersBranchEmployees()
    {
        var mine = Employee("u"); var e = Employee("o");
        // A second branch of the same company, with a random suffix so reruns add new rows without
        // name clashes.
        int other = Id(site.Sql("INSERT INTO Mst_Branch (Branch_Name, CompanyId) VALUES (@p0, @p1); SELECT SCOPE_IDENTITY()", "Other branch " + Random.Shared.Next(10000, 99999), company));
        site.Sql("UPDATE Mst_Employee SET BranchId = @p0 WHERE EmpId = @p1", other, e.Id);
        string login = "one" + mine.Code;
        // Copies the admin's page and company permissions into a new user, but limits his branch
        // permission to the report branch.
        site.Sql("INSERT INTO Mst_user (User_Login_Id, User_Name, User_Password, Parent_User_Id, User_Enabled, per, Branch_per, Company_per, dept_per, AllowAccess, leaveaccess) " +
                 "SELECT @p0, @p0, 'pw1', 1, 1, per, @p1, Company_per, '1', '1', '1' FROM Mst_user WHERE User_Login_Id = @p2", login, branch.ToString(), SiteFixture.AdminUser);
        var c = site.SignIn(login, "pw1");
        c.Get("Daily.aspx");
        // Few companies is a postback that shows the company check list.
        c.Post(null, Radio(c, "FewCompany"));
        string box = CheckBoxFor(c, "Rpt Co");
        // Ticking the company is itself a postback that fills the employee list with the employees
        // this user may see.
        c.Post(null, new() { [box] = Regex.Match(c.Html, "name=\"" + Regex.Escape(box) + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value }, box);
        Assert.Contains(mine.Code, c.Html);
        Assert.DoesNotContain(e.Code, c.Html);
    }

    /// <summary>An employee of Rpt Branch opens the picker, chooses "Few companies", then "All companies": his branch is listed, another of the company is not.</summary>
    private void AllCompaniesListOnlyHisBranch(string page, string tag)
    {
        var e = Employee(tag);
        // The other branch's name includes the employee's code, so each call checks against a
        // branch of its own.
        string other = "Other branch " + e.Code;
        site.Sql("INSERT INTO Mst_Branch (Branch_Name, CompanyId) VALUES (@p0, @p1)", other, company);
        var c = site.SignIn(e.Code, "pw1");
        c.Get(page);
        c.Post(null, Radio(c, "FewCompany"));
        // Same underscore-to-dollar swap as in FewEmployee, giving the postback target for the All
        // companies choice.
        string target = Regex.Match(c.Html, "id=\"([^\"]*SelectAllCommany)\"").Groups[1].Value.Replace('_', '$');
        c.Post(null, Radio(c, "SelectAllCommany"), target);
        Assert.Contains("Rpt Branch", c.Html);
        Assert.DoesNotContain(other, c.Html);
    }

    [Fact] // an employee's daily picker lists only his own branch, also after choosing "All companies"
    public void EmployeeDailyPickerListsOnlyHisBranch()
    {
        AllCompaniesListOnlyHisBranch("Emp_Daily.aspx", "b");
    }

    [Fact] // an employee's monthly picker lists only his own branch, also after choosing "All companies"
    public void EmployeeMonthlyPickerListsOnlyHisBranch()
    {
        AllCompaniesListOnlyHisBranch("Emp_Monthly.aspx", "n");
    }

    [Fact] // the monthly picker opens the viewer on the period; its summary comes as an Excel workbook with the employee's row
    public void MonthlyPickerOpensTheViewerAndGivesTheSummaryWorkbook()
    {
        var e = Employee("m");
        var day = new DateTime(2024, 5, 14);
        AttendanceRow(e, day, day.AddHours(9), day.AddHours(17), "P");
        AttendanceRow(e, day.AddDays(1), null, null, "A");
        var c = site.SignIn();
        // The page is loaded again before the second report, because the first post ended on the
        // viewer.
        c.Get("monthly.aspx");
        var v = FewEmployee(c, e);
        v[c.Name("txtdate")] = "01/05/2024"; v[c.Name("txttodate")] = "31/05/2024";
        foreach (var kv in Radio(c, "optmonthlypresent")) v[kv.Key] = kv.Value;
        c.Post(c.Name("cmdShowReport"), v);
        Assert.EndsWith("/ReportViewer.aspx", c.Url.AbsolutePath);
        Assert.Contains(e.Name, c.Html);

        c.Get("monthly.aspx");
        v = FewEmployee(c, e);
        v[c.Name("txtdate")] = "01/05/2024"; v[c.Name("txttodate")] = "31/05/2024";
        foreach (var kv in Radio(c, "MonthlySummaryDetails")) v[kv.Key] = kv.Value;
        // The summary report answers with a file instead of a page, so it is posted raw.
        var (response, body) = PostBytes(c, c.Name("cmdShowReport"), v);
        Assert.Equal("application/vnd.ms-excel", response.Content.Headers.ContentType?.MediaType);
        AssertSpreadsheetWith(body, e.Code, e.Name, "Monthly Summary Report for the perid : 01/05/2024 To 31/05/2024");
    }

    [Fact] // today's present, absent and late lists show the right employees; the present list exports them
    public void TodaysListsShowPresentAbsentAndLate()
    {
        var present = Employee("p"); var absent = Employee("a"); var late = Employee("l");
        // These lists read the current day, so the rows are dated today rather than on a fixed
        // day.
        var today = DateTime.Today;
        AttendanceRow(present, today, today.AddHours(9), null, "P");
        AttendanceRow(absent, today, null, null, "A");
        // Arrives at 9:40 with 40 minutes late, so he belongs to the present list and the late
        // list.
        AttendanceRow(late, today, today.AddHours(9).AddMinutes(40), null, "P", 40);
        var c = site.SignIn();
        c.Get("DailyPresentEmployee.aspx");
        Assert.Contains(present.Name, c.Html); Assert.Contains(late.Name, c.Html); Assert.DoesNotContain(absent.Name, c.Html);
        // The export posts back and its comma-separated text is checked in the returned content,
        // header line first.
        c.Post(c.Name("BtnImportFromExcel"));
        Assert.Contains("Employee Code,Employee Name,In Time,Out-Time,Status", c.Html);
        // The present employee's line gives his in time as 09:00.
        Assert.Contains(present.Code + "," + present.Name + ",09:00", c.Html);
        c.Get("DailyAbsent.aspx");
        Assert.Contains(absent.Name, c.Html); Assert.DoesNotContain(present.Name, c.Html);
        c.Get("DailyLateEmployee.aspx");
        Assert.Contains(late.Name, c.Html); Assert.DoesNotContain(present.Name, c.Html); Assert.DoesNotContain(absent.Name, c.Html);
    }

    [Fact] // door access: today's in/out through the gates shows on the activity and daily access pages; the access report refuses an empty date and exports the punches
    public void DoorAccessReportsShowTheGatePunches()
    {
        var e = Employee("g");
        // Random gate numbers keep these machines apart from those of other runs. In-gates here
        // are 700–798 and out-gates 100 higher; the other gate tests use 600–699 and 900–999.
        int gateIn = Random.Shared.Next(700, 799), gateOut = gateIn + 100;
        // The pwd column carries the gate's name, which the pages show, and In_out marks each
        // machine as an entry or an exit.
        site.Sql("INSERT INTO mst_machineType1 (MachineNo, MachineType, pwd, In_out, BranchId) VALUES (@p0, 'Door', 'Front gate', 'In', @p2), (@p1, 'Door', 'Back gate', 'Out', @p2)", gateIn.ToString(), gateOut.ToString(), branch);
        var today = DateTime.Today;
        // Raw punches are matched to the employee by card number: an entry at 08:55 and an exit at
        // 17:05.
        site.Sql("INSERT INTO Tran_MachineRawPunch (CardNo, PunchDatetime, MachineNo, P_Day, ISManual) VALUES (@p0, @p1, @p2, 'N', 'N'), (@p0, @p3, @p4, 'N', 'N')",
                 e.Card, today.AddHours(8).AddMinutes(55), gateIn, today.AddHours(17).AddMinutes(5), gateOut);
        var c = site.SignIn();
        c.Get("DailyAccessActivity.aspx");
        // Captures the whole table row holding the employee's name, so each value is checked
        // within that row.
        var row = Regex.Match(c.Html, "<tr[^>]*>((?:(?!</tr>).)*" + Regex.Escape(e.Name) + ".*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
        Assert.Contains("Front gate", row); Assert.Contains("08:55", row); Assert.Contains("17:05", row); Assert.Contains("Back gate", row); Assert.Contains("OK", row);
        c.Get("DailyAccessReport.aspx");
        Assert.Contains(e.Name, c.Html);
        Assert.Contains("Front gate", c.Html);

        c.Get("AccessReport.aspx");
        // The access report must refuse an empty date with a message instead of exporting.
        c.Post(c.Name("cmdShowReport"), new() { [c.Name("txtdate")] = "" });
        Assert.Contains("Please enter a valid date", c.Html);
        c.Get("AccessReport.aspx");
        var v = FewEmployee(c, e);
        v[c.Name("txtdate")] = today.ToString("dd/MM/yyyy");
        var (response, body) = PostBytes(c, c.Name("cmdShowReport"), v);
        // The export is read as UTF-8 text and must hold the code, the entry time and the branch.
        string sheet = Encoding.UTF8.GetString(body);
        Assert.Contains(e.Code, sheet); Assert.Contains("08:55", sheet); Assert.Contains("Rpt Branch", sheet);
    }

    [Fact] // the daily access report shows every gate punch of a day that starts with an exit and has two exits in a row
    public void DailyAccessReportShowsEveryGatePunch()
    {
        var e = Employee("z");
        int gateIn = Random.Shared.Next(600, 649), gateOut = gateIn + 50;
        site.Sql("INSERT INTO mst_machineType1 (MachineNo, MachineType, pwd, In_out, BranchId) VALUES (@p0, 'Door', 'Side gate', 'In', @p2), (@p1, 'Door', 'Yard gate', 'Out', @p2)", gateIn.ToString(), gateOut.ToString(), branch);
        var today = DateTime.Today;
        // Punches at 6 out, 9 in, 13 out and 17 out. The day starts with an exit and ends with two
        // exits in a row.
        foreach (var (hour, gate) in new[] { (6, gateOut), (9, gateIn), (13, gateOut), (17, gateOut) })
            site.Sql("INSERT INTO Tran_MachineRawPunch (CardNo, PunchDatetime, MachineNo, P_Day, ISManual) VALUES (@p0, @p1, @p2, 'N', 'N')", e.Card, today.AddHours(hour), gate);
        var c = site.SignIn();
        c.Get("DailyAccessReport.aspx");
        var rows = Regex.Matches(c.Html, "<tr[^>]*>((?:(?!</tr>).)*" + Regex.Escape(e.Name) + ".*?)</tr>", RegexOptions.Singleline).Select(m => m.Groups[1].Value).ToList();
        Assert.Contains(rows, r => r.Contains("06:00"));
        // The 9:00 entry and 13:00 exit must pair up on one row, while the 6:00 and 17:00 exits
        // each appear on some row.
        Assert.Contains(rows, r => r.Contains("09:00") && r.Contains("13:00"));
        Assert.Contains(rows, r => r.Contains("17:00"));
    }

    /// <summary>
    /// The two pages spell the mis punch label differently, so the expected label is passed in with
    /// the page.
    /// </summary>
    [Theory] // the activity page and the daily access report list an employee with a single gate punch today as a mis punch
    [InlineData("DailyAccessActivity.aspx", "Mis Punch")]
    [InlineData("DailyAccessReport.aspx", "Miss Punch")]
    public void DailyAccessPagesShowASinglePunchAsMisPunch(string page, string misPunch)
    {
        var e = Employee("o");
        // Numbers 900–999 keep this lone gate apart from the other tests' gates.
        int gateIn = Random.Shared.Next(900, 999);
        site.Sql("INSERT INTO mst_machineType1 (MachineNo, MachineType, pwd, In_out, BranchId) VALUES (@p0, 'Door', 'Lone gate', 'In', @p1)", gateIn.ToString(), branch);
        site.Sql("INSERT INTO Tran_MachineRawPunch (CardNo, PunchDatetime, MachineNo, P_Day, ISManual) VALUES (@p0, @p1, @p2, 'N', 'N')", e.Card, DateTime.Today.AddHours(7).AddMinutes(45), gateIn);
        var c = site.SignIn();
        c.Get(page);
        var row = Regex.Match(c.Html, "<tr[^>]*>((?:(?!</tr>).)*" + Regex.Escape(e.Name) + ".*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
        Assert.Contains("07:45", row); Assert.Contains("Lone gate", row); Assert.Contains(misPunch, row);
    }

    [Fact] // an employee's access report lists only his own branch, also after choosing "All companies"
    public void EmployeeAccessReportListsOnlyHisBranch()
    {
        AllCompaniesListOnlyHisBranch("AccessReport.aspx", "a");
    }

    [Fact] // the GPS picker pairs the day's mobile punches into distances and opens the viewer; the map lists the punches
    public void GpsPickerOpensTheViewerAndTheMap()
    {
        var e = Employee("s");
        var day = new DateTime(2024, 6, 11);
        // Two punches two hours apart at different coordinates. The image column gets a short byte
        // array only so the row is complete.
        site.Sql("INSERT INTO Tran_ManualPunch_loc (Cardno, PunchDatetime, lan, long, location, ImeiNo, ImageData) VALUES (@p0, @p1, '12.9716', '77.5946', 'Office', '1', @p3), (@p0, @p2, '12.9352', '77.6245', 'Client site', '1', @p3)",
                 e.Card, day.AddHours(9), day.AddHours(11), new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
        var c = site.SignIn();
        c.Get("GpsReport.aspx");
        var v = FewEmployee(c, e);
        v[c.Name("txtdate")] = "11/06/2024"; v[c.Name("txttodate")] = "11/06/2024";
        c.Post(c.Name("cmdShowReport"), v);
        Assert.EndsWith("/ReportViewer.aspx", c.Url.AbsolutePath);
        // The viewer run must have stored one pair for the card, with the later punch as the
        // second location and a distance between 4.5 and 5.5.
        var pair = site.Sql("SELECT Location1, Location2, Distance FROM GprReportRowData WHERE Cardno = @p0", e.Card);
        Assert.Equal(1, pair.Rows.Count);
        Assert.Equal("Client site", pair.Rows[0]["Location2"].ToString());
        Assert.InRange(Convert.ToDouble(pair.Rows[0]["Distance"]), 4.5, 5.5);
        Assert.Contains(e.Name, c.Html);

        c.Get("GpsReport.aspx");
        v = FewEmployee(c, e);
        v[c.Name("txtdate")] = "11/06/2024"; v[c.Name("txttodate")] = "11/06/2024";
        // The second radio on the page turns the same picker into the map view instead of the
        // viewer.
        foreach (var kv in Radio(c, "RadioButton2")) v[kv.Key] = kv.Value;
        c.Post(c.Name("cmdShowReport"), v);
        Assert.EndsWith("/map.aspx", c.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("11/06/2024", c.Html);
        Assert.Contains(">Office</a>", c.Html);
    }

    [Fact] // the monthly GPS report's distance lists the day's pair of the punches the app sent
    public void MonthlyGpsDistanceListsTheDaysPair()
    {
        var e = Employee("m");
        // Punches go through the mobile service. The pwd field carries the punch date month-first
        // with the time, and the report below asks for the same day written day-first.
        foreach (var (time, lan, log, place) in new[] { ("09:00", "12.9716", "77.5946", "Office"), ("11:00", "12.9352", "77.6245", "Client site") })
            site.Client().PostForm("Android.asmx/MarkGpsAttendance", new() { ["loginname"] = site.Company, ["username"] = e.Code, ["pwd"] = "03/12/2026 " + time, ["lan"] = lan, ["log"] = log, ["Address"] = place });
        var c = site.SignIn();
        c.Get("MonthlyGPSreport.aspx");
        c.Post(c.Name("cmdShowReport"), new() { [c.Name("txtdate")] = "12/03/2026", [c.Name("txttodate")] = "12/03/2026" });
        // The viewer is fetched explicitly before checking that it names the monthly routing
        // report.
        c.Get("ReportViewer.aspx");
        Assert.Contains("GPSRoutingmonthly", c.Html);
        var row = Regex.Match(c.Html, "<tr>((?:(?!</tr>).)*>" + e.Code + "<.*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
        // The 9:00 and 11:00 punches pair into one row with the two places and a duration of
        // 02:00:00.
        Assert.Contains(">Office<", row); Assert.Contains(">Client site<", row); Assert.Contains(">02:00:00<", row);
    }

    [Fact] // the monthly GPS working hours list the pairs of the chosen month only
    public void MonthlyGpsWorkingHoursListOnlyTheChosenMonth()
    {
        var e = Employee("w");
        // Pairs are inserted directly for two different months, so the report's month filter is
        // what the test checks.
        site.Sql("INSERT INTO GprReportRowData (Cardno, PunchdateTIme1, PunchdateTIme2, Location1, Location2, Lan1, Log1, Lan2, Log2, dur, Distance) " +
                 "VALUES (@p0, @p1, @p2, 'March site', 'Office', 0, 0, 0, 0, '02:00:00', 0), (@p0, @p3, @p4, 'April site', 'Office', 0, 0, 0, 0, '02:00:00', 0)",
                 e.Card, new DateTime(2025, 3, 10, 9, 0, 0), new DateTime(2025, 3, 10, 11, 0, 0), new DateTime(2025, 4, 10, 9, 0, 0), new DateTime(2025, 4, 10, 11, 0, 0));
        var c = site.SignIn();
        c.Get("MonthlyGPSreport.aspx");
        var v = Radio(c, "RdWorkinghrs");
        v[c.Name("txtdate")] = "01/03/2025"; v[c.Name("txttodate")] = "31/03/2025";
        c.Post(c.Name("cmdShowReport"), v);
        c.Get("ReportViewer.aspx");
        Assert.Contains("GPSDurationMonthlyReport", c.Html);
        Assert.Contains(">March site<", c.Html);
        Assert.DoesNotContain(">April site<", c.Html);
    }

    [Fact] // the temperature lists show the day's readings of employees and visitors; the visitor report lists and exports the visits
    public void TemperatureAndVisitorReportsShowTheRows()
    {
        var e = Employee("t");
        var today = DateTime.Today;
        string visitor = "Visitor " + Random.Shared.Next(1000, 9999);
        // The employee's punch carries a normal temperature and the visitor's punch a high one;
        // each punch id is kept for linking.
        int empPunch = Id(site.Sql("INSERT INTO Tran_MachineRawPunch (CardNo, PunchDatetime, MachineNo, ISManual, temp) VALUES (@p0, @p1, 1, 'N', '36.6'); SELECT SCOPE_IDENTITY()", e.Card, today.AddHours(9)));
        // The visitor punch carries the visitor's name, address and phone in the punch row itself.
        int visPunch = Id(site.Sql("INSERT INTO Tran_MachineRawPunch (CardNo, PunchDatetime, MachineNo, ISManual, temp, V_name, v_Address, V_Phoneno) VALUES ('00000000', @p0, 1, 'N', '38.9', @p1, '2 Gate Road', '555123'); SELECT SCOPE_IDENTITY()", today.AddHours(10), visitor));
        // Links a temperature row, with an empty image, to each punch by its id.
        site.Sql("INSERT INTO Temprature_data (Imagedata, tran_machinerawpunch) VALUES ('', @p0), ('', @p1)", empPunch, visPunch);
        var c = site.SignIn();
        c.Get("Temprature_Report.aspx");
        Assert.Contains(e.Name, c.Html); Assert.Contains("36.6", c.Html);
        c.Get("Visitor_Temprature_Report.aspx");
        Assert.Contains(visitor, c.Html); Assert.Contains("38.9", c.Html);

        site.Sql("INSERT INTO Visitorinfo (VisitorName, ContactNumber, VisitorCompany, visitper, ToMeet, InTime, Outtime, Branchid) VALUES (@p0, '555777', 'Acme Visits', 'Meeting', @p1, @p2, @p3, @p4)",
                 visitor, e.Name, new DateTime(2024, 7, 2, 10, 0, 0), new DateTime(2024, 7, 2, 11, 0, 0), branch);
        c.Get("Visitorreport.aspx");
        var v = new Dictionary<string, string> { [c.Name("txtfromdate")] = "01/07/2024", [c.Name("txttodate")] = "31/07/2024" };
        // Submit1 lists the visits in the date range; Button2 is posted with the same dates to
        // export them as comma-separated lines.
        c.Post(c.Name("Submit1"), v);
        Assert.Contains(visitor, c.Html); Assert.Contains("Acme Visits", c.Html);
        c.Post(c.Name("Button2"), v);
        Assert.Contains(visitor + ",555777,Acme Visits", c.Html);
    }
}
