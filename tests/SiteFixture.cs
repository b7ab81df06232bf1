using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

/// <summary>Starts the program once per run as run.sh does, on a data folder of its own.</summary>
public sealed class SiteFixture : IDisposable
{
    public static readonly string Root = FindRoot();
    // TEST_SITE_PORT / TEST_SITE_DATA (/ TEST_SQL_PORT): use a site already started by run.sh on that port, data folder (and SQL port) instead of starting one.
    public readonly int Port = int.TryParse(Environment.GetEnvironmentVariable("TEST_SITE_PORT"), out int port) ? port : 8080;
    public readonly string Data = Environment.GetEnvironmentVariable("TEST_SITE_DATA") ?? Path.Combine(Path.GetTempPath(), "telrevo-tests-" + Environment.ProcessId);
    public string BaseUrl => $"http://127.0.0.1:{Port}/";
    private readonly Process process;

    /// <summary>The company the run signs up (once) through Android.asmx/SignUp, as the mobile app does.</summary>
    public readonly string Company = "co" + Environment.ProcessId;
    public readonly string CompanyEmail = "office" + Environment.ProcessId + "@example.com";
    public const string AdminUser = "admin1";
    public const string AdminPassword = "secret1";
    /// <summary>What SignUp answered (the strings of its string[]).</summary>
    public List<string> SignUpAnswer { get; private set; }
    /// <summary>The folder where the mail server stand-in keeps each message (stubs/Services).</summary>
    public string Mailbox => Path.Combine(Data, "mail");

    public SiteFixture()
    {
        if (Environment.GetEnvironmentVariable("TEST_SITE_PORT") != null)
        {
            SignUpAnswer = SignUp(Company, AdminUser, AdminPassword);
            return;
        }
        var start = new ProcessStartInfo("bash", "run.sh") { WorkingDirectory = Root, RedirectStandardOutput = true, RedirectStandardError = true };
        start.Environment["PORT"] = Port.ToString();
        start.Environment["DATA"] = Data;
        process = Process.Start(start);
        var log = new System.Text.StringBuilder();
        process.OutputDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        var until = DateTime.UtcNow.AddMinutes(8);
        while (!Listening(Port))
        {
            if (process.HasExited || DateTime.UtcNow > until)
                throw new InvalidOperationException("run.sh did not start the site:\n" + log);
            Thread.Sleep(500);
        }
        SignUpAnswer = SignUp(Company, AdminUser, AdminPassword);
    }

