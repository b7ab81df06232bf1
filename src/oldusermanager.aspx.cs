/*
 * Lets an operator pick a device from a list of machines, show enrollment rows from tblEnroll or
 * card numbers from Mst_employee in Grid1, and send user, card, time and cleanup commands to that
 * device through WebSocketLoader. Every handler uses Device_List.SelectedValue as the device key,
 * makes its WebSocketLoader call, waits a fixed time with Thread.Sleep and then queues an alert
 * script. ViewState["GridKeySource"] records which query last bound the grid, and the row-based
 * handlers check it so that DataKeys are read against the table they came from. The two upload
 * handlers share the static Database.result1, result2 and tcp fields as a cursor and timer.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using DoNetTool.Common;
using CookComputing.XmlRpc;
using SmackBio.WebSocketSDK.Sample;

public partial class oldUserManager_52 : System.Web.UI.Page
{
    /// <summary>
    /// Everything here runs only on the first request; on postbacks the labels, grid and device
    /// list come back from view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {


        if (!IsPostBack)
        {

            // A menutype of "H" makes the page container full width; any other value gives the
            // fixed-width container.
            if (Database.menutype == "H")
                usermanger12.Attributes.Add("class", "container-fluid");
            else
                usermanger12.Attributes.Add("class", "container");


            // Any language value other than the two handled keeps the default texts from the
            // markup.
            if (Session["language"] == "English")
            {
                Label1.Text = "User Manager";
                CheckBox1.Text = "Select All/Deselect All";
                Label2.Text = "Upload in Device";
                Label3.Text = "Enrollment  Id";
                Label4.Text = "proximity card No.";
                Label5.Text = "Employee Name";
                btnsetuser.Text = "Upload in Device";
                Label6.Text = "Set Time";
                Label7.Text = "Time";
                Button3.Text = "Clear Log";
                btnsetusername.Text = "Set User Name";
                Button6.Text = "Delete All User";
                Button4.Text = "Remove Admin";
                BtnDeleteUser.Text = "Delete User";
                Btnadd.Text = "Download Finger";
                Button5.Text = "Upload Finger";
                Button2.Text = "Load DB";
                Button8.Text = "Load proximity CardNo";
                Button7.Text = "Delete From DB";
                Button1.Text = "Back";
                btnsettime.Text = "Set Time";
            }
            else if (Session["language"] == "Chiness")
            {
                // Unlike the English branch, this one also renames the first six grid column
                // headers, and Button8 keeps its English text.
                btnsettime.Text = "设置时间";
                Button1.Text = "返回";
                Button7.Text = "从数据库删除";
                Button8.Text = "Load proximity CardNo";

                Button2.Text = "加载数据库";
                Label1.Text = "用户管理";
                Grid1.Columns[0].HeaderText = "選取";
                Grid1.Columns[1].HeaderText = "注册编号";
                Grid1.Columns[2].HeaderText = "指纹编号";
                Grid1.Columns[3].HeaderText = "管理员/用户";
                Grid1.Columns[4].HeaderText = "密码";
                Grid1.Columns[5].HeaderText = "注册日期";
                CheckBox1.Text = "选择/取消全部";
                Label2.Text = "上传到设备";
                Label3.Text = "注册ID";
                Label4.Text = "序列号";
                Label5.Text = "姓名";
                btnsetuser.Text = "上传到设备";
                Label6.Text = "设置时间";
                Label7.Text = "时间";
                Button3.Text = "清空记录";
                btnsetusername.Text = "设置用户名";
                Button6.Text = "删除所以用户";
                Button4.Text = "删除管理员";
                BtnDeleteUser.Text = "删除用户";
                Btnadd.Text = "下载指纹";
                Button5.Text = "上传指纹";

            }
            binddata();
            // The session connection string is copied into the static Database.tempconstr before
            // the device list query runs.
            Database.tempconstr = System.Web.HttpContext.Current.Session["con"].ToString();
            // The union puts a placeholder row first, with display column '0' and value 'Select
            // Device'. Each machine row shows "MachineIp / pwd" and carries MachineIp as its
            // value. Rows are sorted by the display column.
            DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), " select '0' as Machineno, 'Select Device' as MachineIp  union all  Select MachineIp +' / '+ pwd  as  Machineno , MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId    order by MachineNo");
            Device_List.DataSource = dt;
            // The value field is MachineIp, so every handler passes the IP string itself to
            // WebSocketLoader as the session key.
            Device_List.DataValueField = "MachineIp";
            Device_List.DataTextField = "Machineno";
            Device_List.DataBind();

        }

    }
    /// <summary>
    /// Rebinds Grid1 from tblEnroll and marks the grid source as "tblEnroll", so DataKeys then hold
    /// tblEnroll.Id values for the upload and delete handlers.
    /// </summary>
    private void binddata()
    {

        // fpData is cut to its first 50 characters for display only; Button5_Click re-reads the
        // full FpData by id before sending it.
        DataTable dttt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Id,EMachineNumber,EnrollNumber,FingerNumber,Privilige,pwd,left(fpData,50) as fpData  from tblEnroll Order by EnrollNumber");

        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.DataSource = dttt;

        Grid1.DataBind();
        ViewState["GridKeySource"] = "tblEnroll";
        if (Session["language"] == "Chiness")
            Grid1.EmptyDataText = " 无数据";
        else
            Grid1.EmptyDataText = "No Data Found";

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Response.Redirect ends the current request here.
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Asks the device for all its users, then rebinds the grid twice, two seconds apart. Each
    /// rebind re-reads tblEnroll, so rows that reach the table during the waits show up.
    /// </summary>
    protected void Btnadd_Click(object sender, EventArgs e)
    {

        string MachineIp = Device_List.SelectedValue;
        WebSocketLoader.getallusers(MachineIp);
        System.Threading.Thread.Sleep(2000);
        binddata();
        System.Threading.Thread.Sleep(2000);
        binddata();
        System.Threading.Thread.Sleep(2000);
        string kk = "<script> alert('Message: Finger Data Download Complete')</script>";
        // Every handler registers its alert under the same key "vv". A page registers only one
        // script per key, so each request shows at most one of these alerts.
        Page.RegisterStartupScript("vv", kk);

    }
    /// <summary>
    /// Reloads from tblEnroll, which also switches GridKeySource back to "tblEnroll" after a card
    /// list was loaded.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {

        binddata();
        string kk = "<script> alert('Message: Load From Database Complete')</script>";
        Page.RegisterStartupScript("vv", kk);
    }
    /// <summary>
    /// Sends the remove-admin command. Nothing is read back from the device; the alert follows the
    /// fixed four-second wait.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        string MachineIp = Device_List.SelectedValue;
        WebSocketLoader.cleanadmin(MachineIp);
        System.Threading.Thread.Sleep(4000);

        string kk = "<script> alert('Message: Admin Remove Successfully')</script>";
        Page.RegisterStartupScript("vv", kk);
    }
    /// <summary>
    /// Sends the clear-log command to the selected device, then waits four seconds before the
    /// alert.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        string MachineIp = Device_List.SelectedValue;
        WebSocketLoader.cleanlog(MachineIp);
        System.Threading.Thread.Sleep(4000);

        string kk = "<script> alert('Message: Log Clear Successfully')</script>";
        Page.RegisterStartupScript("vv", kk);



    }
    /// <summary>
    /// Works in two phases. First it copies each checked tblEnroll row, re-read by id with its full
    /// FpData, into the local table dtp. Then it disables the device, sends the rows one at a time
    /// with setuserinfo, and enables the device again.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        Database.tempconstr = System.Web.HttpContext.Current.Session["con"].ToString();
        string MachineIp = Device_List.SelectedValue;
        // result2 starts at -1 so that it differs from the cursor result1 and row 0 is sent on the
        // first pass.
        Database.result2 = -1;
        Database.result1 = 0;


        DataTable dtp = new DataTable();

        dtp.TableName = "dtp";
        dtp.Columns.Add(new DataColumn("EnrollNumber", System.Type.GetType("System.String")));
        dtp.Columns.Add(new DataColumn("FingerNumber", System.Type.GetType("System.String")));
        dtp.Columns.Add(new DataColumn("pwd", System.Type.GetType("System.String")));
        dtp.Columns.Add(new DataColumn("Privilige", System.Type.GetType("System.String")));
        dtp.Columns.Add(new DataColumn("fpData", System.Type.GetType("System.String")));

        foreach (GridViewRow dr in Grid1.Rows)
        {
            CheckBox rd_match_studyin = ((CheckBox)dr.FindControl("cbRows"));
            if (rd_match_studyin.Checked == true)
            {
                // The session is looked up per checked row. If the device is not connected, or the
                // grid holds employee cards, nothing is collected, the send loop does not run, and
                // the device is still disabled and re-enabled.
                SuperWebSocket.WebSocketSession session = WebSocketLoader.GetSessionByID(MachineIp);
                if (null != session && (string)ViewState["GridKeySource"] == "tblEnroll")
                {
                    int ki = Convert.ToInt32(Grid1.DataKeys[dr.RowIndex].Value);
                    // isnull turns a null pwd into 0 and a null Privilige or FpData into an empty
                    // string, so the parses below see either a number or "".
                    DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " Select EnrollNumber,FingerNumber,isnull(pwd,0) as pwd, isnull(Privilige,'') as Privilige  , isnull(FpData,'') as fpData  from  tblEnroll where id=" + ki + "");

                    DataRow dr1 = dtp.NewRow();
                    // Rows[0] assumes the id still exists in tblEnroll; a row deleted since the
                    // grid was bound leaves dt empty and throws here.
                    dr1["EnrollNumber"] = dt.Rows[0]["EnrollNumber"].ToString();
                    dr1["FingerNumber"] = dt.Rows[0]["FingerNumber"].ToString();
                    dr1["pwd"] = dt.Rows[0]["pwd"].ToString();
                    dr1["Privilige"] = dt.Rows[0]["Privilige"].ToString();
                    dr1["fpData"] = dt.Rows[0]["FpData"].ToString();
                    dtp.Rows.Add(dr1);


                }
            }
        }


        // The device is disabled before any record is sent and re-enabled only after the loop
        // ends.
        WebSocketLoader.disabledevice(MachineIp);
        System.Threading.Thread.Sleep(2000);

        Database.result1 = 0;
        // result1 is the index into dtp and result2 the index last sent. This method sets result1
        // to 0 and never increments it, so the loop ends only once result1 is raised past
        // dtp.Rows.Count - 1 by other code.
        while (Database.result1 <= dtp.Rows.Count - 1)
        {
            // A row is sent only when the cursor has moved to an index not yet sent; otherwise the
            // loop just re-checks the timer.
            if (Database.result1 != Database.result2)
            {
                Database.result2 = Database.result1;

                System.DateTime dt11 = System.DateTime.Now;


                // tcp holds only the time of day of the last send, parsed from "HH:mm:ss", so
                // sub-second precision is dropped.
                Database.tcp = System.TimeSpan.Parse(dt11.ToString("HH:mm:ss"));
                int pviv = 0;
                try
                {
                    // An empty Privilige makes int.Parse throw. The empty catch then leaves pviv
                    // at 0; for example, a null Privilige is sent as 0.
                    pviv = int.Parse(dtp.Rows[Database.result1]["Privilige"].ToString());
                }
                catch (Exception e1)
                {

                }

                // The name is sent empty. EnrollNumber, FingerNumber and pwd must parse as
                // integers, or the handler throws in the middle of the loop while the device stays
                // disabled.
                WebSocketLoader.setuserinfo(MachineIp, int.Parse(dtp.Rows[Database.result1]["EnrollNumber"].ToString()), "", int.Parse(dtp.Rows[Database.result1]["FingerNumber"].ToString()), pviv, int.Parse(dtp.Rows[Database.result1]["pwd"].ToString()), (dtp.Rows[Database.result1]["FpData"].ToString()));
            }
            TimeSpan ts1 = System.TimeSpan.Parse(System.DateTime.Now.ToString("HH:mm:ss"));
            TimeSpan ts2 = Database.tcp;
            TimeSpan ts3 = ts1.Subtract(ts2);
            // Seconds is only the seconds part of the span (0 to 59), not the total. A gap of 20 s
            // resets result2, but a gap of 1 min 5 s gives 5 and does not. Resetting result2 to -1
            // makes the current row go out again on the next pass.
            if (ts3.Seconds > 15)
            {
                Database.result2 = -1;
            }
        }

        System.Threading.Thread.Sleep(2000);

        WebSocketLoader.enabledevice(MachineIp);
        string kk1 = "<script> alert('Message: Finger Data Upload')</script>";
        Page.RegisterStartupScript("vv", kk1);
    }
    /// <summary>
    /// Sends initsys and then cleanuser back to back with no wait between them, then waits four
    /// seconds.
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        string MachineIp = Device_List.SelectedValue;
        WebSocketLoader.initsys(MachineIp);
        WebSocketLoader.cleanuser(MachineIp);
        System.Threading.Thread.Sleep(4000);

        string kk = "<script> alert('Message: All user Delete Successfully')</script>";
        Page.RegisterStartupScript("vv", kk);
    }
    /// <summary>
    /// Deletes each checked row from tblEnroll by id, but only while the grid holds tblEnroll rows.
    /// It then waits and rebinds so the removed rows disappear from the grid.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {
        Database.tempconstr = System.Web.HttpContext.Current.Session["con"].ToString();
        string MachineIp = Device_List.SelectedValue;

        foreach (GridViewRow dr in Grid1.Rows)
        {
            CheckBox rd_match_studyin = ((CheckBox)dr.FindControl("cbRows"));
            if (rd_match_studyin.Checked == true && (string)ViewState["GridKeySource"] == "tblEnroll")
            {
                int ki = Convert.ToInt32(Grid1.DataKeys[dr.RowIndex].Value);
                // The delete goes through the DataTable helper; its returned table is discarded.
                Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Delete from tblEnroll where id=" + ki + "");
            }
        }

        System.Threading.Thread.Sleep(3000);
        binddata();
        string kk = "<script> alert('Message: Delete from DataBase Complete')</script>";
        Page.RegisterStartupScript("vv", kk);

    }
    /// <summary>
    /// Copies the header checkbox state to every row checkbox of the rows currently bound in the
    /// grid.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        foreach (GridViewRow dr in Grid1.Rows)
        {
            CheckBox rd_match_studyin = ((CheckBox)dr.FindControl("cbRows"));
            if (CheckBox1.Checked == true)
                rd_match_studyin.Checked = true;
            else
                rd_match_studyin.Checked = false;

        }
    }
    protected void btnsettime_Click(object sender, EventArgs e)
    {

        string MachineIp = Device_List.SelectedValue;


        // Input of fewer than two non-space characters stops the handler with a prompt; anything
        // longer is passed to the device unparsed.
        if (TextBox3.Text.Trim().Length < 2)
        {
            string kk1 = "<script> alert('Message: Please enter time first')</script>";
            Page.RegisterStartupScript("vv", kk1);

            return;
        }


        WebSocketLoader.settime(MachineIp, "", TextBox3.Text.Trim());
        System.Threading.Thread.Sleep(2000);
        string kk = "<script> alert('Message: Date-Time set Successfully')</script>";
        Page.RegisterStartupScript("vv", kk);
    }
    /// <summary>
    /// For each checked tblEnroll row, reads its EnrollNumber and asks the device to delete that
    /// user with the argument 13. The tblEnroll row itself is kept.
    /// </summary>
    protected void BtnDeleteUser_Click(object sender, EventArgs e)
    {
        Database.tempconstr = System.Web.HttpContext.Current.Session["con"].ToString();
        string MachineIp = Device_List.SelectedValue;

        foreach (GridViewRow dr in Grid1.Rows)
        {
            CheckBox rd_match_studyin = ((CheckBox)dr.FindControl("cbRows"));
            if (rd_match_studyin.Checked == true && (string)ViewState["GridKeySource"] == "tblEnroll")
            {
                int ki = Convert.ToInt32(Grid1.DataKeys[dr.RowIndex].Value);
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from tblEnroll where id=" + ki + "");
                try
                {
                    // A missing row or a non-numeric Enrollnumber throws inside the try. The
                    // exception is swallowed, so that row is skipped silently.
                    WebSocketLoader.deleteuser(MachineIp, int.Parse(dt.Rows[0]["Enrollnumber"].ToString()), 13);
                }
                catch (Exception eq)
                {

                }
                // The three-second wait runs once per checked row, so five checked rows hold the
                // request for about 15 seconds.
                System.Threading.Thread.Sleep(3000);
            }
        }


        string kk = "<script> alert('Message: user Delete   Successfully')</script>";
        Page.RegisterStartupScript("vv", kk);
    }
    /// <summary>
    /// Sends the names of all employees, not only the checked rows, as one setusername JSON
    /// message.
    /// </summary>
    protected void btnsetusername_Click(object sender, EventArgs e)
    {
        DataTable dtt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select cardno,empname  from mst_employee   order by  cardno   ");


        string user1 = "";
        string user = "";
        // Every record except the last is followed by a comma. For example, cardno 5 "A" and 7 "B"
        // give
        // {"cmd":"setusername","count":2,"record":[{"enrollid":5,"name":"A"},{"enrollid":7,"name":"B"}]}.
        // An empty table gives count 0 and an empty record array.
        for (int i = 0; i <= dtt.Rows.Count - 1; i++)
        {
            // cardno must parse as an integer, or the whole handler throws before anything is
            // sent.
            if (i == dtt.Rows.Count - 1)
                user = user + "{\"enrollid\":" + int.Parse(dtt.Rows[i]["cardno"].ToString()) + ",\"name\":\"" + LogHelper.gb2312_utf8(dtt.Rows[i]["empname"].ToString()) + "\"}";
            else
                user = user + "{\"enrollid\":" + int.Parse(dtt.Rows[i]["cardno"].ToString()) + ",\"name\":\"" + LogHelper.gb2312_utf8(dtt.Rows[i]["empname"].ToString()) + "\"},";

        }
        user1 = "{\"cmd\":\"setusername\",\"count\":" + dtt.Rows.Count + ",\"record\":[" + user + "]}";
        string MachineIp = Device_List.SelectedValue;
        WebSocketLoader.setusername(MachineIp, "", "", user1);
        System.Threading.Thread.Sleep(2000);
        string kk = "<script> alert('Message: User Name set  Successfully')</script>";
        Page.RegisterStartupScript("vv", kk);




    }
    /// <summary>
    /// Writes one card user to the device with finger number 11, passing the card number both as
    /// pwd and as the data string. It then stores the same pair in tblEnroll.
    /// </summary>
    protected void btnsetuser_Click(object sender, EventArgs e)
    {
        string MachineIp = Device_List.SelectedValue;
        // All three int.Parse calls on the text boxes run before the device call, so non-numeric
        // input throws before anything is sent or written.
        WebSocketLoader.setuserinfo(MachineIp, int.Parse(txtcardno.Text.Trim()), TxtemployeeNAme.Text.Trim(), 11, 0, int.Parse(txtsmartcardno.Text.Trim()), (txtsmartcardno.Text.Trim()));
        // Deleting before inserting keeps a single tblEnroll row per EnrollNumber with
        // FingerNumber 11.
        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Delete From tblEnroll Where  EnrollNumber=" + int.Parse(txtcardno.Text.Trim()) + "  and  FingerNumber=11");
        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Insert into  tblEnroll(EnrollNumber,FingerNumber,pwd) Values(" + int.Parse(txtcardno.Text.Trim()) + ",11," + int.Parse(txtsmartcardno.Text.Trim()) + ")");
        System.Threading.Thread.Sleep(2000);
        string kk = "<script> alert('Message: Card Set In Device Successfully')</script>";
        Page.RegisterStartupScript("vv", kk);


    }
    /// <summary>
    /// Binds the grid from employees whose Cardno1 is longer than four characters. Columns are
    /// aliased to the tblEnroll names so the same grid columns bind, and the fixed values fill the
    /// columns employees lack.
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)
    {
        DataTable dttt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select empid as Id,'1' as EMachineNumber,cardno as EnrollNumber,'11' as FingerNumber,'0' as Privilige,'0' as pwd, Cardno1 as fpData  from Mst_employee where  len(Cardno1)>4 Order by EnrollNumber");

        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.DataSource = dttt;

        Grid1.DataBind();
        // Marks DataKeys as empid, which Button10_Click requires and the tblEnroll handlers
        // reject.
        ViewState["GridKeySource"] = "empid";
        if (Session["language"] == "Chiness")
            Grid1.EmptyDataText = " 无数据";
        else
            Grid1.EmptyDataText = "No Data Found";

        string kk = "<script> alert('Message: Load From Database Complete')</script>";
        Page.RegisterStartupScript("vv", kk);

    }
    protected void Device_List_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Gets the online device list by binding a GridView that is never added to the page, through
    /// an ObjectDataSource that calls DeviceLoginManager.GetOnlineDevices. It then updates the
    /// status labels, panel and image.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {
        GridView grdOnlineDevices = new GridView();
        ObjectDataSource objDS = new ObjectDataSource();
        objDS.TypeName = "SmackBio.WebSocketSDK.Sample.DeviceLoginManager";
        objDS.SelectMethod = "GetOnlineDevices";
        grdOnlineDevices.DataSource = objDS;
        grdOnlineDevices.DataBind();


        // Each pass looks up the device selected in Device_List, not the row's DeviceIP, so every
        // pass gives the same result. With no online devices the status on the page is left
        // unchanged.
        for (int i = 0; i <= grdOnlineDevices.Rows.Count - 1; i++)
        {
            string DeviceIP = grdOnlineDevices.Rows[i].Cells[2].Text;

            SuperWebSocket.WebSocketSession session = WebSocketLoader.GetSessionByID(this.Device_List.SelectedValue);
            session = WebSocketLoader.GetSessionByID(this.Device_List.SelectedValue);
            // With no session, the status image turns red, Panel1 is disabled, Button3 is hidden
            // and the handler returns.
            if (session == null)
            {
                LDev_ID.Text = "";
                LDev_Name.Text = "";
                Button3.Visible = false;
                Panel1.Enabled = false;
                StatusImg.ImageUrl = "~/images/redon.png"; ;
                return;
            }
            else
            {
                LDev_ID.Text = this.Device_List.Text;
                LDev_Name.Text = this.Device_List.SelectedValue;
                Panel1.Enabled = true;
                StatusImg.ImageUrl = "~/images/greenon.png"; ;
                Button3.Visible = true;
            }

        }




    }
    /// <summary>
    /// Same two-phase upload as Button5_Click, but for rows loaded from Mst_employee. This handler
    /// calls enabledevice at the end without a matching disabledevice before the loop.
    /// </summary>
    protected void Button10_Click(object sender, EventArgs e)
    {
        Database.tempconstr = System.Web.HttpContext.Current.Session["con"].ToString();
        string MachineIp = Device_List.SelectedValue;
        Database.result2 = -1;
        Database.result1 = 0;


        DataTable dtp = new DataTable();

        dtp.TableName = "dtp";
        dtp.Columns.Add(new DataColumn("EnrollNumber", System.Type.GetType("System.String")));
        dtp.Columns.Add(new DataColumn("FingerNumber", System.Type.GetType("System.String")));
        dtp.Columns.Add(new DataColumn("pwd", System.Type.GetType("System.String")));
        dtp.Columns.Add(new DataColumn("Privilige", System.Type.GetType("System.String")));
        dtp.Columns.Add(new DataColumn("fpData", System.Type.GetType("System.String")));

        foreach (GridViewRow dr in Grid1.Rows)
        {
            CheckBox rd_match_studyin = ((CheckBox)dr.FindControl("cbRows"));
            if (rd_match_studyin.Checked == true)
            {
                SuperWebSocket.WebSocketSession session = WebSocketLoader.GetSessionByID(MachineIp);
                if (null != session && (string)ViewState["GridKeySource"] == "empid")
                {
                    // DataKeys hold whatever Id the grid was last bound with. After Load proximity
                    // CardNo that is empid, which this query expects. After Load DB it is
                    // tblEnroll.Id, so such rows are skipped.
                    int ki = Convert.ToInt32(Grid1.DataKeys[dr.RowIndex].Value);
                    // The query repeats the len(Cardno1)>4 filter. An employee whose card no
                    // longer matches returns no row, and Rows[0] below throws.
                    DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select empid as Id,'1' as EMachineNumber,cardno as EnrollNumber,'11' as FingerNumber,'0' as Privilige,'0' as pwd, Cardno1 as fpData  from Mst_employee where  len(Cardno1)>4  and  empid=" + ki + "");

                    DataRow dr1 = dtp.NewRow();
                    dr1["EnrollNumber"] = dt.Rows[0]["EnrollNumber"].ToString();
                    dr1["FingerNumber"] = dt.Rows[0]["FingerNumber"].ToString();
                    dr1["pwd"] = dt.Rows[0]["pwd"].ToString();
                    dr1["Privilige"] = dt.Rows[0]["Privilige"].ToString();
                    dr1["fpData"] = dt.Rows[0]["FpData"].ToString();
                    dtp.Rows.Add(dr1);


                }
            }
        }


        System.Threading.Thread.Sleep(2000);

        Database.result1 = 0;
        while (Database.result1 <= dtp.Rows.Count - 1)
        {
            if (Database.result1 != Database.result2)
            {
                Database.result2 = Database.result1;

                System.DateTime dt11 = System.DateTime.Now;


                Database.tcp = System.TimeSpan.Parse(dt11.ToString("HH:mm:ss"));
                int pviv = 0;
                try
                {
                    pviv = int.Parse(dtp.Rows[Database.result1]["Privilige"].ToString());
                }
                catch (Exception e1)
                {

                }
                // Each record goes out with finger number 11, privilege 0, pwd 0 and Cardno1 as
                // the data string, taken from the fixed values in the query.
                WebSocketLoader.setuserinfo(MachineIp, int.Parse(dtp.Rows[Database.result1]["EnrollNumber"].ToString()), "", int.Parse(dtp.Rows[Database.result1]["FingerNumber"].ToString()), pviv, int.Parse(dtp.Rows[Database.result1]["pwd"].ToString()), (dtp.Rows[Database.result1]["FpData"].ToString()));
            }
            TimeSpan ts1 = System.TimeSpan.Parse(System.DateTime.Now.ToString("HH:mm:ss"));
            TimeSpan ts2 = Database.tcp;
            TimeSpan ts3 = ts1.Subtract(ts2);
            // As in Button5_Click, only the seconds part of the gap is checked, so a resend
            // happens when that part exceeds 15.
            if (ts3.Seconds > 15)
            {
                Database.result2 = -1;
            }
        }

        System.Threading.Thread.Sleep(2000);

        WebSocketLoader.enabledevice(MachineIp);
        string kk1 = "<script> alert('Message: Card  Data Upload')</script>";
        Page.RegisterStartupScript("vv", kk1);
    }
}
