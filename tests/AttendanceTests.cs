/*
 * Drives the attendance pages through a signed-in WebFormsClient and checks the rows those pages
 * leave in the database through site.Sql. Each test creates its own employee on top of an
 * organisation, two shifts and a policy that are built once and shared. Punches go in either as
 * raw rows or through a page: manual punch, CSV upload, USB log, or an employee or GPS punch
 * approved by the admin. ManualProcess.aspx then turns them into the day's attendance, and
 * Attendance reads that row back. Control names are generated by the pages, so the helpers find
 * radio buttons, check boxes and grid rows in the returned HTML with regular expressions.
 */
using System.Data;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>Attendance processing: punches put in through the pages become the day's attendance.</summary>
[Collection("site")]
public class AttendanceTests
{
    /// <summary>
    /// Fixture shared by the "site" collection; it supplies Sql, SignIn and Organisation, and xUnit
    /// runs the tests of one collection one after another.
    /// </summary>
    private readonly SiteFixture site;
    public AttendanceTests(SiteFixture site) { this.site = site; }

    // Tuesday 5 March 2024; shift GEN runs 09:00 to 18:00, Sunday off (kept when the week holds at least one present day).
    private const string Day = "05/03/2024";
    /// <summary>
    /// Same day as Day, which is written day/month/year for the pages; this form is for the
    /// database query in Attendance.
    /// </summary>
    private static readonly DateTime DayDate = new DateTime(2024, 3, 5);

    /// <summary>
    /// Id is the employee's identity row key, and Code and the password pw1 let the employee sign
    /// in. Card is written as both CardNo and PayCode of raw punches.
    /// </summary>
    private record Emp(int Id, string Code, string Card, string Name);

    /// <summary>
    /// The org ids are static because xUnit builds a new class instance for each test, and they
    /// must outlive it; orgCompany at zero means nothing has been created yet.
    /// </summary>
    private static readonly object setupLock = new();
    private static int orgCompany, orgBranch, orgDept, orgDesig, shiftGen, shiftNgt, policy;

    /// <summary>A company, branch, department, designation, two shifts and an office-time policy, once; the admin may see them.</summary>
    private void Organisation()
    {
        lock (setupLock)
        {
            // The check sits inside the lock, so two callers cannot both see zero and build the
            // organisation twice.
            if (orgCompany != 0) return;
            (orgCompany, orgBranch, orgDept, orgDesig) = site.Organisation("Att");
            // GEN is the shift every new employee gets. Its 09:00 start is what all the
            // LateArrival expectations are measured from, and MinPresentForWO 1 is what the Sunday
            // week-off assertions rely on.
            shiftGen = Id(site.Sql("INSERT INTO Mst_Shift (ShiftCode, ShiftName, StartTime, EndTime, ShiftDuration, Break1Begun, Break1End, Break1Duration, Break2Begun, Break2End, Break2Duration, MinPresentForWO) " +
                                   "VALUES ('GEN', 'General', 9.00, 18.00, 9.00, 13.00, 13.30, 0.30, 0, 0, 0, 1); SELECT SCOPE_IDENTITY()"));
            // Stored in shiftNgt but coded LAT, it starts two hours after GEN. So an 11:00 arrival
            // counts 120 minutes late on GEN and 0 on LAT, and both roster tests post its id.
            shiftNgt = Id(site.Sql("INSERT INTO Mst_Shift (ShiftCode, ShiftName, StartTime, EndTime, ShiftDuration, Break1Begun, Break1End, Break1Duration, Break2Begun, Break2End, Break2Duration, MinPresentForWO) " +
                                   "VALUES ('LAT', 'Late', 11.00, 20.00, 9.00, 15.00, 15.30, 0.30, 0, 0, 0, 1); SELECT SCOPE_IDENTITY()"));
            // PresentDuration 4 sets the bar the status tests cross: 8:45 worked and exactly 4:00
            // worked both give P. LateHour 0 leaves no grace, so every minute past the start
            // counts as late.
            policy = Id(site.Sql("INSERT INTO Mst_EmpOfficeTime (OfficeTimePolicyName, LateHour, EarlyHour, DayMaxworkHour, PresentDuration, HalfDayWorkHour, HalfDayAbsentHour, OTRate, RequiredPunch, SinglePunchValue) " +
                                 "VALUES ('Att Policy', 0, 0, 16, 4, 4, 2, 0, 2, 0); SELECT SCOPE_IDENTITY()"));
        }
    }

    /// <summary>
    /// Adds an employee on a fixed GEN shift with Sunday off and no second off day, joined and
    /// shift-started on 1 January 2024. This is so that every March 2024 day falls inside the
    /// shift.
    /// </summary>
    private Emp Employee(string tag)
    {
        Organisation();
        // Tag plus the low five digits of the tick count, e.g. tag "p" at tick 123456789 gives
        // "Ap56789". Two calls with one tag in the same tick would give the same code.
        string code = "A" + tag + (Environment.TickCount % 100000);
        // Next(1, 9999999) yields 1 to 9999998, so the card runs from 10000001 to 19999998. It is
        // always eight digits with no leading zero, so UsbLogBecomesAttendance can int.Parse it
        // and get the same digits back.
        string card = (10000000 + Random.Shared.Next(1, 9999999)).ToString();
        // The name holds the code, so a grid row found by name in ShiftGridRow belongs to this
        // employee alone.
        string name = "att " + tag + " " + code;
        int id = Id(site.Sql("INSERT INTO Mst_Employee (EmpName, EmpCode, pwd, CardNo, CompanyId, DeptId, DesigId, BranchId, OTimePoliceId, ShiftId, ShiftType, ShiftCode, " +
                             "FirstOffDay, SecondOffDayType, SecondOffDay, SecondWeekOffDays, ShiftRemaindays, CDays, ShiftStartDate, DateofJoin, active, ReginDate, IsAutoShift) " +
                             "VALUES (@p0, @p1, 'pw1', @p2, @p3, @p4, @p5, @p6, @p7, @p8, 'Fixed', 'GEN', 'Sunday', 'None', '', '', 7, 7, '2024-01-01', '2024-01-01', 1, '', 0); SELECT SCOPE_IDENTITY()",
                             name, code, card, orgCompany, orgDept, orgDesig, orgBranch, policy, shiftGen));
        return new Emp(id, code, card, name);
    }

