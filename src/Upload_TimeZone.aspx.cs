/*
 * Handles access-control time zones for devices. It keeps five day time zones in the TimeZone
 * table, each with five start/end sections, and week time zones in the WeekTimeZone table. Each
 * week zone holds a number for each of Sunday through Saturday. The get and set buttons read or
 * replace one numbered row. The connect button checks for a WebSocket session for the chosen
 * device IP and shows the transfer button only when one exists. Transfer reads zones 1–8 from both
 * tables into one "setdevlock" JSON command and sends it to that device. Page_Load fills the
 * captions, the device list and the rights check only on the first request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DoNetTool;
using System.Data;
using System.Xml;
using System.Threading;
using SuperWebSocket;
using System.Data.SqlClient;

public partial class Upload_TimeZone : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // When Database.menutype is "H" the page uses a full-width "container-fluid" layout,
            // and any other value gives a fixed "container".
            if (Database.menutype == "H")
            {
                Uploadtimezone12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                Uploadtimezone12.Attributes.Add("class", "container");
            }

            string filename;
            if (Session["language"] != null)
            {

                filename = Session["language"].ToString().Trim();
                // Captions come from App_Data/<language>.xml, where the file name is the trimmed
                // session language. Every label and button takes its text from row 0 of the
                // Upload_TimeZone table in that file. With no language in session the captions
                // stay as the markup defines them.
                System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + filename + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(reader);

                reader.Close();

                if (ds.Tables.Count != 0)
                {
                    lbluploadtimezone.Text = ds.Tables["Upload_TimeZone"].Rows[0]["lbluploadtimezone"].ToString();
                    Label2.Text = ds.Tables["Upload_TimeZone"].Rows[0]["label2"].ToString();
                    lblTimeZone1.Text = ds.Tables["Upload_TimeZone"].Rows[0]["lblTimeZone1"].ToString();
                    lblTimeZone2.Text = ds.Tables["Upload_TimeZone"].Rows[0]["lblTimeZone2"].ToString();
                    lblTimeZone3.Text = ds.Tables["Upload_TimeZone"].Rows[0]["lblTimeZone3"].ToString();
                    lblTimeZone4.Text = ds.Tables["Upload_TimeZone"].Rows[0]["lblTimeZone4"].ToString();
                    lblTimeZone5.Text = ds.Tables["Upload_TimeZone"].Rows[0]["lblTimeZone5"].ToString();

                    lblTimeZone.Text = ds.Tables["Upload_TimeZone"].Rows[0]["lblTimeZone"].ToString();

                    btnget.Text = ds.Tables["Upload_TimeZone"].Rows[0]["cmdget"].ToString();
                    btnset.Text = ds.Tables["Upload_TimeZone"].Rows[0]["cmdset"].ToString();
                    lblWeekPassTimeZone.Text = ds.Tables["Upload_TimeZone"].Rows[0]["lblWeekPassTimeZone"].ToString();
                    Label4.Text = ds.Tables["Upload_TimeZone"].Rows[0]["label4"].ToString();
                    Label5.Text = ds.Tables["Upload_TimeZone"].Rows[0]["label5"].ToString();
                    Label6.Text = ds.Tables["Upload_TimeZone"].Rows[0]["label6"].ToString();
                    Label7.Text = ds.Tables["Upload_TimeZone"].Rows[0]["label7"].ToString();
                    Label8.Text = ds.Tables["Upload_TimeZone"].Rows[0]["label8"].ToString();
                    Label9.Text = ds.Tables["Upload_TimeZone"].Rows[0]["label9"].ToString();
                    Label10.Text = ds.Tables["Upload_TimeZone"].Rows[0]["label10"].ToString();

                    lblWeekTimeZone.Text = ds.Tables["Upload_TimeZone"].Rows[0]["lblWeekTimeZone"].ToString();

                    Button1.Text = ds.Tables["Upload_TimeZone"].Rows[0]["button1"].ToString();
                    Button2.Text = ds.Tables["Upload_TimeZone"].Rows[0]["button2"].ToString();
             

                    Label1.Text = ds.Tables["Upload_TimeZone"].Rows[0]["label1"].ToString();
                    lblSerialNo.Text = ds.Tables["Upload_TimeZone"].Rows[0]["lblSerialNo"].ToString();
                    Label3.Text = ds.Tables["Upload_TimeZone"].Rows[0]["label3"].ToString();
                    Label11Status.Text = ds.Tables["Upload_TimeZone"].Rows[0]["Label11Status"].ToString();
                    btnconnect.Text = ds.Tables["Upload_TimeZone"].Rows[0]["cmdconnect"].ToString();
                    btntransfer.Text = ds.Tables["Upload_TimeZone"].Rows[0]["btntransfer"].ToString();
                    btnexit.Text = ds.Tables["Upload_TimeZone"].Rows[0]["btnexit"].ToString();


                }
            }

            Title = "Access Control->:Upload TimeZone";
            // Lists the device types in the IN list. The first, added row has Machineno 0 and
            // MachineIp 'Select Device', so the list shows machine numbers as text and uses IPs as
            // values. For that first entry the text is "0" and the value is "Select Device".
            DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), " select 0 as Machineno, 'Select Device' as MachineIp  union all  Select Machineno, MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId  and  Machinetype  in('Fingerprint Attendance','S04 Controler','S02 Controler') ");
            Device_List.DataSource = dt2;
            Device_List.DataValueField = "MachineIp";
            Device_List.DataTextField = "Machineno";
            Device_List.DataBind();

            CheckRights();

        }
    }
    /// <summary>
    /// Reads the user's "per" string as comma-ended numbers and looks for 333. For example,
    /// "12,333," gives 12 and then 333, so found is true and the page stays. A list without 333
    /// redirects to welcome.aspx. When no Mst_user row matches, neither branch runs and the page
    /// stays.
    /// </summary>
    private void CheckRights()
    {
        DataTable user = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (user.Rows.Count > 0)
        {
            string temp = "";
            int currentpageno = 333;
            Boolean found = false;
            string per = user.Rows[0]["per"].ToString();
            string searchChar=",";
            for (int i = 0; i < per.Length; i++)
            {
                var c = per[i];
                if (c.ToString() == searchChar)
                {
                    // A number is compared only when its closing comma is reached. Spaces are
                    // dropped character by character as temp is built, and Convert.ToInt32 throws
                    // if temp holds non-digits or is empty.
                    if (currentpageno == Convert.ToInt32(temp))
                    {
                        found = true;
                    }
                    
                    temp = "";
                }
                else
                {
                    temp = temp + c.ToString().Trim();
                }
            }

            if (found == true)
            {
                return;
            }
            else
            {
                Response.Redirect("welcome.aspx");
            }




        }
    }



    /// <summary>
    /// Loads the five sections of the day zone chosen in ddltimezone. With no stored row, every box
    /// shows "00:00".
    /// </summary>
    protected void btnget_Click(object sender, EventArgs e)
    {
        int tzNo = int.Parse(ddltimezone.Text);
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  TimeZone Where tz=" + tzNo);

        if (dt.Rows.Count > 0)
        {
            this.txttzstart1.Text = dt.Rows[0]["StartTime1"].ToString();
            this.txttzstart2.Text = dt.Rows[0]["StartTime2"].ToString();
            this.txttzstart3.Text = dt.Rows[0]["StartTime3"].ToString();
            this.txttzstart4.Text = dt.Rows[0]["StartTime4"].ToString();
            this.txttzstart5.Text = dt.Rows[0]["StartTime5"].ToString();

            this.txttzend1.Text = dt.Rows[0]["EndTime1"].ToString();
            this.txttzend2.Text = dt.Rows[0]["EndTime2"].ToString();
            this.txttzend3.Text = dt.Rows[0]["EndTime3"].ToString();
            this.txttzend4.Text = dt.Rows[0]["EndTime4"].ToString();
            this.txttzend5.Text = dt.Rows[0]["EndTime5"].ToString();
        }
        else
        {
            this.txttzstart1.Text = "00:00";
            this.txttzstart2.Text = "00:00";
            this.txttzstart3.Text = "00:00";
            this.txttzstart4.Text = "00:00";
            this.txttzstart5.Text = "00:00";
            this.txttzend1.Text = "00:00";
            this.txttzend2.Text = "00:00";
            this.txttzend3.Text = "00:00";
            this.txttzend4.Text = "00:00";
            this.txttzend5.Text = "00:00";
        }
    }
    /// <summary>
    /// The delete comes before the insert so each tz number keeps exactly one row. Quotes in the
    /// typed times are doubled so each value stays inside its SQL string literal. The time text is
    /// not checked for format here.
    /// </summary>
    protected void btnset_Click(object sender, EventArgs e)
    {
        int tzNo = int.Parse(ddltimezone.Text);
        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Delete from  TimeZone Where tz=" + tzNo);
        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into TimeZone(tz,StartTime1,EndTime1,StartTime2,EndTime2,StartTime3,EndTime3,StartTime4,EndTime4,StartTime5,EndTime5)  Values(" + tzNo + ",'" + txttzstart1.Text.Replace("'", "''") + "','" + txttzend1.Text.Replace("'", "''") + "','" + txttzstart2.Text.Replace("'", "''") + "','" + txttzend2.Text.Replace("'", "''") + "','" + txttzstart3.Text.Replace("'", "''") + "','" + txttzend3.Text.Replace("'", "''") + "','" + txttzstart4.Text.Replace("'", "''") + "','" + txttzend4.Text.Replace("'", "''") + "','" + txttzstart5.Text.Replace("'", "''") + "','" + txttzend5.Text.Replace("'", "''") + "')");

        String cstext2 = "<script> alert('Message: Day Time Zone Save Successfully')</script>";
        this.Page.RegisterStartupScript("vv", cstext2);

    }
    /// <summary>
    /// Loads the week zone chosen in DropDownList1 into the seven day boxes, or "0" in each when no
    /// row exists.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        int weekTzNo = int.Parse(DropDownList1.Text);
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  WeekTimeZone Where tz=" + weekTzNo);

        if (dt.Rows.Count > 0)
        {
            this.txtsun.Text = dt.Rows[0]["sun"].ToString();
            this.txtmon.Text = dt.Rows[0]["mon"].ToString();
            this.txttue.Text = dt.Rows[0]["tue"].ToString();
            this.txtwed.Text = dt.Rows[0]["wed"].ToString();
            this.txtthu.Text = dt.Rows[0]["thu"].ToString();
            this.txtfri.Text = dt.Rows[0]["fri"].ToString();
            this.txtsat.Text = dt.Rows[0]["sat"].ToString();
        }
        else
        {
            this.txtsun.Text = "0";
            this.txtmon.Text = "0";
            this.txttue.Text = "0";
            this.txtwed.Text = "0";
            this.txtthu.Text = "0";
            this.txtfri.Text = "0";
            this.txtsat.Text = "0";
        }
    }
    /// <summary>
    /// Replaces the WeekTimeZone row for the chosen number. The day values are stored as text, but
    /// transfer later writes them into the JSON unquoted, so each must be numeric text to keep the
    /// command valid.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        int weekTzNo = int.Parse(DropDownList1.Text);
        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Delete from  WeekTimeZone Where tz=" + weekTzNo);
        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into WeekTimeZone(tz,sun,mon,tue,wed,thu,fri,sat)  Values(" + weekTzNo + ",'" + txtsun.Text.Replace("'", "''") + "','" + txtmon.Text.Replace("'", "''") + "','" + txttue.Text.Replace("'", "''") + "','" + txtwed.Text.Replace("'", "''") + "','" + txtthu.Text.Replace("'", "''") + "','" + txtfri.Text.Replace("'", "''") + "','" + txtsat.Text.Replace("'", "''") + "')");

        String cstext2 = "<script> alert('Message: Week TimeZone Save Successfully')</script>";
        this.Page.RegisterStartupScript("vv", cstext2);

    }


    /// <summary>
    /// Builds one "setdevlock" JSON string in three steps and sends it to the device selected in
    /// Device_List. The fixed lock settings come first: opendelay 5 and every other setting 0. Then
    /// come "dayzone", "weekzone" and "lockgroup". The closing brace is added just before sending.
    /// </summary>
    protected void btntransfer_Click(object sender, EventArgs e)
    {
        string tcpCmd;
        int opendelay = 5;
        int doorsensor = 0;
        int alarmdelay = 0;
        int threat = 0;
        int InputAlarm = 0;
        int antpass = 0;
        int interlock = 0;
        int mutiopen = 0;
        int tryalarm = 0;
        int tamper = 0;
        int wgformat = 0;
        int wgoutput = 0;
        int cardoutput = 0;
        int i;
        int[, , ] timezones;
        int j;
        DataTable tzinfo;
        string section;

        string locktime = "00:00~00:00";

        int[,] weeks;
        int tz;
        DataTable weekinfo;

        int[] locks;
        tcpCmd = "{\"cmd\":\"setdevlock\",\"opendelay\":" + opendelay + ",\"doorsensor\":" + doorsensor + ",\"alarmdelay\":" + alarmdelay + ",\"threat\":" + threat + ",\"InputAlarm\":" + InputAlarm + ",\"antpass\":" + antpass + ",\"interlock\":" + interlock + ",\"mutiopen\":" + mutiopen + ",\"tryalarm\":" + tryalarm + ",\"tamper\":" + tamper + ",\"wgformat\":" + wgformat + ",\"wgoutput\":" + wgoutput + ",\"cardoutput\":" + cardoutput;

        //构造时段集合

        timezones = new Int32[8, 5, 4];
        timezones.Initialize();
        for (i = 0; i < 8; i++)
        {
            // Fills the timezones array, which no part of the JSON below reads.
            timezones[i, 0, 0] = i + 1;
            timezones[i, 0, 1] = 0;
        }
        tcpCmd += ",\"dayzone\":[";
        // Writes eight day-zone entries, for zones 1 to 8, each with five sections. Each section
        // is "start~end" from the matching TimeZone columns. For example, StartTime1 08:00 and
        // EndTime1 12:00 give {"section":"08:00~12:00"}. The TimeZone row is queried once for each
        // section.
        for (i = 0; i < 8; i++)
        {
            //TimeZone=i+1
            tcpCmd += "{\"day\":[";
            for (j = 0; j < 5; j++)
            {
                //section=j+1

                tz = i + 1;
                tzinfo = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  TimeZone where Tz=" +
                tz);
                if (tzinfo.Rows.Count > 0)
                {
                    section = "";
                    if (j == 0)
                    {
                        section = tzinfo.Rows[0]["StartTime1"].ToString() + "~" + tzinfo.Rows[0]["EndTime1"].ToString();
                    }
                    else if (j == 1)
                    {
                        section = tzinfo.Rows[0]["StartTime2"].ToString() + "~" + tzinfo.Rows[0]["EndTime2"].ToString();
                    }
                    else if (j == 2)
                    {
                        section = tzinfo.Rows[0]["StartTime3"].ToString() + "~" + tzinfo.Rows[0]["EndTime3"].ToString();
                    }
                    else if (j == 3)
                    {
                        section = tzinfo.Rows[0]["StartTime4"].ToString() + "~" + tzinfo.Rows[0]["EndTime4"].ToString();
                    }
                    else if (j == 4)
                    {
                        section = tzinfo.Rows[0]["StartTime5"].ToString() + "~" + tzinfo.Rows[0]["EndTime5"].ToString();
                    }
                    tcpCmd += "{\"section\":\"" + section + "\"}";
                    // Commas go after sections 1–4 only, so the array ends without a trailing
                    // comma. The outer test i < 7 does the same for the eight day entries.
                    if (j < 4)
                    {
                        tcpCmd += ",";
                    }
                }
                else
                {
                    // A zone with no stored row still sends five "00:00~00:00" sections, so the
                    // device always gets eight full entries.
                    locktime = "00:00~00:00";
                    tcpCmd += "{\"section\":\"" + locktime + "\"}";
                    if (j < 4)
                    {
                        tcpCmd += ",";
                    }
                }
            }

            tcpCmd += "]}";
            if (i < 7)
            {
                tcpCmd += ",";
            }
        }

        tcpCmd += "]";
        //构造周时段集合

        weeks = new Int32[8, 7];
        weeks.Initialize();
        // The weeks values are computed here but not written into the command.
        for (i = 0; i < 8; i++)
        {
            for (j = 0; j < 7; j++)
            {
                weeks[i, j] = (i * 10) + j;
            }
        }


        tcpCmd += ",\"weekzone\":[";
        // Writes eight week entries for zones 1 to 8. Each holds seven "day" numbers in
        // Sunday-to-Saturday column order, and all seven are 0 when the row is missing.
        for (i = 0; i < 8; i++)
        {
            tz = i + 1;
            weekinfo = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  WeekTimeZone where Tz=" + tz);

            {
                if (weekinfo.Rows.Count > 0)
                {
                    tcpCmd += "{\"week\":[";
                    for (j = 0; j < 7; j++)
                    {
                        if (j == 0)
                        {
                            // The stored value is inserted without quotes. A stored "3" becomes
                            // {"day":3}, while empty or non-numeric text would produce invalid
                            // JSON.
                            tcpCmd += "{\"day\":" + weekinfo.Rows[0]["sun"].ToString() + "}";
                        }
                        else if (j == 1)
                        {
                            tcpCmd += "{\"day\":" + weekinfo.Rows[0]["mon"].ToString() + "}";
                        }
                        else if (j == 2)
                        {
                            tcpCmd += "{\"day\":" + weekinfo.Rows[0]["tue"].ToString() + "}";
                        }
                        else if (j == 3)
                        {
                            tcpCmd += "{\"day\":" + weekinfo.Rows[0]["wed"].ToString() + "}";
                        }
                        else if (j == 4)
                        {
                            tcpCmd += "{\"day\":" + weekinfo.Rows[0]["thu"].ToString() + "}";
                        }
                        else if (j == 5)
                        {
                            tcpCmd += "{\"day\":" + weekinfo.Rows[0]["fri"].ToString() + "}";
                        }
                        else if (j == 6)
                        {
                            tcpCmd += "{\"day\":" + weekinfo.Rows[0]["sat"].ToString() + "}";
                        }
                        if (j < 6)
                        {
                            tcpCmd += ",";
                        }
                    }
                    tcpCmd += "]}";
                    if (i < 7)
                    {
                        tcpCmd += ",";
                    }

                }
                else
                {


                    tcpCmd += "{\"week\":[";
                    for (j = 0; j < 7; j++)
                    {
                        tcpCmd += "{\"day\":" + 0 + "}";

                        if (j < 6)
                        {
                            tcpCmd += ",";
                        }
                    }
                    tcpCmd += "]}";
                    if (i < 7)
                    {
                        tcpCmd += ",";
                    }
                }

            }



        }
        tcpCmd += "]";


        //构造锁定组集合

        locks = new Int32[5];
        weeks.Initialize();
        // The locks array is filled but not read. Every lockgroup entry below is the constant 1.
        for (i = 0; i < 5; i++)
        {
            locks[i] = i;
        }


        tcpCmd += ",\"lockgroup\":[";
        // Writes five lockgroup entries, each {"group":1}, separated by commas.
        for (i = 0; i < 5; i++)
        {
            tcpCmd += "{\"group\":" + 1 + "}";
            if (i < 4)
            {
                tcpCmd += ",";
            }
        }

        tcpCmd += "]";



        tcpCmd += "}";

        // The selected value is the device IP from the list's MachineIp field.
        WebSocketLoader.uploadTImeZone(Device_List.SelectedValue, tcpCmd);


        // Waits five seconds before registering the success alert. The alert does not reflect any
        // reply from the device.
        System.Threading.Thread.Sleep(5000);
        String cstext2 = "<script> alert('Message:  TimeZone Upload Successfully')</script>";
        this.Page.RegisterStartupScript("vv", cstext2);
    }
    /// <summary>
    /// Looks up the WebSocket session keyed by the selected IP. The lookup runs twice, and only the
    /// second result is used.
    /// </summary>
    protected void btnconnect_Click(object sender, EventArgs e)
    {
        var session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue); 

        session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        // With no session, the IP label is cleared, the status image turns red and the transfer
        // button is hidden. A device must connect before transfer can be clicked.
        if (session == null)
        {

            Label3.Text = "";
            btntransfer.Visible = false;

            {
                StatusImg.ImageUrl = "~/images/redon.png";
                
            }

        }
        else
        {
            // Remembers the connected IP in Label3, shows the green image and makes transfer
            // available.
            Label3.Text = Device_List.SelectedValue;

            StatusImg.ImageUrl = "~/images/greenon.png";
            btntransfer.Visible = true;

            String cstext2 = "<script> alert('Message:  Device Connected Successfully')</script>";
            this.Page.RegisterStartupScript("vv", cstext2);
        }
    }

    protected void btnexit_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
}
