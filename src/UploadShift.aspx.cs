/*
 * Lets a signed-in user who holds right 7 upload a comma-separated file of shift definitions,
 * shows it in GridView1, and then creates a Mst_Shift record for each grid row whose shift code is
 * not already stored. Page_Load checks the session and rights on first load. UploadExl_Click saves
 * the file and calls LoadDataIntoGridView, which turns the header line into columns.
 * cmdShowReport_Click then reads the bound grid by cell position: 0 code, 1 description, 2 start,
 * 3 end, 4 hours and 8 first off day. The static fields are shared by every request in the
 * application, not kept per user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using Aspose.Excel;
using System.IO;
public partial class UploadShift : System.Web.UI.Page
{
    /// <summary>
    /// Static, so one value is shared by all users and pages; Page_Load resets both totals to zero
    /// on each first load.
    /// </summary>
    public static TimeSpan totaltime = TimeSpan.Parse("00:00:00");
    public static TimeSpan totaltime1 = TimeSpan.Parse("00:00:00");
    public static string qry4 = "";
    public static string qry1;
    public static string qry2;
    public static string qry3;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Stops the browser from caching the page, so a back-navigation reloads it from the
        // server.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");
            License excelLicense = new License();
            excelLicense.SetLicense((Stream)null);
            // Without a user id in the session the user is sent to Default.aspx, and the return
            // skips the rest of the setup.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx"); return;
            }
            CheckRights();

            try
            {
                // Adds the Remark column on every first load; any error, such as the column
                // already existing, is caught and ignored so loading continues.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter table tran_machinerawpunch  add Remark varchar(100)");
            }
            catch (Exception ex)
            {

            }

            if (Session["Company_per"].ToString().Length > 0)
            {

            }
            string s;
            // Makes sure Branch_per has a value: when missing it is set to "0" in the session,
            // while an empty value only sets the local copy to "0".
            if (Session["Branch_per"] != null)
            {
                s = Session["Branch_per"].ToString();
                if (s.Length > 0)
                {
                }
                else
                {
                    s = "0";
                }

            }
            else
            {
                Session["Branch_per"] = "0";
                s = "0";
            }
        }
    }
    private void CheckRights()
    {
        // The user's per column holds right ids separated by commas; when no user row is found,
        // the method returns without redirecting.
        DataTable dtrg_view0 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (dtrg_view0.Rows.Count > 0)
        {
            string token = "";
            int rightId = 7;
            Boolean hasRight = false;
            string XRight = dtrg_view0.Rows[0]["per"].ToString();
            // Digits build up a token until a comma ends it. For example, "3,7,12," gives tokens
            // 3, 7 and 12, and 7 grants access. A final token without a trailing comma is never
            // compared, and a non-numeric token makes Convert.ToInt32 throw.
            foreach (char c in XRight)
            {
                if (c.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }
                    token = "";
                }
                else { token = token + c.ToString().Trim(); }
            }
            if (hasRight == true)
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
    /// Left-pads with zeros, so "42" with maxlength 5 gives "00042". A value that is already longer
    /// is returned unpadded and not cut. The length is measured before the value is trimmed.
    /// </summary>
    private string sReplicate(string sVal, int maxlength)
    {

        int iSpace = 0;
        string strRepl = "";
        string sfinalVal = "";

        iSpace = maxlength - sVal.ToString().Length;

        for (int i = 0; i < iSpace; i++)
        {
            strRepl = strRepl + "0";
        }

        sfinalVal = strRepl + sVal.ToString().Trim();
        return sfinalVal;
    }
    private void LoadDataIntoGridView(string filename)
    {
        // Reads from the same Databasebackup folder that UploadExl_Click saves into.
        string strfilePath = Server.MapPath("~/Databasebackup").ToString() + "/" + filename.Trim();
        StreamReader sr = new StreamReader(strfilePath);
        try
        {
        string line = sr.ReadLine();
        // The first line supplies the column names. Splitting is a plain comma split, so quoted
        // fields that contain commas are not kept together.
        string[] value = line.Split(',');
        DataTable dt = new DataTable();
        DataRow row;
        foreach (string dc in value)
        {
            dt.Columns.Add(new DataColumn(dc));
        }
        while (!sr.EndOfStream)
        {
            value = sr.ReadLine().Split(',');
            // A line whose field count differs from the header is dropped without notice.
            if (value.Length == dt.Columns.Count)
            {
                row = dt.NewRow();
                row.ItemArray = value;
                dt.Rows.Add(row);
            }
        }
        GridView1.DataSource = dt;
        GridView1.DataBind();
        }
        finally
        {
            // The reader is closed even if reading or binding throws.
            sr.Close();
        }
    }
    protected void UploadExl_Click(object sender, EventArgs e)
    {
        string strfilePath = "";
        string foldername = "";
        if (FileUpload1.HasFile)
        {
            // The stored name keeps the uploaded base name but always ends in .csv, and SaveAs
            // overwrites any file already saved under that name.
            string fileName = Path.ChangeExtension(Path.GetFileName(FileUpload1.PostedFile.FileName), ".csv");
            string Folder = "Databasebackup";
            string filename = FileUpload1.PostedFile.FileName;
            foldername = Path.Combine(Request.PhysicalApplicationPath, Folder);
            strfilePath = Path.Combine(foldername, fileName);
            FileUpload1.PostedFile.SaveAs(strfilePath);
            msg.Text = "file successfully uploaded....";
            // The bound grid is the only input that cmdShowReport_Click reads, so the upload must
            // happen first.
            LoadDataIntoGridView(fileName);
        }
        else
        {
            msg.Text = "Select Excel File First...";
            string str1 = "<script> alert('Message: Please Select CSV. File First')</script>";
            this.Page.RegisterStartupScript("vv", str1);
        }
    }
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
        int Rcnt = 0;
        // Walks every grid row; a row with an empty code cell is skipped.
        while (Rcnt <= GridView1.Rows.Count - 1)
        {
            string imgString;
            // Get the Abbr cell from the grid
            imgString = GridView1.Rows[Rcnt].Cells[0].Text.ToString();
            // An empty grid cell renders as "&nbsp;", so that text is removed before any value is
            // checked.
            imgString = imgString.Replace("&nbsp;", "");

            if (GridView1.Rows[Rcnt].Cells[0].Text.ToString().Trim().Length > 0)
            {
                try
                {
                    string shiftcode = GridView1.Rows[Rcnt].Cells[0].Text.ToString().Trim();
                    shiftcode = shiftcode.Replace("&nbsp;", "");

                    string Ttime = GridView1.Rows[Rcnt].Cells[5].Text.ToString().Trim();
                    Ttime = Ttime.Replace("&nbsp;", "");

                    string Ttime1 = GridView1.Rows[Rcnt].Cells[4].Text.ToString().Trim();
                    Ttime1 = Ttime1.Replace("&nbsp;", "");

                    string tFromtime = GridView1.Rows[Rcnt].Cells[2].Text.ToString().Trim();
                    tFromtime = tFromtime.Replace("&nbsp;", "");
                    string tTotime = GridView1.Rows[Rcnt].Cells[3].Text.ToString().Trim();
                    tTotime = tTotime.Replace("&nbsp;", "");

                    string description = GridView1.Rows[Rcnt].Cells[1].Text.ToString().Trim();
                    description = description.Replace("&nbsp;", "");

                    string Off = GridView1.Rows[Rcnt].Cells[8].Text.ToString().Trim();
                    Off = Off.Replace("&nbsp;", "");

                    decimal HLFD = 0.0M;
                    decimal INW = 0.0M;
                    decimal INC = 0.0M;
                    decimal OUTW = 0.0M;
                    decimal OUTC = 0.0M;
                    try
                    {
                        // Works out the duration as text in hh:mm form. For an overnight shift
                        // from 22:00 to 06:00: 23:58:59 minus 22:00 is 01:58:59, plus 06:00 gives
                        // 07:58:59, plus 00:01:01 gives 08:00:00, and cutting the last three
                        // characters leaves "08:00". A same-day shift from 09:00 to 17:30 gives
                        // "08:30". If parsing fails, Ttime1 keeps the text from cell 4.
                        TimeSpan starttime = TimeSpan.Parse("23:58:59");
                        TimeSpan timein = TimeSpan.Parse(tFromtime);
                        TimeSpan timeout = TimeSpan.Parse(tTotime);
                        TimeSpan newvalue;
                        if (timeout < timein)
                        {
                            starttime = starttime.Subtract(timein);
                            newvalue = starttime.Add(timeout);
                            newvalue = newvalue.Add(TimeSpan.Parse("00:01:01"));
                            Ttime1 = newvalue.ToString();
                            string tthrs = Ttime1;
                            tthrs = tthrs.Remove(tthrs.Length - 1);
                            tthrs = tthrs.Remove(tthrs.Length - 1);
                            tthrs = tthrs.Remove(tthrs.Length - 1);
                            Ttime1 = tthrs;
                        }
                        else
                        {
                            newvalue = timeout.Subtract(timein);
                            Ttime1 = newvalue.ToString();
                            string tthrs = Ttime1;
                            tthrs = tthrs.Remove(tthrs.Length - 1);
                            tthrs = tthrs.Remove(tthrs.Length - 1);
                            tthrs = tthrs.Remove(tthrs.Length - 1);
                            Ttime1 = tthrs;
                        }
                    }
                    catch (Exception exp)
                    {

                    }
                    // Equal start and end times give "00:00". This shows an alert and returns, so
                    // no later rows are processed, while rows already inserted stay.
                    if (Ttime1.Trim() == "00:00")
                    {
                        String str = "<script> alert('Message: Please Fill  Shift StartTime & Shift EndTime First ! ')</script>";
                        this.Page.RegisterStartupScript("vv", str);
                        return;
                    }

                    // The code must be exactly three characters long, otherwise processing stops
                    // here.
                    if (shiftcode.Length != 3)
                    {
                        String str = "<script> alert('Message: Shift code length must be 3 characters ! ')</script>";
                        this.Page.RegisterStartupScript("vv", str);
                        return;
                    }
                    // Colons become decimal points, so "09:30" is stored as 9.30. The minutes stay
                    // as digits and are not turned into a fraction of an hour.
                    decimal decTimein = Convert.ToDecimal(tFromtime.ToString().Replace(':', '.'));
                    decimal decTimeout = Convert.ToDecimal(tTotime.ToString().Replace(':', '.'));
                    decimal totHrs = Convert.ToDecimal(Ttime1.ToString().Replace(':', '.'));

                    // A code that already exists is skipped, so uploading the same file again adds
                    // no duplicates. Apostrophes are doubled for the SQL literal.
                    DataTable Inchk = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select * from Mst_Shift  WHere ShiftCode='" + shiftcode.Trim().Replace("'", "''") + "' ");
                    if (Inchk.Rows.Count <= 0)
                    {
                        TelreVo.BusinessObject.InsertMst_Shift(shiftcode.ToString().Trim(), description.ToString().Trim(), decTimein, decTimeout, totHrs, HLFD, INW, INC, OUTW, OUTC, 0.0M, System.Convert.ToInt32(Session["uid"].ToString()));

                        // Takes the highest ShiftId to be the row just inserted, then sets its
                        // off-day fields.
                        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Max(ShiftId) as ShiftId  from mst_shift");
                        if (dt.Rows.Count > 0)
                        {
                            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set shifttype=0, FirstOffDay='" + Off.Trim().Replace("'", "''") + "',SecondOffDaytype='None',SecondOffDay='Sunday',HalfDayShiftID='0',SecondWeekOffDays='0,0,0,0,0,'  where shiftid=" + dt.Rows[0]["shiftid"].ToString());
                            // Gives every imported shift the same fixed rule values.
                            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set DuplidatePunchMin=00.02,MaxEarlyComming=02.00,MaxLateGoing=06.00,MinPresentForWO=0, AWAasAAA=0, OTFormula= 2,WorkHrCalc=2,ShowPayroll=1,absentonsinglePunch=0 ,Awaaslal=0 where shiftid=" + dt.Rows[0]["shiftid"].ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                        // Any exception shows its message, JavaScript-encoded, and stops the whole
                        // loop.
                        String str = "<script> alert('Message:" + HttpUtility.JavaScriptStringEncode(ex.Message) + "')</script>";
                        this.Page.RegisterStartupScript("vv", str);
                        return;
                }
            }
            Rcnt++;
        }

        // The success alert appears whenever the grid has rows, even if every row was skipped as
        // blank or already existing.
        if (GridView1.Rows.Count > 0)
        {
            String str2 = "<script> alert('Message: Shift Master  Create Successfully')</script>";
            this.Page.RegisterStartupScript("vv", str2);
        }
    }
    protected void btnClose_Click(object sender, EventArgs e)
    {
        // Closing returns to Welcome.aspx without saving anything.
        Response.Redirect("Welcome.aspx");
    }
}
