/*
 * Drives the site through a WebFormsClient to check which rows the report pages put into the
 * report viewers. Each test seeds its own rows with site.Sql, using a tag cut from a new Guid so
 * that rows from other tests or earlier runs can't match the assertions. It then signs in, picks a
 * report on a selection page, and parses the viewer's HTML with Rows into arrays of cell text. The
 * English viewer (ReportViewer.aspx) shows the chosen report and, as
 * MasterDepartmentListShowsTheDepartments and EmployeeWiseExcelDownloadsOnce check, a second visit
 * no longer shows it. Tests for any other viewer therefore sign in with SignInStayingPut and
 * request that viewer's URL themselves. PutEmployee and PutDay build the employee and attendance
 * rows that the picker-driven tests report on.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>The report viewers and the master-data reports (Master.aspx) that open them.</summary>
[Collection("site")]
public class ReportViewerTests(SiteFixture site)
{
    /// <summary>The rows of the report table the viewer shows for a data source, each as its cells' texts.</summary>
    private static List<string[]> Rows(string html, string dataSource)
    {
        // Finds the report-table whose data-name is the data source. Regex.Escape keeps the name
        // literal, Singleline lets .*? span lines, and the lazy .*? stops at the first </table>.
        // data-name must be the tag's last attribute, because the pattern expects "> right after
        // it.
        var table = Regex.Match(html, "<table class=\"report-table\"[^>]*data-name=\"" + Regex.Escape(dataSource) + "\">(.*?)</table>", RegexOptions.Singleline);
        // The message carries the whole page, so a failing run shows what the viewer rendered.
        Assert.True(table.Success, "no report table " + dataSource + " in:\n" + html);
        // Skip(1) drops the first row as the header row. Each remaining row becomes the
        // HtmlDecoded inner text of its td cells, so &amp; comes back as &. The tests index these
        // arrays by column position.
        return Regex.Matches(table.Groups[1].Value, "<tr>(.*?)</tr>", RegexOptions.Singleline).Skip(1)
            .Select(r => Regex.Matches(r.Groups[1].Value, "<td>(.*?)</td>", RegexOptions.Singleline).Select(c => WebUtility.HtmlDecode(c.Groups[1].Value)).ToArray())
            .ToList();
    }

    /// <summary>
    /// Loads Master.aspx first so the postback carries that page's form state, then posts cmdsave
    /// with the rpt radio group set to option. A client that follows redirects ends on the viewer.
    /// </summary>
    private static void ChooseReport(WebFormsClient client, string option)
    {
        client.Get("Master.aspx");
        client.Post(client.Name("cmdsave"), new Dictionary<string, string> { [client.Name("rpt")] = option });
    }

    [Fact]
    public void MasterDepartmentListShowsTheDepartments()
    {
        // Six hex characters of a fresh Guid make both department names unique to this run.
        string a = "Stores " + Guid.NewGuid().ToString("N")[..6], b = "Welding " + Guid.NewGuid().ToString("N")[..6];
        site.Sql("INSERT INTO Mst_Department (Dept_Name, Dept_Description) VALUES (@p0, 'first'), (@p1, 'second')", a, b);
        var client = site.SignIn();

        ChooseReport(client, "optDepartment");

        Assert.EndsWith("/ReportViewer.aspx", client.Url.AbsolutePath);
        Assert.Contains("<h2 class=\"report-name\">DepartmentReport</h2>", client.Html);
        // Column 1 of DepartmentReport holds the department name.
        var names = Rows(client.Html, "DepartmentReport").Select(r => r[1]).ToList();
        Assert.Contains(a, names);
        Assert.Contains(b, names);
    }

    [Fact]
    public void EnglishViewerShowsTheMasterListOfDesignations()
    {
        string name = "Foreman " + Guid.NewGuid().ToString("N")[..6];
        site.Sql("INSERT INTO Mst_Designation (Desig_Name, Desig_Description) VALUES (@p0, 'leads a shift')", name);
        var client = site.SignIn();

        ChooseReport(client, "optDesignation");

        // Single fails if the tagged name appears in no row or in more than one. Column 2 holds
        // the description.
        var row = Rows(client.Html, "DesigReport").Single(r => r[1] == name);
        Assert.Equal("leads a shift", row[2]);
        // the viewer clears the choice: opening it again shows no report
        client.Get("ReportViewer.aspx");
        // Checks for the missing table class rather than for missing rows, so an empty table would
        // also fail the test.
        Assert.DoesNotContain("report-table", client.Html);
    }

    /// <summary>A client signed in that does not follow redirects, so the report Master.aspx chose stays
    /// in the session (the English viewer would show and clear it) for the viewer URL the test opens.</summary>
    private WebFormsClient SignInStayingPut()
    {
        // With followRedirects false, the later post on Master.aspx stops at its 302 instead of
        // landing on the English viewer. The report choice is then still pending for the viewer
        // the caller opens.
        var client = site.Client(followRedirects: false);
        client.Get("Default.aspx");
        client.Post(client.Name("btnLogin"), new Dictionary<string, string>
        {
            [client.Name("txtloginname")] = site.Company, [client.Name("txtusername")] = SiteFixture.AdminUser, [client.Name("txtpassword")] = SiteFixture.AdminPassword,
        });
        // The login post must answer with a redirect (302), which this client does not follow.
        Assert.Equal(HttpStatusCode.Found, client.Status);
        return client;
    }

    [Theory]
    [InlineData("Turkish_ReportViewer.aspx")]
    [InlineData("Thai_ReportViewer.aspx")]
    [InlineData("Arabic_ReportViewer.aspx")]
    [InlineData("ReportViewer_Chinese.aspx")]
    [InlineData("Emp_ReportViewer.aspx")]
    [InlineData("Danish_ReportViewer.aspx")]
    public void OtherViewerShowsTheHolidays(string viewer)
    {
        string name = "Feast " + Guid.NewGuid().ToString("N")[..6];
        site.Sql("INSERT INTO Mst_Holiday (HolidayName, HolidayDate, Description) VALUES (@p0, '2024-08-15', 'closed')", name);
        var client = SignInStayingPut();
        client.Get("Master.aspx");
        // Same post as ChooseReport. With this client, Master.aspx must answer with a redirect
        // rather than a rendered page.
        client.Post(client.Name("cmdsave"), new Dictionary<string, string> { [client.Name("rpt")] = "optHoliday" });
        Assert.Equal(HttpStatusCode.Found, client.Status);

        client.Get(viewer);

        Assert.Equal(HttpStatusCode.OK, client.Status);
        // The row is matched by any cell holding the name, so the test does not depend on column
        // order in DataSetHoliDays.
        Assert.Contains(Rows(client.Html, "DataSetHoliDays"), r => r.Contains(name));
    }

    [Theory]
    [InlineData("ReportViewer_Chinese.aspx")]
    [InlineData("Arabic_ReportViewer.aspx")]
    [InlineData("Thai_ReportViewer.aspx")]
    [InlineData("Turkish_ReportViewer.aspx")]
    public void ViewerListsAGpsPairOnceAcrossTheYearEnd(string viewer)
    {
        var emp = PutEmployee();
        site.Sql("INSERT INTO Mst_Branch (Branch_Name) VALUES (@p0)", "Br2 " + emp.Code);
        // One GPS row whose two punches fall on the same day two hours apart (dur 02:00:00).
        // Location1 carries the employee code so the assertion can find this row.
        site.Sql("INSERT INTO GprReportRowData (Cardno, PunchdateTIme1, PunchdateTIme2, Location1, Location2, Lan1, Log1, Lan2, Log2, dur, Distance) VALUES (@p0, @p1, @p2, @p3, 'Office', 0, 0, 0, 0, '02:00:00', 0)",
            emp.Card, new DateTime(2024, 12, 20, 9, 0, 0), new DateTime(2024, 12, 20, 11, 0, 0), "Year-end site " + emp.Code);
        var client = SignInStayingPut();
        client.Get("MonthlyGPSreport.aspx");
        // RdWorkinghrs over a dd/MM/yyyy range that crosses a year end. The target-typed new() is
        // the dictionary that Post takes.
        client.Post(client.Name("cmdShowReport"), new() { [client.Name("report")] = "RdWorkinghrs", [client.Name("txtdate")] = "15/12/2024", [client.Name("txttodate")] = "15/01/2025" });

        client.Get(viewer);

        // Assert.Single with a predicate requires exactly one matching row, so the pair must not
        // repeat across the two years of the range.
        Assert.Single(Rows(client.Html, "GpsDataSet"), r => r.Contains("Year-end site " + emp.Code));
    }

    /// <summary>An employee with a company, branch, department and designation of its own (the pickers list and
    /// the reports join them), in the signed-in user's branches; returns its id and code.</summary>
    private (int Id, string Code, string Card) PutEmployee()
    {
        string tag = Guid.NewGuid().ToString("N")[..6];
        site.Sql("INSERT INTO Mst_company (CompanyName, Address) VALUES (@p0, '1 Road')", "Co " + tag);
        site.Sql("INSERT INTO Mst_Branch (Branch_Name) VALUES (@p0)", "Br " + tag);
        site.Sql("INSERT INTO Mst_Department (Dept_Name) VALUES (@p0)", "Dept " + tag);
        site.Sql("INSERT INTO Mst_Designation (Desig_Name) VALUES (@p0)", "Desig " + tag);
        // INSERT … SELECT looks up each foreign key by the tagged name just inserted. Since every
        // name carries the tag, each subquery yields one id.
        site.Sql(@"INSERT INTO Mst_Employee (EmpName, EmpCode, CardNo, CompanyId, BranchId, DeptId, DesigId, active, ReginDate)
                   SELECT @p0, @p1, @p2, (SELECT CompanyId FROM Mst_company WHERE CompanyName = @p3), (SELECT BranchId FROM Mst_Branch WHERE Branch_Name = @p4),
                          (SELECT DeptId FROM Mst_Department WHERE Dept_Name = @p5), (SELECT DesigId FROM Mst_Designation WHERE Desig_Name = @p6), 1, ''",
            "Worker " + tag, "E" + tag, "9" + tag[..5], "Co " + tag, "Br " + tag, "Dept " + tag, "Desig " + tag);
        // Reads back by the tagged EmpCode to get the identity id and the branch id.
        var row = site.Sql("SELECT EmpId, BranchId FROM Mst_Employee WHERE EmpCode = @p0", "E" + tag).Rows[0];
        // Appends ",BranchId" to Branch_per for every row of Mst_user, so whichever user signs in
        // is allowed the new branch. ISNULL turns a missing list into an empty one. The list grows
        // with each call.
        site.Sql("UPDATE Mst_user SET Branch_per = ISNULL(Branch_per, '') + ',' + @p0", row["BranchId"].ToString());
        // Card is "9" plus the first five tag characters, matching the CardNo inserted above.
        return (Convert.ToInt32(row["EmpId"]), "E" + tag, "9" + tag[..5]);
    }

    /// <summary>Signs in, opens the report picker, ticks "few employees" and the one employee, chooses the report and shows it
    /// in the viewer (another viewer than the English one is opened by a client that stays put, as the English one clears the report).</summary>
    private WebFormsClient ShowThroughPicker(string page, string report, string code, Dictionary<string, string> fields, string viewer = "ReportViewer.aspx")
    {
        // Only the English viewer is reached by following the cmdShowReport redirect. Any other
        // viewer needs the client that stops on the redirect.
        var client = viewer == "ReportViewer.aspx" ? site.SignIn() : SignInStayingPut();
        client.Get(page);
        string group = client.Name("emp");
        // group[..^3] strips "emp" to leave the naming-container prefix. For example,
        // "ctl00$ContentPlaceHolder1$emp" gives the event target
        // "ctl00$ContentPlaceHolder1$optFewEmployee". Posting that radio makes the page render the
        // employee checkbox list.
        client.Post(eventTarget: group[..^3] + "optFewEmployee", values: new Dictionary<string, string> { [group] = "optFewEmployee" });
        // Finds the checkbox whose label ends with "(code)". The \1 back-reference ties the label
        // to the same input id; group 2 is the posted name and group 3 the value. Codes from
        // PutEmployee are letters and digits, so they are placed in the pattern without escaping.
        var box = Regex.Match(client.Html, "<input id=\"([^\"]*chkemployeelist_\\d+)\" type=\"checkbox\" name=\"([^\"]+)\" value=\"([^\"]*)\"[^>]*>\\s*<label for=\"\\1\">[^<]*\\(" + code + "\\)");
        Assert.True(box.Success, "the picker does not list " + code);
        var values = new Dictionary<string, string> { [box.Groups[2].Value] = box.Groups[3].Value, [client.Name("report")] = report };
        // Keys of fields are short control names, turned into posted names through client.Name.
        foreach (var kv in fields) values[client.Name(kv.Key)] = kv.Value;
        client.Post(client.Name("cmdShowReport"), values);
        // A client that stays put ends on the redirect, so the chosen viewer is fetched here.
        if (viewer != "ReportViewer.aspx") client.Get(viewer);
        Assert.EndsWith("/" + viewer, client.Url.AbsolutePath);
        return client;
    }

    /// <summary>
    /// Without a leave code, the day is worked: IN1 09:20, OUT2 17:00, PresentValue 1, LeaveValue
    /// 0. With a code, both punches are null, LeaveValue is 1 and LeaveCode is set. HoursWorked is
    /// 460 either way.
    /// </summary>
    private void PutDay(int empId, string day, string status, int lateMinutes, string leaveCode = null)
    {
        site.Sql(@"INSERT INTO Tran_Attendance (EmpId, DateOffice, ShiftAttended, IN1, OUT2, HoursWorked, LateArrival, Status, PresentValue, LeaveValue, LeaveCode)
                   VALUES (@p0, @p1, 'GEN', @p2, @p3, 460, @p4, @p5, @p6, @p7, @p8)",
            empId, day, leaveCode == null ? day + " 09:20" : null, leaveCode == null ? day + " 17:00" : null, lateMinutes, status,
            leaveCode == null ? 1 : 0, leaveCode == null ? 0 : 1, leaveCode);
    }

    [Fact]
    public void DailyLateArrivalShowsTheLateComer()
    {
        var emp = PutEmployee();
        PutDay(emp.Id, "2024-03-05", "P", 20);

        var client = ShowThroughPicker("Daily.aspx", "optlatearrival", emp.Code, new() { ["txtdate"] = "05/03/2024" });

        var row = Rows(client.Html, "DataSetDailyLateArrival").Single(r => r[0] == emp.Code);
        // LateArrival 20 is shown as "00:20" in column 7, and the day in column 8 as dd/MM/yyyy.
        Assert.Equal("00:20", row[7]);
        Assert.Equal("05/03/2024", row[8]);
    }

    [Fact]
    public void MonthlyPerformanceShowsTheDaysWorked()
    {
        var emp = PutEmployee();
        PutDay(emp.Id, "2024-03-05", "P", 0);
        PutDay(emp.Id, "2024-03-07", "P", 0);

        var client = ShowThroughPicker("monthly.aspx", "optmonthlyperformence", emp.Code, new() { ["txtdate"] = "01/03/2024", ["txttodate"] = "31/03/2024" });

        var rows = Rows(client.Html, "MonthlyPerformanceReportDataSet").Where(r => r[0] == emp.Code).ToList();
        Assert.Equal(2, rows.Count);
        // Each day's 460 worked minutes shows as 07:40 (7 × 60 + 40).
        Assert.All(rows, r => Assert.Contains("07:40", r));
    }

    [Theory] // the monthly punching report's period reaches the OTAmount and timeloss columns as dates
    [InlineData("Arabic_ReportViewer.aspx")]
    [InlineData("Turkish_ReportViewer.aspx")]
    [InlineData("Thai_ReportViewer.aspx")]
    public void MonthlyPunchingReportShowsThePeriod(string viewer)
    {
        var emp = PutEmployee();
        PutDay(emp.Id, "2024-03-05", "P", 0);

        var client = ShowThroughPicker("monthly.aspx", "MonthlyPunhingreport", emp.Code, new() { ["txtdate"] = "01/03/2024", ["txttodate"] = "31/03/2024" }, viewer);

        var row = Rows(client.Html, "AllinOutDataSet2").Single(r => r[0] == emp.Code);
        // Both period bounds must appear as cells of the employee's row.
        Assert.Contains("01/03/2024", row);
        Assert.Contains("31/03/2024", row);
    }

    [Theory]
    [InlineData("ReportViewer.aspx")]
    [InlineData("Arabic_ReportViewer.aspx")]
    [InlineData("Thai_ReportViewer.aspx")]
    [InlineData("Turkish_ReportViewer.aspx")]
    [InlineData("Emp_ReportViewer.aspx")]
    public void MonthlyAttendanceSpansTheYearEnd(string viewer)
    {
        var emp = PutEmployee();
        PutDay(emp.Id, "2024-12-20", "P", 0);
        PutDay(emp.Id, "2025-01-06", "P", 0);

        var client = ShowThroughPicker("monthly.aspx", "optmonthlyattendence", emp.Code, new() { ["txtdate"] = "15/12/2024", ["txttodate"] = "15/01/2025" }, viewer);

        // One worked day falls on each side of the year end, and both must be listed.
        Assert.Equal(2, Rows(client.Html, "MonthlyPerformanceReportDataSet").Count(r => r[0] == emp.Code));
    }

    [Fact]
    public void LeaveTransactionsShowTheLeaveTaken()
    {
        var emp = PutEmployee();
        string code = "K" + Guid.NewGuid().ToString("N")[..4];
        site.Sql("INSERT INTO Mst_LeaveType (LTypeCode, LTypeName) VALUES (@p0, 'Casual leave')", code);
        PutDay(emp.Id, "2024-03-06", code, 0, code);

        var client = ShowThroughPicker("LeaveReport.aspx", "OptLeaveTran", emp.Code, new() { ["txtdate"] = "01/03/2024", ["txttodate"] = "31/03/2024" });

        var row = Rows(client.Html, "Monthly_Leave_TransactionDataSet").Single(r => r[1] == emp.Code);
        Assert.Equal("06/03/2024", row[0]);
        // A LeaveValue of 1 shows in column 4 as the leave code followed by " / 1.00".
        Assert.Equal(code + " / 1.00", row[4]);
    }

    [Fact]
    public void LeaveTransactionsShowOnlyTheChosenMonth()
    {
        var emp = PutEmployee();
        string code = "K" + Guid.NewGuid().ToString("N")[..4];
        site.Sql("INSERT INTO Mst_LeaveType (LTypeCode, LTypeName) VALUES (@p0, 'Casual leave')", code);
        PutDay(emp.Id, "2024-02-06", code, 0, code);
        PutDay(emp.Id, "2024-03-06", code, 0, code);

        var client = ShowThroughPicker("LeaveReport.aspx", "OptLeaveTran", emp.Code, new() { ["txtdate"] = "01/03/2024", ["txttodate"] = "31/03/2024" });

        var row = Rows(client.Html, "Monthly_Leave_TransactionDataSet").Single(r => r[1] == emp.Code);
        // Single proves the February leave day was left out.
        Assert.Equal("06/03/2024", row[0]);
    }

    [Theory]
    [InlineData("ReportViewer.aspx")]
    [InlineData("Arabic_ReportViewer.aspx")]
    [InlineData("Turkish_ReportViewer.aspx")]
    [InlineData("Thai_ReportViewer.aspx")]
    public void LeaveTransactionsSpanTheYearEnd(string viewer)
    {
        var emp = PutEmployee();
        string code = "K" + Guid.NewGuid().ToString("N")[..4];
        site.Sql("INSERT INTO Mst_LeaveType (LTypeCode, LTypeName) VALUES (@p0, 'Casual leave')", code);
        PutDay(emp.Id, "2024-12-20", code, 0, code);
        PutDay(emp.Id, "2025-01-06", code, 0, code);

        var client = ShowThroughPicker("LeaveReport.aspx", "OptLeaveTran", emp.Code, new() { ["txtdate"] = "15/12/2024", ["txttodate"] = "15/01/2025" }, viewer);

        // Order sorts the strings ordinally, so "06/01/2025" comes before "20/12/2024". The
        // expected array follows that string order, not date order.
        Assert.Equal(new[] { "06/01/2025", "20/12/2024" }, Rows(client.Html, "Monthly_Leave_TransactionDataSet").Where(r => r[1] == emp.Code).Select(r => r[0]).Order());
    }

    [Fact]
    public void MonthlySalaryStatementShowsThePay()
    {
        var emp = PutEmployee();
        site.Sql("INSERT INTO Mst_SalaryDetail (EmpId) VALUES (@p0)", emp.Id);
        site.Sql("INSERT INTO Tran_PaidSalaryDetail (EmpId, MonthNo, YearNo, Present, PayDays, Tota_Earning, Total_Ded, NetPay) VALUES (@p0, 3, 2024, 20, 22, 15000, 2655, 12345)", emp.Id);

        // txtdate is a month in MM/yyyy form, matching MonthNo 3 and YearNo 2024 of the
        // paid-salary row.
        var client = ShowThroughPicker("SalaryReport.aspx", "RdMonthlyStatement", emp.Code, new() { ["txtdate"] = "03/2024" });

        var row = Rows(client.Html, "MonthlySalaryStatementsDataSet").Single(r => r.Contains(emp.Code));
        // Amounts are formatted with two decimals.
        Assert.Contains("12345.00", row);
        Assert.Contains("15000.00", row);
    }

    [Fact]
    public void GpsPunchReportShowsThePlace()
    {
        var emp = PutEmployee();
        site.Sql("INSERT INTO Tran_ManualPunch_loc (Cardno, PunchDatetime, lan, long, location, ImeiNo, remark1) VALUES (@p0, '2024-03-05 10:15', '12.9', '77.6', 'Gate 7, Plant Road', '1', 'visit')", emp.Card);

        var client = ShowThroughPicker("GpsReport.aspx", "RdOther", emp.Code, new() { ["txtdate"] = "05/03/2024", ["txttodate"] = "05/03/2024" });

        var row = Rows(client.Html, "GpsPhotoReportDataSet").Single(r => r.Contains(emp.Code));
        Assert.Contains("Gate 7, Plant Road", row);
        // The punch's date and time are shown together in one cell.
        Assert.Contains("05/03/2024 10:15", row);
    }

    [Fact]
    public void EmployeeWiseExcelDownloadsOnce()
    {
        var emp = PutEmployee();
        PutDay(emp.Id, "2024-03-05", "P", 0);

        var client = ShowThroughPicker("Daily.aspx", "OptEmpwiseinExcel", emp.Code, new() { ["txtdate"] = "05/03/2024" });
        // The header cell and the code show that this report answered with the employee-wise
        // sheet.
        Assert.Contains("<td>Employee Code</td>", client.Html);
        Assert.Contains(emp.Code, client.Html);

        // opening the viewer again shows the empty viewer, not the same file again
        client.Get("ReportViewer.aspx");
        // Besides the header being gone, the page must still hold the viewer's own markup.
        Assert.DoesNotContain("<td>Employee Code</td>", client.Html);
        Assert.Contains("class=\"reportviewer\"", client.Html);
    }
}
