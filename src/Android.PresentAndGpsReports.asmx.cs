/*
 * Serves Android clients with web methods that read attendance and GPS punch data from a per-login
 * SQL Server database and return it as XML text. Other methods store push device tokens or record
 * a GPS punch with a photo. Every method first picks a connection string: one hard-coded login
 * name goes through setcon, and any other login name replaces the Initial Catalog of the
 * SqlConnFkWeb connection string. Report methods then look the user up in Mst_User, turn its
 * Branch_per text into a numeric id list with ToIdList, query one day, and serialize the resulting
 * DataTable with WriteXml. The private helpers open a new connection on each call, so methods
 * share no connection state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;

public partial class Android : System.Web.Services.WebService {
    /// <summary>
    /// Returns one day's attendance for the user's permitted branches as XML, keeping only rows
    /// whose IN1 value is longer than six characters. AllEmployee runs the same query without that
    /// filter.
    /// </summary>
    [WebMethod]
    public string DailyPresent(string loginname, string username, string Date1)
    {
        string objresult = "";

        string conn1 = "";

        DataTable dt1 = null;
        string[] dlist1 = null;
        string adate = Date1;
        // Date1 must hold at least three slash-separated parts, or indexing dlist1 throws. The
        // first two parts are passed through sReplicate with width 2 before being joined back with
        // slashes.
        dlist1 = adate.Split('/');
        Date1 = sReplicate(dlist1[0].ToString(), 2) + "/" + sReplicate(dlist1[1].ToString(), 2) + "/" + dlist1[2].ToString();

        string conwebsis = "";
        // The hard-coded login name takes its connection from setcon. Every other login name is
        // used as the database name on the SqlConnFkWeb server, so the login name alone selects
        // which catalog is read.
        if (loginname == "5550100100")
        {
            conwebsis = setcon();
        }
        else
        {
            var str = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            var builder = new SqlConnectionStringBuilder(str);
            var defaultSchema = builder.InitialCatalog;
            // A null loginname throws here. Surrounding whitespace is trimmed before the name
            // becomes the catalog.
            builder.InitialCatalog = loginname.Trim();
            var newStr = builder.ConnectionString;
            conwebsis = newStr;
        }
        // The user row decides scope: a match means Branch_per limits the report to those
        // branches, and no match falls back to a per-employee lookup.
        DataTable dtcompanydb1 = ExecuteParameterizedDataTable(conwebsis, "Select * from Mst_User Where user_Login_Id=@UserName", new SqlParameter("@UserName", username ?? ""));
        if (dtcompanydb1.Rows.Count > 0)
        {
            if (dtcompanydb1.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                // ToIdList keeps only integer entries, so the list spliced into the IN clause
                // below holds digits and commas only. For a Branch_per of " 3, x,12" it yields
                // "3,12".
                conn1 = ToIdList(dtcompanydb1.Rows[0]["Branch_per"].ToString().Trim());
                if (conn1.Length == 0)
                {
                    conn1 = "0";
                }
            }
            else
            {
                // An empty Branch_per gives the id list "0", which only matches employees whose
                // BranchId is 0.
                conn1 = "0";
            }
            string dt11 = Date1;
            // Swaps the first two fields so the text matches the CONVERT style 101 (mm/dd/yyyy)
            // used in the query: "aa/bb/cccc" becomes "bb/aa/cccc". This assumes each of the first
            // two fields is exactly two characters and the year four; a shorter string throws
            // ArgumentOutOfRangeException.
            dt11 = dt11.Substring(3, 2) + "/" + dt11.Substring(0, 2) + "/" + dt11.Substring(6, 4);
            // Out1 shows '00:00' when OUT2 is null, and HoursWorks shows '00:00' when
            // dbo.convertTime returns an empty string. Rows are ordered by employee code.
            dt1 = ExecuteParameterizedDataTable(conwebsis, "SELECT  me.EmpCode,  me.EmpName AS [EmployeeName] ,CONVERT(VARCHAR(5),Ta.IN1,108) as In1, CASE WHEN OUT2 IS NULL THEN '00:00' ELSE CONVERT(VARCHAR(5),Ta.OUT2,108) END   AS Out1  , Ta.STATUS AS Status, CASE WHEN dbo.convertTime(Ta.HOURSWORKED) ='' THEN '00:00' ELSE dbo.convertTime(Ta.HOURSWORKED) END   AS HoursWorks FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me ,mst_department d where  me.EmpId = Ta.EmpId And me.deptid=d.deptid  and me.BranchId in(" + conn1 + ")  And convert(char(10),dateoffice,101)=@Date and me.active=1 And  len(Ta.IN1)>6 order by Empcode", new SqlParameter("@Date", dt11));
        }
        else
        {
            // Unknown users get their rows from DailyAttendanceForEmployee, which receives the
            // padded but unswapped date.
            dt1 = DailyAttendanceForEmployee(loginname, username, Date1);
        }
    
        StringWriter tw1;
        // WriteXml throws when a DataTable has no name, and this name also becomes the element
        // name of each row in the returned XML.
        dt1.TableName = "norlelix";
        dt1.TableName = "norlelix";
        tw1 = new StringWriter();
        try
        {
            // WriteXml is called without a write mode, so the XML carries row data without an
            // inline schema.
            dt1.WriteXml(tw1);
            objresult = tw1.ToString();
        }
        finally
        {
            // Disposal runs even when WriteXml throws, and the exception still reaches the caller.
            if (tw1 != null)
            {
                ((IDisposable)tw1).Dispose();
            }
        }
       
        return objresult;

    }

    /// <summary>
    /// Lists one day's GPS punches from Tran_ManualPunch_loc, joined to employees by card number
    /// and newest first. The rows cover either all branches in the user's Branch_per or a single
    /// employee.
    /// </summary>
    [WebMethod]
    public string GpsReport(string loginname, string username, string Date1, string Employeename)
    {
        string objresult = "";
        string conn1 = "";

        DataTable dt1 = null;
        string[] dlist1 = null;
        string adate = Date1;
        dlist1 = adate.Split('/');
        Date1 = sReplicate(dlist1[0].ToString(), 2) + "/" + sReplicate(dlist1[1].ToString(), 2) + "/" + dlist1[2].ToString();

        StringWriter tw1;
        string conwebsis = "";
        if (loginname == "5550100100")
        {
            conwebsis = setcon();
        }
        else
        {
            var str = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            var builder = new SqlConnectionStringBuilder(str);
            var defaultSchema = builder.InitialCatalog;
            builder.InitialCatalog = loginname.Trim();
            var newStr = builder.ConnectionString;
            conwebsis = newStr;
        }
        DataTable dtcompanydb1 = ExecuteParameterizedDataTable(conwebsis, "Select * from Mst_User Where user_Login_Id=@UserName", new SqlParameter("@UserName", username ?? ""));
        string dt11 = Date1;
        // The same day/month swap as in DailyPresent. Here it runs before the user check, so a
        // malformed date throws even for unknown users.
        dt11 = dt11.Substring(3, 2) + "/" + dt11.Substring(0, 2) + "/" + dt11.Substring(6, 4);
        if (dtcompanydb1.Rows.Count > 0)
        {
            if (dtcompanydb1.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                conn1 = ToIdList(dtcompanydb1.Rows[0]["Branch_per"].ToString().Trim());
                if (conn1.Length == 0)
                {
                    conn1 = "0";
                }
            }
            else
            {
                conn1 = "0";
            }
            // Only the exact text "All Employee" selects the branch-wide query. Any other value is
            // read as an employee picker entry.
            if (Employeename == "All Employee")
            {
                // The branch list is spliced into the SQL text, while the date goes in as a
                // parameter.
                dt1 = ExecuteParameterizedDataTable(conwebsis, "Select e.empcode as Cardno,e.empname ,Location ,convert(char(5),t.Punchdatetime,108) as Time from Tran_ManualPunch_loc t ,Mst_employee e Where t.cardno=e.cardno And Convert(char(10), t.Punchdatetime,101)=@Date  and e.branchId in(" + conn1 + ") order by Punchdatetime desc", new SqlParameter("@Date", dt11));
            }
            else
            {
                string[] midcardno = null;
                // The employee code is the text before the first colon, trimmed: "E12 : Name"
                // gives "E12". A value without a colon is used whole, and a null Employeename
                // throws.
                midcardno = Employeename.Split(':');
                dt1 = ExecuteParameterizedDataTable(conwebsis, "Select e.empcode as Cardno,e.empname ,Location ,convert(char(5),t.Punchdatetime,108) as Time from Tran_ManualPunch_loc t ,Mst_employee e Where t.cardno=e.cardno And Convert(char(10), t.Punchdatetime,101)=@Date  and e.Empcode=@EmpCode order by Punchdatetime desc", new SqlParameter("@Date", dt11), new SqlParameter("@EmpCode", midcardno[0].Trim()));
            }
        }
        else
        {
            // An unknown user always gets the single-employee query, even for "All Employee". In
            // that case the text "All Employee" itself is sent as the employee code.
            string[] midcardno = null;
            midcardno = Employeename.Split(':');
            dt1 = ExecuteParameterizedDataTable(conwebsis, "Select e.empcode as Cardno,e.empname ,Location ,convert(char(5),t.Punchdatetime,108) as Time from Tran_ManualPunch_loc t ,Mst_employee e Where t.cardno=e.cardno And Convert(char(10), t.Punchdatetime,101)=@Date  and e.Empcode=@EmpCode order by Punchdatetime desc", new SqlParameter("@Date", dt11), new SqlParameter("@EmpCode", midcardno[0].Trim()));

        }

        dt1.TableName = "norlelix";
        dt1.TableName = "norlelix";
        tw1 = new StringWriter();
        try
        {
            dt1.WriteXml(tw1);
            objresult = tw1.ToString();
        }
        finally
        {
            if (tw1 != null)
            {
                ((IDisposable)tw1).Dispose();
            }
        }
        return objresult;
    }
    /// <summary>
    /// Uses the same selection as GpsReport but adds the ImageData column. It returns the punch
    /// row's own Cardno instead of the employee code and applies no ORDER BY. Byte-array columns
    /// such as ImageData appear base64-encoded in the XML.
    /// </summary>
    [WebMethod]
    public string GpsReportwithPhoto(string loginname, string username, string Date1, string Employeename)
    {
        string objresult = "";
        string conn1 = "";

        DataTable dt1 = null;
        string[] dlist1 = null;
        string adate = Date1;
        dlist1 = adate.Split('/');
        Date1 = sReplicate(dlist1[0].ToString(), 2) + "/" + sReplicate(dlist1[1].ToString(), 2) + "/" + dlist1[2].ToString();

        StringWriter tw1;
        string conwebsis = "";
        if (loginname == "5550100100")
        {
            conwebsis = setcon();
        }
        else
        {
            var str = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            var builder = new SqlConnectionStringBuilder(str);
            var defaultSchema = builder.InitialCatalog;
            builder.InitialCatalog = loginname.Trim();
            var newStr = builder.ConnectionString;
            conwebsis = newStr;
        }
        DataTable dtcompanydb1 = ExecuteParameterizedDataTable(conwebsis, "Select * from Mst_User Where user_Login_Id=@UserName", new SqlParameter("@UserName", username ?? ""));
        string dt11 = Date1;
        dt11 = dt11.Substring(3, 2) + "/" + dt11.Substring(0, 2) + "/" + dt11.Substring(6, 4);
        if (dtcompanydb1.Rows.Count > 0)
        {
            if (dtcompanydb1.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                conn1 = ToIdList(dtcompanydb1.Rows[0]["Branch_per"].ToString().Trim());
                if (conn1.Length == 0)
                {
                    conn1 = "0";
                }
            }
            else
            {
                conn1 = "0";
            }
            if (Employeename == "All Employee")
            {
                dt1 = ExecuteParameterizedDataTable(conwebsis, "Select t.Cardno,e.empname ,Location ,convert(char(5),t.Punchdatetime,108) as Time,ImageData from Tran_ManualPunch_loc t ,Mst_employee e Where t.cardno=e.cardno And Convert(char(10), t.Punchdatetime,101)=@Date  and e.branchId in(" + conn1 + ")", new SqlParameter("@Date", dt11));
            }
            else
            {
                string[] midcardno = null;
                midcardno = Employeename.Split(':');
                dt1 = ExecuteParameterizedDataTable(conwebsis, "Select t.Cardno,e.empname ,Location ,convert(char(5),t.Punchdatetime,108) as Time,ImageData from Tran_ManualPunch_loc t ,Mst_employee e Where t.cardno=e.cardno And Convert(char(10), t.Punchdatetime,101)=@Date  and e.Empcode=@EmpCode", new SqlParameter("@Date", dt11), new SqlParameter("@EmpCode", midcardno[0].Trim()));
            }
        }
        else
        {
            string[] midcardno = null;
            midcardno = Employeename.Split(':');
            dt1 = ExecuteParameterizedDataTable(conwebsis, "Select t.Cardno,e.empname ,Location ,convert(char(5),t.Punchdatetime,108) as Time,ImageData from Tran_ManualPunch_loc t ,Mst_employee e Where t.cardno=e.cardno And Convert(char(10), t.Punchdatetime,101)=@Date  and e.Empcode=@EmpCode", new SqlParameter("@Date", dt11), new SqlParameter("@EmpCode", midcardno[0].Trim()));

        }

        dt1.TableName = "norlelix";
        dt1.TableName = "norlelix";
        tw1 = new StringWriter();
        try
        {
            dt1.WriteXml(tw1);
            objresult = tw1.ToString();
        }
        finally
        {
            if (tw1 != null)
            {
                ((IDisposable)tw1).Dispose();
            }
        }
        return objresult;
    }
    /// <summary>
    /// Works like DailyPresent without the IN1 length filter. Active employees of the permitted
    /// branches appear whenever an attendance row exists for the date, even without a recorded
    /// in-time.
    /// </summary>
    [WebMethod]
    public string AllEmployee(string loginname, string username, string Date1)
    {
        string objresult = "";

        string conn1 = "";

        DataTable dt1 = null;
        string[] dlist1 = null;
        string adate = Date1;
        dlist1 = adate.Split('/');
        Date1 = sReplicate(dlist1[0].ToString(), 2) + "/" + sReplicate(dlist1[1].ToString(), 2) + "/" + dlist1[2].ToString();

        StringWriter tw1;
        string conwebsis = "";
        if (loginname == "5550100100")
        {
            conwebsis = setcon();
        }
        else
        {
            var str = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            var builder = new SqlConnectionStringBuilder(str);
            var defaultSchema = builder.InitialCatalog;
            builder.InitialCatalog = loginname.Trim();
            var newStr = builder.ConnectionString;
            conwebsis = newStr;
        }
        DataTable dtcompanydb1 = ExecuteParameterizedDataTable(conwebsis, "Select * from Mst_User Where user_Login_Id=@UserName", new SqlParameter("@UserName", username ?? ""));
        if (dtcompanydb1.Rows.Count > 0)
        {
            if (dtcompanydb1.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                conn1 = ToIdList(dtcompanydb1.Rows[0]["Branch_per"].ToString().Trim());
                if (conn1.Length == 0)
                {
                    conn1 = "0";
                }
            }
            else
            {
                conn1 = "0";
            }
            string dt11 = Date1;
            dt11 = dt11.Substring(3, 2) + "/" + dt11.Substring(0, 2) + "/" + dt11.Substring(6, 4);
            dt1 = ExecuteParameterizedDataTable(conwebsis, "SELECT  me.EmpCode,  me.EmpName AS [EmployeeName] ,CONVERT(VARCHAR(5),Ta.IN1,108) as In1, CASE WHEN OUT2 IS NULL THEN '00:00' ELSE CONVERT(VARCHAR(5),Ta.OUT2,108) END   AS Out1  , Ta.STATUS AS Status, CASE WHEN dbo.convertTime(Ta.HOURSWORKED) ='' THEN '00:00' ELSE dbo.convertTime(Ta.HOURSWORKED) END   AS HoursWorks FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me ,mst_department d where  me.EmpId = Ta.EmpId And me.deptid=d.deptid  and me.BranchId in(" + conn1 + ")  And convert(char(10),dateoffice,101)=@Date and me.active=1 order by Empcode", new SqlParameter("@Date", dt11));
        }
        else
        {
            // Same fallback for unknown users as in DailyPresent.
            dt1 = DailyAttendanceForEmployee(loginname, username, Date1);
        }
       
        dt1.TableName = "norlelix";
        dt1.TableName = "norlelix";
        tw1 = new StringWriter();
        try
        {
            dt1.WriteXml(tw1);
            objresult = tw1.ToString();
        }
        finally
        {
            if (tw1 != null)
            {
                ((IDisposable)tw1).Dispose();
            }
        }

        return objresult;


    }
    /// <summary>
    /// Stores a device token for push notifications. Type "0" saves it on the employee whose code
    /// equals username; any other type saves it as the admin token. Whenever the method returns
    /// normally the result is "done", because both branches overwrite any captured exception text
    /// at the end.
    /// </summary>
    [WebMethod]
    public string RegisterAdminforNotificationold(string loginname, string username,string mobileno,string DeviceToken,string type)
    {
        string objresult = "";
        string conwebsis = "";
        if (loginname == "5550100100")
        {
            conwebsis = setcon();
        }
        else
        {
            var str = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            var builder = new SqlConnectionStringBuilder(str);
            var defaultSchema = builder.InitialCatalog;
            builder.InitialCatalog = loginname.Trim();
            var newStr = builder.ConnectionString;
            conwebsis = newStr;
        }
        if (type == "0")
        {
            // The ALTER only runs when the employee code exists. The update runs either way and
            // simply changes no rows for an unknown code.
            DataTable dt123 = ExecuteParameterizedDataTable(conwebsis, "Select empcode from mst_Employee where empcode= @UserName", new SqlParameter("@UserName", username ?? ""));
            if (dt123.Rows.Count > 0)
            {
                try
                {
                    // Tries to add the column on every call. Once the column exists the ALTER
                    // fails and the exception is caught, so the update below still runs.
                    Database.ExecuteText(conwebsis, "Alter table  mst_Employee add  empDeviceToken varchar(400)  ");

                }
                catch (Exception ex)
                {
                    objresult = ex.ToString();
                }
            }
            try
            {
                ExecuteParameterizedText(conwebsis, "Update   mst_Employee set   empDeviceToken =@DeviceToken where  empcode= @UserName ", new SqlParameter("@DeviceToken", DeviceToken ?? ""), new SqlParameter("@UserName", username ?? ""));
            }
            catch (Exception ex)
            {
                objresult = ex.ToString();
            }
            objresult = "done";
        }
        else
        {
            // The admin path writes only when username matches a login id in Mst_User.
            DataTable dtcompanydb1 = ExecuteParameterizedDataTable(conwebsis, "Select * from Mst_User Where user_Login_Id=@UserName", new SqlParameter("@UserName", username ?? ""));
            if (dtcompanydb1.Rows.Count > 0)
            {
                try
                {
                    Database.ExecuteText(conwebsis, "Alter table  mst_Employee add  AdminDeviceToken varchar(400)  ");
                }
                catch (Exception ex)
                {
                    objresult = ex.ToString();
                }
                try
                {
                    // This statement has no WHERE clause, so the token is written to
                    // AdminDeviceToken on every row of mst_Employee.
                    ExecuteParameterizedText(conwebsis, "Update   mst_Employee set   AdminDeviceToken =@DeviceToken   ", new SqlParameter("@DeviceToken", DeviceToken ?? ""));
                }
                catch (Exception ex)
                {
                    objresult = ex.ToString();
                }
            }
            objresult = "done";
        }
        return objresult;
    }
    /// <summary>
    /// Ignores its arguments and returns a one-element array holding a fixed message.
    /// </summary>
    [WebMethod]
    public string[] GetNotification(string loginname, string username,string Mobileno)
    {
        string[] objresult2 = new string[1];
        objresult2[0] = "Error found 1";
        return objresult2;
    }
    /// <summary>
    /// Records a GPS punch with a photo and may notify the admin of the employee's branch.
    /// Arguments map to columns: lan and log go to lan and long, temp1 to location, temp2 to
    /// PunchDatetime, Photo to ImageData after base64 decoding, remark1 to Remark1. The result is a
    /// one-element array holding the cleaned location or an error text, followed by the status
    /// suffix in log1.
    /// </summary>
    [WebMethod]
     public string[] MarkGpsAttendancewithPhotonewissuewithios(string loginname, string username, string pwd, string lan, string log, string Photo, string Imei, string temp1, string temp2, string remark1, string remark2, string remark3)
    {
        // log1 becomes the status suffix: "?" when nothing was written, "ok" after a notification
        // was sent, and "Done" after the insert or for a type 2 admin.
        string log1 = "?";
        // A punch time of ten characters or fewer is replaced by the server's current time in
        // MM/dd/yyyy HH:mm form. A null temp2 throws here.
        if (temp2.Length <= 10)
        {
            temp2 = DateTime.Now.ToString("MM/dd/yyyy HH:mm");
        }
        string[] objresult = new string[1];
        string conwebsis = "";
        if (loginname =="5550100100")
        {
            conwebsis = setcon();
        }
        else
        {
            string strconnwebsis = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder newconnwebiss = new SqlConnectionStringBuilder(strconnwebsis);
            try
            {
                // Before switching catalog, stamps Lastlogin on the user_info row whose domain
                // equals the login name, in the SqlConnFkWeb database itself. Any failure is
                // ignored so the punch can go ahead.
                ExecuteParameterizedText(strconnwebsis, "update user_info  set  Lastlogin=getdate()  where domain=@Domain", new SqlParameter("@Domain", loginname.Trim()));
            }
            catch (Exception)
            {
            }
            var defaultconnwebsis = newconnwebiss.InitialCatalog;
            newconnwebiss.InitialCatalog = loginname.Trim();
            var newconwebiss = newconnwebiss.ConnectionString;
            conwebsis = newconwebiss;

        }
        // The schema setup below runs only while the current year equals the year in this
        // condition. Each step catches its own errors, so an existing column or function does not
        // stop the punch.
        if (DateTime.Now.Year ==2020)
        {
            try
            {
                Database.ExecuteText(conwebsis, "Alter table   Tran_ManualPunch_loc Add  Remark1 varchar(500)");
            }
            catch (Exception ex)
            {
            }
            try
            {
                Database.ExecuteText(conwebsis, "Alter table  mst_Employee add  empDeviceToken varchar(400)  ");

            }
            catch (Exception ex)
            {
            }
            try
            {
                Database.ExecuteText(conwebsis, "Alter table  mst_Employee add  AdminDeviceToken varchar(400)  ");

            }
            catch (Exception ex)
            {
            }
            try
            {
                Database.ExecuteText(conwebsis, " ALTER TABLE Tran_ManualPunch_loc Add    remark1 Nvarchar(500)");
            }
            catch { }
            try
                {
                    // Checks sys.columns first, so DeviceToken, type and adminnotification are
                    // added to mst_user only when DeviceToken is missing there.
                    string qycheckcolumn = "select 1 from sys.columns where name='DeviceToken' and  object_id=(select object_id from sys.objects where name='mst_user')";
                    DataTable dtt1 = Database.ExecuteTextDataTable(conwebsis, qycheckcolumn);
                    if (dtt1.Rows.Count == 0)
                    {
                        Database.ExecuteText(conwebsis, "ALTER TABLE mst_user  ADD  DeviceToken VARCHAR(MAX);ALTER TABLE mst_user  ADD  type int;alter table mst_user add  adminnotification int");
                    }
                    string qycheckcolumn1 = "select 1 from sys.columns where name='DeviceToken' and  object_id=(select object_id from sys.objects where name='MST_EMPLOYEE')";
                    DataTable dtt2 = Database.ExecuteTextDataTable(conwebsis, qycheckcolumn1);
                    if (dtt2.Rows.Count == 0)
                    {
                        Database.ExecuteText(conwebsis, "ALTER TABLE MST_EMPLOYEE  ADD  DeviceToken VARCHAR(MAX);ALTER TABLE MST_EMPLOYEE  ADD  type int;alter table mst_employee add  adminnotification int");
                    }
                // SplitString is created only if no object of that name exists. The notification
                // query below cross-applies it to split Branch_per on commas.
                string q1 = "select 1 from sys.objects where  name ='SplitString'";
                DataTable dt = Database.ExecuteTextDataTable(conwebsis, q1);
                if (dt.Rows.Count == 0)
                {
                    string q112 = "Create FUNCTION [dbo].[SplitString]  " +
                                    "(      "+
                                   "   @Input NVARCHAR(MAX),  " +
                                  "    @Character CHAR(1)  " +
                                   ")  " +
                                   "RETURNS @Output TABLE (  " +
                                   "    Item NVARCHAR(1000)  " +
                                   ")  " +
                                   "AS  " +
                                   "BEGIN  " +
                                  "    DECLARE @StartIndex INT, @EndIndex INT  " +
                               " "+
                                 "    SET @StartIndex = 1  " +
                                 "    IF SUBSTRING(@Input, LEN(@Input) - 1, LEN(@Input)) <> @Character  " +
                                 "    BEGIN  " +
                                "       SET @Input = @Input + @Character  " +
                                "    END  " +
                               " "+
                               "    WHILE CHARINDEX(@Character, @Input) > 0  " +
                               "    BEGIN  " +
                               "        SET @EndIndex = CHARINDEX(@Character, @Input)  " +
                           " "+
                                "        INSERT INTO @Output(Item)  " +
                                "        SELECT SUBSTRING(@Input, @StartIndex, @EndIndex - 1)  " +
                         " "+
                                "        SET @Input = SUBSTRING(@Input, @EndIndex + 1, LEN(@Input))  " +
                              "  END  " +
                              " "+
                               "    RETURN  " +
                               "END";
                    Database.ExecuteText(conwebsis, q112);
                }
            }
            catch { }
        }
        
        try
        {
            // Strips quote, bracket, ampersand and comma characters from the location text, so
            // "Main St, (Gate 1)" becomes "Main St Gate 1". A null temp1 raises an exception that
            // is caught, and temp1 stays null.
            temp1 = temp1.Replace("'", "");
            temp1 = temp1.Replace("(", "");
            temp1 = temp1.Replace(")", "");
            temp1 = temp1.Replace("&", "");
            temp1 = temp1.Replace(",", "");
        }
        catch (Exception ex)
        {
        }
        // The cleaned location is the base of the result. If the checks below fail, it is returned
        // with the "?" suffix.
        objresult[0] = temp1;
        // Both coordinate strings must be longer than one character and the location must be
        // non-empty. Otherwise the result becomes " Some Issue?".
        if (log.Length > 1 && lan.Length > 1 && temp1.Length > 0)
        {
            DataTable dtt1 = ExecuteParameterizedDataTable(conwebsis, "select * From mst_employee  where Empcode=@EmpCode", new SqlParameter("@EmpCode", username.Trim()));
            // The employee must exist by Empcode, and login_For_EmployeeAndroid must return at
            // least one row for the given password. If either check fails, nothing is written and
            // the location plus "?" is returned.
            if (dtt1.Rows.Count > 0 && TelreVo.BusinessObject.login_For_EmployeeAndroid(username.Trim(), pwd.Trim(), conwebsis).Rows.Count > 0)
            {
                try
                {
                    // Finds mst_user rows whose comma-separated Branch_per contains the employee's
                    // BranchId. Only the first matching row's settings are used below.
                    DataTable dt1 = ExecuteParameterizedDataTable(conwebsis, "select  item,DeviceToken,type,adminnotification from mst_user cross apply [dbo].[SplitString](Branch_per,',') where item=@BranchId", new SqlParameter("@BranchId", dtt1.Rows[0]["BranchId"]));
                    if (dt1.Rows.Count > 0)
                    {
                        // A message is sent only when that row has adminnotification 1 and type 1.
                        // DateTime.Parse on temp2 can throw; the surrounding catch swallows it, so
                        // the insert still happens.
                        if (dt1.Rows[0]["adminnotification"].ToString() == "1")
                        {
                            if (dt1.Rows[0]["type"].ToString() == "1")
                            {
                                log1 = "ok";
                                string subject = "GPS Punch(" + dtt1.Rows[0]["EmpCode"].ToString() + "  " + dtt1.Rows[0]["Empname"].ToString() + ")";
                                string devicetocken = dt1.Rows[0]["DeviceToken"].ToString();
                                string body = "Attendance punch on : " + DateTime.Parse(temp2).ToShortTimeString() + " at location " + temp1;
                                SendNotificationFromFirebaseCloudPhoto(subject, devicetocken, body, temp1, Photo, dtt1.Rows[0]["EmpCode"].ToString());
                            }
                            // Type 2 only sets the status; no message is sent.
                            if (dt1.Rows[0]["type"].ToString() == "2")
                            {
                                log1 = "Done";

                            }
                        
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                // The punch insert runs whether or not the notification step succeeded.
                using (SqlConnection connection = new SqlConnection(conwebsis))
                {
                    try
                    {
                        SqlCommand command = new SqlCommand();
                        try
                        {
                            // This ALTER is tried on every punch, and its failure is ignored.
                            Database.ExecuteTextDataTable(conwebsis, "alter table  Tran_ManualPunch_loc add remark1 varchar(200)");
                        }
                        catch (Exception e)
                        {
                        }
                        // An invalid base64 Photo throws FormatException. The catch below then
                        // replaces the result with the exception text, and the insert is skipped.
                        byte[] photo = Convert.FromBase64String(Photo);
                        command.CommandText = "Insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImageData,ImeiNo,Remark1) values(@CardNo,@PunchDatetime,@Lan,@Long,@Location,@ImageData,@ImeiNo,@Remark1)";
                        command.Connection = connection;
                        command.Parameters.AddWithValue("@CardNo", dtt1.Rows[0]["cardno"].ToString());
                        // temp2 is bound as text, so the server converts it to the column's type.
                        command.Parameters.AddWithValue("@PunchDatetime", temp2);
                        command.Parameters.AddWithValue("@Lan", lan);
                        command.Parameters.AddWithValue("@Long", log);
                        command.Parameters.AddWithValue("@Location", temp1);
                        command.Parameters.AddWithValue("@ImageData", photo);
                        command.Parameters.AddWithValue("@ImeiNo", Imei ?? "");
                        command.Parameters.AddWithValue("@Remark1", remark1 ?? "");
                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                        // The status becomes "Done" only after the row is written, replacing "ok"
                        // from the notification step.
                        log1 = "Done";
                    }
                    catch (Exception ex)
                    {
                        // On failure the location text is replaced by the exception text. log1
                        // keeps whatever the notification step set.
                        objresult[0] = ex.ToString();
                        connection.Close();
                    }
                }

            }
        }
        else
        {
            objresult[0] = " Some Issue";
        }
        // Example: location "Gate 1" saved successfully returns "Gate 1Done".
        objresult[0] = objresult[0] + log1;
        return objresult;
    }

    /// <summary>
    /// Runs a query with the given parameters and returns its rows. SqlDataAdapter.Fill opens and
    /// closes the connection itself, and an empty result gives a table with columns but no rows.
    /// </summary>
    private static DataTable ExecuteParameterizedDataTable(string connectionString, string query, params SqlParameter[] parameters)
    {
        DataTable table = new DataTable();
        using (SqlConnection connection = new SqlConnection(connectionString))
        using (SqlCommand command = new SqlCommand(query, connection))
        {
            // Each call needs fresh SqlParameter instances, because a parameter already held by
            // another command's collection cannot be added again.
            command.Parameters.AddRange(parameters);
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                adapter.Fill(table);
            }
        }
        return table;
    }

    /// <summary>
    /// Executes a non-query with the given parameters on its own connection. The affected-row count
    /// is discarded, and exceptions reach the caller.
    /// </summary>
    private static void ExecuteParameterizedText(string connectionString, string query, params SqlParameter[] parameters)
    {
        using (SqlConnection connection = new SqlConnection(connectionString))
        using (SqlCommand command = new SqlCommand(query, connection))
        {
            command.Parameters.AddRange(parameters);
            connection.Open();
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Turns comma-separated text into integers joined by commas, dropping entries that do not
    /// parse. "4, 07,abc" gives "4,7" because each id is printed again from its parsed value. With
    /// no valid entry it returns "0".
    /// </summary>
    private static string ToIdList(string value)
    {
        List<string> ids = new List<string>();
        foreach (string part in value.Split(','))
        {
            int id;
            if (int.TryParse(part.Trim(), out id))
            {
                ids.Add(id.ToString());
            }
        }
        return ids.Count > 0 ? string.Join(",", ids) : "0";
    }
}
