/*
 * Drives an employee's salary set-up, the monthly payroll run and the salary reports through the
 * site's pages, as the admin would. The first instance signs up one company per test process and
 * keeps it in static fields that every test shares. Each test then inserts its own employees and
 * attendance rows straight into that company's database, sets up pay through the pay set-up pages,
 * and runs or reports the month. The tests check the stored paid-salary rows and the rendered
 * pages against amounts worked out from the set-up and the attendance.
 */
using System.Data;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>An employee's salary set-up, the monthly payroll run and the salary reports and payslips.
/// The tests use a company of their own (signed up once) whose pay heads are defined on Company.aspx.</summary>
[Collection("site")]
public class PayrollTests
{
    /// <summary>
    /// Prefix of the server-side names of controls inside the master page's content area; it is
    /// joined to a control id to form a posted field name.
    /// </summary>
    private const string P = "ctl00$ContentPlaceHolder1$";
    private const string AdminPassword = "secret10";
    /// <summary>
    /// Guards the one-time sign-up, because xUnit creates a new instance of the class for every
    /// test.
    /// </summary>
    private static readonly object SetUpLock = new();
    /// <summary>
    /// Null until the first instance signs up; afterwards it holds the signed-up company name that
    /// Admin and Sql use.
    /// </summary>
    private static string company;
    /// <summary>
    /// Ids of the organisation rows SetUpCompany inserts, which Employee writes into each new
    /// employee.
    /// </summary>
    private static int companyId, branchId, deptId, desigId, shiftId;
    private readonly SiteFixture site;

    private record Emp(int Id, string Code, string Name);

    public PayrollTests(SiteFixture site)
    {
        this.site = site;
        lock (SetUpLock)
        {
            // The null check inside the lock makes only the first constructor sign up, so every
            // later test reuses the same company and its pay heads.
            if (company == null) company = SetUpCompany();
        }
    }

    /// <summary>A company whose pay heads are Basic, HRA (additions), Canteen (deduction) and Union fee (fixed deduction), PF 12 %,
    /// with a branch, department, designation and a nine-hour shift.</summary>
    private string SetUpCompany()
    {
        // The process id keeps the company name unique for each run of the test process, so a
        // rerun does not collide with an earlier sign-up.
        string name = "pay" + Environment.ProcessId;
        // The sign-up's first message must be the success text; otherwise the tests stop here.
        Assert.Equal("Account Successfully Created", site.SignUp(name, "admin", AdminPassword).FirstOrDefault());
        var admin = site.SignIn("admin", AdminPassword, name);
        admin.Get("Company.aspx?RowId=0");
        // Saving the company page names the pay heads that Paysetup.aspx later offers, and sets
        // the PF rate that Pick checks. The fifth fixed-deduction name is posted blank.
        admin.Post(admin.Name("cmdsave"), new()
        {
            [P + "txtComname"] = "Pay Works", [P + "txtpf"] = "12", [P + "txtadd1"] = "Basic", [P + "txtadd2"] = "HRA",
            [P + "txtsub1"] = "Canteen", [P + "txtFDed1"] = "Union fee", [P + "txtFDed5"] = "",
        });
        // Reads back the new company's id by its name, because the company page returns no id.
        companyId = Id(site.SqlOn(name, "SELECT CompanyId FROM Mst_company WHERE CompanyName = 'Pay Works'"));
        branchId = Id(site.SqlOn(name, "INSERT INTO Mst_Branch (Branch_Name, CompanyId) VALUES ('Pay Branch', @p0); SELECT SCOPE_IDENTITY()", companyId));
        deptId = Id(site.SqlOn(name, "INSERT INTO Mst_Department (Dept_Name) VALUES ('Accounts'); SELECT SCOPE_IDENTITY()"));
        desigId = Id(site.SqlOn(name, "INSERT INTO Mst_Designation (Desig_Name) VALUES ('Cashier'); SELECT SCOPE_IDENTITY()"));
        shiftId = Id(site.SqlOn(name, "INSERT INTO Mst_Shift (ShiftCode, ShiftName, StartTime, EndTime, ShiftDuration) VALUES ('GEN', 'General', 9.00, 18.00, 9.00); SELECT SCOPE_IDENTITY()"));
        // Appends the new branch to the branch permissions of every user row, so the admin may see
        // employees of that branch.
        site.SqlOn(name, "UPDATE Mst_user SET Branch_per = Branch_per + ',' + @p0", branchId.ToString());
        return name;
    }

