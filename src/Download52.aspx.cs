/*
 * Lets a user pick an attendance device, check whether it is connected, and download its punch
 * records for a dd/MM/yyyy date range into Grid1. Choosing a device puts its MachineType in
 * LDev_ID, and that text selects one of two paths. Device types in the fixed list go through the
 * status table and command queue reached by FKWebTools. Other types go through WebSocketLoader
 * sessions keyed by the device's IP. On both paths the grid is then read back from
 * tran_machinerawpunch after fixed sleeps. Several steps set static Database fields, which every
 * request in the application shares.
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
using System.Xml;

using System.Threading;
using SuperWebSocket;

using Newtonsoft.Json.Linq;
using FKWeb;

public partial class Download52 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request, because a rebind would reset the selected device
        // and the dates the user entered.
        if (!(IsPostBack))
        {
            if (Database.menutype == "H")
            {
                download52.Attributes.Add("class", "container-fluid");
            }
            else
            {
                download52.Attributes.Add("class", "container");
            }
            if (Session["language"] != null)
            {

                string tt = Session["language"].ToString().Trim();


                // The file is named by the session's language code. The first row of its
                // "Download52" table supplies every caption below.
                System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + tt + ".xml"));
                DataSet ds1 = new DataSet();
                ds1.ReadXml(xmlreader);
                xmlreader.Close();
                if (ds1.Tables.Count != 0)
                {

                    lblConnectDevice.Text = ds1.Tables["Download52"].Rows[0]["lblConnectDevice"].ToString();
                    lblDownloadAttendanceFrom.Text = ds1.Tables["Download52"].Rows[0]["lblDownloadAttendanceFrom"].ToString();
                    Label1.Text = ds1.Tables["Download52"].Rows[0]["label1device"].ToString();
                    lblFromDate.Text = ds1.Tables["Download52"].Rows[0]["lblFromDate"].ToString();
                    lblToDate.Text = ds1.Tables["Download52"].Rows[0]["lblToDate"].ToString();
                    lblDeviceInfo.Text = ds1.Tables["Download52"].Rows[0]["lblDeviceInfo"].ToString();

                    Button1.Text = ds1.Tables["Download52"].Rows[0]["cmdconnect"].ToString();
                    Button2.Text = ds1.Tables["Download52"].Rows[0]["lblclose"].ToString();
                    Label2.Text = ds1.Tables["Download52"].Rows[0]["lblid"].ToString();
                    Label3.Text = ds1.Tables["Download52"].Rows[0]["lbl3"].ToString();

                }
            }
            // The leading row has display text "0" and value "Select Device". Each real device
            // shows "MachineIp / pwd" as its text and uses MachineIp as its value, so every later
            // lookup keys on the IP.
            DataTable dtup = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim()
              , " select '0' as Machineno, 'Select Device' as MachineIp  union all  Select  MachineIp +' / '+ pwd  as  Machineno , MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId   order by MachineNo  ");

            Device_List.DataSource = dtup;
            Device_List.DataValueField = "MachineIp";
            Device_List.DataTextField = "Machineno";
            Device_List.DataBind();
            // Both date boxes start at today in dd/MM/yyyy, the layout the Substring calls in
            // Button3_Click and Button4_Click depend on.
            txtdate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            txttodate.Text = DateTime.Now.ToString("dd/MM/yyyy");

            // Unlike CompanyList, this page has no uid redirect, so Session["uid"] must already be
            // set before CheckRights reads it.
            CheckRights();
        }
    }


    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, so O'Neil
    /// becomes O''Neil. A null gives an empty string.
    /// </summary>
    private static string SqlQuote(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }


    private void CheckRights()
    {

        // Entries in the per column count only when a comma follows them, so "3,101," passes and
        // "3,101" does not. An empty entry makes Convert.ToInt32 throw. When there is no user row,
        // the page stays open.
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim()); if (dt.Rows.Count > 0)
        {
            string tempstring = "";
            int numbertocheck = 101;
            bool gotit = false;
            string per = dt.Rows[0]["per"].ToString();
            for (int i = 0; i < per.Length; i++)
            {
                char c;
                c = per[i];
                if (c.ToString() == ",")
                {
                    if (numbertocheck == Convert.ToInt32(tempstring))
                    {
                        gotit = true;
                    }
                    tempstring = "";
                }
                else
                {
                    tempstring = tempstring + c.ToString().Trim();
                }
            }
            if (gotit)
            {
                return;
            }
            else
            {
                Response.Redirect("welcome.aspx");//user does not have permission to open this page
            }
        }

    }


    /// <summary>
    /// Refreshes the status labels for one device from tbl_fkdevice_status. A device whose last
    /// update is more than three minutes old is first marked as disconnected, and then
    /// FKWebTools.CheckDeviceLives sets StatusImg and UpdateTimeTxt.
    /// </summary>
    private void select_device(string Devicesno)
    {
        // This overwrites the static connection string used by every request, with the
        // "SqlConnFkWeb" entry from the configuration.
        Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        SqlConnection webConnection = new SqlConnection(Database._WF_APPLICATION);
        webConnection.Open();

        string strSql, JSON;
        string device_id = Devicesno;
        LDev_Name.Text = Device_List.SelectedItem.Text + ":" + Device_List.SelectedItem.Value;
        int result = 0;

        strSql = "select * from tbl_fkdevice_status where device_id=@device_id";

        SqlCommand cmd = new SqlCommand(strSql, webConnection);
        cmd.Parameters.AddWithValue("@device_id", device_id);
        System.Data.SqlClient.SqlDataReader sdr = cmd.ExecuteReader();
        DateTime ticks_now = DateTime.Now;

        try
        {

            // The reader reads by position: column 1 is the device name, column 3 the last update
            // time and column 5 a JSON text. JObject.Parse throws on text that is not valid JSON,
            // and the catch below then only closes the reader.
            if (sdr.HasRows && sdr.Read())
            {
                result = 1;
                LDev_Name.Text = sdr.GetString(1);
                JSON = sdr.GetString(5);

                JToken jo = JObject.Parse(JSON);
                DateTime Dtime = sdr.GetDateTime(3);
                // DateTime ticks are 100 ns, so 3 × 60 × 1000 × 10000 = 1,800,000,000 ticks, which
                // is three minutes.
                Int64 compare_time = ticks_now.Ticks - Dtime.Ticks;
                UpdateTimeTxt.Text = Convert.ToString(Dtime);
                if (compare_time > (3L * 60 * 1000 * 10000))
                {
                    // The reader has to be closed before the UPDATE runs, because the connection
                    // cannot run a second command while a reader is still open on it.
                    sdr.Close();
                    strSql = "UPDATE tbl_fkdevice_status SET connected='0' where device_id='" + SqlQuote(device_id) + "'";
                    FKWebTools.ExecuteSimpleCmd(webConnection, strSql);
                    FKWebTools.CheckDeviceLives(webConnection, StatusImg, UpdateTimeTxt, device_id);
                    webConnection.Close();
                    return;
                }

            }
            // With no status row, the labels fall back to the dropdown's text and the requested
            // id.
            if (result == 0)
            {
                LDev_ID.Text = device_id;
                LDev_Name.Text = Device_List.SelectedItem.Text;

            }
            sdr.Close();
            FKWebTools.CheckDeviceLives(webConnection, StatusImg, UpdateTimeTxt, device_id);
        }
        catch (Exception) { sdr.Close(); }

        webConnection.Close();
    }



    /// <summary>
    /// Handles the connect button. For the listed device types it refreshes the status through
    /// select_device and reads the connected flag. A value of 1 shows Button3 and Button4 with a
    /// green image, and any other value hides them with a red image. For other types, connection
    /// means having a live WebSocket session.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {

        // LDev_ID holds the MachineType that Device_List_SelectedIndexChanged loaded, so the
        // branch depends on that handler having run for the current selection.
        if (LDev_ID.Text == "PRO 1400" || LDev_ID.Text == "PRO 1400T" || LDev_ID.Text == "T52 F(Wifi)" || LDev_ID.Text == "T52F +(Wifi)" || LDev_ID.Text == "RS 9" || LDev_ID.Text == "RS 20 New(Wifi)" || LDev_ID.Text == "T401F+ (Wifi)" || LDev_ID.Text == "PRO 1100" || LDev_ID.Text == "PRO 1700" || LDev_ID.Text == "PRO 1800" || LDev_ID.Text == "T401F +" || LDev_ID.Text == "T401F (New)" || LDev_ID.Text == "RS20+" || LDev_ID.Text == "C101(NRT) WIFI" || LDev_ID.Text == "T61 F" || LDev_ID.Text == "T71F" || LDev_ID.Text == "Pro1100+")
        {

            Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnection webConnection = new SqlConnection(Database._WF_APPLICATION);
            webConnection.Open();


            // select_device opens its own connection, and it may set connected to 0 just before
            // the read below.
            select_device(Device_List.SelectedValue);
            string strSql = "select connected,last_update_time from tbl_fkdevice_status where device_id=@device_id";
            SqlCommand cmd = new SqlCommand(strSql, webConnection);
            cmd.Parameters.AddWithValue("@device_id", Device_List.SelectedValue);
            System.Data.SqlClient.SqlDataReader sdr = cmd.ExecuteReader();
            int result = 1;
            try
            {
                // With no status row, nothing changes on the page, because result is only used
                // inside this branch.
                if (sdr.HasRows && sdr.Read())
                {
                    result = sdr.GetInt32(0);
                    if (result == 1)
                    {
                        StatusImg.ImageUrl = "~/images/greenon.png";
                        Button3.Visible = true;
                        Button4.Visible = true;
                        {
                            string jsScript = "<script> alert('Message:  Device Connected Successfully')</script>";
                            // RegisterStartupScript ignores a second registration with the same
                            // key, so only the first "vv" alert in a response is emitted.
                            Page.RegisterStartupScript("vv", jsScript);
                        }

                    }
                    else
                    {
                        Button3.Visible = false;
                        Button4.Visible = false;
                        StatusImg.ImageUrl = "~/images/redon.png";
                    }
                }
                sdr.Close();
            }
            catch { sdr.Close(); }
            webConnection.Close();
            return;
        }

        // The session is looked up by the dropdown's value, which is the device IP. A null session
        // means the device is treated as offline.
        WebSocketSession session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);



        if (session == null)
        {
            Button3.Visible = false;
            Button4.Visible = false;
            StatusImg.ImageUrl = "~/images/redon.png";
            return;
        }
        {
            string jsScript = "<script> alert('Message:  Device Connected Successfully')</script>";
            Page.RegisterStartupScript("vv", jsScript);
        }


        StatusImg.ImageUrl = "~/images/greenon.png";
        Button3.Visible = true;
        Button4.Visible = true;

    }
    /// <summary>
    /// A found session puts the selected IP into both labels, since ListControl.Text returns the
    /// selected value. No session clears them.
    /// </summary>
    protected void btnrefreash_Click(object sender, EventArgs e)
    {

        WebSocketSession session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);

        if (session == null)
        {
            LDev_ID.Text = "";
            LDev_Name.Text = "";
            return;
        }

        LDev_ID.Text = Device_List.Text;
        LDev_Name.Text = Device_List.SelectedValue;

        StatusImg.ImageUrl = "~/images/greenon.png";
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Handles the full download. The listed types queue a GET_LOG_DATA command with an optional
    /// begin and end time. The other types ask the WebSocket session for all logs. Both paths then
    /// wait and show the raw punches for the chosen device and day range.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {



        if (LDev_ID.Text == "PRO 1400" || LDev_ID.Text == "PRO 1400T" || LDev_ID.Text == "T52 F(Wifi)" || LDev_ID.Text == "T52F +(Wifi)" || LDev_ID.Text == "RS 9" || LDev_ID.Text == "RS 20 New(Wifi)" || LDev_ID.Text == "T401F+ (Wifi)" || LDev_ID.Text == "PRO 1100" || LDev_ID.Text == "PRO 1700" || LDev_ID.Text == "PRO 1800" || LDev_ID.Text == "T401F +" || LDev_ID.Text == "T401F (New)" || LDev_ID.Text == "RS20+" || LDev_ID.Text == "C101(NRT) WIFI" || LDev_ID.Text == "T61 F" || LDev_ID.Text == "T71F" || LDev_ID.Text == "Pro1100+")
        {

            // On this path, empty dates end the click silently. Only the WebSocket path below
            // shows the "select dates" alert.
            if (txtdate.Text.Trim() != "" && txttodate.Text.Trim() != "")
            {

                // The dd/MM/yyyy text is rearranged by position into yyyy/MM/dd. Text shorter than
                // ten characters makes Substring throw.
                string fromdate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
                string todate = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);


                JObject data = new JObject();
                FKWebCmdTrans trans = new FKWebCmdTrans();
                // The strings always contain "/", so these length checks always pass. A failed
                // Convert.ToDateTime is swallowed, and that key is simply left out of the JSON.
                if (fromdate.Length > 0)
                {
                    try
                    {
                        DateTime dt = Convert.ToDateTime(fromdate);
                        fromdate = FKWebTools.GetFKTimeString14(dt);
                        data.Add("begin_time", fromdate);
                    }
                    catch { }
                }
                if (todate.Length > 0)
                {
                    try
                    {
                        DateTime dt = Convert.ToDateTime(todate);
                        todate = FKWebTools.GetFKTimeString14(dt);
                        data.Add("end_time", todate);
                    }
                    catch { }
                }



                try
                {
                    string strCmd1 = data.ToString(Newtonsoft.Json.Formatting.None);
                    byte[] binData1 = new byte[0];
                    // The compact JSON is turned into the byte buffer that MakeCmd stores. The
                    // returned transaction id is shown in mTransIdTxt.
                    trans.CreateBSCommBufferFromString(strCmd1, ref binData1);

                    var sqlConnection1 = new SqlConnection(Database._WF_APPLICATION1);
                    sqlConnection1.Open();
                    mTransIdTxt.Text = FKWebTools.MakeCmd(sqlConnection1, "GET_LOG_DATA", Device_List.SelectedValue, binData1);

                    sqlConnection1.Close();

                }
                catch (Exception ex)
                {
                    StatusTxt.Text = "Fail! Get Log Data! " + ex.ToString();
                }
                // The request thread blocks for 12 seconds before the punch query. Records that
                // arrive later are not in this grid.
                System.Threading.Thread.Sleep(12000);




                // The dates are rebuilt as MM/dd/yyyy because SQL Server style 101 reads
                // mm/dd/yyyy.
                string fromdate1 = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
                string todate1 = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
                // Converting PunchDateTime to a style-101 date and back drops the time, so BETWEEN
                // includes every punch on both end days. Style 109 formats the output column with
                // seconds and milliseconds. The MachineNo subquery limits rows to the machines
                // with the selected IP.
                DataTable dtstu = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select t1.Cardno,CONVERT(VARCHAR(26), PunchDateTime, 109) as PunchDateTime from  dbo.tran_machinerawpunch t1 where" +
                    "   convert(datetime,convert(varchar(10),PunchDateTime,101),101)  between convert(datetime,'" + (SqlQuote(fromdate1.Trim()) + "',101) and convert(datetime,'" + SqlQuote(todate1.Trim())) + "',101) and t1.MachineNo in (select MachineNo  from mst_machineType1 where  MachineIp ='" + SqlQuote(Device_List.SelectedValue) + "')" +
                    "  order by  t1.PunchDateTime");

                Grid1.DataSource = dtstu;
                Grid1.EmptyDataText = "No Data Found";
                Grid1.DataBind();



                {

                    System.Threading.Thread.Sleep(200);

                    string jsScript = "<script> alert('Message: Data Download Complete')</script>";
                    Page.RegisterStartupScript("vv", jsScript);
                }
            }


            return;
        }





        if (txtdate.Text != "" && txttodate.Text != "")
        {

            // The temp attendance table is emptied on every download, for every user of this
            // connection.
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString().Trim(), "Truncate table Tran_Daily_Attendance_Temp");
            string fromdate = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);

            string todate = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

            // This fixed 7-second wait runs before the request, and the two later queries add 12
            // more seconds.
            System.Threading.Thread.Sleep(7000);
            Database.tempconstr = HttpContext.Current.Session["con"].ToString(); // getalllog's answer writes the punches there
            WebSocketLoader.getalllog(Device_List.SelectedValue);

            // DateTime.Parse reads this MM/dd/yyyy text under the thread's current culture. The
            // results go into shared static fields.
            Database.fromdate = DateTime.Parse(fromdate);
            Database.todate = DateTime.Parse(todate);
            DataTable dtstu = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select t1.Cardno,CONVERT(VARCHAR(26), PunchDateTime, 109) as PunchDateTime from  dbo.tran_machinerawpunch t1 where" +
                "   convert(datetime,convert(varchar(10),PunchDateTime,101),101)  between convert(datetime,'" + (SqlQuote(fromdate.Trim()) + "',101) and convert(datetime,'" + SqlQuote(todate.Trim())) + "',101)  and t1.MachineNo in (select MachineNo  from mst_machineType1 where  MachineIp ='" + SqlQuote(Device_List.SelectedValue) + "') order by  t1.PunchDateTime");

            Grid1.DataSource = dtstu;
            Grid1.EmptyDataText = "No Data Found";
            Grid1.DataBind();
            // The grid is bound twice, and only the second binding, made 12 seconds later, reaches
            // the response.
            System.Threading.Thread.Sleep(12000);
            DataTable dtstu1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select t1.Cardno,CONVERT(VARCHAR(26), PunchDateTime, 109) as PunchDateTime from  dbo.tran_machinerawpunch t1 where" +
                "   convert(datetime,convert(varchar(10),PunchDateTime,101),101)  between convert(datetime,'" + (SqlQuote(fromdate.Trim()) + "',101) and convert(datetime,'" + SqlQuote(todate.Trim())) + "',101) and t1.MachineNo in (select MachineNo  from mst_machineType1 where  MachineIp ='" + SqlQuote(Device_List.SelectedValue) + "')" +
                "  order by  t1.PunchDateTime");

            Grid1.DataSource = dtstu1;
            Grid1.EmptyDataText = "No Data Found";
            Grid1.DataBind();


            string jsScript = "<script> alert('Message: Data Download Complete')</script>";
            Page.RegisterStartupScript("vv", jsScript);


        }


        else
        {
            string jsScript = "<script> alert('Message:  Please Select from Date & To Date First')</script>";
            Page.RegisterStartupScript("vv", jsScript);
        }
    }
    /// <summary>
    /// Runs the same WebSocket sequence as the non-listed path of Button3_Click, but calls
    /// getnewlog instead of getalllog. It does no device-type check, so it runs for whatever device
    /// is selected.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {



        // The dates are tested without Trim here, so whitespace-only text passes and then fails in
        // Substring or DateTime.Parse.
        if (txtdate.Text != "" && txttodate.Text != "")
        {

            Database.ExecuteText(HttpContext.Current.Session["con"].ToString().Trim(), "Truncate table Tran_Daily_Attendance_Temp");

            string fromdate = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);

            string todate = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);



            System.Threading.Thread.Sleep(7000);

            Database.tempconstr = HttpContext.Current.Session["con"].ToString(); // getnewlog's answer writes the punches there
            WebSocketLoader.getnewlog(Device_List.SelectedValue);
            Database.fromdate = DateTime.Parse(fromdate);
            Database.todate = DateTime.Parse(todate);
            DataTable dtstu4 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()
                , "Select t1.Cardno,CONVERT(VARCHAR(26), PunchDateTime, 109) as PunchDateTime from  dbo.tran_machinerawpunch t1 where" +
                    "   convert(datetime,convert(varchar(10),PunchDateTime,101),101)  between convert(datetime,'" + (SqlQuote(fromdate.Trim()) + "',101) and convert(datetime,'" + SqlQuote(todate.Trim())) +
                    "',101)  and t1.MachineNo in (select MachineNo  from mst_machineType1 where  MachineIp ='" + SqlQuote(Device_List.SelectedValue) + "') order by  t1.PunchDateTime");

            Grid1.DataSource = dtstu4;
            Grid1.EmptyDataText = "No Data Found";
            Grid1.DataBind();
            System.Threading.Thread.Sleep(12000);
            DataTable dtstu1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()
                , "Select t1.Cardno,CONVERT(VARCHAR(26), PunchDateTime, 109) as PunchDateTime from  dbo.tran_machinerawpunch t1 where" +
                "   convert(datetime,convert(varchar(10),PunchDateTime,101),101)  between convert(datetime,'" + (SqlQuote(fromdate.Trim()) + "',101) and convert(datetime,'" + SqlQuote(todate.Trim()))
                + "',101)   and t1.MachineNo in (select MachineNo  from mst_machineType1 where  MachineIp ='" + SqlQuote(Device_List.SelectedValue) + "') order by  t1.PunchDateTime");

            Grid1.DataSource = dtstu1;
            Grid1.EmptyDataText = "No Data Found";
            Grid1.DataBind();


            string jsScript = "<script> alert('Message: Data Download Complete')</script>";
            Page.RegisterStartupScript("vv", jsScript);


        }

        else
        {
            string jsScript = "<script> alert('Message:  Please Select from Date & To Date First')</script>";
            Page.RegisterStartupScript("vv", jsScript);
        }
    }
    /// <summary>
    /// Loads the MachineType and IP of the selected device into LDev_ID and LDev_Name.
    /// Button1_Click1 and Button3_Click use LDev_ID to choose their path. Any exception is
    /// swallowed and leaves both labels as they were. The "Select Device" placeholder matches no
    /// row.
    /// </summary>
    protected void Device_List_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            String Machineno = Device_List.SelectedValue;
            DataTable dtup = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()
                , " select  MachineIP,MachineType,MachineNo  from dbo.mst_machineType1  where   MachineIP='" + SqlQuote(Machineno) + "'");

            if (dtup.Rows.Count > 0)
            {

                LDev_ID.Text = dtup.Rows[0]["MachineType"].ToString();
                LDev_Name.Text = dtup.Rows[0]["MachineIP"].ToString();

            }

        }
        catch (Exception) { }
    }
    /// <summary>
    /// Runs the same lookup as Device_List_SelectedIndexChanged and updates the same labels.
    /// </summary>
    protected void Device_List_SelectedIndexChanged1(object sender, EventArgs e)
    {
        try
        {
            String Machineno = Device_List.SelectedValue;
            DataTable dtup = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()
                , " select  MachineIP,MachineType,MachineNo  from dbo.mst_machineType1  where   MachineIP='" + SqlQuote(Machineno) + "'");

            if (dtup.Rows.Count > 0)
            {

                LDev_ID.Text = dtup.Rows[0]["MachineType"].ToString();
                LDev_Name.Text = dtup.Rows[0]["MachineIP"].ToString();

            }

        }
        catch (Exception) { }
    }
}
