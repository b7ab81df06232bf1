/*
 * Builds a monthly GPS punch report for a chosen date range. On first load it makes sure a
 * raw-data table exists, requires the user to hold right 43, and defaults the range to the first
 * of the current month through today. It also normalises the branch permission in session. Unless
 * the Other option is chosen, Show Report rebuilds the raw table day by day from the location
 * punches, pairing consecutive punches per card and storing each pair's duration and great-circle
 * distance. It then stores the report name and date range in session and opens ReportViewer.aspx
 * in a new window.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Aspose.Excel;
using Microsoft.VisualBasic;
public class MonthlyGPSreport : System.Web.UI.Page
{
    /// <summary>
    /// Static, so these totals are shared by every request and user in the application rather than
    /// held per session; each first load of the page resets both to zero.
    /// </summary>
    public static System.TimeSpan totaltime = System.TimeSpan.Parse("00:00:00");
    public static System.TimeSpan totaltime1 = System.TimeSpan.Parse("00:00:00");
    protected TextBox txtdate;
    protected AjaxControlToolkit.CalendarExtender cal1;
    protected TextBox txttodate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected RadioButton rdDistance;
    protected RadioButton RdWorkinghrs;
    protected RadioButton RdOther;
    protected ObjectDataSource ObjectDataSource1;
    protected Button cmdShowReport;
    protected Button btnClose;
 
    /// <summary>
    /// Reads the user's comma-separated right numbers and sends the user to welcome.aspx unless 43
    /// is among them; a uid of "emp" uses a fixed list instead of the user table.
    /// </summary>
    private void CheckRights()
    {
        DataTable ds;
        string m_RightsStr = "";
        try
        {
           
            if (Session["uid"].ToString() != "emp")
            {
                ds = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + int.Parse(Session["uid"].ToString().Trim()));

                m_RightsStr = ds.Rows[0]["per"].ToString();

            }
            else
            {

                m_RightsStr = "21,42,43,52,27";
            }
            string to_find = "";
            int requiredRight = 43;

            bool Isfound = false;

            // Characters build up in to_find, and each comma compares the gathered number with 43
            // and then clears it; spaces are trimmed per character. Example: "21,42,43,52,27"
            // compares 21, then 42, then 43, which sets Isfound.
            foreach (char chr in m_RightsStr)
            {
                if (chr.ToString() == ",")
                {

                    if (requiredRight == Convert.ToInt32(to_find))
                    {
                        Isfound = true;
                    }
                    to_find = "";

                }
                else
                    to_find += chr.ToString().Trim();
            }

            if (!Isfound)
                Response.Redirect("welcome.aspx");
        }
        catch (System.Threading.ThreadAbortException)
        {
            throw;
        }
        catch (Exception ex)
        {
            Response.Redirect("welcome.aspx");
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!IsPostBack)
        {

            try
            {
                // Creates the raw-data table that the report button fills. Once the table exists
                // the statement fails, and the empty catch lets the page continue.
                Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "CREATE TABLE [dbo].[GprReportRowData]([Cardno] [varchar](10) NULL,[PunchdateTIme1] [datetime] NULL,[PunchdateTIme2] [datetime] NULL,[Location1] [varchar](500) NULL,[Location2] [varchar](500) NULL,[Lan1] [decimal](18, 8) NULL,[Log1] [decimal](18, 8) NULL,[Lan2] [decimal](18, 8) NULL,[Log2] [decimal](18, 8) NULL,	[dur] [varchar](10) NULL,[Distance] [decimal](18, 8) NULL) ");


             
            }
            catch (Exception ex)
            {

            }

            totaltime = System.TimeSpan.Parse("00:00:00");
            totaltime1 = System.TimeSpan.Parse("00:00:00");
            License excelLicense = new License();
            excelLicense.SetLicense((System.IO.Stream)null);
            // Today's date in dd/MM/yyyy sets the to-date. The from-date is then overwritten: the
            // digits in "01/MM/yyyy" are copied literally, giving the first of the month, e.g. 15
            // March 2024 gives 01/03/2024.
            txttodate.Text = txtdate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            
            txtdate.Text = txtdate.Text = System.DateTime.Now.ToString("01/MM/yyyy"); 
          
            // CheckRights runs before the uid null check and redirects to welcome.aspx itself when
            // its own session lookups fail.
            CheckRights();
            if (Session["uid"] != null)
            {


                {
                    string strcmpeny = "", strbranch = "";
                    string strSsql = "";

                    if (Session["Company_per"].ToString().Length > 0)
                    {
                        strcmpeny = Session["Company_per"].ToString();
                        DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + strcmpeny + ")  order By CompanyId ");


                    }

                 



                    // A missing or empty branch permission becomes "0", which is written back to
                    // session when missing, so the IN list in the branch query is never empty.
                    if (Session["Branch_per"] != null)
                    {

                        strbranch = Session["Branch_per"].ToString();

                        if (strbranch.Length == 0)
                        {
                            strbranch = "0";
                        }
                    }
                    else
                    {
                        Session["Branch_per"] = "0";

                        strbranch = "0";

                    }

                    strSsql = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + strbranch + ") Order By  Branch_Name ";

                }




            }
            else
            {
                Response.Redirect("Default.aspx");
            }


        }
    }
    /// <summary>
    /// Changing the dates or the report option does nothing here; the controls are read only when
    /// Show Report is clicked.
    /// </summary>
    protected void txtdate_TextChanged(object sender, EventArgs e)
    {

    }
    protected void txttodate_TextChanged(object sender, EventArgs e)
    {

    }
    protected void rdDistance_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdWorkinghrs_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdOther_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {


        string str1 = "";
        string str2 = "";
        long daysDiff;
        // Rearranges the dd/MM/yyyy text into MM/dd/yyyy, e.g. "05/03/2024" becomes "03/05/2024".
        // The fixed offsets need a two-digit day and month and one-character separators.
        str1 = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        str2 = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
        // The Other report skips the rebuild and uses the raw table as it stands.
        if (RdOther.Checked == false)
        {
           

            // DateTime.Parse reads these month-first strings with the current culture.
            DateTime starDt = DateTime.Parse(str1.Trim());
                DateTime endDt = DateTime.Parse(str2.Trim());
                // DateDiff counts whole days, and the loop runs daysDiff + 1 times so both ends
                // are included. For example, 01/03 to 05/03 gives 4, which covers five days. An
                // end before the start gives a negative count and no days.
                daysDiff = DateAndTime.DateDiff(DateInterval.Day, starDt, endDt, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);

                for (int i = 0; i <= daysDiff; i++)
                {
                    if (i > 0)
                        starDt = starDt.AddDays(1);
                    DataTable dtInCardNo;
                    // Style 101 turns Punchdatetime into mm/dd/yyyy text, which is compared with
                    // the current day in the same form so every punch of that day matches
                    // regardless of its time.
                    dtInCardNo = DalrevoDatabase.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select  Distinct Cardno from Tran_ManualPunch_loc Where convert(char(10),Punchdatetime,101)='" 
                        + starDt.ToString("MM/dd/yyyy") + "' Order by  Cardno");
                    for (int k = 0; k <= dtInCardNo.Rows.Count - 1; k++)
                    {
                        DataTable dtin;
                        dtin =DalrevoDatabase .ExecuteTextDataTable (System.Web.HttpContext.Current.Session["con"].ToString(), "Select  * from Tran_ManualPunch_loc Where convert(char(10),Punchdatetime,101)='" 
                            + starDt.ToString("MM/dd/yyyy") + "'  ANd  Cardno='" + dtInCardNo.Rows[k]["Cardno"].ToString().Replace("'", "''") + "' Order by Punchdatetime ,Cardno ");

                        if (dtin.Rows.Count > 0)
                        {
                            // Clears that card's rows for the day before inserting, so running the
                            // report again over the same range does not duplicate them. A card
                            // with a single punch is cleared but gets no new row.
                            Database.ExecuteTextDataTable (System.Web.HttpContext.Current.Session["con"].ToString(), "Delete   from GprReportRowData    Where convert(char(10),Punchdatetime1,101)='" 
                            + starDt.ToString("MM/dd/yyyy") + "'  And Cardno='" + dtInCardNo.Rows[k]["Cardno"].ToString().Replace("'", "''") + "'");
                            if (dtin.Rows.Count >= 2)
                            {
                                // Punches are paired as rows (0,1), (2,3) and so on by stepping j
                                // by two. With an odd count the last punch stays unpaired, e.g.
                                // five punches give two rows.
                                for (int j = 0; j < dtin.Rows.Count - 1;)
                                {
                                    
                                   
                                    string Cardno = dtInCardNo.Rows[k]["Cardno"].ToString();

                                    string PunchdateTIme1 = dtin.Rows[j]["PunchdateTIme"].ToString();
                                    string PunchdateTIme2 = dtin.Rows[j + 1]["PunchdateTIme"].ToString();
                                    string Location1 = dtin.Rows[j]["Location"].ToString();
                                    string Location2 = dtin.Rows[j + 1]["Location"].ToString();
                                    double lat1 = double.Parse(dtin.Rows[j]["Lan"].ToString());
                                    double lon1 = double.Parse(dtin.Rows[j]["Long"].ToString());
                                    double lat2 = double.Parse(dtin.Rows[j + 1]["Lan"].ToString());
                                    double lon2 = double.Parse(dtin.Rows[j + 1]["Long"].ToString());
                                    DateTime dt1In = DateTime.Parse (PunchdateTIme1);
                                    TimeSpan ti1 = dt1In.TimeOfDay;
                                    DateTime dt2In = DateTime.Parse (PunchdateTIme2);
                                    TimeSpan ti2 = dt2In.TimeOfDay;
                                    // Both punches fall on the same day and are ordered by time,
                                    // so the time-of-day difference is the elapsed time, e.g.
                                    // 09:15:00 to 10:45:30 gives 01:30:30.
                                    TimeSpan dur = ti2.Subtract(ti1);
                                    double  Distance = getDistanceFromLatLonInKm(lat1, lon1, lat2, lon2);

                                  

                                    string strSql = " Insert into GprReportRowData(Cardno,PunchdateTIme1,PunchdateTIme2,Location1,Location2,Lan1,Log1,Lan2,Log2,dur,Distance)";

                                    // Apostrophes in the card number and locations are doubled to
                                    // keep the quoted SQL literals intact; coordinates, duration
                                    // and distance are written as their text forms.
                                    string strSql1 = "   Values ('" + Cardno.Replace("'", "''") + "','" + PunchdateTIme1 + "','" + PunchdateTIme2 + "','" + Location1.Replace("'", "''") + "','" + Location2.Replace("'", "''") + "'," + lat1 + "," + lon1 + "," + lat2 + "," + lon2 + ",'" + dur.ToString () + "'," + Distance + ")";

                                    string qryIns = strSql + strSql1;

                                    Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), qryIns);
                                    
                                    j = j + 2;



                                   
                                }
                            }
                        }


                    }

                }
               
               
            }
    
        // Only the Distance report passes its dates as yyyyMMdd, e.g. "05/03/2024" gives
        // "20240305"; the other two pass the month-first strings built above.
        if (rdDistance.Checked == true)
        {
            Session["ReportName"] = "rdmonthlyDistance";
            Session["rptfrdt"] = txtdate.Text.Substring(6, 4) + txtdate.Text.Substring(3, 2) + txtdate.Text.Substring(0, 2);
            Session["rpttodt"] = txttodate.Text.Substring(6, 4) + txttodate.Text.Substring(3, 2) + txttodate.Text.Substring(0, 2);

            // The session values are set before this startup script is registered. The script
            // opens the viewer window when the response loads in the browser.
            this.Page.RegisterStartupScript("vv", "<script>window.open('ReportViewer.aspx')</script>");
        }
        else if (RdWorkinghrs.Checked == true)
        {
            Session["ReportName"] = "RdmonthlyWorkinghrs";
            Session["rptfrdt"] = str1;
            Session["rpttodt"] = str2;

            this.Page.RegisterStartupScript("vv", "<script>window.open('ReportViewer.aspx')</script>");
        }
        else if (RdOther.Checked == true)
        {
            Session["ReportName"] = "RdmonthlyOtherReport";
            Session["rptfrdt"] = str1;
            Session["rpttodt"] = str2;

            this.Page.RegisterStartupScript("vv", "<script>window.open('ReportViewer.aspx')</script>");
        }


    }
    /// <summary>
    /// Haversine great-circle distance on a sphere of radius 6371 km. Example: two points one
    /// degree of latitude apart on the same meridian give dLat ≈ 0.017453 rad, a ≈ 7.615e-5, c ≈
    /// 0.017453 and d ≈ 111.19 km.
    /// </summary>
    double getDistanceFromLatLonInKm(double lat1, double lon1, double lat2, double lon2)
    {
        double R = 6371; // Radius of the earth in km
        double dLat = deg2rad(lat2 - lat1);  // deg2rad below
        double dLon = deg2rad(lon2 - lon1);
        double a =
        Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
       
        // c is the central angle in radians, from 0 for identical points up to π for opposite
        // points on the sphere.
        double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        double d = R * c; // Distance in km
        return d;
    }
    /// <summary>
    /// Multiplies by π/180, e.g. 180 degrees gives π.
    /// </summary>
    double deg2rad(double deg)
    {
        return deg * Math.PI / 180;
    }
    /// <summary>
    /// Inverse of deg2rad, e.g. π gives 180.
    /// </summary>
    double rad2deg(double rad)
    {
        return rad / Math.PI * 180;
    }


    protected void btnClose_Click(object sender, EventArgs e)
    {

        // Close returns to welcome.aspx without producing a report.
        Response.Redirect("welcome.aspx");
    }
}
