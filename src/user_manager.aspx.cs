/*
 * An ASP.NET Web Forms page for picking an enrollment device, checking whether it is connected,
 * and moving user enrollment records between the SQL Server table tblEnroll and that device. Most
 * device actions first compare the model text in LDev_ID against five hard-coded model names. For
 * those models a handler packs a JSON header plus binary items with FKWebCmdTrans and queues it
 * through FKWebTools.MakeCmd, often polling tbl_fkcmd_trans until the status reads RESULT or
 * CANCELLED. For any other model it calls WebSocketLoader against the selected device value.
 * getdata fills the static FKWebTools photo, finger and face buffers that every SET_USER_INFO
 * builder reads back, so it must run before each rebuild.
 */
using System;
using System.Configuration;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Web.Configuration;
using System.Threading;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Text;
using FKWeb;
using SuperWebSocket;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// The protected fields are the page's server controls. Handlers take their inputs from
/// Device_List.SelectedValue, LDev_ID and the checked cbRows boxes in Grid1 rather than from method
/// parameters, so the state of those controls at postback decides what each action does.
/// </summary>
public class UserManager_52 : System.Web.UI.Page
{
    /// <summary>
    /// These operation codes are written to Session["operation"]. Some handlers store the int
    /// itself and others store its ToString() form, so any reader that unboxes the value gets an
    /// int only after the handlers that store the int.
    /// </summary>
    private const int GET_USER_LIST = 0;
    private const int GET_USER_INFO = 1;
    private const int SET_USER_INFO = 2;
    private const int DEL_USER_INFO = 3;
    private const int ALL_DEL = 4;

    protected Label Label1;
    protected HtmlGenericControl cardheadergreen;
    protected Label Label9;
    protected DropDownList Device_List;
    protected Label Label11;
    protected Label LDev_Name;
    protected Label Label12;
    protected Image StatusImg;
    protected Button Button10;
    protected Label UpdateTimeTxt;
    protected Label StatusTxt;
    protected Label mTransIdTxt;
    protected CheckBox CheckBox1;
    protected Label lblDeviceInfo;
    protected Label Label10;
    protected Label LDev_ID;
    protected GridView Grid1;
    protected Image UserPhoto;
    protected Label Label2;
    protected Label Label3;
    protected TextBox txtcardno;
    protected Label Label8;
    protected DropDownList cbobackupno;
    protected Label Label4;
    protected TextBox txtsmartcardno;
    protected Label Label5;
    protected TextBox TxtemployeeNAme;
    protected Button btnsetuser;
    protected Label Label6;
    protected Label Label7;
    protected TextBox TextBox3;
    protected Button btnsettime;
    protected TextBox TextBox1;
    protected Panel Panel2;
    protected Button Button9;
    protected Button Button3;
    protected Button btnsetusername;
    protected Button Button6;
    protected Button Button12;
    protected Button Button4;
    protected Button BtnDeleteUser;
    protected Button Btnadd;
    protected Button Button5;
    protected Button Button8;
    protected Button Button11;
    protected Button Button2;
    protected Button Button7;
    protected Button Button1;
    protected Label Label13;
    protected TextBox UserID;
    protected Label Label14;
    protected TextBox UserName;
    protected DropDownList UserPriv;
    protected DropDownList UserList;
    protected Label Label15;
    protected TextBox CardNum;
    protected TextBox Password;
    protected TextBox TextBox2;
    protected CheckBox EnableUser;
    protected CheckBox Fp;
    protected CheckBox Face;
    protected Panel Panel1;
    protected HtmlGenericControl usermanger12;

    private string msDbConn;
    /// <summary>
    /// Shared connection field. Most handlers replace it with a freshly opened connection just
    /// before a MakeCmd call, and the status-polling loops that follow in the same request read
    /// through it. It must therefore be open whenever DisplayUserInfo or a poll loop runs.
    /// </summary>
    private SqlConnection msqlConn;
    /// <summary>
    /// Set in Btnadd_Click from Session["dev_id"] and used as the target of its GET_USER_INFO
    /// commands. It is separate from the many local variables of the same name that the other
    /// handlers read from Device_List.
    /// </summary>
    private string mDevId;
    private string mUserId;
    private string mTransId;

    /// <summary>
    /// Does all of its work on the first GET only. It styles the wrapper, sets captions for the
    /// chosen language, fills the device drop-down and binds the enrollment grid. Postbacks skip
    /// the whole block, so these settings must survive from the first render for the action
    /// handlers to see them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!this.IsPostBack)
        {
            // Database.menutype "H" selects the full-width container class. Any other value,
            // including null, falls through to the fixed-width container.
            if (Database.menutype == "H")
            {
                usermanger12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                usermanger12.Attributes.Add("class", "container");
            }

            // Only the two language values tested here change captions. Any other Session value
            // leaves every label and button with the text it already has.
            if (Session["language"] == "English")
            {

                Label1.Text = "User Manager";
                CheckBox1.Text = "Select All/Deselect All";
                Label2.Text = "Upload in Device";
                Label3.Text = "Enrollment  Id";
                Label4.Text = "proximity card No.";
                Label5.Text = "Employee";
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

            try
            {

                // The first row of the union is a placeholder whose value is the text 'Select
                // Device' and whose display text is '0'. Each real device shows "MachineIp / pwd"
                // and carries MachineIp as its value. Every later handler treats
                // Device_List.SelectedValue as the device id.
                DataTable dt1 = Database.ExecuteTextDataTable(Session["con"].ToString().Trim(), " select '0' as Machineno, 'Select Device' as MachineIp  union all  Select  MachineIp +' / '+ pwd  as  Machineno , MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId   order by MachineNo  ");
                Device_List.DataSource = dt1;
                Device_List.DataValueField = "MachineIp";
                Device_List.DataTextField = "Machineno";
                Device_List.DataBind();
            }
            catch (Exception)
            {
                // Any failure here, such as a missing Session["con"] value, redirects to
                // default.aspx. Response.Redirect ends the current request by default, so binddata
                // and the tempconstr assignment below do not run.
                Response.Redirect("default.aspx");
            }

            binddata();
            // Copies the per-session connection string into the static Database.tempconstr.
            // Because the field is static, the last request to set it wins across all sessions.
            Database.tempconstr = Session["con"].ToString();

        }


    }
    /// <summary>
    /// Rebinds Grid1 to all of tblEnroll, ordered by EnrollNumber, and trims fpData to its first 50
    /// characters for display. Handlers later treat each grid row's DataKeys value as tblEnroll.id
    /// when they look the full row back up.
    /// </summary>
    private void binddata()
    {
        DataTable dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Id,EMachineNumber,EnrollNumber,FingerNumber,Privilige,pwd,left(fpData,50) as fpData  from tblEnroll Order by EnrollNumber");

        Grid1.DataSource = dt1;
        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.DataBind();
        // EmptyDataText follows the same language test as Page_Load. Any language other than the
        // Chinese value gets the English text.
        if (Session["language"] == "Chiness")
        {

            Grid1.EmptyDataText = " 无数据";

        }
        else
        {
            Grid1.EmptyDataText = "No Data Found";
        }
    }
    /// <summary>
    /// Leaves this page for welcome.aspx without touching the device or the database.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Stores the result of one finished GET_USER_INFO transaction in tblEnroll. It reads the
    /// transaction id from mTransIdTxt and confirms through msqlConn (which the caller must have
    /// open) that the row has status RESULT. It then reads cmd_result twice: once as an output
    /// parameter to get user_id from the JSON header, and once through Database._WF_APPLICATION to
    /// get the raw blob handed to InsertRealtimeEnrollData.
    /// </summary>
    private void DisplayUserInfo(String mDevId, String enroll1)
    {

        String mTransId = mTransIdTxt.Text;
        FKWebCmdTrans FKWeb = new FKWebCmdTrans();
        // An empty transaction label means no command has been queued yet, so there is nothing to
        // fetch.
        if (mTransId.Length == 0)
        {
            return;

        }
        string sqlcmd1;
        // Only a transaction that has reached status RESULT qualifies. A CANCELLED or
        // still-pending one leaves mTransId empty and the method returns at the next check.
        sqlcmd1 = "select trans_id, cmd_code from tbl_fkcmd_trans where trans_id=@trans_id AND status='RESULT'";


        SqlCommand cmdget = new SqlCommand(sqlcmd1, msqlConn);
        cmdget.Parameters.AddWithValue("@trans_id", mTransId);
        SqlDataReader dbReader = cmdget.ExecuteReader();

        // Cleared before the read so that a missing or non-RESULT row is recognisable. The id is
        // refilled only when the reader returns a matching row.
        mTransId = "";
        if (dbReader.HasRows)
        {
            if (dbReader.Read())
            {
                mTransId = dbReader.GetString(0);
                String mCmdCode = dbReader.GetString(1);
            }
        }
        dbReader.Close();

        if (mTransId.Length == 0)
        {
            return;
        }

        sqlcmd1 = "select @cmd_result=cmd_result from tbl_fkcmd_trans_cmd_result where trans_id=@trans_id";
        // Second form of the same lookup, with single quotes doubled inside the literal, run
        // through Database.ExecuteTextDataTable instead of the open connection. Its cmd_result
        // column supplies the exact bytes that get stored.
        String select_sqlcmd1 = "select cmd_result from tbl_fkcmd_trans_cmd_result where trans_id='" + mTransId.Replace("'", "''") + "'";

        cmdget = new SqlCommand(sqlcmd1, msqlConn);
        cmdget.Parameters.AddWithValue("@trans_id", mTransId);
        SqlParameter outputValue = new SqlParameter("@cmd_result", System.Data.SqlDbType.VarBinary);

        outputValue.Direction = ParameterDirection.Output;
        // Size -1 declares the output parameter as varbinary(max), so the whole result blob comes
        // back rather than a size-limited prefix.
        outputValue.Size = (-1);
        cmdget.Parameters.Add(outputValue);
        cmdget.ExecuteNonQuery();

        byte[] bytCmdResult = (byte[])outputValue.Value;
        byte[] bytUserPhoto = new byte[0];
        string stringParam = null;
        // Splits the buffer into its leading string part and its trailing binary part. The string
        // is parsed as a JSON object next, and its user_id becomes the enroll number of the stored
        // row.
        FKWeb.GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out stringParam, out bytUserPhoto);

