/*
 * Drives the web forms site through WebFormsClient sessions of an admin, an employee or a login
 * user. Each test posts page forms, then checks the returned HTML, the URL it lands on and
 * sometimes database rows read through the fixture. Every test works in one company, which the
 * constructor signs up lazily the first time any instance is built. Employees added by one test
 * can therefore appear on pages another test reads, so each test uses its own names and codes. Row
 * cuts out the table row around a piece of text, so assertions apply to that one employee's cells.
 */
using System.Net.Http.Headers;
using System.Text;
using Xunit;

namespace Tests;

/// <summary>Employees, importing employees from a file, an employee's own home, login users and rights.
/// The tests use a company of their own (signed up once), whose masters are put in as the mobile app and the
/// shift page put them in.</summary>
[Collection("site")]
public class EmployeesTests
{
    /// <summary>
    /// Web Forms puts this naming-container prefix before every control inside the master page's
    /// content placeholder, so each posted field name here is built from it.
    /// </summary>
    private const string P = "ctl00$ContentPlaceHolder1$";
    /// <summary>
    /// The same password serves the company sign-up and each later Admin() sign-in, so the two must
    /// stay equal.
    /// </summary>
    private const string AdminPassword = "secret7";
    /// <summary>
    /// xUnit builds a new instance for each test, so company is static to outlive it, and SetUpLock
    /// makes the null check and the sign-up one step.
    /// </summary>
    private static readonly object SetUpLock = new();
    private static string company;
    private readonly SiteFixture site;

    public EmployeesTests(SiteFixture site)
    {
        this.site = site;
        lock (SetUpLock)
        {
            // Only the first instance through the lock signs up; every later one reuses the stored
            // name.
            if (company == null) company = SetUpCompany();
        }
    }

    /// <summary>A company with one company, branch, department, designation, office-time policy and shift.</summary>
    private string SetUpCompany()
    {
        // The process id is part of the name, so a run gets its own company, e.g. process 4321
        // gives "emp4321".
        string name = "emp" + Environment.ProcessId;
        site.SignUpWithMasters(name, AdminPassword, "Acme Works", "Head Office", "Sales", "Clerk");
        return name;
    }

    /// <summary>
    /// Each call signs in again and returns a new client with its own session.
    /// </summary>
    private WebFormsClient Admin() => site.SignIn("admin", AdminPassword, company);

    /// <summary>Fills in Employee.aspx for a new employee (the other fields keep what the page offers) and saves.</summary>
    private static void AddEmployee(WebFormsClient admin, string name, string code, string card, string field = null, string value = null)
    {
        // RowId=0 opens the blank form for a new employee; it loads the page whose form the
        // following Post submits.
        admin.Get("Employee.aspx?RowId=0");
        var values = new Dictionary<string, string>
        {
            [P + "Txtempname"] = name, [P + "txtfartherhusname"] = "Father of " + name, [P + "Txtpaycode"] = code,
            [P + "Txtcardno"] = card, [P + "TxtPhoneNo"] = "9876500" + code.Substring(1),
        };
        // One extra control can be set. Its name also gets the prefix, and a null field leaves the
        // values as built.
        if (field != null) values[P + field] = value;
        admin.Post(admin.Name("cmdsave"), values);
    }

    [Fact]
    public void AnAddedEmployeeIsInTheEmployeeList()
    {
        var admin = Admin();
        AddEmployee(admin, "Ravi Kumar", "E101", "00000101");

        // A successful save lands on EmployeeList.aspx, so the rest of the test reads that list.
        Assert.EndsWith("/EmployeeList.aspx", admin.Url.AbsolutePath);
        string row = Row(admin.Html, "Ravi Kumar");
        Assert.Contains("E101", row);
        Assert.Contains("00000101", row);
        Assert.Contains("Sales", row);
        Assert.Contains("Clerk", row);
        Assert.Contains("Head Office", row);
        // The designation cell is directly followed by the password cell, which for a new employee
        // holds his code.
        Assert.Contains("<td>Clerk</td><td>E101</td>", row);   // the password (the code), under its heading
        Assert.Contains("<th scope=\"col\">Password</th>", admin.Html);

        admin.Get("LeaveEmployeeList.aspx");
        Assert.Contains("E101", Row(admin.Html, "Ravi Kumar"));
    }

    [Fact]
    public void ImportTwoEmployeesFromAFileAndRefuseARowOfAnUnknownBranch()
    {
        var admin = Admin();
        admin.Get("UploadTemplate.aspx");
        // There are three rows. Asha is fully valid. Vikram names a department and designation the
        // company was not set up with. The third row names the unknown branch Moon Base.
        string file = "EmployeeName,FatherName,Paycode,CardNo,CardPassword,Email,Phone,Department,Designation,Branch,OfficeTimePolicy,DateofBirth,DateofJoin,ShiftStartDate,ShiftCode,WeeklyOff,Company\r\n"
            + "Asha Rao,Mohan Rao,201,201,1234,asha@example.com,9000000201,Sales,Clerk,Head Office,Standard,1990-05-01,2024-02-01,2024-02-01,GEN,Sunday,Acme Works\r\n"
            + "Vikram Das,Ram Das,202,202,,vikram@example.com,9000000202,Stores,Storekeeper,Head Office,Standard,1991-06-02,2024-03-01,2024-03-01,GEN,Sunday,Acme Works\r\n"
            + "Nobody Here,No Father,203,203,,nobody@example.com,9000000203,Sales,Clerk,Moon Base,Standard,1992-07-03,2024-04-01,2024-04-01,GEN,Sunday,Acme Works\r\n";
        // UploadExl only previews the file: Vikram's name must show before anything is saved, and
        // the later cmdsave imports the rows.
        admin.PostFile(admin.Name("UploadExl"), P + "FileUpload1", "employees.csv", file);
        Assert.Contains("file successfully uploaded", admin.Html);
        Assert.Contains("Vikram Das", admin.Html);

        admin.Post(admin.Name("cmdsave"));
        // The refusal text and the branch name run together with no space between them.
        Assert.Contains("Branch Not FoundMoon Base", admin.Html);

        admin.Get("EmployeeList.aspx");
        // The cell after Clerk shows 201, her paycode, although her file row gives 1234 as
        // CardPassword.
        Assert.Contains("<td>Clerk</td><td>201</td>", Row(admin.Html, "Asha Rao"));
        string vikram = Row(admin.Html, "Vikram Das");
        // The file's card number 202 is listed as the eight-digit "00000202". Stores and
        // Storekeeper are accepted although they were not among the masters; only the unknown
        // branch is refused.
        Assert.Contains("00000202", vikram);
        Assert.Contains("Stores", vikram);
        Assert.Contains("Storekeeper", vikram);
        Assert.DoesNotContain("Nobody Here", admin.Html);
    }

    [Fact]
    public void AFileWithAnUnknownShiftLeavesTheEmployeesAlreadyThere()
    {
        var admin = Admin();
        // The header is shared by both files, and Kiran's row goes into both.
        string head = "EmployeeName,FatherName,Paycode,CardNo,CardPassword,Email,Phone,Department,Designation,Branch,OfficeTimePolicy,DateofBirth,DateofJoin,ShiftStartDate,ShiftCode,WeeklyOff,Company\r\n";
        string kiran = "Kiran Rao,Mohan Rao,211,211,,kiran@example.com,9000000211,Sales,Clerk,Head Office,Standard,1990-05-01,2024-02-01,2024-02-01,GEN,Sunday,Acme Works\r\n";
        admin.Get("UploadTemplate.aspx");
        admin.PostFile(admin.Name("UploadExl"), P + "FileUpload1", "first.csv", head + kiran);
        admin.Post(admin.Name("cmdsave"));

        admin.Get("UploadTemplate.aspx");     // the next file holds him again and a new employee of an unknown shift
        admin.PostFile(admin.Name("UploadExl"), P + "FileUpload1", "second.csv", head + kiran
            + "Lata Sen,Amit Sen,212,212,,lata@example.com,9000000212,Sales,Clerk,Head Office,Standard,1993-08-04,2024-05-01,2024-05-01,NIGHT,Sunday,Acme Works\r\n");
        admin.Post(admin.Name("cmdsave"));
        // The unknown shift code NIGHT in Lata's row brings up this message.
        Assert.Contains("Please check Shift", admin.Html);

        admin.Get("EmployeeList.aspx");
        // Kiran, imported by the first file, is still listed after the refused second file, and
        // Lata was not added.
        Assert.Contains("00000211", Row(admin.Html, "Kiran Rao"));
        Assert.DoesNotContain("Lata Sen", admin.Html);
    }

