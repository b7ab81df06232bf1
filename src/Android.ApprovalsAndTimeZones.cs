/*
 * Web methods for the mobile client that approve pending GPS punches and leave applications, build
 * a gate in/out access report, read and write day and week time-zone rows, list controller devices
 * and report whether a device has a live WebSocket session. Each method first picks its connection
 * string. A fixed loginname value uses setcon(). Any other value takes the SqlConnFkWeb entry and
 * passes it through WithLoginName. All SQL runs through Database.ExecuteText or
 * Database.ExecuteTextDataTable. Report-style methods name a DataTable "reportdata", serialize it
 * with WriteXml into a StringWriter and return the XML text.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using log4net;
using System.Web.Services;
using System.IO;
using DoNetDrive.Protocol.Door;
using SuperWebSocket;
using DoNetDrive.Protocol.Door.Packet;


public partial class Android : System.Web.Services.WebService
{

    /// <summary>
    /// Rebuilds a connection string, replacing the token selmeliowebuser with loginName in any
    /// value that contains it. For example, "Initial Catalog=selmeliowebuser" with loginName "acme"
    /// becomes "Initial Catalog=acme". Values without the token are left as they are. The result is
    /// the builder's re-serialized string, so key spelling and order may differ from the input.
    /// </summary>
    private static string WithLoginName(string connectionString, string loginName)
    {
        DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
        builder.ConnectionString = connectionString;
        // The keys are copied into a list first, so the builder's values can be reassigned inside
        // the loop without enumerating the live key collection.
        foreach (string key in builder.Keys.Cast<string>().ToList())
        {
            string value = Convert.ToString(builder[key]);
            if (value.Contains("selmeliowebuser"))
            {
                builder[key] = value.Replace("selmeliowebuser", loginName);
            }
        }
        return builder.ConnectionString;
    }

    [WebMethod]
    public string Approved_Gps(string loginname, string username, int punchid, int status)
    {
        string returnvalue = "";


        string connectionString = "";
        // Every method in this class repeats this selection. Only the exact fixed loginname goes
        // to setcon(); other login names are trimmed before they are substituted into the
        // configured string.
        if (loginname == "5550100100")
        {
            connectionString = setcon();
        }
        else
        {
            connectionString = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connectionString = WithLoginName(connectionString, loginname.Trim());

        }

        int pid = Convert.ToInt32(punchid);

        // Status 1 copies the pending punch into Tran_MachineRawPunch as IsManual 'G' on machine
        // '1'. It then recalculates that day's attendance for the card's employee and sets temp2=1
        // on the pending row. "Gps Punch Approved" is returned even when no pending row has that
        // id.
        if (status == 1)
        {
            DataTable dt_GetPunchdata = Database.ExecuteTextDataTable(connectionString, " Select *  from Tran_ManualPunch_loc Where id=" + pid + "");
            if (dt_GetPunchdata.Rows.Count > 0)
            {
                try
                {
                    Database.ExecuteText(connectionString, "Insert into  Tran_MachineRawPunch(cardno,Punchdatetime,p_Day,IsManual,MachineNo) VAlues('" + dt_GetPunchdata.Rows[0]["Cardno"].ToString() + "','" + dt_GetPunchdata.Rows[0]["PunchDatetime"].ToString() + "','N','G','1')");

                    DataTable rec = Database.ExecuteTextDataTable(connectionString, "Select  * from  Dbo.Mst_Employee where  cardno='" + dt_GetPunchdata.Rows[0]["Cardno"].ToString() + "'");

                    // Attendance is recomputed only when the card number matches an employee. The
                    // inner try lets the temp2 update still run if the calculation throws.
                    if (rec.Rows.Count > 0)
                    {
                        try
                        {
                            DateTime dtPunch = DateTime.Parse(dt_GetPunchdata.Rows[0]["PunchDatetime"].ToString());
                            // The duty register is generated first, then attendance is calculated
                            // over the same one-day range, from dtPunch to dtPunch. The Sms_Api
                            // table and the shift list ordered by shiftcode are loaded fresh and
                            // passed as arguments.
                            AttendanceCalculation.GenerateDutyRegister(int.Parse(rec.Rows[0]["Empid"].ToString()), dtPunch, dtPunch, connectionString);
                            DataTable dt_EmployeeList = Database.ExecuteTextDataTable(connectionString, "Select * from  Sms_Api");
                            DataTable dt_Shiftlist = Database.ExecuteTextDataTable(connectionString, "Select * from mst_shift order by shiftcode");
                            AttendanceCalculation.CalculateAttendanceFast(int.Parse(rec.Rows[0]["Empid"].ToString()), dtPunch, dtPunch, connectionString, dt_Shiftlist, dt_EmployeeList, 0);

                        }
                        catch (Exception E)
                        {

                        }
                    }

                    Database.ExecuteText(connectionString, " Update Tran_ManualPunch_loc Set temp2=1  Where id=" + pid + "");

                }
                catch (Exception e)
                {
                }

            }

            returnvalue = "Gps Punch Approved";
        }


        // Status 0 deletes the pending GPS punch outright. A status other than 0 or 1 changes
        // nothing and returns an empty string.
        if (status == 0)
        {

            Database.ExecuteText(connectionString, " Delete from Tran_ManualPunch_loc Where id=" + pid + "");
            returnvalue = "Gps Punch Deleted";
        }
        return returnvalue;
    }




    /// <summary>
    /// Returns unapproved leave applications whose ApprovedBy is 1, for employees in the branches
    /// listed in the user's Branch_per, newest Fromdate first. Returns null when username matches
    /// no Mst_user row.
    /// </summary>
    [WebMethod]
    public DataTable leaveApplicationlist(string loginname, string username)
    {
        DataTable dt = null;

        string connectionString = "";
        if (loginname == "5550100100")
        {
            connectionString = setcon();
        }
        else
        {
            connectionString = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connectionString = WithLoginName(connectionString, loginname.Trim());

        }

        DataTable dtuser = Database.ExecuteTextDataTable(connectionString, "Select * from  Mst_user Where  User_Login_Id='" + EscapeSql(username.Trim()) + "'");

        if (dtuser.Rows.Count > 0)
        {

            string branchid = dtuser.Rows[0]["Branch_per"].ToString();

            // Branch_per is a comma-separated id list that is placed directly inside IN (...). A
            // trailing comma is dropped, so "1,2," becomes "1,2". An empty Branch_per makes the
            // index Length-1 equal -1, which throws.
            char ch = branchid[branchid.Length - 1];

            if (ch.ToString() == ",")
            {
                branchid = branchid.Remove(branchid.Length - 1);

            }

            dt = Database.ExecuteTextDataTable(connectionString, "select Rwid,e.EmpName,l.Fromdate,convert(char(10),l.todate,103) as todate ,convert(char(10),l.Fromdate,103) as ApplicationDate ,l.ApprovedStatus,    (select Dept_name  from  Mst_Department where Mst_Department.deptid=e.deptid)as Dept_name,    l.Todate,l.Reason,c.LTypeName,l.Dur1,l.Dur2,l.Dur3,l.Dur4,l.ApprovedStatus,l.ApprovedBy   from  Mst_LeaveApplication l,mst_Employee e ,Mst_LeaveType c where l.Empid=e.empid  and c.LeaveTypeiD=l.leaveid and  l.ApprovedBy=1  and  ApprovedStatus='UnApproved' And e.Branchid in (" + branchid + ") order BY Fromdate     Desc ");

            // A DataTable returned from a web method needs a table name to be serialized.
            dt.TableName = "ss";

        }

        return dt;




    }







    /// <summary>
    /// Status 1 approves the leave and notifies the employee. Status 0 marks it UnApproved,
    /// notifies only when adminnotification is "1", and then deletes the row. Status 2 deletes the
    /// row silently. Any other status does nothing and returns "".
    /// </summary>
    [WebMethod]
    public string ApprovedLeave(string loginname, string username, int leaveid, int status)
    {

        string returnvalue = "";

        string connectionString = "";
        if (loginname == "5550100100")
        {
            connectionString = setcon();
        }
        else
        {
            connectionString = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connectionString = WithLoginName(connectionString, loginname.Trim());

        }






        string approve = "Approved";
        if (status == 1)
        {

            approve = "Approved";
            returnvalue = "Approved";


            Database.ExecuteText(connectionString, "update  Mst_LeaveApplication set     [ApprovedStatus]='" + approve + "', [ApprovedDate]=GetDate()   where [RwId] =" + leaveid + "");

            // Joins the employee to the leave row to get the dates, the device token, the device
            // type and EmpCode for the notification.
            DataTable dtnotification = Database.ExecuteTextDataTable(connectionString, " select * from mst_employee a inner join  Mst_LeaveApplication b on a.empid=b.empid where b.rwid=" + leaveid + "");
            if (dtnotification.Rows.Count > 0)
            {
                string message = "Your Leave is  Approved from: " + DateTime.Parse(dtnotification.Rows[0]["Fromdate"].ToString()).ToShortDateString() + " To: " + DateTime.Parse(dtnotification.Rows[0]["Todate"].ToString()).ToShortDateString();

                // Type "1" sends the Android notification through the delegate's BeginInvoke,
                // without waiting and with no callback. Type "2" calls the iOS sender
                // synchronously. Any other type sends nothing.
                if (dtnotification.Rows[0]["type"].ToString() == "1")
                {

                    CommonFunctions.mymethodandroid objMyMethod1 = new CommonFunctions.mymethodandroid(CommonFunctions.SendNotificationFromFirebaseCloud);

                    objMyMethod1.BeginInvoke(message, dtnotification.Rows[0]["DeviceToken"].ToString(), "Leave Approved", 0, "", dtnotification.Rows[0]["EmpCode"].ToString(), null, null);

                }

                if (dtnotification.Rows[0]["type"].ToString() == "2")
                {
                    CommonFunctions.SendNotificationFromFirebaseCloudtoIOS(message, dtnotification.Rows[0]["DeviceToken"].ToString(), "Leave Approved", 0, "", dtnotification.Rows[0]["EmpCode"].ToString());
                }


            }


        }
        if (status == 0)
        {
            approve = "UnApproved";

            returnvalue = "UnApproved";


            DataTable dtdetail = Database.ExecuteTextDataTable(connectionString, " select * from mst_employee a inner join  Mst_LeaveApplication b on a.empid=b.empid where b.rwid=" + leaveid + "");


            // The status is updated first and the row is then deleted, so the UnApproved value
            // does not remain in Mst_LeaveApplication.
            Database.ExecuteText(connectionString, "update  Mst_LeaveApplication set     [ApprovedStatus]='" + approve + "', [ApprovedDate]=GetDate()   where [RwId] =" + leaveid + "");

            Database.ExecuteText(connectionString, "Delete  from   Mst_LeaveApplication    where [RwId] =" + leaveid + "");


            // Unlike the approval path, the rejection notice is sent only when the employee row's
            // adminnotification column is "1".
            if (dtdetail.Rows.Count > 0 && dtdetail.Rows[0]["adminnotification"].ToString() == "1")
            {
                string message = "Your Leave is  Unapproved from: " + DateTime.Parse(dtdetail.Rows[0]["Fromdate"].ToString()).ToShortDateString() + " To: " + DateTime.Parse(dtdetail.Rows[0]["Todate"].ToString()).ToShortDateString();

                if (dtdetail.Rows[0]["type"].ToString() == "1")
                {

                    CommonFunctions.mymethodandroid objMyMethod1 = new CommonFunctions.mymethodandroid(CommonFunctions.SendNotificationFromFirebaseCloud);

                    objMyMethod1.BeginInvoke(message, dtdetail.Rows[0]["DeviceToken"].ToString(), "Leave Unapproved", 0, "", dtdetail.Rows[0]["EmpCode"].ToString(), null, null);
                }

                if (dtdetail.Rows[0]["type"].ToString() == "2")
                {
                    CommonFunctions.SendNotificationFromFirebaseCloudtoIOS(message, dtdetail.Rows[0]["DeviceToken"].ToString(), "Leave Unapproved", 0, "", dtdetail.Rows[0]["EmpCode"].ToString());
                }



            }

        }

        if (status == 2)
        {
            approve = "Delete";
            returnvalue = "Delete";



            Database.ExecuteText(connectionString, "Delete  from   Mst_LeaveApplication    where [RwId] =" + leaveid + "");
        }
        return returnvalue;
    }


    /// <summary>
    /// Builds an XML report of one day's non-manual gate punches. It pairs consecutive punches of
    /// the same card into rows with In and Out times and gate names, and sets Status to "Miss
    /// Punch" or "OK". If the username is unknown, an empty table with no columns is serialized.
    /// </summary>
    [WebMethod]
    public string AccessReport(string loginname, string username, string Date1)
    {
        string outxml = "";
        string connectionString;
        DataTable dt_Gaterawpunchdata = null;
        DataTable dtPunch = new DataTable();




        string[] sDatepart;

        string d1 = Date1;

        sDatepart = (d1.Split('/'));
        // The first two '/'-separated parts are each passed through sReplicate with width 2 before
        // the date is reassembled. Date1 must have three parts, or indexing sDatepart[2] throws.
        Date1 = sReplicate(sDatepart[0].ToString(), 2) + "/" + sReplicate(sDatepart[1].ToString(), 2) + "/" + sDatepart[2].ToString() + "";

        DateTime dt11 = DateTime.Parse(Date1);

        int year = dt11.Year;



        connectionString = "";
        if (loginname == "5550100100")
        {
            connectionString = setcon();
        }
        else
        {
            connectionString = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connectionString = WithLoginName(connectionString, loginname.Trim());

        }



        DataTable dt = Database.ExecuteTextDataTable(connectionString, "Select * from Mst_User Where user_Login_Id='" + EscapeSql(username) + "'");


        #region --------------------------------------Selection Criteria--------------------------------------


        string str = Date1;

        // Swaps the first two fields to match SQL style 103 (dd/mm/yyyy); "05/03/2024" becomes
        // "03/05/2024". BETWEEN with the same string at both ends acts as an equality test on the
        // formatted date. The year from DateTime.Parse also filters the rows.
        string Date11 = str.Substring(3, 2) + "/" + str.Substring(0, 2) + "/" + str.Substring(6, 4);




        if (dt.Rows.Count > 0)
        {
            string mid = "";
            // An empty Branch_per becomes "0", so the IN list is never empty.
            if (dt.Rows[0]["Branch_per"].ToString().Trim() != "")
            {
                mid = dt.Rows[0]["Branch_per"].ToString().Trim();

                if (mid.Length == 0)
                {
                    mid = "0";
                }
            }
            else
            {
                mid = "0";
            }







            dtPunch.TableName = "dt1";

            // Columns are read back by position later: In is 4, Out is 5 and Status is 7.
            dtPunch.Columns.Add(new DataColumn("Empname", System.Type.GetType("System.String")));
            dtPunch.Columns.Add(new DataColumn("Cardno", System.Type.GetType("System.String")));
            dtPunch.Columns.Add(new DataColumn("punchdate", System.Type.GetType("System.String")));
            dtPunch.Columns.Add(new DataColumn("InGateName", System.Type.GetType("System.String")));
            dtPunch.Columns.Add(new DataColumn("In", System.Type.GetType("System.String")));
            dtPunch.Columns.Add(new DataColumn("Out", System.Type.GetType("System.String")));
            dtPunch.Columns.Add(new DataColumn("OutGateName", System.Type.GetType("System.String")));
            dtPunch.Columns.Add(new DataColumn("Status", System.Type.GetType("System.String")));
            dtPunch.Columns.Add(new DataColumn("FromDate", System.Type.GetType("System.String")));
            dtPunch.Columns.Add(new DataColumn("Todate", System.Type.GetType("System.String")));



            // The rows come ordered by punch time. machineip holds the machine's In_out direction
            // ("In", "Out" or "In/Out"), and pwd from mst_machineType1 is used as the gate name.
            dt_Gaterawpunchdata = Database.ExecuteTextDataTable(connectionString, "select  tran_machinerawpunchid, convert(char(10),punchdatetime,103) as punchdate,m.pwd, (select In_out from mst_machineType1  where  Machineno=t.machineno) as machineip, convert(char(5),punchdatetime,108) as punchTime,e.empname,e.empcode,e.cardno,dept_name,(select machineno from  tran_machinerawpunch where tran_machinerawpunchid=t.tran_machinerawpunchid) as Machineno from tran_machinerawpunch t,Mst_employee e,mst_department d ,mst_machineType1 m where  t.Machineno=m.machineno and  e.cardno=t.cardno and e.deptid=d.deptid    and convert(char(10),punchdatetime,103) Between '" + Date11.Trim() + "' and  '" + Date11.Trim() + "' and  year(punchdatetime)=" + year + "   and ismanual='N' and e.branchId in(" + mid + ") order by   punchdatetime ");

            if (dt_Gaterawpunchdata.Rows.Count > 0)
            {
                if (dt_Gaterawpunchdata.Rows.Count > 0)
                {
                    // The loop steps by 2 to consume a pair of rows. Each branch subtracts 1 when
                    // it used only one row, so the next pass starts at the following row. Trace
                    // In(A), Out(A), In(B), In(B): i=0 pairs rows 0 and 1. At i=2 the next row is
                    // not an Out, so i becomes 1 and then 3. Row 3 has no next row, so reading
                    // Rows[4] throws and the catch adds the partial row. i becomes 5 and the loop
                    // ends.
                    for (int i = 0; i <= dt_Gaterawpunchdata.Rows.Count; i = (i + 2))
                    {
                        if (i > dt_Gaterawpunchdata.Rows.Count)
                        {
                            break;
                        }

                        DataRow dr_In_OutPunch1 = dtPunch.NewRow();
                        // When i lands exactly on Rows.Count, reading Rows[i] throws, and this
                        // catch ends the loop without adding a row.
                        try
                        {
                            dr_In_OutPunch1["Empname"] = dt_Gaterawpunchdata.Rows[i]["Empname"].ToString();
                        }
                        catch (Exception ex)
                        {
                            break;
                        }
                        dr_In_OutPunch1["Cardno"] = dt_Gaterawpunchdata.Rows[i]["Cardno"].ToString();
                        try
                        {
                            if (dt_Gaterawpunchdata.Rows[i]["machineip"].ToString().Trim() == "In")
                            {
                                dr_In_OutPunch1["In"] = dt_Gaterawpunchdata.Rows[i]["punchTime"].ToString();
                                dr_In_OutPunch1["punchdate"] = dt_Gaterawpunchdata.Rows[i]["punchdate"].ToString();

                                dr_In_OutPunch1["InGateName"] = dt_Gaterawpunchdata.Rows[i]["pwd"].ToString();
                                // An In followed by an Out of the same card fills both halves.
                                // punchdate is overwritten with the Out punch's date.
                                if (dt_Gaterawpunchdata.Rows[i]["Cardno"].ToString() == dt_Gaterawpunchdata.Rows[i + 1]["Cardno"].ToString() && dt_Gaterawpunchdata.Rows[i + 1]["machineip"].ToString().Trim() == "Out")
                                {
                                    dr_In_OutPunch1["out"] = dt_Gaterawpunchdata.Rows[i + 1]["punchTime"].ToString();
                                    dr_In_OutPunch1["punchdate"] = dt_Gaterawpunchdata.Rows[i + 1]["punchdate"].ToString();
                                    dr_In_OutPunch1["OutGateName"] = dt_Gaterawpunchdata.Rows[i + 1]["pwd"].ToString();

                                }
                                try
                                {
                                    if (!(dt_Gaterawpunchdata.Rows[i]["Cardno"].ToString() == dt_Gaterawpunchdata.Rows[i + 1]["Cardno"].ToString() && dt_Gaterawpunchdata.Rows[i + 1]["machineip"].ToString().Trim() == "Out"))
                                    {
                                        i = (i - 1);
                                    }
                                }
                                catch (Exception ex2) { }

                            }
                            else if (dt_Gaterawpunchdata.Rows[i]["machineip"].ToString().Trim() == "Out")
                            {
                                dr_In_OutPunch1["out"] = dt_Gaterawpunchdata.Rows[i]["punchTime"].ToString();
                                dr_In_OutPunch1["punchdate"] = dt_Gaterawpunchdata.Rows[i]["punchdate"].ToString();
                                dr_In_OutPunch1["OutGateName"] = dt_Gaterawpunchdata.Rows[i]["pwd"].ToString();
                                try
                                {

                                    if (dt_Gaterawpunchdata.Rows[i]["machineip"].ToString().Trim() == "Out" && dt_Gaterawpunchdata.Rows[i + 1]["machineip"].ToString().Trim() == "Out")
                                    {
                                        i = (i - 1);
                                    }
                                }
                                catch (Exception ex2) { }
                                if (i + 1 < dt_Gaterawpunchdata.Rows.Count && dt_Gaterawpunchdata.Rows[i + 1]["machineip"].ToString().Trim() != "Out")
                                {
                                    i = (i - 1);
                                }

                            }
                            else if (dt_Gaterawpunchdata.Rows[i]["machineip"].ToString().Trim() == "In/Out")
                            {
                                dr_In_OutPunch1["In"] = dt_Gaterawpunchdata.Rows[i]["punchTime"].ToString();
                                dr_In_OutPunch1["punchdate"] = dt_Gaterawpunchdata.Rows[i]["punchdate"].ToString();
                                dr_In_OutPunch1["InGateName"] = dt_Gaterawpunchdata.Rows[i]["pwd"].ToString();
                                // An In/Out device pairs with the next row whenever the card
                                // matches, whatever that row's direction.
                                if (dt_Gaterawpunchdata.Rows[i]["Cardno"].ToString() == dt_Gaterawpunchdata.Rows[i + 1]["Cardno"].ToString())
                                {
                                    dr_In_OutPunch1["out"] = dt_Gaterawpunchdata.Rows[i + 1]["punchTime"].ToString();
                                    dr_In_OutPunch1["punchdate"] = dt_Gaterawpunchdata.Rows[i + 1]["punchdate"].ToString();
                                    dr_In_OutPunch1["OutGateName"] = dt_Gaterawpunchdata.Rows[i + 1]["pwd"].ToString();

                                }
                                else
                                {
                                    i = (i - 1);
                                }
                            }
                            // Both date columns hold the server's current date, not the requested
                            // report date.
                            dr_In_OutPunch1["fromDate"] = DateTime.Now.ToString("dd/MM/yyyy");
                            dr_In_OutPunch1["todate"] = DateTime.Now.ToString("dd/MM/yyyy");



                            dtPunch.Rows.Add(dr_In_OutPunch1);
                        }
                        catch
                        {

                            // Any exception while filling a row still adds whatever was filled so
                            // far. This is how a trailing unpaired In reaches the report.
                            dtPunch.Rows.Add(dr_In_OutPunch1);
                        }
                    }
                }



                if (dtPunch.Rows.Count > 0)
                {
                    for (int i = 0; i < dtPunch.Rows.Count; i = (i + 1))
                    {
                        try
                        {
                            // A row missing either the In time (column 4) or the Out time (column
                            // 5) is marked as a miss punch.
                            if (dtPunch.Rows[i][4].ToString() == "" || dtPunch.Rows[i][5].ToString() == "")
                            {
                                dtPunch.Rows[i][7] = "Miss Punch";
                            }
                            else
                            {
                                dtPunch.Rows[i][7] = "OK";
                            }
                        }
                        catch (Exception ex) { }

                    }
                }








            }








        }

        #endregion


        #region Export xml from Dataset






        dtPunch.TableName = "reportdata";
        dtPunch.TableName = "reportdata";








        // The writer is disposed in the finally block, so the XML text is captured before disposal
        // even if WriteXml throws.
        StringWriter writer = new StringWriter();

        try
        {
            dtPunch.WriteXml(writer);

            outxml = writer.ToString();
        }
        finally
        {
            if (writer != null)
                ((IDisposable)writer).Dispose();
        }


        #endregion
        return outxml;



    }



    /// <summary>
    /// Returns one TimeZone row as XML. If the zone id has no row, one is first inserted with all
    /// ten times set to '00:00' and read back, so the caller gets a row.
    /// </summary>
    [WebMethod]
    public string TimeZone_Get(string loginname, string username, int TimeZoneId)
    {
        string outxml = "";

        DataTable dt = null;




        string connectionString = "";
        if (loginname == "5550100100")
        {
            connectionString = setcon();
        }
        else
        {
            connectionString = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connectionString = WithLoginName(connectionString, loginname.Trim());

        }


        dt = Database.ExecuteTextDataTable(connectionString, "SELECT [Tz],[StartTime1],[EndTime1],[StartTime2],[EndTime2],[StartTime3],[EndTime3],[StartTime4],[EndTime4],[StartTime5],[EndTime5]  FROM [dbo].[TimeZone] Where tz=" + TimeZoneId + "");


        if (dt.Rows.Count <= 0)
        {
            Database.ExecuteText(connectionString, "Insert into TimeZone(tz,StartTime1,EndTime1,StartTime2,EndTime2,StartTime3,EndTime3,StartTime4,EndTime4,StartTime5,EndTime5)  Values(" + TimeZoneId + ",'00:00','00:00','00:00','00:00','00:00','00:00','00:00','00:00','00:00','00:00')");

            dt = Database.ExecuteTextDataTable(connectionString, "SELECT [Tz],[StartTime1],[EndTime1],[StartTime2],[EndTime2],[StartTime3],[EndTime3],[StartTime4],[EndTime4],[StartTime5],[EndTime5]  FROM [dbo].[TimeZone] Where tz=" + TimeZoneId + "");
        }


        dt.TableName = "reportdata";
        dt.TableName = "reportdata";








        StringWriter writer = new StringWriter();

        try
        {
            dt.WriteXml(writer);

            outxml = writer.ToString();
        }
        finally
        {
            if (writer != null)
                ((IDisposable)writer).Dispose();
        }




        return outxml;


    }

    /// <summary>
    /// Saves a day time zone with five start/end windows. Empty strings default to '00:00'. The row
    /// is replaced by delete followed by insert, so this works whether or not the zone already
    /// existed.
    /// </summary>
    [WebMethod]
    public string[] TimeZone_Save(string loginname, string username, int TimeZoneId, string StartTime1, string EndTime1, string StartTime2, string EndTime2, string StartTime3, string EndTime3, string StartTime4, string EndTime4, string StartTime5, string EndTime5)
    {
        string[] sstr = new string[1];


        string connectionString = "";
        if (loginname == "5550100100")
        {
            connectionString = setcon();
        }
        else
        {
            connectionString = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connectionString = WithLoginName(connectionString, loginname.Trim());

        }


        #region TimeZone setting

        if (StartTime1 == "")
        {
            StartTime1 = "00:00";
        }
        if (EndTime1 == "")
        {
            EndTime1 = "00:00";
        }
        if (StartTime2 == "")
        {
            StartTime2 = "00:00";
        }
        if (EndTime2 == "")
        {
            EndTime2 = "00:00";
        }
        if (StartTime3 == "")
        {
            StartTime3 = "00:00";
        }
        if (EndTime3 == "")
        {
            EndTime3 = "00:00";
        }
        if (StartTime4 == "")
        {
            StartTime4 = "00:00";
        }
        if (EndTime4 == "")
        {
            EndTime4 = "00:00";
        }
        if (StartTime5 == "")
        {
            StartTime5 = "00:00";
        }
        if (EndTime5 == "")
        {
            EndTime5 = "00:00";
        }
        // The delete and the insert are separate calls with no shared transaction.
        Database.ExecuteText(connectionString, "Delete from  TimeZone Where tz=" + TimeZoneId + "");

        Database.ExecuteText(connectionString, "Insert into TimeZone(tz,StartTime1,EndTime1,StartTime2,EndTime2,StartTime3,EndTime3,StartTime4,EndTime4,StartTime5,EndTime5)  Values(" + TimeZoneId + ",'" + EscapeSql(StartTime1) + "','" + EscapeSql(EndTime1) + "','" + EscapeSql(StartTime2) + "','" + EscapeSql(EndTime2) + "','" + EscapeSql(StartTime3) + "','" + EscapeSql(EndTime3) + "','" + EscapeSql(StartTime4) + "','" + EscapeSql(EndTime4) + "','" + EscapeSql(StartTime5) + "','" + EscapeSql(EndTime5) + "')");
        #endregion

        sstr[0] = "Day Time Zone Save Successfully";




        return sstr;
    }


    /// <summary>
    /// Returns the week time-zone row. A missing row is first created with every day set to '1'. An
    /// empty day sent to WeekTimeZone_Save is stored as '0' instead.
    /// </summary>
    [WebMethod]
    public string WeekTimeZone_Get(string loginname, string username, int WeekTimeZoneId)
    {
        string outxml = "";
        DataTable dt = null;


        string connectionString = "";
        if (loginname == "5550100100")
        {
            connectionString = setcon();
        }
        else
        {
            connectionString = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connectionString = WithLoginName(connectionString, loginname.Trim());

        }

        dt = Database.ExecuteTextDataTable(connectionString, "SELECT [Tz]      ,[sun]      ,[mon]      ,[tue]      ,[wed]      ,[thu]      ,[fri]      ,[sat]  FROM [dbo].[WeekTimeZone] Where Tz=" + WeekTimeZoneId + "");


        if (dt.Rows.Count <= 0)
        {
            Database.ExecuteText(connectionString, "Insert into WeekTimeZone(tz,sun,mon,tue,wed,thu,fri,sat)  Values(" + WeekTimeZoneId + ",'1','1','1','1','1','1','1')");

            dt = Database.ExecuteTextDataTable(connectionString, "SELECT [Tz]      ,[sun]      ,[mon]      ,[tue]      ,[wed]      ,[thu]      ,[fri]      ,[sat]  FROM [dbo].[WeekTimeZone] Where Tz=" + WeekTimeZoneId + "");
        }

        dt.TableName = "reportdata";
        dt.TableName = "reportdata";








        StringWriter writer = new StringWriter();

        try
        {
            dt.WriteXml(writer);

            outxml = writer.ToString();
        }
        finally
        {
            if (writer != null)
                ((IDisposable)writer).Dispose();
        }

        return outxml;


    }

    /// <summary>
    /// Empty day values become "0" before the row for this id is deleted and re-inserted.
    /// </summary>
    [WebMethod]
    public string[] WeekTimeZone_Save(string loginname, string username, int WeekTimeZoneId, string sun, string mon, string tue, string wed, string thu, string fri, string sat)
    {
        string[] sstr = new string[1];


        string connectionString = "";
        if (loginname == "5550100100")
        {
            connectionString = setcon();
        }
        else
        {
            connectionString = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connectionString = WithLoginName(connectionString, loginname.Trim());

        }


        #region Week TimeZone setting





        if (sun == "")
        {
            sun = "0";
        }
        if (mon == "")
        {
            mon = "0";
        }
        if (tue == "")
        {
            tue = "0";
        }
        if (wed == "")
        {
            wed = "0";
        }
        if (thu == "")
        {
            thu = "0";
        }
        if (fri == "")
        {
            fri = "0";
        }
        if (sat == "")
        {
            sat = "0";
        }


        Database.ExecuteText(connectionString, "Delete from  WeekTimeZone Where tz=" + WeekTimeZoneId + "");

        Database.ExecuteText(connectionString, "Insert into WeekTimeZone(tz,sun,mon,tue,wed,thu,fri,sat)  Values(" + WeekTimeZoneId + ",'" + EscapeSql(sun) + "','" + EscapeSql(mon) + "','" + EscapeSql(tue) + "','" + EscapeSql(wed) + "','" + EscapeSql(thu) + "','" + EscapeSql(fri) + "','" + EscapeSql(sat) + "')");
        #endregion

        sstr[0] = "Week TimeZone Save Successfully";




        return sstr;
    }







    [WebMethod]
    public string TimeZoneMachine_Get(string loginname, string username)
    {
        string outxml = "";
        DataTable dt = null;


        string connectionString = "";
        if (loginname == "5550100100")
        {
            connectionString = setcon();
        }
        else
        {
            connectionString = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connectionString = WithLoginName(connectionString, loginname.Trim());

        }

        // The first row is a placeholder with Machineno 0 and the text 'Select Device'. UNION ALL
        // appends only machines of the listed controller types whose branch exists in mst_branch,
        // each shown as "ip/type".
        dt = Database.ExecuteTextDataTable(connectionString, " select 0 as Machineno, 'Select Device' as MachineIp  union all  Select Machineno, MachineIp+'/'+Machinetype as  MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId  and  Machinetype  in('Fingerprint Attendance','S04 Controler','S02 Controler','T-2D','T-4D') ");



        dt.TableName = "reportdata";
        dt.TableName = "reportdata";








        StringWriter writer = new StringWriter();

        try
        {
            dt.WriteXml(writer);

            outxml = writer.ToString();
        }
        finally
        {
            if (writer != null)
                ((IDisposable)writer).Dispose();
        }




        return outxml;


    }


    /// <summary>
    /// Reports "Connected" when WebSocketLoader holds a session under the given device id string
    /// and "DisConnected" otherwise. The connection string chosen above takes no part in the
    /// answer.
    /// </summary>
    [WebMethod]
    public string[] TimeZone_Connect(string loginname, string username, string DeveiceIp)
    {
        string[] sstr = new string[1];




        string connectionString = "";
        if (loginname == "5550100100")
        {
            connectionString = setcon();
        }
        else
        {
            connectionString = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            connectionString = WithLoginName(connectionString, loginname.Trim());

        }



        WebSocketSession oWebSocketSession = WebSocketLoader.GetSessionByID(DeveiceIp);




        oWebSocketSession = WebSocketLoader.GetSessionByID(DeveiceIp);


        if (oWebSocketSession == null)
        {

            sstr[0] = "DisConnected";

        }
        else
        {
            sstr[0] = "Connected";
        }


        return sstr;







    }



}
