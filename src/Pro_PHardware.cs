using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using Newtonsoft.Json.Linq;
using DoNetTool.Common;
using System.Threading;

public partial class Pro_PHardware : System.Web.UI.Page
{
    private const int GET_USER_LIST       = 0;
    private const int GET_USER_INFO       = 1;
    private const int SET_USER_INFO       = 2;
    private const int DEL_USER_INFO       = 3;
    private const int ALL_DEL             = 4;
    private const int ENABLE_USER         = 11;
    private const int CMD_NONE            = -1;
    public int recordcount { get { return (int)(Session["recordcount"] ?? 0); } set { Session["recordcount"] = value; } }
    private const int GET_USER_ID_LIST  = 0;
    private const int GET_ALL_USER_INFO = 5; 
    private const int SET_ALL_USER_INFO = 6; 
    private const int SET_USER_NAME     = 7; 
    private const int SET_USER_PRIVILEGE= 8; 
    private const int COPY_ALL_USER_INFO= 9;
    private const int INIT_DB = 10;
    private const int FK_COMM_HEADER_LEN = 4;
     public static int deletedevice = 0;
    public string ptransactionid { get { return (string)(Session["ptransactionid"] ?? "0"); } set { Session["ptransactionid"] = value; } }

    public  static string sUserPriv1 ="";
   

    private string msDbConn;
    private SqlConnection msqlConn;
      
     
    private string mDevId = "";
    private string mUserId = "";
    private string mTransId = "";
    
   



    /// <summary>
    /// The first load points both connection fields at the SqlConnFkWeb connection string. Later
    /// loads rely on the view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {


        if (!IsPostBack)
        {

            Database._WF_APPLICATION1 = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
               Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;


            if (deletedevice == 0)
            {
                deletedevice = 1;
            }



            #region menuType
            if (Database.menutype == "H")
            {

                usermanger12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                usermanger12.Attributes.Add("class", "container");
            }
            #endregion





            // CREATE TABLE fails once the table exists, and the empty catch makes this step safe
            // to repeat on every first load.
            try
            {
                Database.ExecuteText(Session["con"].ToString().Trim(), "CREATE TABLE [dbo].[tbl_realtime_enroll_data]("+
"[id][int] IDENTITY(1, 1) NOT NULL,"+
"[update_time][datetime] NOT NULL,"+
"  [device_id][nvarchar](24) NOT NULL,"+
"[user_id][nvarchar](24) NOT NULL,"+
" [user_data][varbinary](max) NULL) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]");

            }
            catch (Exception erx)
            {

            }




          


            try
            {
                // The placeholder row with value '0' comes first in the union, so the list opens
                // on "Select Device".
                System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString().Trim(), " select '0' as Machineno, 'Select Device' as MachineIp  union all  Select  MachineIp +' / '+ pwd  as  Machineno , MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId   order by MachineNo  ");


                Device_List.DataSource = dt;
                Device_List.DataValueField = "MachineIp";
                Device_List.DataTextField = "Machineno";
                Device_List.DataBind();

            }
            catch (Exception er)
            {

            }


            binddata();
           