    /// <summary>
    /// Reads the first cell of the first row, the value of the SELECT SCOPE_IDENTITY() that ends
    /// each insert. Convert is needed because SQL Server returns that value as a decimal, not an
    /// int.
    /// </summary>
    private static int Id(DataTable t) => Convert.ToInt32(t.Rows[0][0]);

    /// <summary>
    /// Returns the first attendance row whose DateOffice falls in [day, day + 1), so a stored time
    /// of day still matches, or null when there is none. Callers that index the result straight
    /// away throw if processing wrote no row.
    /// </summary>
    private DataRow Attendance(Emp e, DateTime day)
    {
        var t = site.Sql("SELECT * FROM Tran_Attendance WHERE EmpId = @p0 AND DateOffice >= @p1 AND DateOffice < @p2", e.Id, day, day.AddDays(1));
        return t.Rows.Count > 0 ? t.Rows[0] : null;
    }

    /// <summary>The name and value of the check box whose label shows the text (a CheckBoxList item).</summary>
    private static (string Name, string Value) CheckBoxFor(WebFormsClient c, string text)
    {
        // Pairs each input tag with the label that follows it; the \2 backreference forces the
        // label's for attribute to equal the input's id. Group 3 is the label text, which is
        // HTML-decoded and searched case-insensitively, and the first match wins.
        foreach (Match m in Regex.Matches(c.Html, "(<input[^>]*id=\"([^\"]+)\"[^>]*/?>)\\s*<label for=\"\\2\">([^<]*)</label>", RegexOptions.IgnoreCase))
            if (WebUtility.HtmlDecode(m.Groups[3].Value).Contains(text, StringComparison.OrdinalIgnoreCase))
            {
                // A missing value attribute leaves the inner match empty, which is then replaced
                // below.
                string tag = m.Groups[1].Value, value = Regex.Match(tag, "value=\"([^\"]*)\"").Groups[1].Value;
                // "on" is what a browser sends for a ticked check box that has no value attribute.
                return (Regex.Match(tag, "name=\"([^\"]+)\"").Groups[1].Value, value == "" ? "on" : value);
            }
        // No label matched; callers test Name for null to assert the item is there or absent.
        return (null, null);
    }

    /// <summary>Ticks "few employees" (a postback that enables the list), then the given employee.</summary>
    private static Dictionary<string, string> FewEmployee(WebFormsClient c, Emp e)
    {
        // Finds the radio whose value is optFewEmployee. Its name is the group posted back, and
        // its id, with underscores turned into dollars, is the control's postback name. It is
        // passed as the third argument of Post, as the postback the radio itself raises.
        string tag = Regex.Match(c.Html, "<input[^>]*value=\"optFewEmployee\"[^>]*>").Value;
        string group = Regex.Match(tag, "name=\"([^\"]+)\"").Groups[1].Value;
        string target = Regex.Match(tag, "id=\"([^\"]+)\"").Groups[1].Value.Replace('_', '$');
        // Only after this postback does the page's HTML carry the employee check boxes that
        // CheckBoxFor searches.
        c.Post(null, new() { [group] = "optFewEmployee" }, target);
        var box = CheckBoxFor(c, e.Code);
        Assert.True(box.Name != null, "employee " + e.Code + " is not in the list");
        // Both the radio choice and the ticked box go into every later post, since the server only
        // sees what each request carries. Callers add their own fields to this dictionary.
        return new() { [group] = "optFewEmployee", [box.Name] = box.Value };
    }

    /// <summary>
    /// Runs ManualProcess.aspx for one employee over a day/month/year range, one day (Day) by
    /// default. It asserts the completion message, so a processing failure stops the test here.
    /// </summary>
    private void Process(WebFormsClient c, Emp e, string from = Day, string to = Day)
    {
        c.Get("ManualProcess.aspx");
        var v = FewEmployee(c, e);
        v[c.Name("txtdate")] = from;
        v[c.Name("txttodate")] = to;
        c.Post(c.Name("cmdShowReport"), v);
        Assert.Contains("Attendance Process Complete", c.Html);
    }

    /// <summary>
    /// ISManual 'N' marks a machine punch, apart from 'Y' for manual and 'G' for approved GPS
    /// punches checked below; the ISO text parses the same under any culture.
    /// </summary>
    private void AddRawPunch(Emp e, string at) =>
        site.Sql("INSERT INTO Tran_MachineRawPunch (CardNo, PunchDatetime, P_Day, ISManual, PayCode) VALUES (@p0, @p1, 'N', 'N', @p0)", e.Card, DateTime.Parse(at));

