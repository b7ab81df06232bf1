/*
 * Android clients call these web service methods to sign up a tenant and maintain its master data:
 * SMS and mail settings, designations, companies, branches, shifts, office-time policies and
 * employees. Most methods first choose a connection string. One fixed login name value uses
 * setcon(). Any other login name is passed with the configured "SqlConnFkWeb" string to
 * WithLoginName, which targets the database SignUp created under that name. SignUp creates the
 * database, runs the schema script, seeds the first user and registers the tenant in User_Info on
 * the base connection. Results go back as status strings, string arrays or XML.
 */
using System;
using System.Linq;
using System.Data;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DoNetDrive.Core;
using System.Web.Services;
using System.Net.Mail;
using DoNetDrive.Protocol.Fingerprint.Model;
using System.Data.SqlClient;
using System.IO;

public partial class Android : System.Web.Services.WebService
{

    /// <summary>
    /// Replaces the tenant's SMS_API settings with one new row, but only when username matches a
    /// user_login_id in mst_user. It returns a success message when the insert affected at least
    /// one row and "Try again later" otherwise.
    /// </summary>
    [WebMethod]
    public string Sms_Config(string loginname, string username, string S_API, string SenderID, string Uname, string pwd,  string Active,  string inSms, string OutSms, string AbsentSms,  string instat,string OutStat,string AbsentStat, string andriodstate,string LateStat,string Latesms,string Smtp_Name, string Smtp_port, string Smtp_Email, string smtp_pwd)
    {
        string msg = "1";
        int num = 0;
        string constr = "";
        // The fixed login name value selects the connection from setcon(). Every other login name
        // is trimmed and passed with the base connection string to WithLoginName, so the call
        // reaches that tenant's own database.
        if(loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            string wf = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(wf);
            string InitialCatalog = builder.InitialCatalog;

            constr = WithLoginName(wf, loginname.Trim());
        }
        // An unknown username leaves num at 0, so nothing is written and the caller gets "Try
        // again later".
        DataTable dt = ExecuteParamDataTable(constr, "select * from mst_user   Where  user_login_id=@user_login_id", new SqlParameter("@user_login_id", username.Trim()));
        if (dt.Rows.Count > 0)
        {
            // Clearing the table first makes the following insert the only SMS_API row. The delete
            // runs before either insert, so if both inserts throw, the table is left empty and the
            // exception escapes the method.
            Database.ExecuteText(constr, "Delete from  SMS_API");
            // SenderID, Uname and pwd are always stored as empty literals, so the SenderID and
            // Uname arguments are never saved.
            try
            {
                num = ExecuteParamText(constr, "Insert INto SMS_API(S_API ,SenderID ,Uname ,pwd ,Active,inSms,OutSms,AbsentSms,instat,OutStat,AbsentStat,andriodstate,LateStat,Latesms, Smtp_Name,Smtp_port,Smtp_Email,smtp_pwd) Values (@S_API,'','','',@Active,@inSms,@OutSms,@AbsentSms,@instat,@OutStat,@AbsentStat,@andriodstate,@LateStat,@Latesms,@Smtp_Name,@Smtp_port,@Smtp_Email,@smtp_pwd)",
                    new SqlParameter("@S_API", S_API.Trim()),
                    new SqlParameter("@Active", Active),
                    new SqlParameter("@inSms", inSms.Trim()),
                    new SqlParameter("@OutSms", OutSms.Trim()),
                    new SqlParameter("@AbsentSms", AbsentSms.Trim()),
                    new SqlParameter("@instat", instat),
                    new SqlParameter("@OutStat", OutStat),
                    new SqlParameter("@AbsentStat", AbsentStat),
                    new SqlParameter("@andriodstate", andriodstate),
                    new SqlParameter("@LateStat", LateStat),
                    new SqlParameter("@Latesms", Latesms.Trim()),
                    new SqlParameter("@Smtp_Name", Smtp_Name.Trim()),
                    new SqlParameter("@Smtp_port", Smtp_port.Trim()),
                    new SqlParameter("@Smtp_Email", Smtp_Email.Trim()),
                    new SqlParameter("@smtp_pwd", smtp_pwd.Trim()));

            }
            catch (Exception ex)
            {
                // Runs only when the first insert throws for any reason. This insert leaves out
                // the four SMTP columns, so the SMTP name, port, email and password values are
                // dropped in this path.
                num = ExecuteParamText(constr, "Insert INto SMS_API(S_API ,SenderID ,Uname ,pwd ,Active,inSms,OutSms,AbsentSms,instat,OutStat,AbsentStat,andriodstate,LateStat,Latesms) Values(@S_API,'','','',@Active,@inSms,@OutSms,@AbsentSms,@instat,@OutStat,@AbsentStat,@andriodstate,@LateStat,@Latesms)",
                    new SqlParameter("@S_API", S_API.Trim()),
                    new SqlParameter("@Active", Active),
                    new SqlParameter("@inSms", inSms.Trim()),
                    new SqlParameter("@OutSms", OutSms.Trim()),
                    new SqlParameter("@AbsentSms", AbsentSms.Trim()),
                    new SqlParameter("@instat", instat),
                    new SqlParameter("@OutStat", OutStat),
                    new SqlParameter("@AbsentStat", AbsentStat),
                    new SqlParameter("@andriodstate", andriodstate),
                    new SqlParameter("@LateStat", LateStat),
                    new SqlParameter("@Latesms", Latesms.Trim()));
            }
        }
        // num holds the row count from whichever insert ran, so one inserted row gives the success
        // text.
        if (num > 0)
        {
            msg = "Sms configure setting save successfully";
        }
        else
        {
            msg = "Try again later";
        }
        return msg;
    }

