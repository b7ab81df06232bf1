/*
 * Exposes an ASMX web service that moves a person's photo between this server and a terminal
 * reached over UDP through the DoNetDrive command library. Both web methods look up the terminal's
 * "ip:port" by serial, build a command detail with GetCommandDetail, queue a command on
 * frmMain.mAllocator and block on a ManualResetEvent until the command-complete handler sets it or
 * the wait times out. EnrollPhoto uploads a person record and, when that completes, shrinks the
 * base64 photo with ConvertImage and writes it as feature code 1/1. DdownloadEnrollPhoto reads
 * feature code 1/1 back and stores it base64-encoded in the database. The INMain logging members
 * throw, and AddCommand forwards to the static allocator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Text;
using System.Net;
using DoNetDrive.Core.Command;
using DoNetDrive.Protocol;
using DataMonitoring.Model;
using DoNetDrive.Core.Connector.UDP;
using System.Threading;
using DoNetDrive.Protocol.Fingerprint.Test;
using DoNetDrive.Core.Connector;
using DoNetDrive.Protocol.Fingerprint.Data;
using DoNetDrive.Protocol.Fingerprint.Log;
using DoNetDrive.Core;
using DoNetDrive.Protocol.Fingerprint.Door.Time;
using DoNetDrive.Protocol.Fingerprint.Test.Model;
using DoNetDrive.Core.Connector.TCPClient;
using DoNetDrive.Protocol.Fingerprint.Person;
using DoNetDrive.Protocol.Fingerprint.AdditionalData;

/// <summary>
/// BioServcie 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class BioServcie : System.Web.Services.WebService, INMain
{
    public BioServcie()
    {
    }

    /// <summary>
    /// Static, so shared by every instance of the service. In the shown code only AddCommand reads
    /// it; the web methods queue on frmMain.mAllocator instead.
    /// </summary>
    public static ConnectorAllocator mAllocator;


    #region 公共API

    /// <summary>
    /// 返回操作系列
    /// </summary>
    /// <param name="connector">连接详细信息</param>
    /// <returns></returns>
    public static INCommandDetail GetCommandDetail(ConnectorModel connector)
    {


        // The terminal is always addressed as a UDP client of controller type Core5, whatever the
        // connector holds.
        CommandDetailFactory.ConnectType ctype = CommandDetailFactory.ConnectType.UDP_Client;
        CommandDetailFactory.ControllerType controller = CommandDetailFactory.ControllerType.Core5;
        INCommandDetail cmdDtl = CommandDetailFactory.CreateDetail(ctype, connector.RemoteIP, connector.RemotePort, controller, connector.SN, connector.Password);


        // The cast relies on CreateDetail having been asked for UDP_Client above, so the detail's
        // connector is a UDPClientDetail.
        UDPClientDetail mydtl = cmdDtl.Connector as UDPClientDetail;

        string myname = Dns.GetHostName();
        // The local bind address is the first address DNS returns for this machine's own host
        // name.
        string ip = Dns.GetHostByName(myname).AddressList[0].ToString();
        // The local UDP port comes from the "Pro2kport" connection string; int.Parse throws if
        // that entry is missing or not numeric.
        int port = int.Parse(System.Configuration.ConfigurationManager.ConnectionStrings["Pro2kport"].ConnectionString);
        mydtl.LocalAddr = ip;
        mydtl.LocalPort = port;

        // These are defaults; callers overwrite Timeout, and EnrollPhoto also sets RestartCount to
        // 0.
        cmdDtl.Timeout = 600;
        cmdDtl.RestartCount = 3;
        return cmdDtl;

    }
    #endregion



    /// <summary>
    /// Caps the encoded JPEG size in bytes, and an input larger than this also triggers the resize
    /// check in ConvertImage.
    /// </summary>
    private const int ImageSizeMax = 51200;  // 50 KB

    /// <summary>
    /// Holds the UserCode of each person already in PersonList so AddPersonToList can reject
    /// duplicates. The web methods replace both collections with new ones at the start of a call.
    /// </summary>
    public HashSet<UInt32> CardHashTable;
    public BindingList<Person_UI> PersonList;
    public bool AddPersonToList(Person person)
    {

        // A duplicate UserCode leaves both collections untouched and returns false.
        if (CardHashTable.Contains(person.UserCode) == false)
        {
            Person_UI newpt = new Person_UI(person);
            // CardIndex is the 1-based position as text: the first person added gets "1", the
            // second "2".
            newpt.CardIndex = (PersonList.Count + 1).ToString();
            PersonList.Add(newpt);
            CardHashTable.Add(person.UserCode);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Searches the installed decoder list for the entry whose FormatID equals the format's GUID;
    /// returns null when none matches.
    /// </summary>
    private ImageCodecInfo GetEncoder(ImageFormat format)
    {
        ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
        foreach (ImageCodecInfo codec in codecs)
        {
            if (codec.FormatID == format.Guid)
            {
                return codec;
            }
        }
        return null;
    }
    /// <summary>
    /// Scales the image to fit 480x640 and re-encodes it as JPEG at falling quality until it fits
    /// in ImageSizeMax; newImage receives the scaled bitmap before compression.
    /// </summary>
    private byte[] ConvertImage(byte[] bImage, out Bitmap newImage)
    {
        System.Drawing.Image convertorImage = System.Drawing.Image.FromStream(new MemoryStream(bImage));
        float diffScale = 1.0f;
        if ((convertorImage.Width > 480)
            || (convertorImage.Height > 640)
            || (bImage.Length > ImageSizeMax))
        {
            // The smaller of the two ratios keeps the aspect ratio: 960x1280 gives 0.5 and 0.5, so
            // the result is 480x640.
            float diff0 = 480.0f / convertorImage.Width;
            float diff1 = 640.0f / convertorImage.Height;
            diffScale = diff0 > diff1 ? diff1 : diff0;
            // An image that is small in pixels but large in bytes gets a ratio above 1; for
            // 400x300 the ratio is min(1.2, 2.13) = 1.2, capped to 1, so only the quality loop
            // shrinks it.
            if (diffScale > 1)
            {
                diffScale = 1;
            }
        }
        int width = convertorImage.Width;
        int height = convertorImage.Height;
        float scale = diffScale;
        width = (int)((width * scale));
        height = (int)((height * scale));
        byte[] buffer = null;
        ImageCodecInfo ici = GetEncoder(ImageFormat.Jpeg);
        System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;
        EncoderParameters ep = new EncoderParameters(1);
        // Redraws onto a new 32-bit ARGB bitmap with bicubic interpolation, so the output is the
        // scaled size whatever the source format was.
        Bitmap comImage = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        using (Graphics grp = Graphics.FromImage(comImage))
        {
            grp.PageUnit = GraphicsUnit.Pixel;
            grp.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            grp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            grp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            grp.DrawImage(convertorImage, new Rectangle(0, 0, width, height));
            grp.Dispose();
        }
        // Copies the bitmap before the loop, because comImage is disposed once encoding ends.
        newImage = new Bitmap(comImage);

        long n = 100;
        bool isCompleted = false;
        // Tries JPEG quality 100, 95, 90 and so on, keeping the first encoding whose length is at
        // most 51200 bytes.
        do
        {
            EncoderParameter escp = new EncoderParameter(encoder, n);
            ep.Param[0] = escp;
            using (MemoryStream ms = new MemoryStream())
            {
                comImage.Save(ms, ici, ep);
                escp.Dispose();
                if (ms.Length <= ImageSizeMax)
                {
                    buffer = ms.ToArray();
                    isCompleted = true;
                }
                ms.Close();
                ms.Dispose();
                n = n - 5;
            }
        }
        while (!isCompleted);
        comImage.Dispose();
        return buffer;
    }
    /// <summary>
    /// The device is found by serial in _NewegisteredDevices, whose value is "ip:port". Any
    /// exception inside the try leaves the result as "Failed". The answer is the device's: the
    /// call waits for it, at most for the person upload's timeout, and stays "Failed" without one.
    /// </summary>
    [WebMethod]
    public string EnrollPhoto(string DeivceSrno, string enrollnumber, string Sname, string IMageInBase64)
    {


        string deviceIpAndPort;

        string results = "Failed";
        bool nameExists = false;

        if (ConnectorModel._NewegisteredDevices.ContainsKey(DeivceSrno))
        {
            deviceIpAndPort = "";
            nameExists = ConnectorModel._NewegisteredDevices.TryGetValue(DeivceSrno, out deviceIpAndPort);
            if (nameExists)
            {
                try
                {

                    PersonList = new BindingList<Person_UI>();
                    CardHashTable = new HashSet<UInt32>();


                    // A value without a colon makes values[1] throw, which the catch turns into
                    // "Failed".
                    string[] values = deviceIpAndPort.Split(':');//把value划分为ip和端口
                    string ip = values[0];
                    string port = values[1];
                    ConnectorModel connector = new ConnectorModel();
                    connector.Password = "FFFFFFFF";
                    connector.RemoteIP = ip;
                    connector.RemotePort = Int32.Parse(port);
                    connector.SN = DeivceSrno;
                    INCommandDetail cmdDtl = GetCommandDetail(connector);
                    cmdDtl.Timeout = 2000;



                        // Only UserCode and PName come from the request. UInt32.Parse rejects
                        // non-numeric or negative enrollnumber with an exception, giving "Failed".
                        // The other fields are fixed values.
                        Person person0 = new Person();

                        person0.UserCode = UInt32.Parse(enrollnumber);
                        person0.PName = enrollnumber;
                        person0.Dept = "部门0-的同";
                        person0.PCode = "PIN12340";
                        person0.CardData = UInt64.Parse("56403052");
                        person0.Password = "FFFFFFFF";
                        person0.CardStatus = 0;
                        person0.FingerprintFeatureCodeCout = 0;
                        person0.Identity = 0;
                        person0.Expiry = DateTime.Now.AddYears(10);
                        person0.OpenTimes = UInt16.Parse("65535");
                        person0.TimeGroup = byte.Parse("1");

                       
                        // PersonList was just emptied, so this always adds and the person gets
                        // CardIndex "1".
                        AddPersonToList(person0);
                       

                        //============上传
                        cmdDtl.Timeout = 15000;
                        // With no restarts the wait below is 15000 * (0 + 1) = 15000 ms.
                        cmdDtl.RestartCount = 0;
                        INCommand cmd = null;
                        List<Person> personList = new List<Person>();
                        foreach (Person_UI pUI in PersonList)
                        {
                            // Only people whose CardData is below UInt32.MaxValue are uploaded;
                            // the fixed card value 56403052 passes.
                            if (pUI.Person.CardData < UInt32.MaxValue)
                            { personList.Add(pUI.Person); }
                        }
                        if (personList.Count > 0)
                        {
                            AddPerson_Parameter paramt = new AddPerson_Parameter(personList);
                            cmd = new AddPerson(cmdDtl, paramt);
                        }
           
                        ManualResetEvent enrollDone = new ManualResetEvent(false);
                        frmMain.mAllocator.AddCommand(cmd);
                        // Runs when the upload completes. It sets "Enroll Complete" first, then
                        // sends the photo as a second command on a fresh detail with its own 15000
                        // ms timeout.
                        cmdDtl.CommandCompleteEvent += new DoNetDrive.Core.Command.INCommandEvent.CommandCompleteEventEventHandler(delegate (object sdr, CommandEventArgs cmde) {

                            INCommandResult getResult = cmd.getResult();
                            results = "Enroll Complete";
                            INCommandDetail cmdDtl1 = GetCommandDetail(connector);
                            cmdDtl1.Timeout = 15000;
                            // Any early return here leaves enrollDone unset, so the request thread
                            // waits out its full timeout and returns whatever results holds then.
                            if (cmdDtl1 == null)
                            {
                                return;
                            }
                            int usercode = 0;
                            byte[] imgdata = System.Convert.FromBase64String(IMageInBase64);
                            Bitmap img1;
                            imgdata = ConvertImage(imgdata, out img1);
                            // A non-numeric or negative enrollnumber skips the photo write;
                            // results keeps the earlier "Enroll Complete".
                            if (!int.TryParse(enrollnumber, out usercode) || usercode < 0)
                            {
                                return;
                            }
                            // Writes the converted JPEG as feature code type 1, index 1, the slot
                            // DdownloadEnrollPhoto reads back.
                            WriteFeatureCode_Parameter param2 = new WriteFeatureCode_Parameter(usercode, 1, 1,imgdata);
                            WriteFeatureCode cmd2 = new WriteFeatureCode(cmdDtl1, param2);
                            
                            frmMain.mAllocator.AddCommand(cmd2);
                            cmdDtl1.CommandCompleteEvent += new DoNetDrive.Core.Command.INCommandEvent.CommandCompleteEventEventHandler(delegate (object sdr12, CommandEventArgs cmde12) {
                                WriteFeatureCode_Result getResult1 = cmde12.Command.getResult() as WriteFeatureCode_Result;
                                // The device's result is compared as text: only "1" counts as
                                // success.
                                if (getResult1.Result.ToString() == "1")
                                {
                                    results = "Enroll Complete";
                                }
                                else
                                {

                                    results = "Enroll Failed";
                                }
                                enrollDone.Set();
                            });
                        });
                        enrollDone.WaitOne(cmdDtl.Timeout * (cmdDtl.RestartCount + 1));
                
                }
                catch (Exception)
                {
                }
            }
            else
            {
                results = "device Not connected";
            }

        }
        else
        {

            results = "device Not connected";
        }
        return results;
    }
    /// <summary>
    /// Reads feature code type 1, index 1 for the user from the terminal and stores it
    /// base64-encoded in user_info.imagedata. The call waits for the device's answer, at most for
    /// the read's timeout and restarts, and reports "Download Complete" once the photo is stored.
    /// </summary>
    [WebMethod]
    public string DdownloadEnrollPhoto(string DeivceSrno, string enrollnumber,string name)
    {


        string deviceIpAndPort;

        string results = "Failed";
        bool nameExists = false;

        // An unknown serial falls through to return "Failed", not the "device Not connected" text
        // EnrollPhoto gives.
        if (ConnectorModel._NewegisteredDevices.ContainsKey(DeivceSrno))
            {
                deviceIpAndPort = "";
                nameExists = ConnectorModel._NewegisteredDevices.TryGetValue(DeivceSrno, out deviceIpAndPort);
                if (nameExists)
                {
                    try
                    {
                        // Zero or a negative number skips the device call and returns "Failed";
                        // non-numeric text throws and is caught with the same result.
                        if(Convert.ToInt32(enrollnumber)>0)
                        {
                        CardHashTable = new HashSet<UInt32>();


                        string[] values = deviceIpAndPort.Split(':');//把value划分为ip和端口
                        string ip = values[0];
                        string port = values[1];
                        ConnectorModel connector = new ConnectorModel();
                        connector.Password = "FFFFFFFF";
                        connector.RemoteIP = ip;
                        connector.RemotePort = Int32.Parse(port);
                        connector.SN = DeivceSrno;
                        INCommandDetail cmdDtl = GetCommandDetail(connector);
                        string ImgData= "";

                        // RestartCount stays at 3 from GetCommandDetail, so the wait below is 2000
                        // * (3 + 1) = 8000 ms.
                        cmdDtl.Timeout = 2000;

                        ReadFeatureCode_Parameter paramt = new ReadFeatureCode_Parameter(Convert.ToInt32(enrollnumber), 1, 1);
                        INCommand cmd = new ReadFeatureCode(cmdDtl, paramt);

                        // the users a page lists are on the company database of the signed-in user
                        string con = HttpContext.Current != null && HttpContext.Current.Session != null ? HttpContext.Current.Session["con"].ToString() : System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                        ManualResetEvent photoRead = new ManualResetEvent(false);
                        frmMain.mAllocator.AddCommand(cmd);
                    cmdDtl.CommandCompleteEvent += new DoNetDrive.Core.Command.INCommandEvent.CommandCompleteEventEventHandler(delegate (object sdrr, CommandEventArgs cmdee) {
                      // The finally releases the waiting thread even when the result is missing or
                      // the update throws; results then stays "Failed".
                      try
                      {
                        ReadFeatureCode_Result getResult = cmd.getResult() as ReadFeatureCode_Result;
                        ImgData = Convert.ToBase64String(getResult.FileDatas);
                        string UserCode = getResult.UserCode.ToString();
                       
                        // The row is chosen by the UserCode the device returned, and imagedata is
                        // overwritten with the base64 photo.
                        Database.ExecuteTextDataTable(con, "update  user_info  set imagedata = '"+ ImgData+"'  Where    userno="+ UserCode+"   ");
                        results = "Download Complete";
                      }
                      finally
                      {
                        photoRead.Set();
                      }
                });
                        photoRead.WaitOne(cmdDtl.Timeout * (cmdDtl.RestartCount + 1));
                       
                    }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    results = "device Not connected";
                }

            }
           
            return results;
    }
    /// <summary>
    /// Each INMain logging member and the parameterless GetCommandDetail throw
    /// NotSupportedException; callers must use the static GetCommandDetail(ConnectorModel).
    /// </summary>
    public void AddLog(string s)
    {
        throw new NotSupportedException();
    }

    public void AddLog(StringBuilder s)
    {
        throw new NotSupportedException();
    }

    public void AddCmdLog(CommandEventArgs e, string txt)
    {
        throw new NotSupportedException();
    }

    public INCommandDetail GetCommandDetail()
    {
        throw new NotSupportedException();
    }

    public void AddCommand(INCommand cmd)
    {
        // A command with no CommandDetail is dropped silently instead of being queued.
        if (cmd.CommandDetail == null)
        {
            return;
        }
        mAllocator.AddCommand(cmd);
    }
}