        DataTable dt2 = Database.ExecuteTextDataTable(Database._WF_APPLICATION, select_sqlcmd1);
        JObject jsonObj = JObject.Parse(stringParam);
        string UserId = jsonObj["user_id"].ToString();
        // The blob saved is the complete cmd_result, string header included. This lets getdata
        // later unpack it with the same GetStringAndBinaryFromBSCommBuffer call. dt2 must contain
        // a row, or Rows[0] throws out of this method.
        InsertRealtimeEnrollData(mDevId, UserId, (byte[])dt2.Rows[0]["cmd_result"], Session["con"].ToString());
    }
    /// <summary>
    /// Replaces the tblEnroll rows for one enroll number with a single row holding the raw device
    /// blob. The two ALTER TABLE statements add the DeviceModel and user_Data columns when they are
    /// absent; when they already exist the statement fails and the empty catch ignores it. The
    /// delete and insert then run, and any exception from them is swallowed as well, so the caller
    /// receives no sign of failure.
    /// </summary>
    public void InsertRealtimeEnrollData(String asDevId, String asUserId, byte[] abytUserData, String constr)
    {
        try
        {
            string SqlConnFkWeb = constr;

            try
            {
                Database.ExecuteText(SqlConnFkWeb, "alter table  tblenroll Add DeviceModel varchar(60)");
            }
            catch (Exception)
            {

            }
            try
            {
                Database.ExecuteText(SqlConnFkWeb, " alter table  tblenroll add user_Data varbinary(max)");
            }
            catch (Exception)
            {

            }
            // long.Parse turns asUserId into a number before it is placed in the WHERE clause, so
            // "0042" deletes rows with EnrollNumber 42. A non-numeric id throws here, before
            // anything is deleted or inserted.
            Database.ExecuteText(SqlConnFkWeb, "Delete From tblEnroll Where  EnrollNumber=" + long.Parse(asUserId) + "  ");
            SqlConnection cnn = new SqlConnection(SqlConnFkWeb);
            cnn.Open();
            string insertSql;
            // The insert fills only EnrollNumber, DeviceModel and user_Data. Columns such as
            // FingerNumber, Privilige and pwd get whatever the table gives new rows.
            insertSql = "INSERT INTO tblEnroll";
            insertSql += "(EnrollNumber, DeviceModel,user_Data)";
            insertSql += "values(@EnrollNumber,@DeviceModel, @user_Data )";

            SqlCommand cmd1 = new SqlCommand(insertSql, cnn);


            cmd1.Parameters.Add("@EnrollNumber", SqlDbType.VarChar).Value = asUserId;
            // This fixed DeviceModel value is the filter that the upload, rename and privilege
            // handlers use when they reload a user's blob. A row written without it is not found
            // by those handlers.
            cmd1.Parameters.Add("@DeviceModel", SqlDbType.VarChar).Value = "Pafis";


            SqlParameter blobParameter = new SqlParameter("@user_Data", System.Data.SqlDbType.VarBinary);
            blobParameter.Direction = ParameterDirection.Input;
            // Size is set to the length of the array, so the full blob is sent as one varbinary
            // value.
            blobParameter.Size = abytUserData.Length;
            blobParameter.Value = abytUserData;
            cmd1.Parameters.Add(blobParameter);

            cmd1.ExecuteNonQuery();

            // The connection is closed and disposed only on the success path. An exception before
            // this point jumps straight to the outer catch.
            cnn.Close();
            cnn.Dispose();

        }
        catch (Exception)
        {
        }



    }
    /// <summary>
    /// Downloads enrollment data from the selected device into tblEnroll. For the five listed
    /// models it queues GET_USER_ID_LIST, waits for it, fills UserList with the returned ids, then
    /// requests GET_USER_INFO one id at a time and stores each finished result through
    /// DisplayUserInfo. Other models make one WebSocketLoader.getallusers call, wait on fixed
    /// timers and rebind the grid. The whole exchange runs inside this single request.
    /// </summary>
    protected void Btnadd_Click(object sender, EventArgs e)
    {

        // LDev_ID holds the model text written by Device_List_SelectedIndexChanged, although
        // select_device and Button1_Click1 can overwrite it with other values. This exact match
        // against five names picks the command-queue path in most handlers.
        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            int Status = 0;
            string mDevId = Device_List.SelectedValue.ToString();

            // Queues GET_USER_ID_LIST and records its transaction id in both mTransIdTxt and
            // Session["trans_id"]. It also leaves msqlConn open for the polling loop below.
            emptyUserListTable(mDevId);
            Session["operation"] = GET_USER_LIST;


            string mTransId;
            // The GET_USER_INFO commands below target this field, not the local mDevId read from
            // the drop-down. It comes from Session["dev_id"], which Button1_Click1 sets only when
            // it finds the device connected.
            this.mDevId = ((String)Session["dev_id"]);

            // Polls the list command about once a second. The loop exits on RESULT or CANCELLED,
            // or when any exception sets Status to 1; no other condition ends it.
            do
            {
                try
                {
                    mTransId = mTransIdTxt.Text;
                    if (mTransId.Length == 0)
                    {
                        try
                        {
                            // This fallback runs only when mTransIdTxt is empty. If
                            // Session["trans_id"] is also missing, the cast yields null and Length
                            // throws; the empty catch swallows that, and the ?? below then sends
                            // an empty string, which matches no transaction.
                            mTransId = (String)Session["trans_id"];
                            if (mTransId.Length == 0)
                            {
                                // An empty Session id returns from the whole handler, so neither
                                // the download nor the completion alert happens.
                                return;
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }

                    Session["operation"] = GET_USER_LIST.ToString();
                    String sqlcmd1;
                    sqlcmd1 = "select status from tbl_fkcmd_trans where trans_id=@trans_id";

                    // Reuses the connection emptyUserListTable just opened. It stays open for
                    // every pass of this loop.
                    SqlCommand cmdget = new SqlCommand(sqlcmd1, msqlConn);
                    cmdget.Parameters.AddWithValue("@trans_id", mTransId ?? "");
                    SqlDataReader dbReader = cmdget.ExecuteReader();


                    try
                    {
                        if (dbReader.HasRows)
                        {
                            if (dbReader.Read())
                            {
                                if ((dbReader.GetString(0) == "RESULT") || (dbReader.GetString(0) == "CANCELLED"))
                                {

                                    StatusTxt.Text = dbReader.GetString(0) + " : OK!";
                                    Enables(true);

                                    // The reader is closed before refresh_page, which replaces
                                    // msqlConn and runs its own reader. refresh_page loads the
                                    // transaction's distinct user ids into UserList, and that list
                                    // drives the per-user phase.
                                    dbReader.Close();
                                    refresh_page();
                                    Status = 1;
                                }
                                else
                                {
                                    StatusTxt.Text = "       Device Status: " + dbReader.GetString(0) + "&nbsp;&nbsp;&nbsp; Current Time :" + DateTime.Now.ToString("HH:mm:ss tt");

                                }

                            }
                            dbReader.Close();
                        }


                    }
                    catch (Exception ex)
                    {
                        // A read failure appends the exception text to the status label and stops
                        // polling. The code then continues with whatever UserList already holds.
                        StatusTxt.Text = StatusTxt.Text + ex.ToString();

                        dbReader.Close();
                        Status = 1;
                    }
                }
                catch (Exception ex)
                {
                    Status = 1;
                    StatusTxt.Text = ex.ToString();

                }
                Session["operation"] = GET_USER_LIST.ToString();
                Thread.Sleep(1000);
            } while (Status != 1);
            int j = 0;


            // If the device returned no ids, the per-user phase is skipped and only the completion
            // alert is registered.
            if (UserList.Items.Count > 0)
            {
                try
                {

                    byte[] bytGetUserInfoParam;
                    bytGetUserInfoParam = new byte[0];

                    JObject jsonGetUserInfoParam = new JObject();
                    FKWebCmdTrans FKWeb = new FKWebCmdTrans();


                    msqlConn = new SqlConnection(Database._WF_APPLICATION);
                    if (msqlConn.State == System.Data.ConnectionState.Open)
                    {
                        msqlConn.Close();
                    }
                    msqlConn.Open();


                    // After DataBind the drop-down's selected value is its first item. Ids must
                    // parse as int; the int round trip normalises them, so "007" is requested as
                    // "7".
                    int i = int.Parse(UserList.SelectedValue.ToString());

                    string UserId = i.ToString();

                    jsonGetUserInfoParam.Add("user_id", UserId);
                    String strCmdParam = jsonGetUserInfoParam.ToString(Formatting.None);

                    UserPhoto.ImageUrl = null;
                    // The parameter is compact JSON such as {"user_id":"7"}, packed into the
                    // device buffer format. ImageUrl is cleared before each request.
                    FKWeb.CreateBSCommBufferFromString(strCmdParam, ref bytGetUserInfoParam);
                    mTransId = FKWebTools.MakeCmd(msqlConn, "GET_USER_INFO", mDevId, bytGetUserInfoParam);
                    mTransIdTxt.Text = mTransId;
                    Session["operation"] = GET_USER_INFO.ToString();

                }
                catch (Exception)
                {

                }
                // Per-user loop. j counts stored users, and the loop ends when j equals
                // UserList.Items.Count. About every 400 ms it opens a fresh msqlConn and reads the
                // current transaction's status. On RESULT or CANCELLED it stores that user, moves
                // the selection on and queues GET_USER_INFO for the next id. Any other status only
                // updates StatusTxt.
                do
                {
                    try
                    {
                        mTransId = mTransIdTxt.Text;
                        if (mTransId.Length == 0)
                        {
                            try
                            {
                                mTransId = (String)Session["trans_id"];
                                if (mTransId.Length == 0)
                                {
                                    return;
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                        if (j == UserList.Items.Count)
                        {
                            Thread.Sleep(2000);
                        }
                        // Each pass closes the previous connection before opening a new one, so
                        // connections do not build up over a long download.
                        if (msqlConn != null)
                        {
                            msqlConn.Close();
                        }
                        msqlConn = new SqlConnection(Database._WF_APPLICATION);
                        if (msqlConn.State == System.Data.ConnectionState.Open)
                        {
                            msqlConn.Close();
                        }
                        msqlConn.Open();

                        String sqlcmd1;
                        sqlcmd1 = "select status from tbl_fkcmd_trans where trans_id=@trans_id";

                        SqlCommand cmdget = new SqlCommand(sqlcmd1, msqlConn);
                        cmdget.Parameters.AddWithValue("@trans_id", mTransId ?? "");
                        SqlDataReader dbReader = cmdget.ExecuteReader();
                        try
                        {
                            if (dbReader.HasRows)
                            {
                                if (dbReader.Read())
                                {
                                    int i = int.Parse(UserList.SelectedValue.ToString());

                                    String enroll1 = i.ToString();
                                    if ((dbReader.GetString(0) == "RESULT") || (dbReader.GetString(0) == "CANCELLED"))
                                    {
                                        StatusTxt.Text = dbReader.GetString(0) + " : OK!";
                                        Enables(true);
                                        dbReader.Close();

                                        // DisplayUserInfo must run while msqlConn is open and
                                        // mTransIdTxt still names the finished transaction. The
                                        // MakeCmd a few lines below overwrites that label with the
                                        // next id.
                                        DisplayUserInfo(mDevId, enroll1);
                                        j++;
                                        // Advancing SelectedIndex is what makes SelectedValue
                                        // below yield the next user id. For example, with ids 3, 5
                                        // and 8 the loop requests 3, then 5, then 8.
                                        UserList.SelectedIndex = j;

                                        byte[] bytGetUserInfoParam;
                                        bytGetUserInfoParam = new byte[0];

                                        JObject jsonGetUserInfoParam = new JObject();
                                        FKWebCmdTrans FKWeb = new FKWebCmdTrans();

                                        if (msqlConn != null)
                                        {
                                            msqlConn.Close();
                                        }
                                        msqlConn = new SqlConnection(Database._WF_APPLICATION);
                                        if (msqlConn.State == System.Data.ConnectionState.Open)
                                        {
                                            msqlConn.Close();
                                        }
                                        msqlConn.Open();


                                        i = int.Parse(UserList.SelectedValue.ToString());

                                        String UserId = i.ToString();

                                        jsonGetUserInfoParam.Add("user_id", UserId);
                                        String strCmdParam = jsonGetUserInfoParam.ToString(Formatting.None);

                                        UserPhoto.ImageUrl = null;
                                        FKWeb.CreateBSCommBufferFromString(strCmdParam, ref bytGetUserInfoParam);
                                        mTransId = FKWebTools.MakeCmd(msqlConn, "GET_USER_INFO", mDevId, bytGetUserInfoParam);
                                        mTransIdTxt.Text = mTransId;
                                        Session["operation"] = GET_USER_INFO.ToString();
                                    }
                                    else
                                    {
                                        StatusTxt.Text = "       Device Status: " + dbReader.GetString(0) + "&nbsp;&nbsp;&nbsp; Current Time :" + DateTime.Now.ToString("HH:mm:ss tt");

                                    }

                                }
                                dbReader.Close();

                            }

                        }
                        catch (Exception ex)
                        {
                            StatusTxt.Text = StatusTxt.Text + ex.ToString();
                            dbReader.Close();
                        }

                    }
                    catch (Exception ex)
                    {
                        StatusTxt.Text = ex.ToString();
                    }
                    Thread.Sleep(400);
                } while (j != UserList.Items.Count);
            }

            string str = "<script> alert('Message: Enroll Data Download Complete')</script>";
            // Every alert in this page is registered under the same key, "vv". A second
            // registration with that key in one request is ignored, so only the first alert is
            // shown.
            this.Page.RegisterStartupScript("vv", str);

            return;
        }
        else
        {

            string device_id = Device_List.SelectedValue.ToString();

            // Other models: getallusers is sent to the selected device value. The two 2 s sleeps
            // are the only wait between that call and binddata reading tblEnroll.
            WebSocketLoader.getallusers(device_id);
            Thread.Sleep(2000);
            binddata();
            Thread.Sleep(2000);
            string str = "<script> alert('Message: Finger Data Download Complete')</script>";
            this.Page.RegisterStartupScript("vv", str);
        }

    }

    /// <summary>
    /// Only rebinds Grid1 from tblEnroll and shows an alert. The device is not contacted.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {


        binddata();

        string str = "<script> alert('Message: Load From Database Complete')</script>";
        this.Page.RegisterStartupScript("vv", str);
    }
    /// <summary>
    /// Demotes the checked grid users to the USER privilege. For the listed models, each checked
    /// row's stored blob is unpacked by getdata, the privilege drop-down is forced to USER, and
    /// SET_USER_INFO is rebuilt and queued. No completion poll follows; instead the loop sleeps 6 s
    /// for every grid row, checked or not. Other models make a single WebSocketLoader.cleanadmin
    /// call.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {

        string mDevId;
        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            mDevId = Device_List.SelectedValue.ToString();

            string mDevId1 = mDevId;
            foreach (GridViewRow r in Grid1.Rows)
            {
                CheckBox rb = (CheckBox)r.FindControl("cbRows");
                if (rb.Checked)
                {
                    try
                    {
                        Session["operation"] = SET_USER_INFO;
                        JObject jsonSetUserInfoParam = new JObject();
                        JArray enrollDataArray = new JArray();
                        FKWebCmdTrans FKWeb = new FKWebCmdTrans();


                        // Password and CardNum are read before getdata runs, so they carry
                        // whatever the text boxes held at that moment. That may be values left
                        // over from an earlier row or postback.
                        string mPassword = Password.Text;
                        string mCard = CardNum.Text;

                        // Bin indexes start at 1 and follow the append order used below: photo
                        // first, then each present finger 0..9, then password, card and face. For
                        // example, a user with a photo, fingers 0 and 3 and a face gets user_photo
                        // 1, finger indexes 2 and 3, and face 4. The JSON numbering and the byte
                        // order must stay in step.
                        int i = 1;

                        int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);

                        SqlConnection cnn = new SqlConnection(Session["con"].ToString());
                        // Only rows carrying the fixed DeviceModel tag have a user_Data blob. For
                        // any other id the table is empty, Rows[0] throws, and the catch puts the
                        // exception text in StatusTxt.
                        SqlDataAdapter adp = new SqlDataAdapter("select * from TblEnroll  where id=" + currentID + " and   DeviceModel='Pafis'", cnn);
                        DataSet ds11 = new DataSet();
                        adp.Fill(ds11, "s");
                        // getdata must run first. It resets and refills the static
                        // FKWebTools.mPhoto, mFinger and mFace buffers that the builder below
                        // reads, and it fills the name and privilege controls.
                        getdata((byte[])ds11.Tables["s"].Rows[0]["user_Data"], mDevId, ds11.Tables["s"].Rows[0]["enrollnumber"].ToString());
                        byte[] bytCmdResult = (byte[])ds11.Tables["s"].Rows[0]["user_Data"];
                        byte[] bytUserPhoto = new byte[0];
                        string stringParam = null;
                        FKWeb.GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out stringParam, out bytUserPhoto);

                        JObject jsonObj = JObject.Parse(stringParam);
                        UserID.Text = jsonObj["user_id"].ToString();
                        UserName.Text = jsonObj["user_name"].ToString();
                        string enroll1 = UserID.Text;
                        string strName = UserName.Text;
                        // Forcing the drop-down to the USER item overrides the privilege that
                        // getdata loaded. That is the only field this handler changes; every other
                        // field is sent back as stored.
                        UserPriv.SelectedIndex = UserPriv.Items.IndexOf(UserPriv.Items.FindByText("USER"));
                        string strPrivilege = UserPriv.SelectedItem.Text;

                        // The image path matches the file name getdata writes,
                        // photo\{device}_{enroll}.jpg, relative to the page.
                        UserPhoto.ImageUrl = "." + @"\photo\" + mDevId1 + "_" + enroll1 + ".jpg";

                        jsonSetUserInfoParam.Add("user_id", enroll1);
                        jsonSetUserInfoParam.Add("user_name", strName);
                        jsonSetUserInfoParam.Add("user_privilege", strPrivilege);
                        // The photo entry is added only when getdata found one. i++ hands out the
                        // next bin index and then increments it.
                        if (FKWebTools.mPhoto.Length > 0)
                        {
                            jsonSetUserInfoParam.Add("user_photo", FKWebTools.GetBinIndexString(i++));
                        }
                        // Loops over finger slots 0 through BACKUP_FP_9. Each non-empty finger
                        // gets a backup_number equal to its slot and the next bin index.
                        for (int j1 = 0; j1 <= FKWebTools.BACKUP_FP_9; j1++)
                        {
                            if (FKWebTools.mFinger[j1].Length > 0)
                            {
                                JObject jsonEnrollData = new JObject();
                                jsonEnrollData.Add("backup_number", j1);
                                jsonEnrollData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));

                                enrollDataArray.Add(jsonEnrollData);
                            }
                        }
                        if (mPassword.Length > 0)
                        {
                            JObject jsonPswData = new JObject();
                            jsonPswData.Add("backup_number", FKWebTools.BACKUP_PSW);
                            jsonPswData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                            enrollDataArray.Add(jsonPswData);
                        }

                        if (mCard.Length > 0)
                        {
                            JObject jsonCardData = new JObject();
                            jsonCardData.Add("backup_number", FKWebTools.BACKUP_CARD);
                            jsonCardData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                            enrollDataArray.Add(jsonCardData);
                        }

                        if (FKWebTools.mFace.Length > 0)
                        {
                            JObject jsonFaceData = new JObject();
                            jsonFaceData.Add("backup_number", FKWebTools.BACKUP_FACE);
                            jsonFaceData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));

                            enrollDataArray.Add(jsonFaceData);

                        }

                        // The finished header lists an enroll_data_array entry for each binary
                        // item, in the same order the bytes are appended below.
                        jsonSetUserInfoParam.Add("enroll_data_array", enrollDataArray);
                        String strCmdParam = jsonSetUserInfoParam.ToString(Formatting.None);

                        byte[] bytTotalData = new byte[0];
                        byte[] bytSetUserInfoParam = new byte[0];
                        // The bytes are appended in exactly the order the indexes were assigned
                        // above. Reordering either block would pair each index with the wrong
                        // item.
                        if (FKWebTools.mPhoto.Length > 0)
                        {
                            FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mPhoto);
                        }
                        for (int j1 = 0; j1 <= FKWebTools.BACKUP_FP_9; j1++)
                        {
                            if (FKWebTools.mFinger[j1].Length > 0)
                            {
                                FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mFinger[j1]);
                            }
                        }
                        if (mPassword.Length > 0)
                        {
                            byte[] bytPsw = new byte[0];
                            FKWeb.CreateBSCommBufferFromString(mPassword, ref bytPsw);
                            // Password and card are stored as string buffers through
                            // ConcateByteArray. Photo, finger and face go in through
                            // AppendBinaryData.
                            FKWebTools.ConcateByteArray(ref bytTotalData, bytPsw);
                        }

                        if (mCard.Length > 0)
                        {
                            byte[] bytCard = new byte[0];
                            FKWeb.CreateBSCommBufferFromString(mCard, ref bytCard);
                            FKWebTools.ConcateByteArray(ref bytTotalData, bytCard);
                        }

                        if (FKWebTools.mFace.Length > 0)
                        {
                            FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mFace);
                        }


                        // The command parameter is the JSON header buffer followed by all the
                        // binary items.
                        FKWeb.CreateBSCommBufferFromString(strCmdParam, ref bytSetUserInfoParam);
                        FKWebTools.ConcateByteArray(ref bytSetUserInfoParam, bytTotalData);

                        msqlConn = new SqlConnection(Database._WF_APPLICATION);
                        if (msqlConn.State == System.Data.ConnectionState.Open)
                        {
                            msqlConn.Close();
                        }
                        msqlConn.Open();

                        // MakeCmd queues the command for the device and returns its transaction
                        // id, which mTransIdTxt keeps for later polls.
                        mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId1, bytSetUserInfoParam);

                        Enables(false);

                    }
                    catch (Exception ex)
                    {
                        StatusTxt.Text = ex.ToString();

                    }

                }
                // This sleep sits outside the checked test, so every grid row adds 6 s to the
                // request, whether or not its box is checked.
                Thread.Sleep(6000);

            }
            string str = "<script> alert('Message: Admin Remove Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);
        }
        else
        {
            mDevId = Device_List.SelectedValue.ToString();
            // Other models: one cleanadmin call for the device value, followed by a fixed 4 s wait
            // and the success alert.
            WebSocketLoader.cleanadmin(mDevId);
            Thread.Sleep(4000);
            string str = "<script> alert('Message: Admin Remove Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);
        }
    }
    /// <summary>
    /// Clears the device's log. Listed models queue CLEAR_LOG_DATA; other models call
    /// WebSocketLoader.cleanlog. On the queue path the success text is set as soon as the command
    /// is queued, without waiting for its result.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        string mDevId;
        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            try
            {
                mDevId = Device_List.SelectedValue.ToString();
                msqlConn = new SqlConnection(Database._WF_APPLICATION);
                if (msqlConn.State == System.Data.ConnectionState.Open)
                {
                    msqlConn.Close();
                }
                msqlConn.Open();
                // A null parameter buffer means the command carries no data, only its name and the
                // device id.
                mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "CLEAR_LOG_DATA", mDevId, null);
                StatusTxt.Text = "Success : All of log data has been deleted!";
            }
            catch (Exception)
            {
                StatusTxt.Text = "Error: All of log data delete operation failed!";
            }
            Thread.Sleep(1200);
            string str = "<script> alert('Message: Log Clear Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);
        }
        else
        {
            mDevId = Device_List.SelectedValue.ToString();
            WebSocketLoader.cleanlog(mDevId);
            Thread.Sleep(4000);
            string str = "<script> alert('Message: Log Clear Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);
        }


    }
    /// <summary>
    /// Unpacks a stored user blob into the form controls and the static FKWebTools buffers. The
    /// JSON header supplies id, name and privilege. user_photo and each enroll_data_array entry
    /// give a 1-based bin index and a backup number, which are recorded as
    /// enroll_number_record[index - 1] = backup number. The binary tail is then taken item by item
    /// in slot order and routed by that backup number.
    /// </summary>
    private void getdata(byte[] bytCmdResult, String mDevId, String mUserId)
    {
        FKWebCmdTrans FKWeb = new FKWebCmdTrans();

        byte[] bytUserPhoto = new byte[0];
        string stringParam = null;
        FKWeb.GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out stringParam, out bytUserPhoto);

        JObject jsonObj = JObject.Parse(stringParam);
        UserID.Text = jsonObj["user_id"].ToString();
        UserName.Text = jsonObj["user_name"].ToString();

        string strprivilege = jsonObj["user_privilege"].ToString();

        // Selects the drop-down item whose text equals the stored privilege. If no item matches,
        // IndexOf returns -1 and the selection is cleared.
        UserPriv.SelectedIndex = UserPriv.Items.IndexOf(UserPriv.Items.FindByText(strprivilege));


        int j = 0;
        // One slot for each possible bin position, 0 through BACKUP_MAX. Every slot starts at -1,
        // meaning no item.
        int TOTAL_BACKUP_NUMBER = FKWebTools.BACKUP_MAX + 1;
        int[] enroll_number_record = new int[TOTAL_BACKUP_NUMBER];

        for (int i = 0; i < TOTAL_BACKUP_NUMBER; i++)
        {
            enroll_number_record[i] = -1;
            if (i <= FKWebTools.BACKUP_FP_9)
            {
                // Clears the finger buffers for slots up to BACKUP_FP_9, and the lines below clear
                // face and photo, so one user's data does not carry over to the next caller.
                FKWebTools.mFinger[i] = new byte[0];
            }
        }
        FKWebTools.mFace = new byte[0];
        FKWebTools.mPhoto = new byte[0];

        try
        {
            // A missing user_photo key makes the indexer return null, and ToString then throws.
            // The empty catch treats that as "no photo".
            String strPhoto = jsonObj["user_photo"].ToString();
            if (strPhoto.Length != 0)
            {
                // Bin indexes are 1-based, so a photo at index 1 lands in slot 0.
                j = FKWebTools.GetBinIndex(strPhoto) - 1;

                enroll_number_record[j] = FKWebTools.BACKUP_USER_PHOTO;
            }

        }
        catch (Exception)
        {

        }

        string strReport = "";

        // Each entry's enroll_data string is converted by GetBinIndex into its bin index. The
        // backup number is stored in the slot for that index.
        JArray enroll_data_array = JArray.Parse(jsonObj["enroll_data_array"].ToString());


        foreach (JObject jsonEnrollData in enroll_data_array.Children<JObject>())
        {
            int backup_number = Convert.ToInt32(jsonEnrollData["backup_number"].ToString());

            string enroll_data = jsonEnrollData["enroll_data"].ToString();

            j = FKWebTools.GetBinIndex(enroll_data) - 1;

            enroll_number_record[j] = backup_number;
            // strReport lists slot-backup pairs. For example, items at bin indexes 2 and 3 with
            // backups 0 and 3 give ":1-0:2-3", which is shown in StatusTxt.
            strReport = strReport + ":" + Convert.ToInt32(j) + "-" + Convert.ToInt32(backup_number);

        }
        // Both check boxes start cleared and are set again below only if a finger or face item is
        // found.
        Fp.Checked = false;
        Face.Checked = false;
        StatusTxt.Text = strReport;

        // Walks the slots in ascending order. bytUserPhoto is passed by ref into every size and
        // data call, and the items are taken in this slot order, so the slot order must match the
        // byte order the blob was built with.
        for (int i = 0; i < TOTAL_BACKUP_NUMBER; i++)
        {
            if (enroll_number_record[i] != -1)
            {
                if (enroll_number_record[i] == FKWebTools.BACKUP_USER_PHOTO)
                {
                    byte[] bytUserPhoto1 = new byte[0];
                    // The photo item is copied into FKWebTools.mPhoto and written to
                    // photo\{device}_{user}.jpg under the page's folder. FileMode.Create
                    // overwrites any earlier file, and a failed write is ignored while the image
                    // URL is still set.
                    int iPhotoSize = FKWebTools.GetBinarySize(bytUserPhoto, ref bytUserPhoto);



                    string PhotoFiletr = this.Server.MapPath(".") + "\\photo\\" + mDevId + "_" + mUserId + ".jpg";

                    String str1 = ".\\photo\\" + mDevId + "_" + mUserId + ".jpg";

                    FKWebTools.GetBinaryData(bytUserPhoto, iPhotoSize, ref bytUserPhoto1, ref bytUserPhoto);
                    FKWebTools.mPhoto = new byte[iPhotoSize];
                    Array.Copy(bytUserPhoto1, FKWebTools.mPhoto, iPhotoSize);
                    try
                    {
                        FileStream fileout;


                        fileout = new FileStream(PhotoFiletr, FileMode.Create, FileAccess.Write);

                        fileout.Write(bytUserPhoto1, 0, bytUserPhoto1.Length);

                        fileout.Close();
                    }
                    catch { }
                    UserPhoto.ImageUrl = str1;




                }
                if (enroll_number_record[i] == FKWebTools.BACKUP_PSW)
                {
                    byte[] bytPsw = new byte[0];
                    // For password and card, the text is read from the front of the buffer first;
                    // the size and data calls after it consume those same bytes.
                    Password.Text = FKWeb.GetStringFromBSCommBuffer(bytUserPhoto);
                    int iPswSize = FKWebTools.GetBinarySize(bytUserPhoto, ref bytUserPhoto);
                    FKWebTools.GetBinaryData(bytUserPhoto, iPswSize, ref bytPsw, ref bytUserPhoto);

                }

                if (enroll_number_record[i] == FKWebTools.BACKUP_CARD)
                {
                    byte[] bytCard = new byte[0];
                    CardNum.Text = FKWeb.GetStringFromBSCommBuffer(bytUserPhoto);
                    int iCardSize = FKWebTools.GetBinarySize(bytUserPhoto, ref bytUserPhoto);
                    FKWebTools.GetBinaryData(bytUserPhoto, iCardSize, ref bytCard, ref bytUserPhoto);

                }

                if (enroll_number_record[i] == FKWebTools.BACKUP_FACE)
                {
                    byte[] bytFace = new byte[0];
                    int iFaceSize = FKWebTools.GetBinarySize(bytUserPhoto, ref bytUserPhoto);
                    FKWebTools.GetBinaryData(bytUserPhoto, iFaceSize, ref bytFace, ref bytUserPhoto);

                    // Face marks its check box and gets its own copy of the data in
                    // FKWebTools.mFace.
                    Face.Checked = true;


                    FKWebTools.mFace = new byte[iFaceSize];
                    Array.Copy(bytFace, FKWebTools.mFace, iFaceSize);
                }

                // Finger items are those whose backup number lies between BACKUP_FP_0 and
                // BACKUP_FP_9.
                if ((enroll_number_record[i] >= FKWebTools.BACKUP_FP_0) && (enroll_number_record[i] <= FKWebTools.BACKUP_FP_9))
                {
                    byte[] bytFinger = new byte[0];

                    int iFpSize = FKWebTools.GetBinarySize(bytUserPhoto, ref bytUserPhoto);
                    FKWebTools.GetBinaryData(bytUserPhoto, iFpSize, ref bytFinger, ref bytUserPhoto);


                    Fp.Checked = true;
                    // The backup number itself indexes mFinger, so a finger keeps its own slot
                    // whatever its bin position. For example, finger 3 always lands in mFinger[3].
                    FKWebTools.mFinger[enroll_number_record[i]] = new byte[iFpSize];
                    Array.Copy(bytFinger, FKWebTools.mFinger[enroll_number_record[i]], iFpSize);
                }
            }
        }

    }

    /// <summary>
    /// Reads a stored blob like getdata, but first rewrites privilege words across the whole JSON
    /// text. Type 1 turns USER, OPERATOR and REGISTER into MANAGER; any other type turns MANAGER,
    /// OPERATOR and REGISTER into USER. It then fills id and name, sets the privilege to index 1 or
    /// 0, resets the static buffers and records only the photo slot. It does not read
    /// enroll_data_array or the binary items.
    /// </summary>
    private void getdata1(byte[] bytCmdResult, String mDevId, String mUserId, int type)
    {
        FKWebCmdTrans FKWeb = new FKWebCmdTrans();

        byte[] bytUserPhoto = new byte[0];
        string stringParam = null;
        FKWeb.GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out stringParam, out bytUserPhoto);

        if (type == 1)
        {
            // Replace is case-sensitive and runs over the whole string. Lower-case keys such as
            // user_id are untouched, but the same upper-case words inside a user name are
            // rewritten too.
            stringParam = stringParam.ToString().Replace("USER", "MANAGER");
            stringParam = stringParam.ToString().Replace("OPERATOR", "MANAGER");
            stringParam = stringParam.ToString().Replace("REGISTER", "MANAGER");

        }
        else
        {
            stringParam = stringParam.ToString().Replace("MANAGER", "USER");
            stringParam = stringParam.ToString().Replace("OPERATOR", "USER");
            stringParam = stringParam.ToString().Replace("REGISTER", "USER");

        }

        JObject jsonObj;
        jsonObj = JObject.Parse(stringParam);
        UserID.Text = jsonObj["user_id"].ToString();
        UserName.Text = jsonObj["user_name"].ToString();

        if (type == 1)
        {
            UserPriv.SelectedIndex = 1;
        }
        else
        {
            UserPriv.SelectedIndex = 0;
        }

        int j = 0;
        int TOTAL_BACKUP_NUMBER = FKWebTools.BACKUP_MAX + 1;
        int[] enroll_number_record = new int[TOTAL_BACKUP_NUMBER];

        for (int i = 0; i < TOTAL_BACKUP_NUMBER; i++)
        {
            enroll_number_record[i] = -1;
            if (i <= FKWebTools.BACKUP_FP_9)
            {
                FKWebTools.mFinger[i] = new byte[0];
            }
        }
        FKWebTools.mFace = new byte[0];
        FKWebTools.mPhoto = new byte[0];
        try
        {
            String strPhoto = jsonObj["user_photo"].ToString();
            if (strPhoto.Length != 0)
            {
                j = FKWebTools.GetBinIndex(strPhoto) - 1;

                enroll_number_record[j] = FKWebTools.BACKUP_USER_PHOTO;
            }

        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    /// Uploads the checked grid users to the device. For the listed models, each checked row is
    /// rebuilt from its stored blob, renamed from mst_employee when possible, queued as
    /// SET_USER_INFO and polled every 500 ms until finished before the next row starts. Other
    /// models collect the checked rows, disable the device, send each row through
    /// WebSocketLoader.setuserinfo on a timer and then re-enable it.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            DataTable dt1;
            try
            {

                // The transaction rows are counted by loading every Trans_id through the session
                // connection. Above 600 rows the table is truncated, which also removes pending
                // commands.
                dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "select Trans_id from tbl_fkcmd_trans ");

                if (dt1.Rows.Count > 600)
                {
                    Database.ExecuteText(Session["con"].ToString(), "truncate table tbl_fkcmd_trans");

                }
            }
            catch (Exception)
            {

            }
            string mDevId = Device_List.SelectedValue.ToString();
            string mDevId1 = mDevId;
            foreach (GridViewRow r in Grid1.Rows)
            {
                CheckBox rb = (CheckBox)r.FindControl("cbRows");
                if (rb.Checked)
                {
                    try
                    {
                        try
                        {
                            Session["operation"] = SET_USER_INFO.ToString();
                            JObject jsonSetUserInfoParam = new JObject();
                            JArray enrollDataArray = new JArray();
                            FKWebCmdTrans FKWeb = new FKWebCmdTrans();
                            string mPassword = Password.Text;
                            string mCard = CardNum.Text;

                            int i = 1;

                            int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);

                            SqlConnection cnn = new SqlConnection(Session["con"].ToString());
                            SqlDataAdapter adp = new SqlDataAdapter("select * from TblEnroll  where id=" + currentID + " and   DeviceModel='Pafis'", cnn);
                            DataSet ds11 = new DataSet();
                            adp.Fill(ds11, "s");

                            // getdata refills the static buffers and the name and privilege
                            // controls. The privilege read from UserPriv below therefore keeps
                            // each user's stored level.
                            getdata((byte[])ds11.Tables["s"].Rows[0]["user_Data"], mDevId, ds11.Tables["s"].Rows[0]["enrollnumber"].ToString());




                            String enroll1 = ds11.Tables["s"].Rows[0]["enrollnumber"].ToString();

                            string strName = UserName.Text;

                            string strPrivilege = UserPriv.SelectedItem.Text;

                            UserPhoto.ImageUrl = "." + @"\photo\" + mDevId1 + "_" + enroll1 + ".jpg";

                            jsonSetUserInfoParam.Add("user_id", enroll1);
                            strName = "";
                            DataTable dt4;

                            // The enroll number is placed in the query as a bare number. If
                            // mst_employee has a matching cardno, its empname becomes user_name;
                            // otherwise the enroll number is used, so enroll 15 with no employee
                            // row is uploaded with user_name "15".
                            dt4 = Database.ExecuteTextDataTable(Session["con"].ToString(), "select  empname    from  mst_employee  where cardno=" + enroll1 + "");

                            if (dt4.Rows.Count > 0)
                            {
                                jsonSetUserInfoParam.Add("user_name", dt4.Rows[0]["empname"].ToString());
                            }
                            else
                            {
                                strName = enroll1;
                                jsonSetUserInfoParam.Add("user_name", strName);
                            }

                            jsonSetUserInfoParam.Add("user_privilege", strPrivilege);
                            if (FKWebTools.mPhoto.Length > 0)
                            {
                                jsonSetUserInfoParam.Add("user_photo", FKWebTools.GetBinIndexString(i++));
                            }
                            for (int j = 0; j <= FKWebTools.BACKUP_FP_9; j++)
                            {
                                if (FKWebTools.mFinger[j].Length > 0)
                                {
                                    JObject jsonEnrollData = new JObject();
                                    jsonEnrollData.Add("backup_number", j);
                                    jsonEnrollData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));

                                    enrollDataArray.Add(jsonEnrollData);
                                }
                            }
                            if (mPassword.Length > 0)
                            {
                                JObject jsonPswData = new JObject();
                                jsonPswData.Add("backup_number", FKWebTools.BACKUP_PSW);
                                jsonPswData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                                enrollDataArray.Add(jsonPswData);
                            }

                            if (mCard.Length > 0)
                            {
                                JObject jsonCardData = new JObject();
                                jsonCardData.Add("backup_number", FKWebTools.BACKUP_CARD);
                                jsonCardData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                                enrollDataArray.Add(jsonCardData);
                            }

                            if (FKWebTools.mFace.Length > 0)
                            {
                                JObject jsonFaceData = new JObject();
                                jsonFaceData.Add("backup_number", FKWebTools.BACKUP_FACE);
                                jsonFaceData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));

                                enrollDataArray.Add(jsonFaceData);

                            }

                            jsonSetUserInfoParam.Add("enroll_data_array", enrollDataArray);
                            String strCmdParam = jsonSetUserInfoParam.ToString(Formatting.None);

                            byte[] bytTotalData = new byte[0];
                            byte[] bytSetUserInfoParam = new byte[0];
                            if (FKWebTools.mPhoto.Length > 0)
                            {
                                FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mPhoto);
                            }
                            for (int j = 0; j <= FKWebTools.BACKUP_FP_9; j++)
                            {
                                if (FKWebTools.mFinger[j].Length > 0)
                                {
                                    FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mFinger[j]);
                                }
                            }
                            if (mPassword.Length > 0)
                            {
                                byte[] bytPsw = new byte[0];
                                FKWeb.CreateBSCommBufferFromString(mPassword, ref bytPsw);
                                FKWebTools.ConcateByteArray(ref bytTotalData, bytPsw);
                            }

                            if (mCard.Length > 0)
                            {
                                byte[] bytCard = new byte[0];
                                FKWeb.CreateBSCommBufferFromString(mCard, ref bytCard);
                                FKWebTools.ConcateByteArray(ref bytTotalData, bytCard);
                            }

                            if (FKWebTools.mFace.Length > 0)
                            {
                                FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mFace);
                            }


                            FKWeb.CreateBSCommBufferFromString(strCmdParam, ref bytSetUserInfoParam);
                            FKWebTools.ConcateByteArray(ref bytSetUserInfoParam, bytTotalData);

                            msqlConn = new SqlConnection(Database._WF_APPLICATION);
                            if (msqlConn.State == System.Data.ConnectionState.Open)
                            {
                                msqlConn.Close();
                            }
                            msqlConn.Open();

                            mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId1, bytSetUserInfoParam);




                            Enables(false);
                        }
                        catch (Exception ex)
                        {
                            StatusTxt.Text = ex.ToString();

                        }
                    }
                    catch (Exception ex)
                    {
                        StatusTxt.Text = ex.ToString();

                    }
                    int Status = 0;

                    // Waits for this row's command so that only one SET_USER_INFO is outstanding
                    // at a time. It uses the msqlConn opened just above. Any exception sets Status
                    // to 1 and ends the wait for this row.
                    do
                    {
                        try
                        {
                            Session["operation"] = SET_USER_INFO.ToString();
                            string mTransId = mTransIdTxt.Text;
                            if (mTransId.Length == 0)
                            {
                                try
                                {
                                    mTransId = (String)Session["trans_id"];
                                    if (mTransId.Length == 0)
                                    {
                                        // A return here leaves the whole handler, skipping the
                                        // remaining rows and the alert.
                                        return;
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }

                            String sqlcmd1;
                            sqlcmd1 = "select status from tbl_fkcmd_trans where trans_id=@trans_id";

                            SqlCommand cmdget = new SqlCommand(sqlcmd1, msqlConn);
                            cmdget.Parameters.AddWithValue("@trans_id", mTransId ?? "");
                            SqlDataReader dbReader = cmdget.ExecuteReader();


                            try
                            {
                                if (dbReader.HasRows)
                                {

                                    if (dbReader.Read())
                                    {
                                        if ((dbReader.GetString(0) == "RESULT") || (dbReader.GetString(0) == "CANCELLED"))
                                        {
                                            StatusTxt.Text = dbReader.GetString(0) + " : OK!";
                                            Enables(true);

                                            Status = 1;
                                        }
                                        else
                                        {
                                            StatusTxt.Text = "       Device Status: " + dbReader.GetString(0) + "&nbsp;&nbsp;&nbsp; Current Time :" + DateTime.Now.ToString("HH:mm:ss tt");

                                        }
                                    }
                                    dbReader.Close();
                                }


                            }
                            catch (Exception ex)
                            {
                                StatusTxt.Text = StatusTxt.Text + ex.ToString();
                                dbReader.Close();
                                Status = 1;

                            }
                        }
                        catch (Exception ex)
                        {
                            Status = 1;
                            StatusTxt.Text = ex.ToString();
                        }
                        Thread.Sleep(500);

                    } while (Status != 1);


                }
            }

            string str = "<script> alert('Message: Finger Data Upload')</script>";
            this.Page.RegisterStartupScript("vv", str);
            return;
        }
        // Other models. Database.result1 and result2 are static and shared by all requests:
        // result1 is the row to send and result2 the row last sent. result2 starts at -1 so that
        // row 0 is sent on the first pass.
        Database.tempconstr = Session["con"].ToString();
        string MachineId = Device_List.SelectedValue.ToString();
        Database.result2 = -1;
        Database.result1 = 0;
        DataTable mTabledatauser = new DataTable();
        mTabledatauser.TableName = "dtp";
        mTabledatauser.Columns.Add(new DataColumn("EnrollNumber", Type.GetType("System.String")));
        mTabledatauser.Columns.Add(new DataColumn("FingerNumber", Type.GetType("System.String")));
        mTabledatauser.Columns.Add(new DataColumn("pwd", Type.GetType("System.String")));
        mTabledatauser.Columns.Add(new DataColumn("Privilige", Type.GetType("System.String")));
        mTabledatauser.Columns.Add(new DataColumn("fpData", Type.GetType("System.String")));
        foreach (GridViewRow r in Grid1.Rows)
        {
            CheckBox rb = (CheckBox)r.FindControl("cbRows");
            if (rb.Checked)
            {


                // Rows are collected only while the device has a live socket session. With none,
                // the table stays empty and the send loop below does nothing.
                SuperWebSocket.WebSocketSession session = WebSocketLoader.GetSessionByID(MachineId);


                if (session != null)
                {

                    int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);

                    DataTable dt1;

                    // isnull turns a null pwd into 0 and a null Privilige or FpData into empty
                    // text, so the later int.Parse on pwd receives a number.
                    dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), " Select EnrollNumber,FingerNumber,isnull(pwd,0) as pwd, isnull(Privilige,'') as Privilige  , isnull(FpData,'') as fpData  from  tblEnroll where id=" + currentID);


                    DataRow dr;
                    dr = mTabledatauser.NewRow();
                    dr["EnrollNumber"] = dt1.Rows[0]["EnrollNumber"].ToString();
                    dr["FingerNumber"] = dt1.Rows[0]["FingerNumber"].ToString();

                    dr["pwd"] = dt1.Rows[0]["pwd"].ToString();
                    dr["Privilige"] = dt1.Rows[0]["Privilige"].ToString();
                    dr["fpData"] = dt1.Rows[0]["FpData"].ToString();


                    mTabledatauser.Rows.Add(dr);

                }


            }
        }
        // The device is disabled, followed by a 2 s wait, before any row is sent. enabledevice
        // after the loop reverses this.
        WebSocketLoader.disabledevice(MachineId);
        Thread.Sleep(2000);
        Database.result1 = 0;
        // Send loop. A row goes out when result1 differs from result2, and Database.tcp records
        // the send time. After more than 20 seconds result1 advances. Once it is past 1, that next
        // row is sent immediately without a name, and the next pass sends it again with the
        // employee name. For example, three rows take at least about 40 seconds to finish.
        while (Database.result1 <= (mTabledatauser.Rows.Count - 1))
        {

            if (Database.result1 != Database.result2)
            {
                Database.result2 = Database.result1;

                Database.tcp = TimeSpan.Parse(DateTime.Now.ToString("HH:mm:ss"));
                int privilige = 0;
                try
                {
                    // A Privilige value that is not a number leaves privilege at 0. The row is
                    // still sent.
                    privilige = int.Parse(mTabledatauser.Rows[Database.result1]["Privilige"].ToString());
                }
                catch (Exception)
                {

                }
                try
                {
                    string empName = "";
                    try
                    {
                        // The employee name is looked up by cardno equal to the enroll number. On
                        // no match or any error, empName stays empty.
                        DataTable dtName = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Empname from  mst_employee  where   cardno=" + int.Parse(mTabledatauser.Rows[Database.result1]["EnrollNumber"].ToString()));
                        if (dtName.Rows.Count > 0)
                        {
                            empName = dtName.Rows[0]["Empname"].ToString();
                        }
                    }
                    catch (Exception)
                    {

                    }

                    WebSocketLoader.setuserinfo(MachineId, int.Parse(mTabledatauser.Rows[Database.result1]["EnrollNumber"].ToString()), empName, int.Parse(mTabledatauser.Rows[Database.result1]["FingerNumber"].ToString()), privilige, int.Parse(mTabledatauser.Rows[Database.result1]["pwd"].ToString()), mTabledatauser.Rows[Database.result1]["FpData"].ToString());

                }
                catch (Exception)
                {

                }



            }

            // Both times are parsed from HH:mm:ss text, so this is a time-of-day difference.
            // Seconds is its seconds component rather than TotalSeconds; the loop has no sleep, so
            // it sees the value pass 20 before it could wrap at 60.
            TimeSpan duration = TimeSpan.Parse(DateTime.Now.ToString("HH:mm:ss")).Subtract(Database.tcp);
            if (duration.Seconds > 20)
            {
                Database.result1 += 1;
                // With index 0 or 1 nothing is sent here; the next pass sends that row through the
                // branch above.
                if (Database.result1 > 1)
                {
                    int privilige = 0;
                    int pwd = 0;
                    try
                    {
                        privilige = int.Parse(mTabledatauser.Rows[Database.result1]["Privilige"].ToString());
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        pwd = int.Parse(mTabledatauser.Rows[Database.result1]["pwd"].ToString());
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {

                        WebSocketLoader.setuserinfo(MachineId, int.Parse(mTabledatauser.Rows[Database.result1]["EnrollNumber"].ToString()), "", int.Parse(mTabledatauser.Rows[Database.result1]["FingerNumber"].ToString()), privilige, pwd, mTabledatauser.Rows[Database.result1]["FpData"].ToString());

                    }
                    catch (Exception)
                    {

                    }
                }
            }

        }

        Thread.Sleep(2000);
        // enabledevice is reached only after result1 moves past the last row index.
        WebSocketLoader.enabledevice(MachineId);
        string str1 = "<script> alert('Message: Finger Data Upload')</script>";
        this.Page.RegisterStartupScript("vv", str1);

    }
    /// <summary>
    /// Reads a string from a buffer that starts with a four-byte Int32 length, read with
    /// BitConverter in machine byte order. It returns an empty string for a buffer under 4 bytes, a
    /// length of 0, or a length longer than the bytes after the prefix. A trailing zero byte
    /// counted inside the length is dropped. For example, 03 00 00 00 'A' 'B' 00 gives length 3
    /// with a last byte of 0, so "AB" is returned.
    /// </summary>
    public String GetStringFromBSCommBuffer(byte[] abytBSComm)
    {
        if (abytBSComm.Length < 4)
        {
            return "";
        }
        int iStartPos = 4;
        try
        {
            int iStrLen = BitConverter.ToInt32(abytBSComm, 0);
            if (iStrLen > (abytBSComm.Length - iStartPos))
            {
                return "";
            }
            if (iStrLen == 0)
            {
                return "";
            }
            String strRecv;
            if (abytBSComm[iStartPos + iStrLen - 1] == 0)
            {
                strRecv = Encoding.UTF8.GetString(abytBSComm, iStartPos, iStrLen - 1);
            }
            else
            {
                strRecv = Encoding.UTF8.GetString(abytBSComm, iStartPos, iStrLen);
            }
            return strRecv;
        }
        catch
        {
            return "";
        }
    }
    private void Enables(bool flag)
    {


    }
    /// <summary>
    /// Removes every user from the device: queued CLEAR_ENROLL_DATA for the listed models, or
    /// initsys followed by cleanuser for the others. tblEnroll is not changed.
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        string mDevId;

        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            mDevId = Device_List.SelectedValue.ToString();
            try
            {
                // Stored as the int ALL_DEL, not as its string form.
                Session["operation"] = ALL_DEL;

                msqlConn = new SqlConnection(Database._WF_APPLICATION);
                if (msqlConn.State == System.Data.ConnectionState.Open)
                {
                    msqlConn.Close();
                }
                msqlConn.Open();

                mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "CLEAR_ENROLL_DATA", mDevId, null);
            }
            catch (Exception ex)
            {
                StatusTxt.Text = ex.ToString();
            }
            Thread.Sleep(1200);
            string str = "<script> alert('Message: All user Delete Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);
        }
        else
        {
            mDevId = Device_List.SelectedValue.ToString();
            WebSocketLoader.initsys(mDevId);
            WebSocketLoader.cleanuser(mDevId);
            Thread.Sleep(4000);
            string str = "<script> alert('Message: All user Delete Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);
        }


    }
    /// <summary>
    /// Deletes the checked rows from tblEnroll by id, waits 3 s and rebinds the grid. The device is
    /// not contacted.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {
        Database.tempconstr = Session["con"].ToString();
        string MachineId = Device_List.SelectedValue.ToString();

        foreach (GridViewRow r in Grid1.Rows)
        {
            CheckBox rb = (CheckBox)r.FindControl("cbRows");
            if (rb.Checked)
            {
                int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);
                Database.ExecuteTextDataTable(Session["con"].ToString(), "Delete from tblEnroll where id=" + currentID + "");
            }

        }
        Thread.Sleep(3000);
        binddata();
        string str = "<script> alert('Message: Delete from DataBase Complete')</script>";
        this.Page.RegisterStartupScript("vv", str);
    }
    /// <summary>
    /// Copies the header check box's state onto the cbRows box in every row currently in
    /// Grid1.Rows.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        foreach (GridViewRow r in Grid1.Rows)
        {
            CheckBox rb = (CheckBox)r.FindControl("cbRows");
            if ((CheckBox1.Checked))
            {
                rb.Checked = true;
            }
            else
            {
                rb.Checked = false;
            }
        }
    }
    /// <summary>
    /// Sets the device clock from TextBox3. At least two non-space characters are required, and the
    /// trimmed text is passed unparsed to WebSocketLoader.settime with an empty second argument.
    /// This handler has no model branch.
    /// </summary>
    protected void btnsettime_Click(object sender, EventArgs e)
    {
        string MachineId = Device_List.SelectedValue.ToString();
        if (TextBox3.Text.Trim().Length < 2)
        {

            string ss1 = "<script> alert('Message: Please enter time first')</script>";
            this.Page.RegisterStartupScript("vv", ss1);

            return;
        }
        WebSocketLoader.settime(MachineId, "", TextBox3.Text.Trim());
        Thread.Sleep(2000);
        string str = "<script> alert('Message: Date-Time set Successfully')</script>";
        this.Page.RegisterStartupScript("vv", str);


    }
    /// <summary>
    /// Deletes the checked users from the device by the enroll number found in their tblEnroll row;
    /// the tblEnroll rows stay. Listed models queue DELETE_USER with JSON such as {"user_id":"15"}
    /// and wait 7 s per checked row. Other models call WebSocketLoader.deleteuser with a fixed
    /// third argument of 13 and wait 3 s.
    /// </summary>
    protected void BtnDeleteUser_Click(object sender, EventArgs e)
    {


        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            Database.tempconstr = Session["con"].ToString();
            string MachineId = Device_List.SelectedValue.ToString();


            foreach (GridViewRow r in Grid1.Rows)
            {
                CheckBox rb = (CheckBox)r.FindControl("cbRows");
                if (rb.Checked)
                {
                    int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);
                    // The row is fetched by the grid key. An id with no row makes Rows[0] throw
                    // inside the try below, and that user is skipped silently.
                    DataTable dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from tblEnroll where id=" + currentID + "");
                    try
                    {
                        // Stored as the int DEL_USER_INFO.
                        Session["operation"] = DEL_USER_INFO;

                        String UserID = dt1.Rows[0]["Enrollnumber"].ToString();
                        FKWebCmdTrans FKWeb = new FKWebCmdTrans();
                        JObject jsonGetUserInfoParam = new JObject();
                        jsonGetUserInfoParam.Add("user_id", UserID);
                        String strCmdParam = jsonGetUserInfoParam.ToString(Formatting.None);

                        byte[] bytGetUserInfoParam = new byte[0];
                        FKWeb.CreateBSCommBufferFromString(strCmdParam, ref bytGetUserInfoParam);

                        msqlConn = new SqlConnection(Database._WF_APPLICATION);
                        if (msqlConn.State == System.Data.ConnectionState.Open)
                        {
                            msqlConn.Close();
                        }
                        msqlConn.Open();
                        mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "DELETE_USER", MachineId, bytGetUserInfoParam);

                        Enables(false);
                    }
                    catch (Exception)
                    {

                    }

                    Thread.Sleep(7000);
                }

            }

            string str = "<script> alert('Message: User Delete Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);
            return;
        }
        else
        {
            Database.tempconstr = Session["con"].ToString();
            string MachineId = Device_List.SelectedValue.ToString();


            foreach (GridViewRow r in Grid1.Rows)
            {
                CheckBox rb = (CheckBox)r.FindControl("cbRows");
                if (rb.Checked)
                {
                    int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);
                    DataTable dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select * from tblEnroll where id=" + currentID + "");
                    try
                    {
                        WebSocketLoader.deleteuser(MachineId, int.Parse(dt1.Rows[0]["Enrollnumber"].ToString()), 13);


                    }
                    catch (Exception)
                    {

                    }
                    Thread.Sleep(3000);

                }

            }
            string str = "<script> alert('Message: user Delete   Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);
        }


    }

    /// <summary>
    /// Pushes employee names to the device. Listed models use the same per-row rebuild and 500 ms
    /// poll as Button5_Click's upload, taking user_name from mst_employee or falling back to the
    /// enroll number. Other models send a single setusername message that lists every mst_employee
    /// row.
    /// </summary>
    protected void btnsetusername_Click(object sender, EventArgs e)
    {
        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            String mDevId1;

            string mDevId = Device_List.SelectedValue.ToString();
            mDevId1 = mDevId;
            foreach (GridViewRow r in Grid1.Rows)
            {
                CheckBox rb = (CheckBox)r.FindControl("cbRows");
                if (rb.Checked)
                {
                    try
                    {
                        try
                        {
                            Session["operation"] = SET_USER_INFO.ToString();
                            JObject jsonSetUserInfoParam = new JObject();
                            JArray enrollDataArray = new JArray();
                            FKWebCmdTrans FKWeb = new FKWebCmdTrans();
                            string mPassword = Password.Text;
                            string mCard = CardNum.Text;

                            int i = 1;

                            int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);

                            SqlConnection cnn = new SqlConnection(Session["con"].ToString());
                            SqlDataAdapter adp = new SqlDataAdapter("select * from TblEnroll  where id=" + currentID + " and   DeviceModel='Pafis'", cnn);
                            DataSet ds11 = new DataSet();
                            adp.Fill(ds11, "s");

                            // getdata supplies the stored privilege, fingers, face and photo, so
                            // only the name differs from what the device already holds.
                            getdata((byte[])ds11.Tables["s"].Rows[0]["user_Data"], mDevId, ds11.Tables["s"].Rows[0]["enrollnumber"].ToString());

                            String enroll1 = ds11.Tables["s"].Rows[0]["enrollnumber"].ToString();

                            string strName = UserName.Text;
                            string strPrivilege = UserPriv.SelectedItem.Text;

                            UserPhoto.ImageUrl = "." + @"\photo\" + mDevId1 + "_" + enroll1 + ".jpg";

                            jsonSetUserInfoParam.Add("user_id", enroll1);

                            strName = "";
                            DataTable dt4;


                            dt4 = Database.ExecuteTextDataTable(Session["con"].ToString(), "select  empname    from  mst_employee  where cardno=" + enroll1 + "");


                            if (dt4.Rows.Count > 0)
                            {
                                jsonSetUserInfoParam.Add("user_name", dt4.Rows[0]["empname"].ToString());
                            }
                            else
                            {
                                strName = enroll1;
                                jsonSetUserInfoParam.Add("user_name", strName);
                            }


                            jsonSetUserInfoParam.Add("user_privilege", strPrivilege);
                            if (FKWebTools.mPhoto.Length > 0)
                            {
                                jsonSetUserInfoParam.Add("user_photo", FKWebTools.GetBinIndexString(i++));
                            }
                            for (int j = 0; j <= FKWebTools.BACKUP_FP_9; j++)
                            {
                                if (FKWebTools.mFinger[j].Length > 0)
                                {
                                    JObject jsonEnrollData = new JObject();
                                    jsonEnrollData.Add("backup_number", j);
                                    jsonEnrollData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));

                                    enrollDataArray.Add(jsonEnrollData);
                                }
                            }
                            if (mPassword.Length > 0)
                            {
                                JObject jsonPswData = new JObject();
                                jsonPswData.Add("backup_number", FKWebTools.BACKUP_PSW);
                                jsonPswData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                                enrollDataArray.Add(jsonPswData);
                            }

                            if (mCard.Length > 0)
                            {
                                JObject jsonCardData = new JObject();
                                jsonCardData.Add("backup_number", FKWebTools.BACKUP_CARD);
                                jsonCardData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                                enrollDataArray.Add(jsonCardData);
                            }

                            if (FKWebTools.mFace.Length > 0)
                            {
                                JObject jsonFaceData = new JObject();
                                jsonFaceData.Add("backup_number", FKWebTools.BACKUP_FACE);
                                jsonFaceData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                                enrollDataArray.Add(jsonFaceData);
                            }

                            jsonSetUserInfoParam.Add("enroll_data_array", enrollDataArray);
                            String strCmdParam = jsonSetUserInfoParam.ToString(Formatting.None);

                            byte[] bytTotalData = new byte[0];
                            byte[] bytSetUserInfoParam = new byte[0];
                            if (FKWebTools.mPhoto.Length > 0)
                            {
                                FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mPhoto);
                            }
                            for (int j = 0; j <= FKWebTools.BACKUP_FP_9; j++)
                            {
                                if (FKWebTools.mFinger[j].Length > 0)
                                {
                                    FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mFinger[j]);
                                }
                            }
                            if (mPassword.Length > 0)
                            {
                                byte[] bytPsw = new byte[0];
                                FKWeb.CreateBSCommBufferFromString(mPassword, ref bytPsw);
                                FKWebTools.ConcateByteArray(ref bytTotalData, bytPsw);
                            }

                            if (mCard.Length > 0)
                            {
                                byte[] bytCard = new byte[0];
                                FKWeb.CreateBSCommBufferFromString(mCard, ref bytCard);
                                FKWebTools.ConcateByteArray(ref bytTotalData, bytCard);
                            }

                            if (FKWebTools.mFace.Length > 0)
                            {
                                FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mFace);
                            }


                            FKWeb.CreateBSCommBufferFromString(strCmdParam, ref bytSetUserInfoParam);
                            FKWebTools.ConcateByteArray(ref bytSetUserInfoParam, bytTotalData);

                            msqlConn = new SqlConnection(Database._WF_APPLICATION);
                            if (msqlConn.State == System.Data.ConnectionState.Open)
                            {
                                msqlConn.Close();
                            }
                            msqlConn.Open();
                            mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId1, bytSetUserInfoParam);
                            Enables(false);
                        }
                        catch (Exception ex)
                        {
                            StatusTxt.Text = ex.ToString();

                        }
                    }
                    catch (Exception ex)
                    {
                        StatusTxt.Text = ex.ToString();

                    }
                    int Status = 0;

                    do
                    {
                        try
                        {
                            Session["operation"] = SET_USER_INFO.ToString();
                            String mTransId = mTransIdTxt.Text;
                            if (mTransId.Length == 0)
                            {
                                try
                                {
                                    mTransId = (String)Session["trans_id"];
                                    if (mTransId.Length == 0)
                                    {
                                        // A return here leaves the handler before the remaining
                                        // rows and the alert.
                                        return;
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }

                            String sqlcmd1;
                            sqlcmd1 = "select status from tbl_fkcmd_trans where trans_id=@trans_id";

                            SqlCommand cmdget = new SqlCommand(sqlcmd1, msqlConn);
                            cmdget.Parameters.AddWithValue("@trans_id", mTransId ?? "");
                            SqlDataReader dbReader = cmdget.ExecuteReader();


                            try
                            {
                                if (dbReader.HasRows)
                                {

                                    if (dbReader.Read())
                                    {
                                        if ((dbReader.GetString(0) == "RESULT") || (dbReader.GetString(0) == "CANCELLED"))
                                        {
                                            StatusTxt.Text = dbReader.GetString(0) + " : OK!";
                                            Enables(true);

                                            Status = 1;
                                        }
                                        else
                                        {
                                            StatusTxt.Text = "       Device Status: " + dbReader.GetString(0) + "&nbsp;&nbsp;&nbsp; Current Time :" + DateTime.Now.ToString("HH:mm:ss tt");

                                        }
                                    }
                                    dbReader.Close();
                                }


                            }
                            catch (Exception ex)
                            {
                                StatusTxt.Text = StatusTxt.Text + ex.ToString();
                                dbReader.Close();
                                Status = 1;

                            }
                        }
                        catch (Exception ex)
                        {
                            Status = 1;
                            StatusTxt.Text = ex.ToString();
                        }
                        Thread.Sleep(500);

                    } while (Status != 1);


                }
            }
            string str = "<script> alert('Message: User Name set  Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);
            return;
        }
        else
        {
            // Reads every employee ordered by cardno. Each cardno must parse as an int, because
            // int.Parse below has no catch.
            DataTable dtm1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "select cardno,empname  from mst_employee   order by  cardno   ");
            string record = "";
            string str1 = "";

            // Builds the record array by hand. Each row becomes {"enrollid":N,"name":"..."}, with
            // a comma after every row except the last. For example, employees 5 and 9 give count 2
            // and a two-element record array; an empty table gives count 0 and [].
            for (int s = 0; s <= dtm1.Rows.Count - 1; s++)
            {
                if (s == dtm1.Rows.Count - 1)
                {
                    // Names pass through LogHelper.gb2312_utf8 before they are placed between
                    // quotes.
                    str1 = str1 + "{\"enrollid\":" + int.Parse(dtm1.Rows[s]["cardno"].ToString()) + ",\"name\":\"" + LogHelper.gb2312_utf8(dtm1.Rows[s]["empname"].ToString()) + "\"}";
                }
                else
                {
                    str1 = str1 + "{\"enrollid\":" + int.Parse(dtm1.Rows[s]["cardno"].ToString()) + ",\"name\":\"" + LogHelper.gb2312_utf8(dtm1.Rows[s]["empname"].ToString()) + "\"},";

                }

            }

            record = "{\"cmd\":\"setusername\",\"count\":" + dtm1.Rows.Count + ",\"record\":[" + str1 + "]}";
            string device_id = Device_List.SelectedValue.ToString();



            WebSocketLoader.setusername(device_id, "", "", record);
            Thread.Sleep(2000);
            string str = "<script> alert('Message: User Name set  Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);

        }


    }

    /// <summary>
    /// Writes one card user from the form, with no model branch. txtcardno gives the enroll number,
    /// and txtsmartcardno supplies both the sixth argument (where other callers pass pwd) and the
    /// data string. The backup number is fixed at 11 and the privilege at 0. tblEnroll then gets a
    /// matching FingerNumber 11 row whose FpData is the card number.
    /// </summary>
    protected void btnsetuser_Click(object sender, EventArgs e)
    {


        try
        {
            String mDevId = Device_List.SelectedValue.ToString();

            WebSocketLoader.setuserinfo(mDevId, int.Parse(txtcardno.Text.Trim()), TxtemployeeNAme.Text.Trim(), 11, 0, int.Parse(txtsmartcardno.Text.Trim()), txtsmartcardno.Text.Trim());
            // Any earlier row with the same enroll number and FingerNumber 11 is removed first, so
            // repeating the action leaves a single row.
            Database.ExecuteText(Session["con"].ToString(), "Delete From tblEnroll Where  EnrollNumber=" + txtcardno.Text.Trim() + "  and  FingerNumber=11");
            Database.ExecuteText(Session["con"].ToString(), "Insert into  tblEnroll(EnrollNumber,FingerNumber,FpData) Values(" + txtcardno.Text.Trim() + ",11," + txtsmartcardno.Text.Trim() + ")");
            Thread.Sleep(2000);
        }
        catch (Exception)
        {
            // Any exception, including non-numeric input or a failed database write after the
            // device call, shows this enter-number alert instead of the success message.
            string str = "<script> alert('Message: Please Insert Enroll Number Or Backup Number')</script>";
            this.Page.RegisterStartupScript("vv", str);


            return;
        }

        string str2 = "<script> alert('Message: Card Set In Device Successfully')</script>";
        this.Page.RegisterStartupScript("vv", str2);


    }
    /// <summary>
    /// Rebinds Grid1 from mst_employee instead of tblEnroll. Each employee whose Cardno1 is longer
    /// than 4 characters appears as a card row: empid as Id, FingerNumber 11, privilege 0, pwd 0
    /// and fpData set to Cardno1. Button11_Click's socket path treats the grid key as empid, which
    /// matches this binding.
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)
    {
        DataTable dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select empid as Id,'1' as EMachineNumber,cardno as EnrollNumber,'11' as FingerNumber,'0' as Privilige,'0' as pwd, Cardno1 as fpData  from Mst_employee where  len(Cardno1)>4 Order by EnrollNumber");

        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.DataSource = dt1;
        Grid1.DataBind();


        if (Session["language"] == "Chiness")
        {

            Grid1.EmptyDataText = " 无数据";

        }
        else
        {
            Grid1.EmptyDataText = "No Data Found";
        }


        string str = "<script> alert('Message: Load From Database Complete')</script>";
        this.Page.RegisterStartupScript("vv", str);
    }
    /// <summary>
    /// Starts remote enrollment for the enroll number in txtcardno and the backup number chosen in
    /// cbobackupno. The same RemoteEnroll call is made twice, 1 s apart. A parse failure shows the
    /// enter-id alert.
    /// </summary>
    protected void Button9_Click(object sender, EventArgs e)
    {
        try
        {

            String mDevId = Device_List.SelectedValue.ToString();
            WebSocketLoader.RemoteEnroll(mDevId, int.Parse(txtcardno.Text.Trim()), int.Parse(cbobackupno.SelectedValue.Trim()), 0);
            Thread.Sleep(1000);
            WebSocketLoader.RemoteEnroll(mDevId, int.Parse(txtcardno.Text.Trim()), int.Parse(cbobackupno.SelectedValue.Trim()), 0);
        }
        catch (Exception)
        {
            string str = "<script> alert('Message: Please Enter Enroll ID or Backup Number')</script>";
            this.Page.RegisterStartupScript("vv", str);


        }

    }
    /// <summary>
    /// Looks up the selected MachineIP in mst_machineType1. MachineType goes into LDev_ID, which
    /// the model branches test, and the IP goes into LDev_Name. With no matching row, such as the
    /// placeholder, both labels keep their earlier text, and any error is ignored.
    /// </summary>
    protected void Device_List_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            string mDevId = Device_List.SelectedValue.ToString();
            DataTable dt1;

            // Single quotes in the device value are doubled, because the value is placed inside a
            // quoted literal.
            dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), " select  MachineIP,MachineType,MachineNo  from dbo.mst_machineType1  where   MachineIP='" + mDevId.Replace("'", "''") + "'");
            if (dt1.Rows.Count > 0)
            {
                LDev_ID.Text = dt1.Rows[0]["MachineType"].ToString();
                LDev_Name.Text = dt1.Rows[0]["MachineIP"].ToString();

            }

        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Refreshes the status image and update time for one device through
    /// FKWebTools.CheckDeviceLives. It also resets the static Database._WF_APPLICATION from the
    /// SqlConnFkWeb connection string, which the queue-path handlers use. The status row is read by
    /// column position: 1 as the name, 3 as the last update time, 5 as JSON text.
    /// </summary>
    private void select_device(String Devicesno)
    {
        Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

        SqlConnection cnn = new SqlConnection(Database._WF_APPLICATION);
        cnn.Open();
        String sql_get;
        String strLastUpdateTime;
        int iConnected = 0;
        String Dev_idTemp = Devicesno;


        LDev_Name.Text = Device_List.SelectedItem.Text + ":" + Device_List.SelectedItem.Value;
        sql_get = "select * from tbl_fkdevice_status where device_id=@device_id";
        SqlCommand cmdget = new SqlCommand(sql_get, cnn);
        cmdget.Parameters.AddWithValue("@device_id", Dev_idTemp);
        SqlDataReader dbReader = cmdget.ExecuteReader();
        DateTime dt_now = DateTime.Now;
        DateTime dev_dt;
        Int64 DiffTime = 0;
        try
        {
            if (dbReader.HasRows)
            {
                if (dbReader.Read())
                {
                    iConnected = 1;
                    LDev_Name.Text = dbReader.GetString(1);
                    strLastUpdateTime = dbReader.GetString(5);
                    // Column 5 must hold valid JSON. Otherwise the parse throws and the catch only
                    // closes the reader.
                    JObject jsonObj = JObject.Parse(strLastUpdateTime);
                    dev_dt = dbReader.GetDateTime(3);
                    DiffTime = dt_now.Ticks - dev_dt.Ticks;

                    UpdateTimeTxt.Text = Convert.ToString(dev_dt);
                    // Ticks are 100 ns units, so 1,800,000,000 ticks is 180 seconds. A last update
                    // older than that marks the device disconnected in tbl_fkdevice_status before
                    // the liveness check runs.
                    if (DiffTime > 1800000000L)
                    {
                        dbReader.Close();
                        sql_get = "UPDATE tbl_fkdevice_status SET connected='0' where device_id='" + Dev_idTemp.Replace("'", "''") + "'";
                        FKWebTools.ExecuteSimpleCmd(cnn, sql_get);
                        FKWebTools.CheckDeviceLives(cnn, StatusImg, UpdateTimeTxt, Dev_idTemp);
                        return;
                    }
                }
            }
            // With no status row, LDev_ID is set to the device id itself. The model-name tests in
            // the handlers then compare against that id until a selection change reloads the
            // model.
            if (iConnected == 0)
            {
                LDev_ID.Text = Dev_idTemp;
                LDev_Name.Text = Device_List.SelectedItem.Text;

            }
            dbReader.Close();
            FKWebTools.CheckDeviceLives(cnn, StatusImg, UpdateTimeTxt, Dev_idTemp);
        }
        catch (Exception)
        {
            dbReader.Close();
        }

        cnn.Close();
    }
    /// <summary>
    /// Connects to the selected device. Listed models go through select_device and then read
    /// connected from tbl_fkdevice_status. Other models check for a live socket session. The result
    /// decides whether the action panel and buttons are enabled with a green image or disabled with
    /// a red one.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {

        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            // Reset here as well as in select_device, so the queue-path handlers use the
            // configured SqlConnFkWeb database from this point on.
            Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

            msqlConn = new SqlConnection(Database._WF_APPLICATION);
            msqlConn.Open();
            // select_device may overwrite both LDev_ID and LDev_Name before the connected flag is
            // read below.
            select_device(Device_List.SelectedValue.ToString());

            string sql;

            sql = "select connected,last_update_time from tbl_fkdevice_status where device_id=@device_id";

            SqlCommand cmdget = new SqlCommand(sql, msqlConn);
            cmdget.Parameters.AddWithValue("@device_id", Device_List.SelectedValue.ToString());
            SqlDataReader dbReader = cmdget.ExecuteReader();
            int connected;
            connected = 1;
            String msg;

            try
            {
                if (dbReader.HasRows)
                {
                    if (dbReader.Read())
                    {
                        // connected is read as an Int32, so the column must be an integer type.
                        // With no status row, none of the controls below change.
                        connected = dbReader.GetInt32(0);

                        if (connected == 1)
                        {
                            // Session["dev_id"] is set only in this connected branch. Btnadd_Click
                            // uses it as the target of its GET_USER_INFO commands.
                            Session["dev_id"] = Device_List.SelectedValue.ToString();
                            StatusImg.ImageUrl = "~/images/greenon.png";
                            Button3.Visible = true;
                            Button4.Visible = true;
                            Panel1.Enabled = true;
                            Button9.Visible = false;
                            Panel2.Visible = false;
                            msg = "<script> alert('Message:  Device Connected Successfully')</script>";
                            this.Page.RegisterStartupScript("vv", msg);
                            Btnadd.Visible = true;

                        }
                        else
                        {
                            Panel2.Visible = false;
                            Button3.Visible = false;
                            Button4.Visible = false;
                            Panel1.Enabled = false;
                            Button9.Visible = false;
                            Btnadd.Visible = true;
                            StatusImg.ImageUrl = "~/images/redon.png";
                        }
                    }
                    dbReader.Close();
                }
            }
            catch
            {
                dbReader.Close();

            }

            msqlConn.Close();

            return;



        }
        else
        {
            // The session is looked up twice with the same key, and the second result is the one
            // tested.
            SuperWebSocket.WebSocketSession session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue.ToString());
            session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue.ToString());


            if (session == null)
            {
                LDev_ID.Text = "";
                LDev_Name.Text = "";
                Button3.Visible = false;
                Button9.Visible = false;
                Panel1.Enabled = false;
                Btnadd.Visible = false;
                Panel2.Visible = false;
                StatusImg.ImageUrl = "~/images/redon.png";

                return;

            }
            // A list control's Text returns its selected value, so in this branch both labels show
            // the device value rather than a model name.
            LDev_ID.Text = Device_List.Text;
            LDev_Name.Text = Device_List.SelectedValue.ToString();
            StatusImg.ImageUrl = "~/images/greenon.png";
            Panel1.Enabled = true;
            Button3.Visible = true;
            Button9.Visible = true;
            Panel2.Visible = true;
            Btnadd.Visible = true;

            string msg = "<script> alert('Message: Device Connect Successfully')</script>";
            this.Page.RegisterStartupScript("vv", msg);
            return;
        }
    }
    /// <summary>
    /// Queues a GET_USER_ID_LIST command for the device on a freshly opened msqlConn. The
    /// transaction id is stored in Session["trans_id"] and mTransIdTxt, where the polling code and
    /// GetUserList look for it. The connection is left open for the caller's poll loop.
    /// </summary>
    public void emptyUserListTable(String deviceid)
    {
        msqlConn = new SqlConnection(Database._WF_APPLICATION);
        if (msqlConn.State == System.Data.ConnectionState.Open)
        {
            msqlConn.Close();
        }
        msqlConn.Open();


        String mTransId;

        mTransId = FKWebTools.MakeCmd(msqlConn, "GET_USER_ID_LIST", deviceid, null);

        Session["trans_id"] = mTransId;

        mTransIdTxt.Text = mTransId;
    }
    /// <summary>
    /// Builds a row for a two-column table, putting Text in column 0 and Value in column 1. It does
    /// not add the row to the table.
    /// </summary>
    private DataRow CreateRow(String Text, String Value, DataTable dt)
    {
        DataRow dr = dt.NewRow();
        dr[0] = Text;
        dr[1] = Value;
        return dr;
    }
    /// <summary>
    /// Rebinds UserList to the ids from GetUserList, using each id as both its text and its value.
    /// </summary>
    public void refresh_page()
    {
        UserList.DataSource = GetUserList();
        UserList.DataTextField = "UserName";
        UserList.DataValueField = "UserID";
        UserList.DataBind();
    }
    /// <summary>
    /// Returns the distinct user ids stored for the current transaction. The id comes from
    /// mTransIdTxt, else Session["trans_id"], else an empty string, which matches no row. msqlConn
    /// is replaced by a new open connection that stays open afterwards. Values are read with
    /// GetString, so the user_id column must be text.
    /// </summary>
    public ICollection GetUserList()
    {
        String sqlExec;
        String mTransId;
        mTransId = mTransIdTxt.Text;
        if (mTransId.Length == 0)
        {
            mTransId = (String)Session["trans_id"];
        }
        msqlConn = new SqlConnection(Database._WF_APPLICATION);
        if (msqlConn.State == System.Data.ConnectionState.Open)
        {
            msqlConn.Close();
        }
        msqlConn.Open();
        sqlExec = "select DISTINCT user_id from tbl_fkcmd_trans_cmd_result_user_id_list where trans_id=@trans_id";
        SqlCommand cmdget = new SqlCommand(sqlExec, msqlConn);
        cmdget.Parameters.AddWithValue("@trans_id", mTransId ?? "");
        SqlDataReader dbReader = cmdget.ExecuteReader();

        DataTable dt = new DataTable();
        int k;
        k = 0;
        dt.Columns.Add(new DataColumn("UserName", typeof(string)));
        dt.Columns.Add(new DataColumn("UserID", typeof(string)));
        if (dbReader.HasRows)
        {
            while (dbReader.Read())
            {
                k++;
                dt.Rows.Add(CreateRow(dbReader.GetString(0), dbReader.GetString(0), dt));
            }
        }
        dbReader.Close();

        DataView dv = new DataView(dt);
        return dv;
    }
    /// <summary>
    /// Uploads card data. Listed models follow Button5_Click's per-row rebuild, except that when an
    /// mst_employee row matches, its empname and Cardno1 replace the name and card number. Polling
    /// runs every 3 s and stops after 26 checks, about 78 s. Other models read checked rows from
    /// mst_employee by empid and send each as a card entry.
    /// </summary>
    protected void Button11_Click(object sender, EventArgs e)
    {

        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            string mDevId = Device_List.SelectedValue.ToString();
            string mDevId1 = mDevId;
            foreach (GridViewRow r in Grid1.Rows)
            {
                CheckBox rb = (CheckBox)r.FindControl("cbRows");
                if (rb.Checked)
                {
                    try
                    {
                        try
                        {
                            Session["operation"] = SET_USER_INFO;
                            JObject jsonSetUserInfoParam = new JObject();
                            JArray enrollDataArray = new JArray();
                            FKWebCmdTrans FKWeb = new FKWebCmdTrans();
                            string mPassword = Password.Text;
                            string mCard = CardNum.Text;

                            int i = 1;

                            int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);

                            SqlConnection cnn = new SqlConnection(Session["con"].ToString());
                            SqlDataAdapter adp = new SqlDataAdapter("select * from TblEnroll  where id=" + currentID + " and   DeviceModel='Pafis'", cnn);
                            DataSet ds11 = new DataSet();
                            adp.Fill(ds11, "s");
                            getdata((byte[])ds11.Tables["s"].Rows[0]["user_Data"], mDevId, ds11.Tables["s"].Rows[0]["enrollnumber"].ToString());

                            String enroll1 = ds11.Tables["s"].Rows[0]["enrollnumber"].ToString();

                            string strName = UserName.Text;
                            string strPrivilege = UserPriv.SelectedItem.Text;

                            UserPhoto.ImageUrl = "." + @"\photo\" + mDevId1 + "_" + enroll1 + ".jpg";

                            DataTable dt4;

                            dt4 = Database.ExecuteTextDataTable(Session["con"].ToString(), "select  empname,cardno1    from  mst_employee  where cardno=" + enroll1 + "");


                            jsonSetUserInfoParam.Add("user_id", enroll1);

                            if (dt4.Rows.Count > 0)
                            {
                                jsonSetUserInfoParam.Add("user_name", dt4.Rows[0]["empname"].ToString());
                                // Cardno1 replaces the CardNum box value, so the card item
                                // appended below carries the employee's stored card number.
                                mCard = dt4.Rows[0]["cardno1"].ToString();
                            }
                            else
                            {
                                jsonSetUserInfoParam.Add("user_name", enroll1);

                            }

                            jsonSetUserInfoParam.Add("user_privilege", strPrivilege);
                            if (FKWebTools.mPhoto.Length > 0)
                            {
                                jsonSetUserInfoParam.Add("user_photo", FKWebTools.GetBinIndexString(i++));
                            }
                            for (int j = 0; j <= FKWebTools.BACKUP_FP_9; j++)
                            {
                                if (FKWebTools.mFinger[j].Length > 0)
                                {
                                    JObject jsonEnrollData = new JObject();
                                    jsonEnrollData.Add("backup_number", j);
                                    jsonEnrollData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));

                                    enrollDataArray.Add(jsonEnrollData);
                                }
                            }
                            if (mPassword.Length > 0)
                            {
                                JObject jsonPswData = new JObject();
                                jsonPswData.Add("backup_number", FKWebTools.BACKUP_PSW);
                                jsonPswData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                                enrollDataArray.Add(jsonPswData);
                            }

                            if (mCard.Length > 0)
                            {
                                JObject jsonCardData = new JObject();
                                jsonCardData.Add("backup_number", FKWebTools.BACKUP_CARD);
                                jsonCardData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                                enrollDataArray.Add(jsonCardData);
                            }

                            if (FKWebTools.mFace.Length > 0)
                            {
                                JObject jsonFaceData = new JObject();
                                jsonFaceData.Add("backup_number", FKWebTools.BACKUP_FACE);
                                jsonFaceData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));

                                enrollDataArray.Add(jsonFaceData);

                            }

                            jsonSetUserInfoParam.Add("enroll_data_array", enrollDataArray);
                            String strCmdParam = jsonSetUserInfoParam.ToString(Formatting.None);

                            byte[] bytTotalData = new byte[0];
                            byte[] bytSetUserInfoParam = new byte[0];
                            if (FKWebTools.mPhoto.Length > 0)
                            {
                                FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mPhoto);
                            }
                            for (int j = 0; j <= FKWebTools.BACKUP_FP_9; j++)
                            {
                                if (FKWebTools.mFinger[j].Length > 0)
                                {
                                    FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mFinger[j]);
                                }
                            }
                            if (mPassword.Length > 0)
                            {
                                byte[] bytPsw = new byte[0];
                                FKWeb.CreateBSCommBufferFromString(mPassword, ref bytPsw);
                                FKWebTools.ConcateByteArray(ref bytTotalData, bytPsw);
                            }

                            if (mCard.Length > 0)
                            {
                                byte[] bytCard = new byte[0];
                                FKWeb.CreateBSCommBufferFromString(mCard, ref bytCard);
                                FKWebTools.ConcateByteArray(ref bytTotalData, bytCard);
                            }

                            if (FKWebTools.mFace.Length > 0)
                            {
                                FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mFace);
                            }


                            FKWeb.CreateBSCommBufferFromString(strCmdParam, ref bytSetUserInfoParam);
                            FKWebTools.ConcateByteArray(ref bytSetUserInfoParam, bytTotalData);

                            msqlConn = new SqlConnection(Database._WF_APPLICATION);
                            if (msqlConn.State == System.Data.ConnectionState.Open)
                            {
                                msqlConn.Close();
                            }
                            msqlConn.Open();
                            mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId1, bytSetUserInfoParam);

                            Enables(false);
                        }
                        catch (Exception ex)
                        {
                            StatusTxt.Text = ex.ToString();

                        }
                    }
                    catch (Exception ex)
                    {
                        StatusTxt.Text = ex.ToString();

                    }
                    int Status = 0;
                    int j1 = 0;
                    do
                    {
                        try
                        {

                            String mTransId = mTransIdTxt.Text;
                            if (mTransId.Length == 0)
                            {
                                try
                                {
                                    mTransId = (String)Session["trans_id"];
                                    if (mTransId.Length == 0)
                                    {
                                        return;
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }

                            String sqlcmd1;
                            sqlcmd1 = "select status from tbl_fkcmd_trans where trans_id=@trans_id";

                            SqlCommand cmdget = new SqlCommand(sqlcmd1, msqlConn);
                            cmdget.Parameters.AddWithValue("@trans_id", mTransId ?? "");
                            SqlDataReader dbReader = cmdget.ExecuteReader();


                            try
                            {
                                if (dbReader.HasRows)
                                {

                                    if (dbReader.Read())
                                    {
                                        if ((dbReader.GetString(0) == "RESULT") || (dbReader.GetString(0) == "CANCELLED"))
                                        {
                                            StatusTxt.Text = dbReader.GetString(0) + " : OK!";
                                            Enables(true);

                                            Status = 1;
                                            // Session["operation"] was set to the int
                                            // SET_USER_INFO at the start of this row, so neither
                                            // comparison matches here and the loop simply ends on
                                            // Status 1.
                                            if ((int)Session["operation"] == GET_USER_INFO)
                                            {
                                                dbReader.Close();
                                            }
                                            if ((int)Session["operation"] == GET_USER_LIST)
                                            {
                                                dbReader.Close();
                                                refresh_page();
                                                Status = 1;
                                            }

                                        }
                                        else
                                        {
                                            StatusTxt.Text = "       Device Status: " + dbReader.GetString(0) + "&nbsp;&nbsp;&nbsp; Current Time :" + DateTime.Now.ToString("HH:mm:ss tt");

                                        }
                                    }
                                    dbReader.Close();
                                }


                            }
                            catch (Exception ex)
                            {
                                StatusTxt.Text = StatusTxt.Text + ex.ToString();
                                dbReader.Close();
                                Status = 1;

                            }
                        }
                        catch (Exception ex)
                        {
                            Status = 1;
                            StatusTxt.Text = ex.ToString();
                        }
                        Thread.Sleep(3000);
                        // j1 counts polls. On the 26th check it forces Status to 1, ending the
                        // wait whatever the transaction status is.
                        if (j1 == 25)
                        {
                            j1 = 0;
                            Status = 1;
                        }
                        j1++;

                    } while (Status != 1);


                }
            }

            string str = "<script> alert('Message: Card  Data upload')</script>";
            this.Page.RegisterStartupScript("vv", str);
            return;
        }

        // Other models. The same static result1 and result2 pair steers the sends. Rows come from
        // mst_employee by empid, matching the grid loaded by Button8_Click.
        Database.tempconstr = Session["con"].ToString();
        string MachineId = Device_List.SelectedValue.ToString();
        Database.result2 = -1;
        Database.result1 = 0;
        DataTable mTabledatauser1 = new DataTable();
        mTabledatauser1.TableName = "dtp";
        mTabledatauser1.Columns.Add(new DataColumn("EnrollNumber", Type.GetType("System.String")));
        mTabledatauser1.Columns.Add(new DataColumn("FingerNumber", Type.GetType("System.String")));
        mTabledatauser1.Columns.Add(new DataColumn("pwd", Type.GetType("System.String")));
        mTabledatauser1.Columns.Add(new DataColumn("Privilige", Type.GetType("System.String")));
        mTabledatauser1.Columns.Add(new DataColumn("fpData", Type.GetType("System.String")));
        foreach (GridViewRow r in Grid1.Rows)
        {
            CheckBox rb = (CheckBox)r.FindControl("cbRows");
            if (rb.Checked)
            {


                SuperWebSocket.WebSocketSession session = WebSocketLoader.GetSessionByID(MachineId);


                if (session != null)
                {


                    int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);

                    DataTable dt1;

                    // An employee whose Cardno1 has four or fewer characters returns no row.
                    // Rows[0] then throws, and the exception leaves the handler because no catch
                    // surrounds it.
                    dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select empid as Id,'1' as EMachineNumber,cardno as EnrollNumber,'11' as FingerNumber,'0' as Privilige,'0' as pwd, Cardno1 as fpData  from Mst_employee where  len(Cardno1)>4  and  empid=" + currentID + "");


                    DataRow dr;
                    dr = mTabledatauser1.NewRow();
                    dr["EnrollNumber"] = dt1.Rows[0]["EnrollNumber"].ToString();
                    dr["FingerNumber"] = dt1.Rows[0]["FingerNumber"].ToString();

                    dr["pwd"] = dt1.Rows[0]["pwd"].ToString();
                    dr["Privilige"] = dt1.Rows[0]["Privilige"].ToString();
                    dr["fpData"] = dt1.Rows[0]["FpData"].ToString();


                    mTabledatauser1.Rows.Add(dr);


                }


            }
        }
        Thread.Sleep(2000);
        Database.result1 = 0;
        // Sends row result1 whenever it differs from result2. After more than 15 seconds, result2
        // is reset to -1 so the same row is sent again. This loop never increments result1 itself;
        // it exits only once the shared Database.result1 exceeds the last row index. With no rows
        // it does not run.
        while (Database.result1 <= (mTabledatauser1.Rows.Count - 1))
        {

            if (Database.result1 != Database.result2)
            {
                Database.result2 = Database.result1;


                Database.tcp = TimeSpan.Parse(DateTime.Now.ToString("HH:mm:ss"));

                int privilige = 0;
                try
                {
                    privilige = int.Parse(mTabledatauser1.Rows[Database.result1]["Privilige"].ToString());
                }
                catch (Exception)
                {

                }
                WebSocketLoader.setuserinfo(MachineId, int.Parse(mTabledatauser1.Rows[Database.result1]["EnrollNumber"].ToString()), "", int.Parse(mTabledatauser1.Rows[Database.result1]["FingerNumber"].ToString()), privilige, int.Parse(mTabledatauser1.Rows[Database.result1]["pwd"].ToString()), mTabledatauser1.Rows[Database.result1]["FpData"].ToString());



            }

            TimeSpan duration = TimeSpan.Parse(DateTime.Now.ToString("HH:mm:ss")).Subtract(Database.tcp);
            if (duration.Seconds > 15)
            {
                Database.result2 = -1;
                int x = Database.result1;
            }

        }

        Thread.Sleep(2000);
        // Only enabledevice is called in this branch, after the loop.
        WebSocketLoader.enabledevice(MachineId);
        string str1 = "<script> alert('Message: Card  Data upload')</script>";
        this.Page.RegisterStartupScript("vv", str1);







    }

    /// <summary>
    /// Promotes the checked users to MANAGER. Listed models reload each blob, force the privilege
    /// drop-down to the MANAGER item, re-send SET_USER_INFO and sleep 5 s per grid row. Other
    /// models use the timed send loop, passing privilege 1 on the first send of each row and the
    /// stored Privilige in the timeout resend.
    /// </summary>
    protected void Button12_Click(object sender, EventArgs e)
    {
        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            string mDevId = Device_List.SelectedValue.ToString();
            string mDevId1 = mDevId;
            foreach (GridViewRow r in Grid1.Rows)
            {
                CheckBox rb = (CheckBox)r.FindControl("cbRows");
                if (rb.Checked)
                {
                    try
                    {
                        Session["operation"] = SET_USER_INFO;
                        JObject jsonSetUserInfoParam = new JObject();
                        JArray enrollDataArray = new JArray();
                        FKWebCmdTrans FKWeb = new FKWebCmdTrans();


                        string mPassword = Password.Text;
                        string mCard = CardNum.Text;

                        int i = 1;

                        int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);

                        SqlConnection cnn = new SqlConnection(Session["con"].ToString());
                        SqlDataAdapter adp = new SqlDataAdapter("select * from TblEnroll  where id=" + currentID + " and   DeviceModel='Pafis'", cnn);
                        DataSet ds11 = new DataSet();
                        adp.Fill(ds11, "s");
                        getdata((byte[])ds11.Tables["s"].Rows[0]["user_Data"], mDevId, ds11.Tables["s"].Rows[0]["enrollnumber"].ToString());
                        byte[] bytCmdResult = (byte[])ds11.Tables["s"].Rows[0]["user_Data"];
                        byte[] bytUserPhoto = new byte[0];
                        string stringParam = null;
                        FKWeb.GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out stringParam, out bytUserPhoto);

                        JObject jsonObj = JObject.Parse(stringParam);
                        UserID.Text = jsonObj["user_id"].ToString();
                        UserName.Text = jsonObj["user_name"].ToString();

                        string enroll1 = UserID.Text;
                        string strName = UserName.Text;
                        // Overrides the privilege that getdata loaded. The name, fingers, face and
                        // photo go back unchanged.
                        UserPriv.SelectedIndex = UserPriv.Items.IndexOf(UserPriv.Items.FindByText("MANAGER"));
                        string strPrivilege = UserPriv.SelectedItem.Text;

                        UserPhoto.ImageUrl = "." + @"\photo\" + mDevId1 + "_" + enroll1 + ".jpg";

                        jsonSetUserInfoParam.Add("user_id", enroll1);
                        jsonSetUserInfoParam.Add("user_name", strName);
                        jsonSetUserInfoParam.Add("user_privilege", strPrivilege);
                        if (FKWebTools.mPhoto.Length > 0)
                        {
                            jsonSetUserInfoParam.Add("user_photo", FKWebTools.GetBinIndexString(i++));
                        }
                        for (int j = 0; j <= FKWebTools.BACKUP_FP_9; j++)
                        {
                            if (FKWebTools.mFinger[j].Length > 0)
                            {
                                JObject jsonEnrollData = new JObject();
                                jsonEnrollData.Add("backup_number", j);
                                jsonEnrollData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));

                                enrollDataArray.Add(jsonEnrollData);
                            }
                        }
                        if (mPassword.Length > 0)
                        {
                            JObject jsonPswData = new JObject();
                            jsonPswData.Add("backup_number", FKWebTools.BACKUP_PSW);
                            jsonPswData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                            enrollDataArray.Add(jsonPswData);
                        }

                        if (mCard.Length > 0)
                        {
                            JObject jsonCardData = new JObject();
                            jsonCardData.Add("backup_number", FKWebTools.BACKUP_CARD);
                            jsonCardData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                            enrollDataArray.Add(jsonCardData);
                        }

                        if (FKWebTools.mFace.Length > 0)
                        {
                            JObject jsonFaceData = new JObject();
                            jsonFaceData.Add("backup_number", FKWebTools.BACKUP_FACE);
                            jsonFaceData.Add("enroll_data", FKWebTools.GetBinIndexString(i++));
                            enrollDataArray.Add(jsonFaceData);
                        }

                        jsonSetUserInfoParam.Add("enroll_data_array", enrollDataArray);
                        String strCmdParam = jsonSetUserInfoParam.ToString(Formatting.None);

                        byte[] bytTotalData = new byte[0];
                        byte[] bytSetUserInfoParam = new byte[0];
                        if (FKWebTools.mPhoto.Length > 0)
                        {
                            FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mPhoto);
                        }
                        for (int j = 0; j <= FKWebTools.BACKUP_FP_9; j++)
                        {
                            if (FKWebTools.mFinger[j].Length > 0)
                            {
                                FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mFinger[j]);
                            }
                        }
                        if (mPassword.Length > 0)
                        {
                            byte[] bytPsw = new byte[0];
                            FKWeb.CreateBSCommBufferFromString(mPassword, ref bytPsw);
                            FKWebTools.ConcateByteArray(ref bytTotalData, bytPsw);
                        }

                        if (mCard.Length > 0)
                        {
                            byte[] bytCard = new byte[0];
                            FKWeb.CreateBSCommBufferFromString(mCard, ref bytCard);
                            FKWebTools.ConcateByteArray(ref bytTotalData, bytCard);
                        }

                        if (FKWebTools.mFace.Length > 0)
                        {
                            FKWebTools.AppendBinaryData(ref bytTotalData, FKWebTools.mFace);
                        }


                        FKWeb.CreateBSCommBufferFromString(strCmdParam, ref bytSetUserInfoParam);
                        FKWebTools.ConcateByteArray(ref bytSetUserInfoParam, bytTotalData);

                        msqlConn = new SqlConnection(Database._WF_APPLICATION);
                        if (msqlConn.State == System.Data.ConnectionState.Open)
                        {
                            msqlConn.Close();
                        }
                        msqlConn.Open();

                        mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId1, bytSetUserInfoParam);


                        Enables(false);
                    }
                    catch (Exception ex)
                    {
                        StatusTxt.Text = ex.ToString();

                    }
                }

                // Like Button4_Click, this sleep runs for every grid row, checked or not.
                Thread.Sleep(5000);

            }

            string str = "<script> alert('Message: Admin Set Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str);
            return;
        }
        Database.tempconstr = Session["con"].ToString();
        string MachineId = Device_List.SelectedValue.ToString();
        Database.result2 = -1;
        Database.result1 = 0;
        DataTable mTabledatauser2 = new DataTable();
        mTabledatauser2.TableName = "dtp";
        mTabledatauser2.Columns.Add(new DataColumn("EnrollNumber", Type.GetType("System.String")));
        mTabledatauser2.Columns.Add(new DataColumn("FingerNumber", Type.GetType("System.String")));
        mTabledatauser2.Columns.Add(new DataColumn("pwd", Type.GetType("System.String")));
        mTabledatauser2.Columns.Add(new DataColumn("Privilige", Type.GetType("System.String")));
        mTabledatauser2.Columns.Add(new DataColumn("fpData", Type.GetType("System.String")));
        foreach (GridViewRow r in Grid1.Rows)
        {
            CheckBox rb = (CheckBox)r.FindControl("cbRows");
            if (rb.Checked)
            {


                SuperWebSocket.WebSocketSession session = WebSocketLoader.GetSessionByID(MachineId);


                if (session != null)
                {


                    int currentID = Convert.ToInt32(Grid1.DataKeys[r.RowIndex].Value);

                    DataTable dt1;

                    // Rows come from tblEnroll by id, with isnull defaults, exactly as in
                    // Button5_Click's socket path.
                    dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), " Select EnrollNumber,FingerNumber,isnull(pwd,0) as pwd, isnull(Privilige,'') as Privilige  , isnull(FpData,'') as fpData  from  tblEnroll where id=" + currentID);


                    DataRow dr;
                    dr = mTabledatauser2.NewRow();
                    dr["EnrollNumber"] = dt1.Rows[0]["EnrollNumber"].ToString();
                    dr["FingerNumber"] = dt1.Rows[0]["FingerNumber"].ToString();

                    dr["pwd"] = dt1.Rows[0]["pwd"].ToString();
                    dr["Privilige"] = dt1.Rows[0]["Privilige"].ToString();
                    dr["fpData"] = dt1.Rows[0]["FpData"].ToString();


                    mTabledatauser2.Rows.Add(dr);


                }


            }
        }
        WebSocketLoader.disabledevice(MachineId);
        Thread.Sleep(2000);
        Database.result1 = 0;
        while (Database.result1 <= (mTabledatauser2.Rows.Count - 1))
        {

            if (Database.result1 != Database.result2)
            {
                Database.result2 = Database.result1;

                Database.tcp = TimeSpan.Parse(DateTime.Now.ToString("HH:mm:ss"));
                try
                {
                    int.Parse(mTabledatauser2.Rows[Database.result1]["Privilige"].ToString());
                }
                catch (Exception)
                {

                }
                try
                {

                    // The privilege argument is fixed at 1 here, and the parsed Privilige value
                    // above is discarded.
                    WebSocketLoader.setuserinfo(MachineId, int.Parse(mTabledatauser2.Rows[Database.result1]["EnrollNumber"].ToString()), "", int.Parse(mTabledatauser2.Rows[Database.result1]["FingerNumber"].ToString()), 1, int.Parse(mTabledatauser2.Rows[Database.result1]["pwd"].ToString()), mTabledatauser2.Rows[Database.result1]["FpData"].ToString());

                }
                catch (Exception)
                {

                }

            }

            TimeSpan duration = TimeSpan.Parse(DateTime.Now.ToString("HH:mm:ss")).Subtract(Database.tcp);
            // After more than 20 seconds result1 advances. From index 2 on, the next row is sent
            // here with its stored privilege before the next pass sends it again with privilege 1.
            if (duration.Seconds > 20)
            {
                Database.result1 += 1;
                if (Database.result1 > 1)
                {
                    int privilige = 0;
                    int pwd = 0;
                    try
                    {
                        privilige = int.Parse(mTabledatauser2.Rows[Database.result1]["Privilige"].ToString());
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        pwd = int.Parse(mTabledatauser2.Rows[Database.result1]["pwd"].ToString());
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {

                        WebSocketLoader.setuserinfo(MachineId, int.Parse(mTabledatauser2.Rows[Database.result1]["EnrollNumber"].ToString()), "", int.Parse(mTabledatauser2.Rows[Database.result1]["FingerNumber"].ToString()), privilige, pwd, mTabledatauser2.Rows[Database.result1]["FpData"].ToString());

                    }
                    catch (Exception)
                    {

                    }
                }

            }

        }
        Thread.Sleep(2000);
        // The device disabled before the loop is re-enabled here after a 2 s wait.
        WebSocketLoader.enabledevice(MachineId);
        string str1 = "<script> alert('Message: Finger Data Upload')</script>";
        this.Page.RegisterStartupScript("vv", str1);





    }
}