    /// <summary>
    /// Returns the tenant's SMS_API rows as XML under the table name "SmsConfig". An unknown user
    /// or a failing query yields an empty table, which still serializes to a valid XML string.
    /// </summary>
    [WebMethod]
    public string GetSms_Config(string loginname, string username)
    {

        string msg = "";
        DataTable dt1 = new DataTable();

        string constr = "";
        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            string wf = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(wf);
            string InitialCatalog = builder.InitialCatalog;

            constr = WithLoginName(wf, loginname.Trim());
        }
        DataTable dt = ExecuteParamDataTable(constr, "select * from mst_user   Where  user_login_id=@user_login_id", new SqlParameter("@user_login_id", username.Trim()));
        if (dt.Rows.Count > 0)
        {

            // Errors from the SMS_API read are swallowed, so the caller gets the empty table's XML
            // instead of a fault.
            try
            {
                dt1 = Database.ExecuteTextDataTable(constr, "select * from SMS_API");

            }
            catch (Exception ex) { }
        }
        // DataTable.WriteXml needs a table name, and that name becomes the element name of each
        // row in the output.
        dt1.TableName = "SmsConfig";
        using (TextWriter sw = new StringWriter())
        {
            dt1.WriteXml(sw);
            msg = sw.ToString();
        }


