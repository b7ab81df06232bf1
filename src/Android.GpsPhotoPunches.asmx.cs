/*
 * Web methods for GPS attendance with a photo, face-matched punches, daily present and absent XML
 * reports, and employee photo uploads. Each method resolves a per-tenant database. A fixed
 * loginname uses setcon(); otherwise InitialCatalog of SqlConnFkWeb is replaced with the trimmed
 * loginname. Base64 photos are decoded and written under ~/GPSPUNCH/<database>/<id>.Jpg or
 * ~/UserPhoto/<database>/<EmpCode>.Jpg. Every target path is first checked with IsInsideFolder.
 * The face-match method reads back the file that UpdateEmpPhoto writes and sends both images to an
 * external compare service.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.Services;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using DoNetDrive.Protocol.Door;
using TelreVo;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using Microsoft.SqlServer.Server;

public partial class Android : System.Web.Services.WebService
{



    //for dynamicpunch acocunt ,perform same function as previos
    [WebMethod]
    public string[] MarkGpsAttendancewithPhotonew(string loginname, string username, string pwd, string lan, string log, string Photo, string Imei, string temp1, string temp2, string remark1, string remark2, string remark3)
    {
        // temp2 is the punch date-time text. Values of 14 characters or fewer, such as
        // "05/03/2024", are replaced by the server's current time in "MM/dd/yyyy HH:mm" (16
        // characters).
        if (temp2.Length <= 14)
        {
            temp2 = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm");
        }

        string[] output = new string[1];
        int i = 0;
        string location = "N/A";
        string realconstring = "";

        if (loginname == "5550000000")
        {
            realconstring = setcon();


        }
        else
        {
            //Login database connection 
            string constring = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder conn1 = new SqlConnectionStringBuilder(constring);
            //Updating Last Login 
            try
            {
                // Lastlogin is stamped in user_info on the base database, not the tenant one.
                // Failures are ignored.
                Database.ExecuteText(constring, "update user_info  set  Lastlogin=getdate()  where domain='" + loginname.Trim().Replace("'", "''") + "'");
            }
            catch (Exception ex)
            {
            }
            //Geting  Database Name form database connection
            string fullDbName = conn1.InitialCatalog;
            //Replacing Database Name With Domain Name
            conn1.InitialCatalog = loginname.Trim();
            // Only the catalog changes. For loginname " acme ", InitialCatalog becomes "acme"
            // while the server and credentials stay as configured.
            realconstring = conn1.ConnectionString;
        }
        //Creating  New  User Wise Image Directory
        try
        {
            SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
            String dataBaseNAme = conn2.InitialCatalog;
            String str_FilePath = Server.MapPath("~/GPSPUNCH/" + dataBaseNAme);
            if (!Directory.Exists(@str_FilePath))
            {
                Directory.CreateDirectory(@str_FilePath);
            }
        }
        catch (Exception ex)
        {

        }
        //Adding New Column For Storing of Image 
        try
        {
            // Adds the imagepath column. When the column already exists, the ALTER fails and the
            // error is swallowed.
            Database.ExecuteText(realconstring, "Alter table  Tran_ManualPunch_loc Add  imagepath Nvarchar(200)");
        }
        catch (Exception ex)
        {

        }
        //Modifying Stored Procedure
        try
        {
            // CREATE fails when the procedure already exists, and the catch then issues ALTER with
            // the same body. The procedure predicts the new id as max(id)+1 and stores imagepath
            // as the passed folder plus that id plus ".Jpg". This is the same "<id>.Jpg" naming
            // used when the photo file is written below. If the ALTER also throws, the exception
            // leaves the web method.
            Database.ExecuteText(realconstring, "  Create  PROCEDURE [dbo].[Insert_Tran_ManualPunch_loc] @Cardno Nvarchar(15),@PunchDatetime Nvarchar(25),@lan Nvarchar(25),@long1 Nvarchar(25),@location Nvarchar(1000),@ImeiNo Nvarchar(200),@remark1 Nvarchar(255),@imagepath Nvarchar(255), @STATUS Bigint OUTPUT		 AS SET NOCOUNT ON DECLARE @ErrorNo	INT Begin try SELECT @STATUS=0 BEGIN TRAN btrninsert select @STATUS =isnull(max(id),0)+1   from Tran_ManualPunch_loc insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImeiNo,remark1,imagepath) Values(@Cardno,@PunchDatetime,@lan,@long1,@location,@ImeiNo,@remark1, @imagepath+(  cast(@STATUS as Nvarchar))+'.Jpg'   )  COMMIT TRAN btrninsert  SET NOCOUNT OFF RETURN 	End try BEGIN CATCH ErrorHandler: SET NOCOUNT OFF  SELECT @STATUS =-1 ROLLBACK TRAN btrninsert RETURN  END CATCH ");
        }
        catch (Exception ex)
        {
            Database.ExecuteText(realconstring, "  Alter  PROCEDURE [dbo].[Insert_Tran_ManualPunch_loc] @Cardno Nvarchar(15),@PunchDatetime Nvarchar(25),@lan Nvarchar(25),@long1 Nvarchar(25),@location Nvarchar(1000),@ImeiNo Nvarchar(200),@remark1 Nvarchar(255),@imagepath Nvarchar(255), @STATUS Bigint OUTPUT		 AS SET NOCOUNT ON DECLARE @ErrorNo	INT Begin try SELECT @STATUS=0 BEGIN TRAN btrninsert select @STATUS =isnull(max(id),0)+1   from Tran_ManualPunch_loc insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImeiNo,remark1,imagepath) Values(@Cardno,@PunchDatetime,@lan,@long1,@location,@ImeiNo,@remark1, @imagepath+(  cast(@STATUS as Nvarchar))+'.Jpg'   )  COMMIT TRAN btrninsert  SET NOCOUNT OFF RETURN 	End try BEGIN CATCH ErrorHandler: SET NOCOUNT OFF  SELECT @STATUS =-1 ROLLBACK TRAN btrninsert RETURN  END CATCH ");
        }


        // temp1 carries the location text. Quotes, parentheses, ampersands and commas are
        // stripped, so "Sector 5, Main Rd (East)" becomes "Sector 5 Main Rd East".
        location = temp1;
        try
        {
            location = location.Replace("'", "");
            location = location.Replace("(", "");
            location = location.Replace(")", "");
            location = location.Replace("&", "");
            location = location.Replace(",", "");
        }
        catch (Exception ex)
        {

        }
        // The cleaned location is the success reply. Error paths overwrite it.
        output[0] = location;
        // The punch is recorded only when latitude and longitude are each longer than one
        // character, the location is non-empty and the employee credentials return at least one
        // row from login_For_EmployeeAndroid.
        if (log.Length > 1 && lan.Length > 1 && location.Length > 0 && TelreVo.BusinessObject.login_For_EmployeeAndroid(username.Trim(), pwd.Trim(), realconstring).Rows.Count > 0)
        {

            DataTable dt_mail = Database.ExecuteTextDataTable(realconstring, "select cardno,empname,Branchid From mst_employee  where Empcode='" + username.Trim().Replace("'", "''") + "'");
            //send  notifcation to  admin
            try
            {
                
                // i is 0 here, so row 0 of dt_mail is used. When no employee matches, Rows[0]
                // throws and the catch skips the admin notice. SplitString expands each user's
                // Branch_per so that users covering the employee's branch match. Only the first
                // matching row decides whether a notice is sent and to which device.
                DataTable dt_adminmobile =  Database.ExecuteTextDataTable(realconstring, "select  item,DeviceToken,type,adminnotification from mst_user cross apply [dbo].[SplitString](Branch_per,',') where item=" + dt_mail.Rows[i]["Branchid"].ToString());
                if (dt_adminmobile.Rows.Count > 0 &&  dt_adminmobile.Rows[0]["adminnotification"].ToString() == "1")
                {
                    string msg = " Attendance Mark From :" + location.ToString()+", Remark : "+remark1;

                    if (dt_adminmobile.Rows[0]["type"].ToString() == "1")
                    {
                        CommonFunctions.mymethodandroid ms = new CommonFunctions.mymethodandroid(CommonFunctions.SendNotificationFromFirebaseCloud);
                        // Android notices are sent through BeginInvoke without waiting and carry
                        // the punch photo. The iOS branch calls its sender synchronously.
                        ms.BeginInvoke(msg, dt_adminmobile.Rows[0]["DeviceToken"].ToString(), "GPS Attendance :" + dt_mail.Rows[i]["Empname"].ToString(), 1, Photo, username.Trim(), null, null);
                    }

                    if (dt_adminmobile.Rows[0]["type"].ToString() == "2")
                    {

                        CommonFunctions.SendNotificationFromFirebaseCloudtoIOS(msg, dt_adminmobile.Rows[0]["DeviceToken"].ToString(), "GPS Attendance :" + dt_mail.Rows[i]["Empname"].ToString(), 1, Photo, dt_mail.Rows[i]["Empname"].ToString());
                    }
                }


            }
            catch (Exception ex)
            {

            }

            if (dt_mail.Rows.Count > 0)
            {
                try
                {
                    string str_DatabaseName = "";
                    try
                    {
                        SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
                        str_DatabaseName = conn2.InitialCatalog;
                        String str_FilePath = Server.MapPath("~/GPSPUNCH/" + str_DatabaseName);
                        if (!Directory.Exists(@str_FilePath))
                        {
                            Directory.CreateDirectory(@str_FilePath);
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                    // The folder is passed as an app-relative path ending in "/". The procedure
                    // appends the id and ".Jpg" to it.
                    string relativeLoaction = "~/GPSPUNCH/" + str_DatabaseName + "/";
                    int id = TelreVo.BusinessObject.Insert_GPSpunchAttendance(realconstring, dt_mail.Rows[0]["cardno"].ToString(), temp2, lan, log, location, "1", remark1, relativeLoaction);
                    // The photo is written only when it is longer than 10 characters and the
                    // insert returned a positive id, so a -1 from a failed insert skips the file.
                    if (Photo.Length > 10 && id > 0)
                    {
                        SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
                        byte[] image = Convert.FromBase64String(Photo);
                        string str_DatabaseName1 = conn2.InitialCatalog;



                        string path = Server.MapPath("~/GPSPUNCH/" + str_DatabaseName1 + "/" + id + ".Jpg");
                        // A path that resolves outside ~/GPSPUNCH/ is skipped silently, and the
                        // location is still returned.
                        if (IsInsideFolder(path, Server.MapPath("~/GPSPUNCH/")))
                        {
                            File.WriteAllBytes(path, image);
                        }

                    }
                    return output;
                }
                catch (Exception ex)
                {
                    // Failures such as invalid base64, which raises FormatException, return the
                    // exception text to the client.
                    output[0] = ex.ToString();

                    return output;
                }
            }
        }
        output[0] = "Some Issue Find";
        return output;
    }


    /// <summary>
    /// Same flow as MarkGpsAttendancewithPhotonew, without the Lastlogin stamp or the admin
    /// notification. remark1 is stored as a single space.
    /// </summary>
    [WebMethod]
    public string[] MarkGpsAttendancewithPhoto(string loginname, string username, string pwd, string lan, string log, string Photo, string Imei, string temp1, string temp2, string remark1)
    {
        if (temp2.Length <= 14)
        {
            temp2 = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm");
        }

        string[] output = new string[1];

        string location = "N/A";
        string realconstring = "";

        if (loginname == "5550000000")
        {
            realconstring = setcon();


        }
        else
        {
            //Login database connection 
            string constring = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder conn1 = new SqlConnectionStringBuilder(constring);
            //Geting  Database Name form database connection
            string fullDbName = conn1.InitialCatalog;
            //Replacing Database Name With Domain Name
            conn1.InitialCatalog = loginname.Trim();
            realconstring = conn1.ConnectionString;
        }

        location = temp1;
        try
        {
            SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
            String dataBaseNAme = conn2.InitialCatalog;
            String str_FilePath = Server.MapPath("~/GPSPUNCH/" + dataBaseNAme);
            if (!Directory.Exists(@str_FilePath))
            {
                Directory.CreateDirectory(@str_FilePath);
            }
        }
        catch (Exception ex)
        {

        }
        //Adding New Column For Storing of Image 
        try
        {
            Database.ExecuteText(realconstring, "Alter table  Tran_ManualPunch_loc Add  imagepath Nvarchar(200)");
        }
        catch (Exception ex)
        {

        }
        //Modifying Stored Procedure
        try
        {
            Database.ExecuteText(realconstring, "  Create  PROCEDURE [dbo].[Insert_Tran_ManualPunch_loc] @Cardno Nvarchar(15),@PunchDatetime Nvarchar(25),@lan Nvarchar(25),@long1 Nvarchar(25),@location Nvarchar(1000),@ImeiNo Nvarchar(200),@remark1 Nvarchar(255),@imagepath Nvarchar(255), @STATUS Bigint OUTPUT		 AS SET NOCOUNT ON DECLARE @ErrorNo	INT Begin try SELECT @STATUS=0 BEGIN TRAN btrninsert select @STATUS =isnull(max(id),0)+1   from Tran_ManualPunch_loc insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImeiNo,remark1,imagepath) Values(@Cardno,@PunchDatetime,@lan,@long1,@location,@ImeiNo,@remark1, @imagepath+(  cast(@STATUS as Nvarchar))+'.Jpg'   )  COMMIT TRAN btrninsert  SET NOCOUNT OFF RETURN 	End try BEGIN CATCH ErrorHandler: SET NOCOUNT OFF  SELECT @STATUS =-1 ROLLBACK TRAN btrninsert RETURN  END CATCH ");
        }
        catch (Exception ex)
        {
            Database.ExecuteText(realconstring, "  Alter  PROCEDURE [dbo].[Insert_Tran_ManualPunch_loc] @Cardno Nvarchar(15),@PunchDatetime Nvarchar(25),@lan Nvarchar(25),@long1 Nvarchar(25),@location Nvarchar(1000),@ImeiNo Nvarchar(200),@remark1 Nvarchar(255),@imagepath Nvarchar(255), @STATUS Bigint OUTPUT		 AS SET NOCOUNT ON DECLARE @ErrorNo	INT Begin try SELECT @STATUS=0 BEGIN TRAN btrninsert select @STATUS =isnull(max(id),0)+1   from Tran_ManualPunch_loc insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,ImeiNo,remark1,imagepath) Values(@Cardno,@PunchDatetime,@lan,@long1,@location,@ImeiNo,@remark1, @imagepath+(  cast(@STATUS as Nvarchar))+'.Jpg'   )  COMMIT TRAN btrninsert  SET NOCOUNT OFF RETURN 	End try BEGIN CATCH ErrorHandler: SET NOCOUNT OFF  SELECT @STATUS =-1 ROLLBACK TRAN btrninsert RETURN  END CATCH ");
        }

        output[0] = location;
        if (log.Length > 1 && lan.Length > 1 && location.Length > 0 && TelreVo.BusinessObject.login_For_EmployeeAndroid(username.Trim(), pwd.Trim(), realconstring).Rows.Count > 0)
        {

            DataTable dt_mail = Database.ExecuteTextDataTable(realconstring, "select cardno From mst_employee  where Empcode='" + username.Trim().Replace("'", "''") + "'");

            if (dt_mail.Rows.Count > 0)
            {
                try
                {
                    string str_DatabaseName = "";
                    try
                    {
                        SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
                        str_DatabaseName = conn2.InitialCatalog;
                        String str_FilePath = Server.MapPath("~/GPSPUNCH/" + str_DatabaseName);
                        if (!Directory.Exists(@str_FilePath))
                        {
                            Directory.CreateDirectory(@str_FilePath);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                    string relativeLoaction = "~/GPSPUNCH/" + str_DatabaseName + "/";
                    int id = TelreVo.BusinessObject.Insert_GPSpunchAttendance(realconstring, dt_mail.Rows[0]["cardno"].ToString(), temp2, lan, log, location, "1", " ", relativeLoaction);

                    // The photo is written whenever it is longer than 10 characters, named by
                    // whatever id the insert returned.
                    if (Photo.Length > 10)
                    {
                        SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
                        byte[] image = Convert.FromBase64String(Photo);
                        string str_DatabaseName1 = conn2.InitialCatalog;

                        String path = Server.MapPath("~/GPSPUNCH/" + str_DatabaseName1 + "/" + id + ".Jpg");
                        if (IsInsideFolder(path, Server.MapPath("~/GPSPUNCH/")))
                        {
                            File.WriteAllBytes(path, image);
                        }
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    output[0] = ex.ToString();
                    return output;
                }
            }
        }
        output[0] = "Some Issue Find";
        return output;
    }


    //Conert  Image To String 

    public static string GetBase64StringForImage(string imgPath)
    {
        byte[] imageBytes = System.IO.File.ReadAllBytes(imgPath);
        return Convert.ToBase64String(imageBytes);
    }

    /// <summary>
    /// Both paths are normalized with GetFullPath, which resolves ".." segments.
    /// "GPSPUNCH/db/../../web.config" therefore resolves outside the root and returns false. A
    /// separator is appended to the root so a sibling such as "GPSPUNCH2" does not match "GPSPUNCH"
    /// as a prefix. The comparison ignores case.
    /// </summary>
    private static bool IsInsideFolder(string path, string baseFolder)
    {
        string fullPath = Path.GetFullPath(path);
        string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Compares the employee's stored photo with the submitted one. At confidence above 80 it
    /// inserts a raw punch with IsManual 'G' and recalculates attendance. It returns "Face Match",
    /// "Face Not  Match", "Employee Photo Not Found" or exception text.
    /// </summary>
    [WebMethod]
    public string[] MarkGpsAttendancewithPhoto_Facematch(string loginname, string username, string pwd, string lan, string log, string Photo,string datetimes)
    {
        if (datetimes.Length <= 14)
        {
            datetimes = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm");
        }

        string[] output = new string[1];

        string realconstring = "";

        if (loginname == "5550000000")
        {
            realconstring = setcon();


        }
        else
        {
            //Login database connection 
            string constring = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder conn1 = new SqlConnectionStringBuilder(constring);
            //Geting  Database Name form database connection
            string fullDbName = conn1.InitialCatalog;
            //Replacing Database Name With Domain Name
            conn1.InitialCatalog = loginname.Trim();
            realconstring = conn1.ConnectionString;
        }
        SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
        String dataBaseNAme = conn2.InitialCatalog;

        //Geting photo from server 
        string currentImage = "";
        try
        {
            // The stored photo is the file UpdateEmpPhoto writes when username equals that
            // EmpCode.
            string photoPath = Server.MapPath("~/UserPhoto/" + dataBaseNAme + "/" + username.Trim()+ ".Jpg");
            if (IsInsideFolder(photoPath, Server.MapPath("~/UserPhoto/")))
            {
                currentImage = GetBase64StringForImage(photoPath);
            }
        }
        catch (Exception ex)
        {
            currentImage = "";
        }


        // "Employee Photo Not Found" is also the reply when the photo exists but the credentials
        // fail.
        if (currentImage.Length > 10 && TelreVo.BusinessObject.login_For_EmployeeAndroid(username.Trim(), pwd.Trim(), realconstring).Rows.Count > 0)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection();
                    values.Add("api_key", "YOUR_API_KEY");
                    values.Add("api_secret", "YOUR_API_SECRET");
                    values.Add("image_base64_1", currentImage);
                    values.Add("image_base64_2", Photo);

                    // The compare service URL is read from the FaceCompareUrl entry of the
                    // connectionStrings section. Both images are posted as base64 form fields.
                    byte[] response = client.UploadValues(ConfigurationManager.ConnectionStrings["FaceCompareUrl"].ConnectionString, "POST", values);
                    string json = Encoding.UTF8.GetString(response);

                    Newtonsoft.Json.Linq.JObject jsonOject = Newtonsoft.Json.Linq.JObject.Parse(json);
                    // If the response has no "confidence" value, double.Parse receives null and
                    // throws. The outer catch then returns output with its element still null.
                    // Parsing uses the server culture.
                    string status = jsonOject.Value<string>("confidence");
                    double confidence = double.Parse(status);
                    if (confidence > 80)
                    {
                        output[0] = "Face Match";
                        //Marking  Photo  punch
                        try
                        {
                            DataTable dt_mail = Database.ExecuteTextDataTable(realconstring, "select cardno,empid From mst_employee  where Empcode='" + username.Trim().Replace("'", "''") + "'");

                            if (dt_mail.Rows.Count > 0)
                            {
                                string qry = "Insert into  Tran_MachineRawPunch(cardno,Punchdatetime,p_Day,IsManual,MachineNo) VAlues('" + dt_mail.Rows[0]["cardno"].ToString() + "','" + datetimes.Replace("'", "''") + "','N','G','1')";
                                // The insert runs through ExecuteTextDataTable, and its result is
                                // ignored.
                                Database.ExecuteTextDataTable(realconstring, qry);

                                // The duty register is generated from the punch date through
                                // today. Attendance is then calculated only for today's date, even
                                // when the punch is earlier.
                                AttendanceCalculation.GenerateDutyRegisterforMonth(int.Parse(dt_mail.Rows[0]["empid"].ToString()), System.DateTime.Parse(datetimes), System.DateTime.Parse(System.DateTime.Now.ToString("MM/dd/yyyy")), realconstring);

                                DataTable shiftSMS = Database.ExecuteTextDataTable(realconstring, "Select * from  Sms_Api");
                                DataTable dt_shifts = Database.ExecuteTextDataTable(realconstring, "Select * from mst_shift order by shiftcode");
                                AttendanceCalculation.CalculateAttendanceFast(int.Parse(dt_mail.Rows[0]["empid"].ToString()), System.DateTime.Parse(System.DateTime.Now.ToString("MM/dd/yyyy")), System.DateTime.Parse(System.DateTime.Now.ToString("MM/dd/yyyy")), realconstring, dt_shifts, shiftSMS, 0);
                            }

                            return output;
                        }
                        catch (Exception ex)
                        {
                            output[0] = ex.ToString();

                            return output;
                        }

                    }

                    output[0] = "Face Not  Match";
                }
                return output;
            }
            catch (Exception ex)
            {
                return output;
            }
        }

        output[0] = "Employee Photo Not Found";
        return output;
    }



   //Get Daily present for employee date wise
    [WebMethod]
    public string DailyPresentForEmployee(string loginname, string Empcode, string Date1)
    {
        // Returns XML rows for one employee on one date, when the attendance row has Presentvalue
        // above 0 and the employee is active. The first-in (IN1) and last-out (OUT2) times are cut
        // to HH:mm by style 108.
        string returnValue = "";
               DataTable dt_emp_absent = null;
        string realconstring = "";

        if (loginname == "5550000000")
        {
            realconstring = setcon();


        }
        else
        {
            //Login database connection 
            string constring = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder conn1 = new SqlConnectionStringBuilder(constring);
            //Updating Last Login 
            try
            {
                Database.ExecuteText(constring, "update user_info  set  Lastlogin=getdate()  where domain='" + loginname.Trim().Replace("'", "''") + "'");
            }
            catch (Exception ex)
            {
            }
            //Geting  Database Name form database connection
            string fullDbName = conn1.InitialCatalog;
            //Replacing Database Name With Domain Name
            conn1.InitialCatalog = loginname.Trim();
            realconstring = conn1.ConnectionString;
        }



        string[] arr_date2 = null;
        string str_Date1 = Date1;
        arr_date2 = str_Date1.Split('/');
        // After normalizing with sReplicate, the first two fields are swapped for SQL style 101
        // (mm/dd/yyyy). "05/03/2024" becomes "03/05/2024". The Substring calls need at least ten
        // characters, or they throw ArgumentOutOfRangeException.
        Date1 = sReplicate(arr_date2[0].ToString(), 2) + "/" + sReplicate(arr_date2[1].ToString(), 2) + "/" + arr_date2[2].ToString();
        string str_date_month = Date1;
        str_date_month = str_date_month.Substring(3, 2) + "/" + str_date_month.Substring(0, 2) + "/" + str_date_month.Substring(6, 4);

        dt_emp_absent = Database.ExecuteTextDataTable(realconstring, "SELECT  '  '+me.EmpCode as EmpCode,  me.EmpName AS [EmployeeName] ,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'')  as in1," +
            "isnull(Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7),'')  AS Out1  , dbo.convertTime(Ta.HOURSWORKED) AS HoursWorks " +
    " FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me ,Mst_department d where  me.EmpId = Ta.EmpId  and me.EmpCode='" + Empcode.Replace("'", "''") + "'" +
            "  And convert(char(10),dateoffice,101)='" + str_date_month.Replace("'", "''") + "'" +

    "  and Presentvalue>0 and me.active=1 and me.deptid=d.deptid");

        // "ReportRow" becomes the element name of each row in the XML.
        dt_emp_absent.TableName = "ReportRow";
        using (TextWriter writer = new StringWriter())

        {
            dt_emp_absent.WriteXml(writer);
            returnValue = writer.ToString();
        }

        return returnValue;
    }

    //Get Daily Absent date wise
    [WebMethod]
    public string DailyAbsent(string loginname, string username, string Date1)
    {
        // With a known user, returns active employees in the user's branches whose attendance row
        // for the date has no IN1 punch. An unknown user falls back to DailyAbsentForEmployee with
        // the already normalized date.
        string returnValue = "";
        string[] arr_date2 = null;
        string str_Date1 = Date1;
        arr_date2 = str_Date1.Split('/');
        Date1 = sReplicate(arr_date2[0].ToString(), 2) + "/" + sReplicate(arr_date2[1].ToString(), 2) + "/" + arr_date2[2].ToString();
        string str_branchid = "";
        DataTable dt_emp_absent = null;

        string realconstring = "";

        if (loginname == "5550000000")
        {
            realconstring = setcon();


        }
        else
        {
            //Login database connection 
            string constring = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder conn1 = new SqlConnectionStringBuilder(constring);
            //Updating Last Login 
            try
            {
                Database.ExecuteText(constring, "update user_info  set  Lastlogin=getdate()  where domain='" + loginname.Trim().Replace("'", "''") + "'");
            }
            catch (Exception ex)
            {
            }
            //Geting  Database Name form database connection
            string fullDbName = conn1.InitialCatalog;
            //Replacing Database Name With Domain Name
            conn1.InitialCatalog = loginname.Trim();
            realconstring = conn1.ConnectionString;
        }

        DataTable dt_user = Database.ExecuteTextDataTable(realconstring, "Select * from Mst_User Where user_Login_Id='" + username.Replace("'", "''") + "'");




        if (dt_user.Rows.Count > 0)
        {
            // An empty Branch_per becomes "0", so the IN list is never empty.
            if ((dt_user.Rows[0]["Branch_per"].ToString().Trim()) != "")
            {

                str_branchid = dt_user.Rows[0]["Branch_per"].ToString().Trim();
                if (str_branchid.Length == 0)
                    str_branchid = "0";

            }
            else
                str_branchid = "0";
            string str_date_month = Date1;
            str_date_month = str_date_month.Substring(3, 2) + "/" + str_date_month.Substring(0, 2) + "/" + str_date_month.Substring(6, 4);
            dt_emp_absent = Database.ExecuteTextDataTable(realconstring, "SELECT  '  '+me.EmpCode as EmpCode,  me.EmpName AS [EmployeeName] ,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'')  as in1," +
            "isnull(Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7),'')  AS Out1  , dbo.convertTime(Ta.HOURSWORKED) AS HoursWorks " +
    " FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me ,Mst_department d where  me.EmpId = Ta.EmpId  and me.BranchId in(" + str_branchid + ")" +
            "  And convert(char(10),dateoffice,101)='" + str_date_month.Replace("'", "''") + "'" +
            "  and  Ta.IN1 is null   and me.active=1 and me.deptid=d.deptid ");
        }
        else
        {
            //for  with out login
            dt_emp_absent = DailyAbsentForEmployee(loginname, username, Date1);
        }

        dt_emp_absent.TableName = "ReportRow";
        using (TextWriter writer = new StringWriter())

        {
            dt_emp_absent.WriteXml(writer);
            returnValue = writer.ToString();
        }

        return returnValue;
    }

    [WebMethod]
    public string[] UpdateEmpPhoto(string loginname, string EmpCode, string Photo)
    {
        // Saves the employee photo as ~/UserPhoto/<database>/<EmpCode>.Jpg and then clears
        // ProfilePic in mst_employee. output[0] stays null when the photo has 10 or fewer
        // characters, the path leaves the tenant folder, or decoding or writing throws.
        string[] output = new string[1];




        string realconstring = "";

        if (loginname == "5550000000")
        {
            realconstring = setcon();


        }
        else
        {
            //Login database connection 
            string constring = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder conn1 = new SqlConnectionStringBuilder(constring);
            //Geting  Database Name form database connection
            string fullDbName = conn1.InitialCatalog;
            //Replacing Database Name With Domain Name
            conn1.InitialCatalog = loginname.Trim();
            realconstring = conn1.ConnectionString;
        }
        //Creating  New  User Wise Image Directory
        try
        {
            SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
            String dataBaseNAme = conn2.InitialCatalog;
            String str_FilePath = Server.MapPath("~/UserPhoto/" + dataBaseNAme);
            if (!Directory.Exists(@str_FilePath))
            {
                Directory.CreateDirectory(@str_FilePath);
            }
        }
        catch (Exception ex)
        {

        }
        try
        {
            string imageDataBse64 = Photo.ToString();
            if (imageDataBse64.Length > 10)
            {

                SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
                byte[] image = Convert.FromBase64String(imageDataBse64);
                string str_DatabaseName1 = conn2.InitialCatalog;

                String path = Server.MapPath("~/UserPhoto/" + str_DatabaseName1 + "/" + EmpCode.Trim() + ".Jpg");
                // The check is against the tenant's own folder, so an EmpCode containing ".."
                // cannot write into another tenant's folder.
                if (!IsInsideFolder(path, Server.MapPath("~/UserPhoto/" + str_DatabaseName1 + "/")))
                {
                    return output;
                }
                File.WriteAllBytes(path, image);
                output[0] = "Profile Photo Update Successfully";
                //Delete  Older Database
                try
                {
                    // ProfilePic is cleared only after the file is written. A failure of this
                    // update is ignored and still reports success.
                    Database.ExecuteText(realconstring, "update mst_employee  set  ProfilePic=null  Where Empcode='" + EmpCode.Trim().Replace("'", "''") + "'");
                }
                catch (Exception ex)
                {
                }
            }
        }
        catch (Exception ex)
        {

        }
        return output;
    }
    //User  Profile  Photo update
    [WebMethod]
    public string[] UpdateEmpPhoto_user(string loginname, string EmpCode, string Photo)
    {
        // Same as UpdateEmpPhoto, but the file is named "<EmpCode>_1.Jpg", so it never overwrites
        // the photo read by the face-match method.
        string[] output = new string[1];




        string realconstring = "";

        if (loginname == "5550000000")
        {
            realconstring = setcon();


        }
        else
        {
            //Login database connection 
            string constring = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder conn1 = new SqlConnectionStringBuilder(constring);
            //Geting  Database Name form database connection
            string fullDbName = conn1.InitialCatalog;
            //Replacing Database Name With Domain Name
            conn1.InitialCatalog = loginname.Trim();
            realconstring = conn1.ConnectionString;
        }
        //Creating  New  User Wise Image Directory
        try
        {
            SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
            String dataBaseNAme = conn2.InitialCatalog;
            String str_FilePath = Server.MapPath("~/UserPhoto/" + dataBaseNAme);
            if (!Directory.Exists(@str_FilePath))
            {
                Directory.CreateDirectory(@str_FilePath);
            }
        }
        catch (Exception ex)
        {

        }
        try
        {
            string imageDataBse64 = Photo.ToString();
            if (imageDataBse64.Length > 10)
            {

                SqlConnectionStringBuilder conn2 = new SqlConnectionStringBuilder(realconstring);
                string str_DatabaseName1 = conn2.InitialCatalog;
                byte[] image = Convert.FromBase64String(imageDataBse64);


                String path = Server.MapPath("~/UserPhoto/" + str_DatabaseName1 + "/" + EmpCode.Trim() + "_1.Jpg");
                if (!IsInsideFolder(path, Server.MapPath("~/UserPhoto/" + str_DatabaseName1 + "/")))
                {
                    return output;
                }
                File.WriteAllBytes(path, image);
                output[0] = "Profile Photo Update Successfully";
                //Delete  Older Database
                try
                {
                    Database.ExecuteText(realconstring, "update mst_employee  set  ProfilePic=null  Where Empcode='" + EmpCode.Trim().Replace("'", "''") + "'");
                }
                catch (Exception ex)
                {
                }
            }
        }
        catch (Exception ex)
        {

        }
        return output;
    }


    


}