    [Fact] // raw punches of a day become its attendance: in/out, late minutes, status
    public void ProcessTurnsRawPunchesIntoTheDaysAttendance()
    {
        var e = Employee("p");
        // 09:20 against GEN's 09:00 gives the 20 minutes of LateArrival; 09:20 to 18:05 is the
        // 8:45 worked.
        AddRawPunch(e, "2024-03-05 09:20");
        AddRawPunch(e, "2024-03-05 18:05");
        var c = site.SignIn();
        Process(c, e);
        var a = Attendance(e, DayDate);
        Assert.NotNull(a);
        Assert.Equal("GEN", a["ShiftAttended"].ToString().Trim());
        Assert.Equal(new DateTime(2024, 3, 5, 9, 20, 0), (DateTime)a["IN1"]);
        Assert.Equal(new DateTime(2024, 3, 5, 18, 5, 0), (DateTime)a["OUT2"]);
        Assert.Equal(20, Convert.ToInt32(a["LateArrival"]));
        Assert.Equal("P", a["Status"].ToString().Trim());   // 8:45 worked, past the policy's 4 hours
        // the day without punches stays absent, Sunday is a week-off (the week holds one present day)
        Process(c, e, "04/03/2024", "10/03/2024");
        Assert.Equal("A", Attendance(e, new DateTime(2024, 3, 4))["Status"].ToString().Trim());
        Assert.Equal("WO", Attendance(e, new DateTime(2024, 3, 10))["Status"].ToString().Trim());
    }

    [Fact] // a day worked exactly the policy's present duration (4 hours) is fully present, not half absent
    public void WorkingExactlyThePresentDurationIsPresent()
    {
        var e = Employee("x");
        // 09:00 to 13:00 is 4:00, equal to both PresentDuration and HalfDayWorkHour, which tests
        // the boundary itself.
        AddRawPunch(e, "2024-03-05 09:00");
        AddRawPunch(e, "2024-03-05 13:00");
        var c = site.SignIn();
        Process(c, e);
        var a = Attendance(e, DayDate);
        Assert.Equal("P", a["Status"].ToString().Trim());
        Assert.Equal(0.0, Convert.ToDouble(a["AbsentValue"]));
    }

    [Fact] // a half-day late deduction chosen on the policy page leaves the late day half present
    public void HalfDayLateDeductionLeavesTheDayHalfPresent()
    {
        var e = Employee("h");
        var c = site.SignIn();
        // RowId=0 opens the policy page for a new policy.
        c.Get("EmployeePolicy.aspx?RowId=0");
        // Late marking is on, with a threshold of 10 minutes and a deduction of 50, chosen as the
        // half day.
        c.Post(c.Name("cmdsave"), new() { [c.Name("txtpolicyname")] = "Half late " + e.Code, [c.Name("chkativelate")] = "on", [c.Name("txtlate1")] = "00:10", [c.Name("cbolateded1")] = "50" });
        // The page does not return the new policy's id, so it is found by its name, made unique by
        // the employee code, and assigned in the database.
        site.Sql("UPDATE Mst_Employee SET OTimePoliceId = (SELECT OTimePoliceId FROM Mst_EmpOfficeTime WHERE OfficeTimePolicyName = @p0) WHERE EmpId = @p1", "Half late " + e.Code, e.Id);
        // 09:40 is 40 minutes past 09:00, beyond the 10-minute threshold, so the deduction applies
        // and PresentValue drops to 0.5.
        AddRawPunch(e, "2024-03-05 09:40");
        AddRawPunch(e, "2024-03-05 18:00");
        Process(c, e);
        var a = Attendance(e, DayDate);
        Assert.Equal("P/2-LT", a["Status"].ToString().Trim());
        Assert.Equal(0.5, Convert.ToDouble(a["PresentValue"]));
    }

    [Fact] // a week processed in one run: the Sunday sees the Tuesday just calculated
    public void ProcessingAWeekOnceKeepsItsSundayOff()
    {
        var e = Employee("w");
        AddRawPunch(e, "2024-03-05 09:00");
        AddRawPunch(e, "2024-03-05 18:00");
        var c = site.SignIn();
        // Monday to Sunday in one run; Sunday can only become WO if the Tuesday computed earlier
        // in the same run counts as present.
        Process(c, e, "04/03/2024", "10/03/2024");
        Assert.Equal("P", Attendance(e, DayDate)["Status"].ToString().Trim());
        Assert.Equal("WO", Attendance(e, new DateTime(2024, 3, 10))["Status"].ToString().Trim());
    }

    [Fact] // a shift that starts next month: processing this month twice writes no day twice
    public void ProcessingBeforeTheShiftStartWritesNoDayTwice()
    {
        var e = Employee("f");
        // A shift start of 1 April puts the processed day of March before the shift begins.
        site.Sql("UPDATE Mst_Employee SET ShiftStartDate = '2024-04-01' WHERE EmpId = @p0", e.Id);
        var c = site.SignIn();
        Process(c, e);
        Process(c, e);
        var days = site.Sql("SELECT DateOffice FROM Tran_Attendance WHERE EmpId = @p0", e.Id).Rows.Cast<DataRow>().Select(r => (DateTime)r["DateOffice"]).ToList();
        // Each DateOffice may appear once; a second run that inserted instead of replacing would
        // make the counts differ.
        Assert.Equal(days.Distinct().Count(), days.Count);
    }

    [Fact] // a half second-off Saturday off only in weeks 2 and 4: the other Saturdays are working days
    public void SaturdaysOutsideTheHalfOffWeeksAreWorkingDays()
    {
        var e = Employee("h");
        // The second off day is Saturday, kept only in weeks 2 and 4 of the comma-ended list, and
        // those half days run on LAT.
        site.Sql("UPDATE Mst_Employee SET SecondOffDay = 'Saturday', SecondOffDayType = 'Half', SecondWeekOffDays = '2,4,', HalfDayShiftCode = 'LAT' WHERE EmpId = @p0", e.Id);
        var c = site.SignIn();
        // 1 to 9 March 2024 holds Saturday 2, the first of the month, and Saturday 9, the second.
        Process(c, e, "01/03/2024", "09/03/2024");
        Assert.Equal("GEN", Attendance(e, new DateTime(2024, 3, 2))["ShiftAttended"].ToString().Trim());   // 1st Saturday
        Assert.Equal("LAT", Attendance(e, new DateTime(2024, 3, 9))["ShiftAttended"].ToString().Trim());   // 2nd Saturday: the half-day shift
    }

    [Fact] // a bad input: no employee ticked
    public void ProcessAsksForAnEmployee()
    {
        // Called only so that the organisation and shifts exist before the page loads.
        Organisation();
        var c = site.SignIn();
        c.Get("ManualProcess.aspx");
        // This pattern expects name before value inside the tag, whereas FewEmployee finds the
        // whole tag first.
        string group = Regex.Match(c.Html, "name=\"([^\"]+)\"[^>]*value=\"optFewEmployee\"").Groups[1].Value;
        c.Post(null, new() { [group] = "optFewEmployee" }, Regex.Match(c.Html, "id=\"([^\"]*optFewEmployee)\"").Groups[1].Value.Replace('_', '$'));
        // Sends the few-employee choice with dates but no ticked check box.
        c.Post(c.Name("cmdShowReport"), new() { [group] = "optFewEmployee", [c.Name("txtdate")] = Day, [c.Name("txttodate")] = Day });
        Assert.Contains("Please select employee name", c.Html);
        // The refusal must not come back with the script that clicks cmdShowReport and would go on
        // to process.
        Assert.DoesNotContain("$('[id*=cmdShowReport]').click()", c.Html);
    }

    [Fact] // a manual punch put in on Manual_Punch becomes the day's in/out
    public void ManualPunchBecomesAttendance()
    {
        var e = Employee("m");
        var c = site.SignIn();
        c.Get("Manual_Punch.aspx");
        var v = FewEmployee(c, e);
        // An in and an out time, so one save writes two raw punches.
        v[c.Name("TxtPunchDate")] = Day; v[c.Name("txttime")] = "09:00"; v[c.Name("TxtOutTime")] = "18:00"; v[c.Name("txtremark")] = "forgot card";
        // There is no Process call after the save, so the attendance row read below must come from
        // the save itself over this date range.
        v[c.Name("txtfromdate")] = Day; v[c.Name("txttodate")] = Day;
        c.Post(c.Name("cmdsave"), v);
        Assert.Contains("Punch Insert Sucessfully", c.Html);
        // Two rows: the 09:00 in and the 18:00 out, both manual and carrying the remark.
        Assert.Equal(2, site.Sql("SELECT * FROM Tran_MachineRawPunch WHERE CardNo = @p0 AND ISManual = 'Y' AND Remark = 'forgot card'", e.Card).Rows.Count);
        var a = Attendance(e, DayDate);
        Assert.Equal(new DateTime(2024, 3, 5, 9, 0, 0), (DateTime)a["IN1"]);
        Assert.Equal(0, Convert.ToInt32(a["LateArrival"]));
        Assert.Equal("P", a["Status"].ToString().Trim());
    }

    [Fact] // a bad input: a time that is no time is not saved, and the page does not say it was
    public void ManualPunchRefusesABadTime()
    {
        var e = Employee("b");
        var c = site.SignIn();
        c.Get("Manual_Punch.aspx");
        var v = FewEmployee(c, e);
        // Not a time, so nothing may be saved for the card.
        v[c.Name("TxtPunchDate")] = Day; v[c.Name("txttime")] = "9 o'clock";
        c.Post(c.Name("cmdsave"), v);
        Assert.Contains("Please Input a valid Time", c.Html);
        Assert.Empty(site.Sql("SELECT * FROM Tran_MachineRawPunch WHERE CardNo = @p0", e.Card).Rows);
        Assert.DoesNotContain("Punch Insert Sucessfully", c.Html);
        Assert.Contains("Punch Insert Failed", c.Html);
    }

    [Fact] // the punches viewed on Manual_Punch are those of the chosen dates, not the same days of another year
    public void ManualPunchViewListsOnlyTheChosenDates()
    {
        var e = Employee("y");
        AddRawPunch(e, "2024-03-05 09:00");
        // Same day and month a year earlier, which a filter on day and month alone would also
        // list.
        AddRawPunch(e, "2023-03-05 09:00");
        var c = site.SignIn();
        c.Get("Manual_Punch.aspx");
        var v = FewEmployee(c, e);
        v[c.Name("txtfromdate")] = "01/03/2024"; v[c.Name("txttodate")] = "31/03/2024";
        // Button1 shows the punches for the range instead of saving.
        c.Post(c.Name("Button1"), v);
        // The date as the page renders it, with a one-digit day padded to two characters.
        Assert.Contains("Mar  5 2024", c.Html);
        Assert.DoesNotContain("Mar  5 2023", c.Html);
    }

    [Fact] // ticking a designation on Manual_Punch lists only that designation's employees
    public void ManualPunchDesignationFiltersTheEmployees()
    {
        var e = Employee("d");
        var other = Employee("o");
        string desigName = "Att Desig " + other.Code;
        // The new designation holds only the other employee, so filtering by it must drop e.
        int otherDesig = Id(site.Sql("INSERT INTO Mst_Designation (Desig_Name) VALUES (@p0); SELECT SCOPE_IDENTITY()", desigName));
        site.Sql("UPDATE Mst_Employee SET DesigId = @p0 WHERE EmpId = @p1", otherDesig, other.Id);
        var c = site.SignIn();
        c.Get("Manual_Punch.aspx");
        // optFewEmployee0 is the radio that switches the list to choosing by designation.
        string tag = Regex.Match(c.Html, "<input[^>]*value=\"optFewEmployee0\"[^>]*>").Value;
        var box = CheckBoxFor(c, desigName);
        // The designation box's own name is the postback target, since names already use the
        // dollar form.
        c.Post(null, new() { [Regex.Match(tag, "name=\"([^\"]+)\"").Groups[1].Value] = "optFewEmployee0", [box.Name] = box.Value }, box.Name);
        Assert.NotNull(CheckBoxFor(c, other.Code).Name);
        Assert.Null(CheckBoxFor(c, e.Code).Name);
    }