            devicestatus();
            Database.tempconstr = Session["con"].ToString();

        }
    }




    /// <summary>
    /// Sends ENABLE_USER with the given flag for each checked user to every device checked in
    /// Gridstatus, pausing 3 s after each device.
    /// </summary>
    protected void EnableUserFunc(bool bFlag)
    {
       

         Database.tempconstr = Session["con"].ToString();




        String mDevId = Device_List.SelectedValue;


        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {
                int di = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                DataTable dtm = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select  user_id,user_data  from tbl_realtime_enroll_data where id=" + di);

                try
                {

                    Session["operation"] = ENABLE_USER;

                    string user_id = dtm.Rows[0]["user_id"].ToString();
                    String enable_flag;
                    if (bFlag == true) enable_flag = "ON";
                    else enable_flag = "OFF";
                    FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();
                    JObject CmdParam = new JObject();
                    CmdParam.Add("user_id", user_id);
                    CmdParam.Add("enable_flag", enable_flag);
                    String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);
                    //  텍스트 스트링을 CmdBuffer 변환
                    byte[] CmdBuffer = new byte[0];
                    CmdTrans.CreateBSCommBufferFromString(CmdStr, ref CmdBuffer);


                    msqlConn = new SqlConnection(Database._WF_APPLICATION);
                    if (msqlConn.State == ConnectionState.Open)
                    {
                        msqlConn.Close();
                    }
                    msqlConn.Open();

                     

                    foreach (GridViewRow chRow in Gridstatus.Rows)
                    {

                        CheckBox chkboxstatus = (CheckBox)chRow.FindControl("CheckBox2");
                        {
                            if (chkboxstatus.Checked)
                            {
                                string mDevvid = Gridstatus.DataKeys[chRow.RowIndex].Value.ToString();


                                mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "ENABLE_USER", mDevvid, CmdBuffer);

                                Enables(false);
                                System.Threading.Thread.Sleep(3000);
                            }

                        }
                    }




                }
                catch (Exception ex)
                {



                }



            }
        }
        System.Threading.Thread.Sleep(2000);

        // The alert text here is the delete message, whatever bFlag holds.
        string message = "<script> alert('Message: User Delete Successfully')</script>";
        Page.RegisterStartupScript("vv", message);
    }

    public void devicestatus()
    {
    }




    private void binddata()
    {

        try
        {
            // The sort casts user_id to int, so one non-numeric id makes the query fail. The grid
            // is then left unbound.
            System.Data.DataTable datass = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select id,update_time,device_id,user_id  from tbl_realtime_enroll_data order by      cast(user_id as int ) ");
            Grid1.DataSource = datass;
            Grid1.ShowHeaderWhenEmpty = true;
            Grid1.DataBind();

        }
        catch (Exception er)
        { }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");


    }




    /// <summary>
    /// Once a GET_USER_INFO command reports RESULT, this reads the device's reply for the
    /// transaction held in ptransactionid and stores it in tbl_realtime_enroll_data.
    /// </summary>
    private void DisplayUserInfo(string mDevId,string enroll1,string constr)
    {

       
        SqlConnection msqlConn = new SqlConnection(constr);

        if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
        msqlConn.Open();

        string TransID = ptransactionid;
        
        FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();

        // An empty transaction id means no command is pending, so there is nothing to read.
        if (TransID.Length == 0)
        {
           
            return;
        }

        string SQL;
        // Only transactions in the RESULT state are read. Any other state clears TransID below,
        // and the method returns without storing anything.
        SQL = "select trans_id, cmd_code from tbl_fkcmd_trans where trans_id=@trans_id AND status='RESULT'";

        SqlCommand lsqlCmd = new SqlCommand(SQL, msqlConn);
        lsqlCmd.Parameters.AddWithValue("@trans_id", TransID);
        SqlDataReader drReturn; drReturn = lsqlCmd.ExecuteReader();
        TransID = "";
       
        
        if (drReturn.HasRows)
        {
            if (drReturn.Read())
            {
                TransID = drReturn.GetString(0);
                String CmdCode = drReturn.GetString(1);

            }

        }
        drReturn.Close();

        if (TransID.Length == 0)
        {
           
            return;
        }

        // cmd_result is fetched through an output parameter. Size -1 means varbinary(max), so a
        // large reply is not truncated.
        SQL = "select @cmd_result=cmd_result from tbl_fkcmd_trans_cmd_result where trans_id=@trans_id";
        String SQL2 = "select cmd_result from tbl_fkcmd_trans_cmd_result where trans_id='" + TransID.Replace("'", "''") + "'";
        lsqlCmd = new SqlCommand(SQL, msqlConn);
        lsqlCmd.Parameters.AddWithValue("@trans_id", TransID);
        SqlParameter ParamCmdResult = new SqlParameter("@cmd_result", System.Data.SqlDbType.VarBinary);
        ParamCmdResult.Direction = ParameterDirection.Output;
        ParamCmdResult.Size = -1;
        lsqlCmd.Parameters.Add(ParamCmdResult);
        lsqlCmd.ExecuteNonQuery();

        // This cast fails if cmd_result was NULL, and the exception passes to the caller.
        byte[] bytCmdResult = (byte[])ParamCmdResult.Value;
      
        String mCmdParamText;
        byte[] bytParam=new byte[0];
      
          CmdTrans.GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out mCmdParamText, out bytParam);
     

        DataTable dtss=Database.ExecuteTextDataTable(Database._WF_APPLICATION, SQL2);
   
        JObject CmdParam;
        CmdParam = JObject.Parse(mCmdParamText);
        String user_id =CmdParam["user_id"].ToString();


        // The whole framed reply, JSON plus binary tail, is stored unchanged. getdata expects that
        // same layout when it reads the row back.
        InsertRealtimeEnrollData(mDevId, user_id, bytCmdResult, Session["con"].ToString());

    }


 

    /// <summary>
    /// Keeps one row per user_id: any existing rows for the user are deleted before the new record
    /// is inserted.
    /// </summary>
    public void InsertRealtimeEnrollData(
    String asDevId,
    String asUserId,
    byte[] abytUserData,string constr)
    {
        try
        {

            try
            {

                // Convert.ToInt64 throws for a user_id that is not numeric. The inner catch then
                // skips the delete, and the insert still runs, which can leave a duplicate row.
                Database.ExecuteText( constr, "delete from tbl_realtime_enroll_data where  user_id=" + Convert.ToInt64(asUserId));
            }
            catch (Exception ex)
            { }

            SqlConnection msqlConn = new SqlConnection(constr);
          
            msqlConn.Open();

            String SQL ="INSERT INTO tbl_realtime_enroll_data";
            SQL += "(update_time, device_id, user_id, user_data)";
            // The timestamp is placed in the SQL as text, while the other values are parameters.
            SQL +=
            "VALUES('" + FKWeb.FKWebTools.TimeToString(System.DateTime.Now) + "', ";
            SQL += "@dev_id, @user_id, @user_data)";
            SqlCommand lsqlCmd = new SqlCommand(SQL, msqlConn);

            lsqlCmd.Parameters.Add("@dev_id", System.Data.SqlDbType.VarChar).Value = asDevId;
            lsqlCmd.Parameters.Add("@user_id", System.Data.SqlDbType.VarChar).Value = asUserId;
           

            SqlParameter ParamUserBin = new SqlParameter("@user_data", System.Data.SqlDbType.VarBinary);
            ParamUserBin.Direction = ParameterDirection.Input;
            // The parameter size is taken from the data, so the whole array is sent. A null
            // abytUserData throws here, and the outer catch swallows the error.
            ParamUserBin.Size = abytUserData.Length;
            ParamUserBin.Value = abytUserData;
            lsqlCmd.Parameters.Add(ParamUserBin);

            lsqlCmd.ExecuteNonQuery();

            msqlConn.Close();
            msqlConn.Dispose();
        }
        catch (Exception ex)
        {

        }



    }




    /// <summary>
    /// Sends a GET_USER_INFO command for the id at the cursor recordcount. The id argument
    /// is not used. Timer_Watch polls for the reply and moves the cursor forward.
    /// </summary>
    private void getuserid(int id)
    {
        if (DropDownList1.Items.Count > 0)
        {



            try
            {

                byte[] RecvBuffer = new byte[0];



                JObject CmdParam = new JObject();
                FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();

                msqlConn = new SqlConnection(Database._WF_APPLICATION);
                if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                msqlConn.Open();

                // int.Parse fails on a non-numeric list value, and the catch below swallows that
                // failure silently.
                int ia1 = int.Parse(DropDownList1.Items[recordcount].Value);

                String user_id = ia1.ToString();

                CmdParam.Add("user_id", user_id);
                String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);
                //  텍스트 스트링을 CmdBuffer 변환



                UserPhoto.ImageUrl = null;


                CmdTrans.CreateBSCommBufferFromString(CmdStr, ref RecvBuffer);

                String CmdTransId = FKWeb.FKWebTools.MakeCmd(msqlConn, "GET_USER_INFO", Device_List.SelectedValue, RecvBuffer);


                mTransIdTxt.Text = CmdTransId;
                // The transaction id is stored in ptransactionid and in Session["trans_id"].
                // Timer_Watch reads ptransactionid, which like recordcount is kept per session.
                ptransactionid = CmdTransId;

                Session["trans_id"] = ptransactionid;
               
               
                Session["operation"] = GET_USER_INFO.ToString();


            }
            catch (Exception ex)
            {

            }

        }

    }

   


 

    /// <summary>
    /// Starts a sequential download of every id in DropDownList1 from the first entry; the timer
    /// moves on through the list.
    /// </summary>
    protected void Btnadd_Click(object sender, EventArgs e)
    {
        DropDownList1.SelectedIndex = 0;
        recordcount = 0;
        mDevId = (String)Session["dev_id"];

        getuserid(0);

         // Timer_Watch runs the rest of the loop, one user per RESULT.
         Timer.Enabled = true;

    }

    protected void Button2_Click(object sender, EventArgs e)
    {
         binddata();
       string message = "<script> alert('Message: Load From Database Complete')</script>";
        Page.RegisterStartupScript("vv", message);

    }

     





    protected void Button4_Click(object sender, EventArgs e)
    {

        string mDevId = Device_List.SelectedValue;

        String findid = mDevId;


            foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {


                try
                {

                    // These fields are cleared before they are read, so Password1 and CardNum1 are
                    // always empty and no password or card block is sent.
                    Password.Text = "";
                    CardNum.Text = "";
                    UserName.Text = "";

                    Session["operation"] = SET_USER_INFO;



                    JObject CmdParam = new JObject();
                    JArray EnrollDataArray = new JArray();


                    FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();

                    String Password1 = Password.Text;
                    String CardNum1 = CardNum.Text;

                    // Binary positions are 1-based. Every optional block takes the next number,
                    // and the append steps below follow that same order: photo, fingers 0 to 9,
                    // password, card, face.
                    int nEnrollDataIndex = 1;


                   
            {
                int ider = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                SqlConnection conn = new SqlConnection(Session["con"].ToString());
                SqlDataAdapter adpter = new SqlDataAdapter("select user_Data,user_id    as enrollnumber   from  tbl_realtime_enroll_data  where id=" + ider + " ", conn);
                DataSet ds = new DataSet();
                adpter.Fill(ds, "s");




                getdata((byte[])ds.Tables["s"].Rows[0]["user_Data"], findid, ds.Tables["s"].Rows[0]["enrollnumber"].ToString());




                String mCmdParamText;
                byte[] bytParam = new byte[0];

                CmdTrans.GetStringAndBinaryFromBSCommBuffer((byte[])ds.Tables["s"].Rows[0]["user_Data"], out mCmdParamText, out bytParam);

                JObject CmdParam1;
                CmdParam1 = JObject.Parse(mCmdParamText);


                UserID.Text = CmdParam1["user_id"].ToString();
                UserName.Text = CmdParam1["user_name"].ToString();


                String sUserID = UserID.Text;
                String sUserName = UserName.Text;
               UserPriv.SelectedIndex = UserPriv.Items.IndexOf(UserPriv.Items.FindByText("USER"));
                
                String sUserPriv = UserPriv.SelectedItem.Text;


                CmdParam.Add("user_id", sUserID);
                CmdParam.Add("user_name", sUserName);
                CmdParam.Add("user_privilege", sUserPriv);

              
                }
                    // The photo, finger and face buffers come from the getdata call above, so they
                    // hold the user from this row.
                    if (FKWeb.FKWebTools.mPhoto.Length > 0)
                    {
                        CmdParam.Add("user_photo", FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                    }


                    for (int i = 0; i <= FKWeb.FKWebTools.BACKUP_FP_9; i++)
                    {
                        if (FKWeb.FKWebTools.mFinger[i].Length > 0)
                        {
                            JObject EnrollData = new JObject();
                            EnrollData.Add("backup_number", i);
                            EnrollData.Add("enroll_data",
                            FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                            EnrollDataArray.Add(EnrollData);
                        }
                    }



                    if (Password1.Length > 0)
                    {
                        JObject EnrollData = new JObject();
                        EnrollData.Add("backup_number",
                        FKWeb.FKWebTools.BACKUP_PSW);
                        EnrollData.Add("enroll_data",
                        FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                        EnrollDataArray.Add(EnrollData);
                    }

                    if (CardNum1.Length > 0)
                    {
                        JObject EnrollData = new JObject();
                        EnrollData.Add("backup_number",
                        FKWeb.FKWebTools.BACKUP_CARD);
                        EnrollData.Add("enroll_data",
                        FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                        EnrollDataArray.Add(EnrollData);
                    }

                    if (FKWeb.FKWebTools.mFace.Length > 0)
                    {
                        JObject EnrollData = new JObject();
                        EnrollData.Add("backup_number",
                        FKWeb.FKWebTools.BACKUP_FACE);
                        EnrollData.Add("enroll_data",
                        FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                        EnrollDataArray.Add(EnrollData);
                    }



                    // 사용자 등록 정보 JSON 객체를 생성
                    CmdParam.Add("enroll_data_array", EnrollDataArray);

                    // The JSON is built completely before the binary tail. The index strings in it
                    // must match the order of the blocks appended next.
                    String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);

                    // 이진 인덱스, 인식 데이터 바이트열 생성
                    byte[] bytIndex = new byte[0];
                    byte[] CmdBuffer = new byte[0];

                    if (FKWeb.FKWebTools.mPhoto.Length > 0)
                    {
                        FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                        FKWeb.FKWebTools.mPhoto);
                    }


                    for (int i = 0; i <= FKWeb.FKWebTools.BACKUP_FP_9; i++)
                    {
                        if (FKWeb.FKWebTools.mFinger[i].Length > 0)
                        {
                            FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                              FKWeb.FKWebTools.mFinger[i]);
                        }
                    }


                    if (Password1.Length > 0)
                    {
                        byte[] bytPassword = new byte[0];
                        // The password and card are framed as length-prefixed strings, which
                        // getdata reads back with GetStringFromBSCommBuffer.
                        CmdTrans.CreateBSCommBufferFromString(Password1, ref bytPassword);
                        FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytPassword);
                    }


                    if (CardNum1.Length > 0)
                    {
                        byte[] bytCardNum = new byte[0];
                        CmdTrans.CreateBSCommBufferFromString(CardNum1, ref bytCardNum);
                        FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytCardNum);
                    }

                    if (FKWeb.FKWebTools.mFace.Length > 0)
                    {
                        FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                          FKWeb.FKWebTools.mFace);
                    }

                    // The final command is the framed JSON followed by the binary tail.
                    CmdTrans.CreateBSCommBufferFromString(CmdStr, ref CmdBuffer);
                    FKWeb.FKWebTools.ConcateByteArray(ref CmdBuffer, bytIndex);


                    msqlConn = new SqlConnection(Database._WF_APPLICATION);
                    if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                    msqlConn.Open();

                    mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId, CmdBuffer);

                    Enables(false);
                }
                catch (Exception ex)
                {
                    StatusTxt.Text = ex.ToString();
                }
            }




            // This pause applies to every grid row, whether checked or not.
            System.Threading.Thread.Sleep(3000);
        }
        string message = "<script> alert('Message: Admin Remove Successfully')</script>";
        Page.RegisterStartupScript("vv", message);
    }






    /// <summary>
    /// CLEAR_LOG_DATA with a null buffer. The success text reflects only that the command was
    /// queued.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {

        string mDevId;
        try
        {
            mDevId = Device_List.SelectedValue;



            msqlConn = new SqlConnection(Database._WF_APPLICATION);
            if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
            msqlConn.Open();

            mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "CLEAR_LOG_DATA", mDevId, null);
            StatusTxt.Text = "Success : All of log data has been deleted!";
        }
        catch (Exception ex)
        {
            StatusTxt.Text = "Error: All of log data delete operation failed!";
        }
        System.Threading.Thread.Sleep(1200);
        string
         message = "<script> alert('Message: Log Clear Successfully')</script>";
        Page.RegisterStartupScript("vv", message);
    }



    /// <summary>
    /// Decodes a stored enroll record into the page's form fields and into the shared FKWebTools
    /// buffers for photo, fingers and face. Callers then rebuild a SET_USER_INFO command from those
    /// buffers, so this method must run first.
    /// </summary>
    private void getdata(byte[] bytCmdResult, string mDevId, string mUserId)
    {
        FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();

        String mCmdParamText;

        byte[] bytParam = new byte[0];

        CmdTrans.GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out mCmdParamText, out bytParam);

        JObject CmdParam;
        CmdParam = JObject.Parse(mCmdParamText);


        UserID.Text = CmdParam["user_id"].ToString();
        UserName.Text = CmdParam["user_name"].ToString();

        String sUserPriv = CmdParam["user_privilege"].ToString();
        // FindByText returns null when the device's privilege text matches no list item, and
        // IndexOf(null) then gives -1, which clears the selection.
        UserPriv.SelectedIndex = UserPriv.Items.IndexOf(UserPriv.Items.FindByText(sUserPriv));



        try
        {
            // sUserPriv1 is static and so is shared by every request. It keeps the last privilege
            // that decoded successfully, and an unmatched privilege leaves the earlier value in
            // place.
            sUserPriv1 = UserPriv.Items.FindByText(sUserPriv).Text;
           
        }
        catch (Exception ex)
        {

        }



        int nEnrollDataIndex = 0;


        // There is one slot for each backup number from 0 to BACKUP_MAX. A slot index is the
        // binary index minus one, so it points at the position of a block in the binary tail.
        int ENROLL_DATA_MAX = FKWeb.FKWebTools.BACKUP_MAX + 1;

        int[] backup_list = new int[ENROLL_DATA_MAX];

        // All slots start at -1, meaning unused. The finger buffers are also cleared so that data
        // from the previous user cannot leak into this one.
        for (int i = 0; i < ENROLL_DATA_MAX; i++)
        {
            backup_list[i] = -1;
            if (i <= FKWeb.FKWebTools.BACKUP_FP_9)
            {
                FKWeb.FKWebTools.mFinger[i] = new byte[0];
            }
        }

        // The face and photo buffers are reset for the same reason. A user with no face data must
        // leave mFace empty so that callers skip it.
        FKWeb.FKWebTools.mFace = new byte[0];
        FKWeb.FKWebTools.mPhoto = new byte[0];
        try
        {
            // user_photo is optional. If the key is missing, the indexer returns null, ToString
            // throws, and the catch treats the user as having no photo.
            String enroll_data = CmdParam["user_photo"].ToString();
            if (enroll_data.Length != 0)
            {
                // GetBinIndex gives a 1-based position in the binary tail; subtracting one makes
                // it a 0-based slot. A position past BACKUP_MAX + 1 would overflow the array.
                nEnrollDataIndex = FKWeb.FKWebTools.GetBinIndex(enroll_data) - 1;
                backup_list[nEnrollDataIndex] = FKWeb.FKWebTools.BACKUP_USER_PHOTO;
            }
        }
        catch (Exception ex) {  }

        String mUserInfo = "";

        JArray enroll_data_array = JArray.Parse(CmdParam["enroll_data_array"].ToString());

        // Every entry maps a backup number to a binary position. mUserInfo collects "slot-backup"
        // pairs, for example ":0-0:1-10", to show in StatusTxt.
        foreach (JObject enrollEntry in enroll_data_array.Children<JObject>())
        {
            int backup_number = Convert.ToInt32(enrollEntry["backup_number"].ToString());
            String enroll_data = enrollEntry["enroll_data"].ToString();
            nEnrollDataIndex =
            FKWeb.FKWebTools.GetBinIndex(enroll_data) - 1;
            backup_list[nEnrollDataIndex] = backup_number;
            mUserInfo = mUserInfo + ":" +
            nEnrollDataIndex.ToString("D") + "-" +
            backup_number.ToString("D");
        }

        Fp.Checked = false;
        Face.Checked = false;



        StatusTxt.Text = mUserInfo;

        // Blocks are consumed from bytParam in slot order. Each GetBinarySize/GetBinaryData pair
        // removes one block, so this walk must follow the same order in which the blocks were
        // appended.
        for (int i = 0; i < ENROLL_DATA_MAX; i++)
        {
            if (backup_list[i] != -1)
            {
                if (backup_list[i] == FKWeb.FKWebTools.BACKUP_USER_PHOTO)
                {
                    byte[] temp_userPhoto = new byte[0];
                    int BinarySize = FKWeb.FKWebTools.GetBinarySize(bytParam,ref bytParam);
                    FKWeb.FKWebTools.GetBinaryData(bytParam, BinarySize,ref temp_userPhoto,ref bytParam);
                    FKWeb.FKWebTools.mPhoto = new byte[BinarySize];

                    // The photo is also mirrored into FKWebTools1, because the data URL below is
                    // built from that copy.
                    FKWeb.FKWebTools1.mPhoto=new byte[BinarySize];

                   Array.Copy(temp_userPhoto, FKWeb.FKWebTools.mPhoto, BinarySize);

                   FKWeb.FKWebTools1.mPhoto =FKWeb.FKWebTools.mPhoto ;
                    UserPhoto.ImageUrl = "data:image/jpg;base64," + Convert.ToBase64String(FKWeb.FKWebTools1.mPhoto);

                }
                if (backup_list[i] == FKWeb.FKWebTools.BACKUP_PSW)
                {
                    byte[] temp_userPsw = new byte[0];



                    // The password and card blocks are read as text first, and then the same block
                    // is consumed so the next slot starts at the correct offset.
                    Password.Text = CmdTrans.GetStringFromBSCommBuffer(bytParam);

                    int BinarySize =
                    FKWeb.FKWebTools.GetBinarySize(bytParam, ref bytParam);
                    FKWeb.FKWebTools.GetBinaryData(bytParam, BinarySize,
                    ref temp_userPsw, ref bytParam);
                }
                if (backup_list[i] == FKWeb.FKWebTools.BACKUP_CARD)
                {
                    byte[] temp_userCard = new byte[0];
                    CardNum.Text = CmdTrans.GetStringFromBSCommBuffer(bytParam);
                    int BinarySize = FKWeb.FKWebTools.GetBinarySize(bytParam,ref bytParam);
                    FKWeb.FKWebTools.GetBinaryData(bytParam, BinarySize,ref temp_userCard, ref bytParam);
                }
                if (backup_list[i] == FKWeb.FKWebTools.BACKUP_FACE)
                {
                    byte[] temp_userFace = new byte[0];
                    int BinarySize = FKWeb.FKWebTools.GetBinarySize(bytParam,ref bytParam);
                    FKWeb.FKWebTools.GetBinaryData(bytParam, BinarySize,ref temp_userFace, ref bytParam);
                    Face.Checked = true;
                    FKWeb.FKWebTools.mFace = new byte[BinarySize];
                    Array.Copy(temp_userFace, FKWeb.FKWebTools.mFace, BinarySize);
                }
                // Finger backup numbers double as indexes into mFinger, so they must stay within
                // BACKUP_FP_0 to BACKUP_FP_9.
                if (backup_list[i] >= FKWeb.FKWebTools.BACKUP_FP_0 &&
                backup_list[i] <= FKWeb.FKWebTools.BACKUP_FP_9)
                {
                    byte[] temp_userFinger = new byte[0];
                    int BinarySize = FKWeb.FKWebTools.GetBinarySize(bytParam,ref bytParam);
                    FKWeb.FKWebTools.GetBinaryData(bytParam, BinarySize,ref temp_userFinger, ref bytParam);
                    Fp.Checked = true;
                    FKWeb.FKWebTools.mFinger[backup_list[i]] = new byte[BinarySize];
                    Array.Copy(temp_userFinger, FKWeb.FKWebTools.mFinger[backup_list[i]], BinarySize);
                }
            }
        }
    }


    /// <summary>
    /// This is a variant of getdata that rewrites the privilege words in the raw JSON text before
    /// parsing. A type of 1 turns every listed role into MANAGER, and any other value turns them
    /// into USER. The replacement is plain string substitution, so matching text inside other
    /// fields changes as well.
    /// </summary>
    private void getdata1(byte[] bytCmdResult, string mDevId, string mUserId, int type)
    {
        FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();

        String mCmdParamText;

        byte[] bytParam = new byte[0];

        CmdTrans.GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out mCmdParamText, out bytParam);

        if (type == 1)
        {
            mCmdParamText = mCmdParamText.Replace("USER", "MANAGER");
            mCmdParamText = mCmdParamText.Replace("OPERATOR", "MANAGER");
            mCmdParamText = mCmdParamText.Replace("REGISTER", "MANAGER");
        }
        else
        {
            mCmdParamText = mCmdParamText.Replace("MANAGER", "USER");
            mCmdParamText = mCmdParamText.Replace("OPERATOR", "USER");
            mCmdParamText = mCmdParamText.Replace("REGISTER", "USER");
        }
        JObject CmdParam;
        CmdParam = JObject.Parse(mCmdParamText);


        UserID.Text = CmdParam["user_id"].ToString();
        UserName.Text = CmdParam["user_name"].ToString();
        // Index 1 is assumed to be the manager entry and index 0 the user entry in UserPriv.
        if (type == 1)
        {
            UserPriv.SelectedIndex = 1;
        }
        else
        {
            UserPriv.SelectedIndex = 0;
        }







        int nEnrollDataIndex = 0;

        int ENROLL_DATA_MAX = FKWeb.FKWebTools.BACKUP_MAX + 1;

        int[] backup_list = new int[ENROLL_DATA_MAX];

        for (int i = 0; i < ENROLL_DATA_MAX; i++)
        {
            backup_list[i] = -1;
            if (i <= FKWeb.FKWebTools.BACKUP_FP_9)
            {
                FKWeb.FKWebTools.mFinger[i] = new byte[0];
            }
        }

        FKWeb.FKWebTools.mFace = new byte[0];
        FKWeb.FKWebTools.mPhoto = new byte[0];
        try
        {
            String enroll_data = CmdParam["user_photo"].ToString();
            if (enroll_data.Length != 0)
            {
                nEnrollDataIndex = FKWeb.FKWebTools.GetBinIndex(enroll_data) - 1;
                backup_list[nEnrollDataIndex] = FKWeb.FKWebTools.BACKUP_USER_PHOTO;
            }
        }
        catch (Exception ex) { 

        }









    }





    /// <summary>
    /// Builds a frame of a 4-byte length prefix, the UTF-8 text and one trailing 0 byte. For "AB"
    /// the prefix holds 3 and the buffer is 7 bytes long: 4 + 2 + 1.
    /// </summary>
    public bool CreateBSCommBufferFromString(string asCmdParamText,
        out byte[] abytBuffer)
    {
        // Start from an all-zero header so an empty input still returns a 4-byte buffer whose
        // length field reads 0.
        abytBuffer = new byte[FK_COMM_HEADER_LEN];
        Array.Clear(abytBuffer, 0, FK_COMM_HEADER_LEN);
        try
        {
            // An empty string is a valid frame with no payload, and the method returns true for
            // it.
            if (asCmdParamText.Length == 0)
            {
                return true;
            }
            byte[] bytCmdParam =
            System.Text.Encoding.UTF8.GetBytes(asCmdParamText);
            // The length counts the payload and its trailing 0 byte, but not the 4-byte header.
            byte[] bytCmdParamLen =
            System.BitConverter.GetBytes(
        Convert.ToUInt32(bytCmdParam.Length + 1));
            abytBuffer = new byte[FK_COMM_HEADER_LEN +
            bytCmdParam.Length + 1];
            bytCmdParamLen.CopyTo(abytBuffer, 0);
            bytCmdParam.CopyTo(abytBuffer, FK_COMM_HEADER_LEN);
            // The terminating 0 lets a reader drop the last byte when it decodes the text.
            abytBuffer[FK_COMM_HEADER_LEN + bytCmdParam.Length] = 0;
            return true;
        }
        catch
        {
            // On failure the caller still gets a well-formed, zero-length frame, with false as the
            // result.
            abytBuffer = new byte[FK_COMM_HEADER_LEN];
            Array.Clear(abytBuffer, 0, FK_COMM_HEADER_LEN);
            return false;
        }
    }



    /// <summary>
    /// Re-sends every stored enroll record to the selected device with privilege "User" and an
    /// empty name, pausing 4 s after each one.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {

        try
        {
        try
        {



             string connstr = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
              Database._WF_APPLICATION=connstr;
            SqlConnection conn = new SqlConnection(connstr);
            conn.Open();
            SqlDataAdapter adpter = new SqlDataAdapter(" select  user_id,user_data  from tbl_realtime_enroll_data ", conn);
            DataSet ds = new DataSet();
            adpter.Fill(ds, "s");
            conn.Close();


            if (ds.Tables[0].Rows.Count > 0)

            {

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                     string user_id = ds.Tables[0].Rows[i]["user_id"].ToString();

                    Session["operation"] = SET_USER_INFO.ToString();

                    JObject CmdParam = new JObject();
                    JArray EnrollDataArray = new JArray();
                    FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();

                    // Password and card stay empty here, so any password or card data that getdata
                    // restored is not sent.
                    String Password1 = "";
                    String CardNum1 = "";

                    int nEnrollDataIndex = 1;

                    getdata((byte[])ds.Tables[0].Rows[i]["user_data"], Device_List.SelectedValue, user_id);

                   

                    String sUserName = "";

                    String sUserID = user_id;
                    String sUserPriv ="User";






                    CmdParam.Add("user_id", sUserID);



                    CmdParam.Add("user_name", sUserName);
                    CmdParam.Add("user_privilege", sUserPriv);




                    if (FKWeb.FKWebTools.mPhoto.Length > 0)
                    {
                        CmdParam.Add("user_photo",
                        FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                    }
                    try
                    {
                        for (int i1 = 0; i1 <= FKWeb.FKWebTools.BACKUP_FP_9; i1++)
                        {
                            if (FKWeb.FKWebTools.mFinger[i1].Length > 0)
                            {
                                JObject EnrollData = new JObject();
                                EnrollData.Add("backup_number", i1);
                                EnrollData.Add("enroll_data",
                                FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                                EnrollDataArray.Add(EnrollData);
                            }
                        }
                    }
                    catch (Exception ex3)
                    { }
                    if (Password1.Length > 0)
                    {
                        JObject EnrollData = new JObject();
                        EnrollData.Add("backup_number",
                        FKWeb.FKWebTools1.BACKUP_PSW);
                        EnrollData.Add("enroll_data",
                        FKWeb.FKWebTools1.GetBinIndexString(nEnrollDataIndex++));
                        EnrollDataArray.Add(EnrollData);
                    }
                    if (CardNum1.Length > 0)
                    {
                        JObject EnrollData = new JObject();
                        EnrollData.Add("backup_number",
                        FKWeb.FKWebTools1.BACKUP_CARD);
                        EnrollData.Add("enroll_data",
                        FKWeb.FKWebTools1.GetBinIndexString(nEnrollDataIndex++));
                        EnrollDataArray.Add(EnrollData);
                    }



                    if (FKWeb.FKWebTools.mFace.Length > 0)
                    {
                        JObject EnrollData = new JObject();
                        EnrollData.Add("backup_number",
                        FKWeb.FKWebTools1.BACKUP_FACE);
                        EnrollData.Add("enroll_data",
                        FKWeb.FKWebTools1.GetBinIndexString(nEnrollDataIndex++));
                        EnrollDataArray.Add(EnrollData);
                    }

                    CmdParam.Add("enroll_data_array", EnrollDataArray);

                    String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);


                    byte[] bytIndex = new byte[0];
                    byte[] CmdBuffer = new byte[0];

                    if (FKWeb.FKWebTools.mPhoto.Length > 0)
                    {
                        FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                        FKWeb.FKWebTools.mPhoto);
                    }
                    try
                    {
                        for (int i1 = 0; i1 <= FKWeb.FKWebTools.BACKUP_FP_9; i1++)
                        {
                            if (FKWeb.FKWebTools.mFinger[i1].Length > 0)
                            {
                                FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                                  FKWeb.FKWebTools.mFinger[i1]);
                            }
                        }
                    }
                    catch (Exception ex1)
                    { }


                    if (Password1.Length > 0)
                    {
                        byte[] bytPassword = new byte[0];
                        CreateBSCommBufferFromString(Password1, out bytPassword);
                        FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytPassword);
                    }
                    if (CardNum1.Length > 0)
                    {
                        byte[] bytCardNum = new byte[0];
                        CreateBSCommBufferFromString(CardNum1, out bytCardNum);
                        FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytCardNum);
                    }
                    if (FKWeb.FKWebTools.mFace.Length > 0)
                    {
                        FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                          FKWeb.FKWebTools.mFace);
                    }
                    CreateBSCommBufferFromString(CmdStr, out CmdBuffer);
                    FKWeb.FKWebTools.ConcateByteArray(ref CmdBuffer, bytIndex);

                    msqlConn = new SqlConnection(Database._WF_APPLICATION);
                    if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                    msqlConn.Open();

                    String mDevId = Device_List.SelectedValue;
                    mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId, CmdBuffer);

                    System.Threading.Thread.Sleep(4000);




                }
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex.ToString());
        }
        }
        catch (Exception ex2)
        {
            Response.Write(ex2.ToString());
            Response.Close();
        }

       
    }









      
    /// <summary>
    /// This reverses CreateBSCommBufferFromString. Any buffer that is short, has a zero length or
    /// has a length larger than the bytes present yields an empty string rather than an exception.
    /// </summary>
    public string GetStringFromBSCommBuffer(byte[] abytBSComm)
    {

        if (abytBSComm.Length < FK_COMM_HEADER_LEN)
        {
            return "";
        }
        try
        {
            String mCmdParamText;
            Int32 nCmdParamLen = BitConverter.ToInt32(abytBSComm, 0);
            // The length comes from the buffer itself. Checking it against the real size keeps
            // GetString from reading past the end.
            if (nCmdParamLen > abytBSComm.Length - FK_COMM_HEADER_LEN)
            {
                return "";
            }
            if (nCmdParamLen == 0)
            {
                return "";
            }
            // A trailing 0 is dropped when present, so text framed by CreateBSCommBufferFromString
            // comes back without its terminator.
            if (abytBSComm[FK_COMM_HEADER_LEN + nCmdParamLen - 1] == 0)
            {
                mCmdParamText =
                System.Text.Encoding.UTF8.GetString(abytBSComm,
            FK_COMM_HEADER_LEN, nCmdParamLen - 1);
            }
            else
            {
                mCmdParamText =
                System.Text.Encoding.UTF8.GetString(abytBSComm,
            FK_COMM_HEADER_LEN, nCmdParamLen);
            }
            return mCmdParamText;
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
    /// CLEAR_ENROLL_DATA has no parameter buffer and removes every user on the device.
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        string mDevId = Device_List.SelectedValue;

        try
        {


            Session["operation"] = ALL_DEL;


            msqlConn = new SqlConnection(Database._WF_APPLICATION);
            if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
            msqlConn.Open();

            mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "CLEAR_ENROLL_DATA", mDevId, null);
        }
        catch (Exception ex)
        {
            StatusTxt.Text = ex.ToString();
        }
        System.Threading.Thread.Sleep(1200);
        string message = "<script> alert('Message: All user Delete Successfully')</script>";
        Page.RegisterStartupScript("vv", message);
    }




    /// <summary>
    /// Deletes the checked rows only from tbl_realtime_enroll_data and then rebinds the grid.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {


        Database.tempconstr = Session["con"].ToString();

     

        String mDevId = Device_List.SelectedValue;


        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {
                int di = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                Database.ExecuteTextDataTable(Session["con"].ToString(), "Delete from tbl_realtime_enroll_data where id=" + di);



            }


        }
        System.Threading.Thread.Sleep(3000);
        binddata();
        string message = "<script> alert('Message: Delete from DataBase Complete')</script>";
        Page.RegisterStartupScript("vv", message);

    }
    /// <summary>
    /// Applies the header checkbox state to every row checkbox in Grid1.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (CheckBox1.Checked == true)
            {
                chkbox.Checked = true;
            }
            else
                chkbox.Checked = false;

        }
    }
 
 

    /// <summary>
    /// Inputs shorter than 2 characters are rejected before the websocket call. Any other format
    /// check is left to settime.
    /// </summary>
    protected void btnsettime_Click(object sender, EventArgs e)
    {
        string mDevId = Device_List.SelectedValue;

        if (TextBox3.Text.Trim().Length < 2)
        {
            string
              message = "<script> alert('Message: Please enter time first')</script>";
            Page.RegisterStartupScript("vv", message);
            return;

        }


        WebSocketLoader.settime(mDevId, "", TextBox3.Text.Trim());

        System.Threading.Thread.Sleep(2000);
        string
          message1 = "<script> alert('Message: Date-Time set Successfully')</script>";
        Page.RegisterStartupScript("vv", message1);
    }








    /// <summary>
    /// Sends DELETE_USER to the selected device for each checked row. The database row is kept;
    /// Button7_Click removes it.
    /// </summary>
    protected void BtnDeleteUser_Click(object sender, EventArgs e)
    {
        Database.tempconstr = Session["con"].ToString();

        String mDevId = Device_List.SelectedValue;


        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {
                int di = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                DataTable dtm = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select  user_id,user_data  from tbl_realtime_enroll_data where id=" + di);

                try
                {

                    Session["operation"] = DEL_USER_INFO;

                    string user_id = dtm.Rows[0]["user_id"].ToString();
                    FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();
                    JObject CmdParam = new JObject();
                    CmdParam.Add("user_id", user_id);
                    String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);
                    byte[] CmdBuffer = new byte[0];
                    CmdTrans.CreateBSCommBufferFromString(CmdStr, ref CmdBuffer);


                    msqlConn = new SqlConnection(Database._WF_APPLICATION);
                    if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                    msqlConn.Open();

                    String mDevId2 = Device_List.SelectedValue;
                    mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "DELETE_USER", mDevId2, CmdBuffer);

                    Enables(false);


                    System.Threading.Thread.Sleep(3000);
                }
                catch (Exception ex)
                {



                }



            }
        }
        System.Threading.Thread.Sleep(2000);

        string message = "<script> alert('Message: User Delete Successfully')</script>";
        Page.RegisterStartupScript("vv", message);
    }

    protected void btnsetuser_Click(object sender, EventArgs e)
    {






    }




    /// <summary>
    /// Fills the grid from employees whose Cardno1 is longer than 4 characters, with constant
    /// finger, privilege and password columns.
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)
    {

         DataTable dts;

       
            dts = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select empid as Id,'1' as EMachineNumber,cardno as EnrollNumber,'11' as FingerNumber,'0' as Privilige,'0' as pwd, Cardno1 as fpData  from Mst_employee where  len(Cardno1)>4 Order by EnrollNumber");
       
        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.DataSource = dts;
        Grid1.DataBind();
        // Session["language"] is compared by reference, not by string value.
        if (Session["language"] == "Chiness")
        {
            Grid1.EmptyDataText = " 无数据";
        }
        else
        {
            Grid1.EmptyDataText = "No Data Found";
        }

        string message = "<script> alert('Message: Load From Database Complete')</script>";
        Page.RegisterStartupScript("vv", message);


    }

    /// <summary>
    /// The same remote enroll request is sent twice, 1 s apart. A non-numeric id or backup number
    /// throws and shows the prompt.
    /// </summary>
    protected void Button9_Click(object sender, EventArgs e)
    {

        try
        {
            string devid = Device_List.SelectedValue;


        WebSocketLoader.RemoteEnroll(devid, int.Parse(txtcardno.Text.Trim()), int.Parse(cbobackupno.SelectedValue.Trim()), 0);

        System.Threading.Thread.Sleep(1000);

        WebSocketLoader.RemoteEnroll(devid, int.Parse(txtcardno.Text.Trim()), int.Parse(cbobackupno.SelectedValue.Trim()), 0);
        }
        catch (Exception ex)
        {
            string
                  message1 = "<script> alert('Message: Please Enter Enroll ID or Backup Number')</script>";
            Page.RegisterStartupScript("vv", message1);
        }

    }




    protected void Device_List_SelectedIndexChanged(object sender, EventArgs e)
    {

        try
        {
            string mDevId = Device_List.SelectedValue;

            DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(),

                " select  MachineIP,MachineType,MachineNo  from dbo.mst_machineType1  where   MachineIP='" + mDevId.Replace("'", "''") + "'");




            if (dt.Rows.Count > 0)
            {
                LDev_ID.Text = dt.Rows[0]["MachineType"].ToString();
                LDev_Name.Text = dt.Rows[0]["MachineIP"].ToString();

            }

        }
        catch (Exception ed) { }

    }




    /// <summary>
    /// Loads the status row for the device. If the last update is older than 1,800,000,000 ticks,
    /// which is 180 seconds, the device is marked disconnected before its liveness is checked.
    /// </summary>
    private void select_device(string Devicesno)
    {
            Database._WF_APPLICATION=ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        SqlConnection conn = new SqlConnection(Database._WF_APPLICATION);
        conn.Open();
        string sels;

        string mDevId = Devicesno;

        LDev_Name.Text = Device_List.SelectedItem.Text + ":" + Device_List.SelectedItem.Value;

        int okflag = 0;


        sels = "select * from tbl_fkdevice_status where device_id=@device_id";

        SqlCommand lsqlCmd1 = new SqlCommand(sels, conn);
        lsqlCmd1.Parameters.AddWithValue("@device_id", mDevId ?? "");
        SqlDataReader drReturn1; drReturn1 = lsqlCmd1.ExecuteReader();

        DateTime Now = System.DateTime.Now;
        DateTime ConnectedTime, UpdateTime;
        long DiffTime = 0;
        try
        {
            if (drReturn1.HasRows == true)
            {
                if (drReturn1.Read())
                {
                    okflag = 1;

                    LDev_Name.Text = drReturn1.GetString(1);
                    string StatusParamText = drReturn1.GetString(5);
                    JObject StatusParam = JObject.Parse(StatusParamText);
                    UpdateTime = drReturn1.GetDateTime(3);
                    // DateTime ticks are 100 ns units, so 1,800,000,000 ticks equals 180 s.
                    DiffTime = Now.Ticks - UpdateTime.Ticks;
                    UpdateTimeTxt.Text = Convert.ToString(UpdateTime);

                    if (DiffTime > 1800000000)
                    {
                        // The reader must be closed before a second command runs on the same
                        // connection.
                        drReturn1.Close();

                        sels = "UPDATE tbl_fkdevice_status SET connected='0' where device_id='" + (mDevId ?? "").Replace("'", "''") + "'";
                        FKWeb.FKWebTools.ExecuteSimpleCmd(conn, sels);
                        FKWeb.FKWebTools.CheckDeviceLives(conn, StatusImg, UpdateTimeTxt, mDevId);
                        return;
                    }
                }
            }


            if (okflag == 0)
            {
                LDev_ID.Text = mDevId;
                LDev_Name.Text = Device_List.SelectedItem.Text;

            }




            drReturn1.Close();


            FKWeb.FKWebTools.CheckDeviceLives(conn, StatusImg, UpdateTimeTxt, mDevId);




        }
        catch (Exception ex1) { drReturn1.Close(); }

        conn.Close();

    }






    /// <summary>
    /// Refreshes the device panel and then reads tbl_fkdevice_status. A connected value of 1 shows
    /// the online icon and the device buttons, and any other value hides the buttons.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {


         Database._WF_APPLICATION=ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        SqlConnection conn = new SqlConnection(Database._WF_APPLICATION);
        conn.Open();

        select_device(Device_List.SelectedValue);

        String sels = "select connected,last_update_time from tbl_fkdevice_status where device_id=@device_id";

        SqlCommand lsqlCmd1 = new SqlCommand(sels, conn);
        lsqlCmd1.Parameters.AddWithValue("@device_id", Device_List.SelectedValue);
        SqlDataReader drReturn1; drReturn1 = lsqlCmd1.ExecuteReader();

        int status = 1;
        try
        {
            if (drReturn1.HasRows == true)
            {
                if (drReturn1.Read())
                {
                    status = drReturn1.GetInt32(0);


                    if (status == 1)
                    {

                        // Other handlers read the device id from the session once a connection has
                        // been confirmed.
                        Session["dev_id"] = Device_List.SelectedValue;
                        StatusImg.ImageUrl = "~/images/greenon.png";

                  
                        Button3.Visible = true;
                        Button4.Visible = true;
                        
                        devicestatus();

                        Panel2.Visible=false;

                        string
                       message = "<script> alert('Message:  Device Connected Successfully')</script>";
                        Page.RegisterStartupScript("vv", message);

                        Btnadd.Visible = true;

                    }
                    else
                    {
                        Panel2.Visible=false;
                        Button3.Visible = false;
                        Button4.Visible = false;
                        Btnadd.Visible = true;
                        StatusImg.ImageUrl = "~/images/redon.png";

                    }
                }
            }


            drReturn1.Close();
        }
        catch (Exception ex10) { drReturn1.Close(); }

        conn.Close();

    }


    /// <summary>
    /// Queues GET_USER_ID_LIST and records its transaction id in the textbox, the session and
    /// ptransactionid, which Timer_Watch polls.
    /// </summary>
    public void emptyUserListTable(string deviceid)
    {

        msqlConn = new SqlConnection(Database._WF_APPLICATION);
        if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
        msqlConn.Open();


        Session["operation"] = GET_USER_ID_LIST.ToString();
        String CmdTransId = FKWeb.FKWebTools.MakeCmd(msqlConn, "GET_USER_ID_LIST", deviceid, null);


        mTransIdTxt.Text = CmdTransId;
        Session["trans_id"] = CmdTransId;
        ptransactionid = CmdTransId;

    }

    /// <summary>
    /// Column 0 is the display text and column 1 the value, as GetUserList defines them.
    /// </summary>
    private DataRow CreateRow(String Text, String Value, DataTable dt)
    {
        DataRow dr = dt.NewRow();
        dr[0] = Text;
        dr[1] = Value;


        return dr;

    }

    /// <summary>
    /// GetUserList runs twice, one query for each bound list.
    /// </summary>
    public void refresh_page(string deviceid)

    {
        UserList.DataSource = GetUserList(deviceid);
        UserList.DataTextField = "UserName";
        UserList.DataValueField = "UserID";
        DropDownList1.DataSource = GetUserList(deviceid);
        DropDownList1.DataValueField = "UserID";
        DropDownList1.DataTextField = "UserID";
        DropDownList1.DataBind();
        UserList.DataBind();
    }

    /// <summary>
    /// Builds a two-column view of UserName and UserID. Both columns hold user_id, because tbl_user
    /// is read only for distinct ids.
    /// </summary>
    public ICollection GetUserList(String Deviceid)
    {




        string sels;

        String cmdTransId = mTransIdTxt.Text;
        if (cmdTransId.Length == 0)
            cmdTransId = (string)Session["trans_id"];

        msqlConn = new SqlConnection(Database._WF_APPLICATION);
        if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
        msqlConn.Open();

          sels = "select DISTINCT user_id from tbl_user  where dev_id=@dev_id";

        SqlCommand lsqlCmd = new SqlCommand(sels, msqlConn);
        lsqlCmd.Parameters.AddWithValue("@dev_id", Deviceid ?? "");
        SqlDataReader drReturn; drReturn = lsqlCmd.ExecuteReader();

        DataTable dt = new DataTable();

        int i = 0;


        dt.Columns.Add(new DataColumn("UserName", typeof(string)));
        dt.Columns.Add(new DataColumn("UserID", typeof(string)));

        if (drReturn.HasRows == true)
        {
            while (drReturn.Read())
            {
                i++;
                dt.Rows.Add(CreateRow(drReturn.GetString(0), drReturn.GetString(0), dt));
            }
        }

        drReturn.Close();

        return new DataView(dt);
    }

    protected void Button11_Click(object sender, EventArgs e)
    {

        // These models take card uploads as SET_USER_INFO commands built from TblEnroll, one row
        // at a time. Any other model goes through the websocket path further down.
        if (LDev_ID.Text.Trim() == "New FaceId 401" || LDev_ID.Text.Trim() == "RS-9" || LDev_ID.Text.Trim() == "Pro-1400" || LDev_ID.Text.Trim() == "Pro-1400T" || LDev_ID.Text.Trim() == "Pro-1100")
        {
            string mDevId = Device_List.SelectedValue;
            String findid = mDevId;


            foreach (GridViewRow row in Grid1.Rows)
            {
                CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

                if (chkbox.Checked)
                {


                    try
                    {


                        try
                        {


                            Session["operation"] = SET_USER_INFO;



                            JObject CmdParam = new JObject();
                            JArray EnrollDataArray = new JArray();


                            FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();

                            String Password1 = Password.Text;
                            String CardNum1 = CardNum.Text;

                            int nEnrollDataIndex = 1;





                            int ider = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                            SqlConnection conn = new SqlConnection(Session["con"].ToString());
                            SqlDataAdapter adpter = new SqlDataAdapter("select * from TblEnroll  where id=" + ider + " and   DeviceModel='Pafis'", conn);
                            DataSet ds = new DataSet();
                            adpter.Fill(ds, "s");




                            // getdata has to run before the command is built, because it fills the
                            // shared photo, finger and face buffers read below.
                            getdata((byte[])ds.Tables["s"].Rows[0]["user_Data"], findid, ds.Tables["s"].Rows[0]["enrollnumber"].ToString());


                            String CardNumx = ds.Tables["s"].Rows[0]["enrollnumber"].ToString();



                            String sUserID = CardNumx;
                            String sUserName = UserName.Text;

                            String sUserPriv = UserPriv.SelectedItem.Text;
                            UserPhoto.ImageUrl = ".\\photo\\" + findid + "_" + CardNumx + ".jpg";




                            // If the employee exists, the employee name is sent and the stored
                            // card number replaces the one typed in. Otherwise the user id doubles
                            // as the name.
                            DataTable dts = Database.ExecuteTextDataTable(Session["con"].ToString(), "select  empname,cardno1    from  mst_employee  where cardno=" + Convert.ToInt64(CardNumx));


                            CmdParam.Add("user_id", CardNumx);


                            if (dts.Rows.Count > 0)
                            {
                                CmdParam.Add("user_name",
                               dts.Rows[0]["empname"].ToString());

                                CardNum1 = dts.Rows[0]["cardno1"].ToString();
                            }
                            else
                            {
                                CmdParam.Add("user_name", CardNumx);
                            }








                            CmdParam.Add("user_privilege", sUserPriv);
                            if (FKWeb.FKWebTools.mPhoto.Length > 0)
                            {
                                CmdParam.Add("user_photo",
                                FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                            }
                            for (int i = 0; i <= FKWeb.FKWebTools.BACKUP_FP_9; i++)
                            {
                                if (FKWeb.FKWebTools.mFinger[i].Length > 0)
                                {
                                    JObject EnrollData = new JObject();
                                    EnrollData.Add("backup_number", i);
                                    EnrollData.Add("enroll_data",
                                    FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                                    EnrollDataArray.Add(EnrollData);
                                }
                            }
                            if (Password1.Length > 0)
                            {
                                JObject EnrollData = new JObject();
                                EnrollData.Add("backup_number",
                                FKWeb.FKWebTools.BACKUP_PSW);
                                EnrollData.Add("enroll_data",
                                FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                                EnrollDataArray.Add(EnrollData);
                            }
                            if (CardNum1.Length > 0)
                            {
                                JObject EnrollData = new JObject();
                                EnrollData.Add("backup_number",
                                FKWeb.FKWebTools.BACKUP_CARD);
                                EnrollData.Add("enroll_data",
                                FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                                EnrollDataArray.Add(EnrollData);
                            }
                            if (FKWeb.FKWebTools.mFace.Length > 0)
                            {
                                JObject EnrollData = new JObject();
                                EnrollData.Add("backup_number",
                                FKWeb.FKWebTools.BACKUP_FACE);
                                EnrollData.Add("enroll_data",
                                FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                                EnrollDataArray.Add(EnrollData);
                            }

                            CmdParam.Add("enroll_data_array", EnrollDataArray);

                            String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);


                            byte[] bytIndex = new byte[0];
                            byte[] CmdBuffer = new byte[0];

                            if (FKWeb.FKWebTools.mPhoto.Length > 0)
                            {
                                FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                                FKWeb.FKWebTools.mPhoto);
                            }
                            for (int i = 0; i <= FKWeb.FKWebTools.BACKUP_FP_9; i++)
                            {
                                if (FKWeb.FKWebTools.mFinger[i].Length > 0)
                                {
                                    FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                                      FKWeb.FKWebTools.mFinger[i]);
                                }
                            }
                            if (Password1.Length > 0)
                            {
                                byte[] bytPassword = new byte[0];
                                CmdTrans.CreateBSCommBufferFromString(Password1, ref bytPassword);
                                FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytPassword);
                            }
                            if (CardNum1.Length > 0)
                            {
                                byte[] bytCardNum = new byte[0];
                                CmdTrans.CreateBSCommBufferFromString(CardNum1, ref bytCardNum);
                                FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytCardNum);
                            }
                            if (FKWeb.FKWebTools.mFace.Length > 0)
                            {
                                FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                                  FKWeb.FKWebTools.mFace);
                            }
                            CmdTrans.CreateBSCommBufferFromString(CmdStr, ref CmdBuffer);
                            FKWeb.FKWebTools.ConcateByteArray(ref CmdBuffer, bytIndex);

                            msqlConn = new SqlConnection(Database._WF_APPLICATION);
                            if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                            msqlConn.Open();

                            mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId, CmdBuffer);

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

                    // Waits for each command to finish, with a poll every 3 s and a limit of about
                    // 26 polls, roughly 78 s, before moving to the next row.
                    int delay_count = 0, end = 0;
                    do
                    {
                        try
                        {
                            SqlCommand lsqlCmd;


                            String cmdTransId = mTransIdTxt.Text;
                            if (cmdTransId.Length == 0)
                                try
                                {
                                    cmdTransId = (string)Session["trans_id"];
                                    // Returning here leaves the handler without showing the final
                                    // alert.
                                    if (cmdTransId.Length == 0) return;
                                }
                                catch (Exception er)
                                {

                                }

                            string sels = "select status from tbl_fkcmd_trans where trans_id=@trans_id";

                            lsqlCmd = new SqlCommand(sels, msqlConn);
                            lsqlCmd.Parameters.AddWithValue("@trans_id", cmdTransId ?? "");
                            SqlDataReader drReturn; drReturn = lsqlCmd.ExecuteReader();

                            try
                            {
                                if (drReturn.HasRows == true)
                                {
                                    if (drReturn.Read())
                                    {


                                        if ((drReturn.GetString(0) == "RESULT") || drReturn.GetString(0) == "CANCELLED")
                                        {
                                            StatusTxt.Text = drReturn.GetString(0) + " : OK!";
                                            Enables(true);
                                            end = 1;


                                            // Session["operation"] is sometimes stored as an int
                                            // and sometimes as a string. When it holds a string,
                                            // this cast throws and the outer catch ends the wait.
                                            if (((int)Session["operation"]) == GET_USER_INFO)
                                            {

                                                drReturn.Close();

                                            }

                                            if (((int)Session["operation"]) == GET_USER_LIST)
                                            {
                                                drReturn.Close();



                                                string selDevId = Device_List.SelectedValue;
                                                refresh_page(selDevId);

                                                end = 1;

                                            }

                                        }
                                        else
                                        {

                                            StatusTxt.Text = "       Device Status: " + drReturn.GetString(0) + "&nbsp;&nbsp;&nbsp; Current Time :" + System.DateTime.Now.ToString("HH:mm:ss tt");
                                        }
                                    }

                                    drReturn.Close();
                                }
                            }


                            catch (Exception ex5)
                            {
                                StatusTxt.Text += ex5.ToString();
                                drReturn.Close();
                                end = 1;

                            }

                        }
                        catch (Exception ex4)
                        {
                            end = 1;
                            StatusTxt.Text = ex4.ToString();
                        }
                        System.Threading.Thread.Sleep(3000);

                        if (delay_count == 25)
                        {
                            delay_count = 0;
                            end = 1;
                        }
                        delay_count++;

                    } while (end != 1);

                }

            }


           



            string message = "<script> alert('Message: Card  Data upload')</script>";
            Page.RegisterStartupScript("vv", message);
            return;





        }




         Database.tempconstr = Session["con"].ToString();

     

        String mDevIds = Device_List.SelectedValue;






        Database.result2 = -1;
        Database.result1 = 0;





        DataTable dtCollections1 = new DataTable();

        dtCollections1.TableName = "dtp";

        dtCollections1.Columns.Add(new DataColumn("EnrollNumber", System.Type.GetType("System.String")));
        dtCollections1.Columns.Add(new DataColumn("FingerNumber", System.Type.GetType("System.String")));
        dtCollections1.Columns.Add(new DataColumn("pwd", System.Type.GetType("System.String")));
        dtCollections1.Columns.Add(new DataColumn("Privilige", System.Type.GetType("System.String")));
        dtCollections1.Columns.Add(new DataColumn("fpData", System.Type.GetType("System.String")));





        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {



                // Rows are collected only while the device has a live websocket session. If there
                // is none, the list stays empty and the send loop ends at once.
                SuperWebSocket.WebSocketSession _websocket = WebSocketLoader.GetSessionByID(mDevIds);
                if (_websocket != null)
                {
                    int di = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                    DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select empid as Id,'1' as EMachineNumber,cardno as EnrollNumber,'11' as FingerNumber,'0' as Privilige,'0' as pwd, Cardno1 as fpData  from Mst_employee where  len(Cardno1)>4  and  empid=" + di);

                    DataRow dr1 = dtCollections1.NewRow();
                    // FingerNumber, pwd and Privilige come from the query as the constants "11",
                    // "0" and "0", so every card is sent with those values.
                    dr1["EnrollNumber"] = dt.Rows[0]["EnrollNumber"].ToString();
                    dr1["FingerNumber"] = dt.Rows[0]["FingerNumber"].ToString();
                    dr1["pwd"] = dt.Rows[0]["pwd"].ToString();
                    dr1["Privilige"] = dt.Rows[0]["Privilige"].ToString();

                    dr1["fpData"] = dt.Rows[0]["FpData"].ToString();




                    dtCollections1.Rows.Add(dr1);


                }
            }




        }
        System.Threading.Thread.Sleep(2000);

        Database.result1 = 0;
        int resend_count = 0;

        // Sends one employee record at a time. result1 is the current row and result2 the row
        // already sent. The loop moves on only when result1 changes, which is code outside this
        // page. After 15 s with no progress, result2 is reset and the same row is sent again. The
        // second time 15 s pass without an acknowledgement, the upload ends.
        while (Database.result1 <= dtCollections1.Rows.Count - 1)
        {

           





            if (Database.result1 != Database.result2)
            {

                Database.result2 = Database.result1;







                DateTime Nows = System.DateTime.Now;

               // Only the time of day is kept, so the 15-second retry check breaks when the clock
               // passes midnight.
               Database.tcp = TimeSpan.Parse(Nows.ToString("HH:mm:ss"));

                 int usPr = 0;
                 try
                 {
                      usPr = int.Parse(dtCollections1.Rows[Database.result1]["Privilige"].ToString());
                 }
                 catch (Exception ex1)
                 {

                 }

                   WebSocketLoader.setuserinfo(mDevIds, int.Parse(dtCollections1.Rows[Database.result1]["EnrollNumber"].ToString()), "", int.Parse(dtCollections1.Rows[Database.result1]["FingerNumber"].ToString()),usPr , int.Parse(dtCollections1.Rows[Database.result1]["pwd"].ToString()), dtCollections1.Rows[Database.result1]["FpData"].ToString());

            }




            TimeSpan diff = TimeSpan.Parse(System.DateTime.Now.ToString("HH:mm:ss")).Subtract(Database.tcp);




            // TimeSpan.Seconds is only the seconds component from 0 to 59, not the total. A delay
            // of 1 min 10 s therefore reads as 10.
            if (diff.Seconds > 15)
            {
                Database.result2 = -1;
                resend_count++;
            }
            if (resend_count == 2)
            {
                break;
            }
            System.Threading.Thread.Sleep(100);



        }

        System.Threading.Thread.Sleep(2000);




        WebSocketLoader.enabledevice(mDevIds);





        string message1 = "<script> alert('Message: Card  Data upload')</script>";
        Page.RegisterStartupScript("vv", message1);
    }





    /// <summary>
    /// Re-sends the checked users with privilege text "MANAGER". The query also filters on
    /// DeviceModel in tbl_realtime_enroll_data.
    /// </summary>
    protected void Button12_Click(object sender, EventArgs e)
    {
        string mDevId = Device_List.SelectedValue;



        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {


                try
                {

                    Session["operation"] = SET_USER_INFO;



                    JObject CmdParam = new JObject();
                    JArray EnrollDataArray = new JArray();


                    FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();

                    String Password1 = Password.Text;
                    String CardNum1 = CardNum.Text;

                    int nEnrollDataIndex = 1;





                    int ider = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                    SqlConnection conn = new SqlConnection(Session["con"].ToString());
                    SqlDataAdapter adpter = new SqlDataAdapter("select user_Data,user_id as enrollnumber   from  tbl_realtime_enroll_data  where id=" + ider + " and   DeviceModel='Pafis'", conn);
                    DataSet ds = new DataSet();
                    adpter.Fill(ds, "s");




                    getdata((byte[])ds.Tables["s"].Rows[0]["user_Data"], mDevId, ds.Tables["s"].Rows[0]["enrollnumber"].ToString());



                    String mCmdParamText;
                    byte[] bytParam = new byte[0];

                    CmdTrans.GetStringAndBinaryFromBSCommBuffer((byte[])ds.Tables["s"].Rows[0]["user_Data"], out mCmdParamText, out bytParam);

                    JObject CmdParam1;
                    CmdParam1 = JObject.Parse(mCmdParamText);


                    UserID.Text = CmdParam1["user_id"].ToString();
                    UserName.Text = CmdParam1["user_name"].ToString();


                    String sUserID = UserID.Text;
                    String sUserName = UserName.Text;
                    UserPriv.SelectedIndex = UserPriv.Items.IndexOf(UserPriv.Items.FindByText("MANAGER"));


                    String sUserPriv = UserPriv.SelectedItem.Text;


                    CmdParam.Add("user_id", sUserID);
                    CmdParam.Add("user_name", sUserName);
                    CmdParam.Add("user_privilege", sUserPriv);




                    if (FKWeb.FKWebTools.mPhoto.Length > 0)
                    {
                        CmdParam.Add("user_photo", FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                    }


                    for (int i = 0; i <= FKWeb.FKWebTools.BACKUP_FP_9; i++)
                    {
                        if (FKWeb.FKWebTools.mFinger[i].Length > 0)
                        {
                            JObject EnrollData = new JObject();
                            EnrollData.Add("backup_number", i);
                            EnrollData.Add("enroll_data",
                            FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                            EnrollDataArray.Add(EnrollData);
                        }
                    }



                    if (Password1.Length > 0)
                    {
                        JObject EnrollData = new JObject();
                        EnrollData.Add("backup_number",
                        FKWeb.FKWebTools.BACKUP_PSW);
                        EnrollData.Add("enroll_data",
                        FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                        EnrollDataArray.Add(EnrollData);
                    }

                    if (CardNum1.Length > 0)
                    {
                        JObject EnrollData = new JObject();
                        EnrollData.Add("backup_number",
                        FKWeb.FKWebTools.BACKUP_CARD);
                        EnrollData.Add("enroll_data",
                        FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                        EnrollDataArray.Add(EnrollData);
                    }

                    if (FKWeb.FKWebTools.mFace.Length > 0)
                    {
                        JObject EnrollData = new JObject();
                        EnrollData.Add("backup_number",
                        FKWeb.FKWebTools.BACKUP_FACE);
                        EnrollData.Add("enroll_data",
                        FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                        EnrollDataArray.Add(EnrollData);
                    }



                    // 사용자 등록 정보 JSON 객체를 생성
                    CmdParam.Add("enroll_data_array", EnrollDataArray);

                    String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);

                    // 이진 인덱스, 인식 데이터 바이트열 생성
                    byte[] bytIndex = new byte[0];
                    byte[] CmdBuffer = new byte[0];

                    if (FKWeb.FKWebTools.mPhoto.Length > 0)
                    {
                        FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                        FKWeb.FKWebTools.mPhoto);
                    }


                    for (int i = 0; i <= FKWeb.FKWebTools.BACKUP_FP_9; i++)
                    {
                        if (FKWeb.FKWebTools.mFinger[i].Length > 0)
                        {
                            FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                              FKWeb.FKWebTools.mFinger[i]);
                        }
                    }


                    if (Password1.Length > 0)
                    {
                        byte[] bytPassword = new byte[0];
                        CmdTrans.CreateBSCommBufferFromString(Password1, ref bytPassword);
                        FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytPassword);
                    }


                    if (CardNum1.Length > 0)
                    {
                        byte[] bytCardNum = new byte[0];
                        CmdTrans.CreateBSCommBufferFromString(CardNum1, ref bytCardNum);
                        FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytCardNum);
                    }

                    if (FKWeb.FKWebTools.mFace.Length > 0)
                    {
                        FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                          FKWeb.FKWebTools.mFace);
                    }

                    CmdTrans.CreateBSCommBufferFromString(CmdStr, ref CmdBuffer);
                    FKWeb.FKWebTools.ConcateByteArray(ref CmdBuffer, bytIndex);


                    msqlConn = new SqlConnection(Database._WF_APPLICATION);
                    if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                    msqlConn.Open();

                    mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId, CmdBuffer);

                    Enables(false);
                }
                catch (Exception ex)
                {
                    StatusTxt.Text = ex.ToString();
                }




            }
            // This wait runs once for every grid row.
            System.Threading.Thread.Sleep(5000);
        }
        string message = "<script> alert('Message: Admin Set Successfully')</script>";
        Page.RegisterStartupScript("vv", message);
    }

    /// <summary>
    /// Polls the command table for the pending transaction. On a GET_USER_INFO result it stores the
    /// user and asks for the next id. On a GET_USER_ID_LIST result it refreshes the id list and
    /// stops.
    /// </summary>
    protected void Timer_Watch(object sender, EventArgs e)
    {
           SqlConnection msqlConn = new SqlConnection(ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString);

          if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
          msqlConn.Open();

           SqlCommand lsqlCmd;
           String cmdTransId = mTransIdTxt.Text;
          
         // ptransactionid always overrides the textbox value. Session["trans_id"] is used only
         // when ptransactionid is empty.
         cmdTransId = ptransactionid;
         if (cmdTransId.Length == 0)
         {
             cmdTransId = (string)Session["trans_id"];
             
                 if ((string)Session["trans_id"] == null)
                     return;
         }
           

           string sels = "select status,cmd_code from tbl_fkcmd_trans where trans_id=@trans_id";

         lsqlCmd = new SqlCommand(sels, msqlConn);
         lsqlCmd.Parameters.AddWithValue("@trans_id", ptransactionid ?? "");
           SqlDataReader drReturn; 
           drReturn = lsqlCmd.ExecuteReader();

          try
           {
                if (drReturn.HasRows)
               {
                    if (drReturn.Read())
                   {


                       if ((drReturn.GetString(0) == "RESULT") || (drReturn.GetString(0) == "CANCELLED"))
                       {
                          StatusTxt.Text = drReturn.GetString(0) + " : OK!";
                            // The timer is stopped while the reply is stored and then started
                            // again. This keeps a tick that arrives mid-way from handling the same
                            // transaction twice.
                            Timer.Enabled = false;

                          if (drReturn.GetString(1) == "GET_USER_INFO") //get_user_info
                          {
                               Timer.Enabled = false;


                            DisplayUserInfo(Device_List.SelectedValue,DropDownList1.Items[recordcount].Value, ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString);
                               
                               
                               Timer.Enabled=true;
                              
                          


                               try
                              {
                                  Label16.Text = "User :" + DropDownList1.Items[recordcount].Value + " download";
                                  // Moving past the last item makes SelectedIndex or the indexer
                                  // throw. That exception ends the download and shows the total
                                  // count.
                                  recordcount++;
                                DropDownList1.SelectedIndex = recordcount;
                                  getuserid(recordcount);
                                 }
                               catch (Exception ex1)
                               {
                                      Label16.Text ="Total : "+ DropDownList1.Items.Count.ToString() +" Record Download";
                                    Timer.Enabled = false;
                                    return;
                                }

                            }

                          // refresh_page reads tbl_user for the device, so the reader has to be
                          // closed before the list is rebuilt on this connection.
                          if (drReturn.GetString(1) == "GET_USER_ID_LIST")
                          {
                               drReturn.Close();
                                refresh_page(Device_List.SelectedValue);

                                Timer.Enabled = false;
                                Label16.Text = "GET_USER_LIST Download Complete";
                                Timer.Enabled = false;
                                return;
                                                               
                          }

                      }
                      else
                      {

                          // Any state other than RESULT or CANCELLED is shown as progress, and the
                          // timer keeps polling.
                          Label16.Text = "       Device Status: " + drReturn.GetString(0) + "&nbsp;&nbsp;&nbsp; Current Time :" + System.DateTime.Now.ToString("HH:mm:ss tt");
                      }
                  }

                   drReturn.Close();
              }
           }

         
             catch(Exception ex5)
           {
               StatusTxt.Text+=ex5.ToString();
               drReturn.Close();
              Timer.Enabled=false;
               return;
           }
           




           UserPhoto.ImageUrl = ".\\photo\\" + mDevId + "_" + UserID.Text + ".jpg";

       }

     /// <summary>
     /// Clears the stored id list for the selected device and then requests a fresh one.
     /// Timer_Watch fills the list when the device answers.
     /// </summary>
     protected void Button8_Click1(object sender, EventArgs e)
    {


        Timer.Enabled = true;

         Session["operation"] = GET_USER_LIST.ToString();

            Database._WF_APPLICATION=ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;



        // The old rows are removed first so the refreshed list holds only ids that the device
        // reports now.
        Database.ExecuteText(Database._WF_APPLICATION, "delete from  tbl_user  where  dev_id='" + Device_List.SelectedValue.Replace("'", "''") + "'");






        emptyUserListTable(Device_List.SelectedValue);



     

    }
    /// <summary>
    /// Re-sends each checked stored user. The name comes from mst_employee by card number, falling
    /// back to the user id, and the privilege is the last one decoded into sUserPriv1.
    /// </summary>
    protected void Button9_Click1(object sender, EventArgs e)
    {
        
        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {
                try
                {
                    UserPhoto.ImageUrl = null;
                }
                catch (Exception ex)
                { }

                try
                {
                try
                {



                    string constr = Session["con"].ToString();
                    SqlConnection conn = new SqlConnection(constr);
                    conn.Open();
                    int ider = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                    SqlDataAdapter adpter = new SqlDataAdapter(" select  user_id,user_data  from tbl_realtime_enroll_data  where id=" + ider + " ", conn);
                    DataSet ds = new DataSet();
                    adpter.Fill(ds, "s");
                    conn.Close();


                    if (ds.Tables[0].Rows.Count > 0)

                    {

                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            Password.Text = "";
                            CardNum.Text = "";
                            UserName.Text = "";

                            // Rows[0] is used on every pass, but the query selects by id, so there
                            // is at most one row.
                            string user_id = ds.Tables[0].Rows[0]["user_id"].ToString();

                            Session["operation"] = SET_USER_INFO.ToString();

                            JObject CmdParam = new JObject();
                            JArray EnrollDataArray = new JArray();
                            FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();

                            String Password1 = "";
                            String CardNum1 = "";

                            int nEnrollDataIndex = 1;


                            getdata((byte[])ds.Tables[0].Rows[0]["user_data"], Device_List.SelectedValue, user_id);







                            String sUserName = "";
                            String sUserID = user_id;
                            String sUserPriv = "User";




                            // Unlike Button5_Click, this takes the password and card that getdata
                            // decoded into the form.
                            Password1 = Password.Text;
                            CardNum1 = CardNum.Text;

                          


                           // A privilege of one character or less keeps the default "User".
                           if (sUserPriv1.Length > 1)
                            {
                                sUserPriv = sUserPriv1;
                            }







                          


                            CmdParam.Add("user_id", sUserID);

                            try
                            {
                                DataTable dtss = Database.ExecuteTextDataTable(Session["con"].ToString(), " Select empname  from  mst_employee  where cast(cardno as int)='" + user_id.Replace("'", "''") + "'");
                                sUserName = user_id;
                                if (dtss.Rows.Count > 0)
                                {

                                    sUserName = dtss.Rows[0]["empname"].ToString();
                                }
                            }
                            catch (Exception er)
                            {
                                sUserName = user_id.ToString();
                            }

                            CmdParam.Add("user_name", sUserName);
                            CmdParam.Add("user_privilege", sUserPriv);




                            if (FKWeb.FKWebTools.mPhoto.Length > 0)
                            {
                                CmdParam.Add("user_photo",
                                FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                            }
                            try
                            {
                                for (int i1 = 0; i1 <= FKWeb.FKWebTools.BACKUP_FP_9; i1++)
                                {
                                    if (FKWeb.FKWebTools.mFinger[i1].Length > 0)
                                    {
                                        JObject EnrollData = new JObject();
                                        EnrollData.Add("backup_number", i1);
                                        EnrollData.Add("enroll_data",
                                        FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                                        EnrollDataArray.Add(EnrollData);
                                    }
                                }
                            }
                            catch (Exception ex3)
                            { }
                            if (Password1.Length > 0)
                            {
                                JObject EnrollData = new JObject();
                                EnrollData.Add("backup_number",
                                FKWeb.FKWebTools.BACKUP_PSW);
                                EnrollData.Add("enroll_data",
                                FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                                EnrollDataArray.Add(EnrollData);
                            }
                            if (CardNum1.Length > 0)
                            {
                                JObject EnrollData = new JObject();
                                EnrollData.Add("backup_number",
                                FKWeb.FKWebTools.BACKUP_CARD);
                                EnrollData.Add("enroll_data",
                                FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                                EnrollDataArray.Add(EnrollData);
                            }



                            if (FKWeb.FKWebTools.mFace.Length > 0)
                            {
                                JObject EnrollData = new JObject();
                                EnrollData.Add("backup_number",
                                FKWeb.FKWebTools.BACKUP_FACE);
                                EnrollData.Add("enroll_data",
                                FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                                EnrollDataArray.Add(EnrollData);
                            }

                            CmdParam.Add("enroll_data_array", EnrollDataArray);

                            String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);


                            byte[] bytIndex = new byte[0];
                            byte[] CmdBuffer = new byte[0];

                            if (FKWeb.FKWebTools.mPhoto.Length > 0)
                            {
                                FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                                FKWeb.FKWebTools.mPhoto);
                            }
                            try
                            {
                                for (int i1 = 0; i1 <= FKWeb.FKWebTools.BACKUP_FP_9; i1++)
                                {
                                    if (FKWeb.FKWebTools.mFinger[i1].Length > 0)
                                    {
                                        FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                                          FKWeb.FKWebTools.mFinger[i1]);
                                    }
                                }
                            }
                            catch (Exception ex1)
                            { }


                            if (Password1.Length > 0)
                            {
                                byte[] bytPassword = new byte[0];
                                CreateBSCommBufferFromString(Password1, out bytPassword);
                                FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytPassword);
                            }
                            if (CardNum1.Length > 0)
                            {
                                byte[] bytCardNum = new byte[0];
                                CreateBSCommBufferFromString(CardNum1, out bytCardNum);
                                FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytCardNum);
                            }
                            if (FKWeb.FKWebTools.mFace.Length > 0)
                            {
                                FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                                  FKWeb.FKWebTools.mFace);
                            }
                            CreateBSCommBufferFromString(CmdStr, out CmdBuffer);
                            FKWeb.FKWebTools.ConcateByteArray(ref CmdBuffer, bytIndex);

                            msqlConn = new SqlConnection(Database._WF_APPLICATION);
                            if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                            msqlConn.Open();

                            // The form is cleared so the next checked row does not pick up these
                            // values.
                            Password.Text = "";
                            CardNum.Text = "";
                            UserName.Text = "";

                            String mDevId = Device_List.SelectedValue;
                            mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId, CmdBuffer);

                            System.Threading.Thread.Sleep(3000);




                        }
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(ex.ToString());
                }
                }
                catch (Exception ex2)
                {
                    Response.Write(ex2.ToString());
                    Response.Close();
                    return;
                }
            }




        }
    }
    /// <summary>
    /// Applies CheckBox3 to every device checkbox in Gridstatus, which picks the targets for
    /// EnableUserFunc.
    /// </summary>
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked == true)
        {
            foreach (GridViewRow gtv in Gridstatus.Rows)
            {

                CheckBox chkbox = (CheckBox)gtv.FindControl("CheckBox2");
                chkbox.Checked = true;
            }

        }
        else
        {
            foreach (GridViewRow gtv in Gridstatus.Rows)
            {

                CheckBox chkbox = (CheckBox)gtv.FindControl("CheckBox2");

                chkbox.Checked = false;
            }
        }
    }

    protected void btnviewphoto_Click(object sender, EventArgs e)
    {

    }


    protected void btnref_Click(object sender, EventArgs e)
    {

        devicestatus();


    }



    /// <summary>
    /// Runs the same decode and build steps as Button9_Click1, but never calls MakeCmd, so nothing
    /// is sent to the device.
    /// </summary>
    protected void btnshowfromDB_Click(object sender, EventArgs e)
    {



        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {
                try
                {
                    UserPhoto.ImageUrl = null;
                }

                catch (Exception ex)
                { }
                try
                {
                try
                {



                    string constr = Session["con"].ToString();
                    SqlConnection conn = new SqlConnection(constr);
                    conn.Open();

                    int ider = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                    SqlDataAdapter adpter = new SqlDataAdapter(" select  user_id,user_data  from tbl_realtime_enroll_data  where id=" + ider + " ", conn);
                    DataSet ds = new DataSet();
                    adpter.Fill(ds, "s");
                    conn.Close();


                    if (ds.Tables[0].Rows.Count > 0)

                    {

                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            Password.Text = "";
                            CardNum.Text = "";
                            UserName.Text = "";

                            string user_id = ds.Tables[0].Rows[0]["user_id"].ToString();

                            Session["operation"] = SET_USER_INFO.ToString();

                            JObject CmdParam = new JObject();
                            JArray EnrollDataArray = new JArray();
                            FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();

                            String Password1 = "";
                            String CardNum1 = "";

                            int nEnrollDataIndex = 1;


                            getdata((byte[])ds.Tables[0].Rows[0]["user_data"], Device_List.SelectedValue, user_id);








                            String sUserName = "";
                            String sUserID = user_id;
                            String sUserPriv = "User";



                            CmdParam.Add("user_id", sUserID);







                            try
                            {
                                DataTable dtss = Database.ExecuteTextDataTable(Session["con"].ToString(), " Select empname  from  mst_employee  where cast(cardno as int)='" + user_id.Replace("'", "''") + "'");
                                sUserName = user_id;
                                if (dtss.Rows.Count > 0)
                                {

                                    sUserName = dtss.Rows[0]["empname"].ToString();
                                }
                            }
                            catch (Exception er)
                            {

                            }




                            CmdParam.Add("user_name", sUserName);
                            CmdParam.Add("user_privilege", sUserPriv);




                            if (FKWeb.FKWebTools.mPhoto.Length > 0)
                            {
                                CmdParam.Add("user_photo",
                                FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                            }
                            try
                            {
                                for (int i1 = 0; i1 <= FKWeb.FKWebTools.BACKUP_FP_9; i1++)
                                {
                                    if (FKWeb.FKWebTools.mFinger[i1].Length > 0)
                                    {
                                        JObject EnrollData = new JObject();
                                        EnrollData.Add("backup_number", i1);
                                        EnrollData.Add("enroll_data",
                                        FKWeb.FKWebTools.GetBinIndexString(nEnrollDataIndex++));
                                        EnrollDataArray.Add(EnrollData);
                                    }
                                }
                            }
                            catch (Exception ex3)
                            { }
                            if (Password1.Length > 0)
                            {
                                JObject EnrollData = new JObject();
                                EnrollData.Add("backup_number",
                                FKWeb.FKWebTools1.BACKUP_PSW);
                                EnrollData.Add("enroll_data",
                                FKWeb.FKWebTools1.GetBinIndexString(nEnrollDataIndex++));
                                EnrollDataArray.Add(EnrollData);
                            }
                            if (CardNum1.Length > 0)
                            {
                                JObject EnrollData = new JObject();
                                EnrollData.Add("backup_number",
                                FKWeb.FKWebTools1.BACKUP_CARD);
                                EnrollData.Add("enroll_data",
                                FKWeb.FKWebTools1.GetBinIndexString(nEnrollDataIndex++));
                                EnrollDataArray.Add(EnrollData);
                            }



                            if (FKWeb.FKWebTools.mFace.Length > 0)
                            {
                                JObject EnrollData = new JObject();
                                EnrollData.Add("backup_number",
                                FKWeb.FKWebTools1.BACKUP_FACE);
                                EnrollData.Add("enroll_data",
                                FKWeb.FKWebTools1.GetBinIndexString(nEnrollDataIndex++));
                                EnrollDataArray.Add(EnrollData);
                            }

                            CmdParam.Add("enroll_data_array", EnrollDataArray);

                            String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);


                            byte[] bytIndex = new byte[0];
                            byte[] CmdBuffer = new byte[0];

                            if (FKWeb.FKWebTools.mPhoto.Length > 0)
                            {
                                FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                                FKWeb.FKWebTools.mPhoto);
                            }
                            try
                            {
                                for (int i1 = 0; i1 <= FKWeb.FKWebTools.BACKUP_FP_9; i1++)
                                {
                                    if (FKWeb.FKWebTools.mFinger[i1].Length > 0)
                                    {
                                        FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                                          FKWeb.FKWebTools.mFinger[i1]);
                                    }
                                }
                            }
                            catch (Exception ex1)
                            { }


                            if (Password1.Length > 0)
                            {
                                byte[] bytPassword = new byte[0];
                                CreateBSCommBufferFromString(Password1, out bytPassword);
                                FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytPassword);
                            }
                            if (CardNum1.Length > 0)
                            {
                                byte[] bytCardNum = new byte[0];
                                CreateBSCommBufferFromString(CardNum1, out bytCardNum);
                                FKWeb.FKWebTools.ConcateByteArray(ref bytIndex, bytCardNum);
                            }
                            if (FKWeb.FKWebTools.mFace.Length > 0)
                            {
                                FKWeb.FKWebTools.AppendBinaryData(ref bytIndex,
                                  FKWeb.FKWebTools.mFace);
                            }
                            CreateBSCommBufferFromString(CmdStr, out CmdBuffer);
                            FKWeb.FKWebTools.ConcateByteArray(ref CmdBuffer, bytIndex);

                        }
                    }
                }
                catch (Exception ex)
                {
                }
                }
                catch (Exception ex2)
                {
                    Response.Write(ex2.ToString());
                    Response.Close();
                    return;
                }
            }




        }











 

    }
    /// <summary>
    /// Sends ENABLE_USER with enable_flag "OFF" for each checked user to the selected device.
    /// </summary>
    protected void Btndisableuser_Click(object sender, EventArgs e)
    {


         Database.tempconstr = Session["con"].ToString();
        String mDevId = Device_List.SelectedValue;


        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {
                int di = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                DataTable dtm = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select  user_id  from tbl_realtime_enroll_data where id=" + di);

                try
                {
                    bool bFlag = false;
                    Session["operation"] = ENABLE_USER;

                    string user_id = dtm.Rows[0]["user_id"].ToString();
                    String enable_flag;
                    if (bFlag == true) enable_flag = "ON";
                    else enable_flag = "OFF";
                    FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();
                    JObject CmdParam = new JObject();
                    CmdParam.Add("user_id", user_id);
                    CmdParam.Add("enable_flag", enable_flag);
                    String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);
                    //  텍스트 스트링을 CmdBuffer 변환
                    byte[] CmdBuffer = new byte[0];
                    CmdTrans.CreateBSCommBufferFromString(CmdStr, ref CmdBuffer);


                    msqlConn = new SqlConnection(Database._WF_APPLICATION);
                    if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                    msqlConn.Open();


                    msqlConn = new SqlConnection(Database._WF_APPLICATION);
                    if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                    msqlConn.Open();

                    string mDevvid = Device_List.SelectedValue;


                    mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "ENABLE_USER", mDevvid, CmdBuffer);

                    Enables(false);
                    System.Threading.Thread.Sleep(3000);

                }
                catch (Exception ex)
                {



                }



            }
        }
        System.Threading.Thread.Sleep(2000);

        string message = "<script> alert('Message: User Disable Successfully')</script>";
        Page.RegisterStartupScript("vv", message);





    }

    /// <summary>
    /// Sends ENABLE_USER with "ON" and also sets WeekTimeZone5 to 1 for the matching employee.
    /// Convert.ToInt64 throws for a non-numeric id, and the catch then skips that row.
    /// </summary>
    protected void btnenableuser_Click(object sender, EventArgs e)
    {



         Database.tempconstr = Session["con"].ToString();

      

        String mDevId = Device_List.SelectedValue;


        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {
                int di = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                DataTable dtm = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select  user_id  from tbl_realtime_enroll_data where id=" + di);

                try
                {
                    bool bFlag = true;
                    Session["operation"] = ENABLE_USER;

                    string user_id = dtm.Rows[0]["user_id"].ToString();
                    String enable_flag;
                    if (bFlag == true) enable_flag = "ON";
                    else enable_flag = "OFF";
                    FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();
                    JObject CmdParam = new JObject();
                    CmdParam.Add("user_id", user_id);
                    CmdParam.Add("enable_flag", enable_flag);
                    String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);
                    //  텍스트 스트링을 CmdBuffer 변환
                    byte[] CmdBuffer = new byte[0];
                    CmdTrans.CreateBSCommBufferFromString(CmdStr, ref CmdBuffer);


                    msqlConn = new SqlConnection(Database._WF_APPLICATION);
                    if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                    msqlConn.Open();


                    msqlConn = new SqlConnection(Database._WF_APPLICATION);
                    if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                    msqlConn.Open();

                    string mDevvid = Device_List.SelectedValue;


                    mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "ENABLE_USER", mDevvid, CmdBuffer);

                    Database.ExecuteText(Session["con"].ToString(), "update mst_employee  set WeekTimeZone5 = 1 where cast(cardno as int )= " + Convert.ToInt64(user_id) + "");

                    Enables(false);
                    System.Threading.Thread.Sleep(3000);

                }
                catch (Exception ex)
                {



                }



            }
        }
        System.Threading.Thread.Sleep(2000);

        string message = "<script> alert('Message: User Enable Successfully')</script>";
        Page.RegisterStartupScript("vv", message);





    }

    /// <summary>
    /// Sends SET_USER_NAME with the employee name for each checked user who has a matching
    /// employee. Rows with no match are skipped.
    /// </summary>
    protected void Btnuploadname_Click(object sender, EventArgs e)
    {



         Database.tempconstr = Session["con"].ToString();

      

        String mDevId = Device_List.SelectedValue;


        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkbox = (CheckBox)row.FindControl("cbRows");

            if (chkbox.Checked)
            {
                int di = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value.ToString());

                DataTable dtm = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select  user_id  from tbl_realtime_enroll_data where id=" + di);

                try
                {


                    DataTable dtss = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select EMpname from Mst_employee  where cast( cardno as int) =" + Convert.ToInt64(dtm.Rows[0]["user_id"].ToString()) + "");
                    if (dtss.Rows.Count > 0)
                    {
                        Session["operation"] = DEL_USER_INFO;

                        string user_id = dtm.Rows[0]["user_id"].ToString();
                        FKWeb.FKWebCmdTrans CmdTrans = new FKWeb.FKWebCmdTrans();
                        JObject CmdParam = new JObject();
                        CmdParam.Add("user_id", user_id);

                        CmdParam.Add("user_name", dtss.Rows[0]["EMpname"].ToString());

                        String CmdStr = CmdParam.ToString(Newtonsoft.Json.Formatting.None);
                        //   텍스트 스트링을 CmdBuffer 변환
                        while (CmdStr.Contains("\r\n "))
                        {
                            CmdStr.Replace("\r\n ", "\r\n");
                        }
                        CmdStr.Replace("\r\n", "");
                        byte[] CmdBuffer = new byte[0];
                        CmdTrans.CreateBSCommBufferFromString(CmdStr, ref CmdBuffer);


                        msqlConn = new SqlConnection(Database._WF_APPLICATION);
                        if (msqlConn.State == System.Data.ConnectionState.Open) msqlConn.Close();
                        msqlConn.Open();

                        String mDevId2 = Device_List.SelectedValue;
                        mTransIdTxt.Text = FKWeb.FKWebTools.MakeCmd(msqlConn, "SET_USER_NAME", mDevId2, CmdBuffer);

                        Enables(false);


                        System.Threading.Thread.Sleep(3000);
                    }
                }
                catch (Exception ex)
                {

                }



            }
        }
        System.Threading.Thread.Sleep(2000);

        string message = "<script> alert('Message: User Name upload Complete')</script>";
        Page.RegisterStartupScript("vv", message);

    }

    
}