    /// <summary>
    /// Reads the first column of the first row, as returned by a SELECT or by SCOPE_IDENTITY.
    /// </summary>
    private static int Id(DataTable t) => Convert.ToInt32(t.Rows[0][0]);
    /// <summary>
    /// Signs in afresh on every call, so each call gets a separate session.
    /// ASalarySetUpIsListedAndReloads relies on this to act as two admins.
    /// </summary>
    private WebFormsClient Admin() => site.SignIn("admin", AdminPassword, company);
    private DataTable Sql(string sql, params object[] values) => site.SqlOn(company, sql, values);

    private Emp Employee(string tag)
    {
        // Builds the employee code from the tag plus the tick count modulo 100000, so employees
        // created in different tests get different codes.
        string code = "P" + tag + (Environment.TickCount % 100000);
        string name = "Pay " + tag + " " + code;
        // The code is used as password and card number too, which lets a test sign in as the
        // employee with the code for both.
        int id = Id(Sql("INSERT INTO Mst_Employee (EmpName, FatherName, EmpCode, pwd, CardNo, CompanyId, DeptId, DesigId, BranchId, ShiftId, ShiftCode, " +
                        "DateofJoin, active, ReginDate, TourAmt) VALUES (@p0, 'Father of ' + @p0, @p1, @p1, @p1, @p2, @p3, @p4, @p5, @p6, 'GEN', '2024-01-01', 1, '', '0'); SELECT SCOPE_IDENTITY()",
                        name, code, companyId, deptId, desigId, branchId, shiftId));
        return new Emp(id, code, name);
    }

    /// <summary>Sets up the employee's salary as the admin does: the pay set-up list, Add, pick him in the grid, fill in the heads, Save.</summary>
    private static void SetUpSalary(WebFormsClient admin, Emp e, string basic, string hra)
    {
        Pick(admin, e);
        Save(admin, e, basic, hra);
    }

    private static void Pick(WebFormsClient admin, Emp e)
    {
        // Add on the list page is expected to move to Paysetup.aspx, where a grid offers the
        // employees to pick.
        admin.Get("PaySetupList.aspx");
        admin.Post(admin.Name("BtnAdd"));
        Assert.EndsWith("/Paysetup.aspx", admin.Url.AbsolutePath);
        // Finds the grid row whose cell text is the employee's code and captures the postback
        // target and its empid$N argument from that row's link. The pattern accepts the quotes
        // either raw or as the &#39; entity.
        var pick = Regex.Match(admin.Html, "<tr[^>]*>(?:(?!</tr>).)*?__doPostBack\\((?:&#39;|')([^&']+)(?:&#39;|'),(?:&#39;|')(empid\\$\\d+)(?:(?!</tr>).)*?>" + e.Code + "<", RegexOptions.Singleline);
        Assert.True(pick.Success, "the employee is offered in the grid");
        // Replays the picked row's postback as event target and argument, which loads the employee
        // into the set-up form.
        admin.Post(null, null, pick.Groups[1].Value, pick.Groups[2].Value);
        // Checks that the postback filled in the right employee, that the company's Basic head
        // label shows, and that the PF rate comes from the company's 12.
        Assert.Equal(e.Name, admin.Value(P + "txtempname"));
        Assert.Contains(">Basic<", admin.Html);
        Assert.StartsWith("12", admin.Value(P + "txtpf"));
    }

    private static void Save(WebFormsClient admin, Emp e, string basic, string hra)
    {
        // Basic and HRA vary per test. Canteen 310, union fee 500, PF ticked and the monthly rate
        // are fixed, so every expected amount in the tests is built from these.
        admin.Post(admin.Name("cmdsave"), new()
        {
            [P + "txtadd1"] = basic, [P + "txtadd2"] = hra, [P + "ChkIsPF1"] = "on", [P + "txtded1"] = "310", [P + "TxtFDed1"] = "500",
            [P + "txtpfno"] = "PF-" + e.Code, [P + "payrate"] = "RdMonthly",
        });
        // A successful save returns to the list page; a page that stays means the save was
        // refused.
        Assert.EndsWith("/PaySetupList.aspx", admin.Url.AbsolutePath);
    }

