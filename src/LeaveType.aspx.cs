/*
 * Loads and saves one leave type record, whose id comes from the RowId query string. On the first
 * GET, Page_Load sets the layout class, fills captions from a per-language XML file named by the
 * session, checks the session user and loads the record into the form. On save, cmdsave_Click
 * inserts when RowId is 0 and otherwise updates that row. It reads the returned code to show an
 * alert or return to the list page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Xml;
using TelreVo;
public partial class LeaveType : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Marks the response as not cacheable, so each visit is built again on the server.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Runs only on the first request; on postbacks, view state keeps the user's edits, which a
        // reload here would overwrite.
        if (!IsPostBack)
        {
            // A menutype of "H" gives a full-width container; the card header class is the same in
            // both branches.
            if (Database.menutype == "H")
            {
                Leavetype.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            else
            {
                Leavetype.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            if (Session["language"] != null)
            {
                string languagename = Session["language"].ToString().Trim();
                // The file name comes from the session value; for example, a language of "English"
                // reads ~/App_Data/English.xml.
                XmlTextReader reader = new XmlTextReader(Server.MapPath("~/App_Data/" + languagename + ".xml"));
                // With no resolver, external entities and DTD references in the file are not
                // fetched.
                reader.XmlResolver = null;
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                reader.Close();
                // Captions are replaced only when the file yields tables; they are read from the
                // first row of a "LeaveType" table, by column names that match the controls.
                if (ds.Tables.Count != 0)
                {
                    lblAddEditLeaveDetails.Text = ds.Tables["LeaveType"].Rows[0]["lblAddEditLeaveDetails"].ToString();
                    lblDefineLeaveDetails.Text = ds.Tables["LeaveType"].Rows[0]["lblDefineLeaveDetails"].ToString();
                    lblLeaveCode.Text = ds.Tables["LeaveType"].Rows[0]["lblLeaveCode"].ToString();
                    lblLeaveTypeName.Text = ds.Tables["LeaveType"].Rows[0]["lblLeaveTypeName"].ToString();
                    lblHolidaysandweeklyOffSummary.Text = ds.Tables["LeaveType"].Rows[0]["lblHolidaysandweeklyOffSummary"].ToString();
                    lblWeeklyoffIncude.Text = ds.Tables["LeaveType"].Rows[0]["lblWeeklyoffIncude"].ToString();
                    lblHolidayIncude.Text = ds.Tables["LeaveType"].Rows[0]["lblHolidayIncude"].ToString();
                    Label1.Text = ds.Tables["LeaveType"].Rows[0]["label1"].ToString();
                    lblPaidLeave.Text = ds.Tables["LeaveType"].Rows[0]["lblPaidLeave"].ToString();
                    cmdsave.Text = ds.Tables["LeaveType"].Rows[0]["cmdsave"].ToString();
                    cmdcancel.Text = ds.Tables["LeaveType"].Rows[0]["cmdcancel"].ToString();
                }
            }
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                // The page expects RowId in the query string; 0 stands for a new record.
                int RowId = Convert.ToInt32(Request.QueryString["RowId"].ToString());
                DataTable dt = new DataTable();
                dt = BusinessObject.SelectMst_LeaveType(RowId);
                if (dt.Rows.Count > 0)
                {
                    txtleavecode.Text = dt.Rows[0]["LTypeCode"].ToString();
                    txtleavename.Text = dt.Rows[0]["LTypeName"].ToString();
                    // These flags are parsed from their string form, so the stored values must
                    // read as True or False.
                    Chkweekly.Checked = bool.Parse(dt.Rows[0]["WeekOff"].ToString());
                    ChkHoliday.Checked = bool.Parse(dt.Rows[0]["Holiday"].ToString());
                    Chkpaid.Checked = bool.Parse(dt.Rows[0]["Paid"].ToString());
                    chkleavecarryforward.Checked = bool.Parse(dt.Rows[0]["isAccrual"].ToString());
                }
            }

        }
    }
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        string LTypeCaption = "";
        // A blank code stops the save and puts the cursor back in that field; a blank name is
        // allowed.
        if (txtleavecode.Text.Trim().Length == 0)
        {
            txtleavecode.Focus();
            return;
        }
        int iUpdate = 0;
        int RowId = Convert.ToInt32(Request.QueryString["RowId"].ToString());
        if (RowId == 0)
        {

            try
            {
                // The caption is sent empty, the five decimal arguments as zero, and the session
                // user id is passed as the last argument.
                iUpdate = BusinessObject.InsertMst_LeaveType(txtleavecode.Text.Trim(), txtleavename.Text.Trim(), Chkweekly.Checked, ChkHoliday.Checked, chkleavecarryforward.Checked,LTypeCaption,decimal.Parse("0.0"),decimal.Parse("0.0"),decimal.Parse("0.0"),decimal.Parse("0.0"),decimal.Parse("0.0"),Chkpaid.Checked, Convert.ToInt32(Session["uid"].ToString()));
            }
            catch (Exception ex)
            {
                string script1 = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", script1);
                return;
            }
        }
        else
        {
            iUpdate = BusinessObject.UpdateMst_LeaveType(txtleavecode.Text.Trim(), txtleavename.Text.Trim(), Chkweekly.Checked, ChkHoliday.Checked, chkleavecarryforward.Checked,LTypeCaption, decimal.Parse("0.0"), decimal.Parse("0.0"), decimal.Parse("0.0"), decimal.Parse("0.0"), decimal.Parse("0.0"), Chkpaid.Checked, Convert.ToInt32(Session["uid"].ToString()), RowId);
        }
        // Code 1 means the record already exists and 9 means the query failed; any other value
        // counts as success and moves to the list page.
        if (iUpdate == 1)
        {
            string script1 = "<script> alert('Message: This Record Alaready Exist')</script>";
            this.Page.RegisterStartupScript("vv", script1);
            txtleavecode.Focus();
            return;
        }
        else if (iUpdate == 9)
        {
            string script1 = "<script> alert('Message: Error In Executing Query')</script>";
            this.Page.RegisterStartupScript("vv", script1);
            txtleavecode.Focus();
            return;
        }
        else
        {
            string script1 = "<script> alert('Message: Your Record Successfully Saved')</script>";
            this.Page.RegisterStartupScript("vv", script1);
            Response.Redirect("LeaveTypeList.aspx");

        }


    }

    /// <summary>
    /// Cancel returns to the list page without saving, so edits on the form are dropped.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("LeaveTypeList.aspx");
    }
}
