/*
 * Web methods for a mobile client that read daily attendance figures, apply leave, record manual
 * punches, change passwords and add departments. Almost every method first builds a connection
 * string. One fixed login name uses setcon(), and any other login name becomes the Initial Catalog
 * of the SqlConnFkWeb connection, so the login name picks the database. Branch-scoped methods then
 * read the user's Branch_per value from Mst_User and splice it into an IN list on BranchId. Dates
 * arrive as slash-separated day/month/year, are rebuilt part by part through sReplicate, and are
 * then rearranged by fixed Substring offsets into month/day/year or year/month/day for SQL.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Services;
using System.Net.Mail;


public partial class Android : System.Web.Services.WebService
{
    /// <summary>
    /// Returns one employee's attendance row for one date only when that row has Absentvalue=1 and
    /// the employee is active, so an employee who was present gets an empty table. The SQL prefixes
    /// EmpCode with two spaces and turns missing punch times into empty strings through isnull. The
    /// join on Mst_department also drops employees whose deptid matches no department.
    /// </summary>
    [WebMethod]
    public DataTable DailyAbsentForEmployee(string loginname,string Empcode,string Date1)
    {
        string[] str3 = null;
        // Date1 must have three slash-separated parts, or the indexing throws. Day and month pass
        // through sReplicate with width 2, and the year is kept as sent.
        str3 = Date1.Split('/');
        Date1 = sReplicate(str3[0].ToString(), 2) + "/" + sReplicate(str3[1].ToString(), 2) + "/" + str3[2].ToString();
        DataTable dt=null;
        string str = "";
        // One fixed login name takes its connection string from setcon(). Every other login name
        // is used as a database name on the SqlConnFkWeb server.
        if (loginname == "5550100200")
        { str = setcon(); }
        else
        {
            ConnectionStringSettings connectionStringSet = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"];
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(connectionStringSet.ConnectionString);
            String dbName = connectionString.InitialCatalog;
            // Replacing only InitialCatalog keeps the server and credentials from the configured
            // string and switches the database.
            connectionString.InitialCatalog = loginname.Trim();
            str = connectionString.ConnectionString;
        }



        string monthDayYear = Date1;
        // Swaps day and month by position, so '05/03/2024' becomes '03/05/2024'. This matches
        // convert style 101 (mm/dd/yyyy), which the query applies to dateoffice.
        monthDayYear = monthDayYear.Substring(3, 2) + "/" + monthDayYear.Substring(0, 2) + "/" + monthDayYear.Substring(6, 4);
       
        dt = Database.ExecuteTextDataTable(str, "SELECT  '  '+me.EmpCode as EmpCode,  me.EmpName AS [EmployeeName] ,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'')  as in1,isnull(Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7),'')  AS Out1  , dbo.convertTime(Ta.HOURSWORKED) AS HoursWorks  FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me ,Mst_department d where  me.EmpId = Ta.EmpId  and me.EmpCode='" + EscapeSqlLiteral(Empcode) + "' And convert(char(10),dateoffice,101)='" + EscapeSqlLiteral(monthDayYear) + "'  and Absentvalue=1 and me.active=1 and me.deptid=d.deptid " );
        return dt;
    }

    /// <summary>
    /// Returns four of today's counts as strings: index 0 is present, 1 is absent, 2 is active
    /// employees in the user's branches and 3 is late arrivals. If username has no Mst_User row,
    /// every slot stays null.
    /// </summary>
    [WebMethod]
    public string[] AttendanceCount(string loginname,string username,string pwd)
    {
        string[] strarray = new string[4] ;
        string branchIds ="";
        string str = "";
        if (loginname == "5550100200")
        { str = setcon(); }
        else
        {
            ConnectionStringSettings connectionStringSet = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"];
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(connectionStringSet.ConnectionString);
            String dbName = connectionString.InitialCatalog;
            connectionString.InitialCatalog = loginname.Trim();
            str = connectionString.ConnectionString;
        }


      

        DataTable dat = null;
        // The Mst_User row supplies the branch list. All four counts are computed only when this
        // lookup finds the user.
        dat = Database.ExecuteTextDataTable(str, "Select * from Mst_User Where user_Login_Id='" + EscapeSqlLiteral(username) + "'");

        if (dat.Rows.Count > 0)
        {
            // A blank Branch_per falls back to "0", so the IN (...) clauses below still receive a
            // value.
            if (dat.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                branchIds = dat.Rows[0]["Branch_per"].ToString().Trim();
                if (branchIds.Length == 0)
                { branchIds = "0"; }
            }
            else
            { branchIds = "0"; }



            DataTable dt ;
            // Each count runs in its own try block, so a failing query leaves only its own slot
            // null while the others are still filled.
            try
            {
                // Present means an IN1 longer than 10 characters on today's DateOffice, compared
                // as yyyyMMdd (style 112), for active employees in the branch list. TotalEMployee
                // is selected, but only TotalPresent is read.
                dt = Database.ExecuteTextDataTable(str, "Select  (Select COUNT(*) from Mst_Employee Where active=1) as TotalEMployee , Count(*) as TotalPresent    FROM Tran_Attendance t,Mst_Employee e  wHERE LEN(IN1)>10 aND   convert(char(10),DateOffice,112)='" + DateTime.Now.ToString("yyyyMMdd") + "' And  e.Branchid in(" + branchIds + ") and  e.EmpId=t.EmpId and  e.active=1"); 
               
                if (dt.Rows.Count > 0)
                {
                    strarray[0] = dt.Rows[0]["TotalPresent"].ToString();
                }
            }
            catch (Exception ex) { };


            try
            {
                // Late means today's record has lateArrival greater than zero, again limited to
                // active employees in the branch list.
                dt = Database.ExecuteTextDataTable(str, "Select  (Select COUNT(*) from Mst_Employee Where active=1) as TotalEMployee , Count(*) as Latetotal    FROM Tran_Attendance t,Mst_Employee e  wHERE    convert(char(10),DateOffice,112)='" + DateTime.Now.ToString("yyyyMMdd") + "' And  e.Branchid in(" + branchIds + ") and  e.EmpId=t.EmpId  And lateArrival>0 and e.active=1 ");

                if (dt.Rows.Count > 0)
                {
                    strarray[3] = dt.Rows[0]["Latetotal"].ToString();
                }
            }
            catch (Exception ex) { };

            try
            {
                // Slot 2 counts active employees in the branch list and serves as the base for the
                // absent figure below.
                dt = Database.ExecuteTextDataTable(str, "Select COUNT(Empid) as Empid from Mst_Employee Where active=1 And   Branchid in(" + branchIds + ")");
                if (dt.Rows.Count > 0)
                {
                    strarray[2] = dt.Rows[0]["Empid"].ToString();
                }
            }
            catch (Exception ex) { };


            try
            {
                DataTable dt1;
                // The IN1 IS NULL count is fetched, but only its row count is checked. The absent
                // figure is derived from slots 0 and 2 instead.
                dt1 = Database.ExecuteTextDataTable(str, "Select  (Select COUNT(*) from Mst_Employee Where active=1) as TotalEMployee , Count(*) as TOtalAbsent    FROM Tran_Attendance t,Mst_Employee e  wHERE    convert(char(10),DateOffice,112)='" + DateTime.Now.ToString("yyyyMMdd") + "' And  e.Branchid in(" + branchIds + ") and  e.EmpId=t.EmpId  And IN1 is NULL and e.active=1 ");

                if (dt1.Rows.Count > 0)
                {
                    // Absent equals total minus present; for example, 40 active and 32 present
                    // gives "8". If slot 0 or slot 2 is still null, int.Parse throws, the catch
                    // swallows the error and slot 1 stays null. This step therefore has to run
                    // after the present and total queries.
                    strarray[1] = (int.Parse(strarray[2]) - int.Parse(strarray[0])).ToString();
                }
            }
            catch (Exception ex) { };
        }



        return strarray;
    }


    /// <summary>
    /// Changes the password of a Mst_User row (logintype "admin" or "Admin") or of a Mst_employee
    /// row matched by empcode, but only after the old password matches. It returns a one-element
    /// array holding the outcome message.
    /// </summary>
    [WebMethod]
    public string[] ChangePassword(string loginname, string username,string pwd,string oldpwd,string newpwd,string logintype)
    {
        string[] strarray = new string[1] ;

        string str="";
        if (loginname == "5550100200")
        { str = setcon(); }
        else
        {
            ConnectionStringSettings connectionStringSet = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"];
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(connectionStringSet.ConnectionString);
            String dbName = connectionString.InitialCatalog;
            connectionString.InitialCatalog = loginname.Trim();
            str = connectionString.ConnectionString;
        }

        if (logintype.Trim() == "admin" || logintype.Trim() == "Admin")
        {
            // The old-password check is a parameterised lookup, and a null oldpwd is compared as
            // an empty string.
            DataTable chk = Database.ExecuteTextDataTable(str, "Select * from mst_user where user_login_id =@UserName and user_password=@OldPwd", new SqlParameter("@UserName", username.Trim()), new SqlParameter("@OldPwd", oldpwd ?? ""));
            if (chk.Rows.Count > 0)
            {
                // Updates every mst_user row with that login id. The success message is set only
                // after the update call returns.
                Database.ExecuteTextDataTable(str, "Update  mst_user Set user_password='" + EscapeSqlLiteral(newpwd) + "' where user_login_id ='" + EscapeSqlLiteral(username.Trim()) + "'  ");
                strarray[0] = "Your Password Successfully Changed";
            }
            else
            { strarray[0] = "Old Password Is Incorrect"; }
        }
        else
        {
            // Errors in the employee branch are swallowed, so the caller gets a null message
            // rather than an exception. The admin branch has no such guard.
            try
            {
                DataTable chk = Database.ExecuteTextDataTable(str, "Select * from mst_employee where empcode =@UserName and pwd=@OldPwd", new SqlParameter("@UserName", username.Trim()), new SqlParameter("@OldPwd", oldpwd ?? ""));
                if (chk.Rows.Count > 0)
                {
                    Database.ExecuteTextDataTable(str, "Update  mst_employee Set pwd='" + EscapeSqlLiteral(newpwd) + "' where empcode ='" + EscapeSqlLiteral(username.Trim()) + "'  ");
                    strarray[0] = "Your Password Successfully Changed";
                }
                else
                { strarray[0] = "Old Password Is Incorrect"; }
            }
            catch (Exception ex) { }
        }
        return strarray;
    }

    /// <summary>
    /// Returns 1 when IMEINo matches at least one VtpData row and 0 otherwise. It queries the
    /// configured SqlConnFkWeb database directly, without the login-name catalog swap used by the
    /// other methods.
    /// </summary>
    [WebMethod]
    public int VTPIMEICheck(string IMEINo)
    {
        int result =2 ;

        string connstr = "";
        connstr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        try
        {
            DataTable dt;
            dt = Database.ExecuteTextDataTable(connstr, "select * from  VtpData Where  imei='" + EscapeSqlLiteral(IMEINo.Trim()) + "'");

            if (dt.Rows.Count > 0)
            {
                result = 1;
            }
            else
            { result = 0; }
        }
        catch (Exception ex) { 
            // On any exception the same query runs once more. A second failure is not caught and
            // reaches the caller.
            DataTable dt;
            dt = Database.ExecuteTextDataTable(connstr, "select * from  VtpData Where  imei='" + EscapeSqlLiteral(IMEINo.Trim()) + "'");

            if (dt.Rows.Count > 0)
            {
                result = 1;
            }
            else
            { result = 0; }
        };

       

        return result;
    }

    /// <summary>
    /// Recalculates one date's attendance for every mst_employee row in the user's branches and
    /// returns a status pair: index 0 is "1" or "0", and index 1 is a text. Both stay null when
    /// username is not in Mst_User.
    /// </summary>
    [WebMethod]
    public string[] ProcessData(string loginname,string username,string Date1)
    {
        string[] strarray = new string[2];
        string branchIds = "";
        DataTable dat = null;
        String[] arrDate = null;
        arrDate = Date1.Split('/');
        Date1 = sReplicate(arrDate[0].ToString(), 2) + "/" + sReplicate(arrDate[1].ToString(), 2) + "/" + arrDate[2].ToString();
        
        string str = "";
        if (loginname == "5550100200")
        { str = setcon(); }
        else
        {
            ConnectionStringSettings connectionStringSet = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"];
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(connectionStringSet.ConnectionString);
            String dbName = connectionString.InitialCatalog;
            connectionString.InitialCatalog = loginname.Trim();
            str = connectionString.ConnectionString;
        }
        dat = Database.ExecuteTextDataTable(str, "Select * from Mst_User Where user_Login_Id='" + EscapeSqlLiteral(username) + "'");

        if (dat.Rows.Count > 0)
        {
            if (dat.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                branchIds = dat.Rows[0]["Branch_per"].ToString().Trim();
                if (branchIds.Length == 0)
                { branchIds = "0"; }
            }
            else
            { branchIds = "0"; }

        // The same positional swap as in DailyAbsentForEmployee produces month/day/year, which
        // DateTime.Parse reads below under the server's current culture.
        String monthDayYear = Date1;
        monthDayYear = monthDayYear.Substring(3, 2) + "/" + monthDayYear.Substring(0, 2) + "/" + monthDayYear.Substring(6, 4);

        DataTable emp;
        // There is no active filter here, so inactive employees in the branch list are
        // recalculated too.
        emp = Database.ExecuteTextDataTable(str, "Select Empid,Empname from mst_employee Where  BranchId in(" + branchIds + ")   ");


        DataTable dt2;
        // Sms_Api and the ordered shift table are loaded once, before the loop, and passed to
        // every per-employee calculation.
        dt2 = Database.ExecuteTextDataTable(str, "Select * from  Sms_Api");

        DataTable shift = null;
        shift = Database.ExecuteTextDataTable(str, "Select * from mst_shift order by shiftcode");

        
        // The status pair is overwritten on each pass, so the result reflects only the last
        // employee, and a later success hides an earlier failure. J is zero-based, so 50 employees
        // ending in success report "49: Record  Procesed".
        for (int J = 0; J <= emp.Rows.Count - 1; J++)
        {
            try
            {
                int empid = int.Parse(emp.Rows[J]["Empid"].ToString());
                // The day's duty register is generated before the attendance calculation. That
                // calculation receives 0 as its final argument, whereas MarkManualAttendance
                // passes 1.
                AttendanceCalculation.GenerateDutyRegister(empid, DateTime.Parse(monthDayYear), DateTime.Parse(monthDayYear), str);
                AttendanceCalculation.CalculateAttendanceFast(empid, DateTime.Parse(monthDayYear), DateTime.Parse(monthDayYear), str, shift, dt2, 0);
                strarray[0] = "1";
                strarray[1] = J.ToString() + ": Record  Procesed";
            }
            catch (Exception ex) { strarray[0] = "0"; strarray[1] = "error occurred During Process : " + emp.Rows[J]["Empname"].ToString(); }
        }
        }
        return strarray;
    }

    /// <summary>
    /// Lists every leave type code ordered by LTypeCode. Element 0 holds the count as text and the
    /// codes follow: three types give ["3", code1, code2, code3], and an empty table gives ["0"].
    /// </summary>
    [WebMethod]
    public string[] GetleaveCode(string loginname,string username)
    {
        string[] strarray;

        string str = "";

        if (loginname == "5550100200")
        { str = setcon(); }
        else
        {
            ConnectionStringSettings connectionStringSet = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"];
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(connectionStringSet.ConnectionString);
            String dbName = connectionString.InitialCatalog;
            connectionString.InitialCatalog = loginname.Trim();
            str = connectionString.ConnectionString;
        }


        DataTable dt ;
        dt = Database.ExecuteTextDataTable(str, "Select LTypeCode from Mst_LeaveType Order by  LTypeCode ");
        // The array is one longer than the row count so that index 0 can hold the count.
        strarray = new string[dt.Rows.Count + 1];

        strarray[0] = dt.Rows.Count.ToString();
        for (int i = 0; i <= dt.Rows.Count - 1; i++)
        {
            strarray[i + 1] = dt.Rows[i]["LTypeCode"].ToString();
        }

        return strarray;
    }

    /// <summary>
    /// Returns employee labels of the form "Empcode : Empname" in the same count-first layout as
    /// GetleaveCode. A username found in Mst_User gets every employee in its branch list. Any other
    /// username is treated as an employee code and gets at most its own entry.
    /// </summary>
    [WebMethod]
    public string[] GetEmployeeName(string loginname,string username)
    {
               

        string[] strarray;

        string branchIds = "";
        string str = "";

        if (loginname == "5550100200")
        { str = setcon(); }
        else
        {

            ConnectionStringSettings connectionStringSet = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"];
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(connectionStringSet.ConnectionString);
            String dbName = connectionString.InitialCatalog;
            connectionString.InitialCatalog = loginname.Trim();
            str = connectionString.ConnectionString;
        }

        DataTable dat = null;
        dat = Database.ExecuteTextDataTable(str, "Select * from Mst_User Where user_Login_Id='" + EscapeSqlLiteral(username) + "'");

        if (dat.Rows.Count > 0)
        {
            if (dat.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                branchIds = dat.Rows[0]["Branch_per"].ToString().Trim();
                if (branchIds.Length == 0)
                { branchIds= "0"; }
            }
            else
            { branchIds = "0"; }



            DataTable dt;
            // The ' : ' separator is what LeaveApplyforadmin and MarkManualAttendance split on to
            // recover the code from the label the client sends back.
            dt = Database.ExecuteTextDataTable(str, "Select Empcode +' : ' +Empname as EmployeeName from Mst_employee where  BranchId in(" + branchIds + ")   Order by empcode  ");
            strarray = new string[dt.Rows.Count + 1];

            strarray[0] = dt.Rows.Count.ToString();
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                strarray[i + 1] = dt.Rows[i]["EmployeeName"].ToString();
            }
        }
        else
        {


            DataTable dt;
            // In the fallback the username is looked up as an Empcode, and the branch list is not
            // consulted.
            dt = Database.ExecuteTextDataTable(str, "Select Empcode +' : ' +Empname as EmployeeName from Mst_employee where empcode='" + EscapeSqlLiteral(username) + "' Order by empcode  ");
            strarray = new string[dt.Rows.Count + 1];

            strarray[0] = dt.Rows.Count.ToString();
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                strarray[i + 1] = dt.Rows[i]["EmployeeName"].ToString();
            }
            
        }
        return strarray;
    }

    /// <summary>
    /// Files a full-day, unapproved leave request for the employee whose Empcode equals username.
    /// It then may notify the first Mst_User whose branch list contains that employee's branch.
    /// </summary>
    [WebMethod]
    public string[] LeaveApplyforEmployee(string loginname, string username, string leavecode, string fromdate, string todate, string reason)
    {
        string[] strarray = new string[1];

        String[] arrDate = null;
        arrDate = fromdate.Split('/');
        fromdate = sReplicate(arrDate[0].ToString(), 2) + "/" + sReplicate(arrDate[1].ToString(), 2) + "/" + arrDate[2].ToString();

        String[] arrDate1 = null;
        arrDate1 = todate.Split('/');
        todate = sReplicate(arrDate1[0].ToString(), 2) + "/" + sReplicate(arrDate1[1].ToString(), 2) + "/" + arrDate1[2].ToString();

        // Rebuilds day/month/year as year/month/day, so '05/03/2024' becomes '2024/03/05'. Both
        // dates must already be in dd/mm/yyyy shape after the sReplicate step for these offsets to
        // hold.
        fromdate = fromdate.Substring(6, 4) + "/" + fromdate.Substring(3, 2) + "/" + fromdate.Substring(0, 2);
        todate = todate.Substring(6, 4) + "/" + todate.Substring(3, 2) + "/" + todate.Substring(0, 2);

        string str = "";
        if (loginname == "5550100200")
        { str = setcon(); }
        else
        {
            ConnectionStringSettings connectionStringSet = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"];
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(connectionStringSet.ConnectionString);
            String dbName = connectionString.InitialCatalog;
            connectionString.InitialCatalog = loginname.Trim();
            str = connectionString.ConnectionString;
        }


        DataTable dt = default(DataTable);
        dt = Database.ExecuteTextDataTable(str, "Select LEAVETYPEID  from Mst_LeaveType Where   LTypeCode='" + EscapeSqlLiteral(leavecode) + "'");
        DataTable dt1 = default(DataTable);
        dt1 = Database.ExecuteTextDataTable(str, "Select Empid,EmpCode,Empname,BranchId from mst_employee Where Empcode='" + EscapeSqlLiteral(username) + "'");

        // Rows[0] is read without a count check, so an unknown leave code or employee code throws
        // instead of returning a message. The application date is today's short date string in the
        // server culture.
        TelreVo.BusinessObject.Insert_Mst_LeaveApplication1(dt1.Rows[0]["Empid"].ToString(), fromdate, todate,int.Parse(dt.Rows[0]["LEAVETYPEID"].ToString()),reason,"","","Full Day","","UnApproved","1",(DateTime.Now).ToShortDateString(),str);
        string Notification_Text;
        DataTable dt3 = default(DataTable);
        // SplitString expands each user's comma-separated Branch_per into rows and keeps users
        // whose list contains the employee's BranchId. The BranchId is appended as a bare number.
        dt3 = Database.ExecuteTextDataTable(str, "select  item,DeviceToken,type,adminnotification from mst_user cross apply [dbo].[SplitString](Branch_per,',') where item="+dt1.Rows[0]["BranchId"].ToString());

        if (dt3.Rows.Count > 0)
        {
            Notification_Text = "Leave Application Request of " + dt1.Rows[0]["Empname"].ToString() + " From: " + fromdate + " To: " + todate;
            // Only the first matching user is considered, and only when its adminnotification is
            // "1". Type "1" selects the Android sender and type "2" the iOS sender; any other type
            // sends nothing.
            if (dt3.Rows[0]["adminnotification"].ToString() == "1")
            {
                if (dt3.Rows[0]["type"].ToString() == "1")
                {
                    CommonFunctions.mymethodandroid SendRegistrationToFirebaseAsync = new CommonFunctions.mymethodandroid(CommonFunctions.SendNotificationFromFirebaseCloud);
                    // The Android send runs through the delegate's BeginInvoke and is not waited
                    // on, so the response does not wait for it. Its text is HTML-decoded first,
                    // while the iOS path sends the text as built.
                    IAsyncResult iftAsync = SendRegistrationToFirebaseAsync.BeginInvoke(HttpUtility.HtmlDecode(Notification_Text), dt3.Rows[0]["DeviceToken"].ToString(), "Leave Application", 1, "",dt1.Rows[0]["EmpCode"].ToString(),null,null);
                }
                if (dt3.Rows[0]["type"].ToString() == "2")
                {
                    CommonFunctions.SendNotificationFromFirebaseCloudtoIOS(Notification_Text, dt3.Rows[0]["DeviceToken"].ToString(), "Leave Application", 1, "",dt1.Rows[0]["EmpCode"].ToString());
                }
            }
        }

        
        // The success message is returned whether or not a notification was sent.
        strarray[0] = "Leave Apply Successfully";
        return strarray;
    }

    /// <summary>
    /// Performs the same leave insert as LeaveApplyforEmployee, but takes the employee from a
    /// "Empcode : Empname" label and sends no notification.
    /// </summary>
    [WebMethod]
    public string[] LeaveApplyforadmin(string loginname, string employeename, string leavecode, string fromdate, string todate, string reason)
    {
        string[] strarray = new string[1];
         
         String[] arrDate = null;
        arrDate = fromdate.Split('/');
        fromdate = sReplicate(arrDate[0].ToString(), 2) + "/" + sReplicate(arrDate[1].ToString(), 2) + "/" + arrDate[2].ToString();

        String[] arrEmp = null;
        // Splitting on ':' leaves the code in arrEmp[0] together with the trailing space from the
        // ' : ' separator, which is not trimmed before the lookup.
        arrEmp = employeename.Split(':');
        
        String[] arrDate1 = null;
        arrDate1 = todate.Split('/');
        todate = sReplicate(arrDate1[0].ToString(), 2) + "/" + sReplicate(arrDate1[1].ToString(), 2) + "/" + arrDate1[2].ToString();

        fromdate = fromdate.Substring(6, 4) + "/" + fromdate.Substring(3, 2) + "/" + fromdate.Substring(0, 2);
        todate = todate.Substring(6, 4) + "/" + todate.Substring(3, 2) + "/" + todate.Substring(0, 2);

        string str = "";
        if (loginname == "5550100200")
        { str = setcon(); }
        else
        {
            ConnectionStringSettings connectionStringSet = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"];
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(connectionStringSet.ConnectionString);
            String dbName = connectionString.InitialCatalog;
            connectionString.InitialCatalog = loginname.Trim();
            str = connectionString.ConnectionString;
        }


        DataTable dt = default(DataTable);
        dt = Database.ExecuteTextDataTable(str, "Select LEAVETYPEID  from Mst_LeaveType Where   LTypeCode='" + EscapeSqlLiteral(leavecode) + "'");
        DataTable dt1 = default(DataTable);
        // Rows[0] of both tables is read without a check, so a label whose code matches no
        // employee throws.
        dt1 = Database.ExecuteTextDataTable(str, "Select Empid from mst_employee Where Empcode='" + EscapeSqlLiteral(arrEmp[0]) + "'");

        TelreVo.BusinessObject.Insert_Mst_LeaveApplication1(dt1.Rows[0]["Empid"].ToString(), fromdate, todate, int.Parse(dt.Rows[0]["LEAVETYPEID"].ToString()), reason, "", "", "Full Day", "", "UnApproved", "1", (DateTime.Now).ToShortDateString(), str);
       


        strarray[0] = "Leave Apply Successfully";
        return strarray;
    }


    /// <summary>
    /// Writes manual in and out punches for one employee and date into Tran_MachineRawPunch, then
    /// rebuilds that day's duty register and attendance. It returns the success message even when
    /// no employee matches and nothing is written.
    /// </summary>
    [WebMethod]
    public string[] MarkManualAttendance(string loginname, string username, string Empname, string punchdate, string intime, string OutTime)
    {
        string[] strarray = new string[1];

        int I = 0;
       String[] arrEmp = null;
        arrEmp = Empname.Split(':');


        String[] arrDate1 = null;
        arrDate1 = punchdate.Split('/');


        String[] arrtime = null;
        arrtime = intime.Split(':');
        // A time longer than three characters is rebuilt from its hour and minute parts through
        // sReplicate, and a shorter one is left as sent.
        if (intime.Length > 3)
        {
            intime = sReplicate(arrtime[0].ToString(), 2) + ":" + sReplicate(arrtime[1].ToString(), 2);
        }
        String[] arrtime1 = null;
        arrtime1 = OutTime.Split(':');
        if (OutTime.Length > 3)
        {
            OutTime = sReplicate(arrtime1[0].ToString(), 2) + ":" + sReplicate(arrtime1[1].ToString(), 2);
        }
        punchdate = sReplicate(arrDate1[0].ToString(), 2) + "/" + sReplicate(arrDate1[1].ToString(), 2) + "/" + arrDate1[2].ToString();
         // Produces month/day/year, so '05/03/2024' becomes '03/05/2024'. This string is both
         // concatenated into PunchDatetime and parsed with DateTime.Parse under the server's
         // current culture.
         punchdate = punchdate.Substring(3, 2) + "/" + punchdate.Substring(0, 2) + "/" + punchdate.Substring(6, 4);

        string str = "";
        if (loginname == "5550100200")
        { str = setcon(); }
        else
        {
            ConnectionStringSettings connectionStringSet = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"];
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(connectionStringSet.ConnectionString);
            String dbName = connectionString.InitialCatalog;
            connectionString.InitialCatalog = loginname.Trim();
            str = connectionString.ConnectionString;
        }
        DataTable emp = null;


        string CardNumber;
        string Payncode;
        string dtm;
       
        // Trim removes the space that the ' : ' separator leaves after the code.
        emp = Database.ExecuteTextDataTable(str, "Select * from mst_employee Where empcode='" + EscapeSqlLiteral(arrEmp[0].Trim()) + "'");

        if (emp.Rows.Count > 0)
        {

            CardNumber = "";
            Payncode = "";
            dtm = punchdate;

            CardNumber = emp.Rows[I]["CardNo"].ToString();

            Payncode = emp.Rows[I]["empcode"].ToString();

            // A punch is inserted only when its time is longer than four characters, so an empty
            // in or out time records only the other punch. Each row is flagged ISManual 'Y' and
            // P_Day 'N' and carries the employee's CardNo and code.
            if (intime.Length > 4)
            {
                string dtmIn = dtm + " " + intime.Trim();
                Database.ExecuteText(str, "INSERT INTO dbo.Tran_MachineRawPunch ([CardNo],[PunchDatetime],[P_Day],[ISManual],[PayCode]) " + " VALUES('" + EscapeSqlLiteral(CardNumber) + "', '" + EscapeSqlLiteral(dtmIn) + "','N','Y','" + EscapeSqlLiteral(Payncode) + "')");
            }


            if (OutTime.Length > 4)
            {
                string dtmOut = dtm + " " + OutTime.Trim();
                Database.ExecuteText(str, "INSERT INTO dbo.Tran_MachineRawPunch ([CardNo],[PunchDatetime],[P_Day],[ISManual],[PayCode]) " + " VALUES('" + EscapeSqlLiteral(CardNumber) + "', '" + EscapeSqlLiteral(dtmOut) + "','N','Y','" + EscapeSqlLiteral(Payncode) + "')");
            }


            var sDate = DateTime.Parse(dtm);
            // The punches must be inserted before the register and attendance are recalculated, so
            // that the recalculation for sDate sees them. The final argument 1 differs from the 0
            // used by ProcessData.
            AttendanceCalculation.GenerateDutyRegister(int.Parse(emp.Rows[I]["Empid"].ToString()), sDate, sDate, str);
            
            DataTable dt2;
             dt2 = Database.ExecuteTextDataTable(str, "Select * from  Sms_Api");

            DataTable shift = null;
             shift = Database.ExecuteTextDataTable(str, "Select * from mst_shift order by shiftcode");

            AttendanceCalculation.CalculateAttendanceFast(int.Parse(emp.Rows[I]["Empid"].ToString()), sDate, sDate, str, shift, dt2,1);

        }
        strarray[0] = "Attendance Mark Successfully";


        return strarray;
    }

    /// <summary>
    /// Adds a department unless one with the same Dept_name already exists, and returns a
    /// one-element message array either way.
    /// </summary>
    [WebMethod]
    public string[] Insert_Department(string loginname, string username,string Department)
    {
        string[] strarray = new string[1];


        string str = "";
        if (loginname == "5550100200")
        { str = setcon(); }
        else
        {
            ConnectionStringSettings connectionStringSet = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"];
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(connectionStringSet.ConnectionString);
            String dbName = connectionString.InitialCatalog;
            connectionString.InitialCatalog = loginname.Trim();
            str = connectionString.ConnectionString;
        }
        DataTable dt = default(DataTable);

        dt = Database.ExecuteTextDataTable(str, "Select * from mst_department  Where  Dept_name='" + EscapeSqlLiteral(Department) + "'");
        if (dt.Rows.Count > 0)
        {
            strarray[0] = "This  Department Already Exist";
        }
        else
        {
            // The existence check compares the name as given, while this insert stores it trimmed.
            Database.ExecuteText(str, "Insert into mst_department (Dept_name) Values('" + EscapeSqlLiteral(Department.ToString().Trim()) + "')");
            strarray[0] = "New Department Saved";

        }
        return strarray;
    }

}
