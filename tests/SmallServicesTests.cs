/*
 * Calls the site's small .asmx services with form posts through Call, which passes (name, value)
 * pairs to WebFormsClient.PostForm. The XML answers are read with Root.Value for single-string
 * results and with Rows for DataTable diffgrams, whose row elements are named "ss". Where a
 * service writes data, the test checks the company database or selmeliowebuser as well.
 * Client.Status is asserted with the body as the message, so a failing call shows what the service
 * returned.
 */
using System.Net;
using System.Xml.Linq;
using Xunit;

namespace Tests;

/// <summary>The small web services (ManualPunch, getAttandance, dget, Selmeliolicence, WebService), called over
/// HTTP as another system calls them (form posts to &lt;service&gt;.asmx/&lt;Method&gt;).</summary>
[Collection("site")]
public class SmallServicesTests(SiteFixture site)
{
    /// <summary>
    /// The process id modulo 100000, at most five digits; e.g. process 1234567 gives "34567".
    /// </summary>
    private static readonly string Run = (Environment.ProcessId % 100000).ToString();

    /// <summary>Posts the parameters to &lt;service&gt;/&lt;method&gt; with the client given (a new one unless told) and returns the answer.</summary>
    private static string Call(WebFormsClient client, string service, string method, params (string name, string value)[] args) =>
        client.PostForm(service + "/" + method, args.ToDictionary(a => a.name, a => a.value));

    /// <summary>The rows of a DataTable answer (its diffgram), each as column name → value.</summary>
    private static List<Dictionary<string, string>> Rows(string xml) =>
        XDocument.Parse(xml).Root.Descendants().Where(e => e.Name.LocalName == "ss")
            .Select(r => r.Elements().ToDictionary(c => c.Name.LocalName, c => c.Value)).ToList();

    [Fact]
    public void ManualPunchPostedFromOutsideBecomesARawPunch()
    {
        // the service works on the master database (SqlConnFkWeb), whose Mst_Employee the terminal pages fill
        string card = "MP" + Run;
        // @p1 fills both EmpCode and CardNo, so the card posted below belongs to this employee.
        site.SqlOn("selmeliowebuser", "insert into Mst_Employee (EmpName, EmpCode, CardNo) values (@p0, @p1, @p1)", "Outside Puncher " + Run, card);
        var client = site.Client();
        string xml = Call(client, "ManualPunch.asmx", "InsertManualPunch", ("Cardno", card), ("PunchDateTime", "2024-03-05 09:41:00"));
        Assert.True(client.Status == HttpStatusCode.OK, xml);
        // A string result arrives as a single XML element, so its text is the root's value.
        Assert.Equal("Manual Punch Insert Successfully", XDocument.Parse(xml).Root.Value.Trim());
        // Exactly one raw punch with the posted time and ISManual "Y" shows the call wrote a
        // single manual row.
        var punch = site.SqlOn("selmeliowebuser", "select PunchDatetime, ISManual, P_Day, MachineNo from Tran_MachineRawPunch where CardNo = @p0", card);
        Assert.Equal(1, punch.Rows.Count);
        Assert.Equal(new DateTime(2024, 3, 5, 9, 41, 0), Convert.ToDateTime(punch.Rows[0]["PunchDatetime"]));
        Assert.Equal("Y", punch.Rows[0]["ISManual"].ToString());

        // a card that no employee holds is turned away
        xml = Call(client, "ManualPunch.asmx", "InsertManualPunch", ("Cardno", "NOCARD" + Run), ("PunchDateTime", "2024-03-05 09:41:00"));
        // The double space is part of the returned message.
        Assert.Equal("This  Employee Cardno does not exist in Database", XDocument.Parse(xml).Root.Value.Trim());
    }

    [Fact]
    public void AttendanceFeedReturnsTheNewAttendanceOnce()
    {
        string card = "AF" + Run;
        // UpdateStatus 1 marks the row as not yet handed over.
        site.Sql("insert into DailyAttandance (CardNo, PunchDatetime, UpdateStatus) values (@p0, @p1, 1)", card, new DateTime(2024, 3, 6, 8, 55, 0));
        var client = site.Client();
        // The caller passes the connection string of the database to read, here the fixture's
        // company database.
        string xml = Call(client, "getAttandance.asmx", "GetAttendance", ("constr", site.ConnectionString()));
        Assert.True(client.Status == HttpStatusCode.OK, xml);
        // Other tests may leave rows in the feed, so only this card's row must appear exactly
        // once.
        var row = Assert.Single(Rows(xml), r => r.GetValueOrDefault("CardNo") == card);
        // The diffgram writes the time with an offset, so it is parsed as DateTimeOffset and its
        // DateTime part is compared.
        Assert.Equal(new DateTime(2024, 3, 6, 8, 55, 0), DateTimeOffset.Parse(row["PunchDatetime"]).DateTime);
        // Handing the row over moves UpdateStatus from 1 to 2, which is why the second call leaves
        // it out.
        Assert.Equal("2", site.Sql("select UpdateStatus from DailyAttandance where CardNo = @p0", card).Rows[0][0].ToString());

        // what was handed over is not handed over again
        xml = Call(client, "getAttandance.asmx", "GetAttendance", ("constr", site.ConnectionString()));
        Assert.DoesNotContain(Rows(xml), r => r.GetValueOrDefault("CardNo") == card);
    }