    /// <summary>June 2024 (30 days) as the attendance holds it: present, tour (leave code TR), weekly off and absent days.</summary>
    private void June(Emp e, int present, int tour, int weekOff)
    {
        for (int d = 1; d <= 30; d++)
        {
            // Fills the days in blocks: the first present days are P, then tour days TR, then
            // weekly offs WO, and the rest A. For 18, 2 and 4 that gives days 1–18 P, 19–20 TR,
            // 21–24 WO and 25–30 A.
            string kind = d <= present ? "P" : d <= present + tour ? "TR" : d <= present + tour + weekOff ? "WO" : "A";
            // Only the TR rows carry a leave code and a leave amount of 1. The payroll counts
            // these as paid tour days.
            Sql("INSERT INTO Tran_Attendance (EmpId, DateOffice, Status, PresentValue, AbsentValue, WO_Value, Holiday_Value, LeaveCode, LeaveAmount, HoursWorked, OtDuration) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 0, @p6, @p7, 0, 0)",
                e.Id, new DateTime(2024, 6, d), kind, kind == "P" ? 1 : 0, kind == "A" ? 1 : 0, kind == "WO" ? 1 : 0, kind == "TR" ? "TR" : null, kind == "TR" ? 1 : 0);
        }
    }

    /// <summary>Runs the payroll of June 2024 for every employee with a set-up, from Rpt_Salary_Attendance.aspx.</summary>
    private static void RunJune(WebFormsClient admin)
    {
        admin.Get("Rpt_Salary_Attendance.aspx");
        // The run is asked for the month by its first day, written day-first.
        admin.Post(admin.Name("cmdShowReport"), new() { [P + "txtdate"] = "01/06/2024" });
        // The run must report completion; the tests then read its rows from Tran_PaidSalaryDetail.
        Assert.Contains("Salary Process Complete", admin.Html);
    }