    [Fact] // an uploaded CSV of punches (a row without date is skipped, the rest saved) becomes attendance
    public void UploadedCsvBecomesAttendance()
    {
        var e = Employee("u");
        var c = site.SignIn();
        c.Get("UploadManual_Punch.aspx");
        // The first data row has no date and must be skipped; the second gives 09:45 in and 17:30
        // out for this employee.
        string csv = "Date,EmpCode,Name,CardNo,Department,Shift,inTime,OutTime\n" +
                     ",x,nobody,99,d,GEN,09:00,18:00\n" +
                     $"{Day},{e.Code},{e.Name},{e.Card},d,GEN,09:45,17:30\n";
        // Uploading only stores the file; cmdShowReport below imports it.
        c.PostFile(c.Name("UploadExl"), c.Name("FileUpload1"), "punches.csv", csv, new());
        Assert.Contains("file successfully uploaded", c.Html);
        c.Post(c.Name("cmdShowReport"));
        Assert.Contains("CSV Log Upload Successfully", c.Html);
        // The in and the out of the dated row, both tagged with the CSV remark.
        Assert.Equal(2, site.Sql("SELECT * FROM Tran_MachineRawPunch WHERE CardNo = @p0 AND Remark = 'Update from CSV'", e.Card).Rows.Count);
        Process(c, e);
        var a = Attendance(e, DayDate);
        Assert.Equal(new DateTime(2024, 3, 5, 9, 45, 0), (DateTime)a["IN1"]);
        // 09:45 against 09:00 gives 45 minutes late.
        Assert.Equal(45, Convert.ToInt32(a["LateArrival"]));
    }

    [Fact] // bad inputs: no file chosen, or a file that is not a CSV
    public void UploadCsvAsksForAFile()
    {
        var c = site.SignIn();
        c.Get("UploadManual_Punch.aspx");
        c.Post(c.Name("UploadExl"));
        Assert.Contains("Please Select CSV. File First", c.Html);

        c.Get("UploadManual_Punch.aspx");
        // The content is a valid CSV header, so only the .pdf name can be what is refused.
        c.PostFile(c.Name("UploadExl"), c.Name("FileUpload1"), "punches.pdf", "Date,EmpCode,Name,CardNo,Department,Shift,inTime,OutTime\n", new());
        Assert.Contains("Please Select CSV. File First", c.Html);
        Assert.DoesNotContain("file successfully uploaded", c.Html);
    }

    [Fact] // an employee's own manual punch, approved on ApprovePunch, becomes a raw punch and attendance
    public void EmployeeManualPunchApprovedBecomesRawPunch()
    {
        var e = Employee("e");
        var me = site.SignIn(e.Code, "pw1");
        me.Get("Emp_Manual_Punch.aspx");
        // The employee signs in with the code and pw1 set by Employee, and posts a punch for
        // himself.
        me.Post(me.Name("cmdsave"), new() { [me.Name("TxtPunchDate")] = Day, [me.Name("txttime")] = "09:10", [me.Name("txtremark")] = "at client" });
        Assert.Contains("Punch Insert Sucessfully", me.Html);
        // Self-entered punches wait in Tran_ManualPunch_loc, not in the raw punch table.
        Assert.Single(site.Sql("SELECT * FROM Tran_ManualPunch_loc WHERE Cardno = @p0 AND AttendanceType = 1", e.Card).Rows);

        var c = site.SignIn();
        c.Get("ApprovePunch.aspx");
        // Month-first here: 03/05/2024 is 5 March, the same day as Day. Posting with txtdate as
        // target reloads the list for that date.
        c.Post(null, new() { [c.Name("txtdate")] = "03/05/2024" }, c.Name("txtdate"));
        // Finds the row check box ending in cbRows within the one table row that also holds the
        // card. The (?!</tr>) guards keep the match inside one row, and Singleline lets it cross
        // line breaks.
        string box = Regex.Match(c.Html, "<tr[^>]*>(?:(?!</tr>).)*?name=\"([^\"]*cbRows)\"(?:(?!</tr>).)*?" + Regex.Escape(e.Card), RegexOptions.Singleline).Groups[1].Value;
        Assert.False(string.IsNullOrEmpty(box), "the punch is not listed");
        c.Post(c.Name("Btnadd"), new() { [box] = "on" });
        Assert.Single(site.Sql("SELECT * FROM Tran_MachineRawPunch WHERE CardNo = @p0 AND ISManual = 'Y'", e.Card).Rows);
        // No Process call is made, so approving must also write the day's attendance with the
        // 09:10 in.
        Assert.Equal(new DateTime(2024, 3, 5, 9, 10, 0), (DateTime)Attendance(e, DayDate)["IN1"]);
    }

    [Fact] // a punch date typed without its leading zeros is not reported as saved
    public void EmployeeManualPunchWithAShortDateIsNotInserted()
    {
        var e = Employee("s");
        var me = site.SignIn(e.Code, "pw1");
        me.Get("Emp_Manual_Punch.aspx");
        // Day and month typed without leading zeros, e.g. 5/3/2024 instead of 05/03/2024.
        me.Post(me.Name("cmdsave"), new() { [me.Name("TxtPunchDate")] = "5/3/2024", [me.Name("txttime")] = "09:10" });
        Assert.Contains("Punch Not Inserted", me.Html);
        Assert.DoesNotContain("Punch Insert Sucessfully", me.Html);
    }

    [Fact] // an employee's own profile shows a half day absent this month
    public void EmployeeProfileShowsAHalfDayAbsent()
    {
        var e = Employee("b");
        // A bare attendance row for today, so it falls in the current month whenever the test
        // runs.
        site.Sql("INSERT INTO Tran_Attendance (EmpId, DateOffice, AbsentValue) VALUES (@p0, @p1, 0.5)", e.Id, DateTime.Today);
        var me = site.SignIn(e.Code, "pw1");
        // Accepts 0.5 or 0.50 as the label's text.
        Assert.Matches("lblabsent\"[^>]*>0\\.50?<", me.Html);
    }

