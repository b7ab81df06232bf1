/*
 * Moves user records between registered devices and the user_info table, and shows that table in
 * Grid1 so rows can be checked for later actions. The device dropdown's value is a key into
 * ConnectorModel._NewegisteredDevices, whose value is an "ip:port" string; each device action
 * splits that string, builds a command detail through GetCommandDetail and queues a command on
 * frmMain.mAllocator, with follow-up work done in CommandCompleteEvent handlers. Downloading fills
 * user_info and seeds mst_employee, while the upload buttons rebuild Person objects from checked
 * rows through AddPersonToList. The photo buttons send or fetch face images, shrinking them with
 * ConvertImage or ImageTool first. Handlers pause with Thread.Sleep after queuing, and nothing in
 * them waits on the callbacks themselves.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DoNetDrive.Protocol.Fingerprint.Person;
using DoNetDrive.Protocol.Fingerprint.Test;
using DoNetDrive.Protocol.Fingerprint.Test.Model;
using DoNetDrive.Core.Command;
using DoNetDrive.Protocol.Fingerprint.Data;
using DataMonitoring.Model;
using DoNetDrive.Protocol;
using DoNetDrive.Core.Connector;
using System.Data.OleDb;
using System.ComponentModel;
using Microsoft.Win32;
using System.Text;
using System.Data.SqlClient;
using DoNetDrive.Core.Connector.UDP;
using DoNetDrive.Protocol.Fingerprint.AdditionalData;
using  DoNetDrive.Core.Connector.TCPClient;




public partial class ProHardwareSetup :System.Web.UI.Page
{

    // Each request's own lists: a handler fills them (or its terminal callback does) and reads them back.
    public HashSet<uint> CardHashTable;
    public BindingList<Person_UI> PersonList;
    /// <summary>
    /// Byte ceiling for JPEG output from ConvertImage; an input over this size also triggers the
    /// resize check even when its dimensions are small.
    /// </summary>
    private const int ImageSizeMax = 51200;


    /// <summary>
    /// Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. O'Neil becomes
    /// O''Neil; null becomes an empty string rather than throwing.
    /// </summary>
    private static string SqlQuote(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Deduplicates by UserCode through CardHashTable, so the same user read twice adds only one
    /// entry; returns false and leaves both collections untouched on a duplicate. Both collections
    /// must be created by the caller first.
    /// </summary>
    private bool AddPersonToList(Person person)
    {
        if (!CardHashTable.Contains(person.UserCode))
        {
            var pu = new Person_UI(person);
            // CardIndex is the 1-based position in PersonList as text, so the third distinct
            // person gets "3".
            pu.CardIndex = (PersonList.Count + 1).ToString();
            PersonList.Add(pu);
            CardHashTable.Add(person.UserCode);
            return true;
        }
        return false;
    }

    /// <summary>
    /// On first load only, fills the device dropdown and brings the schema up to date; postbacks
    /// skip all of it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            try
            {
                // The union puts a placeholder row first with value '0', so the default selection
                // is not a registered device key. Each device shows as "ip / pwd" and its value is
                // the bare MachineIp.
                DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString().Trim(), " select '0' as Machineno, 'Select Device' as MachineIp  union all  Select  MachineIp +' / '+ pwd  as  Machineno , MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId   order by MachineNo  ");

                Device_List.DataSource = dt;
                Device_List.DataValueField = "MachineIp";
                Device_List.DataTextField = "Machineno";
                Device_List.DataBind();
            }
            catch (Exception ex)
            {
                // Also reached when Session["con"] is missing, because ToString on a null session
                // value throws; the user is sent back to default.aspx.
                Response.Redirect("default.aspx");
            }

            try
            {
                // Adds the four denormalized name columns; once they exist the ALTER fails and the
                // empty catch lets loading continue.
                string strcolumn = "alter table mst_employee add  Branch_Names  nvarchar(255),CompanyNames  nvarchar(255),Dept_Names  nvarchar(255),Desig_Names  nvarchar(255)";
                Database.ExecuteText(Session["con"].ToString(), strcolumn);
            }
            catch (Exception ex)
            {


            }

            try
            {
                // Copies department, designation, company and branch names into mst_employee by
                // joining on each id, refreshing them on every first load; any failure skips the
                // remaining updates in this block.
                Database.ExecuteText(Session["con"].ToString(), " Update   Mst_employee  set       Dept_Names = dept.Dept_Name  from Mst_employee emp  INNER JOIN  Mst_department dept on emp.deptid=dept.deptid ");
                Database.ExecuteText(Session["con"].ToString(), " Update   Mst_employee  set       desig_names = dept.desig_name  from Mst_employee emp  INNER JOIN  Mst_designation dept on emp.desigid=dept.desigid  ");
                Database.ExecuteText(Session["con"].ToString(), " Update   Mst_employee  set       CompanyNames = dept.CompanyName  from Mst_employee emp  INNER JOIN  mst_company dept on emp.companyid=dept.companyid ");
                Database.ExecuteText(Session["con"].ToString(), " Update   Mst_employee  set       Branch_Names = dept.Branch_Name  from Mst_employee emp  INNER JOIN  mst_branch dept on emp.Branchid=dept.Branchid  ");

            }
            catch (Exception ex)
            {


            }


            try
            {
                // Creates user_info on first use; later loads hit the "already exists" error,
                // which the empty catch ignores. Id is the identity column the grid uses as its
                // data key.
                Database.ExecuteText(Session["con"].ToString(), "CREATE TABLE [dbo].[user_info]([UserNo] [nvarchar](250) NULL,[UserName] [nvarchar](250) NULL,[UserDepartment] [nvarchar](250) NULL,[UserPosition] [nvarchar](250) NULL,[CardNo] [nvarchar](250) NULL,[Password_1] [nvarchar](250) NULL,[ExpirationDate] [nvarchar](250) NULL,[OpeningTimePeriod] [nvarchar](250) NULL,[EffectiveTimes] [nvarchar](250) NULL,[UserID] [nvarchar](250) NULL,[Normallyopenprivilege] [nvarchar](250) NULL,[Status] [nvarchar](250) NULL,[Face] [nvarchar](250) NULL,[Numberoffingerprint] [nvarchar](250) NULL,[DeviceSrno] [nvarchar](100) NULL,[imagedata] [nvarchar](max) NULL,[Id] [int] IDENTITY(1,1) NOT NULL) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]");
            }
            catch (Exception ex)
            { }

        }

    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }


    protected void btnsetuser_Click(object sender, EventArgs e)
    {

    }


    private void Enables(bool flag)
    {

    }



    /// <summary>
    /// Reports whether the selected device is registered; nothing happens for device types other
    /// than the three listed. LDev_ID comes from Device_List_SelectedIndexChanged.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {


        if ((LDev_ID.Text.Trim() == "Pro2k") || (LDev_ID.Text.Trim() == "CR-200") || (LDev_ID.Text.Trim() == "CR-300"))
        {
            String sStatus = "";
            // "Connected" here only means the key is present in the registration dictionary; no
            // traffic is sent to the device.
            bool registered = ConnectorModel._NewegisteredDevices.TryGetValue(Device_List.SelectedValue, out sStatus);
            if (registered)
            {

                LDev_Name.Text = Device_List.SelectedValue;
                StatusImg.ImageUrl = "~/images/greenon.png";

                String csname4 = "<script> alert('Message:  Device Connected Successfully')</script>";
                this.Page.RegisterStartupScript("vv", csname4);

            }
            else
            {
                String csname4 = "<script> alert('Message:  Device Not Connected')</script>";
                this.Page.RegisterStartupScript("vv", csname4);
                StatusImg.ImageUrl = "~/images/redon.png";
            }
        }
    }
    /// <summary>
    /// Deletes every checked grid row from user_info by its Id data key, then reloads the grid. A
    /// row that fails to delete is skipped silently and the loop continues.
    /// </summary>
    protected void btndeletefromdb_Click(object sender, EventArgs e)
    {

        foreach (GridViewRow rows in Grid1.Rows)
        {

            CheckBox chkResults = (CheckBox)rows.FindControl("cbRows");
           
            if (chkResults.Checked == true)
            {

                try
                {
                    int idval = Convert.ToInt32(Grid1.DataKeys[rows.RowIndex].Value);
                    Database.ExecuteText(Session["con"].ToString(), "delete from  user_info  where id='" + idval + "' ");

                }
                catch (Exception ex)
                {



                }

            }


        }
        // cast(1 as bit) gives every row a Select column set to true.
        DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), " select cast(1 as bit) as [Select], id,UserNo,UserName,UserDepartment,UserPosition,CardNo,Password_1,Face ,Numberoffingerprint,UserID,ExpirationDate,OpeningTimePeriod,EffectiveTimes,status from  user_info  order by userno ");
        Grid1.DataSource = dt;
        Grid1.DataBind();
        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.EmptyDataText = "No Data Found";

    }
    /// <summary>
    /// Looks up the selected IP in mst_machineType1 and shows its type and IP; LDev_ID drives the
    /// type check in Button1_Click1. With no match or an error the labels keep their old text.
    /// </summary>
    protected void Device_List_SelectedIndexChanged(object sender, EventArgs e)
    {

        try
        {
            string scon = Device_List.SelectedValue;
            DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), " select  MachineIP,MachineType,MachineNo  from dbo.mst_machineType1  where   MachineIP='" + SqlQuote(scon) + "'");
            if (dt.Rows.Count > 0)
            {
                LDev_ID.Text = dt.Rows[0]["MachineType"].ToString();
                LDev_Name.Text = dt.Rows[0]["MachineIP"].ToString();

            }


        }
        catch (Exception ex)
        {


        }



    }

    /// <summary>
    /// Left-pads with zeros to maxlength, e.g. ("123", 8) gives "00000123". A value already at or
    /// over maxlength is returned trimmed and unpadded, since the loop count is zero or negative.
    /// </summary>
    public static string sReplicate1(string sVal, int maxlength)
    {
        int maxL = 0;
        string pad = "";
        string zz = "";
        // Padding is counted from the untrimmed length, so " 12" with maxlength 8 gets five zeros
        // and becomes "0000012", seven characters.
        maxL = maxlength - sVal.ToString().Length;
        for (int i = 0; i < maxL; i++)
        {
            pad = pad + "0";
        }
        zz = pad + sVal.ToString().Trim();
        return zz;

    }

    /// <summary>
    /// Reloads Grid1 from user_info with every row's Select column set to true.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Ordered by UserNo, which is nvarchar, so ordering is textual: "10" sorts before "9".
        DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), " select cast(1 as bit) as [Select], id,UserNo,UserName,UserDepartment,UserPosition,CardNo,Password_1,Face ,Numberoffingerprint,UserID,ExpirationDate,OpeningTimePeriod,EffectiveTimes,status from  user_info  order by userno ");
        Grid1.DataSource = dt;
        Grid1.DataBind();
        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.EmptyDataText = "No Data Found";

    }
    protected void Timer_Watch(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Builds a client-mode command detail for the PROXIMITY controller type from the connector's
    /// IP, port, serial and password, then fixes the local UDP endpoint and retry settings.
    /// </summary>
    public static INCommandDetail GetCommandDetail(ConnectorModel connector)
    {

        CommandDetailFactory.ConnectType ctype = CommandDetailFactory.ConnectType.Client;
        CommandDetailFactory.ControllerType dtype; 
        dtype = CommandDetailFactory.ControllerType.PROXIMITY;

        INCommandDetail commandBase = CommandDetailFactory.CreateDetail(ctype, connector.RemoteIP, connector.RemotePort, dtype, connector.SN, connector.Password);

        // The as-cast expects the connector detail to be a UDPClientDetail; the next lines set its
        // local endpoint.
        var udpDetail = commandBase.Connector as UDPClientDetail;
        string strHostName = System.Net.Dns.GetHostName();
        // Uses the first address DNS returns for this host name as the local bind address,
        // together with the fixed local port 8100.
        string localIP = System.Net.Dns.GetHostByName(strHostName).AddressList[0].ToString();
        udpDetail.LocalAddr = localIP;
        udpDetail.LocalPort = 8100;
        // Defaults of 600 and three restarts; callers overwrite Timeout, and the upload handlers
        // set RestartCount to 0.
        commandBase.Timeout = 600;
        commandBase.RestartCount = 3;
        return commandBase;
    }


    /// <summary>
    /// Reads the whole user list from the device and, in the completion callback, writes each
    /// person into user_info, creates a missing mst_employee row and fetches the enrolment photo.
    /// Returns "" when the serial is not registered, otherwise whichever status text the callback
    /// has set by the time the ten-second sleep ends.
    /// </summary>
    public String DownloadUser(string DeviceSrno)
    {
        string results = "";
        if (ConnectorModel._NewegisteredDevices.ContainsKey(DeviceSrno))
        {
            String deviceIpAndPort = "";
            Boolean registered = ConnectorModel._NewegisteredDevices.TryGetValue(DeviceSrno, out deviceIpAndPort);

            if (registered)
            {
                results = "Download start  ";
                try
                {
                    // Fresh per call, so AddPersonToList deduplicates only within this download.
                    PersonList = new BindingList<Person_UI>();
                    CardHashTable = new HashSet<uint>();

                    // The dictionary value is "ip:port"; a value without a colon makes words[1]
                    // throw, which the catch below swallows.
                    string[] words = deviceIpAndPort.Split(':');
                    string ip = words[0];
                    string port = words[1];
                    ConnectorModel connector = new ConnectorModel();
                    connector.Password = "FFFFFFFF";
                    connector.RemoteIP = ip;
                    connector.RemotePort = int.Parse(port);
                    connector.SN = DeviceSrno;
                    INCommandDetail commandBase1 = GetCommandDetail(connector);

                    ReadPersonDataBase cmd = new ReadPersonDataBase(commandBase1);
                  

                    // Replaces the 600 set in GetCommandDetail for this read.
                    commandBase1.Timeout = 1500;

                    // The command is queued before the completion handler is attached just below.
                    frmMain.mAllocator.AddCommand(cmd);
                    commandBase1.CommandCompleteEvent += (sdr, cmde) =>
                         {
                            
                             ReadPersonDataBase_Result result = cmde.Command.getResult() as ReadPersonDataBase_Result;
                             results = "Downloading  ";
                             // An empty device database skips the loop but still refreshes the
                             // list bindings.
                             if (result.DataBaseSize > 0)
                             {
                               
                                 foreach (var person in result.PersonList)
                                 {


                                     // The return value is ignored, so a duplicate UserCode is
                                     // still written to the database below.
                                     AddPersonToList(person);

                                     Person_UI pitem = new Person_UI(person);

                                     string conn = Session["con"].ToString();


                                     var cmd1 = " Insert into user_info(DeviceSrno,UserNo,UserName,UserDepartment,UserPosition,CardNo,Password_1,Face ,Numberoffingerprint,UserID,ExpirationDate,OpeningTimePeriod,EffectiveTimes,status)";
                                     string cmdValue = " Values('" + SqlQuote(DeviceSrno) + "','" + pitem.UserCode + "','" + SqlQuote(pitem.PName) + "','" + SqlQuote(pitem.Dept) + "','" + SqlQuote(pitem.PCode) +
                                         "','" + pitem.CardData + "','" + SqlQuote(pitem.Password) + "','" + pitem.IsFaceFeature + "','" + pitem.FingerprintCount.ToString() + "'" +
                                         ",'" + pitem.Identity + "','" + pitem.Expiry + "','" + pitem.OpenTimes + "','" + pitem.TimeGroup + "','" + pitem.CardStatus + "')";

                                     cmd1 = cmd1 + " " + cmdValue;
                                     // mst_employee stores card numbers zero-padded to 8 digits,
                                     // so comparing as int matches "00000123" against UserCode
                                     // 123.
                                     DataTable cntpunch = Database.ExecuteTextDataTable(conn, "select cardno from mst_employee where cast (cardno as int)= " + pitem.UserCode + "");
                                     if (cntpunch.Rows.Count <= 0)
                                     {
                                         string empname = pitem.PName;
                                         // A name of zero or one characters is replaced by the
                                         // user code as text, e.g. 57 gives "57".
                                         if (pitem.PName.Length <= 1)
                                         {
                                             uint cardno1 = pitem.UserCode;
                                             empname = cardno1.ToString();

                                         }

                                         try
                                         {
                                             // Clones the employee with the lowest empid, keeping
                                             // its company, branch, shift and other settings, and
                                             // replaces name, code, password and card number.
                                             // EmpCode and pwd get the raw code, CardNo the
                                             // 8-digit padded form. If mst_employee is empty the
                                             // select yields no row and nothing is inserted.
                                             Database.ExecuteText(conn, " Insert  into [dbo].[Mst_Employee]([EmpName],FatherName  ,[EmpCode],[pwd] ,[CardNo] ,[CompanyId],[DeptId] ,[DesigId] ,[BranchId] ,[OTimePoliceId] ,[DateofJoin],[ReginDate] ,[SuperiourName] ,[ShiftId] ,[ShiftType] ,[ShiftPatternId] ,[IsAutoShift] ,[Auto_Shifts],[FirstOffDay] ,[SecondOffDayType] ,[SecondOffDay],[HalfDayShiftId] ,[SecondWeekOffDays] ,[ShiftRemaindays] ,[CDays],[ShiftStartDate] ,[ShiftCode] ,[HalfDayShiftCode] ,[ImagePath] ,[active] ,[On_Date] ,[By_User] ,[BSalary],[LeaveActive] ,[LaveBalance]  ,[CorpPolicyid],[DateofBirth],[GPSActive] ,[cardno1] ,[Validitystart] ,[Validityend] ,[WeekTimeZone] ,[WeekTimeZone2] ,[WeekTimeZone3] ,[WeekTimeZone4] ,[Branch_Names] ,[CompanyNames] ,[Dept_Names] ,[Desig_Names]) select   '" + SqlQuote(empname) + "' ,'' ,'" + pitem.UserCode + "','" + pitem.UserCode + "' ,'" + sReplicate1(pitem.UserCode.ToString(), 8) + "' ,[CompanyId],[DeptId] ,[DesigId] ,[BranchId] ,[OTimePoliceId] ,[DateofJoin],[ReginDate] ,[SuperiourName] ,[ShiftId] ,[ShiftType] ,[ShiftPatternId] ,[IsAutoShift] ,[Auto_Shifts],[FirstOffDay] ,[SecondOffDayType] ,[SecondOffDay],[HalfDayShiftId] ,[SecondWeekOffDays] ,[ShiftRemaindays] ,[CDays],[ShiftStartDate] ,[ShiftCode] ,[HalfDayShiftCode] ,[ImagePath] ,[active] ,[On_Date] ,[By_User] ,[BSalary],[LeaveActive] ,[LaveBalance]  ,[CorpPolicyid],[DateofBirth],[GPSActive] ,[cardno1] ,[Validitystart] ,[Validityend] ,[WeekTimeZone] ,[WeekTimeZone2] ,[WeekTimeZone3] ,[WeekTimeZone4] ,[Branch_Names] ,[CompanyNames] ,[Dept_Names] ,[Desig_Names] from mst_employee  where empid =(select min(empid) from mst_employee)" + "");

                                         }
                                         catch (Exception ex)
                                         {

                                         }



                                     }
                                     // Delete then insert leaves exactly one user_info row per
                                     // UserNo holding the latest device data; deleting also clears
                                     // any stored Imagedata for that user.
                                     Database.ExecuteText(conn, "Delete  from  user_info where   UserNo= '" + pitem.UserCode + "'");
                                     Database.ExecuteText(conn, cmd1);

                                     try
                                     {


                                         // Photo download failures are ignored so the remaining
                                         // people are still processed.
                                         BioServcie service = new BioServcie();
                                         service.DdownloadEnrollPhoto(DeviceSrno, person.UserCode.ToString(), person.PName);
                                         service.Dispose();
                                        


                                     }
                                     catch (Exception ex)
                                     { }

                                 }
                             }
                             // Lets the UI list raise change events again and notifies bound views
                             // of the rebuilt contents.
                             PersonList.RaiseListChangedEvents = true;
                             PersonList.ResetBindings();
                         };

                    PersonList.ResetBindings();
                   
                   
                }
                catch (Exception ex)
                {
                }



            }
            else
            {
                results = "device Not connected";
            }


        }
        // Runs even when the serial is not registered, so every call lasts at least ten seconds.
        Thread.Sleep(10000);

        return results;

    }

   
    /// <summary>
    /// Downloads users from the selected device, waits five more seconds, then shows user_info. The
    /// success alert is registered whatever the download returned.
    /// </summary>
    protected void BtnDownloaduser_Click(object sender, EventArgs e)
    {


        string srno = Device_List.SelectedValue;
        // The returned status text is not used here.
        DownloadUser(srno);
        Thread.Sleep(5000);
        System.Data.DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), " select cast(1 as bit) as [Select], id,UserNo,UserName,UserDepartment,UserPosition,CardNo,Password_1,Face ,Numberoffingerprint,UserID,ExpirationDate,OpeningTimePeriod,EffectiveTimes,status from  user_info  order by UserNo");
        Grid1.DataSource = dt;
        Grid1.DataBind();
        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.EmptyDataText = "No Data Found";

        String csname1 = "<script> alert('Message: All user Download Successfully')</script>";
        this.Page.RegisterStartupScript("vv", csname1);
    }

  





    /// <summary>
    /// Sets every row checkbox to match the header checkbox.
    /// </summary>
    protected void checkid_CheckedChanged(object sender, EventArgs e)
    {
        foreach (GridViewRow rows in Grid1.Rows)
        {

            CheckBox chkResults = (CheckBox)rows.FindControl("cbRows");
            if (checkid.Checked)
            {
                chkResults.Checked = true;
            }
            else
            {
                chkResults.Checked = false;
            }


        }

    }

    /// <summary>
    /// Finds the codec whose FormatID equals the format's Guid, searching the list from
    /// GetImageDecoders; returns null when none matches.
    /// </summary>
    private ImageCodecInfo GetEncoder(ImageFormat format)
    {
        ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
        foreach (ImageCodecInfo codec in codecs)
        {
            if (codec.FormatID == format.Guid)
                return codec;
        }

        return null;
    }

    /// <summary>
    /// Shrinks an image to fit within 480x640 keeping its aspect ratio, then re-encodes it as JPEG
    /// at falling quality until it fits ImageSizeMax. Returns the JPEG bytes; newImage receives a
    /// copy of the resized bitmap, which the caller must dispose.
    /// </summary>
    private byte[] ConvertImage(byte[] bImage, out Bitmap newImage)
    {
        System.Drawing.Image orgImage = System.Drawing.Image.FromStream(new MemoryStream(bImage));
        float fSize = 1;
        // A picture within 480x640 but over the byte limit also enters this branch; both ratios
        // are then at least 1, the cap below keeps fSize at 1 and only the quality loop shrinks
        // it.
        if (orgImage.Width > 480 || orgImage.Height > 640 || bImage.Length > ImageSizeMax)
        {
            float fRagioW = (float)480 / orgImage.Width;
            float fRagioH = (float)640 / orgImage.Height;
            // Takes the smaller ratio so both sides fit, e.g. 600x400 gives 0.8 and 1.6, so 0.8
            // and a result of 480x320; 960x1280 gives 0.5 and 0.5, so 480x640.
            fSize = fRagioW > fRagioH ? fRagioH : fRagioW;
            if (fSize > 1)
            {
                fSize = 1;
            }
        }
        int iWidth = orgImage.Width;
        int iHeight = orgImage.Height;
        // The cast truncates, so 333 x 0.8 = 266.4 becomes 266.
        iWidth = (int)(iWidth * fSize);
        iHeight = (int)(iHeight * fSize);
        byte[] newImageBuf = null;
        ImageCodecInfo ImageInfo = GetEncoder(ImageFormat.Jpeg);
        System.Drawing.Imaging.Encoder QualityEncoder = System.Drawing.Imaging.Encoder.Quality;
        EncoderParameters EncParams = new EncoderParameters(1);
        using (Bitmap gphDest = new Bitmap(iWidth, iHeight, PixelFormat.Format32bppArgb))
        {
            using (Graphics grD = Graphics.FromImage(gphDest))
            {
                grD.PageUnit = GraphicsUnit.Pixel;
                grD.CompositingQuality = CompositingQuality.HighQuality;
                grD.SmoothingMode = SmoothingMode.HighQuality;
                grD.InterpolationMode = InterpolationMode.HighQualityBicubic;
                //To resize the image, draw it at the new size on the new bitmap
                grD.DrawImage(orgImage, new Rectangle(0, 0, iWidth, iHeight));
                grD.Dispose();
            }
            // A separate copy, because gphDest is disposed when the using block ends.
            newImage = new Bitmap(gphDest);
            long quality = 100;
            // Starts at quality 100 and lowers it by 5 per pass, keeping the first encoding at or
            // under ImageSizeMax; there is no lower bound on quality.
            while (true)
            {
                EncoderParameter parameter = new EncoderParameter(QualityEncoder, quality);
                EncParams.Param[0] = parameter;
                using (var ms = new MemoryStream())
                {
                    gphDest.Save(ms, ImageInfo, EncParams);
                    parameter.Dispose();
                    // Only a fitting encoding is kept; larger streams are dropped and the next
                    // pass tries a lower quality.
                    if (ms.Length <= ImageSizeMax)
                    {
                        newImageBuf = ms.ToArray();
                        break;
                    }
                    ms.Close();
                    ms.Dispose();
                }
                quality -= 5;
            }
        }
        return newImageBuf;
    }
    /// <summary>
    /// Uploads the checked grid rows to the selected device as one AddPerson command. Each row is
    /// rebuilt into a Person from user_info, with name and department taken from mst_employee when
    /// a matching card number exists; a row whose fields fail to parse is skipped.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        //清空用户搜寻列表
        PersonList = new BindingList<Person_UI>();
        CardHashTable = new HashSet<uint>();
        try
        {
            CardHashTable.Clear();
        }
        catch (Exception ex)
        { }



        // Nothing is sent and no message is shown when the selected value is not a registered
        // serial.
        string srno = Device_List.SelectedValue;
        if (ConnectorModel._NewegisteredDevices.ContainsKey(srno))
        {

            String deviceIpAndPort = "";
            Boolean registered = ConnectorModel._NewegisteredDevices.TryGetValue(srno, out deviceIpAndPort);
            if (registered)
            {





                foreach (GridViewRow rows in Grid1.Rows)
                {

                    CheckBox chkResults = (CheckBox)rows.FindControl("cbRows");

                    if (chkResults.Checked == true)
                    {

                        try
                        {
                            int idval = Convert.ToInt32(Grid1.DataKeys[rows.RowIndex].Value);

                            Person person = new Person();
                            DataTable dt2 = Database.ExecuteTextDataTable(Session["con"].ToString(), "select * from user_info  where id='" + idval + "'");

                            if (dt2.Rows.Count > 0)
                            {


                                var cardno = dt2.Rows[0]["Userno"].ToString();
                                // Pads UserNo to 8 digits to match mst_employee's stored card
                                // number, e.g. "123" becomes "00000123".
                                DataTable cntpunch = Database.ExecuteTextDataTable(Session["con"].ToString(), "select Empname,Dept_Names  from mst_employee  where cardno='" + SqlQuote(WebSocketLoader.sReplicate1(cardno.Trim(), 8)) + "'");
                                // A non-numeric UserNo throws here and the catch skips the whole
                                // row.
                                person.UserCode = uint.Parse(dt2.Rows[0]["UserNO"].ToString());
                                if (cntpunch.Rows.Count > 0)
                                {
                                    person.PName = cntpunch.Rows[0]["Empname"].ToString();
                                    person.Dept = cntpunch.Rows[0]["Dept_Names"].ToString();
                                }
                                else
                                {
                                    person.Dept = dt2.Rows[0]["UserDepartment"].ToString();
                                    person.PName = dt2.Rows[0]["UserName"].ToString();
                                }
                                person.PCode = "";
                                try
                                {
                                    // A CardNo that is empty or not a number becomes 0 instead of
                                    // dropping the row.
                                    person.CardData = ulong.Parse(dt2.Rows[0]["CardNo"].ToString());

                                }
                                catch (Exception ex)
                                {

                                    person.CardData = 0;
                                }

                                person.Password = dt2.Rows[0]["Password_1"].ToString();
                                // Only the exact text "Normal" maps to status 0; anything else,
                                // including empty, maps to 1.
                                if (dt2.Rows[0]["Status"].ToString().Trim() == "Normal")
                                {
                                    person.CardStatus = 0;
                                }
                                else
                                {
                                    person.CardStatus = 1;
                                }
                                // Numberoffingerprint, ExpirationDate and EffectiveTimes must
                                // parse; a failure in any of them skips the row through the outer
                                // catch.
                                person.FingerprintFeatureCodeCout = int.Parse(dt2.Rows[0]["Numberoffingerprint"].ToString());

                                if (dt2.Rows[0]["UserID"].ToString().Trim() == "Normal User")
                                {
                                    person.Identity = 0;
                                }
                                else
                                {
                                    person.Identity = 1;
                                }


                                person.Expiry = DateTime.Parse(dt2.Rows[0]["ExpirationDate"].ToString());
                                // 65535 is ushort.MaxValue.
                                person.OpenTimes = ushort.Parse("65535");
                                person.TimeGroup = int.Parse(dt2.Rows[0]["EffectiveTimes"].ToString());
                                AddPersonToList(person);


                            }
                        }
                        catch (Exception ex)
                        {



                        }
                    }


                }
                string[] words = deviceIpAndPort.Split(':');
                string ip = words[0];
                string port = words[1];
                ConnectorModel connector = new ConnectorModel();
                connector.Password = "FFFFFFFF";
                connector.RemoteIP = ip;
                connector.RemotePort = int.Parse(port);
                connector.SN = srno;
                INCommandDetail commandBase1 = GetCommandDetail(connector);

                ReadPersonDataBase cmd = new ReadPersonDataBase(commandBase1);
                // Longer timeout than the download path, and no restarts, for the batch write.
                commandBase1.Timeout = 15000;

                commandBase1.RestartCount = 0;
                INCommand Nd = null;

                var selectedOrCachedCards = new List<Person>();
                // PersonList holds only the rows rebuilt above, because both collections were
                // replaced at the start of this handler.
                foreach (var person in PersonList)
                {
                    // Keeps only card values below uint.MaxValue; a CardNo that failed to parse
                    // was set to 0 and still passes.
                    if (person.Person.CardData < (ulong)uint.MaxValue)
                        selectedOrCachedCards.Add(person.Person);

                }
                // With no usable person, Nd stays null and nothing is queued or reported.
                if (selectedOrCachedCards.Count > 0)
                {
                    var param = new AddPerson_Parameter(selectedOrCachedCards);

                    Nd = new AddPerson(commandBase1, param);
                }





                if (Nd != null)
                {

                    frmMain.mAllocator.AddCommand(Nd);
                    // cmd is never queued; the handler calls its getResult and registers the
                    // success alert when the queued AddPerson completes.
                    commandBase1.CommandCompleteEvent += (sdr, cmde) =>
                    {

                        cmd.getResult();
                        String csname3 = "<script> alert('Message: User List uploaded successfully :')</script>";
                        this.Page.RegisterStartupScript("vv", csname3);

                        return;
                    };


                }
            }
        }
    }
    /// <summary>
    /// Uploads the checked rows like Button3_Click, with a shorter timeout and every person set to
    /// Identity 0, then in the completion callback sends each checked row's stored photo as a
    /// feature code.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        //清空用户搜寻列表
        PersonList = new BindingList<Person_UI>();
        CardHashTable = new HashSet<uint>();
        try
        {
            CardHashTable.Clear();
        }
        catch (Exception ex)
        { }

        string results = "";

        string srno = Device_List.SelectedValue;
        if (ConnectorModel._NewegisteredDevices.ContainsKey(srno))
        {

            String deviceIpAndPort = "";
            Boolean registered = ConnectorModel._NewegisteredDevices.TryGetValue(srno, out deviceIpAndPort);
            if (registered)
            {
                foreach (GridViewRow rows in Grid1.Rows)
                {

                    CheckBox chkResults = (CheckBox)rows.FindControl("cbRows");

                    if (chkResults.Checked == true)
                    {

                        try
                        {
                            int idval = Convert.ToInt32(Grid1.DataKeys[rows.RowIndex].Value);

                            Person person = new Person();
                            DataTable dt2 = Database.ExecuteTextDataTable(Session["con"].ToString(), "select * from user_info  where id='" + idval + "'");

                            if (dt2.Rows.Count > 0)
                            {

                                DataTable cntpunch = Database.ExecuteTextDataTable(Session["con"].ToString(), "select Empname,Dept_Names  from mst_employee  where cardno='" + SqlQuote(WebSocketLoader.sReplicate1(dt2.Rows[0]["Userno"].ToString().Trim(), 8)) + "'");
                                person.UserCode = uint.Parse(dt2.Rows[0]["UserNO"].ToString());
                                if (cntpunch.Rows.Count > 0)
                                {
                                    person.PName = cntpunch.Rows[0]["Empname"].ToString();
                                    person.Dept = cntpunch.Rows[0]["Dept_Names"].ToString();
                                }
                                else
                                {
                                    person.Dept = dt2.Rows[0]["UserDepartment"].ToString();
                                    person.PName = dt2.Rows[0]["UserName"].ToString();
                                }
                                person.PCode = "";
                                try
                                {
                                    person.CardData = ulong.Parse(dt2.Rows[0]["CardNo"].ToString());

                                }
                                catch (Exception ex)
                                {

                                    person.CardData = 0;
                                }

                                person.Password = dt2.Rows[0]["Password_1"].ToString();
                                if (dt2.Rows[0]["Status"].ToString().Trim() == "Normal")
                                {
                                    person.CardStatus = 0;
                                }
                                else
                                {
                                    person.CardStatus = 1;
                                }
                                person.FingerprintFeatureCodeCout = int.Parse(dt2.Rows[0]["Numberoffingerprint"].ToString());
                                // Unlike Button3_Click, the UserID column is ignored here.
                                person.Identity = 0;
                                person.Expiry = DateTime.Parse(dt2.Rows[0]["ExpirationDate"].ToString());
                                person.OpenTimes = ushort.Parse("65535");
                                person.TimeGroup = int.Parse(dt2.Rows[0]["EffectiveTimes"].ToString());
                                AddPersonToList(person);


                            }
                        }
                        catch (Exception ex)
                        {



                        }
                    }


                }
                string[] words = deviceIpAndPort.Split(':');
                string ip = words[0];
                string port = words[1];
                ConnectorModel connector = new ConnectorModel();
                connector.Password = "FFFFFFFF";
                connector.RemoteIP = ip;
                connector.RemotePort = int.Parse(port);
                connector.SN = srno;
                INCommandDetail commandBase1 = GetCommandDetail(connector);

                ReadPersonDataBase cmd = new ReadPersonDataBase(commandBase1);
                // Overrides the 600 set in GetCommandDetail; RestartCount 0 means no retries.
                commandBase1.Timeout = 1500;

                commandBase1.RestartCount = 0;
                INCommand Nd = null;

                var selectedOrCachedCards = new List<Person>();
                foreach (var person in PersonList)
                {
                    if (person.Person.CardData < (ulong)uint.MaxValue)
                        selectedOrCachedCards.Add(person.Person);

                }
                if (selectedOrCachedCards.Count > 0)
                {
                    var param = new AddPerson_Parameter(selectedOrCachedCards);

                    Nd = new AddPerson(commandBase1, param);
                }





                if (Nd != null)
                {

                    frmMain.mAllocator.AddCommand(Nd);
                    // Runs after AddPerson completes and walks the grid's checked rows a second
                    // time, queueing one photo write per row that has image data.
                    commandBase1.CommandCompleteEvent += (sdr, cmde) =>
                    {

                        cmd.getResult();

                        foreach (GridViewRow rows in Grid1.Rows)
                        {
                            CheckBox chkResults1 = (CheckBox)rows.FindControl("cbRows");
                            if (chkResults1.Checked == true)
                            {

                                try
                                {
                                    int idval = Convert.ToInt32(Grid1.DataKeys[rows.RowIndex].Value);

                                    // Photo rows are read through the SqlConnFkWeb connection
                                    // string from configuration, not the session connection used
                                    // elsewhere on this page.
                                    string conn1 = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                                    DataTable dtsrno = Database.ExecuteTextDataTable(conn1, "select UserNo ,Imagedata from user_info  where id='" + idval + "' and len(Imagedata)>200");

                                  
                                    // The two-second pause happens for every checked row,
                                    // including rows without image data.
                                    Thread.Sleep(2000);
                                    if (dtsrno.Rows.Count > 0)
                                    {
                                        connector.Password = "FFFFFFFF";
                                        connector.RemoteIP = ip;
                                        connector.RemotePort = int.Parse(port);
                                        connector.SN = srno;
                                        INCommandDetail commandBaseimage = GetCommandDetail(connector);

                                        // These returns leave the whole callback, so rows after
                                        // the one that triggers them get no photo.
                                        if (commandBaseimage == null) return;
                                        int cardIndex = 0;

                                        var bImage = Convert.FromBase64String(dtsrno.Rows[0]["Imagedata"].ToString());
                                        Bitmap newImage;
                                        bImage = ConvertImage(bImage, out newImage);

                                        // UserNo doubles as the device card index; a non-numeric
                                        // or negative value ends the callback here.
                                        if (!int.TryParse(dtsrno.Rows[0]["UserNo"].ToString(), out cardIndex) || cardIndex < 0)
                                        {
                                            return;
                                        }

                                        // The two 1 arguments are passed unchanged to the library;
                                        // the image bytes are already under ImageSizeMax.
                                        var writeParam = new WriteFeatureCode_Parameter(cardIndex, 1, 1, bImage);
                                        WriteFeatureCode cmd1 = new WriteFeatureCode(commandBaseimage, writeParam);
                                        frmMain.mAllocator.AddCommand(cmd1);
                                        commandBaseimage.CommandCompleteEvent += (sdr12, cmde12) =>
                                        {
                                            WriteFeatureCode_Result result11 = cmde12.Command.getResult() as WriteFeatureCode_Result;

                                            if (result11.Result.ToString() == "1")
                                            {
                                                results = "Enroll Complete";
                                            }
                                            else
                                            {
                                                results = "Enroll Failed";
                                            }
                                            return;
                                        };
                                    }



                                }


                                catch (Exception ex)
                                {




                                }
                            }
                        }
                        return;
                    };




                }
            }
            // Registered as soon as the selected key is registered, before any queued command
            // finishes and even when no row was checked.
            string csname4 = "<script> alert('Message: Admin Remove Successfully')</script>";
                this.Page.RegisterStartupScript("vv", csname4);
        }
    }
    /// <summary>
    /// Sends each checked row that has stored image data to the selected device as a person
    /// together with a face image, one AddPeosonAndImage command per row.
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {

        try
        {
            // Creates the staging table on first use; later clicks hit the "already exists" error,
            // which is ignored.
            Database.ExecuteText(Session["con"].ToString(), " create table  user_info_temp(userno int, Imagedata nvarchar(max))");
        }
        catch (Exception ex)
        {

        }

        try
        {
            // Empties the staging table; this handler only clears it and never adds rows to it.
            Database.ExecuteText(Session["con"].ToString(), "Truncate Table user_info_temp ");
        }
        catch (Exception ex)
        {
        }


        foreach (GridViewRow rows in Grid1.Rows)
        {
            CheckBox chkResults1 = (CheckBox)rows.FindControl("cbRows");
            if (chkResults1.Checked == true)
            {
                int idval = Convert.ToInt32(Grid1.DataKeys[rows.RowIndex].Value);
                // len(Imagedata)>200 skips rows whose stored image text is empty or too short to
                // hold a picture.
                DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "select UserNo ,Imagedata,UserName from user_info  where id='" + idval + "' and len(Imagedata)>200");
                if (dt.Rows.Count > 0)
                {
                    String scon = Device_List.SelectedValue;
                    if (ConnectorModel._NewegisteredDevices.ContainsKey(scon))
                    {

                        String deviceIpAndPort = "";
                        Boolean registered = ConnectorModel._NewegisteredDevices.TryGetValue(scon, out deviceIpAndPort);
                        if (registered)
                        {

                            string[] words2 = deviceIpAndPort.Split(':');
                            string ip = words2[0];
                            string port = words2[1];
                            ConnectorModel connector = new ConnectorModel();
                            connector.Password = "FFFFFFFF";
                            connector.RemoteIP = ip;

                            connector.RemotePort = int.Parse(port);
                            connector.SN = scon;
                            INCommandDetail commandBaseimage = GetCommandDetail(connector);

                            Person person1 = null;
                            // This loop has no try, so a UserNo that is not a valid uint throws
                            // out of the handler and stops the remaining rows.
                            person1 = new Person(uint.Parse(dt.Rows[0]["UserNo"].ToString()), dt.Rows[0]["UserName"].ToString());

                            if (person1 == null)
                            {

                                return;
                            }

                            if (commandBaseimage == null) return;

                            string base64 = dt.Rows[0]["Imagedata"].ToString();


                            var bImage = Convert.FromBase64String(base64);
                            // Sizes the image through ImageTool to 480x640 with a byte cap of
                            // 122880, larger than the 51200 used by ConvertImage for feature-code
                            // writes.
                            bImage = ImageTool.ConvertImage(bImage, 480, 640, 122880, true);
                            // Wraps the bytes as identification data of type 1 for the combined
                            // person-and-image command.
                            var it = new IdentificationData(1, bImage);

                            var paramU = new AddPersonAndImage_Parameter(person1, it);
                            // Sets the library's WaitRepeatMessage flag on the parameter before
                            // the command is built.
                            paramU.WaitRepeatMessage = true;
                            var comD = new AddPeosonAndImage(commandBaseimage, paramU);


                            frmMain.mAllocator.AddCommand(comD);

                            // Spaces queued commands 1.5 seconds apart, one per checked row.
                            Thread.Sleep(1500);
                        }

                    }
                }
            }
        }



    }


    /// <summary>
    /// Drains user_info_temp one photo at a time: takes a row, deletes it, writes its image to the
    /// device, and calls itself again from the completion handler. The chain ends when no row with
    /// image data is left, UserNo is not a valid index, or an exception occurs.
    /// </summary>
    void uploadphoto()
    {


        string srno = Device_List.SelectedValue;
        if (ConnectorModel._NewegisteredDevices.ContainsKey(srno))
        {

            String deviceIpAndPort = "";
            Boolean registered = ConnectorModel._NewegisteredDevices.TryGetValue(srno, out deviceIpAndPort);
            if (registered)
            {
                try
                {
                    // Also sets the shared static Database._WF_APPLICATION1 to the configured
                    // connection string.
                    Database._WF_APPLICATION1 = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                    string conn1 = Database._WF_APPLICATION1;

                    // top 1 without an order by takes whichever qualifying row the server returns
                    // first.
                    DataTable dtsrno = Database.ExecuteTextDataTable(conn1, "select top 1  UserNo ,Imagedata from user_info_temp      where  len(Imagedata)>200");

                    if (dtsrno.Rows.Count > 0)
                    {

                        // The row is deleted before the write so the next recursive call cannot
                        // pick it again, even if the write then fails.
                        Database.ExecuteText(conn1, "Delete  from user_info_temp  where UserNo=" + dtsrno.Rows[0]["UserNo"].ToString() + "");

                        string[] words2 = deviceIpAndPort.Split(':');
                        string ip = words2[0];
                        string port = words2[1];
                        ConnectorModel connector = new ConnectorModel();
                        connector.Password = "FFFFFFFF";
                        connector.RemoteIP = ip;
                        connector.RemotePort = int.Parse(port);
                        connector.SN = srno;
                        INCommandDetail commandBaseimage = GetCommandDetail(connector);
                        if (commandBaseimage == null) return;
                        int cardIndex = 0;

                        var bImage = Convert.FromBase64String(dtsrno.Rows[0]["Imagedata"].ToString());
                        Bitmap newImage;
                        bImage = ConvertImage(bImage, out newImage);

                        if (!int.TryParse(dtsrno.Rows[0]["UserNo"].ToString(), out cardIndex) || cardIndex < 0)
                        {
                            return;
                        }

                        var writeParam = new WriteFeatureCode_Parameter(cardIndex, 1, 1, bImage);
                        WriteFeatureCode cmd1 = new WriteFeatureCode(commandBaseimage, writeParam);
                        frmMain.mAllocator.AddCommand(cmd1);
                        // Success and failure both continue the chain, so one failed write does
                        // not stop the remaining photos.
                        commandBaseimage.CommandCompleteEvent += (sdr12, cmde12) =>
                        {
                            WriteFeatureCode_Result result11 = cmde12.Command.getResult() as WriteFeatureCode_Result;

                            if (result11.Result.ToString() == "1")
                            {
                                uploadphoto();
                            }
                            else
                            {
                                uploadphoto();
                            }
                            return;
                        };


                    }

                }
                catch (Exception ex)
                {



                }
            }

        }
    }


    /// <summary>
    /// Fetches enrolment photos from the selected device for every user_info row whose Imagedata is
    /// null, one user at a time with a two-second pause.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {


        // len(null) is null in SQL, so this selects rows where Imagedata itself is null; an empty
        // string has length 0 and is not selected.
        DataTable dtsrno = Database.ExecuteTextDataTable(Session["con"].ToString(), " select Userno   from user_info  where   len(Imagedata) is null  ");
        if (dtsrno.Rows.Count > 0)
        {
            for (int icnt = 0; icnt <= dtsrno.Rows.Count - 1; icnt++)
            {
                try
                {
                    string srno = Device_List.SelectedValue;
                    BioServcie service = new BioServcie();
                    service.DdownloadEnrollPhoto(srno,  dtsrno.Rows[icnt]["Userno"].ToString(), "");
                    service.Dispose();
                }
                catch (Exception ex)
                { 
                    // The error text is JavaScript-encoded so quotes in it do not break the alert
                    // literal; the first failure ends the loop.
                    string error_msg1 = "<script> alert('Message: " + HttpUtility.JavaScriptStringEncode(ex.Message) + "')</script>";
                     this.Page.RegisterStartupScript("vv", error_msg1);
                     return; }
                // Pause between users; only reached after a successful call.
                Thread.Sleep(2000);
            }


            // Shown only when at least one row was found and no call threw.
            String error_msg = "<script> alert('Message: Download Photo data complete')</script>";
            this.Page.RegisterStartupScript("vv", error_msg);
        }

    }
}
