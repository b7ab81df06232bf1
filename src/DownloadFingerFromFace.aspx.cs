/*
 * Lists the devices registered in the status table so a user can pick one, shows the chosen
 * device's name, firmware, supported enroll data and connection state, and sends the user on to
 * the log, user or device management pages. Page_Load takes a pooled connection, reads the current
 * device id from Session["dev_id"] and creates the configured folders. refresh_page fills
 * Device_List through DetectDevice and reselects the session device. Choosing a device stores its
 * id in session, and select_device reads that id back and marks the device offline when its last
 * update is too old. The log and user buttons check that the device is alive and queue a
 * GET_USER_ID_LIST command before redirecting.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Security.Cryptography;
using FKWeb;

public partial class DownloadFingerFromFace : System.Web.UI.Page
{
    /// <summary>
    /// Taken from FKWebTools.GetDBPool on each load and shared by DetectDevice, select_device and
    /// the button handlers.
    /// </summary>
    SqlConnection msqlConn;
    private const string Cardno = "CardNo";
    private const string Date_Time = "DateTime";
    /// <summary>
    /// Set from Session["dev_id"] on each load and from the list only in LogManBtn_Click; the other
    /// handlers work with the session value.
    /// </summary>
    string mDeviceId;

    protected void Page_Load(object sender, EventArgs e)
    {
        msqlConn = FKWebTools.GetDBPool(); ;

        mDeviceId = (string)Session["dev_id"];

        // Runs on every request, postbacks included, so any configured folder that was deleted is
        // created again.
        makeConfig();
        Session["run_time"] = DateTime.Now;
    }

    // refresh page
     public void refresh_page()
     {
         //Refresh List
         Device_List.DataSource = DetectDevice(HttpContext.Current.Session["con"].ToString());
         // These names match the two columns built in DetectDevice, whose first row is the "none"
         // entry with a null value.
         Device_List.DataTextField = "DeviceNameField";
         Device_List.DataValueField = "DeviceIDField";
         Device_List.DataBind();
         try
         {
         
        
            // A null id makes Length throw, and the catch selects index 0, the "none" row;
            // exceptions from select_device land there too.
            if (mDeviceId.Length != 0)
             {
                
                 // FindByValue returns null when the stored id is no longer in the list, and
                 // IndexOf then gives -1.
                 Device_List.SelectedIndex = Device_List.Items.IndexOf(Device_List.Items.FindByValue(mDeviceId));

                 select_device();
             }
         }
         catch
         {
             Device_List.SelectedIndex = 0;
         }

     }

     //*******************Log Manage Button
     protected void LogManBtn_Click(object sender, EventArgs e)
     {
         if (Device_List.SelectedItem == null)
         {
             StatusTxt.Text = "You must select device!";
             return;
         }

         //Build device id
         mDeviceId = Device_List.SelectedItem.Value;
         StatusTxt.Text = "ID=" + mDeviceId;

        
         if (mDeviceId == null || mDeviceId == "" || mDeviceId.Length == 0)
         {
             StatusTxt.Text = "You must select avaiable device!";
             return;
         }
        

         // check device
         if (FKWebTools.CheckDeviceLives(msqlConn, StatusImg, UpdateTimeTxt, mDeviceId) == 0)
         {
             StatusTxt.Text = "Error: Device has been disconnected!";
             return;
         }

         // Sends the user-id-list request for this device before leaving; see emptyUserListTable.
         emptyUserListTable();

         Response.Redirect("LogManager.aspx");
     }


    //******************* Device List
     public ICollection DetectDevice(string constr)
     {
         // Builds a name/id table with a leading "none" row, then adds each status-table device
         // whose Device_Name matches an IsDynDns value in mst_machineType1, queried through
         // Database with constr rather than msqlConn.
         DataTable dt = new DataTable();
         int i = 0;
         DataView DV = null;
         string strCmdText;

         //get the connected devices from database tbl_fkdevice_status
         strCmdText = "select * from tbl_fkdevice_status";
         SqlCommand cmd = new SqlCommand(strCmdText, msqlConn); ;
         SqlDataReader reader = cmd.ExecuteReader();

         //add column to the data table
         dt.Columns.Add(new DataColumn("DeviceNameField", typeof(string)));
         dt.Columns.Add(new DataColumn("DeviceIDField", typeof(string)));

         //add a none selection
         dt.Rows.Add(CreateRow("none", null, dt));

         if (reader.HasRows == true)
         {
             while (reader.Read() == true)
             {
                 // Counts every status row read, matched or not; with 5 status rows and 3 matches
                 // the text reads "Device Count: 5" while the list holds 4 entries.
                 i++;

                 //check if device is exist in the info table 
                 DataTable argDt = Database.ExecuteTextDataTable(constr, "select * from mst_machineType1  Where IsDynDns='" + reader["Device_Name"].ToString().Trim().Replace("'", "''") + "'");

                 if (argDt.Rows.Count > 0)
                 {
                     // Column 1 of the status row is the display name and column 0 the id, in the
                     // order CreateRow expects.
                     dt.Rows.Add(CreateRow(reader.GetString(1), reader.GetString(0), dt));
                 }
             }
         }

         // Closed before returning so msqlConn is free for the next command on it.
         reader.Close();

         StatusTxt.Text = "Device Count: " + i;

         //return data view
         DV = new DataView(dt);
         return (DV);

     }

     /// <summary>
     /// Fills the first two columns by position, so Text must come first and Value second, matching
     /// the column order in DetectDevice.
     /// </summary>
     private DataRow CreateRow(String Text, String Value, DataTable dt)
     {
         DataRow dr = dt.NewRow();
         dr[0] = Text;
         dr[1] = Value;
         return dr;
     }


   
     //*******************Refresh button 
     protected void RefreshBtn_Click(object sender, EventArgs e)
     {
         refresh_page();
     }

    // display the selected device's information and connection status
     private void select_device()
     {
         // Reads the id from session, not from the list, so Device_List_SelectedIndexChanged
         // stores it before calling here.
         mDeviceId = (string)Session["dev_id"];
       
         LDev_Name.Text = Device_List.SelectedItem.Text + ":" +Device_List.SelectedItem.Value;

         string strCmd, jsonString;
         int bDevExist = 0;

         //check connection watch dog timer every time it refresh
         //look device id
         // get specific info from table
         strCmd = "select * from tbl_fkdevice_status where device_id=@device_id";

         SqlCommand cmd = new SqlCommand(strCmd, msqlConn); ;
         // A null id is sent as DBNull, which matches no row, so the not-exist branch below fills
         // the labels from the list.
         cmd.Parameters.AddWithValue("@device_id", (object)mDeviceId ?? DBNull.Value);
         SqlDataReader reader = cmd.ExecuteReader();

         DateTime dtime = DateTime.Now;
         DateTime dbtime;
         long Ticks = 0;

         try
         {
             // Only the first matching row is read.
             if ((reader.HasRows == true) && (reader.Read() == true))
             {
                 bDevExist = 1;
                 //device Id
                 LDev_ID.Text = mDeviceId;
                 //device name
                 LDev_Name.Text = reader.GetString(1);
                 //load all device info parameter
                 jsonString = reader.GetString(5);
                 //parse the data to json format
                 JObject o = JObject.Parse(jsonString);

                 // A missing key makes the indexer return null and ToString throw, and the catch
                 // then only closes the reader.
                 LDev_Firmware.Text = o["firmware"].ToString();
                 LDev_Support.Text = o["supported_enroll_data"].ToString();


                 //calculate the time different from last time connection looked
                 //get database update time
                 dbtime = reader.GetDateTime(3);
                 //calculate the diff time betwen current time and db time
                 Ticks = dtime.Ticks - dbtime.Ticks;

                 
                 // Column 3 holds the device's last update time; Ticks is the current time minus
                 // that value.
                 UpdateTimeTxt.Text = Convert.ToString(dbtime);
                  

                 //mark the device offline when the last update is older than three minutes
                 //10,000 ticks = 1ms

                 if (Ticks > 1800000000)
                 {
                     //device status changed to offline
                     reader.Close();
                     // Reached when Ticks exceeds 1,800,000,000, which at 10,000 ticks per ms is
                     // 180,000 ms or 180 s; the reader is closed first so the same connection can
                     // run this update.
                     strCmd = "UPDATE tbl_fkdevice_status SET connected='0' where device_id='" + mDeviceId.Replace("'", "''") + "'";
                     FKWebTools.ExecuteSimpleCmd(msqlConn, strCmd);

                     //refresh the status image
                     FKWebTools.CheckDeviceLives(msqlConn, StatusImg, UpdateTimeTxt, mDeviceId);
                     
                     // Returning here skips the not-exist branch and the second status refresh
                     // below.
                     return;
                 }

             }

             // Also reached for a recent row, where bDevExist is 1 and the labels keep the
             // database values.
             if (bDevExist == 0) //not exist
             {
                 LDev_ID.Text = mDeviceId;
                 LDev_Name.Text = Device_List.SelectedItem.Text;
                 LDev_Firmware.Text = "";
                 LDev_Support.Text = "";
             }

             reader.Close();

             //refresh the status image
             FKWebTools.CheckDeviceLives(msqlConn, StatusImg, UpdateTimeTxt, mDeviceId);
         }
         catch (Exception Ex)
         {
             // Any error, JSON parsing included, only closes the reader; labels keep whatever was
             // set before it.
             reader.Close();
         }
     }

    
     //show device status on page
     protected void Device_List_SelectedIndexChanged(object sender, EventArgs e)
     {
         StatusTxt.Text = Device_List.SelectedItem.Value;

         // Saved before select_device because that method reads the id from session.
         Session["dev_id"] = Device_List.SelectedItem.Value;

         select_device();

     }


     protected void RTLogBtn_Click(object sender, EventArgs e)
     {
         Response.Redirect("LogManager.aspx");
     }


    
     protected void UserManBtn_Click(object sender, EventArgs e)
     {        
         if (Device_List.SelectedItem == null)
         {
             StatusTxt.Text = "You must select device!";
             return;
         }

        
     
         // mDeviceId here is the session value from Page_Load, not the list's selection.
         if (mDeviceId == null || mDeviceId == "" || mDeviceId.Length == 0)
         {
             StatusTxt.Text = "You must select avaiable device!";
             return;
         }

         // check device
         if (FKWebTools.CheckDeviceLives(msqlConn, StatusImg, UpdateTimeTxt, mDeviceId) == 0)
         {
             StatusTxt.Text = "Error: Device has been disconnected!";
             return;
         }

         emptyUserListTable();

         Session["operation"] = 0;
         Response.Redirect("Pro_PHardware.aspx");
     }

     
     //********************* Request the user id list from the device
     public void emptyUserListTable()
     {
         // Nothing is emptied here: MakeCmd queues GET_USER_ID_LIST for mDeviceId, and its return
         // value replaces any earlier Session["trans_id"].
         Session["trans_id"] = FKWebTools.MakeCmd(msqlConn, "GET_USER_ID_LIST", mDeviceId, null);
     }


     //***************************************modal alert message   
     public void ShowMessage(string msgStr)
     {
         // msgStr goes inside a single-quoted JavaScript string, and the alert runs once the
         // window has loaded.
         StringBuilder msg = new StringBuilder();
         msg.Append("<script type = 'text/javascript'>");
         msg.Append("window.onload=function(){");
         msg.Append("alert('");
         msg.Append(msgStr);
         msg.Append("')};");
         msg.Append("</script>");
         // The fixed key "alert" means only the first block registered under it in a request is
         // written out.
         ClientScript.RegisterClientScriptBlock(GetType(), "alert", msg.ToString());
     }


     //Device manamement button
    

     protected void DevManBtn_Click(object sender, EventArgs e)
     {
         // Unlike the other management buttons, no list selection is checked, only the session id.
         if (mDeviceId == null || mDeviceId == "" || mDeviceId.Length == 0)
         {
             StatusTxt.Text = "You must select avaiable device!";
             return;
         }

         // check device
         if (FKWebTools.CheckDeviceLives(msqlConn, StatusImg, UpdateTimeTxt, mDeviceId) == 0)
         {
             StatusTxt.Text = "Error: Device has been disconnected!";
             return;
         }

         Response.Redirect("MachineList.aspx");
     }

     private void Enables(bool flag)
     {
       

     }

     private void makeConfig()
     {
         // GetDirectoryName drops everything after the last separator, so "C:\fk\logs\" gives
         // "C:\fk\logs" while "C:\fk\logs" gives "C:\fk".
         string defaultdir = Path.GetDirectoryName(ConfigurationManager.AppSettings["DefaultDir"]);
         string img_dir = Path.GetDirectoryName(ConfigurationManager.AppSettings["LogImgRootDir"]);
         string bin_dir = Path.GetDirectoryName(ConfigurationManager.AppSettings["FirmwareBinDir"]);
         // The photo folder sits under the page's own directory instead of coming from
         // configuration.
         string picdir = Server.MapPath(".") + "\\photo\\";
         if (!Directory.Exists(defaultdir))
         {
             Directory.CreateDirectory(defaultdir);
         }

         if (!Directory.Exists(img_dir))
         {
             Directory.CreateDirectory(img_dir);
         }

         if (!Directory.Exists(bin_dir))
         {
             Directory.CreateDirectory(bin_dir);
         }

         if (!Directory.Exists(picdir))
         {
             Directory.CreateDirectory(picdir);
         }
     }
     protected void cmdcancel_Click(object sender, EventArgs e)
     {
         Response.Redirect("welcome.aspx");
     }


     protected void Timer_Watch(object sender, EventArgs e)
     {
         // 3000 ms gives a refresh every 3 s; each tick rebinds the list and reselects the session
         // device.
         Timer.Interval = 3000;    // = 1000 equal a second
         refresh_page();
         //change status  

         StatusTxt.Text = "Current Time  " + Convert.ToString(DateTime.Now);
     }

     protected void RTEnrollBtn_Click(object sender, EventArgs e)
     {
         Response.Redirect("Pro_PHardware.aspx");
     }

     
     
}
