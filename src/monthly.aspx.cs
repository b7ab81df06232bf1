/*
 * Runs a monthly attendance report screen: it fills cascading check lists of companies, branches,
 * departments, designations and employees, then, when the show button is clicked, records which
 * employees to report on and either streams a file or hands a report name and date range to a
 * viewer page. Page_Load binds the lists on the first, non-postback request, using permission
 * lists held in Session. The CheckedChanged and SelectedIndexChanged handlers rebuild the
 * dependent lists through fillBranch, Filldepartment, fillemployee and fillemployeeDesig, which
 * share the qry1 to qry4 fields holding SQL IN-clause fragments built from checked items.
 * cmdShowReport_Click first runs schema and data upkeep statements whose failures are ignored,
 * then fills the employee selection, then dispatches on the checked report radio button. Dates
 * travel as dd/MM/yyyy text in the two date boxes and are rearranged by fixed substring positions
 * into the order each report expects.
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
using System.Xml.Linq;
using Microsoft.SqlServer;
using System.Data.SqlClient;
using System.Xml;
using System.Data.Common;
using Aspose.Excel;
using System.IO;
using System.Collections.Generic;
using Microsoft.Reporting.WebForms;

public partial class Monthly : System.Web.UI.Page
{
    /// <summary>
    /// Control fields for the page markup. Several names differ from the lists they drive:
    /// Allshift, Allshift1, CheckBox2 and Chkshiftlist work on branches; AllDesignation,
    /// optfewDesignation and CheckBox3 work on departments; RadioButton1, optFewEmployee0 and
    /// CheckBox4 work on designations.
    /// </summary>
    protected System.Web.UI.WebControls.Label lblMonthlyReport;
    protected System.Web.UI.WebControls.Label lblReportDate;
    protected System.Web.UI.WebControls.CheckBox chknewwindow;
    protected System.Web.UI.WebControls.TextBox txtdate;
    protected AjaxControlToolkit.CalendarExtender cal1;
    /// <summary>
    /// In Persian mode the picker text is read by position, with the year at 0-3, the month at 5-6
    /// and the day at 8-9, and converted into txtdate before any report logic runs.
    /// </summary>
    protected Heidarpour.WebControlUI.DatePicker txtdate1;
    protected System.Web.UI.WebControls.Panel Panel53;
    protected System.Web.UI.WebControls.Label lblToDate;
    protected Heidarpour.WebControlUI.DatePicker txttodate1;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.TextBox txttodate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected System.Web.UI.WebControls.Label lblSelectionBy;
    protected System.Web.UI.WebControls.RadioButton SelectAllCommany;
    protected System.Web.UI.WebControls.Label lblAllCompany;
    protected System.Web.UI.WebControls.RadioButton FewCompany;
    protected System.Web.UI.WebControls.Label lblFewCompany;
    protected System.Web.UI.WebControls.CheckBox CheckBox1;
    protected System.Web.UI.WebControls.Label lblCompanySelectAllDeSelectAll;
    protected System.Web.UI.WebControls.CheckBoxList chkcompanylist;
    protected System.Web.UI.WebControls.RadioButton Allshift;
    protected System.Web.UI.WebControls.Label lblAllBranch;
    protected System.Web.UI.WebControls.RadioButton Allshift1;
    protected System.Web.UI.WebControls.Label lblFewBranch;
    protected System.Web.UI.WebControls.CheckBox CheckBox2;
    protected System.Web.UI.WebControls.Label lblBranchSelectAllDeSelectAll;
    protected System.Web.UI.WebControls.CheckBoxList Chkshiftlist;
    protected System.Web.UI.WebControls.RadioButton AllDesignation;
    protected System.Web.UI.WebControls.Label lblAllDepartment;
    protected System.Web.UI.WebControls.RadioButton optfewDesignation;
    protected System.Web.UI.WebControls.Label lblFewDepartment;
    protected System.Web.UI.WebControls.CheckBox CheckBox3;
    protected System.Web.UI.WebControls.Label lblDepartmentSelectAllDeSelectAll;
    protected System.Web.UI.WebControls.CheckBoxList chkdepartmentlist;
    protected System.Web.UI.WebControls.RadioButton RadioButton1;
    protected System.Web.UI.WebControls.Label lblAllDesignation;
    protected System.Web.UI.WebControls.RadioButton optFewEmployee0;
    protected System.Web.UI.WebControls.Label lblFewDesignation;
    protected System.Web.UI.WebControls.CheckBox CheckBox4;
    protected System.Web.UI.WebControls.Label lblDesignationSelectAllDeSelectAll;
    protected System.Web.UI.WebControls.CheckBoxList ChkDesignationList;
    protected System.Web.UI.WebControls.RadioButton optAllemployee;
    protected System.Web.UI.WebControls.Label lblAllemployee;
    protected System.Web.UI.WebControls.RadioButton optFewEmployee;
    protected System.Web.UI.WebControls.Label lblFewEmployee;
    protected System.Web.UI.WebControls.CheckBox CheckBox5;
    protected System.Web.UI.WebControls.Label lblEmployeeSelectAllDeSelectAll;
    protected System.Web.UI.WebControls.TextBox inputSearch;
    protected System.Web.UI.WebControls.CheckBoxList chkemployeelist;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.Label lblSelectReport;
    protected System.Web.UI.WebControls.RadioButton optmonthlyperformence;
    protected System.Web.UI.WebControls.Label lblPerformance;
    protected System.Web.UI.WebControls.RadioButton RdVerticalPerformancesingle;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.RadioButton RdVerticalPerformance;
    protected System.Web.UI.WebControls.Label lblVerticalPerformance;
    protected System.Web.UI.WebControls.RadioButton RdVerticalPerformance1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.RadioButton optmonthlyattendence;
    protected System.Web.UI.WebControls.Label lblAttendence;
    protected System.Web.UI.WebControls.RadioButton optmonthlypresent;
    protected System.Web.UI.WebControls.Label lblPresent;
    protected System.Web.UI.WebControls.RadioButton optmonthlyabsent;
    protected System.Web.UI.WebControls.Label lblAbsent;
    protected System.Web.UI.WebControls.RadioButton optmonthlyearlydeparture;
    protected System.Web.UI.WebControls.Label lblEarlyDeparture;
    protected System.Web.UI.WebControls.RadioButton optmispunch;
    protected System.Web.UI.WebControls.Label lblMissingPunch;
    protected System.Web.UI.WebControls.RadioButton optmonthlymanualpunch;
    protected System.Web.UI.WebControls.Label lblManualPunch;
    protected System.Web.UI.WebControls.RadioButton optmonthlyOvertimesumay;
    protected System.Web.UI.WebControls.Label lblOTSummary;
    protected System.Web.UI.WebControls.RadioButton RdMonthlyLeaveDetails;
    protected System.Web.UI.WebControls.Label lblLeaveDetails;
    protected System.Web.UI.WebControls.RadioButton optmonthlymachinerowpunch;
    protected System.Web.UI.WebControls.Label lblMachinepunch;
    protected System.Web.UI.WebControls.RadioButton MonthlySummaryDetails;
    protected System.Web.UI.WebControls.Label lblMonthlySummaryInExcel;
    protected System.Web.UI.WebControls.RadioButton OutDutymonthlyReport;
    protected System.Web.UI.WebControls.Label lblOutDutyReport;
    protected System.Web.UI.WebControls.RadioButton MonthlyPunhingreport;
    protected System.Web.UI.WebControls.Label lblMonthlyInOutReport;
    protected System.Web.UI.WebControls.RadioButton RdMonthlyInOutwithBreak;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.WebControls.RadioButton LunchmonthlyBreak;
    protected System.Web.UI.WebControls.Label lblBreakWiseReport;
    protected System.Web.UI.WebControls.RadioButton optmonthlylatearrival;
    protected System.Web.UI.WebControls.Label lblLateArrival;
    protected System.Web.UI.WebControls.RadioButton RdDDDformat;
    protected System.Web.UI.WebControls.Label lblRdDDDformat;
    protected System.Web.UI.WebControls.RadioButton RadioButton2;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.RadioButton Rdtempreport;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.Button cmdShowReport;
    protected System.Web.UI.WebControls.Button btnClose;
    /// <summary>
    /// Page_Load gives this container element a fixed-width or full-width layout class, depending
    /// on Database.menutype.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl monthly12;

    /// <summary>
    /// Turns the text into its UTF-8 bytes and returns their Base64 form. Decryptdata reverses
    /// this, and checklic uses the pair for the values kept in the config table.
    /// </summary>
    private string Encryptdata(string password)
    {

     
        string strmsg = string.Empty;
        // The array allocated here is replaced at once by the array GetBytes returns, so its
        // length does not matter.
        byte[] encode = new byte[password.Length];
        encode = System.Text.Encoding.UTF8.GetBytes(password);
        strmsg = Convert.ToBase64String(encode);
        return strmsg;

    }

    // Decrypt
    private string Decryptdata(string encryptpwd)
    {
      
        // Reverses Encryptdata: Base64 text back to bytes, then UTF-8 bytes back to a string.
        string decryptpwd = string.Empty;
        System.Text.UTF8Encoding encodepwd = new System.Text.UTF8Encoding();
        System.Text.Decoder Decode = encodepwd.GetDecoder();
        // Convert.FromBase64String throws FormatException when the stored text is not valid
        // Base64, and callers must catch it.
        byte[] todecode_byte = Convert.FromBase64String(encryptpwd);
        // Two passes with one decoder: first count the characters the bytes make, then decode into
        // an array of exactly that size.
        int charCount = Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
        char[] decoded_char = new char[charCount];
        Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
        decryptpwd = new String(decoded_char);
        return decryptpwd;




    }

    /// <summary>
    /// Running break-duration totals used by the Excel export methods. They are static, so every
    /// request in the application domain shares them. Page_Load resets them, and so does
    /// ExportExcelTeaBreak each time it writes a total.
    /// </summary>
    public static TimeSpan totaltime;
    public static TimeSpan totaltime1;

    /// <summary>
    /// Reads the newest config row, puts its decoded employee count in Session["users"], and sends
    /// the user away when the decoded start date is more than a year old or when there is no config
    /// row.
    /// </summary>
    private void checklic()
    {
        try
        {

            // Both statements share one try. Once the Totalemployee column exists, the ALTER
            // throws, and the UPDATE after it is skipped, so the encoded value "500" is written
            // only on the run that creates the column.
            try
            {
                Database.ExecuteText(Session["con"].ToString(), "Alter table  config Add    Totalemployee varchar(200)");
                Database.ExecuteText(Session["con"].ToString(), "update dbo.Config  set  Totalemployee='" + Encryptdata("500") + "'");

            }
            catch (Exception ex)
            {

            }


            // The row with the highest Id counts as the current configuration. Any earlier rows
            // are ignored.
            DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "select  * from  config  where ID=(select MAX(Id) from config)");
            if (dt.Rows.Count > 0)
            {
                Session["users"] = Decryptdata(dt.Rows[0]["Totalemployee"].ToString()).Trim();


                // FDate is stored encoded the same way, so it is decoded before DateTime.Parse. A
                // value that does not parse throws, and the outer catch swallows it.
                DateTime date = DateTime.Parse(Decryptdata(dt.Rows[0]["FDate"].ToString()));
                DateTime d = System.DateTime.Now;
                int days = d.Subtract(date).Days;
                // TimeSpan.Days counts whole days only: 365 days and some hours stays on the page,
                // 366 days redirects.
                if (days > 365)
                {

                    Response.Redirect("welcome.aspx");
                }

            }
            else
            {
                // An empty config table sends the user to the licence page instead.
                Response.Redirect("Licence.aspx");
            }

        }
        catch (Exception ex)
        {
        }
    }


    /// <summary>
    /// Lets the request continue only when permission id 43 is in the user's comma-separated "per"
    /// list. Otherwise it redirects to welcome.aspx.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt;
        string per = "";
        try
        {
            // Employee logins ("emp") get a fixed permission list. All other users read "per" from
            // their Mst_user row.
            if (Session["uid"].ToString() != "emp")
            {
                // The user id from Session is pasted into the SQL text. If no row comes back,
                // Rows[0] throws, and the general catch below redirects.
                dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                per = dt.Rows[0]["per"].ToString();
            }
            else
            {
                per = "21,42,43,52,27";
            }
            string token = "";
            int rightId = 43;
            bool hasRight = false;
            // Scans the list one character at a time. Digits build up in token, and each comma
            // triggers a comparison and a reset. With "21,42,43,52,27", tokens 21, 42, 43 and 52
            // are compared as their commas arrive, and 43 sets hasRight. An entry is tested only
            // when a comma follows it.
            foreach (var ch in per)
            {
                if (ch.ToString() == ",")
                {
                    // An empty token, as between two adjacent commas, makes Convert.ToInt32 throw
                    // FormatException, which ends in the redirect in the general catch.
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }

                    token = "";
                }
                else
                {
                    // Trimming each single-character string turns spaces into nothing, so " 43"
                    // and "43" compare the same.
                    token = token + ch.ToString().Trim();

                }
            }

            if (hasRight == false)
            {
                Response.Redirect("welcome.aspx");
            }

        }
        catch (System.Threading.ThreadAbortException)
        {
            // Response.Redirect ends the request by throwing ThreadAbortException. Catching it
            // first and rethrowing keeps the general handler below from treating a redirect as a
            // failure.
            throw;
        }
        catch (Exception ex)
        {
            // If uid is missing, ToString above threw NullReferenceException and no redirect
            // happens here. Page_Load then sends the user to Default.aspx itself.
            if (Session["uid"] != null)
            {
                Response.Redirect("welcome.aspx");
            }
        }
    }



    /// <summary>
    /// For each "all" radio button that is checked, marks every item in its matching check list as
    /// selected.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;


            }
        }

        if (this.Allshift.Checked)
        {
            foreach (ListItem li in this.Chkshiftlist.Items)
            {
                li.Selected = true;
            }
            
        }


        if (AllDesignation.Checked)
        {
            foreach (ListItem li in this.chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
            
        }

        if (RadioButton1.Checked)
        {
            foreach (ListItem li in this.ChkDesignationList.Items)
            {
                li.Selected = true;
            }
           
        }

        if (optAllemployee.Checked)
        {
            foreach (ListItem li in this.chkemployeelist.Items)
            {
                li.Selected = true;
            }

        }
    }


    /// <summary>
    /// SQL fragments shared by the list builders and the report click. A new page object is made
    /// for each request, so they never survive between postbacks and each method rebuilds them
    /// before use. Only qry4 has an initializer here, but Page_Load sets all four.
    /// </summary>
    public string qry1, qry2, qry3, qry4 = "";


    /// <summary>
    /// Does all setup on the first GET only. Postbacks keep the bound lists through view state, and
    /// the event handlers refresh them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Turns off response caching so that going back in the browser does not show a stale list
        // or selection.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            if (Database.menutype == "H")
            {
                monthly12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                monthly12.Attributes.Add("class", "container");
            }
            String language;

            if (Session["language"] != null)
            {
                language = Session["language"].ToString().Trim();
                // Loads the label text for the chosen language from ~/App_Data/<language>.xml into
                // a DataSet. The XML must produce a table named "Monthly", because the lines below
                // read only its first row.
                XmlTextReader xmlreader = new XmlTextReader(Server.MapPath("~/App_Data/" + language + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(xmlreader);
                xmlreader.Close();
                if (ds.Tables.Count != 0)
                {

                    // Each column name read below must exist in the Monthly table. A missing one
                    // makes the indexer throw, and Page_Load has no catch around this block.
                    lblMonthlyReport.Text = ds.Tables["Monthly"].Rows[0]["lblMonthlyReport"].ToString();
                    lblReportDate.Text = ds.Tables["Monthly"].Rows[0]["lblReportDate"].ToString();
                    chknewwindow.Text = ds.Tables["Monthly"].Rows[0]["chknewwindow"].ToString();
                    lblToDate.Text = ds.Tables["Monthly"].Rows[0]["lblToDate"].ToString();
                    lblSelectionBy.Text = ds.Tables["Monthly"].Rows[0]["lblselectionby"].ToString();
                    lblCompanySelectAllDeSelectAll.Text = ds.Tables["Monthly"].Rows[0]["lblCompanySelectAllDeSelectAll"].ToString();
                    lblBranchSelectAllDeSelectAll.Text = ds.Tables["Monthly"].Rows[0]["lblbranchSelectAllDeSelectAll"].ToString();
                    lblDepartmentSelectAllDeSelectAll.Text = ds.Tables["Monthly"].Rows[0]["lbldeptSelectAllDeSelectAll"].ToString();
                    lblDesignationSelectAllDeSelectAll.Text = ds.Tables["Monthly"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                    lblEmployeeSelectAllDeSelectAll.Text = ds.Tables["Monthly"].Rows[0]["lblemployeeSelectAllDeSelectAll"].ToString();
                    lblAllCompany.Text = ds.Tables["Monthly"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = ds.Tables["Monthly"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = ds.Tables["Monthly"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = ds.Tables["Monthly"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = ds.Tables["Monthly"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = ds.Tables["Monthly"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = ds.Tables["Monthly"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = ds.Tables["Monthly"].Rows[0]["lblFewDesignation"].ToString();
                    lblAllemployee.Text = ds.Tables["Monthly"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = ds.Tables["Monthly"].Rows[0]["lblFewEmployee"].ToString();
                    lblSelectReport.Text = ds.Tables["Monthly"].Rows[0]["lblSelectReport"].ToString();
                    lblPerformance.Text = ds.Tables["Monthly"].Rows[0]["lblPerformance"].ToString();
                    Label2.Text = ds.Tables["Monthly"].Rows[0]["lblattendancedetailsforsingle"].ToString();
                    lblVerticalPerformance.Text = ds.Tables["Monthly"].Rows[0]["lblattendancedetailsfordual"].ToString();
                    lblAttendence.Text = ds.Tables["Monthly"].Rows[0]["lblAttendence"].ToString();
                    lblPresent.Text = ds.Tables["Monthly"].Rows[0]["lblPresent"].ToString();
                    lblAbsent.Text = ds.Tables["Monthly"].Rows[0]["lblAbsent"].ToString();
                    lblEarlyDeparture.Text = ds.Tables["Monthly"].Rows[0]["lblEarlyDeparture"].ToString();
                    lblMissingPunch.Text = ds.Tables["Monthly"].Rows[0]["lblMissingPunch"].ToString();
                    lblManualPunch.Text = ds.Tables["Monthly"].Rows[0]["lblManualPunch"].ToString();
                    lblOTSummary.Text = ds.Tables["Monthly"].Rows[0]["lblOTSummary"].ToString();
                    lblLeaveDetails.Text = ds.Tables["Monthly"].Rows[0]["lblLeaveDetails"].ToString();
                    lblMachinepunch.Text = ds.Tables["Monthly"].Rows[0]["lblMachinepunch"].ToString();
                    lblMonthlySummaryInExcel.Text = ds.Tables["Monthly"].Rows[0]["lblMonthlySummaryInExcel"].ToString();
                    lblOutDutyReport.Text = ds.Tables["Monthly"].Rows[0]["lblOutDutyReport"].ToString();
                    lblMonthlyInOutReport.Text = ds.Tables["Monthly"].Rows[0]["lblMonthlyInOutReport"].ToString();
                    lblBreakWiseReport.Text = ds.Tables["Monthly"].Rows[0]["lblBreakWiseReport"].ToString();
                    lblLateArrival.Text = ds.Tables["Monthly"].Rows[0]["lblLateArrival"].ToString();
                    lblRdDDDformat.Text = ds.Tables["Monthly"].Rows[0]["lblRdDDDformat"].ToString();
                    cmdShowReport.Text = ds.Tables["Monthly"].Rows[0]["cmdShowReport"].ToString();
                    btnClose.Text = ds.Tables["Monthly"].Rows[0]["btnClose"].ToString();



                }
            }
            // In Persian mode the plain date text boxes are hidden and the panels holding the date
            // pickers are shown. cmdShowReport_Click later copies the picker values back into the
            // text boxes.
            if (Session["language"] == "Persian")
            {
                txtdate.Visible = false;
                Panel53.Visible = true;
                txttodate.Visible = false;
                Panel1.Visible = true;
            }
            // Clears the shared static break totals before any export adds to them.
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");
            Aspose.Excel.License license = new Aspose.Excel.License();
            license.SetLicense((System.IO.Stream)null);



            // Both boxes first get today's date. The next line then sets the from-date to day 01
            // of the current month, so the default range is month-to-date. In a custom format
            // string the literal digits stay as they are, and "/" becomes the culture's date
            // separator. Later code reads these boxes only by character position.
            txttodate.Text = txtdate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            txtdate.Text = txtdate.Text = System.DateTime.Now.ToString("01/MM/yyyy");


            // Rights are checked before the login check. With no uid, CheckRights swallows its own
            // NullReferenceException, and the check below then redirects to Default.aspx.
            CheckRights();
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            string qry = "";



            DataTable dt;

            // Company_per is placed as-is inside IN(...). If it is empty the company list is not
            // bound at all, and Session["Company_per"] must not be null or ToString throws.
            if (Session["Company_per"].ToString().Length > 0)
            {
                qry = Session["Company_per"].ToString();
                dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + qry + ")  order By CompanyId ");
                chkcompanylist.DataSource = dt;
                // The first query column is the item value (the id) and the second is the display
                // text. The query's column order defines this.
                chkcompanylist.DataTextField = dt.Columns[1].ToString();
                chkcompanylist.DataValueField = dt.Columns[0].ToString();
                chkcompanylist.DataBind();
            }

            string strbranchids = "";
            // An empty or missing branch permission becomes "0", so the IN list below stays valid
            // SQL and matches no branch instead of failing on "in()".
            if (Session["Branch_per"] != null)
            {
                strbranchids = Session["Branch_per"].ToString();
                int strlength = strbranchids.Length;
                if (strlength == 0)
                {
                    strbranchids = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
                strbranchids = "0";
            }
            string sql = "";
            sql = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + strbranchids + ") Order By  Branch_Name ";
            DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), sql);
            Chkshiftlist.DataSource = dt1;
            Chkshiftlist.DataTextField = dt1.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt1.Columns[0].ToString();
            Chkshiftlist.DataBind();

            // Departments are limited to those that have at least one employee in an allowed
            // branch.
            DataTable dt2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + strbranchids + ")) order by Dept_Name");
            chkdepartmentlist.DataSource = dt2;
            chkdepartmentlist.DataTextField = dt2.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt2.Columns[0].ToString();
            chkdepartmentlist.DataBind();

            // Designations are not filtered by permission. Every row of mst_designation is listed.
            DataTable dt3 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  order by Desig_name");
            ChkDesignationList.DataSource = dt3;
            ChkDesignationList.DataTextField = dt3.Columns[1].ToString();
            ChkDesignationList.DataValueField = dt3.Columns[0].ToString();
            ChkDesignationList.DataBind();

            qry1 = qry2 = qry3 = qry4 = "";




            if (optFewEmployee.Checked)
            {
                chkemployeelist.Enabled = true;
            }

            if (optAllemployee.Checked)
            {
                chkemployeelist.Enabled = false;
                foreach (var item in chkemployeelist.Items)
                {
                    ListItem test = (ListItem)item;
                }
            }
            // Builds the company clause without a leading "and", because the query at the end
            // supplies one. If values 3 and 7 are checked, qry1 becomes "companyid in(3,7)". If
            // none are checked, it becomes "companyid in(NULL)", which matches no row.
            if (FewCompany.Checked)
            {
                qry1 = "";
                qry1 = "companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    if (item.Selected)
                    {
                        qry1 = qry1 + item.Value + ",";
                    }
                }
                // A trailing comma means at least one id was added, so it is removed. No comma
                // means nothing was added, so NULL fills the list to keep the SQL valid.
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
            else
            {
                qry1 = "";
            }

            // The branch and department clauses begin with "and", unlike qry1, because they are
            // meant to follow another condition.
            if (Allshift1.Checked)
            {
                qry2 = "";
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    if (item.Selected)
                    {
                        qry2 = qry2 + item.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";
            }

            else
            {
                qry2 = "";
            }

            if (optfewDesignation.Checked)
            {
                qry3 = "";
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    if (item.Selected)
                    {
                        qry3 = qry3 + item.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";
            }

            else
            {
                qry3 = "";
            }
            qry4 = "";
            {
                // When no filter clause was built, qry4 supplies the always-true "empid=empid ",
                // so the "and" that ends the fixed part of the query still has an operand.
                if (qry1.Length == 0)
                {
                    if (qry2.Length == 0)
                    {
                        if (qry3.Length == 0)
                        {
                            qry4 = "empid=empid ";
                        }
                    }


                }
            }

            try
            {
                if (Session["Branch_per"] != null)
                {
                    strbranchids = Session["Branch_per"].ToString();
                    int strlength = strbranchids.Length;
                    if (strlength == 0)
                    {
                        strbranchids = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }

                // Lists active employees in the permitted branches whose ReginDate is shorter than
                // one character. The display text is the lower-cased name followed by the code in
                // parentheses, for example "name(code)".
                sql = "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<1 and branchid in(" + strbranchids + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname";

                // If the query fails, the catch leaves the employee list empty. The user can
                // refill it through the filter handlers.
                DataTable dt4 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), sql);
                chkemployeelist.DataSource = dt4;
                chkemployeelist.DataTextField = dt4.Columns[1].ToString();
                chkemployeelist.DataValueField = dt4.Columns[0].ToString();
                chkemployeelist.DataBind();
            }

            catch (Exception ex)
            {
            }
        }
    }





    /// <summary>
    /// Handles the show-report click. It syncs Persian dates, runs upkeep SQL, records the chosen
    /// employees, then acts on the checked report option: either a file download that ends the
    /// response, or Session values plus navigation to a language-specific viewer.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {


        // Records which page started the report in Session.
        Session["pagename"] = "monthly.aspx";

        string empids = "";
        string frdt = "";
        string todt = "";

        if (Session["language"] == "Persian")
        {
            try
            {
                // Converts each picker value, read as year at 0-3, month at 5-6 and day at 8-9,
                // into dd/MM/yyyy text in the plain boxes, so the rest of the method needs only
                // one date layout.
                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "dd/MM/yyyy");
                txttodate.Text = Database.getEnglishDate(txttodate1.Text.Substring(0, 4), txttodate1.Text.Substring(5, 2), txttodate1.Text.Substring(8, 2), "dd/MM/yyyy");

            }
            catch (Exception ex)
            {
                // A picker value shorter than ten characters makes Substring throw. The user gets
                // an alert, and the click stops here.
                string vb = "<script> alert('Message: Please select fromdate to Todate')</script>";
                this.Page.RegisterStartupScript("vv", vb);
                return;
            }
        }


        try
        {

            // Adds a unique index over employee and office date on Tran_Attendance through the
            // _WF_APPLICATION connection, not the session one. After the first success the index
            // exists, so later clicks throw and the error is ignored.
            string VV = "CREATE UNIQUE NONCLUSTERED INDEX [index_name12] ON [dbo].[Tran_Attendance] ([EmpId] ASC, [DateOFFICE] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ";

            Database.ExecuteText(Database._WF_APPLICATION, VV);
   
        }
        catch (Exception ex)
        {

        }


        try
        {
            string s = "";
            // Adds the four denormalized name columns to mst_employee. The statement fails once
            // they exist, and that failure is ignored.
            s = "alter table mst_employee add  Branch_Names  nvarchar(255),CompanyNames  nvarchar(255),Dept_Names  nvarchar(255),Desig_Names  nvarchar(255)";
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), s);
        }
        catch (Exception ex)
        {

        }


        try
        {
            // Copies the department, designation, company and branch names onto each employee row
            // on every click. All four share one try, so if one throws, the ones after it are
            // skipped for this click.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Update   Mst_employee  set       Dept_Names = dept.Dept_Name  from Mst_employee emp  INNER JOIN  Mst_department dept on emp.deptid=dept.deptid ");
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), " Update   Mst_employee  set       desig_names = dept.desig_name  from Mst_employee emp  INNER JOIN  Mst_designation dept on emp.desigid=dept.desigid  ");
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Update   Mst_employee  set       CompanyNames = dept.CompanyName  from Mst_employee emp  INNER JOIN  mst_company dept on emp.companyid=dept.companyid ");
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), " Update   Mst_employee  set       Branch_Names = dept.Branch_Name  from Mst_employee emp  INNER JOIN  mst_branch dept on emp.Branchid=dept.Branchid  ");

        }
        catch (Exception ex)
        {

        }

        try
        {
            // Widens IN1MANNUAL to text and fills it with each attendance row's shift duration,
            // matched through the shift code. Both steps share one try, like the name updates
            // above.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), " ALTER TABLE tran_attendance ALTER COLUMN IN1MANNUAL Nvarchar(10) ");
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Update   tran_attendance  set       IN1MANNUAL = dept.ShiftDuration  from tran_attendance emp  INNER JOIN  mst_shift dept on emp.SHIFT = dept.ShiftCode ");



        }
        catch (Exception ex)
        {

        }

        // Rearranges dd/MM/yyyy into yyyy/MM/dd by fixed positions: characters 6-9 are the year,
        // 3-4 the month, 0-1 the day. Most reports below use these two values.
        frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);

        todt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        // With the "few employees" option, the ids of the checked employees are sent on directly.
        // Otherwise the company, branch, department and designation filters choose the employees
        // in the database.
        if (optFewEmployee.Checked) // if FewEmployee performance
        {
            empids = "";

            foreach (ListItem item in chkemployeelist.Items)
            {
                if (item.Selected)
                {
                    // Each id is followed by a pipe, so checking 12 and 15 gives "12|15|".
                    empids += item.Value + "|";

                }
            }
            // An empty selection stops the click with an alert, so no report runs for nobody.
            if (empids.Trim().ToString().Equals(""))
            {
                string vb = "<script> alert('Message: Please select employee name')</script>";
                this.Page.RegisterStartupScript("vv", vb);
                return;
            }
            // The pipe-terminated id list goes to TelreVo.BusinessObject.InsertEmpId. This branch
            // does not touch temp_empid directly.
            TelreVo.BusinessObject.InsertEmpId(empids);

        }
        else
        {

            // Here each of the four clauses starts with "And". When a "few" option is off, its
            // clause lists every item currently in that check list, not every row in the database.
            // So the result stays limited to what the cascading lists show.
            if (FewCompany.Checked)
            {
                qry1 = "";
                qry1 = "And companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    if (item.Selected)
                    {
                        qry1 = qry1 + item.Value + ",";
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
            else
            {
                qry1 = "";
                // Every company item is added whether selected or not. An empty list still ends as
                // "in(NULL)".
                qry1 = "And companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    qry1 = qry1 + item.Value + ",";
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }


            if (Allshift1.Checked)
            {
                qry2 = "";
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    if (item.Selected)
                    {
                        qry2 = qry2 + item.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";

                qry2 = qry2 + ")";

            }

            else
            {
                qry2 = "";
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    qry2 = qry2 + item.Value + ",";
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";

                qry2 = qry2 + ")";
            }


            if (optfewDesignation.Checked)
            {
                qry3 = "";
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    if (item.Selected)
                    {
                        qry3 = qry3 + item.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";

            }

            else
            {
                qry3 = "";
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    qry3 = qry3 + item.Value + ",";
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";
            }

            if (optFewEmployee0.Checked)
            {
                qry4 = "";
                qry4 = "and DesigId in(";
                foreach (ListItem item in ChkDesignationList.Items)
                {
                    if (item.Selected)
                    {
                        qry4 = qry4 + item.Value + ",";
                    }
                }
                qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                qry4 = qry4 + ")";

            }

            else
            {
                qry4 = "";
                qry4 = "and DesigId in(";
                foreach (ListItem item in ChkDesignationList.Items)
                {
                    qry4 = qry4 + item.Value + ",";
                }
                qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                qry4 = qry4 + ")";
            }
            // temp_empid is emptied before the insert below, so it holds only this click's
            // selection. The RadioButton2 export joins against this table.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "truncate table temp_empid");

            if (qry4.Trim() == "")
            {
                qry4 = "and Empid=Empid";
            }

            try
            {

                // Copies the ids of matching active employees, whose ReginDate is shorter than
                // eight characters, into temp_empid. If the insert fails, the error is ignored and
                // the table stays empty.
                string sql1 = " INSERT INTO temp_empid (empid) Select  empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4;
                Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), sql1);

            }
            catch (Exception ex)
            {

            }
        }
        // For an employee login, that employee's own id is also passed to InsertEmpId, after
        // whichever selection path ran above. Session["utype"] must be set, or ToString throws.
        if (Session["utype"].ToString() == "emp")
        {
            empids = Session["empid"].ToString() + "|";
            TelreVo.BusinessObject.InsertEmpId(empids);
        }

        // Each report option below stores a report name and a from/to pair in Session and then
        // falls through to the viewer navigation at the end. Most use the yyyy/MM/dd values built
        // above.
        if (optmonthlyperformence.Checked)
        {
            Session["ReportName"] = "Monthlymainperformence";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }

        if (optmonthlyattendence.Checked)
        {
            Session["ReportName"] = "Monthlymainattendence";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }

        if (optmonthlypresent.Checked)
        {
            Session["ReportName"] = "monthlymainpresentreport";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }

        if (optmonthlyearlydeparture.Checked)
        {
            Session["ReportName"] = "Monthlymainearlydeparture";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }

        if (optmonthlylatearrival.Checked)
        {
            Session["ReportName"] = "monthlymainlatearrival";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }
        if (optmonthlyabsent.Checked)
        {
            Session["ReportName"] = "monthlymainabsentreport";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }
        if (optmonthlyOvertimesumay.Checked)
        {
            Session["ReportName"] = "Monthlymainovertimesummary";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }
        if (RdVerticalPerformance1.Checked)
        {

            Session["ReportName"] = "RdVerticalPerformance1";
            // This report gets MM/dd/yyyy dates instead. The text is trimmed first, so leading
            // spaces do not shift the fixed positions.
            Session["rptfrdt"] = txtdate.Text.Trim().Substring(3, 2) + "/" + txtdate.Text.Trim().Substring(0, 2) + "/" + txtdate.Text.Trim().Substring(6, 4);
            Session["rpttodt"] = txttodate.Text.Trim().Substring(3, 2) + "/" + txttodate.Text.Trim().Substring(0, 2) + "/" + txttodate.Text.Trim().Substring(6, 4);
        }

        if (optmonthlymachinerowpunch.Checked)
        {
            Session["ReportName"] = "MonthlyMachinePunch";
            // Machine punch also uses MM/dd/yyyy and overwrites the local frdt and todt. Any later
            // branch that reads them in this click sees this order.
            frdt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            todt = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }

        if (optmonthlymanualpunch.Checked)
        {
            Session["ReportName"] = "MonthlyManualPunch";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }

        if (RadioButton2.Checked)
        {
            string inputFile = "";
            string inputFile1 = "";

            // Builds MM/dd/yyyy strings for the SQL BETWEEN. The from-date's year is parsed
            // separately to pin year(Dateoffice).
            frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
            inputFile = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            inputFile1 = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
            string year = txtdate.Text.Substring(6, 4);
            int yearValue;
            // If the year text does not parse, TryParse leaves 0. The year(Dateoffice)=0 condition
            // then matches nothing, and the sheet gets only the template.
            int.TryParse(year, out yearValue);
            // Returns code, office date as dd-mm-yyyy, first in-time and last out-time, with 'NA'
            // where a time is null, for employees in temp_empid. BETWEEN compares the style-101
            // text of Dateoffice with the two MM/dd/yyyy strings.
            string sql = " select  Empcode as 'Emp Code',convert(char(10), Dateoffice,105) as 'Access Date (dd-mm-yy)' , isnull(convert(char(5), IN1,108),'NA')   as 'First_In_time (hh:mm)',isnull(convert(char(5), Out2,108),'NA') as 'Last_Out_time (hh:mm)'  from   tran_Attendance t ,mst_employee  e,temp_empid s where  t.empid=e.empid  and s.empid=e.empid  and convert(char(10), Dateoffice ,101) Between  '" + inputFile.Replace("'", "''") + "' and '" + inputFile1.Replace("'", "''") + "'   and year(Dateoffice)=" + yearValue + " order by empcode,Dateoffice ";
            DataTable dtt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), sql);
            Aspose.Excel.Excel ae = new Aspose.Excel.Excel();
            string saveExcelAs = Server.MapPath("~/Template/");
            saveExcelAs = saveExcelAs + "Data_inOut.xls";



            ae.Open(saveExcelAs);
            Aspose.Excel.Worksheet sheet = ae.Worksheets[0];

            int rowCount = dtt.Rows.Count - 1;
            int columnCount = dtt.Columns.Count;
            int srow = 1;
            // Imports without a header row, starting at row index 1 and column 0, under the header
            // row kept from the Data_inOut.xls template.
            sheet.Cells.ImportDataTable(dtt, false, srow, (byte)0);


            System.IO.MemoryStream output = new System.IO.MemoryStream();
            // The workbook is saved in the 97-2003 format to memory and sent as a download.
            // Response.End then throws ThreadAbortException, so nothing after this block runs for
            // this click.
            ae.Save(output, Aspose.Excel.FileFormatType.Excel97To2003);
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("content-disposition", "attachment; filename=Data_inOut.xls");
            Response.BinaryWrite(output.ToArray());
            output.Dispose();
            Response.End();
        }



        if (optmispunch.Checked)
        {
            Session["ReportName"] = "MonthlyMissPunch";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }

        if (RdMonthlyLeaveDetails.Checked)
        {
            Session["ReportName"] = "RdMonthlyLeaveDetails";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }



        if (LunchmonthlyBreak.Checked)
        {
            string inputFile1 = "";
            Session["ReportName"] = "MonthlyLunchReport";
            // The lunch report stores MM/dd/yyyy dates. The to-date goes through inputFile1
            // instead of todt.
            frdt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            inputFile1 = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = inputFile1;
        }

        if (OutDutymonthlyReport.Checked)
        {
            Session["ReportName"] = "MonthlyOutDutyReport";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }

        if (Rdtempreport.Checked)
        {
            // The temperature report gets compact yyyyMMdd dates with no separators, for example
            // "YYYYMMDD" built from "DD/MM/YYYY".
            Session["rptfrdt"] = txtdate.Text.Substring(6, 4) + txtdate.Text.Substring(3, 2) + txtdate.Text.Substring(0, 2);
            Session["rpttodt"] = txttodate.Text.Substring(6, 4) + txttodate.Text.Substring(3, 2) + txttodate.Text.Substring(0, 2);
            Session["ReportName"] = "Tempraturereport";


        }

        if (MonthlyPunhingreport.Checked)
        {
            Session["ReportName"] = "MonthlyPunhingreport";
            // Both in/out punching reports store MM/dd/yyyy dates, like the machine punch report.
            Session["rptfrdt"] = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            Session["rpttodt"] = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
        }
        if (RdMonthlyInOutwithBreak.Checked)
        {
            Session["ReportName"] = "RdMonthlyInOutwithBreak";
            Session["rptfrdt"] = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            Session["rpttodt"] = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
        }
        if (RdVerticalPerformancesingle.Checked)
        {

            Session["ReportName"] = "MonthlymainperformencenewfileSingle";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;
        }

        if (MonthlySummaryDetails.Checked)
        {
            frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
            todt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

            // Summary rows come from TelreVo.BusinessObject.Select_MonthlySummaryReport for the
            // yyyy/MM/dd range and go into the MonthlySummaryDetails.xls template.
            DataTable dt = TelreVo.BusinessObject.Select_MonthlySummaryReport(frdt, todt);
            Aspose.Excel.Excel ae = new Aspose.Excel.Excel();
            string saveExcelAs = Server.MapPath("~/Template/");
            saveExcelAs = saveExcelAs + "MonthlySummaryDetails.xls";
            ae.Open(saveExcelAs);
            Aspose.Excel.Worksheet sheet = ae.Worksheets[0];

            int rowCount = dt.Rows.Count - 1;
            int columnCount = dt.Columns.Count;
            int srow = 2;
            // krow is the index of the last data row: srow plus Count minus 1. For 5 rows,
            // rowCount is 4 and krow is 6.
            int krow = rowCount + srow;
            // Data starts at row index 2, below the title placed in cell A1 and the template's
            // header row.
            sheet.Cells.ImportDataTable(dt, false, srow, (byte)0);
            sheet.Cells[0, 0].PutValue("Monthly Summary Report for the perid : " + txtdate.Text.ToString() + " To " + txttodate.Text.ToString());

            // Removes the template's unused spare rows after the data. With 5 rows, 8 rows go
            // starting at index 7. With no rows, krow is 1, so 9 rows go starting at index 2,
            // where the data would have begun.
            if (dt.Rows.Count == 0)
            {
                sheet.Cells.DeleteRows(krow + 1, (10 - (srow - 1)));
            }
            else
            {
                sheet.Cells.DeleteRows(krow + 1, 10 - srow);
            }
            System.IO.MemoryStream output = new System.IO.MemoryStream();
            ae.Save(output, Aspose.Excel.FileFormatType.Excel97To2003);
            Response.ContentType = "application/vnd.ms-excel";
            // The download is named ExecutiveSummary.xls, whatever the template's own file name.
            // Response.End below stops the click here.
            Response.AddHeader("content-disposition", "attachment; filename=ExecutiveSummary.xls");
            Response.BinaryWrite(output.ToArray());

            output.Dispose();
            Response.End();

        }




        if (RdVerticalPerformance.Checked)
        {

            Session["ReportName"] = "Monthlymainperformencenewfile";
            Session["rptfrdt"] = frdt;
            Session["rpttodt"] = todt;


        }



        if (RdDDDformat.Checked)
        {
            // Only INPUT and OUTPUT, in MM/dd/yyyy order, are used in the SQL below. The frdt
            // rebuilt here is not read again in this branch.
            frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
            string INPUT = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            string OUTPUT = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);


            // Exports raw machine punches in the range for every card, not only the selected
            // employees. The card number is cast to INT, the time is shown as dd-MM-yyyy HH:mm,
            // and rows are ordered by machine and then time.
            string sql = " select Cast([cardno] as INT) as 'Emp ID',replace(convert(char(10),punchdatetime,103),'/','-')+ ' ' +convert(char(5),punchdatetime,108) as Date ,machineno as 'Device No.'  from  Tran_MachineRawPunch  Where   convert(datetime,CONVERT(char(10),punchdatetime,101),101) between  convert(datetime,'" + INPUT.Replace("'", "''") + "',101)  and  convert(datetime,'" + OUTPUT.Replace("'", "''") + "',101)    Order by MachineNo,punchdatetime";

            DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), sql);
            string str = string.Empty;

            // Writes a header line of column names. Every value, the last included, is followed by
            // two tabs.
            foreach (DataColumn col in dt.Columns)
            {
                str += col.ColumnName + "\t\t";
            }
            str += "\r\n";

            // One line per punch in the same double-tab layout, each line ended with CRLF.
            foreach (DataRow row in dt.Rows)
            {
                foreach (DataColumn col in dt.Columns)
                {
                    str += row[col.ColumnName].ToString() + "\t\t";
                }
                str += "\r\n";
            }

            Response.Clear();
            Response.Buffer = true;
            string name = "";
            try
            {
                // The file name takes positions 0-1, 3-4 and 8-9 of dd/MM/yyyy, so "DD/MM/YYYY"
                // becomes "DD-MM-YY.txt", with the last two digits of the year.
                name = txtdate.Text.Substring(0, 2) + "-" + txtdate.Text.Substring(3, 2) + "-" + txtdate.Text.Substring(8, 2) + ".txt";
            }
            catch (Exception ex)
            {
                name = txtdate.Text.Substring(0, 2) + "-" + txtdate.Text.Substring(3, 2) + "-" + txtdate.Text.Substring(8, 2) + ".txt";

            }
            Response.AddHeader("content-disposition", "attachment;filename=" + name);
            Response.Charset = "";
            Response.ContentType = "application/text";

            Response.Output.Write(str);
            Response.Flush();
            // Flush sends the text. Response.End then aborts the request, so the return after it
            // is not reached in normal use.
            Response.End();
            return;
        }





        // Picks the viewer page by the Session language. With the new-window box ticked, a startup
        // script opens the viewer and this page stays. Otherwise the browser is redirected. When
        // the language matches none of these names, no navigation happens and the page just
        // re-renders.
        string report = "";
        if (Session["language"] == "English")
        {
            if (chknewwindow.Checked)
            {

                // The script is registered under the same key, "vv", as the alert scripts above.
                report = "<script>window.open('ReportViewer.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);

            }
            else
            {

                Response.Redirect("ReportViewer.aspx");

            }
        }
        else if (Session["language"] == "Danish")
        {
            if (chknewwindow.Checked)
            {

                report = "<script>window.open('Danish_ReportViewer.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);

            }
            else
            {

                Response.Redirect("Danish_ReportViewer.aspx");

            }

        }


        else if (Session["language"] == "Norwegian")
        {
            if (chknewwindow.Checked)
            {

                report = "<script>window.open('Norwegian_ReportViewer.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);

            }
            else
            {

                Response.Redirect("Norwegian_ReportViewer.aspx");

            }

        }

        else if (Session["language"] == "Swedish")
        {
            if (chknewwindow.Checked)
            {

                report = "<script>window.open('Swedish_ReportViewer.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);

            }
            else
            {

                Response.Redirect("Swedish_ReportViewer.aspx");

            }

        }

        else if (Session["language"] == "Spanish")
        {
            if (chknewwindow.Checked)
            {



                report = "<script>window.open('ReportViewer_Spanish.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);
            }
            else
            {

                Response.Redirect("ReportViewer_Spanish.aspx");

            }

        }

        else if (Session["language"] == "Thai")
        {
            if (chknewwindow.Checked)
            {



                report = "<script>window.open('Thai_ReportViewer.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);
            }
            else
            {

                Response.Redirect("Thai_ReportViewer.aspx");

            }

        }


        else if (Session["language"] == "Persian")
        {
            if (chknewwindow.Checked)
            {



                report = "<script>window.open('Persian_ReportViewer.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);
            }
            else
            {

                Response.Redirect("Persian_ReportViewer.aspx");

            }

        }
        else if (Session["language"] == "Arabic")
        {
            if (chknewwindow.Checked)
            {



                report = "<script>window.open('Arabic_ReportViewer.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);
            }
            else
            {

                Response.Redirect("Arabic_ReportViewer.aspx");

            }

        }

        else if (Session["language"] == "Turkish")
        {
            if (chknewwindow.Checked)
            {

                report = "<script>window.open('Turkish_ReportViewer.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);
            }
            else
            {

                Response.Redirect("Turkish_ReportViewer.aspx");

            }
        }

        else if (Session["language"] == "Chiness")
        {
            if (chknewwindow.Checked)
            {

                report = "<script>window.open('ReportViewer_Chinese.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);
            }
            else
            {
                Response.Redirect("ReportViewer_Chinese.aspx");
            }
        }
        else if (Session["language"] == "vietnamese")
        {
            if (chknewwindow.Checked)
            {
                report = "<script>window.open('ReportViewer_vietnamese.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);
            }
            else
            {
                Response.Redirect("ReportViewer_vietnamese.aspx");
            }
        }
        else if (Session["language"] == "Macedonian")
        {
            if (chknewwindow.Checked)
            {
                report = "<script>window.open('ReportViewer_Macedonian.aspx')</script>";
                this.Page.RegisterStartupScript("vv", report);
            }
            else
            {
                Response.Redirect("ReportViewer_Macedonian.aspx");
            }
        }
    }

    /// <summary>
    /// Builds an out-duty sheet from Select_BreakSummaryReport type 3. Consecutive rows form in/out
    /// pairs, and each pair fills one column: date, in-time, out-time and their difference.
    /// Employees are stacked in row blocks.
    /// </summary>
    private void ExportExcelOutDuty(string inputFile, string outputFile)
    {
        string frdt = "";
        string todt = "";
        frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        todt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);


        // The query takes yyyy/MM/dd dates. The same locals are then rebuilt in MM/dd/yyyy form
        // for DateTime.Parse, whose result depends on the server culture.
        DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(frdt, todt, 3);

        Aspose.Excel.Excel ae = new Aspose.Excel.Excel();
        string saveExcelAs = Server.MapPath("~/Template/");
        saveExcelAs = saveExcelAs + "OutDutyReport.xls";
        ae.Open(saveExcelAs);
        int srow = 2;
        Aspose.Excel.Worksheet sheet = ae.Worksheets[0];

        int rowCount = dt.Rows.Count;
        int columnCount = dt.Columns.Count;
        int no = 0;
        frdt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        todt = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
        DateTime date1 = DateTime.Parse(frdt);
        DateTime date2 = DateTime.Parse(todt);
        TimeSpan ts2 = date2 - date1;
        // ddays is the whole-day span of the range. For a 30-day gap it is 30. This method
        // computes it but does not use it.
        int ddays = ts2.Days;

        sheet.Cells[0, 0].PutValue("Out Duty  report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int totaldata = dt.Rows.Count;
        int row1 = dt.Rows.Count;
        no = 0;
        // Each group's row count comes from TotalEMp on row j+1, and the loop advances j by that
        // count. The group's rows must be contiguous and ordered as in/out pairs.
        for (int j = 0; j <= totaldata - 1; j = j + System.Convert.ToInt32(dt.Rows[j + 1]["TotalEMp"].ToString()))
        {
            int days = 0;
            // Runs TotalEMp/2 times, one in/out pair per column. With TotalEMp of 6 it writes 3
            // columns, at indexes 2 to 4.
            for (int i = 1; i <= System.Convert.ToInt32(dt.Rows[j + 1]["TotalEMp"].ToString()) / 2; i++)
            {
                try
                {
                    if (i == 1)
                    {
                        // Only the first pair writes the employee code and name, at the left of
                        // the block's top row.
                        sheet.Cells[srow, 0].PutValue(dt.Rows[no]["Empcode"].ToString());
                        sheet.Cells[srow, 1].PutValue(dt.Rows[no]["Empname"].ToString());

                    }
                    sheet.Cells[srow, i + 1].PutValue(dt.Rows[no]["OfficeDate"].ToString());
                    sheet.Cells[srow + 1, 1].PutValue("InTime");
                    sheet.Cells[srow + 1, i + 1].PutValue(dt.Rows[no]["T1"].ToString());
                    sheet.Cells[srow + 2, i + 1].PutValue(dt.Rows[no + 1]["T1"].ToString());
                    // The duration is out-time minus in-time. A value that TimeSpan.Parse rejects
                    // throws, and the catch skips the rest of that column.
                    TimeSpan Time = TimeSpan.Parse(dt.Rows[no]["T1"].ToString());
                    TimeSpan Time1 = TimeSpan.Parse(dt.Rows[no + 1]["T1"].ToString());
                    TimeSpan ab = Time1.Subtract(Time);
                    sheet.Cells[srow + 2, 1].PutValue("OutTime");

                    sheet.Cells[srow + 3, 1].PutValue(" Duration");
                    sheet.Cells[srow + 3, i + 1].PutValue(ab.ToString());

                }
                catch (Exception ex)
                {

                }
                // The row index advances by two even after a caught error, so one bad pair does
                // not shift the pairs after it.
                no = no + 2;
                days++;



            }

            // The next block starts lower by TotalEMp read from row j, not from row j+1 as in the
            // loop step.
            srow = srow + System.Convert.ToInt32(dt.Rows[j]["TotalEMp"].ToString());
        }

        System.IO.MemoryStream output = new System.IO.MemoryStream();
        ae.Save(output, Aspose.Excel.FileFormatType.Excel97To2003);
        // The workbook goes into the response as PatientDetails.xls. Response.End is not called
        // here, so the page's normal rendering continues after the bytes.
        Response.ContentType = "application/vnd.ms-excel";


        Response.AddHeader("content-disposition", "attachment; filename=PatientDetails.xls");
        Response.BinaryWrite(output.ToArray());
        output.Dispose();


        DateTime dtTmp = DateTime.Now;
        Random generator = new Random(dtTmp.Millisecond);

        String sFile = "";

        sFile = "Worker_WorkingDuration.xls";
        string depath = Server.MapPath("ExcelReport");
        string filename = depath + "\\" + sFile;


        // Opens ExcelReport\Worker_WorkingDuration.xls for writing, creating it if needed, and
        // closes it without writing. OpenOrCreate does not truncate, so an existing file keeps its
        // content.
        System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
        sw.Close();

        fs.Close();
        // The script sends the browser to download.aspx with the file name and its physical path,
        // backslashes turned into forward slashes. Registering under "FD" once keeps it from being
        // added twice.
        string JS = "<script>location.href='download.aspx?fn=" + sFile + "&fp=" + filename.Replace("\\", "/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
        {
            RegisterStartupScript("FD", JS);
        }
    }
    /// <summary>
    /// Builds a lunch-break sheet from Select_BreakSummaryReport type 2. Each employee block shows
    /// one out/in pair and its length, and the lengths are added to the shared static totaltime1.
    /// </summary>
    private void ExportExcelLunchBreak(string inputFile, string outputFile)
    {
        string frdt = "";
        string todt = "";
        frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        todt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);



        DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(frdt, todt, 2);

        Aspose.Excel.Excel ae = new Aspose.Excel.Excel();
        string saveExcelAs = Server.MapPath("~/Template/");
        saveExcelAs = saveExcelAs + "TeaBreakReport.xls";
        ae.Open(saveExcelAs);
        int srow = 2;
        Aspose.Excel.Worksheet sheet = ae.Worksheets[0];

        int rowCount = dt.Rows.Count;
        int columnCount = dt.Columns.Count;
        int no = 0;
        frdt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        todt = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
        DateTime date1 = DateTime.Parse(frdt);
        DateTime date2 = DateTime.Parse(todt);
        TimeSpan ts2 = date2 - date1;
        int ddays = ts2.Days;

        sheet.Cells[0, 0].PutValue("Lunch Break  report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        // totaldata is the count minus one, so the loop runs while j is at most Count-2.
        int totaldata = dt.Rows.Count - 1;
        no = 0;
        // Unlike the out-duty export, the step here reads TotalEMp from row j itself.
        for (int j = 0; j <= totaldata - 1; j = j + System.Convert.ToInt32(dt.Rows[j]["TotalEMp"].ToString()))
        {

            // The inner loop runs once, so only the first out/in pair of each group is shown.
            for (int i = 1; i <= 1; i++)
            {
                try
                {

                    if (i == 1)
                    {
                        sheet.Cells[srow, 0].PutValue(dt.Rows[no]["Empcode"].ToString());
                        sheet.Cells[srow, 1].PutValue(dt.Rows[no]["Empname"].ToString());

                    }
                    sheet.Cells[srow, i + 1].PutValue(dt.Rows[no]["OfficeDate"].ToString());
                    sheet.Cells[srow + 1, 1].PutValue("OutTime1");
                    sheet.Cells[srow + 1, i + 1].PutValue(dt.Rows[no]["T1"].ToString());
                    sheet.Cells[srow + 2, i + 1].PutValue(dt.Rows[no + 1]["T1"].ToString());

                    TimeSpan Time = TimeSpan.Parse(dt.Rows[no]["T1"].ToString());
                    TimeSpan Time1 = TimeSpan.Parse(dt.Rows[no + 1]["T1"].ToString());
                    TimeSpan ab = Time1.Subtract(Time);
                    // Adds to the shared static total. Nothing in this method writes or resets it,
                    // so it keeps growing until Page_Load or ExportExcelTeaBreak resets it.
                    totaltime1 = totaltime1 + ab;

                    sheet.Cells[srow + 2, 1].PutValue("InTime1");
                    sheet.Cells[srow + 3, 1].PutValue("Lunch Duration");
                    sheet.Cells[srow + 3, i + 1].PutValue(ab.ToString());


                }
                catch (Exception ex)
                {

                }
                no = no + 2;

            }

            // Each block takes eight sheet rows: the title row, the out and in rows, the duration
            // row, and spare space.
            srow = srow + 8;
        }
        System.IO.MemoryStream output = new System.IO.MemoryStream();
        ae.Save(output, Aspose.Excel.FileFormatType.Excel97To2003);
        Response.ContentType = "application/vnd.ms-excel";


        Response.AddHeader("content-disposition", "attachment; filename=PatientDetails.xls");
        Response.BinaryWrite(output.ToArray());
        output.Dispose();


        DateTime dtTmp = DateTime.Now;
        Random generator = new Random(dtTmp.Millisecond);

        String sFile = "";

        sFile = "Worker_WorkingDuration.xls";
        string depath = Server.MapPath("ExcelReport");
        string filename = depath + "\\" + sFile;


        System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
        sw.Close();

        fs.Close();
        string JS = "<script>location.href='download.aspx?fn=" + sFile + "&fp=" + filename.Replace("\\", "/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
        {
            RegisterStartupScript("FD", JS);
        }
    }
    /// <summary>
    /// Builds a tea-break sheet from Select_BreakSummaryReport type 1. Each inner step uses four
    /// consecutive rows as two out/in pairs, writes both durations, adds them to the shared totals,
    /// and writes the totals once per employee.
    /// </summary>
    private void ExportExcelTeaBreak(string inputFile, string outputFile)
    {
        string frdt = "";
        string todt = "";
        frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        todt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(frdt, todt, 1);

        Aspose.Excel.Excel ae = new Aspose.Excel.Excel();
        string saveExcelAs = Server.MapPath("~/Template/");
        saveExcelAs = saveExcelAs + "TeaBreakReport.xls";
        ae.Open(saveExcelAs);
        int srow = 2;
        Aspose.Excel.Worksheet sheet = ae.Worksheets[0];

        int rowCount = dt.Rows.Count;
        int columnCount = dt.Columns.Count;
        int no = 0;
        frdt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        todt = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
        DateTime date1 = DateTime.Parse(frdt);
        DateTime date2 = DateTime.Parse(todt);
        TimeSpan ts2 = date2 - date1;
        int ddays = ts2.Days;

        sheet.Cells[0, 0].PutValue("Tea Break  report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int totaldata = dt.Rows.Count;
        no = 0;
        // The group size again comes from TotalEMp on row j.
        for (int j = 0; j <= totaldata - 1; j = j + System.Convert.ToInt32(dt.Rows[j]["TotalEMp"].ToString()))
        {

            // Exactly two steps run per group, each using four rows and eight sheet rows.
            for (int i = 1; i <= 2; i++)
            {
                try
                {

                    if (i == 1)
                    {
                        sheet.Cells[srow, 0].PutValue(dt.Rows[no]["Empcode"].ToString());
                        sheet.Cells[srow, 1].PutValue(dt.Rows[no]["Empname"].ToString());

                    }
                    sheet.Cells[srow, i + 1].PutValue(dt.Rows[no]["OfficeDate"].ToString());
                    sheet.Cells[srow + 1, 1].PutValue("OutTime1");
                    sheet.Cells[srow + 1, i + 1].PutValue(dt.Rows[no]["T1"].ToString());
                    sheet.Cells[srow + 2, i + 1].PutValue(dt.Rows[no + 1]["T1"].ToString());

                    TimeSpan Time = TimeSpan.Parse(dt.Rows[no]["T1"].ToString());
                    TimeSpan Time1 = TimeSpan.Parse(dt.Rows[no + 1]["T1"].ToString());
                    TimeSpan ab = Time1.Subtract(Time);
                    // The first break's length goes into totaltime1, and the second break's into
                    // totaltime (below).
                    totaltime1 = totaltime1 + ab;

                    sheet.Cells[srow + 2, 1].PutValue("InTime1");
                    sheet.Cells[srow + 3, 1].PutValue("Tea Dur1");
                    sheet.Cells[srow + 3, i + 1].PutValue(ab.ToString());

                    // Rows no+2 and no+3 are the second pair, written two and three rows below the
                    // first pair's duration.
                    sheet.Cells[srow + 4, i + 1].PutValue(dt.Rows[no + 2]["T1"].ToString());

                    sheet.Cells[srow + 4, 1].PutValue("OutTime2");

                    sheet.Cells[srow + 5, i + 1].PutValue(dt.Rows[no + 3]["T1"].ToString());
                    sheet.Cells[srow + 5, 1].PutValue("InTime2");
                    sheet.Cells[srow + 6, 1].PutValue("Tea Dur2");

                    Time = TimeSpan.Parse(dt.Rows[no + 2]["T1"].ToString());
                    Time1 = TimeSpan.Parse(dt.Rows[no + 3]["T1"].ToString());
                    ab = Time1.Subtract(Time);
                    totaltime = totaltime + ab;
                    sheet.Cells[srow + 6, i + 1].PutValue(ab.ToString());


                    // Totals are written when the step index equals TotalEMp/4 on row j+1, the
                    // number of four-row sets. With TotalEMp of 8 that is step 2. They go into
                    // column ddays+4, for example column 34 for a 30-day range, and both totals
                    // are then reset to zero.
                    if (i == System.Convert.ToInt32(dt.Rows[j + 1]["TotalEMp"].ToString()) / 4)
                    {
                        sheet.Cells[1, ddays + 4].PutValue("Total Duration");
                        sheet.Cells[srow + 3, ddays + 4].PutValue(totaltime1.ToString());
                        totaltime1 = TimeSpan.Parse("00:00:00");
                        sheet.Cells[srow + 6, ddays + 4].PutValue(totaltime.ToString());
                        totaltime = TimeSpan.Parse("00:00:00");
                    }

                }
                catch (Exception ex)
                {

                }
                // Four source rows and eight sheet rows are used up per step, even if the step's
                // cells failed.
                no = no + 4;
                srow = srow + 8;

            }
        }
        System.IO.MemoryStream output = new System.IO.MemoryStream();
        ae.Save(output, Aspose.Excel.FileFormatType.Excel97To2003);



        Response.ContentType = "application/vnd.ms-excel";


        Response.AddHeader("content-disposition", "attachment; filename=PatientDetails.xls");
        Response.BinaryWrite(output.ToArray());
        output.Dispose();


        DateTime dtTmp = DateTime.Now;
        Random generator = new Random(dtTmp.Millisecond);

        String sFile = "";

        sFile = "Worker_WorkingDuration.xls";
        string depath = Server.MapPath("ExcelReport");
        string filename = depath + "\\" + sFile;


        System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
        sw.Close();

        fs.Close();
        string JS = "<script>location.href='download.aspx?fn=" + sFile + "&fp=" + filename.Replace("\\", "/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
        {
            RegisterStartupScript("FD", JS);
        }
    }
    /// <summary>
    /// Builds a day-by-day working-duration sheet from Select_monthlysubAttendenceReportPrint. Each
    /// employee block shows in-time, out-time, hours worked and overtime per day. The day count
    /// comes from the last row, so the table must have at least one row.
    /// </summary>
    private void ExportExcel1(string inputFile, string outputFile)
    {
        string frdt = "";
        string todt = "";
        frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        todt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(frdt, todt);

        Aspose.Excel.Excel ae = new Aspose.Excel.Excel();
        string saveExcelAs = Server.MapPath("~/Template/");
        saveExcelAs = saveExcelAs + "WorkingDuration1.xls";
        ae.Open(saveExcelAs);
        int srow = 2;
        Aspose.Excel.Worksheet sheet = ae.Worksheets[0];

        int rowCount = dt.Rows.Count;
        int columnCount = dt.Columns.Count;
        int no = 0;
        sheet.Cells[0, 0].PutValue("Executive Staff Working Duration report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int tot = dt.Rows.Count - 1;


        // Row index 1 gets the day numbers 1 to Days in columns 2 to Days+1. With Days of 3,
        // columns 2, 3 and 4 get "1", "2" and "3".
        for (int i = 1; i <= System.Convert.ToInt32(dt.Rows[tot]["Days"].ToString()); i++)
        {
            sheet.Cells[1, 1 + i].PutValue(i.ToString());

        }



        // Each block starts at row j and the next j is j+Days-1. With Days of 3, blocks start at
        // rows 0, 2, 4 and so on.
        for (int j = 0; j <= tot; j = j + System.Convert.ToInt32(dt.Rows[tot]["Days"].ToString()) - 1)
        {
            no = j;


            // Column i gets data row j+i-2, because no starts at j and is read as no-1 after the
            // first step. For Days of 3 and j of 0, columns 2 to 4 get rows 0 to 2.
            for (int i = 1; i <= System.Convert.ToInt32(dt.Rows[tot]["Days"].ToString()) + 1; i++)
            {
                try
                {
                    if (i == 1)
                    {
                        // The first step writes the pay code and name from row j, and the four row
                        // labels under it.
                        sheet.Cells[srow, 0].PutValue(dt.Rows[no]["Paycode"].ToString());
                        sheet.Cells[srow, 1].PutValue(dt.Rows[no]["Empname"].ToString());
                        sheet.Cells[srow + 1, 1].PutValue("InTime");
                        sheet.Cells[srow + 2, 1].PutValue("OutTime");
                        sheet.Cells[srow + 3, 1].PutValue("No of hrs worked");
                        sheet.Cells[srow + 4, 1].PutValue("OT hrs");
                    }
                    else
                    {
                        sheet.Cells[srow + 1, i].PutValue(dt.Rows[no - 1]["InTime1"].ToString());
                        sheet.Cells[srow + 2, i].PutValue(dt.Rows[no - 1]["OutTime1"].ToString());
                        sheet.Cells[srow + 3, i].PutValue(dt.Rows[no - 1]["HoursWorks"].ToString());
                        sheet.Cells[srow + 4, i].PutValue(dt.Rows[no - 1]["OtDuration1"].ToString());

                    }

                }
                catch (Exception ex)
                {

                }
                no++;


            }

            // Six sheet rows per employee: name, four data rows and one blank row.
            srow = srow + 6;
        }
        System.IO.MemoryStream output = new System.IO.MemoryStream();
        ae.Save(output, Aspose.Excel.FileFormatType.Excel97To2003);
        Response.ContentType = "application/vnd.ms-excel";


        Response.AddHeader("content-disposition", "attachment; filename=PatientDetails.xls");
        Response.BinaryWrite(output.ToArray());
        output.Dispose();


        DateTime dtTmp = DateTime.Now;
        Random generator = new Random(dtTmp.Millisecond);

        String sFile = "";

        sFile = "Worker_WorkingDuration.xls";
        string depath = Server.MapPath("ExcelReport");
        string filename = depath + "\\" + sFile;


        System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
        sw.Close();

        fs.Close();
        string JS = "<script>location.href='download.aspx?fn=" + sFile + "&fp=" + filename.Replace("\\", "/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
        {
            RegisterStartupScript("FD", JS);
        }
    }



    /// <summary>
    /// Same layout as ExportExcel1 but with three data rows (in, out, duration) and no overtime
    /// row. The code and name are read from row j+1, and each block is four sheet rows tall.
    /// </summary>
    private void ExportExcel(string inputFile, string outputFile)
    {
        string frdt = "";
        string todt = "";
        frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        todt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(frdt, todt);

        Aspose.Excel.Excel ae = new Aspose.Excel.Excel();
        string saveExcelAs = Server.MapPath("~/Template/");
        saveExcelAs = saveExcelAs + "WorkingDuration1.xls";
        ae.Open(saveExcelAs);
        int srow = 2;
        Aspose.Excel.Worksheet sheet = ae.Worksheets[0];

        int rowCount = dt.Rows.Count;
        int columnCount = dt.Columns.Count;
        int no = 0;
        sheet.Cells[0, 0].PutValue("Executive Staff Working Duration report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int tot = dt.Rows.Count - 1;


        for (int i = 1; i <= System.Convert.ToInt32(dt.Rows[tot]["Days"].ToString()); i++)
        {
            sheet.Cells[1, 1 + i].PutValue(i.ToString());

        }



        for (int j = 0; j <= tot; j = j + System.Convert.ToInt32(dt.Rows[tot]["Days"].ToString()) - 1)
        {
            no = j;


            for (int i = 1; i <= System.Convert.ToInt32(dt.Rows[tot]["Days"].ToString()) + 1; i++)
            {
                try
                {
                    if (i == 1)
                    {
                        sheet.Cells[srow, 0].PutValue(dt.Rows[no + 1]["Paycode"].ToString());
                        sheet.Cells[srow, 1].PutValue(dt.Rows[no + 1]["Empname"].ToString());
                        sheet.Cells[srow + 1, 1].PutValue("InTime");
                        sheet.Cells[srow + 2, 1].PutValue("OutTime");
                        sheet.Cells[srow + 3, 1].PutValue("Dur.");
                    }
                    else
                    {
                        sheet.Cells[srow + 1, i].PutValue(dt.Rows[no - 1]["InTime1"].ToString());
                        sheet.Cells[srow + 2, i].PutValue(dt.Rows[no - 1]["OutTime1"].ToString());
                        sheet.Cells[srow + 3, i].PutValue(dt.Rows[no - 1]["HoursWorks"].ToString());

                    }

                }
                catch (Exception ex)
                {

                }
                no++;


            }

            srow = srow + 4;
        }
        System.IO.MemoryStream output = new System.IO.MemoryStream();
        ae.Save(output, Aspose.Excel.FileFormatType.Excel97To2003);
        Response.ContentType = "application/vnd.ms-excel";


        Response.AddHeader("content-disposition", "attachment; filename=PatientDetails.xls");
        Response.BinaryWrite(output.ToArray());
        output.Dispose();


        DateTime dtTmp = DateTime.Now;
        Random generator = new Random(dtTmp.Millisecond);

        String sFile = "";

        sFile = "Worker_WorkingDuration.xls";
        string depath = Server.MapPath("ExcelReport");
        string filename = depath + "\\" + sFile;


        System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
        sw.Close();

        fs.Close();
        string JS = "<script>location.href='download.aspx?fn=" + sFile + "&fp=" + filename.Replace("\\", "/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
        {
            RegisterStartupScript("FD", JS);
        }
    }

    protected void txtdate_TextChanged(object sender, EventArgs e)
    {

    }
    protected void txttodate_TextChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Closing always goes back to the welcome page.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");

    }
    protected void TeaBreak_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void chkcompany_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Refreshes the employee list when this radio button changes.
    /// </summary>
    protected void Allshift0_CheckedChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    /// <summary>
    /// Enables the employee check list so individual employees can be picked.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked)
        {
            this.chkemployeelist.Enabled = true;
        }

    }
    /// <summary>
    /// Selects every listed employee and locks the list, then rebuilds it through fillemployee from
    /// the current company, branch and department filters.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optAllemployee.Checked)
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }

        if (optFewEmployee.Checked)
        {
            this.chkemployeelist.Enabled = true;
        }

        if (optAllemployee.Checked)
        {
            chkemployeelist.Enabled = false;
            foreach (var item in chkemployeelist.Items)
            {
                ListItem test = (ListItem)item;
            }
        }

        fillemployee();
    }
    /// <summary>
    /// Rebuilds the employee list with all four filters, including designation. When a "few" option
    /// is off, its clause still lists every item of that check list, so the employees stay within
    /// what the cascading lists show.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = ""; qry2 = ""; qry3 = ""; qry4 = "";
        if (FewCompany.Checked)
        {
            qry1 = "";
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            // An empty selection yields "in(NULL)", which makes the whole query return no
            // employees.
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            qry1 = "";
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                qry1 = qry1 + item.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        //============== Shift ==============

        if (Allshift1.Checked)
        {
            qry2 = "";
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected)
                {
                    qry2 = qry2 + item.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "";
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                qry2 = qry2 + item.Value + ",";
            }

            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }


        if (optfewDesignation.Checked)
        {
            qry3 = "";
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                if (item.Selected)
                {
                    qry3 = qry3 + item.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "";
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                qry3 = qry3 + item.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }

        if (optFewEmployee0.Checked)
        {
            qry4 = "";
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
                if (item.Selected)
                {
                    qry4 = qry4 + item.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }
        else
        {
            qry4 = "";
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
                qry4 = qry4 + item.Value + ",";
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }
        try
        {
            string sql = "";
            string strbranchids = "";
            if (Session["Branch_per"] != null)
            {
                strbranchids = Session["Branch_per"].ToString();
                int strlength = strbranchids.Length;
                if (strlength == 0)
                {
                    strbranchids = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            // The permitted branch ids are passed as the @per parameter and split on commas by
            // dbo.SplitString. The filter clauses are added after it, each starting with "and".
            sql = "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname";
            DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql, new SqlParameter("@per", strbranchids));

            // With no matches, the old items are cleared so the list does not keep employees from
            // the previous filter.
            if (dt1.Rows.Count > 0)
            {

                chkemployeelist.DataSource = dt1;
                chkemployeelist.DataTextField = dt1.Columns[1].ToString();
                chkemployeelist.DataValueField = dt1.Columns[0].ToString();
                chkemployeelist.DataBind();

            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }
        }

        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Same as fillemployeeDesig without the designation filter. qry4 is set to empty, so the
    /// designation list does not limit the employees.
    /// </summary>
    private void fillemployee()
    {

        qry1 = "";
        qry2 = "";
        qry3 = "";
        if (FewCompany.Checked)
        {
            qry1 = "";
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            qry1 = "";
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                qry1 = qry1 + item.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        //============== Shift ==============

        if (Allshift1.Checked)
        {
            qry2 = "";
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected)
                {
                    qry2 = qry2 + item.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "";
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                qry2 = qry2 + item.Value + ",";
            }

            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }


        if (optfewDesignation.Checked)
        {
            qry3 = "";
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                if (item.Selected)
                {
                    qry3 = qry3 + item.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "";
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                qry3 = qry3 + item.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }

        // qry4 is cleared so the string concatenation below adds nothing for designation.
        qry4 = "";
        try
        {
            string sql = "";
            string strbranchids = "";
            if (Session["Branch_per"] != null)
            {
                strbranchids = Session["Branch_per"].ToString();
                int strlength = strbranchids.Length;
                if (strlength == 0)
                {
                    strbranchids = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            sql = "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname";
            DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql, new SqlParameter("@per", strbranchids));

            if (dt1.Rows.Count > 0)
            {

                chkemployeelist.DataSource = dt1;
                chkemployeelist.DataTextField = dt1.Columns[1].ToString();
                chkemployeelist.DataValueField = dt1.Columns[0].ToString();
                chkemployeelist.DataBind();

            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }
        }

        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// A department change refreshes only the employee list.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
   
    }
    /// <summary>
    /// With the "few companies" option on, loads the branches of the checked companies into the
    /// branch list. Otherwise it rebinds the department list from SelectMst_DepartmentList and
    /// leaves the branch list alone.
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked)
        {

            qry1 = "";
            qry1 = "CompanyID in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

            try
            {
                // Uses the first two columns of Mst_Branch as value and text, so that table's
                // column order sets what is shown. A query error is ignored, and the branch list
                // keeps its old items.
                DataTable dt2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                Chkshiftlist.DataSource = dt2;
                Chkshiftlist.DataTextField = dt2.Columns[1].ToString();
                Chkshiftlist.DataValueField = dt2.Columns[0].ToString();
                Chkshiftlist.DataBind();
            }
            catch (Exception ex)
            {

            }
        }

        else
        {
            DataTable dt2 = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dt2;
            chkdepartmentlist.DataTextField = dt2.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt2.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }

    }

    /// <summary>
    /// A company change cascades in order: branches first, then departments from the selected
    /// branches, then employees from all of them.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// With the "few branches" option on, lists the departments that have employees in the checked
    /// branches. Otherwise it loads the full department list.
    /// </summary>
    private void Filldepartment()
    {
        string strbranchids = "";
        if (Allshift1.Checked)
        {

            // This sets the shared qry1 to an unfinished fragment that nothing in this method
            // reads. The fill methods rebuild qry1 before they use it.
            qry1 = "BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected)
                {
                    strbranchids = strbranchids + item.Value + ",";
                }
            }
            // The trailing comma is replaced by ")", which closes the subquery's "(" in the SQL
            // below. Checked ids 4 and 9 give "4,9)", so the text reads "BranchId in (4,9)) order
            // by dept_name".
            if (strbranchids.Length > 1)
            {
                strbranchids = strbranchids.Remove(strbranchids.Length - 1);
                strbranchids = strbranchids + ")";
            }
            try
            {
                // With no branch checked, strbranchids stays empty and the SQL is invalid. The
                // catch then leaves the department list as it was.
                DataTable dt2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + strbranchids + ") order by dept_name");
                chkdepartmentlist.DataSource = dt2;
                chkdepartmentlist.DataTextField = dt2.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dt2.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception ex)
            {

            }
        }
        else
        {
            DataTable dt2 = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dt2;
            chkdepartmentlist.DataTextField = dt2.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt2.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A branch change refreshes departments and then employees.
    /// </summary>
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// A designation change refreshes employees with the designation filter included.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Selects every company, reloads the branch list from Session["Branch_per"] sorted by company,
    /// then runs the same cascade as a company change.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;


            }
        }


        if (SelectAllCommany.Checked)
        {
            // Convert.ToString turns a missing Branch_per into an empty string, so the parameter
            // is never null.
            DataTable dt2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dt2;
            Chkshiftlist.DataTextField = dt2.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt2.Columns[0].ToString();
            Chkshiftlist.DataBind();
        }


        // fillBranch runs after the branch load above, and with the "few companies" option on it
        // replaces those branches with the checked companies' branches.
        fillBranch();
        Filldepartment();
        fillemployee();
    }

    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Selects every branch, then refreshes departments and employees from that selection.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked)
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }

        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Selects every designation without refreshing the employee list.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked)
        {
            foreach (ListItem li in this.ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
    }



    /// <summary>
    /// The five select-all boxes only tick or untick every item of their own list. None of them
    /// refreshes the dependent lists.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {

        if (CheckBox1.Checked)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = false;
            }
        }


    }
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked)
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = false;
            }
        }


    }
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked)
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = false;
            }
        }



    }
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = false;
            }
        }

    }
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked)
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = false;
            }
        }


    }
    protected void txtdate_TextChanged1(object sender, EventArgs e)
    {



    }
    /// <summary>
    /// Switching the company option runs the full company cascade: branches, then departments, then
    /// employees.
    /// </summary>
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Selects every department without refreshing employees.
    /// </summary>
    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {
        if (AllDesignation.Checked)
        {
            foreach (ListItem li in this.chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
    }
    /// <summary>
    /// These report-option handlers have empty bodies, so changing them has no server-side effect
    /// until cmdShowReport_Click reads their Checked state.
    /// </summary>
    protected void optperfomence_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void optattendence_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void optabsent_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void optpresent_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void optmispunch_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void DailyPunhingreport_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void optmanualpunch_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void LunchBreak_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void optdeptsummry_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void OutDutyReport_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optlatearrival_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void optearlydeparture_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void AllIn_OutReport_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void BreakwisePerformance_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void RdPerformancewithLeave_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void NytShiftReportWithDate_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void OptEmpwiseinExcel_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void Leave_Detail_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void RdDDDformat_CheckedChanged(object sender, EventArgs e)
    {
    }
}