    [Fact]
    public void FingerTemplateIsStoredAndReturned()
    {
        // A Guid in base64 makes the template unique to this call.
        string regno = "VTP" + Run, template = "TPL-" + Run + "-" + Convert.ToBase64String(Guid.NewGuid().ToByteArray());
        var client = site.Client();
        string xml = Call(client, "dget.asmx", "UploadFinger", ("studentid", "17"), ("VtpRegno", regno), ("BatchID", "4"),
            ("Finger1", template), ("finger2", template + "-2"), ("Profilepic1", "photo-" + Run));
        Assert.True(client.Status == HttpStatusCode.OK, xml);
        Assert.Equal("1", XDocument.Parse(xml).Root.Value);

        xml = Call(client, "dget.asmx", "DownloadFinger", ("VtpRegno", regno), ("BatchID", "4"));
        Assert.True(client.Status == HttpStatusCode.OK, xml);
        var row = Assert.Single(Rows(xml));
        Assert.Equal(template, row["FPData1"]);
        Assert.Equal(template + "-2", row["FPData2"]);
        Assert.Equal("photo-" + Run, row["ProfileImage"]);
        Assert.Equal("17", row["StudentID"]);
        // The same regno under BatchID 5 returns no rows, so the lookup matches on the batch as
        // well.
        Assert.Empty(Rows(Call(client, "dget.asmx", "DownloadFinger", ("VtpRegno", regno), ("BatchID", "5"))));
    }

    [Fact]
    public void LicenceRegistrationIsRefused()
    {
        var client = site.Client();
        string answer = Call(client, "Selmeliolicence.asmx", "InsertLic", ("companyname", "Licence Co " + Run), ("Address", "3 Test Street"),
            ("Mobileno", "5550199"), ("emailid", "licence@example.com"), ("Invoiceno", "INV" + Run));
        // The test expects a server error whose decoded body reports the SQL Server login failure
        // for 'sa', and no thank-you text.
        Assert.Equal(HttpStatusCode.InternalServerError, client.Status);
        Assert.Contains("Login failed for user 'sa'", WebUtility.HtmlDecode(answer));
        Assert.DoesNotContain("Thank you", answer);
    }

    [Fact]
    public void CascadingDropDownListsACompanysBranches()
    {
        string s = Run;
        int company = Convert.ToInt32(site.Sql("insert into Mst_Company (CompanyName) values (@p0); select SCOPE_IDENTITY()", "Cascade Co " + s).Rows[0][0]);
        int other = Convert.ToInt32(site.Sql("insert into Mst_Company (CompanyName) values (@p0); select SCOPE_IDENTITY()", "Other Co " + s).Rows[0][0]);
        var branches = new List<int>();
        // Two branches belong to the first company and one to the other, so the answer must filter
        // by company.
        foreach (var (name, owner) in new[] { ("North " + s, company), ("South " + s, company), ("Elsewhere " + s, other) })
            branches.Add(Convert.ToInt32(site.Sql("insert into Mst_Branch (Branch_Name, CompanyID) values (@p0, @p1); select SCOPE_IDENTITY()", name, owner).Rows[0][0]));
        // The admin is granted both companies and all three branches, so any branch left out comes
        // from the company filter and not from permissions.
        site.Sql("UPDATE Mst_user SET Company_per = Company_per + ',' + @p0, Branch_per = Branch_per + ',' + @p1",
            company + "," + other, string.Join(",", branches));

        // the extender of a signed-in page asks with the parent list's choice in knownCategoryValues
        var client = site.SignIn();
        // knownCategoryValues uses the "Company:<id>;" form that the extender sends for the parent
        // list's choice.
        string xml = Call(client, "WebService.asmx", "BindBranch", ("knownCategoryValues", "Company:" + company + ";"), ("category", "Branch"));
        Assert.True(client.Status == HttpStatusCode.OK, xml);
        // Each option element has name and value children, read here by local name whatever their
        // namespace.
        var options = XDocument.Parse(xml).Root.Elements()
            .Select(e => (name: e.Elements().First(c => c.Name.LocalName == "name").Value, value: e.Elements().First(c => c.Name.LocalName == "value").Value)).ToList();
        // Sorted by id, the answer must be exactly North then South; Elsewhere belongs to the
        // other company.
        Assert.Equal(new[] { ("North " + s, branches[0].ToString()), ("South " + s, branches[1].ToString()) }, options.OrderBy(o => int.Parse(o.value)).ToArray());

        // With no parent choice, BindCompany lists the companies, including the one created here.
        xml = Call(client, "WebService.asmx", "BindCompany", ("knownCategoryValues", ""), ("category", "Company"));
        Assert.Contains("Cascade Co " + s, xml);
    }

    [Fact]
    public void SignedInCallerGetsTheCompanyList()
    {
        string company = "Listed Co " + Run;
        site.Sql("insert into Mst_Company (CompanyName) values (@p0)", company);
        var client = site.SignIn();
        string xml = Call(client, "WebService.asmx", "SelectCompanyList", ("knownCategoryValues", ""), ("category", "Company"));
        Assert.True(client.Status == HttpStatusCode.OK, xml);
        Assert.Contains("<name>" + company + "</name>", xml);
    }
}
