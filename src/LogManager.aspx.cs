/*
 * Fetches attendance log data from a device and saves it as raw punches. The device id comes from
 * the session, and the "Get log data" button queues a GET_LOG_DATA command with a begin and end
 * time for that device. The transaction id it returns is kept in mTransIdTxt across postbacks.
 * Timer_Watch polls that transaction's status and refills the grid once it finishes. Button3_Click
 * copies the grid rows into Tran_MachineRawPunch through a separate connection string taken from
 * the session. Page_Load must set msqlConn first, because the other handlers use it and ASP.NET
 * runs Load before postback events.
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
using System.Drawing.Imaging;
using System.Security.Principal;
using Aspose.Excel;
using FKWeb;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


public partial class LogManager : System.Web.UI.Page
{
    private string msDbConn;
    /// <summary>
    /// Reassigned from the pool on every request in Page_Load, then shared by the grid binding,
    /// status polling and command creation.
    /// </summary>
    private SqlConnection msqlConn;
    private string mDevId;
    /// <summary>
    /// Holds the log row count for the current transaction id, filled by BindGridView.
    /// </summary>
    private int nCount;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Casting a missing session value gives null, and that null is then used as the device
            // id for the command.
            mDevId = (string)Session["dev_id"];
            DevID.Text = mDevId;
            msqlConn = FKWeb.FKWebTools.GetDBPool();
            this.ViewState["SortExpression"] = "update_time ASC";

            // Runs on every load, including postbacks, so the grid always shows the rows for
            // whatever transaction id the text box currently holds.
            BindGridView();
        }
        catch (Exception ex)
        {
            msqlConn.Close();
        }
	

    }

    protected void Timer_Watch(object sender, EventArgs e)
    { 
        // check transaction status
        string mTrans;
        mTrans = mTransIdTxt.Text;

        // No command has been queued yet, so there is nothing to poll.
        if (mTrans.Length <= 0) return;

        string mySelectQuery = "select status from tbl_fkcmd_trans where trans_id=@trans_id";

        SqlCommand myCommand = new SqlCommand(mySelectQuery, msqlConn);
        myCommand.Parameters.AddWithValue("@trans_id", mTrans);
        SqlDataReader myReader = myCommand.ExecuteReader();

        try
        {
            if(myReader.HasRows)
            {
                if (myReader.Read())
                {
                    // RESULT and CANCELLED are treated as final states: polling stops and the grid
                    // is refreshed.
                    if (myReader.GetString(0) == "RESULT" || myReader.GetString(0) == "CANCELLED")
                    {
                        StatusTxt.Text = myReader.GetString(0) + " : OK!";
                        Timer.Enabled = false;
                        // The reader is closed before BindGridView runs, because BindGridView
                        // issues further commands on the same connection.
                        myReader.Close();
                        BindGridView();
                        return;
                    }
                    // Any other status is shown with the current time, and the timer keeps
                    // polling.
                    StatusTxt.Text = "       Device Status: " + myReader.GetString(0) + "&nbsp;&nbsp;&nbsp; Current Time :" + DateTime.Now.ToString("HH:mm:ss tt");
                    
                }
            }
            myReader.Close();
        }
        catch (Exception errmsg)
        {
            StatusTxt.Text = StatusTxt.Text + errmsg.ToString();
        }
    }

    private void BindGridView()
    {
        try
        {
            string myCountQuery;
            string mTrans;
            string mySelectQuery;

            mTrans = mTransIdTxt.Text;
            

            //get total count
            myCountQuery = "SELECT COUNT(*) FROM tbl_fkcmd_trans_cmd_result_log_data where trans_id = @trans_id";

            // The count runs as its own query before the data is fetched, so nCount and the grid
            // come from two separate reads.
            SqlCommand myCountCommand = new SqlCommand(myCountQuery, msqlConn);
            myCountCommand.Parameters.AddWithValue("@trans_id", mTrans);
            SqlDataReader myCountReader = myCountCommand.ExecuteReader();

            if (myCountReader.HasRows)
            {
                if (myCountReader.Read()) nCount = myCountReader.GetInt32(0);
            }
            myCountReader.Close();
            myCountCommand.Dispose();

            //get data
            mySelectQuery = "SELECT * FROM tbl_fkcmd_trans_cmd_result_log_data where trans_id = @trans_id";

			DataSet myDataSet = new DataSet();
            
            SqlDataAdapter myCommand = new SqlDataAdapter(mySelectQuery, msqlConn);
            myCommand.SelectCommand.Parameters.AddWithValue("@trans_id", mTrans);
			
            // The rows are loaded under the table name used below to pick out the DataView bound
            // to Grid1.
            myCommand.Fill(myDataSet, "tbl_fkcmd_trans_cmd_result_log_data");
            
			DataView myDataView = myDataSet.Tables["tbl_fkcmd_trans_cmd_result_log_data"].DefaultView;

            Grid1.DataSource = myDataView;

            Grid1.DataBind();
        }
        catch (Exception e1)
        {

        }


    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
       
        
        {
            if (BeginDate.Text.Trim() == "") // error message
            {
                StatusTxt.Text = "Message: Please select BeginDate";
                return;
            }

            if(EndDate.Text.Trim() == "") // error message
            {
                StatusTxt.Text = "Message: Please select EndDate";
                return;
            }


            string tDateTime1str;
            string tDateTime2str;
            string mCmdString;
            JObject o1 = new JObject();
            FKWebCmdTrans tCmdTran = new FKWebCmdTrans();

            tDateTime1str = "";
            tDateTime2str = "";

            // BeginDate is read as dd?MM?yyyy by fixed position: "25/12/2024" gives "2024/12/25".
            // A shorter string is refused with a message before it is read.
            if (BeginDate.Text.Length < 10 || EndDate.Text.Length < 10)
            {
                StatusTxt.Text = "Message: Please enter dates as dd/MM/yyyy";
                return;
            }
            tDateTime1str = BeginDate.Text.Substring(6, 4) + "/" + BeginDate.Text.Substring(3, 2) + "/" +
                BeginDate.Text.Substring(0, 2);
                
            tDateTime2str = EndDate.Text.Substring(6, 4) + "/" + EndDate.Text.Substring(3, 2) + "/" +
                EndDate.Text.Substring(0, 2);
               

            if (tDateTime1str.Length > 0)
            {
                // If a date fails to parse, its box is cleared and its key is left out of the
                // JSON, but the command is still sent with whatever keys remain.
                try
                {

                    // Parses the rearranged year/month/day string, so "25/12/2024" is read as
                    // 2024/12/25 whatever the day/month order of the culture.
                    DateTime tDateTime = Convert.ToDateTime(tDateTime1str);

                    tDateTime1str = FKWebTools.GetFKTimeString14(tDateTime);

                    o1.Add("begin_time", tDateTime1str);

                }
                catch { BeginDate.Text = ""; }
            }

            if (tDateTime2str.Length > 0)
            {
                try
                {
                     DateTime tDateTime = Convert.ToDateTime(tDateTime2str);
                    tDateTime2str = FKWebTools.GetFKTimeString14(tDateTime);

                    o1.Add("end_time", tDateTime2str);

                }
                catch { EndDate.Text = ""; }
            }

            try
            {
                // Compact JSON holding begin_time and end_time, which is converted into the byte
                // buffer carried by the command.
                mCmdString = o1.ToString(Formatting.None);

                byte[] myBuf = new byte[0];
                tCmdTran.CreateBSCommBufferFromString(mCmdString, ref myBuf);
                // MakeCmd returns the new transaction id. Storing it in the text box lets later
                // postbacks from the timer poll it and bind its results.
                mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "GET_LOG_DATA", mDevId, myBuf);
            }
            catch (Exception ecmd)
            {
                StatusTxt.Text = "Fail! Get Log Data! " + ecmd.ToString(); 
            }
          
           
            BeginDate.Text = "";
        }
    }
    /// <summary>
    /// Left-pads with zeros up to maxlength: "123" with 8 gives "00000123". A value already at
    /// least maxlength long gets no zeros, because len is then zero or negative.
    /// </summary>
    private string sReplicate(string sVal, int maxlength)
    {
        int len = 0;
        string sZero = "";
        string sFinal = "";
        len = maxlength - (sVal.ToString()).Length;
        for (int i = 0; i < len; i++)
        {
            sZero = sZero + "0";
        }
        sFinal = sZero + sVal.ToString().Trim();
        return sFinal;
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
      int i;
      bool tFailed = false;
        // Each row is inserted on its own connection. A failing row only sets tFailed, and the
        // loop goes on to the remaining rows.
        for (i = 0; i <= Grid1.Rows.Count-1 ; i++)
            try
            {
                // The target database comes from the session "con" string, not from the pooled
                // msqlConn used for the device tables.
                using (SqlConnection tPunchConn = new SqlConnection(System.Web.HttpContext.Current.Session["con"].ToString()))
                using (SqlCommand tPunchCmd = new SqlCommand("INSERT INTO dbo.Tran_MachineRawPunch (Machineno,[CardNo],[PunchDatetime],[P_Day],[ISManual]) "
                    + " VALUES(1, @CardNo, @PunchDatetime,'N','N')", tPunchConn))
                {
                    // Grid column 1 holds the card number, padded to eight digits. Column 4 holds
                    // the punch time. Machineno is fixed at 1, and P_Day and ISManual are both
                    // 'N'.
                    tPunchCmd.Parameters.AddWithValue("@CardNo", sReplicate(Grid1.Rows[i].Cells[1].Text, 8));
                    tPunchCmd.Parameters.AddWithValue("@PunchDatetime", Grid1.Rows[i].Cells[4].Text);
                    tPunchConn.Open();
                    tPunchCmd.ExecuteNonQuery();
                }
            }
            catch (Exception e1)
            {
                tFailed = true;
            }

         // Success is reported only when the grid has rows and every insert succeeded; any
         // failed row is reported instead.
         if (tFailed)
         {
             StatusTxt.Text = "Fail! Some attendance rows were not saved.";
         }
         else if (Grid1.Rows.Count>0)
         {  //write an message if transaction is completed
         string script = "<script> alert('Message: Attendance Save Successfully')</script>";
         // Registers an alert that runs when the response page loads. The key "vv" stops it from
         // being registered twice.
         Page.RegisterStartupScript("vv", script);

         StatusTxt.Text =  "Attendance Save Successfully";
         }

       
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("DownloadFingerFromFace.aspx");
    }
}