    /// <summary>
    /// Covers listing, reloading, editing and deleting one set-up, and checks that a picker in
    /// another session does not leak into this save.
    /// </summary>
    [Fact]
    public void ASalarySetUpIsListedAndReloads()
    {
        var admin = Admin();
        var e = Employee("S");
        var other = Employee("O");
        Pick(admin, e);
        // A second session picks a different employee between this session's pick and save. The
        // empty detail check below shows the save wrote only the employee this session picked.
        Pick(Admin(), other);      // another admin picks another employee meanwhile
        Save(admin, e, "30000", "6000");
        Assert.Empty(Sql("SELECT * FROM Mst_SalaryDetail WHERE EmpId = @p0", other.Id).Rows);

        // Takes the list row that holds the employee's code, so the name, department and
        // designation checks look only at that row.
        var row = Regex.Match(admin.Html, "<tr[^>]*>(?:(?!</tr>).)*>" + e.Code + "<(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
        Assert.Contains(e.Name, row);
        Assert.Contains("Accounts", row);
        Assert.Contains("Cashier", row);

        admin.Get("Paysetup.aspx?RowId=" + e.Id);
        // Reloaded amounts come back with two decimals, so 30000 shows as 30000.00.
        Assert.Equal("30000.00", admin.Value(P + "txtadd1"));
        Assert.Equal("6000.00", admin.Value(P + "txtadd2"));
        Assert.Equal("310.00", admin.Value(P + "txtded1"));
        Assert.Equal("500.00", admin.Value(P + "TxtFDed1"));
        Assert.Equal("PF-" + e.Code, admin.Value(P + "txtpfno"));
        Assert.NotNull(admin.Value(P + "ChkIsPF1"));
        Assert.Equal("RdMonthly", admin.Value(P + "payrate"));

        // Only Basic is posted; the union fee check after the reload shows the other heads
        // survived the edit.
        admin.Post(admin.Name("cmdsave"), new() { [P + "txtadd1"] = "31000" });      // edit
        Assert.EndsWith("/PaySetupList.aspx", admin.Url.AbsolutePath);
        admin.Get("Paysetup.aspx?RowId=" + e.Id);
        Assert.Equal("31000.00", admin.Value(P + "txtadd1"));
        Assert.Equal("500.00", admin.Value(P + "TxtFDed1"));

        admin.Get("PaySetupList.aspx");                                               // delete
        // Finds the row check box whose name ends in cbRows and that comes before the code in the
        // same row, then ticks only that one for the delete.
        string box = Regex.Match(admin.Html, "name=\"([^\"]*cbRows)\"(?:(?!</tr>).)*>" + e.Code + "<", RegexOptions.Singleline).Groups[1].Value;
        admin.Post(admin.Name("BtnDel"), new() { [box] = "on" });
        Assert.DoesNotContain(">" + e.Code + "<", admin.Html);
        // The delete must also remove the employee's stored salary detail, not only the list row.
        Assert.Empty(Sql("SELECT * FROM Mst_SalaryDetail WHERE EmpId = @p0", e.Id).Rows);
    }

    [Fact] // an edit saved with a blank amount box keeps the employee's set-up
    public void AnEditWithABlankAmountKeepsTheSetUp()
    {
        var admin = Admin();
        var e = Employee("B");
        SetUpSalary(admin, e, "30000", "6000");
        admin.Get("Paysetup.aspx?RowId=" + e.Id);
        admin.Post(admin.Name("cmdsave"), new() { [P + "txtadd2"] = "" });
        // Basic, which was not blanked, must still be stored as 30000 after the HRA box is posted
        // empty.
        Assert.Equal(30000m, Convert.ToDecimal(Sql("SELECT Addition1 FROM Mst_SalaryDetail WHERE EmpId = @p0", e.Id).Rows[0][0]));
    }

    /// <summary>
    /// Checks every head of the month's pay against the set-up and attendance, and that running the
    /// month twice keeps a single paid row.
    /// </summary>
    [Fact]
    public void ThePayrollRunPaysTheMonthFromAttendanceAndSetUp()
    {
        var admin = Admin();
        var e = Employee("R");
        SetUpSalary(admin, e, "30000", "6000");
        // A tour amount of 150 a day pays the two TR days as 300 under Addition10.
        Sql("UPDATE Mst_Employee SET TourAmt = '150' WHERE EmpId = @p0", e.Id);
        June(e, present: 18, tour: 2, weekOff: 4);   // 6 days absent

        RunJune(admin);
        // The Single check below proves the second run replaced the first run's row rather than
        // adding a second one.
        RunJune(admin);   // a second run replaces the month's pay; the tour allowance stays

        var paid = Sql("SELECT * FROM Tran_PaidSalaryDetail WHERE EmpId = @p0 AND MonthNo = 6 AND YearNo = 2024", e.Id);
        Assert.Single(paid.Rows);
        var r = paid.Rows[0];
        decimal D(string c) => Convert.ToDecimal(r[c]);
        // Monthly rates: a head pays rate / 30 * the 24 paid days (18 present + 4 weekly off + 2 tour).
        Assert.Equal(24m, D("PayDays"));
        Assert.Equal(6m, D("Absent"));
        Assert.Equal(24000m, D("Addition1_Paid"));
        Assert.Equal(4800m, D("Addition2_Paid"));
        Assert.Equal(300m, D("Addition10_Paid"));      // tour allowance: 2 tour days at 150
        // PF is 12 % of the basic actually paid: 24000 × 0.12 = 2880.
        Assert.Equal(2880m, D("PF_Ded"));               // 12 % of the basic paid
        Assert.Equal(248m, D("Ded1_Ded"));              // canteen 310 / 30 * 24
        Assert.Equal(500m, D("FDed1"));                 // union fee, fixed
        // Earnings are 24000 + 4800 + 300 = 29100, deductions are 2880 + 248 + 500 = 3628, and net
        // pay is 29100 − 3628 = 25472.
        Assert.Equal(29100m, D("Tota_Earning"));
        Assert.Equal(3628m, D("Total_Ded"));
        Assert.Equal(25472m, D("NetPay"));
        Assert.Equal("Twenty Five Thousand Four Hundred and Seventy Two", r["AmtInWord"].ToString());
    }

    /// <summary>
    /// Two instalments fall in the run month and one falls in the same month of the next year; only
    /// the first two may be deducted and marked paid.
    /// </summary>
    [Fact]
    public void EveryLoanInstalmentOfTheMonthIsDeductedAndOnlyTheMonthsArePaid()
    {
        var admin = Admin();
        var e = Employee("L");
        SetUpSalary(admin, e, "30000", "6000");
        June(e, present: 22, tour: 0, weekOff: 8);
        int advance = Id(Sql("INSERT INTO mst_loan (loan_Name, loan_type) VALUES ('Advance', 1); SELECT SCOPE_IDENTITY()"));
        int vehicle = Id(Sql("INSERT INTO mst_loan (loan_Name, loan_type) VALUES ('Vehicle', 1); SELECT SCOPE_IDENTITY()"));
        const string Instalment = "INSERT INTO Loan_Transaction (Empid, LoanId, On_Date, Amount, IsPaid) VALUES (@p0, @p1, @p2, @p3, 0); SELECT SCOPE_IDENTITY()";
        Sql(Instalment, e.Id, advance, new DateTime(2024, 6, 5), 1000m);
        Sql(Instalment, e.Id, vehicle, new DateTime(2024, 6, 10), 500m);
        int nextYear = Id(Sql(Instalment, e.Id, advance, new DateTime(2025, 6, 5), 1000m));

        RunJune(admin);

        var paid = Sql("SELECT FDed5 FROM Tran_PaidSalaryDetail WHERE EmpId = @p0 AND MonthNo = 6 AND YearNo = 2024", e.Id);
        // The month's instalments 1000 + 500 are summed into FDed5 as 1500.
        Assert.Equal(1500m, Convert.ToDecimal(paid.Rows[0]["FDed5"]));
        Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM Loan_Transaction WHERE Empid = @p0 AND IsPaid = 1", e.Id).Rows[0][0]));
        // The instalment dated a year later stays unpaid, so the run matches on year as well as
        // month.
        Assert.Equal(0, Convert.ToInt32(Sql("SELECT IsPaid FROM Loan_Transaction WHERE TranID = @p0", nextYear).Rows[0][0]));
    }

    /// <summary>
    /// A periodic run posted without its dates must be refused and leave the earlier run's row in
    /// place.
    /// </summary>
    [Fact]
    public void APeriodicRunWithoutDatesKeepsTheMonthsPay()
    {
        var admin = Admin();
        var e = Employee("K");
        SetUpSalary(admin, e, "30000", "6000");
        June(e, present: 22, tour: 0, weekOff: 8);
        RunJune(admin);

        admin.Get("Rpt_Salary_Attendance.aspx");
        // Choosing the periodic option posts back on its radio button, which must reveal the
        // from-date box checked next.
        admin.Post(null, new() { [P + "txtdate"] = "01/06/2024", [P + "period"] = "rdPerodic" }, P + "rdPerodic");
        Assert.Contains(P + "txtfromdates", admin.Html);
        admin.Post(admin.Name("cmdShowReport"));

        Assert.Contains("Please select from Date", admin.Html);
        // Still exactly one paid row for the month, the one from the first run.
        Assert.Single(Sql("SELECT * FROM Tran_PaidSalaryDetail WHERE EmpId = @p0 AND MonthNo = 6 AND YearNo = 2024", e.Id).Rows);
    }

    /// <summary>
    /// The admin's payslip report lists both employees. The employee's own payslip and ESI pages
    /// show only his own pay.
    /// </summary>
    [Fact]
    public void TheSalaryReportAndTheEmployeesOwnPayslipShowThePay()
    {
        var admin = Admin();
        var e1 = Employee("A");
        var e2 = Employee("B");
        SetUpSalary(admin, e1, "30000", "6000");
        SetUpSalary(admin, e2, "15000", "3000");
        June(e1, present: 22, tour: 0, weekOff: 8);    // whole month paid: 36000 - 3600 PF - 310 - 500 = 31590
        June(e2, present: 22, tour: 0, weekOff: 8);    // 18000 - 1800 - 310 - 500 = 15390
        RunJune(admin);

        admin.Get("SalaryReport.aspx");
        // This report takes the month as month/year rather than a full date.
        admin.Post(admin.Name("cmdShowReport"), new() { [P + "txtdate"] = "06/2024", [P + "report"] = "Rdpayslip" });
        Assert.EndsWith("/ReportViewer.aspx", admin.Url.AbsolutePath);
        // The pattern requires the net pay to follow the code inside the same table row.
        Assert.Matches(">" + e1.Code + "<(?:(?!</tr>).)*>31590", admin.Html);
        Assert.Matches(">" + e2.Code + "<(?:(?!</tr>).)*>15390", admin.Html);

        // Signs in as the employee, whose login and password are both his code.
        var employee = site.SignIn(e1.Code, e1.Code, company);
        employee.Get("Emp_Payslip.aspx");
        employee.Post(employee.Name("cmdShowReport"), new() { [P + "txtdate"] = "06/2024", [P + "report"] = "Rdpayslip" });
        Assert.EndsWith("/Emp_ReportViewer.aspx", employee.Url.AbsolutePath);
        Assert.Matches(">" + e1.Code + "<(?:(?!</tr>).)*>31590", employee.Html);
        // The other employee's code must not appear anywhere on his own payslip.
        Assert.DoesNotContain(e2.Code, employee.Html);

        employee.Get("Emp_Payslip.aspx");
        employee.Post(employee.Name("cmdShowReport"), new() { [P + "txtdate"] = "06/2024", [P + "report"] = "RdEsi" });
        Assert.EndsWith("/Emp_ReportViewer.aspx", employee.Url.AbsolutePath);
        Assert.Contains(e1.Code, employee.Html);
    }
}