    /// <summary>Calls Android.asmx/SignUp over HTTP (HttpPost protocol) with the parameters the mobile app sends.</summary>
    public List<string> SignUp(string loginName, string user, string password)
    {
        string xml = Client().PostForm("Android.asmx/SignUp", new Dictionary<string, string>
        {
            ["CompnayName"] = "Test Company " + loginName, ["address"] = "1 Test Street", ["Email"] = CompanyEmail,
            ["Phone"] = "555" + Environment.ProcessId, ["loginname"] = loginName, ["username"] = user, ["password"] = password,
        });
        return Regex.Matches(xml, "<string>(.*?)</string>|<string />", RegexOptions.Singleline).Select(m => System.Net.WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();
    }

    /// <summary>Signs up another company (admin "admin") and gives it one company, branch, department, designation and
    /// office-time policy through Android.asmx, and the GEN shift through SiftDetails.aspx; returns its admin, signed in.</summary>
    public WebFormsClient SignUpWithMasters(string name, string password, string company, string branch, string department, string designation)
    {
        Assert.Equal("Account Successfully Created", SignUp(name, "admin", password).FirstOrDefault());
        var app = Client();
        void Call(string method, Dictionary<string, string> values)
        {
            values["loginname"] = name;
            values["username"] = "admin";
            app.PostForm("Android.asmx/" + method, values);
        }
        Call("Insert_Company", new() { ["CompanyNAme"] = company, ["addresss"] = "1 Mill Road", ["Phoneno"] = "5550101" });
        Call("Insert_Branch", new() { ["CompanyNAme"] = company, ["BranchName"] = branch, ["BranchAddress"] = "1 Mill Road", ["lat"] = "0", ["log"] = "0", ["Arera"] = "100" });
        Call("Insert_Department", new() { ["Department"] = department });
        Call("Insert_Designation", new() { ["Designation"] = designation });
        Call("Insert_OfficeTimePolicy", new() { ["PolicyName"] = "Standard", ["LateArrival"] = "0.10", ["EarlyDept"] = "0.10", ["MaxworkingHrs"] = "16.00", ["PresentHRs"] = "4.00", ["HalfDayhrs"] = "2.00", ["ShortDayHrs"] = "1.00" });
        var admin = SignIn("admin", password, name);
        admin.Get("SiftDetails.aspx?RowId=0");
        admin.Post(admin.Name("cmdsave"), new()
        {
            [admin.Name("txtSftCode")] = "GEN", [admin.Name("txtsftname")] = "General", [admin.Name("txtsftstarttime")] = "09:00",
            [admin.Name("txtsiftendtime")] = "18:00", [admin.Name("txtsiftduration")] = "09:00",
        });
        return admin;
    }

    /// <summary>Adds a terminal (its serial also as its address) to a company's branch as the mobile app does (Android.asmx/AddDevice).</summary>
    public void AddDevice(string loginName, string user, string deviceNo, string serial, string type, string branch) =>
        Assert.Contains("Device Add Successfully", Client().PostForm("Android.asmx/AddDevice", new()
        {
            ["loginname"] = loginName, ["username"] = user, ["Deviceno"] = deviceNo, ["srno"] = serial, ["ip"] = serial, ["machinetype"] = type, ["branch"] = branch,
        }));

    /// <summary>A client signed in through Default.aspx (the admin unless told otherwise); it stands on the page the sign-in led to.</summary>
    public WebFormsClient SignIn(string user = AdminUser, string password = AdminPassword, string company = null)
    {
        var client = Client();
        client.Get("Default.aspx");
        client.Post(client.Name("btnLogin"), new Dictionary<string, string>
        {
            [client.Name("txtloginname")] = company ?? Company, [client.Name("txtusername")] = user, [client.Name("txtpassword")] = password,
        });
        return client;
    }

    /// <summary>The company database (or another one), reached as the site reaches it.</summary>
    public string ConnectionString(string database = null) =>
        $"Data Source=127.0.0.1,{Environment.GetEnvironmentVariable("TEST_SQL_PORT") ?? "1433"};Initial Catalog={database ?? Company};User ID=sa;Password=local;Pooling=false;Encrypt=false";

    /// <summary>Runs SQL on the company database with @p0, @p1 ... parameters and returns its first result set.</summary>
    public DataTable Sql(string sql, params object[] values) => SqlOn(null, sql, values);

    /// <summary>A company, branch, department and designation ("<paramref name="name"/> Co", " Branch", " Dept", " Desig") in the
    /// run's company, which the admin is given to see (the pages list only the employees of the organisation the admin sees).</summary>
    public (int Company, int Branch, int Dept, int Desig) Organisation(string name)
    {
        int Id(string sql, params object[] values) => Convert.ToInt32(Sql(sql + "; SELECT SCOPE_IDENTITY()", values).Rows[0][0]);
        int company = Id("INSERT INTO Mst_company (CompanyName) VALUES (@p0)", name + " Co");
        int branch = Id("INSERT INTO Mst_Branch (Branch_Name, CompanyId) VALUES (@p0, @p1)", name + " Branch", company);
        int dept = Id("INSERT INTO Mst_Department (Dept_Name) VALUES (@p0)", name + " Dept");
        int desig = Id("INSERT INTO Mst_Designation (Desig_Name) VALUES (@p0)", name + " Desig");
        Sql("UPDATE Mst_user SET Company_per = Company_per + ',' + @p0, Branch_per = Branch_per + ',' + @p1", company.ToString(), branch.ToString());
        return (company, branch, dept, desig);
    }

    public DataTable SqlOn(string database, string sql, params object[] values)
    {
        using var connection = new SqlConnection(ConnectionString(database));
        using var command = new SqlCommand(sql, connection);
        for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
        var table = new DataTable();
        connection.Open();
        using (var reader = command.ExecuteReader()) table.Load(reader);
        return table;
    }

    private static bool Listening(int port)
    {
        try { using var client = new TcpClient("127.0.0.1", port); return true; }
        catch (SocketException) { return false; }
    }

    private static string FindRoot()
    {
        var dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "run.sh"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    public WebFormsClient Client(bool followRedirects = true) => new WebFormsClient(BaseUrl, followRedirects);

    public void Dispose()
    {
        if (process == null) return;
        try { Process.Start("kill", "-TERM " + process.Id).WaitForExit(); process.WaitForExit(20000); } catch { }
        if (!process.HasExited) process.Kill(true);
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }
