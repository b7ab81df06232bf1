/*
 * Tests each master page through a signed-in WebFormsClient from the shared "site" fixture, which
 * can also run SQL and make organisations. Most tests follow the list, form, list cycle in
 * AddEditDelete: Add leads to the form at RowId=0, a save returns to the list, where RowId reads
 * the new record's id from its edit link, and DeleteRow ticks that row and posts delete. Other
 * tests seed rows through site.Sql first and then check what the pages show or store. Names and
 * codes carry the process id, so runs do not collide.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>The masters (companies, branches, departments, designations, clients, activities,
/// holidays, leave types, shifts, office-time policies, auto shift), each worked from its list page.</summary>
[Collection("site")]
public class MastersTests(SiteFixture site)
{
    /// <summary>
    /// Appended to every name and code so records of different runs stay apart; some tests, such as
    /// CompanyWithEmptyPpfIsSaved, leave their rows behind. For example, process 4321 names the
    /// company "Company 4321".
    /// </summary>
    private static readonly string Run = Environment.ProcessId.ToString();
    /// <summary>
    /// Compared verbatim with the page HTML after a duplicate save, so it must match the page's
    /// text character for character.
    /// </summary>
    private const string Exists = "This Record Alaready Exist";

    /// <summary>The RowId of the list's edit link whose text is the given name.</summary>
    private static string RowId(string html, string form, string name)
    {
        // The name is HTML-encoded before escaping, to match how the list renders it. The link
        // text must end right at </a>, so "Dept 5" does not match the link of "Dept 5 B".
        var m = Regex.Match(html, Regex.Escape(form) + "\\?RowId=(\\d+)\"[^>]*>" + Regex.Escape(WebUtility.HtmlEncode(name)) + "</a>");
        Assert.True(m.Success, name + " is not listed");
        return m.Groups[1].Value;
    }

    /// <summary>Ticks the row of the list that holds the edit link of the given id, and posts the delete button.</summary>
    private static void DeleteRow(WebFormsClient client, string form, string id, string deleteButton)
    {
        // Takes the first table row holding a link that ends in RowId=<id> followed by the quote,
        // so id 1 does not match the row of id 12. First throws when no row holds it.
        string row = Regex.Matches(client.Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Select(m => m.Value)
            .First(r => r.Contains(form + "?RowId=" + id + "\""));
        // The checkbox's full posted name, ending in cbRows, is read from that row because its
        // prefix differs per row.
        string box = Regex.Match(row, "name=\"([^\"]*cbRows)\"").Groups[1].Value;
        // Posting "on" under that one name ticks only this row before the delete button is posted.
        client.Post(client.Name(deleteButton), new Dictionary<string, string> { [box] = "on" });
    }

    /// <summary>From the list: Add, save the form, see the record listed; save the same name again and see it refused;
    /// edit it through its link; tick and delete it. fields: the form's boxes (the first is the name shown in the list).</summary>
    private WebFormsClient AddEditDelete(string list, string addButton, string deleteButton, string form,
        string nameBox, string name, string renamed, Dictionary<string, string> fields = null, bool refusesDuplicate = true)
    {
        var client = site.SignIn();
        client.Get(list);
        Assert.EndsWith("/" + list, client.Url.AbsolutePath);
        client.Post(client.Name(addButton));
        Assert.EndsWith("/" + form, client.Url.AbsolutePath);
        // RowId=0 is the form's address for a new record; the duplicate check below opens the same
        // address.
        Assert.Equal("?RowId=0", client.Url.Query);
        // Each control name is looked up on the page loaded at call time, so Values is only called
        // after the form has been fetched. The name box comes first, then every extra field.
        Dictionary<string, string> Values(string n)
        {
            var values = new Dictionary<string, string> { [client.Name(nameBox)] = n };
            foreach (var kv in fields ?? new()) values[client.Name(kv.Key)] = kv.Value;
            return values;
        }
        client.Post(client.Name("cmdsave"), Values(name));
        Assert.EndsWith("/" + list, client.Url.AbsolutePath);
        string id = RowId(client.Html, form, name);

        // Pages that accept a second record with the same name, or answer with another message,
        // pass refusesDuplicate false to skip this step.
        if (refusesDuplicate)
        {
            client.Get(form + "?RowId=0");
            client.Post(client.Name("cmdsave"), Values(name));
            // A refused save stays on the form instead of returning to the list.
            Assert.EndsWith("/" + form, client.Url.AbsolutePath);
            Assert.Contains(Exists, client.Html);
        }

        // Reopening by the saved id checks that the form loads the stored name and that saving
        // under the new name keeps the same RowId.
        client.Get(form + "?RowId=" + id);
        Assert.Equal(name, client.Value(client.Name(nameBox)));
        client.Post(client.Name("cmdsave"), Values(renamed));
        Assert.EndsWith("/" + list, client.Url.AbsolutePath);
        Assert.Equal(id, RowId(client.Html, form, renamed));
        // Shifts pass the same code as name and renamed, so the old name is checked gone only when
        // it changed.
        if (renamed != name) Assert.DoesNotContain(">" + name + "<", client.Html);

        DeleteRow(client, form, id, deleteButton);
        Assert.DoesNotContain(">" + renamed + "<", client.Html);
        // The client is returned still signed in, so a test can carry on with more steps.
        return client;
    }

    [Fact]
    public void Companies()
    {
        AddEditDelete("CompanyList.aspx", "Atbadd", "BtnDel", "Company.aspx", "txtComname", "Company " + Run, "Company " + Run + " Ltd",
            new() { ["txtComaddress"] = "1 Main Street", ["txtComPhone"] = "5550100" });
        // Afterwards no company matching "Company <Run>%" remains, which covers both the first and
        // the renamed name.
        Assert.Equal(0, site.Sql("select count(*) from Mst_company where CompanyName like @p0", "Company " + Run + "%").Rows[0][0]);
    }

    [Fact]
    public void CompanyWithEmptyPpfIsSaved()
    {
        var client = site.SignIn();
        client.Get("Company.aspx?RowId=0");
        // An empty txtppf must not stop the save: the page returns to the list and exactly one row
        // with this run's name exists.
        client.Post(client.Name("cmdsave"), new() { [client.Name("txtComname")] = "Ppf " + Run, [client.Name("txtppf")] = "" });
        Assert.EndsWith("/CompanyList.aspx", client.Url.AbsolutePath);
        Assert.Equal(1, site.Sql("select count(*) from Mst_company where CompanyName=@p0", "Ppf " + Run).Rows[0][0]);
    }

    [Fact]
    public void Branches()
    {
        var client = site.SignIn();
        client.Get("Company.aspx?RowId=0");
        // The branch needs a company of its own. Its id is read back by name through SQL, since
        // the save only returns to the list.
        client.Post(client.Name("cmdsave"), new() { [client.Name("txtComname")] = "Branch owner " + Run });
        string company = site.Sql("select CompanyId from Mst_company where CompanyName=@p0", "Branch owner " + Run).Rows[0][0].ToString();

        client.Get("BranchList.aspx");
        client.Post(client.Name("Btnadd"));
        // The new company must appear in the form before the branch is posted under its id.
        Assert.Contains("Branch owner " + Run, client.Html);
        var values = new Dictionary<string, string> { [client.Name("cbocompany")] = company, [client.Name("txtBranch")] = "Branch " + Run, [client.Name("txtAddress")] = "2 High Street" };
        client.Post(client.Name("cmdsave"), values);
        Assert.EndsWith("/BranchList.aspx", client.Url.AbsolutePath);
        string id = RowId(client.Html, "Branch.aspx", "Branch " + Run);
        Assert.Contains("2 High Street", client.Html);

        client.Get("Branch.aspx?RowId=0");
        // The same values, company included, must be refused as a duplicate.
        client.Post(client.Name("cmdsave"), values);
        Assert.Contains(Exists, client.Html);

        client.Get("Branch.aspx?RowId=" + id);
        Assert.Equal("Branch " + Run, client.Value(client.Name("txtBranch")));
        client.Post(client.Name("cmdsave"), new() { [client.Name("txtBranch")] = "Branch " + Run + " East" });
        Assert.Equal(id, RowId(client.Html, "Branch.aspx", "Branch " + Run + " East"));

        DeleteRow(client, "Branch.aspx", id, "BtnDel");
        // Checking for "Branch <Run>" also covers the renamed "Branch <Run> East".
        Assert.DoesNotContain("Branch " + Run, client.Html);
    }

    [Fact]
    public void Departments() =>
        AddEditDelete("DepartmentList.aspx", "BtnAdd", "BtnDel", "Department.aspx", "txtdept", "Dept " + Run, "Dept " + Run + " B",
            new() { ["txtdeptdesc"] = "Accounts" });

    [Fact]
    public void Designations() =>
        AddEditDelete("DesignationList.aspx", "BtnAdd", "BtnDel", "Designation.aspx", "txtdesignation", "Desig " + Run, "Desig " + Run + " B",
            new() { ["txtdesgdesc"] = "Clerk" });

    /// <summary>
    /// The client page uses the department box names txtdept and txtdeptdesc and accepts duplicate
    /// names.
    /// </summary>
    [Fact]
    public void Clients() =>
        AddEditDelete("ClientList.aspx", "BtnAdd", "BtnDel", "Client.aspx", "txtdept", "Client " + Run, "Client " + Run + " B",
            new() { ["txtdeptdesc"] = "3 Low Road" }, refusesDuplicate: false);

    [Fact]
    public void Activities() =>
        AddEditDelete("ActivityList.aspx", "BtnAdd", "BtnDel", "ActivityMaster.aspx", "txtdept", "Activity " + Run, "Activity " + Run + " B",
            new() { ["txtdeptdesc"] = "Site visit" }, refusesDuplicate: false);

    /// <summary>An employee of an organisation of his own that the admin sees.</summary>
    private void AddEmployee(string name, string code)
    {
        var org = site.Organisation(code);
        // @p1 fills both EmpCode and CardNo. The employee is active, and ReginDate is given an
        // empty string.
        site.Sql("insert into Mst_Employee (EmpName, EmpCode, CardNo, CompanyId, BranchId, DeptId, DesigId, active, ReginDate) values (@p0, @p1, @p1, @p2, @p3, @p4, @p5, 1, '')",
                 name, code, org.Company, org.Branch, org.Dept, org.Desig);
    }

    [Fact]
    public void HolidaysMarkTheEmployeesAttendance()
    {
        // An employee the admin sees, with an attendance row on the holiday's date.
        string date = "25/12/" + (2040 + int.Parse(Run) % 30); // smalldatetime ends in 2079
        // The form takes dd/MM/yyyy, while the insert takes yyyy-MM-dd. For example, process 4321
        // gives 4321 % 30 = 1, so the date is 25/12/2041 and sqlDate is 2041-12-25.
        string sqlDate = date.Substring(6, 4) + "-12-25";
        AddEmployee("Holiday emp " + Run, "H" + Run);
        string emp = site.Sql("select EmpId from Mst_Employee where EmpCode=@p0", "H" + Run).Rows[0][0].ToString();
        // The employee is marked absent on that date, so the holiday save has a row to change.
        site.Sql("insert into Tran_Attendance (EmpId, DateOffice, Status, PresentValue, AbsentValue) values (@p0, @p1, 'A', 0, 1)", int.Parse(emp), DateTime.Parse(sqlDate));

        var client = site.SignIn();
        client.Get("HolidayList.aspx");
        client.Post(client.Name("BtnAdd"));
        Assert.EndsWith("/Holiday.aspx", client.Url.AbsolutePath);
        // Employees are listed on the form as "code : name".
        Assert.Contains("H" + Run + " : Holiday emp " + Run, client.Html);
        // This form saves with cmdShowReport, not cmdsave.
        client.Post(client.Name("cmdShowReport"), new() { [client.Name("txtholidayname")] = "Feast " + Run, [client.Name("txtholidate")] = date, [client.Name("txtholidaydesc")] = "Yearly" });
        Assert.EndsWith("/HolidayList.aspx", client.Url.AbsolutePath);
        string id = RowId(client.Html, "Holiday.aspx", "Feast " + Run);
        Assert.Contains(date, client.Html);
        var day = site.Sql("select Status, Holiday_Value from Tran_Attendance where EmpId=@p0", int.Parse(emp)).Rows[0];
        // Saving the holiday turns the absent row into HLD with Holiday_Value 1; Status is trimmed
        // before the comparison.
        Assert.Equal("HLD", day["Status"].ToString().Trim());
        Assert.Equal(1m, Convert.ToDecimal(day["Holiday_Value"]));

        // A second holiday that the edit tries to give the first one's name and date.
        client.Get("Holiday.aspx?RowId=0");
        // The second holiday falls on the next day, 26/12 of the same year, so only the rename
        // below collides with the first one's name and date.
        client.Post(client.Name("cmdShowReport"), new() { [client.Name("txtholidayname")] = "Other " + Run, [client.Name("txtholidate")] = "26/12/" + date.Substring(6, 4) });
        string other = RowId(client.Html, "Holiday.aspx", "Other " + Run);
        client.Get("Holiday.aspx?RowId=" + other);
        client.Post(client.Name("cmdShowReport"), new() { [client.Name("txtholidayname")] = "Feast " + Run, [client.Name("txtholidate")] = date });
        Assert.Contains(Exists, client.Html);

        client.Get("Holiday.aspx?RowId=" + id);
        Assert.Equal("Feast " + Run, client.Value(client.Name("txtholidayname")));
        Assert.Equal(date, client.Value(client.Name("txtholidate")));
        // Only the name is posted. The RowId must survive the rename.
        client.Post(client.Name("cmdShowReport"), new() { [client.Name("txtholidayname")] = "Feast day " + Run });
        Assert.Equal(id, RowId(client.Html, "Holiday.aspx", "Feast day " + Run));

        // BtnCancel is the delete button on this list. The second call works on the page returned
        // by the first delete.
        DeleteRow(client, "Holiday.aspx", id, "BtnCancel");
        DeleteRow(client, "Holiday.aspx", other, "BtnCancel");
        Assert.DoesNotContain("Feast day " + Run, client.Html);
        Assert.DoesNotContain("Other " + Run, client.Html);
    }

    [Fact]
    public void HolidayEditTicksOnlyItsOwnEmployees()
    {
        // A holiday saved for employee <id>0 only: employee <id> is not among its employees.
        AddEmployee("Holiday pick " + Run, "HP" + Run);
        string emp = site.Sql("select EmpId from Mst_Employee where EmpCode=@p0", "HP" + Run).Rows[0][0].ToString();
        // Empid is the employee's id with a 0 appended: employee 57 gives "570", which contains
        // "57" as text but names another employee.
        string id = site.Sql("insert into Mst_Holiday (HolidayName, HolidayDate, CompId, Empid) values (@p0, '2041-01-02', 1, @p1); select SCOPE_IDENTITY()", "Pick " + Run, emp + "0").Rows[0][0].ToString();
        var client = site.SignIn();
        client.Get("Holiday.aspx?RowId=" + id);
        // Finds the employee's box in chkemployeelist by its value. A null Value means the box is
        // not ticked, as in LeaveTypes.
        string box = Regex.Match(client.Html, "name=\"([^\"]*chkemployeelist\\$\\d+)\"[^>]*value=\"" + emp + "\"").Groups[1].Value;
        Assert.NotEqual("", box);
        Assert.Null(client.Value(box));
    }

    [Fact]
    public void LeaveTypes()
    {
        // On this list the add button is named BtnDel and the delete button BtnCancel.
        var client = AddEditDelete("LeaveTypeList.aspx", "BtnDel", "BtnCancel", "LeaveType.aspx", "txtleavecode", "L" + Run, "M" + Run,
            new() { ["txtleavename"] = "Casual leave", ["Chkpaid"] = "on" });
        client.Get("LeaveType.aspx?RowId=0");
        // A leave type saved with only Chkweekly ticked must reload with Chkweekly on and Chkpaid
        // off.
        client.Post(client.Name("cmdsave"), new() { [client.Name("txtleavecode")] = "P" + Run, [client.Name("txtleavename")] = "Paid leave", [client.Name("Chkweekly")] = "on" });
        string id = RowId(client.Html, "LeaveType.aspx", "P" + Run);
        client.Get("LeaveType.aspx?RowId=" + id);
        Assert.Equal("on", client.Value(client.Name("Chkweekly")));
        Assert.Null(client.Value(client.Name("Chkpaid")));
    }

    [Fact]
    public void ShiftsAddEditDeleteAndUpload()
    {
        // Keeps codes to S10 through S99. For example, 4321 % 90 = 1 gives S11.
        string code = "S" + (int.Parse(Run) % 90 + 10);
        var client = AddEditDelete("SiftDetailsList.aspx", "Btnadd", "BtnDel", "SiftDetails.aspx", "txtSftCode", code, code,
            new() { ["txtsftname"] = "Day shift", ["txtsftstarttime"] = "09:00", ["txtsiftendtime"] = "17:30", ["txtsiftduration"] = "08:30" }, refusesDuplicate: true);

        // The shift file: a header line, then code, name, start, end, duration, ..., first weekly off.
        string u1 = "U" + (int.Parse(Run) % 90 + 10), u2 = "V" + (int.Parse(Run) % 90 + 10);
        // A header line and two shifts. The night shift runs from 22:00 across midnight to 06:00.
        string csv = "Code,Name,Start,End,Hours,Break,HalfDay,SecondOff,FirstOff\n" +
                     u1 + ",Morning,06:00,14:00,08:00,0,0,None,Sunday\n" + u2 + ",Night,22:00,06:00,08:00,0,0,None,Friday\n";
        var upload = site.SignIn();
        upload.Get("UploadShift.aspx");
        // Uploading shows a preview of the rows. The shifts are created only by the cmdShowReport
        // post that follows.
        upload.PostFile(upload.Name("UploadExl"), upload.Name("FileUpload1"), "shifts" + Run + ".csv", csv);
        Assert.Contains("file successfully uploaded", upload.Html);
        Assert.Contains("Morning", upload.Html);
        upload.Post(upload.Name("cmdShowReport"));
        Assert.Contains("Shift Master  Create Successfully", upload.Html);
        var night = site.Sql("select ShiftName, StartTime, EndTime, FirstOffDay from Mst_Shift where ShiftCode=@p0", u2).Rows[0];
        Assert.Equal("Night", night["ShiftName"]);
        // Times are stored as decimals with hours before the point and minutes after: 22:00 gives
        // 22, and 00:05 below gives 0.05.
        Assert.Equal(22m, Convert.ToDecimal(night["StartTime"]));
        Assert.Equal("Friday", night["FirstOffDay"]);
        // Get returns the list's HTML, and RowId asserts that the first uploaded code is listed.
        RowId(upload.Get("SiftDetailsList.aspx"), "SiftDetails.aspx", u1);
    }

    [Fact]
    public void OfficeTimePoliciesAndCorporatePolicy()
    {
        // This page refuses duplicates with its own message rather than Exists, so the generic
        // check is off and the refusal is tested below.
        AddEditDelete("EmployeepolicyList.aspx", "BtnAdd", "BtnDel", "EmployeePolicy.aspx", "txtpolicyname", "Policy " + Run, "Policy " + Run + " B",
            new() { ["txtlatearrival"] = "00:10", ["txtearlydeparture"] = "00:15" }, refusesDuplicate: false);

        var client = site.SignIn();
        client.Get("EmployeePolicy.aspx?RowId=0");
        client.Post(client.Name("cmdsave"), new() { [client.Name("txtpolicyname")] = "General " + Run });
        client.Get("EmployeePolicy.aspx?RowId=0");
        client.Post(client.Name("cmdsave"), new() { [client.Name("txtpolicyname")] = "General " + Run });
        Assert.Contains("This Employee Office Time Policy Already Exist", client.Html);

        client.Get("CorporatePolicy.aspx");
        // The corporate policy saves with BtnAdd.
        client.Post(client.Name("BtnAdd"), new() { [client.Name("txtchekmin")] = "00:05", [client.Name("txtmaxearly")] = "03:00", [client.Name("txtnoofweek")] = "5" });
        // Reads the first row only, so the table is taken to hold a single policy.
        Assert.Equal(0.05m, Convert.ToDecimal(site.Sql("select DuplidatePunchMin from Mst_CorpPolicy").Rows[0][0]));
        client.Get("CorporatePolicy.aspx");
        Assert.Equal("00:05", client.Value(client.Name("txtchekmin")));
        Assert.Equal("03:00", client.Value(client.Name("txtmaxearly")));
    }

    [Fact]
    public void CorporatePolicyWithAnEmptyBoxSaysItIsNotSaved()
    {
        var client = site.SignIn();
        client.Get("CorporatePolicy.aspx");
        // An empty txtnoofweek makes the page report the failure while keeping the entered
        // txtchekmin in its box.
        client.Post(client.Name("BtnAdd"), new() { [client.Name("txtchekmin")] = "00:05", [client.Name("txtnoofweek")] = "" });
        Assert.Contains("Policy could not be saved", client.Html);
        Assert.Equal("00:05", client.Value(client.Name("txtchekmin")));
    }

    [Fact]
    public void AutoShiftListsTheTickedDesignationsEmployees()
    {
        AddEmployee("Desig one " + Run, "DA" + Run);
        AddEmployee("Desig two " + Run, "DB" + Run);
        var client = site.SignIn();
        client.Get("AutoShiftMaster.aspx");
        // Captures the name and value of the designation box whose label reads "DA<Run> Desig".
        var box = Regex.Match(client.Html, "name=\"([^\"]*ChkDesignationList\\$\\d+)\"[^>]*value=\"([^\"]*)\"[^>]*>\\s*<label[^>]*>DA" + Run + " Desig<");
        // The few-employees radio button is found by its value, optFewEmployee0.
        string few = Regex.Match(client.Html, "<input[^>]*value=\"optFewEmployee0\"[^>]*>").Value;
        // Posts back with the designation box as event target, the radio selected and the box
        // ticked, so the page lists only that designation's employees.
        client.Post(null, new() { [Regex.Match(few, "name=\"([^\"]+)\"").Groups[1].Value] = "optFewEmployee0", [box.Groups[1].Value] = box.Groups[2].Value }, box.Groups[1].Value);
        // Both sides are compared in lower case.
        Assert.Contains("desig one " + Run, client.Html.ToLowerInvariant());
        Assert.DoesNotContain("desig two " + Run, client.Html.ToLowerInvariant());
    }

    [Fact]
    public void AutoShift()
    {
        // The shift is inserted directly with numeric hours 8 to 16 and a code built like the
        // shift codes above.
        site.Sql("insert into Mst_Shift (ShiftCode, ShiftName, StartTime, EndTime, ShiftDuration) values (@p0, 'Auto', 8, 16, 8)", "A" + (int.Parse(Run) % 90 + 10));
        AddEmployee("Auto emp " + Run, "T" + Run);
        string emp = site.Sql("select EmpId from Mst_Employee where EmpCode=@p0", "T" + Run).Rows[0][0].ToString();
        string shift = site.Sql("select ShiftId from Mst_Shift where ShiftCode=@p0", "A" + (int.Parse(Run) % 90 + 10)).Rows[0][0].ToString();

        var client = site.SignIn();
        client.Get("AutoShiftMaster.aspx");
        Assert.Contains("auto emp " + Run, client.Html.ToLowerInvariant());
        // Ticking ChkAutoshift posts back with it as event target; only then is the process button
        // posted.
        client.Post(eventTarget: client.Name("ChkAutoshift"), values: new() { [client.Name("ChkAutoshift")] = "on" });
        client.Post(client.Name("cmdShowReport"));
        Assert.Contains("Shift Process Done", client.Html);
        var row = site.Sql("select IsAutoShift, Auto_Shifts from Mst_Employee where EmpId=@p0", int.Parse(emp)).Rows[0];
        Assert.Equal("True", row["IsAutoShift"].ToString());
        // Auto_Shifts holds comma-separated shift ids, and the new shift's id must be one of them.
        Assert.Contains(shift, row["Auto_Shifts"].ToString().Split(','));
    }
}
