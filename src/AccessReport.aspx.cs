/*
 * Builds attendance access reports for one chosen date, narrowed by company, branch, department,
 * designation and employee choices, and sends them to the browser as Excel downloads. On the first
 * request, Page_Load checks the user's permission list, fills the five check-box lists from the
 * session permission strings and sets default dates. On later postbacks, the change handlers
 * rebuild dependent lists through fillBranch, Filldepartment, fillemployee and fillemployeeDesig.
 * Those helpers and cmdShowReport_Click share the qry1 to qry4 fields, each an SQL fragment of the
 * form "column in(values)" spliced into a WHERE clause. cmdShowReport_Click records the chosen
 * employees, either through InsertEmpId or by inserting into temp_empid. One of its two report
 * branches then queries against them and streams the rows as an HTML table with an Excel content
 * type, while the Export methods fill Aspose.Excel templates instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Globalization;
using TelreVo;
using AjaxControlToolkit;
using System.Data;
using System.Drawing;
using Microsoft.Reporting.WebForms;
using Aspose.Excel;
using System.Data.Sql;
using System.Data.SqlClient;

public partial class AccessReport : System.Web.UI.Page
{
    /// <summary>
    /// Running totals of break durations: totaltime1 sums the first break of each pair and
    /// totaltime the second in ExportExcelTeaBreak, and ExportExcelLunchBreak also adds to
    /// totaltime1. They are instance fields, so each request starts from TimeSpan.Zero on a new
    /// page object. The Parse("00:00:00") calls in Page_Load and after each written total keep them
    /// at zero between employee blocks.
    /// </summary>
    public TimeSpan totaltime;
    public TimeSpan totaltime1;
    /// <summary>
    /// SQL filter fragments shared by the list helpers and cmdShowReport_Click. Each method
    /// overwrites them before use, and the leading keyword differs by method (none, "and" or
    /// "And"), so each caller's WHERE text is written to fit its own prefixes. Typical shape: "and
    /// BranchID in(4,9)", or "in(NULL)" when nothing is selected.
    /// </summary>
    public string qry1;
    public string qry2;
    public string qry3;
    public string qry4 = "";

    /// <summary>
    /// Sends the user to welcome.aspx unless the comma-separated permission list contains 43. A uid
    /// other than "emp" reads the list from the per column of its Mst_user row, and the "emp" uid
    /// uses the fixed list below. Any exception, such as no matching row or a non-numeric token,
    /// leaves IsExists false. When Session["uid"] is null its ToString throws inside the try, but
    /// the null test at the end skips the redirect, so Page_Load can send the user to Default.aspx
    /// instead.
    /// </summary>
    private void CheckRights()
    {
        {
            bool IsExists = false;
            try
            {
                DataTable dt;
                string UserPer = "";
                if (Session["uid"].ToString() != "emp")
                {
                    dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                    UserPer = dt.Rows[0]["per"].ToString();
                    
                }
                else
                {
                    UserPer = "21,42,43,52,27";
                    
                }
                // The list is tokenised by hand: characters accumulate in token, and a token is
                // compared only when a comma follows it. For "21,42,43,52,27", the tokens 21, 42,
                // 43 and 52 are compared and 43 matches, while 27 has no trailing comma and is
                // never compared. Two commas in a row give an empty token, which makes
                // Convert.ToInt32 throw and so denies access through the catch.
                string token = "";
                int CheckInt = 43;
                foreach (Char C in UserPer)
                {
                    {
                        if (C.ToString() == ",")
                        {
                            {
                                if (CheckInt == Convert.ToInt32(token))
                                {
                                    IsExists = true;
                                }
                                token = "";
                            }
                        }
                        else
                        {
                            // Trim on a single character turns a space into an empty string, so
                            // "43, 52," still yields the tokens 43 and 52.
                            token += C.ToString().Trim();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IsExists = false;
            }
            // The redirect sits after the try, so the exception Response.Redirect raises to end
            // the request is not caught and turned into a silent IsExists = false.
            if (IsExists == false && Session["uid"] != null)
            {
                Response.Redirect("welcome.aspx");
            }
        }
    }
    /// <summary>
    /// For each "all" radio that is checked, marks every item of its list as selected:
    /// SelectAllCommany for companies, Allshift for branches, AllDesignation for departments,
    /// RadioButton1 for designations and optAllemployee for employees. It only sets selections and
    /// never clears them, so earlier selections survive when a radio is off.
    /// </summary>
    private void checkall()
    {
        {
            if (SelectAllCommany.Checked)
            {
                {
                    {
                        foreach (ListItem c in chkcompanylist.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
            if (Allshift.Checked)
            {
                {
                    {
                        foreach (ListItem c in Chkshiftlist.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
            if (AllDesignation.Checked)
            {
                {
                    {
                        foreach (ListItem c in chkdepartmentlist.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
            if (RadioButton1.Checked)
            {
                {
                    {
                        foreach (ListItem c in ChkDesignationList.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
            if (optAllemployee.Checked)
            {
                {
                    {
                        foreach (ListItem c in chkemployeelist.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
        }
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {
        {
            // Marks the response as not cacheable, so each visit is regenerated from the session's
            // current permissions rather than served from a cache.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // Everything below runs only on the first request. Postbacks keep list contents
            // through view state and change them only in the event handlers.
            if (!IsPostBack)
            {
                {
                    totaltime = TimeSpan.Parse("00:00:00");
                    totaltime1 = TimeSpan.Parse("00:00:00");
                    License l = new License();
                    l.SetLicense((Stream)null);
                    // Both boxes first get today's date as dd/MM/yyyy, and the from box is then
                    // overwritten with day 01 of the same month and year. A request on day 17 of
                    // month 05 therefore shows 01/05/yyyy to 17/05/yyyy.
                    txttodate.Text = txtdate.Text = DateTime.Now.ToString("dd/MM/yyyy");
                    //to get first day of the month.
                    txtdate.Text = "01" + DateTime.Now.ToString("/MM/yyyy");
                    // CheckRights runs before the null-uid test. For a missing uid it does not
                    // redirect, which leaves the redirect to Default.aspx in the branch below.
                    CheckRights();
                    if (Session["uid"] == null)
                    {
                        {
                            Response.Redirect("Default.aspx");
                        }
                    }
                    else
                    {
                        {
                            string CompanyPer = "";
                            DataTable dt;
                            string qry;
                            // Company_per is a comma list of company ids spliced into IN(...). An
                            // empty string skips the query, since "in()" would not parse, and the
                            // company list stays empty. For "2,5" the list shows companies 2 and
                            // 5, with text from column 1 and value from column 0 of the result.
                            if (Session["Company_per"].ToString().Length > 0)
                            {
                                {
                                    CompanyPer = Session["Company_per"].ToString();
                                    dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + CompanyPer + ")  order By CompanyId ");
                                    chkcompanylist.DataSource = dt;
                                    chkcompanylist.DataTextField = dt.Columns[1].ToString();
                                    chkcompanylist.DataValueField = dt.Columns[0].ToString();
                                    chkcompanylist.DataBind();
                                }
                            }
                            string BranchPer;
                            // A missing or empty Branch_per becomes "0", so the IN lists below
                            // read "in(0)" and the queries still run. A missing value is also
                            // written back to the session, where later postbacks and
                            // SelectAllCommany read it.
                            if (Session["Branch_per"] != null)
                            {
                                {
                                    BranchPer = Session["Branch_per"].ToString();
                                    if (BranchPer.Length == 0)
                                    {
                                        {
                                            BranchPer = "0";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                {
                                    Session["Branch_per"] = "0";
                                    BranchPer = "0";
                                }
                            }
                            DataTable dt1;
                            qry = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + BranchPer + ") Order By  Branch_Name ";
                            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), qry);
                            Chkshiftlist.DataSource = dt;
                            Chkshiftlist.DataTextField = dt.Columns[1].ToString();
                            Chkshiftlist.DataValueField = dt.Columns[0].ToString();
                            Chkshiftlist.DataBind();
                            // Departments are limited to those with at least one employee in a
                            // permitted branch, through the nested DeptID subquery. The bound text
                            // is column 1 of mst_Department and the value is column 0.
                            dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + BranchPer + ")) order by Dept_Name");
                            chkdepartmentlist.DataSource = dt1;
                            chkdepartmentlist.DataTextField = dt1.Columns[1].ToString();
                            chkdepartmentlist.DataValueField = dt1.Columns[0].ToString();
                            chkdepartmentlist.DataBind();
                            //query for getting data of table Mst_Designation....
                            DataTable dt2;
                            // Designations are not filtered by any permission, so every
                            // mst_designation row is listed.
                            dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  order by Desig_name");
                            ChkDesignationList.DataSource = dt2;
                            ChkDesignationList.DataTextField = dt2.Columns[1].ToString();
                            ChkDesignationList.DataValueField = dt2.Columns[0].ToString();
                            ChkDesignationList.DataBind();
                            #region employee code  
                            qry1 = "";
                            qry2 = "";
                            qry3 = "";
                            // The employee list is enabled only when the few-employees radio is on
                            // and disabled when the all-employees radio is on. With neither
                            // checked, its Enabled state is left as declared.
                            if (optFewEmployee.Checked == true)
                            {
                                {
                                    chkemployeelist.Enabled = true;
                                }
                            }
                            DataTable dt3;                            
                            if (optAllemployee.Checked == true)
                            {
                                {
                                    chkemployeelist.Enabled = false;
                                }
                            }
                            // Selected values are joined with commas and the trailing comma is
                            // dropped; with nothing selected, NULL is appended instead. Selecting
                            // 3 and 7 gives "companyid in(3,7)", and selecting none gives
                            // "companyid in(NULL)". That matches no row, because comparing with
                            // NULL is never true. The branch and department fragments below follow
                            // the same rule.
                            if (FewCompany.Checked == true)
                            {
                                {
                                    qry1 = "companyid in(";
                                    foreach (ListItem l1 in chkcompanylist.Items)
                                    {
                                        {
                                            if (l1.Selected == true)
                                            {
                                                qry1 = qry1 + l1.Value + ",";
                                            }

                                        }
                                    }
                                    qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                                    qry1 = qry1 + ")";
                                }
                            }
                            else
                            {
                                {
                                    qry1 = "";
                                }
                            }
                            if (Allshift1.Checked == true)
                            {
                                {
                                    qry2 = "and BranchID in(";
                                    foreach (ListItem l3 in Chkshiftlist.Items)
                                    {
                                        {
                                            if (l3.Selected == true)
                                            {
                                                qry2 = qry2 + l3.Value + ",";
                                            }

                                        }
                                    }
                                    qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                                    qry2 = qry2 + ")";
                                }
                            }
                            else
                            {
                                {
                                    qry2 = "";
                                }
                            }
                            if (optfewDesignation.Checked == true)
                            {
                                {
                                    qry3 = "and deptid in(";
                                    foreach (ListItem l2 in chkdepartmentlist.Items)
                                    {
                                        {
                                            if (l2.Selected == true)
                                            {
                                                qry3 = qry3 + l2.Value + ",";
                                            }

                                        }
                                    }
                                    qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                                    qry3 = qry3 + ")";
                                }
                            }
                            else
                            {
                                {
                                    qry3 = "";
                                }
                            }
                            {
                                qry4 = "";
                                // The employee query places "and " before these fragments. When
                                // none of the three filters applies, "empid=empid " is appended so
                                // the text after that "and" is a complete condition, true for
                                // every row with a non-null empid.
                                if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
                                {
                                    {
                                        qry4 = "empid=empid ";
                                    }

                                }
                                try
                                {
                                    {
                                        // Repeats the Branch_per defaulting done above before
                                        // building the employee query, applying the same
                                        // empty-to-"0" rule.
                                        if (Session["Branch_per"] != null)
                                        {
                                            {
                                                BranchPer = Session["Branch_per"].ToString();
                                                if (BranchPer.Length == 0)
                                                {
                                                    {
                                                        BranchPer = "0";
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            {
                                                Session["Branch_per"] = "0";
                                            }
                                        }
                                        // Lists active employees in the permitted branches whose
                                        // ReginDate text is shorter than one character, ordered by
                                        // the display text. The display text joins card number and
                                        // name with " : ", so card 1005 appears as "1005 : Name",
                                        // and the value is empid. Any exception from the query or
                                        // the binding is swallowed and leaves the employee list
                                        // unbound.
                                        dt3 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select empid,cardno+' : '+empname  as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<1 and branchid in(" + BranchPer + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                                        chkemployeelist.DataSource = dt3;
                                        chkemployeelist.DataTextField = dt3.Columns[1].ToString();
                                        chkemployeelist.DataValueField = dt3.Columns[0].ToString();
                                        chkemployeelist.DataBind();
                                    }

                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            #endregion
                        }
                    }
                }
              }
        }
    }
    //-----------------------------SHOW REPORT----------------------------------------
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
        // Copies the from date into the to date, so every report produced by this handler covers a
        // single day; whatever the user typed in the to box is replaced.
        txttodate.Text = txtdate.Text.Trim();
        Session["pagename"] = "AccessReport.aspx";
        string empstr = "";
        DateTime checkDate;
        // Accepts only exact dd/MM/yyyy text in the invariant culture. Anything else, including an
        // empty box, shows an alert through a startup script and returns before any database work.
        // The Substring calls below depend on this fixed 10-character layout.
        if (!DateTime.TryParseExact(txtdate.Text.Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out checkDate))
        {
            this.Page.RegisterStartupScript("vv", "<script> alert('Message: Please enter a valid date')</script>");
            return;
        }
        // Check if few employees are selected...
        string frdt = txtdate.Text.Substring(2, 3) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        string tdt = txttodate.Text.Substring(2, 3) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

        // check  if few employees are selected..
        if (optFewEmployee.Checked == true)
        {
            {
                empstr = "";
                // Collects the selected employee ids as a pipe-terminated list, so ids 12 and 15
                // give "12|15|". With none selected, an alert is shown and the handler returns
                // before InsertEmpId is called.
                foreach (ListItem li in chkemployeelist.Items)
                {
                    {
                        if (li.Selected == true)
                        {
                            {
                                empstr = empstr + li.Value + "|";
                            }
                        }
                    }
                }
                if (empstr.Trim().Equals(""))
                {
                    {
                        string msg = "<script> alert('Message: Please select employee name')</script>";
                        this.Page.RegisterStartupScript("vv", msg);
                        return;
                    }
                }
                TelreVo.BusinessObject.InsertEmpId(empstr);
            }
        }
        else
        {
            {
                //Condition for  all Employees
                empstr = "";
                // With the all-employees radio, all four filters are still built. When a filter's
                // "few" radio is on, only selected items go in; otherwise every item currently
                // loaded in that list goes in, so the list contents define "all". A list with no
                // items yields "in(NULL)", and the insert below then selects nobody. All four
                // fragments start with And/and, so they append directly after the fixed WHERE
                // conditions.
                if (FewCompany.Checked == true)
                {
                    {
                        qry1 = " And companyid in(";
                        foreach (ListItem li in chkcompanylist.Items)
                        {
                            {
                                if (li.Selected == true)
                                {
                                    {
                                        qry1 = qry1 + li.Value + ",";
                                    }
                                }
                            }
                        }
                        qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                        qry1 = qry1 + ")";
                    }
                }
                else
                {
                    {
                        qry1 = " And companyid in(";
                        foreach (ListItem li in chkcompanylist.Items)
                        {
                            {
                                qry1 = qry1 + li.Value + ",";
                            }
                        }
                        qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                        qry1 = qry1 + ")";
                    }
                }
                if (Allshift1.Checked == true)
                {
                    {

                        qry2 = "and BranchID in(";
                        foreach (ListItem li in Chkshiftlist.Items)
                        {
                            {
                                if (li.Selected == true)
                                {
                                    {
                                        qry2 = qry2 + li.Value + ",";
                                    }
                                }
                            }
                        }
                        qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                        qry2 = qry2 + ")";

                    }
                }
                else
                {
                    {
                        qry2 = "and BranchID in(";
                        foreach (ListItem li in Chkshiftlist.Items)
                        {
                            {
                                qry2 = qry2 + li.Value + ",";
                            }
                        }
                        qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                        qry2 = qry2 + ")";

                    }
                }
                if (optfewDesignation.Checked == true)
                {
                    {

                        qry3 = "and deptid in(";
                        foreach (ListItem li in chkdepartmentlist.Items)
                        {
                            {
                                if (li.Selected == true)
                                {
                                    {
                                        qry3 = qry3 + li.Value + ",";
                                    }
                                }
                            }
                        }
                        qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                        qry3 = qry3 + ")";

                    }
                }
                else {
                    {
                        qry3 = "and deptid in(";
                        foreach (ListItem li in chkdepartmentlist.Items)
                        {
                            {
                                qry3 = qry3 + li.Value + ",";
                            }
                        }
                        qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                        qry3 = qry3 + ")";

                    }
                }

                if (optFewEmployee0.Checked == true)
                {
                    {
                        qry4 = "and DesigID in(";
                        foreach (ListItem li in ChkDesignationList.Items)
                        {
                            {
                                if (li.Selected == true)
                                {
                                    {
                                        qry4 = qry4 + li.Value + ",";
                                    }
                                }
                            }
                        }
                        qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                        qry4 = qry4 + ")";
                    }
                }
                else {
                    {
                        qry4 = "and DesigID in(";
                        foreach (ListItem li in ChkDesignationList.Items)
                        {
                            {
                                qry4 = qry4 + li.Value + ",";
                            }
                        }
                        qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                        qry4 = qry4 + ")";
                    }
                }

                // temp_empid is emptied before the insert, so it holds only this request's
                // selection; both report queries join on it. The truncate is outside the try, so a
                // failure here ends the handler with an exception.
                Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "truncate table temp_empid");
                if (qry4.Trim() == "")
                {
                    {
                        qry4 = "Empid=Empid";
                    }

                }
                try
                {
                    {
                        DataTable dtemp;
                        // Fills temp_empid with the distinct ids of active employees that match
                        // all four filters and whose ReginDate text is shorter than 8 characters.
                        // Errors are swallowed, which leaves temp_empid empty and the report
                        // without rows.
                        dtemp = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " INSERT INTO temp_empid (empid) Select Distinct  empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4 + " ");

                    }

                }
                catch (Exception ex)
                {
                }
            }
        }
        //check for login employee                                
        if (Session["utype"].ToString() == "emp")
        {
            {
                // A login of type "emp" always passes its own id in the same pipe-terminated form,
                // so empid 42 becomes "42|", after whatever selection was handled above.
                empstr = Session["empid"].ToString() + "|";
                TelreVo.BusinessObject.InsertEmpId(empstr);
            }
        }
        {
            // Two report branches follow: optmonthlyperformence lists raw punches, and
            // optperformance builds a per-day attendance sheet. With neither checked, the handler
            // ends after preparing the employee ids and sends no file.
            if (optmonthlyperformence.Checked == true)
            {
                
                //REPORT HEADER VALUES
                Session["ReportName"] = "Accessreportwithlocation";
                // Turns dd/MM/yyyy into MM/dd/yyyy by taking characters 3-4, then 0-1, then 6-9,
                // so dd=07 and MM=04 become 04/07/yyyy. This is the text layout of SQL Server
                // convert style 101 used in the queries, which renders dates as mm/dd/yyyy.
                Session["rptfrdt"] = txtdate.Text.Trim().Substring(3, 2) + "/" + txtdate.Text.Trim().Substring(0, 2) + "/" + txtdate.Text.Trim().Substring(6, 4);
                Session["rpttodt"] = txttodate.Text.Trim().Substring(3, 2) + "/" + txttodate.Text.Trim().Substring(0, 2) + "/" + txttodate.Text.Trim().Substring(6, 4);
                 // Lists every punch of the employees in temp_empid, with machine, branch name,
                 // code, name, visit date (style 103, dd/mm/yyyy) and time (style 108 cut to
                 // hh:mi). The filter compares style-101 text with BETWEEN. Because from and to
                 // are equal here, it keeps the punches whose date text equals that one day,
                 // ordered by punch time.
                 string query = "select  t.MachineNo,(select Branch_name  from mst_branch  where branchid=m.Branchid) as Location ,Empcode,empname as EmployeeName,convert(char(10),punchdatetime,103) as 'Visit-Date',convert(char(5),punchdatetime,108) as 'Visit-Time' from  tran_machinerawpunch t , mst_employee e, mst_machineType1 m ,mst_branch B,temp_empid temp where e.empid=temp.empid and  t.cardno=e.cardno and e.branchid=B.branchid    And  m.machineno=t.machineno and  convert(varchar(10),punchdatetime,101)  Between  '" + Session["rptfrdt"] + "' And   '" + Session["rpttodt"] + "' Order by   punchdatetime";
                DataTable Dt;
                Dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), query);

                // A DataGrid created in code is bound and rendered into an HTML string, which the
                // spreadsheet program opens because of the ms-excel content type. Rendering it
                // outside a server form works only because VerifyRenderingInServerForm is
                // overridden below.
                System.Web.UI.WebControls.DataGrid Dg = new System.Web.UI.WebControls.DataGrid();
                Dg.DataSource = Dt;
                Dg.DataBind();
                // DateTime.Now.Date prints in the current culture, including a midnight time part.
                // Removing "/" keeps the date separators out of the file name.
                string name = "BooksList-" + DateTime.Now.Date + ".xls";
                name = name.Replace("/", "");
                // ClearContent discards page markup already buffered, so the download holds only
                // the style block and the table. Response.End then stops the page from rendering
                // anything after them.
                Response.ClearContent();
                Response.Buffer = true;
                Response.AddHeader("content-disposition", "attachment; filename=" + name);
                Response.ContentType = "application/vnd.ms-excel";
                this.EnableViewState = false;
                System.IO.StringWriter StrWriter;
                StrWriter = new System.IO.StringWriter();
                HtmlTextWriter htw;
                htw = new HtmlTextWriter(StrWriter);
                Dg.HeaderStyle.Font.Bold = true;
                Dg.RenderControl(htw);
                // The style block gives dotted cell borders and centred text, which the
                // spreadsheet applies when it opens the HTML.
                Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");
                Response.Write(StrWriter.ToString());
                Response.End();
                Dg = null;
            }
            else
            {
                // Builds the daily report through a chain of work tables. Table1 and Table2 hold
                // first and last punches, Table4 pairs them per card, and Table3 joins them with
                // attendance data. Each step reads the table made by the one before, so the order
                // of the statements below has to stay as it is.
                if (optperformance.Checked == true)
                {
                    Session["rptfrdt"] = txtdate.Text.Trim().Substring(3, 2) + "/" + txtdate.Text.Trim().Substring(0, 2) + "/" + txtdate.Text.Trim().Substring(6, 4);
                    Session["rpttodt"] = txttodate.Text.Trim().Substring(3, 2) + "/" + txttodate.Text.Trim().Substring(0, 2) + "/" + txttodate.Text.Trim().Substring(6, 4);
                    // Each drop has its own try, so a table that does not exist yet does not stop
                    // the others. The SELECT ... INTO steps below would fail if these tables were
                    // still present.
                    try
                    {
                        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "Drop Table dbo.Table1");
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "Drop Table dbo.Table2");
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "Drop Table dbo.Table3");
                    }
                    catch (Exception ex)
                    {
                    }

                    //to insert InTime 
                    string qry1 = " select  Distinct min(punchdatetime) as inData,t.Machineno,CardNo,(select Branch_name  from mst_branch  where branchid=m.Branchid) as LocationIN  into Table1 from tran_machinerawpunch t ,mst_machineType1 m where  convert(char(10),punchdatetime,101)='" + Session["rptfrdt"] + "'   " +
                        "and t.MachineNo=m.MachineNo group by t.machineno ,CardNo,m.Branchid";

                    // Table1 holds, for each machine and card on the from date, the earliest punch
                    // as inData and that machine's branch name as LocationIN. Because the grouping
                    // includes the machine, a card that punched on two machines gets two rows. The
                    // local qry1 hides the qry1 field inside this block.
                    Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), qry1);

                    //to insert outTime
                    string Sqlstr = " select   Distinct Max(punchdatetime) as OutData,t.Machineno,CardNo,(select Branch_name  from mst_branch  where branchid=m.Branchid) as LocationOUT  into Table2 from tran_machinerawpunch t ,mst_machineType1 m  where convert(char(10),punchdatetime,101)='" + Session["rptfrdt"] + "'   " +
                       "and t.MachineNo=m.MachineNo group by t.machineno ,CardNo,m.Branchid";
                    // Table2 mirrors Table1, with the latest punch per machine and card as OutData
                    // and the branch as LocationOUT.
                    Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), Sqlstr);

                    frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
                    tdt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

                    // Selects the attendance rows of employees in temp_empid for the from date
                    // into table3, with times cut by style 108 and durations passed through
                    // dbo.convertTime. The company name is stored under the BreakTime alias and
                    // the branch name under LUNCHEARLYDEPARTURE, and the final select renames them
                    // back. Converting the session text with style 101 leaves it unchanged,
                    // because style only applies to date values. The test therefore compares the
                    // dateoffice text in mm/dd/yyyy with the MM/dd/yyyy session text.
                    string query = "SELECT   Distinct   me.EmpCode AS PayCode,Locationin,locationout, me.CardNo, me.EmpName AS [EmployeeName],Ta.SHIFTATTENDED AS Shift,Right(CONVERT(VARCHAR(5),Ta.SHIFTSTARTTIME,108),7)  AS [ShiftStartTime], Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime], Ta.OUT1 AS [LunchOut],convert(char(5), Ta.IN2,108) AS [LunchIn],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime], dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks], Ta.STATUS AS Status, dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture],  dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLuncHour],dbo.convertTime(Ta.OTDURATION) AS [OTDuration], Ta.OTAMOUNT AS [OTAmount], dbo.convertTime(Ta.OSDURATION) AS [OverStay],  Ta.IN1MANNUAL + ',' + Ta.IN2MANNUAL + ',' + Ta.OUT1MANNUAL + ',' + Ta.OUT2MANNUAL AS Manual, dbo.Mst_Department.Dept_Name  as Department, convert(varchar,ta.dateoffice,103) as PerformanceDate,Ta.LEAVECODE as Leave , Ta.TOTALLOSSHRS,convert(char(5),out1,108) as AccessLunch,(Select  CompanyName from  Dbo.Mst_Company Where CompanyId=me.CompanyId) as BreakTime,dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, (Select  Branch_Name  from  Dbo.Mst_Branch Where BranchId=me.BranchId) as LUNCHEARLYDEPARTURE, Ta.LUNCHLATEARRIVAL,ta.ShiftEndTime [ShiftEndTime],ta.Remark,ta.LEAVEVALUE,ta.PRESENTVALUE,ta.ABSENTVALUE,ta.HOLIDAY_VALUE,ta.WO_VALUE,ta.HOURSWORKED into table3 FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department,Temp_EmpId e ,table4 t2  where  me.EmpId = Ta.EmpId  and me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = e.EmpId and convert(varchar(10),ta.dateoffice,101) =  convert(varchar(10),'" + Session["rptfrdt"] + "',101)   and t2.cardno=me.cardno and t2.cardno=me.cardno  ";

                    try
                    {
                        // Table4 is dropped here, after the table3 query text is built but before
                        // that query runs, since the query joins table4.
                        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "Drop Table dbo.Table4");
                    }
                    catch (Exception ex)
                    {
                    }

                    //code to extract maximum locationId
                    Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "select Distinct ROW_NUMBER() OVER (ORDER BY a.cardno) AS rn,  a.cardno,LocationIN,LocationOut into table4 from table1 a  ,table2 b  where a.cardno=b.cardno ");
                    // Table4 pairs every Table1 row with every Table2 row of the same card and
                    // numbers the pairs in card order. This delete removes only the
                    // highest-numbered row of each card that has more than one. A card with rows
                    // 5, 6 and 7 loses 7 and keeps 5 and 6, and a card with a single row keeps it.
                    Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "Delete  from table4 where rn in(select max(rn) from table4 group by cardno having count(*) >1)");

                    Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), query);

                    DataTable Dt;
                    // Reads table3 back under readable column names. Where InTime or OutTime is
                    // NULL, the matching location becomes an empty string, so no location is shown
                    // beside a missing punch.
                    Dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), "select  Distinct    Breaktime as CompanyName,LunchEarlyDeparture as Branch, Department,CONVERT(char(10),performanceDate,103) as Date1,paycode as EmpCode,Employeename, Shift,convert(char(5),shiftstarttime,108) as shiftTime,InTIme, CASE WHEN InTIme IS NULL THEN '' ELSE Locationin END Locationin,LateArrival,OutTime,CASE WHEN Outtime IS NULL THEN '' ELSE locationout END locationout,EarlyDeparture,status from Table3");

                    // Sent the same way as the raw punch report: a rendered DataGrid written as an
                    // HTML table with an Excel content type, after which the response ends.
                    System.Web.UI.WebControls.DataGrid Dg = new System.Web.UI.WebControls.DataGrid();
                    Dg.DataSource = Dt;
                    Dg.DataBind();
                    string name = "BooksList-" + DateTime.Now.Date + ".xls";
                    name = name.Replace("/", "");
                    Response.ClearContent();
                    Response.Buffer = true;
                    Response.AddHeader("content-disposition", "attachment; filename=" + name);
                    Response.ContentType = "application/vnd.ms-excel";
                    this.EnableViewState = false;
                    System.IO.StringWriter StrWriter;
                    StrWriter = new System.IO.StringWriter();
                    HtmlTextWriter htw;
                    htw = new HtmlTextWriter(StrWriter);
                    Dg.HeaderStyle.Font.Bold = true;
                    Dg.RenderControl(htw);
                    Response.Write("<style> TABLE { border:dotted 1px #999; } TD { border:dotted 1px #D5D5D5; text-align:center } </style>");
                    Response.Write(StrWriter.ToString());
                    Response.End();
                    Dg = null;
                }
            }
        }
    }
    /// <summary>
    /// Left empty, so calling RenderControl on a DataGrid that is not inside a server form does not
    /// raise the check the base Page performs.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }
    /// <summary>
    /// Fills the OutDutyReport.xls template from Select_BreakSummaryReport, called with 3 as its
    /// third argument, and sends the workbook as PatientDetails.xls. The data rows come in pairs,
    /// where row n holds the out time and row n+1 the in time of one break, in the T1 column. The
    /// rows must also carry Empcode, Empname, OfficeDate and TotalEMp columns.
    /// </summary>
    private void ExportExcelOutDuty(string inputFile, string outputFile)
    {
        DataTable dtmonthlysummery;
        // The business call receives the dates as yyyy/MM/dd. Further down they are rebuilt as
        // MM/dd/yyyy for DateTime.Parse.
        string frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        string tdt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);
        dtmonthlysummery = BusinessObject.Select_BreakSummaryReport(frdt, tdt, 3);

        Excel excel = new Excel();

        string xmspath = Server.MapPath("~/Template/");

        string xmlPath = xmspath + "OutDutyReport.xls";

        excel.Open(xmlPath);

        // Employee blocks start on sheet row 2, and row 0 carries the title written below.
        int Index = 2;

        Worksheet wkSheet = excel.Worksheets[0];

        int countRows = dtmonthlysummery.Rows.Count;
        int countCol = dtmonthlysummery.Columns.Count;
        int rowsIndex = 0;
        //to insert date and to date
        frdt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4); 
        tdt = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) +  "/" + txttodate.Text.Substring(6, 4); 
        DateTime date1 = DateTime.Parse(frdt);
        DateTime date2 = DateTime.Parse(tdt);
        TimeSpan diffResult = date2 - date1;
        int k = diffResult.Days; 

        wkSheet.Cells[0, 0].PutValue("Out Duty  report for the perid :" +txtdate.Text +" To" + txttodate.Text);
        countRows = dtmonthlysummery.Rows.Count;
        rowsIndex = 0;
        // Each outer pass handles one employee block. Both the step and the inner count come from
        // TotalEMp on the row after i, and the inner loop runs TotalEMp/2 times because each pass
        // uses two rows. With TotalEMp 6, it writes three breaks into columns 2 to 4 and moves i
        // on by 6.
        for (int i = 0; i <= countRows - 1; i = i + Convert.ToInt32(dtmonthlysummery.Rows[i + 1]["TotalEMp"].ToString()))
        {
            int j2 = 0;
            for (int j1 = 1; j1 <= Convert.ToInt32(dtmonthlysummery.Rows[i + 1]["TotalEMp"].ToString()) / 2; j1 = j1 + 1)
            {
                try
                {
                    if (j1 == 1)
                    {
                        wkSheet.Cells[Index, 0].PutValue(dtmonthlysummery.Rows[rowsIndex]["Empcode"].ToString());
                        wkSheet.Cells[Index, 1].PutValue(dtmonthlysummery.Rows[rowsIndex]["Empname"].ToString());                        
                    }
                    // Sheet row Index gets the office date, Index+1 the out time (T1 of the first
                    // row of the pair), Index+2 the in time (T1 of the second), and Index+3 the
                    // duration, in minus out. An out time of 10:15 and an in time of 11:00 give
                    // 00:45:00. A time TimeSpan.Parse cannot read throws into the empty catch,
                    // which leaves the rest of that column blank.
                    wkSheet.Cells[Index, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex]["OfficeDate"].ToString());
                    wkSheet.Cells[Index+1, 1].PutValue("InTime");
                    wkSheet.Cells[Index + 1, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex]["T1"].ToString());
                    wkSheet.Cells[Index + 2, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex+1]["T1"].ToString());
                    TimeSpan lBreakOut = TimeSpan.Parse(dtmonthlysummery.Rows[rowsIndex]["T1"].ToString());
                    TimeSpan lBreakIn = TimeSpan.Parse(dtmonthlysummery.Rows[rowsIndex + 1]["T1"].ToString());
                    TimeSpan lBreakTotal = lBreakIn.Subtract(lBreakOut);
                    wkSheet.Cells[Index+2, 1].PutValue("OutTime");
                    wkSheet.Cells[Index + 3, 1].PutValue(" Duration");
                    wkSheet.Cells[Index +3, j1 + 1].PutValue(lBreakTotal.ToString());
                }
                catch (Exception exp1)
                {
                }
                // rowsIndex moves on by two whether or not the cells were written, so one
                // unreadable pair does not shift the pairs after it.
                rowsIndex = rowsIndex + 2;
                j2 = j2 + 1; 
            }
            
            
            // The next block starts TotalEMp sheet rows lower, with TotalEMp read from row i
            // rather than from row i+1, which drove the step above.
            Index = Index + Convert.ToInt32(dtmonthlysummery.Rows[i]["TotalEMp"].ToString());                        
        }

        // The workbook is saved in Excel 2003 format to memory, and its bytes are written as the
        // response body under an attachment header.
        MemoryStream ms = new MemoryStream();

        excel.Save(ms, FileFormatType.Excel2003);

        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=" + "PatientDetails.xls");

        Response.BinaryWrite(ms.ToArray());
        ms.Dispose();

        Random Rand = new Random(System.DateTime.Now.Millisecond);
        string fn = "Worker_WorkingDuration.xls";
        string xlspath;

        xlspath = Server.MapPath("ExcelReport");
        string fp;
        fp = xlspath + "\\" + fn;
        FileStream fs;
        // Opens or creates ExcelReport\Worker_WorkingDuration.xls and closes it without writing,
        // so a new file is empty and an existing one keeps its bytes. The script below then points
        // the browser at download.aspx, passing that name and the path with backslashes turned
        // into slashes.
        fs = new FileStream(fp, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fs);
        sw.Close();
        fs.Close();

        string script;
        script = "<script>location.href='download.aspx?fn=" + fn + "&fp=" + fp.Replace(@"\", "/") + "';</script>";

        // The FD key is registered once per response, so a second registration in the same request
        // keeps the first script.
        if (!IsStartupScriptRegistered("FD"))
            RegisterStartupScript("FD", script);
    }
    /// <summary>
    /// Follows the out-duty flow with argument 2 and the TeaBreakReport.xls template, but with one
    /// break per employee block. The inner loop runs once and uses two rows, and each block takes 8
    /// sheet rows.
    /// </summary>
    private void ExportExcelLunchBreak(string inputFile, string outputFile)
    {

        DataTable dtmonthlysummery;
        string frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        string tdt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);
        dtmonthlysummery = BusinessObject.Select_BreakSummaryReport(frdt, tdt, 2);

        Excel excel = new Excel();

        string xmspath = Server.MapPath("~/Template/");

        string xmlPath = xmspath + "TeaBreakReport.xls";

        excel.Open(xmlPath);

        int Index = 2;

        Worksheet wkSheet = excel.Worksheets[0];

        int countRows = dtmonthlysummery.Rows.Count;
        int countCol = dtmonthlysummery.Columns.Count;
        int rowsIndex = 0;
        //to  insert date and to ddate
        frdt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4); 
        tdt = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
        DateTime date1 = DateTime.Parse(frdt);
        DateTime date2 = DateTime.Parse(tdt);
        TimeSpan diffResult = date2 - date1;
        int k = diffResult.Days;
        
        countRows = dtmonthlysummery.Rows.Count;
        countCol = dtmonthlysummery.Columns.Count;
        rowsIndex = 0;

        wkSheet.Cells[0, 0].PutValue("Lunch Break  report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int k1 = dtmonthlysummery.Rows.Count - 1;
        
        // i1 runs up to Rows.Count - 2 and advances by TotalEMp of row i1. rowsIndex advances by 2
        // per block on its own, so the two stay in step only when every block's TotalEMp is 2.
        for (int i1 = 0; i1 <= k1-1; i1 = i1 + Convert.ToInt32(dtmonthlysummery.Rows[i1]["TotalEMp"].ToString()))
        {
            for (int j1 = 1; j1 <= 1; j1 = j1 + 1)
            {
                
                try
                {
                    if (j1 == 1)
                    {
                        wkSheet.Cells[Index, 0].PutValue(dtmonthlysummery.Rows[rowsIndex]["Empcode"].ToString());
                        wkSheet.Cells[Index, 1].PutValue(dtmonthlysummery.Rows[rowsIndex]["Empname"].ToString());
                        
                    }
                    wkSheet.Cells[Index, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex]["OfficeDate"].ToString());
                    wkSheet.Cells[Index + 1, 1].PutValue("OutTime1");
                    wkSheet.Cells[Index + 1, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex]["T1"].ToString());
                    wkSheet.Cells[Index + 2, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex+1]["T1"].ToString());
                    TimeSpan lBreakOut = TimeSpan.Parse(dtmonthlysummery.Rows[rowsIndex]["T1"].ToString());
                    TimeSpan lBreakIn = TimeSpan.Parse(dtmonthlysummery.Rows[rowsIndex + 1]["T1"].ToString());
                    TimeSpan lBreakTotal = lBreakIn.Subtract(lBreakOut);
                    totaltime1 = totaltime1 + lBreakTotal;   //For Total
                    wkSheet.Cells[Index+2, 1].PutValue("InTime1");
                    wkSheet.Cells[Index + 3, 1].PutValue("Lunch Duration");
                    wkSheet.Cells[Index + 3, j1 + 1].PutValue(lBreakTotal.ToString());
                }
                catch (Exception exp1)
                {
                }
                rowsIndex = rowsIndex + 2;
                
            }
            Index = Index + 8;
        }

        MemoryStream ms = new MemoryStream();

        excel.Save(ms, FileFormatType.Excel2003);

        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=" + "PatientDetails.xls");

        Response.BinaryWrite(ms.ToArray());
        ms.Dispose();

        Random Rand = new Random(System.DateTime.Now.Millisecond);
        string fn = "Worker_WorkingDuration.xls";
        string xlspath;

        xlspath = Server.MapPath("ExcelReport");
        string fp;
        fp = xlspath + "\\" + fn;
        FileStream fs;
        fs = new FileStream(fp, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fs);
        sw.Close();
        fs.Close();

        string script;
        script = "<script>location.href='download.aspx?fn=" + fn + "&fp=" + fp.Replace(@"\", "/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
            RegisterStartupScript("FD", script);
    }
    /// <summary>
    /// Fills TeaBreakReport.xls from Select_BreakSummaryReport with argument 1, handling two breaks
    /// per inner pass. Rows n to n+3 hold the out1, in1, out2 and in2 times in T1.
    /// </summary>
    private void ExportExcelTeaBreak(string inputFile, string outputFile)
    {
        DataTable dtmonthlysummery;
        string frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        string tdt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);
        dtmonthlysummery = BusinessObject.Select_BreakSummaryReport(frdt, tdt, 1);

        Excel excel = new Excel();

        string xmspath = Server.MapPath("~/Template/");

        string xmlPath = xmspath + "TeaBreakReport.xls";

        excel.Open(xmlPath);

        int Index = 2;

        Worksheet wkSheet = excel.Worksheets[0];

        int countRows = dtmonthlysummery.Rows.Count;
        int countCol = dtmonthlysummery.Columns.Count;
        int rowsIndex = 0;
        //to insert date and to date
        frdt = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4); 
        tdt = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4); 
        DateTime date1 = DateTime.Parse(frdt);
        DateTime date2 = DateTime.Parse(tdt);
        TimeSpan diffResult = date2 - date1;
        int k = diffResult.Days;  

        wkSheet.Cells[0, 0].PutValue("Tea Break  report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int k1 = dtmonthlysummery.Rows.Count;
        
        // The for header has no increment. i advances at the end of the body by TotalEMp of row i,
        // and the inner loop always runs twice per block.
        for (int i = 0; i <= k1 - 1; )
        {
            for (int j1 = 1; j1 <= 2; j1 = j1 + 1)
            {
                try
                {
                    if (j1 == 1)
                    {
                        wkSheet.Cells[Index, 0].PutValue(dtmonthlysummery.Rows[rowsIndex]["Empcode"].ToString());
                        wkSheet.Cells[Index, 1].PutValue(dtmonthlysummery.Rows[rowsIndex]["Empname"].ToString());
                        
                    }
                    wkSheet.Cells[Index, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex]["OfficeDate"].ToString());
                    wkSheet.Cells[Index + 1, 1].PutValue("OutTime1");
                    // Sheet rows Index+1 to Index+3 hold the first break (out, in, duration), and
                    // rows Index+4 to Index+6 hold the second.
                    wkSheet.Cells[Index + 1, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex]["T1"].ToString());
                    wkSheet.Cells[Index + 2, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex + 1]["T1"].ToString());
                    TimeSpan lBreakOut = TimeSpan.Parse(dtmonthlysummery.Rows[rowsIndex]["T1"].ToString());
                    TimeSpan lBreakIn = TimeSpan.Parse(dtmonthlysummery.Rows[rowsIndex + 1]["T1"].ToString());
                    TimeSpan lBreakTotal = lBreakIn.Subtract(lBreakOut);
                    totaltime1 = totaltime1 + lBreakTotal;   //For Total
                    wkSheet.Cells[Index + 2, 1].PutValue("InTime1");
                    wkSheet.Cells[Index + 3, 1].PutValue("Tea Dur1");
                    wkSheet.Cells[Index + 3, j1 + 1].PutValue(lBreakTotal.ToString());
                    wkSheet.Cells[Index + 4, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex + 2]["T1"].ToString());
                    wkSheet.Cells[Index + 4, 1].PutValue("OutTime2");
                    wkSheet.Cells[Index + 5, j1 + 1].PutValue(dtmonthlysummery.Rows[rowsIndex + 3]["T1"].ToString());
                    wkSheet.Cells[Index + 5, 1].PutValue("InTime2");
                    wkSheet.Cells[Index + 6, 1].PutValue("Tea Dur2");
                    lBreakOut = TimeSpan.Parse(dtmonthlysummery.Rows[rowsIndex+2]["T1"].ToString());
                    lBreakIn = TimeSpan.Parse(dtmonthlysummery.Rows[rowsIndex + 3]["T1"].ToString());
                    lBreakTotal = lBreakIn.Subtract(lBreakOut);
                    totaltime = totaltime + lBreakTotal;   //For Total
                    wkSheet.Cells[Index + 6, j1 + 1].PutValue(lBreakTotal.ToString());
                    // When j1 reaches TotalEMp/4 of the next row, the totals are written to column
                    // k+4 and reset to zero, where k is the day count from the from date to the to
                    // date. With TotalEMp 8 this happens on the second pass, and with equal dates
                    // k is 0, so the totals land in column 4 under the header placed in row 1.
                    if (j1 == Convert.ToInt32(dtmonthlysummery.Rows[i + 1]["TotalEMp"].ToString()) / 4)
                    {
                        wkSheet.Cells[1, k + 4].PutValue("Total Duration");
                        wkSheet.Cells[Index+3, k + 4].PutValue(totaltime1.ToString());
                        totaltime1 = TimeSpan.Parse("00:00:00");
                        wkSheet.Cells[Index+6, k + 4].PutValue(totaltime.ToString());
                        totaltime = TimeSpan.Parse("00:00:00");

                    }
                }
                catch (Exception exp1)
                {
                }
                // Each pass uses four data rows, then moves 8 sheet rows down; the next pass also
                // writes one column further right.
                rowsIndex = rowsIndex + 4;
                Index = Index + 8;
            }
            i = i + Convert.ToInt32(dtmonthlysummery.Rows[i]["TotalEMp"].ToString());
        }

        MemoryStream ms = new MemoryStream();

        excel.Save(ms, FileFormatType.Excel2003);

        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=" + "PatientDetails.xls");

        Response.BinaryWrite(ms.ToArray());
        ms.Dispose();

        Random Rand = new Random(System.DateTime.Now.Millisecond);
        string fn = "Worker_WorkingDuration.xls";
        string xlspath;

        xlspath = Server.MapPath("ExcelReport");
        string fp;
        fp = xlspath + "\\" + fn;
        FileStream fs;
        fs = new FileStream(fp, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fs);
        sw.Close();
        fs.Close();

        string script;
        script = "<script>location.href='download.aspx?fn=" + fn + "&fp=" + fp.Replace(@"\", "/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
            RegisterStartupScript("FD", script);
    }
    /// <summary>
    /// Lays out a grid from Select_monthlysubAttendenceReportPrint. The Days value D of the last
    /// row sets the date columns 2 to D+1, numbered 1 to D in sheet row 1. Each employee block
    /// takes 6 sheet rows: code and name, then InTime, OutTime, hours worked and OT rows. The table
    /// needs at least one row, because with k1 = -1 Rows[k1] throws before any cell is written.
    /// </summary>
    private void ExportExcel1(string inputFile, string outputFile)
    {

        DataTable dtmonthlysummery;
        string frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);

        string tdt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);



        dtmonthlysummery = BusinessObject.Select_monthlysubAttendenceReportPrint(frdt, tdt);

        Excel excel = new Excel();

        string xmspath = Server.MapPath("~/Template/");

        string xmlPath = xmspath + "WorkingDuration1.xls";

        excel.Open(xmlPath);

        int Index = 2;

        Worksheet wkSheet = excel.Worksheets[0];

        int countRows = dtmonthlysummery.Rows.Count;
        int countCol = dtmonthlysummery.Columns.Count;
        int rowsIndex = 0;
        wkSheet.Cells[0, 0].PutValue("Executive Staff Working Duration report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int k1 = dtmonthlysummery.Rows.Count - 1;
        for (int f = 1; f <= Convert.ToInt32(dtmonthlysummery.Rows[k1]["Days"].ToString()); f = f + 1)
        { 
            wkSheet.Cells[1, 1 + f].PutValue(f.ToString());
        }
        // Inside a block, pass j1=1 writes the labels from row f. Each later pass writes row
        // rowsIndex-1 into column j1, so column 2 gets row f, column 3 row f+1, and so on up to
        // column D+1. The outer loop then steps f by D-1.
        for (int f = 0; f <= k1 ; f = f + Convert.ToInt32(dtmonthlysummery.Rows[k1]["Days"].ToString()) - 1)
        {
            rowsIndex = f;
            for (int j1 = 1; j1 <= Convert.ToInt32(dtmonthlysummery.Rows[k1]["Days"].ToString()) + 1; j1 = j1 + 1)
            {
                try
                {
                    if (j1 == 1)
                    {
                        wkSheet.Cells[Index, 0].PutValue(dtmonthlysummery.Rows[rowsIndex]["Paycode"].ToString());
                        wkSheet.Cells[Index, 1].PutValue(dtmonthlysummery.Rows[rowsIndex]["Empname"].ToString());
                        wkSheet.Cells[Index + 1, 1].PutValue("InTime");
                        wkSheet.Cells[Index + 2, 1].PutValue("OutTime");
                        wkSheet.Cells[Index + 3, 1].PutValue("No of hrs worked");
                        wkSheet.Cells[Index + 4, 1].PutValue("OT hrs");
                    }
                    else
                    {
                            wkSheet.Cells[Index + 1, j1].PutValue(dtmonthlysummery.Rows[rowsIndex - 1]["InTime1"].ToString());
                            wkSheet.Cells[Index + 2, j1].PutValue(dtmonthlysummery.Rows[rowsIndex - 1]["OutTime1"].ToString());
                            wkSheet.Cells[Index + 3, j1].PutValue(dtmonthlysummery.Rows[rowsIndex - 1]["HoursWorks"].ToString());
                            wkSheet.Cells[Index + 4, j1].PutValue(dtmonthlysummery.Rows[rowsIndex - 1]["OtDuration1"].ToString());
                    }
                }
                catch (Exception exp1)
                {
                }
                rowsIndex = rowsIndex + 1;
            }
            Index = Index + 6;
        }


        MemoryStream ms = new MemoryStream();

        excel.Save(ms, FileFormatType.Excel2003);

        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=" + "PatientDetails.xls");

        Response.BinaryWrite(ms.ToArray());
        ms.Dispose();

        Random Rand = new Random(System.DateTime.Now.Millisecond);
        string fn = "Worker_WorkingDuration.xls";
        string xlspath;

        xlspath = Server.MapPath("ExcelReport");
        string fp;
        fp = xlspath + "\\" + fn;
        FileStream fs;
        fs = new FileStream(fp, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fs);
        sw.Close();
        fs.Close();

        string script;
        script = "<script>location.href='download.aspx?fn=" + fn + "&fp=" + fp.Replace(@"\", "/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
            RegisterStartupScript("FD", script);
    }
    /// <summary>
    /// Builds the same grid as ExportExcel1 but with three data rows (InTime, OutTime and Dur.) and
    /// 4 sheet rows per block.
    /// </summary>
    private void ExportExcel(string inputFile, string outputFile)
    {

        DataTable dtmonthlysummery;
        string frdt = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);

        string tdt = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);



        dtmonthlysummery = BusinessObject.Select_monthlysubAttendenceReportPrint(frdt, tdt);

        Excel excel = new Excel();

        string xmspath = Server.MapPath("~/Template/");

        string xmlPath = xmspath + "WorkingDuration1.xls";

        excel.Open(xmlPath);

        int Index = 2;

        Worksheet wkSheet = excel.Worksheets[0];

        int countRows = dtmonthlysummery.Rows.Count;
        int countCol = dtmonthlysummery.Columns.Count;
        int rowsIndex = 0;
        wkSheet.Cells[0, 0].PutValue("Executive Staff Working Duration report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int k1 = dtmonthlysummery.Rows.Count-1;
        for (int f = 1; f <= Convert.ToInt32(dtmonthlysummery.Rows[k1]["Days"].ToString()); f = f + 1)
        { 
            wkSheet.Cells[1, 1 + f].PutValue(f.ToString());
        }
        for (int f = 0; f <= k1; f = f + Convert.ToInt32(dtmonthlysummery.Rows[k1]["Days"].ToString()) - 1)
        {
            rowsIndex = f;
            for (int j1 = 1; j1 <= Convert.ToInt32(dtmonthlysummery.Rows[k1]["Days"].ToString()) + 1; j1 = j1 + 1)
            {
                try
                {
                    if (j1 == 1)
                    {
                        // Code and name come from row rowsIndex+1, one row after the row
                        // ExportExcel1 reads at this point.
                        wkSheet.Cells[Index, 0].PutValue(dtmonthlysummery.Rows[rowsIndex + 1]["Paycode"].ToString());
                        wkSheet.Cells[Index, 1].PutValue(dtmonthlysummery.Rows[rowsIndex + 1]["Empname"].ToString());
                        wkSheet.Cells[Index + 1, 1].PutValue("InTime");
                        wkSheet.Cells[Index + 2, 1].PutValue("OutTime");
                        wkSheet.Cells[Index + 3, 1].PutValue("Dur.");
                    }
                    else
                    {
                            wkSheet.Cells[Index + 1, j1].PutValue(dtmonthlysummery.Rows[rowsIndex - 1]["InTime1"].ToString());
                            wkSheet.Cells[Index + 2, j1].PutValue(dtmonthlysummery.Rows[rowsIndex - 1]["OutTime1"].ToString());
                            wkSheet.Cells[Index + 3, j1].PutValue(dtmonthlysummery.Rows[rowsIndex - 1]["HoursWorks"].ToString());
                    }
                }
                catch (Exception exp1)
                {
                }
                rowsIndex = rowsIndex + 1;
            }
             Index = Index + 4;
        }
        

        MemoryStream ms = new MemoryStream();

        excel.Save(ms, FileFormatType.Excel2003);

        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=" + "PatientDetails.xls");

        Response.BinaryWrite(ms.ToArray());
        ms.Dispose();

        Random Rand = new Random(System.DateTime.Now.Millisecond);
        string fn = "Worker_WorkingDuration.xls";
        string xlspath;

        xlspath = Server.MapPath("ExcelReport");
        string fp;
        fp = xlspath + "\\" + fn;
        FileStream fs;
        fs = new FileStream(fp, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fs);
        sw.Close();
        fs.Close();

        string script;
        script = "<script>location.href='download.aspx?fn=" + fn + "&fp=" + fp.Replace(@"\", "/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
            RegisterStartupScript("FD", script);
    }
    protected void txtdate_TextChanged(object sender, EventArgs e)
    {
    }
    protected void txttodate_TextChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Leaves the report page for welcome.aspx without producing a report.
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
    /// Reloads the employee list from the current company, branch and department choices.
    /// </summary>
    protected void Allshift0_CheckedChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    /// <summary>
    /// Only enables the employee list; it neither reloads nor selects items.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked == true)
        {
            {
                chkemployeelist.Enabled = true;
            }

        }
    }
    /// <summary>
    /// Marks every loaded employee as selected and enables the list only for the few-employees
    /// choice. It then reloads the list through fillemployee.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optAllemployee.Checked == true)
        {
            {
                {
                    foreach (ListItem c in chkemployeelist.Items)
                    {
                        c.Selected = true;
                    }
                }
            }
        }
        if (optFewEmployee.Checked == true)
        {
            {
                chkemployeelist.Enabled = true;
            }

        }
        if (optAllemployee.Checked == true)
        {
            {
                chkemployeelist.Enabled = false;
            }
        }
        fillemployee();
    }
    /// <summary>
    /// Rebinds the employee list, filtered by company, branch, department and designation. Each
    /// filter uses only the selected items when its "few" radio is on, and every loaded item
    /// otherwise. All four fragments begin with and/And, so they chain after the fixed conditions.
    /// An empty result clears the list, and any exception leaves the list as it was.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";
        if (FewCompany.Checked == true)
        {
            {
                qry1 = " And companyid in(";
                foreach (ListItem l1 in chkcompanylist.Items)
                {
                    {
                        if (l1.Selected == true)
                        {
                            qry1 = qry1 + l1.Value + ",";
                        }

                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
        }
        else
        {
            {
                qry1 = " And companyid in(";
                foreach (ListItem li in chkcompanylist.Items)
                {
                    {
                        qry1 = qry1 + li.Value + ",";

                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
        }
        if (Allshift1.Checked == true)
        {
            {
                qry2 = "and BranchID in(";
                foreach (ListItem li in Chkshiftlist.Items)
                {
                    {
                        if (li.Selected == true)
                        {
                            qry2 = qry2 + li.Value + ",";
                        }
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";

            }
        }
        else
        {
            {
                qry2 = "and BranchID in(";
                foreach (ListItem li in Chkshiftlist.Items)
                {
                    {
                        qry2 = qry2 + li.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";

            }
        }
        if (optfewDesignation.Checked == true)
        {
            {

                qry3 = "and deptid in(";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    {
                        if (li.Selected == true)
                        {
                            qry3 = qry3 + li.Value + ",";
                        }
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";

            }
        }
        else
        {
            {
                qry3 = "and deptid in(";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    {
                        qry3 = qry3 + li.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";

            }
        }
        if (optFewEmployee0.Checked == true)
        {
            {
                qry4 = "and DesigID in(";
                foreach (ListItem li in ChkDesignationList.Items)
                {
                    {
                        if (li.Selected == true)
                        {
                            qry4 = qry4 + li.Value + ",";
                        }
                    }
                }
                qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                qry4 = qry4 + ")";
            }
        }
        else
        {
            {
                qry4 = "and DesigID in(";
                foreach (ListItem li in ChkDesignationList.Items)
                {
                    {
                        qry4 = qry4 + li.Value + ",";
                    }
                }
                qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                qry4 = qry4 + ")";
            }
        }
        {
            try
            {
                string BranchPer = "";
                if (Session["Branch_per"] != null)
                {
                    {
                        BranchPer = (Session["Branch_per"].ToString());
                        if (BranchPer.Length == 0)
                        {
                            {

                                BranchPer = "0";
                            }
                        }
                    }
                }
                else
                {
                    {
                        Session["Branch_per"] = "0";
                    }
                }
                DataTable dt5;
                // The full query text goes to TelreVo.BusinessObject.Select_GetQuery. With company
                // 3 selected and no branch selected under the few-branches radio, it contains "And
                // companyid in(3)and BranchID in(NULL)", which returns no employees.
                dt5 = TelreVo.BusinessObject.Select_GetQuery("Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                if ((dt5.Rows.Count) > 0)
                {
                    {
                        chkemployeelist.DataSource = dt5;
                        chkemployeelist.DataTextField = dt5.Columns[1].ToString();
                        chkemployeelist.DataValueField = dt5.Columns[0].ToString();
                        chkemployeelist.DataBind();
                    }
                }
                else
                {
                    {
                        // Items.Clear empties the list, and the following DataBind has no new rows
                        // to add.
                        chkemployeelist.Items.Clear();
                        chkemployeelist.DataBind();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
    //Code to fill Employee.....
    private void fillemployee()
    {
        // Works like fillemployeeDesig without the designation filter. qry4 is emptied below, so
        // employees of every designation in the chosen companies, branches and departments are
        // listed.
        qry1 = "";
        qry2 = "";
        qry3 = "";
        if (FewCompany.Checked == true)
        {
            {
                qry1 = "And companyid in(";
                foreach (ListItem l1 in chkcompanylist.Items)
                {
                    {
                        if (l1.Selected == true)
                        {
                            qry1 = qry1 + l1.Value + ",";
                        }

                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
        }
        else
        {
            {
                qry1 = "And companyid in(";
                foreach (ListItem li in chkcompanylist.Items)
                {
                    {
                        qry1 = qry1 + li.Value + ",";

                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
        }
        if (Allshift1.Checked == true)
        {
            {
                qry2 = "and BranchID in(";
                foreach (ListItem li in Chkshiftlist.Items)
                {
                    {
                        if (li.Selected == true)
                        {
                            qry2 = qry2 + li.Value + ",";
                        }
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";

            }
        }
        else
        {
            {
                qry2 = "and BranchID in(";
                foreach (ListItem li in Chkshiftlist.Items)
                {
                    {
                        qry2 = qry2 + li.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";
            }
        }
        if (optfewDesignation.Checked == true)
        {
            {
                qry3 = "and deptid in(";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    {
                        if (li.Selected == true)
                        {
                            qry3 = qry3 + li.Value + ",";
                        }
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";

            }
        }
        else
        {
            {
                qry3 = "and deptid in(";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    {
                        qry3 = qry3 + li.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";

            }
        }
        // An empty qry4 drops the designation filter and also replaces any fragment left by an
        // earlier call in this request.
        qry4 = "";
        {
            try
            {
                string BranchPer = "";
                if (Session["Branch_per"] != null)
                {
                    {
                        BranchPer = (Session["Branch_per"].ToString());
                        if (BranchPer.Length == 0)
                        {
                            {

                                BranchPer = "0";
                            }
                        }
                    }
                }
                else
                {
                    {
                        Session["Branch_per"] = "0";
                    }
                }
                DataTable dt5;
                dt5 = TelreVo.BusinessObject.Select_GetQuery("Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                if ((dt5.Rows.Count) > 0)
                {
                    {
                        chkemployeelist.DataSource = dt5;
                        chkemployeelist.DataTextField = dt5.Columns[1].ToString();
                        chkemployeelist.DataValueField = dt5.Columns[0].ToString();
                        chkemployeelist.DataBind();
                    }
                }
                else
                {
                    {
                        chkemployeelist.Items.Clear();
                        chkemployeelist.DataBind();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
    //---------------------------Fill Employee...---------------------
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    /// <summary>
    /// With the few-companies radio on, reloads the branch list with the branches of the selected
    /// companies; no selection gives "CompanyID in(NULL)" and an empty list. Otherwise it leaves
    /// the branches alone and reloads the department list from
    /// BusinessObject.SelectMst_DepartmentList.
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked == true)
        {
            {
                qry1 = "CompanyID in(";
                foreach (ListItem l1 in chkcompanylist.Items)
                {
                    {
                        if (l1.Selected == true)
                        {
                            qry1 = qry1 + l1.Value + ",";
                        }

                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
                try
                {
                    DataTable dt;
                    dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                    Chkshiftlist.DataSource = dt;
                    Chkshiftlist.DataTextField = dt.Columns[1].ToString();
                    Chkshiftlist.DataValueField = dt.Columns[0].ToString();
                    Chkshiftlist.DataBind();
                }
                catch (Exception ex)
                {
                }
            }
        }
        else
        {
            {
                DataTable dt;
                dt = BusinessObject.SelectMst_DepartmentList();
                chkdepartmentlist.DataSource = dt;
                chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
        }
    }
    /// <summary>
    /// The order matters: branches are rebuilt from the companies, departments from the branch
    /// list, and employees from all three. Each step reads the list the previous step has just
    /// bound.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// With the few-branches radio (Allshift1) on, lists the departments that have employees in the
    /// selected branches; otherwise it reloads every department.
    /// </summary>
    private void Filldepartment()
    {
        string BranchId = "";
        if (Allshift1.Checked == true)
        {
            {
                qry1 = "BranchID in(";
                foreach (ListItem l1 in Chkshiftlist.Items)
                {
                    {
                        if (l1.Selected == true)
                        {
                            BranchId = BranchId + l1.Value + ",";
                        }

                    }
                }
                // BranchId carries the closing parenthesis of the inner IN. Branches 4 and 9 give
                // "4,9)", and the query reads "BranchId in (4,9)) order by dept_name", where the
                // second parenthesis closes the subquery. With none selected it is "NULL)", which
                // matches no employee.
                if (BranchId.Length > 1)
                {
                    {

                        BranchId = BranchId.Remove(BranchId.Length - 1);
                        BranchId = BranchId + ")";
                    }
                }
                else
                {
                    {
                        BranchId = "NULL)";
                    }
                }
                try
                {
                    DataTable dt;
                    dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + BranchId + ") order by dept_name");
                    chkdepartmentlist.DataSource = dt;
                    chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
                    chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
                    chkdepartmentlist.DataBind();
                }
                catch (Exception ex)
                {
                }
            }
        }
        else
        {
            {
                DataTable dt;
                dt = BusinessObject.SelectMst_DepartmentList();

                chkdepartmentlist.DataSource = dt;
                chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
        }
    }
    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Rebuilds the departments from the new branch selection, then the employees from both.
    /// </summary>
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Designation changes are the only event that applies the designation filter when reloading
    /// employees.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        {
            {
                if (SelectAllCommany.Checked)
                {
                    {
                        {
                            foreach (ListItem c in chkcompanylist.Items)
                            {
                                c.Selected = true;
                            }
                        }
                    }
                }
            }
            if (SelectAllCommany.Checked)
            {
                {
                    DataTable dt;
                    dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
                    Chkshiftlist.DataSource = dt;
                    Chkshiftlist.DataTextField = dt.Columns[1].ToString();
                    Chkshiftlist.DataValueField = dt.Columns[0].ToString();
                    Chkshiftlist.DataBind();
                }
            }
        }
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Selects all loaded branches, then refreshes departments and employees. That refresh takes
    /// every branch item only when Allshift1 is off.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked)
        {
            {
                {
                    foreach (ListItem c in Chkshiftlist.Items)
                    {
                        c.Selected = true;
                    }
                }
            }
        }
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Selects every designation but does not reload the employee list.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked)
        {
            {
                {
                    foreach (ListItem c in ChkDesignationList.Items)
                    {
                        c.Selected = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// CheckBox1 to CheckBox5 toggle the company, branch, department, designation and employee
    /// lists in turn: checked selects every item, and unchecked clears every selection. None of
    /// them reloads a dependent list.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked == true)
        {
            {
                {
                    {
                        foreach (ListItem c in chkcompanylist.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
        }
        else
        {
            {
                foreach (ListItem c in chkcompanylist.Items)
                {
                    c.Selected = false;
                }
            }
        }
    }
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked == true)
        {
            {
                {
                    {
                        foreach (ListItem c in Chkshiftlist.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
        }
        else
        {
            {
                foreach (ListItem c in Chkshiftlist.Items)
                {
                    c.Selected = false;
                }
            }
        }
    }
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked == true)
        {
            {
                {
                    {
                        foreach (ListItem c in chkdepartmentlist.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
        }
        else
        {
            {
                foreach (ListItem c in chkdepartmentlist.Items)
                {
                    c.Selected = false;
                }
            }
        }
    }
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked == true)
        {
            {
                {
                    {
                        foreach (ListItem c in ChkDesignationList.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
        }
        else
        {
            {
                foreach (ListItem c in ChkDesignationList.Items)
                {
                    c.Selected = false;
                }
            }
        }
    }
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked == true)
        {
            {
                {
                    {
                        foreach (ListItem c in chkemployeelist.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
        }
        else
        {
            {
                foreach (ListItem c in chkemployeelist.Items)
                {
                    c.Selected = false;
                }
            }
        }
    }
    protected void txtdate_TextChanged1(object sender, EventArgs e)
    {
    }
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Selects every department; the employee list is not reloaded.
    /// </summary>
    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {
        if (AllDesignation.Checked)
        {
            {
                {
                    {
                        foreach (ListItem c in chkdepartmentlist.Items)
                        {
                            c.Selected = true;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// These report-type handlers have empty bodies. cmdShowReport_Click reads
    /// optmonthlyperformence and optperformance directly when the button is pressed.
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
}
