/*
 * Drives the site's account flows over HTTP through the shared SiteFixture. Each test signs in
 * with a WebFormsClient, reads the rendered HTML or posts back by control name, and then checks
 * the outcome in the pages and directly in the company database or selmeliowebuser through
 * site.Sql and site.SqlOn. Tests in the "site" collection share one started site and the company
 * the fixture signed up. Rows a test adds carry the Run suffix, so their names stay distinct for
 * this process. AddUser copies the admin's permission columns, so a new login sees the same
 * organisation as the admin.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>Sign-up, sign-in and sign-out, the dashboard, changing and recovering a password.</summary>
[Collection("site")]
public class SignInTests(SiteFixture site)
{
    /// <summary>
    /// The process id as text, appended to logins, names, codes and card numbers; e.g. process 4321
    /// gives login "pw4321" and employee codes "D43211" to "D43213".
    /// </summary>
    private static readonly string Run = Environment.ProcessId.ToString();

    /// <summary>The text of the element whose id ends with the control's id (master pages prefix ids).</summary>
    private static string Text(string html, string id) =>
        Regex.Match(html, "id=\"[^\"]*" + id + "\"[^>]*>([^<]*)<").Groups[1].Value.Trim();

    /// <summary>The UniqueID a link button posts back as __EVENTTARGET.</summary>
    private static string Target(string html, string id) =>
        Regex.Match(html, "__doPostBack\\(&#39;([^&']*" + id + ")&#39;|__doPostBack\\('([^']*" + id + ")'").Groups.Values.Skip(1).First(g => g.Success).Value;

    /// <summary>Adds a login user with the admin's rights (and its own branch list) to the company database.</summary>
    private void AddUser(string login, string password, string branchPer = null)
    {
        // Reads the permission columns from the admin row that the fixture's sign-up created;
        // Rows[0] throws if that row is absent.
        var admin = site.Sql("select per, Branch_per, Company_per from Mst_user where User_Login_Id=@p0", SiteFixture.AdminUser).Rows[0];
        // @p0 fills both the login id and the user name. A null branchPer keeps the admin's branch
        // list; a value replaces it, which lets WelcomeCountsTodaysRows expect exact counts for
        // the single branch it creates.
        site.Sql("insert into Mst_user (User_Login_Id, User_Name, User_Password, Parent_User_Id, User_Enabled, per, Branch_per, Company_per, dept_per, AllowAccess, leaveaccess) " +
                 "values (@p0, @p0, @p1, 1, 1, @p2, @p3, @p4, '1', '1', '1')",
                 login, password, admin["per"], branchPer ?? admin["Branch_per"], admin["Company_per"]);
    }

    [Fact]
    public void SignUpCreatesTheCompanyOnce()
    {
        // SignUpAnswer is the answer to the fixture constructor's sign-up, so this checks that one
        // call rather than signing up again.
        Assert.Equal("Account Successfully Created", site.SignUpAnswer.FirstOrDefault());
        Assert.Equal(SiteFixture.AdminPassword, site.Sql("select User_Password from Mst_user where User_Login_Id=@p0", SiteFixture.AdminUser).Rows[0][0]);
        // user_info keeps one row per company domain; Sqlcon holds the company database name,
        // which equals the login name.
        var info = site.SqlOn("selmeliowebuser", "select Sqlcon, freesub_month, users, active from user_info where domain=@p0", site.Company);
        Assert.Equal(1, info.Rows.Count);
        Assert.Equal(site.Company, info.Rows[0]["Sqlcon"].ToString());
        Assert.Equal("1", info.Rows[0]["freesub_month"].ToString());
        Assert.Equal("50", info.Rows[0]["users"].ToString());

        // A second sign-up with the same company login name is refused even for a different user;
        // the double space is part of the returned text.
        Assert.Equal("This  Corporate ID UserId Already Exist", site.SignUp(site.Company, "other", "other").FirstOrDefault());
    }

    [Fact]
    public void SignInWithTheRightPasswordOnlyAndSignOut()
    {
        // A wrong password leaves the client on Default.aspx with the error message instead of
        // redirecting.
        var wrong = site.SignIn(password: "not-the-password");
        Assert.EndsWith("/Default.aspx", wrong.Url.AbsolutePath);
        Assert.Contains("Wrong company login name, user name or password.", wrong.Html);

        var client = site.SignIn();
        Assert.EndsWith("/Welcome.aspx", client.Url.AbsolutePath);
        Assert.Contains("Signed in as " + SiteFixture.AdminUser, client.Html);

        // Target pulls LinkButton1's UniqueID out of its __doPostBack call, and posting it as
        // __EVENTTARGET runs that link's click on the server.
        client.Post(eventTarget: Target(client.Html, "LinkButton1"));
        Assert.EndsWith("/Default.aspx", client.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        // After signing out, even a direct request for Changepwd.aspx ends on Default.aspx, which
        // shows the session no longer counts as signed in.
        client.Get("Changepwd.aspx");
        Assert.EndsWith("/Default.aspx", client.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public void ExpiredCompanyGoesToAccountExpire()
    {
        // Uses a company of its own, so changing its user_info row cannot affect the fixture's
        // company that other tests use.
        string company = "ex" + Run;
        Assert.Equal("Account Successfully Created", site.SignUp(company, "boss", "pw1").FirstOrDefault());
        // Moves the sign-up date two months back, past the one free month recorded at sign-up, so
        // sign-in leads to AccountExpire.aspx.
        site.SqlOn("selmeliowebuser", "update user_info set on_date = dateadd(month, -2, getdate()) where domain=@p0", company);

        var client = site.SignIn("boss", "pw1", company);
        Assert.EndsWith("/AccountExpire.aspx", client.Url.AbsolutePath);
        Assert.Contains("Your Account  : " + company + " is Expire", client.Html);
        // Asking for the dashboard directly still does not show it.
        client.Get("Welcome.aspx");
        Assert.DoesNotContain("Total Employees", client.Html);

        // A current date with active = 0 isolates the active flag: the expiry no longer applies,
        // and sign-in reports "not active".
        site.SqlOn("selmeliowebuser", "update user_info set on_date = getdate(), active = 0 where domain=@p0", company);
        client = site.SignIn("boss", "pw1", company);
        Assert.Contains("not active", client.Html);
    }

    [Fact]
    public void WelcomeCountsTodaysRows()
    {
        string dept = "Dash" + Run;
        site.Sql("insert into Mst_Department (Dept_Name) values (@p0)", dept);
        int deptId = Convert.ToInt32(site.Sql("select DeptId from Mst_Department where Dept_Name=@p0", dept).Rows[0][0]);
        site.Sql("insert into Mst_Branch (Branch_Name) values (@p0)", "Branch" + Run);
        int branchId = Convert.ToInt32(site.Sql("select BranchId from Mst_Branch where Branch_Name=@p0", "Branch" + Run).Rows[0][0]);
        AddUser("dash" + Run, "dashpw", branchId.ToString());
        var empIds = new List<int>();
        // Three employees in the new branch and department; e.g. with Run 4321, i = 2 gives code
        // "D43212" and card "943212".
        for (int i = 1; i <= 3; i++)
        {
            site.Sql("insert into Mst_Employee (EmpName, EmpCode, CardNo, pwd, BranchId, DeptId, active, ReginDate) values (@p0, @p1, @p2, 'x', @p3, @p4, 1, '')",
                     "Dash Employee " + i, "D" + Run + i, "9" + Run + i, branchId, deptId);
            empIds.Add(Convert.ToInt32(site.Sql("select EmpId from Mst_Employee where EmpCode=@p0", "D" + Run + i).Rows[0][0]));
        }
        DateTime now = DateTime.Now;
        // Today's attendance: the first employee is present on time, the second present with
        // LateArrival 25, the third absent, which gives present 2, absent 1 and late 1.
        site.Sql("insert into Tran_Attendance (EmpId, DateOffice, IN1, PresentValue, AbsentValue, LateArrival) values (@p0, @p1, @p2, 1, 0, 0)", empIds[0], now.Date, now.AddHours(-2));
        site.Sql("insert into Tran_Attendance (EmpId, DateOffice, IN1, PresentValue, AbsentValue, LateArrival) values (@p0, @p1, @p2, 1, 0, 25)", empIds[1], now.Date, now.AddHours(-1));
        site.Sql("insert into Tran_Attendance (EmpId, DateOffice, PresentValue, AbsentValue, LateArrival) values (@p0, @p1, 0, 1, 0)", empIds[2], now.Date);
        // A punch a minute ago from the second employee's card on machine 4242 makes that terminal
        // count as connected today with one punch, and it is the punch the timer tick later shows.
        site.Sql("insert into Tran_MachineRawPunch (CardNo, PunchDatetime, MachineNo, temp) values (@p0, @p1, 4242, '36.6')", "9" + Run + "2", now.AddMinutes(-1));
        // Terminal 4243 in the same branch has no punch today, so it is listed among those not
        // connected.
        site.Sql("insert into mst_machineType1 (MachineNo, MachineType, MachineIp, Port, pwd, BranchId) values ('4243', 'Face', '127.0.0.1', '5005', 'Gate B', @p0)", branchId);

        var client = site.SignIn("dash" + Run, "dashpw");
        Assert.EndsWith("/Welcome.aspx", client.Url.AbsolutePath);
        Assert.Equal("3", Text(client.Html, "lbltotalemp"));
        Assert.Equal("2", Text(client.Html, "LblPresent"));
        Assert.Equal("1", Text(client.Html, "LblAbsent"));
        Assert.Equal("1", Text(client.Html, "LblLAteArrival"));
        Assert.Contains("<th>" + dept + "</th><td>2</td>", client.Html);          // present chart
        Assert.Matches("<td>4242</td><td>1</td>", client.Html);                   // terminals connected today
        Assert.Contains("<td>4243</td>", client.Html);                            // terminals not connected today

        // the last punch comes with the refresh timer's tick
        client.Post(eventTarget: client.Name("Button1").Replace("Button1", "Timer2"));
        // Timer2's posted name is Button1's with the id swapped, so it carries the same
        // naming-container prefix; the tick shows the gate, "Staff" for a card an employee holds,
        // and the punch's temperature.
        Assert.Equal("4242", Text(client.Html, "lblgateName"));
        Assert.Equal("Staff", Text(client.Html, "lblvisitorno"));
        Assert.Equal("36.6", Text(client.Html, "lblbodytemp"));

        // layout and colour switches
        client.Post(client.Name("btnHorzental"));
        Assert.Contains("class=\"menu-h\"", client.Html);
        client.Post(client.Name("btnVertical"));
        Assert.Contains("class=\"menu-v\"", client.Html);
        client.Post(values: new() { [client.Name("cbocolor")] = "theme-green" }, eventTarget: client.Name("cbocolor"));
        // cbocolor is posted as its own event target so its change handler runs, and the main122
        // element takes the chosen class.
        Assert.Matches("id=\"[^\"]*main122\" class=\"theme-green\"", client.Html);
        // Posts an empty choice to put the colour back to none after the check.
        client.Post(values: new() { [client.Name("cbocolor")] = "" }, eventTarget: client.Name("cbocolor"));
    }

    [Fact]
    public void ChangedPasswordIsTheOneThatWorks()
    {
        string login = "pw" + Run;
        // A separate login keeps the admin's password unchanged for the other tests.
        AddUser(login, "old-pw");
        var client = site.SignIn(login, "old-pw");
        client.Get("Changepwd.aspx");
        client.Post(client.Name("cmdsave"), new() { [client.Name("txtOld")] = "wrong", [client.Name("txtNew")] = "new-pw" });
        Assert.Contains("Your Old Password not matched", client.Html);
        client.Post(client.Name("cmdsave"), new() { [client.Name("txtOld")] = "old-pw", [client.Name("txtNew")] = "new-pw" });
        Assert.Contains("Your Password Successfully Changed", client.Html);

        // Fresh sign-ins prove the change: the old password stays on Default.aspx and the new one
        // reaches Welcome.aspx.
        Assert.EndsWith("/Default.aspx", site.SignIn(login, "old-pw").Url.AbsolutePath);
        Assert.EndsWith("/Welcome.aspx", site.SignIn(login, "new-pw").Url.AbsolutePath);
    }

    [Fact]
    public void EmployeeChangesOwnPassword()
    {
        string code = "E" + Run;
        // The employee signs in with EmpCode as the user name and pwd as the password, and lands
        // on EmployeeProfile.aspx rather than the dashboard.
        site.Sql("insert into Mst_Employee (EmpName, EmpCode, CardNo, pwd, BranchId, active, ReginDate) values ('Self Service', @p0, @p1, 'emp-old', 0, 1, '')", code, "8" + Run);
        var client = site.SignIn(code, "emp-old");
        Assert.EndsWith("/EmployeeProfile.aspx", client.Url.AbsolutePath);

        client.Get("Emp_Changepwd.aspx");
        client.Post(client.Name("cmdsave"), new() { [client.Name("txtOld")] = "emp-old", [client.Name("txtNew")] = "emp-new" });
        Assert.Contains("Your Password Successfully Changed", client.Html);
        Assert.Equal("emp-new", site.Sql("select pwd from Mst_Employee where EmpCode=@p0", code).Rows[0][0]);
        Assert.Contains("Wrong company login name", site.SignIn(code, "emp-old").Html);
    }

    [Fact]
    public void ForgottenPasswordIsMailedToTheCompany()
    {
        var client = site.Client();
        client.Get("forgetpsd.aspx");
        client.Post(client.Name("Button1"), new() { [client.Name("txtloginname")] = site.Company });
        Assert.Contains("Your Login Details send your email", client.Html);

        // Every sign-up in this run uses the same CompanyEmail, so the message is also matched on
        // the corporate id, and the last match is taken.
        var mail = Directory.GetFiles(site.Mailbox, "*.eml").Select(File.ReadAllText)
            .LastOrDefault(m => m.Contains("X-Envelope-To: " + site.CompanyEmail) && m.Contains("Your Corporate Id: " + site.Company));
        Assert.NotNull(mail);
        Assert.Contains("User Name: " + SiteFixture.AdminUser, mail);
        Assert.Contains("Password: " + SiteFixture.AdminPassword, mail);
    }
}