    [Fact]
    public void AFileOfAnotherTypeIsNotTaken()
    {
        var admin = Admin();
        admin.Get("UploadTemplate.aspx");
        // The content is the same CSV the other tests accept; only the .pdf name differs, and the
        // page refuses it before any preview.
        admin.PostFile(admin.Name("UploadExl"), P + "FileUpload1", "employees.pdf", "EmployeeName,FatherName,Paycode,CardNo,CardPassword,Email,Phone,Department,Designation,Branch,OfficeTimePolicy,DateofBirth,DateofJoin,ShiftStartDate,ShiftCode,WeeklyOff,Company\r\n"
            + "Rita Roy,Mohan Roy,221,221,,rita@example.com,9000000221,Sales,Clerk,Head Office,Standard,1990-05-01,2024-02-01,2024-02-01,GEN,Sunday,Acme Works\r\n");
        Assert.Contains("Select Excel File First", admin.Html);
        Assert.DoesNotContain("Rita Roy", admin.Html);
    }

    [Fact]
    public void AnEmployeeSignsInAndSeesHisOwnProfile()
    {
        AddEmployee(Admin(), "Meena Iyer", "E301", "00000301");

        // An employee signs in with his code as both login id and password.
        var employee = site.SignIn("E301", "E301", company);
        Assert.EndsWith("/EmployeeProfile.aspx", employee.Url.AbsolutePath);
        Assert.Contains("Meena Iyer", employee.Html);
        Assert.Contains("E301", employee.Html);
        Assert.Contains("Clerk", employee.Html);
        Assert.Contains("9876500301", employee.Html);
        // Ravi Kumar is added by another test in the same company, so this checks the profile
        // holds only the signed-in employee. It proves nothing if that test has not run yet.
        Assert.DoesNotContain("Ravi Kumar", employee.Html);
    }

    [Fact]
    public void ANewLoginUserOpensAPageOfHisRightsAndIsSentAwayFromOneWithout()
    {
        var admin = Admin();
        admin.Get("User.aspx?RowId=0");
        // LinkButton6 is raised as the postback event target; the page must then render the rights
        // check boxes, which the next line checks for.
        admin.Post(eventTarget: P + "LinkButton6");
        Assert.Contains(P + "chkUserManeger", admin.Html);
        // Unchecking the user-manager right is what makes usersList.aspx barred to the new user
        // below.
        admin.Uncheck(P + "chkUserManeger");
        admin.Post(admin.Name("cmdsave"), new()
        {
            [P + "txtuserid"] = "clerk4", [P + "txtusername"] = "Clerk Four", [P + "txtNew2"] = "pw4", [P + "txtemail"] = "clerk4@example.com",
        });
        Assert.EndsWith("/usersList.aspx", admin.Url.AbsolutePath);
        Assert.Contains("Clerk Four", admin.Html);

        var user = site.SignIn("clerk4", "pw4", company);
        user.Get("EmployeeList.aspx");
        Assert.EndsWith("/EmployeeList.aspx", user.Url.AbsolutePath);
        Assert.Contains("List of All Employees", user.Html);

        user.Get("usersList.aspx");
        // The user is sent to another page rather than shown the users list.
        Assert.DoesNotContain("usersList.aspx", user.Url.AbsolutePath);
        Assert.DoesNotContain("List of Users", user.Html);
    }