    [Fact] // an approved GPS punch of the mobile app becomes a raw punch
    public void ApprovedGpsPunchBecomesRawPunch()
    {
        var e = Employee("g");
        // Stands for a mobile app punch, with coordinates, location and device, awaiting approval.
        site.Sql("INSERT INTO Tran_ManualPunch_loc (Cardno, PunchDatetime, lan, long, location, ImeiNo) VALUES (@p0, '2024-03-05 09:05', '12.9', '77.6', 'Gate 2', 'imei-1')", e.Card);
        var c = site.SignIn();
        c.Get("approvemanualpunch.aspx");
        c.Post(null, new() { [c.Name("txtdate")] = "03/05/2024" }, c.Name("txtdate"));
        // The location text identifies the pending punch in the list before approval.
        Assert.Contains("Gate 2", c.Html);
        string box = Regex.Match(c.Html, "<tr[^>]*>(?:(?!</tr>).)*?name=\"([^\"]*cbRows)\"(?:(?!</tr>).)*?" + Regex.Escape(e.Card), RegexOptions.Singleline).Groups[1].Value;
        c.Post(c.Name("Btnadd"), new() { [box] = "on" });
        var raw = site.Sql("SELECT * FROM Tran_MachineRawPunch WHERE CardNo = @p0 AND ISManual = 'G'", e.Card);
        Assert.Single(raw.Rows);
        Assert.Equal(new DateTime(2024, 3, 5, 9, 5, 0), (DateTime)raw.Rows[0]["PunchDatetime"]);
        // temp2 set to 1 is how the punch is marked as handled, and the list below no longer shows
        // it.
        Assert.Equal(1, Convert.ToInt32(site.Sql("SELECT temp2 FROM Tran_ManualPunch_loc WHERE Cardno = @p0", e.Card).Rows[0][0]));
        Assert.DoesNotContain("Gate 2", c.Html);
    }

    [Fact] // a terminal's USB log file becomes raw punches and attendance
    public void UsbLogBecomesAttendance()
    {
        var e = Employee("s");
        var c = site.SignIn();
        c.Get("UploadFromUsb.aspx");
        // The card has no leading zero, so the number written into the log matches CardNo as text.
        int card = int.Parse(e.Card);
        // A tab-separated terminal log. The third line is dated April, outside the 1 to 31 March
        // range posted with it, so only two punches may be saved.
        string log = "No\tMchn\tEnNo\tName\tMode\tIOMd\tDateTime\n" +
                     $"1\t1\t{card}\tx\t1\t0\t2024/03/05 09:30:00\n" +
                     $"2\t1\t{card}\tx\t1\t1\t2024/03/05 18:10:00\n" +
                     $"3\t1\t{card}\tx\t1\t1\t2024/04/05 18:10:00\n";
        // The upload sends the machine type, the machine number 7 and the date range along with
        // the file.
        c.PostFile(c.Name("Button1"), c.Name("FileUpload1"), "AGL_001.txt", log, new()
        {
            [c.Name("DropDownList1")] = "T52", [c.Name("txtmachineno")] = "7", [c.Name("txtfromData")] = "01/03/2024", [c.Name("txttoDate")] = "31/03/2024",
        });
        Assert.Contains("File Upload Complete", c.Html);
        // MachineNo 7 comes from txtmachineno, which shows the number typed is stored on each
        // punch.
        Assert.Equal(2, site.Sql("SELECT * FROM Tran_MachineRawPunch WHERE CardNo = @p0 AND MachineNo = 7", e.Card).Rows.Count);
        Process(c, e);
        var a = Attendance(e, DayDate);
        Assert.Equal(new DateTime(2024, 3, 5, 9, 30, 0), (DateTime)a["IN1"]);
        // 09:30 against 09:00 gives 30.
        Assert.Equal(30, Convert.ToInt32(a["LateArrival"]));
    }

    [Fact] // a bad input: no machine number
    public void UsbUploadAsksForTheMachineNo()
    {
        var c = site.SignIn();
        c.Get("UploadFromUsb.aspx");
        // The dates are given and no file is needed; the machine number alone is left out.
        c.Post(c.Name("Button1"), new() { [c.Name("txtfromData")] = "01/03/2024", [c.Name("txttoDate")] = "31/03/2024" });
        Assert.Contains("Enter Machine No!", c.Html);
    }

    [Fact] // a shift changed on ChangeShift is used at the next processing
    public void ChangedShiftIsUsedAtTheNextProcessing()
    {
        var e = Employee("c");
        AddRawPunch(e, "2024-03-05 11:00");
        AddRawPunch(e, "2024-03-05 20:00");
        var c = site.SignIn();
        Process(c, e);
        Assert.Equal(120, Convert.ToInt32(Attendance(e, DayDate)["LateArrival"]));   // 11:00 against GEN's 09:00

        c.Get("ChangeShift.aspx");
        var v = FewEmployee(c, e);
        v[c.Name("txtdate")] = Day; v[c.Name("txttodate")] = Day; v[c.Name("Cboshift1")] = "LAT";
        // Cboshift1 takes the shift code, not its id.
        c.Post(c.Name("cmdShowReport"), v);
        Assert.Contains("Shift Change Successfully", c.Html);
        // ChangeShift writes the day's shift straight into the attendance row before any new
        // processing.
        Assert.Equal("LAT", Attendance(e, DayDate)["ShiftAttended"].ToString().Trim());

        Process(c, e);
        var a = Attendance(e, DayDate);
        // Reprocessing keeps LAT, so 11:00 is on time against its 11:00 start.
        Assert.Equal(0, Convert.ToInt32(a["LateArrival"]));
        Assert.Equal(new DateTime(2024, 3, 5, 11, 0, 0), (DateTime)a["IN1"]);
    }

