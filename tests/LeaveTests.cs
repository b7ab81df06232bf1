/*
 * Tests leave filing, approval, deletion, opening balances and leave reports against masters
 * inserted straight into the database. Masters creates a company, branch, department, designation
 * and leave type once per process. Employee adds a fresh employee for each test with a code that
 * no other call in the process gets. Tests then act through WebFormsClient sessions of the
 * fixture's default sign-in or of the employee. They check page text, rows in
 * Mst_LeaveApplication, Mst_LeaveOpening and Tran_Attendance, and mail files in the fixture's
 * mailbox folder. The master ids live in static fields guarded by gate, so every test instance
 * shares them.
 */
using System.Data;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>Leave filed by the admin and by the employee, approval, opening balances, leave reports.</summary>
[Collection("site")]
public class LeaveTests(SiteFixture site)
{
    private const string P = "ctl00$ContentPlaceHolder1$";
    /// <summary>
    /// gate makes the once-only check in Masters and the inserts one step, so parallel tests cannot
    /// create the masters twice.
    /// </summary>
    private static readonly object gate = new();
    /// <summary>
    /// These are static because a new instance is built for each test. counter is only changed
    /// through Interlocked.
    /// </summary>
    private static int branchId, companyId, deptId, desigId, leaveTypeId, counter;
    private static string leaveCode;
    private static readonly int year = DateTime.Today.Year;
    /// <summary>
    /// The process id keeps this run's addresses apart from mails left in the mailbox by other
    /// runs.
    /// </summary>
    private string HeadMail => $"head{Environment.ProcessId}@example.com";
    private string BranchMail => $"branch{Environment.ProcessId}@example.com";

