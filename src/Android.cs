/*
 * Serves employee photos, profile updates and attendance, temperature and GPS punch reports as web
 * methods. Each method first picks a connection string: one fixed login name uses setcon(), and
 * any other login is passed with the SqlConnFkWeb connection string to WithLoginName. The
 * InitialCatalog of the chosen string also names per-catalog folders under ~/UserPhoto and
 * ~/GPSPUNCH. Photo methods move a ProfilePic blob from Mst_employee into a .Jpg file resolved by
 * UserPhotoFile, clear the column, and return the file as base64. Report methods reshape a
 * day/month/year date, splice values escaped by EscapeSql into SQL, and return the result table as
 * XML text.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Data.SqlClient;
using System.IO;

public partial class Android : System.Web.Services.WebService
{

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
    /// becomes O''Neil; null stays null, and other characters are left as they are.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Builds the full path of a photo file inside ~/UserPhoto/&lt;catalog&gt; and rejects any name
    /// that resolves elsewhere. For example, catalog Db1 with E7.Jpg gives &lt;root&gt;\Db1\E7.Jpg,
    /// while ..\E7.Jpg resolves to &lt;root&gt;\E7.Jpg, whose directory is not &lt;root&gt;\Db1, so
    /// it throws ArgumentException. A null catalog is treated as empty, which puts the file
    /// directly in the root.
    /// </summary>
    private string UserPhotoFile(string catalog, string fileName)
    {
        char sep = Path.DirectorySeparatorChar;
        // The root keeps exactly one trailing separator, so the StartsWith test below cannot match
        // a sibling folder such as UserPhotoX. The folder path has its separator trimmed so it
        // compares equal to what GetDirectoryName returns.
        string root = Path.GetFullPath(Server.MapPath("~/UserPhoto")).TrimEnd(sep) + sep;
        string folder = Path.GetFullPath(Path.Combine(root, catalog ?? "")).TrimEnd(sep);
        string file = Path.GetFullPath(Path.Combine(folder, fileName));
        // Both checks run on fully resolved paths, so ".." segments in the catalog or the file
        // name are already collapsed before comparison. Case is ignored on both checks.
        if (!file.StartsWith(root, StringComparison.OrdinalIgnoreCase) ||
            !string.Equals(Path.GetDirectoryName(file), folder, StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Invalid employee code.");
        }
        return file;
    }

    /// <summary>
    /// Returns five strings: [0] photo base64, [1] minuts, [2] lat, [3] log, [4] Arera for the
    /// employee's branch. When no employee row matches, [0] and [1] both echo Empcode and [2] to
    /// [4] stay null.
    /// </summary>
    [WebMethod]
    public string[] GetEmpPhoto(string loginname, string Empcode)
    {
        string[] StrrtNW = new string[5];
        string con = "";
        // An exact match on this one login selects setcon(); every other login, including an
        // untrimmed copy of it, goes through WithLoginName with its value trimmed.
        if (loginname == "5550000000")
        {
            con = setcon();
        }
        else
        {
            string Convs = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder mybuilder = new SqlConnectionStringBuilder(Convs);
            string catalog = mybuilder.InitialCatalog;
            con = WithLoginName(Convs, loginname.Trim());
        }
        // Per-catalog folders are created before any file is written under them;
        // Directory.CreateDirectory also creates any missing parent folder. Failures here are
        // ignored, so a later write into a missing folder will throw instead.
        try
        {
            SqlConnectionStringBuilder mybuilder1 = new SqlConnectionStringBuilder(con);
            string loginCatalog = mybuilder1.InitialCatalog;

            string folder = Server.MapPath("~/UserPhoto/" + loginCatalog + "");

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
        catch (Exception vr)
        {
        }
        try
        {
            SqlConnectionStringBuilder mybuilder1 = new SqlConnectionStringBuilder(con);
            string loginCatalog = mybuilder1.InitialCatalog;

            string folder = Server.MapPath("~/GPSPUNCH/" + loginCatalog + "");

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
        catch (Exception)
        {
        }

        // Schema steps run on every call; each throws once its change is already in place, and
        // those errors are swallowed.
        try
        {
            Database.ExecuteText(con, "Alter table  Tran_ManualPunch_loc Add  imagepath Nvarchar(200)");
        }
        catch (Exception)
        {
        }
        // The procedure stores imagepath with the next id appended as "<id>.Jpg" and sets @STATUS
        // to -1 and rolls back on error. Creating it fails once it exists, which leads to the
        // Alter in the catch block.
        try
        {
            Database.ExecuteText(con,
                 @" Create  PROCEDURE [dbo].[Insert_Tran_ManualPunch_loc] 
                @Cardno Nvarchar(15),@PunchDatetime Nvarchar(25),@lan Nvarchar(25),@long1 Nvarchar(25),@location Nvarchar(1000),@ImeiNo Nvarchar(200),@remark1 Nvarchar(255),@imagepath Nvarchar(255),
				 @STATUS Bigint OUTPUT		 
				AS
				SET NOCOUNT ON
				DECLARE @ErrorNo
				INT
			Begin try
				SELECT  @STATUS=0 
				BEGIN TRAN btrninsert
					insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImeiNo,remark1,imagepath) 
					Values(@Cardno,@PunchDatetime,@lan,@long1,@location,@ImeiNo,@remark1,@imagepath+(select cast(isnull(max(id),0)+1 as Nvarchar)
                    from Tran_ManualPunch_loc)+'.Jpg'   )
				 select @STATUS =isnull(max(id),0)+1
                    from Tran_ManualPunch_loc 
				COMMIT TRAN btrninsert
				  SET NOCOUNT OFF
				RETURN 	
			End try 
			BEGIN CATCH

				ErrorHandler:
				  SET NOCOUNT OFF
				 SELECT @STATUS =-1 
                ROLLBACK TRAN btrninsert 
				RETURN
				 
			END CATCH 
                "
                 );
        }
        catch (Exception)
        {
            // This body first reads the next id (max id + 1, or 1 on an empty table) into @STATUS,
            // then uses it as the file name, e.g. max id 41 gives imagepath + "42.Jpg". This call
            // is outside any try, so a failure here ends the web method with an exception.
            Database.ExecuteText(con,

         @"  Alter  PROCEDURE [dbo].[Insert_Tran_ManualPunch_loc] 
                @Cardno Nvarchar(15),@PunchDatetime Nvarchar(25),@lan Nvarchar(25),@long1 Nvarchar(25),@location Nvarchar(1000),@ImeiNo Nvarchar(200),@remark1 Nvarchar(255),@imagepath Nvarchar(255),
				 @STATUS Bigint OUTPUT	
				AS
				SET NOCOUNT ON
				DECLARE @ErrorNo
				INT
			Begin try
				SELECT  @STATUS=0 
				BEGIN TRAN btrninsert
                	 select @STATUS =isnull(max(id),0)+1
                    from Tran_ManualPunch_loc 
					insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImeiNo,remark1,imagepath) 
					Values(@Cardno,@PunchDatetime,@lan,@long1,@location,@ImeiNo,@remark1, @imagepath+(  cast(@STATUS as Nvarchar))+'.Jpg'   )
				 
				COMMIT TRAN btrninsert
				  SET NOCOUNT OFF
				RETURN 	
			End try 
			BEGIN CATCH

				ErrorHandler:
				  SET NOCOUNT OFF
				 SELECT @STATUS =-1 
                 ROLLBACK TRAN btrninsert 
				RETURN
				 
			END CATCH 
                ");
        }

        // Adds the three branch columns that the query below selects; the error when they already
        // exist is ignored.
        try
        {
            Database.ExecuteText(con,
                 "Alter table  mst_branch Add  lat Nvarchar(100),log Nvarchar(100),Arera Nvarchar(100)");
        }
        catch (Exception vr)
        {
        }
        // An inner join on branchid, so an employee with no matching branch row counts as not
        // found.
        DataTable dt = Database.ExecuteTextDataTable(con,
            " Select ProfilePic,minuts,lat,log,Arera from Mst_employee e ,mst_branch b Where e.branchid=b.branchid and  EmpCode='" + EscapeSql(Empcode) +
            "'");
        if (dt.Rows.Count > 0)
        {
            try
            {
                // A NULL ProfilePic comes back as DBNull, so this cast throws and the catch sets
                // [0] to empty; a blob that is already empty takes the else branch instead.
                byte[] data = (Byte[]) dt.Rows[0]["ProfilePic"];

                if (data.Length > 0)
                {
                    string strBase64 = Convert.ToBase64String(data, 0, data.Length);
                    SqlConnectionStringBuilder mybuilder =
                        new SqlConnectionStringBuilder(con);
                    string catalog = mybuilder.InitialCatalog;
                    string strPath = UserPhotoFile(catalog, Empcode.Trim() + ".Jpg");
                    // The blob is written to disk before the column is cleared, so a failed write
                    // leaves the picture in the database for the next call.
                    File.WriteAllBytes(strPath, data);
                    try
                    {
                        // Clearing ProfilePic makes the file on disk the only copy, and later
                        // calls read it from there.
                        Database.ExecuteText(con,
                            "update mst_employee  set  ProfilePic=null where  EmpCode='" + EscapeSql(Empcode) + "'");
                    }
                    catch (Exception e6)
                    {
                    }
                    StrrtNW[0] = strBase64;
                }
                else
                {
                    StrrtNW[0] = "";
                }
            }
            catch (Exception e)
            {
                StrrtNW[0] = "";
            }
            SqlConnectionStringBuilder mybuilder1 = new SqlConnectionStringBuilder(con);
            string loginCatalog = mybuilder1.InitialCatalog;
            // [0] is overwritten here with the saved file read back as base64, whether or not a
            // blob was just extracted. If the file is missing or unreadable, [0] becomes empty.
            try
            {
                StrrtNW[0] =
                    GetBase64StringForImage(UserPhotoFile(loginCatalog, Empcode.Trim() + ".Jpg"));
            }
            catch (Exception e)
            {
                StrrtNW[0] = "";
            }

            StrrtNW[1] = dt.Rows[0]["minuts"].ToString();
            StrrtNW[2] = dt.Rows[0]["lat"].ToString();
            StrrtNW[3] = dt.Rows[0]["log"].ToString();
            StrrtNW[4] = dt.Rows[0]["Arera"].ToString();
        }
        else
        {
            // Echoing the requested code in two slots is how a caller sees a miss; this branch
            // leaves [2] to [4] null.
            StrrtNW[0] = Empcode;
            StrrtNW[1] = Empcode;
        }


        return StrrtNW;
    }

    /// <summary>
    /// Follows GetEmpPhoto step for step, but also keeps a second copy named &lt;Empcode&gt;_1.Jpg
    /// and returns that copy instead of &lt;Empcode&gt;.Jpg.
    /// </summary>
    [WebMethod]
    public string[] GetEmpPhoto_User(string loginname, string Empcode)
    {
        string[] StrrtNW = new string[5];
        string con = "";
        if (loginname == "5550000000")
        {
            con = setcon();
        }
        else
        {
            string Convs = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder mybuilder = new SqlConnectionStringBuilder(Convs);
            string catalog = mybuilder.InitialCatalog;
            con = WithLoginName(Convs, loginname.Trim());
        }
        try
        {
            SqlConnectionStringBuilder mybuilder1 = new SqlConnectionStringBuilder(con);
            string loginCatalog = mybuilder1.InitialCatalog;

            string folder = Server.MapPath("~/UserPhoto/" + loginCatalog + "");

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
        catch (Exception vr)
        {
        }
        try
        {
            SqlConnectionStringBuilder mybuilder1 = new SqlConnectionStringBuilder(con);
            string loginCatalog = mybuilder1.InitialCatalog;

            string folder = Server.MapPath("~/GPSPUNCH/" + loginCatalog + "");

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
        catch (Exception)
        {
        }

        try
        {
            Database.ExecuteText(con, "Alter table  Tran_ManualPunch_loc Add  imagepath Nvarchar(200)");
        }
        catch (Exception)
        {
        }
        try
        {
            Database.ExecuteText(con,
                 @" Create  PROCEDURE [dbo].[Insert_Tran_ManualPunch_loc] 
                @Cardno Nvarchar(15),@PunchDatetime Nvarchar(25),@lan Nvarchar(25),@long1 Nvarchar(25),@location Nvarchar(1000),@ImeiNo Nvarchar(200),@remark1 Nvarchar(255),@imagepath Nvarchar(255),
				 @STATUS Bigint OUTPUT		 
				AS
				SET NOCOUNT ON
				DECLARE @ErrorNo
				INT
			Begin try
				SELECT  @STATUS=0 
				BEGIN TRAN btrninsert
					insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImeiNo,remark1,imagepath) 
					Values(@Cardno,@PunchDatetime,@lan,@long1,@location,@ImeiNo,@remark1,@imagepath+(select cast(isnull(max(id),0)+1 as Nvarchar)
                    from Tran_ManualPunch_loc)+'.Jpg'   )
				 select @STATUS =isnull(max(id),0)+1
                    from Tran_ManualPunch_loc 
				COMMIT TRAN btrninsert
				  SET NOCOUNT OFF
				RETURN 	
			End try 
			BEGIN CATCH

				ErrorHandler:
				  SET NOCOUNT OFF
				 SELECT @STATUS =-1 
                ROLLBACK TRAN btrninsert 
				RETURN
				 
			END CATCH 
                "
                 );
        }
        catch (Exception)
        {
            Database.ExecuteText(con,

         @"  Alter  PROCEDURE [dbo].[Insert_Tran_ManualPunch_loc] 
                @Cardno Nvarchar(15),@PunchDatetime Nvarchar(25),@lan Nvarchar(25),@long1 Nvarchar(25),@location Nvarchar(1000),@ImeiNo Nvarchar(200),@remark1 Nvarchar(255),@imagepath Nvarchar(255),
				 @STATUS Bigint OUTPUT	
				AS
				SET NOCOUNT ON
				DECLARE @ErrorNo
				INT
			Begin try
				SELECT  @STATUS=0 
				BEGIN TRAN btrninsert
                	 select @STATUS =isnull(max(id),0)+1
                    from Tran_ManualPunch_loc 
					insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImeiNo,remark1,imagepath) 
					Values(@Cardno,@PunchDatetime,@lan,@long1,@location,@ImeiNo,@remark1, @imagepath+(  cast(@STATUS as Nvarchar))+'.Jpg'   )
				 
				COMMIT TRAN btrninsert
				  SET NOCOUNT OFF
				RETURN 	
			End try 
			BEGIN CATCH

				ErrorHandler:
				  SET NOCOUNT OFF
				 SELECT @STATUS =-1 
                 ROLLBACK TRAN btrninsert 
				RETURN
				 
			END CATCH 
                ");
        }

        try
        {
            Database.ExecuteText(con,
                 "Alter table  mst_branch Add  lat Nvarchar(100),log Nvarchar(100),Arera Nvarchar(100)");
        }
        catch (Exception vr)
        {
        }
        DataTable dt = Database.ExecuteTextDataTable(con,
            " Select ProfilePic,minuts,lat,log,Arera from Mst_employee e ,mst_branch b Where e.branchid=b.branchid and  EmpCode='" + EscapeSql(Empcode) +
            "'");
        if (dt.Rows.Count > 0)
        {
            try
            {
                byte[] data = (Byte[]) dt.Rows[0]["ProfilePic"];

                if (data.Length > 0)
                {
                    string strBase64 = Convert.ToBase64String(data, 0, data.Length);
                    SqlConnectionStringBuilder mybuilder =
                        new SqlConnectionStringBuilder(con);
                    string catalog = mybuilder.InitialCatalog;
                    string strPath = UserPhotoFile(catalog, Empcode.Trim() + ".Jpg");
                    File.WriteAllBytes(strPath, data);
                    try
                    {
                        // The _1 copy is written from the same bytes. Its failure is ignored
                        // separately, so the main file, the column clear and [0] still go ahead.
                        string strPath1 = UserPhotoFile(catalog, Empcode.Trim() + "_1.Jpg");
                        File.WriteAllBytes(strPath1, data);
                    }
                    catch (Exception sdf)
                    {
                    }
                    try
                    {
                        Database.ExecuteText(con,
                            "update mst_employee  set  ProfilePic=null where  EmpCode='" + EscapeSql(Empcode) + "'");
                    }
                    catch (Exception e6)
                    {
                    }
                    StrrtNW[0] = strBase64;
                }
                else
                {
                    StrrtNW[0] = "";
                }
            }
            catch (Exception e)
            {
                StrrtNW[0] = "";
            }
            SqlConnectionStringBuilder mybuilder1 = new SqlConnectionStringBuilder(con);
            string loginCatalog = mybuilder1.InitialCatalog;
            try
            {
                // Reads the _1 copy, so an employee whose picture was extracted only by
                // GetEmpPhoto gets an empty [0] here until this method extracts it again.
                StrrtNW[0] =
                GetBase64StringForImage(UserPhotoFile(loginCatalog, Empcode.Trim() + "_1.Jpg"));
            }
            catch (Exception e)
            {
                StrrtNW[0] = "";
            }

            StrrtNW[1] = dt.Rows[0]["minuts"].ToString();
            StrrtNW[2] = dt.Rows[0]["lat"].ToString();
            StrrtNW[3] = dt.Rows[0]["log"].ToString();
            StrrtNW[4] = dt.Rows[0]["Arera"].ToString();
        }
        else
        {
            StrrtNW[0] = Empcode;
            StrrtNW[1] = Empcode;
        }


        return StrrtNW;
    }


    /// <summary>
    /// Saves an optional base64 photo to the employee's file, then updates FatherName, Phoneno,
    /// Emailaddress and optionally ShiftStartDate. It returns one string: "Record Updated", or the
    /// exception text of a failed update.
    /// </summary>
    [WebMethod]
    public string[] UpdateEmployeeWithPhoto(string loginname, string Empcode, string FatherName, string Dob,
        string Mobile, string Email, string Photo)
    {
        string[] StrrtNW = new string[1];
        string con = "";
        if (loginname == "5550000000")
        {
            con = setcon();
        }
        else
        {
            string Convs = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder mybuilder = new SqlConnectionStringBuilder(Convs);
            string catalog = mybuilder.InitialCatalog;
            con = WithLoginName(Convs, loginname.Trim());
        }
        try
        {
            string strBase64 = Photo.ToString();

            // A Photo of ten characters or fewer means no new picture. Null, invalid base64 or a
            // bad path throw into the outer empty catch, so the field update below still runs.
            if (strBase64.Length > 10)
            {
                SqlConnectionStringBuilder mybuilder = new SqlConnectionStringBuilder(con);
                byte[] data = Convert.FromBase64String(strBase64);
                string catalog = mybuilder.InitialCatalog;
                string strPath = UserPhotoFile(catalog, Empcode.Trim() + ".Jpg");
                File.WriteAllBytes(strPath, data);
                try
                {
                    Database.ExecuteText(con,
                        "update mst_employee  set  ProfilePic=null  Where Empcode='" + EscapeSql(Empcode) + "'");
                }
                catch (Exception e)
                {
                }
            }
        }
        catch (Exception e)
        {
        }

        SqlConnection Conn = new SqlConnection(con);


        try
        {
            SqlCommand Comm = new SqlCommand();
            // A Dob longer than six characters is written to ShiftStartDate; a shorter one leaves
            // that column unchanged. A null Dob throws here, and the catch returns the exception
            // text.
            if (Dob.Length > 6)
            {
                Comm.CommandText = "Update Mst_employee  set FatherName=@FatherName  ,ShiftStartDate=@Dob" +
                                   ",Phoneno=@Mobile,Emailaddress=@Email  Where Empcode=@Empcode";
                Comm.Parameters.AddWithValue("@Dob", Dob);
            }
            else
            {
                Comm.CommandText = "Update Mst_employee  set FatherName=@FatherName  ,Phoneno=@Mobile" +
                                   ",Emailaddress=@Email  Where Empcode=@Empcode";
            }
            Comm.Parameters.AddWithValue("@FatherName", FatherName ?? "");
            Comm.Parameters.AddWithValue("@Mobile", Mobile ?? "");
            Comm.Parameters.AddWithValue("@Email", Email ?? "");
            Comm.Parameters.AddWithValue("@Empcode", Empcode ?? "");
            Comm.Connection = Conn;
            Conn.Open();
            Comm.ExecuteNonQuery();
            Conn.Close();


            StrrtNW[0] = "Record Updated";


            return StrrtNW;
        }
        catch (Exception e)
        {
            // The full exception text, stack trace included, is returned to the caller in [0].
            StrrtNW[0] = e.ToString();
            Conn.Close();
        }
        return StrrtNW;
    }

    /// <summary>
    /// For a known user, lists one day's temperature readings joined to raw punches and employees,
    /// newest first, as XML. For an unknown user it returns the XML of an empty, column-less table.
    /// </summary>
    [WebMethod]
    public string Daily_Temp_Report(string loginname, string username, string Date1)
    {
        string str = "";
        string strBr = "";

        DataTable dt = new DataTable();

        string constr = "";

        if (loginname == "5550000000")
        {
            constr = setcon();
        }
        else
        {
            string Convs = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder mybuilder = new SqlConnectionStringBuilder(Convs);
            string catalog = mybuilder.InitialCatalog;
            constr = WithLoginName(Convs, loginname.Trim());
        }

        // Only the presence of a Mst_User row matters here; the Branch_per value worked out below
        // does not appear in this method's query.
        DataTable dtUsr = Database.ExecuteTextDataTable(constr, "Select * from Mst_User Where user_Login_Id='" + EscapeSql(username) + "'");

        if (dtUsr.Rows.Count > 0)
        {
            if (dtUsr.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                strBr = dtUsr.Rows[0]["Branch_per"].ToString().Trim();

                if (strBr.Length == 0)
                {
                    strBr = "0";
                }
            }
            else
            {
                strBr = "0";
            }

            string Date2 = Date1;
            // Expects dd/MM/yyyy at fixed offsets and turns it into yyyyMMdd to match style 112,
            // e.g. 05/03/2024 gives 20240305. Shorter input throws ArgumentOutOfRangeException.
            Date2=    Date1.Substring(6, 4) + Date1.Substring(3, 2) + Date1.Substring(0, 2);

            // Strips any 'C' from the stored reading and computes value*9/5+32, e.g. 36.6 gives
            // 97.88. Only readings longer than one character are included.
            string setdata = "select   EmpName as 'Emp Name', EmpCode as 'Emp Code', Dept_Names as Department, convert(char(10),PunchDatetime,103) as Punch_Date,convert(char(8),PunchDatetime,108) as Punch_Time,(cast( REPLACE(temp, 'C','') as float  )*9)/5+32 as Temp_In_Celsius, '' as 'Temp_In_Fahrenheit',Tran_MachineRawPunchid,ImageData  from  Tran_MachineRawPunch a inner join Mst_Employee b on a.CardNo=b.CardNo inner join Temprature_data c on a.Tran_MachineRawPunchid=c.Tran_MachineRawPunch and  len(temp)>1   and convert(char(10),a.punchdatetime,112)='" + EscapeSql(Date2) + "'     order by  PunchDatetime desc ";




            dt = Database.ExecuteTextDataTable(constr,
                setdata);
        }

        // DataTable.WriteXml throws when the table has no name, so a name is always set before
        // serializing, including for the empty table.
        dt.TableName = "norlelix";
        dt.TableName = "norlelix";


        using (var r1 = new StringWriter())
        {
            // The XML text is written into a StringWriter and returned as a plain string, not as a
            // typed result.
            dt.WriteXml(r1);
            str = r1.ToString();
        }

        return str;
    }

/// <summary>
/// Returns one day's attendance for active employees in the user's permitted branches as XML, with
/// an absent Out time or an empty worked time shown as 00:00. Users not found in Mst_User fall back
/// to DailyAttendanceForEmployee.
/// </summary>
[WebMethod]
    public string DailyAttendance(string loginname, string username, string Date1)
    {
        string str = "";
        string strBr = "";

        DataTable dt = null;

        // The date must have three parts split on '/'; fewer throw IndexOutOfRangeException. The
        // later fixed-offset Substring calls depend on the day and month parts coming back from
        // sReplicate two characters wide.
        string[] da1 = Date1.Split('/');

        Date1 = sReplicate(da1[0].ToString(), 2) + "/" + sReplicate(da1[1].ToString(), 2) + "/" + da1[2].ToString();

        string constr = "";

        if (loginname == "5550000000")
        {
            constr = setcon();
        }
        else
        {
            string Convs = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder mybuilder = new SqlConnectionStringBuilder(Convs);
            try
            {
                // Records the access time against the main connection string, matching the trimmed
                // login as the domain. A failure is ignored and does not stop the report.
                Database.ExecuteText(Convs, "update user_info  set  Lastlogin=getdate()  where domain='" + EscapeSql(loginname.Trim()) + "'");

            }
            catch (Exception)
            {
            }
            string catalog = mybuilder.InitialCatalog;
            constr = WithLoginName(Convs, loginname.Trim());
        }

        DataTable dtUsr = Database.ExecuteTextDataTable(constr, "Select * from Mst_User Where user_Login_Id='" + EscapeSql(username) + "'");

        if (dtUsr.Rows.Count > 0)
        {
            if (dtUsr.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                strBr = dtUsr.Rows[0]["Branch_per"].ToString().Trim();

                if (strBr.Length == 0)
                {
                    strBr = "0";
                }
            }
            else
            {
                strBr = "0";
            }

            string da = Date1;

           
            // Swaps dd/MM/yyyy to MM/dd/yyyy to match style 101, e.g. 05/03/2024 becomes
            // 03/05/2024.
            da = Date1.Substring(3, 2) + "/" + Date1.Substring(0, 2) + "/" + Date1.Substring(6, 4);



            // The Branch_per text goes unescaped between in( and ), e.g. 1,4 gives BranchId
            // in(1,4); a blank value gives in(0).
            dt = Database.ExecuteTextDataTable(constr,
                "SELECT  me.EmpCode,  me.EmpName AS [EmployeeName] ,CONVERT(VARCHAR(5),Ta.IN1,108) as In1, CASE WHEN OUT2 IS NULL THEN '00:00' ELSE CONVERT(VARCHAR(5),Ta.OUT2,108) END   AS Out1  , Ta.STATUS AS Status,CASE WHEN dbo.convertTime(Ta.HOURSWORKED) ='' THEN '00:00' ELSE dbo.convertTime(Ta.HOURSWORKED) END   AS HoursWorks FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me ,mst_department d where  me.EmpId = Ta.EmpId And me.deptid=d.deptid  and me.BranchId in("
                +strBr+")  And convert(char(10),dateoffice,101)='"+EscapeSql(da)+"' and me.active=1  order by Empcode");
        }
        else
        {
            // This fallback receives the login, the user name and the padded dd/MM/yyyy date.
            dt = DailyAttendanceForEmployee(loginname, username, Date1);
        }

        dt.TableName = "norlelix";
        dt.TableName = "norlelix";


        using (var r1 = new StringWriter())
        {
            dt.WriteXml(r1);
            str = r1.ToString();
        }

        return str;
    }

    /// <summary>
    /// Returns every location punch recorded for one employee code on one day, with coordinates and
    /// time, as XML.
    /// </summary>
    [WebMethod]
    public string gpsmapReport(string loginname, string Empcode, string Date1)
    {
        string str = "";

        DataTable dt = null;

        string[] da1 = Date1.Split('/');

        Date1 = sReplicate(da1[0].ToString(), 2) + "/" + sReplicate(da1[1].ToString(), 2) + "/" + da1[2].ToString();
        string constr = "";

        if (loginname == "5550000000")
        {
            constr = setcon();
        }
        else
        {
            string Convs = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder mybuilder = new SqlConnectionStringBuilder(Convs);
            string catalog = mybuilder.InitialCatalog;
            constr = WithLoginName(Convs, loginname.Trim());
        }
        // The padded date is compared with style 103 (dd/MM/yyyy), so it is used as is without
        // reordering.
        dt = Database.ExecuteTextDataTable(constr,
            "select empcode,empname, lan,long ,CONVERT(char(10),punchdatetime,103) as Date1 ,CONVERT(char(5),punchdatetime,108) as time from Tran_ManualPunch_loc t, Mst_employee  e where convert(char(10),punchdatetime,103)='" + EscapeSql(Date1) + "' and e.cardno=t.cardno and empcode='" + EscapeSql(Empcode) + "'");

        dt.TableName = "norlelix";
        dt.TableName = "norlelix";


        using (var r1 = new StringWriter())
        {
            dt.WriteXml(r1);
            str = r1.ToString();
        }

        return str;
    }

    /// <summary>
    /// For type ALL, returns each employee's latest location punch of the day, ordered by name. For
    /// any other type, it returns at most one punch row for Empcode.
    /// </summary>
    [WebMethod]
    public string gpsmap1Report(string loginname, string Empcode, string Date1, string type)
    {
        string str = "";

        DataTable dt = null;

        string[] da1 = Date1.Split('/');

        Date1 = sReplicate(da1[0].ToString(), 2) + "/" + sReplicate(da1[1].ToString(), 2) + "/" + da1[2].ToString();
        string constr = "";

        if (loginname == "5550000000")
        {
            constr = setcon();
        }
        else
        {
            string Convs = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder mybuilder = new SqlConnectionStringBuilder(Convs);
            string catalog = mybuilder.InitialCatalog;
            constr = WithLoginName(Convs, loginname.Trim());
        }

        // Only the trimmed text ALL selects the all-employee branch; the check is case-sensitive.
        if (type.Trim() == "ALL")
        {
            dt = Database.ExecuteTextDataTable(constr,
          "select  location, empcode,empname, lan,long ,CONVERT(char(10),punchdatetime,103) as Date1 ,CONVERT(char(5),punchdatetime,108) as time from Tran_ManualPunch_loc t, Mst_employee  e where convert(char(10),punchdatetime,103)='" + EscapeSql(Date1) + "' and e.cardno=t.cardno  and t.punchdatetime=(select max(punchdatetime) from  Tran_ManualPunch_loc  where convert(char(10),punchdatetime,103)='" + EscapeSql(Date1) + "'  and cardno=e.cardno) order  by Empname"
          );
        }
        else
        {

            // TOP 1 caps the result at one row for this employee on this day.
            dt = Database.ExecuteTextDataTable(constr,
          "select top 1 location,empcode,empname, lan,long ,CONVERT(char(10),punchdatetime,103) as Date1 ,CONVERT(char(5),punchdatetime,108) as time from Tran_ManualPunch_loc t, Mst_employee  e where convert(char(10),punchdatetime,103)='" + EscapeSql(Date1) + "' and e.cardno=t.cardno and empcode='" + EscapeSql(Empcode) + "'"
          );
        }

        dt.TableName = "norlelix";
        dt.TableName = "norlelix";


        using (var r1 = new StringWriter())
        {
            dt.WriteXml(r1);
            str = r1.ToString();
        }

        return str;
    }


    /// <summary>
    /// Same flow as DailyAttendance, but it keeps only rows with LateArrival above zero. The
    /// HoursWorks column carries the converted late-arrival time instead of hours worked.
    /// </summary>
    [WebMethod]
    public string DailyLateAttendance(string loginname, string username, string Date1)
    {
        string str = "";
        string strBr = "";

        DataTable dt = null;

        string[] da1 = Date1.Split('/');

        Date1 = sReplicate(da1[0].ToString(), 2) + "/" + sReplicate(da1[1].ToString(), 2) + "/" + da1[2].ToString();

        string constr = "";

        if (loginname == "5550000000")
        {
            constr = setcon();
        }
        else
        {
            string Convs = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder mybuilder = new SqlConnectionStringBuilder(Convs);
            try
            {
                Database.ExecuteText(Convs, "update user_info  set  Lastlogin=getdate()  where domain='" + EscapeSql(loginname.Trim()) + "'");

            }
            catch (Exception)
            {
            }
            string catalog = mybuilder.InitialCatalog;
            constr = WithLoginName(Convs, loginname.Trim());
        }

        DataTable dtUsr = Database.ExecuteTextDataTable(constr, "Select * from Mst_User Where user_Login_Id='" + EscapeSql(username) + "'");

        if (dtUsr.Rows.Count > 0)
        {
            if (dtUsr.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                strBr = dtUsr.Rows[0]["Branch_per"].ToString().Trim();

                if (strBr.Length == 0)
                {
                    strBr = "0";
                }
            }
            else
            {
                strBr = "0";
            }

            string da = Date1;

            // Reorders to MM/dd/yyyy for style 101, exactly as in DailyAttendance.
            da = Date1.Substring(3, 2) + "/" + Date1.Substring(0, 2) + "/" + Date1.Substring(6, 4);
        

            // LateArrival>0 excludes on-time employees, so a day without late arrivals yields an
            // empty table, which is still serialized.
            dt = Database.ExecuteTextDataTable(constr,
                "SELECT  me.EmpCode,  me.EmpName AS [EmployeeName] ,CONVERT(VARCHAR(5),Ta.IN1,108) as In1, CASE WHEN OUT2 IS NULL THEN '00:00' ELSE CONVERT(VARCHAR(5),Ta.OUT2,108) END   AS Out1  , Ta.STATUS AS Status,CASE WHEN dbo.convertTime(Ta.LateArrival) ='' THEN '00:00' ELSE dbo.convertTime(Ta.LateArrival) END   AS HoursWorks FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me ,mst_department d where  me.EmpId = Ta.EmpId And me.deptid=d.deptid  and me.BranchId in("
                + strBr + ")  And convert(char(10),dateoffice,101)='" + EscapeSql(da) + "' and me.active=1 And LateArrival>0 order by Empcode");
        }
        else
        {
            // Unknown users get the same fallback as DailyAttendance, so that result is not
            // limited to late arrivals.
            dt = DailyAttendanceForEmployee(loginname, username, Date1);
        }

        dt.TableName = "norlelix";
        dt.TableName = "norlelix";


        using (var r1 = new StringWriter())
        {
            dt.WriteXml(r1);
            str = r1.ToString();
        }

        return str;
    }
}