        return msg;
    }


    /// <summary>
    /// Adds a designation unless one with the same name already exists, returning a single message
    /// in a one-element array.
    /// </summary>
    [WebMethod]
    public string[] Insert_Designation(string loginname, string username, string Designation)
    {
        string[] msg = new string[1];

        string constr = "";
        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            string wf = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(wf);
            string InitialCatalog = builder.InitialCatalog;

            constr = WithLoginName(wf, loginname.Trim());

        }

        // The existence check matches the designation exactly as given, while the insert below
        // stores the trimmed text.
        DataTable dt = ExecuteParamDataTable(constr, "Select * from mst_designation  Where  Desig_name=@Desig_name", new SqlParameter("@Desig_name", Designation));
        if (dt.Rows.Count > 0)
        {
            msg[0] = "This  Designation Already Exist";
        }
        else
        {
            ExecuteParamText(constr, "Insert into mst_designation (Desig_name) Values(@Desig_name)", new SqlParameter("@Desig_name", Designation.ToString().Trim()));
            msg[0] = "New Designation Saved";
        }
        return msg;
    }

    /// <summary>
    /// Returns "-1" when keys is not the fixed value, "1" when ValidOTP has a row matching the
    /// trimmed email, mobile number and OTP whose Validtop is not yet past, and "0" otherwise.
    /// </summary>
    [WebMethod]
    public string VerifyOtp(string txtemail, string txtphone, string Otp, string keys)
    {
        string msg = "-1";
        if (keys == "5550100100")
        {
            // Stores the base connection string in the static Database._WF_APPLICATION, so other
            // code reading that field sees this value after any call with the right key.
            Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            string constr = Database._WF_APPLICATION;
            DataTable dt = ExecuteParamDataTable(constr, "select    OTP  from ValidOTP    where EMail=@EMail and mobileno=@mobileno    and OTP=@OTP  and Validtop>=getdate()",
                new SqlParameter("@EMail", txtemail.Trim()),
                new SqlParameter("@mobileno", txtphone.Trim()),
                new SqlParameter("@OTP", Otp.Trim()));

            if (dt.Rows.Count > 0)
            {
                msg = "1";

            }
            else
            {
                msg = "0";

            }

        }
        return msg;
    }

    /// <summary>
    /// Always answers "-1", whatever the arguments are.
    /// </summary>
    [WebMethod]
    public string GetOtp(string txtemail, string txtphone, string keys)
    {
        return "-1";
    }

    /// <summary>
    /// Creates a tenant: it checks that the login name is free, creates a database named after it,
    /// loads the schema, sets the first user's credentials, registers the company in User_Info and
    /// then either mails a welcome text or stores the new connection in Session. msg[0] carries the
    /// outcome and msg[1] is "1" only on the mail path.
    /// </summary>
    [WebMethod]
    public string[] SignUp(string CompnayName, string address, string Email, string Phone, string loginname, string username, string password)
    {
        // The free-subscription month count and employee count are read from the connectionStrings
        // section and saved with the new User_Info row.
        string freesub_month = ConfigurationManager.ConnectionStrings["freesub_month"].ConnectionString;
        string freesub_employee = ConfigurationManager.ConnectionStrings["freesub_employee"].ConnectionString;

        string[] msg = new string[2];

        string SqlConn1 = "";
        string str = "";
        string localhostlv = "";
        if (loginname == "5550100100")
        {
            localhostlv = setcon();
        }
        else
        {
            localhostlv = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        }
        SqlConnection mycon=new SqlConnection(localhostlv);

          mycon.Open();
            // Looks for the login name as a Domain in User_Info. A match stops sign-up with the
            // "already exist" message in both entries.
            DataTable dt = ExecuteParamDataTable(localhostlv, "Select * from user_info Where domain=@domain ", new SqlParameter("@domain", loginname.Trim()));

            
            if (dt.Rows.Count > 0)
            {
                msg[0] = "This  Corporate ID UserId Already Exist";
                msg[1] = "This  Corporate ID UserId Already Exist";
                mycon.Close();
            }
            else
            {
                try
                {
                    SqlConnection conn = new SqlConnection();
                    conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                    Database._WF_APPLICATION1 = conn.ConnectionString.ToString();
                    str = loginname.Trim();
                    // The login name becomes the database name inside brackets, with any ']'
                    // doubled so it stays inside the identifier. For example, "a]b" gives CREATE
                    // DATABASE [a]]b].
                    SqlCommand comm = new SqlCommand(" CREATE DATABASE [" + str.Replace("]", "]]") + "]", conn);
                    try
                    {
                        conn.Open();
                        comm.ExecuteNonQuery();
                        // From here on, SqlConn1 addresses the newly created database. The schema
                        // script and the user update run against it, while the User_Info insert
                        // uses the base connection.
                        SqlConn1 = WithLoginName(Database._WF_APPLICATION1, str);

                        string sqlfilepath =File.ReadAllText(Server.MapPath("~/App_Data/DbScript.sql"));
                        // Every batch in App_Data/DbScript.sql runs against the new database
                        // before any table in it is touched.
                        ExecuteSqlScript(sqlfilepath, SqlConn1);
                        string constring = SqlConn1;
                        // This update has no WHERE clause, so every row the script left in
                        // mst_user takes the sign-up login, name and password and the current
                        // time.
                        ExecuteParamText(constring, " update   mst_user  set User_Login_Id=@User_Login_Id,User_Name=@User_Name,User_Password=@User_Password,On_Date=getdate()",
                            new SqlParameter("@User_Login_Id", username.Trim()),
                            new SqlParameter("@User_Name", username.Trim()),
                            new SqlParameter("@User_Password", password.Trim()));

                        string key = ConfigurationManager.ConnectionStrings["ActiveDisable"].ConnectionString;
                        string com1 = "Insert into User_Info(CompanyName,CompanyAddress,CompanyEmail,companyPhone,SecurityQuestion,SecirityAns,Sqlcon,remark,Domain,UserId,Pwd,Account_type,on_date,active,freesub_month, users,Partnerid)";
                        string com2 = "Values(@CompanyName,@CompanyAddress,@CompanyEmail,@companyPhone,'','',@Sqlcon,'',@Domain,@UserId,@Pwd,7,GetDate(),1,@freesub_month,@users,'0000')";
                        // Registers the tenant on the base connection. Sqlcon stores the database
                        // name, Account_type is 7, active is 1, and the free subscription values
                        // fill freesub_month and users.
                        ExecuteParamText(Database._WF_APPLICATION1, com1 + com2,
                            new SqlParameter("@CompanyName", CompnayName.Trim()),
                            new SqlParameter("@CompanyAddress", address.Trim()),
                            new SqlParameter("@CompanyEmail", Email.Trim()),
                            new SqlParameter("@companyPhone", Phone.Trim()),
                            new SqlParameter("@Sqlcon", str),
                            new SqlParameter("@Domain", loginname.Trim()),
                            new SqlParameter("@UserId", username.Trim()),
                            new SqlParameter("@Pwd", password.Trim()),
                            new SqlParameter("@freesub_month", freesub_month),
                            new SqlParameter("@users", freesub_employee));

                        string name = ConfigurationManager.ConnectionStrings["domain"].ConnectionString;
                        string link = name + "/Default.aspx?Id=" + str;

                        string emailcontent = File.ReadAllText(Server.MapPath("~/App_Data/Welcomemsg.txt"));
                        string Firm = CompnayName.Trim();


                        Firm = Firm + " </br> Contact No : " + Phone.Trim() + " </br> Address : " + CompnayName.Trim() + "";
                        // Fills fixed placeholder tokens in the welcome template: one is replaced
                        // with the firm details, and three spellings of the link token are
                        // replaced with the link.
                        emailcontent = emailcontent.Replace("Wellera", Firm);
                        emailcontent = emailcontent.Replace("Domainlink", link);
                        emailcontent = emailcontent.Replace("domainlink", link);
                        emailcontent = emailcontent.Replace("ClickHere", link);


                        SendEmail em = new SendEmail();
                        string sendtoemail = ConfigurationManager.ConnectionStrings["email1"].ConnectionString;
                        string key1 = ConfigurationManager.ConnectionStrings["ActiveDisable"].ConnectionString;
                        // With "ActiveDisable" set to "1", the welcome text goes to the address
                        // configured as "email1" and the method reports success. Any other value
                        // instead puts the tenant connection and language in Session and leaves
                        // both msg entries null.
                        if (key1 == "1")
                        {
                            em.sendmail(sendtoemail, emailcontent, "");

                            em.Dispose();

                            msg[0] = "Account Successfully Created";
                            msg[1] = "1";

                        }
                        else
                        {

                            System.Threading.Thread.Sleep(200);
                            Session["con"] = WithLoginName(Database._WF_APPLICATION1, str);
                            Session["language"] = "English";

                        }
                    }
                    catch (Exception err)
                    {
                        msg[0] =err.ToString();
                    }
                }
                catch (Exception)
                {
                }

            }
        return msg;
        }


    /// <summary>
    /// Splits a script with _sqlScriptSplitRegEx and runs each non-blank piece as its own command.
    /// A null or empty script does nothing. The first failing piece rethrows, and the pieces before
    /// it stay applied.
    /// </summary>
    public void ExecuteSqlScript(string scriptText, string constr)
    {
        if (string.IsNullOrEmpty(scriptText))
        {
            return;
        }
        
        string[] Scripts = _sqlScriptSplitRegEx.Split(scriptText);

          using(SqlConnection con = new SqlConnection(constr))
        {
            try
            {
                foreach (string sqlQuery in Scripts)
                {
                    if (sqlQuery.Trim().Length != 0)
                    {
                        // The connection is opened and closed around each piece, so every batch
                        // runs on a fresh open of the same connection object.
                        con.Open();
                        SqlCommand c = new SqlCommand(sqlQuery, con);
                        c.ExecuteNonQuery();
                        con.Close();
                    }
                }

               
            }
            catch (Exception) { throw; }
         }
    }

    /// <summary>
    /// Runs a non-query on its own connection and returns the affected row count. Before binding,
    /// any parameter whose Value is null is set to an empty string, which changes the caller's
    /// SqlParameter object.
    /// </summary>
    private static int ExecuteParamText(string constr, string sql, params SqlParameter[] parameters)
    {
        using (SqlConnection con = new SqlConnection(constr))
        using (SqlCommand cmd = new SqlCommand(sql, con))
        {
            foreach (SqlParameter parameter in parameters)
            {
                if (parameter.Value == null)
                {
                    parameter.Value = string.Empty;
                }
                cmd.Parameters.Add(parameter);
            }
            con.Open();
            return cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Fills and returns a new DataTable from a parameterized query, with the same
    /// null-to-empty-string substitution as ExecuteParamText. SqlDataAdapter.Fill opens and closes
    /// the connection itself, and a query that finds no rows returns an empty table rather than
    /// null.
    /// </summary>
    private static DataTable ExecuteParamDataTable(string constr, string sql, params SqlParameter[] parameters)
    {
        DataTable table = new DataTable();
        using (SqlConnection con = new SqlConnection(constr))
        using (SqlCommand cmd = new SqlCommand(sql, con))
        {
            foreach (SqlParameter parameter in parameters)
            {
                if (parameter.Value == null)
                {
                    parameter.Value = string.Empty;
                }
                cmd.Parameters.Add(parameter);
            }
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
            {
                adapter.Fill(table);
            }
        }
        return table;
    }





    /// <summary>
    /// Inserts a company through BusinessObject and, if the table existed, appends the newest
    /// companyId to company_per for user_id 1. The returned message depends on the business
    /// object's code: 1 means "already exist", 9 means a query error, and any other code means
    /// saved.
    /// </summary>
    [WebMethod]
    public string[] Insert_Company(string loginname, string username, string CompanyNAme,  string addresss, string Phoneno)
    {
        string[] msg = new string[1];
        DataTable dt1;
        string constr = "";
        if(loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            constr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            constr = WithLoginName(constr, loginname.Trim());
        }
        int ret1 = 0;


        // The maximum id is read before the insert, so 0 means the table had no company yet.
        dt1 = Database.ExecuteTextDataTable(constr, "select isnull(Max(companyId),0)as companyId from dbo.mst_company");
        DataTable dt = ExecuteParamDataTable(constr, "Select * from Mst_COmpany   Where CompanyName=@CompanyName", new SqlParameter("@CompanyName", CompanyNAme.Trim()));
       
            msg[0] = "Message: This Record Alaready Exist";
        
        ret1 = TelreVo.BusinessObject.InsertMst_Company_Android(constr, CompanyNAme, "", addresss, Phoneno, "", "", "", "", "", "", "", decimal.Parse("0"), decimal.Parse("0"), decimal.Parse("0"), "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", decimal.Parse("0"));
        // The first id is appended without a separator and later ids with a comma. For example,
        // company_per "" and then new id 1 gives "1", and "1" with new id 2 gives "1,2".
        // Select_All_Company reads this list back.
        if (dt1.Rows.Count > 0)
        {
            if (dt1.Rows[0]["companyId"].ToString() == "0")
            {
                string sql = "Update dbo.mst_user set company_per=company_per+convert(varchar(2),(select Max(companyId) from dbo.mst_company)) where user_id=1";
                Database.ExecuteTextDataTable(constr,sql);
            }
            else
            {
                string sql = "Update dbo.mst_user set company_per=company_per+','+convert(varchar(2),(select Max(companyId) from dbo.mst_company)) where user_id=1";
                Database.ExecuteTextDataTable(constr,sql);
            }
        }
        if (ret1 == 1)
        {
            msg[0] = "Message: This Record Alaready Exist";
        }
        else if (ret1 == 9)
        {
            msg[0] = "Message: Error In Executing Query";
        }
        else
        {
            msg[0] = "Message: Your Record Successfully Saved";

        }
        return msg;

    }

    /// <summary>
    /// Returns the names of the companies listed in the user's Company_per. msg[0] holds the count
    /// and the names follow. For example, Company_per "1,3" with both ids present gives ["2",
    /// name1, name3].
    /// </summary>
    [WebMethod]
    public string[] Select_All_Company(string loginname, string username)
    {
        string[] msg ;
        string constr = "";
        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            constr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            constr = WithLoginName(constr, loginname.Trim());
        }
        string compper = "";

        DataTable dt = ExecuteParamDataTable(constr, "Select * from Mst_User Where user_Login_Id=@user_Login_Id", new SqlParameter("@user_Login_Id", username));
        if (dt.Rows.Count > 0)
        {
            // A missing user or an empty Company_per becomes "0", which keeps the IN list
            // syntactically valid and normally matches no company.
            if (dt.Rows[0]["Company_per"].ToString().Trim() != "")
            {
                compper = dt.Rows[0]["Company_per"].ToString().Trim();
                if (compper.Length == 0)
                {
                    compper = "0";
                }

            }
            else
            {
                compper = "0";
            }
        }
        else
        {
            compper = "0";
        }

        // Company_per is placed directly inside IN(...), so it must be a comma-separated list of
        // numeric ids, as Insert_Company builds it.
        DataTable dt1 = Database.ExecuteTextDataTable(constr, "Select * from  Mst_Company  Where CompanyID in(" + compper + ") ");
        msg = new string[dt1.Rows.Count + 1];
        msg[0] = dt1.Rows.Count.ToString();

        for (int i = 0; i <= dt1.Rows.Count - 1; i++)
        {


            msg[i + 1] = (dt1.Rows[i]["Companyname"].ToString());
        }
        return msg;

    }



    /// <summary>
    /// Adds a branch under an existing company and stores its lat, log and Arera values, then
    /// appends the newest BranchId to Branch_per for user_id 1. It answers "Create Company First"
    /// when the company name is not found.
    /// </summary>
    [WebMethod]
    public string[] Insert_Branch(string loginname, string username, string CompanyNAme, string BranchName, string BranchAddress, string lat, string log, string Arera)
    {
        string[] msg = new string[1];

        string constr = "";

        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            constr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            constr = WithLoginName(constr, loginname.Trim());
        }



        try {

            // Adds the three location columns to mst_branch. When they already exist the ALTER
            // throws and the exception is ignored, so this is harmless on later calls.
            Database.ExecuteText(constr,"Alter table  mst_branch Add  lat Nvarchar(100),log Nvarchar(100),Arera Nvarchar(100)");
        }
        catch (Exception ex) { }

        DataTable dt = ExecuteParamDataTable(constr, "Select CompanyId from mst_company  where companyname=@companyname", new SqlParameter("@companyname", CompanyNAme.Trim()));
        if (dt.Rows.Count > 0)
        {
            // The found CompanyId is passed twice to the business object, and its return code
            // decides whether the location update runs.
            int ret = TelreVo.BusinessObject.InsertMst_Branchandroid(BranchName, BranchAddress, "", "",int.Parse(dt.Rows[0]["CompanyId"].ToString()),int.Parse(dt.Rows[0]["CompanyId"].ToString()),constr);
            // The highest BranchId after the insert is taken to be the new branch's id, so lat,
            // log and Arera are written to that row.
            DataTable dt1 = Database.ExecuteTextDataTable(constr,"select isnull(max(BranchId),0) as branchid from dbo.mst_Branch");
            if (dt1.Rows.Count > 0)
            {
                if(ret == 0)
                {
                    try 
                    {
                        ExecuteParamText(constr, "update   mst_branch set   lat =@lat,log=@log,Arera=@Arera  where branchid=" + dt1.Rows[0]["branchid"].ToString() + "",
                            new SqlParameter("@lat", lat),
                            new SqlParameter("@log", log),
                            new SqlParameter("@Arera", Arera));
                    }catch(Exception ex) { }
                }
                // DataTable column lookup ignores case, so "BranchId" finds the "branchid" alias.
                // Branch_per is extended the same way as company_per: no comma before the first id
                // and a comma before later ones.
                if (dt1.Rows[0]["BranchId"].ToString() == "0")
                {
                    string sql = "Update dbo.mst_user set Branch_per=Branch_per+convert(varchar(2),(select Max(BranchId) from dbo.Mst_Branch)) where user_id=1";
 
                    Database.ExecuteText(constr, sql);
                }
                else
                {
                    string sql = "Update dbo.mst_user set Branch_per=Branch_per+','+convert(varchar(2),(select Max(BranchId) from dbo.Mst_Branch)) where user_id=1";
                    
                    Database.ExecuteText(constr, sql);

                }
            }

            msg[0] = "Inserted";
        }
        else
        {
            msg[0] = "Create Company First";
        }
        return msg;
        }
    /// <summary>
    /// Sets lat, log and Arera on every branch whose name matches the trimmed BranchName. It
    /// reports "updated" even when no row matched, and returns the exception text if the update
    /// throws.
    /// </summary>
    [WebMethod]
    public string[] update_Branch(string loginname, string username,  string BranchName, string BranchAddress, string lat, string log, string Arera)
    {
        string[] msg = new string[1];

        string constr = "";

        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            constr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            constr = WithLoginName(constr, loginname.Trim());
        }


        try
        {
            ExecuteParamText(constr, "update   Mst_branch  set   lat=@lat,log=@log,Arera=@Arera where Branch_name=@Branch_name ",
                new SqlParameter("@lat", lat),
                new SqlParameter("@log", log),
                new SqlParameter("@Arera", Arera),
                new SqlParameter("@Branch_name", BranchName.Trim()));

            msg[0] = "updated";
        }
        catch(Exception err) 
        {
            msg[0] = err.ToString();

        }
        return msg;
    }



    /// <summary>
    /// Stores a shift whose code is used as both code and name. Start and end times in "hh:mm" form
    /// become decimals with the colon turned into a point, and the duration is their difference:
    /// "09:00" and "18:00" give 9.0, 18.0 and 9.0. It always reports "Inserted".
    /// </summary>
    [WebMethod]
    public string[] Insert_Shift(string loginname, string username, string Shiftcode, string Starttime, string Endtime, string Duration)
    {
        string[] msg = new string[1];
        decimal dstart;
        decimal dend;
        decimal dTotalDuration;
        decimal dInEntryFrom;
        decimal dInEntryTo;
        decimal dOutEntryFrom;
        decimal dOutEntryTo;
        decimal dWorkHour;
        decimal dThresholdPeriod;




        dstart = System.Convert.ToDecimal(Starttime.ToString().Replace(':', '.'));

        dend = System.Convert.ToDecimal(Endtime.ToString().Replace(':', '.'));
        dTotalDuration = dend - dstart;

        // Each of these decimals is zero with scale 1, that is 0.0, and they fill the
        // entry-window, work-hour and threshold settings.
        dInEntryFrom = new decimal(0, 0, 0, false, 1);
        dInEntryTo = new decimal(0, 0, 0, false, 1);
        dOutEntryFrom = new decimal(0, 0, 0, false, 1);
        dOutEntryTo = new decimal(0, 0, 0, false, 1);
        dWorkHour = new decimal(0, 0, 0, false, 1);
        dThresholdPeriod = new decimal(0, 0, 0, false, 1);

        string constr = "";

        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            constr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            constr = WithLoginName(constr, loginname.Trim());
        }
        int ret = 0;
        if (ret == 0)
        {
            TelreVo.BusinessObject.InsertMst_Shift1(Shiftcode, Shiftcode, dstart, dend, dTotalDuration, dInEntryFrom, dInEntryTo, dOutEntryFrom, dOutEntryTo, dWorkHour, dThresholdPeriod, 1, constr);

            DataTable dt1 = Database.ExecuteTextDataTable(constr,"Select Max(ShiftId) as ShiftId  from mst_shift");

        }
        msg[0] = "Inserted";
        return msg;

    }


    /// <summary>
    /// Saves an office-time policy. Each time string has its colons replaced with points, so
    /// "00:15" is stored as "00.15". The other columns get fixed defaults.
    /// </summary>
    [WebMethod]
    public string[] Insert_OfficeTimePolicy(string loginname, string username, string PolicyName, string LateArrival, string EarlyDept, string MaxworkingHrs, string PresentHRs, string HalfDayhrs, string ShortDayHrs)
    {

        LateArrival = LateArrival.Replace(":", ".");
        EarlyDept = EarlyDept.Replace(":", ".");
        MaxworkingHrs = MaxworkingHrs.Replace(":", ".");
        PresentHRs = PresentHRs.Replace(":", ".");
        HalfDayhrs = HalfDayhrs.Replace(":", ".");
        ShortDayHrs = ShortDayHrs.Replace(":", ".");
        string[] msg = new string[1];

        string constr = "";


        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            constr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            constr = WithLoginName(constr, loginname.Trim());
        }

        string sqlString = "Insert into dbo.Mst_EmpOfficeTime(OfficeTimePolicyName,LateHour,EarlyHour,DayMaxworkHour,PresentDuration,HalfDayWorkHour,HalfDayAbsentHour,RoundClock,TimeLoss,HalfDay,ShortLeave,OverStay,OverTime,OTRate,RequiredPunch,SinglePunchValue,By_User,LateSettingEnable,NoOfLateInAMonth,MarkifLate,LateTime,EnableShowLunchAsOt,ShowLunchAsOtTime,LateArrival,Showforlate,EarlyDept,Showforealry ) ";
        // The values map to the columns by position: HalfDayhrs fills both HalfDayWorkHour and
        // HalfDayAbsentHour, and ShortDayHrs goes into RoundClock.
        string sqlField = " Values(@PolicyName,@LateArrival,@EarlyDept,@MaxworkingHrs,@PresentHRs,@HalfDayhrs,@HalfDayhrs,@ShortDayHrs,1,1,1,1,1,0,5,2,1,0,0,'P/2','CutDays', 0,'00:00','00:00',0,'00:00',0)";
        sqlString = sqlString + sqlField;
        ExecuteParamText(constr, sqlString,
            new SqlParameter("@PolicyName", PolicyName),
            new SqlParameter("@LateArrival", LateArrival),
            new SqlParameter("@EarlyDept", EarlyDept),
            new SqlParameter("@MaxworkingHrs", MaxworkingHrs),
            new SqlParameter("@PresentHRs", PresentHRs),
            new SqlParameter("@HalfDayhrs", HalfDayhrs),
            new SqlParameter("@ShortDayHrs", ShortDayHrs));
        msg[0] = "Inserted";
        return msg;
    }











    /// <summary>
    /// Adds an employee by resolving the department, designation, branch, company, office-time
    /// policy and shift names to ids, inserting the row, and applying fixed defaults by empcode. It
    /// then generates the duty register for today. msg[0] stays "insert" unless an exception text
    /// replaces it.
    /// </summary>
    [WebMethod]
    public string[] Insert_Employee(string loginname, string username, string Empcode,  string Cardno
     ,string Employeename,string Company,string Branch,string Department,string Designation,string Shift,string OfficeTimePolicy,string allownotification="0")
    {
        int DepartId = 0;
        int DesignationId = 0;
        int BranchId = 0;
        int CompanyId = 0;
        int OfficeTimePoliceId = 0;
        string[] msg = new string[1];
        msg[0] = "insert";


        string constr = "";


        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            constr = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            constr = WithLoginName(constr, loginname.Trim());
        }
        using SqlConnection con = new SqlConnection(constr);
            con.Open();
            SqlCommand cmd = new SqlCommand("Select Deptid from dbo.Mst_Department where Dept_Name=@Dept_Name", con);
            cmd.Parameters.AddWithValue("@Dept_Name", Department.Trim());
            SqlDataReader zxfg = null;
            zxfg = cmd.ExecuteReader();



            // A department, designation or branch that is not found leaves its id at 0, while a
            // missing company or office-time policy falls back to id 1.
            if (zxfg.Read())
            {
                DepartId = Convert.ToInt32(zxfg["Deptid"].ToString());
            }


            SqlCommand cmdz = new SqlCommand("Select Desigid from dbo.Mst_Designation where Desig_name=@Desig_name", con);
            cmdz.Parameters.AddWithValue("@Desig_name", Designation.Trim());
            SqlDataReader QEWQ = null;
            QEWQ = cmdz.ExecuteReader();
            if (QEWQ.Read())
            {
                DesignationId = Convert.ToInt32(QEWQ["Desigid"].ToString());
            }

            SqlCommand cmd5 = new SqlCommand("select Branchid from dbo.mst_Branch where Branch_name=@Branch_name", con);
            cmd5.Parameters.AddWithValue("@Branch_name", Branch.Trim());
            SqlDataReader BRAN = null;
            BRAN = cmd5.ExecuteReader();

            if (BRAN.Read())
            {
                BranchId = Convert.ToInt32(BRAN["Branchid"].ToString());
            }



            SqlCommand cmd6 = new SqlCommand("select CompanyID from dbo.mst_company where Companyname=@Companyname", con);
            cmd6.Parameters.AddWithValue("@Companyname", Company.Trim());
            SqlDataReader cOMP = null;
            cOMP = cmd6.ExecuteReader();

            if (cOMP.Read())
            {
                CompanyId = Convert.ToInt32(cOMP["CompanyID"].ToString());
            }
            else
            {
                CompanyId = 1;
            }

            SqlCommand cmd7 = new SqlCommand("select OTimePoliceId from dbo.Mst_EmpOfficeTime where OfficeTimePolicyName=@OfficeTimePolicyName", con);
            cmd7.Parameters.AddWithValue("@OfficeTimePolicyName", OfficeTimePolicy.Trim());
            SqlDataReader dfgfd = null;
            dfgfd = cmd7.ExecuteReader();

            if (dfgfd.Read())
            {
                OfficeTimePoliceId = Convert.ToInt32(dfgfd["OTimePoliceId"].ToString());
            }
            else
            {
                OfficeTimePoliceId = 1;
            }
            try
            {
                DataTable d2 = ExecuteParamDataTable(constr, "select * from dbo.mst_shift Where ShiftCode=@ShiftCode", new SqlParameter("@ShiftCode", Shift.Trim()));
                // An unknown shift code leaves the shift id as "0", and that value is written into
                // the insert.
                string shiftidd = "0";
                if (d2.Rows.Count > 0)
                {
                    shiftidd = d2.Rows[0]["ShiftId"].ToString();
                }
                try
                {
                    // The resolved ids are concatenated into the SQL as numbers. ShiftStartDate
                    // and DateOfJoin are formatted as January 1 of the current year, with the
                    // culture's date separator in place of '/'.
                    SqlCommand cmdk = new SqlCommand("Insert into dbo.mst_employee(empname,Fathername,empcode,cardno,Companyid,deptid,desigid,Branchid,OTimePoliceId,Shiftid,shiftcode,ShiftStartDate,DateOfJoin,ReginDate,pwd,firstoffday,isautoshift,PhoneNo,DateofBirth,EmailAddress,cardno1) values(@empname,'',@empcode,@cardno," + CompanyId + "," + DepartId + "," + DesignationId + "," + BranchId + "," + OfficeTimePoliceId + "," + shiftidd.Replace("&nbsp;","") + ",@shiftcode,'" + System.DateTime.Now.ToString("01/01/yyyy") + "','" + System.DateTime.Now.ToString("01/01/yyyy") + "','',@pwd,'Sunday',0,'','','','')", con);
                    cmdk.Parameters.AddWithValue("@empname", Employeename ?? "");
                    cmdk.Parameters.AddWithValue("@empcode", Empcode ?? "");
                    // The card number passes through sReplicate with 8 before it is bound.
                    cmdk.Parameters.AddWithValue("@cardno", sReplicate(Cardno, 8));
                    cmdk.Parameters.AddWithValue("@shiftcode", Shift);
                    cmdk.Parameters.AddWithValue("@pwd", Empcode ?? "");
                    cmdk.ExecuteReader();


                    // The first row of Mst_Shift supplies the half-day shift code, or "001" when
                    // the table is empty.
                    string Shiftcode = "";
                    DataTable dtw = Database.ExecuteTextDataTable(constr, "select * from  dbo.Mst_Shift");
                    if (dtw.Rows.Count > 0)
                    {
                        Shiftcode = dtw.Rows[0]["ShiftCode"].ToString().Trim();
                    }
                    else
                    {
                        Shiftcode = "001";
                    }

                    // This update matches on empcode, so every employee sharing that code gets
                    // these defaults and the notification flag.
                    ExecuteParamText(constr, "update dbo.mst_employee set superiourname=1,adminnotification=@adminnotification,  shifttype='Fixed',shiftpatternid='',isautoshift=0,auto_shifts='',secondoffdaytype='None' ,secondoffday='None',  halfdayshiftid=1,secondweekoffdays='',shiftremaindays=0,cdays=7,halfdayshiftcode=@halfdayshiftcode    ,imagepath='',  by_user =1,bsalary=0,active=1 where empcode=@empcode",
                        new SqlParameter("@adminnotification", allownotification),
                        new SqlParameter("@halfdayshiftcode", Shiftcode),
                        new SqlParameter("@empcode", Empcode));

                }

                catch (Exception err) { msg[0] = err.ToString(); }


                zxfg = null;
                QEWQ = null;
                BRAN = null;
                cOMP = null;
                dfgfd = null;
                // The shared connection is closed before the duty-register step, which uses its
                // own queries through constr.
                con.Close();
                // The highest empid is taken to be the employee just inserted. Its duty register
                // is generated for today only, and any failure there is ignored.
                DataTable dc = Database.ExecuteTextDataTable(constr, "Select isnull(Max(EMpid),0) as empid from dbo.mst_employee");
                if (dc.Rows.Count > 0)
                {
                    try
                    {
                        double Atdate = double.Parse(dc.Rows[0]["Empid"].ToString());
                        AttendanceCalculation.GenerateDutyRegisterforMonth(Atdate, DateTime.Parse(System.DateTime.Now.ToShortDateString()), DateTime.Parse(System.DateTime.Now.ToShortDateString()), constr);
                    }
                    catch (Exception err) { }
                }
            }
            catch (Exception err) { msg[0] = err.ToString(); }
            return msg;
        }












    }
