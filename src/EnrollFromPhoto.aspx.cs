/*
 * Lists attendance devices, checks whether the chosen one is online, and enrolls a user photo on
 * it, then adds a matching employee row. Page_Load fills Device_List; selecting a device loads its
 * type into LDev_ID, which decides every later branch: five type names queue a SET_USER_INFO
 * command through FKWebTools.MakeCmd that Timer_Watch then polls, while the Pro2k type calls
 * BioServcie.EnrollPhoto directly. Button1_Click1 must succeed first, because it copies the device
 * id into deviceSRno. Uploaded and parsed biometric data is shared through static FKWebTools
 * fields, and Session keys "operation", "trans_id" and "dev_id" carry state between postbacks.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FKWeb;

public partial class EnrollFromPhoto : System.Web.UI.Page
{
    /// <summary>
    /// Operation codes stored in Session["operation"]; Timer_Watch reads the code back once a
    /// command reaches RESULT or CANCELLED to choose how to finish. This page only ever writes
    /// SET_USER_INFO.
    /// </summary>
    private const int GET_USER_LIST = 0;
    private const int GET_USER_INFO = 1;
    private const int SET_USER_INFO = 2;
    private const int DEL_USER_INFO = 3;
    private const int ALL_DEL = 4;

    string msDbConn;
    /// <summary>
    /// A new instance is created inside each handler that uses it, because page instances live for
    /// one request only; it is closed at the end of that handler.
    /// </summary>
    SqlConnection msqlConn;

    /// <summary>
    /// Static, so one counter is shared by every request and user in the application domain.
    /// Button3_Click resets it to 501 and increments before use, so the first file gets user id
    /// 502.
    /// </summary>
    public static int countis = 0;
    string mDevId;
    string mUserId;
    string mTransId;

    /// <summary>
    /// Runs setup only on the first GET; postbacks keep the bound list and layout class through
    /// view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A menu type of "H" switches the wrapper to a full-width fluid container; any other
            // value gives the fixed-width one.
            if (DataMonitoring.Database.menutype == "H")
            { usermanger12.Attributes.Add("class", "container-fluid"); }
            else
            { usermanger12.Attributes.Add("class", "container"); }


            try
            {

                // Column names come from the first SELECT of the UNION, so the placeholder row has
                // text "0" and value "Select Device", and each real row has text "ip / pwd" and
                // value MachineIp. Session["con"] must already hold a connection string; if it is
                // missing, the exception is swallowed and the list stays empty.
                System.Data.DataTable dt = DataMonitoring.Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), " select '0' as Machineno, 'Select Device' as MachineIp  union all  Select  MachineIp +' / '+ pwd  as  Machineno , MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId   order by MachineNo  ");
                Device_List.DataSource = dt;
                Device_List.DataValueField = "MachineIp";
                Device_List.DataTextField = "Machineno";
                Device_List.DataBind();
            }

            catch (Exception ex)
            { }

        }
    }

    /// <summary>
    /// Turns a user-info result buffer into form values and static FKWebTools arrays. The buffer is
    /// a JSON string followed by binary blobs. The JSON's "user_photo" and each "enroll_data" entry
    /// hold a 1-based blob reference, which GetBinIndex turns into a position. Blobs are then
    /// consumed from the front of binDataBuffer in position order, so the JSON references must
    /// cover the blobs in the order they were sent.
    /// </summary>
    private void getdata(byte[] bytCmdResult, string mDevId, string mUserId)
    {
        FKWebCmdTrans fkwermdtrans = new FKWebCmdTrans();
        string stringResult = null;
        JObject jObjUserInfo;
        int x, position;
        byte[] binDataBuffer = new byte[0];
        fkwermdtrans.GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out stringResult, out binDataBuffer);

        // parse string JSON data
        jObjUserInfo = JObject.Parse(stringResult);

        // get user information
        txtuserid.Text = jObjUserInfo["user_id"].ToString();
        txtusername.Text = jObjUserInfo["user_name"].ToString();
        string Userprivgeisnew = jObjUserInfo["user_privilege"].ToString();
        // FindByText returns null for an unknown privilege, IndexOf then gives -1, and setting
        // SelectedIndex to -1 clears the selection.
        UserPriv.SelectedIndex = UserPriv.Items.IndexOf(UserPriv.Items.FindByText(Userprivgeisnew));

        // get enroll indexes
        position = 0;
        // Positions run from 0 to BACKUP_MAX, one slot per possible blob.
        int BACKUP_INDEX_NUMBER = FKWebTools.BACKUP_MAX + 1;

        int[] nEnrollIndex;
        nEnrollIndex = new int[BACKUP_INDEX_NUMBER];
        int i;
        for (i = 0; i < BACKUP_INDEX_NUMBER; i++)
        {
            // -1 marks an empty position. Only the finger slots up to BACKUP_FP_9 are reset, so
            // fingerprints from a previous user do not survive in the shared static arrays.
            nEnrollIndex[i] = -1;
            if (i <= FKWebTools.BACKUP_FP_9)
                FKWebTools.mFinger[i] = new byte[0];
        }
        FKWebTools.mFace = new byte[0];
        FKWebTools.mPhoto = new byte[0];

        // parse photo index
        try
        {
            // When "user_photo" is absent, ToString on the null token throws, and the catch simply
            // leaves the photo out. A reference that GetBinIndex maps to 1 lands at position 0.
            string user_photo = jObjUserInfo["user_photo"].ToString();
            if (user_photo.Length > 0)
            {
                position = FKWebTools.GetBinIndex(user_photo) - 1;
                nEnrollIndex[position] = FKWebTools.BACKUP_USER_PHOTO;
            }
        }
        catch (Exception ex)
        {
        }

        string StatusText = "";
        // parse enroll index
        JArray jarray_enroll_data_array = JArray.Parse(jObjUserInfo["enroll_data_array"].ToString());
        // Each entry pairs a backup number with a blob reference. For example, backup number 3
        // whose reference maps to 2 sets position 1 to 3 and appends ":1-3" to the status text.
        foreach (JObject jobj_enroll_data in jarray_enroll_data_array.Children<JObject>())
        {
            int number = Convert.ToInt32(jobj_enroll_data["backup_number"].ToString());
            string enroll_data = jobj_enroll_data["enroll_data"].ToString();
            position = FKWebTools.GetBinIndex(enroll_data) - 1;
            nEnrollIndex[position] = number;
            StatusText = StatusText + ":" + position + "-" + number;
        }
        // The checkboxes are cleared first and set again only if a face or finger blob is actually
        // found below.
        Fp.Checked = false;
        Face.Checked = false;
        StatusTxt.Text = StatusText;
        // parse enroll data
        byte[] fpData, faceData, cardData, pswData, photoData;
        int x1;
        // Walks positions in ascending order because each GetBinarySize and GetBinaryData pair
        // takes the next blob off the front of the buffer. Skipping one would misalign every later
        // read.
        for (position = 0; position < BACKUP_INDEX_NUMBER; position++)
        {
            if (nEnrollIndex[position] != -1)
            {
                if (nEnrollIndex[position] == FKWebTools.BACKUP_USER_PHOTO)
                {
                    photoData = new byte[0];
                    // GetBinarySize reads the length prefix and advances the buffer past it, and
                    // GetBinaryData then copies exactly x1 bytes and advances again.
                    x1 = FKWebTools.GetBinarySize(binDataBuffer, ref binDataBuffer);
                    // The photo is saved under the page's photo folder as "<device>_<user>.jpg"
                    // using the parameters, not the page fields. A write failure is swallowed, but
                    // mPhoto has already been filled.
                    string filePath = Server.MapPath(".") + "\\photo\\" + mDevId + "_" + mUserId + ".jpg";
                    string filePath1 = ".\\photo\\" + mDevId + "_" + mUserId + ".jpg";
                    FKWebTools.GetBinaryData(binDataBuffer, x1, ref photoData, ref binDataBuffer);
                    FKWebTools.mPhoto = new byte[x1];
                    Array.Copy(photoData, FKWebTools.mPhoto, x1);
                    try
                    {
                        FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                        fs.Write(photoData, 0, photoData.Length);
                        fs.Close();
                    }
                    catch
                    {

                    }
                }
                if (nEnrollIndex[position] == FKWebTools.BACKUP_PSW)
                {
                    pswData = new byte[0];
                    // GetStringFromBSCommBuffer does not take the buffer by ref, so it only peeks
                    // at the front blob as text. The size and data reads after it then move past
                    // the same blob.
                    Password.Text = fkwermdtrans.GetStringFromBSCommBuffer(binDataBuffer);
                    x = FKWebTools.GetBinarySize(binDataBuffer, ref binDataBuffer);
                    FKWebTools.GetBinaryData(binDataBuffer, x, ref pswData, ref binDataBuffer);
                }
                if (nEnrollIndex[position] == FKWebTools.BACKUP_CARD)
                {
                    cardData = new byte[0];
                    CardNum.Text = fkwermdtrans.GetStringFromBSCommBuffer(binDataBuffer);
                    x = FKWebTools.GetBinarySize(binDataBuffer, ref binDataBuffer);
                    FKWebTools.GetBinaryData(binDataBuffer, x, ref cardData, ref binDataBuffer);
                }
                if (nEnrollIndex[position] == FKWebTools.BACKUP_FACE)
                {
                    faceData = new byte[0];
                    x = FKWebTools.GetBinarySize(binDataBuffer, ref binDataBuffer);
                    FKWebTools.GetBinaryData(binDataBuffer, x, ref faceData, ref binDataBuffer);
                    Face.Checked = true;
                    FKWebTools.mFace = new byte[x];
                    Array.Copy(faceData, FKWebTools.mFace, x);
                }
                // For fingerprints the backup number itself is the mFinger slot, so backup number
                // k fills mFinger[k].
                if ((nEnrollIndex[position] >= FKWebTools.BACKUP_FP_0) && (nEnrollIndex[position] <= FKWebTools.BACKUP_FP_9))
                {
                    fpData = new byte[0];
                    x = FKWebTools.GetBinarySize(binDataBuffer, ref binDataBuffer);
                    FKWebTools.GetBinaryData(binDataBuffer, x, ref fpData, ref binDataBuffer);
                    Fp.Checked = true;
                    FKWebTools.mFinger[nEnrollIndex[position]] = new byte[x];
                    Array.Copy(fpData, FKWebTools.mFinger[nEnrollIndex[position]], x);
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
    }




    /// <summary>
    /// Reads the whole file into an array sized from the stream length, one byte at a time.
    /// Disposing the BinaryReader also closes the FileStream it wraps, and a missing file throws to
    /// the caller.
    /// </summary>
    public static byte[] ConvertImageToByteArray(string imagePath)
    {

        byte[] imageBytes = null;

        FileStream fs = new FileStream(imagePath, FileMode.Open, FileAccess.Read);

        using (BinaryReader br = new BinaryReader(fs))
        {

            imageBytes = new byte[br.BaseStream.Length];

            for (int i = 0; i < br.BaseStream.Length; i++)
            {

                imageBytes[i] = br.ReadByte();

            }

        }

        return imageBytes;

    }

    /// <summary>
    /// Saves the upload under /UploadedFiles, keeping the original base name but forcing a .jpg
    /// extension, so a later upload with the same base name overwrites it. The file is read back
    /// and base64-encoded for BioServcie.EnrollPhoto. deviceSRno is filled only by a successful
    /// Button1_Click1.
    /// </summary>
    protected void btnsetuser_Click(object sender, EventArgs e)
    {

        if (FileUpload1.HasFile)
        {
            try
            {
                string uploadPath = Server.MapPath("/UploadedFiles") + "\\" + Path.GetFileNameWithoutExtension(FileUpload1.FileName) + ".jpg";
                FileUpload1.SaveAs(uploadPath);

                byte[] imageBytes = ConvertImageToByteArray(uploadPath);

                string base64 = System.Convert.ToBase64String(imageBytes, 0, imageBytes.Length);

                BioServcie service = new BioServcie();

                string result = service.EnrollPhoto(deviceSRno.Text.Trim(), txtuserid.Text.Trim(), txtusername.Text.Trim(), base64);
                // Only the exact reply "Enroll Complete" counts as success; any other text shows
                // the failure alert. Exceptions end the handler with no message.
                if (result == "Enroll Complete")
                {

                    string message = "<script> alert('Message: Enroll from Photo complete')</script>";
                    txtuserid.Text = "";
                    txtusername.Text = "";
                    // Every alert in this page uses the key "vv", and ASP.NET ignores a second
                    // startup script registered under the same key, so at most one alert shows per
                    // response.
                    this.Page.RegisterStartupScript("vv", message);
                }
                else
                {

                    string message = "<script> alert('Message: Enroll from Photo  Failed')</script>";
                    this.Page.RegisterStartupScript("vv", message);
                }
            }
            catch { }

        }
    }
    private void Enables(bool flag)
    {
    }

    /// <summary>
    /// Refreshes the status of one device from tbl_fkdevice_status. If the last update is too old,
    /// the row is marked disconnected before CheckDeviceLives redraws the status image. This also
    /// sets the static Database._WF_APPLICATION connection string, which other code may read.
    /// </summary>
    private void select_device(string Devicesno)
    {

        SqlConnection myConn;
        string strSQL, str;
        string mDevId = Devicesno;
        Database._WF_APPLICATION = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        myConn = new SqlConnection(Database._WF_APPLICATION);
        myConn.Open();

        // Display Device
        LDev_Name.Text = Device_List.SelectedItem.Text + ":" + Device_List.SelectedItem.Value;
        int statusFound = 0;
        strSQL = "select * from tbl_fkdevice_status where device_id=@device_id";

        SqlCommand myCmd = new SqlCommand(strSQL, myConn);
        myCmd.Parameters.AddWithValue("@device_id", mDevId);
        SqlDataReader myReader = myCmd.ExecuteReader();
        DateTime now = System.DateTime.Now;
        DateTime lastUpdateTime;
        long lDiff = 0;
        try
        {
            // Columns are read by ordinal: 1 is the device name, 3 is the last update time, and 5
            // is a JSON string. If that JSON does not parse, the catch closes the reader and
            // CheckDeviceLives is skipped.
            if (myReader.HasRows && myReader.Read())
            {
                statusFound = 1;
                LDev_Name.Text = myReader.GetString(1);
                str = myReader.GetString(5);
                JObject jobj = JObject.Parse(str);
                lastUpdateTime = myReader.GetDateTime(3);
                lDiff = now.Ticks - lastUpdateTime.Ticks;
                UpdateTimeTxt.Text = Convert.ToString(lastUpdateTime);
                // DateTime ticks are 100 ns, so 1,800,000,000 ticks is 180 seconds. A device last
                // seen 200 s ago gives 2,000,000,000 and is marked disconnected.
                if (lDiff > 1800000000)
                {
                    myReader.Close();
                    // The id is inlined with single quotes doubled. The reader must be closed
                    // first because the same connection runs this command.
                    strSQL = "UPDATE tbl_fkdevice_status SET connected='" + 0 + "'" + " where device_id='" + mDevId.Replace("'", "''") + "'";
                    FKWebTools.ExecuteSimpleCmd(myConn, strSQL);
                    FKWebTools.CheckDeviceLives(myConn, StatusImg, UpdateTimeTxt, mDevId);
                    myConn.Close();
                    return;
                }
            }
            if (statusFound == 0)
            {
                // With no status row, LDev_ID gets the device id in place of the type name loaded
                // by Device_List_SelectedIndexChanged. That changes which type branch this page
                // takes on later postbacks.
                LDev_ID.Text = mDevId;
                LDev_Name.Text = Device_List.SelectedItem.Text;
            }
            myReader.Close();
            FKWebTools.CheckDeviceLives(myConn, StatusImg, UpdateTimeTxt, mDevId);
        }
        catch (Exception ex1)
        {
            myReader.Close();
        }

        myConn.Close();

    }

    /// <summary>
    /// Connection check, chosen by the type name in LDev_ID. For the five listed types,
    /// select_device runs first, so a stale device is already set to 0 before its flag is read. For
    /// Pro2k, being present in ConnectorModel._NewegisteredDevices is what counts as connected.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {
        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            SqlConnection myConn;
            string strSQL;

            Database._WF_APPLICATION = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            myConn = new SqlConnection(Database._WF_APPLICATION);
            myConn.Open();
            select_device(Device_List.SelectedValue);

            strSQL = "select connected,last_update_time from tbl_fkdevice_status where device_id=@device_id";

            int connected = 1;
            SqlCommand myCmd = new SqlCommand(strSQL, myConn);
            myCmd.Parameters.AddWithValue("@device_id", Device_List.SelectedValue);
            SqlDataReader myReader = myCmd.ExecuteReader();
            try
            {
                // With no status row, no image or alert changes. GetInt32 throws if the column is
                // not an int, and the catch then only closes the reader.
                if (myReader.HasRows && myReader.Read())
                {
                    connected = myReader.GetInt32(0);
                    if (connected == 1)
                    {
                        // On success the device id is saved to Session and deviceSRno, which
                        // btnsetuser_Click and the Pro2k enroll path send to BioServcie.
                        Session["dev_id"] = Device_List.SelectedValue;
                        LDev_Name.Text = Device_List.SelectedValue;
                        deviceSRno.Text = Device_List.SelectedValue;
                        StatusImg.ImageUrl = "~/images/greenon.png";
                        string addclient = "<script> alert('Message:  Device Connected Successfully')</script>";
                        this.Page.RegisterStartupScript("vv", addclient);
                    }
                    else
                    {
                        string addclient = "<script> alert('Message:  Device Not Connected')</script>";
                        this.Page.RegisterStartupScript("vv", addclient);
                        StatusImg.ImageUrl = "~/images/redon.png";
                    }
                }
                myReader.Close();
            }
            catch
            {
                myReader.Close();
            }
            myConn.Close();
        }
        if (LDev_ID.Text.Trim() == "Pro2k")
        {
            string machineIp = "";
            // The key is the selected MachineIp. The out value is not used; only the lookup's
            // success matters.
            bool successd = DataMonitoring.Model.ConnectorModel._NewegisteredDevices.TryGetValue(Device_List.SelectedValue, out machineIp);
            if (successd)
            {
                LDev_Name.Text = Device_List.SelectedValue;
                deviceSRno.Text = Device_List.SelectedValue;
                StatusImg.ImageUrl = "~/images/greenon.png";
                string addclient = "<script> alert('Message:  Device Connected Successfully')</script>";
                this.Page.RegisterStartupScript("vv", addclient);
            }
            else
            {
                string addclient = "<script> alert('Message:  Device Not Connected')</script>";
                this.Page.RegisterStartupScript("vv", addclient);
                StatusImg.ImageUrl = "~/images/redon.png";
            }
        }
    }

    /// <summary>
    /// Loads type and IP for the chosen device. With no matching row, the labels keep their
    /// previous values, and any error leaves them as they were.
    /// </summary>
    protected void Device_List_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            string selectedDevice = Device_List.SelectedValue;
            System.Data.DataTable dt = DataMonitoring.Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " select  MachineIP,MachineType,MachineNo  from dbo.mst_machineType1  where   MachineIP='" + selectedDevice.Replace("'", "''") + "'");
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
    /// Left-pads with zeros to maxlength. For "42" and 8 it returns "00000042". A longer value gets
    /// no padding, because the loop does not run for a negative count. Padding counts the untrimmed
    /// length but the result is trimmed, so " 42" yields 5 zeros plus "42", only 7 characters. A
    /// null value throws.
    /// </summary>
    public static string sReplicate1(string sVal, int maxlength)
    {
        int reqdlen = 0;
        string sVal1 = "";
        string ret;
        reqdlen = maxlength - sVal.ToString().Length;
        for (int i = 0; i < reqdlen; i++)
        {
            sVal1 = sVal1 + "0";
        }
        ret = sVal1 + sVal.ToString().Trim();
        return ret;
    }

    /// <summary>
    /// Enrolls the uploaded photo. For the five listed types it builds a SET_USER_INFO command,
    /// queues it with MakeCmd and lets Timer_Watch poll the outcome. For Pro2k it calls
    /// BioServcie.EnrollPhoto directly. In both paths an employee row is then added if none matches
    /// the padded user id. Nothing happens unless a file was uploaded.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        if ((LDev_ID.Text.Trim() == "New FaceId 401") || (LDev_ID.Text.Trim() == "RS-9") || (LDev_ID.Text.Trim() == "Pro-1400") || (LDev_ID.Text.Trim() == "Pro-1400T") || (LDev_ID.Text.Trim() == "Pro-1100"))
        {
            // Only the queued-command path requires a user name; the Pro2k branch below does not
            // check it.
            if (txtusername.Text.Trim() == "")
            {
                string message = "<script> alert('Message: Required User Name')</script>";
                this.Page.RegisterStartupScript("vv", message);
                return;
            }
            msqlConn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString);
            if (msqlConn.State == System.Data.ConnectionState.Open)
            {
                msqlConn.Close();
            }
            msqlConn.Open();

            if (FileUpload1.HasFile)
            {

                Stream fs = FileUpload1.PostedFile.InputStream;
                BinaryReader br = new BinaryReader(fs);
                Byte[] bytes = br.ReadBytes((Int32)fs.Length);

                // Stored in the static mPhoto, which decides below whether a photo reference and
                // blob are added. Because it is static, it is also visible to other requests.
                FKWebTools.mPhoto = bytes;

                string base64 = System.Convert.ToBase64String(bytes, 0, bytes.Length);

                string mDevId = Device_List.SelectedValue;

                try
                {
                    Session["operation"] = SET_USER_INFO;

                    JObject jobj_userinfo = new JObject();
                    JArray jarray_enroll_data_array = new JArray();
                    FKWebCmdTrans fkwermdtrans = new FKWebCmdTrans();

                    string password = Password.Text;
                    string card_number = CardNum.Text;

                    // x numbers the blob references from 1 in the same order the blobs are
                    // appended to binData: photo, password, card. With a photo and a card but no
                    // password, the photo gets reference 1 and the card 2, and binData holds the
                    // photo blob then the card blob.
                    int x = 1;
                    string strnew = txtuserid.Text;
                    string strname = txtusername.Text;
                    string strpriv = UserPriv.SelectedItem.Text;
                    // This writes a shared static, so it also sets the finger range getdata resets
                    // and parses for all users of FKWebTools.
                    FKWebTools.BACKUP_FP_9 = 9;
                    int y;
                    // set user info
                    jobj_userinfo.Add("user_id", strnew);
                    jobj_userinfo.Add("user_name", strname);
                    jobj_userinfo.Add("user_privilege", strpriv);

                    // select which biometric will be downloaded
                    if (FKWebTools.mPhoto.Length > 0)
                        jobj_userinfo.Add("user_photo", FKWebTools.GetBinIndexString(x++));
                    for (y = 0; y <= FKWebTools.BACKUP_FP_9; y++)
                    {

                    }

                    if (password.Length > 0)
                    {
                        JObject jobj_password = new JObject();
                        jobj_password.Add("backup_number", FKWebTools.BACKUP_PSW);
                        jobj_password.Add("enroll_data", FKWebTools.GetBinIndexString(x++));
                        jarray_enroll_data_array.Add(jobj_password);
                    }
                    if (card_number.Length > 0)
                    {
                        JObject jobj_card = new JObject();
                        jobj_card.Add("backup_number", FKWebTools.BACKUP_CARD);
                        jobj_card.Add("enroll_data", FKWebTools.GetBinIndexString(x++));
                        jarray_enroll_data_array.Add(jobj_card);
                    }
                    jobj_userinfo.Add("enroll_data_array", jarray_enroll_data_array);

                    // The command buffer is the compact JSON encoded by
                    // CreateBSCommBufferFromString, followed by all binary blobs. getdata splits a
                    // buffer of the same shape with GetStringAndBinaryFromBSCommBuffer.
                    string mCmdString = jobj_userinfo.ToString(Formatting.None);
                    byte[] binData = new byte[0];
                    byte[] bytCmdData = new byte[0];
                    if (FKWebTools.mPhoto.Length > 0)
                    {
                        FKWebTools.AppendBinaryData(ref binData, bytes);
                    }

                    if (password.Length > 0)
                    {
                        byte[] passwordData = new byte[0];
                        fkwermdtrans.CreateBSCommBufferFromString(password, ref passwordData);
                        FKWebTools.ConcateByteArray(ref binData, passwordData);
                    }
                    if (card_number.Length > 0)
                    {
                        byte[] cardData = new byte[0];
                        fkwermdtrans.CreateBSCommBufferFromString(card_number, ref cardData);
                        FKWebTools.ConcateByteArray(ref binData, cardData);
                    }
                    fkwermdtrans.CreateBSCommBufferFromString(mCmdString, ref bytCmdData);
                    FKWebTools.ConcateByteArray(ref bytCmdData, binData);

                    // The timer is enabled in the same response that carries the new transaction
                    // id, so the first poll already finds it in mTransIdTxt.
                    Timer.Enabled = true;
                    mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId, bytCmdData);



                    // Blocks the request for 3 seconds before touching the employee table; the
                    // enroll outcome itself is left to Timer_Watch.
                    System.Threading.Thread.Sleep(3000);


                    // The 8-digit padded user id serves as EmpCode, pwd and CardNo of the new
                    // employee, and is also the key used to find an existing one.
                    string txtEmpCode = sReplicate1(txtuserid.Text, 8).Replace("'", "''");
                    try
                    {
                        string mycon = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                        System.Data.DataTable dt1 = DataMonitoring.Database.ExecuteTextDataTable(mycon, "Select empcode,empname from mst_employee where CardNo='" + txtEmpCode + "'");
                        if (dt1.Rows.Count <= 0)
                        {
                            // The employee with the lowest empid serves as a template; company,
                            // department, designation, branch, overtime policy and shift values
                            // are copied from it. If the table is empty, nothing is inserted.
                            System.Data.DataTable dt = DataMonitoring.Database.ExecuteTextDataTable(mycon, "SELECT  * FROM mst_employee where empid=(select min(empid) from Mst_Employee)");
                            if (dt.Rows.Count > 0)
                            {
                                // DateofJoin is built from the format "01/01/yyyy": the digits are
                                // literal and "/" is the culture's date separator, so it gives the
                                // first of January of the current year.
                                string qry = "INSERT INTO [dbo].[Mst_Employee]([EmpName],[FatherName],[EmpCode],[pwd],[CardNo],[CompanyId],[DeptId],[DesigId],[BranchId],[OTimePoliceId],[DateofJoin],[ReginDate],[SuperiourName] ,[ShiftId],[ShiftType] ,[ShiftPatternId],[IsAutoShift],[Auto_Shifts] ,[FirstOffDay],[SecondOffDayType],[SecondOffDay] ,[HalfDayShiftId]  ,[SecondWeekOffDays],[ShiftRemaindays],[CDays],[ShiftStartDate] ,[ShiftCode],[HalfDayShiftCode] ,[ImagePath],[active] ,[On_Date],[By_User],[EmailAddress] ,[BSalary]  ,[LeaveActive] ,[LaveBalance] ,[PhoneNo],[CorpPolicyid],[DateofBirth],[GPSActive] ,[cardno1])     VALUES     ('" + txtusername.Text.Replace("'", "''") + "','','" + txtEmpCode + "','" + txtEmpCode + "','" + txtEmpCode + "'," + dt.Rows[0]["CompanyId"].ToString() + "," + dt.Rows[0]["Deptid"].ToString() + "," + dt.Rows[0]["DesigId"].ToString() + "," + dt.Rows[0]["BranchId"].ToString() + "," + dt.Rows[0]["OTimePoliceId"].ToString() + ",'" + DateTime.Now.ToString("01/01/yyyy") + "','','','" + dt.Rows[0]["ShiftId"].ToString() + "','','',0,'','','','',1,'',1,1,getdate(),'','','',1,getdate(),1,'','','','','',1,'',1,'')";
                                DataMonitoring.Database.ExecuteText(mycon, qry);
                                qry = "";
                                // Copies the template's shift fields onto the row with the highest
                                // empid. This relies on the row just inserted having the highest
                                // empid.
                                DataMonitoring.Database.ExecuteText(mycon, "update mst_employee  Set FirstOffDay='" + dt.Rows[0]["FirstOffDay"].ToString() + "', shiftType ='" + dt.Rows[0]["shiftType"].ToString() + "',SecondOffDayType='" + dt.Rows[0]["SecondOffDayType"].ToString() + "',SecondOffDay='" + dt.Rows[0]["SecondOffDay"].ToString().Trim() + "',HalfDayShiftId=" + dt.Rows[0]["HalfDayShiftId"].ToString() + ",ShiftCode='" + dt.Rows[0]["ShiftCode"].ToString() + "',HalfDayShiftCode='" + dt.Rows[0]["HalfDayShiftCode"].ToString() + "',ShiftRemainDays=" + dt.Rows[0]["ShiftRemainDays"].ToString() + ",CDays=" + dt.Rows[0]["CDays"].ToString() + " where empid=(select max(empid) from mst_employee)");

                                try
                                {
                                    SqlConnection objCeonn;
                                    SqlCommand cmd;
                                    objCeonn = new SqlConnection(mycon);
                                    cmd = new SqlCommand();
                                    // The picture bytes go in as a parameter, while the card
                                    // number is inlined with quotes already doubled. It matches
                                    // the new row through its CardNo.
                                    cmd.CommandText = "Update Dbo.Mst_Employee  Set ProfilePic =@img   WHere cardno='" + txtEmpCode + "'";
                                    cmd.Connection = objCeonn;
                                    cmd.Parameters.AddWithValue("@img", bytes);
                                    objCeonn.Open();
                                    cmd.ExecuteNonQuery();
                                    objCeonn.Close();
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    Enables(false);
                }
                catch (Exception ex)
                {
                    // Only errors from building or queuing the command reach here. Errors from the
                    // employee inserts are swallowed by the inner catches.
                    StatusTxt.Text = ex.ToString();
                }
            }
            msqlConn.Close();
        }
        if (LDev_ID.Text.Trim() == "Pro2k")
        {
            if (FileUpload1.HasFile)
            {
                try
                {
                    Stream fs = FileUpload1.PostedFile.InputStream;
                    BinaryReader br = new BinaryReader(fs);
                    Byte[] bytes = br.ReadBytes((Int32)fs.Length);

                    FKWebTools.mPhoto = bytes;

                    string base64 = System.Convert.ToBase64String(bytes, 0, bytes.Length);

                    BioServcie service = new BioServcie();
                    string result = service.EnrollPhoto(deviceSRno.Text.Trim(), txtuserid.Text.Trim(), txtusername.Text.Trim(), base64);

                    // Waits 6 seconds after EnrollPhoto has already returned; the result tested
                    // below is the reply captured before the wait.
                    System.Threading.Thread.Sleep(6000);
                    StatusTxt.Text = "please Wait";
                    // Only the exact reply "Enroll Complete" adds the employee row and clears the
                    // id and name fields; any other reply shows the failure alert.
                    if (result == "Enroll Complete")
                    {
                        string txtEmpCode = sReplicate1(txtuserid.Text, 8).Replace("'", "''");
                        try
                        {
                            string mycon1 = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                            System.Data.DataTable dt1 = DataMonitoring.Database.ExecuteTextDataTable(mycon1, "Select empcode,empname from mst_employee where CardNo='" + txtEmpCode + "'");
                            if (dt1.Rows.Count <= 0)
                            {
                                System.Data.DataTable dt = DataMonitoring.Database.ExecuteTextDataTable(mycon1, "SELECT  * FROM mst_employee where empid=(select min(empid) from Mst_Employee)");
                                if (dt.Rows.Count > 0)
                                {
                                    string qry = "INSERT INTO [dbo].[Mst_Employee]([EmpName],[FatherName],[EmpCode],[pwd],[CardNo],[CompanyId],[DeptId],[DesigId],[BranchId],[OTimePoliceId],[DateofJoin],[ReginDate],[SuperiourName] ,[ShiftId],[ShiftType] ,[ShiftPatternId],[IsAutoShift],[Auto_Shifts] ,[FirstOffDay],[SecondOffDayType],[SecondOffDay] ,[HalfDayShiftId]  ,[SecondWeekOffDays],[ShiftRemaindays],[CDays],[ShiftStartDate] ,[ShiftCode],[HalfDayShiftCode] ,[ImagePath],[active] ,[On_Date],[By_User],[EmailAddress] ,[BSalary]  ,[LeaveActive] ,[LaveBalance] ,[PhoneNo],[CorpPolicyid],[DateofBirth],[GPSActive] ,[cardno1])     VALUES     ('" + txtusername.Text.Replace("'", "''") + "','','" + txtEmpCode + "','" + txtEmpCode + "','" + txtEmpCode + "'," + dt.Rows[0]["CompanyId"].ToString() + "," + dt.Rows[0]["Deptid"].ToString() + "," + dt.Rows[0]["DesigId"].ToString() + "," + dt.Rows[0]["BranchId"].ToString() + "," + dt.Rows[0]["OTimePoliceId"].ToString() + ",'" + DateTime.Now.ToString("01/01/yyyy") + "','','','" + dt.Rows[0]["ShiftId"].ToString() + "','','',0,'','','','',1,'',1,1,getdate(),'','','',1,getdate(),1,'','','','','',1,'',1,'')";
                                    DataMonitoring.Database.ExecuteText(mycon1, qry);
                                    qry = "";
                                    DataMonitoring.Database.ExecuteText(mycon1, "update mst_employee  Set FirstOffDay='" + dt.Rows[0]["FirstOffDay"].ToString() + "', shiftType ='" + dt.Rows[0]["shiftType"].ToString() + "',SecondOffDayType='" + dt.Rows[0]["SecondOffDayType"].ToString() + "',SecondOffDay='" + dt.Rows[0]["SecondOffDay"].ToString().Trim() + "',HalfDayShiftId=" + dt.Rows[0]["HalfDayShiftId"].ToString() + ",ShiftCode='" + dt.Rows[0]["ShiftCode"].ToString() + "',HalfDayShiftCode='" + dt.Rows[0]["HalfDayShiftCode"].ToString() + "',ShiftRemainDays=" + dt.Rows[0]["ShiftRemainDays"].ToString() + ",CDays=" + dt.Rows[0]["CDays"].ToString() + " where empid=(select max(empid) from mst_employee)");

                                    try
                                    {
                                        SqlConnection objCeonn;
                                        SqlCommand cmd;
                                        objCeonn = new SqlConnection(mycon1);
                                        cmd = new SqlCommand();
                                        cmd.CommandText = "Update Dbo.Mst_Employee  Set ProfilePic =@img   WHere cardno='" + txtEmpCode + "'";
                                        cmd.Connection = objCeonn;
                                        cmd.Parameters.AddWithValue("@img", bytes);
                                        objCeonn.Open();
                                        cmd.ExecuteNonQuery();
                                        objCeonn.Close();
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        string message = "<script> alert('Message: Enroll from Photo complete')</script>";
                        txtuserid.Text = "";
                        txtusername.Text = "";
                        StatusTxt.Text = "Enroll from Photo complete";
                        this.Page.RegisterStartupScript("vv", message);
                    }
                    else
                    {
                        StatusTxt.Text = "Enroll from Photo  Failed";
                        string message = "<script> alert('Message: Enroll from Photo  Failed')</script>";
                        this.Page.RegisterStartupScript("vv", message);
                    }
                }
                catch
                { }
            }

        }
    }

    /// <summary>
    /// Polls the status of the last queued command in tbl_fkcmd_trans on each timer tick. RESULT or
    /// CANCELLED stops the timer; any other status is shown together with the current time. The id
    /// comes from mTransIdTxt, with Session["trans_id"] as the fallback; if neither is set, it
    /// returns at once.
    /// </summary>
    protected void Timer_Watch(object sender, EventArgs e)
    {
        msqlConn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString);
        if (msqlConn.State == System.Data.ConnectionState.Open)
        {
            msqlConn.Close();
        }
        msqlConn.Open();

        string mTransId = mTransIdTxt.Text;
        if (mTransId.Length == 0)
        {
            mTransId = (string)Session["trans_id"];
            if ((string)Session["trans_id"] == null)
            {
                msqlConn.Close();
                return;
            }
        }
        string strSQL = "select status from tbl_fkcmd_trans where trans_id=@trans_id";
        SqlCommand myCmd = new SqlCommand(strSQL, msqlConn);
        myCmd.Parameters.AddWithValue("@trans_id", mTransId);
        SqlDataReader myReader = myCmd.ExecuteReader();
        try
        {
            if (myReader.HasRows)
            {
                if (myReader.Read())
                {
                    if ((myReader.GetString(0) == "RESULT") || (myReader.GetString(0) == "CANCELLED"))
                    {
                        StatusTxt.Text = myReader.GetString(0) + " : OK!";
                        Timer.Enabled = false;
                        // A null Session["operation"] makes the int cast throw, and the catch
                        // appends the exception text to StatusTxt. The returns here still pass
                        // through finally, which closes the reader and connection.
                        if ((int)Session["operation"] == GET_USER_INFO)
                        {
                            return;
                        }
                        else if ((int)Session["operation"] == GET_USER_LIST)
                        {
                            myReader.Close();
                            return;
                        }
                    }
                    else
                    {
                        StatusTxt.Text = "       Device Status: " + myReader.GetString(0) + "&nbsp;&nbsp;&nbsp; Current Time :" + System.DateTime.Now.ToString("HH:mm:ss tt");
                    }
                }
                myReader.Close();
            }
        }
        catch (Exception ex)
        {
            StatusTxt.Text = StatusTxt.Text + ex.ToString();
            myReader.Close();
        }
        finally
        {
            myReader.Close();
            msqlConn.Close();
        }

    }

    /// <summary>
    /// Bulk-enrolls every file in a fixed directory as a separate SET_USER_INFO command, 2 seconds
    /// apart. Users are numbered from 502 upward and get the number as both id and name. The
    /// current password, card and privilege controls apply to every user. Each command overwrites
    /// mTransIdTxt, so Timer_Watch follows only the last one.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        string path = @"G:\Staff_Photos";
        countis = 501;
        // Get the file names from the directory
        string[] fileNames = Directory.GetFiles(path);

        foreach (string fileName in fileNames)
        {
            System.Threading.Thread.Sleep(2000);
            countis = countis + 1;
            txtuserid.Text = countis.ToString();

            txtusername.Text = countis.ToString();
            if (txtusername.Text.Trim() == "")
            {
                string message = "<script> alert('Message: Required User Name')</script>";
                this.Page.RegisterStartupScript("vv", message);
            }
            msqlConn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString);
            if (msqlConn.State == System.Data.ConnectionState.Open)
            {
                msqlConn.Close();
            }
            msqlConn.Open();

            // The whole file goes in as the photo blob without any format check; a non-empty file
            // always yields a user_photo reference of 1.
            byte[] bytes = File.ReadAllBytes(fileName);
            FKWebTools.mPhoto = bytes;

            string base64 = System.Convert.ToBase64String(bytes, 0, bytes.Length);

            string mDevId = Device_List.SelectedValue;

            try
            {
                Session["operation"] = SET_USER_INFO;

                JObject jobj_userinfo = new JObject();
                JArray jarray_enroll_data_array = new JArray();
                FKWebCmdTrans fkwermdtrans = new FKWebCmdTrans();

                string password = Password.Text;
                string card_number = CardNum.Text;

                int x = 1;
                string strnew = txtuserid.Text;
                string strname = txtusername.Text;
                string strpriv = UserPriv.SelectedItem.Text;
                FKWebTools.BACKUP_FP_9 = 9;
                int y;
                // set user info
                jobj_userinfo.Add("user_id", strnew);
                jobj_userinfo.Add("user_name", strname);
                jobj_userinfo.Add("user_privilege", strpriv);

                // select which biometric will be downloaded
                if (FKWebTools.mPhoto.Length > 0)
                    jobj_userinfo.Add("user_photo", FKWebTools.GetBinIndexString(x++));
                for (y = 0; y <= FKWebTools.BACKUP_FP_9; y++)
                {

                }

                if (password.Length > 0)
                {
                    JObject jobj_password = new JObject();
                    jobj_password.Add("backup_number", FKWebTools.BACKUP_PSW);
                    jobj_password.Add("enroll_data", FKWebTools.GetBinIndexString(x++));
                    jarray_enroll_data_array.Add(jobj_password);
                }
                if (card_number.Length > 0)
                {
                    JObject jobj_card = new JObject();
                    jobj_card.Add("backup_number", FKWebTools.BACKUP_CARD);
                    jobj_card.Add("enroll_data", FKWebTools.GetBinIndexString(x++));
                    jarray_enroll_data_array.Add(jobj_card);
                }
                jobj_userinfo.Add("enroll_data_array", jarray_enroll_data_array);

                string mCmdString = jobj_userinfo.ToString(Formatting.None);
                byte[] binData = new byte[0];
                byte[] bytCmdData = new byte[0];
                if (FKWebTools.mPhoto.Length > 0)
                {
                    FKWebTools.AppendBinaryData(ref binData, bytes);
                }

                if (password.Length > 0)
                {
                    byte[] passwordData = new byte[0];
                    fkwermdtrans.CreateBSCommBufferFromString(password, ref passwordData);
                    FKWebTools.ConcateByteArray(ref binData, passwordData);
                }
                if (card_number.Length > 0)
                {
                    byte[] cardData = new byte[0];
                    fkwermdtrans.CreateBSCommBufferFromString(card_number, ref cardData);
                    FKWebTools.ConcateByteArray(ref binData, cardData);
                }
                fkwermdtrans.CreateBSCommBufferFromString(mCmdString, ref bytCmdData);
                FKWebTools.ConcateByteArray(ref bytCmdData, binData);

                Timer.Enabled = true;
                // Each iteration opens its own connection and closes it after queuing. No employee
                // row is created on this path.
                mTransIdTxt.Text = FKWebTools.MakeCmd(msqlConn, "SET_USER_INFO", mDevId, bytCmdData);


                string txtEmpCode = sReplicate1(txtuserid.Text, 8);

            }
            catch (Exception ex)
            {
            }
            msqlConn.Close();
        }
    }
}
