/*
 * Web methods on the partial Android service that let a client manage access-control terminals:
 * they read and update employee, time-zone and fingerprint tables, and push commands to devices
 * through WebSocketLoader, keyed by device IP, session ID or serial number. Most methods first
 * pick a connection string the same way: one fixed login value goes through setcon(), and any
 * other login takes the "SqlConnFkWeb" connection string and passes it, with the trimmed login, to
 * WithLoginName. List methods serialize a DataTable to an XML string. Device methods send a
 * command, sleep for a fixed time and return a status text. Two static helpers post push
 * notifications to the URL held in the "FcmUrl" connection string.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Security.Cryptography;


public partial class Android : System.Web.Services.WebService {


    /// <summary>
    /// Builds one "setdevlock" JSON command and sends it to the device at DeveiceIp through
    /// uploadTImeZone. The command holds fixed lock settings, eight day-zones and eight week-zones
    /// read for Tz 1 to 8 from the TimeZone and WeekTimeZone tables, and five lock groups. The
    /// reply is a fixed success text; nothing returned by the send is checked.
    /// </summary>
    [WebMethod] // Upload TimeZone in One Reader
    public string[] WeekTimeZone_Transfer(string loginname, string username, string DeveiceIp)
    {
        string[] strMessage = new string[1];
        string strConnectionString = "";

        // A null loginname throws at the Trim call in the else branch, because this method has no
        // try block.
        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {
            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());
        }



        // These values are written as bare numbers into the JSON, so every upload sends opendelay
        // 5 and zero for all the other lock settings.
        int openDelay = 5;
        int doorSensor = 0;
        int alarmDelay = 0;
        int threat = 0;
        int inputAlarmSetting = 0;
        int antiPassback = 0;
        int interLock = 0;
        int muitiOpen = 0;
        int tryAlarm = 0;
        int tamper = 0;
        int wgNum = 0;
        int wgOutputSetting = 0;
        int cardNumOutputSetting = 0;
        // The object is left open here. Each later section is appended with a leading comma, and
        // the closing brace is added only after the lockgroup array.
        string operateData = "{\"cmd\":\"setdevlock\",\"opendelay\":" + openDelay + ",\"doorsensor\":" + doorSensor + ",\"alarmdelay\":" + alarmDelay + ",\"threat\":" + threat + ",\"InputAlarm\":" + inputAlarmSetting + ",\"antpass\":" + antiPassback + ",\"interlock\":" + interLock + ",\"mutiopen\":" + muitiOpen + ",\"tryalarm\":" + tryAlarm + ",\"tamper\":" + tamper + ",\"wgformat\":" + wgNum + ",\"wgoutput\":" + wgOutputSetting + ",\"cardoutput\":" + cardNumOutputSetting;

        int[, ,] iDayZone = new int[8, 5, 4];
        iDayZone.Initialize();

        for (int i = 0; i < 8; i++)
        {
            iDayZone[i, 0, 0] = i + 1;
            iDayZone[i, 0, 1] = 0;
        }

        // The dayzone array gets eight entries, each a "day" array of five "section" strings of
        // the form start~end.
        operateData += ",\"dayzone\":[";
        for (int i = 0; i < 8; i++)
        {
            operateData += "{\"day\":[";
            for (int k = 0; k < 5; k++)
            {
               // The same Tz row is fetched again for each of the five sections, so one call runs
               // 40 queries. Each pass reads one column pair; for example, i=2 and k=1 query Tz=3
               // and use StartTime2~EndTime2.
               int theTimeZoneID = i + 1;
                DataTable dtt = Database.ExecuteTextDataTable(strConnectionString, "Select * from  TimeZone where Tz=" + theTimeZoneID);
                if (dtt.Rows.Count > 0)
                {
                    string strSection = "";
                    if (k == 0)
                    {
                        strSection = dtt.Rows[0]["StartTime1"].ToString() + "~" + dtt.Rows[0]["EndTime1"].ToString();
                    }
                    else if (k == 1)
                    {
                        strSection = dtt.Rows[0]["StartTime2"].ToString() + "~" + dtt.Rows[0]["EndTime2"].ToString();
                    }
                    else if (k == 2)
                    {
                        strSection = dtt.Rows[0]["StartTime3"].ToString() + "~" + dtt.Rows[0]["EndTime3"].ToString();
                    }
                    else if (k == 3)
                    {
                        strSection = dtt.Rows[0]["StartTime4"].ToString() + "~" + dtt.Rows[0]["EndTime4"].ToString();
                    }
                    else if (k == 4)
                    {
                        strSection = dtt.Rows[0]["StartTime5"].ToString() + "~" + dtt.Rows[0]["EndTime5"].ToString();
                    }

                    operateData += "{\"section\":\"" + strSection + "\"}";
                    // A comma is added after sections 0 to 3 only, so five sections give four
                    // separators and the JSON stays valid.
                    if (k < 4)
                    {
                        operateData += ",";
                    }

                }
                else
                {


                    // When there is no row for this Tz, an empty section is written instead, so
                    // the array still has five entries.
                    string strSection = "00:00~00:00";
                    operateData += "{\"section\":\"" + strSection + "\"}";
                    if (k < 4)
                    {
                        operateData += ",";
                    }

                }  
                  
            }
            // This closes the day array and its zone object. The comma is skipped for the eighth
            // zone (i=7).
            operateData += "]}";
            if (i < 7)
            {
                operateData += ",";
            }
        }

        operateData += "]";

        int[,] iWeekZone = new int[8, 7];
        iWeekZone.Initialize();
        for (int i = 0; i < 8; i++)
        {
            for(int k = 0; k < 7; k++)
            {
                iWeekZone[i,k] = (i * 10 + k );
            }        
        }

        // The weekzone array gets, for Tz 1 to 8, one "week" array of seven "day" values, Sunday
        // first. They are read from the sun to sat columns and inserted unquoted, so they must
        // hold numeric text for the JSON to parse.
        operateData += ",\"weekzone\":[";
        for (int i = 0; i < 8; i++)
        {
            int theTimeZoneID = i + 1;
            DataTable dtt = Database.ExecuteTextDataTable(strConnectionString, "Select * from  WeekTimeZone where Tz=" + theTimeZoneID);
            if (dtt.Rows.Count > 0)
            {
                operateData += "{\"week\":[";
                for (int k = 0; k < 7; k++)
                {
                    if (k == 0)
                    {
                        operateData += "{\"day\":" + dtt.Rows[0]["sun"].ToString() + "}";
                    }
                    else if (k == 1)
                    {
                        operateData += "{\"day\":" + dtt.Rows[0]["mon"].ToString() + "}";
                    }
                    else if (k == 2)
                    {
                        operateData += "{\"day\":" + dtt.Rows[0]["tue"].ToString() + "}";
                    }
                    else if (k == 3)
                    {
                        operateData += "{\"day\":" + dtt.Rows[0]["wed"].ToString() + "}";
                    }
                    else if (k == 4)
                    {
                        operateData += "{\"day\":" + dtt.Rows[0]["thu"].ToString() + "}";
                    }
                    else if (k == 5)
                    {
                        operateData += "{\"day\":" + dtt.Rows[0]["fri"].ToString() + "}";
                    }
                    else if (k == 6)
                    {
                        operateData += "{\"day\":" + dtt.Rows[0]["sat"].ToString() + "}";
                    }
                    if (k < 6)
                    {
                        operateData += ",";
                    }
                }
                operateData += "]}";
                if (i < 7)
                {
                    operateData += ",";
                }
            }
            else
            {
                // A missing WeekTimeZone row becomes seven zero days, which keeps all eight week
                // entries present.
                operateData += "{\"week\":[";
                for (int k = 0; k < 7; k++)
                {
                    operateData += "{\"day\":" + 0 + "}";
                    if (k < 6)
                    {
                        operateData += ",";
                    }
                }
                operateData += "]}";
                if (i < 7)
                {
                    operateData += ",";
                }
            }
        }   

        operateData += "]";

        int[] iLockGroup = new int[5];
        iWeekZone.Initialize();

        for (int i = 0; i < 5; i++)
        {
            iLockGroup[i] = i;
        }

        // Five lockgroup entries are written, each with group 1. The loop index does not affect
        // their values.
        operateData += ",\"lockgroup\":[";
        for (int i = 0; i < 5; i++)
        {

            operateData += "{\"group\":" + 1 + "}";
            if (i < 4)
            {
                operateData += ",";
            }
        }
        operateData += "]";
        // This closes the top-level object opened with the "cmd" field.
        operateData += "}";

        // The success message is set right after this call without looking at any result. An
        // exception thrown here, or by an earlier query, leaves the web method.
        WebSocketLoader.uploadTImeZone(DeveiceIp, operateData);
        strMessage[0] = "TimeZone Transfer Successfully";
        return strMessage;

    }



    /// <summary>
    /// Returns as XML the employees joined to their department, designation and branch, limited to
    /// the branches listed in the caller's Mst_User.Branch_per. If username matches no Mst_User
    /// row, the empty DataTable created at the start is still serialized and returned.
    /// </summary>
    [WebMethod]
    public string TimeZoneAlluserList(string loginname, string username)
    {
        string strResult = "";
        string BranchPer = "";
        string strConnectionString = "";
        DataTable dt = new DataTable();

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {

            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());
        }


        // A null username is treated as empty, and single quotes are doubled before the value is
        // put inside the SQL literal.
        DataTable dtbranchper = Database.ExecuteTextDataTable(strConnectionString, "Select * from Mst_User Where user_Login_Id='" + (username ?? "").Replace("'", "''") + "'");

        if (dtbranchper.Rows.Count > 0)
        {
            string finalData = "";

            // Branch_per is used as a comma list inside IN(...). For example, "1,3" gives branchId
            // in(1,3). A blank value becomes "0", so the SQL stays valid and matches branchId 0.
            if (dtbranchper.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                BranchPer = dtbranchper.Rows[0]["Branch_per"].ToString().Trim();

                if (BranchPer.Length == 0)
                {
                    BranchPer = "" + 0 + "";
                }
            }
            else
            {
                BranchPer = "" + 0 + "";
            }

            try
            {

                // This adds the ActiveFlag column and sets missing values to 1. Any exception from
                // either statement is swallowed, and the UPDATE runs only if the ALTER did not
                // throw.
                Database.ExecuteText(strConnectionString, " alter table Mst_Employee add ActiveFlag int");
                Database.ExecuteText(strConnectionString, " update Mst_Employee  set ActiveFlag=1 where ActiveFlag is Null ");

            }
            catch (Exception ex)
            {

            }



            // Dates use CONVERT style 103 (dd/mm/yyyy), the pwd column is returned under the alias
            // DateofJoin, and a null ActiveFlag is reported as 1. The comma joins drop employees
            // with no matching department, designation or branch. Rows are ordered by branch name,
            // then card number.
            string strQuery123 = "SELECT [EmpId],CONVERT(char(10),Validitystart,103) as Validitystart, CONVERT(char(10),Validityend,103) as Validityend,WeekTimeZone,weektimeZone2,weektimeZone3,weektimeZone4,[EmpName],[Cardno],[EmpCode],[Dept_Name],[Desig_Name],pwd  as [DateofJoin],d.Branch_Name as Branch,isnull(a.ActiveFlag,1) as ActiveFlag FROM dbo.mst_employee a,dbo.[mst_DEpartment] b, dbo.[mst_designation] c,dbo.mst_branch d    where a.[DeptId]=b.[DeptId] and a.branchId=d.branchId and a.DesigId=c.DesigId and a.branchId in(" + BranchPer + ")  Order by Branch_NAme,Cardno";
            dt = Database.ExecuteTextDataTable(strConnectionString, strQuery123);
        }

        // The table name becomes the element name of each row in the XML written below.
        dt.TableName = "jdoe";
        dt.TableName = "jdoe";
        string strUserName = string.Empty;
        // WriteXml to a StringWriter produces the data without a schema, and that text is the
        // method's return value.
        using (System.IO.TextWriter sw = new System.IO.StringWriter())
        {
            dt.WriteXml(sw);
            strResult = sw.ToString();
        }


        return strResult;
    } //end timezone userlist


    /// <summary>
    /// Saves up to four week-zone IDs and a validity range on one employee, reads the stored values
    /// back, and sends them to the device with the setuserlock variant that matches DeviceType. The
    /// reply is "Upload in Device Done" or "Upload in Device Not Done".
    /// </summary>
    [WebMethod] // Upload EmployeeID in One Reader
    public string[] TimeZone_UploadInDevice(string loginname, string username, string DeviceIp, int EmployeeID, int WeekTimeZoneId, int WeekTimeZoneId2, int WeekTimeZoneId3, int WeekTimeZoneId4, string ValidityStart, string ValidityEnd,string DeviceType)
    {
        string[] strMessage = new string[1];
        string strConnectionString = "";

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {
            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());
        }


        try
        {

            // The dates are expected as three slash-separated parts, which are reversed, so
            // "a/b/c" becomes "c/b/a". Fewer than three parts, or a null string, throws inside
            // this try and returns "Not Done" before any database write.
            string[] validityStart = ValidityStart.Split('/');
            string VdyStart = validityStart[2] + "/" + validityStart[1] + "/" + validityStart[0];
            string[] validityEnd = ValidityEnd.Split('/');
            string VdyEnd = validityEnd[2] + "/" + validityEnd[1] + "/" + validityEnd[0];


            Database.ExecuteText(strConnectionString, "update   Mst_employee   set  weektimeZone=" + WeekTimeZoneId + ",weektimeZone2=" + WeekTimeZoneId2 + ",weektimeZone3=" + WeekTimeZoneId3 + ",weektimeZone4=" + WeekTimeZoneId4 + "  ,Validitystart='" + VdyStart.Replace("'", "''") + "' , Validityend='" + VdyEnd.Replace("'", "''") + "' where empid=" + EmployeeID);



        }
        catch (Exception ex)
        {
            // This early return stops the device step when the update or the date reordering
            // fails.
            strMessage[0] = "Upload in Device Not Done";
            return strMessage;
        }

        // The read-back uses CONVERT style 126 (yyyy-mm-dd) for the device. The len(...)>7 filters
        // exclude rows whose validity values are null, and if no row comes back, no device call is
        // made.
        DataTable dtr = Database.ExecuteTextDataTable(strConnectionString, "Select cardno, CONVERT(char(10),Validitystart,126) as Validitystart, CONVERT(char(10),Validityend,126) as Validityend,WeekTimeZone,weektimeZone2,weektimeZone3,weektimeZone4 from  mst_employee  WHere len(Validitystart)>7 and len(Validityend)>7 and empid= " + EmployeeID);

        try
        {
            if (dtr.Rows.Count > 0)
            {


              

                // DeviceType is compared after trimming, against these exact texts. "S02
                // Controler" sends two week zones, "S04 Controler" sends four, and any other value
                // sends only the first. A null week-zone column gives "" from ToString, so
                // int.Parse throws and the reply is "Not Done".
                if (DeviceType.Trim() == "S02 Controler") {


                    WebSocketLoader.setuserlock2D(DeviceIp, dtr.Rows[0]["Validitystart"].ToString(), dtr.Rows[0]["Validityend"].ToString(), dtr.Rows[0]["cardno"].ToString(), int.Parse(dtr.Rows[0]["WeekTimeZone"].ToString()), int.Parse(dtr.Rows[0]["WeekTimeZone2"].ToString()));

                }

                else if (DeviceType.Trim() == "S04 Controler")
                {

                    WebSocketLoader.setuserlock4D(DeviceIp, dtr.Rows[0]["Validitystart"].ToString(), dtr.Rows[0]["Validityend"].ToString(), dtr.Rows[0]["cardno"].ToString(),
                         int.Parse(dtr.Rows[0]["WeekTimeZone"].ToString()), int.Parse(dtr.Rows[0]["WeekTimeZone2"].ToString()),
                         int.Parse(dtr.Rows[0]["WeekTimeZone3"].ToString()), int.Parse(dtr.Rows[0]["WeekTimeZone4"].ToString()));


                }
                else { 
                  WebSocketLoader.setuserlock(DeviceIp, dtr.Rows[0]["Validitystart"].ToString(), dtr.Rows[0]["Validityend"].ToString(), dtr.Rows[0]["cardno"].ToString(), int.Parse(dtr.Rows[0]["WeekTimeZone"].ToString()));

                }
            }
            // This is also reached when the read-back found no row, so "Done" can be returned
            // without any device call.
            strMessage[0] = "Upload in Device Done";
        }
        catch (Exception ex)
        {
            strMessage[0] = "Upload in Device Not Done";
        }

        return strMessage;

    }






    /// <summary>
    /// Sends enableuser to the device with serial DeviceSrno, then stores Status as ActiveFlag for
    /// the employee whose CardNo equals userid. The device call comes first, so if it throws, the
    /// database is left unchanged.
    /// </summary>
    [WebMethod]
    public string[] TimeZone_UserBlock(string loginname, string username, string DeviceSrno, int userid, int Status)
    {
        string[] strResult = new string[1];
        string strConnectionString = "";

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {
            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());
        }


        try
        {
            Database.ExecuteText(strConnectionString, " alter table Mst_Employee add ActiveFlag int");
            Database.ExecuteText(strConnectionString, " update Mst_Employee  set ActiveFlag=1 where ActiveFlag is Null ");
        }
        catch (Exception ex)
        {

        }


        try
        {
            WebSocketLoader.enableuser(DeviceSrno, userid, Status);
            // userid is matched against CardNo, not EmpId. The list methods below read ActiveFlag
            // 0 as blocked and 1 as unblocked.
            Database.ExecuteText(strConnectionString, "update   Mst_employee   set  ActiveFlag=" + Status + "   where CardNo=" + userid);


            strResult[0] = "ProcessComplete";
        }
        catch (Exception ex)
        {

            // On failure the caller receives the full exception text, including the stack trace,
            // instead of a status word.
            strResult[0] = ex.ToString();

        }


        return strResult;

    } //end TimeZone_UserBlock


    /// <summary>
    /// Returns as XML the employees in the caller's permitted branches whose ActiveFlag is 0,
    /// ordered by name. It first makes sure the ActiveFlag column exists, because the query filters
    /// on it.
    /// </summary>
    [WebMethod]
    public string TimeZone_UserBlockList(string loginname, string username)
    {
        string strResult = "";
        string BranchPer = "";
        string strConnectionString = "";
        DataTable dt = new DataTable();

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {
            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());
        }


        try
        {
            // This is the same column setup as in the other methods; if the ALTER throws, the
            // null-to-1 UPDATE is skipped.
            Database.ExecuteText(strConnectionString, " alter table Mst_Employee add ActiveFlag int");
            Database.ExecuteText(strConnectionString, " update Mst_Employee  set ActiveFlag=1 where ActiveFlag is Null ");
        }
        catch (Exception ex)
        {

        }


        DataTable dtbranchper = Database.ExecuteTextDataTable(strConnectionString, "Select * from Mst_User Where user_Login_Id='" + (username ?? "").Replace("'", "''") + "'");

        if (dtbranchper.Rows.Count > 0)
        {
            string finalData = "";

            // Blank Branch_per falls back to "0", which keeps the IN list valid.
            if (dtbranchper.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                BranchPer = dtbranchper.Rows[0]["Branch_per"].ToString().Trim();

                if (BranchPer.Length == 0)
                {
                    BranchPer = "" + 0 + "";
                }
            }
            else
            {
                BranchPer = "" + 0 + "";
            }



            // Unlike the all-user list, this query needs no joins. A null ActiveFlag does not
            // match =0, so such rows are left out.
            dt = Database.ExecuteTextDataTable(strConnectionString, "select empid,EmpName,CardNo,EmpCode,ActiveFlag as ActiveFlag,CONVERT(char(10),Validitystart,103) as Validitystart, CONVERT(char(10),Validityend,103) as Validityend,WeekTimeZone,weektimeZone2,weektimeZone3,weektimeZone4  from  Mst_Employee  where   Branchid   in(" + BranchPer + ") and ActiveFlag=0 order by EmpName");



        }

        dt.TableName = "jdoe";
        dt.TableName = "jdoe";
        string strUserName = string.Empty;
        using (System.IO.TextWriter sw = new System.IO.StringWriter())
        {
            dt.WriteXml(sw);

            strResult = sw.ToString();
        }


        return strResult;
    } //end TimeZone_UserBlockList


    /// <summary>
    /// Returns as XML the employees in permitted branches whose ActiveFlag is 1 and whose validity
    /// values pass the length checks, ordered by name. With an unknown username, an empty table is
    /// returned.
    /// </summary>
    [WebMethod]
    public string TimeZone_UserUnBlockList(string loginname, string username)
    {
        string strResult = "";
        string BranchPer = "";
        string strConnectionString = "";
        DataTable dt = new DataTable();

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {
            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());

        }
        try
        {
            Database.ExecuteText(strConnectionString, " alter table Mst_Employee add ActiveFlag int");
            Database.ExecuteText(strConnectionString, " update Mst_Employee  set ActiveFlag=1 where ActiveFlag is Null ");
        }
        catch (Exception ex)
        {

        }


        DataTable dtbranchper = Database.ExecuteTextDataTable(strConnectionString, "Select * from Mst_User Where user_Login_Id='" + (username ?? "").Replace("'", "''") + "'");

        if (dtbranchper.Rows.Count > 0)
        {
            string finalData = "";

            if (dtbranchper.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                BranchPer = dtbranchper.Rows[0]["Branch_per"].ToString().Trim();

                if (BranchPer.Length == 0)
                {
                    BranchPer = "" + 0 + "";
                }
            }
            else
            {
                BranchPer = "" + 0 + "";
            }

            // The length filters keep only employees that have both validity values, matching the
            // rows TimeZone_UploadInDevice would send.
            dt = Database.ExecuteTextDataTable(strConnectionString, "select empid,EmpName,CardNo,EmpCode,ActiveFlag,CONVERT(char(10),Validitystart,103) as Validitystart, CONVERT(char(10),Validityend,103) as Validityend,WeekTimeZone,weektimeZone2,weektimeZone3,weektimeZone4 as WeekTimeZone from  Mst_Employee  where   Branchid   in(" + BranchPer + ") and ActiveFlag=1 and len(Validitystart)>7 and len(Validityend)>7 order by EmpName") ;
        }

        dt.TableName = "jdoe";
        dt.TableName = "jdoe";
        string strUserName = string.Empty;
        using (System.IO.TextWriter sw = new System.IO.StringWriter())
        {
            dt.WriteXml(sw);

            strResult = sw.ToString();
        }


        return strResult;
    } //end TimeZone_UserUnBlockList



    /// <summary>
    /// Returns as XML the time-zone and validity details of the employees with the given card
    /// number. The Mst_User lookup only decides whether the query runs: an unknown username returns
    /// an empty table.
    /// </summary>
    [WebMethod]
    public string TimeZone_GetEmployeeDetailsFromcard(string loginname, string username, string cardNo)
    {
        string strResult = "";
        string BranchPer = "";
        string strConnectionString = "";
        DataTable dt = new DataTable();

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {
            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());

        }


        DataTable dtbranchper = Database.ExecuteTextDataTable(strConnectionString, "Select * from Mst_User Where user_Login_Id='" + (username ?? "").Replace("'", "''") + "'");

        if (dtbranchper.Rows.Count > 0)
        {
            string finalData = "";

            if (dtbranchper.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                BranchPer = dtbranchper.Rows[0]["Branch_per"].ToString().Trim();

                if (BranchPer.Length == 0)
                {
                    BranchPer = "" + 0 + "";
                }
            }
            else
            {
                BranchPer = "" + 0 + "";
            }


            // The card query filters on cardNo alone. ActiveFlag is reported as 1 when null, which
            // matches the default set elsewhere.
            dt = Database.ExecuteTextDataTable(strConnectionString, "Select Empid,EmpName,cardno, CONVERT(char(10),Validitystart,103) as Validitystart, CONVERT(char(10),Validityend,103) as Validityend,WeekTimeZone,weektimeZone2,weektimeZone3,weektimeZone4,isnull(ActiveFlag,1) as ActiveFlag  from  mst_employee  WHere cardNo= '" + (cardNo ?? "").Replace("'", "''") + "'");
        }

        dt.TableName = "jdoe";
        dt.TableName = "jdoe";
        string strUserName = string.Empty;
        using (System.IO.TextWriter sw = new System.IO.StringWriter())
        {
            dt.WriteXml(sw);

            strResult = sw.ToString();
        }


        return strResult;
    }


    /// <summary>
    /// Returns three counts among employees with active=1: index 0 counts all of them, index 1
    /// counts the unblocked ones with both validity values, and index 2 counts the blocked ones.
    /// The array has five slots, and indexes 3 and 4 stay null.
    /// </summary>
    [WebMethod]
    public string[] TimeZone_UserCountLists(string loginname, string username)
    {
        string[] strResult = new string[5];
        string strConnectionString = "";

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {

            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());
        }

        try
        {
            Database.ExecuteText(strConnectionString, " alter table Mst_Employee add ActiveFlag int");
            Database.ExecuteText(strConnectionString, " update Mst_Employee  set ActiveFlag=1 where ActiveFlag is Null ");
        }
        catch (Exception ex)
        {

        }

        DataTable dt = Database.ExecuteTextDataTable(strConnectionString, "select count(*) as data1 FROM Mst_Employee WHERE active=1");

    
        DataTable dt2 = Database.ExecuteTextDataTable(strConnectionString, "select count(*) as data2 FROM Mst_Employee WHERE ActiveFlag=1 and  len(Validitystart)>7 and len(Validityend)>7 and active=1");
       
        DataTable dt3 = Database.ExecuteTextDataTable(strConnectionString, "select count(*) data3 FROM Mst_Employee WHERE ActiveFlag=0 and active=1");
        // Each count query returns exactly one row, so reading Rows[0] here cannot fail for lack
        // of rows.
        strResult[0] = dt.Rows[0]["data1"].ToString();
        strResult[1] = dt2.Rows[0]["data2"].ToString();
        strResult[2] = dt3.Rows[0]["data3"].ToString();


        return strResult;
    }


    /// <summary>
    /// Posts a data-only message to the URL held in "FcmUrl", authorized with the
    /// "Firebasekeyandroid" value, and returns the response body. Errors are not caught:
    /// GetResponse throws WebException on an error status, so the initial "-1" is never returned.
    /// </summary>
    public static string SendNotificationFromFirebaseCloudPhoto(string message, string deviceId, string title, string add, string photo, string user_id = "userid")
    {
        string result = "-1";
        var webAddr = System.Configuration.ConfigurationManager.ConnectionStrings["FcmUrl"].ConnectionString;



        var httpWebRequest = (HttpWebRequest)WebRequest.Create(webAddr);
        httpWebRequest.ContentType = "application/json";
        string firbasekey = System.Configuration.ConfigurationManager.ConnectionStrings["Firebasekeyandroid"].ConnectionString;
        httpWebRequest.Headers.Add(string.Format("Authorization: key={0}", firbasekey.Trim()));
        httpWebRequest.Method = "POST";


        // The anonymous object is serialized by Json.NET, which escapes the text values. image and
        // payload are sent as empty strings.
        var notification = new { to = deviceId, data = new { message = message, is_background = false, title = title, user_id = user_id, image = "", location = add, content_available = 1, payload = "" } };

        string NotificationToSend = Newtonsoft.Json.JsonConvert.SerializeObject(notification);
        // The body must be written and the stream closed, here through the using block, before
        // GetResponse is called.
        using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
        {
            streamWriter.Write(NotificationToSend);
            streamWriter.Flush();
        }

        var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
        {
            result = streamReader.ReadToEnd();

        }

        return result;
    } //send Notification




    /// <summary>
    /// The iOS variant uses the "Firebasekeyios" key and a hand-built JSON body that has both a
    /// data block and a notification block with the default sound. As in the Android helper, the
    /// response body is returned and exceptions reach the caller.
    /// </summary>
    public static string SendNotificationFromFirebaseCloudtoIOSPhoto(string message, string deviceId, string title, string add, string photo, string user_id = "userid")
    {
        string result = "-1";
        var webAddr = System.Configuration.ConfigurationManager.ConnectionStrings["FcmUrl"].ConnectionString;



        var httpWebRequest = (HttpWebRequest)WebRequest.Create(webAddr);
        httpWebRequest.ContentType = "application/json";
        string firbasekeyios = System.Configuration.ConfigurationManager.ConnectionStrings["Firebasekeyios"].ConnectionString;
        httpWebRequest.Headers.Add(string.Format("Authorization: key={0}", firbasekeyios.Trim()));

        httpWebRequest.Method = "POST";


        // Values are concatenated as raw text, so they must not contain quotes or backslashes. The
        // "to" field and each data value get a "/" prefix: a title "T" appears as "/T" in data but
        // as "T" in notification, and is_background becomes "/False".
        string json = "{\"to\":\"/" + deviceId + "\",\"data\": {\"title\": \"/" + title + "\",\"is_background\":\"/" + false + "\",\"message\":\"/" + message + "\",\"user_id\":\"/" + user_id + "\",\"image\":\"/\",\"location\":\"/" + add + "\"},\"notification\":{ \"title\": \"" + title + "\",\"text\": \"" + message + "\",\"sound\":\"default\" } }";

        using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
        {
            streamWriter.Write(json);
            streamWriter.Flush();
        }

        var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
        {
            result = streamReader.ReadToEnd();

        }

        return result;
    } //send Notification


    /// <summary>
    /// Deletes every row of tblEnroll for the selected connection and returns "Data Deleted"
    /// without checking the outcome.
    /// </summary>
    [WebMethod]
    public string DeleteFingerDB(string loginname)
    {
        string strResult = "";
        string strConnectionString = "";

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {

            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());
        }
        Database.ExecuteTextDataTable(strConnectionString, "Delete from tblEnroll");

        strResult = "Data Deleted";

        return strResult;
    }


    /// <summary>
    /// Reports whether WebSocketLoader currently holds a session for DeviceID. The not-connected
    /// text ends with a space, so clients should not compare it exactly with "Device Not
    /// Connected".
    /// </summary>
    [WebMethod]
    public string connectT52(string DeviceID) 
    {
       string strResult="Device Not Connected";

        SuperWebSocket.WebSocketSession s = WebSocketLoader.GetSessionByID(DeviceID);
        s = WebSocketLoader.GetSessionByID(DeviceID);
         if(s==null){
             strResult = "Device Not Connected ";
         }
         else {
               strResult = "Device Connected"; 
         }
        
        return strResult;
    }

    /// <summary>
    /// Asks the device with this serial to clear its users, waits 4 seconds and returns a fixed
    /// text. No database is touched.
    /// </summary>
    [WebMethod]
    public string Clearuser52(string loginname, string username,string srno) {
        string strResult = "";
        string srno1 = srno;
        WebSocketLoader.cleanuser(srno1);

        System.Threading.Thread.Sleep(4000);

        strResult = "All user Clear";

        return strResult;
    }

    /// <summary>
    /// Asks the device to clear its logs, waits 2 seconds and returns a fixed text.
    /// </summary>
    [WebMethod]
    public string ClearLog52(string loginname, string username,string srno) {
        string strResult = "";
        string srno1 = srno;
        WebSocketLoader.cleanlog(srno1);
        System.Threading.Thread.Sleep(2000);
        strResult = "All Log Clear from Device";

        return strResult;
    }

    /// <summary>
    /// Deletes one enrollment from the device. A non-numeric enrollno makes int.Parse throw out of
    /// the web method. backupno is passed through unchanged, and the reply comes after a 2.5-second
    /// wait.
    /// </summary>
    [WebMethod]
    public string DeleteEnrollT52(string loginname, string username, string srno, string enrollno, int backupno) {
        string strResult = "";
        string srno1 = srno;
        WebSocketLoader.deleteuser(srno1, int.Parse(enrollno), backupno);
        System.Threading.Thread.Sleep(2500);
        

        strResult = "Enroll Delete";

        return strResult;
    }

    /// <summary>
    /// Returns tblEnroll as strings: index 0 holds the row count, and each following entry is
    /// "enroll,finger". STR pads each number to width 10, so enroll 12 and finger 3 give "
    /// 12,         3". An empty table gives just {"0"}.
    /// </summary>
    [WebMethod]
    public string[]  loadEnrollT52(string loginname, string username, string srno) {
        string[] strResult;
        string strConnectionString = "";

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {
            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());

        }

        // tempconstr is set on the Database type itself, so the value is shared by all requests in
        // the application, not just this call.
        Database.tempconstr = strConnectionString;

        DataTable dt = Database.ExecuteTextDataTable(strConnectionString, "Select STR(EnrollNumber)+',' +STR(FingerNumber) as Data1 from tblEnroll Order by EnrollNumber");

        dt.TableName = "jdoe";
        // The array has one extra slot for the leading count, which is why each row i is stored at
        // i+1.
        strResult = new string[dt.Rows.Count + 1];
        strResult[0] = dt.Rows.Count.ToString();
        for (int i = 0; i <= dt.Rows.Count - 1; i++)
        {

            strResult[i + 1] = dt.Rows[i]["Data1"].ToString();

        }

        return strResult;
    }



    /// <summary>
    /// Asks the device for all its users, sleeps 6 seconds, then returns tblEnroll in the same
    /// count-then-"enroll,finger" layout as loadEnrollT52. The result shows whatever the table
    /// holds when the pause ends.
    /// </summary>
    [WebMethod]
    public string[] DownloadAllEnrollT52(string loginname, string username, string srno) {
        string[] strResult;
        string strConnectionString = "";
        string srno1 = srno;
        WebSocketLoader.getallusers(srno1);
        System.Threading.Thread.Sleep(6000);

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {
            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());

        }

        DataTable dt = Database.ExecuteTextDataTable(strConnectionString, "Select STR(EnrollNumber)+',' +STR(FingerNumber) as Data1 from tblEnroll Order by EnrollNumber");

        dt.TableName = "jdoe";
        strResult = new string[dt.Rows.Count + 1];
        strResult[0] = dt.Rows.Count.ToString();
        for (int i = 0; i <= dt.Rows.Count - 1; i++)
        {

            strResult[i + 1] = dt.Rows[i]["Data1"].ToString();

        }

        return strResult;
    }


    /// <summary>
    /// Sends fingerprint templates from tblEnroll to the device. type "All" sends every row, and
    /// any other value is read as "enroll,finger" and sends that one row.
    /// </summary>
    [WebMethod]
    public string uploadEnrollT52(string loginname, string username,string srno, string type)
    {
        string strResult;
        string strConnectionString = "";

        if (loginname == "5550100100")
        {
            strConnectionString = setcon();
        }
        else
        {
            strConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            strConnectionString = WithLoginName(strConnectionString, loginname.Trim());
        }

        string srno1 = srno;
        strResult = "";
        if (type.Trim() == "All") {
            DataTable dt = Database.ExecuteTextDataTable(strConnectionString,"Select * from tblEnroll order by EnrollNumber");
            // Every row is followed by a 5-second sleep, so 100 rows keep the request open for
            // about 500 seconds. An empty table returns "".
            for (int i = 0; i < dt.Rows.Count; i++) {
                WebSocketLoader.setfp(srno1, int.Parse(dt.Rows[i]["EnrollNumber"].ToString()), int.Parse(dt.Rows[i]["FingerNumber"].ToString()), 0, dt.Rows[i]["FpData"].ToString());
                System.Threading.Thread.Sleep(5000);
                strResult = "Finger uploaded";
            }
        }
        else {
            // "7, 2" selects EnrollNumber=7 and FingerNumber=2. A missing part, a non-numeric part
            // or no matching row throws, because this branch has no try.
            string[] arrlist=null;
            arrlist = type.Split(',');
            DataTable dt = Database.ExecuteTextDataTable(strConnectionString, "Select * from tblEnroll where EnrollNumber=" + int.Parse(arrlist[0].Trim()) + "  and  FingerNumber=" + int.Parse(arrlist[1].Trim()));

            WebSocketLoader.setfp(srno1, int.Parse(dt.Rows[0]["EnrollNumber"].ToString()),int.Parse(dt.Rows[0]["FingerNumber"].ToString()),0,dt.Rows[0]["FpData"].ToString());
             System.Threading.Thread.Sleep(100);
            strResult="Finger uploaded";
        }

        return strResult;
    }


    /// <summary>
    /// Asks the device to clear its administrators and waits 15 seconds before replying, the
    /// longest pause of these commands.
    /// </summary>
    [WebMethod]
    public string RemoveAdmint52(string loginname, string username,string srno) {
        string strResult = "";
        string srno1 = srno;
        WebSocketLoader.cleanadmin(srno1);
        System.Threading.Thread.Sleep(15000);

        strResult = "Admin Remove Done";

        return strResult;
    }

    /// <summary>
    /// Opens a door on the device. A blank doorno is sent as "", and any other value is trimmed
    /// first. A null doorno throws at Trim. The reply comes after a 6-second wait.
    /// </summary>
    [WebMethod]
    public string OpenDoorT52(string loginname, string username,string srno,string gateno,string doorno) {
        string strResult = "";
        string srno1 = srno;
        if (doorno.Trim() == "") {
            WebSocketLoader.opendoor(srno1, "");
        }
        else
        {
            WebSocketLoader.opendoor(srno1, doorno.Trim());
        }
        System.Threading.Thread.Sleep(6000);

        strResult = "Door open";

        return strResult;
    }

}
