/*
 * Exercises account renewal, bulk SMS, mail settings and database backup, news, visitors, dealer
 * registration, punch photos and two small pages through WebFormsClient. Each step is checked both
 * in the returned HTML and in database rows read back with site.Sql or site.SqlOn. Names are kept
 * apart with Next, which joins the process id to a counter shared by the whole class. Renewal
 * tests build an expired company with ExpiredCompany, walk it to the gateway page with ToGateway,
 * then post the return form that ReturnForm reads; Renewals counts the resulting payment rows.
 * Visitor tests first call AddVisitorHost so the visitor form has a host employee and a
 * designation to list.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>Renewal through the payment gateway stand-in, bulk SMS, notification setting and backup, news,
/// visitors, dealer registration, a punch's photo and the small pages.</summary>
[Collection("site")]
public class SubscriptionAndPagesTests(SiteFixture site)
{
    /// <summary>
    /// Naming-container prefix of the content-page controls. It is used where a posted name or
    /// event target is built by hand rather than through client.Name.
    /// </summary>
    private const string P = "ctl00$ContentPlaceHolder1$";
    private static readonly string Run = Environment.ProcessId.ToString();
    private static int counter;
    /// <summary>
    /// Interlocked.Increment gives tests running at once distinct numbers, and Run keeps separate
    /// processes apart. For example, process 4321 yields "4321x1", then "4321x2".
    /// </summary>
    private static string Next() => Run + "x" + Interlocked.Increment(ref counter);

    /// <summary>A new company whose free month ran out, signed in: it stands on AccountExpire.aspx.</summary>
    private (WebFormsClient client, string company) ExpiredCompany()
    {
        string company = "rn" + Next();
        // SignUp's first message must be the success text, or the company does not exist.
        Assert.Equal("Account Successfully Created", site.SignUp(company, "boss", "pw1").FirstOrDefault());
        // Moves the account's on_date two months back so the free month has passed.
        site.SqlOn("selmeliowebuser", "update user_info set on_date = dateadd(month, -2, getdate()) where domain=@p0", company);
        var client = site.SignIn("boss", "pw1", company);
        // Sign-in of an expired company lands on AccountExpire.aspx.
        Assert.EndsWith("/AccountExpire.aspx", client.Url.AbsolutePath);
        return (client, company);
    }

    /// <summary>From the expired page: renew, the first package monthly, pay; the client ends on the gateway's page.</summary>
    private static void ToGateway(WebFormsClient c)
    {
        // LinkButton1 is posted as the event target, the way a link button's click reaches the
        // server.
        c.Post(eventTarget: P + "LinkButton1");
        Assert.EndsWith("/NewPrice.aspx", c.Url.AbsolutePath);
        Assert.Contains("Up to 10 users", c.Html);
        Assert.Contains("500.00 monthly package", c.Html);
        // An image button click is submitted as its name plus .x and .y coordinates. No event
        // target is needed, and the names carry no prefix.
        c.Post(null, new() { ["ImageButton7.x"] = "5", ["ImageButton7.y"] = "5" });
        Assert.EndsWith("/DalrevoPayment.aspx", c.Url.AbsolutePath);
        // Reads the amount label's text and requires the taxed total in it.
        Assert.Contains("590", Regex.Match(c.Html, "id=\"lblpaidamount\">([^<]*)<").Groups[1].Value); // 500 and 18 % tax
        c.Post(null, new() { ["txtdiscountCode"] = "NO-SUCH-COUPON" }); // an unknown coupon changes nothing
        Assert.Contains("590", Regex.Match(c.Html, "id=\"lblpaidamount\">([^<]*)<").Groups[1].Value);
        // After the payment post, the client stands on the gateway page, whose status line reads
        // unpaid.
        c.Post("btnpayment");
        Assert.Contains("Payment gateway", c.Html);
        Assert.Contains(": unpaid.", c.Html);
    }

    /// <summary>The gateway page's return form: its action and fields.</summary>
    private static (string action, Dictionary<string, string> fields) ReturnForm(WebFormsClient c)
    {
        // The action is HTML-decoded, since an & in its query string arrives as &amp;.
        string action = WebUtility.HtmlDecode(Regex.Match(c.Html, "<form method=\"post\" action=\"([^\"]+)\"").Groups[1].Value);
        // Collects each hidden input's name and decoded value. ToDictionary throws if two inputs
        // share a name.
        var fields = Regex.Matches(c.Html, "<input type=\"hidden\" name=\"(\\w+)\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        return (action, fields);
    }

    /// <summary>
    /// Counts the payment rows for the company's domain, so 0 means not renewed and 1 means renewed
    /// once.
    /// </summary>
    private int Renewals(string company) =>
        Convert.ToInt32(site.SqlOn("selmeliowebuser", "select count(*) from Payment_TRan where Domain=@p0", company).Rows[0][0]);

    [Fact]
    public void RenewalReachesTheGatewayWhichAnswersUnpaidAndNothingIsRenewed()
    {
        var (c, company) = ExpiredCompany();
        ToGateway(c);
        var (action, fields) = ReturnForm(c);
        Assert.EndsWith("/Thanks.aspx", action);
        Assert.Equal("failure", fields["status"]);
        // Before any return is posted, the order is already recorded as Pending under the
        // gateway's TXNID.
        Assert.Equal("Pending", site.SqlOn("selmeliowebuser", "select PaymentStatus from Onlinesupportpayment where Transactionid=@p0", fields["TXNID"]).Rows[0][0]);

        c.PostForm(action, fields);
        Assert.Contains("The payment was not received", c.Html);
        // a return that claims success is not believed: the gateway says the order is unpaid
        c.PostForm(action, new() { ["TXNID"] = fields["TXNID"], ["status"] = "success" });
        Assert.Contains("The payment was not received", c.Html);
        Assert.DoesNotContain("Payment Recived Successfully", c.Html);
        Assert.Equal(0, Renewals(company));
        // A fresh sign-in still lands on the expired page.
        Assert.EndsWith("/AccountExpire.aspx", site.SignIn("boss", "pw1", company).Url.AbsolutePath);
    }

    [Fact]
    public void PaidAnswerOfTheTestsOwnCallRenewsTheAccount()
    {
        var (c, company) = ExpiredCompany();
        ToGateway(c);
        // The gateway's URL is kept so that /paid goes to the same host; new Uri(gateway,
        // "/paid…") replaces the path.
        Uri gateway = c.Url;
        string txnid = ReturnForm(c).fields["TXNID"];
        // the test's own call: the stand-in marks this one order paid
        using (var http = new HttpClient())
            Assert.Equal(HttpStatusCode.OK, http.PostAsync(new Uri(gateway, "/paid?txnid=" + txnid), new StringContent("")).Result.StatusCode);
        // Reloading the gateway page makes its return form carry the new status.
        c.Get(gateway.ToString());
        var (action, fields) = ReturnForm(c);
        Assert.Equal("success", fields["status"]);

        c.PostForm(action, fields);
        Assert.Contains(company + " Account Payment Recived Successfully", c.Html);
        Assert.Equal("Done", site.SqlOn("selmeliowebuser", "select PaymentStatus from Onlinesupportpayment where Transactionid=@p0", txnid).Rows[0][0]);
        var paid = site.SqlOn("selmeliowebuser", "select noofmonth, users from Payment_TRan where Domain=@p0", company);
        Assert.Single(paid.Rows);
        // One month, matching the monthly package chosen in ToGateway.
        Assert.Equal("1", paid.Rows[0]["noofmonth"].ToString());
        // Mails may hold messages from other tests, so the mail is picked out by its TXNID.
        Assert.Contains(Mails(), m => m.Contains(txnid) && m.Contains("Thanks for Paying"));
        // the same return again renews nothing more
        c.PostForm(action, fields);
        // Posting the same successful return a second time still leaves exactly one payment row.
        Assert.Equal(1, Renewals(company));
        Assert.EndsWith("/Welcome.aspx", site.SignIn("boss", "pw1", company).Url.AbsolutePath);
    }

    private List<string> Mails()
    {
        // Polls the mailbox directory up to 20 times, 250 ms apart (about five seconds). It
        // returns every file's text as soon as any file exists, or an empty list if none arrives.
        for (int i = 0; i < 20; i++)
        {
            var all = Directory.Exists(site.Mailbox) ? Directory.GetFiles(site.Mailbox).Select(File.ReadAllText).ToList() : new();
            if (all.Count > 0) return all;
            Thread.Sleep(250);
        }
        return new();
    }

    [Fact]
    public void SmsListReachesTheGateway()
    {
        var c = site.SignIn();
        c.Get("SendSms.aspx");
        string text = "Office closed on Friday " + Next();
        // a is "9" plus the last nine digits of the tick count; b swaps the leading 9 for 8. For
        // example, ticks ending 123456789 give "9123456789" and "8123456789".
        string a = "9" + DateTime.Now.Ticks.ToString()[^9..], b = "8" + a[1..];
        // Uploads a CSV with a Mobile,Name header and the two numbers, posting the message text
        // with it.
        c.PostFile(c.Name("UploadExl"), c.Name("FileUpload1"), "numbers" + Run + ".csv", "Mobile,Name\n" + a + ",First\n" + b + ",Second\n",
            new() { [c.Name("TextBox1")] = text });
        Assert.Contains("file successfully uploaded", c.Html);
        Assert.Contains("<td>" + a + "</td>", c.Html);
        // The message text is posted again with the send button.
        c.Post(c.Name("Button1"), new() { [c.Name("TextBox1")] = text });
        Assert.Contains("Sms Send", c.Html);
        string file = Path.Combine(site.Data, "sms", "messages.txt");
        // The sms gateway's log lines under site.Data are filtered to this run's message, and each
        // number must appear as a destination.
        var sent = File.ReadAllLines(file).Where(l => l.Contains("message=" + text)).ToList();
        Assert.Contains(sent, l => l.Contains("destination=" + a));
        Assert.Contains(sent, l => l.Contains("destination=" + b));
    }

    [Fact]
    public void MailconfigSavesTheSettingBacksUpAndUpgradesTheDatabase()
    {
        string company = "mc" + Next();
        Assert.Equal("Account Successfully Created", site.SignUp(company, "boss", "pw1").FirstOrDefault());
        var c = site.SignIn("boss", "pw1", company);
        c.Get("Mailconfig.aspx");
        // "on" is what a browser posts for a ticked checkbox.
        c.Post(c.Name("cmdsave"), new() { [c.Name("TextBox3")] = "9876500000", [c.Name("CheckBox6")] = "on" });
        Assert.Contains("Data Saved Successfully", c.Html);
        var row = site.SqlOn(company, "select mobile_notification, ActiveState from mail_confi").Rows[0];
        Assert.Equal("9876500000", row[0]);
        Assert.Equal(1, Convert.ToInt32(row[1]));

        // An older backup is deleted first, so the existence check proves this run wrote the file.
        string backup = Path.Combine(SiteFixture.Root, "web", "Databasebackup", company, company + ".Bak");
        if (File.Exists(backup)) File.Delete(backup);
        c.Get("Mailconfig.aspx");
        c.Post(c.Name("btndbBackup"));
        Assert.Contains("Database Backup Complete", c.Html);
        Assert.True(File.Exists(backup) && new FileInfo(backup).Length > 0, "no backup file " + backup);

        // Drops temp_enrollData before btndbBackup0 is posted.
        site.SqlOn(company, "drop table temp_enrollData");
        c.Post(c.Name("btndbBackup0"));
        Assert.Equal(HttpStatusCode.OK, c.Status);
        // The count query fails unless the table exists again, and the table must come back empty.
        Assert.Equal(0, site.SqlOn(company, "select count(*) from temp_enrollData").Rows[0][0]);
    }

    [Fact]
    public void AUserWithoutTheMailRightIsSentAwayFromMailSettings()
    {
        string login = "nomail" + Next();
        // A user whose rights list is '2,', enabled and with no parent.
        site.Sql("insert into Mst_user (User_Login_Id, User_Name, User_Password, Parent_User_Id, User_Enabled, per, Branch_per, Company_per) values (@p0, @p0, 'pw1', 0, 1, '2,', '0', '0')", login);
        var c = site.SignIn(login, "pw1");
        c.Get("Mailconfig.aspx");
        // The user must be sent to another page, which does not offer the backup button.
        Assert.DoesNotContain("Mailconfig.aspx", c.Url.AbsolutePath);
        Assert.DoesNotContain("btndbBackup", c.Html);
    }

    /// <summary>
    /// Inserts an employee with zero organisation ids, returning its new identity from
    /// SCOPE_IDENTITY in the same batch.
    /// </summary>
    private int Employee(string name, string code) => Convert.ToInt32(site.Sql(
        "insert into Mst_Employee (EmpName, EmpCode, CardNo, CompanyId, BranchId, DeptId, DesigId, active, ReginDate) values (@p0, @p1, @p1, 0, 0, 0, 0, 1, ''); SELECT CAST(SCOPE_IDENTITY() AS int)",
        name, code).Rows[0][0]);

    /// <summary>
    /// Returns the posted name of the list's checkbox with the given value, shaped like
    /// "…list$index". It returns an empty string when no item matches.
    /// </summary>
    private static string Item(WebFormsClient c, string list, int value) =>
        Regex.Match(c.Html, "name=\"([^\"]*" + list + "\\$\\d+)\"[^>]*value=\"" + value + "\"").Groups[1].Value;

    [Fact]
    public void NewsReachesTheChosenEmployees()
    {
        string n = Next();
        int chosen = Employee("News Reader " + n, "NR" + n), other = Employee("News Skipper " + n, "NS" + n);
        var c = site.SignIn();
        c.Get("NewsMaster.aspx");
        // Posting the radio as event target makes the page render the employee checkboxes.
        c.Post(null, new() { [P + "emp"] = "optFewEmployee" }, P + "optFewEmployee");
        string box = Item(c, "chkemployeelist", chosen);
        Assert.NotEqual("", box);
        string news = "Canteen opens at nine " + n;
        c.Post(c.Name("cmdShowReport"), new() { [P + "emp"] = "optFewEmployee", [box] = chosen.ToString(), [c.Name("txtnews")] = news });
        Assert.Contains("News Save Successfully", c.Html);
        // The saved news row's BranchId column holds the chosen employee's id as text.
        Assert.Equal(news, site.Sql("select NewsText from Mst_News where BranchId=@p0", chosen.ToString()).Rows[0][0]);
        // No row with this text may carry any other id.
        Assert.Equal(0, site.Sql("select count(*) from Mst_News where NewsText=@p0 and BranchId<>@p1", news, chosen.ToString()).Rows[0][0]);
        Assert.NotEqual(0, other);
    }

    [Fact]
    public void NewsListDropsTheEmployeesOfAnUntickedDesignation()
    {
        string n = Next();
        var org = site.Organisation("News " + n);
        int emp = Convert.ToInt32(site.Sql("insert into Mst_Employee (EmpName, EmpCode, CardNo, CompanyId, BranchId, DeptId, DesigId, active, ReginDate) values (@p0, @p1, @p1, @p2, @p3, @p4, @p5, 1, ''); SELECT CAST(SCOPE_IDENTITY() AS int)",
            "Desig Reader " + n, "DR" + n, org.Company, org.Branch, org.Dept, org.Desig).Rows[0][0]);
        var c = site.SignIn();
        c.Get("NewsMaster.aspx");
        string desig = Item(c, "ChkDesignationList", org.Desig);
        // Posting with the ticked designation checkbox as event target refills the employee list
        // from it.
        c.Post(null, new() { [P + "desig"] = "optFewEmployee0", [desig] = org.Desig.ToString() }, desig);
        Assert.NotEqual("", Item(c, "chkemployeelist", emp));
        // Unticking and posting again must drop that designation's employees from the list.
        c.Uncheck(desig);
        c.Post(null, new() { [P + "desig"] = "optFewEmployee0" }, desig);
        Assert.Equal("", Item(c, "chkemployeelist", emp));
    }

    [Fact]
    public void VisitorRegisteredWithPhotoIsListedAndSignsOut()
    {
        string n = Next();
        AddVisitorHost(n, "Reception " + n);
        var c = site.SignIn();
        c.Get("Vtms.aspx");
        string name = "Visitor " + n;
        c.Post(c.Name("BtnSave"), new()
        {
            [c.Name("txtVisitorName")] = name, [c.Name("txtContactNumber")] = "555" + n, [c.Name("txtIdProof")] = "P" + n,
            [c.Name("visitper")] = "Meeting", [c.Name("txtVisitorCompany")] = "Acme " + n,
            [c.Name("HiddenField1")] = "data:image/png;base64," + Photo, // the camera's picture, as the page's script puts it
        });
        // The gate pass label shows the visitor's name.
        Assert.Contains("id=\"ctl00_ContentPlaceHolder1_lblvisitorname\">" + name + "<", c.Html); // the gate pass
        int id = Convert.ToInt32(site.Sql("select id from Visitorinfo where VisitorName=@p0", name).Rows[0][0]);
        Assert.Contains("<td>" + id + "</td><td>" + name + "</td>", c.Html);
        Assert.Equal("Sign In", site.Sql("select Status from Visitorinfo where id=@p0", id).Rows[0][0]);

        // the row's button signs the visitor out
        string button = Regex.Match(c.Html, "<td>" + id + "</td>.*?name=\"([^\"]*btnSendMail)\"", RegexOptions.Singleline).Groups[1].Value;
        // Posts the visitor's row button without CheckBox1.
        c.Post(button);
        var row = site.Sql("select Status, Outtime from Visitorinfo where id=@p0", id).Rows[0];
        Assert.Equal("Sign Out", row[0]);
        // Signing out fills Outtime.
        Assert.NotEqual(DBNull.Value, row[1]);

        // the visitor report shows the photo
        c.Get("Visitorreport.aspx");
        // The report's date fields take today in dd/MM/yyyy.
        string today = DateTime.Today.ToString("dd/MM/yyyy");
        c.Post(c.Name("Submit1"), new() { [c.Name("txtfromdate")] = today, [c.Name("txttodate")] = today });
        // The photo is served as an image named after the visitor id with the .Jpg extension.
        string src = Regex.Match(c.Html, "<img[^>]*src=\"([^\"]*/" + id + "\\.Jpg)\"").Groups[1].Value;
        using var http = new HttpClient();
        // The src is resolved against the current page's URL.
        var image = http.GetAsync(new Uri(c.Url, src)).Result;
        Assert.Equal(HttpStatusCode.OK, image.StatusCode);
        // The first eight bytes of the served file must equal those of the decoded Photo.
        Assert.Equal(Convert.FromBase64String(Photo)[..8], image.Content.ReadAsByteArrayAsync().Result[..8]); // a PNG image
    }

    [Fact]
    public void AVisitorSavedWhileAnotherUserEditsARowIsAddedAsANewVisitor()
    {
        string n = Next();
        AddVisitorHost(n, "Lobby " + n);
        site.Sql("insert into Visitorinfo (VisitorName, ContactNumber, Status, InTime) values (@p0, '555', 'Sign In', getdate())", "Waiting " + n);
        // The waiting visitor's id is needed to find that visitor's row button on the page.
        int waiting = Convert.ToInt32(site.Sql("select id from Visitorinfo where VisitorName=@p0", "Waiting " + n).Rows[0][0]);

        var editor = site.SignIn();   // one user loads a visitor into the form to edit it
        editor.Get("Vtms.aspx");
        // The editor posts the waiting visitor's row button with CheckBox1 ticked. The check on
        // the waiting visitor below shows that this click leaves it signed in.
        editor.Post(Regex.Match(editor.Html, "<td>" + waiting + "</td>.*?name=\"([^\"]*btnSendMail)\"", RegexOptions.Singleline).Groups[1].Value,
                    new() { [editor.Name("CheckBox1")] = "on" });

        var c = site.SignIn();        // another registers a new visitor
        c.Get("Vtms.aspx");
        string name = "Visitor " + n;
        c.Post(c.Name("BtnSave"), new()
        {
            [c.Name("txtVisitorName")] = name, [c.Name("txtContactNumber")] = "556" + n, [c.Name("txtIdProof")] = "P" + n,
            [c.Name("visitper")] = "Meeting", [c.Name("txtVisitorCompany")] = "Acme " + n,
        });
        // Exactly one row holds the new name, so the save in the second session inserted a visitor
        // rather than writing over the row being edited.
        Assert.Equal(1, Convert.ToInt32(site.Sql("select count(*) from Visitorinfo where VisitorName=@p0", name).Rows[0][0]));
        Assert.Equal("Sign In", site.Sql("select Status from Visitorinfo where id=@p0", waiting).Rows[0][0]);
    }

    /// <summary>A host employee in a department of its own, and a designation, which the visitor form (Vtms.aspx) lists.</summary>
    private void AddVisitorHost(string n, string department)
    {
        site.Sql("insert into Mst_Department (Dept_Name) values (@p0)", department);
        // The new department's id is looked up by its unique name.
        int dept = Convert.ToInt32(site.Sql("select DeptId from Mst_Department where Dept_Name=@p0", department).Rows[0][0]);
        site.Sql("insert into Mst_Employee (EmpName, EmpCode, CardNo, CompanyId, BranchId, DeptId, DesigId, active, ReginDate) values (@p0, @p1, @p1, 0, 0, @p2, 0, 1, '')", "Host " + n, "H" + n, dept);
        // A Guest designation is added only when the table is empty, so repeated calls don't add
        // more.
        if (Convert.ToInt32(site.Sql("select count(*) from Mst_Designation").Rows[0][0]) == 0)
            site.Sql("insert into Mst_Designation (Desig_Name) values ('Guest')");
    }

    /// <summary>A 1x1 PNG picture, base64.</summary>
    private const string Photo = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==";

    [Fact]
    public void PublicVisitorFormStoresTheDetails()
    {
        // A raw punch with a temperature. The highest id is taken as this punch's id.
        site.Sql("insert into Tran_MachineRawPunch (CardNo, PunchDatetime, Machineno, temp) values ('00000000', getdate(), 1, '36.6C')");
        long punch = Convert.ToInt64(site.Sql("select max(Tran_MachineRawPunchid) from Tran_MachineRawPunch").Rows[0][0]);
        // The Temprature_data row ties image data to that punch.
        site.Sql("insert into Temprature_data (Imagedata, tran_machinerawpunch) values ('QUJD', @p0)", punch);
        var c = site.Client();
        // The query names both the punch row and the company's database.
        c.Get($"visitordata.aspx?RowId={punch}&DbName={site.Company}");
        Assert.Contains("36.6C", c.Html);
        string n = Next();
        c.Post(c.Name("Button1"), new() { [c.Name("txtName")] = "Walk In " + n, [c.Name("no")] = "555" + n, [c.Name("txtemail")] = "w@example.com", [c.Name("txtaddress")] = "2 Road" });
        Assert.EndsWith("/RegThanks.html", c.Url.AbsolutePath);
        // The submitted name is stored on the punch row itself, in V_name.
        Assert.Equal("Walk In " + n, site.Sql("select V_name from Tran_MachineRawPunch where Tran_MachineRawPunchid=@p0", punch).Rows[0][0]);
    }

    [Fact]
    public void VisitorFormOpensOnlyACompanyDatabase()
    {
        // The same punch setup, but in the database that SqlOn names here.
        site.SqlOn("selmeliowebuser", "insert into Tran_MachineRawPunch (CardNo, PunchDatetime, Machineno, temp) values ('00000000', getdate(), 1, '37.9C')");
        long punch = Convert.ToInt64(site.SqlOn("selmeliowebuser", "select max(Tran_MachineRawPunchid) from Tran_MachineRawPunch").Rows[0][0]);
        site.SqlOn("selmeliowebuser", "insert into Temprature_data (Imagedata, tran_machinerawpunch) values ('QUJD', @p0)", punch);
        var c = site.Client();
        c.Get($"visitordata.aspx?RowId={punch}&DbName=selmeliowebuser");
        // Asked for that database, the page shows none of the punch's data.
        Assert.DoesNotContain("37.9C", c.Html);
        c.Post(c.Name("Button1"), new() { [c.Name("txtName")] = "Walk In " + Next(), [c.Name("no")] = "555", [c.Name("txtemail")] = "w@example.com", [c.Name("txtaddress")] = "2 Road" });
        Assert.EndsWith("/RegThanks.html", c.Url.AbsolutePath);
        // V_name on that punch stays null.
        Assert.Equal(DBNull.Value, site.SqlOn("selmeliowebuser", "select V_name from Tran_MachineRawPunch where Tran_MachineRawPunchid=@p0", punch).Rows[0][0]);
    }

    [Fact]
    public void RegistrationStoresADealer()
    {
        string n = Next();
        var c = site.Client();
        c.Get("registration.aspx");
        c.Post(c.Name("cmdsave"), new()
        {
            [c.Name("txtcompanyName")] = "Dealer " + n, [c.Name("txtcontact")] = "Dee", [c.Name("txtMobileno")] = "9000000000",
            [c.Name("txtcity")] = "Town", [c.Name("txtemail")] = "dealer@example.com",
        });
        Assert.Contains("thanks for showing interest", c.Html);
        // The dealer is stored in the Delaers table of the database named here.
        var row = site.SqlOn("selmeliowebuser", "select contact, city, type1 from Delaers where companyName=@p0", "Dealer " + n).Rows[0];
        Assert.Equal("Dee", row["contact"]);
        Assert.Equal("Town", row["city"]);
        Assert.Equal("Delar", row["type1"]);
    }

    [Fact]
    public void GetImageReturnsThePhotoStoredWithAPunch()
    {
        string photo = "photo-bytes-" + Next();
        // The punch's ImageData column gets the ASCII bytes of a unique text.
        int id = Convert.ToInt32(site.Sql("insert into Tran_ManualPunch_loc (Cardno, PunchDatetime, ImageData) values ('1', getdate(), @p0); SELECT CAST(SCOPE_IDENTITY() AS int)",
            System.Text.Encoding.ASCII.GetBytes(photo)).Rows[0][0]);
        var c = site.SignIn();
        // GetImage.aspx must return exactly those bytes, read back as the same text.
        Assert.Equal(photo, c.Get("GetImage.aspx?id=" + id));
    }

    [Fact]
    public void CsAndTestPagesOpen()
    {
        var c = site.Client();
        c.Get("CS.aspx");
        // $1 picks the second item of DropDownCheckBoxes1, which must exist on the page.
        string apple = Regex.Match(c.Html, "name=\"([^\"]*DropDownCheckBoxes1\\$1)\"").Groups[1].Value;
        Assert.NotEqual("", apple);
        c.Post("btnSubmit", new() { [apple] = "2" });
        // Posting that item with value 2 yields an alert naming it.
        Assert.Contains("alert('Apple 2\\n');", c.Html);

        var admin = site.SignIn();
        site.Sql("insert into Mst_Branch (Branch_Name) values (@p0)", "Test page branch " + Run);
        // Every branch id followed by a comma, in the order SQL returns them. For example, ids 1,
        // 2 and 5 give "1,2,5,".
        string ids = string.Join("", site.Sql("select branchid from Mst_Branch").Rows.Cast<System.Data.DataRow>().Select(r => r[0] + ","));
        admin.Get("test.aspx");
        // The Button1 response must begin with that list.
        Assert.StartsWith(ids, admin.Post("Button1"));
    }
}