    /// <summary>Processes a new employee over the range, shows ChangeShift's grid for it and gives the cells of his row.</summary>
    private string ShiftGridRow(string tag, string from, string to)
    {
        var e = Employee(tag);
        var c = site.SignIn();
        Process(c, e, from, to);
        c.Get("ChangeShift.aspx");
        var v = FewEmployee(c, e);
        v[c.Name("txtdate11")] = from; v[c.Name("txttodate11")] = to;
        c.Post(c.Name("cmdShowReport11"), v);
        // Cuts the HTML at the grid, so the name's earlier check-box label is not matched; IndexOf
        // gives -1 and Substring throws when no grid is rendered.
        string grid = c.Html.Substring(c.Html.IndexOf("GridView1\"", StringComparison.Ordinal));
        // Group 1 is what follows the employee's name up to the end of its row, i.e. the day
        // cells.
        return Regex.Match(grid, "<tr[^>]*>(?:(?!</tr>).)*?" + Regex.Escape(e.Name) + "(.*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
    }

    [Fact] // the shift grid shows each day's shift (the PIVOT by date)
    public void ShiftGridShowsTheShiftsByDate()
    {
        string row = ShiftGridRow("v", "01/03/2024", "03/03/2024");
        // 1 to 3 March 2024 are Friday, Saturday and Sunday; Saturday works because the second off
        // day is None.
        Assert.Matches("GEN(.|\\n)*GEN(.|\\n)*OFF", row);   // Fri, Sat, Sunday off
    }

    [Fact] // the shift grid shows each shift under its day of the month, also for a range that starts after the 1st
    public void ShiftGridShowsEachShiftUnderItsDay()
    {
        string row = ShiftGridRow("d", "04/03/2024", "05/03/2024");
        var days = Regex.Matches(row, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Select(m => m.Groups[1].Value.Trim()).ToList();
        // Days 1 to 3 lie outside the range and stay empty, so GEN in the 4th and 5th cells shows
        // the columns follow the day of the month, not the position in the range.
        Assert.Equal(new[] { "", "", "", "GEN", "GEN", "" }, days.Take(6));   // Monday 4th and Tuesday 5th
    }

    [Fact] // the roster of a month is generated on GenrateShift
    public void GenerateShiftWritesTheMonthsRoster()
    {
        var e = Employee("r");
        var c = site.SignIn();
        c.Get("GenrateShift.aspx");
        var v = FewEmployee(c, e);
        // Month and year, month-first with two digits.
        v[c.Name("TxtfromDate")] = "03/2024";
        c.Post(c.Name("cmdsave"), v);
        Assert.Contains("Shift Genrate Successfully", c.Html);
        Assert.Equal(31, site.Sql("SELECT * FROM Tran_Attendance WHERE EmpId = @p0", e.Id).Rows.Count);
        // The Sundays of March 2024 are the 3rd, 10th, 17th, 24th and 31st.
        Assert.Equal(5, site.Sql("SELECT * FROM Tran_Attendance WHERE EmpId = @p0 AND Status = 'WO'", e.Id).Rows.Count);   // 5 Sundays
        // a bad input: no month
        c.Post(c.Name("cmdsave"), new() { [c.Name("TxtfromDate")] = "" });
        Assert.Contains("Select Month First", c.Html);
        // a month typed in another format is not reported as generated
        c.Post(c.Name("cmdsave"), new() { [c.Name("TxtfromDate")] = "3/2024" });
        Assert.Contains("Shift Genrate Failed", c.Html);
    }

    [Fact] // choosing "All companies" on GenrateShift lists only the branches the user may see
    public void GenerateShiftAllCompaniesListsOnlyTheUsersBranches()
    {
        Organisation();
        string other = "Other branch " + Environment.TickCount;
        // The new branch is added to the organisation's company in the table only.
        site.Sql("INSERT INTO Mst_Branch (Branch_Name, CompanyId) VALUES (@p0, @p1)", other, orgCompany);
        var c = site.SignIn();
        c.Get("GenrateShift.aspx");
        // Each radio is chosen in turn as its own postback, FewCompany first, then the
        // all-companies choice, so the page refills its branch list.
        foreach (string id in new[] { "FewCompany", "SelectAllCommany" })
        {
            string tag = Regex.Match(c.Html, "<input[^>]*value=\"" + id + "\"[^>]*>").Value;
            c.Post(null, new() { [Regex.Match(tag, "name=\"([^\"]+)\"").Groups[1].Value] = id }, Regex.Match(tag, "id=\"([^\"]+)\"").Groups[1].Value.Replace('_', '$'));
        }
        Assert.Contains("Att Branch", c.Html);
        Assert.DoesNotContain(other, c.Html);
    }

    [Fact] // employees without this month's roster are listed on SiftNotGenrate and generated there
    public void ShiftNotGeneratedListGeneratesTheMonth()
    {
        var e = Employee("n");
        // A shift start on the first of the current month gives the employee a month with no
        // roster, whenever the test runs.
        site.Sql("UPDATE Mst_Employee SET ShiftStartDate = @p0 WHERE EmpId = @p1", new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), e.Id);
        var c = site.SignIn();
        c.Get("SiftNotGenrate.aspx");
        // Same row search as in the approval tests, keyed on the employee code.
        string box = Regex.Match(c.Html, "<tr[^>]*>(?:(?!</tr>).)*?name=\"([^\"]*cbRows)\"(?:(?!</tr>).)*?" + Regex.Escape(e.Code), RegexOptions.Singleline).Groups[1].Value;
        Assert.False(string.IsNullOrEmpty(box), "the employee is not listed");
        c.Post(c.Name("Btnadd"), new() { [box] = "on" });
        int days = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
        // One attendance row for each day of the current month.
        Assert.Equal(days, site.Sql("SELECT * FROM Tran_Attendance WHERE EmpId = @p0", e.Id).Rows.Count);
        Assert.DoesNotContain(e.Code, c.Html);
    }

    [Fact] // an employee whose roster cannot be generated (no rotation days, as the employee import leaves it) is reported to the operator
    public void ShiftNotGeneratedReportsAnEmployeeItCannotGenerate()
    {
        var e = Employee("f");
        // With rotation days empty, generation for this employee cannot complete.
        site.Sql("UPDATE Mst_Employee SET CDays = NULL WHERE EmpId = @p0", e.Id);
        var c = site.SignIn();
        c.Get("SiftNotGenrate.aspx");
        string box = Regex.Match(c.Html, "<tr[^>]*>(?:(?!</tr>).)*?name=\"([^\"]*cbRows)\"(?:(?!</tr>).)*?" + Regex.Escape(e.Code), RegexOptions.Singleline).Groups[1].Value;
        Assert.False(string.IsNullOrEmpty(box), "the employee is not listed");
        c.Post(c.Name("Btnadd"), new() { [box] = "on" });
        // The message names the employee by EmpId, not by code.
        Assert.Contains("generation failed for employee " + e.Id, c.Html);
    }

    [Fact] // an employee whose month's roster is short is listed on GenrateErrorSift and generated again there
    public void ShortRosterIsListedAndGeneratedAgain()
    {
        var e = Employee("x");
        var first = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        // Only the first three days of the month are written, which makes the roster short.
        for (int d = 0; d < 3; d++)
            site.Sql("INSERT INTO Tran_Attendance (EmpId, DateOffice, Shift, ShiftAttended, Status) VALUES (@p0, @p1, 'GEN', 'GEN', 'A')", e.Id, first.AddDays(d));
        var c = site.SignIn();
        c.Get("GenrateErrorSift.aspx");
        string box = Regex.Match(c.Html, "<tr[^>]*>(?:(?!</tr>).)*?name=\"([^\"]*cbRows)\"(?:(?!</tr>).)*?" + Regex.Escape(e.Code), RegexOptions.Singleline).Groups[1].Value;
        Assert.False(string.IsNullOrEmpty(box), "the employee is not listed");
        c.Post(c.Name("Btnadd"), new() { [box] = "on" });
        // A full month afterwards means the three existing days are not counted twice.
        Assert.Equal(DateTime.DaysInMonth(first.Year, first.Month), site.Sql("SELECT * FROM Tran_Attendance WHERE EmpId = @p0", e.Id).Rows.Count);
        Assert.DoesNotContain(e.Code, c.Html);
    }

    [Fact] // a rotating roster (daily rotation of GEN,LAT) written over the register
    public void RosterRotatesTheShifts()
    {
        var e = Employee("o");
        var c = site.SignIn();
        // March is processed first so that the roster has attendance rows to overwrite.
        Process(c, e, "01/03/2024", "31/03/2024");
        c.Get("Monthly_Attendance_Register.aspx");
        // Each btnadd appends one shift id to the pattern; two presses build GEN then LAT.
        c.Post(c.Name("btnadd"), new() { [c.Name("cboAddpatern")] = shiftGen.ToString() });
        c.Post(c.Name("btnadd"), new() { [c.Name("cboAddpatern")] = shiftNgt.ToString() });
        Assert.Contains("GEN,LAT,", c.Html);
        var v = FewEmployee(c, e);
        var box = CheckBoxFor(c, e.Code);
        // Dropping the ticked box leaves the radio choice alone.
        v.Remove(box.Name);   // a bad input first: no employee ticked
        // new(v) copies the dictionary, so the date added here does not stay in v and is set again
        // below.
        c.Post(c.Name("cmdShowReport"), new(v) { [c.Name("TxtDate")] = "04/03/2024" });
        Assert.Contains("Please select employee name", c.Html);
        v[box.Name] = box.Value;
        v[c.Name("TxtDate")] = "04/03/2024";
        c.Post(c.Name("cmdShowReport"), v);
        // Monday 4 to Saturday 9 March, starting at the TxtDate just posted.
        var rows = site.Sql("SELECT DateOffice, ShiftAttended FROM Tran_Attendance WHERE EmpId = @p0 AND DateOffice >= '2024-03-04' AND DateOffice < '2024-03-10' ORDER BY DateOffice", e.Id);
        var shifts = rows.Rows.Cast<DataRow>().Select(r => r["ShiftAttended"].ToString().Trim()).Distinct().ToList();
        Assert.Contains("LAT", shifts);
        // A daily rotation over these six days must leave both shifts in the week.
        Assert.Contains("GEN", shifts);
    }

    [Fact] // a monthly roster of a single shift writes that shift over the month
    public void MonthlyRosterOfOneShift()
    {
        var e = Employee("q");
        var c = site.SignIn();
        Process(c, e, "01/03/2024", "31/03/2024");
        c.Get("Monthly_Attendance_Register.aspx");
        c.Post(c.Name("btnadd"), new() { [c.Name("cboAddpatern")] = shiftNgt.ToString() });
        var v = FewEmployee(c, e);
        // RdMonthly applies the single-shift pattern over the month instead of rotating it.
        v[c.Name("rot")] = "RdMonthly";
        v[c.Name("TxtDate")] = "01/03/2024";
        c.Post(c.Name("cmdShowReport"), v);
        // Tuesday 5 lies in March after the 1 March start, so it carries LAT.
        Assert.Equal("LAT", Attendance(e, DayDate)["ShiftAttended"].ToString().Trim());
    }
}