    [Fact]
    public void AddingAUserWhoseLoginIsTakenLeavesThatUsersRightsAlone()
    {
        // The existing user is inserted directly with rights '2,' and parent 0, so the values are
        // known for the checks below.
        site.SqlOn(company, "insert into Mst_user (User_Login_Id, User_Name, User_Password, Parent_User_Id, User_Enabled, per, Branch_per, Company_per) values ('clerk6', 'Clerk Six', 'pw6', 0, 1, '2,', '0', '0')");
        var admin = Admin();
        admin.Get("User.aspx?RowId=0");
        // A different name, password and the admin box are posted for the taken login, and the
        // asserts require that none of it changes the stored rights.
        admin.Post(admin.Name("cmdsave"), new()
        {
            [P + "txtuserid"] = "clerk6", [P + "txtusername"] = "Clerk Again", [P + "txtNew2"] = "pw7", [P + "chkasAdmin"] = "on",
        });
        Assert.Contains("This Record Alaready Exist", admin.Html);
        var row = site.SqlOn(company, "select per, Parent_User_Id from Mst_user where User_Login_Id='clerk6'").Rows[0];
        Assert.Equal("2,", row[0]);
        Assert.Equal(0, Convert.ToInt32(row[1]));
    }

    [Fact] // an employee ticked on LeaveEmployeeList is deleted (the grid's search row must not break the post)
    public void ATickedEmployeeIsDeletedFromTheLeaveEmployeeList()
    {
        var admin = Admin();
        AddEmployee(admin, "Gone Soon", "E501", "00000501");
        admin.Get("LeaveEmployeeList.aspx");
        // The GridView gives each row's check box a generated name, so the name ending in cbRows
        // is read from this employee's row.
        string box = System.Text.RegularExpressions.Regex.Match(Row(admin.Html, "Gone Soon"), "name=\"([^\"]*cbRows)\"").Groups[1].Value;
        // The delete button's full name is posted directly, together with only the ticked box.
        admin.Post(P + "BtnDel", new() { [box] = "on" });

        Assert.EndsWith("/LeaveEmployeeList.aspx", admin.Url.AbsolutePath);
        Assert.Empty(site.SqlOn(company, "SELECT EmpId FROM Mst_Employee WHERE EmpCode = 'E501'").Rows);
    }

    [Fact] // the admin-notification box ticked on a new employee is stored with him
    public void ANewEmployeeKeepsTheTickedNotificationBox()
    {
        // A ticked HTML check box posts "on"; the column must hold 1.
        AddEmployee(Admin(), "Nisha Pal", "E601", "00000601", "Chknotification", "on");
        Assert.Equal("1", site.SqlOn(company, "SELECT adminnotification FROM Mst_Employee WHERE EmpCode = 'E601'").Rows[0][0].ToString());
    }

    [Fact] // an employee whose second weekly off is Thursday shows Thursday when opened again
    public void AnEmployeesThursdaySecondOffIsShownOnHisPage()
    {
        var admin = Admin();
        AddEmployee(admin, "Tara Bose", "E602", "00000602", "cboSWOff", "5");
        // The new EmpId is read back so the same employee's page can be reopened by RowId.
        int empId = Convert.ToInt32(site.SqlOn(company, "SELECT EmpId FROM Mst_Employee WHERE EmpCode = 'E602'").Rows[0][0]);

        admin.Get("Employee.aspx?RowId=" + empId);
        // The drop-down must come back with the saved item selected.
        Assert.Equal("5", admin.Value(P + "cboSWOff"));
    }

    /// <summary>The table row that holds the text.</summary>
    private static string Row(string html, string text)
    {
        // Only the first ordinal match counts. If the text is missing, the assert fails with a
        // readable message.
        int at = html.IndexOf(text, StringComparison.Ordinal);
        Assert.True(at >= 0, text + " is not on the page");
        // The slice runs from the last "<tr" before the text to the first "</tr>" after it,
        // without the closing tag, e.g. "<tr><td>Ravi</td></tr>" gives "<tr><td>Ravi</td>". With
        // no "<tr" before the text, start is -1 and Substring throws.
        int start = html.LastIndexOf("<tr", at, StringComparison.Ordinal);
        int end = html.IndexOf("</tr>", at, StringComparison.Ordinal);
        return html.Substring(start, end - start);
    }
}