    /// <summary>A company, branch, department (its description is the head's e-mail), designation and leave type,
    /// once per run; the admin is given the new company and branch before he signs in.</summary>
    private void Masters()
    {
        lock (gate)
        {
            // leaveTypeId is the last id Masters assigns, so non-zero means the whole set already
            // exists.
            if (leaveTypeId != 0) return;
            // The insert and SCOPE_IDENTITY run in one batch, so the returned value is the
            // identity of that insert. Values bind to @p0, @p1 and so on in order.
            int Id(string sql, params object[] v) => Convert.ToInt32(site.Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", v).Rows[0][0]);
            companyId = Id("INSERT INTO Mst_Company (CompanyName, Address, EmailId) VALUES (@p0, '1 Leave Street', @p1)", "Leave Company", BranchMail);
            branchId = Id("INSERT INTO Mst_Branch (Branch_Name, Address, EmailId, CompanyID) VALUES ('Leave Branch', '1 Leave Street', @p0, @p1)", BranchMail, companyId);
            // The department description holds the head's address, where the first test expects
            // the request mail.
            deptId = Id("INSERT INTO Mst_Department (Dept_Name, Dept_Description) VALUES ('Leave Dept', @p0)", HeadMail);
            desigId = Id("INSERT INTO Mst_Designation (Desig_Name, Desig_Description) VALUES ('Leave Clerk', 'Clerk')");
            // The code is "A" plus the process id modulo 100000, e.g. process 123456 gives
            // "A23456", so it has at most six characters.
            leaveCode = "A" + Environment.ProcessId % 100000;
            leaveTypeId = Id("INSERT INTO Mst_LeaveType (LTypeCode, LTypeName, IsAccrual, Paid) VALUES (@p0, 'Annual Leave', 0, 1)", leaveCode);
            // There is no WHERE, so every Mst_user row gets ",branch" and ",company" appended, and
            // NULL starts as '0', e.g. NULL with branch 17 becomes "0,17". This must run before
            // any sign-in that should see them.
            site.Sql("UPDATE Mst_user SET Branch_per = ISNULL(Branch_per, '0') + ',' + CAST(@p0 AS varchar(10)), Company_per = ISNULL(Company_per, '0') + ',' + CAST(@p1 AS varchar(10))", branchId, companyId);
        }
    }

    /// <summary>A new employee of the leave department; returns his id, code (also card no. and password) and e-mail.</summary>
    private (int id, string code, string mail) Employee(string name)
    {
        Masters();
        // The code is the process id modulo 10000 followed by the counter, e.g. process 4321 on
        // its third call gives "43213".
        string code = $"{Environment.ProcessId % 10000}{Interlocked.Increment(ref counter)}";
        string mail = $"e{code}@example.com";
        var t = site.Sql("INSERT INTO Mst_Employee (EmpName, FatherName, EmpCode, pwd, CardNo, CompanyId, DeptId, DesigId, BranchId, DateofJoin, EmailAddress, active) " +
            "VALUES (@p0, 'Father', @p1, @p1, @p1, @p2, @p3, @p4, @p5, '2020-01-01', @p6, 1); SELECT CAST(SCOPE_IDENTITY() AS int)", name, code, companyId, deptId, desigId, branchId, mail);
        return (Convert.ToInt32(t.Rows[0][0]), code, mail);
    }

    /// <summary>
    /// This writes one opening row for the current year and the class's leave type.
    /// </summary>
    private void Opening(int empId, decimal opening) =>
        site.Sql("INSERT INTO Mst_LeaveOpening (empid, LeaveTypeId, LTypeCode, YearNo, Opening) VALUES (@p0, @p1, @p2, @p3, @p4)", empId, leaveTypeId, leaveCode, year, opening);

    /// <summary>
    /// The date is day first, e.g. D(2, 3) gives "03/02/" plus the year.
    /// </summary>
    private static string D(int month, int day) => $"{day:00}/{month:00}/{DateTime.Today.Year}";

    /// <summary>The text of the mails the mail server stand-in kept for this address.</summary>
    private string Mail(string to)
    {
        // The mailbox is polled up to 20 times, 250 ms apart, about five seconds in all. A mail
        // counts when its text has a "To: " line with the address, and all matches are joined. If
        // none is found, "" is returned and the caller's Contains fails.
        for (int i = 0; i < 20; i++)
        {
            var found = Directory.Exists(site.Mailbox) ? Directory.GetFiles(site.Mailbox).Select(File.ReadAllText).Where(m => m.Contains("To: " + to)).ToList() : new();
            if (found.Count > 0) return string.Join("\n", found);
            Thread.Sleep(250);
        }
        return "";
    }

    /// <summary>The name of the check box of a CheckBoxList item with this value.</summary>
    private static string Item(WebFormsClient c, string list, int value) =>
        Regex.Match(c.Html, "name=\"([^\"]*" + list + "\\$\\d+)\"[^>]*value=\"" + value + "\"").Groups[1].Value;

    [Fact]
    public void AdminFilesLeaveForAnEmployeeAndItIsListed()
    {
        var emp = Employee("Filed Byadmin");
        Opening(emp.id, 10);
        var admin = site.SignIn();
        admin.Get("LeaveApplication.aspx?Empid=" + emp.id);
        // The Empid query must fill the form with that employee, shown here by his code.
        Assert.Equal(emp.code, admin.Value(P + "txtpaycode"));
        admin.Post(P + "cmdsave", new()
        {
            [P + "txtfromdate"] = D(2, 3), [P + "txtdateto"] = D(2, 4), [P + "cboleavename"] = leaveTypeId.ToString(), [P + "txtreason"] = "Wedding",
        });
        Assert.Contains("Leave Application Send Successfully", admin.Html);

        var list = admin.Get("LeaveApplicationList.aspx");
        Assert.Contains("Filed Byadmin", list);
        // The list shows the from date day first, as posted.
        Assert.Contains("03/02/" + year, list);
        Assert.Contains("Wedding", list);
        Assert.Contains("Leave Application Request of Filed Byadmin", Mail(HeadMail));
    }

    [Fact] // with another employee's page open elsewhere, the leave filed goes to its own employee's superior
    public void AdminsLeaveGoesToItsEmployeesSuperiorWhileAnotherHasThePageOpen()
    {
        var first = Employee("First Subordinate");
        var second = Employee("Second Subordinate");
        // Each employee is made the other's superior, so the superior of the wrong employee would
        // give the other id in ApprovedBy.
        site.Sql("UPDATE Mst_Employee SET SuperiourName = @p0 WHERE EmpId = @p1", second.id, first.id);
        site.Sql("UPDATE Mst_Employee SET SuperiourName = @p0 WHERE EmpId = @p1", first.id, second.id);
        var admin = site.SignIn();
        admin.Get("LeaveApplication.aspx?Empid=" + first.id);
        // A separate session opens the other employee's page between the admin's GET and POST, and
        // the application must still follow the admin's own page.
        site.SignIn().Get("LeaveApplication.aspx?Empid=" + second.id);
        admin.Post(P + "cmdsave", new()
        {
            [P + "txtfromdate"] = D(7, 6), [P + "txtdateto"] = D(7, 7), [P + "cboleavename"] = leaveTypeId.ToString(), [P + "txtreason"] = "Visit",
        });
        Assert.Contains("Leave Application Send Successfully", admin.Html);
        Assert.Equal(second.id, Convert.ToInt32(site.Sql("SELECT ApprovedBy FROM Mst_LeaveApplication WHERE Empid = @p0", first.id).Rows[0][0]));
    }

    [Fact]
    public void EmployeeSeesHisBalanceAndApplies()
    {
        var emp = Employee("Self Applier");
        Opening(emp.id, 6);
        var me = site.SignIn(emp.code, emp.code);
        var page = me.Get("Emp_LeaveApplication.aspx");
        // Whitespace before tags is removed so adjacent cells compare as one string: 6.00, 0.00,
        // 6.00 and then the code.
        Assert.Contains("<td>6.00</td><td>0.00</td><td>6.00</td><td>" + leaveCode + "</td>", Regex.Replace(page, "\\s+<", "<"));

        me.Post(P + "cmdsave", new()
        {
            [P + "txtfromdate"] = D(3, 9), [P + "txtdateto"] = D(3, 10), [P + "cboleavename"] = leaveTypeId.ToString(), [P + "txtreason"] = "Exam",
        });
        Assert.Contains("Leave Application Send Successfully", me.Html);
        // Single fails unless exactly one application exists for him.
        var row = site.Sql("SELECT Fromdate, Todate, ApprovedStatus, Reason FROM Mst_LeaveApplication WHERE Empid = @p0", emp.id).Rows.Cast<DataRow>().Single();
        Assert.Equal(new DateTime(year, 3, 9), Convert.ToDateTime(row["Fromdate"]));
        Assert.Equal(new DateTime(year, 3, 10), Convert.ToDateTime(row["Todate"]));
        Assert.Equal("UnApproved", row["ApprovedStatus"]);

        // An empty date is refused: nothing more is stored.
        me.Get("Emp_LeaveApplication.aspx");
        // This posts an empty from date with valid other fields.
        me.Post(P + "cmdsave", new() { [P + "txtfromdate"] = "", [P + "txtdateto"] = D(3, 12), [P + "cboleavename"] = leaveTypeId.ToString() });
        Assert.DoesNotContain("Leave Application Send Successfully", me.Html);
        // The refused post must not add a second row.
        Assert.Single(site.Sql("SELECT RwId FROM Mst_LeaveApplication WHERE Empid = @p0", emp.id).Rows.Cast<DataRow>());
    }

    [Fact] // with another employee's page open, an employee's application is saved under him
    public void EmployeesApplicationIsHisOwnWhileAnotherHasThePageOpen()
    {
        var first = Employee("First Opener");
        var second = Employee("Second Opener");
        var me = site.SignIn(first.code, first.code);
        me.Get("Emp_LeaveApplication.aspx");
        site.SignIn(second.code, second.code).Get("Emp_LeaveApplication.aspx");
        me.Post(P + "cmdsave", new()
        {
            [P + "txtfromdate"] = D(6, 3), [P + "txtdateto"] = D(6, 4), [P + "cboleavename"] = leaveTypeId.ToString(), [P + "txtreason"] = "Moving",
        });
        Assert.Contains("Leave Application Send Successfully", me.Html);
        Assert.Single(site.Sql("SELECT RwId FROM Mst_LeaveApplication WHERE Empid = @p0", first.id).Rows.Cast<DataRow>());
        // The other session must not have had the application stored under its employee.
        Assert.Empty(site.Sql("SELECT RwId FROM Mst_LeaveApplication WHERE Empid = @p0", second.id).Rows);
    }

    /// <summary>An application for two days whose attendance rows exist (absent); returns its RwId.</summary>
    private int Application((int id, string code, string mail) emp, int month, int day)
    {
        // Absent rows are made for day, day+1 and day+2, while the application covers only the
        // first two. The third day shows whether approval stays inside the range, e.g. (4, 6)
        // inserts the 6th to 8th and applies for the 6th and 7th. A day near the month's end
        // throws when building the date.
        for (int d = day; d <= day + 2; d++)
            site.Sql("INSERT INTO Tran_Attendance (EmpId, DateOffice, Status, AbsentValue) VALUES (@p0, @p1, 'A', 1)", emp.id, new DateTime(year, month, d));
        // The application starts UnApproved with ApprovedBy 1, so approval is done by a page post.
        return Convert.ToInt32(site.Sql("INSERT INTO Mst_LeaveApplication (Empid, leaveid, ApplicationDate, Fromdate, Todate, Reason, Dur1, Dur2, Dur3, Dur4, ApprovedStatus, ApprovedBy) " +
            "VALUES (@p0, @p1, GETDATE(), @p2, @p3, 'Travel', '', '', '', 'Full Day', 'UnApproved', 1); SELECT CAST(SCOPE_IDENTITY() AS int)",
            emp.id, leaveTypeId, new DateTime(year, month, day), new DateTime(year, month, day + 1)).Rows[0][0]);
    }

    private void Approve(WebFormsClient admin, int rwId)
    {
        admin.Get("LeaveApproval.aspx?RowId=" + rwId);
        // cboStatus and Txtremark go with the save, and the page then returns to the application
        // list.
        admin.Post(P + "cmdsave", new() { [P + "cboStatus"] = "Approved", [P + "Txtremark"] = "Enjoy" });
    }

    [Fact]
    public void ApprovalMarksTheDaysAndMailsTheEmployee()
    {
        var emp = Employee("Approved Person");
        int rwId = Application(emp, 4, 6);
        var admin = site.SignIn();
        Approve(admin, rwId);
        Assert.EndsWith("LeaveApplicationList.aspx", admin.Url.AbsolutePath);

        Assert.Equal("Approved", site.Sql("SELECT ApprovedStatus FROM Mst_LeaveApplication WHERE RwId = @p0", rwId).Rows[0][0]);
        // RTRIM and ISNULL make an unset or padded LeaveCode compare as "". Convert.ToDecimal
        // expects LeaveValue to be set even on the day outside the leave.
        var days = site.Sql("SELECT DAY(DateOffice) AS d, RTRIM(ISNULL(LeaveCode, '')) AS code, LeaveValue FROM Tran_Attendance WHERE EmpId = @p0 ORDER BY DateOffice", emp.id)
            .Rows.Cast<DataRow>().Select(r => $"{r["d"]}:{r["code"]}:{Convert.ToDecimal(r["LeaveValue"]):0.0}").ToList();
        // Only the two applied days take the leave code and 1.0; the 8th stays without a code at
        // 0.0.
        Assert.Equal(new[] { $"6:{leaveCode}:1.0", $"7:{leaveCode}:1.0", "8::0.0" }, days);
        Assert.Contains("Status :Approved", Mail(emp.mail));
    }

    [Fact] // a ticked application is deleted from the admin's list, another from the department head's list
    public void TickedApplicationsAreDeletedFromTheLists()
    {
        var emp = Employee("Ticked Person");
        var head = Employee("Dept Head");
        // The head's address is set to the department's description, the department the ticked
        // employee belongs to.
        site.Sql("UPDATE Mst_Employee SET EmailAddress = @p0 WHERE EmpId = @p1", HeadMail, head.id);
        int first = Application(emp, 9, 2), second = Application(emp, 9, 9);
        // The box is the cbRows check box whose cell is followed by a link to this application's
        // approval page, so the right RwId is ticked. link is a regex, hence the escaped "?".
        string Box(WebFormsClient c, string link) => Regex.Match(c.Html, "name=\"([^\"]*cbRows)\"[^<]*</td>\\s*<td><a href=\"" + link + "\"").Groups[1].Value;

        var admin = site.SignIn();
        admin.Get("LeaveApplicationList.aspx");
        admin.Post(P + "Btnadd", new() { [Box(admin, "LeaveApproval.aspx\\?RowId=" + first)] = "on" });
        Assert.EndsWith("LeaveApplicationList.aspx", admin.Url.AbsolutePath);

        var me = site.SignIn(head.code, head.code);
        me.Get("empLeaveApplicationList.aspx");
        me.Post(P + "Btnadd", new() { [Box(me, "empLeaveApproval.aspx\\?RowId=" + second)] = "on" });
        Assert.EndsWith("empLeaveApplicationList.aspx", me.Url.AbsolutePath);
        // Both deletions must have removed their rows.
        Assert.Empty(site.Sql("SELECT RwId FROM Mst_LeaveApplication WHERE RwId IN (@p0, @p1)", first, second).Rows);
    }

    /// <summary>Opens LeaveBalance_Entry.aspx and gives the opening box of the leave type: Label1, 3, 4, 5, 6, 8 go with txt1 to txt6.</summary>
    private string OpeningBox(WebFormsClient admin, string code)
    {
        admin.Get("LeaveBalance_Entry.aspx");
        // The label whose text is the leave code is found, and its place in the list gives the
        // box, e.g. Label4 is at index 2 and gives "txt3". A label not in the list gives "txt0",
        // and the assert fails.
        string label = Regex.Match(admin.Html, "id=\"[^\"]*_(Label\\d)\"[^>]*>" + code + "<").Groups[1].Value;
        string box = "txt" + (Array.IndexOf(new[] { "Label1", "Label3", "Label4", "Label5", "Label6", "Label8" }, label) + 1);
        Assert.True(box != "txt0", "no opening box shows leave type " + code + " on " + admin.Url);
        return box;
    }

    [Fact]
    public void OpeningBalanceEnteredIsTheBalanceTheEmployeeSees()
    {
        var emp = Employee("Opening Holder");
        var admin = site.SignIn();
        string box = OpeningBox(admin, leaveCode);
        // Posting the optFewEmployee radio as the event target makes the page show the employee
        // check list that Item reads next.
        admin.Post(null, new() { [P + "emp"] = "optFewEmployee" }, P + "optFewEmployee");
        // cmdchangeshift saves the opening in the chosen box for the ticked employee.
        admin.Post(P + "cmdchangeshift", new() { [P + box] = "7.5", [Item(admin, "chkemployeelist", emp.id)] = emp.id.ToString() });

        Assert.Equal(7.5m, Convert.ToDecimal(site.Sql("SELECT Opening FROM Mst_LeaveOpening WHERE empid = @p0 AND LeaveTypeId = @p1 AND YearNo = @p2", emp.id, leaveTypeId, year).Rows[0][0]));
        var me = site.SignIn(emp.code, emp.code);
        var page = Regex.Replace(me.Get("Emp_LeaveApplication.aspx"), "\\s+<", "<");
        // The employee's balance table must show the entered opening, 7.5, as 7.50.
        Assert.Contains("<td>7.50</td><td>0.00</td><td>7.50</td><td>" + leaveCode + "</td>", page);
    }

    [Fact] // a leave type that carries forward: each employee opens with the entered value plus his own balance of last year
    public void OpeningAddsEachEmployeesOwnCarriedBalance()
    {
        var first = Employee("Carry Four");
        var second = Employee("Carry One");
        string code = leaveCode + "C";
        // The second leave type has IsAccrual 1. Last year's openings of 4 and 1.5 are then
        // inserted for it.
        int typeId = Convert.ToInt32(site.Sql("INSERT INTO Mst_LeaveType (LTypeCode, LTypeName, IsAccrual, Paid) VALUES (@p0, 'Carried Leave', 1, 1); SELECT CAST(SCOPE_IDENTITY() AS int)", code).Rows[0][0]);
        foreach (var (id, balance) in new[] { (first.id, 4m), (second.id, 1.5m) })
            site.Sql("INSERT INTO Mst_LeaveOpening (empid, LeaveTypeId, LTypeCode, YearNo, Opening) VALUES (@p0, @p1, @p2, @p3, @p4)", id, typeId, code, year - 1, balance);
        var admin = site.SignIn();
        string box = OpeningBox(admin, code);
        admin.Post(null, new() { [P + "emp"] = "optFewEmployee" }, P + "optFewEmployee");
        admin.Post(P + "cmdchangeshift", new()
        {
            [P + box] = "10", [Item(admin, "chkemployeelist", first.id)] = first.id.ToString(), [Item(admin, "chkemployeelist", second.id)] = second.id.ToString(),
        });

        var openings = new[] { first.id, second.id }.Select(id => Convert.ToDecimal(site.Sql("SELECT Opening FROM Mst_LeaveOpening WHERE empid = @p0 AND LeaveTypeId = @p1 AND YearNo = @p2", id, typeId, year).Rows[0][0]));
        // Each entered 10 has that employee's own balance added: 10 + 4 = 14 and 10 + 1.5 = 11.5.
        Assert.Equal(new[] { 14m, 11.5m }, openings);
    }

    [Fact]
    public void LeaveReportShowsTheTransactionsAndExports()
    {
        var emp = Employee("Reported Person");
        int rwId = Application(emp, 5, 11);
        var admin = site.SignIn();
        Approve(admin, rwId);

        WebFormsClient Report(string report)
        {
            // Each report gets its own new session, picks the few-employees option and asks for
            // the whole current year for this employee.
            var c = site.SignIn();
            c.Get("LeaveReport.aspx");
            c.Post(null, new() { [P + "emp"] = "optFewEmployee" }, P + "optFewEmployee");
            c.Post(P + "cmdShowReport", new()
            {
                [P + "txtdate"] = $"01/01/{year}", [P + "txttodate"] = $"31/12/{year}", [P + "report"] = report,
                [Item(c, "chkemployeelist", emp.id)] = emp.id.ToString(),
            });
            return c;
        }

        var tran = Report("OptLeaveTran");
        // The transaction report ends on a URL whose path contains ReportViewer.
        Assert.Contains("ReportViewer", tran.Url.AbsolutePath);
        Assert.Contains("Reported Person", tran.Html);
        Assert.Contains($"11/05/{year}", tran.Html);
        Assert.Contains($"12/05/{year}", tran.Html);
        // The approved leave appears as the code, " / " and 1.00.
        Assert.Contains(leaveCode + " / 1.00", tran.Html);

        var excel = Report("Rdlwp");
        // The Rdlwp choice returns an HTML table with a cell for the employee.
        Assert.Contains("<td>Reported Person</td>", excel.Html);
        var pdf = Report("RadioButton2");
        // The RadioButton2 choice returns a PDF, checked by its opening and closing markers.
        Assert.StartsWith("%PDF", pdf.Html);
        Assert.EndsWith("%%EOF", pdf.Html.TrimEnd());
    }

    [Fact]
    public void LwpReportSpansTheYearEndAndKeepsToTheTickedEmployee()
    {
        var emp = Employee("Year End Person");
        var other = Employee("Other Absent Person");
        // Both employees are absent on 20 December of last year and 10 January of this year, one
        // day on each side of the year end.
        foreach (int id in new[] { emp.id, other.id })
            foreach (var day in new[] { new DateTime(year - 1, 12, 20), new DateTime(year, 1, 10) })
                site.Sql("INSERT INTO Tran_Attendance (EmpId, DateOffice, Status, PresentValue, AbsentValue) VALUES (@p0, @p1, 'A', 0, 1)", id, day);
        var c = site.SignIn();
        c.Get("LeaveReport.aspx");
        c.Post(null, new() { [P + "emp"] = "optFewEmployee" }, P + "optFewEmployee");
        c.Post(P + "cmdShowReport", new()
        {
            [P + "txtdate"] = $"15/12/{year - 1}", [P + "txttodate"] = $"15/01/{year}", [P + "report"] = "Rdlwp",
            [Item(c, "chkemployeelist", emp.id)] = emp.id.ToString(),
        });
        // The pattern is the name cell, any one cell, then 2 with optional zeros, e.g. "2" or
        // "2.00": both absences count across the year end.
        Assert.Matches("<td>Year End Person</td><td>[^<]*</td><td>2(\\.0+)?</td>", c.Html);
        // The absent employee who was not ticked must not appear.
        Assert.DoesNotContain("Other Absent Person", c.Html);
    }
}
