/*
 * Lets a signed-in user with the right permission upload a CSV of manual attendance punches,
 * preview it, and save each row's in and out times as rows in Tran_MachineRawPunch. Page_Load sets
 * the label text for the session language, checks the session and rights, and makes sure the
 * Remark column exists. UploadExl_Click saves the posted file under Databasebackup and passes the
 * saved name to LoadDataIntoGridView, which binds the rows to GridView1. cmdShowReport_Click then
 * reads the bound grid cells by position, so an upload must come before a save.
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
using TelreVo;
using System.IO;
using System.Net.NetworkInformation;
using Aspose.Excel;

public partial class UploadManual_Punch : System.Web.UI.Page
{
    
    public string qry4 = "";
    public TimeSpan totaltime;
    public TimeSpan totaltime1;
    public string qry1;
    public string qry2;
    public string qry3;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included, so the browser keeps no cached copy of
        // the page.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Redirect User to Login Page if Session variable is null.

            if (Session["language"] == "English")
            {
                // Each language branch sets the same seven controls. If the session holds any
                // other value, these controls keep the text from their markup.
                lblDownloadFormatfromthisLink.Text = "Download Format from  this Link";
                lblTimeFormat.Text = "Time Format Should be (HH:MM) in 24 Hrs Format";
                lblUploadManualPunchfromCSV.Text = "Upload Manual Punch from CSV";
                UploadExl.Text = "Upload";
                cmdShowReport.Text = "Save Log";
                btnClose.Text = "Close";
                lblDownload.Text = "Download";
            }

            else if (Session["language"] == "Thai")
            {
                lblDownloadFormatfromthisLink.Text = "ดาวน์โหลดรูปแบบจากลิงก์นี้";
                lblTimeFormat.Text = "รูปแบบเวลาควรเป็น (HH: MM) ในรูปแบบ 24 Hrs";
                lblUploadManualPunchfromCSV.Text = "อัปโหลด Punch ด้วยตนเองจาก CSV";
                UploadExl.Text = "อัปโหลด";
                cmdShowReport.Text = "บันทึกบันทึก";
                btnClose.Text = "ปิด";
                lblDownload.Text = "ดาวน์โหลด";
            }

            else if (Session["language"] == "Persian")
            {
               
                lblDownloadFormatfromthisLink.Text = "فرمت را از این لینک دانلود کنید";
                lblTimeFormat.Text = "فرمت زمان باید در قالب 24 ساعته (HH: MM) باشد";
                lblUploadManualPunchfromCSV.Text = "آپلود پانچ دستی از CSV";
                UploadExl.Text = "بارگذاری";
                cmdShowReport.Text = "ذخیره ورود";
                btnClose.Text = "نزدیک";
                lblDownload.Text = "دانلود";
            }
            else if (Session["language"] == "Arabic")
            {
                lblDownloadFormatfromthisLink.Text = "تحميل حزمة الدليل من ملف CSV";
                lblTimeFormat.Text = "شكل التوقيت يجب ان يكون ساعة-دقيقة في شكل 24 ساعة ";
                lblUploadManualPunchfromCSV.Text = "ترفيع الحزمة بشكل يدوي من ملف CSV";
                UploadExl.Text = "ترفيع ";
                cmdShowReport.Text = "احفظ الدخول";
                btnClose.Text = "قريب";
                lblDownload.Text = "تحميل";
            }
            else if (Session["language"] == "Turkish")
            {
                lblDownloadFormatfromthisLink.Text = "Bu Bağlantıdan Format İndir";
                lblTimeFormat.Text = "Saat Biçimi 24 Saat Formatında (HH: MM) Olmalı";
                lblUploadManualPunchfromCSV.Text = "CSV'den Manuel Punch Yükle";
                UploadExl.Text = "Yükleme";
                cmdShowReport.Text = "kayıt etmek Giriş";
                btnClose.Text = "Kapat";
                lblDownload.Text = "İndir";
            }
            // A new page object is built for each request, so these zero values exist only for
            // this first-load request.
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");

            Aspose.Excel.License license = new Aspose.Excel.License();
            license.SetLicense((Stream)null);
           
            // CheckRights returns at once when uid is missing, so that case falls through to the
            // redirect to Default.aspx below.
            CheckRights();
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            try
            {
                // Once the column exists, this ALTER fails and the catch swallows the error, so
                // later loads carry on.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter table tran_machinerawpunch  add Remark varchar(100)");
            }
            catch (Exception ex)
            {
            }

            string Com = Session["Company_per"].ToString();
            // Empty company and branch permissions become "0". A missing branch entry is also
            // written back to the session as "0".
            if (Com.Length == 0)
            {
                Com = "0";
            }

            string Bran = "";
            if (Session["Branch_per"] != null)
            {
                Bran = Session["Branch_per"].ToString();


                if (Bran.Length == 0)
                {
                    Bran = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
                Bran = "0";
            }

        }

    }



    /// <summary>
    /// Lets the user stay only if permission id 32 appears in a comma-separated list. The list
    /// comes from Mst_user.per, or is fixed for the "emp" user. A missing user row or a non-numeric
    /// entry throws, and the catch turns that into a redirect to welcome.aspx.
    /// </summary>
    private void CheckRights()
    {
        if (Session["uid"] == null)
        {
            return;
        }

        bool IsRight = false;
        try
        {
            string per = "";

            if (Session["uid"].ToString() != "emp")
            {
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                per = dt.Rows[0]["per"].ToString();
            }
            else
            {
                per = "21,42,43,52,27";
            }

            string ss = "";
            int CurrId = 32;


            // Digits build up in ss, and ss is compared only when a comma is reached. For "21,32,"
            // the second comma matches 32. For "21,32" the 32 is never compared, because no comma
            // follows it.
            foreach (char ch in per)
            {


                if (ch.ToString() == ",")
                {
                    if (CurrId == Convert.ToInt32(ss))
                    {
                        IsRight = true;
                    }
                    ss = "";
                }
                else
                {
                    ss = ss + ch.ToString().Trim();
                }
            }
        }
        catch (Exception ex)
        {
            IsRight = false;
        }
        if (IsRight == false)
        {

            Response.Redirect("welcome.aspx");
        }
    }



    /// <summary>
    /// Pads the value on the left with zeros up to maxlength. For example, "123" with 8 gets 5
    /// zeros and becomes "00000123". A value already longer gets no padding. The count uses the
    /// untrimmed length, so " 12" gets 5 zeros and becomes the 7-character "0000012".
    /// </summary>
    private string sReplicate(string sVal, int maxlength)
    {
        int len = 0;
        string Vall = "";
        string Vall2 = "";
        len = maxlength - sVal.ToString().Length;
        for (int i = 0; i < len; i++)
        {

            Vall = Vall +"0";
        }

        Vall2 = Vall + sVal.ToString().Trim();
        return Vall2;


    }


    /// <summary>
    /// The first line supplies the column names. A later line is kept only if it splits into
    /// exactly as many fields as the header. Splitting is on plain commas, so a quoted comma shifts
    /// the field count and the row is dropped.
    /// </summary>
    private void LoadDataIntoGridView(string filename)
    {
        // This resolves to the same Databasebackup folder that UploadExl_Click writes into under
        // PhysicalApplicationPath.
        String sPath = Server.MapPath("~/Databasebackup") + "/" +filename.Trim();
        StreamReader reader = new StreamReader(sPath);
        string first_line = reader.ReadLine();
        string[] columnNames = first_line.Split(',');
        DataTable dtbl = new DataTable();
        foreach (string columnName in columnNames)
        {
            dtbl.Columns.Add(new DataColumn(columnName));
        }
        while (!reader.EndOfStream)
        {
            string NextLine = reader.ReadLine();
            string[] Values = NextLine.Split(',');
            if (Values.Length == dtbl.Columns.Count)
            {
                DataRow dr1 = dtbl.NewRow();
                dr1.ItemArray = Values;

                // The header must name columns inTime and OutTime, or this lookup throws. Rows
                // where both times are "00:00" are left out of the preview and so are never saved.
                if (!((dr1["inTime"].ToString().Trim() == "00:00") && (dr1["OutTime"].ToString().Trim() == "00:00")))
                {
                    dtbl.Rows.Add(dr1);
                }

            }
        }
        GridView1.DataSource = dtbl;
        GridView1.DataBind();
    }
    protected void UploadExl_Click(object sender, EventArgs e)
    {
        string path = "";
        string pathToCheck = "";
        // Only the file extension is checked, without regard to case. The content is not checked.
        if (FileUpload1.HasFile && System.IO.Path.GetExtension(FileUpload1.PostedFile.FileName).ToLower() == ".csv")
        {
            string datetime = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            // The yyyy_MM_dd_HH_mm_ss prefix runs straight into the original file name. Uploads of
            // the same name therefore differ, unless they land in the same second.
            string timestamp = datetime + System.IO.Path.GetFileName(FileUpload1.PostedFile.FileName);
            string folderPath = "Databasebackup";
            pathToCheck = System.IO.Path.Combine(Request.PhysicalApplicationPath, folderPath);
            path = System.IO.Path.Combine(pathToCheck, System.IO.Path.GetFileName(timestamp));
            FileUpload1.PostedFile.SaveAs(path);

            msg.Text = "file successfully uploaded....";
            LoadDataIntoGridView(timestamp);
        }
        else
        {
            msg.Text = "Select Excel File First...";
            string alert = "<script> alert('Message: Please Select CSV. File First')</script>";
            // Every alert on this page uses the key "vv". Only one script per key is registered in
            // a request.
            this.Page.RegisterStartupScript("vv", alert);
        }
    }

    /// <summary>
    /// Reads cells by position: 0 is the date, 3 the card number, 6 the in time, 7 the out time.
    /// The CSV column order must match this.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
       
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            string TempDate = GridView1.Rows[i].Cells[0].Text;
            // Empty grid cells render as "&nbsp;", so that text is removed before the emptiness
            // test.
            TempDate = TempDate.Replace("&nbsp;", "");
            if (TempDate.Trim().Length>0)
            {
                try
                {
                    //Convert IN Out Date Format and Append 0 in Cardno
                    string InOutdate = GridView1.Rows[i].Cells[0].Text.Substring(3, 2) + "/" + GridView1.Rows[i].Cells[0].Text.Substring(0, 2) + "/" + GridView1.Rows[i].Cells[0].Text.Substring(6, 4);
                    InOutdate = InOutdate.Replace("&nbsp;", "").Replace("'", "''");
                    string cardno = sReplicate(GridView1.Rows[i].Cells[3].Text, 8);
                    cardno = cardno.Replace("&nbsp;", "").Replace("'", "''");
                    string INtimrs = GridView1.Rows[i].Cells[6].Text.Trim();
                    INtimrs = INtimrs.Replace("&nbsp;", "").Replace("'", "''");
                    string Outtimrs = GridView1.Rows[i].Cells[7].Text.Trim();
                    Outtimrs = Outtimrs.Replace("&nbsp;", "").Replace("'", "''");
                    // Each non-empty time becomes its own punch row, so a row with both times
                    // inserts two rows. The card number is used as both CardNo and PayCode, and
                    // ISManual is 'Y'.
                    if (INtimrs.Length>0)
                    {
                        string intime = InOutdate + " " + INtimrs;
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "INSERT INTO dbo.Tran_MachineRawPunch ([CardNo],[PunchDatetime],[P_Day],[ISManual],[PayCode],Remark)  VALUES('" + cardno + "', '" + intime + "','N','Y','" + cardno + "','Update from CSV')");
                       
                    }
                    if (Outtimrs.Length > 0)
                    {
                        string outtime = InOutdate + " " + Outtimrs;
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "INSERT INTO dbo.Tran_MachineRawPunch ([CardNo],[PunchDatetime],[P_Day],[ISManual],[PayCode],Remark)  VALUES('" + cardno + "', '" + outtime + "','N','Y','" + cardno + "','Update from CSV')");

                    }
                }
                catch (Exception ex)
                {
                    // The first failing row shows the exception text and stops the loop. Rows
                    // before it are already inserted and stay.
                    string alert1 = "<script> alert('Message:" + HttpUtility.JavaScriptStringEncode(ex.ToString()) + "')</script>";
                    this.Page.RegisterStartupScript("vv", alert1);
                    return;
                }
            }
         

        }

        // This message is registered only when every grid row has been processed without an
        // exception.
        string alert = "<script> alert('Message: CSV Log Upload Successfully')</script>";
        this.Page.RegisterStartupScript("vv", alert);

    }
    protected void btnClose_Click(object sender, EventArgs e)
    {
        // Close goes back to Welcome.aspx without saving anything.
        Response.Redirect("Welcome.aspx");
    }
}
