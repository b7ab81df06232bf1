/*
 * Serves a mobile attendance app as an ASMX web service whose methods return strings, string
 * arrays or XML. Most methods choose a SQL Server connection from the login name. A fixed value
 * uses the SqlConnFkWeb string from setcon unchanged. Any other value keeps that server and
 * switches the database to one named after the trimmed login name, while a shared user_info table
 * in the configured database maps phones, emails and domains. Text values reach SQL inside quoted
 * literals through EscapeSqlLiteral. Several methods first create missing tables or columns and
 * ignore the errors raised when they already exist.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

using System.IO;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Text.RegularExpressions;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public partial class Android : System.Web.Services.WebService
{
    /// <summary>
    /// Left-pads a value with zeros up to maxlength. The padding count comes from the untrimmed
    /// length but the trimmed text is appended, so "42" with 5 gives "00042", while " 7" with 3
    /// adds one zero and returns "07". A value already at or over maxlength gives a negative count,
    /// the loop never runs, and the trimmed value comes back unpadded.
    /// </summary>
    private string sReplicate(string sVal, int maxlength)
    {
        int num1 = 0;
        string text1 = "";
        string text2 = "";
        num1 = maxlength - sVal.ToString().Length;
        int num2 = num1;
        int index = 0;
        while (index < num2)
        {
            text1 = text1 + "0";
            checked { ++index; }
        }
        text2 = text1 + sVal.ToString().Trim();
        return text2;
    }
    
    private bool Liccheck(string loginName)
    {
        bool flag = true;
        
        return flag;
    }

    public string setcon()
    {
        return ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
    }

    /// <summary>
    /// Matches a line holding only GO, in any case and with surrounding whitespace. Multiline makes
    /// ^ and $ apply to each line rather than the whole text.
    /// </summary>
    private readonly Regex _sqlScriptSplitRegEx = new Regex("^\\s*GO\\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);

    /// <summary>
    /// Doubles each single quote so the value can sit between quotes in a SQL literal, so O'Brien
    /// becomes O''Brien. Null passes through as null.
    /// </summary>
    private static string EscapeSqlLiteral(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }

    public Android()
    {
    }

    /// <summary>
    /// Checks the shared user_info table for the trimmed email and returns "1" when it is free, or
    /// a message when a row exists. The query runs on the static Database._WF_APPLICATION1 string,
    /// which Login_fromMobile assigns from SqlConnFkWeb.
    /// </summary>
    [WebMethod]
    public string VarifyEmail(string Email,int isOEM)
    {
        string strReturnValue = "1";

        string strConn = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        DataTable dt = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, "Select CompanyEmail from user_info Where CompanyEmail='" + EscapeSqlLiteral(Email.Trim()) + "'");
        if (dt.Rows.Count > 0)
        {
            strReturnValue = "This Email Id Already Exist please try Another";
        }
        else
        {
            strReturnValue = "1";
        }
        return strReturnValue;
    }

    /// <summary>
    /// Same as VarifyEmail but matches CompanyPhone against the trimmed phone. Only Phone takes
    /// part in the query.
    /// </summary>
    [WebMethod]
    public string VarifyPhone(string Email,string Phone, int isOEM)
    {
        string strReturnValue="1";

        string strConn = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        DataTable dt = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, "Select CompanyEmail from user_info Where CompanyPhone='" + EscapeSqlLiteral(Phone.Trim()) + "'");
        if (dt.Rows.Count > 0)
        {
            strReturnValue = "This Phone No. Already Exist please try Another";
        }
        else
        {
            strReturnValue = "1";
        }
        return strReturnValue;
    }
    /// <summary>
    /// Maps a phone number to its domain. The result is [status, domain, message], with status "1"
    /// when found and "0" when not.
    /// </summary>
    [WebMethod]
    public string[] Login_fromMobile(string txtphone, string Otp, string keys)
    {
        string[] str = new string[3];
        // When keys does not match, nothing is assigned and the caller receives a three-element
        // array of nulls.
        if (keys == "5550100100")
        {
            // Sets the shared static connection string that VarifyEmail and VarifyPhone also read.
            Database._WF_APPLICATION1 = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            DataTable userInf = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, "select Distinct domain from  user_info where companyphone='" + EscapeSqlLiteral(txtphone.Trim()) + "'");
            if (userInf.Rows.Count > 0)
            {
                // Distinct returns one row per domain, so a phone registered under two or more
                // domains is reported as not found rather than picking one.
                if(userInf.Rows.Count>1)
                {
                    str[0] = "0";
                    str[1] = "";
                    str[2] = "User Not Found";
                }
                else
                {
                    str[0] = "1";
                    str[1] = userInf.Rows[0]["domain"].ToString();
                    str[2] = "User Found";
                }
               
            }
            else
            {
                str[0] = "0";
                str[1] = "";
                str[2] = "User Not Found";
            }
           
        }

        return str;
    }
    /// <summary>
    /// Returns five strings: the success flag, the role ("Admin" or "Emp"), the display name, a
    /// permission flag and the database identifier. Admin accounts in mst_user are checked first,
    /// and employees are tried only when no admin row matches.
    /// </summary>
    [WebMethod]
    public string[] Login(string loginname, string username, string pwd)
    {
        string[] strLogin = new string[5];
        string strLicExpireDate = "";
        string strConn = "";
        
        // The fixed login value uses the configured database, and strLicExpireDate is given that
        // database's InitialCatalog. Other logins report their own trimmed login name in slot 4.
        if (loginname == "5550100100")
        {


            strConn = setcon();
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(strConn);
            strLicExpireDate = sb.InitialCatalog;

        }
        else
        {

            strConn = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConn = WithLoginName(strConn, loginname.Trim());
            strLicExpireDate = loginname.Trim();
        }
        try
        {
            {
                string strUserName = string.Empty;
                string strPassWord = string.Empty;

                strUserName = username.Trim();
                strPassWord = pwd.Trim();
                DataTable dstLogin;
                DataTable dt;
                // Both user name and password must match in the same row. If several rows match,
                // only the first supplies the name and permission.
                dstLogin = Database.ExecuteTextDataTable(strConn, "select * from  mst_user where  user_login_id='" + EscapeSqlLiteral(strUserName) + "' and user_password='" + EscapeSqlLiteral(strPassWord) + "'");
                if (dstLogin.Rows.Count > 0)
                {
                    strLogin[0] = "1";
                    strLogin[1] = "Admin";
                    strLogin[2] = dstLogin.Rows[0]["User_Name"].ToString();
                    // Contains checks for the substring, so any per text holding "32", such as
                    // "1,32", sets slot 3 to "1".
                    if(dstLogin.Rows[0]["per"].ToString().Contains("32"))
                    {
                        strLogin[3] = "1";
                    }
                    else
                    {
                        strLogin[3] = "0";
                    }

                    strLogin[4] = strLicExpireDate;

                }
                else
                {

                    // Employee login is delegated with the same trimmed credentials and the same
                    // tenant connection. The row must carry an Empname column.
                    dt = TelreVo.BusinessObject.login_For_EmployeeAndroid(username.Trim(), pwd.Trim(), strConn);
                    if (dt.Rows.Count > 0)
                    {
                        strLogin[0] = "1";
                        strLogin[1] = "Emp";
                        strLogin[2] = dt.Rows[0]["Empname"].ToString();
                        strLogin[3] = "0";
                        strLogin[4] = strLicExpireDate;

                    }
                    else
                    {
                        // Failed login fills every slot with "no". An exception inside the try is
                        // caught silently, so slots not yet assigned stay null.
                        strLogin[0] = "no";
                        strLogin[1] = "no";
                        strLogin[2] = "no";
                        strLogin[3] = "no";
                        strLogin[4] = "no";
                    }

                }


            }
        }
        catch (Exception ex)
        {

        }

       


         if(!Liccheck(loginname.Trim()))
            {
                strLogin[0] = "Your Account Is Expire Please Renew";
                strLogin[1] = "Your Account Is Expire Please Renew";
                strLogin[2] = "no";
                strLogin[3] = "no";
                strLogin[4] = "no";
            }
        

        return strLogin;

    }


    /// <summary>
    /// Returns the Imagedata text of one Temprature_data row whose tran_machinerawpunch equals
    /// User_id, or an empty string when none matches. The username and Mobileno parameters take no
    /// part in the query.
    /// </summary>
    [WebMethod]
    public string GetNotificationPhoto(string loginname, string username, string Mobileno, string User_id)
    {


        string res = "";

        string strConn2;
        string strConn = "";
        if (loginname == "5550100100")
        {
            strConn = setcon();
        }
        else
        {


            // Builds the tenant connection by copying the configured string and replacing only its
            // InitialCatalog with the trimmed login name.
            strConn = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(strConn);
            string strDatabase = sb.InitialCatalog;
            sb.InitialCatalog = loginname.Trim();
            strConn2 = sb.ConnectionString;

            strConn = strConn2;
        }
        DataTable dataTable = Database.ExecuteTextDataTable(strConn, "select top 1 Imagedata from Temprature_data where tran_machinerawpunch ='" + EscapeSqlLiteral(User_id) + "'");
        if (dataTable.Rows.Count > 0)
        {
            res = dataTable.Rows[0]["Imagedata"].ToString();
        }


        return res;
    }
    /// <summary>
    /// Stores a device token for push notifications on either an admin or an employee record. It
    /// returns "Done" when the update's result is positive, and "username is invalid" otherwise,
    /// including when no record matched.
    /// </summary>
    [WebMethod]
    public string RegisterAdminforNotification(string loginname, string username, string Mobileno,string DeviceToken,int type)
    {

        int result = 0;
        string strConn2;
        string strConn = "";
        if (loginname == "5550100100")
        {
            strConn = setcon();
        }
        else
        {


            strConn = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(strConn);
            string strDatabase = sb.InitialCatalog;
            sb.InitialCatalog = loginname.Trim();
            strConn2 = sb.ConnectionString;

            strConn = strConn2;
        }
        // Probes sys.columns for DeviceToken on mst_user. If it is missing, DeviceToken, type and
        // adminnotification are added together, so the single probe stands for all three columns.
        string Addfield = "select 1 from sys.columns where name='DeviceToken' and  object_id=(select object_id from sys.objects where name='mst_user')";
        DataTable DtC = Database.ExecuteTextDataTable(strConn, Addfield);
        if (DtC.Rows.Count == 0)
        {
            Database.ExecuteText(strConn, "ALTER TABLE mst_user  ADD  DeviceToken VARCHAR(MAX);ALTER TABLE mst_user  ADD  type int;alter table mst_user add  adminnotification int");
        }
        string Addfield2 = "select 1 from sys.columns where name='DeviceToken' and  object_id=(select object_id from sys.objects where name='MST_EMPLOYEE')";
        DataTable dtattdevice = Database.ExecuteTextDataTable(strConn, Addfield2);
        if (dtattdevice.Rows.Count == 0)
        {
            Database.ExecuteText(strConn, "ALTER TABLE MST_EMPLOYEE  ADD  DeviceToken VARCHAR(MAX);ALTER TABLE MST_EMPLOYEE  ADD  type int;alter table mst_employee add  adminnotification int");
        }

        // Admins are matched on user_login_id and are also flagged with adminnotification=1.
        // Employees are matched on Empcode further down and only get the token and type.
        DataTable dtadmin = Database.ExecuteTextDataTable(strConn, "select * from mst_user   Where  user_login_id='" + EscapeSqlLiteral(username.Trim()) + "'");
        DataTable dtattlogemp;
        if (dtadmin.Rows.Count > 0)
        {
           
            // type is an int, so it is concatenated without quotes or escaping.
            result = Database.ExecuteText(strConn, "Update mst_user set DeviceToken='" + EscapeSqlLiteral(DeviceToken) + "',type=" + type + ",adminnotification=1  where user_login_id='" + EscapeSqlLiteral(username.Trim())  + "'");
        }
        else
        {
            dtattlogemp = Database.ExecuteTextDataTable(strConn, "select cardno From mst_employee  where Empcode='" + EscapeSqlLiteral(username.Trim()) + "'");
            if (dtattlogemp.Rows.Count > 0)
            {
                result = Database.ExecuteText(strConn, "Update mst_employee set DeviceToken='" + EscapeSqlLiteral(DeviceToken) + "',type=" + type + " where Empcode='" + EscapeSqlLiteral(username.Trim()) + "'");
               
            }
        }
        string strReturnValue;

        strReturnValue = "";
        if (result > 0)
        {
            strReturnValue = "Done";
        }
        else
        {
            strReturnValue = "username is invalid";
        }
        return strReturnValue;

    }




    /// <summary>
    /// Emails the first admin's login details to the company email. Mode 1 looks the company up by
    /// domain, and any other mode looks it up by CompanyEmail. The returned status is the last
    /// message assigned.
    /// </summary>
    [WebMethod]
    public string forgetpassword(string loginname, string emailid, int mode)
    {
        string status = "";
        Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        DataTable dt = null;
        if (mode == 1)
        {
            // Only sets the status. The lookup still runs with the empty value, and its result
            // decides the outcome.
            if (loginname.Trim() == "")
            {
                status = "Required Corporate Id";
            }
            dt = Database.ExecuteTextDataTable(Database._WF_APPLICATION, "Select * from User_Info where  domain='" + EscapeSqlLiteral(loginname.Trim()) + "'");
            if (dt.Rows.Count <= 0)
            {
                status = "This Corporate Id not Found In Our Database ";
            }

        }
        else
        {
            if (emailid.Trim() == "")
            {
                status = "Required Email Address";
            }
            dt = Database.ExecuteTextDataTable(Database._WF_APPLICATION, "Select * from User_Info where   CompanyEmail ='" + EscapeSqlLiteral(emailid.Trim()) + "'");
            if (dt.Rows.Count <= 0)
            {
                status = "This Email Address Found In Our Database";
            }
        }
        // dt is assigned in both branches, so it is non-null here. When no company row was found,
        // the earlier not-found status is returned.
        if (dt.Rows.Count > 0)
        {
            try
            {
                string strConn = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(strConn);
                string strDatabase = sb.InitialCatalog;
                // Replace swaps the configured catalog name for the company's domain wherever that
                // text appears in the connection string, pointing the query at the tenant
                // database.
                string strConn2 = strConn.Replace(strDatabase, dt.Rows[0]["domain"].ToString().Trim());
                // Ordering by user_id makes the lowest user_id the account whose credentials are
                // sent.
                DataTable dtuser = Database.ExecuteTextDataTable(strConn2, "Select  * from mst_user  Order by user_id");
                if (dtuser.Rows.Count > 0)
                {
                    // Builds the HTML fragment with </br> line breaks. It later replaces the
                    // DataHere placeholder in the RecoverPassword.txt template.
                    string companyname = "Your Corporate Id: " + dt.Rows[0]["SqlCon"].ToString()
                                         + " </br>User Name: " + dtuser.Rows[0]["user_login_id"].ToString()
                                         + " </br> Password: " + dtuser.Rows[0]["user_password"].ToString()
                                         ;
                    string strMessage;
                    strMessage = File.ReadAllText(HttpContext.Current.Server.MapPath("~/App_Data/RecoverPassword.txt"));
                    strMessage = strMessage.Replace("DataHere", companyname);
                    string compName = ConfigurationManager.ConnectionStrings["CompanyName"].ConnectionString;
                    string Phone = ConfigurationManager.ConnectionStrings["Phoneno"].ConnectionString;
                    string email = ConfigurationManager.ConnectionStrings["email1"].ConnectionString;
                    // The template's built-in company name, phone and email text is replaced with
                    // the CompanyName, Phoneno and email1 entries, all of which are read from the
                    // connectionStrings section.
                    strMessage = strMessage.Replace("Example Attendance Systems Ltd.", compName);
                    strMessage = strMessage.Replace("Ph: (555)0100200,(555)0100300", Phone);
                    strMessage = strMessage.Replace("info@company.example", email);
                    SendEmail objSendEmail = new SendEmail();
                    string emlserver = ConfigurationManager.ConnectionStrings["email1"].ConnectionString;
                    // The mail goes to the companyemail of the first matching user_info row, not
                    // to the emailid argument as typed.
                    objSendEmail.sendmail(dt.Rows[0]["companyemail"].ToString(), strMessage, "Attendance Management Password Recover");
                    objSendEmail.Dispose();
                    status = "Your Login Details send your email Please check your email";
                }
            }
            catch (Exception ext)
            {
                // Any failure in building or sending the mail, including a missing template or
                // config entry, is reported as a database issue. When the tenant has no mst_user
                // rows, the status stays as set before.
                status = "Some issue with your Database";
            }
        }
        return status;
    }

    [WebMethod]
    public int Login1(string loginname, string username, string pwd)
    {
        return 1;


    }
    /// <summary>
    /// Saves two fingerprint templates for an employee code in tab_enrollData, creating the table
    /// on first use. Existing enrolment is replaced only when temp1 is "1". Errors come back as
    /// exception text in the result.
    /// </summary>
    [WebMethod]
    public string AddFinger_Tab(string loginname, string username, string FpData1, string FpData2, string temp1, string temp2, string temp3)
    {
        string strResult = "";
        string strConn = "";
        if (loginname == "5550100100")
        {


            strConn = setcon();
        }
        else
        {

            string strconn = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(strconn);
            string strDatabase = sb.InitialCatalog;

            sb.InitialCatalog = loginname.Trim();
            strConn = sb.ConnectionString;
        }
        // The CREATE fails on every call after the first. Its caught message is always overwritten
        // by one of the branches below.
        try
        {
            Database.ExecuteText(strConn, "create Table tab_enrollData(id int Identity(1,1),Empcode varchar(20),finger1 nvarchar(MAX),finger2 nvarchar(MAX))");
        }
        catch (Exception es)
        {
            strResult = es.ToString();
        }
        DataTable dt;
        dt = Database.ExecuteTextDataTable(strConn, "select Empcode from  tab_enrollData where Empcode= '" + EscapeSqlLiteral(username.Trim()) + "'");
        if (dt.Rows.Count > 0)
        {
            // temp1 acts as the overwrite switch. Any other value, including null, leaves the
            // stored data and asks the caller to delete first.
            if (temp1 == "1")
            {
                try
                {
                    Database.ExecuteText(strConn, " update tab_enrollData set finger1='" + EscapeSqlLiteral(FpData1) + "',finger2='" + EscapeSqlLiteral(FpData2) + "' where  empcode='" + EscapeSqlLiteral(username.Trim()) + "'");
                    strResult = "Enroll Data Update Successfully";
                }
                catch (Exception ex)
                {
                    strResult = ex.ToString();
                }
            }
            else
            {
                strResult = "This User Already Enroll Finger Please delete Enroll Data First";
            }

        }
        else
        {
            try
            {
                Database.ExecuteText(strConn, "insert into tab_enrollData(Empcode,finger1,finger2) Values('" + EscapeSqlLiteral(username.Trim()) + "','" + EscapeSqlLiteral(FpData1) + "','" + EscapeSqlLiteral(FpData2) + "')");
                strResult = "Enroll Data Save";
            }
            catch (Exception ex)
            {
                strResult = ex.ToString();
            }
        }
        return strResult;

    }
    /// <summary>
    /// Returns enrolled fingerprints as XML for incremental sync. With lastid 0 every row is
    /// returned, and with lastid 15 only ids 16 upward are returned, in id order. The client can
    /// pass the highest id it already holds.
    /// </summary>
    [WebMethod]
    public string Get_TabFingerData(string loginname, int lastid)
    {
        string result = "";
        DataTable d = null;
        string strConn = "";
        if (loginname == "5550100100")
        {


            strConn = setcon();
        }
        else
        {

            string strconn = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(strconn);
            string strDatabase = sb.InitialCatalog;

            sb.InitialCatalog = loginname.Trim();
            strConn = sb.ConnectionString;
        }

        if (lastid == 0)
        {
            // The joins are inner joins, so enrolments whose Empcode has no mst_employee row, or
            // whose department is missing, are left out.
            d = Database.ExecuteTextDataTable(strConn, "select id ,t.Empcode,finger1,finger2,dept_name from tab_enrollData  t, mst_employee e,mst_department d  where  t.empcode=e.empcode  and  d.deptid=e.deptid  order by id");
        }
        else
        {
            d = Database.ExecuteTextDataTable(strConn, "select id ,t.Empcode,finger1,finger2,dept_name from  tab_enrollData    t, mst_employee e,mst_department d  where  t.empcode=e.empcode  and id>  " + lastid + "  and  d.deptid=e.deptid   order by id  ");
        }
        // The table name becomes the XML element name of each row. WriteXml without a mode writes
        // data only, with no schema.
        d.TableName = "fingerdata";
        string jsonString = string.Empty;

        using (TextWriter sw = new StringWriter())
        {
            d.WriteXml(sw);

            result = sw.ToString();
        }
        return result;
    }
    /// <summary>
    /// Records a GPS punch with location text and IMEI, then also writes a raw punch and
    /// recalculates today's attendance for the employee. It returns the address on valid input, or
    /// "0" when latitude, longitude or address is one character or shorter.
    /// </summary>
    [WebMethod]
    public string[] MarkGpsAttendance1(string loginname, string username, string pwd, string lan, string log, string Address, string imei)
    {
        string[] strLogin = new string[1];
        string strLicExpireDate = "";
        string strConn = "";
        if (loginname == "5550100100")
        {

            strConn = setcon();

        }
        else
        {
            string strconn = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(strconn);
            // For tenant logins, Lastlogin is stamped in the shared user_info table before
            // switching databases. Failures are ignored so the punch still proceeds.
            try
            {
                Database.ExecuteText(strconn, "update user_info  set  Lastlogin=getdate()  where domain='" + EscapeSqlLiteral(loginname.Trim()) + "'");
            }
            catch (Exception rs)
            {

            }
            string strDatabase = sb.InitialCatalog;
            sb.InitialCatalog = loginname.Trim();
            strConn = sb.ConnectionString;
        }
        // Each schema step sits in its own try so that one failing, for example because the table
        // or column already exists, does not stop the rest.
        try
        {
            Database.ExecuteText(strConn, "CREATE TABLE [dbo].[GprReportRowData]([Cardno] [varchar](10) NULL,[PunchdateTIme1] [datetime] NULL,[PunchdateTIme2] [datetime] NULL,[Location1] [varchar](500) NULL,[Location2] [varchar](500) NULL,[Lan1] [decimal](18, 8) NULL,[Log1] [decimal](18, 8) NULL,[Lan2] [decimal](18, 8) NULL,[Log2] [decimal](18, 8) NULL,\t[dur] [varchar](10) NULL,[Distance] [decimal](18, 8) NULL) ");
        }
        catch(Exception ex)
        {
        }
        try
        {
            Database.ExecuteText(strConn, "ALTER TABLE Tran_ManualPunch_loc ALTER COLUMN ImageData varbinary(MAX)   NULL");
        }
        catch (Exception ex)
        {
        }
        try
        {
            Database.ExecuteText(strConn, "Alter table Tran_ManualPunch_loc Add lan varchar(80),long varchar(80)");
        }
        catch (Exception ss)
        {

        }

        string strloc = Address;
        // Each of the three strings must be longer than one character. A null in any of them
        // throws here, because these checks are outside every try.
        if (log.Length > 1 && lan.Length > 1 && strloc.Length > 1)
        {

            DataTable dt;
            dt = Database.ExecuteTextDataTable(strConn, "select cardno,empid From mst_employee  where Empcode='" + EscapeSqlLiteral(username.Trim()) + "'");
            if (dt.Rows.Count > 0)
            {
                string strSql;
                DataTable dt2;
                DataTable dtshift;
                // The DateTime.Parse on pwd only checks that the supplied punch time parses. On
                // failure, or if the first insert fails, the catch inserts again stamped with the
                // server's current time in MM/dd/yyyy HH:mm.
                try
                {
                    DateTime date1 = DateTime.Parse(pwd);
                    Database.ExecuteTextDataTable(strConn, "Insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImeiNO) values('" + dt.Rows[0]["cardno"].ToString() + "','" + EscapeSqlLiteral(pwd) + "','" + EscapeSqlLiteral(lan) + "','" + EscapeSqlLiteral(log) + "','" + EscapeSqlLiteral(strloc) + "','" + EscapeSqlLiteral(imei) + "')");
                }
                catch (Exception ex)
                {
                    Database.ExecuteTextDataTable(strConn, "Insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImeiNO) values('" + dt.Rows[0]["cardno"].ToString() + "','" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm") + "','" + EscapeSqlLiteral(lan) + "','" + EscapeSqlLiteral(log) + "','" + EscapeSqlLiteral(strloc) + "','" + EscapeSqlLiteral(imei) + "')");
                }
                try
                {
                    // The raw punch always uses server time, not pwd. It is marked IsManual 'G' on
                    // machine '1', and attendance is then computed for today only, since start and
                    // end are both today's date at midnight. Failures anywhere in this block are
                    // swallowed.
                    strSql = "Insert into  Tran_MachineRawPunch(cardno,Punchdatetime,p_Day,IsManual,MachineNo) VAlues('" + dt.Rows[0]["cardno"].ToString() + "','" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm") + "','N','G','1')";

                    Database.ExecuteTextDataTable(strConn, strSql);
                    //Calculate Attendance
                    AttendanceCalculation.GenerateDutyRegisterforMonth(Int32.Parse(dt.Rows[0]["empid"].ToString()), DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy")), DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy")), strConn);
                    // The Sms_Api and ordered shift tables are loaded for CalculateAttendanceFast,
                    // which takes them as arguments together with the employee id.
                    dt2 = Database.ExecuteTextDataTable(strConn, "Select * from  Sms_Api");
                    dtshift = Database.ExecuteTextDataTable(strConn, "Select * from mst_shift order by shiftcode");
                    AttendanceCalculation.CalculateAttendanceFast(Int32.Parse(dt.Rows[0]["empid"].ToString()), DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy")), DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy")), strConn, dtshift, dt2, 0);

                }
                catch (Exception hss)
                {

                }

            }
            // Returned whenever the input lengths pass, even if no employee matched the code and
            // nothing was inserted.
            strLogin[0] = strloc;
        }
        else
        {
            strLogin[0] = "0";
        }
        return strLogin;

    }
    /// <summary>
    /// Records a GPS punch like MarkGpsAttendance1 but without IMEI, without a raw punch and
    /// without recalculating attendance. It also widens location to Nvarchar(500) before inserting.
    /// </summary>
    [WebMethod]
    public string[] MarkGpsAttendance(string loginname, string username, string pwd, string lan, string log, string Address)
    {
        string[] strLogin = new string[1];
        string strLicExpireDate = "";
        string strConn = "";
        if (loginname == "5550100100")
        {

            strConn = setcon();

        }
        else
        {
            string strconn = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(strconn);
            try
            {
                Database.ExecuteText(strconn, "update user_info  set  Lastlogin=getdate()  where domain='" + EscapeSqlLiteral(loginname.Trim()) + "'");
            }
            catch (Exception rs)
            {

            }
            string strDatabase = sb.InitialCatalog;
            sb.InitialCatalog = loginname.Trim();
            strConn = sb.ConnectionString;
        }
        try
        {
            Database.ExecuteText(strConn, " ALTER TABLE Tran_ManualPunch_loc ALTER COLUMN location Nvarchar(500)");
        }
        catch (Exception ex)
        {

        }
        try
        {
            Database.ExecuteText(strConn, "CREATE TABLE [dbo].[GprReportRowData]([Cardno] [varchar](10) NULL,[PunchdateTIme1] [datetime] NULL,[PunchdateTIme2] [datetime] NULL,[Location1] [varchar](500) NULL,[Location2] [varchar](500) NULL,[Lan1] [decimal](18, 8) NULL,[Log1] [decimal](18, 8) NULL,[Lan2] [decimal](18, 8) NULL,[Log2] [decimal](18, 8) NULL,\t[dur] [varchar](10) NULL,[Distance] [decimal](18, 8) NULL) ");
        }
        catch (Exception ex)
        {
        }
        try
        {
            Database.ExecuteText(strConn, "Alter table Tran_ManualPunch_loc Add lan varchar(80),long varchar(80)");
        }
        catch (Exception ss)
        {

        }

        string strloc = Address;
        if (log.Length > 1 && lan.Length > 1 && strloc.Length > 1)
        {

            DataTable dt;
            dt = Database.ExecuteTextDataTable(strConn, "select cardno From mst_employee  where Empcode='" + EscapeSqlLiteral(username.Trim()) + "'");
            if (dt.Rows.Count > 0)
            {
                try
                {
                    DateTime date1 = DateTime.Parse(pwd);
                    // The N prefix makes the location a Unicode literal, matching the Nvarchar
                    // column set up above, so non-Latin address text is kept.
                    Database.ExecuteTextDataTable(strConn, "Insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location) values('" + dt.Rows[0]["cardno"].ToString() + "','" + EscapeSqlLiteral(pwd) + "','" + EscapeSqlLiteral(lan) + "','" + EscapeSqlLiteral(log) + "',N'" + EscapeSqlLiteral(strloc) + "')");
                }
                catch (Exception ex)
                {
                    Database.ExecuteTextDataTable(strConn, "Insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location) values('" + dt.Rows[0]["cardno"].ToString() + "','" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm") + "','" + EscapeSqlLiteral(lan) + "','" + EscapeSqlLiteral(log) + "',N'" + EscapeSqlLiteral(strloc) + "')");
                }
            }
            strLogin[0] = strloc;
        }
        else
        {
            strLogin[0] = "0";
        }
        return strLogin;

    }

    /// <summary>
    /// Encodes an image as PNG bytes. An empty array is set only as the initial value, and a
    /// failing Save propagates its exception.
    /// </summary>
    public static byte[] ImageToByte2(System.Drawing.Image img)
    {
        byte[] byteArray = new byte[0];
        using (MemoryStream stream = new MemoryStream())
        {
            img.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            // MemoryStream.ToArray still returns the written bytes after the stream is closed, so
            // reading after Close works.
            stream.Close();

            byteArray = stream.ToArray();
        }
        return byteArray;
    }
    

}
